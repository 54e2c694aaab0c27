/*
 * Holds the static lookup data for the DigiGas-CDF screens: numeric codes for serial settings and
 * sensor options, register addresses with a count for each block, and twelve ArrayLists of
 * DataItem label/value pairs. The static constructor fills all of it. The runtime runs that
 * constructor once, before the first access to any static member, so callers need no setup call.
 * It creates the lists first, then assigns the codes, then builds DataItems from those codes. Most
 * labels are Chinese or English depending on Settings.Default.LANGUAGE_IDX.
 */
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;
using System.Collections;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiGasCDF
{
	/// <summary>
	/// All members are static, so every caller in the process shares one copy of these codes and
	/// lists.
	/// </summary>
	public class DigiGasCDFDataModel
	{
		/// <summary>
		/// Baud-rate choices in rising speed order. Each value is a SERCOMM_BAUDRATE code, and
		/// codes 0 to 5 are added in that order, so an entry's index equals its code; for example,
		/// 9600bps sits at index 3 with value 3.
		/// </summary>
		public static ArrayList commBaudrate;

		/// <summary>
		/// Holds a single entry, Modbus-RTU with code 0. It is filled outside the language branch,
		/// so its label is the same in every language.
		/// </summary>
		public static ArrayList commProtocol;

		/// <summary>
		/// Parity choices NONE, EVEN and ODD with codes 0, 1 and 2, added in that order so index
		/// and code match. Labels are Chinese when LANGUAGE_IDX is 0 and English otherwise.
		/// </summary>
		public static ArrayList commParity;

		/// <summary>
		/// Holds one entry, the 8-bit choice, so index and code differ here: the entry at index 0
		/// carries code 1.
		/// </summary>
		public static ArrayList commDatabits;

		/// <summary>
		/// Stop-bit choices with codes 0 and 1 at indexes 0 and 1.
		/// </summary>
		public static ArrayList commStopbits;

		/// <summary>
		/// Temperature unit choices, Celsius then Fahrenheit, with values 0 and 1 matching their
		/// indexes.
		/// </summary>
		public static ArrayList userConfigTempUnit;

		/// <summary>
		/// The off entry (value 0) is added before the on entry (value 1), so each entry's index
		/// equals its value.
		/// </summary>
		public static ArrayList userConfigAutoCalib;

		/// <summary>
		/// Only the four gas codes 0 to 3 are added, so the codes 4 to 7 declared below have no
		/// entry here.
		/// </summary>
		public static ArrayList userConfigGasType;

		/// <summary>
		/// Filter choices with values 0 to 3 in order. The third label (medium) carries
		/// CONST_CO2CALIB_FILTER_STRONG and the fourth (strong) carries
		/// CONST_CO2CALIB_FILTER_WEAK_STRONG, so the shown wording and the constant names do not
		/// line up one to one.
		/// </summary>
		public static ArrayList userConfigFilterType;

		/// <summary>
		/// Float byte-order choices with values 0 to 3 in order. Each label spells the byte order
		/// of a four-byte IEEE 754 value using the letters A to D.
		/// </summary>
		public static ArrayList userConfigFloatByteOrder;

		/// <summary>
		/// One entry with value 0. Its Chinese label is added after the language branch, so it is
		/// used whatever LANGUAGE_IDX holds.
		/// </summary>
		public static ArrayList factoryConfigSensorType;

		/// <summary>
		/// One entry with value 0, built the same way as the sensor-type list and likewise not
		/// localized.
		/// </summary>
		public static ArrayList factoryConfigTempSensor;

		/// <summary>
		/// Set to 778 in the static constructor. Because it is static readonly, it cannot be
		/// reassigned once the constructor finishes.
		/// </summary>
		public static readonly ushort MODULEINFO_PRODUCT_SERIES;

		/// <summary>
		/// Unlike its neighbours this is a const, so its value 10 is compiled into any code that
		/// reads it rather than looked up in this class at run time.
		/// </summary>
		public const ushort MODULEINFO_PRODUCT_NUMBER = 10;

		/// <summary>
		/// Both version fields are set to 256 in the static constructor.
		/// </summary>
		public static readonly ushort MODULEINFO_VERSION_HARDWARE;

		public static readonly ushort MODULEINFO_VERSION_SOFTWARE;

		/// <summary>
		/// Baud-rate codes 0 to 5 in rising speed order. These codes, not the bit rates themselves,
		/// are stored as DataItem values; for example, 19200 bps is code 4.
		/// </summary>
		public static readonly ushort SERCOMM_BAUDRATE_1200;

		public static readonly ushort SERCOMM_BAUDRATE_2400;

		public static readonly ushort SERCOMM_BAUDRATE_4800;

		public static readonly ushort SERCOMM_BAUDRATE_9600;

		public static readonly ushort SERCOMM_BAUDRATE_19200;

		public static readonly ushort SERCOMM_BAUDRATE_38400;

		/// <summary>
		/// Protocol codes: RTU is 0 and ASCII is 1. Only the RTU code appears in commProtocol.
		/// </summary>
		public static readonly ushort SERCOMM_PROTOCOL_MODRTU;

		public static readonly ushort SERCOMM_PROTOCOL_MODASC;

		/// <summary>
		/// Parity codes 0, 1 and 2 for none, even and odd.
		/// </summary>
		public static readonly ushort SERCOMM_PARITY_NONE;

		public static readonly ushort SERCOMM_PARITY_EVEN;

		public static readonly ushort SERCOMM_PARITY_ODD;

		/// <summary>
		/// Data-bit codes: 7 bits is 0 and 8 bits is 1, so the code is not the bit count.
		/// </summary>
		public static readonly ushort SERCOMM_DATABITS_7;

		public static readonly ushort SERCOMM_DATABITS_8;

		/// <summary>
		/// Stop-bit codes: 1 stop bit is 0 and 2 stop bits is 1, again one less than the count.
		/// </summary>
		public static readonly ushort SERCOMM_STOPBITS_1;

		public static readonly ushort SERCOMM_STOPBITS_2;

		/// <summary>
		/// Unlike the readonly codes above, the fields from here on are plain public static fields,
		/// so any code can reassign them after the static constructor has run.
		/// </summary>
		public static int CONST_SENSORTYPE_DIGIGASCD;

		public static int CONST_TEMPSENSORSEL_ONBOARD;

		/// <summary>
		/// Temperature unit codes: Celsius 0, Fahrenheit 1.
		/// </summary>
		public static int CONST_TEMPUNIT_C;

		public static int CONST_TEMPUNIT_F;

		/// <summary>
		/// Offset limits are -1000 and 1000 around a default of 0. The temperature and humidity
		/// offsets below use the same three numbers.
		/// </summary>
		public static int CONST_CO2OFFSET_MIN;

		public static int CONST_CO2OFFSET_DEFAULT;

		public static int CONST_CO2OFFSET_MAX;

		public static int CONST_TEMPOFFSET_MIN;

		public static int CONST_TEMPOFFSET_DEFAULT;

		public static int CONST_TEMPOFFSET_MAX;

		public static int CONST_HUMIOFFSET_MIN;

		public static int CONST_HUMIOFFSET_DEFAULT;

		public static int CONST_HUMIOFFSET_MAX;

		/// <summary>
		/// Auto-calibration switch values: on is 1 and off is 0, the reverse of the order they are
		/// added to userConfigAutoCalib.
		/// </summary>
		public static int CONST_CO2CALIB_AUTOCALIB_ON;

		public static int CONST_CO2CALIB_AUTOCALIB_OFF;

		/// <summary>
		/// Forced-calibration limits are 0 and 5000.
		/// </summary>
		public static int CONST_CO2CALIB_FORCECALIB_MIN;

		public static int CONST_CO2CALIB_FORCECALIB_MAX;

		/// <summary>
		/// The reset value is 5000, the same number as CONST_CO2CALIB_FORCECALIB_MAX, so comparing
		/// against it alone cannot tell the two apart.
		/// </summary>
		public static int CONST_CO2CALIB_FORCECALIB_RESET;

		/// <summary>
		/// Gas-type codes 0 to 3 for the LOWCROSSSEN group; these are the codes listed in
		/// userConfigGasType.
		/// </summary>
		public static int CONST_CO2CALIB_GAS_LOWCROSSSEN_CO2N2_100;

		public static int CONST_CO2CALIB_GAS_LOWCROSSSEN_CO2AIR_100;

		public static int CONST_CO2CALIB_GAS_LOWCROSSSEN_CO2N2_040;

		public static int CONST_CO2CALIB_GAS_LOWCROSSSEN_CO2AIR_040;

		/// <summary>
		/// Codes 4 to 7 for the LEGACYLOWNOISE group. The constructor adds none of these to
		/// userConfigGasType.
		/// </summary>
		public static int CONST_CO2CALIB_GAS_LEGACYLOWNOISE_CO2N2_100;

		public static int CONST_CO2CALIB_GAS_LEGACYLOWNOISE_CO2AIR_100;

		public static int CONST_CO2CALIB_GAS_LEGACYLOWNOISE_CO2N2_040;

		public static int CONST_CO2CALIB_GAS_LEGACYLOWNOISE_CO2AIR_040;

		/// <summary>
		/// Filter codes 0 to 3.
		/// </summary>
		public static int CONST_CO2CALIB_FILTER_NONE;

		public static int CONST_CO2CALIB_FILTER_WEAK;

		public static int CONST_CO2CALIB_FILTER_STRONG;

		public static int CONST_CO2CALIB_FILTER_WEAK_STRONG;

		/// <summary>
		/// Byte-order codes 0 to 3, in the same order as the labels in userConfigFloatByteOrder.
		/// </summary>
		public static int CONST_FLOATBYTEORDER_IEEE754_BIGENDIAN;

		public static int CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIAN;

		public static int CONST_FLOATBYTEORDER_IEEE754_BIGENDIANWORDSWAP;

		public static int CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP;

		/// <summary>
		/// These share their names with the register fields MBR_D_DEBUGENABLE_PASSWORD1 and 2. Both
		/// are assigned in the static constructor.
		/// </summary>
		public static ushort DEBUGENABLE_PASSWORD1;

		public static ushort DEBUGENABLE_PASSWORD2;

		/// <summary>
		/// OK is 0 and each other result is a single bit: FAIL is bit 15 (32768), TESTING bit 14
		/// (16384) and SENSORERROR bit 13 (8192). Each can therefore be isolated with a bitwise
		/// AND.
		/// </summary>
		public static ushort ASYNCOP_SELFTEST_RESULT_OK;

		public static ushort ASYNCOP_SELFTEST_RESULT_FAIL;

		public static ushort ASYNCOP_SELFTEST_RESULT_TESTING;

		public static ushort ASYNCOP_SELFTEST_RESULT_SENSORERROR;

		/// <summary>
		/// Fields ending in _NUM hold register counts, not addresses. REG_MEAS_NUM is 16 because
		/// the measurement block runs from address 0 (CO2 ppm) through 15 (EX15).
		/// </summary>
		public static ushort REG_MEAS_NUM;

		public static ushort REG_MEAS_CO2PPM;

		public static ushort REG_MEAS_TEMP;

		public static ushort REG_MEAS_HUMI;

		public static ushort REG_MEAS_DEW;

		public static ushort REG_MEAS_EX04;

		public static ushort REG_MEAS_EX05;

		public static ushort REG_MEAS_EX06;

		public static ushort REG_MEAS_EX07;

		public static ushort REG_MEAS_EX08;

		public static ushort REG_MEAS_EX09;

		public static ushort REG_MEAS_EX10;

		public static ushort REG_MEAS_EX11;

		public static ushort REG_MEAS_EX12;

		public static ushort REG_MEAS_EX13;

		public static ushort REG_MEAS_EX14;

		public static ushort REG_MEAS_EX15;

		/// <summary>
		/// This count is also 16, the same number as REG_MEAS_CO2PPM_NOCALIB, the block's first
		/// address. The two mean different things despite equal values, so they are not
		/// interchangeable.
		/// </summary>
		public static ushort REG_MEAS_NUM_NOCALIB;

		/// <summary>
		/// The second measurement block covers 16 to 31, directly after the first. Each address is
		/// its counterpart above plus 16; for example, REG_MEAS_TEMP 1 becomes 17.
		/// </summary>
		public static ushort REG_MEAS_CO2PPM_NOCALIB;

		public static ushort REG_MEAS_TEMP_NOCALIB;

		public static ushort REG_MEAS_HUMI_NOCALIB;

		public static ushort REG_MEAS_DEW_NOCALIB;

		public static ushort REG_MEAS_EX04_NOCALIB;

		public static ushort REG_MEAS_EX05_NOCALIB;

		public static ushort REG_MEAS_EX06_NOCALIB;

		public static ushort REG_MEAS_EX07_NOCALIB;

		public static ushort REG_MEAS_EX08_NOCALIB;

		public static ushort REG_MEAS_EX09_NOCALIB;

		public static ushort REG_MEAS_EX10_NOCALIB;

		public static ushort REG_MEAS_EX11_NOCALIB;

		public static ushort REG_MEAS_EX12_NOCALIB;

		public static ushort REG_MEAS_EX13_NOCALIB;

		public static ushort REG_MEAS_EX14_NOCALIB;

		public static ushort REG_MEAS_EX15_NOCALIB;

		/// <summary>
		/// A count of 5 covers the user-config addresses 32 through 36.
		/// </summary>
		public static ushort REG_USERCONFIG_NUM;

		public static ushort REG_USERCONFIG_TEMPUNIT;

		public static ushort REG_USERCONFIG_CO2OFFSET;

		public static ushort REG_USERCONFIG_TEMPOFFSET;

		public static ushort REG_USERCONFIG_HUMIOFFSET;

		public static ushort REG_USERCONFIG_FLOATBYTEORDER;

		/// <summary>
		/// A count of 4 covers the calibration block 48 through 51, and each of its four members
		/// also has its own count of 1.
		/// </summary>
		public static ushort REG_CO2CALIB_NUM;

		public static ushort REG_CO2CALIB_AUTOCLIBRATION_NUM;

		public static ushort REG_CO2CALIB_AUTOCLIBRATION;

		public static ushort REG_CO2CALIB_FORCECLIBRATION_NUM;

		public static ushort REG_CO2CALIB_FORCECLIBRATION;

		public static ushort REG_CO2CALIB_GASTYPE_NUM;

		public static ushort REG_CO2CALIB_GASTYPE;

		public static ushort REG_CO2CALIB_FILTERTYPE_NUM;

		public static ushort REG_CO2CALIB_FILTERTYPE;

		/// <summary>
		/// A count of 4 covers the result addresses 64 through 67. Each is 16 above its matching
		/// setting; for example, gas type is 50 and its result is 66.
		/// </summary>
		public static ushort REG_CO2CALIB_RESULT_NUM;

		public static ushort REG_CO2CALIB_AUTOCLIBRATION_RESULT;

		public static ushort REG_CO2CALIB_FORCECLIBRATION_RESULT;

		public static ushort REG_CO2CALIB_SETGASTYPE_RESULT;

		public static ushort REG_CO2CALIB_SETFILTERTYPE_RESULT;

		/// <summary>
		/// One address, 80, so the REG_ blocks start at 0, 16, 32, 48, 64 and 80, each a multiple
		/// of 16.
		/// </summary>
		public static ushort REG_SELFTEST_NUM;

		public static ushort REG_SELFTEST;

		/// <summary>
		/// A count of 8 covers the serial-link addresses 512 through 519, which is 0x200 to 0x207.
		/// </summary>
		public static ushort MBR_USART_NUM;

		public static ushort MBR_USART_ADDRESS;

		public static ushort MBR_USART_BAUDRATE;

		public static ushort MBR_USART_PROTOCOL;

		public static ushort MBR_USART_PARITY;

		public static ushort MBR_USART_DATABITS;

		public static ushort MBR_USART_STOPBITS;

		public static ushort MBR_USART_RESPONSEDELAY;

		public static ushort MBR_USART_ACTIVEOUTPUTINTERVAL;

		/// <summary>
		/// A count of 4 covers 528 through 531, a block starting 16 above the serial-link block.
		/// </summary>
		public static ushort MBR_DEVICE_NAMEVERSION_NUM;

		public static ushort MBR_DEVICE_MODULENAME1;

		public static ushort MBR_DEVICE_MODULENAME2;

		public static ushort MBR_DEVICE_VERSION1;

		public static ushort MBR_DEVICE_VERSION2;

		/// <summary>
		/// A count of 4 covers 544 through 547, another 16 further on (0x220).
		/// </summary>
		public static ushort MBR_USERTAG_NUM;

		public static ushort MBR_USERTAG_0;

		public static ushort MBR_USERTAG_1;

		public static ushort MBR_USERTAG_2;

		public static ushort MBR_USERTAG_3;

		/// <summary>
		/// A count of 4 covers 61440 through 61443, which is 0xF000 to 0xF003, far above the other
		/// MBR_ blocks.
		/// </summary>
		public static ushort MBR_D_MODINFO_NUM;

		public static ushort MBR_D_MODINFO_YYYY;

		public static ushort MBR_D_MODINFO_MMDD;

		public static ushort MBR_D_MODINFO_HHMM;

		public static ushort MBR_D_MODINFO_PRODUCTID;

		/// <summary>
		/// A count of 2 covers 61445 and 61446. Addresses skip 61444, which lies between this block
		/// and the MODINFO block.
		/// </summary>
		public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM;

		public static ushort MBR_D_DEBUGENABLE_PASSWORD1;

		public static ushort MBR_D_DEBUGENABLE_PASSWORD2;

		/// <summary>
		/// A count of 2 covers 61456 and 61457, which is 0xF010 and 0xF011.
		/// </summary>
		public static ushort MBR_FACTORYCONFIG_NUM;

		public static ushort MBR_FACTORYCONFIG_SENSORTYPE;

		public static ushort MBR_FACTORYCONFIG_TEMPSENSOR;

		/// <summary>
		/// Runs once, before the first access to any static member. The step order matters: the
		/// DataItems built at the end read the code fields, which would still hold their default 0
		/// if read before their assignments.
		/// </summary>
		static DigiGasCDFDataModel()
		{
			// The lists must exist before the Add calls further down; each one starts empty.
			DigiGasCDFDataModel.commBaudrate = new ArrayList();
			DigiGasCDFDataModel.commProtocol = new ArrayList();
			DigiGasCDFDataModel.commParity = new ArrayList();
			DigiGasCDFDataModel.commDatabits = new ArrayList();
			DigiGasCDFDataModel.commStopbits = new ArrayList();
			DigiGasCDFDataModel.userConfigTempUnit = new ArrayList();
			DigiGasCDFDataModel.userConfigAutoCalib = new ArrayList();
			DigiGasCDFDataModel.userConfigGasType = new ArrayList();
			DigiGasCDFDataModel.userConfigFilterType = new ArrayList();
			DigiGasCDFDataModel.userConfigFloatByteOrder = new ArrayList();
			DigiGasCDFDataModel.factoryConfigSensorType = new ArrayList();
			DigiGasCDFDataModel.factoryConfigTempSensor = new ArrayList();
			DigiGasCDFDataModel.MODULEINFO_PRODUCT_SERIES = 778;
			DigiGasCDFDataModel.MODULEINFO_VERSION_HARDWARE = 256;
			DigiGasCDFDataModel.MODULEINFO_VERSION_SOFTWARE = 256;
			DigiGasCDFDataModel.SERCOMM_BAUDRATE_1200 = 0;
			DigiGasCDFDataModel.SERCOMM_BAUDRATE_2400 = 1;
			DigiGasCDFDataModel.SERCOMM_BAUDRATE_4800 = 2;
			DigiGasCDFDataModel.SERCOMM_BAUDRATE_9600 = 3;
			DigiGasCDFDataModel.SERCOMM_BAUDRATE_19200 = 4;
			DigiGasCDFDataModel.SERCOMM_BAUDRATE_38400 = 5;
			DigiGasCDFDataModel.SERCOMM_PROTOCOL_MODRTU = 0;
			DigiGasCDFDataModel.SERCOMM_PROTOCOL_MODASC = 1;
			DigiGasCDFDataModel.SERCOMM_PARITY_NONE = 0;
			DigiGasCDFDataModel.SERCOMM_PARITY_EVEN = 1;
			DigiGasCDFDataModel.SERCOMM_PARITY_ODD = 2;
			DigiGasCDFDataModel.SERCOMM_DATABITS_7 = 0;
			DigiGasCDFDataModel.SERCOMM_DATABITS_8 = 1;
			DigiGasCDFDataModel.SERCOMM_STOPBITS_1 = 0;
			DigiGasCDFDataModel.SERCOMM_STOPBITS_2 = 1;
			DigiGasCDFDataModel.CONST_SENSORTYPE_DIGIGASCD = 0;
			DigiGasCDFDataModel.CONST_TEMPSENSORSEL_ONBOARD = 0;
			DigiGasCDFDataModel.CONST_TEMPUNIT_C = 0;
			DigiGasCDFDataModel.CONST_TEMPUNIT_F = 1;
			DigiGasCDFDataModel.CONST_CO2OFFSET_MIN = -1000;
			DigiGasCDFDataModel.CONST_CO2OFFSET_DEFAULT = 0;
			DigiGasCDFDataModel.CONST_CO2OFFSET_MAX = 1000;
			DigiGasCDFDataModel.CONST_TEMPOFFSET_MIN = -1000;
			DigiGasCDFDataModel.CONST_TEMPOFFSET_DEFAULT = 0;
			DigiGasCDFDataModel.CONST_TEMPOFFSET_MAX = 1000;
			DigiGasCDFDataModel.CONST_HUMIOFFSET_MIN = -1000;
			DigiGasCDFDataModel.CONST_HUMIOFFSET_DEFAULT = 0;
			DigiGasCDFDataModel.CONST_HUMIOFFSET_MAX = 1000;
			DigiGasCDFDataModel.CONST_CO2CALIB_AUTOCALIB_ON = 1;
			DigiGasCDFDataModel.CONST_CO2CALIB_AUTOCALIB_OFF = 0;
			DigiGasCDFDataModel.CONST_CO2CALIB_FORCECALIB_MIN = 0;
			DigiGasCDFDataModel.CONST_CO2CALIB_FORCECALIB_MAX = 5000;
			DigiGasCDFDataModel.CONST_CO2CALIB_FORCECALIB_RESET = 5000;
			DigiGasCDFDataModel.CONST_CO2CALIB_GAS_LOWCROSSSEN_CO2N2_100 = 0;
			DigiGasCDFDataModel.CONST_CO2CALIB_GAS_LOWCROSSSEN_CO2AIR_100 = 1;
			DigiGasCDFDataModel.CONST_CO2CALIB_GAS_LOWCROSSSEN_CO2N2_040 = 2;
			DigiGasCDFDataModel.CONST_CO2CALIB_GAS_LOWCROSSSEN_CO2AIR_040 = 3;
			DigiGasCDFDataModel.CONST_CO2CALIB_GAS_LEGACYLOWNOISE_CO2N2_100 = 4;
			DigiGasCDFDataModel.CONST_CO2CALIB_GAS_LEGACYLOWNOISE_CO2AIR_100 = 5;
			DigiGasCDFDataModel.CONST_CO2CALIB_GAS_LEGACYLOWNOISE_CO2N2_040 = 6;
			DigiGasCDFDataModel.CONST_CO2CALIB_GAS_LEGACYLOWNOISE_CO2AIR_040 = 7;
			DigiGasCDFDataModel.CONST_CO2CALIB_FILTER_NONE = 0;
			DigiGasCDFDataModel.CONST_CO2CALIB_FILTER_WEAK = 1;
			DigiGasCDFDataModel.CONST_CO2CALIB_FILTER_STRONG = 2;
			DigiGasCDFDataModel.CONST_CO2CALIB_FILTER_WEAK_STRONG = 3;
			DigiGasCDFDataModel.CONST_FLOATBYTEORDER_IEEE754_BIGENDIAN = 0;
			DigiGasCDFDataModel.CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIAN = 1;
			DigiGasCDFDataModel.CONST_FLOATBYTEORDER_IEEE754_BIGENDIANWORDSWAP = 2;
			DigiGasCDFDataModel.CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP = 3;
			DigiGasCDFDataModel.DEBUGENABLE_PASSWORD1 = 1949;
			DigiGasCDFDataModel.DEBUGENABLE_PASSWORD2 = 1953;
			DigiGasCDFDataModel.ASYNCOP_SELFTEST_RESULT_OK = 0;
			DigiGasCDFDataModel.ASYNCOP_SELFTEST_RESULT_FAIL = 32768;
			DigiGasCDFDataModel.ASYNCOP_SELFTEST_RESULT_TESTING = 16384;
			DigiGasCDFDataModel.ASYNCOP_SELFTEST_RESULT_SENSORERROR = 8192;
			// Each block is assigned as a count followed by consecutive addresses from the block's
			// first one. The calibration block also gives each member its own count.
			DigiGasCDFDataModel.REG_MEAS_NUM = 16;
			DigiGasCDFDataModel.REG_MEAS_CO2PPM = 0;
			DigiGasCDFDataModel.REG_MEAS_TEMP = 1;
			DigiGasCDFDataModel.REG_MEAS_HUMI = 2;
			DigiGasCDFDataModel.REG_MEAS_DEW = 3;
			DigiGasCDFDataModel.REG_MEAS_EX04 = 4;
			DigiGasCDFDataModel.REG_MEAS_EX05 = 5;
			DigiGasCDFDataModel.REG_MEAS_EX06 = 6;
			DigiGasCDFDataModel.REG_MEAS_EX07 = 7;
			DigiGasCDFDataModel.REG_MEAS_EX08 = 8;
			DigiGasCDFDataModel.REG_MEAS_EX09 = 9;
			DigiGasCDFDataModel.REG_MEAS_EX10 = 10;
			DigiGasCDFDataModel.REG_MEAS_EX11 = 11;
			DigiGasCDFDataModel.REG_MEAS_EX12 = 12;
			DigiGasCDFDataModel.REG_MEAS_EX13 = 13;
			DigiGasCDFDataModel.REG_MEAS_EX14 = 14;
			DigiGasCDFDataModel.REG_MEAS_EX15 = 15;
			DigiGasCDFDataModel.REG_MEAS_NUM_NOCALIB = 16;
			DigiGasCDFDataModel.REG_MEAS_CO2PPM_NOCALIB = 16;
			DigiGasCDFDataModel.REG_MEAS_TEMP_NOCALIB = 17;
			DigiGasCDFDataModel.REG_MEAS_HUMI_NOCALIB = 18;
			DigiGasCDFDataModel.REG_MEAS_DEW_NOCALIB = 19;
			DigiGasCDFDataModel.REG_MEAS_EX04_NOCALIB = 20;
			DigiGasCDFDataModel.REG_MEAS_EX05_NOCALIB = 21;
			DigiGasCDFDataModel.REG_MEAS_EX06_NOCALIB = 22;
			DigiGasCDFDataModel.REG_MEAS_EX07_NOCALIB = 23;
			DigiGasCDFDataModel.REG_MEAS_EX08_NOCALIB = 24;
			DigiGasCDFDataModel.REG_MEAS_EX09_NOCALIB = 25;
			DigiGasCDFDataModel.REG_MEAS_EX10_NOCALIB = 26;
			DigiGasCDFDataModel.REG_MEAS_EX11_NOCALIB = 27;
			DigiGasCDFDataModel.REG_MEAS_EX12_NOCALIB = 28;
			DigiGasCDFDataModel.REG_MEAS_EX13_NOCALIB = 29;
			DigiGasCDFDataModel.REG_MEAS_EX14_NOCALIB = 30;
			DigiGasCDFDataModel.REG_MEAS_EX15_NOCALIB = 31;
			DigiGasCDFDataModel.REG_USERCONFIG_NUM = 5;
			DigiGasCDFDataModel.REG_USERCONFIG_TEMPUNIT = 32;
			DigiGasCDFDataModel.REG_USERCONFIG_CO2OFFSET = 33;
			DigiGasCDFDataModel.REG_USERCONFIG_TEMPOFFSET = 34;
			DigiGasCDFDataModel.REG_USERCONFIG_HUMIOFFSET = 35;
			DigiGasCDFDataModel.REG_USERCONFIG_FLOATBYTEORDER = 36;
			DigiGasCDFDataModel.REG_CO2CALIB_NUM = 4;
			DigiGasCDFDataModel.REG_CO2CALIB_AUTOCLIBRATION_NUM = 1;
			DigiGasCDFDataModel.REG_CO2CALIB_AUTOCLIBRATION = 48;
			DigiGasCDFDataModel.REG_CO2CALIB_FORCECLIBRATION_NUM = 1;
			DigiGasCDFDataModel.REG_CO2CALIB_FORCECLIBRATION = 49;
			DigiGasCDFDataModel.REG_CO2CALIB_GASTYPE_NUM = 1;
			DigiGasCDFDataModel.REG_CO2CALIB_GASTYPE = 50;
			DigiGasCDFDataModel.REG_CO2CALIB_FILTERTYPE_NUM = 1;
			DigiGasCDFDataModel.REG_CO2CALIB_FILTERTYPE = 51;
			DigiGasCDFDataModel.REG_CO2CALIB_RESULT_NUM = 4;
			DigiGasCDFDataModel.REG_CO2CALIB_AUTOCLIBRATION_RESULT = 64;
			DigiGasCDFDataModel.REG_CO2CALIB_FORCECLIBRATION_RESULT = 65;
			DigiGasCDFDataModel.REG_CO2CALIB_SETGASTYPE_RESULT = 66;
			DigiGasCDFDataModel.REG_CO2CALIB_SETFILTERTYPE_RESULT = 67;
			DigiGasCDFDataModel.REG_SELFTEST_NUM = 1;
			DigiGasCDFDataModel.REG_SELFTEST = 80;
			// The MBR_ addresses start at 512, apart from the REG_ range, which ends at 80.
			DigiGasCDFDataModel.MBR_USART_NUM = 8;
			DigiGasCDFDataModel.MBR_USART_ADDRESS = 512;
			DigiGasCDFDataModel.MBR_USART_BAUDRATE = 513;
			DigiGasCDFDataModel.MBR_USART_PROTOCOL = 514;
			DigiGasCDFDataModel.MBR_USART_PARITY = 515;
			DigiGasCDFDataModel.MBR_USART_DATABITS = 516;
			DigiGasCDFDataModel.MBR_USART_STOPBITS = 517;
			DigiGasCDFDataModel.MBR_USART_RESPONSEDELAY = 518;
			DigiGasCDFDataModel.MBR_USART_ACTIVEOUTPUTINTERVAL = 519;
			DigiGasCDFDataModel.MBR_DEVICE_NAMEVERSION_NUM = 4;
			DigiGasCDFDataModel.MBR_DEVICE_MODULENAME1 = 528;
			DigiGasCDFDataModel.MBR_DEVICE_MODULENAME2 = 529;
			DigiGasCDFDataModel.MBR_DEVICE_VERSION1 = 530;
			DigiGasCDFDataModel.MBR_DEVICE_VERSION2 = 531;
			DigiGasCDFDataModel.MBR_USERTAG_NUM = 4;
			DigiGasCDFDataModel.MBR_USERTAG_0 = 544;
			DigiGasCDFDataModel.MBR_USERTAG_1 = 545;
			DigiGasCDFDataModel.MBR_USERTAG_2 = 546;
			DigiGasCDFDataModel.MBR_USERTAG_3 = 547;
			DigiGasCDFDataModel.MBR_D_MODINFO_NUM = 4;
			DigiGasCDFDataModel.MBR_D_MODINFO_YYYY = 61440;
			DigiGasCDFDataModel.MBR_D_MODINFO_MMDD = 61441;
			DigiGasCDFDataModel.MBR_D_MODINFO_HHMM = 61442;
			DigiGasCDFDataModel.MBR_D_MODINFO_PRODUCTID = 61443;
			DigiGasCDFDataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM = 2;
			DigiGasCDFDataModel.MBR_D_DEBUGENABLE_PASSWORD1 = 61445;
			DigiGasCDFDataModel.MBR_D_DEBUGENABLE_PASSWORD2 = 61446;
			DigiGasCDFDataModel.MBR_FACTORYCONFIG_NUM = 2;
			DigiGasCDFDataModel.MBR_FACTORYCONFIG_SENSORTYPE = 61456;
			DigiGasCDFDataModel.MBR_FACTORYCONFIG_TEMPSENSOR = 61457;
			// One variable is reused, but each entry gets a fresh DataItem before its fields are
			// set, so no two list entries share an object.
			DataItem dataItem = new DataItem();
			dataItem.name = "1200bps";
			dataItem.value = DigiGasCDFDataModel.SERCOMM_BAUDRATE_1200;
			DigiGasCDFDataModel.commBaudrate.Add(dataItem);
			dataItem = new DataItem();
			dataItem.name = "2400bps";
			dataItem.value = DigiGasCDFDataModel.SERCOMM_BAUDRATE_2400;
			DigiGasCDFDataModel.commBaudrate.Add(dataItem);
			dataItem = new DataItem();
			dataItem.name = "4800bps";
			dataItem.value = DigiGasCDFDataModel.SERCOMM_BAUDRATE_4800;
			DigiGasCDFDataModel.commBaudrate.Add(dataItem);
			dataItem = new DataItem();
			dataItem.name = "9600bps";
			dataItem.value = DigiGasCDFDataModel.SERCOMM_BAUDRATE_9600;
			DigiGasCDFDataModel.commBaudrate.Add(dataItem);
			dataItem = new DataItem();
			dataItem.name = "19200bps";
			dataItem.value = DigiGasCDFDataModel.SERCOMM_BAUDRATE_19200;
			DigiGasCDFDataModel.commBaudrate.Add(dataItem);
			dataItem = new DataItem();
			dataItem.name = "38400bps";
			dataItem.value = DigiGasCDFDataModel.SERCOMM_BAUDRATE_38400;
			DigiGasCDFDataModel.commBaudrate.Add(dataItem);
			// The protocol entry is added before the language check, so its label never depends on
			// the setting.
			dataItem = new DataItem();
			dataItem.name = "Modbus-RTU";
			dataItem.value = DigiGasCDFDataModel.SERCOMM_PROTOCOL_MODRTU;
			DigiGasCDFDataModel.commProtocol.Add(dataItem);
			// The language index is read once here and used by both branches below. The static
			// constructor does not run again, so a later change to the setting does not relabel
			// these lists.
			int lANGUAGE_IDX = Settings.Default.LANGUAGE_IDX;
			// Index 0 selects the Chinese parity labels. Every other value selects English,
			// including values that match no defined language.
			if (lANGUAGE_IDX == 0)
			{
				dataItem = new DataItem();
				dataItem.name = "无校验";
				dataItem.value = DigiGasCDFDataModel.SERCOMM_PARITY_NONE;
				DigiGasCDFDataModel.commParity.Add(dataItem);
				dataItem = new DataItem();
				dataItem.name = "偶校验";
				dataItem.value = DigiGasCDFDataModel.SERCOMM_PARITY_EVEN;
				DigiGasCDFDataModel.commParity.Add(dataItem);
				dataItem = new DataItem();
				dataItem.name = "奇校验";
				dataItem.value = DigiGasCDFDataModel.SERCOMM_PARITY_ODD;
				DigiGasCDFDataModel.commParity.Add(dataItem);
			}
			else
			{
				dataItem = new DataItem();
				dataItem.name = "NONE";
				dataItem.value = DigiGasCDFDataModel.SERCOMM_PARITY_NONE;
				DigiGasCDFDataModel.commParity.Add(dataItem);
				dataItem = new DataItem();
				dataItem.name = "EVEN";
				dataItem.value = DigiGasCDFDataModel.SERCOMM_PARITY_EVEN;
				DigiGasCDFDataModel.commParity.Add(dataItem);
				dataItem = new DataItem();
				dataItem.name = "ODD";
				dataItem.value = DigiGasCDFDataModel.SERCOMM_PARITY_ODD;
				DigiGasCDFDataModel.commParity.Add(dataItem);
			}
			// Same language test as above, covering data bits, stop bits and every user-config
			// list. The two branches add the same values in the same order and differ only in the
			// label text.
			if (lANGUAGE_IDX == 0)
			{
				dataItem = new DataItem();
				dataItem.name = "8位";
				dataItem.value = DigiGasCDFDataModel.SERCOMM_DATABITS_8;
				DigiGasCDFDataModel.commDatabits.Add(dataItem);
				dataItem = new DataItem();
				dataItem.name = "1位";
				dataItem.value = DigiGasCDFDataModel.SERCOMM_STOPBITS_1;
				DigiGasCDFDataModel.commStopbits.Add(dataItem);
				dataItem = new DataItem();
				dataItem.name = "2位";
				dataItem.value = DigiGasCDFDataModel.SERCOMM_STOPBITS_2;
				DigiGasCDFDataModel.commStopbits.Add(dataItem);
				dataItem = new DataItem();
				dataItem.name = "禁止自动校准";
				dataItem.value = DigiGasCDFDataModel.CONST_CO2CALIB_AUTOCALIB_OFF;
				DigiGasCDFDataModel.userConfigAutoCalib.Add(dataItem);
				dataItem = new DataItem();
				dataItem.name = "使能自动校准";
				dataItem.value = DigiGasCDFDataModel.CONST_CO2CALIB_AUTOCALIB_ON;
				DigiGasCDFDataModel.userConfigAutoCalib.Add(dataItem);
				// Gas entries use only the LOWCROSSSEN codes 0 to 3, added in code order.
				dataItem = new DataItem();
				dataItem.name = "氮气中的CO2，0-100%";
				dataItem.value = DigiGasCDFDataModel.CONST_CO2CALIB_GAS_LOWCROSSSEN_CO2N2_100;
				DigiGasCDFDataModel.userConfigGasType.Add(dataItem);
				dataItem = new DataItem();
				dataItem.name = "空气中的CO2，0-100%";
				dataItem.value = DigiGasCDFDataModel.CONST_CO2CALIB_GAS_LOWCROSSSEN_CO2AIR_100;
				DigiGasCDFDataModel.userConfigGasType.Add(dataItem);
				dataItem = new DataItem();
				dataItem.name = "氮气中的CO2，0-40%";
				dataItem.value = DigiGasCDFDataModel.CONST_CO2CALIB_GAS_LOWCROSSSEN_CO2N2_040;
				DigiGasCDFDataModel.userConfigGasType.Add(dataItem);
				dataItem = new DataItem();
				dataItem.name = "空气中的CO2，0-40%";
				dataItem.value = DigiGasCDFDataModel.CONST_CO2CALIB_GAS_LOWCROSSSEN_CO2AIR_040;
				DigiGasCDFDataModel.userConfigGasType.Add(dataItem);
				// The third filter entry carries FILTER_STRONG (2) and the fourth carries
				// FILTER_WEAK_STRONG (3). The English branch labels these two Medium and Strong.
				dataItem = new DataItem();
				dataItem.name = "不滤波";
				dataItem.value = DigiGasCDFDataModel.CONST_CO2CALIB_FILTER_NONE;
				DigiGasCDFDataModel.userConfigFilterType.Add(dataItem);
				dataItem = new DataItem();
				dataItem.name = "弱滤波";
				dataItem.value = DigiGasCDFDataModel.CONST_CO2CALIB_FILTER_WEAK;
				DigiGasCDFDataModel.userConfigFilterType.Add(dataItem);
				dataItem = new DataItem();
				dataItem.name = "中滤波";
				dataItem.value = DigiGasCDFDataModel.CONST_CO2CALIB_FILTER_STRONG;
				DigiGasCDFDataModel.userConfigFilterType.Add(dataItem);
				dataItem = new DataItem();
				dataItem.name = "强滤波";
				dataItem.value = DigiGasCDFDataModel.CONST_CO2CALIB_FILTER_WEAK_STRONG;
				DigiGasCDFDataModel.userConfigFilterType.Add(dataItem);
				dataItem = new DataItem();
				dataItem.name = "摄氏度(℃)";
				dataItem.value = DigiGasCDFDataModel.CONST_TEMPUNIT_C;
				DigiGasCDFDataModel.userConfigTempUnit.Add(dataItem);
				dataItem = new DataItem();
				dataItem.name = "华氏度(℉)";
				dataItem.value = DigiGasCDFDataModel.CONST_TEMPUNIT_F;
				DigiGasCDFDataModel.userConfigTempUnit.Add(dataItem);
				// The bracketed letters give the byte order for each code; for example, code 1
				// reverses the four bytes to D,C,B,A.
				dataItem = new DataItem();
				dataItem.name = "IEEE754-大端模式[A,B,C,D]";
				dataItem.value = DigiGasCDFDataModel.CONST_FLOATBYTEORDER_IEEE754_BIGENDIAN;
				DigiGasCDFDataModel.userConfigFloatByteOrder.Add(dataItem);
				dataItem = new DataItem();
				dataItem.name = "IEEE754-小端模式[D,C,B,A]";
				dataItem.value = DigiGasCDFDataModel.CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIAN;
				DigiGasCDFDataModel.userConfigFloatByteOrder.Add(dataItem);
				dataItem = new DataItem();
				dataItem.name = "IEEE754-大端字节交换[B,A,D,C]";
				dataItem.value = DigiGasCDFDataModel.CONST_FLOATBYTEORDER_IEEE754_BIGENDIANWORDSWAP;
				DigiGasCDFDataModel.userConfigFloatByteOrder.Add(dataItem);
				dataItem = new DataItem();
				dataItem.name = "IEEE754-小端字节交换[C,D,A,B]";
				dataItem.value = DigiGasCDFDataModel.CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP;
				DigiGasCDFDataModel.userConfigFloatByteOrder.Add(dataItem);
			}
			else
			{
				// Same values and order as the Chinese branch above; here the temperature labels
				// are just the unit symbols.
				dataItem = new DataItem();
				dataItem.name = "8 Bit";
				dataItem.value = DigiGasCDFDataModel.SERCOMM_DATABITS_8;
				DigiGasCDFDataModel.commDatabits.Add(dataItem);
				dataItem = new DataItem();
				dataItem.name = "1 Bit";
				dataItem.value = DigiGasCDFDataModel.SERCOMM_STOPBITS_1;
				DigiGasCDFDataModel.commStopbits.Add(dataItem);
				dataItem = new DataItem();
				dataItem.name = "2 Bit";
				dataItem.value = DigiGasCDFDataModel.SERCOMM_STOPBITS_2;
				DigiGasCDFDataModel.commStopbits.Add(dataItem);
				dataItem = new DataItem();
				dataItem.name = "Disable Auto Calibration";
				dataItem.value = DigiGasCDFDataModel.CONST_CO2CALIB_AUTOCALIB_OFF;
				DigiGasCDFDataModel.userConfigAutoCalib.Add(dataItem);
				dataItem = new DataItem();
				dataItem.name = "Enable Auto Calibration";
				dataItem.value = DigiGasCDFDataModel.CONST_CO2CALIB_AUTOCALIB_ON;
				DigiGasCDFDataModel.userConfigAutoCalib.Add(dataItem);
				dataItem = new DataItem();
				dataItem.name = "CO2 in N2，0-100%";
				dataItem.value = DigiGasCDFDataModel.CONST_CO2CALIB_GAS_LOWCROSSSEN_CO2N2_100;
				DigiGasCDFDataModel.userConfigGasType.Add(dataItem);
				dataItem = new DataItem();
				dataItem.name = "CO2 in Air，0-100%";
				dataItem.value = DigiGasCDFDataModel.CONST_CO2CALIB_GAS_LOWCROSSSEN_CO2AIR_100;
				DigiGasCDFDataModel.userConfigGasType.Add(dataItem);
				dataItem = new DataItem();
				dataItem.name = "CO2 in N2，0-40%";
				dataItem.value = DigiGasCDFDataModel.CONST_CO2CALIB_GAS_LOWCROSSSEN_CO2N2_040;
				DigiGasCDFDataModel.userConfigGasType.Add(dataItem);
				dataItem = new DataItem();
				dataItem.name = "CO2 in Air，0-40%";
				dataItem.value = DigiGasCDFDataModel.CONST_CO2CALIB_GAS_LOWCROSSSEN_CO2AIR_040;
				DigiGasCDFDataModel.userConfigGasType.Add(dataItem);
				dataItem = new DataItem();
				dataItem.name = "None";
				dataItem.value = DigiGasCDFDataModel.CONST_CO2CALIB_FILTER_NONE;
				DigiGasCDFDataModel.userConfigFilterType.Add(dataItem);
				dataItem = new DataItem();
				dataItem.name = "Weak";
				dataItem.value = DigiGasCDFDataModel.CONST_CO2CALIB_FILTER_WEAK;
				DigiGasCDFDataModel.userConfigFilterType.Add(dataItem);
				dataItem = new DataItem();
				dataItem.name = "Medium";
				dataItem.value = DigiGasCDFDataModel.CONST_CO2CALIB_FILTER_STRONG;
				DigiGasCDFDataModel.userConfigFilterType.Add(dataItem);
				dataItem = new DataItem();
				dataItem.name = "Strong";
				dataItem.value = DigiGasCDFDataModel.CONST_CO2CALIB_FILTER_WEAK_STRONG;
				DigiGasCDFDataModel.userConfigFilterType.Add(dataItem);
				dataItem = new DataItem();
				dataItem.name = "℃";
				dataItem.value = DigiGasCDFDataModel.CONST_TEMPUNIT_C;
				DigiGasCDFDataModel.userConfigTempUnit.Add(dataItem);
				dataItem = new DataItem();
				dataItem.name = "℉";
				dataItem.value = DigiGasCDFDataModel.CONST_TEMPUNIT_F;
				DigiGasCDFDataModel.userConfigTempUnit.Add(dataItem);
				dataItem = new DataItem();
				dataItem.name = "IEEE754-BigEndian[A,B,C,D]";
				dataItem.value = DigiGasCDFDataModel.CONST_FLOATBYTEORDER_IEEE754_BIGENDIAN;
				DigiGasCDFDataModel.userConfigFloatByteOrder.Add(dataItem);
				dataItem = new DataItem();
				dataItem.name = "IEEE754-LittleEndian[D,C,B,A]";
				dataItem.value = DigiGasCDFDataModel.CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIAN;
				DigiGasCDFDataModel.userConfigFloatByteOrder.Add(dataItem);
				dataItem = new DataItem();
				dataItem.name = "IEEE754-BigEndianByteSwap[B,A,D,C]";
				dataItem.value = DigiGasCDFDataModel.CONST_FLOATBYTEORDER_IEEE754_BIGENDIANWORDSWAP;
				DigiGasCDFDataModel.userConfigFloatByteOrder.Add(dataItem);
				dataItem = new DataItem();
				dataItem.name = "IEEE754-LittleEndianByteSwap[C,D,A,B]";
				dataItem.value = DigiGasCDFDataModel.CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP;
				DigiGasCDFDataModel.userConfigFloatByteOrder.Add(dataItem);
			}
			// The factory lists are filled after both branches with one Chinese label each, so
			// they are the same whatever the language setting.
			dataItem = new DataItem();
			dataItem.name = "二氧化碳传感器 DigiGas-CDF";
			dataItem.value = DigiGasCDFDataModel.CONST_SENSORTYPE_DIGIGASCD;
			DigiGasCDFDataModel.factoryConfigSensorType.Add(dataItem);
			dataItem = new DataItem();
			dataItem.name = "内部温度";
			dataItem.value = DigiGasCDFDataModel.CONST_TEMPSENSORSEL_ONBOARD;
			DigiGasCDFDataModel.factoryConfigTempSensor.Add(dataItem);
		}
	}
}
