/*
 * Binds a PanTiltOptions object to a dialog for pan and tilt speed, direction, holding and moving
 * power, and power-up calibration. Assigning Options copies CurrentSetup into the controls and
 * clears _initialising. After that, each handler writes its control's value back into CurrentSetup
 * and pushes it on through ApplySetup or SendInitializationStrings. The limits-changed event keeps
 * the speed boxes' maxima in step with SpeedMaximum. Save settings snapshots CurrentSetup into
 * InitialSetup, and Reset to defaults closes the dialog with DialogResult.Retry for the caller to
 * act on.
 */
using System;
using System.Windows.Forms;
using PellaTo;

namespace AutoRampUi
{
    public partial class PanTiltSettingsDialog : Form
    {
        public PanTiltSettingsDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Options must be set before the user touches the dialog, since every handler dereferences
        /// _panTiltOptions.
        /// </summary>
        public PanTiltOptions Options
        {
            get { return _panTiltOptions; }
            set
            {
                _panTiltOptions = value;
                // Subscribing here lets later changes to SpeedMaximum reach the speed boxes
                // through SetSpeedLimits.
                _panTiltOptions.OnLimitsChanged += Options_OnLimitsChanged;
                OptionsToDialogValues();
            }
        }
        private PanTiltOptions _panTiltOptions = null;

        /// <summary>
        /// NumericUpDown pulls Value down when Maximum drops below it, so once _initialising is
        /// false, lowering a limit also raises ValueChanged and re-applies the lowered speed.
        /// </summary>
        private void SetSpeedLimits()
        {
            if (numericUpDownPanSpeed != null)
            {
                numericUpDownPanSpeed.Maximum = (decimal)_panTiltOptions.SpeedMaximum.Pan;
            }
            if (numericUpDownTiltSpeed != null)
            {
                numericUpDownTiltSpeed.Maximum = (decimal)_panTiltOptions.SpeedMaximum.Tilt;
            }
        }

        private void Options_OnLimitsChanged()
        {
            SetSpeedLimits();
        }

        /// <summary>
        /// True from construction until the first OptionsToDialogValues finishes. While it is true,
        /// the handlers ignore the designer's initial Checked and Value assignments and the
        /// dialog's own loading.
        /// </summary>
        private bool _initialising = true;

        /// <summary>
        /// Clamps i because assigning an out-of-range Value throws. With Minimum 1 and Maximum 90,
        /// 120 gives Min(120, 90) = 90 and then Max(90, 1) = 90, while 0 gives Min(0, 90) = 0 and
        /// then Max(0, 1) = 1.
        /// </summary>
        private decimal ConstrainValueWithinUpDownBounds(NumericUpDown numericUpDown, decimal i)
        {
            return Math.Max(Math.Min(i, numericUpDown.Maximum), numericUpDown.Minimum);
        }

