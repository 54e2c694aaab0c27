/*
 * Holds the static tables a Modbus sensor settings page works from: register start addresses with
 * block sizes, numeric codes for configuration registers, and display-name/value lists for
 * drop-down choices. The static constructor fills all eight ArrayLists once, on the first use of
 * the type, and takes Chinese or English labels from the saved LANGUAGE_IDX setting. Each list
 * entry is a DataItem pairing a label with one of the code constants declared above it, so a
 * selection can be shown by name and sent as its number. Most register groups pair a start address
 * with a _NUM count for reading or writing a contiguous block.
 */
using System.Collections;

using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiGasVNI
{
    /// <summary>
    /// All state is static; the public instance constructor creates an object with no fields of its
    /// own.
    /// </summary>
    public class DigiGasVNIDataModel
    {
        /// <summary>
        /// Each list holds DataItem entries in the order the static constructor adds them. Here
        /// list position equals stored value: 9600bps sits at index 3 with value
        /// SERCOMM_BAUDRATE_9600 = 3.
        /// </summary>
        public static ArrayList commBaudrate = new ArrayList();
        /// <summary>
        /// Only the RTU entry is added, so SERCOMM_PROTOCOL_MODASC is never offered as a choice.
        /// </summary>
        public static ArrayList commProtocol = new ArrayList();
        public static ArrayList commParity = new ArrayList();
        /// <summary>
        /// Its single entry sits at index 0 but carries value SERCOMM_DATABITS_8 = 1, so a selected
        /// index cannot be used as the value here; read the DataItem's value instead.
        /// </summary>
        public static ArrayList commDatabits = new ArrayList();
        public static ArrayList commStopbits = new ArrayList();

        public static ArrayList userConfigTempUnit = new ArrayList();
        public static ArrayList userConfigFloatByteOrder = new ArrayList();

        /// <summary>
        /// Filled with a single entry whose value is CONST_SENSORTYPE_DIGIGAS_VOC_NOX = 0, with the
        /// same label in every language.
        /// </summary>
        public static ArrayList factoryConfigSensorType = new ArrayList();

        ///////////////////////////////////////////////////////////////////////

        public static readonly ushort MODULEINFO_PRODUCT_SERIES				= 777;
        /// <summary>
        /// Unlike its neighbours this is a const, so its value is built into any code that reads it
        /// at compile time, and reading it does not trigger the static constructor.
        /// </summary>
        public const ushort MODULEINFO_PRODUCT_NUMBER				        = 10;
        public static readonly ushort MODULEINFO_VERSION_HARDWARE           = 0x0100;
        public static readonly ushort MODULEINFO_VERSION_SOFTWARE           = 0x0100;

        /// <summary>
        /// These are codes, not bit rates: 0 through 5 in rising rate order, matching the order the
        /// entries are added to commBaudrate.
        /// </summary>
        public static readonly ushort SERCOMM_BAUDRATE_1200                 = 0;
        public static readonly ushort SERCOMM_BAUDRATE_2400                 = 1;
        public static readonly ushort SERCOMM_BAUDRATE_4800                 = 2;
        public static readonly ushort SERCOMM_BAUDRATE_9600                 = 3;
        public static readonly ushort SERCOMM_BAUDRATE_19200                = 4;
        public static readonly ushort SERCOMM_BAUDRATE_38400                = 5;

        public static readonly ushort SERCOMM_PROTOCOL_MODRTU               = 0;
        public static readonly ushort SERCOMM_PROTOCOL_MODASC               = 1;

        public static readonly ushort SERCOMM_PARITY_NONE                   = 0;
        public static readonly ushort SERCOMM_PARITY_EVEN                   = 1;
        public static readonly ushort SERCOMM_PARITY_ODD                    = 2;

        public static readonly ushort SERCOMM_DATABITS_7                    = 0;
        public static readonly ushort SERCOMM_DATABITS_8                    = 1;

        public static readonly ushort SERCOMM_STOPBITS_1                    = 0;
        public static readonly ushort SERCOMM_STOPBITS_2                    = 1;

        /// <summary>
        /// Being static and not readonly, these fields can be reassigned at run time; the DataItems
        /// built in the static constructor keep whatever number was current when they were created.
        /// </summary>
        public static int CONST_SENSORTYPE_DIGIGAS_VOC_NOX                  = 0;

        public static int CONST_TEMPUNIT_C                                  = 0;
        public static int CONST_TEMPUNIT_F                                  = 1;

        /// <summary>
        /// Offsets accepted from -1000 to 1000 inclusive, 2001 values with the default 0 in the
        /// middle; the same bounds apply to the humidity offset below.
        /// </summary>
        public static int CONST_TEMPOFFSET_MIN                              = -1000;
        public static int CONST_TEMPOFFSET_DEFAULT                          = 0;
        public static int CONST_TEMPOFFSET_MAX                              = 1000;

        public static int CONST_HUMIOFFSET_MIN                              = -1000;
        public static int CONST_HUMIOFFSET_DEFAULT                          = 0;
        public static int CONST_HUMIOFFSET_MAX                              = 1000;

        /// <summary>
        /// The letter groups in the matching labels give the order of the four bytes of an IEEE 754
        /// single-precision float; codes 0 to 3 match the list positions in
        /// userConfigFloatByteOrder.
        /// </summary>
        public static int CONST_FLOATBYTEORDER_IEEE754_BIGENDIAN            = 0;
        public static int CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIAN         = 1;
        public static int CONST_FLOATBYTEORDER_IEEE754_BIGENDIANWORDSWAP    = 2;
        public static int CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP = 3;

        /// <summary>
        /// Named to match the two registers MBR_D_DEBUGENABLE_PASSWORD1 and
        /// MBR_D_DEBUGENABLE_PASSWORD2 at 0xF005 and 0xF006.
        /// </summary>
        public static ushort DEBUGENABLE_PASSWORD1                          = 1949;
        public static ushort DEBUGENABLE_PASSWORD2                          = 1953;

        /// <summary>
        /// FAIL, TESTING and SENSORERROR each use one distinct high bit (0x8000, 0x4000, 0x2000),
        /// so a status can be tested with a bitwise AND; OK is zero, so it can only be detected by
        /// an equality check, not a bit test.
        /// </summary>
        public static ushort ASYNCOP_SELFTEST_RESULT_OK                     = 0x0000;
        public static ushort ASYNCOP_SELFTEST_RESULT_FAIL                   = 0x8000;
        public static ushort ASYNCOP_SELFTEST_RESULT_TESTING                = 0x4000;
        public static ushort ASYNCOP_SELFTEST_RESULT_SENSORERROR            = 0x2000;

        ///////////////////////////////////////////////////////////////////////
        // 输入寄存器
        public static ushort REG_MEAS_NUM                                   = 0x10;
        /// <summary>
        /// Offsets 0 to 15 form one block of REG_MEAS_NUM = 0x10 registers, so one read starting at
        /// REG_MEAS_TVOC with that count covers every value from TVOC to EX15.
        /// </summary>
        public static ushort REG_MEAS_TVOC                                  = 0;
        public static ushort REG_MEAS_ECO2                                  = 1;
        public static ushort REG_MEAS_AQIU                                  = 2;
        public static ushort REG_MEAS_AQIS                                  = 3;
        public static ushort REG_MEAS_TEMP                                  = 4;
        public static ushort REG_MEAS_HUMI                                  = 5;
        public static ushort REG_MEAS_DEW                                   = 6;
        public static ushort REG_MEAS_BARO                                  = 7;
        public static ushort REG_MEAS_EX08                                  = 8;
        public static ushort REG_MEAS_EX09                                  = 9;
        public static ushort REG_MEAS_EX10                                  = 10;
        public static ushort REG_MEAS_EX11                                  = 11;
        public static ushort REG_MEAS_EX12                                  = 12;
        public static ushort REG_MEAS_EX13                                  = 13;
        public static ushort REG_MEAS_EX14                                  = 14;
        public static ushort REG_MEAS_EX15                                  = 15;

        /// <summary>
        /// The uncalibrated block follows straight after, at 16 to 31 with the same count, so each
        /// entry sits 16 above its calibrated counterpart: TVOC 0 becomes 16, TEMP 4 becomes 20.
        /// </summary>
        public static ushort REG_MEAS_NUM_NOCALIB                           = 0x10;
        public static ushort REG_MEAS_TVOC_NOCALIB                          = 16;
        public static ushort REG_MEAS_ECO2_NOCALIB                          = 17;
        public static ushort REG_MEAS_AQIU_NOCALIB                          = 18;
        public static ushort REG_MEAS_AQIS_NOCALIB                          = 19;
        public static ushort REG_MEAS_TEMP_NOCALIB                          = 20;
        public static ushort REG_MEAS_HUMI_NOCALIB                          = 21;
        public static ushort REG_MEAS_DEW_NOCALIB                           = 22;
        public static ushort REG_MEAS_BARO_NOCALIB                          = 23;
        public static ushort REG_MEAS_EX18_NOCALIB                          = 24;
        public static ushort REG_MEAS_EX19_NOCALIB                          = 25;
        public static ushort REG_MEAS_EX10_NOCALIB                          = 26;
        public static ushort REG_MEAS_EX11_NOCALIB                          = 27;
        public static ushort REG_MEAS_EX12_NOCALIB                          = 28;
        public static ushort REG_MEAS_EX13_NOCALIB                          = 29;
        public static ushort REG_MEAS_EX14_NOCALIB                          = 30;
        public static ushort REG_MEAS_EX15_NOCALIB                          = 31;

        // 保持寄存器
        public static ushort REG_USERCONFIG_NUM                             = 4;
        /// <summary>
        /// The four user settings occupy 32 to 35 in a row, so REG_USERCONFIG_TEMPUNIT with
        /// REG_USERCONFIG_NUM = 4 spans the whole group; their accepted values are the
        /// CONST_TEMPUNIT_*, offset range and CONST_FLOATBYTEORDER_* constants above.
        /// </summary>
        public static ushort REG_USERCONFIG_TEMPUNIT                        = 32;
        public static ushort REG_USERCONFIG_TEMPOFFSET                      = 33;
        public static ushort REG_USERCONFIG_HUMIOFFSET                      = 34;
        public static ushort REG_USERCONFIG_FLOATBYTEORDER                  = 35;

        public static ushort REG_ASYNCOP_NUM                                = 0x1;
        public static ushort REG_ASYNCOP_SELFTEST_NUM                       = 0x01;
        /// <summary>
        /// The self-test register at 48 is a block of one; its reply is read against the
        /// ASYNCOP_SELFTEST_RESULT_* bits.
        /// </summary>
        public static ushort REG_ASYNCOP_SELFTEST                           = 48;

        /// <summary>
        /// Eight consecutive addresses, 0x0200 through 0x0207, so a block access starting at
        /// MBR_USART_ADDRESS with MBR_USART_NUM covers the whole serial setup.
        /// </summary>
        public static ushort MBR_USART_NUM                                  = 8;
        public static ushort MBR_USART_ADDRESS                              = 0x0200;
        public static ushort MBR_USART_BAUDRATE                             = 0x0201;
        public static ushort MBR_USART_PROTOCOL                             = 0x0202;
        public static ushort MBR_USART_PARITY                               = 0x0203;
        public static ushort MBR_USART_DATABITS                             = 0x0204;
        public static ushort MBR_USART_STOPBITS                             = 0x0205;
        public static ushort MBR_USART_RESPONSEDELAY                        = 0x0206;
        public static ushort MBR_USART_ACTIVEOUTPUTINTERVAL                 = 0x0207;

        public static ushort MBR_DEVICE_NAMEVERSION_NUM                     = 4;
        /// <summary>
        /// The name and version block starts 0x10 above the serial block and takes four registers,
        /// 0x0210 to 0x0213.
        /// </summary>
        public static ushort MBR_DEVICE_MODULENAME1                         = 0x0210;
        public static ushort MBR_DEVICE_MODULENAME2                         = 0x0211;
        public static ushort MBR_DEVICE_VERSION1                            = 0x0212;
        public static ushort MBR_DEVICE_VERSION2                            = 0x0213;

        public static ushort MBR_USERTAG_NUM                                = 4;
        /// <summary>
        /// Four user tag registers, 0x0220 to 0x0223, again one block of MBR_USERTAG_NUM.
        /// </summary>
        public static ushort MBR_USERTAG_0                                  = 0x0220;
        public static ushort MBR_USERTAG_1                                  = 0x0221;
        public static ushort MBR_USERTAG_2                                  = 0x0222;
        public static ushort MBR_USERTAG_3                                  = 0x0223;

        // 直接操作寄存器
        public static ushort MBR_D_MODINFO_NUM                              = 4;
        /// <summary>
        /// The module information block covers 0xF000 to 0xF003; 0xF004 has no constant here, and
        /// the password pair starts at 0xF005.
        /// </summary>
        public static ushort MBR_D_MODINFO_YYYY                             = 0xF000;
        public static ushort MBR_D_MODINFO_MMDD                             = 0xF001;
        public static ushort MBR_D_MODINFO_HHMM                             = 0xF002;
        public static ushort MBR_D_MODINFO_PRODUCTID                        = 0xF003;

        public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM                 = 2;
        public static ushort MBR_D_DEBUGENABLE_PASSWORD1                    = 0xF005;
        public static ushort MBR_D_DEBUGENABLE_PASSWORD2                    = 0xF006;

        public static ushort MBR_FACTORYCONFIG_NUM                          = 1;
        /// <summary>
        /// One register whose choices come from factoryConfigSensorType.
        /// </summary>
        public static ushort MBR_FACTORYCONFIG_SENSORTYPE                   = 0xF010;

        ///////////////////////////////////////////////////////////////////////
        public DigiGasVNIDataModel()
        {
        }

        /// <summary>
        /// Runs once per application domain, before the first instance is made or the first static
        /// member other than the const is read. Field initializers run before this body, so the
        /// lists already exist and the readonly codes are set when entries are added. The order of
        /// the Add calls is the display order of each list.
        /// </summary>
        static DigiGasVNIDataModel()
        {
            DataItem di = new DataItem();
            di.name = "1200bps";
            di.value = SERCOMM_BAUDRATE_1200;
            commBaudrate.Add(di);

            di = new DataItem();
            di.name = "2400bps";
            di.value = SERCOMM_BAUDRATE_2400;
            commBaudrate.Add(di);

            di = new DataItem();
            di.name = "4800bps";
            di.value = SERCOMM_BAUDRATE_4800;
            commBaudrate.Add(di);

            di = new DataItem();
            di.name = "9600bps";
            di.value = SERCOMM_BAUDRATE_9600;
            commBaudrate.Add(di);

            di = new DataItem();
            di.name = "19200bps";
            di.value = SERCOMM_BAUDRATE_19200;
            commBaudrate.Add(di);

            di = new DataItem();
            di.name = "38400bps";
            di.value = SERCOMM_BAUDRATE_38400;
            commBaudrate.Add(di);

            di = new DataItem();
            di.name = "Modbus-RTU";
            di.value = SERCOMM_PROTOCOL_MODRTU;
            commProtocol.Add(di);

            // Read once here: 0 selects the Chinese labels and any other value selects English. A
            // later change to the setting does not relabel these lists in a running process,
            // because this constructor does not run again.
            int localeIndex = Properties.Settings.Default.LANGUAGE_IDX;
            if (localeIndex == 0)
            {
                // Both branches add the same values in the same order, none, even, odd, and only
                // the labels differ, so stored selections stay valid across languages.
                di = new DataItem();
                di.name = "无校验";
                di.value = SERCOMM_PARITY_NONE;
                commParity.Add(di);

                di = new DataItem();
                di.name = "偶校验";
                di.value = SERCOMM_PARITY_EVEN;
                commParity.Add(di);

                di = new DataItem();
                di.name = "奇校验";
                di.value = SERCOMM_PARITY_ODD;
                commParity.Add(di);
            }
            else
            {
                di = new DataItem();
                di.name = "NONE";
                di.value = SERCOMM_PARITY_NONE;
                commParity.Add(di);

                di = new DataItem();
                di.name = "EVEN";
                di.value = SERCOMM_PARITY_EVEN;
                commParity.Add(di);

                di = new DataItem();
                di.name = "ODD";
                di.value = SERCOMM_PARITY_ODD;
                commParity.Add(di);
            }

            // Both branches offer only the 8-bit entry.
            if (localeIndex == 0)
            {
                di = new DataItem();
                di.name = "8位";
                di.value = SERCOMM_DATABITS_8;
                commDatabits.Add(di);
            }
            else
            {
                di = new DataItem();
                di.name = "8 Bit";
                di.value = SERCOMM_DATABITS_8;
                commDatabits.Add(di);
            }

            // Stop bits get two entries in both languages, at index 0 with value 0 and at index 1
            // with value 1.
            if (localeIndex == 0)
            {
                di = new DataItem();
                di.name = "1位";
                di.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(di);

                di = new DataItem();
                di.name = "2位";
                di.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(di);
            }
            else
            {
                di = new DataItem();
                di.name = "1 Bit";
                di.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(di);

                di = new DataItem();
                di.name = "2 Bit";
                di.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(di);
            }

            // Celsius is always added first, so index 0 maps to CONST_TEMPUNIT_C in either
            // language.
            if (localeIndex == 0)
            {
                di = new DataItem();
                di.name = "摄氏度(℃)";
                di.value = CONST_TEMPUNIT_C;
                userConfigTempUnit.Add(di);

                di = new DataItem();
                di.name = "华氏度(℉)";
                di.value = CONST_TEMPUNIT_F;
                userConfigTempUnit.Add(di);
            }
            else
            {
                di = new DataItem();
                di.name = "℃";
                di.value = CONST_TEMPUNIT_C;
                userConfigTempUnit.Add(di);

                di = new DataItem();
                di.name = "℉";
                di.value = CONST_TEMPUNIT_F;
                userConfigTempUnit.Add(di);
            }

            // Four entries in code order 0 to 3 in both branches; the bracketed letter order is
            // the same in the Chinese and English labels.
            if (localeIndex == 0)
            {
                di = new DataItem();
                di.name = "IEEE754-大端模式[A,B,C,D]";
                di.value = CONST_FLOATBYTEORDER_IEEE754_BIGENDIAN;
                userConfigFloatByteOrder.Add(di);

                di = new DataItem();
                di.name = "IEEE754-小端模式[D,C,B,A]";
                di.value = CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIAN;
                userConfigFloatByteOrder.Add(di);

                di = new DataItem();
                di.name = "IEEE754-大端字节交换[B,A,D,C]";
                di.value = CONST_FLOATBYTEORDER_IEEE754_BIGENDIANWORDSWAP;
                userConfigFloatByteOrder.Add(di);

                di = new DataItem();
                di.name = "IEEE754-小端字节交换[C,D,A,B]";
                di.value = CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP;
                userConfigFloatByteOrder.Add(di);
            }
            else
            {
                di = new DataItem();
                di.name = "IEEE754-BigEndian[A,B,C,D]";
                di.value = CONST_FLOATBYTEORDER_IEEE754_BIGENDIAN;
                userConfigFloatByteOrder.Add(di);

                di = new DataItem();
                di.name = "IEEE754-LittleEndian[D,C,B,A]";
                di.value = CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIAN;
                userConfigFloatByteOrder.Add(di);

                di = new DataItem();
                di.name = "IEEE754-BigEndianByteSwap[B,A,D,C]";
                di.value = CONST_FLOATBYTEORDER_IEEE754_BIGENDIANWORDSWAP;
                userConfigFloatByteOrder.Add(di);

                di = new DataItem();
                di.name = "IEEE754-LittleEndianByteSwap[C,D,A,B]";
                di.value = CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP;
                userConfigFloatByteOrder.Add(di);
            }

            // Added outside any language check, so this label is the same whatever LANGUAGE_IDX
            // holds.
            di = new DataItem();
            di.name = "VOC + NOx";
            di.value = CONST_SENSORTYPE_DIGIGAS_VOC_NOX;
            factoryConfigSensorType.Add(di);

        }
    }
}
