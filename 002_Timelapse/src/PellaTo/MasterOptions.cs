/*
 * Holds the choice of bulb controller, which defaults to Internal, and supplies display names for
 * the master/slave modes. Clone is a MemberwiseClone, which copies everything here because the
 * only field is an enum.
 */
using System;

namespace PellaTo {
    /// <summary>
    /// Master and slave shooting, and the external bulb controller. Saved in the options XML.
    /// </summary>
    [Serializable]
    public class MasterOptions : ICloneable {
        /// <summary>
        /// These are uint enums starting at 0, so Autonomous is 0 and Internal is 0.
        /// </summary>
        public enum MasterSlaveModes : uint { Autonomous, Master, Slave_Message, Slave_MX3, Slave_TB3, Slave_Phidget }

        public enum BulbControllers : uint { Internal, MX, TB3 }

        public BulbControllers BulbController;

        public MasterOptions() {
            Initialize();
        }

        public void Initialize() {
            BulbController = BulbControllers.Internal;
        }

        public object Clone() {
            return MemberwiseClone();
        }

        /// <summary>
        /// For a value outside the switch, the enum's own ToString is returned. An undefined number
        /// cast to MasterSlaveModes comes back as that number's digits.
        /// </summary>
        public static string MasterSlaveModeName(MasterSlaveModes mode) {
            switch (mode) {
                case MasterSlaveModes.Autonomous: return "Autonomous";
                case MasterSlaveModes.Master: return "Master";
                case MasterSlaveModes.Slave_Message: return "Slave (message)";
                case MasterSlaveModes.Slave_MX3: return "Slave (MX3)";
                case MasterSlaveModes.Slave_TB3: return "Slave (TB3)";
                case MasterSlaveModes.Slave_Phidget: return "Slave (Phidget)";
            }
            return mode.ToString();
        }
    }
}
