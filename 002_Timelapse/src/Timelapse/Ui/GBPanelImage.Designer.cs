using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;


namespace Timelapse.Ui
{
    using CameraControl = CameraControl2.CameraController;
    public class PanelGrid : FlowLayoutPanel
    {
        private int maxPanels;
        
        private int numPanels;

        public int NumPanels
        {
            get { return numPanels; }
            set
            {
                if (value != numPanels)
                {
                    // remove old panels from the window
                    for (int i = 0; i < numPanels; i++)
                    {
                        this.Controls.Remove(Panels[i]);
                    }

                    // insert the new ones
                    if (value > maxPanels) numPanels = maxPanels;
                    else if (value > 0) numPanels = value;
                    else numPanels = 1;

                    for (int i = 0; i < numPanels; i++)
                    {
                        this.Controls.Add(Panels[i]);
                        Panels[i].Invalidate();
                    }
                }
            }
        }

        public PreviewPanel[] Panels;

        public PanelGrid(int maxPanels)
            : base()
        {
            this.maxPanels = maxPanels;
            this.BackColor = Color.AliceBlue;
 
            this.Dock = DockStyle.Fill;

            Panels = new PreviewPanel[maxPanels];

            for (int i = 0; i < maxPanels; i++)
            {
                Panels[i] = new PreviewPanel();
                Panels[i].BackColor = Color.Black;
                Panels[i].Size = new Size(240, 160);
                Panels[i].Tag = i;
                Panels[i].Margin = new Padding(0);
                Panels[i].BorderStyle = BorderStyle.FixedSingle;
           
            }

            this.Controls.Add(Panels[0]);
            numPanels = 1;

            this.Layout += new LayoutEventHandler(PanelLayoutHandler);
        }

        private void PanelLayoutHandler(object sender, LayoutEventArgs e)
        {
            Size availableDisplay = this.Size;
            Size availableImage = new Size(availableDisplay.Width - this.Margin.Left - this.Margin.Right -
                Panels[0].Margin.Left - Panels[0].Margin.Right, 
                availableDisplay.Height - this.Margin.Top - this.Margin.Bottom - 
                Panels[0].Margin.Top - Panels[0].Margin.Bottom);
                


            int rows = 1;
            int cols = 1;
            // calc best gridding solution
            while (this.numPanels > rows * cols)
            {
                 if (rows < cols) rows++; else cols++;
            }

            for (int i = 0; i < this.numPanels; i++)
            {
                Panels[i].Size = new Size(
               availableImage.Width / cols,
                   availableImage.Height / rows);

            }
        }

        public void RefreshPanels()
        {
            this.Invalidate();
            foreach (PreviewPanel p in Panels) p.Invalidate();
        }
    }

    public partial class DisplayItem
    {
        public CameraControl Device;
        public ArrayList ShotList;
        public ArrayList PanList;
        public ArrayList FrameList;
        public ArrayList LabelList;
        public ArrayList NoteList;
        public string Title;

         public string DisplayName
        {
            get { return Device.DisplayName; }
        }

        public DisplayItem(CameraControl c)
        {
            Device = c;
            ClearImages();

            m_displayImage = null;
            m_displayBitmap = null;
            Title = "";
        }

        // Destructor
       ~DisplayItem()
        {
        }
}
}
