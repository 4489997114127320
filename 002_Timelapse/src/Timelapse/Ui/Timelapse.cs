/*
 * Gathers the main window's state fields and helper types, along with the settings and dialog
 * classes that support it. TimedMessageBox shows a blocking message box and closes it with a
 * one-shot timer that finds the window by its caption, and FtpUploadTarget normalises the folder
 * it is given. MasterBulbControllerDialog maps three radio buttons to a
 * MasterOptions.BulbControllers value in both directions, and it reads the buttons again on every
 * get. LuminanceSettings and TB3MasterSettings copy their nested histogram spec and axis objects
 * when cloned instead of sharing them, and TB3MasterSettings stamps a version and three-axis
 * defaults in its constructor. The generated Resources class loads icons and strings lazily
 * through one shared ResourceManager.
 */
using ValreNix;
using PellaTo;
using TordeVex;
using ValsaRo.Properties;
using Microsoft.Win32;
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using TalmeVio;
using GBUtility;
namespace Timelapse.Ui {
    public partial class MainForm : Form {
        // State of the main window
        private int saveCounter = 0;
        private bool isClosing = false;
        private bool isClosing2 = false;
        private bool exitRequested = false;
        /// <summary>
        /// Starts as a default MasterSettings object instead of null.
        /// </summary>
        private MasterSettings masterSettings = new MasterSettings();
        private string logFilePath = "";
        private bool isPaused = false;
        private int ftpCounter = 0;
        private bool isDirty2 = false;
        private bool hasChanges = false;
        private int slaveOneValue = 1;
        private int slaveTwoValue = 1;
        private int newProjectCount = 0;
        private int errorCount = 0;
        private string lastMessage2 = "";
        /// <summary>
        /// Starts as null, unlike logFilePath, which starts as an empty string.
        /// </summary>
        private string lastFilePath = null;
        /// <summary>
        /// This is an untyped ArrayList, so entries are stored as object and must be cast when
        /// read.
        /// </summary>
        private ArrayList PendingLogs = new ArrayList();
        private bool isBulbExposing = false;
        private bool isEnabled = false;
        /// <summary>
        /// Stays null until a log is assigned.
        /// </summary>
        private ValsaRo.SessionHistory.ImageLog imageLog = null;
        /// <summary>
        /// Set when the form object is constructed, because field initializers run before the
        /// constructor body.
        /// </summary>
        private System.DateTime startTime = System.DateTime.Now;
        private ProgressDialog cameraController = null;
        // Nested Types
        public class TimedMessageBox {
            // Native methods
            [DllImport("user32.dll", EntryPoint="FindWindow", SetLastError=true)]
            private static extern IntPtr FindWindow(string className, string windowName);
            [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
            private static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

            // Fields
            private System.Threading.Timer timer;
            /// <summary>
            /// FindWindow looks up the box by this text, so it must match the shown window's title
            /// exactly.
            /// </summary>
            private string caption;
            /// <summary>
            /// This is the Windows close message; sending it closes the box as if the user had
            /// dismissed it.
            /// </summary>
            private const int WmClose = 0x10;

            // Methods
            private TimedMessageBox(string text, string caption, int timeoutMs) {
                this.caption = caption;
                // The timer starts before MessageBox.Show, which blocks this thread until the box
                // closes. A due time of timeoutMs with a period of -1 makes it fire once, on a
                // thread-pool thread, while the box is still open.
                this.timer = new System.Threading.Timer(new System.Threading.TimerCallback(this.OnTimerElapsed), null, timeoutMs, -1);
                MessageBox.Show(text, caption);
                // Keeps the timer referenced until Show has returned, so it cannot be collected
                // before it fires.
                GC.KeepAlive(this.timer);
            }

            /// <summary>
            /// Blocks the caller until the box is dismissed or the timeout closes it. The instance
            /// is not kept after that.
            /// </summary>
            public static void Show(string text, string caption, int timeoutMs) {
                new MainForm.TimedMessageBox(text, caption, timeoutMs);
            }

            /// <summary>
            /// If the user closes the box first, this callback still runs later. FindWindow then
            /// finds nothing and only the dispose step takes effect.
            /// </summary>
            private void OnTimerElapsed(object state) {
                IntPtr window = FindWindow(null, this.caption);
                if (window != IntPtr.Zero)
                    SendMessage(window, WmClose, IntPtr.Zero, IntPtr.Zero);
                // The timer is disposed whether or not a window was found, so each box gets at
                // most one close attempt.
                this.timer.Dispose();
            }
        }
        /// <summary>
        /// Adds nothing to PropertyDisplay; the constructor passes all four arguments to the base.
        /// </summary>
        public class DeviceWrapper : PropertyDisplay {
            // Methods
            public DeviceWrapper(uint propertyId, global::CameraControl2.CameraController camera, Type valueType, global::CameraControl2.CameraProperty setting)
                : base(propertyId, camera, valueType, setting) {
            }
        }
        public class FtpUploadTarget {
            // Fields
            public string Title;
            public string Description;
            public Bitmap Thumbnail;
            /// <summary>
            /// Both constructors create this list empty.
            /// </summary>
            public ArrayList Images;
            public bool Enabled;
            private string ftpFolder;
            public string Server;

