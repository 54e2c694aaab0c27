/*
 * Holds the serial and Modbus settings for one chosen device. Stop bits and parity use the
 * System.IO.Ports types; the other settings are plain integers or text.
 */
using System;
using System.IO.Ports;

namespace Com.DrasaRen.SensorOneSet.Common
{
    public class DeviceCommParams
    {
        public String deviceName;
        public int modbusAddress;
        public int commProtocol;
        public int commTimeout;
        public int commRetryCount;
        public String commPort;
        public int commDatabits;
        public StopBits commStopbits;
        public Parity commParity;
        public int commBaudrate;
    }
}
