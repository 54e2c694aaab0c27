using System;
using System.Collections.Generic;


namespace Com.DrasaRen.SensorOneSet.Common
{
        /// <summary>
        /// Result of one exchange, passed on through MessageEventArgs. It mirrors CommRequest, but
        /// widens slaveAddr to int and adds functionId.
        /// </summary>
        public class CommResponse
        {
            public int errorCode; //Error code
            public String errorText;//Detail description about error.

            public int command; //Command name
            public int slaveAddr;//Modbus slave address
            public int functionId;//Modbus function ID

            public int startReference;//Modbus starting reference
            public int referenceCount;//Modbus reference count
            public int channel;//Channel number

            /// <summary>
            /// Starts empty, so a new response never has null data.
            /// </summary>
            public IList<DataUnion> data = new List<DataUnion>();//Modbus response data

            public enum ErrorCode
            {
                None = 0
            }
    }
}
