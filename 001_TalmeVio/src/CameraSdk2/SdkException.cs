/*
 * Exception type for camera SDK failures. The constructors that take a native error code append
 * FormatError's text to the message, with or without an inner exception.
 */
using System;

namespace CameraSdk2
{
	/// <summary>
	/// SdkException covers errors coming from the camera SDK
	/// </summary>
	public class SdkException : System.ApplicationException
	{
		public SdkException() : base()
		{
		}

		public SdkException(string message)
			: base(message)
		{
		}

		public SdkException(string message, System.Exception inner)
			: base(message, inner)
		{
		}

        public SdkException(string message, uint err)
			: base(message +  FormatError(err))
		{
		}

		public SdkException(string message, System.Exception inner, uint err)
			: base(message + FormatError(err), inner)
		{
		}

		/// <summary>
		/// Yields a leading space and "(SDKErr=", then the text RawErrorID gives for err, a space,
		/// err in uppercase hex without prefix or padding, and ")".
		/// </summary>
		private static string FormatError(uint err)
		{
            return String.Format(" (SDKErr={0} {1})", SOLDAFEN.EDSDK.RawErrorID(err), err.ToString("X"));
		}
	}
}
