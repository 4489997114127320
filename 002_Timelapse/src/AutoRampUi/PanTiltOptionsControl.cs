/*
 * Binds a PanTiltOptions object to a panel of WinForms controls for port and device choice,
 * connecting, calibration, jogging, bulb tests, aperture stepping, the aux axis and a raw command
 * console. The Options setter in the designer partial stores the object, lists serial ports and
 * subscribes the handle* methods. Device events can arrive off the UI thread, so each handle*
 * method posts its update* partner to HostForm's thread with BeginInvoke. This means HostForm must
 * be set before the device reports anything. updateEnablePanTiltControl rebuilds every control's
 * state from pfOptions, and most user handlers write a setting and then call it. The
 * receivingSetup flag stops the control changes made during that rebuild from being written back.
 */
using System;
using System.Windows.Forms;
using PellaTo;
using GBUtility;
using System.IO.Ports;
using Timelapse.Ui;

namespace AutoRampUi
{
    public partial class PanTiltOptionsControl : UserControl
    {
        #region Initialize
        /// <summary>
        /// Feedback guard: while true, the CheckedChanged, ValueChanged and SelectedIndexChanged
        /// handlers do nothing. It starts true so the values the designer sets inside
        /// InitializeComponent don't reach pfOptions, which is not yet assigned at that point.
        /// </summary>
        bool receivingSetup = true;

        /// <summary>
        /// Must equal the length of FStopValues. The stop-stepping loops use it as their index
        /// bound.
        /// </summary>
        public const int FStopCount = 18;
        /// <summary>
        /// Static, so every instance of this control shares it. When true, the test-bulb spinner's
        /// minimum becomes TB3MinBulbDuration. When false, the minimum is 0. It mirrors
        /// checkBoxUseOffset.
        /// </summary>
        private static bool bGoodMCU = true;
        /// <summary>
        /// Ascending table that the one-stop buttons snap to. Each entry after index 1 is the
        /// previous one times about √2, so neighbouring entries are one stop apart.
        /// </summary>
        public static double[] FStopValues = new double[FStopCount]
        {
            -0.7, 1.0, 1.4, 2.0, 2.8, 4.0, 5.6, 8.0, 11.0, 16.0, 22.0, 32.0, 45.0, 64.0, 90.0, 128.0, 180.0, 256.0
        };
        private delegate void MessageCallback(string text);

        private PellaTo.PanTiltOptions pfOptions;
        /// <summary>
        /// Null after construction. The shown code neither reads nor assigns it.
        /// </summary>
        public DisplayItem Callbacks;
        /// <summary>
        /// The form whose thread receives the marshalled UI updates. The handle* wrappers read it,
        /// and it becomes the parent of the aperture dialog.
        /// </summary>
        public Form HostForm;

        /// <summary>
        /// The constructor.
        /// </summary>
        public PanTiltOptionsControl()
        {
            InitializeComponent();
            // Only from here on do designer-fired change events reach the handlers.
            receivingSetup = false;
            this.Callbacks = null;
            this.HostForm = null;
        }

        #endregion
        #region Pan Tilt Port

        private void handlePanTiltError(string text)
        {
            // Runs on the UI thread, reached through handlePanTiltError1.
            MessageBox.Show(text, "Pan-Tilt Error");
        }
        private void handlePanTiltError1(string text)
        {
            // If the host form has no window handle yet, BeginInvoke cannot be used, so the error
            // is dropped instead of shown.
            if (this.HostForm.IsHandleCreated)
            {
                if (this.HostForm.InvokeRequired)
                {
                    // BeginInvoke queues the call and returns immediately, so the device thread
                    // does not wait for the user to close the message box.
                    this.HostForm.BeginInvoke(new MessageCallback(handlePanTiltError), new object[] { text });
                }
                else
                {
                    handlePanTiltError(text);
                }
            }
        }

        private void handlePanTiltColMessage(string text)
        {
            // Appends each device response as its own line to the debug log.
            if (textBoxSerialRead != null)
            {
                textBoxSerialRead.Text += text + Environment.NewLine;
            }
        }
        /// <summary>
        /// Subscribed to OnResponseReceived together with handlePanTiltResponse3, so each response
        /// feeds both the debug log and the bulb result box.
        /// </summary>
        private void handlePanTiltResponse(string text)
        {
            if (this.HostForm.IsHandleCreated)
            {
                if (this.HostForm.InvokeRequired)
                {
                    this.HostForm.BeginInvoke(new MessageCallback(handlePanTiltColMessage), new object[] { text });
                }
                else
                {
                    handlePanTiltColMessage(text);
                }
            }
        }
        private void handlePanTiltResponse2(string text)
        {
            // Only bulb replies contain "*OK=". The box is reduced to "OK=true" or "OK=false" when
            // one of those appears. Otherwise the whole reply is shown. Other responses leave the
            // box unchanged.
            if (text.Contains("*OK="))
            {
                if (text.Contains("OK=true"))
                    textBoxBulbResponse.Text = "OK=true";
                else if (text.Contains("OK=false"))
                    textBoxBulbResponse.Text = "OK=false";
                else
                    textBoxBulbResponse.Text = text;
            }
        }
        private void handlePanTiltResponse3(string text)
        {
            if (this.HostForm.IsHandleCreated)
            {
                if (this.HostForm.InvokeRequired)
                {
                    this.HostForm.BeginInvoke(new MessageCallback(handlePanTiltResponse2), new object[] { text });
                }
                else
                {
                    handlePanTiltResponse2(text);
                }
            }
        }

