/*
 * Holds the fixed settings for a PH10 device: Modbus register addresses, option codes for serial
 * and sensor settings, factory raw-reading windows for the pH4, pH7 and pH10 points, and debug
 * values. Every member is static. The static constructor fills each option list with DataItem
 * entries. Each entry pairs a display label with one of the SERCOMM_ or CONST_ codes declared next
 * to that list. Nothing in the class reads from or writes to a device; it only supplies the
 * addresses and codes.
 */
using System;
using System.Collections;
using Com.DrasaRen.MSOneSet.Common;

namespace Com.DrasaRen.MSOneSet.GUI.PH10
{
    /// <summary>
    /// Has no instance state, so all access goes through the type name, and the first such access
    /// triggers the static constructor that fills the option lists.
    /// </summary>
    public class PH10DataModel
    {
        /// <summary>
        /// A const is copied into calling assemblies when they are compiled. The static readonly
        /// fields below are read at run time, so changing them takes effect without rebuilding
        /// callers.
        /// </summary>
        public const UInt16 MODULEINFO_PRODUCT_NUMBER               = (UInt16)10;
        public static readonly UInt16 MODULEINFO_PRODUCT_SERIES     = (UInt16)848;
        public static readonly UInt16 MODULEINFO_VERSION_HARDWARE   = (UInt16)1;
        public static readonly UInt16 MODULEINFO_VERSION_SOFTWARE   = (UInt16)0;


        /*================================
        系统配置相关常量定义
        ================================*/
        public static ArrayList commBaudrate    = new ArrayList();      //串行 波特率选项
        /// <summary>
        /// These are option codes sent in place of the bit rate itself. For example, 9600 bps is
        /// code 3, and 115200 bps is code 7.
        /// </summary>
        public static readonly UInt16 SERCOMM_BAUDRATE_1200     = (UInt16)(0);
        public static readonly UInt16 SERCOMM_BAUDRATE_2400     = (UInt16)(1);
        public static readonly UInt16 SERCOMM_BAUDRATE_4800     = (UInt16)(2);
        public static readonly UInt16 SERCOMM_BAUDRATE_9600     = (UInt16)(3);
        public static readonly UInt16 SERCOMM_BAUDRATE_19200    = (UInt16)(4);
        public static readonly UInt16 SERCOMM_BAUDRATE_38400    = (UInt16)(5);
        public static readonly UInt16 SERCOMM_BAUDRATE_57600    = (UInt16)(6);
        public static readonly UInt16 SERCOMM_BAUDRATE_115200   = (UInt16)(7);

        /// <summary>
        /// The protocol codes run from 0 to 4. The list built below holds only the entry for code
        /// 0.
        /// </summary>
        public static ArrayList commProtocol    = new ArrayList();      //串行 协议类型选项
        public static readonly UInt16 SERCOMM_PROTOCOL_MODRTU           = (UInt16)(0);
        public static readonly UInt16 SERCOMM_PROTOCOL_MODASC           = (UInt16)(1);
        public static readonly UInt16 SERCOMM_PROTOCOL_ADAM             = (UInt16)(2);
        public static readonly UInt16 SERCOMM_PROTOCOL_ADAMCHECKSUM     = (UInt16)(3);
        public static readonly UInt16 SERCOMM_PROTOCOL_UDF_ZENRANO = (UInt16)(4);

        public static ArrayList commParity      = new ArrayList();      //串行 校验方式选项
        public static readonly UInt16 SERCOMM_PARITY_NONE       = (UInt16)(0);
        public static readonly UInt16 SERCOMM_PARITY_EVEN       = (UInt16)(1);
        public static readonly UInt16 SERCOMM_PARITY_ODD        = (UInt16)(2);

        public static ArrayList commDatabits    = new ArrayList();      //串行 数据位选项
        public static readonly UInt16 SERCOMM_DATABITS_7        = (UInt16)(0);
        public static readonly UInt16 SERCOMM_DATABITS_8        = (UInt16)(1);

        public static ArrayList commStopbits    = new ArrayList();      //串行 停止位选项
        public static readonly UInt16 SERCOMM_STOPBITS_1        = (UInt16)(0);
        public static readonly UInt16 SERCOMM_STOPBITS_2        = (UInt16)(1);

        /// <summary>
        /// Zero means compensation is on and one means off, the reverse of a usual boolean. Any
        /// code that tests this value must compare against these constants rather than treat it as
        /// true or false.
        /// </summary>
        public static int CONST_TEMPCOMPENSATEEN_ENABLE = 0;
        public static int CONST_TEMPCOMPENSATEEN_DISABLE = 1;
        public static ArrayList tempCompensateEnable = new ArrayList();

