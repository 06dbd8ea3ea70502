using System;
using System.Threading;
using System.Windows.Forms;

namespace DatabaseMaster
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // The handlers report their messages by throwing; show them and keep the window open.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += OnThreadException;
            Application.Run(new frmMain());
        }

        static void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            MessageBox.Show(e.Exception.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
