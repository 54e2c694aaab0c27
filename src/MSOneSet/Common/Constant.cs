/*
 * Defines display strings for the supported device models and fills static ArrayLists of DataItem
 * name/value pairs with the host-side serial options: baud rate, protocol, parity, data bits, stop
 * bits, response timeouts, retry counts and available ports. The static constructor fills every
 * list once, the first time the class is used, so UI code can bind to the lists directly and read
 * item.value as the setting itself. Values here are real quantities, for example 9600 for 9600 bps
 * and 300 for 300 ms. The protocol and parity codes equal those of UsartProtocol and UsartParity.
 */
namespace Com.DrasaRen.MSOneSet.Common
{
    /// <summary>
    /// 系统常量定义
    /// </summary>
    public class Constant
    {
        /// <summary>
        /// Model names are plain strings; the two MT10 entries differ only in their bracketed
        /// suffix, so any comparison must use the full string.
        /// </summary>
        public static string CONST_DEVICE_MS10 = "MS10";
        public static string CONST_DEVICE_MEC10 = "MEC10";
        public static string CONST_DEVICE_MS20 = "MS20";
        public static string CONST_DEVICE_MEC20 = "MEC20";
        public static string CONST_DEVICE_ALS10 = "ALS10";
        public static string CONST_DEVICE_DIGITHP = "DigiTHP";
        public static string CONST_DEVICE_DIGITH = "DigiTH";
        public static string CONST_DEVICE_LWS10 = "LWS10";
        public static string CONST_DEVICE_CD10 = "CD10";
        public static string CONST_DEVICE_DAISY10 = "DAISY10";
        public static string CONST_DEVICE_MT10 = "MT10[三参数]";
        public static string CONST_DEVICE_MT10NOEC = "MT10[两参数]";
        public static string CONST_DEVICE_PH10 = "PH10";
        public static string CONST_DEVICE_SR10 = "SR10";
        public static string CONST_DEVICE_ORP10 = "ORP10";
        public static string CONST_DEVICE_UNKLNOWN = "未知设备";

        /// <summary>
        /// CommResponse.errorCode of a successful exchange.
        /// </summary>
        public const int ERR_CODE_SUCCESS = 0;

        /// <summary>
        /// Only the static constructor below fills these lists; each entry is a DataItem whose name
        /// is the label shown and whose value is the setting.
        /// </summary>
        public static System.Collections.ArrayList commTimeouts = new System.Collections.ArrayList();
        public static System.Collections.ArrayList commRetryCounts = new System.Collections.ArrayList();
        public static System.Collections.ArrayList commBaudrate = new System.Collections.ArrayList();
        public static System.Collections.ArrayList commProtocol = new System.Collections.ArrayList();
        public static System.Collections.ArrayList commParity = new System.Collections.ArrayList();
        public static System.Collections.ArrayList commDatabits = new System.Collections.ArrayList();
        public static System.Collections.ArrayList commStopbits = new System.Collections.ArrayList();
        public static System.Collections.ArrayList commPorts = new System.Collections.ArrayList();
        static Constant()
        {
            DataItem item;
            item = new DataItem();
            // Eight rates from 1200 to 115200 are stored as bps values; UsartBaudrate also defines
            // 14400 and 28800, which this list does not offer.
            item.name = "1200bps";
            item.value = 1200;
            commBaudrate.Add(item);

            item = new DataItem();
            item.name = "2400bps";
            item.value = 2400;
            commBaudrate.Add(item);

            item = new DataItem();
            item.name = "4800bps";
            item.value = 4800;
            commBaudrate.Add(item);

            item = new DataItem();
            item.name = "9600bps";
            item.value = 9600;
            commBaudrate.Add(item);

            item = new DataItem();
            item.name = "19200bps";
            item.value = 19200;
            commBaudrate.Add(item);

            item = new DataItem();
            item.name = "38400bps";
            item.value = 38400;
            commBaudrate.Add(item);

            item = new DataItem();
            item.name = "57600bps";
            item.value = 57600;
            commBaudrate.Add(item);

            item = new DataItem();
            item.name = "115200bps";
            item.value = 115200;
            commBaudrate.Add(item);

            item = new DataItem();
            item.name = "Modbus-RTU";
            item.value = 0;
            commProtocol.Add(item);

            item = new DataItem();
            item.name = "Modbus-ASCII";
            item.value = 1;
            commProtocol.Add(item);

            item = new DataItem();
            // Parity codes follow UsartParity (none 0, odd 1, even 2), but the items are added in
            // the order none, even, odd, so list index 1 holds code 2; look items up by value, not
            // by index.
            item.name = "无校验";
            item.value = 0;
            commParity.Add(item);

            item = new DataItem();
            item.name = "偶校验";
            item.value = 2;
            commParity.Add(item);

            item = new DataItem();
            item.name = "奇校验";
            item.value = 1;
            commParity.Add(item);

            item = new DataItem();
            // Only 8 data bits is offered, though UsartDataBits also defines 7.
            item.name = "8位";
            item.value = 8;
            commDatabits.Add(item);

            item = new DataItem();
            item.name = "1位";
            item.value = 1;
            commStopbits.Add(item);

            item = new DataItem();
            item.name = "2位";
            item.value = 2;
            commStopbits.Add(item);

            //    └响应超时  { 0.1 ， 0.2 ， 0.3 ， 0.4 ， 0.5 ， 0.6 ， 0.7 ， 0.8 ， 0.9 ， 1. }
            int v;
            // Ten timeouts in milliseconds: v = (i + 1) * 100 gives 100 at i = 0, up to 1000 at i
            // = 9.
            for (int i = 0; i < 10; i++)
            {
                v = (i + 1) * 100;
                item = new DataItem();
                item.name = string.Format("{0}毫秒", v);
                item.value = v;
                commTimeouts.Add(item);
            }

            //    └轮次  { 1 ， 2 ， 3 }
            for (int i = 0; i < 3; i++)
            {
                // Retry counts run from 1 to 3; because v = i + 1, there is no 0 entry.
                v = (i + 1);
                item = new DataItem();
                item.name = string.Format("{0}次", v);
                item.value = v;
                commRetryCounts.Add(item);
            }

            // Ports are read only once, during static initialization, so ports attached later do
            // not appear; an exception here fails the type initializer, and every later use of
            // Constant then throws TypeInitializationException. If the returned array is empty,
            // commPorts stays empty.
            string[] ports = Utils.UsartUtils.GetAvaiablePorts();
            for (int i = 0; i < ports.Length; i++)
            {
                item = new DataItem();
                item.name = ports[i];
                // value is the port's position in the returned array (0, 1, …); the port name is
                // held only in item.name.
                item.value = i;
                commPorts.Add(item);
            }

        }
    }
}
