/*
 * Holds device search settings: a Modbus address range, lists of candidate serial-port options,
 * and timeout and retry values.
 */
using System.Collections.Generic;
using System.Collections;

namespace Com.DrasaRen.MSOneSet.Common
{
    public class DeviceSearchParams
    {
        public int modbusAddressFrom;
        public int modbusAddressTo;

        /// <summary>
        /// Each list starts empty and is untyped, so callers can add entries of any type without
        /// creating the list first.
        /// </summary>
        public IList commPort = new ArrayList();
        public IList commProtocol = new ArrayList();
        public IList commDatabits = new ArrayList();
        public IList commStopbits = new ArrayList();
        public IList commParity = new ArrayList();
        public IList commBaudrate = new ArrayList();

        public int commTimeout;
        public int commRetryCount;
    }
}
