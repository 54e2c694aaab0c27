/*
 * Defines option codes, value limits, display names in two languages and register address blocks
 * for the DigiLL sensor, all as static members of one class. Each option family follows the same
 * pattern: a set of code fields, a value array built from those codes, and one or more name arrays
 * in the same order. A static constructor runs once, before the class is first used. It pairs each
 * value array with its name array by index into Common.DataItem objects and appends them to public
 * ArrayList fields, picking Chinese or English names from the LANGUAGE_IDX setting. Static
 * initializers run in textual order, so a field that reads another field must stay below it.
 */
using System;
using System.Windows.Forms;

using System.Collections;

using Com.DrasaRen.SensorOneSet.Properties;

// 全局
namespace Com.DrasaRen.SensorOneSet.GUI.DigiLL
{
    /// <summary>
    /// Every member is static, so the class acts as one shared table. The plain "public static"
    /// fields can be reassigned at run time, and any change is seen by every reader. The arrays and
    /// lists are built once during type initialization from the values the code fields hold at that
    /// moment.
    /// </summary>
    public class DigiLLDataModel
    {
        /// <summary>
        /// Serial-port option lists, filled by the static constructor. Each element is a
        /// Common.DataItem whose value is one of the SERCOMM_ codes below, in the order it was
        /// added. ArrayList stores its elements as object, so code that reads them must cast them
        /// back.
        /// </summary>
        public static ArrayList commBaudrate = new ArrayList();
        public static ArrayList commProtocol = new ArrayList();
        public static ArrayList commParity = new ArrayList();
        public static ArrayList commDatabits = new ArrayList();
        public static ArrayList commStopbits = new ArrayList();

        /// <summary>
        /// User configuration option lists. Their display names come from either the CN or the EN
        /// name arrays, depending on the language index the static constructor reads.
        /// </summary>
        public static ArrayList userConfigPressureUnit = new ArrayList();
        public static ArrayList userConfigPressureDecimalPointNum = new ArrayList();
        public static ArrayList userConfigTempUnit = new ArrayList();
        public static ArrayList userConfigFloatByteOrder = new ArrayList();
        public static ArrayList userConfigWorkingMode = new ArrayList();
        public static ArrayList userConfigZeroAutoCutRange = new ArrayList();

        /// <summary>
        /// Factory option lists. The static constructor fills them outside the language branch, so
        /// they carry the same labels whatever language is set.
        /// </summary>
        public static ArrayList factoryConfigSensorType = new ArrayList();
        public static ArrayList factoryConfigTempSensor = new ArrayList();
        
        /// <summary>
        /// Sensor calibration option lists. Only sensorCalibConfigPressureType changes with
        /// language. The others take their names from a single name array.
        /// </summary>
        public static ArrayList sensorCalibConfigPLVPolar = new ArrayList();
        public static ArrayList sensorCalibConfigADCGain = new ArrayList();
        public static ArrayList sensorCalibConfigADCSpeed = new ArrayList();
        public static ArrayList sensorCalibConfigCalibPointNum = new ArrayList();
        public static ArrayList sensorCalibConfigFullRange = new ArrayList();
        public static ArrayList sensorCalibConfigPressureType = new ArrayList();

        /// <summary>
        /// Module identity numbers, declared readonly so they can't be reassigned after type
        /// initialization, unlike most fields further down. Both version fields hold 0x100, which
        /// is 256 in decimal.
        /// </summary>
        public static readonly ushort MODULEINFO_PRODUCT_SERIES = 781;
        /// <summary>
        /// As a const, this value is compiled into every caller that references it. Its readonly
        /// neighbours are read at run time instead.
        /// </summary>
        public const ushort MODULEINFO_PRODUCT_NUMBER = 10;
        public static readonly ushort MODULEINFO_VERSION_HARDWARE = 0x100;
        public static readonly ushort MODULEINFO_VERSION_SOFTWARE = 0x100;

        /// <summary>
        /// Baud-rate codes run 0 to 5 and are positions, not bit rates. For example, 9600bps is
        /// carried as code 3. commBaudrate adds them in this order, so an entry's position in the
        /// list equals its value.
        /// </summary>
        public static readonly ushort SERCOMM_BAUDRATE_1200 = 0;
        public static readonly ushort SERCOMM_BAUDRATE_2400 = 1;
        public static readonly ushort SERCOMM_BAUDRATE_4800 = 2;
        public static readonly ushort SERCOMM_BAUDRATE_9600 = 3;
        public static readonly ushort SERCOMM_BAUDRATE_19200 = 4;
        public static readonly ushort SERCOMM_BAUDRATE_38400 = 5;

        /// <summary>
        /// Protocol codes. commProtocol receives the single Modbus-RTU entry, which carries code 0.
        /// </summary>
        public static readonly ushort SERCOMM_PROTOCOL_MODRTU = 0;
        public static readonly ushort SERCOMM_PROTOCOL_MODASC = 1;

        /// <summary>
        /// Parity codes 0, 1 and 2, added to commParity in this order in both language branches, so
        /// position equals code.
        /// </summary>
        public static readonly ushort SERCOMM_PARITY_NONE = 0;
        public static readonly ushort SERCOMM_PARITY_EVEN = 1;
        public static readonly ushort SERCOMM_PARITY_ODD = 2;

        /// <summary>
        /// Data-bit codes. Code 1 stands for 8 bits, so a code is not the bit count itself.
        /// </summary>
        public static readonly ushort SERCOMM_DATABITS_7 = 0;
        public static readonly ushort SERCOMM_DATABITS_8 = 1;

        /// <summary>
        /// Stop-bit codes. Code 0 means one stop bit and code 1 means two, so a code is one less
        /// than the count it names.
        /// </summary>
        public static readonly ushort SERCOMM_STOPBITS_1 = 0;
        public static readonly ushort SERCOMM_STOPBITS_2 = 1;

        // CONST - 传感器类型
        public static ushort CONST_SENSORTYPE_DIGIWL =                                                0;
        
        // CONST - 温度传感器类型
        public static ushort CONST_TEMPSENSOR_NTC = 0;
        /// <summary>
        /// The temperature sensor codes continue the sequence from CONST_TEMPSENSOR_NTC = 0. Code 2
        /// names the combined M1601 plus NTC choice. factoryConfigTempSensor lists codes 0, 1 and 2
        /// in this order.
        /// </summary>
        public static ushort CONST_TEMPSENSOR_M1601 = 1;
        public static ushort CONST_TEMPSENSOR_M1601_NTC = 2;

        // CONST - 压力单位类型值
        public static ushort CONST_PRESSUREUNIT_M =                                                 0;
        /// <summary>
        /// Pressure unit codes run from 0 to 7 with no gaps, starting with M = 0 above. Each code
        /// equals its position in arrayPressureUnitValue and in both name arrays. For example, code
        /// 3 lines up with "KPa" in each.
        /// </summary>
        public static ushort CONST_PRESSUREUNIT_CM =                                                1;
        public static ushort CONST_PRESSUREUNIT_FEET =                                              2;
        public static ushort CONST_PRESSUREUNIT_KPA =                                               3;
        public static ushort CONST_PRESSUREUNIT_MPA =                                               4;
        public static ushort CONST_PRESSUREUNIT_BAR =                                               5;
        public static ushort CONST_PRESSUREUNIT_MBAR =                                              6;
        public static ushort CONST_PRESSUREUNIT_PSI =                                               7;
        /// <summary>
        /// END copies the highest code, 7 (PSI), when the type is initialized. A unit added after
        /// PSI also needs END moved to it, or END will still hold 7.
        /// </summary>
        public static ushort CONST_PRESSUREUNIT_END =                                               CONST_PRESSUREUNIT_PSI;
        /// <summary>
        /// The default is code 0, the first entry, so it shows as the first name in either
        /// language.
        /// </summary>
        public static ushort CONST_PRESSUREUNIT_DEFAULT =                                           CONST_PRESSUREUNIT_M;
        /// <summary>
        /// The array is filled from the field values at initialization. Because ushort is a value
        /// type, each element is a copy, and reassigning a CONST_ field later leaves the array
        /// unchanged. Loops in the static constructor use this array's Length as the bound.
        /// </summary>
        public static ushort[] arrayPressureUnitValue = new ushort[]{
                                                                       CONST_PRESSUREUNIT_M,
                                                                       CONST_PRESSUREUNIT_CM,
                                                                       CONST_PRESSUREUNIT_FEET,
                                                                       CONST_PRESSUREUNIT_KPA,
                                                                       CONST_PRESSUREUNIT_MPA,
                                                                       CONST_PRESSUREUNIT_BAR,
                                                                       CONST_PRESSUREUNIT_MBAR,
                                                                       CONST_PRESSUREUNIT_PSI
                                                                     };
        /// <summary>
        /// This array must keep the same order as arrayPressureUnitValue and at least its length.
        /// The static constructor indexes it with the value array's counter. A shorter name array
        /// throws IndexOutOfRangeException during type initialization, which surfaces as
        /// TypeInitializationException on first use of the class.
        /// </summary>
        public static string[] arrayPressureUnitNameCN = new string[]{
                                                                       "m - 米",
                                                                       "cm - 厘米",
                                                                       "feet - 英尺",
                                                                       "KPa - 千帕",
                                                                       "MPa - 兆帕",
                                                                       "bar - 巴",
                                                                       "mbar - 毫巴",
                                                                       "psi - 磅每平方英寸"
                                                                     };
        /// <summary>
        /// The English counterpart, with the same length and order rule. It is used whenever
        /// LANGUAGE_IDX is anything other than 0.
        /// </summary>
        public static string[] arrayPressureUnitNameEN = new string[]{
                                                                       "m - Meter",
                                                                       "cm - CentiMeter",
                                                                       "feet - Feet",
                                                                       "KPa - KPa",
                                                                       "MPa - MPa",
                                                                       "bar - Bar",
                                                                       "mbar - MilliBar",
                                                                       "psi - PSI"
                                                                     };

