using System.Collections;
using System.Windows.Forms;
using Com.DrasaRen.MSOneSet.Common;

namespace Com.DrasaRen.MSOneSet.GUI.MEC10
{
    /// <summary>
    /// MEC10-MEC10的数据模型。该模块负责处理与MEC10模块相关的数据。
    /// </summary>
    public class MEC10DataModel
    {
        /// <summary>
        /// 产品编号。
        /// </summary>
        public const ushort MODULEINFO_PRODUCT_NUMBER = 10;

        /// <summary>
        /// 波特率信息。
        /// </summary>
        public static ArrayList commBaudrate = new ArrayList();

        /// <summary>
        /// 协议信息。
        /// </summary>
        public static ArrayList commProtocol = new ArrayList();

        /// <summary>
        /// 奇偶校验信息。
        /// </summary>
        public static ArrayList commParity = new ArrayList();

        /// <summary>
        /// 数据位信息。
        /// </summary>
        public static ArrayList commDatabits = new ArrayList();

        /// <summary>
        /// 停止位信息。
        /// </summary>
        public static ArrayList commStopbits = new ArrayList();

        /// <summary>
        /// SOIL类型信息
        /// </summary>
        public static ArrayList soilType = new ArrayList();
        
        /// <summary>
        /// 温度单位信息
        /// </summary>
        public static ArrayList tempUnit = new ArrayList();

        /// <summary>
        /// EC测量方式
        /// </summary>
        public static ArrayList ecMeasMethod = new ArrayList();

        /// <summary>
        /// EC温补方式
        /// </summary>
        public static ArrayList ecTempCalib = new ArrayList();

        /// <summary>
        /// EC的单位信息
        /// </summary>
        public static ArrayList ecUnit = new ArrayList();

        /// <summary>
        /// 传感器类型。
        /// </summary>
        public static ArrayList sensorType = new ArrayList();

        /// <summary>
        /// 输出类型。
        /// </summary>
        public static ArrayList outputType = new ArrayList();

        /// <summary>
        /// 水分验寄存器上限
        /// </summary>
        public static ArrayList msUpperRange = new ArrayList();

        /// <summary>
        /// EC寄存器上限
        /// </summary>
        public static ArrayList ecUpperRange = new ArrayList();

        /// <summary>
        /// 水分和ec的补偿关系。
        /// </summary>
        public static ArrayList ecVwcEcCompensate = new ArrayList();

        /// <summary>
        /// 温度传感器选择。
        /// </summary>
        public static ArrayList tempSensorSel = new ArrayList();

        /// <summary>
        /// 温度/水分/电导的参数类型。
        /// </summary>
        public static ArrayList aqParam0 = new ArrayList();
        /// <summary>
        /// Same parameter-type choices as aqParam0. The static constructor fills both lists with
        /// the same DataItem objects, one list for each of the two parameter-type registers.
        /// </summary>
        public static ArrayList aqParam1 = new ArrayList();

        /// <summary>
        /// 产品系列编号对应Modbus一级目录(30001 – 35536).
        /// </summary>
        public static readonly ushort MODULEINFO_PRODUCT_SERIES = 800;

        /// <summary>
        /// 硬件版本编号.
        /// </summary>
        public static readonly ushort MODULEINFO_VERSION_HARDWARE = 0x0100;

        /// <summary>
        /// 软件版本编号.
        /// </summary>
        public static readonly ushort MODULEINFO_VERSION_SOFTWARE = 0x0100;

        ////
        //// System parameters.
        ////

        /// <summary>
        /// 波特率：1200bps。
        /// </summary>
        public static readonly ushort SERCOMM_BAUDRATE_1200 = 0x00;

        /// <summary>
        /// 波特率：2400bps。
        /// </summary>
        public static readonly ushort SERCOMM_BAUDRATE_2400 = 0x01;

        /// <summary>
        /// 波特率：4800bps。
        /// </summary>
        public static readonly ushort SERCOMM_BAUDRATE_4800 = 0x02;

        /// <summary>
        /// 波特率：9600bps。
        /// </summary>
        public static readonly ushort SERCOMM_BAUDRATE_9600 = 0x03;

        /// <summary>
        /// 波特率：19200bps。
        /// </summary>
        public static readonly ushort SERCOMM_BAUDRATE_19200 = 0x04;

        /// <summary>
        /// 波特率：38400bps。
        /// </summary>
        public static readonly ushort SERCOMM_BAUDRATE_38400 = 0x05;

        /// <summary>
        /// 协议：MODBUS_RTU。
        /// </summary>
        public static readonly ushort SERCOMM_PROTOCOL_MODRTU = 0x00;

        /// <summary>
        /// 协议：MODBUS_ASCII。
        /// </summary>
        public static readonly ushort SERCOMM_PROTOCOL_MODASC = 0x01;

        /// <summary>
        /// 无校验。
        /// </summary>
        public static readonly ushort SERCOMM_PARITY_NONE = 0x00;

