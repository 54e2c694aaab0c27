using System;
using System.Collections.Generic;

namespace Com.DrasaRen.SensorOneSet.Common
{
    /// <summary>
    /// One request for a BaseCommService queue. Queue lookups compare only command, so slaveAddr,
    /// channel and data never tell entries apart.
    /// </summary>
    public class CommRequest {

        public Int32 command; // Command list
        public Byte slaveAddr; // Device slave address
        public Int32 channel; // Measurement channel
        public UInt16 startReference; // Starting reference, like as register address or sensor calib paramter, etc. from zero (0000H).
        public Int32 referenceCount; // Reference count , like as number of registers, number of sensors or number of calibration paramters, etc.
        /// <summary>
        /// Starts as an empty list, so a new request never has null data.
        /// </summary>
        public IList<DataUnion> data = new List<DataUnion>(); // Data

    }

}