        public static int CONST_SENSORTYPE_PH = 0;
        public static ArrayList sensorType = new ArrayList();

        /// <summary>
        /// The codes run from 0 to 4 in the order the output entries are added below, so each code
        /// equals its position in outputType.
        /// </summary>
        public static int CONST_OUTPUTTYPE_U = 0;
        public static int CONST_OUTPUTTYPE_U_RS485 = 1;
        public static int CONST_OUTPUTTYPE_I = 2;
        public static int CONST_OUTPUTTYPE_I_RS485 = 3;
        public static int CONST_OUTPUTTYPE_RS485 = 4;
        public static ArrayList outputType = new ArrayList();

        public static int CONST_PHRANGE_0_14PH = 0;
        public static ArrayList msUpperRange = new ArrayList();

        
        /// <summary>
        /// Two values that pair with the two registers MBR_D_DEBUGENABLE_PASSWORD1 and 2, whose
        /// block count MBR_D_DEBUGENABLE_PASSWORD_NUM is also 2.
        /// </summary>
        public static UInt16 DEBUGENABLE_PASSWORD1 = 0x79D;
        public static UInt16 DEBUGENABLE_PASSWORD2 = 0x7A1;


        //PH10 厂家原始软件，填充出厂缺省的ad值数据
        public static Int16 FACTORY_AD_PH4_LOW = -230;
        /// <summary>
        /// Each calibration point has a window 20 counts wide: pH4 from -230 to -210, pH7 from -10
        /// to 10, and pH10 from 210 to 230. The window centres are -220, 0 and 220, so they sit 220
        /// counts apart and are symmetric about pH7.
        /// </summary>
        public static Int16 FACTORY_AD_PH4_HIGH = -210;
        public static Int16 FACTORY_AD_PH7_LOW = -10;
        public static Int16 FACTORY_AD_PH7_HIGH = 10;
        public static Int16 FACTORY_AD_PH10_LOW = 210;
        public static Int16 FACTORY_AD_PH10_HIGH = 230;


        /*================================
        模拟量输出模块DAC相关常量定义
        ================================*/
        public static UInt16 CONST_DACMODE_NORMAL = 0; //正常模式
        /// <summary>
        /// These mode values are the codes for the MBR_DACMODE register declared further down.
        /// </summary>
        public static UInt16 CONST_DACMODE_MIN = 1; //最小模式
        public static UInt16 CONST_DACMODE_MAX = 2; //最大模式

        /// <summary>
        /// The count 3 matches the three measured-value addresses MBR_MEASVALUE_CHN0 to CHN2, which
        /// are 0, 1 and 2.
        /// </summary>
        public static UInt16 CHANNEL_TOTALNUM_SNRINPUT = 3;


        /*================================
        Modbus h寄存器地址定义
        ================================*/
        public static UInt16 MBR_MEASVALUE_CHN0 = (UInt16)(0x0+0);  //主测量传感器输入，比如PH输入 测量值
        public static UInt16 MBR_MEASVALUE_CHN1 = (UInt16)(0x0+1);  //温度补偿 测量值
        public static UInt16 MBR_MEASVALUE_CHN2 = (UInt16)(0x0+2);  //预留传感器2 测量值


        /*================================
        Modbus hr 一般配置寄存器  起始地址
        ================================*/
        public static UInt16 REG_SNRUSRCFG_NUM                  = (UInt16)1;
        /// <summary>
        /// REG_SNRUSRCFG_NUM is 1, so a block starting at 0x20 covers only this register.
        /// </summary>
        public static UInt16 REG_SNRUSRCFG_TEMPCOMPENSATEENABLE = (UInt16)(0x20+0);


        /*================================
        Modbus hr PH10 校准配置寄存器  起始地址
        ================================*/
        public static UInt16 REG_PHCALIB_NUM  = (UInt16)3;
        /// <summary>
        /// The three calibration registers are 0x30, 0x31 and 0x32, and REG_PHCALIB_NUM of 3 spans
        /// exactly them. Inserting another point means raising that count too.
        /// </summary>
        public static UInt16 REG_PHCALIB_401  = (UInt16)(0x30+0);
        public static UInt16 REG_PHCALIB_700  = (UInt16)(0x30+1);
        public static UInt16 REG_PHCALIB_1001 = (UInt16)(0x30+2);