        /// <summary>
        /// 偶校验。
        /// </summary>
        public static readonly ushort SERCOMM_PARITY_EVEN = 0x01;

        /// <summary>
        /// 奇校验。
        /// </summary>
        public static readonly ushort SERCOMM_PARITY_ODD = 0x02;

        /// <summary>
        /// 7位。
        /// </summary>
        public static readonly ushort SERCOMM_DATABITS_7 = 0x00;

        /// <summary>
        /// 8位。
        /// </summary>
        public static readonly ushort SERCOMM_DATABITS_8 = 0x01;

        /// <summary>
        /// 1位。
        /// </summary>
        public static readonly ushort SERCOMM_STOPBITS_1 = 0x00;

        /// <summary>
        /// 2位。
        /// </summary>
        public static readonly ushort SERCOMM_STOPBITS_2 = 0x01;

        /// <summary>
        /// SOIL类型：矿物质土。
        /// </summary>
        public static int SOILTYPE_MINERAL = 0;

        /// <summary>
        /// SOIL类型：沙土。
        /// </summary>
        public static int SOILTYPE_SAND = 1;

        /// <summary>
        /// SOIL类型：粘土。
        /// </summary>
        public static int SOILTYPE_CLAY = 2;

        /// <summary>
        /// SOIL类型：有机质土。
        /// </summary>
        public static int SOILTYPE_ORGANIC = 3;

        /// <summary>
        /// SOIL类型：由用户自定义的类型。
        /// </summary>
        public static int SOILTYPE_UDF0 = 4;


        /// <summary>
        /// 传感器类型：只具有水分感知能力。
        /// </summary>
        public static int CONST_SENSORTYPE_MS = 0x00;

        /// <summary>
        /// 传感器类型：具有水分温度感知能力。
        /// </summary>
        public static int CONST_SENSORTYPE_MS_T = 0x01;

        /// <summary>
        /// 传感器类型：具备电导感知能力，只测电导与温度。
        /// </summary>
        public static int CONST_SENSORTYPE_EC = 0x02;

        /// <summary>
        /// 传感器类型：具备电导感知能力，只测电导与温度。
        /// </summary>
        public static int CONST_SENSORTYPE_EC_T = 0x03;

        /// <summary>
        /// 传感器类型：具备水分电导感知能力，测水分电导温度。
        /// </summary>
        public static int CONST_SENSORTYPE_MSECT = 0x04;

        /// <summary>
        /// 温度的补偿标志 开启
        /// </summary>
        public static int CONST_ECTEMPCALIB_ENABLE = 0x00;

        /// <summary>
        /// 温度的补偿标志 关闭
        /// </summary>
        public static int CONST_ECTEMPCALIB_DISABLE = 0x01;

        /// <summary>
        /// 输出类型：电压输出。
        /// </summary>
        public static int CONST_OUTPUTTYPE_U = 0x00;

        /// <summary>
        /// 输出类型：电压输出+RS485。
        /// </summary>
        public static int CONST_OUTPUTTYPE_U_RS485 = 0x01;

        /// <summary>
        /// 输出类型：电流输出。
        /// </summary>
        public static int CONST_OUTPUTTYPE_I = 0x02;

        /// <summary>
        /// 输出类型：电流输出+RS485。
        /// </summary>
        public static int CONST_OUTPUTTYPE_I_RS485 = 0x03;

        /// <summary>
        /// 输出类型：RS485。
        /// </summary>
        public static int CONST_OUTPUTTYPE_RS485 = 0x04;

        /// <summary>
        /// 量程：50%。
        /// </summary>
        public static int CONST_MOISUPPERRANGE_50 = 0x01;

        /// <summary>
        /// 量程：100%。
        /// </summary>
        public static int CONST_MOISUPPERRANGE_100 = 0x02;

        /// <summary>
        /// 量程：5000us/cm。
        /// </summary>
        public static int CONST_ECUPPERRANGE_5000 = 0x00;

        /// <summary>
        /// 量程：10000us/cm。
        /// </summary>
        public static int CONST_ECUPPERRANGE_10000 = 0x01;

        /// <summary>
        /// 量程：20000us/cm。
        /// </summary>
        public static int CONST_ECUPPERRANGE_20000 = 0x02;

        /// <summary>
        /// 量程：2000us/cm。
        /// </summary>
        public static int CONST_ECUPPERRANGE_2000 = 0x03;

        /// <summary>
        /// 水分电导补偿关闭。
        /// </summary>
        public static int CONST_VWCECCOMPENSATE_OFF = 0x00;

        /// <summary>
        /// 水分电导补偿开启。
        /// </summary>
        public static int CONST_VWCECCOMPENSATE_ON = 0x01;

        /// <summary>
        /// 温度传感器选择：探针+内部。
        /// </summary>
        public static int CONST_TEMPSENSORSEL_OUTTER = 0x00;

        /// <summary>
        /// 温度传感器选择：内部。
        /// </summary>
        public static int CONST_TEMPSENSORSEL_INNER = 0x01;

