using System;

namespace TordeVex
{
    /// <summary>
    /// The dolly plan of a project: step the MX2 dolly each frame by a distance, up to a number of
    /// steps and a travel limit.
    /// </summary>
    [Serializable()]
    public class MX2DollySettings : ICloneable
    {
        public bool Active;
        public int StepCountLimit;
        public double StepDistance;
        public double TravelLimit;

        public MX2DollySettings()
        {
            Active = false;
            StepCountLimit = 100;
            StepDistance = 1.0;
            TravelLimit = 100.0;
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
