/*
 * A user control that shows debug text in a read-only, multiline, unwrapped text box, with a Clear
 * button that empties it and a Save button that writes its contents to a text file the user picks.
 * Callers feed it through WriteLine, which trims the oldest characters to keep the text near a
 * fixed size. Hosts can reach the inner panel through the Panel property.
 */
namespace AutoRampUi
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public class DebugPanel : UserControl
    {
        private IContainer components = null;
        private Panel panel1;
        private TextBox textBoxDebug;
        private Button buttonClear;
        private Button buttonSave;
        private SaveFileDialog saveFileDialog;
        /// <summary>
        /// Folder the save dialog opens in. After each confirmed save it is replaced by the chosen
        /// file's folder, so the next save starts there.
        /// </summary>
        public string saveDirectory;

        public DebugPanel()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.buttonSave = new Button();
            this.textBoxDebug = new TextBox();
            this.buttonClear = new Button();
            this.saveFileDialog = new SaveFileDialog();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.panel1.Controls.Add(this.buttonSave);
            this.panel1.Controls.Add(this.textBoxDebug);
            this.panel1.Controls.Add(this.buttonClear);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x214, 0x14f);
            this.panel1.TabIndex = 0;
            this.buttonSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonSave.Location = new Point(4, 0x134);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new Size(0x4b, 0x17);
            this.buttonSave.TabIndex = 2;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
            this.textBoxDebug.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxDebug.Location = new Point(4, 3);
            this.textBoxDebug.Multiline = true;
            this.textBoxDebug.Name = "textBoxDebug";
            this.textBoxDebug.ReadOnly = true;
            this.textBoxDebug.ScrollBars = ScrollBars.Both;
            this.textBoxDebug.Size = new Size(0x20d, 300);
            this.textBoxDebug.TabIndex = 1;
            this.textBoxDebug.WordWrap = false;
            this.buttonClear.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonClear.Location = new Point(0x55, 0x134);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new Size(0x4b, 0x17);
            this.buttonClear.TabIndex = 0;
            this.buttonClear.Text = "Clear";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new EventHandler(this.buttonClear_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.panel1);
            base.Name = "DebugPanel";
            base.Size = new Size(0x214, 0x14f);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Appends with no line break and without the size limit that WriteLine applies.
        /// </summary>
        public void AppendText(string text)
        {
            this.textBoxDebug.Text = this.textBoxDebug.Text + text;
        }

        public void WriteLine(string text)
        {
            // 0x7d00 is 32000 characters. When adding the line would pass that, as many characters
            // as the new line holds are cut from the start: with 31960 held and a 50-character
            // line, 31960 > 31950, so the first 50 go before appending.
            if (this.textBoxDebug.Text.Length > (0x7d00 - text.Length))
            {
                this.textBoxDebug.Text = this.textBoxDebug.Text.Remove(0, text.Length);
            }
            this.AppendText(text);
            this.textBoxDebug.Text = this.textBoxDebug.Text + Environment.NewLine;
        }


        private void buttonClear_Click(object sender, EventArgs e)
        {
            this.textBoxDebug.Text = "";
        }

        private void WriteTextFile(string fileName, string text)
        {
            // Any failure to create or write the file is caught and dropped, so the user sees no
            // error.
            try
            {
                FileInfo fileInfo = new FileInfo(fileName);
                StreamWriter writer = fileInfo.CreateText();
                writer.Write(text);
                writer.Close();
            }
            catch (Exception)
            {
            }
        }

        private void SaveDebugText()
        {
            saveFileDialog.FileName = "Debug.txt";
            saveFileDialog.DefaultExt = ".txt";
            saveFileDialog.Filter = "Text documents (*.txt)|*.txt|All files (*.*)|*.*";
            saveFileDialog.InitialDirectory = this.saveDirectory;
            saveFileDialog.AddExtension = true;
            saveFileDialog.RestoreDirectory = true;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                FileInfo fileInfo = new FileInfo(saveFileDialog.FileName);
                this.saveDirectory = fileInfo.Directory.ToString();
                this.WriteTextFile(saveFileDialog.FileName, this.textBoxDebug.Text);
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            this.SaveDebugText();
        }


        public Panel Panel
        {
            get
            {
                return this.panel1;
            }
        }
    }
}