        /*================================
        Modbus hr 端口配置寄存器  起始地址
        ================================*/
        public static UInt16 MBR_USART_NUM              = (UInt16)8;
        /// <summary>
        /// The port block runs from 0x200 to 0x207, which is eight registers, matching
        /// MBR_USART_NUM.
        /// </summary>
        public static UInt16 MBR_USART_ADDRESS          = (UInt16)(0x200+0);
        public static UInt16 MBR_USART_BAUDRATE         = (UInt16)(0x200+1);
        public static UInt16 MBR_USART_PROTOCOL         = (UInt16)(0x200+2);
        public static UInt16 MBR_USART_PARITY           = (UInt16)(0x200+3);
        public static UInt16 MBR_USART_DATABITS         = (UInt16)(0x200+4);
        public static UInt16 MBR_USART_STOPBITS         = (UInt16)(0x200+5);
        public static UInt16 MBR_USART_RESPONSEDELAY    = (UInt16)(0x200+6);
        public static UInt16 MBR_USART_ACTIVEOUTPUTINTERVAL = (UInt16)(0x200+7);


        /*================================
        Modbus 厂家信息
        ================================*/
        public static UInt16 MBR_DEVICE_NAMEVERSION_NUM = (UInt16)4;
        /// <summary>
        /// The name and version registers start at 0x210 and run to 0x213, which is four registers
        /// for MBR_DEVICE_NAMEVERSION_NUM. The 0x10 step keeps them clear of the eight port
        /// registers.
        /// </summary>
        public static UInt16 MBR_DEVICE_MODULENAME1     = (UInt16)(0x200+0x10+0);
        public static UInt16 MBR_DEVICE_MODULENAME2     = (UInt16)(0x200+0x10+1);
        public static UInt16 MBR_DEVICE_VERSION1        = (UInt16)(0x200+0x10+2);
        public static UInt16 MBR_DEVICE_VERSION2        = (UInt16)(0x200+0x10+3);


        /*================================
        Modbus 电流输出模块配置寄存器  起始地址
        ================================*/
        public static UInt16 MBR_ADDTCFG_NUM            = (UInt16)1;


        /*================================
        Modbus 通讯端口（状态，控制）  起始地址
        ================================*/
        public static UInt16 MBR_USART_SWITCHADDRESS        = (UInt16)(0xEF00);


        /*================================
        Modbus dr D0（仅预留）寄存器地址定义
        ================================*/
        public static UInt16 MBR_D_MODINFO_NUM          = (UInt16)4;
        /// <summary>
        /// These are 0xF000 to 0xF003, four registers matching MBR_D_MODINFO_NUM.
        /// </summary>
        public static UInt16 MBR_D_MODINFO_YYYY         = (UInt16)(0xF000+0);
        public static UInt16 MBR_D_MODINFO_MMDD         = (UInt16)(0xF000+1);
        public static UInt16 MBR_D_MODINFO_HHMM         = (UInt16)(0xF000+2);
        public static UInt16 MBR_D_MODINFO_PRODUCTID    = (UInt16)(0xF000+3);


        /*================================
        Modbus dr D1（仅预留）寄存器地址定义
        ================================*/
        public static UInt16 MBR_D_MEASUREMODE          = (UInt16)(0xF000+0x10+0);
        public static UInt16 MBR_D_RESTART              = (UInt16)(0xF000+0x10+1);
        public static UInt16 MBR_D_SYSTEMOFFSET         = (UInt16)(0xF000+0x10+2);


        /*================================
        Modbus dr 调试使能密码 寄存器地址定义
        ================================*/
        public static UInt16 MBR_D_DEBUGENABLE_PASSWORD_NUM  = (UInt16)2;
        /// <summary>
        /// These resolve to 0xF005 and 0xF006, after the module-info block ends at 0xF003.
        /// </summary>
        public static UInt16 MBR_D_DEBUGENABLE_PASSWORD1  = (UInt16)(0xF000+5);
        public static UInt16 MBR_D_DEBUGENABLE_PASSWORD2  = (UInt16)(0xF000+6);


        /*================================
        PH10 传感器定义 配置寄存器  起始地址
        ================================*/
        public static UInt16 MBR_SENSORDEF_NUM                  = (UInt16)3;
        /// <summary>
        /// These resolve to 0xF010, 0xF011 and 0xF012. Those are the same numbers as
        /// MBR_D_MEASUREMODE, MBR_D_RESTART and MBR_D_SYSTEMOFFSET above, so a read or write at one
        /// of these addresses hits the same register under either name.
        /// </summary>
        public static UInt16 MBR_SENSORDEF_SENSORTYPE           = (UInt16)(0xF000+0x10+0);
        public static UInt16 MBR_SENSORDEF_OUTPUTTYPE           = (UInt16)(0xF000+0x10+1);
        public static UInt16 MBR_SENSORDEF_MSUPPERRANGE           = (UInt16)(0xF000+0x10+2);


