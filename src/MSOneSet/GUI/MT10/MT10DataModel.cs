/*
 * Holds, in static members only, the device register addresses, option codes, ranges and
 * calibration limits, plus display lists that pair each option code with a label. The static
 * constructor fills every list once by creating a Common.DataItem per option, setting its name and
 * value, and appending it; after that the lists are shared by all callers. Most register groups
 * pair a _NUM count with addresses that run contiguously from the first one, so a count plus the
 * first address spans the whole group.
 */
using Com.DrasaRen.MSOneSet.Common;
using System;

namespace Com.DrasaRen.MSOneSet.GUI.MT10
{
    /// <summary>
    /// All state is static and is set up by the static constructor, so no instance of this class is
    /// ever needed to reach the lists or the constants.
    /// </summary>
    public class MT10DataModel
    {
		// ArrayList
		public static System.Collections.ArrayList commBaudrate = new System.Collections.ArrayList();
		/// <summary>
		/// Each list holds DataItem entries whose name is the displayed text and whose value is the
		/// code used for the device setting. Every list is created empty by its initializer and
		/// receives entries only in the static constructor. Because the lists are public, static
		/// and mutable, any Add, Remove or reorder anywhere changes them for every caller that
		/// shares them.
		/// </summary>
		public static System.Collections.ArrayList commProtocol = new System.Collections.ArrayList();
		public static System.Collections.ArrayList commParity = new System.Collections.ArrayList();
		public static System.Collections.ArrayList commDatabits = new System.Collections.ArrayList();
		public static System.Collections.ArrayList commStopbits = new System.Collections.ArrayList();
		public static System.Collections.ArrayList soilType = new System.Collections.ArrayList();
		public static System.Collections.ArrayList tempUnit = new System.Collections.ArrayList();
		public static System.Collections.ArrayList ecMeasMethod = new System.Collections.ArrayList();
		public static System.Collections.ArrayList ecTempCalib = new System.Collections.ArrayList();
		public static System.Collections.ArrayList ecUnit = new System.Collections.ArrayList();
		public static System.Collections.ArrayList sensorType = new System.Collections.ArrayList();
		public static System.Collections.ArrayList outputType = new System.Collections.ArrayList();
		public static System.Collections.ArrayList msUpperRange = new System.Collections.ArrayList();
		public static System.Collections.ArrayList ecUpperRange = new System.Collections.ArrayList();
		public static System.Collections.ArrayList ecVwcEcCompensate = new System.Collections.ArrayList();
		public static System.Collections.ArrayList tempSensorSel = new System.Collections.ArrayList();
		/// <summary>
		/// aqParam0 and aqParam1 receive the very same three DataItem objects, so changing an
		/// entry's name or value through one list changes it in the other as well.
		/// </summary>
		public static System.Collections.ArrayList aqParam0 = new System.Collections.ArrayList();
		public static System.Collections.ArrayList aqParam1 = new System.Collections.ArrayList();

		/* MODULE_INFO*/
		//Product Number
		public const ushort MODULEINFO_PRODUCT_NUMBER = 10;
		//Product Series
		public static readonly ushort MODULEINFO_PRODUCT_SERIES = 817;
		//Product Hardware Version
		public static readonly ushort MODULEINFO_VERSION_HARDWARE = 0X100;
		//Product Software Version
		public static readonly ushort MODULEINFO_VERSION_SOFTWARE = 0X100;

		/* SER_COMM */
		//baudrate
		public static readonly ushort SERCOMM_BAUDRATE_1200 = 0;
		/// <summary>
		/// Baud rates are stored as codes 0 to 5, not as bits per second; the actual rate lives
		/// only in the label. For example, code 3 is listed as 9600bps.
		/// </summary>
		public static readonly ushort SERCOMM_BAUDRATE_2400 = 1;
		public static readonly ushort SERCOMM_BAUDRATE_4800 = 2;
		public static readonly ushort SERCOMM_BAUDRATE_9600 = 3;
		public static readonly ushort SERCOMM_BAUDRATE_19200 = 4;
		public static readonly ushort SERCOMM_BAUDRATE_38400 = 5;

