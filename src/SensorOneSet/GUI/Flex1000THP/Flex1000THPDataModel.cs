/*
 * Supplies the numeric option codes and Modbus register addresses for configuring and reading a
 * sensor that reports temperature, humidity, dew point and pressure, plus ready-made lists that
 * pair each selectable code with a display label. The static fields declared first are initialized
 * in textual order before the static constructor body runs, so every list exists and every code
 * has its value when the constructor fills the lists. The constructor runs once per application
 * domain and reads the language setting a single time, choosing Chinese or English labels for
 * parity, data bits and stop bits. There are no instances or instance members; all state is shared
 * static data that any caller can read, and the non-readonly fields and public lists can also be
 * changed by any caller.
 */
using System;

namespace Com.DrasaRen.SensorOneSet.GUI.Flex1000THP
{
    /// <summary>
    /// Every member is static, so the class is used only through its type name; the first access to
    /// any static field runs the static constructor before the access completes, except for
    /// MODULEINFO_PRODUCT_NUMBER, a const that callers inline at compile time, so reading it never
    /// triggers the constructor and a changed value reaches callers only after they are recompiled.
    /// </summary>
    public class Flex1000THPDataModel
    {
        // 波特率集合
        public static System.Collections.ArrayList commBaudrate = new System.Collections.ArrayList();
        // 通讯协议集合
        public static System.Collections.ArrayList commProtocol = new System.Collections.ArrayList();
        // 校验位集合
        public static System.Collections.ArrayList commParity = new System.Collections.ArrayList();
        // 数据位集合
        public static System.Collections.ArrayList commDatabits = new System.Collections.ArrayList();
        // 停止位集合
        public static System.Collections.ArrayList commStopbits = new System.Collections.ArrayList();
        // 传感器类型集合
        public static System.Collections.ArrayList sensorType = new System.Collections.ArrayList();
        // 输出类型集合
        public static System.Collections.ArrayList outputType = new System.Collections.ArrayList();
        // 测湿时温度量程集合
        public static System.Collections.ArrayList msUpperRange = new System.Collections.ArrayList();
        // 光照放大倍数集合
        public static System.Collections.ArrayList luxAmp = new System.Collections.ArrayList();
        // 温度单位集合
        public static System.Collections.ArrayList tempUnit = new System.Collections.ArrayList();
        // 空气质量指数参数类型0集合
        public static System.Collections.ArrayList aqParamType0 = new System.Collections.ArrayList();
        // 空气质量指数参数类型1集合
        public static System.Collections.ArrayList aqParamType1 = new System.Collections.ArrayList();
        // 产品系列
        public static readonly UInt16 MODULEINFO_PRODUCT_SERIES = 0x0001;
        // 产品型号
        public const UInt16 MODULEINFO_PRODUCT_NUMBER = 0x03E8;
        // 硬件版本号
        public static readonly UInt16 MODULEINFO_VERSION_HARDWARE = 0x0001;
        // 软件版本号
        public static readonly UInt16 MODULEINFO_VERSION_SOFTWARE = 0x0000;
        // 通讯波特率定义
        public static readonly UInt16 SERCOMM_BAUDRATE_1200 = 0x0000;
        /// <summary>
        /// Baud rate codes run from 0 to 7 in ascending speed, and the constructor adds them to
        /// commBaudrate in that same order, so an entry's list index equals its code; for example,
        /// index 3 holds "9600bps" with code 3.
        /// </summary>
        public static readonly UInt16 SERCOMM_BAUDRATE_2400 = 0x0001;
        public static readonly UInt16 SERCOMM_BAUDRATE_4800 = 0x0002;
        public static readonly UInt16 SERCOMM_BAUDRATE_9600 = 0x0003;
        public static readonly UInt16 SERCOMM_BAUDRATE_19200 = 0x0004;
        public static readonly UInt16 SERCOMM_BAUDRATE_38400 = 0x0005;
        public static readonly UInt16 SERCOMM_BAUDRATE_57600 = 0x0006;
        public static readonly UInt16 SERCOMM_BAUDRATE_115200 = 0x0007;
        // 通讯协议定义
        public static readonly UInt16 SERCOMM_PROTOCOL_MODRTU = 0x0000;    // Modbus-RTU
        /// <summary>
        /// Protocol codes 0 and 1 are added to commProtocol in this order, so index and code agree
        /// here as well.
        /// </summary>
        public static readonly UInt16 SERCOMM_PROTOCOL_MODASC = 0x0001;    // Modbus-ASCII
        // 通讯校验位定义
        public static readonly UInt16 SERCOMM_PARITY_NONE = 0x0000;    // 无校验
        /// <summary>
        /// Parity codes 0 to 2 match their list index in commParity in both language branches,
        /// because each branch adds none, even and odd in the same order.
        /// </summary>
        public static readonly UInt16 SERCOMM_PARITY_EVEN = 0x0001;    // 偶校验
        public static readonly UInt16 SERCOMM_PARITY_ODD = 0x0002;    // 奇校验
        // 通讯数据位定义
        public static readonly UInt16 SERCOMM_DATABITS_7 = 0x0000;    // 7位数据位
        /// <summary>
        /// Only the 8-bit code (1) is ever added to commDatabits, so that list has a single entry
        /// at index 0 whose stored value is 1; here the index and the code differ, and the code
        /// must be taken from the entry's value.
        /// </summary>
        public static readonly UInt16 SERCOMM_DATABITS_8 = 0x0001;    // 8位数据位    
        // 通讯使用停止位的定义
        public static readonly UInt16 SERCOMM_STOPBITS_1 = 0x0000;    // 1位停止位
        /// <summary>
        /// Stop bit codes 0 and 1 are added to commStopbits in this order in both language
        /// branches, so index and code agree.
        /// </summary>
        public static readonly UInt16 SERCOMM_STOPBITS_2 = 0x0001;    // 2位停止位
        // 输出类型
        public static int CONST_OUTPUTTYPE_U = 0;              // 电压
        /// <summary>
        /// These output type codes are plain mutable static ints rather than readonly; the
        /// constructor copies their values into the outputType entries, so reassigning one later
        /// leaves the list entry holding the value it had at type initialization.
        /// </summary>
        public static int CONST_OUTPUTTYPE_U_RS485 = 1;        // 电压+RS485
        public static int CONST_OUTPUTTYPE_I = 2;              // 电流
        public static int CONST_OUTPUTTYPE_I_RS485 = 3;        // 电流+RS485
        public static int CONST_OUTPUTTYPE_RS485 = 4;          // RS485
        // 传感器类型
        public static int CONST_SENSORTYPE_MS5540 = 0;         // MS5540
        /// <summary>
        /// Sensor type codes 0 and 1 become the values of the two sensorType entries, whose labels
        /// add each part's pressure span.
        /// </summary>
        public static int CONST_SENSORTYPE_MS5541 = 1;         // MS5541
        // 温度量程
        public static int CONST_TEMPRANGE_0_50 = 0;            // 0~50 
        /// <summary>
        /// Temperature range codes 0 to 3 are added to msUpperRange in ascending order, so index
        /// and code match; for example, index 2 is the -40 to 80 range.
        /// </summary>
        public static int CONST_TEMPRANGE_NEG20_80 = 1;        // -20~80
        public static int CONST_TEMPRANGE_NEG40_80 = 2;        // -40~80
        public static int CONST_TEMPRANGE_NEG40_120 = 3;       // -40~120
        // 改写MBR密码寄存器之前先写入的密码   
        public static UInt16 DEBUGENABLE_PASSWORD1 = 0x079D;
        /// <summary>
        /// Each value pairs by suffix with MBR_D_DEBUGENABLE_PASSWORD1 and
        /// MBR_D_DEBUGENABLE_PASSWORD2, two consecutive holding registers covered by
        /// MBR_D_DEBUGENABLE_PASSWORD_NUM (2); both fields are assignable at run time.
        /// </summary>
        public static UInt16 DEBUGENABLE_PASSWORD2 = 0x07A1;
        // DAC工作模式
        public static UInt16 CONST_DACMODE_NORMAL = 0x0000;    // 正常
        /// <summary>
        /// DAC mode codes 0 to 2 are values for the single register MBR_DACMODE (MBR_DACMODE_NUM is
        /// 1); the constructor builds no list for them.
        /// </summary>
        public static UInt16 CONST_DACMODE_MIN = 0x0001;       // 最小值
        public static UInt16 CONST_DACMODE_MAX = 0x0002;       // 最大值
        // 用户配置_温度单位
        public static UInt16 CONST_SENSORUSERCFG_TEMPUNIT_C = 0x0000;    // 摄氏
        /// <summary>
        /// Temperature unit codes 0 and 1 back the tempUnit list with index matching code, and
        /// their labels are degree symbols used in either language.
        /// </summary>
        public static UInt16 CONST_SENSORUSERCFG_TEMPUNIT_F = 0x0001;    // 华氏
        // 空气指数参数类型
        public static UInt16 CONST_AQPARAMTYPE_TEMP = 0x0000;    // 温度
        /// <summary>
        /// The same four parameter codes fill both aqParamType0 and aqParamType1, each in order 0
        /// to 3, so the two lists hold equal content but are separate ArrayList objects with
        /// separate entries.
        /// </summary>
        public static UInt16 CONST_AQPARAMTYPE_HUMI = 0x0001;    // 湿度
        public static UInt16 CONST_AQPARAMTYPE_DEW = 0x0002;     // 露点
        public static UInt16 CONST_AQPARAMTYPE_BARO = 0x0003;    // 气压