        /// <summary>
        /// 土壤类型：矿物质土。
        /// </summary>
        public static int CONST_SOILTYPE_MINERAL = 0x00;

        /// <summary>
        /// 土壤类型：沙土。
        /// </summary>
        public static int CONST_SOILTYPE_SAND = 0x01;

        /// <summary>
        /// 土壤类型：粘土。
        /// </summary>
        public static int CONST_SOILTYPE_CLAY = 0x02;

        /// <summary>
        /// 土壤类型：有机质土。
        /// </summary>
        public static int CONST_SOILTYPE_ORGANIC = 0x03;

        /// <summary>
        /// 温度单位：摄氏度。
        /// </summary>
        public static int CONST_TEMPUNIT_C = 0x00;

        /// <summary>
        /// 温度单位：华氏度。
        /// </summary>
        public static int CONST_TEMPUNIT_F = 0x01;

        /// <summary>
        /// EC测量方式：连续测量。
        /// </summary>
        public static int CONST_ECMEASMETHOD_CONTINIOUS = 0x00;

        /// <summary>
        /// EC测量方式：请求数据时测量。
        /// </summary>
        public static int CONST_ECMEASMETHOD_REQUEST = 0x01;

        /// <summary>
        /// EC温补系数：最小值。
        /// </summary>
        public static int CONST_ECTEMPCOFF_MIN = 0;

        /// <summary>
        /// EC温补系数：默认值。
        /// </summary>
        public static int CONST_ECTEMPCOFF_DEFAULT = 20;

        /// <summary>
        /// EC温补系数：最大值。
        /// </summary>
        public static int CONST_ECTEMPCOFF_MAX = 100;

        /// <summary>
        /// 盐度温补系数：最小值。
        /// </summary>
        public static int CONST_SALTCOFF_MIN = 20;

        /// <summary>
        /// 盐度温补系数：默认值。
        /// </summary>
        public static int CONST_SALTCOFF_DEFAULT = 50;

        /// <summary>
        /// 盐度温补系数：最大值。
        /// </summary>
        public static int CONST_SALTCOFF_MAX = 100;

        /// <summary>
        /// TDS温补系数：最小值。
        /// </summary>
        public static int CONST_TDSCOFF_MIN = 20;

        /// <summary>
        /// TDS温补系数：默认值。
        /// </summary>
        public static int CONST_TDSCOFF_DEFAULT = 50;

        /// <summary>
        /// TDS温补系数：最大值。
        /// </summary>
        public static int CONST_TDSCOFF_MAX = 100;

        /// <summary>
        /// AQ参数类型：温度。
        /// </summary>
        public static int CONST_AQPARAMTYPE_TEMP = 0x00;

        /// <summary>
        /// AQ参数类型：水分。
        /// </summary>
        public static int CONST_AQPARAMTYPE_VWC = 0x01;

        /// <summary>
        /// AQ参数类型：电导率。
        /// </summary>
        public static int CONST_AQPARAMTYPE_ECCALIBED = 0x02;

        /// <summary>
        /// 调试模式解锁使用使用密码.
        /// </summary>
        public static ushort DEBUGENABLE_PASSWORD1 = 1949;

        /// <summary>
        /// 调试模式解锁使用使用密码.
        /// </summary>
        public static ushort DEBUGENABLE_PASSWORD2 = 1953;

        /// <summary>
        /// 校准水分传感器记录的AD最小值.
        /// </summary>
        public static ushort FACTORY_AD_AIR_LOW = 2300;

        /// <summary>
        /// 校准水分传感器记录的AD最大值.
        /// </summary>
        public static ushort FACTORY_AD_AIR_HIGH = 2500;

        /// <summary>
        /// 校准水分传感器水中记录的AD最小值.
        /// </summary>
        public static ushort FACTORY_AD_WATER_LOW = 1300;

        /// <summary>
        /// 校准水分传感器水中记录的AD最大值.
        /// </summary>
        public static ushort FACTORY_AD_WATER_HIGH = 1500;

        /// <summary>
        /// 输出电压限值: 正常.
        /// </summary>
        public static ushort CONST_DACMODE_NORMAL = 0x00;

        /// <summary>
        /// 输出电压限值: 下限.
        /// </summary>
        public static ushort CONST_DACMODE_MIN = 0x01;

        /// <summary>
        /// 输出电压限值: 上限.
        /// </summary>
        public static ushort CONST_DACMODE_MAX = 0x02;

        /// <summary>
        /// 电导的输出单位
        /// </summary>
        public static int ECUNIT_US_CM = 0x00;
        /// <summary>
        /// Conductivity output unit dS/m, code 1.
        /// </summary>
        public static int ECUNIT_DS_M = 0x01;
        /// <summary>
        /// Conductivity output unit mS/cm, code 2.
        /// </summary>
        public static int ECUNIT_MS_CM = 0x02;

