/*
 * Builds the option lists that the serial settings are picked from, and holds the device model
 * names. The static constructor runs once and fills each ArrayList with DataItem entries, where
 * the name is display text and the value is the number to apply. Parity, data bit, stop bit,
 * timeout and retry labels are in Chinese when the saved LANGUAGE_IDX is 0 and in English
 * otherwise. The port list is read from the system only at that moment, so ports attached later do
 * not show up in commPorts.
 */
using System;
using System.Collections;
using System.IO.Ports;
using Com.DrasaRen.SensorOneSet.Utils;

namespace Com.DrasaRen.SensorOneSet.Common
{
    public class Constant
    {
        /// <summary>
        /// Each list holds DataItem objects. The lists are public, static and mutable, so any code
        /// that adds or removes entries changes them for every later reader.
        /// </summary>
        public static ArrayList commTimeouts = new ArrayList();
        public static ArrayList commRetryCounts = new ArrayList();
        public static ArrayList commBaudrate = new ArrayList();
        public static ArrayList commProtocol = new ArrayList();
        public static ArrayList commParity = new ArrayList();
        public static ArrayList commDatabits = new ArrayList();
        public static ArrayList commStopbits = new ArrayList();
        public static ArrayList commPorts = new ArrayList();

        /// <summary>
        /// Model name strings compared elsewhere. They are static but not readonly, and
        /// CONST_DEVICE_SR10 holds the text PYR20, so code that compares against it matches PYR20.
        /// </summary>
        public static string CONST_DEVICE_MS10 = "MS10";
        public static string CONST_DEVICE_MEC10 = "MEC10";
        public static string CONST_DEVICE_MS20 = "MS20"; 
        public static string CONST_DEVICE_MEC20 = "MEC20";
        public static string CONST_DEVICE_SlabSense = "SlabSense";
        public static string CONST_DEVICE_WPS21 = "WPS21";
        public static string CONST_DEVICE_ALS10 = "ALS10";
        public static string CONST_DEVICE_ALS20 = "ALS20";
        public static string CONST_DEVICE_DIGITHP = "DigiTHP";
        public static string CONST_DEVICE_DIGITHPGen2 = "DigiTHP-Gen2";
        public static string CONST_DEVICE_DIGITH = "DigiTH";
        public static string CONST_DEVICE_DIGITEMP = "DigiTEMP";
        public static string CONST_DEVICE_LWS10 = "LWS10";
        public static string CONST_DEVICE_CD10 = "CD10";
        public static string CONST_DEVICE_DAISY10 = "DAISY10";
        public static string CONST_DEVICE_DAISY20 = "DAISY20";
        public static string CONST_DEVICE_MT10RA = "MT10RA";
        public static string CONST_DEVICE_MT10RB = "MT10RB";
        public static string CONST_DEVICE_PH10 = "PH10";
        public static string CONST_DEVICE_SR10 = "PYR20";
        public static string CONST_DEVICE_ORP10 = "ORP10";
        public static string CONST_DEVICE_PHORP10 = "PHORP10";
        public static string CONST_DEVICE_ECTDS10 = "ECTDS10";
        public static string CONST_DEVICE_FLEX1000TH = "FLEX1000TH";
        public static string CONST_DEVICE_FLEX1000THP = "FLEX1000THP";
        public static string CONST_DEVICE_SIS10 = "SIS10";


        /// <summary>
        /// Fallback display name, in Chinese, meaning unknown device.
        /// </summary>
        public static string CONST_DEVICE_UNKLNOWN = "未知设备";

