/*
 * Holds the fixed MS-20 configuration tables as static members: numeric codes for serial settings,
 * soil, sensor, output and range types, Modbus register addresses with their block counts, and
 * ArrayLists of display-name/value pairs built from those codes. Field initializers run first,
 * then the static constructor fills each list once, before the class is first used. Labels for
 * parity, data bits, stop bits and soil type are chosen by the LANGUAGE_IDX setting. They stay
 * fixed for the life of the app domain.
 */
using System.Collections;
using Com.DrasaRen.SensorOneSet.Common;
using Modbus.Device;

namespace Com.DrasaRen.SensorOneSet.GUI.MS20
{
    /// <summary>
    /// Has only static members and does no I/O itself; the address and count fields name Modbus
    /// registers, but nothing here reads or writes them.
    /// </summary>
    public class MS20DataModel
    {
        // typedef.h
        // 数据类型定义
        public static ArrayList commBaudrate = new ArrayList();
        /// <summary>
        /// Each list holds DataItem entries added only by the static constructor. ArrayList is
        /// untyped, so elements must be cast back to DataItem when read, and since the lists are
        /// public and mutable, any Add or Clear by a caller is seen by every later reader.
        /// </summary>
        public static ArrayList commProtocol = new ArrayList();
        public static ArrayList commParity = new ArrayList();
        public static ArrayList commDatabits = new ArrayList();
        public static ArrayList commStopbits = new ArrayList();
        /// <summary>
        /// Filled with SOILTYPE codes 0 to 4 in ascending order, so an entry's position equals its
        /// code, for example position 2 is CLAY.
        /// </summary>
        public static ArrayList soilType = new ArrayList();
        public static ArrayList sensorType = new ArrayList();
        public static ArrayList outputType = new ArrayList();
        public static ArrayList msUpperRange = new ArrayList();
        /// <summary>
        /// aqParam0 and aqParam1 are given the same item variable for each entry, so both lists
        /// hold equal entries in the same order.
        /// </summary>
        public static ArrayList aqParam0 = new ArrayList();
        public static ArrayList aqParam1 = new ArrayList();

        // constants.h
        // 产品代号常数
        public static readonly ushort MODULEINFO_PRODUCT_SERIES = 0x0300; // MS-20:0x0300
        // 产品型号常数
        public const ushort MODULEINFO_PRODUCT_NUMBER = 20; // MS-20
        // 硬件版本
        public static readonly ushort MODULEINFO_VERSION_HARDWARE = 1;
        // 软件版本
        public static readonly ushort MODULEINFO_VERSION_SOFTWARE = 0;

        // 串口波特率常数
        public static readonly ushort SERCOMM_BAUDRATE_1200 = 0;
        /// <summary>
        /// Baud codes are ordinal indices, not bit rates: 9600 bps is code 3 and 115200 bps is code
        /// 7.
        /// </summary>
        public static readonly ushort SERCOMM_BAUDRATE_2400 = 1;
        public static readonly ushort SERCOMM_BAUDRATE_4800 = 2;
        public static readonly ushort SERCOMM_BAUDRATE_9600 = 3;
        public static readonly ushort SERCOMM_BAUDRATE_19200 = 4;
        public static readonly ushort SERCOMM_BAUDRATE_38400 = 5;
        public static readonly ushort SERCOMM_BAUDRATE_57600 = 6;
        public static readonly ushort SERCOMM_BAUDRATE_115200 = 7;
        // 串口协议常数
        public static readonly ushort SERCOMM_PROTOCOL_MODRTU = 0;
        /// <summary>
        /// Protocol codes run 0 to 4, but commProtocol is given only codes 0 and 1.
        /// </summary>
        public static readonly ushort SERCOMM_PROTOCOL_MODASC = 1;
        public static readonly ushort SERCOMM_PROTOCOL_ADAM = 2;
        public static readonly ushort SERCOMM_PROTOCOL_ADAMCHECKSUM = 3;
        public static readonly ushort SERCOMM_PROTOCOL_UDF_ANHUINONGYEDAXUE = 4;
        // 串口校验常数
        public static readonly ushort SERCOMM_PARITY_NONE = 0;
        public static readonly ushort SERCOMM_PARITY_EVEN = 1;
        public static readonly ushort SERCOMM_PARITY_ODD = 2;
        // 串口数据位常数
        public static readonly ushort SERCOMM_DATABITS_7 = 0;
        /// <summary>
        /// Code 1 means 8 data bits and code 0 means 7; commDatabits is given only the code-1
        /// entry.
        /// </summary>
        public static readonly ushort SERCOMM_DATABITS_8 = 1;
        // 串口停止位常数
        public static readonly ushort SERCOMM_STOPBITS_1 = 0;
        public static readonly ushort SERCOMM_STOPBITS_2 = 1;

