/*
 * Defines the codes, Modbus register addresses and option lists used to set up a device over
 * Modbus. Every member is static. The numeric fields hold register addresses, block lengths (the
 * *_NUM fields) or the codes written into those registers. The static constructor fills the
 * ArrayList fields with DataItem entries, each pairing display text with one of those codes. It
 * runs once, before any static member is first used, so readers always see populated lists.
 */
using System.Collections;
using Modbus.Device;

using Com.DrasaRen.MSOneSet.Common;

namespace Com.DrasaRen.MSOneSet.GUI.SR10
{
    /// <summary>
    /// Holds no instance state, so every reader shares the same fields and lists.
    /// </summary>
    public class SR10DataModel
    {
        /*
         * 
         * Constant
         * 
         */

        /*
         * Device Info
         */
        public const ushort MODULEINFO_PRODUCT_NUMBER = 10;

        /// <summary>
        /// Unlike the const above, whose value is copied into callers at compile time, these static
        /// readonly fields are fixed once during type initialization. The plain static fields
        /// further down stay writable by any code at run time.
        /// </summary>
        public static readonly ushort MODULEINFO_PRODUCT_SERIES = 0x0304;
        public static readonly ushort MODULEINFO_VERSION_HARDWARE = 1; //硬件主版本
        public static readonly ushort MODULEINFO_VERSION_SOFTWARE = 0; //软件主版本

        /*
        *COMM
        */
        public static readonly ushort SERCOMM_BAUDRATE_1200 = 0;
        /// <summary>
        /// These are codes, not bit rates, and they are what DataItem values carry. The 9600bps
        /// entry, for example, carries 3 rather than 9600.
        /// </summary>
        public static readonly ushort SERCOMM_BAUDRATE_2400 = 1;
        public static readonly ushort SERCOMM_BAUDRATE_4800 = 2;
        public static readonly ushort SERCOMM_BAUDRATE_9600 = 3;
        public static readonly ushort SERCOMM_BAUDRATE_19200 = 4;
        public static readonly ushort SERCOMM_BAUDRATE_38400 = 5;
        public static readonly ushort SERCOMM_BAUDRATE_57600 = 6;
        public static readonly ushort SERCOMM_BAUDRATE_115200 = 7;

        public static readonly ushort SERCOMM_PROTOCOL_MODRTU = 0;

        public static readonly ushort SERCOMM_PARITY_NONE = 0;
        public static readonly ushort SERCOMM_PARITY_EVEN = 1;
        public static readonly ushort SERCOMM_PARITY_ODD = 2;

        public static readonly ushort SERCOMM_DATABITS_7 = 0;
        public static readonly ushort SERCOMM_DATABITS_8 = 1;

        public static readonly ushort SERCOMM_STOPBITS_1 = 0;
        public static readonly ushort SERCOMM_STOPBITS_2 = 1;

        /// <summary>
        /// Each element is a DataItem whose name is display text and whose value is one of the
        /// codes above. The lists are public and mutable, so anything added or removed changes what
        /// every later reader sees.
        /// </summary>
        public static ArrayList commBaudrate = new ArrayList();  //波特率
        public static ArrayList commProtocol = new ArrayList();  //协议
        public static ArrayList commParity = new ArrayList();    //校验位
        public static ArrayList commDatabits = new ArrayList();  //数据位
        public static ArrayList commStopbits = new ArrayList();  //停止位

        /*
         * TEMP
         */
        public static ArrayList tempUnit = new ArrayList(); //温度单位

        /*
         * GunDef / SensorDef
         */
        public static int CONST_SENSORTYPE_SR = 0;
        /// <summary>
        /// Sensor, output and range codes are int while the comm codes are ushort; the constructor
        /// assigns both kinds to DataItem.value.
        /// </summary>
        public static int CONST_SENSORTYPE_UV = 1;
        public static ArrayList sensorType = new ArrayList();  //传感器类型

