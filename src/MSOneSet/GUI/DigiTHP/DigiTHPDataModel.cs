/*
 * Holds the DigiTHP device's register addresses and the codes it stores in them, plus static
 * ArrayLists of DataItem pairs that match each display label with the code to write. The static
 * constructor fills the lists once, before the class is first used, so UI code can bind to them
 * and send item.value to the device. The serial settings here are device codes, not physical
 * values: baud rates are indices from 0 to 7, and the parity numbering differs from UsartParity.
 * Values therefore must not be swapped with the Common lists or enums without mapping them first.
 */
using Com.DrasaRen.MSOneSet.Common;
using System.Collections;

namespace Com.DrasaRen.MSOneSet.GUI.DigiTHP
{
    /// <summary>
    /// 数字式气象变送器的数据模型
    /// </summary>
    public class DigiTHPDataModel
    {
        /// <summary>
        /// MODULEINFO_PRODUCT_NUMBER is const, so the C# compiler copies its value into calling
        /// code at build time, while the readonly statics are read at run time.
        /// </summary>
        public readonly static ushort MODULEINFO_PRODUCT_SERIES = 0x0302;
        public readonly static ushort MODULEINFO_VERSION_HARDWARE = 0x01;
        public readonly static ushort MODULEINFO_VERSION_SOFTWARE = 0x00;
        public const ushort MODULEINFO_PRODUCT_NUMBER = 0x000A;

        /// <summary>
        /// Baud rates as the device encodes them: an index from 0 (1200) to 7 (115200), not the bps
        /// value. For example, 9600 is written as 3, whereas Constant.commBaudrate stores 9600
        /// itself.
        /// </summary>
        public readonly static ushort SERCOMM_BAUDRATE_1200 = 0x00;
        public readonly static ushort SERCOMM_BAUDRATE_2400 = 0x01;
        public readonly static ushort SERCOMM_BAUDRATE_4800 = 0x02;
        public readonly static ushort SERCOMM_BAUDRATE_9600 = 0x03;
        public readonly static ushort SERCOMM_BAUDRATE_19200 = 0x04;
        public readonly static ushort SERCOMM_BAUDRATE_38400 = 0x05;
        public readonly static ushort SERCOMM_BAUDRATE_57600 = 0x06;
        public readonly static ushort SERCOMM_BAUDRATE_115200 = 0x07;


        /// <summary>
        /// Protocol codes; only Modbus-RTU (0) is placed in commProtocol below.
        /// </summary>
        public readonly static ushort SERCOMM_PROTOCOL_MODRTU = 0x00;
        public readonly static ushort SERCOMM_PROTOCOL_MODASC = 0x01;
        public readonly static ushort SERCOMM_PROTOCOL_ADAM = 0x02;
        public readonly static ushort SERCOMM_PROTOCOL_ADAMCHECKSUM = 0x03;

        /// <summary>
        /// Device parity codes: even is 1 and odd is 2, the reverse of UsartParity and
        /// Constant.commParity, where odd is 1 and even is 2.
        /// </summary>
        public readonly static ushort SERCOMM_PARITY_NONE = 0x00;
        public readonly static ushort SERCOMM_PARITY_EVEN = 0x01;//偶校验
        public readonly static ushort SERCOMM_PARITY_ODD = 0x02;//奇校验

        /// <summary>
        /// Data bits and stop bits are also codes (0 or 1), not the bit counts: 8 data bits is
        /// written as 1, and 2 stop bits as 1.
        /// </summary>
        public readonly static ushort SERCOMM_DATABITS_7 = 0x00;
        public readonly static ushort SERCOMM_DATABITS_8 = 0x01;

        public readonly static ushort SERCOMM_STOPBITS_1 = 0x00;
        public readonly static ushort SERCOMM_STOPBITS_2 = 0x01;

        /// <summary>
        /// 电压输出
        /// </summary>
        public static int CONST_OUTPUTTYPE_U = 0;

        /// <summary>
        /// 电压输出 + RS485
        /// </summary>
        public static int CONST_OUTPUTTYPE_U_RS485 = 1;

        /// <summary>
        /// 电流输出
        /// </summary>
        public static int CONST_OUTPUTTYPE_I = 2;

        /// <summary>
        /// 电流输出 + RS485
        /// </summary>
        public static int CONST_OUTPUTTYPE_I_RS485 = 3;


        /// <summary>
        /// RS485
        /// </summary>
        public static int CONST_OUTPUTTYPE_RS485 = 4;

        /// <summary>
        /// 气压传感器类型 MS5540
        /// </summary>
        public static int CONST_SENSORTYPE_MS5540 = 0;
        /// <summary>
        /// 气压传感器类型 MS5541
        /// </summary>
        public static int CONST_SENSORTYPE_MS5541 = 1;

