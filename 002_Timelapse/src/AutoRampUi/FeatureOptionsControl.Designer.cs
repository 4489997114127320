namespace AutoRampUi
{
    partial class FeatureOptionsControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonExplainPhidget = new System.Windows.Forms.Button();
            this.checkBoxShowPhidget = new System.Windows.Forms.CheckBox();
            this.buttonExplainApertureControls = new System.Windows.Forms.Button();
            this.buttonExplainMasterSlave = new System.Windows.Forms.Button();
            this.buttonExplainAFModeChangeable = new System.Windows.Forms.Button();
            this.checkBoxShowMasterSlave = new System.Windows.Forms.CheckBox();
            this.buttonExplainExperimentalFeatures = new System.Windows.Forms.Button();
            this.checkBoxShowApertureControls = new System.Windows.Forms.CheckBox();
            this.checkBoxEnableExperimentalFeatures = new System.Windows.Forms.CheckBox();
            this.groupBoxExperimental = new System.Windows.Forms.GroupBox();
            this.checkBoxInitializeSaveTo = new System.Windows.Forms.CheckBox();
            this.checkBoxSyncContinuousWithPanTilt = new System.Windows.Forms.CheckBox();
            this.checkBoxContinuousDownloadFirstOnly = new System.Windows.Forms.CheckBox();
            this.checkBoxAFModeIsWriteable = new System.Windows.Forms.CheckBox();
            this.buttonExplainSuperUser = new System.Windows.Forms.Button();
            this.buttonExplainAutoRamp = new System.Windows.Forms.Button();
            this.checkBoxShowAutoRampControls = new System.Windows.Forms.CheckBox();
            this.buttonExplainPanTilt = new System.Windows.Forms.Button();
            this.checkBoxShowPanTiltControls = new System.Windows.Forms.CheckBox();
            this.buttonExplainDolly = new System.Windows.Forms.Button();
            this.checkBoxShowMX2Controls = new System.Windows.Forms.CheckBox();
            this.checkBoxSuperUser = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.groupBoxExperimental.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonExplainPhidget);
            this.panel1.Controls.Add(this.checkBoxShowPhidget);
            this.panel1.Controls.Add(this.buttonExplainApertureControls);
            this.panel1.Controls.Add(this.buttonExplainMasterSlave);
            this.panel1.Controls.Add(this.buttonExplainAFModeChangeable);
            this.panel1.Controls.Add(this.checkBoxShowMasterSlave);
            this.panel1.Controls.Add(this.buttonExplainExperimentalFeatures);
            this.panel1.Controls.Add(this.checkBoxShowApertureControls);
            this.panel1.Controls.Add(this.checkBoxEnableExperimentalFeatures);
            this.panel1.Controls.Add(this.groupBoxExperimental);
            this.panel1.Controls.Add(this.checkBoxAFModeIsWriteable);
            this.panel1.Controls.Add(this.buttonExplainSuperUser);
            this.panel1.Controls.Add(this.buttonExplainAutoRamp);
            this.panel1.Controls.Add(this.checkBoxShowAutoRampControls);
            this.panel1.Controls.Add(this.buttonExplainPanTilt);
            this.panel1.Controls.Add(this.checkBoxShowPanTiltControls);
            this.panel1.Controls.Add(this.buttonExplainDolly);
            this.panel1.Controls.Add(this.checkBoxShowMX2Controls);
            this.panel1.Controls.Add(this.checkBoxSuperUser);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(565, 318);
            this.panel1.TabIndex = 1;
            // 
            // buttonExplainPhidget
            // 
            this.buttonExplainPhidget.Location = new System.Drawing.Point(189, 136);
            this.buttonExplainPhidget.Name = "buttonExplainPhidget";
            this.buttonExplainPhidget.Size = new System.Drawing.Size(39, 23);
            this.buttonExplainPhidget.TabIndex = 34;
            this.buttonExplainPhidget.TabStop = false;
            this.buttonExplainPhidget.Text = "?";
            this.buttonExplainPhidget.UseVisualStyleBackColor = true;
            this.buttonExplainPhidget.Click += new System.EventHandler(this.buttonExplainPhidget_Click);
            // 
            // checkBoxShowPhidget
            // 
            this.checkBoxShowPhidget.AutoSize = true;
            this.checkBoxShowPhidget.Location = new System.Drawing.Point(14, 140);
            this.checkBoxShowPhidget.Name = "checkBoxShowPhidget";
            this.checkBoxShowPhidget.Size = new System.Drawing.Size(132, 17);
            this.checkBoxShowPhidget.TabIndex = 6;
            this.checkBoxShowPhidget.Text = "Show Phidget options ";
            this.checkBoxShowPhidget.UseVisualStyleBackColor = true;
            this.checkBoxShowPhidget.CheckedChanged += new System.EventHandler(this.checkBoxShowPhidget_CheckedChanged);
            // 
            // buttonExplainApertureControls
            // 
            this.buttonExplainApertureControls.Location = new System.Drawing.Point(189, 86);
            this.buttonExplainApertureControls.Name = "buttonExplainApertureControls";
            this.buttonExplainApertureControls.Size = new System.Drawing.Size(39, 23);
            this.buttonExplainApertureControls.TabIndex = 32;
            this.buttonExplainApertureControls.TabStop = false;
            this.buttonExplainApertureControls.Text = "?";
            this.buttonExplainApertureControls.UseVisualStyleBackColor = true;
            this.buttonExplainApertureControls.Click += new System.EventHandler(this.buttonExplainApertureControls_Click);
            // 
            // buttonExplainMasterSlave
            // 
            this.buttonExplainMasterSlave.Location = new System.Drawing.Point(189, 111);
            this.buttonExplainMasterSlave.Name = "buttonExplainMasterSlave";
            this.buttonExplainMasterSlave.Size = new System.Drawing.Size(39, 23);
            this.buttonExplainMasterSlave.TabIndex = 5;
            this.buttonExplainMasterSlave.TabStop = false;
            this.buttonExplainMasterSlave.Text = "?";
            this.buttonExplainMasterSlave.UseVisualStyleBackColor = true;
            this.buttonExplainMasterSlave.Click += new System.EventHandler(this.buttonExplainMasterSlave_Click);
            // 
            // buttonExplainAFModeChangeable
            // 
            this.buttonExplainAFModeChangeable.Location = new System.Drawing.Point(452, 11);
            this.buttonExplainAFModeChangeable.Name = "buttonExplainAFModeChangeable";
            this.buttonExplainAFModeChangeable.Size = new System.Drawing.Size(39, 23);
            this.buttonExplainAFModeChangeable.TabIndex = 30;
            this.buttonExplainAFModeChangeable.TabStop = false;
            this.buttonExplainAFModeChangeable.Text = "?";
            this.buttonExplainAFModeChangeable.UseVisualStyleBackColor = true;
            this.buttonExplainAFModeChangeable.Click += new System.EventHandler(this.buttonExplainAFModeChangeable_Click);
            // 
            // checkBoxShowMasterSlave
            // 
            this.checkBoxShowMasterSlave.AutoSize = true;
            this.checkBoxShowMasterSlave.Location = new System.Drawing.Point(14, 115);
            this.checkBoxShowMasterSlave.Name = "checkBoxShowMasterSlave";
            this.checkBoxShowMasterSlave.Size = new System.Drawing.Size(160, 17);
            this.checkBoxShowMasterSlave.TabIndex = 5;
            this.checkBoxShowMasterSlave.Text = "Show Master/Slave controls";
            this.checkBoxShowMasterSlave.UseVisualStyleBackColor = true;
            this.checkBoxShowMasterSlave.CheckedChanged += new System.EventHandler(this.checkBoxShowMasterSlave_CheckedChanged);
            // 
            // buttonExplainExperimentalFeatures
            // 
            this.buttonExplainExperimentalFeatures.Location = new System.Drawing.Point(189, 162);
            this.buttonExplainExperimentalFeatures.Name = "buttonExplainExperimentalFeatures";
            this.buttonExplainExperimentalFeatures.Size = new System.Drawing.Size(39, 23);
            this.buttonExplainExperimentalFeatures.TabIndex = 29;
            this.buttonExplainExperimentalFeatures.TabStop = false;
            this.buttonExplainExperimentalFeatures.Text = "?";
            this.buttonExplainExperimentalFeatures.UseVisualStyleBackColor = true;
            this.buttonExplainExperimentalFeatures.Click += new System.EventHandler(this.buttonExplainExperimentalFeatures_Click);
            // 
            // checkBoxShowApertureControls
            // 
            this.checkBoxShowApertureControls.AutoSize = true;
            this.checkBoxShowApertureControls.Location = new System.Drawing.Point(14, 90);
            this.checkBoxShowApertureControls.Name = "checkBoxShowApertureControls";
            this.checkBoxShowApertureControls.Size = new System.Drawing.Size(175, 17);
            this.checkBoxShowApertureControls.TabIndex = 4;
            this.checkBoxShowApertureControls.Text = "Show aperture ramping controls";
            this.checkBoxShowApertureControls.UseVisualStyleBackColor = true;
            this.checkBoxShowApertureControls.CheckedChanged += new System.EventHandler(this.checkBoxShowApertureControls_CheckedChanged);
            // 
            // checkBoxEnableExperimentalFeatures
            // 
            this.checkBoxEnableExperimentalFeatures.AutoSize = true;
            this.checkBoxEnableExperimentalFeatures.Location = new System.Drawing.Point(14, 163);
            this.checkBoxEnableExperimentalFeatures.Name = "checkBoxEnableExperimentalFeatures";
            this.checkBoxEnableExperimentalFeatures.Size = new System.Drawing.Size(156, 17);
            this.checkBoxEnableExperimentalFeatures.TabIndex = 7;
            this.checkBoxEnableExperimentalFeatures.Text = "Show experimental features";
            this.checkBoxEnableExperimentalFeatures.UseVisualStyleBackColor = true;
            this.checkBoxEnableExperimentalFeatures.CheckedChanged += new System.EventHandler(this.checkBoxEnableExperimentalFeatures_CheckedChanged);
            // 
            // groupBoxExperimental
            // 
            this.groupBoxExperimental.Controls.Add(this.checkBoxInitializeSaveTo);
            this.groupBoxExperimental.Controls.Add(this.checkBoxSyncContinuousWithPanTilt);
            this.groupBoxExperimental.Controls.Add(this.checkBoxContinuousDownloadFirstOnly);
            this.groupBoxExperimental.Location = new System.Drawing.Point(8, 191);
            this.groupBoxExperimental.Name = "groupBoxExperimental";
            this.groupBoxExperimental.Size = new System.Drawing.Size(438, 101);
            this.groupBoxExperimental.TabIndex = 27;
            this.groupBoxExperimental.TabStop = false;
            this.groupBoxExperimental.Text = "Experimental Features";
            // 
            // checkBoxInitializeSaveTo
            // 
            this.checkBoxInitializeSaveTo.AutoSize = true;
            this.checkBoxInitializeSaveTo.Location = new System.Drawing.Point(6, 67);
            this.checkBoxInitializeSaveTo.Name = "checkBoxInitializeSaveTo";
            this.checkBoxInitializeSaveTo.Size = new System.Drawing.Size(130, 17);
            this.checkBoxInitializeSaveTo.TabIndex = 3;
            this.checkBoxInitializeSaveTo.TabStop = false;
            this.checkBoxInitializeSaveTo.Text = "Initialize SaveTo state";
            this.checkBoxInitializeSaveTo.UseVisualStyleBackColor = true;
            // 
            // checkBoxSyncContinuousWithPanTilt
            // 
            this.checkBoxSyncContinuousWithPanTilt.AutoSize = true;
            this.checkBoxSyncContinuousWithPanTilt.Location = new System.Drawing.Point(6, 43);
            this.checkBoxSyncContinuousWithPanTilt.Name = "checkBoxSyncContinuousWithPanTilt";
            this.checkBoxSyncContinuousWithPanTilt.Size = new System.Drawing.Size(192, 17);
            this.checkBoxSyncContinuousWithPanTilt.TabIndex = 2;
            this.checkBoxSyncContinuousWithPanTilt.TabStop = false;
            this.checkBoxSyncContinuousWithPanTilt.Text = "Sync continuous with pan/tilt move";
            this.checkBoxSyncContinuousWithPanTilt.UseVisualStyleBackColor = true;
            this.checkBoxSyncContinuousWithPanTilt.CheckedChanged += new System.EventHandler(this.checkBoxSyncContinuousWithPanTilt_CheckedChanged);
            // 
            // checkBoxContinuousDownloadFirstOnly
            // 
            this.checkBoxContinuousDownloadFirstOnly.AutoSize = true;
            this.checkBoxContinuousDownloadFirstOnly.Location = new System.Drawing.Point(6, 19);
            this.checkBoxContinuousDownloadFirstOnly.Name = "checkBoxContinuousDownloadFirstOnly";
            this.checkBoxContinuousDownloadFirstOnly.Size = new System.Drawing.Size(411, 17);
            this.checkBoxContinuousDownloadFirstOnly.TabIndex = 1;
            this.checkBoxContinuousDownloadFirstOnly.TabStop = false;
            this.checkBoxContinuousDownloadFirstOnly.Text = "Don't download camera images in continuous shutter mode (only SaveTo-camera)";
            this.checkBoxContinuousDownloadFirstOnly.UseVisualStyleBackColor = true;
            this.checkBoxContinuousDownloadFirstOnly.CheckedChanged += new System.EventHandler(this.checkBoxContinuousDownloadFirstOnly_CheckedChanged);
            // 
            // checkBoxAFModeIsWriteable
            // 
            this.checkBoxAFModeIsWriteable.AutoSize = true;
            this.checkBoxAFModeIsWriteable.Location = new System.Drawing.Point(277, 15);
            this.checkBoxAFModeIsWriteable.Name = "checkBoxAFModeIsWriteable";
            this.checkBoxAFModeIsWriteable.Size = new System.Drawing.Size(169, 17);
            this.checkBoxAFModeIsWriteable.TabIndex = 1;
            this.checkBoxAFModeIsWriteable.Text = "Allow AFMode to be changed ";
            this.checkBoxAFModeIsWriteable.UseVisualStyleBackColor = true;
            this.checkBoxAFModeIsWriteable.CheckedChanged += new System.EventHandler(this.checkBoxAFModeIsWriteable_CheckedChanged);
            // 
            // buttonExplainSuperUser
            // 
            this.buttonExplainSuperUser.Location = new System.Drawing.Point(189, 11);
            this.buttonExplainSuperUser.Name = "buttonExplainSuperUser";
            this.buttonExplainSuperUser.Size = new System.Drawing.Size(39, 23);
            this.buttonExplainSuperUser.TabIndex = 26;
            this.buttonExplainSuperUser.TabStop = false;
            this.buttonExplainSuperUser.Text = "?";
            this.buttonExplainSuperUser.UseVisualStyleBackColor = true;
            this.buttonExplainSuperUser.Click += new System.EventHandler(this.buttonExplainSuperUser_Click);
            // 
            // buttonExplainAutoRamp
            // 
            this.buttonExplainAutoRamp.Location = new System.Drawing.Point(430, 162);
            this.buttonExplainAutoRamp.Name = "buttonExplainAutoRamp";
            this.buttonExplainAutoRamp.Size = new System.Drawing.Size(39, 23);
            this.buttonExplainAutoRamp.TabIndex = 25;
            this.buttonExplainAutoRamp.TabStop = false;
            this.buttonExplainAutoRamp.Text = "?";
            this.buttonExplainAutoRamp.UseVisualStyleBackColor = true;
            this.buttonExplainAutoRamp.Visible = false;
            this.buttonExplainAutoRamp.Click += new System.EventHandler(this.buttonExplainAutoRamp_Click);
            // 
            // checkBoxShowAutoRampControls
            // 
            this.checkBoxShowAutoRampControls.AutoSize = true;
            this.checkBoxShowAutoRampControls.Location = new System.Drawing.Point(277, 166);
            this.checkBoxShowAutoRampControls.Name = "checkBoxShowAutoRampControls";
            this.checkBoxShowAutoRampControls.Size = new System.Drawing.Size(146, 17);
            this.checkBoxShowAutoRampControls.TabIndex = 8;
            this.checkBoxShowAutoRampControls.Text = "Show AutoRamp controls";
            this.checkBoxShowAutoRampControls.UseVisualStyleBackColor = true;
            this.checkBoxShowAutoRampControls.Visible = false;
            this.checkBoxShowAutoRampControls.CheckedChanged += new System.EventHandler(this.checkBoxShowAutoRampControls_CheckedChanged);
            // 
            // buttonExplainPanTilt
            // 
            this.buttonExplainPanTilt.Location = new System.Drawing.Point(189, 61);
            this.buttonExplainPanTilt.Name = "buttonExplainPanTilt";
            this.buttonExplainPanTilt.Size = new System.Drawing.Size(39, 23);
            this.buttonExplainPanTilt.TabIndex = 23;
            this.buttonExplainPanTilt.TabStop = false;
            this.buttonExplainPanTilt.Text = "?";
            this.buttonExplainPanTilt.UseVisualStyleBackColor = true;
            this.buttonExplainPanTilt.Click += new System.EventHandler(this.buttonExplainPanTilt_Click);
            // 
            // checkBoxShowPanTiltControls
            // 
            this.checkBoxShowPanTiltControls.AutoSize = true;
            this.checkBoxShowPanTiltControls.Location = new System.Drawing.Point(14, 65);
            this.checkBoxShowPanTiltControls.Name = "checkBoxShowPanTiltControls";
            this.checkBoxShowPanTiltControls.Size = new System.Drawing.Size(166, 17);
            this.checkBoxShowPanTiltControls.TabIndex = 3;
            this.checkBoxShowPanTiltControls.Text = "Show pan-tilt control interface";
            this.checkBoxShowPanTiltControls.UseVisualStyleBackColor = true;
            this.checkBoxShowPanTiltControls.CheckedChanged += new System.EventHandler(this.checkBoxShowPanTiltControls_CheckedChanged);
            // 
            // buttonExplainDolly
            // 
            this.buttonExplainDolly.Location = new System.Drawing.Point(189, 36);
            this.buttonExplainDolly.Name = "buttonExplainDolly";
            this.buttonExplainDolly.Size = new System.Drawing.Size(39, 23);
            this.buttonExplainDolly.TabIndex = 21;
            this.buttonExplainDolly.TabStop = false;
            this.buttonExplainDolly.Text = "?";
            this.buttonExplainDolly.UseVisualStyleBackColor = true;
            this.buttonExplainDolly.Click += new System.EventHandler(this.buttonExplainDolly_Click);
            // 
            // checkBoxShowMX2Controls
            // 
            this.checkBoxShowMX2Controls.AutoSize = true;
            this.checkBoxShowMX2Controls.Location = new System.Drawing.Point(14, 40);
            this.checkBoxShowMX2Controls.Name = "checkBoxShowMX2Controls";
            this.checkBoxShowMX2Controls.Size = new System.Drawing.Size(156, 17);
            this.checkBoxShowMX2Controls.TabIndex = 2;
            this.checkBoxShowMX2Controls.Text = "Show dolly control interface";
            this.checkBoxShowMX2Controls.UseVisualStyleBackColor = true;
            this.checkBoxShowMX2Controls.CheckedChanged += new System.EventHandler(this.checkBoxShowMX2Controls_CheckedChanged);
            // 
            // checkBoxSuperUser
            // 
            this.checkBoxSuperUser.AutoSize = true;
            this.checkBoxSuperUser.Location = new System.Drawing.Point(14, 15);
            this.checkBoxSuperUser.Name = "checkBoxSuperUser";
            this.checkBoxSuperUser.Size = new System.Drawing.Size(169, 17);
            this.checkBoxSuperUser.TabIndex = 0;
            this.checkBoxSuperUser.Text = "Super user advanced features";
            this.checkBoxSuperUser.UseVisualStyleBackColor = true;
            this.checkBoxSuperUser.CheckedChanged += new System.EventHandler(this.checkBoxSuperUser_CheckedChanged);
            // 
            // FeatureOptionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "FeatureOptionsControl";
            this.Size = new System.Drawing.Size(565, 318);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBoxExperimental.ResumeLayout(false);
            this.groupBoxExperimental.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox checkBoxSuperUser;
        private System.Windows.Forms.CheckBox checkBoxShowMX2Controls;
        private System.Windows.Forms.Button buttonExplainDolly;
        private System.Windows.Forms.Button buttonExplainPanTilt;
        private System.Windows.Forms.CheckBox checkBoxShowPanTiltControls;
        private System.Windows.Forms.Button buttonExplainSuperUser;
        private System.Windows.Forms.Button buttonExplainAutoRamp;
        private System.Windows.Forms.CheckBox checkBoxShowAutoRampControls;
        private System.Windows.Forms.GroupBox groupBoxExperimental;
        private System.Windows.Forms.CheckBox checkBoxSyncContinuousWithPanTilt;
        private System.Windows.Forms.CheckBox checkBoxContinuousDownloadFirstOnly;
        private System.Windows.Forms.CheckBox checkBoxAFModeIsWriteable;
        private System.Windows.Forms.CheckBox checkBoxInitializeSaveTo;
        private System.Windows.Forms.CheckBox checkBoxEnableExperimentalFeatures;
        private System.Windows.Forms.Button buttonExplainExperimentalFeatures;
        private System.Windows.Forms.Button buttonExplainAFModeChangeable;
        private System.Windows.Forms.Button buttonExplainApertureControls;
        private System.Windows.Forms.CheckBox checkBoxShowApertureControls;
        private System.Windows.Forms.CheckBox checkBoxShowMasterSlave;
        private System.Windows.Forms.Button buttonExplainMasterSlave;
        private System.Windows.Forms.Button buttonExplainPhidget;
        private System.Windows.Forms.CheckBox checkBoxShowPhidget;
    }
}
