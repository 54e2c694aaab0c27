/*
 * Defines the fixed numbers a settings UI for an EC sensor module works with: device option codes,
 * unit codes, and the register addresses and block lengths grouped by function. It also provides
 * static option lists for selection controls. The static constructor fills those lists once,
 * before the class is first used. Each entry is a DataItem that pairs a display label with the
 * device code it stands for. The label language for the parity, data-bit, stop-bit and
 * temperature-compensation lists is chosen by a saved language setting, while the codes stay the
 * same in either language.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.ECTDS10
{
	using System.Collections;
	using Com.DrasaRen.SensorOneSet.Common;
	using Com.DrasaRen.SensorOneSet.Properties;

	public class ECTDS10DataModel
	{
		//module info
		public static ArrayList commBaudrate = new ArrayList();
		/// <summary>
		/// Like commBaudrate, each of these lists starts empty and is filled only by the static
		/// constructor, so reading one before the class is initialised is impossible; code that
		/// adds to or clears them changes what every later reader sees.
		/// </summary>
		public static ArrayList commProtocol = new ArrayList();
		public static ArrayList commParity = new ArrayList();
		/// <summary>
		/// Ends up with a single entry, 8 bits with code SERCOMM_DATABITS_8 (1), so list position 0
		/// holds code 1; look entries up by value, not by index.
		/// </summary>
		public static ArrayList commDatabits = new ArrayList();
		public static ArrayList commStopbits = new ArrayList();
		public static ArrayList tempCompensateEnable = new ArrayList();
		public static ArrayList sensorType = new ArrayList();
	
		public static ArrayList outputType = new ArrayList();
		
		public static ArrayList msUpperRange = new ArrayList();
		
		/// <summary>
		/// MODULEINFO_PRODUCT_NUMBER is const, so its value is copied into calling code at compile
		/// time, while the static readonly fields are read at run time.
		/// </summary>
		public static readonly ushort MODULEINFO_PRODUCT_SERIES = 880;
		public const ushort MODULEINFO_PRODUCT_NUMBER = 10;
		public static readonly ushort MODULEINFO_VERSION_HARDWARE = 1;
		public static readonly ushort MODULEINFO_VERSION_SOFTWARE = 0;

		/// <summary>
		/// Baud codes run 0 to 7, but the constructor lists only codes 0 to 5, so for commBaudrate
		/// a list position equals its code, e.g. position 3 holds 9600bps with code 3.
		/// </summary>
		public static readonly ushort SERCOMM_BAUDRATE_1200 = 0;
		public static readonly ushort SERCOMM_BAUDRATE_2400 = 1;
		public static readonly ushort SERCOMM_BAUDRATE_4800 = 2;
		public static readonly ushort SERCOMM_BAUDRATE_9600 = 3;
		public static readonly ushort SERCOMM_BAUDRATE_19200 = 4;
		public static readonly ushort SERCOMM_BAUDRATE_38400 = 5;
		public static readonly ushort SERCOMM_BAUDRATE_57600 = 6;
		public static readonly ushort SERCOMM_BAUDRATE_115200 = 7;
		/// <summary>
		/// Of these protocol codes, only SERCOMM_PROTOCOL_MODRTU is offered in commProtocol.
		/// </summary>
		public static readonly ushort SERCOMM_PROTOCOL_MODRTU = 0;
		public static readonly ushort SERCOMM_PROTOCOL_MODASC = 1;
		public static readonly ushort SERCOMM_PROTOCOL_ADAM = 2;
		public static readonly ushort SERCOMM_PROTOCOL_ADAMCHECKSUM = 3;
		public static readonly ushort SERCOMM_PROTOCOL_UDF_ZENRANO = 4;
		public static readonly ushort SERCOMM_PARITY_NONE = 0;
		public static readonly ushort SERCOMM_PARITY_EVEN = 1;
		public static readonly ushort SERCOMM_PARITY_ODD = 2;
		public static readonly ushort SERCOMM_DATABITS_7 = 0;
		public static readonly ushort SERCOMM_DATABITS_8 = 1;
		public static readonly ushort SERCOMM_STOPBITS_1 = 0;
		public static readonly ushort SERCOMM_STOPBITS_2 = 1;
		
		/// <summary>
		/// These codes are added in ascending order, so tempCompensateEnable position and code
		/// match (Disabled is position 2, code 2).
		/// </summary>
		public static int CONST_TEMPCOMPENSATEEN_OUTER = 0;
		public static int CONST_TEMPCOMPENSATEEN_INNER = 1;
		public static int CONST_TEMPCOMPENSATEEN_DISABLE = 2;
		public static int CONST_SENSORTYPE_EC = 0;
			
		/// <summary>
		/// Output codes 0 to 4 are added to outputType in this order, so position equals code here
		/// too.
		/// </summary>
		public static int CONST_OUTPUTTYPE_U = 0;
		public static int CONST_OUTPUTTYPE_U_RS485 = 1;
		public static int CONST_OUTPUTTYPE_I = 2;
		public static int CONST_OUTPUTTYPE_I_RS485 = 3;
		public static int CONST_OUTPUTTYPE_RS485 = 4;
		
		/// <summary>
		/// A smaller code means a larger upper range: code 0 is 20000us/cm and code 3 is 2000us/cm,
		/// matching the msUpperRange list order.
		/// </summary>
		public static int CONST_ECRANGE_20000 = 0;
		public static int CONST_ECRANGE_10000 = 1;
		public static int CONST_ECRANGE_5000 = 2;
		public static int CONST_ECRANGE_2000 = 3;

		/// <summary>
		/// This pair goes with MBR_D_DEBUGENABLE_PASSWORD1 and MBR_D_DEBUGENABLE_PASSWORD2 (0xF005,
		/// 0xF006) by name; MBR_D_DEBUGENABLE_PASSWORD_NUM gives the count of 2.
		/// </summary>
		public static ushort DEBUGENABLE_PASSWORD1 = 0x079D; //0111 1001 1101, is 1949
		public static ushort DEBUGENABLE_PASSWORD2 = 0x07A1; //0111 1010 0001, is 1953

		/// <summary>
		/// Codes for the MBR_DACMODE register (0xF02F), a single-register group as MBR_DACMODE_NUM
		/// states.
		/// </summary>
		public static ushort CONST_DACMODE_NORMAL = 0x0000;
		public static ushort CONST_DACMODE_MIN = 0x0001;
		public static ushort CONST_DACMODE_MAX = 0x0002;
		
		/// <summary>
		/// The salt and TDS unit sets use the same numbering, 0 for mg/L, 1 for ppm and 2 for ppt,
		/// while EC units have their own set.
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
		
		/// <summary>
		/// Each *_NUM field is the count of consecutive addresses in its group, starting at the
		/// group's first field: here 10 addresses, 0 through 9.
		/// </summary>
		public static ushort REG_MEAS_NUM = 10;
		public static ushort REG_MEAS_TEMPTEMPCALIB = 0;
		public static ushort REG_MEAS_VWCTEMPCALIB = 1;
		public static ushort REG_MEAS_ECTEMPCALIB = 2;
		public static ushort REG_MEAS_SALTTEMPCALIB = 3;
		public static ushort REG_MEAS_TDSTEMPCALIB = 4;
		public static ushort REG_MEAS_EPSILONTEMPCALIB = 5;
		public static ushort REG_MEAS_TEMPRAWADCALIB = 6;
		public static ushort REG_MEAS_VWCRAWADCALIB = 7;
		public static ushort REG_MEAS_ECRAWADCALIB = 8;
		public static ushort REG_MEAS_EX0 = 9;
		
		/// <summary>
		/// Six consecutive addresses, 32 through 37, from TEMPCOMPENSATEENABLE to
		/// ELECTRODECONSTANT.
		/// </summary>
		public static ushort REG_SNRUSRCFG_NUM = 6;
		public static ushort REG_SNRUSRCFG_TEMPCOMPENSATEENABLE = 32;
		public static ushort REG_SNRUSRCFG_TEMPUNIT = 33;
		public static ushort REG_SNRUSRCFG_ECTEMPCOFF = 34;
		public static ushort REG_SNRUSRCFG_SALTCOFF = 35;
		public static ushort REG_SNRUSRCFG_TDSCOFF = 36;
		public static ushort REG_SNRUSRCFG_ELECTRODECONSTANT = 37;
		/// <summary>
		/// Two addresses, 48 and 49.
		/// </summary>
		public static ushort REG_PHCALIB_NUM = 2;
		public static ushort REG_PHCALIB_401 = 48;
		public static ushort REG_PHCALIB_700 = 49;
		
		/// <summary>
		/// 0x200 plus 8 addresses gives 0x200 through 0x207, ending at ACTIVEOUTPUTINTERVAL.
		/// </summary>
		public static ushort MBR_USART_NUM = 8;
		public static ushort MBR_USART_ADDRESS = 0x200;

		public static ushort MBR_USART_BAUDRATE = 0x201;
		public static ushort MBR_USART_PROTOCOL = 0x202;
		public static ushort MBR_USART_PARITY = 0x203;
		public static ushort MBR_USART_DATABITS = 0x204;
		public static ushort MBR_USART_STOPBITS = 0x205;
		public static ushort MBR_USART_RESPONSEDELAY = 0x206;
		public static ushort MBR_USART_ACTIVEOUTPUTINTERVAL = 0x207;
		
		/// <summary>
		/// Four addresses, 0x210 through 0x213: two for the module name and two for the version.
		/// </summary>
		public static ushort MBR_DEVICE_NAMEVERSION_NUM = 4;
		public static ushort MBR_DEVICE_MODULENAME1 = 0x210;
		public static ushort MBR_DEVICE_MODULENAME2 = 0x211;
		public static ushort MBR_DEVICE_VERSION1 = 0x212;
		public static ushort MBR_DEVICE_VERSION2 = 0x213;
		
		/// <summary>
		/// A one-address group at 0xEF00.
		/// </summary>
		public static ushort MBR_ADDTCFG_NUM = 1;
		public static ushort MBR_USART_SWITCHADDRESS = 0xEF00;
		
		/// <summary>
		/// Four addresses, 0xF000 through 0xF003, from the year field to the product id.
		/// </summary>
		public static ushort MBR_D_MODINFO_NUM = 4;
		
		public static ushort MBR_D_MODINFO_YYYY = 0xF000;
		public static ushort MBR_D_MODINFO_MMDD = 0xF001;
		public static ushort MBR_D_MODINFO_HHMM = 0xF002;
		public static ushort MBR_D_MODINFO_PRODUCTID = 0xF003;
		public static ushort MBR_D_MEASUREMODE = 0xF010;
		public static ushort MBR_D_RESTART = 0xF011;
		public static ushort MBR_D_SYSTEMOFFSET = 0xF012;
		public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM = 2;
		public static ushort MBR_D_DEBUGENABLE_PASSWORD1 = 0xF005;
		public static ushort MBR_D_DEBUGENABLE_PASSWORD2 = 0xF006;		
		
		/// <summary>
		/// Three addresses, 0xF010 through 0xF012.
		/// </summary>
		public static ushort MBR_SENSORDEF_NUM = 3;
		public static ushort MBR_SENSORDEF_SENSORTYPE = 0xF010;
		public static ushort MBR_SENSORDEF_OUTPUTTYPE = 0xF011;
		public static ushort MBR_SENSORDEF_MSUPPERRANGE = 0xF012;
		
		public static ushort MBR_FACTORYMEAS_NUM = 1;
		public static ushort MBR_FACTORYMEAS_MSFACTORYRAWAD = 0xF020;
		
		public static ushort MBR_DACMODE_NUM = 1;
		public static ushort MBR_DACMODE = 0xF02F;
		
		/// <summary>
		/// Four consecutive addresses, 0xF030 through 0xF033.
		/// </summary>
		public static ushort MBR_DACCALIBIDX_NUM = 4;
		public static ushort MBR_DACCALIBIDX_VLOT = 0xF030;
		public static ushort MBR_DACCALIBIDX_VHIT = 0xF031;
		public static ushort MBR_DACCALIBIDX_ILOT = 0xF032;
		public static ushort MBR_DACCALIBIDX_IHIT = 0xF033;
		
		/// <summary>
		/// Two addresses, 0xF040 and 0xF041.
		/// </summary>
		public static ushort REG_ECADCCALIB_NUM = 2;
		public static ushort REG_ECADCCALIB_NC_OHM = 0xF040;
		public static ushort REG_ECADCCALIB_100_OHM = 0xF041;

		/// <summary>
		/// Runs once, before the first use of any static member, so LANGUAGE_IDX is read only at
		/// that moment; changing the setting later does not relabel these lists in the running
		/// process.
		/// </summary>
		static ECTDS10DataModel()
		{
			// A new DataItem is made for every entry because ArrayList keeps references; refilling
			// one object would leave every entry showing the last label and code.
			DataItem dataitem = new DataItem();
			dataitem.name = "1200bps";
			dataitem.value = SERCOMM_BAUDRATE_1200;
			commBaudrate.Add(dataitem);
			dataitem = new DataItem();
			dataitem.name = "2400bps";
			dataitem.value = SERCOMM_BAUDRATE_2400;
			commBaudrate.Add(dataitem);
			dataitem = new DataItem();
			dataitem.name = "4800bps";
			dataitem.value = SERCOMM_BAUDRATE_4800;			
			commBaudrate.Add(dataitem);
			dataitem = new DataItem();
			dataitem.name = "9600bps";
			dataitem.value = SERCOMM_BAUDRATE_9600;			
			commBaudrate.Add(dataitem);
			dataitem = new DataItem();
			dataitem.name = "19200bps";
			dataitem.value = SERCOMM_BAUDRATE_19200;			
			commBaudrate.Add(dataitem);
			dataitem = new DataItem();	
			dataitem.name = "38400bps";
			dataitem.value = SERCOMM_BAUDRATE_38400;			
			commBaudrate.Add(dataitem);
			// commProtocol receives this one entry only.
			dataitem = new DataItem();	
			dataitem.name = "Modbus-RTU";
			dataitem.value = SERCOMM_PROTOCOL_MODRTU;			
			commProtocol.Add(dataitem);
			
			// An index of 0 selects the Chinese labels and any other value selects English; both
			// branches add the same codes in the same order, so the language affects only the
			// displayed text.
			int idx = Settings.Default.LANGUAGE_IDX;
			if(idx == 0)
			{
				dataitem = new DataItem();
				dataitem.name = "无校验";
				dataitem.value = SERCOMM_PARITY_NONE;			
				commParity.Add(dataitem);
				dataitem = new DataItem();
				dataitem.name = "偶校验";
				dataitem.value = SERCOMM_PARITY_EVEN;			
				commParity.Add(dataitem);
				dataitem = new DataItem();	
				dataitem.name = "奇校验";
				dataitem.value = SERCOMM_PARITY_ODD;			
				commParity.Add(dataitem);
			}
			else
			{
				dataitem = new DataItem();
				dataitem.name = "NONE";
				dataitem.value = SERCOMM_PARITY_NONE;			
				commParity.Add(dataitem);
				dataitem = new DataItem();
				dataitem.name = "EVEN";
				dataitem.value = SERCOMM_PARITY_EVEN;			
				commParity.Add(dataitem);
				dataitem = new DataItem();	
				dataitem.name = "ODD";
				dataitem.value = SERCOMM_PARITY_ODD;			
				commParity.Add(dataitem);
			}
			
			// A second check on the same index fills the data-bit, stop-bit and
			// temperature-compensation lists; as with parity, only the labels differ between the
			// branches.
			if(idx == 0)
			{
				dataitem = new DataItem();
				dataitem.name = "8位";
				dataitem.value = SERCOMM_DATABITS_8;			
				commDatabits.Add(dataitem);
				dataitem = new DataItem();
				dataitem.name = "1位";
				dataitem.value = SERCOMM_STOPBITS_1;			
				commStopbits.Add(dataitem);
				dataitem = new DataItem();	
				dataitem.name = "2位";
				dataitem.value = SERCOMM_STOPBITS_2;			
				commStopbits.Add(dataitem);
				dataitem = new DataItem();	
				dataitem.name = "外部温度传感器";
				dataitem.value = CONST_TEMPCOMPENSATEEN_OUTER;			
				tempCompensateEnable.Add(dataitem);
				dataitem = new DataItem();	
				dataitem.name = "内部温度传感器";
				dataitem.value = CONST_TEMPCOMPENSATEEN_INNER;			
				tempCompensateEnable.Add(dataitem);
				dataitem = new DataItem();	
				dataitem.name = "关闭";
				dataitem.value = CONST_TEMPCOMPENSATEEN_DISABLE;			
				tempCompensateEnable.Add(dataitem);			
			}
			else
			{
				dataitem = new DataItem();
				dataitem.name = "8 Bit";
				dataitem.value = SERCOMM_DATABITS_8;			
				commDatabits.Add(dataitem);
				dataitem = new DataItem();
				dataitem.name = "1 Bit";
				dataitem.value = SERCOMM_STOPBITS_1;			
				commStopbits.Add(dataitem);
				dataitem = new DataItem();	
				dataitem.name = "2 Bit";
				dataitem.value = SERCOMM_STOPBITS_2;			
				commStopbits.Add(dataitem);
				dataitem = new DataItem();	
				dataitem.name = "External Temp. Sensor";
				dataitem.value = CONST_TEMPCOMPENSATEEN_OUTER;			
				tempCompensateEnable.Add(dataitem);
				dataitem = new DataItem();	
				dataitem.name = "Onboard Temp. Sensor";
				dataitem.value = CONST_TEMPCOMPENSATEEN_INNER;			
				tempCompensateEnable.Add(dataitem);
				dataitem = new DataItem();	
				dataitem.name = "Disabled";
				dataitem.value = CONST_TEMPCOMPENSATEEN_DISABLE;			
				tempCompensateEnable.Add(dataitem);			
			}

			// From here on, the labels do not depend on LANGUAGE_IDX; sensorType, outputType and
			// msUpperRange get the same text in either language.
			dataitem = new DataItem();	
			dataitem.name = "EC+温度";
			dataitem.value = CONST_SENSORTYPE_EC;			
			sensorType.Add(dataitem);
			
			//output mode
			dataitem = new DataItem();	
			dataitem.name = "电压";
			dataitem.value = CONST_OUTPUTTYPE_U;			
			outputType.Add(dataitem);
			dataitem = new DataItem();	
			dataitem.name = "电压+RS485";
			dataitem.value = CONST_OUTPUTTYPE_U_RS485;			
			outputType.Add(dataitem);
			dataitem = new DataItem();	
			dataitem.name = "电流";
			dataitem.value = CONST_OUTPUTTYPE_I;			
			outputType.Add(dataitem);
			dataitem = new DataItem();	
			dataitem.name = "电流+RS485";
			dataitem.value = CONST_OUTPUTTYPE_I_RS485;			
			outputType.Add(dataitem);
			dataitem = new DataItem();	
			dataitem.name = "RS485";
			dataitem.value = CONST_OUTPUTTYPE_RS485;			
			outputType.Add(dataitem);
			
			// Added from the largest range to the smallest so that list position matches the
			// CONST_ECRANGE code.
			dataitem = new DataItem();	
			dataitem.name = "20000us/cm";
			dataitem.value = CONST_ECRANGE_20000;			
			msUpperRange.Add(dataitem);
			dataitem = new DataItem();	
			dataitem.name = "10000us/cm";
			dataitem.value = CONST_ECRANGE_10000;			
			msUpperRange.Add(dataitem);
			dataitem = new DataItem();	
			dataitem.name = "5000us/cm";
			dataitem.value = CONST_ECRANGE_5000;			
			msUpperRange.Add(dataitem);
			dataitem = new DataItem();	
			dataitem.name = "2000us/cm";
			dataitem.value = CONST_ECRANGE_2000;			
			msUpperRange.Add(dataitem);			
			
		}
	}
}
