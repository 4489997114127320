#region using directives

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using SOLDAFEN;

#endregion

namespace TalmeVio
{
	/// <summary>
	/// This class represents an image histogram
	/// </summary>
	public class Histogram : System.ICloneable
    {
        /// <summary>
        /// This object defines what portion of the histogram to display (uniform, subrect, feathered)
        /// </summary>
        [System.Serializable()]
        public class HistSpecification : System.ICloneable
        {
            /// <summary>
            /// This enum describes how to display the histogram (unmodified, subrect, or feathered)
            /// </summary>
            public enum HistMethods : uint
            {
                /// <summary>
                /// Display the entire image with uniform weighting
                /// </summary>
                Uniform = 0,

                /// <summary>
                /// Display the entire image, but with emphasis towards the center
                /// </summary>
                FeatheredSubrect = 1,

                /// <summary>
                /// Just display the subrectangle
                /// </summary>
                Subrect = 2
            }

            /// <summary>
            /// Defaults to Uniform in the constructor, which sends Compute and Draw to the plain
            /// count path.
            /// </summary>
            private HistMethods histMethod;

            /// <summary>
            /// How the histogram will be displayed and calculated
            /// </summary>
            public HistMethods HistMethod
            {
                get { return this.histMethod; }
                set { this.histMethod = value; }
            }

            /// <summary>
            /// Fractions of the image size in 0..1, not pixels; ComputeSubRect scales them to the
            /// bitmap when used.
            /// </summary>
            private RectangleF subRect;

            /// <summary>
            /// The subrectangle of an image to be used in feathered or subrect method
            /// </summary>
            public RectangleF SubRectF
            {
                get { return this.subRect; }
                set { this.subRect = value; }
            }

            public HistSpecification()
            {
                this.histMethod = HistMethods.Uniform;
                // Default box is the centered middle half: 0.25 inset on each side with 0.5 width
                // and height.
                this.subRect = new RectangleF(0.25F, 0.25F, 0.5F, 0.5F);
            }

            /// <summary>
            /// Clones the entire object
            /// </summary>
            /// <returns></returns>
            public object Clone()
            {
                // The new instance is replaced at once by the memberwise copy; every field of this
                // class is a value type, so the copy shares no state with the source.
                HistSpecification spec = new HistSpecification();

                spec = (HistSpecification)this.MemberwiseClone();

                return (object)spec;
            }

            /// <summary>
            /// Returns a string that is appended to "Histogram" to describe the format
            /// of the bins; "" for uniform, "f" for feathered, and
            /// "r" for rectangle
            /// </summary>
            /// <returns></returns>
            public string HistMethodSuffix()
            {
                // Any value other than the two tested, including an out-of-range enum cast, gets
                // the uniform suffix.
                if (this.histMethod == HistMethods.FeatheredSubrect)
                    return "f";
                else if (this.histMethod == HistMethods.Subrect)
                    return "r";
                else
                    return "";
            }
        }

        /// <summary>
        /// Static, so switching log scale affects every histogram instance drawn afterward, not
        /// only one.
        /// </summary>
        public static bool logScale = false;

        /// <summary>
        /// The HistSpecification used by all histograms in new instantiations of the program
        /// </summary>
        static public HistSpecification DefaultSpec = new HistSpecification();

        /// <summary>
        /// The bin boundaries are square for "feathered" histogram display so we need to scan the
        /// standard bounding box for inside points and calculate whether they are in the inner series
        /// of rectangles.
        /// </summary>
        Rectangle histRect;

        /// <summary>
        /// The feathered histogram is described from its center, so abstract relative to that center
        /// </summary>
        Point histCenter;

        /// <summary>
        /// This contains the way to display the histogram (uniform, subrect, feathered)
        /// </summary>
        HistSpecification histSpec;

        /// <summary>
        /// The number of pixels in the image that terminate in each of the 256 possible bins, grouped by overall luminance
        /// </summary>
        ulong[] histogram;

        /// <summary>
        /// Pixels with nonzero red, grouped by red value
        /// </summary>
        ulong[] redHistogram;

        /// <summary>
        /// Pixels with nonzero green, grouped by green level
        /// </summary>
        ulong[] greenHistogram;

        /// <summary>
        /// Pixels with nonzero blue, grouped by blue level
        /// </summary>
        ulong[] blueHistogram;

        /// <summary>
        /// Maximum value of any bin in the luminance group
        /// </summary>
        ulong maxHistogram;

        /// <summary>
        /// Maximum value of any bin in the red and blue and green group 
        /// </summary>
        ulong rgbMaxHistogram;

        /// <summary>
        /// Weighted counterparts of the integer bins, filled by ComputeWeighted and drawn by
        /// DrawWeightedHistogram; each pixel adds its feather weight instead of 1.
        /// </summary>
        double[] fhisto;
        double[] redfHisto;
        double[] greenfHisto;
        double[] bluefHisto;

        /// <summary>
        /// Start at 1.0 so the linear draw scale never divides by zero on an empty or all-black
        /// image.
        /// </summary>
        double maxfHisto;
        double rgbMaxfHisto;

        /// <summary>
        /// Total pixels tallied
        /// </summary>
        ulong count;

        /// <summary>
        /// Total pixels with a red value of 255
        /// </summary>
        public ulong clippedRed;

        /// <summary>
        /// Total pixels with a green value of 255
        /// </summary>
        public ulong clippedGreen;

        /// <summary>
        /// Total pixels with a blue value of 255
        /// </summary>
        public ulong clippedBlue;

        /// <summary>
        /// Mean luminance averaged over the entire image
        /// </summary>
        double meanLuminance;

        /// <summary>
        /// Highest value found in any color channel
        /// </summary>
        public double PeakRgb;

