/*
 * Holds the shared static tables a device configuration screen uses: code values for serial and
 * LoRa radio settings, holding-register addresses, and limits for the CO2 and radio options. The
 * static constructor runs once, before the class is first used, and fills ArrayLists of DataItem
 * name/value pairs that serve as drop-down data sources. It picks Chinese or English labels from
 * the LANGUAGE_IDX setting. It also builds three dictionaries that give each measurement index a
 * unit, a divisor and a sign flag. Every list and dictionary is static, so all callers share one
 * copy, and the labels stay in the language read at that first use.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.GUI.DAISY20
{
    // DAISY虚拟变送器数据模型类
    public class DAISY20DataModel
    {
            #region //定义通信波特率参数值
            /// <summary>
            /// Baud rate codes are the indices 0 to 5, not bit rates. commBaudrate pairs each code
            /// with its bps label, so code 3 is shown as 9600bps.
            /// </summary>
            public static readonly UInt16 SERCOMM_BAUDRATE_1200 = 0;
            public static readonly UInt16 SERCOMM_BAUDRATE_2400 = 1;
            public static readonly UInt16 SERCOMM_BAUDRATE_4800 = 2;
            public static readonly UInt16 SERCOMM_BAUDRATE_9600 = 3;
            public static readonly UInt16 SERCOMM_BAUDRATE_19200 = 4;
            public static readonly UInt16 SERCOMM_BAUDRATE_38400 = 5;
            #endregion

            #region //通信协议参数值
            /// <summary>
            /// commProtocol lists only the RTU code, labelled Modbus-RTU.
            /// </summary>
            public static readonly UInt16 SERCOMM_PROTOCOL_MODRTU = 0;
            public static readonly UInt16 SERCOMM_PROTOCOL_MODASC = 1;
            #endregion

            #region //通信校验位参数值
            /// <summary>
            /// Parity codes 0 to 2 are added to commParity in the same order in both languages, so
            /// a list position equals the code.
            /// </summary>
            public static readonly UInt16 SERCOMM_PARITY_NONE = 0;
            public static readonly UInt16 SERCOMM_PARITY_EVEN = 1;
            public static readonly UInt16 SERCOMM_PARITY_ODD = 2;
            #endregion

            #region //通信数据位参数值
            /// <summary>
            /// commDatabits holds only the 8-bit code (1). The 7-bit code (0) gets no list entry.
            /// </summary>
            public static readonly UInt16 SERCOMM_DATABITS_7 = 0;
            public static readonly UInt16 SERCOMM_DATABITS_8 = 1;
            #endregion

            #region //通信停止位参数值
            /// <summary>
            /// Stop bit codes 0 and 1 are labelled as 1 and 2 stop bits in commStopbits.
            /// </summary>
            public static readonly UInt16 SERCOMM_STOPBITS_1 = 0;
            public static readonly UInt16 SERCOMM_STOPBITS_2 = 1;
            #endregion

            #region //调试使能密码
            /// <summary>
            /// These sit beside the two debug-enable password registers 0xF005 and 0xF006. They are
            /// static but not readonly, so other code can reassign them at run time.
            /// </summary>
            public static UInt16 DEBUGENABLE_PASSWORD1 = 0x079D;
            public static UInt16 DEBUGENABLE_PASSWORD2 = 0x07A1;
            #endregion

            #region //LORA模块参数值
            /// <summary>
            /// Each spreading-factor code equals the factor itself, 7 to 12. The MIN and MAX fields
            /// below bound the radioModemSF loop.
            /// </summary>
            public static UInt16 LORA_MODEM_SF_7 = 0x07;
            public static UInt16 LORA_MODEM_SF_8 = 0x08;
            public static UInt16 LORA_MODEM_SF_9 = 0x09;
            public static UInt16 LORA_MODEM_SF_10 = 0x0A;
            public static UInt16 LORA_MODEM_SF_11 = 0x0B;
            public static UInt16 LORA_MODEM_SF_12 = 0x0C;
            /// <summary>
            /// MIN and MAX copy their values once, when the static initializers run in declaration
            /// order. Reassigning LORA_MODEM_SF_7 later does not move LORA_MODEM_SF_MIN.
            /// </summary>
            public static UInt16 LORA_MODEM_SF_MIN = LORA_MODEM_SF_7;
            public static UInt16 LORA_MODEM_SF_MAX = LORA_MODEM_SF_12;
            /// <summary>
            /// The static constructor turns bandwidth codes 7, 8 and 9 into 125·2^(code−7) kHz,
            /// which gives 125, 250 and 500 kHz.
            /// </summary>
            public static UInt16 LORA_MODEM_BW_125KHZ = 0x07;
            public static UInt16 LORA_MODEM_BW_250KHZ = 0x08;
            public static UInt16 LORA_MODEM_BW_500KHZ = 0x09;
            public static UInt16 LORA_MODEM_BW_MIN = LORA_MODEM_BW_125KHZ;
            public static UInt16 LORA_MODEM_BW_MAX = LORA_MODEM_BW_500KHZ;
            /// <summary>
            /// Coding-rate code n is shown as 4/(4+n), so 1 gives 4/5 and 4 gives 4/8.
            /// </summary>
            public static UInt16 LORA_MODEM_CR_4_5 = 0x01;
            public static UInt16 LORA_MODEM_CR_4_6 = 0x02;
            public static UInt16 LORA_MODEM_CR_4_7 = 0x03;
            public static UInt16 LORA_MODEM_CR_4_8 = 0x04;
            public static UInt16 LORA_MODEM_CR_MIN = LORA_MODEM_CR_4_5;
            public static UInt16 LORA_MODEM_CR_MAX = LORA_MODEM_CR_4_8;
            /// <summary>
            /// Frequency codes run from 0 to 0x1CC (460). Each step adds 0.25 MHz to 410 MHz, which
            /// spans 410 to 525 MHz. The default 0xF0 (240) is 470 MHz.
            /// </summary>
            public static UInt16 LORA_RF_FREQ_DEF = 0xF0;
            public static UInt16 LORA_RF_FREQ_MIN = 0x00;
            public static UInt16 LORA_RF_FREQ_MAX = 0x01CC;
            /// <summary>
            /// Power code n stands for n+2 dBm, so 0x00 is 2 dBm and 0x12 (18) is 20 dBm. The
            /// constructor labels use the same offset.
            /// </summary>
            public static UInt16 LORA_RF_POWER_2DBM = 0x00;
            public static UInt16 LORA_RF_POWER_3DBM = 0x01;
            public static UInt16 LORA_RF_POWER_4DBM = 0x02;
            public static UInt16 LORA_RF_POWER_5DBM = 0x03;
            public static UInt16 LORA_RF_POWER_6DBM = 0x04;
            public static UInt16 LORA_RF_POWER_7DBM = 0x05;
            public static UInt16 LORA_RF_POWER_8DBM = 0x06;
            public static UInt16 LORA_RF_POWER_9DBM = 0x07;
            public static UInt16 LORA_RF_POWER_10DBM = 0x08;
            public static UInt16 LORA_RF_POWER_11DBM = 0x09;
            public static UInt16 LORA_RF_POWER_12DBM = 0x0A;
            public static UInt16 LORA_RF_POWER_13DBM = 0x0B;
            public static UInt16 LORA_RF_POWER_14DBM = 0x0C;
            public static UInt16 LORA_RF_POWER_15DBM = 0x0D;
            public static UInt16 LORA_RF_POWER_16DBM = 0x0E;
            public static UInt16 LORA_RF_POWER_17DBM = 0x0F;
            public static UInt16 LORA_RF_POWER_18DBM = 0x10;
            public static UInt16 LORA_RF_POWER_19DBM = 0x11;
            public static UInt16 LORA_RF_POWER_20DBM = 0x12;
            public static UInt16 LORA_RF_POWER_MIN = LORA_RF_POWER_2DBM;
            public static UInt16 LORA_RF_POWER_MAX = LORA_RF_POWER_20DBM;
            /// <summary>
            /// These are the same two values as the radioSyncWord entries, but those entries
            /// hard-code 0x12 and 0x34 rather than refer to these fields.
            /// </summary>
            public static UInt16 LORA_MAC_PRIVATE_SYNCWORD = 0x12;
            public static UInt16 LORA_MAC_PUBLIC_SYNCWORD = 0x34;
            /// <summary>
            /// The preamble list runs from LEN_MIN to LEN_MAX, that is 0 to 0xFF. It therefore has
            /// 256 entries, and each code equals the symbol count shown.
            /// </summary>
            public static UInt16 LORA_PACKET_PREAMBLE_LEN_DEF = 0x08;    
            public static UInt16 LORA_PACKET_PREAMBLE_LEN_0 = 0x00;
            public static UInt16 LORA_PACKET_PREAMBLE_LEN_65535 = 0xFF;
            public static UInt16 LORA_PACKET_PREAMBLE_LEN_MIN = LORA_PACKET_PREAMBLE_LEN_0;
            public static UInt16 LORA_PACKET_PREAMBLE_LEN_MAX = LORA_PACKET_PREAMBLE_LEN_65535;

            /// <summary>
            /// These are default and upper-limit pairs for sync word, address, channel and transmit
            /// power, and every default is zero.
            /// </summary>
            public static UInt16 CONST_LORACFG_SYNCWORD_DEF = 0x00;
            public static UInt16 CONST_LORACFG_SYNCWORD_MAX = 0xFF;
            public static UInt16 CONST_LORACFG_ADDRESS_DEF = 0x0000;
            public static UInt16 CONST_LORACFG_ADDRESS_MAX = 0xFFFF;
            public static UInt16 CONST_LORACFG_CHANNEL_DEF = 0x0000;
            public static UInt16 CONST_LORACFG_CHANNEL_MAX = 0x009F;
            public static UInt16 CONST_LORACFG_TXPOWER_DEF = 0x0000;
            public static UInt16 CONST_LORACFG_TXPOWER_MAX = 0x0007;
            #endregion

            #region //测量参数类型索引值
            /// <summary>
            /// CONST_MEASPARAMIDX_NUM is 7, so the constructor loops cover only indices 0 to 6
            /// (AITE through AICD). Indices 7 to 16 have names, units and register addresses but
            /// get no list or dictionary entry.
            /// </summary>
            public static UInt16 CONST_MEASPARAMIDX_NUM = 7;
            public static UInt16 CONST_MEASPARAMIDX_AITE = 0;
            public static UInt16 CONST_MEASPARAMIDX_AIHU = 1;
            public static UInt16 CONST_MEASPARAMIDX_AIDE = 2;
            public static UInt16 CONST_MEASPARAMIDX_AIPR = 3;
            /// <summary>
            /// SUHI and SULO are labelled as the high and low 16 bits of illuminance. Both use the
            /// unit Lux and divisor 1.
            /// </summary>
            public static UInt16 CONST_MEASPARAMIDX_SUHI = 4;
            public static UInt16 CONST_MEASPARAMIDX_SULO = 5;
            public static UInt16 CONST_MEASPARAMIDX_AICD = 6;
            public static UInt16 CONST_MEASPARAMIDX_SOTE = 7;
            public static UInt16 CONST_MEASPARAMIDX_SOMO = 8;
            public static UInt16 CONST_MEASPARAMIDX_SOEC = 9;
            public static UInt16 CONST_MEASPARAMIDX_LETE = 10;
            public static UInt16 CONST_MEASPARAMIDX_LEWE = 11;
            public static UInt16 CONST_MEASPARAMIDX_SOPH = 12;
            public static UInt16 CONST_MEASPARAMIDX_WSPD = 13;
            public static UInt16 CONST_MEASPARAMIDX_WDIR = 14;
            public static UInt16 CONST_MEASPARAMIDX_SORA = 15;
            public static UInt16 CONST_MEASPARAMIDX_RAIN = 16;
            #endregion

            #region //二氧化碳测量工作模式参数值
            /// <summary>
            /// co2ConfigWorkMode offers these codes, with 0 for continuous and 1 for periodic
            /// measurement.
            /// </summary>
            public static UInt16 CONST_CO2WORKMODE_CONTINIOUS = 0x00; // 连续
            public static UInt16 CONST_CO2WORKMODE_PERIOD = 0x01; // 间歇
            /// <summary>
            /// The period limits are 120 to 3600 seconds and the preparation limits are 20 to 100
            /// seconds. The MIN and MAX fields alias the end values.
            /// </summary>
            public static UInt16 CONST_CO2WORKPERIOD_0120SECOND = 120;
            public static UInt16 CONST_CO2WORKPERIOD_3600SECOND = 3600;
            public static UInt16 CONST_CO2WORKPERIOD_MIN = CONST_CO2WORKPERIOD_0120SECOND;
            public static UInt16 CONST_CO2WORKPERIOD_MAX = CONST_CO2WORKPERIOD_3600SECOND;
            public static UInt16 CONST_CO2WORKPREPARE_020SECOND = 20;
            public static UInt16 CONST_CO2WORKPREPARE_040SECOND = 40;
            public static UInt16 CONST_CO2WORKPREPARE_100SECOND = 100;
            public static UInt16 CONST_CO2WORKPREPARE_MIN = CONST_CO2WORKPREPARE_020SECOND;
            public static UInt16 CONST_CO2WORKPREPARE_MAX = CONST_CO2WORKPREPARE_100SECOND;
            #endregion

            #region //部分并发线圈数量、起始地址及个数
            /// <summary>
            /// REG_MEAS_n equals n, the same numbering as the CONST_MEASPARAMIDX indices.
            /// REG_MEAS_NUM matches CONST_MEASPARAMIDX_NUM at 7.
            /// </summary>
            public static UInt16 REG_MEAS_NUM = 7;
            public static UInt16 REG_MEAS_0 = 0;
            public static UInt16 REG_MEAS_1 = 1;
            public static UInt16 REG_MEAS_2 = 2;
            public static UInt16 REG_MEAS_3 = 3;
            public static UInt16 REG_MEAS_4 = 4;
            public static UInt16 REG_MEAS_5 = 5;
            public static UInt16 REG_MEAS_6 = 6;
            public static UInt16 REG_MEAS_7 = 7;
            public static UInt16 REG_MEAS_8 = 8;
            public static UInt16 REG_MEAS_9 = 9;
            public static UInt16 REG_MEAS_10 = 10;
            public static UInt16 REG_MEAS_11 = 11;
            public static UInt16 REG_MEAS_12 = 12;
            public static UInt16 REG_MEAS_13 = 13;
            public static UInt16 REG_MEAS_14 = 14;
            public static UInt16 REG_MEAS_15 = 15;
            public static UInt16 REG_MEAS_16 = 16;
            #endregion

            #region //保持寄存器各参数寄存器定义
            /// <summary>
            /// The parameter-type register for index n sits at 0x0100 + n, so index 6 (AICD) is at
            /// 0x0106. Each _NUM field counts consecutive registers from the first one in its
            /// group.
            /// </summary>
            public static UInt16 REG_MBR_PARAMTYPE_NUM = 7;
            public static UInt16 REG_MBR_PARAMTYPE_0 = 0x0100;
            public static UInt16 REG_MBR_PARAMTYPE_1 = 0x0101;
            public static UInt16 REG_MBR_PARAMTYPE_2 = 0x0102;
            public static UInt16 REG_MBR_PARAMTYPE_3 = 0x0103;
            public static UInt16 REG_MBR_PARAMTYPE_4 = 0x0104;
            public static UInt16 REG_MBR_PARAMTYPE_5 = 0x0105;
            public static UInt16 REG_MBR_PARAMTYPE_6 = 0x0106;
            public static UInt16 REG_MBR_PARAMTYPE_7 = 0x0107;
            public static UInt16 REG_MBR_PARAMTYPE_8 = 0x0108;
            public static UInt16 REG_MBR_PARAMTYPE_9 = 0x0109;
            public static UInt16 REG_MBR_PARAMTYPE_10 = 0x010A;
            public static UInt16 REG_MBR_PARAMTYPE_11 = 0x010B;
            public static UInt16 REG_MBR_PARAMTYPE_12 = 0x010C;
            public static UInt16 REG_MBR_PARAMTYPE_13 = 0x010D;
            public static UInt16 REG_MBR_PARAMTYPE_14 = 0x010E;
            public static UInt16 REG_MBR_PARAMTYPE_15 = 0x010F;
            public static UInt16 REG_MBR_PARAMTYPE_16 = 0x0110;
            // 标准485通信串口参数寄存器定义
            public static UInt16 MBR_USART_NUM = 8;
            /// <summary>
            /// These are eight consecutive registers, 0x0200 to 0x0207, the count given by
            /// MBR_USART_NUM.
            /// </summary>
            public static UInt16 MBR_USART_ADDRESS = 0x0200;
            public static UInt16 MBR_USART_BAUDRATE = 0x0201;
            public static UInt16 MBR_USART_PROTOCOL = 0x0202;
            public static UInt16 MBR_USART_PARITY = 0x0203;
            public static UInt16 MBR_USART_DATABITS = 0x0204;
            public static UInt16 MBR_USART_STOPBITS = 0x0205;
            public static UInt16 MBR_USART_RESPONSEDELAY = 0x0206;
            public static UInt16 MBR_USART_ACTIVEOUTPUTINTERVAL = 0x0207;
            // 设备信息-型号和版本定义
            public static UInt16 MBR_DEVICE_NAMEVERSION_NUM = 4;
            /// <summary>
            /// Four registers start at 0x0210, per MBR_DEVICE_NAMEVERSION_NUM: two for the module
            /// name and two for the version.
            /// </summary>
            public static UInt16 MBR_DEVICE_MODULENAME1 = 0x0210;
            public static UInt16 MBR_DEVICE_MODULENAME2 = 0x0211;
            public static UInt16 MBR_DEVICE_VERSION1 = 0x0212;
            public static UInt16 MBR_DEVICE_VERSION2 = 0x0213;
            // 设备状态寄存器定义
            public static UInt16 MBR_DEVICESTATUS_NUM = 2;
            /// <summary>
            /// Two consecutive registers start at 0x0220, per MBR_DEVICESTATUS_NUM.
            /// </summary>
            public static UInt16 MBR_DEVICESTATUS_RSSIPKT = 0x0220;
            public static UInt16 MBR_DEVICESTATUS_SNRPKT = 0x0221;
            // LORA射频通信寄存器定义
            public static UInt16 MBR_LORACFG_NUM = 8;
            /// <summary>
            /// These are eight consecutive registers, 0x0300 to 0x0307, in the order sync word,
            /// address, frequency, power, SF, BW, CR and preamble length.
            /// </summary>
            public static UInt16 MBR_LORACFG_SYNCWORD = 0x0300;
            public static UInt16 MBR_LORACFG_ADDRESS = 0x0301;
            public static UInt16 MBR_LORACFG_RFFREQ = 0x0302;
            public static UInt16 MBR_LORACFG_RFPOWER = 0x0303;
            public static UInt16 MBR_LORACFG_MODEMSF = 0x0304;
            public static UInt16 MBR_LORACFG_MODEMBW = 0x0305;
            public static UInt16 MBR_LORACFG_MODEMCR = 0x0306;
            public static UInt16 MBR_LORACFG_PKTPREAMBLELEN = 0x0307;
            // 二氧化碳测量参数配置寄存器定义
            public static UInt16 MBR_CO2CONFIG_NUM = 3;
            /// <summary>
            /// Three registers start at 0x0400, for mode, period and preparation time. Their limits
            /// are the CONST_CO2 fields above.
            /// </summary>
            public static UInt16 MBR_CO2CONFIG_WORKMODE = 0x0400;
            public static UInt16 MBR_CO2CONFIG_WORKPERIOD = 0x0401;
            public static UInt16 MBR_CO2CONFIG_WORKPREPARE = 0x0402;
            // 测量地址设定
            public static UInt16 MBR_ADDTCFG_NUM = 1;
            public static UInt16 MBR_USART_SWITCHADDRESS = 0xEF00;
            // 产品特殊参数
            public static UInt16 MBR_D_MODINFO_NUM = 4;
            /// <summary>
            /// MBR_D_MODINFO_NUM counts the four registers 0xF000 to 0xF003. The password pair at
            /// 0xF005 and 0xF006 and the group at 0xF010 to 0xF012 lie outside that four-register
            /// span.
            /// </summary>
            public static UInt16 MBR_D_MODINFO_YYYY = 0xF000;
            public static UInt16 MBR_D_MODINFO_MMDD = 0xF001;
            public static UInt16 MBR_D_MODINFO_HHMM = 0xF002;
            public static UInt16 MBR_D_MODINFO_PRODUCTID = 0xF003;
            public static UInt16 MBR_D_MEASUREMODE = 0xF010;    // 测量工作模式
            public static UInt16 MBR_D_RESTART = 0xF011;
            public static UInt16 MBR_D_SYSTEMOFFSET = 0xF012;  // 系统时间偏移量
            public static UInt16 MBR_D_DEBUGENABLE_PASSWORD_NUM = 2;
            public static UInt16 MBR_D_DEBUGENABLE_PASSWORD1 = 0xF005;
            public static UInt16 MBR_D_DEBUGENABLE_PASSWORD2 = 0xF006;
            // 离散输入单个参数定义
            public static UInt16 CONST_MEASPARAMBIT_EN = 1;
            // 各参数测量使能开关对应寄存器定义
            public static UInt16 MBR_MEASUREPARAMCFG_NUM = REG_MEAS_NUM;
            /// <summary>
            /// The enable register for measurement index n sits at 0xF040 + n, so SOTE (index 7) is
            /// 0xF047 and RAIN (index 16) is 0xF050. MBR_MEASUREPARAMCFG_NUM copies REG_MEAS_NUM,
            /// which is 7, at initialization.
            /// </summary>
            public static UInt16 MBR_MEASUREPARAMCFG_AITE = 0xF040;
            public static UInt16 MBR_MEASUREPARAMCFG_AIHU = 0xF041;
            public static UInt16 MBR_MEASUREPARAMCFG_AIDE = 0xF042;
            public static UInt16 MBR_MEASUREPARAMCFG_AIPR = 0xF043;
            public static UInt16 MBR_MEASUREPARAMCFG_SUHI = 0xF044;
            public static UInt16 MBR_MEASUREPARAMCFG_SULO = 0xF045;
            public static UInt16 MBR_MEASUREPARAMCFG_AICD = 0xF046;
            public static UInt16 MBR_MEASUREPARAMCFG_SOTE = 0xF047;
            public static UInt16 MBR_MEASUREPARAMCFG_SOMO = 0xF048;
            public static UInt16 MBR_MEASUREPARAMCFG_SOEC = 0xF049;
            public static UInt16 MBR_MEASUREPARAMCFG_LETE = 0xF04A;
            public static UInt16 MBR_MEASUREPARAMCFG_LEWE = 0xF04B;
            public static UInt16 MBR_MEASUREPARAMCFG_SOPH = 0xF04C;
            public static UInt16 MBR_MEASUREPARAMCFG_WSPD = 0xF04D;
            public static UInt16 MBR_MEASUREPARAMCFG_WDIR = 0xF04E;
            public static UInt16 MBR_MEASUREPARAMCFG_SORA = 0xF04F;
            public static UInt16 MBR_MEASUREPARAMCFG_RAIN = 0xF050;
            // 设备信息寄存器定义
            public static readonly UInt16 MODULEINFO_PRODUCT_SERIES = 0x0609;  // 模块型号
            /// <summary>
            /// Unlike its neighbours this is a const, so its value is fixed at compile time, copied
            /// into any code that uses it, and usable as a switch case label.
            /// </summary>
            public const UInt16 MODULEINFO_PRODUCT_NUMBER = 0x0014;  // 产品编号
            public static readonly UInt16 MODULEINFO_VERSION_HARDWARE = 0x0100;  // 硬件版本号
            public static readonly UInt16 MODULEINFO_VERSION_SOFTWARE = 0x0100;  // 软件版本号
            #endregion
 
            #region //通信波特率参数值
            /// <summary>
            /// The entries are in code order, so a list position equals the code value. Field
            /// initializers run before the static constructor, so this list exists before any
            /// language is chosen.
            /// </summary>
            public static ArrayList commBaudrate = new ArrayList()
            {
                new DataItem()
                {
                    name = "1200bps",
                    value = SERCOMM_BAUDRATE_1200
                },
                new DataItem()
                {
                    name = "2400bps",
                    value = SERCOMM_BAUDRATE_2400
                },
                new DataItem()
                {
                    name = "4800bps",
                    value = SERCOMM_BAUDRATE_4800
                },
                new DataItem()
                {
                    name = "9600bps",
                    value = SERCOMM_BAUDRATE_9600
                },
                new DataItem()
                {
                    name = "19200bps",
                    value = SERCOMM_BAUDRATE_19200
                },
                 new DataItem()
                {
                    name = "38400bps",
                    value = SERCOMM_BAUDRATE_38400
                }
            };

            //通信协议参数值
            public static ArrayList commProtocol = new ArrayList()
            {
                new DataItem()
                {
                    name = "Modbus-RTU",
                    value = SERCOMM_PROTOCOL_MODRTU
                }
            };

            //通信校验位参数值
            public static ArrayList commParity = new ArrayList();
            //通信数据位参数值
            public static ArrayList commDatabits = new ArrayList();
            //通信停止位参数值
            public static ArrayList commStopbits = new ArrayList();
            #endregion

            #region //无线通信参数值定义
            //无线通信同步起始字选择参数值
            public static ArrayList radioSyncWord = new ArrayList()
            {
                new DataItem()
                {
                    // Each label is the hexadecimal text of its value.
                    name = "0x12",
                    value = 0x12
                },
                new DataItem()
                {
                    name = "0x34",
                    value = 0x34
                }
            };

            //无线通信本地地址参数值           
            public static ArrayList radioAddress = new ArrayList();
               
            //RF工作频率参数值
            public static ArrayList radioRfFreq = new ArrayList();

            //RF输出功率参数值
            public static ArrayList radioRfPower = new ArrayList();
            
            //LORA载波扩频因子比特数参数值
            public static ArrayList radioModemSF = new ArrayList();
            
            //LORA调制信号带宽参数值
            public static ArrayList radioModemBW = new ArrayList();
            
            //LORA前端前向纠错编码速率参数值
            public static ArrayList radioModemCR = new ArrayList();
            
            //LORA前导比特数参数值
            public static ArrayList radioPktPreambleLen = new ArrayList();

            //二氧化碳测量模式类型参数值
            public static ArrayList co2ConfigWorkMode = new ArrayList();
            #endregion 

            #region //测量参数类型索引值
            /// <summary>
            /// The static constructor fills this list with CONST_MEASPARAMIDX_NUM entries whose
            /// value is the index. The three dictionaries below use the same index as their key.
            /// </summary>
            public static ArrayList paramType = new ArrayList();   //测量参数类型索引值

            // 各种测量参数对应的单位、除数、符号是否带符号等字典定义
            public static Dictionary<int,string> dictParamTypeUnitMapping = new Dictionary<int,string>();
       
            /// <summary>
            /// This maps each index to its divisor, for example 100 for index 0 and 10 for index 3.
            /// </summary>
            public static Dictionary<int, double> dictParamTypeDivideMapping = new Dictionary<int,double>();
       
            /// <summary>
            /// The flag is true only for the indices marked signed, which among the keys added are
            /// 0 and 2.
            /// </summary>
            public static Dictionary<int, bool> dictParamTypeSignMapping = new Dictionary<int,bool>();
            #endregion

            /// <summary>
            /// This runs once per process, before the first access to any static member or
            /// instance. Field initializers have already run, so the MIN and MAX fields hold their
            /// values here. If it throws, for example because CONST_MEASPARAMIDX_NUM exceeds the 17
            /// names, every later use of the class raises TypeInitializationException.
            /// </summary>
            static DAISY20DataModel()
            {
                // The variable is reused, but each step assigns a new DataItem before adding it,
                // so no two list entries share an object.
                DataItem dataItem = null;

                // 指定语种动态配置下拉框数据源
                Int32 nSelect = Com.DrasaRen.SensorOneSet.Properties.Settings.Default.LANGUAGE_IDX;
                // LANGUAGE_IDX 0 selects Chinese labels, and any other value, including an
                // out-of-range one, falls through to English. The values stored are the same in
                // both branches.
                if(nSelect == 0) // 中文
                {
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
                else // 英语
                {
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
                // commStopbits is filled inside these data-bit branches as well. Both languages
                // add 8 data bits and then stop bits 1 and 2.
                if (nSelect == 0) // 中文
                {
                    dataItem = new DataItem();
                    dataItem.name = "8位";
                    dataItem.value = SERCOMM_DATABITS_8;
                    commDatabits.Add(dataItem);

                    dataItem = new DataItem();
                    dataItem.name = "1位";
                    dataItem.value = SERCOMM_STOPBITS_1;
                    commStopbits.Add(dataItem);

                    dataItem = new DataItem();
                    dataItem.name = "2位";
                    dataItem.value = SERCOMM_STOPBITS_2;
                    commStopbits.Add(dataItem);
                }
                else // 英语
                {
                    dataItem = new DataItem();
                    dataItem.name = "8 Bit";
                    dataItem.value = SERCOMM_DATABITS_8;
                    commDatabits.Add(dataItem);

                    dataItem = new DataItem();
                    dataItem.name = "1 Bit";
                    dataItem.value = SERCOMM_STOPBITS_1;
                    commStopbits.Add(dataItem);

                    dataItem = new DataItem();
                    dataItem.name = "2 Bit";
                    dataItem.value = SERCOMM_STOPBITS_2;
                    commStopbits.Add(dataItem);
                }

                // This adds 256 addresses, 0 to 255, labelled in decimal. The counter is UInt16 so
                // that the <= 255 test can fail; a byte counter would wrap to 0 and loop forever.
                for (UInt16 address = 0; address <= 255; address++)
                {
                    dataItem = new DataItem();
                    dataItem.name = address.ToString();
                    dataItem.value = address;
                    radioAddress.Add(dataItem);
                }

                // For example, hz=5 gives "005 - 411.25 MHz" and hz=240 gives "240 - 470 MHz",
                // with D3 padding the code to three digits. freq.ToString() follows the current
                // culture, so the decimal separator can differ.
                for (UInt16 hz = LORA_RF_FREQ_MIN; hz <= LORA_RF_FREQ_MAX; hz++)
                {
                    double freq = 410.0f + hz * 0.25;
                    dataItem = new DataItem();
                    dataItem.name = string.Format("{0:D3} - {1} MHz", hz, freq.ToString());
                    dataItem.value = hz;
                    radioRfFreq.Add(dataItem);
                }

                // Each label shows the code and then the code plus 2, from "0 - 2 dbm" to "18 - 20
                // dbm", 19 entries in all.
                for (UInt16 dbm = LORA_RF_POWER_MIN; dbm <= LORA_RF_POWER_MAX; dbm++)
                {
                    dataItem = new DataItem();
                    dataItem.name = string.Format("{0} - {1} dbm", dbm, dbm +2);
                    dataItem.value = dbm;
                    radioRfPower.Add(dataItem);
                }

                // The code and the factor are equal, so the labels read "7 - 7 " through "12 - 12
                // ", each with a trailing space.
                for (UInt16 sfrate = LORA_MODEM_SF_MIN; sfrate <= LORA_MODEM_SF_MAX; sfrate++)
                {
                    dataItem = new DataItem();
                    dataItem.name = string.Format("{0} - {1} ", sfrate, sfrate);
                    dataItem.value = sfrate;
                    radioModemSF.Add(dataItem);
                }

                // bwband − MIN gives the exponents 0 to 2, so kHz takes the values 125, 250 and
                // 500, and the labels run from "7 - 125 KHz" to "9 - 500 KHz".
                for (UInt16 bwband = LORA_MODEM_BW_MIN; bwband <= LORA_MODEM_BW_MAX; bwband++)
                {
                    double kHz = 125 * Math.Pow(2, bwband - LORA_MODEM_BW_MIN);
                    dataItem = new DataItem();
                    dataItem.name = string.Format("{0} - {1} KHz", bwband, kHz.ToString());
                    dataItem.value = bwband;
                    radioModemBW.Add(dataItem);
                }

                // This builds four entries, "1 - 4/5" to "4 - 4/8".
                for (UInt16 cr = LORA_MODEM_CR_MIN; cr <= LORA_MODEM_CR_MAX; cr++)
                {
                    dataItem = new DataItem();
                    dataItem.name = string.Format("{0} - {1}/{2}", cr, 4, 4 + cr);
                    dataItem.value = cr;
                    radioModemCR.Add(dataItem);
                }

                // The bounds must stay below 0xFFFF, because at that value the UInt16 counter
                // would wrap to 0 and the <= test would never fail.
                for (UInt16 len = LORA_PACKET_PREAMBLE_LEN_MIN; len <= LORA_PACKET_PREAMBLE_LEN_MAX; len++)
                {
                    dataItem = new DataItem();
                    dataItem.name = string.Format("{0} - {1} Symbols", len, len);
                    dataItem.value = len;
                    radioPktPreambleLen.Add(dataItem);
                }
                
                // 指定语种动态配置下拉框数据源
                nSelect = Com.DrasaRen.SensorOneSet.Properties.Settings.Default.LANGUAGE_IDX;
                if (nSelect == 0) // 中文
                {
                    // There are 17 names in index order, but the loop adds only the first
                    // CONST_MEASPARAMIDX_NUM of them, which is 7.
                    String[] names = {"空气温度",
                                "空气湿度",
                                "露点",
                                "大气压",
                                "光照度-高16位",
                                "光照度-低16位",
                                "二氧化碳",
                                "土壤温度",
                                "土壤水分",
                                "土壤电导率",
                                "叶面温度",
                                "叶面湿度",
                                "土壤PH值",
                                "风速",
                                "风向",
                                "太阳辐射",
                                "降雨量"};
                    // The value is the int index i, so the list position, the entry value and the
                    // dictionary key all agree.
                    for (int i = 0; i < CONST_MEASPARAMIDX_NUM; i++)
                    {
                        dataItem = new DataItem();
                        dataItem.name = names[i];
                        dataItem.value = i;
                        paramType.Add(dataItem);
                    }
                }
                else // 英语
                {
                    String[] names = {"Air Temperature",
                                "Air Humidity",
                                "Dew",
                                "Baro",
                                "Illuminance-High 16 Bits",
                                "Illuminance-Low 16 Bits",
                                "CO2",
                                "Soil Temperature",
                                "Soil Moisture",
                                "Soil EC",
                                "Leaf Temperature",
                                "Leaf Wetness",
                                "PH",
                                "Wind Speed",
                                "Wind Direction",
                                "Solar Radiation",
                                "Rain Gauge"};
                    for (int i = 0; i < CONST_MEASPARAMIDX_NUM; i++)
                    {
                        dataItem = new DataItem();
                        dataItem.name = names[i];
                        dataItem.value = i;
                        paramType.Add(dataItem);
                    }
                }

                // These arrays are indexed like the names. A change in one must be made at the
                // same position in the others, or a label gets paired with another index's unit,
                // divisor or sign.
                String[] units = {"℃", "%", "℃", "mbar", "Lux", "Lux", "ppm", "℃", "%", "us/cm", "℃", "%", "PH", "m/s", "°", "W/m2", "mm"};
                Double[] divides = { 100, 100, 100, 10, 1, 1, 1, 100, 100, 1, 100, 100, 100, 1, 1, 1, 1 };
                bool[] signs = { true, false, true, false, false, false, false, true, false, false,
                                true, false, false, false, false, false, false};
                // Dictionary.Add throws on a duplicate key, but this block runs once, so each key
                // from 0 to NUM−1 is added exactly once. For example, key 0 maps to ℃, 100 and
                // true.
                for (int i = 0; i < CONST_MEASPARAMIDX_NUM; i++)
                {
                    dictParamTypeUnitMapping.Add(i, units[i]);
                    dictParamTypeDivideMapping.Add(i, divides[i]);
                    dictParamTypeSignMapping.Add(i, signs[i]);
                }

                // 指定语种动态配置下拉框数据源
                nSelect = Com.DrasaRen.SensorOneSet.Properties.Settings.Default.LANGUAGE_IDX;
                // Both languages add mode 0 and then mode 1, so a list position equals the mode
                // code.
                if (nSelect == 0) // 中文
                {
                    dataItem = new DataItem();
                    dataItem.name = "连续测量";
                    dataItem.value = CONST_CO2WORKMODE_CONTINIOUS;
                    co2ConfigWorkMode.Add(dataItem);

                    dataItem = new DataItem();
                    dataItem.name = "间歇测量";
                    dataItem.value = CONST_CO2WORKMODE_PERIOD;
                    co2ConfigWorkMode.Add(dataItem);
                }
                else // 英语
                {
                    dataItem = new DataItem();
                    dataItem.name = "Continious";
                    dataItem.value = CONST_CO2WORKMODE_CONTINIOUS;
                    co2ConfigWorkMode.Add(dataItem);

                    dataItem = new DataItem();
                    dataItem.name = "Periodical";
                    dataItem.value = CONST_CO2WORKMODE_PERIOD;
                    co2ConfigWorkMode.Add(dataItem);
                }
            }

            /// <summary>
            /// An instance carries no state, since every table lives in the static members.
            /// </summary>
            public DAISY20DataModel()
            {
            }
    }
}
