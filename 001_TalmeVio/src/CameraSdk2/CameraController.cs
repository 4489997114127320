/*
 * Wraps the camera SDK's native library behind overridable instance methods and builds camera
 * discovery, session matching and image download on them. LoadCameraList fills the shared
 * cameraList with CameraInfo records, and MatchCamera opens a session on the chosen camera. The
 * download methods pull a directory item or live-view frame into a file or memory and decode it
 * through the SDK into bitmaps. They copy exposure data into the ImageFile and the caller's
 * parameters object, then release the SDK objects. Static fields hold options, callbacks and the
 * form used to marshal progress events, and helpers turn SDK enum names into display text and
 * numbers.
 */
namespace CameraSdk2 {
	#region Using Directives

	using TalmeVio;
	using SOLDAFEN;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Globalization;
	using System.IO;
	using System.Runtime.InteropServices;
	using System.Threading;
	using System.Windows.Forms;
	#endregion  Using Directives

	/// <summary>
	/// LoadCameraList and MatchCamera test the runtime subclass with GetType() to decide how a
	/// camera's serial is read. A subclass that is not named in those checks falls into the final
	/// branch, which reads an unsigned integer property.
	/// </summary>
	public class CameraController {
		#region Instance Variables

		public string SdkVersion = "EDSDK 2.7";
		/// <summary>
		/// Group number passed to CameraModel.isGroupCompatible in LoadCameraList. Only cameras
		/// compatible with this group get a session opened and a serial read; the others are
		/// labelled with the lowest group they fit.
		/// </summary>
		public int CameraGroup = 1;
		#endregion  Instance Variables

		#region Class Variables

		public static bool EnableTracing = false;
		public static bool AutoDownload = true;
		public static bool UseBlockDownload = true;
		/// <summary>
		/// Placeholder serial stored when the serial read fails. HasUnknownSN tests for exactly
		/// this string, and MatchCamera lets such a camera match the first device with the same
		/// name.
		/// </summary>
		private static string UnknownSerial = "000000";
		/// <summary>
		/// Composite format for CameraInfo.DisplayName: {0} is the device description and {1} the
		/// serial or bracketed label. A camera named X with serial 42 shows as X-SN42, and one in
		/// another group as X-SN [Group 2].
		/// </summary>
		public static string DisplayNameFormat = "{0}-SN{1}";
		/// <summary>
		/// When non-empty, DownloadImage first tries to build the thumbnail from a file of the
		/// item's name in this folder, before falling back to the SDK-decoded buffer.
		/// </summary>
		public static string OutputDirectory = "";
		/// <summary>
		/// Kept in a static field so the delegate handed to native code stays reachable for the
		/// garbage collector while the SDK may still call it. ReleaseSdk clears it.
		/// </summary>
		private static SOLDAFEN.EDSDK.EdsCameraAddedHandler cameraAddedHandler = null;
		/// <summary>
		/// When set, DownloadImage stamps the saved file's creation, write and access times with
		/// the shot time.
		/// </summary>
		public static bool KeepTimestamps = false;
		/// <summary>
		/// Enables the survey path in DownloadPreview, which cancels the transfer for the first
		/// three frames of a fast bracketing run.
		/// </summary>
		public static bool UseLowResPreview = false;
		/// <summary>
		/// Halving threshold used by DownloadImage; the MinimumDisplayHeight setter keeps it
		/// between 640 and 4096.
		/// </summary>
		private static int minimumDisplayHeight = 1024;
		/// <summary>
		/// Path written by the most recent DownloadRawFile call.
		/// </summary>
		private static string lastDownloadedFullPathName = "";
		/// <summary>
		/// Makes the download methods draw text over their bitmaps. In DownloadImage it also makes
		/// the downloaded file be replaced or deleted afterwards.
		/// </summary>
		public static bool ShowWatermark = false;
		/// <summary>
		/// Saves the resized preview bitmap as a JPEG next to the download, but only on the branch
		/// where isJPG is true.
		/// </summary>
		public static bool SaveJpegCopies = false;
		/// <summary>
		/// Together with a running timelapse, this makes DownloadImage decode the thumbnail source
		/// instead of the preview.
		/// </summary>
		public static bool IsEvfActive = false;
		/// <summary>
		/// Checked together with isJPG in DownloadImage to decide whether an XMP sidecar is written
		/// beside the downloaded file.
		/// </summary>
		public static bool DeleteRawAfterConversion = true;
		/// <summary>
		/// Form whose BeginInvoke carries progress events to its UI thread. The constructor resets
		/// it to null, so it must be assigned after construction and before any download reports
		/// progress.
		/// </summary>
		public static Form MainForm;
		/// <summary>
		/// JPEG encoder and quality setting (70) built in the constructor and used for every JPEG
		/// the download methods save. They stay null if building them fails.
		/// </summary>
		private System.Drawing.Imaging.ImageCodecInfo jpegCodec = null;
		private System.Drawing.Imaging.EncoderParameters encoderParameters = null;
		private System.Drawing.Imaging.EncoderParameter qualityParameter = null;
		/// <summary>
		/// Optional hook that ResolveFileName delegates to; it is static, so every instance shares
		/// it.
		/// </summary>
		private static CameraController.FileNameResolver fileNameResolver = null;
		/// <summary>
		/// Subscribers to OnProgressMade, invoked on MainForm's thread by RaiseProgress.
		/// </summary>
		private static global::CameraSdk.OpenHandler progressHandler = null;
		/// <summary>
		/// Subscribers to OnCameraAdded, invoked from the SDK's camera-added callback.
		/// </summary>
		private static global::Aperture.ShutdownHandler cameraAddedCallback = null;

		/// <summary>
		/// Maps a camera-side file name and group id to the full path where the download is
		/// written.
		/// </summary>
		public delegate string FileNameResolver(string fileName, uint groupId, global::CameraControl2.CameraController parameters);

		/// <summary>
		/// Per-camera record filled by LoadCameraList and completed by MatchCamera. serialNumber
		/// holds one of three things: a serial read from the camera, the unknown placeholder, or a
		/// bracketed status label.
		/// </summary>
		public class CameraInfo {
			private string name = "no name";
			private string displayName;
			public string serialNumber = "no sn";
			public string portName;
			/// <summary>
			/// Open camera reference set by MatchCamera on a match; its session is still open when
			/// MatchCamera returns.
			/// </summary>
			public IntPtr cameraHandle = IntPtr.Zero;
			public bool unknownSerialFlag;
			/// <summary>
			/// Filled from CameraModel.isGroupCompatible for groups 1 to 3. LoadCameraList uses
			/// these flags to pick the label for cameras outside this controller's group.
			/// </summary>
			public bool isGroup1Compatible;
			public bool isGroup2Compatible;
			public bool isGroup3Compatible;

			#region Constructors

			public CameraInfo() {
			}
			#endregion  Constructors

			#region Properties

			public string DisplayName { get { return displayName; } set { displayName = value; } }
			public string Name { get { return name; } set { name = value; } }
			/// <summary>
			/// True only when the serial equals the unknown placeholder exactly; bracketed labels
			/// do not count.
			/// </summary>
			public bool HasUnknownSN { get { return string.Compare(this.serialNumber, CameraController.UnknownSerial) == 0; } }
			/// <summary>
			/// False when the camera could not be opened or belongs to another group: its serial
			/// then holds a " [...]" label instead of a number.
			/// </summary>
			public bool IsAvailable { get { return !this.serialNumber.StartsWith(" ["); } }
			public string GetName() { return DisplayName; }
			/// <summary>
			/// Both lookups pass the device description to CameraModel.FindModelName. A camera
			/// counts as known when the result is anything other than EOS_Unknown.
			/// </summary>
			public bool IsModelKnown() { return CameraModel.FindModelName(Name) != "EOS_Unknown"; }
			public string GetModelName() { return CameraModel.FindModelName(Name); }
			#endregion  Properties
		}
		/// <summary>
		/// Shared list of CameraInfo objects. Each constructor call and each LoadCameraList call
		/// replaces it with a new ArrayList, so references taken from an earlier list go stale.
		/// </summary>
		public static ArrayList cameraList;
		public global::CameraControl.CameraController currentDevice = null;
		#endregion  Class Variables

		#region SDK Imports

		/// <summary>
		/// Each import binds one export of the native SDK library at the relative path shown. All
		/// of them return the SDK's uint error code, where EDS_ERR_OK means success.
		/// </summary>
		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsInitializeSDK")]
		private static extern uint EdsInitializeSDK();

		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsTerminateSDK")]
		private static extern uint EdsTerminateSDK();

		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsSetCameraAddedHandler")]
		private static extern uint EdsSetCameraAddedHandler(SOLDAFEN.EDSDK.EdsCameraAddedHandler inHandler, IntPtr inContext);

		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsSetPropertyEventHandler")]
		private static extern uint EdsSetPropertyEventHandler(IntPtr inRef, uint inEvent, SOLDAFEN.EDSDK.EdsPropertyEventHandler inPropertyEventHandler, IntPtr inContext);

		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsSetObjectEventHandler")]
		private static extern uint EdsSetObjectEventHandler(IntPtr inRef, uint inEvent, SOLDAFEN.EDSDK.EdsObjectEventHandler inObjectEventHandler, IntPtr inContext);

		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsSetCameraStateEventHandler")]
		private static extern uint EdsSetCameraStateEventHandler(IntPtr inRef, uint inEvent, SOLDAFEN.EDSDK.EdsStateEventHandler inStateEventHandler, IntPtr inContext);

		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsGetCameraList")]
		private static extern uint EdsGetCameraList(out IntPtr outCameraList);

		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsGetChildCount")]
		private static extern uint EdsGetChildCount(IntPtr inListRef, out int outCount);

		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsGetChildAtIndex")]
		private static extern uint EdsGetChildAtIndex(IntPtr inListRef, int inIndex, out IntPtr outRef);

		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsGetDeviceInfo")]
		private static extern uint EdsGetDeviceInfo(IntPtr inCameraRef, out SOLDAFEN.EDSDK.EdsDeviceInfo outDeviceInfo);

		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsOpenSession")]
		private static extern uint EdsOpenSession(IntPtr inCameraRef);

		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsCloseSession")]
		private static extern uint EdsCloseSession(IntPtr inCameraRef);

		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsRelease")]
		private static extern uint EdsRelease(IntPtr inRef);

		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsGetPropertySize")]
		private static extern uint EdsGetPropertySize(IntPtr inRef, uint inPropertyID, int inParam, out SOLDAFEN.EDSDK.EdsDataType outDataType, out int outSize);

		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsGetPropertyData")]
		private static extern uint EdsGetPropertyData(IntPtr inRef, uint inPropertyID, int inParam, int inPropertySize, IntPtr outPropertyData);

		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsGetDirectoryItemInfo")]
		private static extern uint EdsGetDirectoryItemInfo(IntPtr inDirItemRef, out SOLDAFEN.EDSDK.EdsDirectoryItemInfo outDirItemInfo);

		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsSendCommand")]
		private static extern uint EdsSendCommand(IntPtr inCameraRef, uint inCommand, int inParam);

		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsSendStatusCommand")]
		private static extern uint EdsSendStatusCommand(IntPtr inCameraRef, uint inCommand, int inParam);

		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsSetPropertyData")]
		private static extern uint EdsSetPropertyData(IntPtr inRef, uint inPropertyID, int inParam, int inPropertyDataSize, [In][MarshalAs(UnmanagedType.AsAny)] object inPropertyData);

		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsGetPropertyDesc")]
		private static extern uint EdsGetPropertyDesc(IntPtr inCameraRef, uint inPropertyID, out SOLDAFEN.EDSDK.EdsPropertyDesc outPropertyDesc);

		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsCreateFileStream")]
		private static extern uint EdsCreateFileStream(string inFileName, SOLDAFEN.EDSDK.EdsFileCreateDisposition inCreateDisposition, SOLDAFEN.EDSDK.EdsAccess inDesiredAccess, out IntPtr outStream);

		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsSetProgressCallback")]
		private static extern uint EdsSetProgressCallback(IntPtr inRef, SOLDAFEN.EDSDK.EdsProgressCallback inProgressCallback, SOLDAFEN.EDSDK.EdsProgressOption inProgressOption, IntPtr inContext);

		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsDownload")]
		private static extern uint EdsDownload(IntPtr inDirItemRef, uint inReadSize, IntPtr outStream);

		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsCreateImageRef")]
		private static extern uint EdsCreateImageRef(IntPtr inStreamRef, out IntPtr outImageRef);

		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsGetImageInfo")]
		private static extern uint EdsGetImageInfo(IntPtr inImageRef, SOLDAFEN.EDSDK.EdsImageSource inImageSource, out SOLDAFEN.EDSDK.EdsImageInfo outImageInfo);

		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsCreateMemoryStreamFromPointer")]
		private static extern uint EdsCreateMemoryStreamFromPointer(IntPtr inPointer, uint inSize, out IntPtr outStream);

		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsGetImage")]
		private static extern uint EdsGetImage(IntPtr inImageRef, SOLDAFEN.EDSDK.EdsImageSource inImageSource, SOLDAFEN.EDSDK.EdsTargetImageType inImageType, SOLDAFEN.EDSDK.EdsRect inSrcRect, SOLDAFEN.EDSDK.EdsSize inDstSize, IntPtr outStream);

		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsGetPointer")]
		private static extern uint EdsGetPointer(IntPtr inStreamRef, out IntPtr outPointer);

		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsDownloadThumbnail")]
		private static extern uint EdsDownloadThumbnail(IntPtr inDirItemRef, IntPtr outStream);

		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsGetLength")]
		private static extern uint EdsGetLength(IntPtr inStreamRef, out uint outLength);

		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsCreateMemoryStream")]
		private static extern uint EdsCreateMemoryStream(uint inBufferSize, out IntPtr outStream);

		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsCreateEvfImageRef")]
		private static extern uint EdsCreateEvfImageRef(IntPtr inStreamRef, out IntPtr outEvfImageRef);

		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsDownloadEvfImage")]
		private static extern uint EdsDownloadEvfImage(IntPtr inCameraRef, IntPtr outEvfImageRef);

		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsDownloadCancel")]
		private static extern uint EdsDownloadCancel(IntPtr inDirItemRef);

		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsDownloadComplete")]
		private static extern uint EdsDownloadComplete(IntPtr inDirItemRef);

		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsSetCapacity")]
		private static extern uint EdsSetCapacity(IntPtr inCameraRef, SOLDAFEN.EDSDK.EdsCapacity inEdsCapacity);

		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsGetVolumeInfo")]
		private static extern uint EdsGetVolumeInfo(IntPtr inVolumeRef, out SOLDAFEN.EDSDK.EdsVolumeInfo outVolumeInfo);

		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsDeleteDirectoryItem")]
		private static extern uint EdsDeleteDirectoryItem(IntPtr inObjectRef);
		#endregion  SDK Imports

