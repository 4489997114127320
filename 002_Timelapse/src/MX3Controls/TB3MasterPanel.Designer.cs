namespace MX3Controls
{
    partial class TB3MasterPanel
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
            this.labelPosition = new System.Windows.Forms.Label();
            this.buttonHome = new System.Windows.Forms.Button();
            this.buttonSetStart = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonOpen = new System.Windows.Forms.Button();
            this.buttonSaveSettings = new System.Windows.Forms.Button();
            this.buttonLoadSettings = new System.Windows.Forms.Button();
            this.groupBoxStatus = new System.Windows.Forms.GroupBox();
            this.buttonReverse = new System.Windows.Forms.Button();
            this.checkBoxReverseOrder = new System.Windows.Forms.CheckBox();
            this.buttonStartStop = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDownAux2 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTilt2 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownPan2 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownAux1 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTilt1 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownPan1 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownAux0 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTilt0 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownPan0 = new System.Windows.Forms.NumericUpDown();
            this.checkBoxThreePoint = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.labelMovingShots = new System.Windows.Forms.Label();
            this.labelShotsFired = new System.Windows.Forms.Label();
            this.numericUpDownMovingShots = new System.Windows.Forms.NumericUpDown();
            this.labelMaster = new System.Windows.Forms.Label();
            this.numericUpDownLeadOut = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTB3Interval = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDownStaticTime = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownRamp = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownLeadIn = new System.Windows.Forms.NumericUpDown();
            this.buttonReadMX3 = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.groupBoxStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAux2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTilt2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPan2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAux1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTilt1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPan1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAux0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTilt0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPan0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMovingShots)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLeadOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTB3Interval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStaticTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRamp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLeadIn)).BeginInit();
            this.SuspendLayout();
            //
            // panel1
            //
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.labelPosition);
            this.panel1.Controls.Add(this.buttonHome);
            this.panel1.Controls.Add(this.buttonSetStart);
            this.panel1.Controls.Add(this.buttonClose);
            this.panel1.Controls.Add(this.buttonOpen);
            this.panel1.Controls.Add(this.buttonSaveSettings);
            this.panel1.Controls.Add(this.buttonLoadSettings);
            this.panel1.Controls.Add(this.groupBoxStatus);
            this.panel1.Controls.Add(this.buttonReadMX3);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(311, 270);
            this.panel1.TabIndex = 0;
            this.panel1.MouseEnter += new System.EventHandler(this.panel1_MouseEnter);
            //
            // labelPosition
            //
            this.labelPosition.AutoSize = true;
            this.labelPosition.Location = new System.Drawing.Point(82, 248);
            this.labelPosition.Name = "labelPosition";
            this.labelPosition.Size = new System.Drawing.Size(16, 13);
            this.labelPosition.TabIndex = 35;
            this.labelPosition.Text = "...";
            //
            // buttonHome
            //
            this.buttonHome.Location = new System.Drawing.Point(192, 243);
            this.buttonHome.Name = "buttonHome";
            this.buttonHome.Size = new System.Drawing.Size(91, 23);
            this.buttonHome.TabIndex = 6;
            this.buttonHome.Text = "Move to start pt";
            this.toolTip1.SetToolTip(this.buttonHome, "Automatic move to the start position");
            this.buttonHome.UseVisualStyleBackColor = true;
            this.buttonHome.Click += new System.EventHandler(this.buttonHome_Click);
            //
            // buttonSetStart
            //
            this.buttonSetStart.Location = new System.Drawing.Point(5, 243);
            this.buttonSetStart.Name = "buttonSetStart";
            this.buttonSetStart.Size = new System.Drawing.Size(75, 23);
            this.buttonSetStart.TabIndex = 5;
            this.buttonSetStart.Text = "Set start pt";
            this.toolTip1.SetToolTip(this.buttonSetStart, "Use joystick to set the start position");
            this.buttonSetStart.UseVisualStyleBackColor = true;
            this.buttonSetStart.Click += new System.EventHandler(this.buttonSetStart_Click);
            //
            // buttonClose
            //
            this.buttonClose.Location = new System.Drawing.Point(236, 214);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(47, 23);
            this.buttonClose.TabIndex = 4;
            this.buttonClose.Text = "Close";
            this.toolTip1.SetToolTip(this.buttonClose, "Open/Close connection");
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            //
            // buttonOpen
            //
            this.buttonOpen.Location = new System.Drawing.Point(5, 214);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new System.Drawing.Size(47, 23);
            this.buttonOpen.TabIndex = 0;
            this.buttonOpen.Text = "Open";
            this.toolTip1.SetToolTip(this.buttonOpen, "Open/Close connection");
            this.buttonOpen.UseVisualStyleBackColor = true;
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            //
            // buttonSaveSettings
            //
            this.buttonSaveSettings.Location = new System.Drawing.Point(176, 214);
            this.buttonSaveSettings.Name = "buttonSaveSettings";
            this.buttonSaveSettings.Size = new System.Drawing.Size(49, 23);
            this.buttonSaveSettings.TabIndex = 3;
            this.buttonSaveSettings.Text = "Save";
            this.toolTip1.SetToolTip(this.buttonSaveSettings, "Save settings in the current project file");
            this.buttonSaveSettings.UseVisualStyleBackColor = true;
            this.buttonSaveSettings.Click += new System.EventHandler(this.buttonSaveSettings_Click);
            //
            // buttonLoadSettings
            //
            this.buttonLoadSettings.Location = new System.Drawing.Point(116, 214);
            this.buttonLoadSettings.Name = "buttonLoadSettings";
            this.buttonLoadSettings.Size = new System.Drawing.Size(50, 23);
            this.buttonLoadSettings.TabIndex = 2;
            this.buttonLoadSettings.Text = "Load";
            this.toolTip1.SetToolTip(this.buttonLoadSettings, "Load settings from current project file into the TB3");
            this.buttonLoadSettings.UseVisualStyleBackColor = true;
            this.buttonLoadSettings.Click += new System.EventHandler(this.buttonLoadSettings_Click);
            //
            // groupBoxStatus
            //
            this.groupBoxStatus.Controls.Add(this.buttonReverse);
            this.groupBoxStatus.Controls.Add(this.checkBoxReverseOrder);
            this.groupBoxStatus.Controls.Add(this.buttonStartStop);
            this.groupBoxStatus.Controls.Add(this.label6);
            this.groupBoxStatus.Controls.Add(this.label4);
            this.groupBoxStatus.Controls.Add(this.label2);
            this.groupBoxStatus.Controls.Add(this.numericUpDownAux2);
            this.groupBoxStatus.Controls.Add(this.numericUpDownTilt2);
            this.groupBoxStatus.Controls.Add(this.numericUpDownPan2);
            this.groupBoxStatus.Controls.Add(this.numericUpDownAux1);
            this.groupBoxStatus.Controls.Add(this.numericUpDownTilt1);
            this.groupBoxStatus.Controls.Add(this.numericUpDownPan1);
            this.groupBoxStatus.Controls.Add(this.numericUpDownAux0);
            this.groupBoxStatus.Controls.Add(this.numericUpDownTilt0);
            this.groupBoxStatus.Controls.Add(this.numericUpDownPan0);
            this.groupBoxStatus.Controls.Add(this.checkBoxThreePoint);
            this.groupBoxStatus.Controls.Add(this.label3);
            this.groupBoxStatus.Controls.Add(this.label5);
            this.groupBoxStatus.Controls.Add(this.labelMovingShots);
            this.groupBoxStatus.Controls.Add(this.labelShotsFired);
            this.groupBoxStatus.Controls.Add(this.numericUpDownMovingShots);
            this.groupBoxStatus.Controls.Add(this.labelMaster);
            this.groupBoxStatus.Controls.Add(this.numericUpDownLeadOut);
            this.groupBoxStatus.Controls.Add(this.numericUpDownTB3Interval);
            this.groupBoxStatus.Controls.Add(this.label1);
            this.groupBoxStatus.Controls.Add(this.numericUpDownStaticTime);
            this.groupBoxStatus.Controls.Add(this.numericUpDownRamp);
            this.groupBoxStatus.Controls.Add(this.numericUpDownLeadIn);
            this.groupBoxStatus.Location = new System.Drawing.Point(1, 1);
            this.groupBoxStatus.Name = "groupBoxStatus";
            this.groupBoxStatus.Size = new System.Drawing.Size(282, 207);
            this.groupBoxStatus.TabIndex = 18;
            this.groupBoxStatus.TabStop = false;
            this.groupBoxStatus.Text = "TB3 Settings";
            //
            // buttonReverse
            //
            this.buttonReverse.Location = new System.Drawing.Point(215, 14);
            this.buttonReverse.Name = "buttonReverse";
            this.buttonReverse.Size = new System.Drawing.Size(62, 23);
            this.buttonReverse.TabIndex = 3;
            this.buttonReverse.Text = "Reverse";
            this.buttonReverse.UseVisualStyleBackColor = true;
            this.buttonReverse.Click += new System.EventHandler(this.buttonReverse_Click);
            //
            // checkBoxReverseOrder
            //
            this.checkBoxReverseOrder.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxReverseOrder.AutoSize = true;
            this.checkBoxReverseOrder.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
            this.checkBoxReverseOrder.Location = new System.Drawing.Point(235, 51);
            this.checkBoxReverseOrder.Name = "checkBoxReverseOrder";
            this.checkBoxReverseOrder.Size = new System.Drawing.Size(26, 23);
            this.checkBoxReverseOrder.TabIndex = 5;
            this.checkBoxReverseOrder.Text = "...";
            this.toolTip1.SetToolTip(this.checkBoxReverseOrder, "Two or three point move");
            this.checkBoxReverseOrder.UseVisualStyleBackColor = true;
            this.checkBoxReverseOrder.CheckedChanged += new System.EventHandler(this.checkBoxReverseOrder_CheckedChanged);
            //
            // buttonStartStop
            //
            this.buttonStartStop.Location = new System.Drawing.Point(41, 14);
            this.buttonStartStop.Name = "buttonStartStop";
            this.buttonStartStop.Size = new System.Drawing.Size(47, 23);
            this.buttonStartStop.TabIndex = 0;
            this.buttonStartStop.Text = "Start";
            this.toolTip1.SetToolTip(this.buttonStartStop, "Start/stop timelapse");
            this.buttonStartStop.UseVisualStyleBackColor = true;
            this.buttonStartStop.Click += new System.EventHandler(this.button3_Click);
            //
            // label6
            //
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(5, 174);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(38, 13);
            this.label6.TabIndex = 49;
            this.label6.Text = "End pt";
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 148);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(36, 13);
            this.label4.TabIndex = 48;
            this.label4.Text = "Mid pt";
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 122);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 13);
            this.label2.TabIndex = 47;
            this.label2.Text = "Start pt";
            //
            // numericUpDownAux2
            //
            this.numericUpDownAux2.DecimalPlaces = 2;
            this.numericUpDownAux2.Location = new System.Drawing.Point(191, 172);
            this.numericUpDownAux2.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            65536});
            this.numericUpDownAux2.Minimum = new decimal(new int[] {
            9999,
            0,
            0,
            -2147418112});
            this.numericUpDownAux2.Name = "numericUpDownAux2";
            this.numericUpDownAux2.Size = new System.Drawing.Size(63, 20);
            this.numericUpDownAux2.TabIndex = 18;
            this.numericUpDownAux2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDownAux2, "End point aux position");
            this.numericUpDownAux2.ValueChanged += new System.EventHandler(this.numericUpDownPan0_ValueChanged);
            //
            // numericUpDownTilt2
            //
            this.numericUpDownTilt2.DecimalPlaces = 2;
            this.numericUpDownTilt2.Location = new System.Drawing.Point(122, 172);
            this.numericUpDownTilt2.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            65536});
            this.numericUpDownTilt2.Minimum = new decimal(new int[] {
            9999,
            0,
            0,
            -2147418112});
            this.numericUpDownTilt2.Name = "numericUpDownTilt2";
            this.numericUpDownTilt2.Size = new System.Drawing.Size(63, 20);
            this.numericUpDownTilt2.TabIndex = 17;
            this.numericUpDownTilt2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDownTilt2, "End point tilt position in degrees");
            this.numericUpDownTilt2.ValueChanged += new System.EventHandler(this.numericUpDownPan0_ValueChanged);
            //
            // numericUpDownPan2
            //
            this.numericUpDownPan2.DecimalPlaces = 2;
            this.numericUpDownPan2.Location = new System.Drawing.Point(53, 172);
            this.numericUpDownPan2.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            65536});
            this.numericUpDownPan2.Minimum = new decimal(new int[] {
            9999,
            0,
            0,
            -2147418112});
            this.numericUpDownPan2.Name = "numericUpDownPan2";
            this.numericUpDownPan2.Size = new System.Drawing.Size(63, 20);
            this.numericUpDownPan2.TabIndex = 16;
            this.numericUpDownPan2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDownPan2, "End point pan position in degrees");
            this.numericUpDownPan2.ValueChanged += new System.EventHandler(this.numericUpDownPan0_ValueChanged);
            //
            // numericUpDownAux1
            //
            this.numericUpDownAux1.DecimalPlaces = 2;
            this.numericUpDownAux1.Location = new System.Drawing.Point(191, 146);
            this.numericUpDownAux1.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            65536});
            this.numericUpDownAux1.Minimum = new decimal(new int[] {
            99999,
            0,
            0,
            -2147418112});
            this.numericUpDownAux1.Name = "numericUpDownAux1";
            this.numericUpDownAux1.Size = new System.Drawing.Size(63, 20);
            this.numericUpDownAux1.TabIndex = 15;
            this.numericUpDownAux1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDownAux1, "Mid point aux position");
            this.numericUpDownAux1.ValueChanged += new System.EventHandler(this.numericUpDownPan0_ValueChanged);
            //
            // numericUpDownTilt1
            //
            this.numericUpDownTilt1.DecimalPlaces = 2;
            this.numericUpDownTilt1.Location = new System.Drawing.Point(122, 146);
            this.numericUpDownTilt1.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            65536});
            this.numericUpDownTilt1.Minimum = new decimal(new int[] {
            9999,
            0,
            0,
            -2147418112});
            this.numericUpDownTilt1.Name = "numericUpDownTilt1";
            this.numericUpDownTilt1.Size = new System.Drawing.Size(63, 20);
            this.numericUpDownTilt1.TabIndex = 14;
            this.numericUpDownTilt1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDownTilt1, "Mid point tilt position in degres");
            this.numericUpDownTilt1.ValueChanged += new System.EventHandler(this.numericUpDownPan0_ValueChanged);
            //
            // numericUpDownPan1
            //
            this.numericUpDownPan1.DecimalPlaces = 2;
            this.numericUpDownPan1.Location = new System.Drawing.Point(53, 146);
            this.numericUpDownPan1.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            65536});
            this.numericUpDownPan1.Minimum = new decimal(new int[] {
            9999,
            0,
            0,
            -2147418112});
            this.numericUpDownPan1.Name = "numericUpDownPan1";
            this.numericUpDownPan1.Size = new System.Drawing.Size(63, 20);
            this.numericUpDownPan1.TabIndex = 13;
            this.numericUpDownPan1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDownPan1, "Mid point pan position in degres");
            this.numericUpDownPan1.ValueChanged += new System.EventHandler(this.numericUpDownPan0_ValueChanged);
            //
            // numericUpDownAux0
            //
            this.numericUpDownAux0.DecimalPlaces = 2;
            this.numericUpDownAux0.Location = new System.Drawing.Point(191, 120);
            this.numericUpDownAux0.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownAux0.Name = "numericUpDownAux0";
            this.numericUpDownAux0.Size = new System.Drawing.Size(63, 20);
            this.numericUpDownAux0.TabIndex = 12;
            this.numericUpDownAux0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDownAux0, "Starting aux position, always 0");
            this.numericUpDownAux0.ValueChanged += new System.EventHandler(this.numericUpDownPan0_ValueChanged);
            //
            // numericUpDownTilt0
            //
            this.numericUpDownTilt0.DecimalPlaces = 2;
            this.numericUpDownTilt0.Location = new System.Drawing.Point(122, 120);
            this.numericUpDownTilt0.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownTilt0.Name = "numericUpDownTilt0";
            this.numericUpDownTilt0.Size = new System.Drawing.Size(63, 20);
            this.numericUpDownTilt0.TabIndex = 11;
            this.numericUpDownTilt0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDownTilt0, "Starting tilt position, always 0 degrees");
            this.numericUpDownTilt0.ValueChanged += new System.EventHandler(this.numericUpDownPan0_ValueChanged);
            //
            // numericUpDownPan0
            //
            this.numericUpDownPan0.DecimalPlaces = 2;
            this.numericUpDownPan0.Location = new System.Drawing.Point(53, 120);
            this.numericUpDownPan0.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownPan0.Name = "numericUpDownPan0";
            this.numericUpDownPan0.Size = new System.Drawing.Size(63, 20);
            this.numericUpDownPan0.TabIndex = 10;
            this.numericUpDownPan0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDownPan0, "Starting pan position, always 0 degrees");
            this.numericUpDownPan0.ValueChanged += new System.EventHandler(this.numericUpDownPan0_ValueChanged);
            //
            // checkBoxThreePoint
            //
            this.checkBoxThreePoint.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxThreePoint.AutoSize = true;
            this.checkBoxThreePoint.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
            this.checkBoxThreePoint.Location = new System.Drawing.Point(179, 14);
            this.checkBoxThreePoint.Name = "checkBoxThreePoint";
            this.checkBoxThreePoint.Size = new System.Drawing.Size(26, 23);
            this.checkBoxThreePoint.TabIndex = 2;
            this.checkBoxThreePoint.Text = "...";
            this.toolTip1.SetToolTip(this.checkBoxThreePoint, "Two or three point move");
            this.checkBoxThreePoint.UseVisualStyleBackColor = true;
            this.checkBoxThreePoint.CheckedChanged += new System.EventHandler(this.checkBoxThreePoint_CheckedChanged);
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(75, 104);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(160, 13);
            this.label3.TabIndex = 36;
            this.label3.Text = "Pan                Tilt                  Aux";
            //
            // label5
            //
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 61);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(228, 13);
            this.label5.TabIndex = 35;
            this.label5.Text = "Static Time    Ramp      Lead In          Lead Out";
            //
            // labelMovingShots
            //
            this.labelMovingShots.AutoSize = true;
            this.labelMovingShots.Location = new System.Drawing.Point(9, 40);
            this.labelMovingShots.Name = "labelMovingShots";
            this.labelMovingShots.Size = new System.Drawing.Size(70, 13);
            this.labelMovingShots.TabIndex = 19;
            this.labelMovingShots.Text = "Moving shots";
            //
            // labelShotsFired
            //
            this.labelShotsFired.AutoSize = true;
            this.labelShotsFired.Location = new System.Drawing.Point(165, 40);
            this.labelShotsFired.Name = "labelShotsFired";
            this.labelShotsFired.Size = new System.Drawing.Size(16, 13);
            this.labelShotsFired.TabIndex = 34;
            this.labelShotsFired.Text = "...";
            //
            // numericUpDownMovingShots
            //
            this.numericUpDownMovingShots.Location = new System.Drawing.Point(94, 38);
            this.numericUpDownMovingShots.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numericUpDownMovingShots.Name = "numericUpDownMovingShots";
            this.numericUpDownMovingShots.Size = new System.Drawing.Size(63, 20);
            this.numericUpDownMovingShots.TabIndex = 4;
            this.numericUpDownMovingShots.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDownMovingShots, "Maximum steps");
            this.numericUpDownMovingShots.Value = new decimal(new int[] {
            9990,
            0,
            0,
            65536});
            this.numericUpDownMovingShots.ValueChanged += new System.EventHandler(this.numericUpDownMovingShots_ValueChanged);
            //
            // labelMaster
            //
            this.labelMaster.AutoSize = true;
            this.labelMaster.Location = new System.Drawing.Point(9, 18);
            this.labelMaster.Name = "labelMaster";
            this.labelMaster.Size = new System.Drawing.Size(27, 13);
            this.labelMaster.TabIndex = 2;
            this.labelMaster.Text = "Run";
            //
            // numericUpDownLeadOut
            //
            this.numericUpDownLeadOut.Location = new System.Drawing.Point(187, 77);
            this.numericUpDownLeadOut.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numericUpDownLeadOut.Name = "numericUpDownLeadOut";
            this.numericUpDownLeadOut.Size = new System.Drawing.Size(58, 20);
            this.numericUpDownLeadOut.TabIndex = 9;
            this.numericUpDownLeadOut.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDownLeadOut, "Lead out shots");
            this.numericUpDownLeadOut.ValueChanged += new System.EventHandler(this.numericUpDownLeadOut_ValueChanged);
            //
            // numericUpDownTB3Interval
            //
            this.numericUpDownTB3Interval.DecimalPlaces = 1;
            this.numericUpDownTB3Interval.Location = new System.Drawing.Point(94, 16);
            this.numericUpDownTB3Interval.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numericUpDownTB3Interval.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.numericUpDownTB3Interval.Name = "numericUpDownTB3Interval";
            this.numericUpDownTB3Interval.Size = new System.Drawing.Size(63, 20);
            this.numericUpDownTB3Interval.TabIndex = 1;
            this.numericUpDownTB3Interval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDownTB3Interval, "Interval in seconds");
            this.numericUpDownTB3Interval.Value = new decimal(new int[] {
            9990,
            0,
            0,
            65536});
            this.numericUpDownTB3Interval.ValueChanged += new System.EventHandler(this.numericUpDownTB3Interval_ValueChanged);
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(157, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "sec";
            //
            // numericUpDownStaticTime
            //
            this.numericUpDownStaticTime.DecimalPlaces = 1;
            this.numericUpDownStaticTime.Location = new System.Drawing.Point(8, 77);
            this.numericUpDownStaticTime.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            65536});
            this.numericUpDownStaticTime.Name = "numericUpDownStaticTime";
            this.numericUpDownStaticTime.Size = new System.Drawing.Size(63, 20);
            this.numericUpDownStaticTime.TabIndex = 6;
            this.numericUpDownStaticTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDownStaticTime, "Static time in seconds");
            this.numericUpDownStaticTime.ValueChanged += new System.EventHandler(this.numericUpDownStaticTime_ValueChanged);
            //
            // numericUpDownRamp
            //
            this.numericUpDownRamp.Location = new System.Drawing.Point(77, 77);
            this.numericUpDownRamp.Maximum = new decimal(new int[] {
            80,
            0,
            0,
            0});
            this.numericUpDownRamp.Name = "numericUpDownRamp";
            this.numericUpDownRamp.Size = new System.Drawing.Size(40, 20);
            this.numericUpDownRamp.TabIndex = 7;
            this.numericUpDownRamp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDownRamp, "Ramp in/out shots");
            this.numericUpDownRamp.ValueChanged += new System.EventHandler(this.numericUpDownRamp_ValueChanged);
            //
            // numericUpDownLeadIn
            //
            this.numericUpDownLeadIn.Location = new System.Drawing.Point(123, 77);
            this.numericUpDownLeadIn.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numericUpDownLeadIn.Name = "numericUpDownLeadIn";
            this.numericUpDownLeadIn.Size = new System.Drawing.Size(58, 20);
            this.numericUpDownLeadIn.TabIndex = 8;
            this.numericUpDownLeadIn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDownLeadIn, "Lead in shots");
            this.numericUpDownLeadIn.ValueChanged += new System.EventHandler(this.numericUpDownLeadIn_ValueChanged);
            //
            // buttonReadMX3
            //
            this.buttonReadMX3.Location = new System.Drawing.Point(64, 214);
            this.buttonReadMX3.Name = "buttonReadMX3";
            this.buttonReadMX3.Size = new System.Drawing.Size(41, 23);
            this.buttonReadMX3.TabIndex = 1;
            this.buttonReadMX3.Text = "Read";
            this.toolTip1.SetToolTip(this.buttonReadMX3, "Read current settings from the TB3");
            this.buttonReadMX3.UseVisualStyleBackColor = true;
            this.buttonReadMX3.Click += new System.EventHandler(this.buttonReadMX3_Click);
            //
            // TB3MasterPanel
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panel1);
            this.Name = "TB3MasterPanel";
            this.Size = new System.Drawing.Size(436, 307);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBoxStatus.ResumeLayout(false);
            this.groupBoxStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAux2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTilt2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPan2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAux1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTilt1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPan1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAux0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTilt0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPan0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMovingShots)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLeadOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTB3Interval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStaticTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRamp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLeadIn)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonSaveSettings;
        private System.Windows.Forms.Button buttonLoadSettings;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label labelMaster;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericUpDownStaticTime;
        private System.Windows.Forms.NumericUpDown numericUpDownRamp;
        private System.Windows.Forms.NumericUpDown numericUpDownLeadIn;
        private System.Windows.Forms.NumericUpDown numericUpDownLeadOut;
        private System.Windows.Forms.NumericUpDown numericUpDownTB3Interval;
        private System.Windows.Forms.GroupBox groupBoxStatus;
        private System.Windows.Forms.Button buttonReverse;
        private System.Windows.Forms.CheckBox checkBoxReverseOrder;
        private System.Windows.Forms.Button buttonStartStop;
        private System.Windows.Forms.NumericUpDown numericUpDownAux2;
        private System.Windows.Forms.NumericUpDown numericUpDownTilt2;
        private System.Windows.Forms.NumericUpDown numericUpDownPan2;
        private System.Windows.Forms.NumericUpDown numericUpDownAux1;
        private System.Windows.Forms.NumericUpDown numericUpDownTilt1;
        private System.Windows.Forms.NumericUpDown numericUpDownPan1;
        private System.Windows.Forms.NumericUpDown numericUpDownAux0;
        private System.Windows.Forms.NumericUpDown numericUpDownTilt0;
        private System.Windows.Forms.NumericUpDown numericUpDownPan0;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonOpen;
        private System.Windows.Forms.Label labelMovingShots;
        private System.Windows.Forms.NumericUpDown numericUpDownMovingShots;
        private System.Windows.Forms.Label labelShotsFired;
        private System.Windows.Forms.Button buttonReadMX3;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.CheckBox checkBoxThreePoint;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button buttonSetStart;
        private System.Windows.Forms.Label labelPosition;
        private System.Windows.Forms.Button buttonHome;

    }
}