        public static int CONST_OUTPUTTYPE_U = 0;
        public static int CONST_OUTPUTTYPE_U_RS485 = 1;
        public static int CONST_OUTPUTTYPE_I = 2;
        public static int CONST_OUTPUTTYPE_I_RS485 = 3;
        public static int CONST_OUTPUTTYPE_RS485 = 4;
        public static ArrayList outputType = new ArrayList(); //模块输出类型

        public static int CONST_SENSORRANGE_2000 = 0;
        public static ArrayList msUpperRange = new ArrayList(); //测量量程（上限）

        /*
         * Debug
         */
        public static ushort DEBUGENABLE_PASSWORD1 = 0x079D;
        /// <summary>
        /// Two 16-bit values, kept as writable static fields like the rest below.
        /// </summary>
        public static ushort DEBUGENABLE_PASSWORD2 = 0x07A1;

        
        /*
         * Factory
         */
        public static ushort FACTORY_AD_AIR_LOW = 2300;
        /// <summary>
        /// Each LOW/HIGH pair bounds a 200-count raw AD window: 2300 to 2500, and 1300 to 1500.
        /// </summary>
        public static ushort FACTORY_AD_AIR_HIGH = 2500;
        public static ushort FACTORY_AD_WATER_LOW = 1300;
        public static ushort FACTORY_AD_WATER_HIGH = 1500;
        
        /*
         * DAC
         */
        public static ushort CONST_DACMODE_NORMAL = 0; //对应正常模式
        /// <summary>
        /// The DAC modes use codes 0 to 2 in the order normal, minimum, maximum.
        /// </summary>
        public static ushort CONST_DACMODE_MIN = 1;    //对应最小值模式
        public static ushort CONST_DACMODE_MAX = 2;    //对应最大值模式

        /*
         * ------------------------------------------------------------------
         *  registers definition
         * ------------------------------------------------------------------
         */

        /*
         * 电流检测单元个数（含RTD输入）
         */
        public static ushort CHANNEL_TOTALNUM_SNRINPUT = 3;

        /*
         * 测量值寄存器 30001->0x0000
         */
        public static ushort MBR_MEASVALUE_CHN0 = 0; //总辐射
        /// <summary>
        /// Offsets 0 to 2 cover exactly CHANNEL_TOTALNUM_SNRINPUT = 3 input registers, so reading
        /// that many from address 0 returns all channels. In 3xxxx numbering, address 0x0000 is
        /// 30001.
        /// </summary>
        public static ushort MBR_MEASVALUE_CHN1 = 1; //温度
        public static ushort MBR_MEASVALUE_CHN2 = 2; //N/A

        /*
         * 设置寄存器 40001->0x0000
         */
        //用户设置1
        public static ushort REG_SNRUSRCFG_NUM = 2;

        /// <summary>
        /// These two registers match REG_SNRUSRCFG_NUM = 2. In 4xxxx numbering, 0x0020 (32) is
        /// 40033.
        /// </summary>
        public static ushort REG_SNRUSRCFG_TEMPUNIT = 0x0020; //温度单位
        public static ushort REG_SNRUSRCFG_TEMPCALIB = 0x0021; //温度校准

        //COMM
        public static ushort MBR_USART_NUM = 8;
        /// <summary>
        /// The eight comm registers run contiguously from 0x0200 to 0x0207, so reading
        /// MBR_USART_NUM = 8 from MBR_USART_ADDRESS covers the whole block. Since 0x0200 is 512,
        /// the block starts at 40513. The baud rate, protocol, parity, data bits and stop bits
        /// registers hold the codes defined above.
        /// </summary>
        public static ushort MBR_USART_ADDRESS = 0x0200;
        public static ushort MBR_USART_BAUDRATE = 0x0201;
        public static ushort MBR_USART_PROTOCOL = 0x0202;
        public static ushort MBR_USART_PARITY = 0x0203;
        public static ushort MBR_USART_DATABITS = 0x0204;
        public static ushort MBR_USART_STOPBITS = 0x0205;
        public static ushort MBR_USART_RESPONSEDELAY = 0x0206;
        public static ushort MBR_USART_ACTIVEOUTPUTINTERVAL = 0x0207;

