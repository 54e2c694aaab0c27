/*
 * Builds the static lookup tables a settings UI uses for one sensor module: fixed register
 * addresses, option codes, and lists of name/value DataItem entries for serial, radio and
 * measurement settings. Field initializers run first in textual order, so every ArrayList and
 * Dictionary exists before the static constructor fills them. The static constructor runs once,
 * before the class is first used. It reads Settings.Default.LANGUAGE_IDX at that moment to pick
 * label text, so later language changes do not rebuild the lists. Three dictionaries keyed by
 * measurement index 0–16 supply a unit string, a divisor and a signed flag.
 */
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Com.DrasaRen.SensorOneSet.GUI.DAISY10
{
	/// <summary>
	/// All members are static, so every form that reads these lists or tables shares one copy of
	/// the data.
	/// </summary>
	public class DAISY10DataModel
	{
		/// <summary>
		/// Holds no state of its own, since all data lives in static members filled by the static
		/// constructor.
		/// </summary>
		public DAISY10DataModel()
		{
		}

		/// <summary>
		/// Fixed identification values. PRODUCT_NUMBER is a const, so its value is compiled into
		/// callers, while the static readonly fields are read at run time.
		/// </summary>
		public static readonly ushort MODULEINFO_PRODUCT_SERIES = 0x0609;
		public const ushort MODULEINFO_PRODUCT_NUMBER = 10;
		public static readonly ushort MODULEINFO_VERSION_HARDWARE = 0x0100;
		public static readonly ushort MODULEINFO_VERSION_SOFTWARE = 0x0100;

		/// <summary>
		/// Codes 0–5 are in the same order as the labels added to commBaudrate, so an entry's list
		/// position equals its code.
		/// </summary>
		public static readonly ushort SERCOMM_BAUDRATE_1200 = 0x00;
		public static readonly ushort SERCOMM_BAUDRATE_2400 = 0x01;
		public static readonly ushort SERCOMM_BAUDRATE_4800 = 0x02;
		public static readonly ushort SERCOMM_BAUDRATE_9600 = 0x03;
		public static readonly ushort SERCOMM_BAUDRATE_19200 = 0x04;
		public static readonly ushort SERCOMM_BAUDRATE_38400 = 0x05;
		
		public static readonly ushort SERCOMM_PROTOCOL_MODRTU = 0x00;
		public static readonly ushort SERCOMM_PROTOCOL_MODASC = 0x01;
		
		public static readonly ushort SERCOMM_PARITY_NONE = 0x00;
		public static readonly ushort SERCOMM_PARITY_EVEN = 0x01;
		public static readonly ushort SERCOMM_PARITY_ODD = 0x02;

		public static readonly ushort SERCOMM_DATABITS_7 = 0x00;
		public static readonly ushort SERCOMM_DATABITS_8 = 0x01;

		public static readonly ushort SERCOMM_STOPBITS_1 = 0x00;
		public static readonly ushort SERCOMM_STOPBITS_2 = 0x01;
		
		/// <summary>
		/// These are public static and not readonly, so any code in the program can change them.
		/// </summary>
		public static ushort DEBUGENABLE_PASSWORD1 = 1949;
		public static ushort DEBUGENABLE_PASSWORD2 = 1953;

		public static ushort LORA_MODEM_SF_7 = 7;
		public static ushort LORA_MODEM_SF_8 = 8;
		public static ushort LORA_MODEM_SF_9 = 9;
		public static ushort LORA_MODEM_SF_10 = 10;
		public static ushort LORA_MODEM_SF_11 = 11;
		public static ushort LORA_MODEM_SF_12 = 12;
		/// <summary>
		/// MIN and MAX copy the values of fields declared above them. Static initializers run in
		/// textual order, so moving these lines above SF_7 or SF_12 would leave them at 0.
		/// </summary>
		public static ushort LORA_MODEM_SF_MIN = LORA_MODEM_SF_7;
		public static ushort LORA_MODEM_SF_MAX = LORA_MODEM_SF_12;

		/// <summary>
		/// BW codes 7–9 map to bandwidth through the static constructor's formula 125·2^(code−7): 7
		/// gives 125, 8 gives 250 and 9 gives 500 kHz.
		/// </summary>
		public static ushort LORA_MODEM_BW_125KHZ = 7;
		public static ushort LORA_MODEM_BW_250KHZ = 8;
		public static ushort LORA_MODEM_BW_500KHZ = 9;
		public static ushort LORA_MODEM_BW_MIN = LORA_MODEM_BW_125KHZ;
		public static ushort LORA_MODEM_BW_MAX = LORA_MODEM_BW_500KHZ;

		/// <summary>
		/// CR codes 1–4 are shown as the ratio 4/(4+code), so code 1 appears as 4/5 and code 4 as
		/// 4/8.
		/// </summary>
		public static ushort LORA_MODEM_CR_4_5 = 1;
		public static ushort LORA_MODEM_CR_4_6 = 2;
		public static ushort LORA_MODEM_CR_4_7 = 3;
		public static ushort LORA_MODEM_CR_4_8 = 4;
		public static ushort LORA_MODEM_CR_MIN = LORA_MODEM_CR_4_5;
		public static ushort LORA_MODEM_CR_MAX = LORA_MODEM_CR_4_8;

		/// <summary>
		/// These are frequency channel indices, not MHz. The constructor maps index i to 410 +
		/// 0.25·i MHz, so the default 240 gives 470 MHz and 460 gives 525 MHz.
		/// </summary>
		public static ushort LORA_RF_FREQ_DEF = 240;
		public static ushort LORA_RF_FREQ_MIN =   0;
		public static ushort LORA_RF_FREQ_MAX = 460;

		/// <summary>
		/// A power code is the dBm value minus 2, so code 0 is 2 dBm and code 18 is 20 dBm. The
		/// constructor labels each code this way.
		/// </summary>
		public static ushort LORA_RF_POWER_2DBM  = 0;
		public static ushort LORA_RF_POWER_3DBM  = 1;
		public static ushort LORA_RF_POWER_4DBM  = 2;
		public static ushort LORA_RF_POWER_5DBM  = 3;
		public static ushort LORA_RF_POWER_6DBM  = 4;
		public static ushort LORA_RF_POWER_7DBM  = 5;
		public static ushort LORA_RF_POWER_8DBM  = 6;
		public static ushort LORA_RF_POWER_9DBM  = 7;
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

		public static ushort LORA_MAC_PRIVATE_SYNCWORD = 0x12;
		public static ushort LORA_MAC_PUBLIC_SYNCWORD = 0x34;

		/// <summary>
		/// MIN and MAX bound the preamble list built in the constructor, which holds 256 entries
		/// from 0 to 255.
		/// </summary>
		public static ushort LORA_PACKET_PREAMBLE_LEN_DEF = 8;
		public static ushort LORA_PACKET_PREAMBLE_LEN_0 = 0;
		public static ushort LORA_PACKET_PREAMBLE_LEN_65535 = 255;
		public static ushort LORA_PACKET_PREAMBLE_LEN_MIN = LORA_PACKET_PREAMBLE_LEN_0;
		public static ushort LORA_PACKET_PREAMBLE_LEN_MAX = LORA_PACKET_PREAMBLE_LEN_65535;

		/// <summary>
		/// Default and upper bounds for each radio setting. The constructor does not read them.
		/// </summary>
		public static ushort CONST_LORACFG_SYNCWORD_DEF = 0x00;
		public static ushort CONST_LORACFG_SYNCWORD_MAX = 0xFF;
		public static ushort CONST_LORACFG_ADDRESS_DEF = 0;
		public static ushort CONST_LORACFG_ADDRESS_MAX = 0xFFFF;
		public static ushort CONST_LORACFG_CHANNEL_DEF = 0;
		public static ushort CONST_LORACFG_CHANNEL_MAX = 0x9F;
		public static ushort CONST_LORACFG_TXPOWER_DEF = 0;
		public static ushort CONST_LORACFG_TXPOWER_MAX = 7;
		
		/// <summary>
		/// Index constants 0–16 give the slot of each measurement in paramType and in the three
		/// unit, divisor and sign dictionaries. NUM is the loop count used to fill all of them.
		/// </summary>
		public static  ushort CONST_MEASPARAMIDX_NUM = 17;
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

		/// <summary>
		/// Option lists of DataItem entries, filled once by the static constructor and shared by
		/// every reader.
		/// </summary>
		public static ArrayList commBaudrate = new ArrayList();
		public static ArrayList commProtocol = new ArrayList();
		public static ArrayList commParity = new ArrayList();
		public static ArrayList commDatabits = new ArrayList();
		public static ArrayList commStopbits = new ArrayList();

		/// <summary>
		/// Radio option lists. Each DataItem value is the raw register code, and its name is the
		/// display label.
		/// </summary>
		public static ArrayList radioSyncWord = new ArrayList();
		public static ArrayList radioAddress = new ArrayList();
		public static ArrayList radioRfFreq = new ArrayList();
		public static ArrayList radioRfPower = new ArrayList();
		public static ArrayList radioModemSF = new ArrayList();
		public static ArrayList radioModemBW = new ArrayList();
		public static ArrayList radioModemCR = new ArrayList();
		public static ArrayList radioPktPreambleLen = new ArrayList();

		/// <summary>
		/// One DataItem per measurement index, with a language-dependent name and value equal to
		/// the index.
		/// </summary>
		public static ArrayList paramType = new ArrayList();

		/// <summary>
		/// Seventeen measurement slots numbered 0–16, the same count as CONST_MEASPARAMIDX_NUM.
		/// </summary>
		public static ushort REG_MEAS_NUM = 17;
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

		/// <summary>
		/// Parameter-type registers run contiguously from 0x0100 to 0x0110, so slot i sits at
		/// 0x0100 + i for i from 0 to 16.
		/// </summary>
		public static ushort REG_MBR_PARAMTYPE_NUM = 17;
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

		/// <summary>
		/// Eight contiguous addresses, 0x0200–0x0207, so NUM equals the span from the first to the
		/// last.
		/// </summary>
		public static ushort MBR_USART_NUM = 8;
		public static ushort MBR_USART_ADDRESS = 0x0200;
		public static ushort MBR_USART_BAUDRATE = 0x0201;
		public static ushort MBR_USART_PROTOCOL = 0x0202;
		public static ushort MBR_USART_PARITY = 0x0203;
		public static ushort MBR_USART_DATABITS = 0x0204;
		public static ushort MBR_USART_STOPBITS = 0x0205;
		public static ushort MBR_USART_RESPONSEDELAY = 0x0206;
		public static ushort MBR_USART_ACTIVEOUTPUTINTERVAL = 0x0207;

		/// <summary>
		/// Name and version occupy four consecutive addresses, 0x0210–0x0213.
		/// </summary>
		public static ushort MBR_DEVICE_NAMEVERSION_NUM = 4;
		public static ushort MBR_DEVICE_MODULENAME1 = 0x0210;
		public static ushort MBR_DEVICE_MODULENAME2 = 0x0211;
		public static ushort MBR_DEVICE_VERSION1 = 0x0212;
		public static ushort MBR_DEVICE_VERSION2 = 0x0213;

		/// <summary>
		/// Two status addresses, 0x0220 and 0x0221.
		/// </summary>
		public static ushort MBR_DEVICESTATUS_NUM = 2;
		public static ushort MBR_DEVICESTATUS_RSSIPKT = 0x0220;
		public static ushort MBR_DEVICESTATUS_SNRPKT = 0x0221;

		/// <summary>
		/// LoRa configuration addresses 0x0300–0x0307 follow the same order as the radio option
		/// lists above.
		/// </summary>
		public static ushort MBR_LORACFG_NUM = 8;
		public static ushort MBR_LORACFG_SYNCWORD = 0x0300;                        
		public static ushort MBR_LORACFG_ADDRESS = 0x0301;
		public static ushort MBR_LORACFG_RFFREQ = 0x0302;
		public static ushort MBR_LORACFG_RFPOWER = 0x0303;
		public static ushort MBR_LORACFG_MODEMSF = 0x0304;
		public static ushort MBR_LORACFG_MODEMBW = 0x0305;
		public static ushort MBR_LORACFG_MODEMCR = 0x0306;
		public static ushort MBR_LORACFG_PKTPREAMBLELEN = 0x0307;

		/// <summary>
		/// One extra register at 0xEF00.
		/// </summary>
		public static ushort MBR_ADDTCFG_NUM = 1;
		public static ushort MBR_USART_SWITCHADDRESS = 0xEF00;

		/// <summary>
		/// Four consecutive info addresses, 0xF000–0xF003. The mode, restart and offset registers
		/// at 0xF010–0xF012 are outside the range that NUM covers.
		/// </summary>
		public static ushort MBR_D_MODINFO_NUM = 4;
		public static ushort MBR_D_MODINFO_YYYY = 0xF000;
		public static ushort MBR_D_MODINFO_MMDD = 0xF001;
		public static ushort MBR_D_MODINFO_HHMM = 0xF002;
		public static ushort MBR_D_MODINFO_PRODUCTID = 0xF003;
		public static ushort MBR_D_MEASUREMODE = 0xF010;
		public static ushort MBR_D_RESTART = 0xF011;
		public static ushort MBR_D_SYSTEMOFFSET = 0xF012;
		/// <summary>
		/// The two password registers are at 0xF005 and 0xF006, so the count of 2 spans both.
		/// </summary>
		public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM = 2;
		public static ushort MBR_D_DEBUGENABLE_PASSWORD1 = 0xF005;
		public static ushort MBR_D_DEBUGENABLE_PASSWORD2 = 0xF006;

		public static ushort CONST_MEASPARAMBIT_EN = 1;
		/// <summary>
		/// Takes REG_MEAS_NUM, which is declared earlier, so it is 17. The addresses below are
		/// 0xF140 plus the CONST_MEASPARAMIDX index, running from AITE at 0xF140 to RAIN at 0xF150.
		/// </summary>
		public static ushort MBR_MEASUREPARAMCFG_NUM = REG_MEAS_NUM;
		public static ushort MBR_MEASUREPARAMCFG_AITE = 0xF140;
		public static ushort MBR_MEASUREPARAMCFG_AIHU = 0xF141;
		public static ushort MBR_MEASUREPARAMCFG_AIDE = 0xF142;
		public static ushort MBR_MEASUREPARAMCFG_AIPR = 0xF143;
		public static ushort MBR_MEASUREPARAMCFG_SUHI = 0xF144;
		public static ushort MBR_MEASUREPARAMCFG_SULO = 0xF145;
		public static ushort MBR_MEASUREPARAMCFG_AICD = 0xF146;
		public static ushort MBR_MEASUREPARAMCFG_SOTE = 0xF147;
		public static ushort MBR_MEASUREPARAMCFG_SOMO = 0xF148;
		public static ushort MBR_MEASUREPARAMCFG_SOEC = 0xF149;
		public static ushort MBR_MEASUREPARAMCFG_LETE = 0xF14A;
		public static ushort MBR_MEASUREPARAMCFG_LEWE = 0xF14B;
		public static ushort MBR_MEASUREPARAMCFG_SOPH = 0xF14C;
		public static ushort MBR_MEASUREPARAMCFG_WSPD = 0xF14D;
		public static ushort MBR_MEASUREPARAMCFG_WDIR = 0xF14E;
		public static ushort MBR_MEASUREPARAMCFG_SORA = 0xF14F;
		public static ushort MBR_MEASUREPARAMCFG_RAIN = 0xF150;

		/// <summary>
		/// Keyed by measurement index 0–16. Dictionary.Add throws on a duplicate key, so each index
		/// is added only once, in the loop at the end of the constructor.
		/// </summary>
		public static Dictionary<int,string> dictParamTypeUnitMapping = new Dictionary<int, string>();
		/// <summary>
		/// The divisor for each index. For example, index 0 maps to 100, so dividing a raw 2534 by
		/// it gives 25.34.
		/// </summary>
		public static Dictionary<int,double> dictParamTypeDivideMapping = new Dictionary<int, double>();
		/// <summary>
		/// True marks indices 0, 2, 7 and 10, the four temperature-type parameters, as signed.
		/// </summary>
		public static Dictionary<int,bool> dictParamTypeSignMapping = new Dictionary<int, bool>();

		/// <summary>
		/// Any exception thrown here, such as an index out of range or a duplicate key, becomes a
		/// TypeInitializationException on every later access to the class.
		/// </summary>
		static DAISY10DataModel() {
			// SERCOMM_BAUDRATE
			DataItem item = new DataItem();
			// A new DataItem is created before each Add. Reusing one object would leave every list
			// entry pointing at the same instance with the last name and value.
			item.name = "1200bps"; item.value = SERCOMM_BAUDRATE_1200; commBaudrate.Add(item);
			item = new DataItem();
			item.name = "2400bps"; item.value = SERCOMM_BAUDRATE_2400; commBaudrate.Add(item);
			item = new DataItem();
			item.name = "4800bps"; item.value = SERCOMM_BAUDRATE_4800; commBaudrate.Add(item);
			item = new DataItem();
			item.name = "9600bps"; item.value = SERCOMM_BAUDRATE_9600; commBaudrate.Add(item);
			item = new DataItem();
			item.name = "19200bps"; item.value = SERCOMM_BAUDRATE_19200; commBaudrate.Add(item);
			item = new DataItem();
			item.name = "38400bps"; item.value = SERCOMM_BAUDRATE_38400; commBaudrate.Add(item);

			// SERCOMM_PROTOCOL
			item = new DataItem();
			// Only the RTU entry is added, so commProtocol holds one option.
			item.name = "Modbus-RTU"; item.value = SERCOMM_PROTOCOL_MODRTU; commProtocol.Add(item);
			// Index 0 selects the non-English labels. Any other value falls to the English branch.
			// The values are the same in both branches.
			if (Settings.Default.LANGUAGE_IDX == 0) {
				// SERCOMM_PARITY
				item = new DataItem();
				item.name = "无校验"; item.value = SERCOMM_PARITY_NONE; commParity.Add(item);
				item = new DataItem();
				item.name = "偶校验"; item.value = SERCOMM_PARITY_EVEN; commParity.Add(item);
				item = new DataItem();
				item.name = "奇校验"; item.value = SERCOMM_PARITY_ODD; commParity.Add(item);
			} else {
				// SERCOMM_PARITY
				item = new DataItem();
				item.name = "NONE"; item.value = SERCOMM_PARITY_NONE; commParity.Add(item);
				item = new DataItem();
				item.name = "EVEN"; item.value = SERCOMM_PARITY_EVEN; commParity.Add(item);
				item = new DataItem();
				item.name = "ODD"; item.value = SERCOMM_PARITY_ODD; commParity.Add(item);
			}

			// Both branches add a single 8-bit data-bits entry and two stop-bits entries.
			if (Settings.Default.LANGUAGE_IDX == 0) {
				// SERCOMM_DATABITS
				item = new DataItem();
				item.name = "8位"; item.value = SERCOMM_DATABITS_8; commDatabits.Add(item);

				// SERCOMM_STOPBITS
				item = new DataItem();
				item.name = "1位"; item.value = SERCOMM_STOPBITS_1; commStopbits.Add(item);
				item = new DataItem();
				item.name = "2位"; item.value = SERCOMM_STOPBITS_2; commStopbits.Add(item);
			} else {
				// SERCOMM_DATABITS
				item = new DataItem();
				item.name = "8 Bit"; item.value = SERCOMM_DATABITS_8; commDatabits.Add(item);

				// SERCOMM_STOPBITS
				item = new DataItem();
				item.name = "1 Bit"; item.value = SERCOMM_STOPBITS_1; commStopbits.Add(item);
				item = new DataItem();
				item.name = "2 Bit"; item.value = SERCOMM_STOPBITS_2; commStopbits.Add(item);
			}

			// SYNCWORD
			item = new DataItem();
			// The label text is written by hand to match the value assigned beside it.
			item.name = "0x12"; item.value = LORA_MAC_PRIVATE_SYNCWORD; radioSyncWord.Add(item);
			item = new DataItem();
			item.name = "0x34"; item.value = LORA_MAC_PUBLIC_SYNCWORD; radioSyncWord.Add(item);

			// ADDRESS
			for (int i = 0x0000; i <= 0xFF; i++) {
				// Builds 256 entries, 0 to 255, and each name is the decimal form of its value.
				item = new DataItem();
				item.name = i.ToString(); item.value = i; radioAddress.Add(item);
			}

			// RFFREQ
			for (int i = LORA_RF_FREQ_MIN; i <= LORA_RF_FREQ_MAX; i++) {
				// For example, i = 240 gives 410 + 60 = 470.
				double d = 410 + (i * 0.25);
				item = new DataItem();
				// D3 pads the index to three digits, so i = 5 is labelled "005 - 411.25 MHz".
				// d.ToString() uses the current culture, so the decimal separator can differ
				// between machines.
				item.name = string.Format("{0:D3} - {1} MHz", i, d.ToString()); item.value = i; radioRfFreq.Add(item);
			}

			// RFPOWER
			for (int i = LORA_RF_POWER_MIN; i <= LORA_RF_POWER_MAX; i++) {				
				item = new DataItem();
				// The second figure is code + 2, so i = 18 is labelled "18 - 20 dbm". The loop
				// builds 19 entries.
				item.name = string.Format("{0} - {1} dbm", i, (i + 2)); item.value = i; radioRfPower.Add(item);
			}

			// MODEMSF
			for (int i = LORA_MODEM_SF_MIN; i <= LORA_MODEM_SF_MAX; i++) {
				item = new DataItem();
				// Builds six entries, for codes 7 to 12. The code is printed twice in each label.
				item.name = string.Format("{0} - {1} ", i, i); item.value = i; radioModemSF.Add(item);
			}

			// MODEMBW
			for (int i = LORA_MODEM_BW_MIN; i <= LORA_MODEM_BW_MAX; i++) {
				// BW: 125KHz, 250KHz, 500KHz
				double d = 125 * Math.Pow(2, (double)(i - LORA_MODEM_BW_MIN));
				item = new DataItem();
				// For i = 9, 2^(9−7) = 4, so d = 500 and the label is "9 - 500 KHz".
				item.name = string.Format("{0} - {1} KHz", i, d.ToString()); item.value = i; radioModemBW.Add(item);
			}

			// MODEMCR
			for (int i = LORA_MODEM_CR_MIN; i <= LORA_MODEM_CR_MAX; i++) {
				item = new DataItem();
				// For i = 3, the label is "3 - 4/7".
				item.name = string.Format("{0} - {1}/{2}", i, 4, (4 + i)); item.value = i; radioModemCR.Add(item);
			}

			// PACKETPREAMBLELEN
			for (int i = LORA_PACKET_PREAMBLE_LEN_MIN; i <= LORA_PACKET_PREAMBLE_LEN_MAX; i++) {
				item = new DataItem();
				// The loop runs from 0 to 255 inclusive, producing 256 entries.
				item.name = string.Format("{0} - {1} Symbols", i, i); item.value = i; radioPktPreambleLen.Add(item);
			}

			// PARAM_TYPE
			if (Settings.Default.LANGUAGE_IDX == 0) {
				// This array needs at least CONST_MEASPARAMIDX_NUM names, in index order. A
				// shorter array would throw inside the static constructor.
				string[] arrString = {
					"空气温度", "空气湿度", "露点", "大气压", "光照度-高16位", "光照度-低16位",
					"二氧化碳", "土壤温度", "土壤水分", "土壤电导率", "叶面温度", "叶面湿度", "土壤PH值",
					"风速", "风向", "太阳辐射", "降雨量"
				};
				// Each entry's value is its position, so paramType[i] matches the
				// CONST_MEASPARAMIDX constant with value i.
				for (int i = 0; i < CONST_MEASPARAMIDX_NUM; i++) {
					item = new DataItem();
					item.name = arrString[i]; item.value = i; paramType.Add(item);
				}
			} else {
				string[] arrString = {
					"Air Temperature", "Air Humidity", "Dew", "Baro", "Illuminance-High 16 Bits",
					"Illuminance-Low 16 Bits", "CO2", "Soil Temperature", "Soil Moisture", "Soil EC",
					"Leaf Temperature", "Leaf Wetness", "PH", "Wind Speed", "Wind Direction",
					"Solar Radiation", "Rain Gauge"
				};
				for (int i = 0; i < CONST_MEASPARAMIDX_NUM; i++) {
					item = new DataItem();
					item.name = arrString[i]; item.value = i; paramType.Add(item);
				}
			}
			// These three arrays line up by measurement index. For example, index 3 pairs "mbar"
			// with divisor 10 and unsigned.
			string[] arrUnitString = {
				"℃", "%", "℃", "mbar", "Lux","Lux","ppm", "℃","%","us/cm","℃","%","PH","m/s","°","W/m2","mm"
			};
			// Held as doubles so that a divided reading keeps its fractional part.
			double[] arrDivideString = {
				100, 100, 100, 10, 1, 1, 1, 100, 100, 1, 100, 100, 100, 1, 1, 1, 1
			};
			// The entry order must match the parameter names above. A shifted entry would mark the
			// wrong parameter as signed.
			bool[] arrSignString = {
				true, false, true, false, false, false, false, true, false, false, true, false, false, false, false,
				false, false
			};

			// Fills all three dictionaries in one pass, so each index 0–16 gets a unit, a divisor
			// and a sign flag together.
			for (int i = 0; i < CONST_MEASPARAMIDX_NUM; i++) {
				dictParamTypeUnitMapping.Add(i, arrUnitString[i]);
				dictParamTypeDivideMapping.Add(i, arrDivideString[i]);
				dictParamTypeSignMapping.Add(i, arrSignString[i]);
			}
		}
	}
}