        /*================================
        PH10 厂家原始PH ad值 配置寄存器
        ================================*/
        public static UInt16 MBR_FACTORYMEAS_NUM  = (UInt16)1;
        /// <summary>
        /// This resolves to 0xF020, the start of the 0xF000+0x20 area that the DAC registers below
        /// also use.
        /// </summary>
        public static UInt16 MBR_FACTORYMEAS_MSFACTORYRAWAD  = (UInt16)(0xF000+0x20+0);


        /*================================
        模拟量输出模块DAC相关寄存器地址定义
        ================================*/
        public static UInt16 MBR_DACMODE_NUM = (UInt16)1;
        /// <summary>
        /// 0xF000+0x20+0xF is 0xF02F, the address just before the DAC calibration block.
        /// </summary>
        public static UInt16 MBR_DACMODE                    = (UInt16)(0xF000+0x020+0xF); //偏移(offset) 15

        public static UInt16 MBR_DACCALIBIDX_NUM = (UInt16)8;
        /// <summary>
        /// The eight calibration registers run from 0xF030 to 0xF037. The four voltage limits come
        /// first and the four current limits follow, and MBR_DACCALIBIDX_NUM of 8 spans all of
        /// them.
        /// </summary>
        public static UInt16 MBR_DACCALIBIDX_VLOT				= (UInt16)(0xF000+0x020+0x10+0);            //V 最小输出百分下限(T)
        public static UInt16 MBR_DACCALIBIDX_VHIT				= (UInt16)(0xF000+0x020+0x10+1);            //V 最小输出百分上限(T)
        public static UInt16 MBR_DACCALIBIDX_VLOM				= (UInt16)(0xF000+0x020+0x10+2);            //V 最大输出百分下限(T)
        public static UInt16 MBR_DACCALIBIDX_VHIM				= (UInt16)(0xF000+0x020+0x10+3);            //V 最大输出百分上限(T)
        public static UInt16 MBR_DACCALIBIDX_ILOT				= (UInt16)(0xF000+0x020+0x10+4);            //I 最小输出百分下限(T)
        public static UInt16 MBR_DACCALIBIDX_IHIT				= (UInt16)(0xF000+0x020+0x10+5);            //I 最小输出百分上限(T)
        public static UInt16 MBR_DACCALIBIDX_ILOM				= (UInt16)(0xF000+0x020+0x10+6);            //I 最大输出百分下限(T)
        public static UInt16 MBR_DACCALIBIDX_IHIM				= (UInt16)(0xF000+0x020+0x10+7);            //I 最大输出百分上限(T)


