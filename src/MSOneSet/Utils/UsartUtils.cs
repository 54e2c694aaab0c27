using System.IO.Ports;

namespace Com.DrasaRen.MSOneSet.Utils
{
    /// USART相关功能
    public class UsartUtils
    {
        /// 获取可用端口
        public static string[] GetAvaiablePorts()
        {
            // Only names known to the system are listed. It does not check whether a port can be
            // opened.
            string[] ports = SerialPort.GetPortNames();
            return ports;
        }

        /// 判断串口是否被占用
        public static bool IsPortInUse(string port)
        {
            // Try to open the port; access is denied when another handle already holds it.
            SerialPort p = new SerialPort();
            p.PortName = port;

            try
            {
                p.Open();
                p.Close();
                return false;
            }
            catch (System.UnauthorizedAccessException)
            {
                return true;
            }
            finally
            {
                p.Dispose();
            }
        }
    }
}
