/*
 * Starts the Windows Forms application: it chooses the UI language from saved settings or, when
 * none was saved, from a selection dialog, then runs the main form until it closes.
 */
using System;
using System.Threading;
using System.Globalization;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.GUI;
using Com.DrasaRen.SensorOneSet.Properties;

namespace SensorOneSet
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // 语言选择
            bool isLanguageSaved = Settings.Default.LANGUAGE_SAVE;

            // 上次操作时选择的语言已经被记录
            if (isLanguageSaved)
            {
                int languageLastChosen = Settings.Default.LANGUAGE_IDX;

                // Index 0 selects Simplified Chinese; every other saved index, including
                // out-of-range ones, falls back to US English.
                if (languageLastChosen == 0)
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-CN");
                }
                else
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                }
            }
            else // 未选择过语言，显示选择对话框
            {
                FormLanguageSelect formLanguageSelect = new FormLanguageSelect();
                formLanguageSelect.StartPosition = FormStartPosition.CenterParent;
                // Any result other than OK ends the process before the main form is created; this
                // branch sets no culture itself.
                if (formLanguageSelect.ShowDialog() != DialogResult.OK)
                {
                    Environment.Exit(0);
                }
            }

            Application.Run(new FormMain());
        }
    }
}
