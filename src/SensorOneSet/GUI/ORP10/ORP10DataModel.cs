/*
 * Holds the register map and option tables for the ORP10 module: Modbus input, holding, extended
 * and calibration register addresses, the codes those registers take, and factory calibration
 * limits. A static constructor fills the public ArrayLists with DataItem entries, each pairing a
 * display name with one of the numeric codes defined among the fields. The lists are built once,
 * when the class is first used, and the parity, data-bit and stop-bit names depend on the language
 * index read at that moment. In some lists an entry's position differs from its code, so callers
 * should use item.value rather than the index.
 */
using System.Collections;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.ORP10
{
    /// <summary>
    /// Every member is static, so one set of lists and addresses is shared across the program. The
    /// fields that are neither const nor readonly are plain public statics, so a write anywhere
    /// changes the value for every later reader.
    /// </summary>
    public class ORP10DataModel
    {

        // common data
        public static ArrayList commBaudrate = new ArrayList();
        /// <summary>
        /// Each list holds DataItem objects in the order the static constructor adds them. Position
        /// and code do not always agree: commDatabits has a single entry at index 0 whose value is
        /// SERCOMM_DATABITS_8 = 1.
        /// </summary>
        public static ArrayList commProtocol = new ArrayList();
        public static ArrayList commParity  = new ArrayList();
        public static ArrayList commDatabits = new ArrayList();
        public static ArrayList commStopbits = new ArrayList();

        /// <summary>
        /// These lists take the int CONST_ codes below rather than the ushort SERCOMM_ codes used
        /// by the communication lists.
        /// </summary>
        public static ArrayList tempCompensateEnable = new ArrayList();
        public static ArrayList sensorType = new ArrayList();
        public static ArrayList outputType = new ArrayList();
        public static ArrayList msUpperRange = new ArrayList();

        // address
        public const ushort MODULEINFO_PRODUCT_NUMBER                                  = 0x000A;     // 模块编码 = 10 (ORP10)
        /// <summary>
        /// MODULEINFO_PRODUCT_NUMBER above is const, so its value is copied into any assembly that
        /// references it at compile time. These static readonly fields are read at run time and
        /// cannot be reassigned after the type is initialized.
        /// </summary>
        public static readonly ushort MODULEINFO_PRODUCT_SERIES                        = 0x0360;     // 模块系列名称 = 0x0360 (104/864)
        public static readonly ushort MODULEINFO_VERSION_HARDWARE                      = 0x0001;     // 模块硬件版本
        public static readonly ushort MODULEINFO_VERSION_SOFTWARE                      = 0x0000;     // 模块软件版本
        /// <summary>
        /// The baud codes run from 0 in ascending rate. For codes 0 to 5 the rate is 1200 × 2^n
        /// (code 3 gives 1200 × 8 = 9600). Codes 6 and 7 do not follow the doubling, since they
        /// stand for 57600 and 115200.
        /// </summary>
        public static readonly ushort SERCOMM_BAUDRATE_1200                            = 0x0000;     // 波特率 1200 bps
        public static readonly ushort SERCOMM_BAUDRATE_2400                            = 0x0001;     // 波特率 2400 bps 
        public static readonly ushort SERCOMM_BAUDRATE_4800                            = 0x0002;     // 波特率 4800 bps
        public static readonly ushort SERCOMM_BAUDRATE_9600                            = 0x0003;     // 波特率 9600 bps 
        public static readonly ushort SERCOMM_BAUDRATE_19200                           = 0x0004;     // 波特率 19200 bps
        public static readonly ushort SERCOMM_BAUDRATE_38400                           = 0x0005;     // 波特率 38400 bps
        public static readonly ushort SERCOMM_BAUDRATE_57600                           = 0x0006;     // 波特率 57600 bps
        public static readonly ushort SERCOMM_BAUDRATE_115200                          = 0x0007;     // 波特率 115200 bps
        /// <summary>
        /// Protocol codes run from 0 to 4, but commProtocol offers only Modbus-RTU, code 0.
        /// </summary>
        public static readonly ushort SERCOMM_PROTOCOL_MODRTU                          = 0x0000;     // MODBUS-RTU
        public static readonly ushort SERCOMM_PROTOCOL_MODASC                          = 0x0001;     // MODBUS-ASC
        public static readonly ushort SERCOMM_PROTOCOL_ADAM                            = 0x0002;     // ADAM-4000
        public static readonly ushort SERCOMM_PROTOCOL_ADAMCHECKSUM                    = 0x0003;     // ADAM-4000 with Checksum
        public static readonly ushort SERCOMM_PROTOCOL_UDF_ZENRANO            = 0x0004;     // 自定义协议，发送01010101 0D，返回￥
        public static readonly ushort SERCOMM_PARITY_NONE                              = 0x0000;     // 无校验
        public static readonly ushort SERCOMM_PARITY_EVEN                              = 0x0001;     // 偶校验
        public static readonly ushort SERCOMM_PARITY_ODD                               = 0x0002;     // 奇校验
        /// <summary>
        /// The data-bit and stop-bit codes are indices, not bit counts: 8 data bits is code 1, and
        /// 2 stop bits is also code 1.
        /// </summary>
        public static readonly ushort SERCOMM_DATABITS_7                               = 0x0000;     // 7位数据
        public static readonly ushort SERCOMM_DATABITS_8                               = 0x0001;     // 8位数据
        public static readonly ushort SERCOMM_STOPBITS_1                               = 0x0000;     // 1位停止位
        public static readonly ushort SERCOMM_STOPBITS_2                               = 0x0001;     // 2位停止位

        /// <summary>
        /// The temperature-compensation flag uses 0 for enabled and 1 for disabled, the reverse of
        /// a boolean-style 1 = on.
        /// </summary>
        public static int CONST_TEMPCOMPENSATEEN_ENABLE                = 0;          // 使能温度补偿算法
        public static int CONST_TEMPCOMPENSATEEN_DISABLE               = 1;          // 禁止温度补偿算法
        public static int CONST_SENSORTYPE_PH                          = 0;          // ORP+温度
        /// <summary>
        /// Output type codes 0 to 4 are added to outputType in ascending order, so in that list
        /// index and value agree.
        /// </summary>
        public static int CONST_OUTPUTTYPE_U                           = 0;          // 电压
        public static int CONST_OUTPUTTYPE_U_RS485                     = 1;          // 电压＋RS485
        public static int CONST_OUTPUTTYPE_I                           = 2;          // 电流
        public static int CONST_OUTPUTTYPE_I_RS485                     = 3;          // 电流＋RS485
        public static int CONST_OUTPUTTYPE_RS485                       = 4;          // RS485
        /// <summary>
        /// In msUpperRange, code 0 is added first, for the ±2000 mV range, and code 1 second, for
        /// ±1000 mV.
        /// </summary>
        public static int CONST_ORPRANGE_2000MV                        = 0;          // ORP量程：±2000mV
        public static int CONST_ORPRANGE_1000MV                        = 1;          // ORP量程：±1000mV

        public static ushort DEBUGENABLE_PASSWORD1                     = 0x079D; //调试使能密码1 
        public static ushort DEBUGENABLE_PASSWORD2                     = 0x07A1; //调试使能密码2 
        
        /// <summary>
        /// Each calibration point has an accepted window given as a low/high pair, with low below
        /// high. Every window is 20 wide: −230 to −210, −10 to 10, and 210 to 230. The first and
        /// last windows mirror each other around zero.
        /// </summary>
        public static short FACTORY_AD_PH4_LOW = -230;        // PH4.01校正点低限值（范围±230）
        public static short FACTORY_AD_PH4_HIGH = -210;       // PH4.01校正点高限值（范围±230）
        public static short FACTORY_AD_PH7_LOW = -10;         // PH7.00校正点低限值（范围±10）
        public static short FACTORY_AD_PH7_HIGH = 10;         // PH7.00校正点高限值（范围±10）
        public static short FACTORY_AD_ORP10_LOW = 210;       // PH10.01校正点低限值（范围±230）
        public static short FACTORY_AD_ORP10_HIGH = 230;      // PH10.01校正点高限值（范围±230）

        public static ushort CONST_DACMODE_NORMAL                                        = 0x0000;     // 电压/电流输出模式:正常输出
        public static ushort CONST_DACMODE_MIN                                           = 0x0001;     // 电压/电流输出模式:最小输出
        public static ushort CONST_DACMODE_MAX                                           = 0x0002;     // 电压/电流输出模式:最大输出

        /// <summary>
        /// Three input channels, matching the three input register addresses 0x0000 to 0x0002
        /// declared below.
        /// </summary>
        public static ushort CHANNEL_TOTALNUM_SNRINPUT                                   = 0x0003;     // 输入通道个数

        // input register address
        public static ushort MBR_MEASVALUE_CHN0                                          = 0x0000;     // Measure ORP Value
        /// <summary>
        /// Input register addresses are zero-based and follow channel order, so channel n is read
        /// at address n.
        /// </summary>
        public static ushort MBR_MEASVALUE_CHN1                                          = 0x0001;     // Measure Temperature Value
        public static ushort MBR_MEASVALUE_CHN2                                          = 0x0002;     // Measure PH Value

        // holding register address
        // REG SNRUSRCFG
        public static ushort REG_SNRUSRCFG_NUM                                           = 0x0001;                 // REG SNRUSRCFG 寄存器个数
        /// <summary>
        /// REG_SNRUSRCFG_NUM = 1 covers this single register at 0x0020.
        /// </summary>
        public static ushort REG_SNRUSRCFG_TEMPCOMPENSATEENABLE                          = 0x0020;                 // 温度补偿使能
        
        // REG PHCALIB
        public static ushort REG_PHCALIB_NUM                                             = 0x0002;                 // REG PHCALIB 寄存器个数
        public static ushort REG_PHCALIB_401                                             = 0x0030;                 // PH4.01下真实水样温度下的测量值
        public static ushort REG_PHCALIB_700                                             = 0x0031;                 // PH7.00下真实水样温度下的测量值
        public static ushort REG_PHCALIB_1001                                            = 0x0032;                 // PH10.01下真实水样温度下的测量值

        // MODBUS REG
        public static ushort MBR_USART_NUM                                               = 0x0008;                 // 当前模块拥有的USART-MODBUS的寄存器个数
        /// <summary>
        /// MBR_USART_NUM = 8 spans 0x0200 through 0x0207, that is, every register from ADDRESS to
        /// ACTIVEOUTPUTINTERVAL. The baud rate, protocol, parity, data-bit and stop-bit registers
        /// take the SERCOMM_ codes defined above.
        /// </summary>
        public static ushort MBR_USART_ADDRESS                                           = 0x0200;                 // Modbus从机地址（Addr = 0x0000才是当前系统下的用户参数）
        public static ushort MBR_USART_BAUDRATE                                          = 0x0201;                 // 波特率
        public static ushort MBR_USART_PROTOCOL                                          = 0x0202;                 // 通讯协议
        public static ushort MBR_USART_PARITY                                            = 0x0203;                 // 校验方式
        public static ushort MBR_USART_DATABITS                                          = 0x0204;                 // 数据位个数
        public static ushort MBR_USART_STOPBITS                                          = 0x0205;                 // 停止位个数
        public static ushort MBR_USART_RESPONSEDELAY                                     = 0x0206;                 // 新主机命令应答延时
        public static ushort MBR_USART_ACTIVEOUTPUTINTERVAL                              = 0x0207;                 // 主动报告的输出时间间隔
        public static ushort MBR_DEVICE_NAMEVERSION_NUM                                  = 0x0004;                 // 系统型号和版本个数
        /// <summary>
        /// MBR_DEVICE_NAMEVERSION_NUM = 4 spans 0x0210 through 0x0213, two name registers followed
        /// by two version registers.
        /// </summary>
        public static ushort MBR_DEVICE_MODULENAME1                                      = 0x0210;                 // 模块英文名称1
        public static ushort MBR_DEVICE_MODULENAME2                                      = 0x0211;                 // 模块英文名称2
        public static ushort MBR_DEVICE_VERSION1                                         = 0x0212;                 // 模块版本1
        public static ushort MBR_DEVICE_VERSION2                                         = 0x0213;                 // 模块版本2
        public static ushort MBR_ADDTCFG_NUM                                             = 0x0001;                 // MODBUS总线设备可配置寄存器个数
        public static ushort MBR_USART_SWITCHADDRESS                                     = 0xEF00;                 // 波特率切换[0x0000] or 地址切换[非0x0000]

        // MODBUS EXTEND REG
        public static ushort MBR_D_MODINFO_NUM                           = 0x0004;     // 模块信息寄存器个数
        /// <summary>
        /// MBR_D_MODINFO_NUM = 4 spans 0xF000 through 0xF003. The two password registers at 0xF005
        /// and 0xF006 match MBR_D_DEBUGENABLE_PASSWORD_NUM = 2.
        /// </summary>
        public static ushort MBR_D_MODINFO_YYYY                          = 0xF000;     // 量产日期YYYY
        public static ushort MBR_D_MODINFO_MMDD                          = 0xF001;     // 量产日期MMDD
        public static ushort MBR_D_MODINFO_HHMM                          = 0xF002;     // 量产日期HHMM
        public static ushort MBR_D_MODINFO_PRODUCTID                     = 0xF003;     // 模块制造商默认的ModbusADDR
        public static ushort MBR_D_MEASUREMODE                           = 0xF010;     // 主动更新模式下的更新频率
        public static ushort MBR_D_RESTART                               = 0xF011;     // 模块重启
        public static ushort MBR_D_SYSTEMOFFSET                          = 0xF012;     // 系统校准
        public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM              = 0x0002;     // 调试使能密码寄存器个数
        public static ushort MBR_D_DEBUGENABLE_PASSWORD1                 = 0xF005;     // 调试使能密码1
        public static ushort MBR_D_DEBUGENABLE_PASSWORD2                 = 0xF006;     // 调试使能密码2

        // MODBUS CALIB REG
        public static ushort MBR_SENSORDEF_NUM                           = 0x0003;     // 传感器相关参数寄存器个数
        /// <summary>
        /// MBR_SENSORDEF_NUM = 3 spans 0xF010 through 0xF012: sensor type, output type and upper
        /// range. Their names match the sensorType, outputType and msUpperRange lists.
        /// </summary>
        public static ushort MBR_SENSORDEF_SENSORTYPE                    = 0xF010;     // 传感器类型[0小2ORP量程+1温度（默认）][1PH量程+1温度][2离子+1温度]
        public static ushort MBR_SENSORDEF_OUTPUTTYPE                    = 0xF011;     // 模拟量输出类型
        public static ushort MBR_SENSORDEF_MSUPPERRANGE                  = 0xF012;     // 测量通道传感器输入上限量程
        public static ushort MBR_FACTORYMEAS_NUM                         = 0X0001;     // 通道工厂定标点测量值
        public static ushort MBR_FACTORYMEAS_MSFACTORYRAWAD              = 0xF020;     // 工厂定标点AD值（累加值、校准值）
        public static ushort MBR_DACMODE_NUM                             = 0x0001;     // 电压/电流输出模式寄存器个数
        public static ushort MBR_DACMODE                                 = 0xF02F;     // 电压/电流输出模式
        public static ushort MBR_DACCALIBIDX_NUM                         = 0x0004;     // DAC的校准索引寄存器个数
        /// <summary>
        /// MBR_DACCALIBIDX_NUM = 4 spans 0xF030 through 0xF033. The first two registers are for
        /// voltage mode and the last two for current mode, each as a low/high pair.
        /// </summary>
        public static ushort MBR_DACCALIBIDX_VLOT                        = 0xF030;     // 电压输出模式，最小输出电压(ADAr = 0x00:0V; ADAr = 0xFF:5V;)
        public static ushort MBR_DACCALIBIDX_VHIT                                        = 0xF031;     // 电压输出模式，最大输出电压(ADAr = 0x00:0V; ADAr = 0xFF:5V;)
        public static ushort MBR_DACCALIBIDX_ILOT                                        = 0xF032;     // 电流输出模式，最小输出电流(ADAr = 0x00:4mA; ADAr = 0xFF:20mA;)
        public static ushort MBR_DACCALIBIDX_IHIT                                        = 0xF033;     // 电流输出模式，最大输出电流(ADAr = 0x00:4mA; ADAr = 0xFF:20mA;)



        /// <summary>
        /// The runtime calls this static constructor once, before the first use of any static
        /// member, after the field initializers have created the empty lists. Because ArrayList.Add
        /// appends, only this single run keeps the lists free of duplicate entries.
        /// </summary>
        static ORP10DataModel()
        {
            // A single local is reused, but a new DataItem is created before every Add, so each
            // list entry is a distinct object. Without the new, every entry would be the same
            // instance and would show the last name and value set.
            DataItem item1 = new DataItem();
            // Six baud entries are added in ascending order, so here index equals code: index 3 is
            // "9600bps" with value 3.
            item1.name = "1200bps";
            item1.value = SERCOMM_BAUDRATE_1200;
            commBaudrate.Add(item1);
            item1 = new DataItem();
            item1.name = "2400bps";
            item1.value = SERCOMM_BAUDRATE_2400;
            commBaudrate.Add(item1);
            item1 = new DataItem();
            item1.name = "4800bps";
            item1.value = SERCOMM_BAUDRATE_4800;
            commBaudrate.Add(item1);
            item1 = new DataItem();
            item1.name = "9600bps";
            item1.value = SERCOMM_BAUDRATE_9600;
            commBaudrate.Add(item1);
            item1 = new DataItem();
            item1.name = "19200bps";
            item1.value = SERCOMM_BAUDRATE_19200;
            commBaudrate.Add(item1);
            item1 = new DataItem();
            item1.name = "38400bps";
            item1.value = SERCOMM_BAUDRATE_38400;
            commBaudrate.Add(item1);

            // Only one protocol entry is added, so commProtocol has a single item, at index 0 with
            // value 0.
            item1 = new DataItem();
            item1.name = "Modbus-RTU";
            item1.value = SERCOMM_PROTOCOL_MODRTU;
            commProtocol.Add(item1);

            // LANGUAGE_IDX is read only here: 0 selects the Chinese names and any other value the
            // English ones. The two branches add the same codes in the same order, so only the
            // label text differs. A later change to the setting does not relabel lists that are
            // already built.
            int lang_idx = Settings.Default.LANGUAGE_IDX;
            if (lang_idx == 0)
            {
                item1 = new DataItem();
                item1.name = "无校验";
                item1.value = SERCOMM_PARITY_NONE;
                commParity.Add(item1);
                item1 = new DataItem();
                item1.name = "偶校验";
                item1.value = SERCOMM_PARITY_EVEN;
                commParity.Add(item1);
                item1 = new DataItem();
                item1.name = "奇校验";
                item1.value = SERCOMM_PARITY_ODD;
                commParity.Add(item1);
            }
            else
            {
                item1 = new DataItem();
                item1.name = "NONE";
                item1.value = SERCOMM_PARITY_NONE;
                commParity.Add(item1);
                item1 = new DataItem();
                item1.name = "EVEN";
                item1.value = SERCOMM_PARITY_EVEN;
                commParity.Add(item1);
                item1 = new DataItem();
                item1.name = "ODD";
                item1.value = SERCOMM_PARITY_ODD;
                commParity.Add(item1);
            }

            // Both branches fill the data-bit and stop-bit lists together. commDatabits gets one
            // entry (8 bits, code 1) and commStopbits gets two (codes 0 and 1), so a stop-bit
            // index matches its code but the data-bit index does not.
            if (lang_idx == 0)
            {
                item1 = new DataItem();
                item1.name = "8位";
                item1.value = SERCOMM_DATABITS_8;
                commDatabits.Add(item1);
                item1 = new DataItem();
                item1.name = "1位";
                item1.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(item1);
                item1 = new DataItem();
                item1.name = "2位";
                item1.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(item1);
            }
            else
            {
                item1 = new DataItem();
                item1.name = "8 Bit";
                item1.value = SERCOMM_DATABITS_8;
                commDatabits.Add(item1);
                item1 = new DataItem();
                item1.name = "1 Bit";
                item1.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(item1);
                item1 = new DataItem();
                item1.name = "2 Bit";
                item1.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(item1);
            }

            // The sensor, output-type and range names below do not depend on the language index.
            // sensorType has one entry, with value 0.
            item1 = new DataItem();
            item1.name = "ORP+温度";
            item1.value = CONST_SENSORTYPE_PH;
            sensorType.Add(item1);

            // Five output entries are added with codes 0 to 4 in order, so index 2 is the
            // current-output entry with value 2.
            item1 = new DataItem();
            item1.name = "电压";
            item1.value = CONST_OUTPUTTYPE_U;
            outputType.Add(item1);
            item1 = new DataItem();
            item1.name = "电压+RS485";
            item1.value = CONST_OUTPUTTYPE_U_RS485;
            outputType.Add(item1);
            item1 = new DataItem();
            item1.name = "电流";
            item1.value = CONST_OUTPUTTYPE_I;
            outputType.Add(item1);
            item1 = new DataItem();
            item1.name = "电流+RS485";
            item1.value = CONST_OUTPUTTYPE_I_RS485;
            outputType.Add(item1);
            item1 = new DataItem();
            item1.name = "RS485";
            item1.value = CONST_OUTPUTTYPE_RS485;
            outputType.Add(item1);

            // Two range entries: index 0 holds code 0 (±2000 mV) and index 1 holds code 1 (±1000
            // mV).
            item1 = new DataItem();
            item1.name = "+/-2000mV";
            item1.value = CONST_ORPRANGE_2000MV;
            msUpperRange.Add(item1);
            item1 = new DataItem();
            item1.name = "+/-1000mV";
            item1.value = CONST_ORPRANGE_1000MV;
            msUpperRange.Add(item1);

        }
    }

}
