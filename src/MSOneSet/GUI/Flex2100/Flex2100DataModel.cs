/*
 * Collects the fixed numbers a configuration screen needs to talk to the Flex2100 light sensor
 * over Modbus: register addresses with the size of each block, code values for serial settings and
 * sensor options, and factory reference values. The static constructor runs once, before the class
 * is first used, and fills nine shared ArrayLists with DataItem entries. Each entry pairs a
 * display label with the numeric code that goes to the device. The *_NUM counts give how many
 * consecutive registers a block spans from its first address.
 */
using System;
using Com.DrasaRen.MSOneSet.Common;
using System.Collections;

namespace Com.DrasaRen.MSOneSet.GUI.Flex2100
{
    /// <summary>
    /// 光照度传感器 Flex2100 数据模型
    /// </summary>
    public class Flex2100DataModel
    {
        /// <summary>
        /// This is a const, so its 2100 is copied into each caller at compile time. The readonly
        /// fields below are read at run time instead.
        /// </summary>
        public const UInt16 MODULEINFO_PRODUCT_NUMBER = 2100;
        public static readonly UInt16 MODULEINFO_PRODUCT_SERIES = 0x0301;

        public static readonly UInt16 MODULEINFO_VERSION_HARDWARE = 0x01;
        public static readonly UInt16 MODULEINFO_VERSION_SOFTWARE = 0x00;

        /// <summary>
        /// Index in this list equals the code: 9600bps sits at index 3 with value 3. An index can
        /// stand for the code only while entries keep this order.
        /// </summary>
        public static ArrayList commBaudrate = new ArrayList();
        public static readonly UInt16 SERCOMM_BAUDRATE_1200 = 0;
        public static readonly UInt16 SERCOMM_BAUDRATE_2400 = 1;
        public static readonly UInt16 SERCOMM_BAUDRATE_4800 = 2;
        public static readonly UInt16 SERCOMM_BAUDRATE_9600 = 3;
        public static readonly UInt16 SERCOMM_BAUDRATE_19200 = 4;
        public static readonly UInt16 SERCOMM_BAUDRATE_38400 = 5;
        public static readonly UInt16 SERCOMM_BAUDRATE_57600 = 6;
        public static readonly UInt16 SERCOMM_BAUDRATE_115200 = 7;

        /// <summary>
        /// Five protocol codes exist, but the static constructor adds only the Modbus-RTU entry, so
        /// this list has one item.
        /// </summary>
        public static ArrayList commProtocol = new ArrayList();
        public static readonly UInt16 SERCOMM_PROTOCOL_MODRTU = 0;
        public static readonly UInt16 SERCOMM_PROTOCOL_MODASC = 1;
        public static readonly UInt16 SERCOMM_PROTOCOL_ADAM = 2;
        public static readonly UInt16 SERCOMM_PROTOCOL_ADAMCHECKSUM = 3;
        public static readonly UInt16 SERCOMM_PROTOCOL_UDF_ZENRANO = 4;

        public static ArrayList commParity = new ArrayList();
        public static readonly UInt16 SERCOMM_PARITY_NONE = 0;
        public static readonly UInt16 SERCOMM_PARITY_EVEN = 1;
        public static readonly UInt16 SERCOMM_PARITY_ODD = 2;

        /// <summary>
        /// Only the 8-bit entry is added. It sits at index 0 but carries code 1, so here index and
        /// code differ.
        /// </summary>
        public static ArrayList commDatabits = new ArrayList();
        public static readonly UInt16 SERCOMM_DATABITS_7 = 0;
        public static readonly UInt16 SERCOMM_DATABITS_8 = 1;

        public static ArrayList commStopbits = new ArrayList();
        public static readonly UInt16 SERCOMM_STOPBITS_1 = 0;
        public static readonly UInt16 SERCOMM_STOPBITS_2 = 1;

        //光照强度下限设置
        public static int CONST_LUXAMP_0 = 0;        // 0.1Lux
        public static int CONST_LUXAMP_1 = 1;        // 1Lux
        public static int CONST_LUXAMP_2 = 2;        // 10Lux

        /// <summary>
        /// Sensor-type codes. The labels added later give the BH type a 0-10 KLux span and the MAX
        /// type a 0-20 KLux span.
        /// </summary>
        public static ArrayList sensorType = new ArrayList();
        public static int CONST_SENSORTYPE_BH1750FVI = 0;
        public static int CONST_SENSORTYPE_MAX44009 = 1;

