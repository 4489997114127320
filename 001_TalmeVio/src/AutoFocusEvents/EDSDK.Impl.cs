/*
 * Binds the native EDSDK entry points in the library at DllName and exposes each one as an
 * override of the CameraSdk2.CameraController base, so callers work against the base type while
 * this class supplies the 2.15 binding. Most overrides pass their arguments straight through and
 * return the native status code unchanged. The typed property getters allocate an unmanaged
 * buffer, let EdsGetPropertyData fill it, marshal the bytes into the managed type and free the
 * buffer before returning the status. The constructor records the SDK version text and camera
 * group on the base. Image-quality enum types are remapped before any enum-name lookup reaches the
 * base class.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace AutoFocusEvents
{
	public class EdsdkApi : CameraSdk2.CameraController
	{	const string DllName="EDSDKDll2.15/EDSDK.dll";
	    [System.Runtime.InteropServices.DllImport(DllName)]
	    private static extern uint EdsRelease(IntPtr inRefs);
	    /// <summary>
	    /// The returned uint is the native status code. This holds for every wrapper in the class,
	    /// including the getters that also fill an out value.
	    /// </summary>
	    public override uint Release(IntPtr inRefs) { return (EdsRelease(inRefs)); }

		[System.Runtime.InteropServices.DllImport(DllName)]
		private static extern uint EdsInitializeSDK();
		public override uint Initialize() { return (EdsInitializeSDK()); }

		[System.Runtime.InteropServices.DllImport(DllName)]
		private static extern uint EdsTerminateSDK();
		public override uint Terminate() { return (EdsTerminateSDK()); }

		/// <summary>
		/// The handler delegates given to this and the other Set...Handler wrappers are marshalled
		/// to native function pointers. The marshaller does not keep a delegate alive, so the
		/// caller must hold a reference to it for as long as the SDK may call back.
		/// </summary>
		[System.Runtime.InteropServices.DllImport(DllName)]
		private static extern uint EdsSetCameraAddedHandler(SOLDAFEN.EDSDK.EdsCameraAddedHandler handler, IntPtr context);
		public override uint SetCameraAddedHandler(SOLDAFEN.EDSDK.EdsCameraAddedHandler handler, IntPtr context) 
		{ 
			return (EdsSetCameraAddedHandler(handler, IntPtr.Zero)); 
		}
		
		[System.Runtime.InteropServices.DllImport(DllName)]
		private static extern uint EdsSetPropertyEventHandler(IntPtr camera, uint propertyEvent, SOLDAFEN.EDSDK.EdsPropertyEventHandler handler, IntPtr context);
		/// <summary>
		/// The camera reference, event id, handler and context are forwarded unchanged, so the
		/// context pointer reaches the handler as given.
		/// </summary>
		public override uint SetPropertyEventHandler(IntPtr camera,uint propertyEvent, SOLDAFEN.EDSDK.EdsPropertyEventHandler handler, IntPtr context) 
		{ 
			return (EdsSetPropertyEventHandler( camera, propertyEvent, handler, context)); 
		}
				
		[System.Runtime.InteropServices.DllImport(DllName)]
		private static extern uint EdsSetObjectEventHandler(IntPtr camera, uint objectEvents, SOLDAFEN.EDSDK.EdsObjectEventHandler handler, IntPtr context);
		public override uint SetObjectEventHandler(IntPtr camera,uint objectEvent, SOLDAFEN.EDSDK.EdsObjectEventHandler handler, IntPtr context) 
		{ 
			return (EdsSetObjectEventHandler( camera, objectEvent, handler, context)); 
		}
		
		[System.Runtime.InteropServices.DllImport(DllName)]
		private static extern uint EdsSetCameraStateEventHandler(IntPtr camera, uint stateEvent, SOLDAFEN.EDSDK.EdsStateEventHandler handler, IntPtr context);
		public override uint SetCameraStateEventHandler(IntPtr camera,uint stateEvent, SOLDAFEN.EDSDK.EdsStateEventHandler handler, IntPtr context) 
		{ 
			return (EdsSetCameraStateEventHandler( camera, stateEvent, handler, context)); 
		}

		[System.Runtime.InteropServices.DllImport(DllName)]
		private static extern uint EdsGetCameraList(out IntPtr camera_ref);
		public override uint GetCameraList(out IntPtr camera_ref) 
		{ 
			return (EdsGetCameraList(out camera_ref)); 
		}
		
		[System.Runtime.InteropServices.DllImport(DllName)]
		private static extern uint EdsGetChildCount(IntPtr camera, out  Int32 count);
		/// <summary>
		/// The native count is a 32-bit signed integer, matching the int out parameter, so no
		/// conversion takes place.
		/// </summary>
		public override uint GetChildCount(IntPtr camera, out int count) 
		{ 
			return (EdsGetChildCount(camera,out count)); 
		}
		
		[System.Runtime.InteropServices.DllImport(DllName)]
		private static extern uint EdsGetChildAtIndex(IntPtr dlist, Int32 index, out IntPtr camera);
		public override uint GetChildAtIndex(IntPtr dlist, int index, out IntPtr camera) 
		{ 
			return (EdsGetChildAtIndex(dlist,index,out camera)); 
		}
		
		[System.Runtime.InteropServices.DllImport(DllName)]
		private static extern uint EdsGetDeviceInfo(IntPtr camera, out SOLDAFEN.EDSDK.EdsDeviceInfo DeviceInfo);
		/// <summary>
		/// The device info is marshalled directly into the managed struct by its declared layout,
		/// so that layout must match the native one field for field.
		/// </summary>
		public override uint GetDeviceInfo(IntPtr camera, out SOLDAFEN.EDSDK.EdsDeviceInfo devInfo) 
		{ 
			return (EdsGetDeviceInfo(camera,out devInfo)); 
		}

		[System.Runtime.InteropServices.DllImport(DllName)]
		private static extern uint EdsOpenSession(IntPtr camera);
		public override uint OpenSession(IntPtr camera) 
		{ 
			return (EdsOpenSession(camera)); 
		}

		[System.Runtime.InteropServices.DllImport(DllName)]
		private static extern uint EdsCloseSession(IntPtr camera);
		public override uint CloseSession(IntPtr camera) 
		{ 
			return (EdsCloseSession(camera)); 
		}

		[System.Runtime.InteropServices.DllImport(DllName)]
		private static extern uint EdsGetPropertySize(IntPtr property, uint propertyID, Int32  inparam, out SOLDAFEN.EDSDK.EdsDataType dataType, out Int32 sz);
		/// <summary>
		/// Reports the native data type and byte size of a property. GetStringProperty,
		/// GetStringPropertyBySize and GetFocusInfoProperty use it to size their buffers before
		/// reading.
		/// </summary>
		public override uint GetPropertySize(IntPtr property, uint propertyID, Int32 inparam, out SOLDAFEN.EDSDK.EdsDataType dataType, out Int32 sz) 
		{ 
			return ( EdsGetPropertySize( property, propertyID, inparam, out dataType, out sz) ); 
		}
		
		/// <summary>
		/// The data argument is a raw pointer, so this single import serves every typed getter
		/// below; each getter provides a buffer of exactly sz bytes.
		/// </summary>
		[System.Runtime.InteropServices.DllImport(DllName)]
		private static extern uint EdsGetPropertyData(IntPtr property, uint propertyID, Int32 inparam, Int32 sz, IntPtr data);
		/// <summary>
		/// The buffer is Marshal.SizeOf(UInt32), which is 4 bytes. The value is read back whatever
		/// err is, so data is meaningful only when the returned code is zero.
		/// </summary>
		public override uint GetUIntProperty(IntPtr property, uint propertyID, Int32 inparam, out UInt32 data) 
		{
			int sz = Marshal.SizeOf(typeof(UInt32));
			IntPtr ptr = Marshal.AllocHGlobal(sz);
			uint err = EdsGetPropertyData( property, propertyID, inparam, sz, ptr); 
			data = (uint)Marshal.PtrToStructure(ptr, typeof(UInt32));
			Marshal.FreeHGlobal(ptr);
			return( err );
		}
		public override uint GetTimeProperty(IntPtr property, uint propertyID, Int32 inparam, out SOLDAFEN.EDSDK.EdsTime data) 
		{
			int sz = Marshal.SizeOf(typeof(SOLDAFEN.EDSDK.EdsTime));
			IntPtr ptr = Marshal.AllocHGlobal(sz);
			uint err = EdsGetPropertyData( property, propertyID, inparam, sz, ptr); 
			data = (SOLDAFEN.EDSDK.EdsTime)Marshal.PtrToStructure(ptr, typeof(SOLDAFEN.EDSDK.EdsTime));
			Marshal.FreeHGlobal(ptr);
			return( err );
		}
		/// <summary>
		/// The buffer is sized from the reported property size, or 256 bytes when that size comes
		/// back as 0. PtrToStringAnsi then reads single-byte characters up to the first NUL. For
		/// example, a reported size of 32 gives a 32-byte buffer, and a name ending at byte 9
		/// yields a 9-character string.
		/// </summary>
		public override uint GetStringProperty(IntPtr property, uint propertyID, Int32 inparam, out String data) 
		{
			Int32 sz=0;
			SOLDAFEN.EDSDK.EdsDataType type;
			uint err = EdsGetPropertySize( property, propertyID, 0, out type, out sz);
			if( sz == 0 ) sz=256;  // a bit of an hack - there is a bug in the API anyway	
			
			IntPtr ptr = Marshal.AllocHGlobal(sz);
			err = EdsGetPropertyData( property, propertyID, inparam, sz, ptr); 
			data = Marshal.PtrToStringAnsi(ptr);
			Marshal.FreeHGlobal(ptr);
			return( err );
		}
		/// <summary>
		/// Takes the same steps as GetStringProperty, including the size query, the 256-byte
		/// fallback for a zero size and the ANSI read up to the first NUL.
		/// </summary>
		public override uint GetStringPropertyBySize(IntPtr property, uint propertyID, Int32 inparam, out String data) 
		{
			Int32 sz=0;
			SOLDAFEN.EDSDK.EdsDataType type;
			uint err = EdsGetPropertySize( property, propertyID, 0, out type, out sz);
			if( sz == 0 ) sz=256;
			
			IntPtr ptr = Marshal.AllocHGlobal(sz);
			err = EdsGetPropertyData( property, propertyID, inparam, sz, ptr); 
			data = Marshal.PtrToStringAnsi(ptr);
			Marshal.FreeHGlobal(ptr);
			return( err );
		}
		/// <summary>
		/// The buffer is sized from the size the SDK reports rather than from the managed struct.
		/// The native data fills it as reported, and only the struct's own fields are marshalled
		/// out afterwards.
		/// </summary>
		public override uint GetFocusInfoProperty(IntPtr property, uint propertyID, Int32 inparam, out SOLDAFEN.EDSDK.EdsFocusInfo data) 
		{
			Int32 sz=0;
			SOLDAFEN.EDSDK.EdsDataType type;
			uint err = EdsGetPropertySize( property, propertyID, 0, out type, out sz);
			
			IntPtr ptr = Marshal.AllocHGlobal(sz);
			err = EdsGetPropertyData( property, propertyID, inparam, sz, ptr); 
			// The struct is marshalled only on success. On any error the caller gets a
			// default-constructed EdsFocusInfo, so its fields are zero instead of unread buffer
			// bytes.
			if( err == 0 ) 
				data = (SOLDAFEN.EDSDK.EdsFocusInfo)Marshal.PtrToStructure(ptr, typeof(SOLDAFEN.EDSDK.EdsFocusInfo));
			else
				data = new SOLDAFEN.EDSDK.EdsFocusInfo();
			Marshal.FreeHGlobal(ptr);
			return( err );
		}
		/// <summary>
		/// This getter and the point, rect, size and histogram getters below follow
		/// GetUIntProperty's pattern. Each sizes its buffer with Marshal.SizeOf of the managed
		/// struct, so every struct definition must match the native layout byte for byte. Each also
		/// marshals data whatever err is, so callers check the returned code first.
		/// </summary>
		public override uint GetRationalProperty(IntPtr property, uint propertyID, Int32 inparam, out SOLDAFEN.EDSDK.EdsRational data) 
		{
			int sz = Marshal.SizeOf(typeof(SOLDAFEN.EDSDK.EdsRational));
			IntPtr ptr = Marshal.AllocHGlobal(sz);
			uint err = EdsGetPropertyData( property, propertyID, inparam, sz, ptr); 
			data = (SOLDAFEN.EDSDK.EdsRational)Marshal.PtrToStructure(ptr, typeof(SOLDAFEN.EDSDK.EdsRational));
			Marshal.FreeHGlobal(ptr);
			return( err );
		}
		public override uint GetPointProperty(IntPtr property, uint propertyID, Int32 inparam, out SOLDAFEN.EDSDK.EdsPoint data) 
		{
			int sz = Marshal.SizeOf(typeof(SOLDAFEN.EDSDK.EdsPoint));
			IntPtr ptr = Marshal.AllocHGlobal(sz);
			uint err = EdsGetPropertyData( property, propertyID, inparam, sz, ptr); 
			data = (SOLDAFEN.EDSDK.EdsPoint)Marshal.PtrToStructure(ptr, typeof(SOLDAFEN.EDSDK.EdsPoint));
			Marshal.FreeHGlobal(ptr);
			return( err );
		}
		public override uint GetRectProperty(IntPtr property, uint propertyID, Int32 inparam, out SOLDAFEN.EDSDK.EdsRect data) 
		{
			int sz = Marshal.SizeOf(typeof(SOLDAFEN.EDSDK.EdsRect));
			IntPtr ptr = Marshal.AllocHGlobal(sz);
			uint err = EdsGetPropertyData( property, propertyID, inparam, sz, ptr); 
			data = (SOLDAFEN.EDSDK.EdsRect)Marshal.PtrToStructure(ptr, typeof(SOLDAFEN.EDSDK.EdsRect));
			Marshal.FreeHGlobal(ptr);
			return( err );
		}
		public override uint GetSizeProperty(IntPtr property, uint propertyID, Int32 inparam, out SOLDAFEN.EDSDK.EdsSize data) 
		{
			int sz = Marshal.SizeOf(typeof(SOLDAFEN.EDSDK.EdsSize));
			IntPtr ptr = Marshal.AllocHGlobal(sz);
			uint err = EdsGetPropertyData( property, propertyID, inparam, sz, ptr); 
			data = (SOLDAFEN.EDSDK.EdsSize)Marshal.PtrToStructure(ptr, typeof(SOLDAFEN.EDSDK.EdsSize));
			Marshal.FreeHGlobal(ptr);
			return( err );
		}		
		public override uint GetHistogramProperty(IntPtr property, uint propertyID, Int32 inparam, out SOLDAFEN.EDSDK.EdsHistogram data) 
		{
			int sz = Marshal.SizeOf(typeof(SOLDAFEN.EDSDK.EdsHistogram));
			IntPtr ptr = Marshal.AllocHGlobal(sz);
			uint err = EdsGetPropertyData( property, propertyID, inparam, sz, ptr); 
			data = (SOLDAFEN.EDSDK.EdsHistogram)Marshal.PtrToStructure(ptr, typeof(SOLDAFEN.EDSDK.EdsHistogram));
			Marshal.FreeHGlobal(ptr);
			return( err );
		}

		/// <summary>
		/// Local mirror of the native directory item record, used only to receive
		/// EdsGetDirectoryItemInfo's output. The public wrapper translates it into the SOLDAFEN
		/// type.
		/// </summary>
		public struct DirectoryItemInfo {
			public uint Size;
			public Int32 IsFolder;
			public uint GroupId;
			public uint Option;
			/// <summary>
			/// ByValTStr with SizeConst 256 marshals the name as a 256-character array stored
			/// inside the struct, not as a pointer. That keeps Reserved at the offset right after
			/// the array.
			/// </summary>
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 256)]
			public string FileName;
			public uint Reserved;
		};
		
		[System.Runtime.InteropServices.DllImport(DllName)]
		private static extern uint EdsGetDirectoryItemInfo(IntPtr inRef, out DirectoryItemInfo info);
		/// <summary>
		/// Copies the fields one by one into the caller's struct; Reserved is not carried over. The
		/// copy runs whatever res is, so info is trustworthy only when res is zero.
		/// </summary>
		public override uint GetDirectoryItemInfo(IntPtr inRef, out SOLDAFEN.EDSDK.EdsDirectoryItemInfo info) 
		{ 
			DirectoryItemInfo tmp;
			uint res = EdsGetDirectoryItemInfo(inRef, out tmp);
			info.Size = tmp.Size;
			info.isFolder = tmp.IsFolder;
			info.GroupID = tmp.GroupId;
			info.Option = tmp.Option;
			info.szFileName = tmp.FileName;
			return( res );
		}

		[System.Runtime.InteropServices.DllImport(DllName)]
		private static extern uint EdsSendCommand(IntPtr camera, uint cmd, Int32 param);
		/// <summary>
		/// The command id and its 32-bit parameter are forwarded unchanged. Their meaning is
		/// defined by the SDK's command constants used by callers.
		/// </summary>
		public override uint SendCommand(IntPtr camera, uint cmd, Int32  param) 
		{ 
			return (EdsSendCommand(camera,cmd,param)); 
		}

		[System.Runtime.InteropServices.DllImport(DllName)]
		private static extern uint EdsSendStatusCommand(IntPtr inRefs, uint command, int param);
		public override uint SendStatusCommand(IntPtr inRefs, uint command, int param) 
		{ 
			return (EdsSendStatusCommand(inRefs, command, param)); 
		}

		/// <summary>
		/// UnmanagedType.AsAny chooses the native form from data's runtime type at call time:
		/// strings, arrays, blittable values and formatted classes are each marshalled accordingly.
		/// sz is forwarded exactly as the caller gives it, so it must describe the bytes that value
		/// occupies.
		/// </summary>
		[System.Runtime.InteropServices.DllImport(DllName)]
		private static extern uint EdsSetPropertyData(IntPtr property, uint propertyID, Int32 inparam, int sz, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.AsAny)] object data);
		public override uint SetPropertyData(IntPtr property, uint propertyID, Int32 inparam,int sz, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.AsAny)] object data) 
		{ 
			return (EdsSetPropertyData(property,propertyID,inparam,sz, data)); 
		}
		
		
		[System.Runtime.InteropServices.DllImport(DllName)]
		private static extern uint EdsGetPropertyDesc(IntPtr property, uint propertyID, out SOLDAFEN.EDSDK.EdsPropertyDesc desc);
		public override uint GetPropertyDesc(IntPtr property, uint propertyID, out SOLDAFEN.EDSDK.EdsPropertyDesc desc) 
		{ 
			return (EdsGetPropertyDesc(property,propertyID,out desc)); 
		}
				
		[System.Runtime.InteropServices.DllImport(DllName)]
		private static extern uint EdsCreateFileStream(string szPath, SOLDAFEN.EDSDK.EdsFileCreateDisposition createDisposotion, SOLDAFEN.EDSDK.EdsAccess iAccessor, out IntPtr outStream);
		/// <summary>
		/// The path string is marshalled with DllImport's default ANSI character set, because no
		/// CharSet is specified.
		/// </summary>
		public override uint CreateFileStream(string szPath, SOLDAFEN.EDSDK.EdsFileCreateDisposition createDisposotion, SOLDAFEN.EDSDK.EdsAccess iAccessor, out IntPtr outStream) 
		{ 
			return (EdsCreateFileStream(szPath,createDisposotion,iAccessor,out outStream)); 
		}
		
		[System.Runtime.InteropServices.DllImport(DllName)]
		private static extern uint EdsSetProgressCallback(IntPtr stream, SOLDAFEN.EDSDK.EdsProgressCallback progress, SOLDAFEN.EDSDK.EdsProgressOption progressOption, IntPtr context);
		/// <summary>
		/// The progress delegate has the same lifetime rule as the event handlers. It must stay
		/// referenced until the SDK stops reporting progress for this stream.
		/// </summary>
		public override uint SetProgressCallback(IntPtr stream, SOLDAFEN.EDSDK.EdsProgressCallback progress, SOLDAFEN.EDSDK.EdsProgressOption progressOption, IntPtr context) 
		{ 
			return (EdsSetProgressCallback( stream, progress, progressOption, context) ); 
		}

		[System.Runtime.InteropServices.DllImport(DllName)]
		private static extern uint EdsDownload(IntPtr inRef, uint Size, IntPtr outStream);
		/// <summary>
		/// Size is forwarded as given, together with the source reference and the target stream.
		/// The data written to outStream comes from the SDK, not from this wrapper.
		/// </summary>
		public override uint Download(IntPtr inRef, uint Size, IntPtr outStream) 
		{ 
			return (EdsDownload(inRef,Size,outStream)); 
		}
		
		[System.Runtime.InteropServices.DllImport(DllName)]
		private static extern uint EdsCreateImageRef(IntPtr inStream, out IntPtr outRef);
		public override uint CreateImageRef(IntPtr inStream, out IntPtr outRef) 
		{ 
			return (EdsCreateImageRef(inStream,out outRef)); 
		}
		
		[System.Runtime.InteropServices.DllImport(DllName)]
		private static extern uint EdsGetImageInfo(IntPtr inRef, SOLDAFEN.EDSDK.EdsImageSource imageSource, out SOLDAFEN.EDSDK.EdsImageInfo imageInfo);
		public override uint GetImageInfo(IntPtr inRef, SOLDAFEN.EDSDK.EdsImageSource imageSource, out SOLDAFEN.EDSDK.EdsImageInfo imageInfo) 
		{ 
			return (EdsGetImageInfo(inRef,imageSource,out imageInfo)); 
		}
		
		[System.Runtime.InteropServices.DllImport(DllName)]
		private static extern uint EdsCreateMemoryStreamFromPointer(IntPtr ptr, uint length, out IntPtr outStream);
		/// <summary>
		/// Wraps existing unmanaged memory of length bytes as a stream. The memory behind ptr is
		/// not copied or freed here, so it must outlive the stream.
		/// </summary>
		public override uint CreateMemoryStreamFromPointer(IntPtr ptr, uint length, out IntPtr outStream) 
		{ 
			return (EdsCreateMemoryStreamFromPointer(ptr,length,out outStream)); 
		}
		
		[System.Runtime.InteropServices.DllImport(DllName)]
		private static extern uint EdsGetImage(IntPtr inImageRef, SOLDAFEN.EDSDK.EdsImageSource imageSource, SOLDAFEN.EDSDK.EdsTargetImageType imageType, SOLDAFEN.EDSDK.EdsRect src, SOLDAFEN.EDSDK.EdsSize dst, IntPtr outStream);
		/// <summary>
		/// The source rectangle and destination size are passed by value as structs. Their managed
		/// layouts must match the native ones.
		/// </summary>
		public override uint GetImage(IntPtr inImageRef, SOLDAFEN.EDSDK.EdsImageSource imageSource, SOLDAFEN.EDSDK.EdsTargetImageType imageType, SOLDAFEN.EDSDK.EdsRect src, SOLDAFEN.EDSDK.EdsSize dst, IntPtr outStream) 
		{ 
			return (EdsGetImage(inImageRef,imageSource,imageType, src, dst, outStream)); 
		}
		
		[System.Runtime.InteropServices.DllImport(DllName)]
		private static extern uint EdsGetPointer(IntPtr inStreamRef, out IntPtr outPointer);
		/// <summary>
		/// Returns a native pointer into the stream's data. Pair it with GetLength to know how many
		/// bytes may be read there.
		/// </summary>
		public override uint GetPointer(IntPtr inStreamRef, out IntPtr outPointer) 
		{ 
			return (EdsGetPointer(inStreamRef, out outPointer)); 
		}
		
		[System.Runtime.InteropServices.DllImport(DllName)]
		private static extern uint EdsDownloadThumbnail(IntPtr inImage, IntPtr outStream);
		public override uint DownloadThumbnail(IntPtr inImage, IntPtr outStream) 
		{ 
			return (EdsDownloadThumbnail(inImage, outStream)); 
		}

		[System.Runtime.InteropServices.DllImport(DllName)]
		private static extern uint EdsGetLength(IntPtr inStream, out uint outLength);
		public override uint GetLength(IntPtr inStream, out uint outLength) 
		{ 
			return (EdsGetLength(inStream,out outLength)); 
		}
		
		[System.Runtime.InteropServices.DllImport(DllName)]
		private static extern uint EdsCreateMemoryStream(uint dwSz , out IntPtr stream);
		public override uint CreateMemoryStream(uint dwSz , out IntPtr stream) 
		{ 
			return (EdsCreateMemoryStream(dwSz, out stream)); 
		}

		[System.Runtime.InteropServices.DllImport(DllName)]
		private static extern uint EdsCreateEvfImageRef(IntPtr stream, out IntPtr image);
		public override uint CreateEvfImageRef(IntPtr stream, out IntPtr image) 
		{ 
			return (EdsCreateEvfImageRef(stream,out image)); 
		}
		
		[System.Runtime.InteropServices.DllImport(DllName)]
		private static extern uint EdsDownloadEvfImage(IntPtr cam, IntPtr image);
		public override uint DownloadEvfImage(IntPtr cam, IntPtr image) 
		{ 
			return (EdsDownloadEvfImage(cam, image)); 
		}
		
		[System.Runtime.InteropServices.DllImport(DllName)]
		private static extern uint EdsDownloadCancel(IntPtr outStream);
		public override uint DownloadCancel(IntPtr outStream) 
		{ 
			return (EdsDownloadCancel(outStream)); 
		}

		[System.Runtime.InteropServices.DllImport(DllName)]
		private static extern uint EdsDownloadComplete(IntPtr outStream);
		public override uint DownloadComplete(IntPtr outStream) 
		{ 
			return (EdsDownloadComplete(outStream)); 
		}
		
		[System.Runtime.InteropServices.DllImport(DllName)]
		private static extern uint EdsSetCapacity(IntPtr volume, SOLDAFEN.EDSDK.EdsCapacity capacity);
		public override uint SetCapacity(IntPtr volume, SOLDAFEN.EDSDK.EdsCapacity capacity) 
		{ 
			return (EdsSetCapacity(volume, capacity)); 
		} 

		/// <summary>
		/// EntryPoint binds this differently named managed method to the native export
		/// EdsGetVolumeInfo. Unlike the other imports it is public static, so it can be called
		/// without an instance.
		/// </summary>
		[System.Runtime.InteropServices.DllImport(DllName, EntryPoint = "EdsGetVolumeInfo")]
		public static extern uint EdsGetVolumeInfo2(IntPtr volume, out SOLDAFEN.EDSDK.EdsVolumeInfo volumeInfo);
		public override uint GetVolumeInfo(IntPtr volume, out SOLDAFEN.EDSDK.EdsVolumeInfo volumeInfo) 
		{ 
			return (EdsGetVolumeInfo2(volume, out volumeInfo)); 
		} 
		
		[System.Runtime.InteropServices.DllImport("EDSDKDll2.14/EDSDK.dll")]
		private static extern uint EdsDeleteDirectoryItem( IntPtr dirItemRef );
		public override uint DeleteDirectoryItem(IntPtr inRefs) { return (EdsDeleteDirectoryItem(inRefs)); }

		/// <summary>
		/// SdkVersion and CameraGroup are members of the base class. These values are only recorded
		/// here and are read by code in the base or elsewhere.
		/// </summary>
		public EdsdkApi()
		{
			SdkVersion = "EDSDK 2.15";
			CameraGroup = 3;
		}

		/// <summary>
		/// Translates each of the four image-quality enum types into its Eds29 counterpart and
		/// returns any other type unchanged. The mapped type's names and values then drive the
		/// lookup.
		/// </summary>
		private static Type MapQualityType(Type enumType)
		{
			if (enumType == typeof(SOLDAFEN.EDSDK.EdsImageQuality)) return typeof(SOLDAFEN.EDSDK.Eds29ImageQuality);
			if (enumType == typeof(SOLDAFEN.EDSDK.EdsImageQuality5D50D)) return typeof(SOLDAFEN.EDSDK.Eds29ImageQuality5D50D);
			if (enumType == typeof(SOLDAFEN.EDSDK.EdsImageQuality1Dx)) return typeof(SOLDAFEN.EDSDK.Eds29ImageQuality1Dx);
			if (enumType == typeof(SOLDAFEN.EDSDK.EdsImageQuality1DsMkIII)) return typeof(SOLDAFEN.EDSDK.Eds29ImageQuality1DsMkIII);
			return enumType;
		}

		/// <summary>
		/// For example, asking for the names of EdsImageQuality returns the names declared on
		/// Eds29ImageQuality.
		/// </summary>
		public override Dictionary<string, int> GetEnumNames(Type enumType)
		{
			return base.GetEnumNames(MapQualityType(enumType));
		}

		/// <summary>
		/// For example, GetEnumName(typeof(EdsImageQuality), v) resolves v against
		/// Eds29ImageQuality, while an unrelated enum type is looked up as given.
		/// </summary>
		public override string GetEnumName(Type enumType, int value)
		{
			return base.GetEnumName(MapQualityType(enumType), value);
		}
	}
}
