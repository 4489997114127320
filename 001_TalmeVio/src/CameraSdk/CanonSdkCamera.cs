/*
 * Binds the exported functions of EDSDK.dll through P/Invoke and exposes them as CameraController
 * overrides, so the rest of the program reaches the camera only through the base class. Most
 * overrides pass their arguments straight to the matching native function and hand back its uint
 * status unchanged. The typed property getters share one pattern: size an unmanaged buffer, let
 * EdsGetPropertyData fill it, marshal it into a managed value, then free the buffer before
 * returning. Callers feed the opaque IntPtr handles from list, child, stream and image calls into
 * later calls, such as a camera ref into OpenSession, SendCommand or a property getter.
 */
using System; 
using System.Collections.Generic;
using System.Runtime.InteropServices; 
using CameraSdk2;

namespace CameraSdk 
{   
    /// <summary>
    /// Implements CameraController by forwarding each call to EDSDK.dll. Every method returns the
    /// raw SDK status code, and callers compare it with SOLDAFEN.EDSDK.EDS_ERR_OK.
    /// </summary>
    public class CanonSdkCamera : CameraController 
    {         
        //EDSDK //========================================================================= 
        //SDK basic functions
        [DllImport("EDSDKDll2.13/EDSDK.dll")] 
        private static extern uint EdsInitializeSDK(); 

        /// <summary>
        /// The DLL path includes a subfolder, so EDSDK.dll must be found inside that folder at load
        /// time; a missing file surfaces as DllNotFoundException on the first call to any import.
        /// </summary>
        [DllImport("EDSDKDll2.13/EDSDK.dll")] 
        private static extern uint EdsTerminateSDK(); 

        /// <summary>
        /// The delegate reaches native code as a function pointer, so the managed delegate must
        /// stay referenced for as long as the SDK may call it, or the garbage collector can reclaim
        /// it.
        /// </summary>
        [DllImport("EDSDKDll2.13/EDSDK.dll")] 
        private static extern uint EdsSetCameraAddedHandler(SOLDAFEN.EDSDK.EdsCameraAddedHandler inHandler, IntPtr inContext); 

        [DllImport("EDSDKDll2.13/EDSDK.dll")] 
        private static extern uint EdsSetPropertyEventHandler(IntPtr inCameraRef, uint inEvent, SOLDAFEN.EDSDK.EdsPropertyEventHandler inPropertyEventHandler, IntPtr inContext); 

        [DllImport("EDSDKDll2.13/EDSDK.dll")] 
        private static extern uint EdsSetObjectEventHandler(IntPtr inCameraRef, uint inEvent, SOLDAFEN.EDSDK.EdsObjectEventHandler inObjectEventHandler, IntPtr inContext); 

        [DllImport("EDSDKDll2.13/EDSDK.dll")] 
        private static extern uint EdsSetCameraStateEventHandler(IntPtr inCameraRef, uint inEvent, SOLDAFEN.EDSDK.EdsStateEventHandler inStateEventHandler, IntPtr inContext); 

        //Camera list operation 
        [DllImport("EDSDKDll2.13/EDSDK.dll")] 
        private static extern uint EdsGetCameraList(out IntPtr outCameraListRef); 

        //Device operation
        [DllImport("EDSDKDll2.13/EDSDK.dll")] 
        private static extern uint EdsGetChildCount(IntPtr inCameraListRef, out int outCount); 

        /// <summary>
        /// The index pairs with the count from EdsGetChildCount on the same list ref, so valid
        /// values run from 0 to count minus 1.
        /// </summary>
        [DllImport("EDSDKDll2.13/EDSDK.dll")] 
        private static extern uint EdsGetChildAtIndex(IntPtr inCameraListRef, int inIndex, out IntPtr outCameraRef); 

        /// <summary>
        /// The out struct is filled by value, so the managed layout of EdsDeviceInfo must match the
        /// native one field for field.
        /// </summary>
        [DllImport("EDSDKDll2.13/EDSDK.dll")] 
        private static extern uint EdsGetDeviceInfo(IntPtr inCameraRef, out SOLDAFEN.EDSDK.EdsDeviceInfo outDeviceInfo); 

        //Session operation 
        [DllImport("EDSDKDll2.13/EDSDK.dll")] 
        private static extern uint EdsOpenSession(IntPtr inCameraRef); 

        [DllImport("EDSDKDll2.13/EDSDK.dll")] 
        private static extern uint EdsCloseSession(IntPtr inCameraRef); 