        /// <summary>
        /// Output-type codes 0 to 4, added to outputType in code order so index matches code.
        /// </summary>
        public static ArrayList outputType = new ArrayList();
        public static int CONST_OUTPUTTYPE_U = 0;
        public static int CONST_OUTPUTTYPE_U_RS485 = 1;
        public static int CONST_OUTPUTTYPE_I = 2;
        public static int CONST_OUTPUTTYPE_I_RS485 = 3;
        public static int CONST_OUTPUTTYPE_RS485 = 4;

        /// <summary>
        /// Filled from the CONST_SENSORRANGE codes below, not from the three CONST_MOISUPPERRANGE
        /// codes next to it.
        /// </summary>
        public static ArrayList msUpperRange = new ArrayList();
        public static int CONST_MOISUPPERRANGE_30 = 0;
        public static int CONST_MOISUPPERRANGE_50 = 1;
        public static int CONST_MOISUPPERRANGE_100 = 2;

        /// <summary>
        /// Range codes 0 to 7 follow the order in which entries are added to msUpperRange, not
        /// their size in Lux. For example, 100000 Lux is code 4 and 50000 Lux is code 6, so sorting
        /// the list by size would break the index-to-code match.
        /// </summary>
        public static int CONST_SENSORRANGE_2000 = 0;       // 2000 Lux
        public static int CONST_SENSORRANGE_5000 = 1;       // 5000 Lux
        public static int CONST_SENSORRANGE_10000 = 2;      // 10000 Lux

        public static int CONST_SENSORRANGE_20000 = 3;      // 20000 Lux
        public static int CONST_SENSORRANGE_100000 = 4;     // 100000 Lux
        public static int CONST_SENSORRANGE_200000 = 5;     // 200000 Lux

        /// <summary>
        /// Codes 6 and 7 are marked as MAX44009 ranges, yet msUpperRange lists them beside the
        /// others with no link to the sensor type.
        /// </summary>
        public static int CONST_SENSORRANGE_50000 = 6;      // MAX44009: 50000 Lux
        public static int CONST_SENSORRANGE_60000 = 7;      // MAX44009: 60000 Lux

        /// <summary>
        /// Resolution choices. Codes 0, 1 and 2 step by a factor of ten, from 0.1 to 10 Lux.
        /// </summary>
        public static ArrayList luxAmp = new ArrayList();


        /// <summary>
        /// Cmd=0x15，设置调试权限密码1
        /// </summary>
        public static UInt16 DEBUGENABLE_PASSWORD1 = 1949;

        /// <summary>
        /// Cmd=0x15，设置调试权限密码2
        /// </summary>
        public static UInt16 DEBUGENABLE_PASSWORD2 = 1953;

        /// <summary>
        /// 出厂校准参数：光照强度校准时，用户设置校准值偏小时，为RAWADLO的参考值
        /// 未校准时，为MBR_D_SYSTEMOFFSET的值（一般为2300）
        /// </summary>
        public static UInt16 FACTORY_AD_AIR_LOW = 2300;

        /// <summary>
        /// 出厂校准参数：光照强度校准时，用户设置校准值偏大时，为RAWADHI的的参考值
        /// 未校准时，为MBR_D_SYSTEMOFFSET的值（一般为1300）
        /// </summary>
        public static UInt16 FACTORY_AD_WATER_LOW = 1300;

        /// <summary>
        /// 出厂校准参数：光照强度校准时，用户设置的校准值偏小时，为RAWADHI的参考值
        /// 未校准时，为MBR_D_SYSTEMOFFSET的值（一般为2500）
        /// </summary>
        public static UInt16 FACTORY_AD_AIR_HIGH = 2500;

        /// <summary>
        /// 出厂校准参数：光照强度校准时，用户设置的校准值偏大时，为RAWADLO+200 或
        /// RAWADLO*2，取较大值的参考值。
        /// 未校准时，为MBR_D_SYSTEMOFFSET 的值+200（一般为 1500）
        /// </summary>
        public static UInt16 FACTORY_AD_WATER_HIGH = 1500;

        /// <summary>
        /// DAC输出的ADC值：
        /// 0x00为正常工作模式  
        /// 0x01为输出最小值模式
        /// 0x02为输出最大值模式
        /// </summary>
        public static UInt16 CONST_DACMODE_NORMAL = 0x00;
        /// <summary>
        /// Codes written to MBR_DACMODE: 0 keeps normal output, while 1 and 2 force the DAC to its
        /// minimum or maximum.
        /// </summary>
        public static UInt16 CONST_DACMODE_MIN = 0x01;
        public static UInt16 CONST_DACMODE_MAX = 0x02;

