using System.Collections;
using System.Drawing;

namespace Timelapse.Ui
{
    public partial class DisplayItem
    {
        /// <summary>The newest image of the camera, and the bitmap drawn for it.</summary>
        public CameraControls.ImageFile m_displayImage;
        public Bitmap m_displayBitmap;

        /// <summary>
        /// Empties the lists of shots, pan/tilt moves, frames, labels and notes drawn with the item.
        /// </summary>
        public void ClearImages()
        {
            ShotList = new ArrayList();
            PanList = new ArrayList();
            FrameList = new ArrayList();
            LabelList = new ArrayList();
            NoteList = new ArrayList();
        }
    }
}
