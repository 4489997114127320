/*
 * Keeps the frame lists of a timelapse program and draws them on a preview panel. AllFrames holds
 * the program's frames, loaded by LoadSession or StartSession. ScriptFrames and BackupFrames hold
 * deep clones of those frames, and the script's clones are shifted so that the first one falls on
 * a chosen start time. ImageFrames is rebuilt from an image log and can be moved in time so that a
 * sun-elevation crossing lines up with a stored crossing time. DrawGraph and DrawFrameLabels
 * render these lists. The panel's mouse handlers drag a time marker whose position is kept as a
 * fraction of the graph width.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Windows.Forms;

using TalmeVio;
using TordeVex;

namespace Timelapse.Ui
{
    /// <summary>
    /// Support class for Timelapse.
    /// </summary>
	public partial class TimelapseTimeline
	{
		/// <summary>
		/// Pixel insets between the panel edge and the plotted area; DrawGraph subtracts them from
		/// the width and height it is given to get graphBounds.
		/// </summary>
		private const int	LeftMargin	= 12;
		private const int	BottomMargin	= 10;
		private const int	TopMargin	= 16;
		private const int	RightMargin	= 8;

		/// <summary>
		/// Built once in the constructor and filled by DrawGraph at the marker's x position, with
		/// its tip at the local origin.
		/// </summary>
		private GraphicsPath markerPath	= null;
		/// <summary>
		/// Marker position as a fraction of the graph width; dragging keeps it within 0..1, while
		/// SetTimeOfDay only caps it at 1.
		/// </summary>
		private double timeFraction	= 0;
		/// <summary>
		/// rangeStart and rangeEnd are both set to StartTime in the constructor, so SetTimeOfDay
		/// yields 0 until the range is widened.
		/// </summary>
		private DateTime	rangeStart	= DateTime.MinValue;
		private DateTime	rangeEnd	= DateTime.MinValue;

		/// <summary>
		/// True only between a mouse-down inside markerBounds and the next mouse-up or mouse-leave;
		/// OnGraphMouseMove moves the marker only while it is set.
		/// </summary>
		private bool			draggingMarker		= false;
		private GraphicsPath	arrowPath	= null;
		private OverlayPalette			palette		= new OverlayPalette();

		/// <summary>
		/// Hit area of the marker, recomputed by each DrawGraph call, so a press is only caught
		/// where the marker was last drawn.
		/// </summary>
		private Rectangle markerBounds	= new Rectangle(0,0, 10, 10);
		private Rectangle panelBounds	= new Rectangle(0,0, 400, 300);
		/// <summary>
		/// Plot rectangle from the last DrawGraph call; OnGraphMouseMove maps the mouse x through
		/// it, so before the first draw the constructor's default rectangle is used.
		/// </summary>
		private Rectangle graphBounds	= new Rectangle(10, 10, 200, 300);

		public ArrayList AllFrames		= null; // list of states used in the timelapse program
		public ArrayList BackupFrames		= new ArrayList();
		private ArrayList sessionFrames = null;
		public TimelapseFrame SelectedFrame = null;
		/// <summary>
		/// Deep clones of AllFrames with shifted times; HasScript is true whenever this list is
		/// non-empty, and a non-empty script takes the place of AllFrames in drawing.
		/// </summary>
		public ArrayList ScriptFrames = new ArrayList();
		/// <summary>
		/// Frames built from an image log by ApplyImageLog and drawn as the second line of the
		/// graph.
		/// </summary>
		public ArrayList ImageFrames = null;

		private GraphMode graphMode		= GraphMode.EXPOSURE;		// what to draw in the graph panel

		public DateTime		StartTime		= DateTime.Now;
		public DateTime		EndTime;

		private bool programRunning		= false;
		private bool useSunAngle		= false;
		private bool fillScriptOnStart		= false;
		private bool sunAngleFilter   		= false;
		private global::CameraControl2.CameraController cameraControl		= null;
		private bool usePositiveCrossing = false;
		private DateTime positiveCrossingTime       = DateTime.Now;

        private bool useNegativeCrossing = false;
        private DateTime negativeCrossingTime   = DateTime.Now;
        private DateTime firstImageTime     = DateTime.Now;

        public static bool previewMode = false;
        private static bool simulateAutoRamp = false;
        /// <summary>
        /// Static, so one value is shared by every instance; each new TimelapseTimeline resets it
        /// to null.
        /// </summary>
        public static MessageHandler messageCallback = null;

        public bool DraggingTimeMarker
        {   // read
            get
            {
                return draggingMarker;
            }
        }

        public bool HasScript
        {
            get
            {
                return this.ScriptFrames.Count > 0;
            }
        }

        /// <summary>
        /// Keeps track of whether the program is currently running.
        /// </summary>
        public bool ProgramRunning
        {   // read
            get
            {
                return this.programRunning;
            }
            // The start-up steps run whenever the stored state is not running, before the new
            // value is stored, so assigning false while stopped also runs them.
            set
            {
                bool	tmp = this.programRunning;
                if (!tmp)
                {
                    this.StartTime = DateTime.Now;
                    // A script is made from AllFrames only when none exists yet and
                    // fillScriptOnStart is set. Either way the backup is taken and the script is
                    // shifted to the new StartTime.
                    tmp = ( this.HasScript || !this.fillScriptOnStart );
                    if (!tmp)
                    {
                        this.CopyFramesToScript();
                    }
                    this.CopyFramesToBackup();
                    this.ShiftFrameTimes(this.StartTime);
                }

                this.programRunning = value;
            }
        }

		public bool UseSunAngle
		{   // read
			get
			{
				return this.useSunAngle;
			}
			set
			{
				this.useSunAngle = value;
			}
		}

        /// <summary>
        /// What to draw in the graph panel.
        /// </summary>
		public GraphMode GraphData
		{   // read
			get
			{
				return this.graphMode;
			}
			set
			{
				this.graphMode = value;
			}
		}

		/// <summary>
		/// Sets the marker position in the graph from the time of day.
		/// </summary>
		/// <param name="time"></param>
		public void SetTimeOfDay(DateTime time)
		{
				// Any exception, such as a date addition going out of range, is swallowed, and
				// timeFraction then keeps its previous value.
				try
				{
					 TimeSpan range = this.rangeEnd.Subtract(this.rangeStart);
					 DateTime moment   = this.rangeStart.Date.Add(time.TimeOfDay);
					 TimeSpan elapsed  = moment.Subtract(this.rangeStart);

					 // For example, with a range from 06:00 to 18:00 on one day and a time of
					 // 12:00, elapsed is 6 h of a 12 h range, so the fraction is 0.5. A range of
					 // one tick or less gives 0.
					 if (range.Ticks > 1) this.timeFraction   = (double)elapsed.Ticks/(double)Math.Max(range.Ticks, 1d);
						 else this.timeFraction = 0;

					 // Only the upper end is capped. A time of 20:00 gives 14/12 and is capped to
					 // 1.0, while 04:00 gives -2/12 and stays negative.
					 this.timeFraction = Math.Min( this.timeFraction, 1.0);
				}
				catch{} // do nothing	

		}

		public double GetTimeFraction()
		{
			return timeFraction;	
		}

        public bool SimulateAutoRamp
        {
            // The getter always returns false, and the setter stores false whatever value it is
            // given.
            get
            {
                return false;
            }
            set
            {
                simulateAutoRamp = false; // force to off
            }
        }
        private bool autoRampSimulated = false;


        /// <summary>
        /// Sets up empty frame lists, default rectangles and the marker and arrow shapes. It then
        /// subscribes to the panel's mouse events, so the instance receives drag input from that
        /// panel for as long as the subscriptions last.
        /// </summary>
        public TimelapseTimeline(PreviewPanel panel)
        {
            this.AllFrames		= new ArrayList();
            this.sessionFrames = new ArrayList();
            this.SelectedFrame = null;


            this.ScriptFrames	= new ArrayList();
            this.BackupFrames = new ArrayList();

            this.GraphData = GraphMode.EXPOSURE;

            {
                this.palette = new OverlayPalette(); // the root elements that hold colors and configuration
            }


            panelBounds	= new Rectangle(0, 0, 400, 300);
            markerBounds	= new Rectangle(0, 0, 10, 10);
            graphBounds	= new Rectangle(10, 10, 200, 300);

            timeFraction = 0;

            // A closed pentagon 10 px wide and 12 px tall, with its point at (0,0) facing up and
            // its flat base at y = 12.
            this.markerPath	= new GraphicsPath();
            this.markerPath.AddLine(0, 0, -5, 5);
            this.markerPath.AddLine(-5, 5, -5, 12);
            this.markerPath.AddLine(-5, 12, 5, 12);
            this.markerPath.AddLine(5, 12, 5, 5);
            this.markerPath.AddLine(5, 5, 0, 0);

            this.StartTime	= DateTime.Now;
            // A zero-length range makes SetTimeOfDay return a fraction of 0 until rangeStart and
            // rangeEnd differ.
            this.rangeEnd = this.rangeStart	= this.StartTime;

            this.programRunning	= false;

            // A right-pointing triangle with its tip at the origin and its back edge at x = -8.
            this.arrowPath = new GraphicsPath();
            this.arrowPath.AddLine(0, 0, -8, -8);
            this.arrowPath.AddLine(-8, -8, -8, 8);
            this.arrowPath.AddLine(-8, 8, 0, 0);

            this.useSunAngle	= false;
            this.sunAngleFilter = false;
            this.cameraControl = null;

            this.ImageFrames = new ArrayList();

            this.usePositiveCrossing = false;
            this.useNegativeCrossing = false;

            this.positiveCrossingTime    = DateTime.Now;
            this.negativeCrossingTime   = DateTime.Now;
            this.firstImageTime     = DateTime.Now;

            // Resets the static callback, which affects any other instance that shares it.
            messageCallback = null;

            this.autoRampSimulated = false;

            // register all the actions
            panel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnGraphMouseDown);
            // MouseDown starts a drag and MouseMove updates the marker; MouseUp and MouseLeave
            // both end the drag, so leaving the panel drops the marker where it is.
            panel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnGraphMouseUp);
            panel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnGraphMouseMove);
            panel.MouseLeave += new EventHandler(this.OnGraphMouseLeave);

        }

        /// <summary>
        /// Get the date of the first history item
        /// </summary>
        public string GetFirstImageDate()
        {
            // Returns an empty string when no image frames are loaded, even if firstImageTime
            // holds a value.
            if (this.ImageFrames.Count > 0) return this.firstImageTime.ToShortDateString();
            return "";
        }


		/// <summary>
		/// Wraps the log entry in an ExposureRecord and stamps the new frame with that record's
		/// shutter release time. The frame is appended to ImageFrames and also returned, so the
		/// caller can read its sun angle.
		/// </summary>
		public TimelapseFrame AddImageFrame(ValsaRo.SessionHistory.ImageInfo info)
		{
            AutoRamp.ExposureRecord oImageConditions = new AutoRamp.ExposureRecord(info);
            TimelapseFrame t = new TimelapseFrame(oImageConditions.ShutterReleaseTime);
			
			t.Info	= oImageConditions;
            this.ImageFrames.Add(t);
			
            return t;
		}

		public void ApplyImageLog(ValsaRo.SessionHistory.ImageLog log)
		{
			// The list is replaced before the null check, so a null or empty log leaves
			// ImageFrames empty and the crossing times unchanged.
			this.ImageFrames    = new ArrayList();
            if (log != null && log.list.Count > 0)
            {
                // Taken from the first log entry before the interleave filter and before any time
                // offset, so it can differ from the first frame's timestamp.
                this.firstImageTime	   = ((ValsaRo.SessionHistory.ImageInfo)log.list[0]).timeShutterReleaseSent; // first date the shutter was released

                // determine the largest value of InterleaveIndex
                int	iInterleaveLevels = 1;
                // Finds the highest InterleaveIndex, starting from 1; only entries at that level
                // become frames below.
                foreach (ValsaRo.SessionHistory.ImageInfo info in log.list)
                {
                    iInterleaveLevels = Math.Max(iInterleaveLevels, info.InterleaveIndex);
                }
                // The first accepted entry only seeds previousAngle; crossings are tested from the
                // second accepted entry on.
                bool  hasPrevious = false;
                
                double previousAngle = 0;

                bool UsedPN = false;
                bool UsedNP = false;

                // These start as the stored crossing times, and each is overwritten by the last
                // matching crossing found in the log.
                DateTime PNItem = this.positiveCrossingTime; // this is the date when the last neg -> pos was found
                DateTime NPItem = this.negativeCrossingTime; 

                // run through the image log elements and collect the sun crossings
                foreach (ValsaRo.SessionHistory.ImageInfo info in log.list)
                {
                    // For example, if the entries have indexes 1, 2, 1, 2, only the two entries
                    // with index 2 are added to ImageFrames.
                    if (info.InterleaveIndex == iInterleaveLevels)
                    {
                        TimelapseFrame frame = this.AddImageFrame(info);

                        double angle = frame.Info.SunElevationAngle;

                        if (hasPrevious)
                        {
                            // A fall from above zero to zero or below counts, so the angles 2, 0,
                            // -1 record a crossing at the 0 entry only; the following rise from 0
                            // is not counted, because the previous angle must be strictly below
                            // zero.
                            if (previousAngle > 0 && angle <= 0)
                            {
                                UsedPN = true;
                                NPItem = frame.Timestamp;
                            }

                            if (previousAngle < 0 && angle >= 0)
                            {
                                UsedNP = true;
                                PNItem = frame.Timestamp;
                            }
                        }

                        previousAngle = angle;
                        hasPrevious = true;

                    }

                }

                TimeSpan offset = new TimeSpan(0);

                // The positive-to-negative crossing is preferred. For example, if
                // negativeCrossingTime is 18:30 and the log crossed at 18:10, the offset is +20
                // min. The negative-to-positive crossing is used only when the first pair does not
                // apply.
                if (UsedPN && this.useNegativeCrossing)
                    offset = new TimeSpan(this.negativeCrossingTime.Ticks - NPItem.Ticks);
                else if (UsedNP && this.usePositiveCrossing)
                    offset = new TimeSpan(this.positiveCrossingTime.Ticks - PNItem.Ticks);

                // A zero offset leaves the frames as logged. Otherwise every image frame and its
                // record's ShutterReleaseTime move by the same amount, so the two stay equal.
                if (!(offset.Ticks  == 0))
                {
                    foreach (TimelapseFrame item in this.ImageFrames)
                    {
                        item.Timestamp = item.Timestamp.AddTicks(offset.Ticks);
                        item.Info.ShutterReleaseTime = item.Timestamp;
                    }
                }

			}

		}

		/// <summary>
		/// Copies the program frames to the script and aligns them to the current time.
		/// </summary>
		public void CopyFramesToScript()
		{
			// Replaces the script with fresh clones, so later edits to the script do not touch
			// AllFrames, and then moves it to start at the current time.
			this.ScriptFrames		= new ArrayList();

			foreach(TimelapseFrame gi in this.AllFrames)
			{
                TimelapseFrame t = (TimelapseFrame)gi.Clone();
                this.ScriptFrames.Add(t);
			}
			
			// allow user to see the first state and state date
			ShiftFrameTimes(DateTime.Now);
		}

        /// <summary>
        /// Copies the program frames to the script and aligns them to the supplied start time.
        /// </summary>
        public void CopyFramesAndRefresh(DateTime dt)
        {
            // The same cloning as CopyFramesToScript, but the script is aligned to the given start
            // time instead of the current time.
            this.ScriptFrames = new ArrayList();

            foreach (TimelapseFrame gi in this.AllFrames)
            {
                TimelapseFrame t = (TimelapseFrame)gi.Clone();
                this.ScriptFrames.Add(t);
            }

            // allow user to see the first state and state date
            ShiftFrameTimes(dt);
        }

        /// <summary>
        /// Get a copy of the current program script in the program order for the start of the timelapse.
        /// </summary>
        public void CopyFramesToBackup()
        {
            // Clones AllFrames without any time shift, keeping the program's own timestamps.
            this.BackupFrames = new ArrayList();

            foreach (TimelapseFrame gi in this.AllFrames)
            {
                TimelapseFrame t = (TimelapseFrame)gi.Clone();
                this.BackupFrames.Add(t);
            }
        }


        /// <summary>
        /// Shifts the script frames so that the first one starts at the given time.
        /// </summary>
        public void ShiftFrameTimes(DateTime start)
        {
            TimeSpan	shift;

            // Nothing is shifted when the script is empty or sun-angle mode is on; in sun-angle
            // mode the script keeps its own times.
            if (this.ScriptFrames.Count > 0 && !this.useSunAngle)
            {
                // For example, if the first frame is at 08:00 and start is 10:30, every frame's
                // Timestamp and ShutterReleaseTime move 2 h 30 min later.
                shift = start.Subtract(((TimelapseFrame)this.ScriptFrames[0]).Timestamp);

                foreach (TimelapseFrame frame in this.ScriptFrames)
                {
                    frame.Timestamp		= frame.Timestamp.Add(shift);
                    frame.Info.ShutterReleaseTime	= frame.Info.ShutterReleaseTime.Add(shift);
                }
            }
        }

        /// <summary>
        /// Loads the program frames.
        /// </summary>
        public void LoadSession(PellaTo.Options options, Project project, ProgramSettings programSettings, RamperSettings ramperSettings, global::CameraControl2.CameraController camera)
        {
            // Rebuilds AllFrames only; the script, the backup and StartTime are left as they were.
            this.BuildFrames(options, project, programSettings, ramperSettings, camera, false, out this.AllFrames);
        }

        /// <summary>
        /// Loads the program frames and starts them at the current time.
        /// </summary>
        public void StartSession(PellaTo.Options options, Project project, ProgramSettings programSettings, RamperSettings ramperSettings, global::CameraControl2.CameraController camera)
        {
            // The start time is stored both here and in programSettings before the frames are
            // built.
            StartTime = DateTime.Now;
            programSettings.TimeStarted = StartTime; // so script knows at what run in the script (for multiple runs)
            this.sessionFrames	= new ArrayList();
            this.BuildFrames(options, project, programSettings, ramperSettings, camera, false, out this.AllFrames);
            CopyFramesToBackup();
            // An existing script is re-cloned from the new AllFrames and moved to StartTime;
            // without a script, none is made here.
            if (this.HasScript)
                this.CopyFramesAndRefresh(StartTime);
        }

		/// <summary>
		/// Draws the points as a step line.
		/// </summary>
		private void DrawStepLine(Graphics g, Point[] points, Pen pen)
		{
			// Turns n points into 2n: each point is followed by a point at the next point's x and
			// its own y, giving a horizontal run and then a vertical step.
			int		count	= points.GetLength(0);
			Point[] steps	= new Point[2*count];

			for(int i=0; i<count; i++)
			{
				int		k	= 2*i;
				steps[k].X	= points[i].X;
				steps[k].Y	= points[i].Y;
				
				// For example, (0,10) and (5,20) become (0,10), (5,10), (5,20), (5,20); the last
				// point is repeated, so a single input point still gives DrawLines two points.
				if (i<count-1) steps[k+1].X	= points[i+1].X;
				else steps[k+1].X	= points[i].X;
				steps[k+1].Y	= points[i].Y;
			}

			g.DrawLines(pen, steps);
		}

		/// <summary>
		/// Draws one value of the planned frames (the script, or else the program's frames) and of
		/// the actual image frames as step lines over the plan's time, and the time marker, which
		/// can be dragged.
		/// </summary>
		public void DrawGraph(Graphics g, int width, int height, Func<TimelapseFrame, double> value)
		{
			// Nothing is drawn with fewer than two planned frames, because the time axis is
			// measured from the first to the last planned frame.
			ArrayList planned = this.HasScript ? this.ScriptFrames : this.AllFrames;
			if (planned == null || planned.Count < 2) return;
			// The plot area is the given size minus the margins, so a 400×300 panel gives a
			// 380×274 plot starting at (12,16).
			this.graphBounds = new Rectangle(LeftMargin, TopMargin, width - LeftMargin - RightMargin, height - TopMargin - BottomMargin);
			// A value that is not a number, such as the TEV of an image without a shutter speed, is
			// left out.
			double min = double.MaxValue, max = double.MinValue;
			// One min and max are taken over both lists, so the planned and actual lines share one
			// value scale.
			foreach (ArrayList frames in new ArrayList[] { planned, this.ImageFrames })
				foreach (TimelapseFrame frame in frames)
					if (!double.IsNaN(value(frame)) && !double.IsInfinity(value(frame)))
					{
						min = Math.Min(min, value(frame));
						max = Math.Max(max, value(frame));
					}
			// Equal values give max = min + 1, which keeps the divisor non-zero and draws a flat
			// line along the bottom edge.
			if (max <= min) max = min + 1;
			DateTime first = ((TimelapseFrame)planned[0]).Timestamp;
			// The time span is at least one second. Image frames outside the plan's time range map
			// outside graphBounds, because x is not clamped.
			double span = Math.Max(1, (((TimelapseFrame)planned[planned.Count - 1]).Timestamp - first).TotalSeconds);
			foreach (ArrayList frames in new ArrayList[] { planned, this.ImageFrames })
			{
				// x is the seconds since the first planned frame divided by span, times the width.
				// y is inverted, so that with min 5 and max 10 a value of 7.5 lands halfway down.
				ArrayList points = new ArrayList();
				foreach (TimelapseFrame frame in frames)
					if (!double.IsNaN(value(frame)) && !double.IsInfinity(value(frame)))
						points.Add(new Point(this.graphBounds.X + (int)((frame.Timestamp - first).TotalSeconds / span * this.graphBounds.Width),
							this.graphBounds.Y + (int)((1 - (value(frame) - min) / (max - min)) * this.graphBounds.Height)));
				// The pen is chosen by reference: the planned list is drawn in orange and the
				// image list in lime. value is called several times per frame, so it should give
				// the same result on each call.
				if (points.Count > 0)
					DrawStepLine(g, (Point[])points.ToArray(typeof(Point)), frames == planned ? this.palette.OrangePen : this.palette.LimePen);
			}
			// With timeFraction 0.5 and a plot 380 px wide starting at x = 12, the marker is drawn
			// at x = 202.
			int marker = this.graphBounds.X + (int)(this.timeFraction * this.graphBounds.Width);
			// The hit rectangle covers the 10×12 marker shape that sits on the bottom edge of the
			// plot.
			this.markerBounds = new Rectangle(marker - 5, this.graphBounds.Bottom - 12, 10, 12);
			g.DrawLine(this.palette.WhitePen, marker, this.graphBounds.Y, marker, this.graphBounds.Bottom);
			// The state is saved so that the translation used to place markerPath does not carry
			// over to later drawing on g.
			GraphicsState state = g.Save();
			g.TranslateTransform(marker, this.graphBounds.Bottom - 12);
			g.FillPath(this.palette.WhiteBrush, this.markerPath);
			g.Restore(state);
		}

		public void DrawFrameLabels(Graphics g, int left, int top, int width, int height)
		{
			// The label list is the script once one exists, otherwise the program's frames,
			// matching the choice made in DrawGraph.
			g.Clear(Color.Black);

			ArrayList		frames;

			// The script's frames once a script is made, else the program's frames.
			if (this.HasScript)
			{
				frames	= this.ScriptFrames;
			}
			else
			{
				frames	= this.AllFrames;
			}

			string oExtraCommentToFitLargestString = "";
            float lheight = 0;
            // Counts one line for each non-null caption and note, including empty ones, and keeps
            // the longest of those texts for sizing. The Begin, End and NoteExtra lines are not in
            // this count.
            foreach (TimelapseFrame graphInfo in frames)
			{
				if (graphInfo.Caption != null)
				{
					lheight++;
					if (graphInfo.Caption.Length > oExtraCommentToFitLargestString.Length)
						oExtraCommentToFitLargestString = graphInfo.Caption;
				}
				if (graphInfo.Info.Note != null)
				{
					lheight++;
					if (graphInfo.Info.Note.Length > oExtraCommentToFitLargestString.Length)
						oExtraCommentToFitLargestString = graphInfo.Info.Note;
				}
			}

            // The font starts at 12 and shrinks one point at a time until the widest label fits
            // and the counted lines, with 12% spacing, fit the height. It stops at 8 even if the
            // text still does not fit.
            float fontSize = 12;	// arbitrary value
			Font progFont = new Font("Tahoma", fontSize);
			string strToFormat = "hh:mm:ss " + oExtraCommentToFitLargestString;
			SizeF labelSize = g.MeasureString(strToFormat, progFont);

            // reduce the size of the font until it fits nicely
            while ((labelSize.Width > width || labelSize.Height * lheight * 1.12f > height) && fontSize > 8)
			{
				--fontSize;
				progFont = new Font("Tahoma", fontSize);
				labelSize = g.MeasureString(strToFormat, progFont);
			}

            float xOrigin = left;
            float yOrigin = top;

            int iCount = 0;

            foreach (TimelapseFrame graphInfo in frames)
			{
				// Before the first frame's own labels, a Begin line with its time and date is
				// written.
				if ( iCount == 0 ) 
				{
					strToFormat = $"{graphInfo.Timestamp.ToString("hh:mm:ss")} Begin {graphInfo.Timestamp.ToShortDateString()}";
					g.DrawString(strToFormat, progFont, new SolidBrush(Color.White), new PointF(xOrigin, yOrigin));
					yOrigin += labelSize.Height;
				}

				if (graphInfo.Caption != null && graphInfo.Caption.Length > 0)
				{
					strToFormat = $"{graphInfo.Timestamp.ToString("hh:mm:ss")} {graphInfo.Caption}";
					g.DrawString(strToFormat, progFont, new SolidBrush(Color.White), new PointF(xOrigin, yOrigin));
					yOrigin += labelSize.Height;
				}

				if (graphInfo.Info.Note != null && graphInfo.Info.Note.Length > 0)
				{
					strToFormat = $"{graphInfo.Timestamp.ToString("hh:mm:ss")} {graphInfo.Info.Note}";
					// User-action notes are drawn in yellow, and their NoteExtra text goes on an
					// extra yellow line below.
					if (graphInfo.Info.NoteIsUserAction)
					{
						g.DrawString(strToFormat, progFont, new SolidBrush(Color.Yellow), new PointF(xOrigin, yOrigin));

						if ( graphInfo.Info.NoteExtra != null && graphInfo.Info.NoteExtra.Length > 0)
						{
							yOrigin += labelSize.Height;
							strToFormat = $"{graphInfo.Info.NoteExtra}";
							g.DrawString(strToFormat, progFont, new SolidBrush(Color.Yellow), new PointF(xOrigin, yOrigin));
						}
					}
					else 
						g.DrawString(strToFormat, progFont, new SolidBrush(Color.White), new PointF(xOrigin, yOrigin));
					
					yOrigin += labelSize.Height;
				}

				++iCount;

				// The End line is written when the number of frames drawn equals AllFrames' count,
				// not the count of the list being drawn.
				if ( iCount == this.AllFrames.Count ) 
				{
					strToFormat = $"{graphInfo.Timestamp.ToString("hh:mm:ss")} End {graphInfo.Timestamp.ToShortDateString()}";
					g.DrawString(strToFormat, progFont, new SolidBrush(Color.White), new PointF(xOrigin, yOrigin));
					yOrigin += labelSize.Height;
				}
			}

		}

		public void OnGraphMouseDown(object sender, MouseEventArgs e)
		{
			// Only a press inside the marker's last drawn rectangle starts a drag.
			if (this.markerBounds.Contains(e.Location))
			{
				this.draggingMarker = true;
			}
		}

		private void OnGraphMouseLeave(object sender, EventArgs e)
		{
			this.draggingMarker = false;
		}

		private void OnGraphMouseMove(object sender, MouseEventArgs e)
		{
			if (this.draggingMarker)
			{
				// For example, with graphBounds at x 12 and 380 wide, e.X = 202 gives 190/380 =
				// 0.5. Positions left or right of the plot are clamped to 0 or 1.
				double position = (double)(e.X - this.graphBounds.X) / (double)this.graphBounds.Width;
				this.timeFraction	= Math.Max(0, Math.Min(1, position));
				
				// The sender is cast to Panel so it can be redrawn; a sender of another type would
				// throw here.
				Panel panel = (Panel)sender;
				panel.Invalidate();
			}
		}

		private void OnGraphMouseUp(object sender, MouseEventArgs e)
		{
			this.draggingMarker = false;
		}

        /// <summary>
        /// Returns the TEV of the last script frame, in list order, whose time is at or before the
        /// given time. The first frame is taken unconditionally, and an empty script gives 0.
        /// </summary>
        public double GetTevAt(DateTime time)
        {
            double tev = 0;
            bool oFirst = false;
            foreach (TimelapseFrame frame in this.ScriptFrames)
            {
                // For frames at 10:00 (TEV 12), 11:00 (TEV 10) and 12:00 (TEV 8), a time of 11:30
                // gives 10 and a time of 09:00 gives 12.
                if (!oFirst || frame.Timestamp <= time)
                {
                    tev = frame.Info.TEV;
                }
                oFirst = true;
            }

            return tev;
        }

        #region Support classes

        /// <summary>
        /// A point in time with its sequence number, an optional caption and the exposure record
        /// that drawing and labels read.
        /// </summary>
        public class TimelapseFrame : ICloneable
		{
			public DateTime		Timestamp	= DateTime.Now;
			public int			Sequence	= 0;
			public string		Caption	= null;
			public AutoRamp.ExposureRecord  Info	= null;

            #region Constructors

            public TimelapseFrame()
			{
				this.Timestamp	= DateTime.Now;
				this.Sequence	= 0;
				this.Caption	= null;

				this.Info = null;
			}

			/// <summary>
			/// Unlike the parameterless constructor, this one creates an empty ExposureRecord, so
			/// Info can be read at once.
			/// </summary>
			public TimelapseFrame(DateTime timestamp)
			{
				this.Timestamp		= timestamp;
				this.Caption	= null;
				this.Sequence	= 0;
				this.Info = new AutoRamp.ExposureRecord();
            }


            /// <summary>
            /// Makes a deep copy, so that shifting a script or backup frame does not move the frame
            /// it came from.
            /// </summary>
            public object Clone()
            {
                TimelapseFrame copy = new TimelapseFrame();

                copy.Timestamp = new DateTime(this.Timestamp.Ticks);
                copy.Sequence = this.Sequence;

                if (this.Caption != null) copy.Caption = string.Copy(this.Caption);

                // Info is cloned unconditionally, so cloning a frame whose Info is null throws.
                copy.Info = (AutoRamp.ExposureRecord)this.Info.Clone();

                return (object)copy;
            }

			#endregion


			#region Support routines

			public override string ToString()
			{
				// Format index 4 is Sequence, shown in parentheses after the time; the sun angle
				// has one decimal place and the interval and TEV have two.
				return String.Format(@"{0} ({4}), Sun {1:n1}°, Interval {2:n2} sec, Scene TEV {3:n2}"
						,Timestamp.ToString("hh:mm:ss tt"), Info.SunElevationAngle, Info.IntervalSeconds, Info.SceneEV, Sequence);
			}

			public string GetInfoText()
			{
				return string.Format(@"{0}", Info.ToString());
			}

			#endregion

		}

		/// <summary>
		/// Brushes and pens used to draw the graph panel.
		/// </summary>
		public class OverlayPalette
		{
			/// <summary>
			/// Every field not assigned in the constructor, such as BlackBrush's neighbours
			/// SpareOnePen to SpareThreePen, stays null.
			/// </summary>
			public SolidBrush	BlackBrush;
			
			public Pen			WhitePen;
			public SolidBrush	WhiteBrush;
			
			public Pen			OrangePen;
			public Pen			OrangeFadedPen;
			
			public Pen			YellowPen;
			public Pen			YellowFadedPen;
			
			public Pen			LimePen;
			public Pen			LimeFadedPen;
			
			public Pen			WhiteOutlinePen;

			public int			Margin;
			
			public Pen			RedPen;
			public Pen			RedFadedPen;
			
			public Pen			OrangeAccentPen;
			public Pen			OrangeFadedAccentPen;
			
			public Pen			GrayPen;
			public Pen			GrayAltPen;
			
			public Pen			DarkGrayPen;
			public Pen			DarkGrayAltPen;

			public Pen			SpareOnePen;
			public Pen			SpareTwoPen;
			public Pen			SpareThreePen;


            public OverlayPalette()
            {
                this.BlackBrush		= new SolidBrush(Color.Black);
		
                this.WhitePen	= new Pen(Color.White);
                this.WhiteBrush	= new SolidBrush(Color.White);
		
                this.OrangePen	= new Pen(Color.Orange);
                this.OrangeFadedPen	= new Pen(Color.FromArgb(128, Color.Orange));
		
                this.YellowPen	= new Pen(Color.Yellow);
                this.YellowFadedPen	= new Pen(Color.FromArgb(128, Color.Yellow));
		
                this.LimePen	= new Pen(Color.Lime);
                this.LimeFadedPen	= new Pen(Color.FromArgb(128, Color.Lime));
		
                this.WhiteOutlinePen	= new Pen(Color.White);
                
                this.Margin   = 5;

                this.RedPen	= new Pen(Color.Red);
                this.RedFadedPen	= new Pen(Color.FromArgb(128, Color.Red));
		
                // The accent pens are the same Pen objects as OrangePen and OrangeFadedPen, so
                // changing one also changes the other.
                this.OrangeAccentPen	= this.OrangePen;
                this.OrangeFadedAccentPen	= this.OrangeFadedPen;
		
                // The four gray pens have the same colour but are separate objects.
                this.GrayPen	= new Pen(Color.FromArgb(128, 128, 128));
                this.GrayAltPen	= new Pen(Color.FromArgb(128, 128, 128));
		
                this.DarkGrayPen	= new Pen(Color.FromArgb(128, 128, 128));
                this.DarkGrayAltPen	= new Pen(Color.FromArgb(128, 128, 128));

            }
        }

        public delegate void MessageHandler(string text);

        public enum GraphMode : uint
        {
            INTERVAL,
            EXPOSURE,
            LUMINANCE,
            COLORTEMP,
            APERTURE,
            ISO
        };

        #endregion

    }

}
