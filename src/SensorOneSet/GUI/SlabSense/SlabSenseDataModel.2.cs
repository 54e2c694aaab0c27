/*
 * Builds and holds the option tables and address constants for configuring a sensor over a serial
 * link. The public static fields name each setting's numeric code, register address and block
 * length. The static constructor fills one list per setting with name/value items, which a form
 * can bind to a drop-down. It runs once, on first use of any static member, and reads the language
 * setting only at that moment. A language change made later does not rebuild the lists.
 */
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;
using Modbus;
using Modbus.Device;
using System.Collections;
using System.Windows.Forms;

namespace Com.DrasaRen.SensorOneSet.GUI.SlabSense
{
	/// <summary>
	/// Each list index is only a display position; the code the device takes is the item's value.
	/// In several lists the two differ, so selection must be mapped through value rather than
	/// through the list index.
	/// </summary>
	public class SlabSenseDataModel
	{
		/// <summary>
		/// The field initializers create these lists empty before the static constructor body runs.
		/// Every Add in the constructor therefore lands in an existing list. Each list ends up in
		/// the order its items are added.
		/// </summary>
		public static ArrayList commBaudrate = new ArrayList();
		public static ArrayList commProtocol = new ArrayList();
		public static ArrayList commParity = new ArrayList();
		public static ArrayList commDatabits = new ArrayList();
		public static ArrayList commStopbits = new ArrayList();
		public static ArrayList soilType = new ArrayList();
		public static ArrayList tempUnit = new ArrayList();
		public static ArrayList ecTempCalib = new ArrayList();
		public static ArrayList ecMeasMethod = new ArrayList();
		public static ArrayList ecUnit = new ArrayList();
		public static ArrayList sensorType = new ArrayList();
		public static ArrayList outputType = new ArrayList();
		public static ArrayList epCalibMethod = new ArrayList();
		public static ArrayList msUpperRange = new ArrayList();
		public static ArrayList ecUpperRange = new ArrayList();
		public static ArrayList ecVwcEcCompensate = new ArrayList();
		public static ArrayList tempSensorSel = new ArrayList();
		/// <summary>
		/// Both lists receive the same three item objects, in the same order. They offer identical
		/// choices for the two parameter-type addresses REG_SNRUSRCFG_AQ0PARAMTYPE and
		/// REG_SNRUSRCFG_AQ1PARAMTYPE.
		/// </summary>
		public static ArrayList aqParam0 = new ArrayList();
		public static ArrayList aqParam1 = new ArrayList();
		public static readonly ushort MODULEINFO_PRODUCT_SERIES = 800;
		/// <summary>
		/// Unlike its static readonly neighbours, this one is a compile-time constant. Its value is
		/// copied into any code that reads it when that code is compiled.
		/// </summary>
		public const ushort MODULEINFO_PRODUCT_NUMBER = 30;
		public static readonly ushort MODULEINFO_VERSION_HARDWARE = 256;
		public static readonly ushort MODULEINFO_VERSION_SOFTWARE = 256;
		/// <summary>
		/// These baud-rate codes run from 0 to 5 and are the values stored in the commBaudrate
		/// items, not the rates themselves. For example, 9600 bps is sent as code 3.
		/// </summary>
		public static readonly ushort SERCOMM_BAUDRATE_1200 = 0;
		public static readonly ushort SERCOMM_BAUDRATE_2400 = 1;
		public static readonly ushort SERCOMM_BAUDRATE_4800 = 2;
		public static readonly ushort SERCOMM_BAUDRATE_9600 = 3;
		public static readonly ushort SERCOMM_BAUDRATE_19200 = 4;
		public static readonly ushort SERCOMM_BAUDRATE_38400 = 5;
		/// <summary>
		/// Only the RTU code is added to commProtocol, so MODASC has no entry in the drop-down
		/// list.
		/// </summary>
		public static readonly ushort SERCOMM_PROTOCOL_MODRTU = 0;
		public static readonly ushort SERCOMM_PROTOCOL_MODASC = 1;
		public static readonly ushort SERCOMM_PARITY_NONE = 0;
		public static readonly ushort SERCOMM_PARITY_EVEN = 1;
		public static readonly ushort SERCOMM_PARITY_ODD = 2;
		/// <summary>
		/// The data-bit code is 1 for eight bits and 0 for seven. Only the eight-bit item is added
		/// to commDatabits, so that list's single entry at index 0 carries value 1.
		/// </summary>
		public static readonly ushort SERCOMM_DATABITS_7 = 0;
		public static readonly ushort SERCOMM_DATABITS_8 = 1;
		public static readonly ushort SERCOMM_STOPBITS_1 = 0;
		public static readonly ushort SERCOMM_STOPBITS_2 = 1;
		/// <summary>
		/// Fields from here down to the last address are plain public static, not readonly, so any
		/// code can reassign them. The constructor copies each value into an item when it runs, so
		/// a later reassignment does not reach items already built.
		/// </summary>
		public static int CONST_SENSORTYPE_SLABSENSE = 0;
		public static int CONST_SENSORTYPE_SLABSENSE_AIR = 1;
		public static int CONST_ECTEMPCALIB_ENABLE = 0;
		public static int CONST_ECTEMPCALIB_DISABLE = 1;
		public static int CONST_OUTPUTTYPE_U = 0;
		public static int CONST_OUTPUTTYPE_U_RS485 = 1;
		public static int CONST_OUTPUTTYPE_I = 2;
		public static int CONST_OUTPUTTYPE_I_RS485 = 3;
		public static int CONST_OUTPUTTYPE_RS485 = 4;
		/// <summary>
		/// The moisture range codes start at 1, so msUpperRange holds value 1 at index 0 and value
		/// 2 at index 1.
		/// </summary>
		public static int CONST_MOISUPPERRANGE_50 = 1;
		public static int CONST_MOISUPPERRANGE_100 = 2;
		/// <summary>
		/// The codes are not in order of range size: 2000 us/cm is code 3. ecUpperRange is filled
		/// in code order 0 to 3, so its last entry is the smallest range.
		/// </summary>
		public static int CONST_ECUPPERRANGE_5000 = 0;
		public static int CONST_ECUPPERRANGE_10000 = 1;
		public static int CONST_ECUPPERRANGE_20000 = 2;
		public static int CONST_ECUPPERRANGE_2000 = 3;
		public static int CONST_EPSILONCALCMETHOD_DEF = 0;
		public static int CONST_EPSILONCALCMETHOD_UDF = 1;
		public static int CONST_VWCECCOMPENSATE_OFF = 0;
		public static int CONST_VWCECCOMPENSATE_ON = 1;
		public static int CONST_TEMPSENSORSEL_OUTTER = 0;
		public static int CONST_TEMPSENSORSEL_INNER = 1;
		public static int CONST_SOILTYPE_SOIL = 0;
		public static int CONST_SOILTYPE_SOILLESS = 1;
		public static int CONST_SOILTYPE_UDF0 = 2;
		public static int CONST_TEMPUNIT_C = 0;
		public static int CONST_TEMPUNIT_F = 1;
		public static int CONST_ECMEASMETHOD_CONTINIOUS = 0;
		public static int CONST_ECMEASMETHOD_REQUEST = 1;
		/// <summary>
		/// Each coefficient has a minimum, default and maximum. In every triple the default lies
		/// between the other two: 0 ≤ 20 ≤ 100 for the EC temperature coefficient, and 20 ≤ 50 ≤
		/// 100 for the salt and TDS coefficients.
		/// </summary>
		public static int CONST_ECTEMPCOFF_MIN = 0;
		public static int CONST_ECTEMPCOFF_DEFAULT = 20;
		public static int CONST_ECTEMPCOFF_MAX = 100;
		public static int CONST_SALTCOFF_MIN = 20;
		public static int CONST_SALTCOFF_DEFAULT = 50;
		public static int CONST_SALTCOFF_MAX = 100;
		public static int CONST_TDSCOFF_MIN = 20;
		public static int CONST_TDSCOFF_DEFAULT = 50;
		public static int CONST_TDSCOFF_MAX = 100;
		public static int CONST_AQPARAMTYPE_TEMP = 0;
		public static int CONST_AQPARAMTYPE_VWC = 1;
		public static int CONST_AQPARAMTYPE_ECCALIBED = 2;
		public static ushort DEBUGENABLE_PASSWORD1 = 1949;
		public static ushort DEBUGENABLE_PASSWORD2 = 1953;
		/// <summary>
		/// These values come in low/high pairs. The water pair, 1300 to 1500, lies wholly below the
		/// air pair, 2300 to 2500, and the two do not overlap.
		/// </summary>
		public static ushort FACTORY_AD_AIR_LOW = 2300;
		public static ushort FACTORY_AD_AIR_HIGH = 2500;
		public static ushort FACTORY_AD_WATER_LOW = 1300;
		public static ushort FACTORY_AD_WATER_HIGH = 1500;
		/// <summary>
		/// The DAC mode codes are 0, 1 and 2; MBR_DACMODE is the single address (MBR_DACMODE_NUM =
		/// 1) these codes are written to.
		/// </summary>
		public static ushort CONST_DACMODE_NORMAL = 0;
		public static ushort CONST_DACMODE_MIN = 1;
		public static ushort CONST_DACMODE_MAX = 2;
		/// <summary>
		/// The EC, salt and TDS unit codes each run from 0 to 2. Only the EC codes are added to a
		/// list here (ecUnit); the salt and TDS codes have no list.
		/// </summary>
		public static int ECUNIT_US_CM = 0;
		public static int ECUNIT_DS_M = 1;
		public static int ECUNIT_MS_CM = 2;
		public static int SALTUNIT_MG_L = 0;
		public static int SALTUNIT_PPM = 1;
		public static int SALTUNIT_PPT = 2;
		public static int TDSUNIT_MG_L = 0;
		public static int TDSUNIT_PPM = 1;
		public static int TDSUNIT_PPT = 2;
		public static ushort CHANNEL_TOTALNUM_SNRINPUT = 12;
		/// <summary>
		/// The measured-value channels take the consecutive addresses 0 to 5.
		/// </summary>
		public static ushort MBR_MEASVALUE_CHN0 = 0;
		public static ushort MBR_MEASVALUE_CHN1 = 1;
		public static ushort MBR_MEASVALUE_CHN2 = 2;
		public static ushort MBR_MEASVALUE_CHN3 = 3;
		public static ushort MBR_MEASVALUE_CHN4 = 4;
		public static ushort MBR_MEASVALUE_CHN5 = 5;
		/// <summary>
		/// This count covers the consecutive addresses 32 to 37, from SOILTYPE through
		/// ECMEASMETHOD, so one block of six reaches all six user settings.
		/// </summary>
		public static ushort REG_SNRUSRCFG_NUM = 6;
		public static ushort REG_SNRUSRCFG_SOILTYPE = 32;
		public static ushort REG_SNRUSRCFG_TEMPUNIT = 33;
		public static ushort REG_SNRUSRCFG_ECTEMPCOFF = 34;
		public static ushort REG_SNRUSRCFG_SALTCOFF = 35;
		public static ushort REG_SNRUSRCFG_TDSCOFF = 36;
		public static ushort REG_SNRUSRCFG_ECMEASMETHOD = 37;
		/// <summary>
		/// A block of two starting at 42 covers both parameter-type addresses, 42 and 43.
		/// </summary>
		public static ushort REG_AQPARAMTYPE_NUM = 2;
		public static ushort REG_SNRUSRCFG_AQ0PARAMTYPE = 42;
		public static ushort REG_SNRUSRCFG_AQ1PARAMTYPE = 43;
		/// <summary>
		/// Five segment addresses run consecutively from 96 to 100.
		/// </summary>
		public static ushort MBR_VWCUDF_SEG_NUM = 5;
		public static ushort MBR_VWCUDF_SEG0 = 96;
		public static ushort MBR_VWCUDF_SEG1 = 97;
		public static ushort MBR_VWCUDF_SEG2 = 98;
		public static ushort MBR_VWCUDF_SEG3 = 99;
		public static ushort MBR_VWCUDF_SEG4 = 100;
		/// <summary>
		/// The coefficients are spaced two addresses apart, so each one spans two addresses. A
		/// block of 32 from 112 ends at 143 and covers the sixteen entries COFF00 to COFF33, laid
		/// out as four rows of four.
		/// </summary>
		public static ushort MBR_VWCUDF_COFF_NUM = 32;
		public static ushort MBR_VWCUDF_COFF00 = 112;
		public static ushort MBR_VWCUDF_COFF01 = 114;
		public static ushort MBR_VWCUDF_COFF02 = 116;
		public static ushort MBR_VWCUDF_COFF03 = 118;
		public static ushort MBR_VWCUDF_COFF10 = 120;
		public static ushort MBR_VWCUDF_COFF11 = 122;
		public static ushort MBR_VWCUDF_COFF12 = 124;
		public static ushort MBR_VWCUDF_COFF13 = 126;
		public static ushort MBR_VWCUDF_COFF20 = 128;
		public static ushort MBR_VWCUDF_COFF21 = 130;
		public static ushort MBR_VWCUDF_COFF22 = 132;
		public static ushort MBR_VWCUDF_COFF23 = 134;
		public static ushort MBR_VWCUDF_COFF30 = 136;
		public static ushort MBR_VWCUDF_COFF31 = 138;
		public static ushort MBR_VWCUDF_COFF32 = 140;
		public static ushort MBR_VWCUDF_COFF33 = 142;
		/// <summary>
		/// This has the same value, 32, as REG_SNRUSRCFG_SOILTYPE. The two are separate fields, so
		/// reassigning one leaves the other unchanged.
		/// </summary>
		public static ushort MBR_SOILTYPE = 32;
		/// <summary>
		/// Address 48 falls outside the 32 to 37 block counted by REG_SNRUSRCFG_NUM, so it has to
		/// be read or written on its own.
		/// </summary>
		public static ushort REG_SNRUSRCFG_ECTEMPCALIB = 48;
		/// <summary>
		/// Eight consecutive addresses, 512 to 519, cover the serial settings from ADDRESS through
		/// ACTIVEOUTPUTINTERVAL.
		/// </summary>
		public static ushort MBR_USART_NUM = 8;
		public static ushort MBR_USART_ADDRESS = 512;
		public static ushort MBR_USART_BAUDRATE = 513;
		public static ushort MBR_USART_PROTOCOL = 514;
		public static ushort MBR_USART_PARITY = 515;
		public static ushort MBR_USART_DATABITS = 516;
		public static ushort MBR_USART_STOPBITS = 517;
		public static ushort MBR_USART_RESPONSEDELAY = 518;
		public static ushort MBR_USART_ACTIVEOUTPUTINTERVAL = 519;
		/// <summary>
		/// Four addresses, 528 to 531, hold the module name and version words, two of each.
		/// </summary>
		public static ushort MBR_DEVICE_NAMEVERSION_NUM = 4;
		public static ushort MBR_DEVICE_MODULENAME1 = 528;
		public static ushort MBR_DEVICE_MODULENAME2 = 529;
		public static ushort MBR_DEVICE_VERSION1 = 530;
		public static ushort MBR_DEVICE_VERSION2 = 531;
		/// <summary>
		/// The four user-tag addresses are consecutive, 544 to 547.
		/// </summary>
		public static ushort MBR_USERTAG_NUM = 4;
		public static ushort MBR_USERTAG_0 = 544;
		public static ushort MBR_USERTAG_1 = 545;
		public static ushort MBR_USERTAG_2 = 546;
		public static ushort MBR_USERTAG_3 = 547;
		/// <summary>
		/// The count is 1 because the next field is a single standalone address.
		/// </summary>
		public static ushort MBR_ADDTCFG_NUM = 1;
		public static ushort MBR_USART_SWITCHADDRESS = 61184;
		/// <summary>
		/// Four consecutive addresses, 61440 to 61443, hold the module information words.
		/// </summary>
		public static ushort MBR_D_MODINFO_NUM = 4;
		public static ushort MBR_D_MODINFO_YYYY = 61440;
		public static ushort MBR_D_MODINFO_MMDD = 61441;
		public static ushort MBR_D_MODINFO_HHMM = 61442;
		public static ushort MBR_D_MODINFO_PRODUCTID = 61443;
		/// <summary>
		/// These three addresses, 61456 to 61458, hold the same values as the first three
		/// MBR_SENSORDEF fields below.
		/// </summary>
		public static ushort MBR_D_MEASUREMODE = 61456;
		public static ushort MBR_D_RESTART = 61457;
		public static ushort MBR_D_SYSTEMOFFSET = 61458;
		/// <summary>
		/// The two password addresses, 61445 and 61446, sit inside the module-info range but
		/// outside the 61440 to 61443 block counted by MBR_D_MODINFO_NUM.
		/// </summary>
		public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM = 2;
		public static ushort MBR_D_DEBUGENABLE_PASSWORD1 = 61445;
		public static ushort MBR_D_DEBUGENABLE_PASSWORD2 = 61446;
		public static ushort MBR_SENSORDEF_NUM = 6;
		public static ushort MBR_SENSORDEF_SENSORTYPE = 61456;
		public static ushort MBR_SENSORDEF_OUTPUTTYPE = 61457;
		public static ushort MBR_SENSORDEF_MSUPPERRANGE = 61458;
		public static ushort MBR_SENSORDEF_ECUPPERRANGE = 61459;
		public static ushort MBR_SENSORDEF_VWCECCOMPENSATE = 61460;
		public static ushort MBR_SENSORDEF_TEMPSENSORSEL = 61461;
		public static ushort MBR_SENSORDEF_EPSILONCALCMETHOD = 61462;
		/// <summary>
		/// Three consecutive addresses, 61472 to 61474, are counted here.
		/// </summary>
		public static ushort MBR_FACTORYMEAS_NUM = 3;
		public static ushort MBR_FACTORYMEAS_MSFACTORYRAWAD = 61472;
		public static ushort MBR_FACTORYMEAS_ECFACTORYRAWAD = 61473;
		public static ushort MBR_FACTORYMEAS_ECFACTORYCALIBEDAD = 61474;
		/// <summary>
		/// The calibration groups use separate bases: 61696 for the two air/water addresses, 61712
		/// for the two EC addresses, and 61728 for the single temperature address.
		/// </summary>
		public static ushort MBR_ENGCALIB_NUM = 2;
		public static ushort MBR_ENGCALIB_AIR = 61696;
		public static ushort MBR_ENGCALIB_WATER = 61697;
		public static ushort REG_ECCALIB_ECNUM = 2;
		public static ushort REG_ECCALIB_EC0 = 61712;
		public static ushort REG_ECCALIB_EC20000 = 61713;
		public static ushort REG_ENGCALIB_TEMPNUM = 1;
		public static ushort REG_ENGCALIB_TEMP = 61728;
		public static ushort MBR_DACMODE_NUM = 1;
		public static ushort MBR_DACMODE = 61487;
		/// <summary>
		/// Eight consecutive addresses, 61488 to 61495, directly follow MBR_DACMODE at 61487.
		/// </summary>
		public static ushort MBR_DACCALIBIDX_NUM = 8;
		public static ushort MBR_DACCALIBIDX_VLOT = 61488;
		public static ushort MBR_DACCALIBIDX_VHIT = 61489;
		public static ushort MBR_DACCALIBIDX_VLOM = 61490;
		public static ushort MBR_DACCALIBIDX_VHIM = 61491;
		public static ushort MBR_DACCALIBIDX_ILOT = 61492;
		public static ushort MBR_DACCALIBIDX_IHIT = 61493;
		public static ushort MBR_DACCALIBIDX_ILOM = 61494;
		public static ushort MBR_DACCALIBIDX_IHIM = 61495;
		/// <summary>
		/// The segment and coefficient layout here repeats the one at 96 and 112, moved to 61504
		/// and 61520. There are five segments, and thirty-two addresses for sixteen two-address
		/// coefficients, ending at 61551.
		/// </summary>
		public static ushort MBR_EPUDF_SEG_NUM = 5;
		public static ushort MBR_EPUDF_SEG0 = 61504;
		public static ushort MBR_EPUDF_SEG1 = 61505;
		public static ushort MBR_EPUDF_SEG2 = 61506;
		public static ushort MBR_EPUDF_SEG3 = 61507;
		public static ushort MBR_EPUDF_SEG4 = 61508;
		public static ushort MBR_EPUDF_COFF_NUM = 32;
		public static ushort MBR_EPUDF_COFF00 = 61520;
		public static ushort MBR_EPUDF_COFF01 = 61522;
		public static ushort MBR_EPUDF_COFF02 = 61524;
		public static ushort MBR_EPUDF_COFF03 = 61526;
		public static ushort MBR_EPUDF_COFF10 = 61528;
		public static ushort MBR_EPUDF_COFF11 = 61530;
		public static ushort MBR_EPUDF_COFF12 = 61532;
		public static ushort MBR_EPUDF_COFF13 = 61534;
		public static ushort MBR_EPUDF_COFF20 = 61536;
		public static ushort MBR_EPUDF_COFF21 = 61538;
		public static ushort MBR_EPUDF_COFF22 = 61540;
		public static ushort MBR_EPUDF_COFF23 = 61542;
		public static ushort MBR_EPUDF_COFF30 = 61544;
		public static ushort MBR_EPUDF_COFF31 = 61546;
		public static ushort MBR_EPUDF_COFF32 = 61548;
		public static ushort MBR_EPUDF_COFF33 = 61550;
		/// <summary>
		/// This compensation table has one segment at 61552. Its sixteen coefficient addresses hold
		/// eight two-address entries, 61568 to 61583, in two rows of four.
		/// </summary>
		public static ushort MBR_ECVWCCOMP_SEG_NUM = 1;
		public static ushort MBR_ECVWCCOMP_SEG0 = 61552;
		public static ushort MBR_ECVWCCOMP_COFF_NUM = 16;
		public static ushort MBR_ECVWCCOMP_COFF00 = 61568;
		public static ushort MBR_ECVWCCOMP_COFF01 = 61570;
		public static ushort MBR_ECVWCCOMP_COFF02 = 61572;
		public static ushort MBR_ECVWCCOMP_COFF03 = 61574;
		public static ushort MBR_ECVWCCOMP_COFF10 = 61576;
		public static ushort MBR_ECVWCCOMP_COFF11 = 61578;
		public static ushort MBR_ECVWCCOMP_COFF12 = 61580;
		public static ushort MBR_ECVWCCOMP_COFF13 = 61582;

