/*
 * Holds the fixed tables for the LWS-10 GUI code: numeric codes for serial settings and sensor
 * options, Modbus register addresses grouped into blocks, and label lists that pair display text
 * with a code. Every member is static, so the class is used without creating instances. Its static
 * constructor fills the label lists once, before any static member is first read. For some lists
 * it picks Chinese or English wording from the saved LANGUAGE_IDX setting. An item's value is
 * always a code, never the physical quantity, so a chosen label resolves to a small integer.
 */
using System;
using System.Collections;

using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.GUI.LWS10
{
    public class LWS10DataModel
    {

        #region 常量数据

        /// <summary>
        /// Each entry is a DataItem whose name is the display text and whose value is one of the
        /// codes declared below. Position equals value in every list except commDatabits. There the
        /// only entry, 8 bits, sits at position 0 but carries code 1, so look entries up by value
        /// rather than by index.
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

        //HoldingRegister ModuleInfo
        //
        public static readonly ushort MODULEINFO_PRODUCT_SERIES = 0x0330;
        /// <summary>
        /// Unlike its neighbours this is a const, so its value is copied into every assembly
        /// compiled against it. Changing it needs those callers rebuilt, whereas the static
        /// readonly fields are read at run time.
        /// </summary>
        public const ushort MODULEINFO_PRODUCT_NUMBER = 0x0A; //LWS-10

        public static readonly ushort MODULEINFO_VERSION_HARDWARE = 0x0001;
        public static readonly ushort MODULEINFO_VERSION_SOFTWARE = 0x0000;

        //HoldingRegister CommConfig
        //
        // user code constants - parameters
        public static readonly ushort SERCOMM_BAUDRATE_1200 = 0;
        /// <summary>
        /// Baud rates are coded as consecutive indices, not bit rates. For example, 9600bps is
        /// stored as 3 and 38400bps as 5, so the number sent or compared is the code, not the
        /// speed.
        /// </summary>
        public static readonly ushort SERCOMM_BAUDRATE_2400 = 1;
        public static readonly ushort SERCOMM_BAUDRATE_4800 = 2;
        public static readonly ushort SERCOMM_BAUDRATE_9600 = 3;
        public static readonly ushort SERCOMM_BAUDRATE_19200 = 4;
        public static readonly ushort SERCOMM_BAUDRATE_38400 = 5;
        public static readonly ushort SERCOMM_BAUDRATE_57600 = 6;
        public static readonly ushort SERCOMM_BAUDRATE_115200 = 7;

        /// <summary>
        /// Protocol codes run from 0 to 4. The single commProtocol entry the constructor builds
        /// uses code 0.
        /// </summary>
        public static readonly ushort SERCOMM_PROTOCOL_MODRTU = 0;
        public static readonly ushort SERCOMM_PROTOCOL_MODASC = 1;
        public static readonly ushort SERCOMM_PROTOCOL_ADAM = 2;
        public static readonly ushort SERCOMM_PROTOCOL_ADAMCHECKSUM = 3;
        public static readonly ushort SERCOMM_PROTOCOL_UDF_ZENRANO = 4;

        public static readonly ushort SERCOMM_PARITY_NONE = 0;
        public static readonly ushort SERCOMM_PARITY_EVEN = 1;
        public static readonly ushort SERCOMM_PARITY_ODD = 2;

        /// <summary>
        /// Data-bit codes follow the same index scheme, so 8 data bits is code 1, the value the
        /// commDatabits entry carries.
        /// </summary>
        public static readonly ushort SERCOMM_DATABITS_7 = 0;
        public static readonly ushort SERCOMM_DATABITS_8 = 1;

        public static readonly ushort SERCOMM_STOPBITS_1 = 0;
        public static readonly ushort SERCOMM_STOPBITS_2 = 1;

        //Holding and RO Register
        //
        // user code constants - parameters
        public static int CONST_TEMPUNIT_C = 0;
        /// <summary>
        /// These CONST_ codes are int and not readonly, unlike the ushort SERCOMM_ codes above. Any
        /// code can reassign them at run time, and readers see the new value.
        /// </summary>
        public static int CONST_TEMPUNIT_F = 1;

        public static int CONST_SENSORTYPE_MS = 0;
        public static int CONST_SENSORTYPE_MS_T = 1;

        public static int CONST_OUTPUTTYPE_U = 0;
        public static int CONST_OUTPUTTYPE_U_RS485 = 1;
        public static int CONST_OUTPUTTYPE_I = 2;
        public static int CONST_OUTPUTTYPE_I_RS485 = 3;
        public static int CONST_OUTPUTTYPE_RS485 = 4;

        public static int CONST_MOISUPPERRANGE_30 = 0;
        public static int CONST_MOISUPPERRANGE_50 = 1;
        public static int CONST_MOISUPPERRANGE_100 = 2;

        //IEEEFormatRawData Sensor Index
        //
        public static ushort DEBUGENABLE_PASSWORD1 = 1949;
        public static ushort DEBUGENABLE_PASSWORD2 = 1953;

        /// <summary>
        /// Each pair bounds a band with the low value below the high one. The air band (2300 to
        /// 2500) lies wholly above the water band (1300 to 1500), so the two bands never overlap.
        /// </summary>
        public static ushort FACTORY_AD_AIR_LOW = 2300;
        public static ushort FACTORY_AD_AIR_HIGH = 2500;
        public static ushort FACTORY_AD_WATER_LOW = 1300;
        public static ushort FACTORY_AD_WATER_HIGH = 1500;

        public static ushort CONST_DACMODE_NORMAL = 0;
        public static ushort CONST_DACMODE_MIN = 1;
        public static ushort CONST_DACMODE_MAX = 2;

        //IEEEFormatRawData Input Register
        //
        public static ushort CHANNEL_TOTALNUM_SNRINPUT = 3;
        public static ushort MBR_MEASVALUE_CHN0 = 0;
        public static ushort MBR_MEASVALUE_CHN1 = 1;
        public static ushort MBR_MEASVALUE_CHN2 = 2;

        //IEEEFormatRawData Holding Register
        //
        public static ushort REG_SNRUSRCFG_NUM = 2;
        public static ushort REG_SNRUSRCFG_TEMPUNIT = 32;
        public static ushort REG_SNRUSRCFG_TEMPCALIB = 33;

        public static ushort MBR_UDF_LI_NUM = 1;
        public static ushort MBR_UDF0_LIN = 96;

        public static ushort MBR_UDF_LIC_NUM = 40;
        /// <summary>
        /// ADC and VWC addresses alternate in pairs: point n has its ADC at 112 + 2n and its VWC at
        /// 113 + 2n. For example, point 7 sits at 126 and 127, and the 20 points give the 40
        /// registers counted in MBR_UDF_LIC_NUM.
        /// </summary>
        public static ushort MBR_UDF0_LIC_ADC0 = 112;
        public static ushort MBR_UDF0_LIC_VWC0 = 113;
        public static ushort MBR_UDF0_LIC_ADC1 = 114;
        public static ushort MBR_UDF0_LIC_VWC1 = 115;
        public static ushort MBR_UDF0_LIC_ADC2 = 116;
        public static ushort MBR_UDF0_LIC_VWC2 = 117;
        public static ushort MBR_UDF0_LIC_ADC3 = 118;
        public static ushort MBR_UDF0_LIC_VWC3 = 119;
        public static ushort MBR_UDF0_LIC_ADC4 = 120;
        public static ushort MBR_UDF0_LIC_VWC4 = 121;
        public static ushort MBR_UDF0_LIC_ADC5 = 122;
        public static ushort MBR_UDF0_LIC_VWC5 = 123;
        public static ushort MBR_UDF0_LIC_ADC6 = 124;
        public static ushort MBR_UDF0_LIC_VWC6 = 125;
        public static ushort MBR_UDF0_LIC_ADC7 = 126;
        public static ushort MBR_UDF0_LIC_VWC7 = 127;
        public static ushort MBR_UDF0_LIC_ADC8 = 128;
        public static ushort MBR_UDF0_LIC_VWC8 = 129;
        public static ushort MBR_UDF0_LIC_ADC9 = 130;
        public static ushort MBR_UDF0_LIC_VWC9 = 131;
        public static ushort MBR_UDF0_LIC_ADC10 = 132;
        public static ushort MBR_UDF0_LIC_VWC10 = 133;
        public static ushort MBR_UDF0_LIC_ADC11 = 134;
        public static ushort MBR_UDF0_LIC_VWC11 = 135;
        public static ushort MBR_UDF0_LIC_ADC12 = 136;
        public static ushort MBR_UDF0_LIC_VWC12 = 137;
        public static ushort MBR_UDF0_LIC_ADC13 = 138;
        public static ushort MBR_UDF0_LIC_VWC13 = 139;
        public static ushort MBR_UDF0_LIC_ADC14 = 140;
        public static ushort MBR_UDF0_LIC_VWC14 = 141;
        public static ushort MBR_UDF0_LIC_ADC15 = 142;
        public static ushort MBR_UDF0_LIC_VWC15 = 143;
        public static ushort MBR_UDF0_LIC_ADC16 = 144;
        public static ushort MBR_UDF0_LIC_VWC16 = 145;
        public static ushort MBR_UDF0_LIC_ADC17 = 146;
        public static ushort MBR_UDF0_LIC_VWC17 = 147;
        public static ushort MBR_UDF0_LIC_ADC18 = 148;
        public static ushort MBR_UDF0_LIC_VWC18 = 149;
        public static ushort MBR_UDF0_LIC_ADC19 = 150;
        public static ushort MBR_UDF0_LIC_VWC19 = 151;
        //
        public static ushort MBR_USART_NUM = 8;
        /// <summary>
        /// USART settings occupy 512 to 519 in the order listed, eight addresses matching
        /// MBR_USART_NUM.
        /// </summary>
        public static ushort MBR_USART_ADDRESS = 512;
        public static ushort MBR_USART_BAUDRATE = 513;
        public static ushort MBR_USART_PROTOCOL = 514;
        public static ushort MBR_USART_PARITY = 515;
        public static ushort MBR_USART_DATABITS = 516;
        public static ushort MBR_USART_STOPBITS = 517;
        public static ushort MBR_USART_RESPONSEDELAY = 518;
        public static ushort MBR_USART_ACTIVEOUTPUTINTERVAL = 519;
        //
        public static ushort MBR_DEVICE_NAMEVERSION_NUM = 4;
        /// <summary>
        /// Module name and version take four addresses from 528 to 531, split into two halves each.
        /// </summary>
        public static ushort MBR_DEVICE_MODULENAME1 = 528;
        public static ushort MBR_DEVICE_MODULENAME2 = 529;
        public static ushort MBR_DEVICE_VERSION1 = 530;
        public static ushort MBR_DEVICE_VERSION2 = 531;
        //
        public static ushort MBR_ADDTCFG_NUM = 1;
        public static ushort MBR_USART_SWITCHADDRESS = 0xEF00;

        //IEEEFormatRawData OnlyRead Register
        //
        public static ushort MBR_D_MODINFO_NUM = 4;
        /// <summary>
        /// Module information fills F000 to F003. The two password addresses sit apart from it at
        /// F005 and F006 with their own count of 2.
        /// </summary>
        public static ushort MBR_D_MODINFO_YYYY = 0xF000;
        public static ushort MBR_D_MODINFO_MMDD = 0xF001;
        public static ushort MBR_D_MODINFO_HHMM = 0xF002;
        public static ushort MBR_D_MODINFO_PRODUCTID = 0xF003;
        public static ushort MBR_D_MEASUREMODE = 0xF010;
        public static ushort MBR_D_RESTART = 0xF011;
        public static ushort MBR_D_SYSTEMOFFSET = 0xF012;
        public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM = 2;
        public static ushort MBR_D_DEBUGENABLE_PASSWORD1 = 0xF005;
        public static ushort MBR_D_DEBUGENABLE_PASSWORD2 = 0xF006;
        // 传感器定义
        public static ushort MBR_SENSORDEF_NUM = 3;
        public static ushort MBR_SENSORDEF_SENSORTYPE = 0xF010;
        public static ushort MBR_SENSORDEF_OUTPUTTYPE = 0xF011;
        public static ushort MBR_SENSORDEF_MSUPPERRANGE = 0xF012;

        //IEEEFormatRawData Factory Holding Register
        //
        // 读-叶面湿度出厂基础值
        public static ushort MBR_FACTORYMEAS_NUM = 1;
        /// <summary>
        /// A single address, matching the count of 1 in MBR_FACTORYMEAS_NUM.
        /// </summary>
        public static ushort MBR_FACTORYMEAS_MSFACTORYRAWAD = 0xF020;

        //IEEEFormatRawData Factory Read Write Input Register
        //
        public static ushort MBR_ENGCALIB_NUM = 2;
        /// <summary>
        /// Two consecutive addresses, F100 and F101, matching MBR_ENGCALIB_NUM = 2.
        /// </summary>
        public static ushort MBR_ENGCALIB_AIR = 0xF100;
        public static ushort MBR_ENGCALIB_WATER = 0xF101;

        //IEEEFormatRawData DAC MSModel Holding Register & Input Register
        //
        public static ushort MBR_DACMODE_NUM = 1;
        /// <summary>
        /// One address, F02F, sits directly before the DAC calibration block that starts at F030.
        /// </summary>
        public static ushort MBR_DACMODE = 0xF02F;

        public static ushort MBR_DACCALIBIDX_NUM = 8;
        public static ushort MBR_DACCALIBIDX_VLOT = 0xF030;
        public static ushort MBR_DACCALIBIDX_VHIT = 0xF031;
        public static ushort MBR_DACCALIBIDX_VLOM = 0xF032;
        public static ushort MBR_DACCALIBIDX_VHIM = 0xF033;
        //
        public static ushort MBR_DACCALIBIDX_ILOT = 0xF034;
        public static ushort MBR_DACCALIBIDX_IHIT = 0xF035;
        public static ushort MBR_DACCALIBIDX_ILOM = 0xF036;
        public static ushort MBR_DACCALIBIDX_IHIM = 0xF037;

        #endregion

        /// <summary>
        /// Runs once per application domain, before the first access to any static member. It runs
        /// after all the field initializers above, so the lists already exist and every code is set
        /// when it adds entries. Because it runs only once, the language read here stays fixed for
        /// the life of the process, and the lists are not rebuilt if the setting changes later.
        /// </summary>
        static LWS10DataModel()
        {
            // Each entry is created with new before its fields are set, so every list slot gets
            // its own DataItem, even though one variable is reused.
            DataItem dataItem;

            //通讯波特率
            dataItem = new DataItem();
            dataItem.name = "1200bps";
            dataItem.value = SERCOMM_BAUDRATE_1200;
            commBaudrate.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "2400bps";
            dataItem.value = SERCOMM_BAUDRATE_2400;
            commBaudrate.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "4800bps";
            dataItem.value = SERCOMM_BAUDRATE_4800;
            commBaudrate.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "9600bps";
            dataItem.value = SERCOMM_BAUDRATE_9600;
            commBaudrate.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "19200bps";
            dataItem.value = SERCOMM_BAUDRATE_19200;
            commBaudrate.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "38400bps";
            dataItem.value = SERCOMM_BAUDRATE_38400;
            commBaudrate.Add(dataItem);
            //通讯协议
            dataItem = new DataItem();
            dataItem.name = "Modbus-RTU";
            dataItem.value = SERCOMM_PROTOCOL_MODRTU;
            commProtocol.Add(dataItem);
            //
            int LANGUAGE_IDX = Properties.Settings.Default.LANGUAGE_IDX;
            // The English branch adds the same codes in the same order, so switching language
            // changes names only, never values or positions.
            if (LANGUAGE_IDX == 0)
            {
                //通讯校验位
                dataItem = new DataItem();
                dataItem.name = "无校验";
                dataItem.value = SERCOMM_PARITY_NONE;
                commParity.Add(dataItem);

                dataItem = new DataItem();
                dataItem.name = "偶校验";
                dataItem.value = SERCOMM_PARITY_EVEN;
                commParity.Add(dataItem);

                dataItem = new DataItem();
                dataItem.name = "奇校验";
                dataItem.value = SERCOMM_PARITY_ODD;
                commParity.Add(dataItem);
            }
            else
            {
                //通讯校验位
                dataItem = new DataItem();
                dataItem.name = "NONE";
                dataItem.value = SERCOMM_PARITY_NONE;
                commParity.Add(dataItem);

                dataItem = new DataItem();
                dataItem.name = "EVEN";
                dataItem.value = SERCOMM_PARITY_EVEN;
                commParity.Add(dataItem);

                dataItem = new DataItem();
                dataItem.name = "ODD";
                dataItem.value = SERCOMM_PARITY_ODD;
                commParity.Add(dataItem);
            }

            // A second test on the same index covers data bits, stop bits and temperature unit,
            // keeping the two language branches parallel list by list.
            if (LANGUAGE_IDX == 0)
            {
                //通讯数据位
                dataItem = new DataItem();
                dataItem.name = "8位";
                dataItem.value = SERCOMM_DATABITS_8;
                commDatabits.Add(dataItem);
                //通讯停止位
                dataItem = new DataItem();
                dataItem.name = "1位";
                dataItem.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(dataItem);

                dataItem = new DataItem();
                dataItem.name = "2位";
                dataItem.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(dataItem);
                //温度单位
                dataItem = new DataItem();
                dataItem.name = "摄氏度(℃)";
                dataItem.value = CONST_TEMPUNIT_C;
                tempUnit.Add(dataItem);

                dataItem = new DataItem();
                dataItem.name = "华氏度(℉)";
                dataItem.value = CONST_TEMPUNIT_F;
                tempUnit.Add(dataItem);
            }
            else
            {
                //通讯数据位
                dataItem = new DataItem();
                dataItem.name = "8 Bit";
                dataItem.value = SERCOMM_DATABITS_8;
                commDatabits.Add(dataItem);
                //通讯停止位
                dataItem = new DataItem();
                dataItem.name = "1 Bit";
                dataItem.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(dataItem);

                dataItem = new DataItem();
                dataItem.name = "2 Bit";
                dataItem.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(dataItem);
                //温度单位
                dataItem = new DataItem();
                dataItem.name = "Celsius(℃)";
                dataItem.value = CONST_TEMPUNIT_C;
                tempUnit.Add(dataItem);

                dataItem = new DataItem();
                dataItem.name = "Fahrenheit(℉)";
                dataItem.value = CONST_TEMPUNIT_F;
                tempUnit.Add(dataItem);
            }

            //传感器类型
            dataItem = new DataItem();
            dataItem.name = "叶面湿度";
            dataItem.value = CONST_SENSORTYPE_MS;
            sensorType.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "叶面湿度+温度";
            dataItem.value = CONST_SENSORTYPE_MS_T;
            sensorType.Add(dataItem);
            //输出类型
            dataItem = new DataItem();
            // Output types are added in code order from 0 to 4. For example, the fourth entry,
            // current plus RS485, carries CONST_OUTPUTTYPE_I_RS485 = 3.
            dataItem.name = "电压";
            dataItem.value = CONST_OUTPUTTYPE_U;
            outputType.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "电压+RS485";
            dataItem.value = CONST_OUTPUTTYPE_U_RS485;
            outputType.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "电流";
            dataItem.value = CONST_OUTPUTTYPE_I;
            outputType.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "电流+RS485";
            dataItem.value = CONST_OUTPUTTYPE_I_RS485;
            outputType.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "RS485";
            dataItem.value = CONST_OUTPUTTYPE_RS485;
            outputType.Add(dataItem);
            //叶面湿度上限
            dataItem = new DataItem();
            // The label shows the percentage while the value is its code: 30% is stored as 0, 50%
            // as 1 and 100% as 2.
            dataItem.name = "30%";
            dataItem.value = CONST_MOISUPPERRANGE_30;
            msUpperRange.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "50%";
            dataItem.value = CONST_MOISUPPERRANGE_50;
            msUpperRange.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "100%";
            dataItem.value = CONST_MOISUPPERRANGE_100;
            msUpperRange.Add(dataItem);
        }
    }
}
