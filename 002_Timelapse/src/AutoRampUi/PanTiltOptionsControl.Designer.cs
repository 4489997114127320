using System;

namespace AutoRampUi
{
    partial class PanTiltOptionsControl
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
            this.groupBoxAuxAxis = new System.Windows.Forms.GroupBox();
            this.labelAuxPosition = new System.Windows.Forms.Label();
            this.checkBoxAuxEnable = new System.Windows.Forms.CheckBox();
            this.labelAuxStepper = new System.Windows.Forms.Label();
            this.checkBoxReverseAux = new System.Windows.Forms.CheckBox();
            this.buttonAuxHome = new System.Windows.Forms.Button();
            this.buttonAuxStepLeft = new System.Windows.Forms.Button();
            this.buttonAuxStepRight = new System.Windows.Forms.Button();
            this.numericUpDownAuxStepDistance = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonChooseAuxStepper = new System.Windows.Forms.Button();
            this.groupBoxAvControl = new System.Windows.Forms.GroupBox();
            this.buttonMinusOneStop = new System.Windows.Forms.Button();
            this.buttonPlusOneStop = new System.Windows.Forms.Button();
            this.buttonChooseStepper = new System.Windows.Forms.Button();
            this.buttonChooseLens = new System.Windows.Forms.Button();
            this.labelStepper = new System.Windows.Forms.Label();
            this.buttonfmin = new System.Windows.Forms.Button();
            this.buttonfmax = new System.Windows.Forms.Button();
            this.buttonAvAdjust = new System.Windows.Forms.Button();
            this.checkBoxDoAvControl = new System.Windows.Forms.CheckBox();
            this.labelFStop = new System.Windows.Forms.Label();
            this.groupBoxBulbControl = new System.Windows.Forms.GroupBox();
            this.textBoxBulbResponse = new System.Windows.Forms.TextBox();
            this.numericUpDownTestBulbDuration = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.buttonTestBulb = new System.Windows.Forms.Button();
            this.checkBoxUseOffset = new System.Windows.Forms.CheckBox();
            this.checkBoxEnableBulbControl = new System.Windows.Forms.CheckBox();
            this.labelVersion = new System.Windows.Forms.Label();
            this.groupBoxPanTilt = new System.Windows.Forms.GroupBox();
            this.buttonPanTiltSetting = new System.Windows.Forms.Button();
            this.buttonHome = new System.Windows.Forms.Button();
            this.buttonMoveDown = new System.Windows.Forms.Button();
            this.buttonMoveUp = new System.Windows.Forms.Button();
            this.buttonMoveRight = new System.Windows.Forms.Button();
            this.buttonMoveLeft = new System.Windows.Forms.Button();
            this.numericUpDownTestDegrees = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBoxDebug = new System.Windows.Forms.GroupBox();
            this.buttonClear = new System.Windows.Forms.Button();
            this.buttonSendCommand = new System.Windows.Forms.Button();
            this.textBoxSerialRead = new System.Windows.Forms.TextBox();
            this.textBoxCommand = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBoxComPort = new System.Windows.Forms.GroupBox();
            this.radioButtonOpenDirectedPerception = new System.Windows.Forms.RadioButton();
            this.radioButtonOpenEMotimoTB3 = new System.Windows.Forms.RadioButton();
            this.labelSpeed = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.comboBoxBaudRate = new System.Windows.Forms.ComboBox();
            this.labelSpeedMin = new System.Windows.Forms.Label();
            this.labelSpeedMax = new System.Windows.Forms.Label();
            this.labelPanTiltMaximum = new System.Windows.Forms.Label();
            this.buttonCalibrate = new System.Windows.Forms.Button();
            this.labelPanTiltMinimum = new System.Windows.Forms.Label();
            this.labelPanTiltResolution = new System.Windows.Forms.Label();
            this.buttonOpen = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.labelComPort = new System.Windows.Forms.Label();
            this.comboBoxComPorts = new System.Windows.Forms.ComboBox();
            this.labelPanTiltPosition = new System.Windows.Forms.Label();
            this.checkBoxEnablePanTiltControl = new System.Windows.Forms.CheckBox();
            this.textBoxInfo = new System.Windows.Forms.TextBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.groupBoxAuxAxis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAuxStepDistance)).BeginInit();
            this.groupBoxAvControl.SuspendLayout();
            this.groupBoxBulbControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTestBulbDuration)).BeginInit();
            this.groupBoxPanTilt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTestDegrees)).BeginInit();
            this.groupBoxDebug.SuspendLayout();
            this.groupBoxComPort.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.groupBoxAuxAxis);
            this.panel1.Controls.Add(this.groupBoxAvControl);
            this.panel1.Controls.Add(this.groupBoxBulbControl);
            this.panel1.Controls.Add(this.labelVersion);
            this.panel1.Controls.Add(this.groupBoxPanTilt);
            this.panel1.Controls.Add(this.groupBoxDebug);
            this.panel1.Controls.Add(this.groupBoxComPort);
            this.panel1.Controls.Add(this.checkBoxEnablePanTiltControl);
            this.panel1.Controls.Add(this.textBoxInfo);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(659, 581);
            this.panel1.TabIndex = 0;
            // 
            // groupBoxAuxAxis
            // 
            this.groupBoxAuxAxis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxAuxAxis.Controls.Add(this.labelAuxPosition);
            this.groupBoxAuxAxis.Controls.Add(this.checkBoxAuxEnable);
            this.groupBoxAuxAxis.Controls.Add(this.labelAuxStepper);
            this.groupBoxAuxAxis.Controls.Add(this.checkBoxReverseAux);
            this.groupBoxAuxAxis.Controls.Add(this.buttonAuxHome);
            this.groupBoxAuxAxis.Controls.Add(this.buttonAuxStepLeft);
            this.groupBoxAuxAxis.Controls.Add(this.buttonAuxStepRight);
            this.groupBoxAuxAxis.Controls.Add(this.numericUpDownAuxStepDistance);
            this.groupBoxAuxAxis.Controls.Add(this.label3);
            this.groupBoxAuxAxis.Controls.Add(this.buttonChooseAuxStepper);
            this.groupBoxAuxAxis.Location = new System.Drawing.Point(318, 250);
            this.groupBoxAuxAxis.Name = "groupBoxAuxAxis";
            this.groupBoxAuxAxis.Size = new System.Drawing.Size(330, 121);
            this.groupBoxAuxAxis.TabIndex = 19;
            this.groupBoxAuxAxis.TabStop = false;
            this.groupBoxAuxAxis.Text = "Aux Axis";
            // 
            // labelAuxPosition
            // 
            this.labelAuxPosition.AutoSize = true;
            this.labelAuxPosition.Location = new System.Drawing.Point(8, 91);
            this.labelAuxPosition.Name = "labelAuxPosition";
            this.labelAuxPosition.Size = new System.Drawing.Size(83, 13);
            this.labelAuxPosition.TabIndex = 51;
            this.labelAuxPosition.Text = "Current position:";
            // 
            // checkBoxAuxEnable
            // 
            this.checkBoxAuxEnable.AutoSize = true;
            this.checkBoxAuxEnable.Location = new System.Drawing.Point(11, 15);
            this.checkBoxAuxEnable.Name = "checkBoxAuxEnable";
            this.checkBoxAuxEnable.Size = new System.Drawing.Size(59, 17);
            this.checkBoxAuxEnable.TabIndex = 51;
            this.checkBoxAuxEnable.Text = "Enable";
            this.toolTip.SetToolTip(this.checkBoxAuxEnable, "Enable Aux axis control");
            this.checkBoxAuxEnable.UseVisualStyleBackColor = true;
            this.checkBoxAuxEnable.CheckedChanged += new System.EventHandler(this.checkBoxAuxEnable_CheckedChanged);
            // 
            // labelAuxStepper
            // 
            this.labelAuxStepper.AutoSize = true;
            this.labelAuxStepper.Location = new System.Drawing.Point(76, 16);
            this.labelAuxStepper.Name = "labelAuxStepper";
            this.labelAuxStepper.Size = new System.Drawing.Size(47, 13);
            this.labelAuxStepper.TabIndex = 51;
            this.labelAuxStepper.Text = "Stepper:";
            // 
            // checkBoxReverseAux
            // 
            this.checkBoxReverseAux.AutoSize = true;
            this.checkBoxReverseAux.Location = new System.Drawing.Point(224, 39);
            this.checkBoxReverseAux.Name = "checkBoxReverseAux";
            this.checkBoxReverseAux.Size = new System.Drawing.Size(66, 17);
            this.checkBoxReverseAux.TabIndex = 51;
            this.checkBoxReverseAux.Text = "Reverse";
            this.toolTip.SetToolTip(this.checkBoxReverseAux, "Reverse aux direction");
            this.checkBoxReverseAux.UseVisualStyleBackColor = true;
            this.checkBoxReverseAux.CheckedChanged += new System.EventHandler(this.checkBoxReverseAux_CheckedChanged);
            // 
            // buttonAuxHome
            // 
            this.buttonAuxHome.Location = new System.Drawing.Point(127, 35);
            this.buttonAuxHome.Name = "buttonAuxHome";
            this.buttonAuxHome.Size = new System.Drawing.Size(91, 23);
            this.buttonAuxHome.TabIndex = 1;
            this.buttonAuxHome.Text = "Move to 0";
            this.toolTip.SetToolTip(this.buttonAuxHome, "Move aux stepper to 0");
            this.buttonAuxHome.UseVisualStyleBackColor = true;
            this.buttonAuxHome.Click += new System.EventHandler(this.buttonAuxHome_Click);
            // 
            // buttonAuxStepLeft
            // 
            this.buttonAuxStepLeft.Location = new System.Drawing.Point(9, 63);
            this.buttonAuxStepLeft.Name = "buttonAuxStepLeft";
            this.buttonAuxStepLeft.Size = new System.Drawing.Size(70, 23);
            this.buttonAuxStepLeft.TabIndex = 2;
            this.buttonAuxStepLeft.Text = "Step Left";
            this.toolTip.SetToolTip(this.buttonAuxStepLeft, "Move aux step distance left");
            this.buttonAuxStepLeft.UseVisualStyleBackColor = true;
            this.buttonAuxStepLeft.Click += new System.EventHandler(this.buttonAuxStepLeft_Click);
            // 
            // buttonAuxStepRight
            // 
            this.buttonAuxStepRight.Location = new System.Drawing.Point(87, 63);
            this.buttonAuxStepRight.Name = "buttonAuxStepRight";
            this.buttonAuxStepRight.Size = new System.Drawing.Size(75, 23);
            this.buttonAuxStepRight.TabIndex = 3;
            this.buttonAuxStepRight.Text = "Step Right";
            this.toolTip.SetToolTip(this.buttonAuxStepRight, "Move aux step distance right");
            this.buttonAuxStepRight.UseVisualStyleBackColor = true;
            this.buttonAuxStepRight.Click += new System.EventHandler(this.buttonAuxStepRight_Click);
            // 
            // numericUpDownAuxStepDistance
            // 
            this.numericUpDownAuxStepDistance.DecimalPlaces = 3;
            this.numericUpDownAuxStepDistance.Location = new System.Drawing.Point(244, 66);
            this.numericUpDownAuxStepDistance.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            65536});
            this.numericUpDownAuxStepDistance.Name = "numericUpDownAuxStepDistance";
            this.numericUpDownAuxStepDistance.Size = new System.Drawing.Size(63, 20);
            this.numericUpDownAuxStepDistance.TabIndex = 4;
            this.numericUpDownAuxStepDistance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.numericUpDownAuxStepDistance, "Step distance in same units as stepper circumference");
            this.numericUpDownAuxStepDistance.Value = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.numericUpDownAuxStepDistance.ValueChanged += new System.EventHandler(this.numericUpDownAuxStepDistance_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(166, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 13);
            this.label3.TabIndex = 50;
            this.label3.Text = "Step distance";
            // 
            // buttonChooseAuxStepper
            // 
            this.buttonChooseAuxStepper.Location = new System.Drawing.Point(9, 35);
            this.buttonChooseAuxStepper.Name = "buttonChooseAuxStepper";
            this.buttonChooseAuxStepper.Size = new System.Drawing.Size(112, 23);
            this.buttonChooseAuxStepper.TabIndex = 0;
            this.buttonChooseAuxStepper.Text = "Choose Stepper...";
            this.toolTip.SetToolTip(this.buttonChooseAuxStepper, "Choose Aux axis stepper");
            this.buttonChooseAuxStepper.UseVisualStyleBackColor = true;
            this.buttonChooseAuxStepper.Click += new System.EventHandler(this.buttonChooseAuxStepper_Click);
            // 
            // groupBoxAvControl
            // 
            this.groupBoxAvControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxAvControl.Controls.Add(this.buttonMinusOneStop);
            this.groupBoxAvControl.Controls.Add(this.buttonPlusOneStop);
            this.groupBoxAvControl.Controls.Add(this.buttonChooseStepper);
            this.groupBoxAvControl.Controls.Add(this.buttonChooseLens);
            this.groupBoxAvControl.Controls.Add(this.labelStepper);
            this.groupBoxAvControl.Controls.Add(this.buttonfmin);
            this.groupBoxAvControl.Controls.Add(this.buttonfmax);
            this.groupBoxAvControl.Controls.Add(this.buttonAvAdjust);
            this.groupBoxAvControl.Controls.Add(this.checkBoxDoAvControl);
            this.groupBoxAvControl.Controls.Add(this.labelFStop);
            this.groupBoxAvControl.Location = new System.Drawing.Point(317, 129);
            this.groupBoxAvControl.Name = "groupBoxAvControl";
            this.groupBoxAvControl.Size = new System.Drawing.Size(331, 114);
            this.groupBoxAvControl.TabIndex = 18;
            this.groupBoxAvControl.TabStop = false;
            this.groupBoxAvControl.Text = "Aperture Control";
            // 
            // buttonMinusOneStop
            // 
            this.buttonMinusOneStop.Location = new System.Drawing.Point(143, 85);
            this.buttonMinusOneStop.Name = "buttonMinusOneStop";
            this.buttonMinusOneStop.Size = new System.Drawing.Size(75, 23);
            this.buttonMinusOneStop.TabIndex = 5;
            this.buttonMinusOneStop.Text = "<< 1 stop";
            this.toolTip.SetToolTip(this.buttonMinusOneStop, "Increase f-number by one stop");
            this.buttonMinusOneStop.UseVisualStyleBackColor = true;
            this.buttonMinusOneStop.Click += new System.EventHandler(this.buttonMinusOneStop_Click);
            // 
            // buttonPlusOneStop
            // 
            this.buttonPlusOneStop.Location = new System.Drawing.Point(62, 85);
            this.buttonPlusOneStop.Name = "buttonPlusOneStop";
            this.buttonPlusOneStop.Size = new System.Drawing.Size(75, 23);
            this.buttonPlusOneStop.TabIndex = 4;
            this.buttonPlusOneStop.Text = "1 stop >>";
            this.toolTip.SetToolTip(this.buttonPlusOneStop, "Decrease f-number by one stop");
            this.buttonPlusOneStop.UseVisualStyleBackColor = true;
            this.buttonPlusOneStop.Click += new System.EventHandler(this.buttonPlusOneStop_Click);
            // 
            // buttonChooseStepper
            // 
            this.buttonChooseStepper.Location = new System.Drawing.Point(75, 38);
            this.buttonChooseStepper.Name = "buttonChooseStepper";
            this.buttonChooseStepper.Size = new System.Drawing.Size(112, 23);
            this.buttonChooseStepper.TabIndex = 1;
            this.buttonChooseStepper.Text = "Choose Stepper...";
            this.toolTip.SetToolTip(this.buttonChooseStepper, "Choose which stepper you are using");
            this.buttonChooseStepper.UseVisualStyleBackColor = true;
            this.buttonChooseStepper.Click += new System.EventHandler(this.buttonChooseStepper_Click);
            // 
            // buttonChooseLens
            // 
            this.buttonChooseLens.Location = new System.Drawing.Point(193, 38);
            this.buttonChooseLens.Name = "buttonChooseLens";
            this.buttonChooseLens.Size = new System.Drawing.Size(99, 23);
            this.buttonChooseLens.TabIndex = 2;
            this.buttonChooseLens.Text = "Choose Lens ...";
            this.toolTip.SetToolTip(this.buttonChooseLens, "Choose which cine lens you are using");
            this.buttonChooseLens.UseVisualStyleBackColor = true;
            this.buttonChooseLens.Click += new System.EventHandler(this.buttonChooseLens_Click);
            // 
            // labelStepper
            // 
            this.labelStepper.AutoSize = true;
            this.labelStepper.Location = new System.Drawing.Point(75, 20);
            this.labelStepper.Name = "labelStepper";
            this.labelStepper.Size = new System.Drawing.Size(47, 13);
            this.labelStepper.TabIndex = 45;
            this.labelStepper.Text = "Stepper:";
            // 
            // buttonfmin
            // 
            this.buttonfmin.Location = new System.Drawing.Point(224, 85);
            this.buttonfmin.Name = "buttonfmin";
            this.buttonfmin.Size = new System.Drawing.Size(46, 23);
            this.buttonfmin.TabIndex = 6;
            this.buttonfmin.Text = "f/min";
            this.toolTip.SetToolTip(this.buttonfmin, "Go to min f-number");
            this.buttonfmin.UseVisualStyleBackColor = true;
            this.buttonfmin.Click += new System.EventHandler(this.buttonfmin_Click);
            // 
            // buttonfmax
            // 
            this.buttonfmax.Location = new System.Drawing.Point(10, 85);
            this.buttonfmax.Name = "buttonfmax";
            this.buttonfmax.Size = new System.Drawing.Size(46, 23);
            this.buttonfmax.TabIndex = 3;
            this.buttonfmax.Text = "f/max";
            this.toolTip.SetToolTip(this.buttonfmax, "Go to max f-number");
            this.buttonfmax.UseVisualStyleBackColor = true;
            this.buttonfmax.Click += new System.EventHandler(this.buttonfmax_Click);
            // 
            // buttonAvAdjust
            // 
            this.buttonAvAdjust.Location = new System.Drawing.Point(10, 38);
            this.buttonAvAdjust.Name = "buttonAvAdjust";
            this.buttonAvAdjust.Size = new System.Drawing.Size(59, 23);
            this.buttonAvAdjust.TabIndex = 0;
            this.buttonAvAdjust.Text = "Adjust";
            this.toolTip.SetToolTip(this.buttonAvAdjust, "Adjust the stepper position");
            this.buttonAvAdjust.UseVisualStyleBackColor = true;
            this.buttonAvAdjust.Click += new System.EventHandler(this.buttonAvAdjust_Click);
            // 
            // checkBoxDoAvControl
            // 
            this.checkBoxDoAvControl.AutoSize = true;
            this.checkBoxDoAvControl.Location = new System.Drawing.Point(10, 19);
            this.checkBoxDoAvControl.Name = "checkBoxDoAvControl";
            this.checkBoxDoAvControl.Size = new System.Drawing.Size(59, 17);
            this.checkBoxDoAvControl.TabIndex = 13;
            this.checkBoxDoAvControl.Text = "Enable";
            this.toolTip.SetToolTip(this.checkBoxDoAvControl, "Enable aperture control");
            this.checkBoxDoAvControl.UseVisualStyleBackColor = true;
            this.checkBoxDoAvControl.CheckedChanged += new System.EventHandler(this.checkBoxDoAvControl_CheckedChanged);
            // 
            // labelFStop
            // 
            this.labelFStop.AutoSize = true;
            this.labelFStop.Location = new System.Drawing.Point(7, 66);
            this.labelFStop.Name = "labelFStop";
            this.labelFStop.Size = new System.Drawing.Size(83, 13);
            this.labelFStop.TabIndex = 35;
            this.labelFStop.Text = "Current position:";
            // 
            // groupBoxBulbControl
            // 
            this.groupBoxBulbControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxBulbControl.Controls.Add(this.textBoxBulbResponse);
            this.groupBoxBulbControl.Controls.Add(this.numericUpDownTestBulbDuration);
            this.groupBoxBulbControl.Controls.Add(this.label11);
            this.groupBoxBulbControl.Controls.Add(this.buttonTestBulb);
            this.groupBoxBulbControl.Controls.Add(this.checkBoxUseOffset);
            this.groupBoxBulbControl.Controls.Add(this.checkBoxEnableBulbControl);
            this.groupBoxBulbControl.Location = new System.Drawing.Point(317, 27);
            this.groupBoxBulbControl.Name = "groupBoxBulbControl";
            this.groupBoxBulbControl.Size = new System.Drawing.Size(331, 97);
            this.groupBoxBulbControl.TabIndex = 17;
            this.groupBoxBulbControl.TabStop = false;
            this.groupBoxBulbControl.Text = "Bulb control";
            // 
            // textBoxBulbResponse
            // 
            this.textBoxBulbResponse.Location = new System.Drawing.Point(10, 71);
            this.textBoxBulbResponse.Name = "textBoxBulbResponse";
            this.textBoxBulbResponse.ReadOnly = true;
            this.textBoxBulbResponse.Size = new System.Drawing.Size(202, 20);
            this.textBoxBulbResponse.TabIndex = 18;
            // 
            // numericUpDownTestBulbDuration
            // 
            this.numericUpDownTestBulbDuration.Location = new System.Drawing.Point(10, 46);
            this.numericUpDownTestBulbDuration.Maximum = new decimal(new int[] {
            64000,
            0,
            0,
            0});
            this.numericUpDownTestBulbDuration.Name = "numericUpDownTestBulbDuration";
            this.numericUpDownTestBulbDuration.Size = new System.Drawing.Size(51, 20);
            this.numericUpDownTestBulbDuration.TabIndex = 1;
            this.numericUpDownTestBulbDuration.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.numericUpDownTestBulbDuration, "Bulb duration for test");
            this.numericUpDownTestBulbDuration.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.numericUpDownTestBulbDuration.ValueChanged += new System.EventHandler(this.numericUpDownTestBulbDuration_ValueChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(67, 48);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(63, 13);
            this.label11.TabIndex = 17;
            this.label11.Text = "milliseconds";
            // 
            // buttonTestBulb
            // 
            this.buttonTestBulb.Location = new System.Drawing.Point(146, 43);
            this.buttonTestBulb.Name = "buttonTestBulb";
            this.buttonTestBulb.Size = new System.Drawing.Size(55, 23);
            this.buttonTestBulb.TabIndex = 2;
            this.buttonTestBulb.Text = "Test";
            this.toolTip.SetToolTip(this.buttonTestBulb, "Open shutter for test bulb duration");
            this.buttonTestBulb.UseVisualStyleBackColor = true;
            this.buttonTestBulb.Click += new System.EventHandler(this.buttonTestBulb_Click);
            // 
            // checkBoxUseOffset
            // 
            this.checkBoxUseOffset.AutoSize = true;
            this.checkBoxUseOffset.Location = new System.Drawing.Point(64, 18);
            this.checkBoxUseOffset.Name = "checkBoxUseOffset";
            this.checkBoxUseOffset.Size = new System.Drawing.Size(148, 17);
            this.checkBoxUseOffset.TabIndex = 14;
            this.checkBoxUseOffset.Text = "Use shutter lag calibration";
            this.toolTip.SetToolTip(this.checkBoxUseOffset, "Uncheck when calibrating a camera");
            this.checkBoxUseOffset.UseVisualStyleBackColor = true;
            this.checkBoxUseOffset.CheckedChanged += new System.EventHandler(this.checkBoxUseOffset_CheckedChanged);
            // 
            // checkBoxEnableBulbControl
            // 
            this.checkBoxEnableBulbControl.AutoSize = true;
            this.checkBoxEnableBulbControl.Location = new System.Drawing.Point(8, 18);
            this.checkBoxEnableBulbControl.Name = "checkBoxEnableBulbControl";
            this.checkBoxEnableBulbControl.Size = new System.Drawing.Size(59, 17);
            this.checkBoxEnableBulbControl.TabIndex = 0;
            this.checkBoxEnableBulbControl.Text = "Enable";
            this.toolTip.SetToolTip(this.checkBoxEnableBulbControl, "Enable TB3 bulb control");
            this.checkBoxEnableBulbControl.UseVisualStyleBackColor = true;
            this.checkBoxEnableBulbControl.CheckedChanged += new System.EventHandler(this.checkBoxEnableBulbControl_CheckedChanged);
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new System.Drawing.Point(157, 5);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(89, 13);
            this.labelVersion.TabIndex = 16;
            this.labelVersion.Text = "Version unknown";
            // 
            // groupBoxPanTilt
            // 
            this.groupBoxPanTilt.Controls.Add(this.buttonPanTiltSetting);
            this.groupBoxPanTilt.Controls.Add(this.buttonHome);
            this.groupBoxPanTilt.Controls.Add(this.buttonMoveDown);
            this.groupBoxPanTilt.Controls.Add(this.buttonMoveUp);
            this.groupBoxPanTilt.Controls.Add(this.buttonMoveRight);
            this.groupBoxPanTilt.Controls.Add(this.buttonMoveLeft);
            this.groupBoxPanTilt.Controls.Add(this.numericUpDownTestDegrees);
            this.groupBoxPanTilt.Controls.Add(this.label4);
            this.groupBoxPanTilt.Location = new System.Drawing.Point(4, 229);
            this.groupBoxPanTilt.Name = "groupBoxPanTilt";
            this.groupBoxPanTilt.Size = new System.Drawing.Size(307, 96);
            this.groupBoxPanTilt.TabIndex = 14;
            this.groupBoxPanTilt.TabStop = false;
            this.groupBoxPanTilt.Text = "Pan/Tilt";
            // 
            // buttonPanTiltSetting
            // 
            this.buttonPanTiltSetting.Location = new System.Drawing.Point(10, 66);
            this.buttonPanTiltSetting.Name = "buttonPanTiltSetting";
            this.buttonPanTiltSetting.Size = new System.Drawing.Size(73, 23);
            this.buttonPanTiltSetting.TabIndex = 5;
            this.buttonPanTiltSetting.Text = "Settings...";
            this.toolTip.SetToolTip(this.buttonPanTiltSetting, "Change directional settings and more");
            this.buttonPanTiltSetting.UseVisualStyleBackColor = true;
            this.buttonPanTiltSetting.Click += new System.EventHandler(this.buttonPanTiltSetting_Click);
            // 
            // buttonHome
            // 
            this.buttonHome.Location = new System.Drawing.Point(127, 41);
            this.buttonHome.Name = "buttonHome";
            this.buttonHome.Size = new System.Drawing.Size(76, 23);
            this.buttonHome.TabIndex = 3;
            this.buttonHome.Text = "Center";
            this.buttonHome.UseVisualStyleBackColor = true;
            this.buttonHome.Click += new System.EventHandler(this.buttonHome_Click);
            // 
            // buttonMoveDown
            // 
            this.buttonMoveDown.Location = new System.Drawing.Point(127, 65);
            this.buttonMoveDown.Name = "buttonMoveDown";
            this.buttonMoveDown.Size = new System.Drawing.Size(76, 23);
            this.buttonMoveDown.TabIndex = 6;
            this.buttonMoveDown.Text = "Tilt Down";
            this.toolTip.SetToolTip(this.buttonMoveDown, "Tilt down by step degrees");
            this.buttonMoveDown.UseVisualStyleBackColor = true;
            this.buttonMoveDown.Click += new System.EventHandler(this.buttonMoveDown_Click);
            // 
            // buttonMoveUp
            // 
            this.buttonMoveUp.Location = new System.Drawing.Point(127, 14);
            this.buttonMoveUp.Name = "buttonMoveUp";
            this.buttonMoveUp.Size = new System.Drawing.Size(76, 23);
            this.buttonMoveUp.TabIndex = 1;
            this.buttonMoveUp.Text = "Tilt Up";
            this.toolTip.SetToolTip(this.buttonMoveUp, "Tilt up by step degrees");
            this.buttonMoveUp.UseVisualStyleBackColor = true;
            this.buttonMoveUp.Click += new System.EventHandler(this.buttonMoveUp_Click);
            // 
            // buttonMoveRight
            // 
            this.buttonMoveRight.Location = new System.Drawing.Point(214, 41);
            this.buttonMoveRight.Name = "buttonMoveRight";
            this.buttonMoveRight.Size = new System.Drawing.Size(76, 23);
            this.buttonMoveRight.TabIndex = 4;
            this.buttonMoveRight.Text = "Pan Right";
            this.toolTip.SetToolTip(this.buttonMoveRight, "Pan right by step degrees");
            this.buttonMoveRight.UseVisualStyleBackColor = true;
            this.buttonMoveRight.Click += new System.EventHandler(this.buttonMoveRight_Click);
            // 
            // buttonMoveLeft
            // 
            this.buttonMoveLeft.Location = new System.Drawing.Point(59, 41);
            this.buttonMoveLeft.Name = "buttonMoveLeft";
            this.buttonMoveLeft.Size = new System.Drawing.Size(62, 23);
            this.buttonMoveLeft.TabIndex = 2;
            this.buttonMoveLeft.Text = "Pan Left";
            this.toolTip.SetToolTip(this.buttonMoveLeft, "Pan left by step degrees");
            this.buttonMoveLeft.UseVisualStyleBackColor = true;
            this.buttonMoveLeft.Click += new System.EventHandler(this.buttonMoveLeft_Click);
            // 
            // numericUpDownTestDegrees
            // 
            this.numericUpDownTestDegrees.Location = new System.Drawing.Point(45, 17);
            this.numericUpDownTestDegrees.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numericUpDownTestDegrees.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownTestDegrees.Name = "numericUpDownTestDegrees";
            this.numericUpDownTestDegrees.Size = new System.Drawing.Size(50, 20);
            this.numericUpDownTestDegrees.TabIndex = 2;
            this.numericUpDownTestDegrees.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownTestDegrees.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownTestDegrees.ValueChanged += new System.EventHandler(this.numericUpDownTestDegrees_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 19);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(36, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Step °";
            // 
            // groupBoxDebug
            // 
            this.groupBoxDebug.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxDebug.Controls.Add(this.buttonClear);
            this.groupBoxDebug.Controls.Add(this.buttonSendCommand);
            this.groupBoxDebug.Controls.Add(this.textBoxSerialRead);
            this.groupBoxDebug.Controls.Add(this.textBoxCommand);
            this.groupBoxDebug.Controls.Add(this.label2);
            this.groupBoxDebug.Location = new System.Drawing.Point(3, 382);
            this.groupBoxDebug.Name = "groupBoxDebug";
            this.groupBoxDebug.Size = new System.Drawing.Size(645, 196);
            this.groupBoxDebug.TabIndex = 13;
            this.groupBoxDebug.TabStop = false;
            this.groupBoxDebug.Text = "Debug";
            // 
            // buttonClear
            // 
            this.buttonClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClear.Location = new System.Drawing.Point(564, 15);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(75, 23);
            this.buttonClear.TabIndex = 2;
            this.buttonClear.Text = "Clear";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // buttonSendCommand
            // 
            this.buttonSendCommand.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSendCommand.Location = new System.Drawing.Point(508, 15);
            this.buttonSendCommand.Name = "buttonSendCommand";
            this.buttonSendCommand.Size = new System.Drawing.Size(50, 23);
            this.buttonSendCommand.TabIndex = 1;
            this.buttonSendCommand.Text = "Send";
            this.buttonSendCommand.UseVisualStyleBackColor = true;
            this.buttonSendCommand.Click += new System.EventHandler(this.buttonSendCommand_Click);
            // 
            // textBoxSerialRead
            // 
            this.textBoxSerialRead.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSerialRead.Location = new System.Drawing.Point(6, 44);
            this.textBoxSerialRead.Multiline = true;
            this.textBoxSerialRead.Name = "textBoxSerialRead";
            this.textBoxSerialRead.ReadOnly = true;
            this.textBoxSerialRead.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxSerialRead.Size = new System.Drawing.Size(633, 146);
            this.textBoxSerialRead.TabIndex = 12;
            // 
            // textBoxCommand
            // 
            this.textBoxCommand.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxCommand.Location = new System.Drawing.Point(67, 17);
            this.textBoxCommand.Name = "textBoxCommand";
            this.textBoxCommand.Size = new System.Drawing.Size(435, 20);
            this.textBoxCommand.TabIndex = 0;
            this.textBoxCommand.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxCommand_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Command";
            // 
            // groupBoxComPort
            // 
            this.groupBoxComPort.Controls.Add(this.radioButtonOpenDirectedPerception);
            this.groupBoxComPort.Controls.Add(this.radioButtonOpenEMotimoTB3);
            this.groupBoxComPort.Controls.Add(this.labelSpeed);
            this.groupBoxComPort.Controls.Add(this.label10);
            this.groupBoxComPort.Controls.Add(this.comboBoxBaudRate);
            this.groupBoxComPort.Controls.Add(this.labelSpeedMin);
            this.groupBoxComPort.Controls.Add(this.labelSpeedMax);
            this.groupBoxComPort.Controls.Add(this.labelPanTiltMaximum);
            this.groupBoxComPort.Controls.Add(this.buttonCalibrate);
            this.groupBoxComPort.Controls.Add(this.labelPanTiltMinimum);
            this.groupBoxComPort.Controls.Add(this.labelPanTiltResolution);
            this.groupBoxComPort.Controls.Add(this.buttonOpen);
            this.groupBoxComPort.Controls.Add(this.buttonClose);
            this.groupBoxComPort.Controls.Add(this.label1);
            this.groupBoxComPort.Controls.Add(this.labelComPort);
            this.groupBoxComPort.Controls.Add(this.comboBoxComPorts);
            this.groupBoxComPort.Controls.Add(this.labelPanTiltPosition);
            this.groupBoxComPort.Location = new System.Drawing.Point(4, 27);
            this.groupBoxComPort.Name = "groupBoxComPort";
            this.groupBoxComPort.Size = new System.Drawing.Size(307, 196);
            this.groupBoxComPort.TabIndex = 3;
            this.groupBoxComPort.TabStop = false;
            this.groupBoxComPort.Text = "USB Pan/Tilt Control Com Port";
            // 
            // radioButtonOpenDirectedPerception
            // 
            this.radioButtonOpenDirectedPerception.AutoSize = true;
            this.radioButtonOpenDirectedPerception.Location = new System.Drawing.Point(127, 40);
            this.radioButtonOpenDirectedPerception.Name = "radioButtonOpenDirectedPerception";
            this.radioButtonOpenDirectedPerception.Size = new System.Drawing.Size(144, 17);
            this.radioButtonOpenDirectedPerception.TabIndex = 19;
            this.radioButtonOpenDirectedPerception.TabStop = true;
            this.radioButtonOpenDirectedPerception.Text = "Directed Perception PTU";
            this.radioButtonOpenDirectedPerception.UseVisualStyleBackColor = true;
            this.radioButtonOpenDirectedPerception.CheckedChanged += new System.EventHandler(this.radioButtonOpenDirectedPerception_CheckedChanged);
            // 
            // radioButtonOpenEMotimoTB3
            // 
            this.radioButtonOpenEMotimoTB3.AutoSize = true;
            this.radioButtonOpenEMotimoTB3.Location = new System.Drawing.Point(11, 40);
            this.radioButtonOpenEMotimoTB3.Name = "radioButtonOpenEMotimoTB3";
            this.radioButtonOpenEMotimoTB3.Size = new System.Drawing.Size(88, 17);
            this.radioButtonOpenEMotimoTB3.TabIndex = 18;
            this.radioButtonOpenEMotimoTB3.TabStop = true;
            this.radioButtonOpenEMotimoTB3.Text = "eMotimo TB3";
            this.radioButtonOpenEMotimoTB3.UseVisualStyleBackColor = true;
            this.radioButtonOpenEMotimoTB3.CheckedChanged += new System.EventHandler(this.radioButtonOpenEMotimoTB3_CheckedChanged);
            // 
            // labelSpeed
            // 
            this.labelSpeed.AutoSize = true;
            this.labelSpeed.Location = new System.Drawing.Point(27, 146);
            this.labelSpeed.Name = "labelSpeed";
            this.labelSpeed.Size = new System.Drawing.Size(41, 13);
            this.labelSpeed.TabIndex = 17;
            this.labelSpeed.Text = "Speed:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(192, 16);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(32, 13);
            this.label10.TabIndex = 16;
            this.label10.Text = "Baud";
            // 
            // comboBoxBaudRate
            // 
            this.comboBoxBaudRate.FormattingEnabled = true;
            this.comboBoxBaudRate.Location = new System.Drawing.Point(230, 13);
            this.comboBoxBaudRate.Name = "comboBoxBaudRate";
            this.comboBoxBaudRate.Size = new System.Drawing.Size(59, 21);
            this.comboBoxBaudRate.TabIndex = 1;
            this.toolTip.SetToolTip(this.comboBoxBaudRate, "Emotimo 9600, Directed Perception 9600");
            this.comboBoxBaudRate.SelectedIndexChanged += new System.EventHandler(this.comboBoxBaudRate_SelectedIndexChanged);
            // 
            // labelSpeedMin
            // 
            this.labelSpeedMin.AutoSize = true;
            this.labelSpeedMin.Location = new System.Drawing.Point(8, 172);
            this.labelSpeedMin.Name = "labelSpeedMin";
            this.labelSpeedMin.Size = new System.Drawing.Size(60, 13);
            this.labelSpeedMin.TabIndex = 15;
            this.labelSpeedMin.Text = "Speed min:";
            // 
            // labelSpeedMax
            // 
            this.labelSpeedMax.AutoSize = true;
            this.labelSpeedMax.Location = new System.Drawing.Point(5, 159);
            this.labelSpeedMax.Name = "labelSpeedMax";
            this.labelSpeedMax.Size = new System.Drawing.Size(63, 13);
            this.labelSpeedMax.TabIndex = 14;
            this.labelSpeedMax.Text = "Speed max:";
            // 
            // labelPanTiltMaximum
            // 
            this.labelPanTiltMaximum.AutoSize = true;
            this.labelPanTiltMaximum.Location = new System.Drawing.Point(14, 119);
            this.labelPanTiltMaximum.Name = "labelPanTiltMaximum";
            this.labelPanTiltMaximum.Size = new System.Drawing.Size(54, 13);
            this.labelPanTiltMaximum.TabIndex = 13;
            this.labelPanTiltMaximum.Text = "Maximum:";
            // 
            // buttonCalibrate
            // 
            this.buttonCalibrate.Location = new System.Drawing.Point(98, 63);
            this.buttonCalibrate.Name = "buttonCalibrate";
            this.buttonCalibrate.Size = new System.Drawing.Size(105, 23);
            this.buttonCalibrate.TabIndex = 3;
            this.buttonCalibrate.Text = "Calibrate";
            this.toolTip.SetToolTip(this.buttonCalibrate, "Move the head to pan = 0, tilt = 0");
            this.buttonCalibrate.UseVisualStyleBackColor = true;
            this.buttonCalibrate.Click += new System.EventHandler(this.buttonCalibrate_Click);
            // 
            // labelPanTiltMinimum
            // 
            this.labelPanTiltMinimum.AutoSize = true;
            this.labelPanTiltMinimum.Location = new System.Drawing.Point(17, 133);
            this.labelPanTiltMinimum.Name = "labelPanTiltMinimum";
            this.labelPanTiltMinimum.Size = new System.Drawing.Size(51, 13);
            this.labelPanTiltMinimum.TabIndex = 12;
            this.labelPanTiltMinimum.Text = "Minimum:";
            // 
            // labelPanTiltResolution
            // 
            this.labelPanTiltResolution.AutoSize = true;
            this.labelPanTiltResolution.Location = new System.Drawing.Point(8, 106);
            this.labelPanTiltResolution.Name = "labelPanTiltResolution";
            this.labelPanTiltResolution.Size = new System.Drawing.Size(60, 13);
            this.labelPanTiltResolution.TabIndex = 11;
            this.labelPanTiltResolution.Text = "Resolution:";
            // 
            // buttonOpen
            // 
            this.buttonOpen.Location = new System.Drawing.Point(6, 63);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new System.Drawing.Size(61, 23);
            this.buttonOpen.TabIndex = 2;
            this.buttonOpen.Text = "Open";
            this.toolTip.SetToolTip(this.buttonOpen, "Open the USB serial connection");
            this.buttonOpen.UseVisualStyleBackColor = true;
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(232, 63);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(60, 23);
            this.buttonClose.TabIndex = 4;
            this.buttonClose.Text = "Close";
            this.toolTip.SetToolTip(this.buttonClose, "Close the USB serial connection");
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(95, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(26, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Port";
            // 
            // labelComPort
            // 
            this.labelComPort.AutoSize = true;
            this.labelComPort.Location = new System.Drawing.Point(6, 16);
            this.labelComPort.Name = "labelComPort";
            this.labelComPort.Size = new System.Drawing.Size(69, 13);
            this.labelComPort.TabIndex = 1;
            this.labelComPort.Text = "labelComPort";
            // 
            // comboBoxComPorts
            // 
            this.comboBoxComPorts.FormattingEnabled = true;
            this.comboBoxComPorts.Location = new System.Drawing.Point(127, 13);
            this.comboBoxComPorts.Name = "comboBoxComPorts";
            this.comboBoxComPorts.Size = new System.Drawing.Size(59, 21);
            this.comboBoxComPorts.TabIndex = 0;
            this.comboBoxComPorts.SelectedIndexChanged += new System.EventHandler(this.comboBoxComPorts_SelectedIndexChanged);
            // 
            // labelPanTiltPosition
            // 
            this.labelPanTiltPosition.AutoSize = true;
            this.labelPanTiltPosition.Location = new System.Drawing.Point(21, 93);
            this.labelPanTiltPosition.Name = "labelPanTiltPosition";
            this.labelPanTiltPosition.Size = new System.Drawing.Size(47, 13);
            this.labelPanTiltPosition.TabIndex = 0;
            this.labelPanTiltPosition.Text = "Position:";
            // 
            // checkBoxEnablePanTiltControl
            // 
            this.checkBoxEnablePanTiltControl.AutoSize = true;
            this.checkBoxEnablePanTiltControl.Location = new System.Drawing.Point(4, 4);
            this.checkBoxEnablePanTiltControl.Name = "checkBoxEnablePanTiltControl";
            this.checkBoxEnablePanTiltControl.Size = new System.Drawing.Size(136, 17);
            this.checkBoxEnablePanTiltControl.TabIndex = 0;
            this.checkBoxEnablePanTiltControl.Text = "Enable Pan/Tilt Control";
            this.checkBoxEnablePanTiltControl.UseVisualStyleBackColor = true;
            this.checkBoxEnablePanTiltControl.CheckedChanged += new System.EventHandler(this.checkBoxEnablePanTiltControl_CheckedChanged);
            // 
            // textBoxInfo
            // 
            this.textBoxInfo.Location = new System.Drawing.Point(4, 331);
            this.textBoxInfo.Multiline = true;
            this.textBoxInfo.Name = "textBoxInfo";
            this.textBoxInfo.ReadOnly = true;
            this.textBoxInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxInfo.Size = new System.Drawing.Size(307, 40);
            this.textBoxInfo.TabIndex = 6;
            // 
            // PanTiltOptionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "PanTiltOptionsControl";
            this.Size = new System.Drawing.Size(659, 581);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBoxAuxAxis.ResumeLayout(false);
            this.groupBoxAuxAxis.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAuxStepDistance)).EndInit();
            this.groupBoxAvControl.ResumeLayout(false);
            this.groupBoxAvControl.PerformLayout();
            this.groupBoxBulbControl.ResumeLayout(false);
            this.groupBoxBulbControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTestBulbDuration)).EndInit();
            this.groupBoxPanTilt.ResumeLayout(false);
            this.groupBoxPanTilt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTestDegrees)).EndInit();
            this.groupBoxDebug.ResumeLayout(false);
            this.groupBoxDebug.PerformLayout();
            this.groupBoxComPort.ResumeLayout(false);
            this.groupBoxComPort.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The pan/tilt options shown and edited by this control.
        /// </summary>
        public PellaTo.PanTiltOptions Options
        {
            get
            {
                this.pfOptions.OnError -= new PellaTo.PanTiltOptions.MessageHandler(this.handlePanTiltError1);
                this.pfOptions.OnResponseReceived -= new PellaTo.PanTiltOptions.MessageHandler(this.handlePanTiltResponse);
                this.pfOptions.OnResponseReceived -= new PellaTo.PanTiltOptions.MessageHandler(this.handlePanTiltResponse3);
                this.pfOptions.OnPositionChanged -= new PellaTo.PanTiltOptions.NotificationHandler(this.handlePanTiltPosition);
                this.pfOptions.OnResolutionChanged -= new PellaTo.PanTiltOptions.NotificationHandler(this.handlePanTiltResolution);
                this.pfOptions.OnLimitsChanged -= new PellaTo.PanTiltOptions.NotificationHandler(this.handlePanTiltLimits);
                this.pfOptions.OnQueryAllCompleted -= new PellaTo.PanTiltOptions.NotificationHandler(this.handlePanTiltConnected);
                this.pfOptions.OnZPositionChanged -= new PellaTo.PanTiltOptions.NotificationHandler(this.handleZPosition);
                this.pfOptions.OnZPositionChanged -= new PellaTo.PanTiltOptions.NotificationHandler(this.handlePanTiltPosition);
                this.pfOptions.OnConnectionChanged -= new PellaTo.PanTiltOptions.MessageHandler(this.handlePanTiltConnectionChanged);
                this.pfOptions.OnTB3VersionReceived -= new PellaTo.PanTiltOptions.MessageHandler(this.handlePanTiltVersion);
                this.pfOptions.OnTB3StatusChanged -= new PellaTo.PanTiltOptions.MessageHandler(this.handlePanTiltStatus);
                return this.pfOptions;
            }
            set
            {
                this.pfOptions = value;
                this.enumeratePanTiltPorts();

                this.pfOptions.OnError += new PellaTo.PanTiltOptions.MessageHandler(this.handlePanTiltError1);
                this.pfOptions.OnResponseReceived += new PellaTo.PanTiltOptions.MessageHandler(this.handlePanTiltResponse);
                this.pfOptions.OnResponseReceived += new PellaTo.PanTiltOptions.MessageHandler(this.handlePanTiltResponse3);
                this.pfOptions.OnPositionChanged += new PellaTo.PanTiltOptions.NotificationHandler(this.handlePanTiltPosition);
                this.pfOptions.OnResolutionChanged += new PellaTo.PanTiltOptions.NotificationHandler(this.handlePanTiltResolution);
                this.pfOptions.OnLimitsChanged += new PellaTo.PanTiltOptions.NotificationHandler(this.handlePanTiltLimits);
                this.pfOptions.OnQueryAllCompleted += new PellaTo.PanTiltOptions.NotificationHandler(this.handlePanTiltConnected);
                this.pfOptions.OnZPositionChanged += new PellaTo.PanTiltOptions.NotificationHandler(this.handleZPosition);
                this.pfOptions.OnZPositionChanged += new PellaTo.PanTiltOptions.NotificationHandler(this.handlePanTiltPosition);
                this.pfOptions.OnConnectionChanged += new PellaTo.PanTiltOptions.MessageHandler(this.handlePanTiltConnectionChanged);
                this.pfOptions.OnTB3VersionReceived += new PellaTo.PanTiltOptions.MessageHandler(this.handlePanTiltVersion);
                this.pfOptions.OnTB3StatusChanged += new PellaTo.PanTiltOptions.MessageHandler(this.handlePanTiltStatus);
                this.pfOptions.HandlersAdded = true;

                this.comboBoxBaudRate.Items.Clear();
                this.comboBoxBaudRate.Items.Add("2400");
                this.comboBoxBaudRate.Items.Add("4800");
                this.comboBoxBaudRate.Items.Add("9600");
                this.comboBoxBaudRate.Items.Add("19200");
                this.comboBoxBaudRate.Items.Add("38400");
                this.comboBoxBaudRate.Items.Add("57600");
                this.comboBoxBaudRate.Items.Add("115200");
                this.updateEnablePanTiltControl();
            }

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox checkBoxEnablePanTiltControl;
        private System.Windows.Forms.GroupBox groupBoxComPort;
        private System.Windows.Forms.Button buttonHome;
        private System.Windows.Forms.Button buttonMoveDown;
        private System.Windows.Forms.Button buttonMoveUp;
        private System.Windows.Forms.TextBox textBoxCommand;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelPanTiltMaximum;
        private System.Windows.Forms.Button buttonCalibrate;
        private System.Windows.Forms.Label labelPanTiltMinimum;
        private System.Windows.Forms.Label labelPanTiltResolution;
        private System.Windows.Forms.Button buttonOpen;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelComPort;
        private System.Windows.Forms.ComboBox comboBoxComPorts;
        private System.Windows.Forms.Button buttonMoveRight;
        private System.Windows.Forms.Button buttonMoveLeft;
        private System.Windows.Forms.NumericUpDown numericUpDownTestDegrees;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labelPanTiltPosition;
        private System.Windows.Forms.Button buttonSendCommand;
        private System.Windows.Forms.TextBox textBoxSerialRead;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.GroupBox groupBoxDebug;
        private System.Windows.Forms.Label labelSpeedMin;
        private System.Windows.Forms.Label labelSpeedMax;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox comboBoxBaudRate;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.GroupBox groupBoxPanTilt;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.GroupBox groupBoxBulbControl;
        private System.Windows.Forms.CheckBox checkBoxUseOffset;
        private System.Windows.Forms.CheckBox checkBoxEnableBulbControl;
        private System.Windows.Forms.Button buttonTestBulb;
        private System.Windows.Forms.NumericUpDown numericUpDownTestBulbDuration;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBoxBulbResponse;
        private System.Windows.Forms.GroupBox groupBoxAvControl;
        private System.Windows.Forms.Button buttonAvAdjust;
        private System.Windows.Forms.Label labelFStop;
        private System.Windows.Forms.Button buttonfmax;
        private System.Windows.Forms.GroupBox groupBoxAuxAxis;
        private System.Windows.Forms.Button buttonPanTiltSetting;
        private System.Windows.Forms.CheckBox checkBoxDoAvControl;
        private System.Windows.Forms.Label labelStepper;
        private System.Windows.Forms.Label labelSpeed;
        private System.Windows.Forms.TextBox textBoxInfo;
        private System.Windows.Forms.Button buttonfmin;
        private System.Windows.Forms.Button buttonChooseStepper;
        private System.Windows.Forms.Button buttonChooseLens;
        private System.Windows.Forms.Button buttonMinusOneStop;
        private System.Windows.Forms.Button buttonPlusOneStop;
        private System.Windows.Forms.Label labelAuxStepper;
        private System.Windows.Forms.RadioButton radioButtonOpenDirectedPerception;
        private System.Windows.Forms.RadioButton radioButtonOpenEMotimoTB3;
        private System.Windows.Forms.Button buttonAuxStepRight;
        private System.Windows.Forms.NumericUpDown numericUpDownAuxStepDistance;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonAuxHome;
        private System.Windows.Forms.Button buttonAuxStepLeft;
        private System.Windows.Forms.CheckBox checkBoxReverseAux;
        private System.Windows.Forms.Button buttonChooseAuxStepper;
        private System.Windows.Forms.CheckBox checkBoxAuxEnable;
        private System.Windows.Forms.Label labelAuxPosition;
    }
}
