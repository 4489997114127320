/*
 * Bare, always-on-top, centred form titled Sending..., with no controls.
 */
using System.Windows.Forms;


namespace Timelapse.Ui
{
    public partial class SendingMessageForm : Form
    {
        public SendingMessageForm()
        {
            InitializeComponent();
        }
    }
}
