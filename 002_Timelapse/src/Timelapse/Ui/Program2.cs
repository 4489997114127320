/*
 * Starts the Windows Forms app: it sets up rendering, routes unhandled UI-thread exceptions to a
 * message box, shows the splash form, then runs MainForm with the command-line arguments until
 * that form closes.
 */
using System;
using System.Windows.Forms;

namespace Timelapse.Ui
{
    static class Program2
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // Must run before any window is created, which is why it comes ahead of the splash and
            // main forms.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(new ExceptionReporter().ShowException);
            SplashForm.FadeIn(500);
            Application.Run(new MainForm(args));

        }

        public class ExceptionReporter
        {
            public void ShowException(object sender, System.Threading.ThreadExceptionEventArgs e)
            {
                System.Text.StringBuilder message = new System.Text.StringBuilder();
                Exception exception = e.Exception;
                int depth = 0;

                // Collects messages down the inner-exception chain, one per line, stopping after
                // 10 to keep the box bounded.
                while (exception != null && depth < 10)
                {
                    message.AppendLine(exception.Message);
                    exception = exception.InnerException;
                    depth++;
                }
                MessageBox.Show(message.ToString(), "An exception occurred:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
