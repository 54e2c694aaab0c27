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
            // This is a new, unopened instance, so IsOpen reflects this object only.
            SerialPort p = new SerialPort();
            p.PortName = port;

            return p.IsOpen;
        }
    }
}
