/*
 * Builds a fixed-size about box in code. Its title and text come from the running assembly's name
 * and version and from MainForm.CameraSdkVersion.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Timelapse.Ui
{
    /// <summary>
    /// The about box: the program's name and version, and the camera SDK it uses.
    /// </summary>
    public class CameraInfoDialog : Form
    {
        public CameraInfoDialog()
        {
            AssemblyName name = Assembly.GetExecutingAssembly().GetName();
            Text = "About " + name.Name;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(360, 130);
            Label label = new Label();
            label.Location = new Point(12, 12);
            label.Size = new Size(336, 70);
            label.Text = string.Format("{0} {1}\r\nTime-lapse control for Canon EOS cameras\r\nCamera SDK: {2}",
                name.Name, name.Version, MainForm.CameraSdkVersion);
            Controls.Add(label);
            Button buttonOK = new Button();
            buttonOK.Text = "OK";
            // Because the button carries a DialogResult, a click closes a modal ShowDialog without
            // any handler. AcceptButton lets Enter do the same.
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Location = new Point(273, 95);
            Controls.Add(buttonOK);
            AcceptButton = buttonOK;
        }
    }
}