		/// <summary>
		/// The CLR runs this once, before the first access to any static member. A LANGUAGE_IDX
		/// change made after that first access does not alter the lists.
		/// </summary>
		static SlabSenseDataModel()
		{
			// The single variable is reused, but it gets a new item before each Add. The list
			// keeps a reference, not a copy, so filling one object and adding it again would leave
			// every entry as the same item showing the last name and value.
			DataItem last = new DataItem();
			last.name = "1200bps";
			last.value = SlabSenseDataModel.SERCOMM_BAUDRATE_1200;
			SlabSenseDataModel.commBaudrate.Add(last);
			last = new DataItem();
			last.name = "2400bps";
			last.value = SlabSenseDataModel.SERCOMM_BAUDRATE_2400;
			SlabSenseDataModel.commBaudrate.Add(last);
			last = new DataItem();
			last.name = "4800bps";
			last.value = SlabSenseDataModel.SERCOMM_BAUDRATE_4800;
			SlabSenseDataModel.commBaudrate.Add(last);
			last = new DataItem();
			last.name = "9600bps";
			last.value = SlabSenseDataModel.SERCOMM_BAUDRATE_9600;
			SlabSenseDataModel.commBaudrate.Add(last);
			last = new DataItem();
			last.name = "19200bps";
			last.value = SlabSenseDataModel.SERCOMM_BAUDRATE_19200;
			SlabSenseDataModel.commBaudrate.Add(last);
			last = new DataItem();
			last.name = "38400bps";
			last.value = SlabSenseDataModel.SERCOMM_BAUDRATE_38400;
			SlabSenseDataModel.commBaudrate.Add(last);
			last = new DataItem();
			last.name = "Modbus-RTU";
			last.value = SlabSenseDataModel.SERCOMM_PROTOCOL_MODRTU;
			SlabSenseDataModel.commProtocol.Add(last);
			// Only 0 selects the first set of labels; any other value, including indexes added
			// later, takes the English labels in the else branches.
			int LANGUAGE_IDX = Settings.Default.LANGUAGE_IDX;
			if (LANGUAGE_IDX == 0)
			{
				last = new DataItem();
				last.name = "无校验";
				last.value = SlabSenseDataModel.SERCOMM_PARITY_NONE;
				SlabSenseDataModel.commParity.Add(last);
				last = new DataItem();
				last.name = "偶校验";
				last.value = SlabSenseDataModel.SERCOMM_PARITY_EVEN;
				SlabSenseDataModel.commParity.Add(last);
				last = new DataItem();
				last.name = "奇校验";
				last.value = SlabSenseDataModel.SERCOMM_PARITY_ODD;
				SlabSenseDataModel.commParity.Add(last);
			}
			else
			{
				last = new DataItem();
				last.name = "NONE";
				last.value = SlabSenseDataModel.SERCOMM_PARITY_NONE;
				SlabSenseDataModel.commParity.Add(last);
				last = new DataItem();
				last.name = "EVEN";
				last.value = SlabSenseDataModel.SERCOMM_PARITY_EVEN;
				SlabSenseDataModel.commParity.Add(last);
				last = new DataItem();
				last.name = "ODD";
				last.value = SlabSenseDataModel.SERCOMM_PARITY_ODD;
				SlabSenseDataModel.commParity.Add(last);
			}
			// Language choice affects commDatabits, commStopbits, soilType, tempUnit and
			// ecMeasMethod. The values are the same in both branches, and only the names change.
			if (LANGUAGE_IDX == 0)
			{
				// commDatabits gets one item, and commStopbits gets two, with codes 0 and 1.
				last = new DataItem();
				last.name = "8位";
				last.value = SlabSenseDataModel.SERCOMM_DATABITS_8;
				SlabSenseDataModel.commDatabits.Add(last);
				last = new DataItem();
				last.name = "1位";
				last.value = SlabSenseDataModel.SERCOMM_STOPBITS_1;
				SlabSenseDataModel.commStopbits.Add(last);
				last = new DataItem();
				last.name = "2位";
				last.value = SlabSenseDataModel.SERCOMM_STOPBITS_2;
				SlabSenseDataModel.commStopbits.Add(last);
				last = new DataItem();
				// soilType gets three items in code order 0, 1 and 2, so here the index matches
				// the value.
				last.name = "土壤(SOIL)";
				last.value = SlabSenseDataModel.CONST_SOILTYPE_SOIL;
				SlabSenseDataModel.soilType.Add(last);
				last = new DataItem();
				last.name = "非土壤基质(SOILLESS)";
				last.value = SlabSenseDataModel.CONST_SOILTYPE_SOILLESS;
				SlabSenseDataModel.soilType.Add(last);
				last = new DataItem();
				last.name = "用户自定义(UDF)";
				last.value = SlabSenseDataModel.CONST_SOILTYPE_UDF0;
				SlabSenseDataModel.soilType.Add(last);
				last = new DataItem();
				last.name = "摄氏度(℃)";
				last.value = SlabSenseDataModel.CONST_TEMPUNIT_C;
				SlabSenseDataModel.tempUnit.Add(last);
				last = new DataItem();
				last.name = "华氏度(℉)";
				last.value = SlabSenseDataModel.CONST_TEMPUNIT_F;
				SlabSenseDataModel.tempUnit.Add(last);
				last = new DataItem();
				last.name = "连续测量";
				last.value = SlabSenseDataModel.CONST_ECMEASMETHOD_CONTINIOUS;
				SlabSenseDataModel.ecMeasMethod.Add(last);
				last = new DataItem();
				last.name = "请求数据时测量";
				last.value = SlabSenseDataModel.CONST_ECMEASMETHOD_REQUEST;
				SlabSenseDataModel.ecMeasMethod.Add(last);
			}
			else
			{
				last = new DataItem();
				last.name = "8 Bit";
				last.value = SlabSenseDataModel.SERCOMM_DATABITS_8;
				SlabSenseDataModel.commDatabits.Add(last);
				last = new DataItem();
				last.name = "1 Bit";
				last.value = SlabSenseDataModel.SERCOMM_STOPBITS_1;
				SlabSenseDataModel.commStopbits.Add(last);
				last = new DataItem();
				last.name = "2 Bit";
				last.value = SlabSenseDataModel.SERCOMM_STOPBITS_2;
				SlabSenseDataModel.commStopbits.Add(last);
				last = new DataItem();
				last.name = "Soil";
				last.value = SlabSenseDataModel.CONST_SOILTYPE_SOIL;
				SlabSenseDataModel.soilType.Add(last);
				last = new DataItem();
				last.name = "Soilless";
				last.value = SlabSenseDataModel.CONST_SOILTYPE_SOILLESS;
				SlabSenseDataModel.soilType.Add(last);
				last = new DataItem();
				last.name = "User Define Substrate";
				last.value = SlabSenseDataModel.CONST_SOILTYPE_UDF0;
				SlabSenseDataModel.soilType.Add(last);
				last = new DataItem();
				last.name = "℃";
				last.value = SlabSenseDataModel.CONST_TEMPUNIT_C;
				SlabSenseDataModel.tempUnit.Add(last);
				last = new DataItem();
				last.name = "℉";
				last.value = SlabSenseDataModel.CONST_TEMPUNIT_F;
				SlabSenseDataModel.tempUnit.Add(last);
				last = new DataItem();
				last.name = "Measure Continious";
				last.value = SlabSenseDataModel.CONST_ECMEASMETHOD_CONTINIOUS;
				SlabSenseDataModel.ecMeasMethod.Add(last);
				last = new DataItem();
				last.name = "Measure By Data Request";
				last.value = SlabSenseDataModel.CONST_ECMEASMETHOD_REQUEST;
				SlabSenseDataModel.ecMeasMethod.Add(last);
			}
			// From here on, items are added with the same names whatever LANGUAGE_IDX is.
			last = new DataItem();
			last.name = "SlabSense";
			last.value = SlabSenseDataModel.CONST_SENSORTYPE_SLABSENSE;
			SlabSenseDataModel.sensorType.Add(last);
			last = new DataItem();
			last.name = "SlabSense+Air";
			last.value = SlabSenseDataModel.CONST_SENSORTYPE_SLABSENSE_AIR;
			SlabSenseDataModel.sensorType.Add(last);
			// outputType gets only the RS485 code, 4, at index 0. The voltage and current codes 0
			// to 3 are not offered.
			last = new DataItem();
			last.name = "RS485";
			last.value = SlabSenseDataModel.CONST_OUTPUTTYPE_RS485;
			SlabSenseDataModel.outputType.Add(last);
			last = new DataItem();
			last.name = "5000us/cm";
			last.value = SlabSenseDataModel.CONST_ECUPPERRANGE_5000;
			SlabSenseDataModel.ecUpperRange.Add(last);
			last = new DataItem();
			last.name = "10000us/cm";
			last.value = SlabSenseDataModel.CONST_ECUPPERRANGE_10000;
			SlabSenseDataModel.ecUpperRange.Add(last);
			last = new DataItem();
			last.name = "20000us/cm";
			last.value = SlabSenseDataModel.CONST_ECUPPERRANGE_20000;
			SlabSenseDataModel.ecUpperRange.Add(last);
			last = new DataItem();
			last.name = "2000us/cm";
			last.value = SlabSenseDataModel.CONST_ECUPPERRANGE_2000;
			SlabSenseDataModel.ecUpperRange.Add(last);
			// These labels, and those for tempSensorSel, ecTempCalib, epCalibMethod and both
			// aqParam lists, are fixed strings that do not depend on the language setting.
			last = new DataItem();
			last.name = "关闭水分电导率补偿";
			last.value = SlabSenseDataModel.CONST_VWCECCOMPENSATE_OFF;
			SlabSenseDataModel.ecVwcEcCompensate.Add(last);
			last = new DataItem();
			last.name = "打开水分电导率补偿";
			last.value = SlabSenseDataModel.CONST_VWCECCOMPENSATE_ON;
			SlabSenseDataModel.ecVwcEcCompensate.Add(last);
			// Only the code 0 item is added, so tempSensorSel offers a single entry, and
			// CONST_TEMPSENSORSEL_INNER (1) is not offered.
			last = new DataItem();
			last.name = "外部+内部温度";
			last.value = SlabSenseDataModel.CONST_TEMPSENSORSEL_OUTTER;
			SlabSenseDataModel.tempSensorSel.Add(last);
			// ecTempCalib uses code 0 for enable and 1 for disable, the reverse of
			// ecVwcEcCompensate, where 1 means on.
			last = new DataItem();
			last.name = "开启温补";
			last.value = SlabSenseDataModel.CONST_ECTEMPCALIB_ENABLE;
			SlabSenseDataModel.ecTempCalib.Add(last);
			last = new DataItem();
			last.name = "关闭温补";
			last.value = SlabSenseDataModel.CONST_ECTEMPCALIB_DISABLE;
			SlabSenseDataModel.ecTempCalib.Add(last);
			// ecUnit is filled in code order 0 to 2, so index and value match.
			last = new DataItem();
			last.name = "us/cm";
			last.value = SlabSenseDataModel.ECUNIT_US_CM;
			SlabSenseDataModel.ecUnit.Add(last);
			last = new DataItem();
			last.name = "ds/m";
			last.value = SlabSenseDataModel.ECUNIT_DS_M;
			SlabSenseDataModel.ecUnit.Add(last);
			last = new DataItem();
			last.name = "ms/cm";
			last.value = SlabSenseDataModel.ECUNIT_MS_CM;
			SlabSenseDataModel.ecUnit.Add(last);
			last = new DataItem();
			last.name = "出厂设置";
			last.value = SlabSenseDataModel.CONST_EPSILONCALCMETHOD_DEF;
			SlabSenseDataModel.epCalibMethod.Add(last);
			last = new DataItem();
			last.name = "自定义";
			last.value = SlabSenseDataModel.CONST_EPSILONCALCMETHOD_UDF;
			SlabSenseDataModel.epCalibMethod.Add(last);
			// msUpperRange gets two items whose values, 1 and 2, are one higher than their
			// indexes.
			last = new DataItem();
			last.name = "50%";
			last.value = SlabSenseDataModel.CONST_MOISUPPERRANGE_50;
			SlabSenseDataModel.msUpperRange.Add(last);
			last = new DataItem();
			last.name = "100%";
			last.value = SlabSenseDataModel.CONST_MOISUPPERRANGE_100;
			SlabSenseDataModel.msUpperRange.Add(last);
			// The same item object is added to both aqParam lists. Changing its name or value
			// through one list changes what the other shows.
			last = new DataItem();
			last.name = "温度";
			last.value = SlabSenseDataModel.CONST_AQPARAMTYPE_TEMP;
			SlabSenseDataModel.aqParam0.Add(last);
			SlabSenseDataModel.aqParam1.Add(last);
			last = new DataItem();
			last.name = "水分";
			last.value = SlabSenseDataModel.CONST_AQPARAMTYPE_VWC;
			SlabSenseDataModel.aqParam0.Add(last);
			SlabSenseDataModel.aqParam1.Add(last);
			last = new DataItem();
			last.name = "电导";
			last.value = SlabSenseDataModel.CONST_AQPARAMTYPE_ECCALIBED;
			SlabSenseDataModel.aqParam0.Add(last);
			SlabSenseDataModel.aqParam1.Add(last);
		}
	}
}