        //==============================================
        // 输入寄存器，地址0x0000~0x01FF，映射地址0xFF00~0xFFFF
        // 只读
        // --------------------------
        // 测量值，相关寄存器个数
        public static UInt16 REG_MEAS_NUM = 0x0004;
        // 测量值寄存器，温度、湿度、露点温度、气压，地址0x0000~0x0003
        public static UInt16 REG_MEAS_TEMP = 0x0000;
        /// <summary>
        /// Measurement registers are consecutive, so a read of REG_MEAS_NUM (4) registers starting
        /// at REG_MEAS_TEMP returns temperature, humidity, dew point and pressure in that order;
        /// the pressure value is the fourth word.
        /// </summary>
        public static UInt16 REG_MEAS_HUMI = 0x0001;
        public static UInt16 REG_MEAS_DEW = 0x0002;
        public static UInt16 REG_MEAS_BP = 0x0003;
        // 工程校准后的测量值寄存器，温度、湿度、露点温度、气压，地址0x0010~0x0013
        public static UInt16 REG_MEAS_TEMPCALIBED = 0x0010;
        /// <summary>
        /// The calibrated set sits 0x10 above the raw set in the same order, so REG_MEAS_TEMP plus
        /// 0x10 gives REG_MEAS_TEMPCALIBED, and the same count of 4 covers the whole set.
        /// </summary>
        public static UInt16 REG_MEAS_HUMICALIBED = 0x0011;
        public static UInt16 REG_MEAS_DEWCALIBED = 0x0012;
        public static UInt16 REG_MEAS_BPCALIBED = 0x0013;
        // 双点工程校准后的测量值寄存器，温度、湿度、露点温度、气压，地址0x0020~0x0023
        public static UInt16 REG_MEAS_TEMP2PTCALIBED = 0x0020;
        /// <summary>
        /// The two-point calibrated set lies 0x20 above the raw set, again with the same four-value
        /// order and count.
        /// </summary>
        public static UInt16 REG_MEAS_HUMI2PTCALIBED = 0x0021;
        public static UInt16 REG_MEAS_DEW2PTCALIBED = 0x0022;
        public static UInt16 REG_MEAS_BP2PTCALIBED = 0x0023;
        // 工程校准值，相关寄存器个数
        public static UInt16 REG_ENGCALIB_NUM = 0x0002;
        // 工程校准值寄存器，地址0x0100~0x0101
        public static UInt16 REG_ENGCALIB_TEMP = 0x0100;
        /// <summary>
        /// REG_ENGCALIB_NUM (2) covers exactly REG_ENGCALIB_TEMP and this register, addresses
        /// 0x0100 and 0x0101.
        /// </summary>
        public static UInt16 REG_ENGCALIB_HUMI = 0x0101;
        // 2点工程校准值，相关寄存器个数
        public static UInt16 REG_ENGCALIB2PT_NUM = 0x0004;
        // 2点工程校准值寄存器，地址0x0110~0x0113
        public static UInt16 REG_ENGCALIB2PT_TEMP_IDEAL0 = 0x0110;
        /// <summary>
        /// Temperature two-point values alternate ideal and actual, point 0 first, then point 1; a
        /// read of REG_ENGCALIB2PT_NUM (4) from 0x0110 spans exactly these four registers.
        /// </summary>
        public static UInt16 REG_ENGCALIB2PT_TEMP_ACTUAL0 = 0x0111;
        public static UInt16 REG_ENGCALIB2PT_TEMP_IDEAL1 = 0x0112;
        public static UInt16 REG_ENGCALIB2PT_TEMP_ACTUAL1 = 0x0113;
        /// <summary>
        /// Humidity uses the same ideal/actual layout 0x10 higher, so a four-register read from
        /// 0x0120 returns the humidity pairs in the same order as the temperature block.
        /// </summary>
        public static UInt16 REG_ENGCALIB2PT_HUMI_IDEAL0 = 0x0120;
        public static UInt16 REG_ENGCALIB2PT_HUMI_ACTUAL0 = 0x0121;
        public static UInt16 REG_ENGCALIB2PT_HUMI_IDEAL1 = 0x0122;
        public static UInt16 REG_ENGCALIB2PT_HUMI_ACTUAL1 = 0x0123;
        // 功能模块配置，相关寄存器个数
        public static UInt16 REG_SENSORUSERCFG_NUM = 0x0001;
        // 功能模块配置寄存器，地址0x0110
        public static UInt16 REG_SENSORUSERCFG_TEMPUNIT = 0x0110;
        
