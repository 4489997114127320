/*
 * Holds every settings group of the program in one serializable object: one option object per area
 * plus a stored data version. The constructor creates all groups so none is null. ResetToDefaults
 * restores each group's defaults and stamps the current version, and UpgradeOptions moves flags
 * that older data kept in mainOpts into featureOpts and autorampOpts. The remaining methods only
 * read the groups, to decide which bulb controller the dolly and pan/tilt settings allow and how
 * the exposure mode may be switched.
 */
using System;
using System.Xml.Serialization;

namespace PellaTo {
    [Serializable]
    public class Options {
        /// <summary>
        /// Version of the loaded data. A new object starts at 0, so UpgradeOptions treats it as
        /// older than currentDataVersion until ResetToDefaults or an upgrade stamps it.
        /// </summary>
        public int dataVersion;
        public MainOptions mainOpts;
        public FeatureOptions featureOpts;
        public CamLocationOptions camLocationOpts;
        public CommunicationOptions communicationOpts;
        public AutoRampOptions autorampOpts;
        public DollyOptions dollyOpts;
        public PanTiltOptions panTiltOpts;
        public MasterOptions masterOpts;
        public PhidgetOptions phidgetOpts;
        public DebugOptions debugOpts;
        private int currentDataVersion = 1;	//Current version of this options code

        public Options() {
            debugOpts = new DebugOptions();
            mainOpts = new MainOptions();
            camLocationOpts = new CamLocationOptions();
            communicationOpts = new CommunicationOptions();
            dollyOpts = new DollyOptions();
            panTiltOpts = new PanTiltOptions();
            featureOpts = new FeatureOptions();
            autorampOpts = new AutoRampOptions();
            masterOpts = new MasterOptions();
            phidgetOpts = new PhidgetOptions();
        }

        public void ResetToDefaults() {
            dataVersion = currentDataVersion;

            debugOpts.Reset();
            mainOpts.Initialize();
            featureOpts.ApplyDefaults();
            camLocationOpts.Initialize();
            communicationOpts.Initialize();
            dollyOpts.Initialize();
            panTiltOpts.BuildInitializationStrings();
            autorampOpts.ResetToDefaults();
            masterOpts.Initialize();
            phidgetOpts.Initialize();
        }

        public string UpgradeOptions() {
            string updateString = "";

            if (dataVersion < currentDataVersion) {
                // Auto-ramp controls are switched on outright rather than copied; the other flags
                // take their former values from mainOpts.
                featureOpts.ShowAutoRampControls = true;
                featureOpts.SuperUser = mainOpts.SuperUser;
                featureOpts.ShowDollyControls = mainOpts.ShowDollyControls;
                featureOpts.ShowPanTiltControls = mainOpts.ShowPanTiltControls;

                autorampOpts.UseISOWithNDFilters = mainOpts.UseISOWithNDFilters;
                autorampOpts.UseISOSmallSteps = mainOpts.UseISOSmallSteps;
                autorampOpts.UseISOCalibrationTable = mainOpts.UseISOCalibrationTable;
                autorampOpts.ShowTEVScriptControls = mainOpts.ShowTEVScriptControls;
                autorampOpts.EnableAutoRampHDR = mainOpts.EnableAutoRampHDR;
                autorampOpts.SkipRawInCameraHDR = mainOpts.SkipRawInCameraHDR;

                updateString = String.Format("Options update from version {0} to {1}", dataVersion, currentDataVersion);
            }
            else
                updateString = String.Format("Options update not needed");

            // Every upgrade, needed or not, stamps the current version.
            dataVersion = currentDataVersion;

            return updateString;
        }

        /// <summary>
        /// Exactly one of the two bulb-capable devices must be enabled. None sets notEnoughSelected
        /// and both sets tooMuchSelected; either case returns false with bulbController left at
        /// Internal. With only the dolly's MX2 bulb control on, it returns true with errMsg "OK"
        /// and bulbController MX.
        /// </summary>
        public bool ValidateBulbSetup(out string errMsg, out bool tooMuchSelected, out bool notEnoughSelected, out MasterOptions.BulbControllers bulbController) {
            bool retVal = false;

            tooMuchSelected = false;
            notEnoughSelected = false;
            bulbController = MasterOptions.BulbControllers.Internal;

            bool equipmentSelected = ((dollyOpts.EnableDollyControl && dollyOpts.EnableMX2BulbControl) || (panTiltOpts.EnablePanTiltControl && panTiltOpts.EnableTB3BulbControl));
            // Same two conditions as the line above, joined with AND instead of OR.
            bool morethanoneSelected = ((dollyOpts.EnableDollyControl && dollyOpts.EnableMX2BulbControl) && (panTiltOpts.EnablePanTiltControl && panTiltOpts.EnableTB3BulbControl));

            if (!equipmentSelected) {
                errMsg = "Please enable either Pan/Tilt bulb control or Dolly bulb control";
                notEnoughSelected = true;
            }
            else if (morethanoneSelected) {
                errMsg = "Pan/Tilt bulb control and Dolly bulb control can't both be enabled.";
                tooMuchSelected = true;
            }
            else {
                errMsg = "OK";
                retVal = true;

                if (dollyOpts.EnableDollyControl && dollyOpts.EnableMX2BulbControl) {
                    bulbController = MasterOptions.BulbControllers.MX;
                }
                else if (panTiltOpts.EnablePanTiltControl && panTiltOpts.EnableTB3BulbControl) {
                    bulbController = MasterOptions.BulbControllers.TB3;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Internal is always available; MX and TB3 each need their device and its bulb control
        /// both enabled. Unlike ValidateBulbSetup, this does not object when both devices are
        /// enabled.
        /// </summary>
        public bool IsControllerAvailable(MasterOptions.BulbControllers bulbController) {
            if (bulbController == MasterOptions.BulbControllers.Internal)
                return true;
            if (bulbController == MasterOptions.BulbControllers.MX && (dollyOpts.EnableDollyControl && dollyOpts.EnableMX2BulbControl))
                return true;
            if (bulbController == MasterOptions.BulbControllers.TB3 && (panTiltOpts.EnablePanTiltControl && panTiltOpts.EnableTB3BulbControl))
                return true;

            return false;
        }

        /// <summary>
        /// True for any ApiGroup other than 3; for 3 it follows ManuallySwitchAEMode.
        /// </summary>
        public bool CanSwitchAEMode() {
            return (mainOpts.ApiGroup != 3 ||
                    autorampOpts.ManuallySwitchAEMode);
        }

        /// <summary>
        /// With ApiGroup 3 this equals CanSwitchAEMode; for any other group it is false while
        /// CanSwitchAEMode is true.
        /// </summary>
        public bool RequiresManualAEMode() {
            return (mainOpts.ApiGroup == 3 &&
                    autorampOpts.ManuallySwitchAEMode);
        }
    }
}