        // CONST - 压力小数点
        public static ushort CONST_PRESSUREDECPTNUM_0 =                                             0;
        /// <summary>
        /// Decimal-point codes equal the number of digits after the point, from 0 (none) up to 6. A
        /// code therefore doubles as a digit count: code 3 means three decimals.
        /// </summary>
        public static ushort CONST_PRESSUREDECPTNUM_1 =                                             1;
        public static ushort CONST_PRESSUREDECPTNUM_2 =                                             2;
        public static ushort CONST_PRESSUREDECPTNUM_3 =                                             3;
        public static ushort CONST_PRESSUREDECPTNUM_4 =                                             4;
        public static ushort CONST_PRESSUREDECPTNUM_5 =                                             5;
        public static ushort CONST_PRESSUREDECPTNUM_6 =                                             6;
        /// <summary>
        /// END is 6, the largest digit count. DEFAULT is code 2, shown as "2 Decimal Point" in
        /// English.
        /// </summary>
        public static ushort CONST_PRESSUREDECPTNUM_END =                                           CONST_PRESSUREDECPTNUM_6;
        public static ushort CONST_PRESSUREDECPTNUM_DEFAULT =                                       CONST_PRESSUREDECPTNUM_2;
        /// <summary>
        /// Seven values, codes 0 to 6, each at the index equal to itself.
        /// </summary>
        public static ushort[] arrayPressureDecPtNumValue = new ushort[]{
                                                                          CONST_PRESSUREDECPTNUM_0,
                                                                          CONST_PRESSUREDECPTNUM_1,
                                                                          CONST_PRESSUREDECPTNUM_2,
                                                                          CONST_PRESSUREDECPTNUM_3,
                                                                          CONST_PRESSUREDECPTNUM_4,
                                                                          CONST_PRESSUREDECPTNUM_5,
                                                                          CONST_PRESSUREDECPTNUM_6
                                                                        };
        /// <summary>
        /// The Chinese names: index 0 names the no-decimal case and indexes 1 to 6 name 1 to 6
        /// digits. This array must stay aligned with the value array.
        /// </summary>
        public static string[] arrayPressureDecPtNumNameCN = new string[]{
                                                                           "无小数点",
                                                                           "1位小数",
                                                                           "2位小数",
                                                                           "3位小数",
                                                                           "4位小数",
                                                                           "5位小数",
                                                                           "6位小数"
                                                                         };
        /// <summary>
        /// The English names, aligned index for index with arrayPressureDecPtNumValue.
        /// </summary>
        public static string[] arrayPressureDecPtNumNameEN = new string[]{
                                                                           "None",
                                                                           "1 Decimal Point",
                                                                           "2 Decimal Point",
                                                                           "3 Decimal Point",
                                                                           "4 Decimal Point",
                                                                           "5 Decimal Point",
                                                                           "6 Decimal Point"
                                                                         };

        // CONST - 自动归零范围
        public static ushort CONST_ZEROAUTOCUTRANGE_DISABLED =                                      0;
        /// <summary>
        /// Zero auto cut codes are positions, not percentages. The name arrays turn code 1 into
        /// 0.1% FS, code 3 into 0.5% FS and code 6 into 5.0% FS, so 0.5% is stored as 3. Code 0
        /// means disabled. This family defines no END or DEFAULT field.
        /// </summary>
        public static ushort CONST_ZEROAUTOCUTRANGE_0P1 =                                           1;
        public static ushort CONST_ZEROAUTOCUTRANGE_0P2 =                                           2;
        public static ushort CONST_ZEROAUTOCUTRANGE_0P5 =                                           3;
        public static ushort CONST_ZEROAUTOCUTRANGE_1P0 =                                           4;
        public static ushort CONST_ZEROAUTOCUTRANGE_2P0 =                                           5;
        public static ushort CONST_ZEROAUTOCUTRANGE_5P0 =                                           6;
        /// <summary>
        /// Seven values, codes 0 to 6, used as the loop bound for userConfigZeroAutoCutRange in
        /// both language branches.
        /// </summary>
        public static ushort[] arrayZeroAutoCutRangeValue = new ushort[]{
                                                                           CONST_ZEROAUTOCUTRANGE_DISABLED,
                                                                           CONST_ZEROAUTOCUTRANGE_0P1,
                                                                           CONST_ZEROAUTOCUTRANGE_0P2,
                                                                           CONST_ZEROAUTOCUTRANGE_0P5,
                                                                           CONST_ZEROAUTOCUTRANGE_1P0,
                                                                           CONST_ZEROAUTOCUTRANGE_2P0,
                                                                           CONST_ZEROAUTOCUTRANGE_5P0
                                                                        };
        /// <summary>
        /// The Chinese names. Apart from the first entry, the percentage labels are the same as in
        /// the English array.
        /// </summary>
        public static string[] arrayZeroAutoCutRangeNameCN = new string[]{
                                                                           "禁用",
                                                                           "0.1% FS",
                                                                           "0.2% FS",
                                                                           "0.5% FS",
                                                                           "1.0% FS",
                                                                           "2.0% FS",
                                                                           "5.0% FS"
                                                                         };
        /// <summary>
        /// C# allows the comma after the last element, and it adds no element. The length stays 7,
        /// matching the value array and the Chinese names.
        /// </summary>
        public static string[] arrayZeroAutoCutRangeNameEN = new string[]{
                                                                           "Disabled",
                                                                           "0.1% FS",
                                                                           "0.2% FS",
                                                                           "0.5% FS",
                                                                           "1.0% FS",
                                                                           "2.0% FS",
                                                                           "5.0% FS",
                                                                       };

        // CONST - 零位微调
        public static ushort CONST_ZEROTRIMRAWADOFFSET_SET =                                       0x0;
        /// <summary>
        /// Zero trim states: SET is 0 and UNSET is 1, and the default is SET, which is 0. No option
        /// list is built from these values.
        /// </summary>
        public static ushort CONST_ZEROTRIMRAWADOFFSET_UNSET =                                     0x1;
        public static ushort CONST_ZEROTRIMRAWADOFFSET_DEFAULT =                                   CONST_ZEROTRIMRAWADOFFSET_SET;

        // CONST - 温度单位类型值
        public static ushort CONST_TEMPUNIT_C =                                                     0;
        /// <summary>
        /// Temperature unit codes: 0 for Celsius and 1 for Fahrenheit. END equals F and DEFAULT
        /// equals C. userConfigTempUnit lists them in this order.
        /// </summary>
        public static ushort CONST_TEMPUNIT_F =                                                     1;
        public static ushort CONST_TEMPUNIT_END =                                                   CONST_TEMPUNIT_F;
        public static ushort CONST_TEMPUNIT_DEFAULT =                                               CONST_TEMPUNIT_C;

        // CONST - 浮点数字节序
        public static ushort CONST_FLOATBYTEORDER_IEEE754_BIGENDIAN =                               0;
        /// <summary>
        /// Four float byte-order codes, 0 to 3. The option labels built in the static constructor
        /// spell out each order with the letters A to D. For example, code 0 is [A,B,C,D] and code
        /// 1 is [D,C,B,A].
        /// </summary>
        public static ushort CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIAN =                            1;
        public static ushort CONST_FLOATBYTEORDER_IEEE754_BIGENDIANWORDSWAP =                       2;
        public static ushort CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP =                    3;
        public static ushort CONST_FLOATBYTEORDER_END =                                             CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP;
        /// <summary>
        /// The default is code 3, labelled [C,D,A,B]. Taking 1.0f as the bytes 3F 80 00 00 (A to
        /// D), that order sends 00 00 3F 80.
        /// </summary>
        public static ushort CONST_FLOATBYTEORDER_DEFAULT =                                         CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP;

