/*
 * Modal progress dialog for the device search. FormMain creates one per search, feeds it
 * percentages through SetNotifyInfo and closes it when the search ends, while its Cancel button or
 * Esc closes it early.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI
{
    /// <summary>
    /// Shows the search's progress. Closing it (Cancel) ends ShowDialog, after which FormMain
    /// cancels the search.
    /// </summary>
    public class FormProgress : Form
    {
        private ProgressBar progressBar = new ProgressBar();
        private Label labelInfo = new Label();

        public FormProgress()
        {
            Text = Settings.Default.LANGUAGE_IDX == (int)Settings.LANGUAGE.LANG_ZHCN ? "搜索设备" : "Search devices";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(360, 100);

            labelInfo.SetBounds(12, 10, 336, 20);
            progressBar.SetBounds(12, 34, 336, 20);
            Button buttonCancel = new Button();
            buttonCancel.Text = Settings.Default.LANGUAGE_IDX == (int)Settings.LANGUAGE.LANG_ZHCN ? "取消" : "Cancel";
            // DialogResult.Cancel on the button closes the modal dialog when it is clicked, and
            // CancelButton makes Esc do the same.
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(263, 66, 85, 24);

            Controls.AddRange(new Control[] { labelInfo, progressBar, buttonCancel });
            CancelButton = buttonCancel;
        }

        public void SetNotifyInfo(int percent, string text)
        {
            // The bar keeps its default range of 0 to 100 and Value throws outside it, so the
            // percent is clamped first: 120 shows as 100 and -5 as 0.
            progressBar.Value = Math.Max(0, Math.Min(100, percent));
            labelInfo.Text = text;
        }
    }
}
