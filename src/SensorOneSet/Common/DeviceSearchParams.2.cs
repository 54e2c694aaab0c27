/*
 * Describes a device scan: a Modbus address range, a timeout and a retry count, plus a list of
 * candidate values for each serial setting. The lists are untyped, so nothing here checks what
 * kind of element is put into them.
 */
using System.Collections.Generic;
using System.IO.Ports;

namespace Com.DrasaRen.SensorOneSet.Common
{
    public class DeviceSearchParams
    {
        public int modbusAddressFrom;
        public int modbusAddressTo;
        public int commTimeout;
        public int commRetryCount;
        public System.Collections.IList commPort = new System.Collections.ArrayList();
        public System.Collections.IList commProtocol = new System.Collections.ArrayList();
        public System.Collections.IList commDatabits = new System.Collections.ArrayList();
        public System.Collections.IList commStopbits = new System.Collections.ArrayList();
        public System.Collections.IList commParity = new System.Collections.ArrayList();
        public System.Collections.IList commBaudrate = new System.Collections.ArrayList();
    }
}
