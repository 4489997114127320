/*
 * Holds serializable option objects: a debug-flag table with a few camera and priority switches,
 * and a pan-tilt setup that owns stepper, lens and per-axis motion settings. Debug flags live in a
 * dictionary keyed by name. The FlagString setter turns a comma-separated list into true entries,
 * and a cached all-false bit lets lookups skip the dictionary until some flag is on. PanTiltSetup
 * deep-copies its three Position values and its IrisStepper, CineLens and AuxStepper in Clone,
 * while each stepper and the lens clone themselves memberwise.
 */
using System;
using System.Collections.Generic;
using TalmeVio;

namespace PellaTo
{
    [Serializable]
    public class DebugOptions
    {
        /// <summary>
        /// Always equals the last string assigned to FlagString; flags changed later through
        /// SetDebugFlag, or added by lookups, are never written back into it.
        /// </summary>
        string flagString;                                                       // contains a comma separated string with the names that are considered "true" initially

        /// <summary>
        /// Kept out of XML output; the names that should start as true are saved through FlagString
        /// and folded back into this table when that property is assigned.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, bool> debugFlags;
        /// <summary>
        /// Cached "no entry is true". While it holds, GetDebugFlagOrAdd returns false without
        /// touching the dictionary, so every write path must refresh it, either by setting it false
        /// directly or by rescanning in UpdateAllAreFalse.
        /// </summary>
        bool allAreFalse;

        public DebugOptions()
        {
            flagString = "";
            debugFlags = new Dictionary<string, bool>();

            // Every built-in flag starts false, which is why allAreFalse can be set to true below
            // without a scan; adding one here as true would also need allAreFalse set to false.
            debugFlags.Add("traceImageQualityChanges", false);
            debugFlags.Add("traceDriveModeChanges", false);
            debugFlags.Add("traceCustomFunctionChanges", false);
            debugFlags.Add("tracePropertyChangedEvents", false);
            debugFlags.Add("tracePropertyDescChangedEvents", false);
            debugFlags.Add("traceCameraShutdownEvents", false);
            debugFlags.Add("traceJobStatusChangedEvents", false);
            debugFlags.Add("traceWillShutdownSoonEvents", false);
            debugFlags.Add("traceShutdownTimerUpdateEvents", false);
            debugFlags.Add("traceCaptureErrorEvents", false);
            debugFlags.Add("traceBulbExposureTimeEvents", false);
            debugFlags.Add("traceAfResultEvents", false);
            debugFlags.Add("traceObjectEvents", false);
            debugFlags.Add("traceNewItemCreatedEvents", false);
            debugFlags.Add("dontLoadCameraProfile", false);
            debugFlags.Add("dontSaveCameraProfile", false);
            debugFlags.Add("gatherCameraInfo", false);
            debugFlags.Add("traceAutoRamp", false);
            debugFlags.Add("traceAutoRampPlan", false);
            debugFlags.Add("traceTimelapseEvents", false);
            debugFlags.Add("showNDEVValues", false);
            debugFlags.Add("showNDEVTrend", false);
            debugFlags.Add("tracePanTiltMessages", false);
            debugFlags.Add("traceMX3Messages", false);
            debugFlags.Add("traceShutterSync", false);
            debugFlags.Add("traceSetAEMode", false);

            allAreFalse = true;

            allowMultipleCameras = true;
            maximumNumberOfCameras = 4;
            shareCameraController = false;
            useProcessHighPriority = false;
            UseControllerHighestPriority = false;
        }

        #region help functions

        public void Reset()
        {
        }

        /// <summary>
        /// Rescans every entry: the result is true for an empty dictionary and false once any value
        /// is true, so its cost grows with the number of names, including names added by lookups.
        /// </summary>
        void UpdateAllAreFalse()
        {
            allAreFalse = true;
            foreach (KeyValuePair<string, bool> kvp in debugFlags)
                allAreFalse = allAreFalse && !kvp.Value;
        }

        #endregion

        #region debug flags

        // flags may be accessed through a string only.  That allows them to be added here without having to change over a dozen 
        // different files.