        // 土壤类型常数
        public static int SOILTYPE_MINERAL = 0; // 矿物质土
        /// <summary>
        /// These are int while the serial codes are ushort; both are assigned to DataItem.value in
        /// the constructor.
        /// </summary>
        public static int SOILTYPE_SAND    = 1; // 沙土
        public static int SOILTYPE_CLAY    = 2; // 粘土
        public static int SOILTYPE_ORGANIC = 3; // 有机质土
        public static int SOILTYPE_UDF0    = 4;

        // 传感器类型
        public static int CONST_SENSORTYPE_MS   = 0;
        public static int CONST_SENSORTYPE_MS_T = 1;

        // 传感器输出类型
        public static int CONST_OUTPUTTYPE_U        = 0; // 电压输出
        /// <summary>
        /// Five output codes 0 to 4, each with one entry in outputType in the same order.
        /// </summary>
        public static int CONST_OUTPUTTYPE_U_RS485  = 1; // 电压输出(+RS485)
        public static int CONST_OUTPUTTYPE_I        = 2; // 电流输出
        public static int CONST_OUTPUTTYPE_I_RS485  = 3; // 电流输出(+RS485)
        public static int CONST_OUTPUTTYPE_RS485    = 4; // RS-485

        // 土壤水分测程选择
        public static int CONST_MOISUPPERRANGE_30   = 0;
        /// <summary>
        /// Range codes are indices, not percentages: code 1 is the entry labelled 50%.
        /// </summary>
        public static int CONST_MOISUPPERRANGE_50   = 1;
        public static int CONST_MOISUPPERRANGE_100  = 2;

        // 气象参数类型
        public static int CONST_AQPARAMTYPE_TEMP      = 0;
        /// <summary>
        /// Code 2 has no entry in aqParam0 or aqParam1, which carry only codes 0 and 1.
        /// </summary>
        public static int CONST_AQPARAMTYPE_VWC       = 1;
        public static int CONST_AQPARAMTYPE_ECCALIBED = 2;

        // 工厂标定模式调试激活密码
        public static ushort DEBUGENABLE_PASSWORD1 = 0x0000079D;
        /// <summary>
        /// Both fields are ushort, so the leading zeros in the literals add nothing; each value
        /// fits in 16 bits.
        /// </summary>
        public static ushort DEBUGENABLE_PASSWORD2 = 0x000007A1;

        // 麦容采集理想值
        public static ushort FACTORY_AD_AIR_LOW   = 2300;
        /// <summary>
        /// The air window 2300–2500 lies wholly above the water window 1300–1500, so a raw AD
        /// reading is expected to be lower in water than in air.
        /// </summary>
        public static ushort FACTORY_AD_AIR_HIGH  = 2500;
        public static ushort FACTORY_AD_WATER_LOW = 1300;
        public static ushort FACTORY_AD_WATER_HIGH= 1500;

        // DAC输出响应模式常数
        public static ushort CONST_DACMODE_NORMAL = 0;
        /// <summary>
        /// Three DAC response codes 0 to 2; no list in this class is built from them.
        /// </summary>
        public static ushort CONST_DACMODE_MIN    = 1;
        public static ushort CONST_DACMODE_MAX    = 2;

        // 传感器输入通道
        public static ushort CHANNEL_TOTALNUM_SNRINPUT = 6;

        // input_reg.h
        // 测量值区起始地址
        public static ushort MBR_MEASVALUE_CHN0 = 0x00;
        /// <summary>
        /// Six one-register channels at 0x00–0x05, matching CHANNEL_TOTALNUM_SNRINPUT of 6, so
        /// channel n sits at address n.
        /// </summary>
        public static ushort MBR_MEASVALUE_CHN1 = 0x01;
        public static ushort MBR_MEASVALUE_CHN2 = 0x02;
        public static ushort MBR_MEASVALUE_CHN3 = 0x03;
        public static ushort MBR_MEASVALUE_CHN4 = 0x04;
        public static ushort MBR_MEASVALUE_CHN5 = 0x05;

