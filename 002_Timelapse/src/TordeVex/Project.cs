/*
 * Holds every settings object of a timelapse project and stores the project as XML. The
 * constructor builds default settings under an untitled name. Open and Save use an XmlSerializer
 * with the same default namespace, then derive the file name, folder, base name and capture
 * subfolder from the chosen path. Members marked XmlIgnore, such as the script, the scheduler and
 * the mode, exist only while the program runs. CalculateSteps reads the scheduler's interval to
 * estimate how many pictures and ramping steps a program will take.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;
namespace TordeVex
{
    [Serializable]
    public class Project
    {
        #region Private Varibles
        /// <summary>
        /// Set through SetDebugWrite; while it is null, DebugWriteLn does nothing.
        /// </summary>
        private DebugWriteCallback debugWriteCallback;
        /// <summary>
        /// File name up to its first dot, also copied into Capture.ProjectSubfolderName; for
        /// example "Sunset.v2.gbteos" gives "Sunset".
        /// </summary>
        private string baseName;
        private string folderName;
        private string pathName;
        private string fileName;

        private SetupSettings setup;
        private CaptureSettings capture;
        private ProgramSettings program;
        private ShutterSettings shutter;
        private PreviewSettings preview;

        private NotifySettings notify;
        private RamperSettings ramper;
        private LuminanceSettings luminance;
        private IntervalSettings intervalSettings;
        private MX2DollySettings mx2DollySettings;


        private DebugSettings debug;
        private PanTiltSettings panTiltSettings;
        private MasterSettings masterSettings;
        /// <summary>
        /// The MX3 and TB3 settings each come as a current and a Saved object, and the constructor
        /// creates all four, so none is null on a new project.
        /// </summary>
        private ValreNix.MX3DollySettings mx3DollySettings;
        private ValreNix.MX3DollySettings mx3DollySettingsSaved;
        private ValreNix.TB3MasterSettings tB3MasterSettings;
        private ValreNix.TB3MasterSettings tB3MasterSettingsSaved;
        #endregion
        #region Public Enums

        /// <summary>
        /// The constructor sets Edit, and because Mode is not serialized, a freshly opened project
        /// also starts in Edit.
        /// </summary>
        public enum ProjectMode : uint { Edit, Manual, Program };
        #endregion
        #region Public Varibles


        [XmlIgnore]
        public Script script;
        [XmlIgnore]
        public DateTime timeStarted;
        [XmlIgnore]
        public Events.TimelapseScheduler timelapseTimer;
        /// <summary>
        /// Flag to determine if this has been changed since last save. 
        /// </summary>
        [XmlIgnore]
        public bool changed;

        #endregion
        #region Private Enums
        [XmlIgnore]
        private ProjectMode mode;
        #endregion
        #region Public Getters/Setters
        /// <summary>
        /// XmlSerializer calls the parameterless constructor when it loads a file, so an opened
        /// project always starts in Edit.
        /// </summary>
        [XmlIgnore]
        public ProjectMode Mode
        {
            get { return mode; }
            set { mode = value; }
        }

    

        public RamperSettings Ramper
        {
            get { return ramper; }
            set { ramper = value; }
        }
        public MX2DollySettings Mx2DollySettings
        {
            get { return mx2DollySettings; }
            set { mx2DollySettings = value; }
        }
        public CaptureSettings Capture
        {
            get { return capture; }
            set { capture = value; }
        }
        /// <summary>
        /// This property has no setter, so XmlSerializer skips it; Open and Save fill fileName from
        /// the path instead.
        /// </summary>
        public string FileName
        {
            get { return fileName; }

        }

        /// <summary>
        /// This property has a setter, so it is written to the file, but Open replaces it with the
        /// directory the file was actually read from.
        /// </summary>
        public string FolderName
        {
            get { return folderName; }
            set { folderName = value; }
        }
        public NotifySettings Notify
        {
            get { return notify; }
            set { notify = value; }
        }
        
        /// <summary>
        /// This property is read-only and not stored; Open sets it to the opened path, and Save
        /// sets it only for a new project.
        /// </summary>
        public string PathName
        {
            get { return pathName; }

        }
        public PreviewSettings Preview
        {
            get { return preview; }
            set { preview = value; }

        }
        public ProgramSettings Program
        {
            get { return program; }
            set { program = value; }
        }
        public SetupSettings Setup
        {
            get { return setup; }
            set { setup = value; }
        }
        public ShutterSettings Shutter
        {
            get { return shutter; }
            set { shutter = value; }
        }


        public DebugSettings Debug
        {
            get { return debug; }
            set { debug = value; }
        }


        public IntervalSettings IntervalSettings
        {
            get { return intervalSettings; }
            set { intervalSettings = value; }
        }
        public LuminanceSettings Luminance
        {
            get { return luminance; }
            set { luminance = value; }
        }


        public MasterSettings MasterSettings
        {
            get { return masterSettings; }
            set { masterSettings = value; }
        }

        public ValreNix.MX3DollySettings Mx3DollySettings
        {
            get { return mx3DollySettings; }
            set { mx3DollySettings = value; }
        }

        public ValreNix.MX3DollySettings Mx3DollySettingsSaved
        {
            get { return mx3DollySettingsSaved; }
            set { mx3DollySettingsSaved = value; }
        }

        public PanTiltSettings PanTiltSettings
        {
            get { return panTiltSettings; }
            set { panTiltSettings = value; }
        }


        public ValreNix.TB3MasterSettings TB3MasterSettings
        {
            get { return tB3MasterSettings; }
            set { tB3MasterSettings = value; }
        }

        public ValreNix.TB3MasterSettings TB3MasterSettingsSaved
        {
            get { return tB3MasterSettingsSaved; }
            set { tB3MasterSettingsSaved = value; }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// XmlSerializer also runs this constructor before it fills in stored properties, so these
        /// defaults remain for anything the file lacks.
        /// </summary>
        public Project()
        {
            
            baseName = "Untitled_Project";
            fileName = baseName + defaultProjectFileNameExtension;
            folderName = defaultFolder;
            // With the default empty folder, this gives "\Untitled_Project.gbteos".
            pathName = folderName + "\\" +string.Copy(fileName);

            changed = false;
            setup = new SetupSettings();

            capture = new CaptureSettings();
            // Keeps the capture subfolder named after the project's base name; Open and Save renew
            // this link whenever the name changes.
            capture.ProjectSubfolderName = baseName;
     
            program = new ProgramSettings();

            shutter = new ShutterSettings();
            notify = new NotifySettings();
            preview = new PreviewSettings();
            ramper = new RamperSettings();
            luminance = new LuminanceSettings();
            mx2DollySettings = new MX2DollySettings();

            // CalculateSteps reads IntervalTimeSpan from this scheduler, so it must exist before
            // any estimate is made.
            timelapseTimer = new Events.TimelapseScheduler();
            mode = ProjectMode.Edit;
            script = new Script();

            timeStarted = DateTime.Now;
            debug = new DebugSettings();
            panTiltSettings = new PanTiltSettings();
            masterSettings = new MasterSettings();

            mx3DollySettings = new ValreNix.MX3DollySettings();
            mx3DollySettingsSaved = new ValreNix.MX3DollySettings();

            tB3MasterSettings = new ValreNix.TB3MasterSettings();
            tB3MasterSettingsSaved = new ValreNix.TB3MasterSettings();

            intervalSettings = new IntervalSettings();

     
        }

 
        #endregion

        #region Public Methods


        /// <summary>
        /// Replaces any earlier callback; passing null turns debug output off.
        /// </summary>
        public void SetDebugWrite(DebugWriteCallback ckBoxShowGrid)
        {
            debugWriteCallback = ckBoxShowGrid;
        }


        public void DebugWriteLn(string e)
        {
            if (debugWriteCallback != null)
                debugWriteCallback(e);
        }
        /// <summary>
        /// Loads a project from pathToOpen and returns it; any read or parse error is rethrown to
        /// the caller, not returned as null.
        /// </summary>
        public static Project Open(string pathToOpen)
        {
            // This default project is replaced by the deserialized one on success, and it is never
            // returned when an exception occurs.
            Project openedProj =new Project();
            try
            {

                FileStream fileStream = File.OpenRead(pathToOpen);
                // The namespace must match the one Save uses, or files written by Save will not
                // deserialize.
                XmlSerializer s = new XmlSerializer(typeof(Project), nameSpace);
                Project tempProject;

                tempProject = (Project)s.Deserialize(fileStream);
                fileStream.Close();
                // Path-derived fields are not stored in the XML, so they are rebuilt from the real
                // file location after loading.
                tempProject.pathName = pathToOpen;
                
                FileInfo f = new FileInfo(pathToOpen);
                
                tempProject.fileName = f.Name ;
                tempProject.folderName = f.Directory.ToString() ;
                // Requiring index > 0 means a name starting with a dot, such as ".gbteos", keeps
                // the whole name as its base name.
                int index =tempProject.fileName.IndexOf(".");
                if (index > 0)
                    tempProject.baseName = tempProject.fileName.Substring(0, index);
                else
                    tempProject.baseName = tempProject.fileName;
                tempProject.Capture.ProjectSubfolderName = tempProject.baseName;
                
                openedProj = tempProject;

            }

            catch
            {
                throw;
            }

            return openedProj;
        }




        public static int MaxiumNumberOfConnections = 4;
        /// <summary>
        /// Filter string for file dialogs, made of description and pattern pairs separated by '|'.
        /// </summary>
        public static string projectFileNameFilter = "Project Files (*.gbteos)|*.gbteos|All files (*.*)|*.*";
        public static string defaultProjectFileNameExtension= ".gbteos";
        public static string defaultFolder ="";
        
        #endregion

        #region Private
        private static string nameSpace = "TordeVex";
        
        /// <summary>
        /// Writes the project to pathToSaveAs and returns true; failures surface as exceptions, so
        /// false is never actually returned.
        /// </summary>
        public static bool Save(Project projectToSave, string pathToSaveAs, bool newProject)
        {
            bool returnVal = false;
            bool fileOpen = false;
            FileStream fileStream = null;
            try
            {

                // File.Create truncates an existing file, so a failed serialization can leave the
                // previous contents lost.
                fileStream = File.Create(pathToSaveAs);
                fileOpen = true;

                FileInfo f = new FileInfo(pathToSaveAs);


                // For a new project the name and capture subfolder are updated before serializing,
                // so the written XML already holds the new subfolder name.
                if (newProject)
                {

                    projectToSave.fileName = f.Name;




                    int index = projectToSave.fileName.IndexOf(".");
                    if (index > 0)
                        projectToSave.baseName = projectToSave.fileName.Substring(0, index);
                    else
                        projectToSave.baseName = projectToSave.fileName;
                    projectToSave.Capture.ProjectSubfolderName = projectToSave.baseName;
                }

                XmlSerializer s = new XmlSerializer(typeof(Project), nameSpace);
                s.Serialize(fileStream, projectToSave);
                fileStream.Close();
                fileOpen = false;
                returnVal = true;
                // The path and folder are changed only after a successful write; when newProject
                // is false they keep their old values even if pathToSaveAs differs.
                if (newProject)
                {
                    projectToSave.pathName = string.Copy(pathToSaveAs);
                    
                    f = new FileInfo(pathToSaveAs);
                    projectToSave.fileName = f.Name;
                    projectToSave.folderName = f.Directory.ToString();
                }

            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // fileOpen is still true only if an exception hit between creating and closing the
                // stream, so this closes it on the error path.
                if (fileOpen == true)
                    fileStream.Close();
            }

            return returnVal;
        }


        #endregion
        #region Event Handlers
        #endregion

        /// <summary>
        /// Fills the four out values; they stay 0 and "indeterminate" if options, program or ramper
        /// is null.
        /// </summary>
        public void CalculateSteps(PellaTo.Options options, ProgramSettings currentProgram, RamperSettings currentRamper, out long numberOfPicturesAtFixedInterval, out string numberOfPicturesTxt, out long numberOfRampings, out string numberOfRampingsTxt)
        {
            numberOfPicturesAtFixedInterval = 0;
            numberOfPicturesTxt ="indeterminate";
            numberOfRampings = 0;
            numberOfRampingsTxt = "indeterminate";
            if(options != null && currentProgram != null && currentRamper !=null)
                {
                // The start and end of the run come from the program, the camera location and the
                // scheduler interval; the end is computed from this start.
                DateTime dtStart = currentProgram.NextStartTime(options.camLocationOpts.CurrentLocation, timelapseTimer.IntervalTimeSpan);
                DateTime dtEnd = currentProgram.NextEndTime(dtStart, options.camLocationOpts.CurrentLocation, timelapseTimer.IntervalTimeSpan);
                // With a step-count end condition, both the fixed-interval count and the ramping
                // count equal EndStepCount.
                if(currentProgram.EndCondition   == ProgramSettings.EndWhen.AtStep)
                {
                    numberOfPicturesAtFixedInterval = currentProgram.EndStepCount;

                    numberOfPicturesTxt = string.Format(  "{0} at fixed interval", numberOfPicturesAtFixedInterval);

                     numberOfRampings = numberOfPicturesAtFixedInterval;
                     numberOfRampingsTxt = string.Format("{0} AutoRamping", numberOfRampings ); 
                }
                else
                {
                    // Steps through the window the way ramping would, taking each interval from
                    // the sun altitude at that moment and converting seconds to milliseconds.
                    DateTime tempDateTime = dtStart;
                    while (tempDateTime < dtEnd)
                    {
                        double sunAltitude;
                        double sunAzimuth;
                        options.camLocationOpts.CurrentLocation.SunPosition(tempDateTime, out sunAzimuth, out sunAltitude);
                        double interval = currentRamper.IntervalSecondsAt(sunAltitude) * 1000;
                        tempDateTime = tempDateTime.AddMilliseconds(interval);
                        // A step that begins before dtEnd is counted even if its interval runs
                        // past it; for a 25 s window at 10 s, the steps at 0, 10 and 20 give 3.
                        numberOfRampings++;
                    }
                    numberOfRampingsTxt = string.Format("{0} AutoRamping from {1} to {2} seconds", numberOfRampings, currentRamper.DayTimelapseInterval, currentRamper.NightTimelapseInterval);
                    
                    TimeSpan offsetToEnd = dtEnd.Subtract(dtStart);
                    double offsetms = offsetToEnd.TotalMilliseconds;
                    double intervalms = timelapseTimer.IntervalTimeSpan.TotalMilliseconds;
                    // A fixed-interval count is made only for intervals over one second; otherwise
                    // the count stays 0 and the text reads "undefined".
                    if(intervalms > 1000)
                         {
                        // The count is truncated; for the same 25 s window at a 10 s interval,
                        // 25000 / 10000 gives 2 pictures.
                        numberOfPicturesAtFixedInterval = (long)(offsetms / intervalms);
                        numberOfPicturesTxt = string.Format("{0} at {1} interval", numberOfPicturesAtFixedInterval, timelapseTimer.IntervalTimeSpan);
                    }
                    else
                         {
                        numberOfPicturesTxt = "undefined";
                    }
                    
                }
            }
        }
    }
}