		#region Public Class Properties

		public static string LastDownloadedFullPathName { get { return lastDownloadedFullPathName; } set { lastDownloadedFullPathName = value; } }
		/// <summary>
		/// The setter clamps into 640..4096: assigning 100 stores 640, 5000 stores 4096, and 1200
		/// stays 1200.
		/// </summary>
		public static int MinimumDisplayHeight { get { return minimumDisplayHeight; } set { minimumDisplayHeight = Math.Min(4096, Math.Max(640, value)); } }
		#endregion  Public Class Properties

		#region Public Events

		/// <summary>
		/// Adds and removes subscribers on progressHandler; SetProgressHandler instead replaces the
		/// whole list at once.
		/// </summary>
		public static event global::CameraSdk.OpenHandler OnProgressMade {
			add { progressHandler += value; }
			remove { progressHandler -= value; }
		}

		public static event global::Aperture.ShutdownHandler OnCameraAdded {
			add { cameraAddedCallback += value; }
			remove { cameraAddedCallback -= value; }
		}
		#endregion  Public Events

		#region Public Instance Methods

		/// <summary>
		/// Virtual one-to-one wrappers over the imports, so a subclass can substitute its own
		/// binding. The higher-level methods here call through them, except LoadBitmapFromFile,
		/// which calls two imports directly.
		/// </summary>
		public virtual uint Initialize() {
			return EdsInitializeSDK();
		}

		public virtual uint Terminate() {
			return EdsTerminateSDK();
		}

		public virtual uint SetCameraAddedHandler(SOLDAFEN.EDSDK.EdsCameraAddedHandler inHandler, IntPtr inContext) {
			return EdsSetCameraAddedHandler(inHandler, IntPtr.Zero);
		}

		public virtual uint SetPropertyEventHandler(IntPtr inRef, uint inEvent, SOLDAFEN.EDSDK.EdsPropertyEventHandler inPropertyEventHandler, IntPtr inContext) {
			return EdsSetPropertyEventHandler(inRef, inEvent, inPropertyEventHandler, inContext);
		}

		public virtual uint SetObjectEventHandler(IntPtr inRef, uint inEvent, SOLDAFEN.EDSDK.EdsObjectEventHandler inObjectEventHandler, IntPtr inContext) {
			return EdsSetObjectEventHandler(inRef, inEvent, inObjectEventHandler, inContext);
		}

		public virtual uint SetCameraStateEventHandler(IntPtr inRef, uint inEvent, SOLDAFEN.EDSDK.EdsStateEventHandler inStateEventHandler, IntPtr inContext) {
			return EdsSetCameraStateEventHandler(inRef, inEvent, inStateEventHandler, inContext);
		}

		public virtual uint GetCameraList(out IntPtr outCameraList) {
			return EdsGetCameraList(out outCameraList);
		}

		public virtual uint GetChildCount(IntPtr inListRef, out int outCount) {
			return EdsGetChildCount(inListRef, out outCount);
		}

		public virtual uint GetChildAtIndex(IntPtr inListRef, int inIndex, out IntPtr outCameraRef) {
			return EdsGetChildAtIndex(inListRef, inIndex, out outCameraRef);
		}

		public virtual uint GetDeviceInfo(IntPtr inCameraRef, out SOLDAFEN.EDSDK.EdsDeviceInfo outDeviceInfo) {
			return EdsGetDeviceInfo(inCameraRef, out outDeviceInfo);
		}

		public virtual uint OpenSession(IntPtr inCameraRef) {
			return EdsOpenSession(inCameraRef);
		}

		public virtual uint CloseSession(IntPtr inCameraRef) {
			return EdsCloseSession(inCameraRef);
		}

		public virtual uint Release(IntPtr inRef) {
			return EdsRelease(inRef);
		}

		public virtual uint GetPropertySize(IntPtr inRef, uint inPropertyID, int inParam, out SOLDAFEN.EDSDK.EdsDataType outDataType, out int outSize) {
			return EdsGetPropertySize(inRef, inPropertyID, inParam, out outDataType, out outSize);
		}

		/// <summary>
		/// Reads a property into a four-byte unmanaged buffer. outPropertyData is copied from the
		/// buffer whatever the SDK returned, so callers should trust it only when the result is
		/// EDS_ERR_OK.
		/// </summary>
		public virtual uint GetUIntProperty(IntPtr inRef, uint inPropertyID, int inParam, out uint outPropertyData) {
			int PropertySize = Marshal.SizeOf(typeof(uint));
			IntPtr Buffer = Marshal.AllocHGlobal(PropertySize);
			uint err = EdsGetPropertyData(inRef, inPropertyID, inParam, PropertySize, Buffer);
			outPropertyData = (uint)Marshal.PtrToStructure(Buffer, typeof(uint));
			Marshal.FreeHGlobal(Buffer);
			return err;
		}

		public virtual uint GetTimeProperty(IntPtr inRef, uint inPropertyID, int inParam, out SOLDAFEN.EDSDK.EdsTime outPropertyData) {
			int PropertySize = Marshal.SizeOf(typeof(SOLDAFEN.EDSDK.EdsTime));
			IntPtr Buffer = Marshal.AllocHGlobal(PropertySize);
			uint err = EdsGetPropertyData(inRef, inPropertyID, inParam, PropertySize, Buffer);
			outPropertyData = (SOLDAFEN.EDSDK.EdsTime)Marshal.PtrToStructure(Buffer, typeof(SOLDAFEN.EDSDK.EdsTime));
			Marshal.FreeHGlobal(Buffer);
			return err;
		}

		/// <summary>
		/// Reads at most 256 bytes and decodes them as a null-terminated ANSI string; the buffer is
		/// freed before returning.
		/// </summary>
		public virtual uint GetStringProperty(IntPtr inRef, uint inPropertyID, int inParam, out string outPropertyData) {
			IntPtr PropertyChar = Marshal.AllocHGlobal(256);
			uint err = EdsGetPropertyData(inRef, inPropertyID, inParam, 256, PropertyChar);
			outPropertyData = Marshal.PtrToStringAnsi(PropertyChar);
			Marshal.FreeHGlobal(PropertyChar);
			return err;
		}

		/// <summary>
		/// Asks the SDK for the property's size first, always with parameter 0, and allocates
		/// exactly that many bytes before reading. Only the read's error code is returned.
		/// </summary>
		public virtual uint GetStringPropertyBySize(IntPtr inRef, uint inPropertyID, int inParam, out string outPropertyData) {
			int PropertySize = 0;
			SOLDAFEN.EDSDK.EdsDataType TypeReturned;
			uint err = EdsGetPropertySize(inRef, inPropertyID, 0, out TypeReturned, out PropertySize);
			IntPtr PropertyChar = Marshal.AllocHGlobal(PropertySize);
			err = EdsGetPropertyData(inRef, inPropertyID, inParam, PropertySize, PropertyChar);
			outPropertyData = Marshal.PtrToStringAnsi(PropertyChar);
			Marshal.FreeHGlobal(PropertyChar);
			return err;
		}

		/// <summary>
		/// Uses the same size-first read as GetStringPropertyBySize, but unpacks the structure only
		/// on success. On failure the caller gets a default EdsFocusInfo.
		/// </summary>
		public virtual uint GetFocusInfoProperty(IntPtr inRef, uint inPropertyID, int inParam, out SOLDAFEN.EDSDK.EdsFocusInfo outPropertyData) {
			int PropertySize = 0;
			SOLDAFEN.EDSDK.EdsDataType TypeReturned;
			uint err = EdsGetPropertySize(inRef, inPropertyID, 0, out TypeReturned, out PropertySize);
			IntPtr PropertyFocus = Marshal.AllocHGlobal(PropertySize);
			err = EdsGetPropertyData(inRef, inPropertyID, inParam, PropertySize, PropertyFocus);
			if (err == SOLDAFEN.EDSDK.EDS_ERR_OK)
				outPropertyData = (SOLDAFEN.EDSDK.EdsFocusInfo)Marshal.PtrToStructure(PropertyFocus, typeof(SOLDAFEN.EDSDK.EdsFocusInfo));
			else
				outPropertyData = new SOLDAFEN.EDSDK.EdsFocusInfo();
			Marshal.FreeHGlobal(PropertyFocus);
			return err;
		}

		/// <summary>
		/// The rational, point, rect, size and histogram readers follow the GetUIntProperty
		/// pattern. The buffer is sized from the managed struct layout, and the output is unpacked
		/// whatever the error code.
		/// </summary>
		public virtual uint GetRationalProperty(IntPtr inRef, uint inPropertyID, int inParam, out SOLDAFEN.EDSDK.EdsRational outPropertyData) {
			int PropertySize = Marshal.SizeOf(typeof(SOLDAFEN.EDSDK.EdsRational));
			IntPtr Buffer = Marshal.AllocHGlobal(PropertySize);
			uint err = EdsGetPropertyData(inRef, inPropertyID, inParam, PropertySize, Buffer);
			outPropertyData = (SOLDAFEN.EDSDK.EdsRational)Marshal.PtrToStructure(Buffer, typeof(SOLDAFEN.EDSDK.EdsRational));
			Marshal.FreeHGlobal(Buffer);
			return err;
		}

		public virtual uint GetPointProperty(IntPtr inRef, uint inPropertyID, int inParam, out SOLDAFEN.EDSDK.EdsPoint outPropertyData) {
			int PropertySize = Marshal.SizeOf(typeof(SOLDAFEN.EDSDK.EdsPoint));
			IntPtr Buffer=Marshal.AllocHGlobal(PropertySize);
			uint err=EdsGetPropertyData(inRef,inPropertyID,inParam,PropertySize,Buffer);
			outPropertyData=(SOLDAFEN.EDSDK.EdsPoint)Marshal.PtrToStructure(Buffer,typeof(SOLDAFEN.EDSDK.EdsPoint));
			Marshal.FreeHGlobal(Buffer);
			return err;
		}

		public virtual uint GetRectProperty(IntPtr inRef, uint inPropertyID, int inParam, out SOLDAFEN.EDSDK.EdsRect outPropertyData) {
			int PropertySize = Marshal.SizeOf(typeof(SOLDAFEN.EDSDK.EdsRect));
			IntPtr Buffer = Marshal.AllocHGlobal(PropertySize);
			uint err = EdsGetPropertyData(inRef, inPropertyID, inParam, PropertySize, Buffer);
			outPropertyData = (SOLDAFEN.EDSDK.EdsRect)Marshal.PtrToStructure(Buffer, typeof(SOLDAFEN.EDSDK.EdsRect));
			Marshal.FreeHGlobal(Buffer);
			return err;
		}

		public virtual uint GetSizeProperty(IntPtr inRef, uint inPropertyID, int inParam, out SOLDAFEN.EDSDK.EdsSize outPropertyData) {
			int PropertySize = Marshal.SizeOf(typeof(SOLDAFEN.EDSDK.EdsSize));
			IntPtr Buffer = Marshal.AllocHGlobal(PropertySize);
			uint err = EdsGetPropertyData(inRef, inPropertyID, inParam, PropertySize, Buffer);
			outPropertyData = (SOLDAFEN.EDSDK.EdsSize)Marshal.PtrToStructure(Buffer, typeof(SOLDAFEN.EDSDK.EdsSize));
			Marshal.FreeHGlobal(Buffer);
			return err;
		}

		public virtual uint GetHistogramProperty(IntPtr inRef, uint inPropertyID, int inParam, out SOLDAFEN.EDSDK.EdsHistogram outPropertyData) {
			int PropertySize = Marshal.SizeOf(typeof(SOLDAFEN.EDSDK.EdsHistogram));
			IntPtr Buffer = Marshal.AllocHGlobal(PropertySize);
			uint err = EdsGetPropertyData(inRef, inPropertyID, inParam, PropertySize, Buffer);
			outPropertyData = (SOLDAFEN.EDSDK.EdsHistogram)Marshal.PtrToStructure(Buffer, typeof(SOLDAFEN.EDSDK.EdsHistogram));
			Marshal.FreeHGlobal(Buffer);
			return err;
		}