        /// <summary>
        /// 盐度的输出单位
        /// </summary>
        public static int SALTUNIT_MG_L = 0x00;
        /// <summary>
        /// Salinity output unit ppm, code 1.
        /// </summary>
        public static int SALTUNIT_PPM = 0x01;
        /// <summary>
        /// Salinity output unit ppt, code 2.
        /// </summary>
        public static int SALTUNIT_PPT = 0x02;

        /// <summary>
        /// TDS的输出单位
        /// </summary>
        public static int TDSUNIT_MG_L = 0x00;
        /// <summary>
        /// TDS output unit ppm, code 1.
        /// </summary>
        public static int TDSUNIT_PPM = 0x01;
        /// <summary>
        /// TDS output unit ppt, code 2.
        /// </summary>
        public static int TDSUNIT_PPT = 0x02;

        /// <summary>
        /// 通道总数.
        /// </summary>
        public static ushort CHANNEL_TOTALNUM_SNRINPUT = 9;

        /// <summary>
        /// 物理地址: ——.
        /// </summary>
        public static ushort MBR_MEASVALUE_CHN0 = 0;

        /// <summary>
        /// 物理地址:——.
        /// </summary>
        public static ushort MBR_MEASVALUE_CHN1 = 1;

        /// <summary>
        /// 物理地址:——.
        /// </summary>
        public static ushort MBR_MEASVALUE_CHN2 = 2;

        /// <summary>
        /// 物理地址: Cut通道原始AD值.
        /// </summary>
        public static ushort MBR_MEASVALUE_CHN3 = 3;

        /// <summary>
        /// 物理地址: Host通道原始AD值.
        /// </summary>
        public static ushort MBR_MEASVALUE_CHN4 = 4;

        /// <summary>
        /// 物理地址: Guard通道原始AD值.
        /// </summary>
        public static ushort MBR_MEASVALUE_CHN5 = 5;

        /// <summary>
        /// 用户配置参数个数
        /// </summary>
        public static ushort REG_SNRUSRCFG_NUM = 6;

        /// <summary>
        /// Soil类型寄存器地址
        /// </summary>
        public static ushort REG_SNRUSRCFG_SOILTYPE = 32;

        /// <summary>
        /// 温度单位寄存器地址
        /// </summary>
        public static ushort REG_SNRUSRCFG_TEMPUNIT = 33;

        /// <summary>
        /// EC温补系数寄存器地址
        /// </summary>
        public static ushort REG_SNRUSRCFG_ECTEMPCOFF = 34;

        /// <summary>
        /// 盐度温补系数寄存器地址
        /// </summary>
        public static ushort REG_SNRUSRCFG_SALTCOFF = 35;

        /// <summary>
        /// TDS温补系数寄存器地址
        /// </summary>
        public static ushort REG_SNRUSRCFG_TDSCOFF = 36;

        /// <summary>
        /// EC测量方式
        /// </summary>
        public static ushort REG_SNRUSRCFG_ECMEASMETHOD = 37;

        /// <summary>
        ///AQ参数类型寄存器个数 
        /// </summary>
        public static ushort REG_AQPARAMTYPE_NUM = 2;

        /// <summary>
        ///AQ0参数类型寄存器 
        /// </summary>
        public static ushort REG_SNRUSRCFG_AQ0PARAMTYPE = 42;

        /// <summary>
        ///AQ1参数类型寄存器 
        /// </summary>
        public static ushort REG_SNRUSRCFG_AQ1PARAMTYPE = 43;

        /// <summary>
        /// EC温补标志
        /// </summary>
        public static ushort REG_SNRUSRCFG_ECTEMPCALIB = 48;

        /// <summary>
        /// 土壤水分UDF曲线的分段长度
        /// </summary>
        public static ushort MBR_VWCUDF_SEG_NUM = 5;

        /// <summary>
        /// 第一段起始端 起始AD值
        /// </summary>
        public static ushort MBR_VWCUDF_SEG0 = 96;

        /// <summary>
        /// 第二段起始端 起始AD值
        /// </summary>
        public static ushort MBR_VWCUDF_SEG1 = 97;

        /// <summary>
        /// 第三段起始端 起始AD值
        /// </summary>
        public static ushort MBR_VWCUDF_SEG2 = 98;

        /// <summary>
        /// 第四段起始端 起始AD值
        /// </summary>
        public static ushort MBR_VWCUDF_SEG3 = 99;

        /// <summary>
        /// 第五段起始端 起始AD值
        /// </summary>
        public static ushort MBR_VWCUDF_SEG4 = 100;

        /// <summary>
        /// 土壤水分UDF曲线的多项式数
        /// </summary>
        public static ushort MBR_VWCUDF_COFF_NUM = 32;

        /// <summary>
        /// 第一段多项式第0项系数
        /// </summary>
        public static ushort MBR_VWCUDF_COFF00 = 112;

        /// <summary>
        /// 第一段多项式第1项系数
        /// </summary>
        public static ushort MBR_VWCUDF_COFF01 = 114;

