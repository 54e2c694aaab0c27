using System.IO.Ports;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.Common;

namespace SensorOneSet.Tests
{
    public sealed partial class StandIn
    {
        /// <summary>Link settings the panels and the search use for this stand-in (9600 8N1, RTU).</summary>
        public DeviceCommParams Params(string deviceName = null)
        {
            DeviceCommParams p = new DeviceCommParams();
            p.deviceName = deviceName;
            p.modbusAddress = Address;
            p.commPort = Port;
            p.commBaudrate = 9600;
            p.commDatabits = 8;
            p.commParity = Parity.None;
            p.commStopbits = StopBits.One;
            p.commProtocol = 0;
            p.commTimeout = 500;
            p.commRetryCount = 1;
            return p;
        }
    }

    public static partial class Ui
    {
        /// <summary>Starts a panel's communication with the stand-in's settings.</summary>
        public static void Start(Control panel, StandIn standIn)
        {
            // The tests read the English texts; under Mono a panel's Start sets the calling
            // thread's UI culture from this setting too.
            Com.DrasaRen.SensorOneSet.Properties.Settings.Default.LANGUAGE_IDX = 1;
            GlobalData.SelectedDeviceCommParams = standIn.Params();
            Click(panel, "buttonStartComm_Click");
        }

        /// <summary>Stops every panel and closes the form.</summary>
        public static void Close(Form form)
        {
            CommPortManager.GetInstance().StopAllCommController();
            Pump(300);
            form.Dispose();
        }
    }
}