        // Common function
        [DllImport("EDSDKDll2.13/EDSDK.dll")]
        private static extern uint EdsRelease(IntPtr inRef);

        //Property operation 
        [DllImport("EDSDKDll2.13/EDSDK.dll")] 
        private static extern uint EdsGetPropertySize(IntPtr inRef, uint inPropertyID, int inParam, out SOLDAFEN.EDSDK.EdsDataType outDataType, out int outSize); 

        /// <summary>
        /// This is the raw property read: the caller supplies a buffer of inPropertySize bytes and
        /// the SDK writes into it. The typed getters below are its only users in this class.
        /// </summary>
        [DllImport("EDSDKDll2.13/EDSDK.dll")] 
        private static extern uint EdsGetPropertyData(IntPtr inRef, uint inPropertyID, int inParam, int inPropertySize, IntPtr outPropertyData); 

        //Directory item operation 
        [DllImport("EDSDKDll2.13/EDSDK.dll")] 
        private static extern uint EdsGetDirectoryItemInfo(IntPtr inDirItemRef, out DirectoryItemRecord outDirItemInfo); 


        // Send command
        [DllImport("EDSDKDll2.13/EDSDK.dll")]
        private static extern uint EdsSendCommand(IntPtr inCameraRef, uint inCommand, int inParam);

        // Send status command
        [DllImport("EDSDKDll2.13/EDSDK.dll")]
        private static extern uint EdsSendStatusCommand(IntPtr inCameraRef, uint inCommand, int inParam);

        // Property operation
        [DllImport("EDSDKDll2.13/EDSDK.dll")]
        private static extern uint EdsSetPropertyData(
            IntPtr inRef, uint inPropertyID,
            int inParam, int inPropertySize,
            [In, MarshalAs(UnmanagedType.AsAny)] object inPropertyData);

        // Get property description
        [DllImport("EDSDKDll2.13/EDSDK.dll")]
        private static extern uint EdsGetPropertyDesc(
            IntPtr inRef, uint inPropertyID, out SOLDAFEN.EDSDK.EdsPropertyDesc outPropertyDesc);
             
        //Stream operation 
        [DllImport("EDSDKDll2.13/EDSDK.dll")] 
        private static extern  uint EdsCreateFileStream(string inFileName, SOLDAFEN.EDSDK.EdsFileCreateDisposition inCreateDisposition, SOLDAFEN.EDSDK.EdsAccess inDesiredAccess, out IntPtr outStream); 

        /// <summary>
        /// As with the event handlers, the callback delegate must stay referenced until the
        /// transfer on this stream has ended.
        /// </summary>
        [DllImport("EDSDKDll2.13/EDSDK.dll")] 
        private static extern uint EdsSetProgressCallback(IntPtr inStream, SOLDAFEN.EDSDK.EdsProgressCallback inProgressCallback, SOLDAFEN.EDSDK.EdsProgressOption inProgressOption, IntPtr inContext); 

        #region  IMAGE integretion 
        //Image operation 
        [DllImport("EDSDKDll2.13/EDSDK.dll")] private static extern uint EdsDownload(IntPtr inDirItemRef, uint inReadSize, IntPtr outStream); 

        //Image operation function 
        [DllImport("EDSDKDll2.13/EDSDK.dll")] private static extern uint EdsCreateImageRef(IntPtr inStreamRef, out IntPtr outImageRef); 

        [DllImport("EDSDKDll2.13/EDSDK.dll")] private static extern uint EdsGetImageInfo(IntPtr inImageRef, SOLDAFEN.EDSDK.EdsImageSource inImageSource, out SOLDAFEN.EDSDK.EdsImageInfo outImageInfo); 

        //Stream additional function 
        [DllImport("EDSDKDll2.13/EDSDK.dll")] private static extern uint EdsCreateMemoryStreamFromPointer(IntPtr inUserBuffer, uint inBufferSize, out IntPtr outStream); 

        [DllImport("EDSDKDll2.13/EDSDK.dll")] private static extern uint EdsGetImage(IntPtr inImageRef, SOLDAFEN.EDSDK.EdsImageSource inImageSource, SOLDAFEN.EDSDK.EdsTargetImageType inTargetImageType, SOLDAFEN.EDSDK.EdsRect inSrcRect, SOLDAFEN.EDSDK.EdsSize inDstSize, IntPtr ioImageBuf); 

        /// <summary>
        /// Returns the start address of a memory stream's data; together with EdsGetLength it gives
        /// the byte range a caller can copy out.
        /// </summary>
        [DllImport("EDSDKDll2.13/EDSDK.dll")] private static extern uint EdsGetPointer(IntPtr inStreamRef, out IntPtr outPointer); 
        #endregion 

