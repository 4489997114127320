using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TalmeVio;

namespace TordeVex
{
    /// <summary>
    /// A user control for choosing how luminance is measured: full frame, a rectangle or a
    /// feathered rectangle. The rectangle is dragged by two handles over a preview image, and a
    /// histogram is drawn beside it.
    /// </summary>
    public class LuminanceSettingsPanel : UserControl
    {
        //The root panel of this user control.
        //Controls are contained in this panel (directly in this panel).
        private Panel panelRoot;

        //Root panel corresponding controls
        private RadioButton radioButtonSubrect;
        private Panel panelHistogram;
        private RadioButton radioButtonWeighted;
        private Panel panelImage;
        private RadioButton radioButtonUniform;
        private Label labelHistogramTitle;

        //The setting values are bound to these controls
        private LuminanceSettings _settings;

        //Controls drawn on top of the image and histogram panels
        private Timelapse.Ui.PreviewPanel panelHistogramPlus;  //the image with the measuring rectangle
        private Timelapse.Ui.PreviewPanel panelHistImagePlus;  //the histogram

        private Bitmap _imageHistogram;

        private Bitmap _imageAverage;

        private TalmeVio.Histogram _hist;

        //The scale factors from the sub rectangle's relative coordinates to the displayed image.
        static float xscale;
        /// <summary>
        /// yscale and hscale are scale * image height and scale * image width. They turn a mouse
        /// movement in pixels into a change of the 0..1 relative coordinates.
        /// </summary>
        static float yscale;
        static float hscale;
        /// <summary>
        /// These are the 10x10 hit boxes of the top-left and bottom-right handles, in panel pixels.
        /// They stay at their last painted position, even after the method is switched to Uniform.
        /// </summary>
        static Rectangle rectangleCenter;
        static Rectangle rectangle2Corner;

        /// <summary>
        /// This is the last mouse position seen during a drag. Each MouseMove applies only the
        /// delta since this point and then moves it forward, so moves do not add up twice.
        /// </summary>
        Point clickpoint;

