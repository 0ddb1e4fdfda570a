using System;
using System.Threading;
using System.Windows.Forms;

namespace testFormsProject001
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // The splash window stays for about two seconds, then the login window takes over.
            splashWindow splash = new splashWindow();
            splash.Show();
            Application.DoEvents();
            Thread.Sleep(2000);
            splash.Close();

            Application.Run(new loginWindow());
        }
    }
}