        //DEVICE
        public static ushort MBR_DEVICE_NAMEVERSION_NUM = 4;
        /// <summary>
        /// Four contiguous registers, 0x0210 to 0x0213, match MBR_DEVICE_NAMEVERSION_NUM = 4.
        /// </summary>
        public static ushort MBR_DEVICE_MODULENAME1 = 0x0210;
        public static ushort MBR_DEVICE_MODULENAME2 = 0x0211;
        public static ushort MBR_DEVICE_VERSION1 = 0x0212;
        public static ushort MBR_DEVICE_VERSION2 = 0x0213;


        //地址切换
        public static ushort MBR_ADDTCFG_NUM = 1;
        /// <summary>
        /// A block of one register, per MBR_ADDTCFG_NUM.
        /// </summary>
        public static ushort MBR_USART_SWITCHADDRESS = 0xEF00;

        //调试模式
        public static ushort MBR_D_MODINFO_NUM = 4;
        /// <summary>
        /// MBR_D_MODINFO_NUM = 4 covers 0xF000 to 0xF003. The password pair starts at 0xF005, so it
        /// is not part of that block read.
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

        //传感器定义
        public static ushort MBR_SENSORDEF_NUM = 3;
        /// <summary>
        /// Three contiguous registers, 0xF010 to 0xF012, match MBR_SENSORDEF_NUM = 3.
        /// </summary>
        public static ushort MBR_SENSORDEF_SENSORTYPE = 0xF010;
        public static ushort MBR_SENSORDEF_OUTPUTTYPE = 0xF011;
        public static ushort MBR_SENSORDEF_MSUPPERRANGE = 0xF012;

        //工厂指标
        public static ushort MBR_FACTORYMEAS_NUM = 1;
        public static ushort MBR_FACTORYMEAS_MSFACTORYRAWAD = 0xF020;

        //精细化校准
        public static ushort REG_ENGCALIB_NUM = 4;
        /// <summary>
        /// Four contiguous registers, 0xF100 to 0xF103, match REG_ENGCALIB_NUM = 4.
        /// </summary>
        public static ushort REG_ENGCALIB_SRADCLO = 0xF100; //总辐射自定义校准工厂起始AD
        public static ushort REG_ENGCALIB_SRADCHI = 0xF101; //总辐射自定义校准工厂终止AD
        public static ushort REG_ENGCALIB_SRLO = 0xF102; //总辐射自定义校准工厂起始值
        public static ushort REG_ENGCALIB_SRHI = 0xF103; //总辐射自定义校准工厂终止值

        //DAC设置
        public static ushort MBR_DACMODE_NUM = 1;
        /// <summary>
        /// The mode register sits just before the calibration block, so the mode (one register) and
        /// calibration (four registers) are separate ranges.
        /// </summary>
        public static ushort MBR_DACMODE = 0xF02F;
        public static ushort MBR_DACCALIBIDX_NUM = 4;
        /// <summary>
        /// The four calibration registers run contiguously from 0xF030 to 0xF033, matching
        /// MBR_DACCALIBIDX_NUM = 4.
        /// </summary>
        public static ushort MBR_DACCALIBIDX_VLOT = 0xF030;
        public static ushort MBR_DACCALIBIDX_VHIT = 0xF031;
        public static ushort MBR_DACCALIBIDX_ILOT = 0xF032;
        public static ushort MBR_DACCALIBIDX_IHIT = 0xF033;

