/*
 * Checks that the MS10 and MEC10 panels, shown but never started, answer a soil-type read with a
 * not-started message instead of trying to communicate.
 */
using System.Windows.Forms;
using Com.DrasaRen.MSOneSet.GUI;
using Com.DrasaRen.MSOneSet.GUI.MEC10;
using Com.DrasaRen.MSOneSet.GUI.MS10;
using SensorOneSet.Tests;
using Xunit;

namespace MSOneSet.Tests
{
    public class NotStartedTests
    {
        /// <summary>On both panels, the soil-type read pressed before Start says so instead of reaching the absent worker.</summary>
        [Fact]
        public void SoilTypeReadBeforeStartSaysCommunicationIsNotStarted()
        {
            Ui.Run(() =>
            {
                foreach (UserControl panel in new UserControl[] { new UCMS10(), new UCMEC10() })
                {
                    Form form = Ui.Show(panel);
                    try
                    {
                        string dialog = Ui.AnswerDialog(() => Ui.Click(panel, "buttonGetSoilType_Click"));
                        Assert.Contains("尚未启动通信", dialog);
                    }
                    finally
                    {
                        // Close checks IsRunning, so a panel that was never started is not
                        // stopped; only its form is disposed.
                        Ui.Close(form, (ICommController)panel);
                    }
                }
            });
        }
    }
}