		public virtual uint GetDirectoryItemInfo(IntPtr inDirItemRef, out SOLDAFEN.EDSDK.EdsDirectoryItemInfo outDirItemInfo) {
			return EdsGetDirectoryItemInfo(inDirItemRef, out outDirItemInfo);
		}

		public virtual uint SendCommand(IntPtr inCameraRef, uint inCommand, int inParam) {
			return EdsSendCommand(inCameraRef, inCommand, inParam);
		}

		public virtual uint SendStatusCommand(IntPtr inCameraRef, uint inCommand, int inParam) {
			return EdsSendStatusCommand(inCameraRef, inCommand, inParam);
		}

		public virtual uint SetPropertyData(IntPtr inRef, uint inPropertyID, int inParam, int inPropertyDataSize, [In][MarshalAs(UnmanagedType.AsAny)] object inPropertyData) {
			return EdsSetPropertyData(inRef, inPropertyID, inParam, inPropertyDataSize, inPropertyData);
		}

		public virtual uint GetPropertyDesc(IntPtr inCameraRef, uint inPropertyID, out SOLDAFEN.EDSDK.EdsPropertyDesc outPropertyDesc) {
			return EdsGetPropertyDesc(inCameraRef, inPropertyID, out outPropertyDesc);
		}

		public virtual uint CreateFileStream(string inFileName, SOLDAFEN.EDSDK.EdsFileCreateDisposition inCreateDisposition, SOLDAFEN.EDSDK.EdsAccess inDesiredAccess, out IntPtr outStream) {
			return EdsCreateFileStream(inFileName, inCreateDisposition, inDesiredAccess, out outStream);
		}

		public virtual uint SetProgressCallback(IntPtr inRef, SOLDAFEN.EDSDK.EdsProgressCallback inProgressCallback, SOLDAFEN.EDSDK.EdsProgressOption inProgressOption, IntPtr inContext) {
			return EdsSetProgressCallback(inRef, inProgressCallback, inProgressOption, inContext);
		}

		public virtual uint Download(IntPtr inDirItemRef, uint inReadSize, IntPtr outStream) {
			return EdsDownload(inDirItemRef, inReadSize, outStream);
		}

		public virtual uint CreateImageRef(IntPtr inStreamRef, out IntPtr outImageRef) {
			return EdsCreateImageRef(inStreamRef, out outImageRef);
		}

		public virtual uint GetImageInfo(IntPtr inImageRef, SOLDAFEN.EDSDK.EdsImageSource inImageSource, out SOLDAFEN.EDSDK.EdsImageInfo outImageInfo) {
			return EdsGetImageInfo(inImageRef, inImageSource, out outImageInfo);
		}

		public virtual uint CreateMemoryStreamFromPointer(IntPtr inPointer, uint inSize, out IntPtr outStream) {
			return EdsCreateMemoryStreamFromPointer(inPointer, inSize, out outStream);
		}

		public virtual uint GetImage(IntPtr inImageRef, SOLDAFEN.EDSDK.EdsImageSource inImageSource, SOLDAFEN.EDSDK.EdsTargetImageType inImageType, SOLDAFEN.EDSDK.EdsRect inSrcRect, SOLDAFEN.EDSDK.EdsSize inDstSize, IntPtr outStream) {
			return EdsGetImage(inImageRef, inImageSource, inImageType, inSrcRect, inDstSize, outStream);
		}

		public virtual uint GetPointer(IntPtr inStreamRef, out IntPtr outPointer) {
			return EdsGetPointer(inStreamRef, out outPointer);
		}

		public virtual uint DownloadThumbnail(IntPtr inDirItemRef, IntPtr outStream) {
			return EdsDownloadThumbnail(inDirItemRef, outStream);
		}

		public virtual uint GetLength(IntPtr inStreamRef, out uint outLength) {
			return EdsGetLength(inStreamRef, out outLength);
		}

		public virtual uint CreateMemoryStream(uint inBufferSize, out IntPtr outStream) {
			return EdsCreateMemoryStream(inBufferSize, out outStream);
		}

		public virtual uint CreateEvfImageRef(IntPtr inCameraRef, out IntPtr outEvfImageRef) {
			return EdsCreateEvfImageRef(inCameraRef, out outEvfImageRef);
		}

		public virtual uint DownloadEvfImage(IntPtr inCameraRef, IntPtr outStream) {
			return EdsDownloadEvfImage(inCameraRef, outStream);
		}

		public virtual uint DownloadCancel(IntPtr inDirItemRef) {
			return EdsDownloadCancel(inDirItemRef);
		}

		public virtual uint DownloadComplete(IntPtr inDirItemRef) {
			return EdsDownloadComplete(inDirItemRef);
		}

		public virtual uint SetCapacity(IntPtr inCameraRef, SOLDAFEN.EDSDK.EdsCapacity inEdsCapacity) {
			return EdsSetCapacity(inCameraRef, inEdsCapacity);
		}

		public virtual uint GetVolumeInfo(IntPtr inVolumeRef, out SOLDAFEN.EDSDK.EdsVolumeInfo outVolumeInfo) {
			return EdsGetVolumeInfo(inVolumeRef, out outVolumeInfo);
		}

		public virtual uint DeleteDirectoryItem(IntPtr inObjectRef) {
			return EdsDeleteDirectoryItem(inObjectRef);
		}
		#endregion  Public Instance Methods

		#region Public Class Methods

		/// <summary>
		/// Registers HandleCameraAdded with the SDK only once; later calls do nothing until
		/// ReleaseSdk clears the stored delegate. A non-OK result throws SdkException.
		/// </summary>
		public void RegisterCameraAddedHandler() {
			uint err;
			if (cameraAddedHandler == null) {
				cameraAddedHandler = new SOLDAFEN.EDSDK.EdsCameraAddedHandler(CameraController.HandleCameraAdded);
				err = SetCameraAddedHandler(cameraAddedHandler, IntPtr.Zero);
				if (err != SOLDAFEN.EDSDK.EDS_ERR_OK)
					throw new global::CameraSdk2.SdkException(TalmeVio.Properties.Resources.EDSDK_CameraAddedHandler, err);
			}
		}

		/// <summary>
		/// Native callback: fans out to OnCameraAdded subscribers and always reports success to the
		/// SDK. inContext is not read.
		/// </summary>
		public static uint HandleCameraAdded(IntPtr inContext) {
			RaiseCameraAdded();
			return SOLDAFEN.EDSDK.EDS_ERR_OK;
		}

		private static void RaiseCameraAdded() {
			if (cameraAddedCallback != null)
				cameraAddedCallback(new global::Events.ShutterSetting());
		}

		/// <summary>
		/// Returns S unchanged when no resolver is set; otherwise the resolver's result becomes the
		/// download path.
		/// </summary>
		public static string ResolveFileName(string S, uint uintGroupID, global::CameraControl2.CameraController outer) {
			if (fileNameResolver != null)
				return CameraController.fileNameResolver(S, uintGroupID, outer);
			return S;
		}

		public void SetFileNameResolver(CameraController.FileNameResolver newVal) {
			fileNameResolver = newVal;
		}

		/// <summary>
		/// Used as the SDK progress callback by the download methods. It forwards the progress
		/// value to RaiseProgress and returns OK without setting cancel, so a transfer is never
		/// stopped from here.
		/// </summary>
		public static uint HandleStateEvent(uint samples, IntPtr context, ref bool cancel) {
			RaiseProgress(new global::CameraControls.ProgressEventArgs((int)samples));
			return SOLDAFEN.EDSDK.EDS_ERR_OK;
		}

		/// <summary>
		/// Replaces any handlers subscribed through OnProgressMade instead of adding to them;
		/// passing null removes them all.
		/// </summary>
		public static void SetProgressHandler(global::CameraSdk.OpenHandler newVal) {
			progressHandler = newVal;
		}

		/// <summary>
		/// Posts the handlers to MainForm's thread with a null sender. BeginInvoke returns at once,
		/// so the SDK callback thread does not wait for the UI. MainForm must be non-null whenever
		/// a handler is set.
		/// </summary>
		private static void RaiseProgress(global::CameraControls.ProgressEventArgs e) {
			if (progressHandler != null) {
				MainForm.BeginInvoke(new global::CameraSdk.OpenHandler(progressHandler.Invoke), new Object[] { null, e });
			}
		}

		/// <summary>
		/// Linear search of the installed GDI+ encoders by MIME type; returns null when none
		/// matches.
		/// </summary>
		private ImageCodecInfo GetEncoderInfo(string mimeType) {
			ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
			for (var j = 0; j < encoders.Length; ++j) {
				if (encoders[j].MimeType == mimeType)
					return encoders[j];
			}
			return null;
		}

		/// <summary>
		/// Every new instance resets the shared camera list and MainForm, then prepares JPEG
		/// saving. Any failure while building the encoder settings is swallowed and leaves those
		/// fields null.
		/// </summary>
		public CameraController() {
			currentDevice = null;
			cameraList = new ArrayList();
			MainForm = null;
			try {
				jpegCodec = GetEncoderInfo("image/jpeg");
				encoderParameters = new System.Drawing.Imaging.EncoderParameters(1);
				long jQuality = 70L;
				qualityParameter = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, jQuality);
				encoderParameters.Param[0] = qualityParameter;
			} catch {
			}
		}

		/// <summary>
		/// Clearing the stored delegate first lets RegisterCameraAddedHandler register again after
		/// the SDK is initialized anew.
		/// </summary>
		public uint ReleaseSdk() {
			cameraAddedHandler = null;
			uint err;
			err = Terminate();
			return err;
		}

		~CameraController() {
		}

		/// <summary>
		/// Rebuilds cameraList from the SDK's current device list. Each camera's name, port and
		/// group flags are recorded. Cameras in this controller's group get a short session to read
		/// a serial, and others get a bracketed label. Each camera reference is released at the end
		/// of its iteration, so entries keep no handle. Errors while listing or reading device info
		/// throw SdkException.
		/// </summary>
		public void LoadCameraList() {
			cameraList = new ArrayList();
			IntPtr cameraListRef;
			uint err = GetCameraList(out cameraListRef);
			if (err != SOLDAFEN.EDSDK.EDS_ERR_OK)
				throw new global::CameraSdk2.SdkException(TalmeVio.Properties.Resources.EDSDK_NoCameraList, err);

			var cCameras = 0;
			err = GetChildCount(cameraListRef, out cCameras);
			if (err != SOLDAFEN.EDSDK.EDS_ERR_OK)
				throw new global::CameraSdk2.SdkException(TalmeVio.Properties.Resources.EDSDK_CantGetCameraCount, err);

			// With zero cameras the list is left empty and no error is raised, unlike MatchCamera.
			if (cCameras <= 0) {
			} else {
				for (var i = 0; i < cCameras; i++) {
					var camera_ref = new IntPtr(i);
					err = GetChildAtIndex(cameraListRef, i, out camera_ref);
					if (err != SOLDAFEN.EDSDK.EDS_ERR_OK)
						throw new global::CameraSdk2.SdkException(string.Format(TalmeVio.Properties.Resources.EDSDK_CantGetCameraAtIndex, i), err);

					SOLDAFEN.EDSDK.EdsDeviceInfo device_info;
					err = GetDeviceInfo(camera_ref, out device_info);
					if (err != SOLDAFEN.EDSDK.EDS_ERR_OK)
						throw new global::CameraSdk2.SdkException(string.Format(TalmeVio.Properties.Resources.EDSDK_CantGetDeviceAtIndex, i), err);

					var obj = new CameraController.CameraInfo();
					obj.Name = device_info.szDeviceDescription;
					obj.portName = device_info.szPortName;
					obj.isGroup1Compatible = CameraModel.isGroupCompatible(obj.Name, 1);
					obj.isGroup2Compatible = CameraModel.isGroupCompatible(obj.Name, 2);
					obj.isGroup3Compatible = CameraModel.isGroupCompatible(obj.Name, 3);

					if (CameraModel.isGroupCompatible(obj.Name, this.CameraGroup)) {
						err = OpenSession(camera_ref);
						if (err == SOLDAFEN.EDSDK.EDS_ERR_OK) {
							// The serial read depends on the runtime subclass. The legacy model
							// reads property 21 as a string at once. The four SDK wrapper types
							// listed wait one second after opening, then do the same read. Any
							// other type reads property 3 as an unsigned integer and formats it in
							// decimal. A failed read stores the unknown placeholder.
							if (GetType() == typeof(global::AutoFocusEvents.LegacyCameraModel)) {
								string outPropertyData;
								err = GetStringProperty(camera_ref, 21, 0, out outPropertyData);
								if (err == SOLDAFEN.EDSDK.EDS_ERR_OK) {
									obj.serialNumber = outPropertyData;
									obj.unknownSerialFlag = true;
								} else {
									obj.serialNumber = CameraController.UnknownSerial;
									obj.unknownSerialFlag = true;
								}
							} else if (GetType() == typeof(EdsdkWrapper) || GetType() == typeof(global::CameraSdk.CanonSdkCamera) || GetType() == typeof(global::AutoFocusEvents.EdsdkApi) || GetType() == typeof(global::CameraSdk.EdsdkApi)) {
								System.Threading.Thread.Sleep(1000);
								string outPropertyData;
								err = GetStringProperty(camera_ref, 21, 0, out outPropertyData);
								if (err == SOLDAFEN.EDSDK.EDS_ERR_OK) {
									obj.serialNumber = outPropertyData;
									obj.unknownSerialFlag = true;
								} else {
									obj.serialNumber = CameraController.UnknownSerial;
									obj.unknownSerialFlag = true;
								}
							} else {
								uint outPropertyData;
								err = GetUIntProperty(camera_ref, 3, 0, out outPropertyData);
								if (err == SOLDAFEN.EDSDK.EDS_ERR_OK) {
									obj.serialNumber = outPropertyData.ToString();
									obj.unknownSerialFlag = true;
								} else {
									obj.serialNumber = CameraController.UnknownSerial;
									obj.unknownSerialFlag = true;
								}
							}
							// The session is closed again here; MatchCamera reopens one when a
							// specific camera is chosen.
							err = CloseSession(camera_ref);
						} else {
							// Busy, internal-error and unsupported cameras stay in the list with a
							// bracketed label, which makes IsAvailable false. Any other open
							// failure aborts the whole listing with SdkException.
							if (err == SOLDAFEN.EDSDK.EDS_ERR_COMM_PORT_IS_IN_USE)
								obj.serialNumber = " [Comm port in use]";
							else if (err == SOLDAFEN.EDSDK.EDS_ERR_INTERNAL_ERROR) {
								obj.serialNumber = " [Not available]";
							} else if (err == SOLDAFEN.EDSDK.EDS_ERR_NOT_SUPPORTED) {
								obj.serialNumber = " [Not supported]";
							} else
								throw new global::CameraSdk2.SdkException(string.Format(TalmeVio.Properties.Resources.EDSDK_CantConnect, device_info.szDeviceDescription, i), err);

						}
					} else {
						// Cameras outside this controller's group are not opened. The label names
						// the lowest group number they fit, or marks the model unrecognized.
						if (obj.isGroup1Compatible)
							obj.serialNumber = " [Group 1]";
						else if (obj.isGroup2Compatible)
							obj.serialNumber = " [Group 2]";
						else if (obj.isGroup3Compatible)
							obj.serialNumber = " [Group 3]";
						else
							obj.serialNumber = " [Unrecognized model]";
					}

					// The Release result is not checked; the CameraInfo keeps only descriptive
					// data, no handle.
					var err2 = Release(camera_ref);
					obj.DisplayName = string.Format(CameraController.DisplayNameFormat, obj.Name, obj.serialNumber);
					CameraController.cameraList.Add(obj);
				}
			}
		}