        // CONST - 上电预热时间值
        public static int CONST_WARMUPTIME_CONTINIOUS =                                             0;
        /// <summary>
        /// Warm-up values are int, unlike the ushort codes above. MIN is the zero value named
        /// CONTINIOUS and MAX is 8. The values 4 to 7 fall between MIN and MAX but have no named
        /// field.
        /// </summary>
        public static int CONST_WARMUPTIME_0001 =                                                   1;
        public static int CONST_WARMUPTIME_0002 =                                                   2;
        public static int CONST_WARMUPTIME_0003 =                                                   3;
        public static int CONST_WARMUPTIME_0008 =                                                   8;
        public static int CONST_WARMUPTIME_MIN =                                                    CONST_WARMUPTIME_CONTINIOUS;
        public static int CONST_WARMUPTIME_MAX =                                                    CONST_WARMUPTIME_0008;

        // CONST - 异步读取间隔值
        public static int CONST_ASYNCACQINTERVAL_MIN =                                              10;
        /// <summary>
        /// MIN is 10. The product 12 * 3600 is evaluated at initialization and gives MAX = 43200,
        /// which fits easily in an int.
        /// </summary>
        public static int CONST_ASYNCACQINTERVAL_MAX =                                              (12 * 3600);

        // CONST - 当地重力加速度
        public static float CONST_LOCALGRAVITYACC_MIN =                                             9.50f;
        /// <summary>
        /// Gravity limits: MIN is 9.50 and there are two upper bounds, MAX1 at 9.95 and MAX at
        /// 10.0. The default, 9.80665, lies inside both ranges.
        /// </summary>
        public static float CONST_LOCALGRAVITYACC_MAX1 =                                            9.95f;
        public static float CONST_LOCALGRAVITYACC_MAX =                                             10.0f;
        public static float CONST_LOCALGRAVITYACC_DEFAULT =                                         9.80665f;

        // CONST - 液体密度值
        public static float CONST_LIQUIDDENSITY_MIN =                                               0.5f;
        /// <summary>
        /// Density range is 0.5 to 2.0, with a default of 1.0 in the middle of that range.
        /// </summary>
        public static float CONST_LIQUIDDENSITY_MAX =                                               2.0f;
        public static float CONST_LIQUIDDENSITY_DEFAULT =                                           1.0f;

        // CONST - 液位偏移量
        public static float CONST_PWLOFFSET_MIN =                                                   -1000000.0f;
        /// <summary>
        /// Offset range is ±1,000,000. A float near that size moves in steps of 0.0625, so small
        /// fractional offsets near the limits are rounded to that step.
        /// </summary>
        public static float CONST_PWLOFFSET_MAX =                                                   +1000000.0f;
        public static float CONST_PWLOFFSET_DEFAULT =                                               0.0f; 

        // CONST - 温度偏移量
        public static float CONST_TEMPOFFSET_MIN =                                                  -10.0f;
        /// <summary>
        /// Temperature offset range is ±10, with a default of 0.
        /// </summary>
        public static float CONST_TEMPOFFSET_MAX =                                                  +10.0f;
        public static float CONST_TEMPOFFSET_DEFAULT =                                              0.0f;

        // CONST - 传感器校准-信号极性
        public static ushort CONST_SENSORCALIB_PLV_UNIPOLAR =                                       0;
        /// <summary>
        /// Polarity codes: 0 for unipolar and 1 for bipolar. The default is unipolar, the first
        /// entry.
        /// </summary>
        public static ushort CONST_SENSORCALIB_PLV_BIPOLAR =                                        1;
        public static ushort CONST_SENSORCALIB_PLV_POLAR_DEFAULT =                                  CONST_SENSORCALIB_PLV_UNIPOLAR;
        /// <summary>
        /// Two values, used as the loop bound when filling sensorCalibConfigPLVPolar.
        /// </summary>
        public static ushort[] arraySensorCalibPLVPolarValue = new ushort[]{
                                                                             CONST_SENSORCALIB_PLV_UNIPOLAR,
                                                                             CONST_SENSORCALIB_PLV_BIPOLAR
                                                                           };
        /// <summary>
        /// This family has a single name array with Chinese labels. The static constructor uses it
        /// outside the language branch, so both languages show these labels.
        /// </summary>
        public static string[] arraySensorCalibPLVPolarName = new string[]{
                                                                            "液位/压力-单极性",
                                                                            "液位/压力-双极性"
                                                                          };

        // CONST - 传感器校准-AD增益
        public static ushort CONST_SENSORCALIB_ADCGAIN_001 =                                        0;
        /// <summary>
        /// Gain codes 0 to 3 are positions. arraySensorCalibADCGainName shows them as 1, 2, 64 and
        /// 128, so code 2 means a gain of 64, not 2.
        /// </summary>
        public static ushort CONST_SENSORCALIB_ADCGAIN_002 =                                        1;
        public static ushort CONST_SENSORCALIB_ADCGAIN_064 =                                        2;
        public static ushort CONST_SENSORCALIB_ADCGAIN_128 =                                        3;
        /// <summary>
        /// The default is code 1, which is displayed as "2".
        /// </summary>
        public static ushort CONST_SENSORCALIB_ADCGAIN_DEFAULT =                                    CONST_SENSORCALIB_ADCGAIN_002;
        public static ushort[] arraySensorCalibADCGainValue = new ushort[]{
                                                                             CONST_SENSORCALIB_ADCGAIN_001,
                                                                             CONST_SENSORCALIB_ADCGAIN_002,
                                                                             CONST_SENSORCALIB_ADCGAIN_064,
                                                                             CONST_SENSORCALIB_ADCGAIN_128
                                                                           };
        /// <summary>
        /// The displayed gains, aligned by index with arraySensorCalibADCGainValue.
        /// </summary>
        public static string[] arraySensorCalibADCGainName = new string[]{
                                                                           "1",
                                                                           "2",
                                                                           "64",
                                                                           "128"
                                                                         };

        // CONST - 传感器校准-AD速率
        public static ushort CONST_SENSORCALIB_ADCSPEED_10HZ =                                      0;
        /// <summary>
        /// Speed codes 0 to 3 are shown as 10, 40, 640 and 1280 Hz. Code 2 therefore means 640 Hz.
        /// This family has no DEFAULT field.
        /// </summary>
        public static ushort CONST_SENSORCALIB_ADCSPEED_40HZ =                                      1;
        public static ushort CONST_SENSORCALIB_ADCSPEED_640HZ =                                     2;
        public static ushort CONST_SENSORCALIB_ADCSPEED_1280HZ =                                    3;
        /// <summary>
        /// Four values, used as the loop bound for sensorCalibConfigADCSpeed, with positions equal
        /// to codes.
        /// </summary>
        public static ushort[] arraySensorCalibADCSpeedValue = new ushort[]{
                                                                             CONST_SENSORCALIB_ADCSPEED_10HZ,
                                                                             CONST_SENSORCALIB_ADCSPEED_40HZ,
                                                                             CONST_SENSORCALIB_ADCSPEED_640HZ,
                                                                             CONST_SENSORCALIB_ADCSPEED_1280HZ
                                                                           };
        public static string[] arraySensorCalibADCSpeedName = new string[]{
                                                                            "10 Hz",
                                                                            "40 Hz",
                                                                            "640 Hz",
                                                                            "1280 Hz"
                                                                          };

        // CONST - 校准点数目 
        public static ushort CONST_SENSORCALIB_CALIBPOINTNUM_2 =                                    0;
        /// <summary>
        /// Point-count codes are positions, not counts: code 0 means 2 points, code 1 means 3 and
        /// code 2 means 5. The default is code 0.
        /// </summary>
        public static ushort CONST_SENSORCALIB_CALIBPOINTNUM_3 =                                    1;
        public static ushort CONST_SENSORCALIB_CALIBPOINTNUM_5 =                                    2;
        public static ushort CONST_SENSORCALIB_CALIBPOINTNUM_DEFAULT =                              CONST_SENSORCALIB_CALIBPOINTNUM_2;
        /// <summary>
        /// "static public" means the same as "public static".
        /// </summary>
        static public ushort[] arraySensorCalibCalibPointNumValue = new ushort[]{
                                                                                  CONST_SENSORCALIB_CALIBPOINTNUM_2,
                                                                                  CONST_SENSORCALIB_CALIBPOINTNUM_3,
                                                                                  CONST_SENSORCALIB_CALIBPOINTNUM_5
                                                                                };
        /// <summary>
        /// The displayed counts, aligned by index with the value array. The largest, "5", equals
        /// CONST_SENSORCALIBPOINT_NUM, which sizes the calibration-point register blocks.
        /// </summary>
        static public string[] arraySensorCalibCalibPointNumName = new string[]{
                                                                                 "2",
                                                                                 "3",
                                                                                 "5"
                                                                               };

