/*
 * Defines the fixed codes, register addresses and factory limits for the ORP10 module, and fills a
 * set of shared selection lists once in the static constructor. Each list pairs a display label
 * with the numeric code it stands for. The lists keep insertion order, so a list position and a
 * code match only where the entries were added in code order. Register addresses come in blocks,
 * and each block's _NUM value gives how many consecutive registers it spans from its first
 * address. All members are static, so every user of this class shares one copy of each list and
 * value.
 */
using System.Collections;
using Com.DrasaRen.MSOneSet.Common;

namespace Com.DrasaRen.MSOneSet.GUI.ORP10
{
    public class ORP10DataModel
    {
        public static readonly ushort MODULEINFO_PRODUCT_SERIES = 0x360;
        public const ushort MODULEINFO_PRODUCT_NUMBER = 10;
        public static readonly ushort MODULEINFO_VERSION_HARDWARE = 0x1;
        public static readonly ushort MODULEINFO_VERSION_SOFTWARE = 0x0;

        /// <summary>
        /// These are codes, not bit rates: 9600 bps is represented by 0x03, and the codes run 0x00
        /// to 0x07 in rising speed.
        /// </summary>
        public static readonly ushort SERCOMM_BAUDRATE_1200 = 0x00;
        public static readonly ushort SERCOMM_BAUDRATE_2400 = 0x01;
        public static readonly ushort SERCOMM_BAUDRATE_4800 = 0x02;
        public static readonly ushort SERCOMM_BAUDRATE_9600 = 0x03;
        public static readonly ushort SERCOMM_BAUDRATE_19200 = 0x04;
        public static readonly ushort SERCOMM_BAUDRATE_38400 = 0x05;
        public static readonly ushort SERCOMM_BAUDRATE_57600 = 0x06;
        public static readonly ushort SERCOMM_BAUDRATE_115200 = 0x07;

        /// <summary>
        /// Of these five protocol codes, only Modbus-RTU is added to commProtocol below.
        /// </summary>
        public static readonly ushort SERCOMM_PROTOCOL_MODRTU = 0x00;
        public static readonly ushort SERCOMM_PROTOCOL_MODASC = 0x01;
        public static readonly ushort SERCOMM_PROTOCOL_ADAM = 0x02;
        public static readonly ushort SERCOMM_PROTOCOL_ADAMCHECKSUM = 0x03;
        public static readonly ushort SERCOMM_PROTOCOL_UDF_ZENRANO = 0x04;

        public static readonly ushort SERCOMM_PARITY_NONE = 0x00;
        public static readonly ushort SERCOMM_PARITY_EVEN = 0x01;
        public static readonly ushort SERCOMM_PARITY_ODD = 0x02;

        public static readonly ushort SERCOMM_DATABITS_7 = 0x00;
        public static readonly ushort SERCOMM_DATABITS_8 = 0x01;

        public static readonly ushort SERCOMM_STOPBITS_1 = 0x00;
        public static readonly ushort SERCOMM_STOPBITS_2 = 0x01;

        /// <summary>
        /// Enable is 0 and disable is 1, so a stored 0 means compensation is on.
        /// </summary>
        public static int CONST_TEMPCOMPENSATEEN_ENABLE = 0;
        public static int CONST_TEMPCOMPENSATEEN_DISABLE = 1;

        public static int CONST_SENSORTYPE_PH = 0;

        /// <summary>
        /// Codes 0 to 4 match the order in which outputType is filled, so for that list the code
        /// equals the list position.
        /// </summary>
        public static int CONST_OUTPUTTYPE_U = 0;
        public static int CONST_OUTPUTTYPE_U_RS485 = 1;
        public static int CONST_OUTPUTTYPE_I = 2;
        public static int CONST_OUTPUTTYPE_I_RS485 = 3;
        public static int CONST_OUTPUTTYPE_RS485 = 4;

        public static int CONST_ORPRANGE_2000MV = 0;
        public static int CONST_ORPRANGE_1000MV = 1;

        /// <summary>
        /// Filled only by the static constructor below. ArrayList stores untyped objects, so
        /// readers must cast each element back to DataItem to get its name and value.
        /// </summary>
        public static ArrayList commBaudrate = new ArrayList();
        public static ArrayList commProtocol = new ArrayList();
        public static ArrayList commParity = new ArrayList();
        public static ArrayList commDatabits = new ArrayList();
        public static ArrayList commStopbits = new ArrayList();
        public static ArrayList tempCompensateEnable = new ArrayList();
        public static ArrayList sensorType = new ArrayList();
        public static ArrayList outputType = new ArrayList();
        public static ArrayList msUpperRange = new ArrayList();

        public static ushort DEBUGENABLE_PASSWORD1 = 0x079D;
        public static ushort DEBUGENABLE_PASSWORD2 = 0x07A1;