        #region  Thumbnail integration 

        // Thumbnail download
        [DllImport("EDSDKDll2.13/EDSDK.dll")]
        private static extern uint EdsDownloadThumbnail(IntPtr inDirItemRef, IntPtr outStream);
 
        [DllImport("EDSDKDll2.13/EDSDK.dll")] private static extern  uint EdsGetLength(IntPtr inStreamRef, out uint outLength); 

        //Stream 
        [DllImport("EDSDKDll2.13/EDSDK.dll")] private static extern  uint EdsCreateMemoryStream(uint inBufferSize, out IntPtr outStream); 
        #endregion 

        #region Live View integration

        //Evf image operation 
        [DllImport("EDSDKDll2.13/EDSDK.dll")] private static extern  uint EdsCreateEvfImageRef(IntPtr inStreamRef, out IntPtr outEvfImageRef); 

        /// <summary>
        /// Needs a camera ref and an EVF image ref already made by EdsCreateEvfImageRef.
        /// </summary>
        [DllImport("EDSDKDll2.13/EDSDK.dll")] private static extern  uint EdsDownloadEvfImage(IntPtr inCameraRef, IntPtr outEvfImageRef); 

        //Download Cancellation 
        [DllImport("EDSDKDll2.13/EDSDK.dll")] private static extern  uint EdsDownloadCancel(IntPtr inDirItemRef); 

        //Download completed 
        [DllImport("EDSDKDll2.13/EDSDK.dll")] private static extern  uint EdsDownloadComplete(IntPtr inDirItemRef); 

        //Volume operation 
        [DllImport("EDSDKDll2.13/EDSDK.dll")] private static extern  uint EdsSetCapacity(IntPtr inVolumeRef, SOLDAFEN.EDSDK.EdsCapacity inCapacity); 

        /// <summary>
        /// Public and renamed through EntryPoint, so the managed name EdsGetVolumeInfo3 binds to
        /// the native export EdsGetVolumeInfo; GetVolumeInfo calls it under the new name.
        /// </summary>
        [DllImport("EDSDKDll2.13/EDSDK.dll", EntryPoint = "EdsGetVolumeInfo")] public static extern  uint EdsGetVolumeInfo3(IntPtr inVolumeRef, out SOLDAFEN.EDSDK.EdsVolumeInfo outVolumeInfo); 

        #endregion

        [DllImport("EDSDKDll2.13/EDSDK.dll")]
        private static extern uint EdsDeleteDirectoryItem(IntPtr inDirItemRef);

        #region SDK基本功能

        public override uint DeleteDirectoryItem(IntPtr inDirItemRef)
        {
            return EdsDeleteDirectoryItem(inDirItemRef);
        }
        // SDK初期化
        public override uint Initialize()
        {
            return EdsInitializeSDK();
        }

        // SDK解放
        public override uint Terminate()
        {
            return EdsTerminateSDK();
        }

        // カメラ追加検知ハンドラ登録
        public override uint SetCameraAddedHandler(SOLDAFEN.EDSDK.EdsCameraAddedHandler inCameraAddedHandler, IntPtr inContext)
        {
            return EdsSetCameraAddedHandler(inCameraAddedHandler, IntPtr.Zero);
        }

        // プロパティイベントハンドラを登録
        public override uint SetPropertyEventHandler(
            IntPtr inCameraRef, uint inEvent,
            SOLDAFEN.EDSDK.EdsPropertyEventHandler inPropertyEventHandler, IntPtr inContext)
        {

            return EdsSetPropertyEventHandler(inCameraRef, inEvent, inPropertyEventHandler, inContext);

        }

        // オブジェクトイベントハンドラ登録
        public override uint SetObjectEventHandler(
            IntPtr inCameraRef, uint inEvent,
            SOLDAFEN.EDSDK.EdsObjectEventHandler inObjectEventHandler, IntPtr inContext)
        {

            return EdsSetObjectEventHandler(inCameraRef, inEvent, inObjectEventHandler, inContext);

        }

        // カメラ状態イベントハンドラ登録
        public override uint SetCameraStateEventHandler(
            IntPtr inCameraRef, uint inEvent,
            SOLDAFEN.EDSDK.EdsStateEventHandler inStateEventHandler, IntPtr inContext)
        {

            return EdsSetCameraStateEventHandler(inCameraRef, inEvent, inStateEventHandler, inContext);

        }