        /// <summary>
        /// 第一段多项式第2项系数
        /// </summary>
        public static ushort MBR_VWCUDF_COFF02 = 116;

        /// <summary>
        /// 第一段多项式第3项系数
        /// </summary>
        public static ushort MBR_VWCUDF_COFF03 = 118;

        /// <summary>
        /// 第二段多项式第0项系数
        /// </summary>
        public static ushort MBR_VWCUDF_COFF10 = 120;

        /// <summary>
        /// 第二段多项式第1项系数
        /// </summary>
        public static ushort MBR_VWCUDF_COFF11 = 122;

        /// <summary>
        /// 第二段多项式第2项系数
        /// </summary>
        public static ushort MBR_VWCUDF_COFF12 = 124;

        /// <summary>
        /// 第二段多项式第3项系数
        /// </summary>
        public static ushort MBR_VWCUDF_COFF13 = 126;

        /// <summary>
        /// 第三段多项式第0项系数
        /// </summary>
        public static ushort MBR_VWCUDF_COFF20 = 128;

        /// <summary>
        /// 第三段多项式第1项系数
        /// </summary>
        public static ushort MBR_VWCUDF_COFF21 = 130;

        /// <summary>
        /// 第三段多项式第2项系数
        /// </summary>
        public static ushort MBR_VWCUDF_COFF22 = 132;

        /// <summary>
        /// 第三段多项式第3项系数
        /// </summary>
        public static ushort MBR_VWCUDF_COFF23 = 134;

        /// <summary>
        /// 第四段多项式第0项系数
        /// </summary>
        public static ushort MBR_VWCUDF_COFF30 = 136;

        /// <summary>
        /// 第四段多项式第1项系数
        /// </summary>
        public static ushort MBR_VWCUDF_COFF31 = 138;

        /// <summary>
        /// 第四段多项式第2项系数
        /// </summary>
        public static ushort MBR_VWCUDF_COFF32 = 140;

        /// <summary>
        /// 第四段多项式第3项系数
        /// </summary>
        public static ushort MBR_VWCUDF_COFF33 = 142;

        /// <summary>
        /// 土壤类型
        /// </summary>
        public static ushort MBR_SOILTYPE = 0x0020;

        /// <summary>
        /// 传感器通信配置信息的个数.
        /// </summary>
        public static ushort MBR_USART_NUM = 8;

        /// <summary>
        /// 物理地址: 传感器的地址.
        /// </summary>
        public static ushort MBR_USART_ADDRESS = 0x0200;

        /// <summary>
        /// 物理地址: 传感器通信的波特率， 单位: 常数.
        /// </summary>
        public static ushort MBR_USART_BAUDRATE = 513;

        /// <summary>
        /// 物理地址: 传感器通信的协议， 单位: 常数.
        /// </summary>
        public static ushort MBR_USART_PROTOCOL = 514;

        /// <summary>
        /// 物理地址: 传感器通信的奇偶校验， 单位: 常数.
        /// </summary>
        public static ushort MBR_USART_PARITY = 515;

        /// <summary>
        /// 物理地址: 传感器通信的数据位长度， 单位: 常数.
        /// </summary>
        public static ushort MBR_USART_DATABITS = 516;

        /// <summary>
        /// 物理地址: 传感器通信的停止位长度， 单位: 常数.
        /// </summary>
        public static ushort MBR_USART_STOPBITS = 517;

        /// <summary>
        /// 物理地址: 响应时间， 上位机请求，模块从接受到请求到当响回答要相隔的时间，为预留字段.
        /// </summary>
        public static ushort MBR_USART_RESPONSEDELAY = 518;

        /// <summary>
        /// 物理地址: 主动输出模式下输出报文的时间相隔， lms-255ms, 为预留字段.
        /// </summary>
        public static ushort MBR_USART_ACTIVEOUTPUTINTERVAL = 519;

        /// <summary>
        /// 传感器设备名称和版本的个数.
        /// </summary>
        public static ushort MBR_DEVICE_NAMEVERSION_NUM = 4;

        /// <summary>
        /// 物理地址: 传感器名称代码一.
        /// </summary>
        public static ushort MBR_DEVICE_MODULENAME1 = 528;

        /// <summary>
        /// 物理地址: 传感器名称代码二.
        /// </summary>
        public static ushort MBR_DEVICE_MODULENAME2 = 529;

        /// <summary>
        /// 物理地址: 硬件版本代码.
        /// </summary>
        public static ushort MBR_DEVICE_VERSION1 = 530;

        /// <summary>
        /// 物理地址: 软件版本代码.
        /// </summary>
        public static ushort MBR_DEVICE_VERSION2 = 531;

        /// <summary>
        /// 附加配置信息的个数.
        /// </summary>
        public static ushort MBR_ADDTCFG_NUM = 1;

        /// <summary>
        /// 物理地址: 切换地址.
        /// </summary>
        public static ushort MBR_USART_SWITCHADDRESS = 0xef00;