            // Properties
            public string FtpFolder {
                get {
                    return this.ftpFolder;
                }
                // Collapses doubled slashes in one left-to-right pass, then removes at most one
                // leading slash and one trailing slash. For example, "/a//b/" becomes "a/b",
                // "///x" becomes "//x" and then "/x", and "/" becomes empty. A null value throws
                // from Replace.
                set {
                    this.ftpFolder = value;
                    this.ftpFolder = this.ftpFolder.Replace("//", "/");
                    // flag is true when there is no leading slash, so the removal runs only when a
                    // slash is present.
                    bool flag = !this.ftpFolder.StartsWith("/");
                    if (!flag) {
                        this.ftpFolder = this.ftpFolder.Remove(0, 1);
                    }
                    flag = !this.ftpFolder.EndsWith("/");
                    if (!flag) {
                        this.ftpFolder = this.ftpFolder.Remove(this.ftpFolder.Length - 1);
                    }
                }
            }

            // Methods
            public FtpUploadTarget(string title, string description, Bitmap thumbnail) {
                // string.Copy throws ArgumentNullException for a null title or description. This
                // constructor leaves Enabled false and the folder and server null.
                this.Title = string.Copy(title);
                this.Description = string.Copy(description);
                this.Thumbnail = thumbnail;
                this.Images = new ArrayList();
            }

