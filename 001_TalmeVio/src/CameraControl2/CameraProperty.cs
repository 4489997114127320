using System;
using System.Windows.Forms;
using System.Text;
using CameraSdk2;

namespace CameraControl2
{
	using App=CameraSdk2.CameraController;

	/// <summary>
	/// Base class for all Camera object properties.
	/// 
	/// Used to hold EOS register values per property, and provides
	/// common access methods.
	/// 
	/// </summary>
	public class CameraProperty
	{

		
		//--------------------- EDSK prop value as string ---------------------------
		public virtual string DisplayString
		{
			// Returns the raw stored text even when the property is flagged not available, unlike
			// StrValue which substitutes "NA".
			get { return _StrValue; }
		}
		//--------------------- Return prop value as string ---------------------------
		#region strings

		//-------------------- Return prop value as string ---------------------------
		public virtual string GetStrValue() 
		{ 
			return StrValue; 
		}

		/// <summary>
		/// Results returned by ReadValue and WriteValue; Ok is zero, so a cast from an error code
		/// of zero also reads as success.
		/// </summary>
		public enum PropertyStatus : uint
		{
			Ok = 0,
			Busy = 0x000000001,
			Locked_failed=0x000000002,
			Not_supported = 0x00000003,
			Not_available = 0x00000004,
			Invalid_Parameter= 0x000000005,
			Unavailable=6,
			Unknown_error = 7,
			Not_implemented = 8,
			Properties_Mismatch=9
		}

		private uint _ID;   
		/// <summary>
		/// The EDSK ID of the property
		/// </summary>
		public uint ID
		{
			get { return _ID; }
			internal set { _ID = value; }
		}

		private uint _InParam;
		/// <summary>
		/// The EDSK InParam (sometimes used when reading/writing the property)
		/// </summary>
		public uint InParam
		{
			get { return _InParam; }
			set { _InParam = value; }
		}

		/// <summary>
		/// Is the property Read-Only.
		/// </summary>
		private bool _Ro;

		/// <summary>
		/// Read-only or Writable.
		/// </summary>
		public bool ReadOnly
		{
			get { return  _Ro; }
			set { _Ro = value; }
		}

		private string _Name;
		/// <summary>
		/// The textual name of the parameter.
		/// 
		/// Automatically updated from the EDSK id
		/// </summary>
		public string Name
		{
			get { return _Name; }
			internal set { _Name = value; }
		}

		// Property value as a string
		private string _StrValue;

		// Property value as a string, "NA" when not available
		public string StrValue
		{
			get
			{
				// NotAvailable takes priority over any stored text, so callers see "NA" even when
				// an older value is still held.
				if (NotAvailable)
					return "NA";
				else
					return _StrValue;
			}
			set { _StrValue = value; }
		}
		
		// number of attached controls that are currently releasing
		private int _DestroyingControlCount;

		// number of attached controls that are currently releasing

		public int ReleaseCount
		{
			get { return _DestroyingControlCount; }
			set { _DestroyingControlCount = value; }
		}


	
		// Property value as an uint.

		private uint _Value;
		public virtual uint IntValue
		{
			get {return _Value;}
			set {_Value = value;}
		}


		/// <summary>
		/// Does current property value need reading from the camera.
		/// </summary>
		private bool _NeedsReading;
		
		private bool _NotSupported;


		/// <summary>
		/// Does current property value need reading from the camera.
		/// </summary>
		public bool NeedsReading
		{
			get { return _NeedsReading; }
			set { 
				// The assignment is stored first and then overridden, so setting true may leave
				// the flag false.
				_NeedsReading = value;
				
				// cant read unless we have already got its value
				if (_NeedsReading && WasRead && IsStatic)
					_NeedsReading=false;
				
				// An unsupported property is never queued for reading, whatever was asked.
				if (_NotSupported) 
					_NeedsReading=false;
			}
		}

		/// <summary>
		/// Does current property value need writing to the camera.
		/// </summary>
		private bool _NeedsWriting;

		/// <summary>
		/// Does current property string value need writing to the camera.
		/// </summary>
		public bool NeedsWriting
		{
			get { return _NeedsWriting; }
			set { _NeedsWriting = value;}

		}

		protected string newValueText;       

		//--------------------------------------------------------------------------
		/// <summary>
		/// Property value as as string, updated to camera when NeedsWriting
		/// is true.
		/// 
		/// This mechanism is needed because some properties have 
		/// a string for a value which is too large for the uint Value member. 
		/// 
		/// If the value can be stored in a uint, Value is set and still used.
		/// 
		/// </summary>
		public virtual string NewStrValue
		{
			get { return newValueText; }
			set 
			{
				// Trim throws on null, so a null assignment is not accepted.
				newValueText = value;

				// remove white space fore and aft
				newValueText = newValueText.Trim();
				
				// if current value is not same as new value, then the camera needs updating
				if (NeedsReading || string.Compare(this._StrValue, newValueText, true) != 0 )
					NeedsWriting = true;
			}
		}