        /// <summary>
        /// ModBus底层设备信息的个数.
        /// </summary>
        public static ushort MBR_D_MODINFO_NUM = 4;

        /// <summary>
        /// 物理地址: 模块生产日期量的编程年份.
        /// </summary>
        public static ushort MBR_D_MODINFO_YYYY = 0xF000;

        /// <summary>
        /// 物理地址: 模块生产日期量的编程月和日.
        /// </summary>
        public static ushort MBR_D_MODINFO_MMDD = 0xf001;

        /// <summary>
        /// 物理地址: 模块生产日期量的编程小时和分钟.
        /// </summary>
        public static ushort MBR_D_MODINFO_HHMM = 0xf002;

        /// <summary>
        /// 物理地址: 备用 生产序列.
        /// </summary>
        public static ushort MBR_D_MODINFO_PRODUCTID = 0xf003;

        /// <summary>
        /// 物理地址: 测量模式.
        /// </summary>
        public static ushort MBR_D_MEASUREMODE = 0xF010;

        /// <summary>
        /// 物理地址: 传感器软件复位.
        /// </summary>
        public static ushort MBR_D_RESTART = 0xF011;

        /// <summary>
        /// 物理地址: 传感器系统偏移量.
        /// </summary>
        public static ushort MBR_D_SYSTEMOFFSET = 0xF012;


        /// <summary>
        /// 调试模式解锁使用使用被保存的密码.
        /// </summary>
        public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM = 2;

        /// <summary>
        /// 物理地址: 调试模式解锁使用使用第1个密码.
        /// </summary>
        public static ushort MBR_D_DEBUGENABLE_PASSWORD1 = 0xf005;

        /// <summary>
        /// 物理地址: 调试模式解锁使用使用第2个密码.
        /// </summary>
        public static ushort MBR_D_DEBUGENABLE_PASSWORD2 = 0xf006;

        /// <summary>
        /// 传感器工作状态配置的个数.
        /// </summary>
        public static ushort MBR_SENSORDEF_NUM = 5;

        /// <summary>
        /// 物理地址: 传感器的传感器类型.
        /// </summary>
        public static ushort MBR_SENSORDEF_SENSORTYPE = 0xF010;

        /// <summary>
        /// 物理地址: 输出类型.
        /// </summary>
        public static ushort MBR_SENSORDEF_OUTPUTTYPE = 0xF011;

        /// <summary>
        /// 物理地址: 水分量程.
        /// </summary>
        public static ushort MBR_SENSORDEF_MSUPPERRANGE = 0xF012;

        /// <summary>
        /// 物理地址: 电导率量程.
        /// </summary>
        public static ushort MBR_SENSORDEF_ECUPPERRANGE = 0xF013;

        /// <summary>
        /// 物理地址: 水分电导补偿开关.
        /// </summary>
        public static ushort MBR_SENSORDEF_VWCECCOMPENSATE = 0xF014;

        /// <summary>
        /// 物理地址: 温度传感器来源.物理地址.
        /// </summary>
        public static ushort MBR_SENSORDEF_TEMPSENSORSEL = 0xF015;


        /// <summary>
        /// 出厂参考原始电压测量记录的保存的个数.
        /// </summary>
        public static ushort MBR_FACTORYMEAS_NUM = 2;

        /// <summary>
        /// 物理地址: 传感器水分测量出厂参考原始电压测量记录保值.
        /// </summary>
        public static ushort MBR_FACTORYMEAS_MSFACTORYRAWAD = 0xF020;

        /// <summary>
        /// 物理地址: 传感器电导率测量出厂参考原始电压测量记录.
        /// </summary>
        public static ushort MBR_FACTORYMEAS_ECFACTORYRAWAD = 0xF021;

        /// <summary>
        /// 工程标定结果保存的个数.
        /// </summary>
        public static ushort MBR_ENGCALIB_NUM = 2;

        /// <summary>
        /// 物理地址: 空气中测量值的工程标定结果.
        /// </summary>
        public static ushort MBR_ENGCALIB_AIR = 0xF100;

        /// <summary>
        /// 物理地址: 水中测量值的工程标定结果.
        /// </summary>
        public static ushort MBR_ENGCALIB_WATER = 0xF101;

        /// <summary>
        /// 工程标定结果保存的个数.
        /// </summary>
        public static ushort REG_ECCALIB_ECNUM = 2;

        /// <summary>
        /// 水体参数用的Rb偏移量.
        /// </summary>
        public static ushort REG_ECCALIB_EC0 = 0xF110;

        /// <summary>
        /// 水体参数用的温补后EC.
        /// </summary>
        public static ushort REG_ECCALIB_EC20000 = 0xF111;



        /// <summary>
        /// 温度工程标定结果保存的个数.
        /// </summary>
        public static ushort REG_ENGCALIB_TEMPNUM = 1;

        /// <summary>
        /// 物理地址: 温度测量值的偏移补偿值.
        /// </summary>
        public static ushort REG_ENGCALIB_TEMP = 0xF120;