        /// <summary>
        /// Highest red value found
        /// </summary>
        public double PeakRed;

        /// <summary>
        /// Highest green value found
        /// </summary>
        public double PeakGreen;

        /// <summary>
        /// Highest blue value found
        /// </summary>
        public double PeakBlue;

		/// <summary>
		/// The setter stores the caller's reference without cloning, unlike the constructors, so
		/// later edits to that spec change this histogram.
		/// </summary>
		public HistSpecification HistSpec
		{
			get { return this.histSpec; }
            set { this.histSpec = value; }
		}

		public double MeanLuminance 
		{
			get { return this.meanLuminance; }
            set { this.meanLuminance = value; }
		}

        /// <summary>
        /// The luminance level below which half of the counted pixels lie
        /// </summary>
        public double Median
        {
            get
            {
                ulong total = 0, below = 0;
                foreach (ulong count in this.histogram) total += count;
                for (int i = 0; i < 256; i++)
                {
                    below += this.histogram[i];
                    if (total > 0 && 2 * below >= total) return i;
                }
                return 0;
            }
        }

        /// <summary>
        /// The lowest luminance level with a nonzero count
        /// </summary>
        public double Minimum
        {
            get
            {
                for (int i = 0; i < 256; i++)
                    if (this.histogram[i] > 0) return i;
                return 0;
            }
        }

        /// <summary>
        /// The highest luminance level with a nonzero count
        /// </summary>
        public double Maximum
        {
            get
            {
                for (int i = 255; i >= 0; i--)
                    if (this.histogram[i] > 0) return i;
                return 0;
            }
        }

        /// <summary>
        /// The standard deviation of the luminance levels
        /// </summary>
        public double Deviation
        {
            get
            {
                double n = 0, sum = 0, sumSquares = 0;
                for (int i = 0; i < 256; i++)
                {
                    n += this.histogram[i];
                    sum += (double)this.histogram[i] * i;
                    sumSquares += (double)this.histogram[i] * i * i;
                }
                if (n == 0) return 0;
                double mean = sum / n;
                return Math.Sqrt(Math.Max(0, sumSquares / n - mean * mean));
            }
        }

        /// <summary>
        /// Initializes global variables to safe values, empty histogram and zero mean.
        /// Should be called as first task in every constructor
        /// </summary>
        private void initalize()
        {
            // Allocates fresh arrays rather than clearing, so a clone made earlier keeps its own
            // arrays after this object recomputes.
            this.histogram = new ulong[256];
            this.redHistogram = new ulong[256];
            this.greenHistogram = new ulong[256];
            this.blueHistogram = new ulong[256];

            // Maxima and count start at 1, not 0, because the draw methods divide by them.
            this.maxHistogram = 1;
            this.rgbMaxHistogram = 1;
            this.count = 1;

            this.fhisto = new double[256];
            this.redfHisto = new double[256];
            this.greenfHisto = new double[256];
            this.bluefHisto = new double[256];

            this.maxfHisto = 1.0;
            this.rgbMaxfHisto = 1.0;
            this.feathercount = 1.0;
            this.meanLuminance = 0.0;

            this.PeakRgb = this.PeakRed = this.PeakGreen = this.PeakBlue = 0.0;

            this.clippedRed = this.clippedGreen = this.clippedBlue = 0;
            this.clippedRedWeight = this.clippedGreenWeight = this.clippedBlueWeight = 0.0;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public Histogram()
        {
            // Must run before histSpec is set; initalize does not touch histSpec, but the arrays
            // it allocates are required by every other method.
            initalize();

            // to not share reference of histSpec
            this.histSpec = (HistSpecification)DefaultSpec.Clone();
        }

        /// <summary>
        /// Constructor that allows specification of histogram display method
        /// </summary>
        /// <param name="theSpec"></param>
        public Histogram(HistSpecification theSpec)
        {
            initalize();

            // to not share reference of histSpec
            this.histSpec = (HistSpecification)theSpec.Clone();
        }

        /// <summary>
        /// Supports object cloning, such as for thumbnails and cache storage
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // MemberwiseClone copies array references, so the clone shares its bin arrays and
            // histSpec with this object until one of them calls initalize and gets new arrays.
            Histogram myClone = new Histogram();

            // force a byte-for-byte clone
            myClone = (Histogram)this.MemberwiseClone();

            return (object)myClone;
        }

        /// <summary>
        /// Computes the histogram from an EdsHistogram
        /// </summary>
        /// <param name="myEdsHistogram"></param>
        public void LoadSdkHistogram(EDSDK.EdsHistogram myEdsHistogram)
        {
            // Sums are kept in ulong; for an SDK histogram the products Y*i stay far below
            // overflow for realistic pixel counts.
            ulong sum = 0;
            ulong n = 0;
            // Reset to 1 rather than 0 so the draw scale stays nonzero when every SDK bin is
            // empty.
            this.rgbMaxHistogram = 1;
            this.maxHistogram = 1;
            this.PeakRed = 0;
            this.PeakBlue = 0;
            this.PeakGreen = 0;
            this.PeakRgb = 0;

            for (int i = 0; i < 256; i++)
            {
                // The SDK histogram carries exactly 256 Y/R/G/B entries, one per level, matching
                // the local bin arrays.
                EDSDK.EdsYRGB location = (EDSDK.EdsYRGB)myEdsHistogram.line[i];

                this.histogram[i] = location.Y;
                this.redHistogram[i] = location.R;
                this.greenHistogram[i] = location.G;
                this.blueHistogram[i] = location.B;

                if (location.Y > this.maxHistogram)
                { 
                    this.maxHistogram = location.Y;
                }
                if (location.R > this.rgbMaxHistogram)
                {
                    this.rgbMaxHistogram = location.R;
                }
                if (location.G > this.rgbMaxHistogram)
                {
                    this.rgbMaxHistogram = location.G;
                }
                if (location.B > this.rgbMaxHistogram)
                {
                    this.rgbMaxHistogram = location.B;
                }

                sum = sum + location.Y * (ulong)i;
                n = n + location.Y;

                // Bins are scanned in ascending order, so each peak ends as the highest level with
                // a nonzero count.
                if (location.R > 0) this.PeakRed = (double)i;
                if (location.G > 0) this.PeakGreen = (double)i;
                if (location.B > 0) this.PeakBlue = (double)i;
                if ((location.R + location.G + location.B) > 0) this.PeakRgb = (double)i;

            } // for i

            // If all Y counts are zero, n is 0 and the mean becomes NaN; clip counts and count are
            // not updated here.
            this.meanLuminance = (double)sum / (double)n;

            return;
        }