        // CONST - 校准满量程
        public static ushort CONST_SENSORCALIB_FULLRANGE_001M_10KPA =                               0;
        /// <summary>
        /// Full-range codes run 0 to 7. Each label pairs a depth in metres with a pressure at 10
        /// kPa per metre, for example code 3 shows "010m / 100KPa".
        /// </summary>
        public static ushort CONST_SENSORCALIB_FULLRANGE_002M_20KPA =                               1;
        public static ushort CONST_SENSORCALIB_FULLRANGE_005M_50KPA =                               2;
        public static ushort CONST_SENSORCALIB_FULLRANGE_010M_100KPA =                              3;
        public static ushort CONST_SENSORCALIB_FULLRANGE_020M_200KPA =                              4;
        public static ushort CONST_SENSORCALIB_FULLRANGE_050M_500KPA =                              5;
        public static ushort CONST_SENSORCALIB_FULLRANGE_100M_1000KPA =                             6;
        public static ushort CONST_SENSORCALIB_FULLRANGE_200M_2000KPA =                             7;
        /// <summary>
        /// MAX aliases the highest code, 7, shown as "200m / 2000KPa".
        /// </summary>
        public static ushort CONST_SENSORCALIB_FULLRANGE_MAX =                                      CONST_SENSORCALIB_FULLRANGE_200M_2000KPA;
        /// <summary>
        /// The default is code 4, shown as "020m / 200KPa".
        /// </summary>
        public static ushort CONST_SENSORCALIB_FULLRANGE_DEFAULT =                                  CONST_SENSORCALIB_FULLRANGE_020M_200KPA;
        /// <summary>
        /// Eight values, each at the index equal to its code, used as the loop bound for
        /// sensorCalibConfigFullRange.
        /// </summary>
        static public ushort[] arraySensorCalibFullRangeValue = new ushort[] {
                                                                               CONST_SENSORCALIB_FULLRANGE_001M_10KPA,
                                                                               CONST_SENSORCALIB_FULLRANGE_002M_20KPA,
                                                                               CONST_SENSORCALIB_FULLRANGE_005M_50KPA,
                                                                               CONST_SENSORCALIB_FULLRANGE_010M_100KPA,
                                                                               CONST_SENSORCALIB_FULLRANGE_020M_200KPA,
                                                                               CONST_SENSORCALIB_FULLRANGE_050M_500KPA,
                                                                               CONST_SENSORCALIB_FULLRANGE_100M_1000KPA,
                                                                               CONST_SENSORCALIB_FULLRANGE_200M_2000KPA
                                                                             };
        static public string[] arraySensorCalibFullRangeName = new string[]{
                                                                             "001m / 10KPa",
                                                                             "002m / 20KPa",
                                                                             "005m / 50KPa",
                                                                             "010m / 100KPa",
                                                                             "020m / 200KPa",
                                                                             "050m / 500KPa",
                                                                             "100m / 1000KPa",
                                                                             "200m / 2000KPa"
                                                                           };

        // CONST - 压力类型
        public static ushort CONST_PRESSURETYPE_GAUAGE =                                            0;
        /// <summary>
        /// Pressure type codes 0 to 2. END equals ABSOLUTE, which is 2, and DEFAULT is code 0,
        /// shown as "Gauge" in English.
        /// </summary>
        public static ushort CONST_PRESSURETYPE_SEALEDGAUGE =                                       1;
        public static ushort CONST_PRESSURETYPE_ABSOLUTE =                                          2;
        public static ushort CONST_PRESSURETYPE_END =                                               CONST_PRESSURETYPE_ABSOLUTE;
        public static ushort CONST_PRESSURETYPE_DEFAULT =                                           CONST_PRESSURETYPE_GAUAGE;
        /// <summary>
        /// Three values. Both language branches loop over this array to fill
        /// sensorCalibConfigPressureType.
        /// </summary>
        public static ushort[] arraySensorCalibPressureTypeValue = new ushort[]{
                                                                                 CONST_PRESSURETYPE_GAUAGE,
                                                                                 CONST_PRESSURETYPE_SEALEDGAUGE,
                                                                                 CONST_PRESSURETYPE_ABSOLUTE
                                                                               };
        /// <summary>
        /// The Chinese names, aligned by index with arraySensorCalibPressureTypeValue. The English
        /// array below follows the same order.
        /// </summary>
        public static string[] arraySensorCalibPressureTypeNameCN = new string[]{
                                                                                  "表压",
                                                                                  "密封压",
                                                                                  "绝压"
                                                                                };
        public static string[] arraySensorCalibPressureTypeNameEN = new string[]{
                                                                                  "Gauge",
                                                                                  "Sealed Gauge",
                                                                                  "Absolute"
                                                                                };

        // CONST - PASSWORD
        public static ushort DEBUGENABLE_PASSWORD1 = 1949;
        /// <summary>
        /// These two numbers are named to pair with the two debug-enable registers,
        /// MBR_D_DEBUGENABLE_PASSWORD1 and MBR_D_DEBUGENABLE_PASSWORD2, declared further down.
        /// </summary>
        public static ushort DEBUGENABLE_PASSWORD2 = 1953;

        // MeasRegs
        
        // MeasRegsInt
        public static ushort MBR_MEAS_NUM =                                                 16;
        /// <summary>
        /// The integer measurement block starts at address 0 and spans 16 registers, addresses 0 to
        /// 15. Every field in it is BASE plus a fixed offset, so moving BASE moves them all.
        /// </summary>
        public static ushort MBR_MEAS_BASE =                                                0;

        /// <summary>
        /// In C#, adding two ushort values gives an int, so each sum is cast back to ushort. With
        /// BASE = 0, this field is 0 and the one after it is 1.
        /// </summary>
        public static ushort MBR_MEAS_PWL_TYPE_RANGE =                                      (ushort)(MBR_MEAS_BASE +  0);
        public static ushort MBR_MEAS_PWL_UNIT_DECIMAL =                                    (ushort)(MBR_MEAS_BASE +  1);
        /// <summary>
        /// A 32-bit reading is split over two registers: the high half is at address 2 and the low
        /// half at address 3.
        /// </summary>
        public static ushort MBR_MEAS_PWL_HI16BITS =                                        (ushort)(MBR_MEAS_BASE +  2);
        public static ushort MBR_MEAS_PWL_LO16BITS =                                        (ushort)(MBR_MEAS_BASE +  3);
        /// <summary>
        /// Temperature is at address 4, which is a single register.
        /// </summary>
        public static ushort MBR_MEAS_TEMPERATURE =                                         (ushort)(MBR_MEAS_BASE +  4);
                 
        /// <summary>
        /// Addresses 5 to 15 are spare slots named by their offset. Together with the five named
        /// fields, they account for all 16 registers given by MBR_MEAS_NUM.
        /// </summary>
        public static ushort MBR_MEAS_EX05 =                                                (ushort)(MBR_MEAS_BASE +  5);
        public static ushort MBR_MEAS_EX06 =                                                (ushort)(MBR_MEAS_BASE +  6);
        public static ushort MBR_MEAS_EX07 =                                                (ushort)(MBR_MEAS_BASE +  7);
        public static ushort MBR_MEAS_EX08 =                                                (ushort)(MBR_MEAS_BASE +  8);
        public static ushort MBR_MEAS_EX09 =                                                (ushort)(MBR_MEAS_BASE +  9);
        public static ushort MBR_MEAS_EX10 =                                                (ushort)(MBR_MEAS_BASE + 10);
        public static ushort MBR_MEAS_EX11 =                                                (ushort)(MBR_MEAS_BASE + 11);
        public static ushort MBR_MEAS_EX12 =                                                (ushort)(MBR_MEAS_BASE + 12);
        public static ushort MBR_MEAS_EX13 =                                                (ushort)(MBR_MEAS_BASE + 13);
        public static ushort MBR_MEAS_EX14 =                                                (ushort)(MBR_MEAS_BASE + 14);
        public static ushort MBR_MEAS_EX15 =                                                (ushort)(MBR_MEAS_BASE + 15);

        // UserConfigRegs
        public static ushort MBR_USERCONFIG_NUM =                                           8;
        /// <summary>
        /// The user-config block covers addresses 32 to 39, which is 8 registers.
        /// </summary>
        public static ushort MBR_USERCONFIG_BASE =                                          32;

