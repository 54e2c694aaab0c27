using System;
using System.Collections.Generic;

namespace Com.DrasaRen.MSOneSet.Common
{
    /// <summary>
    /// One request for a device worker's queue.
    /// </summary>
    public class CommRequest
    {
        public Int32 command; // Command list
        public Int32 channel; // Measurement channel
        public UInt16 startReference; // Starting register address
        public IList<DataUnion> data = new List<DataUnion>(); // Data
    }
}