        /// <summary>
        /// 测量值寄存器:4
        /// </summary>
        public static UInt16 REG_MEAS_NUM = 4;

        /// <summary>
        /// 光照强度 高
        /// </summary>
        public static UInt16 REG_MEAS_LUXHI = 0;

        /// <summary>
        /// 光照强度 低
        /// </summary>
        public static UInt16 REG_MEAS_LUXLO = 1;

        /// <summary>
        /// 测量结果 状态位
        /// b15～b8：预留
        /// bit7：状态位 1：成功；0：失败
        /// bit6～bit0：预留
        /// </summary>
        public static UInt16 REG_MEAS_LUXSTATUS = 2;

        /// <summary>
        /// 光照强度 精度
        /// </summary>
        public static UInt16 REG_MEAS_LUXAMP = 3;

        /// <summary>
        /// 用户可写入的ModbusRegister
        /// </summary>
        // 光照强度范围选择
        public static UInt16 MBR_SOILTYPE = 32;
        // 用户校准参数:8
        public static UInt16 MBR_USART_NUM = 8;
        /// <summary>
        /// The USART block is eight consecutive registers, 512 to 519, matching MBR_USART_NUM. A
        /// read of 8 registers starting at 512 returns them in this order.
        /// </summary>
        public static UInt16 MBR_USART_ADDRESS = 512;               // Modbus通信从机端设备地址
        /// <summary>
        /// Holds a SERCOMM_BAUDRATE code, not the speed itself: 3 means 9600bps.
        /// </summary>
        public static UInt16 MBR_USART_BAUDRATE = 513;				// Modbus通信速度
        public static UInt16 MBR_USART_PROTOCOL = 514;              // Modbus通信协议
        public static UInt16 MBR_USART_PARITY = 515;                // Modbus通信校验
        public static UInt16 MBR_USART_DATABITS = 516;              // Modbus通信数据位
        public static UInt16 MBR_USART_STOPBITS = 517;              // Modbus通信停止位
        public static UInt16 MBR_USART_RESPONSEDELAY = 518;         // Modbus通信应答延时
        /// <summary>
        /// The unit is 0.1 s, so writing 50 sets a 5-second period.
        /// </summary>
        public static UInt16 MBR_USART_ACTIVEOUTPUTINTERVAL = 519;	// Modbus通信主动发送周期,单位0.1S

        // 设备名称版本号:4
        public static UInt16 MBR_DEVICE_NAMEVERSION_NUM = 4;
        /// <summary>
        /// Each register holds two ASCII characters, so the four-character name spans 528 and 529.
        /// </summary>
        public static UInt16 MBR_DEVICE_MODULENAME1 = 528;          // 设备名称字符串前2个ASCII字符
        public static UInt16 MBR_DEVICE_MODULENAME2 = 529;          // 设备名称字符串后2个ASCII字符
        public static UInt16 MBR_DEVICE_VERSION1 = 530;             // 设备出厂时设置，当模块有功能变动时增加
        public static UInt16 MBR_DEVICE_VERSION2 = 531;				// 设备出厂时设置，当模块运行出现问题时增加

        /// <summary>
        /// This block has a single register, at 61184 (0xEF00).
        /// </summary>
        public static UInt16 MBR_ADDTCFG_NUM = 1;
        public static UInt16 MBR_USART_SWITCHADDRESS = 61184;		// Modbus通信开关从机端设备地址

        // 出厂信息寄存器:4
        public static UInt16 MBR_D_MODINFO_NUM = 4;
        /// <summary>
        /// The factory-info block spans 61440 to 61443 (0xF000 to 0xF003), the four registers that
        /// MBR_D_MODINFO_NUM counts.
        /// </summary>
        public static UInt16 MBR_D_MODINFO_YYYY = 61440;            // 出厂日期设置（年）
        /// <summary>
        /// Packed as (month &lt;&lt; 8) | day in one 16-bit register.
        /// </summary>
        public static UInt16 MBR_D_MODINFO_MMDD = 61441;            // 出厂日期设置（月日），高字节为月，低字节为日，如：mm=0x07,dd=0x19
        public static UInt16 MBR_D_MODINFO_HHMM = 61442;            // 出厂日期设置（小时、分钟），高字节为小时，低字节为分钟，如：hh=0x10,mm=0x01
        public static UInt16 MBR_D_MODINFO_PRODUCTID = 61443;       // 设备型号
        /// <summary>
        /// Addresses 61456, 61457 and 61458 are also used by MBR_SENSORDEF_SENSORTYPE,
        /// MBR_SENSORDEF_OUTPUTTYPE and MBR_SENSORDEF_MSUPPERRANGE. Both sets of names therefore
        /// reach the same three registers.
        /// </summary>
        public static UInt16 MBR_D_MEASUREMODE = 61456;             // 设置传感器数据采集模式
        public static UInt16 MBR_D_RESTART = 61457;                 // 软件重启模块
        /// <summary>
        /// The FACTORY_AD_* defaults above give the values this register usually holds before
        /// calibration.
        /// </summary>
        public static UInt16 MBR_D_SYSTEMOFFSET = 61458;            // 模块内部电源的电压值，用于校准指定空气/清水电压的ADC数据，不同的硬件版本初始值不同