            public FtpUploadTarget(string title, bool enabled, string folder, string server) {
                this.Title = string.Copy(title);
                this.Description = "";
                this.Thumbnail = null;
                this.Images = new ArrayList();
                this.Enabled = enabled;
                // Assigning through the FtpFolder property normalises the folder in the same way
                // as any later assignment.
                this.FtpFolder = string.Copy(folder);
                this.Server = string.Copy(server);
            }
        }
        public delegate void StatusCallback(string message);
        public delegate void ProgressCallback(global::CameraControl2.CameraController camera, global::CameraSdk.SettingBase progress);
        private delegate void CaptureFolderHandler(string folder);
        public enum PendingAction : uint
    {
        DoNothing = 0,
        InitializeCameraSettings = 1,
        AutoEngageCamera = 2,
        FinishDisconnecting = 3,
        FinishClosing       = 4
    }
        public delegate void NotifyHandler();
        private delegate void ActionHandler();
        private delegate void ConnectionChanged(bool connected);
        private delegate void ItemCallback(FtpUploadTarget target);
    }
    public class MasterBulbControllerDialog : System.Windows.Forms.Form {
        private System.Windows.Forms.Button buttonOK;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Releases the designer components only when called from Dispose rather than from a
        /// finalizer, then lets the Form base release the window.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// All three radio buttons sit on the same form, so Windows Forms keeps only one of them
        /// checked. OK is also the AcceptButton, so Enter closes the dialog, and with ControlBox
        /// off the title bar has no close button.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOK          = new System.Windows.Forms.Button();
            this.radioButtonNone   = new System.Windows.Forms.RadioButton();
            this.radioButtonMX     = new System.Windows.Forms.RadioButton();
            this.radioButtonTB3    = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            //
            // button OK
            //
            this.buttonOK.Anchor    = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location  = new System.Drawing.Point(248, 109);
            this.buttonOK.Name      = "buttonOK";
            this.buttonOK.Size      = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex  = 0;
            this.buttonOK.Text      = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // radio button Internal
            this.radioButtonNone.AutoSize = true;
            this.radioButtonNone.Location = new System.Drawing.Point(13, 13);
            this.radioButtonNone.Name     = "radioButtonInternal";
            this.radioButtonNone.Size     = new System.Drawing.Size(169, 17);
            this.radioButtonNone.TabIndex = 2;
            this.radioButtonNone.TabStop  = true;
            this.radioButtonNone.Text     = "None, use internal bulb control";
            this.radioButtonNone.UseVisualStyleBackColor = true;
            //
            // radio button MX
            //
            this.radioButtonMX.AutoSize = true;
            this.radioButtonMX.Location = new System.Drawing.Point(13, 37);
            this.radioButtonMX.Name     = "radioButtonMX";
            this.radioButtonMX.Size     = new System.Drawing.Size(106, 17);
            this.radioButtonMX.TabIndex = 3;
            this.radioButtonMX.TabStop  = true;
            this.radioButtonMX.Text     = "Use MX2 or MX3";
            this.radioButtonMX.UseVisualStyleBackColor = true;
            //
            // radio button TB3
            //
            this.radioButtonTB3.AutoSize = true;
            this.radioButtonTB3.Location = new System.Drawing.Point(13, 61);
            this.radioButtonTB3.Name     = "radioButtonTB3";
            this.radioButtonTB3.Size     = new System.Drawing.Size(67, 17);
            this.radioButtonTB3.TabIndex = 4;
            this.radioButtonTB3.TabStop  = true;
            this.radioButtonTB3.Text     = "Use TB3";
            this.radioButtonTB3.UseVisualStyleBackColor = true;
            //
            // window
            //
            this.AcceptButton          = this.buttonOK;
            this.AutoScaleDimensions   = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode         = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize            = new System.Drawing.Size(335, 144);
            this.ControlBox            = false;
            this.Controls.Add(this.radioButtonTB3);
            this.Controls.Add(this.radioButtonMX);
            this.Controls.Add(this.radioButtonNone);
            this.Controls.Add(this.buttonOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name        = "MasterBulbControllerDialog";
            this.SizeGripStyle        = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition        = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text        = "Choose External Bulb Controller";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RadioButton    radioButtonNone;
        private System.Windows.Forms.RadioButton    radioButtonMX;
        private System.Windows.Forms.RadioButton    radioButtonTB3;

        /// <summary>
        /// Both flags start true to match the buttons' default enabled state. The properties below
        /// keep each flag and its button in step.
        /// </summary>
        private bool                    enableMX            = true;
        private bool                    enableTB3           = true;
        /// <summary>
        /// Serves only as a cache; the getter overwrites it from the radio buttons on every read.
        /// </summary>
        private MasterOptions.BulbControllers    bulbController;

        public MasterBulbControllerDialog()
        {
            InitializeComponent();
        }

        public bool EnableMX {
            get {
                return enableMX;
            }
            set {
                // Disabling a button does not uncheck it. A choice set earlier through
                // BulbController can therefore still be returned while its button is disabled.
                enableMX = value;
                radioButtonMX.Enabled = enableMX;
            }
        }

        public bool EnableTB3 {
            get {
                return enableTB3;
            }
            set
            {
                enableTB3 = value;
                radioButtonTB3.Enabled = enableTB3;
            }
        }

        public MasterOptions.BulbControllers BulbController {
            get {
                // MX takes priority over TB3. When neither is checked, including when no button is
                // checked at all, the result is Internal.
                if (this.radioButtonMX.Checked)
                    this.bulbController = MasterOptions.BulbControllers.MX;
                else if (this.radioButtonTB3.Checked)
                    this.bulbController = MasterOptions.BulbControllers.TB3;
                else
                    this.bulbController = MasterOptions.BulbControllers.Internal;

                return this.bulbController;
            }
            set {
                // Any value other than MX or TB3 selects the None button. Checking one button
                // unchecks the others in the group.
                bulbController = value;
                if (bulbController == MasterOptions.BulbControllers.MX)
                    radioButtonMX.Checked = true;
                else if (bulbController == MasterOptions.BulbControllers.TB3)
                    this.radioButtonTB3.Checked = true;
                else
                    this.radioButtonNone.Checked = true;
            }
        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // Only closes the form. No DialogResult is assigned, so the chosen value has to be
            // read from BulbController.
            this.Close();
        }
    }
}

namespace TordeVex
{
	[System.Serializable]
	public class LuminanceSettings 
	{

