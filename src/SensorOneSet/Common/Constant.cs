/*
 * Static lookup data for the settings screens: device display names, plus ArrayLists of DataItem
 * name/value pairs for baud rate, protocol, parity, data bits, stop bits, timeout, retry count and
 * serial port. The static constructor fills every list once, before Constant is first used. The
 * LANGUAGE_IDX setting picks Chinese or English labels, while the numeric values are the same in
 * both branches. The port list is a snapshot of the ports found at that moment.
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
        /// Filled with ten entries, 100 ms through 1000 ms in steps of 100.
        /// </summary>
        public static ArrayList commTimeouts = new ArrayList();
        /// <summary>
        /// Filled with three entries whose values are 1, 2 and 3.
        /// </summary>
        public static ArrayList commRetryCounts = new ArrayList();
        /// <summary>
        /// Holds eight rates from 1200 to 115200. The 14400 and 28800 members of UsartBaudrate are
        /// not offered here.
        /// </summary>
        public static ArrayList commBaudrate = new ArrayList();
        public static ArrayList commProtocol = new ArrayList();
        /// <summary>
        /// The values 0, 2 and 1 stand for none, even and odd, matching UsartParity and the
        /// numbering of System.IO.Ports.Parity.
        /// </summary>
        public static ArrayList commParity = new ArrayList();
        public static ArrayList commDatabits = new ArrayList();
        public static ArrayList commStopbits = new ArrayList();
        /// <summary>
        /// Each item's value is its index in the array returned at startup, not a number parsed
        /// from the port name.
        /// </summary>
        public static ArrayList commPorts = new ArrayList();

        /// <summary>
        /// Device display names used as plain strings. Code that compares against them must use
        /// these exact texts.
        /// </summary>
        public static String CONST_DEVICE_MS10 = "MS10";
        public static String CONST_DEVICE_MEC10 = "MEC10";

        public static String CONST_DEVICE_MS20 = "MS20";
        public static String CONST_DEVICE_MEC20 = "MEC20";

        public static String CONST_DEVICE_SlabSense = "SlabSense";
        public static String CONST_DEVICE_WPS21 = "WPS21";
        
        public static String CONST_DEVICE_ALS10 = "ALS10";
        public static String CONST_DEVICE_ALS20 = "ALS20";
     
        public static String CONST_DEVICE_DIGITHP = "DigiTHP";
        public static String CONST_DEVICE_DIGITHPGen2 = "DigiTHP-Gen2";
        public static String CONST_DEVICE_DIGITH = "DigiTH";
        public static String CONST_DEVICE_DIGITEMP = "DigiTEMP";

        public static String CONST_DEVICE_LWS10 = "LWS10";

        public static String CONST_DEVICE_CD10 = "CD10";
        public static String CONST_DEVICE_DAISY10 = "DAISY10";
        public static String CONST_DEVICE_DAISY20 = "DAISY20";
        public static String CONST_DEVICE_MT10RA = "MT10RA";
        public static String CONST_DEVICE_MT10RB = "MT10RB";
        public static String CONST_DEVICE_PH10 = "PH10";
        /// <summary>
        /// Despite the field name, the stored text is "PYR20", so string comparisons must use that
        /// value.
        /// </summary>
        public static String CONST_DEVICE_SR10 = "PYR20";
        public static String CONST_DEVICE_ORP10 = "ORP10";
        public static String CONST_DEVICE_PHORP10 = "PHORP10";
        public static String CONST_DEVICE_ECTDS10 = "ECTDS10";
        public static String CONST_DEVICE_FLEX1000TH = "FLEX1000TH";
        public static String CONST_DEVICE_FLEX1000THP = "FLEX1000THP";
        public static String CONST_DEVICE_SIS10 = "SIS10";

        public static String CONST_DEVICE_DIGIGASCD = "DigiGas-CD(CO2)";
        public static String CONST_DEVICE_DIGIGASCDF = "DigiGas-CDF(CO2)";
        public static String CONST_DEVICE_DIGIGASOX = "DigiGas-OX(O2)";
        public static String CONST_DEVICE_DIGIGASVNI = "DigiGas-VNI(VOC/NOX Index)";
        public static String CONST_DEVICE_DIGIGASVOC = "DigiGas-VOC(TVOC/eCO2/AQI)";
        public static String CONST_DEVICE_DIGILTN = "DigiLTN";
        public static String CONST_DEVICE_DIGIWL = "DigiLL";
        public static String CONST_DEVICE_DIGITS = "DigiTS";
        public static String CONST_DEVICE_DIGIPH = "DigiPH";
        public static String CONST_DEVICE_DIGIORP = "DigiORP";


        /// <summary>
        /// The text means "unknown device" in Chinese. It has no English counterpart and does not
        /// change with LANGUAGE_IDX.
        /// </summary>
        public static String CONST_DEVICE_UNKLNOWN = "未知设备";
       
        /// <summary>
        /// The runtime runs this only once per application domain, so the lists are not duplicated.
        /// Code that adds to them later changes the shared copies seen by every caller.
        /// </summary>
        static Constant()
        {
            //Baud rate = 1200
            DataItem dataItem = new DataItem();
            dataItem.name = "1200bps";
            dataItem.value = 1200;
            commBaudrate.Add(dataItem);

            //Baud rate = 2400
            dataItem = new DataItem();
            dataItem.name = "2400bps";
            dataItem.value = 2400;
            commBaudrate.Add(dataItem);

            //Baud rate = 4800
            dataItem = new DataItem();
            dataItem.name = "4800bps";
            dataItem.value = 4800;
            commBaudrate.Add(dataItem);

            //Baud rate = 9600
            dataItem = new DataItem();
            dataItem.name = "9600bps";
            dataItem.value = 9600;
            commBaudrate.Add(dataItem);

            //Baud rate = 19200
            dataItem = new DataItem();
            dataItem.name = "19200bps";
            dataItem.value = 19200;
            commBaudrate.Add(dataItem);

            //Baud rate = 38400
            dataItem = new DataItem();
            dataItem.name = "38400bps";
            dataItem.value = 38400;
            commBaudrate.Add(dataItem);

            //Baud rate = 57600
            dataItem = new DataItem();
            dataItem.name = "57600bps";
            dataItem.value = 57600;
            commBaudrate.Add(dataItem);

            //Baud rate = 115200
            dataItem = new DataItem();
            dataItem.name = "115200bps";
            dataItem.value = 115200;
            commBaudrate.Add(dataItem);

            //Modbus-RTU 
            dataItem = new DataItem();
            dataItem.name = "Modbus-RTU";
            dataItem.value = 0;
            commProtocol.Add(dataItem);

            //Modbus-ASCII
            dataItem = new DataItem();
            dataItem.name = "Modbus-ASCII";
            dataItem.value = 1;
            commProtocol.Add(dataItem);



            // Index 0 selects Chinese labels and any other value selects English. Items come in
            // the same order with the same values in both cases, so a stored value still matches
            // after the language changes.
            Int32 lang_idx = Com.DrasaRen.SensorOneSet.Properties.Settings.Default.LANGUAGE_IDX ;
            if (lang_idx == 0)
            {
                //无校验
                dataItem = new DataItem();
                // The entries are ordered none, even, odd, so list position differs from value.
                // For example, the second item carries value 2.
                dataItem.name = "无校验";
                dataItem.value = 0;
                commParity.Add(dataItem);


                //偶校验
                dataItem = new DataItem();
                dataItem.name = "偶校验";
                dataItem.value = 2;
                commParity.Add(dataItem);


                //奇校验
                dataItem = new DataItem();
                dataItem.name = "奇校验";
                dataItem.value = 1;
                commParity.Add(dataItem);

                //8位
                dataItem = new DataItem();
                // Only 8 data bits is offered, although UsartDataBits also defines 7.
                dataItem.name = "8位";
                dataItem.value = 8;
                commDatabits.Add(dataItem);

                //1位
                dataItem = new DataItem();
                dataItem.name = "1位";
                dataItem.value = 1;
                commStopbits.Add(dataItem);

                //2位
                dataItem = new DataItem();
                dataItem.name = "2位";
                dataItem.value = 2;
                commStopbits.Add(dataItem);

                // With loop = 0 the value is 100; with loop = 9 it is (9 + 1) * 100 = 1000. Only
                // the label suffix differs from the English branch.
                for (Int32 loop = 0; loop < 10; loop++)
                {
                    Int32 timeout = (loop + 1) * 100;
                    dataItem = new DataItem();
                    dataItem.name = string.Format("{0}毫秒", timeout);
                    dataItem.value = timeout;
                    commTimeouts.Add(dataItem);
                }

                // This yields values 1, 2 and 3 with Chinese count labels.
                for (Int32 loop = 0; loop < 3; loop++)
                {
                    Int32 retryCount = loop + 1;
                    dataItem = new DataItem();
                    dataItem.name = string.Format("{0}次", retryCount);
                    dataItem.value = retryCount;
                    commRetryCounts.Add(dataItem);
                }
            }
            else
            {
                //NONE
                dataItem = new DataItem();
                dataItem.name = "NONE";
                dataItem.value = 0;
                commParity.Add(dataItem);

                //EVEN
                dataItem = new DataItem();
                dataItem.name = "EVEN";
                dataItem.value = 2;
                commParity.Add(dataItem);

                //ODD
                dataItem = new DataItem();
                dataItem.name = "ODD";
                dataItem.value = 1;
                commParity.Add(dataItem);

                //8 bits
                dataItem = new DataItem();
                dataItem.name = "8 Bit";
                dataItem.value = 8;
                commDatabits.Add(dataItem);

                //1 bit
                dataItem = new DataItem();
                dataItem.name = "1 Bit";
                dataItem.value = 1;
                commStopbits.Add(dataItem);

                //2 bits
                dataItem = new DataItem();
                dataItem.name = "2 Bit";
                dataItem.value = 2;
                commStopbits.Add(dataItem);

                // This produces the same ten values as the Chinese branch, labelled "100ms"
                // through "1000ms".
                for (Int32 loop = 0; loop < 10; loop++)
                {
                    Int32 timeout = (loop + 1) * 100;
                    dataItem = new DataItem();
                    dataItem.name = string.Format("{0}ms", timeout);
                    dataItem.value = timeout;
                    commTimeouts.Add(dataItem);
                }

                for (Int32 loop = 0; loop < 3; loop++)
                {
                    Int32 retryCount = loop + 1;
                    dataItem = new DataItem();
                    dataItem.name = string.Format("{0} times", retryCount);
                    dataItem.value = retryCount;
                    commRetryCounts.Add(dataItem);
                }
            }

            // Ports are read once, during type initialisation, and this list is not refreshed
            // afterwards. An empty array leaves commPorts empty.
            string[] ports = UsartUtils.GetAvaiablePorts();
            for (Int32 loop = 0; loop < ports.Length; loop++)
            {
                //Port 
                dataItem = new DataItem();
                dataItem.name = ports[loop];
                dataItem.value = loop;
                commPorts.Add(dataItem);

            }

        }
    }




}
