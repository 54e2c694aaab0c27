/*
 * Holds fixed codes, register addresses and option lists for a PYR20 device settings screen, all
 * as static members. The static constructor fills each option list once, pairing a shown label
 * with the numeric code taken from the fields declared above it. Labels for parity, data bits and
 * stop bits depend on the saved language index read at that moment. Labels for sensor type, output
 * type and range are the same in every language.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.GUI.PYR20;
using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.GUI.PYR20
{
    public class PYR20DataModel
    {
        /// <summary>
        /// Filled by the static constructor. C# runs these field initializers before the
        /// constructor body, so each list already exists when its first Add call runs. Entries are
        /// DataItem objects, and ArrayList hands them back typed as object.
        /// </summary>
        public static ArrayList commBaudrate = new ArrayList();
        public static ArrayList commProtocol = new ArrayList();
        public static ArrayList commParity = new ArrayList();
        public static ArrayList commDatabits = new ArrayList();
        public static ArrayList commStopbits = new ArrayList();
        public static ArrayList tempUnit = new ArrayList();
        public static ArrayList sensorType = new ArrayList();
        public static ArrayList outputType = new ArrayList();
        public static ArrayList msUpperRange = new ArrayList();

        public static readonly UInt16 MODULEINFO_PRODUCT_SERIES      = 0x0304;
        /// <summary>
        /// Unlike the static readonly fields around it, this const is copied into any compiled code
        /// that reads it. Changing it therefore needs those callers rebuilt.
        /// </summary>
        public const UInt16 MODULEINFO_PRODUCT_NUMBER = 20;
        public static readonly UInt16 MODULEINFO_VERSION_HARDWARE    = 1;
        public static readonly UInt16 MODULEINFO_VERSION_SOFTWARE    = 0;

        /// <summary>
        /// Codes start at 0 and rise with the rate, so in commBaudrate an entry's index equals its
        /// code. For example, index 3 holds "9600bps" with code 0x0003.
        /// </summary>
        public static readonly UInt16 SERCOMM_BAUDRATE_1200   = 0x0000;
        public static readonly UInt16 SERCOMM_BAUDRATE_2400   = 0x0001;
        public static readonly UInt16 SERCOMM_BAUDRATE_4800   = 0x0002;
        public static readonly UInt16 SERCOMM_BAUDRATE_9600   = 0x0003;
        public static readonly UInt16 SERCOMM_BAUDRATE_19200  = 0x0004;
        public static readonly UInt16 SERCOMM_BAUDRATE_38400  = 0x0005;
        public static readonly UInt16 SERCOMM_BAUDRATE_57600 = 0x0006;
        public static readonly UInt16 SERCOMM_BAUDRATE_115200 = 0x0007;

        public static readonly UInt16 SERCOMM_PROTOCOL_MODRTU = 0x0000;

        public static readonly UInt16 SERCOMM_PARITY_NONE = 0x0000;
        public static readonly UInt16 SERCOMM_PARITY_EVEN = 0x0001;
        public static readonly UInt16 SERCOMM_PARITY_ODD = 0x0002;

        public static readonly UInt16 SERCOMM_DATABITS_7 = 0x0000;
        public static readonly UInt16 SERCOMM_DATABITS_8 = 0x0001;

        public static readonly UInt16 SERCOMM_STOPBITS_1 = 0x0000;
        public static readonly UInt16 SERCOMM_STOPBITS_2 = 0x0001;

        /// <summary>
        /// These codes are the values stored in sensorType, outputType and msUpperRange. Each list
        /// adds its entries in code order, so an entry's index equals its code. For example, index
        /// 2 of outputType carries CONST_OUTPUTTYPE_I.
        /// </summary>
        public static int CONST_SENSORTYPE_SR = 0;
        public static int CONST_SENSORTYPE_UV = 1;

        public static int CONST_OUTPUTTYPE_U = 0;
        public static int CONST_OUTPUTTYPE_U_RS485 = 1;
        public static int CONST_OUTPUTTYPE_I = 2;
        public static int CONST_OUTPUTTYPE_I_RS485 = 3;
        public static int CONST_OUTPUTTYPE_RS485 = 4;

        public static int CONST_SENSORRANGE_2000 = 0;

        public static UInt16 DEBUGENABLE_PASSWORD1 = 1949;
        public static UInt16 DEBUGENABLE_PASSWORD2 = 1953;

        public static UInt16 FACTORY_AD_AIR_LOW = 2300;
        public static UInt16 FACTORY_AD_AIR_HIGH = 2500;
        public static UInt16 FACTORY_AD_WATER_LOW = 1300;
        public static UInt16 FACTORY_AD_WATER_HIGH = 1500;

        public static UInt16 CONST_DACMODE_NORMAL = 0;
        public static UInt16 CONST_DACMODE_MIN = 1;
        public static UInt16 CONST_DACMODE_MAX = 2;

        /// <summary>
        /// One address per channel, starting at 0 and numbering as many channels as
        /// CHANNEL_TOTALNUM_SNRINPUT.
        /// </summary>
        public static UInt16 CHANNEL_TOTALNUM_SNRINPUT = 3;
        public static UInt16 MBR_MEASVALUE_CHN0 = 0;
        public static UInt16 MBR_MEASVALUE_CHN1 = 1;
        public static UInt16 MBR_MEASVALUE_CHN2 = 2;
        /// <summary>
        /// Each _NUM field gives how many consecutive addresses make up its group, counting from
        /// the group's first address. REG_SNRUSRCFG_NUM = 2 spans 32 and 33, and MBR_USART_NUM = 8
        /// spans 512 through 519.
        /// </summary>
        public static UInt16 REG_SNRUSRCFG_NUM = 2;
        public static UInt16 REG_SNRUSRCFG_TEMPUNIT = 32;
        public static UInt16 REG_SNRUSRCFG_TEMPCALIB = 33;
        public static UInt16 MBR_USART_NUM = 8;
        public static UInt16 MBR_USART_ADDRESS = 512;
        public static UInt16 MBR_USART_BAUDRATE = 513;
        public static UInt16 MBR_USART_PROTOCOL = 514;
        public static UInt16 MBR_USART_PARITY = 515;
        public static UInt16 MBR_USART_DATABITS = 516;
        public static UInt16 MBR_USART_STOPBITS = 517;
        public static UInt16 MBR_USART_RESPONSEDELAY = 518;
        public static UInt16 MBR_USART_ACTIVEOUTPUTINTERVAL = 519;
        /// <summary>
        /// Four addresses, 528 through 531.
        /// </summary>
        public static UInt16 MBR_DEVICE_NAMEVERSION_NUM = 4;
        public static UInt16 MBR_DEVICE_MODULENAME1 = 528;
        public static UInt16 MBR_DEVICE_MODULENAME2 = 529;
        public static UInt16 MBR_DEVICE_VERSION1 = 530;
        public static UInt16 MBR_DEVICE_VERSION2 = 531;
        public static UInt16 MBR_ADDTCFG_NUM = 1;
        public static UInt16 MBR_USART_SWITCHADDRESS = 61184;
        /// <summary>
        /// Spans 61440 through 61443. The password pair sits at 61445 and 61446, so a single
        /// four-address read from 61440 does not reach it.
        /// </summary>
        public static UInt16 MBR_D_MODINFO_NUM = 4;
        public static UInt16 MBR_D_MODINFO_YYYY = 61440;
        public static UInt16 MBR_D_MODINFO_MMDD = 61441;
        public static UInt16 MBR_D_MODINFO_HHMM = 61442;
        public static UInt16 MBR_D_MODINFO_PRODUCTID = 61443;
        public static UInt16 MBR_D_MEASUREMODE = 61456;
        public static UInt16 MBR_D_RESTART = 61457;
        public static UInt16 MBR_D_SYSTEMOFFSET = 61458;
        /// <summary>
        /// Two consecutive addresses, 61445 and 61446, one for each DEBUGENABLE_PASSWORD value
        /// above.
        /// </summary>
        public static UInt16 MBR_D_DEBUGENABLE_PASSWORD_NUM = 2;
        public static UInt16 MBR_D_DEBUGENABLE_PASSWORD1 = 61445;
        public static UInt16 MBR_D_DEBUGENABLE_PASSWORD2 = 61446;
        /// <summary>
        /// Three addresses, 61456 through 61458.
        /// </summary>
        public static UInt16 MBR_SENSORDEF_NUM = 3;
        public static UInt16 MBR_SENSORDEF_SENSORTYPE = 61456;
        public static UInt16 MBR_SENSORDEF_OUTPUTTYPE = 61457;
        public static UInt16 MBR_SENSORDEF_MSUPPERRANGE = 61458;
        public static UInt16 MBR_FACTORYMEAS_NUM = 1;
        public static UInt16 MBR_FACTORYMEAS_MSFACTORYRAWAD = 61472;
        /// <summary>
        /// Four addresses, 61696 through 61699, in the order of the fields below.
        /// </summary>
        public static UInt16 REG_ENGCALIB_NUM = 4;
        public static UInt16 REG_ENGCALIB_SRADCLO = 61696;
        public static UInt16 REG_ENGCALIB_SRADCHI = 61697;
        public static UInt16 REG_ENGCALIB_SRLO = 61698;
        public static UInt16 REG_ENGCALIB_SRHI = 61699;
        public static UInt16 MBR_DACMODE_NUM = 1;
        public static UInt16 MBR_DACMODE = 61487;
        /// <summary>
        /// Spans 61488 through 61491. This starts right after MBR_DACMODE at 61487, so the two
        /// groups cover five consecutive addresses.
        /// </summary>
        public static UInt16 MBR_DACCALIBIDX_NUM = 4;
        public static UInt16 MBR_DACCALIBIDX_VLOT = 61488;
        public static UInt16 MBR_DACCALIBIDX_VHIT = 61489;
        public static UInt16 MBR_DACCALIBIDX_ILOT = 61490;
        public static UInt16 MBR_DACCALIBIDX_IHIT = 61491;

        /// <summary>
        /// Runs once, before the first use of any static member, so the language index is read only
        /// then. A later change to LANGUAGE_IDX does not relabel these lists within the same run.
        /// Rates are added in ascending order from 1200 to 38400, six entries in all.
        /// </summary>
        static PYR20DataModel()
        {
            // A fresh DataItem is created before each entry. Setting temp's fields therefore never
            // alters an entry already added.
            DataItem temp = new DataItem();
            temp.name = "1200bps";
            temp.value = SERCOMM_BAUDRATE_1200;
            commBaudrate.Add(temp);
            temp = new DataItem();
            temp.name = "2400bps";
            temp.value = SERCOMM_BAUDRATE_2400;
            commBaudrate.Add(temp);
            temp = new DataItem();
            temp.name = "4800bps";
            temp.value = SERCOMM_BAUDRATE_4800;
            commBaudrate.Add(temp);
            temp = new DataItem();
            temp.name = "9600bps";
            temp.value = SERCOMM_BAUDRATE_9600;
            commBaudrate.Add(temp);
            temp = new DataItem();
            temp.name = "19200bps";
            temp.value = SERCOMM_BAUDRATE_19200;
            commBaudrate.Add(temp);
            temp = new DataItem();
            temp.name = "38400bps";
            temp.value = SERCOMM_BAUDRATE_38400;
            commBaudrate.Add(temp);

            temp = new DataItem();
            temp.name = "Modbus-RTU";
            temp.value = SERCOMM_PROTOCOL_MODRTU;
            commProtocol.Add(temp);

            // Only 0 selects the first label set. Any other value, including a negative one, goes
            // to the else branches and gets English labels.
            int iSELN = Com.DrasaRen.SensorOneSet.Properties.Settings.Default.LANGUAGE_IDX;
            if (iSELN == 0)
            {
                temp = new DataItem();
                temp.name = "无校验";
                temp.value = SERCOMM_PARITY_NONE;
                commParity.Add(temp);
                temp = new DataItem();
                temp.name = "偶校验";
                temp.value = SERCOMM_PARITY_EVEN;
                commParity.Add(temp);
                temp = new DataItem();
                temp.name = "奇校验";
                temp.value = SERCOMM_PARITY_ODD;
                commParity.Add(temp);
            }
            else
            {
                temp = new DataItem();
                temp.name = "NONE";
                temp.value = SERCOMM_PARITY_NONE;
                commParity.Add(temp);
                temp = new DataItem();
                temp.name = "EVEN";
                temp.value = SERCOMM_PARITY_EVEN;
                commParity.Add(temp);
                temp = new DataItem();
                temp.name = "ODD";
                temp.value = SERCOMM_PARITY_ODD;
                commParity.Add(temp);
            }



            // The data-bits list holds one entry, at index 0, whose value is SERCOMM_DATABITS_8 =
            // 1. Here, unlike the stop-bits list, position and code differ, so the code must be
            // read from the item itself.
            if (iSELN == 0)
            {
                temp = new DataItem();
                temp.name = "8位";
                temp.value = SERCOMM_DATABITS_8;
                commDatabits.Add(temp);

                temp = new DataItem();
                temp.name = "1位";
                temp.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(temp);
                temp = new DataItem();
                temp.name = "2位";
                temp.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(temp);
            }
            else
            {
                temp = new DataItem();
                temp.name = "8 Bit";
                temp.value = SERCOMM_DATABITS_8;
                commDatabits.Add(temp);

                temp = new DataItem();
                temp.name = "1 Bit";
                temp.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(temp);
                temp = new DataItem();
                temp.name = "2 Bit";
                temp.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(temp);
            }

            // From here on, entries are added outside the language branches and read the same
            // whatever LANGUAGE_IDX holds.
            temp = new DataItem();
            temp.name = "总辐射";
            temp.value = CONST_SENSORTYPE_SR;
            sensorType.Add(temp);

            temp = new DataItem();
            temp.name = "紫外辐射";
            temp.value = CONST_SENSORTYPE_UV;
            sensorType.Add(temp);

            // Five entries with codes 0 to 4, added in that order, so selecting list index n
            // yields output-type code n.
            temp = new DataItem();
            temp.name = "电压";
            temp.value = CONST_OUTPUTTYPE_U;
            outputType.Add(temp);
            temp = new DataItem();
            temp.name = "电压+RS485";
            temp.value = CONST_OUTPUTTYPE_U_RS485;
            outputType.Add(temp);
            temp = new DataItem();
            temp.name = "电流";
            temp.value = CONST_OUTPUTTYPE_I;
            outputType.Add(temp);
            temp = new DataItem();
            temp.name = "电流+RS485";
            temp.value = CONST_OUTPUTTYPE_I_RS485;
            outputType.Add(temp);
            temp = new DataItem();
            temp.name = "RS485";
            temp.value = CONST_OUTPUTTYPE_RS485;
            outputType.Add(temp);

            // A single range entry with code CONST_SENSORRANGE_2000 = 0, which sits at index 0.
            temp = new DataItem();
            temp.name = "2000W/m2";
            temp.value = CONST_SENSORRANGE_2000;
            msUpperRange.Add(temp);
        }
    }
}