		/// <summary>
		/// Starts as a new spec. If HistSpec is set to null, Clone throws when it copies it.
		/// </summary>
		private TalmeVio.Histogram.HistSpecification _histSpec = new TalmeVio.Histogram.HistSpecification();

		public TalmeVio.Histogram.HistSpecification HistSpec {
			get {return _histSpec;}
			set {_histSpec = value;}
		}		
		public object Clone()
		{
			LuminanceSettings lSettings = new LuminanceSettings();
			// After the memberwise copy, the spec is cloned separately so the two settings objects
			// do not share it. How deep that copy goes depends on HistSpecification.Clone.
			lSettings = (LuminanceSettings)this.MemberwiseClone();
			lSettings._histSpec = (TalmeVio.Histogram.HistSpecification)_histSpec.Clone();
			return lSettings;
		}
	}
}

namespace ValreNix
{
	using System;
	using System.IO.Ports;
	using System.Xml.Serialization;

	// =============================================================================
	//	TB3MasterSettings
	// =============================================================================
	[Serializable]
	public class TB3MasterSettings : ICloneable
	{
        #region constants
        /// <summary>
        /// These static numbers are written into each new instance's majorVersion and minorVersion.
        /// Those instance fields are public, so XML loading and Clone can replace them with stored
        /// values.
        /// </summary>
        public static int MajorVersion = 1;
		public static int MinorVersion = 0;
        #endregion

        // ========================================================================
        //	TB3AxisSettings
        // ========================================================================
        [Serializable]
		public class TB3AxisSettings : ICloneable
		{
			private bool	_engaged;
			private double[]	_motor_pt;

			// ========================================================================
			//	Engaged
			// ========================================================================
			public bool Engaged
			{
				get{ return _engaged; }
				set{ _engaged = value; }
			}

            // ========================================================================
            //	Motor_pt
            // ========================================================================
            public double[] Motor_pt
			{
				get{ return _motor_pt; }
				set{ _motor_pt = value; }
			}

			// ========================================================================
			//	Construcor
			// ========================================================================
			public TB3AxisSettings()
			{
				this._engaged	= false;

				// Each axis gets three points, all zero. Clone reads exactly three entries.
				this._motor_pt	= new double[3]{ 0, 0, 0 };
			}

			// ========================================================================
			//	Clone
			// ========================================================================
			public object Clone()
			{
				// Builds a new array instead of sharing Motor_pt, so editing a clone's points
				// leaves the original unchanged. A Motor_pt shorter than three entries makes the
				// copy loop throw IndexOutOfRangeException.
				TB3AxisSettings	ax		=	new TB3AxisSettings();

				ax._engaged			=	_engaged;
				ax._motor_pt	=	new double[3];

				for( int i = 0; i < 3; i++ )
				{
					ax._motor_pt[i]	= _motor_pt[i];
				}
				return ax;
			}
		};	// End of TB3AxisSettings--------------------

