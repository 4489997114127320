using System;
using System.Collections;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using SOLDAFEN;
using DeviceSdk = SOLDAFEN.EDSDK;
using TalmeVio;

using Aperture;
using CameraControl;
using CameraControl2;
using CameraProperties;
using CameraSdk2;
using CameraController = CameraSdk2.CameraController;
using Events;

namespace CameraControls
{
	/// <summary>
	/// An image with its camera settings, histogram and bitmaps
	/// </summary>
	public class ImageFile
	{
		public uint Flags;

		/// <summary>
		/// size of the pointed-to image/movie
		/// </summary>
		private long size;	// size of the file / db entry

		private string name;

		private bool isFolder;					// flag properties of an object as a folder
		private uint groupId;			// group id for grouping images into sequences
									// groupid = 0 is no group
		
		private byte[] imageData;			// bitmap data of downsized image
		public Histogram ExposureHistogram;		// histogram of bitmapped image

		private Resolution dimensions;			// width & height

		public ArrayList Properties;

		public RationalProperty ShutterSpeed;

		public RationalProperty Aperture;

		public RationalProperty ExposureComp;
								
		public OptionProperty ShootingMode;

		public OptionProperty MeteringMode;

		public OptionProperty ImageQuality;

		public OptionProperty Iso;

		public OptionProperty WhiteBalance;

		public OptionProperty PictureSetting;

		public OptionProperty PictureStyle;

		public StringProperty CaptureError;

		public DateTimeProperty ExposureMode;

		public OptionProperty Bulb;

		public RationalProperty ExposureTime;
		
		public OptionProperty ColorSpace;

		public OptionProperty Orientation;

		public FocalLength Sensitivity;

		public Descriptors AutoFocus;


		public ArrayList LiveViewProperties;		// properties for live view

		public OptionProperty LiveViewZoom;				// zoom setting

		public AfPointProperty LiveViewMode;

		public RectProperty DriveMode;

		public AfPointProperty FocusMode;

		public SizeProperty Focus;

		public HistogramProperty PhotoMode;



		public Bitmap Thumbnail;
		public Bitmap PreviewBitmap;

		public Bitmap Overlay;


		private string fullPathName;		// full path name of the image file, jpg, cr2
		private string previewPathName;		// preview image name

		public GCHandle ImageHandle;			// for bitmap allocation to prevent garbage collection


		public int Interleave;		// flag for read vs write of interleaved data for shooting in sequences
								// 0 = no interleaving
								// 1 = read from camera
								// 2 = write to drive

		public DateTime CaptureTime;		// time bitmap was created

		public DateTime ModifiedTime;		// local time of object

		public double MinLevel;

		public double MaxLevel;

		public double LowThreshold;
		public double HighThreshold;

		public double ShutterSeconds;		// intervalometer montage Tv
		public double NdFilter;		// ND filter (to compute base Tv in montage)
		public double DefaultShutter;			// the montage Tv values

		public double OffsetX;

		public double OffsetY;

		public bool IsBulb;

		public bool IsManual;				// for montage

		public double Gain;

		public double Bias;

		public double ApertureValue;			// f number

		public double IsoValue;		// ISO

		public TalmeVio.Position Origin;

		public TalmeVio.Position Center;

		public double ColorTemp;		// Tk, for montage (5000Tk, warmest of montage images)

