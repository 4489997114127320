using System;
using System.IO.Ports;
using System.Threading;

namespace PellaTo
{
    /// <summary>
    /// Mono's SerialPort raises no DataReceived event. There the received lines of a port that
    /// was just opened are handed to its handler from a reading thread, one call at a time as the
    /// event would be, until the port closes; on .NET the event does it and nothing is started.
    /// </summary>
    public static class SerialReceivePoll
    {
        public static void Start(SerialPort port, SerialDataReceivedEventHandler handler)
        {
            if (Type.GetType("Mono.Runtime") == null)
                return;
            Thread reader = new Thread(delegate ()
            {
                try
                {
                    while (port.IsOpen)
                    {
                        if (port.BytesToRead > 0)
                            handler(port, null);
                        else
                            Thread.Sleep(20);
                    }
                }
                catch (Exception)
                {
                    // The port was closed while reading
                }
            });
            reader.IsBackground = true;
            reader.Start();
        }
    }
}
