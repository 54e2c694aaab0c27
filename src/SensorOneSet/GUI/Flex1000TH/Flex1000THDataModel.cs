/*
 * Holds the fixed numbers used to talk to one kind of device over Modbus: option codes, register
 * addresses and the counts of registers in each block. All members are static, so nothing depends
 * on an instance. The static constructor fills the ArrayLists with DataItem entries, each pairing
 * a display label with an option code. It runs once, before any member is first used. Labels for
 * parity, data bits and stop bits depend on the language setting read at that moment. Changing the
 * setting later does not rebuild the lists.
 */
using System.Collections;

using Modbus.Device;

using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.GUI.Flex1000TH
{
    /// <summary>
    /// Has no instance members. Callers reach every value through the type name.
    /// </summary>
    public class Flex1000THDataModel
    {
#region Communication Settings

        /// <summary>
        /// Each list holds DataItem entries added by the static constructor in ascending code
        /// order. For baud rate, protocol, parity and stop bits, a list index therefore equals the
        /// option code, so index 3 of commBaudrate carries code 3 (9600bps).
        /// </summary>
        public static ArrayList commBaudrate = new ArrayList();
        public static ArrayList commProtocol = new ArrayList();
        public static ArrayList commParity = new ArrayList();
        public static ArrayList commDatabits = new ArrayList();
        public static ArrayList commStopbits = new ArrayList();

#endregion Communication Settings

#region Sensor Settings

        /// <summary>
        /// Module identity numbers are static readonly, so they are fixed once the type is
        /// initialised.
        /// </summary>
        public static readonly ushort MODULEINFO_PRODUCT_SERIES = 1;
        /// <summary>
        /// Unlike its neighbours this is a const. It can appear in switch labels, and callers embed
        /// the value 1000 when they are compiled.
        /// </summary>
        public const ushort MODULEINFO_PRODUCT_NUMBER = 1000;
        public static readonly ushort MODULEINFO_VERSION_HARDWARE = 1;
        public static readonly ushort MODULEINFO_VERSION_SOFTWARE = 0;

        /// <summary>
        /// Codes 0 to 7 follow the rates in ascending order and match their positions in
        /// commBaudrate.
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

        public static readonly ushort SERCOMM_PARITY_NONE = 0;
        public static readonly ushort SERCOMM_PARITY_EVEN = 1;
        public static readonly ushort SERCOMM_PARITY_ODD = 2;

        /// <summary>
        /// Only the 8-bit code is added to commDatabits. Index 0 of that list carries code 1, so
        /// for this list an index is not the same as its code.
        /// </summary>
        public static readonly ushort SERCOMM_DATABITS_7 = 0;
        public static readonly ushort SERCOMM_DATABITS_8 = 1;

        public static readonly ushort SERCOMM_STOPBITS_1 = 0;
        public static readonly ushort SERCOMM_STOPBITS_2 = 1;

#endregion Sensor Settings

#region Common Constants

        /// <summary>
        /// Output type codes are int and not readonly, unlike the ushort readonly codes above. Any
        /// assignment elsewhere changes them for every reader.
        /// </summary>
        public static int CONST_OUTPUTTYPE_U = 0;
        public static int CONST_OUTPUTTYPE_U_RS485 = 1;
        public static int CONST_OUTPUTTYPE_I = 2;
        public static int CONST_OUTPUTTYPE_I_RS485 = 3;
        public static int CONST_OUTPUTTYPE_RS485 = 4;
        /// <summary>
        /// Declared among the output codes, but the static constructor fills it with the two
        /// sensor-type entries (codes 0 and 1).
        /// </summary>
        public static ArrayList sensorType = new ArrayList();

        public static int CONST_SENSORTYPE_MS5540 = 0;
        public static int CONST_SENSORTYPE_MS5541 = 1;
        /// <summary>
        /// Filled with the five output type entries, codes 0 to 4 in order.
        /// </summary>
        public static ArrayList outputType = new ArrayList();

        public static int CONST_TEMPRANGE_0_50 = 0;
        public static int CONST_TEMPRANGE_NEG20_80 = 1;
        public static int CONST_TEMPRANGE_NEG40_80 = 2;
        public static int CONST_TEMPRANGE_NEG40_120 = 3;
        /// <summary>
        /// Filled with the four temperature range entries, codes 0 to 3 in order.
        /// </summary>
        public static ArrayList msUpperRange = new ArrayList();
        public static ArrayList luxAmp = new ArrayList();
        public static ArrayList tempUnit = new ArrayList();
        public static ArrayList aqParamType0 = new ArrayList();
        public static ArrayList aqParamType1 = new ArrayList();

        public static ushort DEBUGENABLE_PASSWORD1 = 1949;
        public static ushort DEBUGENABLE_PASSWORD2 = 1953;

        public static ushort CONST_DACMODE_NORMAL = 0;
        public static ushort CONST_DACMODE_MIN = 1;
        public static ushort CONST_DACMODE_MAX = 2;

        /// <summary>
        /// These unit codes 0 and 1 are the values stored in the tempUnit list, °C first.
        /// </summary>
        public static ushort CONST_SENSORUSERCFG_TEMPUNIT_C = 0;
        public static ushort CONST_SENSORUSERCFG_TEMPUNIT_F = 1;

        /// <summary>
        /// Codes 0 to 3 fill both aqParamType lists in the same order, so an index in either list
        /// equals the code.
        /// </summary>
        public static ushort CONST_AQPARAMTYPE_TEMP = 0;
        public static ushort CONST_AQPARAMTYPE_HUMI = 1;
        public static ushort CONST_AQPARAMTYPE_DEW = 2;
        public static ushort CONST_AQPARAMTYPE_BARO = 3;

#endregion Common Constants

#region Modbus Register Address

        /// <summary>
        /// The count 9 spans the addresses 0 to 8 below. These form three groups of temperature,
        /// humidity and dew values: plain, _1P and _2P.
        /// </summary>
        public static ushort REG_MEAS_NUM = 9;
        public static ushort REG_MEAS_TEMP = 0;
        public static ushort REG_MEAS_HUMI = 1;
        public static ushort REG_MEAS_DEW = 2;
        public static ushort REG_MEAS_TEMP_1P = 3;
        public static ushort REG_MEAS_HUMI_1P = 4;
        public static ushort REG_MEAS_DEW_1P = 5;
        public static ushort REG_MEAS_TEMP_2P = 6;
        public static ushort REG_MEAS_HUMI_2P = 7;
        public static ushort REG_MEAS_DEW_2P = 8;

        /// <summary>
        /// The count 2 spans addresses 256 and 257.
        /// </summary>
        public static ushort REG_ENGCALIB_NUM = 2;
        public static ushort REG_ENGCALIB_TEMP = 256;
        public static ushort REG_ENGCALIB_HUMI = 257;

        /// <summary>
        /// The count 4 spans one group of four consecutive addresses. Temperature uses 272 to 275
        /// and humidity uses 288 to 291, 16 higher. Each group alternates IDEAL and ACTUAL for
        /// points 0 and 1.
        /// </summary>
        public static ushort REG_ENGCALIB2PT_NUM = 4;
        public static ushort REG_ENGCALIB2PT_TEMP_IDEAL0 = 272;
        public static ushort REG_ENGCALIB2PT_TEMP_ACTUAL0 = 273;
        public static ushort REG_ENGCALIB2PT_TEMP_IDEAL1 = 274;
        public static ushort REG_ENGCALIB2PT_TEMP_ACTUAL1 = 275;
        public static ushort REG_ENGCALIB2PT_HUMI_IDEAL0 = 288;
        public static ushort REG_ENGCALIB2PT_HUMI_ACTUAL0 = 289;
        public static ushort REG_ENGCALIB2PT_HUMI_IDEAL1 = 290;
        public static ushort REG_ENGCALIB2PT_HUMI_ACTUAL1 = 291;

        public static ushort REG_SENSORUSERCFG_NUM = 1;
        public static ushort REG_SENSORUSERCFG_TEMPUNIT = 272;

#endregion Modbus Register Address
    
#region Holding Register Address

        /// <summary>
        /// The settings below take consecutive addresses from 512 to 519, one per setting. Baud
        /// rate, protocol, parity, data bits and stop bits hold the SERCOMM codes defined above.
        /// </summary>
        public static ushort MBR_USART_NUM = 4;
        public static ushort MBR_USART_ADDRESS = 512;
        public static ushort MBR_USART_BAUDRATE = 513;
        public static ushort MBR_USART_PROTOCOL = 514;
        public static ushort MBR_USART_PARITY = 515;
        public static ushort MBR_USART_DATABITS = 516;
        public static ushort MBR_USART_STOPBITS = 517;
        public static ushort MBR_USART_RESPONSEDELAY = 518;
        public static ushort MBR_USART_ACTIVEOUTPUTINTERVAL = 519;

        /// <summary>
        /// The count 4 spans addresses 528 to 531: two name words followed by two version words.
        /// </summary>
        public static ushort MBR_DEVICE_NAMEVERSION_NUM = 4;
        public static ushort MBR_DEVICE_MODULENAME1 = 528;
        public static ushort MBR_DEVICE_MODULENAME2 = 529;
        public static ushort MBR_DEVICE_VERSION1 = 530;
        public static ushort MBR_DEVICE_VERSION2 = 531;

        public static ushort MBR_ADDTCFG_NUM = 1;
        public static ushort MBR_USART_SWITCHADDRESS = 61184;

        /// <summary>
        /// The count 4 spans 61440 to 61443, one register each for the YYYY, MMDD, HHMM and product
        /// id fields.
        /// </summary>
        public static ushort MBR_D_MODINFO_NUM = 4;
        public static ushort MBR_D_MODINFO_YYYY = 61440;
        public static ushort MBR_D_MODINFO_MMDD = 61441;
        public static ushort MBR_D_MODINFO_HHMM = 61442;
        public static ushort MBR_D_MODINFO_PRODUCTID = 61443;
        public static ushort MBR_D_MEASUREMODE = 61456;
        public static ushort MBR_D_RESTART = 61457;
        public static ushort MBR_D_SYSTEMOFFSET = 61458;
        /// <summary>
        /// The count 2 spans the two consecutive password addresses 61445 and 61446.
        /// </summary>
        public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM = 2;
        public static ushort MBR_D_DEBUGENABLE_PASSWORD1 = 61445;
        public static ushort MBR_D_DEBUGENABLE_PASSWORD2 = 61446;

        /// <summary>
        /// The count 3 spans 61456 to 61458: sensor type, output type and temperature range, whose
        /// values use the codes in the Common Constants region.
        /// </summary>
        public static ushort MBR_SENSORDEF_NUM = 3;
        public static ushort MBR_SENSORDEF_SENSORTYPE = 61456;
        public static ushort MBR_SENSORDEF_OUTPUTTYPE = 61457;
        public static ushort MBR_SENSORDEF_TEMPRANGE = 61458;

        public static ushort MBR_DACMODE_NUM = 1;
        public static ushort MBR_DACMODE = 61487;

        public static ushort MBR_DACCALIBIDX_NUM = 8;
        public static ushort MBR_DACCALIBIDX_VLOT = 61488;
        public static ushort MBR_DACCALIBIDX_VHIT = 61489;
        public static ushort MBR_DACCALIBIDX_VLOM = 61490;
        public static ushort MBR_DACCALIBIDX_VHIM = 61491;
        public static ushort MBR_DACCALIBIDX_ILOT = 61492;
        public static ushort MBR_DACCALIBIDX_IHIT = 61493;
        public static ushort MBR_DACCALIBIDX_ILOM = 61494;
        public static ushort MBR_DACCALIBIDX_IHIM = 61495;

        /// <summary>
        /// The count 2 spans 61504 and 61505. Their values are CONST_AQPARAMTYPE codes, offered
        /// through aqParamType0 and aqParamType1.
        /// </summary>
        public static ushort MBR_AQPARAMTYPE_NUM = 2;
        public static ushort MBR_AQPARAMTYPE0 = 61504;
        public static ushort MBR_AQPARAMTYPE1 = 61505;

#endregion Holding Register Address
    
        /// <summary>
        /// Runs before the first access to any static member of the type. Every list it fills is
        /// empty until then, and each list is filled exactly once.
        /// </summary>
        static Flex1000THDataModel()
        {
#region Communication Settings

            // A new DataItem is created before every Add, so each list entry holds its own label
            // and code.
            DataItem item = new DataItem();
            item.name = "1200bps";
            item.value = SERCOMM_BAUDRATE_1200;
            commBaudrate.Add(item);

            item = new DataItem();
            item.name = "2400bps";
            item.value = SERCOMM_BAUDRATE_2400;
            commBaudrate.Add(item);

            item = new DataItem();
            item.name = "4800bps";
            item.value = SERCOMM_BAUDRATE_4800;
            commBaudrate.Add(item);

            item = new DataItem();
            item.name = "9600bps";
            item.value = SERCOMM_BAUDRATE_9600;
            commBaudrate.Add(item);

            item = new DataItem();
            item.name = "19200bps";
            item.value = SERCOMM_BAUDRATE_19200;
            commBaudrate.Add(item);

            item = new DataItem();
            item.name = "38400bps";
            item.value = SERCOMM_BAUDRATE_38400;
            commBaudrate.Add(item);

            item = new DataItem();
            item.name = "57600bps";
            item.value = SERCOMM_BAUDRATE_57600;
            commBaudrate.Add(item);

            item = new DataItem();
            item.name = "115200bps";
            item.value = SERCOMM_BAUDRATE_115200;
            commBaudrate.Add(item);

            item = new DataItem();
            item.name = "Modbus-RTU";
            item.value = SERCOMM_PROTOCOL_MODRTU;
            commProtocol.Add(item);

            item = new DataItem();
            item.name = "Modbus-ASCII";
            item.value = SERCOMM_PROTOCOL_MODASC;
            commProtocol.Add(item);

            // The language index is read once here. A value of 0 selects the non-English labels
            // and any other value selects English. Only the parity, data bits and stop bits labels
            // vary; the codes stored are the same in both branches.
            int languageIndex = Properties.Settings.Default.LANGUAGE_IDX;
            if (languageIndex == 0)
            {
                item = new DataItem();
                item.name = "无校验";
                item.value = SERCOMM_PARITY_NONE;
                commParity.Add(item);
                item = new DataItem();
                item.name = "偶校验";
                item.value = SERCOMM_PARITY_EVEN;
                commParity.Add(item);
                item = new DataItem();
                item.name = "奇校验";
                item.value = SERCOMM_PARITY_ODD;
                commParity.Add(item);
            }
            else
            {
                item = new DataItem();
                item.name = "NONE";
                item.value = SERCOMM_PARITY_NONE;
                commParity.Add(item);
                item = new DataItem();
                item.name = "EVEN";
                item.value = SERCOMM_PARITY_EVEN;
                commParity.Add(item);
                item = new DataItem();
                item.name = "ODD";
                item.value = SERCOMM_PARITY_ODD;
                commParity.Add(item);
            }

            // Data bits and stop bits are filled together in one branch. The data bits list gets a
            // single entry while the stop bits list gets two (codes 0 and 1).
            if (languageIndex == 0)
            {
                item = new DataItem();
                item.name = "8位";
                item.value = SERCOMM_DATABITS_8;
                commDatabits.Add(item);
                item = new DataItem();
                item.name = "1位";
                item.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(item);
                item = new DataItem();
                item.name = "2位";
                item.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(item);
            }
            else
            {
                item = new DataItem();
                item.name = "8 Bit";
                item.value = SERCOMM_DATABITS_8;
                commDatabits.Add(item);
                item = new DataItem();
                item.name = "1 Bit";
                item.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(item);
                item = new DataItem();
                item.name = "2 Bit";
                item.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(item);
            }

#endregion Communication Settings

            // Everything from here on uses fixed labels whatever the language index. It is stored
            // through a separate variable, item2, in the same new-instance-per-entry pattern.
            DataItem item2 = new DataItem();
            item2.name = "MS5540(10-1100mbar)";
            item2.value = CONST_SENSORTYPE_MS5540;
            sensorType.Add(item2);

            item2 = new DataItem();
            item2.name = "MS5541(10-14000mbar)";
            item2.value = CONST_SENSORTYPE_MS5541;
            sensorType.Add(item2);

            // Output entries are added in code order 0 to 4, so a list index equals
            // CONST_OUTPUTTYPE.
            item2 = new DataItem();
            item2.name = "电压";
            item2.value = CONST_OUTPUTTYPE_U;
            outputType.Add(item2);

            item2 = new DataItem();
            item2.name = "电压+RS485";
            item2.value = CONST_OUTPUTTYPE_U_RS485;
            outputType.Add(item2);

            item2 = new DataItem();
            item2.name = "电流";
            item2.value = CONST_OUTPUTTYPE_I;
            outputType.Add(item2);

            item2 = new DataItem();
            item2.name = "电流+RS485";
            item2.value = CONST_OUTPUTTYPE_I_RS485;
            outputType.Add(item2);

            item2 = new DataItem();
            item2.name = "RS485";
            item2.value = CONST_OUTPUTTYPE_RS485;
            outputType.Add(item2);

            // Range labels are added in code order 0 to 3. For example, index 2 carries
            // CONST_TEMPRANGE_NEG40_80 with the label -40~80℃.
            item2 = new DataItem();
            item2.name = "0~50℃";
            item2.value = CONST_TEMPRANGE_0_50;                        
            msUpperRange.Add(item2);

            item2 = new DataItem();
            item2.name = "-20~80℃";
            item2.value = CONST_TEMPRANGE_NEG20_80;                        
            msUpperRange.Add(item2);

            item2 = new DataItem();
            item2.name = "-40~80℃";
            item2.value = CONST_TEMPRANGE_NEG40_80;                        
            msUpperRange.Add(item2);

            item2 = new DataItem();
            item2.name = "-40~120℃";
            item2.value = CONST_TEMPRANGE_NEG40_120;                        
            msUpperRange.Add(item2);

            item2 = new DataItem();
            item2.name = "℃";
            item2.value = CONST_SENSORUSERCFG_TEMPUNIT_C;                        
            tempUnit.Add(item2);

            item2 = new DataItem();
            item2.name = "℉";
            item2.value = CONST_SENSORUSERCFG_TEMPUNIT_F;                        
            tempUnit.Add(item2);

            // aqParamType0 and aqParamType1 receive the same four labels and codes in the same
            // order, but as separate lists with their own DataItem instances.
            item2 = new DataItem();
            item2.name = "温度";
            item2.value = CONST_AQPARAMTYPE_TEMP;                        
            aqParamType0.Add(item2);

            item2 = new DataItem();
            item2.name = "湿度";
            item2.value = CONST_AQPARAMTYPE_HUMI;                        
            aqParamType0.Add(item2);

            item2 = new DataItem();
            item2.name = "露点";
            item2.value = CONST_AQPARAMTYPE_DEW;                        
            aqParamType0.Add(item2);

            item2 = new DataItem();
            item2.name = "气压";
            item2.value = CONST_AQPARAMTYPE_BARO;                        
            aqParamType0.Add(item2);

            // This second list repeats the sequence above, codes 0 to 3, so both lists index the
            // same way.
            item2 = new DataItem();
            item2.name = "温度";
            item2.value = CONST_AQPARAMTYPE_TEMP;                        
            aqParamType1.Add(item2);

            item2 = new DataItem();
            item2.name = "湿度";
            item2.value = CONST_AQPARAMTYPE_HUMI;                        
            aqParamType1.Add(item2);

            item2 = new DataItem();
            item2.name = "露点";
            item2.value = CONST_AQPARAMTYPE_DEW;                        
            aqParamType1.Add(item2);

            item2 = new DataItem();
            item2.name = "气压";
            item2.value = CONST_AQPARAMTYPE_BARO;                        
            aqParamType1.Add(item2);
        }
    }
}
