/*
 * Holds a project's camera connection and initialization settings, which are written to and read
 * from XML, alongside runtime state marked XmlIgnore that is never stored. Two groups of flags act
 * as radio choices: connect any camera, only a model, or only by name; and take settings from a
 * list, from the last session, or not at all. Setting one flag true through its property clears
 * the other two in its group. For each connected camera, CurrentSpecAdd records an InitSpec
 * holding the commands that restore its settings. SpecToString turns such a list into readable
 * text, and Clone copies the whole setup.
 */
using System;
using System.Text;
using System.Collections;
using System.Xml.Serialization;
using TalmeVio;

namespace TordeVex
{
	[ Serializable() ]
	public class SetupSettings: System.ICloneable
	{

		// class for initial settings of a camera
		public class InitSpec : System.ICloneable
		{
			public TalmeVio.CameraModel.EOSModel model;
			public string name;
			[ XmlArrayItem( typeof( TalmeVio.CameraCommand ) ) ]
			public ArrayList settingsList;

			/// <summary>
			/// EOS_NOT_FOUND marks the model as unknown until a caller or the XML reader sets it.
			/// </summary>
			public InitSpec()
			{
				model = TalmeVio.CameraModel.EOSModel.EOS_NOT_FOUND;
				name = "not named";
				settingsList = new ArrayList();
			}
			/// <summary>
			/// Deep copy: every command is cloned, so editing the copy's list leaves this spec
			/// untouched. Any list element that is not a CameraCommand throws InvalidCastException
			/// in the loop.
			/// </summary>
			public object Clone()
			{
			    InitSpec spec = new InitSpec();
				spec.model = this.model;
				spec.name = string.Copy( this.name );
				spec.settingsList = new ArrayList();
				foreach ( CameraCommand c in settingsList )
				{
					spec.settingsList.Add( c.Clone() ); 
				}
				return spec;
			}
		}


		/// <summary>
		/// These instance fields are serialized with the setup, while the static pair below is not.
		/// The constructor stamps the static values here, so every new setup carries the current
		/// version.
		/// </summary>
		public int majorVersion;
		public int minorVersion;

		// version for this compilation of software
		// Must change whenever new setup is not compatible with older
		// "serialized" setups
		public static int MajorVersion = 1;
		public static int MinorVersion = 0;

		// description of setup
		private string description;

		// connect to camera
		private bool connectAutomatic;

		// autostart engage
		private bool autoEngageCameras;

		// matching conditions to connect
		private bool autoBeginProgram;
		private bool autoExitOnProgramEnd;
		private	bool connectAnyCamera;
		private bool connectOnlyModel;
		private bool connectOnlyName;
		private int numberOfCameras;
		private string connectModelName;
		private ArrayList  connectCameraNameList;

		// where to get camera settings
		private bool fromList;
		private bool fromLastSession;
		private bool dontInitialize;

		// set from file in list
		[ XmlArrayItem( typeof( InitSpec ) ) ]
		public ArrayList savedSpec;

		// set in camera initialization
		[ XmlIgnore() ]
		public ArrayList currentSpec;

		// read but not written to file
		[ XmlIgnore() ]
		private string currentModelName;

		// for camera initialization
		[ XmlIgnore() ]
		private ArrayList currentCameraNameList;

		// for no initialization file
		[ XmlIgnore() ]
		public ArrayList defaultCameraSettings; 

		// allows only one camera when false, multiple when true
		[ XmlIgnore() ]
		public	bool allowMultipleCameras;


		// end of class variables, start of constructor and properties

