/*
 * Edits a PreviewSettings object through the controls of this user control. Assigning Settings
 * stores the object, copies its values into the controls and rebuilds the width and crop-size
 * lists. Reading Settings copies the controls back into that same stored object and returns it.
 * The three color buttons write their choice straight into the stored object's guidelines as soon
 * as the dialog closes. The sizes array is created only by the Settings setter and pairs each
 * crop-list index with its size, so Settings must be assigned before the getter or SizeCrop is
 * read.
 */
namespace TordeVex {

    using System.Drawing;
    using System.Windows.Forms;

    public partial class PreviewSettingsPanel : System.Windows.Forms.UserControl {

        /// <summary>
        /// The getter changes and returns the stored instance rather than building a new one, so
        /// any holder of that object sees the edits. The width lists hold number strings that
        /// int.Parse turns back into ints, and the crop size is looked up in sizes by the selected
        /// index.
        /// </summary>
        public PreviewSettings Settings {
            get {
                settings.MaximumImageCount = (int)numericUpDownMaximumImageCount.Value;
                settings.FramesPerSecond = (int)numericUpDownFramesPerSecond.Value;
                settings.WidthPreview = int.Parse((string)comboBoxWidthPreview.SelectedItem);
                settings.SaveCopyOfNewestImage = checkBoxSaveCopyOfNewestImage.Checked;
                settings.JpegQualityNewest = (long)numericUpDownJpegQualityNewest.Value;
                settings.WidthNewest = int.Parse((string)comboBoxWidthNewest.SelectedItem);
                settings.OverlayDateTimeStamp = checkBoxOverlayDateTimeStamp.Checked;
                settings.ImageGuidelines.showGrid = checkBoxShowGrid.Checked;
                settings.ImageGuidelines.showCrop = checkBoxShowCrop.Checked;
                settings.ImageGuidelines.showMask = checkBoxShowMask.Checked;
                settings.ImageGuidelines.gridX = (int)numericUpDownGridX.Value;
                settings.ImageGuidelines.gridY = (int)numericUpDownGridY.Value;
                settings.ImageGuidelines.sizeCrop = sizes[comboBoxSizeCrop.SelectedIndex];
                return settings;
            }
            set {
                settings = value;
                // Assigning NumericUpDown.Value outside the range set in the designer throws:
                // image count must be 10 to 9900, frames per second 1 to 30, and grid counts 2 to
                // 20.
                numericUpDownMaximumImageCount.Value = settings.MaximumImageCount;
                numericUpDownFramesPerSecond.Value = settings.FramesPerSecond;
                // Refilling the list replaces the designer's space-padded items with plain
                // strings, so SelectedItem can match the ToString of the stored width. Only widths
                // present in this six-item list can be selected; 480 is not among them.
                comboBoxWidthPreview.Items.Clear();
                comboBoxWidthPreview.Items.Add("160");
                comboBoxWidthPreview.Items.Add("320");
                comboBoxWidthPreview.Items.Add("640");
                comboBoxWidthPreview.Items.Add("720");
                comboBoxWidthPreview.Items.Add("1280");
                comboBoxWidthPreview.Items.Add("1920");
                comboBoxWidthPreview.SelectedItem = settings.WidthPreview.ToString();
                checkBoxSaveCopyOfNewestImage.Checked = settings.SaveCopyOfNewestImage;
                numericUpDownJpegQualityNewest.Value = settings.JpegQualityNewest;
                checkBoxOverlayDateTimeStamp.Checked = settings.OverlayDateTimeStamp;
                comboBoxWidthNewest.Items.Clear();
                comboBoxWidthNewest.Items.Add("160");
                comboBoxWidthNewest.Items.Add("320");
                comboBoxWidthNewest.Items.Add("640");
                comboBoxWidthNewest.Items.Add("720");
                comboBoxWidthNewest.Items.Add("1280");
                comboBoxWidthNewest.Items.Add("1920");
                comboBoxWidthNewest.SelectedItem = settings.WidthNewest.ToString();
                checkBoxShowGrid.Checked = settings.ImageGuidelines.showGrid;
                checkBoxShowCrop.Checked = settings.ImageGuidelines.showCrop;
                checkBoxShowMask.Checked = settings.ImageGuidelines.showMask;
                numericUpDownGridX.Value = settings.ImageGuidelines.gridX;
                numericUpDownGridY.Value = settings.ImageGuidelines.gridY;
                this.buttonColorGrid.BackColor = settings.ImageGuidelines.ColorGrid;
                this.buttonColorCrop.BackColor = settings.ImageGuidelines.ColorCrop;
                this.buttonColorMask.BackColor = settings.ImageGuidelines.ColorMask;
                // Slots 0 to 5 hold the fixed crop presets shown in the list, and slot 6 is kept
                // for a stored size that matches none of them.
                sizes = new System.Drawing.Size[7];
                sizes[0] = new System.Drawing.Size(320, 240);
                sizes[1] = new System.Drawing.Size(640, 480);
                sizes[2] = new System.Drawing.Size(720, 576);
                sizes[3] = new System.Drawing.Size(740, 480);
                sizes[4] = new System.Drawing.Size(1280, 720);
                sizes[5] = new System.Drawing.Size(1920, 1080);
                sizes[6] = new System.Drawing.Size(0, 0);
                comboBoxSizeCrop.Items.Clear();
                for (int index = 0; index < sizes.Length - 1; index++) {
                    comboBoxSizeCrop.Items.Add(StringFromSize(sizes[index]));
                }
                bool found = false;
                int i = 0;
                System.Drawing.Size settingsSizeCrop = settings.ImageGuidelines.sizeCrop;
                // The scan stops at the first match or when i reaches 6. For example, 1280 x 720
                // gives i = 4. A size of 800 x 600 matches nothing, so i ends at 6, slot 6 becomes
                // 800 x 600 and "800 x 600" is added as item 6, which keeps the list index and the
                // array index equal.
                while (!found && i < sizes.Length - 1) {
                    if (sizes[i].Equals(settingsSizeCrop)) found = true; else i++;
                }
                if (!found) {
                    sizes[sizes.Length - 1] = settingsSizeCrop;
                    comboBoxSizeCrop.Items.Add(StringFromSize(settingsSizeCrop));
                }
                comboBoxSizeCrop.SelectedIndex = i;
            }
        }

