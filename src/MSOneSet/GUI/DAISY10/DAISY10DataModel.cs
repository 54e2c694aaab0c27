/*
 * Defines the constants for a device's register addresses, coded option values and ranges. A
 * static constructor runs once before any static member is first used. It fills the public
 * ArrayLists with DataItem entries that pair display text with a coded value, and builds three
 * lookup dictionaries keyed by measurement index. Most loops take their bounds from the MIN/MAX
 * fields, so changing those fields changes how many entries the lists get. All this state is
 * static and shared by every user of the class, and most fields are plain static rather than const
 * or readonly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Com.DrasaRen.MSOneSet.Common;

namespace Com.DrasaRen.MSOneSet.GUI.DAISY10
{
    // GUI相关的数据字典
    public class DAISY10DataModel
    {
        #region 系统数据字典定义 - 用于 GUI显示的app字段

        // 型号定义
        public const ushort MODULEINFO_PRODUCT_NUMBER = 10;

        public static readonly ushort MODULEINFO_PRODUCT_SERIES = 0x0609;

        public static readonly ushort MODULEINFO_VERSION_HARDWARE = 0x0100;
        public static readonly ushort MODULEINFO_VERSION_SOFTWARE = 0x0100;

        // 通讯配置
        public static readonly ushort SERCOMM_BAUDRATE_1200 = 0;
        /// <summary>
        /// Baud-rate codes run 0 to 5 in rising speed, and commBaudrate adds them in the same
        /// order, so an item's position in that list equals its code.
        /// </summary>
        public static readonly ushort SERCOMM_BAUDRATE_2400 = 1;
        public static readonly ushort SERCOMM_BAUDRATE_4800 = 2;
        public static readonly ushort SERCOMM_BAUDRATE_9600 = 3;
        public static readonly ushort SERCOMM_BAUDRATE_19200 = 4;
        public static readonly ushort SERCOMM_BAUDRATE_38400 = 5;
        /// <summary>
        /// These codes are separate small enumerations per setting, so the same number (0 or 1)
        /// means different things in each group.
        /// </summary>
        public static readonly ushort SERCOMM_PROTOCOL_MODRTU = 0;
        public static readonly ushort SERCOMM_PROTOCOL_MODASC = 1;
        public static readonly ushort SERCOMM_PARITY_NONE = 0;
        public static readonly ushort SERCOMM_PARITY_EVEN = 1;
        public static readonly ushort SERCOMM_PARITY_ODD = 2;
        public static readonly ushort SERCOMM_DATABITS_7 = 0;
        public static readonly ushort SERCOMM_DATABITS_8 = 1;
        public static readonly ushort SERCOMM_STOPBITS_1 = 0;
        public static readonly ushort SERCOMM_STOPBITS_2 = 1;

        // 参数修改保护锁
        public static ushort DEBUGENABLE_PASSWORD1 = 1949;      // 用于解锁用户级参数
        public static ushort DEBUGENABLE_PASSWORD2 = 1953;      // 用于解锁工程级参数

        // 无线模块配置 - 扩频因子
        public static ushort LORA_MODEM_SF_7 = 7;
        /// <summary>
        /// Static field initializers run in textual order before the static constructor body, so
        /// the MIN/MAX aliases below pick up the values of the fields declared above them.
        /// </summary>
        public static ushort LORA_MODEM_SF_8 = 8;
        public static ushort LORA_MODEM_SF_9 = 9;
        public static ushort LORA_MODEM_SF_10 = 10;
        public static ushort LORA_MODEM_SF_11 = 11;
        public static ushort LORA_MODEM_SF_12 = 12;
        /// <summary>
        /// The spread-factor loop walks MIN to MAX inclusive, giving six entries with codes 7
        /// through 12.
        /// </summary>
        public static ushort LORA_MODEM_SF_MIN = LORA_MODEM_SF_7;
        public static ushort LORA_MODEM_SF_MAX = LORA_MODEM_SF_12;

        // 无线模块配置 - 带宽
        public static ushort LORA_MODEM_BW_125KHZ = 7;
        /// <summary>
        /// Bandwidth codes 7, 8 and 9 each double the previous step. The constructor labels code bw
        /// as 125 × 2^(bw − MIN), so 7 → 125, 8 → 250 and 9 → 500 KHz.
        /// </summary>
        public static ushort LORA_MODEM_BW_250KHZ = 8;
        public static ushort LORA_MODEM_BW_500KHZ = 9;
        public static ushort LORA_MODEM_BW_MIN = LORA_MODEM_BW_125KHZ;
        public static ushort LORA_MODEM_BW_MAX = LORA_MODEM_BW_500KHZ;

        // 无线模块配置 - 编码率
        public static ushort LORA_MODEM_CR_4_5 = 1;
        /// <summary>
        /// Coding-rate code cr is labelled 4/(4+cr), so code 1 → 4/5 and code 4 → 4/8. The loop
        /// yields four entries.
        /// </summary>
        public static ushort LORA_MODEM_CR_4_6 = 2;
        public static ushort LORA_MODEM_CR_4_7 = 3;
        public static ushort LORA_MODEM_CR_4_8 = 4;
        public static ushort LORA_MODEM_CR_MIN = LORA_MODEM_CR_4_5;
        public static ushort LORA_MODEM_CR_MAX = LORA_MODEM_CR_4_8;

        // 无线模块配置 - 频率
        public static ushort LORA_RF_FREQ_DEF = 240;
        /// <summary>
        /// Frequency values are channel numbers, not MHz. The constructor builds entries 0 to 460
        /// inclusive (461 items), each labelled 410 + channel × 0.25 MHz. For example, channel 240
        /// → 470 MHz and channel 460 → 525 MHz.
        /// </summary>
        public static ushort LORA_RF_FREQ_MIN = 0;
        public static ushort LORA_RF_FREQ_MAX = 460;

        // 无线模块配置 - 发射功率
        public static ushort LORA_RF_POWER_2DBM = 0;
        /// <summary>
        /// Power codes are offset by 2 from dBm: code 0 is 2 dBm and code 18 is 20 dBm. The loop
        /// from MIN to MAX gives 19 entries.
        /// </summary>
        public static ushort LORA_RF_POWER_3DBM = 1;
        public static ushort LORA_RF_POWER_4DBM = 2;
        public static ushort LORA_RF_POWER_5DBM = 3;
        public static ushort LORA_RF_POWER_6DBM = 4;
        public static ushort LORA_RF_POWER_7DBM = 5;
        public static ushort LORA_RF_POWER_8DBM = 6;
        public static ushort LORA_RF_POWER_9DBM = 7;
        public static ushort LORA_RF_POWER_10DBM = 8;
        public static ushort LORA_RF_POWER_11DBM = 9;
        public static ushort LORA_RF_POWER_12DBM = 10;
        public static ushort LORA_RF_POWER_13DBM = 11;
        public static ushort LORA_RF_POWER_14DBM = 12;
        public static ushort LORA_RF_POWER_15DBM = 13;
        public static ushort LORA_RF_POWER_16DBM = 14;
        public static ushort LORA_RF_POWER_17DBM = 15;
        public static ushort LORA_RF_POWER_18DBM = 16;
        public static ushort LORA_RF_POWER_19DBM = 17;
        public static ushort LORA_RF_POWER_20DBM = 18;
        public static ushort LORA_RF_POWER_MIN = LORA_RF_POWER_2DBM;
        public static ushort LORA_RF_POWER_MAX = LORA_RF_POWER_20DBM;

        // 无线模块配置 - 同步字
        public static ushort LORA_MAC_PRIVATE_SYNCWORD = 0x12;
        /// <summary>
        /// The radioSyncWord list in the constructor uses literal 0x12 and 0x34 rather than these
        /// fields, so assigning new values here does not change that list.
        /// </summary>
        public static ushort LORA_MAC_PUBLIC_SYNCWORD = 0x34;

        // 无线模块配置 - 前导码长度
        public static ushort LORA_PACKET_PREAMBLE_LEN_DEF = 8;
        public static ushort LORA_PACKET_PREAMBLE_LEN_0 = 0;
        /// <summary>
        /// This field holds 255 and is the upper bound of the preamble loop. radioPktPreambleLen
        /// therefore gets 256 entries, 0 to 255.
        /// </summary>
        public static ushort LORA_PACKET_PREAMBLE_LEN_65535 = 255;
        public static ushort LORA_PACKET_PREAMBLE_LEN_MIN = LORA_PACKET_PREAMBLE_LEN_0;
        public static ushort LORA_PACKET_PREAMBLE_LEN_MAX = LORA_PACKET_PREAMBLE_LEN_65535;

        /// <summary>
        /// Default/maximum pairs for wireless settings. The shown list-building loops take their
        /// bounds from other fields or literals, not from these.
        /// </summary>
        public static ushort CONST_LORACFG_SYNCWORD_DEF = 0;
        public static ushort CONST_LORACFG_SYNCWORD_MAX = 255;
        public static ushort CONST_LORACFG_ADDRESS_DEF = 0;
        public static ushort CONST_LORACFG_ADDRESS_MAX = 65535;
        public static ushort CONST_LORACFG_CHANNEL_DEF = 0;
        public static ushort CONST_LORACFG_CHANNEL_MAX = 159;
        public static ushort CONST_LORACFG_TXPOWER_DEF = 0;
        public static ushort CONST_LORACFG_TXPOWER_MAX = 7;

        // 测量参数索引
        public static ushort CONST_MEASPARAMIDX_NUM = 17;
        /// <summary>
        /// Measurement indices 0 to 16. This order must match the paramNames, units, divisors and
        /// signedFlags arrays in the constructor, because those arrays are read position by
        /// position with these indices.
        /// </summary>
        public static ushort CONST_MEASPARAMIDX_AITE = 0;
        public static ushort CONST_MEASPARAMIDX_AIHU = 1;
        public static ushort CONST_MEASPARAMIDX_AIDE = 2;
        public static ushort CONST_MEASPARAMIDX_AIPR = 3;
        public static ushort CONST_MEASPARAMIDX_SUHI = 4;
        public static ushort CONST_MEASPARAMIDX_SULO = 5;
        public static ushort CONST_MEASPARAMIDX_AICD = 6;
        public static ushort CONST_MEASPARAMIDX_SOTE = 7;
        public static ushort CONST_MEASPARAMIDX_SOMO = 8;
        public static ushort CONST_MEASPARAMIDX_SOEC = 9;
        public static ushort CONST_MEASPARAMIDX_LETE = 10;
        public static ushort CONST_MEASPARAMIDX_LEWE = 11;
        public static ushort CONST_MEASPARAMIDX_SOPH = 12;
        public static ushort CONST_MEASPARAMIDX_WSPD = 13;
        public static ushort CONST_MEASPARAMIDX_WDIR = 14;
        public static ushort CONST_MEASPARAMIDX_SORA = 15;
        public static ushort CONST_MEASPARAMIDX_RAIN = 16;

        // 测量值寄存器
        public static ushort REG_MEAS_NUM = 17;
        /// <summary>
        /// Measurement value registers are numbered 0 to 16, the same as the measurement indices,
        /// and REG_MEAS_NUM counts them.
        /// </summary>
        public static ushort REG_MEAS_0 = 0;
        public static ushort REG_MEAS_1 = 1;
        public static ushort REG_MEAS_2 = 2;
        public static ushort REG_MEAS_3 = 3;
        public static ushort REG_MEAS_4 = 4;
        public static ushort REG_MEAS_5 = 5;
        public static ushort REG_MEAS_6 = 6;
        public static ushort REG_MEAS_7 = 7;
        public static ushort REG_MEAS_8 = 8;
        public static ushort REG_MEAS_9 = 9;
        public static ushort REG_MEAS_10 = 10;
        public static ushort REG_MEAS_11 = 11;
        public static ushort REG_MEAS_12 = 12;
        public static ushort REG_MEAS_13 = 13;
        public static ushort REG_MEAS_14 = 14;
        public static ushort REG_MEAS_15 = 15;
        public static ushort REG_MEAS_16 = 16;

        // 参数类型寄存器
        public static ushort REG_MBR_PARAMTYPE_NUM = 17;
        /// <summary>
        /// Each parameter-type register is 0x0100 plus the measurement index. For example, index 10
        /// → 0x010A and index 16 → 0x0110.
        /// </summary>
        public static ushort REG_MBR_PARAMTYPE_0 = 0x0100;
        public static ushort REG_MBR_PARAMTYPE_1 = 0x0101;
        public static ushort REG_MBR_PARAMTYPE_2 = 0x0102;
        public static ushort REG_MBR_PARAMTYPE_3 = 0x0103;
        public static ushort REG_MBR_PARAMTYPE_4 = 0x0104;
        public static ushort REG_MBR_PARAMTYPE_5 = 0x0105;
        public static ushort REG_MBR_PARAMTYPE_6 = 0x0106;
        public static ushort REG_MBR_PARAMTYPE_7 = 0x0107;
        public static ushort REG_MBR_PARAMTYPE_8 = 0x0108;
        public static ushort REG_MBR_PARAMTYPE_9 = 0x0109;
        public static ushort REG_MBR_PARAMTYPE_10 = 0x010A;
        public static ushort REG_MBR_PARAMTYPE_11 = 0x010B;
        public static ushort REG_MBR_PARAMTYPE_12 = 0x010C;
        public static ushort REG_MBR_PARAMTYPE_13 = 0x010D;
        public static ushort REG_MBR_PARAMTYPE_14 = 0x010E;
        public static ushort REG_MBR_PARAMTYPE_15 = 0x010F;
        public static ushort REG_MBR_PARAMTYPE_16 = 0x0110;

        // 串口通讯寄存器
        public static ushort MBR_USART_NUM = 8;
        /// <summary>
        /// The serial-port registers form a contiguous block from 0x0200 to 0x0207. MBR_USART_NUM
        /// equals the eight addresses listed.
        /// </summary>
        public static ushort MBR_USART_ADDRESS = 0x0200;
        public static ushort MBR_USART_BAUDRATE = 0x0201;
        public static ushort MBR_USART_PROTOCOL = 0x0202;
        public static ushort MBR_USART_PARITY = 0x0203;
        public static ushort MBR_USART_DATABITS = 0x0204;
        public static ushort MBR_USART_STOPBITS = 0x0205;
        public static ushort MBR_USART_RESPONSEDELAY = 0x0206;
        public static ushort MBR_USART_ACTIVEOUTPUTINTERVAL = 0x0207;

        // 设备名称及版本寄存器
        public static ushort MBR_DEVICE_NAMEVERSION_NUM = 4;
        /// <summary>
        /// Four contiguous registers from 0x0210 to 0x0213, counted by MBR_DEVICE_NAMEVERSION_NUM.
        /// </summary>
        public static ushort MBR_DEVICE_MODULENAME1 = 0x0210;
        public static ushort MBR_DEVICE_MODULENAME2 = 0x0211;
        public static ushort MBR_DEVICE_VERSION1 = 0x0212;
        public static ushort MBR_DEVICE_VERSION2 = 0x0213;

        // 设备状态寄存器
        public static ushort MBR_DEVICESTATUS_NUM = 2;
        /// <summary>
        /// Two contiguous status registers at 0x0220 and 0x0221.
        /// </summary>
        public static ushort MBR_DEVICESTATUS_RSSIPKT = 0x0220;
        public static ushort MBR_DEVICESTATUS_SNRPKT = 0x0221;

        // 无线模块配置寄存器
        public static ushort MBR_LORACFG_NUM = 8;
        /// <summary>
        /// The wireless configuration block runs contiguously from 0x0300 to 0x0307, eight
        /// registers in the order syncword, address, frequency, power, SF, BW, CR and preamble
        /// length.
        /// </summary>
        public static ushort MBR_LORACFG_SYNCWORD = 0x0300;
        public static ushort MBR_LORACFG_ADDRESS = 0x0301;
        public static ushort MBR_LORACFG_RFFREQ = 0x0302;
        public static ushort MBR_LORACFG_RFPOWER = 0x0303;
        public static ushort MBR_LORACFG_MODEMSF = 0x0304;
        public static ushort MBR_LORACFG_MODEMBW = 0x0305;
        public static ushort MBR_LORACFG_MODEMCR = 0x0306;
        public static ushort MBR_LORACFG_PKTPREAMBLELEN = 0x0307;

        /// <summary>
        /// A block of one register, kept apart from the 0x0200 serial block at its own address
        /// 0xEF00.
        /// </summary>
        public static ushort MBR_ADDTCFG_NUM = 1;
        public static ushort MBR_USART_SWITCHADDRESS = 0xEF00;

        // 模块信息寄存器
        public static ushort MBR_D_MODINFO_NUM = 4;
        /// <summary>
        /// MBR_D_MODINFO_NUM counts only 0xF000 to 0xF003. The registers at 0xF010 to 0xF012 below
        /// sit outside that count.
        /// </summary>
        public static ushort MBR_D_MODINFO_YYYY = 0xF000;
        public static ushort MBR_D_MODINFO_MMDD = 0xF001;
        public static ushort MBR_D_MODINFO_HHMM = 0xF002;
        public static ushort MBR_D_MODINFO_PRODUCTID = 0xF003;
        public static ushort MBR_D_MEASUREMODE = 0xF010;
        public static ushort MBR_D_RESTART = 0xF011;
        public static ushort MBR_D_SYSTEMOFFSET = 0xF012;

        // 调试使能密码寄存器
        public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM = 2;
        /// <summary>
        /// These two registers, 0xF005 and 0xF006, fall in the gap between the module-info block
        /// and 0xF010.
        /// </summary>
        public static ushort MBR_D_DEBUGENABLE_PASSWORD1 = 0xF005;
        public static ushort MBR_D_DEBUGENABLE_PASSWORD2 = 0xF006;

        // 测量参数使能配置寄存器
        public static ushort CONST_MEASPARAMBIT_EN = 1;
        /// <summary>
        /// The count is tied to REG_MEAS_NUM (17). Addresses run 0xF040 plus the measurement index,
        /// so AITE at index 0 → 0xF040 and RAIN at index 16 → 0xF050.
        /// </summary>
        public static ushort MBR_MEASUREPARAMCFG_NUM = REG_MEAS_NUM;
        public static ushort MBR_MEASUREPARAMCFG_AITE = 0xF040;
        public static ushort MBR_MEASUREPARAMCFG_AIHU = 0xF041;
        public static ushort MBR_MEASUREPARAMCFG_AIDE = 0xF042;
        public static ushort MBR_MEASUREPARAMCFG_AIPR = 0xF043;
        public static ushort MBR_MEASUREPARAMCFG_SUHI = 0xF044;
        public static ushort MBR_MEASUREPARAMCFG_SULO = 0xF045;
        public static ushort MBR_MEASUREPARAMCFG_AICD = 0xF046;
        public static ushort MBR_MEASUREPARAMCFG_SOTE = 0xF047;
        public static ushort MBR_MEASUREPARAMCFG_SOMO = 0xF048;
        public static ushort MBR_MEASUREPARAMCFG_SOEC = 0xF049;
        public static ushort MBR_MEASUREPARAMCFG_LETE = 0xF04A;
        public static ushort MBR_MEASUREPARAMCFG_LEWE = 0xF04B;
        public static ushort MBR_MEASUREPARAMCFG_SOPH = 0xF04C;
        public static ushort MBR_MEASUREPARAMCFG_WSPD = 0xF04D;
        public static ushort MBR_MEASUREPARAMCFG_WDIR = 0xF04E;
        public static ushort MBR_MEASUREPARAMCFG_SORA = 0xF04F;
        public static ushort MBR_MEASUREPARAMCFG_RAIN = 0xF050;


        // 以上，main panel
        //#############################################################################
        // 以下，setup panel UI相关数据挂载
        public static ArrayList commBaudrate = new ArrayList();
        /// <summary>
        /// Each list holds DataItem objects added once by the static constructor. They are shared
        /// by every caller, so anything added or removed elsewhere changes what all later users
        /// see.
        /// </summary>
        public static ArrayList commProtocol = new ArrayList();
        public static ArrayList commParity = new ArrayList();
        public static ArrayList commDatabits = new ArrayList();
        public static ArrayList commStopbits = new ArrayList();
        public static ArrayList radioSyncWord = new ArrayList();
        public static ArrayList radioAddress = new ArrayList();
        public static ArrayList radioRfFreq = new ArrayList();
        public static ArrayList radioRfPower = new ArrayList();
        public static ArrayList radioModemSF = new ArrayList();
        public static ArrayList radioModemBW = new ArrayList();
        public static ArrayList radioModemCR = new ArrayList();
        public static ArrayList radioPktPreambleLen = new ArrayList();
        public static ArrayList paramType = new ArrayList();
        /// <summary>
        /// These three dictionaries are keyed by measurement index 0 to 16 and give the unit text,
        /// the divisor and whether the value is signed, all filled from parallel arrays in the
        /// constructor.
        /// </summary>
        public static Dictionary<int, string> dictParamTypeUnitMapping = new Dictionary<int, string>();
        public static Dictionary<int, double> dictParamTypeDivideMapping = new Dictionary<int, double>();
        public static Dictionary<int, bool> dictParamTypeSignMapping = new Dictionary<int, bool>();
        //#############################################################################
        #endregion

        static DAISY10DataModel()
        {
            // 波特率
            DataItem item = new DataItem();
            // A fresh DataItem is created before each entry, and the same local variable is
            // reassigned throughout the constructor.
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

            // 协议
            item = new DataItem();
            // Only the RTU code is offered here. SERCOMM_PROTOCOL_MODASC gets no list entry, so a
            // device reporting code 1 has no matching item.
            item.name = "Modbus-RTU";
            item.value = SERCOMM_PROTOCOL_MODRTU;
            commProtocol.Add(item);

            // 校验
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

            // 数据位
            item = new DataItem();
            // Only the 8-bit code (1) is listed. SERCOMM_DATABITS_7 (0) has no entry.
            item.name = "8位";
            item.value = SERCOMM_DATABITS_8;
            commDatabits.Add(item);

            // 停止位
            item = new DataItem();
            item.name = "1位";
            item.value = SERCOMM_STOPBITS_1;
            commStopbits.Add(item);
            item = new DataItem();
            item.name = "2位";
            item.value = SERCOMM_STOPBITS_2;
            commStopbits.Add(item);

            // 同步字
            item = new DataItem();
            // Name and value are both written from literals, so keep them in step with each other
            // if either changes.
            item.name = "0x12";
            item.value = 0x12;
            radioSyncWord.Add(item);
            item = new DataItem();
            item.name = "0x34";
            item.value = 0x34;
            radioSyncWord.Add(item);

            // 地址
            for (int address = 0; address <= 255; address++)
            {
                // The address list holds 256 entries, 0 to 255, whose value equals the number
                // shown.
                item = new DataItem();
                item.name = address.ToString();
                item.value = address;
                radioAddress.Add(item);
            }

            // 频率
            for (int channel = 0; channel <= LORA_RF_FREQ_MAX; channel++)
            {
                // Channel 1 gives 410 + 0.25 = 410.25. freqMHz.ToString() uses the current
                // culture, so the decimal separator in the label can differ by locale.
                double freqMHz = 410d + channel * 0.25;
                item = new DataItem();
                // {0:D3} pads the channel to three digits, so channel 5 becomes "005 - 411.25 MHz"
                // with a period separator.
                item.name = string.Format("{0:D3} - {1} MHz", channel, freqMHz.ToString());
                item.value = channel;
                radioRfFreq.Add(item);
            }

            // 发射功率
            for (int power = LORA_RF_POWER_MIN; power <= LORA_RF_POWER_MAX; power++)
            {
                item = new DataItem();
                // The label shows the code and then code + 2 as dBm. For example, power 18 → "18 -
                // 20 dbm".
                item.name = string.Format("{0} - {1} dbm", power, power + 2);
                item.value = power;
                radioRfPower.Add(item);
            }

            // 扩频因子
            for (int sf = LORA_MODEM_SF_MIN; sf <= LORA_MODEM_SF_MAX; sf++)
            {
                item = new DataItem();
                // The code is printed twice with a trailing space, for example "7 - 7 ".
                item.name = string.Format("{0} - {1} ", sf, sf);
                item.value = sf;
                radioModemSF.Add(item);
            }

            // 带宽
            for (int bw = LORA_MODEM_BW_MIN; bw <= LORA_MODEM_BW_MAX; bw++)
            {
                // Math.Pow works in double, and bw − LORA_MODEM_BW_MIN is 0, 1 or 2, giving 125,
                // 250 or 500. ToString prints these without decimals.
                double bandwidthKHz = 125d * Math.Pow(2d, bw - LORA_MODEM_BW_MIN);
                item = new DataItem();
                item.name = string.Format("{0} - {1} KHz", bw, bandwidthKHz.ToString());
                item.value = bw;
                radioModemBW.Add(item);
            }

            // 编码率
            for (int cr = LORA_MODEM_CR_MIN; cr <= LORA_MODEM_CR_MAX; cr++)
            {
                item = new DataItem();
                // For example, cr = 3 gives "3 - 4/7".
                item.name = string.Format("{0} - {1}/{2}", cr, 4, 4 + cr);
                item.value = cr;
                radioModemCR.Add(item);
            }

            // 前导码长度
            for (int preambleLen = LORA_PACKET_PREAMBLE_LEN_MIN; preambleLen <= LORA_PACKET_PREAMBLE_LEN_MAX; preambleLen++)
            {
                item = new DataItem();
                // For example, preambleLen 8, the LORA_PACKET_PREAMBLE_LEN_DEF value, gives "8 - 8
                // Symbols".
                item.name = string.Format("{0} - {1} Symbols", preambleLen, preambleLen);
                item.value = preambleLen;
                radioPktPreambleLen.Add(item);
            }

            // 参数类型
            string[] paramNames = new string[] { "空气温度", "空气湿度", "露点", "大气压", "光照度-高16位", "光照度-低16位", "二氧化碳", "土壤温度", "土壤水分", "土壤电导率", "叶面温度", "叶面湿度", "土壤PH值", "风速", "风向", "太阳辐射", "降雨量" };
            // The loop bound is CONST_MEASPARAMIDX_NUM, so paramNames must hold at least 17 names.
            // A shorter array throws while the type is being initialized, which makes every later
            // use of the class fail.
            for (int index = 0; index < CONST_MEASPARAMIDX_NUM; index++)
            {
                item = new DataItem();
                item.name = paramNames[index];
                // The value stored is the measurement index itself, not a register address, so it
                // lines up with the CONST_MEASPARAMIDX fields and the dictionary keys below.
                item.value = index;
                paramType.Add(item);
            }

            // 参数类型 - 单位 / 除数 / 是否有符号
            string[] units = new string[] { "℃", "%", "℃", "mbar", "Lux", "Lux", "ppm", "℃", "%", "us/cm", "℃", "%", "PH", "m/s", "°", "W/m2", "mm" };
            // The divisor per index is 100 for the temperature, humidity, moisture and PH entries,
            // 10 for index 3 (mbar), and 1 for the rest.
            double[] divisors = new double[] { 100d, 100d, 100d, 10d, 1d, 1d, 1d, 100d, 100d, 1d, 100d, 100d, 100d, 1d, 1d, 1d, 1d };
            // True only at indices 0, 2, 7 and 10 (air temperature, dew point, soil temperature,
            // leaf temperature). All other entries are flagged unsigned.
            bool[] signedFlags = new bool[] { true, false, true, false, false, false, false, true, false, false, true, false, false, false, false, false, false };
            for (int index = 0; index < CONST_MEASPARAMIDX_NUM; index++)
            {
                // Dictionary.Add throws on a repeated key. The loop index is unique on each pass,
                // and the static constructor runs once, so each key is added exactly once.
                dictParamTypeUnitMapping.Add(index, units[index]);
                dictParamTypeDivideMapping.Add(index, divisors[index]);
                dictParamTypeSignMapping.Add(index, signedFlags[index]);
            }
        }
    }
}
