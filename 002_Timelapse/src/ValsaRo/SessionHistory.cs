/*
 * Keeps, for each camera, a bounded list of recent preview images for browsing and a growing log
 * of per-shot exposure records. AddImage is the entry point: GetOrAddCamera finds or creates the
 * camera's CameraHistory by case-insensitive name, the preview is appended to the display list,
 * and the ImageInfo is numbered into the camera's ImageLog. The navigation methods then move a
 * per-camera current index and image over the display list. SaveAllLogs writes each log to XML,
 * Analyze and AnalyzeISO derive calibrated aperture and ISO values from a log, and Draw plots a
 * log's recent entries. AddImage and SetNextImage take the shared locker; the other methods read
 * and change the same lists without it.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Globalization;

namespace ValsaRo
{
	public class SessionHistory
	{
		#region Public fields

			/// <summary>
			/// Returns the live field, so callers that add or remove cameras change the list this
			/// class iterates.
			/// </summary>
			public  ArrayList CameraList { get { return cameraList; } }
			/// <summary>
			/// Overwritten by AddImage with info.fileName on every call, whether or not a preview
			/// is saved.
			/// </summary>
			public  string newestFullImagePath;

			/// <summary>
			/// AddImage copies this into a camera log only while that log's FolderName is empty.
			/// The NewestPreviewFolder setter also overwrites it.
			/// </summary>
			public string ImageLogFolder 
			{
				get { return imageLogFolder; }
				set { imageLogFolder = value; }				
			}
			/// <summary>
			/// Updated only after a preview JPEG has been written successfully, so a failed save
			/// leaves the previous path.
			/// </summary>
			public  string newestPreviewImagePath;
			/// <summary>
			/// When true the saved preview is named after the camera, for example "Cam1.jpg".
			/// Otherwise every camera writes "Newest.jpg" and overwrites the last one saved.
			/// </summary>
			public  bool newestUseCameraName;

			/// <summary>
			/// When true, AddImage draws the shutter-release time in yellow at pixel (4,4) on the
			/// saved copy.
			/// </summary>
			public  bool NewestOverlayDateTime { get { return newestOverlayDateTime; } set { newestOverlayDateTime = value; } }

			/// <summary>
			/// Setting this also sets the image log folder. Set ImageLogFolder afterwards if the
			/// logs should go elsewhere.
			/// </summary>
			public string NewestPreviewFolder 
			{ 
				set 
				{
					newestPreviewFolder = value;
					imageLogFolder = newestPreviewFolder;
				} 
				get 
				{ 
					return newestPreviewFolder; 
				}
			}
			/// <summary>
			/// Used as the JPEG quality in AddImage.
			/// </summary>
			public long NewestQuality 
			{ 
				get 
				{ 
					return newestQuality; 
				} 
				set 
				{ 
					newestQuality = value;
					// Clamps to the range 10 to 100, so 5 becomes 10 and 150 becomes 100.
					newestQuality = Math.Max(10, newestQuality);
					newestQuality = Math.Min(100, newestQuality);
				} 
			}

			/// <summary>
			/// Changing this only reaches cameras already in the list. A camera added later, or a
			/// log replaced by SaveImageLog, gets a new ImageLog whose ReadOnly starts false.
			/// </summary>
			public bool ReadOnly 
			{
				get 
				{
					return readOnly;
				} 
				set 
				{
					readOnly = value;
					foreach (CameraHistory ch in CameraList) 
					{
						ch.imageLog.ReadOnly = value;
					}
				}
			}

			/// <summary>
			/// Static, so one value is shared by every SessionHistory instance.
			/// </summary>
			public static string TempImageFolder 
			{
				get 
				{
					return tempImageFolder;
				}
				set
				{
					tempImageFolder = value;
				}
			}
		#endregion

		#region Internal classes
			/// <summary>
			/// One browsable entry in a camera's display list. bmPreview is the caller's Bitmap
			/// reference itself, not a copy.
			/// </summary>
			public class CameraImage
			{
				public string name;
				public string info;
				public string fullPathName;
				public  Bitmap bmPreview;
				public TalmeVio.Histogram histogram;
				public int orientation;
				public int interleaveIndex;
				public  string timeString;

				public override string ToString()
				{
					StringBuilder sb = new StringBuilder();
					// Requires bmPreview to be non-null, since its Width and Height are read.
					sb.AppendLine(String.Format("{0}x{1} at {2}", bmPreview.Width, bmPreview.Height, fullPathName));
					return sb.ToString();
				}
			}

			/// <summary>
			/// Per-shot record written to XML by XmlSerializer: public read/write properties and
			/// public fields not marked XmlIgnore are written, and the private backing fields are
			/// not.
			/// </summary>
			[global::System.Serializable ]
			public class ImageInfo
			{
				int imageNumber;
				string imageFileName;
				
				string aeMode;
				double tvValue; 
				double avValue; 
				double isoValue; 
				double meanLuminaance;
				double tvStop;
				double avStop;
				double isoStop;
				double exposureStop;
				double ndFilter;
				double tev;
				double sceneValue;
				double sceneStop;
				double sunAngle;
				double sunExposure;
				double averageLuminance;
				double rampLuminance;
				double rampTv;
				double actualTv;
				double measuredTv;
				double measuredTvLagTime;
				string tv;
				string av;
				string iso;
				string expComp;
				string wb;
				double colorTemp;
				double expCompValue;

				TalmeVio.Position positionDesired;
				TalmeVio.Position positionActual;
				int interleaveIndex;

				/// <summary>
				/// Not written to XML directly; only its time of day travels, through the
				/// TimeShutterReleased string.
				/// </summary>
				[XmlIgnore()]public System.DateTime timeShutterReleaseSent;
				[XmlIgnore()]public System.DateTime timeDownloadCompleted;
				double maxValue;
				double maxRed;
				double maxGreen;
				double maxBlue;
				double time_released_ms;
				double capture_time_ms;
				double timelapse_interval_ms;
				double download_interval_ms;
				ulong freeMemory;

				public int ImageNumber { get { return imageNumber; } set { imageNumber = value; } }
				public string fileName { get { return this.imageFileName; } set { this.imageFileName = value; } }
				public string AEMode { get { return aeMode; } set { aeMode = value; } }
				public double TvValue { get { return tvValue; } set { tvValue = value; } }
				public double AvValue { get { return avValue; } set { avValue = value; } }
				public double ISOValue { get { return isoValue; } set { isoValue = value; } }
				public double MeanLuminance { get { return meanLuminaance; } set { meanLuminaance = value; } }
				/// <summary>
				/// Stops above 1/100 s: log2(Tv) - log2(0.01). Tv 0.02 gives 1, and Tv 1 gives
				/// about 6.64. The getter always recomputes from TvValue, so a value assigned here,
				/// for example from XML, does not change what it returns.
				/// </summary>
				public double TvStop { get { return Math.Log(TvValue, 2) - Math.Log(0.01, 2); } set { tvStop = value; } }
				/// <summary>
				/// Stops below f/16 in √2 steps: 8 - log√2(Av). f/16 gives 0 and f/8 gives 2, so
				/// wider apertures are positive.
				/// </summary>
				public double AvStop { get { return Math.Log(16, Math.Sqrt(2)) - Math.Log(AvValue, Math.Sqrt(2)); } set { avStop = value; } }
				/// <summary>
				/// Stops above ISO 100: ISO 100 gives 0 and ISO 400 gives 2.
				/// </summary>
				public double ISOStop { get { return Math.Log(ISOValue, 2) - Math.Log(100, 2); } set { isoStop = value; } }
				[XmlIgnore()]public double ExposureStop { get { return TvStop + AvStop + ISOStop; } set { exposureStop = value; } }
				/// <summary>
				/// Stored as a magnitude, so -3 and 3 both become 3.
				/// </summary>
				public double NdFilter { get { return ndFilter; } set { ndFilter = Math.Abs(value); } }
				/// <summary>
				/// Total of the three stop values minus the ND filter. Tv 1 s (6.64), f/8 (2), ISO
				/// 400 (2) with ND 3 gives 7.64.
				/// </summary>
				public double TEV { get { return TvStop + AvStop + ISOStop - Math.Abs(ndFilter); } set { tev = value; } }
				public double SunAngle { get { return sunAngle; } set { sunAngle = value; } }
				public double TvValueActual { get { return actualTv; } set { actualTv = value; } }
				public double TvValueMeasured { get { return measuredTv; } set { measuredTv = value; } }
				public double TvLagMeasured { get { return measuredTvLagTime; } set { measuredTvLagTime = value; } }
				/// <summary>
				/// Luminance normalised by exposure: MeanLuminance / 128 / 2^TEV. A luminance of
				/// 128 at TEV 0 gives 1, and the same luminance at TEV 1 gives 0.5. A luminance of
				/// 0 gives 0, which makes SceneStop negative infinity.
				/// </summary>
				public double Scene { get { return MeanLuminance / 128 / Math.Pow(2, TEV); } set { sceneValue = value; } }
				public double SceneStop { get { return Math.Log(Scene, 2); } set { sceneStop = value; } }
				public double SunExposure { get { return sunExposure; } set { sunExposure = value; } }
				public double SceneLuminance { get { return averageLuminance; } set { averageLuminance = value; } }
				public double RampLuminance { get { return rampLuminance; } set { rampLuminance = value; } }
				public double RampTv { get { return rampTv; } set { rampTv = value; } }
				public string Tv { get { return tv; } set { tv = value; } }
				public string Av { get { return av; } set { av = value; } }
				public string ISO { get { return iso; } set { iso = value; } }
				public string ExpComp { get { return expComp; } set { expComp = value; } }
				public string WB { get { return wb; } set { wb = value; } }
				public double ColorTemp { get { return colorTemp; } set { colorTemp = value; } }
				public double ExpCompValue { get { return expCompValue; } set { expCompValue = value; } }
			    [XmlIgnore()]public TalmeVio.Position PositionDesired { get { return positionDesired; } set { positionDesired = value; } }
				[XmlIgnore()]public TalmeVio.Position PositionActual { get { return positionActual; } set { positionActual = value; } }
				public int InterleaveIndex { get { return interleaveIndex; } set { interleaveIndex = value; } }
				/// <summary>
				/// Serialises only the 24-hour time of day, for example "13:45:10". The date is
				/// dropped.
				/// </summary>
				[XmlElement("TimeShutterReleased")]
				public string TimeShutterReleased { 
					get
					{
						return timeShutterReleaseSent.ToString("HH:mm:ss");
					}

					set
					{
						// The parsed TimeSpan becomes ticks (milliseconds × 10000), so the
						// restored DateTime sits on the minimum date with the same time of day.
						TimeSpan ts = TimeSpan.Parse(value);
						timeShutterReleaseSent = new DateTime((long)(ts.TotalMilliseconds * 10000));
					}
				}
				public double MaxValue { get { return maxValue; } set { maxValue = value; } }
				public double MaxRed { get { return maxRed; } set { maxRed = value; } }
				public double MaxGreen { get { return maxGreen; } set { maxGreen = value; } }
				public double MaxBlue { get { return maxBlue; } set { maxBlue = value; } }
				[XmlIgnore()]public double Time_Released_ms { get { return time_released_ms; } set { time_released_ms = value; } }
				/// <summary>
				/// The seconds form is what reaches XML, since the millisecond property is
				/// XmlIgnore. Setting 2.5 stores 2500 ms.
				/// </summary>
				public double Time_Released_Sec { get { return time_released_ms / 1000.0; } set { time_released_ms = value * 1000; } }
			    [XmlIgnore()]public double Capture_time_ms { get { return capture_time_ms; } set { capture_time_ms = value; } }
				public double Capture_time_Sec { get { return capture_time_ms / 1000.0; } set { capture_time_ms = value * 1000; } }
				[XmlIgnore()]public double TimeLapse_Interval_ms { get { return timelapse_interval_ms; } set { timelapse_interval_ms = value; } }
				public double TimeLapse_Interval_Sec { get { return timelapse_interval_ms / 1000.0; } set { timelapse_interval_ms = value * 1000; } }
				[XmlIgnore()]public double Download_Interval_ms { get { return download_interval_ms; } set { download_interval_ms = value; } }
				public double Download_Interval_Sec { get { return download_interval_ms / 1000.0; } set { download_interval_ms = value * 1000; } }
				[XmlIgnore()]public ulong FreeMemory		{ get { return freeMemory; } set { freeMemory = value; } }

				/// <summary>
				/// XmlSerializer needs this parameterless constructor. The positions start non-null
				/// even though they are not serialised.
				/// </summary>
				public ImageInfo()
				{
					fileName = "";
					InterleaveIndex = 0;
					ImageNumber = 0;
					Tv = "";
					SunAngle = 0;
					positionActual = new TalmeVio.Position();
					positionDesired = new TalmeVio.Position();
				}
			}

			/// <summary>
			/// Per-camera log of ImageInfo entries, numbered from 1. Of its members only list is
			/// written to XML; every other public member is XmlIgnore.
			/// </summary>
			[global::System.Serializable ]
			public class ImageLog
			{
				string imageLogFolder;

				string defaultFolder;

				/// <summary>
				/// Tells the serializer that the untyped ArrayList elements are ImageInfo.
				/// </summary>
				[XmlArrayItem(typeof(ImageInfo))]
				public		 ArrayList list;
				[XmlIgnore()]public	 int lineNumber;
				[XmlIgnore()]public	 DateTime startTime;
				[XmlIgnore()]public	 DateTime previousRelease;
				[XmlIgnore()]public	 DateTime previousDownload;
				[XmlIgnore()]public  string DefaultFolder { get { return defaultFolder; } set { defaultFolder = value; } }
				[XmlIgnore()]public  string FolderName { get { return imageLogFolder; } set { imageLogFolder = value; } }
				[XmlIgnore()]public	 bool ReadOnly;

				/// <summary>
				/// Resets the log: a null folder becomes "", numbering restarts at 1 and the list
				/// is emptied. AddImage post-increments lineNumber, so the first entry gets number
				/// 1.
				/// </summary>
				private void NewLog(string logFolderName)
				{
					if (logFolderName == null) 
					{
						logFolderName = "";
					}
					FolderName = string.Copy(logFolderName);
					lineNumber = 1;
					list = new ArrayList();
					startTime = DateTime.Now;
					previousRelease = DateTime.Now;
					previousDownload = DateTime.Now;
                    ReadOnly = false;
			}

				/// <summary>
				/// Used by XmlSerializer and gives the folder name "unnamed". CameraHistory uses
				/// the string constructor with "" instead, so AddImage can fill the folder in
				/// later.
				/// </summary>
				public ImageLog()
				{
					NewLog("unnamed");
				}
				public ImageLog(string logFolderName)
				{
					NewLog(logFolderName);
				}
				
				/// <summary>
				/// Accumulator for one distinct aperture in Analyze. count is that aperture's
				/// number of shots, index is a running position during a pass, and sumCount is how
				/// many shots were averaged. avActual is the result, and it stays 16 for the f/16
				/// reference.
				/// </summary>
				public class FStop
				{
					public int count;
 					public int sumCount;
					public int index;
					public double av;
					public double bulbTime;
					public double logBulbTime;
					public double logtv;
					public double avActual;
					public double isoStop;

					public FStop(ImageInfo ii)
					{
						this.count = 0;
						this.sumCount = 0;
						this.index = 0;
						this.av = ii.AvValue;
						this.bulbTime = 0;
						this.logBulbTime = 0;
						this.avActual = 16;
						this.isoStop = ii.ISOStop;
				}

				/// <summary>
				/// Formats as nominal and calibrated f-number with invariant culture, for example
				/// "8.0, 7.873".
				/// </summary>
				public override string ToString()
				{
					return String.Format("{0}, {1}", av.ToString("#0.0", CultureInfo.InvariantCulture), 
						                             avActual.ToString("#0.000", CultureInfo.InvariantCulture));
			}

				}
				/// <summary>
				/// Accumulator for one distinct ISO in AnalyzeISO, with the same counters as FStop.
				/// isoActual stays 100 unless calibrated.
				/// </summary>
				public class ISOStop
				{
					public int count;
					public int sumCount;
					public int index;
					public double iso;
					public double bulbTime;
					public double logBulbTime;
					public double logtv;
					public double isoActual;

					public ISOStop(ImageInfo ii)
					{
						this.count = 0;
						this.sumCount = 0;
						this.index = 0;
						this.iso = ii.ISOValue;
						this.bulbTime = 0;
						this.logBulbTime = 0;
						this.isoActual = 100;
				}

				public override string ToString()
				{
					return String.Format("{0}, {1}", iso.ToString("#0", CultureInfo.InvariantCulture), 
						isoActual.ToString("#0", CultureInfo.InvariantCulture));
				}
				}

				/// <summary>
				/// Minimum shots at the reference aperture (f/16) and at the reference ISO before
				/// calibration runs.
				/// </summary>
				private int minApertureValues = 8;
				private int minIsoValues = 2;

				/// <summary>
				/// Calibrates the real f-number of each aperture against f/16. It groups the log by
				/// AvValue, averages the ISO-normalised exposure time at f/16, and then averages
				/// each other aperture's log2 time ratio to that reference. For example, if f/16
				/// averages 1 s at ISO 100, an f/8 shot at 0.25 s gives -2, and √2^(-2+8) = 8.
				/// </summary>
				public string Analyze()
				{
					int sumCounts = 0;
					ArrayList apertureList;
					FStop item;
					FStop f16;

					foreach (ImageInfo ii in this.list)
						{
						// Counts f/16 shots. With fewer than 8 the method returns a message before
						// any division.
						if (ii.AvValue == 16) sumCounts++;
					}

					apertureList = new ArrayList();
					f16 = null;

					foreach (ImageInfo ii in this.list)
					{
						item = null;
						// Linear search with exact double equality, so 16 and 16.0001 land in
						// different groups.
						foreach (FStop fstop in apertureList)
						{
							if (fstop.av == ii.AvValue)
							item = fstop;
						}
						if (item == null)
							{
							item = new FStop(ii);
							// Groups are unique per value, so at most one group can be the f/16
							// reference.
							if (f16 == null && item.av == 16)
								f16 = item;
							apertureList.Add(item);
					}
						item.count++;
					}

					if (sumCounts < minApertureValues) return  String.Format("Need at least {0} values at each f16 to calibrate lens", (int)minApertureValues);

					foreach (ImageInfo ii in this.list)
					{
						item = null;
						foreach (FStop f in apertureList)
						{
							if (f.av == ii.AvValue)
								item = f;
						}
						// index counts f/16 shots in log order. With count 9, count/2 is 4, so
						// shots 5 to 9 (five shots) are summed.
						if (item != null && item == f16)
						{
							item.index++;
							// Only the later half of the f/16 shots is averaged.
							if (item.index > item.count / 2)
							{
								item.sumCount++;
								// Normalises to ISO 100, so 0.5 s at ISO 200 counts as 1 s.
								item.bulbTime += ii.TvValue * Math.Pow(2, ii.ISOStop);
							}
					}
				}
					// sumCount is at least 1 here, because passing the check means count is at
					// least 8.
					f16.bulbTime = f16.bulbTime / f16.sumCount;

					foreach (ImageInfo ii in this.list)
					{
						item = null;
						foreach (FStop f in apertureList)
						{
							if (f.av == ii.AvValue)
							item = f;
						}
						// The other apertures use the same later-half rule. A group with a single
						// shot still qualifies, since 1 > 1/2 = 0.
						if (item != null && item != f16)
						{
							item.index++;
							if (item.index > item.count / 2)
							{
								item.sumCount++;
								// The log2 ratio of this shot's ISO-normalised time to the f/16
								// mean, which is 0 when the aperture matches f/16 exactly.
								item.logBulbTime += Math.Log(ii.TvValue, 2) + ii.ISOStop - Math.Log(f16.bulbTime, 2);
							}
						}
					}

					foreach (FStop f in apertureList)
				{
						if (f != f16 && f.sumCount > 0)
					{
							f.logBulbTime = f.logBulbTime / f.sumCount;
							// Converts back to an f-number: √2^(mean ratio + 8). A mean ratio of
							// -2 gives 8.
							f.avActual = Math.Pow(Math.Sqrt(2), f.logBulbTime + Math.Log(16, Math.Sqrt(2)));
							}
						}

					StringBuilder sb = new StringBuilder();

					// One line per aperture, in the order first seen in the log, with f/16
					// included.
					foreach (FStop f in apertureList)
						{
						sb.AppendLine(f.ToString());
					}
						return sb.ToString();
			}

				/// <summary>
				/// Calibrates real ISO against a base of ISO 100, or ISO 200 if ISO 100 has fewer
				/// than two shots. Each other ISO's actual value is 2^(mean log2(base Tv / its Tv)
				/// + log2 base).
				/// </summary>
				public string AnalyzeISO()
				{
					double baseIso = 100;
					int sumCounts = 0;
					ArrayList isoStopList;
					ISOStop item;
					ISOStop iso100;

					foreach (ImageInfo ii in this.list)
				{
						if (ii.ISOValue == 100) sumCounts++;
					}

					if (sumCounts < minIsoValues)
				{
						// After the fallback, sumCounts adds the ISO 200 shots to the ISO 100 ones
						// already counted, so one shot of each passes the check with ISO 200 as
						// the reference.
						baseIso = 200;
						foreach (ImageInfo ii in this.list)
					{
							if (ii.ISOValue == 200) sumCounts++;
						}
					}

					isoStopList = new ArrayList();
					iso100 = null;

					foreach (ImageInfo ii in this.list)
					{
						item = null;
						foreach (ISOStop isoStop in isoStopList)
					{
							if (isoStop.iso == ii.ISOValue)
								item = isoStop;
						}
						if (item == null)
						{
							item = new ISOStop(ii);
							// Despite its name, this holds the base-ISO group, which is ISO 200
							// after the fallback.
							if (iso100 == null && item.iso == baseIso)
								iso100 = item;
							isoStopList.Add(item);
						}
						item.count++;
					}

					if (sumCounts < minIsoValues) return String.Format("Need at least {0} values at each ISO 100 or 200 for calibration", 
						(int)minIsoValues);

					foreach (ImageInfo ii in this.list)
					{
						item = null;
						foreach (ISOStop f in isoStopList)
						{

							if (f.iso == ii.ISOValue)
								item = f;
						}
						if (item != null && item == iso100)
						{
							item.index++;
							// Only the later half of the base shots is averaged.
							if (item.index > item.count / 2)
							{
								item.sumCount++;
								// The reference mean is a plain average of Tv over the later half
								// of base-ISO shots; no ISO normalisation is needed at a single
								// ISO.
								item.bulbTime += ii.TvValue;
							}
						}
					}
					iso100.bulbTime = iso100.bulbTime / iso100.sumCount;

					foreach (ImageInfo ii in this.list)
					{
						item = null;
						foreach (ISOStop f in isoStopList)
						{
							if (f.iso == ii.ISOValue)
								item = f;
						}
						if (item != null && item != iso100)
						{
							item.index++;
							// Non-reference ISOs skip their first two shots regardless of count. A
							// group with two or fewer shots is never averaged and keeps isoActual
							// 100.
							if (item.index > minIsoValues / 1)
							{
								item.sumCount++;
								// With a 1 s reference, a shot at 0.25 s adds log2(1) - log2(0.25)
								// = 2. For base 100 that gives 2^(2 + log2 100) = 400.
								item.logBulbTime += Math.Log(iso100.bulbTime, 2) - Math.Log(ii.TvValue, 2);
							}
						}
					}

					foreach (ISOStop f in isoStopList)
					{
						if (f != iso100 && f.sumCount > 0)
						{
							f.logBulbTime = f.logBulbTime / f.sumCount;
							f.isoActual = Math.Pow(2, f.logBulbTime + Math.Log(baseIso, 2));
						}

					}

					StringBuilder sb = new StringBuilder();

					foreach (ISOStop f in isoStopList)
				{
						sb.AppendLine(f.ToString());
					}
						return sb.ToString();
			}
		}

			/// <summary>
			/// One camera's state: a display list of CameraImage trimmed by AddImage, the browse
			/// position as both an index and an image reference, and the full ImageLog.
			/// </summary>
			public class CameraHistory
			{
				public      int currentImageIndex;
				public string name;
				public      ArrayList camImageList;
				public      CameraImage newestImage;
				public      CameraImage oldestImage;
				public      CameraImage currentImage;
				public		ImageLog imageLog;
				public CameraHistory(string name, string defaultFolder)
				{
					this.camImageList = new ArrayList();
					this.name = name;
					newestImage = null;
					oldestImage = null;
					currentImage = null;
					currentImageIndex = 0;
					imageLog = new ImageLog("");
					// A null defaultFolder would throw here, which is why GetOrAddCamera passes ""
					// in that case.
					imageLog.DefaultFolder = string.Copy(defaultFolder);
				}
				public override string ToString()
				{
					StringBuilder sb = new StringBuilder();
					sb.AppendLine(string.Format("{0} history", name));
					foreach (CameraImage ci in camImageList)
					{
						sb.AppendLine(ci.ToString());
					}
					return sb.ToString();
				}

				/// <summary>
				/// Writes the log to FolderName\ImageLog.xml, replacing any existing file, only
				/// when the log is writable and the folder exists. Exceptions are swallowed.
				/// </summary>
				public  void SaveImageLog(bool showGrid)
				{
					StringBuilder logFilename;
					string filename;
					if (! imageLog.ReadOnly && Directory.Exists(imageLog.FolderName))
			{
						logFilename = new StringBuilder(imageLog.FolderName);
						// The backslash separator is hard-coded here, unlike the Path.Combine used
						// for previews.
						logFilename.Append("\\");
						logFilename.Append("ImageLog");
						logFilename.Append(".xml");
						filename = logFilename.ToString();
						try
					{
							FileStream fs = File.Create(filename);
							// Reading the file back with XmlSerializer needs the same default
							// namespace.
							XmlSerializer s = new XmlSerializer(typeof(ImageLog), "http://www.photo-logs.example");
							s.Serialize(fs, imageLog);
							fs.Close();
						}
						catch (Exception)
						{
						}
						finally
						{
							// Runs even when serialisation failed, so with showGrid the entries
							// are discarded either way. The fresh log has an empty folder name,
							// which AddImage refills, and numbering restarts at 1.
							if  (showGrid) imageLog = new ImageLog("");
						}
					}
				}

				public string Analyze()
				{
					return imageLog.Analyze();
				}

				public string AnalyzeISO()
				{
					return imageLog.AnalyzeISO();
				}
			}
		#endregion

		#region Private fields
			/// <summary>
			/// Static, so the limit is shared by every instance. It caps both the display list in
			/// AddImage and the window plotted by Draw.
			/// </summary>
			private static int maximumImageCount = 100;
			private ArrayList cameraList;

			private string newestPreviewFolder;
			private static string tempImageFolder;

			long newestQuality;
			bool newestOverlayDateTime;
			private string imageLogFolder;

			bool readOnly;

		#endregion
		/// <summary>
		/// Taken by AddImage and SetNextImage around changes to a camera's list and browse
		/// position.
		/// </summary>
		public  object locker;

		public static int MaximumImageCount { get { return maximumImageCount; } set { maximumImageCount = value; } }

		#region Public methods
		/// <summary>
		/// Assigning NewestPreviewFolder also nulls imageLogFolder through its setter. Previews
		/// start at quality 70 with the time overlay on.
		/// </summary>
		public SessionHistory()
		{
			cameraList = new ArrayList();
			newestFullImagePath = null;
			newestPreviewImagePath = null;
			newestUseCameraName = false;
			NewestPreviewFolder = null;
			newestQuality = 70;
			newestOverlayDateTime = true;
			imageLogFolder = null;
			readOnly = false;

			locker = new object();
		}


		/// <summary>
		/// Returns the first camera whose name matches, ignoring case, so "cam1" and "CAM1" share
		/// one history. Returns null when none matches and addIfNotFound is false.
		/// </summary>
		protected  CameraHistory GetOrAddCamera(string cameraName, bool addIfNotFound)
		{
			CameraHistory desiredCamera = null;
			foreach (CameraHistory cameraInList in CameraList)
			{
				if (String.Compare(cameraName, cameraInList.name, true) == 0)
				{
					desiredCamera = cameraInList;
					break;
				}
			}

			if (addIfNotFound && desiredCamera == null)
			{
				// NewestPreviewFolder may be null here; an empty folder name is used instead.
				desiredCamera = new CameraHistory(cameraName, NewestPreviewFolder ?? "");
				CameraList.Add(desiredCamera);
			}
			return desiredCamera;
		}

		public void SaveAllLogs(bool showGrid)
	{
			foreach (CameraHistory ch in CameraList)
		{
				ch.SaveImageLog(showGrid);
			}
		}

		/// <summary>
		/// One block per camera in list order. Each block is the camera's result or its
		/// not-enough-shots message.
		/// </summary>
		public string Analyze()
		{
			StringBuilder sb = new StringBuilder();
			foreach (CameraHistory ch in CameraList)
			{
				sb.AppendLine(ch.Analyze());
			}
			return sb.ToString();
		}


		public string AnalyzeISO()
		{
			StringBuilder sb = new StringBuilder();
			foreach (CameraHistory ch in CameraList)
		{
				sb.AppendLine(ch.AnalyzeISO());
			}
			return sb.ToString();
		}

		public void AddCamera(string cameraName)
		{
			GetOrAddCamera(cameraName, true);
		}


		/// <summary>
		/// Adds a downloaded image to the camera's history, dropping the oldest past
		/// MaximumImageCount, and its entry to the camera's image log, which goes to the image log
		/// folder. With saveNewest a JPEG copy of the preview is written to the newest-preview
		/// folder for the notifications.
		/// </summary>
		public CameraImage AddImage(string cameraName, Bitmap preview, TalmeVio.Histogram histogram, ImageInfo info, bool saveNewest)
		{
			CameraHistory camera = GetOrAddCamera(cameraName, true);
			CameraImage ci = new CameraImage();
			ci.name = cameraName;
			ci.fullPathName = info.fileName;
			ci.bmPreview = preview;
			ci.histogram = histogram;
			ci.interleaveIndex = info.InterleaveIndex;
			// HH:mm:ss uses the 24-hour clock.
			ci.timeString = info.timeShutterReleaseSent.ToString("HH:mm:ss");
			ci.info = string.Format("Tv {0} Av {1} ISO {2} luminance {3:n1}", info.Tv, info.Av, info.ISO, info.MeanLuminance);
			lock (this.locker)
			{
				camera.camImageList.Add(ci);
				// Drops from the front, so with the limit at 100 the 101st image removes the
				// oldest. The limit must be at least 1, because element 0 is read next.
				while (camera.camImageList.Count > maximumImageCount)
					camera.camImageList.RemoveAt(0);
				camera.oldestImage = (CameraImage)camera.camImageList[0];
				camera.newestImage = ci;
				camera.currentImage = ci;
				// Adding an image always moves browsing to the newest image.
				camera.currentImageIndex = camera.camImageList.Count - 1;
				// The folder is filled only while the log has none, so a later ImageLogFolder
				// change does not move an existing log.
				if (camera.imageLog.FolderName.Length == 0 && imageLogFolder != null)
					camera.imageLog.FolderName = imageLogFolder;
				// Only the display list is trimmed. The log keeps every entry until SaveImageLog
				// replaces it with showGrid.
				info.ImageNumber = camera.imageLog.lineNumber++;
				camera.imageLog.list.Add(info);
			}
			newestFullImagePath = info.fileName;
			if (saveNewest && preview != null && newestPreviewFolder != null)
			{
				try
				{
					// Drawing on a copy keeps the overlay off the caller's preview, which the
					// CameraImage still references.
					Bitmap bm = new Bitmap(preview);
					if (newestOverlayDateTime)
						using (Graphics g = Graphics.FromImage(bm))
							g.DrawString(info.timeShutterReleaseSent.ToString(), new Font("Tahoma", 12), Brushes.Yellow, 4, 4);
					// Backslashes in the folder become the platform separator, so "shots\prev"
					// works on either style of system.
					string path = Path.Combine(newestPreviewFolder.Replace('\\', Path.DirectorySeparatorChar), (newestUseCameraName ? cameraName : "Newest") + ".jpg");
					EncoderParameters parameters = new EncoderParameters(1);
					parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, newestQuality);
					bm.Save(path, GetEncoderInfo("image/jpeg"), parameters);
					bm.Dispose();
					newestPreviewImagePath = path;
				}
				catch (Exception)
				{
				}
			}
			return ci;
		}

		/// <summary>
		/// Returns the first encoder whose MIME type equals the argument exactly, or null.
		/// </summary>
		private static ImageCodecInfo GetEncoderInfo(String mimeType)
		{
			ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
			for (int j = 0; j < encoders.Length; ++j)
					{
				if (encoders[j].MimeType == mimeType) 
								{
					return encoders[j];
						}
					}
			return null;
				}

		/// <summary>
		/// Moves the origin to the centre of a new newWidth×newHeight bitmap and rotates by angle
		/// degrees. It then draws the source with its top-left corner at that centre.
		/// </summary>
		private static Bitmap GetRotatedBitmap(Bitmap bm, int newWidth, int newHeight, float angle)  {
			Bitmap result = new Bitmap(newWidth, newHeight);
			Graphics g = Graphics.FromImage(result);
			g.TranslateTransform(newWidth / 2f, newHeight / 2f);
			g.RotateTransform(angle);
			g.DrawImage(bm, new Point(0, 0));
			return result;
					}

		/// <summary>
		/// Null when the camera is unknown or has no image yet.
		/// </summary>
		public CameraImage GetNewestImage(string cameraName)
		{
			CameraImage result = null;
			CameraHistory camera = GetOrAddCamera(cameraName, false);
			if (camera != null)
			{
				result = camera.newestImage;
			}
			return result;
		}
		public CameraImage GetCurrentImage(string cameraName)
		{
			CameraImage result = null;
			CameraHistory camera = GetOrAddCamera(cameraName, false);
			if (camera != null)
			{
				result = camera.currentImage;
				}
			return result;
			}

		/// <summary>
		/// Falls back to the current time. The entry is read from imageLog.list at
		/// currentImageIndex, a position in the display list. Any exception, such as an index past
		/// the log's end, keeps the fallback.
		/// </summary>
		public DateTime GetCurrentImageTime(string cameraName)
		{
			DateTime dt = DateTime.Now;
			try
			{
				CameraImage ci = null;
				CameraHistory camera = GetOrAddCamera(cameraName, false);
				if (camera != null)
					{
					ci = camera.currentImage;
					if (ci != null)
						{
						ImageInfo ii = (ImageInfo)camera.imageLog.list[camera.currentImageIndex];
						// Parsing a bare time of day gives today's date with that time.
						dt = DateTime.Parse(ii.TimeShutterReleased);
				}
			}
			}
			catch
			{
				// do nothing
		}

			return dt;
		}


		/// <summary>
		/// Advances one image, wrapping to 0. With showGrid it keeps stepping to the next image
		/// whose interleaveIndex is 1, for at most Count steps; if none is found it lands back
		/// where it started. It returns index/Count, so index 3 of 10 gives 0.3. An empty list
		/// returns 0 and leaves the current image unchanged.
		/// </summary>
		public double SetNextImage(string cameraName, bool showGrid)
		{
			double pos = 0;
			CameraImage ci = null;
			CameraHistory camera = GetOrAddCamera(cameraName, false);
			if (camera != null)
			{
				lock (this.locker)
				{
					camera.currentImageIndex++;
					if (camera.currentImageIndex >= camera.camImageList.Count || camera.currentImageIndex < 0) 
						camera.currentImageIndex = 0;
					if (camera.camImageList.Count > 0 )
					{
						ci = (CameraImage)camera.camImageList[camera.currentImageIndex];
						int limit = 0;
						while (showGrid && ci.interleaveIndex != 1 && limit < camera.camImageList.Count)
						{
						camera.currentImageIndex++;
						if (camera.currentImageIndex >= camera.camImageList.Count) camera.currentImageIndex = 0;
						ci = (CameraImage)camera.camImageList[camera.currentImageIndex];
							limit++;
						}
						camera.currentImage = ci;
						pos = (double)camera.currentImageIndex / (double)camera.camImageList.Count;
					}
				}
			}
			return pos;
		}

		public int GetCurrentIndex(string cameraName)
		{
			int result = 0;
			CameraHistory camera = GetOrAddCamera(cameraName, false);
			if (camera != null)
			{
				result = camera.currentImageIndex;
			}
			return result;
		}
		/// <summary>
		/// Recomputes the position from the current image's reference. An image no longer in the
		/// list, for example after trimming, gives 0.
		/// </summary>
		public int FindCurrentIndex(string cameraName)
		{
			int result = 0;
			CameraHistory camera = GetOrAddCamera(cameraName, false);
			if (camera != null && camera.camImageList.Count > 0)
			{
				result = camera.camImageList.IndexOf(camera.currentImage);
				if (result < 0) result = 0;
			}
			return result;
		}

		/// <summary>
		/// An out-of-range index resets to 0, and an empty list clears the current image.
		/// </summary>
		public void SetCurrentImage(string cameraName, int newIndex, bool showGrid)
		{
			CameraHistory camera = GetOrAddCamera(cameraName, false);
			if (camera != null)
		{
				camera.currentImageIndex = newIndex;
				if (camera.currentImageIndex >= camera.camImageList.Count || camera.currentImageIndex < 0) 
					camera.currentImageIndex = 0;
				if (camera.camImageList.Count > 0) 
					camera.currentImage = (CameraImage)camera.camImageList[camera.currentImageIndex];
					else camera.currentImage = null;
		}
		}

		/// <summary>
		/// Inverse of SetNextImage's return value: the fraction times Count is truncated, so 0.35
		/// of 10 images gives index 3. A value of 1.0 gives 10, which resets to 0.
		/// </summary>
		public void SetCurrentImage(string cameraName, double newValue)
		{
			CameraHistory camera = GetOrAddCamera(cameraName, false);
			if (camera != null)
			{
				int newIndex = (int)(newValue * camera.camImageList.Count + 0.0);
				camera.currentImageIndex = newIndex;
				if (camera.currentImageIndex >= camera.camImageList.Count || camera.currentImageIndex < 0) 
					camera.currentImageIndex = 0;
				if (camera.camImageList.Count > 0)
					camera.currentImage = (CameraImage)camera.camImageList[camera.currentImageIndex];
				else camera.currentImage = null;
			}
		}

		public int GetImageCount(string cameraName)
		{
			int result = 0;
			CameraHistory camera = GetOrAddCamera(cameraName, false);
			if (camera != null)
			{
				result = camera.camImageList.Count;
			}
			return result;
		}

		/// <summary>
		/// Drops every image before the current one so it becomes the first. With 10 images and the
		/// current at 4, entries 0 to 3 go and 6 remain. Nothing happens when the current image is
		/// first or not in the list.
		/// </summary>
		public void ClearToCurrent(string cameraName)
		{
			CameraHistory camera = GetOrAddCamera(cameraName, false);
			if (camera != null)
			{
				int index = camera.camImageList.IndexOf(camera.currentImage);
				if (index > 0)
					{
					if (index >= camera.camImageList.Count || camera.currentImageIndex < 0) 
						index = 0;
					// The index is set before RemoveRange to read the current image, then reset
					// to 0 where the current image now sits.
					camera.currentImageIndex = index;
					camera.currentImage = (CameraImage)camera.camImageList[camera.currentImageIndex];
					camera.camImageList.RemoveRange(0, index);
					camera.currentImageIndex = 0;
				}
			}
		}

		/// <summary>
		/// Clears only the display list and current image. The log, currentImageIndex and the
		/// newest and oldest references are left as they were.
		/// </summary>
		public void ClearAll(string cameraName)
		{
			CameraHistory camera = GetOrAddCamera(cameraName, false);
			if (camera != null)
			{
				camera.camImageList.Clear();
				camera.currentImage = null;
			}
		}


			
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("Session history");
			foreach (CameraHistory ch in cameraList)
			{
				sb.Append(ch.ToString());
			}
			return sb.ToString();
		}

		/// <summary>
		/// Plots the camera's log in four bands of height/4. The top band shows the red, green and
		/// blue maxima and mean luminance on a 0–256 scale, and the next three show log2 of Tv, Av
		/// and ISO. A red marker then goes at entry nIndex. Nothing is drawn, not even the
		/// background, when the log is empty.
		/// </summary>
		public void Draw(string cameraName, int nIndex, Graphics gg, int left, int top, int width, int height)
		{
			CameraHistory camera = GetOrAddCamera(cameraName, false);
			if (camera != null)
			{
				// Uses the log, not the display list, and shows only its last maximumImageCount
				// entries. With 250 entries and a limit of 100, entries 150 to 249 are drawn.
				int count = camera.imageLog.list.Count;

				int start = 0;
				if (count > maximumImageCount)
				{
					start = count - maximumImageCount;
					count = maximumImageCount;
				}
				if (count > 0)
				{
					// Two points per entry make a step line: a horizontal segment across that
					// entry's slot. With width 400 and 100 entries each slot is 4 px.
					int npoints = 2 * count;
					Point[] points = new Point[npoints];
					gg.FillRectangle(Brushes.Gray, 0, 0, width, height);

					int band = height/ 4;
					int delta = 0;
					gg.DrawRectangle(Pens.DimGray, 0, 0, width, height / 4);
					gg.DrawRectangle(Pens.DimGray, 0, 0, width, height / 2);
					gg.DrawRectangle(Pens.DimGray, 0, 0, width, height * 3/ 4);
					gg.DrawRectangle(Pens.DimGray, 0, 0, width, height);

					float fsize = 8;
					using Font f = new Font("Tahoma", fsize);

					for (int i=0; i < count; i++)
					{
						int j = 2 * i;
						ImageInfo ii= (ImageInfo)camera.imageLog.list[i + start];
						points[j].X = i * width / count;
						// A value of 0 sits at the band's bottom and 256 at its top. With band 50,
						// MaxRed 128 gives Y 25.
						points[j].Y = delta + (int)(band - ii.MaxRed * band / 256.0);
						points[j + 1].X = (i + 1) * width / count;
						points[j + 1].Y = points[j].Y;
					}
					gg.DrawLines(new Pen(Brushes.Red), points);
			
					for (int i=0; i < count; i++)
					{
						int j = 2 * i;
						ImageInfo ii= (ImageInfo)camera.imageLog.list[i + start];
						points[j].X = i * width / count;
						points[j].Y = delta + (int)(band - ii.MaxGreen * band / 256.0);
						points[j + 1].X = (i + 1) * width / count;
						points[j + 1].Y = points[j].Y;
					}
					gg.DrawLines(new Pen(Brushes.Green), points);

					for (int i=0; i < count; i++)
					{
						int j = 2 * i;
						ImageInfo ii= (ImageInfo)camera.imageLog.list[i + start];
						points[j].X = i * width / count;
						points[j].Y = delta + (int)(band - ii.MaxBlue * band / 256.0);
						points[j + 1].X = (i + 1) * width / count;
						points[j + 1].Y = points[j].Y;
					}
					gg.DrawLines(new Pen(Brushes.Blue), points);

					for (int i=0; i < count; i++)
					{
						int j = 2 * i;
						ImageInfo ii= (ImageInfo)camera.imageLog.list[i + start];
						points[j].X = i * width / count;
						points[j].Y = delta + (int)(band - ii.MeanLuminance * band / 256.0);
						points[j + 1].X = (i + 1) * width / count;
						points[j + 1].Y = points[j].Y;
					}
					gg.DrawLines(new Pen(Brushes.Yellow), points);
					

					string s = "Luminance";
					gg.DrawString(s, f, new SolidBrush(Color.FromArgb(255, 255, 255, 255)), new PointF(0, delta));
					delta = band;
					double lmin = 9999;
					double lmax = 0.0;

					try
					{
						for (int i=0; i < count; i++)
						{
							ImageInfo ii= (ImageInfo)camera.imageLog.list[i + start];
							lmin = Math.Min(lmin, ii.TvValue);
							lmax = Math.Max(lmax, ii.TvValue);
						}
						// The axis spans the rounded log2 extremes padded by one stop each side.
						// Tv from 1/250 s to 2 s gives -9 to 2, a range of 11.
						lmin = Math.Round(Math.Log(lmin, 2)) - 1;
						lmax = Math.Round(Math.Log(lmax, 2)) + 1;
						double range = lmax - lmin;
						
						for (int i=0; i < count; i++)
						{
							int j = 2 * i;
							ImageInfo ii= (ImageInfo)camera.imageLog.list[i + start];
							points[j].X = i * width / count;
							points[j].Y = delta + (int)(band - (Math.Log(ii.TvValue, 2) - lmin) * band / range);
							points[j + 1].X = (i + 1) * width / count;
							points[j + 1].Y = points[j].Y;
						}
						gg.DrawLines(new Pen(Brushes.Yellow), points);
						}
					catch (Exception )
					{
						// eat possible log of zero
					}
					s = "Tv";
					gg.DrawString(s, f, new SolidBrush(Color.FromArgb(255, 255, 255, 255)), new PointF(0, delta));

					delta = 2 * band;

					lmin = 9999;
					lmax = 0.0;
			
					try
					{
						for (int i=0; i < count; i++)
						{
							ImageInfo ii= (ImageInfo)camera.imageLog.list[i + start];
							lmin = Math.Min(lmin, ii.AvValue);
							lmax = Math.Max(lmax, ii.AvValue);
						}
						lmin = Math.Round(Math.Log(lmin, 2)) - 1;
						lmax = Math.Round(Math.Log(lmax, 2)) + 1;
						double range = lmax - lmin;
						
						for (int i=0; i < count; i++)
						{
							int j = 2 * i;
							ImageInfo ii= (ImageInfo)camera.imageLog.list[i + start];
							points[j].X = i * width / count;
							points[j].Y = delta + (int)(band - (Math.Log(ii.AvValue, 2) - lmin) * band / range);
							points[j + 1].X = (i + 1) * width / count;
							points[j + 1].Y = points[j].Y;
						}
						gg.DrawLines(new Pen(Brushes.Yellow), points);
						}
					catch (Exception )
					{
						// eat possible log of zero
					}
					s = "Av";
					gg.DrawString(s, f, new SolidBrush(Color.FromArgb(255, 255, 255, 255)), new PointF(0, delta));
	
					delta = 3 * band;

					lmin = 9999;
					lmax = 0.0;
			
					try
					{
						for (int i=0; i < count; i++)
						{
							ImageInfo ii= (ImageInfo)camera.imageLog.list[i + start];
							lmin = Math.Min(lmin, ii.ISOValue);
							lmax = Math.Max(lmax, ii.ISOValue);
						}
						lmin = Math.Round(Math.Log(lmin, 2)) - 1;
						lmax = Math.Round(Math.Log(lmax, 2)) + 1;
						double range = lmax - lmin;
						
						for (int i=0; i < count; i++)
						{
							int j = 2 * i;
							ImageInfo ii= (ImageInfo)camera.imageLog.list[i + start];
							points[j].X = i * width / count;
							points[j].Y = delta + (int)(band - (Math.Log(ii.ISOValue, 2) - lmin) * band / range);
							points[j + 1].X = (i + 1) * width / count;
							points[j + 1].Y = points[j].Y;
						}
						gg.DrawLines(new Pen(Brushes.Yellow), points);
						}
					catch (Exception )
					{
						// eat possible log of zero
				}

					s = "ISO";
					gg.DrawString(s, f, new SolidBrush(Color.FromArgb(255, 255, 255, 255)), new PointF(0, delta));

					// nIndex is 1-based and counted within the plotted window, so 1 puts the
					// marker at X 0.
					points[0].X = (nIndex - 1) * width / count;
					points[0].Y = 0;
					points[1].X = points[0].X;
					points[1].Y = height;
					gg.DrawLine(new Pen(Brushes.Red), points[0], points[1]);
				}
			}
		}

		#endregion
		}
	
}