        public string FlagString
        {
            get
            {
                // The getter recomputes allAreFalse from the dictionary entries, so reading
                // FlagString keeps it in step with flags set through SetDebugFlag.
                UpdateAllAreFalse();
                // Returns only the last assigned list, which can differ from the set of entries
                // that are currently true.
                return flagString;
            }
            set
            {
                string temp = value;
                flagString = value;
                // Split keeps empty pieces and surrounding spaces: empty pieces are skipped below,
                // but "a, b" yields the key " b", which matches no built-in name and is added as a
                // new flag. Example: "traceAutoRamp,,traceSetAEMode" turns exactly those two flags
                // on.
                string[] nameArray = temp.Split(',');
                // Assignment only turns names on; flags already true stay true even when the new
                // list omits them, so a shorter list never clears anything.
                foreach (string arrayString in nameArray)
                {
                    if (arrayString.Length != 0)
                    {
                        bool tempFlag;
                        if (debugFlags.TryGetValue(arrayString, out tempFlag))        // if the given name is in dictionary
                            debugFlags[arrayString] = true;                             // set it to true
                        else
                            debugFlags.Add(arrayString, true);          // or add it to dictionary as true
                    }
                }
                // A rescan rather than a direct false, because a string made only of empty pieces
                // turns nothing on.
                UpdateAllAreFalse();
            }
        }

        /// <summary>
        /// The indexer adds an unknown name or overwrites an existing one. Turning a flag on
        /// guarantees some entry is true, so the cache is cleared directly; turning one off needs a
        /// full rescan because other flags may still be true.
        /// </summary>
        public void SetDebugFlag(string name, bool value)
        {
            debugFlags[name] = value;
            if (value)
                allAreFalse = false;
            else
                UpdateAllAreFalse();
        }

        /// <summary>
        /// While no flag is true this returns false without a lookup and without adding the name.
        /// Once any flag is on, an unknown name is added as false so it shows up in debugFlags
        /// afterward, and TryGetValue leaves tempFlag false for it; a null name then makes the
        /// dictionary throw ArgumentNullException.
        /// </summary>
        public bool GetDebugFlagOrAdd(string name)
        {
            bool tempFlag = false;
            if (!allAreFalse)
                if (!debugFlags.TryGetValue(name, out tempFlag))       // if flag does not exist
                    debugFlags.Add(String.Copy(name), false);      // add flag as false
            return tempFlag;
        }

        /// <summary>
        /// Same as GetDebugFlagOrAdd, except that forceCheck true always consults the dictionary,
        /// so unknown names get registered even while every flag is false.
        /// </summary>
        public bool GetDebugFlagChecked(string name, bool forceCheck)
        {
            bool tempFlag = false;
            if (forceCheck || !allAreFalse)
                if (!debugFlags.TryGetValue(name, out tempFlag))       // if flag does not exist
                    debugFlags.Add(String.Copy(name), false);      // add flag as false
            return tempFlag;
        }

        #endregion

        #region registry settings

        /// <summary>
        /// Plain stored settings with no range checks; the constructor's defaults allow multiple
        /// cameras, up to 4, with no shared controller and no raised priorities.
        /// </summary>
        bool allowMultipleCameras;
        public bool AllowMultipleCameras
        {
            get { return allowMultipleCameras; }
            set { allowMultipleCameras = value; }
        }

        int maximumNumberOfCameras;
        public int MaximumNumberOfCameras
        {
            get { return maximumNumberOfCameras; }
            set { maximumNumberOfCameras = value; }
        }

        bool shareCameraController;
        public bool ShareCameraController
        {
            get { return shareCameraController; }
            set { shareCameraController = value; }
        }

        bool useControllerHighestPriority;
        public bool UseControllerHighestPriority
        {
            get { return useControllerHighestPriority; }
            set { useControllerHighestPriority = value; }
        }

        bool useProcessHighPriority;
        public bool UseProcessHighPriority
        {
            get { return useProcessHighPriority; }
            set { useProcessHighPriority = value; }
        }

        #endregion
    }

    /// <summary>
    /// Stores an iris stepper's motor steps, microstepping, gear ratio and gear tooth count with no
    /// derived values. Clone gives an independent copy because every field is a double or an
    /// immutable string.
    /// </summary>
    [Serializable()]
    public class IrisStepper : ICloneable
    {
        string name;
        double motorSteps;
        double microStepping;
        double gearRatio;
        double gearTeeth;

        #region Properties
        public double GearTeeth
        {
            get { return gearTeeth; }
            set { gearTeeth = value; }
        }