        /// <summary>
        /// 输出电压的上下限.
        /// </summary>
        public static ushort MBR_DACMODE_NUM = 1;

        /// <summary>
        /// 物理地址: 输出电压的指示寄存器.
        /// </summary>
        public static ushort MBR_DACMODE = 0xF02F;


        /// <summary>
        /// 上下限时的标定结果保存地址的个数.
        /// </summary>
        public static ushort MBR_DACCALIBIDX_NUM = 8;

        /// <summary>
        /// 物理地址: 电输出低电压的标定结果的起始地址.
        /// </summary>
        public static ushort MBR_DACCALIBIDX_VLOT = 0xF030;

        /// <summary>
        /// 物理地址: 电输出高电压的标定结果的起始地址.
        /// </summary>
        public static ushort MBR_DACCALIBIDX_VHIT = 0xF031;

        /// <summary>
        /// 物理地址: 电输出低电压测量用的AD值的起始地址.
        /// </summary>
        public static ushort MBR_DACCALIBIDX_VLOM = 0xF032;

        /// <summary>
        /// 物理地址: 电输出高电压测量用的AD值的起始地址.
        /// </summary>
        public static ushort MBR_DACCALIBIDX_VHIM = 0xF033;

        /// <summary>
        /// 物理地址: 电流输出低电压的标定结果的起始地址.
        /// </summary>
        public static ushort MBR_DACCALIBIDX_ILOT = 0xF034;

        /// <summary>
        /// 物理地址: 电流输出高电压的标定结果的起始地址.
        /// </summary>
        public static ushort MBR_DACCALIBIDX_IHIT = 0xF035;

        /// <summary>
        /// 物理地址: 电流输出低电压测量用的AD值的起始地址.
        /// </summary>
        public static ushort MBR_DACCALIBIDX_ILOM = 0xF036;

        /// <summary>
        /// 物理地址: 电流输出高电压测量用的AD值的起始地址.
        /// </summary>
        public static ushort MBR_DACCALIBIDX_IHIM = 0xF037;

