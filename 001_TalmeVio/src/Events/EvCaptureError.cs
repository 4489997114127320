/*
 * Carries a capture-error code together with a handle, and turns the code into readable event
 * text.
 */
using System;
using SOLDAFEN;
using TalmeVio;
using CameraSdk;

namespace Events {
	public class ShutterSetting : global::CameraSdk.SettingBase {

		public ShutterSetting() {
		}

	}
}

namespace CameraControl2 {
	public class CaptureErrorEventArgs : System.EventArgs {

		public IntPtr Handle;
		public uint ErrorCode;

		/// <summary>
		/// The event ID argument is stored as the error code.
		/// </summary>
		public CaptureErrorEventArgs(uint eventID, IntPtr p) {
			Handle = p;
			ErrorCode = eventID;
		}

		public override string ToString() {
			string eventName =
				Enum.GetName(typeof(SOLDAFEN.EDSDK.EdsCaptureError), ErrorCode);
			// A code with no enum name is shown in lowercase hex after an empty label, so 31 gives
			// "EvCaptureError:  1f".
			if (eventName == null) {
				string errorName = "";
				if (ErrorCode == (uint)SOLDAFEN.EDSDK.EdsCaptureError.EDS_ERR_AF_FAILED)
					errorName = "Auto focus failure";
				if (ErrorCode == (uint)SOLDAFEN.EDSDK.EdsCaptureError.EDS_ERR_CAPTURE_FAILED)
					errorName = "Capture failure";
				if (ErrorCode == (uint)SOLDAFEN.EDSDK.EdsCaptureError.EDS_ERR_BULB_START_FAILED)
					errorName = "Bulb start error";
				eventName = string.Format("{1} {0:x}", ErrorCode, errorName);
			}
			return string.Format("EvCaptureError: {0}", eventName);
		}

	}
}