        /// <summary>
        /// 温度量程 0~50°C
        /// </summary>
        public static int CONST_TEMPRANGE_0_50 = 0;
        /// <summary>
        /// 温度量程 -20~80°C
        /// </summary>
        public static int CONST_TEMPRANGE_NEG20_80 = 1;
        /// <summary>
        /// 温度量程 -40~80°C
        /// </summary>
        public static int CONST_TEMPRANGE_NEG40_80 = 2;
        /// <summary>
        /// 温度量程 -40~120°C
        /// </summary>
        public static int CONST_TEMPRANGE_NEG40_120 = 3;



        /// <summary>
        /// In every list filled here, an item's index equals its code, except in commDatabits,
        /// whose single item at index 0 has code 1.
        /// </summary>
        public static ArrayList commBaudrate = new ArrayList();
        public static ArrayList commProtocol = new ArrayList();
        public static ArrayList commParity = new ArrayList();
        public static ArrayList commDatabits = new ArrayList();
        public static ArrayList commStopbits = new ArrayList();
        public static ArrayList sensorType = new ArrayList();
        public static ArrayList outputType = new ArrayList();
        /// <summary>
        /// msUpperRange holds the four temperature range choices, coded 0 to 3, not upper-range
        /// values.
        /// </summary>
        public static ArrayList msUpperRange = new ArrayList();
        public static ArrayList luxAmp = new ArrayList();
        public static ArrayList tempUnit = new ArrayList();
        /// <summary>
        /// aqParamType0 and aqParamType1 receive identical labels and codes (temperature, humidity,
        /// dew point and pressure as 0 to 3), but as separate lists with their own DataItem
        /// objects.
        /// </summary>
        public static ArrayList aqParamType0 = new ArrayList();
        public static ArrayList aqParamType1 = new ArrayList();

        /// <summary>
        /// 开启调试模式的密码
        /// </summary>
        public static ushort DEBUGENABLE_PASSWORD1 = 0x079D;
        public static ushort DEBUGENABLE_PASSWORD2 = 0x07A1;

        /// <summary>
        /// DAC 模式
        /// </summary>
        public static ushort CONST_DACMODE_NORMAL = 0;
        /// <summary>
        /// DAC mode codes: 0 is normal, and 1 and 2 are the MIN and MAX modes.
        /// </summary>
        public static ushort CONST_DACMODE_MIN = 1;
        public static ushort CONST_DACMODE_MAX = 2;

        /// <summary>
        /// 温度单位
        /// </summary>
        public static ushort CONST_SENSORUSERCFG_TEMPUNIT_C = 0;
        /// <summary>
        /// Temperature unit codes, offered through tempUnit as ℃ (0) and ℉ (1).
        /// </summary>
        public static ushort CONST_SENSORUSERCFG_TEMPUNIT_F = 1;

        /// <summary>
        /// 高级参量
        /// </summary>
        public static ushort CONST_AQPARAMTYPE_TEMP = 0;
        /// <summary>
        /// These parameter codes, 0 to 3, fill both aqParamType lists; the REG_MEAS_ entries below
        /// use the same order.
        /// </summary>
        public static ushort CONST_AQPARAMTYPE_HUMI = 1;
        public static ushort CONST_AQPARAMTYPE_DEW = 2;
        public static ushort CONST_AQPARAMTYPE_BARO = 3;




        /// <summary>
        /// REG_MEAS_NUM = 4 counts the measurement values, and the REG_MEAS_ entries index them
        /// from 0 to 3: temperature, humidity, dew point, pressure.
        /// </summary>
        public static ushort REG_MEAS_NUM = 4;
        public static ushort REG_MEAS_TEMP = 0;
        public static ushort REG_MEAS_HUMI = 1;
        public static ushort REG_MEAS_DEW = 2;
        public static ushort REG_MEAS_BP = 3;

        /// <summary>
        /// Each _NUM constant equals the number of consecutive addresses in the group after it;
        /// here that is 8, from 0x0200 (address) to 0x0207 (active output interval).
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
        /// Four consecutive addresses, 0x210 to 0x213: two for the module name and two for the
        /// version.
        /// </summary>
        public static ushort MBR_DEVICE_NAMEVERSION_NUM = 4;
        public static ushort MBR_DEVICE_MODULENAME1 = 0x210;
        public static ushort MBR_DEVICE_MODULENAME2 = 0x211;
        public static ushort MBR_DEVICE_VERSION1 = 0x212;
        public static ushort MBR_DEVICE_VERSION2 = 0x213;

