/*
 * Builds the fixed tables a configuration screen needs to talk to the sensor module over Modbus:
 * register addresses grouped into blocks, numeric codes for serial and LoRa settings, and labelled
 * option lists built from those codes. All tables are public statics shared by every caller.
 * Constants are set first by field initializers, in text order. The static constructor then fills
 * the ArrayLists and dictionaries from them, picking Chinese or English labels from the saved
 * language setting. Each list entry pairs a display label with the code it stands for.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO.Ports;

using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.GUI.DAISY20
{
    /// <summary>
    /// Holds only static members, so every form and helper reading these lists sees the same
    /// instances. Adding to or clearing a list affects all of them.
    /// </summary>
    public class DAISY20DataModel
    {
        /// <summary>
        /// This is the only true const here, so its value is compiled into any assembly that reads
        /// it. The static readonly fields below are read at run time instead.
        /// </summary>
        public const UInt16 MODULEINFO_PRODUCT_NUMBER = 0X0014;
        public static readonly UInt16 MODULEINFO_PRODUCT_SERIES = 0X0609;
        public static readonly UInt16 MODULEINFO_VERSION_HARDWARE = 0X0100;
        public static readonly UInt16 MODULEINFO_VERSION_SOFTWARE = 0X0100;

        /// <summary>
        /// Baud-rate codes 0 to 5 run in ascending rate order. The constructor adds them in that
        /// order, so in commBaudrate a code equals its list position.
        /// </summary>
        public static readonly UInt16 SERCOMM_BAUDRATE_1200 = 0x00;
        public static readonly UInt16 SERCOMM_BAUDRATE_2400 = 0x01;
        public static readonly UInt16 SERCOMM_BAUDRATE_4800 = 0x02;
        public static readonly UInt16 SERCOMM_BAUDRATE_9600 = 0x03;
        public static readonly UInt16 SERCOMM_BAUDRATE_19200 = 0x04;
        public static readonly UInt16 SERCOMM_BAUDRATE_38400 = 0x05;
        /// <summary>
        /// Only the RTU code gets a commProtocol entry in the constructor; the ASCII code is
        /// defined but not listed.
        /// </summary>
        public static readonly UInt16 SERCOMM_PROTOCOL_MODRTU = 0X00;
        public static readonly UInt16 SERCOMM_PROTOCOL_MODASC = 0X01;

        /// <summary>
        /// Parity codes 0 to 2, added to commParity in this order, so list position equals code.
        /// </summary>
        public static readonly UInt16 SERCOMM_PARITY_NONE = 0X00;
        public static readonly UInt16 SERCOMM_PARITY_EVEN = 0X01;
        public static readonly UInt16 SERCOMM_PARITY_ODD = 0X02;

        /// <summary>
        /// These are codes, not bit counts: 8 data bits is code 1. Only the 8-bit code gets a
        /// commDatabits entry.
        /// </summary>
        public static readonly UInt16 SERCOMM_DATABITS_7 = 0X00;
        public static readonly UInt16 SERCOMM_DATABITS_8 = 0X01;

        public static readonly UInt16 SERCOMM_STOPBITS_1 = 0X00;
        public static readonly UInt16 SERCOMM_STOPBITS_2 = 0X01;

        public static UInt16 DEBUGENABLE_PASSWORD1 = 0X79D;
        public static UInt16 DEBUGENABLE_PASSWORD2 = 0X7A1;

        /// <summary>
        /// Unlike the serial codes, each spreading-factor value equals the number in its name, so
        /// the list loop can walk 7 to 12 directly.
        /// </summary>
        public static UInt16 LORA_MODEM_SF_7 = 7;
        public static UInt16 LORA_MODEM_SF_8 = 8;
        public static UInt16 LORA_MODEM_SF_9 = 9;
        public static UInt16 LORA_MODEM_SF_10 = 10;
        public static UInt16 LORA_MODEM_SF_11 = 11;
        public static UInt16 LORA_MODEM_SF_12 = 12;

        /// <summary>
        /// Static field initializers run in text order, so a MIN or MAX must stay below the field
        /// it copies or it would read 0. The copy is taken once, and changing LORA_MODEM_SF_7 later
        /// does not move LORA_MODEM_SF_MIN.
        /// </summary>
        public static UInt16 LORA_MODEM_SF_MIN = LORA_MODEM_SF_7;
        public static UInt16 LORA_MODEM_SF_MAX = LORA_MODEM_SF_12;

        //BW = 7:125KHz, BW = 8:250KHz, BW = 9:500KHz
        public static UInt16 LORA_MODEM_BW_125KHZ = 7;
        public static UInt16 LORA_MODEM_BW_250KHZ = 8;
        public static UInt16 LORA_MODEM_BW_500KHZ = 9;

        /// <summary>
        /// The bandwidth codes 7 to 9 double the bandwidth per step. The constructor derives the
        /// label from the offset to this MIN, so the codes must stay consecutive.
        /// </summary>
        public static UInt16 LORA_MODEM_BW_MIN = LORA_MODEM_BW_125KHZ;
        public static UInt16 LORA_MODEM_BW_MAX = LORA_MODEM_BW_500KHZ;

        /// <summary>
        /// Coding-rate codes 1 to 4 are labelled 4/5 to 4/8 by the constructor, using 4 + code as
        /// the denominator.
        /// </summary>
        public static UInt16 LORA_MODEM_CR_4_5 = 1;
        public static UInt16 LORA_MODEM_CR_4_6 = 2;
        public static UInt16 LORA_MODEM_CR_4_7 = 3;
        public static UInt16 LORA_MODEM_CR_4_8 = 4;

        public static UInt16 LORA_MODEM_CR_MIN = LORA_MODEM_CR_4_5;
        public static UInt16 LORA_MODEM_CR_MAX = LORA_MODEM_CR_4_8;

        /// <summary>
        /// Channel index for the RF frequency list. The constructor labels index i as 410 + 0.25·i
        /// MHz, so the default 240 reads 470 MHz and the range 0 to 460 spans 410 to 525 MHz.
        /// </summary>
        public static UInt16 LORA_RF_FREQ_DEF = 240;
        public static UInt16 LORA_RF_FREQ_MIN = 0;
        public static UInt16 LORA_RF_FREQ_MAX = 460;

        /// <summary>
        /// Power codes are offset from dBm by 2: code 0 is 2 dBm and code 18 is 20 dBm. The
        /// constructor labels each code as code + 2.
        /// </summary>
        public static UInt16 LORA_RF_POWER_2DBM = 0;
        public static UInt16 LORA_RF_POWER_3DBM = 1;
        public static UInt16 LORA_RF_POWER_4DBM = 2;
        public static UInt16 LORA_RF_POWER_5DBM = 3;
        public static UInt16 LORA_RF_POWER_6DBM = 4;
        public static UInt16 LORA_RF_POWER_7DBM = 5;
        public static UInt16 LORA_RF_POWER_8DBM = 6;
        public static UInt16 LORA_RF_POWER_9DBM = 7;
        public static UInt16 LORA_RF_POWER_10DBM = 8;
        public static UInt16 LORA_RF_POWER_11DBM = 9;
        public static UInt16 LORA_RF_POWER_12DBM = 10;
        public static UInt16 LORA_RF_POWER_13DBM = 11;
        public static UInt16 LORA_RF_POWER_14DBM = 12;
        public static UInt16 LORA_RF_POWER_15DBM = 13;
        public static UInt16 LORA_RF_POWER_16DBM = 14;
        public static UInt16 LORA_RF_POWER_17DBM = 15;
        public static UInt16 LORA_RF_POWER_18DBM = 16;
        public static UInt16 LORA_RF_POWER_19DBM = 17;
        public static UInt16 LORA_RF_POWER_20DBM = 18;

        public static UInt16 LORA_RF_POWER_MIN = LORA_RF_POWER_2DBM;
        public static UInt16 LORA_RF_POWER_MAX = LORA_RF_POWER_20DBM;

        /// <summary>
        /// The two sync-word choices offered in radioSyncWord, shown in hex as "0x12" and "0x34".
        /// </summary>
        public static UInt16 LORA_MAC_PRIVATE_SYNCWORD = 0x12;
        public static UInt16 LORA_MAC_PUBLIC_SYNCWORD = 0x34;


        public static UInt16 LORA_PACKET_PREAMBLE_LEN_DEF = 8;       /*!< Same for Tx and Rx */
        public static UInt16 LORA_PACKET_PREAMBLE_LEN_0 = 0;         /*!< Same for Tx and Rx */
        public static UInt16 LORA_PACKET_PREAMBLE_LEN_65535 = 0xFF;  /*!< Same for Tx and Rx */

        /// <summary>
        /// These bounds drive the preamble list loop, which runs from 0 through 255 inclusive and
        /// yields 256 entries.
        /// </summary>
        public static UInt16 LORA_PACKET_PREAMBLE_LEN_MIN = LORA_PACKET_PREAMBLE_LEN_0;
        public static UInt16 LORA_PACKET_PREAMBLE_LEN_MAX = LORA_PACKET_PREAMBLE_LEN_65535;

        /// <summary>
        /// Default and upper bound pairs for LoRa settings. None of the lists in this class is
        /// built from them.
        /// </summary>
        public static UInt16 CONST_LORACFG_SYNCWORD_DEF = 0x0000;
        public static UInt16 CONST_LORACFG_SYNCWORD_MAX = 0x00FF;

        public static UInt16 CONST_LORACFG_ADDRESS_DEF = 0x0000;
        public static UInt16 CONST_LORACFG_ADDRESS_MAX = 0xFFFF;

        public static UInt16 CONST_LORACFG_CHANNEL_DEF = 0x0000;
        public static UInt16 CONST_LORACFG_CHANNEL_MAX = 159;

        public static UInt16 CONST_LORACFG_TXPOWER_DEF = 0x0000;
        public static UInt16 CONST_LORACFG_TXPOWER_MAX = 7;

        /// <summary>
        /// Number of measurement parameters the constructor puts into paramType and the three
        /// per-parameter dictionaries. The name, unit, divisor and sign arrays must each hold at
        /// least this many entries.
        /// </summary>
        public static UInt16 CONST_MEASPARAMIDX_NUM = 7;

        /// <summary>
        /// Parameter indexes 0 to 16. Each one is also the offset into the REG_MEAS,
        /// REG_MBR_PARAMTYPE and MBR_MEASUREPARAMCFG blocks; for example AICD 6 pairs with 0x0006,
        /// 0x0106 and 0xF046.
        /// </summary>
        public static UInt16 CONST_MEASPARAMIDX_AITE = 0;
        public static UInt16 CONST_MEASPARAMIDX_AIHU = 1;
        public static UInt16 CONST_MEASPARAMIDX_AIDE = 2;
        public static UInt16 CONST_MEASPARAMIDX_AIPR = 3;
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

        /// <summary>
        /// CO2 work-mode codes, listed in co2ConfigWorkMode as continuous (0) and periodic (1).
        /// </summary>
        public static UInt16 CONST_CO2WORKMODE_CONTINIOUS = 0;
        public static UInt16 CONST_CO2WORKMODE_PERIOD = 1;

        /// <summary>
        /// Bounds for the CO2 work period, from 120 to 3600.
        /// </summary>
        public static UInt16 CONST_CO2WORKPERIOD_0120SECOND = 120;
        public static UInt16 CONST_CO2WORKPERIOD_3600SECOND = 3600;

        public static UInt16 CONST_CO2WORKPERIOD_MIN = CONST_CO2WORKPERIOD_0120SECOND;
        public static UInt16 CONST_CO2WORKPERIOD_MAX = CONST_CO2WORKPERIOD_3600SECOND;

        /// <summary>
        /// Bounds for the CO2 preparation value, from 20 to 100; 40 lies between them as a named
        /// value.
        /// </summary>
        public static UInt16 CONST_CO2WORKPREPARE_020SECOND = 20;
        public static UInt16 CONST_CO2WORKPREPARE_040SECOND = 40;
        public static UInt16 CONST_CO2WORKPREPARE_100SECOND = 100;

        public static UInt16 CONST_CO2WORKPREPARE_MIN = CONST_CO2WORKPREPARE_020SECOND;
        public static UInt16 CONST_CO2WORKPREPARE_MAX = CONST_CO2WORKPREPARE_100SECOND;

        /// <summary>
        /// Measurement registers start at address 0 with one register per parameter index.
        /// REG_MEAS_NUM is 7, and the PARAMTYPE and MEASUREPARAMCFG counts copy it, so changing it
        /// changes all three.
        /// </summary>
        public static UInt16 REG_MEAS_NUM = 7;
        public static UInt16 REG_MEAS_0 = 0x0000;
        public static UInt16 REG_MEAS_1 = 0x0001;
        public static UInt16 REG_MEAS_2 = 0x0002;
        public static UInt16 REG_MEAS_3 = 0x0003;
        public static UInt16 REG_MEAS_4 = 0x0004;
        public static UInt16 REG_MEAS_5 = 0x0005;
        public static UInt16 REG_MEAS_6 = 0x0006;
        public static UInt16 REG_MEAS_7 = 0x0007;
        public static UInt16 REG_MEAS_8 = 0x0008;
        public static UInt16 REG_MEAS_9 = 0x0009;
        public static UInt16 REG_MEAS_10 = 0x000A;
        public static UInt16 REG_MEAS_11 = 0x000B;
        public static UInt16 REG_MEAS_12 = 0x000C;
        public static UInt16 REG_MEAS_13 = 0x000D;
        public static UInt16 REG_MEAS_14 = 0x000E;
        public static UInt16 REG_MEAS_15 = 0x000F;
        public static UInt16 REG_MEAS_16 = 0x0010;

        /// <summary>
        /// Parameter-type registers mirror the measurement block at base 0x0100 plus the parameter
        /// index.
        /// </summary>
        public static UInt16 REG_MBR_PARAMTYPE_NUM = REG_MEAS_NUM;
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

        /// <summary>
        /// Serial settings occupy eight consecutive registers from 0x0200 to 0x0207, matching
        /// MBR_USART_NUM. The first six line up with the comm option lists built below.
        /// </summary>
        public static UInt16 MBR_USART_NUM = 8;
        public static UInt16 MBR_USART_ADDRESS = 0x0200;
        public static UInt16 MBR_USART_BAUDRATE = 0x0201;
        public static UInt16 MBR_USART_PROTOCOL = 0x0202;
        public static UInt16 MBR_USART_PARITY = 0x0203;
        public static UInt16 MBR_USART_DATABITS = 0x0204;
        public static UInt16 MBR_USART_STOPBITS = 0x0205;
        public static UInt16 MBR_USART_RESPONSEDELAY = 0x0206;
        public static UInt16 MBR_USART_ACTIVEOUTPUTINTERVAL = 0x0207;

        /// <summary>
        /// Module name and version take four consecutive registers from 0x0210, two each.
        /// </summary>
        public static UInt16 MBR_DEVICE_NAMEVERSION_NUM = 4;
        public static UInt16 MBR_DEVICE_MODULENAME1 = 0x0210;
        public static UInt16 MBR_DEVICE_MODULENAME2 = 0x0211;
        public static UInt16 MBR_DEVICE_VERSION1 = 0x0212;
        public static UInt16 MBR_DEVICE_VERSION2 = 0x0213;

        /// <summary>
        /// Two status registers from 0x0220, for packet RSSI and packet SNR.
        /// </summary>
        public static UInt16 MBR_DEVICESTATUS_NUM = 2;
        public static UInt16 MBR_DEVICESTATUS_RSSIPKT = 0x0220;
        public static UInt16 MBR_DEVICESTATUS_SNRPKT = 0x0221;

        /// <summary>
        /// LoRa settings occupy eight consecutive registers from 0x0300 to 0x0307. Their order
        /// (sync word, address, frequency, power, SF, BW, CR, preamble) matches the radio option
        /// lists declared below.
        /// </summary>
        public static UInt16 MBR_LORACFG_NUM = 8;
        public static UInt16 MBR_LORACFG_SYNCWORD = 0x0300;
        public static UInt16 MBR_LORACFG_ADDRESS = 0x0301;
        public static UInt16 MBR_LORACFG_RFFREQ = 0x0302;
        public static UInt16 MBR_LORACFG_RFPOWER = 0x0303;
        public static UInt16 MBR_LORACFG_MODEMSF = 0x0304;
        public static UInt16 MBR_LORACFG_MODEMBW = 0x0305;
        public static UInt16 MBR_LORACFG_MODEMCR = 0x0306;
        public static UInt16 MBR_LORACFG_PKTPREAMBLELEN = 0x0307;

        /// <summary>
        /// Three CO2 settings registers from 0x0400: work mode, period and preparation.
        /// </summary>
        public static UInt16 MBR_CO2CONFIG_NUM = 3;
        public static UInt16 MBR_CO2CONFIG_WORKMODE = 0x0400;
        public static UInt16 MBR_CO2CONFIG_WORKPERIOD = 0x0401;
        public static UInt16 MBR_CO2CONFIG_WORKPREPARE = 0x0402;


        public static UInt16 MBR_ADDTCFG_NUM = 1;

        public static UInt16 MBR_USART_SWITCHADDRESS = 0xEF00;

        /// <summary>
        /// Four module-info registers, 0xF000 to 0xF003.
        /// </summary>
        public static UInt16 MBR_D_MODINFO_NUM = 0x0004;
        public static UInt16 MBR_D_MODINFO_YYYY = 0xF000;
        public static UInt16 MBR_D_MODINFO_MMDD = 0xF001;
        public static UInt16 MBR_D_MODINFO_HHMM = 0xF002;
        public static UInt16 MBR_D_MODINFO_PRODUCTID = 0xF003;

        public static UInt16 MBR_D_MEASUREMODE = 0xF010;
        public static UInt16 MBR_D_RESTART = 0xF011;
        public static UInt16 MBR_D_SYSTEMOFFSET = 0xF012;

        /// <summary>
        /// Two password registers at 0xF005 and 0xF006. They sit between the module-info block and
        /// the measure-mode register.
        /// </summary>
        public static UInt16 MBR_D_DEBUGENABLE_PASSWORD_NUM = 2;
        public static UInt16 MBR_D_DEBUGENABLE_PASSWORD1 = 0xF005;
        public static UInt16 MBR_D_DEBUGENABLE_PASSWORD2 = 0xF006;

        public static UInt16 CONST_MEASPARAMBIT_EN = 1;
        /// <summary>
        /// Per-parameter configuration registers at base 0xF040 plus the parameter index, so RAIN
        /// (16) lands on 0xF050.
        /// </summary>
        public static UInt16 MBR_MEASUREPARAMCFG_NUM = REG_MEAS_NUM;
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


        /// <summary>
        /// Option lists hold DataItem entries. As an ArrayList holds object, readers must cast each
        /// entry back to DataItem to reach its name and value.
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

        /// <summary>
        /// paramType lists parameter names with their index as value. The three dictionaries use
        /// the same index as key, giving that parameter's unit label, divisor and signed flag.
        /// </summary>
        public static ArrayList co2ConfigWorkMode = new ArrayList();
        public static ArrayList paramType = new ArrayList();
        public static Dictionary<int, string> dictParamTypeUnitMapping = new Dictionary<int, string>();
        public static Dictionary<int, double> dictParamTypeDivideMapping = new Dictionary<int, double>();
        public static Dictionary<int, bool> dictParamTypeSignMapping = new Dictionary<int, bool>();

        /// <summary>
        /// Runs once, before the first use of the class and after all static field initializers
        /// above. The lists are therefore built in whatever language LANGUAGE_IDX holds at that
        /// moment, and a later change to the setting does not rebuild them. An exception here
        /// leaves the type unusable for the rest of the process.
        /// </summary>
        static DAISY20DataModel()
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

            // Only Modbus-RTU is offered, so commProtocol has a single entry with code 0.
            item = new DataItem();
            item.name = "Modbus-RTU";
            item.value = SERCOMM_PROTOCOL_MODRTU;
            commProtocol.Add(item);

            // LANGUAGE_IDX 0 selects the Chinese labels, and any other value selects English. Both
            // branches add the same codes in the same order.
            if(Properties.Settings.Default.LANGUAGE_IDX == 0)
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

            // commDatabits gets a single entry whose code is 1, so its list position 0 differs
            // from its code. Look entries up by value, not by position. Stop bits keep position
            // equal to code.
            if (Properties.Settings.Default.LANGUAGE_IDX == 0)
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


            // Labels use hex formatting, so 0x12 becomes "0x12". The value keeps the raw number.
            item = new DataItem();
            item.name = string.Format("0x{0:X}", LORA_MAC_PRIVATE_SYNCWORD);
            item.value = LORA_MAC_PRIVATE_SYNCWORD;
            radioSyncWord.Add(item);
            item = new DataItem();
            item.name = string.Format("0x{0:X}", LORA_MAC_PUBLIC_SYNCWORD);
            item.value = LORA_MAC_PUBLIC_SYNCWORD;
            radioSyncWord.Add(item);

            // Adds 256 address entries, 0 to 255, with label and value equal. The counter is
            // UInt16, so a bound of 0xFFFF would make i wrap to 0 and the loop never end.
            for (UInt16 i = 0; i <= 0xFF; i++)
            {
                item = new DataItem();
                item.name = i.ToString();
                item.value = i;
                radioAddress.Add(item);
            }

            // One entry per channel index from 0 to 460 inclusive, 461 in all. Index 0 is listed
            // even though it is also LORA_RF_FREQ_MIN.
            for (UInt16 i = 0; i <= LORA_RF_FREQ_MAX; i++)
            {
                // Each step is 0.25 MHz: i = 3 gives 410.75, labelled "003 - 410.75 MHz" because
                // D3 pads the index to three digits. double.ToString uses the current culture, so
                // the decimal separator can be a comma.
                double freq = 410.0 + i * 0.25;
                item = new DataItem();
                item.name = string.Format("{0:D3} - {1} MHz", i, freq.ToString());
                item.value = i;
                radioRfFreq.Add(item);
            }

            // Nineteen entries, from "0 - 2 dbm" to "18 - 20 dbm", each value being the power
            // code.
            for (UInt16 i = LORA_RF_POWER_MIN; i <= LORA_RF_POWER_MAX; i++)
            {
                item = new DataItem();
                item.name = string.Format("{0} - {1} dbm", i, i + 2);
                item.value = i;
                radioRfPower.Add(item);
            }

            // Six entries, 7 to 12. The label repeats the code with a trailing space, as in "7 - 7
            // ".
            for (UInt16 i = LORA_MODEM_SF_MIN; i <= LORA_MODEM_SF_MAX; i++)
            {
                item = new DataItem();
                item.name = string.Format("{0} - {1} ", i, i);
                item.value = i;
                radioModemSF.Add(item);
            }

            for (UInt16 i = LORA_MODEM_BW_MIN; i <= LORA_MODEM_BW_MAX; i++)
            {
                // Bandwidth doubles per code above the minimum: code 8 gives 125 × 2^1 = 250,
                // labelled "8 - 250 KHz". Code 9 gives 500.
                double bw = 125.0 * Math.Pow(2, i - LORA_MODEM_BW_MIN);
                item = new DataItem();
                item.name = string.Format("{0} - {1} KHz", i, bw.ToString());
                item.value = i;
                radioModemBW.Add(item);
            }

            // Four entries, "1 - 4/5" to "4 - 4/8".
            for (UInt16 i = LORA_MODEM_CR_MIN; i <= LORA_MODEM_CR_MAX; i++)
            {
                item = new DataItem();
                item.name = string.Format("{0} - {1}/{2}", i, 4, 4 + i);
                item.value = i;
                radioModemCR.Add(item);
            }

            // Entries from 0 to 255, labelled like "8 - 8 Symbols". The counter is UInt16, so the
            // same wrap rule as the address loop applies to the MAX bound.
            for (UInt16 i = LORA_PACKET_PREAMBLE_LEN_MIN; i <= LORA_PACKET_PREAMBLE_LEN_MAX; i++)
            {
                item = new DataItem();
                item.name = string.Format("{0} - {1} Symbols", i, i);
                item.value = i;
                radioPktPreambleLen.Add(item);
            }

            if (Properties.Settings.Default.LANGUAGE_IDX == 0)
            {
                // Names are in parameter-index order, matching CONST_MEASPARAMIDX_*. Only the
                // first CONST_MEASPARAMIDX_NUM of them are used.
                string[] paramTypeName = new string[]{
                   "空气温度","空气湿度","露点","大气压","光照度-高16位","光照度-低16位","二氧化碳","土壤温度","土壤水分","土壤电导率","叶面温度",
                    "叶面湿度","土壤PH值","风速","风向","太阳辐射","降雨量"
                };
                // Reading past the array end here would throw IndexOutOfRangeException inside the
                // static constructor. The array must stay at least CONST_MEASPARAMIDX_NUM long.
                for (UInt16 i = 0; i < CONST_MEASPARAMIDX_NUM; i++)
                {
                    item = new DataItem();
                    item.name = paramTypeName[i];
                    item.value = i;
                    paramType.Add(item);
                }
            }
            else
            {
                string[] paramTypeName = new string[]{
                    "Air Temperature","Air Humidity","Dew","Baro","Illuminance-High 16 Bits","Illuminance-Low 16 Bits",
                    "CO2","Soil Temperature","Soil Moisture","Soil EC","Leaf Temperature","Leaf Wetness","PH","Wind Speed",
                    "Wind Direction","Solar Radiation","Rain Gauge"
                };
                for (UInt16 i = 0; i < CONST_MEASPARAMIDX_NUM; i++)
                {
                    item = new DataItem();
                    item.name = paramTypeName[i];
                    item.value = i;
                    paramType.Add(item);
                }
            }
            // Three parallel arrays indexed by parameter index. For index 0 they give "℃", divisor
            // 100 and signed true; for index 3 they give "mbar", 10 and false. Keep all three in
            // the same order as the name arrays.
            string[] unitLabel = new string[]{"℃","%","℃","mbar","Lux","Lux","ppm",
                                                  "℃","%","us/cm","℃","%","PH","m/s","°","W/m2","mm"};
            double[] divide = new double[]{100,100,100,10,1,1,1,
                                               100,100,1,100,100,100,1,1,1,1};
            bool[] signed = new bool[] { true, false, true, false, false, false, false, 
                                             true, false, false, true, false, false, false, false, false, false };
            // Keys are 0 to CONST_MEASPARAMIDX_NUM − 1. Dictionary.Add throws on a duplicate key,
            // so this loop must run only once, which the static constructor ensures.
            for (int idx = 0; idx < CONST_MEASPARAMIDX_NUM; idx++)
            {
                dictParamTypeUnitMapping.Add(idx, unitLabel[idx]);
                dictParamTypeDivideMapping.Add(idx, divide[idx]);
                dictParamTypeSignMapping.Add(idx, signed[idx]);
            }

            // Work-mode labels in the chosen language, with codes 0 and 1 at list positions 0 and
            // 1.
            if (Properties.Settings.Default.LANGUAGE_IDX == 0)
            {
                item = new DataItem();
                item.name = "连续测量";
                item.value = CONST_CO2WORKMODE_CONTINIOUS;
                co2ConfigWorkMode.Add(item);
                item = new DataItem();
                item.name = "间歇测量";
                item.value = CONST_CO2WORKMODE_PERIOD;
                co2ConfigWorkMode.Add(item);
            }
            else
            {
                item = new DataItem();
                item.name = "Continious";
                item.value = CONST_CO2WORKMODE_CONTINIOUS;
                co2ConfigWorkMode.Add(item);
                item = new DataItem();
                item.name = "Periodical";
                item.value = CONST_CO2WORKMODE_PERIOD;
                co2ConfigWorkMode.Add(item);
            }


        }
    }
}