        /// <summary>
        /// Low/high pairs that each bound a 20-count window of raw AD readings: pH4 runs from -230
        /// to -210 around -220, pH7 from -10 to 10 around 0, and ORP10 from 210 to 230 around 220.
        /// </summary>
        public static short FACTORY_AD_PH4_LOW = -230;
        public static short FACTORY_AD_PH4_HIGH = -210;
        public static short FACTORY_AD_PH7_LOW = -10;
        public static short FACTORY_AD_PH7_HIGH = 10;
        public static short FACTORY_AD_ORP10_LOW = 210;
        public static short FACTORY_AD_ORP10_HIGH = 230;

        public static ushort CONST_DACMODE_NORMAL = 0x0000;
        public static ushort CONST_DACMODE_MIN = 0x0001;
        public static ushort CONST_DACMODE_MAX = 0x0002;

        /// <summary>
        /// Three sensor input channels, matching the three measurement registers CHN0 to CHN2 at
        /// 0x0000 to 0x0002.
        /// </summary>
        public static ushort CHANNEL_TOTALNUM_SNRINPUT = 3;

        public static ushort MBR_MEASVALUE_CHN0 = 0x0000;
        public static ushort MBR_MEASVALUE_CHN1 = 0x0001;
        public static ushort MBR_MEASVALUE_CHN2 = 0x0002;

        public static ushort REG_SNRUSRCFG_NUM = 1;
        public static ushort REG_SNRUSRCFG_TEMPCOMPENSATEENABLE = 0x0020;

        /// <summary>
        /// A count of 3 spans the consecutive registers 0x0030, 0x0031 and 0x0032 listed below.
        /// </summary>
        public static ushort REG_PHCALIB_NUM = 3;
        public static ushort REG_PHCALIB_401 = 0x0030;
        public static ushort REG_PHCALIB_700 = 0x0031;
        public static ushort REG_PHCALIB_1001 = 0x0032;

        /// <summary>
        /// A count of 8 covers 0x0200 through 0x0207, from address to active output interval.
        /// </summary>
        public static ushort MBR_USART_NUM = 8;
        public static ushort MBR_USART_ADDRESS = 0x0200;
        public static ushort MBR_USART_BAUDRATE = 0x0201;
        public static ushort MBR_USART_PROTOCOL = 0x0202;
        public static ushort MBR_USART_PARITY = 0x0203;
        public static ushort MBR_USART_DATABITS = 0x0204;
        public static ushort MBR_USART_STOPBITS = 0x0205;
        public static ushort MBR_USART_RESPONSEDELAY = 0x0206;
        public static ushort MBR_USART_ACTIVEOUTPUTINTERVAL = 0x0207;

        /// <summary>
        /// Four registers from 0x0210 to 0x0213: the module name takes two and the version takes
        /// two.
        /// </summary>
        public static ushort MBR_DEVICE_NAMEVERSION_NUM = 4;
        public static ushort MBR_DEVICE_MODULENAME1 = 0x0210;
        public static ushort MBR_DEVICE_MODULENAME2 = 0x0211;
        public static ushort MBR_DEVICE_VERSION1 = 0x0212;
        public static ushort MBR_DEVICE_VERSION2 = 0x0213;

        /// <summary>
        /// A single-register block at 0xEF00, outside the 0x02xx serial block.
        /// </summary>
        public static ushort MBR_ADDTCFG_NUM = 1;
        public static ushort MBR_USART_SWITCHADDRESS = 0xEF00;

        /// <summary>
        /// Four registers from 0xF000 to 0xF003: year, month/day, hour/minute, then product id.
        /// </summary>
        public static ushort MBR_D_MODINFO_NUM = 4;
        public static ushort MBR_D_MODINFO_YYYY = 0xF000;
        public static ushort MBR_D_MODINFO_MMDD = 0xF001;
        public static ushort MBR_D_MODINFO_HHMM = 0xF002;
        public static ushort MBR_D_MODINFO_PRODUCTID = 0xF003;

        public static ushort MBR_D_MEASUREMODE = 0xF010;
        public static ushort MBR_D_RESTART = 0xF011;
        public static ushort MBR_D_SYSTEMOFFSET = 0xF012;
        /// <summary>
        /// A two-register block at 0xF005 and 0xF006, just after the module info block ends at
        /// 0xF003.
        /// </summary>
        public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM = 2;
        public static ushort MBR_D_DEBUGENABLE_PASSWORD1 = 0xF005;
        public static ushort MBR_D_DEBUGENABLE_PASSWORD2 = 0xF006;

        /// <summary>
        /// Three registers from 0xF010 to 0xF012 for sensor type, output type and upper range.
        /// </summary>
        public static ushort MBR_SENSORDEF_NUM = 3;
        public static ushort MBR_SENSORDEF_SENSORTYPE = 0xF010;
        public static ushort MBR_SENSORDEF_OUTPUTTYPE = 0xF011;
        public static ushort MBR_SENSORDEF_MSUPPERRANGE = 0xF012;

        public static ushort MBR_FACTORYMEAS_NUM = 1;
        public static ushort MBR_FACTORYMEAS_MSFACTORYRAWAD = 0xF020;

