// Stand-in for the Phidgets 2.1 .NET library: one simulated InterfaceKit 8/8/8 board, always
// attached once opened. Its outputs keep the state they are set to and raise OutputChange; an
// input set through inputs[i] raises InputChange, as a switch on the real board would. With
// PHIDGETS_SIM_INPUT_FILE set, that file is read four times a second while the board is open: the
// input numbers it holds are closed, the others open, so an input can be closed from outside.
using System;
using Phidgets.Events;

namespace Phidgets
{
    public class PhidgetException : Exception
    {
        public PhidgetException(string message) : base(message) { }
    }

    public class InterfaceKit
    {
        public const int BoardSerialNumber = 100001;

        public event AttachEventHandler Attach;
        public event DetachEventHandler Detach;
        public event InputChangeEventHandler InputChange;
        public event OutputChangeEventHandler OutputChange;

        public readonly InterfaceKitDigitalInputCollection inputs;
        public readonly InterfaceKitDigitalOutputCollection outputs;
        public readonly InterfaceKitAnalogSensorCollection sensors;

        public InterfaceKit()
        {
            inputs = new InterfaceKitDigitalInputCollection(this, 8);
            outputs = new InterfaceKitDigitalOutputCollection(this, 8);
            sensors = new InterfaceKitAnalogSensorCollection(8);
        }

        public bool Attached { get; private set; }
        public int SerialNumber { get { return Attached ? BoardSerialNumber : 0; } }
        public string Name { get { return "Phidget InterfaceKit 8/8/8"; } }
        public int Version { get { return 900; } }

        /// <summary>Opens any board.</summary>
        public void open()
        {
            open(-1);
        }

        /// <summary>Opens the board with this serial number; -1 means any.</summary>
        public void open(int serial)
        {
            // The real library's open returns at once and attaches the board later, raising Attach
            // on its own thread when a board with that serial appears. This stub attaches
            // immediately on the calling thread and throws for any serial but its own.
            if (serial != -1 && serial != BoardSerialNumber)
                throw new PhidgetException(string.Format("No InterfaceKit with serial number {0}", serial));
            Attached = true;
            if (Attach != null) Attach(this, new AttachEventArgs(this));
            string path = Environment.GetEnvironmentVariable("PHIDGETS_SIM_INPUT_FILE");
            if (!string.IsNullOrEmpty(path) && inputFilePoll == null)
                inputFilePoll = new System.Threading.Timer(delegate { ReadInputFile(path); }, null, 0, 250);
        }

        private System.Threading.Timer inputFilePoll;

        private void ReadInputFile(string path)
        {
            string text;
            try { text = System.IO.File.ReadAllText(path); }
            catch (System.IO.IOException) { return; }
            bool[] closed = new bool[inputs.Count];
            foreach (string word in text.Split(new[] { ' ', ',', '\n', '\r', '\t' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int index;
                if (int.TryParse(word, out index) && index >= 0 && index < closed.Length) closed[index] = true;
            }
            try
            {
                for (int i = 0; i < closed.Length; i++)
                    inputs[i] = closed[i];
            }
            catch (PhidgetException)
            {
                // closed meanwhile
            }
        }

        public void close()
        {
            if (!Attached) return;
            if (inputFilePoll != null) inputFilePoll.Dispose();
            inputFilePoll = null;
            Attached = false;
            if (Detach != null) Detach(this, new DetachEventArgs(this));
        }

        internal void RaiseInputChange(int index, bool value)
        {
            if (InputChange != null) InputChange(this, new InputChangeEventArgs(index, value));
        }

        internal void RaiseOutputChange(int index, bool value)
        {
            if (OutputChange != null) OutputChange(this, new OutputChangeEventArgs(index, value));
        }

        internal void CheckAttached()
        {
            if (!Attached) throw new PhidgetException("Phidget not physically attached");
        }
    }

    public class InterfaceKitDigitalInputCollection
    {
        private readonly InterfaceKit kit;
        private readonly bool[] states;

        internal InterfaceKitDigitalInputCollection(InterfaceKit kit, int count)
        {
            this.kit = kit;
            states = new bool[count];
        }

        public int Count { get { return states.Length; } }

        public bool this[int index]
        {
            get { kit.CheckAttached(); return states[index]; }
            // In the real library the digital inputs can only be read. This setter exists so the
            // stub can simulate a switch.
            set
            {
                kit.CheckAttached();
                if (states[index] == value) return;
                states[index] = value;
                kit.RaiseInputChange(index, value);
            }
        }
    }

    public class InterfaceKitDigitalOutputCollection
    {
        private readonly InterfaceKit kit;
        private readonly bool[] states;

        internal InterfaceKitDigitalOutputCollection(InterfaceKit kit, int count)
        {
            this.kit = kit;
            states = new bool[count];
        }

        public int Count { get { return states.Length; } }

        public bool this[int index]
        {
            get { kit.CheckAttached(); return states[index]; }
            set
            {
                kit.CheckAttached();
                if (states[index] == value) return;
                states[index] = value;
                kit.RaiseOutputChange(index, value);
            }
        }
    }

    public class InterfaceKitAnalogSensorCollection
    {
        private readonly int count;

        internal InterfaceKitAnalogSensorCollection(int count) { this.count = count; }

        /// <summary>
        /// Only the count is kept, while the real collection also gives each sensor's value by
        /// index.
        /// </summary>
        public int Count { get { return count; } }
    }
}

namespace Phidgets.Events
{
    public delegate void AttachEventHandler(object sender, AttachEventArgs e);
    public delegate void DetachEventHandler(object sender, DetachEventArgs e);
    public delegate void InputChangeEventHandler(object sender, InputChangeEventArgs e);
    public delegate void OutputChangeEventHandler(object sender, OutputChangeEventArgs e);

    public class AttachEventArgs : EventArgs
    {
        public AttachEventArgs(InterfaceKit device) { Device = device; }
        public InterfaceKit Device { get; private set; }
    }

    public class DetachEventArgs : EventArgs
    {
        public DetachEventArgs(InterfaceKit device) { Device = device; }
        public InterfaceKit Device { get; private set; }
    }

    public class InputChangeEventArgs : EventArgs
    {
        public InputChangeEventArgs(int index, bool value) { Index = index; Value = value; }
        public int Index { get; private set; }
        public bool Value { get; private set; }
    }

    public class OutputChangeEventArgs : EventArgs
    {
        public OutputChangeEventArgs(int index, bool value) { Index = index; Value = value; }
        public int Index { get; private set; }
        public bool Value { get; private set; }
    }
}