		//protocol
		public static readonly ushort SERCOMM_PROTOCOL_MODRTU = 0;
		public static readonly ushort SERCOMM_PROTOCOL_MODASC = 1;
		//parity
		public static readonly ushort SERCOMM_PARITY_NONE = 0;
		public static readonly ushort SERCOMM_PARITY_EVEN = 1;
		public static readonly ushort SERCOMM_PARITY_ODD = 2;
		//databit
		public static readonly ushort SERCOMM_DATABITS_7 = 0;
		public static readonly ushort SERCOMM_DATABITS_8 = 1;
		//stopbits
		public static readonly ushort SERCOMM_STOPBITS_1 = 0;
		public static readonly ushort SERCOMM_STOPBITS_2 = 1;

        /// <summary>
        /// These codes match the CONST_SOILTYPE_ values below one for one (mineral 0 through
        /// organic 3), and they are the values soilType is filled with.
        /// </summary>
        public static int SOILTYPE_MINERAL = 0;
        public static int SOILTYPE_SAND = 1;
        public static int SOILTYPE_CLAY = 2;
        public static int SOILTYPE_ORGANIC = 3;
        public static int SOILTYPE_UDF0 = 4;

		/*MBR_SENSORDEF*/
		public static int CONST_SENSORTYPE_MS = 0;       //水分
        public static int CONST_SENSORTYPE_MS_T = 1;     //水分、温度
        public static int CONST_SENSORTYPE_EC = 2;       //土壤电导率
        public static int CONST_SENSORTYPE_EC_T = 3;     //土壤电导率、温度
        public static int CONST_SENSORTYPE_MSECT = 4;    //水分/电导率/温度

		public static int CONST_ECTEMPCALIB_ENABLE = 0;  //打开电导的温度补偿
		public static int CONST_ECTEMPCALIB_DISABLE = 1; //关闭电导的温度补偿

		public static int CONST_OUTPUTTYPE_U = 0;        //电压
		public static int CONST_OUTPUTTYPE_U_RS485 = 1;  //电压+RS485
		public static int CONST_OUTPUTTYPE_I = 2;        //电流
        public static int CONST_OUTPUTTYPE_I_RS485 = 3;  //电流+RS485
        public static int CONST_OUTPUTTYPE_RS485 = 4;    //RS485

		/// <summary>
		/// Moisture range codes start at 1, whereas the other option codes in this class start at
		/// 0.
		/// </summary>
		public static int CONST_MOISUPPERRANGE_50 = 1;   //50vol量程
		public static int CONST_MOISUPPERRANGE_100 = 2;  //100vol量程

		public static int CONST_ECUPPERRANGE_5000 = 0;   //5000us/cm量程
		public static int CONST_ECUPPERRANGE_10000 = 1;  //10000us/cm量程
		public static int CONST_ECUPPERRANGE_20000 = 2;  //20000us/cm量程

		public static int CONST_VWCECCOMPENSATE_OFF = 0; //关闭水分电导率的相互补偿
		public static int CONST_VWCECCOMPENSATE_ON = 1;  //打开水分电导率的相互补偿

		public static int CONST_TEMPSENSORSEL_OUTTER = 0;//外部+内部温度
		public static int CONST_TEMPSENSORSEL_INNER = 1; //内部温度

        /*MBR_SOILTYPE*/
        /*Deprecated.*/
        public static int CONST_SOILTYPE_MINERAL = 0;
        public static int CONST_SOILTYPE_SAND = 1;
        public static int CONST_SOILTYPE_CLAY = 2;
        public static int CONST_SOILTYPE_ORGANIC = 3;

