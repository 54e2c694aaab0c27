/*
 * Builds a small fixed About dialog in code. Its texts are Chinese when LANGUAGE_IDX equals
 * LANG_ZHCN and English otherwise, and the label shows the running assembly's name and version.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI
{
    /// <summary>
    /// Shows the program's name and version.
    /// </summary>
    public class FormAboutUs : Form
    {
        public FormAboutUs()
        {
            bool zh = Settings.Default.LANGUAGE_IDX == (int)Settings.LANGUAGE.LANG_ZHCN;
            // The assembly that contains this code, so the name and version are those of this
            // program.
            AssemblyName assemblyName = Assembly.GetExecutingAssembly().GetName();
            Text = zh ? "关于" : "About";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(300, 100);

            Label labelName = new Label();
            // The name, two spaces, then "V" and the four-part version.
            labelName.Text = string.Format("{0}  V{1}", assemblyName.Name, assemblyName.Version);
            labelName.SetBounds(12, 20, 276, 20);
            Button buttonOK = new Button();
            buttonOK.Text = zh ? "确定" : "OK";
            // When the dialog is shown modally, clicking OK closes it with this result and needs
            // no click handler.
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.SetBounds(203, 64, 85, 24);

            Controls.AddRange(new Control[] { labelName, buttonOK });
            AcceptButton = buttonOK;
        }
    }
}