		/// <summary>
		/// Walks the SDK camera list for a device whose description equals cam.Name. On success it
		/// returns true and leaves an open session stored in cam.cameraHandle. A camera with the
		/// placeholder serial matches the first device of that name, and its serial and DisplayName
		/// are refreshed. Otherwise the serial read from the device must equal cam.serialNumber as
		/// a string. Throws when no cameras are found or any listing call fails.
		/// </summary>
		public bool MatchCamera(CameraInfo cam) {
			var cameraFound = false;

			IntPtr cameraListRef;
			uint err = GetCameraList(out cameraListRef);
			if (err != SOLDAFEN.EDSDK.EDS_ERR_OK)
				throw new global::CameraSdk2.SdkException(TalmeVio.Properties.Resources.EDSDK_NoCameraList, err);

			var cCameras = 0;
			err = GetChildCount(cameraListRef, out cCameras);
			if (err != SOLDAFEN.EDSDK.EDS_ERR_OK)
				throw new global::CameraSdk2.SdkException(TalmeVio.Properties.Resources.EDSDK_CantGetCameraCount, err);
			else if (cCameras <= 0)
				throw new global::CameraSdk2.SdkException(TalmeVio.Properties.Resources.EDSDK_NoCamerasDetected);

			// The index advances only on a miss, so the matched reference is not released and the
			// loop ends with cameraFound set.
			for (var i = 0; i < cCameras && !cameraFound; ) {
				var camera_ref = new IntPtr(i);
				err = GetChildAtIndex(cameraListRef, i, out camera_ref);
				if (err != SOLDAFEN.EDSDK.EDS_ERR_OK)
					throw new global::CameraSdk2.SdkException(string.Format(TalmeVio.Properties.Resources.EDSDK_CantGetCameraAtIndex, i), err);

				SOLDAFEN.EDSDK.EdsDeviceInfo device_info;
				err = GetDeviceInfo(camera_ref, out device_info);
				if (err != SOLDAFEN.EDSDK.EDS_ERR_OK)
					throw new global::CameraSdk2.SdkException(string.Format(TalmeVio.Properties.Resources.EDSDK_CantGetDeviceAtIndex, i), err);

				if (string.Compare(cam.Name, device_info.szDeviceDescription) == 0) {
					err = OpenSession(camera_ref);
					if (err == SOLDAFEN.EDSDK.EDS_ERR_OK) {
						if (cam.HasUnknownSN) {
							cameraFound = true;
							if (GetType() == typeof(global::AutoFocusEvents.LegacyCameraModel)) {
								string outPropertyData;
								err = GetStringProperty(camera_ref, 21, 0, out outPropertyData);
								if (err == SOLDAFEN.EDSDK.EDS_ERR_OK) {
									cam.serialNumber = outPropertyData;
								} else {
									cam.serialNumber = CameraController.UnknownSerial;
								}
							} else if (GetType() == typeof(EdsdkWrapper) || GetType() == typeof(global::CameraSdk.CanonSdkCamera) || GetType() == typeof(global::AutoFocusEvents.EdsdkApi) || GetType() == typeof(global::CameraSdk.EdsdkApi)) {
								System.Threading.Thread.Sleep(1000);
								string outPropertyData;
								// This branch reads the string with a buffer sized by the SDK
								// instead of the fixed 256 bytes.
								err = GetStringPropertyBySize(camera_ref, 21, 0, out outPropertyData);
								if (err == SOLDAFEN.EDSDK.EDS_ERR_OK) {
									cam.serialNumber = outPropertyData;
								} else {
									cam.serialNumber = CameraController.UnknownSerial;
								}
							} else {
								uint outPropertyData;
								err = GetUIntProperty(camera_ref, 3, 0, out outPropertyData);
								if (err == SOLDAFEN.EDSDK.EDS_ERR_OK) {
									cam.serialNumber = outPropertyData.ToString();
								} else {
									cam.serialNumber = CameraController.UnknownSerial;
								}
							}
							cam.DisplayName = string.Format(CameraController.DisplayNameFormat, cam.Name, cam.serialNumber);
						} else {
							if (GetType() == typeof(global::AutoFocusEvents.LegacyCameraModel)) {
								string outPropertyData;
								err = GetStringProperty(camera_ref, 21, 0, out outPropertyData);
								if (err == SOLDAFEN.EDSDK.EDS_ERR_OK) {
									if (string.Compare(cam.serialNumber, outPropertyData) == 0) {
										cameraFound = true;
									}
								} else
									err = CloseSession(camera_ref);
							} else if (GetType() == typeof(EdsdkWrapper) || GetType() == typeof(global::CameraSdk.CanonSdkCamera) || GetType() == typeof(global::AutoFocusEvents.EdsdkApi) || GetType() == typeof(global::CameraSdk.EdsdkApi)) {
								System.Threading.Thread.Sleep(1000);
								string outPropertyData;
								err = GetStringProperty(camera_ref, 21, 0, out outPropertyData);
								if (err == SOLDAFEN.EDSDK.EDS_ERR_OK) {
									if (string.Compare(cam.serialNumber, outPropertyData) == 0) {
										cameraFound = true;
									}
								} else
									err = CloseSession(camera_ref);
							} else {
								uint outPropertyData;
								err = GetUIntProperty(camera_ref, 3, 0, out outPropertyData);
								if (err == SOLDAFEN.EDSDK.EDS_ERR_OK) {
									if (string.Compare(cam.serialNumber, outPropertyData.ToString()) == 0) {
										cameraFound = true;
									}
								} else
									err = CloseSession(camera_ref);

							}
						}
					}
				}
				// On a match, ownership of the open session and reference passes through
				// cam.cameraHandle to the caller, who must close the session and release the
				// reference later.
				if (cameraFound) {
					cam.cameraHandle = camera_ref;
					cam.portName = device_info.szPortName;
				} else {
					i++;
					err = Release(camera_ref);
				}
			}
			return cameraFound;
		}

		/// <summary>
		/// Closes the session on the node's device and releases its reference, ignoring both error
		/// codes. The node's handle is left as it was.
		/// </summary>
		public void ReleaseDevice(global::CameraControl2.CameraController camNode) {
			var err1 = CloseSession(camNode.CameraDevice);
			var err2 = Release(camNode.CameraDevice);
		}

		/// <summary>
		/// Builds a map from display name to value for an enum; a null type gives an empty map.
		/// Each boxed value is unboxed as uint outside the try, so enumType must have uint as its
		/// underlying type. A name that formats to an existing key makes Add throw, which is
		/// swallowed, so the first value wins.
		/// </summary>
		public virtual Dictionary<string, int> GetEnumNames(Type enumType) {
			Dictionary<string, int> dictionary = new Dictionary<string, int>();
			uint value;
			if (enumType != null) {
				foreach (object value_loopVariable in System.Enum.GetValues(enumType)) {
					value = (uint)value_loopVariable;
					try {
						dictionary.Add(FormatDisplayValue(enumType, System.Enum.GetName(enumType, value)), (int)value);
					} catch {
					}
				}
			}
			return dictionary;
		}

		/// <summary>
		/// Returns null when low_val matches no member.
		/// </summary>
		public virtual string GetEnumName(Type enumType, int low_val) {
			string name = System.Enum.GetName(enumType, low_val);
			return name;
		}

		/// <summary>
		/// Turns an SDK enum member name into the text shown to users, with rules per enum type;
		/// null or empty input yields the literal "null string". For example, aperture f5_6 becomes
		/// f5.6, shutter T1_250 becomes 1/250, ISO_400 becomes 400, and exposure P1_1_3 becomes +1
		/// 1/3.
		/// </summary>
		public static string FormatDisplayValue(Type enumType, string pName) {
			if (pName == null || pName.Length == 0)
				return "null string";
			var name = pName;
			if (object.Equals(typeof(SOLDAFEN.EDSDK.EdsAv), enumType)) {
				if (name.EndsWith("_1_2"))
					name = name.Replace("_1_2", "*");
				name = name.Replace('_', '.');
			} else if (object.Equals(typeof(SOLDAFEN.EDSDK.EdsTv), enumType)) {
				if (name.EndsWith("_1_2"))
					name = name.Replace("_1_2", "*");
				// Order matters here. s becomes a double quote before p becomes a decimal point,
				// and a point directly followed by an asterisk is turned back into a quote. A name
				// like T0p5s therefore reads 0.5" once the T is removed.
				name = name.Replace('s', '"');
				name = name.Replace('p', '.');
				name = name.Replace(".*", "\"*");
				name = name.Replace('_', '/');
				name = name.Replace("T", "");
			} else if (object.Equals(typeof(SOLDAFEN.EDSDK.EdsImageQuality), enumType) ||
				object.Equals(typeof(SOLDAFEN.EDSDK.EdsImageQuality5D50D), enumType) ||
				object.Equals(typeof(SOLDAFEN.EDSDK.EdsImageQuality1Dx), enumType) ||
				object.Equals(typeof(SOLDAFEN.EDSDK.EdsImageQuality1DsMkIII), enumType) ||
				object.Equals(typeof(SOLDAFEN.EDSDK.EdsImageQualityLegacy), enumType) ||
				object.Equals(typeof(SOLDAFEN.EDSDK.EdsImageQualityLegacy1DMkII), enumType) ||
				object.Equals(typeof(SOLDAFEN.EDSDK.EdsImageQualityLegacy20D), enumType) ||
				object.Equals(typeof(SOLDAFEN.EDSDK.EdsImageQualityLegacy350D), enumType) ||
				object.Equals(typeof(SOLDAFEN.EDSDK.EdsImageQualityLegacy5D), enumType) ||
				object.Equals(typeof(SOLDAFEN.EDSDK.Eds29ImageQuality), enumType) ||
				object.Equals(typeof(SOLDAFEN.EDSDK.Eds29ImageQuality5D50D), enumType) ||
				object.Equals(typeof(SOLDAFEN.EDSDK.Eds29ImageQuality1Dx), enumType)
				) {
				// For every quality enum listed, underscores become spaces and p becomes a plus
				// sign.
				name = name.Replace('_', ' ');
				name = name.Replace('p', '+');
			} else if (object.Equals(typeof(SOLDAFEN.EDSDK.EdsBracket), enumType)) {
				name = name.Replace('_', '+');
			} else if (object.Equals(typeof(SOLDAFEN.EDSDK.EdsISO), enumType)) {
				name = name.Replace("ISO_", "");
			} else if (object.Equals(typeof(SOLDAFEN.EDSDK.EdsExposureCompensation), enumType)) {
				// The fraction suffix is split off before underscores become spaces. P1_1_3
				// therefore gives P1_ plus 1/3, which becomes +1 1/3 once P and M are mapped to
				// plus and minus.
				if (name.EndsWith("2_3")) {
					name = name.Remove(name.LastIndexOf("2_3"));
					name += "2/3";
				} else if (name.EndsWith("1_3")) {
					name = name.Remove(name.LastIndexOf("1_3"));
					name += "1/3";
				} else if (name.EndsWith("1_2")) {
					name = name.Remove(name.LastIndexOf("1_2"));
					name += "1/2";
				}
				name = name.Replace('_', ' ');
				name = name.Replace('P', '+');
				name = name.Replace('M', '-');
			} else
				name = pName.Replace('_', ' ');
			return name;
		}