        /// <summary>
        /// Each setting takes one register. The pressure unit is at 32, and the decimal digits are
        /// at 33.
        /// </summary>
        public static ushort MBR_USERCONFIG_PRESSUREUNIT =                                  (ushort)(MBR_USERCONFIG_BASE +  0);
        public static ushort MBR_USERCONFIG_PRESSUREDECPTNUM =                              (ushort)(MBR_USERCONFIG_BASE +  1);
        public static ushort MBR_USERCONFIG_TEMPUNIT =                                      (ushort)(MBR_USERCONFIG_BASE +  2);
        public static ushort MBR_USERCONFIG_FLOATBYTEORDER =                                (ushort)(MBR_USERCONFIG_BASE +  3);
        public static ushort MBR_USERCONFIG_WORKINGMODE = 					                (ushort)(MBR_USERCONFIG_BASE +  4);		
        /// <summary>
        /// Addresses 37 to 39 are reserved, which fills out the 8 registers of the block.
        /// </summary>
        public static ushort MBR_USERCONFIG_RESERVED5 = 					                (ushort)(MBR_USERCONFIG_BASE +  5);
        public static ushort MBR_USERCONFIG_RESERVED6 = 					                (ushort)(MBR_USERCONFIG_BASE +  6);
        public static ushort MBR_USERCONFIG_RESERVED7 = 					                (ushort)(MBR_USERCONFIG_BASE +  7);					

        // SensorConfigRegs
        public static ushort MBR_SENSORCFG_NUM =                                            16;
        /// <summary>
        /// The sensor-config block covers addresses 64 to 79, which is 16 registers.
        /// </summary>
        public static ushort MBR_SENSORCFG_BASE =                                           64;
                                                                                        
        /// <summary>
        /// The stride is 2, so each setting takes two registers: 64, 66, 68 and 70. The CONST_
        /// limits for these four settings are floats.
        /// </summary>
        public static ushort MBR_SENSORCFG_LOCALGRAVITYACC =                                (ushort)(MBR_SENSORCFG_BASE +  0);
        public static ushort MBR_SENSORCFG_LIQUIDDENSITY =                                  (ushort)(MBR_SENSORCFG_BASE +  2);
        public static ushort MBR_SENSORCFG_PWLOFFSET =                                      (ushort)(MBR_SENSORCFG_BASE +  4);
        public static ushort MBR_SENSORCFG_TEMPOFFSET =                                     (ushort)(MBR_SENSORCFG_BASE +  6);
        /// <summary>
        /// The cast is placed differently here, but the result is the same ushort. The reserved
        /// slots are at 72, 74, 76 and 78.
        /// </summary>
        public static ushort MBR_SENSORCFG_RESERVED4  = (ushort)                            (MBR_SENSORCFG_BASE +  8);
        public static ushort MBR_SENSORCFG_RESERVED5  = (ushort)                            (MBR_SENSORCFG_BASE + 10);
        public static ushort MBR_SENSORCFG_RESERVED6  = (ushort)                            (MBR_SENSORCFG_BASE + 12);
        public static ushort MBR_SENSORCFG_RESERVED7  = (ushort)                            (MBR_SENSORCFG_BASE + 14);

        // PWLZeroTrimRegs
        public static ushort MBR_PWLZEROTRIM_NUM =                                          1;
        /// <summary>
        /// The zero-trim block starts at address 96.
        /// </summary>
        public static ushort MBR_PWLZEROTRIM_BASE =                                         96;

        /// <summary>
        /// ZAC is at 96 and ZEROTRIM is at 97.
        /// </summary>
        public static ushort MBR_PWLZEROTRIM_ZAC =                                          (ushort)(MBR_PWLZEROTRIM_BASE +  0);
        public static ushort MBR_PWLZEROTRIM_ZEROTRIM =                                     (ushort)(MBR_PWLZEROTRIM_BASE +  1);

        // USARTRegs
        public static ushort MBR_USART_NUM =                                                8;
        /// <summary>
        /// Serial settings use absolute addresses 512 to 519, which is the eight registers given by
        /// MBR_USART_NUM. There is no separate base field: ADDRESS is itself the first register.
        /// </summary>
        public static ushort MBR_USART_ADDRESS =                                            512;
                                                                                            
        /// <summary>
        /// Baud rate through stop bits are at 513 to 517. Each has a matching code family among the
        /// SERCOMM_ fields.
        /// </summary>
        public static ushort MBR_USART_BAUDRATE =                                           513;
        public static ushort MBR_USART_PROTOCOL =                                           514;
        public static ushort MBR_USART_PARITY =                                             515;
        public static ushort MBR_USART_DATABITS =                                           516;
        public static ushort MBR_USART_STOPBITS =                                           517;
        public static ushort MBR_USART_RESPONSEDELAY =                                      518;
        public static ushort MBR_USART_ACTIVEOUTPUTINTERVAL =                               519;
        
        // DeviceRegs
        public static ushort MBR_DEVICE_NAMEVERSION_NUM =                                   4;
                                                                                    
        /// <summary>
        /// Name and version registers are at 528 to 531, which is four registers, matching
        /// MBR_DEVICE_NAMEVERSION_NUM.
        /// </summary>
        public static ushort MBR_DEVICE_MODULENAME1 =                                       528;
        public static ushort MBR_DEVICE_MODULENAME2 =                                       529;
        public static ushort MBR_DEVICE_VERSION1 =                                          530;
        public static ushort MBR_DEVICE_VERSION2 =                                          531;

        // UserTagRegs
        public static ushort MBR_USERTAG_NUM =                                              4;

        /// <summary>
        /// Four user tag registers are at 544 to 547.
        /// </summary>
        public static ushort MBR_USERTAG_0 =                                                544;
        public static ushort MBR_USERTAG_1 =                                                545;
        public static ushort MBR_USERTAG_2 =                                                546;
        public static ushort MBR_USERTAG_3 =                                                547;

        // MeasRegsFloat
        public static ushort MBR_MEAS_FLOAT_NUM =                                           32;
        /// <summary>
        /// The float measurement block starts at 4096. It has 16 slots of two registers each,
        /// giving 32 registers, so the last slot, EX15, covers 4126 and 4127.
        /// </summary>
        public static ushort MBR_MEAS_FLOAT_BASE =                                          4096;

        /// <summary>
        /// The first slot, at 4096 and 4097, combines type, range, unit and decimal. The integer
        /// block keeps those in two separate registers.
        /// </summary>
        public static ushort MBR_MEAS_FLOAT_PWL_TYPE_RANGE_UNIT_DECIMAL =                   (ushort)(MBR_MEAS_FLOAT_BASE +  0);
        public static ushort MBR_MEAS_FLOAT_PWL =                                           (ushort)(MBR_MEAS_FLOAT_BASE +  2);
        /// <summary>
        /// The temperature float is at 4100 and 4101.
        /// </summary>
        public static ushort MBR_MEAS_FLOAT_TEMPERATURE =                                   (ushort)(MBR_MEAS_FLOAT_BASE +  4); 

        /// <summary>
        /// The EX suffix counts slots: EX03 is slot 3, at 4096 + 6 = 4102.
        /// </summary>
        public static ushort MBR_MEAS_FLOAT_EX03 =                                          (ushort)(MBR_MEAS_FLOAT_BASE +  6);
        public static ushort MBR_MEAS_FLOAT_EX04 =                                          (ushort)(MBR_MEAS_FLOAT_BASE +  8);
        public static ushort MBR_MEAS_FLOAT_EX05 =                                          (ushort)(MBR_MEAS_FLOAT_BASE + 10);
        public static ushort MBR_MEAS_FLOAT_EX06 =                                          (ushort)(MBR_MEAS_FLOAT_BASE + 12);
        public static ushort MBR_MEAS_FLOAT_EX07 =                                          (ushort)(MBR_MEAS_FLOAT_BASE + 14);
        public static ushort MBR_MEAS_FLOAT_EX08 =                                          (ushort)(MBR_MEAS_FLOAT_BASE + 16);
        public static ushort MBR_MEAS_FLOAT_EX09 =                                          (ushort)(MBR_MEAS_FLOAT_BASE + 18);
        public static ushort MBR_MEAS_FLOAT_EX10 =                                          (ushort)(MBR_MEAS_FLOAT_BASE + 20);
        public static ushort MBR_MEAS_FLOAT_EX11 =                                          (ushort)(MBR_MEAS_FLOAT_BASE + 22);
        public static ushort MBR_MEAS_FLOAT_EX12 =                                          (ushort)(MBR_MEAS_FLOAT_BASE + 24);
        public static ushort MBR_MEAS_FLOAT_EX13 =                                          (ushort)(MBR_MEAS_FLOAT_BASE + 26);
        public static ushort MBR_MEAS_FLOAT_EX14 =                                          (ushort)(MBR_MEAS_FLOAT_BASE + 28);
        public static ushort MBR_MEAS_FLOAT_EX15 =                                          (ushort)(MBR_MEAS_FLOAT_BASE + 30);

        public static ushort MBR_MEAS_INT32_NUM =                                           32;
        /// <summary>
        /// The 32-bit integer block starts at 4352, which is 4096 + 256. It uses the same slot
        /// layout as the float block, so the temperature is at 4356 here and at 4100 in the float
        /// block.
        /// </summary>
        public static ushort MBR_MEAS_INT32_BASE =                                          4352;

