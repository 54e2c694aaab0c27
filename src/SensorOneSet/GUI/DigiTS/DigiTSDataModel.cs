/*
 * Holds the register map, value codes and limits for one Modbus sensor device, plus the option
 * lists that the GUI binds to its drop-downs. Every member is static, so there is one shared copy
 * that all screens read and that any caller can overwrite. The static field initializers run
 * first, in the order they are written. The static constructor then runs once, on first use of the
 * class, and fills the option lists. Which label language those lists get depends on a language
 * setting that is read at that moment.
 */
using System.Collections;

using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiTS
{
    /// <summary>
    /// Apart from the const MODULEINFO_PRODUCT_NUMBER and the static readonly fields, the members
    /// are plain mutable statics. An assignment anywhere at run time changes the value for every
    /// reader. Fields derived from a base value are computed only once, so they do not follow a
    /// later change to that base.
    /// </summary>
    public class DigiTSDataModel
    {
        /// <summary>
        /// Slave-address choices, filled at the end of the static constructor. The array stays null
        /// until the class has been initialized.
        /// </summary>
        public static int[] arrayModbusSlaveAddress;

        /// <summary>
        /// Each option list is created by its initializer before the static constructor runs. The
        /// constructor only appends DataItem entries that pair a display name with the code to
        /// write. A list that the constructor does not fill stays empty.
        /// </summary>
        public static ArrayList commBaudrate = new ArrayList();
        public static ArrayList commProtocol = new ArrayList();
        public static ArrayList commParity = new ArrayList();
        public static ArrayList commDatabits = new ArrayList();
        public static ArrayList commStopbits = new ArrayList();
        public static ArrayList userConfigTempUnit = new ArrayList();
        public static ArrayList userConfigFloatByteOrder = new ArrayList();
        public static ArrayList userConfigWorkingMode = new ArrayList();
        public static ArrayList userConfigRegClearConfig = new ArrayList();
        public static ArrayList factoryConfigSensorType = new ArrayList();
        public static ArrayList factoryConfigTempSensor = new ArrayList();

        /// <summary>
        /// Identification values for the module, kept next to the register map.
        /// MODULEINFO_PRODUCT_NUMBER is the only const here, so its value is copied into code that
        /// uses it at compile time.
        /// </summary>
        public static readonly ushort MODULEINFO_PRODUCT_SERIES = 0x030E;
        public const ushort MODULEINFO_PRODUCT_NUMBER = 10;
        public static readonly ushort MODULEINFO_VERSION_HARDWARE = 1;
        public static readonly ushort MODULEINFO_VERSION_SOFTWARE = 0;
        /// <summary>
        /// Baud rates are stored as index codes 0 to 7, not as bit rates. For example, code 3
        /// selects 9600 and code 7 selects 115200.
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
        /// Protocol selector codes 0 to 4 for the register that MBR_USART_PROTOCOL addresses.
        /// </summary>
        public static readonly ushort SERCOMM_PROTOCOL_MODRTU = 0;
        public static readonly ushort SERCOMM_PROTOCOL_MODASC = 1;
        public static readonly ushort SERCOMM_PROTOCOL_ADAM = 2;
        public static readonly ushort SERCOMM_PROTOCOL_ADAMCHECKSUM = 3;
        public static readonly ushort SERCOMM_PROTOCOL_UDF_ZENRANO = 4;
        /// <summary>
        /// Parity codes: none is 0, even is 1, odd is 2.
        /// </summary>
        public static readonly ushort SERCOMM_PARITY_NONE = 0;
        public static readonly ushort SERCOMM_PARITY_EVEN = 1;
        public static readonly ushort SERCOMM_PARITY_ODD = 2;
        /// <summary>
        /// Data-bit and stop-bit fields are selector codes, not counts. Eight data bits is code 1,
        /// and two stop bits is code 1.
        /// </summary>
        public static readonly ushort SERCOMM_DATABITS_7 = 0;
        public static readonly ushort SERCOMM_DATABITS_8 = 1;
        public static readonly ushort SERCOMM_STOPBITS_1 = 0;
        public static readonly ushort SERCOMM_STOPBITS_2 = 1;

        /// <summary>
        /// Allowed range for the temperature offset is -1000 to 1000, with 0 as the default. These
        /// are short values, matching the signed content of MBR_USERCONFIG_TEMPOFFSET.
        /// </summary>
        public static readonly short CONST_TEMPOFFSET_MIN = -1000;
        public static readonly short CONST_TEMPOFFSET_DEFAULT = 0;
        public static readonly short CONST_TEMPOFFSET_MAX = 1000;

        /// <summary>
        /// Code for the sensor type, the only entry in factoryConfigSensorType.
        /// </summary>
        public static int CONST_SENSORTYPE_DIGITS = 0x0000;

        /// <summary>
        /// Temperature-sensor selector codes 0 to 3. Code 3 is the combined choice, the one that
        /// the constructor labels as the default.
        /// </summary>
        public static int CONST_TEMPSENSOR_M1601_0 = 0x0000;
        public static int CONST_TEMPSENSOR_M1601_1 = 0x0001;
        public static int CONST_TEMPSENSOR_SHT4X = 0x0002;
        public static int CONST_TEMPSENSOR_ALL = 0x0003;

        /// <summary>
        /// Temperature unit codes: 0 for Celsius, 1 for Fahrenheit.
        /// </summary>
        public static int CONST_TEMPUNIT_C = 0x0000;
        public static int CONST_TEMPUNIT_F = 0x0001;

        /// <summary>
        /// Float byte-order codes 0 to 3. Each label in the constructor shows the resulting order
        /// of the four float bytes as A, B, C and D.
        /// </summary>
        public static int CONST_FLOATBYTEORDER_IEEE754_BIGENDIAN = 0x0000;
        public static int CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIAN = 0x0001;
        public static int CONST_FLOATBYTEORDER_IEEE754_BIGENDIANWORDSWAP = 0x0002;
        public static int CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP = 0x0003;
        /// <summary>
        /// END and DEFAULT copy the word-swap code, which is 3. This works only because that field
        /// is declared above them. Static initializers run in textual order, so moving these two
        /// lines above it would make both read 0.
        /// </summary>
        public static int CONST_FLOATBYTEORDER_END = CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP;
        public static int CONST_FLOATBYTEORDER_DEFAULT = CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP;

        /// <summary>
        /// Register-clear modes: 0 means the device clears on its own after a read, 1 means it
        /// clears on a command. The default is the automatic mode.
        /// </summary>
        public static int CONST_REGCLEARCONFIG_AUTO = 0x0000;
        public static int CONST_REGCLEARCONFIG_MANUAL = 0x0001;
        public static int CONST_REGCLEARCONFIG_DEFAULT = CONST_REGCLEARCONFIG_AUTO;

        /// <summary>
        /// The async acquisition interval accepts 0 to 43200. Because the minimum equals the
        /// disabled value of 0, the lowest allowed setting also switches the feature off.
        /// </summary>
        public static int CONST_ASYNCACQINTERVAL_DISABLED = 0;
        public static int CONST_ASYNCACQINTERVAL_MIN = 0;
        public static int CONST_ASYNCACQINTERVAL_MAX = 43200;

        /// <summary>
        /// Limits for the factory sensor fields. The serial number runs from 0 to 65534, the
        /// location from 0 to 255, and the measure-from-end value from 0 to 65535, which is the
        /// full ushort range. Each default is its minimum.
        /// </summary>
        public static int CONST_SENSORCONFIG_SERIALNUM_MIN = 0;
        public static int CONST_SENSORCONFIG_SERIALNUM_MAX = 65534;
        public static int CONST_SENSORCONFIG_SERIALNUM_DEFAULT = CONST_SENSORCONFIG_SERIALNUM_MIN;
        public static int CONST_SENSORCONFIG_LOCATIONNUM_MIN = 0;
        public static int CONST_SENSORCONFIG_LOCATIONNUM_MAX = 255;
        public static int CONST_SENSORCONFIG_LOCATIONNUM_DEFAULT = CONST_SENSORCONFIG_LOCATIONNUM_MIN;
        public static int CONST_SENSORCONFIG_MEASFROMENDVALUE_MIN = 0;
        public static int CONST_SENSORCONFIG_MEASFROMENDVALUE_MAX = 65535;
        public static int CONST_SENSORCONFIG_MEASFROMENDVALUE_DEFAULT = CONST_SENSORCONFIG_MEASFROMENDVALUE_MIN;

        /// <summary>
        /// Two one-register values that go with the two write registers MBR_D_DEBUGENABLE_PASSWORD1
        /// and MBR_D_DEBUGENABLE_PASSWORD2 further down.
        /// </summary>
        public static ushort DEBUGENABLE_PASSWORD1 = 0x079D;
        public static ushort DEBUGENABLE_PASSWORD2 = 0x07A1;

        //R/W
        public static ushort MBR_MEAS_NUM = 16;

        /// <summary>
        /// Integer measurement block of 16 registers, one register per value, at addresses 0 to 15.
        /// Each address is computed from MBR_MEAS_BASE when the class is initialized. The cast to
        /// ushort is needed because adding two ushort values in C# produces an int.
        /// </summary>
        public static ushort MBR_MEAS_BASE = 0;
        public static ushort MBR_MEAS_TEMP = MBR_MEAS_BASE;
        public static ushort MBR_MEAS_SERIALNUMBER = (ushort)(MBR_MEAS_BASE + 1);
        public static ushort MBR_MEAS_LOCATIONNUMBER = (ushort)(MBR_MEAS_BASE + 2);
        public static ushort MBR_MEAS_DEPTHVALUE = (ushort)(MBR_MEAS_BASE + 3);
        public static ushort MBR_MEAS_TEMP_USERRESETEABLEMIN = (ushort)(MBR_MEAS_BASE + 4);
        public static ushort MBR_MEAS_TEMP_USERRESETEABLEMAX = (ushort)(MBR_MEAS_BASE + 5);
        public static ushort MBR_MEAS_TEMP_LIFETIMEMIN = (ushort)(MBR_MEAS_BASE + 6);
        public static ushort MBR_MEAS_TEMP_LIFETIMEMAX = (ushort)(MBR_MEAS_BASE + 7);
        /// <summary>
        /// Offsets 8 to 15 fill out the block, so that MBR_MEAS_NUM, which is 16, covers every
        /// address from the base onward.
        /// </summary>
        public static ushort MBR_MEAS_EX08 = (ushort)(MBR_MEAS_BASE + 8);
        public static ushort MBR_MEAS_EX09 = (ushort)(MBR_MEAS_BASE + 9);
        public static ushort MBR_MEAS_EX10 = (ushort)(MBR_MEAS_BASE + 10);
        public static ushort MBR_MEAS_EX11 = (ushort)(MBR_MEAS_BASE + 11);
        public static ushort MBR_MEAS_EX12 = (ushort)(MBR_MEAS_BASE + 12);
        public static ushort MBR_MEAS_EX13 = (ushort)(MBR_MEAS_BASE + 13);
        public static ushort MBR_MEAS_EX14 = (ushort)(MBR_MEAS_BASE + 14);
        public static ushort MBR_MEAS_EX15 = (ushort)(MBR_MEAS_BASE + 15);

        //R
        public static ushort MBR_MEAS_FLOAT_NUM = 32;

        /// <summary>
        /// Float mirror of the measurement block, starting at 0x1000. Each value takes two 16-bit
        /// registers, which is why the offsets step by 2. Sixteen values times two registers gives
        /// the 32 in MBR_MEAS_FLOAT_NUM.
        /// </summary>
        public static ushort MBR_MEAS_FLOAT_BASE = 0x1000;
        public static ushort MBR_MEAS_FLOAT_TEMP = MBR_MEAS_FLOAT_BASE;
        public static ushort MBR_MEAS_FLOAT_SERIALNUMBER = (ushort)(MBR_MEAS_FLOAT_BASE + 0x0002);
        public static ushort MBR_MEAS_FLOAT_LOCATIONNUMBER = (ushort)(MBR_MEAS_FLOAT_BASE + 0x0004);
        public static ushort MBR_MEAS_FLOAT_DEPTHVALUE = (ushort)(MBR_MEAS_FLOAT_BASE + 0x0006);
        public static ushort MBR_MEAS_FLOAT_TEMP_USERRESETEABLEMIN = (ushort)(MBR_MEAS_FLOAT_BASE + 0x0008);
        public static ushort MBR_MEAS_FLOAT_TEMP_USERRESETEABLEMAX = (ushort)(MBR_MEAS_FLOAT_BASE + 0x000a);
        public static ushort MBR_MEAS_FLOAT_TEMP_LIFETIMEMIN = (ushort)(MBR_MEAS_FLOAT_BASE + 0x000c);
        public static ushort MBR_MEAS_FLOAT_TEMP_LIFETIMEMAX = (ushort)(MBR_MEAS_FLOAT_BASE + 0x000e);
        public static ushort MBR_MEAS_FLOAT_EX08 = (ushort)(MBR_MEAS_FLOAT_BASE + 0x0010);
        public static ushort MBR_MEAS_FLOAT_EX09 = (ushort)(MBR_MEAS_FLOAT_BASE + 0x0012);
        public static ushort MBR_MEAS_FLOAT_EX10 = (ushort)(MBR_MEAS_FLOAT_BASE + 0x0014);
        public static ushort MBR_MEAS_FLOAT_EX11 = (ushort)(MBR_MEAS_FLOAT_BASE + 0x0016);
        public static ushort MBR_MEAS_FLOAT_EX12 = (ushort)(MBR_MEAS_FLOAT_BASE + 0x0018);
        public static ushort MBR_MEAS_FLOAT_EX13 = (ushort)(MBR_MEAS_FLOAT_BASE + 0x001a);
        public static ushort MBR_MEAS_FLOAT_EX14 = (ushort)(MBR_MEAS_FLOAT_BASE + 0x001c);
        /// <summary>
        /// The last value starts at 0x1000 + 0x1E = 0x101E and also occupies 0x101F. That makes it
        /// end exactly at the base plus 32 minus 1.
        /// </summary>
        public static ushort MBR_MEAS_FLOAT_EX15 = (ushort)(MBR_MEAS_FLOAT_BASE + 0x001e);

        //R/W
        public static ushort MBR_USERCONFIG_NUM = 0x0008;

        /// <summary>
        /// User configuration block of 8 registers, from 0x20 to 0x27 (32 to 39 in decimal).
        /// Offsets 5 to 7 complete the count of 8.
        /// </summary>
        public static ushort MBR_USERCONFIG_BASE = 0x0020;
        public static ushort MBR_USERCONFIG_TEMPUNIT = MBR_USERCONFIG_BASE;
        public static ushort MBR_USERCONFIG_TEMPOFFSET = (ushort)(MBR_USERCONFIG_BASE + 0x0001);
        public static ushort MBR_USERCONFIG_ASYNCACQINTERVAL = (ushort)(MBR_USERCONFIG_BASE + 0x0002);
        public static ushort MBR_USERCONFIG_FLOATBYTEORDER = (ushort)(MBR_USERCONFIG_BASE + 0x0003);
        public static ushort MBR_USERCONFIG_REGCLEARCONFIG = (ushort)(MBR_USERCONFIG_BASE + 0x0004);
        public static ushort MBR_USERCONFIG_RESERVED5 = (ushort)(MBR_USERCONFIG_BASE + 0x0005);
        public static ushort MBR_USERCONFIG_RESERVED6 = (ushort)(MBR_USERCONFIG_BASE + 0x0006);
        public static ushort MBR_USERCONFIG_RESERVED7 = (ushort)(MBR_USERCONFIG_BASE + 0x0007);

        //W
        public static ushort MBR_REGCLEAR_NUM = 1;
        /// <summary>
        /// Four separate one-register write commands placed at consecutive addresses 48 to 51. Each
        /// _NUM field is 1, so each command covers only its own address.
        /// </summary>
        public static ushort MBR_REGCLEAR_BASE = 48;
        public static ushort MBR_REGCLEAR = MBR_REGCLEAR_BASE;
        public static ushort MBR_FACTORYRESET_NUM = 1;
        public static ushort MBR_FACTORYRESET_BASE = 49;
        public static ushort MBR_FACTORYRESET = MBR_FACTORYRESET_BASE;
        public static ushort MBR_SYSTEMRESET_NUM = 1;
        public static ushort MBR_SYSTEMRESET_BASE = 50;
        public static ushort MBR_SYSTEMRESET = MBR_SYSTEMRESET_BASE;
        public static ushort MBR_SLAVEADDRESSRESET_NUM = 1;
        public static ushort MBR_SLAVEADDRESSRESET_BASE = 51;
        public static ushort MBR_SLAVEADDRESSRESET = MBR_SLAVEADDRESSRESET_BASE;

        //usart
        public static ushort MBR_USART_NUM = 8;

        /// <summary>
        /// Serial port settings sit at addresses 512 to 519, which is the eight registers that
        /// MBR_USART_NUM gives. Baud rate, protocol, parity, data bits and stop bits take the
        /// selector codes defined above.
        /// </summary>
        public static ushort MBR_USART_ADDRESS = 512;
        public static ushort MBR_USART_BAUDRATE = 513;
        public static ushort MBR_USART_PROTOCOL = 514;
        public static ushort MBR_USART_PARITY = 515;
        public static ushort MBR_USART_DATABITS = 516;
        public static ushort MBR_USART_STOPBITS = 517;
        public static ushort MBR_USART_RESPONSEDELAY = 518;
        public static ushort MBR_USART_ACTIVEOUTPUTINTERVAL = 519;

        //R/W
        public static ushort MBR_USERTAG_NUM = 4;

        /// <summary>
        /// Four user tag registers at consecutive addresses 544 to 547.
        /// </summary>
        public static ushort MBR_USERTAG_0 = 544;
        public static ushort MBR_USERTAG_1 = 545;
        public static ushort MBR_USERTAG_2 = 546;
        public static ushort MBR_USERTAG_3 = 547;

        //R
        public static ushort MBR_DEVICE_NAMEVERSION_NUM = 4;

        /// <summary>
        /// Module name and version use four read-only registers, 528 to 531. That range lies
        /// between the serial-port block and the user tags.
        /// </summary>
        public static ushort MBR_DEVICE_MODULENAME1 = 528;
        public static ushort MBR_DEVICE_MODULENAME2 = 529;
        public static ushort MBR_DEVICE_VERSION1 = 530;
        public static ushort MBR_DEVICE_VERSION2 = 531;

        public static ushort MBR_D_MODINFO_NUM = 0x0004;

        /// <summary>
        /// Four module-info registers at 0xF000 to 0xF003.
        /// </summary>
        public static ushort MBR_D_MODINFO_YYYY = 0xf000;
        public static ushort MBR_D_MODINFO_MMDD = 0xf001;
        public static ushort MBR_D_MODINFO_HHMM = 0xf002;
        public static ushort MBR_D_MODINFO_PRODUCTID = 0xf003;

        /// <summary>
        /// The D-prefixed single registers sit in the 0xF000 range next to the factory block.
        /// </summary>
        public static ushort MBR_D_MEASUREMODE = 0xf010; // R/W
        public static ushort MBR_D_RESTART = 0xf011; // R/W
        public static ushort MBR_D_SYSTEMOFFSET = 0xf012; //R

        public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM = 2;
        /// <summary>
        /// The password registers are at 0xF005 and 0xF006, which is the count of 2 in
        /// MBR_D_DEBUGENABLE_PASSWORD_NUM.
        /// </summary>
        public static ushort MBR_D_DEBUGENABLE_PASSWORD1 = 0xF005; //W
        public static ushort MBR_D_DEBUGENABLE_PASSWORD2 = 0xF006; //W

        public static ushort MBR_FACTORYCONFIG_NUM = 0x0008;

        /// <summary>
        /// Factory configuration block of 8 registers, 0xF010 to 0xF017. The sensor-type and
        /// temp-sensor registers take the codes listed in factoryConfigSensorType and
        /// factoryConfigTempSensor.
        /// </summary>
        public static ushort MBR_FACTORYCONFIG_BASE = 0xF010;
        public static ushort MBR_FACTORYCONFIG_SENSORTYPE = MBR_FACTORYCONFIG_BASE;
        public static ushort MBR_FACTORYCONFIG_TEMPSENSOR = (ushort)(MBR_FACTORYCONFIG_BASE + 0x0001);
        public static ushort MBR_FACTORYCONFIG_DEFAULTSLAVEADDRESS = (ushort)(MBR_FACTORYCONFIG_BASE + 0x0002);
        public static ushort MBR_FACTORYCONFIG_SERIALNUMBER = (ushort)(MBR_FACTORYCONFIG_BASE + 0x0003);
        public static ushort MBR_FACTORYCONFIG_LOCATIONNUMBER = (ushort)(MBR_FACTORYCONFIG_BASE + 0x0004);
        public static ushort MBR_FACTORYCONFIG_MEASUREMENTFROMENDVALUE = (ushort)(MBR_FACTORYCONFIG_BASE + 0x0005);
        public static ushort MBR_FACTORYCONFIG_RESERVED6 = (ushort)(MBR_FACTORYCONFIG_BASE + 0x0006);
        public static ushort MBR_FACTORYCONFIG_RESERVED7 = (ushort)(MBR_FACTORYCONFIG_BASE + 0x0007);

        public static ushort MBR_DEBUG_FLOAT_NUM = 0x0020;

        /// <summary>
        /// Debug float block starting at 0xF200, two registers per float. The 0x20 registers in
        /// MBR_DEBUG_FLOAT_NUM hold 16 floats, with the last one at 0xF21E to 0xF21F.
        /// </summary>
        public static ushort MBR_DEBUG_FLOAT_BASE = 0xF200;
        public static ushort MBR_DEBUG_FLOAT_M1601TEMPC0 = MBR_DEBUG_FLOAT_BASE;
        public static ushort MBR_DEBUG_FLOAT_M1601TEMPS0 = (ushort)(MBR_DEBUG_FLOAT_BASE + 0x0002);
        public static ushort MBR_DEBUG_FLOAT_M1601TEMPC1 = (ushort)(MBR_DEBUG_FLOAT_BASE + 0x0004);
        public static ushort MBR_DEBUG_FLOAT_M1601TEMPS1 = (ushort)(MBR_DEBUG_FLOAT_BASE + 0x0006);
        public static ushort MBR_DEBUG_FLOAT_SHT40TEMPC2 = (ushort)(MBR_DEBUG_FLOAT_BASE + 0x0008);
        public static ushort MBR_DEBUG_FLOAT_SHT40TEMPS2 = (ushort)(MBR_DEBUG_FLOAT_BASE + 0x000a);
        public static ushort MBR_DEBUG_FLOAT_EX06 = (ushort)(MBR_DEBUG_FLOAT_BASE + 0x000c);
        public static ushort MBR_DEBUG_FLOAT_EX07 = (ushort)(MBR_DEBUG_FLOAT_BASE + 0x000e);
        public static ushort MBR_DEBUG_FLOAT_EX08 = (ushort)(MBR_DEBUG_FLOAT_BASE + 0x0010);
        public static ushort MBR_DEBUG_FLOAT_EX09 = (ushort)(MBR_DEBUG_FLOAT_BASE + 0x0012);
        public static ushort MBR_DEBUG_FLOAT_EX10 = (ushort)(MBR_DEBUG_FLOAT_BASE + 0x0014);
        public static ushort MBR_DEBUG_FLOAT_EX11 = (ushort)(MBR_DEBUG_FLOAT_BASE + 0x0016);
        public static ushort MBR_DEBUG_FLOAT_EX12 = (ushort)(MBR_DEBUG_FLOAT_BASE + 0x0018);
        public static ushort MBR_DEBUG_FLOAT_EX13 = (ushort)(MBR_DEBUG_FLOAT_BASE + 0x001a);
        public static ushort MBR_DEBUG_FLOAT_EX14 = (ushort)(MBR_DEBUG_FLOAT_BASE + 0x001c);
        public static ushort MBR_DEBUG_FLOAT_EX15 = (ushort)(MBR_DEBUG_FLOAT_BASE + 0x001e);

        /// <summary>
        /// Runs once, after all the static field initializers, so the lists and codes it uses
        /// already exist. Because the lists are built here, their labels and contents are fixed for
        /// the life of the process. Changing the language setting later does not relabel them.
        /// </summary>
        static DigiTSDataModel()
        {
            // FOR COMBOBOX BINDING
            var di = new DataItem
            {
                name = "1200bps",
                value = SERCOMM_BAUDRATE_1200,
            };
            commBaudrate.Add(di);
            di = new DataItem
            {
                name = "2400bps",
                value = SERCOMM_BAUDRATE_2400,
            };
            commBaudrate.Add(di);
            di = new DataItem
            {
                name = "4800bps",
                value = SERCOMM_BAUDRATE_4800,
            };
            commBaudrate.Add(di);
            di = new DataItem
            {
                name = "9600bps",
                value = SERCOMM_BAUDRATE_9600,
            };
            commBaudrate.Add(di);
            di = new DataItem
            {
                name = "19200bps",
                value = SERCOMM_BAUDRATE_19200,
            };
            commBaudrate.Add(di);
            di = new DataItem
            {
                name = "38400bps",
                value = SERCOMM_BAUDRATE_38400,
            };
            commBaudrate.Add(di);

            // The baud list gets six entries, 1200 through 38400, added in code order. Each list
            // index therefore equals its code, from 0 to 5, and codes 6 and 7 have no entry.
            di = new DataItem
            {
                name = "Modbus-RTU",
                value = SERCOMM_PROTOCOL_MODRTU
            };
            commProtocol.Add(di);

            // The language index chooses the labels. 0 gives the locale-0 labels, and any other
            // value gives the English ones. The codes are the same in both branches.
            var localeID = Settings.Default.LANGUAGE_IDX;

            // The parity entries are added in the order none, even, odd, so each index equals its
            // code, 0 to 2, in either language.
            if (localeID == 0)
            {
                di = new DataItem
                {
                    name = "无校验",
                    value = SERCOMM_PARITY_NONE
                };
                commParity.Add(di);
                di = new DataItem
                {
                    name = "偶校验",
                    value = SERCOMM_PARITY_EVEN
                };
                commParity.Add(di);
                di = new DataItem
                {
                    name = "奇校验",
                    value = SERCOMM_PARITY_ODD
                };
                commParity.Add(di);
            }
            else
            {
                di = new DataItem
                {
                    name = "NONE",
                    value = SERCOMM_PARITY_NONE
                };
                commParity.Add(di);
                di = new DataItem
                {
                    name = "EVEN",
                    value = SERCOMM_PARITY_EVEN
                };
                commParity.Add(di);
                di = new DataItem
                {
                    name = "ODD",
                    value = SERCOMM_PARITY_ODD
                };
                commParity.Add(di);
            }

            // This second branch on the same setting builds the data-bit, stop-bit,
            // temperature-unit, float-order and register-clear lists.
            if (localeID == 0)
            {
                // Only the 8-bit entry is added, so list index 0 carries code 1. For this list,
                // the index and the code are not the same number.
                di = new DataItem
                {
                    name = "8位",
                    value = SERCOMM_DATABITS_8
                };
                commDatabits.Add(di);

                di = new DataItem
                {
                    name = "1位",
                    value = SERCOMM_STOPBITS_1
                };
                commStopbits.Add(di);
                di = new DataItem
                {
                    name = "2位",
                    value = SERCOMM_STOPBITS_2
                };
                commStopbits.Add(di);

                di = new DataItem
                {
                    name = "摄氏度(℃)",
                    value = CONST_TEMPUNIT_C
                };

                userConfigTempUnit.Add(di);
                di = new DataItem
                {
                    name = "华氏度(℉)",
                    value = CONST_TEMPUNIT_F
                };
                userConfigTempUnit.Add(di);

                // The four byte-order entries are added in code order, so index 0 to 3 matches
                // code 0 to 3. The bracketed letters show the byte order on the wire.
                di = new DataItem
                {
                    name = "IEEE754-大端模式[A,B,C,D]",
                    value = CONST_FLOATBYTEORDER_IEEE754_BIGENDIAN
                };
                userConfigFloatByteOrder.Add(di);

                di = new DataItem
                {
                    name = "IEEE754-小端模式[D,C,B,A]",
                    value = CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIAN
                };
                userConfigFloatByteOrder.Add(di);

                di = new DataItem
                {
                    name = "IEEE754-大端字节交换[B,A,D,C]",
                    value = CONST_FLOATBYTEORDER_IEEE754_BIGENDIANWORDSWAP
                };
                userConfigFloatByteOrder.Add(di);

                di = new DataItem
                {
                    name = "IEEE754-小端字节交换[C,D,A,B]",
                    value = CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP
                };
                userConfigFloatByteOrder.Add(di);

                // In the locale-0 branch, the clear-mode entries are added as auto then manual, so
                // index equals code, 0 and 1.
                di = new DataItem
                {
                    name = "0-读取后自动复位",
                    value = CONST_REGCLEARCONFIG_AUTO
                };
                userConfigRegClearConfig.Add(di);
                di = new DataItem
                {
                    name = "1-发送指令复位",
                    value = CONST_REGCLEARCONFIG_MANUAL
                };
                userConfigRegClearConfig.Add(di);
            }
            else
            {
                // Same list contents as the locale-0 branch, with English labels. The matching
                // entries carry the same codes in the same positions.
                di = new DataItem
                {
                    name = "8 Bit",
                    value = SERCOMM_DATABITS_8
                };
                commDatabits.Add(di);

                di = new DataItem
                {
                    name = "1 Bit",
                    value = SERCOMM_STOPBITS_1
                };
                commStopbits.Add(di);
                di = new DataItem
                {
                    name = "2 Bit",
                    value = SERCOMM_STOPBITS_2
                };
                commStopbits.Add(di);

                di = new DataItem
                {
                    name = "Celsius(℃)",
                    value = CONST_TEMPUNIT_C
                };
                userConfigTempUnit.Add(di);
                di = new DataItem
                {
                    name = "Fahrenheit(℉)",
                    value = CONST_TEMPUNIT_F
                };
                userConfigTempUnit.Add(di);

                di = new DataItem
                {
                    name = "IEEE754-BigEndian[A,B,C,D]",
                    value = CONST_FLOATBYTEORDER_IEEE754_BIGENDIAN
                };
                userConfigFloatByteOrder.Add(di);

                di = new DataItem
                {
                    name = "IEEE754-LittleEndian[D,C,B,A]",
                    value = CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIAN
                };
                userConfigFloatByteOrder.Add(di);

                di = new DataItem
                {
                    name = "IEEE754-BigEndianByteSwap[B,A,D,C]",
                    value = CONST_FLOATBYTEORDER_IEEE754_BIGENDIANWORDSWAP
                };
                userConfigFloatByteOrder.Add(di);

                di = new DataItem
                {
                    name = "IEEE754-LittleEndianByteSwap[C,D,A,B]",
                    value = CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP
                };
                userConfigFloatByteOrder.Add(di);


                // English clear-mode entries in the same order as above, so the codes line up at
                // index 0 and 1 in either language.
                di = new DataItem
                {
                    name = "0-Reset to Zero After Read",
                    value = CONST_REGCLEARCONFIG_AUTO
                };
                userConfigRegClearConfig.Add(di);
                di = new DataItem
                {
                    name = "1-Reset to Zero By Command",
                    value = CONST_REGCLEARCONFIG_MANUAL
                };
                userConfigRegClearConfig.Add(di);
            }


            // The sensor-type and temp-sensor lists sit outside the language branches. They get
            // the same labels whatever the setting is.
            di = new DataItem
            {
                name = "DigiTS-温度传感器链",
                value = CONST_SENSORTYPE_DIGITS
            };
            factoryConfigSensorType.Add(di);

            // Temp-sensor entries are added in code order 0 to 3, so each index matches its code.
            // The last entry is labelled as the default combined choice.
            di = new DataItem
            {
                name = "M1601-0",
                value = CONST_TEMPSENSOR_M1601_0
            };
            factoryConfigTempSensor.Add(di);
            di = new DataItem
            {
                name = "M1601-1",
                value = CONST_TEMPSENSOR_M1601_1
            };

            factoryConfigTempSensor.Add(di);
            di = new DataItem
            {
                name = "SHT45",
                value = CONST_TEMPSENSOR_SHT4X
            };

            factoryConfigTempSensor.Add(di);
            di = new DataItem
            {
                name = "[默认]M1601互为备份",
                value = CONST_TEMPSENSOR_ALL
            };

            factoryConfigTempSensor.Add(di);

            // The array holds 255 elements, indexes 0 to 254.
            arrayModbusSlaveAddress = new int[255];
            // The loop starts at 1, so element 0 keeps its default of 0 and elements 1 to 254 hold
            // their own index. For example, arrayModbusSlaveAddress[17] is 17.
            for (int i = 1; i < 255; i++)
            {
                arrayModbusSlaveAddress[i] = i;
            }
        }
    }
}