        /// <summary>
        /// One address, 0xEF00, which lies outside the 0x02xx serial block.
        /// </summary>
        public static ushort MBR_ADDTCFG_NUM = 1;
        public static ushort MBR_USART_SWITCHADDRESS = 0xEF00;

        /// <summary>
        /// Four consecutive addresses, 0xF000 to 0xF003, named for year, month-day, hour-minute and
        /// product ID.
        /// </summary>
        public static ushort MBR_D_MODINFO_NUM = 4;
        public static ushort MBR_D_MODINFO_YYYY = 0xF000;
        public static ushort MBR_D_MODINFO_MMDD = 0xF001;
        public static ushort MBR_D_MODINFO_HHMM = 0xF002;
        public static ushort MBR_D_MODINFO_PRODUCTID = 0xF003;

        /// <summary>
        /// 0xF010 is the same address as MBR_SENSORDEF_SENSORTYPE, so both names refer to one
        /// register.
        /// </summary>
        public static ushort MBR_D_MEASUREMODE = 0xF010;


        /// <summary>
        /// 0xF011 and 0xF012 equal MBR_SENSORDEF_OUTPUTTYPE and MBR_SENSORDEF_TEMPRANGE, so writing
        /// through the restart or system-offset names targets the same addresses as output type and
        /// temperature range.
        /// </summary>
        public static ushort MBR_D_RESTART = 0xF011;
        public static ushort MBR_D_SYSTEMOFFSET = 0xF012;


        /// <summary>
        /// Two consecutive addresses, 0xF005 and 0xF006, one for each password word.
        /// </summary>
        public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM = 2;
        public static ushort MBR_D_DEBUGENABLE_PASSWORD1 = 0xF005;
        public static ushort MBR_D_DEBUGENABLE_PASSWORD2 = 0xF006;


        /// <summary>
        /// Three consecutive addresses, 0xF010 to 0xF012, for sensor type, output type and
        /// temperature range, in the same order as the selection lists sensorType, outputType and
        /// msUpperRange.
        /// </summary>
        public static ushort MBR_SENSORDEF_NUM = 3;
        public static ushort MBR_SENSORDEF_SENSORTYPE = 0xF010;
        public static ushort MBR_SENSORDEF_OUTPUTTYPE = 0xF011;
        public static ushort MBR_SENSORDEF_TEMPRANGE = 0xF012;
          

        /// <summary>
        /// A single address, 0xF02F, placed directly before the DAC calibration block.
        /// </summary>
        public static ushort MBR_DACMODE_NUM = 1;
        public static ushort MBR_DACMODE = 0xF02F;

        /// <summary>
        /// Eight consecutive addresses, 0xF030 to 0xF037: four V-prefixed entries followed by four
        /// I-prefixed ones, each group running LOT, HIT, LOM, HIM.
        /// </summary>
        public static ushort MBR_DACCALIBIDX_NUM = 8;
        public static ushort MBR_DACCALIBIDX_VLOT = 0xF030;
        public static ushort MBR_DACCALIBIDX_VHIT = 0xF031;
        public static ushort MBR_DACCALIBIDX_VLOM = 0xF032;
        public static ushort MBR_DACCALIBIDX_VHIM = 0xF033;
        public static ushort MBR_DACCALIBIDX_ILOT = 0xF034;
        public static ushort MBR_DACCALIBIDX_IHIT = 0xF035;
        public static ushort MBR_DACCALIBIDX_ILOM = 0xF036;
        public static ushort MBR_DACCALIBIDX_IHIM = 0xF037;


        /// <summary>
        /// Two consecutive addresses, 0xF040 and 0xF041, named to match aqParamType0 and
        /// aqParamType1.
        /// </summary>
        public static ushort MBR_AQPARAMTYPE_NUM = 2;
        public static ushort MBR_AQPARAMTYPE0 = 0xF040;
        public static ushort MBR_AQPARAMTYPE1 = 0xF041;


        