        /// <summary>
        /// This slot combines type, range, unit and decimal, the same as the float block's first
        /// slot.
        /// </summary>
        public static ushort MBR_MEAS_INT32_PWL_TYPE_RANGE_UNIT_DECIMAL =                   (ushort)(MBR_MEAS_INT32_BASE +  0);
        public static ushort MBR_MEAS_INT32_PWL =                                           (ushort)(MBR_MEAS_INT32_BASE +  2);
        public static ushort MBR_MEAS_INT32_TEMPERATURE =                                   (ushort)(MBR_MEAS_INT32_BASE +  4);  
               
        /// <summary>
        /// EX03 to EX15 are spare slots at 4358 up to 4382.
        /// </summary>
        public static ushort MBR_MEAS_INT32_EX03 =                                          (ushort)(MBR_MEAS_INT32_BASE +  6);
        public static ushort MBR_MEAS_INT32_EX04 =                                          (ushort)(MBR_MEAS_INT32_BASE +  8);
        public static ushort MBR_MEAS_INT32_EX05 =                                          (ushort)(MBR_MEAS_INT32_BASE + 10);
        public static ushort MBR_MEAS_INT32_EX06 =                                          (ushort)(MBR_MEAS_INT32_BASE + 12);
        public static ushort MBR_MEAS_INT32_EX07 =                                          (ushort)(MBR_MEAS_INT32_BASE + 14);
        public static ushort MBR_MEAS_INT32_EX08 =                                          (ushort)(MBR_MEAS_INT32_BASE + 16);
        public static ushort MBR_MEAS_INT32_EX09 =                                          (ushort)(MBR_MEAS_INT32_BASE + 18);
        public static ushort MBR_MEAS_INT32_EX10 =                                          (ushort)(MBR_MEAS_INT32_BASE + 20);
        public static ushort MBR_MEAS_INT32_EX11 =                                          (ushort)(MBR_MEAS_INT32_BASE + 22);
        public static ushort MBR_MEAS_INT32_EX12 =                                          (ushort)(MBR_MEAS_INT32_BASE + 24);
        public static ushort MBR_MEAS_INT32_EX13 =                                          (ushort)(MBR_MEAS_INT32_BASE + 26);
        public static ushort MBR_MEAS_INT32_EX14 =                                          (ushort)(MBR_MEAS_INT32_BASE + 28);
        public static ushort MBR_MEAS_INT32_EX15 =                                          (ushort)(MBR_MEAS_INT32_BASE + 30); 

        // FactoryResetRegs
        public static ushort MBR_FACTORYRESET_NUM =                                         1;
        /// <summary>
        /// The factory-reset register is at 28672, a single register.
        /// </summary>
        public static ushort MBR_FACTORYRESET_BASE =                                        28672;

        public static ushort MBR_FACTORYRESET =                                             (ushort)(MBR_FACTORYRESET_BASE +  0);

        // SystemResetRegs
        public static ushort MBR_SYSTEMRESET_NUM =                                          1;
        /// <summary>
        /// System reset is at 28672 + 2 = 28674, which leaves 28673 without a name.
        /// </summary>
        public static ushort MBR_SYSTEMRESET_BASE =                                         (ushort)(MBR_FACTORYRESET_BASE +  2);

        public static ushort MBR_SYSTEMRESET =                                              MBR_SYSTEMRESET_BASE;

        // (debug)ModuleInfoRegs
        public static ushort MBR_D_MODINFO_NUM =                                            4;
        /// <summary>
        /// The debug module-info registers are at 61440 to 61443.
        /// </summary>
        public static ushort MBR_D_MODINFO_YYYY =                                           61440;
        public static ushort MBR_D_MODINFO_MMDD =                                           61441;
        public static ushort MBR_D_MODINFO_HHMM =                                           61442;
        public static ushort MBR_D_MODINFO_PRODUCTID =                                      61443;
               
        // (debug)DebugEnablePassswordRegs
        public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM =                               2;
        /// <summary>
        /// The two debug-enable registers are at 61445 and 61446, which leaves 61444 without a
        /// name.
        /// </summary>
        public static ushort MBR_D_DEBUGENABLE_PASSWORD1 =                                  61445;
        public static ushort MBR_D_DEBUGENABLE_PASSWORD2 =                                  61446;
        
        // (debug)Factory_config_regs 
        public static ushort MBR_FACTORYCONFIG_NUM =                                        2;
        /// <summary>
        /// Sensor type is at 61456 and temperature sensor type is at 61457. They match the
        /// factoryConfigSensorType and factoryConfigTempSensor lists.
        /// </summary>
        public static ushort MBR_FACTORYCONFIG_SENSORTYPE =                                 61456;
        public static ushort MBR_FACTORYCONFIG_TEMPSENSOR =                                 61457;

        // (debug)Sensor_calibpoint_rawad_regs
        public static ushort CONST_SENSORCALIBPOINT_NUM =                                   5;
        /// <summary>
        /// Each of the five points takes two registers, so 2 * 5 gives 10.
        /// </summary>
        public static ushort MBR_SENSORCALIBPOINT_RAWAD_NUM =                               ((ushort)(2 * CONST_SENSORCALIBPOINT_NUM));
        /// <summary>
        /// With 10 registers, the raw AD block spans 61696 to 61705.
        /// </summary>
        public static ushort MBR_SENSORCALIBPOINT_RAWAD_BASE =                              61696;

        /// <summary>
        /// Point k is at BASE + 2k. For example, point 3 is at 61702 and 61703.
        /// </summary>
        public static ushort MBR_SENSORCALIBPOINT0_RAWAD =                                  (ushort)(MBR_SENSORCALIBPOINT_RAWAD_BASE +  0);
        public static ushort MBR_SENSORCALIBPOINT1_RAWAD =                                  (ushort)(MBR_SENSORCALIBPOINT_RAWAD_BASE +  2);
        public static ushort MBR_SENSORCALIBPOINT2_RAWAD =                                  (ushort)(MBR_SENSORCALIBPOINT_RAWAD_BASE +  4);
        public static ushort MBR_SENSORCALIBPOINT3_RAWAD =                                  (ushort)(MBR_SENSORCALIBPOINT_RAWAD_BASE +  6);
        public static ushort MBR_SENSORCALIBPOINT4_RAWAD =                                  (ushort)(MBR_SENSORCALIBPOINT_RAWAD_BASE +  8);
    
        // (debug)Sensor_calibpoint_value_regs
        public static ushort MBR_SENSORCALIBPOINT_VALUE_NUM =                               ((ushort)(2 * CONST_SENSORCALIBPOINT_NUM));
        /// <summary>
        /// The point-value block spans 61712 to 61721, ten registers with the same two-register
        /// stride.
        /// </summary>
        public static ushort MBR_SENSORCALIBPOINT_VALUE_BASE =                              61712;

        /// <summary>
        /// Point 4's value is at 61712 + 8 = 61720.
        /// </summary>
        public static ushort MBR_SENSORCALIBPOINT0_VALUE =                                  (ushort)(MBR_SENSORCALIBPOINT_VALUE_BASE + 0);
        public static ushort MBR_SENSORCALIBPOINT1_VALUE =                                  (ushort)(MBR_SENSORCALIBPOINT_VALUE_BASE + 2);
        public static ushort MBR_SENSORCALIBPOINT2_VALUE =                                  (ushort)(MBR_SENSORCALIBPOINT_VALUE_BASE + 4);
        public static ushort MBR_SENSORCALIBPOINT3_VALUE =                                  (ushort)(MBR_SENSORCALIBPOINT_VALUE_BASE + 6);
        public static ushort MBR_SENSORCALIBPOINT4_VALUE =                                  (ushort)(MBR_SENSORCALIBPOINT_VALUE_BASE + 8);

        // (debug)Sensor_calibpointadjust_regs
        public static ushort MBR_SENSORCALIBPOINT_NUM =                                     ((ushort)(4 * CONST_SENSORCALIBPOINT_NUM));
        /// <summary>
        /// Four registers per point gives 20 registers, from 61728 to 61747.
        /// </summary>
        public static ushort MBR_SENSORCALIBPOINT_BASE =                                    61728;

