using System;
using System.Collections.Generic;

namespace Com.DrasaRen.MSOneSet.Common
{
    /// <summary>
    /// Result of one exchange, passed on through MessageEventArgs. errorCode is 0 on success.
    /// </summary>
    public class CommResponse
    {
        public int errorCode; // Error code
        public String errorText; // Detail description about error.
        public int command; // Command name
        public IList<DataUnion> data = new List<DataUnion>(); // Modbus response data
    }
}
