/*
 * Holds on/off flags for the program's optional control groups. Most flags are paired with one
 * that records whether that group's explanation was already shown, and a few are plain behaviour
 * switches. Because the constructor calls ApplyDefaults, every new instance starts with all flags
 * off except ShowAutoRampControls and StopLiveViewForTimelapse.
 */
using System;

namespace PellaTo {
    /// <summary>
    /// Which optional parts of the program are shown, and whether their explanation was seen.
    /// Saved in the options XML.
    /// </summary>
    [Serializable]
    public class FeatureOptions {
        public bool ShowAutoRampControls;
        public bool SuperUser;
        public bool SuperUserExplained;
        public bool ShowDollyControls;
        public bool ShowDollyControlsExplained;
        public bool ShowPanTiltControls;
        public bool ShowPanTiltControlsExplained;
        public bool ShowApertureControls;
        public bool ShowApertureControlsExplained;
        public bool AFModeIsWriteable;
        public bool AFModeWriteableExplained;
        public bool ShowMasterSlave;
        public bool ShowMasterSlaveExplained;
        public bool ShowPhidgetControls;
        public bool ShowPhidgetControlsExplained;
        public bool ShowExperimentalFeatures;
        public bool EnableExperimentalFeatures;
        public bool ExperimentalFeaturesExplained;
        public bool SyncContinuousWithPanTilt;
        public bool ContinuousDownloadFirstOnly;
        public bool InitializeSaveTo;
        public bool StopLiveViewForTimelapse;

        /// <summary>
        /// Defaults are applied at construction. A reader that creates the object first and then
        /// sets only the stored fields therefore leaves any field absent from the file at its
        /// default.
        /// </summary>
        public FeatureOptions() {
            ApplyDefaults();
        }

        /// <summary>
        /// Sets every field. A field added to the class must also be set here, or a reset leaves
        /// its old value in place.
        /// </summary>
        public void ApplyDefaults() {
            ShowAutoRampControls = true;
            SuperUser = false;
            SuperUserExplained = false;
            ShowDollyControls = false;
            ShowDollyControlsExplained = false;
            ShowPanTiltControls = false;
            ShowPanTiltControlsExplained = false;
            ShowApertureControls = false;
            ShowApertureControlsExplained = false;
            AFModeIsWriteable = false;
            AFModeWriteableExplained = false;
            ShowMasterSlave = false;
            ShowMasterSlaveExplained = false;
            ShowPhidgetControls = false;
            ShowPhidgetControlsExplained = false;
            ShowExperimentalFeatures = false;
            EnableExperimentalFeatures = false;
            ExperimentalFeaturesExplained = false;
            SyncContinuousWithPanTilt = false;
            ContinuousDownloadFirstOnly = false;
            InitializeSaveTo = false;
            StopLiveViewForTimelapse = true;
        }
    }
}