        /// <summary>
        /// Returns the intersection rectangle of the bitmap and the normalized tolerance box in the bitmap
        /// </summary>
        /// <param name="theBitmap"></param>
        /// <param name="theBox"></param>
        /// <returns></returns>
        static public Rectangle ComputeSubRect(Bitmap theBitmap, RectangleF theBox)
        {
            // Returns an empty rectangle for a null bitmap and the whole frame for an empty or
            // out-of-range box.
            Rectangle rr;

            if (theBitmap == null)
                rr = new Rectangle(0, 0, 0, 0);
            else if (theBox.IsEmpty == true)
                rr = new Rectangle(0, 0, theBitmap.Width, theBitmap.Height);
            else
            {
                // Make sure the rectangle's normalized inside the image
                if (theBox.Width > 1.0F || theBox.Height > 1.0F ||
                    theBox.Top > 1.0f || theBox.Bottom > 1.0F ||
                    theBox.Left > 1F || theBox.Right > 1F)
                {
                    // Only values above 1 are rejected; negative coordinates pass through and
                    // yield a rectangle partly outside the bitmap.
                    rr = new Rectangle(0, 0, theBitmap.Width, theBitmap.Height);
                }
                else
                {
                    // Example: on a 400x300 bitmap the default box gives left 100, top 75, width
                    // 200, height 150; casts truncate toward zero.
                    float w = theBitmap.Width * theBox.Width;
                    float h = theBitmap.Height * theBox.Height;
                    float l = theBitmap.Width * theBox.Left;
                    float t = theBitmap.Height * theBox.Top;
                    rr = new Rectangle((int)l, (int)t, (int)w, (int)h);
                }
            }
            return rr;
        }

        /// <summary>
        /// Draws one of the two histograms supported by the system
        /// </summary>
        /// <param name="g"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public void Draw(System.Drawing.Graphics g, int x, int y, int width, int height)
        {
            // Only Uniform uses integer counts; both subrect modes use the weighted double bins,
            // which Compute fills in matching fashion.
            if (this.histSpec.HistMethod == HistSpecification.HistMethods.Uniform)
                this.DrawCountsHistogram(g, x, y, width, height);
            else
                this.DrawWeightedHistogram(g, x, y, width, height);
        }

        /// <summary>
        /// Constructs the histogram from a bitmap
        /// </summary>
        /// <param name="theBitmap"></param>
        public void Compute(Bitmap theBitmap)
        {
            // Must use the same dispatch as Draw, or the drawn bins will be stale or empty.
            if (this.histSpec.HistMethod == HistSpecification.HistMethods.Uniform)
                this.ComputeCounts(theBitmap);
            else
                this.ComputeWeighted(theBitmap);
        }