        // カメラリストを取得
        public override uint GetCameraList(out IntPtr outCameraListRef)
        {
            // The list ref returned here is the input to GetChildCount and GetChildAtIndex.
            return EdsGetCameraList(out outCameraListRef);
        }

        // カメラのリストの中の子（カメラオブジェクト）要素数を取得
        public override uint GetChildCount(IntPtr inCameraListRef, out int outCount)
        {
            // The count is the number of camera children in the list; 0 means the list holds none,
            // so GetChildAtIndex has no valid index.
            return EdsGetChildCount(inCameraListRef, out outCount);
        }


        // カメラのリストの中の子（カメラオブジェクト）を取得する
        public override uint GetChildAtIndex(IntPtr inCameraListRef, int inIndex, out IntPtr outCameraRef)
        {
            return EdsGetChildAtIndex(inCameraListRef, inIndex, out outCameraRef);
        }

        // カメラのデバイス情報を取得する
        public override uint GetDeviceInfo(IntPtr inCameraRef, out SOLDAFEN.EDSDK.EdsDeviceInfo outDeviceInfo)
        {
            return EdsGetDeviceInfo(inCameraRef, out outDeviceInfo);
        }

        // カメラとのセッションを開く
        public override uint OpenSession(IntPtr inCameraRef)
        {
            // A session opened here is ended by CloseSession on the same camera ref.
            return EdsOpenSession(inCameraRef);
        }

        // カメラとのセッションを閉じる
        public override uint CloseSession(IntPtr inCameraRef)
        {
            return EdsCloseSession(inCameraRef);
        }

        // EDSDK関数のOSオブジェクト参照カウンタを減らす。
        public override uint Release(IntPtr inRef)
        {
            // Lowers the SDK's reference count on a ref obtained from these calls; each ref is
            // released once when the caller is done with it.
            return EdsRelease(inRef);
        }

        // プロパティデータのサイズを取得する
        public override uint GetPropertySize(IntPtr inRef, uint inPropertyID, int inParam, out SOLDAFEN.EDSDK.EdsDataType outDataType, out int outSize)
        {
            return EdsGetPropertySize(inRef, inPropertyID, inParam, out outDataType, out outSize);
        }

        // プロパティデータを取得(int)
        public override uint GetUIntProperty(IntPtr inRef, uint inPropertyID, int inParam, out uint outPropertyData)
        {
            // The buffer size is Marshal.SizeOf(uint), which is 4 bytes, so only 32-bit property
            // values fit.
            int propertySize = Marshal.SizeOf(typeof(uint));
            IntPtr ptr = Marshal.AllocHGlobal(propertySize);
            uint err = EdsGetPropertyData(inRef, inPropertyID, inParam, propertySize, ptr);
            outPropertyData = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
            // The value has already been copied into the managed out parameter, so freeing the
            // unmanaged block here leaves the caller nothing to release.
            Marshal.FreeHGlobal(ptr);
            return err;
        }

        public override uint GetTimeProperty(IntPtr inRef, uint inPropertyID, int inParam, out SOLDAFEN.EDSDK.EdsTime outPropertyData)
        {
            // The buffer size comes from the managed EdsTime layout, which must match the number
            // of bytes the SDK writes for this property.
            int propertySize = Marshal.SizeOf(typeof(SOLDAFEN.EDSDK.EdsTime));
            IntPtr ptr = Marshal.AllocHGlobal(propertySize);
            uint err = EdsGetPropertyData(inRef, inPropertyID, inParam, propertySize, ptr);
            outPropertyData = (SOLDAFEN.EDSDK.EdsTime)Marshal.PtrToStructure(ptr, typeof(SOLDAFEN.EDSDK.EdsTime));
            Marshal.FreeHGlobal(ptr);
            return err;
        }

        /// <summary>
        /// Sizes the buffer from the SDK's reported property size rather than a managed type,
        /// because string length varies per property.
        /// </summary>
        public override uint GetStringProperty(IntPtr inRef, uint inPropertyID, int inParam, out String outPropertyData)
        {
            int propertySize = 0;
            SOLDAFEN.EDSDK.EdsDataType dataType;
            // The size query always passes parameter 0. Its status is overwritten by the data read
            // below, so the method returns only the status of the read.
            uint err = EdsGetPropertySize(inRef, inPropertyID, 0, out dataType, out propertySize);
            // A reported size of 0 falls back to a 256-byte buffer.
            if (propertySize == 0) propertySize = 256;
            // Property ID 21 always gets a 32-byte buffer, overriding both the reported size and
            // the fallback; for example, a reported size of 64 still yields 32.
            if (inPropertyID == 21) propertySize = 32;
            IntPtr ptr = Marshal.AllocHGlobal(propertySize);
            err = EdsGetPropertyData(inRef, inPropertyID, inParam, propertySize, ptr);
            // PtrToStringAnsi stops at the first zero byte, so any buffer space after the string
            // is ignored.
            outPropertyData = Marshal.PtrToStringAnsi(ptr);
            Marshal.FreeHGlobal(ptr);
            return err;
        }

