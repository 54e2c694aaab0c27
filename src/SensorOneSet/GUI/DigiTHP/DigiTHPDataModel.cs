/*
 * Holds the register map and value codes for a Modbus-style measuring module, and builds
 * name/value lists that selection controls can bind to. The static fields fall into three groups:
 * ArrayList caches, value codes for each setting, and register start addresses paired with block
 * lengths counted in 16-bit registers. The static constructor fills the caches once, pairing a
 * display label with one of the value codes. It picks Chinese or English labels for parity, data
 * bits and stop bits from a stored language setting. The class keeps no instance state, so all
 * access goes through its static members.
 */
using System;
using System.Collections;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiTHP
{
    /// <summary>
    /// All members are static, so the lists and codes are shared by every caller, and the static
    /// constructor has run before any of them is first touched.
    /// </summary>
    public class DigiTHPDataModel
    {
        #region 枚举模块维护
        /// <summary>
        /// Filled with six entries, 1200bps through 38400bps, whose list position equals their
        /// code: 9600bps sits at index 3 with value 0x03.
        /// </summary>
        public static ArrayList commBaudrate = new ArrayList();
        /// <summary>
        /// Holds a single entry, Modbus-RTU with code 0x00.
        /// </summary>
        public static ArrayList commProtocol = new ArrayList();
        /// <summary>
        /// Three entries in code order NONE, EVEN, ODD (0x00, 0x01, 0x02); only the labels depend
        /// on the language setting.
        /// </summary>
        public static ArrayList commParity = new ArrayList();
        /// <summary>
        /// Holds one entry, the 8-bit item with code 0x01, so here the list index 0 does not equal
        /// the stored code.
        /// </summary>
        public static ArrayList commDatabits = new ArrayList();
        /// <summary>
        /// Two entries, 1 and 2 stop bits, coded 0x00 and 0x01 at matching positions.
        /// </summary>
        public static ArrayList commStopbits = new ArrayList();

        /// <summary>
        /// Two sensor items, valued 0 and 1 by the CONST_SENSORTYPE codes.
        /// </summary>
        public static ArrayList sensorType = new ArrayList();
        /// <summary>
        /// Five output modes, coded 0 to 4 in list order; these labels are the same whatever the
        /// language setting.
        /// </summary>
        public static ArrayList outputType = new ArrayList();
        /// <summary>
        /// Holds the four temperature-range items, codes 0 to 3 in list order, so a code equals its
        /// index.
        /// </summary>
        public static ArrayList msUpperRange = new ArrayList();
        public static ArrayList luxAmp = new ArrayList();
        /// <summary>
        /// Two unit items, ℃ as 0x00 and ℉ as 0x01.
        /// </summary>
        public static ArrayList tempUnit = new ArrayList();

        /// <summary>
        /// Both aqParamType lists carry the same four items with codes 0x00 to 0x03, built as
        /// separate DataItem objects so the lists share no entries; the block registers 0xF040 and
        /// 0xF041 carry the matching names.
        /// </summary>
        public static ArrayList aqParamType0 = new ArrayList();
        public static ArrayList aqParamType1 = new ArrayList();
        #endregion



        #region 定义寄存器常量名

        //模块信息
        /// <summary>
        /// 产品系列
        /// </summary>
        public static readonly ushort MODULEINFO_PRODUCT_SERIES = 0x0302;
        /// <summary>
        /// 产品编号
        /// </summary>
        public const ushort MODULEINFO_PRODUCT_NUMBER = 0x000A;
        /// <summary>
        /// 硬件版本
        /// </summary>
        public static readonly ushort MODULEINFO_VERSION_HARDWARE = 0x0001;
        /// <summary>
        /// 软件版本
        /// </summary>
        public static readonly ushort MODULEINFO_VERSION_SOFTWARE = 0x0000;

        //RS485通讯常量
        // 1200 bps
        public static readonly ushort SERCOMM_BAUDRATE_1200 = 0x00;
        // 2400 bps
        public static readonly ushort SERCOMM_BAUDRATE_2400 = 0x01;
        // 4800 bps
        public static readonly ushort SERCOMM_BAUDRATE_4800 = 0x02;
        // 9600 bps
        public static readonly ushort SERCOMM_BAUDRATE_9600 = 0x03;
        // 19200 bps
        public static readonly ushort SERCOMM_BAUDRATE_19200 = 0x04;
        // 38400 bps
        public static readonly ushort SERCOMM_BAUDRATE_38400 = 0x05;
        // 57600 bps
        public static readonly ushort SERCOMM_BAUDRATE_57600 = 0x06;
        // 115200 bps
        public static readonly ushort SERCOMM_BAUDRATE_115200 = 0x07;
        // 通讯协议，兼容 ADAM-4000 和 Modbus-RTU
        public static readonly ushort SERCOMM_PROTOCOL_MODRTU = 0x00;
        public static readonly ushort SERCOMM_PROTOCOL_MODASC = 0x01;
        public static readonly ushort SERCOMM_PROTOCOL_ADAM = 0x02;
        // ADAM
        public static readonly ushort SERCOMM_PROTOCOL_ADAMCHECKSUM = 0x03;
        // ADAM-CHECKSUM
        // 校验位
        public static readonly ushort SERCOMM_PARITY_NONE = 0x00;
        // 无校验SERCOMM
        public static readonly ushort SERCOMM_PARITY_EVEN = 0x01;
        // 偶校验
        public static readonly ushort SERCOMM_PARITY_ODD = 0x02;
        // 奇校验
        // 数据位（除CHECKSUM方式强制7位数据位外，Modbus强制8位）
        public static readonly ushort SERCOMM_DATABITS_7 = 0x00;
        // 7位数据位
        public static readonly ushort SERCOMM_DATABITS_8 = 0x01;
        // 8位数据位
        // 停止位
        public static readonly ushort SERCOMM_STOPBITS_1 = 0x00;
        // ADAM通讯强制2停止位，Modbus-RTU通讯强制1停止位
        public static readonly ushort SERCOMM_STOPBITS_2 = 0x01;
        // -----------------------
        // 产品规格参数常量
        public static int CONST_OUTPUTTYPE_U = 0;// 0：电压
        /// <summary>
        /// Unlike the readonly fields above, these are writable static ints; the static constructor
        /// copies their values into DataItem entries, and since int is a value type a later
        /// reassignment does not change entries already built.
        /// </summary>
        public static int CONST_OUTPUTTYPE_U_RS485 = 1;// 1：电压+RS485
        public static int CONST_OUTPUTTYPE_I = 2;// 2：电流
        public static int CONST_OUTPUTTYPE_I_RS485 = 3;// 3：电流+RS485
        public static int CONST_OUTPUTTYPE_RS485 = 4;// 4：RS485
        /// <summary>
        /// Sensor codes 0 and 1 become the values of the two sensorType entries in that order.
        /// </summary>
        public static int CONST_SENSORTYPE_MS5540 = 0;// 0：测量量程10-1100mbar
        public static int CONST_SENSORTYPE_MS5541 = 1;// 1：测量量程10-14000mbar
        /// <summary>
        /// Range codes 0 to 3 fill msUpperRange in the same order, so range -40~80℃ is index 2 with
        /// value 2.
        /// </summary>
        public static int CONST_TEMPRANGE_0_50 = 0;
        // 0：温度范围设置0~50℃
        public static int CONST_TEMPRANGE_NEG20_80 = 1;
        // 1：温度范围设置-20~80℃
        public static int CONST_TEMPRANGE_NEG40_80 = 2;
        // 2：温度范围设置-40~80℃
        public static int CONST_TEMPRANGE_NEG40_120 = 3;

        // 3：温度范围设置-40~120℃
        // -----------------------
        // DEBUG模式使能
        public static ushort DEBUGENABLE_PASSWORD1 = 0x0795;
        //1949
        public static ushort DEBUGENABLE_PASSWORD2 = 0x0799;
        //1953
        // -----------------------
        // DAC输出测试模式
        public static ushort CONST_DACMODE_NORMAL = 0x00;
        // 正常模式
        public static ushort CONST_DACMODE_MIN = 0x01;
        // 强制最小值
        public static ushort CONST_DACMODE_MAX = 0x02;

        // 强制最大值
        // -----------------------
        // 自定义变量
        public static ushort CONST_SENSORUSERCFG_TEMPUNIT_C = 0x00;
        /// <summary>
        /// With the Celsius code 0x00 these are the two values offered in tempUnit.
        /// </summary>
        public static ushort CONST_SENSORUSERCFG_TEMPUNIT_F = 0x01;

        // 辅助参数
        public static ushort CONST_AQPARAMTYPE_TEMP = 0x00;
        /// <summary>
        /// Together with the temperature code 0x00, these codes run 0x00 to 0x03 and feed both
        /// aqParamType lists in that order.
        /// </summary>
        public static ushort CONST_AQPARAMTYPE_HUMI = 0x01;
        public static ushort CONST_AQPARAMTYPE_DEW = 0x02;
        public static ushort CONST_AQPARAMTYPE_BARO = 0x03;
        #endregion

        #region BLOCK：定义寄存器起始地址及长度

        /// <summary>
        /// Each block pairs a _NUM length, counted in 16-bit registers (the 2字节 notes), with
        /// consecutive start addresses: this measurement block spans 0x0000 to 0x0003 for length 4,
        /// and the USART block below spans 0x0200 to 0x0207 for its length 0x0008.
        /// </summary>
        public static ushort REG_MEAS_NUM = 0x0004;
        //块长度
        public static ushort REG_MEAS_TEMP = 0x0000;
        //2字节
        public static ushort REG_MEAS_HUMI = 0x0001;
        //2字节
        public static ushort REG_MEAS_DEW = 0x0002;
        //2字节
        public static ushort REG_MEAS_BP = 0x0003;

        //2字节


        public static ushort MBR_USART_NUM = 0x0008;
        //块长度
        public static ushort MBR_USART_ADDRESS = 0x0200;
        //2字节
        public static ushort MBR_USART_BAUDRATE = 0x0201;

        //2字节
        public static ushort MBR_USART_PROTOCOL = 0x0202;

        //2字节
        public static ushort MBR_USART_PARITY = 0x0203;

        //2字节
        public static ushort MBR_USART_DATABITS = 0x0204;

        //2字节
        public static ushort MBR_USART_STOPBITS = 0x0205;

        //2字节
        public static ushort MBR_USART_RESPONSEDELAY = 0x0206;

        //2字节
        public static ushort MBR_USART_ACTIVEOUTPUTINTERVAL = 0x0207;

        //2字节


        public static ushort MBR_DEVICE_NAMEVERSION_NUM = 0x0004;
        //块长度
        public static ushort MBR_DEVICE_MODULENAME1 = 0x0210;
        //2字节
        public static ushort MBR_DEVICE_MODULENAME2 = 0x0211;
        //2字节
        public static ushort MBR_DEVICE_VERSION1 = 0x0212;
        //2字节
        public static ushort MBR_DEVICE_VERSION2 = 0x0213;

        //2字节


        public static ushort MBR_ADDTCFG_NUM = 0x0001;
        //块长度
        public static ushort MBR_USART_SWITCHADDRESS = 0xEF00;
        //2字节，广播拨码开关地址


        public static ushort MBR_D_MODINFO_NUM = 0x0004;
        //块长度
        public static ushort MBR_D_MODINFO_YYYY = 0xF000;
        //2字节
        public static ushort MBR_D_MODINFO_MMDD = 0xF001;
        //2字节
        public static ushort MBR_D_MODINFO_HHMM = 0xF002;
        //2字节
        public static ushort MBR_D_MODINFO_PRODUCTID = 0xF003;

        //2字节


        public static ushort MBR_D_MEASUREMODE = 0xF010;
        //2字节
        public static ushort MBR_D_RESTART = 0xF011;
        //2字节
        public static ushort MBR_D_SYSTEMOFFSET = 0xF012;


        //2字节


        public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM = 0x0002;
        //块长度
        public static ushort MBR_D_DEBUGENABLE_PASSWORD1 = 0xF005;
        //2字节
        public static ushort MBR_D_DEBUGENABLE_PASSWORD2 = 0xF006;//2字节


        /// <summary>
        /// The sensor definition block covers 0xF010 to 0xF012, the same three addresses named
        /// MBR_D_MEASUREMODE, MBR_D_RESTART and MBR_D_SYSTEMOFFSET above, so either set of names
        /// reaches the same registers.
        /// </summary>
        public static ushort MBR_SENSORDEF_NUM = 0x0003;
        //块长度
        public static ushort MBR_SENSORDEF_SENSORTYPE = 0xF010;
        //2字节
        public static ushort MBR_SENSORDEF_OUTPUTTYPE = 0xF011;
        //2字节
        public static ushort MBR_SENSORDEF_TEMPRANGE = 0xF012;

        //2字节

        public static ushort MBR_DACMODE_NUM = 0x0001;
        //块长度
        public static ushort MBR_DACMODE = 0xF02F;
        //2字节


        public static ushort MBR_DACCALIBIDX_NUM = 0x0008;
        //块长度
        public static ushort MBR_DACCALIBIDX_VLOT = 0xF030;
        // 2字节,模拟量输出电压，最小值绝对偏移
        public static ushort MBR_DACCALIBIDX_VHIT = 0xF031;
        // 2字节，模拟量输出电压，最大值绝对偏移
        public static ushort MBR_DACCALIBIDX_VLOM = 0xF032;
        // 2字节,模拟量输出电压，最小值增益偏移
        public static ushort MBR_DACCALIBIDX_VHIM = 0xF033;
        // 2字节，模拟量输出电压，最大值增益偏移
        public static ushort MBR_DACCALIBIDX_ILOT = 0xF034;// 2字节,模拟量输出电流，最小值绝对偏移
        /// <summary>
        /// The calibration block runs 0xF030 to 0xF037, eight registers for its length 0x0008,
        /// directly after the DAC mode register at 0xF02F; voltage entries take the first four
        /// addresses and current entries the last four.
        /// </summary>
        public static ushort MBR_DACCALIBIDX_IHIT = 0xF035;
        // 2字节，模拟量输出电流，最大值绝对偏移
        public static ushort MBR_DACCALIBIDX_ILOM = 0xF036;
        // 2字节,模拟量输出电流，最小值增益偏移
        public static ushort MBR_DACCALIBIDX_IHIM = 0xF037;

        // 2字节，模拟量输出电流，最大值增益偏移

        public static ushort MBR_AQPARAMTYPE_NUM = 0x0002;
        //块长度
        public static ushort MBR_AQPARAMTYPE0 = 0xF040;
        //2字节
        public static ushort MBR_AQPARAMTYPE1 = 0xF041;//2字节

        #endregion





        /// <summary>
        /// Runs once, before the first use of any static member or the first instance; by then the
        /// static field initialisers above have run in textual order, so every code read here
        /// already holds its value. Each list is appended in a fixed order, so an entry's index
        /// stays stable for the life of the process.
        /// </summary>
        static DigiTHPDataModel()
        {
            // ArrayList stores references, so each entry below gets its own new DataItem before
            // its fields are set; reusing one object would leave every added entry showing the
            // last name and value.
            DataItem di = new DataItem();

            #region Init of ComBoBox Enum Caches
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


            // The language index is read only here; labels chosen now stay in the lists even if
            // the setting changes later in the same process.
            int LANGUAGE_IDX = Settings.Default.LANGUAGE_IDX;
            // Index 0 selects the Chinese labels, and any other value, not only 1, falls to the
            // English branch; the codes are identical in both.
            if (LANGUAGE_IDX == 0)
            {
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

            // Data bits and stop bits share one language test; in either branch commDatabits gets
            // a single item while commStopbits gets two.
            if (LANGUAGE_IDX == 0)
            {
                di = new DataItem();
                di.name = "8位";
                di.value = SERCOMM_DATABITS_8;
                commDatabits.Add(di);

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
                di.name = "8 Bit";
                di.value = SERCOMM_DATABITS_8;
                commDatabits.Add(di);

                di = new DataItem();
                di.name = "1 Bit";
                di.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(di);

                di = new DataItem();
                di.name = "2 Bit";
                di.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(di);
            }

            // From here on the labels are fixed and not switched by the language setting.
            di = new DataItem();
            di.name = "MS5540(10-1100mbar)";
            di.value = CONST_SENSORTYPE_MS5540;
            sensorType.Add(di);

            di = new DataItem();
            di.name = "MS5541(10-14000mbar)";
            di.value = CONST_SENSORTYPE_MS5541;
            sensorType.Add(di);

            di = new DataItem();
            di.name = "电压";
            di.value = CONST_OUTPUTTYPE_U;
            outputType.Add(di);

            di = new DataItem();
            di.name = "电压+RS485";
            di.value = CONST_OUTPUTTYPE_U_RS485;
            outputType.Add(di);

            di = new DataItem();
            di.name = "电流";
            di.value = CONST_OUTPUTTYPE_I;
            outputType.Add(di);

            di = new DataItem();
            di.name = "电流+RS485";
            di.value = CONST_OUTPUTTYPE_I_RS485;
            outputType.Add(di);

            di = new DataItem();
            di.name = "RS485";
            di.value = CONST_OUTPUTTYPE_RS485;
            outputType.Add(di);

            di = new DataItem();
            di.name = "0~50℃";
            di.value = CONST_TEMPRANGE_0_50;
            msUpperRange.Add(di);

            di = new DataItem();
            di.name = "-20~80℃";
            di.value = CONST_TEMPRANGE_NEG20_80;
            msUpperRange.Add(di);

            di = new DataItem();
            di.name = "-40~80℃";
            di.value = CONST_TEMPRANGE_NEG40_80;
            msUpperRange.Add(di);

            di = new DataItem();
            di.name = "-40~120℃";
            di.value = CONST_TEMPRANGE_NEG40_120;
            msUpperRange.Add(di);

            di = new DataItem();
            di.name = "℃";
            di.value = CONST_SENSORUSERCFG_TEMPUNIT_C;
            tempUnit.Add(di);

            di = new DataItem();
            di.name = "℉";
            di.value = CONST_SENSORUSERCFG_TEMPUNIT_F;
            tempUnit.Add(di);

            di = new DataItem();
            di.name = "温度";
            di.value = CONST_AQPARAMTYPE_TEMP;
            aqParamType0.Add(di);

            di = new DataItem();
            di.name = "湿度";
            di.value = CONST_AQPARAMTYPE_HUMI;
            aqParamType0.Add(di);

            di = new DataItem();
            di.name = "露点";
            di.value = CONST_AQPARAMTYPE_DEW;
            aqParamType0.Add(di);

            di = new DataItem();
            di.name = "气压";
            di.value = CONST_AQPARAMTYPE_BARO;
            aqParamType0.Add(di);

            // The four parameter items are built again for the second list instead of adding the
            // first list's objects, so an edit to one list's entry does not show in the other.
            di = new DataItem();
            di.name = "温度";
            di.value = CONST_AQPARAMTYPE_TEMP;
            aqParamType1.Add(di);

            di = new DataItem();
            di.name = "湿度";
            di.value = CONST_AQPARAMTYPE_HUMI;
            aqParamType1.Add(di);

            di = new DataItem();
            di.name = "露点";
            di.value = CONST_AQPARAMTYPE_DEW;
            aqParamType1.Add(di);

            di = new DataItem();
            di.name = "气压";
            di.value = CONST_AQPARAMTYPE_BARO;
            aqParamType1.Add(di);

            #endregion
        }

        /// <summary>
        /// Creates an object with no state of its own; all data lives in the static members.
        /// </summary>
        public DigiTHPDataModel()
        {
        }
    }
}
