/*
 * Holds the saved dolly and controller settings and talks to a camera-dolly controller over a
 * serial port. The ComPort setter builds the SerialPort and attaches SerialPort_DataReceived.
 * OpenSerialPort opens the port and sends a version query. Each reply line is split and routed
 * through ProcessResponse, which works out MX2 or MX3 firmware from the version text, sends the
 * matching query string, caches the values the MX3 reports and raises the On* callbacks. Outgoing
 * commands go through SendCommandIfOpen, mostly built by the MX3Set…Command helpers, while Pulse
 * and BulbShutter drive the dolly or the shutter. Public fields and read/write properties are
 * saved by XML serialization; the port, the callbacks and the live controller state are marked
 * XmlIgnore.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Text;


namespace PellaTo
{
    /// <summary>
    /// XmlSerializer needs the public parameterless constructor. That constructor also creates the
    /// port object and the response table, so a loaded instance starts from the same defaults
    /// before the saved values overwrite them.
    /// </summary>
    [System.Serializable()]
    public class DollyOptions
    {

        /// <summary>
        /// Two uints in the order timeGetDevCaps fills them: the minimum timer period first, then
        /// the maximum. The struct is marshalled by position through the out parameter, so the
        /// field order must stay as it is.
        /// </summary>
        private struct UintRange
        {
            public uint minimum;
            public uint maximum;

            public UintRange(uint minimum, uint maximum)
            {
                this.minimum = minimum;
                this.maximum = maximum;
            }
        }

        /// <summary>
        /// These winmm entry points are bound by their EntryPoint names. Windows DLL names are not
        /// case-sensitive, so the different spellings all load the same library.
        /// </summary>
        [DllImport("Winmm.dll", EntryPoint = "timeGetTime")]

        private static extern int TimeGetTime();

        [DllImport("winmm.dll", EntryPoint = "timeGetDevCaps")]

        private static extern uint TimeGetDevCaps(out UintRange timeCaps, int size);

        /// <summary>
        /// Returns a timer id, or zero when no timer was created. The handler is called from a
        /// winmm thread, so the delegate must stay referenced until the timer is killed; Pulse
        /// keeps it in timerEventHandler for that reason.
        /// </summary>
        [DllImport("WinMM.dll", EntryPoint = "timeSetEvent", SetLastError = true)]

        private static extern uint TimeSetEvent(int delay, int resolution, TimerEventHandler handler, ref int user, int eventType);
        [DllImport("WinMM.dll", EntryPoint = "timeKillEvent", SetLastError = true)]

        private static extern uint TimeKillEvent(uint timerId);

        // timeSetEvent flag TIME_KILL_SYNCHRONOUS
        private const int TimeKillSynchronous = 256;

        /// <summary>
        /// Layout version of the current settings. The constructor copies these statics into
        /// majorVersion and minorVersion. Static fields are not serialized, so a loaded file keeps
        /// the version it was saved with.
        /// </summary>
        public static int MajorVersion = 1;
        public static int MinorVersion = 0;

        // Summary:
        //     Major version of saved DollyOptions.
        //     Incremented when the basic version is updated
        public int majorVersion;
        // Summary:
        //     Minor version of saved DollyOptions.
        //     Incremented when additional functionality is added
        public int minorVersion;

        /// <summary>
        /// Shape of the winmm timer callback. Pulse passes OnFastTimerElapsed through it, and the
        /// ref user argument receives myData.
        /// </summary>
        public delegate void TimerEventHandler(uint timerId, uint message, ref int user, int dw1, int dw2);

        /// <summary>
        /// Id of the relay timer armed by Pulse. OnFastTimerElapsed passes it to TimeKillEvent the
        /// first time it runs.
        /// </summary>
        [XmlIgnore]
        private uint fastTimer;
        /// <summary>
        /// Keeps the delegate handed to timeSetEvent reachable, so the garbage collector cannot
        /// reclaim it while the native timer may still call it.
        /// </summary>
        private TimerEventHandler timerEventHandler;

        private int baudRate;
        private string comPort;
        private int pulseMillisecondDuration;

        /// <summary>
        /// FoundAnyMX2R, FoundMX3 and MX3WasCaptured set these two flags, and each of those methods
        /// leaves at most one of them true. Initialize does not reset them, so after a reconnect
        /// they hold the last detected kind until a new version reply arrives.
        /// </summary>
        private bool isMX2Device;
        private bool isMX3Device;
        private bool versionIsRecognized;

        // Summary:
        //     True if dolly control is enabled in capture functions.
        //     Primarily used to test the mechanism setups when nothing else would be
        //     commanded
        private bool enableDollyControl;
        // Summary:
        //     Maximum rail length
        private double maximumTravel;
        // Summary:
        //     True if metric units are used
        private bool metricUnits;
        // Summary:
        //     Current step size minimum allowed value (when metric)
        private double minimumStep;

        // Summary:
        //     Current step size default value (when metric)
        private double defaultStep;
        // Summary:
        //     Current step size maximum allowed value (when metric)
        private double maximumStep;
        // Summary:
        //     Holds the beepAtLimit state of the motion controller.
        //     If true, pulse method will beep when end of travel reached
        private bool beepAtLimit;

        /// <summary>
        /// Pulse and BulbShutter switch on this value, and any value other than MX2Direct takes the
        /// USBRelay branch. The constructor default is MX2Direct.
        /// </summary>
        public enum Method : uint
        {
            USBRelay,
            MX2Direct
        };
        // Summary:
        //     Method used to control the dolly
        private Method controlMethod;

        [XmlIgnore]
        public System.Windows.Forms.Form parentForm;

        /// <summary>
        /// Replaced each time ComPort is set. Every path of that setter ends with a SerialPort
        /// object assigned, but only a port built with a usable name gets the data and error
        /// handlers.
        /// </summary>
        [XmlIgnore]
        public SerialPort SerialPort; // Serial port connection to dolly
        /// <summary>
        /// Incremented by Pulse for each pulse written while the port was open. Only the
        /// constructor resets it.
        /// </summary>
        [XmlIgnore]
        public int StepCount;

        // Summary:
        //     True if the MX2 in this computer can operate the shutter bar.
        //     Used only for computers controlling the MX2 through the MX2's 9 pin port.
        private bool enableMX2BulbControl; // Control the shutter
        private int mx2TestBulbDuration; // b command duration in mSec
        private bool showMX2BulbControl; // If on, the bulb button and test-bulb controls are shown
        private int mx2BulbOffset; // Command bar detect offset time done at the mx2 in mSec
        private int mx2MinBulbDuration; // Minimum bulb duration. At least mx2BulbOffset, or larger.
        private bool mx2ShowUseOffsetCheckbox;
        private bool debugging;
        private uint mx2ShutterTimeout;

        public delegate void StringDelegate(string response);
        /// <summary>
        /// Receives the fields parsed by MXBulbTiming: the OK flag, the bulb duration taken from
        /// the reply, and the lag. Each number is 0 when it is missing or cannot be parsed.
        /// </summary>
        public delegate void BulbTimingDelegate(bool OK, int lastBulb, int lag);

        /// <summary>
        /// All callbacks are null until a caller assigns them, and every place that raises one
        /// checks for null first. Callbacks raised from ProcessResponse run on the thread that
        /// delivers serial data, which for SerialPort.DataReceived is not the UI thread.
        /// </summary>
        [XmlIgnore]
        public StringDelegate OnConnectionChanged;
        [XmlIgnore]
        public StringDelegate OnMessageSent;
        [XmlIgnore]
        public StringDelegate OnResponseReceived;
        [XmlIgnore]
        public BulbTimingDelegate OnMXBulbTiming;

        [XmlIgnore]
        public StringDelegate OnQueryAllCompleted;
        [XmlIgnore]
        public StringDelegate OnMX2VersionReceived;
        [XmlIgnore]
        public StringDelegate OnMX3VersionReceived;
        [XmlIgnore]
        public StringDelegate OnMX3MasterStart;
        [XmlIgnore]
        public StringDelegate OnMX3MasterStop;
        [XmlIgnore]
        public StringDelegate OnMX3Capture;
        [XmlIgnore]
        public StringDelegate OnMX3StatusChanged;
        [XmlIgnore]
        public StringDelegate OnError;

        /// <summary>
        /// Maps each reply key, such as "r ", to its position in responseKey, and that position
        /// equals the matching ResponseCode value. The table is static, but every constructor
        /// assigns a fresh one, so all instances share the table built last.
        /// </summary>
        public static Dictionary<string, uint> responses; // Static array of command/response pairs with an uint key
        /// <summary>
        /// Each key ends with a space because ProcessResponse looks up the text before the first
        /// '*' exactly as received. The position of each key must match the ResponseCode member at
        /// the same place: there are 34 entries and 34 members, ending with "t " for STEP.
        /// </summary>
        private static string[] responseKey = new string[] //  Names for the responses
        {
            "v ", "m ", "w ", "ed ", "ee ", "i ", "r ", "s ", "x ", "d ", "cx ", "cf ",
            "a1e ", "a1d ", "a1s ", "a1l ", "a1i ", "a1o ", "a1r ",
            "a2e ", "a2d ", "a2s ", "a2l ", "a2i ", "a2o ", "a2r ",
            "a3e ", "a3d ", "a3s ", "a3l ", "a3i ", "a3o ", "a3r ",
            "t " // Step
        };

        /// <summary>
        /// Values are positions in responseKey. For example, "a2s " sits at index 21, which is
        /// AXIS2_SPEED. Inserting a key there without inserting a member here at the same position
        /// shifts every later mapping.
        /// </summary>
        private enum ResponseCode : uint
        {
            VERSION,
            MASTER,
            WAIT,
            ECHO_DISABLE,
            ECHO_ENABLE,
            INTERVAL,
            RUNNING,
            SHOOT_MOVE_SHOOT,
            EXTERNAL_INT,
            DELAY_START,
            MAX_SHOTS,
            SHOTS_FIRED,
            AXIS1_ENGAGED,
            AXIS1_DIRECTION,
            AXIS1_SPEED,
            AXIS1_LEADIN,
            AXIS1_RAMPIN,
            AXIS1_RAMPOUT,
            AXIS1_ROTARY,
            AXIS2_ENGAGED,
            AXIS2_DIRECTION,
            AXIS2_SPEED,
            AXIS2_LEADIN,
            AXIS2_RAMPIN,
            AXIS2_RAMPOUT,
            AXIS2_ROTARY,
            AXIS3_ENGAGED,
            AXIS3_DIRECTION,
            AXIS3_SPEED,
            AXIS3_LEADIN,
            AXIS3_RAMPIN,
            AXIS3_RAMPOUT,
            AXIS3_ROTARY,
            STEP,
        };

        /// <summary>
        /// True from Initialize until the first version reply has been handled. It gates the
        /// one-time delay and the full query in ProcessResponse.
        /// </summary>
        private bool sendInitialize;
        private string initializationStringMX2;
        private string initializationStringMX3;
        private bool sendInitialSetup;
        /// <summary>
        /// Set per firmware from the version reply: 3 for MX2, 1 for MX3. ProcessResponse clamps it
        /// to between 1 and 10 seconds before sleeping.
        /// </summary>
        private int secondsDelayAfterInitialize;
        /// <summary>
        /// Stamped by Initialize and by every write that succeeds in SendCommandIfOpen.
        /// </summary>
        private DateTime timeLastCommandSent;
        /// <summary>
        /// Set false by QueryAll, and set true when the "ed " reply that ends the query arrives.
        /// </summary>
        private bool queryAllCompleted;
        private string version;

        private ValreNix.MX3DollySettings mX3DollySettings;
        /// <summary>
        /// Both accessors pass the object through Clone. ProcessResponse writes replies into the
        /// stored field, and MX3Load takes a settings object and sends it to the controller.
        /// </summary>
        public ValreNix.MX3DollySettings MX3DollySettings
        {
            get
            {
                return (ValreNix.MX3DollySettings)mX3DollySettings.Clone();
            }
            set
            {
                mX3DollySettings = (ValreNix.MX3DollySettings)value.Clone();
            }
        }

        /// <summary>
        /// Cached from "r " replies, and MX3WasStarted fires only when a reply changes it. The
        /// public setter changes only this cache; MX3SetRunning is what commands the controller.
        /// </summary>
        private bool mX3_Running = false;

        public bool MX3_Running
        {
            get
            {
                return mX3_Running;
            }
            set
            {
                mX3_Running = value;
            }
        }

        private bool mX3_IsMaster = false;

        /// <summary>
        /// True only while a master request made with the port closed is still pending and asks for
        /// master. A version reply containing master text applies that request and clears it.
        /// </summary>
        public bool OpenMX3AsMaster()
        {
            return set_MX3_IsMaster_NewValue && mX3_IsMaster_NewValue;
        }

        bool mX3_IsMaster_NewValue = false;
        bool set_MX3_IsMaster_NewValue = false;

        // Holds the MX3 Master status for myself--directly after receiving the response from the master.
        // N.B. Read GetMX3IsMaster() only after calling GetMX3IsRunning, which sends a status inquiry
        [XmlIgnore]
        public bool MX3_IsMaster
        {
            get
            {
                return mX3_IsMaster;
            }
            // Setting true while the port is closed leaves set_MX3_IsMaster_NewValue true, so
            // OpenMX3AsMaster returns true until that reply arrives. The getter keeps returning
            // the old value until the MASTER case stores the controller's answer.
            set
            {
                // Store the updated value
                mX3_IsMaster_NewValue = value;
                bool OpenPort = PortIsOpen();
                if (!OpenPort)
                {
                    // Since the MX is not connected, save the requested value for later
                    // Store the fact that we need to act on mX3_IsMaster_NewValue when the connection gets open
                    set_MX3_IsMaster_NewValue = true;
                }
                else
                {
                    // The MX3 is connected so we can make the change immediately and no action is needed later
                    set_MX3_IsMaster_NewValue = false;
                    // Content of mX3_IsMaster will be set when MX responds to the command.
                    if (value)
                        SendCommandIfOpen("m1 m");
                    else
                        SendCommandIfOpen("m0 m");
                }
            }
        }

        private bool mX3_CanBeMaster = false;
        // True if this unit could be made a Master
        // N.B. Read GetMX3CanBeMaster() only after calling GetMX3IsRunning, which sends a status inquiry
        [XmlIgnore]
        public bool MX3_CanBeMaster
        {
            get
            {
                return mX3_CanBeMaster;
            }
        }

        private bool mX3_IsWaiting = false;
        // True if the MX is about to start: Waiting for delay, the start button etc
        // Read only after calling GetMX3IsRunning, which sends a status inquiry
        [XmlIgnore]
        public bool MX3_IsWaiting
        {
            get
            {
                return mX3_IsWaiting;
            }
        }

        /// <summary>
        /// Holds the full text after '*' of the last version reply, whichever firmware kind it
        /// matched.
        /// </summary>
        [XmlIgnore]
        public string Version
        {
            get
            {
                return version;
            }
            set
            {
                version = value;
            }
        }

        // Summary:
        //     Serial port baud rate used to talk to the controller
        public int BaudRate
        {
            get
            {
                return baudRate;
            }
            // The ComPort setter builds its new port with the stored baudRate, and this setter
            // writes straight to the current port. Either order of assignment therefore leaves the
            // port at the latest rate.
            set
            {
                baudRate = value;
                SerialPort.BaudRate = baudRate;
            }
        }

        // Summary:
        //     Minimum bulb duration. At least mx2BulbOffset, or larger.
        public int Mx2MinBulbDuration
        {
            get
            {
                return mx2MinBulbDuration;
            }
            // Writing this also replaces mx2BulbOffset, which has no property of its own. The
            // saved minimum therefore becomes the offset BulbShutter subtracts and the lower bound
            // of its totalDuration; loading 40 sets both to 40.
            set
            {
                mx2BulbOffset = value; // For compatibility with the old variable
                mx2MinBulbDuration = value;
            }
        }

        // Return true if the MX2 supports the dolly interface
        [XmlIgnore]
        public bool IsMX2Compatible
        {
            get
            {
                return (isMX2Device || isMX3Device);
            }
        }

        [XmlIgnore]
        public bool IsMX3Compatible
        {
            get
            {
                return (isMX3Device);
            }
        }

        // Summary:
        //     True if the use-offset checkbox is shown
        public bool Mx2ShowUseOffsetCheckbox
        {
            get
            {
                return mx2ShowUseOffsetCheckbox;
            }
            set
            {
                mx2ShowUseOffsetCheckbox = value;
            }
        }

        // Summary:
        //     True if dolly beeps at the end of rail
        public bool BeepAtLimit
        {
            get
            {
                return beepAtLimit;
            }
            set
            {
                beepAtLimit = value;
            }
        }

        // Summary:
        //     COM port used to talk to the controller
        public string ComPort
        {
            get
            {
                return comPort;
            }
            // Upper-cases the name and keeps only ASCII letters and digits. For example, "com3:"
            // becomes "COM3" and "\\.\com10" becomes "COM10", while an empty or all-symbol value
            // leaves an empty name.
            set
            {
                string tempFilteredPortName = value.ToUpper();
                string filteredPortName = "";
                for (int j = 0; j < tempFilteredPortName.Length; j++)
                {
                    char c = tempFilteredPortName[j];
                    if ((c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z'))
                        filteredPortName += c;
                }
                comPort = filteredPortName;

                try
                {
                    // The old port is closed before it is replaced. A failure here is ignored, so
                    // an unusable port never blocks choosing a new name.
                    if (SerialPort != null && SerialPort.IsOpen)
                        SerialPort.Close();
                }
                catch
                {
                    // No problem - the connection was unusable
                }

                // An empty name, or an exception while building the named port, falls back to an
                // unnamed SerialPort without handlers. PortIsOpen and ToString still have an
                // object to read.
                if (filteredPortName != null && filteredPortName.Length > 0)
                {
                    try
                    {
                        // The port uses 8 data bits, no parity, one stop bit and no handshake.
                        // ASCII encoding sends any character above 127 as '?'.
                        SerialPort = new System.IO.Ports.SerialPort(filteredPortName, baudRate, Parity.None, 8, StopBits.One);
                        SerialPort.Handshake = Handshake.None;
                        SerialPort.Encoding = System.Text.Encoding.ASCII;
                        SerialPort.ReadBufferSize = 4096;
                        SerialPort.WriteBufferSize = 4096;
                        SerialPort.WriteTimeout = 2000; // 2 seconds

                        // The same handler is later also given to SerialReceivePoll by
                        // OpenSerialPort.
                        SerialPort.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(SerialPort_DataReceived);
                        SerialPort.ErrorReceived += new SerialErrorReceivedEventHandler(SerialPort_ErrorReceived);
                    }
                    catch
                    {
                        SerialPort = new System.IO.Ports.SerialPort();
                    }
                }
                else
                    SerialPort = new System.IO.Ports.SerialPort();
            }

        }

        void SerialPort_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            // Serial errors are reported through OnResponseReceived, marked with a leading "# ",
            // and not through OnError.
            string s = "# " + e.ToString();
            if (OnResponseReceived != null)
                OnResponseReceived(s);
        }

        // Summary:
        //     Indicate the control method through the MX2
        public Method ControlMethod
        {
            get
            {
                return controlMethod;
            }
            set
            {
                controlMethod = value;
            }
        }

        [XmlIgnore]
        public bool Debugging
        {
            get
            {
                return debugging;
            }
            set
            {
                debugging = value;
            }
        }

        // Summary:
        //     Current step size (when metric)
        public double DefaultStep
        {
            get
            {
                return defaultStep;
            }
            set
            {
                defaultStep = value;
            }
        }

        // Summary:
        //     True if dolly control is enabled in capture functions.
        //     Primarily used to test the mechanism setups when nothing else would be
        //     commanded
        public bool EnableDollyControl
        {
            get
            {
                return enableDollyControl;
            }
            set
            {
                enableDollyControl = value;
            }
        }

        // Summary:
        //     True if metric units are used
        public bool MetricUnits
        {
            get
            {
                return metricUnits;
            }
            set
            {
                metricUnits = value;
            }
        }

        // Summary:
        //     Maximum rail length
        public double MaximumTravel
        {
            get
            {
                return maximumTravel;
            }
            set
            {
                maximumTravel = value;
            }
        }

        // Summary:
        //     Current step size maximum allowed value (when metric)
        public double MaximumStep
        {
            get
            {
                return maximumStep;
            }
            set
            {
                maximumStep = value;
            }
        }

        // Summary:
        //     Current step size minimum allowed value (when metric)
        public double MinimumStep
        {
            get
            {
                return minimumStep;
            }
            set
            {
                minimumStep = value;
            }
        }

        // Summary:
        //     Number of milliseconds to pulse the stepper
        public int PulseMillisecondDuration
        {
            get
            {
                return pulseMillisecondDuration;
            }
            set
            {
                pulseMillisecondDuration = value;
            }
        }

        // Summary:
        //     Show a checkbox to show the controls for testing a bulb using MX2 trigger
        public bool ShowMX2BulbControl
        {
            get
            {
                return showMX2BulbControl;
            }
            set
            {
                showMX2BulbControl = value;
            }
        }
        // Summary:
        //     Value to test the bulb sensor, in msec
        public int Mx2TestBulbDuration
        {
            get
            {
                return mx2TestBulbDuration;
            }
            set
            {
                mx2TestBulbDuration = value;
            }
        }

        // Summary:
        //     True when this application will if necessary use the MX2 to control a bulb
        public bool EnableMX2BulbControl
        {
            get
            {
                return enableMX2BulbControl;
            }
            set
            {
                enableMX2BulbControl = value;
            }
        }

        // Summary:
        //     Maximum milliseconds to wait for a shutter to complete
        public uint Mx2ShutterTimeout
        {
            get
            {
                return mx2ShutterTimeout;
            }
            set
            {
                mx2ShutterTimeout = value;
            }
        }
        // Summary:
        //     True when the controller version has been detected
        //     Helpful to ignore any commands before the
        //     controller is detected
        [XmlIgnore]
        public bool VersionIsRecognized
        {
            get
            {
                return versionIsRecognized;
            }
            set
            {
                versionIsRecognized = value;
            }
        }



        /// <summary>
        /// Rebuilds the two query strings and resets the detection state; the constructor and
        /// CloseSerialPort call it. MX2 firmware gets only a version query. MX3 firmware gets every
        /// reply key in turn plus "b ", and the query ends with "ed ", whose reply marks the end of
        /// QueryAll.
        /// </summary>
        public void Initialize()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("v ");
            initializationStringMX2 = sb.ToString();

            sb = new StringBuilder();
            sb.Append("v "); // Version
            sb.Append("m ");
            sb.Append("w ");
            sb.Append("b ");
            sb.Append("i ");
            sb.Append("r ");
            sb.Append("s ");
            sb.Append("x ");
            sb.Append("d ");
            sb.Append("cx ");
            sb.Append("cf ");
            sb.Append("a1e ");
            sb.Append("a1d ");
            sb.Append("a1s ");
            sb.Append("a1l ");
            sb.Append("a1i ");
            sb.Append("a1o ");
            sb.Append("a1r ");
            sb.Append("a2e ");
            sb.Append("a2d ");
            sb.Append("a2s ");
            sb.Append("a2l ");
            sb.Append("a2i ");
            sb.Append("a2o ");
            sb.Append("a2r ");
            sb.Append("a3e ");
            sb.Append("a3d ");
            sb.Append("a3s ");
            sb.Append("a3l ");
            sb.Append("a3i ");
            sb.Append("a3o ");
            sb.Append("a3r ");

            // The "ed" response marks the end of the query
            sb.Append("ed ");
            sb.Append("ee ");
            initializationStringMX3 = sb.ToString();

            // Re-arms the delay and full query for the next version reply.
            sendInitialize = true;
            sendInitialSetup = false;
            // With the port open this sends "m0 m" to the controller. With the port closed it only
            // records a pending request, which the last assignment below cancels. SerialPort must
            // already exist, because the setter calls PortIsOpen.
            MX3_IsMaster = false;
            timeLastCommandSent = System.DateTime.Now;
            mX3_IsWaiting = false;
            mX3_CanBeMaster = false;
            mX3_IsMaster_NewValue = false;
            set_MX3_IsMaster_NewValue = false;
        }

        /// <summary>
        /// ComPort must be assigned before Initialize, because Initialize reaches PortIsOpen, which
        /// reads SerialPort. Assigning "" runs through the setter and leaves an unnamed port.
        /// </summary>
        public DollyOptions()
        {
            majorVersion = MajorVersion;
            minorVersion = MinorVersion;
            pulseMillisecondDuration = 50;
            StepCount = 0;
            enableDollyControl = false;
            isMX2Device = false;
            isMX3Device = false;
            versionIsRecognized = false;
            maximumTravel = 56.0;
            metricUnits = false; // Start in English units
            beepAtLimit = true;
            minimumStep = 0.01; // mm = 0.000394 inches
            maximumStep = 10.0; // mm = 0.3937 inches
            defaultStep = 0.1; // mm = 0.00394 inches

            controlMethod = Method.MX2Direct;
            enableMX2BulbControl = false;
            mx2TestBulbDuration = 500;
            showMX2BulbControl = true; // If on, the bulb button and test-bulb controls are shown
            mx2BulbOffset = 33; // The duration that the bulb command takes before commanding the shutter 
            mx2MinBulbDuration = mx2BulbOffset; // Minimum bulb duration, defaults to the same as Offset
            mx2ShowUseOffsetCheckbox = false;
            mx2ShutterTimeout = 1000;
            baudRate = 9600;
            ComPort = "";

            // Rebuilt on each construction. Value i is the position of responseKey[i], so a
            // duplicate key would make Add throw here.
            responses = new Dictionary<string, uint>();
            for (uint i = 0; i < responseKey.Length; i++)
                responses.Add(responseKey[i], i);

            Initialize();
            // Assigned after Initialize, so a version reply that matches no firmware kind still
            // waits 3 seconds.
            secondsDelayAfterInitialize = 3;

            OnError = null;
            OnMessageSent = null;
            OnMX2VersionReceived = null;
            OnMX3Capture = null;
            OnMX3StatusChanged = null;
            OnMX3VersionReceived = null;
            OnQueryAllCompleted = null;
            OnResponseReceived = null;
            OnConnectionChanged = null;
            mX3DollySettings = new ValreNix.MX3DollySettings();
        }
        // Summary:
        //     Close the port when the options are destroyed
        ~DollyOptions()
        {
            if (SerialPort.IsOpen)
                SerialPort.Close();
        }

        // Summary:
        //     Return string representation of the class
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.AppendLine(string.Format("Port:{0} Open:{1}", SerialPort.PortName, SerialPort.IsOpen));
                sb.AppendLine(string.Format("Baud rate:{0}, DataBits:{1}, Parity:{2}, StopBits:{3}", SerialPort.BaudRate, SerialPort.DataBits, SerialPort.Parity, SerialPort.StopBits));
                sb.AppendLine(string.Format("Encoding:{0}, Handshake:{1}", SerialPort.Encoding.ToString(), SerialPort.Handshake.ToString()));
                sb.AppendLine(string.Format("DtrEnable: {0}, NewLine: {1}", SerialPort.DtrEnable.ToString(), SerialPort.NewLine.ToString()));
                sb.AppendLine(string.Format("ReadBufferSize: {0}, WriteBufferSize: {1}, WriteTimeout: {2}", SerialPort.ReadBufferSize, SerialPort.WriteBufferSize, SerialPort.WriteTimeout));
                if (SerialPort.IsOpen)
                    sb.AppendLine(string.Format("BytesToRead: {0}, BytesToWrite: {1}", SerialPort.BytesToRead, SerialPort.BytesToWrite));

            }
            catch
            {
            }

            return sb.ToString();
        }



        /// <summary>
        /// Reads the current SerialPort object, so after ComPort is reassigned it reports on the
        /// new port, which has not been opened.
        /// </summary>
        public bool PortIsOpen()
        {
            return SerialPort.IsOpen;
        }


        public void ResetToDefaultSettings()
        {
        }


        public void SetMX3Settings()
        {
        }

        /// <summary>
        /// Sends the version query that starts detection. Its reply reaches the VERSION case of
        /// ProcessResponse, which picks the firmware kind and, on the first reply after Initialize,
        /// sends the full query. Does nothing while closed, and leaves timeLastCommandSent
        /// unchanged.
        /// </summary>
        public void MX3Initialize()
        {
            bool OpenPort = PortIsOpen();
            if (OpenPort)
            {
                // Send "Version" as an echo-off reference
                string s = "v ";
                // Otherwise we get unicode 16-bit characters 
                SerialPort.Write(String2Char(s), 0, s.Length);
                if (OnMessageSent != null)
                    OnMessageSent(s);
            }
        }

        public void MXBulbInitialize()
        {
        }

        // Summary:
        //     Open the serial port

        public string OpenSerialPort()
        {
            // Returns null on success, or the message of the last exception. An already open port
            // is left alone and null is returned.
            string returnValue = null;

            if (!SerialPort.IsOpen)
            {
                // Reset to false on each open.
                VersionIsRecognized = false;

                try
                {
                    SerialPort.Open();
                    if (enableMX2BulbControl)
                    {
                        MXBulbInitialize();
                    }
                }
                catch (Exception err)
                {
                    returnValue = string.Copy(err.Message);
                    // Try using the stored port name 
                    try
                    {
                        // Re-running the setter with the stored name rebuilds the port object with
                        // its handlers before the second and last attempt to open.
                        ComPort = comPort;
                        SerialPort.Open();
                        returnValue = null;
                    }
                    catch (Exception err2)
                    {
                        returnValue = string.Copy(err2.Message);
                    }
                }
                finally
                {
                    SerialPort.DtrEnable = true; // Required to enable DTR on Windows 7. Otherwise no write data is sent.
                    // Runs whether or not opening succeeded. DTR and RTS are set on whichever port
                    // object now exists.
                    SerialPort.RtsEnable = true;
                    if (SerialPort.IsOpen)
                    {
                        // Only an open port starts polling with the same handler the DataReceived
                        // event uses, sends the version query and reports "<port> Connected".
                        SerialReceivePoll.Start(SerialPort, SerialPort_DataReceived);
                        MX3Initialize();
                        if (OnConnectionChanged != null)
                            OnConnectionChanged(string.Format("{0} Connected", ComPort));
                    }
                }
            }

            return returnValue;
        }

        // Summary:
        //     Close the serial port
        public void CloseSerialPort()
        {
            // Initialize after Close re-arms version detection, so reopening repeats the delay and
            // the full query.
            VersionIsRecognized = false;
            SerialPort.Close();
            Initialize();
            if (OnConnectionChanged != null)
                OnConnectionChanged(string.Format("{0} Not Connected", ComPort));

        }

        // Summary:
        //     Pulse the dolly motor
        public string Pulse()
        {
            // Returns null when dolly control is off or the pulse was written, otherwise a
            // message; a message from OpenSerialPort replaces any earlier one. MX2Direct writes a
            // single byte and leaves the move distance to the controller. USBRelay switches the
            // relay on and arms a winmm timer that switches it off after PulseMillisecondDuration
            // ms, 50 by default, at 1 ms resolution.
            string returnValue = null;
            if (enableDollyControl)
            {
                if (controlMethod == Method.MX2Direct && !IsMX2Compatible)
                {
                    returnValue = "MX2 GBT firmware required, use GBUploadFirmware";
                }
                try
                {
                    if (!PortIsOpen())
                        returnValue = OpenSerialPort();

                    if (PortIsOpen())
                    {

                        switch (controlMethod)
                        {
                            case Method.MX2Direct:
                                SerialPort.Write(new byte[] { 84 }, 0, 1); // "T" for a pulse at the default distance at the MX
                                break;
                            case Method.USBRelay:
                            default:
                                SerialPort.Write(new byte[] { 255, 1, 1 }, 0, 3); // Relay on

                                // The timer turns the relay off again after the pulse duration
                                timerEventHandler = new TimerEventHandler(OnFastTimerElapsed);
                                // fastTimer must hold this id so OnFastTimerElapsed can kill the
                                // timer. TimeKillSynchronous asks winmm not to deliver the event
                                // after timeKillEvent has been called.
                                fastTimer = TimeSetEvent(PulseMillisecondDuration, 1, timerEventHandler, ref myData, TimeKillSynchronous);

                                break;
                        }

                        // Counted for both control methods once the write call returns.
                        StepCount++;
                    }
                }
                catch (Exception err)
                {
                    returnValue = string.Copy(err.Message);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Passed by reference as the timer's user data; the callback receives it but does not read
        /// it.
        /// </summary>
        private static int myData = 0;
        /// <summary>
        /// Runs on a winmm thread. It kills the timer first so the event is not delivered again,
        /// then writes the relay-off bytes to the current SerialPort object. Exceptions here fall
        /// outside the try block in Pulse.
        /// </summary>
        private void OnFastTimerElapsed(uint timerId, uint message, ref int user, int dw1, int dw2)
        {
            TimeKillEvent(fastTimer);
            byte[] relayOff = new byte[3] { 255, 1, 0 }; // Relay off
            SerialPort.Write(relayOff, 0, 3);
        }

        private void ReportError(string message)
        {
            if (OnError != null)
                OnError(message);
        }

        // Called when the serial port finds an MX2 controller
        private void FoundAnyMX2R(string response)
        {
            // Clears the MX3 flag as well, so IsMX3Compatible turns false and QueryAll stops
            // sending.
            isMX2Device = true;
            isMX3Device = false;
            if (OnMX2VersionReceived != null)
                OnMX2VersionReceived(response);
        }

        // Called when the serial port finds an MX3 controller
        private void FoundMX3(string response)
        {
            isMX2Device = false;
            isMX3Device = true;
            if (OnMX3VersionReceived != null)
                OnMX3VersionReceived(response);
        }

        // Called if there was anything changed about the MX3
        private void MX3WasChanged()
        {
            if (OnMX3StatusChanged != null)
                OnMX3StatusChanged("");
        }

        private void MX3WasStarted()
        {
            // Called only when an "r " reply changes mX3_Running. A change to true raises the
            // start callback, and a change to false raises the stop callback.
            if (mX3_Running)
            {
                if (OnMX3MasterStart != null)
                    OnMX3MasterStart("");
            }
            else
            {
                if (OnMX3MasterStop != null)
                    OnMX3MasterStop("");
            }
        }

        private void MX3WasCaptured()
        {
            // Called when the MX3 takes a picture
            isMX2Device = false;
            // A "w " reply of 1 comes here, and it also forces the device kind to MX3.
            isMX3Device = true; //MX3
            if (OnMX3Capture != null)
                OnMX3Capture("");
        }

        // Summary:
        //     OnMXBulbTiming is called for the MXBulb response, providing the timing of the bulb
        private void MXBulbTiming(string[] response)
        {
            // Example: the reply "b500*OK=true lag=12" splits into "b500" and "OK=true lag=12".
            // That gives duration 500 and OK true, and the text after "lag=" parses to 12. Without
            // a second field only the duration is set, and the callback fires in every case.
            int duration = 0;
            int lagTime = 0;
            bool returnedOK = false;
            try
            {
                string s1 = response[0];
                if (s1.Length > 1)
                {
                    duration = Int32.Parse(s1.Substring(1));
                    if (response.Length > 1)
                    {
                        string s2 = response[1];
                        returnedOK = s2.Contains("OK=true");
                        int i = 0;

                        // Substring takes everything after "lag=", so any trailing text makes
                        // Parse throw. Duration and OK keep their parsed values and lagTime stays
                        // 0.
                        i = s2.IndexOf("lag=");
                        if (i >= 0)
                            lagTime = Int32.Parse(s2.Substring(i + 4));

                    }
                }
            }
            catch
            {
                // In case Int32.Parse fails
            }
            if (OnMXBulbTiming != null)
                OnMXBulbTiming(returnedOK, duration, lagTime);

        }

        // Summary:
        //     This response is in the format <response><delimiter><value>
        private void ProcessResponse(string response)
        {
            int i;
            uint responseIndex;
            int axisnumber;
            // The text before the first '*', lower-cased, is the key, and the next piece is the
            // value. For example, "r *1" gives the key "r " and the value "1", which maps to
            // RUNNING.
            string[] splitMessage = response.Split('*');
            if (splitMessage.Length > 0)
            {
                if (responses.TryGetValue(splitMessage[0].ToLower(), out responseIndex))
                {
                    // The a1, a2 and a3 prefixes give index 0, 1 or 2 into mX3DollySettings.Axis.
                    // Non-axis keys get -1.
                    axisnumber = -1;
                    if (splitMessage[0].StartsWith("a1"))
                        axisnumber = 0;
                    else if (splitMessage[0].StartsWith("a2"))
                        axisnumber = 1;
                    else if (splitMessage[0].StartsWith("a3"))
                        axisnumber = 2;
                    // In each case a missing value makes splitMessage[1] throw inside the try, and
                    // the reply is dropped. A parse failure leaves the cached state alone and
                    // raises no change event. A 0/1 case given another number changes nothing but
                    // still calls MX3WasChanged.
                    switch (responseIndex)
                    {
                        case (uint)ResponseCode.VERSION:
                            try
                            {
                                version = string.Copy(splitMessage[1]);
                                // Matches are tried in order on the upper-cased text. MX2 text
                                // sets a 3-second delay, and MX3 1.x or master text sets 1 second;
                                // only master text sets mX3_CanBeMaster. Text that matches none of
                                // them is still stored in version, but the device flags keep their
                                // earlier values.
                                if (version.ToUpper().Contains("GBT/MX2 VER") || version.ToUpper().Contains("MX2 BULB CONTROL9200"))
                                {
                                    mX3_CanBeMaster = false;
                                    FoundAnyMX2R(version);
                                    secondsDelayAfterInitialize = 3;
                                }
                                else if (version.ToUpper().Contains("GBT/MX3 VER 1."))
                                {
                                    mX3_CanBeMaster = false;
                                    FoundMX3(version);
                                    secondsDelayAfterInitialize = 1;
                                }
                                else if (version.ToUpper().Contains("GBT MASTER"))
                                {
                                    mX3_CanBeMaster = true;
                                    FoundMX3(version);
                                    // Applies a master request made while the port was closed. The
                                    // port is open now, so the setter sends the command and clears
                                    // the pending flag.
                                    if (set_MX3_IsMaster_NewValue)
                                        MX3_IsMaster = mX3_IsMaster_NewValue;
                                    secondsDelayAfterInitialize = 1;
                                }

                                if (sendInitialize)
                                {
                                    // Delay is the seconds value times 1000, kept between 1000 and
                                    // 10000 ms: 3 gives 3000 ms, 0 gives 1000 ms and 20 gives
                                    // 10000 ms. The sleeps block the receiving thread, so no other
                                    // replies are handled meanwhile.
                                    System.Threading.Thread.Sleep(Math.Min(Math.Max(secondsDelayAfterInitialize * 1000, 1000), 10000));
                                    // Cleared before sending, so the controller's reply to the "v
                                    // " that opens each query string cannot repeat this block.
                                    // When neither device flag is set, nothing is sent.
                                    sendInitialize = false;
                                    if (isMX2Device)
                                        SendCommandIfOpen(initializationStringMX2);
                                    else if (isMX3Device)
                                        SendCommandIfOpen(initializationStringMX3);
                                    System.Threading.Thread.Sleep(Math.Min(Math.Max(secondsDelayAfterInitialize * 1000, 1000), 10000));
                                }
                            }
                            catch { }
                            break;
                        case (uint)ResponseCode.MASTER:
                            try
                            {
                                // Writes the field, not the MX3_IsMaster property, so a reply
                                // never sends another master command.
                                i = Int32.Parse(splitMessage[1]);
                                if (i == 0)
                                {
                                    mX3_IsMaster = false;
                                }
                                else if (i == 1)
                                {
                                    mX3_IsMaster = true;
                                }
                                MX3WasChanged();
                            }
                            catch { }
                            break;
                        case (uint)ResponseCode.WAIT:
                            try
                            {
                                // Only the value 1 counts as a capture, reported through
                                // MX3WasCaptured before the general change event.
                                i = Int32.Parse(splitMessage[1]);
                                if (i == 0)
                                {
                                    mX3_IsWaiting = false;
                                }
                                else if (i == 1)
                                {
                                    mX3_IsWaiting = true;
                                    MX3WasCaptured();
                                }
                                MX3WasChanged();
                            }
                            catch { }
                            break;
                        case (uint)ResponseCode.ECHO_DISABLE:
                            // Last response of the query
                            try
                            {
                                // Reached only by a reply that begins with "ed ", which is the
                                // last key of the MX3 query string and is not part of MX3Refresh.
                                queryAllCompleted = true;
                                if (OnQueryAllCompleted != null)
                                    OnQueryAllCompleted("");
                                if (sendInitialSetup)
                                {
                                    // Cleared before SetMX3Settings runs, so the setup runs once
                                    // for each time the flag is set.
                                    sendInitialSetup = false;
                                    SetMX3Settings();
                                }
                            }
                            catch { }
                            break;
                        // Replies that begin with "ee " are matched so they do not reach the error
                        // branch, and nothing else happens.
                        case (uint)ResponseCode.ECHO_ENABLE:
                            // No response to read
                            break;
                        case (uint)ResponseCode.INTERVAL:
                            try
                            {
                                // The value is stored as received, without the whole-second
                                // truncation that MX3SetIntervalCommand applies to outgoing
                                // intervals.
                                double d = Double.Parse(splitMessage[1]);
                                mX3DollySettings.MX3_Interval = d;
                                MX3WasChanged();
                            }
                            catch { }
                            break;
                        case (uint)ResponseCode.RUNNING:
                            try
                            {
                                // The previous value is kept so MX3WasStarted fires only on a
                                // change, and only after MX3WasChanged.
                                bool b_wasRunning = mX3_Running;
                                i = Int32.Parse(splitMessage[1]);
                                if (i == 0)
                                    mX3_Running = false;
                                else if (i == 1)
                                    mX3_Running = true;
                                MX3WasChanged();
                                if (mX3_Running != b_wasRunning)
                                    MX3WasStarted();
                            }
                            catch { }
                            break;
                        case (uint)ResponseCode.SHOOT_MOVE_SHOOT:
                            try
                            {
                                i = Int32.Parse(splitMessage[1]);
                                if (i == 0)
                                    mX3DollySettings.MX3_ShootMoveShoot = false;
                                else if (i == 1)
                                    mX3DollySettings.MX3_ShootMoveShoot = true;
                                MX3WasChanged();
                            }
                            catch { }
                            break;
                        case (uint)ResponseCode.EXTERNAL_INT:
                            try
                            {
                                i = Int32.Parse(splitMessage[1]);
                                if (i == 0)
                                    mX3DollySettings.MX3_External = false;
                                else if (i == 1)
                                    mX3DollySettings.MX3_External = true;
                                MX3WasChanged();
                            }
                            catch { }
                            break;
                        case (uint)ResponseCode.DELAY_START:
                            try
                            {
                                i = Int32.Parse(splitMessage[1]);
                                if (i == 0)
                                    mX3DollySettings.MX3_DelayStart = false;
                                else if (i == 1)
                                    mX3DollySettings.MX3_DelayStart = true;
                                MX3WasChanged();
                            }
                            catch { }
                            break;
                        case (uint)ResponseCode.MAX_SHOTS:
                            try
                            {
                                i = Int32.Parse(splitMessage[1]);
                                mX3DollySettings.MX3_MaxShots = i;
                                MX3WasChanged();
                            }
                            catch { }
                            break;
                        case (uint)ResponseCode.SHOTS_FIRED:
                            try
                            {
                                i = Int32.Parse(splitMessage[1]);
                                mX3DollySettings.MX3_ShotsFired = i;
                                MX3WasChanged();
                            }
                            catch { }
                            break;



                        // The three axes share this code through axisnumber. For example, "a3e *1"
                        // gives index 2 and sets Engaged to true.
                        case (uint)ResponseCode.AXIS1_ENGAGED:
                        case (uint)ResponseCode.AXIS2_ENGAGED:
                        case (uint)ResponseCode.AXIS3_ENGAGED:
                            if (axisnumber >= 0)
                                try
                                {
                                    i = Int32.Parse(splitMessage[1]);
                                    if (i == 0)
                                        mX3DollySettings.Axis[axisnumber].Engaged = false;
                                    else if (i == 1)
                                        mX3DollySettings.Axis[axisnumber].Engaged = true;
                                    MX3WasChanged();
                                }
                                catch { }
                            break;
                        case (uint)ResponseCode.AXIS1_DIRECTION:
                        case (uint)ResponseCode.AXIS2_DIRECTION:
                        case (uint)ResponseCode.AXIS3_DIRECTION:
                            if (axisnumber >= 0)
                                try
                                {
                                    i = Int32.Parse(splitMessage[1]);
                                    if (i == 0)
                                        mX3DollySettings.Axis[axisnumber].Direction = false;
                                    else if (i == 1)
                                        mX3DollySettings.Axis[axisnumber].Direction = true;
                                    MX3WasChanged();
                                }
                                catch { }
                            break;

                        case (uint)ResponseCode.AXIS1_SPEED:
                        case (uint)ResponseCode.AXIS2_SPEED:
                        case (uint)ResponseCode.AXIS3_SPEED:
                            if (axisnumber >= 0)
                                try
                                {
                                    // Speed is the only axis value parsed as a double; lead-in and
                                    // the two ramps are parsed as ints.
                                    double d = Double.Parse(splitMessage[1]);
                                    mX3DollySettings.Axis[axisnumber].Speed = d;
                                    MX3WasChanged();
                                }
                                catch { }
                            break;

                        case (uint)ResponseCode.AXIS1_LEADIN:
                        case (uint)ResponseCode.AXIS2_LEADIN:
                        case (uint)ResponseCode.AXIS3_LEADIN:
                            if (axisnumber >= 0)
                                try
                                {
                                    i = Int32.Parse(splitMessage[1]);
                                    mX3DollySettings.Axis[axisnumber].LeadInOut = i;
                                    MX3WasChanged();
                                }
                                catch { }
                            break;
                        case (uint)ResponseCode.AXIS1_RAMPIN:
                        case (uint)ResponseCode.AXIS2_RAMPIN:
                        case (uint)ResponseCode.AXIS3_RAMPIN:
                            if (axisnumber >= 0)
                                try
                                {
                                    i = Int32.Parse(splitMessage[1]);
                                    mX3DollySettings.Axis[axisnumber].RampIn = i;
                                    MX3WasChanged();
                                }
                                catch { }
                            break;
                        case (uint)ResponseCode.AXIS1_RAMPOUT:
                        case (uint)ResponseCode.AXIS2_RAMPOUT:
                        case (uint)ResponseCode.AXIS3_RAMPOUT:
                            if (axisnumber >= 0)
                                try
                                {
                                    i = Int32.Parse(splitMessage[1]);
                                    mX3DollySettings.Axis[axisnumber].RampOut = i;
                                    MX3WasChanged();
                                }
                                catch { }
                            break;

                        case (uint)ResponseCode.AXIS1_ROTARY:
                        case (uint)ResponseCode.AXIS2_ROTARY:
                        case (uint)ResponseCode.AXIS3_ROTARY:
                            if (axisnumber >= 0)
                                try
                                {
                                    i = Int32.Parse(splitMessage[1]);
                                    if (i == 0)
                                        mX3DollySettings.Axis[axisnumber].Rotary = false;
                                    else if (i == 1)
                                        mX3DollySettings.Axis[axisnumber].Rotary = true;
                                    MX3WasChanged();
                                }
                                catch { }
                            break;

                        case (uint)ResponseCode.STEP:
                            // Step replies raise a change only for an MX3; for an MX2 they are
                            // matched and ignored.
                            if (isMX3Device)
                                MX3WasChanged();
                            break;
                    }
                }
                else
                {
                    // Unknown response. Perhaps an error?
                    if (response.Contains("!"))
                    {
                        // Only unknown keys get here. The text between the first and second '!'
                        // goes to OnError, so "x!bad" reports "bad". From here on splitMessage
                        // holds the '!' pieces.
                        splitMessage = response.Split('!');
                        if (splitMessage.Length > 1)
                        {
                            ReportError(splitMessage[1]);
                        }
                    }
                }

                // Runs for known and unknown keys alike. "b" is not a table key, so bulb-timing
                // replies reach this point through the unknown branch.
                if (splitMessage[0].StartsWith("b"))
                {
                    MXBulbTiming(splitMessage);
                }
            }
        }

        // Summary:
        //     Handle event when serial port receives any response from the controller
        //     Breaks into lines as often as there are terminators from the controller
        void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // ReadLine blocks until the port's NewLine arrives. A line may hold several replies
            // separated by ';': "r *1;w *0" gives two ProcessResponse calls and two
            // OnResponseReceived calls. The loop repeats while bytes wait, and any exception, such
            // as a port closed mid-read, ends it silently. The local responses array hides the
            // static table inside this method.
            try
            {
                do
                {
                    string response = SerialPort.ReadLine();

                    // There may be more than one response per line
                    string[] responses = response.Split(';');
                    for (int i = 0; i < responses.Length; i++)
                    {
                        ProcessResponse(responses[i]);

                        if (OnResponseReceived != null)
                            OnResponseReceived(responses[i]);
                    }
                } while (SerialPort.IsOpen && SerialPort.BytesToRead > 0);
            }
            catch
            {
                // No problem
            }
        }


        public string SendCommandIfOpen(string command)
        {
            // Returns the exception message when the write fails. A closed port sends nothing and
            // also returns null. The command goes out as one write with no line terminator, so
            // spaces alone separate its tokens.
            string returnValue = null;
            try
            {
                bool OpenPort = false;
                OpenPort = PortIsOpen();
                if (OpenPort)
                {
                    SerialPort.Write(String2Char(command), 0, command.Length);
                    timeLastCommandSent = System.DateTime.Now;
                    if (OnMessageSent != null)
                        OnMessageSent(command);
                }
            }
            catch (Exception err)
            {
                returnValue = string.Copy(err.Message);
            }
            return returnValue;
        }

        // Summary:
        //     Make a shutter bulb to the length provided
        public string BulbShutter(uint bulbDuration, bool useOffset, out uint totalDuration, out uint totalTimeout)
        {
            // totalDuration and totalTimeout are filled even when nothing is sent. Commands go out
            // only when dolly control and MX2 bulb control are both enabled. A non-null return
            // means no bulb was started or the write failed.
            string returnValue = null;
            totalTimeout = mx2ShutterTimeout;
            // Never below the offset: with the default offset of 33, a 20 ms request reports 33,
            // and 500 reports 500.
            totalDuration = Math.Max(bulbDuration, (uint)mx2BulbOffset);
            if (enableDollyControl && enableMX2BulbControl)
            {
                // Only if the port is closed will the attempt be made to open the port
                try
                {
                    // A closed port is opened but no bulb is sent, and a message is returned even
                    // after a successful open so the caller can retry.
                    if (!PortIsOpen())
                    {
                        returnValue = OpenSerialPort();
                        if (returnValue == null)
                            returnValue = "Dolly USB port wasn't open";
                    }
                    else
                    {

                        switch (controlMethod)
                        {
                            case Method.MX2Direct:
                                if (!IsMX2Compatible)
                                {
                                    returnValue = "GBT firmware required, use GBUploadFirmware";
                                }
                                // With useOffset, 500 ms and an offset of 33 send "b467". 20 ms
                                // gives 20 - 33, clipped to 0 and then raised to 1, so "b1" is
                                // sent. Without the offset the duration goes as given, still at
                                // least 1.
                                uint actualDuration;

                                // This offset allows pressing start on the MX2 after the bulb() command can be made. Thus, the 
                                // active bulb duration on that circuit is less than specified by the offset
                                if (useOffset)
                                    actualDuration = (uint)Math.Max((int)bulbDuration - mx2BulbOffset, 0);
                                else
                                    actualDuration = bulbDuration;

                                // Minimum actual command duration
                                actualDuration = Math.Max((uint)1, actualDuration);

                                string s = string.Format("b{0}", actualDuration.ToString());
                                // Otherwise we get unicode 16-bit characters 
                                SerialPort.Write(String2Char(s), 0, s.Length);
                                if (OnMessageSent != null)
                                    OnMessageSent(s);
                                break;
                            case Method.USBRelay:
                            default:
                                // No bulb command exists for the relay path.
                                returnValue = string.Format("BulbShutter control method '{0}' not implemented", controlMethod.ToString());
                                break;
                        }
                    }
                }
                catch (Exception err)
                {
                    returnValue = string.Copy(err.Message);
                }
            }
            return returnValue;
        }

        public void QueryAll()
        {
            // Only MX3 firmware gets the full query. Its closing "ed " reply sets
            // queryAllCompleted and raises OnQueryAllCompleted.
            if (IsMX3Compatible)
            {
                queryAllCompleted = false;
                SendCommandIfOpen(initializationStringMX3);
            }
        }




        // Summary:
        //     Pause the move without resetting
        public void MX3Resume()
        {
            // Writes 0 to the "w" key and then asks for it back, the same form used by the other
            // set commands.
            SendCommandIfOpen("w0 w ");
        }



        public void MX3SetRunning(bool shouldBeRunning)
        {
            // Only the command is sent. mX3_Running changes when the controller's "r " reply
            // arrives.
            if (shouldBeRunning)
                SendCommandIfOpen("r1 r");
            else
                SendCommandIfOpen("r0 r");
        }

        public void MX3SetRunning(bool shouldBeRunning, int maxShots)
        {
            if (shouldBeRunning)
            {
                // For maxShots 200 this sends "cx200 cx cf0 cf r1 r": set the shot limit, zero the
                // shots fired, then start.
                SendCommandIfOpen(string.Format("cx{0} cx cf0 cf r1 r", maxShots));
            }
            else
                SendCommandIfOpen("r0 r");
        }

        public void MX3SetRunningNow(bool shouldBeRunning, int maxShots)
        {
            if (shouldBeRunning)
            {
                // For maxShots 200 this sends "i1 i cx200 cx r1 r": the interval is set to 1
                // instead of zeroing the shots fired, then the run starts.
                SendCommandIfOpen(string.Format("i1 i cx{0} cx r1 r", maxShots));
            }
            else
                SendCommandIfOpen("r0 r");
        }
        /// <summary>
        /// Like every builder below, the command ends with a space so MX3Load can join several into
        /// one write.
        /// </summary>
        public string MX3SetShootMoveShootCommand(bool shouldBeGoing)
        {
            if (shouldBeGoing)
                return "s1 s ";
            else
                return "s0 s ";
        }


        public void MX3SetShootMoveShoot(bool shouldBeGoing)
        {
            SendCommandIfOpen(MX3SetShootMoveShootCommand(shouldBeGoing));
        }

        public string MX3SetIntervalCommand(double interval)
        {
            // The cast truncates toward zero: 2.9 gives "i2 i ". Anything below 1, such as 0.5,
            // gives just "i ", which only asks for the current interval.
            int ii = (int)interval;
            if (ii > 0)
                return string.Format("i{0} i ", ii);
            else
                return "i ";
        }
        public void MX3SetInterval(double interval)
        {
            SendCommandIfOpen(MX3SetIntervalCommand(interval));
        }

        public string MX3SetMaxShotsCommand(int maxShots)
        {
            // Zero is a valid limit and sends "cx0 cx "; a negative value only queries.
            if (maxShots >= 0)
                return string.Format("cx{0} cx ", maxShots);
            else
                return "cx ";
        }

        public void MX3SetMaxShots(int maxShots)
        {
            SendCommandIfOpen(MX3SetMaxShotsCommand(maxShots));
        }

        public string MX3SetShotsFiredCommand(int ShotsFired)
        {
            // A negative count only queries, so it leaves the controller's counter untouched.
            if (ShotsFired >= 0)
                return string.Format("cf{0} cf ", ShotsFired);
            else
                return "cf ";
        }
        public void MX3SetShotsFired(int ShotsFired)
        {
            SendCommandIfOpen(MX3SetShotsFiredCommand(ShotsFired));
        }


        public string MX3SetAxisEngagedCommand(int axisnumber, int engaged)
        {
            // Axis 2 engaged 1 gives "a2e1 a2e ". An axis outside 1 to 3, or a negative value,
            // gives only the query form with that number, so axis 4 gives "a4e ".
            if (axisnumber >= 1 && axisnumber <= 3 && engaged >= 0)
                return string.Format("a{0}e{1} a{0}e ", axisnumber, engaged);
            else
                return string.Format("a{0}e ", axisnumber);
        }
        public void MX3SetAxisEngaged(int axisnumber, int engaged)
        {
            SendCommandIfOpen(MX3SetAxisEngagedCommand(axisnumber, engaged));
        }

        public string MX3SetAxisDirectionCommand(int axisnumber, int direction)
        {
            if (axisnumber >= 1 && axisnumber <= 3 && direction >= 0)
                return string.Format("a{0}d{1} a{0}d ", axisnumber, direction);
            else
                return string.Format("a{0}d ", axisnumber);
        }
        public void MX3SetAxisDirection(int axisnumber, int direction)
        {
            SendCommandIfOpen(MX3SetAxisDirectionCommand(axisnumber, direction));
        }


        public string MX3SetAxisSpeedCommand(int axisnumber, float speed)
        {
            // speed is formatted with the invariant culture, so the decimal separator is always a
            // period in the command.
            if (axisnumber >= 1 && axisnumber <= 3 && speed >= 0.0)
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, "a{0}s{1} a{0}s ", axisnumber, speed);
            else
                return string.Format("a{0}s ", axisnumber);
        }
        public void MX3SetAxisSpeed(int axisnumber, float speed)
        {
            SendCommandIfOpen(MX3SetAxisSpeedCommand(axisnumber, speed));
        }

        public string MX3SetAxisLeadInOutCommand(int axisnumber, int leadinout)
        {
            // Lead-in and both ramp builders follow the same pattern: axis 1 with value 10 gives
            // "a1l10 a1l ", and a negative value only queries.
            if (axisnumber >= 1 && axisnumber <= 3 && leadinout >= 0)
                return string.Format("a{0}l{1} a{0}l ", axisnumber, leadinout);
            else
                return string.Format("a{0}l ", axisnumber);
        }
        public void MX3SetAxisLeadInOut(int axisnumber, int leadinout)
        {
            SendCommandIfOpen(MX3SetAxisLeadInOutCommand(axisnumber, leadinout));
        }

        public string MX3SetAxisRampInCommand(int axisnumber, int rampin)
        {
            if (axisnumber >= 1 && axisnumber <= 3 && rampin >= 0)
                return string.Format("a{0}i{1} a{0}i ", axisnumber, rampin);
            else
                return string.Format("a{0}i ", axisnumber);
        }
        public void MX3SetAxisRampIn(int axisnumber, int rampin)
        {
            SendCommandIfOpen(MX3SetAxisRampInCommand(axisnumber, rampin));
        }


        public string MX3SetAxisRampOutCommand(int axisnumber, int rampout)
        {
            if (axisnumber >= 1 && axisnumber <= 3 && rampout >= 0)
                return string.Format("a{0}o{1} a{0}o ", axisnumber, rampout);
            else
                return string.Format("a{0}o ", axisnumber);
        }
        public void MX3SetAxisRampOut(int axisnumber, int rampout)
        {
            SendCommandIfOpen(MX3SetAxisRampOutCommand(axisnumber, rampout));
        }


        public void MX3Refresh()
        {
            // Same keys as the MX3 query, with "w0" writing 0 first. It has no trailing "ed " or
            // "ee ", so it never sets queryAllCompleted or raises OnQueryAllCompleted.
            SendCommandIfOpen("v m w0 w i r s x d cf cx a1e a1d a1s a1l a1i a1o a1r a2e a2d a2s a2l a2i a2o a2r a3e a3d a3s a3l a3i a3o a3r ");
        }


        public void MX3Load(ValreNix.MX3DollySettings mx3DollySettings)
        {
            // Sends one combined write: shoot-move-shoot, then interval, then shot limit, then for
            // each axis 1 to 3 engaged, direction, speed, lead-in, ramp-in and ramp-out. Shots
            // fired, external, delay start and rotary are not part of this string.
            StringBuilder sb = new StringBuilder();

            sb.Append(MX3SetShootMoveShootCommand(mx3DollySettings.MX3_ShootMoveShoot));
            sb.Append(MX3SetIntervalCommand(mx3DollySettings.MX3_Interval));
            sb.Append(MX3SetMaxShotsCommand(mx3DollySettings.MX3_MaxShots));

            for (int axis = 1; axis <= 3; axis++)
            {
                if (mx3DollySettings.Axis[axis - 1].Engaged)
                    sb.Append(MX3SetAxisEngagedCommand(axis, 1));
                else
                    sb.Append(MX3SetAxisEngagedCommand(axis, 0));

                if (mx3DollySettings.Axis[axis - 1].Direction)
                    sb.Append(MX3SetAxisDirectionCommand(axis, 1));
                else
                    sb.Append(MX3SetAxisDirectionCommand(axis, 0));

                // Speed is narrowed to float, and the other values are cast to int, before
                // formatting.
                sb.Append(MX3SetAxisSpeedCommand(axis, (float)mx3DollySettings.Axis[axis - 1].Speed));

                sb.Append(MX3SetAxisLeadInOutCommand(axis, (int)mx3DollySettings.Axis[axis - 1].LeadInOut));
                sb.Append(MX3SetAxisRampInCommand(axis, (int)mx3DollySettings.Axis[axis - 1].RampIn));
                sb.Append(MX3SetAxisRampOutCommand(axis, (int)mx3DollySettings.Axis[axis - 1].RampOut));
            }

            string s = sb.ToString();
            SendCommandIfOpen(s);
        }

		/// <summary>
		/// Copies each character into an array of the same length, so Write(chars, 0, s.Length)
		/// covers the whole string and goes through the port's ASCII encoding.
		/// </summary>
		private static char[] String2Char(string s1)
        {
            char[] ch = new char[s1.Length];
            for (int i = 0; i < s1.Length; i++)
                ch[i] = (char)s1[i];
            return ch;
        }




    }

}