        private void updatePanTiltPosition()
        {
            if (labelPanTiltPosition != null)
            {
                // Three display modes. As TB3 master, pan/tilt is shown to four decimals and the
                // aux Z to three. With aperture control, the full position is shown, including Z.
                // Otherwise, only pan/tilt is shown and the aux label is blanked.
                if (this.pfOptions.TB3_IsMaster == true)
                {
                    labelPanTiltPosition.Text = String.Format("Position: {0}", this.pfOptions.PositionCurrentActual.PanTiltString("0.0000","0.00"));
                    labelAuxPosition.Text = String.Format("Current position: {0:n3}", this.pfOptions.PositionCurrentActual.Z());
                }
                else if (this.pfOptions.EnableAvControl == true)
                {
                    labelPanTiltPosition.Text = String.Format("Position: {0}", this.pfOptions.PositionCurrentActual.ToString("0.00"));
                    labelAuxPosition.Text = "";
                }
                else
                {
                    labelPanTiltPosition.Text = String.Format("Position: {0}", this.pfOptions.PositionCurrentActual.PanTiltString("0.00"));
                    labelAuxPosition.Text = "";
                }
            }
        }
        private void handlePanTiltPosition()
        {
            if (this.HostForm.IsHandleCreated)
            {
                if (this.HostForm.InvokeRequired)
                {
                    // NotificationHandler takes no arguments, so no parameter array is passed,
                    // unlike the string handlers.
                    this.HostForm.BeginInvoke(new PanTiltOptions.NotificationHandler(updatePanTiltPosition));
                }
                else
                {
                    updatePanTiltPosition();
                }
            }
        }
        private void updateFStopPosition()
        {
            if (labelFStop != null)
            {
                // Z holds the iris stepper angle in degrees. FStopFromDegrees turns it into the
                // lens f-number for display.
                double dPosition = this.pfOptions.PositionCurrentActual.Z();
                double dFStop = this.pfOptions.FStopFromDegrees(dPosition);
                labelFStop.Text = String.Format("Current position: Av  = f/{0:n2}, Stepper at {1:n2}°", dFStop, dPosition);
            }
        }
        /// <summary>
        /// Subscribed to OnZPositionChanged together with handlePanTiltPosition, so one Z change
        /// refreshes both the f-stop label and the position labels.
        /// </summary>
        private void handleZPosition()
        {
            if (this.HostForm.IsHandleCreated)
            {
                if (this.HostForm.InvokeRequired)
                {
                    this.HostForm.BeginInvoke(new PanTiltOptions.NotificationHandler(updateFStopPosition));
                }
                else
                {
                    updateFStopPosition();
                }
            }
        }

        private void updatePanTiltResolution()
        {
            if (labelPanTiltResolution != null)
            {
                AuxStepper stepper;
                double fCirc;
                if (this.pfOptions.TB3_IsMaster == true)
                {
                    stepper = pfOptions.CurrentSetup.AuxStepper;
                    // Pulley circumference, π × diameter: the distance the aux axis moves per full
                    // turn. For example, a GearDiameter of 20 gives 62.83, shown as "62.83/360°".
                    fCirc = 3.14159 * stepper.GearDiameter;

                    labelPanTiltResolution.Text = String.Format("Resolution: {0}, {1:n2}/360°", this.pfOptions.Resolution.PanTiltString("0.0000"), fCirc );
                }
                else if (this.pfOptions.EnableAvControl == true)
                    labelPanTiltResolution.Text = String.Format("Resolution: {0}", this.pfOptions.Resolution.ToString("0.0000"));
                else
                    labelPanTiltResolution.Text = String.Format("Resolution: {0}", this.pfOptions.Resolution.PanTiltString("0.0000"));
            }
        }
        private void handlePanTiltResolution()
        {
            if (this.HostForm.IsHandleCreated)
            {
                if (this.HostForm.InvokeRequired)
                {
                    this.HostForm.BeginInvoke(new PanTiltOptions.NotificationHandler(updatePanTiltResolution));
                }
                else
                {
                    updatePanTiltResolution();
                }
            }
        }

