/*
 * Builds a fixed dialog whose combo box starts at the stored language. The OK handler applies the
 * choice to the current thread, stores it in Settings and closes with OK. Cancel closes without
 * changing the culture or the settings.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI
{
    /// <summary>
    /// Asks the language once. On OK it sets the UI culture (index 0 zh-CN, else en-US), stores
    /// LANGUAGE_IDX and, when "remember" is checked, LANGUAGE_SAVE. Its own texts are bilingual,
    /// since no culture is chosen yet when it shows.
    /// </summary>
    public class FormLanguageSelect : Form
    {
        public ComboBox comboBoxLanguage = new ComboBox();
        public CheckBox checkBoxSave = new CheckBox();
        private Button buttonOK = new Button();
        private Button buttonCancel = new Button();

        public FormLanguageSelect()
        {
            Text = "语言选择 / Language";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(300, 110);

            comboBoxLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxLanguage.Items.AddRange(new object[] { "简体中文", "English" });
            // A stored LANG_ZHCN maps to position 0, and any other value maps to position 1.
            comboBoxLanguage.SelectedIndex = Settings.Default.LANGUAGE_IDX == (int)Settings.LANGUAGE.LANG_ZHCN ? 0 : 1;
            comboBoxLanguage.SetBounds(12, 12, 276, 21);

            checkBoxSave.Text = "记住我的选择 / Remember my choice";
            checkBoxSave.SetBounds(12, 42, 276, 20);

            buttonOK.Text = "确定 / OK";
            buttonOK.SetBounds(112, 76, 85, 24);
            buttonOK.Click += new EventHandler(buttonOK_Click);
            buttonCancel.Text = "取消 / Cancel";
            buttonCancel.SetBounds(203, 76, 85, 24);
            buttonCancel.DialogResult = DialogResult.Cancel;

            Controls.AddRange(new Control[] { comboBoxLanguage, checkBoxSave, buttonOK, buttonCancel });
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The combo position is stored as the language index, so position 0 must equal the
            // value of LANG_ZHCN for the mapping in the constructor to give back the same choice.
            int languageIdx = comboBoxLanguage.SelectedIndex;
            // Affects only the current thread; resources looked up after this on that thread use
            // the new culture.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(languageIdx == (int)Settings.LANGUAGE.LANG_ZHCN ? "zh-CN" : "en-US");
            Settings.Default.LANGUAGE_IDX = languageIdx;
            Settings.Default.LANGUAGE_SAVE = checkBoxSave.Checked;
            // Saves LANGUAGE_IDX even when "remember" is unchecked; only LANGUAGE_SAVE records
            // that choice.
            Settings.Default.Save();
            DialogResult = DialogResult.OK;
        }
    }
}
