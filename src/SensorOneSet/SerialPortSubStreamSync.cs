using System.IO.Ports;

namespace Com.DrasaRen.SensorOneSet
{
    /// <summary>
    /// A sub stream on an already open serial port shared by several threads.
    /// </summary>
    public class SerialPortSubStreamSync
    {
        protected readonly SerialPort port;

        public SerialPortSubStreamSync(SerialPort port)
        {
            this.port = port;
        }
    }

    /// <summary>
    /// A synchronized sub stream that writes to the port.
    /// </summary>
    public class SerialPortSubStreamSyncWithWrite : SerialPortSubStreamSync
    {
        public SerialPortSubStreamSyncWithWrite(SerialPort port) :
            base(port)
        {
        }
    }
}
