/*
 * Holds the fixed option lists and numeric codes for configuring one sensor device: register
 * addresses grouped with their counts, and small code sets for serial settings, sensor type,
 * output type, temperature range, temperature unit and parameter type. The static constructor runs
 * once, before the class is first used, and fills the public ArrayLists with DataItem entries.
 * Each entry pairs a display name with one of those codes. The saved language index, read at that
 * moment, switches the parity, data-bit and stop-bit names between Chinese and English; every
 * other name is fixed. The lists are shared static state, so all callers see the same instances
 * unless a field is reassigned.
 */
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;
using System.Collections;
namespace Com.DrasaRen.SensorOneSet.GUI.DigiTH
{
    public class DigiTHDataModel
    {
        /// <summary>
        /// These lists are public and mutable, so adding to or clearing one changes it for every
        /// user of the class.
        /// </summary>
        public static ArrayList commBaudrate = new ArrayList();                                //波特率
        public static ArrayList commProtocol = new ArrayList();                                //协议
        public static ArrayList commParity = new ArrayList();                                  //校验
        public static ArrayList commDatabits = new ArrayList();                                //数据位
        public static ArrayList commStopbits = new ArrayList();                                //停止位

        public static ArrayList sensorType = new ArrayList();                                  //传感器类型
        public static ArrayList outputType = new ArrayList();                                  //输出口类型
        public static ArrayList msUpperRange = new ArrayList();                                //MS上限
        public static ArrayList luxAmp = new ArrayList();                                      //照度放大
        public static ArrayList tempUnit = new ArrayList();                                    //温度单位
        public static ArrayList aqParamType0 = new ArrayList();
        public static ArrayList aqParamType1 = new ArrayList();

        public static readonly ushort MODULEINFO_PRODUCT_SERIES = 771;
        /// <summary>
        /// This is a const, so its value is compiled into any code that reads it, while the static
        /// readonly fields around it are read at run time.
        /// </summary>
        public const ushort MODULEINFO_PRODUCT_NUMBER = 10;
        public static readonly ushort MODULEINFO_VERSION_HARDWARE = 1;
        public static readonly ushort MODULEINFO_VERSION_SOFTWARE = 0;

        /// <summary>
        /// Serial codes are zero-based positions, not the rates or bit counts themselves; for
        /// example 9600 bps is code 3 and 8 data bits is code 1.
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

        public static readonly ushort SERCOMM_PARITY_NONE = 0;
        public static readonly ushort SERCOMM_PARITY_EVEN = 1;
        public static readonly ushort SERCOMM_PARITY_ODD = 2;

        public static readonly ushort SERCOMM_DATABITS_7 = 0;
        public static readonly ushort SERCOMM_DATABITS_8 = 1;

        public static readonly ushort SERCOMM_STOPBITS_1 = 0;
        public static readonly ushort SERCOMM_STOPBITS_2 = 1;

        /// <summary>
        /// These fields are plain statics, not readonly, so they can be reassigned; the constructor
        /// copies each value into a DataItem when it runs, so a later change does not reach entries
        /// already added.
        /// </summary>
        public static int CONST_OUTPUTTYPE_U = 0;
        public static int CONST_OUTPUTTYPE_U_RS485 = 1;
        public static int CONST_OUTPUTTYPE_I = 2;
        public static int CONST_OUTPUTTYPE_I_RS485 = 3;
        public static int CONST_OUTPUTTYPE_RS485 = 4;

        public static int CONST_SENSORTYPE_MS5540 = 0;
        public static int CONST_SENSORTYPE_MS5541 = 1;

        public static int CONST_TEMPRANGE_0_50 = 0;
        public static int CONST_TEMPRANGE_NEG20_80 = 1;
        public static int CONST_TEMPRANGE_NEG40_80 = 2;
        public static int CONST_TEMPRANGE_NEG40_120 = 3;

        /// <summary>
        /// The pair's count, 2, is MBR_D_DEBUGENABLE_PASSWORD_NUM below, matching the two addresses
        /// 61445 and 61446.
        /// </summary>
        public static ushort DEBUGENABLE_PASSWORD1 = 1949;
        public static ushort DEBUGENABLE_PASSWORD2 = 1953;

        public static ushort CONST_DACMODE_NORMAL = 0;
        public static ushort CONST_DACMODE_MIN = 1;
        public static ushort CONST_DACMODE_MAX = 2;

        public static ushort CONST_SENSORUSERCFG_TEMPUNIT_C = 0;
        public static ushort CONST_SENSORUSERCFG_TEMPUNIT_F = 1;

        public static ushort CONST_AQPARAMTYPE_TEMP = 0;
        public static ushort CONST_AQPARAMTYPE_HUMI = 1;
        public static ushort CONST_AQPARAMTYPE_DEW = 2;
        public static ushort CONST_AQPARAMTYPE_BARO = 3;