        // holding_reg.h
        // 气象参数配置区起始地址
        public static ushort REG_AQPARAMTYPE_NUM       = 2;
        /// <summary>
        /// REG_AQPARAMTYPE_NUM counts these two adjacent registers, 0x002A and 0x002B, one per
        /// aqParam list.
        /// </summary>
        public static ushort REG_SNRUSRCFG_AQ0PARAMTYPE= 0x002A;
        public static ushort REG_SNRUSRCFG_AQ1PARAMTYPE= 0x002B;
        // 用户UDF分段阈值点区起始地址
        public static ushort MBR_VWCUDF_SEG_NUM        = 5;
        /// <summary>
        /// Five adjacent one-register segment points, 0x0060 to 0x0064, matching
        /// MBR_VWCUDF_SEG_NUM.
        /// </summary>
        public static ushort MBR_VWCUDF_SEG0           = 0x0060;
        public static ushort MBR_VWCUDF_SEG1           = 0x0061;
        public static ushort MBR_VWCUDF_SEG2           = 0x0062;
        public static ushort MBR_VWCUDF_SEG3           = 0x0063;
        public static ushort MBR_VWCUDF_SEG4           = 0x0064;
        // 用户UDF系数区起始地址
        public static ushort MBR_VWCUDF_COFF_NUM       = 32;
        /// <summary>
        /// Each coefficient address steps by 2, so each takes two registers. Sixteen coefficients
        /// times 2 gives 32, which is MBR_VWCUDF_COFF_NUM, so that count is in registers and the
        /// block spans 0x0070 to 0x008F.
        /// </summary>
        public static ushort MBR_VWCUDF_COFF00         = 0x0070;
        public static ushort MBR_VWCUDF_COFF01         = 0x0072;
        public static ushort MBR_VWCUDF_COFF02         = 0x0074;
        public static ushort MBR_VWCUDF_COFF03         = 0x0076;
        public static ushort MBR_VWCUDF_COFF10         = 0x0078;
        public static ushort MBR_VWCUDF_COFF11         = 0x007A;
        public static ushort MBR_VWCUDF_COFF12         = 0x007C;
        public static ushort MBR_VWCUDF_COFF13         = 0x007E;
        public static ushort MBR_VWCUDF_COFF20         = 0x0080;
        public static ushort MBR_VWCUDF_COFF21         = 0x0082;
        public static ushort MBR_VWCUDF_COFF22         = 0x0084;
        public static ushort MBR_VWCUDF_COFF23         = 0x0086;
        public static ushort MBR_VWCUDF_COFF30         = 0x0088;
        public static ushort MBR_VWCUDF_COFF31         = 0x008A;
        public static ushort MBR_VWCUDF_COFF32         = 0x008C;
        public static ushort MBR_VWCUDF_COFF33         = 0x008E;
        public static ushort MBR_SOILTYPE              = 0x0020;
        /// <summary>
        /// MBR_USART_NUM of 8 covers the eight adjacent registers 0x0200 to 0x0207.
        /// </summary>
        public static ushort MBR_USART_NUM             = 8;
        public static ushort MBR_USART_ADDRESS         = 0x0200;
        public static ushort MBR_USART_BAUDRATE        = 0x0201;
        public static ushort MBR_USART_PROTOCOL        = 0x0202;
        public static ushort MBR_USART_PARITY          = 0x0203;
        public static ushort MBR_USART_DATABITS        = 0x0204;
        public static ushort MBR_USART_STOPBITS        = 0x0205;
        public static ushort MBR_USART_RESPONSEDELAY   = 0x0206;
        public static ushort MBR_USART_ACTIVEOUTPUTINTERVAL = 0x0207;
        /// <summary>
        /// Four registers, 0x0210 to 0x0213, two for the module name and two for the version.
        /// </summary>
        public static ushort MBR_DEVICE_NAMEVERSION_NUM   = 4;
        public static ushort MBR_DEVICE_MODULENAME1    = 0x0210;
        public static ushort MBR_DEVICE_MODULENAME2    = 0x0211;
        public static ushort MBR_DEVICE_VERSION1       = 0x0212;
        public static ushort MBR_DEVICE_VERSION2       = 0x0213;
        /// <summary>
        /// MBR_ADDTCFG_NUM of 1 covers only the switch-address register at 0xEF00.
        /// </summary>
        public static ushort MBR_ADDTCFG_NUM           = 1;
        public static ushort MBR_USART_SWITCHADDRESS   = 0xEF00;
        public static ushort MBR_D_MODINFO_NUM         = 4;
        /// <summary>
        /// Four adjacent registers, 0xF000 to 0xF003, matching MBR_D_MODINFO_NUM.
        /// </summary>
        public static ushort MBR_D_MODINFO_YYYY        = 0xF000;
        public static ushort MBR_D_MODINFO_MMDD        = 0xF001;
        public static ushort MBR_D_MODINFO_HHMM        = 0xF002;
        public static ushort MBR_D_MODINFO_PRODUCTID   = 0xF003;
        /// <summary>
        /// 0xF010 to 0xF012 are also the values of the three MBR_SENSORDEF registers, so any change
        /// to one set of addresses must be weighed against the other.
        /// </summary>
        public static ushort MBR_D_MEASUREMODE         = 0xF010;
        public static ushort MBR_D_RESTART             = 0xF011;
        public static ushort MBR_D_SYSTEMOFFSET        = 0xF012;
        public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM = 2;
        /// <summary>
        /// Two registers, 0xF005 and 0xF006, matching MBR_D_DEBUGENABLE_PASSWORD_NUM. They are
        /// listed with the two DEBUGENABLE_PASSWORD fields.
        /// </summary>
        public static ushort MBR_D_DEBUGENABLE_PASSWORD1= 0xF005;
        public static ushort MBR_D_DEBUGENABLE_PASSWORD2= 0xF006;
        public static ushort MBR_SENSORDEF_NUM         = 3;
        /// <summary>
        /// Three adjacent registers, matching MBR_SENSORDEF_NUM, paired by name with the
        /// sensorType, outputType and msUpperRange lists.
        /// </summary>
        public static ushort MBR_SENSORDEF_SENSORTYPE  = 0xF010;
        public static ushort MBR_SENSORDEF_OUTPUTTYPE  = 0xF011;
        public static ushort MBR_SENSORDEF_MSUPPERRANGE= 0xF012;
        public static ushort MBR_FACTORYMEAS_NUM         = 1;
        /// <summary>
        /// A single register, as MBR_FACTORYMEAS_NUM of 1 states.
        /// </summary>
        public static ushort MBR_FACTORYMEAS_MSFACTORYRAWAD = 0xF020;
        public static ushort MBR_ENGCALIB_NUM          = 2;
        /// <summary>
        /// Two adjacent registers, 0xF100 and 0xF101, matching MBR_ENGCALIB_NUM.
        /// </summary>
        public static ushort MBR_ENGCALIB_AIR          = 0xF100;
        public static ushort MBR_ENGCALIB_WATER        = 0xF101;
        // 工厂墒值标定值读取：电导率值
        public static ushort REG_ECCALIB_ECNUM = 2;
        /// <summary>
        /// Two adjacent registers, matching REG_ECCALIB_ECNUM.
        /// </summary>
        public static ushort REG_ECCALIB_EC0 = 0xF110;
        public static ushort REG_ECCALIB_EC20000 = 0xF111;
        // 工厂墒值标定值读取：温度补偿系数
        public static ushort REG_ENGCALIB_TEMPNUM = 1;
        /// <summary>
        /// A single register, matching REG_ENGCALIB_TEMPNUM.
        /// </summary>
        public static ushort REG_ENGCALIB_TEMP = 0xF120;