        /// <summary>
        /// Draws a standard histogram using the histogram's local history to display a set
        /// of standard intensity and RGB histograms
        /// </summary>
        /// <param name="g"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public void DrawCountsHistogram(System.Drawing.Graphics g, int x, int y, int width, int height)
        {
            // These brushes and the font below are created per call and never disposed.
            Brush background = new SolidBrush(Color.FromArgb(69, 69, 69));
            Brush lumBrush = new SolidBrush(Color.FromArgb(170, 69, 69));
            Brush lumBrush2 = new SolidBrush(Color.FromArgb(255, 128, 128));
            Brush greenBrush = new SolidBrush(Color.FromArgb(69, 170, 69));
            Brush greenBrush2 = new SolidBrush(Color.FromArgb(128, 255, 128));
            Brush blueBrush = new SolidBrush(Color.FromArgb(80, 80, 170));
            Brush blueBrush2 = new SolidBrush(Color.FromArgb(128, 128, 255));

            // 256 curve points plus two baseline corners that close the polygon along the bottom
            // of each band.
            Point[] points = new Point[258];

            // important -- fill the background with GUI color
            g.FillRectangle(background, 0, 0, width, height);

            //---------------------------

            int quarterHeight = height / 4;
            int currentTop = 0;

            // first histogram

            currentTop = 0;

            // draw box

            g.DrawRectangle(Pens.DimGray, 0, 0, width / 4, height);
            // Vertical quarter, half and three-quarter guides across the full height; the x and y
            // arguments are ignored, so drawing always starts at the origin.
            g.DrawRectangle(Pens.DimGray, 0, 0, width / 2, height);
            g.DrawRectangle(Pens.DimGray, 0, 0, 3 * width / 4, height);

            // Each band's outline is drawn from the top down to the band's bottom, so later
            // outlines overlap earlier ones.
            g.DrawRectangle(Pens.DimGray, 0, 0, width - 3, currentTop + quarterHeight);

            // compute bar graph
            for (int i = 0; i < 256; i++)
            {
                // Example: width 512 puts bin i at x = 2i; integer math keeps points within
                // 0..width-1.
                points[i].X = (i * width / 256);

                // Log mode clamps counts to at least 1 so empty bins sit on the baseline; when the
                // max is 1 the linear scale is used, since log 1 = 0.
                if (Histogram.logScale == true && this.maxHistogram > 1)
                    points[i].Y = currentTop +
                        (int)((ulong)quarterHeight - Math.Log((double)Math.Max(this.histogram[i], 1), 10.0) * (ulong)quarterHeight / Math.Log((double)Math.Max(this.maxHistogram,1), 10.0));
                else
                    points[i].Y = currentTop + (int)((ulong)quarterHeight - (ulong)this.histogram[i] * (ulong)quarterHeight / this.maxHistogram);
            }

            // Closing corners at the band's bottom edge turn the line into a filled area graph.
            points[256].X = (int)width;
            points[256].Y = (int)(currentTop + quarterHeight);
            points[257].X = 0;
            points[257].Y = (int)(currentTop + quarterHeight);

            // Polygon them
            g.FillPolygon(Brushes.White, points, FillMode.Winding);

            //-------------------------------

            // second histogram

            currentTop = quarterHeight;

            // The second band shows red despite the luminance-named brush; the three color bands
            // share rgbMaxHistogram so their heights can be compared.
            g.DrawRectangle(Pens.DimGray, 0, 0, width - 3, currentTop + quarterHeight);

            // compute bar graph
            for (int i = 0; i < 256; i++)
            {
                if (Histogram.logScale == true && this.rgbMaxHistogram > 1)
                    points[i].Y = currentTop +
                        (int)((ulong)quarterHeight - Math.Log((double)Math.Max(this.redHistogram[i],1), 10.0) * (ulong)quarterHeight / Math.Log((double)Math.Max(this.rgbMaxHistogram,1), 10.0));
                else
                    points[i].Y = currentTop + (int)((ulong)quarterHeight - (ulong)this.redHistogram[i] * (ulong)quarterHeight / this.rgbMaxHistogram);
            }

            points[256].X = (int)width;
            points[256].Y = (int)(currentTop + quarterHeight);
            points[257].X = 0;
            points[257].Y = (int)(currentTop + quarterHeight);


            // Polygon them
            g.FillPolygon(lumBrush, points, FillMode.Winding);

            // Clip labels are drawn only for the three color bands; luminance has no clip count.
            float sz = 8;
            using Font font = new Font("Tahoma", (float)sz);

            string s = "";
            double n = 0;

            if (clippedRed != 0)
            {
                // Percentage of all scanned pixels; count is 1 after construction, so a histogram
                // loaded only from the SDK reports against 1.
                n = (double)clippedRed * 100 / (double)count;
                s = String.Format("{0:n2}% clipped", n);
                g.DrawString(s, font, lumBrush2, (PointF)(new PointF(0, (int)currentTop)));
            }

            //-------------------------------

            currentTop = 2 * quarterHeight;

            // Green band scaled by the shared RGB maximum.
            g.DrawRectangle(Pens.DimGray, 0, 0, width - 3, currentTop + quarterHeight);

            // compute bar graph
            for (int i = 0; i < 256; i++)
            {
                if (Histogram.logScale == true && this.rgbMaxHistogram > 1)
                    points[i].Y = currentTop +
                        (int)((ulong)quarterHeight - Math.Log((double)Math.Max(this.greenHistogram[i],1), 10.0) * (ulong)quarterHeight / Math.Log((double)Math.Max(this.rgbMaxHistogram,1), 10.0));
                else
                    points[i].Y = currentTop + (int)((ulong)quarterHeight - (ulong)this.greenHistogram[i] * (ulong)quarterHeight / this.rgbMaxHistogram);
            }

            points[256].X = (int)width;
            points[256].Y = (int)(currentTop + quarterHeight);
            points[257].X = 0;
            points[257].Y = (int)(currentTop + quarterHeight);

            // Polygon them
            g.FillPolygon(greenBrush, points, FillMode.Winding);

            if (clippedGreen != 0)
            {
                n = (double)clippedGreen * 100 / (double)count;
                s = String.Format("{0:n2}% clipped", n);
                g.DrawString(s, font, greenBrush2, (PointF)(new PointF(0, (int)currentTop)));
            }

            //-------------------------------

            //
            // fourth histogram
            //

            currentTop = 3*quarterHeight;

            // Blue band in the bottom quarter.
            g.DrawRectangle(Pens.DimGray, 0, 0, width - 3, currentTop + quarterHeight);

            // compute bar graph
            for (int i = 0; i < 256; i++)
            {
                if (Histogram.logScale == true && this.rgbMaxHistogram > 1)
                    points[i].Y = currentTop +
                            (int)((ulong)quarterHeight - Math.Log((double)Math.Max(this.blueHistogram[i], 1), 10.0) * (ulong)quarterHeight / Math.Log((double)Math.Max(this.rgbMaxHistogram, 1), 10.0));
                else
                    points[i].Y = currentTop + (int)((ulong)quarterHeight - (ulong)this.blueHistogram[i] * (ulong)quarterHeight / this.rgbMaxHistogram);
            }

            points[256].X = (int)width;
            points[256].Y = (int)(currentTop + quarterHeight);
            points[257].X = 0;
            points[257].Y = (int)(currentTop + quarterHeight);

            // Polygon them
            g.FillPolygon(blueBrush, points, FillMode.Winding);

            if (clippedBlue != 0)
            {
                n = (double)clippedBlue * 100 / (double)count;
                s = String.Format("{0:n2}% clipped", n);
                g.DrawString(s, font, blueBrush2, (PointF)(new PointF(0, (int)currentTop)));
            }

        } // Histogram.DrawCountsHistogram