		/// <summary>
		/// Properties and LiveViewProperties keep the order in which they are added here. An
		/// instance built this way has every property object set, which ToString, the EV methods
		/// and WriteXmpSidecar rely on.
		/// </summary>
		public ImageFile(CameraController camera)
		{
			
			Flags = 0;
			size = 0;		// file / db size
			name = "";	// file name
			this.isFolder = false;		// object is an image, not a folder
			groupId = 0;

			ExposureHistogram = new Histogram();
			dimensions = new Resolution(0,0);

			// Add Av, Tv, ISO
			Properties = new System.Collections.ArrayList();

			ShutterSpeed = new ShutterSpeedProperty(camera, DeviceSdk.kEdsPropID_Tv);
			Properties.Add(ShutterSpeed);
			Aperture = new ApertureProperty(camera, DeviceSdk.kEdsPropID_Av);
			Properties.Add(Aperture);
			ExposureComp = new RationalProperty(camera, DeviceSdk.kEdsPropID_ExposureCompensation);
			Properties.Add(ExposureComp);

			ShootingMode = new OptionProperty(camera, 1024u, 
				true, false, true, typeof(DeviceSdk.EdsAEMode));
			Properties.Add(ShootingMode);
			MeteringMode = new OptionProperty(camera, DeviceSdk.kEdsPropID_MeteringMode, 
				true, false, true, typeof(DeviceSdk.EdsMeteringMode));
			Properties.Add(MeteringMode);
			ImageQuality = new OptionProperty(camera, DeviceSdk.kEdsPropID_ImageQuality, 
				true, false, true, typeof(DeviceSdk.EdsImageQualityFromImage));
			Properties.Add(ImageQuality);
			Iso = new OptionProperty(camera, DeviceSdk.kEdsPropID_ISOSpeed, 
				true, false, false, null);
			Properties.Add(Iso);
			WhiteBalance = new OptionProperty(camera, DeviceSdk.kEdsPropID_WhiteBalance, 
				true, false, true, typeof(DeviceSdk.EdsWhiteBalance));
			Properties.Add(WhiteBalance);
			PictureSetting = new OptionProperty(camera, DeviceSdk.kEdsPropID_ColorTemperature, 
				true, false, false, null);
			Properties.Add(PictureSetting);
			
			this.PictureStyle = new OptionProperty(camera, DeviceSdk.kEdsPropID_PictureStyle, 
				true, false, true, typeof(DeviceSdk.EdsPictureStyle));
			Properties.Add(this.PictureStyle);
			CaptureError = new StringProperty(camera, 1037u, 
				true, true);
			Properties.Add(CaptureError);			
			
			ExposureMode = new DateTimeProperty(camera, 6u);
			Properties.Add(ExposureMode);

			this.Bulb = new OptionProperty(camera, 1042u, 
				true, false, true, typeof(DeviceSdk.EdsYesNo));
			Properties.Add(this.Bulb);

			ExposureTime = new RationalProperty(camera, 1032u);
			Properties.Add(ExposureTime);	

			this.ColorSpace = new OptionProperty(camera, 269u, 
				true, false, true, typeof(DeviceSdk.EdsColorSpace));
			Properties.Add(this.ColorSpace);

			Orientation = new OptionProperty(camera, 258u, 
				true, false, true, typeof(DeviceSdk.EdsOrientation));
			Properties.Add(Orientation);


			Sensitivity = new FocalLength(camera, 1033u);
			Properties.Add(Sensitivity);

			AutoFocus = new Descriptors(camera, 260u);   
			Properties.Add(AutoFocus);

			//---------------------------------------------------------
			LiveViewProperties = new ArrayList();
			LiveViewZoom = new OptionProperty(camera, DeviceSdk.kEdsPropID_Evf_Zoom, 
				true, false, true, typeof(DeviceSdk.EdsEvfZoom));
			LiveViewProperties.Add(LiveViewZoom);
			LiveViewMode = new AfPointProperty(camera, 1288u);
			LiveViewProperties.Add(LiveViewMode);
			DriveMode = new RectProperty(camera, 1345u);
			LiveViewProperties.Add(DriveMode);
			FocusMode = new AfPointProperty(camera, 1291u);
			LiveViewProperties.Add(FocusMode);
			Focus = new SizeProperty(camera, 1344u);
			LiveViewProperties.Add(Focus);
			PhotoMode = new HistogramProperty(camera, 1290u); 
			LiveViewProperties.Add(PhotoMode);
			//---------------------------------------------------------

			Thumbnail = null;	// initialized in read image.
			Overlay = null;

			fullPathName = "";
			previewPathName = null;

			ImageHandle = new GCHandle();

			Interleave = 1;

			CaptureTime = DateTime.Now;

			ModifiedTime = DateTime.Now;		// local time of object

			MinLevel = 0;
			MaxLevel = 0;
			
			LowThreshold = 128;
			HighThreshold = 128;

			// The defaults of 0.01 s, f/16 and ISO 100 equal the EV bases in GetEvSummary, so a
			// manual image left at these values reports IEV 0 and TEV 0.
			ShutterSeconds = 0.01;			// intervalometer montage Tv
			NdFilter = 0;			// ND filter applied that is part of Tv (for calibration purposes)
			// A double is copied by value, so DefaultShutter stays 0.01 even when ShutterSeconds
			// is changed later.
			DefaultShutter = ShutterSeconds;		// montage Tv values

			IsBulb = false;

			Gain = 0;

			Bias = 0;

			ApertureValue = 16;

			IsoValue = 100;

			IsManual = false;

			Center = new Position();
			Origin = new Position();

			OffsetX = 0;
			OffsetY = 0;

			ColorTemp = 5000;

		}

