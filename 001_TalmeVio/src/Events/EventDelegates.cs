/*
 * Declares event handler signatures spread over several namespaces. All of them return void. All
 * but ShutdownHandler take the raising CameraController as sender, then one argument object whose
 * type often lives in another namespace than the delegate.
 */
namespace Events
{
    #region EventDelegate
    /// <summary>
    /// Because the raising controller is passed in, one handler can serve several controllers and
    /// tell them apart by sender.
    /// </summary>
    public delegate void ValueChangedHandler(global::CameraControl2.CameraController sender, global::Aperture.InternalErrorEventArgs e);

    /// <summary>
    /// The argument is typed as SettingBase, so without a cast a handler can use only the members
    /// that type exposes.
    /// </summary>
    public delegate void StatusChangedHandler(global::CameraControl2.CameraController sender, global::CameraSdk.SettingBase e);
    #endregion
}

namespace AutoFocusEvents
{
    #region EventDelegate
    /// <summary>
    /// Argument types are qualified with global:: so that same-named namespaces nested elsewhere
    /// cannot shadow them.
    /// </summary>
    public delegate void ProgressHandler(global::CameraControl2.CameraController sender, global::CameraControl.JobStatusChangedEventArgs e);

    public delegate void ErrorHandler(global::CameraControl2.CameraController sender, global::Events.ItemCreatedEvent e);
    #endregion
}

namespace CameraSdk
{
    #region EventDelegate
    public delegate void OpenHandler(global::CameraControl2.CameraController sender, global::CameraControls.ProgressEventArgs e);

    public delegate void CloseHandler(global::CameraControl2.CameraController sender, global::CameraControls.WillSoonShutDownEventArgs e);

    public delegate void SaveHandler(global::CameraControl2.CameraController sender, global::Aperture.ObjectEventArgs e);

    public delegate void DeleteHandler(global::CameraControl2.CameraController sender, global::CameraControl2.CaptureErrorEventArgs e);
    #endregion
}

namespace CameraProperties
{
    #region EventDelegate
    public delegate void NotifyHandler(global::CameraControl2.CameraController sender, global::CameraControl.PropertyChangedArgs e);
    #endregion
}

namespace CameraControl
{
    #region EventDelegate
    public delegate void ChangeHandler(global::CameraControl2.CameraController sender, global::Events.PropertyDescChangedArgs e);

    public delegate void RequestHandler(global::CameraControl2.CameraController sender, global::CameraProperties.BulbExposureTimeEventArgs e);
    #endregion
}

namespace CameraSdk2
{
    #region EventDelegate
    /// <summary>
    /// Code that declares or subscribes to an event of this type must import CameraSdk2 or fully
    /// qualify the delegate name.
    /// </summary>
    public delegate void ResultHandler(global::CameraControl2.CameraController sender, global::CameraControl2.TextEventArgs e);

    public delegate void CompletionHandler(global::CameraControl2.CameraController sender, global::AutoFocusEvents.ShutdownTimerEventArgs e);
    #endregion
}

namespace Aperture
{
    #region EventDelegate
    public delegate void FailureHandler(global::CameraControl2.CameraController sender, global::CameraControl2.BulbEventArgs e);

    public delegate void WarningHandler(global::CameraControl2.CameraController sender, global::CameraControls.LiveViewEventArgs e);

    public delegate void TimeoutHandler(global::CameraControl2.CameraController sender, global::AutoFocusEvents.AutoFocusResultEventArgs e);

    /// <summary>
    /// This signature carries no sender, so the arguments alone do not show a handler which
    /// controller raised it.
    /// </summary>
    public delegate void ShutdownHandler(global::Events.ShutterSetting setting);
    #endregion
}