		/*MBR_SNRUSR_CONFIG*/
        //REG_SNRUSRCFG_TEMPUNIT
        public static int CONST_TEMPUNIT_C = 0;          //摄氏度
        public static int CONST_TEMPUNIT_F = 1;          //华氏度
        //REG_SNRUSRCFG_ECMEASMETHOD
        public static int CONST_ECMEASMETHOD_CONTINIOUS = 0;
        public static int CONST_ECMEASMETHOD_REQUEST = 1;
        //REG_SNRUSRCFG_ECTEMPCOFF
        public static int CONST_ECTEMPCOFF_MIN = 0;
        /// <summary>
        /// The EC temperature coefficient is bounded to 0..100 with a default of 20, so the default
        /// lies inside its range.
        /// </summary>
        public static int CONST_ECTEMPCOFF_DEFAULT = 20;
        public static int CONST_ECTEMPCOFF_MAX = 100;
        //REG_SNRUSRCFG_SALTCOFF
        public static int CONST_SALTCOFF_MIN = 20;
        /// <summary>
        /// Salt and TDS coefficients share the same bounds, 20..100 with a default of 50; unlike
        /// the EC coefficient, their minimum is not 0.
        /// </summary>
        public static int CONST_SALTCOFF_DEFAULT = 50;
        public static int CONST_SALTCOFF_MAX = 100;
        //REG_SNRUSRCFG_TDSCOFF
        public static int CONST_TDSCOFF_MIN = 20;
        public static int CONST_TDSCOFF_DEFAULT = 50;
        public static int CONST_TDSCOFF_MAX = 100;
        //REG_SNRUSRCFG_AQ0PARAMTYPE / REG_SNRUSRCFG_AQ1PARAMTYPE
        public static int CONST_AQPARAMTYPE_TEMP = 0;
        public static int CONST_AQPARAMTYPE_VWC = 1;
        public static int CONST_AQPARAMTYPE_ECCALIBED = 2;

		/// <summary>
		/// These two values sit beside the debug-enable password registers
		/// MBR_D_DEBUGENABLE_PASSWORD1/2 (0xF005, 0xF006). Nothing in this class reads or writes
		/// them.
		/// </summary>
		public static ushort DEBUGENABLE_PASSWORD1 = 0x079d;
		public static ushort DEBUGENABLE_PASSWORD2 = 0x07a1;

		
		/* FACTORY_MEAS_DATA */
		public static ushort FACTORY_AD_AIR_LOW = 2300;
		/// <summary>
		/// Each low/high pair bounds a raw reading window. The air window (2300 to 2500) lies
		/// wholly above the water window (1300 to 1500), and the two do not overlap.
		/// </summary>
		public static ushort FACTORY_AD_AIR_HIGH = 2500;
		public static ushort FACTORY_AD_WATER_LOW = 1300;
		public static ushort FACTORY_AD_WATER_HIGH = 1500;

		/* DACOUTPUT */
		public static ushort CONST_DACMODE_NORMAL = 0;
		/// <summary>
		/// Mode codes 0..2 for the single MBR_DACMODE register at 0xF02F.
		/// </summary>
		public static ushort CONST_DACMODE_MIN	   = 1;
		public static ushort CONST_DACMODE_MAX    = 2;

		/// <summary>
		/// The salt and TDS unit codes below reuse the same 0..2 numbering for mg/L, ppm and ppt.
		/// Only the EC units get a display list (ecUnit).
		/// </summary>
		public static int ECUNIT_US_CM = 0;              //us/cm
		public static int ECUNIT_DS_M = 1;               //ds/m
		public static int ECUNIT_MS_CM = 2;              //ms/cm

        public static int SALTUNIT_MG_L = 0;             //mg/L
        public static int SALTUNIT_PPM = 1;              //ppm
        public static int SALTUNIT_PPT = 2;              //ppt

        public static int TDSUNIT_MG_L = 0;              //mg/L
        public static int TDSUNIT_PPM = 1;               //ppm
        public static int TDSUNIT_PPT = 2;               //ppt

        /* REGISTERS */
        public static ushort CHANNEL_TOTALNUM_SNRINPUT	= 9;	//暂时不用
		