        /// <summary>
        /// Works like GetStringProperty without the fixed 32-byte case, so the buffer always
        /// follows the reported size or the 256-byte fallback.
        /// </summary>
        public override uint GetStringPropertyBySize(IntPtr inRef, uint inPropertyID, int inParam, out String outPropertyData)
        {
            int propertySize = 0;
            SOLDAFEN.EDSDK.EdsDataType dataType;
            uint err = EdsGetPropertySize(inRef, inPropertyID, 0, out dataType, out propertySize);
            if (propertySize == 0) propertySize = 256;
            IntPtr ptr = Marshal.AllocHGlobal(propertySize);
            err = EdsGetPropertyData(inRef, inPropertyID, inParam, propertySize, ptr);
            outPropertyData = Marshal.PtrToStringAnsi(ptr);
            Marshal.FreeHGlobal(ptr);
            return err;
        }

        /// <summary>
        /// Takes the buffer size from the SDK's reported size rather than Marshal.SizeOf. It
        /// unmarshals only when the read returns EDS_ERR_OK; any other status yields a default
        /// EdsFocusInfo.
        /// </summary>
        public override uint GetFocusInfoProperty(IntPtr inRef, uint inPropertyID, int inParam, out SOLDAFEN.EDSDK.EdsFocusInfo outPropertyData)
        {
            int propertySize = 0;
            SOLDAFEN.EDSDK.EdsDataType dataType;
            uint err = EdsGetPropertySize(inRef, inPropertyID, 0, out dataType, out propertySize);
            IntPtr ptr = Marshal.AllocHGlobal(propertySize);
            err = EdsGetPropertyData(inRef, inPropertyID, inParam, propertySize, ptr);
            if (err == SOLDAFEN.EDSDK.EDS_ERR_OK)
                outPropertyData = (SOLDAFEN.EDSDK.EdsFocusInfo)Marshal.PtrToStructure(ptr, typeof(SOLDAFEN.EDSDK.EdsFocusInfo));
            else
                outPropertyData = new SOLDAFEN.EDSDK.EdsFocusInfo();
            Marshal.FreeHGlobal(ptr);
            return err;
        }

        /// <summary>
        /// The rational, point, rect, size and histogram getters repeat the fixed-size pattern:
        /// size the buffer by Marshal.SizeOf of the managed struct, do one data read, copy the
        /// value out, then free the buffer.
        /// </summary>
        public override uint GetRationalProperty(IntPtr inRef, uint inPropertyID, int inParam, out SOLDAFEN.EDSDK.EdsRational outPropertyData)
        {
            int propertySize = Marshal.SizeOf(typeof(SOLDAFEN.EDSDK.EdsRational));
            IntPtr ptr = Marshal.AllocHGlobal(propertySize);
            uint err = EdsGetPropertyData(inRef, inPropertyID, inParam, propertySize, ptr);
            outPropertyData = (SOLDAFEN.EDSDK.EdsRational)Marshal.PtrToStructure(ptr, typeof(SOLDAFEN.EDSDK.EdsRational));
            Marshal.FreeHGlobal(ptr);
            return err;
        }

        public override uint GetPointProperty(IntPtr inRef, uint inPropertyID, int inParam, out SOLDAFEN.EDSDK.EdsPoint outPropertyData)
        {
            int propertySize = Marshal.SizeOf(typeof(SOLDAFEN.EDSDK.EdsPoint));
            IntPtr ptr = Marshal.AllocHGlobal(propertySize);
            uint err = EdsGetPropertyData(inRef, inPropertyID, inParam, propertySize, ptr);
            outPropertyData = (SOLDAFEN.EDSDK.EdsPoint)Marshal.PtrToStructure(ptr, typeof(SOLDAFEN.EDSDK.EdsPoint));
            Marshal.FreeHGlobal(ptr);
            return err;
        }

