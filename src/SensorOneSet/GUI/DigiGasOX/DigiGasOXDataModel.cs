/*
 * Holds the register map, setting codes and drop-down choice lists for an oxygen sensor configured
 * over Modbus. The numeric constants give the register address of each measurement, configuration,
 * bus, device-information and factory value, along with the size of each block and the codes each
 * setting takes. A static constructor runs once, before any static member is first used, and fills
 * the shared ArrayLists with DataItem entries that pair a display label with one of those codes.
 * The labels depend on the LANGUAGE_IDX setting read at that moment, so the lists keep that
 * language for the rest of the process even if the setting changes later.
 */
using Com.DrasaRen.SensorOneSet.Common;
using System;
using System.Collections;
using System.Windows.Forms;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiGasOX
{
	/// <summary>
	/// Every member that carries data is static, so all callers share one set of lists and
	/// constants, and anything added to a list is seen by every user of it.
	/// </summary>
	public class DigiGasOXDataModel
	{
		//=== 下拉复选文字 ================
		static public ArrayList commBaudrate = new ArrayList();
		/// <summary>
		/// Each list holds DataItem objects whose value is the register code for a setting, not the
		/// physical quantity it stands for.
		/// </summary>
		static public ArrayList commProtocol = new ArrayList();
		static public ArrayList commParity = new ArrayList();
		static public ArrayList commDatabits = new ArrayList();
		static public ArrayList commStopbits = new ArrayList();
		static public ArrayList userConfigAutoCalib = new ArrayList();
		static public ArrayList userConfigTempUnit = new ArrayList();
		static public ArrayList userConfigFloatByteOrder = new ArrayList();
		static public ArrayList factoryConfigSensorType = new ArrayList();
		static public ArrayList factoryConfigTempSensor = new ArrayList();

		//=== 固定常数 ====================

		// 产品信息
		static public readonly ushort MODULEINFO_PRODUCT_SERIES    = 0x0307;	// 类系列
		/// <summary>
		/// This is const rather than static readonly, so its value is copied into any assembly that
		/// uses it at compile time, and changing it requires rebuilding those callers.
		/// </summary>
		public const ushort MODULEINFO_PRODUCT_NUMBER = 0x000A;	// 类序号：10  

		// 固件/软件
		static public readonly ushort MODULEINFO_VERSION_HARDWARE  = 0x0100;	// HardWareVer = 1.0
		static public readonly ushort MODULEINFO_VERSION_SOFTWARE  = 0x0100;	// SoftWareVer = 1.0

		// 串口参数
		// 波特率；
		static public readonly ushort SERCOMM_BAUDRATE_1200  = 0x0000;	// 1200bps
		/// <summary>
		/// The baud-rate codes run from 0 to 5 in order of rising rate. The code is what is stored,
		/// so 9600bps is the code 3, not 9600.
		/// </summary>
		static public readonly ushort SERCOMM_BAUDRATE_2400  = 0x0001;	// 2400bps  (出厂默认)
		static public readonly ushort SERCOMM_BAUDRATE_4800  = 0x0002;	// 4800bps
		static public readonly ushort SERCOMM_BAUDRATE_9600  = 0x0003;	// 9600bps
		static public readonly ushort SERCOMM_BAUDRATE_19200 = 0x0004;	// 19200bps
		static public readonly ushort SERCOMM_BAUDRATE_38400 = 0x0005;	// 38400bps

		// 工业总线协议
		static public readonly ushort SERCOMM_PROTOCOL_MODRTU = 0x0000;	// Modbus-RTU   (出厂默认)
		static public readonly ushort SERCOMM_PROTOCOL_MODASC = 0x0001;	// Modbus-ASC 

		// 奇偶校验
		static public readonly ushort SERCOMM_PARITY_NONE     = 0x0000;	// NONE   (出厂默认)
		static public readonly ushort SERCOMM_PARITY_EVEN     = 0x0001;	// EVEN
		static public readonly ushort SERCOMM_PARITY_ODD      = 0x0002;	// ODD

		// 数据位
		static public readonly ushort SERCOMM_DATABITS_7      = 0x0000;	// 7bits
		/// <summary>
		/// The data-bit codes are 0 for 7 bits and 1 for 8 bits, so the single 8-bit choice list
		/// entry carries the value 1.
		/// </summary>
		static public readonly ushort SERCOMM_DATABITS_8      = 0x0001;	// 8bits  (出厂默认)

		// 停止位
		static public readonly ushort SERCOMM_STOPBITS_1      = 0x0000;	// 1bit   (出厂默认)
		static public readonly ushort SERCOMM_STOPBITS_2      = 0x0001;	// 2bits

		// 传感器类型
		static public int CONST_SENSORTYPE_DIGIGASOX = 0;		// DigiGas-OX

		// 温度传感器
		static public int CONST_TEMPSENSORSEL_ONBOARD = 0;		// 内部温度传感器

		// 温度单位
		static public int CONST_TEMPUNIT_C = 0;		// 温度单位：摄氏度
		/// <summary>
		/// The unit codes 0 and 1 match the order in which the temperature-unit list is filled, so
		/// the list index equals the code.
		/// </summary>
		static public int CONST_TEMPUNIT_F = 1;		// 温度单位：华氏度

		// 温度偏移量
		static public int CONST_TEMPOFFSET_MIN = -1000;	// 无规定
		/// <summary>
		/// The temperature, oxygen-pressure and barometric offsets all use the same symmetric range
		/// of -1000 to 1000, with a default of 0.
		/// </summary>
		static public int CONST_TEMPOFFSET_DEFAULT = 0;
		static public int CONST_TEMPOFFSET_MAX = 1000;	// 无规定

		// 氧气mbar压力偏移
		static public int CONST_O2MBAROFFSET_MIN = -1000;	// 无规定
		static public int CONST_O2MBAROFFSET_DEFAULT = 0;
		static public int CONST_O2MBAROFFSET_MAX = 1000;	// 无规定

		// 大气压偏移
		static public int CONST_BAROOFFSET_MIN = -1000;	// 无规定
		static public int CONST_BAROOFFSET_DEFAULT = 0;
		static public int CONST_BAROOFFSET_MAX = 1000;	// 无规定

        // 浮点数字节序
        static public int CONST_FLOATBYTEORDER_IEEE754_BIGENDIAN              = 0;		// IEEE754-大端模式[A,B,C,D]
		/// <summary>
		/// A, B, C and D name the four bytes of an IEEE754 single, with A the most significant. For
		/// example, 1.0f is 0x3F800000: code 0 gives 3F 80 00 00, code 1 gives 00 00 80 3F, code 2
		/// gives 80 3F 00 00, and code 3 gives 00 00 3F 80.
		/// </summary>
		static public int CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIAN           = 1;		// IEEE754-小端模式[D,C,B,A]
		static public int CONST_FLOATBYTEORDER_IEEE754_BIGENDIANWORDSWAP      = 2;		// IEEE754-大端字节交换[B,A,D,C]
		static public int CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP   = 3;		// IEEE754-小端字节交换[C,D,A,B]

		// 使能码
		// 工厂选项
		static public ushort DEBUGENABLE_PASSWORD1 = 0x079D;	// 厂家参数配置使能密码
		/// <summary>
		/// The two enable codes are used as a pair and match in number the two debug-enable
		/// registers at 0xF005 and 0xF006.
		/// </summary>
		static public ushort DEBUGENABLE_PASSWORD2 = 0x07A1;	// 厂家参数配置使能密码

		// 寄存器地址
		// 测量寄存器
		static public ushort REG_MEAS_NUM = 16;		// 16个测量寄存器
		/// <summary>
		/// The calibrated measurement block starts at address 0 and spans REG_MEAS_NUM registers,
		/// so its last register, EX15, is at 16 - 1 = 0x000F.
		/// </summary>
		static public ushort REG_MEAS_O2MBAR = 0x0000;	// 氧分压
		static public ushort REG_MEAS_TEMP = 0x0001;	// 样气温度
		static public ushort REG_MEAS_BARO = 0x0002;	// 大气压
		static public ushort REG_MEAS_O2PERCENT = 0x0003;	// O₂浓度
		static public ushort REG_MEAS_EX04 = 0x0004;	// 扩展读数04
		static public ushort REG_MEAS_EX05 = 0x0005;	// 扩展读数05
		static public ushort REG_MEAS_EX06 = 0x0006;	// 扩展读数06
		static public ushort REG_MEAS_EX07 = 0x0007;	// 扩展读数07
		static public ushort REG_MEAS_EX08 = 0x0008;	// 扩展读数08
		static public ushort REG_MEAS_EX09 = 0x0009;	// 扩展读数09
		static public ushort REG_MEAS_EX10 = 0x000A;	// 扩展读数10
		static public ushort REG_MEAS_EX11 = 0x000B;	// 扩展读数11
		static public ushort REG_MEAS_EX12 = 0x000C;	// 扩展读数12
		static public ushort REG_MEAS_EX13 = 0x000D;	// 扩展读数13
		static public ushort REG_MEAS_EX14 = 0x000E;	// 扩展读数14
		static public ushort REG_MEAS_EX15 = 0x000F;	// 扩展读数15

		// 未校准测量寄存器
		static public ushort REG_MEAS_NUM_NOCALIB = 0x0010;	// 16个未校准测量寄存器
		/// <summary>
		/// Each uncalibrated reading sits 0x10 above its calibrated twin, so temperature moves from
		/// 0x0001 to 0x0011. The count above is 0x0010, the same 16 registers, and this also equals
		/// the block's first address.
		/// </summary>
		static public ushort REG_MEAS_O2MBAR_NOCALIB = 0x0010;	// 未校准氧分压
		static public ushort REG_MEAS_TEMP_NOCALIB = 0x0011;	// 未校准样气温度
		static public ushort REG_MEAS_BARO_NOCALIB = 0x0012;	// 未校准大气压
		static public ushort REG_MEAS_O2PERCENT_NOCALIB = 0x0013;	// 未校准O₂浓度
		static public ushort REG_MEAS_EX04_NOCALIB = 0x0014;	// 未校准扩展读数04
		static public ushort REG_MEAS_EX05_NOCALIB = 0x0015;	// 未校准扩展读数05
		static public ushort REG_MEAS_EX06_NOCALIB = 0x0016;	// 未校准扩展读数06
		static public ushort REG_MEAS_EX07_NOCALIB = 0x0017;	// 未校准扩展读数07
		static public ushort REG_MEAS_EX08_NOCALIB = 0x0018;	// 未校准扩展读数08
		static public ushort REG_MEAS_EX09_NOCALIB = 0x0019;	// 未校准扩展读数09
		static public ushort REG_MEAS_EX10_NOCALIB = 0x001A;	// 未校准扩展读数10
		static public ushort REG_MEAS_EX11_NOCALIB = 0x001B;	// 未校准扩展读数11
		static public ushort REG_MEAS_EX12_NOCALIB = 0x001C;	// 未校准扩展读数12
		static public ushort REG_MEAS_EX13_NOCALIB = 0x001D;	// 未校准扩展读数13
		static public ushort REG_MEAS_EX14_NOCALIB = 0x001E;	// 未校准扩展读数14
		static public ushort REG_MEAS_EX15_NOCALIB = 0x001F;	// 未校准扩展读数15


		/* 配置寄存器 */
		static public ushort REG_USERCONFIG_NUM = 5;	// 5个配置寄存器
		/// <summary>
		/// The user configuration block follows directly after the uncalibrated block ends at
		/// 0x001F. It spans 0x0020 to 0x0024, which is the five registers that REG_USERCONFIG_NUM
		/// counts.
		/// </summary>
		static public ushort REG_USERCONFIG_TEMPUNIT = 0x0020;	// 温度单位
		static public ushort REG_USERCONFIG_TEMPOFFSET = 0x0021;	// 温度偏移量        
		static public ushort REG_USERCONFIG_O2MBAROFFSET = 0x0022; // 氧分压零点校准系数
        static public ushort REG_USERCONFIG_BAROOFFSET = 0x0023;    // 大气压零点校准系数
        static public ushort REG_USERCONFIG_FLOATBYTEORDER = 0x0024;	// 浮点数字节定义  

        /* Modbus工业总线 */
        static public ushort MBR_USART_NUM = 8;		// 8个Modbus工业总线寄存器
		/// <summary>
		/// The bus registers are contiguous from 0x0200 to 0x0207, giving a count of 8. The
		/// baud-rate, protocol, parity, data-bit and stop-bit registers take the SERCOMM codes
		/// defined above, not raw rates or bit counts.
		/// </summary>
		static public ushort MBR_USART_ADDRESS = 0x0200;	// Modbus工业总线-通讯地址
		static public ushort MBR_USART_BAUDRATE = 0x0201;	// Modbus工业总线-波特率
		static public ushort MBR_USART_PROTOCOL = 0x0202;	// Modbus工业总线-工业总线协议
		static public ushort MBR_USART_PARITY = 0x0203;	// Modbus工业总线-奇偶校验位
		static public ushort MBR_USART_DATABITS = 0x0204;	// Modbus工业总线-数据位
		static public ushort MBR_USART_STOPBITS = 0x0205;	// Modbus工业总线-停止位
		static public ushort MBR_USART_RESPONSEDELAY = 0x0206;	// Modbus工业总线-应答延时
		static public ushort MBR_USART_ACTIVEOUTPUTINTERVAL = 0x0207;	// Modbus工业总线-主动发送周期

		/* 设备信息 */
		static public ushort MBR_DEVICE_NAMEVERSION_NUM = 0X04;	// 4个软硬件版本号寄存器
		/// <summary>
		/// The module name and version each take two consecutive registers, covering 0x0210 to
		/// 0x0213, which is the four counted by MBR_DEVICE_NAMEVERSION_NUM.
		/// </summary>
		static public ushort MBR_DEVICE_MODULENAME1 = 0x0210;	// 器件类型名称高字节
		static public ushort MBR_DEVICE_MODULENAME2 = 0x0211;	// 器件类型名称低字节
		static public ushort MBR_DEVICE_VERSION1 = 0x0212;	// 器件版本号高字节
		static public ushort MBR_DEVICE_VERSION2 = 0x0213;	// 器件版本号低字节

		/* 用户标签 */
		static public ushort MBR_USERTAG_NUM = 0X04;	// 4个用户标签寄存器
		/// <summary>
		/// The four tag registers run contiguously from 0x0220 to 0x0223.
		/// </summary>
		static public ushort MBR_USERTAG_0 = 0x0220;	// 保留
		static public ushort MBR_USERTAG_1 = 0x0221;	// 保留
		static public ushort MBR_USERTAG_2 = 0x0222;	// 保留
		static public ushort MBR_USERTAG_3 = 0x0223;	// 保留

		/* 厂家可设置与调校区 */
		static public ushort MBR_D_MODINFO_NUM = 4;		// 4个型号信息寄存器
		/// <summary>
		/// The factory area starts at 0xF000. The build year, month-day and hour-minute each fit in
		/// one 16-bit register, followed by the product code at 0xF003.
		/// </summary>
		static public ushort MBR_D_MODINFO_YYYY = 0xF000;	// 年份
		static public ushort MBR_D_MODINFO_MMDD = 0xF001;	// 月日
		static public ushort MBR_D_MODINFO_HHMM = 0xF002;	// 时分
		static public ushort MBR_D_MODINFO_PRODUCTID = 0xF003;	// 产品唯一编码

		/* 调试使能码寄存器 */
		static public ushort MBR_D_DEBUGENABLE_PASSWORD_NUM = 2;		// 2个调试使能码寄存器 
		/// <summary>
		/// These two registers receive the enable codes DEBUGENABLE_PASSWORD1 and
		/// DEBUGENABLE_PASSWORD2 as a pair, matching the count of 2.
		/// </summary>
		static public ushort MBR_D_DEBUGENABLE_PASSWORD1 = 0xF005;	// 调试使能码1
		static public ushort MBR_D_DEBUGENABLE_PASSWORD2 = 0xF006;	// 调试使能码2

		/* 工厂选项寄存器 */ 
		static public ushort MBR_FACTORYCONFIG_NUM = 2;	// 2个工厂选项寄存器
		/// <summary>
		/// The codes for these two registers come from the single-entry lists
		/// factoryConfigSensorType and factoryConfigTempSensor, each of which holds code 0.
		/// </summary>
		static public ushort MBR_FACTORYCONFIG_SENSORTYPE = 0xF010;	// 检测项目类型
		static public ushort MBR_FACTORYCONFIG_TEMPSENSOR = 0xF011;	// 温度传感器

		/// <summary>
		/// Each entry is a new DataItem because ArrayList stores references, and reusing one object
		/// would leave every entry showing the last label and value. For baud rate, parity, stop
		/// bits, temperature unit and float byte order, the list index equals the code. The
		/// data-bit list has one entry at index 0 that carries code 1, so callers must match on
		/// value rather than index there.
		/// </summary>
		static DigiGasOXDataModel()
		{
			//=== 下拉复选文字 ================
			DataItem item;

			//--- Baudrate ----
			item = new DataItem();
			// Convert.ToInt32 widens the ushort code to an int, and its numeric value is
			// unchanged, so this entry stores 0.
			item.name = "1200bps";          item.value = Convert.ToInt32(SERCOMM_BAUDRATE_1200);  commBaudrate.Add(item);
			item = new DataItem();
			item.name = "2400bps";          item.value = Convert.ToInt32(SERCOMM_BAUDRATE_2400);  commBaudrate.Add(item);
			item = new DataItem();
			item.name = "4800bps";          item.value = Convert.ToInt32(SERCOMM_BAUDRATE_4800);  commBaudrate.Add(item);
			item = new DataItem();
			item.name = "9600bps";          item.value = Convert.ToInt32(SERCOMM_BAUDRATE_9600);  commBaudrate.Add(item);
			item = new DataItem();
			item.name = "19200bps";         item.value = Convert.ToInt32(SERCOMM_BAUDRATE_19200); commBaudrate.Add(item);
			item = new DataItem();
			item.name = "38400bps";         item.value = Convert.ToInt32(SERCOMM_BAUDRATE_38400); commBaudrate.Add(item);

			//--- Protocol ----
			item = new DataItem();
			// Only the RTU code, 0, is offered here, so this list has a single entry.
			item.name = "Modbus-RTU";       item.value = Convert.ToInt32(SERCOMM_PROTOCOL_MODRTU);  commProtocol.Add(item);

            //--- Parity ----
            int envLanguage = Properties.Settings.Default.LANGUAGE_IDX;
            if (envLanguage == 0)
            {
                item = new DataItem();
                item.name = "无校验";       item.value = Convert.ToInt32(SERCOMM_PARITY_NONE);  commParity.Add(item);
                item = new DataItem();
                item.name = "偶校验";        item.value = Convert.ToInt32(SERCOMM_PARITY_EVEN);  commParity.Add(item);
                item = new DataItem();
                item.name = "奇校验";        item.value = Convert.ToInt32(SERCOMM_PARITY_ODD);  commParity.Add(item);
            } else
            {
                item = new DataItem();
                item.name = "NONE";       item.value = Convert.ToInt32(SERCOMM_PARITY_NONE);  commParity.Add(item);
                item = new DataItem();
                item.name = "EVEN";        item.value = Convert.ToInt32(SERCOMM_PARITY_EVEN);  commParity.Add(item);
                item = new DataItem();
                item.name = "ODD";        item.value = Convert.ToInt32(SERCOMM_PARITY_ODD);  commParity.Add(item);
            }

            //--- Databits ----
            if (envLanguage == 0)
            {
                // This branch and its English counterpart each fill the data-bit, stop-bit,
                // temperature-unit and float-byte-order lists once, so exactly one set of entries
                // is added whichever branch runs.
                item = new DataItem();
                item.name = "8位";          item.value = Convert.ToInt32(SERCOMM_DATABITS_8);  commDatabits.Add(item);

                //--- Stopbits ----
                item = new DataItem();
                item.name = "1位";          item.value = Convert.ToInt32(SERCOMM_STOPBITS_1);    commStopbits.Add(item);
                item = new DataItem();
                item.name = "2位";          item.value = Convert.ToInt32(SERCOMM_STOPBITS_2);    commStopbits.Add(item);

                //--- Temp unit ----
                item = new DataItem();
                item.name = "摄氏度(℃)";     item.value = Convert.ToInt32(CONST_TEMPUNIT_C); userConfigTempUnit.Add(item);
                item = new DataItem();
                item.name = "华氏度(℉)";     item.value = Convert.ToInt32(CONST_TEMPUNIT_F); userConfigTempUnit.Add(item);

                //--- FloatByteOrder ----
                item = new DataItem();
                item.name = "IEEE754-大端模式[A,B,C,D]";      item.value = Convert.ToInt32(CONST_FLOATBYTEORDER_IEEE754_BIGENDIAN); userConfigFloatByteOrder.Add(item);
                item = new DataItem();
                item.name = "IEEE754-小端模式[D,C,B,A]";      item.value = Convert.ToInt32(CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIAN); userConfigFloatByteOrder.Add(item);
                item = new DataItem();
                item.name = "IEEE754-大端字节交换[B,A,D,C]";  item.value = Convert.ToInt32(CONST_FLOATBYTEORDER_IEEE754_BIGENDIANWORDSWAP); userConfigFloatByteOrder.Add(item);
                item = new DataItem();
                item.name = "IEEE754-小端字节交换[C,D,A,B]";  item.value = Convert.ToInt32(CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP); userConfigFloatByteOrder.Add(item);
            }
            else
            {
                item = new DataItem();
                item.name = "8 Bit";          item.value = Convert.ToInt32(SERCOMM_DATABITS_8);  commDatabits.Add(item);

                //--- Stopbits ----
                item = new DataItem();
                item.name = "1 Bit";          item.value = Convert.ToInt32(SERCOMM_STOPBITS_1);    commStopbits.Add(item);
                item = new DataItem();
                item.name = "2 Bit";          item.value = Convert.ToInt32(SERCOMM_STOPBITS_2);    commStopbits.Add(item);

                //--- Temp unit ----
                item = new DataItem();
                item.name = "℃";     item.value = Convert.ToInt32(CONST_TEMPUNIT_C); userConfigTempUnit.Add(item);
                item = new DataItem();
                item.name = "℉";     item.value = Convert.ToInt32(CONST_TEMPUNIT_F); userConfigTempUnit.Add(item);

                //--- FloatByteOrder ----
                item = new DataItem();
                item.name = "IEEE754-BigEndian[A,B,C,D]";      item.value = Convert.ToInt32(CONST_FLOATBYTEORDER_IEEE754_BIGENDIAN); userConfigFloatByteOrder.Add(item);
                item = new DataItem();
                item.name = "IEEE754-LittleEndian[D,C,B,A]";      item.value = Convert.ToInt32(CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIAN); userConfigFloatByteOrder.Add(item);
                item = new DataItem();
                item.name = "IEEE754-BigEndianByteSwap[B,A,D,C]";  item.value = Convert.ToInt32(CONST_FLOATBYTEORDER_IEEE754_BIGENDIANWORDSWAP); userConfigFloatByteOrder.Add(item);
                item = new DataItem();
                item.name = "IEEE754-LittleEndianByteSwap[C,D,A,B]";  item.value = Convert.ToInt32(CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP); userConfigFloatByteOrder.Add(item);
            }

            //--- Sensor type ----
            item = new DataItem();
            // The sensor-type and temperature-sensor entries sit outside the language test, so
            // they keep the same Chinese label in both languages.
            item.name = "氧气传感器 DigiGas-OX";          item.value = Convert.ToInt32(CONST_SENSORTYPE_DIGIGASOX);     factoryConfigSensorType.Add(item);

            //--- Temp sensor ----
            item = new DataItem();
            item.name = "内部温度";                       item.value = Convert.ToInt32(CONST_TEMPSENSORSEL_ONBOARD);    factoryConfigTempSensor.Add(item);
		}

		/// <summary>
		/// The constructor sets nothing. Creating an instance only makes sure the static
		/// constructor has run first, and instances carry no state of their own.
		/// </summary>
		public DigiGasOXDataModel()
		{
		}
	}
}
