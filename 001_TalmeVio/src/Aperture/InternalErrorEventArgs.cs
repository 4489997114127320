/*
 * Carries an internal error's message together with the two native pointers involved, and ToString
 * prints both pointers in hexadecimal.
 */
using System;

namespace Aperture
{
	public class InternalErrorEventArgs: EventArgs
	{
		public IntPtr InRef, Context;
		public string Message;
		public InternalErrorEventArgs(IntPtr inref, IntPtr context, string message)
		{
			this.Context = context;
			this.InRef = inref;
			this.Message = message;
		}
		
		public override string ToString()
		{
			return String.Format("EvInternalError: {0}, inref={1}, context={2}",Message,InRef.ToString("X"),Context.ToString("X") );
		}
	}
}