        private IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.panelRoot = new System.Windows.Forms.Panel();
            this.labelHistogramTitle = new System.Windows.Forms.Label();
            this.panelImage = new System.Windows.Forms.Panel();
            this.radioButtonSubrect = new System.Windows.Forms.RadioButton();
            this.panelHistogram = new System.Windows.Forms.Panel();
            this.radioButtonWeighted = new System.Windows.Forms.RadioButton();
            this.radioButtonUniform = new System.Windows.Forms.RadioButton();
            this.panelRoot.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelRoot
            // 
            this.panelRoot.Controls.Add(this.labelHistogramTitle);
            this.panelRoot.Controls.Add(this.panelImage);
            this.panelRoot.Controls.Add(this.radioButtonSubrect);
            this.panelRoot.Controls.Add(this.panelHistogram);
            this.panelRoot.Controls.Add(this.radioButtonWeighted);
            this.panelRoot.Controls.Add(this.radioButtonUniform);
            this.panelRoot.Location = new System.Drawing.Point(3, 3);
            this.panelRoot.Name = "panel1";
            this.panelRoot.Size = new System.Drawing.Size(638, 355);
            this.panelRoot.TabIndex = 0;
            // 
            // labelHistogramTitle
            // 
            this.labelHistogramTitle.AutoSize = true;
            this.labelHistogramTitle.Location = new System.Drawing.Point(3, 81);
            this.labelHistogramTitle.Name = "labelHistogramTitle";
            this.labelHistogramTitle.Size = new System.Drawing.Size(59, 13);
            this.labelHistogramTitle.TabIndex = 3;
            this.labelHistogramTitle.Text = "Luminance";
            // 
            // panelImage
            // 
            this.panelImage.BackColor = System.Drawing.Color.Black;
            this.panelImage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelImage.Location = new System.Drawing.Point(172, 10);
            this.panelImage.Name = "panelImage";
            this.panelImage.Size = new System.Drawing.Size(444, 330);
            this.panelImage.TabIndex = 5;
            // 
            // radioButtonSubrect
            // 
            this.radioButtonSubrect.AutoSize = true;
            this.radioButtonSubrect.Location = new System.Drawing.Point(3, 26);
            this.radioButtonSubrect.Name = "radioButtonSubrect";
            this.radioButtonSubrect.Size = new System.Drawing.Size(111, 17);
            this.radioButtonSubrect.TabIndex = 1;
            this.radioButtonSubrect.TabStop = true;
            this.radioButtonSubrect.Text = "Within a rectangle";
            this.radioButtonSubrect.UseVisualStyleBackColor = true;
            this.radioButtonSubrect.CheckedChanged += new System.EventHandler(this.radioButtonLuminanceMethod_CheckedChanged);
            // 
            // panelHistogram
            // 
            this.panelHistogram.BackColor = System.Drawing.Color.Gray;
            this.panelHistogram.Location = new System.Drawing.Point(6, 97);
            this.panelHistogram.Name = "panelHistogram";
            this.panelHistogram.Size = new System.Drawing.Size(160, 243);
            this.panelHistogram.TabIndex = 4;
            // 
            // radioButtonWeighted
            // 
            this.radioButtonWeighted.AutoSize = true;
            this.radioButtonWeighted.Location = new System.Drawing.Point(3, 49);
            this.radioButtonWeighted.Name = "radioButtonWeighted";
            this.radioButtonWeighted.Size = new System.Drawing.Size(159, 17);
            this.radioButtonWeighted.TabIndex = 2;
            this.radioButtonWeighted.TabStop = true;
            this.radioButtonWeighted.Text = "Within a feathered rectangle";
            this.radioButtonWeighted.UseVisualStyleBackColor = true;
            this.radioButtonWeighted.CheckedChanged += new System.EventHandler(this.radioButtonLuminanceMethod_CheckedChanged);
            // 
            // radioButtonUniform
            // 
            this.radioButtonUniform.AutoSize = true;
            this.radioButtonUniform.Location = new System.Drawing.Point(3, 3);
            this.radioButtonUniform.Name = "radioButtonUniform";
            this.radioButtonUniform.Size = new System.Drawing.Size(148, 17);
            this.radioButtonUniform.TabIndex = 0;
            this.radioButtonUniform.TabStop = true;
            this.radioButtonUniform.Text = "Uniform over the full frame";
            this.radioButtonUniform.UseVisualStyleBackColor = true;
            this.radioButtonUniform.CheckedChanged += new System.EventHandler(this.radioButtonLuminanceMethod_CheckedChanged);
            // 
            // LuminanceSettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelRoot);
            this.Name = "LuminanceSettingsPanel";
            this.Size = new System.Drawing.Size(675, 396);
            this.panelRoot.ResumeLayout(false);
            this.panelRoot.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The panel object that should be used to insert this control into the UI.
        /// </summary>
        public Panel Panel { get { return panelRoot; } }

        public LuminanceSettingsPanel() {
            InitializeComponent();

            // The histogram is created here and never set to null in this class, so the null
            // branch in the histogram Paint handler only runs if that changes.
            _hist = new TalmeVio.Histogram();

            //Init our Bitmap
            _imageHistogram = null;
            _imageAverage = null;

            //Setup the sub-classed Control to which we will be drawing the image
            panelHistogramPlus = new Timelapse.Ui.PreviewPanel(panelImage , panelRoot);
            panelHistogramPlus.Paint += new PaintEventHandler(panelHistogramPlus_Paint);
            panelHistogramPlus.MouseDown += new MouseEventHandler(panelHistogramPlus_MouseDown);
            panelHistogramPlus.MouseMove += new MouseEventHandler(panelHistogramPlus_MouseMove);
            panelHistogramPlus.MouseLeave += new EventHandler(panelHistogramPlus_MouseLeave);
            panelHistogramPlus.MouseUp += new MouseEventHandler(panelHistogramPlus_MouseUp);

            //the control within which the histogram is drawn
            panelHistImagePlus = new Timelapse.Ui.PreviewPanel(panelHistogram, panelRoot);
            panelHistImagePlus.Paint += new PaintEventHandler(panelHistImagePlus_Paint);
        }