        private void updatePanTiltLimits()
        {
            // As TB3 master the limit and speed labels are blanked rather than shown.
            if (this.pfOptions.TB3_IsMaster == true)
            {
                if (labelPanTiltMaximum != null)
                    labelPanTiltMaximum.Text = "";
                if (labelPanTiltMinimum != null)
                    labelPanTiltMinimum.Text = "";
                if (labelSpeed != null)
                    labelSpeed.Text = "";
            }
            else
            {
                if (labelPanTiltMaximum != null)
                {
                    // With aperture control, Maximum, Minimum and Speed are printed with ToString,
                    // which includes Z. Otherwise they use PanTiltString.
                    if (this.pfOptions.EnableAvControl == true)
                        labelPanTiltMaximum.Text = String.Format("Maximum: {0}", this.pfOptions.Maximum.ToString("0.0"));
                    else
                        labelPanTiltMaximum.Text = String.Format("Maximum: {0}", this.pfOptions.Maximum.PanTiltString("0.0"));
                }
                if (labelPanTiltMinimum != null)
                {
                    if (this.pfOptions.EnableAvControl == true)
                        labelPanTiltMinimum.Text = String.Format("Minimum: {0}", this.pfOptions.Minimum.ToString("0.0"));
                    else
                        labelPanTiltMinimum.Text = String.Format("Minimum: {0}", this.pfOptions.Minimum.PanTiltString("0.0"));
                }
                if (labelSpeed != null)
                {
                    if (this.pfOptions.EnableAvControl == true)
                        labelSpeed.Text = String.Format("Speed: {0}", this.pfOptions.CurrentSetup.Speed.ToString("0.0"));
                    else
                        labelSpeed.Text = String.Format("Speed: {0}", this.pfOptions.CurrentSetup.Speed.PanTiltString("0.0"));
                }
            }
        }
        private void handlePanTiltLimits()
        {
            if (this.HostForm.IsHandleCreated)
            {
                if (this.HostForm.InvokeRequired)
                {
                    this.HostForm.BeginInvoke(new PanTiltOptions.NotificationHandler(updatePanTiltLimits));
                }
                else
                {
                    updatePanTiltLimits();
                }
            }
        }

        private void updatePanTiltVersion(string text)
        {
            // The text argument is ignored. The label always shows pfOptions.Version.
            if (labelVersion != null)
            {
                labelVersion.Text = "";

                labelVersion.Text += this.pfOptions.Version;
            }
        }
        private void handlePanTiltVersion(string text)
        {
            if (this.HostForm.IsHandleCreated)
            {
                if (this.HostForm.InvokeRequired)
                {
                    this.HostForm.BeginInvoke(new MessageCallback(updatePanTiltVersion), new object[] { text });
                }
                else
                {
                    updatePanTiltVersion(text);
                }
            }
        }

        /// <summary>
        /// Any connection change, whatever its message, triggers a full rebuild of the control.
        /// </summary>
        private void handlePanTiltConnectionChanged(string text)
        {
            this.handlePanTiltConnected();
        }