        /// <summary>
        /// The field initializers run before this body, so the lists already exist when each Add is
        /// called. Every entry gets a fresh DataItem. Reusing one instance would put the same
        /// object into a list several times, and every slot would show the last name and value.
        /// </summary>
        static SR10DataModel()
        {
            // 波特率
            DataItem dataItem = new DataItem();
            // Insertion order becomes list order. Here the baud index equals its code, so index 3
            // holds "9600bps" with code 3.
            dataItem.name = "1200bps";
            dataItem.value = SR10DataModel.SERCOMM_BAUDRATE_1200;
            SR10DataModel.commBaudrate.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "2400bps";
            dataItem.value = SR10DataModel.SERCOMM_BAUDRATE_2400;
            SR10DataModel.commBaudrate.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "4800bps";
            dataItem.value = SR10DataModel.SERCOMM_BAUDRATE_4800;
            SR10DataModel.commBaudrate.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "9600bps";
            dataItem.value = SR10DataModel.SERCOMM_BAUDRATE_9600;
            SR10DataModel.commBaudrate.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "19200bps";
            dataItem.value = SR10DataModel.SERCOMM_BAUDRATE_19200;
            SR10DataModel.commBaudrate.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "38400bps";
            dataItem.value = SR10DataModel.SERCOMM_BAUDRATE_38400;
            SR10DataModel.commBaudrate.Add(dataItem);

            //协议
            dataItem = new DataItem();
            // The protocol list holds a single entry, code 0.
            dataItem.name = "Modbus-RTU";
            dataItem.value = SR10DataModel.SERCOMM_PROTOCOL_MODRTU;
            SR10DataModel.commProtocol.Add(dataItem);

            //校验位
            dataItem = new DataItem();
            // The parity entries are added in code order 0, 1, 2, so index and code agree.
            dataItem.name = "无校验";
            dataItem.value = SR10DataModel.SERCOMM_PARITY_NONE;
            SR10DataModel.commParity.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "偶校验";
            dataItem.value = SR10DataModel.SERCOMM_PARITY_EVEN;
            SR10DataModel.commParity.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "奇校验";
            dataItem.value = SR10DataModel.SERCOMM_PARITY_ODD;
            SR10DataModel.commParity.Add(dataItem);

            //数据位
            dataItem = new DataItem();
            // This is the only data-bits entry, so it sits at index 0 while its code is 1. Callers
            // must match on value, not position.
            dataItem.name = "8位";
            dataItem.value = SR10DataModel.SERCOMM_DATABITS_8;
            SR10DataModel.commDatabits.Add(dataItem);

            //停止位
            dataItem = new DataItem();
            // The stop-bits entries at indexes 0 and 1 carry codes 0 and 1.
            dataItem.name = "1位";
            dataItem.value = SR10DataModel.SERCOMM_STOPBITS_1;
            SR10DataModel.commStopbits.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "2位";
            dataItem.value = SR10DataModel.SERCOMM_STOPBITS_2;
            SR10DataModel.commStopbits.Add(dataItem);

            // 传感器类型
            dataItem = new DataItem();
            // The sensor types at indexes 0 and 1 carry codes 0 and 1.
            dataItem.name = "总辐射";
            dataItem.value = SR10DataModel.CONST_SENSORTYPE_SR;
            SR10DataModel.sensorType.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "紫外辐射";
            dataItem.value = SR10DataModel.CONST_SENSORTYPE_UV;
            SR10DataModel.sensorType.Add(dataItem);

            // 输出类型
            dataItem = new DataItem();
            // The five output types are added in code order 0 to 4, so index and code agree.
            dataItem.name = "电压";
            dataItem.value = SR10DataModel.CONST_OUTPUTTYPE_U;
            SR10DataModel.outputType.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "电压+RS485";
            dataItem.value = SR10DataModel.CONST_OUTPUTTYPE_U_RS485;
            SR10DataModel.outputType.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "电流";
            dataItem.value = SR10DataModel.CONST_OUTPUTTYPE_I;
            SR10DataModel.outputType.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "电流+RS485";
            dataItem.value = SR10DataModel.CONST_OUTPUTTYPE_I_RS485;
            SR10DataModel.outputType.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "RS485";
            dataItem.value = SR10DataModel.CONST_OUTPUTTYPE_RS485;
            SR10DataModel.outputType.Add(dataItem);

            // 测量上限
            dataItem = new DataItem();
            // The range list holds one entry, code 0.
            dataItem.name = "2000W/m2";
            dataItem.value = SR10DataModel.CONST_SENSORRANGE_2000;
            SR10DataModel.msUpperRange.Add(dataItem);
        }
    }
}
