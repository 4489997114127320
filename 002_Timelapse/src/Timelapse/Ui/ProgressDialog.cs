using System.Drawing;
using System.Windows.Forms;

namespace Timelapse.Ui
{
    /// <summary>
    /// A small modal window with a message and a running progress bar, shown while long work goes
    /// on; the work closes it when done.
    /// </summary>
    public class ProgressDialog : Form
    {
        private Label labelMessage;
        private ProgressBar progressBar;

        public ProgressDialog(Form owner)
        {
            Owner = owner;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(320, 80);
            labelMessage = new Label();
            labelMessage.Location = new Point(12, 12);
            labelMessage.Size = new Size(296, 20);
            progressBar = new ProgressBar();
            progressBar.Location = new Point(12, 42);
            progressBar.Size = new Size(296, 20);
            progressBar.Style = ProgressBarStyle.Marquee;
            Controls.Add(labelMessage);
            Controls.Add(progressBar);
        }

        public string Message
        {
            get { return labelMessage.Text; }
            set { labelMessage.Text = value; }
        }
    }
}