        static Constant()
        {
            // One variable is reused, but a new DataItem is created before each Add. The lists
            // store references, so adding the same object repeatedly would make every entry show
            // the last values written.
            DataItem item = null;

            // Baudrate
            item = new DataItem();
            // Each value is the enum's number, so the 9600bps entry stores 9600. The enum's 14400
            // and 28800 members are not offered in this list.
            item.name = "1200bps";
            item.value = (int)UsartBaudrate.SER_BAUDRATE_1200;
            commBaudrate.Add(item);

            item = new DataItem();
            item.name = "2400bps";
            item.value = (int)UsartBaudrate.SER_BAUDRATE_2400;
            commBaudrate.Add(item);

            item = new DataItem();
            item.name = "4800bps";
            item.value = (int)UsartBaudrate.SER_BAUDRATE_4800;
            commBaudrate.Add(item);

            item = new DataItem();
            item.name = "9600bps";
            item.value = (int)UsartBaudrate.SER_BAUDRATE_9600;
            commBaudrate.Add(item);

            item = new DataItem();
            item.name = "19200bps";
            item.value = (int)UsartBaudrate.SER_BAUDRATE_19200;
            commBaudrate.Add(item);

            item = new DataItem();
            item.name = "38400bps";
            item.value = (int)UsartBaudrate.SER_BAUDRATE_38400;
            commBaudrate.Add(item);

            item = new DataItem();
            item.name = "57600bps";
            item.value = (int)UsartBaudrate.SER_BAUDRATE_57600;
            commBaudrate.Add(item);

            item = new DataItem();
            item.name = "115200bps";
            item.value = (int)UsartBaudrate.SER_BAUDRATE_115200;
            commBaudrate.Add(item);

            // Protocol
            item = new DataItem();
            // Protocol values are the UsartProtocol numbers: RTU is 0 and ASCII is 1.
            item.name = "Modbus-RTU";
            item.value = (int)UsartProtocol.SER_PROTOCOL_MODBUS_RTU;
            commProtocol.Add(item);

            item = new DataItem();
            item.name = "Modbus-ASCII";
            item.value = (int)UsartProtocol.SER_PROTOCOL_MODBUS_ASCII;
            commProtocol.Add(item);

            // The language setting is read only here. Because a static constructor runs once, a
            // later change to the setting does not relabel lists that are already built.
            if (Com.DrasaRen.SensorOneSet.Properties.Settings.Default.LANGUAGE_IDX == 0)
            {
                // Parity
                item = new DataItem();
                item.name = "无校验";
                // Values come from System.IO.Ports.Parity: None is 0, Even is 2 and Odd is 1.
                // These match the UsartParity numbers. The list order is None, Even, Odd.
                item.value = (int)Parity.None;
                commParity.Add(item);

                item = new DataItem();
                item.name = "偶校验";
                item.value = (int)Parity.Even;
                commParity.Add(item);

                item = new DataItem();
                item.name = "奇校验";
                item.value = (int)Parity.Odd;
                commParity.Add(item);

                // Databit
                item = new DataItem();
                // Only 8 data bits is offered, even though UsartDataBits also defines 7.
                item.name = "8位";
                item.value = (int)UsartDataBits.SER_DATABITS_8;
                commDatabits.Add(item);

                // Stopbit
                item = new DataItem();
                // Stop bit entries store the plain counts 1 and 2.
                item.name = "1位";
                item.value = (int)UsartStopBits.SER_STOPBITS_1;
                commStopbits.Add(item);

                item = new DataItem();
                item.name = "2位";
                item.value = (int)UsartStopBits.SER_STOPBITS_2;
                commStopbits.Add(item);

                

                // Timeout 100mS ~  1000mS
                for (int idx = 0; idx < 10; idx++)
                {
                    // idx runs from 0 to 9, giving 100, 200 and so on up to 1000; the stored value
                    // is that number of milliseconds.
                    int value = (idx + 1) * 100;

                    item = new DataItem();
                    item.name = String.Format("{0}毫秒", value);
                    item.value = value;
                    commTimeouts.Add(item);
                }

                // Retry
                for (int idx = 0; idx < 3; idx++)
                {
                    // Retry counts run from 1 to 3; there is no entry for zero.
                    int value = idx + 1;

                    item = new DataItem();
                    item.name = String.Format("{0}次", value);
                    item.value = value;
                    commRetryCounts.Add(item);
                }
            }
            else
            {
                // Parity
                item = new DataItem();
                // Same values in the same order as the Chinese branch; only the labels differ. A
                // stored index or value therefore selects the same setting in either language.
                item.name = "NONE";
                item.value = (int)Parity.None;
                commParity.Add(item);

                item = new DataItem();
                item.name = "EVEN";
                item.value = (int)Parity.Even;
                commParity.Add(item);

                item = new DataItem();
                item.name = "ODD";
                item.value = (int)Parity.Odd;
                commParity.Add(item);

                // Databit
                item = new DataItem();
                item.name = "8 Bit";
                item.value = (int)UsartDataBits.SER_DATABITS_8;
                commDatabits.Add(item);

                // Stopbit
                item = new DataItem();
                item.name = "1 Bit";
                item.value = (int)UsartStopBits.SER_STOPBITS_1;
                commStopbits.Add(item);

                item = new DataItem();
                item.name = "2 Bit";
                item.value = (int)UsartStopBits.SER_STOPBITS_2;
                commStopbits.Add(item);

                // Timeout 100mS ~  1000mS
                for (int idx = 0; idx < 10; idx++)
                {
                    int value = (idx + 1) * 100;

                    item = new DataItem();
                    item.name = String.Format("{0}ms", value);
                    item.value = value;
                    commTimeouts.Add(item);
                }

                // Retry
                for (int idx = 0; idx < 3; idx++)
                {
                    int value = idx + 1;

                    item = new DataItem();
                    item.name = String.Format("{0} times", value);
                    item.value = value;
                    commRetryCounts.Add(item);
                }
            }

            // Port Names
            String[] ports = UsartUtils.GetAvaiablePorts();
            // Each entry's value is its position in the returned array, not a port number, so the
            // name is what identifies the port. An empty array leaves commPorts empty.
            for (int idx = 0; idx < ports.Length; idx++)
            {
                item = new DataItem();
                item.name = ports[idx];
                item.value = idx;
                commPorts.Add(item);
            }


        }

    }
}