        /// <summary>
        /// The DAC mode register at 0xF02F sits just before the four DAC calibration index
        /// registers at 0xF030 to 0xF033.
        /// </summary>
        public static ushort MBR_DACMODE_NUM = 1;
        public static ushort MBR_DACMODE = 0xF02F;
        public static ushort MBR_DACCALIBIDX_NUM = 4;
        public static ushort MBR_DACCALIBIDX_VLOT = 0xF030;
        public static ushort MBR_DACCALIBIDX_VHIT = 0xF031;
        public static ushort MBR_DACCALIBIDX_ILOT = 0xF032;
        public static ushort MBR_DACCALIBIDX_IHIT = 0xF033;


        /// <summary>
        /// Runs once, before the first instance is created or any static member other than the
        /// const is used. Each entry is a fresh DataItem, because changing and re-adding one object
        /// would put the same reference in a list several times.
        /// </summary>
        static ORP10DataModel()
        {
            // Only the six codes from 1200 to 38400 bps get entries. The 57600 and 115200 codes
            // are defined but not offered.
            DataItem item = new DataItem();
            item.name = "1200bps";
            item.value = SERCOMM_BAUDRATE_1200;
            commBaudrate.Add(item);

            item = new DataItem();
            item.name = "2400bps";
            item.value = SERCOMM_BAUDRATE_2400;
            commBaudrate.Add(item);

            item = new DataItem();
            item.name = "4800bps";
            item.value = SERCOMM_BAUDRATE_4800;
            commBaudrate.Add(item);

            item = new DataItem();
            item.name = "9600bps";
            item.value = SERCOMM_BAUDRATE_9600;
            commBaudrate.Add(item);

            item = new DataItem();
            item.name = "19200bps";
            item.value = SERCOMM_BAUDRATE_19200;
            commBaudrate.Add(item);

            item = new DataItem();
            item.name = "38400bps";
            item.value = SERCOMM_BAUDRATE_38400;
            commBaudrate.Add(item);

            // Modbus-RTU is the only protocol entry.
            item = new DataItem();
            item.name = "Modbus-RTU";
            item.value = SERCOMM_PROTOCOL_MODRTU;
            commProtocol.Add(item);

            // Labels mean no parity, even parity and odd parity, with codes 0, 1 and 2.
            item = new DataItem();
            item.name = "无校验";
            item.value = SERCOMM_PARITY_NONE;
            commParity.Add(item);

            item = new DataItem();
            item.name = "偶校验";
            item.value = SERCOMM_PARITY_EVEN;
            commParity.Add(item);

            item = new DataItem();
            item.name = "奇校验";
            item.value = SERCOMM_PARITY_ODD;
            commParity.Add(item);

            // Only 8 data bits is offered. Its code is 0x01 but it sits at list position 0, so
            // here position and code differ.
            item = new DataItem();
            item.name = "8位";
            item.value = SERCOMM_DATABITS_8;
            commDatabits.Add(item);

            // Labels mean 1 stop bit (code 0) and 2 stop bits (code 1).
            item = new DataItem();
            item.name = "1位";
            item.value = SERCOMM_STOPBITS_1;
            commStopbits.Add(item);

            item = new DataItem();
            item.name = "2位";
            item.value = SERCOMM_STOPBITS_2;
            commStopbits.Add(item);

            // Labels mean on (code 0) and off (code 1), following the inverted enable and disable
            // values.
            item = new DataItem();
            item.name = "打开";
            item.value = CONST_TEMPCOMPENSATEEN_ENABLE;
            tempCompensateEnable.Add(item);

            item = new DataItem();
            item.name = "关闭";
            item.value = CONST_TEMPCOMPENSATEEN_DISABLE;
            tempCompensateEnable.Add(item);

            // The single sensor entry is labelled ORP plus temperature and carries code 0.
            item = new DataItem();
            item.name = "ORP+温度";
            item.value = CONST_SENSORTYPE_PH;
            sensorType.Add(item);

            // The five labels mean voltage, voltage+RS485, current, current+RS485 and RS485, added
            // in code order 0 to 4.
            item = new DataItem();
            item.name = "电压";
            item.value = CONST_OUTPUTTYPE_U;
            outputType.Add(item);

            item = new DataItem();
            item.name = "电压+RS485";
            item.value = CONST_OUTPUTTYPE_U_RS485;
            outputType.Add(item);

            item = new DataItem();
            item.name = "电流";
            item.value = CONST_OUTPUTTYPE_I;
            outputType.Add(item);

            item = new DataItem();
            item.name = "电流+RS485";
            item.value = CONST_OUTPUTTYPE_I_RS485;
            outputType.Add(item);

            item = new DataItem();
            item.name = "RS485";
            item.value = CONST_OUTPUTTYPE_RS485;
            outputType.Add(item);

            // ±2000 mV takes code 0 and ±1000 mV takes code 1, so list position equals code.
            item = new DataItem();
            item.name = "+/-2000mV";
            item.value = CONST_ORPRANGE_2000MV;
            msUpperRange.Add(item);

            item = new DataItem();
            item.name = "+/-1000mV";
            item.value = CONST_ORPRANGE_1000MV;
            msUpperRange.Add(item);
        }
    }
}
