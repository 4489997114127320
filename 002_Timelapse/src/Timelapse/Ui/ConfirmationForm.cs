/*
 * A Yes/No confirmation dialog whose title, message, prompt and checkbox text are set through
 * write-only properties. After it closes, the caller reads Confirmed and DontShowAgain.
 */
using System;
using System.Windows.Forms;

namespace Timelapse.Ui
{
    public partial class ConfirmationForm : Form
    {
        public ConfirmationForm()
        {
            InitializeComponent();
            // Becomes true only through the Yes button, which is also the AcceptButton, so Enter
            // confirms. Any other way of closing leaves it false.
            Confirmed = false;
            // Clears the layout's placeholder text so the prompt stays blank unless Prompt is set.
            labelPrompt.Text = "";
        }
        private string _WarningMessage;
        public bool Confirmed;
        private bool _DontShowAgain;
        public string Prompt
        {
            set
            {
                this.labelPrompt.Text = value;
            }
        }

        public string WarningTitle
        {
            set { this.Text = value; }
        }

        public string WarningCheckBox
        {
            set { this.checkBox1.Text = value; }
        }

        public string WarningMessage
        {
            set
            {
                _WarningMessage = value;
                this.textBoxWarning.Text = _WarningMessage;
            }

        }

        public bool DontShowAgain
        {
            get
            {
                // Read from the checkbox at call time, so it reflects the user's last click rather
                // than the value first assigned.
                _DontShowAgain = checkBox1.Checked;
                return _DontShowAgain;
            }
            set
            {
                _DontShowAgain = value;
                checkBox1.Checked = _DontShowAgain;
            }
        }

        private void buttonYes_Click(object sender, EventArgs e)
        {
            Confirmed = true;
            Close();
        }

        private void buttonNo_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
