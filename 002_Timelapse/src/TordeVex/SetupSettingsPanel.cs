/*
 * Binds a SetupSettings object to the panel's controls in both directions. The Settings setter
 * stores the object and pushes its flags into radio buttons, check boxes and the camera-count spin
 * box. Those assignments raise the CheckedChanged handlers that enable or disable dependent
 * controls. The getter reads the controls back into the stored object and returns it. The Set
 * buttons copy current camera state (model, name list, spec) into the connect or saved fields and
 * refresh the read-only text boxes through UpdateLabelsFromSettings. Settings must be assigned
 * before the getter or any Set button is used, because the stored object starts unassigned.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace TordeVex
{
    public partial class SetupSettingsPanel : System.Windows.Forms.UserControl
    {
        public SetupSettingsPanel()
        {
            InitializeComponent();
        }

        public SetupSettings Settings
        {
            get
            {
                if (radioButtonAutomatic.Checked)
                    setupSettings.ConnectAutomatic = true;
                else
                    setupSettings.ConnectAutomatic = false;

                setupSettings.AutoEngageCameras = checkBoxAutoEngageCameras.Checked;
                setupSettings.AutoBeginProgram = checkBoxAutoBeginProgram.Checked;
                setupSettings.AutoExitOnProgramEnd = checkBoxAutoExitOnProgramEnd.Checked;
                // Each flag group is cleared before one is set, so at most one connect-mode flag
                // ends up true; if no connection radio is checked, all three stay false.
                setupSettings.ConnectOnlyModel = false;
                setupSettings.ConnectOnlyName = false;
                setupSettings.ConnectAnyCamera = false;

                if (radioButtonAnyCamera.Checked)
                    setupSettings.ConnectAnyCamera = true;
                else if (radioButtonOnlyModel.Checked)
                    setupSettings.ConnectOnlyModel = true;
                else if (radioButtonOnlyCamera.Checked)
                    setupSettings.ConnectOnlyName = true;

                setupSettings.NumberOfCameras = (int)numericUpDownNumberOfCameras.Value;

                setupSettings.FromLastSession = false;
                setupSettings.DontInitialize = false;
                setupSettings.FromList = false;
                // FromList is the fallback: with neither Don't initialize nor From last session
                // checked, it becomes true even when no radio in the group is checked.
                if (radioButtonDontInitialize.Checked)
                    setupSettings.DontInitialize = true;
                else if (radioButtonFromLastSession.Checked)
                    setupSettings.FromLastSession = true;
                else
                    setupSettings.FromList = true;

                setupSettings.Description = textBoxDescription.Text;
                return setupSettings;
            }

            set
            {
                setupSettings = value;
                // Setting Checked raises CheckedChanged, so radioButtonManual_CheckedChanged
                // enables or disables the automatic connection group here.
                if (setupSettings.ConnectAutomatic)
                    radioButtonAutomatic.Checked = true;
                else
                    radioButtonManual.Checked = true;

                checkBoxAutoEngageCameras.Checked = setupSettings.AutoEngageCameras;
                checkBoxAutoExitOnProgramEnd.Checked = setupSettings.AutoExitOnProgramEnd;
                checkBoxAutoBeginProgram.Checked = setupSettings.AutoBeginProgram;
                // If none of the three flags is set, the connection radios keep whatever state
                // they already had.
                if (setupSettings.ConnectAnyCamera)
                    radioButtonAnyCamera.Checked = true;
                else if (setupSettings.ConnectOnlyModel)
                    radioButtonOnlyModel.Checked = true;
                else if (setupSettings.ConnectOnlyName)
                    radioButtonOnlyCamera.Checked = true;

                if (setupSettings.allowMultipleCameras)
                {
                    // Maximum is raised before Value is assigned because NumericUpDown rejects a
                    // value above its Maximum. Math.Min clamps the count, e.g. 12 cameras with a
                    // limit of 4 shows 4.
                    numericUpDownNumberOfCameras.Maximum = Project.MaxiumNumberOfConnections;
                    numericUpDownNumberOfCameras.Value = Math.Min(setupSettings.NumberOfCameras, Project.MaxiumNumberOfConnections);
                    numericUpDownNumberOfCameras.Visible = true;
                    labelNumberOfCameras.Visible = true;
                }
                else
                {
                    // Single-camera setups pin the count to 1 and hide it; Maximum stays at the
                    // designer value of 8.
                    numericUpDownNumberOfCameras.Value = 1;
                    numericUpDownNumberOfCameras.Enabled = false;
                    numericUpDownNumberOfCameras.Visible = false;
                    labelNumberOfCameras.Visible = false;
                }
                UpdateLabelsFromSettings();

                // Applied after the connection radios, so a stored choice here overrides any
                // switch to Don't initialize that radioButtonAnyCamera_CheckedChanged made above.
                if (setupSettings.DontInitialize)
                    radioButtonDontInitialize.Checked = true;
                else if (setupSettings.FromLastSession)
                    radioButtonFromLastSession.Checked = true;
                else if (setupSettings.FromList)
                    radioButtonFromList.Checked = true;
                textBoxSettingsList.Text = SetupSettings.SpecToString(setupSettings.savedSpec);
                textBoxDescription.Text = setupSettings.Description;
            }
        }
        /// <summary>
        /// Rewrites both read-only boxes: the model name, and the current camera names one per
        /// line, each followed by a newline. A null list leaves the names box empty, and each entry
        /// is cast to string.
        /// </summary>
        private void UpdateLabelsFromSettings()
        {
            textBoxModelName.Text = setupSettings.ConnectModelName;
            textBoxCameraNames.Text = "";
            if (setupSettings.CurrentCameraNameList != null)
            {
                foreach (object wDevice in setupSettings.CurrentCameraNameList)
                {
                    string wCameraName = (string)wDevice;
                    textBoxCameraNames.AppendText(wCameraName + Environment.NewLine);
                }
            }
        }
        private void buttonSetList_Click(object ckBoxShowGrid, System.EventArgs e)
        {
            // Clone gives savedSpec its own ArrayList, so later changes to the list held in
            // currentSpec do not alter it; the elements themselves are shared.
            setupSettings.savedSpec = (ArrayList)setupSettings.currentSpec.Clone();
            textBoxSettingsList.Text = SetupSettings.SpecToString(setupSettings.currentSpec);

            if (setupSettings.savedSpec.Count > 0)
            {
                numericUpDownNumberOfCameras.Value = setupSettings.savedSpec.Count;
                // This second assignment overwrites the first, so the spin box ends at the current
                // camera-name count.
                numericUpDownNumberOfCameras.Value = (decimal)setupSettings.CurrentCameraNameList.Count;
            }

            setupSettings.ConnectCameraNameList = setupSettings.CurrentCameraNameList;
                UpdateLabelsFromSettings();
        }
        private void radioButtonDontInitialize_CheckedChanged(object ckBoxShowGrid, System.EventArgs e)
        {
            // Only the display is cleared; savedSpec keeps its contents.
            if (radioButtonDontInitialize.Checked) textBoxSettingsList.Text = "";
        }
        private void radioButtonFromLastSession_CheckedChanged(object ckBoxShowGrid, System.EventArgs e)
        {
        }
        private void radioButtonFromList_CheckedChanged(object ckBoxShowGrid, System.EventArgs e)
        {
            buttonSetList.Enabled = radioButtonFromList.Checked;
        }
        /// <summary>
        /// Shared by Manual and Automatic. It fires for both the unchecking and the checking radio,
        /// so it reads Automatic's state rather than the sender.
        /// </summary>
        private void radioButtonManual_CheckedChanged(object ckBoxShowGrid, System.EventArgs e)
        {
            if (radioButtonAutomatic.Checked)
            {
                groupBoxAutomaticConnection.Enabled = true;
            }
            else
                groupBoxAutomaticConnection.Enabled = false;
        }
        /// <summary>
        /// Shared by the three connection radios. Any camera enables the count and disables From
        /// saved list. Only one model enables the model Set button. Only certain cameras enables
        /// the camera Set button.
        /// </summary>
        private void radioButtonAnyCamera_CheckedChanged(object ckBoxShowGrid, System.EventArgs e)
        {
            if (radioButtonAnyCamera.Checked)
            {
                numericUpDownNumberOfCameras.Enabled = true;
                buttonSetCertainCameras.Enabled = false;
                radioButtonFromList.Enabled = false;
            }
            else if (radioButtonOnlyModel.Checked)
            {
                numericUpDownNumberOfCameras.Enabled = false;
                buttonSetCertainCameras.Enabled = false;
                radioButtonFromList.Enabled = true;
            }
            else
            {
                numericUpDownNumberOfCameras.Enabled = false;
                buttonSetCertainCameras.Enabled = true;
                radioButtonFromList.Enabled = true;
            }
            if (radioButtonOnlyModel.Checked)
                buttonSetModel.Enabled = true;
            else
                buttonSetModel.Enabled = false;

            // From saved list is disabled under Any camera, so a checked From saved list is moved
            // to Don't initialize.
            if (radioButtonAnyCamera.Checked && radioButtonFromList.Checked)
                radioButtonDontInitialize.Checked = true;
        }

        public System.Windows.Forms.Panel Panel { get { return panel1; } }

        private void buttonSetModel_Click(object ckBoxShowGrid, System.EventArgs e)
        {
            // Copies the currently connected model name into the match-by-model field, then
            // refreshes the model name box.
            setupSettings.ConnectModelName = setupSettings.CurrentModelName;
                UpdateLabelsFromSettings();
        }
        private void ExplicitlySetCameraList(object ckBoxShowGrid, System.EventArgs e)
        {
            try
            {
                // An exception here is swallowed by the empty catch, and the steps after it are
                // skipped. Examples are a null CurrentCameraNameList, or a count of 10 against a
                // Maximum of 8.
                if (setupSettings.CurrentCameraNameList.Count > 0)
                {
                    numericUpDownNumberOfCameras.Value = (decimal)setupSettings.CurrentCameraNameList.Count;
                }
                setupSettings.ConnectCameraNameList = setupSettings.CurrentCameraNameList;
                UpdateLabelsFromSettings();
            }
            catch { }
        }
        private void radioButtonOnlyCamera_TextChanged(object ckBoxShowGrid, System.EventArgs e)
        {

        }
    }
}
