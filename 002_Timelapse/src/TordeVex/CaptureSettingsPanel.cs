/*
 * Edits a CaptureSettings object through Windows Forms controls and shows a live preview of where
 * images will be saved. The Settings setter copies a settings object into the controls, then marks
 * the panel as loaded and keeps a clone as the baseline. After that, almost every control event
 * runs UpdateExample. UpdateExample strips invalid file-name characters, copies the controls back
 * into the settings, and shows the example folder, file name and free disk space. The Settings
 * getter copies the controls once more and flags whether folder, session or prefix values differ
 * from the baseline, so the setter must run before the getter or any event handler.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Text;
using System.IO;

namespace TordeVex
{
    /// <summary>
    /// A user interface control that handles image capture settings </summary>

    public partial class CaptureSettingsPanel : UserControl
    {
        // construct the panel
        public CaptureSettingsPanel ()
        {
            // Builds the designer layout. In the designer code, default values such as the checked
            // session subfolder box and the "AB" suffix are assigned before their change handlers
            // are attached, so construction never reaches UpdateExample while settings is still
            // null.
            this.InitializeComponent ();
        }

        /// <summary>
        /// Exposes the inner panel that fills this control and holds every group box, so a host can
        /// reach the layout directly.
        /// </summary>
        public System.Windows.Forms.Panel Panel {
            get {
                return this.panel1;
            } 
        }

        // a utilitiy function to keep numerics in the range allowed by the control
        private decimal Clamp (NumericUpDown control, decimal value)
        {
            // Forces a value into the control's Minimum..Maximum range, because assigning an
            // out-of-range Value to a NumericUpDown throws. For the digits control (3..6), 8
            // becomes Min(8,6)=6 and 1 becomes Max(1,3)=3.
            return Math.Max (Math.Min (value, control.Maximum), control.Minimum);
        }

        // update the examples
        private void UpdateExample ()
        {
            string prefix = this.textBoxFileNamePrefix.Text;
            string sessionName = this.textBoxSessionName.Text;
            string suffix = this.textBoxFileNameSuffix.Text;
            string dateFormat = this.comboBoxFileNameDate.Text;
            // Each of the four texts loses every character the platform forbids in file names. For
            // example, a prefix of "cam:1" becomes "cam1".
            char[] invalidChars = Path.GetInvalidFileNameChars ();
            for (int index = 0;  index < invalidChars.Length;  index++) {
                char invalidChar = invalidChars [index];
                prefix = prefix.Replace (invalidChar.ToString (), "");
                sessionName = sessionName.Replace (invalidChar.ToString (), "");
                suffix = suffix.Replace (invalidChar.ToString (), "");
                dateFormat = dateFormat.Replace (invalidChar.ToString (), "");
            }
            // Writing the stripped text back can raise TextChanged and re-enter this method. By
            // then the text holds no invalid characters, so the nested pass removes nothing more.
            this.textBoxSessionName.Text = sessionName;
            this.textBoxFileNamePrefix.Text = prefix;
            this.textBoxFileNameSuffix.Text = suffix;
            this.comboBoxFileNameDate.Text = dateFormat;
            // The settings must be refreshed before the example is built, because BuildFolderName
            // and BuildFileName read the settings object rather than the controls.
            this.UpdateSettingsFromControls ();
            StringBuilder example = new StringBuilder ();
            example.Append (this.settings.BuildFolderName (true, true));
            // With continuous numbering, the example uses the chosen starting number; otherwise
            // the null cast selects the controller-taking overload of BuildFileName with no
            // camera.
            if (this.settings.ContinuousNumbering) {
                example.AppendLine (this.settings.BuildFileName (this.settings.StartingNumber));
            } else {
                example.AppendLine (this.settings.BuildFileName ((CameraControl2.CameraController)null));
            }
            try {
                example.Append ("Available space: ");
                // The free space comes from the drive at the root of the capture folder text. Any
                // failure, such as an empty or malformed path or a drive that is not ready, falls
                // to the catch and shows "?".
                DirectoryInfo directory = new DirectoryInfo (this.textBoxCaptureFolder.Text);
                DriveInfo drive = new DriveInfo (directory.Root.FullName);
                long freeSpace = drive.AvailableFreeSpace;
                long kilo = 1024;
                long mega = kilo * 1024;
                long giga = mega * 1024;
                long tera = giga * 1024;
                // The thresholds use strictly greater and integer division, so the value is
                // truncated to whole units. For example, 1,610,612,736 bytes is above one GiB and
                // prints "1 GB", while exactly 1024 bytes prints "1024 Bytes".
                if (freeSpace > tera) {
                    example.AppendLine (string.Format ("{0} TB", freeSpace / tera));
                } else if (freeSpace > giga) {
                    example.AppendLine (string.Format ("{0} GB", freeSpace / giga));
                } else if (freeSpace > mega) {
                    example.AppendLine (string.Format ("{0} MB", freeSpace / mega));
                } else if (freeSpace > kilo) {
                    example.AppendLine (string.Format ("{0} KB", freeSpace / kilo));
                } else {
                    example.AppendLine (string.Format ("{0} Bytes", freeSpace));
                }
            } catch {
                example.AppendLine ("?");
            }
            this.textBoxExample.Text = example.ToString ();
            // Re-evaluates the conflict colours after every preview update, so they follow each
            // control change.
            this.CheckSubfolderOptions ();
        }

        private void buttonBrowseCaptureFolder_Click (object sender, EventArgs e)
        {
            this.folderBrowserDialog.Description = "Select the image capture folder";
            // Opens the dialog at the current settings folder.
            this.folderBrowserDialog.SelectedPath = this.settings.FolderName;
            if (this.folderBrowserDialog.ShowDialog () == DialogResult.OK) {
                this.textBoxCaptureFolder.Text = this.folderBrowserDialog.SelectedPath;
                // UpdateExample is called here explicitly because the capture folder's TextChanged
                // handler is empty.
                this.UpdateExample ();
            }
        }

        /// <summary>
        /// This handler and the similar one-line handlers below only refresh the preview;
        /// UpdateExample does the copying into the settings.
        /// </summary>
        private void checkBoxUseCameraSubfolder_CheckedChanged (object sender, EventArgs e)
        {
            this.UpdateExample ();
        }

        private void checkBoxUseProjectSubfolder_CheckedChanged (object sender, EventArgs e)
        {
            this.UpdateExample ();
        }

        private void checkBoxUseSessionSubfolder_CheckedChanged (object sender, EventArgs e)
        {
            this.UpdateExample ();
        }

        private void comboBoxSessionPrefix_SelectedIndexChanged (object sender, EventArgs e)
        {
            this.UpdateExample ();
        }

        private void textBoxSessionName_TextChanged (object sender, EventArgs e)
        {
            this.UpdateExample ();
        }

        private void textBoxFileNamePrefix_TextChanged (object sender, EventArgs e)
        {
            this.UpdateExample ();
        }

        private void numericUpDownNumberDigits_ValueChanged (object sender, EventArgs e)
        {
            this.UpdateExample ();
        }

        private void radioButtonBeginSessionAt_CheckedChanged (object sender, EventArgs e)
        {
            this.UpdateExample ();
        }

        private void radioButtonContinuousNumbering_CheckedChanged (object sender, EventArgs e)
        {
            this.UpdateExample ();
        }

        private void numericUpDownStartingNumber_ValueChanged (object sender, EventArgs e)
        {
            this.UpdateExample ();
        }

        private void checkBoxUseDateTimeFileNames_CheckedChanged (object sender, EventArgs e)
        {
            // suppressCheckEvents lets this handler and checkBoxUseFileNameDate_CheckedChanged
            // uncheck each other without running each other's logic.
            bool suppressed = suppressCheckEvents;
            if (!suppressed) {
                // Checking date/time names unchecks the file-name date box while suppressed, so
                // only one of the two options stays on. The previous flag value is restored
                // afterwards.
                if (this.checkBoxUseDateTimeFileNames.Checked) {
                    suppressCheckEvents = true;
                    this.checkBoxUseFileNameDate.Checked = false;
                    suppressCheckEvents = suppressed;
                }
                this.settings.UseDateTimeFileNames = this.checkBoxUseDateTimeFileNames.Checked;
                this.UpdateExample ();
            }
        }

        private void checkBoxResetImageNumbersWithNewSession_CheckedChanged (object sender, EventArgs e)
        {
            this.UpdateExample ();
        }

        private void textBoxMirrorFolder_TextChanged (object sender, EventArgs e)
        {
            this.UpdateExample ();
        }

        private void buttonBrowseMirrorFolder_Click (object sender, EventArgs e)
        {
            this.folderBrowserDialog.Description = "Select the image mirror folder";
            this.folderBrowserDialog.SelectedPath = this.settings.MirrorFolder;
            if (this.folderBrowserDialog.ShowDialog () == DialogResult.OK) {
                // Setting the text raises textBoxMirrorFolder_TextChanged when the path differs,
                // and that handler refreshes the preview, so no direct UpdateExample call is made
                // here.
                this.textBoxMirrorFolder.Text = this.folderBrowserDialog.SelectedPath;
            }
        }

        private void checkBoxUseMirrorFolder_CheckedChanged (object sender, EventArgs e)
        {
            // When the file-name date box is checked, the date/time file-name option is cleared in
            // both the control and the settings, matching the rule kept in
            // UpdateSettingsFromControls.
            if (this.checkBoxUseFileNameDate.Checked) {
                this.checkBoxUseDateTimeFileNames.Checked = false;
                this.settings.UseDateTimeFileNames = false;
            }
            this.UpdateExample ();
        }

        private void checkBoxUseFileNameDate_CheckedChanged (object sender, EventArgs e)
        {
            bool suppressed = suppressCheckEvents;
            if (!suppressed) {
                // The date/time box's own handler is suppressed while it is unchecked here, so the
                // settings flag is cleared directly instead.
                if (this.checkBoxUseFileNameDate.Checked) {
                    suppressCheckEvents = true;
                    this.checkBoxUseDateTimeFileNames.Checked = false;
                    suppressCheckEvents = suppressed;
                    this.settings.UseDateTimeFileNames = false;
                }
                this.UpdateExample ();
            }
        }

        private void radioButtonTextSuffix_CheckedChanged (object sender, EventArgs e)
        {
            this.UpdateExample ();
        }

        private void textBoxFileNameSuffix_TextChanged (object sender, EventArgs e)
        {
            this.UpdateExample ();
        }

        private void comboBoxFileNameDate_SelectedIndexChanged (object sender, EventArgs e)
        {
            this.UpdateExample ();
        }

        /// <summary>
        /// TextUpdate fires as the user types a custom date format, which SelectedIndexChanged
        /// alone would miss.
        /// </summary>
        private void comboBoxFileNameDate_TextUpdate (object sender, EventArgs e)
        {
            this.UpdateExample ();
        }

        /// <summary>
        /// These session options are not copied or previewed here. They only change the conflict
        /// colours until another event runs UpdateExample.
        /// </summary>
        private void checkBoxBeginNewSessionWhenProgramBegins_CheckedChanged (object sender, EventArgs e)
        {
            this.CheckSubfolderOptions ();
        }

        private void checkBoxBeginNewSessionEveryDay_CheckedChanged (object sender, EventArgs e)
        {
            this.CheckSubfolderOptions ();
        }

        private void textBoxCaptureFolder_TextChanged (object sender, EventArgs e)
        {
        }

        // highlights subfolder options that conflict with the session subfolder setting
        private void CheckSubfolderOptions ()
        {
            try {
                // check to see if autocreation of subfolders also has at least one active session subfolder
                bool valid;
                // Resetting image numbers with a new session is only consistent when the session
                // subfolder is in use. The same rule is then checked for the program-start option
                // and the daily option.
                valid = this.checkBoxUseSessionSubfolder.Checked || !this.checkBoxResetImageNumbersWithNewSession.Checked;
                if (!valid) {
                    // All three checks recolour the session subfolder box. Its final colour
                    // therefore comes from the last check: with reset checked, the session
                    // subfolder off and the daily option off, it ends up white again while the
                    // reset box stays red.
                    this.checkBoxResetImageNumbersWithNewSession.BackColor = Color.Red;
                    this.checkBoxUseSessionSubfolder.BackColor = Color.Red;
                } else {
                    this.checkBoxResetImageNumbersWithNewSession.BackColor = SystemColors.Window;
                    this.checkBoxUseSessionSubfolder.BackColor = SystemColors.Window;
                }

                valid = this.checkBoxUseSessionSubfolder.Checked || !this.checkBoxBeginNewSessionWhenProgramBegins.Checked;
                if (!valid) {
                    this.checkBoxBeginNewSessionWhenProgramBegins.BackColor = Color.Red;
                    this.checkBoxUseSessionSubfolder.BackColor = Color.Red;
                } else {
                    this.checkBoxBeginNewSessionWhenProgramBegins.BackColor = SystemColors.Window;
                    this.checkBoxUseSessionSubfolder.BackColor = SystemColors.Window;
                }

                valid = this.checkBoxUseSessionSubfolder.Checked || !this.checkBoxBeginNewSessionEveryDay.Checked;
                if (!valid) {
                    this.checkBoxBeginNewSessionEveryDay.BackColor = Color.Red;
                    this.checkBoxUseSessionSubfolder.BackColor = Color.Red;
                } else {
                    this.checkBoxBeginNewSessionEveryDay.BackColor = SystemColors.Window;
                    this.checkBoxUseSessionSubfolder.BackColor = SystemColors.Window;
                }
            } catch {
            }
        }

        // copies the control values into the settings once they have been loaded
        private void UpdateSettingsFromControls ()
        {
            // Until the Settings setter finishes loading, control events fired by that load must
            // not overwrite the incoming settings with half-filled control values.
            if (this.settingsLoaded) {
                this.settings.FolderName = this.textBoxCaptureFolder.Text;
                this.settings.UseProjectSubfolder = this.checkBoxUseProjectSubfolder.Checked;
                this.settings.UseSessionSubfolder = this.checkBoxUseSessionSubfolder.Checked;
                this.settings.UseCameraSubfolder = this.checkBoxUseCameraSubfolder.Checked;
                this.settings.MirrorFolder = this.textBoxMirrorFolder.Text;
                this.settings.UseMirrorFolder = this.checkBoxUseMirrorFolder.Checked;
                // SelectedItem is non-null here because the setter always selects an index, adding
                // the stored prefix to the list when it is missing.
                this.settings.SessionPrefix = this.comboBoxSessionPrefix.SelectedItem.ToString ();
                this.settings.SessionName = this.textBoxSessionName.Text;
                this.settings.BeginNewSessionEveryDay = this.checkBoxBeginNewSessionEveryDay.Checked;
                this.settings.BeginNewSessionWhenProgramBegins = this.checkBoxBeginNewSessionWhenProgramBegins.Checked;
                this.settings.ResetImageNumbersWithNewSession = this.checkBoxResetImageNumbersWithNewSession.Checked;
                this.settings.FileSuffix = this.textBoxFileNameSuffix.Text;
                this.settings.UseFileNameDate = this.checkBoxUseFileNameDate.Checked;
                this.settings.UseTextFileSuffix = this.radioButtonTextSuffix.Checked;
                this.settings.FilePrefix = this.textBoxFileNamePrefix.Text;
                this.settings.NumberDigits = (int)this.numericUpDownNumberDigits.Value;
                this.settings.ContinuousNumbering = this.radioButtonContinuousNumbering.Checked;
                this.settings.StartingNumber = (int)this.numericUpDownStartingNumber.Value;
                this.settings.UseDateTimeFileNames = this.checkBoxUseDateTimeFileNames.Checked;
                // A file-name date and date/time file names exclude each other. The date option
                // wins, so the date/time flag is forced off whatever its checkbox shows.
                if (this.settings.UseFileNameDate) {
                    this.settings.UseDateTimeFileNames = false;
                }
                this.settings.FileNameDateFormat = this.comboBoxFileNameDate.Text;
            }
        }

        /// <summary>
        /// Gets or sets the capture settings displayed in the panel. </summary>
        public CaptureSettings Settings {
            get {
                this.UpdateSettingsFromControls ();
                bool changed = false;
                bool m = false;
                // Only the folder and subfolder flags, the session prefix and name, and the file
                // prefix count as a change. Strings are compared ignoring case, so "C:\Shots" and
                // "c:\shots" are treated as equal, and mirror, numbering and suffix edits never
                // set the flag.
                m = m || string.Compare (this.settings.FolderName, this.originalSettings.FolderName, true) != 0;
                m = m || this.settings.UseProjectSubfolder != this.originalSettings.UseProjectSubfolder;
                m = m || this.settings.UseSessionSubfolder != this.originalSettings.UseSessionSubfolder;
                m = m || this.settings.UseCameraSubfolder != this.originalSettings.UseCameraSubfolder;
                changed = m;
                m = false;
                m = m || string.Compare (this.settings.SessionPrefix, this.originalSettings.SessionPrefix, true) != 0;
                m = m || string.Compare (this.settings.SessionName, this.originalSettings.SessionName, true) != 0;
                changed = changed || m;
                m = false;
                m = m || string.Compare (this.settings.FilePrefix, this.originalSettings.FilePrefix, true) != 0;
                changed = changed || m;
                // The combined result is handed to the caller on the returned settings object.
                this.settings.userChangedCaptureFolder = changed;
                return this.settings;
            }
            set {
                // The settings are stored before any control is touched. Each assignment below can
                // fire an event that calls UpdateExample, which needs the settings object for
                // BuildFolderName.
                this.settings = value;
                this.textBoxCaptureFolder.Text = this.settings.FolderName;
                this.checkBoxUseProjectSubfolder.Checked = this.settings.UseProjectSubfolder;
                this.checkBoxUseSessionSubfolder.Checked = this.settings.UseSessionSubfolder;
                this.checkBoxUseCameraSubfolder.Checked = this.settings.UseCameraSubfolder;
                this.checkBoxUseCameraSubfolder.Enabled = this.settings.EnableCameraSubfolderChoice;

                this.textBoxMirrorFolder.Text = this.settings.MirrorFolder;
                this.checkBoxUseMirrorFolder.Checked = this.settings.UseMirrorFolder;

                int index;
                // A stored session prefix that is not among the designer's formats is appended to
                // the list so it can still be selected.
                if ((index = this.comboBoxSessionPrefix.Items.IndexOf (this.settings.SessionPrefix)) < 0) {
                    index = this.comboBoxSessionPrefix.Items.Add (this.settings.SessionPrefix);
                }
                this.comboBoxSessionPrefix.SelectedIndex = index;
                this.textBoxSessionName.Text = this.settings.SessionName;
                this.checkBoxBeginNewSessionEveryDay.Checked = this.settings.BeginNewSessionEveryDay;
                this.checkBoxBeginNewSessionWhenProgramBegins.Checked = this.settings.BeginNewSessionWhenProgramBegins;
                this.checkBoxResetImageNumbersWithNewSession.Checked = this.settings.ResetImageNumbersWithNewSession;

                this.textBoxFileNamePrefix.Text = this.settings.FilePrefix;
                this.numericUpDownNumberDigits.Value = this.Clamp (this.numericUpDownNumberDigits, this.settings.NumberDigits);
                // The three suffix modes are chosen by priority: a text suffix first, then
                // numbering from 1 when numbering is not continuous, otherwise continuous
                // numbering.
                if (this.settings.UseTextFileSuffix) {
                    this.radioButtonTextSuffix.Checked = true;
                } else if (!this.settings.ContinuousNumbering) {
                    this.radioButtonBeginSessionAt.Checked = true;
                } else {
                    this.radioButtonContinuousNumbering.Checked = true;
                }
                this.checkBoxUseFileNameDate.Checked = this.settings.UseFileNameDate;
                this.textBoxFileNameSuffix.Text = this.settings.FileSuffix;
                this.numericUpDownStartingNumber.Enabled = true;
                // The starting number is clamped to 0..999999 before it is assigned, so an
                // out-of-range stored value cannot throw.
                this.numericUpDownStartingNumber.Value = this.Clamp (this.numericUpDownStartingNumber, this.settings.StartingNumber);
                this.checkBoxUseDateTimeFileNames.Checked = this.settings.UseDateTimeFileNames;
                // The preset date formats are appended on each set. A stored format with no exact
                // match is added too, so the FindStringExact lookup that follows finds an index.
                this.comboBoxFileNameDate.Items.Add ("yyyyMMddHHmmss");
                this.comboBoxFileNameDate.Items.Add ("yyMMddHHmmss_");
                this.comboBoxFileNameDate.Items.Add ("yyyy-MM-dd_HH-mm-ss");
                this.comboBoxFileNameDate.Items.Add ("yy-MM-dd_HH-mm-ss");
                if (this.comboBoxFileNameDate.FindStringExact (this.settings.FileNameDateFormat) < 0) {
                    this.comboBoxFileNameDate.Items.Add (this.settings.FileNameDateFormat);
                }
                this.comboBoxFileNameDate.SelectedIndex = this.comboBoxFileNameDate.FindStringExact (this.settings.FileNameDateFormat);

                this.settings = value;
                this.settingsLoaded = true;
                this.settings.userChangedCaptureFolder = false;
                // The snapshot is taken only after every control has been loaded, so the getter's
                // change check compares against the settings exactly as they were supplied.
                this.originalSettings = (CaptureSettings)this.settings.Clone ();
                this.CheckSubfolderOptions ();
            }
        }

        /// <summary>
        /// The object being edited: it is replaced by the setter and updated in place from the
        /// controls.
        /// </summary>
        private CaptureSettings settings;
        /// <summary>
        /// The clone taken at the end of the setter, used only by the getter's change check.
        /// </summary>
        private CaptureSettings originalSettings;

        // Set to true once the Settings setter has loaded the controls; until then control changes are not copied into the settings
        private bool settingsLoaded = false;
        /// <summary>
        /// Because this field is static, it is shared by every panel instance; it is set only for
        /// the moment one date checkbox unchecks the other.
        /// </summary>
        private static bool suppressCheckEvents = false;
    }
}