        /// <summary>
        /// Constructs a standard histogram from a bitmap
        /// </summary>
        /// <param name="theBitmap"></param>
        public void ComputeCounts(Bitmap theBitmap)
        {
            // Locks the whole bitmap as 24bpp, so each pixel is 3 bytes in B,G,R order and rows
            // are Stride bytes apart.
            ulong total, pixel;
            double sum;
            double luminance = 0.0;

            this.PeakRed = 0;
            this.PeakBlue = 0;
            this.PeakGreen = 0;
            this.PeakRgb = 0;

            if (theBitmap != null)
            {
                Rectangle bitmapRect = new Rectangle(0, 0, theBitmap.Width, theBitmap.Height);

                // The lock must be released by UnlockBits below; an exception inside the loop
                // would leave the bitmap locked.
                BitmapData buffer = theBitmap.LockBits(bitmapRect, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);

                total = 0;
                sum = 0;

                // initalize gives the counters new arrays rather than zeroing the old ones, which a
                // clone may share, and it also resets count, which is zeroed next.
                this.initalize();   // clears peaks

                // count becomes the true pixel total here, unlike the 1 left by initalize.
                this.count = 0;
                this.clippedRed = 0;
                this.clippedGreen = 0;
                this.clippedBlue = 0;

                unsafe
                {

                    byte* bufferPointer = (byte*)buffer.Scan0;

                    for (int y = 0; y < theBitmap.Height; y++)
                    {
                        // Row start comes from Stride, not Width*3, because rows may be padded.
                        pixel = (ulong)y * (ulong)buffer.Stride;

                        for (int x = 0; x < theBitmap.Width; x++)
                        {
                            ulong b = (*(bufferPointer + pixel++)) & 0xFFUL;      // blue
                            ulong g = (*(bufferPointer + pixel++)) & 0xFFUL;      // green
                            ulong r = (*(bufferPointer + pixel++)) & 0xFFUL;      // red

                            // these are rounded so the appearance is
                            // the same as the daylight histogram

                            luminance = (double)((double)r * 0.30 + (double)g * 0.59 + (double)b * 0.11 + 0.5);

                            // Peaks track the highest channel level seen; the 255 cap cannot be
                            // reached from byte data but bounds the value.
                            this.PeakRgb = Math.Min(Math.Max(this.PeakRgb, (double)Math.Max(r, Math.Max(g, b))), 255.0);

                            this.PeakRed = Math.Min(Math.Max(this.PeakRed, (double)r), 255.0);
                            this.PeakGreen = Math.Min(Math.Max(this.PeakGreen, (double)g), 255.0);
                            this.PeakBlue = Math.Min(Math.Max(this.PeakBlue, (double)b), 255.0);

                            // The +0.5 rounds before truncation; the maximum 255*1.0+0.5 gives
                            // 255, and the mask keeps any index within 0..255.
                            int index = ((int)luminance) & 0xFF;

                            // Black pixels (index 0) are left out of the luminance bins and the
                            // mean, but count still includes them.
                            if (index != 0)
                            {
                                this.histogram[index]++;
                                total++;
                            }

                            // Bin 0 stays zero, so checking it here never raises the maximum.
                            if (this.histogram[index] > this.maxHistogram) this.maxHistogram = this.histogram[index];

                            // Zero-level channel values are not counted, so channel bin 0 stays
                            // empty and the maximum is driven by non-black levels.
                            if (r != 0) this.redHistogram[r]++;
                            if (g != 0) this.greenHistogram[g]++;
                            if (b != 0) this.blueHistogram[b]++;

                            if (this.redHistogram[r] > this.rgbMaxHistogram) this.rgbMaxHistogram = this.redHistogram[r];
                            if (this.greenHistogram[g] > this.rgbMaxHistogram) this.rgbMaxHistogram = this.greenHistogram[g];
                            if (this.blueHistogram[b] > this.rgbMaxHistogram) this.rgbMaxHistogram = this.blueHistogram[b];

                            // sum adds index for every pixel, black ones included as 0, while
                            // total counts only non-black, so the mean is over non-black pixels.
                            sum = sum + (ulong)index;
                            this.count++;

                            // Clip counts include every pixel in the frame regardless of mode.
                            if (r == 0xFF) this.clippedRed++;
                            if (g == 0xFF) this.clippedGreen++;
                            if (b == 0xFF) this.clippedBlue++;

                        } // for x

                    } // for y

                } // unsafe

                theBitmap.UnlockBits(buffer);

                /* compute the mean */
                if (total > 0)
                    this.meanLuminance = (double)sum / (double)total;
                else
                    this.meanLuminance = 0.0;

            } // not null

            return;

        } // Histogram.ComputeCounts

        /// <summary>
        /// Computes a normalized value from a polar distance in 0..1
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private double FeatherDegrade(int x, int y)
        {
            // Weight falls off as a raised cosine from 1 at the rect center to 0 at one full rect
            // width or height away, then stays 0.
            double width = this.histRect.Width;
            double height = this.histRect.Height;

            double dist_x = Math.Min(Math.Abs(x - this.histCenter.X), width);
            double dist_y = Math.Min(Math.Abs(y - this.histCenter.Y), height);

            // Example: for a 200-wide rect, 100 px from center gives 0.5+0.5*cos(pi/2) = 0.5 on
            // that axis; the two axes multiply.
            double gauss_x = 0.5 + 0.5 * Math.Cos(3.14159 * dist_x / width);
            double gauss_y = 0.5 + 0.5 * Math.Cos(3.14159 * dist_y / height);

            double gauss = gauss_x * gauss_y;

            return gauss;
        }