		/// <summary>
		/// This constructor leaves every camera property field null, and leaves ApertureValue,
		/// IsoValue, Gain, Bias and ColorTemp at 0. Only the path, size, flag and histogram members
		/// are usable.
		/// </summary>
		public ImageFile()
		{
			Flags = 0;
			size = 0;		// file / db size
			name = "";	// file name
			this.isFolder = false;		// object is an image, not a folder
			groupId = 0;

			ExposureHistogram = new Histogram();
			dimensions = new Resolution(0, 0);

			Thumbnail = null;	// initialized in read image.
			Overlay = null;

			fullPathName = "";
			previewPathName = null;

			ImageHandle = new GCHandle();

			Interleave = 1;

			CaptureTime = DateTime.Now;

			ModifiedTime = DateTime.Now;		// local time of object

			MinLevel = 0;
			MaxLevel = 0;
			
			LowThreshold = 128;
			HighThreshold = 128;

			ShutterSeconds = 0.01;			// intervalometer montage Tv
			NdFilter = 0;			// ND filter applied that is part of Tv (for calibration purposes)
			DefaultShutter = ShutterSeconds;		// montage Tv values

			IsBulb = false;
		}

		public Resolution Dimensions
		{
			get { return dimensions; } 
			set { dimensions = value; }
		}
		public string FullPathName
		{
			get { return fullPathName; }
			set { fullPathName = value; }
		}
		public string PreviewPathName
		{
			get { return previewPathName; }
			set { previewPathName = value; }
		}
		public uint GroupID
		{
			get { return groupId; }
			set { groupId = value; }
		}
		public byte[] Image   // array of bytes
		{
			get { return imageData; }
			set { imageData = value; }
		}
		public bool IsFolder
		{
			get { return this.isFolder; }
			set { this.isFolder = value; }
		}
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		public long Size
		{
			get { return size; }
			set { size = value; }
		}
		public override string ToString()
		{
			return System.String.Format(
				"{0}, {1}, Tv {2}, Av {3}, ISO {4}, GroupID:{5}, Interleave:{6}", 
				name, dimensions.ToString(), 
				ShutterSpeed.GetStrValue(), 
				Aperture.GetStrValue(), 
				Iso.GetStrValue(), 
				GroupID.ToString(), 
				Interleave);
		}

		/// <summary>
		/// Fewer decimal places are kept as the value grows, so short and long times stay readable.
		/// For example, 0.0125 gives " Tv 0.0125\", " and 2.5 gives " Tv 2.5\", ". The # digits
		/// drop trailing zeros.
		/// </summary>
		private string FormatShutterSeconds(double value)
		{
			if (value < 0.001)
				return System.String.Format(" Tv {0:0.######}\", ", value);
			else
				if (value < 0.01)
					return System.String.Format(" Tv {0:0.#####}\", ", value);
				else
					if (value < 0.1)
						return System.String.Format(" Tv {0:0.####}\", ", value);
					else
						if (value < 1.0)
							return System.String.Format(" Tv {0:0.###}\", ", value);
						else
							if (value < 10.0)
								return System.String.Format(" Tv {0:0.##}\", ", value);
							else
								if (value < 100.0)
									return System.String.Format(" Tv {0:0.#}\", ", value);
								else
									return System.String.Format(" Tv {0}\", ", ShutterSeconds);
		}

		/// <summary>
		/// Manual (montage) images show ShutterSeconds, ApertureValue and IsoValue. Other images
		/// show the camera's property strings. ND is listed only when it is nonzero.
		/// </summary>
		public string GetExposureSummary()
		{
			// show everything, space delimited
			StringBuilder returnStrBuilder = new StringBuilder();
			if (IsManual)
			{
				returnStrBuilder.Append(FormatShutterSeconds(ShutterSeconds));
				returnStrBuilder.Append(System.String.Format(" Av:{0}", ApertureValue));
				returnStrBuilder.Append(System.String.Format(" ISO:{0}", IsoValue));
				if (NdFilter != 0)
					returnStrBuilder.Append(System.String.Format(" ND:{0:n2}", NdFilter));
				returnStrBuilder.Append(System.String.Format(
					"/{0}", 
					this.GetEvSummary(false, NdFilter)));
			}
			else
			{
				returnStrBuilder.Append(System.String.Format(" Tv {0}", ShutterSpeed.GetStrValue()));
				returnStrBuilder.Append(System.String.Format(" Av:{0}", Aperture.GetStrValue()));
				returnStrBuilder.Append(System.String.Format(" ISO:{0}", Iso.GetStrValue()));
				if (NdFilter != 0)
					returnStrBuilder.Append(System.String.Format(" ND:{0:n2}", NdFilter));
				// Exposure compensation is shown only when it is nonzero.
				if (ExposureComp.GetDoubleValue() != 0)  // possible parameter
					returnStrBuilder.Append(System.String.Format(" ExpComp:{0}", ExposureComp.GetStrValue()));
				returnStrBuilder.Append(System.String.Format(
					"/{0}", 
					this.GetEvSummary(false, NdFilter)));
			}
			return returnStrBuilder.ToString();
		}