        //密码设置寄存器:2
        public static UInt16 MBR_D_DEBUGENABLE_PASSWORD_NUM = 2;
        //设置权限密码1
        public static UInt16 MBR_D_DEBUGENABLE_PASSWORD1 = 61445;
        //设置权限密码2
        public static UInt16 MBR_D_DEBUGENABLE_PASSWORD2 = 61446;

        //传感器配置寄存器：3
        public static UInt16 MBR_SENSORDEF_NUM = 3;
        //传感器类型
        public static UInt16 MBR_SENSORDEF_SENSORTYPE = 61456;
        //输出信号类型
        public static UInt16 MBR_SENSORDEF_OUTPUTTYPE = 61457;
        //光照强度量程
        public static UInt16 MBR_SENSORDEF_MSUPPERRANGE = 61458;

        //出厂校准参数寄存器：2
        public static UInt16 MBR_FACTORYMEAS_NUM = 2;
        //光照强度校准时，用户设置校准值偏大时，为RAWADLO+200 或RAWADLO*2，取较大值的参考值。未校准时，为MBR_D_SYSTEMOFFSET 的值+200（一般为 1500）
        public static UInt16 MBR_FACTORYMEAS_MSFACTORYRAWADHI = 61472;
        //光照强度校准时，用户设置校准值偏小时，为RAWADLO的参考值 未校准时，为MBR_D_SYSTEMOFFSET的值（一般为2300）
        public static UInt16 MBR_FACTORYMEAS_MSFACTORYRAWADLO = 61473;

        /*
         * 工程校准寄存器:8
         */
        public static UInt16 REG_ENGCALIB_NUM = 8;
        /// <summary>
        /// Each value takes two registers, so addresses step by 2. The four values fill the eight
        /// registers 61696 to 61703 (0xF100 to 0xF107) counted by REG_ENGCALIB_NUM.
        /// </summary>
        public static UInt16 REG_ENGCALIB_ACTUALVALUELO = 61696;		// 实际读数1
        public static UInt16 REG_ENGCALIB_EXPECTEDVALUELO = 61698;	// 参照读数1
        public static UInt16 REG_ENGCALIB_ACTUALVALUEHI = 61700;		// 实际读数2
        public static UInt16 REG_ENGCALIB_EXPECTEDVALUEHI = 61702;	// 参照读数2

        //DAC模式写入寄存器：1
        public static UInt16 MBR_DACMODE_NUM = 1;
        //DAC超量程输出配置寄存器地址
        public static UInt16 MBR_DACMODE = 61487;

        //DAC输出校准寄存器：8
        public static UInt16 MBR_DACCALIBIDX_NUM = 8;
        /// <summary>
        /// Eight consecutive registers, 61488 to 61495 (0xF030 to 0xF037), directly after
        /// MBR_DACMODE at 61487. They hold true and measured pairs for the low and high ends of
        /// voltage output, then the same four for current.
        /// </summary>
        public static UInt16 MBR_DACCALIBIDX_VLOT = 61488;			// volLowTrue
        public static UInt16 MBR_DACCALIBIDX_VHIT = 61489;			// volHighTrue
        public static UInt16 MBR_DACCALIBIDX_VLOM = 61490;			// volLowMeas
        public static UInt16 MBR_DACCALIBIDX_VHIM = 61491;			// volHighMeas
        public static UInt16 MBR_DACCALIBIDX_ILOT = 61492;			// curLowTrue
        public static UInt16 MBR_DACCALIBIDX_IHIT = 61493;			// curHighTrue
        public static UInt16 MBR_DACCALIBIDX_ILOM = 61494;			// curLowMeas
        public static UInt16 MBR_DACCALIBIDX_IHIM = 61495;			// curHighMeas

