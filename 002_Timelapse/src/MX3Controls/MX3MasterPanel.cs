/*
 * A WinForms panel that mirrors a motion-control unit's state, read through a PellaTo.DollyOptions
 * object, into its controls, and sends the user's edits back through that object's MX3Set calls.
 * Callers set parentForm and Opts, then call RefreshUi, which runs UpdatePanel on the UI thread;
 * UpdatePanel copies the shared settings and the selected axis (1 to 3) into the controls. Two
 * flags coordinate this: doSetting is false while UpdatePanel writes controls, so the change
 * handlers stay silent, and steady lets one numeric edit, across all numeric boxes, be sent and
 * then blocks further ones until the next UpdatePanel re-arms it. Connection messages go through
 * PostConnectionStatus, which touches only the status label and the port-dependent buttons. A
 * project, when set, holds the settings used by Load and Save and, in some slave modes, receives
 * the step count limit.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace MX3Controls
{
    public class Mx3MasterPanel : UserControl
    {
        /// <summary>
        /// Read by UpdatePanel and by the Load and Save handlers; the Save and Load handlers use it
        /// without a null check, so a project must be set before those buttons are clicked.
        /// </summary>
        private TordeVex.Project project;
        private PellaTo.DollyOptions dollyOpts;
        public System.Windows.Forms.Form parentForm;
        /// <summary>
        /// Gate for every change handler: false means a control is being written by code and must
        /// not echo the value to the unit. It keeps its default of false until the constructor sets
        /// it after InitializeComponent, so the designer's initial values are not sent either.
        /// </summary>
        private bool doSetting;
        /// <summary>
        /// Shared by all numeric ValueChanged handlers: the first one to pass clears it, and later
        /// ones return early until UpdatePanel sets it back to true.
        /// </summary>
        private bool steady = true;
        private long steadyCountMax;
        private TordeVex.MX2DollySettings mX2DollySettings;

        /// <summary>
        /// Setting stores the value and calls RefreshUi, which does nothing while Opts is still
        /// null.
        /// </summary>
        public TordeVex.MX2DollySettings MX2Settings
        {
            set
            {
                mX2DollySettings = value;
                RefreshUi("");
            }
            get
            {
                return mX2DollySettings;
            }
        }
        /// <summary>
        /// Shows or hides the Open and Close buttons and enables or disables the running toggle,
        /// all from the one flag.
        /// </summary>
        public void SetControlsVisible(bool ckBoxShowGrid)
        {
            buttonOpen.Visible = ckBoxShowGrid;
            buttonClose.Visible = ckBoxShowGrid;
            checkBoxRunning.Enabled = ckBoxShowGrid;
        }

        /// <summary>
        /// Assigning does not refresh the controls; RefreshUi has to be called afterwards for them
        /// to show the new options.
        /// </summary>
        public PellaTo.DollyOptions Opts
        {
            set
            {
                dollyOpts = value;
            }
            get
            {
                return dollyOpts;
            }
        }
        /// <summary>
        /// A null project clears the MX2 settings; otherwise they are taken from the project.
        /// Either way the controls are refreshed.
        /// </summary>
        public TordeVex.Project Project
        {
            get
            {
                return project;
            }
            set
            {
                project = value;
                if (project == null)
                {
                    mX2DollySettings = null;
                }
                else
                {
                    mX2DollySettings = project.Mx2DollySettings;
                }
                RefreshUi("");
            }
        }
        /// <summary>
        /// RefreshUi here returns at once because Opts has not been assigned yet; the controls keep
        /// their designer values until a later refresh.
        /// </summary>
        public Mx3MasterPanel()
        {
            InitializeComponent();
            doSetting = true;
            steadyCountMax = 1;
            RefreshUi("");
        }
        public void SetPanelBackColor(System.Drawing.Color ckBoxShowGrid)
        {
            panel1.BackColor = ckBoxShowGrid;
        }
        /// <summary>
        /// Clamps j into the box's range without changing that range. With a maximum of 999, j =
        /// 1200 gives 999; with a minimum of 0.0001, j = 0 gives 0.0001.
        /// </summary>
        decimal Constrain(NumericUpDown ckBoxShowGrid, decimal j)
        {
            return Math.Max(Math.Min(j, ckBoxShowGrid.Maximum), ckBoxShowGrid.Minimum);
        }
        /// <summary>
        /// Unlike Constrain, widens the box's range to fit j before setting it, so the unit's value
        /// is shown exactly. With Maximum 999 and j = 1500, Maximum becomes 1500. Minimum only
        /// moves down and never below 0, so with Minimum 1.0 and j = 0.5 it becomes 0.5, while a
        /// negative j leaves Minimum at 0 and setting Value then throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        void ConstrainWithSet(NumericUpDown ckBoxShowGrid, decimal j)
        {
            ckBoxShowGrid.Maximum = Math.Max(ckBoxShowGrid.Maximum, j);
            ckBoxShowGrid.Minimum = Math.Max(Math.Min(ckBoxShowGrid.Minimum, j), 0);
            ckBoxShowGrid.Value = j;
        }
        /// <summary>
        /// Runs on the UI thread only; it shows the received text and sets each port-dependent
        /// button from a fresh PortIsOpen call.
        /// </summary>
        void UpdatePanelSel(string j) // j is data received chars
        {
            labelConnection.Text = String.Copy(j);
            buttonOpen.Enabled = !dollyOpts.PortIsOpen();
            buttonClose.Enabled = dollyOpts.PortIsOpen();
            buttonReadMX3.Enabled = dollyOpts.PortIsOpen();
            buttonLoadSettings.Enabled = dollyOpts.PortIsOpen();
            buttonSaveSettings.Enabled = dollyOpts.PortIsOpen();
        }
        private delegate void StringUpdateHandler(string p);
        /// <summary>
        /// Safe to call from any thread. When parentForm is null or has no handle yet, the status
        /// is dropped. From another thread BeginInvoke queues the update and returns before it
        /// runs.
        /// </summary>
        public void PostConnectionStatus(string j)
        {
            if (this.parentForm != null && this.parentForm.IsHandleCreated)
            {
                if (this.parentForm.InvokeRequired)
                {
                    this.parentForm.BeginInvoke(new StringUpdateHandler(UpdatePanelSel), new object[] { j });
                }
                else
                {
                    UpdatePanelSel(j);
                }
            }
        }
        /// <summary>
        /// Copies the unit's state into the controls. doSetting is false throughout so the
        /// ValueChanged and CheckedChanged handlers ignore these programmatic changes and send
        /// nothing back to the unit. Reads project.Program and project.MasterSettings when a
        /// project is set.
        /// </summary>
        void UpdatePanel(string j)
        {
            doSetting = false;
            groupBoxStatus.Enabled = dollyOpts.PortIsOpen();
            buttonOpen.Enabled = !dollyOpts.PortIsOpen();
            buttonClose.Enabled = dollyOpts.PortIsOpen();
            buttonReadMX3.Enabled = dollyOpts.PortIsOpen();
            buttonLoadSettings.Enabled = dollyOpts.PortIsOpen();
            buttonSaveSettings.Enabled = dollyOpts.PortIsOpen();

            int ax;
            // Shows the unit's role; MX3_IsMaster is read straight from the options on each
            // refresh.
            if (dollyOpts.MX3_IsMaster)
                this.labelMaster.Text = "Master";
            else
                this.labelMaster.Text = "Slave";


            // The running toggle is locked while the project's program is running; with no project
            // it stays enabled.
            checkBoxRunning.Enabled = project == null || !(project.Program.CurrentState == TordeVex.ProgramSettings.State.Running);
            checkBoxRunning.Checked = dollyOpts.MX3_Running;
            // Four labels come from two flags: running gives Ext or On by the external flag, and
            // stopped gives Tim or Off by the delayed-start flag.
            if (dollyOpts.MX3_Running)
            {
                if (dollyOpts.MX3DollySettings.MX3_External)
                    checkBoxRunning.Text = "Ext";
                else
                    checkBoxRunning.Text = "On";
            }                    
            else
            {
                if (dollyOpts.MX3DollySettings.MX3_DelayStart)
                    checkBoxRunning.Text = "Tim";
                else
                    checkBoxRunning.Text = "Off";
            }
            checkBoxSMS.Checked = dollyOpts.MX3DollySettings.MX3_ShootMoveShoot;
            if (dollyOpts.MX3DollySettings.MX3_ShootMoveShoot)
                checkBoxSMS.Text = "SMS";
            else
                checkBoxSMS.Text = "Cont";

            // Overwrites the designer text of this label on every refresh.
            labelMaxShots.Text = "Cam max shots";

            // Interval and max shots use ConstrainWithSet, which widens the box's range, while the
            // axis values below use Constrain, which clamps to the fixed range.
            ConstrainWithSet(numericUpDownMX3Interval, (decimal)(double)dollyOpts.MX3DollySettings.MX3_Interval);
            ConstrainWithSet(numericUpDownMaxShots, (decimal)dollyOpts.MX3DollySettings.MX3_MaxShots);

            labelShotsFired.Text = String.Format("{0} shots fired", dollyOpts.MX3DollySettings.MX3_ShotsFired);

            buttonResetCount.Visible = true;
            buttonResetCount.Enabled = true;

            // Only when a project is set, its master/slave mode is one of the two slave modes, and
            // it ends at a step, the unit's max shots become the project's end step count. This
            // writes to the project as a side effect of a refresh.
            bool yy = project != null && (project.MasterSettings.MasterSlaveMode == PellaTo.MasterOptions.MasterSlaveModes.Slave_MX3 ||
                project.MasterSettings.MasterSlaveMode == PellaTo.MasterOptions.MasterSlaveModes.Slave_TB3) &&
                project.Program.EndCondition == TordeVex.ProgramSettings.EndWhen.AtStep;
            if (yy)
                project.Program.EndStepCount = dollyOpts.MX3DollySettings.MX3_MaxShots;

            // The axis box runs from 1 to 3, and ax - 1 turns it into an index into Axis, so index
            // 0 is axis 1.
            ax = (int)numericUpDownAxis.Value;

            checkBoxAxisEngaged.Checked = dollyOpts.MX3DollySettings.Axis[ax - 1].Engaged;
            if (dollyOpts.MX3DollySettings.Axis[ax - 1].Engaged)
                checkBoxAxisEngaged.Text = "On";
            else
                checkBoxAxisEngaged.Text = "Off";

            checkBoxAxisDirection.Checked = dollyOpts.MX3DollySettings.Axis[ax - 1].Direction;
            // Rotary axes show the direction as + or -, linear ones as R or L.
            if (dollyOpts.MX3DollySettings.Axis[ax - 1].Rotary)
            {
                if (dollyOpts.MX3DollySettings.Axis[ax - 1].Direction)
                    checkBoxAxisDirection.Text = "+";
                else
                    checkBoxAxisDirection.Text = "-"; // CCW
            }
            else
            {
                if (dollyOpts.MX3DollySettings.Axis[ax - 1].Direction)
                    checkBoxAxisDirection.Text = "R"; // Right
                else
                    checkBoxAxisDirection.Text = "L";
            }
            double val = (double) dollyOpts.MX3DollySettings.Axis[ax - 1].Speed;
            // The spin step is one twenty-fifth of the current speed, but not below 0.0001, the
            // smallest step the four-decimal box shows. A speed of 2.5 gives a step of 0.1; a
            // speed of 0 gives 0.0001. It is set before Value so the new step applies right away.
            double val_incr = Math.Max(val / 25.0, 0.0001);
            this.numericUpDownAxisSpeed.Increment = (decimal)val_incr;
            this.numericUpDownAxisSpeed.Value = Constrain(numericUpDownAxisSpeed, (decimal)(double)dollyOpts.MX3DollySettings.Axis[ax - 1].Speed);
            this.numericUpDownAxisLeadInOut.Value = Constrain(numericUpDownAxisLeadInOut, (decimal)(double)dollyOpts.MX3DollySettings.Axis[ax - 1].LeadInOut);
            this.numericUpDownAxisRampIn.Value = Constrain(numericUpDownAxisRampIn, (decimal)(double)dollyOpts.MX3DollySettings.Axis[ax - 1].RampIn);
            this.numericUpDownAxisRampOut.Value = Constrain(numericUpDownAxisRampOut, (decimal)(double)dollyOpts.MX3DollySettings.Axis[ax - 1].RampOut);

            // Re-arms the numeric handlers and then lets the change handlers send again; any
            // control set above this point did not reach the unit.
            steady = true;
            doSetting = true;
        }
        /// <summary>
        /// Does nothing until Opts is set. parentForm has to be set whenever Opts is, since it is
        /// used here without a null check. From another thread, UpdatePanel is queued with
        /// BeginInvoke and runs later.
        /// </summary>
        public void RefreshUi(string j)
        {
            if (dollyOpts != null)
            {
                if (this.parentForm.InvokeRequired)
                {
                    this.parentForm.BeginInvoke(new StringUpdateHandler(UpdatePanel), new object[] { j });
                }
                else
                {
                    UpdatePanel(j);
                }
            }
        }
        void OnControlChanged(object sender, EventArgs e)
        {
        }
		void buttonSaveSettings_Click(object sender, EventArgs e)
		{
            // Stores the Clone result of the unit's current settings in the project, saves the
            // project to its own path, and then marks it unchanged.
            project.Mx3DollySettingsSaved = (ValreNix.MX3DollySettings) dollyOpts.MX3DollySettings.Clone();
            TordeVex.Project.Save(project, project.PathName, true);
            project.changed = false;
		}
		void buttonLoadSettings_Click(object sender, EventArgs e)
		{
            // Hands the project's saved settings to the options object; the controls change only
            // when a later refresh runs.
            dollyOpts.MX3Load(project.Mx3DollySettingsSaved);
		}
        /// <summary>
        /// Unchecking stops the unit with no prompt. Checking first asks for confirmation. With the
        /// port closed nothing is sent, and the box keeps the user's state until the next refresh.
        /// </summary>
        void checkBoxRunning_CheckedChanged(object sender, EventArgs e)
        {
            if (doSetting == false)
                return;
            if (dollyOpts.PortIsOpen())
            {
                if (checkBoxRunning.Checked == true)            // Asking to run
                {
                    StringBuilder sb = new StringBuilder("Begin time-lapse now?");
                    sb.AppendLine("");
                    sb.AppendLine("");
                    sb.AppendLine("If the unit IS at the start point,");
                    sb.AppendLine("  click OK to begin the time-lapse");
                    sb.AppendLine("");
                    sb.AppendLine("If the unit IS NOT at the starting point,");
                    sb.AppendLine("  click Cancel and move it to the start pt.");
                    sb.AppendLine("");

                    System.Windows.Forms.DialogResult result = MessageBox.Show(
                        sb.ToString(), "MX3 Master/GBT Slave", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (result == DialogResult.OK)                        // Ok to run, so start.
                        dollyOpts.MX3SetRunning(checkBoxRunning.Checked);
                    else                                                   // Abort so uncheck the box
                    {
                        // doSetting is cleared around the uncheck so that this handler, fired
                        // again by the change, returns early and sends no stop to the unit.
                        doSetting = false;
                        checkBoxRunning.Checked = false;
                        doSetting = true;
                    }
                }
                else
                    dollyOpts.MX3SetRunning(checkBoxRunning.Checked);                    
            }
        }

        /// <summary>
        /// Starts the unit with the given step count.
        /// </summary>
        public void StartRunning(int _numSteps, bool external)
        {
            dollyOpts.MX3SetRunning(true, _numSteps);
        }
        public void StopRunning()
        {
            dollyOpts.MX3SetRunning(false);
        }
        void checkBoxSMS_CheckedChanged(object sender, EventArgs e)
        {
            if (doSetting == false)
                return;
            if (dollyOpts.PortIsOpen())
            {
                dollyOpts.MX3SetShootMoveShoot(checkBoxSMS.Checked);
            }
        }
        void numericUpDownMX3Interval_ValueChanged(object sender, EventArgs e)
        {
            // Only the first numeric edit after a refresh is sent. Clicking the arrow twice before
            // UpdatePanel runs sends only the first value. steady is cleared even when the port is
            // closed.
            if (doSetting == false || steady == false)
                return;
            steady = false;

            if (dollyOpts.PortIsOpen())
            {
                double val = (double)numericUpDownMX3Interval.Value;
                dollyOpts.MX3SetInterval(val);
            }
        }
        void numericUpDownMaxShots_ValueChanged(object sender, EventArgs e)
        {
            if (doSetting == false || steady == false)
                return;
            steady = false;
            if (dollyOpts.PortIsOpen())
            {
                // The cast drops any fractional part before the count is sent.
                dollyOpts.MX3SetMaxShots((int)numericUpDownMaxShots.Value);
            }
        }
        void buttonResetCount_Click(object sender, EventArgs e)
        {
            // Clears the local step count and the unit's shots-fired counter together.
            dollyOpts.StepCount = 0;
            dollyOpts.MX3SetShotsFired(0);
        }
        /// <summary>
        /// Not gated by doSetting: picking another axis only re-reads that axis's values into the
        /// controls.
        /// </summary>
        void numericUpDownAxis_ValueChanged(object sender, EventArgs e)
        {
            RefreshUi("");
        }
        void checkBoxEngaged_CheckedChanged(object sender, EventArgs e)
        {
            int j, k;
            if (doSetting == false)
                return;

            // The checkbox state is sent as 1 or 0; an axis number outside 1 to 3 sends nothing.
            if (checkBoxAxisEngaged.Checked == true)
                j = 1;
            else
                j = 0;
            k = (int)numericUpDownAxis.Value;
            if ((k >= 1 && k <= 3))
            {
                if (j >= 0)
                    dollyOpts.MX3SetAxisEngaged(k, j);
            }
        }
        void chkDirection_CheckedChanged(object sender, EventArgs e)
        {
            int j, k;
            if (doSetting == false)
                return;
            if (checkBoxAxisDirection.Checked == true)
                j = 1;
            else
                j = 0;
            k = (int)numericUpDownAxis.Value;
            if ((k >= 1 && k <= 3))
            {
                if (j >= 0)
                    dollyOpts.MX3SetAxisDirection(k, j);
            }
        }
        /// <summary>
        /// Follows the same steady gate as the interval box; a speed of zero or less is not sent.
        /// </summary>
        void numericUpDownSpeed_ValueChanged(object sender, EventArgs e)
        {
            float j;
            int k;
            if (doSetting == false || steady == false)
                return;
            steady = false;
            j = (float)numericUpDownAxisSpeed.Value;
            k = (int)numericUpDownAxis.Value;
            if ((k >= 1 && k <= 3) && j > 0)
            {
                dollyOpts.MX3SetAxisSpeed(k, j);
            }
        }
        /// <summary>
        /// The lead, ramp-in and ramp-out handlers share one pattern: steady gate, integer cast of
        /// the box value, then a send only for axes 1 to 3.
        /// </summary>
        void numericUpDownLeadInOut_ValueChanged(object sender, EventArgs e)
        {
            int j, k;
            if (doSetting == false || steady == false)
                return;
            steady = false;
            j = (int)numericUpDownAxisLeadInOut.Value;
            k = (int)numericUpDownAxis.Value;
            if ((k >= 1 && k <= 3))
            {
                if (j >= 0)
                    dollyOpts.MX3SetAxisLeadInOut(k, j);
            }
        }
        void numericUpDownRampIn_ValueChanged(object sender, EventArgs e)
        {
            int j, k;
            if (doSetting == false || steady == false)
                return;
            steady = false;
            j = (int)numericUpDownAxisRampIn.Value;
            k = (int)numericUpDownAxis.Value;
            if ((k >= 1 && k <= 3))
            {
                if (j >= 0)
                    dollyOpts.MX3SetAxisRampIn(k, j);
            }
        }
        void numericUpDownRampOut_ValueChanged(object sender, EventArgs e)
        {
            int j, k;
            if (doSetting == false || steady == false)
                return;
            steady = false;
            j = (int)numericUpDownAxisRampOut.Value;
            k = (int)numericUpDownAxis.Value;
            if ((k >= 1 && k <= 3))
            {
                if (j >= 0)
                    dollyOpts.MX3SetAxisRampOut(k, j);
            }
        }
        /// <summary>
        /// Bound to the Step button; asks the options object for a pulse.
        /// </summary>
        void button1_Click(object sender, EventArgs e)
        {
            dollyOpts.Pulse();
        }
        /// <summary>
        /// With the port closed this only opens it and reads nothing; with it open it asks for a
        /// fresh read of the unit.
        /// </summary>
        void buttonReadMX3_Click(object sender, System.EventArgs e)
        {
            if (!dollyOpts.PortIsOpen())
            {
                dollyOpts.OpenSerialPort();
            }
            else
            {
                dollyOpts.MX3Refresh();
            }
        }
        void buttonOpen_Click(object sender, System.EventArgs e)
        {
            if (!dollyOpts.PortIsOpen())
                dollyOpts.OpenSerialPort();
        }
        /// <summary>
        /// Closes first, then refreshes, so the refresh runs with the port already closed.
        /// </summary>
        void buttonClose_Click(object sender, System.EventArgs e)
        {
            dollyOpts.CloseSerialPort();
            dollyOpts.MX3Refresh();
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer's component container, which owns the tooltip, before the base
        /// control is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree and wires each handler. Each Value is set before its
        /// ValueChanged handler is attached, and doSetting is still false here, so these starting
        /// values are never sent to the unit.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonOpen = new System.Windows.Forms.Button();
            this.buttonSaveSettings = new System.Windows.Forms.Button();
            this.buttonLoadSettings = new System.Windows.Forms.Button();
            this.groupBoxStatus = new System.Windows.Forms.GroupBox();
            this.buttonStep = new System.Windows.Forms.Button();
            this.buttonResetCount = new System.Windows.Forms.Button();
            this.labelConnection = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.labelMaxShots = new System.Windows.Forms.Label();
            this.labelShotsFired = new System.Windows.Forms.Label();
            this.numericUpDownMaxShots = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownAxis = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownAxisRampOut = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownAxisSpeed = new System.Windows.Forms.NumericUpDown();
            this.labelWaiting = new System.Windows.Forms.Label();
            this.labelMaster = new System.Windows.Forms.Label();
            this.numericUpDownAxisRampIn = new System.Windows.Forms.NumericUpDown();
            this.checkBoxRunning = new System.Windows.Forms.CheckBox();
            this.numericUpDownAxisLeadInOut = new System.Windows.Forms.NumericUpDown();
            this.checkBoxSMS = new System.Windows.Forms.CheckBox();
            this.numericUpDownMX3Interval = new System.Windows.Forms.NumericUpDown();
            this.checkBoxAxisDirection = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxAxisEngaged = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonReadMX3 = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.groupBoxStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxShots)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAxis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAxisRampOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAxisSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAxisRampIn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAxisLeadInOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMX3Interval)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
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
            this.panel1.MouseEnter += new System.EventHandler(this.OnControlChanged);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(236, 139);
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
            this.buttonOpen.Location = new System.Drawing.Point(5, 139);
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
            this.buttonSaveSettings.Location = new System.Drawing.Point(176, 139);
            this.buttonSaveSettings.Name = "buttonSaveSettings";
            this.buttonSaveSettings.Size = new System.Drawing.Size(49, 23);
            this.buttonSaveSettings.TabIndex = 3;
            this.buttonSaveSettings.Text = "Save";
            this.toolTip1.SetToolTip(this.buttonSaveSettings, "Save settings with current project");
            this.buttonSaveSettings.UseVisualStyleBackColor = true;
            this.buttonSaveSettings.Click += new System.EventHandler(this.buttonSaveSettings_Click);
            // 
            // buttonLoadSettings
            // 
            this.buttonLoadSettings.Location = new System.Drawing.Point(116, 139);
            this.buttonLoadSettings.Name = "buttonLoadSettings";
            this.buttonLoadSettings.Size = new System.Drawing.Size(50, 23);
            this.buttonLoadSettings.TabIndex = 2;
            this.buttonLoadSettings.Text = "Load";
            this.toolTip1.SetToolTip(this.buttonLoadSettings, "Load settings from current project");
            this.buttonLoadSettings.UseVisualStyleBackColor = true;
            this.buttonLoadSettings.Click += new System.EventHandler(this.buttonLoadSettings_Click);
            // 
            // groupBoxStatus
            // 
            this.groupBoxStatus.Controls.Add(this.buttonStep);
            this.groupBoxStatus.Controls.Add(this.buttonResetCount);
            this.groupBoxStatus.Controls.Add(this.labelConnection);
            this.groupBoxStatus.Controls.Add(this.label5);
            this.groupBoxStatus.Controls.Add(this.labelMaxShots);
            this.groupBoxStatus.Controls.Add(this.labelShotsFired);
            this.groupBoxStatus.Controls.Add(this.numericUpDownMaxShots);
            this.groupBoxStatus.Controls.Add(this.numericUpDownAxis);
            this.groupBoxStatus.Controls.Add(this.numericUpDownAxisRampOut);
            this.groupBoxStatus.Controls.Add(this.numericUpDownAxisSpeed);
            this.groupBoxStatus.Controls.Add(this.labelWaiting);
            this.groupBoxStatus.Controls.Add(this.labelMaster);
            this.groupBoxStatus.Controls.Add(this.numericUpDownAxisRampIn);
            this.groupBoxStatus.Controls.Add(this.checkBoxRunning);
            this.groupBoxStatus.Controls.Add(this.numericUpDownAxisLeadInOut);
            this.groupBoxStatus.Controls.Add(this.checkBoxSMS);
            this.groupBoxStatus.Controls.Add(this.numericUpDownMX3Interval);
            this.groupBoxStatus.Controls.Add(this.checkBoxAxisDirection);
            this.groupBoxStatus.Controls.Add(this.label1);
            this.groupBoxStatus.Controls.Add(this.checkBoxAxisEngaged);
            this.groupBoxStatus.Controls.Add(this.label2);
            this.groupBoxStatus.Location = new System.Drawing.Point(1, 1);
            this.groupBoxStatus.Name = "groupBoxStatus";
            this.groupBoxStatus.Size = new System.Drawing.Size(282, 132);
            this.groupBoxStatus.TabIndex = 18;
            this.groupBoxStatus.TabStop = false;
            this.groupBoxStatus.Text = "MX3 Settings";
            // 
            // buttonStep
            // 
            this.buttonStep.Location = new System.Drawing.Point(227, 103);
            this.buttonStep.Name = "buttonStep";
            this.buttonStep.Size = new System.Drawing.Size(49, 23);
            this.buttonStep.TabIndex = 12;
            this.buttonStep.Text = "Step";
            this.toolTip1.SetToolTip(this.buttonStep, "Move all axes one step");
            this.buttonStep.UseVisualStyleBackColor = true;
            this.buttonStep.Click += new System.EventHandler(this.button1_Click);
            // 
            // buttonResetCount
            // 
            this.buttonResetCount.Location = new System.Drawing.Point(238, 35);
            this.buttonResetCount.Name = "buttonResetCount";
            this.buttonResetCount.Size = new System.Drawing.Size(26, 23);
            this.buttonResetCount.TabIndex = 4;
            this.buttonResetCount.Text = "0";
            this.toolTip1.SetToolTip(this.buttonResetCount, "Reset shots fired to zero");
            this.buttonResetCount.UseVisualStyleBackColor = true;
            this.buttonResetCount.Click += new System.EventHandler(this.buttonResetCount_Click);
            // 
            // labelConnection
            // 
            this.labelConnection.AutoSize = true;
            this.labelConnection.Location = new System.Drawing.Point(10, 107);
            this.labelConnection.Name = "labelConnection";
            this.labelConnection.Size = new System.Drawing.Size(61, 13);
            this.labelConnection.TabIndex = 2;
            this.labelConnection.Text = "Connection";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(89, 66);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(189, 13);
            this.label5.TabIndex = 35;
            this.label5.Text = "Speed        Lead     RampIn  RampOut";
            // 
            // labelMaxShots
            // 
            this.labelMaxShots.AutoSize = true;
            this.labelMaxShots.Location = new System.Drawing.Point(9, 40);
            this.labelMaxShots.Name = "labelMaxShots";
            this.labelMaxShots.Size = new System.Drawing.Size(79, 13);
            this.labelMaxShots.TabIndex = 19;
            this.labelMaxShots.Text = "Step count limit";
            // 
            // labelShotsFired
            // 
            this.labelShotsFired.AutoSize = true;
            this.labelShotsFired.Location = new System.Drawing.Point(159, 40);
            this.labelShotsFired.Name = "labelShotsFired";
            this.labelShotsFired.Size = new System.Drawing.Size(16, 13);
            this.labelShotsFired.TabIndex = 34;
            this.labelShotsFired.Text = "...";
            // 
            // numericUpDownMaxShots
            // 
            this.numericUpDownMaxShots.Location = new System.Drawing.Point(90, 38);
            this.numericUpDownMaxShots.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.numericUpDownMaxShots.Name = "numericUpDownMaxShots";
            this.numericUpDownMaxShots.Size = new System.Drawing.Size(63, 20);
            this.numericUpDownMaxShots.TabIndex = 3;
            this.numericUpDownMaxShots.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDownMaxShots, "Maximum steps");
            this.numericUpDownMaxShots.Value = new decimal(new int[] { 9990, 0, 0, 65536 });
            this.numericUpDownMaxShots.ValueChanged += new System.EventHandler(this.numericUpDownMaxShots_ValueChanged);
            // 
            // numericUpDownAxis
            // 
            this.numericUpDownAxis.Location = new System.Drawing.Point(41, 56);
            this.numericUpDownAxis.Maximum = new decimal(new int[] { 3, 0, 0, 0 });
            this.numericUpDownAxis.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownAxis.Name = "numericUpDownAxis";
            this.numericUpDownAxis.Size = new System.Drawing.Size(38, 20);
            this.numericUpDownAxis.TabIndex = 5;
            this.numericUpDownAxis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDownAxis, "Axis to display");
            this.numericUpDownAxis.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownAxis.ValueChanged += new System.EventHandler(this.numericUpDownAxis_ValueChanged);
            // 
            // numericUpDownAxisRampOut
            // 
            this.numericUpDownAxisRampOut.Location = new System.Drawing.Point(236, 82);
            this.numericUpDownAxisRampOut.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.numericUpDownAxisRampOut.Name = "numericUpDownAxisRampOut";
            this.numericUpDownAxisRampOut.Size = new System.Drawing.Size(40, 20);
            this.numericUpDownAxisRampOut.TabIndex = 11;
            this.numericUpDownAxisRampOut.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDownAxisRampOut, "Axis ramp out steps");
            this.numericUpDownAxisRampOut.Value = new decimal(new int[] { 999, 0, 0, 0 });
            this.numericUpDownAxisRampOut.ValueChanged += new System.EventHandler(this.numericUpDownRampOut_ValueChanged);
            // 
            // numericUpDownAxisSpeed
            // 
            this.numericUpDownAxisSpeed.DecimalPlaces = 4;
            this.numericUpDownAxisSpeed.Location = new System.Drawing.Point(75, 82);
            this.numericUpDownAxisSpeed.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.numericUpDownAxisSpeed.Minimum = new decimal(new int[] { 1, 0, 0, 262144 });
            this.numericUpDownAxisSpeed.Name = "numericUpDownAxisSpeed";
            this.numericUpDownAxisSpeed.Size = new System.Drawing.Size(63, 20);
            this.numericUpDownAxisSpeed.TabIndex = 8;
            this.numericUpDownAxisSpeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDownAxisSpeed, "Axis speed");
            this.numericUpDownAxisSpeed.Value = new decimal(new int[] { 990, 0, 0, 65536 });
            this.numericUpDownAxisSpeed.ValueChanged += new System.EventHandler(this.numericUpDownSpeed_ValueChanged);
            // 
            // labelWaiting
            // 
            this.labelWaiting.AutoSize = true;
            this.labelWaiting.Location = new System.Drawing.Point(224, 18);
            this.labelWaiting.Name = "labelWaiting";
            this.labelWaiting.Size = new System.Drawing.Size(52, 13);
            this.labelWaiting.TabIndex = 17;
            this.labelWaiting.Text = "Waiting...";
            // 
            // labelMaster
            // 
            this.labelMaster.AutoSize = true;
            this.labelMaster.Location = new System.Drawing.Point(9, 18);
            this.labelMaster.Name = "labelMaster";
            this.labelMaster.Size = new System.Drawing.Size(39, 13);
            this.labelMaster.TabIndex = 2;
            this.labelMaster.Text = "Master";
            // 
            // numericUpDownAxisRampIn
            // 
            this.numericUpDownAxisRampIn.Location = new System.Drawing.Point(190, 82);
            this.numericUpDownAxisRampIn.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.numericUpDownAxisRampIn.Name = "numericUpDownAxisRampIn";
            this.numericUpDownAxisRampIn.Size = new System.Drawing.Size(40, 20);
            this.numericUpDownAxisRampIn.TabIndex = 10;
            this.numericUpDownAxisRampIn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDownAxisRampIn, "Axis ramp in steps");
            this.numericUpDownAxisRampIn.Value = new decimal(new int[] { 999, 0, 0, 0 });
            this.numericUpDownAxisRampIn.ValueChanged += new System.EventHandler(this.numericUpDownRampIn_ValueChanged);
            // 
            // checkBoxRunning
            // 
            this.checkBoxRunning.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxRunning.AutoSize = true;
            this.checkBoxRunning.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
            this.checkBoxRunning.Location = new System.Drawing.Point(52, 13);
            this.checkBoxRunning.Name = "checkBoxRunning";
            this.checkBoxRunning.Size = new System.Drawing.Size(31, 23);
            this.checkBoxRunning.TabIndex = 0;
            this.checkBoxRunning.Text = "Off";
            this.toolTip1.SetToolTip(this.checkBoxRunning, "Turn on to begin time-lapse");
            this.checkBoxRunning.UseVisualStyleBackColor = true;
            this.checkBoxRunning.CheckedChanged += new System.EventHandler(this.checkBoxRunning_CheckedChanged);
            // 
            // numericUpDownAxisLeadInOut
            // 
            this.numericUpDownAxisLeadInOut.Location = new System.Drawing.Point(144, 82);
            this.numericUpDownAxisLeadInOut.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.numericUpDownAxisLeadInOut.Name = "numericUpDownAxisLeadInOut";
            this.numericUpDownAxisLeadInOut.Size = new System.Drawing.Size(40, 20);
            this.numericUpDownAxisLeadInOut.TabIndex = 9;
            this.numericUpDownAxisLeadInOut.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDownAxisLeadInOut, "Axis lead in/out steps");
            this.numericUpDownAxisLeadInOut.Value = new decimal(new int[] { 999, 0, 0, 0 });
            this.numericUpDownAxisLeadInOut.ValueChanged += new System.EventHandler(this.numericUpDownLeadInOut_ValueChanged);
            // 
            // checkBoxSMS
            // 
            this.checkBoxSMS.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxSMS.AutoSize = true;
            this.checkBoxSMS.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.checkBoxSMS.Location = new System.Drawing.Point(179, 13);
            this.checkBoxSMS.Name = "checkBoxSMS";
            this.checkBoxSMS.Size = new System.Drawing.Size(39, 23);
            this.checkBoxSMS.TabIndex = 2;
            this.checkBoxSMS.Text = "Cont";
            this.toolTip1.SetToolTip(this.checkBoxSMS, "Motion mode");
            this.checkBoxSMS.UseVisualStyleBackColor = true;
            this.checkBoxSMS.CheckedChanged += new System.EventHandler(this.checkBoxSMS_CheckedChanged);
            // 
            // numericUpDownMX3Interval
            // 
            this.numericUpDownMX3Interval.DecimalPlaces = 1;
            this.numericUpDownMX3Interval.Location = new System.Drawing.Point(89, 16);
            this.numericUpDownMX3Interval.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.numericUpDownMX3Interval.Minimum = new decimal(new int[] { 10, 0, 0, 65536 });
            this.numericUpDownMX3Interval.Name = "numericUpDownMX3Interval";
            this.numericUpDownMX3Interval.Size = new System.Drawing.Size(63, 20);
            this.numericUpDownMX3Interval.TabIndex = 1;
            this.numericUpDownMX3Interval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDownMX3Interval, "Interval in seconds");
            this.numericUpDownMX3Interval.Value = new decimal(new int[] { 9990, 0, 0, 65536 });
            this.numericUpDownMX3Interval.ValueChanged += new System.EventHandler(this.numericUpDownMX3Interval_ValueChanged);
            // 
            // checkBoxAxisDirection
            // 
            this.checkBoxAxisDirection.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxAxisDirection.AutoSize = true;
            this.checkBoxAxisDirection.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.checkBoxAxisDirection.Location = new System.Drawing.Point(46, 79);
            this.checkBoxAxisDirection.Name = "checkBoxAxisDirection";
            this.checkBoxAxisDirection.Size = new System.Drawing.Size(23, 23);
            this.checkBoxAxisDirection.TabIndex = 7;
            this.checkBoxAxisDirection.Text = "L";
            this.toolTip1.SetToolTip(this.checkBoxAxisDirection, "Axis direction");
            this.checkBoxAxisDirection.UseVisualStyleBackColor = true;
            this.checkBoxAxisDirection.CheckedChanged += new System.EventHandler(this.chkDirection_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(152, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "sec";
            // 
            // checkBoxAxisEngaged
            // 
            this.checkBoxAxisEngaged.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxAxisEngaged.AutoSize = true;
            this.checkBoxAxisEngaged.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.checkBoxAxisEngaged.Location = new System.Drawing.Point(12, 79);
            this.checkBoxAxisEngaged.Name = "checkBoxAxisEngaged";
            this.checkBoxAxisEngaged.Size = new System.Drawing.Size(31, 23);
            this.checkBoxAxisEngaged.TabIndex = 6;
            this.checkBoxAxisEngaged.Text = "Off";
            this.toolTip1.SetToolTip(this.checkBoxAxisEngaged, "Axis enable control");
            this.checkBoxAxisEngaged.UseVisualStyleBackColor = true;
            this.checkBoxAxisEngaged.CheckedChanged += new System.EventHandler(this.checkBoxEngaged_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Axis";
            // 
            // buttonReadMX3
            // 
            this.buttonReadMX3.Location = new System.Drawing.Point(64, 139);
            this.buttonReadMX3.Name = "buttonReadMX3";
            this.buttonReadMX3.Size = new System.Drawing.Size(41, 23);
            this.buttonReadMX3.TabIndex = 1;
            this.buttonReadMX3.Text = "Read";
            this.toolTip1.SetToolTip(this.buttonReadMX3, "Read settings from MX3");
            this.buttonReadMX3.UseVisualStyleBackColor = true;
            this.buttonReadMX3.Click += new System.EventHandler(this.buttonReadMX3_Click);
            // 
            // Mx3MasterPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panel1);
            this.Name = "MX3MasterPanel";
            this.Size = new System.Drawing.Size(436, 307);
            this.panel1.ResumeLayout(false);
            this.groupBoxStatus.ResumeLayout(false);
            this.groupBoxStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxShots)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAxis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAxisRampOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAxisSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAxisRampIn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAxisLeadInOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMX3Interval)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Designer-created controls; UpdatePanel and the change handlers reach them only through
        /// these fields.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonLoadSettings;
        private System.Windows.Forms.Button buttonSaveSettings;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label labelMaster;
        private System.Windows.Forms.Label labelConnection;
        private System.Windows.Forms.CheckBox checkBoxSMS;
        private System.Windows.Forms.CheckBox checkBoxRunning;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericUpDownMX3Interval;
        private System.Windows.Forms.NumericUpDown numericUpDownAxisRampIn;
        private System.Windows.Forms.NumericUpDown numericUpDownAxisLeadInOut;
        private System.Windows.Forms.NumericUpDown numericUpDownAxisSpeed;
        private System.Windows.Forms.CheckBox checkBoxAxisDirection;
        private System.Windows.Forms.CheckBox checkBoxAxisEngaged;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelWaiting;
        private System.Windows.Forms.GroupBox groupBoxStatus;
        private System.Windows.Forms.Button buttonReadMX3;
        private System.Windows.Forms.Label labelShotsFired;
        private System.Windows.Forms.NumericUpDown numericUpDownMaxShots;
        private System.Windows.Forms.NumericUpDown numericUpDownAxis;
        private System.Windows.Forms.NumericUpDown numericUpDownAxisRampOut;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label labelMaxShots;
        private System.Windows.Forms.Button buttonResetCount;
        private System.Windows.Forms.Button buttonStep;
        private System.Windows.Forms.Button buttonOpen;
        private System.Windows.Forms.Button buttonClose;
    }
}