        /// <summary>
        /// This is set while the Settings setter checks the radio buttons, so CheckedChanged does
        /// not write the method back or redraw.
        /// </summary>
        bool _doingInitialization = false;

        //True if and only if a handle of the sub rectangle is being dragged with the cursor:
        private bool _mouseDraggingSubRectCenter = false;
        private bool _mouseDraggingSubRectCorner = false;

        /// <summary>
        /// Sets or gets the setting values corresponding to this control.
        /// </summary>
        /// <remarks>Do not directly modify the properties of this object. Rather, get it, 
        /// make any changes, and re-assign it to this property to apply your changes.</remarks>
        public LuminanceSettings Settings {
            // This returns the same object that was assigned, not a copy.
            get { return _settings; }

            set {
                // The value must not be null, because HistSpec is read at once. If HistMethod
                // matches none of the three values, no radio button changes.
                _settings = value;

                //updating the setting values through this method shouldn't fire our 
                //change events, so we set this flag temporarily
                _doingInitialization = true;

                //Setup the form controls appropriately for this method's value.
                if (_settings.HistSpec.HistMethod == Histogram.HistSpecification.HistMethods.Uniform)
                    radioButtonUniform.Checked = true;
                else if (_settings.HistSpec.HistMethod == Histogram.HistSpecification.HistMethods.FeatheredSubrect)
                    radioButtonWeighted.Checked = true;
                else if (_settings.HistSpec.HistMethod == Histogram.HistSpecification.HistMethods.Subrect)
                    radioButtonSubrect.Checked = true;

                //clear the flag, so future events will be handled normally.
                _doingInitialization = false;
            }
        }