		public SetupSettings()
		{
			majorVersion = MajorVersion;
			minorVersion = MinorVersion;

			description = "Describe this project";
			connectAutomatic = true;
			autoEngageCameras = true;
            autoBeginProgram = false;
            autoExitOnProgramEnd = false;
            // The property is used rather than the field so that its setter also clears
            // connectOnlyModel and connectOnlyName.
            ConnectAnyCamera = true;
            numberOfCameras = 1;
            connectModelName = "not set";
            connectCameraNameList = new ArrayList();
            // Also goes through the property, which clears fromList and dontInitialize.
            FromLastSession = true;
			savedSpec = new ArrayList();
            currentSpec = new ArrayList();
            currentModelName = "no current model";
			currentCameraNameList = new ArrayList();
			defaultCameraSettings = new ArrayList();
			// When no initialization file exists, the default is a single command that sets the
			// "SaveTo" property to "Computer".
			defaultCameraSettings.Add( new TalmeVio.CameraCommand(
				TalmeVio.CameraCommand.Verb.SetProperty, 
				"SaveTo", 
				"Computer" ) );
			allowMultipleCameras = false;
		}
		public object Clone()
		{
			// The constructor gives the copy fresh, empty name lists, so the loops below append
			// into them rather than into lists shared with this object.
			SetupSettings setup = new SetupSettings();

			// basic
			setup.majorVersion = this.majorVersion;
			setup.minorVersion = this.minorVersion;
			setup.description = string.Copy( this.description ); 
			setup.connectAutomatic = this.connectAutomatic ;
			setup.autoEngageCameras = this.autoEngageCameras;
			setup.autoBeginProgram = this.autoBeginProgram;
			setup.autoExitOnProgramEnd = this.autoExitOnProgramEnd;
			setup.connectAnyCamera = this.connectAnyCamera;
			setup.connectOnlyModel = this.connectOnlyModel;
			setup.connectOnlyName = this.connectOnlyName;
			setup.numberOfCameras = this.numberOfCameras;
			setup.connectModelName = string.Copy( this.connectModelName ); 

			// make a copy
			foreach ( string s in connectCameraNameList )
			{
				setup.connectCameraNameList.Add( string.Copy( s ) ); 
			}


			// where to get the connection data from
			setup.fromList = this.fromList;
			setup.fromLastSession = this.fromLastSession;
			setup.dontInitialize = this.dontInitialize;

			// set from file in list
			setup.savedSpec = (ArrayList)this.savedSpec.Clone();

			// set in camera initialization
			setup.currentSpec = (ArrayList)this.currentSpec.Clone();

			// read but not written to file
			setup.currentModelName =  string.Copy( this.currentModelName ); 

			// read but not written
			foreach ( string s in this.currentCameraNameList )
			{
				setup.currentCameraNameList.Add( string.Copy( s ) ); 
			}


			// for no initialization file
			setup.defaultCameraSettings = (ArrayList)this.defaultCameraSettings.Clone();

			// allows only one camera when false, multiple when true
			setup.allowMultipleCameras = this.allowMultipleCameras;

			// done by return
			return setup;
		}

		/// <summary>
		/// Assigns a new list rather than clearing the old one, so a clone taken earlier keeps its
		/// entries. Call this before adding cameras with CurrentSpecAdd.
		/// </summary>
		public void InitializeCurrentSpec()
		{
			currentSpec = new ArrayList();
		}

		/// <summary>
		/// Adds the camera's current settings, as the commands that restore them, for its model.
		/// </summary>
		public void CurrentSpecAdd( CameraControl2.CameraController camera )
		{
			// BuildCommands fills spec.settingsList in place. currentModelName is overwritten on
			// each call, so with two cameras it ends up holding the second camera's model name.
			InitSpec spec = new InitSpec();
			spec.model = camera.cameraModel.eosModel;
			spec.name = camera.GetName();
			camera.cameraModel.modelProfile.BuildCommands( spec.settingsList );
			currentSpec.Add( spec );
			currentModelName = camera.cameraModel.ModelName;
		}


