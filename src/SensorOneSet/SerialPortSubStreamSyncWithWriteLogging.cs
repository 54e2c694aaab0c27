using System.IO.Ports;
using System.IO;

namespace Com.DrasaRen.SensorOneSet
{
    #region Main Class

    //   ---------------------------------------------------------
    /// <summary> This write and read string data to the sub stream.
    ///           Both SISO File Helpers and Communications Helpers use 
    ///           Sub Streams.  Each sub stream handler many keep a port
    ///           open, but assumes that no other method using another 
    ///           sub stream will ever try to write to the port.  This
    ///           is why a sub stream must be passed to a communcatin
    ///           method to allow it to access the port without opening
    ///           and closing the port every time.
    ///           
    ///           The syncrhonized object is needed to protect calls to 
    ///           methods can call Flush() from each thread
    ///           (main and instrument board monitoring) that uses 
    ///           the port.
    /// </summary>
    public class SerialPortSubStreamSyncWithWriteLogging : SerialPortSubStreamSyncWithWrite
    {

        #region Constructors

        /// <summary>
        /// Adds no behaviour of its own; writing and synchronized access come from
        /// SerialPortSubStreamSyncWithWrite. Pass the same open port the other sub streams use,
        /// since the base class, not this one, guards the Flush() calls from the main and
        /// instrument board monitoring threads.
        /// </summary>
        public SerialPortSubStreamSyncWithWriteLogging(System.IO.Ports.SerialPort port) :
            base(port)
        {
        }

        #endregion

    } // end of main class
        #endregion
}