        /// <summary>
        /// The runtime calls this once, before any static member is first used. The field
        /// initializers run first, so every ArrayList already exists when the Add calls below run.
        /// Entries are added in ascending code order, so in most lists an entry's position equals
        /// its value; the data-bits list is the one place where they differ.
        /// </summary>
        static PH10DataModel()
        {
            Common.DataItem di_bd;

            di_bd= new Common.DataItem();
            // The name is the label shown for the option, and the value is the code. For example,
            // the 9600bps entry below holds code 3, not 9600.
            di_bd.name = ("1200bps");
            di_bd.value = (SERCOMM_BAUDRATE_1200);
            commBaudrate.Add(di_bd);

            di_bd = new Common.DataItem();
            di_bd.name = ("2400bps");
            di_bd.value = (SERCOMM_BAUDRATE_2400);
            commBaudrate.Add(di_bd);

            di_bd = new Common.DataItem();
            di_bd.name = ("4800bps");
            di_bd.value = (SERCOMM_BAUDRATE_4800);
            commBaudrate.Add(di_bd);

            di_bd = new Common.DataItem();
            di_bd.name = ("9600bps");
            di_bd.value = (SERCOMM_BAUDRATE_9600);
            commBaudrate.Add(di_bd);

            di_bd = new Common.DataItem();
            di_bd.name = ("19200bps");
            di_bd.value = (SERCOMM_BAUDRATE_19200);
            commBaudrate.Add(di_bd);

            di_bd = new Common.DataItem();
            di_bd.name = ("38400bps");
            di_bd.value = (SERCOMM_BAUDRATE_38400);
            // The list ends with the 38400bps entry, code 5, so commBaudrate has six entries, at
            // positions 0 to 5.
            commBaudrate.Add(di_bd);



            Common.DataItem di_proto;

            di_proto = new Common.DataItem();
            di_proto.name = ("Modbus-RTU");
            di_proto.value = (SERCOMM_PROTOCOL_MODRTU);
            // commProtocol gets only this entry, so Modbus-RTU with code 0 is the only protocol
            // choice offered.
            commProtocol.Add(di_proto);


            Common.DataItem di_parity;

            di_parity = new Common.DataItem();
            di_parity.name = ("无校验");
            di_parity.value = (SERCOMM_PARITY_NONE);
            // The three parity entries are added as codes 0, 1 and 2, so each entry's position in
            // commParity equals its code.
            commParity.Add(di_parity);

            di_parity = new Common.DataItem();
            di_parity.name = ("偶校验");
            di_parity.value = (SERCOMM_PARITY_EVEN);
            commParity.Add(di_parity);

            di_parity = new Common.DataItem();
            di_parity.name = ("奇校验");
            di_parity.value = (SERCOMM_PARITY_ODD);
            commParity.Add(di_parity);


            //添加 8 位数据位。以前是由于 adam 协议进行的限制。
            //这里看来是 modbus 的bug, UART 有个状态寄存器 STA
            //发送器空中断 TXER  0: 数据发送完成 1:发送完成中断使能
            //在7位模式下，校验位如果需要写1 的话，里面会出现的7位有为0的，
            //这样导致了hart 转串口中断检测到了BREAK信号，暂时禁止掉此功能号，不允许用户使用。
            Common.DataItem di_dbits;

            di_dbits = new Common.DataItem();
            di_dbits.name = ("8位");
            // This is the only data-bits entry, and it sits at position 0 while holding code 1. A
            // caller must send the item's value, not its list position, or 7-bit code 0 would be
            // written.
            di_dbits.value = (SERCOMM_DATABITS_8);
            commDatabits.Add(di_dbits);


            Common.DataItem di_sbits;

            di_sbits = new Common.DataItem();
            di_sbits.name = ("1位");
            di_sbits.value = (SERCOMM_STOPBITS_1);
            // The stop-bit entries go in as codes 0 and 1, so each entry's position equals its
            // code.
            commStopbits.Add(di_sbits);

            di_sbits = new Common.DataItem();
            di_sbits.name = ("2位");
            di_sbits.value = (SERCOMM_STOPBITS_2);
            commStopbits.Add(di_sbits);


            Common.DataItem di_tempcompensateen;

            di_tempcompensateen = new Common.DataItem();
            di_tempcompensateen.name = ("打开");
            di_tempcompensateen.value = (CONST_TEMPCOMPENSATEEN_ENABLE);
            // The enable entry is added first with code 0 and the disable entry second with code
            // 1, so each position matches its code.
            tempCompensateEnable.Add(di_tempcompensateen);

            di_tempcompensateen = new Common.DataItem();
            di_tempcompensateen.name = ("关闭");
            di_tempcompensateen.value = (CONST_TEMPCOMPENSATEEN_DISABLE);
            tempCompensateEnable.Add(di_tempcompensateen);


            Common.DataItem di_sensortype;

            di_sensortype = new Common.DataItem();
            di_sensortype.name = ("土壤PH值+温度");
            di_sensortype.value = (CONST_SENSORTYPE_PH);
            // sensorType has this single entry, with code 0.
            sensorType.Add(di_sensortype);


            Common.DataItem di_outputtype;

            di_outputtype = new Common.DataItem();
            di_outputtype.name = ("电压");
            di_outputtype.value = (CONST_OUTPUTTYPE_U);
            // The five output entries are added in code order 0 to 4, so an entry's index in
            // outputType is also its code.
            outputType.Add(di_outputtype);

            di_outputtype = new Common.DataItem();
            di_outputtype.name = ("电压+RS485");
            di_outputtype.value = (CONST_OUTPUTTYPE_U_RS485);
            outputType.Add(di_outputtype);

            di_outputtype = new Common.DataItem();
            di_outputtype.name = ("电流");
            di_outputtype.value = (CONST_OUTPUTTYPE_I);
            outputType.Add(di_outputtype);

            di_outputtype = new Common.DataItem();
            di_outputtype.name = ("电流+RS485");
            di_outputtype.value = (CONST_OUTPUTTYPE_I_RS485);
            outputType.Add(di_outputtype);

            di_outputtype = new Common.DataItem();
            di_outputtype.name = ("RS485");
            di_outputtype.value = (CONST_OUTPUTTYPE_RS485);
            outputType.Add(di_outputtype);


            Common.DataItem di_phrange;

            di_phrange = new Common.DataItem();
            di_phrange.name = ("0-14PH");
            di_phrange.value = ( CONST_PHRANGE_0_14PH );
            // msUpperRange holds this one range entry, 0 to 14 pH, with code 0.
            msUpperRange.Add(di_phrange);

        }

    }
}
