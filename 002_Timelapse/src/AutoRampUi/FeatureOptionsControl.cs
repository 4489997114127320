/*
 * Shows a set of feature toggles and keeps them in step with a FeatureOptions value the host
 * supplies. Assigning Options stores it and calls ApplyOptionsToUi, which copies each flag onto a
 * checkbox while a guard flag mutes the change handlers. Reading Options copies the checkboxes
 * back into the stored value and returns it. Most toggles stay disabled until their "?" button has
 * been answered, which sets the matching Explained flag. Several handlers write into the stored
 * options at once, so Options must be assigned before the user touches anything.
 */
using PellaTo;
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace AutoRampUi
{
    public partial class FeatureOptionsControl : UserControl
    {
        public FeatureOptionsControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Handlers, the getter and ApplyOptionsToUi all read and write this directly, so it has to
        /// be assigned through Options before any checkbox or button on the control is used.
        /// </summary>
        private FeatureOptions _Options;
        /// <summary>
        /// True only while ApplyOptionsToUi is writing checkboxes. Handlers that test it skip their
        /// write-back and prompts, so a Checked change made by code is not taken for a user click,
        /// and the experimental handler does not call ApplyOptionsToUi again from inside itself.
        /// </summary>
        private bool _FlagOptionsChanged;
        /// <summary>
        /// Value of ShowDollyControls at the last ApplyOptionsToUi. The dolly handler compares
        /// against it so its reopen message appears only when the feature was off at load and is
        /// now switched on.
        /// </summary>
        private bool bShowDollyControls;
        /// <summary>
        /// Value of ShowPanTiltControls at the last apply; used the same way by the pan-tilt
        /// handler.
        /// </summary>
        private bool bShowPanTiltControls;
        private bool bAFModeIsWriteable;
        private bool bShowApertureControls;

        /// <summary>
        /// Can run more than once. For the super user, dolly, pan-tilt, aperture and AF-mode boxes
        /// it only ever sets Enabled to false when the Explained flag is false. Those boxes
        /// therefore become usable only through their default enabled state or an explain button,
        /// and a later apply does not lock them again.
        /// </summary>
        public void ApplyOptionsToUi()
        {
            // Set before any Checked assignment because setting Checked can raise CheckedChanged;
            // it is cleared again at the end of the method.
            _FlagOptionsChanged = true;
            checkBoxSuperUser.Checked = _Options.SuperUser;
            if (!_Options.SuperUserExplained)
                checkBoxSuperUser.Enabled = false;
            checkBoxShowMX2Controls.Checked = _Options.ShowDollyControls;
            bShowDollyControls = _Options.ShowDollyControls;
            if (!_Options.ShowDollyControlsExplained)
                checkBoxShowMX2Controls.Enabled = false;
            checkBoxShowPanTiltControls.Checked = _Options.ShowPanTiltControls;
            bShowPanTiltControls = _Options.ShowPanTiltControls;
            if (!_Options.ShowPanTiltControlsExplained)
                checkBoxShowPanTiltControls.Enabled = false;
            checkBoxShowApertureControls.Checked = _Options.ShowApertureControls;
            bShowApertureControls = _Options.ShowApertureControls;
            if (!_Options.ShowApertureControlsExplained)
                checkBoxShowApertureControls.Enabled = false;
            checkBoxAFModeIsWriteable.Checked = _Options.AFModeIsWriteable;
            bAFModeIsWriteable = _Options.AFModeIsWriteable;
            if (!_Options.AFModeWriteableExplained)
                checkBoxAFModeIsWriteable.Enabled = false;
            // The AutoRamp checkbox is hidden in the layout but is still loaded here and read back
            // by the getter.
            checkBoxShowAutoRampControls.Checked = _Options.ShowAutoRampControls;
            // Master/Slave and Phidget are enabled if they are already on or have been explained,
            // so a user who has one on can always turn it off. For example, ShowMasterSlave true
            // with Explained false gives a box that is both enabled and checked.
            checkBoxShowMasterSlave.Enabled = _Options.ShowMasterSlave || _Options.ShowMasterSlaveExplained;
            checkBoxShowMasterSlave.Checked = _Options.ShowMasterSlave;
            checkBoxShowPhidget.Enabled = _Options.ShowPhidgetControls || _Options.ShowPhidgetControlsExplained;
            checkBoxShowPhidget.Checked = _Options.ShowPhidgetControls;
            // Any stored experimental sub-option forces the experimental section visible and
            // writes that back into _Options, so a sub-option that is already on is always shown.
            if (_Options.SyncContinuousWithPanTilt 
                || _Options.ContinuousDownloadFirstOnly 
                || _Options.InitializeSaveTo)
            {
                _Options.ShowExperimentalFeatures = true;
            }
            if (_Options.ShowExperimentalFeatures)
            {
                checkBoxEnableExperimentalFeatures.Visible = true;
                buttonExplainExperimentalFeatures.Visible = true;
                groupBoxExperimental.Visible = true;
                checkBoxEnableExperimentalFeatures.Checked = _Options.EnableExperimentalFeatures;
                if (!_Options.ExperimentalFeaturesExplained)
                    checkBoxEnableExperimentalFeatures.Enabled = false;
                // The group follows the master switch. Its sub-options show as checked only when
                // the switch is on: SyncContinuousWithPanTilt true with EnableExperimentalFeatures
                // false shows unchecked inside a disabled group, and the stored flag is left as it
                // was.
                groupBoxExperimental.Enabled = _Options.EnableExperimentalFeatures;
                checkBoxSyncContinuousWithPanTilt.Checked = _Options.EnableExperimentalFeatures && _Options.SyncContinuousWithPanTilt;
                checkBoxContinuousDownloadFirstOnly.Checked = _Options.EnableExperimentalFeatures && _Options.ContinuousDownloadFirstOnly;
                checkBoxInitializeSaveTo.Checked = _Options.EnableExperimentalFeatures && _Options.InitializeSaveTo;
            } else
            {
                checkBoxEnableExperimentalFeatures.Visible = false;
                buttonExplainExperimentalFeatures.Visible = false;
                groupBoxExperimental.Visible = false;
            }
            _FlagOptionsChanged = false;
        }
        /// <summary>
        /// Copies checkbox states into _Options and returns it. The three experimental sub-options
        /// are ANDed with the enable box, so reading with that box off clears all three.
        /// ShowPhidgetControls is not read here; its handler writes it directly.
        /// </summary>
        public FeatureOptions Options
        {
            get
            {
                _Options.ShowAutoRampControls = checkBoxShowAutoRampControls.Checked;
                _Options.ShowDollyControls = checkBoxShowMX2Controls.Checked;
                _Options.ShowPanTiltControls = checkBoxShowPanTiltControls.Checked;
                _Options.SuperUser = checkBoxSuperUser.Checked;
                _Options.AFModeIsWriteable = checkBoxAFModeIsWriteable.Checked;
                _Options.EnableExperimentalFeatures = checkBoxEnableExperimentalFeatures.Checked;
                _Options.ContinuousDownloadFirstOnly = _Options.EnableExperimentalFeatures && checkBoxContinuousDownloadFirstOnly.Checked;
                _Options.SyncContinuousWithPanTilt = _Options.EnableExperimentalFeatures && checkBoxSyncContinuousWithPanTilt.Checked;
                _Options.InitializeSaveTo = _Options.EnableExperimentalFeatures && checkBoxInitializeSaveTo.Checked;
                _Options.ShowApertureControls = checkBoxShowApertureControls.Checked;
                _Options.ShowMasterSlave = checkBoxShowMasterSlave.Checked;
                return _Options;
            }
            set
            {
                // Stores the value, then refreshes every checkbox, which also retakes the
                // load-time values for dolly and pan-tilt.
                _Options = value;
                ApplyOptionsToUi();
            }
        }

        /// <summary>
        /// Exposes the docked panel that holds every option control.
        /// </summary>
        public Panel Panel
        {
            get
            {
                return panel1;
            }
        }
        private void checkBoxSuperUser_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void checkBoxShowMX2Controls_CheckedChanged(object sender, EventArgs e)
        {
            // Skipped while ApplyOptionsToUi runs, so loading options never writes back or pops
            // the message.
            if (!_FlagOptionsChanged)
            {
                _Options.ShowDollyControls = checkBoxShowMX2Controls.Checked;
                // The message appears only when dolly was off at the last apply and is now on.
                // Unchecking and rechecking in the same session shows it again, because the
                // load-time value is not updated here.
                if (_Options.ShowDollyControls && !bShowDollyControls)
                MessageBox.Show("Close and re-open the Tools dialog to see the Dolly Options tab", "GBT Dolly Options");
            }
        }

        private void checkBoxShowPanTiltControls_CheckedChanged(object sender, EventArgs e)
        {
            if (!_FlagOptionsChanged)
            {
                _Options.ShowPanTiltControls = checkBoxShowPanTiltControls.Checked;
                if (_Options.ShowPanTiltControls && !bShowPanTiltControls)
                    MessageBox.Show("Close and re-open the Tools dialog to see the Pan-Tilt Options tab", "GBT Pan-Tilt Options");
            }
        }

        /// <summary>
        /// Only a Yes answer records the explanation and unlocks the dolly checkbox; No leaves it
        /// disabled. Once the flag is set in _Options, later ApplyOptionsToUi calls stop disabling
        /// the box.
        /// </summary>
        private void buttonExplainDolly_Click(object sender, EventArgs e)
        {
            StringBuilder sbMessage = new StringBuilder();
            sbMessage.AppendLine("'Show dolly controls'");
            sbMessage.AppendLine("");
            sbMessage.AppendLine("Allows synchronization with the MX2 motion control dolly");
            sbMessage.AppendLine("using a direct USB connnection or other dolly systems");
            sbMessage.AppendLine("using a USB relay.");
            sbMessage.AppendLine("");
            sbMessage.AppendLine("Are you using a compatible dolly unit?");
            if (MessageBox.Show(sbMessage.ToString(), "GBT Feature Options", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                _Options.ShowDollyControlsExplained = true;
                checkBoxShowMX2Controls.Enabled = true;
            }
        }

        private void buttonExplainPanTilt_Click(object sender, EventArgs e)
        {
            StringBuilder sbMessage = new StringBuilder();
            sbMessage.AppendLine("'Show pan-tilt controls'");
            sbMessage.AppendLine("");
            sbMessage.AppendLine("Allows control of a Emotimo TB3 or Directed Perception");
            sbMessage.AppendLine("Pan-Tilt device connected via USB.");
            sbMessage.AppendLine("");
            sbMessage.AppendLine("Are you using a compatible Pan-Tilt unit?");
            if (MessageBox.Show(sbMessage.ToString(), "GBT Feature Options", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                _Options.ShowPanTiltControlsExplained = true;
                checkBoxShowPanTiltControls.Enabled = true;
            }
        }

        private void buttonExplainSuperUser_Click(object sender, EventArgs e)
        {
            StringBuilder sbMessage = new StringBuilder();
            sbMessage.AppendLine("'Super user'");
            sbMessage.AppendLine("");
            sbMessage.AppendLine("Enables some advanced features such as lens calibration");
            sbMessage.AppendLine("");
            sbMessage.AppendLine("Do you want to enable advanced features?");
            if (MessageBox.Show(sbMessage.ToString(), "GBT Feature Options", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                _Options.SuperUserExplained = true;
                checkBoxSuperUser.Enabled = true;
            }
        }

        /// <summary>
        /// Informational only: it sets no flag and enables nothing. Both this button and its
        /// checkbox are hidden in the layout.
        /// </summary>
        private void buttonExplainAutoRamp_Click(object sender, EventArgs e)
        {
            StringBuilder sbMessage = new StringBuilder();
            sbMessage.AppendLine("Enables AutoRamp exposure control during time-lapse");
            MessageBox.Show(sbMessage.ToString());
        }

        private void buttonExplainExperimentalFeatures_Click(object sender, EventArgs e)
        {
            StringBuilder sbMessage = new StringBuilder();
            sbMessage.AppendLine("'Experimental Features'");
            sbMessage.AppendLine("");
            sbMessage.AppendLine("Enables some experimental features that are not fully tested");
            sbMessage.AppendLine("");
            sbMessage.AppendLine("Do you want to enable experimental features?");
            if (MessageBox.Show(sbMessage.ToString(), "GBT Feature Options", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                _Options.ExperimentalFeaturesExplained = true;
                checkBoxEnableExperimentalFeatures.Enabled = true;
            }
        }

        private void checkBoxShowAutoRampControls_CheckedChanged(object sender, EventArgs e)
        {
        }
        
        private void checkBoxAFModeIsWriteable_CheckedChanged(object sender, EventArgs e)
        {
        }
        
        private void checkBoxContinuousDownloadFirstOnly_CheckedChanged(object sender, EventArgs e)
        {
        }
        private void checkBoxSyncContinuousWithPanTilt_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Before reapplying, copies the boxes that have no write-through handler into _Options;
        /// otherwise ApplyOptionsToUi would reset them to their stored values and discard unsaved
        /// clicks. Dolly, pan-tilt, master/slave and Phidget already write through in their own
        /// handlers. The reapply then shows, enables or disables the experimental group to match.
        /// </summary>
        private void checkBoxEnableExperimentalFeatures_CheckedChanged(object sender, EventArgs e)
        {
            if (!_FlagOptionsChanged)
            {
                _Options.EnableExperimentalFeatures = checkBoxEnableExperimentalFeatures.Checked;
                _Options.SuperUser = checkBoxSuperUser.Checked;
                _Options.ShowAutoRampControls = checkBoxShowAutoRampControls.Checked;
                _Options.AFModeIsWriteable = checkBoxAFModeIsWriteable.Checked;
                _Options.ShowApertureControls = checkBoxShowApertureControls.Checked;
                ApplyOptionsToUi();
            }
        }

        /// <summary>
        /// Unlike the other explain buttons there is no Yes/No choice: dismissing the message
        /// always marks AF mode as explained and enables its checkbox.
        /// </summary>
        private void buttonExplainAFModeChangeable_Click(object sender, EventArgs e)
        {
            StringBuilder sbMessage = new StringBuilder();
            sbMessage.AppendLine("'Allow AFMode change'");
            sbMessage.AppendLine("");
            sbMessage.AppendLine("For Canon AF/MF lenses...");
            sbMessage.AppendLine("");
            sbMessage.AppendLine("When enabled, you can remotely change the Auto Focus mode from automatic");
            sbMessage.AppendLine("to manual, but you cannot change from manual to automatic.");
            sbMessage.AppendLine("");
            sbMessage.AppendLine("To change back to automatic, you must manually move the lens switch");
            sbMessage.AppendLine("to MF and then back to AF.");
            sbMessage.AppendLine("");
            MessageBox.Show(sbMessage.ToString(), "GBT Feature Options", MessageBoxButtons.OK);
            _Options.AFModeWriteableExplained = true;
            checkBoxAFModeIsWriteable.Enabled = true;
        }

        private void checkBoxShowApertureControls_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void buttonExplainApertureControls_Click(object sender, EventArgs e)
        {
            StringBuilder sbMessage = new StringBuilder();
            sbMessage.AppendLine("'Show aperture controls'");
            sbMessage.AppendLine("");
            sbMessage.AppendLine("Allows control of aperture on a manual lens.");
            sbMessage.AppendLine("");
            sbMessage.AppendLine("Are you using a manual lens with an iris gear");
            sbMessage.AppendLine("driven by a geared stepper motor?");
            if (MessageBox.Show(sbMessage.ToString(), "GBT Feature Options", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                _Options.ShowApertureControlsExplained = true;
                checkBoxShowApertureControls.Enabled = true;
            }
        }

        /// <summary>
        /// Has no guard, so it also runs during ApplyOptionsToUi. There the value written equals
        /// the one just loaded from _Options, so nothing changes.
        /// </summary>
        private void checkBoxShowMasterSlave_CheckedChanged(object sender, EventArgs e)
        {
            _Options.ShowMasterSlave = checkBoxShowMasterSlave.Checked;
        }

        /// <summary>
        /// Yes records the explanation and enables the Master/Slave checkbox; No changes nothing.
        /// </summary>
        private void buttonExplainMasterSlave_Click(object sender, EventArgs e)
        {
            StringBuilder sbMessage = new StringBuilder();
            sbMessage.AppendLine("'Enable Master/Slave Operation'");
            sbMessage.AppendLine("");
            sbMessage.AppendLine("For synchronizing multiple instances of GBTimelapse");
            sbMessage.AppendLine("   One instance of GBTimelapse (the Master) can trigger");
            sbMessage.AppendLine("   a second instance (the Slave) to capture an image");
            sbMessage.AppendLine(" ");
            sbMessage.AppendLine("Or for synchronizing GBTimelapse with a MoCo device");
            sbMessage.AppendLine("  A moco device (the Master) can trigger ");
            sbMessage.AppendLine("  GBTimelapse (the Slave) to capture an image");
            sbMessage.AppendLine(" ");
            sbMessage.AppendLine("Do you want to enable Master/Slave operation?");
            if (MessageBox.Show(sbMessage.ToString(), "GBT Feature Options", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                _Options.ShowMasterSlaveExplained = true;
                checkBoxShowMasterSlave.Enabled = true;
            }

        }

        /// <summary>
        /// Same unguarded write-through as master/slave. This is the only place in the control
        /// where ShowPhidgetControls is updated from the UI.
        /// </summary>
        private void checkBoxShowPhidget_CheckedChanged(object sender, EventArgs e)
        {
            _Options.ShowPhidgetControls = checkBoxShowPhidget.Checked;
        }

        /// <summary>
        /// Yes records the explanation and enables the Phidget checkbox; No changes nothing.
        /// </summary>
        private void buttonExplainPhidget_Click(object sender, EventArgs e)
        {
            StringBuilder sbMessage = new StringBuilder();
            sbMessage.AppendLine("'Enable Phidget I/O Operation'");
            sbMessage.AppendLine("");
            sbMessage.AppendLine("For synchronizing GBTimelapse with a MoCo device");
            sbMessage.AppendLine("  Attach a moco device that can be triggered ");
            sbMessage.AppendLine("  by a Phidget USB relay.");
            sbMessage.AppendLine(" ");
            sbMessage.AppendLine("Do you want to enable Phidget I/O operation?");
            if (MessageBox.Show(sbMessage.ToString(), "GBT Feature Options", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                _Options.ShowPhidgetControlsExplained = true;
                checkBoxShowPhidget.Enabled = true;
            }

        }

    }
}
