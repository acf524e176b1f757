/*
 * Shows a machine code, the MD5 of the machine name, and accepts a registration code only if it
 * equals the MD5 of that code with the key appended. On a match it hides, shows Form1.mymain
 * modally, then closes after that dialog returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace 店铺装修模板复制软件
{
	public class frmReg : Form
	{
		private const string key = "店铺装修模板复制软件";

		private IContainer components = null;

		private Label label1;

		private TextBox textBox1;

		private Label label2;

		private TextBox textBox2;

		private Button button1;

		public frmReg()
		{
			InitializeComponent();
			textBox1.Text = GetMD5(Environment.MachineName);
		}

		private static string GetMD5(string text)
		{
			byte[] array = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(text));
			// Removing the dashes leaves 32 uppercase hex digits, and the comparison is
			// case-sensitive, so a lowercase code fails.
			return BitConverter.ToString(array).Replace("-", "");
		}

		internal bool CheckCode(string code)
		{
			// Uses the displayed machine code, not a fresh hash.
			return code == GetMD5(textBox1.Text + key);
		}

		private void button1_Click(object sender, EventArgs e)
		{
			if (textBox2.Text == "")
			{
				MessageBox.Show("请输入注册码");
				return;
			}
			if (!CheckCode(textBox2.Text))
			{
				MessageBox.Show("注册码错误");
				return;
			}
			Hide();
			Form1.mymain.ShowDialog();
			Close();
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
			label1 = new Label();
			textBox1 = new TextBox();
			label2 = new Label();
			textBox2 = new TextBox();
			button1 = new Button();
			SuspendLayout();
			label1.AutoSize = true;
			label1.Location = new Point(12, 15);
			label1.Name = "label1";
			label1.Text = "机器码：";
			textBox1.Location = new Point(80, 12);
			textBox1.Name = "textBox1";
			textBox1.ReadOnly = true;
			textBox1.Size = new Size(260, 21);
			textBox1.TabIndex = 0;
			label2.AutoSize = true;
			label2.Location = new Point(12, 45);
			label2.Name = "label2";
			label2.Text = "注册码：";
			textBox2.Location = new Point(80, 42);
			textBox2.Name = "textBox2";
			textBox2.Size = new Size(260, 21);
			textBox2.TabIndex = 1;
			button1.Location = new Point(265, 75);
			button1.Name = "button1";
			button1.Size = new Size(75, 25);
			button1.TabIndex = 2;
			button1.Text = "注册";
			button1.Click += button1_Click;
			AutoScaleDimensions = new SizeF(6f, 12f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(354, 112);
			Controls.Add(label1);
			Controls.Add(textBox1);
			Controls.Add(label2);
			Controls.Add(textBox2);
			Controls.Add(button1);
			Name = "frmReg";
			Text = "软件注册";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
