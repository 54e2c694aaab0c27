/*
 * Holds the option lists and numeric codes used to configure a DigiGas-CD unit over a serial link,
 * plus the register and Modbus addresses of its readings and settings. The static constructor
 * fills each ArrayList with Common.DataItem entries that pair display text with a code, taking
 * Chinese or English text from Properties.Settings.Default.LANGUAGE_IDX. A static constructor runs
 * once per application domain, so the language is fixed when the class is first used, and changing
 * the setting later leaves the lists as built. Callers take the code from a chosen item's value
 * and pair it with the matching REG_ or MBR_ address.
 */
using System;
using System.Collections;

using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiGasCD
{
    /// <summary>
    /// 产品数据模型
    /// </summary>
    public class DigiGasCDDataModel
    {
        #region 数据对象定义
        /// <summary>
        /// Filled by the static constructor in ascending order of code. For baud rate, protocol,
        /// parity and stop bits, an entry's position equals its code: index 3 of commBaudrate is
        /// 9600bps with SERCOMM_BAUDRATE_9600 = 3. commDatabits differs, because its single entry
        /// is 8 bits with SERCOMM_DATABITS_8 = 1 at index 0, so select by value rather than by
        /// index.
        /// </summary>
        public static ArrayList commBaudrate = new ArrayList();
        public static ArrayList commProtocol = new ArrayList();
        public static ArrayList commParity = new ArrayList();
        public static ArrayList commDatabits = new ArrayList();
        public static ArrayList commStopbits = new ArrayList();

        /// <summary>
        /// Each user-config list is built in code order, so index equals value: auto-calibration
        /// off (0) then on (1), Celsius (0) then Fahrenheit (1), and the four float byte orders 0
        /// to 3.
        /// </summary>
        public static ArrayList userConfigAutoCalib = new ArrayList();
        public static ArrayList userConfigTempUnit = new ArrayList();
        public static ArrayList userConfigFloatByteOrder = new ArrayList();

        /// <summary>
        /// Each factory list gets one entry with code 0: the DigiGas-CD sensor type and the onboard
        /// temperature sensor.
        /// </summary>
        public static ArrayList factoryConfigSensorType = new ArrayList();
        public static ArrayList factoryConfigTempSensor = new ArrayList();
        #endregion // 数据对象定义
        #region 数据对象常数
        public static readonly ushort MODULEINFO_PRODUCT_SERIES = 776;
        /// <summary>
        /// Unlike its neighbours this is a const, so its value is copied into any assembly that
        /// reads it when that assembly is compiled, and changing it means rebuilding those readers.
        /// The static readonly fields are read at run time.
        /// </summary>
        public const ushort MODULEINFO_PRODUCT_NUMBER = 10;
        public static readonly ushort MODULEINFO_VERSION_HARDWARE = 256;
        public static readonly ushort MODULEINFO_VERSION_SOFTWARE = 256;

        //通讯协议的规定值
        public static readonly ushort SERCOMM_BAUDRATE_1200 = 0;
        /// <summary>
        /// Baud-rate codes run 0 to 5, from 1200 up to 38400 bps. The lists hand back these codes
        /// as item values, not the bit rates.
        /// </summary>
        public static readonly ushort SERCOMM_BAUDRATE_2400 = 1;
        public static readonly ushort SERCOMM_BAUDRATE_4800 = 2;
        public static readonly ushort SERCOMM_BAUDRATE_9600 = 3;
        public static readonly ushort SERCOMM_BAUDRATE_19200 = 4;
        public static readonly ushort SERCOMM_BAUDRATE_38400 = 5;
        /// <summary>
        /// SERCOMM_PROTOCOL_MODASC has a code here but no entry in commProtocol, so the protocol
        /// list offers only Modbus-RTU.
        /// </summary>
        public static readonly ushort SERCOMM_PROTOCOL_MODRTU = 0;
        public static readonly ushort SERCOMM_PROTOCOL_MODASC = 1;
        public static readonly ushort SERCOMM_PARITY_NONE = 0;
        public static readonly ushort SERCOMM_PARITY_EVEN = 1;
        public static readonly ushort SERCOMM_PARITY_ODD = 2;
        /// <summary>
        /// SERCOMM_DATABITS_7 is defined, but the constructor adds only the 8-bit entry to
        /// commDatabits.
        /// </summary>
        public static readonly ushort SERCOMM_DATABITS_7 = 0;
        public static readonly ushort SERCOMM_DATABITS_8 = 1;
        public static readonly ushort SERCOMM_STOPBITS_1 = 0;
        public static readonly ushort SERCOMM_STOPBITS_2 = 1;

        //设备属性
        public static int CONST_SENSORTYPE_DIGIGASCD = 0;

        public static int CONST_TEMPSENSORSEL_ONBOARD = 0;

        //用户配置
        public static int CONST_TEMPUNIT_C = 0;
        public static int CONST_TEMPUNIT_F = 1;
        /// <summary>
        /// Each offset has MIN -1000, DEFAULT 0 and MAX 1000 as plain ints. Nothing in this class
        /// clamps a value to these bounds, so range checks are left to the code that uses them.
        /// </summary>
        public static int CONST_CO2OFFSET_MIN = -1000;
        public static int CONST_CO2OFFSET_DEFAULT = 0;
        public static int CONST_CO2OFFSET_MAX = 1000;
        public static int CONST_TEMPOFFSET_MIN = -1000;
        public static int CONST_TEMPOFFSET_DEFAULT = 0;
        public static int CONST_TEMPOFFSET_MAX = 1000;
        public static int CONST_HUMIOFFSET_MIN = -1000;
        public static int CONST_HUMIOFFSET_DEFAULT = 0;
        public static int CONST_HUMIOFFSET_MAX = 1000;
        

        //CO2校准
        public static int CONST_CO2CALIB_AUTOCALIB_ON = 1;
        public static int CONST_CO2CALIB_AUTOCALIB_OFF = 0;
        /// <summary>
        /// The forced-calibration bounds span 0 to 5000. CONST_CO2CALIB_RESETCALIB is 0xFFFF, or
        /// 65535, the largest value a 16-bit register holds, which is well outside that span.
        /// </summary>
        public static int CONST_CO2CALIB_FORCECALIB_MIN = 0;
        public static int CONST_CO2CALIB_FORCECALIB_MAX = 5000;
        public static int CONST_CO2CALIB_RESETCALIB = 0xFFFF;

        //Byte order
        public static int CONST_FLOATBYTEORDER_IEEE754_BIGENDIAN = 0;
        public static int CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIAN = 1;
        public static int CONST_FLOATBYTEORDER_IEEE754_BIGENDIANWORDSWAP = 2;
        public static int CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP = 3;

        //调试使能
        public static ushort DEBUGENABLE_PASSWORD1 = 1949;
        /// <summary>
        /// Paired by name with MBR_D_DEBUGENABLE_PASSWORD1 and MBR_D_DEBUGENABLE_PASSWORD2 below.
        /// </summary>
        public static ushort DEBUGENABLE_PASSWORD2 = 1953;
        #endregion // 数据对象常数
        #region 寄存器地址
        public static ushort REG_MEAS_NUM = 16;
        /// <summary>
        /// The measurement block spans REG_MEAS_NUM = 16 addresses, 0 to 15. CO2, temperature,
        /// humidity and dew are at 0 to 3, followed by EX04 to EX15.
        /// </summary>
        public static ushort REG_MEAS_CO2PPM = 0;
        public static ushort REG_MEAS_TEMP = 1;
        public static ushort REG_MEAS_HUMI = 2;
        public static ushort REG_MEAS_DEW = 3;
        public static ushort REG_MEAS_EX04 = 4;
        public static ushort REG_MEAS_EX05 = 5;
        public static ushort REG_MEAS_EX06 = 6;
        public static ushort REG_MEAS_EX07 = 7;
        public static ushort REG_MEAS_EX08 = 8;
        public static ushort REG_MEAS_EX09 = 9;
        public static ushort REG_MEAS_EX10 = 10;
        public static ushort REG_MEAS_EX11 = 11;
        public static ushort REG_MEAS_EX12 = 12;
        public static ushort REG_MEAS_EX13 = 13;
        public static ushort REG_MEAS_EX14 = 14;
        public static ushort REG_MEAS_EX15 = 15;
        //---
        public static ushort REG_MEAS_NUM_NOCALIB = 16;
        /// <summary>
        /// Each uncalibrated address sits exactly 16 above its calibrated one, so temperature at 1
        /// becomes 17. For every pair here, REG_MEAS_X + REG_MEAS_NUM equals REG_MEAS_X_NOCALIB.
        /// </summary>
        public static ushort REG_MEAS_CO2PPM_NOCALIB = 16;
        public static ushort REG_MEAS_TEMP_NOCALIB = 17;
        public static ushort REG_MEAS_HUMI_NOCALIB = 18;
        public static ushort REG_MEAS_DEW_NOCALIB = 19;
        public static ushort REG_MEAS_EX04_NOCALIB = 20;
        public static ushort REG_MEAS_EX05_NOCALIB = 21;
        public static ushort REG_MEAS_EX06_NOCALIB = 22;
        public static ushort REG_MEAS_EX07_NOCALIB = 23;
        public static ushort REG_MEAS_EX08_NOCALIB = 24;
        public static ushort REG_MEAS_EX09_NOCALIB = 25;
        public static ushort REG_MEAS_EX10_NOCALIB = 26;
        public static ushort REG_MEAS_EX11_NOCALIB = 27;
        public static ushort REG_MEAS_EX12_NOCALIB = 28;
        public static ushort REG_MEAS_EX13_NOCALIB = 29;
        public static ushort REG_MEAS_EX14_NOCALIB = 30;
        public static ushort REG_MEAS_EX15_NOCALIB = 31;
        //---
        public static ushort REG_USERCONFIG_NUM = 5;
        /// <summary>
        /// Blocks in this table start at multiples of 16: 0, 16, 32, 48 and 64. User config takes
        /// 32 to 36, five addresses to match REG_USERCONFIG_NUM.
        /// </summary>
        public static ushort REG_USERCONFIG_TEMPUNIT = 32;
        public static ushort REG_USERCONFIG_CO2OFFSET = 33;
        public static ushort REG_USERCONFIG_TEMPOFFSET = 34;
        public static ushort REG_USERCONFIG_HUMIOFFSET = 35;
        public static ushort REG_USERCONFIG_FLOATBYTEORDER = 36;
        //---
        public static ushort REG_CO2CALIB_NUM = 3; //注意：省略某些定义，这里需要保留，以修正偏移地址
        public static ushort REG_CO2CALIB_AUTOCLIBRATION_NUM = 1;
        public static ushort REG_CO2CALIB_AUTOCLIBRATION = 48;
        public static ushort REG_CO2CALIB_FORCECLIBRATION_NUM = 1;
        public static ushort REG_CO2CALIB_FORCECLIBRATION = 49;
        public static ushort REG_CO2CALIB_RESETCLIBRATION_NUM = 1;
        public static ushort REG_CO2CALIB_RESETCLIBRATION = 50;
        //---
        public static ushort REG_CO2CALIB_RESULT_NUM = 3;
        public static ushort REG_CO2CALIB_AUTOCLIBRATION_RESULT = 64;
        public static ushort REG_CO2CALIB_FORCECLIBRATION_RESULT = 65;
        public static ushort REG_CO2CALIB_RESETCLIBRATION_RESULT = 66;
        #endregion // 寄存器地址
        #region Modbus寄存器映射表
        /// <summary>
        /// Serial settings fill 0x0200 to 0x0207, eight registers to match MBR_USART_NUM. The
        /// baud-rate, protocol, parity, data-bits and stop-bits registers are named to pair with
        /// the SERCOMM_ codes above.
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
        /// Each group here starts on a 0x10 boundary, and its _NUM field counts its consecutive
        /// registers. For example, 0x0210 with a count of 4 covers 0x0210 to 0x0213.
        /// </summary>
        public static ushort MBR_DEVICE_NAMEVERSION_NUM = 4;
        public static ushort MBR_DEVICE_MODULENAME1 = 0x0210;
        public static ushort MBR_DEVICE_MODULENAME2 = 0x0211;
        public static ushort MBR_DEVICE_VERSION1 = 0x0212;
        public static ushort MBR_DEVICE_VERSION2 = 0x0213;

        public static ushort MBR_USERTAG_NUM = 4;
        public static ushort MBR_USERTAG_0 = 0x0220;
        public static ushort MBR_USERTAG_1 = 0x0221;
        public static ushort MBR_USERTAG_2 = 0x0222;
        public static ushort MBR_USERTAG_3 = 0x0223;

        /// <summary>
        /// Groups prefixed MBR_D_ and MBR_FACTORYCONFIG_ sit in the 0xF000 range. 0xF000 to 0xF003
        /// hold the four module-info fields named by their suffixes.
        /// </summary>
        public static ushort MBR_D_MODINFO_NUM = 4;
        public static ushort MBR_D_MODINFO_YYYY = 0xF000;
        public static ushort MBR_D_MODINFO_MMDD = 0xF001;
        public static ushort MBR_D_MODINFO_HHMM = 0xF002;
        public static ushort MBR_D_MODINFO_PRODUCTID = 0xF003;

        /// <summary>
        /// Two consecutive registers, 0xF005 and 0xF006, named to match DEBUGENABLE_PASSWORD1 and
        /// DEBUGENABLE_PASSWORD2.
        /// </summary>
        public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM = 2;
        public static ushort MBR_D_DEBUGENABLE_PASSWORD1 = 0xF005;
        public static ushort MBR_D_DEBUGENABLE_PASSWORD2 = 0xF006;

        /// <summary>
        /// Named to pair with the codes listed in factoryConfigSensorType and
        /// factoryConfigTempSensor.
        /// </summary>
        public static ushort MBR_FACTORYCONFIG_NUM = 2;
        public static ushort MBR_FACTORYCONFIG_SENSORTYPE = 0xF010;
        public static ushort MBR_FACTORYCONFIG_TEMPSENSOR = 0xF011;
        #endregion // Modbus寄存器映射表

        /// <summary>
        /// Runs once, before first access to any static member, and appends to lists that start
        /// empty, so each list holds only what is added here. The item variable is reused, but a
        /// new DataItem is created before every Add, so no two entries share an instance.
        /// </summary>
        static DigiGasCDDataModel()
        {
            //Communication parameter config - 通讯参数配置
            Common.DataItem item = new Common.DataItem();
            item.name = "1200bps";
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

            // LANGUAGE_IDX 0 selects Chinese text, and any other value falls through to English.
            // Only the names differ between the branches; the codes and their order are the same.
            if (Properties.Settings.Default.LANGUAGE_IDX == 0) // 简体中文
            {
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
            }
            else // English
            {
                item = new Common.DataItem();
                item.name = "NONE";
                item.value = SERCOMM_PARITY_NONE;
                commParity.Add(item);
                item = new Common.DataItem();
                item.name = "EVEN";
                item.value = SERCOMM_PARITY_EVEN;
                commParity.Add(item);
                item = new Common.DataItem();
                item.name = "ODD";
                item.value = SERCOMM_PARITY_ODD;
                commParity.Add(item);
            }

            // One language test covers both data bits and stop bits. Each branch adds the same
            // single data-bits entry and the same two stop-bits entries.
            if (Properties.Settings.Default.LANGUAGE_IDX == 0) // 简体中文
            {
                item = new Common.DataItem();
                item.name = "8位";
                item.value = SERCOMM_DATABITS_8;
                commDatabits.Add(item);

                item = new Common.DataItem();
                item.name = "1位";
                item.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(item);
                item = new Common.DataItem();
                item.name = "2位";
                item.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(item);
            }
            else
            {
                item = new Common.DataItem();
                item.name = "8 Bit";
                item.value = SERCOMM_DATABITS_8;
                commDatabits.Add(item);

                item = new Common.DataItem();
                item.name = "1 Bit";
                item.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(item);
                item = new Common.DataItem();
                item.name = "2 Bit";
                item.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(item);
            }

            // UserConfig - 用户参数配置
            if (Properties.Settings.Default.LANGUAGE_IDX == 0) // 简体中文
            {
                // In both languages OFF is added before ON, so the list index matches the code.
                item = new Common.DataItem();
                item.name = "禁止自动校准";
                item.value = CONST_CO2CALIB_AUTOCALIB_OFF;
                userConfigAutoCalib.Add(item);
                item = new Common.DataItem();
                item.name = "使能自动校准";
                item.value = CONST_CO2CALIB_AUTOCALIB_ON;
                userConfigAutoCalib.Add(item);

                item = new Common.DataItem();
                item.name = "摄氏度(℃)";
                item.value = CONST_TEMPUNIT_C;
                userConfigTempUnit.Add(item);
                item = new Common.DataItem();
                item.name = "华氏度(℉)";
                item.value = CONST_TEMPUNIT_F;
                userConfigTempUnit.Add(item);

                // The four float-order entries follow codes 0 to 3 in order, matching the English
                // branch entry for entry.
                item = new Common.DataItem();
                item.name = "IEEE754-大端模式[A,B,C,D]";
                item.value = CONST_FLOATBYTEORDER_IEEE754_BIGENDIAN;
                userConfigFloatByteOrder.Add(item);
                item = new Common.DataItem();
                item.name = "IEEE754-小端模式[D,C,B,A]";
                item.value = CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIAN;
                userConfigFloatByteOrder.Add(item);
                item = new Common.DataItem();
                item.name = "IEEE754-大端字节交换[B,A,D,C]";
                item.value = CONST_FLOATBYTEORDER_IEEE754_BIGENDIANWORDSWAP;
                userConfigFloatByteOrder.Add(item);
                item = new Common.DataItem();
                item.name = "IEEE754-小端字节交换[C,D,A,B]";
                item.value = CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP;
                userConfigFloatByteOrder.Add(item);
            }
            else
            {
                item = new Common.DataItem();
                item.name = "Disable Auto Calibration";
                item.value = CONST_CO2CALIB_AUTOCALIB_OFF;
                userConfigAutoCalib.Add(item);
                item = new Common.DataItem();
                item.name = "Enable Auto Calibration";
                item.value = CONST_CO2CALIB_AUTOCALIB_ON;
                userConfigAutoCalib.Add(item);

                item = new Common.DataItem();
                item.name = "℃";
                item.value = CONST_TEMPUNIT_C;
                userConfigTempUnit.Add(item);
                item = new Common.DataItem();
                item.name = "℉";
                item.value = CONST_TEMPUNIT_F;
                userConfigTempUnit.Add(item);

                item = new Common.DataItem();
                item.name = "IEEE754-BigEndian[A,B,C,D]";
                item.value = CONST_FLOATBYTEORDER_IEEE754_BIGENDIAN;
                userConfigFloatByteOrder.Add(item);
                item = new Common.DataItem();
                item.name = "IEEE754-LittleEndian[D,C,B,A]";
                item.value = CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIAN;
                userConfigFloatByteOrder.Add(item);
                item = new Common.DataItem();
                item.name = "IEEE754-BigEndianByteSwap[B,A,D,C]";
                item.value = CONST_FLOATBYTEORDER_IEEE754_BIGENDIANWORDSWAP;
                userConfigFloatByteOrder.Add(item);
                item = new Common.DataItem();
                item.name = "IEEE754-LittleEndianByteSwap[C,D,A,B]";
                item.value = CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP;
                userConfigFloatByteOrder.Add(item);
            }

            // The sensor-type and temperature-sensor entries get Chinese text whatever
            // LANGUAGE_IDX holds.
            item = new Common.DataItem();
            item.name = "二氧化碳传感器 DigiGas-CD";
            item.value = CONST_SENSORTYPE_DIGIGASCD;
            factoryConfigSensorType.Add(item);

            item = new Common.DataItem();
            item.name = "内部温度";
            item.value = CONST_TEMPSENSORSEL_ONBOARD;
            factoryConfigTempSensor.Add(item);
        }
    }
}