		/// <summary>
		/// Measured values occupy register addresses 0 to 5, one per channel.
		/// </summary>
		public static ushort MBR_MEASVALUE_CHN0	= 0;	//水分
		public static ushort MBR_MEASVALUE_CHN1	= 1;	//温度
		public static ushort MBR_MEASVALUE_CHN2	= 2;	//电导率
		public static ushort MBR_MEASVALUE_CHN3	= 3;    //电导率温度
		public static ushort MBR_MEASVALUE_CHN4	= 4;	//土壤盐度
		public static ushort MBR_MEASVALUE_CHN5	= 5;    //土壤含盐量
		/// <summary>
		/// Counts the six contiguous user-config registers from REG_SNRUSRCFG_SOILTYPE: addresses
		/// 32, 33, 34, 35, 36 and 37.
		/// </summary>
		public static ushort REG_SNRUSRCFG_NUM			= 6;
		/// <summary>
		/// 32 decimal is 0x0020, the same address as MBR_SOILTYPE below.
		/// </summary>
		public static ushort REG_SNRUSRCFG_SOILTYPE		= 32;
		public static ushort REG_SNRUSRCFG_TEMPUNIT		= 33;
		public static ushort REG_SNRUSRCFG_ECTEMPCOFF	= 34;
		public static ushort REG_SNRUSRCFG_SALTCOFF		= 35;
		public static ushort REG_SNRUSRCFG_TDSCOFF		= 36;
		public static ushort REG_SNRUSRCFG_ECMEASMETHOD	= 37;
		
		//AQ port settings
		public static ushort REG_AQPARAMTYPE_NUM		= 2;
		public static ushort REG_SNRUSRCFG_AQ0PARAMTYPE	= 42;
		public static ushort REG_SNRUSRCFG_AQ1PARAMTYPE	= 43;

		/* Subter Segment & Coff */
		public static ushort MBR_VWCUDF_SEG_NUM = 5;
		/// <summary>
		/// Five contiguous addresses, 0x0060 to 0x0064, matching MBR_VWCUDF_SEG_NUM = 5.
		/// </summary>
		public static ushort MBR_VWCUDF_SEG0	= 0x0060;
		public static ushort MBR_VWCUDF_SEG1	= 0x0061;
		public static ushort MBR_VWCUDF_SEG2	= 0x0062;
		public static ushort MBR_VWCUDF_SEG3	= 0x0063;
		public static ushort MBR_VWCUDF_SEG4	= 0x0064;

		/// <summary>
		/// Coefficient addresses advance by 2: COFF00 is 0x0070 and COFF01 is 0x0072. The sixteen
		/// named addresses therefore end at 0x008E, and a span of 32 from 0x0070 reaches 0x008F,
		/// which matches MBR_VWCUDF_COFF_NUM.
		/// </summary>
		public static ushort MBR_VWCUDF_COFF_NUM = 32;
		public static ushort MBR_VWCUDF_COFF00	= 0x0070;
		public static ushort MBR_VWCUDF_COFF01	= 0x0072;
		public static ushort MBR_VWCUDF_COFF02	= 0x0074;
		public static ushort MBR_VWCUDF_COFF03	= 0x0076;
		public static ushort MBR_VWCUDF_COFF10	= 0x0078;
		public static ushort MBR_VWCUDF_COFF11	= 0x007A;
		public static ushort MBR_VWCUDF_COFF12	= 0x007C;
		public static ushort MBR_VWCUDF_COFF13	= 0x007E;
		public static ushort MBR_VWCUDF_COFF20	= 0x0080;
		public static ushort MBR_VWCUDF_COFF21	= 0x0082;
		public static ushort MBR_VWCUDF_COFF22	= 0x0084;
		public static ushort MBR_VWCUDF_COFF23	= 0x0086;
		public static ushort MBR_VWCUDF_COFF30	= 0x0088;
		public static ushort MBR_VWCUDF_COFF31	= 0x008A;
		public static ushort MBR_VWCUDF_COFF32	= 0x008C;
		public static ushort MBR_VWCUDF_COFF33	= 0x008E;

