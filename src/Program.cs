using System;
using System.Windows.Forms;

namespace Jego3DbConvert
{
    static class Program
    {
        /// <summary>
        /// The main window opens only after the sign-in dialog ends with OK.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            using (FrmLogin frmLogin = new FrmLogin())
            {
                if (frmLogin.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }

            Application.Run(new FrmMain());
        }
    }
}