        /// <summary>
        /// Each _NUM field gives how many consecutive addresses its group spans; here 4 covers 0
        /// through 3.
        /// </summary>
        public static ushort REG_MEAS_NUM = 4;
        public static ushort REG_MEAS_TEMP = 0;
        public static ushort REG_MEAS_HUMI = 1;
        public static ushort REG_MEAS_DEW = 2;
        public static ushort REG_MEAS_BP = 3;

        /// <summary>
        /// Copying REG_MEAS_NUM works only because static initializers run in textual order:
        /// REG_MEAS_NUM is already 4 here, but above its declaration it would still read as 0. The
        /// group spans 256 to 259, in the same order as the measurement offsets.
        /// </summary>
        public static ushort REG_ENGCALIB_NUM = REG_MEAS_NUM;
        public static ushort REG_ENGCALIB_TEMP = 256;
        public static ushort REG_ENGCALIB_HUMI = 257;
        public static ushort REG_ENGCALIB_DEW = 258;
        public static ushort REG_ENGCALIB_BP = 259;

        public static ushort REG_SENSORUSERCFG_NUM = 1;
        public static ushort REG_SENSORUSERCFG_TEMPUNIT = 272;

        /// <summary>
        /// The count of 8 spans 512 through 519, so a block of that length starting at
        /// MBR_USART_ADDRESS covers every field in the group.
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
        /// Name and version take two consecutive registers each, 528 through 531.
        /// </summary>
        public static ushort MBR_DEVICE_NAMEVERSION_NUM = 4;
        public static ushort MBR_DEVICE_MODULENAME1 = 528;
        public static ushort MBR_DEVICE_MODULENAME2 = 529;
        public static ushort MBR_DEVICE_VERSION1 = 530;
        public static ushort MBR_DEVICE_VERSION2 = 531;

        public static ushort MBR_ADDTCFG_NUM = 1;
        public static ushort MBR_USART_SWITCHADDRESS = 61184;

        /// <summary>
        /// Four consecutive registers, 61440 through 61443.
        /// </summary>
        public static ushort MBR_D_MODINFO_NUM = 4;
        public static ushort MBR_D_MODINFO_YYYY = 61440;
        public static ushort MBR_D_MODINFO_MMDD = 61441;
        public static ushort MBR_D_MODINFO_HHMM = 61442;
        public static ushort MBR_D_MODINFO_PRODUCTID = 61443;

        public static ushort MBR_D_MEASUREMODE = 61456;
        public static ushort MBR_D_RESTART = 61457;
        public static ushort MBR_D_SYSTEMOFFSET = 61458;

        public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM = 2;
        public static ushort MBR_D_DEBUGENABLE_PASSWORD1 = 61445;
        public static ushort MBR_D_DEBUGENABLE_PASSWORD2 = 61446;

        public static ushort MBR_SENSORDEF_NUM = 3;
        public static ushort MBR_SENSORDEF_SENSORTYPE = 61456;
        public static ushort MBR_SENSORDEF_OUTPUTTYPE = 61457;
        public static ushort MBR_SENSORDEF_TEMPRANGE = 61458;

        public static ushort MBR_DACMODE_NUM = 1;
        public static ushort MBR_DACMODE = 61487;

        /// <summary>
        /// Eight consecutive registers, 61488 through 61495, follow directly after MBR_DACMODE at
        /// 61487.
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

        public static ushort MBR_AQPARAMTYPE_NUM = 2;
        public static ushort MBR_AQPARAMTYPE0 = 61504;
        public static ushort MBR_AQPARAMTYPE1 = 61505;

