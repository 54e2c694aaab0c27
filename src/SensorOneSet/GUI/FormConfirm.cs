/*
 * Builds a modal OK/Cancel dialog in code. The caller supplies the title and the question, and the
 * button texts follow the language setting, Chinese when LANGUAGE_IDX equals LANG_ZHCN and English
 * otherwise.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI
{
    /// <summary>
    /// Shows a question with OK and Cancel; the caller goes on only on DialogResult.OK.
    /// </summary>
    public class FormConfirm : Form
    {
        public FormConfirm(string title, string content)
        {
            bool zh = Settings.Default.LANGUAGE_IDX == (int)Settings.LANGUAGE.LANG_ZHCN;
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(400, 150);

            Label labelContent = new Label();
            labelContent.Text = content;
            // The label has a fixed area of 376 by 90 pixels; long text wraps inside it, and
            // anything beyond that area is cut off.
            labelContent.SetBounds(12, 12, 376, 90);
            Button buttonOK = new Button();
            buttonOK.Text = zh ? "确定" : "OK";
            // Clicking either button closes the modal dialog with that button's DialogResult, with
            // no click handler.
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.SetBounds(212, 114, 85, 24);
            Button buttonCancel = new Button();
            buttonCancel.Text = zh ? "取消" : "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(303, 114, 85, 24);

            Controls.AddRange(new Control[] { labelContent, buttonOK, buttonCancel });
            // Enter chooses OK and Esc chooses Cancel.
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }
    }
}
