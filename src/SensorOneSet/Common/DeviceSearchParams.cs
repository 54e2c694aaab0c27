/*
 * Holds the inputs for scanning for devices: a Modbus address range from modbusAddressFrom to
 * modbusAddressTo, and untyped lists of candidate ports and serial settings. These lists do not
 * enforce the type of their elements.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Com.DrasaRen.SensorOneSet.Common
{
    public  class DeviceSearchParams
    {
        public Int32 modbusAddressFrom;
        public Int32 modbusAddressTo;
       

        public Int32 commTimeout;
        public Int32 commRetryCount;
        

        public IList commPort = new ArrayList();
        public IList commProtocol = new ArrayList();
        public IList commDatabits = new ArrayList();
        public IList commStopbits = new ArrayList();
        public IList commParity = new ArrayList();
        public IList commBaudrate = new ArrayList();
        
    }
}