		/// <summary>
		/// The text is built the same way as in GetExposureSummary, with NdFilter used for both the
		/// ND field and the EV part.
		/// </summary>
		public string DescribeExposure(bool usend, double nd)
		{
			usend = (nd > 0.0);	// clean it up
			if (IsManual)
				nd = NdFilter;
			// decide which actual  data to return (intervalometer or pictures)
			StringBuilder returnStrBuilder = new StringBuilder();
			if (IsManual)
			{
				returnStrBuilder.Append(FormatShutterSeconds(ShutterSeconds));
				returnStrBuilder.Append(System.String.Format(" Av:{0}", ApertureValue));
				returnStrBuilder.Append(System.String.Format(" ISO:{0}", IsoValue));
				if (NdFilter != 0)
					returnStrBuilder.Append(System.String.Format(" ND:{0:n2}", NdFilter));
				returnStrBuilder.Append(System.String.Format(
					"/{0}", 
					this.GetEvSummary(false, NdFilter)));
			}
			else
			{
				returnStrBuilder.Append(System.String.Format(" Tv {0}", ShutterSpeed.GetStrValue()));
				returnStrBuilder.Append(System.String.Format(" Av:{0}", Aperture.GetStrValue()));
				returnStrBuilder.Append(System.String.Format(" ISO:{0}", Iso.GetStrValue()));
				if (NdFilter != 0)
					returnStrBuilder.Append(System.String.Format(" ND:{0:n2}", NdFilter));
				if (ExposureComp.GetDoubleValue() != 0)  // possible parameter
					returnStrBuilder.Append(System.String.Format(" ExpComp:{0}", ExposureComp.GetStrValue()));
				returnStrBuilder.Append(System.String.Format(
					"/{0}", 
					this.GetEvSummary(false, NdFilter)));
			}
			return returnStrBuilder.ToString();
		}

		/// <summary>
		/// Each EV term is measured from a reference of 1/100 s, f/16 and ISO 100, where every term
		/// is 0. For example, 1/50 s, f/8 and ISO 400 give TvEv 1, AvEv -2 and IsoEv 2, so TEV is 1
		/// + 2 - (-2) = 5. With an ND of 3 this becomes TEV 2.
		/// </summary>
		public string GetEvSummary(bool usend, double nd)
		{
			// usend comes from the nd argument before the manual override below, so NdFilter is
			// subtracted only when the nd passed in is positive.
			usend = (nd > 0.0);	// clean it up
			// decide which actual  data to use (intervalometer or pictures)
			if (IsManual)
				nd = NdFilter;		// nd is important for offset

			// Av uses log base sqrt(2) because each full stop multiplies the f-number by sqrt(2).
			// avBase uses the same constant, so f/16 still comes out as exactly 0.
			double sqrt2 = 1.41421356;
			double tvBase = Math.Log(0.01, 2.0);							// intergral base 2 1/100
			double bvBase = Math.Log(1.0, 2.0);							// intergral base 2 1/1
			double avBase = Math.Log(16, sqrt2);								// integral base sqrt(2) 16
			double isoBase = Math.Log(100, 2.0);							// integral base 2^0 100

			double tvEv = Math.Log(ShutterSpeed.GetDoubleValue(), 2.0) - tvBase;			// calc Tv Ev from raw data

			double avEv;

			if (Aperture.GetDoubleValue() > 0)	// prevent log of 0 = -infinity, returning NaN
				avEv = Math.Log(Aperture.GetDoubleValue(), sqrt2) - avBase;			// calc Av Ev from raw data
			else
				avEv = 0;
			double isoEv = Math.Log(Iso.GetDoubleValue(), 2.0) - isoBase;			// calc ISOEv from raw data
			// BvEv measures time from 1 s rather than from 1/100 s, so it always equals TvEv minus
			// about 6.64. For example, 1/100 s gives a BvEv of -6.64.
			double bvEv = Math.Log(ShutterSpeed.GetDoubleValue(), 2.0) - bvBase;			// calc Bv Ev from raw data

			if (IsManual)
			{
				tvEv = Math.Log(ShutterSeconds, 2.0) - tvBase;
				avEv = Math.Log(ApertureValue, sqrt2) - avBase;
				isoEv = Math.Log(IsoValue, 2.0) - isoBase;
				bvEv = Math.Log(ShutterSeconds, 2.0) - bvBase;
			}
			double totalEv = tvEv + isoEv - avEv;		// Tv + ISO - Av = BvEv
			
			if (usend)
				return System.String.Format("IEV:{0:n2} BEV:{1:n2} TEV:{2:n2}", isoEv, bvEv, totalEv - nd);
			else
				return System.String.Format("IEV:{0:n2} BEV:{1:n2} TEV:{2:n2}", isoEv, bvEv, totalEv);
		}

