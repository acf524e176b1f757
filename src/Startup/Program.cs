/*
 * Starts the Windows Forms application: it enables visual styles, creates the shared Form1
 * instance in Form1.mymain, and runs the message loop with frmReg as the first window.
 */
using System;
using System.Windows.Forms;
using 店铺装修模板复制软件;

namespace Startup
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);// 文本框显示优化
            Form1.mymain = new Form1();
            frmReg reg = new frmReg();
            Application.Run(reg);
        }
    }
}