        /// <summary>
        /// Central refresh. It must run on the UI thread, which handlePanTiltConnected ensures. It
        /// can be entered while receivingSetup is already true, for example from a dialog handler,
        /// so it saves the old value and restores it at the end rather than forcing false.
        /// </summary>
        void updateEnablePanTiltControl()
        {
            bool receivingOld = receivingSetup;
            receivingSetup = true;
            // A port that reports open is treated as a connected device. This decides the version
            // label and the Open, Close, Calibrate and test buttons below.
            bool bVersion = pfOptions.IsPortOpen();

            checkBoxEnablePanTiltControl.Checked = pfOptions.EnablePanTiltControl;

            labelVersion.Visible = bVersion;
            this.updatePanTiltVersion(pfOptions.Version);

            groupBoxComPort.Enabled = pfOptions.EnablePanTiltControl;

            if (pfOptions != null && pfOptions.ComPort != null)
            {
                // The stored port may not be among the enumerated ones, for example when the
                // device is unplugged. Adding it first means FindStringExact on the next line
                // finds it, so SelectedIndex never receives -1 for a non-empty name.
                if (pfOptions.ComPort.Length > 0 && comboBoxComPorts.FindStringExact(pfOptions.ComPort) < 0)
                    comboBoxComPorts.Items.Add(pfOptions.ComPort);

                if (pfOptions.ComPort.Length > 0)
                    comboBoxComPorts.SelectedIndex = comboBoxComPorts.FindStringExact(pfOptions.ComPort);
            }
            string strBaud = pfOptions.BaudRate.ToString();
            // The same add-then-select pattern as the port list. It keeps a stored rate outside
            // the seven standard entries selectable.
            if (strBaud.Length > 0 && comboBoxBaudRate.FindStringExact(strBaud) < 0)
                comboBoxBaudRate.Items.Add(strBaud);
            if (strBaud.Length > 0)
                comboBoxBaudRate.SelectedIndex = comboBoxBaudRate.FindStringExact(strBaud);

            labelComPort.Text = String.Format("Port '{0}'", pfOptions.ComPort);

            textBoxInfo.Text = pfOptions.ToString();

            this.updatePanTiltPosition();
            this.updatePanTiltResolution();
            this.updatePanTiltLimits();

            // Setting Checked raises CheckedChanged on both radio buttons. receivingSetup keeps
            // those events from writing back.
            radioButtonOpenDirectedPerception.Checked = pfOptions.OpenDirectedPerception;
            radioButtonOpenEMotimoTB3.Checked = pfOptions.OpenEMotimoTB3;
            // The device type cannot change while the port is open.
            radioButtonOpenDirectedPerception.Enabled = !pfOptions.IsPortOpen();
            radioButtonOpenEMotimoTB3.Enabled = !pfOptions.IsPortOpen();

            if (this.pfOptions.TB3_IsMaster == true)
            {
                labelSpeedMax.Text = "";
                labelSpeedMin.Text = "";
                buttonCalibrate.Text = "Set start point";
                toolTip.SetToolTip(buttonCalibrate, "Use joystick to move to the starting point");
            }
            else
            {
                if (pfOptions.IsEmotimo == true)
                {
                    buttonCalibrate.Text = "Center";
                    toolTip.SetToolTip(buttonCalibrate, "Use joystick to move to the center position");
                }
                else
                {
                    buttonCalibrate.Text = "Calibrate";
                    toolTip.SetToolTip(buttonCalibrate, "Run the unit's calibration cycle");
                }

                labelSpeedMax.Text = String.Format("Speed maximum: {0}  (°/sec)", pfOptions.SpeedMaximum.PanTiltString("0.00"));
                labelSpeedMin.Text = String.Format("Speed minimum: {0}  (°/sec)", pfOptions.SpeedMinimum.PanTiltString("0.00"));


            }

            buttonOpen.Enabled = (!bVersion && pfOptions.EnablePanTiltControl == true);
            // Calibrate needs a supported unit and an open port. The pan/tilt jog group
            // additionally needs control to be enabled.
            buttonCalibrate.Enabled = (pfOptions.IsSupported == true) ? bVersion : false;
            buttonClose.Enabled = (bVersion && pfOptions.EnablePanTiltControl == true);
            groupBoxPanTilt.Enabled = ((pfOptions.IsSupported == true) && (bVersion != false) && (pfOptions.EnablePanTiltControl == true));

            if (this.pfOptions.TB3_IsMaster == true)
                toolTip.SetToolTip(buttonHome, "Move to starting point");
            else
                toolTip.SetToolTip(buttonHome, "Move to center position");

            if (this.pfOptions.IsEmotimo == true)
                buttonHome.Text = "Move to 0,0";
            else
                buttonHome.Text = "Center";
            // Clamped before assignment because NumericUpDown.Value throws when given a value
            // outside Minimum..Maximum. A stored TestDegrees of 45 becomes 30 here.
            numericUpDownTestDegrees.Value = this.GetCorrectDecimal(numericUpDownTestDegrees, (decimal)pfOptions.TestDegrees);

            groupBoxBulbControl.Enabled = (pfOptions.IsEmotimo == true) || (pfOptions.EnableTB3BulbControl == true);
            buttonTestBulb.Enabled = (bVersion && pfOptions.EnableTB3BulbControl == true);
            checkBoxEnableBulbControl.Checked = pfOptions.EnableTB3BulbControl;
            // Minimum is set before Value is clamped, so the clamp below uses the current minimum.
            if (bGoodMCU == true)
                numericUpDownTestBulbDuration.Minimum = this.pfOptions.TB3MinBulbDuration;
            else
                numericUpDownTestBulbDuration.Minimum = 0;
            numericUpDownTestBulbDuration.Value = this.GetCorrectDecimal(numericUpDownTestBulbDuration, this.pfOptions.TB3TestBulbDuration);
            // Writes the clamped duration back. For example, a stored 10 with a minimum of 50
            // becomes 50 in both the spinner and pfOptions.
            this.pfOptions.TB3TestBulbDuration = (int)numericUpDownTestBulbDuration.Value;
            checkBoxUseOffset.Checked = bGoodMCU;

            // The aperture group is never enabled as TB3 master. Otherwise it needs aperture
            // control on an eMotimo unit, or DoAvControl already set.
            groupBoxAvControl.Enabled =
                (((pfOptions.EnableAvControl == true) && (pfOptions.IsEmotimo == true)) ||
                pfOptions.DoAvControl == true) && (pfOptions.TB3_IsMaster == false);
            buttonAvAdjust.Enabled = (bVersion && pfOptions.EnableAvControl == true) && (pfOptions.IsEmotimo == true);
            // The four f-stop move buttons also need DoAvControl and a completed aperture
            // adjustment (AvIsAdjusted), on top of the Adjust button's conditions.
            buttonfmax.Enabled = buttonAvAdjust.Enabled && pfOptions.DoAvControl == true && pfOptions.AvIsAdjusted == true;
            buttonfmin.Enabled = buttonAvAdjust.Enabled && pfOptions.DoAvControl == true && pfOptions.AvIsAdjusted == true;
            buttonMinusOneStop.Enabled = buttonAvAdjust.Enabled && pfOptions.DoAvControl == true && pfOptions.AvIsAdjusted == true;
            buttonPlusOneStop.Enabled = buttonAvAdjust.Enabled && pfOptions.DoAvControl == true && pfOptions.AvIsAdjusted == true;

            checkBoxDoAvControl.Checked = pfOptions.DoAvControl;
            if ((pfOptions.EnableAvControl == true) && (pfOptions.IsEmotimo == true))
            {
                labelStepper.Text = String.Format("{0} stepper/{1} lens",
                    pfOptions.CurrentSetup.IrisStepper.Name, pfOptions.CurrentSetup.CineLens.Name);
                this.updateFStopPosition();
                buttonfmax.Text = String.Format("f/{0:n1}", pfOptions.CurrentSetup.CineLens.MaxFStop);
                buttonfmin.Text = String.Format("f/{0:n1}", pfOptions.CurrentSetup.CineLens.MinFStop);
            }
            else
            {
                labelStepper.Text = "...";
            }

            labelAuxStepper.Text = pfOptions.CurrentSetup.AuxStepper.Name;
            // The aux axis is only usable on an eMotimo unit in TB3 master mode.
            groupBoxAuxAxis.Enabled = (pfOptions.IsEmotimo == true) && (pfOptions.TB3_IsMaster == true);
            checkBoxReverseAux.Checked = pfOptions.CurrentSetup.ReverseAux;
            numericUpDownAuxStepDistance.Value = this.GetCorrectDecimal(numericUpDownAuxStepDistance, (decimal)pfOptions.TestDistance);
            checkBoxAuxEnable.Checked = pfOptions.TB3MasterSettings.TB3_ZEngaged;

            // The debug console appears only when pfOptions.Debugging is set.
            groupBoxDebug.Visible = pfOptions.Debugging;
            receivingSetup = receivingOld;
        }
        /// <summary>
        /// Thread-safe entry point to updateEnablePanTiltControl. User handlers that run on the UI
        /// thread take the direct branch. Device events take the BeginInvoke branch. Nothing
        /// happens while HostForm is null or has no handle.
        /// </summary>
        private void handlePanTiltConnected()
        {
            if (this.HostForm != null)
                if (this.HostForm.IsHandleCreated)
                {
                    if (this.HostForm.InvokeRequired)
                    {
                        this.HostForm.BeginInvoke(new PanTiltOptions.NotificationHandler(updateEnablePanTiltControl));
                    }
                    else
                    {
                        updateEnablePanTiltControl();
                    }
                }
        }
        /// <summary>
        /// A status change only refreshes the position labels. The status text is not shown.
        /// </summary>
        private void handlePanTiltStatus(string text)
        {
            handlePanTiltPosition();
        }
        private decimal GetCorrectDecimal(NumericUpDown upDown, decimal v)
        {
            // Clamps v into the spinner's range. For example, with Minimum 1 and Maximum 30, v = 0
            // gives 1 and v = 12 gives 12.
            return Math.Max(Math.Min(v, upDown.Maximum), upDown.Minimum);
        }