		/// <summary>
		/// AvEV is printed negated so that the printed TvEV + AvEV + ISOEV adds up to TEV. FDEV
		/// appears only when nd is positive.
		/// </summary>
		public string GetEvDetails(bool usend, double nd)
		{
			// usend refers to whether to use the given value or the stored value
			// intervalometer has the most current nd
			usend = (nd > 0.0);	// clean it up
			if (IsManual)
				nd = NdFilter;
			double sqrt2 = 1.41421356;
			double tvBase = Math.Log(0.01, 2.0);							// intergral base 2 1/100
			double bvBase = Math.Log(1.0, 2.0);							// intergral base 2 1/1
			double avBase = Math.Log(16, sqrt2);								// integral base sqrt(2) 16
			double isoBase = Math.Log(100, 2.0);							// integral base 2^0 100

			double tvEv = Math.Log(ShutterSpeed.GetDoubleValue(), 2.0) - tvBase;			// calc TvEv from raw data

			double avEv;
			if (Aperture.GetDoubleValue() > 0)	// prevent log of 0 = -infinity, returning NaN
				avEv = Math.Log(Aperture.GetDoubleValue(), sqrt2) - avBase;			// calc AvEv from raw data
			else
				avEv = 0;
			double isoEv = Math.Log(Iso.GetDoubleValue(), 2.0) - isoBase;			// calc ISOEv from raw data
			double bvEv = Math.Log(ShutterSpeed.GetDoubleValue(), 2.0) - bvBase;			// calc BvEv from raw data

			if (IsManual)
			{
				tvEv = Math.Log(ShutterSeconds, 2.0) - tvBase;	// calc TvEv montage from raw data
				avEv = Math.Log(ApertureValue, sqrt2) - avBase;		// calc AvEv montage from raw data
				isoEv = Math.Log(IsoValue, 2.0) - isoBase;		// calc ISOEv montage from raw data
				bvEv = Math.Log(ShutterSeconds, 2.0) - bvBase;	// calc BvEv from montage data
			}

			double totalEv = tvEv + isoEv - avEv;		// TvEv + ISOEv - AvEv = BvEv

			if (usend)		// ND filter is a special time-only calculation
				return System.String.Format("TvEV {0:n2}, AvEV {1:n2}, ISOEV {2:n2}, FDEV {3:n2}, TEV {4:n2}", tvEv, -avEv, isoEv, nd, totalEv - nd);
			else
				return System.String.Format("TvEV {0:n2}, AvEV {1:n2}, ISOEV {2:n2}, TEV {3:n2}", tvEv, -avEv, isoEv, totalEv);
		}

		/// <summary>
		/// These static fields are shared by all instances. Changing one changes every later
		/// thumbnail, preview or large resize.
		/// </summary>
		public static int SmallWidth = 320;		// histogram panel is fixed width
		public static int MediumWidth = 640;	// large image is default to fixed width
		public static int LargeWidth = 800;	// default zoomed size

		/// <summary>
		/// The source bitmap is left unchanged and the caller owns the new bitmap. The source width
		/// must be nonzero.
		/// </summary>
		public Bitmap ResizeBitmap(Bitmap bitmap, int width)
		{
			Bitmap rBitmap;
			// Integer division truncates the height while keeping the aspect ratio. For example,
			// resizing 6000x4000 to a width of 320 gives 320*4000/6000 = 213.
			int height = width * bitmap.Height / bitmap.Width;
			rBitmap = new Bitmap(width, height);
			using (Graphics g = Graphics.FromImage(rBitmap))
			{
				g.InterpolationMode = InterpolationMode.HighQualityBilinear;

				g.DrawImage(bitmap, 0, 0, width, height);
			}
			return rBitmap;
		}

