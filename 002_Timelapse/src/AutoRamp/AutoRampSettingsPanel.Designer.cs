#pragma warning disable 1591

namespace AutoRamp
{
    partial class AutoRampSettingsPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label14 = new System.Windows.Forms.Label();
            this.numericUpDownFEVReferenceDuration = new System.Windows.Forms.NumericUpDown();
            this.checkBoxUseHDR = new System.Windows.Forms.CheckBox();
            this.buttonResetTv = new System.Windows.Forms.Button();
            this.labelRampedValue = new System.Windows.Forms.Label();
            this.buttonWizard = new System.Windows.Forms.Button();
            this.numericUpDownMinAvReciprocity = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownMaxAvReciprocity = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.buttonCheck = new System.Windows.Forms.Button();
            this.checkBoxUseNDFilterC = new System.Windows.Forms.CheckBox();
            this.numericUpDownNDFilterCStops = new System.Windows.Forms.NumericUpDown();
            this.checkBoxUseNDFilterB = new System.Windows.Forms.CheckBox();
            this.numericUpDownNDFilterBStops = new System.Windows.Forms.NumericUpDown();
            this.checkBoxUseNDFilterA = new System.Windows.Forms.CheckBox();
            this.numericUpDownMinimumTv = new System.Windows.Forms.NumericUpDown();
            this.checkBoxUseSunAngle = new System.Windows.Forms.CheckBox();
            this.label13 = new System.Windows.Forms.Label();
            this.numericUpDownNDFilterAStops = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownMinimumBulbTime = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.buttonAutoRampSetAv = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.numericUpDownMinISOReciprocity = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.numericUpDownMaxISOReciprocity = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.numericUpDownMaximumTv = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDownMaximumISO = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownMinimumISO = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBoxUseISOReciprocity = new System.Windows.Forms.CheckBox();
            this.numericUpDownMaximumAv = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownMinimumAv = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBoxUseAvReciprocity = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDownMaximumLuminance = new System.Windows.Forms.NumericUpDown();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFEVReferenceDuration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinAvReciprocity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxAvReciprocity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNDFilterCStops)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNDFilterBStops)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinimumTv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNDFilterAStops)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinimumBulbTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinISOReciprocity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxISOReciprocity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaximumTv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaximumISO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinimumISO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaximumAv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinimumAv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaximumLuminance)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.label14);
            this.panel1.Controls.Add(this.numericUpDownFEVReferenceDuration);
            this.panel1.Controls.Add(this.checkBoxUseHDR);
            this.panel1.Controls.Add(this.buttonResetTv);
            this.panel1.Controls.Add(this.labelRampedValue);
            this.panel1.Controls.Add(this.buttonWizard);
            this.panel1.Controls.Add(this.numericUpDownMinAvReciprocity);
            this.panel1.Controls.Add(this.numericUpDownMaxAvReciprocity);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.label15);
            this.panel1.Controls.Add(this.label16);
            this.panel1.Controls.Add(this.buttonCheck);
            this.panel1.Controls.Add(this.checkBoxUseNDFilterC);
            this.panel1.Controls.Add(this.numericUpDownNDFilterCStops);
            this.panel1.Controls.Add(this.checkBoxUseNDFilterB);
            this.panel1.Controls.Add(this.numericUpDownNDFilterBStops);
            this.panel1.Controls.Add(this.checkBoxUseNDFilterA);
            this.panel1.Controls.Add(this.numericUpDownMinimumTv);
            this.panel1.Controls.Add(this.checkBoxUseSunAngle);
            this.panel1.Controls.Add(this.label13);
            this.panel1.Controls.Add(this.numericUpDownNDFilterAStops);
            this.panel1.Controls.Add(this.numericUpDownMinimumBulbTime);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.buttonAutoRampSetAv);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.numericUpDownMinISOReciprocity);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.numericUpDownMaxISOReciprocity);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.numericUpDownMaximumTv);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.numericUpDownMaximumISO);
            this.panel1.Controls.Add(this.numericUpDownMinimumISO);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.checkBoxUseISOReciprocity);
            this.panel1.Controls.Add(this.numericUpDownMaximumAv);
            this.panel1.Controls.Add(this.numericUpDownMinimumAv);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.checkBoxUseAvReciprocity);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.numericUpDownMaximumLuminance);
            this.panel1.Location = new System.Drawing.Point(3, 30);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(280, 279);
            this.panel1.TabIndex = 0;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(252, 151);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(24, 13);
            this.label14.TabIndex = 49;
            this.label14.Text = "sec";
            // 
            // numericUpDownFEVReferenceDuration
            // 
            this.numericUpDownFEVReferenceDuration.DecimalPlaces = 3;
            this.numericUpDownFEVReferenceDuration.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownFEVReferenceDuration.Location = new System.Drawing.Point(191, 149);
            this.numericUpDownFEVReferenceDuration.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            65536});
            this.numericUpDownFEVReferenceDuration.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            196608});
            this.numericUpDownFEVReferenceDuration.Name = "numericUpDownFEVReferenceDuration";
            this.numericUpDownFEVReferenceDuration.Size = new System.Drawing.Size(56, 20);
            this.numericUpDownFEVReferenceDuration.TabIndex = 11;
            this.numericUpDownFEVReferenceDuration.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.numericUpDownFEVReferenceDuration, "NDEV base time, normally 1.0 seconds, used to decide when to add/remove filters");
            this.numericUpDownFEVReferenceDuration.Value = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.numericUpDownFEVReferenceDuration.ValueChanged += new System.EventHandler(this.numericUpDownFEVReferenceDuration_ValueChanged);
            // 
            // checkBoxUseHDR
            // 
            this.checkBoxUseHDR.AutoSize = true;
            this.checkBoxUseHDR.Location = new System.Drawing.Point(218, 194);
            this.checkBoxUseHDR.Name = "checkBoxUseHDR";
            this.checkBoxUseHDR.Size = new System.Drawing.Size(50, 17);
            this.checkBoxUseHDR.TabIndex = 48;
            this.checkBoxUseHDR.Text = "HDR";
            this.toolTip.SetToolTip(this.checkBoxUseHDR, "HDR while doing AutoRamp, -2 +2 and 0 stop bracket");
            this.checkBoxUseHDR.UseVisualStyleBackColor = true;
            this.checkBoxUseHDR.CheckedChanged += new System.EventHandler(this.checkBoxUseHDR_CheckedChanged);
            // 
            // buttonResetTv
            // 
            this.buttonResetTv.Location = new System.Drawing.Point(60, 210);
            this.buttonResetTv.Name = "buttonResetTv";
            this.buttonResetTv.Size = new System.Drawing.Size(61, 23);
            this.buttonResetTv.TabIndex = 47;
            this.buttonResetTv.Text = "Set Tv";
            this.toolTip.SetToolTip(this.buttonResetTv, "Reset Tv Min and Switch to match camera");
            this.buttonResetTv.UseVisualStyleBackColor = true;
            this.buttonResetTv.Click += new System.EventHandler(this.buttonResetTv_Click);
            // 
            // labelRampedValue
            // 
            this.labelRampedValue.AutoSize = true;
            this.labelRampedValue.Location = new System.Drawing.Point(179, 4);
            this.labelRampedValue.Name = "labelRampedValue";
            this.labelRampedValue.Size = new System.Drawing.Size(77, 13);
            this.labelRampedValue.TabIndex = 46;
            this.labelRampedValue.Text = "(ramped value)";
            this.labelRampedValue.Visible = false;
            // 
            // buttonWizard
            // 
            this.buttonWizard.Location = new System.Drawing.Point(125, 210);
            this.buttonWizard.Name = "buttonWizard";
            this.buttonWizard.Size = new System.Drawing.Size(85, 23);
            this.buttonWizard.TabIndex = 45;
            this.buttonWizard.Text = "Setting Wizard";
            this.toolTip.SetToolTip(this.buttonWizard, "Use a wizard to help set all these values");
            this.buttonWizard.UseVisualStyleBackColor = true;
            this.buttonWizard.Click += new System.EventHandler(this.buttonWizard_Click);
            // 
            // numericUpDownMinAvReciprocity
            // 
            this.numericUpDownMinAvReciprocity.DecimalPlaces = 1;
            this.numericUpDownMinAvReciprocity.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownMinAvReciprocity.Location = new System.Drawing.Point(198, 61);
            this.numericUpDownMinAvReciprocity.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.numericUpDownMinAvReciprocity.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numericUpDownMinAvReciprocity.Name = "numericUpDownMinAvReciprocity";
            this.numericUpDownMinAvReciprocity.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownMinAvReciprocity.TabIndex = 44;
            this.numericUpDownMinAvReciprocity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.numericUpDownMinAvReciprocity, "Decrease aperture when Tv decreases to this value");
            this.numericUpDownMinAvReciprocity.Value = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.numericUpDownMinAvReciprocity.ValueChanged += new System.EventHandler(this.numericUpDownMinAvReciprocity_ValueChanged);
            // 
            // numericUpDownMaxAvReciprocity
            // 
            this.numericUpDownMaxAvReciprocity.DecimalPlaces = 1;
            this.numericUpDownMaxAvReciprocity.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownMaxAvReciprocity.Location = new System.Drawing.Point(126, 61);
            this.numericUpDownMaxAvReciprocity.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            65536});
            this.numericUpDownMaxAvReciprocity.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownMaxAvReciprocity.Name = "numericUpDownMaxAvReciprocity";
            this.numericUpDownMaxAvReciprocity.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownMaxAvReciprocity.TabIndex = 43;
            this.numericUpDownMaxAvReciprocity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.numericUpDownMaxAvReciprocity, "Increase aperture when Tv increases to this value");
            this.numericUpDownMaxAvReciprocity.Value = new decimal(new int[] {
            600,
            0,
            0,
            65536});
            this.numericUpDownMaxAvReciprocity.ValueChanged += new System.EventHandler(this.numericUpDownMaxAvReciprocity_ValueChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(252, 63);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(24, 13);
            this.label11.TabIndex = 42;
            this.label11.Text = "sec";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(32, 63);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(83, 13);
            this.label15.TabIndex = 41;
            this.label15.Text = "Shift Av @ Tv =";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(181, 63);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(16, 13);
            this.label16.TabIndex = 40;
            this.label16.Text = "&& ";
            // 
            // buttonCheck
            // 
            this.buttonCheck.Location = new System.Drawing.Point(213, 210);
            this.buttonCheck.Name = "buttonCheck";
            this.buttonCheck.Size = new System.Drawing.Size(55, 23);
            this.buttonCheck.TabIndex = 39;
            this.buttonCheck.Text = "Check";
            this.toolTip.SetToolTip(this.buttonCheck, "Check settings for conflicts");
            this.buttonCheck.UseVisualStyleBackColor = true;
            this.buttonCheck.Click += new System.EventHandler(this.showGrid_Click);
            // 
            // checkBoxUseNDFilterC
            // 
            this.checkBoxUseNDFilterC.AutoSize = true;
            this.checkBoxUseNDFilterC.Location = new System.Drawing.Point(195, 174);
            this.checkBoxUseNDFilterC.Name = "checkBoxUseNDFilterC";
            this.checkBoxUseNDFilterC.Size = new System.Drawing.Size(15, 14);
            this.checkBoxUseNDFilterC.TabIndex = 38;
            this.toolTip.SetToolTip(this.checkBoxUseNDFilterC, "Checked when filter 3 is on lens");
            this.checkBoxUseNDFilterC.UseVisualStyleBackColor = true;
            this.checkBoxUseNDFilterC.CheckedChanged += new System.EventHandler(this.checkBoxUseNDFilterC_CheckedChanged);
            // 
            // numericUpDownNDFilterCStops
            // 
            this.numericUpDownNDFilterCStops.DecimalPlaces = 2;
            this.numericUpDownNDFilterCStops.Location = new System.Drawing.Point(210, 171);
            this.numericUpDownNDFilterCStops.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            65536});
            this.numericUpDownNDFilterCStops.Name = "numericUpDownNDFilterCStops";
            this.numericUpDownNDFilterCStops.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownNDFilterCStops.TabIndex = 37;
            this.numericUpDownNDFilterCStops.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.numericUpDownNDFilterCStops, "# f-stops of neutral density filter 3");
            this.numericUpDownNDFilterCStops.ValueChanged += new System.EventHandler(this.numericUpDownNDFilterCStops_ValueChanged);
            // 
            // checkBoxUseNDFilterB
            // 
            this.checkBoxUseNDFilterB.AutoSize = true;
            this.checkBoxUseNDFilterB.Location = new System.Drawing.Point(125, 174);
            this.checkBoxUseNDFilterB.Name = "checkBoxUseNDFilterB";
            this.checkBoxUseNDFilterB.Size = new System.Drawing.Size(15, 14);
            this.checkBoxUseNDFilterB.TabIndex = 36;
            this.toolTip.SetToolTip(this.checkBoxUseNDFilterB, "Checked when filter 2 is on lens");
            this.checkBoxUseNDFilterB.UseVisualStyleBackColor = true;
            this.checkBoxUseNDFilterB.CheckedChanged += new System.EventHandler(this.checkBoxUseNDFilterB_CheckedChanged);
            // 
            // numericUpDownNDFilterBStops
            // 
            this.numericUpDownNDFilterBStops.DecimalPlaces = 2;
            this.numericUpDownNDFilterBStops.Location = new System.Drawing.Point(140, 171);
            this.numericUpDownNDFilterBStops.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            65536});
            this.numericUpDownNDFilterBStops.Name = "numericUpDownNDFilterBStops";
            this.numericUpDownNDFilterBStops.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownNDFilterBStops.TabIndex = 35;
            this.numericUpDownNDFilterBStops.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.numericUpDownNDFilterBStops, "# f-stops of neutral density filter 2");
            this.numericUpDownNDFilterBStops.ValueChanged += new System.EventHandler(this.numericUpDownNDFilterBStops_ValueChanged);
            // 
            // checkBoxUseNDFilterA
            // 
            this.checkBoxUseNDFilterA.AutoSize = true;
            this.checkBoxUseNDFilterA.Location = new System.Drawing.Point(55, 174);
            this.checkBoxUseNDFilterA.Name = "checkBoxUseNDFilterA";
            this.checkBoxUseNDFilterA.Size = new System.Drawing.Size(15, 14);
            this.checkBoxUseNDFilterA.TabIndex = 34;
            this.toolTip.SetToolTip(this.checkBoxUseNDFilterA, "Checked when filter 1 is on lens");
            this.checkBoxUseNDFilterA.UseVisualStyleBackColor = true;
            this.checkBoxUseNDFilterA.CheckedChanged += new System.EventHandler(this.checkBoxUseNDFilterA_CheckedChanged);
            // 
            // numericUpDownMinimumTv
            // 
            this.numericUpDownMinimumTv.DecimalPlaces = 5;
            this.numericUpDownMinimumTv.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownMinimumTv.Location = new System.Drawing.Point(184, 127);
            this.numericUpDownMinimumTv.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.numericUpDownMinimumTv.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            this.numericUpDownMinimumTv.Name = "numericUpDownMinimumTv";
            this.numericUpDownMinimumTv.Size = new System.Drawing.Size(63, 20);
            this.numericUpDownMinimumTv.TabIndex = 32;
            this.numericUpDownMinimumTv.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.numericUpDownMinimumTv, "Minimum Tv value");
            this.numericUpDownMinimumTv.Value = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.numericUpDownMinimumTv.ValueChanged += new System.EventHandler(this.numericUpDownMinimumTv_ValueChanged);
            // 
            // checkBoxUseSunAngle
            // 
            this.checkBoxUseSunAngle.AutoSize = true;
            this.checkBoxUseSunAngle.Location = new System.Drawing.Point(3, 194);
            this.checkBoxUseSunAngle.Name = "checkBoxUseSunAngle";
            this.checkBoxUseSunAngle.Size = new System.Drawing.Size(190, 17);
            this.checkBoxUseSunAngle.TabIndex = 30;
            this.checkBoxUseSunAngle.Text = "Use Sunrise/Sunset compensation";
            this.toolTip.SetToolTip(this.checkBoxUseSunAngle, "Use sun position to help track rapid light changes");
            this.checkBoxUseSunAngle.UseVisualStyleBackColor = true;
            this.checkBoxUseSunAngle.CheckedChanged += new System.EventHandler(this.checkBoxUseSunAngle_CheckedChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(3, 174);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 13);
            this.label13.TabIndex = 29;
            this.label13.Text = "ND filters:";
            this.toolTip.SetToolTip(this.label13, "Enter filter values you plan to use");
            this.label13.Click += new System.EventHandler(this.label13_Click);
            // 
            // numericUpDownNDFilterAStops
            // 
            this.numericUpDownNDFilterAStops.DecimalPlaces = 2;
            this.numericUpDownNDFilterAStops.Location = new System.Drawing.Point(70, 171);
            this.numericUpDownNDFilterAStops.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            65536});
            this.numericUpDownNDFilterAStops.Name = "numericUpDownNDFilterAStops";
            this.numericUpDownNDFilterAStops.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownNDFilterAStops.TabIndex = 28;
            this.numericUpDownNDFilterAStops.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.numericUpDownNDFilterAStops, "# f-stops of neutral density filter 1");
            this.numericUpDownNDFilterAStops.ValueChanged += new System.EventHandler(this.numericUpDownNDFilterAStops_ValueChanged);
            // 
            // numericUpDownMinimumBulbTime
            // 
            this.numericUpDownMinimumBulbTime.DecimalPlaces = 3;
            this.numericUpDownMinimumBulbTime.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownMinimumBulbTime.Location = new System.Drawing.Point(121, 149);
            this.numericUpDownMinimumBulbTime.Maximum = new decimal(new int[] {
            990,
            0,
            0,
            65536});
            this.numericUpDownMinimumBulbTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownMinimumBulbTime.Name = "numericUpDownMinimumBulbTime";
            this.numericUpDownMinimumBulbTime.Size = new System.Drawing.Size(54, 20);
            this.numericUpDownMinimumBulbTime.TabIndex = 27;
            this.numericUpDownMinimumBulbTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.numericUpDownMinimumBulbTime, "Camera\'s min accurate bulb duration");
            this.numericUpDownMinimumBulbTime.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numericUpDownMinimumBulbTime.ValueChanged += new System.EventHandler(this.numericUpDownMinimumBulbTime_ValueChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(2, 151);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(113, 13);
            this.label12.TabIndex = 26;
            this.label12.Text = "Switch to bulb @ Tv =";
            // 
            // buttonAutoRampSetAv
            // 
            this.buttonAutoRampSetAv.Location = new System.Drawing.Point(2, 210);
            this.buttonAutoRampSetAv.Name = "buttonAutoRampSetAv";
            this.buttonAutoRampSetAv.Size = new System.Drawing.Size(55, 23);
            this.buttonAutoRampSetAv.TabIndex = 23;
            this.buttonAutoRampSetAv.Text = "Set Av";
            this.toolTip.SetToolTip(this.buttonAutoRampSetAv, "Reset Av Min/Max to match lens");
            this.buttonAutoRampSetAv.UseVisualStyleBackColor = true;
            this.buttonAutoRampSetAv.Click += new System.EventHandler(this.buttonAutoRampSetAv_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(251, 129);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(24, 13);
            this.label10.TabIndex = 22;
            this.label10.Text = "sec";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(208, 25);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(24, 13);
            this.label9.TabIndex = 21;
            this.label9.Text = "Min";
            this.toolTip.SetToolTip(this.label9, "Values used at sunrise");
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(142, 25);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(27, 13);
            this.label8.TabIndex = 20;
            this.label8.Text = "Max";
            this.toolTip.SetToolTip(this.label8, "Values used at sunset");
            // 
            // numericUpDownMinISOReciprocity
            // 
            this.numericUpDownMinISOReciprocity.DecimalPlaces = 1;
            this.numericUpDownMinISOReciprocity.Location = new System.Drawing.Point(198, 105);
            this.numericUpDownMinISOReciprocity.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.numericUpDownMinISOReciprocity.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numericUpDownMinISOReciprocity.Name = "numericUpDownMinISOReciprocity";
            this.numericUpDownMinISOReciprocity.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownMinISOReciprocity.TabIndex = 19;
            this.numericUpDownMinISOReciprocity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.numericUpDownMinISOReciprocity, "Decrease ISO when Tv decreases to this value");
            this.numericUpDownMinISOReciprocity.Value = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.numericUpDownMinISOReciprocity.ValueChanged += new System.EventHandler(this.numericUpDownMinISOReciprocity_ValueChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(66, 129);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(50, 13);
            this.label7.TabIndex = 18;
            this.label7.Text = "Tv range";
            // 
            // numericUpDownMaxISOReciprocity
            // 
            this.numericUpDownMaxISOReciprocity.DecimalPlaces = 1;
            this.numericUpDownMaxISOReciprocity.Location = new System.Drawing.Point(126, 105);
            this.numericUpDownMaxISOReciprocity.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            65536});
            this.numericUpDownMaxISOReciprocity.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownMaxISOReciprocity.Name = "numericUpDownMaxISOReciprocity";
            this.numericUpDownMaxISOReciprocity.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownMaxISOReciprocity.TabIndex = 17;
            this.numericUpDownMaxISOReciprocity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.numericUpDownMaxISOReciprocity, "Increase ISO when Tv increases to this value");
            this.numericUpDownMaxISOReciprocity.Value = new decimal(new int[] {
            600,
            0,
            0,
            65536});
            this.numericUpDownMaxISOReciprocity.ValueChanged += new System.EventHandler(this.numericUpDownMaxISOReciprocity_ValueChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(251, 107);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(24, 13);
            this.label6.TabIndex = 16;
            this.label6.Text = "sec";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(27, 107);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(88, 13);
            this.label5.TabIndex = 15;
            this.label5.Text = "Shift ISO @ Tv =";
            // 
            // numericUpDownMaximumTv
            // 
            this.numericUpDownMaximumTv.DecimalPlaces = 1;
            this.numericUpDownMaximumTv.Location = new System.Drawing.Point(126, 127);
            this.numericUpDownMaximumTv.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.numericUpDownMaximumTv.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.numericUpDownMaximumTv.Name = "numericUpDownMaximumTv";
            this.numericUpDownMaximumTv.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownMaximumTv.TabIndex = 14;
            this.numericUpDownMaximumTv.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.numericUpDownMaximumTv, "Maximum Tv value");
            this.numericUpDownMaximumTv.Value = new decimal(new int[] {
            600,
            0,
            0,
            65536});
            this.numericUpDownMaximumTv.ValueChanged += new System.EventHandler(this.numericUpDownMaximumTv_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(181, 107);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(16, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "&& ";
            // 
            // numericUpDownMaximumISO
            // 
            this.numericUpDownMaximumISO.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownMaximumISO.Location = new System.Drawing.Point(126, 83);
            this.numericUpDownMaximumISO.Maximum = new decimal(new int[] {
            51200,
            0,
            0,
            0});
            this.numericUpDownMaximumISO.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericUpDownMaximumISO.Name = "numericUpDownMaximumISO";
            this.numericUpDownMaximumISO.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownMaximumISO.TabIndex = 10;
            this.numericUpDownMaximumISO.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.numericUpDownMaximumISO, "Highest ISO");
            this.numericUpDownMaximumISO.Value = new decimal(new int[] {
            6400,
            0,
            0,
            0});
            this.numericUpDownMaximumISO.ValueChanged += new System.EventHandler(this.numericUpDownMaximumISO_ValueChanged);
            // 
            // numericUpDownMinimumISO
            // 
            this.numericUpDownMinimumISO.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownMinimumISO.Location = new System.Drawing.Point(198, 83);
            this.numericUpDownMinimumISO.Maximum = new decimal(new int[] {
            6400,
            0,
            0,
            0});
            this.numericUpDownMinimumISO.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericUpDownMinimumISO.Name = "numericUpDownMinimumISO";
            this.numericUpDownMinimumISO.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownMinimumISO.TabIndex = 9;
            this.numericUpDownMinimumISO.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.numericUpDownMinimumISO, "Lowest ISO");
            this.numericUpDownMinimumISO.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownMinimumISO.ValueChanged += new System.EventHandler(this.numericUpDownMinimumISO_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(181, 86);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(13, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "&&";
            // 
            // checkBoxUseISOReciprocity
            // 
            this.checkBoxUseISOReciprocity.AutoSize = true;
            this.checkBoxUseISOReciprocity.Location = new System.Drawing.Point(3, 85);
            this.checkBoxUseISOReciprocity.Name = "checkBoxUseISOReciprocity";
            this.checkBoxUseISOReciprocity.Size = new System.Drawing.Size(120, 17);
            this.checkBoxUseISOReciprocity.TabIndex = 7;
            this.checkBoxUseISOReciprocity.Text = "Adjust ISO between";
            this.toolTip.SetToolTip(this.checkBoxUseISOReciprocity, "Keep Tv in range by adjusting ISO between Min and Max values");
            this.checkBoxUseISOReciprocity.UseVisualStyleBackColor = true;
            this.checkBoxUseISOReciprocity.CheckedChanged += new System.EventHandler(this.checkBoxUseISOReciprocity_CheckedChanged);
            // 
            // numericUpDownMaximumAv
            // 
            this.numericUpDownMaximumAv.DecimalPlaces = 1;
            this.numericUpDownMaximumAv.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownMaximumAv.Location = new System.Drawing.Point(198, 39);
            this.numericUpDownMaximumAv.Maximum = new decimal(new int[] {
            910,
            0,
            0,
            65536});
            this.numericUpDownMaximumAv.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.numericUpDownMaximumAv.Name = "numericUpDownMaximumAv";
            this.numericUpDownMaximumAv.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownMaximumAv.TabIndex = 6;
            this.numericUpDownMaximumAv.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.numericUpDownMaximumAv, "Smallest aperture");
            this.numericUpDownMaximumAv.Value = new decimal(new int[] {
            910,
            0,
            0,
            65536});
            this.numericUpDownMaximumAv.ValueChanged += new System.EventHandler(this.numericUpDownMaximumAv_ValueChanged);
            // 
            // numericUpDownMinimumAv
            // 
            this.numericUpDownMinimumAv.DecimalPlaces = 1;
            this.numericUpDownMinimumAv.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownMinimumAv.Location = new System.Drawing.Point(126, 39);
            this.numericUpDownMinimumAv.Maximum = new decimal(new int[] {
            910,
            0,
            0,
            65536});
            this.numericUpDownMinimumAv.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.numericUpDownMinimumAv.Name = "numericUpDownMinimumAv";
            this.numericUpDownMinimumAv.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownMinimumAv.TabIndex = 5;
            this.numericUpDownMinimumAv.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.numericUpDownMinimumAv, "Largest aperture");
            this.numericUpDownMinimumAv.Value = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.numericUpDownMinimumAv.ValueChanged += new System.EventHandler(this.numericUpDownMinimumAv_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(177, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(22, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "&& f-";
            // 
            // checkBoxUseAvReciprocity
            // 
            this.checkBoxUseAvReciprocity.AutoSize = true;
            this.checkBoxUseAvReciprocity.Location = new System.Drawing.Point(3, 40);
            this.checkBoxUseAvReciprocity.Name = "checkBoxUseAvReciprocity";
            this.checkBoxUseAvReciprocity.Size = new System.Drawing.Size(115, 17);
            this.checkBoxUseAvReciprocity.TabIndex = 2;
            this.checkBoxUseAvReciprocity.Text = "Adjust Av between";
            this.toolTip.SetToolTip(this.checkBoxUseAvReciprocity, "Keep Tv in range by adjusting Av between Min and Max values");
            this.checkBoxUseAvReciprocity.UseVisualStyleBackColor = true;
            this.checkBoxUseAvReciprocity.CheckedChanged += new System.EventHandler(this.checkBoxUseAvReciprocity_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Target Luminance";
            // 
            // numericUpDownMaximumLuminance
            // 
            this.numericUpDownMaximumLuminance.DecimalPlaces = 1;
            this.numericUpDownMaximumLuminance.Location = new System.Drawing.Point(125, 2);
            this.numericUpDownMaximumLuminance.Maximum = new decimal(new int[] {
            2550,
            0,
            0,
            65536});
            this.numericUpDownMaximumLuminance.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDownMaximumLuminance.Name = "numericUpDownMaximumLuminance";
            this.numericUpDownMaximumLuminance.Size = new System.Drawing.Size(48, 20);
            this.numericUpDownMaximumLuminance.TabIndex = 0;
            this.numericUpDownMaximumLuminance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.numericUpDownMaximumLuminance, "Adjust exposure to maintain this value");
            this.numericUpDownMaximumLuminance.Value = new decimal(new int[] {
            2550,
            0,
            0,
            65536});
            this.numericUpDownMaximumLuminance.ValueChanged += new System.EventHandler(this.numericUpDownMaximumLuminance_ValueChanged);
            // 
            // AutoRampSettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "AutoRampSettingsPanel";
            this.Size = new System.Drawing.Size(373, 361);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFEVReferenceDuration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinAvReciprocity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxAvReciprocity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNDFilterCStops)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNDFilterBStops)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinimumTv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNDFilterAStops)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinimumBulbTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinISOReciprocity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxISOReciprocity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaximumTv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaximumISO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinimumISO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaximumAv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinimumAv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaximumLuminance)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBoxUseAvReciprocity;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericUpDownMaximumAv;
        private System.Windows.Forms.NumericUpDown numericUpDownMinimumAv;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox checkBoxUseISOReciprocity;
        private System.Windows.Forms.NumericUpDown numericUpDownMaximumISO;
        private System.Windows.Forms.NumericUpDown numericUpDownMinimumISO;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numericUpDownMaximumTv;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown numericUpDownMaxISOReciprocity;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown numericUpDownMinISOReciprocity;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button buttonAutoRampSetAv;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button buttonCheck;
        private System.Windows.Forms.NumericUpDown numericUpDownNDFilterAStops;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.CheckBox checkBoxUseSunAngle;
        private System.Windows.Forms.NumericUpDown numericUpDownMinimumTv;
        private System.Windows.Forms.CheckBox checkBoxUseNDFilterA;
        private System.Windows.Forms.CheckBox checkBoxUseNDFilterB;
        private System.Windows.Forms.NumericUpDown numericUpDownNDFilterBStops;
        private System.Windows.Forms.CheckBox checkBoxUseNDFilterC;
        private System.Windows.Forms.NumericUpDown numericUpDownNDFilterCStops;
        private System.Windows.Forms.Button buttonWizard;
        private System.Windows.Forms.NumericUpDown numericUpDownMinAvReciprocity;
        private System.Windows.Forms.NumericUpDown numericUpDownMaxAvReciprocity;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label labelRampedValue;
        private System.Windows.Forms.NumericUpDown numericUpDownMaximumLuminance;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.NumericUpDown numericUpDownMinimumBulbTime;
        private System.Windows.Forms.Button buttonResetTv;
        private System.Windows.Forms.CheckBox checkBoxUseHDR;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.NumericUpDown numericUpDownFEVReferenceDuration;
    }
}

#pragma warning restore 1591
