/*
 * Supplies the DigiTEMP screens with option lists, device codes and Modbus register addresses.
 * Each option list pairs a display label with the numeric code stored for it. The static
 * constructor fills every list once, before any static member of the class is first used. At that
 * moment it picks Chinese or English labels from Settings.Default.LANGUAGE_IDX, so changing the
 * setting later does not relabel the lists. Register addresses come in blocks: each *_NUM field
 * counts the consecutive registers that start at the block's first address.
 */
using System.Collections;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiTEMP
{
    /// <summary>
    /// The eight ArrayLists below are untyped, so each element has to be cast back to DataItem when
    /// read. List position follows the order of insertion in the static constructor. List index and
    /// stored code agree only where codes were added in order from 0. For example, commDatabits
    /// holds a single item at index 0 whose value is 1.
    /// </summary>
    public class DigiTEMPDataModel
    {
        // 通讯波特率
        public static ArrayList commBaudrate = new ArrayList();

        // 通讯协议
        public static ArrayList commProtocol = new ArrayList();

        // 校验方式
        public static ArrayList commParity = new ArrayList();

        // 数据位
        public static ArrayList commDatabits = new ArrayList();

        // 停止位
        public static ArrayList commStopbits = new ArrayList();

        // 温度单位
        public static ArrayList tempUnit = new ArrayList();

        // 传感器类型
        public static ArrayList sensorType = new ArrayList();

        // 温度传感器
        public static ArrayList tempSensor = new ArrayList();

        // 模块识别码
        public static readonly ushort MODULEINFO_PRODUCT_SERIES = 0x0305;
        /// <summary>
        /// Unlike its neighbours this one is const, so its value is compiled into callers and
        /// reading it does not trigger the static constructor.
        /// </summary>
        public const ushort MODULEINFO_PRODUCT_NUMBER = 0x000A;
        public static readonly ushort MODULEINFO_VERSION_HARDWARE = 0x0001;
        public static readonly ushort MODULEINFO_VERSION_SOFTWARE = 0x0000;

        // 波特率
        public static readonly ushort SERCOMM_BAUDRATE_1200 = 0;
        /// <summary>
        /// These are codes, not bit rates: 9600 bps is stored as 3. Only codes 0 to 5 get an item
        /// in commBaudrate, so the 57600 and 115200 codes have no list entry.
        /// </summary>
        public static readonly ushort SERCOMM_BAUDRATE_2400 = 1;
        public static readonly ushort SERCOMM_BAUDRATE_4800 = 2;
        public static readonly ushort SERCOMM_BAUDRATE_9600 = 3;
        public static readonly ushort SERCOMM_BAUDRATE_19200 = 4;
        public static readonly ushort SERCOMM_BAUDRATE_38400 = 5;
        public static readonly ushort SERCOMM_BAUDRATE_57600 = 6;
        public static readonly ushort SERCOMM_BAUDRATE_115200 = 7;

        // 通讯协议
        public static readonly ushort SERCOMM_PROTOCOL_MODRTU = 0;
        /// <summary>
        /// Only code 0, Modbus-RTU, is added to commProtocol; codes 1 to 4 exist here but are not
        /// offered in the list.
        /// </summary>
        public static readonly ushort SERCOMM_PROTOCOL_MODASC = 1;
        public static readonly ushort SERCOMM_PROTOCOL_ADAM = 2;
        public static readonly ushort SERCOMM_PROTOCOL_ADAMCHECKSUM = 3;
        public static readonly ushort SERCOMM_PROTOCOL_UDF_ZENRANO = 4;

        // 校验
        public static readonly ushort SERCOMM_PARITY_NONE = 0;
        /// <summary>
        /// The same three codes are used for both the Chinese and the English parity labels.
        /// </summary>
        public static readonly ushort SERCOMM_PARITY_EVEN = 1;
        public static readonly ushort SERCOMM_PARITY_ODD = 2;

        // 数据位
        public static readonly ushort SERCOMM_DATABITS_7 = 0;
        /// <summary>
        /// Seven data bits is code 0 and eight is code 1; only the 8-bit option is added to
        /// commDatabits.
        /// </summary>
        public static readonly ushort SERCOMM_DATABITS_8 = 1;

        // 停止位
        public static readonly ushort SERCOMM_STOPBITS_1 = 0;
        public static readonly ushort SERCOMM_STOPBITS_2 = 1;

        // 温度单位
        public static readonly ushort CONST_TEMPUNIT_C = 0;
        /// <summary>
        /// Codes 0 to 2 are added to tempUnit in this order, so each item's index equals its code.
        /// </summary>
        public static readonly ushort CONST_TEMPUNIT_F = 1;
        public static readonly ushort CONST_TEMPUNIT_K = 2;

        /// <summary>
        /// Declared as short, not ushort, so that negative offsets down to -1000 fit; the default
        /// of 0 sits midway in the range.
        /// </summary>
        public static readonly short CONST_TEMPOFFSET_MIN = -1000;
        public static readonly short CONST_TEMPOFFSET_DEFAULT = 0;
        public static readonly short CONST_TEMPOFFSET_MAX = 1000;

        // 设备类型
        public static int CONST_SENSORTYPE_TEMP = 0x0000;

        // 温度传感器
        public static int CONST_TEMPSENSOR_NTC = 0x0000;
        /// <summary>
        /// Unlike the ushort codes above, the sensor codes are int and are neither const nor
        /// readonly, so any code can reassign them.
        /// </summary>
        public static int CONST_TEMPSENSOR_SHT40 = 0x0001;
        public static int CONST_TEMPSENSOR_SHT40_NTC_BKUP = 0x0002;

        // 开启调试模式密码
        public static ushort DEBUGENABLE_PASSWORD1 = 0x079D;
        /// <summary>
        /// Named as the values that pair with MBR_D_DEBUGENABLE_PASSWORD1 and 2, two consecutive
        /// holding registers.
        /// </summary>
        public static ushort DEBUGENABLE_PASSWORD2 = 0x07A1;

        // 寄存器地址
        // REMOTE_READ_REGISTER
        // REMOTE_READ_DIGITAL_INPUT
        public static ushort REG_MEAS_NUM = 16;
        /// <summary>
        /// Temperature sits at address 0 and EX01 to EX15 follow it. Reading REG_MEAS_NUM = 16
        /// registers from address 0 therefore covers addresses 0 through 15.
        /// </summary>
        public static ushort REG_MEAS_TEMPERATURE = 0;
        public static ushort REG_MEAS_EX01 = 1;
        public static ushort REG_MEAS_EX02 = 2;
        public static ushort REG_MEAS_EX03 = 3;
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

        /// <summary>
        /// Two registers starting at 32: the unit code at 32 and the signed offset at 33.
        /// </summary>
        public static ushort REG_USERCONFIG_NUM = 2;
        public static ushort REG_USERCONFIG_TEMPUNIT = 32;
        public static ushort REG_USERCONFIG_TEMPOFFSET = 33;

        // HOLDING_REGISTER_ESSENTAIL
        public static ushort MBR_USART_NUM = 8;
        /// <summary>
        /// Eight consecutive registers from 512 to 519. A block read of MBR_USART_NUM from
        /// MBR_USART_ADDRESS returns them in the order listed.
        /// </summary>
        public static ushort MBR_USART_ADDRESS = 512;
        public static ushort MBR_USART_BAUDRATE = 513;
        public static ushort MBR_USART_PROTOCOL = 514;
        public static ushort MBR_USART_PARITY = 515;
        public static ushort MBR_USART_DATABITS = 516;
        public static ushort MBR_USART_STOPBITS = 517;
        public static ushort MBR_USART_RESPONSEDELAY = 518;
        public static ushort MBR_USART_ACTIVEOUTPUTINTERVAL = 519;

        public static ushort MBR_USERTAG_NUM = 4;
        /// <summary>
        /// Four tag registers from 544 to 547, matching MBR_USERTAG_NUM.
        /// </summary>
        public static ushort MBR_USERTAG_0 = 544;
        public static ushort MBR_USERTAG_1 = 545;
        public static ushort MBR_USERTAG_2 = 546;
        public static ushort MBR_USERTAG_3 = 547;

        public static ushort MBR_DEVICE_NAMEVERSION_NUM = 4;
        /// <summary>
        /// Module name and version take two registers each, together filling 528 to 531. This block
        /// lies between the USART block and the user tags.
        /// </summary>
        public static ushort MBR_DEVICE_MODULENAME1 = 528;
        public static ushort MBR_DEVICE_MODULENAME2 = 529;
        public static ushort MBR_DEVICE_VERSION1 = 530;
        public static ushort MBR_DEVICE_VERSION2 = 531;

        // HOLDING_REGISTER_NONESSENTIAL
        public static ushort MBR_D_MODINFO_NUM = 4;
        /// <summary>
        /// The module-info block starts at 61440 and counts four registers, ending at PRODUCTID
        /// (61443). The debug password registers start further on, at 61445.
        /// </summary>
        public static ushort MBR_D_MODINFO_YYYY = 61440;
        public static ushort MBR_D_MODINFO_MMDD = 61441;
        public static ushort MBR_D_MODINFO_HHMM = 61442;
        public static ushort MBR_D_MODINFO_PRODUCTID = 61443;
        public static ushort MBR_D_MEASUREMODE = 61456;
        public static ushort MBR_D_RESTART = 61457;
        public static ushort MBR_D_SYSTEMOFFSET = 61458;

        public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM = 2;
        /// <summary>
        /// Two consecutive registers, 61445 and 61446, matching MBR_D_DEBUGENABLE_PASSWORD_NUM.
        /// </summary>
        public static ushort MBR_D_DEBUGENABLE_PASSWORD1 = 61445;
        public static ushort MBR_D_DEBUGENABLE_PASSWORD2 = 61446;

        // HOLDING_REGISTER_FACTORYCFG
        public static ushort MBR_FACTORYCONFIG_NUM = 2;
        /// <summary>
        /// Two registers, 61456 and 61457, holding codes from the sensorType and tempSensor sets.
        /// </summary>
        public static ushort MBR_FACTORYCONFIG_SENSORTYPE = 61456;
        public static ushort MBR_FACTORYCONFIG_TEMPSENSOR = 61457;

        // REMOTE_READ_REGISTER
        public static ushort REG_FACTORYMEAS_NUM = 3;
        /// <summary>
        /// Three consecutive registers from 61472 to 61474, so one read of REG_FACTORYMEAS_NUM from
        /// the SHT40 address returns all three values.
        /// </summary>
        public static ushort REG_FACTORYMEAS_TEMP_SHT40 = 61472;
        public static ushort REG_FACTORYMEAS_TEMP_NTC = 61473;
        public static ushort REG_FACTORYMEAS_TEMP_NTC_RAWAD = 61474;

        /// <summary>
        /// The runtime runs this constructor once, before the first access to a static member. The
        /// local dataItem is reused, but a new DataItem is created before each Add. ArrayList
        /// stores references, so reusing a single instance would make every entry the same object
        /// and leave them all with the last name and value.
        /// </summary>
        static DigiTEMPDataModel()
        {
            // 波特率
            DataItem dataItem = new DataItem();
            // Six baud items are added in ascending code order, 0 through 5, so list index matches
            // code.
            dataItem.name = "1200bps";
            dataItem.value = SERCOMM_BAUDRATE_1200;
            commBaudrate.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "2400bps";
            dataItem.value = SERCOMM_BAUDRATE_2400;
            commBaudrate.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "4800bps";
            dataItem.value = SERCOMM_BAUDRATE_4800;
            commBaudrate.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "9600bps";
            dataItem.value = SERCOMM_BAUDRATE_9600;
            commBaudrate.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "19200bps";
            dataItem.value = SERCOMM_BAUDRATE_19200;
            commBaudrate.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "38400bps";
            dataItem.value = SERCOMM_BAUDRATE_38400;
            commBaudrate.Add(dataItem);

            // 通讯协议
            dataItem = new DataItem();
            dataItem.name = "Modbus-RTU";
            dataItem.value = SERCOMM_PROTOCOL_MODRTU;
            commProtocol.Add(dataItem);

            // 校验
            if (Settings.Default.LANGUAGE_IDX == 0){
                dataItem = new DataItem();
                dataItem.name = "无校验";
                dataItem.value = SERCOMM_PARITY_NONE;
                commParity.Add(dataItem);

                dataItem = new DataItem();
                dataItem.name = "偶校验";
                dataItem.value = SERCOMM_PARITY_EVEN;
                commParity.Add(dataItem);

                dataItem = new DataItem();
                dataItem.name = "奇校验";
                dataItem.value = SERCOMM_PARITY_ODD;
                commParity.Add(dataItem);
            } else {
                dataItem = new DataItem();
                dataItem.name = "NONE";
                dataItem.value = SERCOMM_PARITY_NONE;
                commParity.Add(dataItem);

                dataItem = new DataItem();
                dataItem.name = "EVEN";
                dataItem.value = SERCOMM_PARITY_EVEN;
                commParity.Add(dataItem);

                dataItem = new DataItem();
                dataItem.name = "ODD";
                dataItem.value = SERCOMM_PARITY_ODD;
                commParity.Add(dataItem);
            }
            

            // 数据位
            if(Settings.Default.LANGUAGE_IDX == 0){
                dataItem = new DataItem();
                dataItem.name = "8位";
                dataItem.value = SERCOMM_DATABITS_8;
                commDatabits.Add(dataItem);

                // Stop-bit codes 0 and 1 are added in order, so index and code agree for this
                // list.
                dataItem = new DataItem();
                dataItem.name = "1位";
                dataItem.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(dataItem);

                dataItem = new DataItem();
                dataItem.name = "2位";
                dataItem.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(dataItem);


                // 温度单位
                dataItem = new DataItem();
                // The temperature units follow the stop bits here and are added in code order 0,
                // 1, 2.
                dataItem.name = "摄氏度(℃)";
                dataItem.value = CONST_TEMPUNIT_C;
                tempUnit.Add(dataItem);

                dataItem = new DataItem();
                dataItem.name = "华氏度(℉)";
                dataItem.value = CONST_TEMPUNIT_F;
                tempUnit.Add(dataItem);

                dataItem = new DataItem();
                dataItem.name = "开氏度(K)";
                dataItem.value = CONST_TEMPUNIT_K;
                tempUnit.Add(dataItem);
            } else {
                // The English branch repeats the Chinese one item for item, with English label
                // text.
                dataItem = new DataItem();
                dataItem.name = "8 Bit";
                dataItem.value = SERCOMM_DATABITS_8;
                commDatabits.Add(dataItem);

                dataItem = new DataItem();
                dataItem.name = "1 Bit";
                dataItem.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(dataItem);

                dataItem = new DataItem();
                dataItem.name = "2 Bit";
                dataItem.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(dataItem);

                // 温度单位
                dataItem = new DataItem();
                dataItem.name = "Celsius(℃)";
                dataItem.value = CONST_TEMPUNIT_C;
                tempUnit.Add(dataItem);

                dataItem = new DataItem();
                dataItem.name = "Fahrenheit(℉)";
                dataItem.value = CONST_TEMPUNIT_F;
                tempUnit.Add(dataItem);

                dataItem = new DataItem();
                dataItem.name = "Kelvin(K)";
                dataItem.value = CONST_TEMPUNIT_K;
                tempUnit.Add(dataItem);
            }

            // 设备类型
            dataItem = new DataItem();
            // The sensor-type and sensor labels are added after the language branches, so both
            // languages see the same text.
            dataItem.name = "温度";
            dataItem.value = CONST_SENSORTYPE_TEMP;
            sensorType.Add(dataItem);

            // 温度传感器
            dataItem = new DataItem();
            // Sensor codes 0 to 2 are added in order, so each tempSensor index equals the code it
            // carries.
            dataItem.name = "NTC";
            dataItem.value = CONST_TEMPSENSOR_NTC;
            tempSensor.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "SHT40";
            dataItem.value = CONST_TEMPSENSOR_SHT40;
            tempSensor.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "SHT40(NTC备份)";
            dataItem.value = CONST_TEMPSENSOR_SHT40_NTC_BKUP;
            tempSensor.Add(dataItem);


        }
    }
}
