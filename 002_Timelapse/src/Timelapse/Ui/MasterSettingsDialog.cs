/*
 * Shows a fixed-size modal dialog where the user picks the master/slave mode from a drop-down and
 * ticks the ways a master signals its slaves. The constructor builds every control in code. The
 * caller sets Settings before showing the dialog and reads Settings back after OK to collect the
 * choices. Both directions share one stored settings object: the setter keeps it and copies its
 * values into the controls, and the getter writes the controls back into it, so Settings must be
 * set before it is read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PellaTo;
using TordeVex;

namespace Timelapse.Ui
{
    /// <summary>
    /// Views and changes the project's master or slave mode, and how a master signals its slaves.
    /// </summary>
    public class MasterSettingsDialog : Form
    {
        private ComboBox comboBoxMode;
        private CheckBox checkBoxMessage;
        private CheckBox checkBoxPhidgetMoco;
        private CheckBox checkBoxPhidgetCapture;
        private MasterSettings settings;

        public MasterOptions Opts;

        public MasterSettingsDialog()
        {
            Text = "Master / Slave";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(320, 170);
            comboBoxMode = new ComboBox();
            comboBoxMode.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxMode.Location = new Point(12, 12);
            comboBoxMode.Size = new Size(296, 21);
            // Enum.GetValues returns the modes sorted by value, so an item's index equals its mode
            // value only while the modes are numbered 0, 1, 2 and so on without gaps. The Settings
            // property relies on that to convert in both directions.
            foreach (MasterOptions.MasterSlaveModes mode in Enum.GetValues(typeof(MasterOptions.MasterSlaveModes)))
                comboBoxMode.Items.Add(MasterOptions.MasterSlaveModeName(mode));
            // NewCheckBox adds each box to Controls itself, which is why only the combo box and
            // the buttons are added below.
            checkBoxMessage = NewCheckBox("Master signals slaves by message", 45);
            checkBoxPhidgetMoco = NewCheckBox("Master pulses the Phidget moco outputs", 70);
            checkBoxPhidgetCapture = NewCheckBox("Master pulses the Phidget capture output", 95);
            Button buttonOK = new Button();
            buttonOK.Text = "OK";
            // Because each button has a DialogResult, a click closes the modal dialog with that
            // result and needs no Click handler.
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Location = new Point(152, 135);
            Button buttonCancel = new Button();
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(233, 135);
            Controls.Add(comboBoxMode);
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            // Enter then acts as OK and Esc as Cancel.
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }

        private CheckBox NewCheckBox(string text, int top)
        {
            CheckBox box = new CheckBox();
            box.Text = text;
            box.Location = new Point(12, top);
            box.Size = new Size(296, 20);
            Controls.Add(box);
            return box;
        }

        /// <summary>The settings shown; reading them takes what was chosen.</summary>
        public MasterSettings Settings
        {
            get
            {
                // The setter always selects an item, so once Settings has been set this index
                // points into the list.
                settings.MasterSlaveMode = (MasterOptions.MasterSlaveModes)comboBoxMode.SelectedIndex;
                settings.Master_Message = checkBoxMessage.Checked;
                settings.Master_PhidgetMoco = checkBoxPhidgetMoco.Checked;
                settings.Master_PhidgetCapture = checkBoxPhidgetCapture.Checked;
                return settings;
            }
            set
            {
                settings = value;
                // A mode value past the list's last index makes the ComboBox throw
                // ArgumentOutOfRangeException.
                comboBoxMode.SelectedIndex = (int)settings.MasterSlaveMode;
                checkBoxMessage.Checked = settings.Master_Message;
                checkBoxPhidgetMoco.Checked = settings.Master_PhidgetMoco;
                checkBoxPhidgetCapture.Checked = settings.Master_PhidgetCapture;
            }
        }
    }
}