        /// <summary>
        /// Handles the Paint event of the histogram control - shows the luminance value and draws the histogram.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void panelHistImagePlus_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            try {
                // The title is set from inside Paint, so it changes only when the histogram panel
                // repaints.
                if (_hist == null) {
                    g.Clear(Color.Black);
                    labelHistogramTitle.Text = "";
                }
                else {
                    labelHistogramTitle.Text = string.Format("Luminance = {0:N2}{1}", _hist.MeanLuminance, _hist.HistSpec.HistMethodSuffix());
                    _hist.Draw(g, 0, 0, panelHistImagePlus.Width, panelHistImagePlus.Height);
                }
            }
            catch (Exception) {
                //drawing errors are ignored
            }
        }

        /// <summary>
        /// Handles the Paint event of the image control. This is where the drawing is happening...
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.PaintEventArgs"/> instance containing the event data.</param>
        void panelHistogramPlus_Paint(object sender, PaintEventArgs e) {
            Graphics g = e.Graphics;
            Timelapse.Ui.PreviewPanel senderBox = (Timelapse.Ui.PreviewPanel)sender;

            //clear out the image first:
            g.Clear(Color.Black);

            // With no average image the panel stays black and the handles are not updated. Mouse
            // hit tests then use the last painted positions.
            if (_imageAverage != null) {
                //create a new image to draw and scale on
                using (Bitmap _imageTemp = new Bitmap(_imageAverage)) {

                    //Draw the graph into the bitmap
                    _hist.ApplyWeightToBitmap(_imageTemp);

                    //...then draw the scaled bitmap
                    float w = senderBox.Width;
                    float h = senderBox.Height;
                    float bw = _imageTemp.Width;
                    float bh = _imageTemp.Height;

                    //Scale ratios -- The zoom we can obtain in process of fitting the image..
                    float wscale = w / bw;
                    // The smaller ratio fits the whole image and keeps its aspect ratio. For
                    // example, a 444x330 panel and a 1000x500 image give min(0.444, 0.66) = 0.444,
                    // so the image is drawn 444x222 at y = 54.
                    float heightScale = h / bh;

                    //Use the LESSER (highest image reduction) of the scale ratios.
                    //This is the zoom we will use for our displayed image (equal in x and y since we keep the aspect ratio fixed).
                    float scale = Math.Min(wscale, heightScale);

                    //pointx and pointy for upper left-hand corner, compute image width and height now
                    float pointx = (w - bw * scale) / 2;
                    float pointy = (h - bh * scale) / 2;
                    float width = bw * scale;
                    float height = bh * scale;

                    //Draw the image (don't divide by 0)
                    if (scale <= 0) return;
                    g.DrawImage(_imageTemp, pointx, pointy, width, height);

                    //Rectangle and its drag handles on top of the image
                    if ((_hist.HistSpec.HistMethod != Histogram.HistSpecification.HistMethods.Uniform) &&
                        (_hist.HistSpec.SubRectF.IsEmpty == false)) {

                        xscale = scale;
                        hscale = scale * _imageTemp.Width;
                        yscale = scale * _imageTemp.Height;

                        // SubRectF is relative to the image, 0..1 in each axis. Multiplying by the
                        // bitmap size and the scale gives display pixels. The letterbox offset
                        // pointx/pointy is added only to the position, not to the size.
                        float w2 = scale * _hist.HistSpec.SubRectF.Width * _imageTemp.Width;
                        float h2 = scale * _hist.HistSpec.SubRectF.Height * _imageTemp.Height;

                        float x1 = pointx + scale * _hist.HistSpec.SubRectF.Left * _imageTemp.Width;
                        float y1 = pointy + scale * _hist.HistSpec.SubRectF.Top * _imageTemp.Height;

                        rectangleCenter = new System.Drawing.Rectangle((int)x1 - 5, (int)y1 - 5, 10, 10);
                        rectangle2Corner = new System.Drawing.Rectangle((int)(x1 + w2) - 5, (int)(y1 + h2) - 5, 10, 10);

                        // The Pens created here are not disposed.
                        g.DrawRectangle(new Pen(System.Drawing.Brushes.Red), x1 - 5, y1 - 5, 10, 10);
                        g.DrawRectangle(new Pen(System.Drawing.Brushes.Red), x1 + w2 - 5, y1 + h2 - 5, 10, 10);

                        g.DrawRectangle(new System.Drawing.Pen(System.Drawing.Brushes.Yellow), x1, y1, w2, h2);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the MouseDown event of the image control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        void panelHistogramPlus_MouseDown(object sender, MouseEventArgs e) {
            
            clickpoint = e.Location;

            if (_hist.HistSpec.HistMethod != Histogram.HistSpecification.HistMethods.Uniform) {

                // The top-left handle is tested first, so when the two boxes overlap on a small
                // rectangle, the center drag wins.
                if ((e.Button == MouseButtons.Left) && (rectangleCenter.Contains(clickpoint) == true)) {
                    _mouseDraggingSubRectCenter = true;
                }
                else if ((e.Button == MouseButtons.Left) && (rectangle2Corner.Contains(clickpoint) == true)) {
                    _mouseDraggingSubRectCorner = true;
                }
            }
        }


        /// <summary>
        /// Handles the MouseMove event of the image control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        void panelHistogramPlus_MouseMove(object sender, MouseEventArgs e) {

            Point p1 = e.Location;
            float dx, dy, xx, yy;

            if ((_mouseDraggingSubRectCenter == true) || (_mouseDraggingSubRectCorner == true)) {
                // The x delta is divided by hscale, which is scale * width, not by xscale. So one
                // pixel of movement becomes a fraction of the image width.
                dx = (p1.X - clickpoint.X) / hscale;
                dy = (p1.Y - clickpoint.Y) / yscale;

                if (_mouseDraggingSubRectCenter == true) {
                    xx = _hist.HistSpec.SubRectF.Left + dx;
                    yy = _hist.HistSpec.SubRectF.Top + dy;
                    // The top-left corner is clamped to [0, Right - 0.1], so the rectangle always
                    // stays at least 0.1 of the image wide and tall. Width and height shrink by
                    // the same amount the corner moved, so the bottom-right corner stays fixed.
                    xx = Math.Min(Math.Max(0, xx), _hist.HistSpec.SubRectF.Right - .1f);
                    yy = Math.Min(Math.Max(0, yy), _hist.HistSpec.SubRectF.Bottom - .1f);
                    dx = xx - _hist.HistSpec.SubRectF.Left;
                    dy = yy - _hist.HistSpec.SubRectF.Top;
                    _hist.HistSpec.SubRectF = new System.Drawing.RectangleF(xx, yy, _hist.HistSpec.SubRectF.Width - dx, _hist.HistSpec.SubRectF.Height - dy);
                }
                else {
                    xx = _hist.HistSpec.SubRectF.Right + dx;
                    yy = _hist.HistSpec.SubRectF.Bottom + dy;
                    // The bottom-right corner is clamped to [Left + 0.1, 1]. Left and Top do not
                    // change, and only the size changes.
                    xx = Math.Min(Math.Max(_hist.HistSpec.SubRectF.Left + .1f, xx), 1);
                    yy = Math.Min(Math.Max(_hist.HistSpec.SubRectF.Top + .1f, yy), 1);
                    dx = _hist.HistSpec.SubRectF.Right - xx;
                    dy = _hist.HistSpec.SubRectF.Bottom - yy;
                    _hist.HistSpec.SubRectF = new System.Drawing.RectangleF(_hist.HistSpec.SubRectF.Left, _hist.HistSpec.SubRectF.Top, _hist.HistSpec.SubRectF.Width - dx, _hist.HistSpec.SubRectF.Height - dy);
                }
                clickpoint = p1;

                // During a drag only the image is redrawn. The luminance is recomputed once, on
                // MouseUp, through UpdateState.
                panelHistogramPlus.Invalidate();  //The redraw call
            }
        }

        void panelHistogramPlus_MouseLeave(object sender, EventArgs e) {
            // Leaving the panel ends the drag without calling UpdateState, so the dragged
            // rectangle is not measured until the next update.
            _mouseDraggingSubRectCenter = false;
            _mouseDraggingSubRectCorner = false;
        }


        /// <summary>
        /// Handles the MouseUp event of the image control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        void panelHistogramPlus_MouseUp(object sender, MouseEventArgs e) {

            if ((_mouseDraggingSubRectCenter == true) || (_mouseDraggingSubRectCorner == true)) {
                UpdateState();
            }

            _mouseDraggingSubRectCenter = false;
            _mouseDraggingSubRectCorner = false;
        }

        /// <summary>
        /// Applies the current settings to the histogram and redraws the image and the histogram.
        /// </summary>
        void UpdateState() {
            // The histogram takes the settings' HistSpec object. The mouse handlers edit
            // _hist.HistSpec, so a drag also changes _settings.HistSpec.
            _hist.HistSpec = _settings.HistSpec;
            _hist.Compute(_imageHistogram);
            panelHistogramPlus.Invalidate(); //triggers redraw. Note: Source image is pulled from _imageAverage
            panelHistImagePlus.Invalidate();
        }

        /// <summary>
        /// Handles the CheckedChanged event of all the radio buttons (luminance method).
        /// </summary>
        void radioButtonLuminanceMethod_CheckedChanged(object sender, EventArgs e) {
            //don't do anything if these events are being fired from our settings property setter
            if (_doingInitialization)
                return;

            // Each switch fires CheckedChanged twice, once for the button that clears and once for
            // the button that gets checked. The Checked test makes only the checked button set the
            // method, but UpdateState runs on both calls.
            if ((sender == radioButtonSubrect) && radioButtonSubrect.Checked)
                _settings.HistSpec.HistMethod = Histogram.HistSpecification.HistMethods.Subrect;
            else if ((sender == radioButtonUniform) && radioButtonUniform.Checked)
                _settings.HistSpec.HistMethod = Histogram.HistSpecification.HistMethods.Uniform;
            else if ((sender == radioButtonWeighted) && radioButtonWeighted.Checked)
                _settings.HistSpec.HistMethod = Histogram.HistSpecification.HistMethods.FeatheredSubrect;

            UpdateState();
        }
    }
}
