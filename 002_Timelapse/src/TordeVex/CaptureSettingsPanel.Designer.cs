namespace TordeVex
{
    partial class CaptureSettingsPanel
    {
        protected override void Dispose (bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose (disposing);
        }

        private void InitializeComponent ()
        {
            this.components = new System.ComponentModel.Container ();
            this.panel1 = new System.Windows.Forms.Panel ();
            this.groupBox4 = new System.Windows.Forms.GroupBox ();
            this.checkBoxUseMirrorFolder = new System.Windows.Forms.CheckBox ();
            this.buttonBrowseMirrorFolder = new System.Windows.Forms.Button ();
            this.textBoxMirrorFolder = new System.Windows.Forms.TextBox ();
            this.groupBox3 = new System.Windows.Forms.GroupBox ();
            this.comboBoxFileNameDate = new System.Windows.Forms.ComboBox ();
            this.textBoxFileNameSuffix = new System.Windows.Forms.TextBox ();
            this.radioButtonTextSuffix = new System.Windows.Forms.RadioButton ();
            this.checkBoxUseFileNameDate = new System.Windows.Forms.CheckBox ();
            this.checkBoxUseDateTimeFileNames = new System.Windows.Forms.CheckBox ();
            this.numericUpDownStartingNumber = new System.Windows.Forms.NumericUpDown ();
            this.radioButtonContinuousNumbering = new System.Windows.Forms.RadioButton ();
            this.radioButtonBeginSessionAt = new System.Windows.Forms.RadioButton ();
            this.numericUpDownNumberDigits = new System.Windows.Forms.NumericUpDown ();
            this.label4 = new System.Windows.Forms.Label ();
            this.textBoxFileNamePrefix = new System.Windows.Forms.TextBox ();
            this.label3 = new System.Windows.Forms.Label ();
            this.groupBox2 = new System.Windows.Forms.GroupBox ();
            this.checkBoxResetImageNumbersWithNewSession = new System.Windows.Forms.CheckBox ();
            this.comboBoxSessionPrefix = new System.Windows.Forms.ComboBox ();
            this.checkBoxBeginNewSessionEveryDay = new System.Windows.Forms.CheckBox ();
            this.textBoxSessionName = new System.Windows.Forms.TextBox ();
            this.checkBoxBeginNewSessionWhenProgramBegins = new System.Windows.Forms.CheckBox ();
            this.label2 = new System.Windows.Forms.Label ();
            this.label1 = new System.Windows.Forms.Label ();
            this.groupBox1 = new System.Windows.Forms.GroupBox ();
            this.textBoxExample = new System.Windows.Forms.TextBox ();
            this.groupBoxHostLocation = new System.Windows.Forms.GroupBox ();
            this.checkBoxUseSessionSubfolder = new System.Windows.Forms.CheckBox ();
            this.checkBoxUseProjectSubfolder = new System.Windows.Forms.CheckBox ();
            this.checkBoxUseCameraSubfolder = new System.Windows.Forms.CheckBox ();
            this.buttonBrowseCaptureFolder = new System.Windows.Forms.Button ();
            this.textBoxCaptureFolder = new System.Windows.Forms.TextBox ();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog ();
            this.toolTip = new System.Windows.Forms.ToolTip (this.components);
            this.panel1.SuspendLayout ();
            this.groupBox4.SuspendLayout ();
            this.groupBox3.SuspendLayout ();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartingNumber)).BeginInit ();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumberDigits)).BeginInit ();
            this.groupBox2.SuspendLayout ();
            this.groupBox1.SuspendLayout ();
            this.groupBoxHostLocation.SuspendLayout ();
            this.SuspendLayout ();
            //
            // panel1
            //
            this.panel1.AutoSize = true;
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add (this.groupBox4);
            this.panel1.Controls.Add (this.groupBox3);
            this.panel1.Controls.Add (this.groupBox2);
            this.panel1.Controls.Add (this.groupBox1);
            this.panel1.Controls.Add (this.groupBoxHostLocation);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point (0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size (607, 453);
            this.panel1.TabIndex = 0;
            //
            // groupBox4
            //
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add (this.checkBoxUseMirrorFolder);
            this.groupBox4.Controls.Add (this.buttonBrowseMirrorFolder);
            this.groupBox4.Controls.Add (this.textBoxMirrorFolder);
            this.groupBox4.Location = new System.Drawing.Point (4, 73);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size (600, 70);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Mirror folder";
            //
            // checkBoxUseMirrorFolder
            //
            this.checkBoxUseMirrorFolder.AutoSize = true;
            this.checkBoxUseMirrorFolder.Location = new System.Drawing.Point (6, 45);
            this.checkBoxUseMirrorFolder.Name = "checkBoxUseMirrorFolder";
            this.checkBoxUseMirrorFolder.Size = new System.Drawing.Size (102, 17);
            this.checkBoxUseMirrorFolder.TabIndex = 2;
            this.checkBoxUseMirrorFolder.Text = "Use mirror folder";
            this.toolTip.SetToolTip (this.checkBoxUseMirrorFolder, "Save a separte copy of each image in a second folder");
            this.checkBoxUseMirrorFolder.UseVisualStyleBackColor = true;
            this.checkBoxUseMirrorFolder.CheckedChanged += new System.EventHandler (this.checkBoxUseMirrorFolder_CheckedChanged);
            //
            // buttonBrowseMirrorFolder
            //
            this.buttonBrowseMirrorFolder.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBrowseMirrorFolder.Location = new System.Drawing.Point (523, 16);
            this.buttonBrowseMirrorFolder.Name = "buttonBrowseMirrorFolder";
            this.buttonBrowseMirrorFolder.Size = new System.Drawing.Size (71, 23);
            this.buttonBrowseMirrorFolder.TabIndex = 1;
            this.buttonBrowseMirrorFolder.Text = "Browse...";
            this.buttonBrowseMirrorFolder.UseVisualStyleBackColor = true;
            this.buttonBrowseMirrorFolder.Click += new System.EventHandler (this.buttonBrowseMirrorFolder_Click);
            //
            // textBoxMirrorFolder
            //
            this.textBoxMirrorFolder.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxMirrorFolder.Location = new System.Drawing.Point (6, 19);
            this.textBoxMirrorFolder.Name = "textBoxMirrorFolder";
            this.textBoxMirrorFolder.Size = new System.Drawing.Size (511, 20);
            this.textBoxMirrorFolder.TabIndex = 0;
            this.textBoxMirrorFolder.TextChanged += new System.EventHandler (this.textBoxMirrorFolder_TextChanged);
            //
            // groupBox3
            //
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add (this.comboBoxFileNameDate);
            this.groupBox3.Controls.Add (this.textBoxFileNameSuffix);
            this.groupBox3.Controls.Add (this.radioButtonTextSuffix);
            this.groupBox3.Controls.Add (this.checkBoxUseFileNameDate);
            this.groupBox3.Controls.Add (this.checkBoxUseDateTimeFileNames);
            this.groupBox3.Controls.Add (this.numericUpDownStartingNumber);
            this.groupBox3.Controls.Add (this.radioButtonContinuousNumbering);
            this.groupBox3.Controls.Add (this.radioButtonBeginSessionAt);
            this.groupBox3.Controls.Add (this.numericUpDownNumberDigits);
            this.groupBox3.Controls.Add (this.label4);
            this.groupBox3.Controls.Add (this.textBoxFileNamePrefix);
            this.groupBox3.Controls.Add (this.label3);
            this.groupBox3.Location = new System.Drawing.Point (3, 244);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size (600, 111);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "File Name";
            //
            // comboBoxFileNameDate
            //
            this.comboBoxFileNameDate.FormattingEnabled = true;
            this.comboBoxFileNameDate.Location = new System.Drawing.Point (177, 37);
            this.comboBoxFileNameDate.Name = "comboBoxFileNameDate";
            this.comboBoxFileNameDate.Size = new System.Drawing.Size (134, 21);
            this.comboBoxFileNameDate.TabIndex = 2;
            this.comboBoxFileNameDate.SelectedIndexChanged += new System.EventHandler (this.comboBoxFileNameDate_SelectedIndexChanged);
            this.comboBoxFileNameDate.TextUpdate += new System.EventHandler (this.comboBoxFileNameDate_TextUpdate);
            //
            // textBoxFileNameSuffix
            //
            this.textBoxFileNameSuffix.Location = new System.Drawing.Point (400, 17);
            this.textBoxFileNameSuffix.MaxLength = 32;
            this.textBoxFileNameSuffix.Name = "textBoxFileNameSuffix";
            this.textBoxFileNameSuffix.Size = new System.Drawing.Size (69, 20);
            this.textBoxFileNameSuffix.TabIndex = 4;
            this.textBoxFileNameSuffix.Text = "AB";
            this.textBoxFileNameSuffix.TextChanged += new System.EventHandler (this.textBoxFileNameSuffix_TextChanged);
            //
            // radioButtonTextSuffix
            //
            this.radioButtonTextSuffix.AutoSize = true;
            this.radioButtonTextSuffix.Location = new System.Drawing.Point (321, 19);
            this.radioButtonTextSuffix.Name = "radioButtonTextSuffix";
            this.radioButtonTextSuffix.Size = new System.Drawing.Size (75, 17);
            this.radioButtonTextSuffix.TabIndex = 3;
            this.radioButtonTextSuffix.TabStop = true;
            this.radioButtonTextSuffix.Text = "Text Suffix";
            this.radioButtonTextSuffix.UseVisualStyleBackColor = true;
            this.radioButtonTextSuffix.CheckedChanged += new System.EventHandler (this.radioButtonTextSuffix_CheckedChanged);
            //
            // checkBoxUseFileNameDate
            //
            this.checkBoxUseFileNameDate.AutoSize = true;
            this.checkBoxUseFileNameDate.Location = new System.Drawing.Point (156, 40);
            this.checkBoxUseFileNameDate.Name = "checkBoxUseFileNameDate";
            this.checkBoxUseFileNameDate.Size = new System.Drawing.Size (15, 14);
            this.checkBoxUseFileNameDate.TabIndex = 1;
            this.checkBoxUseFileNameDate.UseVisualStyleBackColor = true;
            this.checkBoxUseFileNameDate.CheckedChanged += new System.EventHandler (this.checkBoxUseFileNameDate_CheckedChanged);
            //
            // checkBoxUseDateTimeFileNames
            //
            this.checkBoxUseDateTimeFileNames.AutoSize = true;
            this.checkBoxUseDateTimeFileNames.Location = new System.Drawing.Point (7, 78);
            this.checkBoxUseDateTimeFileNames.Name = "checkBoxUseDateTimeFileNames";
            this.checkBoxUseDateTimeFileNames.Size = new System.Drawing.Size (170, 17);
            this.checkBoxUseDateTimeFileNames.TabIndex = 9;
            this.checkBoxUseDateTimeFileNames.Text = "Use date/time as the file name";
            this.checkBoxUseDateTimeFileNames.UseVisualStyleBackColor = true;
            this.checkBoxUseDateTimeFileNames.CheckedChanged += new System.EventHandler (this.checkBoxUseDateTimeFileNames_CheckedChanged);
            //
            // numericUpDownStartingNumber
            //
            this.numericUpDownStartingNumber.Location = new System.Drawing.Point (428, 77);
            this.numericUpDownStartingNumber.Maximum = new decimal (new int[] {
            999999,
            0,
            0,
            0});
            this.numericUpDownStartingNumber.Name = "numericUpDownStartingNumber";
            this.numericUpDownStartingNumber.Size = new System.Drawing.Size (66, 20);
            this.numericUpDownStartingNumber.TabIndex = 7;
            this.numericUpDownStartingNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownStartingNumber.Value = new decimal (new int[] {
            123456,
            0,
            0,
            0});
            this.numericUpDownStartingNumber.ValueChanged += new System.EventHandler (this.numericUpDownStartingNumber_ValueChanged);
            //
            // radioButtonContinuousNumbering
            //
            this.radioButtonContinuousNumbering.AutoSize = true;
            this.radioButtonContinuousNumbering.Location = new System.Drawing.Point (321, 77);
            this.radioButtonContinuousNumbering.Name = "radioButtonContinuousNumbering";
            this.radioButtonContinuousNumbering.Size = new System.Drawing.Size (101, 17);
            this.radioButtonContinuousNumbering.TabIndex = 6;
            this.radioButtonContinuousNumbering.TabStop = true;
            this.radioButtonContinuousNumbering.Text = "Continuous from";
            this.toolTip.SetToolTip (this.radioButtonContinuousNumbering, "Numeric suffix starting from a specified value");
            this.radioButtonContinuousNumbering.UseVisualStyleBackColor = true;
            this.radioButtonContinuousNumbering.CheckedChanged += new System.EventHandler (this.radioButtonContinuousNumbering_CheckedChanged);
            //
            // radioButtonBeginSessionAt
            //
            this.radioButtonBeginSessionAt.AutoSize = true;
            this.radioButtonBeginSessionAt.Location = new System.Drawing.Point (321, 49);
            this.radioButtonBeginSessionAt.Name = "radioButtonBeginSessionAt";
            this.radioButtonBeginSessionAt.Size = new System.Drawing.Size (116, 17);
            this.radioButtonBeginSessionAt.TabIndex = 5;
            this.radioButtonBeginSessionAt.TabStop = true;
            this.radioButtonBeginSessionAt.Text = "Begin numbers at 1";
            this.toolTip.SetToolTip (this.radioButtonBeginSessionAt, "Numberic suffix starting at 1");
            this.radioButtonBeginSessionAt.UseVisualStyleBackColor = true;
            this.radioButtonBeginSessionAt.CheckedChanged += new System.EventHandler (this.radioButtonBeginSessionAt_CheckedChanged);
            //
            // numericUpDownNumberDigits
            //
            this.numericUpDownNumberDigits.Location = new System.Drawing.Point (505, 61);
            this.numericUpDownNumberDigits.Maximum = new decimal (new int[] {
            6,
            0,
            0,
            0});
            this.numericUpDownNumberDigits.Minimum = new decimal (new int[] {
            3,
            0,
            0,
            0});
            this.numericUpDownNumberDigits.Name = "numericUpDownNumberDigits";
            this.numericUpDownNumberDigits.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.numericUpDownNumberDigits.Size = new System.Drawing.Size (46, 20);
            this.numericUpDownNumberDigits.TabIndex = 8;
            this.numericUpDownNumberDigits.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip (this.numericUpDownNumberDigits, "Number of digits in a numeric suffix");
            this.numericUpDownNumberDigits.Value = new decimal (new int[] {
            3,
            0,
            0,
            0});
            this.numericUpDownNumberDigits.ValueChanged += new System.EventHandler (this.numericUpDownNumberDigits_ValueChanged);
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point (555, 63);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size (33, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Digits";
            //
            // textBoxFileNamePrefix
            //
            this.textBoxFileNamePrefix.Location = new System.Drawing.Point (7, 37);
            this.textBoxFileNamePrefix.MaxLength = 32;
            this.textBoxFileNamePrefix.Name = "textBoxFileNamePrefix";
            this.textBoxFileNamePrefix.Size = new System.Drawing.Size (102, 20);
            this.textBoxFileNamePrefix.TabIndex = 0;
            this.textBoxFileNamePrefix.TextChanged += new System.EventHandler (this.textBoxFileNamePrefix_TextChanged);
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point (7, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size (83, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "File name prefix:";
            //
            // groupBox2
            //
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add (this.checkBoxResetImageNumbersWithNewSession);
            this.groupBox2.Controls.Add (this.comboBoxSessionPrefix);
            this.groupBox2.Controls.Add (this.checkBoxBeginNewSessionEveryDay);
            this.groupBox2.Controls.Add (this.textBoxSessionName);
            this.groupBox2.Controls.Add (this.checkBoxBeginNewSessionWhenProgramBegins);
            this.groupBox2.Controls.Add (this.label2);
            this.groupBox2.Controls.Add (this.label1);
            this.groupBox2.Location = new System.Drawing.Point (3, 147);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size (601, 96);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Session Subfolder";
            //
            // checkBoxResetImageNumbersWithNewSession
            //
            this.checkBoxResetImageNumbersWithNewSession.AutoSize = true;
            this.checkBoxResetImageNumbersWithNewSession.Location = new System.Drawing.Point (279, 66);
            this.checkBoxResetImageNumbersWithNewSession.Name = "checkBoxResetImageNumbersWithNewSession";
            this.checkBoxResetImageNumbersWithNewSession.Size = new System.Drawing.Size (202, 17);
            this.checkBoxResetImageNumbersWithNewSession.TabIndex = 4;
            this.checkBoxResetImageNumbersWithNewSession.Text = "Reset image numbers with new folder";
            this.checkBoxResetImageNumbersWithNewSession.UseVisualStyleBackColor = true;
            this.checkBoxResetImageNumbersWithNewSession.CheckedChanged += new System.EventHandler (this.checkBoxResetImageNumbersWithNewSession_CheckedChanged);
            //
            // comboBoxSessionPrefix
            //
            this.comboBoxSessionPrefix.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSessionPrefix.FormattingEnabled = true;
            this.comboBoxSessionPrefix.Items.AddRange (new object[] {
            "yy-MM-dd-HHmm",
            "yy_MM_dd_HHmm",
            "yyMMdd_HHmm",
            "yyyy-MM-dd-HHmm",
            "yyyy_MM_dd_HHmm",
            "yyyyMMdd_HHmm",
            "yy-MM-dd",
            "yy_MM_dd",
            "yyMMdd",
            "yyyy-MM-dd",
            "yyyy_MM_dd",
            "yyyyMMdd"});
            this.comboBoxSessionPrefix.Location = new System.Drawing.Point (89, 16);
            this.comboBoxSessionPrefix.Name = "comboBoxSessionPrefix";
            this.comboBoxSessionPrefix.Size = new System.Drawing.Size (137, 21);
            this.comboBoxSessionPrefix.TabIndex = 0;
            this.comboBoxSessionPrefix.SelectedIndexChanged += new System.EventHandler (this.comboBoxSessionPrefix_SelectedIndexChanged);
            //
            // checkBoxBeginNewSessionEveryDay
            //
            this.checkBoxBeginNewSessionEveryDay.AutoSize = true;
            this.checkBoxBeginNewSessionEveryDay.Location = new System.Drawing.Point (7, 66);
            this.checkBoxBeginNewSessionEveryDay.Name = "checkBoxBeginNewSessionEveryDay";
            this.checkBoxBeginNewSessionEveryDay.Size = new System.Drawing.Size (210, 17);
            this.checkBoxBeginNewSessionEveryDay.TabIndex = 3;
            this.checkBoxBeginNewSessionEveryDay.Text = "Create new session subfolder everyday";
            this.checkBoxBeginNewSessionEveryDay.UseVisualStyleBackColor = true;
            this.checkBoxBeginNewSessionEveryDay.CheckedChanged += new System.EventHandler (this.checkBoxBeginNewSessionEveryDay_CheckedChanged);
            //
            // textBoxSessionName
            //
            this.textBoxSessionName.Location = new System.Drawing.Point (314, 17);
            this.textBoxSessionName.Name = "textBoxSessionName";
            this.textBoxSessionName.Size = new System.Drawing.Size (167, 20);
            this.textBoxSessionName.TabIndex = 1;
            this.textBoxSessionName.TextChanged += new System.EventHandler (this.textBoxSessionName_TextChanged);
            //
            // checkBoxBeginNewSessionWhenProgramBegins
            //
            this.checkBoxBeginNewSessionWhenProgramBegins.AutoSize = true;
            this.checkBoxBeginNewSessionWhenProgramBegins.Location = new System.Drawing.Point (7, 43);
            this.checkBoxBeginNewSessionWhenProgramBegins.Name = "checkBoxBeginNewSessionWhenProgramBegins";
            this.checkBoxBeginNewSessionWhenProgramBegins.Size = new System.Drawing.Size (269, 17);
            this.checkBoxBeginNewSessionWhenProgramBegins.TabIndex = 2;
            this.checkBoxBeginNewSessionWhenProgramBegins.Text = "Create new session subfolder when Program begins";
            this.checkBoxBeginNewSessionWhenProgramBegins.UseVisualStyleBackColor = true;
            this.checkBoxBeginNewSessionWhenProgramBegins.CheckedChanged += new System.EventHandler (this.checkBoxBeginNewSessionWhenProgramBegins_CheckedChanged);
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point (233, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size (78, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Session Name:";
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point (7, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size (76, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Session Prefix:";
            //
            // groupBox1
            //
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add (this.textBoxExample);
            this.groupBox1.Location = new System.Drawing.Point (3, 361);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size (600, 89);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Example";
            //
            // textBoxExample
            //
            this.textBoxExample.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxExample.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxExample.Location = new System.Drawing.Point (7, 20);
            this.textBoxExample.Multiline = true;
            this.textBoxExample.Name = "textBoxExample";
            this.textBoxExample.ReadOnly = true;
            this.textBoxExample.Size = new System.Drawing.Size (587, 63);
            this.textBoxExample.TabIndex = 0;
            //
            // groupBoxHostLocation
            //
            this.groupBoxHostLocation.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxHostLocation.Controls.Add (this.checkBoxUseSessionSubfolder);
            this.groupBoxHostLocation.Controls.Add (this.checkBoxUseProjectSubfolder);
            this.groupBoxHostLocation.Controls.Add (this.checkBoxUseCameraSubfolder);
            this.groupBoxHostLocation.Controls.Add (this.buttonBrowseCaptureFolder);
            this.groupBoxHostLocation.Controls.Add (this.textBoxCaptureFolder);
            this.groupBoxHostLocation.Location = new System.Drawing.Point (4, 4);
            this.groupBoxHostLocation.Name = "groupBoxHostLocation";
            this.groupBoxHostLocation.Size = new System.Drawing.Size (600, 68);
            this.groupBoxHostLocation.TabIndex = 0;
            this.groupBoxHostLocation.TabStop = false;
            this.groupBoxHostLocation.Text = "Capture folder";
            //
            // checkBoxUseSessionSubfolder
            //
            this.checkBoxUseSessionSubfolder.AutoSize = true;
            this.checkBoxUseSessionSubfolder.Checked = true;
            this.checkBoxUseSessionSubfolder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxUseSessionSubfolder.Location = new System.Drawing.Point (146, 45);
            this.checkBoxUseSessionSubfolder.Name = "checkBoxUseSessionSubfolder";
            this.checkBoxUseSessionSubfolder.Size = new System.Drawing.Size (129, 17);
            this.checkBoxUseSessionSubfolder.TabIndex = 3;
            this.checkBoxUseSessionSubfolder.Text = "Use session subfolder";
            this.checkBoxUseSessionSubfolder.UseVisualStyleBackColor = true;
            this.checkBoxUseSessionSubfolder.CheckedChanged += new System.EventHandler (this.checkBoxUseSessionSubfolder_CheckedChanged);
            //
            // checkBoxUseProjectSubfolder
            //
            this.checkBoxUseProjectSubfolder.AutoSize = true;
            this.checkBoxUseProjectSubfolder.Location = new System.Drawing.Point (6, 45);
            this.checkBoxUseProjectSubfolder.Name = "checkBoxUseProjectSubfolder";
            this.checkBoxUseProjectSubfolder.Size = new System.Drawing.Size (126, 17);
            this.checkBoxUseProjectSubfolder.TabIndex = 2;
            this.checkBoxUseProjectSubfolder.Text = "Use project subfolder";
            this.checkBoxUseProjectSubfolder.UseVisualStyleBackColor = true;
            this.checkBoxUseProjectSubfolder.CheckedChanged += new System.EventHandler (this.checkBoxUseProjectSubfolder_CheckedChanged);
            //
            // checkBoxUseCameraSubfolder
            //
            this.checkBoxUseCameraSubfolder.AutoSize = true;
            this.checkBoxUseCameraSubfolder.Location = new System.Drawing.Point (290, 45);
            this.checkBoxUseCameraSubfolder.Name = "checkBoxUseCameraSubfolder";
            this.checkBoxUseCameraSubfolder.Size = new System.Drawing.Size (129, 17);
            this.checkBoxUseCameraSubfolder.TabIndex = 4;
            this.checkBoxUseCameraSubfolder.Text = "Use camera subfolder";
            this.checkBoxUseCameraSubfolder.UseVisualStyleBackColor = true;
            this.checkBoxUseCameraSubfolder.CheckedChanged += new System.EventHandler (this.checkBoxUseCameraSubfolder_CheckedChanged);
            //
            // buttonBrowseCaptureFolder
            //
            this.buttonBrowseCaptureFolder.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBrowseCaptureFolder.Location = new System.Drawing.Point (523, 16);
            this.buttonBrowseCaptureFolder.Name = "buttonBrowseCaptureFolder";
            this.buttonBrowseCaptureFolder.Size = new System.Drawing.Size (71, 23);
            this.buttonBrowseCaptureFolder.TabIndex = 1;
            this.buttonBrowseCaptureFolder.Text = "Browse...";
            this.buttonBrowseCaptureFolder.UseVisualStyleBackColor = true;
            this.buttonBrowseCaptureFolder.Click += new System.EventHandler (this.buttonBrowseCaptureFolder_Click);
            //
            // textBoxCaptureFolder
            //
            this.textBoxCaptureFolder.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxCaptureFolder.Location = new System.Drawing.Point (6, 19);
            this.textBoxCaptureFolder.Name = "textBoxCaptureFolder";
            this.textBoxCaptureFolder.Size = new System.Drawing.Size (511, 20);
            this.textBoxCaptureFolder.TabIndex = 0;
            this.textBoxCaptureFolder.TextChanged += new System.EventHandler (this.textBoxCaptureFolder_TextChanged);
            //
            // CaptureSettingsPanel
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add (this.panel1);
            this.Name = "CaptureSettingsPanel";
            this.Size = new System.Drawing.Size (607, 453);
            this.panel1.ResumeLayout (false);
            this.groupBox4.ResumeLayout (false);
            this.groupBox4.PerformLayout ();
            this.groupBox3.ResumeLayout (false);
            this.groupBox3.PerformLayout ();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartingNumber)).EndInit ();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumberDigits)).EndInit ();
            this.groupBox2.ResumeLayout (false);
            this.groupBox2.PerformLayout ();
            this.groupBox1.ResumeLayout (false);
            this.groupBox1.PerformLayout ();
            this.groupBoxHostLocation.ResumeLayout (false);
            this.groupBoxHostLocation.PerformLayout ();
            this.ResumeLayout (false);
            this.PerformLayout ();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBoxHostLocation;
        private System.Windows.Forms.TextBox textBoxCaptureFolder;
        private System.Windows.Forms.Button buttonBrowseCaptureFolder;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.CheckBox checkBoxUseProjectSubfolder;
        private System.Windows.Forms.CheckBox checkBoxUseCameraSubfolder;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox textBoxExample;
        private System.Windows.Forms.TextBox textBoxSessionName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.NumericUpDown numericUpDownNumberDigits;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxFileNamePrefix;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numericUpDownStartingNumber;
        private System.Windows.Forms.RadioButton radioButtonContinuousNumbering;
        private System.Windows.Forms.RadioButton radioButtonBeginSessionAt;
        private System.Windows.Forms.CheckBox checkBoxUseSessionSubfolder;
        private System.Windows.Forms.ComboBox comboBoxSessionPrefix;
        private System.Windows.Forms.CheckBox checkBoxResetImageNumbersWithNewSession;
        private System.Windows.Forms.CheckBox checkBoxBeginNewSessionEveryDay;
        private System.Windows.Forms.CheckBox checkBoxBeginNewSessionWhenProgramBegins;
        private System.Windows.Forms.CheckBox checkBoxUseDateTimeFileNames;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox checkBoxUseMirrorFolder;
        private System.Windows.Forms.Button buttonBrowseMirrorFolder;
        private System.Windows.Forms.TextBox textBoxMirrorFolder;
        private System.Windows.Forms.TextBox textBoxFileNameSuffix;
        private System.Windows.Forms.RadioButton radioButtonTextSuffix;
        private System.Windows.Forms.CheckBox checkBoxUseFileNameDate;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ComboBox comboBoxFileNameDate;
    }
}