        //==============================================
        // 保持寄存器，地址0x0200~0x07FF，映射地址0xF000~0xF1FF
        // 可读写
        // --------------------------
        // 通讯配置，相关寄存器个数
        public static UInt16 MBR_USART_NUM = 0x0004;
        // 通讯配置地址寄存器,地址0x0200
        public static UInt16 MBR_USART_ADDRESS = 0x0200;
        // 通讯配置波特率寄存器，地址0x0201
        public static UInt16 MBR_USART_BAUDRATE = 0x0201;
        // 通讯配置协议寄存器，地址0x0202
        public static UInt16 MBR_USART_PROTOCOL = 0x0202;
        // 通讯配置校验位寄存器，地址0x0203
        public static UInt16 MBR_USART_PARITY = 0x0203;
        // 通讯配置数据位寄存器，地址0x0204
        public static UInt16 MBR_USART_DATABITS = 0x0204;
        // 通讯配置停止位寄存器，地址0x0205
        public static UInt16 MBR_USART_STOPBITS = 0x0205;
        // 通讯配置响应延时寄存器，地址0x0206
        public static UInt16 MBR_USART_RESPONSEDELAY = 0x0206;
        // 通讯配置主动报出间隔寄存器，地址0x0207
        public static UInt16 MBR_USART_ACTIVEOUTPUTINTERVAL = 0x0207;
        // 设备名称型号&版本号，相关寄存器个数
        public static UInt16 MBR_DEVICE_NAMEVERSION_NUM = 0x0004;
        // 模块名称型号1寄存器，地址0x0210
        public static UInt16 MBR_DEVICE_MODULENAME1 = 0x0210;
        // 模块名称型号2寄存器，地址0x0211
        public static UInt16 MBR_DEVICE_MODULENAME2 = 0x0211;
        // 模块版本号1寄存器，地址0x0212
        public static UInt16 MBR_DEVICE_VERSION1 = 0x0212;
        // 模块版本号2寄存器，地址0x0213
        public static UInt16 MBR_DEVICE_VERSION2 = 0x0213;
        // 附加配置，相关寄存器个数
        public static UInt16 MBR_ADDTCFG_NUM = 0x0001;
        // 切换通讯地址寄存器，地址0xEF00
        public static UInt16 MBR_USART_SWITCHADDRESS = 0xEF00;
                // 模块信息，相关寄存器个数      
        public static UInt16 MBR_D_MODINFO_NUM = 0x0004;
        // 模块信息年份寄存器，地址0xF000 
        public static UInt16 MBR_D_MODINFO_YYYY = 0xF000;
        // 模块信息月日寄存器，地址0xF001
        public static UInt16 MBR_D_MODINFO_MMDD = 0xF001;
        // 模块信息时分寄存器，地址0xF002
        public static UInt16 MBR_D_MODINFO_HHMM = 0xF002;
        // 模块信息产品型号寄存器，地址0xF003
        public static UInt16 MBR_D_MODINFO_PRODUCTID = 0xF003;
        // 测量模式设置寄存器，地址0xF010
        public static UInt16 MBR_D_MEASUREMODE = 0xF010; 
        // 重启，地址0xF011
        public static UInt16 MBR_D_RESTART = 0xF011;
        // 系统偏移，地址0xF012
        public static UInt16 MBR_D_SYSTEMOFFSET = 0xF012;
        // 数据写入许可密码，相关寄存器个数0x0002
        public static UInt16 MBR_D_DEBUGENABLE_PASSWORD_NUM = 0x0002;
        // 数据写入许可密码1，地址0xF005
        public static UInt16 MBR_D_DEBUGENABLE_PASSWORD1 = 0xF005;
        // 数据写入许可密码2，地址0xF006
        public static UInt16 MBR_D_DEBUGENABLE_PASSWORD2 = 0xF006;
        // 传感器配置，地址0xF01X
        // 配置寄存器，地址0xF010~0xF012
        public static UInt16 MBR_SENSORDEF_NUM = 0x0003;
        // 传感器类型
        public static UInt16 MBR_SENSORDEF_SENSORTYPE = 0xF010;
        // 输出类型
        public static UInt16 MBR_SENSORDEF_OUTPUTTYPE = 0xF011;
        // 测湿时温度量程
        public static UInt16 MBR_SENSORDEF_TEMPRANGE = 0xF012;
        // DAC配置，相关寄存器个数
        public static UInt16 MBR_DACMODE_NUM = 0x0001;
        // DAC工作模式寄存器，地址0xF02F
        public static UInt16 MBR_DACMODE = 0xF02F;
        // DAC相关配置，相关寄存器个数
        public static UInt16 MBR_DACCALIBIDX_NUM = 0x0008;
        // 电压低阈值寄存器，地址0xF030
        public static UInt16 MBR_DACCALIBIDX_VLOT = 0xF030;
        // 电压高阈值寄存器，地址0xF031
        public static UInt16 MBR_DACCALIBIDX_VHIT = 0xF031;
        // 电压低阈值光强输出寄存器，地址0xF032
        public static UInt16 MBR_DACCALIBIDX_VLOM = 0xF032;
        // 电压高阈值光强输出寄存器，地址0xF033
        public static UInt16 MBR_DACCALIBIDX_VHIM = 0xF033;
        // 电流低阈值寄存器，地址0xF034
        public static UInt16 MBR_DACCALIBIDX_ILOT = 0xF034;
        // 电流高阈值寄存器，地址0xF035
        public static UInt16 MBR_DACCALIBIDX_IHIT = 0xF035;
        // 电流低阈值光强输出寄存器，地址0xF036
        public static UInt16 MBR_DACCALIBIDX_ILOM = 0xF036;
        // 电流高阈值光强输出寄存器，地址0xF037
        public static UInt16 MBR_DACCALIBIDX_IHIM = 0xF037;
        // 空气指数参数类型，相关寄存器个数
        public static UInt16 MBR_AQPARAMTYPE_NUM = 0x0002;
        // 空气质量指数参数类型寄存器0，地址0xF040
        public static UInt16 MBR_AQPARAMTYPE0 = 0xF040;
        // 空气质量指数参数类型寄存器1，地址0xF041
        public static UInt16 MBR_AQPARAMTYPE1 = 0xF041;

