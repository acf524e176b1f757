/*
 * Collects a URL, save folder, file name and thread count, starts a SegmentedDownloader with them,
 * then polls it every 500 ms through timer1 to update the progress bar and status label. The tick
 * handler reads the downloader field without a null check, so the timer is started only after
 * creation and Start succeed. The button stays disabled until the downloader reports completion,
 * so a second click cannot replace it mid-download.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Downloader;

namespace 店铺装修模板复制软件
{
	public class Form1 : Form
	{
		/// <summary>
		/// frmReg shows this instance modally after a valid code, so it must be assigned before
		/// that click.
		/// </summary>
		public static Form1 mymain;

		private SegmentedDownloader downloader;

		private IContainer components = null;

		private Label label1;

		private TextBox textBox1;

		private Label label2;

		private TextBox textBox2;

		private Label label3;

		private TextBox textBox3;

		private Label label4;

		private NumericUpDown numericUpDown1;

		private Button button1;

		private ProgressBar progressBar1;

		private Label label5;

		private Timer timer1;

		public Form1()
		{
			InitializeComponent();
			// The save folder defaults to the application's own folder.
			textBox2.Text = Application.StartupPath;
		}

		private void button1_Click(object sender, EventArgs e)
		{
			if (textBox1.Text == "")
			{
				MessageBox.Show("请输入下载地址");
				return;
			}
			if (textBox3.Text == "")
			{
				MessageBox.Show("请输入文件名");
				return;
			}
			try
			{
				downloader = new SegmentedDownloader((int)numericUpDown1.Value, textBox1.Text, textBox2.Text);
				downloader.SetFileName(textBox3.Text);
				downloader.Start();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				return;
			}
			// A negative length is clamped to 0 because ProgressBar rejects a negative Maximum.
			progressBar1.Maximum = (int)Math.Max(downloader.GetContentLength(), 0);
			button1.Enabled = false;
			timer1.Start();
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			// Min keeps Value within Maximum; with Maximum 0, Value stays 0 however many bytes
			// arrive.
			progressBar1.Value = Math.Min(downloader.GetBytesDownloaded(), progressBar1.Maximum);
			label5.Text = downloader.GetBytesDownloaded() + " / " + downloader.GetContentLength();
			if (downloader.GetIsCompleted())
			{
				timer1.Stop();
				label5.Text = "下载完成";
				button1.Enabled = true;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			label1 = new Label();
			textBox1 = new TextBox();
			label2 = new Label();
			textBox2 = new TextBox();
			label3 = new Label();
			textBox3 = new TextBox();
			label4 = new Label();
			numericUpDown1 = new NumericUpDown();
			button1 = new Button();
			progressBar1 = new ProgressBar();
			label5 = new Label();
			timer1 = new Timer(components);
			((ISupportInitialize)numericUpDown1).BeginInit();
			SuspendLayout();
			label1.AutoSize = true;
			label1.Location = new Point(12, 15);
			label1.Name = "label1";
			label1.Text = "下载地址：";
			textBox1.Location = new Point(90, 12);
			textBox1.Name = "textBox1";
			textBox1.Size = new Size(360, 21);
			textBox1.TabIndex = 0;
			label2.AutoSize = true;
			label2.Location = new Point(12, 45);
			label2.Name = "label2";
			label2.Text = "保存目录：";
			textBox2.Location = new Point(90, 42);
			textBox2.Name = "textBox2";
			textBox2.Size = new Size(360, 21);
			textBox2.TabIndex = 1;
			label3.AutoSize = true;
			label3.Location = new Point(12, 75);
			label3.Name = "label3";
			label3.Text = "文件名：";
			textBox3.Location = new Point(90, 72);
			textBox3.Name = "textBox3";
			textBox3.Size = new Size(360, 21);
			textBox3.TabIndex = 2;
			label4.AutoSize = true;
			label4.Location = new Point(12, 105);
			label4.Name = "label4";
			label4.Text = "线程数：";
			numericUpDown1.Location = new Point(90, 102);
			numericUpDown1.Minimum = 1;
			numericUpDown1.Maximum = 10;
			numericUpDown1.Name = "numericUpDown1";
			numericUpDown1.Size = new Size(60, 21);
			numericUpDown1.TabIndex = 3;
			numericUpDown1.Value = 5;
			button1.Location = new Point(375, 100);
			button1.Name = "button1";
			button1.Size = new Size(75, 25);
			button1.TabIndex = 4;
			button1.Text = "下载";
			button1.Click += button1_Click;
			progressBar1.Location = new Point(12, 135);
			progressBar1.Name = "progressBar1";
			progressBar1.Size = new Size(438, 20);
			label5.AutoSize = true;
			label5.Location = new Point(12, 165);
			label5.Name = "label5";
			label5.Text = "就绪";
			timer1.Interval = 500;
			timer1.Tick += timer1_Tick;
			AutoScaleDimensions = new SizeF(6f, 12f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(464, 190);
			Controls.Add(label1);
			Controls.Add(textBox1);
			Controls.Add(label2);
			Controls.Add(textBox2);
			Controls.Add(label3);
			Controls.Add(textBox3);
			Controls.Add(label4);
			Controls.Add(numericUpDown1);
			Controls.Add(button1);
			Controls.Add(progressBar1);
			Controls.Add(label5);
			Name = "Form1";
			Text = "分段下载";
			((ISupportInitialize)numericUpDown1).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
