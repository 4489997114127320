/*
 * Holds the preview options as public fields, with defaults set in the constructors, in a form
 * XmlSerializer can save. The nested Guidelines keeps the grid, crop and mask overlay settings,
 * and its Color fields are saved through int ARGB twin properties. FrameInterval turns the play
 * speed into a timer period. Clone copies the nested Guidelines, so a copy can be changed apart
 * from the original.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;

namespace TordeVex
{
    /// <summary>
    /// How images are previewed: the history length and play speed, the preview and newest-image
    /// copies, and the guides drawn over an image.
    /// </summary>
    [Serializable()]
    public class PreviewSettings : ICloneable
    {
        [Serializable()]
        public class Guidelines : ICloneable
        {
            public bool showGrid;
            public bool showCrop;
            public bool showMask;
            public int gridX;
            public int gridY;
            public Size sizeCrop;
            /// <summary>
            /// XmlSerializer cannot read back a Color, so the three colors are skipped and saved
            /// through the int properties below.
            /// </summary>
            [XmlIgnore()]
            public Color ColorGrid;
            [XmlIgnore()]
            public Color ColorCrop;
            [XmlIgnore()]
            public Color ColorMask;

            public Guidelines()
            {
                gridX = 3;
                gridY = 3;
                sizeCrop = new Size(1920, 1080);
                ColorGrid = Color.White;
                ColorCrop = Color.Yellow;
                ColorMask = Color.Black;
            }

            // Colors are saved as their ARGB value.
            public int ColorGridArgb { get { return ColorGrid.ToArgb(); } set { ColorGrid = Color.FromArgb(value); } }
            /// <summary>
            /// A color read back is unnamed even when it was saved from a named one. Color equality
            /// with Color.Yellow therefore fails, although the ARGB values match.
            /// </summary>
            public int ColorCropArgb { get { return ColorCrop.ToArgb(); } set { ColorCrop = Color.FromArgb(value); } }
            public int ColorMaskArgb { get { return ColorMask.ToArgb(); } set { ColorMask = Color.FromArgb(value); } }

            public object Clone()
            {
                return MemberwiseClone();
            }
        }

        public int MaximumImageCount;
        public int FramesPerSecond;
        public int WidthPreview;
        public int WidthNewest;
        public bool SaveCopyOfNewestImage;
        public bool OverlayDateTimeStamp;
        public long JpegQualityNewest;
        public Guidelines ImageGuidelines;

        public PreviewSettings()
        {
            MaximumImageCount = 100;
            FramesPerSecond = 10;
            WidthPreview = 640;
            WidthNewest = 640;
            SaveCopyOfNewestImage = false;
            OverlayDateTimeStamp = false;
            JpegQualityNewest = 80;
            ImageGuidelines = new Guidelines();
        }

        /// <summary>The time between frames when the history plays, in milliseconds.</summary>
        [XmlIgnore()]
        public int FrameInterval
        {
            // Integer division: 10 fps gives 100 ms and 30 fps gives 33 ms. A rate of 0 or below
            // is treated as 1 fps, giving 1000 ms.
            get { return 1000 / Math.Max(1, FramesPerSecond); }
        }

        public object Clone()
        {
            PreviewSettings copy = (PreviewSettings)MemberwiseClone();
            // Guidelines holds only value types, so its memberwise copy is enough. ImageGuidelines
            // must not be null here.
            copy.ImageGuidelines = (Guidelines)ImageGuidelines.Clone();
            return copy;
        }
    }
}