        /// <summary>
        /// Exposes the root panel so a host can place it in its own layout.
        /// </summary>
        public Panel Panel
        {
            get { return panel1; }
        }

        private void enumeratePanTiltPorts()
        {
            comboBoxComPorts.Items.Clear();
            string[] ports = SerialPort.GetPortNames();
            for (int i2 = 0; i2 < ports.Length; i2++)
            {
                string portname = ports[i2];
                // Keeps only upper-cased ASCII letters and digits of each port name. For example,
                // "com3" is listed as "COM3", and any other characters are dropped.
                string str2 = portname.ToUpper();
                string filteredName = "";
                for (int j = 0; j < str2.Length; j++)
                {
                    char c = str2[j];
                    if (((c >= '0') && (c <= '9')) || ((c >= 'A') && (c <= 'Z')))
                    {
                        filteredName = filteredName + c;
                    }
                }
                comboBoxComPorts.Items.Add(filteredName);
            }

        }

        private void buttonPanTiltSetting_Click(object sender, EventArgs e)
        {
            PanTiltSettingsDialog dlg = new PanTiltSettingsDialog();
            dlg.Options = this.pfOptions;
            DialogResult res = DialogResult.OK;
            // Only an OK result ends the loop. Every other result shows the dialog again. On Retry
            // the default setup is applied, and after a 500 ms pause the options are given to the
            // dialog again before it reopens.
            do
            {
                res = dlg.ShowDialog();
                if (res == DialogResult.Retry)
                {
                    this.pfOptions.ApplyDefaultSetup();
                    System.Threading.Thread.Sleep(500);
                    dlg.Options = this.pfOptions;
                }
            }
            while (res != DialogResult.OK);
        }

        private void buttonChooseLens_Click(object sender, EventArgs e)
        {
            CineLensDialog dlg = new CineLensDialog();
            dlg.Options = this.pfOptions;
            dlg.ShowDialog();

            // The lens picked in the dialog becomes part of InitialSetup too. The aux limits are
            // then resent as MaxDegrees to 0, which SendAuxLimits receives for the new lens.
            pfOptions.InitialSetup.CineLens = pfOptions.CurrentSetup.CineLens;
            pfOptions.SendAuxLimits(pfOptions.MaxDegrees, 0);
            this.updateEnablePanTiltControl();
        }

