/*
 * Implements the CameraController operations against the native EDSDK library and hands each
 * native status code back to the caller unchanged instead of throwing. Most overrides forward
 * their arguments straight to a matching extern. The typed property getters share one pattern:
 * they allocate an unmanaged buffer sized from the target type or from EdsGetPropertySize, let
 * EdsGetPropertyData fill it, copy it into a managed value and free it. Directory item info passes
 * through a local layout struct. Enum name lookups swap certain image quality enum types before
 * the base class resolves names.
 */
using System;
using System.Collections.Generic;

namespace CameraSdk2
{
    /// <summary>
    /// Camera controller bound to the EDSDK 2.12 native library.
    /// </summary>
    public class EdsdkWrapper : CameraController
    {
        #region P/Invoke
        /// <summary>
        /// Every import loads EDSDK.dll from the relative folder EDSDKDll2.12, which the platform's
        /// DLL search resolves. Each returns the native status as a uint that callers compare with
        /// EDS_ERR_OK.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("EDSDKDll2.12/EDSDK.dll")]
        static extern uint EdsInitializeSDK();
        [System.Runtime.InteropServices.DllImport("EDSDKDll2.12/EDSDK.dll")]
        static extern uint EdsTerminateSDK();
        /// <summary>
        /// Handlers registered through these setters are delegates passed to native code. The
        /// managed side must keep each delegate referenced while it is registered, or the garbage
        /// collector can reclaim it before the SDK calls back.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("EDSDKDll2.12/EDSDK.dll")]
        static extern uint EdsSetCameraAddedHandler(SOLDAFEN.EDSDK.EdsCameraAddedHandler cameraAddedHandler,
            System.IntPtr inContext);
        [System.Runtime.InteropServices.DllImport("EDSDKDll2.12/EDSDK.dll")]
        static extern uint EdsSetPropertyEventHandler(System.IntPtr inCameraRef, uint inEvent,
            SOLDAFEN.EDSDK. EdsPropertyEventHandler inPropertyEventHandler, System.IntPtr inContext);
        [System.Runtime.InteropServices.DllImport("EDSDKDll2.12/EDSDK.dll")]
        static extern uint EdsSetObjectEventHandler(System.IntPtr inCameraRef, uint inEvent, SOLDAFEN.EDSDK.EdsObjectEventHandler inObjectEventHandler,
            System.IntPtr inContext);
        [System.Runtime.InteropServices.DllImport("EDSDKDll2.12/EDSDK.dll")]
        static extern uint EdsSetCameraStateEventHandler(System.IntPtr inCameraRef, uint inEvent,
            SOLDAFEN.EDSDK.EdsStateEventHandler inStateEventHandler, System.IntPtr inContext);
        [System.Runtime.InteropServices.DllImport("EDSDKDll2.12/EDSDK.dll")]
        static extern uint EdsGetCameraList(out System.IntPtr outCameraListRef);
        [System.Runtime.InteropServices.DllImport("EDSDKDll2.12/EDSDK.dll")]
        static extern uint EdsGetChildCount(System.IntPtr inListRef, out Int32 outCount);
        [System.Runtime.InteropServices.DllImport("EDSDKDll2.12/EDSDK.dll")]
        static extern uint EdsGetChildAtIndex(System.IntPtr inListRef, Int32 inIndex,
            out System.IntPtr outChildRef);
        [System.Runtime.InteropServices.DllImport("EDSDKDll2.12/EDSDK.dll")]
        static extern uint EdsGetDeviceInfo(System.IntPtr inCameraRef, out SOLDAFEN.EDSDK.EdsDeviceInfo outDeviceInfo);
        [System.Runtime.InteropServices.DllImport("EDSDKDll2.12/EDSDK.dll")]
        static extern uint EdsOpenSession(System.IntPtr inCameraRef);
        [System.Runtime.InteropServices.DllImport("EDSDKDll2.12/EDSDK.dll")]
        static extern uint EdsCloseSession(System.IntPtr inCameraRef);
        [System.Runtime.InteropServices.DllImport("EDSDKDll2.12/EDSDK.dll")]
        static extern uint EdsRelease(System.IntPtr inRef);
        [System.Runtime.InteropServices.DllImport("EDSDKDll2.12/EDSDK.dll")]
        static extern uint EdsGetPropertySize(System.IntPtr inCameraRef, uint inPropertyID,
            Int32 inParam, out SOLDAFEN.EDSDK.EdsDataType outDataType, out Int32 outSize);
        /// <summary>
        /// Writes up to inPropertySize bytes into caller-owned unmanaged memory at outPropertyData;
        /// the typed getters below allocate and free that memory around each call.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("EDSDKDll2.12/EDSDK.dll")]
        static extern uint EdsGetPropertyData(System.IntPtr inCameraRef, uint inPropertyID,
            Int32 inParam, Int32 inPropertySize, System.IntPtr outPropertyData);
        [System.Runtime.InteropServices.DllImport("EDSDKDll2.12/EDSDK.dll")]
        static extern uint EdsGetDirectoryItemInfo(System.IntPtr inDirItemRef, out DirectoryItemData pDirItemInfo);
        [System.Runtime.InteropServices.DllImport("EDSDKDll2.12/EDSDK.dll")]
        static extern uint EdsSendCommand(System.IntPtr inCameraRef, uint inCommand, Int32 inParam);
        [System.Runtime.InteropServices.DllImport("EDSDKDll2.12/EDSDK.dll")]
        static extern uint EdsSendStatusCommand(System.IntPtr inCameraRef, uint inCommand, Int32 inParam);
        /// <summary>
        /// AsAny marshals the boxed object as its raw bytes, so inPropertySize must match the boxed
        /// value's size, for example 4 for a boxed uint.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("EDSDKDll2.12/EDSDK.dll")]
        static extern uint EdsSetPropertyData(System.IntPtr inCameraRef, uint inPropertyID,
                                              Int32 inParam, Int32 inPropertySize, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.AsAny)] object inPropertyData);
        [System.Runtime.InteropServices.DllImport("EDSDKDll2.12/EDSDK.dll")]
        static extern uint EdsGetPropertyDesc(System.IntPtr inCameraRef, uint inPropertyID, out SOLDAFEN.EDSDK.EdsPropertyDesc propertyDesc);
        /// <summary>
        /// With no CharSet given, the file name is marshaled as an ANSI string.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("EDSDKDll2.12/EDSDK.dll")]
        static extern uint EdsCreateFileStream(string inFileName,
            SOLDAFEN.EDSDK.EdsFileCreateDisposition inCreateDisposition, SOLDAFEN.EDSDK.EdsAccess inDesiredAccess,
            out System.IntPtr outStreamRef);
        [System.Runtime.InteropServices.DllImport("EDSDKDll2.12/EDSDK.dll")]
        static extern uint EdsSetProgressCallback(System.IntPtr inRef, SOLDAFEN.EDSDK.EdsProgressCallback progressCallback,
            SOLDAFEN.EDSDK.EdsProgressOption option, System.IntPtr inContext);
        /// <summary>
        /// inReadSize is the byte count copied from the directory item into the stream.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("EDSDKDll2.12/EDSDK.dll")]
        static extern uint EdsDownload(System.IntPtr inDirItemRef, uint inReadSize,
            System.IntPtr outStreamRef);
        [System.Runtime.InteropServices.DllImport("EDSDKDll2.12/EDSDK.dll")]
        static extern uint EdsCreateImageRef(System.IntPtr inStreamRef, out System.IntPtr outImageRef);
        [System.Runtime.InteropServices.DllImport("EDSDKDll2.12/EDSDK.dll")]
        static extern uint EdsGetImageInfo(System.IntPtr inImageRef, SOLDAFEN.EDSDK.EdsImageSource inImageSource, out SOLDAFEN.EDSDK.EdsImageInfo oImageInfo);
        [System.Runtime.InteropServices.DllImport("EDSDKDll2.12/EDSDK.dll")]
        static extern uint EdsCreateMemoryStreamFromPointer(System.IntPtr buffer, uint buffersize, out System.IntPtr outStream);
        [System.Runtime.InteropServices.DllImport("EDSDKDll2.12/EDSDK.dll")]
        static extern uint EdsGetImage(System.IntPtr inImageRef, SOLDAFEN.EDSDK.EdsImageSource inImageSource, SOLDAFEN.EDSDK.EdsTargetImageType inImageType, SOLDAFEN.EDSDK.EdsRect inSrcRect, SOLDAFEN.EDSDK.EdsSize inDstSize, System.IntPtr buffer);
        [System.Runtime.InteropServices.DllImport("EDSDKDll2.12/EDSDK.dll")]
        static extern uint EdsGetPointer(System.IntPtr inStreamRef, out System.IntPtr outPointer);
        [System.Runtime.InteropServices.DllImport("EDSDKDll2.12/EDSDK.dll")]
        static extern uint EdsDownloadThumbnail(System.IntPtr inDirItemRef, System.IntPtr outStreamRef);
        [System.Runtime.InteropServices.DllImport("EDSDKDll2.12/EDSDK.dll")]
        static extern uint EdsGetLength(System.IntPtr inStreamRef, out uint outLength);
        [System.Runtime.InteropServices.DllImport("EDSDKDll2.12/EDSDK.dll")]
        static extern uint EdsCreateMemoryStream(uint bufferSize, out System.IntPtr outStreamRef); 
        [System.Runtime.InteropServices.DllImport("EDSDKDll2.12/EDSDK.dll")]
        static extern uint EdsCreateEvfImageRef(System.IntPtr inStreamRef, out System.IntPtr outImageRef);
        [System.Runtime.InteropServices.DllImport("EDSDKDll2.12/EDSDK.dll")]
        static extern uint EdsDownloadEvfImage(System.IntPtr inCameraRef, System.IntPtr outStreamRef);
        [System.Runtime.InteropServices.DllImport("EDSDKDll2.12/EDSDK.dll")]
        static extern uint EdsDownloadCancel(System.IntPtr inDirItemRef);
        [System.Runtime.InteropServices.DllImport("EDSDKDll2.12/EDSDK.dll")]
        static extern uint EdsDownloadComplete(System.IntPtr inDirItemRef);
        [System.Runtime.InteropServices.DllImport("EDSDKDll2.12/EDSDK.dll")]
        static extern uint EdsSetCapacity(System.IntPtr inCameraRef, SOLDAFEN.EDSDK.EdsCapacity inCapacity);
        /// <summary>
        /// EntryPoint binds the managed name EdsGetVolumeInfo5 to the native EdsGetVolumeInfo
        /// export. Unlike the other imports it is public, so code outside this class can call it
        /// directly.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("EDSDKDll2.12/EDSDK.dll", EntryPoint = "EdsGetVolumeInfo")]
        public static extern uint EdsGetVolumeInfo5(System.IntPtr inVolumeRef, out SOLDAFEN.EDSDK.EdsVolumeInfo outVolumeInfo);
        [System.Runtime.InteropServices.DllImport("EDSDKDll2.12/EDSDK.dll")]
        static extern uint EdsDeleteDirectoryItem(System.IntPtr inDirItemRef);

        #endregion

        /// <summary>
        /// Like the overrides after it, this returns the native status untouched, so a nonzero
        /// value reaches the caller as-is rather than as an exception.
        /// </summary>
        public override uint DeleteDirectoryItem(System.IntPtr directoryItem)
        {
            return EdsDeleteDirectoryItem(directoryItem);
        }

        public override uint Initialize()
        {
            return EdsInitializeSDK();
        }

        public override uint Terminate()
        {
            return EdsTerminateSDK();
        }

        /// <summary>
        /// The context argument is not forwarded: IntPtr.Zero is always passed, so the camera-added
        /// callback receives a zero context whatever the caller supplied.
        /// </summary>
        public override uint SetCameraAddedHandler(SOLDAFEN.EDSDK.EdsCameraAddedHandler cameraAddedHandler, System.IntPtr context)
        {
            return EdsSetCameraAddedHandler(cameraAddedHandler, System.IntPtr.Zero);
        }

        /// <summary>
        /// Arguments pass through unchanged, including the caller's context pointer, which the SDK
        /// hands back to the handler.
        /// </summary>
        public override uint SetPropertyEventHandler(System.IntPtr camera, uint eventId, SOLDAFEN.EDSDK.EdsPropertyEventHandler handler, System.IntPtr context)
        {
            return EdsSetPropertyEventHandler(camera, eventId, handler, context);
        }

        public override uint SetObjectEventHandler(System.IntPtr camera, uint eventId, SOLDAFEN.EDSDK.EdsObjectEventHandler handler, System.IntPtr context)
        {
            return EdsSetObjectEventHandler(camera, eventId, handler, context);
        }

        public override uint SetCameraStateEventHandler(System.IntPtr camera, uint eventId, SOLDAFEN.EDSDK.EdsStateEventHandler handler, System.IntPtr context)
        {
            return EdsSetCameraStateEventHandler(camera, eventId, handler, context);
        }

        /// <summary>
        /// Produces a native list reference. GetChildCount gives its length, and GetChildAtIndex
        /// reads entries 0 through count minus one.
        /// </summary>
        public override uint GetCameraList(out System.IntPtr cameraList)
        {
            return EdsGetCameraList(out cameraList);
        }

        public override uint GetChildCount(System.IntPtr list, out int count)
        {
            return EdsGetChildCount(list, out count);
        }

        public override uint GetChildAtIndex(System.IntPtr list, int index, out System.IntPtr child)
        {
            return EdsGetChildAtIndex(list, index, out child);
        }

        public override uint GetDeviceInfo(System.IntPtr camera, out SOLDAFEN.EDSDK.EdsDeviceInfo deviceInfo)
        {
            return EdsGetDeviceInfo(camera, out deviceInfo);
        }

        public override uint OpenSession(System.IntPtr camera)
        {
            return EdsOpenSession(camera);
        }

        public override uint CloseSession(System.IntPtr camera)
        {
            return EdsCloseSession(camera);
        }

        /// <summary>
        /// Takes a native reference returned by the calls here, such as a list, camera, stream or
        /// image.
        /// </summary>
        public override uint Release(System.IntPtr reference)
        {
            return EdsRelease(reference);
        }

        /// <summary>
        /// Reports both the property's data type and its byte size; the string and focus getters
        /// call it first to size their buffers.
        /// </summary>
        public override uint GetPropertySize(System.IntPtr camera, uint propertyId, int param, out SOLDAFEN.EDSDK.EdsDataType dataType, out int size)
        {
            return EdsGetPropertySize(camera, propertyId, param, out dataType, out size);
        }

        /// <summary>
        /// Reads a four-byte property. A buffer of Marshal.SizeOf(uint) = 4 bytes is filled by
        /// EdsGetPropertyData, copied into value and freed. The native status is returned for the
        /// caller to check before relying on value.
        /// </summary>
        public override uint GetUIntProperty(System.IntPtr camera, uint propertyId, int param, out uint value)
        {
            int size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(uint));
            System.IntPtr buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);

            uint result = EdsGetPropertyData(camera, propertyId, param, size, buffer);
            // PtrToStructure returns a boxed uint, which the cast unboxes.
            value = (uint)System.Runtime.InteropServices.Marshal.PtrToStructure(buffer, typeof(uint));
            System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);

            return result;
        }
        
        /// <summary>
        /// Same allocate, fill, copy, free sequence as GetUIntProperty, with the buffer sized to
        /// the marshaled EdsTime layout.
        /// </summary>
        public override uint GetTimeProperty(System.IntPtr camera, uint propertyId, int param, out SOLDAFEN.EDSDK.EdsTime value)
        {
            int size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(SOLDAFEN.EDSDK.EdsTime));
            System.IntPtr buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);

            uint result = EdsGetPropertyData(camera, propertyId, param, size, buffer);
            value = (SOLDAFEN.EDSDK.EdsTime)System.Runtime.InteropServices.Marshal.PtrToStructure(buffer, typeof(SOLDAFEN.EDSDK.EdsTime));
            System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);

            return result;
        }
        
        /// <summary>
        /// Sizes the buffer from EdsGetPropertySize, which is queried with parameter 0, while the
        /// data read uses the caller's param. Only the status of the data read is returned.
        /// </summary>
        public override uint GetStringProperty(System.IntPtr camera, uint propertyId, int param, out string value)
        {
            int size = 0;
            SOLDAFEN.EDSDK.EdsDataType dataType;
            uint result = EdsGetPropertySize(camera, propertyId, 0, out dataType, out size);
            // A reported size of 0 falls back to a 256-byte buffer, which holds up to 255
            // single-byte characters plus the terminating null.
            if (size == 0) size = 256;
            System.IntPtr buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
            result = EdsGetPropertyData(camera, propertyId, param, size, buffer);

            // PtrToStringAnsi stops at the first null byte, so "ABC" followed by a terminator
            // yields "ABC" whatever the buffer size.
            value = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(buffer);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);

            return result;
        }
        
        /// <summary>
        /// Runs the same steps as GetStringProperty, including the parameter-0 size query and the
        /// 256-byte fallback.
        /// </summary>
        public override uint GetStringPropertyBySize(System.IntPtr camera, uint propertyId, int param, out string value)
        {
            int size = 0;
            SOLDAFEN.EDSDK.EdsDataType dataType;
            uint result = EdsGetPropertySize(camera, propertyId, 0, out dataType, out size);
            if (size == 0) size = 256;
            System.IntPtr buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
            result = EdsGetPropertyData(camera, propertyId, param, size, buffer);

            value = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(buffer);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);

            return result;
        }
        
        /// <summary>
        /// Unlike the string getters, the buffer size comes straight from EdsGetPropertySize with
        /// no fallback. value is copied out of the buffer only when the read succeeded.
        /// </summary>
        public override uint GetFocusInfoProperty(System.IntPtr camera, uint propertyId, int param, out SOLDAFEN.EDSDK.EdsFocusInfo value)
        {
            int size = 0;
            SOLDAFEN.EDSDK.EdsDataType dataType;
            uint result = EdsGetPropertySize(camera, propertyId, 0, out dataType, out size);
            System.IntPtr buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
            result = EdsGetPropertyData(camera, propertyId, param, size, buffer);
            // On any status other than EDS_ERR_OK, value is default(EdsFocusInfo) instead of bytes
            // from the buffer.
            if (result == SOLDAFEN.EDSDK.EDS_ERR_OK)
                value = (SOLDAFEN.EDSDK.EdsFocusInfo)System.Runtime.InteropServices.Marshal.PtrToStructure(buffer, typeof(SOLDAFEN.EDSDK.EdsFocusInfo));
            else
                value = default(SOLDAFEN.EDSDK.EdsFocusInfo);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);

            return result;
        }
        
        /// <summary>
        /// Fixed-size read: the buffer matches the marshaled EdsRational layout, then it is copied
        /// and freed, and the status is returned.
        /// </summary>
        public override uint GetRationalProperty(System.IntPtr camera, uint propertyId, int param, out SOLDAFEN.EDSDK.EdsRational value)
        {
            int size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(SOLDAFEN.EDSDK.EdsRational));
            System.IntPtr buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);

            uint result = EdsGetPropertyData(camera, propertyId, param, size, buffer);
            value = (SOLDAFEN.EDSDK.EdsRational)System.Runtime.InteropServices.Marshal.PtrToStructure(buffer, typeof(SOLDAFEN.EDSDK.EdsRational));
            System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);

            return result;
        }
        
        /// <summary>
        /// Same fixed-size pattern, sized to the marshaled EdsPoint.
        /// </summary>
        public override uint GetPointProperty(System.IntPtr camera, uint propertyId, int param, out SOLDAFEN.EDSDK.EdsPoint value)
        {
            int size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(SOLDAFEN.EDSDK.EdsPoint));
            System.IntPtr buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);

            uint result = EdsGetPropertyData(camera, propertyId, param, size, buffer);
            value = (SOLDAFEN.EDSDK.EdsPoint)System.Runtime.InteropServices.Marshal.PtrToStructure(buffer, typeof(SOLDAFEN.EDSDK.EdsPoint));
            System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);

            return result;
        }
        
        /// <summary>
        /// Same fixed-size pattern, sized to the marshaled EdsRect.
        /// </summary>
        public override uint GetRectProperty(System.IntPtr camera, uint propertyId, int param, out SOLDAFEN.EDSDK.EdsRect value)
        {
            int size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(SOLDAFEN.EDSDK.EdsRect));
            System.IntPtr buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);

            uint result = EdsGetPropertyData(camera, propertyId, param, size, buffer);
            value = (SOLDAFEN.EDSDK.EdsRect)System.Runtime.InteropServices.Marshal.PtrToStructure(buffer, typeof(SOLDAFEN.EDSDK.EdsRect));
            System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);

            return result;
        }
        
        /// <summary>
        /// Same fixed-size pattern, sized to the marshaled EdsSize.
        /// </summary>
        public override uint GetSizeProperty(System.IntPtr camera, uint propertyId, int param, out SOLDAFEN.EDSDK.EdsSize value)
        {
            int size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(SOLDAFEN.EDSDK.EdsSize));
            System.IntPtr buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);

            uint result = EdsGetPropertyData(camera, propertyId, param, size, buffer);
            value = (SOLDAFEN.EDSDK.EdsSize)System.Runtime.InteropServices.Marshal.PtrToStructure(buffer, typeof(SOLDAFEN.EDSDK.EdsSize));
            System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);

            return result;
        }
        
        /// <summary>
        /// Same fixed-size pattern, sized to the marshaled EdsHistogram, so one read fills the
        /// whole histogram layout.
        /// </summary>
        public override uint GetHistogramProperty(System.IntPtr camera, uint propertyId, int param, out SOLDAFEN.EDSDK.EdsHistogram value)
        {
            int size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(SOLDAFEN.EDSDK.EdsHistogram));
            System.IntPtr buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
            uint result = EdsGetPropertyData(camera, propertyId, param, size, buffer);
            value = (SOLDAFEN.EDSDK.EdsHistogram)System.Runtime.InteropServices.Marshal.PtrToStructure(buffer, typeof(SOLDAFEN.EDSDK.EdsHistogram));
            System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);

            return result;
        }
        
        /// <summary>
        /// Reads into the local DirectoryItemData layout, then copies it field by field into
        /// EdsDirectoryItemInfo, so the native call and the returned type need not share one
        /// declaration.
        /// </summary>
        public override uint GetDirectoryItemInfo(System.IntPtr directoryItem, out SOLDAFEN.EDSDK.EdsDirectoryItemInfo info)
        {
            EdsdkWrapper.DirectoryItemData data;
            uint result = EdsGetDirectoryItemInfo(directoryItem, out data);
            
            info.Size = data.Size;
            info.isFolder = data.IsFolder;
            info.GroupID = data.GroupId;
            info.Option = data.Option;
            // FileName is already a managed string, taken from the fixed 256-character inline
            // field up to its first null.
            info.szFileName = data.FileName;
            
            // The status is returned after the copy, so info is filled from data whatever the
            // native call reported.
            return result;
        }
        
        public override uint SendCommand(System.IntPtr camera, uint command, int param)
        {
            return EdsSendCommand(camera, command, param);
        }
        
        public override uint SendStatusCommand(System.IntPtr camera, uint command, int param)
        {
            return EdsSendStatusCommand(camera, command, param);
        }
        
        /// <summary>
        /// data arrives boxed and AsAny marshals it as raw bytes. size must equal that value's byte
        /// width, e.g. sizeof(uint) = 4 for a uint setting.
        /// </summary>
        public override uint SetPropertyData(System.IntPtr camera, uint propertyId, int param, int size, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.AsAny)] object data)
        {
            return EdsSetPropertyData(camera, propertyId, param, size, data);
        }
        
        /// <summary>
        /// Fills propertyDesc with the descriptor structure the SDK reports for propertyId.
        /// </summary>
        public override uint GetPropertyDesc(System.IntPtr camera, uint propertyId, out SOLDAFEN.EDSDK.EdsPropertyDesc propertyDesc)
        {
            return EdsGetPropertyDesc(camera, propertyId, out propertyDesc);
        }
        
        /// <summary>
        /// Opens a native file stream whose reference can then be handed to Download or
        /// DownloadThumbnail as the target.
        /// </summary>
        public override uint CreateFileStream(string fileName, SOLDAFEN.EDSDK.EdsFileCreateDisposition disposition, SOLDAFEN.EDSDK.EdsAccess access, out System.IntPtr stream)
        {
            return EdsCreateFileStream(fileName, disposition, access, out stream);
        }
        
        /// <summary>
        /// The callback is a delegate held by native code, so it must stay referenced for as long
        /// as the SDK may report progress through it.
        /// </summary>
        public override uint SetProgressCallback(System.IntPtr reference, SOLDAFEN.EDSDK.EdsProgressCallback callback, SOLDAFEN.EDSDK.EdsProgressOption option, System.IntPtr context)
        {
            return EdsSetProgressCallback(reference, callback, option, context);
        }
        
        /// <summary>
        /// Copies readSize bytes of the directory item into stream. DownloadComplete and
        /// DownloadCancel are exposed separately, taking the same directory item reference.
        /// </summary>
        public override uint Download(System.IntPtr directoryItem, uint readSize, System.IntPtr stream)
        {
            return EdsDownload(directoryItem, readSize, stream);
        }
        
        /// <summary>
        /// Builds a native image reference over a stream; GetImageInfo and GetImage then read from
        /// that reference.
        /// </summary>
        public override uint CreateImageRef(System.IntPtr stream, out System.IntPtr image)
        {
            return EdsCreateImageRef(stream, out image);
        }
        
        public override uint GetImageInfo(System.IntPtr image, SOLDAFEN.EDSDK.EdsImageSource source, out SOLDAFEN.EDSDK.EdsImageInfo imageInfo)
        {
            return EdsGetImageInfo(image, source, out imageInfo);
        }
        
        /// <summary>
        /// Creates a native stream over caller-supplied memory of bufferSize bytes.
        /// </summary>
        public override uint CreateMemoryStreamFromPointer(System.IntPtr buffer, uint bufferSize, out System.IntPtr stream)
        {
            return EdsCreateMemoryStreamFromPointer(buffer, bufferSize, out stream);
        }
        
        /// <summary>
        /// sourceRect selects the region read from source, destinationSize sets the output
        /// dimensions, and the result is written into buffer.
        /// </summary>
        public override uint GetImage(System.IntPtr image, SOLDAFEN.EDSDK.EdsImageSource source, SOLDAFEN.EDSDK.EdsTargetImageType targetType, SOLDAFEN.EDSDK.EdsRect sourceRect, SOLDAFEN.EDSDK.EdsSize destinationSize, System.IntPtr buffer)
        {
            return EdsGetImage(image, source, targetType, sourceRect, destinationSize, buffer);
        }
        
        /// <summary>
        /// Gives the address of a stream's data; GetLength gives how many bytes are there.
        /// </summary>
        public override uint GetPointer(System.IntPtr stream, out System.IntPtr pointer)
        {
            return EdsGetPointer(stream, out pointer);
        }
        
        public override uint DownloadThumbnail(System.IntPtr directoryItem, System.IntPtr stream)
        {
            return EdsDownloadThumbnail(directoryItem, stream);
        }
        
        public override uint GetLength(System.IntPtr stream, out uint length)
        {
            return EdsGetLength(stream, out length);
        }
        
        /// <summary>
        /// bufferSize sets the stream's initial allocation. A stream made here can receive a
        /// download, a thumbnail or, through CreateEvfImageRef, an Evf frame.
        /// </summary>
        public override uint CreateMemoryStream(uint bufferSize, out System.IntPtr stream)
        {
            return EdsCreateMemoryStream(bufferSize, out stream);
        }
        
        /// <summary>
        /// Creates an Evf image reference over a stream, which DownloadEvfImage then takes as its
        /// second argument.
        /// </summary>
        public override uint CreateEvfImageRef(System.IntPtr stream, out System.IntPtr image)
        {
            return EdsCreateEvfImageRef(stream, out image);
        }
        
        /// <summary>
        /// The image argument is passed unchanged in the native call's outStreamRef slot.
        /// </summary>
        public override uint DownloadEvfImage(System.IntPtr camera, System.IntPtr image)
        {
            return EdsDownloadEvfImage(camera, image);
        }
        
        public override uint DownloadCancel(System.IntPtr directoryItem)
        {
            return EdsDownloadCancel(directoryItem);
        }
        
        public override uint DownloadComplete(System.IntPtr directoryItem)
        {
            return EdsDownloadComplete(directoryItem);
        }
        
        /// <summary>
        /// Passes the EdsCapacity value to the camera by value and returns the status.
        /// </summary>
        public override uint SetCapacity(System.IntPtr camera, SOLDAFEN.EDSDK.EdsCapacity capacity)
        {
            return EdsSetCapacity(camera, capacity);
        }
        
        /// <summary>
        /// Goes through the public EdsGetVolumeInfo5 import, which binds to the native
        /// EdsGetVolumeInfo.
        /// </summary>
        public override uint GetVolumeInfo(System.IntPtr volume, out SOLDAFEN.EDSDK.EdsVolumeInfo volumeInfo)
        {
            return EdsGetVolumeInfo5(volume, out volumeInfo);
        }

        /// <summary>
        /// Sets the base class's SdkVersion label and CameraGroup, which is 3 for this wrapper.
        /// </summary>
        public EdsdkWrapper()
        {
            SdkVersion = "EDSDK 2.12";
            CameraGroup = 3;
        }

        /// <summary>
        /// Maps each of four image quality enum types onto its Eds29 counterpart before the base
        /// class lists names, e.g. EdsImageQuality becomes Eds29ImageQuality. Any other type passes
        /// through unchanged.
        /// </summary>
        public override Dictionary<string, int> GetEnumNames(System.Type type)
        {
            if (type == typeof(SOLDAFEN.EDSDK.EdsImageQuality))
                type = typeof(SOLDAFEN.EDSDK.Eds29ImageQuality);
            else if (type == typeof(SOLDAFEN.EDSDK.EdsImageQuality5D50D))
                type = typeof(SOLDAFEN.EDSDK.Eds29ImageQuality5D50D);
            else if (type == typeof(SOLDAFEN.EDSDK.EdsImageQuality1Dx))
                type = typeof(SOLDAFEN.EDSDK.Eds29ImageQuality1Dx);
            else if (type == typeof(SOLDAFEN.EDSDK.EdsImageQuality1DsMkIII))
                type = typeof(SOLDAFEN.EDSDK.Eds29ImageQuality1DsMkIII);
            // Only the first matching branch applies, so a type is swapped at most once.
            return base.GetEnumNames(type);
        }

        /// <summary>
        /// Uses the same four-way mapping as GetEnumNames, so a list of names and a single
        /// looked-up name come from the same enum. Both methods must change together.
        /// </summary>
        public override string GetEnumName(System.Type type, int value)
        {
            if (type == typeof(SOLDAFEN.EDSDK.EdsImageQuality))
                type = typeof(SOLDAFEN.EDSDK.Eds29ImageQuality);
            else if (type == typeof(SOLDAFEN.EDSDK.EdsImageQuality5D50D))
                type = typeof(SOLDAFEN.EDSDK.Eds29ImageQuality5D50D);
            else if (type == typeof(SOLDAFEN.EDSDK.EdsImageQuality1Dx))
                type = typeof(SOLDAFEN.EDSDK.Eds29ImageQuality1Dx);
            else if (type == typeof(SOLDAFEN.EDSDK.EdsImageQuality1DsMkIII))
                type = typeof(SOLDAFEN.EDSDK.Eds29ImageQuality1DsMkIII);
            return base.GetEnumName(type, value);
        }

        /// <summary>
        /// Layout for EdsGetDirectoryItemInfo. A C# struct without a StructLayout attribute
        /// marshals sequentially, so field order and sizes here must match the native structure
        /// exactly.
        /// </summary>
        public struct DirectoryItemData
        {
            public uint Size;
            public int IsFolder;
            public uint GroupId;
            public uint Option;
            /// <summary>
            /// ByValTStr with SizeConst 256 reserves a fixed 256-character inline field, and the
            /// marshaled string ends at its first null.
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 256)]
            public string FileName;
            /// <summary>
            /// Reserved keeps the trailing slot, so the marshaled size includes it after FileName.
            /// </summary>
            public uint Reserved;
        }
    }
}