        public override uint GetRectProperty(IntPtr inRef, uint inPropertyID, int inParam, out SOLDAFEN.EDSDK.EdsRect outPropertyData)
        {
            int propertySize = Marshal.SizeOf(typeof(SOLDAFEN.EDSDK.EdsRect));
            IntPtr ptr = Marshal.AllocHGlobal(propertySize);
            uint err = EdsGetPropertyData(inRef, inPropertyID, inParam, propertySize, ptr);
            outPropertyData = (SOLDAFEN.EDSDK.EdsRect)Marshal.PtrToStructure(ptr, typeof(SOLDAFEN.EDSDK.EdsRect));
            Marshal.FreeHGlobal(ptr);
            return err;
        }

        public override uint GetSizeProperty(IntPtr inRef, uint inPropertyID, int inParam, out SOLDAFEN.EDSDK.EdsSize outPropertyData)
        {
            int propertySize = Marshal.SizeOf(typeof(SOLDAFEN.EDSDK.EdsSize));
            IntPtr ptr = Marshal.AllocHGlobal(propertySize);
            uint err = EdsGetPropertyData(inRef, inPropertyID, inParam, propertySize, ptr);
            outPropertyData = (SOLDAFEN.EDSDK.EdsSize)Marshal.PtrToStructure(ptr, typeof(SOLDAFEN.EDSDK.EdsSize));
            Marshal.FreeHGlobal(ptr);
            return err;
        }

        public override uint GetHistogramProperty(IntPtr inRef, uint inPropertyID, int inParam, out SOLDAFEN.EDSDK.EdsHistogram outPropertyData)
        {
            // Marshal.SizeOf counts the full marshalled layout of EdsHistogram, so that struct's
            // declaration alone decides how many bytes the SDK may write here.
            int propertySize = Marshal.SizeOf(typeof(SOLDAFEN.EDSDK.EdsHistogram));
            IntPtr ptr = Marshal.AllocHGlobal(propertySize);
            uint err = EdsGetPropertyData(inRef, inPropertyID, inParam, propertySize, ptr);
            outPropertyData = (SOLDAFEN.EDSDK.EdsHistogram)Marshal.PtrToStructure(ptr, typeof(SOLDAFEN.EDSDK.EdsHistogram));
            Marshal.FreeHGlobal(ptr);
            return err;
        }

        // ディレクトリアイテム情報を取得する
        public override uint GetDirectoryItemInfo(IntPtr inDirItemRef, out SOLDAFEN.EDSDK.EdsDirectoryItemInfo outDirItemInfo)
        {
            // Native data first lands in the local DirectoryItemRecord, whose layout carries the
            // inline 256-character name. Each field is then copied into the SDK struct; Reserved
            // is not copied.
            DirectoryItemRecord info;
            uint e = EdsGetDirectoryItemInfo(inDirItemRef, out info);
            outDirItemInfo.Size = info.Size;
            outDirItemInfo.isFolder = info.IsFolder;
            outDirItemInfo.GroupID = info.GroupId;
            outDirItemInfo.Option = info.Option;
            outDirItemInfo.szFileName = info.FileName;
            // The status is returned after the copy, so on a failed call the out fields hold
            // whatever the native call left in info.
            return e;
        }

        // カメラにコマンドを送る。
        public override uint SendCommand(IntPtr inCameraRef, uint inCommand, int inParam)
        {
            // inParam is forwarded unchanged; its meaning depends on inCommand.
            return EdsSendCommand(inCameraRef, inCommand, inParam);
        }

        // カメラにステータスコマンドを送る。
        public override uint SendStatusCommand(IntPtr inCameraRef, uint inCommand, int inParam)
        {
            return EdsSendStatusCommand(inCameraRef, inCommand, inParam);
        }

        // プロパティデータを設定する
        public override uint SetPropertyData(
            IntPtr inRef, uint inPropertyID, int inParam,
            int inPropertySize, [In, MarshalAs(UnmanagedType.AsAny)] object inPropertyData)
        {
            // AsAny marshals inPropertyData by its runtime type, such as a string, an array or a
            // laid-out struct, and inPropertySize must match the number of bytes that produces.
            return EdsSetPropertyData(
                inRef, inPropertyID, inParam, inPropertySize, inPropertyData);
        }

        // プロパティ可変域情報を取得する
        public override uint GetPropertyDesc(
            IntPtr inRef, uint inPropertyID, out SOLDAFEN.EDSDK.EdsPropertyDesc outPropertyDesc)
        {
            // The out struct is filled with the range of values the property currently accepts.
            return EdsGetPropertyDesc(inRef, inPropertyID, out outPropertyDesc);
        }