		public static ushort MBR_SOILTYPE = 0x0020;  //Deprecated.
		/// <summary>
		/// 0x0030 is 48, outside the 32..37 block counted by REG_SNRUSRCFG_NUM, so a read of that
		/// count starting at address 32 does not reach this register.
		/// </summary>
		public static ushort REG_SNRUSRCFG_ECTEMPCALIB = 0x0030;      //电导率温度补偿打开或关闭
		/// <summary>
		/// Eight contiguous registers, 0x0200 to 0x0207, running from address to active output
		/// interval.
		/// </summary>
		public static ushort MBR_USART_NUM				= 8;           //通讯相关的寄存器数量//use
		public static ushort MBR_USART_ADDRESS			= 0X0200;      //地址//use
		public static ushort MBR_USART_BAUDRATE		= 0X0201;      //波特率//use
		public static ushort MBR_USART_PROTOCOL		= 0X0202;      //协议//use
		public static ushort MBR_USART_PARITY			= 0X0203;      //奇偶校验//use
		public static ushort MBR_USART_DATABITS		= 0X0204;      //数据位数//use
		public static ushort MBR_USART_STOPBITS		= 0X0205;      //停止位数//use
		public static ushort MBR_USART_RESPONSEDELAY	= 0X0206;      //响应延时//use
		public static ushort MBR_USART_ACTIVEOUTPUTINTERVAL = 0X0207; //主动输出间隔//use
		/// <summary>
		/// Four contiguous registers, 0x0210 to 0x0213: two for the module name, then two for the
		/// version.
		/// </summary>
		public static ushort MBR_DEVICE_NAMEVERSION_NUM = 4;
		public static ushort MBR_DEVICE_MODULENAME1	 = 0x0210;
		public static ushort MBR_DEVICE_MODULENAME2	 = 0x0211;
		public static ushort MBR_DEVICE_VERSION1		 = 0x0212;
		public static ushort MBR_DEVICE_VERSION2		 = 0x0213;
		public static ushort MBR_ADDTCFG_NUM			 = 1;
		public static ushort MBR_USART_SWITCHADDRESS	 = 0XEF00;     //开关地址,转换为十六进制0XEF00//use

		public static ushort MBR_D_MODINFO_NUM			= 4;
		/// <summary>
		/// The module-info registers occupy 0xF000 to 0xF003, matching MBR_D_MODINFO_NUM = 4. No
		/// address is named for 0xF004, and the debug-enable passwords follow at 0xF005.
		/// </summary>
		public static ushort MBR_D_MODINFO_YYYY		= 0XF000;//use
		public static ushort MBR_D_MODINFO_MMDD		= 0XF001;//use
		public static ushort MBR_D_MODINFO_HHMM		= 0XF002;//use
		public static ushort MBR_D_MODINFO_PRODUCTID	= 0XF003;//use
		public static ushort MBR_D_MEASUREMODE			= 0xF010;//use
		public static ushort MBR_D_RESTART				= 0xF011;//use
		public static ushort MBR_D_SYSTEMOFFSET		= 0xF012;
		//增加的本地变量配置
		public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM = 2;
		public static ushort MBR_D_DEBUGENABLE_PASSWORD1	= 0xF005;
		public static ushort MBR_D_DEBUGENABLE_PASSWORD2	= 0xF006;
										  