		// ========================================================================
		//	TB3MasterSettings
		// ========================================================================
		public int		majorVersion;
		public int		minorVersion;
		private double	tB3_Interval;
		private int		tB3_LeadIn;
		private int		tB3_LeadOut;
		private int		tB3_MovingShots;
		private int		tB3_Ramp;
		private int		tB3_ShotsFired;
		private double	tB3_StaticTime;
		private bool	tB3_3PointMove;
		private bool	tB3_ZEngaged;
		private bool	tB3_ReverseAux;
		private bool	tB3_ReverseOrder;

		/// <summary>
		/// The constructor fills three axes, with axes 0 and 1 engaged and axis 2 not. Clone copies
		/// indices 0 to 2, so Axis must hold at least three non-null entries.
		/// </summary>
		public TB3AxisSettings[] Axis;

		// ========================================================================
		//	TB3_Interval
		// ========================================================================
		public double TB3_Interval
		{
			get{ return tB3_Interval; }
			set{ tB3_Interval = value; }
		}

		// ========================================================================
		//	TB3_LeadIn
		// ========================================================================
		public int TB3_LeadIn
		{
			get{ return tB3_LeadIn; }
			set{ tB3_LeadIn = value; }
		}

		// ========================================================================
		//	TB3_LeadOut
		// ========================================================================
		public int TB3_LeadOut
		{
			get{ return tB3_LeadOut; }
			set{ tB3_LeadOut = value; }
		}

		// ========================================================================
		//	TB3_MovingShots
		// ========================================================================
		public int TB3_MovingShots
		{
			get{ return tB3_MovingShots; }
			set{ tB3_MovingShots = value; }
		}

		// ========================================================================
		//	TB3_MaxShots
		// ========================================================================
		public int TB3_MaxShots
		{
			// Derived and read-only; with the constructor defaults it gives 360 + 0 + 0 = 360.
			// Because it has no setter, XML serialization leaves it out.
			get{ return (tB3_MovingShots + tB3_LeadIn + tB3_LeadOut); }
		}

		// ========================================================================
		//	TB3_Ramp
		// ========================================================================
		public int TB3_Ramp
		{
			get{ return tB3_Ramp; }
			set{ tB3_Ramp = value; }
		}

		// ========================================================================
		//	TB3_ReverseAux
		// ========================================================================
		public bool TB3_ReverseAux
		{
			get{ return tB3_ReverseAux; }
			set{ tB3_ReverseAux = value; }
		}

		// ========================================================================
		//	TB3_ReverseOrder
		// ========================================================================
		public bool TB3_ReverseOrder
		{
			get{ return tB3_ReverseOrder; }
			set{ tB3_ReverseOrder = value; }
		}

		// ========================================================================
		//	TB3_ShotsFired
		// ========================================================================
		[XmlIgnore]
		public int TB3_ShotsFired
		{
			// XmlIgnore keeps this count out of saved settings, so a loaded object starts at the
			// constructor's 0. Clone still copies the count.
			get{ return tB3_ShotsFired; }
			set{ tB3_ShotsFired = value; }
		}

		// ========================================================================
		//	StaticTime
		// ========================================================================
		public double TB3_StaticTime
		{
			get{ return tB3_StaticTime; }
			set{ tB3_StaticTime = value; }
		}

		// ========================================================================
		//	TB3_3PointMove
		// ========================================================================
		public bool TB3_3PointMove
		{
			get{ return tB3_3PointMove; }
			set{ tB3_3PointMove = value; }
		}

		// ========================================================================
		//	TB3_ZEngaged
		// ========================================================================
		public bool TB3_ZEngaged
		{
			get{ return tB3_ZEngaged; }
			set{ tB3_ZEngaged = value; }
		}

		// ========================================================================
		//	Constructor
		// ========================================================================
		public TB3MasterSettings()
		{
			this.majorVersion		= MajorVersion;
			this.minorVersion	= MinorVersion;

			this.tB3_Interval		= 10;
			this.tB3_MovingShots		= 360;
			this.tB3_Ramp			= 1;
			this.tB3_LeadIn		= 0;
			this.tB3_LeadOut		= 0;
			this.tB3_StaticTime	= 1.0;
			this.tB3_3PointMove         = false;
			this.tB3_ReverseOrder	=   false;
			this.tB3_ShotsFired	= 0;

			this.tB3_ZEngaged	= false;
			this.tB3_ReverseAux	= false;

			Axis		= new TB3AxisSettings[3]; 
			Axis[0]		= new TB3AxisSettings();
			Axis[1]		= new TB3AxisSettings();
			Axis[2]		= new TB3AxisSettings();

			Axis[0].Engaged	    = true;
			Axis[1].Engaged	    = true;
			Axis[2].Engaged	    = false;
		}