        /// <summary>
        /// Draws a feathered histogram using the histogram's local history to display a set
        /// of feathered intensity and RGB histograms
        /// </summary>
        /// <param name="g"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public void DrawWeightedHistogram(System.Drawing.Graphics g, int x, int y, int width, int height)
        {
            Brush background = new SolidBrush(Color.FromArgb(69, 69, 69));
            Brush lumBrush = new SolidBrush(Color.FromArgb(170, 69, 69));
            Brush lumBrush2 = new SolidBrush(Color.FromArgb(255, 128, 128));
            Brush greenBrush = new SolidBrush(Color.FromArgb(69, 170, 69));
            Brush greenBrush2 = new SolidBrush(Color.FromArgb(128, 255, 128));
            Brush blueBrush = new SolidBrush(Color.FromArgb(80, 80, 170));
            Brush blueBrush2 = new SolidBrush(Color.FromArgb(128, 128, 255));

            Point[] points = new Point[258];

            // important -- fill the background with GUI color
            g.FillRectangle(background, 0, 0, width, height);

            //---------------------------

            int quarterHeight = height / 4;
            int currentTop = 0;

            // first histogram

            currentTop = 0;

            // draw box

            g.DrawRectangle(Pens.DimGray, 0, 0, width / 4, height);
            g.DrawRectangle(Pens.DimGray, 0, 0, width / 2, height);
            g.DrawRectangle(Pens.DimGray, 0, 0, 3 * width / 4, height);

            g.DrawRectangle(Pens.DimGray, 0, 0, width - 3, currentTop + quarterHeight);

            // compute bar graph
            for (int i = 0; i < 256; i++)
            {
                // Same layout as the count graph, but over the weighted double bins and their
                // maxima.
                points[i].X = (i * width / 256);

                // Weights below 1 are clamped to 1 before the log, so lightly weighted bins sit on
                // the baseline.
                if (Histogram.logScale == true && this.maxfHisto > 1)
                    points[i].Y = currentTop +
                        (int)((ulong)quarterHeight - Math.Log(Math.Max(this.fhisto[i], 1), 10.0) * (ulong)quarterHeight / Math.Log(Math.Max(this.maxfHisto, 1), 10.0));
                else
                    points[i].Y = currentTop + (int)((ulong)quarterHeight - this.fhisto[i] * (ulong)quarterHeight / this.maxfHisto);
            }

            points[256].X = (int)width;
            points[256].Y = (int)(currentTop + quarterHeight);
            points[257].X = 0;
            points[257].Y = (int)(currentTop + quarterHeight);

            // Polygon them
            g.FillPolygon(Brushes.White, points, FillMode.Winding);

            //-------------------------------

            // second histogram

            currentTop = quarterHeight;

            g.DrawRectangle(Pens.DimGray, 0, 0, width - 3, currentTop + quarterHeight);

            // compute bar graph
            for (int i = 0; i < 256; i++)
            {
                if (Histogram.logScale == true && this.rgbMaxfHisto > 1)
                    points[i].Y = currentTop +
                        (int)((ulong)quarterHeight - Math.Log(Math.Max(this.redfHisto[i], 1), 10.0) * (ulong)quarterHeight / Math.Log(Math.Max(this.rgbMaxfHisto, 1), 10.0));
                else
                    points[i].Y = currentTop + (int)((ulong)quarterHeight - this.redfHisto[i] * (ulong)quarterHeight / this.rgbMaxfHisto);
            }

            points[256].X = (int)width;
            points[256].Y = (int)(currentTop + quarterHeight);
            points[257].X = 0;
            points[257].Y = (int)(currentTop + quarterHeight);


            // Polygon them
            g.FillPolygon(lumBrush, points, FillMode.Winding);

            float sz = 8;
            using Font font = new Font("Tahoma", (float)sz);

            string s = "";
            double n = 0;

            if (clippedRedWeight > 0)
            {
                // convert the feathered pixel count to an estimate of unfeathered pixels
                n = this.clippedRedWeight * 100.0 / this.feathercount;
                s = String.Format("{0:n2}% clipped", n);
                g.DrawString(s, font, lumBrush2, (PointF)(new PointF(0, (int)currentTop)));
            }

            //-------------------------------

            currentTop = 2 * quarterHeight;

            g.DrawRectangle(Pens.DimGray, 0, 0, width - 3, currentTop + quarterHeight);

            // compute bar graph
            for (int i = 0; i < 256; i++)
            {
                if (Histogram.logScale == true && this.rgbMaxfHisto > 1)
                    points[i].Y = currentTop +
                        (int)((ulong)quarterHeight - Math.Log(Math.Max(this.greenfHisto[i], 1), 10.0) * (ulong)quarterHeight / Math.Log(Math.Max(this.rgbMaxfHisto, 1), 10.0));
                else
                    points[i].Y = currentTop + (int)((ulong)quarterHeight - this.greenfHisto[i] * (ulong)quarterHeight / this.rgbMaxfHisto);
            }

            points[256].X = (int)width;
            points[256].Y = (int)(currentTop + quarterHeight);
            points[257].X = 0;
            points[257].Y = (int)(currentTop + quarterHeight);

            // Polygon them
            g.FillPolygon(greenBrush, points, FillMode.Winding);

            if (clippedGreenWeight > 0)
            {
                n = this.clippedGreenWeight * 100.0 / this.feathercount;
                s = String.Format("{0:n2}% clipped", n);
                g.DrawString(s, font, greenBrush2, (PointF)(new PointF(0, (int)currentTop)));
            }

            //-------------------------------

            //
            // fourth histogram
            //

            currentTop = 3 * quarterHeight;

            g.DrawRectangle(Pens.DimGray, 0, 0, width - 3, currentTop + quarterHeight);

            // compute bar graph
            for (int i = 0; i < 256; i++)
            {
                if (Histogram.logScale == true && this.rgbMaxfHisto > 1)
                    points[i].Y = currentTop +
                            (int)((ulong)quarterHeight - Math.Log(Math.Max(this.bluefHisto[i], 1), 10.0) * (ulong)quarterHeight / Math.Log(Math.Max(this.rgbMaxfHisto, 1), 10.0));
                else
                    points[i].Y = currentTop + (int)((ulong)quarterHeight - this.bluefHisto[i] * (ulong)quarterHeight / this.rgbMaxfHisto);
            }

            points[256].X = (int)width;
            points[256].Y = (int)(currentTop + quarterHeight);
            points[257].X = 0;
            points[257].Y = (int)(currentTop + quarterHeight);

            // Polygon them
            g.FillPolygon(blueBrush, points, FillMode.Winding);

            if (clippedBlueWeight > 0)
            {
                n = this.clippedBlueWeight * 100 / this.feathercount;
                s = String.Format("{0:n2}% clipped", n);
                g.DrawString(s, font, blueBrush2, (PointF)(new PointF(0, (int)currentTop)));
            }

        } // Histogram.DrawWeightedHistogram

