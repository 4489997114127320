namespace TordeVex {
    partial class PreviewSettingsPanel {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBoxGuides = new System.Windows.Forms.GroupBox();
            this.numericUpDownGridY = new System.Windows.Forms.NumericUpDown();
            this.buttonColorMask = new System.Windows.Forms.Button();
            this.buttonColorCrop = new System.Windows.Forms.Button();
            this.buttonColorGrid = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBoxSizeCrop = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.numericUpDownGridX = new System.Windows.Forms.NumericUpDown();
            this.checkBoxShowMask = new System.Windows.Forms.CheckBox();
            this.checkBoxShowCrop = new System.Windows.Forms.CheckBox();
            this.checkBoxShowGrid = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkBoxOverlayDateTimeStamp = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxWidthNewest = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.numericUpDownJpegQualityNewest = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBoxSaveCopyOfNewestImage = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxWidthPreview = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDownFramesPerSecond = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDownMaximumImageCount = new System.Windows.Forms.NumericUpDown();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.panel1.SuspendLayout();
            this.groupBoxGuides.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGridY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGridX)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownJpegQualityNewest)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFramesPerSecond)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaximumImageCount)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.groupBoxGuides);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(636, 267);
            this.panel1.TabIndex = 0;
            // 
            // groupBoxGuides
            // 
            this.groupBoxGuides.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxGuides.Controls.Add(this.numericUpDownGridY);
            this.groupBoxGuides.Controls.Add(this.buttonColorMask);
            this.groupBoxGuides.Controls.Add(this.buttonColorCrop);
            this.groupBoxGuides.Controls.Add(this.buttonColorGrid);
            this.groupBoxGuides.Controls.Add(this.label8);
            this.groupBoxGuides.Controls.Add(this.comboBoxSizeCrop);
            this.groupBoxGuides.Controls.Add(this.label7);
            this.groupBoxGuides.Controls.Add(this.numericUpDownGridX);
            this.groupBoxGuides.Controls.Add(this.checkBoxShowMask);
            this.groupBoxGuides.Controls.Add(this.checkBoxShowCrop);
            this.groupBoxGuides.Controls.Add(this.checkBoxShowGrid);
            this.groupBoxGuides.Location = new System.Drawing.Point(264, 4);
            this.groupBoxGuides.Name = "groupBox3";
            this.groupBoxGuides.Size = new System.Drawing.Size(369, 110);
            this.groupBoxGuides.TabIndex = 1;
            this.groupBoxGuides.TabStop = false;
            this.groupBoxGuides.Text = "Guides";
            // 
            // numericUpDownGridY
            // 
            this.numericUpDownGridY.Location = new System.Drawing.Point(158, 19);
            this.numericUpDownGridY.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericUpDownGridY.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownGridY.Name = "numericUpDownGridY";
            this.numericUpDownGridY.Size = new System.Drawing.Size(39, 20);
            this.numericUpDownGridY.TabIndex = 4;
            this.numericUpDownGridY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownGridY.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // buttonColorMask
            // 
            this.buttonColorMask.BackColor = System.Drawing.Color.Red;
            this.buttonColorMask.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonColorMask.Location = new System.Drawing.Point(58, 71);
            this.buttonColorMask.Name = "buttonColorMask";
            this.buttonColorMask.Size = new System.Drawing.Size(25, 23);
            this.buttonColorMask.TabIndex = 9;
            this.buttonColorMask.UseVisualStyleBackColor = false;
            this.buttonColorMask.Click += new System.EventHandler(this.buttonMaskColor_Click);
            // 
            // buttonColorCrop
            // 
            this.buttonColorCrop.BackColor = System.Drawing.Color.Red;
            this.buttonColorCrop.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonColorCrop.Location = new System.Drawing.Point(58, 45);
            this.buttonColorCrop.Name = "buttonColorCrop";
            this.buttonColorCrop.Size = new System.Drawing.Size(25, 23);
            this.buttonColorCrop.TabIndex = 6;
            this.buttonColorCrop.UseVisualStyleBackColor = false;
            this.buttonColorCrop.Click += new System.EventHandler(this.buttonCropColor_Click);
            // 
            // buttonColorGrid
            // 
            this.buttonColorGrid.BackColor = System.Drawing.Color.Red;
            this.buttonColorGrid.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonColorGrid.Location = new System.Drawing.Point(58, 16);
            this.buttonColorGrid.Name = "buttonColorGrid";
            this.buttonColorGrid.Size = new System.Drawing.Size(25, 23);
            this.buttonColorGrid.TabIndex = 1;
            this.buttonColorGrid.UseVisualStyleBackColor = false;
            this.buttonColorGrid.Click += new System.EventHandler(this.buttonGridColor_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(89, 76);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(190, 13);
            this.label8.TabIndex = 10;
            this.label8.Text = "(Aspect ratio defined by crop selection)";
            // 
            // comboBoxSizeCrop
            // 
            this.comboBoxSizeCrop.FormattingEnabled = true;
            this.comboBoxSizeCrop.Location = new System.Drawing.Point(89, 46);
            this.comboBoxSizeCrop.Name = "comboBoxSizeCrop";
            this.comboBoxSizeCrop.Size = new System.Drawing.Size(121, 21);
            this.comboBoxSizeCrop.TabIndex = 7;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(134, 21);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(18, 13);
            this.label7.TabIndex = 3;
            this.label7.Text = "by";
            // 
            // numericUpDownGridX
            // 
            this.numericUpDownGridX.Location = new System.Drawing.Point(89, 19);
            this.numericUpDownGridX.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericUpDownGridX.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownGridX.Name = "numericUpDownGridX";
            this.numericUpDownGridX.Size = new System.Drawing.Size(39, 20);
            this.numericUpDownGridX.TabIndex = 2;
            this.numericUpDownGridX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownGridX.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // checkBoxShowMask
            // 
            this.checkBoxShowMask.AutoSize = true;
            this.checkBoxShowMask.Location = new System.Drawing.Point(7, 75);
            this.checkBoxShowMask.Name = "checkBoxShowMask";
            this.checkBoxShowMask.Size = new System.Drawing.Size(52, 17);
            this.checkBoxShowMask.TabIndex = 8;
            this.checkBoxShowMask.Text = "Mask";
            this.checkBoxShowMask.UseVisualStyleBackColor = true;
            // 
            // checkBoxShowCrop
            // 
            this.checkBoxShowCrop.AutoSize = true;
            this.checkBoxShowCrop.Location = new System.Drawing.Point(7, 48);
            this.checkBoxShowCrop.Name = "checkBoxShowCrop";
            this.checkBoxShowCrop.Size = new System.Drawing.Size(48, 17);
            this.checkBoxShowCrop.TabIndex = 5;
            this.checkBoxShowCrop.Text = "Crop";
            this.checkBoxShowCrop.UseVisualStyleBackColor = true;
            // 
            // checkBoxShowGrid
            // 
            this.checkBoxShowGrid.AutoSize = true;
            this.checkBoxShowGrid.Location = new System.Drawing.Point(6, 20);
            this.checkBoxShowGrid.Name = "checkBoxShowGrid";
            this.checkBoxShowGrid.Size = new System.Drawing.Size(45, 17);
            this.checkBoxShowGrid.TabIndex = 0;
            this.checkBoxShowGrid.Text = "Grid";
            this.checkBoxShowGrid.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkBoxOverlayDateTimeStamp);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.comboBoxWidthNewest);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.numericUpDownJpegQualityNewest);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.checkBoxSaveCopyOfNewestImage);
            this.groupBox2.Location = new System.Drawing.Point(3, 120);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(255, 144);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Newest image";
            // 
            // checkBoxOverlayDateTimeStamp
            // 
            this.checkBoxOverlayDateTimeStamp.AutoSize = true;
            this.checkBoxOverlayDateTimeStamp.Location = new System.Drawing.Point(7, 96);
            this.checkBoxOverlayDateTimeStamp.Name = "checkBoxOverlayDateTimeStamp";
            this.checkBoxOverlayDateTimeStamp.Size = new System.Drawing.Size(110, 17);
            this.checkBoxOverlayDateTimeStamp.TabIndex = 5;
            this.checkBoxOverlayDateTimeStamp.Text = "Overlay date/time";
            this.checkBoxOverlayDateTimeStamp.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(71, 71);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(104, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Image width in pixels";
            // 
            // comboBoxWidthNewest
            // 
            this.comboBoxWidthNewest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWidthNewest.FormattingEnabled = true;
            this.comboBoxWidthNewest.Items.AddRange(new object[] {
            "  160",
            "  320",
            "  480",
            "  640",
            "  720",
            "1280",
            "1920"});
            this.comboBoxWidthNewest.Location = new System.Drawing.Point(6, 68);
            this.comboBoxWidthNewest.Name = "comboBoxWidthNewest";
            this.comboBoxWidthNewest.Size = new System.Drawing.Size(59, 21);
            this.comboBoxWidthNewest.TabIndex = 3;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(71, 44);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(97, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "Jpeg image quality ";
            // 
            // numericUpDownJpegQualityNewest
            // 
            this.numericUpDownJpegQualityNewest.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownJpegQualityNewest.Location = new System.Drawing.Point(6, 42);
            this.numericUpDownJpegQualityNewest.Name = "numericUpDownJpegQualityNewest";
            this.numericUpDownJpegQualityNewest.Size = new System.Drawing.Size(59, 20);
            this.numericUpDownJpegQualityNewest.TabIndex = 1;
            this.numericUpDownJpegQualityNewest.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownJpegQualityNewest.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 128);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(229, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "* not recommended for short timelapse intervals";
            // 
            // checkBoxSaveCopyOfNewestImage
            // 
            this.checkBoxSaveCopyOfNewestImage.AutoSize = true;
            this.checkBoxSaveCopyOfNewestImage.Location = new System.Drawing.Point(6, 19);
            this.checkBoxSaveCopyOfNewestImage.Name = "checkBoxSaveCopyOfNewestImage";
            this.checkBoxSaveCopyOfNewestImage.Size = new System.Drawing.Size(161, 17);
            this.checkBoxSaveCopyOfNewestImage.TabIndex = 0;
            this.checkBoxSaveCopyOfNewestImage.Text = "Save copy of newest image*";
            this.checkBoxSaveCopyOfNewestImage.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.comboBoxWidthPreview);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.numericUpDownFramesPerSecond);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.numericUpDownMaximumImageCount);
            this.groupBox1.Location = new System.Drawing.Point(4, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(254, 110);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "History";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(71, 74);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(138, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "History image width in pixels";
            // 
            // comboBoxWidthPreview
            // 
            this.comboBoxWidthPreview.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWidthPreview.FormattingEnabled = true;
            this.comboBoxWidthPreview.Items.AddRange(new object[] {
            "  160",
            "  320",
            "  480",
            "  640",
            "  720",
            "1280",
            "1920"});
            this.comboBoxWidthPreview.Location = new System.Drawing.Point(6, 71);
            this.comboBoxWidthPreview.Name = "comboBoxWidthPreview";
            this.comboBoxWidthPreview.Size = new System.Drawing.Size(59, 21);
            this.comboBoxWidthPreview.TabIndex = 4;
            this.comboBoxWidthPreview.SelectedIndexChanged += new System.EventHandler(this.comboBoxWidthPreview_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(71, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(149, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Play rate in frames per second";
            // 
            // numericUpDownFramesPerSecond
            // 
            this.numericUpDownFramesPerSecond.Location = new System.Drawing.Point(6, 45);
            this.numericUpDownFramesPerSecond.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numericUpDownFramesPerSecond.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownFramesPerSecond.Name = "numericUpDownFramesPerSecond";
            this.numericUpDownFramesPerSecond.Size = new System.Drawing.Size(59, 20);
            this.numericUpDownFramesPerSecond.TabIndex = 2;
            this.numericUpDownFramesPerSecond.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownFramesPerSecond.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(71, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(148, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Number of images per camera";
            // 
            // numericUpDownMaximumImageCount
            // 
            this.numericUpDownMaximumImageCount.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownMaximumImageCount.Location = new System.Drawing.Point(6, 19);
            this.numericUpDownMaximumImageCount.Maximum = new decimal(new int[] {
            9900,
            0,
            0,
            0});
            this.numericUpDownMaximumImageCount.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownMaximumImageCount.Name = "numericUpDownMaximumImageCount";
            this.numericUpDownMaximumImageCount.Size = new System.Drawing.Size(59, 20);
            this.numericUpDownMaximumImageCount.TabIndex = 0;
            this.numericUpDownMaximumImageCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownMaximumImageCount.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // PreviewSettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "PreviewSettingsPanel";
            this.Size = new System.Drawing.Size(636, 267);
            this.panel1.ResumeLayout(false);
            this.groupBoxGuides.ResumeLayout(false);
            this.groupBoxGuides.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGridY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGridX)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownJpegQualityNewest)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFramesPerSecond)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaximumImageCount)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericUpDownMaximumImageCount;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericUpDownFramesPerSecond;
        private System.Windows.Forms.ComboBox comboBoxWidthPreview;
        private System.Windows.Forms.CheckBox checkBoxSaveCopyOfNewestImage;
        private System.Windows.Forms.CheckBox checkBoxOverlayDateTimeStamp;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBoxWidthNewest;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numericUpDownJpegQualityNewest;
        private System.Windows.Forms.GroupBox groupBoxGuides;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox comboBoxSizeCrop;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown numericUpDownGridY;
        private System.Windows.Forms.NumericUpDown numericUpDownGridX;
        private System.Windows.Forms.CheckBox checkBoxShowMask;
        private System.Windows.Forms.CheckBox checkBoxShowCrop;
        private System.Windows.Forms.CheckBox checkBoxShowGrid;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.Button buttonColorMask;
        private System.Windows.Forms.Button buttonColorCrop;
        private System.Windows.Forms.Button buttonColorGrid;
    }
}
