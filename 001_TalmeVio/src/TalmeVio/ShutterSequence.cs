/*
 * Holds a named shutter sequence as an init command sequence, an ordered list of step sequences
 * and a fini sequence, plus a required property ID and string value. Clone copies each of these
 * command sequences through its own Clone method, so the copy gets fresh sequence objects rather
 * than shared references.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace TalmeVio
{
	[Serializable()]
	public class ShutterSequence : ICloneable {		
		#region private data members

		private string name;
		private CameraCommandSequence	init;
		private CameraCommandSequence	fini;
		
		[XmlArrayItem(typeof(CameraCommandSequence))]
		private System.Collections.ArrayList steps;
		
		private uint reqdPropertyID;
		// the following handles properties that are not mapped to enums
		// e.g. iso values due to mismatch between canon documentation
		// and camera behavior (0000 vs. NA ...)
		private string reqdPropertyStrValue;
		#endregion private data members

		#region constructor

		public string ReqdPropertyStrValue
		{
			get { return this.reqdPropertyStrValue;}
			set { this.reqdPropertyStrValue = value;}
		}

		public System.Collections.ArrayList Steps
		{
			get { return this.steps;}
			set { this.steps=value;}
		}
		public CameraCommandSequence Fini
		{
			get { return this.fini;} 
			set { this.fini=value;}
		}
		public CameraCommandSequence Init
		{
			get { return this.init;} 
			set { this.init=value;}
		}
		public string Name
		{
			get { return this.name;}
			set { name=value;}
		}
		
		public uint ReqdPropertyID
		{
			get { return this.reqdPropertyID;}
			set {reqdPropertyID=value;}
		}

		/// <summary>
		/// Every new instance starts with named, empty init and fini sequences and an empty step
		/// list, so Clone on a fresh instance finds no null members.
		/// </summary>
		public ShutterSequence() : base()
		{
			name="unnamed shutter sequence";
			init=new CameraCommandSequence();
			init.Name = "initialize shutter";
			fini=new CameraCommandSequence();
			fini.Name = "finalize shutter";
			steps = new ArrayList();
			reqdPropertyID = 0;
			reqdPropertyStrValue = "";
		}

		public object Clone()
		{
			ShutterSequence clone = new ShutterSequence();
			clone.name = System.String.Copy(this.name);
			clone.init = (CameraCommandSequence)this.init.Clone();
			clone.fini = (CameraCommandSequence)this.fini.Clone();

			// The clone's constructor has already made an empty list, and clearing it before
			// adding copies keeps the step order and count the same as the source.
			clone.steps.Clear();
			// Each item must be a CameraCommandSequence, because any other type in the ArrayList
			// throws InvalidCastException inside the foreach.
			foreach (CameraCommandSequence step in steps)
			{
				clone.steps.Add((CameraCommandSequence)step.Clone());
			}
			clone.reqdPropertyStrValue = this.reqdPropertyStrValue;
			clone.reqdPropertyID = this.reqdPropertyID;
			return clone;
		}
		#endregion constructor

	} //  end ShutterSequence 

}
