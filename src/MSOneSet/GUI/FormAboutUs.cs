/*
 * Builds a small fixed-size dialog whose label shows the running assembly's name and version, with
 * one button that closes it and returns DialogResult.OK.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Com.DrasaRen.MSOneSet.GUI
{
    /// <summary>
    /// Shows the program's name and version.
    /// </summary>
    public class FormAboutUs : Form
    {
        public FormAboutUs()
        {
            AssemblyName assemblyName = Assembly.GetExecutingAssembly().GetName();
            Text = "关于系统";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(300, 100);

            Label labelName = new Label();
            labelName.Text = string.Format("{0}  V{1}", assemblyName.Name, assemblyName.Version);
            labelName.SetBounds(12, 20, 276, 20);
            Button buttonOK = new Button();
            buttonOK.Text = "确定";
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.SetBounds(203, 64, 85, 24);

            Controls.AddRange(new Control[] { labelName, buttonOK });
            // AcceptButton makes Enter close the dialog the same way as clicking the button.
            AcceptButton = buttonOK;
        }
    }
}
