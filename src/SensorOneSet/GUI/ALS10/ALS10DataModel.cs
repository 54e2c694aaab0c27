/*
 * Builds the fixed choice lists for the ALS10 settings dropdowns and holds the register addresses
 * and code values used to talk to the device. Every list is a static ArrayList of DataItem
 * entries, each pairing a display name with the code written to the device. The static constructor
 * fills the lists once, before the class is first used. Parity, data-bit and stop-bit labels are
 * Chinese or English depending on the language setting read at that moment. Register addresses
 * come in blocks, where each *_NUM field gives how many consecutive registers the block spans.
 */
using System.Collections;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.ALS10
{
	/// <summary>
	/// All members are static and public, and most are not readonly, so a change made by any caller
	/// is seen everywhere for the rest of the process.
	/// </summary>
	public class ALS10DataModel
	{
		#region 最初ドロップダウンリストのため
		/// <summary>
		/// The value of each entry is a code from 0 to 7, not the bit rate. For example, "9600bps"
		/// carries SERCOMM_BAUDRATE_9600, which is 3.
		/// </summary>
		public static ArrayList commBaudrate = new ArrayList();
		/// <summary>
		/// Only the Modbus-RTU entry is added, although protocol codes 0 to 4 are defined below.
		/// </summary>
		public static ArrayList commProtocol = new ArrayList();
		public static ArrayList commParity = new ArrayList();
		/// <summary>
		/// Only the 8-bit entry is added, so SERCOMM_DATABITS_7 never appears in this list.
		/// </summary>
		public static ArrayList commDatabits = new ArrayList();
		public static ArrayList commStopbits = new ArrayList();
		/// <summary>
		/// sensorType, outputType, msUpperRange and luxAmp use the int CONST_* codes, while the
		/// serial lists use the ushort SERCOMM_* codes.
		/// </summary>
		public static ArrayList sensorType = new ArrayList();
		public static ArrayList outputType = new ArrayList();
		/// <summary>
		/// Entries are added in code order 0 to 7. The 50000 and 60000 Lux choices come after
		/// 200000 because their codes are 6 and 7.
		/// </summary>
		public static ArrayList msUpperRange = new ArrayList();
		public static ArrayList luxAmp = new ArrayList();
		#endregion

		#region バイス情報
		public static readonly ushort MODULEINFO_PRODUCT_SERIES = 0x0301;
		/// <summary>
		/// Unlike the readonly fields around it, this is a const, so its value is copied into any
		/// assembly that uses it. Those assemblies must be rebuilt if it changes.
		/// </summary>
		public const ushort MODULEINFO_PRODUCT_NUMBER = 2100;
		public static readonly ushort MODULEINFO_VERSION_HARDWARE = 0x0001;
		public static readonly ushort MODULEINFO_VERSION_SOFTWARE = 0x0000;
		#endregion

		#region 変更時のconst方
		/// <summary>
		/// The baud-rate codes are consecutive. Each list index in commBaudrate therefore equals
		/// the code it carries, which lets a dropdown position map straight to a code.
		/// </summary>
		public static readonly ushort SERCOMM_BAUDRATE_1200 = 0;
		public static readonly ushort SERCOMM_BAUDRATE_2400 = 1;
		public static readonly ushort SERCOMM_BAUDRATE_4800 = 2;
		public static readonly ushort SERCOMM_BAUDRATE_9600 = 3;
		public static readonly ushort SERCOMM_BAUDRATE_19200 = 4;
		public static readonly ushort SERCOMM_BAUDRATE_38400 = 5;
		public static readonly ushort SERCOMM_BAUDRATE_57600 = 6;
		public static readonly ushort SERCOMM_BAUDRATE_115200 = 7;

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
		/// These are plain mutable static ints, not const or readonly, so assigning to one changes
		/// the code that every later reader sees.
		/// </summary>
		public static int CONST_LUXAMP_0 = 0;
		public static int CONST_LUXAMP_1 = 1;
		public static int CONST_LUXAMP_2 = 2;
		public static int CONST_SENSORTYPE_BH1750FVI = 0;
		public static int CONST_SENSORTYPE_MAX44009 = 1;
		public static int CONST_OUTPUTTYPE_U = 0;
		public static int CONST_OUTPUTTYPE_U_RS485 = 1;
		public static int CONST_OUTPUTTYPE_I = 2;
		public static int CONST_OUTPUTTYPE_I_RS485 = 3;
		public static int CONST_OUTPUTTYPE_RS485 = 4;
		public static int CONST_MOISUPPERRANGE_30 = 0;
		public static int CONST_MOISUPPERRANGE_50 = 1;
		public static int CONST_MOISUPPERRANGE_100 = 2;
		public static int CONST_SENSORRANGE_2000 = 0;
		public static int CONST_SENSORRANGE_5000 = 1;
		public static int CONST_SENSORRANGE_10000 = 2;
		public static int CONST_SENSORRANGE_20000 = 3;
		public static int CONST_SENSORRANGE_100000 = 4;
		public static int CONST_SENSORRANGE_200000 = 5;
		public static int CONST_SENSORRANGE_50000 = 6;
		public static int CONST_SENSORRANGE_60000 = 7;
		public static ushort DEBUGENABLE_PASSWORD1 = 0x079D;
		public static ushort DEBUGENABLE_PASSWORD2 = 0x07A1;
		public static ushort FACTORY_AD_AIR_LOW = 0x08FC;
		public static ushort FACTORY_AD_AIR_HIGH = 0x09C4;
		public static ushort FACTORY_AD_WATER_LOW = 0x0514;
		public static ushort FACTORY_AD_WATER_HIGH = 0x05DC;
		public static ushort CONST_DACMODE_NORMAL = 0;
		public static ushort CONST_DACMODE_MIN    = 1;
		public static ushort CONST_DACMODE_MAX    = 2;
		#endregion

		#region レジスタMAP
		#region ←→
		/// <summary>
		/// The measurement block starts at register 0 and REG_MEAS_NUM covers four registers, 0 to
		/// 3. The lux reading is split across a high word (0) and a low word (1).
		/// </summary>
		public static ushort REG_MEAS_NUM = 4;
		public static ushort REG_MEAS_LUXHI = 0;
		public static ushort REG_MEAS_LUXLO = 1;
		public static ushort REG_MEAS_LUXSTATUS = 2;
		public static ushort REG_MEAS_LUXAMP = 3;
		#endregion
		#region ⇒
		public static ushort MBR_SOILTYPE = 32;
		/// <summary>
		/// MBR_USART_NUM is 8, matching the eight consecutive addresses from 512
		/// (MBR_USART_ADDRESS) to 519 (MBR_USART_ACTIVEOUTPUTINTERVAL).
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
		/// There are four registers, 528 to 531: two for the module name followed by two for the
		/// version.
		/// </summary>
		public static ushort MBR_DEVICE_NAMEVERSION_NUM = 4;
		public static ushort MBR_DEVICE_MODULENAME1 = 528;
		public static ushort MBR_DEVICE_MODULENAME2 = 529;
		public static ushort MBR_DEVICE_VERSION1 = 530;
		public static ushort MBR_DEVICE_VERSION2 = 531;

		public static ushort MBR_ADDTCFG_NUM = 1;
		public static ushort MBR_USART_SWITCHADDRESS = 0xEF00;

		/// <summary>
		/// There are four consecutive registers, 0xF000 to 0xF003, for the module info fields
		/// listed next.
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
		/// There are three registers, 0xF010 to 0xF012. These are the same addresses given to
		/// MBR_D_MEASUREMODE, MBR_D_RESTART and MBR_D_SYSTEMOFFSET above.
		/// </summary>
		public static ushort MBR_SENSORDEF_NUM = 3;
		public static ushort MBR_SENSORDEF_SENSORTYPE = 0xF010;
		public static ushort MBR_SENSORDEF_OUTPUTTYPE = 0xF011;
		public static ushort MBR_SENSORDEF_MSUPPERRANGE = 0xF012;

		/// <summary>
		/// The factory raw A/D value is split into a high word at 0xF020 and a low word at 0xF021.
		/// </summary>
		public static ushort MBR_FACTORYMEAS_NUM = 2;
		public static ushort MBR_FACTORYMEAS_MSFACTORYRAWADHI = 0xF020;
		public static ushort MBR_FACTORYMEAS_MSFACTORYRAWADLO = 0xF021;
		#endregion

		#region ⇒ エンジニアモード
		/// <summary>
		/// The count is 8, but only four start addresses are named, spaced two apart. Each value
		/// therefore spans two registers, covering 0xF100 to 0xF107.
		/// </summary>
		public static ushort REG_ENGCALIB_NUM = 8;
		public static ushort REG_ENGCALIB_ACTUALVALUELO = 0xF100;
		public static ushort REG_ENGCALIB_EXPECTEDVALUELO = 0xF102;
		public static ushort REG_ENGCALIB_ACTUALVALUEHI = 0xF104;
		public static ushort REG_ENGCALIB_EXPECTEDVALUEHI = 0xF106;
		#endregion

		#region SET DAC MODE
		public static ushort MBR_DACMODE_NUM = 1;
		/// <summary>
		/// This block holds a single register. The CONST_DACMODE_* codes 0 to 2 are the mode values
		/// defined above.
		/// </summary>
		public static ushort MBR_DACMODE = 0xF02F;
		#endregion

		#region 出力DAC校正
		/// <summary>
		/// There are eight consecutive registers, 0xF030 to 0xF037: four voltage indexes followed
		/// by four current indexes.
		/// </summary>
		public static ushort MBR_DACCALIBIDX_NUM = 8;
		public static ushort MBR_DACCALIBIDX_VLOT = 0xF030;
		public static ushort MBR_DACCALIBIDX_VHIT = 0xF031;
		public static ushort MBR_DACCALIBIDX_VLOM = 0xF032;
		public static ushort MBR_DACCALIBIDX_VHIM = 0xF033;
		public static ushort MBR_DACCALIBIDX_ILOT = 0xF034;
		public static ushort MBR_DACCALIBIDX_IHIT = 0xF035;
		public static ushort MBR_DACCALIBIDX_ILOM = 0xF036;
		public static ushort MBR_DACCALIBIDX_IHIM = 0xF037;

		#endregion
		#endregion
		/// <summary>
		/// The runtime calls this once, before first use of the class. A language change made after
		/// that does not relabel the lists until the process restarts.
		/// </summary>
		static ALS10DataModel()
		{
			#region 最初から選択肢
			#region シリアル通信仕様
			DataItem temp = new DataItem();
			temp.name = "1200bps";
			temp.value = SERCOMM_BAUDRATE_1200;
			commBaudrate.Add(temp);

			temp = new DataItem();
			temp.name = "2400bps";
			temp.value = SERCOMM_BAUDRATE_2400;
			commBaudrate.Add(temp);

			temp = new DataItem();
			temp.name = "4800bps";
			temp.value = SERCOMM_BAUDRATE_4800;
			commBaudrate.Add(temp);

			temp = new DataItem();
			temp.name = "9600bps";
			temp.value = SERCOMM_BAUDRATE_9600;
			commBaudrate.Add(temp);

			temp = new DataItem();
			temp.name = "19200bps";
			temp.value = SERCOMM_BAUDRATE_19200;
			commBaudrate.Add(temp);

			temp = new DataItem();
			temp.name = "38400bps";
			temp.value = SERCOMM_BAUDRATE_38400;
			commBaudrate.Add(temp);

			temp = new DataItem();
			temp.name = "57600bps";
			temp.value = SERCOMM_BAUDRATE_57600;
			commBaudrate.Add(temp);

			temp = new DataItem();
			temp.name = "115200bps";
			temp.value = SERCOMM_BAUDRATE_115200;
			commBaudrate.Add(temp);

			temp = new DataItem();
			temp.name = "Modbus-RTU";
			temp.value = SERCOMM_PROTOCOL_MODRTU;
			commProtocol.Add(temp);

			// The language index is read once here. Index 0 selects Chinese labels and any other
			// value selects English. The codes attached are identical either way.
			int idx = Settings.Default.LANGUAGE_IDX;
			if( idx == 0)
			{
				temp = new DataItem();
				temp.name = "无校验";
				temp.value = SERCOMM_PARITY_NONE;
				commParity.Add(temp);

				temp = new DataItem();
				temp.name = "偶校验";
				temp.value = SERCOMM_PARITY_EVEN;
				commParity.Add(temp);

				temp = new DataItem();
				temp.name = "奇校验";
				temp.value = SERCOMM_PARITY_ODD;
				commParity.Add(temp);
			}
			else
			{
				temp = new DataItem();
				temp.name = "NONE";
				temp.value = SERCOMM_PARITY_NONE;
				commParity.Add(temp);

				temp = new DataItem();
				temp.name = "EVEN";
				temp.value = SERCOMM_PARITY_EVEN;
				commParity.Add(temp);

				temp = new DataItem();
				temp.name = "ODD";
				temp.value = SERCOMM_PARITY_ODD;
				commParity.Add(temp);
			}

			// This check repeats the language test above, so data bits and stop bits follow the
			// same language as parity.
			if (idx == 0)
			{
				temp = new DataItem();
				temp.name = "8位";
				temp.value = SERCOMM_DATABITS_8;
				commDatabits.Add(temp);

				temp = new DataItem();
				temp.name = "1位";
				temp.value = SERCOMM_STOPBITS_1;
				commStopbits.Add(temp);

				temp = new DataItem();
				temp.name = "2位";
				temp.value = SERCOMM_STOPBITS_2;
				commStopbits.Add(temp);
			}
			else
			{
				temp = new DataItem();
				temp.name = "8 Bit";
				temp.value = SERCOMM_DATABITS_8;
				commDatabits.Add(temp);

				temp = new DataItem();
				temp.name = "1 Bit";
				temp.value = SERCOMM_STOPBITS_1;
				commStopbits.Add(temp);

				temp = new DataItem();
				temp.name = "2 Bit";
				temp.value = SERCOMM_STOPBITS_2;
				commStopbits.Add(temp);
			}
            #endregion

			#region 設定
			// From here on the labels are not switched by language. The output types keep their
			// Chinese names even when English was chosen above.
			temp = new DataItem();
			temp.name = "BH(0-10KLux)";
			temp.value = CONST_SENSORTYPE_BH1750FVI;
			sensorType.Add(temp);

			temp = new DataItem();
			temp.name = "MAX(0-20KLux)";
			temp.value = CONST_SENSORTYPE_MAX44009;
			sensorType.Add(temp);

			// outputType has five entries with codes 0 to 4, so a selected index equals the
			// CONST_OUTPUTTYPE_* code.
			temp = new DataItem();
			temp.name = "电压";
			temp.value = CONST_OUTPUTTYPE_U;
			outputType.Add(temp);

			temp = new DataItem();
			temp.name = "电压+RS485";
			temp.value = CONST_OUTPUTTYPE_U_RS485;
			outputType.Add(temp);

			temp = new DataItem();
			temp.name = "电流";
			temp.value = CONST_OUTPUTTYPE_I;
			outputType.Add(temp);

			temp = new DataItem();
			temp.name = "电流+RS485";
			temp.value = CONST_OUTPUTTYPE_I_RS485;
			outputType.Add(temp);

			temp = new DataItem();
			temp.name = "RS485";
			temp.value = CONST_OUTPUTTYPE_RS485;
			outputType.Add(temp);

			temp = new DataItem();
			temp.name = "2000 Lux";
			temp.value = CONST_SENSORRANGE_2000;
			msUpperRange.Add(temp);

			temp = new DataItem();
			temp.name = "5000 Lux";
			temp.value = CONST_SENSORRANGE_5000;
			msUpperRange.Add(temp);

			temp = new DataItem();
			temp.name = "10000 Lux";
			temp.value = CONST_SENSORRANGE_10000;
			msUpperRange.Add(temp);

			temp = new DataItem();
			temp.name = "20000 Lux";
			temp.value = CONST_SENSORRANGE_20000;
			msUpperRange.Add(temp);

			temp = new DataItem();
			temp.name = "100000 Lux";
			temp.value = CONST_SENSORRANGE_100000;
			msUpperRange.Add(temp);

			temp = new DataItem();
			temp.name = "200000 Lux";
			temp.value = CONST_SENSORRANGE_200000;
			msUpperRange.Add(temp);

			temp = new DataItem();
			temp.name = "50000 Lux";
			temp.value = CONST_SENSORRANGE_50000;
			msUpperRange.Add(temp);

			temp = new DataItem();
			temp.name = "60000 Lux";
			temp.value = CONST_SENSORRANGE_60000;
			msUpperRange.Add(temp);


			// The three resolution choices carry codes 0, 1 and 2 for the 0.1, 1 and 10 Lux steps.
			temp = new DataItem();
			temp.name = "0.1 Lux";
			temp.value = CONST_LUXAMP_0;
			luxAmp.Add(temp);

			temp = new DataItem();
			temp.name = "1 Lux";
			temp.value = CONST_LUXAMP_1;
			luxAmp.Add(temp);

			temp = new DataItem();
			temp.name = "10 Lux";
			temp.value = CONST_LUXAMP_2;
			luxAmp.Add(temp);

			#endregion
			#endregion
		}


	}
}
