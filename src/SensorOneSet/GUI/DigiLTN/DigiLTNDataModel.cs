/*
 * Builds the fixed option lists a DigiLTN settings screen can offer, and holds the numeric codes
 * and Modbus register addresses those options go with. A static constructor fills static
 * ArrayLists with DataItem entries, each pairing a display name with the code it stands for. The
 * constructor picks Chinese or English names from the saved language index. All codes and
 * addresses are static fields, and C# runs every static field initializer before the static
 * constructor body, so the constructor can read constants declared below it. The lists are built
 * once per process, so later edits to the constants or to the language setting leave entries
 * already built unchanged.
 */
using Com.DrasaRen.SensorOneSet.Common;
using System.Collections;
using System.Collections.Generic;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiLTN
{
    /// <summary>
    /// Every member is static, so all callers share one set of lists. Adding to or removing from
    /// any ArrayList here changes it for every reader.
    /// </summary>
    public class DigiLTNDataModel
    {
        // ALL setting available VALUE STORAGE
        public static ArrayList commBaudrate;
        /// <summary>
        /// ArrayList is untyped, so readers must cast each element back to DataItem to reach its
        /// name and value.
        /// </summary>
        public static ArrayList commProtocol;
        public static ArrayList commParity;
        public static ArrayList commDatabits;
        public static ArrayList commStopbits;

        /// <summary>
        /// The numeric user lists (noise floor, watchdog threshold, minimum strikes, spike
        /// rejection) are filled by loops over the MIN..MAX constants below, so changing a range
        /// there changes the list length.
        /// </summary>
        public static ArrayList userConfigAnalogFrontEnd;
        public static ArrayList userConfigNoiseFloorLevel;
        public static ArrayList userConfigWDTThreshold;
        public static ArrayList userConfigMinNumLtnStrike;
        public static ArrayList userConfigSpikeRejection;
        public static ArrayList userConfigFloatByteOrder;
        public static ArrayList userConfigRegClearConfig;

        public static Dictionary<ushort, string> estimatedDistanceMap;

        /// <summary>
        /// The factory lists offer one sensor type, four interrupt pin signals and sixteen LCO
        /// adjustment steps.
        /// </summary>
        public static ArrayList factoryConfigSensorType;
        public static ArrayList factoryConfigIntPinSignal;
        public static ArrayList factoryConfigLCOAdjust;



        /// <summary>
        /// Runs once, on first use of the class. An exception thrown here, such as an index past
        /// the end of arrayLCOAdjustNameCN, surfaces as a TypeInitializationException, and the
        /// class stays unusable for the rest of the process.
        /// </summary>
        static DigiLTNDataModel()
        {
            /* add comm commBaudrate */
            commBaudrate = new ArrayList();
            commProtocol = new ArrayList();
            commParity = new ArrayList();
            commDatabits = new ArrayList();
            commStopbits = new ArrayList();

            /* add userconfig */
            userConfigAnalogFrontEnd = new ArrayList();
            userConfigNoiseFloorLevel = new ArrayList();
            userConfigWDTThreshold = new ArrayList();
            userConfigMinNumLtnStrike = new ArrayList();
            userConfigSpikeRejection = new ArrayList();
            userConfigFloatByteOrder = new ArrayList();
            userConfigRegClearConfig = new ArrayList();

            /* Estimated distance to stroke centre */
            estimatedDistanceMap = new Dictionary<ushort, string>();

            factoryConfigSensorType = new ArrayList();
            factoryConfigIntPinSignal = new ArrayList();
            factoryConfigLCOAdjust = new ArrayList();

            /* serial port options */
            commBaudrate.Add(new DataItem { name = "1200bps", value = SERCOMM_BAUDRATE_1200 });
            // Baud rate codes are ordinals, not bit rates: 1200bps carries 0x0000 and 9600bps
            // carries 0x0003. List position equals the code for all six entries.
            commBaudrate.Add(new DataItem { name = "2400bps", value = SERCOMM_BAUDRATE_2400 });
            commBaudrate.Add(new DataItem { name = "4800bps", value = SERCOMM_BAUDRATE_4800 });
            commBaudrate.Add(new DataItem { name = "9600bps", value = SERCOMM_BAUDRATE_9600 });
            commBaudrate.Add(new DataItem { name = "19200bps", value = SERCOMM_BAUDRATE_19200 });
            commBaudrate.Add(new DataItem { name = "38400bps", value = SERCOMM_BAUDRATE_38400 });

            // Holds a single entry, so the only choice offered is code 0x0000.
            commProtocol.Add(new DataItem { name = "Modbus-RTU", value = SERCOMM_PROTOCOL_MODRTU });

            // Read only once, because the static constructor runs once. A later change to the
            // setting takes effect only in a new process.
            int languageIdx = Properties.Settings.Default.LANGUAGE_IDX;
            // Index 0 selects Chinese labels. Any other value, including an out-of-range one,
            // falls to English.
            bool chinese = (languageIdx == 0);

            // Both branches add the same codes in the same order, NONE 0, EVEN 1, ODD 2, so only
            // the names depend on the language.
            if (chinese)
            {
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

            if (chinese)
            {
                // Only the 8-bit entry is listed, at position 0, while its code is 0x0001, so list
                // position and code differ for data bits.
                commDatabits.Add(new DataItem { name = "8位", value = SERCOMM_DATABITS_8 });
                commStopbits.Add(new DataItem { name = "1位", value = SERCOMM_STOPBITS_1 });
                commStopbits.Add(new DataItem { name = "2位", value = SERCOMM_STOPBITS_2 });

                userConfigAnalogFrontEnd.Add(new DataItem { name = "0-室外使用", value = CONST_ANALOGFRONTENDGAIN_OUTDOOR });
                userConfigAnalogFrontEnd.Add(new DataItem { name = "1-室内使用", value = CONST_ANALOGFRONTENDGAIN_INDOOR });
            }
            else
            {
                // Mirrors the Chinese branch: 8 data bits at code 0x0001, stop bits 1 and 2 at
                // codes 0 and 1, then outdoor 0 and indoor 1 for the analog front end.
                commDatabits.Add(new DataItem { name = "8 Bit", value = SERCOMM_DATABITS_8 });
                commStopbits.Add(new DataItem { name = "1 Bit", value = SERCOMM_STOPBITS_1 });
                commStopbits.Add(new DataItem { name = "2 Bit", value = SERCOMM_STOPBITS_2 });

                userConfigAnalogFrontEnd.Add(new DataItem { name = "0-Outdoor", value = CONST_ANALOGFRONTENDGAIN_OUTDOOR });
                userConfigAnalogFrontEnd.Add(new DataItem { name = "1-Indoor", value = CONST_ANALOGFRONTENDGAIN_INDOOR });
            }

            // Both bounds are inclusive. With MIN 0 and MAX 7 this adds eight entries, and each
            // value equals its name: "3" carries 3.
            for (int level = CONST_NOISELEVEL_MIN; level <= CONST_NOISELEVEL_MAX; level++)
            {
                userConfigNoiseFloorLevel.Add(new DataItem { name = level.ToString(), value = CONST_NOISELEVEL_MIN + level });
            }
            // Sixteen entries, 0 through 15, each value equal to its name.
            for (int threshold = CONST_WATCHDOGTHRESHOLD_MIN; threshold <= CONST_WATCHDOGTHRESHOLD_MAX; threshold++)
            {
                userConfigWDTThreshold.Add(new DataItem { name = threshold.ToString(), value = CONST_WATCHDOGTHRESHOLD_MIN + threshold });
            }
            // Four entries named 0 through 3. The added minimum is 0, so each value equals its
            // name.
            for (int strikes = CONST_MINNUMLTNSTRIKE_MIN; strikes <= CONST_MINNUMLTNSTRIKE_MAX; strikes++)
            {
                userConfigMinNumLtnStrike.Add(new DataItem { name = strikes.ToString(), value = CONST_SPIKEREJECTION_MIN + strikes });
            }
            // Sixteen entries, 0 through 15. Values again equal names because the minimum is 0.
            for (int spike = CONST_SPIKEREJECTION_MIN; spike <= CONST_SPIKEREJECTION_MAX; spike++)
            {
                userConfigSpikeRejection.Add(new DataItem { name = spike.ToString(), value = CONST_SPIKEREJECTION_MIN + spike });
            }

            // In the byte-order labels, A is the most significant byte of the IEEE 754 single.
            // [D,C,B,A] reverses all four bytes, [B,A,D,C] swaps the bytes inside each 16-bit
            // half, and [C,D,A,B] swaps the two halves. The codes run 0 to 3 in list order.
            if (chinese)
            {
                userConfigFloatByteOrder.Add(new DataItem { name = "IEEE754-大端模式[A,B,C,D]", value = CONST_FLOATBYTEORDER_IEEE754_BIGENDIAN });
                userConfigFloatByteOrder.Add(new DataItem { name = "IEEE754-小端模式[D,C,B,A]", value = CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIAN });
                userConfigFloatByteOrder.Add(new DataItem { name = "IEEE754-大端字节交换[B,A,D,C]", value = CONST_FLOATBYTEORDER_IEEE754_BIGENDIANWORDSWAP });
                userConfigFloatByteOrder.Add(new DataItem { name = "IEEE754-小端字节交换[C,D,A,B]", value = CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP });

                // Code 0 selects clearing the counters after they are read. Code 1 selects
                // clearing them on a command.
                userConfigRegClearConfig.Add(new DataItem { name = "0-读取后自动清零", value = CONST_REGCLEARCONFIG_AUTO });
                userConfigRegClearConfig.Add(new DataItem { name = "1-发送指令清零", value = CONST_REGCLEARCONFIG_MANUAL });
            }
            else
            {
                // English counterparts of the same four byte-order codes and two clear-mode codes,
                // in the same order.
                userConfigFloatByteOrder.Add(new DataItem { name = "IEEE754-BigEndian[A,B,C,D]", value = CONST_FLOATBYTEORDER_IEEE754_BIGENDIAN });
                userConfigFloatByteOrder.Add(new DataItem { name = "IEEE754-LittleEndian[D,C,B,A]", value = CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIAN });
                userConfigFloatByteOrder.Add(new DataItem { name = "IEEE754-BigEndianByteSwap[B,A,D,C]", value = CONST_FLOATBYTEORDER_IEEE754_BIGENDIANWORDSWAP });
                userConfigFloatByteOrder.Add(new DataItem { name = "IEEE754-LittleEndianByteSwap[C,D,A,B]", value = CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP });

                userConfigRegClearConfig.Add(new DataItem { name = "0-Reset to Zero After Read", value = CONST_REGCLEARCONFIG_AUTO });
                userConfigRegClearConfig.Add(new DataItem { name = "1-Reset to Zero By Command", value = CONST_REGCLEARCONFIG_MANUAL });
            }

            /* factory config */
            factoryConfigSensorType.Add(new DataItem { name = "DigiLTN闪电传感器", value = CONST_SENSORTYPE_DIGILTN });

            // Codes 0 to 3 in list order, so list position equals the code.
            factoryConfigIntPinSignal.Add(new DataItem { name = "NONE", value = CONST_INT_PIN_SIGNAL_NONE });
            // The label's 3.90625 kHz is 500 divided by 128.
            factoryConfigIntPinSignal.Add(new DataItem { name = "LCO(3.90625 kHz = 500/128)", value = CONST_INT_PIN_SIGNAL_LCO });
            factoryConfigIntPinSignal.Add(new DataItem { name = "SRCO", value = CONST_INT_PIN_SIGNAL_SRCO });
            factoryConfigIntPinSignal.Add(new DataItem { name = "TRCO", value = CONST_INT_PIN_SIGNAL_TRCO });

            // The loop is bounded by the value array while the name array is read at the same
            // index, so the two arrays must stay parallel. For example, i = 5 pairs code 0x0005
            // with "040 pF". These names are used whatever the language.
            for (int i = 0; i < arrayLCOAdjustValue.Length; i++)
            {
                factoryConfigLCOAdjust.Add(new DataItem { name = arrayLCOAdjustNameCN[i], value = arrayLCOAdjustValue[i] });
            }
        }


        /// <summary>
        /// The version fields are 1 &lt;&lt; 8 = 256 = 0x0100, with the high byte 1 and the low
        /// byte 0. PRODUCT_NUMBER is a const, so its value is copied into referencing code at
        /// compile time, while the static readonly fields are read at run time.
        /// </summary>
        public static readonly ushort MODULEINFO_PRODUCT_SERIES = (780);
        public const ushort MODULEINFO_PRODUCT_NUMBER = (10);
        public static readonly ushort MODULEINFO_VERSION_HARDWARE = (1 << 8);
        public static readonly ushort MODULEINFO_VERSION_SOFTWARE = (1 << 8);
        /// <summary>
        /// The serial codes are ushort, matching the 16-bit registers they are meant for. The user
        /// config constants below are plain int.
        /// </summary>
        public static readonly ushort SERCOMM_BAUDRATE_1200 = 0x0000;
        public static readonly ushort SERCOMM_BAUDRATE_2400 = 0x0001;
        public static readonly ushort SERCOMM_BAUDRATE_4800 = 0x0002;
        public static readonly ushort SERCOMM_BAUDRATE_9600 = 0x0003;
        public static readonly ushort SERCOMM_BAUDRATE_19200 = 0x0004;
        public static readonly ushort SERCOMM_BAUDRATE_38400 = 0x0005;
        public static readonly ushort SERCOMM_PROTOCOL_MODRTU = 0x0000;
        public static readonly ushort SERCOMM_PROTOCOL_MODASC = 0x0001;
        public static readonly ushort SERCOMM_PARITY_NONE = 0x0000;
        public static readonly ushort SERCOMM_PARITY_EVEN = 0x0001;
        public static readonly ushort SERCOMM_PARITY_ODD = 0x0002;
        public static readonly ushort SERCOMM_DATABITS_7 = 0x0000;
        public static readonly ushort SERCOMM_DATABITS_8 = 0x0001;
        public static readonly ushort SERCOMM_STOPBITS_1 = 0x0000;
        public static readonly ushort SERCOMM_STOPBITS_2 = 0x0001;
        /// <summary>
        /// These int fields are neither const nor readonly, so any code can reassign them. Lists
        /// already built keep the values read during construction.
        /// </summary>
        public static int CONST_ANALOGFRONTENDGAIN_OUTDOOR = 0x0000; //室外使用
        public static int CONST_ANALOGFRONTENDGAIN_INDOOR = 0x0001;  //室内使用
        /// <summary>
        /// Initializers run in textual order. Moving these lines above the OUTDOOR and INDOOR
        /// fields would make them read 0, and MAX would become 0.
        /// </summary>
        public static int CONST_ANALOGFRONTENDGAIN_MIN = CONST_ANALOGFRONTENDGAIN_OUTDOOR;
        public static int CONST_ANALOGFRONTENDGAIN_MAX = CONST_ANALOGFRONTENDGAIN_INDOOR;
        public static int CONST_ANALOGFRONTENDGAIN_DEFAULT = CONST_ANALOGFRONTENDGAIN_OUTDOOR;
        /// <summary>
        /// The MIN and MAX values are inclusive loop bounds in the constructor. Each DEFAULT lies
        /// within its range.
        /// </summary>
        public static int CONST_NOISELEVEL_MIN = 0x00;
        public static int CONST_NOISELEVEL_MAX = 0x07;
        public static int CONST_NOISELEVEL_DEFAULT = 0x02;
        public static int CONST_WATCHDOGTHRESHOLD_MIN = 0x00;
        public static int CONST_WATCHDOGTHRESHOLD_MAX = 0x0F;
        public static int CONST_WATCHDOGTHRESHOLD_DEFAULT = 0x04;
        public static int CONST_MINNUMLTNSTRIKE_MIN = 0x00;
        public static int CONST_MINNUMLTNSTRIKE_MAX = 0x03;
        public static int CONST_MINNUMLTNSTRIKE_DEFAULT = 0x00;
        public static int CONST_SPIKEREJECTION_MIN = 0x0000;
        public static int CONST_SPIKEREJECTION_MAX = 0x000F;
        public static int CONST_SPIKEREJECTION_DEFAULT = 0x0002;
        public static int CONST_FLOATBYTEORDER_IEEE754_BIGENDIAN = 0x0000;
        public static int CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIAN = 0x0001;
        public static int CONST_FLOATBYTEORDER_IEEE754_BIGENDIANWORDSWAP = 0x0002;
        public static int CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP = 0x0003;
        public static int CONST_REGCLEARCONFIG_AUTO = 0x0000; //读取后自动清零
        public static int CONST_REGCLEARCONFIG_MANUAL = 0x0001; //发送清零指令后清零
        public static int CONST_REGCLEARCONFIG_DEFAULT = CONST_REGCLEARCONFIG_AUTO;
        public static int CONST_USEROPERATION_REGCLEAR = 1;
        public static int CONST_USEROPERATION_FACTORYRESET = 1;
        /// <summary>
        /// The status values are single-bit flags that can combine: 5 = 1 | 4 means both the TRCO
        /// and the slow LCO calibration failed. Test them with a bitwise AND rather than equality,
        /// except for SENSORSTATUS_OK, which is 0.
        /// </summary>
        public static int SENSORSTATUS_OK = 0;                  // 0b0000000000000000;
        public static int SENSORSTATUS_CAL_FAILED_TRCO = 1;              // 0b0000000000000001
        public static int SENSORSTATUS_CAL_FAILED_SRCO = 2;         // 0b0000000000000010
        public static int SENSORSTATUS_CAL_FAILED_LCO_SLOW = 4;  // 0b0000000000000100
        public static int SENSORSTATUS_CAL_FAILED_LCO_FAST = 8;  // 0b0000000000001000
        public static int SENSORSTATUS_SENSOR_ERROR = 16;                // 0b0000000000010000
        public static ushort DEBUGENABLE_PASSWORD1 = (1949);
        public static ushort DEBUGENABLE_PASSWORD2 = (1953);

        public static ushort CONST_SENSORTYPE_DIGILTN = 0x0000;
        public static ushort CONST_INT_PIN_SIGNAL_NONE = 0x0000;
        public static ushort CONST_INT_PIN_SIGNAL_LCO = 0x0001;
        public static ushort CONST_INT_PIN_SIGNAL_SRCO = 0x0002;
        public static ushort CONST_INT_PIN_SIGNAL_TRCO = 0x0003;
        /// <summary>
        /// Step n stands for n × 8 pF, so codes 0x0000 through 0x000F cover 0 to 120 pF.
        /// </summary>
        public static ushort CONST_LCOADJUST_000PF = 0x0000; /* LCO unadjust */
        public static ushort CONST_LCOADJUST_008PF = 0x0001;
        public static ushort CONST_LCOADJUST_016PF = 0x0002;
        public static ushort CONST_LCOADJUST_024PF = 0x0003;
        public static ushort CONST_LCOADJUST_032PF = 0x0004;
        public static ushort CONST_LCOADJUST_040PF = 0x0005;
        public static ushort CONST_LCOADJUST_048PF = 0x0006;
        public static ushort CONST_LCOADJUST_056PF = 0x0007;
        public static ushort CONST_LCOADJUST_064PF = 0x0008;
        public static ushort CONST_LCOADJUST_072PF = 0x0009;
        public static ushort CONST_LCOADJUST_080PF = 0x000A;
        public static ushort CONST_LCOADJUST_088PF = 0x000B;
        public static ushort CONST_LCOADJUST_096PF = 0x000C;
        public static ushort CONST_LCOADJUST_104PF = 0x000D;
        public static ushort CONST_LCOADJUST_112PF = 0x000E;
        public static ushort CONST_LCOADJUST_120PF = 0x000F;
        /// <summary>
        /// Must stay below the CONST_LCOADJUST fields it reads. Placed above them, its initializer
        /// would see zeros, and every entry would be 0.
        /// </summary>
        public static ushort[] arrayLCOAdjustValue = { CONST_LCOADJUST_000PF ,CONST_LCOADJUST_008PF,CONST_LCOADJUST_016PF,CONST_LCOADJUST_024PF,CONST_LCOADJUST_032PF,CONST_LCOADJUST_040PF,CONST_LCOADJUST_048PF,
                                       CONST_LCOADJUST_056PF,CONST_LCOADJUST_064PF,CONST_LCOADJUST_072PF,CONST_LCOADJUST_080PF,CONST_LCOADJUST_088PF,CONST_LCOADJUST_096PF,CONST_LCOADJUST_104PF,
                                       CONST_LCOADJUST_112PF,CONST_LCOADJUST_120PF };
        /// <summary>
        /// Parallel to arrayLCOAdjustValue by index, and used for both languages.
        /// </summary>
        public static string[] arrayLCOAdjustNameCN = { "000 pF" ,"008 pF" ,"016 pF" ,"024 pF" ,"032 pF" ,"040 pF" ,"048 pF" ,
                                            "056 pF" ,"064 pF" ,"072 pF" ,"080 pF" ,"088 pF" ,"096 pF" ,"104 pF" ,
                                            "112 pF" ,"120 pF"} ;





        /// <summary>
        /// The measurement block covers addresses 0 through 15. NUM gives its length, 16.
        /// </summary>
        public static ushort REG_MEAS_NUM = (16);
        public static ushort REG_MEAS_STATUS = (0);
        public static ushort REG_MEAS_STRIKECOUNT_LASTREAD = (1);
        public static ushort REG_MEAS_NOISECOUNT_LASTREAD = (2);
        public static ushort REG_MEAS_DISTURBERCOUNT_LASTREAD = (3);
        public static ushort REG_MEAS_DISTANCEESTIMATE_LASTREAD = (4);
        /// <summary>
        /// The strike energy is split across two 16-bit registers, with the high part at 5 and the
        /// low part at 6.
        /// </summary>
        public static ushort REG_MEAS_STRIKEENERGY_MSB_LASTREAD = (5);
        public static ushort REG_MEAS_STRIKEENERGY_LSB_LASTREAD = (6);
        public static ushort REG_MEAS_STRIKECOUNT_10MINS = (7);
        public static ushort REG_MEAS_STRIKECOUNT_30MINS = (8);
        public static ushort REG_MEAS_STRIKECOUNT_60MINS = (9);
        public static ushort REG_MEAS_NOISECOUNT_60MINS = (10);
        public static ushort REG_MEAS_DISTURBERCOUNT_60MINS = (11);
        /// <summary>
        /// Addresses 12 to 15 fill the block out to its declared length of 16.
        /// </summary>
        public static ushort REG_MEAS_EX12 = (12);
        public static ushort REG_MEAS_EX13 = (13);
        public static ushort REG_MEAS_EX14 = (14);
        public static ushort REG_MEAS_EX15 = (15);


        /// <summary>
        /// Seven registers at 32 through 38, in the same order as the user config option lists.
        /// </summary>
        public static ushort REG_USERCONFIG_NUM = (7);
        public static ushort REG_USERCONFIG_ANALOGFRONTENDGAIN = (32);
        public static ushort REG_USERCONFIG_NOISEFLOORLEVEL = (33);
        public static ushort REG_USERCONFIG_WATCHDOGTHRESHOLD = (34);
        public static ushort REG_USERCONFIG_MINNUMLTNSTRIKE = (35);
        public static ushort REG_USERCONFIG_SPIKEREJECTION = (36);
        public static ushort REG_USERCONFIG_FLOATBYTEORDER = (37);
        public static ushort REG_USERCONFIG_REGCLEARCONFIG = (38);

        /// <summary>
        /// Two registers, 48 and 49.
        /// </summary>
        public static ushort REG_USEROPERATION_REGCLEAR_NUM = (2);
        public static ushort REG_USEROPERATION_REGCLEAR = (48);
        public static ushort REG_USEROPERATION_FACTORYRESET = (49);

        /// <summary>
        /// Eight registers at 512 through 519 (0x0200 to 0x0207). Baud rate, protocol, parity, data
        /// bits and stop bits take the SERCOMM codes above.
        /// </summary>
        public static ushort MBR_USART_NUM = (8);
        public static ushort MBR_USART_ADDRESS = (512);
        public static ushort MBR_USART_BAUDRATE = (513);
        public static ushort MBR_USART_PROTOCOL = (514);
        public static ushort MBR_USART_PARITY = (515);
        public static ushort MBR_USART_DATABITS = (516);
        public static ushort MBR_USART_STOPBITS = (517);
        public static ushort MBR_USART_RESPONSEDELAY = (518);
        public static ushort MBR_USART_ACTIVEOUTPUTINTERVAL = (519);

        /// <summary>
        /// Four registers at 528 through 531 (0x0210 to 0x0213).
        /// </summary>
        public static ushort MBR_DEVICE_NAMEVERSION_NUM = (4);
        public static ushort MBR_DEVICE_MODULENAME1 = (528);
        public static ushort MBR_DEVICE_MODULENAME2 = (529);
        public static ushort MBR_DEVICE_VERSION1 = (530);
        public static ushort MBR_DEVICE_VERSION2 = (531);

        /// <summary>
        /// Four registers at 544 through 547 (0x0220 to 0x0223).
        /// </summary>
        public static ushort MBR_USERTAG_NUM = (4);
        public static ushort MBR_USERTAG_0 = (544);
        public static ushort MBR_USERTAG_1 = (545);
        public static ushort MBR_USERTAG_2 = (546);
        public static ushort MBR_USERTAG_3 = (547);

        /// <summary>
        /// The block starts at 33024 = 0x8100 and runs 16 registers to 33039. The name suffixes
        /// 0x00 to 0x08, 0x3A and 0x3B are not consecutive, but the addresses are, so an address is
        /// not the base plus its suffix: 0x3A sits at 33033, the base plus 9.
        /// </summary>
        public static ushort MBR_INFO_INTERNALSTATUS_NUM = (16);
        public static ushort MBR_INFO_AS3935REG_0x00 = (33024);
        public static ushort MBR_INFO_AS3935REG_0x01 = (33025);
        public static ushort MBR_INFO_AS3935REG_0x02 = (33026);
        public static ushort MBR_INFO_AS3935REG_0x03 = (33027);
        public static ushort MBR_INFO_AS3935REG_0x04 = (33028);
        public static ushort MBR_INFO_AS3935REG_0x05 = (33029);
        public static ushort MBR_INFO_AS3935REG_0x06 = (33030);
        public static ushort MBR_INFO_AS3935REG_0x07 = (33031);
        public static ushort MBR_INFO_AS3935REG_0x08 = (33032);
        public static ushort MBR_INFO_AS3935REG_0x3A = (33033);
        public static ushort MBR_INFO_AS3935REG_0x3B = (33034);
        /// <summary>
        /// Base plus 11, directly after the eleven register copies.
        /// </summary>
        public static ushort MBR_INFO_AS3935COMERR_COUNT = (33035);
        public static ushort MBR_INFO_INTERNALSTATUS_RESERVED12 = (33036);
        public static ushort MBR_INFO_INTERNALSTATUS_RESERVED13 = (33037);
        public static ushort MBR_INFO_INTERNALSTATUS_RESERVED14 = (33038);
        public static ushort MBR_INFO_INTERNALSTATUS_RESERVED15 = (33039);

        /// <summary>
        /// Four registers at 61440 through 61443 (0xF000 to 0xF003).
        /// </summary>
        public static ushort MBR_D_MODINFO_NUM = (4);
        public static ushort MBR_D_MODINFO_YYYY = (61440);
        public static ushort MBR_D_MODINFO_MMDD = (61441);
        public static ushort MBR_D_MODINFO_HHMM = (61442);
        public static ushort MBR_D_MODINFO_PRODUCTID = (61443);

        /// <summary>
        /// Two registers at 61445 and 61446. 61444 belongs to no block declared here.
        /// </summary>
        public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM = (2);
        public static ushort MBR_D_DEBUGENABLE_PASSWORD1 = (61445);
        public static ushort MBR_D_DEBUGENABLE_PASSWORD2 = (61446);

        /// <summary>
        /// Eight registers at 61456 through 61463 (0xF010 to 0xF017). Sensor type, interrupt pin
        /// signal and LCO adjust take the codes from the factory option lists, and the other five
        /// are reserved.
        /// </summary>
        public static ushort MBR_FACTORYCONFIG_NUM = (8);
        public static ushort MBR_FACTORYCONFIG_SENSORTYPE = (61456);
        public static ushort MBR_FACTORYCONFIG_INTPINSIGNAL = (61457);
        public static ushort MBR_FACTORYCONFIG_LCOADJUST = (61458);
        public static ushort MBR_FACTORYCONFIG_RESERVED3 = (61459);
        public static ushort MBR_FACTORYCONFIG_RESERVED4 = (61460);
        public static ushort MBR_FACTORYCONFIG_RESERVED5 = (61461);
        public static ushort MBR_FACTORYCONFIG_RESERVED6 = (61462);
        public static ushort MBR_FACTORYCONFIG_RESERVED7 = (61463);




    }

}