        /// <summary>
        /// Field initializers have already run when this body starts, so every code it reads is
        /// set. The order of Add calls is the display order. In every list except commDatabits, an
        /// entry's index equals its code.
        /// </summary>
        static DigiTHDataModel()
        {
            //波特率
            commBaudrate.Add(new DataItem { name = "1200bps", value = SERCOMM_BAUDRATE_1200 });
            // With the 1200 entry above, the list holds six rates with codes 0 to 5 in order, so
            // index i carries code i.
            commBaudrate.Add(new DataItem { name = "2400bps", value = SERCOMM_BAUDRATE_2400 });
            commBaudrate.Add(new DataItem { name = "4800bps", value = SERCOMM_BAUDRATE_4800 });
            commBaudrate.Add(new DataItem { name = "9600bps", value = SERCOMM_BAUDRATE_9600 });
            commBaudrate.Add(new DataItem { name = "19200bps", value = SERCOMM_BAUDRATE_19200 });
            commBaudrate.Add(new DataItem { name = "38400bps", value = SERCOMM_BAUDRATE_38400 });

            //协议
            commProtocol.Add(new DataItem { name = "Modbus-RTU", value = SERCOMM_PROTOCOL_MODRTU });

            // The index is read once, and the constructor runs once per process, so changing the
            // setting later does not relabel these lists until restart. A value of 0 picks the
            // Chinese names; any other value, such as 1 or -1, picks English.
            int languageIdx = Settings.Default.LANGUAGE_IDX;

            //校验
            if (languageIdx == 0)
            {
                // Both branches add the same codes in the same positions, 0, 1 and 2, so only the
                // names depend on the language.
                commParity.Add(new DataItem { name = "无校验", value = SERCOMM_PARITY_NONE });
                commParity.Add(new DataItem { name = "偶校验", value = SERCOMM_PARITY_EVEN });
                commParity.Add(new DataItem { name = "奇校验", value = SERCOMM_PARITY_ODD });
            }
            else
            {
                commParity.Add(new DataItem { name = "NONE", value = SERCOMM_PARITY_NONE });
                commParity.Add(new DataItem { name = "EVEN", value = SERCOMM_PARITY_EVEN });
                commParity.Add(new DataItem { name = "ODD", value = SERCOMM_PARITY_ODD });
            }

            //数据位、停止位
            if (languageIdx == 0)
            {
                // Index and code differ here: the only entry sits at index 0 but carries code 1.
                // Mapping a code to an entry must therefore search by value, and a code of 0
                // matches no entry.
                commDatabits.Add(new DataItem { name = "8位", value = SERCOMM_DATABITS_8 });
                commStopbits.Add(new DataItem { name = "1位", value = SERCOMM_STOPBITS_1 });
                commStopbits.Add(new DataItem { name = "2位", value = SERCOMM_STOPBITS_2 });
            }
            else
            {
                // This branch mirrors the codes of the Chinese branch, so switching language keeps
                // the stored values the same.
                commDatabits.Add(new DataItem { name = "8 Bit", value = SERCOMM_DATABITS_8 });
                commStopbits.Add(new DataItem { name = "1 Bit", value = SERCOMM_STOPBITS_1 });
                commStopbits.Add(new DataItem { name = "2 Bit", value = SERCOMM_STOPBITS_2 });
            }

            //传感器类型
            sensorType.Add(new DataItem { name = "MS5540(10-1100mbar)", value = CONST_SENSORTYPE_MS5540 });
            // Two entries, codes 0 and 1 at matching positions.
            sensorType.Add(new DataItem { name = "MS5541(10-14000mbar)", value = CONST_SENSORTYPE_MS5541 });

            //输出口类型
            outputType.Add(new DataItem { name = "电压", value = CONST_OUTPUTTYPE_U });
            // The output-type names are Chinese whatever the language index is; codes 0 to 4
            // follow list position.
            outputType.Add(new DataItem { name = "电压+RS485", value = CONST_OUTPUTTYPE_U_RS485 });
            outputType.Add(new DataItem { name = "电流", value = CONST_OUTPUTTYPE_I });
            outputType.Add(new DataItem { name = "电流+RS485", value = CONST_OUTPUTTYPE_I_RS485 });
            outputType.Add(new DataItem { name = "RS485", value = CONST_OUTPUTTYPE_RS485 });

            //温度范围
            msUpperRange.Add(new DataItem { name = "0~50℃", value = CONST_TEMPRANGE_0_50 });
            // msUpperRange receives the four temperature-range entries, codes 0 to 3 in order.
            msUpperRange.Add(new DataItem { name = "-20~80℃", value = CONST_TEMPRANGE_NEG20_80 });
            msUpperRange.Add(new DataItem { name = "-40~80℃", value = CONST_TEMPRANGE_NEG40_80 });
            msUpperRange.Add(new DataItem { name = "-40~120℃", value = CONST_TEMPRANGE_NEG40_120 });

            //温度单位
            tempUnit.Add(new DataItem { name = "℃", value = CONST_SENSORUSERCFG_TEMPUNIT_C });
            // The unit symbols are the same in both languages, so this list is outside the
            // language switch.
            tempUnit.Add(new DataItem { name = "℉", value = CONST_SENSORUSERCFG_TEMPUNIT_F });

            // aqParamType0 and aqParamType1 are separate ArrayList instances filled with the same
            // four entries in the same order. Adding or removing an entry in one leaves the other
            // unchanged, and codes 0 to 3 follow list position in both.
            aqParamType0.Add(new DataItem { name = "温度", value = CONST_AQPARAMTYPE_TEMP });
            aqParamType0.Add(new DataItem { name = "湿度", value = CONST_AQPARAMTYPE_HUMI });
            aqParamType0.Add(new DataItem { name = "露点", value = CONST_AQPARAMTYPE_DEW });
            aqParamType0.Add(new DataItem { name = "气压", value = CONST_AQPARAMTYPE_BARO });

            aqParamType1.Add(new DataItem { name = "温度", value = CONST_AQPARAMTYPE_TEMP });
            aqParamType1.Add(new DataItem { name = "湿度", value = CONST_AQPARAMTYPE_HUMI });
            aqParamType1.Add(new DataItem { name = "露点", value = CONST_AQPARAMTYPE_DEW });
            aqParamType1.Add(new DataItem { name = "气压", value = CONST_AQPARAMTYPE_BARO });
        }
    }
}
