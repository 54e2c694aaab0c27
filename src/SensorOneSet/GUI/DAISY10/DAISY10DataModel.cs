/*
 * Builds the static lookup data that a configuration screen for one sensor-node model needs:
 * register addresses, the coded values that are written into them, and the display lists offered
 * for each setting. Numeric constants give each register block's start address and a _NUM count of
 * its contiguous registers. The static constructor runs once, before the class is first used, and
 * fills every ArrayList with DataItem entries. Each entry pairs display text with the coded value
 * that goes to the device. It also fills three dictionaries keyed by measurement index, giving
 * each index a unit, a scale factor and a signedness flag.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Net.Sockets;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;
using Modbus.Device;

namespace Com.DrasaRen.SensorOneSet.GUI.DAISY10
{
    /**
     * DAISY10 data model.
     */
    public class DAISY10DataModel
    {
        /// <summary>
        /// Each list holds DataItem objects whose name is the text shown to the user and whose
        /// value is the code for the device. Only the static constructor fills them, and it fills
        /// them once, so a list's contents and order are fixed for the life of the process.
        /// </summary>
        public static ArrayList commBaudrate = new ArrayList();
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
        /// Keys run from 0 to CONST_MEASPARAMIDX_NUM - 1 (0..16), the same indexes as the paramType
        /// entries. Index i gets the i-th element of the unit, scale and sign arrays built at the
        /// end of the static constructor.
        /// </summary>
        public static Dictionary<int, string> dictParamTypeUnitMapping = new Dictionary<int, string>();
        public static Dictionary<int, double> dictParamTypeDivideMapping = new Dictionary<int, double>();
        public static Dictionary<int, Boolean> dictParamTypeSignMapping = new Dictionary<int, bool>();

        /** Product series, Hex format, 0x0601 indicates 06 series. */
        public static readonly ushort MODULEINFO_PRODUCT_SERIES = 0x0609;
        /** Product number, 10-DAISY10. */
        public const ushort MODULEINFO_PRODUCT_NUMBER = 10;
        /** Hardware version, Hex format, 0x0100 indicates version V1.0. */
        public static readonly ushort MODULEINFO_VERSION_HARDWARE = 0x0100;
        /** Software version, Hex format, 0x0100 indicates version V1.0. */
        public static readonly ushort MODULEINFO_VERSION_SOFTWARE = 0x0100;
        /** Communication baud rate setting. */
        public static readonly ushort SERCOMM_BAUDRATE_1200 = 0x0000;
        /// <summary>
        /// These values are codes, not bit rates. The commBaudrate list pairs each code with its
        /// rate text, so "9600bps" is sent as 3.
        /// </summary>
        public static readonly ushort SERCOMM_BAUDRATE_2400 = 0x0001;
        public static readonly ushort SERCOMM_BAUDRATE_4800 = 0x0002;
        public static readonly ushort SERCOMM_BAUDRATE_9600 = 0x0003;
        public static readonly ushort SERCOMM_BAUDRATE_19200 = 0x0004;
        public static readonly ushort SERCOMM_BAUDRATE_38400 = 0x0005;
        /** Communication protocol setting. */
        public static readonly ushort SERCOMM_PROTOCOL_MODRTU = 0x0000;
        public static readonly ushort SERCOMM_PROTOCOL_MODASC = 0x0001;
        /** Communication check bit setting. */
        public static readonly ushort SERCOMM_PARITY_NONE = 0x0000;
        public static readonly ushort SERCOMM_PARITY_EVEN = 0x0001;
        public static readonly ushort SERCOMM_PARITY_ODD = 0x0002;
        /** Communication data bit setting. */
        public static readonly ushort SERCOMM_DATABITS_7 = 0x0000;
        public static readonly ushort SERCOMM_DATABITS_8 = 0x0001;
        /** Communication stop bit setting. */
        public static readonly ushort SERCOMM_STOPBITS_1 = 0x0000;
        public static readonly ushort SERCOMM_STOPBITS_2 = 0x0001;
        /** Debug function enables password. */
        public static ushort DEBUGENABLE_PASSWORD1 = 0x079D;
        public static ushort DEBUGENABLE_PASSWORD2 = 0x07A1;
        /** LORA configuration constants. */
        public static ushort LORA_MODEM_SF_7 = 7;
        public static ushort LORA_MODEM_SF_8 = 8;
        public static ushort LORA_MODEM_SF_9 = 9;
        public static ushort LORA_MODEM_SF_10 = 10;
        public static ushort LORA_MODEM_SF_11 = 11;
        public static ushort LORA_MODEM_SF_12 = 12;
        public static ushort LORA_MODEM_SF_MIN = LORA_MODEM_SF_7;
        public static ushort LORA_MODEM_SF_MAX = LORA_MODEM_SF_12;
        /// <summary>
        /// Bandwidth codes start at 7, not 0. The static constructor derives the displayed kHz from
        /// the code's distance above LORA_MODEM_BW_MIN.
        /// </summary>
        public static ushort LORA_MODEM_BW_125KHZ = 7;
        public static ushort LORA_MODEM_BW_250KHZ = 8;
        public static ushort LORA_MODEM_BW_500KHZ = 9;
        public static ushort LORA_MODEM_BW_MIN = LORA_MODEM_BW_125KHZ;
        public static ushort LORA_MODEM_BW_MAX = LORA_MODEM_BW_500KHZ;
        /// <summary>
        /// Coding-rate code i is shown as 4/(4+i), so code 1 is 4/5 and code 4 is 4/8.
        /// </summary>
        public static ushort LORA_MODEM_CR_4_5 = 1;
        public static ushort LORA_MODEM_CR_4_6 = 2;
        public static ushort LORA_MODEM_CR_4_7 = 3;
        public static ushort LORA_MODEM_CR_4_8 = 4;
        public static ushort LORA_MODEM_CR_MIN = LORA_MODEM_CR_4_5;
        public static ushort LORA_MODEM_CR_MAX = LORA_MODEM_CR_4_8;
        /// <summary>
        /// This value is a channel code, not a frequency. The static constructor shows code i as
        /// 410 + 0.25 * i MHz, so the default 240 reads as 470 MHz.
        /// </summary>
        public static ushort LORA_RF_FREQ_DEF = 240;
        public static ushort LORA_RF_FREQ_MIN = 0;
        public static ushort LORA_RF_FREQ_MAX = 460;
        /// <summary>
        /// Power code i stands for i + 2 dBm. Code 0 is 2 dBm and code 18 is 20 dBm, which is the
        /// offset the radioRfPower display text applies.
        /// </summary>
        public static ushort LORA_RF_POWER_2DBM = 0;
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
        /// <summary>
        /// These are the only two sync-word choices placed in radioSyncWord.
        /// </summary>
        public static ushort LORA_MAC_PRIVATE_SYNCWORD = 0x12;
        public static ushort LORA_MAC_PUBLIC_SYNCWORD = 0x34;
        public static ushort LORA_PACKET_PREAMBLE_LEN_DEF = 8;
        public static ushort LORA_PACKET_PREAMBLE_LEN_0 = 0;
        public static ushort LORA_PACKET_PREAMBLE_LEN_65535 = 255;
        public static ushort LORA_PACKET_PREAMBLE_LEN_MIN = LORA_PACKET_PREAMBLE_LEN_0;
        public static ushort LORA_PACKET_PREAMBLE_LEN_MAX = LORA_PACKET_PREAMBLE_LEN_65535;
        /// <summary>
        /// These fields are default and upper-bound pairs for the radio settings. Nothing in this
        /// class reads them.
        /// </summary>
        public static ushort CONST_LORACFG_SYNCWORD_DEF = 0;
        public static ushort CONST_LORACFG_SYNCWORD_MAX = 255;
        public static ushort CONST_LORACFG_ADDRESS_DEF = 0;
        public static ushort CONST_LORACFG_ADDRESS_MAX = 0xffff;
        public static ushort CONST_LORACFG_CHANNEL_DEF = 0;
        public static ushort CONST_LORACFG_CHANNEL_MAX = 159;
        public static ushort CONST_LORACFG_TXPOWER_DEF = 0;
        public static ushort CONST_LORACFG_TXPOWER_MAX = 7;

        /** 允许参与测量的参数. */
        public static ushort CONST_MEASPARAMIDX_NUM = 17;
        /// <summary>
        /// These are measurement indexes 0..16, and NUM is their count. The order must match the
        /// name arrays and the unit, scale and sign arrays in the static constructor, because all
        /// of those are read by the same index.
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
        /** Measurement data. */
        public static ushort REG_MEAS_NUM = 17;
        /// <summary>
        /// Each measurement index n has register address n, in the same order as the
        /// CONST_MEASPARAMIDX_* indexes.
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
        /** Measurement constant data. */
        public static ushort REG_MBR_PARAMTYPE_NUM = 17;
        /// <summary>
        /// Address = 0x0100 + measurement index, so index 16 maps to 0x0110. The 17 addresses are
        /// contiguous, which matches REG_MBR_PARAMTYPE_NUM.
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
        /** USART configuration data. */
        public static ushort MBR_USART_NUM = 8;
        /// <summary>
        /// The block runs contiguously from 0x200 to 0x207, and MBR_USART_NUM is 8, so a single
        /// read of eight registers from MBR_USART_ADDRESS covers every field.
        /// </summary>
        public static ushort MBR_USART_ADDRESS = 0x200;
        public static ushort MBR_USART_BAUDRATE = 0x201;
        public static ushort MBR_USART_PROTOCOL = 0x202;
        public static ushort MBR_USART_PARITY = 0x203;
        public static ushort MBR_USART_DATABITS = 0x204;
        public static ushort MBR_USART_STOPBITS = 0x205;
        public static ushort MBR_USART_RESPONSEDELAY = 0x206;
        public static ushort MBR_USART_ACTIVEOUTPUTINTERVAL = 0x207;
        /** Device information data. */
        public static ushort MBR_DEVICE_NAMEVERSION_NUM = 4;
        /// <summary>
        /// These are four contiguous registers, 0x210 to 0x213, which matches
        /// MBR_DEVICE_NAMEVERSION_NUM.
        /// </summary>
        public static ushort MBR_DEVICE_MODULENAME1 = 0x0210;
        public static ushort MBR_DEVICE_MODULENAME2 = 0x0211;
        public static ushort MBR_DEVICE_VERSION1 = 0x0212;
        public static ushort MBR_DEVICE_VERSION2 = 0x0213;
        /** Device status data. */
        public static ushort MBR_DEVICESTATUS_NUM = 2;
        /// <summary>
        /// These are two adjacent status registers, 0x220 and 0x221.
        /// </summary>
        public static ushort MBR_DEVICESTATUS_RSSIPKT = 0x220;
        public static ushort MBR_DEVICESTATUS_SNRPKT = 0x221;
        /** LORA configuration data. */
        public static ushort MBR_LORACFG_NUM = 8;
        /// <summary>
        /// This block holds eight contiguous registers, 0x300 to 0x307. Its order follows the radio
        /// lists built in the static constructor: sync word, address, frequency, power, SF, BW, CR,
        /// preamble.
        /// </summary>
        public static ushort MBR_LORACFG_SYNCWORD = 0x300;
        public static ushort MBR_LORACFG_ADDRESS = 0x301;
        public static ushort MBR_LORACFG_RFFREQ = 0x302;
        public static ushort MBR_LORACFG_RFPOWER = 0x303;
        public static ushort MBR_LORACFG_MODEMSF = 0x304;
        public static ushort MBR_LORACFG_MODEMBW = 0x305;
        public static ushort MBR_LORACFG_MODEMCR = 0x306;
        public static ushort MBR_LORACFG_PKTPREAMBLELEN = 0x307;
        /** Device address configuration data. */
        public static ushort MBR_ADDTCFG_NUM = 1;
        /// <summary>
        /// A single register at 0xEF00, far from the other blocks, so it is counted on its own by
        /// MBR_ADDTCFG_NUM = 1.
        /// </summary>
        public static ushort MBR_USART_SWITCHADDRESS = 0xEF00;
        /** Other operating data. */
        public static ushort MBR_D_MODINFO_NUM = 4;
        /// <summary>
        /// MBR_D_MODINFO_NUM = 4 covers only 0xF000 to 0xF003. The registers at 0xF010 to 0xF012
        /// below are separate addresses outside that count.
        /// </summary>
        public static ushort MBR_D_MODINFO_YYYY = 0xF000;
        public static ushort MBR_D_MODINFO_MMDD = 0xF001;
        public static ushort MBR_D_MODINFO_HHMM = 0xF002;
        public static ushort MBR_D_MODINFO_PRODUCTID = 0xF003;//Forced conversion to established product
        public static ushort MBR_D_MEASUREMODE = 0xF010;
        public static ushort MBR_D_RESTART = 0xF011;//re start
        public static ushort MBR_D_SYSTEMOFFSET = 0xF012; //reset
        public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM = 2;
        /// <summary>
        /// These are two adjacent registers, 0xF005 and 0xF006, which matches
        /// MBR_D_DEBUGENABLE_PASSWORD_NUM.
        /// </summary>
        public static ushort MBR_D_DEBUGENABLE_PASSWORD1 = 0xF005;
        public static ushort MBR_D_DEBUGENABLE_PASSWORD2 = 0xF006;
        /** Measurement configuration data. */
        public static ushort CONST_MEASPARAMBIT_EN = 1;
        /// <summary>
        /// The count is tied to REG_MEAS_NUM so the two stay equal at 17. Each address is 0xF040 +
        /// measurement index, so the last index, 16, lands on 0xF050.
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

        /// <summary>
        /// Runs once, before the class is first accessed. Settings.Default.LANGUAGE_IDX is read
        /// only here, so a language change made later does not alter these lists until the process
        /// restarts.
        /// </summary>
        static DAISY10DataModel()
        {
            /** 通讯波特率. */
            DataItem item = new DataItem();
            // One variable is reused, but a new DataItem is created before every Add. Without
            // that, the same object would sit in the list more than once, and each later
            // name/value assignment would overwrite the earlier entries.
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

            /** 通讯协议. */
            item = new DataItem();
            // Only the RTU code is offered. SERCOMM_PROTOCOL_MODASC is defined above but never
            // added to commProtocol.
            item.name = "Modbus-RTU";
            item.value = SERCOMM_PROTOCOL_MODRTU;
            commProtocol.Add(item);

            /** 通讯校验位. */
            if (Settings.Default.LANGUAGE_IDX == (int)Settings.LANGUAGE.LANG_ZHCN)
            {
                // Only LANG_ZHCN gets the localized parity text. Every other language index falls
                // through to the English branch. The values are the same in both branches, so only
                // the display text differs.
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

            /** 通讯数据位. */
            if (Settings.Default.LANGUAGE_IDX == (int)Settings.LANGUAGE.LANG_ZHCN)
            {
                // Only the 8-bit code is listed, so SERCOMM_DATABITS_7 never appears as a choice.
                // The stop-bit entries are built inside this same language branch.
                item = new DataItem();
                item.name = "8位";
                item.value = SERCOMM_DATABITS_8;
                commDatabits.Add(item);

                /** 通讯停止位. */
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

                /** 通讯停止位. */
                item = new DataItem();
                item.name = "1 Bit";
                item.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(item);
                item = new DataItem();
                item.name = "2 Bit";
                item.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(item);
            }

            /** 同步头. */
            item = new DataItem();
            // The display text is the literal hex form of each sync-word value.
            item.name = "0x12";
            item.value = LORA_MAC_PRIVATE_SYNCWORD;
            radioSyncWord.Add(item);
            item = new DataItem();
            item.name = "0x34";
            item.value = LORA_MAC_PUBLIC_SYNCWORD;
            radioSyncWord.Add(item);

            /** 终端址. */
            for (int i=0; (i<=System.Byte.MaxValue); i++)
            {
                // The loop bound is inclusive up to Byte.MaxValue, so it produces 256 entries with
                // values 0..255 and names equal to the value.
                item = new DataItem();
                item.name = i.ToString();
                item.value = (ushort)i;
                radioAddress.Add(item);
            }

            /** 射频频率. */
            for (int i = LORA_RF_FREQ_MIN; (i <= LORA_RF_FREQ_MAX); i++)
            {
                // Worked examples: code 0 gives "000 - 410 MHz" and code 460 gives "460 - 525
                // MHz". The D3 format pads the code to three digits. freq.ToString() follows the
                // current culture, so code 1 may show 410.25 or 410,25. The list holds 461
                // entries.
                double freq = 410.00 + i * 0.25;
                item = new DataItem();
                item.name = string.Format("{0:D3} - {1} MHz", i, freq.ToString());
                item.value = (ushort)i;
                radioRfFreq.Add(item);
            }

            /** LORA设置-射频功率. */
            for (int i = LORA_RF_POWER_MIN; (i <= LORA_RF_POWER_MAX); i++)
            {
                // Codes 0..18 give 19 entries, from "0 - 2 dbm" up to "18 - 20 dbm".
                item = new DataItem();
                item.name = string.Format("{0} - {1} dbm", i, i + 2);
                item.value = (ushort)i;
                radioRfPower.Add(item);
            }

            /** LORA设置-调制解调 - 扩频因子. */
            for (int i = LORA_MODEM_SF_MIN; i <= LORA_MODEM_SF_MAX; i++)
            {
                // This builds six entries, 7 to 12. The code and the displayed factor are the same
                // number, so the text repeats it, for example "7 - 7 " with a trailing space.
                item = new DataItem();
                item.name = string.Format("{0} - {1} ", i, i);
                item.value = (ushort)i;
                radioModemSF.Add(item);
            }

            /** LORA设置-调制解调 - 带宽. */
            for (int i = LORA_MODEM_BW_MIN; i <= LORA_MODEM_BW_MAX; i++)
            {
                // The exponent is the code minus LORA_MODEM_BW_MIN. Code 7 gives 125 * 2^0 = 125,
                // code 8 gives 250 and code 9 gives 500, so the text reads "8 - 250 KHz".
                double bw = 125.0 * Math.Pow(2, i - LORA_MODEM_BW_MIN);
                item = new DataItem();
                item.name = string.Format("{0} - {1} KHz", i, bw.ToString());
                item.value = (ushort)i;
                radioModemBW.Add(item);
            }

            /** LORA设置-调制解调 - 码片率. */
            for (int i = LORA_MODEM_CR_MIN; i <= LORA_MODEM_CR_MAX; i++)
            {
                item = new DataItem();
                // Code 1 is shown as "1 - 4/5" and code 4 as "4 - 4/8".
                item.name = string.Format("{0} - {1}/{2}", i, 4, 4 + i);
                item.value = (ushort)i;
                radioModemCR.Add(item);
            }

            /** LORA设置-数据包 - 前导码大小. */
            for (int i = LORA_PACKET_PREAMBLE_LEN_MIN; i <= LORA_PACKET_PREAMBLE_LEN_MAX; i++)
            {
                // The bounds are 0 and 255 inclusive, giving 256 entries such as "8 - 8 Symbols"
                // for the default length.
                item = new DataItem();
                item.name = string.Format("{0} - {1} Symbols", i, i);
                item.value = (ushort)i;
                radioPktPreambleLen.Add(item);
            }


            /** 允许参与测量的参数. */
            if (Settings.Default.LANGUAGE_IDX == (int)Settings.LANGUAGE.LANG_ZHCN)
            {
                // The array must hold at least CONST_MEASPARAMIDX_NUM names, in index order, or
                // the loop below throws IndexOutOfRangeException. Each entry's value is its array
                // index, so a selected DataItem.value is itself the measurement index.
                string[] zhcn = {"空气温度","空气湿度","露点","大气压","光照度-高16位","光照度-低16位","二氧化碳",
                    "土壤温度","土壤水分","土壤电导率", "叶面温度", "叶面湿度","土壤PH值","风速","风向","太阳辐射","降雨量"};
                for (int i = 0; i < CONST_MEASPARAMIDX_NUM; i++)
                {
                    item = new DataItem();
                    item.name = zhcn[i];
                    item.value = (ushort)i;
                    paramType.Add(item);
                }
            }
            else
            {
                // This is the English counterpart of the array above. It must keep the same length
                // and the same order, because both are read by the same index.
                string[] enus = { "Air Temperature", "Air Humidity", "Dew", "Baro", "Illuminance-High 16 Bits", "Illuminance-Low 16 Bits", "CO2",
                    "Soil Temperature", "Soil Moisture", "Soil EC", "Leaf Temperature", "Leaf Wetness","PH","Wind Speed","Wind Direction","Solar Radiation","Rain Gauge" };
                for (int i = 0; i < CONST_MEASPARAMIDX_NUM; i++)
                {
                    item = new DataItem();
                    item.name = enus[i];
                    item.value = (ushort)i;
                    paramType.Add(item);
                }
            }

            // These are three parallel arrays. Element i of each one describes measurement index
            // i, and every array must have at least 17 elements.
            string[] arr;
            double[] doublearr;
            bool[] boolarr;
            // Units by index: for example, index 0 is "℃" and index 3 is "mbar". The indexes 4 and
            // 5 both use "Lux", one for each half of the illuminance value as the names show.
            arr = new string[] { "℃", "%", "℃", "mbar","Lux","Lux","ppm",
                "℃", "%", "us/cm","℃", "%","PH","m/s","°","W/m2","mm"};
            // Scale factors: 100.00 for indexes 0, 1, 2, 7, 8, 10, 11 and 12, 10.0 for index 3,
            // and 1.00 for all the others.
            doublearr = new double[] { 100.00, 100.00, 100.00, 10.0, 1.00, 1.00, 1.00,
                100.00, 100.00, 1.00,100.00, 100.00,100.00,1.00,1.00,1.00,1.00};
            // Only indexes 0, 2, 7 and 10 are marked signed (true). Every other index is false.
            boolarr = new bool[] { true, false, true, false, false, false, false,
                true, false, false, true, false,false,false,false,false,false};
            // Dictionary.Add throws on a duplicate key. Keys 0..16 are unique because this loop
            // runs only once, inside the static constructor.
            for (int i = 0; i < CONST_MEASPARAMIDX_NUM; i++)
            {
                dictParamTypeUnitMapping.Add(i, arr[i]);
                dictParamTypeDivideMapping.Add(i, doublearr[i]);
                dictParamTypeSignMapping.Add(i, boolarr[i]);
            }
        }
    }

}
