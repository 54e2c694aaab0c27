/*
 * Holds the shared lookup data for setting up an MEC10 sensor over a serial link. It defines
 * numeric codes for each setting, the register addresses those settings live at, and lists that
 * pair a display label with each code. Every member is static, so all callers share one copy of
 * each list and constant. The static constructor fills the lists once, when the type is first
 * used. It picks Chinese or English labels for the serial and basic sensor lists from the saved
 * language index, and gives the remaining lists fixed labels. Each list entry is a DataItem whose
 * name is the label and whose value is one of the codes defined below.
 */
using System;
using System.Collections;
using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.GUI.MEC10
{
    /// <summary>
    /// Has only static members, so it acts as one shared table rather than an object with
    /// per-instance state.
    /// </summary>
    public class MEC10DataModel
    {
        /// <summary>
        /// Option lists for the serial settings. The static constructor fills them in code order.
        /// These field initializers run before that constructor's body, so each list already
        /// exists, empty, when the constructor starts adding to it.
        /// </summary>
        public static ArrayList commBaudrate = new ArrayList();
        public static ArrayList commProtocol = new ArrayList();
        public static ArrayList commParity = new ArrayList();
        public static ArrayList commDatabits = new ArrayList();
        public static ArrayList commStopbits = new ArrayList();

        /// <summary>
        /// Option lists for the sensor settings. soilType, tempUnit and ecMeasMethod get
        /// language-dependent labels; the rest get fixed labels. A list position does not always
        /// equal its value: msUpperRange holds 50% at index 0 with value 1.
        /// </summary>
        public static ArrayList soilType = new ArrayList();
        public static ArrayList tempUnit = new ArrayList();
        public static ArrayList ecMeasMethod = new ArrayList();
        public static ArrayList ecTempCalib = new ArrayList();
        public static ArrayList ecUnit = new ArrayList();
        public static ArrayList sensorType = new ArrayList();
        public static ArrayList outputType = new ArrayList();
        public static ArrayList msUpperRange = new ArrayList();
        public static ArrayList ecUpperRange = new ArrayList();
        public static ArrayList ecVwcEcCompensate = new ArrayList();
        public static ArrayList tempSensorSel = new ArrayList();

        /// <summary>
        /// Parameter-type choices for auxiliary channels 0, 1 and 2. All three lists share the same
        /// first three entries. Only aqParam2 also offers the disabled code 0xFF, as a fourth
        /// entry.
        /// </summary>
        public static ArrayList aqParam0 = new ArrayList();
        public static ArrayList aqParam1 = new ArrayList();
        public static ArrayList aqParam2 = new ArrayList();

        //----------------------- 常数定义区 ---------------------------------


        public static readonly UInt16 MODULEINFO_PRODUCT_SERIES = 0x320;            //产品系列, 800
        /// <summary>
        /// Declared const, unlike its static readonly neighbours. Its value is therefore compiled
        /// into any code that reads it, and changing it requires rebuilding those callers too.
        /// </summary>
        public const UInt16 MODULEINFO_PRODUCT_NUMBER = 10;                         //产品编号
        public static readonly UInt16 MODULEINFO_VERSION_HARDWARE = 0x0100;         //硬件版本, 2.56        
        public static readonly UInt16 MODULEINFO_VERSION_SOFTWARE = 0x0100;         //软件版本, 2.56        

        /// <summary>
        /// The codes are list positions, not rates: 9600bps is code 3. The six codes 0 to 5 follow
        /// the order in which the constructor adds them to commBaudrate, so an entry's index there
        /// equals its code.
        /// </summary>
        public static readonly UInt16 SERCOMM_BAUDRATE_1200 = 0;                    // 串口波特率定义
        public static readonly UInt16 SERCOMM_BAUDRATE_2400 = 1;
        public static readonly UInt16 SERCOMM_BAUDRATE_4800 = 2;
        public static readonly UInt16 SERCOMM_BAUDRATE_9600 = 3;
        public static readonly UInt16 SERCOMM_BAUDRATE_19200 = 4;
        public static readonly UInt16 SERCOMM_BAUDRATE_38400 = 5;        

        /// <summary>
        /// RTU is 0 and ASCII is 1, in the same order they are added to commProtocol, so the index
        /// equals the code.
        /// </summary>
        public static readonly UInt16 SERCOMM_PROTOCOL_MODRTU = 0;                 // 串口通信协议定义
        public static readonly UInt16 SERCOMM_PROTOCOL_MODASC = 1;                 // 串口通信协议定义
     
        /// <summary>
        /// Codes 0 to 2 are added to commParity in this order in both language branches, so the
        /// index equals the code.
        /// </summary>
        public static readonly UInt16 SERCOMM_PARITY_NONE = 0;                      // 串口奇偶校验
        public static readonly UInt16 SERCOMM_PARITY_EVEN = 1;                      // 偶校验
        public static readonly UInt16 SERCOMM_PARITY_ODD = 2;                       // 奇校验

        /// <summary>
        /// Only the 8-bit code 1 is offered in commDatabits. Code 0 has no list entry in either
        /// language branch, so that list's single entry sits at index 0 with value 1.
        /// </summary>
        public static readonly UInt16 SERCOMM_DATABITS_7 = 0;                   // 数据位
        public static readonly UInt16 SERCOMM_DATABITS_8 = 1;                   // 数据位     

        /// <summary>
        /// Stop-bit codes 0 and 1 are added in order to commStopbits, so index and code match.
        /// </summary>
        public static readonly UInt16 SERCOMM_STOPBITS_1 = 0;                   // 停止位
        public static readonly UInt16 SERCOMM_STOPBITS_2 = 1;                   // 停止位
        
        /// <summary>
        /// Values 0 to 3 equal the CONST_SOILTYPE_* set below. Only this set has code 4. The
        /// constructor builds soilType from this set, so the user-defined soil is its fifth entry,
        /// at index 4 with code 4.
        /// </summary>
        public static int SOILTYPE_MINERAL = 0;             // 土质类型        
        public static int SOILTYPE_SAND = 1;                // 土质类型        
        public static int SOILTYPE_CLAY = 2;                // 土质类型       
        public static int SOILTYPE_ORGANIC = 3;             // 土质类型       
        public static int SOILTYPE_UDF0 = 4;                // 土质类型
        
        /// <summary>
        /// Five sensor-type codes are defined, but sensorType offers only code 0x04, the combined
        /// moisture, conductivity and temperature type. That entry sits at index 0.
        /// </summary>
        public static int CONST_SENSORTYPE_MS      = 0x00;  // 传感器类型定义  水分
        public static int CONST_SENSORTYPE_MS_T    = 0x01;  // 水分+温度
        public static int CONST_SENSORTYPE_EC      = 0x02;  // 电导
        public static int CONST_SENSORTYPE_EC_T    = 0x03;  // 电导+温度
        public static int CONST_SENSORTYPE_MSECT   = 0x04;  // 水分+电导+温度
        
        /// <summary>
        /// Enable is 0 and disable is 1. This is the reverse of the VWC/EC compensation switch
        /// below, where on is 1, so the two switches cannot share one true/false mapping.
        /// </summary>
        public static int CONST_ECTEMPCALIB_ENABLE = 0x00;  // 温度补偿 打开温度补偿
        public static int CONST_ECTEMPCALIB_DISABLE = 0x01; // 温度补偿 关闭温度补偿
        
        /// <summary>
        /// Five output codes, 0x00 to 0x04. They are added to outputType in this order, so each
        /// index equals its code.
        /// </summary>
        public static int CONST_OUTPUTTYPE_U      = 0x00;   // 电压输出
        public static int CONST_OUTPUTTYPE_U_RS485= 0x01;   // 电压+RS485输出
        public static int CONST_OUTPUTTYPE_I      = 0x02;   // 电流输出
        public static int CONST_OUTPUTTYPE_I_RS485= 0x03;   // 电流+RS485输出
        public static int CONST_OUTPUTTYPE_RS485  = 0x04;   // RS485输出
        
        /// <summary>
        /// These range codes start at 1, not 0. In msUpperRange the 50% entry at index 0 therefore
        /// carries value 1, and the 100% entry at index 1 carries 2.
        /// </summary>
        public static int CONST_MOISUPPERRANGE_50 = 0x01;   // 水分通道测量范围
        public static int CONST_MOISUPPERRANGE_100 = 0x02;  // 水分通道测量范围
        
        /// <summary>
        /// The codes are not in range order: 2000us/cm is code 3, after 20000us/cm at code 2.
        /// ecUpperRange lists the entries by code, so the index still equals the code even though
        /// the ranges are unsorted.
        /// </summary>
        public static int CONST_ECUPPERRANGE_5000 = 0x00;   // EC通道测量范围
        public static int CONST_ECUPPERRANGE_10000 = 0x01;  // EC通道测量范围
        public static int CONST_ECUPPERRANGE_20000 = 0x02;  // EC通道测量范围
        public static int CONST_ECUPPERRANGE_2000 = 0x03;   // EC通道测量范围
        
        /// <summary>
        /// Off is 0 and on is 1, added in that order to ecVwcEcCompensate.
        /// </summary>
        public static int CONST_VWCECCOMPENSATE_OFF = 0x00; // VWCEC补偿 关闭VWCEC补偿
        public static int CONST_VWCECCOMPENSATE_ON = 0x01;  // VWCEC补偿 开启VWCEC补偿
        
        /// <summary>
        /// Code 0 is labelled in tempSensorSel as external plus internal temperature, and code 1 as
        /// internal temperature only.
        /// </summary>
        public static int CONST_TEMPSENSORSEL_OUTTER = 0x00;// 温度传感器  外部传感器
        public static int CONST_TEMPSENSORSEL_INNER = 0x01; // 温度传感器  内部传感器
        
        /// <summary>
        /// Same values 0 to 3 as SOILTYPE_* above, but without the user-defined code 4. The
        /// constructor's soil list uses the other set.
        /// </summary>
        public static int CONST_SOILTYPE_MINERAL = 0x00;    // 土质类型
        public static int CONST_SOILTYPE_SAND = 0x01;       // 土质类型
        public static int CONST_SOILTYPE_CLAY = 0x02;       // 土质类型
        public static int CONST_SOILTYPE_ORGANIC = 0x03;    // 土质类型
        
        /// <summary>
        /// Celsius is 0 and Fahrenheit is 1. Both language branches add them in that order.
        /// </summary>
        public static int CONST_TEMPUNIT_C = 0x00;          // 温度单位
        public static int CONST_TEMPUNIT_F = 0x01;          // 温度单位

        /// <summary>
        /// Continuous measuring is 0 and measuring on request is 1, added in that order to
        /// ecMeasMethod.
        /// </summary>
        public static int CONST_ECMEASMETHOD_CONTINIOUS = 0x00; // EC测量方法 连续测量
        public static int CONST_ECMEASMETHOD_REQUEST  = 0x01;   // EC测量方法 请求式测量
        
        /// <summary>
        /// In decimal the range is 0 to 100 with a default of 20; the leading zeros in 0x00014 do
        /// not change its value of 0x14. MIN ≤ DEFAULT ≤ MAX holds: 0 ≤ 20 ≤ 100.
        /// </summary>
        public static int CONST_ECTEMPCOFF_MIN = 0x00;      // 电导温补系数取值范围
        public static int CONST_ECTEMPCOFF_DEFAULT =  0x00014; // 电导温补系数取值范围
        public static int CONST_ECTEMPCOFF_MAX = 0x64;      // 电导温补系数取值范围

        /// <summary>
        /// In decimal the range is 20 to 100 with a default of 50. Unlike the EC coefficient, the
        /// minimum is 20, not 0.
        /// </summary>
        public static int CONST_SALTCOFF_MIN = 0x14;        // 盐度补偿系数取值范围
        public static int CONST_SALTCOFF_DEFAULT = 0x32;    // 盐度补偿系数取值范围
        public static int CONST_SALTCOFF_MAX = 0x64;        // 盐度补偿系数取值范围
        
        /// <summary>
        /// Same limits as the salt coefficient: 20 to 100, default 50.
        /// </summary>
        public static int CONST_TDSCOFF_MIN = 0x14;         // TDS补偿系数取值范围
        public static int CONST_TDSCOFF_DEFAULT = 0x32;     // TDS补偿系数取值范围
        public static int CONST_TDSCOFF_MAX = 0x64;         // TDS补偿系数取值范围

        /// <summary>
        /// Codes 0 to 2 pick what an auxiliary channel reports. 0xFF marks a channel as disabled,
        /// and only aqParam2 offers that choice.
        /// </summary>
        public static int CONST_AQPARAMTYPE_TEMP = 0x00;    // 附加传感器参数类型定义
        public static int CONST_AQPARAMTYPE_VWC = 0x01;     // 附加传感器参数类型定义
        public static int CONST_AQPARAMTYPE_ECCALIBED = 0x02;// 附加传感器参数类型定义
        public static int CONST_AQPARAMTYPE_DISABLED = 0xFF;  // 禁用

        /// <summary>
        /// These pair by name with the write-only registers MBR_D_DEBUGENABLE_PASSWORD1 and
        /// MBR_D_DEBUGENABLE_PASSWORD2 defined further down.
        /// </summary>
        public static UInt16 DEBUGENABLE_PASSWORD1 = 0x079D;// 测试模式使能密码1
        public static UInt16 DEBUGENABLE_PASSWORD2 = 0x07A1;// 测试模式使能密码2

        /// <summary>
        /// Low/high bounds for air (2300 to 2500) and for water (1300 to 1500). The air band lies
        /// entirely above the water band, so the two windows never overlap.
        /// </summary>
        public static UInt16 FACTORY_AD_AIR_LOW = 2300;
        public static UInt16 FACTORY_AD_AIR_HIGH = 2500;
        public static UInt16 FACTORY_AD_WATER_LOW = 1300;
        public static UInt16 FACTORY_AD_WATER_HIGH = 1500;

        /// <summary>
        /// Normal is 0, minimum 1 and maximum 2. These are the same three values that the note on
        /// MBR_DACMODE lists.
        /// </summary>
        public static UInt16 CONST_DACMODE_NORMAL = 0x00;   // 模拟量输出模式   正常输出
        public static UInt16 CONST_DACMODE_MIN = 0x01;      // 模拟量输出模式   最小值
        public static UInt16 CONST_DACMODE_MAX = 0x02;      // 模拟量输出模式   最大值

        /// <summary>
        /// EC unit codes 0 to 2, added to ecUnit in this order. Salt and TDS units below use the
        /// same 0 to 2 numbering, but no list is built for them here.
        /// </summary>
        public static int ECUNIT_US_CM = 0x00;              // 电导单位
        public static int ECUNIT_DS_M = 0x01;               // 电导单位
        public static int ECUNIT_MS_CM = 0x02;              // 电导单位

        public static int SALTUNIT_MG_L = 0x00;             // 盐度单位
        public static int SALTUNIT_PPM = 0x01;              // 盐度单位
        public static int SALTUNIT_PPT = 0x02;              // 盐度单位

        public static int TDSUNIT_MG_L = 0x00;              // TDS单位
        public static int TDSUNIT_PPM = 0x01;               // TDS单位
        public static int TDSUNIT_PPT= 0x02;                // TDS单位

        
        //----------------------- 常数定义区 ---------------------------------

        public static UInt16 CHANNEL_TOTALNUM_SNRINPUT = 9;  //传感器通道总数

        /// <summary>
        /// Measurement values start at address 0, one register per channel, so channel n is read at
        /// address n for n from 0 to 5.
        /// </summary>
        public static UInt16 MBR_MEASVALUE_CHN0 = 0;         // 测量值
        public static UInt16 MBR_MEASVALUE_CHN1 = 1;         // 测量值
        public static UInt16 MBR_MEASVALUE_CHN2 = 2;         // 测量值
        public static UInt16 MBR_MEASVALUE_CHN3 = 3;         // 测量值
        public static UInt16 MBR_MEASVALUE_CHN4 = 4;         // 测量值
        public static UInt16 MBR_MEASVALUE_CHN5 = 5;         // 测量值

        /// <summary>
        /// The six user-config registers are consecutive, so the count and the first address
        /// describe the whole block: 0x20 + 6 − 1 = 0x25.
        /// </summary>
        public static UInt16 REG_SNRUSRCFG_NUM = 6;           // 传感器用户配置(读写) 区域数量
        public static UInt16 REG_SNRUSRCFG_SOILTYPE = 0x20;       // 土质类型
        public static UInt16 REG_SNRUSRCFG_TEMPUNIT = 0x21;       // 温度单位
        public static UInt16 REG_SNRUSRCFG_ECTEMPCOFF = 0x22;     // 电导温补系数
        public static UInt16 REG_SNRUSRCFG_SALTCOFF = 0x23;       // 盐度补偿系数
        public static UInt16 REG_SNRUSRCFG_TDSCOFF = 0x24;        // TDS补偿系数
        public static UInt16 REG_SNRUSRCFG_ECMEASMETHOD = 0x25;   // EC测量方法

        /// <summary>
        /// Registers 0x2A and 0x2B form one two-register block. 0x2C follows directly but carries
        /// its own count of 1 in REG_AQPARAMTYPE_NUM2.
        /// </summary>
        public static UInt16 REG_AQPARAMTYPE_NUM = 2;             // 附加传感器参数类型区域数量
        public static UInt16 REG_SNRUSRCFG_AQ0PARAMTYPE = 0x2A;   // 附加传感器0测量参数类型
        public static UInt16 REG_SNRUSRCFG_AQ1PARAMTYPE = 0x2B;   // 附加传感器1测量参数类型

        public static UInt16 REG_AQPARAMTYPE_NUM2 = 1;            // 附加传感器类型区域数量
        public static UInt16 REG_SNRUSRCFG_AQ2PARAMTYPE = 0x2C;   // 附加传感器2测量参数类型

        /// <summary>
        /// Five consecutive segment registers: 0x60 + 5 − 1 = 0x64.
        /// </summary>
        public static UInt16 MBR_VWCUDF_SEG_NUM = 5;         // UDF分段点         区域数量
        public static UInt16 MBR_VWCUDF_SEG0 = 0x60;         // UDF分段点
        public static UInt16 MBR_VWCUDF_SEG1 = 0x61;         // UDF分段点
        public static UInt16 MBR_VWCUDF_SEG2 = 0x62;         // UDF分段点
        public static UInt16 MBR_VWCUDF_SEG3 = 0x63;         // UDF分段点
        public static UInt16 MBR_VWCUDF_SEG4 = 0x64;         // UDF分段点
        
        /// <summary>
        /// Sixteen coefficients are spaced two apart from 0x70 to 0x8E, so each one takes two
        /// registers. The block spans 16 × 2 = 32 registers, 0x70 to 0x8F, which matches this
        /// count. The names read COFF followed by two digits, giving four groups of four.
        /// </summary>
        public static UInt16 MBR_VWCUDF_COFF_NUM = 32;       // UDF曲线一次，二次、三次、定值系数    区域数量
        public static UInt16 MBR_VWCUDF_COFF00 = 0x70;       // UDF曲线一次、二次、三次、定值系数
        public static UInt16 MBR_VWCUDF_COFF01 = 0x72;       // UDF曲线一次、二次、三次、定值系数
        public static UInt16 MBR_VWCUDF_COFF02 = 0x74;       // UDF曲线一次、二次、三次、定值系数
        public static UInt16 MBR_VWCUDF_COFF03 = 0x76;       // UDF曲线一次、二次、三次、定值系数
        public static UInt16 MBR_VWCUDF_COFF10 = 0x78;       // UDF曲线一次、二次、三次、定值系数
        public static UInt16 MBR_VWCUDF_COFF11 = 0x7A;       // UDF曲线一次、二次、三次、定值系数
        public static UInt16 MBR_VWCUDF_COFF12 = 0x7C;       // UDF曲线一次、二次、三次、定值系数
        public static UInt16 MBR_VWCUDF_COFF13 = 0x7E;       // UDF曲线一次、二次、三次、定值系数
        public static UInt16 MBR_VWCUDF_COFF20 = 0x80;       // UDF曲线一次、二次、三次、定值系数
        public static UInt16 MBR_VWCUDF_COFF21 = 0x82;       // UDF曲线一次、二次、三次、定值系数
        public static UInt16 MBR_VWCUDF_COFF22 = 0x84;       // UDF曲线一次、二次、三次、定值系数
        public static UInt16 MBR_VWCUDF_COFF23 = 0x86;       // UDF曲线一次、二次、三次、定值系数
        public static UInt16 MBR_VWCUDF_COFF30 = 0x88;       // UDF曲线一次、二次、三次、定值系数
        public static UInt16 MBR_VWCUDF_COFF31 = 0x8A;       // UDF曲线一次、二次、三次、定值系数
        public static UInt16 MBR_VWCUDF_COFF32 = 0x8C;       // UDF曲线一次、二次、三次、定值系数
        public static UInt16 MBR_VWCUDF_COFF33 = 0x8E;       // UDF曲线一次、二次、三次、定值系数
        
        /// <summary>
        /// Uses the same address, 0x20, as REG_SNRUSRCFG_SOILTYPE, so both names reach one
        /// register.
        /// </summary>
        public static UInt16 MBR_SOILTYPE = 0x20;            // 选择计算用土质类型ID
        /// <summary>
        /// 0x30 lies outside the 0x20 to 0x25 block counted by REG_SNRUSRCFG_NUM, so reading that
        /// block does not cover this switch.
        /// </summary>
        public static UInt16 REG_SNRUSRCFG_ECTEMPCALIB = 0x30;    // EC温度补偿开关

        /// <summary>
        /// Eight consecutive registers, 0x200 + 8 − 1 = 0x207. The baud rate, protocol, parity,
        /// data-bit and stop-bit registers here match by name the SERCOMM_* code sets above.
        /// </summary>
        public static UInt16 MBR_USART_NUM = 8;             // 串口配置       区域数量
        public static UInt16 MBR_USART_ADDRESS = 0x200;     // 串口配置
        public static UInt16 MBR_USART_BAUDRATE = 0x201;    // 串口配置
        public static UInt16 MBR_USART_PROTOCOL = 0x202;    // 串口配置
        public static UInt16 MBR_USART_PARITY = 0x203;      // 串口配置
        public static UInt16 MBR_USART_DATABITS = 0x204;    // 串口配置
        public static UInt16 MBR_USART_STOPBITS = 0x205;    // 串口配置
        public static UInt16 MBR_USART_RESPONSEDELAY = 0x206;       // 串口配置
        public static UInt16 MBR_USART_ACTIVEOUTPUTINTERVAL = 0x207;// 串口配置

        /// <summary>
        /// Four consecutive read-only registers, 0x210 to 0x213: two for the name and two for the
        /// version.
        /// </summary>
        public static UInt16 MBR_DEVICE_NAMEVERSION_NUM = 4; // 设备名称及版本(只读)  区域数量
        public static UInt16 MBR_DEVICE_MODULENAME1 = 0x210; // 设备名称及版本(只读)  //先高字节
        public static UInt16 MBR_DEVICE_MODULENAME2 = 0x211; // 设备名称及版本(只读)  
        public static UInt16 MBR_DEVICE_VERSION1 = 0x212;    // 设备名称及版本(只读)
        public static UInt16 MBR_DEVICE_VERSION2 = 0x213;    // 设备名称及版本(只读)
        
        /// <summary>
        /// A one-register block at 0xEF00.
        /// </summary>
        public static UInt16 MBR_ADDTCFG_NUM = 1;            // 地址跳变       区域数量
        public static UInt16 MBR_USART_SWITCHADDRESS = 0xEF00;// 填0x20SN, SN传感器序列号

        /// <summary>
        /// Four consecutive registers, 0xF000 to 0xF003: three for the release time and one for the
        /// product ID.
        /// </summary>
        public static UInt16 MBR_D_MODINFO_NUM = 4;          // 模块信息        区域数量
        public static UInt16 MBR_D_MODINFO_YYYY = 0xF000;    // 软件发布时间(调试及调试保持区)
        public static UInt16 MBR_D_MODINFO_MMDD = 0xF001;    // 软件发布时间(调试及调试保持区)
        public static UInt16 MBR_D_MODINFO_HHMM = 0xF002;    // 软件发布时间(调试及调试保持区)
        public static UInt16 MBR_D_MODINFO_PRODUCTID = 0xF003;// 硬件产品ID(调试及调试保持区)

        public static UInt16 MBR_D_MEASUREMODE = 0xF010;     // 测量模式(与参2一同使用, 调试及调试保持区)
        public static UInt16 MBR_D_RESTART = 0xF011;         // 模块重启(同参2一同使用, 调试及调试保持区)

        public static UInt16 MBR_D_SYSTEMOFFSET = 0xF012;    // 系统时间偏移(调试)
        /// <summary>
        /// The count of 2 covers 0xF005 and 0xF006. These sit after the module-info block, which
        /// ends at 0xF003.
        /// </summary>
        public static UInt16 MBR_D_DEBUGENABLE_PASSWORD_NUM = 2;// 测试模式使能密码  区域数量
        public static UInt16 MBR_D_DEBUGENABLE_PASSWORD1 = 0xF005;// 测试模式使能密码(只写)
        public static UInt16 MBR_D_DEBUGENABLE_PASSWORD2 = 0xF006;// 测试模式使能密码(只写)

        public static UInt16 MBR_SENSORDEF_NUM = 5;          // 传感器定义      区域数量
        public static UInt16 MBR_SENSORDEF_SENSORTYPE = 0xF010; // 传感器类型
        public static UInt16 MBR_SENSORDEF_OUTPUTTYPE = 0xF011; // 可输出类型
        public static UInt16 MBR_SENSORDEF_MSUPPERRANGE = 0xF012;// 水分通道测量范围
        public static UInt16 MBR_SENSORDEF_ECUPPERRANGE = 0xF013;// EC通道测量范围
        public static UInt16 MBR_SENSORDEF_VWCECCOMPENSATE = 0xF014;// VWCEC补偿
        public static UInt16 MBR_SENSORDEF_TEMPSENSORSEL = 0xF015;  // 温度传感器

        /// <summary>
        /// Two consecutive read registers, 0xF020 and 0xF021, one for the moisture channel and one
        /// for the EC channel.
        /// </summary>
        public static UInt16 MBR_FACTORYMEAS_NUM = 2;      // 工厂级测量参数数量
        public static UInt16 MBR_FACTORYMEAS_MSFACTORYRAWAD = 0xF020;// MS工厂校准原始AD(经卡尔曼滤波后原始AD值)
        public static UInt16 MBR_FACTORYMEAS_ECFACTORYRAWAD = 0xF021;// EC工厂校准原始AD(经卡尔曼滤波后原始AD值)
       
        /// <summary>
        /// Air and water calibration use 0xF100 and 0xF101. EC calibration (0xF110 and 0xF111) and
        /// temperature calibration (0xF120) each have their own block and their own count.
        /// </summary>
        public static UInt16 MBR_ENGCALIB_NUM = 2;         // 工程校准数量
        public static UInt16 MBR_ENGCALIB_AIR = 0xF100;    // 工厂校准-对空校准
        public static UInt16 MBR_ENGCALIB_WATER = 0xF101;  // 工厂校准-对水校准
        public static UInt16 REG_ECCALIB_ECNUM = 2;            // EC工程校准保持寄存器数量
        public static UInt16 REG_ECCALIB_EC0 = 0xF110;         // EC工程校准保持寄存器
        public static UInt16 REG_ECCALIB_EC20000 = 0xF111;     // EC工程校准保持寄存器

        public static UInt16 REG_ENGCALIB_TEMPNUM = 1;        // 工程校准数量
        public static UInt16 REG_ENGCALIB_TEMP = 0xF120;      // 工程校准

        /// <summary>
        /// A single register at 0xF02F, which sits just below the DAC calibration block that starts
        /// at 0xF030.
        /// </summary>
        public static UInt16 MBR_DACMODE_NUM = 1;           // 输出模式数量
        public static UInt16 MBR_DACMODE = 0xF02F;          // 设置模拟量输出模式   类型0x00正常输出0x01最小值0x02最大值,由上升沿(0->1触发)-调试用

        /// <summary>
        /// Eight consecutive registers, 0xF030 to 0xF037. The voltage set comes first, then the
        /// current set, each as temporary low, temporary high, calibrated low and calibrated high.
        /// </summary>
        public static UInt16 MBR_DACCALIBIDX_NUM = 8;       // DAC校准系数数量
        public static UInt16 MBR_DACCALIBIDX_VLOT = 0xF030; // 电压下限临时值
        public static UInt16 MBR_DACCALIBIDX_VHIT = 0xF031; // 电压上限临时值
        public static UInt16 MBR_DACCALIBIDX_VLOM = 0xF032; // 电压下限校准值
        public static UInt16 MBR_DACCALIBIDX_VHIM = 0xF033; // 电压上限校准值 
        public static UInt16 MBR_DACCALIBIDX_ILOT = 0xF034; // 电流下限临时值
        public static UInt16 MBR_DACCALIBIDX_IHIT = 0xF035; // 电流上限临时值
        public static UInt16 MBR_DACCALIBIDX_ILOM = 0xF036; // 电流下限校准值
        public static UInt16 MBR_DACCALIBIDX_IHIM = 0xF037; // 电流上限校准值 

        /// <summary>
        /// Four command registers, 0xF038 to 0xF03B, directly after the calibration block. Each
        /// note names the temporary register it copies from and the calibrated one it copies to, in
        /// the same V-low, V-high, I-low, I-high order.
        /// </summary>
        public static UInt16 MBR_DACCALIBIDX_NUM2 = 4;       // DAC校准系数数量
        public static UInt16 MBR_DACCALIBIDX_VLOC = 0XF038;   // 写入该寄存器，MBR_DACCALIBIDX_VLOT -》 MBR_DACCALIBIDX_VLOM
        public static UInt16 MBR_DACCALIBIDX_VHIC = 0XF039;   // 写入该寄存器，MBR_DACCALIBIDX_VHIT -》 MBR_DACCALIBIDX_VHIM
        public static UInt16 MBR_DACCALIBIDX_ILOC = 0XF03A;   // 写入该寄存器，MBR_DACCALIBIDX_ILOT -》 MBR_DACCALIBIDX_ILOM
        public static UInt16 MBR_DACCALIBIDX_IHIC = 0XF03B;   // 写入该寄存器，MBR_DACCALIBIDX_IHIT -》 MBR_DACCALIBIDX_IHIM

        /// <summary>
        /// Runs once, before the first access to any static member and after all the static field
        /// initializers, so the lists and constants it reads already hold their values.
        /// LANGUAGE_IDX is read only here, so changing that setting later does not relabel lists
        /// already built in the running process.
        /// </summary>
        static MEC10DataModel()
        {
            // A new DataItem is made for each entry before its name and value are set and it is
            // added. The name is the label shown to the user; the value is the code.
            DataItem item = new DataItem();
            item.name = "1200bps";
            item.value = SERCOMM_BAUDRATE_1200;
            commBaudrate.Add(item);
            item = new DataItem();
            item.name = "2400bps"; item.value = SERCOMM_BAUDRATE_2400; commBaudrate.Add(item);
            item = new DataItem();
            item.name = "4800bps"; item.value = SERCOMM_BAUDRATE_4800; commBaudrate.Add(item);
            item = new DataItem();
            item.name = "9600bps"; item.value = SERCOMM_BAUDRATE_9600; commBaudrate.Add(item);
            item = new DataItem();
            item.name = "19200bps"; item.value = SERCOMM_BAUDRATE_19200; commBaudrate.Add(item);
            item = new DataItem();
            item.name = "38400bps"; item.value = SERCOMM_BAUDRATE_38400; commBaudrate.Add(item);            

            // Two protocol entries, added in code order 0 then 1.
            item = new DataItem();
            item.name = "Modbus-RTU"; item.value = SERCOMM_PROTOCOL_MODRTU; commProtocol.Add(item);
            item = new DataItem();
            item.name = "Modbus-ASCII"; item.value = SERCOMM_PROTOCOL_MODASC; commProtocol.Add(item);

             // Index 0 picks the Chinese labels. Any other index, not only 1, falls through to the
             // English branch.
             int lang_idx = Com.DrasaRen.SensorOneSet.Properties.Settings.Default.LANGUAGE_IDX;
             if (lang_idx == 0)
             {
                 item = new DataItem();
                 item.name = "无校验"; item.value = SERCOMM_PARITY_NONE; commParity.Add(item);
                 item = new DataItem();
                 item.name = "偶校验"; item.value = SERCOMM_PARITY_EVEN; commParity.Add(item);
                 item = new DataItem();
                 item.name = "奇校验"; item.value = SERCOMM_PARITY_ODD; commParity.Add(item);
             }
             else
             {
                 item = new DataItem();
                 item.name = "NONE"; item.value = SERCOMM_PARITY_NONE; commParity.Add(item);
                 item = new DataItem();
                 item.name = "EVEN"; item.value = SERCOMM_PARITY_EVEN; commParity.Add(item);
                 item = new DataItem();
                 item.name = "ODD"; item.value = SERCOMM_PARITY_ODD; commParity.Add(item);
             }

             // The same language test runs again. Its branches fill data bits, stop bits, soil
             // type, temperature unit and EC measuring method, in the same order in both
             // languages.
             if (lang_idx == 0)
             {
                 item = new DataItem();
                 // commDatabits receives its only entry here: the 8-bit code 1.
                 item.name = "8位"; item.value = SERCOMM_DATABITS_8; commDatabits.Add(item);
                 item = new DataItem();
                 item.name = "1位"; item.value = SERCOMM_STOPBITS_1; commStopbits.Add(item);
                 item = new DataItem();
                 item.name = "2位"; item.value = SERCOMM_STOPBITS_2; commStopbits.Add(item);

                 item = new DataItem();
                 // The soil entries use SOILTYPE_* rather than CONST_SOILTYPE_*. The values match
                 // for 0 to 3, and the user-defined entry adds code 4 as the fifth item.
                 item.name = "矿物质土(MINERAL)"; item.value = SOILTYPE_MINERAL; soilType.Add(item);
                 item = new DataItem();
                 item.name = "沙土(SAND)"; item.value = SOILTYPE_SAND; soilType.Add(item); ;
                 item = new DataItem();
                 item.name = "粘土(CLAY)"; item.value = SOILTYPE_CLAY; soilType.Add(item);
                 item = new DataItem();
                 item.name = "有机质土(ORGANIC)"; item.value = SOILTYPE_ORGANIC; soilType.Add(item);
                 item = new DataItem();
                 item.name = "用户自定义(UDF)"; item.value = SOILTYPE_UDF0; soilType.Add(item);

                 item = new DataItem();
                 item.name = "摄氏度(℃)"; item.value = CONST_TEMPUNIT_C; tempUnit.Add(item);
                 item = new DataItem();
                 item.name = "华氏度(℉)"; item.value = CONST_TEMPUNIT_F; tempUnit.Add(item);
                 
                 item = new DataItem();
                 item.name = "连续测量"; item.value = CONST_ECMEASMETHOD_CONTINIOUS; ecMeasMethod.Add(item);
                 item = new DataItem();
                 item.name = "请求数据时测量"; item.value = CONST_ECMEASMETHOD_REQUEST; ecMeasMethod.Add(item);
             }
             else
             {
                 item = new DataItem();
                 item.name = "8 Bit"; item.value = SERCOMM_DATABITS_8; commDatabits.Add(item);
                 item = new DataItem();
                 item.name = "1 Bit"; item.value = SERCOMM_STOPBITS_1; commStopbits.Add(item);
                 item = new DataItem();
                 item.name = "2 Bit"; item.value = SERCOMM_STOPBITS_2; commStopbits.Add(item);

                 item = new DataItem();
                 item.name = "MINERAL"; item.value = SOILTYPE_MINERAL; soilType.Add(item);
                 item = new DataItem();
                 item.name = "SAND"; item.value = SOILTYPE_SAND; soilType.Add(item); ;
                 item = new DataItem();
                 item.name = "CLAY"; item.value = SOILTYPE_CLAY; soilType.Add(item);
                 item = new DataItem();
                 item.name = "ORGANIC"; item.value = SOILTYPE_ORGANIC; soilType.Add(item);
                 item = new DataItem();
                 item.name = "User Define Soil"; item.value = SOILTYPE_UDF0; soilType.Add(item);

                 item = new DataItem();
                 item.name = "℃"; item.value = CONST_TEMPUNIT_C; tempUnit.Add(item);
                 item = new DataItem();
                 item.name = "℉"; item.value = CONST_TEMPUNIT_F; tempUnit.Add(item);

                 item = new DataItem();
                 item.name = "Measure Continious"; item.value = CONST_ECMEASMETHOD_CONTINIOUS; ecMeasMethod.Add(item);
                 item = new DataItem();
                 item.name = "Measure By Data Request"; item.value = CONST_ECMEASMETHOD_REQUEST; ecMeasMethod.Add(item);

             }


            // From here on the labels are fixed Chinese text, whatever the language index. Only
            // one sensor type is added.
            item = new DataItem();
            item.name = "水分/电导率/温度"; item.value = CONST_SENSORTYPE_MSECT; sensorType.Add(item);

            item = new DataItem();
            item.name = "电压"; item.value = CONST_OUTPUTTYPE_U; outputType.Add(item);
            item = new DataItem();
            item.name = "电压+RS485"; item.value = CONST_OUTPUTTYPE_U_RS485; outputType.Add(item);
            item = new DataItem();
            item.name = "电流"; item.value = CONST_OUTPUTTYPE_I; outputType.Add(item);
            item = new DataItem();
            item.name = "电流+RS485"; item.value = CONST_OUTPUTTYPE_I_RS485; outputType.Add(item);
            item = new DataItem();
            item.name = "RS485"; item.value = CONST_OUTPUTTYPE_RS485; outputType.Add(item);
            
            item = new DataItem();
            // Added in code order 5000, 10000, 20000, 2000, so the index equals the code even
            // though the ranges are not sorted by size.
            item.name = "5000us/cm"; item.value = CONST_ECUPPERRANGE_5000; ecUpperRange.Add(item);
            item = new DataItem();
            item.name = "10000us/cm"; item.value = CONST_ECUPPERRANGE_10000; ecUpperRange.Add(item);
            item = new DataItem();
            item.name = "20000us/cm"; item.value = CONST_ECUPPERRANGE_20000; ecUpperRange.Add(item);
            item = new DataItem();
            item.name = "2000us/cm"; item.value = CONST_ECUPPERRANGE_2000; ecUpperRange.Add(item);

            item = new DataItem();
            // Off (0) comes before on (1), so the index equals the code.
            item.name = "关闭水分电导率补偿"; item.value = CONST_VWCECCOMPENSATE_OFF; ecVwcEcCompensate.Add(item);
            item = new DataItem();
            item.name = "打开水分电导率补偿"; item.value = CONST_VWCECCOMPENSATE_ON; ecVwcEcCompensate.Add(item);

            item = new DataItem();
            // External plus internal (0) comes before internal only (1), so the index equals the
            // code.
            item.name = "外部+内部温度"; item.value = CONST_TEMPSENSORSEL_OUTTER; tempSensorSel.Add(item);
            item = new DataItem();
            item.name = "内部温度"; item.value = CONST_TEMPSENSORSEL_INNER; tempSensorSel.Add(item);

            item = new DataItem();
            // Enable (0) comes before disable (1), so the index equals the code even though the
            // meaning is reversed from the compensation list above.
            item.name = "开启温补"; item.value = CONST_ECTEMPCALIB_ENABLE; ecTempCalib.Add(item);
            item = new DataItem();
            item.name = "关闭温补"; item.value = CONST_ECTEMPCALIB_DISABLE; ecTempCalib.Add(item);

            item = new DataItem();
            // Added in code order 0, 1, 2.
            item.name = "us/cm"; item.value = ECUNIT_US_CM; ecUnit.Add(item);
            item = new DataItem();
            item.name = "ds/m"; item.value = ECUNIT_DS_M; ecUnit.Add(item);
            item = new DataItem();
            item.name = "ms/cm"; item.value = ECUNIT_MS_CM; ecUnit.Add(item);

            item = new DataItem();
            // Here the index and value differ by one: 50% is at index 0 with value 1, and 100% is
            // at index 1 with value 2.
            item.name = "50%"; item.value = CONST_MOISUPPERRANGE_50; msUpperRange.Add(item);
            item = new DataItem();
            item.name = "100%"; item.value = CONST_MOISUPPERRANGE_100; msUpperRange.Add(item);

            item = new DataItem();
            // Each of these three items is added to all three auxiliary lists, so they hold the
            // same entries in the same order. The temperature entry is index 0 with code 0,
            // moisture is index 1 with code 1, and conductivity is index 2 with code 2.
            item.name = "温度"; item.value = CONST_AQPARAMTYPE_TEMP; aqParam0.Add(item); aqParam1.Add(item); aqParam2.Add(item);
            item = new DataItem();
            item.name = "水分"; item.value = CONST_AQPARAMTYPE_VWC; aqParam0.Add(item); aqParam1.Add(item); aqParam2.Add(item);
            item = new DataItem();
            item.name = "电导"; item.value = CONST_AQPARAMTYPE_ECCALIBED; aqParam0.Add(item); aqParam1.Add(item); aqParam2.Add(item);
            item = new DataItem();
            // Only aqParam2 gets the disabled entry, at index 3 with code 0xFF. In that list the
            // last entry's index does not equal its code.
            item.name = "禁用"; item.value = CONST_AQPARAMTYPE_DISABLED; aqParam2.Add(item);
        }

    }
}
