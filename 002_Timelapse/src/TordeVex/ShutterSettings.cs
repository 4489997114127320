/*
 * Holds lists of string values for exposure compensation, white balance and HDR shutter
 * bracketing, together with a camera command sequence built from each list. Every sequence has the
 * same shape: Init drops an anchor on the property's current value, Steps holds one command per
 * list value, and Fini sets the property back relative to that anchor. The public fields and
 * XmlArrayItem attributes let XmlSerializer save and load the lists. RebuildSequences must be
 * called after the lists or HDR numbers change, because the sequences are not refreshed on their
 * own.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

using TalmeVio;
using SOLDAFEN;

namespace TordeVex
{
	[Serializable]
	public class ShutterSettings : ICloneable
	{
		/// <summary>
		/// Instance fields copy the static version numbers when the object is built, and a
		/// deserialized file can then overwrite them with its own values.
		/// </summary>
		public int majorVersion;
		public int minorVersion;

		public static int MajorVersion = 1;
		public static int MinorVersion = 0;

		[XmlArrayItem( typeof( System.String ) )]
		public ArrayList exposures;
		public ShutterSequence exposureBracketing;

		[XmlArrayItem( typeof( System.String ) )]
		public ArrayList whitebalances;
		public ShutterSequence whitebalanceBracketing;

		/// <summary>
		/// hdrCount and hdrFStops are the inputs RebuildSequences uses to compute tvSettings.
		/// </summary>
		public int hdrCount;
		public int hdrFStops;

		[XmlArrayItem( typeof( System.String ) )]
		public ArrayList tvSettings;
		public ShutterSequence hdrBracketing;

		public ShutterSettings()
		{
			majorVersion = MajorVersion;
			minorVersion = MinorVersion;
			exposures = new ArrayList();
			whitebalances = new ArrayList();
			hdrCount = 5;
			hdrFStops = 2;
			tvSettings = new ArrayList();

			// The lists are still empty at this point, so the exposure and white balance sequences
			// start with no steps.
			RebuildSequences();
		}

		public object Clone()
		{
			// The constructor builds fresh sequences, and the code below then replaces them with
			// clones of this instance's sequences. The lists are copied entry by entry, so the
			// clone does not share ArrayList instances with the original.
			ShutterSettings ss = new ShutterSettings();
			
			ss.exposures = new ArrayList();
			foreach( string s in exposures )
				ss.exposures.Add( s );
			ss.exposureBracketing = (ShutterSequence)exposureBracketing.Clone();

			ss.whitebalances = new ArrayList();
			foreach( string s in whitebalances )
				ss.whitebalances.Add( s );
			ss.whitebalanceBracketing = (ShutterSequence)whitebalanceBracketing.Clone();

			ss.hdrCount = hdrCount;
			ss.hdrFStops = hdrFStops;
			ss.tvSettings = new ArrayList();
			foreach( string s in tvSettings )
				ss.tvSettings.Add( s );
			ss.hdrBracketing = (ShutterSequence)hdrBracketing.Clone();

			return ss;
		}

		/// <summary>
		/// Clears steps first, so a rebuild replaces the old steps instead of adding to them. Steps
		/// are named "step 1", "step 2", and so on in list order. Each value is set as an absolute
		/// property value, and a non-string entry throws InvalidCastException in the foreach.
		/// </summary>
		private void makeBracketingSequence( ArrayList values, ArrayList steps, uint propertyId )
		{
			int stepCount = 1;
			steps.Clear();
			
			foreach( string value in values )
			{
				CameraCommandSequence step = new CameraCommandSequence();
				step.Name = string.Format( "step {0}", stepCount );
				CameraCommand.Verb verb = CameraCommand.Verb.SetProperty;
				step.Seqn.Add( new CameraCommand( verb, EDSDK.RawPropertyID(propertyId), value ));
				steps.Add( step );
				stepCount++;
			}
		}

		/// <summary>
		/// Same as makeBracketingSequence except that each value is applied relative to the anchor
		/// dropped in Init, not as an absolute setting.
		/// </summary>
		private void makeBracketingSequence2( ArrayList values, ArrayList steps, uint propertyId )
		{
			int stepCount = 1;
			steps.Clear();
			
			foreach( string value in values )
			{
				CameraCommandSequence step = new CameraCommandSequence();
				step.Name = string.Format( "step {0}", stepCount );
				CameraCommand.Verb verb = CameraCommand.Verb.SetRelativeToAnchor;
				step.Seqn.Add( new CameraCommand( verb, EDSDK.RawPropertyID(propertyId), value ));
				steps.Add( step );
				stepCount++;
			}
		}

		public void RebuildSequences()
		{
			//================================ ExpComp
			// create an ExpComp bracketing sequence that is no exposure change

			exposureBracketing = new ShutterSequence();
			exposureBracketing.Name = "ExpComp bracketing";

			// save ExpComp & turn off
			exposureBracketing.Init.Name = "save ExpComp setting";
			exposureBracketing.Init.Seqn.Add( new CameraCommand( CameraCommand.Verb.DropAnchor, EDSDK.RawPropertyID( EDSDK.kEdsPropID_ExposureCompensation ), "" ) );
			makeBracketingSequence( exposures, exposureBracketing.Steps, EDSDK.kEdsPropID_ExposureCompensation );

			exposureBracketing.Fini.Name = "restore ExpComp setting";
			exposureBracketing.Fini.Seqn.Add( new CameraCommand( CameraCommand.Verb.SetRelativeToAnchor, EDSDK.RawPropertyID( EDSDK.kEdsPropID_ExposureCompensation ), "0" ) );
			
			//================================ white balance 
			// create an WB bracketing sequence that is no WB change

			whitebalanceBracketing = new ShutterSequence();
			whitebalanceBracketing.Name = "WB bracketing";

			// save WB & turn off
			whitebalanceBracketing.Init.Name = "save WB setting";
			whitebalanceBracketing.Init.Seqn.Add( new CameraCommand( CameraCommand.Verb.DropAnchor, EDSDK.RawPropertyID( EDSDK.kEdsPropID_WhiteBalance ), "" ) );
			makeBracketingSequence( whitebalances, whitebalanceBracketing.Steps, EDSDK.kEdsPropID_WhiteBalance );

			whitebalanceBracketing.Fini.Name = "restore WB setting";
			whitebalanceBracketing.Fini.Seqn.Add( new CameraCommand( CameraCommand.Verb.SetRelativeToAnchor, EDSDK.RawPropertyID( EDSDK.kEdsPropID_WhiteBalance ), "0" ) );
			
			//================================ HDR
			hdrBracketing = new ShutterSequence();
			hdrBracketing.ReqdPropertyID = EDSDK.kEdsPropID_AEMode;
			hdrBracketing.ReqdPropertyStrValue = "Manual";
			hdrBracketing.Name = "HDR bracketing";

			// save Tv, compute HDR Tv settings, restore current value
			hdrBracketing.Init.Name = "save Tv setting";
			hdrBracketing.Init.Seqn.Add( new CameraCommand( CameraCommand.Verb.DropAnchor, EDSDK.RawPropertyID( EDSDK.kEdsPropID_Tv ), "" ) );
			
			// tvSettings is always regenerated here, so any edits made to it directly are lost on
			// rebuild.
			tvSettings = new ArrayList();
			tvSettings.Add( "0" );

			// With hdrCount 5 and hdrFStops 2, the loop runs 5/2 = 2 times, giving ez 6 and 12 and
			// the list "0","6","-6","12","-12". An even hdrCount such as 4 still yields 5 entries
			// because the "0" step is always added. An hdrCount below 2 yields only "0".
			for( int n = 0; n < hdrCount / 2; n++ )
			{
				int ez = hdrFStops * (n+1) * 3;
				tvSettings.Add( ez.ToString() );
				tvSettings.Add( ( -ez).ToString() );
			}
						
			makeBracketingSequence2( tvSettings, hdrBracketing.Steps, EDSDK.kEdsPropID_Tv );

			hdrBracketing.Fini.Name = "restore Tv setting";
			hdrBracketing.Fini.Seqn.Add( new CameraCommand( CameraCommand.Verb.SetRelativeToAnchor, EDSDK.RawPropertyID( EDSDK.kEdsPropID_Tv ), "0" ) );
		}

	}
}
