/*
 * Edits a RamperSettings object through a WinForms control. Assigning Settings loads the object
 * into the controls, clamping each number to its control's range, while settingsLoading makes the
 * change handlers skip their work. Reading Settings copies the control values back into the held
 * object and returns it. The lens correction table is shown as "Av, FStop" text lines; each edit
 * is parsed back into MySettings.Lens.Table, and the table can be loaded from or saved to .csv
 * files. Settings must be assigned before any handler or RefreshLabels runs, because until then
 * MySettings is null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Globalization;

using System.IO;
using System.Collections;
using System.Timers;

namespace TordeVex
{
    public class RamperSettingsPanel : UserControl
    {
        /// <summary>
        /// Both default scripts start empty, so Reset and the ISO branch of the Settings setter put
        /// an empty script in the box until the owner assigns these fields.
        /// </summary>
        public RamperSettingsPanel()
        {
            InitializeComponent();
            DefaultFStops = "";
            DefaultISOStops = "";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the layout and wires the event handlers. Each decimal literal is written as
        /// {low, mid, high, flags}: bits 16–23 of flags hold the scale and the top bit is the sign.
        /// For example, 65536 means scale 1, so {1,0,0,65536} is 0.1. 131072 means scale 2, so
        /// {5,0,0,131072} is 0.05. -2147483648 makes {4,0,0,...} equal -4, and -2147418112 makes
        /// {20,0,0,...} equal -2.0. Ranges that matter when loading: max delta stop is 1.0–9 in
        /// steps of 0.5, and the ND threshold is 3.0–10. Steps each has a minimum of 1 and keeps
        /// the NumericUpDown default maximum of 100.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBoxAutoRampDebug = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.numericUpDownScriptEVSpeedSimulation = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.numericUpDownSceneEVNightSimulation = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.numericUpDownSceneEVDaylightSimulation = new System.Windows.Forms.NumericUpDown();
            this.groupBoxNDFilters = new System.Windows.Forms.GroupBox();
            this.label27 = new System.Windows.Forms.Label();
            this.numericUpDownLargeNDFilterThreshold = new System.Windows.Forms.NumericUpDown();
            this.checkBoxUseLargeNDFilterThreshold = new System.Windows.Forms.CheckBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.numericUpDownMaxISOReciprocityWithNoNDFilter = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownMaxISOReciprocityWithLargeNDFilter = new System.Windows.Forms.NumericUpDown();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label30 = new System.Windows.Forms.Label();
            this.numericUpDownTwilightSensitivity = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDownRamperSensitivity = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownRamperSunFactor = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownRamperMaxDeltaStop = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonSaveTable = new System.Windows.Forms.Button();
            this.checkBoxRamperUseFStopCorrection = new System.Windows.Forms.CheckBox();
            this.labelLensDescription = new System.Windows.Forms.Label();
            this.textBoxFStopTable = new System.Windows.Forms.TextBox();
            this.buttonLoadNewTable = new System.Windows.Forms.Button();
            this.groupBoxLensCalibration = new System.Windows.Forms.GroupBox();
            this.checkBoxAdjustISODuringFStopScript = new System.Windows.Forms.CheckBox();
            this.buttonReset = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDownStepsEach = new System.Windows.Forms.NumericUpDown();
            this.checkBoxFollowScript = new System.Windows.Forms.CheckBox();
            this.textBoxFStopScript = new System.Windows.Forms.TextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.groupBoxAutoRampDebug.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownScriptEVSpeedSimulation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSceneEVNightSimulation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSceneEVDaylightSimulation)).BeginInit();
            this.groupBoxNDFilters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLargeNDFilterThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxISOReciprocityWithNoNDFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxISOReciprocityWithLargeNDFilter)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTwilightSensitivity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRamperSensitivity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRamperSunFactor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRamperMaxDeltaStop)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBoxLensCalibration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStepsEach)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.groupBoxAutoRampDebug);
            this.panel1.Controls.Add(this.groupBoxNDFilters);
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBoxLensCalibration);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(630, 516);
            this.panel1.TabIndex = 0;
            // 
            // groupBoxAutoRampDebug
            // 
            this.groupBoxAutoRampDebug.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxAutoRampDebug.Controls.Add(this.label12);
            this.groupBoxAutoRampDebug.Controls.Add(this.numericUpDownScriptEVSpeedSimulation);
            this.groupBoxAutoRampDebug.Controls.Add(this.label8);
            this.groupBoxAutoRampDebug.Controls.Add(this.numericUpDownSceneEVNightSimulation);
            this.groupBoxAutoRampDebug.Controls.Add(this.label10);
            this.groupBoxAutoRampDebug.Controls.Add(this.numericUpDownSceneEVDaylightSimulation);
            this.groupBoxAutoRampDebug.Location = new System.Drawing.Point(305, 294);
            this.groupBoxAutoRampDebug.Name = "groupBoxAutoRampDebug";
            this.groupBoxAutoRampDebug.Size = new System.Drawing.Size(307, 102);
            this.groupBoxAutoRampDebug.TabIndex = 4;
            this.groupBoxAutoRampDebug.TabStop = false;
            this.groupBoxAutoRampDebug.Text = "AutoRamp Debug";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(116, 20);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(38, 13);
            this.label12.TabIndex = 2;
            this.label12.Text = "Speed";
            // 
            // numericUpDownScriptEVSpeedSimulation
            // 
            this.numericUpDownScriptEVSpeedSimulation.DecimalPlaces = 1;
            this.numericUpDownScriptEVSpeedSimulation.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownScriptEVSpeedSimulation.Location = new System.Drawing.Point(156, 18);
            this.numericUpDownScriptEVSpeedSimulation.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numericUpDownScriptEVSpeedSimulation.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            -2147483648});
            this.numericUpDownScriptEVSpeedSimulation.Name = "numericUpDownScriptEVSpeedSimulation";
            this.numericUpDownScriptEVSpeedSimulation.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownScriptEVSpeedSimulation.TabIndex = 3;
            this.numericUpDownScriptEVSpeedSimulation.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 42);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(32, 13);
            this.label8.TabIndex = 4;
            this.label8.Text = "Night";
            // 
            // numericUpDownSceneEVNightSimulation
            // 
            this.numericUpDownSceneEVNightSimulation.DecimalPlaces = 1;
            this.numericUpDownSceneEVNightSimulation.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownSceneEVNightSimulation.Location = new System.Drawing.Point(52, 40);
            this.numericUpDownSceneEVNightSimulation.Maximum = new decimal(new int[] {
            240,
            0,
            0,
            65536});
            this.numericUpDownSceneEVNightSimulation.Minimum = new decimal(new int[] {
            120,
            0,
            0,
            65536});
            this.numericUpDownSceneEVNightSimulation.Name = "numericUpDownSceneEVNightSimulation";
            this.numericUpDownSceneEVNightSimulation.Size = new System.Drawing.Size(54, 20);
            this.numericUpDownSceneEVNightSimulation.TabIndex = 5;
            this.numericUpDownSceneEVNightSimulation.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDownSceneEVNightSimulation, "Expected night exposure value in stops");
            this.numericUpDownSceneEVNightSimulation.Value = new decimal(new int[] {
            120,
            0,
            0,
            65536});
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 20);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(45, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Daylight";
            // 
            // numericUpDownSceneEVDaylightSimulation
            // 
            this.numericUpDownSceneEVDaylightSimulation.DecimalPlaces = 1;
            this.numericUpDownSceneEVDaylightSimulation.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownSceneEVDaylightSimulation.Location = new System.Drawing.Point(52, 18);
            this.numericUpDownSceneEVDaylightSimulation.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            65536});
            this.numericUpDownSceneEVDaylightSimulation.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147418112});
            this.numericUpDownSceneEVDaylightSimulation.Name = "numericUpDownSceneEVDaylightSimulation";
            this.numericUpDownSceneEVDaylightSimulation.Size = new System.Drawing.Size(54, 20);
            this.numericUpDownSceneEVDaylightSimulation.TabIndex = 1;
            this.numericUpDownSceneEVDaylightSimulation.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDownSceneEVDaylightSimulation, "Expected daylight exposure value in stops");
            // 
            // groupBoxNDFilters
            // 
            this.groupBoxNDFilters.Controls.Add(this.label27);
            this.groupBoxNDFilters.Controls.Add(this.numericUpDownLargeNDFilterThreshold);
            this.groupBoxNDFilters.Controls.Add(this.checkBoxUseLargeNDFilterThreshold);
            this.groupBoxNDFilters.Controls.Add(this.label28);
            this.groupBoxNDFilters.Controls.Add(this.label29);
            this.groupBoxNDFilters.Controls.Add(this.numericUpDownMaxISOReciprocityWithNoNDFilter);
            this.groupBoxNDFilters.Controls.Add(this.numericUpDownMaxISOReciprocityWithLargeNDFilter);
            this.groupBoxNDFilters.Location = new System.Drawing.Point(3, 294);
            this.groupBoxNDFilters.Name = "groupBoxNDFilters";
            this.groupBoxNDFilters.Size = new System.Drawing.Size(286, 102);
            this.groupBoxNDFilters.TabIndex = 3;
            this.groupBoxNDFilters.TabStop = false;
            this.groupBoxNDFilters.Text = "Large Value ND Filter";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(250, 20);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(32, 13);
            this.label27.TabIndex = 2;
            this.label27.Text = "stops";
            // 
            // numericUpDownLargeNDFilterThreshold
            // 
            this.numericUpDownLargeNDFilterThreshold.DecimalPlaces = 1;
            this.numericUpDownLargeNDFilterThreshold.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownLargeNDFilterThreshold.Location = new System.Drawing.Point(200, 18);
            this.numericUpDownLargeNDFilterThreshold.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownLargeNDFilterThreshold.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            65536});
            this.numericUpDownLargeNDFilterThreshold.Name = "numericUpDownLargeNDFilterThreshold";
            this.numericUpDownLargeNDFilterThreshold.Size = new System.Drawing.Size(46, 20);
            this.numericUpDownLargeNDFilterThreshold.TabIndex = 1;
            this.numericUpDownLargeNDFilterThreshold.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownLargeNDFilterThreshold.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownLargeNDFilterThreshold.ValueChanged += new System.EventHandler(this.numericUpDownLargeNDFilterThreshold_ValueChanged);
            // 
            // checkBoxUseLargeNDFilterThreshold
            // 
            this.checkBoxUseLargeNDFilterThreshold.AutoSize = true;
            this.checkBoxUseLargeNDFilterThreshold.Location = new System.Drawing.Point(6, 19);
            this.checkBoxUseLargeNDFilterThreshold.Name = "checkBoxUseLargeNDFilterThreshold";
            this.checkBoxUseLargeNDFilterThreshold.Size = new System.Drawing.Size(196, 17);
            this.checkBoxUseLargeNDFilterThreshold.TabIndex = 0;
            this.checkBoxUseLargeNDFilterThreshold.Text = "Auto adjust ISO shift Tv for ND over";
            this.checkBoxUseLargeNDFilterThreshold.UseVisualStyleBackColor = true;
            this.checkBoxUseLargeNDFilterThreshold.CheckedChanged += new System.EventHandler(this.checkBoxUseLargeNDFilterThreshold_CheckedChanged);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(61, 69);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(188, 13);
            this.label28.TabIndex = 6;
            this.label28.Text = "Shift ISO Tv with no ND filter attached";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(61, 44);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(208, 13);
            this.label29.TabIndex = 4;
            this.label29.Text = "Shift ISO Tv with a large ND filter attached";
            // 
            // numericUpDownMaxISOReciprocityWithNoNDFilter
            // 
            this.numericUpDownMaxISOReciprocityWithNoNDFilter.DecimalPlaces = 1;
            this.numericUpDownMaxISOReciprocityWithNoNDFilter.Location = new System.Drawing.Point(6, 67);
            this.numericUpDownMaxISOReciprocityWithNoNDFilter.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            65536});
            this.numericUpDownMaxISOReciprocityWithNoNDFilter.Minimum = new decimal(new int[] {
            40,
            0,
            0,
            65536});
            this.numericUpDownMaxISOReciprocityWithNoNDFilter.Name = "numericUpDownMaxISOReciprocityWithNoNDFilter";
            this.numericUpDownMaxISOReciprocityWithNoNDFilter.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownMaxISOReciprocityWithNoNDFilter.TabIndex = 5;
            this.numericUpDownMaxISOReciprocityWithNoNDFilter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownMaxISOReciprocityWithNoNDFilter.Value = new decimal(new int[] {
            600,
            0,
            0,
            65536});
            this.numericUpDownMaxISOReciprocityWithNoNDFilter.ValueChanged += new System.EventHandler(this.numericUpDownMaxISOReciprocityWithNoNDFilter_ValueChanged);
            // 
            // numericUpDownMaxISOReciprocityWithLargeNDFilter
            // 
            this.numericUpDownMaxISOReciprocityWithLargeNDFilter.DecimalPlaces = 1;
            this.numericUpDownMaxISOReciprocityWithLargeNDFilter.Location = new System.Drawing.Point(6, 42);
            this.numericUpDownMaxISOReciprocityWithLargeNDFilter.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            65536});
            this.numericUpDownMaxISOReciprocityWithLargeNDFilter.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            65536});
            this.numericUpDownMaxISOReciprocityWithLargeNDFilter.Name = "numericUpDownMaxISOReciprocityWithLargeNDFilter";
            this.numericUpDownMaxISOReciprocityWithLargeNDFilter.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownMaxISOReciprocityWithLargeNDFilter.TabIndex = 3;
            this.numericUpDownMaxISOReciprocityWithLargeNDFilter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownMaxISOReciprocityWithLargeNDFilter.Value = new decimal(new int[] {
            600,
            0,
            0,
            65536});
            this.numericUpDownMaxISOReciprocityWithLargeNDFilter.ValueChanged += new System.EventHandler(this.numericUpDownMaxISOReciprocityWithLargeNDFilter_ValueChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label30);
            this.groupBox3.Controls.Add(this.numericUpDownTwilightSensitivity);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.numericUpDownRamperSensitivity);
            this.groupBox3.Controls.Add(this.numericUpDownRamperSunFactor);
            this.groupBox3.Controls.Add(this.numericUpDownRamperMaxDeltaStop);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Location = new System.Drawing.Point(3, 224);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(286, 64);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "AutoRamp parameters";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(134, 18);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(91, 13);
            this.label30.TabIndex = 2;
            this.label30.Text = "Twilight sensitivity";
            // 
            // numericUpDownTwilightSensitivity
            // 
            this.numericUpDownTwilightSensitivity.DecimalPlaces = 2;
            this.numericUpDownTwilightSensitivity.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownTwilightSensitivity.Location = new System.Drawing.Point(231, 16);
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
            this.numericUpDownTwilightSensitivity.TabIndex = 3;
            this.numericUpDownTwilightSensitivity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownTwilightSensitivity.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 41);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Max stops";
            // 
            // numericUpDownRamperSensitivity
            // 
            this.numericUpDownRamperSensitivity.DecimalPlaces = 2;
            this.numericUpDownRamperSensitivity.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownRamperSensitivity.Location = new System.Drawing.Point(72, 16);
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
            this.numericUpDownRamperSensitivity.TabIndex = 1;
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
            this.numericUpDownRamperSunFactor.Location = new System.Drawing.Point(231, 38);
            this.numericUpDownRamperSunFactor.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            65536});
            this.numericUpDownRamperSunFactor.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numericUpDownRamperSunFactor.Name = "numericUpDownRamperSunFactor";
            this.numericUpDownRamperSunFactor.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownRamperSunFactor.TabIndex = 7;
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
            this.numericUpDownRamperMaxDeltaStop.Location = new System.Drawing.Point(73, 39);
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
            this.numericUpDownRamperMaxDeltaStop.TabIndex = 5;
            this.numericUpDownRamperMaxDeltaStop.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownRamperMaxDeltaStop.Value = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.numericUpDownRamperMaxDeltaStop.ValueChanged += new System.EventHandler(this.numericUpDownRamperMaxDeltaStop_ValueChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(12, 18);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(54, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Sensitivity";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(152, 41);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(73, 13);
            this.label5.TabIndex = 6;
            this.label5.Text = "Twilight factor";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.buttonSaveTable);
            this.groupBox2.Controls.Add(this.checkBoxRamperUseFStopCorrection);
            this.groupBox2.Controls.Add(this.labelLensDescription);
            this.groupBox2.Controls.Add(this.textBoxFStopTable);
            this.groupBox2.Controls.Add(this.buttonLoadNewTable);
            this.groupBox2.Location = new System.Drawing.Point(3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(286, 215);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Lens correction";
            // 
            // buttonSaveTable
            // 
            this.buttonSaveTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonSaveTable.Location = new System.Drawing.Point(114, 183);
            this.buttonSaveTable.Name = "buttonSaveTable";
            this.buttonSaveTable.Size = new System.Drawing.Size(75, 23);
            this.buttonSaveTable.TabIndex = 4;
            this.buttonSaveTable.Text = "Save Table";
            this.buttonSaveTable.UseVisualStyleBackColor = true;
            this.buttonSaveTable.Click += new System.EventHandler(this.buttonSaveTable_Click);
            // 
            // checkBoxRamperUseFStopCorrection
            // 
            this.checkBoxRamperUseFStopCorrection.AutoSize = true;
            this.checkBoxRamperUseFStopCorrection.Location = new System.Drawing.Point(6, 19);
            this.checkBoxRamperUseFStopCorrection.Name = "checkBoxRamperUseFStopCorrection";
            this.checkBoxRamperUseFStopCorrection.Size = new System.Drawing.Size(146, 17);
            this.checkBoxRamperUseFStopCorrection.TabIndex = 0;
            this.checkBoxRamperUseFStopCorrection.Text = "Use lens f-stop correction";
            this.checkBoxRamperUseFStopCorrection.UseVisualStyleBackColor = true;
            // 
            // labelLensDescription
            // 
            this.labelLensDescription.AutoSize = true;
            this.labelLensDescription.Location = new System.Drawing.Point(6, 41);
            this.labelLensDescription.Name = "labelLensDescription";
            this.labelLensDescription.Size = new System.Drawing.Size(81, 13);
            this.labelLensDescription.TabIndex = 1;
            this.labelLensDescription.Text = "Correction table";
            // 
            // textBoxFStopTable
            // 
            this.textBoxFStopTable.AcceptsReturn = true;
            this.textBoxFStopTable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxFStopTable.Location = new System.Drawing.Point(9, 62);
            this.textBoxFStopTable.Multiline = true;
            this.textBoxFStopTable.Name = "textBoxFStopTable";
            this.textBoxFStopTable.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxFStopTable.Size = new System.Drawing.Size(201, 116);
            this.textBoxFStopTable.TabIndex = 2;
            this.textBoxFStopTable.TextChanged += new System.EventHandler(this.textBoxFStopTable_TextChanged);
            // 
            // buttonLoadNewTable
            // 
            this.buttonLoadNewTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonLoadNewTable.Location = new System.Drawing.Point(6, 184);
            this.buttonLoadNewTable.Name = "buttonLoadNewTable";
            this.buttonLoadNewTable.Size = new System.Drawing.Size(101, 23);
            this.buttonLoadNewTable.TabIndex = 3;
            this.buttonLoadNewTable.Text = "Load New Table";
            this.buttonLoadNewTable.UseVisualStyleBackColor = true;
            this.buttonLoadNewTable.Click += new System.EventHandler(this.buttonLoadNewTable_Click);
            // 
            // groupBoxLensCalibration
            // 
            this.groupBoxLensCalibration.Controls.Add(this.checkBoxAdjustISODuringFStopScript);
            this.groupBoxLensCalibration.Controls.Add(this.buttonReset);
            this.groupBoxLensCalibration.Controls.Add(this.label2);
            this.groupBoxLensCalibration.Controls.Add(this.label1);
            this.groupBoxLensCalibration.Controls.Add(this.numericUpDownStepsEach);
            this.groupBoxLensCalibration.Controls.Add(this.checkBoxFollowScript);
            this.groupBoxLensCalibration.Controls.Add(this.textBoxFStopScript);
            this.groupBoxLensCalibration.Location = new System.Drawing.Point(296, 3);
            this.groupBoxLensCalibration.Name = "groupBoxLensCalibration";
            this.groupBoxLensCalibration.Size = new System.Drawing.Size(316, 140);
            this.groupBoxLensCalibration.TabIndex = 1;
            this.groupBoxLensCalibration.TabStop = false;
            this.groupBoxLensCalibration.Text = "Lens calibration";
            // 
            // checkBoxAdjustISODuringFStopScript
            // 
            this.checkBoxAdjustISODuringFStopScript.AutoSize = true;
            this.checkBoxAdjustISODuringFStopScript.Location = new System.Drawing.Point(125, 115);
            this.checkBoxAdjustISODuringFStopScript.Name = "checkBoxAdjustISODuringFStopScript";
            this.checkBoxAdjustISODuringFStopScript.Size = new System.Drawing.Size(181, 17);
            this.checkBoxAdjustISODuringFStopScript.TabIndex = 6;
            this.checkBoxAdjustISODuringFStopScript.Text = "Adjust ISO during lens calibration";
            this.checkBoxAdjustISODuringFStopScript.UseVisualStyleBackColor = true;
            // 
            // buttonReset
            // 
            this.buttonReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonReset.Location = new System.Drawing.Point(6, 111);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(75, 23);
            this.buttonReset.TabIndex = 5;
            this.buttonReset.Text = "Reset";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(148, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "f-stop script (comma delimited)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(218, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "steps each";
            // 
            // numericUpDownStepsEach
            // 
            this.numericUpDownStepsEach.Location = new System.Drawing.Point(167, 18);
            this.numericUpDownStepsEach.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownStepsEach.Name = "numericUpDownStepsEach";
            this.numericUpDownStepsEach.Size = new System.Drawing.Size(45, 20);
            this.numericUpDownStepsEach.TabIndex = 1;
            this.numericUpDownStepsEach.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownStepsEach.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // checkBoxFollowScript
            // 
            this.checkBoxFollowScript.AutoSize = true;
            this.checkBoxFollowScript.Location = new System.Drawing.Point(6, 19);
            this.checkBoxFollowScript.Name = "checkBoxFollowScript";
            this.checkBoxFollowScript.Size = new System.Drawing.Size(164, 17);
            this.checkBoxFollowScript.TabIndex = 0;
            this.checkBoxFollowScript.Text = "Follow f-stop calibration script";
            this.checkBoxFollowScript.UseVisualStyleBackColor = true;
            // 
            // textBoxFStopScript
            // 
            this.textBoxFStopScript.Location = new System.Drawing.Point(6, 55);
            this.textBoxFStopScript.Multiline = true;
            this.textBoxFStopScript.Name = "textBoxFStopScript";
            this.textBoxFStopScript.Size = new System.Drawing.Size(300, 50);
            this.textBoxFStopScript.TabIndex = 4;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // RamperSettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "RamperSettingsPanel";
            this.Size = new System.Drawing.Size(630, 516);
            this.panel1.ResumeLayout(false);
            this.groupBoxAutoRampDebug.ResumeLayout(false);
            this.groupBoxAutoRampDebug.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownScriptEVSpeedSimulation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSceneEVNightSimulation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSceneEVDaylightSimulation)).EndInit();
            this.groupBoxNDFilters.ResumeLayout(false);
            this.groupBoxNDFilters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLargeNDFilterThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxISOReciprocityWithNoNDFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxISOReciprocityWithLargeNDFilter)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTwilightSensitivity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRamperSensitivity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRamperSunFactor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRamperMaxDeltaStop)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBoxLensCalibration.ResumeLayout(false);
            this.groupBoxLensCalibration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStepsEach)).EndInit();
            this.ResumeLayout(false);
        }


        /// <summary>
        /// Owns toolTip1, so Dispose releases it along with the other components.
        /// </summary>
        private IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown numericUpDownRamperSensitivity;
        private System.Windows.Forms.NumericUpDown numericUpDownRamperSunFactor;
        private System.Windows.Forms.NumericUpDown numericUpDownRamperMaxDeltaStop;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox checkBoxRamperUseFStopCorrection;
        private System.Windows.Forms.TextBox textBoxFStopTable;
        private System.Windows.Forms.Label labelLensDescription;
        private System.Windows.Forms.Button buttonLoadNewTable;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBoxLensCalibration;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericUpDownStepsEach;
        private System.Windows.Forms.CheckBox checkBoxFollowScript;
        private System.Windows.Forms.TextBox textBoxFStopScript;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonSaveTable;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button buttonReset;
        private System.Windows.Forms.GroupBox groupBoxNDFilters;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.NumericUpDown numericUpDownLargeNDFilterThreshold;
        private System.Windows.Forms.CheckBox checkBoxUseLargeNDFilterThreshold;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.NumericUpDown numericUpDownMaxISOReciprocityWithNoNDFilter;
        private System.Windows.Forms.NumericUpDown numericUpDownMaxISOReciprocityWithLargeNDFilter;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.NumericUpDown numericUpDownTwilightSensitivity;
        private System.Windows.Forms.GroupBox groupBoxAutoRampDebug;
        private System.Windows.Forms.NumericUpDown numericUpDownSceneEVDaylightSimulation;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown numericUpDownScriptEVSpeedSimulation;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown numericUpDownSceneEVNightSimulation;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.CheckBox checkBoxAdjustISODuringFStopScript;

        /// <summary>
        /// Null until the Settings setter runs. The load and save buttons and the ND handlers
        /// modify it directly, without waiting for the getter.
        /// </summary>
        private RamperSettings MySettings;

        public ProgramSettings programSettings;
        public PellaTo.Options opts;
        public Project project;

        /// <summary>
        /// Copied into the script box by Reset; the ISO default is also forced in by the Settings
        /// setter when it is in ISO calibration mode.
        /// </summary>
        public string DefaultFStops;
        public string DefaultISOStops;

        /// <summary>
        /// Starting folder for both file dialogs. It is replaced with the folder of any file picked
        /// in the load dialog, even when reading that file then fails.
        /// </summary>
        public string lensFolder;
        public Panel Panel
        {
            get { return panel1; }
        }

        public RamperSettings Settings
        {
            // Copies every control back into MySettings before returning it. The decimal-to-double
            // casts can differ slightly from values like 0.1; StepsEach has no decimal places, so
            // its int cast is exact.
            get
            {
                MySettings.RamperMaxDeltaStop = (double)numericUpDownRamperMaxDeltaStop.Value;
                MySettings.RamperSensitivity = (double)numericUpDownRamperSensitivity.Value;
                MySettings.RamperSunFactor = (double)numericUpDownRamperSunFactor.Value;
                MySettings.TwilightSensitivity = (double)numericUpDownTwilightSensitivity.Value;
                MySettings.SceneEVDaylightSimulation = (double)numericUpDownSceneEVDaylightSimulation.Value;
                MySettings.SceneEVNightSimulation = (double)numericUpDownSceneEVNightSimulation.Value;
                MySettings.ScriptEVSpeedSimulation = (double)numericUpDownScriptEVSpeedSimulation.Value;


                MySettings.UseLargeNDFilterThreshold = checkBoxUseLargeNDFilterThreshold.Checked;
                MySettings.LargeNDFilterThreshold = (double)numericUpDownLargeNDFilterThreshold.Value;
                MySettings.MaxISOReciprocityWithLargeNDFilter = (double)numericUpDownMaxISOReciprocityWithLargeNDFilter.Value;
                MySettings.MaxISOReciprocityWithNoNDFilter = (double)numericUpDownMaxISOReciprocityWithNoNDFilter.Value;

                MySettings.RamperUseFStopCorrection = checkBoxRamperUseFStopCorrection.Checked;
                MySettings.StepsEach = (int)numericUpDownStepsEach.Value;
                // One text box and one checkbox serve two scripts. Only the ISO pair or only the
                // f-stop pair is written, chosen by TestISOCalibration, and the other pair keeps
                // its stored value.
                if (MySettings.TestISOCalibration)
                {
                    MySettings.ISOStopScript = textBoxFStopScript.Text;
                    MySettings.FollowISOStopScript = checkBoxFollowScript.Checked;
                }
                else
                {
                    MySettings.FStopScript = textBoxFStopScript.Text;
                    MySettings.FollowFStopScript = checkBoxFollowScript.Checked;
                }
                
                MySettings.AdjustISODuringFStopScript = checkBoxAdjustISODuringFStopScript.Checked;
                return MySettings;
            }
            set
            {
                // Raised before any control is assigned. The assignments fire ValueChanged,
                // CheckedChanged and TextChanged, and without the flag the handlers would write
                // half-loaded values back into MySettings and re-parse the table text.
                settingsLoading = true;
                MySettings = value;
                numericUpDownRamperMaxDeltaStop.Enabled = MySettings.AllowLensCalibration;

                // NumericUpDown.Value throws when given a value outside Minimum..Maximum, so every
                // stored number passes through Clamp. A stored RamperMaxDeltaStop of 12 shows as
                // 9, and 0.5 shows as 1.0. MySettings keeps 12 until the getter reads back 9.
                numericUpDownRamperMaxDeltaStop.Value = Clamp(numericUpDownRamperMaxDeltaStop, (decimal)MySettings.RamperMaxDeltaStop);
                numericUpDownRamperSensitivity.Value = Clamp(numericUpDownRamperSensitivity, (decimal)MySettings.RamperSensitivity);
                numericUpDownTwilightSensitivity.Value = Clamp(numericUpDownTwilightSensitivity, (decimal)MySettings.TwilightSensitivity);
                numericUpDownRamperSunFactor.Value = Clamp(numericUpDownRamperSunFactor, (decimal)MySettings.RamperSunFactor);
                // The debug group is hidden on every load, although its values are still loaded
                // and read back.
                groupBoxAutoRampDebug.Visible = false;
                numericUpDownSceneEVDaylightSimulation.Value = Clamp(numericUpDownSceneEVDaylightSimulation, (decimal)MySettings.SceneEVDaylightSimulation);
                numericUpDownSceneEVNightSimulation.Value = Clamp(numericUpDownSceneEVNightSimulation, (decimal)MySettings.SceneEVNightSimulation);
                numericUpDownScriptEVSpeedSimulation.Value = Clamp(numericUpDownScriptEVSpeedSimulation, (decimal)MySettings.ScriptEVSpeedSimulation);

                groupBoxLensCalibration.Enabled = MySettings.AllowLensCalibration;
                
                checkBoxRamperUseFStopCorrection.Checked = MySettings.RamperUseFStopCorrection;
                textBoxFStopTable.ReadOnly = !MySettings.AllowLensCalibration;
                buttonSaveTable.Enabled = MySettings.AllowLensCalibration;
                // These f-stop values are written first and then overwritten below in ISO mode. In
                // that mode the stored ISOStopScript is replaced by DefaultISOStops, so the box
                // shows the default ISO script.
                checkBoxFollowScript.Checked = MySettings.FollowFStopScript;
                checkBoxAdjustISODuringFStopScript.Checked = MySettings.AdjustISODuringFStopScript;
                numericUpDownStepsEach.Value = Clamp(numericUpDownStepsEach, MySettings.StepsEach);
                textBoxFStopScript.Text = MySettings.FStopScript;
                if (MySettings.TestISOCalibration)
                {
                    checkBoxFollowScript.Checked = MySettings.FollowISOStopScript;
                    checkBoxFollowScript.Text = "Follow ISO script";
                    MySettings.ISOStopScript = string.Copy(DefaultISOStops);    // default ISO script
                    textBoxFStopScript.Text = MySettings.ISOStopScript;
                }
                // Runs while settingsLoading is still true, so rewriting the table text does not
                // trigger UpdateTable. RefreshLabels then fills the ND filter controls, which the
                // code above leaves untouched.
                updateTable();
                RefreshLabels();
                settingsLoading = false;
            }
        }

        /// <summary>
        /// Writes one line per table entry using invariant culture. For example, Av 4 with FStop
        /// 4.12 becomes "4.0, 4.120". AppendLine ends each line with "\r\n"; UpdateTable splits on
        /// '\n', and double.Parse accepts the leftover trailing "\r" as white space.
        /// </summary>
        private void updateTable()
        {
            StringBuilder sb = new StringBuilder();
            foreach (TalmeVio.CameraLens.AvSetting avSetting in MySettings.Lens.Table)
            {
                sb.AppendLine(String.Format("{0}, {1}", avSetting.Av.ToString("#0.0", CultureInfo.InvariantCulture), avSetting.FStop.ToString("#0.000", CultureInfo.InvariantCulture)));
            }
            textBoxFStopTable.Text = sb.ToString();
            labelLensDescription.Text = String.Format("Correction table: {0}", MySettings.Lens.Description);
        }

        /// <summary>
        /// Applies Min first and then Max. For example, 0.2 on a control with range 1.0–9 gives
        /// Max(Min(0.2, 9), 1.0) = 1.0.
        /// </summary>
        private decimal Clamp(NumericUpDown ud, decimal n)
        {
            return Math.Max(Math.Min(n, ud.Maximum), ud.Minimum);
        }
        /// <summary>
        /// ReadSeries reports failure through a non-empty message; only on success does the
        /// description become the file name. updateTable runs in both cases, so the text always
        /// shows whatever Lens.Table holds afterwards.
        /// </summary>
        private void buttonLoadNewTable_Click(object sender, EventArgs e)
        {
            openFileDialog1.InitialDirectory = lensFolder;
            openFileDialog1.RestoreDirectory = true;
            openFileDialog1.FileName = "";
            openFileDialog1.DefaultExt = ".csv";
            openFileDialog1.Filter = string.Format("Text Files (*{0})|*{0}|All files (*.*)|*.*", ".csv");
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                lensFolder = string.Copy(Path.GetDirectoryName(openFileDialog1.FileName));
                string msg = MySettings.Lens.ReadSeries(openFileDialog1.FileName);
                if (msg.Length > 0)
                {
                    MessageBox.Show(String.Format("{0}", msg), "Load new table");
                }
                else
                {
                    MySettings.Lens.Description = Path.GetFileName(openFileDialog1.FileName);
                }
                updateTable();
            }
        }

        /// <summary>
        /// FStopScript is reset even in ISO mode. In that mode the box then switches to the ISO
        /// default, so the f-stop default is stored but not shown.
        /// </summary>
        private void buttonReset_Click(object sender, EventArgs e)
        {
            MySettings.FStopScript = string.Copy(DefaultFStops);
            textBoxFStopScript.Text = MySettings.FStopScript;
            if (MySettings.TestISOCalibration)
            {
                MySettings.ISOStopScript = string.Copy(DefaultISOStops);
                textBoxFStopScript.Text = MySettings.ISOStopScript;
            }
        }

        /// <summary>
        /// Parses the text first and saves only if parsing gave no message. updateTable then
        /// rewrites the box in sorted, formatted form, and that rewritten text is what is written
        /// to the file.
        /// </summary>
        private void buttonSaveTable_Click(object sender, EventArgs e)
        {
            string msg = UpdateTable();

            if (msg.Length == 0)
            {
                updateTable();
                saveFileDialog1.FileName = "";
                saveFileDialog1.DefaultExt = ".csv";
                saveFileDialog1.Filter = string.Format("Text Files (*{0})|*{0}|All files (*.*)|*.*", ".csv");
                saveFileDialog1.InitialDirectory = lensFolder;
                // A failure to create the folder is swallowed; the dialog still opens, and with
                // RestoreDirectory the starting location is left to the dialog.
                if (!Directory.Exists(saveFileDialog1.InitialDirectory))
                {
                    try
                    {
                        Directory.CreateDirectory(saveFileDialog1.InitialDirectory);
                    }
                    catch
                    {
                    }
                }
                saveFileDialog1.AddExtension = true;
                saveFileDialog1.RestoreDirectory = true;
                if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    FileInfo f = new System.IO.FileInfo(saveFileDialog1.FileName);
                    try
                    {
                        StreamWriter sw = f.CreateText();
                        sw.Write(textBoxFStopTable.Text);
                        sw.Close();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(String.Format("{0}", ex.Message), "Save table");
                    }
                }
            }
            else
                MessageBox.Show(msg);
        }

        /// <summary>
        /// Rebuilds Lens.Table from the text and returns an error message, or an empty string on
        /// success. Any line that does not split into exactly two comma fields, such as a blank
        /// line or "4.0" alone, is skipped without a message. A parse failure only records its
        /// message and parsing goes on, so the table still gets the good rows. For example, "2.8,
        /// 2.9", "abc, 3", "4.0, 4.1" gives two entries plus the FormatException text. A range
        /// failure instead returns at once and leaves the old table in place.
        /// </summary>
        private string UpdateTable()
        {
            string msg = "";
            ArrayList table = new ArrayList();
            string[] substrings = new string[2] { "?", "?" };
            foreach (string line in textBoxFStopTable.Text.Split('\n'))
            {
                substrings = line.Split(',');
                try
                {
                    if (substrings.Length == 2)
                    {
                        double x = double.Parse(substrings[0], CultureInfo.InvariantCulture);
                        double y = double.Parse(substrings[1], CultureInfo.InvariantCulture);
                        // Both columns are checked against 1.0..90.0. If one row has a value under
                        // 1 and another over 90, the later check sets the message, so it reads
                        // "greater than 90.0".
                        if (x < 1.0 || y < 1.0)
                            msg = "Av value can't be less than 1.0";
                        if (x > 90.0 || y > 90.0)
                            msg = "Av value can't be greater than 90.0";
                        if (msg.Length > 0)
                            return msg;
                        table.Add(new TalmeVio.CameraLens.AvSetting(x, y));
                    }
                }
                catch (Exception ex)
                {
                    msg = ex.Message;
                }
            }
            // ArrayList.Sort relies on AvSetting's own IComparable ordering; it throws if the
            // elements do not provide one.
            table.Sort();
            MySettings.Lens.Table = table;
            return msg;
        }

        /// <summary>
        /// Re-parses on every keystroke but drops the returned message. While a row is invalid, it
        /// is simply missing from Lens.Table and the text stays as typed.
        /// </summary>
        private void textBoxFStopTable_TextChanged(object sender, EventArgs e)
        {
            if (!settingsLoading)
            {
                UpdateTable();
            }
        }

        /// <summary>
        /// Copies the ND filter values from MySettings into their controls, and enables the two
        /// reciprocity boxes only when the threshold checkbox is ticked. Setting these controls can
        /// raise their handlers, which call back here. The loop ends because assigning a value that
        /// is already held raises no event. For example, ticking the box stores true, this method
        /// sets Checked to true again, which fires no event, and the boxes are enabled.
        /// </summary>
        public void RefreshLabels()
        {
            Cursor.Current = Cursors.WaitCursor;
            // don't show previous values!
            checkBoxUseLargeNDFilterThreshold.Checked = MySettings.UseLargeNDFilterThreshold;
            numericUpDownLargeNDFilterThreshold.Value = Clamp(numericUpDownLargeNDFilterThreshold, (decimal)MySettings.LargeNDFilterThreshold);
            numericUpDownMaxISOReciprocityWithLargeNDFilter.Enabled = checkBoxUseLargeNDFilterThreshold.Checked;
            numericUpDownMaxISOReciprocityWithNoNDFilter.Enabled = checkBoxUseLargeNDFilterThreshold.Checked;
            numericUpDownMaxISOReciprocityWithLargeNDFilter.Value = Clamp(numericUpDownMaxISOReciprocityWithLargeNDFilter, (decimal)MySettings.MaxISOReciprocityWithLargeNDFilter);
            numericUpDownMaxISOReciprocityWithNoNDFilter.Value = Clamp(numericUpDownMaxISOReciprocityWithNoNDFilter, (decimal)MySettings.MaxISOReciprocityWithNoNDFilter);

            Cursor.Current = Cursors.Default;
        }

        private void checkBoxShowDigits_CheckedChanged(object sender, EventArgs e)
        {
            RefreshLabels();
        }

        private void numericUpDownRamperMaxDeltaStop_ValueChanged(object sender, EventArgs e)
        {
        }

        private void numericUpDownRamperSunFactor_ValueChanged(object sender, EventArgs e)
        {
        }

        private void numericUpDownRamperSensitivity_ValueChanged(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Each ND handler writes its one value into MySettings and then refreshes. While loading
        /// they do nothing, because the setter calls RefreshLabels itself at the end.
        /// </summary>
        private void checkBoxUseLargeNDFilterThreshold_CheckedChanged(object sender, EventArgs e)
        {
            if (!settingsLoading)
            {
                MySettings.UseLargeNDFilterThreshold = checkBoxUseLargeNDFilterThreshold.Checked;
                RefreshLabels();
            }
        }

        private void numericUpDownLargeNDFilterThreshold_ValueChanged(object sender, EventArgs e)
        {
            if (!settingsLoading)
            {
                MySettings.LargeNDFilterThreshold = (double)numericUpDownLargeNDFilterThreshold.Value;
                RefreshLabels();
            }
        }

        private void numericUpDownMaxISOReciprocityWithLargeNDFilter_ValueChanged(object sender, EventArgs e)
        {
            if (!settingsLoading)
            {
                MySettings.MaxISOReciprocityWithLargeNDFilter = (double)numericUpDownMaxISOReciprocityWithLargeNDFilter.Value;
                RefreshLabels();
            }
        }

        private void numericUpDownMaxISOReciprocityWithNoNDFilter_ValueChanged(object sender, EventArgs e)
        {
            if (!settingsLoading)
            {
                MySettings.MaxISOReciprocityWithNoNDFilter = (double)numericUpDownMaxISOReciprocityWithNoNDFilter.Value;
                RefreshLabels();
            }
        }

        /// <summary>
        /// True only during the Settings setter. It is read by the table TextChanged handler and by
        /// the ND handlers.
        /// </summary>
        private bool settingsLoading = false;
    }
}