        /// <summary>
        /// Each power group is set by comparing the stored enum against every button, so one button
        /// per panel ends up checked when the value is one of the three choices.
        /// </summary>
        private void OptionsToDialogValues()
        {
            // The pan speed is clamped against the Maximum the box holds now, because the maxima
            // from SpeedMaximum are assigned further down, in the non-Emotimo branch.
            numericUpDownPanSpeed.Value = ConstrainValueWithinUpDownBounds(numericUpDownPanSpeed, (decimal)_panTiltOptions.CurrentSetup.Speed.Pan); ;

            checkBoxReversePan.Checked = _panTiltOptions.CurrentSetup.ReversePan;
            checkBoxReverseTilt.Checked = _panTiltOptions.CurrentSetup.ReverseTilt;

            radioButtonPanHoldRegular.Checked = (_panTiltOptions.CurrentSetup.PanHoldingPower == PanTiltSetup.HoldingPower.REGULAR);
            radioButtonPanHoldLow.Checked = (_panTiltOptions.CurrentSetup.PanHoldingPower == PanTiltSetup.HoldingPower.LOW);
            radioButtonPanHoldOff.Checked = (_panTiltOptions.CurrentSetup.PanHoldingPower == PanTiltSetup.HoldingPower.OFF);
            radioButtonPanMoveHigh.Checked = (_panTiltOptions.CurrentSetup.PanMovingPower == PanTiltSetup.MovingPower.HIGH);
            radioButtonPanMoveRegular.Checked = (_panTiltOptions.CurrentSetup.PanMovingPower == PanTiltSetup.MovingPower.REGULAR);
            radioButtonPanMoveLow.Checked = (_panTiltOptions.CurrentSetup.PanMovingPower == PanTiltSetup.MovingPower.LOW);
            // For IsEmotimo, the pan moving-power panel and all tilt power buttons are hidden,
            // tilt speed is shown but disabled, and the speed maxima are left as they were.
            if (_panTiltOptions.IsEmotimo)
            {
                panelMovingPower.Visible = false;

                numericUpDownTiltSpeed.Enabled = false;
                numericUpDownTiltSpeed.Value = ConstrainValueWithinUpDownBounds(numericUpDownTiltSpeed, (decimal)_panTiltOptions.CurrentSetup.Speed.Tilt);

                radioButtonTiltHoldRegular.Visible = false;
                radioButtonTiltHoldLow.Visible = false;
                radioButtonTiltHoldOff.Visible = false;
                radioButtonTiltMoveHigh.Visible = false;
                radioButtonTiltMoveRegular.Visible = false;
                radioButtonTiltMoveLow.Visible = false;
            }
            else
            {
                // Makes visible again the controls that the Emotimo branch hides, because Options
                // can be assigned again.
                panelMovingPower.Visible = true;
                numericUpDownTiltSpeed.Visible = true;
                checkBoxReverseTilt.Visible = true;
                radioButtonTiltHoldRegular.Visible = true;
                radioButtonTiltHoldLow.Visible = true;
                radioButtonTiltHoldOff.Visible = true;
                radioButtonTiltMoveHigh.Visible = true;
                radioButtonTiltMoveRegular.Visible = true;
                radioButtonTiltMoveLow.Visible = true;

                numericUpDownPanSpeed.Maximum = (decimal)_panTiltOptions.SpeedMaximum.Pan;
                numericUpDownTiltSpeed.Maximum = (decimal)_panTiltOptions.SpeedMaximum.Tilt;

                // Tilt speed is clamped only after its new Maximum is in place.
                numericUpDownTiltSpeed.Value = ConstrainValueWithinUpDownBounds(numericUpDownTiltSpeed, (decimal)_panTiltOptions.CurrentSetup.Speed.Tilt);

                radioButtonTiltHoldRegular.Checked = (_panTiltOptions.CurrentSetup.TiltHoldingPower == PanTiltSetup.HoldingPower.REGULAR);
                radioButtonTiltHoldLow.Checked = (_panTiltOptions.CurrentSetup.TiltHoldingPower == PanTiltSetup.HoldingPower.LOW);
                radioButtonTiltHoldOff.Checked = (_panTiltOptions.CurrentSetup.TiltHoldingPower == PanTiltSetup.HoldingPower.OFF);
                radioButtonTiltMoveHigh.Checked = (_panTiltOptions.CurrentSetup.TiltMovingPower == PanTiltSetup.MovingPower.HIGH);
                radioButtonTiltMoveRegular.Checked = (_panTiltOptions.CurrentSetup.TiltMovingPower == PanTiltSetup.MovingPower.REGULAR);
                radioButtonTiltMoveLow.Checked = (_panTiltOptions.CurrentSetup.TiltMovingPower == PanTiltSetup.MovingPower.LOW);
            }
            checkBoxCalibrateOnPowerUp.Checked = _panTiltOptions.CurrentSetup.CalibrateOnPowerUp;
            // The calibration checkbox can be edited only for IsDirectedPerception, but it still
            // shows its state otherwise.
            checkBoxCalibrateOnPowerUp.Enabled = _panTiltOptions.IsDirectedPerception;
            // Cleared last, so on the first load none of the assignments above reached ApplySetup
            // or SendInitializationStrings.
            _initialising = false;
        }

        private void OnChangeTestRunPowerSetting(object sender, EventArgs e)
        {
            _panTiltOptions.ApplyDefaultSetup();
        }

        /// <summary>
        /// Writes the pan speed into CurrentSetup and re-applies that whole setup object.
        /// </summary>
        private void numericUpDownSpeed_ValueChanged(object sender, EventArgs e)
        {
            if (!_initialising)
            {
                _panTiltOptions.CurrentSetup.Speed.Pan = (double)numericUpDownPanSpeed.Value;
                _panTiltOptions.ApplySetup(_panTiltOptions.CurrentSetup);
            }
        }

        private void numericUpDownTiltSpeed_ValueChanged(object sender, EventArgs e)
        {
            if (!_initialising)
            {
                _panTiltOptions.CurrentSetup.Speed.Tilt = (double)numericUpDownTiltSpeed.Value;
                _panTiltOptions.ApplySetup(_panTiltOptions.CurrentSetup);
            }
        }