		private string _PendingStrValue;
		public virtual string PendingStrValue
		{
			get {
				// Falls back to DisplayString until a pending value has been set, including when
				// it was set to null.
				if (!this._ChangePending || this._PendingStrValue == null)
					return DisplayString;
				else
					return _PendingStrValue; }
			// Any assignment, even of null, marks a change as pending.
			set {this._ChangePending=true; _PendingStrValue = value;}
		}
		private bool _ChangePending ;
		public bool ChangePending
		{
			get { return _ChangePending; }
			set { _ChangePending = value; }
		}

		public virtual void Reset()
		{
		}

		public virtual string GetOptionText(int min)
		{
			return null;
		}

		public virtual void Invalidate()
		{
		}

		public virtual string GetDescription()
		{
			return null;
		}

		//--------------------------------------------------------------------------
		/// <summary>
		/// Is the property currently not available on the camera.
		/// </summary>
		private bool _NotAvailable;


		/// <summary>
		/// Is the property currently not available on the camera.
		/// </summary>
		public bool NotAvailable
		{
			get { return _NotAvailable; }
			set 
			{ 
				// Marks the property as read, so it is not queued for another read while
				// unavailable.
				_NotAvailable = value; 
				_WasRead = true;
				_NeedsReading=false;
			}
		}


		/// <summary>
		/// Is the property not supported by the camera.
		/// </summary>
		public bool NotSupported
		{
			get { return _NotSupported; }
			set 
			{ 
				// Marks the property as read, so it is not queued for another read.
				_NotSupported = value;
				_WasRead=true;
				_NeedsReading=false;
			}
		}

		private bool _Static;
		public bool IsStatic
		{
			get { return _Static; }
			set { _Static = value; }
		}

		// Can the property description be read from the camera
		//	(Because its a expensive process)
		private bool _PropertyDescReadOk;

		// can the property description be read from the camera
		public bool ReadablePropDesc
		{
			get { return _PropertyDescReadOk; }
			set { _PropertyDescReadOk = value; }
		}

		// Was the current value actually read from the camera.
		private bool _WasRead;

		// Was the current value actually read from the camera.
		protected bool WasRead
		{
			get { return _WasRead; }
			set 
			{ 
				// Setting true clears the not-supported, not-available and invalid-parameter flags
				// and any pending read. Setting false leaves them as they are.
				_WasRead = value; 
				if (_WasRead)
				{
					_NotSupported = false;
					_NotAvailable = false;
					_InvalidParam = false;
					// Goes through the NeedsReading setter, which only lowers the flag here.
					NeedsReading = false;
				}
			}
		}

		/// <summary>
		/// Was the current value actually written to the camera.
		/// </summary>
		private bool _WasWritten;


		/// <summary>
		/// Was the current value actually written to the camera.
		/// </summary>
		public bool WasWritten
		{
			get { return _WasWritten; }
			set 
			{ 
				// A successful write also clears NotSupported and ReadOnly, since the camera has
				// just accepted a value. Through the NotSupported setter this also marks the
				// property as read.
				_WasWritten = value; 

				if (_WasWritten)
				{
					NotSupported=false;
					ReadOnly=false;
					NeedsWriting=false;
				}
			}
		}

		public virtual System.DateTime LastWrittenTime
		{
			get { return _dateWasWrittenTime ; }
			set { _dateWasWrittenTime = value; }
		}
		
		public virtual double LastWrittenValueDble
		{
			get { return _LastWrittenDouble; }
			set { _LastWrittenDouble = value; }
		}

		public bool extraFlag;

		public bool isEnabled;

		public UserControl hostControl;

		protected string defaultText;

		/// <summary>
		/// Bool to indicate platform has not supplied this camera property.
		/// </summary>
		private bool _InvalidParam;

		/// <summary>
		/// Bool to indicate platform has not supplied this camera property.
		/// </summary>
		public bool InvalidParam
		{
			get { return _InvalidParam; }
			set { _InvalidParam = value; }
		}
		bool _DescNeedsReading;
		public bool DescNeedsReading
		{
			get { return _DescNeedsReading; }
			set 
			{ 
				_DescNeedsReading = value;
				// A description request is dropped when descriptions are not marked readable, so
				// set ReadablePropDesc before this.
				if (_DescNeedsReading && !this.ReadablePropDesc)	_DescNeedsReading=false;
			}
		}
		bool _HasPropDesc;
		public bool HasPropDesc
		{
			get { return _HasPropDesc; }
			set { _HasPropDesc = value; }
		}

		private bool _Locked;
		public bool IsLocked
		{
			get { return _Locked; }
			set { _Locked = value; }
		}

		 bool _RequiresLocking;
		public bool RequiresLocking
		{
			get { return _RequiresLocking; }
			set { _RequiresLocking = value; }
		}