		// ========================================================================
		//	Clone
		// ========================================================================
		public object Clone()
		{
			// The new object starts with the default axes and version, then every field is
			// overwritten from this one. The result therefore does not depend on those defaults.
			TB3MasterSettings	set	= new TB3MasterSettings();

			set.majorVersion		= this.majorVersion;
			set.minorVersion	= this.minorVersion;

			set.tB3_Interval		= this.tB3_Interval;
			set.tB3_LeadIn		= this.tB3_LeadIn;
			set.tB3_LeadOut		= this.tB3_LeadOut;
			set.tB3_MovingShots		= this.tB3_MovingShots;
			set.tB3_Ramp			= this.tB3_Ramp;
			set.tB3_ShotsFired	= this.tB3_ShotsFired;
			set.tB3_StaticTime	= this.tB3_StaticTime;
			set.tB3_3PointMove	= this.tB3_3PointMove;
			set.tB3_ReverseOrder	= this.tB3_ReverseOrder;
			set.tB3_ZEngaged		= this.tB3_ZEngaged;
			set.tB3_ReverseAux	= this.tB3_ReverseAux;

			// Each axis is replaced by its own clone, which gives the copy independent motor-point
			// arrays.
			for( int i = 0; i < 3; i++ )
				set.Axis[i]		= (TB3AxisSettings)this.Axis[i].Clone();

			return set;
		}
	};	// End of TB3MasterSettings------------------
}   // End of namespace

namespace ValsaRo.Properties
{
	/// <summary>
	///   A strongly-typed resource class, for looking up localized strings, etc.
	/// </summary>
	// This class was auto-generated by the StronglyTypedResourceBuilder
	// class via a tool like ResGen or Visual Studio.
	// To add or remove a member, edit your .ResX file then rerun ResGen
	// with the /str option, or rebuild your VS project.
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	internal class Resources {
		
		private static global::System.Resources.ResourceManager resourceMan;
		
		private static global::System.Globalization.CultureInfo resourceCulture;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal Resources() {
		}
		
		/// <summary>
		///   Returns the cached ResourceManager instance used by this class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				// The first read builds the manager for the ValsaRo.Properties.Resources name in
				// this assembly; later reads reuse it.
				if (object.ReferenceEquals(resourceMan, null)) {
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ValsaRo.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		
		/// <summary>
		///   Overrides the current thread's CurrentUICulture property for all
		///   resource lookups using this strongly typed resource class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture {
			get {
				// While this is null, lookups use the current thread's UI culture.
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Icon.
		/// </summary>
		internal static global::System.Drawing.Icon GBTEOSIcon {
			get {
				// GetObject returns null for a missing name, and casting null yields a null Icon
				// instead of throwing.
				object obj = ResourceManager.GetObject("GBTEOSIcon", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Icon.
		/// </summary>
		internal static global::System.Drawing.Icon ValsaRo {
			get {
				object obj = ResourceManager.GetObject("ValsaRo", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to An error occurred while loading or saving the project..
		/// </summary>
		internal static string ProjectFileIOError {
			get {
				// Returns null if the string is missing from the resources.
				return ResourceManager.GetString("ProjectFileIOError", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Project has changed, would you like to save it?.
		/// </summary>
		internal static string SaveProjectPromptMessage {
			get {
				return ResourceManager.GetString("SaveProjectPromptMessage", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Save project.
		/// </summary>
		internal static string SaveProjectPromptTitle {
			get {
				return ResourceManager.GetString("SaveProjectPromptTitle", resourceCulture);
			}
		}
	}
}
