/*
 * Shared declarations for the command queue: the command, property and error codes that perform
 * sends to or compares against the SDK, the CommandType values that select its cases, and the
 * delegate types through which results and errors reach the UI.
 */
using System;
using System.Collections;
using Camera = global::CameraControl2.CameraController;
using CameraProperty = global::CameraControl2.CameraProperty;
using SdkController = global::CameraSdk2.CameraController;
using ImageFile = global::CameraControls.ImageFile;

namespace CameraControl
{
	public partial class CameraController
	{
		/// <summary>
		/// Created by Initialize; every public request method enqueues here.
		/// </summary>
		public CommandQueue commandQueue = null;

		/// <summary>
		/// Command codes passed to SendCommand; perform picks one per CommandType.
		/// </summary>
		private const uint CommandTakePicture = 0x00;
		private const uint CommandExtendShutDownTimer = 0x01;
		private const uint CommandBulbStart = 0x02;
		private const uint CommandBulbEnd = 0x03;
		private const uint CommandPressShutterButton = 0x04;
		private const uint CommandDoEvfAf = 0x102;
		private const uint CommandDriveLensEvf = 0x103;

		/// <summary>
		/// Parameter values for CommandPressShutterButton; ShutterCompletelyNonAF is used for bulb
		/// starts when the model profile sets useNonAFBulbMode.
		/// </summary>
		private const int ShutterOff = 0x00;
		private const int ShutterHalfway = 0x01;
		private const int ShutterCompletely = 0x03;
		private const int ShutterCompletelyNonAF = 0x10003;

		private const uint PropIdCustomFunction = 0x09;
		private const uint PropIdEvfZoom = 0x507;
		private const uint PropIdEvfZoomPosition = 0x508;

		/// <summary>
		/// Compared against SDK return codes; ErrDeviceBusy is also compared against
		/// ImageFile.Flags to drive download retries.
		/// </summary>
		private const uint ErrDeviceBusy = 0x81;
		private const uint ErrNotSupported = 0x07;
		private const uint ErrPropertiesUnavailable = 0x50;
		private const uint ErrInvalidParameter = 0x60;

		/// <summary>
		/// Values run from 0 in declaration order; perform switches on them.
		/// </summary>
		public enum CommandType : uint
		{
			noop,
			initializeSDK,
			terminateSDK,
			propertyRead,
			propertyWrite,
			releaseShutter,
			shutterButtonHalfway,
			shutterButtonCompletely,
			shutterButtonOff,
			bulbStart,
			bulbEnd,
			releaseShutterTimelapse,
			findNewestFile,
			downloadImage,
			downloadCameraItem,
			extendShutdownTimer,
			liveViewStart,
			liveViewStop,
			downloadEvfImage,
			liveViewDoAf,
			liveViewDriveLens,
			liveViewZoom,
			liveViewZoomPosition,
			scanForCameras,
			connectCamera,
			disconnectCamera,
			readCustomFunction,
			waitForAction,
			pauseForMilliseconds,
			externalBulb,
			downloadCameraStorageItem,
			/// <summary>
			/// Never reaches perform: a worker returns as soon as it dequeues fini.
			/// </summary>
			fini
		};
		public delegate void ProgressHandler(UInt32 button, UInt32 err);
		public delegate void LiveViewHandler(bool started, UInt32 err);
		public delegate void ShutterHandler(UInt32 err);
		public delegate void NewestFileHandler(Camera camera);
		public delegate void ErrorHandler(Camera camera, String title, String message, Exception exception);
		public delegate void WaitActionHandler(Camera camera, int count, UInt32 dur, object t);
		public delegate void ConnectHandler(SdkController controller, SdkController.CameraInfo device);
		public delegate void CompletionHandler();
		/// <summary>
		/// Matches the timeSetEvent callback signature; userCtx is the tickcount passed by ref.
		/// </summary>
		public delegate void TimerTickHandler(uint id, uint msg, ref int userCtx, int rsv1, int rsv2);
		public delegate void PropertyResultHandler(CameraProperty property);
		public delegate void BulbResultHandler(bool errorMsgOrDoneSignaler, UInt32 stdError);
		public delegate void TimelapseHandler(UInt32 err);
		public delegate void ImageHandler(ImageFile e);
		/// <summary>
		/// Returns null on success or an error text; the out values become the bulb timer's
		/// duration and margin.
		/// </summary>
		public delegate string ExternalBulbHandler(UInt32 tvMilliseconds, bool UseNonAFBulbMode, out UInt32 correction, out UInt32 timeout);
		public delegate void CustomFunctionHandler(Camera camera, int functionID, UInt32 lvl, int currentLevel, String strLvl, UInt32 err);
		public delegate void CameraListHandler(ArrayList profiles);
		public delegate void DisconnectHandler(Camera camera);
	}
}
