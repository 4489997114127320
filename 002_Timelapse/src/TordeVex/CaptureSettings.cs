/*
 * Holds capture options that are saved as XML and turns them into folder paths and numbered or
 * timestamped file names for images. GetNextImagePathName is the main path: it calls
 * BuildFolderName to work out and create the project, session and camera folders, decides from the
 * counter's previous folder and the session flags whether to reset the image number, advances it,
 * and appends BuildFileName's result. IssueNextImagePathName wraps it for incoming files, keeping
 * their extension and holding the number when the folder ticks repeat. Setting BeginNewSession to
 * true and creating a new session folder raise the two session callbacks.
 */
namespace TordeVex
{
    using TalmeVio;
    using System;
    using System.Text;
    using System.Xml.Serialization;
    using System.IO;

    /// <summary>
    /// XmlSerializer handles only public fields and properties, so XmlIgnore members, the static
    /// fields and private fields with no property, such as incrementImageNumber and
    /// imageNumberMaximum, are not stored; imageNumberMaximum is rebuilt when NumberDigits is set
    /// on load.
    /// </summary>
    [Serializable]
	public class CaptureSettings : ICloneable
	{
        /// <summary>
        /// Callback shape for session events: the first argument is the earlier session folder path
        /// and the second the new one; the request callback passes two empty strings.
        /// </summary>
        public delegate void SimpleDelegate(string previousPath, string p1);

        /// <summary>
        /// Current settings format version, copied into majorVersion and minorVersion of each new
        /// instance, and those public fields are what gets serialized.
        /// </summary>
        public static int MajorVersion = 1;
        public static int MinorVersion = 0;
        public int majorVersion;
        public int minorVersion;
        private string folderName;
        private int numberDigits;
        /// <summary>
        /// Largest number that fits in numberDigits digits. The NumberDigits setter keeps it in
        /// step, and it decides how continuous numbering restarts.
        /// </summary>
        private int imageNumberMaximum;
        private bool incrementImageNumber;
        private bool useCameraSubfolder;
        private bool useProjectSubfolder;
        private bool useSessionSubfolder;
        private bool beginNewSessionWhenProgramBegins;
        private bool beginNewSessionEveryDay;
        private bool resetImageNumbersWithNewSession;
        private string sessionPrefix;
        private string sessionName;
        private string filePrefix;
        private bool continuousNumbering;
        private string cameraSubfolderName;
        private string projectSubfolderName;
        private bool beginNewSession;
        private int startingNumber;
        private bool enableCameraSubfolderChoice;
        private bool useDateTimeFileNames;
        private string dateTimeFileNameFormat;
        private string mirrorFolder;
        private bool useMirrorFolder;
        private string fileSuffix;
        private bool useTextFileSuffix;
        private bool useFileNameDate;
        private string fileNameDateFormat;
        /// <summary>
        /// Static, so shared by every instance: when set, file-name dates come from
        /// creationDateTime instead of the current clock.
        /// </summary>
        public static bool useCreationTime;
        public static DateTime creationDateTime;
        public CameraShutter cameraShutter;
        [XmlIgnore]
        public TimeSpan timelapseInterval;
        [XmlIgnore]
        public SimpleDelegate OnBeginNewSession;
        [XmlIgnore]
        public SimpleDelegate OnBeginNewSessionRequested;
        /// <summary>
        /// Name of the current session folder, set by BuildFolderName when a new session starts; an
        /// empty or null value adds nothing to the path.
        /// </summary>
        [XmlIgnore]
        public string sessionSubfolderName;
        /// <summary>
        /// Path down to the session folder, or to the project level when session subfolders are
        /// off. BuildFolderName overwrites it on each call and passes the old value to
        /// OnBeginNewSession as the previous path.
        /// </summary>
        [XmlIgnore]
        public string sessionFolderPathName;
        [XmlIgnore]
        public bool userChangedCaptureFolder;