		// properties are public access to private class data
		public bool AutoBeginProgram
		{
			get{ return autoBeginProgram; }
			set{ autoBeginProgram = value; }
		}
		public bool AutoExitOnProgramEnd
		{
			get{ return autoExitOnProgramEnd; }
			set{ autoExitOnProgramEnd = value; }
		}
		public bool AutoEngageCameras
		{
			get{ return autoEngageCameras; }
			set{ autoEngageCameras = value; }
		}
		public bool ConnectAutomatic
		{
			get{ return connectAutomatic; }
			set{ connectAutomatic = value; }
		}
		/// <summary>
		/// Setting true clears the other two connect flags. Setting false changes nothing else, so
		/// all three flags can end up false.
		/// </summary>
		public bool ConnectAnyCamera
		{
			get{ return connectAnyCamera; }
			set
			{
				connectAnyCamera = value; 
				if ( connectAnyCamera )
				{
					connectOnlyModel = false; 
					connectOnlyName = false;
				}
			}
		}
		/// <summary>
		/// Same rule as ConnectAnyCamera: true clears the any-camera and name flags.
		/// </summary>
		public bool ConnectOnlyModel
		{
			get{ return connectOnlyModel; }
			set
			{
				connectOnlyModel = value; 
				if ( connectOnlyModel )
				{
					connectAnyCamera = false; 
					connectOnlyName = false;
				}			
			}
		}
		/// <summary>
		/// True clears the any-camera and model flags.
		/// </summary>
		public bool ConnectOnlyName
		{
			get{ return connectOnlyName; }
			set
			{
				connectOnlyName = value; 
				if ( connectOnlyName )
				{
					connectAnyCamera = false; 
					connectOnlyModel = false;
				}
			}
		}

		public ArrayList ConnectCameraNameList
		{
			get{ return connectCameraNameList; }
			set{ connectCameraNameList = value; }
		}
		public string ConnectModelName
		{
			get{return connectModelName;}
			set{ connectModelName = value; }
		}
		public ArrayList CurrentCameraNameList
		{
			get{return currentCameraNameList;}
			set{ currentCameraNameList = value; }
		}
		public string CurrentModelName
		{
			get{return currentModelName;}
			set{ currentModelName = value; }
		}
		public string Description
		{
			get{return description;}
			set{ description = value; }
		}
		/// <summary>
		/// True clears fromList and fromLastSession. False leaves them as they are, so none of the
		/// three may be set.
		/// </summary>
		public bool DontInitialize
		{
			get{ return dontInitialize; }
			set
			{
				dontInitialize = value; 
				if ( dontInitialize )
				{
					fromList = false; 
					fromLastSession = false;
				}
			}		
		}
		/// <summary>
		/// True clears fromList and dontInitialize.
		/// </summary>
		public bool FromLastSession
		{
			get{ return fromLastSession; }
			set
			{
				fromLastSession = value; 
				if ( fromLastSession )
				{
					fromList = false; 
					dontInitialize = false;
				}
			}
		}
		/// <summary>
		/// True clears fromLastSession and dontInitialize.
		/// </summary>
		public bool FromList
		{
			get{ return fromList; }
			set
			{
				fromList = value; 
				if ( fromList )
				{
					fromLastSession = false; 
					dontInitialize = false;
				}
			}
		}

		public int NumberOfCameras
		{
			get{ return numberOfCameras; }
			set{ numberOfCameras = value; }
		}

		/// <summary>
		/// Every element of ckBoxShowGrid must be an InitSpec, or the cast in the loop throws. For
		/// a camera named "A" with one command, the result is "Camera: A", then a line break, then
		/// the command's text indented by three spaces and another line break. An empty list
		/// returns an empty string.
		/// </summary>
		public static string SpecToString( ArrayList ckBoxShowGrid )
		{
			StringBuilder sb = new StringBuilder();
			foreach ( InitSpec spec in ckBoxShowGrid )
			{
				sb.AppendFormat( "Camera: {0}", spec.name );
				sb.AppendLine();

				foreach ( CameraCommand c in spec.settingsList )
				{
					sb.AppendFormat ("   {0}" , c.ToString());
					sb.AppendLine();
				}
			}
			return sb.ToString();
		}

	}
}