        // 書き込み専用で新規に画像ストリームを作成
        public override uint CreateFileStream(
            string inFileName, SOLDAFEN.EDSDK.EdsFileCreateDisposition inCreateDisposition,
            SOLDAFEN.EDSDK.EdsAccess inDesiredAccess, out IntPtr outStream)
        {

            // No CharSet is given on the import, so inFileName is marshalled as an ANSI string;
            // characters outside the system code page are replaced during conversion.
            return EdsCreateFileStream(
                    inFileName, inCreateDisposition, inDesiredAccess, out outStream);
        }

        // ディレクトリアイテムからのイメージのダウンロード進行状況の処理を指定する
        public override uint SetProgressCallback(
            IntPtr inStream, SOLDAFEN.EDSDK.EdsProgressCallback inProgressCallback,
            SOLDAFEN.EDSDK.EdsProgressOption inProgressOption, IntPtr inContext)
        {

            return EdsSetProgressCallback(inStream, inProgressCallback, inProgressOption, inContext);

        }

        // ディレクトリアイテムからイメージを取得する
        public override uint Download(IntPtr inDirItemRef, uint inReadSize, IntPtr outStream)
        {

            // Bytes go from the directory item into a stream created beforehand, such as one from
            // CreateFileStream or CreateMemoryStream.
            return EdsDownload(inDirItemRef, inReadSize, outStream);
        }

        // イメージオブジェクトを作成する
        public override uint CreateImageRef(IntPtr inStreamRef, out IntPtr outImageRef)
        {
            return EdsCreateImageRef(inStreamRef, out outImageRef);
        }

        // イメージ情報を取得する
        public override uint GetImageInfo(
            IntPtr inImageRef, SOLDAFEN.EDSDK.EdsImageSource inImageSource,
            out SOLDAFEN.EDSDK.EdsImageInfo outImageInfo)
        {

            return EdsGetImageInfo(inImageRef, inImageSource, out outImageInfo);
        }

        // 指定メモリにメモリストリームを作成する
        public override uint CreateMemoryStreamFromPointer(IntPtr inUserBuffer, uint inBufferSize, out IntPtr outStream)
        {
            // The SDK works directly on the caller's buffer, so that memory must stay allocated
            // and unmoved for as long as the stream is used.
            return EdsCreateMemoryStreamFromPointer(inUserBuffer, inBufferSize, out outStream);
        }

        // イメージオブジェクトからイメージを取得する
        public override uint GetImage(IntPtr inImageRef, SOLDAFEN.EDSDK.EdsImageSource inImageSource,
            SOLDAFEN.EDSDK.EdsTargetImageType inTargetImageType, SOLDAFEN.EDSDK.EdsRect inSrcRect,
            SOLDAFEN.EDSDK.EdsSize inDstSize, IntPtr ioImageBuf)
        {

            return EdsGetImage(inImageRef, inImageSource, inTargetImageType, inSrcRect, inDstSize, ioImageBuf);
        }

        // ストリームのポインタを取得する
        public override uint GetPointer(IntPtr inStreamRef, out IntPtr outPointer)
        {
            return EdsGetPointer(inStreamRef, out outPointer);
        }
        #endregion

        #region サムネイル情報も含めEDSDK機能

        // イメージのサムネイルをダウンロードする
        public override uint DownloadThumbnail(IntPtr inDirItemRef, IntPtr outStream)
        {
            return EdsDownloadThumbnail(inDirItemRef, outStream);
        }

        // ストリームの長さを取得する
        public override uint GetLength(IntPtr inStreamRef, out uint outLength)
        {
            return EdsGetLength(inStreamRef, out outLength);
        }

        // 指定したバッファサイズでメモリストリームを作成
        public override uint CreateMemoryStream(uint inBufferSize, out IntPtr outStream)
        {
            // A stream made here can receive a download or thumbnail, and its contents are then
            // read through GetPointer and GetLength.
            return EdsCreateMemoryStream(inBufferSize, out outStream);
        }

        #endregion

        #region ライブビュー情報も含めEDSDK機能

        // EVFのイメージオブジェクトを作成する。
        public override uint CreateEvfImageRef(IntPtr inStreamRef, out IntPtr outEvfImageRef)
        {
            // The EVF image ref wraps an existing stream; DownloadEvfImage then fills it from the
            // camera.
            return EdsCreateEvfImageRef(inStreamRef, out outEvfImageRef);
        }

        // EVFイメージを取得する
        public override uint DownloadEvfImage(IntPtr inCameraRef, IntPtr outEvfImageRef)
        {
            return EdsDownloadEvfImage(inCameraRef, outEvfImageRef);
        }

