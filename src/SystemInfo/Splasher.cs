using System;
using System.Windows.Forms;

namespace SystemInfo
{
    /// <summary>
    /// Shows a splash form while the main window loads. Program.Main shows it before the main
    /// window is created; the main window sets its status text through ISplashForm and closes it
    /// once it is up.
    /// </summary>
    public static class Splasher
    {
        private static Form splashForm;

        public static void Show(Type splashFormType)
        {
            splashForm = (Form)Activator.CreateInstance(splashFormType);
            splashForm.Show();
            Application.DoEvents();
        }

        public static string Status
        {
            set
            {
                if (splashForm != null)
                {
                    ((ISplashForm)splashForm).SetStatusInfo(value);
                    Application.DoEvents();
                }
            }
        }

        public static void Close()
        {
            if (splashForm != null)
            {
                splashForm.Close();
                splashForm = null;
            }
        }
    }
}