        /// <summary>
        /// Fills every selection list once, before the first access to any static member of this
        /// class. Each list gets DataItem entries that pair a display name with the constant
        /// written to or matched against the device register. The order of the Add calls sets the
        /// order the entries appear in, so reordering them changes any index-based lookup.
        /// </summary>
        static MEC10DataModel()
        {
            // A single variable is reused, but a new DataItem is created before each Add. Without
            // that, every list slot would point to the one object and show only the last name and
            // value.
            DataItem di = new DataItem();
            // Baud-rate entries store device codes 0 to 5, not the bit rate itself. For example,
            // 9600bps is stored as 3.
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

            // The protocol codes are 0 for RTU and 1 for ASCII, matching the device register
            // encoding.
            di = new DataItem();
            di.name = "Modbus-RTU";
            di.value = SERCOMM_PROTOCOL_MODRTU;
            commProtocol.Add(di);
            di = new DataItem();
            di.name = "Modbus-ASCII";
            di.value = SERCOMM_PROTOCOL_MODASC;
            commProtocol.Add(di);

            // The parity codes run none 0, even 1, odd 2. These are device codes and are not the
            // same as System.IO.Ports.Parity numbering.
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

            // Only the 8-bit option is offered. SERCOMM_DATABITS_7 has no list entry, so a device
            // reporting 0 in the data-bits register matches no item here.
            di = new DataItem();
            di.name = "8位";
            di.value = SERCOMM_DATABITS_8;
            commDatabits.Add(di);

            // Stop-bit codes are 0 for one bit and 1 for two bits, so the stored value is one less
            // than the bit count.
            di = new DataItem();
            di.name = "1位";
            di.value = SERCOMM_STOPBITS_1;
            commStopbits.Add(di);
            di = new DataItem();
            di.name = "2位";
            di.value = SERCOMM_STOPBITS_2;
            commStopbits.Add(di);

            // SOILTYPE_UDF0 (4) is not added. A device whose soil-type register holds 4 therefore
            // has no matching entry, and the user cannot select that value from this list.
            di = new DataItem();
            di.name = "矿物质土(MINERAL)";
            di.value = SOILTYPE_MINERAL;
            soilType.Add(di);
            di = new DataItem();
            di.name = "沙土(SAND)";
            di.value = SOILTYPE_SAND;
            soilType.Add(di);
            di = new DataItem();
            di.name = "粘土(CLAY)";
            di.value = SOILTYPE_CLAY;
            soilType.Add(di);
            di = new DataItem();
            di.name = "有机质土(ORGANIC)";
            di.value = SOILTYPE_ORGANIC;
            soilType.Add(di);

            // Celsius is 0 and Fahrenheit is 1, the values used for the temperature-unit register.
            di = new DataItem();
            di.name = "摄氏度(℃)";
            di.value = CONST_TEMPUNIT_C;
            tempUnit.Add(di);
            di = new DataItem();
            di.name = "华氏度(℉)";
            di.value = CONST_TEMPUNIT_F;
            tempUnit.Add(di);


            // Continuous measurement is 0, and measure-on-request is 1.
            di = new DataItem();
            di.name = "连续测量";
            di.value = CONST_ECMEASMETHOD_CONTINIOUS;
            ecMeasMethod.Add(di);
            di = new DataItem();
            di.name = "请求数据时测量";
            di.value = CONST_ECMEASMETHOD_REQUEST;
            ecMeasMethod.Add(di);

            // Only the moisture/conductivity/temperature sensor type (value 4) is offered. A
            // device reporting 0 to 3 in the sensor-type register matches no entry in this list.
            di = new DataItem();
            di.name = "水分/电导率/温度";
            di.value = CONST_SENSORTYPE_MSECT;
            sensorType.Add(di);

            // Values 0 to 4 are added in order, so list position equals register value for output
            // type.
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

            // EC range codes are the values written to MBR_SENSORDEF_ECUPPERRANGE. The display
            // text, not the code, carries the range in us/cm.
            di = new DataItem();
            di.name = "5000us/cm";
            di.value = CONST_ECUPPERRANGE_5000;
            ecUpperRange.Add(di);
            di = new DataItem();
            di.name = "10000us/cm";
            di.value = CONST_ECUPPERRANGE_10000;
            ecUpperRange.Add(di);
            di = new DataItem();
            di.name = "20000us/cm";
            di.value = CONST_ECUPPERRANGE_20000;
            ecUpperRange.Add(di);
            // 2000us/cm is added last, so the list is not in ascending range order. Its value is
            // 3, and positions 0 to 3 match values 0 to 3 only because the entries are appended in
            // value order. Inserting this entry earlier to sort by range would break that match.
            di = new DataItem();
            di.name = "2000us/cm";
            di.value = CONST_ECUPPERRANGE_2000;
            ecUpperRange.Add(di);

            // Off is 0 and on is 1 for the moisture/conductivity compensation switch.
            di = new DataItem();
            di.name = "关闭水分电导率补偿";
            di.value = CONST_VWCECCOMPENSATE_OFF;
            ecVwcEcCompensate.Add(di);
            di = new DataItem();
            di.name = "打开水分电导率补偿";
            di.value = CONST_VWCECCOMPENSATE_ON;
            ecVwcEcCompensate.Add(di);

            // Value 0 selects the probe plus internal temperature, and 1 selects internal only.
            di = new DataItem();
            di.name = "外部+内部温度";
            di.value = CONST_TEMPSENSORSEL_OUTTER;
            tempSensorSel.Add(di);
            di = new DataItem();
            di.name = "内部温度";
            di.value = CONST_TEMPSENSORSEL_INNER;
            tempSensorSel.Add(di);

            // Enable is 0 and disable is 1, the reverse of the compensation switch above where 1
            // means on. Keep the values tied to their constants rather than assuming 1 means
            // enabled.
            di = new DataItem();
            di.name = "开启温补";
            di.value = CONST_ECTEMPCALIB_ENABLE;
            ecTempCalib.Add(di);
            di = new DataItem();
            di.name = "关闭温补";
            di.value = CONST_ECTEMPCALIB_DISABLE;
            ecTempCalib.Add(di);
            
            // EC units 0 to 2 are appended in value order, so list position equals the unit code
            // written to the device.
            di = new DataItem();
            di.name = "us/cm";
            di.value = ECUNIT_US_CM;
            ecUnit.Add(di);
            di = new DataItem();
            di.name = "ds/m";
            di.value = ECUNIT_DS_M;
            ecUnit.Add(di);

            di = new DataItem();
            di.name = "ms/cm";
            di.value = ECUNIT_MS_CM;
            ecUnit.Add(di);

            // The list positions here do not match the stored values: position 0 holds 1 (50%) and
            // position 1 holds 2 (100%). Code that maps a selection index straight to a register
            // value would be one too low, so use the item's value instead.
            di = new DataItem();
            di.name = "50%";
            di.value = CONST_MOISUPPERRANGE_50;
            msUpperRange.Add(di);
            di = new DataItem();
            di.name = "100%";
            di.value = CONST_MOISUPPERRANGE_100;
            msUpperRange.Add(di);

            // The temperature, moisture and conductivity codes 0 to 2 are the values for the two
            // parameter-type registers at 42 and 43.
            di = new DataItem();
            di.name = "温度";
            di.value = CONST_AQPARAMTYPE_TEMP;
            aqParam0.Add(di);
            // Both lists receive the same DataItem instance, so changing the name or value of an
            // entry through one list also changes it in the other.
            aqParam1.Add(di);
            di = new DataItem();
            di.name = "水分";
            di.value = CONST_AQPARAMTYPE_VWC;
            aqParam0.Add(di);
            aqParam1.Add(di);
            di = new DataItem();
            di.name = "电导";
            di.value = CONST_AQPARAMTYPE_ECCALIBED;
            aqParam0.Add(di);
            aqParam1.Add(di);

        }
    }
}