        /// <summary>
        /// Static field initializers run first, so every list exists and every code is set before
        /// these Adds. The body runs once per application domain. Each entry copies the code's
        /// value at that moment, so later changes to the non-readonly CONST_ fields do not reach
        /// the lists.
        /// </summary>
        static Flex2100DataModel()
        {
            // 波特率
            commBaudrate.Add(new DataItem { name = "1200bps", value = SERCOMM_BAUDRATE_1200 });
            commBaudrate.Add(new DataItem { name = "2400bps", value = SERCOMM_BAUDRATE_2400 });
            commBaudrate.Add(new DataItem { name = "4800bps", value = SERCOMM_BAUDRATE_4800 });
            commBaudrate.Add(new DataItem { name = "9600bps", value = SERCOMM_BAUDRATE_9600 });
            commBaudrate.Add(new DataItem { name = "19200bps", value = SERCOMM_BAUDRATE_19200 });
            commBaudrate.Add(new DataItem { name = "38400bps", value = SERCOMM_BAUDRATE_38400 });
            commBaudrate.Add(new DataItem { name = "57600bps", value = SERCOMM_BAUDRATE_57600 });
            commBaudrate.Add(new DataItem { name = "115200bps", value = SERCOMM_BAUDRATE_115200 });

            // 通信协议
            commProtocol.Add(new DataItem { name = "Modbus-RTU", value = SERCOMM_PROTOCOL_MODRTU });

            // 校验
            commParity.Add(new DataItem { name = "无校验", value = SERCOMM_PARITY_NONE });
            // Parity entries go in code order 0, 1, 2, so index equals code.
            commParity.Add(new DataItem { name = "偶校验", value = SERCOMM_PARITY_EVEN });
            commParity.Add(new DataItem { name = "奇校验", value = SERCOMM_PARITY_ODD });

            // 数据位
            commDatabits.Add(new DataItem { name = "8位", value = SERCOMM_DATABITS_8 });

            // 停止位
            commStopbits.Add(new DataItem { name = "1位", value = SERCOMM_STOPBITS_1 });
            // Stop-bit entries at index 0 and 1 carry codes 0 and 1.
            commStopbits.Add(new DataItem { name = "2位", value = SERCOMM_STOPBITS_2 });

            // 传感器类型
            sensorType.Add(new DataItem { name = "BH(0-10KLux)", value = CONST_SENSORTYPE_BH1750FVI });
            sensorType.Add(new DataItem { name = "MAX(0-20KLux)", value = CONST_SENSORTYPE_MAX44009 });

            // 输出信号类型
            outputType.Add(new DataItem { name = "电压", value = CONST_OUTPUTTYPE_U });
            outputType.Add(new DataItem { name = "电压+RS485", value = CONST_OUTPUTTYPE_U_RS485 });
            outputType.Add(new DataItem { name = "电流", value = CONST_OUTPUTTYPE_I });
            outputType.Add(new DataItem { name = "电流+RS485", value = CONST_OUTPUTTYPE_I_RS485 });
            // RS485-only is code 4 and goes in as the last entry.
            outputType.Add(new DataItem { name = "RS485", value = CONST_OUTPUTTYPE_RS485 });

            // 光照强度量程
            msUpperRange.Add(new DataItem { name = "2000 Lux", value = CONST_SENSORRANGE_2000 });
            msUpperRange.Add(new DataItem { name = "5000 Lux", value = CONST_SENSORRANGE_5000 });
            msUpperRange.Add(new DataItem { name = "10000 Lux", value = CONST_SENSORRANGE_10000 });
            msUpperRange.Add(new DataItem { name = "20000 Lux", value = CONST_SENSORRANGE_20000 });
            msUpperRange.Add(new DataItem { name = "100000 Lux", value = CONST_SENSORRANGE_100000 });
            msUpperRange.Add(new DataItem { name = "200000 Lux", value = CONST_SENSORRANGE_200000 });
            msUpperRange.Add(new DataItem { name = "50000 Lux", value = CONST_SENSORRANGE_50000 });
            // Added last because its code is 7, even though the 100000 and 200000 Lux entries come
            // earlier in the list.
            msUpperRange.Add(new DataItem { name = "60000 Lux", value = CONST_SENSORRANGE_60000 });

            // 光照强度精度
            luxAmp.Add(new DataItem { name = "0.1 Lux", value = CONST_LUXAMP_0 });
            luxAmp.Add(new DataItem { name = "1 Lux", value = CONST_LUXAMP_1 });
            // Index 2 and code 2 both mean 10 Lux.
            luxAmp.Add(new DataItem { name = "10 Lux", value = CONST_LUXAMP_2 });
        }
    }
}
