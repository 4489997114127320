/*
 * Defines an exception derived from ApplicationException whose three constructors pass an optional
 * message and inner exception straight to the base.
 */
using System;

namespace CameraControl2
{
    public class SdkException : ApplicationException
    {
        public SdkException()
        {
        }

        public SdkException(string message) : base(message)
        {
        }

        public SdkException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