        public CaptureSettings()
        {
            this.majorVersion = MajorVersion;
            this.minorVersion = MinorVersion;
            this.folderName = "";
            // Set through the property rather than the field so imageNumberMaximum is computed
            // too, giving 999999 for 6 digits.
            this.NumberDigits = 6;
            this.incrementImageNumber = true;
            this.useCameraSubfolder = false;
            this.useProjectSubfolder = true;
            this.useSessionSubfolder = true;
            this.beginNewSessionWhenProgramBegins = true;
            this.beginNewSessionEveryDay = false;
            this.resetImageNumbersWithNewSession = true;
            this.sessionPrefix = "yyMMdd_HHmm";
            this.sessionName = "";
            this.continuousNumbering = false;
            this.cameraSubfolderName = "CamerModel-SN";
            this.projectSubfolderName = "ProjectName";
            this.beginNewSession = true;
            this.startingNumber = 1;
            this.cameraShutter = new CameraShutter();
            // Six seconds; it is stored as text through TimelapseTimeSpan.
            this.timelapseInterval = new TimeSpan(0, 0, 6);
            this.sessionSubfolderName = "";
            this.sessionFolderPathName = "";
            this.useDateTimeFileNames = false;
            this.dateTimeFileNameFormat = "yyyy-MM-dd_HH-mm-ss";
            this.filePrefix = "IMG_";
            this.useMirrorFolder = false;
            this.mirrorFolder = "";
            this.useFileNameDate = false;
            this.useTextFileSuffix = false;
            this.fileSuffix = "";
            this.fileNameDateFormat = "yyyy-MM-dd_HH-mm-ss";
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy: cameraShutter and the two delegate fields refer to
        /// the same objects as the source, while value fields and strings can be changed
        /// independently.
        /// </summary>
        public object Clone()
        {
            CaptureSettings output = new CaptureSettings();

            output = (CaptureSettings)MemberwiseClone();

            return output;
        }
        public string FileNameDateFormat
        {
            get
            {
                return this.fileNameDateFormat;
            }
            set
            {
                this.fileNameDateFormat = value;
            }
        }
        public bool UseFileNameDate
        {
            get
            {
                return this.useFileNameDate;
            }
            set
            {
                this.useFileNameDate = value;
            }
        }
        public bool UseTextFileSuffix
        {
            get
            {
                return this.useTextFileSuffix;
            }
            set
            {
                this.useTextFileSuffix = value;
            }
        }
        public string FileSuffix
        {
            get
            {
                return this.fileSuffix;
            }
            set
            {
                this.fileSuffix = value;
            }
        }
        /// <summary>
        /// Exposes the TimeSpan to XML as text, for example 00:00:06 for the default;
        /// TimeSpan.Parse on load throws if the stored text is not a valid span.
        /// </summary>
        [XmlElement("TimelapseTimeSpan")]
        public string TimelapseTimeSpan
        {
            get => this.timelapseInterval.ToString();
            set => this.timelapseInterval = TimeSpan.Parse(value);
        }

        /// <summary>
        /// Not stored. The request callback fires only on a change from false to true, before the
        /// new value is kept; setting false, or true again, notifies nobody.
        /// </summary>
        [XmlIgnore]
        public bool BeginNewSession
        {
            get => this.beginNewSession;
            set
            {
                if (value && !this.beginNewSession)
                {
                    this.NotifyBeginNewSessionRequested("", "");
                }
                this.beginNewSession = value;
            }
        }

        public bool BeginNewSessionEveryDay
        {
            get => this.beginNewSessionEveryDay;
            set => this.beginNewSessionEveryDay = value;
        }

        public bool BeginNewSessionWhenProgramBegins
        {
            get => this.beginNewSessionWhenProgramBegins;
            set => this.beginNewSessionWhenProgramBegins = value;
        }

        public string CameraSubfolderName
        {
            get => this.cameraSubfolderName;
            set => this.cameraSubfolderName = value;
        }

        public bool ContinuousNumbering
        {
            get => this.continuousNumbering;
            set => this.continuousNumbering = value;
        }

        public bool EnableCameraSubfolderChoice
        {
            get => this.enableCameraSubfolderChoice;
            set {
                this.enableCameraSubfolderChoice = value;
            }
        }

        public string FilePrefix
        {
            get => this.filePrefix;
            set => this.filePrefix = value;
        }

        public string FolderName
        {
            get => this.folderName;
            set => this.folderName = value;
        }

        public string MirrorFolder
        {
            get => this.mirrorFolder;
            set => this.mirrorFolder = value;
        }

        public int NumberDigits
        {
            get => this.numberDigits;
            set
            {
                this.numberDigits = value;
                // Example: 4 digits gives 10^4 - 1 = 9999.
                this.imageNumberMaximum = (int)Math.Pow(10.0, (double)this.numberDigits) - 1;
            }
        }

        public string ProjectSubfolderName
        {
            get => this.projectSubfolderName;
            set => this.projectSubfolderName = value;
        }

        public bool ResetImageNumbersWithNewSession
        {
            get => this.resetImageNumbersWithNewSession;
            set => this.resetImageNumbersWithNewSession = value;
        }

        public string SessionName
        {
            get => this.sessionName;
            set => this.sessionName = value;
        }

        public string SessionPrefix
        {
            get => this.sessionPrefix;
            set => this.sessionPrefix = value;
        }

        public int StartingNumber
        {
            get => this.startingNumber;
            set => this.startingNumber = value;
        }

        public bool UseCameraSubfolder
        {
            get => this.useCameraSubfolder;
            set => this.useCameraSubfolder = value;
        }

        public bool UseMirrorFolder
        {
            get => this.useMirrorFolder;
            set => this.useMirrorFolder = value;
        }

        public bool UseProjectSubfolder
        {
            get => this.useProjectSubfolder;
            set => this.useProjectSubfolder = value;
        }

        public bool UseSessionSubfolder
        {
            get => this.useSessionSubfolder;
            set => this.useSessionSubfolder = value;
        }

        public string DateTimeFileNameFormat
        {
            get
            {
                return this.dateTimeFileNameFormat;
            }
            set
            {
                this.dateTimeFileNameFormat = value;
            }
        }
        public bool UseDateTimeFileNames
        {
            get
            {
                return this.useDateTimeFileNames;
            }
            set
            {
                this.useDateTimeFileNames = value;
            }
        }

        private void NotifyBeginNewSession(string previousPath, string p1)
        {
            if (OnBeginNewSession != null)
            {
                this.OnBeginNewSession(previousPath, p1);
            }
        }

        private void NotifyBeginNewSessionRequested(string previousPath, string p1)
        {
            if (OnBeginNewSessionRequested != null)
            {
                this.OnBeginNewSessionRequested(previousPath, p1);
            }
        }

        /// <summary>
        /// Builds folderName\project\session\camera\ from the enabled parts, each ending in a
        /// backslash, and records the session-level path in sessionFolderPathName. A session name
        /// is made only when newSession is true or the current name is null; otherwise the stored
        /// name is reused. With beginNewSessionRequest true the new name is only returned: it is
        /// not stored in sessionSubfolderName and no folders are created.
        /// </summary>
        public string BuildFolderName(bool newSession, bool beginNewSessionRequest)
        {
            StringBuilder builder = new StringBuilder(this.folderName + "\\");
            // Keeps the previous session path to report as the earlier path if a new session
            // folder is created below.
            string str = string.Copy(this.sessionFolderPathName);
            if (this.useProjectSubfolder)
            {
                builder.Append(this.projectSubfolderName + "\\");
            }
            string path = builder.ToString();
            string newPath = string.Copy(path);
            this.sessionFolderPathName = string.Copy(newPath);
            if (this.useSessionSubfolder)
            {
                newPath = newPath + this.sessionSubfolderName + "\\";
                this.sessionFolderPathName = string.Copy(newPath);
                if (newSession || (this.sessionSubfolderName == null))
                {
                    if (beginNewSessionRequest)
                    {
                        // Session name is the current time in the sessionPrefix format followed by
                        // sessionName.
                        string str3 = DateTime.Now.ToString(this.sessionPrefix) + this.sessionName;
                        newPath = path + str3 + "\\";
                    }
                    else
                    {
                        this.sessionSubfolderName = DateTime.Now.ToString(this.sessionPrefix) + this.sessionName;
                        newPath = path + this.sessionSubfolderName + "\\";
                    }
                    this.sessionFolderPathName = string.Copy(newPath);
                    if (this.useCameraSubfolder)
                    {
                        newPath = newPath + this.cameraSubfolderName + "\\";
                    }
                    if (!beginNewSessionRequest)
                    {
                        string str4 = "";
                        // If the folder already exists, letters are appended until a free name is
                        // found: if X exists, try X_a, then X_b, and so on. When the camera
                        // subfolder is on, the test is on the full camera path, so an existing
                        // session folder that lacks that camera subfolder is reused.
                        for (int j = 0; Directory.Exists(newPath); j++)
                        {
                            str4 = "_" + ((char)(97 + j)).ToString();
                            newPath = path + this.sessionSubfolderName + str4 + "\\";
                            if (this.useCameraSubfolder)
                            {
                                newPath = newPath + this.cameraSubfolderName + "\\";
                            }
                        }
                        // The suffix found becomes part of the stored session name, so later calls
                        // for the same session reuse it.
                        this.sessionSubfolderName = this.sessionSubfolderName + str4;
                        newPath = path + this.sessionSubfolderName + "\\";
                        this.sessionFolderPathName = string.Copy(newPath);
                        if (!Directory.Exists(newPath))
                        {
                            try
                            {
                                Directory.CreateDirectory(newPath);
                                // Reached only if the session folder did not exist and creation
                                // did not throw, so the callback fires once for each folder
                                // created.
                                this.NotifyBeginNewSession(str, newPath);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        if (this.useCameraSubfolder)
                        {
                            newPath = newPath + this.cameraSubfolderName + "\\";
                        }
                        // The camera subfolder is made separately so it exists even when the
                        // session folder was already there; errors are ignored.
                        if (!Directory.Exists(newPath))
                        {
                            try
                            {
                                Directory.CreateDirectory(newPath);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
                else if (this.useCameraSubfolder)
                {
                    newPath = newPath + this.cameraSubfolderName + "\\";
                }
            }
            else if (this.useCameraSubfolder)
            {
                newPath = newPath + this.cameraSubfolderName + "\\";
            }
            return newPath;
        }

        /// <summary>
        /// Three forms. With date-time names, the result is the timestamp alone, with no prefix or
        /// number. With neither suffix nor date, it is the prefix plus the number zero-padded to
        /// numberDigits: IMG_ and 42 with 6 digits give IMG_000042. Otherwise it is the prefix,
        /// then the date if enabled, then either the text suffix or the padded number, never both.
        /// </summary>
        public string BuildFileName(int imageNumber)
        {
            string format;
            if (this.useDateTimeFileNames)
            {
                if (useCreationTime)
                    return CaptureSettings.creationDateTime.ToString(this.dateTimeFileNameFormat);
                else
                    return DateTime.Now.ToString(this.dateTimeFileNameFormat);
            }
            if (!this.useTextFileSuffix && !this.useFileNameDate)
            {               
                 // The format is built at run time, e.g. IMG_{0:d6}; d pads with leading zeros but
                 // does not truncate, so a number wider than numberDigits is written in full.
                 format = this.filePrefix + "{0:d" + this.numberDigits + "}";
                return string.Format(format, imageNumber);
            }

            string name = this.filePrefix;
            if (this.useFileNameDate)
            {
                if(useCreationTime)
                    name += CaptureSettings.creationDateTime.ToString(this.fileNameDateFormat);
                else
                    name += DateTime.Now.ToString(this.fileNameDateFormat);
            }
            if (this.useTextFileSuffix)
            {
                name += this.fileSuffix;
            }
            else
            {
                format = "{0:d" + this.numberDigits + "}";
                name += string.Format(format, imageNumber);
            }
            return name;         
        }

        /// <summary>
        /// A null counter is treated as image number 1.
        /// </summary>
        public string BuildFileName(CameraControl2.CameraController imageCounter) {

            int imageCount;
            if (imageCounter == null) imageCount = 1; else imageCount = imageCounter.ImageNumber;

            return this.BuildFileName(imageCount);
        }

        /// <summary>
        /// The counter must not be null, since its folder and number are read and written here. The
        /// number is reset when a session begins, or when resetting with new sessions is on and the
        /// folder differs from the last one, compared ignoring case.
        /// </summary>
        public string GetNextImagePathName(CameraControl2.CameraController imageCounter)
        {
            string folderName = this.BuildFolderName(this.BeginNewSession, false);
            if (!Directory.Exists(folderName))
            {
                try
                {
                    Directory.CreateDirectory(folderName);
                }
                catch (Exception)
                {
                }
            }
            // && binds tighter than ||, so a pending BeginNewSession alone is enough to enter.
            if (this.BeginNewSession || this.resetImageNumbersWithNewSession && (string.Compare(imageCounter.PreviousFolderName, folderName, true) != 0))
            {
                // Clearing the flag through the property raises no callback, since only a change
                // from false to true does.
                this.BeginNewSession = false;
                // Only continuous numbering changes the number here. At or under the maximum it
                // goes to 0 if resetting is on; past it, to startingNumber - 1. With 6 digits,
                // number 1000000 and startingNumber 1, it becomes 0 and, after the increment
                // below, 1.
                if (this.continuousNumbering && (imageCounter.ImageNumber <= this.imageNumberMaximum))
                {
                    if (this.resetImageNumbersWithNewSession)
                    {
                        imageCounter.ImageNumber = 0;
                    }
                }
                else if (this.continuousNumbering)
                {
                    imageCounter.ImageNumber = this.startingNumber - 1;
                }
            }
            imageCounter.PreviousFolderName = folderName;
            // The increment comes after any reset, so 0 becomes 1. IssueNextImagePathName turns it
            // off for repeated folder ticks, and the field keeps that value for later calls.
            if (this.incrementImageNumber)
            {
                imageCounter.ImageNumber = imageCounter.ImageNumber + 1;
            }
            return (folderName + this.BuildFileName(imageCounter));
        }

        /// <summary>
        /// Handles a file that arrives with its own name: its extension is kept, and the counter's
        /// fullName becomes the camera subfolder name.
        /// </summary>
        public string IssueNextImagePathName(string nameWithExtension, uint panasonicTicksFromFolderBrowser, CameraControl2.CameraController imageCounter)
        {
            string sessionFolder;
            sessionFolder = imageCounter.fullName;
            bool sameSession = false;
            string extension = ".unk";
            int extensionLocation = -1;
            // The extension runs from the first dot to the end, so a.b.jpg gives .b.jpg; with no
            // dot it stays .unk and the stored ticks are left unchanged.
            extensionLocation = nameWithExtension.IndexOf(".");
            if (extensionLocation >= 0)
            {
                int nChars = nameWithExtension.Length - extensionLocation;
                extension = nameWithExtension.Substring(extensionLocation, nChars);
                // The same non-zero ticks as last time mean the same session, so the image number
                // is not advanced; zero never counts as a match.
                if (panasonicTicksFromFolderBrowser != 0 && panasonicTicksFromFolderBrowser == imageCounter.folderTicks)
                    sameSession = true;
                imageCounter.folderTicks = panasonicTicksFromFolderBrowser;
            }
            this.incrementImageNumber = !sameSession;
            this.cameraSubfolderName = sessionFolder;
            return (this.GetNextImagePathName(imageCounter) + extension);
        }
    }
}