        /// <summary>
        /// Builds the list text for a size as width, " x ", height; for example, 640 by 480 becomes
        /// "640 x 480".
        /// </summary>
        private string StringFromSize(System.Drawing.Size size) {
            return string.Format("{0} x {1}", size.Width, size.Height);
        }

        public System.Drawing.Size SizeCrop {
            get {
                // This relies on the list index equalling the index into sizes, which both setters
                // keep.
                return sizes[comboBoxSizeCrop.SelectedIndex];
            }
            set {
                bool found = false;
                int i = 0;
                // This uses the same lookup as the Settings setter. An unknown size overwrites
                // slot 6 and its list entry, which is added when there is none yet.
                while (!found && i < sizes.Length - 1) {
                    if (sizes[i].Equals(value)) found = true; else i++;
                }
                if (!found) {
                    sizes[sizes.Length - 1] = value;
                    if (comboBoxSizeCrop.Items.Count > sizes.Length - 1) comboBoxSizeCrop.Items[sizes.Length - 1] = StringFromSize(value);
                    else comboBoxSizeCrop.Items.Add(StringFromSize(value));
                }
                comboBoxSizeCrop.SelectedIndex = i;
            }
        }

        /// <summary>
        /// Returns the inner panel that fills this control.
        /// </summary>
        public System.Windows.Forms.Panel Panel {
            get {
                return panel1;
            }
        }

        private PreviewSettings settings;
        System.Drawing.Size[] sizes;

        public PreviewSettingsPanel() {
            InitializeComponent();
        }

        private void comboBoxWidthPreview_SelectedIndexChanged(object sender, System.EventArgs e) {
        }

        /// <summary>
        /// The dialog opens on the current grid color. Whatever Color it holds when it closes is
        /// written straight into the stored settings and shown as the button's background, without
        /// going through the Settings getter.
        /// </summary>
        private void buttonGridColor_Click(object sender, System.EventArgs e) {
            colorDialog1.Color = settings.ImageGuidelines.ColorGrid;
            colorDialog1.AnyColor = false;
            colorDialog1.ShowDialog();
            settings.ImageGuidelines.ColorGrid = colorDialog1.Color;
            this.buttonColorGrid.BackColor = colorDialog1.Color;
        }

        /// <summary>
        /// Works the same way as the grid handler, for the crop color.
        /// </summary>
        private void buttonCropColor_Click(object sender, System.EventArgs e) {
            colorDialog1.Color = settings.ImageGuidelines.ColorCrop;
            colorDialog1.AnyColor = false;
            colorDialog1.ShowDialog();
            settings.ImageGuidelines.ColorCrop = colorDialog1.Color;
            this.buttonColorCrop.BackColor = colorDialog1.Color;
        }

        /// <summary>
        /// Works the same way as the grid handler, for the mask color.
        /// </summary>
        private void buttonMaskColor_Click(object sender, System.EventArgs e) {
            colorDialog1.Color = settings.ImageGuidelines.ColorMask;
            colorDialog1.AnyColor = false;
            colorDialog1.ShowDialog();
            settings.ImageGuidelines.ColorMask = colorDialog1.Color;
            this.buttonColorMask.BackColor = colorDialog1.Color;
        }
    }
}