        public static ushort MBR_DACMODE_NUM = 1;
        /// <summary>
        /// Sits directly below the DAC calibration block that starts at 0xF030.
        /// </summary>
        public static ushort MBR_DACMODE = 0xF02F;

        public static ushort MBR_DACCALIBIDX_NUM  = 8;
        /// <summary>
        /// Eight adjacent registers, 0xF030 to 0xF037, matching MBR_DACCALIBIDX_NUM.
        /// </summary>
        public static ushort MBR_DACCALIBIDX_VLOT = 0xF030;
        public static ushort MBR_DACCALIBIDX_VHIT = 0xF031;
        public static ushort MBR_DACCALIBIDX_VLOM = 0xF032;
        public static ushort MBR_DACCALIBIDX_VHIM = 0xF033;
        public static ushort MBR_DACCALIBIDX_ILOT = 0xF034;
        public static ushort MBR_DACCALIBIDX_IHIT = 0xF035;
        public static ushort MBR_DACCALIBIDX_ILOM = 0xF036;
        public static ushort MBR_DACCALIBIDX_IHIM = 0xF037;

        /// <summary>
        /// The CLR runs this once, before the first access to any static member, and runs it after
        /// all the field initializers above, so every code it reads already holds its value.
        /// </summary>
        static MS20DataModel()
        {
            // A new DataItem is made before each Add, and the list keeps whatever it is handed.
            DataItem item = new DataItem();

            //typedef.h
            // 串口波特率
            item.name = "1200bps";
            // Entries are added in ascending code order, so for commBaudrate the index equals the
            // value, from index 0 (1200bps) to index 5 (38400bps).
            item.value= SERCOMM_BAUDRATE_1200;
            MS20DataModel.commBaudrate.Add(item);

            item = new DataItem();
            item.name = "2400bps";
            item.value= SERCOMM_BAUDRATE_2400;
            MS20DataModel.commBaudrate.Add(item);

            item = new DataItem();
            item.name = "4800bps";
            item.value= SERCOMM_BAUDRATE_4800;
            MS20DataModel.commBaudrate.Add(item);

            item = new DataItem();
            item.name = "9600bps";
            item.value= SERCOMM_BAUDRATE_9600;
            MS20DataModel.commBaudrate.Add(item);

            item = new DataItem();
            item.name = "19200bps";
            item.value= SERCOMM_BAUDRATE_19200;
            MS20DataModel.commBaudrate.Add(item);

            item = new DataItem();
            item.name = "38400bps";
            item.value= SERCOMM_BAUDRATE_38400;
            MS20DataModel.commBaudrate.Add(item);

            // 串口协议
            item = new DataItem();
            // Only two protocol entries are added, in code order 0 then 1.
            item.name = "Modbus-RTU";
            item.value= SERCOMM_PROTOCOL_MODRTU;
            MS20DataModel.commProtocol.Add(item);

            item = new DataItem();
            item.name = "Modbus-ASCII";
            item.value= SERCOMM_PROTOCOL_MODASC;
            MS20DataModel.commProtocol.Add(item);

            // The setting is read once here. A value of 0 selects the Chinese labels below, and
            // any other value selects the English ones.
            int langIdx = Com.DrasaRen.SensorOneSet.Properties.Settings.Default.LANGUAGE_IDX;

            // 串口校验
            if (langIdx == 0)
            {
                item = new DataItem();
                // Parity entries follow codes 0, 1, 2 in both branches, so index and value agree.
                item.name = "无校验";
                item.value= SERCOMM_PARITY_NONE;
                MS20DataModel.commParity.Add(item);

                item = new DataItem();
                item.name = "偶校验";
                item.value= SERCOMM_PARITY_EVEN;
                MS20DataModel.commParity.Add(item);

                item = new DataItem();
                item.name = "奇校验";
                item.value= SERCOMM_PARITY_ODD;
                MS20DataModel.commParity.Add(item);
            }
            else
            {
                item = new DataItem();
                item.name = "NONE";
                item.value= SERCOMM_PARITY_NONE;
                MS20DataModel.commParity.Add(item);

                item = new DataItem();
                item.name = "EVEN";
                item.value= SERCOMM_PARITY_EVEN;
                MS20DataModel.commParity.Add(item);

                item = new DataItem();
                item.name = "ODD";
                item.value= SERCOMM_PARITY_ODD;
                MS20DataModel.commParity.Add(item);
            }

            // 串口数据位
            if (langIdx == 0)
            {
                // Only the 8-bit entry is added, so index 0 holds code 1. For this list, index and
                // value differ, and a selection must be mapped through value, not position.
                item = new DataItem();
                item.name = "8位";
                item.value= SERCOMM_DATABITS_8;
                MS20DataModel.commDatabits.Add(item);

                // 串口停止位
                item = new DataItem();
                // Stop bits use codes 0 and 1 in order, so index and value agree here.
                item.name = "1位";
                item.value= SERCOMM_STOPBITS_1;
                MS20DataModel.commStopbits.Add(item);

                item = new DataItem();
                item.name = "2位";
                item.value= SERCOMM_STOPBITS_2;
                MS20DataModel.commStopbits.Add(item);

                // 土壤类型
                item = new DataItem();
                // The Chinese soil labels also carry the English name in brackets; the five
                // entries follow codes 0 to 4.
                item.name = "矿物质土(MINERAL)";
                item.value= SOILTYPE_MINERAL;
                MS20DataModel.soilType.Add(item);

                item = new DataItem();
                item.name = "沙土(SAND)";
                item.value= SOILTYPE_SAND;
                MS20DataModel.soilType.Add(item);

                item = new DataItem();
                item.name = "粘土(CLAY)";
                item.value= SOILTYPE_CLAY;
                MS20DataModel.soilType.Add(item);

                item = new DataItem();
                item.name = "有机质土(ORGANIC)";
                item.value= SOILTYPE_ORGANIC;
                MS20DataModel.soilType.Add(item);

                item = new DataItem();
                item.name = "用户自定义(UDF)";
                item.value= SOILTYPE_UDF0;
                MS20DataModel.soilType.Add(item);
            }
            else
            {
                // This branch adds the same values in the same order as the Chinese branch, and
                // only the names differ, so the two branches must be kept in step.
                item = new DataItem();
                item.name = "8 Bit";
                item.value= SERCOMM_DATABITS_8;
                MS20DataModel.commDatabits.Add(item);

                // 串口停止位
                item = new DataItem();
                item.name = "1 Bit";
                item.value= SERCOMM_STOPBITS_1;
                MS20DataModel.commStopbits.Add(item);

                item = new DataItem();
                item.name = "2 Bit";
                item.value= SERCOMM_STOPBITS_2;
                MS20DataModel.commStopbits.Add(item);

                // 土壤类型
                item = new DataItem();
                item.name = "MINERAL";
                item.value= SOILTYPE_MINERAL;
                MS20DataModel.soilType.Add(item);

                item = new DataItem();
                item.name = "SAND";
                item.value= SOILTYPE_SAND;
                MS20DataModel.soilType.Add(item);

                item = new DataItem();
                item.name = "CLAY";
                item.value= SOILTYPE_CLAY;
                MS20DataModel.soilType.Add(item);

                item = new DataItem();
                item.name = "ORGANIC";
                item.value= SOILTYPE_ORGANIC;
                MS20DataModel.soilType.Add(item);

                item = new DataItem();
                item.name = "User Define Soil";
                item.value= SOILTYPE_UDF0;
                MS20DataModel.soilType.Add(item);
            }

                    // 传感器类型常数
            item = new DataItem();
            // The labels from here on are fixed Chinese strings, added whatever LANGUAGE_IDX
            // holds.
            item.name = "土壤水分";
            item.value = CONST_SENSORTYPE_MS;
            MS20DataModel.sensorType.Add(item);
            
            item = new DataItem();
            item.name = "土壤水分+温度";
            item.value = CONST_SENSORTYPE_MS_T;
            MS20DataModel.sensorType.Add(item);

            // 传感器输出类型常数
            item = new DataItem();
            // The five output entries follow codes 0 to 4, so index equals value.
            item.name = "电压";
            item.value = CONST_OUTPUTTYPE_U;
            MS20DataModel.outputType.Add(item);

            item = new DataItem();
            item.name = "电压+RS485";
            item.value = CONST_OUTPUTTYPE_U_RS485;
            MS20DataModel.outputType.Add(item);

            item = new DataItem();
            item.name = "电流";
            item.value = CONST_OUTPUTTYPE_I;
            MS20DataModel.outputType.Add(item);

            item = new DataItem();
            item.name = "电流+RS485";
            item.value = CONST_OUTPUTTYPE_I_RS485;
            MS20DataModel.outputType.Add(item);

            item = new DataItem();
            item.name = "RS485";
            item.value = CONST_OUTPUTTYPE_RS485;
            MS20DataModel.outputType.Add(item);

            // 土壤水分测程选择
            item = new DataItem();
            // The labels give the range as a percentage while the value is the range code: 30% is
            // 0, 50% is 1 and 100% is 2.
            item.name = "30%";
            item.value = CONST_MOISUPPERRANGE_30;
            MS20DataModel.msUpperRange.Add(item);

            item = new DataItem();
            item.name = "50%";
            item.value = CONST_MOISUPPERRANGE_50;
            MS20DataModel.msUpperRange.Add(item);

            item = new DataItem();
            item.name = "100%";
            item.value = CONST_MOISUPPERRANGE_100;
            MS20DataModel.msUpperRange.Add(item);

            // 气象参数类型
            item = new DataItem();
            // The same item is added to both lists before the next one is made, so aqParam0 and
            // aqParam1 end with identical content in the same order.
            item.name = "温度";
            item.value = CONST_AQPARAMTYPE_TEMP;
            MS20DataModel.aqParam0.Add(item);
            MS20DataModel.aqParam1.Add(item);

            item = new DataItem();
            item.name = "水分";
            item.value = CONST_AQPARAMTYPE_VWC;
            MS20DataModel.aqParam0.Add(item);
            MS20DataModel.aqParam1.Add(item);
        }
    }

}
