/*
 * A modal chooser with three radio buttons side by side, each above a read-only text box that the
 * caller fills through TextGroup1..3. Message sets the line at the top. The caller fills the texts
 * and sets ApiGroup, shows the form, and reads ApiGroup back after OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Timelapse.Ui
{
    /// <summary>
    /// Chooses the camera API group (1 to 3) and lists the camera models of each group.
    /// </summary>
    public class GroupsForm : Form
    {
        private Label labelMessage;
        private RadioButton[] radioButtons = new RadioButton[3];
        private TextBox[] textBoxes = new TextBox[3];
        private Button buttonOK;

        public GroupsForm()
        {
            Text = "Camera Group";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(630, 330);
            labelMessage = new Label();
            labelMessage.Location = new Point(12, 9);
            labelMessage.Size = new Size(606, 20);
            Controls.Add(labelMessage);
            // Columns sit 205 pixels apart starting at x = 12, so at 12, 217 and 422. Each is 195
            // wide, leaving 10-pixel gaps. All three radio buttons share the form as their parent,
            // so checking one unchecks the others.
            for (int i = 0; i < 3; i++)
            {
                radioButtons[i] = new RadioButton();
                radioButtons[i].Text = string.Format("Group {0}", i + 1);
                radioButtons[i].Location = new Point(12 + 205 * i, 35);
                radioButtons[i].Size = new Size(195, 20);
                textBoxes[i] = new TextBox();
                textBoxes[i].Multiline = true;
                textBoxes[i].ReadOnly = true;
                textBoxes[i].ScrollBars = ScrollBars.Vertical;
                textBoxes[i].Location = new Point(12 + 205 * i, 60);
                textBoxes[i].Size = new Size(195, 225);
                Controls.Add(radioButtons[i]);
                Controls.Add(textBoxes[i]);
            }
            buttonOK = new Button();
            buttonOK.Text = "OK";
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Location = new Point(543, 295);
            Controls.Add(buttonOK);
            AcceptButton = buttonOK;
        }

        /// <summary>The group chosen, 1 to 3.</summary>
        public int ApiGroup
        {
            get
            {
                // Returns 2 when no button is checked, for example before ApiGroup has ever been
                // set.
                for (int i = 0; i < 3; i++)
                    if (radioButtons[i].Checked) return i + 1;
                return 2;
            }
            set
            {
                // The value is clamped to 1..3 before becoming a 0-based index: 0 or a negative
                // number selects Group 1, and 7 selects Group 3.
                int index = Math.Max(1, Math.Min(3, value)) - 1;
                radioButtons[index].Checked = true;
            }
        }

        /// <summary>
        /// These are write-only setters; the form never reads the texts back.
        /// </summary>
        public string Message { set { labelMessage.Text = value; } }
        public string TextGroup1 { set { textBoxes[0].Text = value; } }
        public string TextGroup2 { set { textBoxes[1].Text = value; } }
        public string TextGroup3 { set { textBoxes[2].Text = value; } }
    }
}