		//增加传感器类型配置
		public static ushort MBR_SENSORDEF_NUM				= 5;
		/// <summary>
		/// The six addresses 0xF010 to 0xF015 run in the same order as the option lists sensorType,
		/// outputType, msUpperRange, ecUpperRange, ecVwcEcCompensate and tempSensorSel that are
		/// filled in the static constructor.
		/// </summary>
		public static ushort MBR_SENSORDEF_SENSORTYPE		= 0xF010;	//传感器类型
		public static ushort MBR_SENSORDEF_OUTPUTTYPE		= 0xF011;	//输出类型
		public static ushort MBR_SENSORDEF_MSUPPERRANGE	= 0xF012;	//水分量程
		public static ushort MBR_SENSORDEF_ECUPPERRANGE	= 0xF013;	//电导量程
		public static ushort MBR_SENSORDEF_VWCECCOMPENSATE	= 0xF014;	//水分电导相互补偿
		public static ushort MBR_SENSORDEF_TEMPSENSORSEL	= 0xF015;	//温度传感器选择

		/// <summary>
		/// Two contiguous raw-reading registers, 0xF020 and 0xF021, one for moisture and one for
		/// EC.
		/// </summary>
		public static ushort MBR_FACTORYMEAS_NUM = 2;
		public static ushort MBR_FACTORYMEAS_MSFACTORYRAWAD = 0xF020;//use
		public static ushort MBR_FACTORYMEAS_ECFACTORYRAWAD = 0xF021;//use

		public static ushort MBR_ENGCALIB_NUM = 2;
		/// <summary>
		/// Air and water engineering-calibration values sit at 0xF100 and 0xF101, the same pairing
		/// as the FACTORY_AD_AIR and FACTORY_AD_WATER windows above.
		/// </summary>
		public static ushort MBR_ENGCALIB_AIR = 0xF100;//use
		public static ushort MBR_ENGCALIB_WATER = 0xF101;//use

		public static ushort REG_ECCALIB_ECNUM = 2;
		/// <summary>
		/// Two contiguous EC calibration registers at 0xF110 and 0xF111; the single temperature
		/// calibration register follows at 0xF120.
		/// </summary>
		public static ushort REG_ECCALIB_EC0	= 0xF110;	//电导率公司标定
		public static ushort REG_ECCALIB_EC20000 = 0xF111;

		public static ushort REG_ENGCALIB_TEMPNUM	= 1;
		public static ushort REG_ENGCALIB_TEMP		= 0xF120;	//温度标定值

		public static ushort MBR_DACMODE_NUM	= 1;
		/// <summary>
		/// 0xF02F lies directly before the DAC calibration block at 0xF030, so the mode register
		/// and the eight calibration registers form one unbroken run from 0xF02F to 0xF037.
		/// </summary>
		public static ushort MBR_DACMODE = 0xF02F;

		public static ushort MBR_DACCALIBIDX_NUM	= 8;
		public static ushort MBR_DACCALIBIDX_VLOT	= 0xF030;	//电压L.o.t.
		public static ushort MBR_DACCALIBIDX_VHIT	= 0xF031;	//电压H.i.t.
		public static ushort MBR_DACCALIBIDX_VLOM	= 0xF032;
		public static ushort MBR_DACCALIBIDX_VHIM = 0xF033;
		public static ushort MBR_DACCALIBIDX_ILOT	= 0xF034;	//电流L.o.t.
		public static ushort MBR_DACCALIBIDX_IHIT	= 0xF035;	//电流H.i.t.
		public static ushort MBR_DACCALIBIDX_ILOM	= 0xF036;
		public static ushort MBR_DACCALIBIDX_IHIM = 0xF037;
		
