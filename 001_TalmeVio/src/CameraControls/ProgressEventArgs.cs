/*
 * Event data that holds a whole-number percentage of work done, set by the constructor and
 * readable or changeable through PercentComplete.
 */
using System;

namespace CameraControls
{
	///<summary>Carries the percentage of work completed.</summary>
	public class ProgressEventArgs : System.EventArgs
	{
		private int _PercentComplete;
				
		public ProgressEventArgs(int PercentComplete) : base()
		{
			this.PercentComplete = PercentComplete;
		}
		public int PercentComplete {
			get { return _PercentComplete; }
			set { _PercentComplete = value; }
		}
		public override string ToString()
		{
			// A value of 40 prints as "EvProgress: 40"; any int is accepted.
			return string.Format("EvProgress: {0}", _PercentComplete);
		}
	}
}