        /// <summary>
        /// Raw AD values and point values alternate. For point k, the raw value is at BASE + 4k and
        /// the point value at BASE + 4k + 2, so point 2 uses 61736 and 61738.
        /// </summary>
        public static ushort MBR_SENSORCALIBPOINT0_RAWAD_INTG =                             MBR_SENSORCALIBPOINT_BASE;
        public static ushort MBR_SENSORCALIBPOINT0_VALUE_INTG =                             ((ushort)(MBR_SENSORCALIBPOINT_BASE +  2));
        public static ushort MBR_SENSORCALIBPOINT1_RAWAD_INTG =                             ((ushort)(MBR_SENSORCALIBPOINT_BASE +  4));
        public static ushort MBR_SENSORCALIBPOINT1_VALUE_INTG =                             ((ushort)(MBR_SENSORCALIBPOINT_BASE +  6));
        public static ushort MBR_SENSORCALIBPOINT2_RAWAD_INTG =                             ((ushort)(MBR_SENSORCALIBPOINT_BASE +  8));
        public static ushort MBR_SENSORCALIBPOINT2_VALUE_INTG =                             ((ushort)(MBR_SENSORCALIBPOINT_BASE + 10));
        public static ushort MBR_SENSORCALIBPOINT3_RAWAD_INTG =                             ((ushort)(MBR_SENSORCALIBPOINT_BASE + 12));
        public static ushort MBR_SENSORCALIBPOINT3_VALUE_INTG =                             ((ushort)(MBR_SENSORCALIBPOINT_BASE + 14));
        public static ushort MBR_SENSORCALIBPOINT4_RAWAD_INTG =                             ((ushort)(MBR_SENSORCALIBPOINT_BASE + 16));
        public static ushort MBR_SENSORCALIBPOINT4_VALUE_INTG =                             ((ushort)(MBR_SENSORCALIBPOINT_BASE + 18));

        // (debug)Sensor_calib_regs
        public static ushort MBR_SENSORCALIB_NUM =                                          16;
        /// <summary>
        /// The sensor-calibration block covers 61760 to 61775, which is 16 registers.
        /// </summary>
        public static ushort MBR_SENSORCALIB_BASE =                                         61760;

        /// <summary>
        /// The stride is 2, so the four settings are at 61760, 61762, 61764 and 61766.
        /// </summary>
        public static ushort MBR_SENSORCALIB_PLVPOLAR =                                     (ushort)(MBR_SENSORCALIB_BASE +  0);
        public static ushort MBR_SENSORCALIB_CALIBADCGAIN =                                 (ushort)(MBR_SENSORCALIB_BASE +  2);
        public static ushort MBR_SENSORCALIB_CALIBPOINTNUM =                                (ushort)(MBR_SENSORCALIB_BASE +  4);
        public static ushort MBR_SENSORCALIB_FULLRANGE =                                    (ushort)(MBR_SENSORCALIB_BASE +  6);

        /// <summary>
        /// The reserved slots are at 61768 to 61774, filling out the 16 registers.
        /// </summary>
        public static ushort MBR_SENSORCALIB_RESERVED0 =                                    (ushort)(MBR_SENSORCALIB_BASE +  8);
        public static ushort MBR_SENSORCALIB_RESERVED1 =                                    (ushort)(MBR_SENSORCALIB_BASE + 10);
        public static ushort MBR_SENSORCALIB_RESERVED2 =                                    (ushort)(MBR_SENSORCALIB_BASE + 12);
        public static ushort MBR_SENSORCALIB_RESERVED3 =                                    (ushort)(MBR_SENSORCALIB_BASE + 14);

        // (debug)MeasRegsFloat
        public static ushort MBR_DEBUG_FLOAT_NUM =                                          32;
        /// <summary>
        /// The debug float block covers 61952 to 61983, which is 16 two-register slots.
        /// </summary>
        public static ushort MBR_DEBUG_FLOAT_BASE =                                         61952;

        /// <summary>
        /// The raw-reading slots are at 61952, 61954, 61956 and 61958.
        /// </summary>
        public static ushort MBR_DEBUG_FLOAT_RAWPWLADCVALUE =                               (ushort)(MBR_DEBUG_FLOAT_BASE +  0);
        public static ushort MBR_DEBUG_FLOAT_RAWPWL =                                       (ushort)(MBR_DEBUG_FLOAT_BASE +  2);
        public static ushort MBR_DEBUG_FLOAT_RAWPWLKPA =                                    (ushort)(MBR_DEBUG_FLOAT_BASE +  4);
        public static ushort MBR_DEBUG_FLOAT_RAWPWLMETER =                                  (ushort)(MBR_DEBUG_FLOAT_BASE +  6);

        /// <summary>
        /// The NTC temperature is at 61960 and the M1601 temperature is at 61962.
        /// </summary>
        public static ushort MBR_DEBUG_FLOAT_TEMP_NTC =                                     (ushort)(MBR_DEBUG_FLOAT_BASE +  8);
        public static ushort MBR_DEBUG_FLOAT_TEMP_M1601 =                                   (ushort)(MBR_DEBUG_FLOAT_BASE + 10);

        /// <summary>
        /// The spare slots EX06 to EX15 are at 61964 up to 61982. Their suffix is the slot number.
        /// </summary>
        public static ushort MBR_DEBUG_FLOAT_EX06 =                                         (ushort)(MBR_DEBUG_FLOAT_BASE + 12);
        public static ushort MBR_DEBUG_FLOAT_EX07 =                                         (ushort)(MBR_DEBUG_FLOAT_BASE + 14);
        public static ushort MBR_DEBUG_FLOAT_EX08 =                                         (ushort)(MBR_DEBUG_FLOAT_BASE + 16);
        public static ushort MBR_DEBUG_FLOAT_EX09 =                                         (ushort)(MBR_DEBUG_FLOAT_BASE + 18);
        public static ushort MBR_DEBUG_FLOAT_EX10 =                                         (ushort)(MBR_DEBUG_FLOAT_BASE + 20);
        public static ushort MBR_DEBUG_FLOAT_EX11 =                                         (ushort)(MBR_DEBUG_FLOAT_BASE + 22);
        public static ushort MBR_DEBUG_FLOAT_EX12 =                                         (ushort)(MBR_DEBUG_FLOAT_BASE + 24);
        public static ushort MBR_DEBUG_FLOAT_EX13 =                                         (ushort)(MBR_DEBUG_FLOAT_BASE + 26);
        public static ushort MBR_DEBUG_FLOAT_EX14 =                                         (ushort)(MBR_DEBUG_FLOAT_BASE + 28);
        public static ushort MBR_DEBUG_FLOAT_EX15 =                                         (ushort)(MBR_DEBUG_FLOAT_BASE + 30);

