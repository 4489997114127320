using System;
using PellaTo;

namespace TordeVex
{
    /// <summary>
    /// The master or slave role of a project, and how a master signals its slaves.
    /// </summary>
    [Serializable()]
    public class MasterSettings : ICloneable
    {
        public MasterOptions.MasterSlaveModes MasterSlaveMode;
        public bool Master_Message;
        public bool Master_PhidgetMoco;
        public bool Master_PhidgetCapture;

        public MasterSettings()
        {
            MasterSlaveMode = MasterOptions.MasterSlaveModes.Autonomous;
            Master_Message = false;
            Master_PhidgetMoco = false;
            Master_PhidgetCapture = false;
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
