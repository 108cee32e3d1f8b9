/*
 * The start: the licence wizard first, then the main window only when the wizard says the
 * program may start (trial chosen or activation complete).
 */
using System;
using System.Windows.Forms;
using SolteRia.Dialogues.License;

namespace SolteRia
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Register register = new Register();
            register.LFile1 = new SKCLNET.LFile();
            register.ShowDialog();
            if (register._startApp)
            {
                Application.Run(new Main_screen());
            }
        }
    }
}