        /// <summary>
        /// The CLR runs this static constructor once, after all static field initializers above
        /// have run, so every value and name array is already filled. It only appends entries to
        /// the lists. If it throws, the class becomes unusable, and every later access raises
        /// TypeInitializationException.
        /// </summary>
        static DigiLLDataModel()
        {
            // The entries are added in code order, so position 3 holds "9600bps" with value 3.
            commBaudrate.Add(new Common.DataItem() { name = "1200bps", value = SERCOMM_BAUDRATE_1200 });
            commBaudrate.Add(new Common.DataItem() { name = "2400bps", value = SERCOMM_BAUDRATE_2400 });
            commBaudrate.Add(new Common.DataItem() { name = "4800bps", value = SERCOMM_BAUDRATE_4800 });
            commBaudrate.Add(new Common.DataItem() { name = "9600bps", value = SERCOMM_BAUDRATE_9600 });
            commBaudrate.Add(new Common.DataItem() { name = "19200bps", value = SERCOMM_BAUDRATE_19200 });
            commBaudrate.Add(new Common.DataItem() { name = "38400bps", value = SERCOMM_BAUDRATE_38400 });

            // This list receives one entry, the Modbus-RTU label with code 0.
            commProtocol.Add(new Common.DataItem() { name = "Modbus-RTU", value = SERCOMM_PROTOCOL_MODRTU });

            // The language index is read once, here. Changing the setting later leaves the lists
            // already built in this run unchanged.
            int langIndex = Properties.Settings.Default.LANGUAGE_IDX;

            // Index 0 selects Chinese names. Any other index, not just 1, falls through to the
            // English branch.
            if (langIndex == 0) // Chinese
            {
                // Entries are added in code order 0, 1, 2, the same order as the English branch.
                commParity.Add(new Common.DataItem() { name = "无校验", value = SERCOMM_PARITY_NONE });
                commParity.Add(new Common.DataItem() { name = "偶校验", value = SERCOMM_PARITY_EVEN });
                commParity.Add(new Common.DataItem() { name = "奇校验", value = SERCOMM_PARITY_ODD });

                // The single entry carries code 1, so in this list position 0 holds value 1.
                // Unlike most lists, position does not equal code here.
                commDatabits.Add(new Common.DataItem() { name = "8位", value = SERCOMM_DATABITS_8 });
            
                // The stop-bit entries use codes 0 and 1, so their positions match their codes.
                commStopbits.Add(new Common.DataItem() { name = "1位", value = SERCOMM_STOPBITS_1 });
                commStopbits.Add(new Common.DataItem() { name = "2位", value = SERCOMM_STOPBITS_2 });

                // The loop bound is the value array's Length, and the name array is read with the
                // same index. The short counter is more than wide enough for the array sizes here.
                for (short i = 0; i < arrayPressureUnitValue.Length; ++i)
                {
                    userConfigPressureUnit.Add(new Common.DataItem() { name = arrayPressureUnitNameCN[i], 
                                                                       value = arrayPressureUnitValue[i]
                                                                     });
                }

                // This loop fills seven entries, codes 0 to 6, with their Chinese digit-count
                // labels.
                for (short i = 0; i < arrayPressureDecPtNumValue.Length; ++i)
                {
                    userConfigPressureDecimalPointNum.Add(new Common.DataItem() { name = arrayPressureDecPtNumNameCN[i],
                                                                                     value = arrayPressureDecPtNumValue[i]
                                                                                   });
                }

                // Celsius is added first, so code 0 is at position 0.
                userConfigTempUnit.Add(new Common.DataItem() { name = "摄氏度(℃)", value = CONST_TEMPUNIT_C });
                userConfigTempUnit.Add(new Common.DataItem() { name = "华氏度(℉)", value = CONST_TEMPUNIT_F });

                // The labels show the byte order with the letters A to D. The entries are added in
                // code order 0 to 3, the same order as the English branch.
                userConfigFloatByteOrder.Add(new Common.DataItem() { name = "IEEE754-大端模式[A,B,C,D]", value = CONST_FLOATBYTEORDER_IEEE754_BIGENDIAN });
                userConfigFloatByteOrder.Add(new Common.DataItem() { name = "IEEE754-小端模式[D,C,B,A]", value = CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIAN });
                userConfigFloatByteOrder.Add(new Common.DataItem() { name = "IEEE754-大端字节交换[B,A,D,C]", value = CONST_FLOATBYTEORDER_IEEE754_BIGENDIANWORDSWAP });
                userConfigFloatByteOrder.Add(new Common.DataItem() { name = "IEEE754-小端字节交换[C,D,A,B]", value = CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP });

                // This loop pairs each pressure-type code with its Chinese name by index.
                for (short i = 0; i < arraySensorCalibPressureTypeValue.Length; ++i)
                {
                    sensorCalibConfigPressureType.Add(new Common.DataItem() { name = arraySensorCalibPressureTypeNameCN[i], 
                                                                              value = arraySensorCalibPressureTypeValue[i]
                                                                            });
                }

                // This loop fills seven zero-cut entries, the first one being disabled.
                for (short i = 0; i < arrayZeroAutoCutRangeValue.Length; ++i)
                {
                    userConfigZeroAutoCutRange.Add(new Common.DataItem() { name = arrayZeroAutoCutRangeNameCN[i],
                                                                          value = arrayZeroAutoCutRangeValue[i]
                                                                        });
                }
            }
            else                // English
            {
                // English branch: the same lists, with the same codes in the same order, but with
                // English labels.
                commParity.Add(new Common.DataItem() { name = "NONE", value = SERCOMM_PARITY_NONE });
                commParity.Add(new Common.DataItem() { name = "EVEN", value = SERCOMM_PARITY_EVEN });
                commParity.Add(new Common.DataItem() { name = "ODD", value = SERCOMM_PARITY_ODD });

                commDatabits.Add(new Common.DataItem() { name = "8 Bit", value = SERCOMM_DATABITS_8 });
    
                commStopbits.Add(new Common.DataItem() { name = "1 Bit", value = SERCOMM_STOPBITS_1 });
                commStopbits.Add(new Common.DataItem() { name = "2 Bit", value = SERCOMM_STOPBITS_2 });

                // The loop bound is the value array, and the EN name array must match it in
                // length.
                for (short i = 0; i < arrayPressureUnitValue.Length; ++i)
                {
                    userConfigPressureUnit.Add(new Common.DataItem()
                    {
                        name = arrayPressureUnitNameEN[i],
                        value = arrayPressureUnitValue[i]
                    });
                }

                // This loop adds the English digit-count labels for codes 0 to 6.
                for (short i = 0; i < arrayPressureDecPtNumValue.Length; ++i)
                {
                    userConfigPressureDecimalPointNum.Add(new Common.DataItem()
                    {
                        name = arrayPressureDecPtNumNameEN[i],
                        value = arrayPressureDecPtNumValue[i]
                    });
                }

                // The English temperature entries show only the unit symbols.
                userConfigTempUnit.Add(new Common.DataItem() { name = "℃", value = CONST_TEMPUNIT_C });
                userConfigTempUnit.Add(new Common.DataItem() { name = "℉", value = CONST_TEMPUNIT_F });

                // Same codes and letter orders as the Chinese labels.
                userConfigFloatByteOrder.Add(new Common.DataItem() { name = "IEEE754-BigEndian[A,B,C,D]", value = CONST_FLOATBYTEORDER_IEEE754_BIGENDIAN });
                userConfigFloatByteOrder.Add(new Common.DataItem() { name = "IEEE754-LittleEndian[D,C,B,A]", value = CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIAN });
                userConfigFloatByteOrder.Add(new Common.DataItem() { name = "IEEE754-BigEndianByteSwap[B,A,D,C]", value = CONST_FLOATBYTEORDER_IEEE754_BIGENDIANWORDSWAP });
                userConfigFloatByteOrder.Add(new Common.DataItem() { name = "IEEE754-LittleEndianByteSwap[C,D,A,B]", value = CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP });

                // This loop pairs the pressure-type codes with the English names "Gauge", "Sealed
                // Gauge" and "Absolute".
                for (short i = 0; i < arraySensorCalibPressureTypeValue.Length; ++i)
                {
                    sensorCalibConfigPressureType.Add(new Common.DataItem()
                    {
                        name = arraySensorCalibPressureTypeNameEN[i],
                        value = arraySensorCalibPressureTypeValue[i]
                    });
                }

                // This loop adds the English zero-cut labels, the first one being "Disabled".
                for (short i = 0; i < arrayZeroAutoCutRangeValue.Length; ++i)
                {
                    userConfigZeroAutoCutRange.Add(new Common.DataItem()
                    {
                        name = arrayZeroAutoCutRangeNameEN[i],
                        value = arrayZeroAutoCutRangeValue[i]
                    });
                }
            }

            // This runs after the language branch, whatever the language. The single sensor-type
            // entry has code 0 and a Chinese label.
            factoryConfigSensorType.Add(new Common.DataItem() { name = "液位传感器-DigiLL",
                                                                value = CONST_SENSORTYPE_DIGIWL
                                                              });

            // Three temperature-sensor entries with codes 0, 1 and 2, added in code order, with
            // labels that don't change with language.
            factoryConfigTempSensor.Add(new Common.DataItem() { name = "热敏电阻",
                                                                value = CONST_TEMPSENSOR_NTC
                                                              });
            factoryConfigTempSensor.Add(new Common.DataItem() { name = "M1601",
                                                                value = CONST_TEMPSENSOR_M1601
                                                              });
            factoryConfigTempSensor.Add(new Common.DataItem() { name = "M1601+热敏电阻",
                                                                value = CONST_TEMPSENSOR_M1601_NTC
                                                              });

            // The polarity list is built from the one Chinese name array, so both languages get
            // the same two entries.
            for (short i = 0; i < arraySensorCalibPLVPolarValue.Length; ++i)
            {
                sensorCalibConfigPLVPolar.Add(new Common.DataItem() {
                                                                     name = arraySensorCalibPLVPolarName[i],
                                                                     value = arraySensorCalibPLVPolarValue[i]
                                                                    });
            }

            // Four gain entries, with positions equal to codes. Their names show the actual gain,
            // for example position 2 shows "64".
            for (short i = 0; i < arraySensorCalibADCGainValue.Length; ++i)
            {
                sensorCalibConfigADCGain.Add(new Common.DataItem() {
                                                                    name = arraySensorCalibADCGainName[i],
                                                                    value = arraySensorCalibADCGainValue[i]
                                                                  });
            }

            // Four speed entries, codes 0 to 3, with their frequency labels.
            for (short i = 0; i < arraySensorCalibADCSpeedValue.Length; ++i)
            {
                sensorCalibConfigADCSpeed.Add(new Common.DataItem() {
                                                                    name = arraySensorCalibADCSpeedName[i],
                                                                    value = arraySensorCalibADCSpeedValue[i]
                                                                    });
            }

            // Each entry's value is a code, while its name is the point count. For example, value
            // 2 is shown as "5".
            for (short i = 0; i < arraySensorCalibCalibPointNumValue.Length; ++i)
            {
                sensorCalibConfigCalibPointNum.Add(new Common.DataItem()
                                                    {
                                                        name = arraySensorCalibCalibPointNumName[i],
                                                        value = arraySensorCalibCalibPointNumValue[i]
                                                    });
            }

            // Eight full-range entries with codes 0 to 7, each labelled with both its metre and
            // kPa range.
            for (short i = 0; i < arraySensorCalibFullRangeValue.Length; ++i)
            {
                sensorCalibConfigFullRange.Add(new Common.DataItem()
                {
                    name = arraySensorCalibFullRangeName[i],
                    value = arraySensorCalibFullRangeValue[i]
                });

            }
        }
    }
}
