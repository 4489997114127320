/*
 * Holds the serial-port settings and cached device state for a pan-tilt head with an aux (slide or
 * iris) axis and a master/slave time-lapse mode, and turns move, speed, limit, bulb and time-lapse
 * requests into space-separated text commands written to a SerialPort. Setting ComPort builds the
 * port, TryConnect opens it and calls InitializeDevice, and incoming lines are read in
 * SerialReceived and handed to ParseResponse and OnResponseReceived. Most move methods first
 * record the target in positionCurrentCommanded and then send a command whose numbers come from
 * dividing degrees by the resolution and applying the sign factors of currentSetup.
 * SendCheckedCommand requires EnablePanTiltControl and IsSupported and reconnects when needed,
 * SendCommand only checks that the port is open, and SendRawCommand adds no terminator. Public
 * fields and properties without XmlIgnore are what XmlSerializer writes and reads back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Resources;
using System.IO.Ports;
using System.Collections;
using System.Xml.Serialization;
using TalmeVio;
using ValreNix;

namespace PellaTo
{
    [Serializable]
    public partial class PanTiltOptions
    {
        /// <summary>
        /// Static, so it is shared by every instance; IsReadyForCommand turns it into the minimum
        /// gap between commands, e.g. 1000 / 30 = 33.33, truncated to 33 ms.
        /// </summary>
        public static double MaxPreviewFPS = 30;
        /// <summary>
        /// Copied into the public instance fields majorVersion and minorVersion by the constructor,
        /// so a serialized object records the version numbers it was created with.
        /// </summary>
        public static int MajorVersion = 1;
        public static int MinorVersion = 0;

        public int majorVersion;
        public int minorVersion;

        private bool debugging;
        private string directedPerceptionID;
        private string directedPerceptionID2;
        private string directedPerceptionID3;
        private string emotimoID;
        private int secondsDelayAfterInitialize;
        private bool enablePanTiltControl;
        private int baudRate;
        private string comPort;
        private bool sendInitialMode;
        private bool sendInitialize;
        private bool sendInitialSetup;
        /// <summary>
        /// InitializeDevice uses the result of initialSetup.Clone() as currentSetup, while
        /// defaultSetup is only used by ApplyDefaultSetup; both are serialized through their
        /// properties.
        /// </summary>
        private PanTiltSetup initialSetup;
        private PanTiltSetup defaultSetup;
        private bool isEmotimo;
        private bool isDirectedPerception;
        private bool enableTB3BulbControl;
        /// <summary>
        /// Set to 1000 in the constructor and only read by SendBulbExposure, which passes it back
        /// unchanged through its shutterTimeout out parameter.
        /// </summary>
        private uint tb3ShutterTimeout;
        /// <summary>
        /// SendBulbExposure uses this as the floor of the reported duration and, when applyOffset
        /// is set, subtracts it from the duration actually sent.
        /// </summary>
        private int tb3BulbOffset;
        private int tb3MinBulbDuration;
        private int tb3TestBulbDuration;
        /// <summary>
        /// Refreshed after every write by SendCommand, SendCheckedCommand and SendRawCommand, but
        /// not by SendBulbExposure; IsReadyForCommand measures elapsed time from it.
        /// </summary>
        private DateTime timeLastCommandSent;
        private bool queryAllCompleted;
        /// <summary>
        /// Supplies the gearing used by MaxDegrees and MaxSteps and the Sense, ReverseDirection and
        /// ReverseAux factors used by every unit conversion, so it must not be null when those run.
        /// </summary>
        private PanTiltSetup currentSetup;
        /// <summary>
        /// Set to true by MoveTo and MoveToAtSpeed just before sending; while it is still true, the
        /// next call to either raises OnMissingResponse.
        /// </summary>
        private bool waitingForPanTiltResponse;
        private double testDegrees;
        private double testDistance;
        private bool openEMotimoTB3;
        private bool openDirectedPerception;
        private TB3MasterSettings tB3MasterSettings;
        private bool avIsAdjusted;
        private bool enableAvControl;
        private bool doAvControl;
        private double maxDegrees;

        /// <summary>
        /// Excluded from XML. It is replaced each time ComPort is assigned, and most members use it
        /// without a null check, so the constructor's ComPort assignment is what makes it safe to
        /// touch.
        /// </summary>
        [XmlIgnore]
        public SerialPort Port;

        private string version;
        private bool isSupported;
        private bool isMasterSlaveCompatible;

        /// <summary>
        /// positionCurrentActual is reset by InitializeDevice and read by ZeroPanTilt;
        /// positionCurrentCommanded holds what this class last asked the unit to do.
        /// </summary>
        private Position positionCurrentActual;
        private Position positionCurrentCommanded;
        private Position resolution;
        private Position maximum;
        private Position minimum;
        private Position speedMaximum;
        private Position speedMinimum;

        public delegate void MessageHandler(string p0);
        /// <summary>
        /// The numeric value of each member is its index in responseKey, because the constructor
        /// maps responseKey[i] to i; inserting or reordering entries in only one of the two breaks
        /// that pairing.
        /// </summary>
        private enum ResponseId : uint
        {
            VERSION = 0,
            PAN_POSITION,
            TILT_POSITION,
            PAN_RESOLUTION,
            TILT_RESOLUTION,
            PAN_MAXIMUM,
            TILT_MAXIMUM,
            PAN_MINIMUM,
            TILT_MINIMUM,
            PAN_SPEED,
            TILT_SPEED,
            PAN_SPEED_MAXIMUM,
            TILT_SPEED_MAXIMUM,
            PAN_SPEED_MINIMUM,
            TILT_SPEED_MINIMUM,
            RESET_BOTH_AXES,
            ECHO_DISABLE,
            PAN_HOLD,
            PAN_MOVE,
            TILT_HOLD,
            TILT_MOVE,
            Z_RESOLUTION,
            Z_MAXIMUM,
            Z_MINIMUM,
            Z_POSITION,
            Z_OFFSET,
            ECHO_ENABLE,
            MASTER,
            WAIT,
            RUNNING,
            MAX_SHOTS,
            SHOTS_FIRED,
            INTERVAL,
            RAMP,
            LEAD_IN,
            LEAD_OUT,
            STATIC_TIME,
            PAN_0,
            PAN_1,
            PAN_2,
            TILT_0,
            TILT_1,
            TILT_2,
            Z_0,
            Z_1,
            Z_2,
            Z_ENGAGED,
            THREE_PTS,
            DIM_DISPLAY
        }

        public delegate void NotificationHandler();
        /// <summary>
        /// Reply prefixes, each ending in a space except where the full reply is listed; every
        /// entry must be unique, since the constructor adds them to a Dictionary and a duplicate
        /// key would throw ArgumentException.
        /// </summary>
        private static string[] responseKey = {
            "v ",    //version
		    "pp ",   //pan position
		    "tp ",	//tilt position
		    "pr ",	//pan resolution
		    "tr ", 	//tilt resolution
		    "px ", 	//pan maximum
		    "tx ", 	//tilt maximum
		    "pn ", 	//pan minimum
		    "tn ", 	//tilt minimum
		    "ps ", 	//pan speed
		    "ts ", 	//tilt speed
		    "pu ", 	//pan speed upper limit
		    "tu ", 	//tilt speed	upper limit
		    "pl ", 	//pan speed lower limit
		    "tl ", 	//tilt speed	lower limit
		    "re !T!T!P!P",	//calibrate
		    "ed ", 	//echo disable
		
		    "ph ", 	//response to pan holding power query
		    "pm ",	//response to pan moving power query		
		    "th ", 	//response to tilt holding power query
		    "tm ", 	//response to tilt moving power query		
		
            "zr ",	//z resolution
		    "zx ",	//z maximum
            "zn ",	//z minimum
		    "zp ",	//z position
            "zo ",  //z offset
		    "ee ",	//echo enable

		    "m ",	//0 slave, 1 master		
            "w ",   //wait
            "o ",  //running
		    "cx ", 	//TB3 maximum shots
		    "cf ",	//TB3 shots fired
		    "i ",	//TB3 configure interval,
		    "lr ",	//TB3 ramp
		    "li ",	//TB3 lead in
		    "lo ",	//TB3 lead out
		    "s ",	//TB3 static time
            "p0 ",  //pan point 0
            "p1 ",  //pan point 1
            "p2 ",   //pan point 2
            "t0 ",  //tilt point 0
            "t1 ",   //tilt point 1
            "t2 ",  //tilt point 2
            "z0 ",  //z point 0
            "z1 ",   //z point 1
            "z2 ",  //z point 2
            "ze ",   //z engaged
            "n ",    //three point move
            "d "    //Dim unit display
        };

        /// <summary>
        /// Static but rebuilt from scratch by every constructor call, so all instances end up
        /// sharing the table made by the most recent one; all builds use the same keys.
        /// </summary>
        public static Dictionary<string, uint> responses;

        [XmlIgnore]
        public bool HandlersAdded
        {
            get { return handlersAdded; }
            set { handlersAdded = value; }
        }

        public double TestDistance
        {
            get { return testDistance; }
            set { testDistance = value; }
        }

        public double TestDegrees
        {
            get { return testDegrees; }
            set { testDegrees = value; }
        }

        public bool WaitingForPanTiltResponse
        {
            get { return waitingForPanTiltResponse; }
            set { waitingForPanTiltResponse = value; }
        }

        /// <summary>
        /// Both get and set pass through Clone, and a null value given to the setter throws
        /// NullReferenceException at the Clone call.
        /// </summary>
        [XmlIgnore]
        public TB3MasterSettings TB3MasterSettings
        {
            get { return (TB3MasterSettings)tB3MasterSettings.Clone(); }
            set { tB3MasterSettings = (TB3MasterSettings)value.Clone(); }
        }

        [XmlIgnore]
        public bool TB3_Running
        {
            get { return tB3_Running; }
            set { tB3_Running = value; }
        }

        public bool OpenEMotimoTB3
        {
            get { return openEMotimoTB3; }
            set { openEMotimoTB3 = value; }
        }

        public bool OpenDirectedPerception
        {
            get { return openDirectedPerception; }
            set { openDirectedPerception = value; }
        }

        /// <summary>
        /// Stores the flag and, only while the port is open and the cached tB3_IsMaster differs,
        /// assigns TB3_IsMaster to write the mode switch; while disconnected only the flag changes,
        /// and InitializeDevice later reads it to choose "m1 v" or "m0 v".
        /// </summary>
        [XmlIgnore]
        public bool OpenTB3AsMaster
        {
            get { return openTB3AsMaster; }
            set
            {
                openTB3AsMaster = value;
                if (openTB3AsMaster && IsConnected() && !tB3_IsMaster)
                    TB3_IsMaster = true;
                else if (!openTB3AsMaster && IsConnected() && tB3_IsMaster)
                    TB3_IsMaster = false;
            }
        }

        /// <summary>
        /// Reading returns the cached tB3_IsMaster field; assigning writes "m1 m" or "m0 m" through
        /// SendRawCommand, so no terminator is added and no enable or support check is made.
        /// </summary>
        [XmlIgnore]
        public bool TB3_IsMaster
        {
            get { return tB3_IsMaster; }
            set
            {
                if (value)
                    SendRawCommand("m1 m");
                else
                    SendRawCommand("m0 m");
            }
        }

        [XmlIgnore]
        public bool TB3_CanBeMaster
        {
            get { return tB3_CanBeMaster; }
        }

        [XmlIgnore]
        public bool TB3_IsWaiting
        {
            get { return tB3_IsWaiting; }
        }

        [XmlIgnore]
        public bool VersionIsRecognized
        {
            get { return versionIsRecognized; }
            set { versionIsRecognized = value; }
        }

        /// <summary>
        /// The getter computes the value from the gearing in currentSetup through degreesPerLens
        /// each time it is read; DegreesFromFStop and FStopFromDegrees depend on that computed
        /// value.
        /// </summary>
        public double MaxDegrees
        {
            get
            {
                return degreesPerLens();
            }
            set
            {
                maxDegrees = value;
            }
        }

        /// <summary>
        /// The getter reports false whenever TB3_IsMaster is true, but BuildMoveCommand, MoveTo and
        /// the other internal code read the doAvControl field directly and so ignore that
        /// condition.
        /// </summary>
        public bool DoAvControl
        {
            get
            {
                return doAvControl && !TB3_IsMaster;
            }
            set
            {
                // OnAvRampingChanged fires only when the value really changes, so setting the same
                // value twice raises it once at most.
                bool change = doAvControl != value;
                doAvControl = value;
                if (change && OnAvRampingChanged != null)
                    OnAvRampingChanged();
            }
        }

        public bool EnableAvControl
        {
            get
            {
                return enableAvControl;
            }
            set
            {
                enableAvControl = value;
            }
        }

        [XmlIgnore]
        public bool AvIsAdjusted
        {
            get
            {
                return avIsAdjusted;
            }
            set
            {
                avIsAdjusted = value;
            }
        }

        /// <summary>
        /// Degrees the stepper pulley turns for one full turn of the lens ring, 360 times the
        /// lens-to-stepper gear ratio; for example 80 lens teeth and 20 stepper teeth give 360 * 80
        /// / 20 = 1440. A null lens or stepper throws NullReferenceException, and zero stepper
        /// teeth gives Infinity because the division is in double.
        /// </summary>
        private double degreesPerLens()
        {
            IrisStepper s = currentSetup.IrisStepper;
            CineLens l = currentSetup.CineLens;
            return 360.0 * (double)l.GearTeeth / (double)s.GearTeeth;
        }

        /// <summary>
        /// Steps for one full lens turn, truncated to int; for example 200 motor steps, 16
        /// microsteps, gear ratio 1, 80 lens teeth and 20 stepper teeth give 200 * 16 * 1 * 80 / 20
        /// = 12800. ApplySetup sends this value as the aux limit.
        /// </summary>
        [XmlIgnore]
        public int MaxSteps
        {
            get
            {
                IrisStepper s = currentSetup.IrisStepper;
                CineLens l = currentSetup.CineLens;
                return (int)((double)s.MotorSteps * (double)s.MicroStepping * s.GearRatio * (double)l.GearTeeth / (double)s.GearTeeth);
            }
        }

        [XmlIgnore]
        public bool Debugging
        {
            get { return debugging; }
            set { debugging = value; }
        }

        public string DirectedPerceptionID
        {
            get { return directedPerceptionID; }
            set { directedPerceptionID = value; }
        }

        public string DirectedPerceptionID2
        {
            get { return directedPerceptionID2; }
            set { directedPerceptionID2 = value; }
        }
        public string DirectedPerceptionID3
        {
            get { return directedPerceptionID3; }
            set { directedPerceptionID3 = value; }
        }

        public string EmotimoID
        {
            get { return emotimoID; }
            set { emotimoID = value; }
        }

        public bool EnableTB3BulbControl
        {
            get { return enableTB3BulbControl; }
            set { enableTB3BulbControl = value; }
        }

        public int SecondsDelayAfterInitialize
        {
            get { return secondsDelayAfterInitialize; }
            set { secondsDelayAfterInitialize = value; }
        }

        public PanTiltSetup InitialSetup
        {
            get { return initialSetup; }
            set { initialSetup = value; }
        }

        public PanTiltSetup DefaultSetup
        {
            get { return defaultSetup; }
            set { defaultSetup = value; }
        }

        [XmlIgnore]
        public bool IsSupported
        {
            get { return isSupported; }
            set { isSupported = value; }
        }
        [XmlIgnore]
        public bool IsMasterSlaveCompatible
        {
            get { return isMasterSlaveCompatible; }
            set { isMasterSlaveCompatible = value; }
        }

        [XmlIgnore]
        public bool QueryAllCompleted
        {
            get { return queryAllCompleted; }
            set { queryAllCompleted = value; }
        }

        public int TB3MinBulbDuration
        {
            get { return tb3MinBulbDuration; }
            set { tb3BulbOffset=value; tb3MinBulbDuration = value; }
        }

        public int TB3TestBulbDuration
        {
            get { return tb3TestBulbDuration; }
            set { tb3TestBulbDuration = value; }
        }

        public bool EnablePanTiltControl
        {
            get { return enablePanTiltControl; }
            set { enablePanTiltControl = value; }
        }

        /// <summary>
        /// The setter writes the new rate straight to the current Port, so Port must already exist;
        /// ComPort also reads baudRate when it builds a new port, so a rate set before the port
        /// name is applied either way.
        /// </summary>
        public int BaudRate
        {
            get
            {
                return baudRate;
            }
            set
            {
                baudRate = value;
                this.Port.BaudRate = this.baudRate;
            }
        }

        /// <summary>
        /// Upper-cases the name and keeps only A–Z and 0–9 for the port itself, e.g. "com3:"
        /// becomes "COM3", while comPort stores the whole upper-cased text; a null value throws
        /// NullReferenceException at ToUpper.
        /// </summary>
        public string ComPort
        {
            get
            {
                return comPort;
            }
            set
            {
                comPort = value.ToUpper();
                string port = "";
                for (int i = 0; i < comPort.Length; i++)
                {
                    char a = comPort[i];
                    if (((a >= '0') && (a <= '9'))
                    || ((a >= 'A') && (a <= 'Z')))
                        port += a;
                }
                // Any open port is closed before the new one is made, and errors while closing are
                // ignored so the reconnect can go on.
                try { if ((Port != null) && Port.IsOpen) Port.Close(); }
                catch { }
                if ((port != null) && (port.Length > 0))
                {
                    try
                    {
                        // Serial framing is fixed at 8 data bits, no parity, one stop bit and no
                        // handshake, using the baud rate already stored in baudRate.
                        Port = new SerialPort(port, baudRate, Parity.None, 8, StopBits.One);
                        Port.Handshake = Handshake.None;
                        Port.Encoding = new ASCIIEncoding();
                        Port.ReadBufferSize = 4096;
                        Port.WriteBufferSize = 4096;
                        Port.WriteTimeout = 2000;
                        // Incoming data is delivered to SerialReceived only on a port built here;
                        // the fallback ports below have no handler attached.
                        Port.DataReceived += new SerialDataReceivedEventHandler(SerialReceived);
                    }
                    catch
                    {
                        // If the name is rejected, a SerialPort with default settings takes its
                        // place, so Port is never left null after this setter runs.
                        Port = new SerialPort();
                    }
                }
                else
                    Port = new SerialPort();
            }
        }

        [XmlIgnore]
        public bool IsDirectedPerception
        {
            get { return isDirectedPerception; }
            set { isDirectedPerception = value; }
        }

        [XmlIgnore]
        public bool IsEmotimo
        {
            get { return isEmotimo; }
            set { isEmotimo = value; }
        }

        [XmlIgnore]
        public PanTiltSetup CurrentSetup
        {
            get { return currentSetup; }
            set { currentSetup = value; }
        }

        [XmlIgnore]
        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        [XmlIgnore]
        public Position PositionCurrentActual
        {
            get
            {
                Position temp = (Position)positionCurrentActual.Clone();
                return temp;
            }
        }

        [XmlIgnore]
        public Position PositionCurrentCommanded
        {
            // Unlike the other Position getters, this hands out the stored object itself, so a
            // caller that changes it changes what the class treats as commanded.
            get
            {
                return positionCurrentCommanded;
            }
            set
            {
                positionCurrentCommanded = value;
            }
        }

        [XmlIgnore]
        public Position Resolution
        {
            get { return resolution; }
        }

        [XmlIgnore]
        public Position Maximum
        {
            get
            {
                Position temp = (Position)maximum.Clone();
                return temp;
            }
        }

        [XmlIgnore]
        public Position Minimum
        {
            get {
                Position temp = (Position)minimum.Clone();
                return temp;
            }
        }

        [XmlIgnore]
        public Position SpeedMaximum
        {
            get { return speedMaximum; }
            set { speedMaximum = value; }
        }

        [XmlIgnore]
        public Position SpeedMinimum
        {
            get { return speedMinimum; }
            set { speedMinimum = value; }
        }

        [XmlArrayItem(typeof(IrisStepper))]
        public ArrayList knownSteppers;

        [XmlArrayItem(typeof(AuxStepper))]
        public ArrayList knownAuxSteppers;

        [XmlArrayItem(typeof(CineLens))]
        public ArrayList knownLenses;

        /// <summary>
        /// Filled in by BuildInitializationStrings: a query batch for slave mode, one for the
        /// isDirectedPerception case, an aux query batch, and two master-mode batches.
        /// </summary>
        private string initializationStringSlave;
        private string initializationStringSlaveDirectedPerception;
        private string zQueryStringSlave;
        private string initializationStringMaster;
        private string zQueryStringMaster;

        private void OnVersionReceived(string text)
        {
            if (OnTB3VersionReceived != null)
                OnTB3VersionReceived(text);
        }

        private void OnStatusChange()
        {
            if (OnTB3StatusChanged != null)
                OnTB3StatusChanged("");
        }

        /// <summary>
        /// Chooses start or stop by the tB3_Running flag and passes an empty string to whichever
        /// handler is set.
        /// </summary>
        private void OnMasterChanged()
        {
            if (tB3_Running && (OnTB3MasterStart != null))
                OnTB3MasterStart("");
            else
            if ((!tB3_Running) && (OnTB3MasterStop != null))
                OnTB3MasterStop("");
        }

        private void OnCapture()
        {
            if (OnTB3Capture != null)
                OnTB3Capture("");
        }
        /// <summary>
        /// Public delegate fields rather than events, so any holder can replace or invoke them;
        /// every raise in this class checks for null first.
        /// </summary>
        [XmlIgnore]
        public MessageHandler OnConnectionChanged;
        [XmlIgnore]
        public MessageHandler OnResponseReceived;
        [XmlIgnore]
        public MessageHandler OnError;
        [XmlIgnore]
        public MessageHandler OnMessageSent;
        [XmlIgnore]
        public MessageHandler OnMissingResponse;

        [XmlIgnore]
        public MessageHandler OnTB3VersionReceived;
        [XmlIgnore]
        public MessageHandler OnTB3StatusChanged;
        [XmlIgnore]
        public MessageHandler OnTB3MasterStart;
        [XmlIgnore]
        public MessageHandler OnTB3MasterStop;
        [XmlIgnore]
        public MessageHandler OnTB3Capture;

        
        [XmlIgnore]
        public NotificationHandler OnPositionChanged;
        [XmlIgnore]
        public NotificationHandler OnResolutionChanged;
        [XmlIgnore]
        public NotificationHandler OnLimitsChanged;
        [XmlIgnore]
        public NotificationHandler OnPortOpened;
        [XmlIgnore]
        public NotificationHandler OnPortClosed;
        [XmlIgnore]
        public NotificationHandler OnQueryAllCompleted;

        [XmlIgnore]
        public NotificationHandler OnZPositionChanged;

        [XmlIgnore]
        public NotificationHandler OnAvRampingChanged;

        /// <summary>
        /// Each batch is a run of space-separated tokens that starts with "ft " and ends with "ed
        /// ee" without a trailing space, because the send methods add the space and, when IsEmotimo
        /// is set, the "*". The slave batch forces slave mode with "m0" and queries version,
        /// resolution, limits, positions, speeds and power levels.
        /// </summary>
        public void BuildInitializationStrings()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("ft ");
            sb.Append("m0 ");
            sb.Append("v ");
            sb.Append("pr ");
            sb.Append("tr ");
            sb.Append("px ");    //pan maximum
            sb.Append("tx ");    //tilt maximum
            sb.Append("pn ");    //pan minimum
            sb.Append("tn ");    //tilt minimum
            sb.Append("pp ");    //pan position
            sb.Append("tp ");  //tilt position
            sb.Append("ps ");   //pan speed
            sb.Append("ts ");   //tilt speed
            sb.Append("pu ");	//pan speed upper limit
            sb.Append("tu ");	//tilt speed	upper limit
            sb.Append("pl ");	//pan speed lower limit
            sb.Append("tl ");	//tilt speed	lower limit
            sb.Append("ph ");	//pan holding power
            sb.Append("th ");	//tilt holding power
            sb.Append("pm ");	//pan moving power
            sb.Append("tm ");	//tilt moving power
            sb.Append("ed ");	//echo disable
            sb.Append("ee");	//echo enable
            this.initializationStringSlave = sb.ToString();

            // Same queries as the slave batch but without the "m0" mode switch, for use when
            // isDirectedPerception is set.
            sb = new StringBuilder();
            sb.Append("ft ");
            sb.Append("v ");
            sb.Append("pr ");
            sb.Append("tr ");
            sb.Append("px ");    //pan maximum
            sb.Append("tx ");    //tilt maximum
            sb.Append("pn ");    //pan minimum
            sb.Append("tn ");    //tilt minimum
            sb.Append("pp ");    //pan position
            sb.Append("tp ");  //tilt position
            sb.Append("ps ");   //pan speed
            sb.Append("ts ");   //tilt speed
            sb.Append("pu ");	//pan speed upper limit
            sb.Append("tu ");	//tilt speed	upper limit
            sb.Append("pl ");	//pan speed lower limit
            sb.Append("tl ");	//tilt speed	lower limit
            sb.Append("ph ");	//pan holding power
            sb.Append("th ");	//tilt holding power
            sb.Append("pm ");	//pan moving power
            sb.Append("tm ");	//tilt moving power
            sb.Append("ed ");	//echo disable
            sb.Append("ee");	//echo enable
            this.initializationStringSlaveDirectedPerception = sb.ToString();

            // Only the aux axis: resolution, maximum, minimum and position; QueryAux, ZeroAux and
            // SendAuxLimits send it.
            sb = new StringBuilder();
            sb.Append("ft ");
            sb.Append("zr ");	//z resolution
            sb.Append("zx ");   //z maximum
            sb.Append("zn ");	//z minimum
            sb.Append("zp ");	//z position
            sb.Append("ed ");	//echo disable
            sb.Append("ee");	//echo enable
            this.zQueryStringSlave = sb.ToString();

            // Switches the unit to master with "m1 m" and then queries the time-lapse settings,
            // the pan, tilt and z resolution and position, the nine stored points p0–z2, the
            // z-engaged flag and the three-point flag.
            sb = new StringBuilder();
            sb.Append("ft ");
            sb.Append("m1 m ");
            sb.Append("v ");
            sb.Append("w ");
            sb.Append("i ");    //TB3 capture interval
            sb.Append("cx ");    //TB3 maximum shots
            sb.Append("cf ");    //TB3 shots fired
            sb.Append("lr ");    //TB3 ramp
            sb.Append("li ");    //TB3 lead in
            sb.Append("lo ");   //TB3 lead out
            sb.Append("s ");    //TB3 delay before starting next
            sb.Append("pr ");   //pan resolution
            sb.Append("tr ");   //tilt resolution
            sb.Append("zr ");	//z resolution
            sb.Append("pp ");    //pan position
            sb.Append("tp ");  //tilt position
            sb.Append("zp ");  //z position
            sb.Append("p0 p1 p2 t0 t1 t2 z0 z1 z2 ");    
            sb.Append("ze ");    //z engaged
            sb.Append("n ");    //three point move
            sb.Append("ed ");   //echo disable
            sb.Append("ee");	//echo enable
            this.initializationStringMaster = sb.ToString();

            // Identical to the master batch except that "m " only queries the mode instead of
            // setting it.
            sb = new StringBuilder();
            sb.Append("ft ");
            sb.Append("v ");
            sb.Append("m ");
            sb.Append("w ");
            sb.Append("i ");    //TB3 capture interval
            sb.Append("cx ");    //TB3 maximum shots
            sb.Append("cf ");    //TB3 shots fired
            sb.Append("lr ");    //TB3 ramp
            sb.Append("li ");    //TB3 lead in
            sb.Append("lo ");   //TB3 lead out
            sb.Append("s ");    //TB3 delay before starting next
            sb.Append("pr ");   //pan resolution
            sb.Append("tr ");   //tilt resolution
            sb.Append("zr ");	//z resolution
            sb.Append("pp ");    //pan position
            sb.Append("tp ");  //tilt position
            sb.Append("zp ");  //z position
            sb.Append("p0 p1 p2 t0 t1 t2 z0 z1 z2 ");  
            sb.Append("ze ");    //z engaged
            sb.Append("n ");    //three point move
            sb.Append("ed ");   //echo disable
            sb.Append("ee");	//echo enable
            this.zQueryStringMaster = sb.ToString();
        }

        /// <summary>
        /// Cached mode and status flags; in this class only openTB3AsMaster, versionIsRecognized
        /// and handlersAdded are assigned, through their setters or TryConnect and Disconnect.
        /// </summary>
        bool tB3_IsMaster = false;
        bool tB3_IsWaiting = false;
        bool tB3_CanBeMaster = false;
        bool tB3_Running = false;
        bool versionIsRecognized = false;
        bool openTB3AsMaster = false;
        bool handlersAdded = false;

        /// <summary>
        /// Order matters here: baudRate is set before ComPort so the first SerialPort gets 9600,
        /// and ComPort = "" runs before anything that touches Port, leaving a default SerialPort in
        /// place even with no port name.
        /// </summary>
        public PanTiltOptions()
        {
            timeLastCommandSent = System.DateTime.Now;
			// Default identification texts, exposed through the ID properties and serialized with
			// the object.
			directedPerceptionID = "PAN-TILT CONTROLLER";
            directedPerceptionID2 = "DIRECTED PERCEPTION";
            directedPerceptionID3 = "FLIR COMMERCIAL SYSTEMS";
            emotimoID = "GBT/TB3 VER 1.";
            queryAllCompleted = true;
            majorVersion = MajorVersion;
            minorVersion = MinorVersion;
            version = "";
            positionCurrentActual = new Position();
            positionCurrentCommanded = new Position();
            resolution = new Position();
            maximum = new Position();
            minimum = new Position();
            speedMaximum = new Position();
            // Speed minimum starts at 1.0 for pan and tilt, while the maximum starts as a default
            // Position.
            speedMinimum = new Position(1.0, 1.0);
            initialSetup = new PanTiltSetup();
            enableTB3BulbControl = false;
            // The minimum bulb duration starts equal to the offset, 33.
            tb3BulbOffset = 33;
            tb3MinBulbDuration = tb3BulbOffset;
            tb3ShutterTimeout = 1000;
            tb3TestBulbDuration = 500;
            defaultSetup = new PanTiltSetup();
            // Default setup speed of 5.0 becomes 5.0 / 0.05 = 100 device units in ApplySetup with
            // the resolution set below.
            defaultSetup.Speed = new Position(5.0, 5.0);
            defaultSetup.PanHoldingPower = PanTiltSetup.HoldingPower.REGULAR;
            defaultSetup.PanMovingPower = PanTiltSetup.MovingPower.REGULAR;
            defaultSetup.TiltHoldingPower = PanTiltSetup.HoldingPower.REGULAR;
            defaultSetup.TiltMovingPower = PanTiltSetup.MovingPower.HIGH;
            defaultSetup.CalibrateOnPowerUp = false;
            currentSetup = new PanTiltSetup();
            baudRate = 9600;
            this.ComPort = "";
            enablePanTiltControl = false;
            // Degrees per device step for pan and tilt and units per step for the aux axis; e.g. a
            // 10 degree pan becomes 10 / 0.05 = 200 in calcUnitPan.
            resolution.SetPan(0.05);
            resolution.SetTilt(0.05);
            resolution.SetSlide(1.0);

            // responseKey[i] is stored with value i, matching ResponseId; a duplicate key would
            // throw here.
            responses = new Dictionary<string, uint>();
            for (uint i = 0; i < responseKey.Length; i++)
                responses.Add(responseKey[i], i);

            // Must run before any send, because InitializeDevice and SendInitializationStrings use
            // the strings it builds.
            this.BuildInitializationStrings();
            sendInitialize = false;
            sendInitialSetup = false;
            secondsDelayAfterInitialize = 1;
            debugging = false;

            WaitingForPanTiltResponse = false;

            doAvControl = false;
            enableAvControl = false;
            avIsAdjusted=false;
            knownLenses = new ArrayList();
            knownSteppers = new ArrayList();
            knownAuxSteppers = new ArrayList();
            maxDegrees = 0;
            OnError = null;
            OnConnectionChanged = null;
            OnResponseReceived = null;
            OnError = null;
            OnMessageSent = null;
            OnMissingResponse = null;
            OnTB3VersionReceived = null;
            OnTB3StatusChanged = null;
            OnTB3MasterStart = null;
            OnTB3MasterStop = null;
            OnTB3Capture = null;
            OnQueryAllCompleted = null;
           

            tB3MasterSettings = new TB3MasterSettings();
            // Overrides the false assigned a few lines above, so new objects start with debugging
            // enabled.
            debugging = true;

            openDirectedPerception = false;
            // By default the device is opened in the master/slave time-lapse mode rather than the
            // isDirectedPerception mode.
            openEMotimoTB3 = true;

            testDegrees = 10;
            testDistance = 1.0;
 
        }

        /// <summary>
        /// Runs on the finalizer thread and closes the port if it is still open.
        /// </summary>
        ~PanTiltOptions()
        {
            if (Port.IsOpen)
            {
                Port.Close();
            }
        }

        /// <summary>
        /// Adds the lens only if no known lens has the same name ignoring case; the loop stops at
        /// the first match, and an entry that is not a CineLens throws InvalidCastException.
        /// </summary>
        private void AddLens(CineLens lens)
        {
            IEnumerator e = knownLenses.GetEnumerator();
            bool isMatch = false;
            while (e.MoveNext() && !isMatch)
            {
                CineLens c = (CineLens)e.Current;
                if (String.Compare(lens.Name, c.Name, true) == 0)
                {
                    isMatch = true;
                }
            }
            if (!isMatch)
            {
                knownLenses.Add(lens);
            }
        }

        /// <summary>
        /// Adds three preset lenses; each is skipped when a lens of the same name, in any case, is
        /// already known, so calling this after loading saved lists adds no duplicates.
        /// </summary>
        public void AddDefaultLenses()
        {
            AddLens(new CineLens("Zeiss 15mm Duclos", 13.0, 2.8, 22));

            AddLens(new CineLens("Samyang Cine 24mm", 14.5, 1.5, 22));
            AddLens(new CineLens("Rokinon Cine 24mm", 14.5, 1.5, 22));

        }

        /// <summary>
        /// Same name check as AddLens, case-insensitive, first match wins, new item discarded on a
        /// match.
        /// </summary>
        private void AddSteppers(IrisStepper stepper)
        {
            IEnumerator e = knownSteppers.GetEnumerator();
            bool isMatch = false;
            while (e.MoveNext() && !isMatch)
            {
                IrisStepper c = (IrisStepper)e.Current;
                if (String.Compare(stepper.Name, c.Name, true) == 0)
                {
                    isMatch = true;
                }
            }
            if (!isMatch)
            {
                knownSteppers.Add(stepper);
            }
        }
        public void AddDefaultIrisStepper()
        {
            // The numeric arguments are passed straight to the IrisStepper constructor.
            AddSteppers(new IrisStepper("Standard Iris", 200, 16, 10, 58));
        }

        /// <summary>
        /// Overload for aux steppers with the same case-insensitive name check against
        /// knownAuxSteppers.
        /// </summary>
        private void AddSteppers(AuxStepper stepper)
        {
            IEnumerator e = knownAuxSteppers.GetEnumerator();
            bool isMatch = false;
            while (e.MoveNext() && !isMatch)
            {
                AuxStepper c = (AuxStepper)e.Current;
                if (String.Compare(stepper.Name, c.Name, true) == 0)
                {
                    isMatch = true;
                }
            }
            if (!isMatch)
            {
                knownAuxSteppers.Add(stepper);
            }

        }
        public void AddDefaultAuxSteppers()
        {
            // Four presets; names are compared exactly apart from case, so the trailing spaces in
            // some of them count as part of the name.
            AddSteppers(new AuxStepper("eMotimo/Rhino in inches", 200, 16, 26.85, 1.6552128062541580,
                "eMotimo 17HS15-1684S-PG27 for Rhino, 26 tooth pulley, 0.2 inches per tooth"));
            AddSteppers(new AuxStepper("eMotimo/Rhino in centimeters ", 200, 16, 26.85, 4.0425389691207320,
                "eMotimo 17HS15-1684S-PG27 for Rhino, 26 tooth pulley, 0.508 cm per tooth"));
            AddSteppers(new AuxStepper("eMotimo/Stage0 in inches ", 200, 16, 26.85, 1.0822545271661801,
                "eMotimo 17HS15-1684S-PG27 for Dynamic Perception Stage0 dolly, 17 tooth pulley, 0.2 inches per tooth "));
            AddSteppers(new AuxStepper("eMotimo/Stage0 in centimeters ", 200, 16, 26.85, 2.7489264990020974,
                "eMotimo 17HS15-1684S-PG27 for Dynamic PerceptionStage 0 dolly, 17 tooth pulley, 0.508 inches per tooth "));
        }
        /// <summary>
        /// Any exception stops the report and returns whatever lines were already added; byte
        /// counts are included only while the port is open.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.AppendLine(string.Format("Port:{0} Open:{1}", Port.PortName, Port.IsOpen));
                sb.AppendLine(string.Format("Baud rate:{0}, DataBits:{1}, Parity:{2}, StopBits:{3}",
                    Port.BaudRate, Port.DataBits, Port.Parity, Port.StopBits));
                sb.AppendLine(string.Format("Encoding:{0}, Handshake:{1}",
                    Port.Encoding.ToString(), Port.Handshake.ToString()));
                sb.AppendLine(string.Format("DtrEnable: {0}, NewLine: {1}",
                    Port.DtrEnable.ToString(), Port.NewLine.ToString()));
                sb.AppendLine(string.Format("ReadBufferSize: {0}, WriteBufferSize: {1}, WriteTimeout: {2}",
                    Port.ReadBufferSize, Port.WriteBufferSize, Port.WriteTimeout));
                if (Port.IsOpen)
                    sb.AppendLine(string.Format("BytesToRead: {0}, BytesToWrite: {1}",
                            Port.BytesToRead, Port.BytesToWrite));
            }
            catch { }
            finally
            {
            }
            return sb.ToString();
        }

        public bool IsPortOpen()
        {
            return Port.IsOpen;
        }

        /// <summary>
        /// Clears the cached positions and version, takes currentSetup from initialSetup, and sets
        /// IsSupported to false, so SendCheckedCommand refuses commands until something sets
        /// IsSupported again.
        /// </summary>
        public void InitializeDevice()
        {
            positionCurrentActual = new Position();
            positionCurrentCommanded = new Position();
            version = "Unknown device";
            currentSetup = (PanTiltSetup)this.initialSetup.Clone();
            IsSupported = false;
            sendInitialMode = true;
            sendInitialize = true;
            sendInitialSetup = true;
            // SendCommand is used because IsSupported has just been cleared and SendCheckedCommand
            // would refuse; the mode token chosen depends on openTB3AsMaster, followed by a
            // version query.
            if (openDirectedPerception)
                this.SendCommand("v");
            else
            {
                if (openTB3AsMaster)
                    this.SendCommand("m1 v");
                else
                    this.SendCommand("m0 v");
            }
        }

        /// <summary>
        /// Returns null on success or the last error message; if the first Open fails, assigning
        /// ComPort again rebuilds Port from the stored name and a second attempt is made, and that
        /// attempt's outcome decides the result.
        /// </summary>
        public string TryConnect()
        {
            string error = null;
            if (!Port.IsOpen)
            {
                versionIsRecognized = false;
                try
                {
                    Port.Open();
                    this.InitializeDevice();
                }
                catch (Exception first)
                {
                    error = string.Copy(first.Message);
                    try
                    {
                        ComPort = this.comPort;
                        Port.Open();
                        this.InitializeDevice();
                        error = null;
                    }
                    catch (Exception second)
                    {
                        error = string.Copy(second.Message);
                    }
                }
                finally
                {
                }
                // Runs only when the port actually opened, passing the port and SerialReceived to
                // SerialReceivePoll.Start.
                if (Port.IsOpen)
                    SerialReceivePoll.Start(Port, SerialReceived);
            }

            if (Port.IsOpen)
            {
                // DTR is raised after InitializeDevice has already sent its first command, and
                // OnConnectionChanged fires on every call that finds the port open, even when it
                // was already connected.
                Port.DtrEnable = true;
                if (Port.IsOpen)
                    if (OnConnectionChanged != null)
                        OnConnectionChanged(string.Format("{0} Connected", this.comPort));
            }
            return error;
        }

        public void Disconnect()
        {
            try
            {
                // In master mode an empty raw command is written and the calling thread sleeps for
                // one second before the port closes, so Disconnect blocks for that second.
                if (Port.IsOpen && IsEmotimo && tB3_IsMaster)
                {
                    this.SendNoOp();
                    System.Threading.Thread.Sleep(1000);
                }
                Port.Close();
                versionIsRecognized = false;
            }
            catch
            {
            }
            // Both notifications fire whether or not closing succeeded, since exceptions in the
            // try block are ignored.
            if (OnPortClosed!=null)
                OnPortClosed();
            if (OnConnectionChanged != null)
                OnConnectionChanged(string.Format("{0} Not Connected", this.comPort));
        }

        /// <summary>
        /// Writes only while the port is open, appending a space and then "*" when IsEmotimo is
        /// set, e.g. "m0 v" becomes "m0 v *"; a closed port writes nothing and still returns null,
        /// and write errors come back as the message.
        /// </summary>
        public string SendCommand(string command)
        {
            string error = null;
            try
            {
                if (IsPortOpen())
                {
                    // eMOTIMO needs an extra asterix at the end of the string
                    // or it will not execute it
                    if (!command.EndsWith(" "))
                        command += " ";
                    if (IsEmotimo)
                        command += "*";
                    // The byte count is command.Length, which matches because BytesFromString
                    // makes one byte per character.
                    Port.Write(BytesFromString(command), 0, command.Length);
                    timeLastCommandSent = System.DateTime.Now;
                    if (OnMessageSent != null)
                        OnMessageSent(command);
                }
            }
            catch (Exception ex)
            {
                error = string.Copy(ex.Message);
            }
            return error;
        }

        public string SendCheckedCommand(string command)
        {
            string error = null;
            // Nothing is written unless control is enabled and IsSupported is true; a closed port
            // triggers TryConnect first, and an empty command is sent as a lone space, or " *"
            // when IsEmotimo is set.
            if (enablePanTiltControl && this.IsSupported)
            {
                try
                { 
                    if (!IsPortOpen())
                        error=this.TryConnect();
                    if (IsPortOpen())
                    {
                        // eMOTIMO needs an extra asterix at the end of the string
                        // or it will not execute it
                        if (!command.EndsWith(" "))
                            command += " ";
                        if (IsEmotimo)
                            command += "*";
                        Port.Write(BytesFromString(command), 0, command.Length);
                        timeLastCommandSent = System.DateTime.Now;
                        if (OnMessageSent != null)
                            OnMessageSent(command);
                    }
                }
                catch (Exception ex)
                {
                    error = string.Copy(ex.Message);
                }
            }
            // When control is disabled the message goes to OnError while the returned error stays
            // null; an unsupported unit returns and reports its own message, and any other error
            // is reported and returned.
            if (!enablePanTiltControl)
                ReportError("Pan-Tilt control is not enabled in options");
            else if ((!this.IsSupported) && (error == null))
            {
                error = "Not a supported Pan-Tilt Unit";
                ReportError(string.Format("'{0}' is not a supported Pan-Tilt Unit", version));
            }
            else if (error != null)
                ReportError(error);
            return error;
        }

        /// <summary>
        /// Writes the text exactly as given, with no added space or "*" and no enable or support
        /// check; an empty string writes zero bytes but still refreshes the timestamp and raises
        /// OnMessageSent.
        /// </summary>
        public string SendRawCommand(string command)
        {
            string error = null;
            try
            {
                if (IsPortOpen())
                {
                    Port.Write(BytesFromString(command), 0, command.Length);
                    timeLastCommandSent = System.DateTime.Now;
                    if (OnMessageSent != null)
                        OnMessageSent(command);
                }
            }
            catch (Exception ex)
            {
                error = string.Copy(ex.Message);
            }
            return error;
        }

        public bool IsReadyForCommand()
        {
            bool ready = false;
            // TimeSpan ticks are 100 ns, so 10000 ticks per millisecond; with MaxPreviewFPS 30 the
            // gap is 33 ms and a call 20 ms after the last send returns false.
            TimeSpan minimumGap = new TimeSpan(10000L * (long)(1000.0 / MaxPreviewFPS));
            double elapsed = (DateTime.Now - this.timeLastCommandSent).TotalMilliseconds;
            ready = (elapsed > minimumGap.TotalMilliseconds);
            if (!ready)
            {
                string p = string.Format("! Pan/Tilt not ready, only {0} milliseconds since last command sent", elapsed);
                if (OnMessageSent != null)
                    OnMessageSent(p);
            }
            return ready;
        }

        /// <summary>
        /// Each character is cast to a byte, keeping only its low 8 bits, so characters outside
        /// that range are truncated rather than replaced.
        /// </summary>
        private static Byte[] BytesFromString(string text)
        {
            Byte[] bytes = new Byte[text.Length];
            for (int i = 0; i < text.Length; i++)
                bytes[i] = (byte)(text[i]);
            return bytes;
        }

        /// <summary>
        /// The isEmotimo text is for setting zero by hand or with the joystick; the other text
        /// warns that calibration sweeps the full range.
        /// </summary>
        public string GetCalibrationInstructions()
        {
            StringBuilder sb = new StringBuilder();
            if (isEmotimo)
            {
                sb.AppendLine("Use the Emotimo joystick to move the pan and tilt axes");
                sb.AppendLine("to a central position, Pan=0° and Tilt = 0°.");
                sb.AppendLine("");
                sb.AppendLine("Make sure the camera and lens are clear of any");
                sb.AppendLine("obstructions before proceeding!");
                sb.AppendLine("");
                sb.AppendLine("If a joystick is attached, click YES then using the joystick");
                sb.AppendLine("   move to Pan=0° and Tilt=0° and press the joystick C-button.");
                sb.AppendLine("Or, click NO to set the current position to Pan=0° and Tilt=0°");

            }
            else
            {
                sb.AppendLine("Calibrate will move the unit through");
                sb.AppendLine("it's full pan and tilt range of motion.");
                sb.AppendLine("");
                sb.AppendLine("Make sure the camera and lens are clear of any");
                sb.AppendLine("obstructions before proceeding!");
            }

            return sb.ToString();
        }

        public string GetStartPositionInstructions()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Use the Emotimo joystick to move the pan and tilt axes");
            sb.AppendLine("to a starting position, Pan=0°, Tilt = 0° and Aux = 0.");
            sb.AppendLine("");
            sb.AppendLine("Make sure the camera and lens are clear of any");
            sb.AppendLine("obstructions before proceeding!");
            sb.AppendLine("");
            sb.AppendLine("If a joystick is attached, click YES then using the joystick");
            sb.AppendLine("   move to Pan=0°, Tilt=0° and Aux = 0 and press the joystick C-button.");
            sb.AppendLine("Or, click No if already at the starting position.");

            return sb.ToString();
        }

        /// <summary>
        /// ReadLine blocks until Port.NewLine arrives, which by default is "\n" with no read
        /// timeout; the loop keeps reading while bytes remain, and any exception, including one
        /// thrown by ParseResponse or a handler, silently ends it.
        /// </summary>
        private void SerialReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                do
                {
                    string line = Port.ReadLine();
                    ParseResponse(line);
                    if (OnResponseReceived != null)
                        OnResponseReceived(line);
                } while (Port.IsOpen && Port.BytesToRead > 0);
            }
            catch
            {
            }
        }

        private void ReportError(string message)
        {
            if (OnError != null)
                OnError(message);
        }

        /// <summary>
        /// Device units are sign factors times degrees divided by resolution, truncated toward
        /// zero; with Sense 1, ReverseDirection -1 and resolution 0.05, 10 degrees gives -200 and
        /// 0.07 degrees gives -1.
        /// </summary>
        private int calcUnitPan(double pan)
        {
            return (int)((double)currentSetup.Sense.GetPan() * currentSetup.ReverseDirection.GetPan() * pan / resolution.GetPan());
        }

        /// <summary>
        /// Sets the pan target and then "a" and a "pp" position query, so the reply carries the new
        /// pan position.
        /// </summary>
        private string BuildPanPositionCommand(double pan)
        {
            return string.Format("pp{0} a pp", calcUnitPan(pan));
        }

        private string BuildPanSpeedCommand(double speed)
        {
            // Pan speed in degrees per second is divided by the pan resolution, e.g. 5 / 0.05 =
            // 100, and both speeds are queried after "a".
            return string.Format("ps{0} a ps ts",
                (int)(speed / resolution.GetPan()));
        }

        /// <summary>
        /// Puts the "i" token before the pan target and sends no "a" or position query.
        /// </summary>
        private string BuildPanImmediateCommand(double pan)
        {
            return string.Format("i pp{0}", calcUnitPan(pan));

        }
        /// <summary>
        /// "po" sends a relative pan offset in device units, followed by "a" and a pan position
        /// query.
        /// </summary>
        private string BuildPanOffsetCommand(double offset)
        {
            return string.Format("po{0} a pp", calcUnitPan(offset));
        }

        /// <summary>
        /// Same conversion as calcUnitPan but with the tilt sign factors and tilt resolution.
        /// </summary>
        private int calcUnitTilt(double tilt)
        {
            return (int)(this.currentSetup.Sense.GetTilt() * this.currentSetup.ReverseDirection.GetTilt() * tilt / this.resolution.GetTilt());
        }

        private string BuildTiltSpeedCommand(double speed)
        {
            return string.Format("ts{0} a ps ts",
                (int)(speed / resolution.GetPan()));
        }

        private string BuildTiltPositionCommand(double tilt)
        {
            return string.Format("tp{0} a tp", calcUnitTilt(tilt));
        }

        private string BuildTiltImmediateCommand(double tilt)
        {

            return string.Format("i tp{0}", calcUnitTilt(tilt));

        }
        private string BuildTiltOffsetCommand(double offset)
        {
            return string.Format("to{0} a tp", calcUnitTilt(offset));
        }

        /// <summary>
        /// With doAvControl the aux target is added, using calcUnitZoom, and all three positions
        /// are queried; otherwise only pan and tilt are moved and queried.
        /// </summary>
        private string BuildMoveCommand(Position position)
        {
            if (doAvControl)
                return string.Format("pp{0} tp{1} zp{2} a pp tp zp",
                        calcUnitPan(position.GetPan()), calcUnitTilt(position.GetTilt()), calcUnitZoom(position.GetSlide()));
            else
                return string.Format("pp{0} tp{1} a pp tp",
                        calcUnitPan(position.GetPan()), calcUnitTilt(position.GetTilt()));
        }

        /// <summary>
        /// Speeds are divided by each axis's resolution, e.g. 5 / 0.05 = 100, and placed before the
        /// targets so the new speeds are set first.
        /// </summary>
        private string BuildMoveWithSpeedCommand(Position position, Position speed)
        {
            if (doAvControl)
                return string.Format("ps{0} ts{1} pp{2} tp{3} zp{4} a pp tp zp",
                      (int)(speed.GetPan() / resolution.GetPan()), (int)(speed.GetTilt() / resolution.GetTilt()),
                    calcUnitPan(position.GetPan()), calcUnitTilt(position.GetTilt()), calcUnitZoom(position.GetSlide()));
            else
                return string.Format("ps{0} ts{1} pp{2} tp{3} a pp tp",
                      (int)(speed.GetPan() / resolution.GetPan()), (int)(speed.GetTilt() / resolution.GetTilt()),
                    calcUnitPan(position.GetPan()), calcUnitTilt(position.GetTilt()));
        }

        private string BuildOffsetMoveCommand(Position offset)
        {
            return string.Format("po{0} to{1} a pp tp",
                calcUnitPan(offset.GetPan()), calcUnitTilt(offset.GetTilt()));
        }

        /// <summary>
        /// Aux conversion using the Sense and ReverseDirection slide factors; with resolution 1.0,
        /// a value of 12.7 becomes 12.
        /// </summary>
        private int calcUnitZoom(double zoom)
        {
            return (int)(currentSetup.Sense.GetSlide() * currentSetup.ReverseDirection.GetSlide() * zoom / resolution.GetSlide());
        }

        /// <summary>
        /// Uses only ReverseAux for the sign, not the Sense or ReverseDirection slide factors; with
        /// resolution 1.0 and ReverseAux set, 5 becomes -5.
        /// </summary>
        private int calcUnitZoomAux(double zoom)
        {
            double sign = 1.0;
            if (this.currentSetup.ReverseAux)
                sign = -1.0;
            int units = (int)(sign * zoom / resolution.GetSlide());
            return units;
        }

        /// <summary>
        /// Absolute aux target, a position query and "zh0", with the sign taken from ReverseAux.
        /// </summary>
        private string BuildAuxCommandedCommand(double zoom)
        {
            return string.Format("zp{0} zp zh0", calcUnitZoomAux(zoom));
        }

        private string BuildAuxOffsetCommand(double offset)
        {
            return string.Format("zo{0} zp zh0", calcUnitZoomAux(offset));
        }
        /// <summary>
        /// Adds the offset to the commanded slide value and sends it as a relative "zo" move signed
        /// by ReverseAux.
        /// </summary>
        public void OffsetAux(double offset)
        {
            Position m = positionCurrentCommanded;
            m.SetSlide(m.GetSlide() + offset);
            SendCheckedCommand(BuildAuxOffsetCommand(offset));
        }

        public void SetAuxCommanded(double zoom)
        {
            positionCurrentCommanded.SetSlide(zoom);
            this.SendCheckedCommand(this.BuildAuxCommandedCommand(zoom));
        }

        /// <summary>
        /// Unlike BuildAuxCommandedCommand, this uses calcUnitZoom and "a zp" rather than "zp zh0".
        /// </summary>
        private string BuildAuxAbsoluteCommand(double zoom)
        {
            return string.Format("zp{0} a zp", calcUnitZoom(zoom));
        }

        private string BuildAuxJogCommand(double offset)
        {
            return string.Format("zo{0} a zp", calcUnitZoom(offset));
        }

        public void ZeroAux()
        {
            positionCurrentCommanded.SetSlide(0.0);
            SendCheckedCommand("");
            this.QueryAux();
        }

        public void JogAux(double offset)
        {
            Position m = positionCurrentCommanded;
            m.SetSlide(m.GetSlide() + offset);
            SendCheckedCommand(BuildAuxJogCommand(offset));
        }

        /// <summary>
        /// With a reversed z axis the limits are swapped and negated, e.g. maximum 10 and minimum
        /// -2 at resolution 1 give "zx2 zn-10"; otherwise "zx10 zn-2". The aux query that follows
        /// reads them back.
        /// </summary>
        public void SendAuxLimits(double maximumAux, double minimumAux)
        {
            if (currentSetup.IsZReversed())
                SendCheckedCommand(string.Format("zx{0} zn{1}",
                    (int)(-minimumAux / resolution.GetSlide()), (int)(-maximumAux / resolution.GetSlide())));
            else
                SendCheckedCommand(string.Format("zx{0} zn{1}",
                     (int)(maximumAux / resolution.GetSlide()), (int)(minimumAux / resolution.GetSlide())));
            this.QueryAux();
        }

        public void SetAuxAbsolute(double zoom)
        {
            positionCurrentCommanded.SetSlide(zoom);
            this.SendCheckedCommand(this.BuildAuxAbsoluteCommand(zoom));
        }

        /// <summary>
        /// OnMissingResponse reports the previously commanded pan and tilt, because the new values
        /// are stored only afterwards; the send is skipped only when a response is still awaited
        /// and doAvControl is set, and otherwise goes out anyway.
        /// </summary>
        public void MoveTo(Position position)
        {
            string command = BuildMoveCommand(position);
            if (WaitingForPanTiltResponse)
            {
                if (this.OnMissingResponse != null)
                {
                    string n = string.Format("Pan/Tilt no response from command to pan {0:0.000}, tilt {1:0.000}",
                        positionCurrentCommanded.GetPan(), positionCurrentCommanded.GetTilt());
                    this.OnMissingResponse(n);
                }
            }
            if (!(WaitingForPanTiltResponse && doAvControl))
            {
                positionCurrentCommanded.SetPan(position.GetPan());
                positionCurrentCommanded.SetTilt(position.GetTilt());
                if (doAvControl)
                    positionCurrentCommanded.SetSlide(position.GetSlide());
                WaitingForPanTiltResponse = true;

                SendCheckedCommand(command);

            }
        }

        /// <summary>
        /// Same as MoveTo but with speeds, and it always sends, even while a previous response is
        /// still awaited.
        /// </summary>
        public void MoveToAtSpeed(Position position, Position speed)
        {
            string command = this.BuildMoveWithSpeedCommand(position, speed);
 
            if (WaitingForPanTiltResponse)
            {
                if (OnMissingResponse!=null)
                {
                    string x = string.Format("Pan/Tilt no response from command to pan {0:0.000}, tilt {1:0.000}",
                        positionCurrentCommanded.GetPan(), positionCurrentCommanded.GetTilt());
                    OnMissingResponse(x);
                }
            }
            positionCurrentCommanded.SetPan(position.GetPan());
            positionCurrentCommanded.SetTilt(position.GetTilt());
            if (this.doAvControl)
                positionCurrentCommanded.SetSlide(position.GetSlide());
            WaitingForPanTiltResponse = true;

            SendCheckedCommand(command);
        }

        public void SetPanDirect(double pan)
        {
            positionCurrentCommanded.SetPan(pan);
            SendCheckedCommand(BuildPanPositionCommand(pan));
        }

        public void SetPanSpeed(double speed)
        {
            SendCheckedCommand(BuildPanSpeedCommand(speed));
        }

        public void SetPanImmediate(double pan)
        {
            positionCurrentCommanded.SetPan(pan);
            this.SendCheckedCommand(this.BuildPanImmediateCommand(pan));
        }

        public void SetTiltDirect(double tilt)
        {
            positionCurrentCommanded.SetTilt(tilt);
            SendCheckedCommand(this.BuildTiltPositionCommand(tilt));

        }

        public void SetTiltImmediate(double tilt)
        {
            positionCurrentCommanded.SetTilt(tilt);
            SendCheckedCommand(this.BuildTiltImmediateCommand(tilt));
        }

        public void MovePanTilt(Position offset)
        {
            positionCurrentCommanded.SetPan(offset.GetPan());
            positionCurrentCommanded.SetTilt(offset.GetTilt());
            SendCheckedCommand(BuildOffsetMoveCommand(offset));

        }

        /// <summary>
        /// Adds the offset to the commanded pan value and sends it as a relative "po" move.
        /// </summary>
        public void JogPan(double offset)
        {
            Position m = positionCurrentCommanded;
            m.SetPan(m.GetPan() + offset);
            this.SendCheckedCommand(this.BuildPanOffsetCommand(offset));
        }

        /// <summary>
        /// Tilt counterpart of JogPan, adding to the commanded tilt and sending "to".
        /// </summary>
        public void JogTilt(double offset)
        {
            Position m = positionCurrentCommanded;
            m.SetTilt(m.GetTilt() + offset);
            this.SendCheckedCommand(this.BuildTiltOffsetCommand(offset));
        }

        /// <summary>
        /// With doAvControl, the commanded slide is set to the actual slide so the aux axis stays
        /// where it is; MoveTo gets the result of Clone rather than positionCurrentCommanded
        /// itself.
        /// </summary>
        public void ZeroPanTilt()
        {
            positionCurrentCommanded.SetPan(0.0);
            positionCurrentCommanded.SetTilt(0.0);
            positionCurrentCommanded.SetSlide(0.0);
            if (doAvControl)
            {
                double zoom = positionCurrentActual.GetSlide();
                positionCurrentCommanded.SetSlide(zoom);
            }
            this.MoveTo((Position)this.positionCurrentCommanded.Clone());

        }

        /// <summary>
        /// "re" goes first and the query batch follows it, so the reply reflects the state after
        /// the reset.
        /// </summary>
        public void ResetAndInitializeBothAxes()
        {
            SendCheckedCommand("re");
            this.SendInitializationStrings();
        }
        public void ResetAux()
        {
            SendCheckedCommand("rz");
            this.SendBlankCommand();
        }

        /// <summary>
        /// queryAllCompleted is cleared before sending; master mode is checked first, then
        /// isDirectedPerception, and otherwise the slave batch is sent.
        /// </summary>
        public void SendInitializationStrings()
        {
            queryAllCompleted=false;
            if (TB3_IsMaster)
            {
                SendCheckedCommand(initializationStringMaster);
            }
            else if (isDirectedPerception)
            {
                SendCheckedCommand(initializationStringSlaveDirectedPerception);
            }
            else
            {
                SendCheckedCommand(initializationStringSlave);
            }

        }

        public void SendBlankCommand()
        {
            SendCheckedCommand("");
        }

        public void QueryAux()
        {
            SendCheckedCommand(zQueryStringSlave);
        }

        public void ApplyAux()
        {
            SendCheckedCommand("a zp");
        }

        public void Home()
        {
            SendCheckedCommand("h");
        }

        /// <summary>
        /// False when the port is closed or when either axis's maximum is not strictly greater than
        /// its minimum, as with the equal limits left by the constructor.
        /// </summary>
        public bool HasValidLimits()
        {
            return IsConnected() 
                && (Maximum.GetPan() > Minimum.GetPan()) 
                && (Maximum.GetTilt() > Minimum.GetTilt());
        }

        public bool IsConnected()
        {
            return Port.IsOpen;
        }
        public void ApplyDefaultSetup()
        {
            this.ApplySetup(defaultSetup);
        }

        /// <summary>
        /// Only Sense, ReverseDirection and CalibrateOnPowerUp are copied into currentSetup; speed
        /// and power levels are only sent to the unit. When isEmotimo is set, the tilt speed, tilt
        /// power and the calibrate choice are left out.
        /// </summary>
        public void ApplySetup(PanTiltSetup setup)
        {
            currentSetup.Sense = setup.Sense;
            currentSetup.ReverseDirection = setup.ReverseDirection;
            currentSetup.CalibrateOnPowerUp = setup.CalibrateOnPowerUp;
            StringBuilder m = new StringBuilder();
            m.Append(string.Format("ps{0} ",
                    (int)(setup.Speed.GetPan() / resolution.GetPan())));
            switch (setup.PanHoldingPower)
            {
                case PanTiltSetup.HoldingPower.REGULAR: m.Append("phr "); break;
                case PanTiltSetup.HoldingPower.LOW: m.Append("phl "); break;
                case PanTiltSetup.HoldingPower.OFF: m.Append("pho "); break;
            }
            switch (setup.PanMovingPower)
            {
                case PanTiltSetup.MovingPower.HIGH: m.Append("pmh "); break;
                case PanTiltSetup.MovingPower.REGULAR: m.Append("pmr "); break;
                case PanTiltSetup.MovingPower.LOW: m.Append("pml "); break;
            }
            if (!isEmotimo)
            {
                m.Append(string.Format("ts{0} ",
                    (int)(setup.Speed.GetTilt() / resolution.GetTilt())));
                switch (setup.TiltHoldingPower)
                {
                    case PanTiltSetup.HoldingPower.REGULAR: m.Append("thr "); break;
                    case PanTiltSetup.HoldingPower.LOW: m.Append("thl "); break;
                    case PanTiltSetup.HoldingPower.OFF: m.Append("tho "); break;
                }
                switch (setup.TiltMovingPower)
                {
                    case PanTiltSetup.MovingPower.HIGH: m.Append("tmh "); break;
                    case PanTiltSetup.MovingPower.REGULAR: m.Append("tmr "); break;
                    case PanTiltSetup.MovingPower.LOW: m.Append("tml "); break;
                }

                if (setup.CalibrateOnPowerUp)
                    m.Append("re ");
                else
                    m.Append("rd ");
            }
            

            // With MaxSteps 12800 this adds "zx12800 zn0", or "zx0 zn-12800" when the z axis is
            // reversed.
            if (isEmotimo&&enableAvControl)
            {
                //the range here is for representing the range of ramping
                //as controlled by the camera to the Emotimo zoomServer
                //although the zoomServer will pick some reasonable default
                //values, if we leave it uninitialized, here we specify
                //the zoomServer max zoom range to the max range of steps
                //of the iris stepper, either in the positive or
                //negative direction
                if (setup.IsZReversed())
                    m.Append(string.Format("zx0 zn-{0} ", this.MaxSteps));
                else
                    m.Append(string.Format("zx{0} zn0 ", this.MaxSteps));
            }

            // After "a" every value just set is queried back, and the aux values too when aux
            // control applies, so the replies show what the unit accepted.
            m.Append("a ");
            m.Append("ps ");
            m.Append("ph ");
            m.Append("pm ");

            m.Append("ts ");
            m.Append("th ");
            m.Append("tm ");

            if (enableAvControl&&isEmotimo)
            {
                m.Append("zr ");
                m.Append("zx ");
                m.Append("zn ");
                m.Append("zp ");
            }
            m.Append("ed ");    //echo disable
            m.Append("ee");	//echo enable

            SendCheckedCommand(m.ToString());
        }


        /// <summary>
        /// Take bulb exposure
        /// </summary>
        /// <param name="duration">time in ms</param>
        public string SendBulbExposure(uint duration, bool applyOffset, out uint requestedDuration, out uint shutterTimeout)
        {
            string error = null;
            // The reported duration is never below the offset, e.g. 20 ms with offset 33 reports
            // 33; the timeout is returned on every path, including when control is disabled and
            // nothing is sent.
            requestedDuration = Math.Max(duration, (uint)tb3BulbOffset);
            shutterTimeout = tb3ShutterTimeout; //we need to return the shutter timeout
            if (enablePanTiltControl && enableTB3BulbControl)
            {
                try
                { 
                    // A closed port only triggers a reconnect, and no exposure is taken on that
                    // call; even a successful TryConnect returns an error text.
                    if (!IsPortOpen())
                    {
                        error = this.TryConnect();
                        if (error == null)
                            error = "Pan/Tilt USB port wasn't open";
                    }
                    else
                    {
                        // With applyOffset, 500 ms and offset 33 sends "b467", and 20 ms sends
                        // "b1" because the result is clamped at 0 and then raised to 1; the text
                        // is written with no terminator and without refreshing
                        // timeLastCommandSent.
                        uint surrogateDuration;
                        if (applyOffset)
                            surrogateDuration = (uint)Math.Max((int)duration - tb3BulbOffset, 0);
                        else
                            surrogateDuration = duration;
                        surrogateDuration = Math.Max(1, surrogateDuration);
                        string s = string.Format("b{0}", surrogateDuration.ToString());
                        Port.Write(BytesFromString(s), 0, s.Length);

                    }
                }
                catch (Exception ex)
                {
                    error = string.Copy(ex.Message);
                }
            }
            return error;
        }

        /// <summary>
        /// This gets the degrees we are willing to move the lens for the passed in fstop
        /// </summary>
        /// <param name="fstop"></param>
        /// <returns></returns>
        public double DegreesFromFStop(double fstop)
        {
            double m = 0;
            try
            {
                // Aperture value av = log2(f²); the degree setting is then a linear share of
                // MaxDegrees between the lens's maxAValue and minAValue. For example, with
                // minAValue 2, maxAValue 9 and MaxDegrees 1440, f/4 gives av 4 and (9 - 4) * 1440
                // / 7 ≈ 1028.6.
                double av = Math.Log(fstop * fstop, 2);
                //we do linear because with iris lenses, if they do have a scale, it
                //will be some linear scale, maybe not in inches or millimeters, but doesn't matter, as
                //long as it is linear
                CineLens cl = currentSetup.CineLens;
                m = (cl.maxAValue - av) * this.MaxDegrees / (cl.maxAValue - cl.minAValue);
                // Clamped to the range 0 to MaxDegrees, and any exception, such as a missing lens,
                // returns 0.
                m = Math.Max(0, m);
                m = Math.Min(m, this.MaxDegrees);
            }
            catch
            {
            }
            return m;
        }

        /// <summary>
        /// Inverse of DegreesFromFStop: av is interpolated back from degrees and f = √(2^av); with
        /// the figures above, 1028.6 degrees gives av 4 and f/4. Zero or less returns MaxFStop,
        /// MaxDegrees or more returns MinFStop, and an exception leaves the result at 22.
        /// </summary>
        public double FStopFromDegrees(double degrees)
        {
            double m = 22;
            try
            {
                if (degrees <= 0)
                    m = currentSetup.CineLens.MaxFStop;
                else if (degrees >= this.MaxDegrees)
                    m = currentSetup.CineLens.MinFStop;
                else
                {
                    CineLens n = currentSetup.CineLens;
                    double av = n.maxAValue - (n.maxAValue - n.minAValue) * degrees / MaxDegrees;
                    m = Math.Sqrt(Math.Pow(2.0, av));
                }
            }
            catch
            {
            }
            return m;
        }

        public void SendWaitOff()
        {
            // Sets the wait flag to 0 and queries it back, written raw with a trailing space.
            SendRawCommand("w0 w ");
        }

        public void SendNoOp()
        {
            SendRawCommand("");
        }

        /// <summary>
        /// Enabling sets the maximum shots and queries it, sets and queries shots fired as 0, sends
        /// "d1" and sets and queries the running flag; disabling writes an empty string, which
        /// sends no bytes.
        /// </summary>
        public void SendShutterCommand(bool enable, int maximumShots)
        {
            if (enable)
            {
                SendRawCommand(string.Format("cx{0} cx cf0 cf d1 o1 o", maximumShots));
            }
            else
                SendRawCommand("");
        }
        /// <summary>
        /// Like SendShutterCommand, but it first sends "i1 i" and leaves the shots-fired count
        /// alone.
        /// </summary>
        public void SendIrisCommand(bool enable, int maximumShots)
        {
            if (enable)
            {
                SendRawCommand(string.Format("i1 i cx{0} cx d1 o1 o", maximumShots));
            }
            else
                SendRawCommand("");
        }

        /// <summary>
        /// The interval is sent in tenths, truncated: 2.5 becomes "i25 i ", while anything below
        /// 0.1, including negatives, sends only the "i " query.
        /// </summary>
        public string BuildIntervalCommand(double interval)
        {
            int m = (int)(interval * 10.0);
            if (m > 0)
                return string.Format("i{0} i ", m);
            else
                return "i ";
        }

        public void SendInterval(double interval)
        {
            SendRawCommand(BuildIntervalCommand(interval));
        }

        public void SendNoOpFlag(bool flag)
        {
            // Starts or stops the TB3's time-lapse, the running flag "o".
            if (flag)
                SendRawCommand("o1 o ");
            else
                SendRawCommand("o0 o ");
        }

        /// <summary>
        /// A negative count sends only the queries, for both the shot limit and the ramp.
        /// </summary>
        public string BuildMovingShotsCommand(int shots)
        {
            if (shots >= 0)
                return string.Format("cx{0} cx lr ", shots);
            else
                return "cx lr ";
        }

        public void SendMovingShots(int shots)
        {
            SendRawCommand(BuildMovingShotsCommand(shots));
        }

        /// <summary>
        /// Negative values send only the "cf" query.
        /// </summary>
        public string BuildFocusCommand(int value)
        {
            if (value >= 0)
                return string.Format("cf{0} cf ", value);
            else
                return "cf ";
        }

        public void SendFocus(int value)
        {
            SendRawCommand(BuildFocusCommand(value));
        }

        public string BuildRampCommand(int ramp)
        {
            return string.Format("lr{0} lr ", ramp);
        }

        public void SendRamp(int ramp)
        {
            SendRawCommand(BuildRampCommand(ramp));
        }

        public string BuildLeadInCommand(int leadIn)
        {
            return string.Format("li{0} li ", leadIn);
        }

        public void SendLeadIn(int leadIn)
        {
            SendRawCommand(BuildLeadInCommand(leadIn));
        }

        public string BuildLeadOutCommand(int leadOut)
        {
            return string.Format("lo{0} lo ", leadOut);
        }

        public void SendLeadOut(int leadOut)
        {
            SendRawCommand(BuildLeadOutCommand(leadOut));
        }

        /// <summary>
        /// Static time in tenths, truncated: 1.25 becomes "s12 s ", and values below 0.1 send only
        /// the query.
        /// </summary>
        public string BuildStaticTimeCommand(double staticTime)
        {
            int m = (int)(staticTime * 10.0);
            if (m > 0)
                return string.Format("s{0} s ", m);
            else
                return "s ";
        }

        public void SendStaticTime(double staticTime)
        {
            SendRawCommand(BuildStaticTimeCommand(staticTime));
        }

        /// <summary>
        /// The two flags become two digits after "n", first then second, e.g. true and false give
        /// "n10 n ".
        /// </summary>
        public string BuildTwoFlagCommand(bool first, bool second)
        {
            if (first && second)
                return "n11 n ";
            if (first && (!second))
                return "n10 n ";
            if ((!first) && (second))
                return "n01 n ";
            return "n00 n ";
        }

        public void SendTwoFlags(bool first, bool second)
        {
            SendRawCommand(this.BuildTwoFlagCommand(first, second));
        }

        public string BuildSingleFlagCommand(bool flag)
        {
            if (flag)
                return "n1 n ";
            return "n0 n ";
        }

        public void SendSingleFlag(bool flag)
        {
            //value:"0"=3-point-off, "1"=3-point-on
            SendRawCommand(BuildSingleFlagCommand(flag));
        }

        public string BuildZEngagedCommand(bool engaged)
        {
            if (engaged)
                return string.Format("ze1 ze ", engaged);
            else
                return string.Format("ze0 ze ", engaged);

        }

        public void SendZEngaged(bool engaged)
        {
            SendRawCommand(BuildZEngagedCommand(engaged));
        }

        /// <summary>
        /// Axis 0 is pan, 1 is tilt and any other index is aux; the value is divided by the
        /// resolution times the signs, e.g. axis 1, point 2, value 10, resolution 0.05 and positive
        /// signs give "t2200.00 t2 ". Unlike the other commands it keeps two decimals, formatted
        /// with the current culture's decimal separator.
        /// </summary>
        public string BuildAxisCommand(int axisIndex, int point, double value)
        {
            char axis = 'p';
            double unitValue = 1.0;
            double scaleFactor = 1.0;
            double sign = 1.0;
            if (this.currentSetup.ReverseAux)
                sign = -1.0;
            switch (axisIndex)
            {
                case 0:
                    scaleFactor = resolution.GetPan() * this.currentSetup.ReverseDirection.GetPan() * this.currentSetup.Sense.GetPan();
                    axis = 'p';
                    break;
                case 1:
                    scaleFactor = resolution.GetTilt() * this.currentSetup.ReverseDirection.GetTilt() * this.currentSetup.Sense.GetTilt();
                    axis = 't';
                    break;
                default:
                    scaleFactor = resolution.GetSlide() * sign;
                    axis = 'z';
                    break;
            }
            unitValue = value / scaleFactor;
            return string.Format("{0}{1}{2:0.00} {0}{1} ",
                axis, point, unitValue);
        }

        public void SendAxisCommand(int axisIndex, int point, double value)
        {
            SendRawCommand(BuildAxisCommand(axisIndex, point, value));
        }

        public string BuildResetShotsCommand()
        {
            return "rs ";
        }

        public void SendResetShots()
        {
            SendRawCommand(BuildResetShotsCommand());
        }

        public void SendEmptyCommand()
        {
            SendRawCommand("");
        }

        /// <summary>
        /// The six time-lapse settings, the three-point flag and the z-engaged flag are combined
        /// into one batch, but the nine stored points for pan, tilt and aux are each written
        /// separately inside the loops and reach the port before that batch.
        /// </summary>
        public void SendTB3MasterSettings(TB3MasterSettings settings)
        {
            StringBuilder m = new StringBuilder();
            m.Append(BuildIntervalCommand(settings.TB3_Interval));  // i
            m.Append(BuildMovingShotsCommand(settings.TB3_MovingShots));
            m.Append(BuildRampCommand(settings.TB3_Ramp));
            m.Append(BuildLeadInCommand(settings.TB3_LeadIn));
            m.Append(BuildLeadOutCommand(settings.TB3_LeadOut));
            m.Append(BuildStaticTimeCommand(settings.TB3_StaticTime));

            m.Append(BuildSingleFlagCommand(settings.TB3_3PointMove));
            m.Append(BuildZEngagedCommand(settings.TB3_ZEngaged));
            for (int n = 0; n < 3; n++)
                for (int o = 0; o < 3; o++)
                    SendAxisCommand(n, o, settings.Axis[n].Motor_pt[o]);

            string p = m.ToString();
            SendRawCommand(p);


        }

    }
}
