/*
 * Opens each listed settings panel without starting it, presses each listed button handler, and
 * expects the not-started message from the shared resources. Handlers pairs a panel type with a
 * space-separated list of handler method names. The single test creates each panel by reflection,
 * hosts it, clicks every name through Ui, and collects failures instead of stopping at the first
 * one. A press fails when it raises no dialog, when the dialog lacks the message, when it throws,
 * or when it raises two dialogs with different texts, and all failures are reported together by
 * one assertion at the end.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.GUI.ALS10;
using Com.DrasaRen.SensorOneSet.GUI.ALS20;
using Com.DrasaRen.SensorOneSet.GUI.DAISY10;
using Com.DrasaRen.SensorOneSet.GUI.DigiGasVNI;
using Com.DrasaRen.SensorOneSet.GUI.DigiLL;
using Com.DrasaRen.SensorOneSet.GUI.DigiLTN;
using Com.DrasaRen.SensorOneSet.GUI.DigiPH;
using Com.DrasaRen.SensorOneSet.GUI.DigiTHP;
using Com.DrasaRen.SensorOneSet.GUI.LWS10;
using Com.DrasaRen.SensorOneSet.GUI.MEC10;
using Com.DrasaRen.SensorOneSet.GUI.MEC20;
using Com.DrasaRen.SensorOneSet.GUI.MS20;
using Com.DrasaRen.SensorOneSet.GUI.MT10RA;
using Com.DrasaRen.SensorOneSet.GUI.ORP10;
using Com.DrasaRen.SensorOneSet.GUI.PH10;
using Com.DrasaRen.SensorOneSet.GUI.PHORP10;
using Com.DrasaRen.SensorOneSet.GUI.PYR20;
using Com.DrasaRen.SensorOneSet.GUI.SIS10;
using Com.DrasaRen.SensorOneSet.GUI.SlabSense;
using Com.DrasaRen.SensorOneSet.GUI.WPS21;
using Com.DrasaRen.SensorOneSet.Properties;
using Xunit;

namespace SensorOneSet.Tests
{
    public class NotStartedTests
    {
        // Button handlers that reached the worker (null before Start and after Stop) without the
        // panel's not-started check.
        static readonly Tuple<Type, string>[] Handlers =
        {
            Tuple.Create(typeof(UCALS10),
                "buttonDacModeMax_Click buttonDacModeMin_Click buttonDacModeNormal_Click "
                + "buttonGetActualHi_Click buttonGetActualLo_Click buttonGetDacCalib "
                + "buttonGetExpectedHi_Click buttonGetExpectedLo_Click buttonGetMSUpperRange_Click "
                + "buttonGetOutputType_Click buttonGetSensorType_Click"),
            Tuple.Create(typeof(UCALS20),
                "buttonDacModeMax_Click buttonDacModeMin_Click buttonDacModeNormal_Click "
                + "buttonGetDacCalib buttonGetMSUpperRange_Click buttonGetOutputType_Click "
                + "buttonGetSensorType_Click"),
            Tuple.Create(typeof(UCDAISY10),
                "buttonGetMeasParamCfg_Click buttonGetParamTypes_Click buttonGetRadioCfg_Click"),
            Tuple.Create(typeof(UCDigiGasVNI),
                "ButtonGetAsyncOpSelfTest_Click buttonGetSensorFactoryConfig_Click "
                + "buttonGetSensorUserConfig_Click ButtonGetSN_Click"),
            Tuple.Create(typeof(UCDigiLL),
                "ButtonGetSensorCalib_Click ButtonGetSensorCalibConfig_Click "
                + "ButtonGetSensorConfig_Click ButtonGetSensorType_Click ButtonGetSN_Click "
                + "ButtonGetTempSensor_Click buttonGetUserConfig_Click ButtonGetZeroAutoCut_Click "
                + "ButtonZeroTrim_Click ButtonZeroTrimReset_Click"),
            Tuple.Create(typeof(UCDigiLTN), "ButtonGetDeviceStatus_Click buttonGetSensorFactoryConfig_Click"),
            Tuple.Create(typeof(UCDigiPH), "ButtonGetORPTCompCoef_Click buttonSetAll1_Click"),
            Tuple.Create(typeof(UCDigiTHP),
                "buttonDacModeMax_Click buttonDacModeMin_Click buttonDacModeNormal_Click "
                + "buttonGetAqParamType0_Click buttonGetAqParamType1_Click buttonGetDacCalib "
                + "buttonGetMSUpperRange_Click buttonGetOutputType_Click buttonGetSensorType_Click"),
            Tuple.Create(typeof(UCLWS10),
                "buttonDacModeMax_Click buttonDacModeMin_Click buttonDacModeNormal_Click "
                + "buttonGetCalibAir_Click buttonGetCalibWater_Click buttonGetDacCalib "
                + "buttonGetMSUpperRange_Click buttonGetOutputType_Click buttonGetSensorType_Click"),
            Tuple.Create(typeof(UCMEC10),
                "buttonDacModeMax_Click buttonDacModeMin_Click buttonDacModeNormal_Click "
                + "buttonGetAQParamType_Click buttonGetDacCalib buttonGetECCalib_Click "
                + "buttonGetECUpperRange_Click buttonGetMSUpperRange_Click buttonGetOutputType_Click "
                + "buttonGetSensorType_Click buttonGetSoilType_Click buttonGetTempCalib_Click "
                + "buttonGetTempSensorSel_Click buttonGetVWCCalib_Click buttonGetVwcEcCompensate_Click "
                + "buttonGetVWCUDF_Click buttonSetVWCUDF_Click"),
            Tuple.Create(typeof(UCMEC20),
                "buttonDacModeMax_Click buttonDacModeMin_Click buttonDacModeNormal_Click "
                + "buttonGetAQParamType_Click buttonGetDacCalib buttonGetECCalib_Click "
                + "buttonGetECUpperRange_Click ButtonGetEcVwcComp_Click buttonGetMSUpperRange_Click "
                + "buttonGetOutputType_Click ButtonGetSensorName_Click buttonGetSensorType_Click "
                + "buttonGetSoilType_Click buttonGetTempCalib_Click buttonGetTempSensorSel_Click "
                + "buttonGetVWCCalib_Click buttonGetVwcEcCompensate_Click buttonGetVWCUDF_Click "
                + "ButtonSetEcVwcComp_Click buttonSetVWCUDF_Click"),
            Tuple.Create(typeof(UCMS20),
                "buttonDacModeMax_Click buttonDacModeMin_Click buttonDacModeNormal_Click "
                + "buttonGetAQParamType_Click buttonGetCalibAir_Click buttonGetCalibWater_Click "
                + "buttonGetDacCalib buttonGetMSUpperRange_Click buttonGetOutputType_Click "
                + "buttonGetSensorType_Click buttonGetSoilType_Click buttonGetTempCalib_Click "
                + "buttonGetVWCUDF_Click buttonSetVWCUDF_Click"),
            Tuple.Create(typeof(UCMT10RA),
                "buttonDacModeMax_Click buttonDacModeMin_Click buttonDacModeNormal_Click "
                + "buttonGetAQParamType_Click buttonGetCalibAir_Click buttonGetCalibWater_Click "
                + "buttonGetDacCalib buttonGetECCalib_Click "
                + "buttonGetECUpperRange_Click buttonGetMSUpperRange_Click buttonGetOutputType_Click "
                + "buttonGetSensorType_Click buttonGetSoilType_Click buttonGetTempCalib_Click "
                + "buttonGetTempSensorSel_Click buttonGetVWCCalib_Click buttonGetVwcEcCompensate_Click "
                + "buttonGetVWCUDF_Click buttonSetVWCUDF_Click"),
            Tuple.Create(typeof(UCORP10),
                "buttonDacModeMax_Click buttonDacModeMin_Click buttonDacModeNormal_Click "
                + "buttonGetCalibPH10_Click buttonGetCalibPH4_Click buttonGetCalibPH7_Click "
                + "buttonGetDacCalib buttonGetMSUpperRange_Click buttonGetOutputType_Click "
                + "buttonGetSensorType_Click"),
            Tuple.Create(typeof(UCPH10),
                "buttonDacModeMax_Click buttonDacModeMin_Click buttonDacModeNormal_Click "
                + "buttonGetDacCalib buttonGetMSUpperRange_Click buttonGetOutputType_Click "
                + "buttonGetSensorType_Click"),
            Tuple.Create(typeof(UCPHORP10),
                "buttonDacModeMax_Click buttonDacModeMin_Click buttonDacModeNormal_Click "
                + "ButtonGetAnalogOutputSel_Click buttonGetCalibPH10_Click buttonGetCalibPH4_Click "
                + "buttonGetCalibPH7_Click ButtonGetCalibRaw0mV_Click ButtonGetCalibRawNeg1000mV_Click "
                + "ButtonGetCalibRawPos1000mV_Click buttonGetDacCalib ButtonGetFloatByteOrder_Click "
                + "buttonGetMSUpperRange_Click buttonGetOutputType_Click buttonGetSensorType_Click "
                + "buttonGetTempCompensateEnable_Click"),
            Tuple.Create(typeof(UCSR10),
                "buttonDacModeMax_Click buttonDacModeMin_Click buttonDacModeNormal_Click "
                + "buttonGetDacCalib buttonGetMSUpperRange_Click buttonGetOutputType_Click "
                + "buttonGetSensorType_Click"),
            Tuple.Create(typeof(UCSIS10),
                "ButtonGetCoffNPK_Click buttonGetECCalib_Click buttonGetECUpperRange_Click "
                + "buttonGetMSUpperRange_Click buttonGetOutputType_Click buttonGetSensorType_Click "
                + "buttonGetTempCalib_Click buttonGetTempSensorSel_Click buttonGetVWCCalib_Click "
                + "buttonGetVwcEcCompensate_Click buttonSetVWCUDF_Click"),
            Tuple.Create(typeof(UCSlabSense),
                "buttonGetCalibAir_Click buttonGetCalibWater_Click buttonGetECCalib_Click "
                + "buttonGetECUpperRange_Click ButtonGetEcVwcComp_Click "
                + "ButtonGetEpUdfCalib_Click ButtonGetEpUdfCalibMethod_Click "
                + "buttonGetMSUpperRange_Click buttonGetOutputType_Click buttonGetSensorType_Click "
                + "ButtonGetSN_Click buttonGetSoilType_Click buttonGetTempCalib_Click "
                + "buttonGetTempSensorSel_Click buttonGetVWCCalib_Click buttonGetVwcEcCompensate_Click "
                + "buttonGetVwcUdfCalib_Click ButtonSetEcVwcComp_Click ButtonSetEpUdfCalib_Click "
                + "buttonSetVwcUdfCalib_Click"),
            Tuple.Create(typeof(UCWPS21),
                "buttonGetECUpperRange_Click ButtonGetEpUdfCalib_Click "
                + "ButtonGetEpUdfCalibMethod_Click buttonGetMSUpperRange_Click "
                + "buttonGetOutputType_Click buttonGetSensorType_Click ButtonGetSN_Click "
                + "buttonGetTempSensorSel_Click buttonGetUserConfig_Click buttonGetVWCCalib_Click "
                + "buttonGetVwcEcCompensate_Click buttonGetVwcUdfCalib_Click ButtonSetEpUdfCalib_Click "
                + "buttonSetVwcUdfCalib_Click"),
        };

        /// <summary>
        /// A name that raises no dialog is reported, so a mistyped handler name cannot pass
        /// silently.
        /// </summary>
        [Fact]
        public void ButtonsPressedBeforeStartShowTheNotStartedMessage()
        {
            // Failures are collected so that one run names every offending handler. The list is
            // asserted empty once, after Ui.Run returns.
            var failures = new List<string>();
            Ui.Run(() =>
            {
                // The message is looked up once, since the same not-started text is expected from
                // every panel.
                string message = Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED");
                // Only the clicks are guarded by try/catch, so an exception from creating or
                // showing a panel is not caught here.
                foreach (Tuple<Type, string> panelHandlers in Handlers)
                {
                    // Activator needs a public parameterless constructor on each listed type. No
                    // Start call is made, so the panel stays not started.
                    Control panel = (Control)Activator.CreateInstance(panelHandlers.Item1);
                    // Each panel gets its own form, which is disposed after all its handlers have
                    // been pressed.
                    Form form = Ui.Show(panel);
                    // Names are split on single spaces. The list strings must keep exactly one
                    // space between names and none at either end, or an empty name would be
                    // clicked.
                    foreach (string handler in panelHandlers.Item2.Split(' '))
                    {
                        // Either answer may close the first dialog; the other closes a second one,
                        // should one follow (the nested answers keep such a press from hanging).
                        string first, second = null;
                        try
                        {
                            // The outer call's result goes into first and the inner call's into
                            // second. The checks below treat either one as possibly null.
                            first = Ui.AnswerDialog(() => second = Ui.AnswerDialog(() => Ui.Click(panel, handler)));
                        }
                        catch (Exception e)
                        {
                            // A handler that throws is recorded by its exception type name, which
                            // stands in for the dialog text in the checks below.
                            first = e.GetType().Name;
                        }
                        // The outer result is preferred, and the inner one counts only when the
                        // outer is null.
                        string shown = first ?? second;
                        // Worked cases: one dialog with the message sets first, leaves second
                        // null, and passes. No dialog leaves both null and fails, and a first text
                        // without the message fails. Two dialogs pass only when both texts are
                        // equal and carry the message.
                        if (shown == null || !shown.Contains(message) || (first != null && second != null && first != second))
                        {
                            // Each entry names the panel type and handler with both answers. When
                            // no dialog appeared it reads, for example,
                            // "UCMS20.buttonGetSoilType_Click:  / ", because null concatenates as
                            // an empty string.
                            failures.Add(panelHandlers.Item1.Name + "." + handler + ": " + first + " / " + second);
                        }
                    }
                    // Disposing the form also disposes the panel it hosts, so panels do not pile
                    // up across the loop.
                    form.Dispose();
                }
            });
            // This assertion sits outside Ui.Run, so every panel has added to the list before it
            // is checked.
            Assert.Empty(failures);
        }
    }
}