        /// <summary>
        /// Constructs a feathered histogram from the feathered version of the bitmap
        /// </summary>
        /// <param name="theBitmap"></param>
        public void ComputeWeighted(Bitmap theBitmap)
        {
            // working variables
            double luminance, acc, d;

            // sanitize
            Rectangle historyBufferRectangle = TalmeVio.Histogram.ComputeSubRect(theBitmap, this.HistSpec.SubRectF);

            this.PeakRed = 0;
            this.PeakBlue = 0;
            this.PeakGreen = 0;
            this.PeakRgb = 0.0;

            this.histRect = Histogram.ComputeSubRect(theBitmap, HistSpec.SubRectF);
            // FeatherDegrade reads histRect and histCenter, so these must be set before any pixel
            // is weighted.
            this.histCenter = new Point((this.histRect.Left + this.histRect.Right) / 2, (this.histRect.Top + this.histRect.Bottom) / 2);

            if (theBitmap != null)
            {
                Rectangle imageFrameBufferRectangle = new Rectangle(0, 0, theBitmap.Width, theBitmap.Height);

                // Same 3-byte B,G,R layout and Stride row step as ComputeCounts.
                BitmapData buffer = theBitmap.LockBits(imageFrameBufferRectangle, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);

                // initalize gives the weighted counters new arrays rather than zeroing the old ones,
                // which a clone may share, sets the maxima to 1.0 and resets feathercount to 1.0
                // before it is zeroed next.
                this.initalize();   // clears peaks

                acc = 0;
                d = 0;
                this.feathercount = 0;
                this.clippedRed = 0;
                this.clippedGreen = 0;
                this.clippedBlue = 0;

                unsafe
                {

                    ulong bufferpixel;
                    double feather;
                    byte* bufferPointer = (byte*)buffer.Scan0;

                    for (int y = 0; y < theBitmap.Height; y++)
                    {
                        bufferpixel = (ulong)y * (ulong)buffer.Stride;

                        for (int x = 0; x < theBitmap.Width; x++)
                        {
                            feather = 1.0;

                            // The Uniform branch is reachable only through a direct call, since
                            // Compute sends Uniform to ComputeCounts.
                            if (this.histSpec.HistMethod == HistSpecification.HistMethods.Uniform)
                            {
                                feather = 1.0;
                            } // uniform
                            else if (this.histSpec.HistMethod == HistSpecification.HistMethods.FeatheredSubrect)
                            {
                                // feather from the center of the rectangle
                                feather = this.FeatherDegrade(x, y);
                            } // feathered subrect
                            else if (this.histSpec.HistMethod == HistSpecification.HistMethods.Subrect)
                            {
                                // within the rectangle, set it to one and zero outside
                                if ((x >= historyBufferRectangle.Left && x <= historyBufferRectangle.Right) && (y >= historyBufferRectangle.Top && y <= historyBufferRectangle.Bottom))
                                    feather = 1.0;
                                else
                                    feather = 0;
                            } // subrect

                            ulong b = (*(bufferPointer + bufferpixel++)) & 0xFFUL;      // blue
                            ulong g = (*(bufferPointer + bufferpixel++)) & 0xFFUL;      // green
                            ulong r = (*(bufferPointer + bufferpixel++)) & 0xFFUL;      // red

                            luminance = (double)((double)r * 0.30 + (double)g * 0.59 + (double)b * 0.11 + 0.5);
                            this.PeakRgb = Math.Min(Math.Max(this.PeakRgb, (double)Math.Max(r, Math.Max(g, b))), 255.0);

                            this.PeakRed   = Math.Min(Math.Max(this.PeakRed, (double)r), 255.0);
                            this.PeakGreen = Math.Min(Math.Max(this.PeakGreen, (double)g), 255.0);
                            this.PeakBlue  = Math.Min(Math.Max(this.PeakBlue, (double)b), 255.0);

                            int index = ((int)luminance) & 0xFF;

                            // As with counts, black pixels add no weight to the mean's divisor d.
                            if (index != 0)
                            {
                                this.fhisto[index] = this.fhisto[index] + feather;
                                d = d + feather;
                            }

                            if (this.fhisto[index] > this.maxfHisto) this.maxfHisto = this.fhisto[index];

                            if (r != 0) this.redfHisto[r] += feather;
                            if (g != 0) this.greenfHisto[g] += feather;
                            if (b != 0) this.bluefHisto[b] += feather;

                            if (this.redfHisto[r] > this.rgbMaxfHisto) this.rgbMaxfHisto = this.redfHisto[r];
                            if (this.greenfHisto[g] > this.rgbMaxfHisto) this.rgbMaxfHisto = this.greenfHisto[g];
                            if (this.bluefHisto[b] > this.rgbMaxfHisto) this.rgbMaxfHisto = this.bluefHisto[b];

                            // acc uses the unrounded luminance with +0.5, unlike the count path,
                            // which sums integer bins.
                            acc = acc + (double)luminance * feather;
                            // feathercount includes black pixels, so it is the divisor for the
                            // clip percentages, not for the mean.
                            this.feathercount = this.feathercount + feather;

                            if (r == 0xFF) { this.clippedRed++; this.clippedRedWeight += feather; }
                            if (g == 0xFF) { this.clippedGreen++; this.clippedGreenWeight += feather; }
                            if (b == 0xFF) { this.clippedBlue++; this.clippedBlueWeight += feather; }

                        } // x
                    } // y

                } // unsafe

                theBitmap.UnlockBits(buffer);

                /* compute the mean */
                if (d > 0)
                    this.meanLuminance = (double)acc / d;
                else
                    this.meanLuminance = 0.0;

            } // not null

            return;

        } // Histogram.ComputeWeighted

