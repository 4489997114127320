using System.Windows.Forms;

namespace Timelapse.Ui
{
    /// <summary>
    /// A double-buffered panel that images and graphs are painted on. Made from a placeholder, it
    /// takes the placeholder's place, size, anchoring and docking in the placeholder's parent (or
    /// in the root panel when the placeholder has none), and the placeholder is hidden.
    /// </summary>
    public class PreviewPanel : Panel
    {
        public PreviewPanel()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public PreviewPanel(Panel placeholder, Panel root) : this()
        {
            Location = placeholder.Location;
            Size = placeholder.Size;
            Anchor = placeholder.Anchor;
            Dock = placeholder.Dock;
            BackColor = placeholder.BackColor;
            BorderStyle = placeholder.BorderStyle;
            Margin = placeholder.Margin;
            Name = placeholder.Name;
            Control parent = placeholder.Parent ?? root;
            placeholder.Visible = false;
            parent.Controls.Add(this);
            parent.Controls.SetChildIndex(this, parent.Controls.GetChildIndex(placeholder));
        }
    }
}
