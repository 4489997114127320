using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PellaTo;
using TordeVex;
using Timelapse.Ui;


namespace AutoRamp
{
    /** @class AutoRampIntervalPanel
	 * Panel for configuring the ramper and interval settings
	 */
    public partial class AutoRampIntervalPanel : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        public AutoRampIntervalPanel()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelRampAvSunriseTimeRange = new System.Windows.Forms.Label();
            this.labelRampAvSunsetTimeRange = new System.Windows.Forms.Label();
            this.numericUpDownNightAv = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownDayAv = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownRamperAvMaxSunAngle = new System.Windows.Forms.NumericUpDown();
            this.labelRampAvRangeTo = new System.Windows.Forms.Label();
            this.checkBoxRampAv = new System.Windows.Forms.CheckBox();
            this.numericUpDownRamperAvMinSunAngle = new System.Windows.Forms.NumericUpDown();
            this.labelRampAvRangeUnits = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.labelRampAvRange = new System.Windows.Forms.Label();
            this.groupBoxAutoRampParameters = new System.Windows.Forms.GroupBox();
            this.numericUpDownRamperMaxTwilightSunAngle = new System.Windows.Forms.NumericUpDown();
            this.checkBoxSimulateAutoRamp = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.numericUpDownTwilightSensitivity = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownRamperMinTwilightSunAngle = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.numericUpDownRamperSensitivity = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownRamperSunFactor = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownRamperMaxDeltaStop = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxEnsureMinimumDownloadTime = new System.Windows.Forms.CheckBox();
            this.numericUpDownMinimumDownloadTime = new System.Windows.Forms.NumericUpDown();
            this.label26 = new System.Windows.Forms.Label();
            this.numericUpDownRamperColorTempMaxSunAngle = new System.Windows.Forms.NumericUpDown();
            this.label23 = new System.Windows.Forms.Label();
            this.checkBoxRampColorTemp = new System.Windows.Forms.CheckBox();
            this.numericUpDownRamperColorTempMinSunAngle = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownDayColorTemp = new System.Windows.Forms.NumericUpDown();
            this.label24 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.numericUpDownNightColorTemp = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.checkBoxReduceNightLuminance = new System.Windows.Forms.CheckBox();
            this.numericUpDownRamperLuminanceMaxSunAngle = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.numericUpDownRamperLuminanceMinSunAngle = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownNightLuminancePercent = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.checkBoxRampInterval = new System.Windows.Forms.CheckBox();
            this.checkBoxEnsureMinimumIdleTime = new System.Windows.Forms.CheckBox();
            this.numericUpDownDayTimelapseInterval = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.numericUpDownNightTimelapseInterval = new System.Windows.Forms.NumericUpDown();
            this.label18 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.numericUpDownMinimumIdleTime = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownRamperIntervalMinSunAngle = new System.Windows.Forms.NumericUpDown();
            this.labelEnd = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.labelStart = new System.Windows.Forms.Label();
            this.numericUpDownRamperIntervalMaxSunAngle = new System.Windows.Forms.NumericUpDown();
            this.labelSteps = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNightAv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDayAv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRamperAvMaxSunAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRamperAvMinSunAngle)).BeginInit();
            this.groupBoxAutoRampParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRamperMaxTwilightSunAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTwilightSensitivity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRamperMinTwilightSunAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRamperSensitivity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRamperSunFactor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRamperMaxDeltaStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinimumDownloadTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRamperColorTempMaxSunAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRamperColorTempMinSunAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDayColorTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNightColorTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRamperLuminanceMaxSunAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRamperLuminanceMinSunAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNightLuminancePercent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDayTimelapseInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNightTimelapseInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinimumIdleTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRamperIntervalMinSunAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRamperIntervalMaxSunAngle)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.labelRampAvSunriseTimeRange);
            this.panel1.Controls.Add(this.labelRampAvSunsetTimeRange);
            this.panel1.Controls.Add(this.numericUpDownNightAv);
            this.panel1.Controls.Add(this.numericUpDownDayAv);
            this.panel1.Controls.Add(this.numericUpDownRamperAvMaxSunAngle);
            this.panel1.Controls.Add(this.labelRampAvRangeTo);
            this.panel1.Controls.Add(this.checkBoxRampAv);
            this.panel1.Controls.Add(this.numericUpDownRamperAvMinSunAngle);
            this.panel1.Controls.Add(this.labelRampAvRangeUnits);
            this.panel1.Controls.Add(this.label16);
            this.panel1.Controls.Add(this.labelRampAvRange);
            this.panel1.Controls.Add(this.groupBoxAutoRampParameters);
            this.panel1.Controls.Add(this.numericUpDownRamperColorTempMaxSunAngle);
            this.panel1.Controls.Add(this.label23);
            this.panel1.Controls.Add(this.checkBoxRampColorTemp);
            this.panel1.Controls.Add(this.numericUpDownRamperColorTempMinSunAngle);
            this.panel1.Controls.Add(this.numericUpDownDayColorTemp);
            this.panel1.Controls.Add(this.label24);
            this.panel1.Controls.Add(this.label14);
            this.panel1.Controls.Add(this.label25);
            this.panel1.Controls.Add(this.numericUpDownNightColorTemp);
            this.panel1.Controls.Add(this.label13);
            this.panel1.Controls.Add(this.checkBoxReduceNightLuminance);
            this.panel1.Controls.Add(this.numericUpDownRamperLuminanceMaxSunAngle);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.numericUpDownRamperLuminanceMinSunAngle);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label17);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.numericUpDown1);
            this.panel1.Controls.Add(this.numericUpDownNightLuminancePercent);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.checkBoxRampInterval);
            this.panel1.Controls.Add(this.checkBoxEnsureMinimumIdleTime);
            this.panel1.Controls.Add(this.numericUpDownDayTimelapseInterval);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.label21);
            this.panel1.Controls.Add(this.numericUpDownNightTimelapseInterval);
            this.panel1.Controls.Add(this.label18);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.label19);
            this.panel1.Controls.Add(this.numericUpDownMinimumIdleTime);
            this.panel1.Controls.Add(this.numericUpDownRamperIntervalMinSunAngle);
            this.panel1.Controls.Add(this.labelEnd);
            this.panel1.Controls.Add(this.label20);
            this.panel1.Controls.Add(this.labelStart);
            this.panel1.Controls.Add(this.numericUpDownRamperIntervalMaxSunAngle);
            this.panel1.Controls.Add(this.labelSteps);
            this.panel1.Controls.Add(this.label15);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(284, 485);
            this.panel1.TabIndex = 0;
            // 
            // labelRampAvSunriseTimeRange
            // 
            this.labelRampAvSunriseTimeRange.AutoSize = true;
            this.labelRampAvSunriseTimeRange.Location = new System.Drawing.Point(22, 268);
            this.labelRampAvSunriseTimeRange.Name = "labelRampAvSunriseTimeRange";
            this.labelRampAvSunriseTimeRange.Size = new System.Drawing.Size(189, 13);
            this.labelRampAvSunriseTimeRange.TabIndex = 114;
            this.labelRampAvSunriseTimeRange.Text = "Time range            0:00:00   to 0:00:00";
            // 
            // labelRampAvSunsetTimeRange
            // 
            this.labelRampAvSunsetTimeRange.AutoSize = true;
            this.labelRampAvSunsetTimeRange.Location = new System.Drawing.Point(22, 253);
            this.labelRampAvSunsetTimeRange.Name = "labelRampAvSunsetTimeRange";
            this.labelRampAvSunsetTimeRange.Size = new System.Drawing.Size(189, 13);
            this.labelRampAvSunsetTimeRange.TabIndex = 113;
            this.labelRampAvSunsetTimeRange.Text = "Time range            0:00:00   to 0:00:00";
            // 
            // numericUpDownNightAv
            // 
            this.numericUpDownNightAv.DecimalPlaces = 1;
            this.numericUpDownNightAv.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownNightAv.Location = new System.Drawing.Point(197, 209);
            this.numericUpDownNightAv.Maximum = new decimal(new int[] {
            910,
            0,
            0,
            65536});
            this.numericUpDownNightAv.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.numericUpDownNightAv.Name = "numericUpDownNightAv";
            this.numericUpDownNightAv.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownNightAv.TabIndex = 112;
            this.numericUpDownNightAv.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownNightAv.Value = new decimal(new int[] {
            28,
            0,
            0,
            65536});
            this.numericUpDownNightAv.ValueChanged += new System.EventHandler(this.numericUpDownNightAv_ValueChanged);
            // 
            // numericUpDownDayAv
            // 
            this.numericUpDownDayAv.DecimalPlaces = 1;
            this.numericUpDownDayAv.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownDayAv.Location = new System.Drawing.Point(123, 209);
            this.numericUpDownDayAv.Maximum = new decimal(new int[] {
            910,
            0,
            0,
            65536});
            this.numericUpDownDayAv.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.numericUpDownDayAv.Name = "numericUpDownDayAv";
            this.numericUpDownDayAv.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownDayAv.TabIndex = 111;
            this.numericUpDownDayAv.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownDayAv.Value = new decimal(new int[] {
            22,
            0,
            0,
            0});
            this.numericUpDownDayAv.ValueChanged += new System.EventHandler(this.numericUpDownDayAv_ValueChanged);
            // 
            // numericUpDownRamperAvMaxSunAngle
            // 
            this.numericUpDownRamperAvMaxSunAngle.DecimalPlaces = 1;
            this.numericUpDownRamperAvMaxSunAngle.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownRamperAvMaxSunAngle.Location = new System.Drawing.Point(123, 230);
            this.numericUpDownRamperAvMaxSunAngle.Maximum = new decimal(new int[] {
            900,
            0,
            0,
            65536});
            this.numericUpDownRamperAvMaxSunAngle.Minimum = new decimal(new int[] {
            900,
            0,
            0,
            -2147418112});
            this.numericUpDownRamperAvMaxSunAngle.Name = "numericUpDownRamperAvMaxSunAngle";
            this.numericUpDownRamperAvMaxSunAngle.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownRamperAvMaxSunAngle.TabIndex = 108;
            this.numericUpDownRamperAvMaxSunAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownRamperAvMaxSunAngle.Value = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.numericUpDownRamperAvMaxSunAngle.ValueChanged += new System.EventHandler(this.numericUpDownRamperAvMaxSunAngle_ValueChanged);
            // 
            // labelRampAvRangeTo
            // 
            this.labelRampAvRangeTo.AutoSize = true;
            this.labelRampAvRangeTo.Location = new System.Drawing.Point(178, 232);
            this.labelRampAvRangeTo.Name = "labelRampAvRangeTo";
            this.labelRampAvRangeTo.Size = new System.Drawing.Size(16, 13);
            this.labelRampAvRangeTo.TabIndex = 109;
            this.labelRampAvRangeTo.Text = "to";
            this.labelRampAvRangeTo.Visible = false;
            // 
            // checkBoxRampAv
            // 
            this.checkBoxRampAv.AutoSize = true;
            this.checkBoxRampAv.Location = new System.Drawing.Point(3, 210);
            this.checkBoxRampAv.Name = "checkBoxRampAv";
            this.checkBoxRampAv.Size = new System.Drawing.Size(104, 17);
            this.checkBoxRampAv.TabIndex = 101;
            this.checkBoxRampAv.Text = "Ramp Av f-stops";
            this.checkBoxRampAv.UseVisualStyleBackColor = true;
            this.checkBoxRampAv.CheckedChanged += new System.EventHandler(this.checkBoxRampAv_CheckedChanged);
            // 
            // numericUpDownRamperAvMinSunAngle
            // 
            this.numericUpDownRamperAvMinSunAngle.DecimalPlaces = 1;
            this.numericUpDownRamperAvMinSunAngle.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownRamperAvMinSunAngle.Location = new System.Drawing.Point(197, 230);
            this.numericUpDownRamperAvMinSunAngle.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.numericUpDownRamperAvMinSunAngle.Minimum = new decimal(new int[] {
            90,
            0,
            0,
            -2147483648});
            this.numericUpDownRamperAvMinSunAngle.Name = "numericUpDownRamperAvMinSunAngle";
            this.numericUpDownRamperAvMinSunAngle.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownRamperAvMinSunAngle.TabIndex = 107;
            this.numericUpDownRamperAvMinSunAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownRamperAvMinSunAngle.Value = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.numericUpDownRamperAvMinSunAngle.ValueChanged += new System.EventHandler(this.numericUpDownRamperAvMinSunAngle_ValueChanged);
            // 
            // labelRampAvRangeUnits
            // 
            this.labelRampAvRangeUnits.AutoSize = true;
            this.labelRampAvRangeUnits.Location = new System.Drawing.Point(251, 232);
            this.labelRampAvRangeUnits.Name = "labelRampAvRangeUnits";
            this.labelRampAvRangeUnits.Size = new System.Drawing.Size(25, 13);
            this.labelRampAvRangeUnits.TabIndex = 110;
            this.labelRampAvRangeUnits.Text = "deg";
            this.labelRampAvRangeUnits.Visible = false;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(175, 211);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(16, 13);
            this.label16.TabIndex = 103;
            this.label16.Text = "to";
            this.label16.Visible = false;
            // 
            // labelRampAvRange
            // 
            this.labelRampAvRange.AutoSize = true;
            this.labelRampAvRange.Location = new System.Drawing.Point(35, 232);
            this.labelRampAvRange.Name = "labelRampAvRange";
            this.labelRampAvRange.Size = new System.Drawing.Size(85, 13);
            this.labelRampAvRange.TabIndex = 106;
            this.labelRampAvRange.Text = "Sun angle range";
            // 
            // groupBoxAutoRampParameters
            // 
            this.groupBoxAutoRampParameters.Controls.Add(this.numericUpDownRamperMaxTwilightSunAngle);
            this.groupBoxAutoRampParameters.Controls.Add(this.checkBoxSimulateAutoRamp);
            this.groupBoxAutoRampParameters.Controls.Add(this.label6);
            this.groupBoxAutoRampParameters.Controls.Add(this.numericUpDownTwilightSensitivity);
            this.groupBoxAutoRampParameters.Controls.Add(this.numericUpDownRamperMinTwilightSunAngle);
            this.groupBoxAutoRampParameters.Controls.Add(this.label4);
            this.groupBoxAutoRampParameters.Controls.Add(this.label11);
            this.groupBoxAutoRampParameters.Controls.Add(this.label1);
            this.groupBoxAutoRampParameters.Controls.Add(this.label22);
            this.groupBoxAutoRampParameters.Controls.Add(this.numericUpDownRamperSensitivity);
            this.groupBoxAutoRampParameters.Controls.Add(this.numericUpDownRamperSunFactor);
            this.groupBoxAutoRampParameters.Controls.Add(this.numericUpDownRamperMaxDeltaStop);
            this.groupBoxAutoRampParameters.Controls.Add(this.label2);
            this.groupBoxAutoRampParameters.Controls.Add(this.label5);
            this.groupBoxAutoRampParameters.Controls.Add(this.checkBoxEnsureMinimumDownloadTime);
            this.groupBoxAutoRampParameters.Controls.Add(this.numericUpDownMinimumDownloadTime);
            this.groupBoxAutoRampParameters.Controls.Add(this.label26);
            this.groupBoxAutoRampParameters.Location = new System.Drawing.Point(7, 299);
            this.groupBoxAutoRampParameters.Name = "groupBoxAutoRampParameters";
            this.groupBoxAutoRampParameters.Size = new System.Drawing.Size(263, 165);
            this.groupBoxAutoRampParameters.TabIndex = 100;
            this.groupBoxAutoRampParameters.TabStop = false;
            this.groupBoxAutoRampParameters.Text = "AutoRamp debug parameters";
            // 
            // numericUpDownRamperMaxTwilightSunAngle
            // 
            this.numericUpDownRamperMaxTwilightSunAngle.DecimalPlaces = 1;
            this.numericUpDownRamperMaxTwilightSunAngle.Location = new System.Drawing.Point(93, 68);
            this.numericUpDownRamperMaxTwilightSunAngle.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numericUpDownRamperMaxTwilightSunAngle.Name = "numericUpDownRamperMaxTwilightSunAngle";
            this.numericUpDownRamperMaxTwilightSunAngle.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownRamperMaxTwilightSunAngle.TabIndex = 117;
            this.numericUpDownRamperMaxTwilightSunAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownRamperMaxTwilightSunAngle.Value = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.numericUpDownRamperMaxTwilightSunAngle.ValueChanged += new System.EventHandler(this.numericUpDownRamperMaxTwilightSunAngle_ValueChanged);
            // 
            // checkBoxSimulateAutoRamp
            // 
            this.checkBoxSimulateAutoRamp.AutoSize = true;
            this.checkBoxSimulateAutoRamp.Location = new System.Drawing.Point(6, 97);
            this.checkBoxSimulateAutoRamp.Name = "checkBoxSimulateAutoRamp";
            this.checkBoxSimulateAutoRamp.Size = new System.Drawing.Size(66, 17);
            this.checkBoxSimulateAutoRamp.TabIndex = 78;
            this.checkBoxSimulateAutoRamp.Text = "Simulate";
            this.checkBoxSimulateAutoRamp.UseVisualStyleBackColor = true;
            this.checkBoxSimulateAutoRamp.CheckedChanged += new System.EventHandler(this.checkBoxSimulateAutoRamp_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(151, 71);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 13);
            this.label6.TabIndex = 118;
            this.label6.Text = "°       to";
            // 
            // numericUpDownTwilightSensitivity
            // 
            this.numericUpDownTwilightSensitivity.DecimalPlaces = 2;
            this.numericUpDownTwilightSensitivity.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownTwilightSensitivity.Location = new System.Drawing.Point(93, 42);
            this.numericUpDownTwilightSensitivity.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.numericUpDownTwilightSensitivity.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownTwilightSensitivity.Name = "numericUpDownTwilightSensitivity";
            this.numericUpDownTwilightSensitivity.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownTwilightSensitivity.TabIndex = 77;
            this.numericUpDownTwilightSensitivity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownTwilightSensitivity.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownTwilightSensitivity.ValueChanged += new System.EventHandler(this.numericUpDownTwilightSensitivity_ValueChanged);
            // 
            // numericUpDownRamperMinTwilightSunAngle
            // 
            this.numericUpDownRamperMinTwilightSunAngle.DecimalPlaces = 1;
            this.numericUpDownRamperMinTwilightSunAngle.Location = new System.Drawing.Point(202, 69);
            this.numericUpDownRamperMinTwilightSunAngle.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.numericUpDownRamperMinTwilightSunAngle.Minimum = new decimal(new int[] {
            35,
            0,
            0,
            -2147483648});
            this.numericUpDownRamperMinTwilightSunAngle.Name = "numericUpDownRamperMinTwilightSunAngle";
            this.numericUpDownRamperMinTwilightSunAngle.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownRamperMinTwilightSunAngle.TabIndex = 116;
            this.numericUpDownRamperMinTwilightSunAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownRamperMinTwilightSunAngle.Value = new decimal(new int[] {
            11,
            0,
            0,
            -2147483648});
            this.numericUpDownRamperMinTwilightSunAngle.ValueChanged += new System.EventHandler(this.numericUpDownRamperMinTwilightSunAngle_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 44);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(91, 13);
            this.label4.TabIndex = 76;
            this.label4.Text = "Twilight sensitivity";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(252, 71);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(11, 13);
            this.label11.TabIndex = 119;
            this.label11.Text = "°";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(14, 71);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(73, 13);
            this.label22.TabIndex = 115;
            this.label22.Text = "Twilight range";
            // 
            // numericUpDownRamperSensitivity
            // 
            this.numericUpDownRamperSensitivity.DecimalPlaces = 2;
            this.numericUpDownRamperSensitivity.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownRamperSensitivity.Location = new System.Drawing.Point(93, 16);
            this.numericUpDownRamperSensitivity.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.numericUpDownRamperSensitivity.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownRamperSensitivity.Name = "numericUpDownRamperSensitivity";
            this.numericUpDownRamperSensitivity.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownRamperSensitivity.TabIndex = 27;
            this.numericUpDownRamperSensitivity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownRamperSensitivity.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownRamperSensitivity.ValueChanged += new System.EventHandler(this.numericUpDownRamperSensitivity_ValueChanged);
            // 
            // numericUpDownRamperSunFactor
            // 
            this.numericUpDownRamperSunFactor.DecimalPlaces = 2;
            this.numericUpDownRamperSunFactor.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownRamperSunFactor.Location = new System.Drawing.Point(202, 43);
            this.numericUpDownRamperSunFactor.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            65536});
            this.numericUpDownRamperSunFactor.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownRamperSunFactor.Name = "numericUpDownRamperSunFactor";
            this.numericUpDownRamperSunFactor.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownRamperSunFactor.TabIndex = 34;
            this.numericUpDownRamperSunFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownRamperSunFactor.Value = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.numericUpDownRamperSunFactor.ValueChanged += new System.EventHandler(this.numericUpDownRamperSunFactor_ValueChanged);
            // 
            // numericUpDownRamperMaxDeltaStop
            // 
            this.numericUpDownRamperMaxDeltaStop.DecimalPlaces = 2;
            this.numericUpDownRamperMaxDeltaStop.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numericUpDownRamperMaxDeltaStop.Location = new System.Drawing.Point(202, 16);
            this.numericUpDownRamperMaxDeltaStop.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.numericUpDownRamperMaxDeltaStop.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.numericUpDownRamperMaxDeltaStop.Name = "numericUpDownRamperMaxDeltaStop";
            this.numericUpDownRamperMaxDeltaStop.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownRamperMaxDeltaStop.TabIndex = 35;
            this.numericUpDownRamperMaxDeltaStop.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownRamperMaxDeltaStop.Value = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.numericUpDownRamperMaxDeltaStop.ValueChanged += new System.EventHandler(this.numericUpDownRamperMaxDeltaStop_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(33, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 13);
            this.label2.TabIndex = 26;
            this.label2.Text = "Sensitivity";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(159, 44);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(37, 13);
            this.label5.TabIndex = 37;
            this.label5.Text = "Factor";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(142, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 36;
            this.label1.Text = "Max stops";
            // 
            // checkBoxEnsureMinimumDownloadTime
            // 
            this.checkBoxEnsureMinimumDownloadTime.AutoSize = true;
            this.checkBoxEnsureMinimumDownloadTime.Enabled = false;
            this.checkBoxEnsureMinimumDownloadTime.Location = new System.Drawing.Point(6, 142);
            this.checkBoxEnsureMinimumDownloadTime.Name = "checkBoxEnsureMinimumDownloadTime";
            this.checkBoxEnsureMinimumDownloadTime.Size = new System.Drawing.Size(170, 17);
            this.checkBoxEnsureMinimumDownloadTime.TabIndex = 73;
            this.checkBoxEnsureMinimumDownloadTime.Text = "AutoRamp plan download time";
            this.checkBoxEnsureMinimumDownloadTime.UseVisualStyleBackColor = true;
            this.checkBoxEnsureMinimumDownloadTime.Visible = false;
            this.checkBoxEnsureMinimumDownloadTime.CheckedChanged += new System.EventHandler(this.checkBoxEnsureMinimumDownloadTime_CheckedChanged);
            // 
            // numericUpDownMinimumDownloadTime
            // 
            this.numericUpDownMinimumDownloadTime.DecimalPlaces = 1;
            this.numericUpDownMinimumDownloadTime.Enabled = false;
            this.numericUpDownMinimumDownloadTime.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownMinimumDownloadTime.Location = new System.Drawing.Point(181, 141);
            this.numericUpDownMinimumDownloadTime.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numericUpDownMinimumDownloadTime.Name = "numericUpDownMinimumDownloadTime";
            this.numericUpDownMinimumDownloadTime.Size = new System.Drawing.Size(43, 20);
            this.numericUpDownMinimumDownloadTime.TabIndex = 74;
            this.numericUpDownMinimumDownloadTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownMinimumDownloadTime.Value = new decimal(new int[] {
            20,
            0,
            0,
            65536});
            this.numericUpDownMinimumDownloadTime.Visible = false;
            this.numericUpDownMinimumDownloadTime.ValueChanged += new System.EventHandler(this.numericUpDownMinimumDownloadTime_ValueChanged);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(230, 143);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(24, 13);
            this.label26.TabIndex = 75;
            this.label26.Text = "sec";
            this.label26.Visible = false;
            // 
            // numericUpDownRamperColorTempMaxSunAngle
            // 
            this.numericUpDownRamperColorTempMaxSunAngle.DecimalPlaces = 1;
            this.numericUpDownRamperColorTempMaxSunAngle.Location = new System.Drawing.Point(123, 188);
            this.numericUpDownRamperColorTempMaxSunAngle.Maximum = new decimal(new int[] {
            900,
            0,
            0,
            65536});
            this.numericUpDownRamperColorTempMaxSunAngle.Minimum = new decimal(new int[] {
            900,
            0,
            0,
            -2147418112});
            this.numericUpDownRamperColorTempMaxSunAngle.Name = "numericUpDownRamperColorTempMaxSunAngle";
            this.numericUpDownRamperColorTempMaxSunAngle.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownRamperColorTempMaxSunAngle.TabIndex = 97;
            this.numericUpDownRamperColorTempMaxSunAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownRamperColorTempMaxSunAngle.Value = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.numericUpDownRamperColorTempMaxSunAngle.ValueChanged += new System.EventHandler(this.numericUpDownRamperColorTempMaxSunAngle_ValueChanged);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(178, 190);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(16, 13);
            this.label23.TabIndex = 98;
            this.label23.Text = "to";
            // 
            // checkBoxRampColorTemp
            // 
            this.checkBoxRampColorTemp.AutoSize = true;
            this.checkBoxRampColorTemp.Location = new System.Drawing.Point(3, 168);
            this.checkBoxRampColorTemp.Name = "checkBoxRampColorTemp";
            this.checkBoxRampColorTemp.Size = new System.Drawing.Size(106, 17);
            this.checkBoxRampColorTemp.TabIndex = 89;
            this.checkBoxRampColorTemp.Text = "Ramp color temp";
            this.checkBoxRampColorTemp.UseVisualStyleBackColor = true;
            this.checkBoxRampColorTemp.CheckedChanged += new System.EventHandler(this.checkBoxRampColorTemp_CheckedChanged);
            // 
            // numericUpDownRamperColorTempMinSunAngle
            // 
            this.numericUpDownRamperColorTempMinSunAngle.DecimalPlaces = 1;
            this.numericUpDownRamperColorTempMinSunAngle.Location = new System.Drawing.Point(197, 188);
            this.numericUpDownRamperColorTempMinSunAngle.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.numericUpDownRamperColorTempMinSunAngle.Minimum = new decimal(new int[] {
            90,
            0,
            0,
            -2147483648});
            this.numericUpDownRamperColorTempMinSunAngle.Name = "numericUpDownRamperColorTempMinSunAngle";
            this.numericUpDownRamperColorTempMinSunAngle.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownRamperColorTempMinSunAngle.TabIndex = 96;
            this.numericUpDownRamperColorTempMinSunAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownRamperColorTempMinSunAngle.Value = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.numericUpDownRamperColorTempMinSunAngle.ValueChanged += new System.EventHandler(this.numericUpDownRamperColorTempMinSunAngle_ValueChanged);
            // 
            // numericUpDownDayColorTemp
            // 
            this.numericUpDownDayColorTemp.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownDayColorTemp.Location = new System.Drawing.Point(119, 167);
            this.numericUpDownDayColorTemp.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownDayColorTemp.Minimum = new decimal(new int[] {
            2800,
            0,
            0,
            0});
            this.numericUpDownDayColorTemp.Name = "numericUpDownDayColorTemp";
            this.numericUpDownDayColorTemp.Size = new System.Drawing.Size(53, 20);
            this.numericUpDownDayColorTemp.TabIndex = 90;
            this.numericUpDownDayColorTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownDayColorTemp.Value = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownDayColorTemp.ValueChanged += new System.EventHandler(this.numericUpDownDayColorTemp_ValueChanged);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(251, 190);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(25, 13);
            this.label24.TabIndex = 99;
            this.label24.Text = "deg";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(175, 169);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(16, 13);
            this.label14.TabIndex = 91;
            this.label14.Text = "to";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(35, 190);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(85, 13);
            this.label25.TabIndex = 95;
            this.label25.Text = "Sun angle range";
            // 
            // numericUpDownNightColorTemp
            // 
            this.numericUpDownNightColorTemp.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownNightColorTemp.Location = new System.Drawing.Point(191, 167);
            this.numericUpDownNightColorTemp.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownNightColorTemp.Minimum = new decimal(new int[] {
            2800,
            0,
            0,
            0});
            this.numericUpDownNightColorTemp.Name = "numericUpDownNightColorTemp";
            this.numericUpDownNightColorTemp.Size = new System.Drawing.Size(55, 20);
            this.numericUpDownNightColorTemp.TabIndex = 92;
            this.numericUpDownNightColorTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownNightColorTemp.Value = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownNightColorTemp.ValueChanged += new System.EventHandler(this.numericUpDownNightColorTemp_ValueChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(252, 169);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(18, 13);
            this.label13.TabIndex = 93;
            this.label13.Text = "°K";
            // 
            // checkBoxReduceNightLuminance
            // 
            this.checkBoxReduceNightLuminance.AutoSize = true;
            this.checkBoxReduceNightLuminance.Location = new System.Drawing.Point(3, 125);
            this.checkBoxReduceNightLuminance.Name = "checkBoxReduceNightLuminance";
            this.checkBoxReduceNightLuminance.Size = new System.Drawing.Size(108, 17);
            this.checkBoxReduceNightLuminance.TabIndex = 83;
            this.checkBoxReduceNightLuminance.Text = "Ramp luminance ";
            this.checkBoxReduceNightLuminance.UseVisualStyleBackColor = true;
            this.checkBoxReduceNightLuminance.CheckedChanged += new System.EventHandler(this.checkBoxReduceNightLuminance_CheckedChanged);
            // 
            // numericUpDownRamperLuminanceMaxSunAngle
            // 
            this.numericUpDownRamperLuminanceMaxSunAngle.DecimalPlaces = 1;
            this.numericUpDownRamperLuminanceMaxSunAngle.Location = new System.Drawing.Point(123, 146);
            this.numericUpDownRamperLuminanceMaxSunAngle.Maximum = new decimal(new int[] {
            900,
            0,
            0,
            65536});
            this.numericUpDownRamperLuminanceMaxSunAngle.Minimum = new decimal(new int[] {
            900,
            0,
            0,
            -2147418112});
            this.numericUpDownRamperLuminanceMaxSunAngle.Name = "numericUpDownRamperLuminanceMaxSunAngle";
            this.numericUpDownRamperLuminanceMaxSunAngle.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownRamperLuminanceMaxSunAngle.TabIndex = 80;
            this.numericUpDownRamperLuminanceMaxSunAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownRamperLuminanceMaxSunAngle.Value = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.numericUpDownRamperLuminanceMaxSunAngle.ValueChanged += new System.EventHandler(this.numericUpDownRamperLuminanceMaxSunAngle_ValueChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(178, 148);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(16, 13);
            this.label8.TabIndex = 81;
            this.label8.Text = "to";
            // 
            // numericUpDownRamperLuminanceMinSunAngle
            // 
            this.numericUpDownRamperLuminanceMinSunAngle.DecimalPlaces = 1;
            this.numericUpDownRamperLuminanceMinSunAngle.Location = new System.Drawing.Point(197, 146);
            this.numericUpDownRamperLuminanceMinSunAngle.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.numericUpDownRamperLuminanceMinSunAngle.Minimum = new decimal(new int[] {
            90,
            0,
            0,
            -2147483648});
            this.numericUpDownRamperLuminanceMinSunAngle.Name = "numericUpDownRamperLuminanceMinSunAngle";
            this.numericUpDownRamperLuminanceMinSunAngle.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownRamperLuminanceMinSunAngle.TabIndex = 79;
            this.numericUpDownRamperLuminanceMinSunAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownRamperLuminanceMinSunAngle.Value = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.numericUpDownRamperLuminanceMinSunAngle.ValueChanged += new System.EventHandler(this.numericUpDownRamperLuminanceMinSunAngle_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(251, 148);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(25, 13);
            this.label3.TabIndex = 82;
            this.label3.Text = "deg";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(178, 127);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(16, 13);
            this.label17.TabIndex = 88;
            this.label17.Text = "to";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(32, 150);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(85, 13);
            this.label7.TabIndex = 78;
            this.label7.Text = "Sun angle range";
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Enabled = false;
            this.numericUpDown1.Location = new System.Drawing.Point(131, 125);
            this.numericUpDown1.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(41, 20);
            this.numericUpDown1.TabIndex = 87;
            this.numericUpDown1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDown1.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // numericUpDownNightLuminancePercent
            // 
            this.numericUpDownNightLuminancePercent.Location = new System.Drawing.Point(199, 125);
            this.numericUpDownNightLuminancePercent.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.numericUpDownNightLuminancePercent.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDownNightLuminancePercent.Name = "numericUpDownNightLuminancePercent";
            this.numericUpDownNightLuminancePercent.Size = new System.Drawing.Size(46, 20);
            this.numericUpDownNightLuminancePercent.TabIndex = 84;
            this.numericUpDownNightLuminancePercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownNightLuminancePercent.Value = new decimal(new int[] {
            70,
            0,
            0,
            0});
            this.numericUpDownNightLuminancePercent.ValueChanged += new System.EventHandler(this.numericUpDownNightLuminancePercent_ValueChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(251, 127);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(15, 13);
            this.label12.TabIndex = 85;
            this.label12.Text = "%";
            // 
            // checkBoxRampInterval
            // 
            this.checkBoxRampInterval.AutoSize = true;
            this.checkBoxRampInterval.Location = new System.Drawing.Point(6, 21);
            this.checkBoxRampInterval.Name = "checkBoxRampInterval";
            this.checkBoxRampInterval.Size = new System.Drawing.Size(114, 17);
            this.checkBoxRampInterval.TabIndex = 77;
            this.checkBoxRampInterval.Text = "Ramp interval from";
            this.checkBoxRampInterval.UseVisualStyleBackColor = true;
            this.checkBoxRampInterval.CheckedChanged += new System.EventHandler(this.checkBoxRampInterval_CheckedChanged);
            // 
            // checkBoxEnsureMinimumIdleTime
            // 
            this.checkBoxEnsureMinimumIdleTime.AutoSize = true;
            this.checkBoxEnsureMinimumIdleTime.Enabled = false;
            this.checkBoxEnsureMinimumIdleTime.Location = new System.Drawing.Point(51, 64);
            this.checkBoxEnsureMinimumIdleTime.Name = "checkBoxEnsureMinimumIdleTime";
            this.checkBoxEnsureMinimumIdleTime.Size = new System.Drawing.Size(143, 17);
            this.checkBoxEnsureMinimumIdleTime.TabIndex = 60;
            this.checkBoxEnsureMinimumIdleTime.Text = "Ensure minimum idle time";
            this.checkBoxEnsureMinimumIdleTime.UseVisualStyleBackColor = true;
            this.checkBoxEnsureMinimumIdleTime.CheckedChanged += new System.EventHandler(this.checkBoxEnsureMinimumIdleTime_CheckedChanged);
            // 
            // numericUpDownDayTimelapseInterval
            // 
            this.numericUpDownDayTimelapseInterval.Enabled = false;
            this.numericUpDownDayTimelapseInterval.Location = new System.Drawing.Point(123, 21);
            this.numericUpDownDayTimelapseInterval.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numericUpDownDayTimelapseInterval.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownDayTimelapseInterval.Name = "numericUpDownDayTimelapseInterval";
            this.numericUpDownDayTimelapseInterval.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownDayTimelapseInterval.TabIndex = 47;
            this.numericUpDownDayTimelapseInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownDayTimelapseInterval.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownDayTimelapseInterval.ValueChanged += new System.EventHandler(this.numericUpDownDayTimelapseInterval_ValueChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(178, 23);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(16, 13);
            this.label9.TabIndex = 48;
            this.label9.Text = "to";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(151, 4);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(96, 13);
            this.label21.TabIndex = 68;
            this.label21.Text = "Day               Night";
            // 
            // numericUpDownNightTimelapseInterval
            // 
            this.numericUpDownNightTimelapseInterval.Enabled = false;
            this.numericUpDownNightTimelapseInterval.Location = new System.Drawing.Point(197, 20);
            this.numericUpDownNightTimelapseInterval.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numericUpDownNightTimelapseInterval.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownNightTimelapseInterval.Name = "numericUpDownNightTimelapseInterval";
            this.numericUpDownNightTimelapseInterval.Size = new System.Drawing.Size(50, 20);
            this.numericUpDownNightTimelapseInterval.TabIndex = 49;
            this.numericUpDownNightTimelapseInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownNightTimelapseInterval.Value = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.numericUpDownNightTimelapseInterval.ValueChanged += new System.EventHandler(this.numericUpDownNightTimelapseInterval_ValueChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(32, 44);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(85, 13);
            this.label18.TabIndex = 68;
            this.label18.Text = "Sun angle range";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(251, 22);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(24, 13);
            this.label10.TabIndex = 50;
            this.label10.Text = "sec";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(251, 44);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(25, 13);
            this.label19.TabIndex = 72;
            this.label19.Text = "deg";
            // 
            // numericUpDownMinimumIdleTime
            // 
            this.numericUpDownMinimumIdleTime.DecimalPlaces = 1;
            this.numericUpDownMinimumIdleTime.Enabled = false;
            this.numericUpDownMinimumIdleTime.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownMinimumIdleTime.Location = new System.Drawing.Point(204, 63);
            this.numericUpDownMinimumIdleTime.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numericUpDownMinimumIdleTime.Name = "numericUpDownMinimumIdleTime";
            this.numericUpDownMinimumIdleTime.Size = new System.Drawing.Size(43, 20);
            this.numericUpDownMinimumIdleTime.TabIndex = 61;
            this.numericUpDownMinimumIdleTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownMinimumIdleTime.Value = new decimal(new int[] {
            30,
            0,
            0,
            65536});
            this.numericUpDownMinimumIdleTime.ValueChanged += new System.EventHandler(this.numericUpDownMinimumIdleTime_ValueChanged);
            // 
            // numericUpDownRamperIntervalMinSunAngle
            // 
            this.numericUpDownRamperIntervalMinSunAngle.DecimalPlaces = 1;
            this.numericUpDownRamperIntervalMinSunAngle.Enabled = false;
            this.numericUpDownRamperIntervalMinSunAngle.Location = new System.Drawing.Point(198, 42);
            this.numericUpDownRamperIntervalMinSunAngle.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.numericUpDownRamperIntervalMinSunAngle.Minimum = new decimal(new int[] {
            90,
            0,
            0,
            -2147483648});
            this.numericUpDownRamperIntervalMinSunAngle.Name = "numericUpDownRamperIntervalMinSunAngle";
            this.numericUpDownRamperIntervalMinSunAngle.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownRamperIntervalMinSunAngle.TabIndex = 69;
            this.numericUpDownRamperIntervalMinSunAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownRamperIntervalMinSunAngle.Value = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.numericUpDownRamperIntervalMinSunAngle.ValueChanged += new System.EventHandler(this.numericUpDownRamperIntervalMinSunAngle_ValueChanged);
            // 
            // labelEnd
            // 
            this.labelEnd.AutoSize = true;
            this.labelEnd.Location = new System.Drawing.Point(4, 96);
            this.labelEnd.Name = "labelEnd";
            this.labelEnd.Size = new System.Drawing.Size(26, 13);
            this.labelEnd.TabIndex = 59;
            this.labelEnd.Text = "End";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(178, 44);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(16, 13);
            this.label20.TabIndex = 71;
            this.label20.Text = "to";
            // 
            // labelStart
            // 
            this.labelStart.AutoSize = true;
            this.labelStart.Location = new System.Drawing.Point(3, 83);
            this.labelStart.Name = "labelStart";
            this.labelStart.Size = new System.Drawing.Size(29, 13);
            this.labelStart.TabIndex = 58;
            this.labelStart.Text = "Start";
            // 
            // numericUpDownRamperIntervalMaxSunAngle
            // 
            this.numericUpDownRamperIntervalMaxSunAngle.DecimalPlaces = 1;
            this.numericUpDownRamperIntervalMaxSunAngle.Enabled = false;
            this.numericUpDownRamperIntervalMaxSunAngle.Location = new System.Drawing.Point(123, 42);
            this.numericUpDownRamperIntervalMaxSunAngle.Maximum = new decimal(new int[] {
            900,
            0,
            0,
            65536});
            this.numericUpDownRamperIntervalMaxSunAngle.Minimum = new decimal(new int[] {
            900,
            0,
            0,
            -2147418112});
            this.numericUpDownRamperIntervalMaxSunAngle.Name = "numericUpDownRamperIntervalMaxSunAngle";
            this.numericUpDownRamperIntervalMaxSunAngle.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownRamperIntervalMaxSunAngle.TabIndex = 70;
            this.numericUpDownRamperIntervalMaxSunAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownRamperIntervalMaxSunAngle.Value = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.numericUpDownRamperIntervalMaxSunAngle.ValueChanged += new System.EventHandler(this.numericUpDownRamperIntervalMaxSunAngle_ValueChanged);
            // 
            // labelSteps
            // 
            this.labelSteps.AutoSize = true;
            this.labelSteps.Location = new System.Drawing.Point(3, 109);
            this.labelSteps.Name = "labelSteps";
            this.labelSteps.Size = new System.Drawing.Size(34, 13);
            this.labelSteps.TabIndex = 57;
            this.labelSteps.Text = "Steps";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(250, 65);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(24, 13);
            this.label15.TabIndex = 64;
            this.label15.Text = "sec";
            // 
            // AutoRampIntervalPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panel1);
            this.Name = "AutoRampIntervalPanel";
            this.Size = new System.Drawing.Size(463, 511);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNightAv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDayAv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRamperAvMaxSunAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRamperAvMinSunAngle)).EndInit();
            this.groupBoxAutoRampParameters.ResumeLayout(false);
            this.groupBoxAutoRampParameters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRamperMaxTwilightSunAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTwilightSensitivity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRamperMinTwilightSunAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRamperSensitivity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRamperSunFactor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRamperMaxDeltaStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinimumDownloadTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRamperColorTempMaxSunAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRamperColorTempMinSunAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDayColorTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNightColorTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRamperLuminanceMaxSunAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRamperLuminanceMinSunAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNightLuminancePercent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDayTimelapseInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNightTimelapseInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinimumIdleTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRamperIntervalMinSunAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRamperIntervalMaxSunAngle)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox checkBoxRampInterval;
        private System.Windows.Forms.Label labelStart;
        private System.Windows.Forms.NumericUpDown numericUpDownMinimumIdleTime;
        private System.Windows.Forms.CheckBox checkBoxEnsureMinimumIdleTime;
        private System.Windows.Forms.Label labelEnd;
        private System.Windows.Forms.Label labelSteps;
        private System.Windows.Forms.NumericUpDown numericUpDownDayTimelapseInterval;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.NumericUpDown numericUpDownNightTimelapseInterval;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numericUpDownRamperMaxDeltaStop;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numericUpDownRamperMinTwilightSunAngle;
        private System.Windows.Forms.NumericUpDown numericUpDownTwilightSensitivity;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.NumericUpDown numericUpDownRamperLuminanceMaxSunAngle;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown numericUpDownRamperLuminanceMinSunAngle;
        private System.Windows.Forms.NumericUpDown numericUpDownNightLuminancePercent;
        private System.Windows.Forms.CheckBox checkBoxReduceNightLuminance;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown numericUpDownNightColorTemp;
        private System.Windows.Forms.NumericUpDown numericUpDownDayColorTemp;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.NumericUpDown numericUpDownRamperColorTempMinSunAngle;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.NumericUpDown numericUpDownRamperColorTempMaxSunAngle;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.CheckBox checkBoxRampColorTemp;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.GroupBox groupBoxAutoRampParameters;
        private System.Windows.Forms.CheckBox checkBoxSimulateAutoRamp;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.CheckBox checkBoxEnsureMinimumDownloadTime;
        private System.Windows.Forms.NumericUpDown numericUpDownMinimumDownloadTime;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.NumericUpDown numericUpDownRamperIntervalMaxSunAngle;
        private System.Windows.Forms.NumericUpDown numericUpDownRamperIntervalMinSunAngle;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.NumericUpDown numericUpDownRamperSensitivity;
        private System.Windows.Forms.NumericUpDown numericUpDownRamperSunFactor;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.CheckBox checkBoxRampAv;
        private System.Windows.Forms.NumericUpDown numericUpDownRamperAvMinSunAngle;
        private System.Windows.Forms.Label labelRampAvRangeUnits;
        private System.Windows.Forms.Label labelRampAvRange;
        private System.Windows.Forms.Label labelRampAvRangeTo;
        private System.Windows.Forms.NumericUpDown numericUpDownRamperAvMaxSunAngle;
        private System.Windows.Forms.NumericUpDown numericUpDownNightAv;
        private System.Windows.Forms.NumericUpDown numericUpDownDayAv;
        private System.Windows.Forms.Label labelRampAvSunriseTimeRange;
        private System.Windows.Forms.Label labelRampAvSunsetTimeRange;
        private System.Windows.Forms.NumericUpDown numericUpDownRamperMaxTwilightSunAngle;
        
        
        #region Timelapser additions
        public Project Project
        {
            get { return project; }
            set 
            { 
                project = value; 
                if(value != null)
                {
                    program = project.Program;
                    Settings = project.Ramper; }
                }
        }

        private RamperSettings Settings
        { 
            set 
            { 
                ramperSettings = value; 
                RefreshAll(); 
            }
        }

        public System.Windows.Forms.Panel Panel
        {
            get { return panel1; }
        }

        /// <summary>
        /// Ensure the numeric updown control is not set to an out-of-range value resulting in overflow.
        /// </summary>
        private decimal LimitNumUpDownVal(NumericUpDown nud, decimal val)
        {
            return Math.Max(Math.Min(val, nud.Maximum), nud.Minimum);
        }

        private void UpdateControls()
        {
            checkBoxRampInterval.Checked = ramperSettings.RampInterval;
            bool b = ramperSettings.RampInterval;

            numericUpDownDayTimelapseInterval.Enabled = b;
            numericUpDownDayTimelapseInterval.Maximum = (decimal) AppOptions.autorampOpts.RamperMaxInterval;
            numericUpDownDayTimelapseInterval.Minimum = (decimal) AppOptions.autorampOpts.RamperMinInterval;
            numericUpDownDayTimelapseInterval.Value = LimitNumUpDownVal(numericUpDownDayTimelapseInterval, (decimal)ramperSettings.DayTimelapseInterval);

            numericUpDownNightTimelapseInterval.Enabled = b;
            numericUpDownNightTimelapseInterval.Maximum = (decimal)AppOptions.autorampOpts.RamperMaxInterval;
            numericUpDownNightTimelapseInterval.Minimum = (decimal)AppOptions.autorampOpts.RamperMinInterval;
            numericUpDownNightTimelapseInterval.Value = LimitNumUpDownVal(numericUpDownNightTimelapseInterval, (decimal)ramperSettings.NightTimelapseInterval);

            numericUpDownRamperIntervalMaxSunAngle.Enabled = b;
            numericUpDownRamperIntervalMaxSunAngle.Maximum = (decimal)AppOptions.autorampOpts.RamperMaxSunAngle + (decimal)4;
            numericUpDownRamperIntervalMaxSunAngle.Minimum = (decimal)AppOptions.autorampOpts.RamperMinSunAngle;
            numericUpDownRamperIntervalMaxSunAngle.Value = LimitNumUpDownVal(numericUpDownRamperIntervalMaxSunAngle, (decimal)ramperSettings.RamperIntervalMaxSunAngle);

            numericUpDownRamperIntervalMinSunAngle.Enabled = b;
            numericUpDownRamperIntervalMinSunAngle.Maximum = (decimal)AppOptions.autorampOpts.RamperMaxSunAngle;
            numericUpDownRamperIntervalMinSunAngle.Minimum = (decimal)AppOptions.autorampOpts.RamperMinSunAngle;
            numericUpDownRamperIntervalMinSunAngle.Value = LimitNumUpDownVal(numericUpDownRamperIntervalMinSunAngle, (decimal)ramperSettings.RamperIntervalMinSunAngle);

            // Set direction slightly differently to make it obvious to the user, and to assist slider updating
            if (numericUpDownRamperIntervalMaxSunAngle.Value <= numericUpDownRamperIntervalMinSunAngle.Value)
            {
                // Direction is opposite
                numericUpDownRamperIntervalMaxSunAngle.BackColor = Color.Yellow;
                numericUpDownRamperIntervalMinSunAngle.BackColor = Color.Yellow;
            }
            else
            {
                numericUpDownRamperIntervalMaxSunAngle.BackColor = SystemColors.Window;
                numericUpDownRamperIntervalMinSunAngle.BackColor = SystemColors.Window;
            }

            checkBoxEnsureMinimumIdleTime.Enabled = b;
            numericUpDownMinimumIdleTime.Enabled = b;
            checkBoxEnsureMinimumDownloadTime.Enabled = b;
            numericUpDownMinimumDownloadTime.Enabled = b;

            checkBoxEnsureMinimumIdleTime.Checked = ramperSettings.EnsureMinimumIdleTime;
            numericUpDownMinimumIdleTime.Value = LimitNumUpDownVal(numericUpDownMinimumIdleTime, (decimal)ramperSettings.MinimumIdleTimeSeconds);

            checkBoxEnsureMinimumDownloadTime.Checked = ramperSettings.EnsureMinimumDownloadTime;
            numericUpDownMinimumDownloadTime.Value = LimitNumUpDownVal(numericUpDownMinimumDownloadTime, (decimal)ramperSettings.MinimumDownloadTimeSeconds);

            labelStart.Text = program.Start();
            labelEnd.Text  = program.End();
            long count;
            string strAdj, strNoAdj;
            Project.CalculateSteps(AppOptions, program, ramperSettings, out count, out strAdj, out count, out strNoAdj);
            if (ExposureCurves.IsPrimed) labelSteps.Text = string.Format("Steps: {0}", strNoAdj);
            else labelSteps.Text = string.Format("Steps: {0}", strAdj);
        }


        private void UpdateControlsLuminance()
        {
            checkBoxReduceNightLuminance.Checked = ramperSettings.ReduceNightLuminance;
            numericUpDownNightLuminancePercent.Enabled = ramperSettings.ReduceNightLuminance;
            numericUpDownNightLuminancePercent.Value = LimitNumUpDownVal(numericUpDownNightLuminancePercent, (decimal)ramperSettings.NightLuminancePercent);

            numericUpDownRamperLuminanceMaxSunAngle.Enabled = ramperSettings.ReduceNightLuminance;
            numericUpDownRamperLuminanceMaxSunAngle.Maximum = (decimal)AppOptions.autorampOpts.RamperMaxSunAngle;
            numericUpDownRamperLuminanceMaxSunAngle.Minimum = (decimal)AppOptions.autorampOpts.RamperMinSunAngle;
            numericUpDownRamperLuminanceMaxSunAngle.Value = LimitNumUpDownVal(numericUpDownRamperLuminanceMaxSunAngle, (decimal)ramperSettings.RamperLuminanceMaxSunAngle);

            numericUpDownRamperLuminanceMinSunAngle.Enabled = ramperSettings.ReduceNightLuminance;
            numericUpDownRamperLuminanceMinSunAngle.Maximum = (decimal)AppOptions.autorampOpts.RamperMaxSunAngle;
            numericUpDownRamperLuminanceMinSunAngle.Minimum = (decimal)AppOptions.autorampOpts.RamperMinSunAngle;
            numericUpDownRamperLuminanceMinSunAngle.Value = LimitNumUpDownVal(numericUpDownRamperLuminanceMinSunAngle, (decimal)ramperSettings.RamperLuminanceMinSunAngle);
       
            // Set direction slightly differently to make it obvious to the user, and to assist slider updating
            if (numericUpDownRamperLuminanceMaxSunAngle.Value <= numericUpDownRamperLuminanceMinSunAngle.Value)
            {
                // Direction is opposite
                numericUpDownRamperLuminanceMaxSunAngle.BackColor = Color.Yellow;
                numericUpDownRamperLuminanceMinSunAngle.BackColor = Color.Yellow;
            }
            else
            {
                numericUpDownRamperLuminanceMaxSunAngle.BackColor = SystemColors.Window;
                numericUpDownRamperLuminanceMinSunAngle.BackColor = SystemColors.Window;
            }
        }

        private void UpdateControlsColorTemp()
        {
             checkBoxRampColorTemp.Checked = ramperSettings.RampColorTemp;
             numericUpDownDayColorTemp.Enabled = ramperSettings.RampColorTemp;
             numericUpDownDayColorTemp.Value = LimitNumUpDownVal(numericUpDownDayColorTemp, (decimal)ramperSettings.DayColorTemp);
             numericUpDownNightColorTemp.Enabled = ramperSettings.RampColorTemp;
             numericUpDownNightColorTemp.Value = LimitNumUpDownVal(numericUpDownNightColorTemp, (decimal)ramperSettings.NightColorTemp);
            
             numericUpDownRamperColorTempMaxSunAngle.Enabled = ramperSettings.RampColorTemp;
             numericUpDownRamperColorTempMaxSunAngle.Maximum = (decimal)(double) AppOptions.autorampOpts.RamperMaxSunAngle;
             numericUpDownRamperColorTempMaxSunAngle.Minimum = (decimal)(double)AppOptions.autorampOpts.RamperMinSunAngle;
             numericUpDownRamperColorTempMaxSunAngle.Value = LimitNumUpDownVal(numericUpDownRamperColorTempMaxSunAngle, (decimal)ramperSettings.RamperColorTempMaxSunAngle);
            
             numericUpDownRamperColorTempMinSunAngle.Enabled = ramperSettings.RampColorTemp;
             numericUpDownRamperColorTempMinSunAngle.Maximum = (decimal)(double)AppOptions.autorampOpts.RamperMaxSunAngle;
             numericUpDownRamperColorTempMinSunAngle.Minimum = (decimal)(double)AppOptions.autorampOpts.RamperMinSunAngle;
             numericUpDownRamperColorTempMinSunAngle.Value = LimitNumUpDownVal(numericUpDownRamperColorTempMinSunAngle, (decimal)ramperSettings.RamperColorTempMinSunAngle);
            
             if (numericUpDownRamperColorTempMaxSunAngle.Value <= numericUpDownRamperColorTempMinSunAngle.Value)
             {
                 numericUpDownRamperColorTempMaxSunAngle.BackColor = Color.Yellow;
                 numericUpDownRamperColorTempMinSunAngle.BackColor = Color.Yellow;
             }
             else
             {
                 numericUpDownRamperColorTempMaxSunAngle.BackColor = SystemColors.Window;
                 numericUpDownRamperColorTempMinSunAngle.BackColor = SystemColors.Window;
             }
         }

        #region ShowControlsAvFstops

        /// <summary>
        /// Enable or disable aperture settings.
        /// Consider
        ///     The Settings.RampAv
        ///     Availability of interface
        ///     Whether the AutoRampOpts has enabled ramping
        /// </summary>
        private void ShowControlsAvFstops()
        {
            bool bVisible = (AppOptions.featureOpts.ShowApertureControls || AppOptions.autorampOpts.EnableAvRamping  || ramperSettings.RampAv  );

            bool b = AppOptions.autorampOpts.EnableAvRamping || ramperSettings.RampAv;
            checkBoxRampAv.Visible = bVisible;
            checkBoxRampAv.Enabled = b;
            checkBoxRampAv.Checked = ramperSettings.RampAv;

            numericUpDownNightAv.Visible = bVisible;
            numericUpDownDayAv.Visible = bVisible;
            numericUpDownNightAv.Enabled = b;
            numericUpDownDayAv.Enabled = b;

            numericUpDownRamperAvMaxSunAngle.Visible =  bVisible;
            numericUpDownRamperAvMinSunAngle.Visible = bVisible;
            numericUpDownRamperAvMaxSunAngle.Enabled = b;
            numericUpDownRamperAvMinSunAngle.Enabled = b;

            // Set direction slightly differently to make it obvious to the user, and to assist slider updating
            if (numericUpDownRamperAvMaxSunAngle.Value <= numericUpDownRamperAvMinSunAngle.Value)
            {
                // Direction is opposite
                numericUpDownRamperAvMaxSunAngle.BackColor = Color.Yellow;
                numericUpDownRamperAvMinSunAngle.BackColor = Color.Yellow;
             }
             else
             {
                 numericUpDownRamperAvMaxSunAngle.BackColor = SystemColors.Window;
                 numericUpDownRamperAvMinSunAngle.BackColor = SystemColors.Window;
             }


            labelRampAvRange.Visible = bVisible;
            labelRampAvRange.Enabled = true;
            labelRampAvRangeUnits.Visible = bVisible;
            labelRampAvRangeUnits.Enabled = true;
            labelRampAvRangeTo.Visible    = bVisible;
            labelRampAvRangeTo.Enabled = true;

            labelRampAvSunsetTimeRange.Visible = bVisible;
            labelRampAvSunriseTimeRange.Enabled = b;

            // Determine the time range
            TimeSpan timeSpan = new TimeSpan(0, 0, 1);  // Calculate arrival times to seconds
            if (ramperSettings.RampAv)
            {
                DateTime dtStartSunset = AppOptions.camLocationOpts.CurrentLocation.SunDateTime(ramperSettings.RamperAvMaxSunAngle, timeSpan, false);
                DateTime dtEndSunset = AppOptions.camLocationOpts.CurrentLocation.SunDateTime(ramperSettings.RamperAvMinSunAngle, timeSpan, false);

                TimeSpan tsSunsetDuration = dtEndSunset - dtStartSunset;

                labelRampAvSunsetTimeRange.Text = string.Format("Sunset {0} from {1} to {2}", 
                    tsSunsetDuration.ToString(), 
                    dtStartSunset.ToString("hh:mm:ss tt"), 
                    dtEndSunset.ToString("hh:mm:ss tt"));
            }
            else labelRampAvSunsetTimeRange.Text = "";

            labelRampAvSunriseTimeRange.Visible = checkBoxRampAv.Enabled;
            labelRampAvSunriseTimeRange.Enabled = ramperSettings.RampAv;

            // Determine the time range
            if (ramperSettings.RampAv)
            {
                DateTime dtStartSunrise = AppOptions.camLocationOpts.CurrentLocation.SunDateTime(ramperSettings.RamperAvMaxSunAngle, timeSpan, true);
                DateTime dtEndSunrise = AppOptions.camLocationOpts.CurrentLocation.SunDateTime(ramperSettings.RamperAvMinSunAngle, timeSpan, true);

                TimeSpan tsSunriseDuration = dtStartSunrise - dtEndSunrise;
                labelRampAvSunriseTimeRange.Text = string.Format("Sunrise {0} from {1} to {2}", 
                    tsSunriseDuration.ToString(), 
                    dtEndSunrise.ToString("hh:mm:ss tt"),
                    dtStartSunrise.ToString("hh:mm:ss tt"));
            }
            else labelRampAvSunriseTimeRange.Text = "";

            numericUpDownDayAv.Value = LimitNumUpDownVal(numericUpDownDayAv, (decimal)ramperSettings.DayAv);
            numericUpDownNightAv.Value = LimitNumUpDownVal(numericUpDownNightAv, (decimal)ramperSettings.NightAv);
            
            numericUpDownRamperAvMaxSunAngle.Maximum = (decimal)ramperSettings.RamperMaxSunAngleForAv;
            numericUpDownRamperAvMaxSunAngle.Minimum = (decimal)ramperSettings.RamperMinSunAngleForAv;
            numericUpDownRamperAvMaxSunAngle.Value = LimitNumUpDownVal(numericUpDownRamperAvMaxSunAngle, (decimal)ramperSettings.RamperAvMaxSunAngle);

            numericUpDownRamperAvMinSunAngle.Maximum = (decimal)ramperSettings.RamperMaxSunAngleForAv;
            numericUpDownRamperAvMinSunAngle.Minimum = (decimal)ramperSettings.RamperMinSunAngleForAv;
            numericUpDownRamperAvMinSunAngle.Value = LimitNumUpDownVal(numericUpDownRamperAvMinSunAngle, (decimal)ramperSettings.RamperAvMinSunAngle);
        }

        #endregion ShowControlsAvFstops

        private void UpdateControlsDbg()
        {
            groupBoxAutoRampParameters.Visible = AppOptions.mainOpts.ShowDebuggingPanels;

            numericUpDownRamperMaxDeltaStop.Enabled = ramperSettings.AllowLensCalibration;
            numericUpDownRamperMaxDeltaStop.Value = LimitNumUpDownVal(numericUpDownRamperMaxDeltaStop, (decimal) ramperSettings.RamperMaxDeltaStop);
            numericUpDownRamperSensitivity.Value = LimitNumUpDownVal(numericUpDownRamperSensitivity, (decimal)ramperSettings.RamperSensitivity);

            numericUpDownRamperSunFactor.Value = LimitNumUpDownVal(numericUpDownRamperSunFactor, (decimal)ramperSettings.RamperSunFactor);

            numericUpDownTwilightSensitivity.Value = LimitNumUpDownVal(numericUpDownTwilightSensitivity, (decimal)ramperSettings.TwilightSensitivity);
            checkBoxSimulateAutoRamp.Checked = TimelapseTimeline.previewMode;

            numericUpDownRamperMaxTwilightSunAngle.Minimum = (decimal)(double)AppOptions.autorampOpts.RamperMaxSunAngle;
            numericUpDownRamperMaxTwilightSunAngle.Maximum = (decimal)(double)PellaTo.AutoRampOptions.MaxTwilightSunAngle;
            numericUpDownRamperMaxTwilightSunAngle.Value = LimitNumUpDownVal(numericUpDownRamperMaxTwilightSunAngle, (decimal)AppOptions.autorampOpts.RamperMaxTwilightSunAngle);
            
            numericUpDownRamperMinTwilightSunAngle.Minimum = (decimal)(double)PellaTo.AutoRampOptions.MinTwilightSunAngle;
            numericUpDownRamperMinTwilightSunAngle.Maximum = (decimal)(double)AppOptions.autorampOpts.RamperMinSunAngle;
            numericUpDownRamperMinTwilightSunAngle.Value = LimitNumUpDownVal(numericUpDownRamperMinTwilightSunAngle, (decimal)AppOptions.autorampOpts.RamperMinTwilightSunAngle);
        }

        /// <summary>
        /// Notifies the UI that the AvRating was updated in case it might have been updated
        /// by a slider.
        /// </summary>
        public void RefreshAvValues()
        {
            dontUpdateGui = true;
            checkBoxRampAv.Checked = ramperSettings.RampAv;
            numericUpDownDayAv.Value = LimitNumUpDownVal(numericUpDownDayAv, (decimal)ramperSettings.DayAv);
            numericUpDownNightAv.Value = LimitNumUpDownVal(numericUpDownNightAv, (decimal)ramperSettings.NightAv);

            numericUpDownRamperAvMaxSunAngle.Maximum = (decimal)ramperSettings.RamperMaxSunAngleForAv;
            numericUpDownRamperAvMaxSunAngle.Minimum = (decimal)ramperSettings.RamperMinSunAngleForAv;
            numericUpDownRamperAvMaxSunAngle.Value = LimitNumUpDownVal(numericUpDownRamperAvMaxSunAngle, (decimal)ramperSettings.RamperAvMaxSunAngle);

            numericUpDownRamperAvMinSunAngle.Maximum = (decimal)ramperSettings.RamperMaxSunAngleForAv;
            numericUpDownRamperAvMinSunAngle.Minimum = (decimal)ramperSettings.RamperMinSunAngleForAv;
            numericUpDownRamperAvMinSunAngle.Value = LimitNumUpDownVal(numericUpDownRamperAvMinSunAngle, (decimal)ramperSettings.RamperAvMinSunAngle);

            dontUpdateGui = false;
        }

        public void RefreshAll()
        {
            bool bDontUpdateGuiWas;
            if(!( ramperSettings == null || program == null) )
            {
                bDontUpdateGuiWas = dontUpdateGui;
                dontUpdateGui = true;

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                ExposureCurves.SetIntervalFromSlider(project, AppOptions);

                UpdateControls();
                UpdateControlsLuminance();
                UpdateControlsColorTemp();
                ShowControlsAvFstops();
                UpdateControlsDbg();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                if (RefreshCallback != null) RefreshCallback();
                dontUpdateGui = bDontUpdateGuiWas;
            }
        }

        private void checkBoxRampInterval_CheckedChanged(object sender, EventArgs e)
        {
            if (dontUpdateGui == true) return;
            project.changed = true;
            ramperSettings.RampInterval = checkBoxRampInterval.Checked;
            RefreshAll();
        }

        private void numericUpDownDayTimelapseInterval_ValueChanged(object sender, EventArgs e)
        {
            if (dontUpdateGui == true) return;
            project.changed = true;
            ramperSettings.DayTimelapseInterval = (double)numericUpDownDayTimelapseInterval.Value;
            RefreshAll();
        }

        private void numericUpDownNightTimelapseInterval_ValueChanged(object sender, EventArgs e)
        {
            if (dontUpdateGui == true) return;
            project.changed = true;
            ramperSettings.NightTimelapseInterval = (double)numericUpDownNightTimelapseInterval.Value;
            RefreshAll();
        }

        private void checkBoxEnsureMinimumIdleTime_CheckedChanged(object sender, EventArgs e)
        {
            if (dontUpdateGui == true) return;
            project.changed = true;
            ramperSettings.EnsureMinimumIdleTime = checkBoxEnsureMinimumIdleTime.Checked;
            RefreshAll();
        }

        private void numericUpDownMinimumIdleTime_ValueChanged(object sender, EventArgs e)
        {
            if (dontUpdateGui == true) return;
            project.changed = true;
            ramperSettings.MinimumIdleTimeSeconds = (double)numericUpDownMinimumIdleTime.Value;
            RefreshAll();
        }

        private void checkBoxEnsureMinimumDownloadTime_CheckedChanged(object sender, EventArgs e)
        {
            if (dontUpdateGui == true) return;
            project.changed = true;
            ramperSettings.EnsureMinimumDownloadTime = checkBoxEnsureMinimumDownloadTime.Checked;
            RefreshAll();
        }

        private void numericUpDownMinimumDownloadTime_ValueChanged(object sender, EventArgs e)
        {
            if (dontUpdateGui == true) return;
            project.changed = true;
            ramperSettings.MinimumDownloadTimeSeconds = (double)numericUpDownMinimumDownloadTime.Value;
            RefreshAll();
        }

        private void numericUpDownRamperIntervalMaxSunAngle_ValueChanged(object sender, EventArgs e)
        {
            if (dontUpdateGui == true) return;
            project.changed = true;
            ramperSettings.RamperIntervalMaxSunAngle = (double)numericUpDownRamperIntervalMaxSunAngle.Value;
            RefreshAll();
        }

        private void numericUpDownRamperIntervalMinSunAngle_ValueChanged(object sender, EventArgs e)
        {
            if (dontUpdateGui == true) return;
            project.changed = true;
            ramperSettings.RamperIntervalMinSunAngle = (double)numericUpDownRamperIntervalMinSunAngle.Value;
            RefreshAll();
        }

        private void checkBoxReduceNightLuminance_CheckedChanged(object sender, EventArgs e)
        {
            if (dontUpdateGui == true) return;
            project.changed = true;
            ramperSettings.ReduceNightLuminance = checkBoxReduceNightLuminance.Checked;
            RefreshAll();
        }

        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            
        }

        private void numericUpDownNightLuminancePercent_ValueChanged(object sender, EventArgs e)
        {
            if (dontUpdateGui == true) return;
            project.changed = true;
            ramperSettings.NightLuminancePercent = (double)numericUpDownNightLuminancePercent.Value;
            RefreshAll();
        }

        private void numericUpDownRamperLuminanceMaxSunAngle_ValueChanged(object sender, EventArgs e)
        {
            if (dontUpdateGui == true) return;
            project.changed = true;
            ramperSettings.RamperLuminanceMaxSunAngle = (double)numericUpDownRamperLuminanceMaxSunAngle.Value;
            RefreshAll();
        }

        private void numericUpDownRamperLuminanceMinSunAngle_ValueChanged(object sender, EventArgs e)
        {
            if (dontUpdateGui == true) return;
            project.changed = true;
            ramperSettings.RamperLuminanceMinSunAngle = (double)numericUpDownRamperLuminanceMinSunAngle.Value;
            RefreshAll();
        }

        private void checkBoxRampColorTemp_CheckedChanged(object sender, EventArgs e)
        {
            if (dontUpdateGui == true) return;
            project.changed = true;
            ramperSettings.RampColorTemp = checkBoxRampColorTemp.Checked;
            RefreshAll();
        }

        private void numericUpDownDayColorTemp_ValueChanged(object sender, EventArgs e)
        {
            if (dontUpdateGui == true) return;
            project.changed = true;
            ramperSettings.DayColorTemp = (uint)numericUpDownDayColorTemp.Value;
            RefreshAll();
        }

        private void numericUpDownNightColorTemp_ValueChanged(object sender, EventArgs e)
        {
            if (dontUpdateGui == true) return;
            project.changed = true;
            ramperSettings.NightColorTemp = (uint)numericUpDownNightColorTemp.Value;
            RefreshAll();
        }

        private void numericUpDownRamperColorTempMaxSunAngle_ValueChanged(object sender, EventArgs e)
        {
            if (dontUpdateGui == true) return;
            project.changed = true;
            ramperSettings.RamperColorTempMaxSunAngle = (double)numericUpDownRamperColorTempMaxSunAngle.Value;
            RefreshAll();
        }

        private void numericUpDownRamperColorTempMinSunAngle_ValueChanged(object sender, EventArgs e)
        {
            if (dontUpdateGui == true) return;
            project.changed = true;
            ramperSettings.RamperColorTempMinSunAngle = (double)numericUpDownRamperColorTempMinSunAngle.Value;
            RefreshAll();
        }

        private void numericUpDownRamperSensitivity_ValueChanged(object sender, EventArgs e)
        {
            if (dontUpdateGui == true) return;
            project.changed = true;
            ramperSettings.RamperSensitivity = (double)((NumericUpDown)sender).Value;
            RefreshAll();
        }

        private void numericUpDownRamperSunFactor_ValueChanged(object sender, EventArgs e)
        {
            if (dontUpdateGui == true) return;
            project.changed = true;
            ramperSettings.RamperSunFactor = (double)((NumericUpDown)sender).Value;
            RefreshAll();
        }

        private void numericUpDownRamperMaxDeltaStop_ValueChanged(object sender, EventArgs e)
        {
            if (dontUpdateGui == true) return;
            project.changed = true;
            ramperSettings.RamperMaxDeltaStop = (double)((NumericUpDown)sender).Value;
            RefreshAll();
        }

        private void checkBoxRampAv_CheckedChanged(object sender, EventArgs e)
        {
            if (dontUpdateGui == true) return;
            project.changed = true;
            ramperSettings.RampAv = checkBoxRampAv.Checked;
            RefreshAll();
        }

        private void numericUpDownDayAv_ValueChanged(object sender, EventArgs e)
        {
            if (dontUpdateGui == true) return;
            project.changed = true;
            ramperSettings.DayAv = (double) numericUpDownDayAv.Value;
            RefreshAll();
        }

        private void numericUpDownNightAv_ValueChanged(object sender, EventArgs e)
        {
            if (dontUpdateGui == true) return;
            project.changed = true;
            ramperSettings.NightAv = (double)numericUpDownNightAv.Value;
            RefreshAll();
        }

        private void numericUpDownRamperAvMaxSunAngle_ValueChanged(object sender, EventArgs e)
        {
            if (dontUpdateGui == true) return;
            project.changed = true;
            ramperSettings.RamperAvMaxSunAngle = (double)numericUpDownRamperAvMaxSunAngle.Value;
            RefreshAll();
        }

        private void numericUpDownRamperAvMinSunAngle_ValueChanged(object sender, EventArgs e)
        {
            if (dontUpdateGui == true) return;
            project.changed = true;
            ramperSettings.RamperAvMinSunAngle = (double)numericUpDownRamperAvMinSunAngle.Value;
            RefreshAll();
        }

        private void numericUpDownTwilightSensitivity_ValueChanged(object sender, EventArgs e)
        {
            if (dontUpdateGui == true) return;
            project.changed = true;
            ramperSettings.TwilightSensitivity = (double)((NumericUpDown)sender).Value;
            RefreshAll();
        }

        private void checkBoxSimulateAutoRamp_CheckedChanged(object sender, EventArgs e)
        {
            if (dontUpdateGui == true) return;
            project.changed = true;
            TimelapseTimeline.previewMode = checkBoxSimulateAutoRamp.Checked;
            RefreshAll();
        }

        private void numericUpDownRamperMaxTwilightSunAngle_ValueChanged(object sender, EventArgs e)
        {
            if (dontUpdateGui == true) return;
            project.changed = true;
            AppOptions.autorampOpts.RamperMaxTwilightSunAngle = (double)numericUpDownRamperMaxTwilightSunAngle.Value;
            RefreshAll();
        }

        private void numericUpDownRamperMinTwilightSunAngle_ValueChanged(object sender, EventArgs e)
        {
            if (dontUpdateGui == true) return;
            project.changed = true;
            AppOptions.autorampOpts.RamperMinTwilightSunAngle = (double)numericUpDownRamperMinTwilightSunAngle.Value;
            RefreshAll();
        }
 
 

        #endregion Timelapser additions

        public delegate void RefreshHandler();
        public RefreshHandler RefreshCallback;

        bool dontUpdateGui = false;

        Project project;
        public Options AppOptions;
        ProgramSettings program;
        RamperSettings ramperSettings;
    }
}
