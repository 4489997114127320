/*
 * Keeps the program-wide settings read by the rest of the program, plus two pieces of running
 * state: the recent-project list and the bookmark for copying images off the camera's card. The
 * constructor calls Initialize, which sets every field, so loaded values replace these defaults
 * field by field. AddToMemoryList keeps RecentFiles free of duplicates and newest first, and
 * RecentFileCount and GetRecentFile read it back. CopyImagesFromCamera starts from
 * LastImageNameCopiedFromCamera, moves that bookmark forward to the last name queued, and counts
 * the images queued.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using CameraControl2;
using TordeVex;

namespace PellaTo {
    /// <summary>
    /// The program's main options: warnings, logs, licence state, the API group, the list of recent
    /// projects and the copy of images from the camera's card. Saved in the options XML.
    /// </summary>
    [Serializable]
    public class MainOptions {
        /// <summary>
        /// lineWriter is static and XmlIgnore'd, so one writer is shared by every instance and is
        /// never saved. While it is null, no lines are written.
        /// </summary>
        public delegate void LineWriterHandler(string line);
        /// <summary>Receives a line for each image queued while copying from the card.</summary>
        [XmlIgnore]
        public static LineWriterHandler lineWriter;

        /// <summary>
        /// Upper bound on RecentFiles. AddToMemoryList drops the oldest entries beyond it.
        /// </summary>
        private const int MaximumRecentFiles = 8;

        public bool SuperUser;
        public bool ShowDollyControls;
        public bool ShowPanTiltControls;
        public bool UseISOWithNDFilters;
        public bool UseISOSmallSteps;
        public bool UseISOCalibrationTable;
        public bool ShowTEVScriptControls;
        public bool EnableAutoRampHDR;
        public bool SkipRawInCameraHDR;

        public int ApiGroup;
        public int MaximumNumberOfCameras;
        public bool AllowMultipleCameras;
        public bool DontAllowMultipleInstances;
        public bool DontSaveImageLogs;
        public bool DontSaveSessionLogs;
        public bool SaveSessionLogCopy;
        public string SessionLogCopyFolder;
        public bool SaveProjectInSessionFolder;
        public bool ShowDebuggingPanels;
        public bool ShowImageGuides;
        public bool PromptToEndTimelapse;
        public bool ProVersionEnabled;
        public bool TrialWasActivated;
        public bool ProductWasActivated;
        public bool DontShowShutterWarning;
        public bool DontShowUnknownCameraWarning;
        public bool DontShowLiveViewWarning;
        public bool DontShowAutoRampWarning;
        public bool DontShowFollowPlanWarning;
        public bool DontShowSaveSettingsWarning;
        public bool DontShowLoadSettingsWarning;
        public string DefaultCaptureFolder;
        public string DefaultDateTimeFileNameFormat;

        public string CopyImageFolder;
        public string FirstImageNameCopiedFromCamera;
        public string LastImageNameCopiedFromCamera;
        public int NumberImagesCopiedFromCamera;

        /// <summary>
        /// Names the element type of the untyped ArrayList for XmlSerializer, so each entry is
        /// written and read as a string element.
        /// </summary>
        [XmlArrayItem(typeof(string))]
        public ArrayList RecentFiles;

        public MainOptions() {
            Initialize();
        }

        public void Initialize() {
            SuperUser = false;
            ShowDollyControls = false;
            ShowPanTiltControls = false;
            UseISOWithNDFilters = false;
            UseISOSmallSteps = false;
            UseISOCalibrationTable = false;
            ShowTEVScriptControls = false;
            EnableAutoRampHDR = false;
            SkipRawInCameraHDR = false;
            ApiGroup = 0;
            MaximumNumberOfCameras = 4;
            AllowMultipleCameras = true;
            DontAllowMultipleInstances = false;
            DontSaveImageLogs = false;
            DontSaveSessionLogs = false;
            SaveSessionLogCopy = false;
            SessionLogCopyFolder = "";
            SaveProjectInSessionFolder = false;
            ShowDebuggingPanels = false;
            ShowImageGuides = false;
            PromptToEndTimelapse = true;
            ProVersionEnabled = false;
            TrialWasActivated = false;
            ProductWasActivated = false;
            DontShowShutterWarning = false;
            DontShowUnknownCameraWarning = false;
            DontShowLiveViewWarning = false;
            DontShowAutoRampWarning = false;
            DontShowFollowPlanWarning = false;
            DontShowSaveSettingsWarning = false;
            DontShowLoadSettingsWarning = false;
            // Resolved when the options are created, giving the current user's My Pictures folder.
            DefaultCaptureFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            // A sortable timestamp pattern: four-digit year, month, day, an underscore, then
            // 24-hour hours, minutes and seconds.
            DefaultDateTimeFileNameFormat = "yyyyMMdd_HHmmss";
            CopyImageFolder = "";
            FirstImageNameCopiedFromCamera = "";
            LastImageNameCopiedFromCamera = "";
            NumberImagesCopiedFromCamera = 0;
            RecentFiles = new ArrayList();
        }

        /// <summary>
        /// A null list counts as empty. AddToMemoryList recreates the list when it is null.
        /// </summary>
        public int RecentFileCount() {
            return RecentFiles == null ? 0 : RecentFiles.Count;
        }

        public string GetRecentFile(int index) {
            // Expects an existing list and 0 <= index < RecentFileCount().
            return (string)RecentFiles[index];
        }

        /// <summary>
        /// Puts a project file at the top of the recent list; an earlier entry of it is removed.
        /// </summary>
        public void AddToMemoryList(string fileName) {
            if (RecentFiles == null) RecentFiles = new ArrayList();
            // Walks backward so that RemoveAt never shifts an entry not yet checked. Every
            // case-insensitive match is removed, so a name differing only in letter case is
            // replaced too.
            for (int i = RecentFiles.Count - 1; i >= 0; i--) {
                if (string.Compare((string)RecentFiles[i], fileName, true) == 0) RecentFiles.RemoveAt(i);
            }
            RecentFiles.Insert(0, fileName);
            while (RecentFiles.Count > MaximumRecentFiles) RecentFiles.RemoveAt(RecentFiles.Count - 1);
        }

        /// <summary>
        /// Queues a download of every image on the camera's card that comes after the last one
        /// copied before; the files go where the project names them. Returns a summary line.
        /// </summary>
        public string CopyImagesFromCamera(CameraController camera, Project project) {
            // The card listing is rescanned before names are selected, so the selection works on a
            // fresh listing.
            camera.cameraStateHolder.Rescan(false);
            ArrayList names = camera.cameraStateHolder.SelectFileNames(LastImageNameCopiedFromCamera);
            // Counters restart on every call, but the bookmark is kept, so it marks where this
            // call begins. If nothing is queued, the bookmark is unchanged and
            // FirstImageNameCopiedFromCamera stays empty.
            NumberImagesCopiedFromCamera = 0;
            FirstImageNameCopiedFromCamera = "";
            foreach (string name in names) {
                IntPtr item = camera.cameraStateHolder.FindByName(name);
                // A name that no longer resolves to a card item is skipped and is not counted.
                if (item == IntPtr.Zero) continue;
                camera.shutterController.DownloadCameraStorageItem(camera, item);
                // Set only while the count is still zero, so it holds the first name queued in
                // this call.
                if (NumberImagesCopiedFromCamera == 0) FirstImageNameCopiedFromCamera = name;
                LastImageNameCopiedFromCamera = name;
                NumberImagesCopiedFromCamera++;
                if (lineWriter != null) lineWriter(string.Format("copying {0} from memory card", name));
            }
            // Example: if three names resolve, this returns "3 images queued for copying from the
            // memory card".
            return string.Format("{0} images queued for copying from the memory card", NumberImagesCopiedFromCamera);
        }
    }
}
