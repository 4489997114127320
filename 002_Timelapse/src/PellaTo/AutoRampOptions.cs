/*
 * Holds the user settings for automatic exposure ramping: HDR, aperture ramping, ISO calibration,
 * twilight sun-angle limits, interval bounds, diurnal mode and how the camera's AE mode is
 * switched. The parameterless constructor calls ResetToDefaults, so every new instance starts from
 * the defaults, and later property assignments overwrite them. Most properties pass values
 * straight through. A few setters clamp the value, tie two flags together or push the value into
 * static CameraProfile state. Because of this, the order in which properties are assigned can
 * change what is stored.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;

using TalmeVio;

namespace PellaTo
{
    [Serializable]
    public class AutoRampOptions
    {
        #region Variables

        /// <summary>
        /// A public field, not a property; ResetToDefaults replaces it with a new
        /// CameraShutter.AutoRamp each time it runs.
        /// </summary>
        public CameraShutter.AutoRamp autoRampDefault;

        private bool enableAutoRampHDR;

        private bool enableAvRamping;
        private bool enableAvRampingExplained;
        private bool useLogAvRamp;
        private bool useCosineAvRamp;

        /// <summary>
        /// The diurnal settings reset to off, a 30-minute change interval and a 0.5-stop delta.
        /// </summary>
        private bool diurnalMode;
        private Int32 minimumDiurnalChangeIntervalMinutes;
        private double nonDiurnalDeltaStops;

        private bool showWizard;

        private bool showTEVScriptControls;
        private bool skipRawInCameraHDR;

        private bool testISOCalibration;
        private bool useISOCalibrationTable;
        private bool useISOSmallSteps;
        private bool useAvSmallSteps;
        private bool useISOWithNDFilters;

        private bool useTwilightSensitivity;
        private bool manuallySwitchAEMode;
        private bool explainManuallySwitchAEMode;
        private bool externallySwitchAEMode;
        private bool explainExternallySwitchAEMode;
        /// <summary>
        /// These hold file paths, which ResetToDefaults fills with batch-file paths; the setters
        /// store any string unchanged, including null.
        /// </summary>
        private String switchToBulb;
        private String switchToManual;

        private bool recalcProgramPlanOnBegin;
        private bool runAEModeProgram;
        private bool setAEModeRegistry;
        private Int32 delaySecondsAfterExternallySwitchAEMode;

        /// <summary>
        /// The interval defaults are 300 and 60 seconds, and neither setter checks one against the
        /// other, so a floor larger than the minimum is stored as given.
        /// </summary>
        private double minimumTwilightIntervalSeconds;
        private double minimumTwilightIntervalSecondsFloor;
        private double ramperMaxInterval;
        private double ramperMinInterval;
        private double ramperMinSunAngle;
        private double ramperMaxSunAngle;
        private double ramperMinTwilightSunAngle;
        private double ramperMaxTwilightSunAngle;

        /// <summary>
        /// These are static and public, so the bounds are shared by every instance and can change
        /// at run time; the twilight sun-angle setters read them on each assignment.
        /// </summary>
        public static double MaxTwilightSunAngle = 10;
        public static double MinTwilightSunAngle = -23;

        #endregion
        #region Properties

        public Int32 DelaySecondsAfterExternallySwitchAEMode
        {
            get { return delaySecondsAfterExternallySwitchAEMode; }
            // The value is clamped to 0..60 seconds: assigning 90 stores 60, and assigning -5
            // stores 0.
            set { delaySecondsAfterExternallySwitchAEMode = Math.Min(Math.Max(value, 0), 60); }
        }

        public bool EnableAutoRampHDR
        {
            get { return enableAutoRampHDR; }
            set { enableAutoRampHDR = value; }
        }

        public bool EnableAvRamping
        {
            get { return enableAvRamping; }
            set { enableAvRamping = value; }
        }

        public bool EnableAvRampingExplained
        {
            get { return enableAvRampingExplained; }
            set { enableAvRampingExplained = value; }
        }

        public bool ManuallySwitchAEMode
        {
            get { return manuallySwitchAEMode; }
            set { manuallySwitchAEMode = value; }
        }

        public bool ExplainManuallySwitchAEMode
        {
            get { return explainManuallySwitchAEMode; }
            set { explainManuallySwitchAEMode = value; }
        }

        public bool ExternallySwitchAEMode
        {
            get { return externallySwitchAEMode; }
            set 
            {
                // Turning this on also turns ManuallySwitchAEMode on; turning it off leaves that
                // flag as it was.
                externallySwitchAEMode = value;
                if (value) manuallySwitchAEMode = true; // force to be true
            }
        }

        public bool ExplainExternallySwitchAEMode
        {
            get { return explainExternallySwitchAEMode; }
            set { explainExternallySwitchAEMode = value; }
        }

        public double MinimumTwilightIntervalSeconds
        {
            get { return minimumTwilightIntervalSeconds; }
            set { minimumTwilightIntervalSeconds = value; }
        }

        public double MinimumTwilightIntervalSecondsFloor
        {
            get { return minimumTwilightIntervalSecondsFloor; }
            set { minimumTwilightIntervalSecondsFloor = value; }
        }

        public double RamperMaxInterval
        {
            get { return ramperMaxInterval; }
            set { ramperMaxInterval = value; }
        }

        public double RamperMinInterval
        {
            get { return ramperMinInterval; }
            set { ramperMinInterval = value; }
        }

        public double RamperMaxSunAngle
        {
            get { return ramperMaxSunAngle; }
            set { ramperMaxSunAngle = value; }
        }

        public double RamperMinSunAngle
        {
            get { return ramperMinSunAngle; }
            set { ramperMinSunAngle = value; }
        }

        public double RamperMaxTwilightSunAngle
        {
            get { return ramperMaxTwilightSunAngle; }

            set 
            {
                // The value is clamped between the current RamperMaxSunAngle and
                // MaxTwilightSunAngle: with 0 and 10, assigning 15 stores 10 and assigning -5
                // stores 0. The lower bound is read at the moment of assignment, so set
                // RamperMaxSunAngle first; changing it later does not re-clamp this value.
                ramperMaxTwilightSunAngle = Math.Min(AutoRampOptions.MaxTwilightSunAngle,
                    Math.Max(ramperMaxSunAngle, value));
            }
        }

        public double RamperMinTwilightSunAngle
        {
            get { return ramperMinTwilightSunAngle; }

            set 
            {
                // This mirrors the maximum and keeps the value between MinTwilightSunAngle and the
                // current RamperMinSunAngle. With -23 and -13, assigning -30 stores -23 and
                // assigning -5 stores -13, so set RamperMinSunAngle first.
                ramperMinTwilightSunAngle = Math.Max(AutoRampOptions.MinTwilightSunAngle,
                    Math.Min(ramperMinSunAngle, value));
            }
        }

        public bool RecalcProgramPlanOnBegin
        {
            get { return recalcProgramPlanOnBegin; }
            set { recalcProgramPlanOnBegin = value; }
        }

        public bool RunAEModeProgram
        {
            get { return runAEModeProgram; }

            set 
            { 
                runAEModeProgram = value;
                // Setting this true clears SetAEModeRegistry, so the two switching methods are
                // never both on. Setting it false leaves the other flag untouched, so both can end
                // up false.
                if (runAEModeProgram) setAEModeRegistry = false;
            }
        }

        public bool SetAEModeRegistry
        {
            get { return setAEModeRegistry ; }
            set
            {
                setAEModeRegistry = value;
                // This is the same exclusion from the other side: true clears RunAEModeProgram.
                if (setAEModeRegistry) runAEModeProgram = false;
            }
        }


        public bool UseLogAvRamp
        {
            get { return useLogAvRamp; }
            set { useLogAvRamp = value; }
        }

        public bool UseCosineAvRamp
        {
            get { return useCosineAvRamp; }
            set { useCosineAvRamp = value; }
        }

        public bool DiurnalMode
        {
            get { return diurnalMode; }
            set { diurnalMode = value; }
        }

        public Int32 MinimumDiurnalChangeIntervalMinutes
        {
            get { return minimumDiurnalChangeIntervalMinutes; }
            set { minimumDiurnalChangeIntervalMinutes = value; }
        }

        public double NonDiurnalDeltaStops
        {
            get { return nonDiurnalDeltaStops; }
            set { nonDiurnalDeltaStops = value; }
        }

        public bool ShowTEVScriptControls
        {
            get { return showTEVScriptControls; }
            set { showTEVScriptControls = value; }
        }

        public bool ShowWizard
        {
            get { return showWizard; }
            set { showWizard = value; }
        }

        public bool SkipRawInCameraHDR
        {
            get { return skipRawInCameraHDR; }
            set { skipRawInCameraHDR = value; }
        }

        public String SwitchToManual
        {
            get { return switchToManual; }
            set { switchToManual = value; }
        }

        public String SwitchToBulb
        {
            get { return switchToBulb; }
            set { switchToBulb = value; }
        }

        public bool TestISOCalibration
        {
            get { return testISOCalibration; }
            set { testISOCalibration = value; }
        }

        public bool UseISOCalibrationTable
        {
            get { return useISOCalibrationTable; }

            set
            {
                useISOCalibrationTable = value;
                // The flag is also copied into the static CameraProfile.UseISOTable, which is not
                // tied to this instance, so whichever options object assigned it last decides the
                // shared value.
                CameraProfile.UseISOTable = 
                    useISOCalibrationTable;
            }
        }

        public bool UseAvSmallSteps
        {
            get { return useAvSmallSteps; }
            set { useAvSmallSteps = value; }
        }

        public bool UseISOSmallSteps
        {
            get { return useISOSmallSteps; }
            set { useISOSmallSteps = value; }
        }

        public bool UseISOWithNDFilters
        {
            get { return useISOWithNDFilters; }
            set { useISOWithNDFilters = value; }
        }

        public bool UseTwilightSensitivity
        {
            get { return useTwilightSensitivity; }
            set { useTwilightSensitivity = value; }
        }

        #endregion
        #region Options

        /// <summary>
        /// This writes the fields directly, not through the properties, so no clamping, mutual
        /// exclusion or CameraProfile update happens here; CameraProfile.UseISOTable keeps whatever
        /// value it had. The defaults already satisfy the setter rules. The maximum twilight angle
        /// of 10 sits between sun angle 0 and limit 10, and the minimum of -18 sits between -23 and
        /// -13. Of the two switching flags, only runAEModeProgram starts on.
        /// </summary>
        public void ResetToDefaults()
        {
            autoRampDefault = new CameraShutter.AutoRamp();

            enableAutoRampHDR = false;
            enableAvRamping = false;
            enableAvRampingExplained = false;
            useLogAvRamp = true;
            useCosineAvRamp = false;

            showTEVScriptControls = false;
            skipRawInCameraHDR = false;

            testISOCalibration = false;
            useISOCalibrationTable = false;
            useISOSmallSteps = false;
            useAvSmallSteps = false;
            useISOWithNDFilters = false;

            showWizard = true;

            useTwilightSensitivity = false;
            minimumTwilightIntervalSeconds = 300;
            minimumTwilightIntervalSecondsFloor = 60;
            ramperMaxInterval = 59;
            ramperMinInterval = 2;
            ramperMaxTwilightSunAngle = 10;
            ramperMinTwilightSunAngle = -18;
            ramperMaxSunAngle = 0;
            ramperMinSunAngle = -13;

            manuallySwitchAEMode = false;
            explainManuallySwitchAEMode = false;
            delaySecondsAfterExternallySwitchAEMode = 2;

            diurnalMode = false;
            minimumDiurnalChangeIntervalMinutes = 30;
            nonDiurnalDeltaStops = .5;

            externallySwitchAEMode = false;
            runAEModeProgram = true;
            setAEModeRegistry = false;
            explainExternallySwitchAEMode = false;
            // String.Copy gives each instance its own string object for the default bulb and
            // manual batch-file paths.
            switchToBulb = String.Copy(@"C:\Program Files (x86)\Northwind Imaging\ValsaRo\SwitchToBulb.bat");
            switchToManual = String.Copy(@"C:\Program Files (x86)\Northwind Imaging\ValsaRo\SwitchToManual.bat");

            recalcProgramPlanOnBegin = false;
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor. Resetting here means
        /// deserialized values are applied on top of the defaults through the setters, and any
        /// element missing from the data keeps its default.
        /// </summary>
        public AutoRampOptions()
        {
            ResetToDefaults();
        }

        #endregion
    }
}
