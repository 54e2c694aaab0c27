/*
 * Lists the computer's serial port names and probes whether a named port can be opened.
 */
using System;
using System.IO.Ports;

namespace Com.DrasaRen.SensorOneSet.Utils
{
    public class UsartUtils
    {
        public static string[] GetAvaiablePorts()
        {
            return SerialPort.GetPortNames();
        }

		public static bool IsPortInUse(string port)
		{
			bool isInUse = false;

			SerialPort serialPort = new SerialPort(port);
			try
			{
				// Opening and then closing at once is the whole test; any exception, whatever its
				// cause, marks the port as in use.
				serialPort.Open();
				serialPort.Close();
				isInUse = false;				
			}
			catch (Exception)
			{
                isInUse = true;
			}

			return isInUse;
		}
        
        #region method
        public UsartUtils()
        {
        }
        #endregion
    }
}
