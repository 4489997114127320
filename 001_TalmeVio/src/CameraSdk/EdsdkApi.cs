/*
 * Binds the native EDSDK functions through P/Invoke and exposes them as overrides of
 * CameraController, so callers work through the abstract controller while this class supplies the
 * concrete calls. Most wrappers forward their arguments unchanged and return the native status
 * code, where zero means success. The typed property getters share one pattern: allocate an
 * unmanaged buffer, let the native call fill it, copy it into a managed struct or string, then
 * free the buffer. A few wrappers adapt types by converting between the 64-bit native sizes and
 * lengths and the 32-bit forms in the base signatures. The enum-name lookups redirect the
 * image-quality enums to substitute types before the base lookup runs.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

using SOLDAFEN;
using static SOLDAFEN.EDSDK;
using CameraSdk2;

namespace CameraSdk
{
    // Specific C# wrapper for Canon EDSDK v3.8.0

    public class EdsdkApi : CameraController
    {
        // use native mechanism to connect specific functions to external library names

        // utility functions

        [DllImport("EDSDKDll3.8.0/EDSDK.dll")]
        private static extern uint EdsInitializeSDK();

        /// <summary>
        /// Shut-down counterpart of the start-up import; Terminate forwards to it and returns its
        /// status unchanged.
        /// </summary>
        [DllImport("EDSDKDll3.8.0/EDSDK.dll")]
        private static extern uint EdsTerminateSDK();

        /// <summary>
        /// The handler delegate is marshaled to a native function pointer, and the SDK can call it
        /// only while a managed reference to that delegate is still held, because collecting the
        /// delegate invalidates the pointer.
        /// </summary>
        [DllImport("EDSDKDll3.8.0/EDSDK.dll")]
        private static extern uint EdsSetCameraAddedHandler(EdsCameraAddedHandler handler, IntPtr context);

        /// <summary>
        /// The event registrations take a context pointer, which the SDK hands back unchanged to
        /// the handler with each event it reports.
        /// </summary>
        [DllImport("EDSDKDll3.8.0/EDSDK.dll")]
        private static extern uint EdsSetPropertyEventHandler(IntPtr camera, uint evt, EdsPropertyEventHandler handler, IntPtr context);

        [DllImport("EDSDKDll3.8.0/EDSDK.dll")]
        private static extern uint EdsSetObjectEventHandler(IntPtr camera, uint evt, EdsObjectEventHandler handler, IntPtr context);

        [DllImport("EDSDKDll3.8.0/EDSDK.dll")]
        private static extern uint EdsSetCameraStateEventHandler(IntPtr camera, uint evt, EdsStateEventHandler handler, IntPtr context);

        /// <summary>
        /// Returns a native list reference; its entries are reached with EdsGetChildCount and
        /// EdsGetChildAtIndex, and references obtained this way are freed through EdsRelease.
        /// </summary>
        [DllImport("EDSDKDll3.8.0/EDSDK.dll")]
        private static extern uint EdsGetCameraList(out IntPtr camera_list);

        [DllImport("EDSDKDll3.8.0/EDSDK.dll")]
        private static extern uint EdsGetChildCount(IntPtr inRef, out Int32 outCount);

        [DllImport("EDSDKDll3.8.0/EDSDK.dll")]
        private static extern uint EdsGetChildAtIndex(IntPtr inRef, Int32 inIndex, out IntPtr outRef);

        [DllImport("EDSDKDll3.8.0/EDSDK.dll")]
        private static extern uint EdsGetDeviceInfo(IntPtr inCameraRef, out EdsDeviceInfo outDeviceInfo);

        [DllImport("EDSDKDll3.8.0/EDSDK.dll")]
        private static extern uint EdsOpenSession(IntPtr camera);

        [DllImport("EDSDKDll3.8.0/EDSDK.dll")]
        private static extern uint EdsCloseSession(IntPtr camera);

        [DllImport("EDSDKDll3.8.0/EDSDK.dll")]
        private static extern uint EdsRelease(IntPtr reference);

        // property functions

        [DllImport("EDSDKDll3.8.0/EDSDK.dll")]
        private static extern uint EdsGetPropertySize(IntPtr camera, uint propertyID, Int32 inParam, [Out] out EdsDataType dataType, [Out] out Int32 size);

        /// <summary>
        /// Writes up to inPropertySize bytes into memory the caller supplies; the typed getters
        /// below allocate that memory, read it back and free it themselves.
        /// </summary>
        [DllImport("EDSDKDll3.8.0/EDSDK.dll")]
        private static extern uint EdsGetPropertyData(IntPtr camera, uint propertyID, Int32 inParam, Int32 inPropertySize, IntPtr outPropertyData);

        /// <summary>
        /// Fills the 64-bit directory item struct, which GetDirectoryItemInfo then converts into
        /// the 32-bit form the base signature returns.
        /// </summary>
        [DllImport("EDSDKDll3.8.0/EDSDK.dll")]
        private static extern uint EdsGetDirectoryItemInfo(IntPtr directoryItem, out EdsDirectoryItemInfo64 directoryItemInfo);

        [DllImport("EDSDKDll3.8.0/EDSDK.dll")]
        private static extern uint EdsSendCommand(IntPtr camera, uint command, int intParam);

        [DllImport("EDSDKDll3.8.0/EDSDK.dll")]
        private static extern uint EdsSendStatusCommand(IntPtr camera, uint command, int intParam);

        /// <summary>
        /// MarshalAs AsAny marshals propertyData according to its runtime type, so a boxed integer,
        /// a struct or an array can be passed; inPropertySize must give the byte count the SDK
        /// should read from it.
        /// </summary>
        [DllImport("EDSDKDll3.8.0/EDSDK.dll")]
        private static extern uint EdsSetPropertyData(IntPtr camera, uint propertyID, Int32 inParam, Int32 inPropertySize,
            [In, MarshalAs(UnmanagedType.AsAny)] object propertyData);

        [DllImport("EDSDKDll3.8.0/EDSDK.dll")]
        private static extern uint EdsGetPropertyDesc(IntPtr camera, uint propertyID, out EdsPropertyDesc outPropertyDesc);

        // object functions

        [DllImport("EDSDKDll3.8.0/EDSDK.dll")]
        private static extern uint EdsCreateFileStream(string fileName, EdsFileCreateDisposition createDisposition, EdsAccess desiredAccess, out IntPtr outStream);

        /// <summary>
        /// The progress callback follows the same delegate lifetime rule as the event handlers: the
        /// delegate must stay referenced for as long as the SDK may call it.
        /// </summary>
        [DllImport("EDSDKDll3.8.0/EDSDK.dll")]
        private static extern uint EdsSetProgressCallback(IntPtr stream, EdsProgressCallback callback, EdsProgressOption option, IntPtr context);

        [DllImport("EDSDKDll3.8.0/EDSDK.dll")]
        private static extern uint EdsCreateImageRef(IntPtr stream, out IntPtr outImageRef);

        [DllImport("EDSDKDll3.8.0/EDSDK.dll")]
        private static extern uint EdsGetImageInfo(IntPtr inImageRef, EdsImageSource inImageSource, out EdsImageInfo outImageInfo);

        [DllImport("EDSDKDll3.8.0/EDSDK.dll")]
        private static extern uint EdsGetImage(IntPtr inImageRef, EdsImageSource inImageSource, EdsTargetImageType inImageType,
            EdsRect inSrcRect, EdsSize inDstSize, IntPtr outStream);

        [DllImport("EDSDKDll3.8.0/EDSDK.dll")]
        private static extern uint EdsGetPointer(IntPtr inStream, out IntPtr outPointer);

        [DllImport("EDSDKDll3.8.0/EDSDK.dll")]
        private static extern uint EdsDownloadThumbnail(IntPtr inDirItemRef, IntPtr outStream);

        [DllImport("EDSDKDll3.8.0/EDSDK.dll")]
        private static extern uint EdsCreateEvfImageRef(IntPtr inStream, out IntPtr outEvfImageRef);

        [DllImport("EDSDKDll3.8.0/EDSDK.dll")]
        private static extern uint EdsDownloadEvfImage(IntPtr camera, IntPtr outEvfImageRef);

        [DllImport("EDSDKDll3.8.0/EDSDK.dll")]
        private static extern uint EdsDownloadCancel(IntPtr outStream);

        [DllImport("EDSDKDll3.8.0/EDSDK.dll")]
        private static extern uint EdsDownloadComplete(IntPtr outStream);

        // directory item functions

        [DllImport("EDSDKDll3.8.0/EDSDK.dll")]
        private static extern uint EdsSetCapacity(IntPtr camera, EdsCapacity newCapacity);

        /// <summary>
        /// EntryPoint binds this C# name to the native export EdsGetVolumeInfo. Unlike the other
        /// imports, it is public, so it can be called directly as well as through GetVolumeInfo.
        /// </summary>
        [DllImport("EDSDKDll3.8.0/EDSDK.dll", EntryPoint = "EdsGetVolumeInfo")]
        public static extern uint EdsGetVolumeInfo4(IntPtr volume, out EdsVolumeInfo outVolumeInfo);

        [DllImport("EDSDKDll3.8.0/EDSDK.dll")]
        private static extern uint EdsDeleteDirectoryItem(IntPtr directoryItem);

        /// <summary>
        /// The native sizes here are 64-bit; the Download, CreateMemoryStream and
        /// CreateMemoryStreamFromPointer wrappers take 32-bit values and widen them implicitly.
        /// </summary>
        [DllImport("EDSDKDll3.8.0/EDSDK.dll")]
        private static extern uint EdsDownload(IntPtr inDirItemRef, UInt64 inReadSize, IntPtr outStream);

        [DllImport("EDSDKDll3.8.0/EDSDK.dll")]
        private static extern uint EdsCreateMemoryStream(UInt64 bufferSize, out IntPtr outStream);

        [DllImport("EDSDKDll3.8.0/EDSDK.dll")]
        private static extern uint EdsCreateMemoryStreamFromPointer(IntPtr buffer, UInt64 bufferSize, out IntPtr outStream);

        /// <summary>
        /// The length comes back as 64 bits; GetLength narrows it to fit its 32-bit out parameter.
        /// </summary>
        [DllImport("EDSDKDll3.8.0/EDSDK.dll")]
        private static extern uint EdsGetLength(IntPtr inStreamRef, out UInt64 outLength);


        // wrapper methods

        // general utility

        public override uint Initialize()
        {
            // Forwards to the SDK start-up call and returns its status code unchanged.
            return EdsInitializeSDK();
        }

        public override uint Terminate()
        {
            return EdsTerminateSDK();
        }

        public override uint SetCameraAddedHandler(EdsCameraAddedHandler handler, IntPtr context)
        {
            return EdsSetCameraAddedHandler(handler, IntPtr.Zero);
        }

        public override uint SetPropertyEventHandler(IntPtr camera, uint evt, EdsPropertyEventHandler handler, IntPtr context)
        {
            // The context is passed through so that the SDK returns the same pointer to the
            // handler; evt selects which property events the handler receives.
            return EdsSetPropertyEventHandler(camera, evt, handler, context);
        }

        public override uint SetObjectEventHandler(IntPtr camera, uint evt, EdsObjectEventHandler handler, IntPtr context)
        {
            return EdsSetObjectEventHandler(camera, evt, handler, context);
        }

        public override uint SetCameraStateEventHandler(IntPtr camera, uint evt, EdsStateEventHandler handler, IntPtr context)
        {
            return EdsSetCameraStateEventHandler(camera, evt, handler, context);
        }

        public override uint GetCameraList(out IntPtr camera_list)
        {
            return EdsGetCameraList(out camera_list);
        }

        public override uint GetChildCount(IntPtr inRef, out Int32 outCount)
        {
            return EdsGetChildCount(inRef, out outCount);
        }

        public override uint GetChildAtIndex(IntPtr inRef, Int32 inIndex, out IntPtr outRef)
        {
            // Together with GetChildCount, this walks a native list by index, from 0 up to the
            // count minus one.
            return EdsGetChildAtIndex(inRef, inIndex, out outRef);
        }

        public override uint GetDeviceInfo(IntPtr inCameraRef, out EdsDeviceInfo outDeviceInfo)
        {
            return EdsGetDeviceInfo(inCameraRef, out outDeviceInfo);
        }

        public override uint OpenSession(IntPtr camera)
        {
            return EdsOpenSession(camera);
        }

        public override uint CloseSession(IntPtr camera)
        {
            return EdsCloseSession(camera);
        }

        public override uint Release(IntPtr reference)
        {
            // Decrements the native reference count of a camera, list, stream or image reference
            // obtained from the SDK.
            return EdsRelease(reference);
        }

        // property functions

        public override uint GetPropertySize(IntPtr camera, uint propertyID, int inParam, out EdsDataType dataType, out Int32 size)
        {
            return EdsGetPropertySize(camera, propertyID, inParam, out dataType, out size);
        }

        public override uint GetUIntProperty(IntPtr camera, uint propertyID, int inParam, out uint prop)
        {
            // Marshal.SizeOf(uint) is 4, so a four-byte unmanaged buffer receives the property
            // value.
            Int32 propertySize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(uint));
            IntPtr ip = System.Runtime.InteropServices.Marshal.AllocHGlobal(propertySize);
            uint error = EdsGetPropertyData(camera, propertyID, inParam, propertySize, ip);
            // PtrToStructure copies the unmanaged bytes into a managed uint before the next line
            // frees the buffer, so prop no longer depends on that memory.
            prop = (uint)System.Runtime.InteropServices.Marshal.PtrToStructure(ip, typeof(uint));
            System.Runtime.InteropServices.Marshal.FreeHGlobal(ip);
            return error;
        }

        public override uint GetTimeProperty(IntPtr camera, uint propertyID, int inParam, out EdsTime prop)
        {
            // The buffer is sized from EdsTime's marshaled layout, so the native call can fill
            // every field before PtrToStructure copies the struct out.
            Int32 propertySize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(EdsTime));
            IntPtr ip = System.Runtime.InteropServices.Marshal.AllocHGlobal(propertySize);
            uint error = EdsGetPropertyData(camera, propertyID, inParam, propertySize, ip);
            prop = (EdsTime)System.Runtime.InteropServices.Marshal.PtrToStructure(ip, typeof(EdsTime));
            System.Runtime.InteropServices.Marshal.FreeHGlobal(ip);
            return error;
        }

        public override uint GetStringProperty(IntPtr camera, uint propertyID, int inParam, out String prop)
        {
            Int32 size = 0;
            EdsDataType dataType;
            // The dataType result of the size query is not used; only the byte count matters here,
            // because it sets the buffer size.
            uint error = EdsGetPropertySize(camera, propertyID, 0, out dataType, out size);
            // A reported size of 0 falls back to a 256-byte buffer; a property reported as 32
            // bytes gets exactly 32 bytes.
            if (size == 0) size = 256;
            IntPtr ip = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
            // The status returned to the caller comes from this data call, because it overwrites
            // the status of the size query.
            error = EdsGetPropertyData(camera, propertyID, inParam, size, ip);
            // PtrToStringAnsi reads an ANSI string from the buffer up to the first zero byte.
            prop = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(ip);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(ip);
            return error;
        }

        public override uint GetStringPropertyBySize(IntPtr camera, uint propertyID, int inParam, out String prop)
        {
            // Follows the same steps as GetStringProperty: size query, 256-byte fallback for a
            // zero size, data read, then ANSI conversion.
            Int32 size = 0;
            EdsDataType dataType;
            uint error = EdsGetPropertySize(camera, propertyID, 0, out dataType, out size);
            if (size == 0) size = 256;
            IntPtr ip = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
            error = EdsGetPropertyData(camera, propertyID, inParam, size, ip);
            prop = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(ip);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(ip);
            return error;
        }

        public override uint GetFocusInfoProperty(IntPtr camera, uint propertyID, int inParam, out EdsFocusInfo prop)
        {
            Int32 size = 0;
            EdsDataType dataType;
            // The buffer size comes from the native size query, not from Marshal.SizeOf, so it
            // follows what the camera reports for this property.
            uint error = EdsGetPropertySize(camera, propertyID, 0, out dataType, out size);
            IntPtr ip = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
            error = EdsGetPropertyData(camera, propertyID, inParam, size, ip);
            // Only a zero status copies the buffer into prop; any other status yields a
            // default-initialized EdsFocusInfo.
            if (error == 0)
                prop = (EdsFocusInfo)System.Runtime.InteropServices.Marshal.PtrToStructure(ip, typeof(EdsFocusInfo));
            else
                prop = new EdsFocusInfo();
            System.Runtime.InteropServices.Marshal.FreeHGlobal(ip);
            return error;
        }

        public override uint GetRationalProperty(IntPtr camera, uint propertyID, int inParam, out EdsRational prop)
        {
            // The rational, point, rect, size and histogram getters each repeat the
            // GetUIntProperty pattern, with a buffer sized from their own struct's marshaled
            // layout.
            int size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(EdsRational));
            IntPtr ip = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
            uint error = EdsGetPropertyData(camera, propertyID, inParam, size, ip);
            prop = (EdsRational)System.Runtime.InteropServices.Marshal.PtrToStructure(ip, typeof(EdsRational));
            System.Runtime.InteropServices.Marshal.FreeHGlobal(ip);
            return error;
        }

        public override uint GetPointProperty(IntPtr camera, uint propertyID, int inParam, out EdsPoint prop)
        {
            int size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(EdsPoint));
            IntPtr ip = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
            uint error = EdsGetPropertyData(camera, propertyID, inParam, size, ip);
            prop = (EdsPoint)System.Runtime.InteropServices.Marshal.PtrToStructure(ip, typeof(EdsPoint));
            System.Runtime.InteropServices.Marshal.FreeHGlobal(ip);
            return error;
        }

        public override uint GetRectProperty(IntPtr camera, uint propertyID, int inParam, out EdsRect prop)
        {
            int size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(EdsRect));
            IntPtr ip = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
            uint error = EdsGetPropertyData(camera, propertyID, inParam, size, ip);
            prop = (EdsRect)System.Runtime.InteropServices.Marshal.PtrToStructure(ip, typeof(EdsRect));
            System.Runtime.InteropServices.Marshal.FreeHGlobal(ip);
            return error;
        }

        public override uint GetSizeProperty(IntPtr camera, uint propertyID, int inParam, out EdsSize prop)
        {
            int size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(EdsSize));
            IntPtr ip = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
            uint error = EdsGetPropertyData(camera, propertyID, inParam, size, ip);
            prop = (EdsSize)System.Runtime.InteropServices.Marshal.PtrToStructure(ip, typeof(EdsSize));
            System.Runtime.InteropServices.Marshal.FreeHGlobal(ip);
            return error;
        }

        public override uint GetHistogramProperty(IntPtr camera, uint propertyID, int inParam, out EdsHistogram prop)
        {
            int size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(EdsHistogram));
            IntPtr ip = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
            uint error = EdsGetPropertyData(camera, propertyID, inParam, size, ip);
            prop = (EdsHistogram)System.Runtime.InteropServices.Marshal.PtrToStructure(ip, typeof(EdsHistogram));
            System.Runtime.InteropServices.Marshal.FreeHGlobal(ip);
            return error;
        }

        public override uint GetDirectoryItemInfo(IntPtr directoryItem, out EdsDirectoryItemInfo directoryItemInfo)
        {
            EdsDirectoryItemInfo64 directoryItemInfo64;
            // The native call fills the 64-bit info struct; its fields are then copied one by one
            // into the 32-bit struct the base signature returns.
            uint error = EdsGetDirectoryItemInfo(directoryItem, out directoryItemInfo64);
            // The size is cast to UInt32, so only sizes up to 4,294,967,295 bytes are carried
            // through unchanged.
            directoryItemInfo.Size = (UInt32)directoryItemInfo64.Size;
            directoryItemInfo.isFolder = directoryItemInfo64.isFolder;
            directoryItemInfo.GroupID = directoryItemInfo64.GroupID;
            directoryItemInfo.Option = directoryItemInfo64.Option;
            directoryItemInfo.szFileName = directoryItemInfo64.szFileName;
            return error;
        }

        public override uint SendCommand(IntPtr camera, uint command, int intParam)
        {
            // Forwards a command id and its integer argument; SendStatusCommand below does the
            // same through the status-command entry point.
            return EdsSendCommand(camera, command, intParam);
        }

        public override uint SendStatusCommand(IntPtr camera, uint command, int intParam)
        {
            return EdsSendStatusCommand(camera, command, intParam);
        }

        public override uint SetPropertyData(IntPtr camera, uint propertyID, int inParam, int inPropertySize, [In, MarshalAs(UnmanagedType.AsAny)] object propertyData)
        {
            // Passes propertyData straight to the AsAny import, so the value's runtime type
            // decides its native layout; for example, a size of 4 is paired with an integer value.
            return EdsSetPropertyData(camera, propertyID, inParam, inPropertySize, propertyData);
        }

        public override uint GetPropertyDesc(IntPtr camera, uint propertyID, out EdsPropertyDesc outPropertyDesc)
        {
            return EdsGetPropertyDesc(camera, propertyID, out outPropertyDesc);
        }

        // object functions

        public override uint CreateFileStream(string fileName, EdsFileCreateDisposition createDisposition, EdsAccess desiredAccess, out IntPtr outStream)
        {
            return EdsCreateFileStream(fileName, createDisposition, desiredAccess, out outStream);
        }

        public override uint SetProgressCallback(IntPtr stream, EdsProgressCallback callback, EdsProgressOption option, IntPtr context)
        {
            return EdsSetProgressCallback(stream, callback, option, context);
        }

        public override uint CreateImageRef(IntPtr stream, out IntPtr imageRef)
        {
            return EdsCreateImageRef(stream, out imageRef);
        }

        public override uint GetImageInfo(IntPtr imageRef, EdsImageSource imageSource, out EdsImageInfo imageInfo)
        {
            return EdsGetImageInfo(imageRef, imageSource, out imageInfo);
        }

        public override uint GetImage(IntPtr imageRef, EdsImageSource imageSource, EdsTargetImageType imageType, EdsRect srcRect, EdsSize dstSize, IntPtr outStream)
        {
            return EdsGetImage(imageRef, imageSource, imageType, srcRect, dstSize, outStream);
        }

        public override uint GetPointer(IntPtr stream, out IntPtr pointer)
        {
            // Returns the address of the stream's data rather than a copy of it.
            return EdsGetPointer(stream, out pointer);
        }

        public override uint DownloadThumbnail(IntPtr directory_item, IntPtr outStream)
        {
            return EdsDownloadThumbnail(directory_item, outStream);
        }

        public override uint CreateEvfImageRef(IntPtr stream, out IntPtr evfImageRef)
        {
            return EdsCreateEvfImageRef(stream, out evfImageRef);
        }

        public override uint DownloadEvfImage(IntPtr camera, IntPtr evfImageRef)
        {
            // Live-view frames need a reference from CreateEvfImageRef over a stream first; this
            // call then fills that reference from the camera.
            return EdsDownloadEvfImage(camera, evfImageRef);
        }

        public override uint DownloadCancel(IntPtr stream)
        {
            // DownloadCancel and DownloadComplete end a transfer that Download started, one of
            // them being the last call on that transfer.
            return EdsDownloadCancel(stream);
        }

        public override uint DownloadComplete(IntPtr stream)
        {
            return EdsDownloadComplete(stream);
        }

        // directory item functions

        public override uint SetCapacity(IntPtr camera, EdsCapacity newCapacity)
        {
            // Passes the capacity struct by value to tell the camera how much room the host has;
            // CameraProperty.WriteValue sends it after changing the save destination.
            return EdsSetCapacity(camera, newCapacity);
        }

        public override uint GetVolumeInfo(IntPtr inRef, out EdsVolumeInfo outVolumeInfo)
        {
            // Forwards through the renamed import declared with EntryPoint.
            return EdsGetVolumeInfo4(inRef, out outVolumeInfo);
        }

        public override uint DeleteDirectoryItem(IntPtr directoryItem)
        {
            return EdsDeleteDirectoryItem(directoryItem);
        }

        public override uint Download(IntPtr inDirItemRef, UInt32 inReadSize, IntPtr outStream)
        {
            // inReadSize widens implicitly from 32 to 64 bits, so every uint value reaches the SDK
            // unchanged.
            return EdsDownload(inDirItemRef, inReadSize, outStream);
        }

        public override uint CreateMemoryStream(UInt32 bufferSize, out IntPtr outStream)
        {
            // bufferSize is widened implicitly in the same way here and in
            // CreateMemoryStreamFromPointer.
            return EdsCreateMemoryStream(bufferSize, out outStream);
        }

        public override uint CreateMemoryStreamFromPointer(IntPtr buffer, UInt32 bufferSize, out IntPtr outStream)
        {
            return EdsCreateMemoryStreamFromPointer(buffer, bufferSize, out outStream);
        }

        public override uint GetLength(IntPtr inStreamRef, out UInt32 outLength)
        {
            UInt64 val = 0;
            uint result = EdsGetLength(inStreamRef, out val);
            // The 64-bit native length is cast to the uint out parameter, so only lengths up to
            // uint.MaxValue (4,294,967,295) are carried through unchanged.
            outLength = (uint)val;
            return result;
        }

        public EdsdkApi()
        {
            // Identifies this wrapper to the base class through SdkVersion and CameraGroup.
            SdkVersion = "EDSDK 3.8.0";
            CameraGroup = 3;
        }

        /// <summary>
        /// Only the first matching branch applies, so typeof(EdsImageQuality1Dx) becomes
        /// typeof(Eds29ImageQuality1Dx); any other type passes unchanged to the base lookup.
        /// </summary>
        public override Dictionary<string, Int32> GetEnumNames(Type t)
        {
            if (t == typeof(EdsImageQuality))   // use image quality bits delivered with 2.9 SDK header file since not in 3.8 header
                t = typeof(Eds29ImageQuality);
            else if (t == typeof(EdsImageQuality5D50D))
                t = typeof(Eds29ImageQuality5D50D);
            else if (t == typeof(EdsImageQuality1Dx))
                t = typeof(Eds29ImageQuality1Dx);
            else if (t == typeof(EdsImageQuality1DsMkIII))
                t = typeof(Eds29ImageQuality1DsMkIII);
            return base.GetEnumNames(t);
        }

        /// <summary>
        /// Applies the same four substitutions as GetEnumNames; both lists must stay in step, or a
        /// name from one lookup would not match the number used by the other.
        /// </summary>
        public override String GetEnumName(Type t, Int32 number)
        {
            if (t == typeof(EdsImageQuality))   // use image quality bits delivered with 2.9 SDK header file since not in 3.8 header
                t = typeof(Eds29ImageQuality);
            else if (t == typeof(EdsImageQuality5D50D))
                t = typeof(Eds29ImageQuality5D50D);
            else if (t == typeof(EdsImageQuality1Dx))
                t = typeof(Eds29ImageQuality1Dx);
            else if (t == typeof(EdsImageQuality1DsMkIII))
                t = typeof(Eds29ImageQuality1DsMkIII);
            return base.GetEnumName(t, number);
        }
    }
}