		/// <summary>
		/// Returns true without contacting the camera when no locking is needed. Otherwise the
		/// first status argument selects the action: 0 locks and 1 unlocks. IsLocked changes only
		/// when the command returns zero.
		/// </summary>
		public bool TryLockProperty(App g,IntPtr c, bool lockIt)
		{
			if (!RequiresLocking)
				return true;

			bool ok = true;

			uint  err;

			if (lockIt )
			{
				err =	g.SendStatusCommand(c,0,0);
				if (err==0)

					_Locked = true;
				else ok = false;

			}
			else
			{
				err =	g.SendStatusCommand(c,1,0);
				if (err==0)
					_Locked = false;
				else ok = false;
			}
			
			return ok;

		}

		/// <summary>
		/// Constructs a new prop base object, using the current
		/// app object.
		/// </summary>
		/// <param name="a"></param>
		/// <param name="id"></param>
		/// <param name="ro"></param>
		private void init(App a,uint id, bool ro,bool stat)
		{
			cameraHandle = a;
			_ID = id;
			// The name is derived from the id, so it matches the id passed in.
			_Name = SOLDAFEN.EDSDK.RawPropertyID(id);
			_Ro = ro;
			// Every new property starts queued for its first read.
			_NeedsReading=true;
			// Starts at 1. BuildStatusFlags shows the count only when it differs from 1.
			_DestroyingControlCount=1;
			_Static = stat;
			defaultText="";
			_dateWasWrittenTime = DateTime.Now;
			_LastWrittenDouble = 0;

			// Desc
			_ChangePending=false;
			_PendingStrValue=null;
		}
		
		/// <summary>
		/// The 2 constructors.
		/// </summary>
		/// <param name="a"></param>
		/// <param name="id"></param>
		/// <param name="ro"></param>
		internal CameraProperty() { init(null,0xffff,false,false);}
		internal CameraProperty(App a,uint id, bool ro,bool stat) { init(a,id,ro,stat);}


		/// <summary>
		/// String representation of the uint stored in Value
		/// </summary>
		/// <returns></returns>
		public virtual string GetIntText() 
		{ 
			return _Value.ToString(); 
		}

		/// <summary>
		/// Tells app layer that this property cannot be get/set
		/// because camera is busy.
		/// </summary>
		private bool _WasBusy;

		public bool WasBusy
		{
			get { return _WasBusy; }
			set { _WasBusy = value; }
		}


		/// <summary>
		/// Detailed stringified version of object for
		/// debug purposes.
		/// </summary>
		/// <returns></returns>
		public override string ToString() 
		{ 
			return string.Format("{0}{1}", 
				_Name,BuildStatusFlags()); 
		}
		
		private string _strSaved;

		public string Saved
		{
			get { return _strSaved; }
			set { _strSaved = value; }
		}


		////
		// add flags to debug string
		public string  BuildStatusFlags()
		{
			StringBuilder stb = new StringBuilder();

			// append prop flags
			if (_Ro)
				stb.Append(" RO");	// read-only
			else
				stb.Append(" RW");	// writeable

			if (_Static)
				stb.Append(" ST");	// static
			if (_NotSupported)
				stb.Append(" NS");	// not supported
			if (_NotAvailable)
				stb.Append(" NA");	// not available
			if (_InvalidParam)
				stb.Append(" INVP");	// invalid parameter
			if (!_WasRead)
				stb.Append(" !R");	// has not been fetched from camera
			// Read-only properties never show !W, because they are not expected to be written.
			if (!_Ro && !_WasWritten)
				stb.Append( " !W");	// has not been written to camera
			if (_HasPropDesc)
				stb.Append(" D");	// has a property desc
			if (_NeedsReading)
				stb.Append( " R?");	// new value is to to be fetched from camera
			if (_NeedsWriting)
				stb.Append( " W?");	// new value is to to be sent to camera
			if (this._DescNeedsReading)
				stb.Append( " D?");	// desc is to be read from camera
			if (_WasBusy)
				stb.Append( " BSY");	// camera says try later
			if (_Locked)
				stb.Append( " LK");	// property is locked
			if (_DestroyingControlCount!=1)
				stb.Append( " RC=" + _DestroyingControlCount);	// release count


			// Only id 256 adds the raw value in hex; for example 255 shows as " FF".
			if (_ID == 256)
				stb.Append( " "+_Value.ToString("X"));	// raw value in hex


			return stb.ToString(); 
		}


		public virtual  string  FormatDouble(double f)
		{
			return "";
		}
		public virtual  PropertyStatus ReadValue(IntPtr hecxx)
		{
			return PropertyStatus.Not_implemented;
		}

		public virtual  PropertyStatus WriteValue(App g,IntPtr hecx)
		{
			return PropertyStatus.Not_implemented;
		}

		DateTime _dateWasWrittenTime;

		double _LastWrittenDouble;
		public virtual double GetDoubleValue()
		{
			// The base class returns the uint value unchanged from all four conversions, so 42
			// gives 42.0. Subclasses may scale it.
			return _Value;
		}
	
		public virtual double GetDoubleRaw()
		{
			return _Value;
		}
	
		public virtual double GetDoubleScaled()
		{
			return _Value;
		}
	
		public virtual double GetDoubleNormalized()
		{
			return _Value;
		}

		/// <summary>
		/// The app object, used when accessing EDSDK.
		///  </summary>
		protected App cameraHandle;
	}

	#endregion

}
