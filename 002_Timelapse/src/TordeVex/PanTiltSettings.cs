/*
 * Holds the pan and tilt motion settings for a timelapse run and computes each step's move toward
 * a target. Saved values are plain properties. Run-time state (next step, current position and
 * velocity, previewing) carries XmlIgnore, so XML serialization skips it. DynamicPanTilt takes the
 * target, the current position and the last increment, and returns the next position and
 * increment, either split evenly over the remaining steps or eased.
 */
using System;
using System.Xml.Serialization;
using TalmeVio;

namespace TordeVex
{
    [Serializable()]
    public class PanTiltSettings : ICloneable
    {
        /// <summary>
        /// Layout version. The constructor copies it into majorVersion and minorVersion so each
        /// saved object carries its own version.
        /// </summary>
        public static int MajorVersion = 1;
        public static int MinorVersion = 0;

        public int majorVersion;
        public int minorVersion;

        //pan and tilt params
        private Boolean active;
        private Position startPosition;
        private Position endPosition;
        private Position currentPosition;
        private Position currentVelocity;

        private int stepNext;

        [XmlIgnore()]
        public int StepNext
        {
            get { return stepNext; }
            set { stepNext = value; }
        }


        private int stepCount;

        public int StepCount
        {
            get { return stepCount; }
            set { stepCount = value; }
        }

        private bool easeInOut;

        public bool EaseInOut
        {
            get { return easeInOut; }
            set { easeInOut = value; }
        }

        private int easeInOutSteps;

        public int EaseInOutSteps
        {
            get { return easeInOutSteps; }
            set { easeInOutSteps = value; }
        }

        private double previewFPS;

        public double PreviewFPS
        {
            get { return previewFPS; }
            set { previewFPS = value; }
        }


        private bool previewing;

        [XmlIgnore()]
        public bool Previewing
        {
            get { return previewing; }
            set { previewing = value; }
        }

 
       [XmlIgnore()]
        public Position CurrentVelocity
        {
            get { return currentVelocity; }
            set { currentVelocity = value; }
        }


        [XmlIgnore()]
        public Position CurrentPosition
        {
            get { return currentPosition; }
            set { currentPosition = value; }
        }

        public Position StartPosition
        {
            get { return startPosition; }
            set { startPosition = value; }
        }

        public Position EndPosition
        {
            get { return endPosition; }
            set { endPosition = value; }
        }

        public Boolean Active
        {
            get { return active; }
            set { active = value; }
        }

   
        public PanTiltSettings()
        {
            majorVersion = PanTiltSettings.MajorVersion;
            minorVersion = PanTiltSettings.MinorVersion;

            active = false;
            startPosition = new Position();
            endPosition = new Position();
            currentVelocity = new Position();
            currentPosition = new Position();
            stepCount = 360;
            easeInOut = true;
            easeInOutSteps = 30;
            previewFPS = 4.0;
            previewing = false;

            ResetStepNext();

        }

        /// <summary>
        /// MemberwiseClone copies shallowly, so the clone shares this instance's Position objects;
        /// changing one through either object affects both.
        /// </summary>
        public object Clone()
        {
            PanTiltSettings newObject = new PanTiltSettings();
            newObject = (PanTiltSettings) this.MemberwiseClone();
            return newObject;
        }

        public void ResetStepNext()
        {
            stepNext = 0;
        }

        /// <summary>
        /// Reads the easeInOut and easeInOutSteps fields, but uses the stepCount parameter, not the
        /// property of the same name.
        /// </summary>
        public void DynamicPanTilt(Position tlPosition, Position startPosition, Position velocity, int currStep, int stepCount, out Position tlPositionNew, out Position tlPositionDelta)
        {
            tlPositionNew = (Position) startPosition.Clone(); // return the new position to move to
            tlPositionDelta = new Position(0, 0); // the increment applied at each step

            Position spanPosition = new Position(tlPosition.Pan - startPosition.Pan, tlPosition.Tilt - startPosition.Tilt);

            int stepsLeft = stepCount - currStep;

            double panIncrement = 0.0;
            double tiltIncrement = 0.0;

            // With no steps left, the result is the target itself with a zero delta.
            if (stepsLeft > 0)
            {
                if (!easeInOut)
                {
                    // Even split over stepsLeft + 1 moves: a pan span of 100 with 9 steps left
                    // gives 100 / 10 = 10.
                    panIncrement = spanPosition.Pan/(stepsLeft + 1);
                    tiltIncrement = spanPosition.Tilt/(stepsLeft + 1);

                    tlPositionDelta = new Position(panIncrement, tiltIncrement);

                    tlPositionNew = new Position(
                        startPosition.Pan + panIncrement, startPosition.Tilt + tiltIncrement);
                }
                else // we are easing in and out
                {
                    tlPositionNew = (Position) tlPosition.Clone();
                    tlPositionDelta = new Position(0, 0);

                    double panMax, tiltMax;

                    // A linear ramp covers about half its steps' worth of peak distance, hence the
                    // divisor. Span 1000, 99 steps left and a 30-step ramp give a peak of 1000 /
                    // 85 ≈ 11.76.
                    if (stepsLeft >= easeInOutSteps)
                    {
                        panMax = spanPosition.Pan/(stepsLeft + 1 - easeInOutSteps/2.0);
                        tiltMax = spanPosition.Tilt/(stepsLeft + 1 - easeInOutSteps/2.0);
                    }
                    else
                    {
                        // Too few steps for a full ramp, so the peak is twice the span over the
                        // shorter length. Span 20, 9 steps left and a 30-step ramp give 40 / 10 =
                        // 4.
                        panMax = spanPosition.Pan*2.0/Math.Min(easeInOutSteps, stepsLeft + 1);
                        tiltMax = spanPosition.Tilt*2.0/Math.Min(easeInOutSteps, stepsLeft + 1);
                    }

                    // Per-step speed change, signed like the span: 11.76 / 30 ≈ 0.39 in the first
                    // example.
                    double panAccel = panMax/Math.Min(easeInOutSteps, stepsLeft);
                    double tiltAccel = tiltMax/Math.Min(easeInOutSteps, stepsLeft);

                    // The increment is the previous velocity plus one acceleration step, capped at
                    // the peak. Min is used for a positive span, Max for a negative or zero one.
                    // From rest, the first example moves 0.39.
                    if (panAccel > 0)
                    {
                        panIncrement = Math.Min(panMax, velocity.Pan + panAccel);
                    }
                    else
                    {
                        panIncrement = Math.Max(panMax, velocity.Pan + panAccel);
                    }
                    if (tiltAccel > 0)
                    {
                        tiltIncrement = Math.Min(tiltMax, velocity.Tilt + tiltAccel);
                    }
                    else
                    {
                        tiltIncrement = Math.Max(tiltMax, velocity.Tilt + tiltAccel);
                    }

                    tlPositionDelta = new Position(panIncrement, tiltIncrement);
                    tlPositionNew = new Position(
                        startPosition.Pan + panIncrement, startPosition.Tilt + tiltIncrement);
                }
            }
            else
            {
                tlPositionNew = (Position) tlPosition.Clone();
                tlPositionDelta = new Position(0, 0);
            }
        } // end of DynamicPanTilt
    } // end of class
} // end of namespace