        private void OnSendInitializationStrings(object sender, EventArgs e)
        {
            _panTiltOptions.SendInitializationStrings();
        }

        /// <summary>
        /// Shared by all twelve power buttons. CheckedChanged fires both for the button losing the
        /// check and for the one gaining it, so only the checked sender is acted on, and changing
        /// Regular to Low applies once. The sender is matched by reference to choose the field to
        /// set.
        /// </summary>
        private void radioButtonSettingChanged(object sender, EventArgs e)
        {
            if (!_initialising)
            {
                RadioButton radioButton = (RadioButton)sender;
                if (radioButton.Checked)
                {
                    if (radioButton == radioButtonPanHoldRegular)
                        _panTiltOptions.CurrentSetup.PanHoldingPower = PanTiltSetup.HoldingPower.REGULAR;
                    else if (radioButton == radioButtonPanHoldLow)
                        _panTiltOptions.CurrentSetup.PanHoldingPower = PanTiltSetup.HoldingPower.LOW;
                    else if (radioButton == radioButtonPanHoldOff)
                        _panTiltOptions.CurrentSetup.PanHoldingPower = PanTiltSetup.HoldingPower.OFF;
                    else if (radioButton == radioButtonPanMoveHigh)
                        _panTiltOptions.CurrentSetup.PanMovingPower = PanTiltSetup.MovingPower.HIGH;
                    else if (radioButton == radioButtonPanMoveRegular)
                        _panTiltOptions.CurrentSetup.PanMovingPower = PanTiltSetup.MovingPower.REGULAR;
                    else if (radioButton == radioButtonPanMoveLow)
                        _panTiltOptions.CurrentSetup.PanMovingPower = PanTiltSetup.MovingPower.LOW;
                    else if (radioButton == radioButtonTiltHoldRegular)
                        _panTiltOptions.CurrentSetup.TiltHoldingPower = PanTiltSetup.HoldingPower.REGULAR;
                    else if (radioButton == radioButtonTiltHoldLow)
                        _panTiltOptions.CurrentSetup.TiltHoldingPower = PanTiltSetup.HoldingPower.LOW;
                    else if (radioButton == radioButtonTiltHoldOff)
                        _panTiltOptions.CurrentSetup.TiltHoldingPower = PanTiltSetup.HoldingPower.OFF;
                    else if (radioButton == radioButtonTiltMoveHigh)
                        _panTiltOptions.CurrentSetup.TiltMovingPower = PanTiltSetup.MovingPower.HIGH;
                    else if (radioButton == radioButtonTiltMoveRegular)
                        _panTiltOptions.CurrentSetup.TiltMovingPower = PanTiltSetup.MovingPower.REGULAR;
                    else if (radioButton == radioButtonTiltMoveLow)
                        _panTiltOptions.CurrentSetup.TiltMovingPower = PanTiltSetup.MovingPower.LOW;
                    _panTiltOptions.ApplySetup(_panTiltOptions.CurrentSetup);
                }
            }
        }

        /// <summary>
        /// The reverse flag is stored and the initialization strings are resent, instead of going
        /// through ApplySetup.
        /// </summary>
        private void checkBoxReversePan_CheckedChanged(object sender, EventArgs e)
        {
            if (!_initialising)
            {
                _panTiltOptions.CurrentSetup.ReversePan = checkBoxReversePan.Checked;
                _panTiltOptions.SendInitializationStrings();
            }
        }

        private void checkBoxReverseTilt_CheckedChanged(object sender, EventArgs e)
        {
            if (!_initialising)
            {
                _panTiltOptions.CurrentSetup.ReverseTilt = checkBoxReverseTilt.Checked;
                _panTiltOptions.SendInitializationStrings();
            }
        }

        /// <summary>
        /// Stores a Clone of CurrentSetup rather than the live object that the handlers keep
        /// editing.
        /// </summary>
        private void buttonSaveSettings_Click(object sender, EventArgs e)
        {
            _panTiltOptions.InitialSetup = (PanTiltSetup)_panTiltOptions.CurrentSetup.Clone();
        }

        /// <summary>
        /// Only records the flag and applies nothing. With no _initialising check, loading writes
        /// the same value back.
        /// </summary>
        private void checkBoxCalibrateOnPowerUp_CheckedChanged(object sender, EventArgs e)
        {
            _panTiltOptions.CurrentSetup.CalibrateOnPowerUp = checkBoxCalibrateOnPowerUp.Checked;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
        }
    }
}
