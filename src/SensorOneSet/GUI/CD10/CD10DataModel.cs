/*
 * Holds the CD10 device's fixed option codes and register addresses as static fields. On first use
 * of the type, it fills static ArrayLists of DataItem name/value pairs that list the choices for
 * baud rate, protocol, parity, data bits, stop bits, sensor type, output type, upper range and the
 * two AQ parameter types. The static constructor reads Settings.Default.LANGUAGE_IDX once, so the
 * parity, data-bit and stop-bit labels follow the language set when the type was first touched and
 * are not rebuilt later. Every entry added carries one of the code fields declared here, so the
 * lists and the code fields must be kept in step.
 */
using System.Collections;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.CD10
{
    public class CD10DataModel
    {
        /// <summary>
        /// These lists are static and mutable, so entries added or removed by any caller are seen
        /// by every other caller. The static constructor can append to them because field
        /// initializers run before the constructor body.
        /// </summary>
        public static ArrayList commBaudrate = new ArrayList();
        public static ArrayList commProtocol = new ArrayList();
        public static ArrayList commParity = new ArrayList();
        public static ArrayList commDatabits = new ArrayList();
        public static ArrayList commStopbits = new ArrayList();
        public static ArrayList soilType = new ArrayList();
        public static ArrayList sensorType = new ArrayList();
        public static ArrayList outputType = new ArrayList();
        public static ArrayList msUpperRange = new ArrayList();
        public static ArrayList aqParam0 = new ArrayList();
        public static ArrayList aqParam1 = new ArrayList();

        //Meter Module Info.
        public static readonly ushort MODULEINFO_PRODUCT_SERIES = 0x0340;    //CD(hex)=832
        /// <summary>
        /// This is a const, so its value is compiled into any code that reads it, while the
        /// readonly fields around it are read at run time.
        /// </summary>
        public const ushort MODULEINFO_PRODUCT_NUMBER = 0x0A;                //Item(D)=10
        public static readonly ushort MODULEINFO_VERSION_HARDWARE = 0x01;
        public static readonly ushort MODULEINFO_VERSION_SOFTWARE = 0x00;

        /// <summary>
        /// Baud-rate codes run consecutively from 0, and commBaudrate adds them in that order, so
        /// an entry's list position equals its code; for example, 9600bps sits at index 3 with
        /// value 0x03.
        /// </summary>
        public static readonly ushort SERCOMM_BAUDRATE_1200 = 0x00;
        public static readonly ushort SERCOMM_BAUDRATE_2400 = 0x01;
        public static readonly ushort SERCOMM_BAUDRATE_4800 = 0x02;
        public static readonly ushort SERCOMM_BAUDRATE_9600 = 0x03;
        public static readonly ushort SERCOMM_BAUDRATE_19200 = 0x04;
        public static readonly ushort SERCOMM_BAUDRATE_38400 = 0x05;
        public static readonly ushort SERCOMM_BAUDRATE_57600 = 0x06;
        public static readonly ushort SERCOMM_BAUDRATE_115200 = 0x07;

        public static readonly ushort SERCOMM_PROTOCOL_MODRTU = 0x00;
        public static readonly ushort SERCOMM_PROTOCOL_MODASC = 0x01;
        public static readonly ushort SERCOMM_PROTOCOL_ADAM = 0x02;
        public static readonly ushort SERCOMM_PROTOCOL_ADAMCHECKSUM = 0x03;
        public static readonly ushort SERCOMM_PROTOCOL_UDF_ZENRANO = 0x04;

        public static readonly ushort SERCOMM_PARITY_NONE = 0x00;
        public static readonly ushort SERCOMM_PARITY_EVEN = 0x01;
        public static readonly ushort SERCOMM_PARITY_ODD = 0x02;

        /// <summary>
        /// Code 0x01 means 8 data bits. commDatabits holds only that entry, so its index 0 carries
        /// code 1, and list position cannot stand in for the code for this list.
        /// </summary>
        public static readonly ushort SERCOMM_DATABITS_7 = 0x00;
        public static readonly ushort SERCOMM_DATABITS_8 = 0x01;

        public static readonly ushort SERCOMM_STOPBITS_1 = 0x00;
        public static readonly ushort SERCOMM_STOPBITS_2 = 0x01;

        /// <summary>
        /// These code fields are plain static, not readonly or const, so any code can reassign them
        /// at run time.
        /// </summary>
        public static int SOILTYPE_MINERAL = 0x00;
        public static int SOILTYPE_SAND = 0x01;
        public static int SOILTYPE_CLAY = 0x02;
        public static int SOILTYPE_ORGANIC = 0x03;
        public static int SOILTYPE_UDF0 = 0x04;

        public static int CONST_SENSORTYPE_CO2_MHZ14 = 0;
        public static int CONST_SENSORTYPE_CO2_T6615 = 1;

        public static int CONST_OUTPUTTYPE_AQ = 0;
        public static int CONST_OUTPUTTYPE_RS485 = 1;
        public static int CONST_OUTPUTTYPE_AQ_RS485 = 2;

        /// <summary>
        /// Range codes run from 0 to 5 in the same order msUpperRange is filled; for example,
        /// 5000ppm is code 0x02 at index 2.
        /// </summary>
        public static int CONST_CO2RANGE_1000 = 0x00;
        public static int CONST_CO2RANGE_2000 = 0x01;
        public static int CONST_CO2RANGE_5000 = 0x02;
        public static int CONST_CO2RANGE_10000 = 0x03;
        public static int CONST_CO2RANGE_30000 = 0x04;
        public static int CONST_CO2RANGE_50000 = 0x05;

        /// <summary>
        /// Only TEMP and VWC are added to aqParam0 and aqParam1 by the static constructor.
        /// </summary>
        public static int CONST_AQPARAMTYPE_TEMP = 0x00;
        public static int CONST_AQPARAMTYPE_VWC = 0x01;
        public static int CONST_AQPARAMTYPE_ECCALIBED = 0x02;

        public static ushort DEBUGENABLE_PASSWORD1 = 0x79D;
        public static ushort DEBUGENABLE_PASSWORD2 = 0x7A1;

        public static ushort CONST_DACMODE_NORMAL = 0;
        public static ushort CONST_DACMODE_MIN = 1;
        public static ushort CONST_DACMODE_MAX = 2;

        public static ushort CHANNEL_TOTALNUM_SNRINPUT = 1;

        public static ushort MBR_MEASVALUE_CHN0 = 0x00;
        public static ushort MBR_MEASVALUE_CHN1 = 0x01;
        public static ushort MBR_MEASVALUE_CHN2 = 0x02;
        public static ushort MBR_MEASVALUE_CHN3 = 0x03;
        public static ushort MBR_MEASVALUE_CHN4 = 0x04;
        public static ushort MBR_MEASVALUE_CHN5 = 0x05;

        //REG(2)
        public static ushort REG_AQPARAMTYPE_NUM = 2;

        //Sensor User Configuration                         //V2.01.03.01
        public static ushort REG_SNRUSRCFG_AQ0PARAMTYPE = 0x2A;
        /// <summary>
        /// The two AQ parameter-type addresses, 0x2A and 0x2B, are consecutive, matching
        /// REG_AQPARAMTYPE_NUM = 2 counted from 0x2A.
        /// </summary>
        public static ushort REG_SNRUSRCFG_AQ1PARAMTYPE = 0x2B;

        //MBR(8)
        public static ushort MBR_SOILTYPE = 0x20;

        /// <summary>
        /// This count equals the run of consecutive USART addresses that follow: 8 registers from
        /// 0x200 through 0x207.
        /// </summary>
        public static ushort MBR_USART_NUM = 8;
        public static ushort MBR_USART_ADDRESS = 0x200;
        public static ushort MBR_USART_BAUDRATE = 0x201;
        public static ushort MBR_USART_PROTOCOL = 0x202;
        public static ushort MBR_USART_PARITY = 0x203;
        public static ushort MBR_USART_DATABITS = 0x204;
        public static ushort MBR_USART_STOPBITS = 0x205;
        public static ushort MBR_USART_RESPONSEDELAY = 0x206;
        public static ushort MBR_USART_ACTIVEOUTPUTINTERVAL = 0x207;

        /// <summary>
        /// Four addresses follow, 0x210 through 0x213.
        /// </summary>
        public static ushort MBR_DEVICE_NAMEVERSION_NUM = 0x04;
        public static ushort MBR_DEVICE_MODULENAME1 = 0x210;
        public static ushort MBR_DEVICE_MODULENAME2 = 0x211;
        public static ushort MBR_DEVICE_VERSION1 = 0x212;
        public static ushort MBR_DEVICE_VERSION2 = 0x213;

        public static ushort MBR_ADDTCFG_NUM = 0x01;

        public static ushort MBR_USART_SWITCHADDRESS = 0xEF00;

        //MBR(D)
        public static ushort MBR_D_MODINFO_NUM = 4;
        /// <summary>
        /// With MBR_D_MODINFO_NUM = 4, the module-info block spans 0xF000 through 0xF003.
        /// </summary>
        public static ushort MBR_D_MODINFO_YYYY = 0xF000;
        public static ushort MBR_D_MODINFO_MMDD = 0xF001;
        public static ushort MBR_D_MODINFO_HHMM = 0xF002;
        public static ushort MBR_D_MODINFO_PRODUCTID = 0xF003;

        /// <summary>
        /// These three addresses equal MBR_SENSORDEF_SENSORTYPE, _OUTPUTTYPE and _MSUPPERRANGE
        /// (0xF010 to 0xF012), so either set of names reaches the same register numbers.
        /// </summary>
        public static ushort MBR_D_MEASUREMODE = 0xF010;
        public static ushort MBR_D_RESTART = 0xF011;
        public static ushort MBR_D_SYSTEMOFFSET = 0xF012;
        /// <summary>
        /// This counts the two password addresses that follow, 0xF005 and 0xF006.
        /// </summary>
        public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM = 0x02;
        public static ushort MBR_D_DEBUGENABLE_PASSWORD1 = 0xF005;
        public static ushort MBR_D_DEBUGENABLE_PASSWORD2 = 0xF006;

        /// <summary>
        /// Three consecutive sensor-definition addresses follow, 0xF010 through 0xF012.
        /// </summary>
        public static ushort MBR_SENSORDEF_NUM = 0x03;
        public static ushort MBR_SENSORDEF_SENSORTYPE = 0xF010;
        public static ushort MBR_SENSORDEF_OUTPUTTYPE = 0xF011;
        public static ushort MBR_SENSORDEF_MSUPPERRANGE = 0xF012;

        public static ushort MBR_FACTORYMEAS_NUM = 0x01;
        public static ushort MBR_FACTORYMEAS_MSFACTORYRAWAD = 0xF020;

        public static ushort MBR_ENGCALIB_NUM = 0x02;
        public static ushort MBR_ENGCALIB_AIR = 0xF100;
        public static ushort MBR_ENGCALIB_WATER = 0xF101;

        /// <summary>
        /// Two EC calibration addresses follow, 0xF110 and 0xF111.
        /// </summary>
        public static ushort REG_ECCALIB_ECNUM = 2;
        public static ushort REG_ECCALIB_EC0 = 0xF110;
        public static ushort REG_ECCALIB_EC20000 = 0xF111;

        public static ushort REG_ENGCALIB_TEMPNUM = 1;
        public static ushort REG_ENGCALIB_TEMP = 0xF120;

        public static ushort MBR_DACMODE_NUM = 0x01;
        public static ushort MBR_DACMODE = 0xF02F;

        /// <summary>
        /// Four DAC calibration-index addresses follow, 0xF030 through 0xF033, directly after
        /// MBR_DACMODE at 0xF02F.
        /// </summary>
        public static ushort MBR_DACCALIBIDX_NUM = 0x04;
        public static ushort MBR_DACCALIBIDX_VLOT = 0xF030;
        public static ushort MBR_DACCALIBIDX_VHIT = 0xF031;
        public static ushort MBR_DACCALIBIDX_VLOM = 0xF032;
        public static ushort MBR_DACCALIBIDX_VHIM = 0xF033;



        /// <summary>
        /// Runs once, before first use of any static member and after all field initializers, so
        /// the ArrayLists exist and the code fields hold their declared values. One item variable
        /// is reused, but a new DataItem is created before each addition, so entries are distinct
        /// objects except those shared by aqParam0 and aqParam1.
        /// </summary>
        static CD10DataModel()
        {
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

            // commProtocol receives a single entry, Modbus-RTU with code 0x00.
            item = new DataItem();
            item.name = "Modbus-RTU";
            item.value = SERCOMM_PROTOCOL_MODRTU;
            commProtocol.Add(item);

            // The language setting is read only here. Index 0 selects Chinese labels and any other
            // value selects English ones. The stored codes are identical in both branches, so code
            // that compares values rather than names works for either language.
            int languageIdx = Settings.Default.LANGUAGE_IDX;
            if (languageIdx == 0)
            {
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
            }
            else
            {
                item = new DataItem();
                item.name = "NONE";
                item.value = SERCOMM_PARITY_NONE;
                commParity.Add(item);

                item = new DataItem();
                item.name = "EVEN";
                item.value = SERCOMM_PARITY_EVEN;
                commParity.Add(item);

                item = new DataItem();
                item.name = "ODD";
                item.value = SERCOMM_PARITY_ODD;
                commParity.Add(item);

            }
            // In both languages, data bits get one entry and stop bits get two; the stop-bit codes
            // 0x00 and 0x01 match their list positions.
            if (languageIdx == 0)
            {
                item = new DataItem();
                item.name = "8位";
                item.value = SERCOMM_DATABITS_8;
                commDatabits.Add(item);

                item = new DataItem();
                item.name = "1位";
                item.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(item);

                item = new DataItem();
                item.name = "2位";
                item.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(item);
            }
            else
            {
                item = new DataItem();
                item.name = "8 Bit";
                item.value = SERCOMM_DATABITS_8;
                commDatabits.Add(item);

                item = new DataItem();
                item.name = "1 Bit";
                item.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(item);

                item = new DataItem();
                item.name = "2 Bit";
                item.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(item);
            }

            // Sensor-type, output-type and range labels sit outside the language branches, so they
            // are the same for every LANGUAGE_IDX.
            item = new DataItem();
            item.name = "CO2-MHZ14国产";
            item.value = CONST_SENSORTYPE_CO2_MHZ14;
            sensorType.Add(item);

            item = new DataItem();
            item.name = "CO2-T6615进口";
            item.value = CONST_SENSORTYPE_CO2_T6615;
            sensorType.Add(item);

            // Output codes 0 to 2 are added in order, so each entry's index equals its code; for
            // example, RS485 is index 1, value 1.
            item = new DataItem();
            item.name = "电压电流输出";
            item.value = CONST_OUTPUTTYPE_AQ;
            outputType.Add(item);

            item = new DataItem();
            item.name = "RS485";
            item.value = CONST_OUTPUTTYPE_RS485;
            outputType.Add(item);

            item = new DataItem();
            item.name = "RS485+电压电流输出";
            item.value = CONST_OUTPUTTYPE_AQ_RS485;
            outputType.Add(item);

            item = new DataItem();
            item.name = "1000ppm";
            item.value = CONST_CO2RANGE_1000;
            msUpperRange.Add(item);

            item = new DataItem();
            item.name = "2000ppm";
            item.value = CONST_CO2RANGE_2000;
            msUpperRange.Add(item);

            item = new DataItem();
            item.name = "5000ppm";
            item.value = CONST_CO2RANGE_5000;
            msUpperRange.Add(item);

            item = new DataItem();
            item.name = "10000ppm";
            item.value = CONST_CO2RANGE_10000;
            msUpperRange.Add(item);

            item = new DataItem();
            item.name = "30000ppm";
            item.value = CONST_CO2RANGE_30000;
            msUpperRange.Add(item);

            item = new DataItem();
            item.name = "50000ppm";
            item.value = CONST_CO2RANGE_50000;
            msUpperRange.Add(item);

            // The same DataItem instance is added to both aqParam0 and aqParam1, so changing an
            // entry's fields through one list changes it in the other. The lists themselves stay
            // separate, so adding or removing entries affects only one.
            item = new DataItem();
            item.name = "温度";
            item.value = CONST_AQPARAMTYPE_TEMP;
            aqParam0.Add(item);
            aqParam1.Add(item);

            item = new DataItem();
            item.name = "水分";
            item.value = CONST_AQPARAMTYPE_VWC;
            aqParam0.Add(item);
            aqParam1.Add(item);

        }
    }
}
