/*
 * Holds one camera model's profile, kept in a form XmlSerializer can save and load: tuning
 * numbers, capability flags, an ISO correction table and five lists of PropertySpec entries that
 * describe which camera properties exist and whether they may be written. ApplyModelSettings is
 * the central step. It sets cameraType and the capability flags, chooses per-model types and
 * values, then rebuilds the five spec lists and merges them into the private allProperties list
 * that RefreshAllProperties walks. BuildCommands turns the current values of the setup and control
 * specs into Verify or SetProperty commands, and drops exposure settings that the mode-dial value
 * rules out. BuildBracketingReport inspects the image-processing custom functions in
 * cfnImageProcessing and turns fast bulb bracketing off when any of them is active. The static
 * switches AFModeIsWriteable, InitializeSaveTo and UseISOTable are shared by every instance and
 * change how all of these methods behave.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using System.Drawing;
using System.Text;
using static SOLDAFEN.EDSDK;
using TalmeVio;
using TalmeVio.Props;
using CameraControls;
using CameraControl;
using CameraSdk2;
using AutoFocusEvents;

namespace TalmeVio
{
    /// <summary>
    /// XmlSerializer round-trips public fields and public read/write properties. It leaves out
    /// private fields, static members, get-only properties and anything marked XmlIgnore. A value
    /// that must survive a save therefore needs a public field or a public setter. Properties with
    /// clamping setters reapply their clamps when a profile is loaded.
    /// </summary>
    [Serializable]
    public class CameraProfile
    {
        /// <summary>
        /// This flag is static, so it applies to every profile at once and is never written out
        /// with one. ApplyModelSettings reads it only to build the AF Mode setup spec, and the
        /// default false makes that spec read-only. Changing the flag has no effect until the next
        /// ApplyModelSettings call.
        /// </summary>
        public static bool AFModeIsWriteable = false;
        /// <summary>
        /// These constants name the bool arguments of the PropertySpec constructor calls in
        /// ApplyModelSettings. WRITEABLE is false and READONLY is true because the slot they fill
        /// takes a read-only flag. The same slot also receives driveModeReadOnly, isReadOnly and
        /// afModeReadOnly.
        /// </summary>
        private const bool WRITEABLE = false;
        private const bool READONLY = true;
        /// <summary>
        /// HASPROPDESC is used only by the Date Time status entry and the first four body entries.
        /// Every entry built with NOTSTATIC passes null as its type argument, and every entry built
        /// with ISSTATIC passes a concrete enum type.
        /// </summary>
        private const bool HASPROPDESC = true;
        private const bool NOPROPDESC = false;
        private const bool ISSTATIC = true;
        private const bool NOTSTATIC = false;
        /// <summary>
        /// Static switch read by BuildCommands. When it is true, the Save To setup entry (ID 11)
        /// becomes a command like the other selected setup entries. When it is false, Save To is
        /// skipped whatever its value.
        /// </summary>
        public static bool InitializeSaveTo = false;

        /// <summary>
        /// This is the version stamp stored with each serialized profile. The constructor and
        /// UpdateVersion copy it from the static MajorVersion and MinorVersion. XmlSerializer runs
        /// the constructor first and then assigns the stored numbers, so a loaded profile shows its
        /// saved version until RefreshAllProperties restamps it.
        /// </summary>
        public int majorVersion;
        public int minorVersion;
        public static int MajorVersion = 1;
        public static int MinorVersion = 0;
        public string description;
        public CameraStats stats = new CameraStats();
        /// <summary>
        /// This private backing field is not serialized directly. It persists through the public
        /// ImageNumber property, which XmlSerializer reads and writes. The same holds for
        /// previousFolderName through PreviousFolderName.
        /// </summary>
        private int imageNumber = 0;
        private string previousFolderName = "";
        public Point evfImageSize = new Point(0, 0);
        /// <summary>
        /// ApplyModelSettings sets this to 1.0, 1.3 or 1.6 depending on the model. A model with no
        /// branch in the second switch keeps the current value, whether that is the initial 1.0, an
        /// earlier call's choice or a value loaded from XML.
        /// </summary>
        public double cropFactor = 1.0;
        /// <summary>
        /// These are timing and retry tunables. ClampSleepSettings holds them to 50–1000 for the
        /// two sleeps and 3–100 for propertyRWMaxBusyCount. Low or high values are sometimes
        /// replaced by a default rather than moved to the nearest bound.
        /// </summary>
        public int liveViewDriveLensSleep = 300;
        public int propertyRWBusySleep = 100;
        public int propertyRWMaxBusyCount = 50;
        public int propertyRWMaxBusyCountDownload = 1;
        /// <summary>
        /// ApplyModelSettings turns block downloads on for the cameraType 1 models, with 512 K
        /// blocks. It also turns them on for EOS_5D_Mark_III, EOS_5D_Mark_IV, EOS_5DS and
        /// EOS_5DS_R, with 1024 K blocks. It never sets the flag back to false, so an earlier true
        /// value stays. ClampSleepSettings resets any block size outside 512–4096 to 1024.
        /// </summary>
        public bool downloadInBlocks = false;
        public int downloadBlockSizeInK = 1024;
        public string ftpFolder = "";
        /// <summary>
        /// XmlArrayItem declares CameraCommand as the element type of this untyped ArrayList so
        /// XmlSerializer can write and read it. CameraCommand is the same type BuildCommands
        /// appends to its caller's list. No other element type is declared for this list.
        /// </summary>
        [XmlArrayItem(typeof(CameraCommand))]
        public ArrayList lastCameraSettings = new ArrayList();
        public bool overrideDefaultSpecs = false;
        /// <summary>
        /// ApplyModelSettings sets this only in the EOS_40D branch. No branch clears it, so it
        /// stays true after a later call for another model.
        /// </summary>
        public bool correctForAEMode = false;
        public bool overrideCameraOrientation = false;
        public uint cameraOrientation = 1;
        /// <summary>
        /// Both flags must be true for two things to happen. ApplyModelSettings then builds the
        /// AEMode entry as an OptionProperty over the model's own aEMode type, and BuildCommands
        /// then sends that entry with SetProperty. Otherwise AEMode is an EnumProperty over
        /// EdsAEMode and is only verified. BuildCommands repeats the same test.
        /// </summary>
        public bool overrideModeDial = false;
        public bool canOverrideModeDial = false;
        /// <summary>
        /// hasBulbMode, canShutterButton and hasTvBulbSetting together feed CanDoBulb.
        /// ApplyModelSettings only ever sets hasBulbMode and hasTvBulbSetting to true, never to
        /// false. A loaded or earlier true value therefore survives a call for a model without bulb
        /// mode.
        /// </summary>
        public bool hasBulbMode = false;
        /// <summary>
        /// These are per-model bulb values assigned in the second switch of ApplyModelSettings. The
        /// defaults are 0.5, 0.8 (0.5 + 0.3), 0.0 and 0.032. A branch that doesn't mention one of
        /// them leaves it as it was, so the values can carry over from an earlier call.
        /// </summary>
        public double bulbMinimum = 0.5;
        public double bulbSwitch = 0.5 + 0.3;
        public double bulbCorrection = 0.0;
        public double bulbMinimumMX2 = 0.032;
        public bool hasTvBulbSetting = false;
        public bool hasModeDial = true;
        public bool useNonAFBulbMode = false;
        /// <summary>
        /// This is the lens-twist f-stop state. SavedLensTwistFStop is a public field and so is
        /// saved with the profile. rampedLensFStop and lensFStopIsRamped are private, so every new
        /// or loaded instance starts unramped. DefaultLensTwistFStop chooses between the saved and
        /// the ramped value.
        /// </summary>
        private double defaultLensTwistFStop = 0.0;
        public double SavedLensTwistFStop = 0.0;
        private double rampedLensFStop = 0.0;
        private bool lensFStopIsRamped = false;
        /// <summary>
        /// These private fields back the clamped properties below. They reach XML only through
        /// those public properties, so stored values pass through the clamps again on load. The
        /// initial 801, 200 and 2000 are already inside their ranges.
        /// </summary>
        private double bulbBracketPauseISO = 801.0;
        private int bulbBracketPauseNormal = 200;
        private int bulbBracketPauseLong = 2000;
        private bool useFastBulbBracketing = false;
        /// <summary>
        /// This is set true only in the EOS_40D branch. It changes how BuildBracketingReport reads
        /// and labels the entry with InParam 514: with it, any non-zero value counts as active;
        /// without it, any value other than 3 does.
        /// </summary>
        public bool cfn202OldVersion = false;
        /// <summary>
        /// Every branch of the first switch in ApplyModelSettings assigns this, so it never carries
        /// over between calls. A value of 1 selects EdsImageQualityLegacy and exposure-step number
        /// 6 as the defaults before the per-model switch runs.
        /// </summary>
        public uint cameraType = 2;

        /// <summary>
        /// The first switch of ApplyModelSettings sets these capability flags. Its branches only
        /// set them to true, except that canShutterButton is set false once and
        /// usesJobStatusChanged is assigned in every branch. Any other flag raised by an earlier
        /// call or by loaded XML stays raised.
        /// </summary>
        public bool isEOS1Series = false;
        public bool canBulbEnd = false;
        public bool canClickWBEvf = false;
        public bool canDoAfEvf = false;
        public bool canDriveLensEvf = false;
        public bool canEvfAFMode = false;
        public bool canFocusInfo = false;
        public bool canLensName = false;
        public bool canLensStatus = false;
        public bool canLiveView = false;
        public bool canShutterButton = false;
        public bool usesJobStatusChanged = false;
        public bool requiresLocking = false;

        /// <summary>
        /// The default is 4000×3000 until a model branch replaces it. Branches such as EOS_30D,
        /// EOS_5D and EOS_DIGITAL_REBEL_XS never assign it and keep whatever value it held before.
        /// </summary>
        public Size sensorSize = new Size(4000, 3000);



        /// <summary>
        /// This property is get-only, so XmlSerializer skips it and it is recomputed on every read.
        /// Example: on a fresh profile, ApplyModelSettings(EOS_20D) sets none of the three flags,
        /// so this returns false. After EOS_REBEL_T3, both hasTvBulbSetting and canShutterButton
        /// are set, so it returns true.
        /// </summary>
        public bool CanDoBulb
        {
            get
            {
                return hasBulbMode || canShutterButton || hasTvBulbSetting;
            }
        }

        /// <summary>
        /// Public read/write, so this property is what carries imageNumber through XML. It has no
        /// range check: negative or very large numbers are stored as given.
        /// </summary>
        public int ImageNumber
        {
            set
            {
                imageNumber = value;
            }
            get
            {
                return imageNumber;
            }
        }

        /// <summary>
        /// Starts as an empty string. Like ImageNumber, this public property is what saves and
        /// restores the private field. It accepts null without any check.
        /// </summary>
        public string PreviousFolderName
        {
            set
            {
                previousFolderName = value;
            }
            get
            {
                return previousFolderName;
            }
        }

        /// <summary>
        /// ApplyModelSettings sets this to true just before its per-model switch, and many branches
        /// then set it back to false. It ends true for models that have no branch there. It also
        /// ends true for EOS_50D, whose branch doesn't touch it.
        /// </summary>
        public bool gatherCameraInfo = false;

        /// <summary>
        /// These give the range and step of the Color Temperature spec. ApplyModelSettings resets
        /// them to 2500, 10000 and 100 at its start, so branches that don't mention them still get
        /// those values. Only the EOS_30D and EOS_5D branches raise the minimum to 2800.
        /// </summary>
        public uint minimumColorTemp = 2500;
        public uint maximumColorTemp = 10000;
        public uint incrementColorTemp = 100;

        /// <summary>
        /// Pairs a nominal ISO (IsoKey) with the value IsoToStops uses in its place (IsoActual).
        /// The public parameterless constructor and public fields let XmlSerializer rebuild entries
        /// from the ISOTable elements.
        /// </summary>
        public class IsoEntry : IComparable
        {
            public double IsoKey = 100;
            public double IsoActual = 100;
            public IsoEntry() { }
            public IsoEntry(double key, double actual) { this.IsoKey = key; this.IsoActual = actual; }
            /// <summary>
            /// Orders entries by IsoKey in ascending order, for example when ArrayList.Sort is
            /// used: a smaller key sorts first and equal keys compare as 0. A non-IsoEntry argument
            /// makes the cast throw InvalidCastException. A null argument casts fine and then
            /// throws NullReferenceException when its key is read.
            /// </summary>
            int IComparable.CompareTo(object obj)
            {
                IsoEntry other = (IsoEntry)obj;
                if (other.IsoKey > this.IsoKey) return -1;
                if (other.IsoKey == this.IsoKey) return 0;
                return 1;
            }
        }
        /// <summary>
        /// This flag is static and false by default, so IsoToStops ignores every profile's ISOTable
        /// until something sets it. Being static, it is never saved with a profile.
        /// </summary>
        public static bool UseISOTable = false;
        /// <summary>
        /// XmlArrayItem declares PropertySpec as the element type so XmlSerializer can handle these
        /// untyped lists. ApplyModelSettings replaces all five with new lists, discarding any
        /// loaded contents. statusProperties has no initializer, so it is null on a new instance
        /// until ApplyModelSettings runs or XML supplies it.
        /// </summary>
        [XmlArrayItem(typeof(TalmeVio.Props.PropertySpec))]
        public ArrayList controlProperties = new ArrayList();
        [XmlArrayItem(typeof(TalmeVio.Props.PropertySpec))]
        public ArrayList statusProperties;
        [XmlArrayItem(typeof(TalmeVio.Props.PropertySpec))]
        public ArrayList setupProperties = new ArrayList();
        [XmlArrayItem(typeof(TalmeVio.Props.PropertySpec))]
        public ArrayList bodyProperties = new ArrayList();
        [XmlArrayItem(typeof(TalmeVio.Props.PropertySpec))]
        public ArrayList otherProperties = new ArrayList();
        [XmlArrayItem(typeof(string))]
        public ArrayList imageQualities = new ArrayList();
        [XmlArrayItem(typeof(string))]
        public ArrayList driveModes = new ArrayList();
        [XmlArrayItem(typeof(string))]
        public ArrayList cfnValues = new ArrayList();

        /// <summary>
        /// This is a flattened view of the five spec lists, rebuilt at the end of
        /// ApplyModelSettings. Being private, it is never serialized. On a freshly loaded profile
        /// it is the empty initial list, so RefreshAllProperties updates no spec until
        /// ApplyModelSettings has run.
        /// </summary>
        [XmlIgnore]
        private ArrayList allProperties = new ArrayList();
        /// <summary>
        /// This is the input to BuildBracketingReport, which casts each item to
        /// CameraControl2.CameraProperty; an item of another type throws during the loop.
        /// ApplyModelSettings never adds to it, and XmlIgnore keeps it out of saved profiles.
        /// </summary>
        [XmlIgnore]
        public ArrayList cfnImageProcessing = new ArrayList();
        /// <summary>
        /// XmlElement writes each IsoEntry as a direct child element, with no wrapping element
        /// around the list. ApplyModelSettings replaces the table only for EOS_7D, EOS_5D_Mark_II
        /// and EOS_DIGITAL_REBEL_XSi. Every other model keeps what the table already held, such as
        /// loaded entries.
        /// </summary>
        [XmlElement(typeof(IsoEntry))]
        public ArrayList ISOTable = new ArrayList();

        /// <summary>
        /// Computes stops relative to ISO 100 as log2(iso) − log2(100), which equals log2(iso /
        /// 100). ISO 400 gives 2.0, ISO 100 gives 0 and ISO 50 gives −1. Per Math.Log, an input of
        /// zero yields negative infinity and a negative input yields NaN.
        /// </summary>
        public static double StopsFromIso100(double iso)
        {
            return Math.Log(iso, 2) - Math.Log(100, 2);
        }

        /// <summary>
        /// When the static UseISOTable is on, the first entry whose IsoKey equals iso exactly
        /// supplies its IsoActual in place of iso. Otherwise, or when nothing matches, iso itself
        /// is used. Example with the EOS_7D table: 1600 matches (1600, 1575) and gives log2(15.75)
        /// ≈ 3.977 instead of 4.0, while 1250.5 matches nothing and goes through unchanged. The
        /// scan is linear, so table order doesn't matter.
        /// </summary>
        public double IsoToStops(double iso)
        {
            if (UseISOTable)
            {
                foreach (IsoEntry entry in ISOTable)
                {
                    if (entry.IsoKey == iso)
                        return StopsFromIso100(entry.IsoActual);
                }
            }
            return StopsFromIso100(iso);
        }

        /// <summary>
        /// The setter clamps to 100–12800, so 50000 is stored as 12800 and 50 is stored as 100. The
        /// clamp also applies when XmlSerializer restores the value.
        /// </summary>
        public double BulbBracketPauseISO
        {
            get
            {
                return bulbBracketPauseISO;
            }
            set
            {
                bulbBracketPauseISO = Math.Max(Math.Min(value, 12800.0), 100.0);
            }
        }

        /// <summary>
        /// The setter clamps to 50–2000, so 10 becomes 50 and 3000 becomes 2000. Nothing relates
        /// this value to BulbBracketPauseLong.
        /// </summary>
        public int BulbBracketPauseNormal
        {
            get
            {
                return bulbBracketPauseNormal;
            }
            set
            {
                bulbBracketPauseNormal = Math.Max(Math.Min(value, 2000), 50);
            }
        }

        /// <summary>
        /// The setter clamps to 50–8000, so 9000 becomes 8000 and 0 becomes 50. Its range is wider
        /// than the 50–2000 range of BulbBracketPauseNormal.
        /// </summary>
        public int BulbBracketPauseLong
        {
            get
            {
                return bulbBracketPauseLong;
            }
            set
            {
                bulbBracketPauseLong = Math.Max(Math.Min(value, 8000), 50);
            }
        }

        /// <summary>
        /// A plain flag with no checks. BuildBracketingReport clears it when it finds an active
        /// image-processing custom function, but nothing in this class ever sets it to true.
        /// </summary>
        public bool UseFastBulbBracketing
        {
            get
            {
                return useFastBulbBracketing;
            }
            set
            {
                useFastBulbBracketing = value;
            }
        }
        
        /// <summary>
        /// Returns the ramped f-stop while ramping is on with a non-zero value, and
        /// SavedLensTwistFStop otherwise. Example: with Saved at 5.6, setting RampedLensFStop to 8
        /// makes this read 8, and setting it back to 0 makes it read 5.6 again. XmlIgnore means
        /// only the public SavedLensTwistFStop field carries the value through XML.
        /// </summary>
        [XmlIgnore]
        public double DefaultLensTwistFStop
        {
            get
            {
                if (lensFStopIsRamped && rampedLensFStop != 0.0)
                    return RampedLensFStop;
                return SavedLensTwistFStop;
            }
            set
            {
                // The setter writes both the private copy and the saved field, but it does not
                // touch the ramp. While a non-zero ramp is active, the getter keeps returning the
                // ramped value even after this assignment.
                defaultLensTwistFStop = value;
                SavedLensTwistFStop = value;
            }
        }

        /// <summary>
        /// Any non-zero value turns ramping on and zero turns it off, so zero doubles as "no ramp".
        /// It is XmlIgnore and backed by private fields, so ramp state is never saved.
        /// </summary>
        [XmlIgnore]
        public double RampedLensFStop
        {
            set
            {
                if (value == 0.0)
                    lensFStopIsRamped = false;
                else
                    lensFStopIsRamped = true;
                rampedLensFStop = value;
            }
            get
            {
                return rampedLensFStop;
            }
        }

        /// <summary>
        /// Stamps the current static version and an empty description. XmlSerializer calls this
        /// constructor before it assigns stored members, so a loaded profile's saved version
        /// numbers and description replace these values.
        /// </summary>
        public CameraProfile()
        {
            majorVersion = MajorVersion;
            minorVersion = MinorVersion;
            description = "";
        }

        /// <summary>
        /// Values below the lower bound jump to a default rather than to the bound itself; values
        /// above it are handled as traced here. liveViewDriveLensSleep: 20 → 100, 1500 → 1000.
        /// propertyRWBusySleep: 20 → 300, 1500 → 1000. propertyRWMaxBusyCount: 2 → 50 and 150 → 50.
        /// downloadBlockSizeInK: 256 → 1024 and 8192 → 1024. Values already inside the ranges are
        /// left as they are.
        /// </summary>
        public void ClampSleepSettings()
        {
            if (liveViewDriveLensSleep < 50)
                liveViewDriveLensSleep = 100;
            if (liveViewDriveLensSleep > 1000)
                liveViewDriveLensSleep = 1000;

            if (propertyRWBusySleep < 50)
                propertyRWBusySleep = 300;
            if (propertyRWBusySleep > 1000)
                propertyRWBusySleep = 1000;
            if (propertyRWMaxBusyCount < 3)
                propertyRWMaxBusyCount = 50;
            if (propertyRWMaxBusyCount > 100)
                propertyRWMaxBusyCount = 50;

            if (downloadBlockSizeInK < 512)
                downloadBlockSizeInK = 1024;
            if (downloadBlockSizeInK > 4096)
                downloadBlockSizeInK = 1024;
        }

        /// <summary>
        /// Configures the profile for one model in three stages. A first switch sets cameraType and
        /// the capability flags. Local defaults and a second switch then choose types, read-only
        /// choices, bulb values, crop factor and sensor size. Finally the five spec lists are
        /// rebuilt from those choices and merged into allProperties. Fields that a branch doesn't
        /// assign keep their previous values, so the result can depend on earlier calls or on
        /// loaded XML.
        /// </summary>
        public void ApplyModelSettings(CameraModel.EOSModel model)
        {
            switch (model)
            {
                // This is the cameraType 1 group: locking is required, job status changes are not
                // used, and downloads go in 512 K blocks. These models never get canLiveView here,
                // so their setup and other lists leave out the Evf entries unless the flag was
                // already true.
                case CameraModel.EOSModel.EOS_20Da:
                case CameraModel.EOSModel.EOS_20D:
                case CameraModel.EOSModel.EOS_1D_Mark_II_N:
                case CameraModel.EOSModel.EOS_1D_Mark_II:
                case CameraModel.EOSModel.EOS_1Ds_Mark_II:
                case CameraModel.EOSModel.EOS_5D:
                case CameraModel.EOSModel.EOS_Kiss_N_REBEL_XT_350D:
                    requiresLocking = true;
                    cameraType = 1;
                    usesJobStatusChanged = false;
                    downloadInBlocks = true;
                    downloadBlockSizeInK = 512;
                    break;
                // This is the largest group, and it also includes EOS_Unknown and EOS_NOT_FOUND.
                // All ten capability flags assigned here become true, so these models get every
                // live-view spec and can end bulb through canShutterButton.
                case CameraModel.EOSModel.EOS_Unknown:
                case CameraModel.EOSModel.EOS_1D_Mark_IV:
                case CameraModel.EOSModel.EOS_1D_X_Mark_II:
                case CameraModel.EOSModel.EOS_1D_X:
                case CameraModel.EOSModel.EOS_7D_Mark_II:
                case CameraModel.EOSModel.EOS_7D:
                case CameraModel.EOSModel.EOS_6D_Mark_II:
                case CameraModel.EOSModel.EOS_6D:
                case CameraModel.EOSModel.EOS_5DS_R:
                case CameraModel.EOSModel.EOS_5DS:
                case CameraModel.EOSModel.EOS_5D_Mark_III:
                case CameraModel.EOSModel.EOS_5D_Mark_II:
                case CameraModel.EOSModel.EOS_5D_Mark_IV:
                case CameraModel.EOSModel.EOS_50D:
                case CameraModel.EOSModel.EOS_60D:
                case CameraModel.EOSModel.EOS_70D:
                case CameraModel.EOSModel.EOS_77D:
                case CameraModel.EOSModel.EOS_80D:
                case CameraModel.EOSModel.EOS_REBEL_T1i:
                case CameraModel.EOSModel.EOS_REBEL_T2i:
                case CameraModel.EOSModel.EOS_REBEL_T3i:
                case CameraModel.EOSModel.EOS_REBEL_T4i:
                case CameraModel.EOSModel.EOS_REBEL_T5i:
                case CameraModel.EOSModel.EOS_REBEL_T6i:
                case CameraModel.EOSModel.EOS_REBEL_T6s:
                case CameraModel.EOSModel.EOS_REBEL_T7i:
                case CameraModel.EOSModel.EOS_REBEL_T3:
                case CameraModel.EOSModel.EOS_REBEL_T5:
                case CameraModel.EOSModel.EOS_REBEL_T6:
                case CameraModel.EOSModel.EOS_REBEL_T7:
                case CameraModel.EOSModel.EOS_REBEL_T100:
                case CameraModel.EOSModel.EOS_REBEL_SL1:
                case CameraModel.EOSModel.EOS_REBEL_SL2:
                case CameraModel.EOSModel.EOS_NOT_FOUND:
                    canShutterButton = true;
                    canDoAfEvf = true;
                    canFocusInfo = true;
                    canLensStatus = true;
                    canEvfAFMode = true;
                    canBulbEnd = true;
                    canDriveLensEvf = true;
                    canClickWBEvf = true;
                    canLiveView = true;
                    canLensName = true;
                    cameraType = 2;
                    usesJobStatusChanged = true;
                    break;
                // This model gets live view, bulb end, lens drive, click white balance and lens
                // name. It does not get canShutterButton, canDoAfEvf, canFocusInfo, canLensStatus
                // or canEvfAFMode, and usesJobStatusChanged is off.
                case CameraModel.EOSModel.EOS_DIGITAL_REBEL_XSi:
                    canBulbEnd = true;
                    canDriveLensEvf = true;
                    canClickWBEvf = true;
                    canLiveView = true;
                    canLensName = true;
                    cameraType = 2;
                    usesJobStatusChanged = false;
                    break;
                // This is the only place canShutterButton is set false. These models get the
                // live-view and lens flags but not the AF, focus-info or lens-status flags.
                case CameraModel.EOSModel.EOS_1Ds_Mark_III:
                case CameraModel.EOSModel.EOS_1D_Mark_III:
                case CameraModel.EOSModel.EOS_40D:
                case CameraModel.EOSModel.EOS_DIGITAL_REBEL_XS:
                    canShutterButton = false;
                    canBulbEnd = true;
                    canDriveLensEvf = true;
                    canClickWBEvf = true;
                    canLiveView = true;
                    canLensName = true;
                    cameraType = 2;
                    usesJobStatusChanged = true;
                    break;
                // Models with no case in this switch, such as EOS_30D and EOS_DIGITAL_REBEL_XTi,
                // land here. They get only canLensName among the capability flags, plus cameraType
                // 2. The second switch does have branches for those two models.
                default:
                    canLensName = true;
                    cameraType = 2;
                    usesJobStatusChanged = true;
                    break;
            }

            gatherCameraInfo = true;

            // These locals are the defaults the spec lists are built from. A branch of the second
            // switch overrides only what it names, so EOS_50D and any model without a branch get
            // the Basic4 AE type, the generic drive type, and read-only drive mode and image
            // quality shown as an OptionProperty over EdsImageQuality.
            ArrayList list;
            Type aEMode = typeof(EdsAEMode_Basic4);
            Type driveType = typeof(EdsDriveMode);
            bool driveModeReadOnly = true;
            Type qualityPropertyType = typeof(OptionProperty);
            Type imageQualityType = typeof(EdsImageQuality);
            bool isReadOnly, afModeReadOnly;
            // cameraType 1 switches the default quality type to EdsImageQualityLegacy. Every
            // cameraType 1 model also names its own legacy quality type in the second switch, and
            // that later assignment wins.
            if (cameraType == 1) imageQualityType = typeof(EdsImageQualityLegacy);
            isReadOnly = true;
            // AF Mode is read-only unless the static AFModeIsWriteable is set. No branch changes
            // this, so the choice is the same for every model.
            afModeReadOnly = !AFModeIsWriteable;

            // This is the property number given to the CFnExpSteps spec: 257 normally and 6 for
            // cameraType 1. Every cameraType 1 branch sets 6 again. EOS_30D, which is cameraType
            // 2, also sets 6.
            uint cFExposureLevelIncrements = 257;
            if (cameraType == 1) cFExposureLevelIncrements = 6;

            // These are the numbers of the four custom-function status specs.
            // BuildBracketingReport switches on the same four values, 513 to 516, as InParam.
            uint cFLongExpNoiseReduction = 513;
            uint cFHighISONoiseReduction = 514;
            uint cFHighlightTonePriority = 515;
            uint cFAutoLightingOptimizer = 516;

            // These switches decide which optional specs get added. Flash comp is off by default,
            // and only the EOS_Unknown/EOS_NOT_FOUND, EOS_1D_X and EOS_1D_X_Mark_II branches turn
            // it on.
            bool supportsWhiteBalanceTemperature = true;
            // The reset stops one call's limits from leaking into the next. Without it, the 2800
            // minimum set for EOS_30D would carry over to EOS_5D_Mark_III, whose branch enables
            // colour temperature without naming limits.
            minimumColorTemp = 2500;
            maximumColorTemp = 10000;
            incrementColorTemp = 100;
            bool supportsColorSpace = true;
            bool supportsBatteryQuality = true;
            bool supportsPictureStyle = true;
            bool supportsFlashComp = false;
            // Besides the locals, branches here assign profile fields: bulb values, the mode-dial
            // flags, hasBulbMode, hasTvBulbSetting, requiresLocking, isEOS1Series, hasModeDial,
            // sensorSize and ISOTable. None of these is reset beforehand, so a field a branch
            // omits keeps its prior value.
            switch (model)
            {
                // This branch restates the local defaults, also enables flash comp, and sets crop
                // 1.0 with bulb values 0.5/0.8. It leaves sensorSize and the mode-dial flags as
                // they were.
                case CameraModel.EOSModel.EOS_Unknown:
                case CameraModel.EOSModel.EOS_NOT_FOUND:
                    gatherCameraInfo = true;
                    bulbMinimum = 0.5;
                    bulbSwitch = 0.8;
                    driveType = typeof(EdsDriveMode);
                    driveModeReadOnly = true;
                    qualityPropertyType = typeof(OptionProperty);
                    imageQualityType = typeof(EdsImageQuality);
                    isReadOnly = true;
                    cFExposureLevelIncrements = 257;
                    supportsWhiteBalanceTemperature = true;
                    minimumColorTemp = 2500;
                    maximumColorTemp = 10000;
                    incrementColorTemp = 100;
                    supportsColorSpace = true;
                    supportsBatteryQuality = true;
                    supportsPictureStyle = true;
                    supportsFlashComp = true;
                    cropFactor = 1.0;
                    break;
                // Drive mode and image quality are writable here. The Basic13 AE type matters only
                // when both override flags are true, and this branch sets both to false. No
                // colour-temperature spec is built because supportsWhiteBalanceTemperature is
                // false.
                case CameraModel.EOSModel.EOS_REBEL_T5:
                    gatherCameraInfo = true;
                    driveModeReadOnly = false;
                    isReadOnly = false;
                    bulbMinimum = 0.1;
                    bulbSwitch = 0.4;
                    overrideModeDial = false;
                    canOverrideModeDial = false;
                    aEMode = typeof(EdsAEMode_Basic13);
                    driveType = typeof(EdsDriveMode_T1i);
                    qualityPropertyType = typeof(EnumProperty);
                    imageQualityType = typeof(EdsImageQuality);
                    cFExposureLevelIncrements = 257;
                    supportsWhiteBalanceTemperature = false;
                    supportsColorSpace = true;
                    supportsBatteryQuality = true;
                    supportsPictureStyle = true;
                    supportsFlashComp = false;
                    cropFactor = 1.6;
                    sensorSize = new Size(5184, 3456);
                    hasTvBulbSetting = true;
                    requiresLocking = true;
                    break;
                // This branch does not assign aEMode or the mode-dial override flags, so the
                // AEMode spec depends on whatever those flags already hold. The EOS_80D branch
                // sets the same values. EOS_77D differs only in keeping drive mode and image
                // quality read-only.
                case CameraModel.EOSModel.EOS_70D:
                    gatherCameraInfo = true;
                    driveModeReadOnly = false;
                    isReadOnly = false;
                    bulbMinimum = 0.1;
                    bulbSwitch = 0.3;
                    hasBulbMode = true;
                    driveType = typeof(EdsDriveMode_70D);
                    qualityPropertyType = typeof(EnumProperty);
                    imageQualityType = typeof(EdsImageQuality);
                    cFExposureLevelIncrements = 257;
                    supportsWhiteBalanceTemperature = true;
                    minimumColorTemp = 2500;
                    maximumColorTemp = 10000;
                    incrementColorTemp = 100;
                    supportsColorSpace = true;
                    supportsBatteryQuality = true;
                    supportsPictureStyle = true;
                    supportsFlashComp = false;
                    cropFactor = 1.6;
                    sensorSize = new Size(5472, 3648);
                    break;
                case CameraModel.EOSModel.EOS_77D:
                    gatherCameraInfo = true;
                    driveModeReadOnly = true;
                    isReadOnly = true;
                    bulbMinimum = 0.1;
                    bulbSwitch = 0.3;
                    hasBulbMode = true;
                    driveType = typeof(EdsDriveMode_70D);
                    qualityPropertyType = typeof(EnumProperty);
                    imageQualityType = typeof(EdsImageQuality);
                    cFExposureLevelIncrements = 257;
                    supportsWhiteBalanceTemperature = true;
                    minimumColorTemp = 2500;
                    maximumColorTemp = 10000;
                    incrementColorTemp = 100;
                    supportsColorSpace = true;
                    supportsBatteryQuality = true;
                    supportsPictureStyle = true;
                    supportsFlashComp = false;
                    cropFactor = 1.6;
                    sensorSize = new Size(5472, 3648);
                    break;
                case CameraModel.EOSModel.EOS_80D:
                    gatherCameraInfo = true;
                    driveModeReadOnly = false;
                    isReadOnly = false;
                    bulbMinimum = 0.1;
                    bulbSwitch = 0.3;
                    hasBulbMode = true;
                    driveType = typeof(EdsDriveMode_70D);
                    qualityPropertyType = typeof(EnumProperty);
                    imageQualityType = typeof(EdsImageQuality);
                    cFExposureLevelIncrements = 257;
                    supportsWhiteBalanceTemperature = true;
                    minimumColorTemp = 2500;
                    maximumColorTemp = 10000;
                    incrementColorTemp = 100;
                    supportsColorSpace = true;
                    supportsBatteryQuality = true;
                    supportsPictureStyle = true;
                    supportsFlashComp = false;
                    cropFactor = 1.6;
                    sensorSize = new Size(5472, 3648);
                    break;
                // This sets the same values as EOS_REBEL_T5 except that the AE type is Basic17.
                case CameraModel.EOSModel.EOS_REBEL_T6:
                    gatherCameraInfo = true;
                    driveModeReadOnly = false;
                    isReadOnly = false;
                    bulbMinimum = 0.1;
                    bulbSwitch = 0.4;
                    overrideModeDial = false;
                    canOverrideModeDial = false;
                    aEMode = typeof(EdsAEMode_Basic17);
                    driveType = typeof(EdsDriveMode_T1i);
                    qualityPropertyType = typeof(EnumProperty);
                    imageQualityType = typeof(EdsImageQuality);
                    cFExposureLevelIncrements = 257;
                    supportsWhiteBalanceTemperature = false;
                    supportsColorSpace = true;
                    supportsBatteryQuality = true;
                    supportsPictureStyle = true;
                    supportsFlashComp = false;
                    cropFactor = 1.6;
                    sensorSize = new Size(5184, 3456);
                    hasTvBulbSetting = true;
                    requiresLocking = true;
                    break;
                // These models use the SL1 drive type, writable drive and quality, and leave
                // gatherCameraInfo off. The EOS_REBEL_SL1 and EOS_REBEL_SL2 branches set the same
                // values.
                case CameraModel.EOSModel.EOS_REBEL_T6i:
                case CameraModel.EOSModel.EOS_REBEL_T6s:
                    gatherCameraInfo = false;
                    driveModeReadOnly = false;
                    isReadOnly = false;
                    bulbMinimum = 0.1;
                    bulbSwitch = 0.4;
                    overrideModeDial = false;
                    canOverrideModeDial = false;
                    aEMode = typeof(EdsAEMode_Basic17);
                    driveType = typeof(EdsDriveMode_SL1);
                    qualityPropertyType = typeof(EnumProperty);
                    imageQualityType = typeof(EdsImageQuality);
                    cFExposureLevelIncrements = 257;
                    supportsWhiteBalanceTemperature = false;
                    supportsColorSpace = true;
                    supportsBatteryQuality = true;
                    supportsPictureStyle = true;
                    supportsFlashComp = false;
                    cropFactor = 1.6;
                    sensorSize = new Size(5184, 3456);
                    hasTvBulbSetting = true;
                    requiresLocking = true;
                    break;
                // Drive mode and image quality stay read-only, and gatherCameraInfo is on.
                // EOS_REBEL_T100 and EOS_REBEL_T7i are set identically. EOS_REBEL_T5i differs only
                // in using the T1i drive type.
                case CameraModel.EOSModel.EOS_REBEL_T7:
                    gatherCameraInfo = true;
                    driveModeReadOnly = true;
                    isReadOnly = true;
                    bulbMinimum = 0.1;
                    bulbSwitch = 0.4;
                    overrideModeDial = false;
                    canOverrideModeDial = false;
                    aEMode = typeof(EdsAEMode_Basic17);
                    driveType = typeof(EdsDriveMode_SL1);
                    qualityPropertyType = typeof(EnumProperty);
                    imageQualityType = typeof(EdsImageQuality);
                    cFExposureLevelIncrements = 257;
                    supportsWhiteBalanceTemperature = false;
                    supportsColorSpace = true;
                    supportsBatteryQuality = true;
                    supportsPictureStyle = true;
                    supportsFlashComp = false;
                    cropFactor = 1.6;
                    sensorSize = new Size(5184, 3456);
                    hasTvBulbSetting = true;
                    requiresLocking = true;
                    break;
                case CameraModel.EOSModel.EOS_REBEL_T100:
                    gatherCameraInfo = true;
                    driveModeReadOnly = true;
                    isReadOnly = true;
                    bulbMinimum = 0.1;
                    bulbSwitch = 0.4;
                    overrideModeDial = false;
                    canOverrideModeDial = false;
                    aEMode = typeof(EdsAEMode_Basic17);
                    driveType = typeof(EdsDriveMode_SL1);
                    qualityPropertyType = typeof(EnumProperty);
                    imageQualityType = typeof(EdsImageQuality);
                    cFExposureLevelIncrements = 257;
                    supportsWhiteBalanceTemperature = false;
                    supportsColorSpace = true;
                    supportsBatteryQuality = true;
                    supportsPictureStyle = true;
                    supportsFlashComp = false;
                    cropFactor = 1.6;
                    sensorSize = new Size(5184, 3456);
                    hasTvBulbSetting = true;
                    requiresLocking = true;
                    break;
                case CameraModel.EOSModel.EOS_REBEL_T7i:
                    gatherCameraInfo = true;
                    driveModeReadOnly = true;
                    isReadOnly = true;
                    bulbMinimum = 0.1;
                    bulbSwitch = 0.4;
                    overrideModeDial = false;
                    canOverrideModeDial = false;
                    aEMode = typeof(EdsAEMode_Basic17);
                    driveType = typeof(EdsDriveMode_SL1);
                    qualityPropertyType = typeof(EnumProperty);
                    imageQualityType = typeof(EdsImageQuality);
                    cFExposureLevelIncrements = 257;
                    supportsWhiteBalanceTemperature = false;
                    supportsColorSpace = true;
                    supportsBatteryQuality = true;
                    supportsPictureStyle = true;
                    supportsFlashComp = false;
                    cropFactor = 1.6;
                    sensorSize = new Size(5184, 3456);
                    hasTvBulbSetting = true;
                    requiresLocking = true;
                    break;
                // This model uses the T1i drive type with read-only drive and quality. Otherwise
                // it matches the EOS_REBEL_T7 branch.
                case CameraModel.EOSModel.EOS_REBEL_T5i:
                    gatherCameraInfo = true;
                    driveModeReadOnly = true;
                    isReadOnly = true;
                    bulbMinimum = 0.1;
                    bulbSwitch = 0.4;
                    overrideModeDial = false;
                    canOverrideModeDial = false;
                    aEMode = typeof(EdsAEMode_Basic17);
                    driveType = typeof(EdsDriveMode_T1i);
                    qualityPropertyType = typeof(EnumProperty);
                    imageQualityType = typeof(EdsImageQuality);
                    cFExposureLevelIncrements = 257;
                    supportsWhiteBalanceTemperature = false;
                    supportsColorSpace = true;
                    supportsBatteryQuality = true;
                    supportsPictureStyle = true;
                    supportsFlashComp = false;
                    cropFactor = 1.6;
                    sensorSize = new Size(5184, 3456);
                    hasTvBulbSetting = true;
                    requiresLocking = true;
                    break;
                // This model uses writable SL1 drive and quality with gatherCameraInfo off. It is
                // the same as the EOS_REBEL_T6i/T6s branch.
                case CameraModel.EOSModel.EOS_REBEL_SL1:
                    gatherCameraInfo = false;
                    driveModeReadOnly = false;
                    isReadOnly = false;
                    bulbMinimum = 0.1;
                    bulbSwitch = 0.4;
                    overrideModeDial = false;
                    canOverrideModeDial = false;
                    aEMode = typeof(EdsAEMode_Basic17);
                    driveType = typeof(EdsDriveMode_SL1);
                    qualityPropertyType = typeof(EnumProperty);
                    imageQualityType = typeof(EdsImageQuality);
                    cFExposureLevelIncrements = 257;
                    supportsWhiteBalanceTemperature = false;
                    supportsColorSpace = true;
                    supportsBatteryQuality = true;
                    supportsPictureStyle = true;
                    supportsFlashComp = false;
                    cropFactor = 1.6;
                    sensorSize = new Size(5184, 3456);
                    hasTvBulbSetting = true;
                    requiresLocking = true;
                    break;
                case CameraModel.EOSModel.EOS_REBEL_SL2:
                    gatherCameraInfo = false;
                    driveModeReadOnly = false;
                    isReadOnly = false;
                    bulbMinimum = 0.1;
                    bulbSwitch = 0.4;
                    overrideModeDial = false;
                    canOverrideModeDial = false;
                    aEMode = typeof(EdsAEMode_Basic17);
                    driveType = typeof(EdsDriveMode_SL1);
                    qualityPropertyType = typeof(EnumProperty);
                    imageQualityType = typeof(EdsImageQuality);
                    cFExposureLevelIncrements = 257;
                    supportsWhiteBalanceTemperature = false;
                    supportsColorSpace = true;
                    supportsBatteryQuality = true;
                    supportsPictureStyle = true;
                    supportsFlashComp = false;
                    cropFactor = 1.6;
                    sensorSize = new Size(5184, 3456);
                    hasTvBulbSetting = true;
                    requiresLocking = true;
                    break;
                // Full-frame crop of 1.0, the Basic7 AE type, the 6D drive type and bulb values
                // 0.1/0.5. EOS_6D_Mark_II below matches it except for read-only drive and quality
                // and gatherCameraInfo on.
                case CameraModel.EOSModel.EOS_6D:
                    gatherCameraInfo = false;
                    driveModeReadOnly = false;
                    isReadOnly = false;
                    overrideModeDial = false;
                    canOverrideModeDial = false;
                    bulbMinimum = 0.1;
                    bulbSwitch = 0.5;
                    aEMode = typeof(EdsAEMode_Basic7);
                    hasBulbMode = true;
                    driveType = typeof(EdsDriveMode_6D);
                    qualityPropertyType = typeof(EnumProperty);
                    imageQualityType = typeof(EdsImageQuality);
                    cFExposureLevelIncrements = 257;
                    supportsWhiteBalanceTemperature = true;
                    minimumColorTemp = 2500;
                    maximumColorTemp = 10000;
                    incrementColorTemp = 100;
                    supportsColorSpace = true;
                    supportsBatteryQuality = true;
                    supportsPictureStyle = true;
                    supportsFlashComp = false;
                    cropFactor = 1.0;
                    sensorSize = new Size(5472, 3648);
                    break;
                case CameraModel.EOSModel.EOS_6D_Mark_II:
                    gatherCameraInfo = true;
                    driveModeReadOnly = true;
                    isReadOnly = true;
                    overrideModeDial = false;
                    canOverrideModeDial = false;
                    bulbMinimum = 0.1;
                    bulbSwitch = 0.5;
                    aEMode = typeof(EdsAEMode_Basic7);
                    hasBulbMode = true;
                    driveType = typeof(EdsDriveMode_6D);
                    qualityPropertyType = typeof(EnumProperty);
                    imageQualityType = typeof(EdsImageQuality);
                    cFExposureLevelIncrements = 257;
                    supportsWhiteBalanceTemperature = true;
                    minimumColorTemp = 2500;
                    maximumColorTemp = 10000;
                    incrementColorTemp = 100;
                    supportsColorSpace = true;
                    supportsBatteryQuality = true;
                    supportsPictureStyle = true;
                    supportsFlashComp = false;
                    cropFactor = 1.0;
                    sensorSize = new Size(5472, 3648);
                    break;
                // This branch turns both mode-dial override flags on, so AEMode is built as an
                // OptionProperty over Basic17 and BuildCommands sends it with SetProperty. It also
                // clears hasModeDial, enables flash comp and wraps EdsImageQuality1Dx in an
                // OptionProperty. EOS_1D_X below differs only in its Basic7 drive type.
                case CameraModel.EOSModel.EOS_1D_X_Mark_II:
                    gatherCameraInfo = false;
                    driveModeReadOnly = false;
                    isReadOnly = false;
                    bulbMinimum = 0.2;
                    bulbSwitch = 0.6;
                    hasModeDial = false;
                    overrideModeDial = true;
                    canOverrideModeDial = true;
                    aEMode = typeof(EdsAEMode_Basic17);
                    hasBulbMode = true;
                    driveType = typeof(EdsDriveMode_Basic8);
                    qualityPropertyType = typeof(OptionProperty);
                    imageQualityType = typeof(EdsImageQuality1Dx);
                    cFExposureLevelIncrements = 257;
                    supportsWhiteBalanceTemperature = true;
                    minimumColorTemp = 2500;
                    maximumColorTemp = 10000;
                    incrementColorTemp = 100;
                    supportsColorSpace = true;
                    supportsBatteryQuality = true;
                    supportsPictureStyle = true;
                    supportsFlashComp = true;
                    cropFactor = 1.0;
                    sensorSize = new Size(5184, 3456);
                    break;
                case CameraModel.EOSModel.EOS_1D_X:
                    gatherCameraInfo = false;
                    driveModeReadOnly = false;
                    isReadOnly = false;
                    bulbMinimum = 0.2;
                    bulbSwitch = 0.6;
                    hasModeDial = false;
                    overrideModeDial = true;
                    canOverrideModeDial = true;
                    aEMode = typeof(EdsAEMode_Basic17);
                    hasBulbMode = true;
                    driveType = typeof(EdsDriveMode_Basic7);
                    qualityPropertyType = typeof(OptionProperty);
                    imageQualityType = typeof(EdsImageQuality1Dx);
                    cFExposureLevelIncrements = 257;
                    supportsWhiteBalanceTemperature = true;
                    minimumColorTemp = 2500;
                    maximumColorTemp = 10000;
                    incrementColorTemp = 100;
                    supportsColorSpace = true;
                    supportsBatteryQuality = true;
                    supportsPictureStyle = true;
                    supportsFlashComp = true;
                    cropFactor = 1.0;
                    sensorSize = new Size(5184, 3456);
                    break;
                // Writable drive and quality, the T1i drive type, Basic17, locking required and
                // bulb values 0.1/0.4. Unlike EOS_REBEL_T3i, it leaves bulbMinimumMX2 untouched.
                case CameraModel.EOSModel.EOS_REBEL_T4i:
                    gatherCameraInfo = false;
                    bulbMinimum = 0.1;
                    bulbSwitch = 0.4;
                    overrideModeDial = false;
                    canOverrideModeDial = false;
                    aEMode = typeof(EdsAEMode_Basic17);
                    driveType = typeof(EdsDriveMode_T1i);
                    driveModeReadOnly = false;
                    qualityPropertyType = typeof(EnumProperty);
                    imageQualityType = typeof(EdsImageQuality);
                    isReadOnly = false;
                    cFExposureLevelIncrements = 257;
                    supportsWhiteBalanceTemperature = false;
                    supportsColorSpace = true;
                    supportsBatteryQuality = true;
                    supportsPictureStyle = true;
                    supportsFlashComp = false;
                    cropFactor = 1.6;
                    sensorSize = new Size(5184, 3456);
                    hasTvBulbSetting = true;
                    requiresLocking = true;
                    break;
                // This branch turns on 1024 K block downloads and sets bulbMinimumMX2 to 0.042 and
                // bulbCorrection to 0.016. It enables colour temperature without naming limits, so
                // it gets the 2500–10000 step 100 reset made at the top of the method.
                case CameraModel.EOSModel.EOS_5D_Mark_III:
                    downloadInBlocks = true;
                    downloadBlockSizeInK = 1024;

                    gatherCameraInfo = false;
                    bulbMinimum = 0.1;
                    bulbMinimumMX2 = 0.042;
                    bulbSwitch = 0.3;
                    bulbCorrection = 0.016;
                    overrideModeDial = false;
                    canOverrideModeDial = false;
                    aEMode = typeof(EdsAEMode_Basic7);
                    hasBulbMode = true;
                    driveType = typeof(EdsDriveMode_Basic4);
                    driveModeReadOnly = false;
                    qualityPropertyType = typeof(EnumProperty);
                    imageQualityType = typeof(EdsImageQuality);
                    isReadOnly = false;
                    cFExposureLevelIncrements = 257;
                    supportsWhiteBalanceTemperature = true;
                    supportsColorSpace = true;
                    supportsBatteryQuality = true;
                    supportsPictureStyle = true;
                    supportsFlashComp = false;
                    cropFactor = 1.0;
                    sensorSize = new Size(5472, 3648);
                    break;
                // Like EOS_5D_Mark_III, but with the 70D drive type and gatherCameraInfo on. The
                // EOS_5DS and EOS_5DS_R branch below shares these values but uses bulbSwitch 0.5
                // and leaves gatherCameraInfo off.
                case CameraModel.EOSModel.EOS_5D_Mark_IV:
                    gatherCameraInfo = true;
                    driveModeReadOnly = false;
                    isReadOnly = false;
                    downloadInBlocks = true;
                    downloadBlockSizeInK = 1024;
                    bulbMinimum = 0.1;
                    bulbMinimumMX2 = 0.042;
                    bulbSwitch = 0.3;
                    bulbCorrection = 0.016;
                    overrideModeDial = false;
                    canOverrideModeDial = false;
                    aEMode = typeof(EdsAEMode_Basic7);
                    hasBulbMode = true;
                    driveType = typeof(EdsDriveMode_70D);
                    qualityPropertyType = typeof(EnumProperty);
                    imageQualityType = typeof(EdsImageQuality);
                    cFExposureLevelIncrements = 257;
                    supportsWhiteBalanceTemperature = true;
                    supportsColorSpace = true;
                    supportsBatteryQuality = true;
                    supportsPictureStyle = true;
                    supportsFlashComp = false;
                    cropFactor = 1.0;
                    sensorSize = new Size(5472, 3648);
                    break;
                case CameraModel.EOSModel.EOS_5DS_R:
                case CameraModel.EOSModel.EOS_5DS:
                    gatherCameraInfo = false;
                    driveModeReadOnly = false;
                    isReadOnly = false;
                    downloadInBlocks = true;
                    downloadBlockSizeInK = 1024;
                    bulbMinimum = 0.1;
                    bulbMinimumMX2 = 0.042;
                    bulbSwitch = 0.5;
                    bulbCorrection = 0.016;
                    overrideModeDial = false;
                    canOverrideModeDial = false;
                    aEMode = typeof(EdsAEMode_Basic7);
                    hasBulbMode = true;
                    driveType = typeof(EdsDriveMode_70D);
                    qualityPropertyType = typeof(EnumProperty);
                    imageQualityType = typeof(EdsImageQuality);
                    cFExposureLevelIncrements = 257;
                    supportsWhiteBalanceTemperature = true;
                    supportsColorSpace = true;
                    supportsBatteryQuality = true;
                    supportsPictureStyle = true;
                    supportsFlashComp = false;
                    cropFactor = 1.0;
                    sensorSize = new Size(5472, 3648);
                    break;
                // This branch makes no aEMode or override assignments. It uses the 60D drive type,
                // makes bulb mode available, sets bulb values 0.1/0.3 and crop 1.6.
                case CameraModel.EOSModel.EOS_60D:
                    gatherCameraInfo = false;
                    bulbMinimum = 0.1;
                    bulbSwitch = 0.3;
                    hasBulbMode = true;
                    driveType = typeof(EdsDriveMode_60D);
                    driveModeReadOnly = false;
                    qualityPropertyType = typeof(EnumProperty);
                    imageQualityType = typeof(EdsImageQuality);
                    isReadOnly = false;
                    cFExposureLevelIncrements = 257;
                    supportsWhiteBalanceTemperature = true;
                    minimumColorTemp = 2500;
                    maximumColorTemp = 10000;
                    incrementColorTemp = 100;
                    supportsColorSpace = true;
                    supportsBatteryQuality = true;
                    supportsPictureStyle = true;
                    supportsFlashComp = false;
                    cropFactor = 1.6;
                    sensorSize = new Size(5184, 3456);
                    break;
                // This branch assigns no AE, drive or quality types, so it keeps the local
                // defaults: generic drive mode and an OptionProperty quality, both read-only. It
                // sets bulb values 0.2/0.5 and a 4272×2848 sensor.
                case CameraModel.EOSModel.EOS_REBEL_T3:
                    gatherCameraInfo = false;
                    bulbMinimum = 0.2;
                    bulbSwitch = 0.5;
                    overrideModeDial = false;
                    canOverrideModeDial = false;
                    cFExposureLevelIncrements = 257;
                    supportsWhiteBalanceTemperature = false;
                    supportsColorSpace = true;
                    supportsBatteryQuality = true;
                    supportsPictureStyle = true;
                    supportsFlashComp = false;
                    cropFactor = 1.6;
                    sensorSize = new Size(4272, 2848);
                    hasTvBulbSetting = true;
                    requiresLocking = true;
                    break;
                // Bulb values are 0.1/0.2 with bulbMinimumMX2 0.035, and the AE type is Basic14.
                // Drive and quality are writable, and locking is required.
                case CameraModel.EOSModel.EOS_REBEL_T3i:
                    gatherCameraInfo = false;
                    bulbMinimum = 0.1;
                    bulbMinimumMX2 = 0.035;
                    bulbSwitch = 0.2;
                    overrideModeDial = false;
                    canOverrideModeDial = false;
                    aEMode = typeof(EdsAEMode_Basic14);
                    driveType = typeof(EdsDriveMode_T1i);
                    driveModeReadOnly = false;
                    qualityPropertyType = typeof(EnumProperty);
                    imageQualityType = typeof(EdsImageQuality);
                    isReadOnly = false;
                    cFExposureLevelIncrements = 257;
                    supportsWhiteBalanceTemperature = false;
                    supportsColorSpace = true;
                    supportsBatteryQuality = true;
                    supportsPictureStyle = true;
                    supportsFlashComp = false;
                    cropFactor = 1.6;
                    sensorSize = new Size(5184, 3456);
                    hasTvBulbSetting = true;
                    requiresLocking = true;
                    break;
                // This branch turns both override flags on, so AEMode becomes an OptionProperty
                // over Basic14 and is sent with SetProperty. It sets bulb values 0.7/1.0. Unlike
                // the neighbouring Rebel branches, it does not set requiresLocking.
                case CameraModel.EOSModel.EOS_REBEL_T2i:
                    gatherCameraInfo = false;
                    bulbMinimum = 0.7;
                    bulbSwitch = 1.0;
                    overrideModeDial = true;
                    canOverrideModeDial = true;
                    aEMode = typeof(EdsAEMode_Basic14);
                    driveType = typeof(EdsDriveMode_T1i);
                    driveModeReadOnly = false;
                    qualityPropertyType = typeof(EnumProperty);
                    imageQualityType = typeof(EdsImageQuality);
                    isReadOnly = false;
                    cFExposureLevelIncrements = 257;
                    supportsWhiteBalanceTemperature = false;
                    supportsColorSpace = true;
                    supportsBatteryQuality = true;
                    supportsPictureStyle = true;
                    supportsFlashComp = false;
                    cropFactor = 1.6;
                    sensorSize = new Size(5184, 3456);
                    hasTvBulbSetting = true;
                    break;
                // This marks the model as EOS-1 series with crop 1.3 and no mode dial, and gives
                // it both bulb mode and the Tv bulb setting. Its bulbCorrection of 0.18 and
                // bulbMinimumMX2 of 0.125 are the largest values assigned in this switch.
                case CameraModel.EOSModel.EOS_1D_Mark_IV:
                    gatherCameraInfo = false;
                    bulbMinimum = 0.2;
                    bulbSwitch = 0.3;
                    bulbCorrection = 0.18;
                    bulbMinimumMX2 = 0.125;
                    overrideModeDial = true;
                    canOverrideModeDial = true;
                    aEMode = typeof(EdsAEMode_Basic5);
                    driveType = typeof(EdsDriveMode_Basic6);
                    driveModeReadOnly = false;
                    qualityPropertyType = typeof(EnumProperty);
                    imageQualityType = typeof(EdsImageQuality);
                    isReadOnly = false;
                    cFExposureLevelIncrements = 257;
                    supportsWhiteBalanceTemperature = true;
                    minimumColorTemp = 2500;
                    maximumColorTemp = 10000;
                    incrementColorTemp = 100;
                    supportsColorSpace = true;
                    supportsBatteryQuality = true;
                    supportsPictureStyle = true;
                    supportsFlashComp = false;
                    isEOS1Series = true;
                    cropFactor = 1.3;
                    sensorSize = new Size(4896, 3264);
                    hasModeDial = false;
                    hasBulbMode = true;
                    hasTvBulbSetting = true;
                    break;
                // Besides its other values, this branch replaces ISOTable with 16 entries from 100
                // to 3200. With UseISOTable on, IsoToStops(3200) uses 2825 and gives log2(28.25) ≈
                // 4.82 stops instead of 5.
                case CameraModel.EOSModel.EOS_7D:
                    gatherCameraInfo = false;
                    bulbMinimum = 0.1;
                    bulbMinimumMX2 = 0.033;
                    bulbSwitch = 0.5;
                    overrideModeDial = true;
                    canOverrideModeDial = true;
                    aEMode = typeof(EdsAEMode_Basic7);
                    hasBulbMode = true;
                    driveType = typeof(EdsDriveMode_60D);
                    driveModeReadOnly = false;
                    qualityPropertyType = typeof(EnumProperty);
                    imageQualityType = typeof(EdsImageQuality);
                    isReadOnly = false;
                    cFExposureLevelIncrements = 257;
                    supportsWhiteBalanceTemperature = true;
                    minimumColorTemp = 2500;
                    maximumColorTemp = 10000;
                    incrementColorTemp = 100;
                    supportsColorSpace = true;
                    supportsBatteryQuality = true;
                    supportsPictureStyle = true;
                    supportsFlashComp = false;
                    cropFactor = 1.6;
                    sensorSize = new Size(5184, 3456);
                    ISOTable = new ArrayList();
                    ISOTable.Add(new IsoEntry(100, 100));
                    ISOTable.Add(new IsoEntry(125, 123));
                    ISOTable.Add(new IsoEntry(160, 151));
                    ISOTable.Add(new IsoEntry(200, 189));
                    ISOTable.Add(new IsoEntry(250, 243));
                    ISOTable.Add(new IsoEntry(320, 313));
                    ISOTable.Add(new IsoEntry(400, 402));
                    ISOTable.Add(new IsoEntry(500, 500));
                    ISOTable.Add(new IsoEntry(640, 614));
                    ISOTable.Add(new IsoEntry(800, 772));
                    ISOTable.Add(new IsoEntry(1000, 997));
                    ISOTable.Add(new IsoEntry(1250, 1261));
                    ISOTable.Add(new IsoEntry(1600, 1575));
                    ISOTable.Add(new IsoEntry(2000, 1983));
                    ISOTable.Add(new IsoEntry(2500, 2271));
                    ISOTable.Add(new IsoEntry(3200, 2825));
                    break;
                // Unlike EOS_7D, this model has bulbSwitch 0.8, both override flags off and the
                // 70D drive type. It keeps whatever ISOTable already held.
                case CameraModel.EOSModel.EOS_7D_Mark_II:
                    gatherCameraInfo = false;
                    bulbMinimum = 0.1;
                    bulbMinimumMX2 = 0.033;
                    bulbSwitch = 0.8;
                    overrideModeDial = false;
                    canOverrideModeDial = false;
                    aEMode = typeof(EdsAEMode_Basic7);
                    hasBulbMode = true;
                    driveType = typeof(EdsDriveMode_70D);
                    driveModeReadOnly = false;
                    qualityPropertyType = typeof(EnumProperty);
                    imageQualityType = typeof(EdsImageQuality);
                    isReadOnly = false;
                    cFExposureLevelIncrements = 257;
                    supportsWhiteBalanceTemperature = true;
                    minimumColorTemp = 2500;
                    maximumColorTemp = 10000;
                    incrementColorTemp = 100;
                    supportsColorSpace = true;
                    supportsBatteryQuality = true;
                    supportsPictureStyle = true;
                    supportsFlashComp = false;
                    cropFactor = 1.6;
                    sensorSize = new Size(5472, 3648);
                    break;
                // Bulb values are 0.5/0.8 and both override flags are on, so AEMode uses the
                // Basic14 type and is sent with SetProperty.
                case CameraModel.EOSModel.EOS_REBEL_T1i:
                    gatherCameraInfo = false;
                    bulbMinimum = 0.5;
                    bulbSwitch = 0.8;
                    overrideModeDial = true;
                    canOverrideModeDial = true;
                    aEMode = typeof(EdsAEMode_Basic14);
                    driveType = typeof(EdsDriveMode_T1i);
                    driveModeReadOnly = false;
                    qualityPropertyType = typeof(EnumProperty);
                    imageQualityType = typeof(EdsImageQuality);
                    isReadOnly = false;
                    cFExposureLevelIncrements = 257;
                    supportsWhiteBalanceTemperature = false;
                    supportsColorSpace = true;
                    supportsBatteryQuality = true;
                    supportsPictureStyle = true;
                    supportsFlashComp = false;
                    cropFactor = 1.6;
                    sensorSize = new Size(4752, 3168);
                    hasTvBulbSetting = true;
                    break;
                // Image quality is an OptionProperty over EdsImageQuality5D50D, and the model gets
                // its own 16-entry ISOTable. For example, key 1600 maps to 1538, which gives
                // log2(15.38) ≈ 3.943 stops. Key 250 maps to itself.
                case CameraModel.EOSModel.EOS_5D_Mark_II:
                    gatherCameraInfo = false;
                    bulbMinimum = 0.1;
                    bulbMinimumMX2 = 0.033;
                    bulbSwitch = 0.3;
                    overrideModeDial = true;
                    canOverrideModeDial = true;
                    aEMode = typeof(EdsAEMode_Basic7);
                    hasBulbMode = true;
                    driveType = typeof(EdsDriveMode_Basic4);
                    driveModeReadOnly = false;
                    qualityPropertyType = typeof(OptionProperty);
                    imageQualityType = typeof(EdsImageQuality5D50D);
                    isReadOnly = false;
                    cFExposureLevelIncrements = 257;
                    supportsWhiteBalanceTemperature = true;
                    supportsColorSpace = true;
                    supportsBatteryQuality = true;
                    supportsPictureStyle = true;
                    supportsFlashComp = false;
                    cropFactor = 1.0;
                    sensorSize = new Size(5616, 3744);
                    ISOTable = new ArrayList();
                    ISOTable.Add(new IsoEntry(100, 100));
                    ISOTable.Add(new IsoEntry(125, 126));
                    ISOTable.Add(new IsoEntry(160, 159));
                    ISOTable.Add(new IsoEntry(200, 198));
                    ISOTable.Add(new IsoEntry(250, 250));
                    ISOTable.Add(new IsoEntry(320, 326));
                    ISOTable.Add(new IsoEntry(400, 408));
                    ISOTable.Add(new IsoEntry(500, 514));
                    ISOTable.Add(new IsoEntry(640, 644));
                    ISOTable.Add(new IsoEntry(800, 798));
                    ISOTable.Add(new IsoEntry(1000, 1007));
                    ISOTable.Add(new IsoEntry(1250, 1238));
                    ISOTable.Add(new IsoEntry(1600, 1538));
                    ISOTable.Add(new IsoEntry(2000, 1934));
                    ISOTable.Add(new IsoEntry(2500, 2425));
                    ISOTable.Add(new IsoEntry(3200, 3075));
                    break;
                // Only crop factor and sensor size are set. Every other choice is the local
                // default or the field's earlier value, and gatherCameraInfo stays true from just
                // before the switch.
                case CameraModel.EOSModel.EOS_50D:
                    cropFactor = 1.6;
                    sensorSize = new Size(4752, 3168);
                    break;

                // This branch makes no sensorSize assignment, so the model keeps the earlier
                // value. Both override flags are on, so AEMode uses Basic12 with SetProperty.
                case CameraModel.EOSModel.EOS_DIGITAL_REBEL_XS:
                    gatherCameraInfo = false;
                    bulbMinimum = 0.1;
                    bulbSwitch = 0.4;
                    overrideModeDial = true;
                    canOverrideModeDial = true;
                    aEMode = typeof(EdsAEMode_Basic12);
                    driveType = typeof(EdsDriveMode_T1i);
                    driveModeReadOnly = false;
                    qualityPropertyType = typeof(EnumProperty);
                    imageQualityType = typeof(EdsImageQuality);
                    isReadOnly = false;
                    cFExposureLevelIncrements = 257;
                    supportsWhiteBalanceTemperature = false;
                    supportsColorSpace = true;
                    supportsBatteryQuality = true;
                    supportsPictureStyle = true;
                    supportsFlashComp = false;
                    cropFactor = 1.6;
                    hasTvBulbSetting = true;
                    break;
                // Its ISOTable maps each of 100, 200, 400, 800 and 1600 to itself, so IsoToStops
                // returns the same result as with no table. For example, 800 gives log2(8) = 3
                // either way.
                case CameraModel.EOSModel.EOS_DIGITAL_REBEL_XSi:
                    gatherCameraInfo = false;
                    bulbMinimum = 0.1;
                    bulbMinimumMX2 = 0.047;
                    bulbSwitch = 0.4;
                    overrideModeDial = true;
                    canOverrideModeDial = true;
                    aEMode = typeof(EdsAEMode_Basic12);
                    driveType = typeof(EdsDriveMode_T1i);
                    driveModeReadOnly = false;
                    qualityPropertyType = typeof(EnumProperty);
                    imageQualityType = typeof(EdsImageQuality);
                    isReadOnly = false;
                    cFExposureLevelIncrements = 257;
                    supportsWhiteBalanceTemperature = false;
                    supportsColorSpace = true;
                    supportsBatteryQuality = true;
                    supportsPictureStyle = true;
                    supportsFlashComp = false;
                    cropFactor = 1.6;
                    sensorSize = new Size(4272, 2848);
                    hasTvBulbSetting = true;
                    ISOTable = new ArrayList();
                    ISOTable.Add(new IsoEntry(100, 100));
                    ISOTable.Add(new IsoEntry(200, 200));
                    ISOTable.Add(new IsoEntry(400, 400));
                    ISOTable.Add(new IsoEntry(800, 800));
                    ISOTable.Add(new IsoEntry(1600, 1600));
                    break;
                // This has the smallest bulbMinimum in the switch, 0.05. Quality uses
                // EdsImageQuality1DsMkIII inside the default OptionProperty wrapper. No colour
                // space, battery quality or picture style specs are built.
                case CameraModel.EOSModel.EOS_1Ds_Mark_III:
                    gatherCameraInfo = false;
                    bulbMinimum = 0.05;
                    bulbSwitch = 0.4;
                    overrideModeDial = false;
                    canOverrideModeDial = false;
                    aEMode = typeof(EdsAEMode_Basic5);
                    hasBulbMode = true;
                    driveType = typeof(EdsDriveMode_Basic6);
                    driveModeReadOnly = false;
                    imageQualityType = typeof(EdsImageQuality1DsMkIII);
                    isReadOnly = false;
                    cFExposureLevelIncrements = 257;
                    supportsWhiteBalanceTemperature = true;
                    minimumColorTemp = 2500;
                    maximumColorTemp = 10000;
                    incrementColorTemp = 100;
                    supportsColorSpace = false;
                    supportsBatteryQuality = false;
                    supportsPictureStyle = false;
                    supportsFlashComp = false;
                    isEOS1Series = true;
                    cropFactor = 1.0;
                    hasModeDial = false;
                    sensorSize = new Size(5616, 3744);
                    break;
                // This is the only branch that sets correctForAEMode and cfn202OldVersion. The
                // second flag changes BuildBracketingReport for InParam 514: any non-zero value
                // counts as active, value 1 is reported as Enable, and the inactive label becomes
                // Off.
                case CameraModel.EOSModel.EOS_40D:
                    gatherCameraInfo = false;
                    bulbMinimum = 0.1;
                    bulbMinimumMX2 = 0.035;
                    bulbSwitch = 0.4;
                    overrideModeDial = true;
                    canOverrideModeDial = true;
                    aEMode = typeof(EdsAEMode_Basic12);
                    driveType = typeof(EdsDriveMode_60D);
                    driveModeReadOnly = false;
                    qualityPropertyType = typeof(EnumProperty);
                    imageQualityType = typeof(EdsImageQuality);
                    isReadOnly = false;
                    cFExposureLevelIncrements = 257;
                    supportsWhiteBalanceTemperature = true;
                    minimumColorTemp = 2500;
                    maximumColorTemp = 10000;
                    incrementColorTemp = 100;
                    supportsColorSpace = true;
                    supportsBatteryQuality = true;
                    supportsPictureStyle = true;
                    supportsFlashComp = false;
                    cropFactor = 1.6;
                    correctForAEMode = true;
                    sensorSize = new Size(3888, 2592);
                    hasTvBulbSetting = true;
                    cfn202OldVersion = true;
                    break;
                // Bulb values and aEMode are left untouched. The model is marked EOS-1 series with
                // crop 1.3 and no mode dial.
                case CameraModel.EOSModel.EOS_1D_Mark_III:
                    gatherCameraInfo = false;
                    driveType = typeof(EdsDriveMode_Basic6);
                    driveModeReadOnly = false;
                    qualityPropertyType = typeof(EnumProperty);
                    imageQualityType = typeof(EdsImageQuality);
                    isReadOnly = false;
                    cFExposureLevelIncrements = 257;
                    supportsWhiteBalanceTemperature = true;
                    minimumColorTemp = 2500;
                    maximumColorTemp = 10000;
                    incrementColorTemp = 100;
                    supportsColorSpace = true;
                    supportsBatteryQuality = true;
                    supportsPictureStyle = true;
                    supportsFlashComp = false;
                    isEOS1Series = true;
                    cropFactor = 1.3;
                    sensorSize = new Size(3888, 2592);
                    hasModeDial = false;
                    break;
                // This model comes from the default branch of the first switch, with cameraType 2
                // and only canLensName among the capabilities. Here it gets the Simple3 drive type
                // and bulbMinimumMX2 0.036.
                case CameraModel.EOSModel.EOS_DIGITAL_REBEL_XTi:
                    bulbMinimumMX2 = 0.036;
                    gatherCameraInfo = false;
                    overrideModeDial = false;
                    canOverrideModeDial = false;
                    aEMode = typeof(EdsAEMode_Basic12);
                    driveType = typeof(EdsDriveMode_Simple3);
                    driveModeReadOnly = false;
                    qualityPropertyType = typeof(EnumProperty);
                    imageQualityType = typeof(EdsImageQuality);
                    isReadOnly = false;
                    cFExposureLevelIncrements = 257;
                    supportsWhiteBalanceTemperature = false;
                    supportsColorSpace = true;
                    supportsBatteryQuality = true;
                    supportsPictureStyle = true;
                    supportsFlashComp = false;
                    cropFactor = 1.6;
                    break;
                // The model is cameraType 2 from the default branch, yet it uses exposure-step
                // number 6 and a 2800 minimum colour temperature. Quality is an OptionProperty
                // over EdsImageQuality30D.
                case CameraModel.EOSModel.EOS_30D:
                    gatherCameraInfo = false;
                    overrideModeDial = true;
                    canOverrideModeDial = true;
                    aEMode = typeof(EdsAEMode_Basic12);
                    driveType = typeof(EdsDriveMode_Simple4);
                    driveModeReadOnly = false;
                    qualityPropertyType = typeof(OptionProperty);
                    imageQualityType = typeof(EdsImageQuality30D);
                    isReadOnly = false;
                    cFExposureLevelIncrements = 6;
                    supportsWhiteBalanceTemperature = true;
                    minimumColorTemp = 2800;
                    maximumColorTemp = 10000;
                    incrementColorTemp = 100;
                    supportsColorSpace = true;
                    supportsBatteryQuality = true;
                    supportsPictureStyle = true;
                    supportsFlashComp = false;
                    cropFactor = 1.6;
                    break;
                // This is cameraType 1. Drive mode stays read-only from the local default, and no
                // colour space, battery quality or picture style specs are built. The
                // EOS_1D_Mark_II branch below sets the same values.
                case CameraModel.EOSModel.EOS_1D_Mark_II_N:
                    gatherCameraInfo = false;
                    driveType = typeof(EdsDriveMode);
                    qualityPropertyType = typeof(OptionProperty);
                    imageQualityType = typeof(EdsImageQualityLegacy1DMkII);
                    isReadOnly = false;
                    cFExposureLevelIncrements = 6;
                    supportsWhiteBalanceTemperature = true;
                    minimumColorTemp = 2500;
                    maximumColorTemp = 10000;
                    incrementColorTemp = 100;
                    supportsColorSpace = false;
                    supportsBatteryQuality = false;
                    supportsPictureStyle = false;
                    supportsFlashComp = false;
                    isEOS1Series = true;
                    cropFactor = 1.3;
                    hasModeDial = false;
                    break;
                // This is the only cameraType 1 model given bulb mode. Picture style is supported
                // while colour space and battery quality are not, and bulbMinimumMX2 is 0.067.
                case CameraModel.EOSModel.EOS_5D:
                    gatherCameraInfo = false;
                    hasBulbMode = true;
                    bulbMinimumMX2 = 0.067;
                    driveType = typeof(EdsDriveMode_Simple3);
                    imageQualityType = typeof(EdsImageQualityLegacy5D);
                    isReadOnly = false;
                    cFExposureLevelIncrements = 6;
                    supportsWhiteBalanceTemperature = true;
                    minimumColorTemp = 2800;
                    maximumColorTemp = 10000;
                    incrementColorTemp = 100;
                    supportsColorSpace = false;
                    supportsBatteryQuality = false;
                    supportsPictureStyle = true;
                    supportsFlashComp = false;
                    cropFactor = 1.0;
                    break;
                // Every optional feature is turned off, so no colour temperature, colour space,
                // picture style or battery quality specs are built.
                case CameraModel.EOSModel.EOS_Kiss_N_REBEL_XT_350D:
                    gatherCameraInfo = false;
                    driveType = typeof(EdsDriveMode_Simple3);
                    qualityPropertyType = typeof(OptionProperty);
                    imageQualityType = typeof(EdsImageQualityLegacy350D);
                    isReadOnly = false;
                    cFExposureLevelIncrements = 6;
                    supportsWhiteBalanceTemperature = false;
                    supportsColorSpace = false;
                    supportsBatteryQuality = false;
                    supportsPictureStyle = false;
                    supportsFlashComp = false;
                    cropFactor = 1.6;
                    break;
                // This branch uses the EdsDriveMode_1DMKII type, explicitly read-only, with crop
                // 1.0. Its quality wrapper stays at the default OptionProperty.
                case CameraModel.EOSModel.EOS_1Ds_Mark_II:
                    gatherCameraInfo = false;
                    driveType = typeof(EdsDriveMode_1DMKII);
                    driveModeReadOnly = true;
                    imageQualityType = typeof(EdsImageQualityLegacy1DMkII);
                    isReadOnly = false;
                    cFExposureLevelIncrements = 6;
                    supportsWhiteBalanceTemperature = true;
                    minimumColorTemp = 2500;
                    maximumColorTemp = 10000;
                    incrementColorTemp = 100;
                    supportsColorSpace = false;
                    supportsBatteryQuality = false;
                    supportsPictureStyle = false;
                    supportsFlashComp = false;
                    isEOS1Series = true;
                    cropFactor = 1.0;
                    hasModeDial = false;
                    break;
                case CameraModel.EOSModel.EOS_1D_Mark_II:
                    gatherCameraInfo = false;
                    driveType = typeof(EdsDriveMode);
                    qualityPropertyType = typeof(OptionProperty);
                    imageQualityType = typeof(EdsImageQualityLegacy1DMkII);
                    isReadOnly = false;
                    cFExposureLevelIncrements = 6;
                    supportsWhiteBalanceTemperature = true;
                    minimumColorTemp = 2500;
                    maximumColorTemp = 10000;
                    incrementColorTemp = 100;
                    supportsColorSpace = false;
                    supportsBatteryQuality = false;
                    supportsPictureStyle = false;
                    supportsFlashComp = false;
                    isEOS1Series = true;
                    cropFactor = 1.3;
                    hasModeDial = false;
                    break;
                // The EOS_20D and EOS_20Da branches are identical. Battery quality is kept, while
                // colour space and picture style are dropped.
                case CameraModel.EOSModel.EOS_20D:
                    gatherCameraInfo = false;
                    driveType = typeof(EdsDriveMode_Simple3);
                    driveModeReadOnly = false;
                    qualityPropertyType = typeof(OptionProperty);
                    imageQualityType = typeof(EdsImageQualityLegacy20D);
                    isReadOnly = false;
                    cFExposureLevelIncrements = 6;
                    supportsWhiteBalanceTemperature = true;
                    minimumColorTemp = 2500;
                    maximumColorTemp = 10000;
                    incrementColorTemp = 100;
                    supportsColorSpace = false;
                    supportsBatteryQuality = true;
                    supportsPictureStyle = false;
                    supportsFlashComp = false;
                    cropFactor = 1.6;
                    break;
                case CameraModel.EOSModel.EOS_20Da:
                    gatherCameraInfo = false;
                    driveType = typeof(EdsDriveMode_Simple3);
                    driveModeReadOnly = false;
                    qualityPropertyType = typeof(OptionProperty);
                    imageQualityType = typeof(EdsImageQualityLegacy20D);
                    isReadOnly = false;
                    cFExposureLevelIncrements = 6;
                    supportsWhiteBalanceTemperature = true;
                    minimumColorTemp = 2500;
                    maximumColorTemp = 10000;
                    incrementColorTemp = 100;
                    supportsColorSpace = false;
                    supportsBatteryQuality = true;
                    supportsPictureStyle = false;
                    supportsFlashComp = false;
                    cropFactor = 1.6;
                    break;
            }

            // The control list is rebuilt from scratch on each call. AEMode must stay the first
            // entry because BuildCommands uses it to clear the Tv, Av, ISO, exposure compensation
            // and metering gates before it reaches those entries.
            controlProperties = new ArrayList();
            list = controlProperties;
            if (canOverrideModeDial && overrideModeDial)
            {
                // This takes the same override test that BuildCommands uses to decide between
                // SetProperty and Verify for the AEMode entry. The model-specific aEMode type is
                // used only on this path.
                list.Add(new PropertySpec(typeof(OptionProperty), 1024, WRITEABLE, NOPROPDESC, ISSTATIC, aEMode, "AEMode"));
            }
            else
            {
                list.Add(new PropertySpec(typeof(EnumProperty), 1024, WRITEABLE, NOPROPDESC, ISSTATIC, typeof(EdsAEMode), "AEMode"));
            }
            list.Add(new PropertySpec(typeof(EnumProperty), 1030, WRITEABLE, NOPROPDESC, ISSTATIC, typeof(EdsTv), "Tv"));
            list.Add(new PropertySpec(typeof(EnumProperty), 1029, WRITEABLE, NOPROPDESC, ISSTATIC, typeof(EdsAv), "Av"));
            list.Add(new PropertySpec(typeof(EnumProperty), 1026, WRITEABLE, NOPROPDESC, ISSTATIC, typeof(EdsISO), "ISO"));
            list.Add(new PropertySpec(typeof(EnumProperty), 1031, WRITEABLE, NOPROPDESC, ISSTATIC, typeof(EdsExposureCompensation), "Exposure Compensation"));
            // Drive Mode is the only control entry whose read-only choice varies by model. The
            // others are fixed as writable or read-only.
            list.Add(new PropertySpec(typeof(OptionProperty), 1025, driveModeReadOnly, NOPROPDESC, ISSTATIC, driveType, "Drive Mode"));
            list.Add(new PropertySpec(typeof(EnumProperty), 1027, WRITEABLE, NOPROPDESC, ISSTATIC, typeof(EdsMeteringMode), "Metering Mode"));
            list.Add(new PropertySpec(typeof(EnumProperty), 262, WRITEABLE, NOPROPDESC, ISSTATIC, typeof(EdsWhiteBalance), "White Balance"));

            if (supportsWhiteBalanceTemperature)
            {
                // This uses the ranged overload, which takes minimum, maximum and step instead of
                // a static flag and enum type. With the default 2500 to 10000 in steps of 100, it
                // covers 76 values.
                list.Add(new PropertySpec(typeof(RangedSetting), 263, WRITEABLE, NOPROPDESC, minimumColorTemp, maximumColorTemp, incrementColorTemp, "Color Temperature"));
            }

            // Save To is added first but becomes a command only when InitializeSaveTo is set.
            // Image Quality's wrapper type, read-only flag and value type all come from the
            // choices made in the branches above.
            setupProperties = new ArrayList();
            list = setupProperties;
            list.Add(new PropertySpec(typeof(CameraControls.CameraProperty), 11, WRITEABLE, NOPROPDESC, ISSTATIC, typeof(EdsSaveTo), "Save To"));
            list.Add(new PropertySpec(qualityPropertyType, 256, isReadOnly, NOPROPDESC, ISSTATIC, imageQualityType, "Image Quality"));
            list.Add(new PropertySpec(typeof(OptionProperty), 1028, afModeReadOnly, NOPROPDESC, ISSTATIC, typeof(EdsAFMode), "AF Mode"));
            // Evf Mode appears only when canLiveView is set. The live-view entries in
            // otherProperties depend on the same flag.
            if (canLiveView)
                list.Add(new PropertySpec(typeof(OptionProperty), 1281, WRITEABLE, NOPROPDESC, ISSTATIC, typeof(EdsEvfMode), "Evf Mode"));
            if (supportsColorSpace)
                list.Add(new PropertySpec(typeof(OptionProperty), 269, WRITEABLE, NOPROPDESC, ISSTATIC, typeof(EdsColorSpace), "Color Space"));
            if (supportsPictureStyle)
                list.Add(new PropertySpec(typeof(OptionProperty), 276, WRITEABLE, NOPROPDESC, ISSTATIC, typeof(EdsPictureStyle), "Picture Style"));
            // Flash Comp, when it is present, is always read-only, and BuildCommands never selects
            // it.
            if (supportsFlashComp)
                list.Add(new PropertySpec(typeof(EnumProperty), 1032, READONLY, NOPROPDESC, ISSTATIC, typeof(EdsExposureCompensation), "Flash Comp"));
            // The property number here is the 257/6 choice made above rather than a fixed ID.
            list.Add(new PropertySpec(typeof(FixedOptionProperty), cFExposureLevelIncrements, READONLY, NOPROPDESC, ISSTATIC, typeof(EdsCFExposureLevelIncrements), "CFnExpSteps"));
            list.Add(new PropertySpec(typeof(OptionProperty), 1035, READONLY, NOPROPDESC, ISSTATIC, typeof(EdsBracket), "AE Bracket"));

            // The status list mixes live values (NOTSTATIC with a null type) and fixed-option
            // entries. The four custom-function entries are added read-only for every model.
            statusProperties = new ArrayList();
            list = statusProperties;
            list.Add(new PropertySpec(typeof(OptionProperty), 1034, READONLY, NOPROPDESC, NOTSTATIC, null, "Number of Available Shots"));
            if (supportsBatteryQuality)
                list.Add(new PropertySpec(typeof(OptionProperty), 16, READONLY, NOPROPDESC, ISSTATIC, typeof(EdsBatteryQuality), "Battery Quality"));
            list.Add(new PropertySpec(typeof(PowerSourceProperty), 8, READONLY, NOPROPDESC, NOTSTATIC, null, "Battery Level"));

            list.Add(new PropertySpec(typeof(StringProperty), 12, READONLY, NOPROPDESC, NOTSTATIC, null, "Current Storage"));
            list.Add(new PropertySpec(typeof(StringProperty), 13, READONLY, NOPROPDESC, NOTSTATIC, null, "Current Folder"));
            list.Add(new PropertySpec(typeof(OptionProperty), 1046, READONLY, NOPROPDESC, ISSTATIC, typeof(EdsYesNo), "Lens Status"));
            // Date Time is the only writable status entry and the only status entry built with
            // HASPROPDESC.
            list.Add(new PropertySpec(typeof(DateTimeProperty), 6, WRITEABLE, HASPROPDESC, NOTSTATIC, null, "Date Time"));
            list.Add(new PropertySpec(typeof(FixedOptionProperty), cFLongExpNoiseReduction, READONLY, NOPROPDESC, ISSTATIC, typeof(EdsCFLongExpNoiseReduction), "Long Exp Noise Reduction"));
            list.Add(new PropertySpec(typeof(FixedOptionProperty), cFHighISONoiseReduction, READONLY, NOPROPDESC, ISSTATIC, typeof(EdsCFHighISONoiseReduction), "High ISO Noise Reduction"));
            list.Add(new PropertySpec(typeof(FixedOptionProperty), cFHighlightTonePriority, READONLY, NOPROPDESC, ISSTATIC, typeof(EdsCFHighlightTonePriority), "Highlight Tone Priority"));
            list.Add(new PropertySpec(typeof(FixedOptionProperty), cFAutoLightingOptimizer, READONLY, NOPROPDESC, ISSTATIC, typeof(EdsCFAutoLightingOptimizer), "Auto Lighting Optimizer"));

            // Body entries are all NOTSTATIC with a null type. IDs 3 and 21 carry the same label.
            bodyProperties = new ArrayList();
            list = bodyProperties;
            list.Add(new PropertySpec(typeof(StringProperty), 2, READONLY, HASPROPDESC, NOTSTATIC, null, "Product Name"));
            list.Add(new PropertySpec(typeof(OptionProperty), 3, READONLY, HASPROPDESC, NOTSTATIC, null, "Body ID"));
            list.Add(new PropertySpec(typeof(StringProperty), 21, READONLY, HASPROPDESC, NOTSTATIC, null, "Body ID"));
            list.Add(new PropertySpec(typeof(StringProperty), 7, READONLY, HASPROPDESC, NOTSTATIC, null, "Firmware Version"));
            list.Add(new PropertySpec(typeof(StringProperty), 4, WRITEABLE, NOPROPDESC, NOTSTATIC, null, "Owner Name"));
            list.Add(new PropertySpec(typeof(StringProperty), 1048, WRITEABLE, NOPROPDESC, NOTSTATIC, null, "Artist"));
            list.Add(new PropertySpec(typeof(StringProperty), 1049, WRITEABLE, NOPROPDESC, NOTSTATIC, null, "Copyright"));

            otherProperties = new ArrayList();
            list = otherProperties;
            list.Add(new PropertySpec(typeof(StringProperty), 32, READONLY, NOPROPDESC, NOTSTATIC, null, "HD Directory Structure"));

            // These four live-view entries depend on canLiveView, the flag the first switch sets.
            if (canLiveView)
            {
                list.Add(new PropertySpec(typeof(OptionProperty), 1280, READONLY, NOPROPDESC, ISSTATIC, typeof(EdsEvfOutputDevice), "Evf Output Device"));
                list.Add(new PropertySpec(typeof(OptionProperty), 1292, WRITEABLE, NOPROPDESC, ISSTATIC, typeof(EdsEvfHistogramStatus), "Evf Histogram Status"));
                list.Add(new PropertySpec(typeof(OptionProperty), 1294, WRITEABLE, NOPROPDESC, ISSTATIC, typeof(EdsEvfAFMode), "Evf AFMode"));
                list.Add(new PropertySpec(typeof(Descriptors), 260, READONLY, NOPROPDESC, NOTSTATIC, null, "Focus Info"));
            }

            // The merged order is control, status, setup, body, then other, and
            // RefreshAllProperties updates the specs in that order. statusProperties is guaranteed
            // non-null here because it was rebuilt above.
            allProperties = new ArrayList();
            foreach (PropertySpec ps in controlProperties)
            {
                allProperties.Add(ps);
            }
            foreach (PropertySpec ps in statusProperties)
            {
                allProperties.Add(ps);
            }
            foreach (PropertySpec ps in setupProperties)
            {
                allProperties.Add(ps);
            }
            foreach (PropertySpec ps in bodyProperties)
            {
                allProperties.Add(ps);
            }
            foreach (PropertySpec ps in otherProperties)
            {
                allProperties.Add(ps);
            }
        }

        /// <summary>
        /// Appends commands to the caller's list without clearing it: setup entries first, then
        /// control entries, each as Verify or SetProperty. A value of "NA", compared
        /// case-insensitively, produces no command. Each command carries the StrValue that the
        /// spec's CurrentProperty holds at call time.
        /// </summary>
        public void BuildCommands(ArrayList commands)
        {
            // These five gates cover the exposure properties. They all start open, and the
            // mode-dial entry can only close them, never reopen them.
            bool shutter = true;
            bool aperture = true;
            bool iSOSpeed = true;
            bool exposureComp = true;
            bool metering = true;
            foreach (PropertySpec ps in setupProperties)
            {
                CameraControl2.CameraProperty p = ps.CurrentProperty;
                // Only these setup IDs become commands: 256 (Image Quality), 9, 1035 (AE Bracket),
                // 1281 (Evf Mode), 269 (Color Space) and 276 (Picture Style). ID 11 (Save To) is
                // added when InitializeSaveTo is on. AF Mode, Flash Comp and CFnExpSteps never
                // become commands.
                if ((p.ID == 256)
                    || (p.ID == 9)
                    || (p.ID == 1035)
                    || (p.ID == 1281)
                    || (p.ID == 269)
                    || (p.ID == 276)
                    || (InitializeSaveTo && (p.ID == 11)))
                {
                    if (String.Compare(p.StrValue, "NA", true) != 0)
                    {
                        // A property that is read-only or has no property description is only
                        // checked against the camera with Verify. Any other property is written
                        // with SetProperty.
                        if (p.ReadOnly || !p.HasPropDesc)
                            commands.Add(new CameraCommand(CameraCommand.Verb.Verify, p.Name, p.StrValue));
                        else
                            commands.Add(new CameraCommand(CameraCommand.Verb.SetProperty, p.Name, p.StrValue));
                    }
                }
            }
            foreach (PropertySpec ps in controlProperties)
            {
                CameraControl2.CameraProperty p = ps.CurrentProperty;
                // ID 1024 is the AEMode entry, and its IntValue closes gates. 0 closes shutter and
                // aperture, 1 closes aperture, and 2 closes shutter. 3 closes exposure
                // compensation, 4 closes shutter and exposure compensation, and any other value
                // closes all five. Example: with IntValue 2, the Tv (1030) entry produces no
                // command, while Av, ISO, exposure compensation and metering still do.
                bool modeDialProperty = (p.ID == 1024);
                if (modeDialProperty && (p.IntValue == 0))
                {
                    shutter = false;
                    aperture = false;
                }
                else if (modeDialProperty && (p.IntValue == 1))
                {
                    aperture = false;
                }
                else if (modeDialProperty && (p.IntValue == 2))
                {
                    shutter = false;
                }
                else if (modeDialProperty && (p.IntValue == 4))
                {
                    shutter = false;
                    exposureComp = false;
                }
                else if (modeDialProperty && (p.IntValue == 3))
                {
                    exposureComp = false;
                }
                // The gates close even when the AEMode value itself is "NA", because the NA check
                // runs only afterwards.
                if (modeDialProperty
                    && ((p.IntValue != 0)
                    && (p.IntValue != 1)
                    && (p.IntValue != 2)
                    && (p.IntValue != 3)
                    && (p.IntValue != 4)))
                {
                    shutter = false;
                    aperture = false;
                    iSOSpeed = false;
                    exposureComp = false;
                    metering = false;
                }
                if (String.Compare(p.StrValue, "NA", true) != 0)
                {
                    // Each gated ID is emitted only if its gate is open. AEMode (1024), Drive Mode
                    // (1025), White Balance (262) and Color Temperature (263) are never gated.
                    if (((p.ID != 1030) || shutter)
                        && ((p.ID != 1029) || aperture)
                        && ((p.ID != 1026) || iSOSpeed)
                        && ((p.ID != 1031) || exposureComp)
                        && ((p.ID != 1027) || metering))
                    {
                        // && binds tighter than ||, so the condition means: read-only, or an exact
                        // OptionProperty without a property description, or the mode-dial entry
                        // when override isn't enabled. GetType() compares the exact runtime type,
                        // so subclasses of OptionProperty don't match.
                        if (p.ReadOnly || !p.HasPropDesc && (p.GetType() == typeof(OptionProperty)) || modeDialProperty && !(canOverrideModeDial && overrideModeDial))
                            commands.Add(new CameraCommand(CameraCommand.Verb.Verify, p.Name, p.StrValue));
                        else
                            commands.Add(new CameraCommand(CameraCommand.Verb.SetProperty, p.Name, p.StrValue));
                    }
                }
            }
        }

        /// <summary>
        /// Copies the static version into the instance. It is called only from
        /// RefreshAllProperties.
        /// </summary>
        private void UpdateVersion()
        {
            majorVersion = MajorVersion;
            minorVersion = MinorVersion;
        }

        /// <summary>
        /// Restamps the version, then asks every spec in allProperties to update itself. On a
        /// profile that hasn't run ApplyModelSettings since it was constructed or loaded,
        /// allProperties is empty and only the version changes.
        /// </summary>
        public void RefreshAllProperties()
        {
            UpdateVersion();
            foreach (PropertySpec ps in allProperties)
            {
                ps.UpdateStatus();
            }
        }

        /// <summary>
        /// Makes two passes over cfnImageProcessing, skipping unsupported entries and any InParam
        /// other than 513–516. The first pass decides whether any custom function is active. The
        /// second writes one line per reportable entry into report. Returns true, and clears
        /// UseFastBulbBracketing, when any function is active. An empty list gives an empty report
        /// and false.
        /// </summary>
        public bool BuildBracketingReport(out string report)
        {
            bool af_enabled = false;
            foreach (CameraControl2.CameraProperty p in cfnImageProcessing)
            {
                if (!p.NotSupported)
                {
                    // Each InParam has its own inactive value: 0 for 513 and 515, and 3 for 516.
                    // For 514 it is 0 in the old version and 3 otherwise. Any other value marks
                    // the entry as active.
                    switch (p.InParam)
                    {
                        case 513:
                            if (p.IntValue != 0) af_enabled = true;
                            break;
                        case 514:
                            // Example: without cfn202OldVersion, a value of 0 for 514 counts as
                            // active because only 3 is inactive. With cfn202OldVersion, 0 is the
                            // inactive value.
                            if (cfn202OldVersion && (p.IntValue != 0))
                                af_enabled = true;
                            else if (!cfn202OldVersion && (p.IntValue != 3))
                                af_enabled = true;
                            break;
                        case 515:
                            if (p.IntValue != 0) af_enabled = true;
                            break;
                        case 516:
                            if (p.IntValue != 3) af_enabled = true;
                            break;
                    }
                }
            }
            StringBuilder sb = new StringBuilder();
            // The header line appears only when a function is active, so it always comes first in
            // the report.
            if (af_enabled) sb.AppendLine("Can't use Fast Bulb Bracketing");
            foreach (CameraControl2.CameraProperty p in cfnImageProcessing)
            {
                // When any function is active, only values with a label are listed. For 513, value
                // 0 prints nothing, and for 514 in the new version, value 3 prints nothing.
                // Example: 514 at 1 and everything else inactive gives the header plus
                // "<name>=Low".
                if (!p.NotSupported && af_enabled)
                {
                    switch (p.InParam)
                    {
                        case 513:
                            if (p.IntValue == 1)
                                sb.AppendLine(String.Format("{0}=Auto", p.Name));
                            else if (p.IntValue == 2)
                                sb.AppendLine(String.Format("{0}=On", p.Name));
                            break;
                        case 514:
                            if (cfn202OldVersion)
                            {
                                if (p.IntValue == 1)
                                    sb.AppendLine(String.Format("{0}=Enable", p.Name));
                            }
                            else
                            {
                                if (p.IntValue == 0)
                                    sb.AppendLine(String.Format("{0}=Standard", p.Name));
                                else if (p.IntValue == 1)
                                    sb.AppendLine(String.Format("{0}=Low", p.Name));
                                else if (p.IntValue == 2)
                                    sb.AppendLine(String.Format("{0}=Strong", p.Name));
                            }
                            break;
                        case 515:
                            if (p.IntValue == 1)
                                sb.AppendLine(String.Format("{0}=Enable", p.Name));
                            break;
                        case 516:
                            if (p.IntValue == 0)
                                sb.AppendLine(String.Format("{0}=Standard", p.Name));
                            else if (p.IntValue == 1)
                                sb.AppendLine(String.Format("{0}=Low", p.Name));
                            else if (p.IntValue == 2)
                                sb.AppendLine(String.Format("{0}=Strong", p.Name));
                            break;
                    }
                }
                else if (!p.NotSupported && !af_enabled)
                {
                    switch (p.InParam)
                    {
                        case 513:
                            sb.AppendLine(String.Format("{0}=Off", p.Name));
                            break;
                        case 514:
                            if (cfn202OldVersion)
                                sb.AppendLine(String.Format("{0}=Off", p.Name));
                            else
                                sb.AppendLine(String.Format("{0}=Disable", p.Name));
                            break;
                        case 515:
                            sb.AppendLine(String.Format("{0}=Disable", p.Name));
                            break;
                        case 516:
                            sb.AppendLine(String.Format("{0}=Disable", p.Name));
                            break;
                    }
                }
            }
            report = sb.ToString();
            // The flag is only ever cleared here, never set, so an inactive result leaves the
            // user's choice unchanged.
            if (af_enabled)
                UseFastBulbBracketing = false;
            return af_enabled;
        }
    }
}
