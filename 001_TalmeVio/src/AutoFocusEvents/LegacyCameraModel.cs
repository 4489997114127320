namespace AutoFocusEvents
{
    /// <summary>
    /// The SDK controller of sdk kind 2: the EDSDK 2.7 calls of the base class, with the serial
    /// number read from the BodyIDEx string property (see LoadCameraList and MatchCamera).
    /// </summary>
    public class LegacyCameraModel : CameraSdk2.CameraController
    {
    }
}
