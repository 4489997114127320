/*
 * Holds the notification options as one serializable, cloneable object. The options cover which
 * program and camera events raise a notice, whether preview images and session logs are sent, when
 * logs are saved while idle, and how images are uploaded over FTP. Each option is a private field
 * behind a get/set property, so code that reads or writes settings goes through the properties.
 * The constructor stamps the current version numbers and sets the defaults. Clone hands out a
 * separate copy that can be edited.
 */
namespace TordeVex
{
    [System.Serializable]
    public class NotifySettings : System.ICloneable
    {
        /// <summary>
        /// These are the current version numbers, shared by all instances. Static fields are not
        /// written when an instance is serialized, so the constructor copies them into the public
        /// majorVersion and minorVersion fields, which are.
        /// </summary>
        public static int MajorVersion = 1;
        public static int MinorVersion = 0;

        public int majorVersion;
        public int minorVersion;

        private bool onCameraShutdown;

        private bool onCameraEngage;

        private bool onProgramBegin;

        private bool onProgramEnd;

        /// <summary>
        /// The constructor sets the other four event flags but not this one, so it starts at the
        /// bool default, false.
        /// </summary>
        private bool onCameraError;

        private bool sendFirstPreviewImage;

        private bool sendPreviewImage;

        /// <summary>
        /// Unlike ftpImageInterval, no setter check applies here, so zero or a negative value is
        /// stored as given; the constructor default is 100.
        /// </summary>
        private int sendPreviewImageInterval;

        private bool saveLogsWhenIdle;

        private int saveLogsWhenIdleSeconds;

        private bool includeSessionLog;

        private int sessionLogMaxLines;

        private bool attachNewestPreview;

        private bool ftpFirstImage;

        private bool ftpImages;

        private int ftpImageInterval;

        private bool ftpPreview;

        private bool ftpUseConstantName;

        private string ftpConstantName;

        /// <summary>
        /// This field and the three after it are not assigned in the constructor, so a new instance
        /// starts with false, null, false and false.
        /// </summary>
        private bool ftpUploadToProjectFolder;

        private string ftpUploadProjectFolder;

        private bool ftpUploadAllCameras;

        private bool ftpUseCameraFolder;

        public bool FtpUseCameraFolder
        {
            get { return ftpUseCameraFolder; }
            set { ftpUseCameraFolder = value; }
        }

        public bool FtpUploadAllCameras
        {
            get { return ftpUploadAllCameras; }
            set { ftpUploadAllCameras = value; }
        }

        public string FtpUploadProjectFolder
        {
            get { return ftpUploadProjectFolder; }
            set { ftpUploadProjectFolder = value; }
        }

        public bool FtpUploadToProjectFolder
        {
            get { return ftpUploadToProjectFolder; }
            set { ftpUploadToProjectFolder = value; }
        }

        public bool FtpUseConstantName
        {
            get { return ftpUseConstantName; }
            set { ftpUseConstantName = value; }
        }

        public string FtpConstantName
        {
            get { return ftpConstantName; }
            set { ftpConstantName = value; }
        }


        public bool FtpFirstImage
        {
            get { return ftpFirstImage; }
            set { ftpFirstImage = value; }
        }

        public bool FtpImages
        {
            get { return ftpImages; }
            set { ftpImages = value; }
        }


        public int FtpImageInterval
        {
            get { return ftpImageInterval; }
            set { 
                ftpImageInterval = value; 
                // Clamps to a floor of 1: setting 0 or -5 stores 1, while 7 stays 7. The
                // constructor's default of 10 is written to the field directly and so skips this
                // check.
                if (ftpImageInterval < 1) ftpImageInterval = 1;
            }
        }

        public bool FtpPreview
        {
            get { return ftpPreview; }
            set { ftpPreview = value; }
        }

        public bool IncludeSessionLog
        {
            get { return includeSessionLog; }
            set { includeSessionLog = value; }
        }

        public int SessionLogMaxLines
        {
            get { return sessionLogMaxLines; }
            set { sessionLogMaxLines = value; }
        }

        public bool AttachNewestPreview
        {
            get { return attachNewestPreview; }
            set { attachNewestPreview = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        private bool notificationEnabled = false;

        public bool NotificationEnabled
        {
            get { return notificationEnabled; }
            set { notificationEnabled = value; }
        }

        public bool OnCameraShutdown
        {
            get { return onCameraShutdown; }
            set { onCameraShutdown = value; }
        }

        public bool OnCameraEngage
        {
            get { return onCameraEngage; }
            set { onCameraEngage = value; }
        }

        public bool OnCameraError
        {
            get { return onCameraError; }
            set { onCameraError = value; }
        }

        public bool OnProgramBegin
        {
            get { return onProgramBegin; }
            set { onProgramBegin = value; }
        }

        public bool OnProgramEnd
        {
            get { return onProgramEnd; }
            set { onProgramEnd = value; }
        }

        public bool SaveLogsWhenIdle
        {
            get { return saveLogsWhenIdle; }
            set { saveLogsWhenIdle = value; }
        }

        public int SaveLogsWhenIdleSeconds
        {
            get { return saveLogsWhenIdleSeconds; }
            set { saveLogsWhenIdleSeconds = value; }
        }

        public bool SendFirstPreviewImage
        {
            get { return sendFirstPreviewImage; }
            set { sendFirstPreviewImage = value; }
        }

        public bool SendPreviewImage
        {
            get { return sendPreviewImage; }
            set { sendPreviewImage = value; }
        }


        public int SendPreviewImageInterval
        {
            get { return sendPreviewImageInterval; }
            set { sendPreviewImageInterval = value; }
        }


        /// <summary>
        /// Defaults: all event flags are off and previews are off with an interval of 100. Idle log
        /// saving is off at 30, and the session log is on with a line limit of 50. FTP uploads are
        /// off with an interval of 10 and use the constant name NewestImage.jpg.
        /// </summary>
        public NotifySettings()
        {
            majorVersion = MajorVersion;
            minorVersion = MinorVersion;

            onCameraShutdown = false;
            onCameraEngage = false;
            onProgramBegin = false;
            onProgramEnd = false;

            sendFirstPreviewImage = false;
            sendPreviewImage = false;
            sendPreviewImageInterval = 100;

            saveLogsWhenIdle = false;
            saveLogsWhenIdleSeconds = 30;

            // The field initializer sets false, but field initializers run before the constructor
            // body, so a new instance ends up with notifications enabled.
            notificationEnabled = true;

            includeSessionLog = true;
            sessionLogMaxLines = 50;

            attachNewestPreview = false;

            ftpFirstImage = false;
            ftpImages = false;
            ftpImageInterval = 10;
            ftpUseConstantName = true;
            ftpConstantName = "NewestImage.jpg";
            ftpPreview = true;
        }

        public object Clone()
        {
            NotifySettings settings = new NotifySettings();
            // MemberwiseClone copies every instance field value into a new object, including the
            // version fields and notificationEnabled, so the copy's fields can be changed without
            // touching this instance's fields.
            settings = (NotifySettings)this.MemberwiseClone();
            return settings;
        }
    }
}
