/*
 * Holds the constants, callback signatures, native-layout structs and value enums needed to talk
 * to the camera SDK from C#, plus three lookup tables that turn raw error, property and
 * object-event codes into readable names. The only executable code is NameOf and its three public
 * wrappers. Each wrapper looks a code up in one table and falls back to hex, so any code can be
 * logged, listed or not. The structs must match the native memory layout field for field. The
 * setting enums keep the SDK's raw codes as their values, so a uint read from the camera can be
 * cast straight to the matching enum.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SOLDAFEN
{
	/// <summary>
	/// Managed declarations for Canon's EDSDK: the error and property codes, the callback
	/// delegates, the structs in their native layout and the enums whose member names are the
	/// display text (see CameraSdk2.CameraController.FormatDisplayValue). The native functions
	/// are imported by each SDK backend itself.
	/// </summary>
	public class EDSDK
	{
		#region Error codes

		/// <summary>
		/// These constants are a subset of the codes in errorNames, and every value here also
		/// appears there, so RawErrorID(EDS_ERR_DEVICE_BUSY) returns "EDS_ERR_DEVICE_BUSY".
		/// </summary>
		public const uint EDS_ERR_OK = 0x00000000;
		public const uint EDS_ERR_INTERNAL_ERROR = 0x00000002;
		public const uint EDS_ERR_NOT_SUPPORTED = 0x00000007;
		public const uint EDS_ERR_PROPERTIES_UNAVAILABLE = 0x00000050;
		public const uint EDS_ERR_PROPERTIES_MISMATCH = 0x00000051;
		public const uint EDS_ERR_INVALID_PARAMETER = 0x00000060;
		public const uint EDS_ERR_DEVICE_BUSY = 0x00000081;
		public const uint EDS_ERR_COMM_PORT_IS_IN_USE = 0x000000C0;
		public const uint EDS_ERR_OBJECT_NOTREADY = 0x0000A102;

		#endregion

		#region Property ids

		/// <summary>
		/// Each id equals the key of the same name in propertyNames. For example, 0x402 is
		/// "ISOSpeed", so RawPropertyID of one of these constants returns the text after
		/// kEdsPropID_.
		/// </summary>
		public const uint kEdsPropID_ImageQuality = 0x00000100;
		public const uint kEdsPropID_WhiteBalance = 0x00000106;
		public const uint kEdsPropID_ColorTemperature = 0x00000107;
		public const uint kEdsPropID_PictureStyle = 0x00000114;
		public const uint kEdsPropID_AEMode = 0x00000400;
		public const uint kEdsPropID_ISOSpeed = 0x00000402;
		public const uint kEdsPropID_MeteringMode = 0x00000403;
		public const uint kEdsPropID_Av = 0x00000405;
		public const uint kEdsPropID_Tv = 0x00000406;
		public const uint kEdsPropID_ExposureCompensation = 0x00000407;
		public const uint kEdsPropID_Evf_Zoom = 0x00000507;

		/// <summary>
		/// The PropID_ names are aliases with identical values, so a property id compares equal
		/// under either spelling. SaveTo has only this short form, and its value matches the 0x00B
		/// entry in propertyNames.
		/// </summary>
		public const uint PropID_SaveTo = 0x0000000B;
		public const uint PropID_ImageQuality = kEdsPropID_ImageQuality;
		public const uint PropID_ISOSpeed = kEdsPropID_ISOSpeed;
		public const uint PropID_Av = kEdsPropID_Av;
		public const uint PropID_Tv = kEdsPropID_Tv;

		#endregion

		#region Names of codes

		/// <summary>
		/// Keyed by the raw uint status an SDK call returns and read only through NameOf. The codes
		/// are sparse (0x2003, 0xA102, the 0x8Dxx group), so lookups go by key, never by index.
		/// </summary>
		private static readonly Dictionary<uint, string> errorNames = new Dictionary<uint, string> {
			{ 0x00, "EDS_ERR_OK" }, { 0x01, "EDS_ERR_UNIMPLEMENTED" }, { 0x02, "EDS_ERR_INTERNAL_ERROR" },
			{ 0x03, "EDS_ERR_MEM_ALLOC_FAILED" }, { 0x05, "EDS_ERR_OPERATION_CANCELLED" },
			{ 0x07, "EDS_ERR_NOT_SUPPORTED" }, { 0x20, "EDS_ERR_FILE_IO_ERROR" },
			{ 0x22, "EDS_ERR_FILE_NOT_FOUND" }, { 0x2C, "EDS_ERR_FILE_DISK_FULL_ERROR" },
			{ 0x50, "EDS_ERR_PROPERTIES_UNAVAILABLE" }, { 0x51, "EDS_ERR_PROPERTIES_MISMATCH" },
			{ 0x60, "EDS_ERR_INVALID_PARAMETER" }, { 0x61, "EDS_ERR_INVALID_HANDLE" },
			{ 0x62, "EDS_ERR_INVALID_POINTER" }, { 0x63, "EDS_ERR_INVALID_INDEX" },
			{ 0x80, "EDS_ERR_DEVICE_NOT_FOUND" }, { 0x81, "EDS_ERR_DEVICE_BUSY" },
			{ 0x84, "EDS_ERR_DEVICE_MEMORY_FULL" }, { 0x87, "EDS_ERR_DEVICE_NO_DISK" },
			{ 0xC0, "EDS_ERR_COMM_PORT_IS_IN_USE" }, { 0xC1, "EDS_ERR_COMM_DISCONNECTED" },
			{ 0x2003, "EDS_ERR_SESSION_NOT_OPEN" }, { 0xA102, "EDS_ERR_OBJECT_NOTREADY" },
			{ 0x8D01, "EDS_ERR_TAKE_PICTURE_AF_NG" }, { 0x8D06, "EDS_ERR_TAKE_PICTURE_NO_CARD_NG" },
			{ 0x8D07, "EDS_ERR_TAKE_PICTURE_CARD_NG" },
		};

		/// <summary>
		/// The collection initializer calls Add for each pair, so a repeated id would throw when
		/// the class is first used. Each id may appear only once. The ascending order is only for
		/// reading, since Dictionary lookups ignore it.
		/// </summary>
		private static readonly Dictionary<uint, string> propertyNames = new Dictionary<uint, string> {
			{ 0x002, "ProductName" }, { 0x003, "BodyID" }, { 0x004, "OwnerName" }, { 0x006, "DateTime" },
			{ 0x007, "FirmwareVersion" }, { 0x008, "BatteryLevel" }, { 0x009, "CFn" }, { 0x00B, "SaveTo" },
			{ 0x00C, "CurrentStorage" }, { 0x00D, "CurrentFolder" }, { 0x010, "BatteryQuality" },
			{ 0x015, "BodyIDEx" }, { 0x020, "HDDirectoryStructure" }, { 0x100, "ImageQuality" },
			{ 0x102, "Orientation" }, { 0x104, "FocusInfo" }, { 0x106, "WhiteBalance" },
			{ 0x107, "ColorTemperature" }, { 0x10D, "ColorSpace" }, { 0x114, "PictureStyle" },
			{ 0x400, "AEMode" }, { 0x401, "DriveMode" }, { 0x402, "ISOSpeed" }, { 0x403, "MeteringMode" },
			{ 0x404, "AFMode" }, { 0x405, "Av" }, { 0x406, "Tv" }, { 0x407, "ExposureCompensation" },
			{ 0x408, "FlashCompensation" }, { 0x409, "FocalLength" }, { 0x40A, "AvailableShots" },
			{ 0x40B, "Bracket" }, { 0x40D, "LensName" }, { 0x412, "FlashOn" }, { 0x416, "LensStatus" },
			{ 0x418, "Artist" }, { 0x419, "Copyright" }, { 0x500, "Evf_OutputDevice" }, { 0x501, "Evf_Mode" },
			{ 0x507, "Evf_Zoom" }, { 0x508, "Evf_ZoomPosition" }, { 0x50A, "Evf_Histogram" },
			{ 0x50B, "Evf_ImagePosition" }, { 0x50C, "Evf_HistogramStatus" }, { 0x50E, "Evf_AFMode" },
			{ 0x510, "Record" }, { 0x540, "Evf_CoordinateSystem" }, { 0x541, "Evf_ZoomRect" },
		};

		/// <summary>
		/// Object events run from 0x200 to 0x20D with no entry for 0x20B, so RawObjectEvent(0x20B)
		/// returns "0x20B".
		/// </summary>
		private static readonly Dictionary<uint, string> objectEventNames = new Dictionary<uint, string> {
			{ 0x200, "ObjectEvent_All" }, { 0x201, "ObjectEvent_VolumeInfoChanged" },
			{ 0x202, "ObjectEvent_VolumeUpdateItems" }, { 0x203, "ObjectEvent_FolderUpdateItems" },
			{ 0x204, "ObjectEvent_DirItemCreated" }, { 0x205, "ObjectEvent_DirItemRemoved" },
			{ 0x206, "ObjectEvent_DirItemInfoChanged" }, { 0x207, "ObjectEvent_DirItemContentChanged" },
			{ 0x208, "ObjectEvent_DirItemRequestTransfer" }, { 0x209, "ObjectEvent_DirItemRequestTransferDT" },
			{ 0x20A, "ObjectEvent_DirItemCancelTransferDT" }, { 0x20C, "ObjectEvent_VolumeAdded" },
			{ 0x20D, "ObjectEvent_VolumeRemoved" },
		};

		/// <summary>
		/// Returns the table's name when the code is a key, and otherwise "0x" followed by the code
		/// in uppercase hex with no leading zeros. It never throws for an unknown code and never
		/// returns null. Example: 0x8D02 is not in errorNames, so RawErrorID(0x8D02) yields
		/// "0x8D02", while 0x8D01 yields "EDS_ERR_TAKE_PICTURE_AF_NG".
		/// </summary>
		private static string NameOf(Dictionary<uint, string> names, uint code)
		{
			string name;
			return names.TryGetValue(code, out name) ? name : string.Format("0x{0:X}", code);
		}

		/// <summary>The symbolic name of an EDSDK error code, or the code in hex.</summary>
		public static string RawErrorID(uint err) { return NameOf(errorNames, err); }

		/// <summary>The name of a property id, one per id; it is the CameraProperty name.</summary>
		public static string RawPropertyID(uint propertyId) { return NameOf(propertyNames, propertyId); }

		/// <summary>The name of an object event, or the code in hex.</summary>
		public static string RawObjectEvent(uint objectEvent) { return NameOf(objectEventNames, objectEvent); }

		#endregion

		#region Callbacks

		/// <summary>
		/// These are the signatures the SDK calls back into, and each returns a uint in the same
		/// code space as the EDS_ERR_ constants. A delegate passed to native code must stay
		/// referenced from managed code for as long as it is registered, because the garbage
		/// collector cannot see native references.
		/// </summary>
		public delegate uint EdsCameraAddedHandler(IntPtr inContext);
		/// <summary>
		/// inPropertyID is in the code space that RawPropertyID names, so a handler can log it
		/// readably.
		/// </summary>
		public delegate uint EdsPropertyEventHandler(uint inEvent, uint inPropertyID, uint inParameter, IntPtr inContext);
		/// <summary>
		/// inEvent is the code RawObjectEvent names. inRef is a raw native handle with no managed
		/// wrapper in this class.
		/// </summary>
		public delegate uint EdsObjectEventHandler(uint inEvent, IntPtr inRef, IntPtr inContext);
		public delegate uint EdsStateEventHandler(uint inEvent, uint inParameter, IntPtr inContext);
		/// <summary>
		/// outCancel is passed by reference so the handler's write reaches native code. A C# bool
		/// marshals by default as a 4-byte Win32 BOOL.
		/// </summary>
		public delegate uint EdsProgressCallback(uint inPercent, IntPtr inContext, ref bool outCancel);

		#endregion

		#region Structs

		/// <summary>
		/// Every struct uses sequential layout so its fields land in declaration order. Reordering,
		/// adding or retyping a field shifts every later offset and corrupts what is marshaled.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct EdsPoint { public int x; public int y; }

		[StructLayout(LayoutKind.Sequential)]
		public struct EdsSize { public int width; public int height; }

		[StructLayout(LayoutKind.Sequential)]
		public struct EdsRect { public int x; public int y; public int width; public int height; }

		/// <summary>
		/// Numerator is signed and Denominator unsigned, so for a value of -1/3 only the numerator
		/// carries the sign.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct EdsRational { public int Numerator; public uint Denominator; }

		/// <summary>
		/// Seven 32-bit fields (28 bytes), with each part of the date and time held separately
		/// rather than as a single tick count.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct EdsTime
		{
			public int Year; public int Month; public int Day; public int Hour;
			public int Minute; public int Second; public int Milliseconds;
		}

		/// <summary>
		/// With CharSet.Ansi each ByValTStr is an inline buffer of 256 one-byte characters, not a
		/// pointer. The struct is therefore 256 + 256 + 4 + 4 = 520 bytes.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		public struct EdsDeviceInfo
		{
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string szPortName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string szDeviceDescription;
			public uint DeviceSubType;
			public uint reserved;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		public struct EdsVolumeInfo
		{
			public uint StorageType;
			public uint Access;
			/// <summary>
			/// MaxCapacity and FreeSpaceInBytes are 64-bit, so capacities above 4 GB fit without
			/// overflow.
			/// </summary>
			public ulong MaxCapacity;
			public ulong FreeSpaceInBytes;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string szVolumeLabel;
		}

		/// <summary>
		/// In this variant Size is a uint, so it cannot exceed 4,294,967,295 bytes.
		/// EdsDirectoryItemInfo64 widens Size to ulong and appends two fields, so the two layouts
		/// are not interchangeable.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		public struct EdsDirectoryItemInfo
		{
			public uint Size;
			/// <summary>
			/// isFolder is an int rather than a bool so it keeps a 4-byte native width; any nonzero
			/// value is a separate state from zero.
			/// </summary>
			public int isFolder;
			public uint GroupID;
			public uint Option;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string szFileName;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		public struct EdsDirectoryItemInfo64
		{
			public ulong Size;
			public int isFolder;
			public uint GroupID;
			public uint Option;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string szFileName;
			/// <summary>
			/// These two fields follow the 256-byte name, so only the 64-bit variant carries them.
			/// </summary>
			public uint format;
			public uint dateTime;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct EdsImageInfo
		{
			public uint Width;
			public uint Height;
			public uint NumOfComponents;
			public uint ComponentDepth;
			/// <summary>
			/// EffectiveRect is embedded by value, which adds four ints inline rather than a
			/// pointer.
			/// </summary>
			public EdsRect EffectiveRect;
			public uint reserved1;
			public uint reserved2;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct EdsCapacity { public int NumberOfFreeClusters; public int BytesPerSector; public int Reset; }

		/// <summary>
		/// ByValArray with SizeConst = 128 embeds exactly 128 ints inline, so the marshaled
		/// PropDesc array always has 128 slots. NumElements is a separate count field.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct EdsPropertyDesc
		{
			public int Form;
			public uint Access;
			public int NumElements;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)] public int[] PropDesc;
		}

		/// <summary>
		/// A point is eight 4-byte fields (three uints, the four ints of rect and reserved), giving
		/// 32 bytes per point.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct EdsFocusPoint { public uint valid; public uint selected; public uint justFocus; public EdsRect rect; public uint reserved; }

		/// <summary>
		/// Sized for 128 points inline: 16 bytes of imageRect, 4 of pointNumber, 128 × 32 = 4096 of
		/// points and 4 of executeMode, for 4120 bytes in all.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct EdsFocusInfo
		{
			public EdsRect imageRect;
			public uint pointNumber;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)] public EdsFocusPoint[] focusPoint;
			public uint executeMode;
		}

		/// <summary>One histogram bin: the counts of luminance and of each colour.</summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct EdsYRGB { public uint Y; public uint R; public uint G; public uint B; }

		/// <summary>The live view histogram (Evf_Histogram): 256 bins.</summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct EdsHistogram { [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)] public EdsYRGB[] line; }

		#endregion

		#region Enums of the SDK calls

		/// <summary>
		/// Values are assigned explicitly and are not in source order (Int16 = 4 follows UInt8 =
		/// 6), and there are gaps such as 15 to 19. Match by value, never by position.
		/// </summary>
		public enum EdsDataType : uint
		{
			Unknown = 0, Bool = 1, String = 2, Int8 = 3, UInt8 = 6, Int16 = 4, UInt16 = 7, Int32 = 8, UInt32 = 9,
			Int64 = 10, UInt64 = 11, Float = 12, Double = 13, ByteBlock = 14, Rational = 20, Point = 21, Rect = 22,
			Time = 23, Bool_Array = 30, Int8_Array = 31, Int16_Array = 32, Int32_Array = 33, UInt8_Array = 34,
			UInt16_Array = 35, UInt32_Array = 36, Rational_Array = 37, FocusInfo = 101, PictureStyleDesc = 102,
		}

		/// <summary>
		/// Error has all bits set, so it cannot collide with the three real access modes 0 to 2.
		/// </summary>
		public enum EdsAccess : uint { Read = 0, Write = 1, ReadWrite = 2, Error = 0xFFFFFFFF }

		public enum EdsFileCreateDisposition : uint { CreateNew = 0, CreateAlways = 1, OpenExisting = 2, OpenAlways = 3, TruncateExsisting = 4 }

		public enum EdsImageSource : uint { FullView = 0, Thumbnail = 1, Preview = 2 }

		public enum EdsTargetImageType : uint { Unknown = 0, Jpeg = 1, TIFF = 7, TIFF16 = 8, RGB = 9, RGB16 = 10 }

		public enum EdsProgressOption : uint { NoReport = 0, Done = 1, Periodically = 2 }

		/// <summary>
		/// Each _NonAF value is its base value plus 0x10000. For example, Halfway 0x1 becomes
		/// 0x10001 and Completely 0x3 becomes 0x10003.
		/// </summary>
		public enum EdsShutterButton : uint
		{
			CameraCommand_ShutterButton_OFF = 0x00000000,
			CameraCommand_ShutterButton_Halfway = 0x00000001,
			CameraCommand_ShutterButton_Completely = 0x00000003,
			CameraCommand_ShutterButton_Halfway_NonAF = 0x00010001,
			CameraCommand_ShutterButton_Completely_NonAF = 0x00010003,
		}

		/// <summary>Parameter of the capture error state event.</summary>
		public enum EdsCaptureError : uint
		{
			/// <summary>
			/// 0x8D01 is also listed in errorNames, as EDS_ERR_TAKE_PICTURE_AF_NG, so RawErrorID
			/// returns that name rather than EDS_ERR_AF_FAILED. 0x8D02 and 0x8D0E have no table
			/// entry and print as hex.
			/// </summary>
			EDS_ERR_CAPTURE_FAILED = 0x00008D02,
			EDS_ERR_AF_FAILED = 0x00008D01,
			EDS_ERR_BULB_START_FAILED = 0x00008D0E,
		}

		#endregion

		#region Enums of the camera settings (names are display text)

		/// <summary>
		/// The codes skip 16 to 18 and end at 22, and Unknown has all bits set.
		/// </summary>
		public enum EdsAEMode : uint
		{
			Program = 0, Tv = 1, Av = 2, Manual = 3, Bulb = 4, A_DEP = 5, DEP = 6, Custom = 7, Lock = 8,
			Green = 9, Night_Portrait = 10, Sports = 11, Portrait = 12, Landscape = 13, Close_up = 14,
			Flash_Off = 15, Creative_Auto = 19, Movie = 20, Photo_In_Movie = 21, Scene_Intelligent_Auto = 22,
			Unknown = 0xFFFFFFFF,
		}
		/// <summary>
		/// The Basic subsets reuse EdsAEMode's exact codes, so a raw value cast to any of them
		/// names the same mode. They differ only in which members exist, and a code missing from a
		/// subset has no name there.
		/// </summary>
		public enum EdsAEMode_Basic4 : uint { Program = 0, Tv = 1, Av = 2, Manual = 3 }
		public enum EdsAEMode_Basic5 : uint { Program = 0, Tv = 1, Av = 2, Manual = 3, Bulb = 4 }
		public enum EdsAEMode_Basic6 : uint { Program = 0, Tv = 1, Av = 2, Manual = 3, Bulb = 4, A_DEP = 5 }
		public enum EdsAEMode_Basic7 : uint { Program = 0, Tv = 1, Av = 2, Manual = 3, Bulb = 4, A_DEP = 5, Custom = 7 }
		public enum EdsAEMode_Basic12 : uint
		{
			Program = 0, Tv = 1, Av = 2, Manual = 3, A_DEP = 5, Green = 9, Night_Portrait = 10, Sports = 11,
			Portrait = 12, Landscape = 13, Close_up = 14, Flash_Off = 15,
		}
		public enum EdsAEMode_Basic13 : uint
		{
			Program = 0, Tv = 1, Av = 2, Manual = 3, A_DEP = 5, Green = 9, Night_Portrait = 10, Sports = 11,
			Portrait = 12, Landscape = 13, Close_up = 14, Flash_Off = 15, Creative_Auto = 19,
		}
		public enum EdsAEMode_Basic14 : uint
		{
			Program = 0, Tv = 1, Av = 2, Manual = 3, A_DEP = 5, Green = 9, Night_Portrait = 10, Sports = 11,
			Portrait = 12, Landscape = 13, Close_up = 14, Flash_Off = 15, Creative_Auto = 19, Movie = 20,
		}
		public enum EdsAEMode_Basic17 : uint
		{
			Program = 0, Tv = 1, Av = 2, Manual = 3, Bulb = 4, A_DEP = 5, Custom = 7, Green = 9, Night_Portrait = 10,
			Sports = 11, Portrait = 12, Landscape = 13, Close_up = 14, Flash_Off = 15, Creative_Auto = 19,
			Movie = 20, Scene_Intelligent_Auto = 22,
		}

		/// <summary>
		/// Codes rise as the exposure shortens, with whole stops 8 apart (T2s 0x30, T1s 0x38, T0s5
		/// 0x40) and partial stops in between. The _1_2 members carry text close to a neighbour's,
		/// because enum member names must be unique.
		/// </summary>
		public enum EdsTv : uint
		{
			Bulb = 0x0C, T30s = 0x10, T25s = 0x13, T20s = 0x14, T20s_1_2 = 0x15, T15s = 0x18, T13s = 0x1B,
			T10s = 0x1C, T10s_1_2 = 0x1D, T8s = 0x20, T6s_1_2 = 0x23, T6s = 0x24, T5s = 0x25, T4s = 0x28,
			T3s2 = 0x2B, T3s = 0x2C, T2s5 = 0x2D, T2s = 0x30, T1s6 = 0x33, T1s5 = 0x34, T1s3 = 0x35, T1s = 0x38,
			T0s8 = 0x3B, T0s7 = 0x3C, T0s6 = 0x3D, T0s5 = 0x40, T0s4 = 0x43, T0s3 = 0x44, T0s3_1_2 = 0x45,
			T1_4 = 0x48, T1_5 = 0x4B, T1_6 = 0x4C, T1_6_1_2 = 0x4D, T1_8 = 0x50, T1_10_1_2 = 0x53, T1_10 = 0x54,
			T1_13 = 0x55, T1_15 = 0x58, T1_20_1_2 = 0x5B, T1_20 = 0x5C, T1_25 = 0x5D, T1_30 = 0x60, T1_40 = 0x63,
			T1_45 = 0x64, T1_50 = 0x65, T1_60 = 0x68, T1_80 = 0x6B, T1_90 = 0x6C, T1_100 = 0x6D, T1_125 = 0x70,
			T1_160 = 0x73, T1_180 = 0x74, T1_200 = 0x75, T1_250 = 0x78, T1_320 = 0x7B, T1_350 = 0x7C,
			T1_400 = 0x7D, T1_500 = 0x80, T1_640 = 0x83, T1_750 = 0x84, T1_800 = 0x85, T1_1000 = 0x88,
			T1_1250 = 0x8B, T1_1500 = 0x8C, T1_1600 = 0x8D, T1_2000 = 0x90, T1_2500 = 0x93, T1_3000 = 0x94,
			T1_3200 = 0x95, T1_4000 = 0x98, T1_5000 = 0x9B, T1_6000 = 0x9C, T1_6400 = 0x9D, T1_8000 = 0xA0,
		}

		/// <summary>
		/// Aperture codes use the same spacing: f1 0x08, f1_4 0x10, f2 0x18 and f2_8 0x20 are whole
		/// stops 8 apart. NA has all bits set, far outside that range.
		/// </summary>
		public enum EdsAv : uint
		{
			f1 = 0x08, f1_1 = 0x0B, f1_2 = 0x0C, f1_2_1_2 = 0x0D, f1_4 = 0x10, f1_6 = 0x13, f1_8 = 0x14,
			f1_8_1_2 = 0x15, f2 = 0x18, f2_2 = 0x1B, f2_5 = 0x1C, f2_5_1_2 = 0x1D, f2_8 = 0x20, f3_2 = 0x23,
			f3_5 = 0x24, f3_5_1_2 = 0x25, f4 = 0x28, f4_5_1_2 = 0x2B, f4_5 = 0x2C, f5 = 0x2D, f5_6 = 0x30,
			f6_3 = 0x33, f6_7 = 0x34, f7_1 = 0x35, f8 = 0x38, f9 = 0x3B, f9_5 = 0x3C, f10 = 0x3D, f11 = 0x40,
			f13_1_2 = 0x43, f13 = 0x44, f14 = 0x45, f16 = 0x48, f18 = 0x4B, f19 = 0x4C, f20 = 0x4D, f22 = 0x50,
			f25 = 0x53, f27 = 0x54, f29 = 0x55, f32 = 0x58, f36 = 0x5B, f38 = 0x5C, f40 = 0x5D, f45 = 0x60,
			f51 = 0x63, f54 = 0x64, f57 = 0x65, f64 = 0x68, f72 = 0x6B, f76 = 0x6C, f80 = 0x6D, f91 = 0x70,
			NA = 0xFFFFFFFF,
		}

		/// <summary>
		/// Auto is 0, and the numeric speeds climb 8 per doubling (ISO_100 0x48, ISO_200 0x50,
		/// ISO_400 0x58).
		/// </summary>
		public enum EdsISO : uint
		{
			Auto = 0x00, ISO_50 = 0x40, ISO_100 = 0x48, ISO_125 = 0x4B, ISO_160 = 0x4D, ISO_200 = 0x50,
			ISO_250 = 0x53, ISO_320 = 0x55, ISO_400 = 0x58, ISO_500 = 0x5B, ISO_640 = 0x5D, ISO_800 = 0x60,
			ISO_1000 = 0x63, ISO_1250 = 0x65, ISO_1600 = 0x68, ISO_2000 = 0x6B, ISO_2500 = 0x6D, ISO_3200 = 0x70,
			ISO_4000 = 0x73, ISO_5000 = 0x75, ISO_6400 = 0x78, ISO_8000 = 0x7B, ISO_10000 = 0x7D,
			ISO_12800 = 0x80, ISO_25600 = 0x88, ISO_51200 = 0x90, ISO_102400 = 0x98,
		}

		/// <summary>
		/// Negative steps are stored as the two's-complement low byte, not sign-extended. M1 is
		/// 0xF8 (256 − 8), the mirror of P1 = 0x08, so a full 32-bit −8 (0xFFFFFFF8) matches no
		/// member.
		/// </summary>
		public enum EdsExposureCompensation : uint
		{
			P3 = 0x18, P2_2_3 = 0x15, P2_1_2 = 0x14, P2_1_3 = 0x13, P2 = 0x10, P1_2_3 = 0x0D, P1_1_2 = 0x0C,
			P1_1_3 = 0x0B, P1 = 0x08, P2_3 = 0x05, P1_2 = 0x04, P1_3 = 0x03, Zero = 0x00, M1_3 = 0xFD,
			M1_2 = 0xFC, M2_3 = 0xFB, M1 = 0xF8, M1_1_3 = 0xF5, M1_1_2 = 0xF4, M1_2_3 = 0xF3, M2 = 0xF0,
			M2_1_3 = 0xED, M2_1_2 = 0xEC, M2_2_3 = 0xEB, M3 = 0xE8,
		}

		public enum EdsMeteringMode : uint { Spot = 1, Evaluative = 3, Partial = 4, Center_Weighted_Average = 5, Not_Valid = 0xFFFFFFFF }

		/// <summary>
		/// Codes 7 and 13 to 22 have no member, and Click has all bits set.
		/// </summary>
		public enum EdsWhiteBalance : uint
		{
			Auto = 0, Daylight = 1, Cloudy = 2, Tungsten = 3, Fluorescent = 4, Flash = 5, Manual = 6, Shade = 8,
			Color_Temperature = 9, PC_Set1 = 10, PC_Set2 = 11, PC_Set3 = 12, Auto_White = 23, Click = 0xFFFFFFFF,
		}

		public enum EdsAFMode : uint { One_Shot = 0, AI_Servo = 1, AI_Focus = 2, Manual_Focus = 3, Not_Valid = 0xFFFFFFFF }

		public enum EdsColorSpace : uint { sRGB = 1, Adobe_RGB = 2, Unknown = 0xFFFFFFFF }

		/// <summary>
		/// The codes fall into three groups by their high nibble: 0x2n, 0x4n and 0x8n.
		/// </summary>
		public enum EdsPictureStyle : uint
		{
			User_Def_1 = 0x21, User_Def_2 = 0x22, User_Def_3 = 0x23, PC_1 = 0x41, PC_2 = 0x42, PC_3 = 0x43,
			Standard = 0x81, Portrait = 0x82, Landscape = 0x83, Neutral = 0x84, Faithful = 0x85,
			Monochrome = 0x86, Auto = 0x87, Fine_Detail = 0x88,
		}

		public enum EdsOrientation : uint { Normal = 1, Rotated_180 = 3, Rotated_90 = 6, Rotated_270 = 8 }

		public enum EdsYesNo : uint { No = 0, Yes = 1 }

		public enum EdsOnOff : uint { Off = 0, On = 1 }

		/// <summary>
		/// Both is the OR of the other two (1 | 2 = 3).
		/// </summary>
		public enum EdsSaveTo : uint { Camera = 1, Host = 2, Both = 3 }

		public enum EdsBatteryQuality : uint { Low = 0, Half = 1, Normal = 2, High = 3 }

		/// <summary>The bracketed quantities, one bit each.</summary>
		public enum EdsBracket : uint
		{
			/// <summary>
			/// Each combination is the OR of its parts: AE_WB = AE | WB = 1 | 4 = 5, and
			/// AE_ISO_WB_FE = 15. Off has all bits set rather than 0, so check for Off before
			/// testing individual bits.
			/// </summary>
			AE = 1, ISO = 2, AE_ISO = 3, WB = 4, AE_WB = 5, ISO_WB = 6, AE_ISO_WB = 7, FE = 8, AE_FE = 9,
			ISO_FE = 10, AE_ISO_FE = 11, WB_FE = 12, AE_WB_FE = 13, ISO_WB_FE = 14, AE_ISO_WB_FE = 15,
			Off = 0xFFFFFFFF,
		}

		/// <summary>
		/// Codes 0x03 and 0x08 to 0x0F have no member. The model-named, Basic and Simple enums
		/// below list subsets of these same codes.
		/// </summary>
		public enum EdsDriveMode : uint
		{
			Single_Frame = 0x00, Continuous = 0x01, Video = 0x02, High_Speed_Continuous = 0x04,
			Low_Speed_Continuous = 0x05, Silent_Single = 0x06, Self_Timer_Continuous = 0x07,
			Self_Timer_10_sec = 0x10, Self_Timer_2_sec = 0x11,
		}
		public enum EdsDriveMode_1DMKII : uint
		{
			Single_Frame = 0x00, High_Speed_Continuous = 0x04, Low_Speed_Continuous = 0x05,
			Self_Timer_10_sec = 0x10, Self_Timer_2_sec = 0x11,
		}
		public enum EdsDriveMode_T1i : uint { Single_Frame = 0x00, Continuous = 0x01, Self_Timer_Continuous = 0x07, Self_Timer_10_sec = 0x10, Self_Timer_2_sec = 0x11 }
		public enum EdsDriveMode_SL1 : uint { Single_Frame = 0x00, Continuous = 0x01, Silent_Single = 0x06, Self_Timer_Continuous = 0x07, Self_Timer_10_sec = 0x10, Self_Timer_2_sec = 0x11 }
		public enum EdsDriveMode_Basic4 : uint { Single_Frame = 0x00, Continuous = 0x01, Self_Timer_10_sec = 0x10, Self_Timer_2_sec = 0x11 }
		public enum EdsDriveMode_Basic6 : uint { Single_Frame = 0x00, High_Speed_Continuous = 0x04, Low_Speed_Continuous = 0x05, Self_Timer_Continuous = 0x07, Self_Timer_10_sec = 0x10, Self_Timer_2_sec = 0x11 }
		public enum EdsDriveMode_Basic7 : uint { Single_Frame = 0x00, High_Speed_Continuous = 0x04, Low_Speed_Continuous = 0x05, Silent_Single = 0x06, Self_Timer_Continuous = 0x07, Self_Timer_10_sec = 0x10, Self_Timer_2_sec = 0x11 }
		public enum EdsDriveMode_Basic8 : uint { Single_Frame = 0x00, Continuous = 0x01, High_Speed_Continuous = 0x04, Low_Speed_Continuous = 0x05, Silent_Single = 0x06, Self_Timer_Continuous = 0x07, Self_Timer_10_sec = 0x10, Self_Timer_2_sec = 0x11 }
		public enum EdsDriveMode_Simple3 : uint { Single_Frame = 0x00, Continuous = 0x01, Self_Timer_10_sec = 0x10 }
		public enum EdsDriveMode_Simple4 : uint { Single_Frame = 0x00, Continuous = 0x01, Self_Timer_Continuous = 0x07, Self_Timer_10_sec = 0x10 }
		public enum EdsDriveMode_60D : uint { Single_Frame = 0x00, High_Speed_Continuous = 0x04, Low_Speed_Continuous = 0x05, Self_Timer_10_sec = 0x10, Self_Timer_2_sec = 0x11 }
		public enum EdsDriveMode_70D : uint { Single_Frame = 0x00, High_Speed_Continuous = 0x04, Low_Speed_Continuous = 0x05, Silent_Single = 0x06, Self_Timer_Continuous = 0x07, Self_Timer_10_sec = 0x10, Self_Timer_2_sec = 0x11 }
		public enum EdsDriveMode_6D : uint { Single_Frame = 0x00, Continuous = 0x01, Silent_Single = 0x06, Self_Timer_Continuous = 0x07, Self_Timer_10_sec = 0x10, Self_Timer_2_sec = 0x11 }

		public enum EdsCFExposureLevelIncrements : uint { One_Third_Stop = 0, One_Half_Stop = 1 }
		public enum EdsCFLongExpNoiseReduction : uint { Off = 0, Auto = 1, On = 2 }
		public enum EdsCFHighISONoiseReduction : uint { Standard = 0, Low = 1, Strong = 2, Disable = 3 }
		public enum EdsCFHighlightTonePriority : uint { Disable = 0, Enable = 1 }
		public enum EdsCFAutoLightingOptimizer : uint { Standard = 0, Low = 1, Strong = 2, Disable = 3 }

		public enum EdsEvfOutputDevice : uint { None = 0, TFT = 1, PC = 2, TFT_and_PC = 3 }
		public enum EdsEvfMode : uint { Disable = 0, Enable = 1 }
		/// <summary>
		/// x5 and x10 equal their magnification factor, while Fit takes 1.
		/// </summary>
		public enum EdsEvfZoom : uint { Fit = 1, x5 = 5, x10 = 10 }
		public enum EdsEvfHistogramStatus : uint { Hide = 0, Normal = 1, Grayout = 2 }
		public enum EdsEvfAFMode : uint { Quick = 0, Live = 1, Live_Face = 2, Live_Multi = 3 }

		// Image quality: size << 24 | format << 20 | compression << 16, then the second image the
		// same way in the low 16 bits (0xff0f when there is none). A second image gives 0x1n in the
		// low byte, which OptionProperty counts as two files.
		public enum EdsImageQuality : uint
		{
			/// <summary>
			/// Under that layout, RAWpLarge_Fine_JPEG 0x00640013 has 0x0064 in the upper half and
			/// 0x0013 as its second image, whose low byte 0x13 marks two files. RAW 0x0064FF0F has
			/// the same upper half but 0xFF0F, meaning one file. Large_Fine_JPEG 0x0013FF0F holds
			/// in its upper half the pattern that RAWpLarge_Fine_JPEG holds as its second image.
			/// </summary>
			RAW = 0x0064FF0F, RAWpLarge_Fine_JPEG = 0x00640013, RAWpLarge_Normal_JPEG = 0x00640012,
			RAWpMedium_Fine_JPEG = 0x00640113, RAWpSmall_Fine_JPEG = 0x00640213, Medium_RAW = 0x0164FF0F,
			Small_RAW = 0x0264FF0F, Large_Fine_JPEG = 0x0013FF0F, Large_Normal_JPEG = 0x0012FF0F,
			Medium_Fine_JPEG = 0x0113FF0F, Medium_Normal_JPEG = 0x0112FF0F, Small_Fine_JPEG = 0x0213FF0F,
			Small_Normal_JPEG = 0x0212FF0F, Unknown = 0xFFFFFFFF,
		}
		/// <summary>
		/// Where model or legacy variants share a member name with the base enum, the codes are
		/// equal. sRAW1 0x0564FF0F and sRAW2 0x0664FF0F differ from Medium_RAW 0x0164FF0F only in
		/// the top byte.
		/// </summary>
		public enum EdsImageQuality5D50D : uint
		{
			RAW = 0x0064FF0F, RAWpLarge_Fine_JPEG = 0x00640013, sRAW1 = 0x0564FF0F, sRAW2 = 0x0664FF0F,
			Large_Fine_JPEG = 0x0013FF0F, Large_Normal_JPEG = 0x0012FF0F, Medium_Fine_JPEG = 0x0113FF0F,
			Small_Fine_JPEG = 0x0213FF0F,
		}
		public enum EdsImageQuality1Dx : uint
		{
			RAW = 0x0064FF0F, RAWpLarge_Fine_JPEG = 0x00640013, Medium_RAW = 0x0164FF0F, Small_RAW = 0x0264FF0F,
			Large_Fine_JPEG = 0x0013FF0F, Medium_Fine_JPEG = 0x0113FF0F, Small_Fine_JPEG = 0x0213FF0F,
		}
		public enum EdsImageQuality1DsMkIII : uint
		{
			RAW = 0x0064FF0F, RAWpLarge_Fine_JPEG = 0x00640013, sRAW = 0x0564FF0F, Large_Fine_JPEG = 0x0013FF0F,
			Medium_Fine_JPEG = 0x0113FF0F, Small_Fine_JPEG = 0x0213FF0F,
		}
		public enum EdsImageQuality30D : uint
		{
			RAW = 0x0064FF0F, RAWpLarge_Fine_JPEG = 0x00640013, Large_Fine_JPEG = 0x0013FF0F,
			Large_Normal_JPEG = 0x0012FF0F, Medium_Fine_JPEG = 0x0113FF0F, Small_Fine_JPEG = 0x0213FF0F,
		}
		public enum EdsImageQualityLegacy : uint
		{
			RAW = 0x0064FF0F, RAWpLarge_Fine_JPEG = 0x00640013, Large_Fine_JPEG = 0x0013FF0F,
			Large_Normal_JPEG = 0x0012FF0F, Medium_Fine_JPEG = 0x0113FF0F, Small_Fine_JPEG = 0x0213FF0F,
		}
		public enum EdsImageQualityLegacy1DMkII : uint { RAW = 0x0064FF0F, RAWpLarge_Fine_JPEG = 0x00640013, Large_Fine_JPEG = 0x0013FF0F, Medium_Fine_JPEG = 0x0113FF0F }
		public enum EdsImageQualityLegacy20D : uint { RAW = 0x0064FF0F, RAWpLarge_Fine_JPEG = 0x00640013, Large_Fine_JPEG = 0x0013FF0F, Large_Normal_JPEG = 0x0012FF0F }
		public enum EdsImageQualityLegacy350D : uint { RAW = 0x0064FF0F, RAWpLarge_Fine_JPEG = 0x00640013, Large_Fine_JPEG = 0x0013FF0F, Small_Fine_JPEG = 0x0213FF0F }
		public enum EdsImageQualityLegacy5D : uint { RAW = 0x0064FF0F, RAWpLarge_Fine_JPEG = 0x00640013, Large_Fine_JPEG = 0x0013FF0F, Medium_Fine_JPEG = 0x0113FF0F, Small_Fine_JPEG = 0x0213FF0F }
		/// <summary>The quality of a downloaded image, as its file reports it.</summary>
		public enum EdsImageQualityFromImage : uint
		{
			RAW = 0x0064FF0F, RAWpLarge_Fine_JPEG = 0x00640013, Medium_RAW = 0x0164FF0F, Small_RAW = 0x0264FF0F,
			Large_Fine_JPEG = 0x0013FF0F, Large_Normal_JPEG = 0x0012FF0F, Medium_Fine_JPEG = 0x0113FF0F,
			Small_Fine_JPEG = 0x0213FF0F,
		}

		// EDSDK 2.9 and later name the same qualities after the S1/S2/S3 JPEG sizes.
		public enum Eds29ImageQuality : uint
		{
			/// <summary>
			/// The S1, S2 and S3 sizes take top bytes 0x0E, 0x0F and 0x10. RAWpS1_Fine_JPEG
			/// 0x00640E13 puts 0x0E in the second-image half the same way.
			/// </summary>
			RAW = 0x0064FF0F, RAWpLarge_Fine_JPEG = 0x00640013, RAWpLarge_Normal_JPEG = 0x00640012,
			RAWpMedium_Fine_JPEG = 0x00640113, RAWpS1_Fine_JPEG = 0x00640E13, Medium_RAW = 0x0164FF0F,
			Small_RAW = 0x0264FF0F, Large_Fine_JPEG = 0x0013FF0F, Large_Normal_JPEG = 0x0012FF0F,
			Medium_Fine_JPEG = 0x0113FF0F, Medium_Normal_JPEG = 0x0112FF0F, S1_Fine_JPEG = 0x0E13FF0F,
			S1_Normal_JPEG = 0x0E12FF0F, S2_Fine_JPEG = 0x0F13FF0F, S3_Fine_JPEG = 0x1013FF0F,
		}
		public enum Eds29ImageQuality5D50D : uint
		{
			RAW = 0x0064FF0F, RAWpLarge_Fine_JPEG = 0x00640013, Medium_RAW = 0x0164FF0F, Small_RAW = 0x0264FF0F,
			Large_Fine_JPEG = 0x0013FF0F, Medium_Fine_JPEG = 0x0113FF0F, S1_Fine_JPEG = 0x0E13FF0F,
		}
		public enum Eds29ImageQuality1Dx : uint
		{
			RAW = 0x0064FF0F, RAWpLarge_Fine_JPEG = 0x00640013, Medium_RAW = 0x0164FF0F, Small_RAW = 0x0264FF0F,
			Large_Fine_JPEG = 0x0013FF0F, Medium_Fine_JPEG = 0x0113FF0F, S1_Fine_JPEG = 0x0E13FF0F,
			S2_Fine_JPEG = 0x0F13FF0F,
		}
		public enum Eds29ImageQuality1DsMkIII : uint
		{
			RAW = 0x0064FF0F, RAWpLarge_Fine_JPEG = 0x00640013, Medium_RAW = 0x0164FF0F,
			Large_Fine_JPEG = 0x0013FF0F, Medium_Fine_JPEG = 0x0113FF0F, S1_Fine_JPEG = 0x0E13FF0F,
		}

		#endregion
	}
}
