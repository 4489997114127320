/*
 * Holds one camera's shutter release settings and turns them into actions. The action chosen in
 * ShutterAction decides how ReleasePress starts a capture and how ReleaseStop ends it. Single,
 * bulb, continuous, live-view, auto-bracket and sequence captures each have a private start/stop
 * pair that calls into CameraController. Continuous and live-view captures share one one-shot
 * timer, which ends the capture from its Elapsed handler. Settings travel as name/value text:
 * AddCommands writes them as SetShutter commands and SetByNameAndValue reads them back. The nested
 * AutoRamp keeps the exposure-ramping limits plus runtime state that is not serialised.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Timers;
using System.Threading;
using System.Globalization;
using CameraControl2;
using Events;
namespace TalmeVio
{
    /// <summary>
    /// This class encapsulates the camera shutter control settings.
    /// </summary>
    
	[Serializable()]
	public class CameraShutter
    {
        /// <summary>
        /// The enum names are the exact text that AddCommands sends and SetByNameAndValue matches,
        /// so renaming a member changes the stored and transmitted value.
        /// </summary>
        public enum ShutterAction : uint { SingleRelease, ExposureBracketRelease, BulbRelease, ContinuousRelease, LiveCaptureRelease, WhiteBalanceRelease, HighDynamicRangeRelease, AutoBracketRelease, CustomActionRelease }
        public delegate void TimerEventCallback(CameraShutter Shutter, ElapsedEventArgs e);
        /// <summary>
        /// Picks the release path in ReleasePress, ReleaseStop, ReleaseReady and ToString.
        /// ReleasePress and ReleaseStop may overwrite it with SingleRelease when
        /// customShutterEnabled is false.
        /// </summary>
        private ShutterAction action;
        /// <summary>
        /// Set to 5 by initialise; no other shown code reads it.
        /// </summary>
        private uint bulbDuration; // seconds
        /// <summary>
        /// Bulb exposure length in milliseconds. bulbShootReady and tb3BulbStart read it through
        /// the camera's own shutter (ACamera.shutter), not through this instance.
        /// </summary>
        private uint bulbDurationMilliseconds; // ms
        /// <summary>
        /// Starts out equal to bulbDurationMilliseconds (5000). The Actual, Measured and Lag values
        /// are only stored here and exposed through their properties.
        /// </summary>
        private uint bulbDurationMillisecondsActual; // ms
        private uint bulbDurationMillisecondsMeasured; // ms
        private uint bulbLagMillisecondsMeasured; // ms
        /// <summary>
        /// Continuous capture length in seconds. continuousStart multiplies it by 1000 to get the
        /// timer interval.
        /// </summary>
        private uint continuousDuration; // seconds
        /// <summary>
        /// Only stored, exchanged through AddCommands/SetByNameAndValue and exposed here; no shown
        /// code reads it otherwise.
        /// </summary>
        private uint liveViewInterval; // ms
        /// <summary>
        /// Live-view recording length in seconds. liveViewStart multiplies it by 1000 to get the
        /// timer interval.
        /// </summary>
        private uint liveViewDuration; // seconds
        /// <summary>
        /// Passed to StartBulbExposure and EndBulbExposure. ReleasePress also accepts bulb release
        /// when this is true even if the camera lacks CanBulbEnd.
        /// </summary>
        private bool useMX2BulbControl;
        private bool useTB3BulbControl;
        /// <summary>
        /// ReleasePress fills in its combined NDFilterStops and UseNDFilter before each release.
        /// </summary>
        private AutoRamp autoRamper;
        /// <summary>
        /// One System.Timers.Timer serves both continuous and live-view captures, so only one timed
        /// capture can be running per shutter. Elapsed fires on a thread-pool thread, so the
        /// shutdown handlers run off the caller's thread.
        /// </summary>
        private System.Timers.Timer timer;

		public ShutterAction Action { get { return action; } set { action = value; } }
        public AutoRamp AutoRamper { get { return autoRamper; } set { autoRamper = value; } }
        public uint BulbDurationMilliseconds { get { return bulbDurationMilliseconds; } set { bulbDurationMilliseconds = value; } }
        public uint BulbDurationMillisecondsActual { get { return bulbDurationMillisecondsActual; } set { bulbDurationMillisecondsActual = value; } }
        public uint BulbDurationMillisecondsMeasured { get { return bulbDurationMillisecondsMeasured; } set { bulbDurationMillisecondsMeasured = value; } }
        public uint BulbLagMillisecondsMeasured { get { return bulbLagMillisecondsMeasured; } set { bulbLagMillisecondsMeasured = value; } }
        public uint ContinuousDuration { get { return continuousDuration; } set { continuousDuration = value; } }
        public uint LiveViewDuration { get { return liveViewDuration; } set { liveViewDuration = value; } }
        public uint LiveViewInterval { get { return liveViewInterval; } set { liveViewInterval = value; } }
        public bool UseMX2BulbControl { get { return useMX2BulbControl; } set { useMX2BulbControl = value; } }
        public bool UseTB3BulbControl { get { return useTB3BulbControl; } set { useTB3BulbControl = value; } }

        [XmlIgnore()]
        public static bool customShutterEnabled = true;
        /// <summary>
        /// Static, so it is shared by every CameraShutter instance. The XML serialiser skips static
        /// members, so it is not persisted.
        /// </summary>
        public static bool proShutterEnabled = true;
        [XmlIgnore()]
        public static ShutterSequence exposureBracketSequence = null;
        [XmlIgnore()]
        public static ShutterSequence whiteBalanceSequence;
        [XmlIgnore()]
        public static ShutterSequence hdrSequence;
        /// <summary>
        /// Not persisted by the XML serialiser. The serialiser calls the parameterless constructor,
        /// so initialise recreates it as an empty ShutterSequence after loading.
        /// </summary>
        [XmlIgnore()]
        public ShutterSequence customShutterSequence;

        /// <summary>
        /// Remembered by continuousStart and liveViewStart so the timer handlers, which get no
        /// camera argument, know which camera to stop.
        /// </summary>
        private CameraController continuousCamera = null;
        private CameraController liveViewCamera = null;

        /// <summary>
        /// Sets defaults for every settings field: single release, a 5 s bulb, 5 s continuous, 500
        /// ms live-view interval and 60 s live view. It also creates the stopped timer, an empty
        /// custom sequence and a default AutoRamp.
        /// </summary>
        private void initialise()
        {
            action = ShutterAction.SingleRelease;

            bulbDuration = 5; // seconds
            bulbDurationMilliseconds = 5000;
            bulbDurationMillisecondsActual = bulbDurationMilliseconds;

            continuousDuration = 5;
            liveViewInterval = 500;
            // The constructor interval does not matter: continuousStart and liveViewStart set
            // Interval before enabling. AutoReset false makes each start fire Elapsed once and
            // then stop.
            timer = new System.Timers.Timer(continuousDuration);
            timer.AutoReset = false;
            timer.Enabled = false;

            liveViewDuration = 60; // seconds

            customShutterSequence = new ShutterSequence();

            autoRamper = new AutoRamp();
            
            useMX2BulbControl = false;
        }

        /// <summary>
        /// The XML serialiser needs this public parameterless constructor; it runs initialise
        /// before stored values are applied.
        /// </summary>
        public CameraShutter()
        {
            initialise();
        }

        /// <summary>
        /// Builds a one-line summary. Only the bulb, continuous and live-capture actions include a
        /// duration.
        /// </summary>
        public override string ToString()
        {
            StringBuilder ToString = new StringBuilder();

            ToString.Append("Shutter");
            switch (action)
            {
                case ShutterAction.SingleRelease:
                    ToString.Append(": Single release");
                    break;
                case ShutterAction.ExposureBracketRelease:
                    ToString.Append(": Exposure bracket release");
                    break;
                case ShutterAction.BulbRelease:
                    // Converts milliseconds to seconds with three decimals in the current culture;
                    // for example, 5000 shows as 5.000 in an English culture.
                    ToString.Append(String.Format(": Bulb release {0:n3}", bulbDurationMilliseconds / 1000.0));
                    break;
                case ShutterAction.ContinuousRelease:
                    // continuousDuration is a whole number of seconds, so the n3 format adds zero
                    // decimals; for example, 5 shows as 5.000.
                    ToString.Append(String.Format(": Continuous release {0:n3}", continuousDuration));
                    break;
                case ShutterAction.LiveCaptureRelease:
                    ToString.Append(String.Format(": Live capture release {0:n3}", liveViewDuration));
                    break;
                case ShutterAction.WhiteBalanceRelease:
                    ToString.Append(": White balance release");
                    break;
                case ShutterAction.HighDynamicRangeRelease:
                    ToString.Append(": HDR release");
                    break;
                case ShutterAction.AutoBracketRelease:
                    ToString.Append(": AEB release");
                    break;
                case ShutterAction.CustomActionRelease:
                    ToString.Append(": Custom action release");
                    break;
            }
            return ToString.ToString();
        }

        /// <summary>
        /// Copies only some AutoRamp values from the given defaults: maximum luminance, ISO and Tv,
        /// the three ND filters, the two reciprocity flags and the sun-angle flag. All other
        /// AutoRamper values, including the minimums, keep their current values. AutoRamper must be
        /// non-null.
        /// </summary>
        public void SetDefaults(CameraShutter.AutoRamp DefaultAutoRamp)
        {
            AutoRamper.MaxLum = DefaultAutoRamp.MaxLum;
            AutoRamper.MaxISO = DefaultAutoRamp.MaxISO;
            AutoRamper.MaxTv = DefaultAutoRamp.MaxTv;
            AutoRamper.UseNDFilterA = DefaultAutoRamp.UseNDFilterA;
            AutoRamper.NDFilterStopsA = DefaultAutoRamp.NDFilterStopsA;
            AutoRamper.UseNDFilterB = DefaultAutoRamp.UseNDFilterB;
            AutoRamper.NDFilterStopsB = DefaultAutoRamp.NDFilterStopsB;
            AutoRamper.UseNDFilterC = DefaultAutoRamp.UseNDFilterC;
            AutoRamper.NDFilterStopsC = DefaultAutoRamp.NDFilterStopsC;
            AutoRamper.UseAvReciprocity = DefaultAutoRamp.UseAvReciprocity;
            AutoRamper.UseISOReciprocity = DefaultAutoRamp.UseISOReciprocity;
            AutoRamper.UseSunAngle = DefaultAutoRamp.UseSunAngle;
        }

        /// <summary>
        /// Applies one setting given as text, the reverse of AddCommands. Names and action values
        /// match case-insensitively. An unknown name, or an action value matching no enum name,
        /// changes nothing. Doubles parse with the invariant culture, so "0.5" works in every
        /// locale.
        /// </summary>
        public void SetByNameAndValue(string Name, string Value)
        {
            // Any parse exception (bad number, bad boolean, null Value) is swallowed, and the
            // target property keeps its old value because assignment happens only after parsing
            // succeeds.
            try
            {
                // AutoRamp.MinTvReciprocity and MaxTvReciprocity set the Av and ISO reciprocity
                // values too, so they must be applied before any Av or ISO reciprocity values or
                // they overwrite them.
                if (String.Compare(Name, "ShutterAction", true) == 0)
                {
                    if (String.Compare(Value, Enum.GetName(typeof(ShutterAction), CameraShutter.ShutterAction.SingleRelease), true) == 0) Action = ShutterAction.SingleRelease;
                    else if (String.Compare(Value, Enum.GetName(typeof(ShutterAction), CameraShutter.ShutterAction.ExposureBracketRelease), true) == 0) Action = ShutterAction.ExposureBracketRelease;
                    else if (String.Compare(Value, Enum.GetName(typeof(ShutterAction), CameraShutter.ShutterAction.BulbRelease), true) == 0) Action = ShutterAction.BulbRelease;
                    else if (String.Compare(Value, Enum.GetName(typeof(ShutterAction), CameraShutter.ShutterAction.ContinuousRelease), true) == 0) Action = ShutterAction.ContinuousRelease;
                    else if (String.Compare(Value, Enum.GetName(typeof(ShutterAction), CameraShutter.ShutterAction.LiveCaptureRelease), true) == 0) Action = ShutterAction.LiveCaptureRelease;
                    else if (String.Compare(Value, Enum.GetName(typeof(ShutterAction), CameraShutter.ShutterAction.WhiteBalanceRelease), true) == 0) Action = ShutterAction.WhiteBalanceRelease;
                    else if (String.Compare(Value, Enum.GetName(typeof(ShutterAction), CameraShutter.ShutterAction.AutoBracketRelease), true) == 0) Action = ShutterAction.AutoBracketRelease;
                    else if (String.Compare(Value, Enum.GetName(typeof(ShutterAction), CameraShutter.ShutterAction.HighDynamicRangeRelease), true) == 0) Action = ShutterAction.HighDynamicRangeRelease;
                    else if (String.Compare(Value, Enum.GetName(typeof(ShutterAction), CameraShutter.ShutterAction.CustomActionRelease), true) == 0) Action = ShutterAction.CustomActionRelease;
                }

                else if (String.Compare(Name, "BulbDurationMilliseconds", true) == 0) BulbDurationMilliseconds = (uint)int.Parse(Value);

                else if (String.Compare(Name, "ContinuousDuration", true) == 0) ContinuousDuration = (uint)int.Parse(Value);

                else if (String.Compare(Name, "LiveViewInterval", true) == 0) LiveViewInterval = (uint)int.Parse(Value);

                else if (String.Compare(Name, "LiveViewDuration", true) == 0) LiveViewDuration = (uint)int.Parse(Value);

                else if (String.Compare(Name, "AutoRamp.Active", true) == 0) AutoRamper.Active = bool.Parse(Value);
                else if (String.Compare(Name, "AutoRamp.UseHDR", true) == 0) AutoRamper.UseHDR = bool.Parse(Value);
                else if (String.Compare(Name, "AutoRamp.UseAvReciprocity", true) == 0) AutoRamper.UseAvReciprocity = bool.Parse(Value);
                else if (String.Compare(Name, "AutoRamp.UseISOReciprocity", true) == 0) AutoRamper.UseISOReciprocity = bool.Parse(Value);
                else if (String.Compare(Name, "AutoRamp.MaxStopsPerMinute", true) == 0) AutoRamper.MaxStopsPerMinute = double.Parse(Value, CultureInfo.InvariantCulture);
                else if (String.Compare(Name, "AutoRamp.MinAv", true) == 0) AutoRamper.MinAv = double.Parse(Value, CultureInfo.InvariantCulture);
                else if (String.Compare(Name, "AutoRamp.MaxAv", true) == 0) AutoRamper.MaxAv = double.Parse(Value, CultureInfo.InvariantCulture);
                else if (String.Compare(Name, "AutoRamp.MinISO", true) == 0) AutoRamper.MinISO = double.Parse(Value, CultureInfo.InvariantCulture);
                else if (String.Compare(Name, "AutoRamp.MaxISO", true) == 0) AutoRamper.MaxISO = double.Parse(Value, CultureInfo.InvariantCulture);
                else if (String.Compare(Name, "AutoRamp.MinTv", true) == 0) AutoRamper.MinTv = double.Parse(Value, CultureInfo.InvariantCulture);
                else if (String.Compare(Name, "AutoRamp.MaxTv", true) == 0) AutoRamper.MaxTv = double.Parse(Value, CultureInfo.InvariantCulture);
                else if (String.Compare(Name, "AutoRamp.MinLum", true) == 0) AutoRamper.MinLum = double.Parse(Value, CultureInfo.InvariantCulture);
                else if (String.Compare(Name, "AutoRamp.MaxLum", true) == 0) AutoRamper.MaxLum = double.Parse(Value, CultureInfo.InvariantCulture);
                else if (String.Compare(Name, "AutoRamp.MinTvReciprocity", true) == 0) AutoRamper.MinTvReciprocity = double.Parse(Value, CultureInfo.InvariantCulture);
                else if (String.Compare(Name, "AutoRamp.MaxTvReciprocity", true) == 0) AutoRamper.MaxTvReciprocity = double.Parse(Value, CultureInfo.InvariantCulture);
                else if (String.Compare(Name, "AutoRamp.MinAvReciprocity", true) == 0) AutoRamper.MinAvReciprocity = double.Parse(Value, CultureInfo.InvariantCulture);
                else if (String.Compare(Name, "AutoRamp.MaxAvReciprocity", true) == 0) AutoRamper.MaxAvReciprocity = double.Parse(Value, CultureInfo.InvariantCulture);
                else if (String.Compare(Name, "AutoRamp.MinISOReciprocity", true) == 0) AutoRamper.MinISOReciprocity = double.Parse(Value, CultureInfo.InvariantCulture);
                else if (String.Compare(Name, "AutoRamp.MaxISOReciprocity", true) == 0) AutoRamper.MaxISOReciprocity = double.Parse(Value, CultureInfo.InvariantCulture);
                else if (String.Compare(Name, "AutoRamp.UseSunAngle", true) == 0) AutoRamper.UseSunAngle = bool.Parse(Value);
                else if (String.Compare(Name, "AutoRamp.UseNDFilterA", true) == 0) AutoRamper.UseNDFilterA = bool.Parse(Value);
                else if (String.Compare(Name, "AutoRamp.NDFilterStopsA", true) == 0) AutoRamper.NDFilterStopsA = double.Parse(Value, CultureInfo.InvariantCulture);
                else if (String.Compare(Name, "AutoRamp.UseNDFilterB", true) == 0) AutoRamper.UseNDFilterB = bool.Parse(Value);
                else if (String.Compare(Name, "AutoRamp.NDFilterStopsB", true) == 0) AutoRamper.NDFilterStopsB = double.Parse(Value, CultureInfo.InvariantCulture);
                else if (String.Compare(Name, "AutoRamp.UseNDFilterC", true) == 0) AutoRamper.UseNDFilterC = bool.Parse(Value);
                else if (String.Compare(Name, "AutoRamp.NDFilterStopsC", true) == 0) AutoRamper.NDFilterStopsC = double.Parse(Value, CultureInfo.InvariantCulture);
                else if (String.Compare(Name, "AutoRamp.MinimumBulbTime", true) == 0) AutoRamper.MinimumBulbTime = double.Parse(Value, CultureInfo.InvariantCulture);    
            }
            catch { }
        }

        /// <summary>
        /// Adds one SetShutter command per setting in the name/value form SetByNameAndValue
        /// accepts. Doubles use the invariant culture; booleans produce "True"/"False", which
        /// bool.Parse reads back. MinTvReciprocity and MaxTvReciprocity are not sent, so their
        /// cascade onto the Av and ISO values cannot overwrite the pairs sent separately.
        /// </summary>
        public void AddCommands(System.Collections.ArrayList Commands)
        {
            // Sends the enum member name, such as "BulbRelease", which SetByNameAndValue matches
            // against Enum.GetName.
            Commands.Add(new CameraCommand(CameraCommand.Verb.SetShutter, "ShutterAction", Enum.GetName(typeof(CameraShutter.ShutterAction), Action)));
            Commands.Add(new CameraCommand(CameraCommand.Verb.SetShutter, "BulbDurationMilliseconds", BulbDurationMilliseconds.ToString(CultureInfo.InvariantCulture)));
            Commands.Add(new CameraCommand(CameraCommand.Verb.SetShutter, "ContinuousDuration", ContinuousDuration.ToString()));
            Commands.Add(new CameraCommand(CameraCommand.Verb.SetShutter, "LiveViewInterval", LiveViewInterval.ToString()));
            Commands.Add(new CameraCommand(CameraCommand.Verb.SetShutter, "LiveViewDuration", LiveViewDuration.ToString()));
            Commands.Add(new CameraCommand(CameraCommand.Verb.SetShutter, "AutoRamp.Active", AutoRamper.Active.ToString()));
            Commands.Add(new CameraCommand(CameraCommand.Verb.SetShutter, "AutoRamp.UseHDR", AutoRamper.UseHDR.ToString()));
            Commands.Add(new CameraCommand(CameraCommand.Verb.SetShutter, "AutoRamp.UseAvReciprocity", AutoRamper.UseAvReciprocity.ToString()));
            Commands.Add(new CameraCommand(CameraCommand.Verb.SetShutter, "AutoRamp.UseISOReciprocity", AutoRamper.UseISOReciprocity.ToString()));
            Commands.Add(new CameraCommand(CameraCommand.Verb.SetShutter, "AutoRamp.MaxStopsPerMinute", AutoRamper.MaxStopsPerMinute.ToString(CultureInfo.InvariantCulture)));
            Commands.Add(new CameraCommand(CameraCommand.Verb.SetShutter, "AutoRamp.MinAv", AutoRamper.MinAv.ToString(CultureInfo.InvariantCulture)));
            Commands.Add(new CameraCommand(CameraCommand.Verb.SetShutter, "AutoRamp.MaxAv", AutoRamper.MaxAv.ToString(CultureInfo.InvariantCulture)));
            Commands.Add(new CameraCommand(CameraCommand.Verb.SetShutter, "AutoRamp.MinISO", AutoRamper.MinISO.ToString(CultureInfo.InvariantCulture)));
            Commands.Add(new CameraCommand(CameraCommand.Verb.SetShutter, "AutoRamp.MaxISO", AutoRamper.MaxISO.ToString(CultureInfo.InvariantCulture)));
            Commands.Add(new CameraCommand(CameraCommand.Verb.SetShutter, "AutoRamp.MinTv", AutoRamper.MinTv.ToString(CultureInfo.InvariantCulture)));
            Commands.Add(new CameraCommand(CameraCommand.Verb.SetShutter, "AutoRamp.MaxTv", AutoRamper.MaxTv.ToString(CultureInfo.InvariantCulture)));
            Commands.Add(new CameraCommand(CameraCommand.Verb.SetShutter, "AutoRamp.MinLum", AutoRamper.MinLum.ToString(CultureInfo.InvariantCulture)));
            Commands.Add(new CameraCommand(CameraCommand.Verb.SetShutter, "AutoRamp.MaxLum", AutoRamper.MaxLum.ToString(CultureInfo.InvariantCulture)));
            Commands.Add(new CameraCommand(CameraCommand.Verb.SetShutter, "AutoRamp.MinAvReciprocity", AutoRamper.MinAvReciprocity.ToString(CultureInfo.InvariantCulture)));
            Commands.Add(new CameraCommand(CameraCommand.Verb.SetShutter, "AutoRamp.MaxAvReciprocity", AutoRamper.MaxAvReciprocity.ToString(CultureInfo.InvariantCulture)));
            Commands.Add(new CameraCommand(CameraCommand.Verb.SetShutter, "AutoRamp.MinISOReciprocity", AutoRamper.MinISOReciprocity.ToString(CultureInfo.InvariantCulture)));
            Commands.Add(new CameraCommand(CameraCommand.Verb.SetShutter, "AutoRamp.MaxISOReciprocity", AutoRamper.MaxISOReciprocity.ToString(CultureInfo.InvariantCulture)));
            Commands.Add(new CameraCommand(CameraCommand.Verb.SetShutter, "AutoRamp.UseSunAngle", AutoRamper.UseSunAngle.ToString()));
            Commands.Add(new CameraCommand(CameraCommand.Verb.SetShutter, "AutoRamp.MinimumBulbTime", AutoRamper.MinimumBulbTime.ToString(CultureInfo.InvariantCulture)));
            Commands.Add(new CameraCommand(CameraCommand.Verb.SetShutter, "AutoRamp.UseNDFilterA", AutoRamper.UseNDFilterA.ToString()));
            Commands.Add(new CameraCommand(CameraCommand.Verb.SetShutter, "AutoRamp.NDFilterStopsA", AutoRamper.NDFilterStopsA.ToString(CultureInfo.InvariantCulture)));
            Commands.Add(new CameraCommand(CameraCommand.Verb.SetShutter, "AutoRamp.UseNDFilterB", AutoRamper.UseNDFilterB.ToString()));
            Commands.Add(new CameraCommand(CameraCommand.Verb.SetShutter, "AutoRamp.NDFilterStopsB", AutoRamper.NDFilterStopsB.ToString(CultureInfo.InvariantCulture)));
            Commands.Add(new CameraCommand(CameraCommand.Verb.SetShutter, "AutoRamp.UseNDFilterC", AutoRamper.UseNDFilterC.ToString()));
            Commands.Add(new CameraCommand(CameraCommand.Verb.SetShutter, "AutoRamp.NDFilterStopsC", AutoRamper.NDFilterStopsC.ToString(CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// Checks the camera's settings and fires a checked release. It returns true only if
        /// CheckBulbSettings returned null and the release call did not throw. If the check fails,
        /// the returned false comes with ErrorMessage set, which ReleasePress turns into an
        /// exception. A null camera gives false with a null message.
        /// </summary>
        private bool customReleaseReady(CameraController ACamera, out string ErrorMessage)
        {
            bool Result = false;
            ErrorMessage = null;
            if (ACamera != null)
            {
                try
                {
                    ErrorMessage = ACamera.CheckBulbSettings();
                    if (ErrorMessage == null)
                    {
                        ACamera.ReleaseShutterChecked();
                        Result = true;
                    }
                }
                catch (CameraSdk2.SdkException)
                {
                    throw;
                }
            }
            return Result;
        }

        /// <summary>
        /// Starts a timed bulb exposure. A non-null message from PrepareBulbMode becomes an
        /// exception, so false is returned only for a null camera.
        /// </summary>
        private bool bulbShootReady(CameraController ACamera)
        {
            bool Result = false;
            string ErrorMessage;
            if (ACamera != null)
            {
                ErrorMessage = ACamera.PrepareBulbMode();
                if (ErrorMessage == null)
                {
                    string EOSErrorMessage = "";
                    // The report's message output is not used here; the call runs only for models
                    // whose profile enables fast bulb bracketing.
                    if (ACamera.cameraModel.modelProfile.UseFastBulbBracketing)
                        ACamera.cameraModel.modelProfile.BuildBracketingReport(out EOSErrorMessage);
                    // Duration comes from the camera's own shutter settings, while the MX2 flag
                    // comes from this instance.
                    ACamera.StartBulbExposure(ACamera.shutter.BulbDurationMilliseconds, useMX2BulbControl);
                    Result = true;
                }
                else throw new Exception(ErrorMessage);
            }
            return Result;
        }

        /// <summary>
        /// Ends a bulb exposure and always returns true, even for a null camera.
        /// </summary>
        private bool bulbShootStop(CameraController ACamera)
        {
            if (ACamera != null)
            {
                ACamera.EndBulbExposure(useMX2BulbControl);
            }
            return true;
        }

        /// <summary>
        /// Bulb start used when auto-ramp HDR is active: checks bulb readiness, then starts an ISO
        /// bracket with the bulb duration. A readiness message is thrown as an exception.
        /// </summary>
        private bool tb3BulbStart(CameraController ACamera)
        {
            bool Result = false;
            string ErrorMessage;
            if (ACamera != null)
            {
                ErrorMessage = ACamera.CheckBulbModeReady();
                if (ErrorMessage == null)
                {
                    ACamera.StartIsoBracket(ACamera.shutter.BulbDurationMilliseconds);
                    Result = true;
                }
                else throw new Exception(ErrorMessage);
            }
            return Result;
        }

        /// <summary>
        /// Ends the exposure with the same EndBulbExposure call as bulbShootStop.
        /// </summary>
        private bool tb3BulbStop(CameraController ACamera)
        {
            if (ACamera != null)
            {
                ACamera.EndBulbExposure(useMX2BulbControl);
            }
            return true;
        }

        /// <summary>
        /// Starts a timed continuous burst. It checks settings, stops live view, records the camera
        /// for the timer handler, resets the camera's counters, holds the shutter fully pressed and
        /// arms the one-shot timer. A settings message is thrown as an exception.
        /// </summary>
        private bool continuousStart(CameraController ACamera)
        {
            bool Result = false;
            string ErrorMessage;
            if (ACamera != null)
            {
                ErrorMessage = ACamera.CheckContinuousSettings();
                if (ErrorMessage == null)
                {
                    ACamera.StopLiveView();
                    // continuousShutdown reads this field when the timer fires.
                    continuousCamera = ACamera;
                    ACamera.continuousRunning = true;
                    ACamera.continuousCount = 0;
                    ACamera.imageIndex = 1;
                    ACamera.shutterController.FullPressShutter(ACamera);
                    // Seconds to milliseconds: the default of 5 s gives Interval = 5000.
                    timer.Interval = continuousDuration * 1000;
                    timer.Enabled = true;
                    // Removing before adding keeps exactly one continuousShutdown subscription
                    // when capture is started repeatedly, because delegates for the same method
                    // and instance compare equal.
                    timer.Elapsed -= new ElapsedEventHandler(continuousShutdown);
                    timer.Elapsed += new ElapsedEventHandler(continuousShutdown);
                    Result = true;
                }
                else throw new Exception(ErrorMessage);
            }
            return Result;
        }

        /// <summary>
        /// Disables the timer first so an armed timeout does not fire after a manual stop, then
        /// ends the burst. It always returns true.
        /// </summary>
        private bool continuousStop(CameraController ACamera)
        {
            timer.Enabled = false;
            if (ACamera != null)
            {
                ACamera.StopContinuous();
            }
            return true;
        }

        /// <summary>
        /// Timer callback: stops the camera saved by continuousStart on the timer's thread-pool
        /// thread.
        /// </summary>
        private void continuousShutdown(object sender, ElapsedEventArgs e)
        {
            continuousStop(continuousCamera);
        }

        /// <summary>
        /// Starts a timed live-view recording. A null status text from GetCameraStatusText means
        /// the camera is ready; otherwise the text is thrown as an exception.
        /// </summary>
        private bool liveViewStart(CameraController ACamera)
        {
            bool Result = false;
            string ErrorMessage;
            if (ACamera != null)
            {
                ErrorMessage = ACamera.GetCameraStatusText();
                if (ErrorMessage == null)
                {
                    liveViewCamera = ACamera;
                    liveViewCamera.StartLiveView();
                    liveViewCamera.liveView.Recording = true;
                    // DownloadsPending is changed under counterLock here and in every other shown
                    // place.
                    lock (ACamera.counterLock)
                    {
                        liveViewCamera.DownloadsPending = true;
                    }
                    // Seconds to milliseconds: the default 60 s gives Interval = 60000.
                    timer.Interval = liveViewDuration * 1000;
                    timer.Enabled = true;
                    timer.Elapsed -= new ElapsedEventHandler(liveViewShutdown);
                    timer.Elapsed += new ElapsedEventHandler(liveViewShutdown);
                    Result = true;
                }
                else throw new Exception(ErrorMessage);
            }
            return Result;
        }

        /// <summary>
        /// Disables the timer, stops live view and recording, and clears DownloadsPending under the
        /// lock. It always returns true.
        /// </summary>
        private bool liveViewStop(CameraController ACamera)
        {
            timer.Enabled = false;
            if (ACamera != null)
            {
                ACamera.StopLiveView();
                ACamera.liveView.Recording = false;
                lock (ACamera.counterLock)
                {
                    ACamera.DownloadsPending = false;
                }
            }
            return true;
        }

        /// <summary>
        /// Timer callback: stops the camera saved by liveViewStart.
        /// </summary>
        private void liveViewShutdown(object sender, ElapsedEventArgs e)
        {
            liveViewStop(liveViewCamera);
        }

        /// <summary>
        /// Starts an auto-exposure bracket after CheckAebSettings returns null; otherwise it throws
        /// with that message.
        /// </summary>
        private bool autoBracketStart(CameraController ACamera)
        {
            bool Result = false;
            string ErrorMessage;
            if (ACamera != null)
            {
                ErrorMessage = ACamera.CheckAebSettings();
                if (ErrorMessage == null)
                {
                    ACamera.StartAebBracket();
                    Result = true;
                }
                else throw new Exception(ErrorMessage);
            }
            return Result;
        }

        /// <summary>
        /// Stops the auto-exposure bracket and always returns true.
        /// </summary>
        private bool autoBracketStop(CameraController ACamera)
        {
            if (ACamera != null)
            {
                ACamera.StopAebBracket();
            }
            return true;
        }

        /// <summary>
        /// Starts the camera's custom sequence after CheckCustomSequence returns null. ReleasePress
        /// assigns the chosen sequence to customShutterSequence before calling this.
        /// </summary>
        private bool shutterSequenceStart(CameraController ACamera)
        {
            bool Result = false;
            string ErrorMessage;
            if (ACamera != null)
            {
                ErrorMessage = ACamera.CheckCustomSequence();
                if (ErrorMessage == null)
                {
                    ACamera.StartCustomSequence();
                    Result = true;
                }
                else throw new Exception(ErrorMessage);
            }
            return Result;
        }

        /// <summary>
        /// Finishes a custom, bracket, white-balance or HDR sequence and always returns true.
        /// </summary>
        private bool shutterSequenceStop(CameraController ACamera)
        {
            if (ACamera != null)
            {
                ACamera.FinishCustomSequence();
            }
            return true;
        }

        /// <summary>
        /// Returns null when the camera is ready for the current action, otherwise the camera's
        /// reason text. Live capture, white balance, HDR, custom and exposure-bracket actions are
        /// not checked and always return null. ACamera must be non-null.
        /// </summary>
        public string ReleaseReady(CameraController ACamera)
        {
            string Reason = null;
            switch (action)
            {
                case ShutterAction.SingleRelease:
                    Reason = ACamera.CheckBulbSettings();
                    break;
                // This is the same PrepareBulbMode call bulbShootReady makes before it starts the
                // exposure.
                case ShutterAction.BulbRelease:
                    Reason = ACamera.PrepareBulbMode();
                    break;
                case ShutterAction.ContinuousRelease:
                    Reason = ACamera.CheckContinuousSettings();
                    break;
                case ShutterAction.AutoBracketRelease:
                    Reason = ACamera.CheckAebSettings();
                    break;
                case ShutterAction.ExposureBracketRelease:
                    break;
            }

            return Reason;
        }

        /// <summary>
        /// Starts a release for the current action and returns whether it started. Failures are
        /// reported by throwing, carrying the camera's message or a capability message. The ND
        /// filter totals are prepared first so they are current whatever path follows.
        /// </summary>
        public bool ReleasePress(CameraController ACamera)
        {
            // The ND totals are written to the camera's own shutter's AutoRamp, while the switch
            // below uses this instance's action and AutoRamper.
            AutoRamp TheAutoRamper = ACamera.shutter.AutoRamper;

            // Only enabled filters count: with A on at 3 stops, B off at 10 and C on at 6,
            // UseNDFilter becomes true and NDFilterStops becomes 9.
            TheAutoRamper.UseNDFilter = TheAutoRamper.UseNDFilterA || TheAutoRamper.UseNDFilterB || TheAutoRamper.UseNDFilterC;
            TheAutoRamper.NDFilterStops = 0;
            if (TheAutoRamper.UseNDFilterA) TheAutoRamper.NDFilterStops += TheAutoRamper.NDFilterStopsA;
            if (TheAutoRamper.UseNDFilterB) TheAutoRamper.NDFilterStops += TheAutoRamper.NDFilterStopsB;
            if (TheAutoRamper.UseNDFilterC) TheAutoRamper.NDFilterStops += TheAutoRamper.NDFilterStopsC;
            bool Result = false;
            string ErrorMessage = null;

            // While a timelapse runs and the camera is not engaged, no release happens here:
            // DownloadsPending is set and cleared under the lock, and false is returned.
            if (ACamera.timelapse.Running && (!ACamera.Engaged))
            {
                lock (ACamera.counterLock)
                {
                    ACamera.DownloadsPending = true;
                    ACamera.DownloadsPending = false;
                }
            }
            else
            {
                // Reset before each release; SingleRelease and BulbRelease recompute it once the
                // release succeeds.
                ACamera.releaseBatchSize = 1;
                // With custom shutters disabled, sequence actions fall back to a single release.
                // This writes the action field, so the change persists in the settings.
                if (!customShutterEnabled)
                {
                    if ((action == ShutterAction.ExposureBracketRelease) || (action == ShutterAction.WhiteBalanceRelease) || (action == ShutterAction.HighDynamicRangeRelease) || (action == ShutterAction.CustomActionRelease)) action = ShutterAction.SingleRelease;
                }
                switch (action)
                {
                    case ShutterAction.SingleRelease:
                        // Reached only when the timelapse is running and the camera is engaged, or
                        // when no timelapse runs. On the timelapse path ErrorMessage stays null,
                        // so a false result throws an exception with the default message.
                        if (ACamera.timelapse.Running) Result = ACamera.shutterController.ReleaseShutterTimelapse(ACamera);
                        else Result = customReleaseReady(ACamera, out ErrorMessage);
                        if (Result)
                        {
                            // One press can yield several files: for example, a save-to count of 2
                            // times an image-quality count of 2 gives a batch of 4 expected
                            // downloads.
                            ACamera.releaseBatchSize = ACamera.cameraModel.propertySaveTo.ReleaseCount * ACamera.cameraModel.propertyImageQuality.ReleaseCount;
                            // The shutter controller's pending count is overwritten with the batch
                            // size, unlike the bulb path below, which adds to
                            // DownloadsPendingCounter.
                            ACamera.shutterController.DownloadsPending = ACamera.releaseBatchSize;
                            lock (ACamera.counterLock)
                            {
                                ACamera.DownloadsPending = true;
                            }
                        }
                        else throw new Exception(ErrorMessage);
                        break;
                    case ShutterAction.BulbRelease:
                        // Active auto-ramp with HDR uses the ISO-bracket bulb start. Either bulb
                        // path needs the camera to support ending bulb remotely, or needs MX2
                        // control.
                        if (AutoRamper.UseHDR && AutoRamper.Active)
                        {
                            if (ACamera.cameraModel.CanBulbEnd || useMX2BulbControl) Result = tb3BulbStart(ACamera);
                            else throw new Exception("Camera does not support remote bulb shooting");
                        }
                        else
                        {
                            if (ACamera.cameraModel.CanBulbEnd || useMX2BulbControl) Result = bulbShootReady(ACamera);
                            else throw new Exception("Camera does not support remote bulb shooting");
                            if (Result)
                            {
                                // Only the non-HDR bulb path records expected downloads here. It
                                // adds the batch size to the running counter under the lock; for
                                // example, a counter at 2 with a batch of 2 becomes 4.
                                ACamera.releaseBatchSize = ACamera.cameraModel.propertySaveTo.ReleaseCount * ACamera.cameraModel.propertyImageQuality.ReleaseCount;
                                lock (ACamera.counterLock)
                                {
                                    ACamera.DownloadsPendingCounter = ACamera.DownloadsPendingCounter + ACamera.releaseBatchSize;
                                }
                            }
                        }
                        break;
                    case ShutterAction.ContinuousRelease:
                        // Continuous capture needs remote shutter-button support; live capture
                        // needs live view. A camera lacking either throws before anything starts.
                        if (ACamera.cameraModel.CanShutterButton) Result = continuousStart(ACamera);
                        else throw new Exception("Camera does not support remote half shutter press");
                        break;
                    case ShutterAction.LiveCaptureRelease:
                        if (ACamera.cameraModel.CanLiveView) Result = liveViewStart(ACamera);
                        else throw new Exception("Camera does not support live view");
                        break;
                    case ShutterAction.AutoBracketRelease:
                        Result = autoBracketStart(ACamera);
                        break;
                    case ShutterAction.ExposureBracketRelease:
                        // A shared sequence replaces the instance's custom sequence only when it
                        // is set; otherwise the previous customShutterSequence runs.
                        if (exposureBracketSequence != null) customShutterSequence = exposureBracketSequence;
                        Result = shutterSequenceStart(ACamera);
                        break;
                    case ShutterAction.WhiteBalanceRelease:
                        if (whiteBalanceSequence != null) customShutterSequence = whiteBalanceSequence;
                        Result = shutterSequenceStart(ACamera);
                        break;
                    case ShutterAction.HighDynamicRangeRelease:
                        if (hdrSequence != null) customShutterSequence = hdrSequence;
                        Result = shutterSequenceStart(ACamera);
                        break;
                    case ShutterAction.CustomActionRelease:
                        // Runs whatever customShutterSequence currently holds, with no
                        // replacement.
                        Result = shutterSequenceStart(ACamera);
                        break;
                }
            }
            return Result;
        }

        /// <summary>
        /// Ends the capture begun by ReleasePress for the current action. It applies the same
        /// fallback for disabled custom shutters so the stop matches the start. SingleRelease needs
        /// no stop and returns false; every other path returns true.
        /// </summary>
        public bool ReleaseStop(CameraController ACamera)
        {
            bool Result = false;
            if (!customShutterEnabled)
            {
                if ((action == ShutterAction.ExposureBracketRelease) || (action == ShutterAction.WhiteBalanceRelease) || (action == ShutterAction.HighDynamicRangeRelease) || (action == ShutterAction.CustomActionRelease)) action = ShutterAction.SingleRelease;
            }
            switch (action)
            {
                case ShutterAction.SingleRelease:
                    // not needed
                    break;
                case ShutterAction.BulbRelease:
                    // Ends the exposure through EndBulbExposure, which is also the call
                    // tb3BulbStop makes.
                    Result = bulbShootStop(ACamera);
                    break;
                case ShutterAction.ContinuousRelease:
                    Result = continuousStop(ACamera);
                    break;
                case ShutterAction.LiveCaptureRelease:
                    Result = liveViewStop(ACamera);
                    break;
                case ShutterAction.AutoBracketRelease:
                    Result = autoBracketStop(ACamera);
                    break;
                // All four sequence-based actions share one stop path.
                case ShutterAction.ExposureBracketRelease:
                case ShutterAction.WhiteBalanceRelease:
                case ShutterAction.HighDynamicRangeRelease:
                case ShutterAction.CustomActionRelease:
                    Result = shutterSequenceStop(ACamera);
                    break;
            }
            return Result;
        }

		/// <summary>
		/// Exposure-ramping settings plus runtime state. Members marked XmlIgnore, such as
		/// luminance, Tv, TEV and the Previous* values, hold ramping state that is not persisted;
		/// the unmarked public fields and properties are serialised. All members are value types,
		/// so Clone produces a fully independent copy.
		/// </summary>
		public class AutoRamp : ICloneable
        {
            #region AutoRamp declarations
            private bool active;
            private bool followPlan;
            private bool useHDR;
            private double maxStopsPerMinute;
            /// <summary>
            /// Public fields such as this one and the ND filter fields are serialised by the XML
            /// serialiser just as the properties are.
            /// </summary>
            public bool UseSunAngle;
            private double maxTv;
            private double minTv;
            private double maxAv;
            private double minAv;
            private double maxISO;
            private double minISO;
            private double maxLum;
            private double minLum;
            private double minimumBulbTime;
            private bool useAvReciprocity;
            private double maxAvReciprocity;
            private double minAvReciprocity;
            private bool useISOReciprocity;
            private double maxISOReciprocity;
            private double minISOReciprocity;
            private double maxTvReciprocity;
            private double minTvReciprocity;
            /// <summary>
            /// Derived value: ReleasePress sets it to true when any of filters A, B or C is
            /// enabled.
            /// </summary>
            public bool UseNDFilter;
            public bool UseNDFilterA;
            public double NDFilterStopsA;
            public bool UseNDFilterB;
            public double NDFilterStopsB;
            public bool UseNDFilterC;
            public double NDFilterStopsC;
            /// <summary>
            /// Total stops of the enabled filters, recomputed by ReleasePress before each release.
            /// </summary>
            private double ndFilterStops;
            private double sunAngle;
            private double previousSunAngle;
            [XmlIgnore()]
            public double SunExposure;
            [XmlIgnore()]
            public double SceneLuminance;
            [XmlIgnore()]
            public double PredictedSceneLuminance;           
            [XmlIgnore()]
            public double Tv;
            [XmlIgnore()]
            public double PreviousNDFilterStops;
            [XmlIgnore()]
            public bool PreviousUseNDFilter;
            [XmlIgnore()]
            public int PreviousStep;
            [XmlIgnore()]
            public double PreviousNDFilterChange;
            [XmlIgnore()]
            public double PreviousLuminance;
            [XmlIgnore()]
            public bool AvWasUnknown;
            [XmlIgnore()]
            public double TEV;
            [XmlIgnore()]
            public double NDEV;
            [XmlIgnore()]
            public double TEVChange;
            [XmlIgnore()]
            public double TEVTrend;
            #endregion
            #region AutoRamp properties
            public double MinimumBulbTime { get { return minimumBulbTime; } set { minimumBulbTime = value; } }
            public double NDFilterStops { get { return ndFilterStops; } set { ndFilterStops = value; } }
            [XmlIgnore()]
            public double SunAngle { get { return sunAngle; } set { sunAngle = value; } }
            [XmlIgnore()]
            public double PreviousSunAngle { get { return previousSunAngle; } set { previousSunAngle = value; } }
            public bool Active { get { return active; } set { active = value; } }
            [XmlIgnore()]
            public bool FollowPlan { get { return followPlan; } set { followPlan = value; } }
            public double MaxAv { get { return maxAv; } set { maxAv = value; } }
            public double MinAv { get { return minAv; } set { minAv = value; } }
            public double MaxISO { get { return maxISO; } set { maxISO = value; } }
            public double MinISO { get { return minISO; } set { minISO = value; } }
            public double MaxLum { get { return maxLum; } set { maxLum = value; } }
            public double MinLum { get { return minLum; } set { minLum = value; } }
            public double MaxTv { get { return maxTv; } set { maxTv = value; } }
            public double MinTv { get { return minTv; } set { minTv = value; } }
            public double MaxStopsPerMinute { get { return maxStopsPerMinute; } set { maxStopsPerMinute = value; } }
            /// <summary>
            /// Setting the Tv bound also sets the Av and ISO bounds to the same value. The separate
            /// Av and ISO setters must therefore run after it to keep their own values.
            /// </summary>
            public double MinTvReciprocity
            {
                get { return minTvReciprocity; }
                set
                {
                    minTvReciprocity = value;
                    minAvReciprocity = value;
                    minISOReciprocity = value;
                }
            }
            /// <summary>
            /// Same cascade for the maximum bounds: Av and ISO maximums are overwritten together
            /// with the Tv maximum.
            /// </summary>
            public double MaxTvReciprocity
            {
                get { return maxTvReciprocity; }
                set
                {
                    maxTvReciprocity = value;
                    maxAvReciprocity = value;
                    maxISOReciprocity = value;
                }
            }
            public double MinAvReciprocity { get { return minAvReciprocity; } set { minAvReciprocity = value; } }
            public double MaxAvReciprocity { get { return maxAvReciprocity; } set { maxAvReciprocity = value; } }
            public double MinISOReciprocity { get { return minISOReciprocity; } set { minISOReciprocity = value; } }
            public double MaxISOReciprocity { get { return maxISOReciprocity; } set { maxISOReciprocity = value; } }
            public bool UseAvReciprocity { get { return useAvReciprocity; } set { useAvReciprocity = value; } }
            public bool UseISOReciprocity { get { return useISOReciprocity; } set { useISOReciprocity = value; } }
            public bool UseHDR { get { return useHDR; } set { useHDR = value; } }
            #endregion

            /// <summary>
            /// Defaults. The order of the reciprocity assignments matters because of the Tv
            /// cascade.
            /// </summary>
            public AutoRamp()
            {
                Active = false;
                MaxStopsPerMinute = 20;
                UseAvReciprocity = true;
                UseISOReciprocity = true;
                // Tracing the order: MinTvReciprocity = 2 sets all three minimums to 2, then the
                // Av and ISO lines below change them. The results are minimums Tv 2, Av 1, ISO 12
                // and maximums Tv 4, Av 2, ISO 24.
                MinTvReciprocity = 2;
                MaxTvReciprocity = 4;
                MinAvReciprocity = 1;
                MaxAvReciprocity = 2;
                MinISOReciprocity = 12;
                MaxISOReciprocity = 24;

                MinAv = 3.5;
                MaxAv = 16.0;
                MinTv = 0.000125;
                MaxTv = 30;
                MinISO = 100;
                MaxISO = 3200;
                MinLum = 32;
                MaxLum = 128;
                UseSunAngle = true;
                MinimumBulbTime = 0.8;
                SunAngle = 0;
                previousSunAngle = 0;
                SunExposure = 0;
                SceneLuminance = 0;
                PredictedSceneLuminance = 0;
                Tv = 0.1;
                PreviousNDFilterStops = 0;
                UseNDFilter = false;
                NDFilterStops = 0;
                UseNDFilterA = false;
                NDFilterStopsA = 0;
                UseNDFilterB = false;
                NDFilterStopsB = 0;
                UseNDFilterC = false;
                NDFilterStopsC = 0;
                PreviousUseNDFilter = false;
                // Starts at -2, while the other ramping state starts at zero or false.
                PreviousStep = -2;
                useHDR = false;
                PreviousNDFilterChange = 0;
                PreviousLuminance = 0;
                AvWasUnknown = false;
                TEV = 0;
                NDEV = 0;
                TEVChange = 0;
                TEVTrend = 0;
            }

            /// <summary>
            /// True when any filter has a positive stop value, whether or not that filter is
            /// enabled.
            /// </summary>
            public bool FiltersAreSpecified()
            {
                return (NDFilterStopsA > 0) || (NDFilterStopsB > 0) || (NDFilterStopsC > 0);
            }
            
            /// <summary>
            /// One-line summary of the ramp limits. The Av and ISO parts print their Use flag
            /// before the range, from format index {2}.
            /// </summary>
            public override string ToString()
            {
                StringBuilder ToString = new StringBuilder();

                ToString.Append(String.Format("AutoRamp {0}", Active));
                ToString.Append(String.Format(": Luminance {0}", MaxLum));
                ToString.Append(String.Format(": Adjust Av {2} from {0:n1} to {1:n1}", MinAv, MaxAv, useAvReciprocity));
                ToString.Append(String.Format(" @ Tv={0} & {1}", MinAvReciprocity, MaxAvReciprocity));
                ToString.Append(String.Format(": Adjust ISO {2} {0}-{1}", MinISO, MaxISO, useISOReciprocity));
                ToString.Append(String.Format(" @ Tv={0} & {1}", MinISOReciprocity, MaxISOReciprocity));
                ToString.Append(String.Format(", Tv range {0}-{1}", MinTv, MaxTv));
                ToString.Append(String.Format(", Min bulb {0}", MinimumBulbTime));
                ToString.Append(String.Format(", ND1 {0} = {1:n2}", UseNDFilterA, NDFilterStopsA));
                ToString.Append(String.Format(", ND2 {0} = {1:n2}", UseNDFilterB, NDFilterStopsB));
                ToString.Append(String.Format(", ND3 {0} = {1:n2}", UseNDFilterC, NDFilterStopsC));
                ToString.Append(String.Format(", Use Sunrise/set {0}", UseSunAngle));
                
                return ToString.ToString();
            }

            /// <summary>
            /// MemberwiseClone copies every field. Since all fields are bool, int or double, the
            /// copy shares no state with the original.
            /// </summary>
            public Object Clone()
            {
                // This newly constructed instance is replaced by the clone on the next line, so
                // its constructor defaults never reach the result.
                CameraShutter.AutoRamp NewAutoRamp = new CameraShutter.AutoRamp();
                NewAutoRamp = (CameraShutter.AutoRamp)this.MemberwiseClone(); // a shallow copy
                return NewAutoRamp;
            }
		}

    }

}