        public double GearRatio
        {
            get { return gearRatio; }
            set { gearRatio = value; }
        }

        public double MicroStepping
        {
            get { return microStepping; }
            set { microStepping = value; }
        }

        public double MotorSteps
        {
            get { return motorSteps; }
            set { motorSteps = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        #endregion

        #region Constructors
        public IrisStepper()
        {
            name = " unknown";                                // space means to not display this
            motorSteps = 200;
            microStepping = 16;
            gearRatio = 10;
            gearTeeth = 58;
        }

        public IrisStepper(string stepperName, double steps, double micro, double ratio, double teeth)
        {
            name = stepperName;
            motorSteps = steps;
            microStepping = micro;
            gearRatio = ratio;
            gearTeeth = teeth;
        }
        #endregion

        #region ICloneable Members
        public object Clone()
        {
            IrisStepper ir = new IrisStepper();
            ir = (IrisStepper)MemberwiseClone();
            return ir;
        }
        #endregion
    }

    /// <summary>
    /// Same stepper fields as IrisStepper, but with a gear diameter and a free-text description in
    /// place of a tooth count, plus a one-line ToString summary.
    /// </summary>
    [Serializable()]
    public class AuxStepper : ICloneable
    {
        string name;
        double motorSteps;
        double microStepping;
        double gearRatio;
        double gearDiameter;
        string description;

        #region Properties

        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        public double GearDiameter
        {
            get { return gearDiameter; }
            set { gearDiameter = value; }
        }

        public double GearRatio
        {
            get { return gearRatio; }
            set { gearRatio = value; }
        }

        public double MicroStepping
        {
            get { return microStepping; }
            set { microStepping = value; }
        }

        public double MotorSteps
        {
            get { return motorSteps; }
            set { motorSteps = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        #endregion
        #region Constructors
        public AuxStepper()
        {
            name = "default";                       //no spaces are not allowed in pan tilt command to select steppers 
            motorSteps = 200;
            microStepping = 16;
            gearRatio = 19.203;
            gearDiameter = 1.655;
            description = "no description";
        }

        /// <summary>
        /// A null description is stored as an empty string, so Description is non-null right after
        /// this constructor.
        /// </summary>
        public AuxStepper(string stepperName, double steps, double micro, double ratio, double diameter, string text)
        {
            name = stepperName;
            motorSteps = steps;
            microStepping = micro;
            gearRatio = ratio;
            gearDiameter = diameter;
            if (text != null) description = String.Copy(text);
            else
                description = "";
        }
        #endregion

        #region ICloneable Members
        public object Clone()
        {
            AuxStepper ir = new AuxStepper();
            ir = (AuxStepper)MemberwiseClone();
            // A null description, possible through the Description setter, also becomes an empty
            // string in the copy.
            if (description != null) ir.description = String.Copy(description);
            else
                ir.description = "";
            return ir;
        }
        public override string ToString()
        {
            // With the defaults this gives "default: steps=200x16, ratio=19.203, gear=1.655";
            // numbers follow the current culture's formatting.
            return String.Format("{0}: steps={1}x{2}, ratio={3}, gear={4}", name, motorSteps, microStepping, gearRatio, gearDiameter);
        }
        #endregion
    }

    /// <summary>
    /// Stores a lens's f-number range and gear tooth count, and keeps the matching aperture values
    /// in minAValue and maxAValue. Memberwise Clone copies the stops and their derived values
    /// together, so they stay consistent in the copy.
    /// </summary>
    public class CineLens : ICloneable
    {
        string name;
        double minFStop;
        double maxFStop;
        double gearTeeth;

        /// <summary>
        /// Derived field left out of XML; it is recomputed whenever MinFStop is set, including when
        /// the serializer assigns that property while reading. Writing it directly can leave it
        /// disagreeing with MinFStop.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public double minAValue;
        [System.Xml.Serialization.XmlIgnore]
        public double maxAValue;

        #region Properties
        public double GearTeeth
        {
            get { return gearTeeth; }
            set { gearTeeth = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public double MinFStop
        {
            get { return minFStop; }
            set
            {
                minFStop = value;
                // Av = log2(N²) = 2·log2(N): f/4 gives log2(16) = 4 and f/16 gives log2(256) = 8,
                // so each full stop adds 1. An f-number of 0 gives negative infinity.
                minAValue = Math.Log(minFStop * minFStop, 2);
            }
        }

        public double MaxFStop
        {
            get { return maxFStop; }
            set
            {
                maxFStop = value;
                // Same formula for the largest f-number; the default 16.0 gives 8.
                maxAValue = Math.Log(maxFStop * maxFStop, 2);
            }
        }

        #endregion

        #region Constructors
        public CineLens()
        {
            name = " unknown";      // space means do not display this
            gearTeeth = 10;
            // Set through the properties rather than the fields so that minAValue and maxAValue
            // are computed here; assigning minFStop directly would leave them at 0.
            MinFStop = 4.0;
            MaxFStop = 16.0;

        }
        public CineLens(string lensName, double teeth, double minStop, double maxStop)
        {
            name = lensName;
            gearTeeth = teeth;
            MinFStop = minStop;
            MaxFStop = maxStop;
        }
        #endregion

        #region ICloneable Members
        public object Clone()
        {
            CineLens ln = new CineLens();
            ln = (CineLens)MemberwiseClone();
            return ln;
        }
        #endregion
    }


    /// <summary>
    /// Groups the motion settings for pan, tilt and z (sense, direction and speed as Position
    /// values, holding and moving power for pan and tilt, calibration) with the iris stepper, cine
    /// lens and aux stepper settings.
    /// </summary>
    [Serializable()]
    public class PanTiltSetup : ICloneable
    {
        /// <summary>
        /// Explicit uint values fix the number behind each level, so renumbering changes what casts
        /// to and from uint produce.
        /// </summary>
        public enum HoldingPower : uint { OFF = 0, LOW = 1, REGULAR = 2 };
        public enum MovingPower : uint { LOW = 0, REGULAR = 1, HIGH = 2 };

        Position sense;
        Position reverseDirection;
        Position speed;
        HoldingPower panHoldingPower;
        MovingPower panMovingPower;
        HoldingPower tiltHoldingPower;
        MovingPower tiltMovingPower;
        bool calibrateOnPowerUp;
        IrisStepper irisStepper;
        CineLens cineLens;
        AuxStepper auxStepper;
        bool reverseAux;

        #region Tool Properties
        public AuxStepper AuxStepper
        {
            get { return auxStepper; }
            set { auxStepper = value; }
        }

        public Position Sense
        {
            get { return sense; }
            set { sense = value; }
        }

        public bool ReverseAux
        {
            get { return reverseAux; }
            set { reverseAux = value; }
        }

        public Position ReverseDirection
        {
            get { return reverseDirection; }
            set { reverseDirection = value; }
        }

        public Position Speed
        {
            get { return speed; }
            set { speed = value; }
        }

        public HoldingPower PanHoldingPower
        {
            get { return panHoldingPower; }
            set { panHoldingPower = value; }
        }

        public MovingPower PanMovingPower
        {
            get { return panMovingPower; }
            set { panMovingPower = value; }
        }

        public HoldingPower TiltHoldingPower
        {
            get { return tiltHoldingPower; }
            set { tiltHoldingPower = value; }
        }

        public MovingPower TiltMovingPower
        {
            get { return tiltMovingPower; }
            set { tiltMovingPower = value; }
        }

        public bool CalibrateOnPowerUp
        {
            get { return calibrateOnPowerUp; }
            set { calibrateOnPowerUp = value; }
        }

        #region should not be serialized

        /// <summary>
        /// Derived from ReverseDirection, which is itself serialized, so it stays out of XML. The
        /// getter is true only for exactly -1; the setter writes -1 or 1.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool ReversePan
        {
            get { return ReverseDirection.panDirection == -1; }
            set { if (value) ReverseDirection.panDirection = -1; else ReverseDirection.panDirection = 1; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool ReverseTilt
        {
            get { return ReverseDirection.tiltDirection == -1; }
            set { if (value) ReverseDirection.tiltDirection = -1; else ReverseDirection.tiltDirection = 1; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool ReverseZ
        {
            get { return ReverseDirection.zDirection == -1; }
            set { if (value) ReverseDirection.zDirection = -1; else ReverseDirection.zDirection = 1; }
        }

        /// <summary>
        /// Unlike ReversePan, any negative value counts as reversed, so a stored -2 reads false
        /// there and true here.
        /// </summary>
        public bool IsPanReversed()
        {
            return ReverseDirection.panDirection < 0;
        }

        public bool IsTiltReversed()
        {
            return ReverseDirection.tiltDirection < 0;
        }

        public bool IsZReversed()
        {
            return ReverseDirection.zDirection < 0;
        }
        #endregion
        #endregion

        #region Lens and Iris Properties
        public CineLens CineLens
        {
            get { return cineLens; }
            set { cineLens = value; }
        }
        public IrisStepper IrisStepper
        {
            get { return irisStepper; }
            set { irisStepper = value; }
        }
        #endregion

        /// <summary>
        /// Overwrites only the motion settings; the iris stepper, cine lens, aux stepper and
        /// reverseAux keep their values. Both presets reset every direction to 1, clearing any
        /// reversal, and use LOW holding power on both axes; the low-power preset also uses speed 5
        /// and LOW moving power. New Position objects replace the old ones, so references taken
        /// earlier keep the old values.
        /// </summary>
        public void ApplyPreset(bool lowPower)
        {
            if (lowPower)
            {
                sense = new Position(1, -1, 1);
                reverseDirection = new Position(1, 1, 1); // changes the movement direction of each axis
                speed = new Position(5, 5, 5);
                panHoldingPower = HoldingPower.LOW;
                panMovingPower = MovingPower.LOW;
                tiltHoldingPower = HoldingPower.LOW;
                tiltMovingPower = MovingPower.LOW;
                calibrateOnPowerUp = false;
            }
            else
            {
                sense = new Position(-1, 1, 1);
                reverseDirection = new Position(1, 1, 1); // changes the movement direction of each axis
                speed = new Position(10, 10, 10);
                panHoldingPower = HoldingPower.LOW;
                panMovingPower = MovingPower.REGULAR;
                tiltHoldingPower = HoldingPower.LOW;
                tiltMovingPower = MovingPower.HIGH;
                calibrateOnPowerUp = false;
            }
        }


        #region Constructors

        /// <summary>
        /// These defaults match neither preset: REGULAR holding power, pan REGULAR and tilt HIGH
        /// moving power, speed 10, and reverseAux false. The nested objects are created here so
        /// Clone and the direction properties find them non-null.
        /// </summary>
        public PanTiltSetup()
        {
            sense = new Position(1, 1, 1);
            reverseDirection = new Position(1, 1, 1); // changes the movement direction of each axis
            speed = new Position(10, 10, 10);
            panHoldingPower = HoldingPower.REGULAR;
            panMovingPower = MovingPower.REGULAR;
            tiltHoldingPower = HoldingPower.REGULAR;
            tiltMovingPower = MovingPower.HIGH;
            calibrateOnPowerUp = false;

            irisStepper = new IrisStepper();
            cineLens = new CineLens();
            auxStepper = new AuxStepper();
        }
        #endregion
        #region ICloneable Members
        public object Clone()
        {
            PanTiltSetup pt = new PanTiltSetup();
            pt = (PanTiltSetup)MemberwiseClone();       // clone all enums and string and bool by default
            // The three Position values and the three nested objects are cloned so the copy can be
            // edited without changing this setup; a null in any of them makes Clone throw
            // NullReferenceException.
            pt.sense = (Position)sense.Clone();
            pt.reverseDirection = (Position)reverseDirection.Clone();
            pt.speed = (Position)speed.Clone();
            pt.irisStepper = (IrisStepper)irisStepper.Clone();
            pt.cineLens = (CineLens)cineLens.Clone();
            pt.auxStepper = (AuxStepper)auxStepper.Clone();
            return pt;
        }

        public override string ToString()
        {
            // n1 shows speeds with one decimal; with the defaults and a '.' decimal culture this
            // gives "Speed = 10.0,10.0,10.0, Sense 1,1,1, Reverse 1,1,1".
            return String.Format("Speed = {0:n1},{1:n1},{2:n1}, Sense {3},{4},{5}, Reverse {6},{7},{8}",
                speed.panDirection, speed.tiltDirection, speed.zDirection,
                sense.panDirection, sense.tiltDirection, sense.zDirection,
                reverseDirection.panDirection, reverseDirection.tiltDirection, reverseDirection.zDirection);
        }
        #endregion
    }
}
