/*
 * Holds the saved settings for one Phidgets InterfaceKit board and drives that board at run time.
 * The constructor creates the kit and subscribes to its attach, detach, input and output events.
 * Open connects to the board with the given serial number, or to any board when none is set. The
 * event handlers copy the board's state into fields and report it through the three string
 * delegates. Pulse raises outputs and arms a one-shot winmm timer; when it fires, TimerCallback
 * lowers the outputs recorded in the static mask and clears it. Fields marked XmlIgnore are
 * runtime state, and the remaining public properties are what XML serialization keeps.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Threading;
using Phidgets;
using GBUtility;
using Phidgets.Events;

namespace PellaTo
{
    /// <summary>
    /// XmlSerializer writes only public read/write members not marked XmlIgnore, so Enabled,
    /// SerialNumber, CaptureOutputs, MocoOutputs, the three pulse indexes, PulseOutputDuration and
    /// TriggerInputIndex are persisted.
    /// </summary>
    [Serializable]
    public class PhidgetOptions
    {
        // External
        [DllImport("Winmm.dll", EntryPoint = "timeGetTime")]
        private static extern int timeGetTime();
        /// <summary>
        /// Fills PeriodRange with the minimum and then the maximum timer period, so the struct's
        /// field order must stay as declared.
        /// </summary>
        [DllImport("winmm.dll", EntryPoint = "timeGetDevCaps")]
        private static extern uint timeGetDevCaps(out PeriodRange caps, int size);
        /// <summary>
        /// Returns the identifier of the new timer event. The handler is called back on a thread of
        /// the multimedia timer, not on the caller's thread.
        /// </summary>
        [DllImport("WinMM.dll", EntryPoint = "timeSetEvent", SetLastError = true)]
        private static extern uint timeSetEvent(int delay, int resolution, TimerEventHandler handler, ref int userData, int eventType);
        [DllImport("WinMM.dll", EntryPoint = "timeKillEvent", SetLastError = true)]
        private static extern uint timeKillEvent(uint timerId);

        /// <summary>
        /// Passed as the event type with no periodic bit, so each timer fires once and calls a
        /// function; the value asks the system to wait for a running callback when the event is
        /// killed.
        /// </summary>
        private const int TIME_KILL_SYNCHRONOUS = 0x0100;

        // Delegates
        public delegate void StringDelegate(string text);

        /// <summary>
        /// The parameter layout must match what winmm passes to a timer callback, because the
        /// runtime marshals this delegate to a native function pointer.
        /// </summary>
        public delegate void TimerEventHandler(uint timerId, uint message, ref int userData, int reserved1, int reserved2);

        // Members
        private Phidgets.InterfaceKit ifKit;

        private bool enabled;
        private bool isOpen;

        // Data Members
        [XmlIgnore]
        public bool Attached { get => attached; set => attached = value; }

        /// <summary>
        /// Set only in IfKit_Attach. IfKit_Detach updates isOpen but leaves this flag as it was.
        /// </summary>
        [XmlIgnore] bool attached;

        /// <summary>
        /// Four flags, one per output. The constructor selects only output 0.
        /// </summary>
        public bool[] CaptureOutputs { get => captureOutputs; set => captureOutputs = value; }

        [XmlIgnore] int digiInNumber;

        [XmlIgnore]
        public int DigiInNumber { get => digiInNumber; set => digiInNumber = value; }

        [XmlIgnore]
        public bool[] DigiInArray { get => digiInArray; set => digiInArray = value; }

        [XmlIgnore]
        public bool[] DigiOutArray { get => digiOutArray; set => digiOutArray = value; }

        [XmlIgnore] int digiOutNumber;
        [XmlIgnore]
        public int DigiOutNumber { get => digiOutNumber; set => digiOutNumber = value; }

        /// <summary>
        /// Holds the identifier returned by the most recent timeSetEvent call, and each pulse
        /// overwrites it.
        /// </summary>
        [XmlIgnore] uint fastTimer;
        /// <summary>
        /// The delegate handed to timeSetEvent is made once and kept in a field so the garbage
        /// collector cannot reclaim it while a native timer, a pulse's still pending included,
        /// holds a pointer to it.
        /// </summary>
        TimerEventHandler timerEventHandler;
        /// <summary>
        /// This is a bitmask of the outputs driven high by pulses not yet ended. It is static, so
        /// all instances and all pulses share one mask; each new pulse adds its outputs to it.
        /// </summary>
        static int myData=0;

        public bool[] MocoOutputs { get => mocoOutputs; set => mocoOutputs = value; }
        public int PulseCaptureOutputIndex { get => pulseCaptureOutputIndex; set => pulseCaptureOutputIndex = value; }
        public int PulseMocoOutputIndex { get => pulseMocoOutputIndex; set => pulseMocoOutputIndex = value; }
        public int PulseOutputDuration { get => pulseOutputDuration; set => pulseOutputDuration = value; }

        public bool Enabled { get => enabled; set => enabled = value; }

        [XmlIgnore]
        public Phidgets.InterfaceKit IfKit { get => ifKit; set => ifKit = value; }

        [XmlIgnore]
        public bool IsOpen { get => isOpen; set => isOpen = value; }

        [XmlIgnore] string name;
        [XmlIgnore]
        public string Name { get => name; set => name = value; }

        [XmlIgnore] int sensorInNumber;
        [XmlIgnore]
        public int SensorInNumber { get => sensorInNumber; set => sensorInNumber = value; }

        public string SerialNumber { get => serialNumber; set => serialNumber = value; }

        [XmlIgnore] int serial;

        [XmlIgnore]
        public int Serial { get => serial; set => serial = value; }

        public int TriggerInputIndex { get => triggerInputIndex; set => triggerInputIndex = value; }

        [XmlIgnore] string version;
        [XmlIgnore]
        public string Version { get => version; set => version = value; }

        /// <summary>
        /// Two uints in declaration order, the layout that timeGetDevCaps writes into.
        /// </summary>
        struct PeriodRange
        {
            public uint minimum;
            public uint maximum;

            public PeriodRange(uint min, uint max)
            {
                minimum = min;
                maximum = max;
            }
        }

        public void Initialize() { }
        /// <summary>
        /// Has 16 entries, so IfKit_InputChange can store indices 0 to 15.
        /// </summary>
        private bool[] digiInArray = new bool[16];
        private bool[] digiOutArray = new bool[16];
        private bool[] mocoOutputs = new bool[4];
        private bool[] captureOutputs = new bool[4];
        private string serialNumber;
        private int pulseOutputDuration;
        private int pulseMocoOutputIndex;
        private int pulseCaptureOutputIndex;
        private int triggerInputIndex;

        /// <summary>
        /// Each delegate receives short text: the serial number followed by Connected or
        /// Disconnected, or the index of the changed input or output.
        /// </summary>
        [XmlIgnore] public StringDelegate OnConnectionChanged=null;
        [XmlIgnore] public StringDelegate OnInputChanged=null;
        [XmlIgnore] public StringDelegate OnOutputChanged=null;

        /// <summary>
        /// XmlSerializer calls this constructor before setting properties. Values missing from the
        /// XML keep these defaults, and each deserialized object creates and subscribes its own
        /// InterfaceKit.
        /// </summary>
        public PhidgetOptions()
        {
            enabled = false;
            serialNumber = "";
            isOpen = false;
            // timeSetEvent takes its delay in milliseconds, so a pulse lasts about 100 ms by
            // default.
            pulseOutputDuration = 100;
            serial = 0;
            name = "";
            version = "";
            digiInNumber = 0;
            digiOutNumber = 0;
            mocoOutputs[0] = true;
            mocoOutputs[1] = false;
            mocoOutputs[2] = false;
            mocoOutputs[3] = false;
            captureOutputs[0] = true;
            captureOutputs[1] = false;
            captureOutputs[2] = false;
            captureOutputs[3] = false;
            sensorInNumber = 0;
            pulseMocoOutputIndex = 0;
            pulseCaptureOutputIndex = 0;
            triggerInputIndex = 0;
            for (int i = 0; i < 16; i++)
            {
                digiInArray[i] = false;
                digiOutArray[i] = false;
            }

            // Initialise the Phidget InterfaceKit
            IfKit = new Phidgets.InterfaceKit();
            // The handlers are wired before Open can be called, so the Attach event that follows a
            // connection is received.
            IfKit.Attach += new AttachEventHandler(IfKit_Attach);
            IfKit.Detach += new DetachEventHandler(IfKit_Detach);
            IfKit.InputChange += new InputChangeEventHandler(IfKit_InputChange);
            IfKit.OutputChange += new OutputChangeEventHandler(IfKit_OutputChange);
        }

        /// <summary>
        /// Open does not set isOpen. That flag becomes true only when IfKit_Attach runs. A
        /// non-numeric serial number makes int.Parse throw FormatException, which escapes this
        /// method; Pulse catches it and returns its message.
        /// </summary>
        public void Open()
        {
            int serialNum;

            if (isOpen == false)
            {
                try
                {
                    if (serialNumber != null && serialNumber.Length > 0)
                    {
                        serialNum = int.Parse(serialNumber);
                        ifKit.open(serialNum);
                    }
                    else
                        ifKit.open();
                }
                catch (Phidgets.PhidgetException)
                {
                    // When the library refuses the open, the kit is closed and isOpen is reset so
                    // that a later call can retry.
                    Close();
                }
            }
        }

        /// <summary>
        /// Any exception from close is discarded, and isOpen is cleared whatever happens.
        /// </summary>
        public void Close()
        {
            try
            {
                if (ifKit != null)
                {
                    ifKit.close();
                }
            }
            catch
            {
            }
            isOpen = false;
        }

        /// <summary>
        /// The local ifKit hides the field and refers to the board that raised the event. Setting
        /// isOpen here is what lets Pulse go past its open step.
        /// </summary>
        private void IfKit_Attach(object sender, AttachEventArgs e)
        {
            Phidgets.InterfaceKit ifKit = (Phidgets.InterfaceKit)sender;
            serial = ifKit.SerialNumber;
            isOpen = ifKit.Attached;
            attached = ifKit.Attached;
            name = ifKit.Name;
            version = ifKit.Version.ToString();
            digiInNumber = ifKit.inputs.Count;
            digiOutNumber = ifKit.outputs.Count;
            sensorInNumber = ifKit.sensors.Count;

            if (OnConnectionChanged != null) OnConnectionChanged($"{serial} Connected");
        }

        private void IfKit_Detach(object sender, DetachEventArgs e)
        {
            Phidgets.InterfaceKit ifKit = (Phidgets.InterfaceKit)sender;
            // serial keeps the value from the last attach, so the message names the board that was
            // connected.
            isOpen = ifKit.Attached;

            if (OnConnectionChanged != null) OnConnectionChanged($"{serial} Disconnected");
        }

        private void IfKit_InputChange(object sender, InputChangeEventArgs e)
        {
            // The board's index is used directly as the array position.
            DigiInArray[e.Index] = e.Value;
            if (OnInputChanged != null) OnInputChanged($"{e.Index}");
        }

        private void IfKit_OutputChange(object sender, OutputChangeEventArgs e)
        {
            DigiOutArray[e.Index] = e.Value;
            if (OnOutputChanged != null) OnOutputChanged($"{e.Index}");
        }

        /// <summary>
        /// The method returns null when disabled, when it only opens the board, and when the inner
        /// block fails, because the inner catch discards those errors. Only errors from Open, such
        /// as a bad serial number, come back as text. For example, with output 2 and a duration of
        /// 100, output 2 goes high and drops about 100 ms later.
        /// </summary>
        public string Pulse(int outputIndex)
        {
            string errorMessage = null;
            if (enabled)
            {
                try
                {
                    if (isOpen == false)
                        Open();
                    else
                    {
                        if (isOpen == true)
                        {
                            try
                            {
                                // The mask records which outputs to lower, those of a pulse still
                                // pending included. For example, output 2 adds 1 << 2 = 4.
                                myData |= 1 << outputIndex;

                                ifKit.outputs[outputIndex] = true;

                                // Set the fast timer
                                if (timerEventHandler == null)
                                    timerEventHandler = new TimerEventHandler(TimerCallback);
                                // Every call arms a new timer. If output 0 is pulsed at 0 ms and
                                // output 1 at 60 ms, the first timer, at 100 ms, lowers both
                                // outputs and clears the mask. The second timer, at 160 ms, then
                                // finds the mask empty.
                                fastTimer = timeSetEvent(pulseOutputDuration, 1, timerEventHandler, ref myData, TIME_KILL_SYNCHRONOUS);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                catch (Exception myEx)
                {
                    errorMessage = string.Copy(myEx.Message);
                }
            }

            return errorMessage;
        }

        /// <summary>
        /// Reads the first four entries only. An entry takes effect only if the board reported more
        /// than i outputs; with DigiOutNumber 2, entries 2 and 3 are ignored.
        /// </summary>
        public string Pulse(bool[] outputs)
        {
            string errorMessage = null;
            if (enabled)
            {
                try
                {
                    if (isOpen == false)
                        Open();
                    else
                    {
                        if (isOpen == true)
                        {
                            try
                            {
                                for(int i=0; i<4; i++)
                                {
                                    if (outputs[i] && DigiOutNumber >= i + 1)
                                    {
                                        myData |= 1 << i;
                                        ifKit.outputs[i] = true;
                                    }
                                }

                                // Set the fast timer
                                if (timerEventHandler == null)
                                    timerEventHandler = new TimerEventHandler(TimerCallback);
                                // The timer is armed even when no entry was selected. In that case
                                // the callback finds an empty mask and only clears it.
                                fastTimer = timeSetEvent(pulseOutputDuration, 1, timerEventHandler, ref myData, TIME_KILL_SYNCHRONOUS);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                catch (Exception myEx)
                {
                    errorMessage = string.Copy(myEx.Message);
                }
            }

            return errorMessage;
        }

        /// <summary>
        /// Checks neither Enabled nor the open state and leaves the mask alone, so a pending pulse
        /// timer still lowers this output if its bit is set.
        /// </summary>
        public void SwitchOutput(int outputIndex, bool state)
        {
            ifKit.outputs[outputIndex]= state;
        }

        /// <summary>
        /// Runs on the multimedia timer's thread. Outputs are chosen from the static mask rather
        /// than from userData.
        /// </summary>
        private void TimerCallback(uint timerId, uint message, ref int userData, int reserved1, int reserved2)
        {
            // Kill the fast timer
            timeKillEvent(timerId);

            // GO LOW
            try
            {
                for (int i=0; i<4; i++)
                {
                    // For example, a mask of 5 lowers outputs 0 and 2 and leaves outputs 1 and 3
                    // as they are.
                    if (myData > 0)
                    {
                        if ((myData & (1 << i)) > 0)
                            ifKit.outputs[i] = false;
                    }
                }
                // Clearing the mask after the loop stops a later timer from lowering outputs again
                // before a new pulse sets their bits.
                myData = 0;
            }
            catch
            {
            }
        } 
    }
}