        /// <summary>
        /// This is the feathered bin load, coerced to a double
        /// </summary>
        private double feathercount;

        /// <summary>
        /// Feather weight of the pixels with a channel value of 255, per channel
        /// </summary>
        private double clippedRedWeight, clippedGreenWeight, clippedBlueWeight;

        /// <summary>
        /// From a bitmap, modify the image to highlight the pixels which are active,
        /// keeping the pixel colors
        /// </summary>
        /// <param name="theBitmap"></param>
        public void ApplyWeightToBitmap(Bitmap theBitmap)
        {
            // sanitize
            Rectangle historyBufferRectangle = TalmeVio.Histogram.ComputeSubRect(theBitmap, this.HistSpec.SubRectF);

            // FeatherDegrade depends on these, so they must be set before the pixel loop.
            this.histRect = Histogram.ComputeSubRect(theBitmap, HistSpec.SubRectF);
            this.histCenter = new Point((this.histRect.Left + this.histRect.Right) / 2, (this.histRect.Top + this.histRect.Bottom) / 2);

            ulong rowpixel, pixel;

            // theBitmap is dereferenced here before the null check below.
            Rectangle buffer_rect = new Rectangle(0, 0, theBitmap.Width, theBitmap.Height);   // whole bitmap

            float degrade;

            if (theBitmap != null)
            {
                // ReadWrite lock, since pixels are rewritten in place.
                BitmapData bitmapData = theBitmap.LockBits(new Rectangle(0, 0, theBitmap.Width, theBitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

                unsafe
                {

                    float degraded_r, degraded_g, degraded_b;
                    ulong r, g, b;
                    byte* bufferPointer = (byte*)bitmapData.Scan0;

                    for (int y = buffer_rect.Top; y < buffer_rect.Bottom; y++)
                    {
                        rowpixel = (ulong)y * (ulong)bitmapData.Stride;

                        // Left is always 0 here, so this offset adds nothing; a nonzero left would
                        // use 4 bytes per pixel against the 3-byte layout.
                        rowpixel += (ulong)buffer_rect.Left * 4;

                        for (int x = buffer_rect.Left; x < buffer_rect.Right; x++)
                        {
                            // Keeps the pixel's start so the scaled values are written back over
                            // the bytes just read.
                            ulong tempRowPixel = rowpixel;

                            b = (*(bufferPointer + rowpixel++)) & 0xFFUL;      // blue
                            g = (*(bufferPointer + rowpixel++)) & 0xFFUL;      // green
                            r = (*(bufferPointer + rowpixel++)) & 0xFFUL;      // red

                            // default in case no feathering
                            degrade = 1.0f;

                            if (this.histSpec.HistMethod == HistSpecification.HistMethods.Uniform)
                            {
                                degrade = 1.0f;

                            } // uniform
                            else if (this.histSpec.HistMethod == HistSpecification.HistMethods.FeatheredSubrect)
                            {
                                double d = this.FeatherDegrade(x, y);
                                degrade = (float)d;

                            } // feathered subrect
                            else if (this.histSpec.HistMethod == HistSpecification.HistMethods.Subrect)
                            {
                                if ((x >= historyBufferRectangle.Left && x <= historyBufferRectangle.Right) && (y >= historyBufferRectangle.Top && y <= historyBufferRectangle.Bottom))
                                    degrade = 1.0f;
                                else
                                    degrade = 0.0f;
                            } // subrect

                            {
                                // Weights lie in 0..1, so channels only darken; the 255 clamp
                                // guards the cast below.
                                degraded_r = (float)r * degrade;
                                degraded_g = (float)g * degrade;
                                degraded_b = (float)b * degrade;

                                if (degraded_r > 255) degraded_r = 255;
                                if (degraded_g > 255) degraded_g = 255;
                                if (degraded_b > 255) degraded_b = 255;

                                r = (ulong)(degraded_r + 0) & 0xFF;
                                g = (ulong)(degraded_g + 0) & 0xFF;
                                b = (ulong)(degraded_b + 0) & 0xFF;

                                pixel = tempRowPixel;

                                *(bufferPointer + pixel++) = (byte)(b & 0xFF);
                                *(bufferPointer + pixel++) = (byte)(g & 0xFF);
                                *(bufferPointer + pixel++) = (byte)(r & 0xFF);

                            }

                        } // x

                    } // y

                } // unsafe

                theBitmap.UnlockBits(bitmapData);

            } // not null

        } // Histogram.ApplyWeightToBitmap

    } // Histogram

} // namespace TalmeVio

/* Histogram.cs */