        private void buttonChooseStepper_Click(object sender, EventArgs e)
        {
            // Cloned before the dialog runs, so the pre-dialog stepper values are still available
            // for the resolution ratio below.
            IrisStepper oldStepper = (IrisStepper)pfOptions.CurrentSetup.IrisStepper.Clone();
            StepperDialog dlg = new StepperDialog();
            dlg.Options = this.pfOptions;
            dlg.ShowDialog();
            pfOptions.InitialSetup.IrisStepper = pfOptions.CurrentSetup.IrisStepper;
            IrisStepper newStepper = pfOptions.CurrentSetup.IrisStepper;
            // Rescales the Z resolution by old/new for motor steps, microstepping and gear ratio.
            // For example, going from 400 to 200 motor steps with the other two unchanged doubles
            // Z, so each step covers twice the angle.
            pfOptions.Resolution.Z(pfOptions.Resolution.Z() *
                (oldStepper.MotorSteps / newStepper.MotorSteps) *
                (oldStepper.MicroStepping / newStepper.MicroStepping) *
                (oldStepper.GearRatio / newStepper.GearRatio));

            pfOptions.SendAuxLimits(pfOptions.MaxDegrees, 0);
            this.updateEnablePanTiltControl();
        }

        private void checkBoxEnablePanTiltControl_CheckedChanged(object sender, EventArgs e)
        {
            if (receivingSetup == false)
            {
                // Only user clicks reach here. After the flag changes, the rebuild enables or
                // disables the port group and buttons.
                pfOptions.EnablePanTiltControl = checkBoxEnablePanTiltControl.Checked;
                this.updateEnablePanTiltControl();
            }
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            // TryConnect returns null on success and a message on failure. The rebuild runs in
            // both cases so the buttons match the resulting port state.
            string str = pfOptions.TryConnect();
            if(str != null)
                MessageBox.Show(str);
            this.updateEnablePanTiltControl();
        }
        private void buttonClose_Click(object sender, EventArgs e)
        {
            pfOptions.Disconnect();

            // The port list is rebuilt after closing, so devices plugged in or removed meanwhile
            // show up in it.
            this.enumeratePanTiltPorts();
            this.updateEnablePanTiltControl();
        }

        private void comboBoxComPorts_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (receivingSetup == false)
            {
                // Also fires when a port is selected by the user, and is guarded by receivingSetup
                // so the rebuild's own selection does not write back.
                pfOptions.ComPort = string.Copy((string)comboBoxComPorts.SelectedItem);
                this.updateEnablePanTiltControl();
            }
        }

        private void buttonCalibrate_Click(object sender, EventArgs e)
        {
            DialogResult result;
            if (pfOptions.IsEmotimo == true)
            {
                // On eMotimo units the three answers mean different things. Yes resets and
                // initializes both axes, No resets only the aux axis, and Cancel does nothing. The
                // rebuild runs after any of them.
                result = MessageBox.Show(pfOptions.GetCalibrationInstructions(), "Pan/Tilt Control", MessageBoxButtons.YesNoCancel);
                if (result == DialogResult.Yes)
                {
                    pfOptions.ResetAndInitializeBothAxes();
                }
                else if (result == DialogResult.No)
                {
                    pfOptions.ResetAux();
                }
                this.updateEnablePanTiltControl();
            }
            else
            {
                // Other units get OK/Cancel, and only OK runs the reset and the rebuild.
                result = MessageBox.Show(pfOptions.GetCalibrationInstructions(), "Pan/Tilt Control", MessageBoxButtons.OKCancel);
                if (result == DialogResult.OK)
                {
                    pfOptions.ResetAndInitializeBothAxes();
                    this.updateEnablePanTiltControl();
                }
            }
        }

