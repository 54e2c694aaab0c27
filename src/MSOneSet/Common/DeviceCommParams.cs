/*
 * Holds one device's name, Modbus slave address, protocol, timeout, retry count and serial-port
 * settings as plain public fields that callers fill in.
 */
using System;
using System.IO.Ports;

namespace Com.DrasaRen.MSOneSet.Common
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
