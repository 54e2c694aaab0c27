/*
 * Holds the register map and option codes used to configure a DigiTHP Gen2 sensor over a serial
 * link, plus the shared option lists a settings screen can bind to. The address constants fall
 * into blocks: integer measurements from 0x00, user settings at 0x20, communication, device and
 * tag registers from 0x200, float measurements from 0x1000, and product, debug and factory
 * registers from 0xF000. The static constructor runs once, before the class is first used. It
 * reads the language setting and fills each ArrayList with DataItem entries that pair a display
 * label with the code the device stores. These lists are static, so every caller shares them, and
 * their labels keep the language read at that first use.
 */
using System.Collections;
using System.IO.Ports;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiTHPGen2
{
    public class DigiTHPGen2DataModel
    {
        /// <summary>
        /// Filled once by the static constructor in display order. In every list except
        /// commDatabits, an entry's position equals its value, so index 1 of tempUnit holds code 1
        /// (Fahrenheit).
        /// </summary>
        public static ArrayList tempUnit = new ArrayList();
        public static ArrayList sensorType = new ArrayList();
        public static ArrayList tempSensor = new ArrayList();

        public static ArrayList commBaudrate = new ArrayList();
        public static ArrayList commProtocol = new ArrayList();
        public static ArrayList commParity = new ArrayList();
        /// <summary>
        /// Holds a single entry whose value is SERCOMM_DATABITS_8 (1) at index 0, so a selected
        /// index here cannot be written to the device as the code.
        /// </summary>
        public static ArrayList commDatabits = new ArrayList();
        public static ArrayList commStopbits = new ArrayList();

        public static readonly ushort MODULEINFO_PRODUCT_SERIES = 0x0306;
        /// <summary>
        /// This is const rather than static readonly like its neighbours, so it can be used in case
        /// labels and attributes, and it is copied into calling code when that code is compiled.
        /// </summary>
        public const ushort MODULEINFO_PRODUCT_NUMBER = 10;
        public static readonly ushort MODULEINFO_VERSION_HARDWARE = 1;
        public static readonly ushort MODULEINFO_VERSION_SOFTWARE = 0;

        /// <summary>
        /// These are codes the device stores, not physical rates or settings: writing 3 to
        /// MBR_USART_BAUDRATE selects 9600 bps, and writing 0 to MBR_USART_PROTOCOL selects
        /// Modbus-RTU.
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

        public static readonly ushort CONST_TEMPUNIT_C = 0;
        public static readonly ushort CONST_TEMPUNIT_F = 1;
        public static readonly ushort CONST_SENSORTYPE_TH = 0;
        public static readonly ushort CONST_SENSORTYPE_THP = 1;
        /// <summary>
        /// These bounds are short values. Read in the 0.01 degC unit of REG_USERCONFIG_TEMPOFFSET,
        /// -1000 and 1000 span -10.00 to +10.00 degC, with 0 as the default.
        /// </summary>
        public static readonly short CONST_TEMPOFFSET_MIN = -1000;
        public static readonly short CONST_TEMPOFFSET_DEFAULT = 0;
        public static readonly short CONST_TEMPOFFSET_MAX = 1000;

        public static int CONST_SENSORTYPE_TEMP = 0;
        public static int CONST_TEMPSENSOR_NTC = 0;
        public static int CONST_TEMPSENSOR_SHT40 = 1;
        public static int CONST_TEMPSENSOR_SHT40_NTC_BKUP = 2;

        /// <summary>
        /// Paired by name with MBR_D_DEBUGENABLE_PASSWORD1 and MBR_D_DEBUGENABLE_PASSWORD2.
        /// </summary>
        public static ushort DEBUGENABLE_PASSWORD1 = 0x079D;
        public static ushort DEBUGENABLE_PASSWORD2 = 0x07A1;
        // === REG_MEAS : 测量值寄存器，测量值为定点数，如SENSOR_Temperature为实际值乘以100的整数。
        public static ushort REG_MEAS_NUM = 16;
        /// <summary>
        /// Sixteen consecutive integer registers, 0x00 to 0x0F, matching REG_MEAS_NUM. Using the
        /// x100 scaling, a raw temperature of 2534 reads as 25.34, and -512 reads as -5.12.
        /// </summary>
        public static ushort REG_MEAS_TEMPERATURE = 0x00;
        public static ushort REG_MEAS_HUMIDITY = 0x01;
        public static ushort REG_MEAS_DEWPOINT = 0x02;
        public static ushort REG_MEAS_PRESSURE = 0x03;
        public static ushort REG_MEAS_FROSTPOINT = 0x04;
        public static ushort REG_MEAS_VAPOURPRESSURE = 0x05;
        public static ushort REG_MEAS_VAPOURCONCENTRATION = 0x06;
        public static ushort REG_MEAS_CLOUDBASEREFBYSTATION = 0x07;
        public static ushort REG_MEAS_ALTITUDEREFBYSEALEVEL = 0x08;
        public static ushort REG_MEAS_EX09 = 0x09;
        public static ushort REG_MEAS_EX10 = 0x0A;
        public static ushort REG_MEAS_EX11 = 0x0B;
        public static ushort REG_MEAS_EX12 = 0x0C;
        public static ushort REG_MEAS_EX13 = 0x0D;
        public static ushort REG_MEAS_EX14 = 0x0E;
        public static ushort REG_MEAS_EX15 = 0x0F;

        // === REG_USERCONFIG : 存储在EEPROM中的用户配置参数(地址偏移量 =>(0x20, 0x2F))
        public static ushort REG_USERCONFIG_NUM = 2;
        /// <summary>
        /// REG_USERCONFIG_NUM (2) covers only these two addresses, 0x20 and 0x21, inside the
        /// reserved 0x20 to 0x2F span.
        /// </summary>
        public static ushort REG_USERCONFIG_TEMPUNIT = (0x20 + 0x00);   // Temperature measurement unit(Celsius/Fahrenheit)
        public static ushort REG_USERCONFIG_TEMPOFFSET = (0x20 + 0x01);   // System temperature offset, unit is 0.01degC

        // === MBR_USART : 通讯参数(线圈)，存储在EEPROM中的通讯参数
        public static ushort MBR_USART_NUM = 8;
        /// <summary>
        /// The eight communication registers run from 0x200 to 0x207, matching MBR_USART_NUM. The
        /// baud rate, protocol, parity, data bits and stop bits registers take the SERCOMM_ codes
        /// above, not raw values.
        /// </summary>
        public static ushort MBR_USART_ADDRESS = (0x200 + 0x00);     // Modbus地址(1 ~ 247)
        public static ushort MBR_USART_BAUDRATE = (0x200 + 0x01);     // USART波特率
        public static ushort MBR_USART_PROTOCOL = (0x200 + 0x02);     // 通讯协议
        public static ushort MBR_USART_PARITY = (0x200 + 0x03);     // 校验
        public static ushort MBR_USART_DATABITS = (0x200 + 0x04);     // 数据位数(7/8)
        public static ushort MBR_USART_STOPBITS = (0x200 + 0x05);     // 停止位(1/2)
        public static ushort MBR_USART_RESPONSEDELAY = (0x200 + 0x06);     // 应答延时(4 ~ 250ms)
        public static ushort MBR_USART_ACTIVEOUTPUTINTERVAL = (0x200 + 0x07);     // 开启主动输出时, 数据的发送间隔(10 ~ 60000ms)

        // === MBR_DEVICE特殊参数(线圈)，存储在EEPROM中
        public static ushort MBR_DEVICE_NAMEVERSION_NUM = 4;
        /// <summary>
        /// Four consecutive registers from 0x210 to 0x213, matching MBR_DEVICE_NAMEVERSION_NUM.
        /// </summary>
        public static ushort MBR_DEVICE_MODULENAME1 = (0x200 + 0x10); // ModuleName+ModuleVersion+More1
        public static ushort MBR_DEVICE_MODULENAME2 = (0x200 + 0x11); // ModuleName+ModuleVersion+More2
        public static ushort MBR_DEVICE_VERSION1 = (0x200 + 0x12); // ModuleName+ModuleVersion+More3
        public static ushort MBR_DEVICE_VERSION2 = (0x200 + 0x13); // ModuleName+ModuleVersion+More4

        // USER TAG，总共为8bytes值存储，存储在EEPROM中
        public static ushort MBR_USERTAG_NUM = 4;
        /// <summary>
        /// Four 16-bit registers from 0x220 to 0x223 give 4 x 2 = 8 bytes, which is the 8-byte tag
        /// size the comments state.
        /// </summary>
        public static ushort MBR_USERTAG_0 = (0x200 + 0x20); // USER TAG，共8Byte
        public static ushort MBR_USERTAG_1 = (0x200 + 0x21); // USER TAG，共8Byte
        public static ushort MBR_USERTAG_2 = (0x200 + 0x22); // USER TAG，共8Byte
        public static ushort MBR_USERTAG_3 = (0x200 + 0x23); // USER TAG，共8Byte


        /// <summary>
        /// 测量值(浮点数): REG_MEAS
        /// 寄存器地址 = (MEASURE_OFFSET + EQUIPMENT_ADDR)，其中MEASURE_OFFSET=0x1000；
        /// 这组寄存器共32个；
        /// </summary>
        public static ushort REG_MEAS_FLOAT_NUM = 32;
        /// <summary>
        /// Each float measurement spans two 16-bit registers, so item n sits at 0x1000 + 2n.
        /// Humidity (n = 1) is at 0x1002, EX15 (n = 15) is at 0x101E, and 16 items x 2 gives
        /// REG_MEAS_FLOAT_NUM = 32. Items keep the same order as the integer REG_MEAS block.
        /// </summary>
        public static ushort REG_MEAS_FLOAT_TEMPERATURE = (0x1000 + 0x00);
        public static ushort REG_MEAS_FLOAT_HUMIDITY = (0x1002);
        public static ushort REG_MEAS_FLOAT_DEWPOINT = (0x1004);
        public static ushort REG_MEAS_FLOAT_PRESSURE = (0x1006);
        public static ushort REG_MEAS_FLOAT_FROSTPOINT = (0x1008);
        public static ushort REG_MEAS_FLOAT_VAPOURPRESSURE = (0x100A);
        public static ushort REG_MEAS_FLOAT_VAPOURCONCENTRATION = (0x100C);
        public static ushort REG_MEAS_FLOAT_CLOUDBASEREFBYSTATION = (0x100E);
        public static ushort REG_MEAS_FLOAT_ALTITUDEREFBYSEALEVEL = (0x1010);
        public static ushort REG_MEAS_FLOAT_EX09 = (0x1012);
        public static ushort REG_MEAS_FLOAT_EX10 = (0x1014);
        public static ushort REG_MEAS_FLOAT_EX11 = (0x1016);
        public static ushort REG_MEAS_FLOAT_EX12 = (0x1018);
        public static ushort REG_MEAS_FLOAT_EX13 = (0x101A);
        public static ushort REG_MEAS_FLOAT_EX14 = (0x101C);
        public static ushort REG_MEAS_FLOAT_EX15 = (0x101E);

        // === MBR_D_MODINFO : MODBUS数字量线圈参数(MBR_D_)的低位MODBUS产品信息
        public static ushort MBR_D_MODINFO_NUM = 4;
        /// <summary>
        /// Four product-information registers from 0xF000 to 0xF003, matching MBR_D_MODINFO_NUM.
        /// </summary>
        public static ushort MBR_D_MODINFO_YYYY = (0xF000 + 0x00);
        public static ushort MBR_D_MODINFO_MMDD = (0xF000 + 0x01);
        public static ushort MBR_D_MODINFO_HHMM = (0xF000 + 0x02);
        public static ushort MBR_D_MODINFO_PRODUCTID = (0xF000 + 0x03);

        // === MBR_D : MODBUS数字量线圈参数，低8位由配置页决定，高8位(0xF000 ~ 0xFFFF)由出厂设置决定
        public static ushort MBR_D_MEASUREMODE = (0xF000 + 0x10);
        public static ushort MBR_D_RESTART = (0xF000 + 0x11);
        public static ushort MBR_D_SYSTEMOFFSET = (0xF000 + 0x12);

        /// <summary>
        /// Counts the two consecutive addresses 0xF005 and 0xF006 that follow.
        /// </summary>
        public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM = 0x02;
        public static ushort MBR_D_DEBUGENABLE_PASSWORD1 = 0xF000 + 0x05;
        public static ushort MBR_D_DEBUGENABLE_PASSWORD2 = 0xF000 + 0x06;

        // === MBR_FACTORYCONFIG : 出厂设置参数，存储在EEPROM中的MODBUS数字量线圈参数(MBR_D_)的高位
        public static ushort MBR_FACTORYCONFIG_NUM = 2;
        /// <summary>
        /// MBR_FACTORYCONFIG_NUM (2) covers 0xF010 and 0xF011. Their values are the
        /// CONST_SENSORTYPE_ and CONST_TEMPSENSOR_ codes listed in sensorType and tempSensor.
        /// </summary>
        public static ushort MBR_FACTORYCONFIG_SENSORTYPE = (0xF000 + 0x10);
        public static ushort MBR_FACTORYCONFIG_TEMPSENSOR = (0xF000 + 0x11);

        /// <summary>
        /// 原厂设置, 测量值(整型数): REG_FACTORYMEAS
        /// 寄存器地址 = (FACTORY_MEASURE_OFFSET + EQUIPMENT_ADDR)，其中FACTORY_MEASURE_OFFSET=0xF020；
        /// 这组寄存器共3个；
        /// </summary>
        public static ushort REG_FACTORYMEAS_NUM = 3;
        /// <summary>
        /// Three consecutive registers from 0xF020 to 0xF022, matching REG_FACTORYMEAS_NUM. The
        /// 0xF021 and 0xF022 entries are written as their own base plus zero, which yields the same
        /// consecutive addresses.
        /// </summary>
        public static ushort REG_FACTORYMEAS_TEMP_SHT40 = (0xF020 + 0x00);
        public static ushort REG_FACTORYMEAS_TEMP_NTC = (0xF021 + 0x00);
        public static ushort REG_FACTORYMEAS_TEMP_NTC_RAWAD = (0xF022 + 0x00);


        /// <summary>
        /// The runtime calls this once, before any static member is first accessed. The order of
        /// the Add calls sets each list's display order, so reordering them changes which value
        /// sits at each index.
        /// </summary>
        static DigiTHPGen2DataModel()
        {
            // A new DataItem is created before every Add, so each list entry is its own item.
            DataItem ditem = new DataItem();
            ditem.name = "1200bps";
            ditem.value = SERCOMM_BAUDRATE_1200;
            commBaudrate.Add(ditem);
            ditem = new DataItem();
            ditem.name = "2400bps";
            ditem.value = SERCOMM_BAUDRATE_2400;
            commBaudrate.Add(ditem);
            ditem = new DataItem();
            ditem.name = "4800bps";
            ditem.value = SERCOMM_BAUDRATE_4800;
            commBaudrate.Add(ditem);
            ditem = new DataItem();
            ditem.name = "9600bps";
            ditem.value = SERCOMM_BAUDRATE_9600;
            commBaudrate.Add(ditem);
            ditem = new DataItem();
            ditem.name = "19200bps";
            ditem.value = SERCOMM_BAUDRATE_19200;
            commBaudrate.Add(ditem);
            ditem = new DataItem();
            ditem.name = "38400bps";
            ditem.value = SERCOMM_BAUDRATE_38400;
            commBaudrate.Add(ditem);
            // commProtocol receives only the Modbus-RTU entry, even though four protocol codes are
            // defined above.
            ditem = new DataItem();
            ditem.name = "Modbus-RTU";
            ditem.value = SERCOMM_PROTOCOL_MODRTU;
            commProtocol.Add(ditem);

            // Read only here, so a language change made later in the same process does not relabel
            // the lists. Index 0 selects Chinese labels, and any other value selects English.
            int languageIdx = Settings.Default.LANGUAGE_IDX;
            // Both branches add the same values in the same order and differ only in labels, so
            // code that matches on value works in either language.
            if (languageIdx == 0)
            {
                ditem = new DataItem();
                ditem.name = "无校验";
                ditem.value = SERCOMM_PARITY_NONE;
                commParity.Add(ditem);
                ditem = new DataItem();
                ditem.name = "偶校验";
                ditem.value = SERCOMM_PARITY_EVEN;
                commParity.Add(ditem);
                ditem = new DataItem();
                ditem.name = "奇校验";
                ditem.value = SERCOMM_PARITY_ODD;
                commParity.Add(ditem);
            }
            else
            {
                ditem = new DataItem();
                ditem.name = "NONE";
                ditem.value = SERCOMM_PARITY_NONE;
                commParity.Add(ditem);
                ditem = new DataItem();
                ditem.name = "EVEN";
                ditem.value = SERCOMM_PARITY_EVEN;
                commParity.Add(ditem);
                ditem = new DataItem();
                ditem.name = "ODD";
                ditem.value = SERCOMM_PARITY_ODD;
                commParity.Add(ditem);
            }

            // Branches again on the same language index, this time for data bits, stop bits and
            // temperature units.
            if (languageIdx == 0)
            {
                ditem = new DataItem();
                ditem.name = "8位";
                ditem.value = SERCOMM_DATABITS_8;
                commDatabits.Add(ditem);

                ditem = new DataItem();
                ditem.name = "1位";
                ditem.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(ditem);
                ditem = new DataItem();
                ditem.name = "2位";
                ditem.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(ditem);

                ditem = new DataItem();
                ditem.name = "摄氏度(℃)";
                ditem.value = CONST_TEMPUNIT_C;
                tempUnit.Add(ditem);
                ditem = new DataItem();
                ditem.name = "华氏度(℉)";
                ditem.value = CONST_TEMPUNIT_F;
                tempUnit.Add(ditem);
            }
            else
            {
                ditem = new DataItem();
                ditem.name = "8 Bit";
                ditem.value = SERCOMM_DATABITS_8;
                commDatabits.Add(ditem);

                ditem = new DataItem();
                ditem.name = "1 Bit";
                ditem.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(ditem);
                ditem = new DataItem();
                ditem.name = "2 Bit";
                ditem.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(ditem);

                ditem = new DataItem();
                ditem.name = "Celsius(℃)";
                ditem.value = CONST_TEMPUNIT_C;
                tempUnit.Add(ditem);
                ditem = new DataItem();
                ditem.name = "Fahrenheit(℉)";
                ditem.value = CONST_TEMPUNIT_F;
                tempUnit.Add(ditem);
            }

            // These labels are the same in both languages, so the entries are added outside the
            // language branches.
            ditem = new DataItem();
            ditem.name = "DigiTH-GEN2";
            ditem.value = CONST_SENSORTYPE_TH;
            sensorType.Add(ditem);
            ditem = new DataItem();
            ditem.name = "DigiTHP-GEN2";
            ditem.value = CONST_SENSORTYPE_THP;
            sensorType.Add(ditem);

            // Each entry's value is an int code at the same position as its index: NTC at 0, SHT40
            // at 1, and the combined option at 2.
            ditem = new DataItem();
            ditem.name = "NTC";
            ditem.value = CONST_TEMPSENSOR_NTC;
            tempSensor.Add(ditem);
            ditem = new DataItem();
            ditem.name = "SHT40";
            ditem.value = CONST_TEMPSENSOR_SHT40;
            tempSensor.Add(ditem);
            ditem = new DataItem();
            ditem.name = "SHT40(NTC备份)";
            ditem.value = CONST_TEMPSENSOR_SHT40_NTC_BKUP;
            tempSensor.Add(ditem);
        }
    }
}