        private void comboBoxBaudRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (receivingSetup == false)
            {
                string str = string.Copy((string)comboBoxBaudRate.SelectedItem);
                // A parse failure is caught and ignored, so BaudRate and the display keep their
                // previous state.
                try
                {
                    pfOptions.BaudRate = int.Parse(str);
                    this.handlePanTiltConnected();
                }
                catch
                {
                }
            }
        }

        private void buttonTestBulb_Click(object sender, EventArgs e)
        {
            uint requestedDuration, shutterTimeout;
            // The duration is sent as milliseconds, per the spinner's label. A non-null return is
            // an error message.
            string error = pfOptions.SendBulbExposure((uint)numericUpDownTestBulbDuration.Value, false, out requestedDuration, out shutterTimeout);
            if (error != null)
                MessageBox.Show(error, "Pan-Tilt Error");
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            textBoxSerialRead.Text = "";
        }

        private void buttonSendCommand_Click(object sender, EventArgs e)
        {
            pfOptions.SendCommand(textBoxCommand.Text);
        }

        private void textBoxCommand_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the command box sends it, like the Send button.
            if (e.KeyCode == Keys.Return)
                buttonSendCommand_Click(sender, e);
        }

        private void buttonHome_Click(object sender, EventArgs e)
        {
            // Until the initial query of the unit has completed, and outside TB3 master mode, the
            // click does not move the head. It beeps and resends the initialization strings
            // instead. The four jog handlers below follow the same pattern.
            if ((pfOptions.QueryAllCompleted == false) && pfOptions.TB3_IsMaster == false)
            {
                System.Media.SystemSounds.Beep.Play();
                pfOptions.SendInitializationStrings();
            }
            else
            {
                pfOptions.ZeroPanTilt();
                pfOptions.SendInitializationStrings();
            }
        }

        private void buttonMoveLeft_Click(object sender, EventArgs e)
        {
            if ((pfOptions.QueryAllCompleted == false) && pfOptions.TB3_IsMaster == false)
            {
                System.Media.SystemSounds.Beep.Play();
                pfOptions.SendInitializationStrings();
            }
            else
            {
                // Pans left by the step degrees. Right uses +TestDegrees, up is +TestDegrees on
                // tilt and down is -TestDegrees.
                pfOptions.JogPan(-pfOptions.TestDegrees);
                pfOptions.SendInitializationStrings();
            }
        }

        private void buttonMoveRight_Click(object sender, EventArgs e)
        {
            if ((pfOptions.QueryAllCompleted == false) && pfOptions.TB3_IsMaster == false)
            {
                System.Media.SystemSounds.Beep.Play();
                pfOptions.SendInitializationStrings();
            }
            else
            {
                pfOptions.JogPan(pfOptions.TestDegrees);
                pfOptions.SendInitializationStrings();
            }
        }

        private void buttonMoveUp_Click(object sender, EventArgs e)
        {
            if ((pfOptions.QueryAllCompleted == false) && pfOptions.TB3_IsMaster == false)
            {
                System.Media.SystemSounds.Beep.Play();
                pfOptions.SendInitializationStrings();
            }
            else
            {
                pfOptions.JogTilt(pfOptions.TestDegrees);
                pfOptions.SendInitializationStrings();
            }
        }

        private void buttonMoveDown_Click(object sender, EventArgs e)
        {
            if ((pfOptions.QueryAllCompleted == false) && pfOptions.TB3_IsMaster == false)
            {
                System.Media.SystemSounds.Beep.Play();
                pfOptions.SendInitializationStrings();
            }
            else
            {
                pfOptions.JogTilt(-pfOptions.TestDegrees);
                pfOptions.SendInitializationStrings();
            }
        }

        private void checkBoxEnableBulbControl_CheckedChanged(object sender, EventArgs e)
        {
            if (receivingSetup == false)
            {
                pfOptions.EnableTB3BulbControl = checkBoxEnableBulbControl.Checked;
                // Goes through handlePanTiltConnected rather than calling the rebuild directly,
                // which also works if this runs before HostForm's handle exists, in that case
                // skipping the rebuild.
                this.handlePanTiltConnected();
           }
        }
        private void numericUpDownTestBulbDuration_ValueChanged(object sender, EventArgs e)
        {
            if (receivingSetup == false)
            {
                pfOptions.TB3TestBulbDuration = (int)numericUpDownTestBulbDuration.Value;
                this.handlePanTiltConnected();
            }
        }

        private void checkBoxUseOffset_CheckedChanged(object sender, EventArgs e)
        {
            if (receivingSetup == false)
            {
                // Changes the static flag, so other instances pick it up on their next rebuild.
                bGoodMCU = checkBoxUseOffset.Checked;
                this.handlePanTiltConnected();
            }
        }

        private void checkBoxDoAvControl_CheckedChanged(object sender, EventArgs e)
        {
            if (receivingSetup == false)
            {
                pfOptions.DoAvControl = checkBoxDoAvControl.Checked;
                // When aperture control is switched off, the aux axis is queried again.
                if(pfOptions.DoAvControl==false)
                    pfOptions.QueryAux();
                this.handlePanTiltConnected();
            }
        }
        /// <summary>
        /// Moves only the iris axis. The current position is cloned, only its Z is replaced with
        /// the stepper angle for fStop, and the resulting position is sent, so pan and tilt stay
        /// where they are.
        /// </summary>
        void MoveTo(double fStop)
        {
            double current = pfOptions.DegreesFromFStop(fStop);
            TalmeVio.Position position = (TalmeVio.Position)pfOptions.PositionCurrentActual.Clone();
            position.Z(current);
            pfOptions.MoveTo(position);
        }

        private void buttonAvAdjust_Click(object sender, EventArgs e)
        {
            // Blocks the change handlers while the modal dialog runs. Option changes made by the
            // dialog then cannot be echoed back through this control's events. The flag is cleared
            // before the final rebuild.
            this.receivingSetup = true;
            ApertureAdjustForm dlg = new ApertureAdjustForm();
            dlg.ParentForm = this.HostForm;
            dlg.Options = this.pfOptions;
            dlg.ShowDialog();
            this.receivingSetup = false;
            dlg.Dispose();
            this.handlePanTiltConnected();
        }

        private void buttonChooseAuxStepper_Click(object sender, EventArgs e)
        {
            AuxStepperDialog dlg = new AuxStepperDialog();
            dlg.Options = this.pfOptions;
            dlg.ShowDialog();

            pfOptions.InitialSetup.AuxStepper = pfOptions.CurrentSetup.AuxStepper;
            AuxStepper newStepper = pfOptions.CurrentSetup.AuxStepper;

            // Microsteps per pulley turn. For example, 200 motor steps × 16 microsteps × gear
            // ratio 1 gives 3200.
            double resolution = newStepper.MotorSteps * newStepper.MicroStepping * newStepper.GearRatio;
            // Distance per microstep: circumference divided by microsteps per turn. With a
            // GearDiameter of 20 that is 62.83 / 3200 ≈ 0.0196.
            pfOptions.Resolution.Z(3.14159 * newStepper.GearDiameter / resolution);
            this.updateEnablePanTiltControl();
        }

        private void checkBoxReverseAux_CheckedChanged(object sender, EventArgs e)
        {
            if (receivingSetup == false)
            {
                pfOptions.CurrentSetup.ReverseAux = checkBoxReverseAux.Checked;
                // Copied into InitialSetup so the direction is kept alongside the other chosen
                // setup values.
                pfOptions.InitialSetup.ReverseAux = pfOptions.CurrentSetup.ReverseAux;
                this.updatePanTiltPosition();
                this.updateEnablePanTiltControl();
            }
        }

        private void buttonMinusOneStop_Click(object sender, EventArgs e)
        {
            double current = pfOptions.PositionCurrentActual.Z();
            double fstop = pfOptions.FStopFromDegrees(current);

            int ii = 0;
            // Finds the first table entry more than 0.3 above the current f-number, capped at the
            // last entry. For example, reading 5.6 passes 4.0 and 5.6 (threshold 5.3) and stops at
            // 8.0. A reading of 5.2 stops at 5.6, because 5.2 < 5.3.
            while (ii < FStopCount - 1 && fstop >= FStopValues[ii] - 0.3)
                ii++;
            fstop = FStopValues[ii];

            this.MoveTo(fstop);
        }

        private void buttonPlusOneStop_Click(object sender, EventArgs e)
        {
            double current = pfOptions.PositionCurrentActual.Z();
            double fstop = pfOptions.FStopFromDegrees(current);

            int ii = FStopCount;
            // Scans down from the top for the last entry that is 0.3 or more below the current
            // f-number. For example, reading 5.6 passes 256 down to 5.6 (threshold 5.9) and stops
            // with ii at 6, so the target is FStopValues[5] = 4.0.
            while (ii > 0 && fstop <= FStopValues[ii - 1] + 0.3)
                ii--;
            fstop = FStopValues[ii - 1];

            this.MoveTo(fstop);
        }

        private void buttonfmin_Click(object sender, EventArgs e)
        {
            // The lens's MinFStop and MaxFStop are sent as the MoveTo targets.
            double value = pfOptions.CurrentSetup.CineLens.MinFStop;

            this.MoveTo(value);

        }

        private void buttonfmax_Click(object sender, EventArgs e)
        {
            double value = pfOptions.CurrentSetup.CineLens.MaxFStop;

            this.MoveTo(value);
        }

        private void buttonAuxHome_Click(object sender, EventArgs e)
        {
            this.pfOptions.SetAuxCommanded(0);
        }
        private void buttonAuxStepLeft_Click(object sender, EventArgs e)
        {
            // Moves the aux axis by TestDistance, in the same units as the stepper circumference.
            // The right-step button uses the positive value.
            this.pfOptions.OffsetAux(-this.pfOptions.TestDistance);
        }

        private void buttonAuxStepRight_Click(object sender, EventArgs e)
        {
            this.pfOptions.OffsetAux(this.pfOptions.TestDistance);
        }

        private void numericUpDownTestDegrees_ValueChanged(object sender, EventArgs e)
        {
            // Stores the new step size without a rebuild. The jog buttons read TestDegrees when
            // clicked.
            if(this.receivingSetup==false)
                this.pfOptions.TestDegrees = (double)numericUpDownTestDegrees.Value;
        }

        private void numericUpDownAuxStepDistance_ValueChanged(object sender, EventArgs e)
        {
            if(this.receivingSetup==false)
                this.pfOptions.TestDistance = (double)numericUpDownAuxStepDistance.Value;
        }

        private void checkBoxAuxEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (receivingSetup == false)
            {
                // Sends the engage state directly. The checkbox is read back from
                // TB3MasterSettings.TB3_ZEngaged on the next rebuild.
                this.pfOptions.SendZEngaged(checkBoxAuxEnable.Checked);
            }
        }

        private void radioButtonOpenEMotimoTB3_CheckedChanged(object sender, EventArgs e)
        {
            if (receivingSetup == false)
            {
                // Both flags are written from this button's own state. Checking one radio button
                // also unchecks the other, so both handlers run, and each leaves the two flags
                // opposite to each other.
                pfOptions.OpenEMotimoTB3 = radioButtonOpenEMotimoTB3.Checked;
                pfOptions.OpenDirectedPerception = !radioButtonOpenEMotimoTB3.Checked;
                this.handlePanTiltConnected();
            }
        }

        private void radioButtonOpenDirectedPerception_CheckedChanged(object sender, EventArgs e)
        {
            if (receivingSetup == false)
            {
                pfOptions.OpenDirectedPerception = radioButtonOpenDirectedPerception.Checked;
                pfOptions.OpenEMotimoTB3 = !radioButtonOpenDirectedPerception.Checked;
                this.handlePanTiltConnected();
            }
        }


        #endregion
    }
}
