/*
 * Settings dialog for auto-ramping. The user picks a program (sunset, sunrise or custom), an
 * exposure mode, an aperture lock and up to three ND filters with their stop values. Assigning
 * Shutter copies the three filter stop values and use flags from its AutoRamper into private
 * fields, then calls RefreshFilterFractions. The filter controls' handlers later write into the
 * same fields and call it again, but only while init is false. The Sunset, Sunrise and Custom
 * properties never leave two flags set, and the OK and Cancel buttons carry the matching
 * DialogResult values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AutoRamp
{
  /// <summary>
  /// GarlaRen Controller's AutoRamp Settings Wizard
  /// </summary>
	public partial class AutoRampWizard : Form
	{
		#region Designer Controls
		/// <summary>
		/// Every control below is created and laid out by InitializeComponent, so each stays null
		/// until the constructor has called it.
		/// </summary>
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.RadioButton radioButtonSunset;
		private System.Windows.Forms.RadioButton radioButtonSunrise;
		private System.Windows.Forms.RadioButton radioButtonCustom;
        private System.Windows.Forms.CheckBox checkBoxLockAv;
		private System.Windows.Forms.NumericUpDown numericUpDownAvValue;
		private System.Windows.Forms.GroupBox groupBoxProgram;
        private System.Windows.Forms.GroupBox groupBoxAv;
		private System.Windows.Forms.Label labelNoNDFilter;
		private System.Windows.Forms.NumericUpDown numericUpDownMaxISOReciprocityWithNoNDFilter;
		private System.Windows.Forms.Label labelLargeNDFilter;
		private System.Windows.Forms.NumericUpDown numericUpDownMaxISOReciprocityWithLargeNDFilter;
		private System.Windows.Forms.GroupBox groupBoxNDFilters;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown numericUpDownLargeNDFilterThreshold;
		private System.Windows.Forms.CheckBox checkBoxUseLargeNDFilterThreshold;
        private System.Windows.Forms.Label labelSecondsMinimumBulb;
        private System.Windows.Forms.NumericUpDown numericUpDownMinimumBulbTime;
        private System.Windows.Forms.ToolTip toolTipFilter;
        private System.Windows.Forms.CheckBox checkBoxAvRamp;
        private System.Windows.Forms.NumericUpDown numericUpDownNDFilterCStops;
        private System.Windows.Forms.NumericUpDown numericUpDownNDFilterBStops;
        private System.Windows.Forms.Label labelNDValues;
        private System.Windows.Forms.NumericUpDown numericUpDownNDFilterAStops;
        private System.Windows.Forms.CheckBox checkBoxUseNDFilterC;
        private System.Windows.Forms.CheckBox checkBoxUseNDFilterB;
        private System.Windows.Forms.CheckBox checkBoxUseNDFilterA;
        private System.Windows.Forms.GroupBox groupBoxAEMode;
        private System.Windows.Forms.Label labelSeconds2;
        private System.Windows.Forms.NumericUpDown numericUpDownSwitchTime;
        private System.Windows.Forms.RadioButton radioButtonManualMode;
        private System.Windows.Forms.RadioButton radioButtonSwitchMode;
        private System.Windows.Forms.RadioButton radioButtonBulbMode;
        private System.Windows.Forms.Label labelSeconds3;
        private System.Windows.Forms.NumericUpDown numericUpDownMaximumManual;
		#endregion

		/// <summary>
		/// Disposes the designer container first; the tooltip was constructed with that container,
		/// so it is disposed along with it before the base form disposes its controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.radioButtonSunset = new System.Windows.Forms.RadioButton();
            this.radioButtonSunrise = new System.Windows.Forms.RadioButton();
            this.radioButtonCustom = new System.Windows.Forms.RadioButton();
            this.checkBoxLockAv = new System.Windows.Forms.CheckBox();
            this.numericUpDownAvValue = new System.Windows.Forms.NumericUpDown();
            this.groupBoxProgram = new System.Windows.Forms.GroupBox();
            this.groupBoxAv = new System.Windows.Forms.GroupBox();
            this.checkBoxAvRamp = new System.Windows.Forms.CheckBox();
            this.numericUpDownMaxISOReciprocityWithLargeNDFilter = new System.Windows.Forms.NumericUpDown();
            this.labelLargeNDFilter = new System.Windows.Forms.Label();
            this.labelNoNDFilter = new System.Windows.Forms.Label();
            this.numericUpDownMaxISOReciprocityWithNoNDFilter = new System.Windows.Forms.NumericUpDown();
            this.groupBoxNDFilters = new System.Windows.Forms.GroupBox();
            this.checkBoxUseNDFilterA = new System.Windows.Forms.CheckBox();
            this.numericUpDownNDFilterAStops = new System.Windows.Forms.NumericUpDown();
            this.labelSecondsMinimumBulb = new System.Windows.Forms.Label();
            this.checkBoxUseNDFilterC = new System.Windows.Forms.CheckBox();
            this.checkBoxUseNDFilterB = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDownLargeNDFilterThreshold = new System.Windows.Forms.NumericUpDown();
            this.checkBoxUseLargeNDFilterThreshold = new System.Windows.Forms.CheckBox();
            this.labelNDValues = new System.Windows.Forms.Label();
            this.numericUpDownNDFilterCStops = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownNDFilterBStops = new System.Windows.Forms.NumericUpDown();
            this.toolTipFilter = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxAEMode = new System.Windows.Forms.GroupBox();
            this.numericUpDownMaximumManual = new System.Windows.Forms.NumericUpDown();
            this.labelSeconds3 = new System.Windows.Forms.Label();
            this.labelSeconds2 = new System.Windows.Forms.Label();
            this.numericUpDownSwitchTime = new System.Windows.Forms.NumericUpDown();
            this.radioButtonManualMode = new System.Windows.Forms.RadioButton();
            this.radioButtonSwitchMode = new System.Windows.Forms.RadioButton();
            this.radioButtonBulbMode = new System.Windows.Forms.RadioButton();
            this.numericUpDownMinimumBulbTime = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAvValue)).BeginInit();
            this.groupBoxProgram.SuspendLayout();
            this.groupBoxAv.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNDFilterAStops)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxISOReciprocityWithLargeNDFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxISOReciprocityWithNoNDFilter)).BeginInit();
            this.groupBoxNDFilters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNDFilterCStops)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNDFilterBStops)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLargeNDFilterThreshold)).BeginInit();
            this.groupBoxAEMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaximumManual)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSwitchTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinimumBulbTime)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(262, 377);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(181, 377);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // radioButtonSunset
            // 
            this.radioButtonSunset.AutoSize = true;
            this.radioButtonSunset.Location = new System.Drawing.Point(6, 21);
            this.radioButtonSunset.Name = "radioButtonSunset";
            this.radioButtonSunset.Size = new System.Drawing.Size(58, 17);
            this.radioButtonSunset.TabIndex = 0;
            this.radioButtonSunset.Text = "Sunset";
            this.radioButtonSunset.UseVisualStyleBackColor = true;
            this.radioButtonSunset.CheckedChanged += new System.EventHandler(this.radioButtonSunset_CheckedChanged);
            // 
            // radioButtonSunrise
            // 
            this.radioButtonSunrise.AutoSize = true;
            this.radioButtonSunrise.Location = new System.Drawing.Point(119, 21);
            this.radioButtonSunrise.Name = "radioButtonSunrise";
            this.radioButtonSunrise.Size = new System.Drawing.Size(60, 17);
            this.radioButtonSunrise.TabIndex = 3;
            this.radioButtonSunrise.Text = "Sunrise";
            this.radioButtonSunrise.UseVisualStyleBackColor = true;
            this.radioButtonSunrise.CheckedChanged += new System.EventHandler(this.radioButtonSunrise_CheckedChanged);
            // 
            // radioButtonCustom
            // 
            this.radioButtonCustom.AutoSize = true;
            this.radioButtonCustom.Checked = true;
            this.radioButtonCustom.Location = new System.Drawing.Point(250, 21);
            this.radioButtonCustom.Name = "radioButtonCustom";
            this.radioButtonCustom.Size = new System.Drawing.Size(60, 17);
            this.radioButtonCustom.TabIndex = 4;
            this.radioButtonCustom.TabStop = true;
            this.radioButtonCustom.Text = "Custom";
            this.radioButtonCustom.UseVisualStyleBackColor = true;
            this.radioButtonCustom.CheckedChanged += new System.EventHandler(this.radioButtonCustom_CheckedChanged);
            // 
            // checkBoxLockAv
            // 
            this.checkBoxLockAv.AutoSize = true;
            this.checkBoxLockAv.Location = new System.Drawing.Point(6, 19);
            this.checkBoxLockAv.Name = "checkBoxLockAv";
            this.checkBoxLockAv.Size = new System.Drawing.Size(102, 17);
            this.checkBoxLockAv.TabIndex = 6;
            this.checkBoxLockAv.Text = "Av is locked at f";
            this.checkBoxLockAv.UseVisualStyleBackColor = true;
            this.checkBoxLockAv.CheckedChanged += new System.EventHandler(this.checkBoxLockAv_CheckedChanged);
            // 
            // numericUpDownAvValue
            // 
            this.numericUpDownAvValue.DecimalPlaces = 1;
            this.numericUpDownAvValue.Location = new System.Drawing.Point(111, 18);
            this.numericUpDownAvValue.Maximum = new decimal(new int[] {
            910,
            0,
            0,
            65536});
            this.numericUpDownAvValue.Name = "numericUpDownAvValue";
            this.numericUpDownAvValue.Size = new System.Drawing.Size(46, 20);
            this.numericUpDownAvValue.TabIndex = 7;
            this.numericUpDownAvValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownAvValue.Value = new decimal(new int[] {
            160,
            0,
            0,
            65536});
            this.numericUpDownAvValue.ValueChanged += new System.EventHandler(this.numericUpDownAvValue_ValueChanged);
            // 
            // groupBoxProgram
            // 
            this.groupBoxProgram.Controls.Add(this.radioButtonSunrise);
            this.groupBoxProgram.Controls.Add(this.radioButtonSunset);
            this.groupBoxProgram.Controls.Add(this.radioButtonCustom);
            this.groupBoxProgram.Location = new System.Drawing.Point(12, 12);
            this.groupBoxProgram.Name = "groupBox1";
            this.groupBoxProgram.Size = new System.Drawing.Size(325, 51);
            this.groupBoxProgram.TabIndex = 10;
            this.groupBoxProgram.TabStop = false;
            this.groupBoxProgram.Text = "Program";
            // 
            // groupBoxAv
            // 
            this.groupBoxAv.Controls.Add(this.checkBoxAvRamp);
            this.groupBoxAv.Controls.Add(this.checkBoxLockAv);
            this.groupBoxAv.Controls.Add(this.numericUpDownAvValue);
            this.groupBoxAv.Location = new System.Drawing.Point(12, 176);
            this.groupBoxAv.Name = "groupBox2";
            this.groupBoxAv.Size = new System.Drawing.Size(325, 55);
            this.groupBoxAv.TabIndex = 11;
            this.groupBoxAv.TabStop = false;
            this.groupBoxAv.Text = "Lens Aperture";
            // 
            // checkBoxAvRamp
            // 
            this.checkBoxAvRamp.AutoSize = true;
            this.checkBoxAvRamp.Location = new System.Drawing.Point(169, 19);
            this.checkBoxAvRamp.Name = "checkBoxAvRamp";
            this.checkBoxAvRamp.Size = new System.Drawing.Size(106, 17);
            this.checkBoxAvRamp.TabIndex = 8;
            this.checkBoxAvRamp.Text = "Aperture ramping";
            this.checkBoxAvRamp.UseVisualStyleBackColor = true;
            // 
            // numericUpDownMaxISOReciprocityWithLargeNDFilter
            // 
            this.numericUpDownMaxISOReciprocityWithLargeNDFilter.DecimalPlaces = 1;
            this.numericUpDownMaxISOReciprocityWithLargeNDFilter.Location = new System.Drawing.Point(6, 69);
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
            this.numericUpDownMaxISOReciprocityWithLargeNDFilter.TabIndex = 18;
            this.numericUpDownMaxISOReciprocityWithLargeNDFilter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownMaxISOReciprocityWithLargeNDFilter.Value = new decimal(new int[] {
            600,
            0,
            0,
            65536});
            this.numericUpDownMaxISOReciprocityWithLargeNDFilter.ValueChanged += new System.EventHandler(this.numericUpDownMaxISOReciprocityWithLargeNDFilter_ValueChanged);
            // 
            // labelLargeNDFilter
            // 
            this.labelLargeNDFilter.AutoSize = true;
            this.labelLargeNDFilter.Location = new System.Drawing.Point(61, 74);
            this.labelLargeNDFilter.Name = "label3";
            this.labelLargeNDFilter.Size = new System.Drawing.Size(208, 13);
            this.labelLargeNDFilter.TabIndex = 19;
            this.labelLargeNDFilter.Text = "Shift ISO Tv with a large ND filter attached";
            // 
            // labelNoNDFilter
            // 
            this.labelNoNDFilter.AutoSize = true;
            this.labelNoNDFilter.Location = new System.Drawing.Point(61, 96);
            this.labelNoNDFilter.Name = "label4";
            this.labelNoNDFilter.Size = new System.Drawing.Size(188, 13);
            this.labelNoNDFilter.TabIndex = 21;
            this.labelNoNDFilter.Text = "Shift ISO Tv with no ND filter attached";
            // 
            // numericUpDownMaxISOReciprocityWithNoNDFilter
            // 
            this.numericUpDownMaxISOReciprocityWithNoNDFilter.DecimalPlaces = 1;
            this.numericUpDownMaxISOReciprocityWithNoNDFilter.Location = new System.Drawing.Point(6, 94);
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
            this.numericUpDownMaxISOReciprocityWithNoNDFilter.TabIndex = 20;
            this.numericUpDownMaxISOReciprocityWithNoNDFilter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownMaxISOReciprocityWithNoNDFilter.Value = new decimal(new int[] {
            600,
            0,
            0,
            65536});
            this.numericUpDownMaxISOReciprocityWithNoNDFilter.ValueChanged += new System.EventHandler(this.numericUpDownMaxISOReciprocityWithNoNDFilter_ValueChanged);
            // 
            // groupBoxNDFilters
            // 
            this.groupBoxNDFilters.Controls.Add(this.checkBoxUseNDFilterC);
            this.groupBoxNDFilters.Controls.Add(this.label1);
            this.groupBoxNDFilters.Controls.Add(this.checkBoxUseNDFilterB);
            this.groupBoxNDFilters.Controls.Add(this.numericUpDownLargeNDFilterThreshold);
            this.groupBoxNDFilters.Controls.Add(this.checkBoxUseNDFilterA);
            this.groupBoxNDFilters.Controls.Add(this.checkBoxUseLargeNDFilterThreshold);
            this.groupBoxNDFilters.Controls.Add(this.numericUpDownNDFilterCStops);
            this.groupBoxNDFilters.Controls.Add(this.labelNoNDFilter);
            this.groupBoxNDFilters.Controls.Add(this.numericUpDownNDFilterBStops);
            this.groupBoxNDFilters.Controls.Add(this.labelLargeNDFilter);
            this.groupBoxNDFilters.Controls.Add(this.labelNDValues);
            this.groupBoxNDFilters.Controls.Add(this.numericUpDownNDFilterAStops);
            this.groupBoxNDFilters.Controls.Add(this.numericUpDownMaxISOReciprocityWithNoNDFilter);
            this.groupBoxNDFilters.Controls.Add(this.numericUpDownMaxISOReciprocityWithLargeNDFilter);
            this.groupBoxNDFilters.Location = new System.Drawing.Point(12, 237);
            this.groupBoxNDFilters.Name = "groupBoxNDFilters";
            this.groupBoxNDFilters.Size = new System.Drawing.Size(325, 124);
            this.groupBoxNDFilters.TabIndex = 12;
            this.groupBoxNDFilters.TabStop = false;
            this.groupBoxNDFilters.Text = "ND Filters";
            // 
            // checkBoxUseNDFilterA
            // 
            this.checkBoxUseNDFilterA.AutoSize = true;
            this.checkBoxUseNDFilterA.Location = new System.Drawing.Point(55, 21);
            this.checkBoxUseNDFilterA.Name = "checkBoxUseNDFilterA";
            this.checkBoxUseNDFilterA.Size = new System.Drawing.Size(15, 14);
            this.checkBoxUseNDFilterA.TabIndex = 42;
            this.toolTipFilter.SetToolTip(this.checkBoxUseNDFilterA, "Checked filter 1 begins on lens");
            this.checkBoxUseNDFilterA.UseVisualStyleBackColor = true;
            this.checkBoxUseNDFilterA.CheckedChanged += new System.EventHandler(this.checkBoxUseNDFilterA_CheckedChanged);
            // 
            // numericUpDownNDFilterAStops
            // 
            this.numericUpDownNDFilterAStops.DecimalPlaces = 2;
            this.numericUpDownNDFilterAStops.Location = new System.Drawing.Point(73, 18);
            this.numericUpDownNDFilterAStops.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            65536});
            this.numericUpDownNDFilterAStops.Name = "numericUpDownNDFilterAStops";
            this.numericUpDownNDFilterAStops.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownNDFilterAStops.TabIndex = 38;
            this.numericUpDownNDFilterAStops.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTipFilter.SetToolTip(this.numericUpDownNDFilterAStops, "# f-stops of neutral density filter 1");
            this.numericUpDownNDFilterAStops.ValueChanged += new System.EventHandler(this.numericUpDownNDFilterAStops_ValueChanged);
            // 
            // labelSecondsMinimumBulb
            // 
            this.labelSecondsMinimumBulb.AutoSize = true;
            this.labelSecondsMinimumBulb.Location = new System.Drawing.Point(200, 20);
            this.labelSecondsMinimumBulb.Name = "label5";
            this.labelSecondsMinimumBulb.Size = new System.Drawing.Size(106, 13);
            this.labelSecondsMinimumBulb.TabIndex = 9;
            this.labelSecondsMinimumBulb.Text = "seconds Tv minimum";
            // 
            // checkBoxUseNDFilterC
            // 
            this.checkBoxUseNDFilterC.AutoSize = true;
            this.checkBoxUseNDFilterC.Location = new System.Drawing.Point(195, 21);
            this.checkBoxUseNDFilterC.Name = "checkBoxUseNDFilterC";
            this.checkBoxUseNDFilterC.Size = new System.Drawing.Size(15, 14);
            this.checkBoxUseNDFilterC.TabIndex = 44;
            this.toolTipFilter.SetToolTip(this.checkBoxUseNDFilterC, "Checked filter 3 begins on lens");
            this.checkBoxUseNDFilterC.UseVisualStyleBackColor = true;
            this.checkBoxUseNDFilterC.CheckedChanged += new System.EventHandler(this.checkBoxUseNDFilterC_CheckedChanged);
            // 
            // checkBoxUseNDFilterB
            // 
            this.checkBoxUseNDFilterB.AutoSize = true;
            this.checkBoxUseNDFilterB.Location = new System.Drawing.Point(125, 21);
            this.checkBoxUseNDFilterB.Name = "checkBoxUseNDFilterB";
            this.checkBoxUseNDFilterB.Size = new System.Drawing.Size(15, 14);
            this.checkBoxUseNDFilterB.TabIndex = 43;
            this.toolTipFilter.SetToolTip(this.checkBoxUseNDFilterB, "Checked filter 2 begins on lens");
            this.checkBoxUseNDFilterB.UseVisualStyleBackColor = true;
            this.checkBoxUseNDFilterB.CheckedChanged += new System.EventHandler(this.checkBoxUseNDFilterB_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(268, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 13);
            this.label1.TabIndex = 24;
            this.label1.Text = "stops";
            // 
            // numericUpDownLargeNDFilterThreshold
            // 
            this.numericUpDownLargeNDFilterThreshold.DecimalPlaces = 1;
            this.numericUpDownLargeNDFilterThreshold.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownLargeNDFilterThreshold.Location = new System.Drawing.Point(216, 45);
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
            this.numericUpDownLargeNDFilterThreshold.TabIndex = 23;
            this.numericUpDownLargeNDFilterThreshold.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownLargeNDFilterThreshold.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // checkBoxUseLargeNDFilterThreshold
            // 
            this.checkBoxUseLargeNDFilterThreshold.AutoSize = true;
            this.checkBoxUseLargeNDFilterThreshold.Location = new System.Drawing.Point(6, 46);
            this.checkBoxUseLargeNDFilterThreshold.Name = "checkBoxUseLargeNDFilterThreshold";
            this.checkBoxUseLargeNDFilterThreshold.Size = new System.Drawing.Size(204, 17);
            this.checkBoxUseLargeNDFilterThreshold.TabIndex = 22;
            this.checkBoxUseLargeNDFilterThreshold.Text = "Auto adjust ISO shift Tv for filters over";
            this.checkBoxUseLargeNDFilterThreshold.UseVisualStyleBackColor = true;
            this.checkBoxUseLargeNDFilterThreshold.CheckedChanged += new System.EventHandler(this.checkBoxUseLargeNDFilterThreshold_CheckedChanged);
            // 
            // labelNDValues
            // 
            this.labelNDValues.AutoSize = true;
            this.labelNDValues.Location = new System.Drawing.Point(6, 21);
            this.labelNDValues.Name = "label13";
            this.labelNDValues.Size = new System.Drawing.Size(42, 13);
            this.labelNDValues.TabIndex = 39;
            this.labelNDValues.Text = "Values:";
            this.toolTipFilter.SetToolTip(this.labelNDValues, "Enter filter values you plan to use");
            // 
            // numericUpDownNDFilterCStops
            // 
            this.numericUpDownNDFilterCStops.DecimalPlaces = 2;
            this.numericUpDownNDFilterCStops.Location = new System.Drawing.Point(213, 18);
            this.numericUpDownNDFilterCStops.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            65536});
            this.numericUpDownNDFilterCStops.Name = "numericUpDownNDFilterCStops";
            this.numericUpDownNDFilterCStops.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownNDFilterCStops.TabIndex = 41;
            this.numericUpDownNDFilterCStops.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTipFilter.SetToolTip(this.numericUpDownNDFilterCStops, "# f-stops of neutral density filter 3");
            this.numericUpDownNDFilterCStops.ValueChanged += new System.EventHandler(this.numericUpDownNDFilterCStops_ValueChanged);
            // 
            // numericUpDownNDFilterBStops
            // 
            this.numericUpDownNDFilterBStops.DecimalPlaces = 2;
            this.numericUpDownNDFilterBStops.Location = new System.Drawing.Point(143, 18);
            this.numericUpDownNDFilterBStops.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            65536});
            this.numericUpDownNDFilterBStops.Name = "numericUpDownNDFilterBStops";
            this.numericUpDownNDFilterBStops.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownNDFilterBStops.TabIndex = 40;
            this.numericUpDownNDFilterBStops.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTipFilter.SetToolTip(this.numericUpDownNDFilterBStops, "# f-stops of neutral density filter 2");
            this.numericUpDownNDFilterBStops.ValueChanged += new System.EventHandler(this.numericUpDownNDFilterBStops_ValueChanged);
            // 
            // groupBoxAEMode
            // 
            this.groupBoxAEMode.Controls.Add(this.numericUpDownMaximumManual);
            this.groupBoxAEMode.Controls.Add(this.labelSeconds3);
            this.groupBoxAEMode.Controls.Add(this.labelSeconds2);
            this.groupBoxAEMode.Controls.Add(this.numericUpDownSwitchTime);
            this.groupBoxAEMode.Controls.Add(this.radioButtonManualMode);
            this.groupBoxAEMode.Controls.Add(this.radioButtonSwitchMode);
            this.groupBoxAEMode.Controls.Add(this.radioButtonBulbMode);
            this.groupBoxAEMode.Controls.Add(this.labelSecondsMinimumBulb);
            this.groupBoxAEMode.Controls.Add(this.numericUpDownMinimumBulbTime);
            this.groupBoxAEMode.Location = new System.Drawing.Point(12, 69);
            this.groupBoxAEMode.Name = "groupBoxAEMode";
            this.groupBoxAEMode.Size = new System.Drawing.Size(325, 101);
            this.groupBoxAEMode.TabIndex = 13;
            this.groupBoxAEMode.TabStop = false;
            this.groupBoxAEMode.Text = "AEMode";
            // 
            // numericUpDownMaximumManual
            // 
            this.numericUpDownMaximumManual.Location = new System.Drawing.Point(136, 41);
            this.numericUpDownMaximumManual.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numericUpDownMaximumManual.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownMaximumManual.Name = "numericUpDownMaximumManual";
            this.numericUpDownMaximumManual.Size = new System.Drawing.Size(56, 20);
            this.numericUpDownMaximumManual.TabIndex = 16;
            this.numericUpDownMaximumManual.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownMaximumManual.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelSeconds3
            // 
            this.labelSeconds3.AutoSize = true;
            this.labelSeconds3.Location = new System.Drawing.Point(200, 43);
            this.labelSeconds3.Name = "label6";
            this.labelSeconds3.Size = new System.Drawing.Size(109, 13);
            this.labelSeconds3.TabIndex = 15;
            this.labelSeconds3.Text = "seconds Tv maximum";
            // 
            // labelSeconds2
            // 
            this.labelSeconds2.AutoSize = true;
            this.labelSeconds2.Location = new System.Drawing.Point(201, 67);
            this.labelSeconds2.Name = "label2";
            this.labelSeconds2.Size = new System.Drawing.Size(115, 13);
            this.labelSeconds2.TabIndex = 14;
            this.labelSeconds2.Text = "seconds switch to bulb";
            // 
            // numericUpDownSwitchTime
            // 
            this.numericUpDownSwitchTime.DecimalPlaces = 3;
            this.numericUpDownSwitchTime.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownSwitchTime.Location = new System.Drawing.Point(136, 65);
            this.numericUpDownSwitchTime.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            65536});
            this.numericUpDownSwitchTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownSwitchTime.Name = "numericUpDownSwitchTime";
            this.numericUpDownSwitchTime.Size = new System.Drawing.Size(56, 20);
            this.numericUpDownSwitchTime.TabIndex = 13;
            this.numericUpDownSwitchTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownSwitchTime.Value = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            // 
            // radioButtonManualMode
            // 
            this.radioButtonManualMode.AutoSize = true;
            this.radioButtonManualMode.Location = new System.Drawing.Point(9, 41);
            this.radioButtonManualMode.Name = "radioButtonManualMode";
            this.radioButtonManualMode.Size = new System.Drawing.Size(111, 17);
            this.radioButtonManualMode.TabIndex = 12;
            this.radioButtonManualMode.TabStop = true;
            this.radioButtonManualMode.Text = "Manual mode only";
            this.radioButtonManualMode.UseVisualStyleBackColor = true;
            // 
            // radioButtonSwitchMode
            // 
            this.radioButtonSwitchMode.AutoSize = true;
            this.radioButtonSwitchMode.Location = new System.Drawing.Point(9, 65);
            this.radioButtonSwitchMode.Name = "radioButtonSwitchMode";
            this.radioButtonSwitchMode.Size = new System.Drawing.Size(121, 17);
            this.radioButtonSwitchMode.TabIndex = 11;
            this.radioButtonSwitchMode.TabStop = true;
            this.radioButtonSwitchMode.Text = "Switch Manual/Bulb";
            this.radioButtonSwitchMode.UseVisualStyleBackColor = true;
            // 
            // radioButtonBulbMode
            // 
            this.radioButtonBulbMode.AutoSize = true;
            this.radioButtonBulbMode.Location = new System.Drawing.Point(9, 18);
            this.radioButtonBulbMode.Name = "radioButtonBulbMode";
            this.radioButtonBulbMode.Size = new System.Drawing.Size(97, 17);
            this.radioButtonBulbMode.TabIndex = 10;
            this.radioButtonBulbMode.TabStop = true;
            this.radioButtonBulbMode.Text = "Bulb mode only";
            this.radioButtonBulbMode.UseVisualStyleBackColor = true;
            // 
            // numericUpDownMinimumBulbTime
            // 
            this.numericUpDownMinimumBulbTime.DecimalPlaces = 3;
            this.numericUpDownMinimumBulbTime.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownMinimumBulbTime.Location = new System.Drawing.Point(136, 18);
            this.numericUpDownMinimumBulbTime.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            65536});
            this.numericUpDownMinimumBulbTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownMinimumBulbTime.Name = "numericUpDownMinimumBulbTime";
            this.numericUpDownMinimumBulbTime.Size = new System.Drawing.Size(56, 20);
            this.numericUpDownMinimumBulbTime.TabIndex = 8;
            this.numericUpDownMinimumBulbTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownMinimumBulbTime.Value = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            // 
            // AutoRampWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(349, 412);
            this.ControlBox = false;
            this.Controls.Add(this.groupBoxAEMode);
            this.Controls.Add(this.groupBoxNDFilters);
            this.Controls.Add(this.groupBoxAv);
            this.Controls.Add(this.groupBoxProgram);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.MaximumSize = new System.Drawing.Size(365, 450);
            this.MinimumSize = new System.Drawing.Size(365, 450);
            this.Name = "AutoRampWizard";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AutoRamp Setting Wizard";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAvValue)).EndInit();
            this.groupBoxProgram.ResumeLayout(false);
            this.groupBoxProgram.PerformLayout();
            this.groupBoxAv.ResumeLayout(false);
            this.groupBoxAv.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNDFilterAStops)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxISOReciprocityWithLargeNDFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxISOReciprocityWithNoNDFilter)).EndInit();
            this.groupBoxNDFilters.ResumeLayout(false);
            this.groupBoxNDFilters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNDFilterCStops)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNDFilterBStops)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLargeNDFilterThreshold)).EndInit();
            this.groupBoxAEMode.ResumeLayout(false);
            this.groupBoxAEMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaximumManual)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSwitchTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinimumBulbTime)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		#region Designer Entities
		/// <summary>
		/// Container passed to the ToolTip constructor, which is what lets Dispose release the
		/// tooltip; it stays null if InitializeComponent never ran.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion

    #region Property Handling

    /// <summary>
    /// provides access to exposure options, esp. durations
    /// </summary>
    public PellaTo.Options Opts { get { return mOpts; } set { mOpts = value; } }
    /// <summary>
    /// provides access to the camera's shutter; setting it loads the ND filter settings
    /// </summary>
    public TalmeVio.CameraShutter Shutter
    {
      get { return mShutter; }
      // The setter dereferences the shutter and its AutoRamper at once, so neither may be null.
      // The six copied values replace whatever the filter handlers stored earlier, and
      // RefreshFilterFractions is called only after all six are in place.
      set
      {
        mShutter = value;
        filterStopsA = mShutter.AutoRamper.NDFilterStopsA;
        filterStopsB = mShutter.AutoRamper.NDFilterStopsB;
        filterStopsC = mShutter.AutoRamper.NDFilterStopsC;
        useFilterA = mShutter.AutoRamper.UseNDFilterA;
        useFilterB = mShutter.AutoRamper.UseNDFilterB;
        useFilterC = mShutter.AutoRamper.UseNDFilterC;
        RefreshFilterFractions();
      }
    }
    /// <summary>
    /// Clamps i into u's Minimum to Maximum range, so the result can be assigned to u.Value without
    /// the out-of-range exception NumericUpDown throws. Example: for the threshold box, which
    /// allows 3.0 to 10, an input of 12 returns 10 and an input of 1 returns 3.0.
    /// </summary>
    private decimal ensureWithinRange(NumericUpDown u, decimal i)
    {
      return Math.Max(Math.Min(i, u.Maximum), u.Minimum);
    }
    /// <summary>
    /// Camera getter-setter
    /// </summary>
    public CameraControl2.CameraController Camera { get { return mCamera; } set { mCamera = value; } }
    private TalmeVio.CameraShutter mShutter = null;
    private CameraControl2.CameraController mCamera = null;
    private PellaTo.Options mOpts = null;
    public TordeVex.Project project;
    /// <summary>
    /// Backing flags for the three program choices. Setting one to true clears the other two, but
    /// setting one to false leaves all three false.
    /// </summary>
    private bool mSunset = false;
    private bool mSunrise = false;
    private bool mCustom = false;
    public bool Sunset { get { return mSunset; } set { mSunset = value; if (value) { mSunrise = false; mCustom = false; } } }
    public bool Sunrise { get { return mSunrise; } set { mSunrise = value; if (value) { mSunset = false; mCustom = false; } } }
    public bool Custom { get { return mCustom; } set { mCustom = value; if (value) { mSunrise = false; mSunset = false; } } }
    public AutoRampWizard()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

      // The designer checks radioButtonCustom before attaching its CheckedChanged handler, so that
      // handler does not fire during InitializeComponent. This line sets the flag to match the
      // checked radio.
      Custom = true;
    }
    #endregion //Property Handling

    #region Internal Event Handlers
		/// <summary>
		/// Runs on every change of this radio's checked state, in either direction, and sets Sunset
		/// to true without reading Checked; the Sunrise and Custom handlers below behave the same
		/// way.
		/// </summary>
		private void radioButtonSunset_CheckedChanged(object sender, System.EventArgs e)
		{
			Sunset = true;
		}

		private void radioButtonSunrise_CheckedChanged(object sender, System.EventArgs e)
		{
			Sunrise = true;
		}

		private void radioButtonCustom_CheckedChanged(object sender, System.EventArgs e)
		{
      Custom = true;
    }

    /// <summary>
    /// Starts true, and while it is true the six ND filter handlers below ignore control changes,
    /// leaving the values loaded from Shutter untouched.
    /// </summary>
    private bool init = true;
    /// <summary>
    /// Converts the sender's decimal value to double, stores it in filterStopsA and refreshes the
    /// fractions; the B and C handlers do the same for their own fields.
    /// </summary>
    private void numericUpDownNDFilterAStops_ValueChanged(object sender, System.EventArgs e)
    {
      if (!init)
      {
        filterStopsA = (double)((NumericUpDown)sender).Value;
        RefreshFilterFractions();
      }
    }
    private void numericUpDownNDFilterBStops_ValueChanged(object sender, System.EventArgs e)
    {
      if (!init)
      {
        filterStopsB = (double)((NumericUpDown)sender).Value;
        RefreshFilterFractions();
      }
    }
    private void numericUpDownNDFilterCStops_ValueChanged(object sender, System.EventArgs e)
    {
      if (!init)
      {
        filterStopsC = (double)((NumericUpDown)sender).Value;
        RefreshFilterFractions();
      }
    }
    /// <summary>
    /// Use flags for the three filters, which the tooltips describe as the filter beginning on the
    /// lens. They are loaded from Shutter and then tracked by the matching check boxes.
    /// </summary>
    private bool useFilterA = false;
    private void checkBoxUseNDFilterA_CheckedChanged(object sender, System.EventArgs e)
    {
      if (!init)
      {
        // Reads the check box field directly rather than the sender, then refreshes so the new
        // flag takes effect.
        useFilterA = checkBoxUseNDFilterA.Checked;
        RefreshFilterFractions();
      }
    }
    private bool useFilterB = false;
    private void checkBoxUseNDFilterB_CheckedChanged(object sender, System.EventArgs e)
    {
      if (!init)
      {
        useFilterB = checkBoxUseNDFilterB.Checked;
        RefreshFilterFractions();
      }
    }
    private bool useFilterC = false;
    private void checkBoxUseNDFilterC_CheckedChanged(object sender, System.EventArgs e)
    {
      if (!init)
      {
        useFilterC = checkBoxUseNDFilterC.Checked;
        RefreshFilterFractions();
      }

		}

		/// <summary>
		/// The aperture value box is editable only while the lock box is checked.
		/// </summary>
		private void checkBoxLockAv_CheckedChanged(object sender, System.EventArgs e)
		{
			numericUpDownAvValue.Enabled = checkBoxLockAv.Checked;
		}
		private void numericUpDownAvValue_ValueChanged(object sender, System.EventArgs e)
		{
		}
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
		}

		private void numericUpDownMaxISOReciprocityWithLargeNDFilter_ValueChanged(object sender, System.EventArgs e)
		{
		}

		private void numericUpDownMaxISOReciprocityWithNoNDFilter_ValueChanged(object sender, System.EventArgs e)
		{
		}

    /// <summary>
    /// Both ISO shift boxes follow the auto-adjust check box together, so both are disabled while
    /// it is unchecked.
    /// </summary>
    private void checkBoxUseLargeNDFilterThreshold_CheckedChanged(object sender, System.EventArgs e)
    {
      numericUpDownMaxISOReciprocityWithLargeNDFilter.Enabled = checkBoxUseLargeNDFilterThreshold.Checked;
      numericUpDownMaxISOReciprocityWithNoNDFilter.Enabled = checkBoxUseLargeNDFilterThreshold.Checked;
    }
    #endregion //Internal Event Handlers

    /// <summary>
    /// Static, so these values are shared by every instance of the wizard and outlive any one
    /// dialog.
    /// </summary>
    static private double lastConstraint = 0;
    static private bool lastUpperConstraint = false;
    static private double LastValue = 0;
    /// <summary>
    /// Stop values for the three filters, loaded from Shutter and then updated by the stop boxes,
    /// each of which accepts 0 to 12 shown to two decimals.
    /// </summary>
    private double filterStopsA = 0;
    private double filterStopsB = 0;
    private double filterStopsC = 0;
  }
}