        /// <summary>
        /// C# runs this once, after the static field initializers and before the first use of the
        /// class; it only appends, in the fixed order below, and never clears a list.
        /// </summary>
        static DigiTHPDataModel()
        {
            // 串口参数配置 - baudrate
            DataItem item;
            item = new DataItem();
            item.name = "1200bps";
            item.value = SERCOMM_BAUDRATE_1200;
            commBaudrate.Add(item);

            // Each step up the list raises the code by one; the list stops at 38400 (code 5).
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

            // 串口参数配置 - protocol
            item = new DataItem();
            // Only Modbus-RTU is listed, so commProtocol has a single item with code 0.
            item.name = "Modbus-RTU";
            item.value = SERCOMM_PROTOCOL_MODRTU;
            commProtocol.Add(item);

            // 串口参数配置 - parity
            item = new DataItem();
            // Parity items are added as none, even, odd, so their indices 0, 1 and 2 equal their
            // device codes.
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

            // 串口参数配置 - databits
            item = new DataItem();
            // Only 8 data bits is offered, and its code is 1; this is the one list where the index
            // (0) differs from the code.
            item.name = "8位";
            item.value = SERCOMM_DATABITS_8;
            commDatabits.Add(item);

            // 串口参数配置 - stop bits
            item = new DataItem();
            item.name = "1位";
            item.value = SERCOMM_STOPBITS_1;
            commStopbits.Add(item);

            item = new DataItem();
            item.name = "2位";
            item.value = SERCOMM_STOPBITS_2;
            commStopbits.Add(item);

            // 气压传感器类型
            item = new DataItem();
            // The labels carry each sensor's pressure range in mbar; only the codes 0 and 1 are
            // stored as values.
            item.name = "MS5540(10-1100mbar)";
            item.value = CONST_SENSORTYPE_MS5540;
            sensorType.Add(item);

            item = new DataItem();
            item.name = "MS5541(10-14000mbar)";
            item.value = CONST_SENSORTYPE_MS5541;
            sensorType.Add(item);

            // 输出类型
            item = new DataItem();
            // Five output choices, coded 0 to 4: voltage and current, each alone or combined with
            // RS485, plus RS485 alone.
            item.name = "电压";
            item.value = CONST_OUTPUTTYPE_U;
            outputType.Add(item);

            item = new DataItem();
            item.name = "电压+RS485";
            item.value = CONST_OUTPUTTYPE_U_RS485;
            outputType.Add(item);

            item = new DataItem();
            item.name = "电流";
            item.value = CONST_OUTPUTTYPE_I;
            outputType.Add(item);

            item = new DataItem();
            item.name = "电流+RS485";
            item.value = CONST_OUTPUTTYPE_I_RS485;
            outputType.Add(item);

            item = new DataItem();
            item.name = "RS485";
            item.value = CONST_OUTPUTTYPE_RS485;
            outputType.Add(item);


            // 温度量程
            item = new DataItem();
            // The ranges are coded 0 to 3 in order of increasing span: 50, 100, 120 and 160
            // degrees.
            item.name = "0~50℃";
            item.value = CONST_TEMPRANGE_0_50;
            msUpperRange.Add(item);

            item = new DataItem();
            item.name = "-20~80℃";
            item.value = CONST_TEMPRANGE_NEG20_80;
            msUpperRange.Add(item);

            item = new DataItem();
            item.name = "-40~80℃";
            item.value = CONST_TEMPRANGE_NEG40_80;
            msUpperRange.Add(item);

            item = new DataItem();
            item.name = "-40~120℃";
            item.value = CONST_TEMPRANGE_NEG40_120;
            msUpperRange.Add(item);


            // 温度单位
            item = new DataItem();
            // Two units: ℃ stores code 0 and ℉ stores code 1.
            item.name = "℃";
            item.value = CONST_SENSORUSERCFG_TEMPUNIT_C;
            tempUnit.Add(item);

            item = new DataItem();
            item.name = "℉";
            item.value = CONST_SENSORUSERCFG_TEMPUNIT_F;
            tempUnit.Add(item);

            // 高级参量1
            item = new DataItem();
            // Both aqParamType lists get fresh DataItem objects rather than shared ones, so
            // changing an item in one list leaves the other unchanged.
            item.name = "温度";
            item.value = CONST_AQPARAMTYPE_TEMP;
            aqParamType0.Add(item);

            item = new DataItem();
            item.name = "湿度";
            item.value = CONST_AQPARAMTYPE_HUMI;
            aqParamType0.Add(item);

            item = new DataItem();
            item.name = "露点";
            item.value = CONST_AQPARAMTYPE_DEW;
            aqParamType0.Add(item);

            item = new DataItem();
            item.name = "气压";
            item.value = CONST_AQPARAMTYPE_BARO;
            aqParamType0.Add(item);

            // 高级参量2
            item = new DataItem();
            item.name = "温度";
            item.value = CONST_AQPARAMTYPE_TEMP;
            aqParamType1.Add(item);

            item = new DataItem();
            item.name = "湿度";
            item.value = CONST_AQPARAMTYPE_HUMI;
            aqParamType1.Add(item);

            item = new DataItem();
            item.name = "露点";
            item.value = CONST_AQPARAMTYPE_DEW;
            aqParamType1.Add(item);

            item = new DataItem();
            item.name = "气压";
            item.value = CONST_AQPARAMTYPE_BARO;
            aqParamType1.Add(item);
        }
    }
}
