using System;
using System.Windows.Forms;

namespace DatabaseMaster
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new frmMain());
        }
    }
}