        // ダウンロードを中止する
        public override uint DownloadCancel(IntPtr inDirItemRef)
        {
            // DownloadCancel aborts a transfer in progress on the directory item, and
            // DownloadComplete closes one that has finished.
            return EdsDownloadCancel(inDirItemRef);
        }

        // ダウンロード完了処理（イメージ処理完了）を行う
        public override uint DownloadComplete(IntPtr inDirItemRef)
        {
            return EdsDownloadComplete(inDirItemRef);
        }

        // カメラのボリューム空き容量を設定する
        public override uint SetCapacity(IntPtr inVolumeRef, SOLDAFEN.EDSDK.EdsCapacity inCapacity)
        {
            return EdsSetCapacity(inVolumeRef, inCapacity);
        }

        // ボリューム情報を取得する
        public override uint GetVolumeInfo(IntPtr inVolumeRef, out SOLDAFEN.EDSDK.EdsVolumeInfo outVolumeInfo)
        {
            return EdsGetVolumeInfo3(inVolumeRef, out outVolumeInfo);
        }
        #endregion

        /// <summary>
        /// Identifies this implementation through the base-class SdkVersion and CameraGroup
        /// members.
        /// </summary>
        public CanonSdkCamera()
        {
            SdkVersion = "EDSDK 2.13";
            CameraGroup = 3;
        }

        /// <summary>
        /// Swaps each of the four image-quality enum types for its Eds29 counterpart before the
        /// base lookup, and any other type passes through unchanged. For example,
        /// typeof(EdsImageQuality) is looked up as Eds29ImageQuality.
        /// </summary>
        public override Dictionary<string, int> GetEnumNames(Type Quality)
        {
            if (Quality == typeof(SOLDAFEN.EDSDK.EdsImageQuality)) Quality = typeof(SOLDAFEN.EDSDK.Eds29ImageQuality);
            else if (Quality == typeof(SOLDAFEN.EDSDK.EdsImageQuality5D50D)) Quality = typeof(SOLDAFEN.EDSDK.Eds29ImageQuality5D50D);
            else if (Quality == typeof(SOLDAFEN.EDSDK.EdsImageQuality1Dx)) Quality = typeof(SOLDAFEN.EDSDK.Eds29ImageQuality1Dx);
            else if (Quality == typeof(SOLDAFEN.EDSDK.EdsImageQuality1DsMkIII)) Quality = typeof(SOLDAFEN.EDSDK.Eds29ImageQuality1DsMkIII);
            return base.GetEnumNames(Quality);
        }

        /// <summary>
        /// Applies the same four type substitutions as GetEnumNames, so a value passed with
        /// EdsImageQuality is named from Eds29ImageQuality.
        /// </summary>
        public override string GetEnumName(Type EnumType, int val)
        {
            if (EnumType == typeof(SOLDAFEN.EDSDK.EdsImageQuality)) EnumType = typeof(SOLDAFEN.EDSDK.Eds29ImageQuality);
            else if (EnumType == typeof(SOLDAFEN.EDSDK.EdsImageQuality5D50D)) EnumType = typeof(SOLDAFEN.EDSDK.Eds29ImageQuality5D50D);
            else if (EnumType == typeof(SOLDAFEN.EDSDK.EdsImageQuality1Dx)) EnumType = typeof(SOLDAFEN.EDSDK.Eds29ImageQuality1Dx);
            else if (EnumType == typeof(SOLDAFEN.EDSDK.EdsImageQuality1DsMkIII)) EnumType = typeof(SOLDAFEN.EDSDK.Eds29ImageQuality1DsMkIII);
            return base.GetEnumName(EnumType, val);
        }
        
        /// <summary>
        /// Mirrors the native directory-item layout for EdsGetDirectoryItemInfo; field order and
        /// sizes must stay as declared for the marshaller to match the native struct.
        /// </summary>
        public struct DirectoryItemRecord 
        { 
            public uint Size; //!< File size 
            public int IsFolder; //!< Flag to indicate whether folder or file. 
            public uint GroupId; //!< Group ID for multiple files 
            public uint Option; //!< For future expansion
            /// <summary>
            /// The name occupies a fixed 256-character inline buffer, which also sets where
            /// Reserved falls in the layout.
            /// </summary>
            [ MarshalAs( UnmanagedType.ByValTStr, SizeConst = 256 )] 
            public string FileName;
            public uint Reserved;
        }
    }
} 
