/*
 * A Windows Forms user control that mirrors a TB3 pan/tilt timelapse setup held in a
 * PanTiltOptions object and sends user edits back through it. RefreshControlsAsync routes
 * DoDisplayValues onto the UI thread, where it copies TB3MasterSettings, the running flag and the
 * port state into the controls. Each ValueChanged, CheckedChanged or Click handler then forwards
 * one change through a Send method of the same options object. A static flag raised during display
 * keeps those handlers from echoing freshly displayed values back to the device. Opts and
 * ParentForm must be assigned before a refresh does anything, and the Project supplies the stored
 * copy used by Save and Load.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using TordeVex;
using ValreNix;
using PellaTo;

namespace MX3Controls
{
    public partial class TB3MasterPanel : UserControl
    {
        /// <summary>
        /// Set to true by the constructor; no shown code reads it.
        /// </summary>
        private static bool m_bCanInvokeHappened = false;
        /// <summary>
        /// Static, so it is shared by every instance of this control. It is true only while
        /// DoDisplayValues runs, and the value handlers check it so that setting a control from
        /// device data is not sent straight back as a user edit.
        /// </summary>
        private static bool m_bDisplayingValues = false;
        /// <summary>
        /// Checked only by the interval handler, next to the display flag.
        /// </summary>
        bool bInitializing = false;

        /// <summary>
        /// Hides UserControl.ParentForm with a plain field that the host must assign. It is used
        /// solely to test InvokeRequired and to BeginInvoke refreshes onto the UI thread.
        /// </summary>
        public new Form ParentForm = null;
        private long _Changes;

        private Project _Project = null;
        /// <summary>
        /// Setting a project also takes its PanTiltSettings as the current settings, or clears them
        /// on null, and then requests a refresh.
        /// </summary>
        public Project Project
        {
            get { return _Project; }
            set
            {
                _Project = value;
                if (_Project == null)
                    _pt = null;
                else
                    _pt = _Project.PanTiltSettings;
                RefreshControlsAsync("");
            }
        }

        private PellaTo.PanTiltOptions _ptopts;
        /// <summary>
        /// The device connection and its state, read by almost every method here. Assigning it does
        /// not refresh the controls, so a refresh call is needed afterwards.
        /// </summary>
        public PanTiltOptions Opts
        {
            get
            {
                return _ptopts;
            }
            set
            {
                _ptopts = value;
            }
        }

        public PanTiltSettings TB3Settings
        {
            get
            {
                return _pt;
            }
            set
            {
                _pt = value;
                RefreshControlsAsync("");
            }
        }
        private PanTiltSettings _pt = null;

        /// <summary>
        /// Besides showing or hiding Open and Close, this also enables or disables the start/stop
        /// button.
        /// </summary>
        public void SetButtonsVisible(bool bVisible)
        {
            buttonOpen.Visible = bVisible;
            buttonClose.Visible = bVisible;
            buttonStartStop.Enabled = bVisible;
        }

        #region constructor, destructor

        /// <summary>
        /// Signature used to marshal a status string to DoEnableControls or DoDisplayValues through
        /// BeginInvoke.
        /// </summary>
        private delegate void StatusUpdate(string p);

        public TB3MasterPanel()
            : base()
        {
            InitializeComponent();
            m_bCanInvokeHappened = true;
            _Changes = 1;
            // At this point Opts has not been assigned yet, so this refresh returns at once; it
            // only has an effect once a caller sets Opts and calls it again.
            RefreshControlsAsync("");
        }

        public void SetPanelBackColor(Color c1)
        {
            panel1.BackColor = c1;
        }

        #endregion

        /// <summary>
        /// Clamps a value into the control's current range without changing the range. Pan0, Tilt0
        /// and Aux0 have a maximum and minimum of 0, so a device value of 12.5 becomes 0 there. The
        /// other point boxes are limited to ±999.9, or ±9999.9 for Aux1, so 1200 becomes 999.9.
        /// </summary>
        private decimal OnlyWithin(NumericUpDown control, decimal d1)
        {
            return Math.Max(Math.Min(d1, control.Maximum), control.Minimum);
        }
        /// <summary>
        /// Widens the range so the value fits instead of clamping it. The maximum only grows and
        /// the minimum only drops, never below zero. Example: the interval box has a range of 1.0
        /// to 999; for 0.5 the minimum becomes 0.5, and for 1500 the maximum becomes 1500.
        /// </summary>
        private void ForceWithin(NumericUpDown control, decimal d1)
        {
            control.Maximum = Math.Max(control.Maximum, d1);
            control.Minimum = Math.Max(Math.Min(control.Minimum, d1), 0);
            control.Value = d1;
        }

        /// <summary>
        /// A lighter refresh that only updates the group title and the port-dependent buttons.
        /// Unlike DoDisplayValues, it does not check whether a timelapse is running.
        /// </summary>
        private void DoEnableControls(string s)
        {
            groupBoxStatus.Text = "TB3 settings " + s;
            this.buttonOpen.Enabled = !_ptopts.IsPortOpen();
            this.buttonClose.Enabled = _ptopts.IsPortOpen();
            this.buttonReadMX3.Enabled = _ptopts.IsPortOpen();
            this.buttonLoadSettings.Enabled = _ptopts.IsPortOpen();
            this.buttonSaveSettings.Enabled = _ptopts.IsPortOpen();
        }
        /// <summary>
        /// Does nothing until a parent form exists and has a window handle, because BeginInvoke
        /// needs one. Calls from other threads are queued rather than run inline.
        /// </summary>
        public void RefreshStatusAsync(string s)
        {
            if (ParentForm == null || !ParentForm.IsHandleCreated)
                return;

            if (ParentForm.InvokeRequired)
                ParentForm.BeginInvoke(new StatusUpdate(this.DoEnableControls), s);
            else
                DoEnableControls(s);
        }

        private void DoDisplayValues(string s)
        {
            // Raised first and lowered last so that every Value assignment below is ignored by the
            // ValueChanged handlers.
            m_bDisplayingValues = true;
            // online if the port is open
            this.groupBoxStatus.Enabled = _ptopts.IsPortOpen();
            this.buttonOpen.Enabled = !_ptopts.IsPortOpen();
            // While the TB3 is running, the buttons that would change or reload its settings stay
            // disabled even with the port open.
            this.buttonClose.Enabled = !_ptopts.TB3_Running && _ptopts.IsPortOpen();
            this.buttonReadMX3.Enabled = !_ptopts.TB3_Running && _ptopts.IsPortOpen();
            this.buttonLoadSettings.Enabled = !_ptopts.TB3_Running && _ptopts.IsPortOpen();
            this.buttonSaveSettings.Enabled = !_ptopts.TB3_Running && _ptopts.IsPortOpen();

            // start/stop button
            this.labelMaster.Text = "Run";
            // Start/stop is blocked while the project's own program is in the Running state; with
            // no project it stays enabled.
            this.buttonStartStop.Enabled = _Project == null || _Project.Program.CurrentState != TordeVex.ProgramSettings.State.Running;
            if (_ptopts.TB3_Running)
                this.buttonStartStop.Text = "Stop";
            else
                this.buttonStartStop.Text = "Start";

            // Interval and moving shots use ForceWithin, so a device value outside the designer
            // range widens the range rather than being cut off. The fields below use OnlyWithin
            // and are clamped.
            this.ForceWithin(numericUpDownTB3Interval, (decimal)_ptopts.TB3MasterSettings.TB3_Interval);

            this.numericUpDownMovingShots.Enabled = !_ptopts.TB3_Running;
            this.ForceWithin(numericUpDownMovingShots, (decimal)_ptopts.TB3MasterSettings.TB3_MovingShots);

            this.labelShotsFired.Text = string.Format("{0}/{1} shots fired", _ptopts.TB3MasterSettings.TB3_ShotsFired, _ptopts.TB3MasterSettings.TB3_MaxShots);
            this.checkBoxThreePoint.Enabled = !_ptopts.TB3_Running;
            if (_ptopts.TB3MasterSettings.TB3_3PointMove)
                this.checkBoxThreePoint.Text = "3pt";
            else
                this.checkBoxThreePoint.Text = "2pt";

            this.buttonReverse.Enabled = !_ptopts.TB3_Running;
            // The reverse-order toggle is always hidden; only its label and enabled state are kept
            // in step.
            this.checkBoxReverseOrder.Visible = false;
            this.checkBoxReverseOrder.Enabled = !_ptopts.TB3_Running;
            if (_ptopts.TB3MasterSettings.TB3_ReverseOrder)
                this.checkBoxReverseOrder.Text = "Rev";
            else
                this.checkBoxReverseOrder.Text = "Reg";

            numericUpDownStaticTime.Enabled = !_ptopts.TB3_Running;
            this.numericUpDownStaticTime.Value = this.OnlyWithin(numericUpDownStaticTime, (decimal)_ptopts.TB3MasterSettings.TB3_StaticTime);

            numericUpDownRamp.Enabled = !_ptopts.TB3_Running;
            this.numericUpDownRamp.Value = this.OnlyWithin(numericUpDownRamp, (decimal)_ptopts.TB3MasterSettings.TB3_Ramp);

            numericUpDownLeadIn.Enabled = !_ptopts.TB3_Running;
            this.numericUpDownLeadIn.Value = this.OnlyWithin(numericUpDownLeadIn, (decimal)_ptopts.TB3MasterSettings.TB3_LeadIn);

            numericUpDownLeadOut.Enabled = !_ptopts.TB3_Running;
            this.numericUpDownLeadOut.Value = this.OnlyWithin(numericUpDownLeadOut, (decimal)_ptopts.TB3MasterSettings.TB3_LeadOut);
            // In either slave mode, when the program ends at a step count, that count follows the
            // TB3 moving-shot total on every refresh.
            if (_Project != null && (_Project.MasterSettings.MasterSlaveMode == MasterOptions.MasterSlaveModes.Slave_MX3 || _Project.MasterSettings.MasterSlaveMode == MasterOptions.MasterSlaveModes.Slave_TB3))
                if (_Project.Program.EndCondition == TordeVex.ProgramSettings.EndWhen.AtStep)
                    _Project.Program.EndStepCount = _ptopts.TB3MasterSettings.TB3_MovingShots;

            // Axis[0], Axis[1] and Axis[2] feed the pan, tilt and aux rows, and Motor_pt[0..2]
            // feed the start, mid and end columns.
            this.numericUpDownPan0.Value = this.OnlyWithin(this.numericUpDownPan0, (decimal)_ptopts.TB3MasterSettings.Axis[0].Motor_pt[0]);
            this.numericUpDownPan1.Value = this.OnlyWithin(this.numericUpDownPan1, (decimal)_ptopts.TB3MasterSettings.Axis[0].Motor_pt[1]);
            this.numericUpDownPan2.Value = this.OnlyWithin(this.numericUpDownPan2, (decimal)_ptopts.TB3MasterSettings.Axis[0].Motor_pt[2]);
            this.numericUpDownTilt0.Value = this.OnlyWithin(this.numericUpDownTilt0, (decimal)_ptopts.TB3MasterSettings.Axis[1].Motor_pt[0]);
            this.numericUpDownTilt1.Value = this.OnlyWithin(this.numericUpDownTilt1, (decimal)_ptopts.TB3MasterSettings.Axis[1].Motor_pt[1]);
            this.numericUpDownTilt2.Value = this.OnlyWithin(this.numericUpDownTilt2, (decimal)_ptopts.TB3MasterSettings.Axis[1].Motor_pt[2]);
            this.numericUpDownAux0.Value = this.OnlyWithin(this.numericUpDownAux0, (decimal)_ptopts.TB3MasterSettings.Axis[2].Motor_pt[0]);
            this.numericUpDownAux1.Value = this.OnlyWithin(this.numericUpDownAux1, (decimal)_ptopts.TB3MasterSettings.Axis[2].Motor_pt[1]);
            this.numericUpDownAux2.Value = this.OnlyWithin(this.numericUpDownAux2, (decimal)_ptopts.TB3MasterSettings.Axis[2].Motor_pt[2]);

            this.numericUpDownPan0.Enabled = !_ptopts.TB3_Running ;
            // Mid-point boxes accept input only in three-point mode. Aux boxes also require
            // TB3_ZEngaged.
            this.numericUpDownPan1.Enabled = !_ptopts.TB3_Running && _ptopts.TB3MasterSettings.TB3_3PointMove;
            this.numericUpDownPan2.Enabled = !_ptopts.TB3_Running ;
            this.numericUpDownTilt0.Enabled = !_ptopts.TB3_Running;
            this.numericUpDownTilt1.Enabled = !_ptopts.TB3_Running && _ptopts.TB3MasterSettings.TB3_3PointMove;
            this.numericUpDownTilt2.Enabled = !_ptopts.TB3_Running;
            this.numericUpDownAux0.Enabled = !_ptopts.TB3_Running && _ptopts.TB3MasterSettings.TB3_ZEngaged;
            this.numericUpDownAux1.Enabled = !_ptopts.TB3_Running && _ptopts.TB3MasterSettings.TB3_ZEngaged && _ptopts.TB3MasterSettings.TB3_3PointMove;
            this.numericUpDownAux2.Enabled = !_ptopts.TB3_Running && _ptopts.TB3MasterSettings.TB3_ZEngaged;
            // These two buttons depend on IsConnected rather than on the port merely being open.
            this.buttonSetStart.Enabled = this._ptopts.IsConnected() && !_ptopts.TB3_Running;
            this.buttonHome.Enabled = this._ptopts.IsConnected() && !_ptopts.TB3_Running;

            labelPosition.Text = string.Format("{0:0.00}°,{1:0.00}°,{2:0.00}", _ptopts.PositionCurrentActual.Pan, _ptopts.PositionCurrentActual.Tilt, _ptopts.PositionCurrentActual.Aux());

            m_bDisplayingValues = false;
        }
        /// <summary>
        /// Returns quietly while Opts is null. Otherwise it runs the full display inline on the UI
        /// thread or posts it there with BeginInvoke.
        /// </summary>
        public void RefreshControlsAsync(string s)
        {
            if (_ptopts == null) return;
            {
                bool bDoInvoke = false;
                bDoInvoke |= ParentForm.InvokeRequired;
                if (bDoInvoke)
                    ParentForm.BeginInvoke(new StatusUpdate(this.DoDisplayValues), s);
                else
                    DoDisplayValues(s);
            }
        }

        /// <summary>
        /// Speaks only when the firmware version was not recognized and the TB3 was opened as a
        /// master. It then either explains the master/slave split, or reports that master mode is
        /// unavailable and marks the options as not master/slave compatible.
        /// </summary>
        public void ShowVersionWarning(string s)
        {
            if (this._ptopts.VersionIsRecognized == false)
            {
                StringBuilder sb = new StringBuilder();
                if (this._ptopts.TB3_CanBeMaster && this._ptopts.OpenTB3AsMaster)
                {
                    sb.AppendLine("TB3 has been opened as a Master");
                    sb.AppendLine("   TB3 Master will control GBT");
                    sb.AppendLine("   GBT Slave will capture images and control the camera");
                    sb.AppendLine("");
                    sb.AppendLine("Use the Auxillary stepper for a third axis, not for Aperture ramping");
                    MessageBox.Show(sb.ToString(), "TB3 Master Control", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (!this._ptopts.TB3_CanBeMaster && this._ptopts.OpenTB3AsMaster)
                {
                    sb.AppendLine("TB3 can't been opened as a Master");
                    sb.AppendLine("   TB3 GBT firmware 1.08d or newer is required");
                    MessageBox.Show(sb.ToString(), "TB3 Master Control", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _ptopts.IsMasterSlaveCompatible = false;
                }
            }
        }

        private void panel1_MouseEnter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Stores a clone of the live TB3 settings in the project, writes the project to its
        /// current path and clears its changed flag.
        /// </summary>
        private void buttonSaveSettings_Click(object sender, EventArgs e)
        {
            _Project.TB3MasterSettingsSaved = (ValreNix.TB3MasterSettings)_ptopts.TB3MasterSettings.Clone();
            Project.Save(_Project, _Project.PathName, true);
            _Project.changed = false;
        }

        /// <summary>
        /// Sends the project's stored settings to the TB3; it does not read from the file itself.
        /// </summary>
        private void buttonLoadSettings_Click(object sender, EventArgs e)
        {
            this._ptopts.SendTB3MasterSettings(_Project.TB3MasterSettingsSaved);
        }

        /// <summary>
        /// Start/stop toggle. Starting needs an open port and an OK in the confirmation dialog,
        /// then sends the flag as true. Stopping sends it as false, like StopTimelapse.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (this._ptopts.TB3_Running == false)
            {
                if (this._ptopts.IsPortOpen() == true)
                {
                    StringBuilder sb = new StringBuilder("Begin time-lapse now?");
                    sb.AppendLine("");
                    sb.AppendLine("");
                    sb.AppendLine("If the unit IS at the start point,");
                    sb.AppendLine("  click OK to begin the time-lapse");
                    sb.AppendLine("");
                    sb.AppendLine("If the unit IS NOT at the starting point,");
                    sb.AppendLine("  click Cancel and either 'Set the start pt'");
                    sb.AppendLine("  or 'Move to start pt'");
                    sb.AppendLine("");

                    DialogResult dr = MessageBox.Show(sb.ToString(), "TB3 Master/GBT Slave", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (dr == DialogResult.OK)
                        _ptopts.SendNoOpFlag(true);
                }
            }
            else
            {
                _ptopts.SendNoOpFlag(false);
            }
        }
        /// <summary>
        /// Sends a shutter command with the flag set to true for the given number; the bool
        /// parameter is not used.
        /// </summary>
        public void SetMotorPosition(int n, bool b)
        {
            _ptopts.SendShutterCommand(true, n);
        }
        public void StopTimelapse()
        {
            _ptopts.SendNoOpFlag(false);
        }


        /// <summary>
        /// Sends the interval only while the port is open, so edits made offline stay local until
        /// the next display overwrites them.
        /// </summary>
        private void numericUpDownTB3Interval_ValueChanged(object sender, EventArgs e)
        {
            // don't handle events while displaying values or bad things can happen
            if (m_bDisplayingValues || bInitializing == true) return;

            if (this._ptopts.IsPortOpen() == true)
            {
                double dInterval = (double)this.numericUpDownTB3Interval.Value;
                _ptopts.SendInterval(dInterval);
            }
        }
        private void numericUpDownMovingShots_ValueChanged(object sender, EventArgs e)
        {
            // don't handle events while displaying values or bad things can happen
            if (m_bDisplayingValues ) return;

            // As with the interval, moving shots are sent only while the port is open.
            if (this._ptopts.IsPortOpen() == true)
            {
                _ptopts.SendMovingShots((int)this.numericUpDownMovingShots.Value);
            }
        }
        private void numericUpDownStaticTime_ValueChanged(object sender, EventArgs e)
        {
            // don't handle events while displaying values or bad things can happen
            if (m_bDisplayingValues ) return;

            // The value passes through float before reaching double, so it carries float
            // precision.
            double d = (double)(float)this.numericUpDownStaticTime.Value;
            _ptopts.SendStaticTime(d);
        }
        private void numericUpDownRamp_ValueChanged(object sender, EventArgs e)
        {
            // don't handle events while displaying values or bad things can happen
            if (m_bDisplayingValues ) return;

            // Ramp, lead-in and lead-out are whole shot counts; the boxes have no decimal places,
            // so the int cast loses nothing.
            int shots = (int)this.numericUpDownRamp.Value;
            _ptopts.SendRamp(shots);
        }
        private void numericUpDownLeadIn_ValueChanged(object sender, EventArgs e)
        {
            // don't handle events while displaying values or bad things can happen
            if (m_bDisplayingValues ) return;

            int shots = (int)this.numericUpDownLeadIn.Value;
            _ptopts.SendLeadIn(shots);
        }
        private void numericUpDownLeadOut_ValueChanged(object sender, EventArgs e)
        {
            // don't handle events while displaying values or bad things can happen
            if (m_bDisplayingValues ) return;

            int shots = (int)this.numericUpDownLeadOut.Value;
            _ptopts.SendLeadOut(shots);
        }

        private void buttonReadMX3_Click(object sender, EventArgs e)
        {
            // Read connects first if the port is closed; otherwise it queries the device again.
            if (this._ptopts.IsPortOpen() == false)
                _ptopts.TryConnect();
            else
                _ptopts.SendInitializationStrings();
        }

        /// <summary>
        /// Does nothing if the port is already open.
        /// </summary>
        private void buttonOpen_Click(object sender, EventArgs e)
        {
            if (this._ptopts.IsPortOpen() == false)
                _ptopts.TryConnect();
        }

        /// <summary>
        /// Guarded by the display flag like the numeric handlers, so only a user toggle sends the
        /// flag.
        /// </summary>
        private void checkBoxThreePoint_CheckedChanged(object sender, EventArgs e)
        {
            // listen for the settings change of the main three point move control check box
            if (m_bDisplayingValues == false)
                _ptopts.SendSingleFlag(this.checkBoxThreePoint.Checked);

        }

        private void checkBoxReverseOrder_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            _ptopts.Disconnect();
        }


        /// <summary>
        /// Rebuilds the move so it runs back from the old end point. For each axis, the new mid
        /// point is minus (end − mid) and the new end is minus the old end. With mid 10 and end 30,
        /// the new mid is −20 and the new end is −30. Point 2 is read by both commands and written
        /// only by the second.
        /// </summary>
        private void buttonReverse_Click(object sender, EventArgs e)
        {
            for (int n1 = 0; n1 < 3; n1++)
            {
                _ptopts.SendAxisCommand(n1, 1, -1 * (_ptopts.TB3MasterSettings.Axis[n1].Motor_pt[2] - _ptopts.TB3MasterSettings.Axis[n1].Motor_pt[1]));
                _ptopts.SendAxisCommand(n1, 2, -1 * _ptopts.TB3MasterSettings.Axis[n1].Motor_pt[2]);
            }
        }

        /// <summary>
        /// One handler shared by all nine point boxes. The sender picks the axis (pan 0, tilt 1,
        /// aux 2) and the point (start 0, mid 1, end 2). A sender that matches none of them falls
        /// back to axis 0, point 0.
        /// </summary>
        private void numericUpDownPan0_ValueChanged(object sender, EventArgs e)
        {
            // don't handle events while displaying values or bad things can happen
            if (m_bDisplayingValues ) return;

            int ax = 0;
            int pt = 0;
            double d1 = (double)(double)((NumericUpDown)sender).Value;
            if (sender == numericUpDownPan0)
            { ax = 0; pt = 0; }
            else if (sender == numericUpDownPan1)
            { ax = 0; pt = 1; }
            else if (sender == numericUpDownPan2)
            { ax = 0; pt = 2; }
            else if (sender == numericUpDownTilt0)
            { ax = 1; pt = 0; }
            else if (sender == numericUpDownTilt1)
            { ax = 1; pt = 1; }
            else if (sender == numericUpDownTilt2)
            { ax = 1; pt = 2; }
            else if (sender == numericUpDownAux0)
            { ax = 2; pt = 0; }
            else if (sender == numericUpDownAux1)
            { ax = 2; pt = 1; }
            else if (sender == numericUpDownAux2)
            { ax = 2; pt = 2; }

            _ptopts.SendAxisCommand(ax, pt, d1);
        }

        /// <summary>
        /// Yes resets and initializes both axes, No resets only the aux axis, and Cancel does
        /// nothing.
        /// </summary>
        private void buttonSetStart_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show(_ptopts.GetStartPositionInstructions(), "Slave/TB3 Set Starting Point", MessageBoxButtons.YesNoCancel);
            if (dr == System.Windows.Forms.DialogResult.Yes)
            {
                _ptopts.ResetAndInitializeBothAxes();
            }
            else if (dr == System.Windows.Forms.DialogResult.No)
            {
                _ptopts.ResetAux();
            }
        }

        /// <summary>
        /// Resets the shot count and then resends the initialization strings, in that order.
        /// </summary>
        private void buttonHome_Click(object sender, EventArgs e)
        {
            _ptopts.SendResetShots();
            _ptopts.SendInitializationStrings();

        }
    }
}