		// panel size
		public Bitmap ResizeForThumbnail(Bitmap bitmap)
		{	return ResizeBitmap(bitmap, ImageFile.SmallWidth);	}

		public Bitmap ResizeForPreview(Bitmap bitmap)
		{	return ResizeBitmap(bitmap, ImageFile.MediumWidth);	}

		public Bitmap ResizeForLarge(Bitmap bitmap)
		{	return ResizeBitmap(bitmap, ImageFile.LargeWidth);	}

		// XMP sidecar write for raw files
		public void WriteXmpSidecar(string filePathName)
		{
			// The whole path is upper-cased, so the sidecar name comes out in upper case, for
			// example IMG_1.CR2 becomes IMG_1.XMP.
			string xmpFileName = string.Copy(filePathName).ToUpper();

			bool wasCR2 = false;
			if (xmpFileName.EndsWith(".CR2"))
			{
				wasCR2 = true;
				xmpFileName = xmpFileName.Replace(".CR2", ".XMP");
			}
			else
				if (xmpFileName.EndsWith(".CRW"))
			{
				wasCR2 = true;
				xmpFileName = xmpFileName.Replace(".CRW", ".XMP");
			}

			// Only .CR2 and .CRW files get a sidecar. Any other extension returns without writing
			// anything.
			if (!wasCR2)
				return;

			try
			{
				string apertureLine;
				string shutterLine;
				string isoLine;
				string qualityLine;

				// InvariantCulture keeps a period as the decimal separator whatever the locale.
				// The values come from the camera properties even for manual images.
				apertureLine = System.String.Format(
					"      <lrt:Aperture>{0}</lrt:Aperture>", 
					Aperture.GetDoubleValue().ToString(System.Globalization.CultureInfo.InvariantCulture));
				shutterLine = System.String.Format(
					"      <lrt:ShutterSpeed>{0}</lrt:ShutterSpeed>", 
					ShutterSpeed.GetDoubleValue().ToString(System.Globalization.CultureInfo.InvariantCulture));
				isoLine = System.String.Format(
					"      <lrt:Iso>{0}</lrt:Iso>", 
					Iso.GetDoubleValue().ToString(System.Globalization.CultureInfo.InvariantCulture));
				qualityLine = System.String.Format(
					"      <lrt:ShootingMode>{0}</lrt:ShootingMode>",
					ShootingMode.DisplayString);

				System.Text.StringBuilder xmpBuilder = new System.Text.StringBuilder();
				xmpBuilder.AppendLine(
					"<?xpacket begin=\"\" id=\"W5M0MpCehiHzreSzNTczkc9d\"?>");
				xmpBuilder.AppendLine(
					"<x:xmpmeta xmlns:x=\"adobe:ns:meta/\" x:xmptk=\"Adobe XMP Core 5.1.0-jc003\">");
				xmpBuilder.AppendLine(
					"  <rdf:RDF xmlns:rdf=\"http://www.w3.org/1999/02/22-rdf-syntax-ns#\">");
				xmpBuilder.AppendLine(
					"    <rdf:Description rdf:about=\"\"");
				xmpBuilder.AppendLine(
					"        xmlns:lrt=\"http://lrtimelapse.com/\">");
				xmpBuilder.AppendLine(apertureLine);
				xmpBuilder.AppendLine(shutterLine);
				xmpBuilder.AppendLine(isoLine);
				// Quality is always RAW because only raw extensions get this far.
				xmpBuilder.AppendLine("      <lrt:Quality>RAW</lrt:Quality>");
				xmpBuilder.AppendLine(qualityLine);
				xmpBuilder.AppendLine("    </rdf:Description>" );
				xmpBuilder.AppendLine("  </rdf:RDF>");
				xmpBuilder.AppendLine("</x:xmpmeta>");
				xmpBuilder.AppendLine("<?xpacket end=\"w\"?>");

				// CreateText overwrites an existing sidecar. Any exception is swallowed, leaving
				// no sidecar and no error for the caller.
				System.IO.FileInfo xmpFile = new System.IO.FileInfo(xmpFileName);
				System.IO.StreamWriter writer = xmpFile.CreateText();
				writer.Write(xmpBuilder.ToString());
				writer.Close();

			}
			catch (System.Exception)
			{
			}
		}
	}

}