		/// <summary>
		/// Runs once, before the first access to any static member and after all field
		/// initializers. Every list above therefore already exists, empty, when Add is called. Each
		/// block reuses the variable item but assigns a new DataItem before setting name and value.
		/// If one object were reused, the list would hold the same reference several times, and the
		/// last assignment would overwrite every earlier entry.
		/// </summary>
		static MT10DataModel()
        {
			Common.DataItem item = new Common.DataItem();
            item.name = "1200bps";
			// Items go in ascending code order, so a list position equals the code: position 3
			// holds 9600bps with code 3. This also holds for every list below except commDatabits,
			// sensorType and msUpperRange, where position and value differ.
			item.value = SERCOMM_BAUDRATE_1200;
            commBaudrate.Add(item);

			item = new Common.DataItem();
            item.name = "2400bps";
			item.value = SERCOMM_BAUDRATE_2400;
            commBaudrate.Add(item);

			item = new Common.DataItem();
            item.name = "4800bps";
			item.value = SERCOMM_BAUDRATE_4800;
            commBaudrate.Add(item);

			item = new Common.DataItem();
            item.name = "9600bps";
			item.value = SERCOMM_BAUDRATE_9600;
            commBaudrate.Add(item);

			item = new Common.DataItem();
            item.name = "19200bps";
			item.value = SERCOMM_BAUDRATE_19200;
            commBaudrate.Add(item);

			item = new Common.DataItem();
            item.name = "38400bps";
			item.value = SERCOMM_BAUDRATE_38400;
            commBaudrate.Add(item);

			item = new Common.DataItem();
            item.name = "Modbus-RTU";
			item.value = SERCOMM_PROTOCOL_MODRTU;
            commProtocol.Add(item);

			item = new Common.DataItem();
            item.name = "Modbus-ASCII";
			item.value = SERCOMM_PROTOCOL_MODASC;
            commProtocol.Add(item);

			item = new Common.DataItem();
			item.name = "无校验";
			item.value = SERCOMM_PARITY_NONE;
			commParity.Add(item);
			item = new Common.DataItem();
			item.name = "偶校验";
			item.value = SERCOMM_PARITY_EVEN;
			commParity.Add(item);
			item = new Common.DataItem();
			item.name = "奇校验";
			item.value = SERCOMM_PARITY_ODD;
			commParity.Add(item);

			/*
			* 0: 7 databits.
			* 1: 8 databits.
			*/
			item = new Common.DataItem();
			// commDatabits receives a single entry, at position 0, whose value is 1.
			item.name = "8位";
			item.value = SERCOMM_DATABITS_8;
			commDatabits.Add(item);
			/*
			* 0: 1 stopbits.
			* 1: 2 stopbits.
			*/
			item = new Common.DataItem();
			item.name = "1位";
			item.value = SERCOMM_STOPBITS_1;
			commStopbits.Add(item);
			item = new Common.DataItem();
			item.name = "2位";
			item.value = SERCOMM_STOPBITS_2;
			commStopbits.Add(item);

			// soilType gets codes 0 to 3 in order, with a Chinese label followed by the English
			// soil name in parentheses.
			item = new DataItem();
            item.name = "矿物质土(MINERAL)";
            item.value = SOILTYPE_MINERAL;
            soilType.Add(item);
            item = new DataItem();
            item.name = "沙土(SAND)";
            item.value = SOILTYPE_SAND;
            soilType.Add(item);
            item = new DataItem();
            item.name = "粘土(CLAY)";
            item.value = SOILTYPE_CLAY;
            soilType.Add(item);
            item = new DataItem();
            item.name = "有机质土(ORGANIC)";
            item.value = SOILTYPE_ORGANIC;
            soilType.Add(item);

			item = new Common.DataItem();
            item.name = "摄氏度(℃)";
			item.value = CONST_TEMPUNIT_C;
            tempUnit.Add(item);
			item = new Common.DataItem();
            item.name = "华氏度(℉)";
			item.value = CONST_TEMPUNIT_F;
            tempUnit.Add(item);

			item = new Common.DataItem();
            item.name = "连续测量";
			item.value = CONST_ECMEASMETHOD_CONTINIOUS;
            ecMeasMethod.Add(item);
			item = new Common.DataItem();
            item.name = "请求数据时测量";
			item.value = CONST_ECMEASMETHOD_REQUEST;
            ecMeasMethod.Add(item);

			// sensorType receives one entry, so its position 0 holds code 4.
			item = new Common.DataItem();
			item.name = "水分/电导率/温度";
			item.value = CONST_SENSORTYPE_MSECT;
			sensorType.Add(item);

			item = new Common.DataItem();
			item.name = "电压";
			item.value = CONST_OUTPUTTYPE_U;
			outputType.Add(item);
			item = new Common.DataItem();
			item.name = "电压+RS485";
			item.value = CONST_OUTPUTTYPE_U_RS485;
			outputType.Add(item);
			item = new Common.DataItem();
			item.name = "电流";
			item.value = CONST_OUTPUTTYPE_I;
			outputType.Add(item);
			item = new Common.DataItem();
			item.name = "电流+RS485";
			item.value = CONST_OUTPUTTYPE_I_RS485;
			outputType.Add(item);
			item = new Common.DataItem();
			item.name = "RS485";
			item.value = CONST_OUTPUTTYPE_RS485;
			outputType.Add(item);
			
			item = new Common.DataItem();
			item.name = "5000us/cm";
			item.value = CONST_ECUPPERRANGE_5000;
			ecUpperRange.Add(item);
			item = new Common.DataItem();
			item.name = "10000us/cm";
			item.value = CONST_ECUPPERRANGE_10000;
			ecUpperRange.Add(item);
			item = new Common.DataItem();
			item.name = "20000us/cm";
			item.value = CONST_ECUPPERRANGE_20000;
			ecUpperRange.Add(item);
			
			item = new Common.DataItem();
			item.name = "关闭水分电导率补偿";
			item.value = CONST_VWCECCOMPENSATE_OFF;
			ecVwcEcCompensate.Add(item);
			item = new Common.DataItem();
			item.name = "打开水分电导率补偿";
			item.value = CONST_VWCECCOMPENSATE_ON;
			ecVwcEcCompensate.Add(item);

			item = new Common.DataItem();
			item.name = "外部+内部温度";
			item.value = CONST_TEMPSENSORSEL_OUTTER;
			tempSensorSel.Add(item);
			item = new Common.DataItem();
			item.name = "内部温度";
			item.value = CONST_TEMPSENSORSEL_INNER;
			tempSensorSel.Add(item);

			// The sense here is reversed from ecVwcEcCompensate: code 0 turns this compensation
			// on, whereas in that list code 1 turns it on.
			item = new Common.DataItem();
			item.name = "开启温补";
			item.value = CONST_ECTEMPCALIB_ENABLE;
			ecTempCalib.Add(item);
			item = new Common.DataItem();
			item.name = "关闭温补";
			item.value = CONST_ECTEMPCALIB_DISABLE;
			ecTempCalib.Add(item);

            item = new Common.DataItem();
            item.name = "us/cm";
			item.value = ECUNIT_US_CM;
            ecUnit.Add(item);
            item = new Common.DataItem();
            item.name = "ds/m";
			item.value = ECUNIT_DS_M;
            ecUnit.Add(item);
            item = new Common.DataItem();
            item.name = "ms/cm";
			item.value = ECUNIT_MS_CM;
            ecUnit.Add(item);

			// Position 0 holds value 1 and position 1 holds value 2, following the 1-based
			// moisture range codes.
			item = new Common.DataItem();
			item.name = "50%";
			item.value = CONST_MOISUPPERRANGE_50;
			msUpperRange.Add(item);

			item = new Common.DataItem();
			item.name = "100%";
			item.value = CONST_MOISUPPERRANGE_100;
			msUpperRange.Add(item);

			// Each new item is added to both AQ lists before item is replaced, so both lists end
			// up with the same three entries, in the order temperature, moisture, EC, with codes
			// 0, 1 and 2.
			item = new Common.DataItem();
			item.name = "温度";
			item.value = CONST_AQPARAMTYPE_TEMP;
			aqParam0.Add(item);
			aqParam1.Add(item);

			item = new Common.DataItem();
			item.name = "水分";
			item.value = CONST_AQPARAMTYPE_VWC;
			aqParam0.Add(item);
			aqParam1.Add(item);

			item = new Common.DataItem();
			item.name = "电导";
			item.value = CONST_AQPARAMTYPE_ECCALIBED;
			aqParam0.Add(item);
			aqParam1.Add(item);
		}
    }
}