        /// <summary>
        /// The runtime calls this once per application domain, after all field initializers have
        /// run and before first use of any static field other than the const. Each list is built by
        /// creating a DataItem, setting its name and value, and appending it, so insertion order is
        /// the order the list presents. If it throws, every later access to the type fails with
        /// TypeInitializationException for the rest of the domain.
        /// </summary>
        static Flex1000THPDataModel()
        {
            // 波特率数据
            Com.DrasaRen.SensorOneSet.Common.DataItem dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
            dataItem.name = "1200bps";
            dataItem.value = SERCOMM_BAUDRATE_1200;
            // commBaudrate receives eight entries in total, one for each code from 0 to 7, with
            // the label spelling out the speed.
            commBaudrate.Add(dataItem);
            dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
            dataItem.name = "2400bps";
            dataItem.value = SERCOMM_BAUDRATE_2400;
            commBaudrate.Add(dataItem);
            dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
            dataItem.name = "4800bps";
            dataItem.value = SERCOMM_BAUDRATE_4800;
            commBaudrate.Add(dataItem);
            dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
            dataItem.name = "9600bps";
            dataItem.value = SERCOMM_BAUDRATE_9600;
            commBaudrate.Add(dataItem);
            dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
            dataItem.name = "19200bps";
            dataItem.value = SERCOMM_BAUDRATE_19200;
            commBaudrate.Add(dataItem);
            dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
            dataItem.name = "38400bps";
            dataItem.value = SERCOMM_BAUDRATE_38400;
            commBaudrate.Add(dataItem);
            dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
            dataItem.name = "57600bps";
            dataItem.value = SERCOMM_BAUDRATE_57600;
            commBaudrate.Add(dataItem);
            dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
            dataItem.name = "115200bps";
            dataItem.value = SERCOMM_BAUDRATE_115200;
            commBaudrate.Add(dataItem);
            // 通讯协议
            dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
            // Protocol labels are the same in both languages, so these entries are added before
            // the language setting is read.
            dataItem.name = "Modbus-RTU";
            dataItem.value = SERCOMM_PROTOCOL_MODRTU;
            commProtocol.Add(dataItem);
            dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
            dataItem.name = "Modbus-ASCII";
            dataItem.value = SERCOMM_PROTOCOL_MODASC;
            commProtocol.Add(dataItem);
            // 校验位
            int languageIdx = Com.DrasaRen.SensorOneSet.Properties.Settings.Default.LANGUAGE_IDX;
            // A languageIdx of 0 selects Chinese labels and any other value selects English; the
            // setting is read only here, during type initialization, so changing LANGUAGE_IDX
            // afterwards does not relabel these lists while the application keeps running.
            if (languageIdx == 0)
            {
                dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
                dataItem.name = "无校验";
                dataItem.value = SERCOMM_PARITY_NONE;
                commParity.Add(dataItem);
                dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
                dataItem.name = "偶校验";
                dataItem.value = SERCOMM_PARITY_EVEN;
                commParity.Add(dataItem);
                dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
                dataItem.name = "奇校验";
                dataItem.value = SERCOMM_PARITY_ODD;
                commParity.Add(dataItem);
            }
            else
            {
                // The English branch adds the same codes in the same order as the Chinese one, so
                // only the labels depend on the language.
                dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
                dataItem.name = "NONE";
                dataItem.value = SERCOMM_PARITY_NONE;
                commParity.Add(dataItem);
                dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
                dataItem.name = "EVEN";
                dataItem.value = SERCOMM_PARITY_EVEN;
                commParity.Add(dataItem);
                dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
                dataItem.name = "ODD";
                dataItem.value = SERCOMM_PARITY_ODD;
                commParity.Add(dataItem);
            }
            // 数据位
            if (languageIdx == 0)
            {
                dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
                // This branch also adds the stop bit entries; the two branches must stay parallel
                // so commDatabits and commStopbits hold the same codes whichever language is set.
                dataItem.name = "8位";
                dataItem.value = SERCOMM_DATABITS_8;
                commDatabits.Add(dataItem);
                // 停止位
                dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
                dataItem.name = "1位";
                dataItem.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(dataItem);
                dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
                dataItem.name = "2位";
                dataItem.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(dataItem);
            }
            else
            {
                // English counterpart that adds one data bits entry and two stop bits entries with
                // the same codes as the Chinese branch.
                dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
                dataItem.name = "8 Bit";
                dataItem.value = SERCOMM_DATABITS_8;
                commDatabits.Add(dataItem);
                // 停止位
                dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
                dataItem.name = "1 Bit";
                dataItem.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(dataItem);
                dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
                dataItem.name = "2 Bit";
                dataItem.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(dataItem);
            }
            // 传感器类型
            dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
            // Sensor type labels carry the pressure span in the label text and do not depend on
            // the language setting.
            dataItem.name = "MS5540(10-1100mbar)";
            dataItem.value = CONST_SENSORTYPE_MS5540;
            sensorType.Add(dataItem);
            dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
            dataItem.name = "MS5541(10-14000mbar)";
            dataItem.value = CONST_SENSORTYPE_MS5541;
            sensorType.Add(dataItem);
            // 输出类型
            dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
            // Output type labels are fixed Chinese text whatever languageIdx holds, unlike the
            // parity, data bits and stop bits labels; values 0 to 4 follow insertion order, so
            // index equals code.
            dataItem.name = "电压";
            dataItem.value = CONST_OUTPUTTYPE_U;
            outputType.Add(dataItem);
            dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
            dataItem.name = "电压+RS485";
            dataItem.value = CONST_OUTPUTTYPE_U_RS485;
            outputType.Add(dataItem);
            dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
            dataItem.name = "电流";
            dataItem.value = CONST_OUTPUTTYPE_I;
            outputType.Add(dataItem);
            dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
            dataItem.name = "电流+RS485";
            dataItem.value = CONST_OUTPUTTYPE_I_RS485;
            outputType.Add(dataItem);
            dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
            dataItem.name = "RS485";
            dataItem.value = CONST_OUTPUTTYPE_RS485;
            outputType.Add(dataItem);
            // 测湿温度量程
            dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
            // Range labels include the Celsius sign and are the same for both languages; entry
            // order 0 to 3 matches the codes.
            dataItem.name = "0~50℃";
            dataItem.value = CONST_TEMPRANGE_0_50;
            msUpperRange.Add(dataItem);
            dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
            dataItem.name = "-20~80℃";
            dataItem.value = CONST_TEMPRANGE_NEG20_80;
            msUpperRange.Add(dataItem);
            dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
            dataItem.name = "-40~80℃";
            dataItem.value = CONST_TEMPRANGE_NEG40_80;
            msUpperRange.Add(dataItem);
            dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
            dataItem.name = "-40~120℃";
            dataItem.value = CONST_TEMPRANGE_NEG40_120;
            msUpperRange.Add(dataItem);
            // 温度单位
            dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
            // Value 0 is labelled with the Celsius symbol and value 1 with the Fahrenheit symbol,
            // each matching its list index.
            dataItem.name = "℃";
            dataItem.value = CONST_SENSORUSERCFG_TEMPUNIT_C;
            tempUnit.Add(dataItem);
            dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
            dataItem.name = "℉";
            dataItem.value = CONST_SENSORUSERCFG_TEMPUNIT_F;
            tempUnit.Add(dataItem);
            // 空气质量指数参数类型0集合
            dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
            // Parameter type labels are Chinese text under every language setting, and values 0 to
            // 3 follow insertion order.
            dataItem.name = "温度";
            dataItem.value = CONST_AQPARAMTYPE_TEMP;
            aqParamType0.Add(dataItem);
            dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
            dataItem.name = "湿度";
            dataItem.value = CONST_AQPARAMTYPE_HUMI;
            aqParamType0.Add(dataItem);
            dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
            dataItem.name = "露点";
            dataItem.value = CONST_AQPARAMTYPE_DEW;
            aqParamType0.Add(dataItem);
            dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
            dataItem.name = "气压";
            dataItem.value = CONST_AQPARAMTYPE_BARO;
            aqParamType0.Add(dataItem);
            // 空气质量指数参数类型1集合
            dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
            // The second list repeats the first entry by entry with newly created DataItem
            // objects, so the two lists share no elements.
            dataItem.name = "温度";
            dataItem.value = CONST_AQPARAMTYPE_TEMP;
            aqParamType1.Add(dataItem);
            dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
            dataItem.name = "湿度";
            dataItem.value = CONST_AQPARAMTYPE_HUMI;
            aqParamType1.Add(dataItem);
            dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
            dataItem.name = "露点";
            dataItem.value = CONST_AQPARAMTYPE_DEW;
            aqParamType1.Add(dataItem);
            dataItem = new Com.DrasaRen.SensorOneSet.Common.DataItem();
            dataItem.name = "气压";
            dataItem.value = CONST_AQPARAMTYPE_BARO;
            // After this last add every list is complete, and nothing else in the class adds to or
            // clears them, so callers see these counts unless they change the public lists
            // themselves: baud 8, protocol 2, parity 3, data bits 1, stop bits 2, sensor type 2,
            // output type 5, range 4, unit 2, and 4 in each parameter type list.
            aqParamType1.Add(dataItem);
        }
    }
}
