/*
 * Holds the serial and Modbus settings for one device. Parity and stop bits use the
 * System.IO.Ports types directly, while baud rate, data bits, protocol, timeout and retries are
 * plain integers, for example a baud rate of 9600.
 */
using System;
using System.IO.Ports;

namespace Com.DrasaRen.SensorOneSet.Common
{
    public  class DeviceCommParams
    {
        public string deviceName;

        public Int32 modbusAddress;

        public Int32 commProtocol;
        public Int32 commTimeout;
        public Int32 commRetryCount;
        public String commPort;
        public Int32 commDatabits;
        public StopBits commStopbits;
        public Parity commParity;
        public Int32 commBaudrate;
    }
}