		/// <summary>
		/// Extracts a number from an enum member name, the reverse of FormatDisplayValue. It
		/// returns cValue when the name is empty, when the type is not aperture, shutter or ISO, or
		/// when parsing fails. Parsing uses the invariant culture, so the decimal separator is a
		/// dot whatever the user's locale.
		/// </summary>
		public static double ParseDisplayValue(Type enumType, string pName, double cValue) {
			var rVal = cValue;
			if (pName == null || pName.Length == 0)
				return rVal;
			var name = pName;
			if (object.Equals(typeof(SOLDAFEN.EDSDK.EdsAv), enumType)) {
				if (name.EndsWith("_1_2"))
					name = name.Replace("_1_2", "*");
				// f5_6 becomes 5.6; names containing NA keep cValue.
				name = name.Replace("f", "");
				name = name.Replace('_', '.');
				try {
					if (!name.Contains("NA"))
						rVal = Double.Parse(name, System.Globalization.CultureInfo.InvariantCulture);
				} catch {
				}
			} else if (object.Equals(typeof(SOLDAFEN.EDSDK.EdsTv), enumType)) {
				if (name.EndsWith("_1_2"))
					name = name.Replace("_1_2", "");
				// bulb in any letter case maps to 9999. Otherwise the T is dropped and the first
				// matching separator decides. s, a double quote or a dot are read as a decimal
				// point, while _ or / split a fraction, so T1_250 gives 1 / 250 = 0.004.
				if (string.Compare(name, "bulb", true) == 0)
					rVal = 9999;
				else {
					name = name.Replace("T", "");
					if (name.Contains("s")) {
						name = name.Replace('s', '.');
						try {
							rVal = Double.Parse(name, System.Globalization.CultureInfo.InvariantCulture);
						} catch {
						}
					} else if (name.Contains("\"")) {
						name = name.Replace('"', '.');
						try {
							rVal = Double.Parse(name, System.Globalization.CultureInfo.InvariantCulture);
						} catch {
						}
					} else if (name.Contains(".")) {
						try {
							rVal = Double.Parse(name, System.Globalization.CultureInfo.InvariantCulture);
						} catch {
						}
					} else if (name.Contains("_")) {
						// The split is limited to two parts, so any further separator stays in the
						// denominator and makes parsing fail: 1_2_3 keeps cValue.
						var parts = name.Split(new char[] { '_' }, 2);
						try {
							var num = Double.Parse(parts[0], System.Globalization.CultureInfo.InvariantCulture);
							var den = Double.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture);
							rVal = num / den;
						} catch {
						}
					} else if (name.Contains("/")) {
						var parts = name.Split(new char[] { '/' }, 2);
						try {
							var num = Double.Parse(parts[0], System.Globalization.CultureInfo.InvariantCulture);
							var den = Double.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture);
							rVal = num / den;
						} catch {
						}
					}
				}
			} else if (object.Equals(typeof(SOLDAFEN.EDSDK.EdsISO), enumType)) {
				// ISO_Auto keeps cValue; ISO_400 gives 400.
				name = name.Replace("ISO_", "");
				if (name.CompareTo("Auto") != 0) {
					try {
						rVal = Double.Parse(name, System.Globalization.CultureInfo.InvariantCulture);
					} catch {
					}
				}
			}
			return rVal;
		}

		/// <summary>
		/// Downloads a captured item to a file and decodes it through the SDK into a pinned RGB
		/// buffer. From it come thumbnail, preview, overlay and live-view bitmaps, and exposure
		/// data is copied into the ImageFile and back into parameters. Any failure inside the try
		/// cancels the transfer and rethrows as SdkException with the last SDK code. The finally
		/// block releases the SDK objects, including inRef itself, so the caller must not use inRef
		/// afterwards.
		/// </summary>
		public global::CameraControls.ImageFile DownloadImage(IntPtr inRef, global::CameraControl2.CameraController parameters) {
			var captureInfo = new global::CameraControls.ImageFile(parameters.manager);
			var stream = IntPtr.Zero;
			var image_ref = IntPtr.Zero;
			var thumbnailImageRef = IntPtr.Zero;
			var sessionOpened = false;
			SOLDAFEN.EDSDK.EdsProgressCallback progress_callback = null;
			uint err = EDSDK.EDS_ERR_OK;
			var fullPathName = "";
			var isJPG = false;

			// A zero item reference returns the freshly created ImageFile without calling the SDK.
			if (parameters == null || inRef == IntPtr.Zero)
				return captureInfo;

			try {
				SOLDAFEN.EDSDK.EdsDirectoryItemInfo dirItemInfo;
				err = GetDirectoryItemInfo(inRef, out dirItemInfo);
				if (err != SOLDAFEN.EDSDK.EDS_ERR_OK) {
					captureInfo.Flags = err;
					throw new SdkException("SDKGetDirectoryItemInfo", err);
				}
				// The resolver picks the destination, and CreateAlways overwrites any file already
				// at that path. parameters.lastStatus mirrors the path.
				captureInfo.FullPathName = ResolveFileName(dirItemInfo.szFileName, dirItemInfo.GroupID, parameters);
				parameters.lastStatus = string.Copy(captureInfo.FullPathName);
				err = CreateFileStream(captureInfo.FullPathName, SOLDAFEN.EDSDK.EdsFileCreateDisposition.CreateAlways, SOLDAFEN.EDSDK.EdsAccess.ReadWrite, out stream);
				if (err != SOLDAFEN.EDSDK.EDS_ERR_OK) {
					captureInfo.Flags = err;
					throw new SdkException(string.Format("SDKCreateFileStream ({0})", captureInfo.FullPathName) + Environment.NewLine, err);
				}

				// A failure to attach progress reporting is ignored by resetting err, so the
				// download still runs, only without progress events.
				progress_callback = new SOLDAFEN.EDSDK.EdsProgressCallback(CameraController.HandleStateEvent);
				err = SetProgressCallback(stream, progress_callback, SOLDAFEN.EDSDK.EdsProgressOption.Periodically, new IntPtr(0));
				if (err != SOLDAFEN.EDSDK.EDS_ERR_OK) {
					err = 0;
				}

				// From here on the transfer has started, so the finally block must send
				// DownloadComplete.
				sessionOpened = true;

				// Block mode issues whole blocks, then one call for the remainder. A
				// 10,000,000-byte item with a 1024 KB block uses blockSize 1,048,576: nine blocks
				// move 9,437,184 bytes and the last call moves 562,816. When the size is an exact
				// multiple, the remainder call is made with zero. The loop stops at the first
				// non-OK result.
				if (parameters.cameraModel.DownloadInBlocks) {
					var blockSize = (uint)(parameters.cameraModel.DownloadBlockSizeInK * 1024);
					var NumberOfBlocks = dirItemInfo.Size / blockSize;
					for (var i = 0; i < NumberOfBlocks && err == SOLDAFEN.EDSDK.EDS_ERR_OK; i++)
						err = Download(inRef, blockSize, stream);

					var lastSize = dirItemInfo.Size - (NumberOfBlocks * blockSize);
					if (err == SOLDAFEN.EDSDK.EDS_ERR_OK)
						err = Download(inRef, lastSize, stream);
				} else
					err = Download(inRef, dirItemInfo.Size, stream);

				if (err != SOLDAFEN.EDSDK.EDS_ERR_OK) {
					captureInfo.Flags = err;
					throw new SdkException("SDKDownload", err);
				}

				// isJPG is true when the camera file name does not contain .jpg and false when it
				// does. The source choice, watermark, sidecar and file handling below all use the
				// flag as set here.
				if (dirItemInfo.szFileName.ToLower().Contains(".jpg"))
					isJPG = false;
				else
					isJPG = true;

				err = CreateImageRef(stream, out image_ref);
				if (err != SOLDAFEN.EDSDK.EDS_ERR_OK) {
					captureInfo.Flags = err;
					throw new SdkException("SDKCreateImageRef", err);
				}

				SOLDAFEN.EDSDK.EdsImageSource sourceType;
				SOLDAFEN.EDSDK.EdsImageInfo imageInfo;
				// On the isJPG branch, the thumbnail is decoded while live view is active during a
				// running timelapse, and the preview otherwise. The other branch decodes the full
				// view.
				if (isJPG) {
					if (CameraController.IsEvfActive && parameters.timelapse.Running)
						sourceType = SOLDAFEN.EDSDK.EdsImageSource.Thumbnail;
					else
						sourceType = SOLDAFEN.EDSDK.EdsImageSource.Preview;
					err = GetImageInfo(image_ref, sourceType, out imageInfo);
					if (err != SOLDAFEN.EDSDK.EDS_ERR_OK)
						throw new SdkException("SDKGetImageInfo", err);
				} else {
					sourceType = SOLDAFEN.EDSDK.EdsImageSource.FullView;
					err = GetImageInfo(image_ref, sourceType, out imageInfo);
					if (err != SOLDAFEN.EDSDK.EDS_ERR_OK)
						throw new SdkException("SDKGetImageInfo", err);
				}

				// fullPathName is set only after the image info was read, so the timestamp step in
				// finally skips attempts that failed earlier.
				fullPathName = string.Copy(captureInfo.FullPathName);
				parameters.lastDownloadTime2 = DateTime.Now;
				captureInfo.ModifiedTime = parameters.lastDownloadTime2;
				captureInfo.CaptureTime = parameters.lastShotTime;
				captureInfo.Interleave = parameters.imageIndex;
				captureInfo.Name = Path.GetFileName(captureInfo.FullPathName);
				captureInfo.GroupID = dirItemInfo.GroupID;
				captureInfo.Size = dirItemInfo.Size;
				captureInfo.IsFolder = Convert.ToBoolean(dirItemInfo.isFolder);
				captureInfo.Dimensions = new global::CameraControl2.Resolution((int)imageInfo.Width, (int)imageInfo.Height);

				//Capture other camera data
				captureInfo.MinLevel = parameters.shutter.AutoRamper.SunAngle;
				captureInfo.MaxLevel = parameters.shutter.AutoRamper.SunExposure;
				captureInfo.LowThreshold = parameters.shutter.AutoRamper.SceneLuminance;
				captureInfo.HighThreshold = parameters.shutter.AutoRamper.PredictedSceneLuminance;
				captureInfo.ShutterSeconds = parameters.shutter.AutoRamper.Tv;
				captureInfo.NdFilter = parameters.shutter.AutoRamper.NDFilterStops;
				parameters.lastDownloadSize = captureInfo.Size;
				// Each ImageFile property reads its own value from the decoded image reference.
				foreach (global::CameraControl2.CameraProperty pm in captureInfo.Properties) {
					pm.ReadValue(image_ref);
				}
				// A zero aperture falls back to modelProfile.DefaultLensTwistFStop, and if that is
				// also zero, to the camera's current Av value. The result is written back into the
				// image and into bulbDefaultSeconds.
				parameters.bulbDefaultSeconds = captureInfo.Aperture.GetDoubleValue();
				if (parameters.bulbDefaultSeconds == 0.0) {
					double fstop = parameters.cameraModel.modelProfile.DefaultLensTwistFStop;
					if (fstop == 0.0)
						fstop = parameters.cameraModel.propertyAv.GetDoubleValue();
					captureInfo.Aperture.SetValue(fstop);
					parameters.bulbDefaultSeconds = captureInfo.Aperture.GetDoubleValue();
				}
				parameters.TvValue = captureInfo.ShutterSpeed.GetDoubleValue();
				parameters.TvValueActual = parameters.TvValue;
				// For bulb releases the metered shutter is replaced by bulbDefaultDuration in
				// milliseconds: 30000 gives TvValue 30.0 and a shutter rational of 30000/1000.
				// TvValueActual takes the measured bulb time instead.
				if (parameters.shutter.Action == TalmeVio.CameraShutter.ShutterAction.BulbRelease) {
					parameters.TvValue = parameters.bulbDefaultDuration / 1000.0;
					parameters.TvValueActual = parameters.shutter.BulbDurationMillisecondsActual / 1000.0;
					captureInfo.ShutterSpeed.Rational.Numerator = (int)(parameters.bulbDefaultDuration);
					captureInfo.ShutterSpeed.Rational.Denominator = 1000;
				}
				captureInfo.DefaultShutter = parameters.TvValueActual;
				captureInfo.OffsetX = parameters.TvValueMeasured;
				captureInfo.OffsetY = parameters.TvLagMeasured;
				if (captureInfo.PictureSetting != null)
					captureInfo.ColorTemp = captureInfo.PictureSetting.GetDoubleValue();
				parameters.isoDefault = captureInfo.Iso.GetDoubleValue();
				parameters.evCompensation = captureInfo.ExposureComp.GetDoubleValue();
				captureInfo.Center = (Position)parameters.afPositionTarget.Clone();
				captureInfo.Origin = (Position)parameters.afPosition.Clone();

				//get image buffer, halved until it fits the minimum display height
				SOLDAFEN.EDSDK.EdsSize outputSize;
				outputSize.height = imageInfo.EffectiveRect.height;
				outputSize.width = imageInfo.EffectiveRect.width;
				try {
					var ratio = ((double)imageInfo.EffectiveRect.width) / ((double)imageInfo.EffectiveRect.height);
					// Keeps halving both sides while half the height would still exceed
					// minimumDisplayHeight. A 5184 x 3456 effective area with the default 1024 is
					// halved once to 2592 x 1728 and stops there, since another halving would give
					// 864.
					while (outputSize.height / 2 > CameraController.minimumDisplayHeight) {
						outputSize.height = outputSize.height / 2;
						outputSize.width = outputSize.width / 2;
					}
				} catch {
					outputSize.height = imageInfo.EffectiveRect.height;
					outputSize.width = imageInfo.EffectiveRect.width;
				}
				// One byte per component per pixel. The array is pinned so the SDK can write into
				// it through a memory stream wrapped around its address.
				var bufferSize = (uint)(imageInfo.NumOfComponents * outputSize.height * outputSize.width);
				byte[] buffer = null;

				try {
					buffer = new byte[bufferSize];
				} catch (Exception ex) {
					captureInfo.Flags = err;
					throw new SdkException(string.Format("Get image buffer Byte[{0}], {1}", bufferSize, ex.Message));
				}
				GCHandle hGCBuffer = GCHandle.Alloc(buffer, GCHandleType.Pinned);
				IntPtr pBuffer = hGCBuffer.AddrOfPinnedObject();

				err = CreateMemoryStreamFromPointer(pBuffer, bufferSize, out thumbnailImageRef);
				if (err != SOLDAFEN.EDSDK.EDS_ERR_OK)
					throw new SdkException("SDKCreateMemoryStreamFromPointer", err);
				// GetImage scales the effective rectangle to outputSize, and picks the 16-bit RGB
				// target when the source has 16-bit components.
				if (imageInfo.ComponentDepth == 16)
					err = GetImage(image_ref, sourceType, SOLDAFEN.EDSDK.EdsTargetImageType.RGB16, imageInfo.EffectiveRect, outputSize,thumbnailImageRef);
				else
					err = GetImage(image_ref, sourceType, SOLDAFEN.EDSDK.EdsTargetImageType.RGB, imageInfo.EffectiveRect, outputSize, thumbnailImageRef);
				if (err != SOLDAFEN.EDSDK.EDS_ERR_OK)
					throw new SdkException("SDKGetImage", err);

				//Not swapping R and B gives this bad looking color red.
				for (var i = 0; i < bufferSize; i += 3) {
					var tempByte = buffer[i];
					buffer[i] = buffer[i + 2];
					buffer[i + 2] = tempByte;
				}

				// The swap above puts each pixel in blue-green-red order, which is how GDI+ lays
				// out Format24bppRgb in memory.
				err = GetPointer(thumbnailImageRef, out IntPtr outPointer);
				if (err != SOLDAFEN.EDSDK.EDS_ERR_OK)
					throw new SdkException("SDKGetPointer", err);

				// GDI+ needs each row's stride to be a multiple of four bytes. Because & binds
				// looser than +, this is (width*3 + 3) rounded down to a multiple of four, so
				// width 1001 gives 3004.
				var rowSize = outputSize.width * 3 + 3 & ~3;

				//Now create the bitmap
				try {
					try {
						var loadedFromFile = false;
						// When an output folder is set, the thumbnail is first loaded from a file
						// there with the item's name, plus .jpg on the isJPG branch, and resized
						// to outputSize. Any failure falls back to the SDK buffer.
						if (CameraController.OutputDirectory != null && CameraController.OutputDirectory.Length > 0) {
							try {
								var sourcePath = CameraController.OutputDirectory + Path.DirectorySeparatorChar + captureInfo.Name;
								if (isJPG)
									sourcePath += ".jpg";
								captureInfo.Thumbnail = new System.Drawing.Bitmap(sourcePath);
								captureInfo.Thumbnail = new System.Drawing.Bitmap(captureInfo.Thumbnail, new System.Drawing.Size(outputSize.width, outputSize.height));
								loadedFromFile = true;
							} catch {
							}
						}
						// This Bitmap reads the pinned buffer through the stream pointer, and
						// Clone produces the 24-bit bitmap kept as the thumbnail.
						if (!loadedFromFile)
							captureInfo.Thumbnail = new System.Drawing.Bitmap(outputSize.width, outputSize.height, rowSize, System.Drawing.Imaging.PixelFormat.Format24bppRgb, outPointer).Clone(new System.Drawing.Rectangle(0, 0, outputSize.width, outputSize.height), System.Drawing.Imaging.PixelFormat.Format24bppRgb);
						if (CameraController.ShowWatermark) {
							this.DrawWatermark(captureInfo.Thumbnail, isJPG, false);
						}
						// If building the preview fails, one forced garbage collection is tried
						// before a second attempt. A second failure falls through to the
						// placeholder handler below.
						try {
							captureInfo.PreviewBitmap = captureInfo.ResizeForPreview(captureInfo.Thumbnail);
						} catch (System.Exception) {
							System.GC.Collect();
							captureInfo.PreviewBitmap = captureInfo.ResizeForPreview(captureInfo.Thumbnail);
						}
						// The overlay is derived from the preview, and the live-view bitmap from
						// the full thumbnail. evfEnabled is false after a successful build and
						// true after the placeholder path.
						captureInfo.Overlay = captureInfo.ResizeForThumbnail(captureInfo.PreviewBitmap);
						parameters.evfBitmap = captureInfo.ResizeForLarge(captureInfo.Thumbnail);
						parameters.evfEnabled = false;

						if (CameraController.SaveJpegCopies && isJPG) {
							try {
								captureInfo.PreviewBitmap.Save((captureInfo.FullPathName + ".jpg").Replace('\\', Path.DirectorySeparatorChar), jpegCodec, encoderParameters);
							} catch {
							}
						}
						// An XMP sidecar is written beside the file only on the isJPG branch with
						// DeleteRawAfterConversion set.
						if (isJPG && CameraController.DeleteRawAfterConversion) {
							captureInfo.WriteXmpSidecar(captureInfo.FullPathName);
						}
					} catch (System.Exception) {
						// Any bitmap failure substitutes the resource placeholder in all four
						// slots, so this stage never leaves them unset.
						captureInfo.Thumbnail = TalmeVio.Properties.Resources.ImageNotAvailable;
						captureInfo.PreviewBitmap = TalmeVio.Properties.Resources.ImageNotAvailable;
						captureInfo.Overlay = TalmeVio.Properties.Resources.ImageNotAvailable;
						parameters.evfBitmap = TalmeVio.Properties.Resources.ImageNotAvailable;
						parameters.evfEnabled = true;
					}
				} finally {
					// Runs even after the placeholder path, so histogram statistics are computed
					// from whatever Overlay holds and copied into the af fields of parameters.
					captureInfo.ExposureHistogram.Compute(captureInfo.Overlay);
					parameters.afX = captureInfo.ExposureHistogram.MeanLuminance;
					parameters.afY = captureInfo.ExposureHistogram.Median;
					parameters.afWidth = captureInfo.ExposureHistogram.Minimum;
					parameters.afHeight = captureInfo.ExposureHistogram.Maximum;
					parameters.afHeightMax = captureInfo.ExposureHistogram.Deviation;
				}
				// The pinned buffer's handle is handed to the ImageFile and not freed here, so the
				// buffer stays pinned while the ImageFile holds it.
				captureInfo.ImageHandle = hGCBuffer;
			} catch (System.Exception ex) {
				// Cancels the transfer before wrapping the error. err is whatever the last SDK
				// call returned, which can be OK when the failure came from managed code.
				DownloadCancel(inRef);
				throw new SdkException(string.Format("downloadImage: {0}", ex.Message), err);
			} finally {
				// Release order: decode memory stream, image reference, DownloadComplete if the
				// transfer started, file stream, then the item reference itself. Release results
				// are not checked.
				if (thumbnailImageRef != IntPtr.Zero)
					err = Release(thumbnailImageRef);

				if (image_ref != IntPtr.Zero)
					err = Release(image_ref);

				if (sessionOpened)
					err = DownloadComplete(inRef);

				if (stream != IntPtr.Zero)
					err = Release(stream);

				err = Release(inRef);

				progress_callback = null;

				// With watermarking on, the downloaded file does not stay as downloaded. On the
				// isJPG branch it is deleted; otherwise it is overwritten by the watermarked
				// thumbnail saved as JPEG. Errors are caught and dropped.
				if (CameraController.ShowWatermark) {
					try {
						if (isJPG) {
							System.IO.File.Delete(captureInfo.FullPathName);
						} else
							captureInfo.Thumbnail.Save(captureInfo.FullPathName.Replace('\\', Path.DirectorySeparatorChar), jpegCodec, encoderParameters);
					} catch (System.Exception ex) {
						var msg = ex.Message;
					}
				}
				try {
					// When enabled and the file exists, the shot time is copied onto all three
					// file timestamps; failures are ignored.
					if (CameraController.KeepTimestamps && fullPathName.Length > 0 && System.IO.File.Exists(fullPathName)) {
						System.IO.File.SetCreationTime(fullPathName, parameters.lastShotTime);
						System.IO.File.SetLastWriteTime(fullPathName, parameters.lastShotTime);
						System.IO.File.SetLastAccessTime(fullPathName, parameters.lastShotTime);
					}
				} catch {
				}
			}

			return captureInfo;
		}

		/// <summary>
		/// A lighter variant of DownloadImage that transfers into memory instead of onto disk. On
		/// the isJPG branch only the thumbnail is fetched, otherwise the whole item. It fills the
		/// same exposure fields, caps the decoded width at 1920 and leaves inRef for the caller to
		/// release. Failures cancel the transfer and rethrow as SdkException without an SDK code.
		/// </summary>
		public global::CameraControls.ImageFile DownloadPreview(IntPtr inRef, global::CameraControl2.CameraController parameters) {
			var captureInfo = new global::CameraControls.ImageFile(parameters.manager);
			SOLDAFEN.EDSDK.EdsImageInfo imageInfo = default(SOLDAFEN.EDSDK.EdsImageInfo);
			var stream = IntPtr.Zero;
			var image_ref = IntPtr.Zero;
			var sessionOpened = false;
			SOLDAFEN.EDSDK.EdsProgressCallback progress_callback = null;
			uint err;
			var isJPG = false;
			var outPointer = IntPtr.Zero;
			var thumbnailImageRef = IntPtr.Zero;

			try {
				SOLDAFEN.EDSDK.EdsDirectoryItemInfo dirItemInfo;
				err = GetDirectoryItemInfo(inRef, out dirItemInfo);
				if (err != SOLDAFEN.EDSDK.EDS_ERR_OK)
					throw new SdkException("EdsGetDirectoryItemInfo", err);

				if (dirItemInfo.szFileName.ToLower().Contains(".jpg"))
					isJPG = false;
				else
					isJPG = true;

				// The memory stream is created with the item's byte count as its size.
				err = CreateMemoryStream(dirItemInfo.Size, out stream);
				if (err != SOLDAFEN.EDSDK.EDS_ERR_OK)
					throw new SdkException("EdsCreateMemoryStream", err);

				var surveySize = false;
				// Survey mode applies only to imageIndex 0 to 2 of a fast bracketing run, and only
				// when UseLowResPreview is set.
				if (CameraController.UseLowResPreview && parameters.fastBracketing && parameters.imageIndex < 3) {
					surveySize = true;
				}

				SOLDAFEN.EDSDK.EdsImageSource sourceType;
				if (surveySize) {
					// Survey mode cancels the transfer and downloads nothing. It fills in fixed
					// 160 x 120 image info, leaves image_ref zero and skips all bitmap work below,
					// so the property loop receives a zero image reference and no thumbnail is
					// produced.
					DownloadCancel(inRef);

					sourceType = SOLDAFEN.EDSDK.EdsImageSource.FullView;
					imageInfo.Width = 160;
					imageInfo.Height = 120;
					imageInfo.EffectiveRect.x = 0;
					imageInfo.EffectiveRect.y = 0;
					imageInfo.EffectiveRect.height =(int)imageInfo.Height;
					imageInfo.EffectiveRect.width =(int)imageInfo.Height;
					imageInfo.NumOfComponents = 1;
					imageInfo.ComponentDepth = 16;
					parameters.evfEnabled = true;
				} else {
					progress_callback = new SOLDAFEN.EDSDK.EdsProgressCallback(CameraController.HandleStateEvent);
					err = SetProgressCallback(stream, progress_callback, SOLDAFEN.EDSDK.EdsProgressOption.Periodically, new IntPtr(0));
					if (err != SOLDAFEN.EDSDK.EDS_ERR_OK) {
						err = 0;
					}

					sessionOpened = true;
					if (isJPG)
						err = DownloadThumbnail(inRef, stream);
					else
						err = Download(inRef, dirItemInfo.Size, stream);
					if (err != SOLDAFEN.EDSDK.EDS_ERR_OK)
						throw new SdkException("EdsDownload", err);

					err = CreateImageRef(stream, out image_ref);
					if (err != SOLDAFEN.EDSDK.EDS_ERR_OK)
						throw new SdkException("EdsCreateImageRef", err);

					if (isJPG) {
						sourceType = SOLDAFEN.EDSDK.EdsImageSource.Thumbnail;
						err = GetImageInfo(image_ref, sourceType, out imageInfo);
						if (err != SOLDAFEN.EDSDK.EDS_ERR_OK)
							throw new SdkException("EdsGetThumbnailInfo", err);
					} else {
						sourceType = SOLDAFEN.EDSDK.EdsImageSource.FullView;
						err = GetImageInfo(image_ref, sourceType, out imageInfo);
						if (err != SOLDAFEN.EDSDK.EDS_ERR_OK)
							throw new SdkException("EdsGetFullViewInfo", err);
					}
				}
				captureInfo.Interleave = parameters.imageIndex;
				captureInfo.Name = dirItemInfo.szFileName;
				// The path is a plain concatenation of NewestFolder and the camera file name, with
				// no separator inserted. Nothing is written to this path; the only file saved is
				// the optional JPEG copy.
				captureInfo.FullPathName = parameters.cameraStateHolder.NewestFolder + dirItemInfo.szFileName;
				parameters.lastStatus = string.Copy(captureInfo.FullPathName);
				captureInfo.GroupID = dirItemInfo.GroupID;
				captureInfo.Size = dirItemInfo.Size;
				captureInfo.IsFolder = Convert.ToBoolean(dirItemInfo.isFolder);
				captureInfo.Dimensions = new global::CameraControl2.Resolution((int)imageInfo.Width, (int)imageInfo.Height);

				//Capture other camera data
				captureInfo.MinLevel = parameters.shutter.AutoRamper.SunAngle;
				captureInfo.MaxLevel = parameters.shutter.AutoRamper.SunExposure;
				captureInfo.LowThreshold = parameters.shutter.AutoRamper.SceneLuminance;
				captureInfo.HighThreshold = parameters.shutter.AutoRamper.PredictedSceneLuminance;
				captureInfo.ShutterSeconds = parameters.shutter.AutoRamper.Tv;
				captureInfo.NdFilter = parameters.shutter.AutoRamper.NDFilterStops;
				// Every preview is marked as bulb, whatever the shutter action.
				captureInfo.IsBulb = true;
				parameters.lastDownloadSize = captureInfo.Size;
				foreach (global::CameraControl2.CameraProperty pm in captureInfo.Properties) {
					pm.ReadValue(image_ref);
				}
				parameters.bulbDefaultSeconds = captureInfo.Aperture.GetDoubleValue();
				if (parameters.bulbDefaultSeconds == 0.0) {
					double fstop = parameters.cameraModel.modelProfile.DefaultLensTwistFStop;
					if (fstop == 0.0)
						fstop = parameters.cameraModel.propertyAv.GetDoubleValue();
					captureInfo.Aperture.SetValue(fstop);
					parameters.bulbDefaultSeconds = captureInfo.Aperture.GetDoubleValue();
				}
				parameters.TvValue = captureInfo.ShutterSpeed.GetDoubleValue();
				parameters.TvValueActual = parameters.TvValue;
				if (parameters.shutter.Action == TalmeVio.CameraShutter.ShutterAction.BulbRelease) {
					parameters.TvValue = parameters.bulbDefaultDuration / 1000.0;
					parameters.TvValueActual = parameters.shutter.BulbDurationMillisecondsActual / 1000.0;
					captureInfo.ShutterSpeed.Rational.Numerator = (int)(parameters.bulbDefaultDuration);
					captureInfo.ShutterSpeed.Rational.Denominator = 1000;
				}
				captureInfo.DefaultShutter = parameters.TvValueActual;
				captureInfo.OffsetX = parameters.TvValueMeasured;
				captureInfo.OffsetY = parameters.TvLagMeasured;
				if (captureInfo.PictureSetting != null)
					captureInfo.ColorTemp = captureInfo.PictureSetting.GetDoubleValue();
				parameters.isoDefault = captureInfo.Iso.GetDoubleValue();
				parameters.evCompensation = captureInfo.ExposureComp.GetDoubleValue();
				captureInfo.Center = (Position)parameters.afPositionTarget.Clone();
				captureInfo.Origin = (Position)parameters.afPosition.Clone();

				if (!surveySize) {
					//get image buffer, at most 1920 pixels wide
					SOLDAFEN.EDSDK.EdsSize outputSize;
					outputSize.height = imageInfo.EffectiveRect.height;
					outputSize.width = imageInfo.EffectiveRect.width;
					try {
						var ratio = ((double)imageInfo.EffectiveRect.height) / ((double)imageInfo.EffectiveRect.width);
						// Width is capped at 1920 and height follows the aspect ratio. A 4000 x
						// 3000 area gives ratio 0.75 and an output of 1920 x 1440; narrower images
						// keep their own size.
						outputSize.width = Math.Min(1920, imageInfo.EffectiveRect.width);
						outputSize.height = (int)(ratio * outputSize.width);
					} catch {
						outputSize.height = imageInfo.EffectiveRect.height;
						outputSize.width = imageInfo.EffectiveRect.width;
					}
					var bufferSize = (uint)(imageInfo.NumOfComponents * outputSize.height * outputSize.width);
					byte[] buffer = null;

					try {
						buffer = new byte[bufferSize];
					} catch (Exception ex) {
						throw new SdkException(string.Format("new Byte[{0}], {1}", bufferSize, ex.Message));
					}
					GCHandle hGCBuffer = GCHandle.Alloc(buffer, GCHandleType.Pinned);
					IntPtr pBuffer = hGCBuffer.AddrOfPinnedObject();

					err = CreateMemoryStreamFromPointer(pBuffer, bufferSize, out thumbnailImageRef);
					if (err != SOLDAFEN.EDSDK.EDS_ERR_OK)
						throw new SdkException("EdsCreateMemoryStreamFromPointer", err);
					if (imageInfo.ComponentDepth == 16)
						err = GetImage(image_ref, sourceType, SOLDAFEN.EDSDK.EdsTargetImageType.RGB16, imageInfo.EffectiveRect, outputSize, thumbnailImageRef);
					else
						err = GetImage(image_ref, sourceType, SOLDAFEN.EDSDK.EdsTargetImageType.RGB, imageInfo.EffectiveRect, outputSize, thumbnailImageRef);
					if (err != SOLDAFEN.EDSDK.EDS_ERR_OK)
						throw new SdkException("EdsGetImage", err);

					//Not swapping R and B gives this bad looking color red.
					for (var i = 0; i < bufferSize; i += 3) {
						var tempByte = buffer[i];
						buffer[i] = buffer[i + 2];
						buffer[i + 2] = tempByte;
					}

					err = GetPointer(thumbnailImageRef, out outPointer);
					if (err != SOLDAFEN.EDSDK.EDS_ERR_OK)
						throw new SdkException("EdsGetPointer", err);

					var rowSize = outputSize.width * 3 + 3 & ~3;

					try {
						captureInfo.Thumbnail = new System.Drawing.Bitmap(outputSize.width, outputSize.height, rowSize, System.Drawing.Imaging.PixelFormat.Format24bppRgb, outPointer).Clone(new System.Drawing.Rectangle(0, 0, outputSize.width, outputSize.height), System.Drawing.Imaging.PixelFormat.Format24bppRgb);
						// Passing isEVF true clears the whole thumbnail to navy before drawing, so
						// a watermarked preview shows only the text.
						if (CameraController.ShowWatermark) {
							this.DrawWatermark(captureInfo.Thumbnail, isJPG, true);
						}
						captureInfo.PreviewBitmap = captureInfo.ResizeForPreview(captureInfo.Thumbnail);
						captureInfo.Overlay = captureInfo.ResizeForThumbnail(captureInfo.PreviewBitmap);
						parameters.evfBitmap = captureInfo.ResizeForLarge(captureInfo.Thumbnail);
						parameters.evfEnabled = false;

						if (CameraController.SaveJpegCopies && isJPG) {
							try {
								// The JPEG copy takes the resolver's path for this item with .jpg
								// appended, and that path is kept in PreviewPathName.
								var baseName = CameraController.ResolveFileName(dirItemInfo.szFileName, dirItemInfo.GroupID, parameters);
								captureInfo.PreviewPathName = baseName + ".jpg";
								captureInfo.PreviewBitmap.Save(captureInfo.PreviewPathName.Replace('\\', Path.DirectorySeparatorChar), jpegCodec, encoderParameters);
							} catch {
							}
						}
					} catch (System.Exception) {
						captureInfo.Thumbnail = TalmeVio.Properties.Resources.ImageNotAvailable;
						captureInfo.PreviewBitmap = TalmeVio.Properties.Resources.ImageNotAvailable;
						captureInfo.Overlay = TalmeVio.Properties.Resources.ImageNotAvailable;
						parameters.evfBitmap = TalmeVio.Properties.Resources.ImageNotAvailable;
						parameters.evfEnabled = true;
					} finally {
						captureInfo.ExposureHistogram.Compute(captureInfo.Overlay);
						parameters.afX = captureInfo.ExposureHistogram.MeanLuminance;
						parameters.afY = captureInfo.ExposureHistogram.Median;
						parameters.afWidth = captureInfo.ExposureHistogram.Minimum;
						parameters.afHeight = captureInfo.ExposureHistogram.Maximum;
						parameters.afHeightMax = captureInfo.ExposureHistogram.Deviation;
					}

					// As in DownloadImage, the pinned handle passes to the ImageFile.
					captureInfo.ImageHandle = hGCBuffer;
				}
			} catch (System.Exception ex) {
				DownloadCancel(inRef);

				throw new SdkException("getImage:" + ex.Message);
			} finally {
				if (thumbnailImageRef != IntPtr.Zero)
					Release(thumbnailImageRef);

				if (image_ref != IntPtr.Zero)
					Release(image_ref);

				if (sessionOpened) {
					DownloadComplete(inRef);
				}

				if (stream != IntPtr.Zero)
					Release(stream);

				progress_callback = null;
			}
			return captureInfo;
		}

		/// <summary>
		/// Wraps the SDK stream's memory in a read-only UnmanagedMemoryStream and lets GDI+ decode
		/// it. A Bitmap built from a stream needs that stream for its whole life, so the SDK stream
		/// must outlive every use of the returned bitmap. DownloadEvfFrame does this by cloning and
		/// disposing the bitmap before releasing the stream.
		/// </summary>
		public unsafe System.Drawing.Bitmap CreateBitmapFromStream(IntPtr tStream) {
			IntPtr pointer;
			this.GetPointer(tStream, out pointer);

			uint length;
			this.GetLength(tStream, out length);

			Bitmap imgPtr;

			var l = (long)length;
			var umStream = new UnmanagedMemoryStream((byte*)pointer.ToPointer(), l, l, FileAccess.Read);
			imgPtr = new Bitmap(umStream, true);
			return imgPtr;
		}

		/// <summary>
		/// Fetches one live-view frame into a memory stream, decodes it, and fills an ImageFile
		/// with live-view properties and the current exposure settings. While recording, the frame
		/// is also saved as a JPEG and counted. A frame that is not ready returns an empty
		/// ImageFile. Every exception is swallowed, so a failure looks the same to the caller as an
		/// empty frame.
		/// </summary>
		public global::CameraControls.ImageFile DownloadEvfFrame(global::CameraControl2.CameraController inParams) {
			var captureInfo = new global::CameraControls.ImageFile(inParams.manager);

			var stream = IntPtr.Zero;
			var evfImageRef = IntPtr.Zero;
			// 2048 x 1024 = 2,097,152 bytes. This is also reported as the frame's Size, whatever
			// the frame's real length.
			uint memSize = (uint)(2048 * 1024);
			var outPointer = IntPtr.Zero;
			uint err = 0;
			try {
				err = CreateMemoryStream(memSize, out stream);
				if (err != SOLDAFEN.EDSDK.EDS_ERR_OK)
					throw new SdkException("downloadEvfData EdsCreateMemoryStream", err);

				err = CreateEvfImageRef(stream, out evfImageRef);
				if (err != SOLDAFEN.EDSDK.EDS_ERR_OK)
					throw new SdkException("downloadEvfData EdsCreateEvfImageRef", err);

				err = DownloadEvfImage(inParams.cameraDevice, evfImageRef);
				// EDS_ERR_OBJECT_NOTREADY skips all processing without an error, so that poll
				// simply yields an empty ImageFile.
				if (err != SOLDAFEN.EDSDK.EDS_ERR_OBJECT_NOTREADY) {
					if (err != SOLDAFEN.EDSDK.EDS_ERR_OK)
						throw new SdkException("downloadEvfData EdsDownloadEvfImage", err);

					var img = this.CreateBitmapFromStream(stream);
					SOLDAFEN.EDSDK.EdsSize outputSize;
					outputSize.width = img.Width;
					outputSize.height = img.Height;

					captureInfo.Interleave = inParams.imageIndex;
					captureInfo.FullPathName = "";
					captureInfo.Name = "Evf_image.jpg";
					captureInfo.GroupID = 0;
					captureInfo.Size = memSize;
					captureInfo.IsFolder = false;
					captureInfo.Dimensions = new global::CameraControl2.Resolution(outputSize.width, outputSize.height);
					inParams.lastDownloadSize = captureInfo.Size;

					inParams.cameraModel.propertyFocusInfo.ReadValue(inParams.cameraDevice);
					foreach (global::CameraControl2.CameraProperty pm in captureInfo.LiveViewProperties) {
						pm.ReadValue(evfImageRef);
					}

					captureInfo.ExposureHistogram.LoadSdkHistogram(captureInfo.PhotoMode.Histogram);
					inParams.bulbDefaultSeconds = inParams.cameraModel.propertyAv.GetDoubleValue();
					// Values are stored as rationals by truncating after scaling: an aperture of
					// 8.0 becomes 80/10, and a shutter value of 0.5 s below becomes 500/1000.
					captureInfo.Aperture.Rational.Numerator = (int)(inParams.bulbDefaultSeconds * 10.0);
					captureInfo.Aperture.Rational.Denominator = 10;
					inParams.TvValue = inParams.cameraModel.propertyTv.GetDoubleValue();
					inParams.TvValueActual = inParams.TvValue;
					captureInfo.DefaultShutter = inParams.TvValueActual;
					captureInfo.ShutterSpeed.Rational.Numerator = (int)(inParams.cameraModel.propertyTv.GetDoubleValue() * 1000);
					captureInfo.ShutterSpeed.Rational.Denominator = 1000;
					inParams.isoDefault = inParams.cameraModel.propertyISO.GetDoubleValue();
					captureInfo.Iso.IntValue = (uint)inParams.isoDefault;
					captureInfo.Center = (Position)inParams.afPositionTarget.Clone();
					captureInfo.Origin = (Position)inParams.afPosition.Clone();

					// img is disposed at the end of this block, before finally releases the SDK
					// stream, so the stream outlives every use of img.
					System.Drawing.Rectangle cloneRect = new System.Drawing.Rectangle(0, 0, outputSize.width, outputSize.height);
					captureInfo.Thumbnail = (System.Drawing.Bitmap)img.Clone(cloneRect, img.PixelFormat);
					if (CameraController.ShowWatermark) {
						this.DrawWatermark(captureInfo.Thumbnail, false, false);
					}
					// save still image when recording
					if (inParams.liveView.Recording) {
						// Recording writes the frame through the resolver with group 0 under the
						// name Evf_image.jpg and keeps the resolved file name. It builds preview,
						// overlay and live-view bitmaps from the frame, and shotCounter counts the
						// saved frames.
						captureInfo.FullPathName = CameraController.ResolveFileName(captureInfo.Name, 0, inParams);
						inParams.lastError = string.Copy(captureInfo.FullPathName);
						captureInfo.Name = Path.GetFileName(captureInfo.FullPathName);
						img.Save(captureInfo.FullPathName.Replace('\\', Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Jpeg);
						captureInfo.PreviewBitmap = captureInfo.ResizeForPreview(img);
						captureInfo.Overlay = captureInfo.ResizeForThumbnail(captureInfo.PreviewBitmap);
						inParams.shotCounter += 1;
						inParams.evfBitmap = captureInfo.ResizeForLarge(img);
					}
					img.Dispose();
				}
			} catch (System.Exception) {
			} finally {
				if (stream != IntPtr.Zero)
					Release(stream);

				if (evfImageRef != IntPtr.Zero)
					Release(evfImageRef);

				if (outPointer != IntPtr.Zero)
					Release(outPointer);
			}
			return captureInfo;
		}

		/// <summary>
		/// Downloads an item straight to the resolved file without decoding it. The path is kept in
		/// LastDownloadedFullPathName, and nothing is set on the returned ImageFile beyond
		/// construction. On success DownloadComplete is sent and the stream released inline;
		/// zeroing stream stops finally from releasing it twice. Failures cancel the transfer and
		/// rethrow.
		/// </summary>
		public global::CameraControls.ImageFile DownloadRawFile(IntPtr inRef, global::CameraControl2.CameraController parameters) {
			var captureInfo = new global::CameraControls.ImageFile(parameters.manager);
			var stream = IntPtr.Zero;
			var image_ref = IntPtr.Zero;
			var thumbnailImageRef = IntPtr.Zero;
			var sessionOpened = false;
			SOLDAFEN.EDSDK.EdsProgressCallback progress_callback = null;
			uint err = EDSDK.EDS_ERR_OK;
			var isJPG = false;

			try {
				SOLDAFEN.EDSDK.EdsDirectoryItemInfo dirItemInfo;
				err = GetDirectoryItemInfo(inRef, out dirItemInfo);
				if (err != SOLDAFEN.EDSDK.EDS_ERR_OK) {
					throw new SdkException("EdsGetDirectoryItemInfo", err);
				}

				if (dirItemInfo.szFileName.ToLower().Contains(".jpg"))
					isJPG = false;
				else
					isJPG = true;

				progress_callback = new SOLDAFEN.EDSDK.EdsProgressCallback(CameraController.HandleStateEvent);
				err = SetProgressCallback(stream, progress_callback, SOLDAFEN.EDSDK.EdsProgressOption.Periodically, new IntPtr(0));

				lastDownloadedFullPathName = ResolveFileName(dirItemInfo.szFileName, dirItemInfo.GroupID, parameters);

				err = CreateFileStream(lastDownloadedFullPathName, SOLDAFEN.EDSDK.EdsFileCreateDisposition.CreateAlways, SOLDAFEN.EDSDK.EdsAccess.ReadWrite, out stream);
				if (err != SOLDAFEN.EDSDK.EDS_ERR_OK)
					throw new SdkException("EdsCreateFileStream", err);


				err = Download(inRef, dirItemInfo.Size, stream);
				if (err != SOLDAFEN.EDSDK.EDS_ERR_OK)
					throw new SdkException("EdsDownload", err);
				err = DownloadComplete(inRef);
				err = Release(stream);
				stream = IntPtr.Zero;
			} catch (System.Exception ex) {
				DownloadCancel(inRef);

				throw new SdkException("getImage:" + ex.Message);
			} finally {
				if (thumbnailImageRef != IntPtr.Zero)
					Release(thumbnailImageRef);

				if (image_ref != IntPtr.Zero)
					Release(image_ref);

				if (sessionOpened) {
					DownloadComplete(inRef);
				}

				if (stream != IntPtr.Zero)
					Release(stream);

				progress_callback = null;
			}

			return captureInfo;
		}

		/// <summary>
		/// Draws centered, semi-transparent white text over the bitmap in place. With isEVF the
		/// image is first cleared to navy and the text is more opaque (alpha 128 instead of 64).
		/// With isThumbnail a second line is drawn 1.2 line heights lower.
		/// </summary>
		private void DrawWatermark(System.Drawing.Bitmap originalPhoto, bool isThumbnail, bool isEVF) {
			//Draw a watermark over bitmaps

			var g = Graphics.FromImage(originalPhoto);
			if (isEVF == true)
				g.Clear(Color.Navy);
			var text = "NormeLin Free Trial";
			var text2 = "RAW Images Not Saved";
			var fontSize = 96f;
			System.Drawing.Brush transBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(64, 255, 255, 255));
			if (isEVF == true)
				transBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(128, 255, 255, 255));
			var fontFit = false;
			// The font size shrinks by a tenth, but at least one point, per pass until the first
			// line is no wider than three quarters of the image. The first pass already shrinks
			// it, so 96 becomes 86.4, then 77.76. An 800-pixel-wide image needs the text within
			// 600 pixels.
			do {
				fontSize = fontSize - Math.Max(1, fontSize / 10);
				using var imageFont = new System.Drawing.Font("Tahoma", fontSize);
				var stringSize = g.MeasureString(text, imageFont);
				fontFit = stringSize.Width <= ((originalPhoto.Width * 3) / 4);
			} while (!fontFit);

			using var font = new System.Drawing.Font("Tahoma", fontSize);
			var x = (originalPhoto.Width - g.MeasureString(text, font).Width) / 2;
			var y = (originalPhoto.Height - g.MeasureString(text, font).Height) / 2;
			g.DrawString(text, font, transBrush, new System.Drawing.PointF(x, y));

			if (isThumbnail) {
				x = (originalPhoto.Width - g.MeasureString(text2, font).Width) / 2;
				y = y + g.MeasureString(text2, font).Height * 1.2f;
				g.DrawString(text2, font, transBrush, new System.Drawing.PointF(x, y));
			}
		}

		/// <summary>
		/// Scales to pMaxSize wide, with the height in proportion and rounded down to an even
		/// number, using fast low-quality drawing. For a 1000 x 667 source at width 500, 667 * 500
		/// / 1000 = 333 in integer math, then halved and doubled to 332.
		/// </summary>
		private static System.Drawing.Bitmap ScaleBitmap(System.Drawing.Bitmap pSrc, int pMaxSize) {
			Bitmap bmp;
			var ratio = pSrc.Height * pMaxSize / pSrc.Width;
			ratio = ratio / 2;
			ratio = 2 * ratio;
			bmp = new System.Drawing.Bitmap(pMaxSize, ratio);
			var gfx = System.Drawing.Graphics.FromImage(bmp);
			gfx.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
			gfx.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Low;
			gfx.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
			gfx.DrawImage(pSrc, 0, 0, pMaxSize, ratio);
			return bmp;
		}

		/// <summary>
		/// Opens an existing image file read-only through the SDK and returns a bitmap of its
		/// thumbnail or preview, or null on any failure, since every exception is swallowed.
		/// wantsSmallImage takes the thumbnail at its own width. Otherwise a wantedWidth of 0
		/// returns a full-size copy and any other width scales to it.
		/// </summary>
		public System.Drawing.Bitmap LoadBitmapFromFile(string cr2FileName, bool wantsSmallImage, int wantedWidth) {
			Bitmap bmp = null;
			uint err = 0;
			SOLDAFEN.EDSDK.EdsImageSource sourceType;
			SOLDAFEN.EDSDK.EdsImageInfo imageInfo;
			var stream = IntPtr.Zero;
			var image_ref = IntPtr.Zero;
			var thumbnailImageRef = IntPtr.Zero;
			SOLDAFEN.EDSDK.EdsSize outputSize;

			try {
				//opens an existing file
				err = EdsCreateFileStream(cr2FileName, SOLDAFEN.EDSDK.EdsFileCreateDisposition.OpenExisting, SOLDAFEN.EDSDK.EdsAccess.Read, out stream);
				if (err == SOLDAFEN.EDSDK.EDS_ERR_OK) {
					err = EdsCreateImageRef(stream, out image_ref);
					if (err == SOLDAFEN.EDSDK.EDS_ERR_OK) {
						if (wantsSmallImage)
							sourceType = SOLDAFEN.EDSDK.EdsImageSource.Thumbnail;
						else
							sourceType = SOLDAFEN.EDSDK.EdsImageSource.Preview;

						// GetImage is asked for the full effective rectangle at its own size, so
						// the SDK does no scaling here.
						err = GetImageInfo(image_ref, sourceType, out imageInfo);
						outputSize.height = imageInfo.EffectiveRect.height;
						outputSize.width = imageInfo.EffectiveRect.width;

						var bufferSize = (uint)(imageInfo.NumOfComponents * outputSize.height * outputSize.width);
						byte[] buffer = null;
						try {
							buffer = new byte[bufferSize];
						} catch (Exception ex) {
							throw new System.Exception(string.Format("new Byte[{0}], {1}", bufferSize, ex.Message));
						}
						GCHandle hGCBuffer = GCHandle.Alloc(buffer, GCHandleType.Pinned);
						IntPtr pBuffer = hGCBuffer.AddrOfPinnedObject();

						err = CreateMemoryStreamFromPointer(pBuffer, bufferSize, out thumbnailImageRef);
						if (err != SOLDAFEN.EDSDK.EDS_ERR_OK)
							throw new System.Exception(string.Format("EdsCreateMemoryStreamFromPointer {0}", EDSDK.RawErrorID(err)));
						if (imageInfo.ComponentDepth == 16) {
							err = GetImage(image_ref, sourceType, SOLDAFEN.EDSDK.EdsTargetImageType.RGB16, imageInfo.EffectiveRect, outputSize, thumbnailImageRef);
							if (err != SOLDAFEN.EDSDK.EDS_ERR_OK)
								throw new System.Exception(string.Format("EdsGetImage 16bit {0}", EDSDK.RawErrorID(err)));
						} else {
							err = GetImage(image_ref, sourceType, SOLDAFEN.EDSDK.EdsTargetImageType.RGB, imageInfo.EffectiveRect, outputSize, thumbnailImageRef);
							if (err != SOLDAFEN.EDSDK.EDS_ERR_OK)
								throw new System.Exception(string.Format("EdsGetImage {0}", EDSDK.RawErrorID(err)));
						}

						//swap R and B
						for (var i = 0; i < bufferSize; i += 3) {
							var tempByte = buffer[i];
							buffer[i] = buffer[i + 2];
							buffer[i + 2] = tempByte;
						}

						err = GetPointer(thumbnailImageRef, out IntPtr outPointer);
						if (err != SOLDAFEN.EDSDK.EDS_ERR_OK)
							throw new System.Exception(string.Format("EdsGetPointer {0}", EDSDK.RawErrorID(err)));

						var rowSize = outputSize.width * 3 + 3 & ~3;

						try {
							// bmp1 reads the pinned buffer directly, so the returned bitmap must
							// be a new one drawn from it before bmp1 is disposed and the buffer
							// unpinned.
							var bmp1 = new System.Drawing.Bitmap(outputSize.width, outputSize.height, rowSize, System.Drawing.Imaging.PixelFormat.Format24bppRgb, outPointer);
							if (wantsSmallImage)
								bmp = ScaleBitmap(bmp1, outputSize.width);
							else {
								if (wantedWidth == 0)
									bmp = new System.Drawing.Bitmap(bmp1);
								else
									bmp = ScaleBitmap(bmp1, wantedWidth);
							}
							bmp1.Dispose();
						} catch (System.Exception) {
						}

						// The buffer is unpinned only after bmp1 is disposed and the separate
						// result bitmap exists.
						hGCBuffer.Free();
					}
				}
			} catch (System.Exception) {
			} finally {
				if (thumbnailImageRef != IntPtr.Zero)
					Release(thumbnailImageRef);

				if (image_ref != IntPtr.Zero)
					Release(image_ref);

				if (stream != IntPtr.Zero)
					Release(stream);
			}

			return bmp;
		}
		#endregion  Public Class Methods
	}
}
