/*
 * Defines the sensor's Modbus holding-register addresses, register counts and option codes as
 * public static fields, and fills the dropdown lists whose entries pair a display label with the
 * code written to the device. The static constructor runs once, before the first use of any static
 * member, and appends DataItem entries to each ArrayList in a fixed order, so that order is the
 * order the entries are listed in. The saved language index picks Chinese labels when it is 0 and
 * English labels for any other value, for parity, data bits, stop bits, soil type, temperature
 * unit and measurement method. The other lists get the same labels for every language. Because the
 * constructor reads the language only once, changing the setting after first use does not relabel
 * lists that are already filled.
 */
using System.Collections;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.SlabSense
{
    //Modbus-RTU从机端寄存器分配表
    //保存十六进制数R16地址: 数据长度: 寄存器类型R16-访问属性: 寄存器的功能行为定义

    //***************************
    //01H/02H READ-ONLY/COILS : CHANNEL_TYPE = NONE
    //     (设备ID状态寄存器) **／
    
    // 用于储存标识和识别设备类型的静态属性值。

    //***************************
    //03H/04H READ-ONLY/REGISTER : CHANNEL_TYPE = NONE
    //****（MODBUS系统配置参数:UART设备状态参数）
    
    //  用于描述子站的工作日期/时间/通信设置/本机设置，通信速率/奇偶/个数/子站ADD/设置
    //  报文超时返回时间 / 主动数据输出间隔；

    //**************************
    //03H/04H READ-ONLY/REGISTER : CHANNEL_TYPE = NONE
    //****(MODBUS基本信息 参数：版本、工作波特率、产品ID及其描述、版本号及描述、; )
    
    //   用于标记本系统的一些通信设置/板卡基本属性/产品ID及说明/版本号及说明;
    
    //**************************
    //05H/06H READ-WRITE/REGISTER : CHANNEL_TYPE = MEASURESNSR
    // (***** MODBUS单端口交换地址 *****)
    
    // 用于查看并质询当前各子站（端口）分配有的主机地址（上位机IP）；
    // 主机通过设置本寄存器为一个预定含义的期望值，访问各端口；

    //03H/04H READ-ONLY/REGISTER : CHANNEL_TYPE = MEASURESNSR
    //***** (传感器测量：用于显示标准传感器测量的当前值，脉冲和频率信号等) *****

    //06H : CHANNEL_TYPE = CUSTOMERCALIB
    //***** (最大掉线时间 MAX_OFFLINE_TIME 参数) *****

    public class SlabSenseDataModel
    {
        // 用于设置；【通讯Communication参数】选择：波特率(下拉列表)、通讯协议(下拉列表)、校验(下拉列表
        // 数据位(下拉列表)、停止位(下拉列表)；应答延迟、主动上报时间、子站地址；

        public static ArrayList commBaudrate = new ArrayList();//1200bps~	38400bps	(0-5)
        /// <summary>
        /// Only the Modbus-RTU entry, code 0, is added to this list in the constructor, so it
        /// always holds exactly one item.
        /// </summary>
        public static ArrayList commProtocol = new ArrayList();//Modbus-RTU-ASCII
        public static ArrayList commParity = new ArrayList();//None/Odd/Even
        /// <summary>
        /// Holds only the 8-bit entry, whose code is 1, so the single item at position 0 carries
        /// code 1 rather than 0.
        /// </summary>
        public static ArrayList commDatabits = new ArrayList();//	7
        /// <summary>
        /// Filled with codes 0 and 1 for one and two stop bits, so positions and codes match here.
        /// </summary>
        public static ArrayList commStopbits = new ArrayList();//	1
        // 需要：【传感器类型】选择：SlabSense、SlabSense+Air
        // 需要：【土壤环境】选择：土壤(SOIL)、非土壤基质(SOILLESS)、自定义UDF(UDF)
        public static ArrayList soilType = new ArrayList();
        // 需要：【温度单位】选择：摄氏度(℃)、华氏度(℉)
        public static ArrayList tempUnit = new ArrayList();
        // 需要：【电导温度补偿】选择：开启温补（缺省）、关闭温补(CONST_ECTEMPCALIB_ENABLE = 0,CONST_ECTEMPCALIB_DISABLE = 1)
        public static ArrayList ecTempCalib = new ArrayList();
        // 需要：【电导率测质询方式】选择：请求数据时测量、连续测量
        public static ArrayList ecMeasMethod = new ArrayList();
        // 需要：【电导率单位】选择：us/cm（缺省）、ds/m、ms/cm
        public static ArrayList ecUnit = new ArrayList();

        //---------传感器类型配置（Channel-Index0-分配给传感器模拟中断输入）
        // 需要：【传感器类型定义】选择：使用(SlabSense)、不使用(SlabSense+Air)
        public static ArrayList sensorType = new ArrayList();//WorkingMode
        // 需要：【输出信号定义】选择：0~1V、0~5V、0~10V、0~20mA、RS485
        public static ArrayList outputType = new ArrayList();//OUT_TYPE_U, OUT_TYPE_U_RS485, OUT_TYPE_I, OUT_TYPE_U50, OUT_TYPE_RS485, OUT_TYPE_I_RS485, OUT_TYPE_U100,
        // 需要：【土壤介电常数转换参数选取】选择：出厂设置、自定义
        public static ArrayList epCalibMethod = new ArrayList();
        // 需要：【土壤水分量程定义】选择：50%、100%
        public static ArrayList msUpperRange = new ArrayList();
        // 需要：【土壤电导量程定义】选择：us/cm、ds/m、ms/cm
        public static ArrayList ecUpperRange = new ArrayList();
        // 需要：【通过水分电导率补偿】选择：关闭、打开
        public static ArrayList ecVwcEcCompensate = new ArrayList();
        // 需要：【温度传感器选择】选择：外部＋内部
        public static ArrayList tempSensorSel = new ArrayList();
        // 需要：【模拟输出-0-DO-辅助参数】选择：外部＋内部
        public static ArrayList aqParam0 = new ArrayList();
        // 需要：【模拟输出-1-DO-辅助参数】选择：水分、电导、温度+水分、电导+温度
        public static ArrayList aqParam1 = new ArrayList();

        public static readonly ushort MODULEINFO_PRODUCT_SERIES = 800;//产品系列ID号: [Byte] 1，产品ID属性值为本型号所在系列编号
        /// <summary>
        /// Unlike the static readonly fields around it, this is a const, so its value 30 is
        /// compiled into referencing code in other assemblies, and those must be rebuilt if it
        /// changes.
        /// </summary>
        public const ushort MODULEINFO_PRODUCT_NUMBER = 30;
        public static readonly ushort MODULEINFO_VERSION_HARDWARE = 0x100; //硬件版本;当前硬件版本V1.00，属性设置为0x100；
        public static readonly ushort MODULEINFO_VERSION_SOFTWARE = 0x100; //软件版本;当前软件版本V1.00，属性设置为0x100；
        /// <summary>
        /// Baud rates are sent as indices rather than rates. For example, 9600 b/s travels as code
        /// 3, and 38400 b/s as 5.
        /// </summary>
        public static readonly ushort SERCOMM_BAUDRATE_1200 = 0; //1200 b/s
        public static readonly ushort SERCOMM_BAUDRATE_2400 = 1; //2400 b/s
        public static readonly ushort SERCOMM_BAUDRATE_4800 = 2; //4800 b/s
        public static readonly ushort SERCOMM_BAUDRATE_9600 = 3; //9600 b/s
        public static readonly ushort SERCOMM_BAUDRATE_19200 = 4; //19200 b/s
        public static readonly ushort SERCOMM_BAUDRATE_38400 = 5; //38400 b/s
        /// <summary>
        /// Only the RTU code is offered in commProtocol; the ASCII code 1 has no list entry here.
        /// </summary>
        public static readonly ushort SERCOMM_PROTOCOL_MODRTU = 0; //Modbus-RTU
        public static readonly ushort SERCOMM_PROTOCOL_MODASC = 1; //Modbus-ASCII
        /// <summary>
        /// Even is 1 and Odd is 2, so the list order None, Even, Odd keeps each entry's position
        /// equal to its code.
        /// </summary>
        public static readonly ushort SERCOMM_PARITY_NONE = 0; //无奇偶校验；
        public static readonly ushort SERCOMM_PARITY_EVEN = 1; //偶校验；
        public static readonly ushort SERCOMM_PARITY_ODD = 2; //奇校验；
        /// <summary>
        /// Data bits are coded as 0 and 1, not 7 and 8. A register written with 8 would match
        /// neither value.
        /// </summary>
        public static readonly ushort SERCOMM_DATABITS_7 = 0; //7个数据位；
        public static readonly ushort SERCOMM_DATABITS_8 = 1; //8个数据位；
        /// <summary>
        /// Stop-bit codes follow the same 0/1 scheme: one stop bit is 0 and two is 1.
        /// </summary>
        public static readonly ushort SERCOMM_STOPBITS_1 = 0; //1停止位；
        public static readonly ushort SERCOMM_STOPBITS_2 = 1; //2停止位；

        /// <summary>
        /// From here the option codes are plain mutable static int fields, while register addresses
        /// are ushort. Code that writes one of these into a register must narrow it.
        /// </summary>
        public static int CONST_SENSORTYPE_SLABSENSE = 0;
        public static int CONST_SENSORTYPE_SLABSENSE_AIR = 1;

        public static int CONST_ECTEMPCALIB_ENABLE = 0;
        public static int CONST_ECTEMPCALIB_DISABLE = 1;

        /// <summary>
        /// Five output codes, 0 to 4, are defined, but only RS485, code 4, is placed in outputType.
        /// </summary>
        public static int CONST_OUTPUTTYPE_U = 0;
        public static int CONST_OUTPUTTYPE_U_RS485 = 1;
        public static int CONST_OUTPUTTYPE_I = 2;
        public static int CONST_OUTPUTTYPE_I_RS485 = 3;
        public static int CONST_OUTPUTTYPE_RS485 = 4;

        /// <summary>
        /// These codes start at 1, not 0. In msUpperRange the "50%" entry sits at position 0 with
        /// code 1, so an entry's position cannot stand in for its code.
        /// </summary>
        public static int CONST_MOISUPPERRANGE_50 = 1;
        public static int CONST_MOISUPPERRANGE_100 = 2;

        /// <summary>
        /// The 2000 us/cm range has code 3, after 20000. Because ecUpperRange is filled in code
        /// order, its ranges read 5000, 10000, 20000, 2000 and are not ascending.
        /// </summary>
        public static int CONST_ECUPPERRANGE_5000 = 0;
        public static int CONST_ECUPPERRANGE_10000 = 1;
        public static int CONST_ECUPPERRANGE_20000 = 2;
        public static int CONST_ECUPPERRANGE_2000 = 3;

        /// <summary>
        /// Only codes 0 and 1 are put into epCalibMethod, as factory and user-defined.
        /// </summary>
        public static int CONST_EPSILONCALCMETHOD_DEF = 0;
        public static int CONST_EPSILONCALCMETHOD_UDF = 1;//自定义

        /// <summary>
        /// Moisture-to-conductivity compensation is coded off as 0 and on as 1.
        /// </summary>
        public static int CONST_VWCECCOMPENSATE_OFF = 0;
        public static int CONST_VWCECCOMPENSATE_ON = 1;

        /// <summary>
        /// Only code 0 appears in tempSensorSel, so that list always has one entry.
        /// </summary>
        public static int CONST_TEMPSENSORSEL_OUTTER = 0;
        public static int CONST_TEMPSENSORSEL_INNER = 1;

        /// <summary>
        /// Soil type codes 0, 1 and 2 match the positions of the three soilType entries in both
        /// languages.
        /// </summary>
        public static int CONST_SOILTYPE_SOIL = 0;
        public static int CONST_SOILTYPE_SOILLESS = 1;
        public static int CONST_SOILTYPE_UDF0 = 2;//自定义

        public static int CONST_TEMPUNIT_C = 0;
        public static int CONST_TEMPUNIT_F = 1;

        /// <summary>
        /// Continuous measurement is 0 and on-request is 1. The list puts continuous first, so
        /// positions equal codes.
        /// </summary>
        public static int CONST_ECMEASMETHOD_CONTINIOUS = 0;//连续测量
        public static int CONST_ECMEASMETHOD_REQUEST = 1;//请求数据时测量

        /// <summary>
        /// Each coefficient has a lower bound, a default and an upper bound. The defaults lie
        /// inside their ranges: 20 within 0..100 for the temperature coefficient, and 50 within
        /// 20..100 for salt and TDS.
        /// </summary>
        public static int CONST_ECTEMPCOFF_MIN = 0;
        public static int CONST_ECTEMPCOFF_DEFAULT = 20;
        public static int CONST_ECTEMPCOFF_MAX = 100;
        public static int CONST_SALTCOFF_MIN = 20;
        public static int CONST_SALTCOFF_DEFAULT = 50;
        public static int CONST_SALTCOFF_MAX = 100;
        public static int CONST_TDSCOFF_MIN = 20;
        public static int CONST_TDSCOFF_DEFAULT = 50;
        public static int CONST_TDSCOFF_MAX = 100;

        /// <summary>
        /// Both auxiliary output lists hold these three codes in this order, so positions 0, 1 and
        /// 2 equal the codes.
        /// </summary>
        public static int CONST_AQPARAMTYPE_TEMP = 0;//温度
        public static int CONST_AQPARAMTYPE_VWC = 1;//水分
        public static int CONST_AQPARAMTYPE_ECCALIBED = 2;//电导

        public static ushort DEBUGENABLE_PASSWORD1 = 0x79D; //解锁用的固定维护密码
        public static ushort DEBUGENABLE_PASSWORD2 = 0x7A1;

        /// <summary>
        /// Two acceptance windows, each 200 counts wide: air 2300..2500 and water 1300..1500. The
        /// air window lies wholly above the water window, so the two never overlap.
        /// </summary>
        public static ushort FACTORY_AD_AIR_LOW = 2300;//AIR低校
        public static ushort FACTORY_AD_AIR_HIGH = 2500;
        public static ushort FACTORY_AD_WATER_LOW = 1300;//水校
        public static ushort FACTORY_AD_WATER_HIGH = 1500;

        /// <summary>
        /// Normal, minimum and maximum output modes are codes 0, 1 and 2. They go in the single
        /// register MBR_DACMODE.
        /// </summary>
        public static ushort CONST_DACMODE_NORMAL = 0;
        public static ushort CONST_DACMODE_MIN = 1;
        public static ushort CONST_DACMODE_MAX = 2;

        //---------电导率单位{us/cm,ds/m,ms/cm} --V1.45-4
        public static int ECUNIT_US_CM = 0;
        /// <summary>
        /// Conductivity unit codes 0, 1 and 2 are added to ecUnit in the same order, so us/cm is at
        /// position 0 and ms/cm at position 2.
        /// </summary>
        public static int ECUNIT_DS_M = 1;
        public static int ECUNIT_MS_CM = 2;
        //---------盐度度单位{mg/L,ppm,ppt} --V1.45-4
        public static int SALTUNIT_MG_L = 0;
        /// <summary>
        /// The salinity and TDS unit codes share one scheme: mg/L is 0, ppm is 1 and ppt is 2.
        /// </summary>
        public static int SALTUNIT_PPM = 1;
        public static int SALTUNIT_PPT = 2;
        //---------TDS单位{mg/L,ppm,ppt} --V1.45-4
        public static int TDSUNIT_MG_L = 0;
        public static int TDSUNIT_PPM = 1;
        public static int TDSUNIT_PPT = 2;

        /// <summary>
        /// Bounds for the epsilon offset value that sits at register 0x26
        /// (REG_SNRUSRCFG_EPSILONOFFSET). No default is given here.
        /// </summary>
        public static int CONST_EPSILONOFFSET_MIN = 10;
        public static int CONST_EPSILONOFFSET_MAX = 200;

        //***************MEASURE_Effective_PARAMETER ***************//
        //*****SlabSENSE标准符合 modbus协议 *****/

        // 子站中输入信号的通道数；
        public static ushort CHANNEL_TOTALNUM_SNRINPUT = 12;

        //03H/04H READ-WRITE/REGISTER : CHANNEL_TYPE = NONE
        public static ushort MBR_MEASVALUE_CHN0 = 0;
        /// <summary>
        /// Measured values use one register per channel, counting up from address 0 by one, so
        /// channel 5 is at address 5.
        /// </summary>
        public static ushort MBR_MEASVALUE_CHN1 = 1;
        public static ushort MBR_MEASVALUE_CHN2 = 2;
        public static ushort MBR_MEASVALUE_CHN3 = 3;
        public static ushort MBR_MEASVALUE_CHN4 = 4;
        public static ushort MBR_MEASVALUE_CHN5 = 5;
        //*****SlabSense -用户参数 *****
        public static ushort REG_SNRUSRCFG_NUM = 6;
        /// <summary>
        /// The user settings occupy consecutive registers from 0x20 to 0x26. The auxiliary-output
        /// registers resume after a gap, at 0x2A.
        /// </summary>
        public static ushort REG_SNRUSRCFG_SOILTYPE = 0x20;//0x20
        public static ushort REG_SNRUSRCFG_TEMPUNIT = 0x21;//0x21
        public static ushort REG_SNRUSRCFG_ECTEMPCOFF = 0x22;//0x22
        public static ushort REG_SNRUSRCFG_SALTCOFF = 0x23;//0x23
        public static ushort REG_SNRUSRCFG_TDSCOFF = 0x24;//0x24
        public static ushort REG_SNRUSRCFG_ECMEASMETHOD = 0x25;//0x25
        public static ushort REG_SNRUSRCFG_EPSILONOFFSET = 0x26;//0x26
        //---模拟输出-辅助参数
        public static ushort REG_AQPARAMTYPE_NUM = 2;//2个辅助通道
        /// <summary>
        /// The two auxiliary-output selectors are adjacent, at 0x2A and 0x2B, which matches
        /// REG_AQPARAMTYPE_NUM = 2 for a single block read or write. Each holds a code from
        /// aqParam0 or aqParam1.
        /// </summary>
        public static ushort REG_SNRUSRCFG_AQ0PARAMTYPE = 0x2A;//模拟输出-0-DC辅助参数(温度||水分||电导率)
        public static ushort REG_SNRUSRCFG_AQ1PARAMTYPE = 0x2B;//模拟输出-1-DC辅助参数(水分||电导率||温度+水分||电导+温度)

        //*****SlabSense V1.45-4用户自定义土壤温度/电导率补偿,五段折线系数 *****
        public static ushort MBR_VWCUDF_SEG_NUM = 5;//五段折线
        /// <summary>
        /// The five segment registers are consecutive from 0x60 to 0x64, matching
        /// MBR_VWCUDF_SEG_NUM = 5.
        /// </summary>
        public static ushort MBR_VWCUDF_SEG0 = 0x60;
        public static ushort MBR_VWCUDF_SEG1 = 0x61;
        public static ushort MBR_VWCUDF_SEG2 = 0x62;
        public static ushort MBR_VWCUDF_SEG3 = 0x63;
        public static ushort MBR_VWCUDF_SEG4 = 0x64;
        public static ushort MBR_VWCUDF_COFF_NUM = 32;
        /// <summary>
        /// The coefficients advance by 2 because each one spans two 16-bit registers. Sixteen
        /// coefficients named 00 to 33 run from 0x70 to 0x8F, which is 16 × 2 = 32 registers, equal
        /// to MBR_VWCUDF_COFF_NUM.
        /// </summary>
        public static ushort MBR_VWCUDF_COFF00 = 0x70;
        public static ushort MBR_VWCUDF_COFF01 = 0x72;
        public static ushort MBR_VWCUDF_COFF02 = 0x74;
        public static ushort MBR_VWCUDF_COFF03 = 0x76;
        public static ushort MBR_VWCUDF_COFF10 = 0x78;
        public static ushort MBR_VWCUDF_COFF11 = 0x7A;
        public static ushort MBR_VWCUDF_COFF12 = 0x7C;
        public static ushort MBR_VWCUDF_COFF13 = 0x7E;
        public static ushort MBR_VWCUDF_COFF20 = 0x80;
        public static ushort MBR_VWCUDF_COFF21 = 0x82;
        public static ushort MBR_VWCUDF_COFF22 = 0x84;
        public static ushort MBR_VWCUDF_COFF23 = 0x86;
        public static ushort MBR_VWCUDF_COFF30 = 0x88;
        public static ushort MBR_VWCUDF_COFF31 = 0x8A;
        public static ushort MBR_VWCUDF_COFF32 = 0x8C;
        public static ushort MBR_VWCUDF_COFF33 = 0x8E;

        //(0):SlabSense V2主界面用户参数
        public static ushort MBR_SOILTYPE = 0x20;//SlabSense V2土壤环境类型 [Int] 1，读保持 0x20-土壤环境类型设置为土壤(SOIL)，非土壤基质(SOILLESS)，UDF(UDF)
        /// <summary>
        /// Address 0x30 lies outside the 0x20..0x26 user block, so a block transfer of that range
        /// does not include the temperature compensation setting.
        /// </summary>
        public static ushort REG_SNRUSRCFG_ECTEMPCALIB = 0x30;//48-电导温度补偿

        //03H/04H READ-WRITE/REGISTER : CHANNEL_TYPE = NONE
        //***** (MODBUS串口配置 参数) *****/
        //*****SlabSense标准符合 modbus协议 *****/
        public static ushort MBR_USART_NUM = 8;
        public static ushort MBR_USART_ADDRESS = 0x200; //Modbus子站地址
        /// <summary>
        /// The registers for baud rate, protocol, parity, data bits and stop bits take the
        /// SERCOMM_* codes above, not raw rates or bit counts.
        /// </summary>
        public static ushort MBR_USART_BAUDRATE = 0x201; //串口数据传输之波特率
        public static ushort MBR_USART_PROTOCOL = 0x202; //通讯协议
        public static ushort MBR_USART_PARITY = 0x203; //串口数据传输之校验位
        public static ushort MBR_USART_DATABITS = 0x204; //串口数据传输之数据位
        public static ushort MBR_USART_STOPBITS = 0x205; //串口数据传输之停止位
        public static ushort MBR_USART_RESPONSEDELAY = 0x206; //数据传输之报文超时返回时间（响应延时）
        public static ushort MBR_USART_ACTIVEOUTPUTINTERVAL = 0x207; //主动数据输出间隔

        // 03H/04H READ-WRITE/REGISTER : CHANNEL_TYPE = NONE
        //***** (MODBUS信息参数: 版本、产品型号) *****
        /***MODBUS标准符合 modbus协议 *****/
        public static ushort MBR_DEVICE_NAMEVERSION_NUM = 4;
        /// <summary>
        /// The four name and version registers run from 0x210 to 0x213. The model number is split
        /// across two words, so the full 32-bit value is (word at 0x210 &lt;&lt; 16) | word at
        /// 0x211.
        /// </summary>
        public static ushort MBR_DEVICE_MODULENAME1 = 0x210; //产品信息属性之产品型号_高半字
        public static ushort MBR_DEVICE_MODULENAME2 = 0x211; //产品信息属性之产品型号_低半字
        public static ushort MBR_DEVICE_VERSION1 = 0x212; //产品版本属性之硬件版本
        public static ushort MBR_DEVICE_VERSION2 = 0x213; //产品版本属性之软件版本

        // 03H/04H READ-WRITE/REGISTER : CHANNEL_TYPE = NONE
        //***** (用户标识专用保持寄存器：位置/姓名/用户ID/E-Mail) *****
        //*****SlabSENSE标准符合 modbus协议 *****/
        public static ushort MBR_USERTAG_NUM = 4;
        /// <summary>
        /// Four consecutive tag registers, 0x220 to 0x223, match MBR_USERTAG_NUM = 4.
        /// </summary>
        public static ushort MBR_USERTAG_0 = 0x220; //信息属性之用户首寄存器
        public static ushort MBR_USERTAG_1 = 0x221; //信息属性之用户第二寄存器
        public static ushort MBR_USERTAG_2 = 0x222; //信息属性之用户第三寄存器
        public static ushort MBR_USERTAG_3 = 0x223; //信息属性之用户第四寄存器

        //03H/04H READ-WRITE/REGISTER : CHANNEL_TYPE = NONE
        //***** (串口交换配置 ) *****
        /***MODBUS标准符合 modbus协议 *****/
        public static ushort MBR_ADDTCFG_NUM = 1;
        /// <summary>
        /// This sits alone at 0xEF00, far from the other blocks, so it is always accessed as a
        /// single register (count 1).
        /// </summary>
        public static ushort MBR_USART_SWITCHADDRESS = 0xEF00; //Modbus端口交换配置寄存器

        //-----工作状态MeasureControl。

        //***** MEASUREMODE_DEVICE_PARAMETER *****
        //PublicInfoRegister-All module on PlugBoard  

        //03H/04H READ-ONLY/REGISTER : CHANNEL_TYPE = NONE
        //***** (传感器系统信息参数：版本、及其描述等) *****
        public static ushort MBR_D_MODINFO_NUM = 4; //4个连续寄存器操作系统相关参数
        /// <summary>
        /// Four consecutive read-only registers, 0xF000 to 0xF003, match MBR_D_MODINFO_NUM. Date
        /// and time values are packed as the existing per-register comments describe.
        /// </summary>
        public static ushort MBR_D_MODINFO_YYYY = 0xF000; ////寄存器名称-年__寄存器前8位: [ushort] 1，传感器软件日期年份
        public static ushort MBR_D_MODINFO_MMDD = 0xF001; ////寄存器名称-月-日__寄存器后8位:
        public static ushort MBR_D_MODINFO_HHMM = 0xF002; ////寄存器名称-时-分__寄存器后8位:
        public static ushort MBR_D_MODINFO_PRODUCTID = 0xF003; ////寄存器名称-产品ID__寄存器前8位: [Byte] 1，产品ID属性值为本系列产品中型号号

        //*****传感器功能控制参数Modbus交换寄存器表****寄存器操作属性****
        //PublicInfoRegister-All module on PlugBoard  

        //03H/04H READ-WRITE/REGISTER : CHANNEL_TYPE = NONE
        //*****运行时是SlabSense测量工作模式参数Modbus寄存器 *****
        public static ushort MBR_D_MEASUREMODE = 0xF010;
        //*****运行时是否能够系统重启Modbus寄存器 *****
        public static ushort MBR_D_RESTART = 0xF011;
        //*****掉线重启间隔时间参数Modbus寄存器 *****
        public static ushort MBR_D_SYSTEMOFFSET = 0xF012;

        //03H/04H(R)/06H(W)/10H(W) READ-WRITE/REGISTER : CHANNEL_TYPE = NONE
        //***** 强制维护密码解锁保持寄存器：R/RW *****
        public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM = 2;
        /// <summary>
        /// The two password registers are adjacent, 0xF005 and 0xF006, so a count of 2 lets a
        /// single multi-register write (10H) set both in order.
        /// </summary>
        public static ushort MBR_D_DEBUGENABLE_PASSWORD1 = 0xF005; //解锁维护模式固定第1个密码
        public static ushort MBR_D_DEBUGENABLE_PASSWORD2 = 0xF006; //解锁需要连续两次正确密码

        //03H/04H(R)/06H(W)/10H(W) READ-WRITE/REGISTER : CHANNEL_TYPE = NONE
        //***** 传感器定义 : R/RW *****
        //*****SlabSENSE标准符合 modbus协议 *****/
        public static ushort MBR_SENSORDEF_NUM = 6; //6个连续保持寄存器
        /// <summary>
        /// The sensor definition registers run upward from 0xF010 by one each. Each holds a code
        /// from the list of the same purpose, for example sensorType codes 0 or 1 here.
        /// </summary>
        public static ushort MBR_SENSORDEF_SENSORTYPE = 0xF010; //SlabSENSE/SlabSENSE+Air
        public static ushort MBR_SENSORDEF_OUTPUTTYPE = 0xF011; //输出信号定义{0,1,2,3,4,5,6}
        public static ushort MBR_SENSORDEF_MSUPPERRANGE = 0xF012; //土壤水分量程定义{50,100}
        public static ushort MBR_SENSORDEF_ECUPPERRANGE = 0xF013; //土壤电导量程定义{us/cm,ds/m,ms/cm}
        public static ushort MBR_SENSORDEF_VWCECCOMPENSATE = 0xF014; //水分-电导通道补偿{0,1}
        public static ushort MBR_SENSORDEF_TEMPSENSORSEL = 0xF015; //温度传感器类型
        public static ushort MBR_SENSORDEF_EPSILONCALCMETHOD = 0xF016; //介电常数转换参数来源 0---默认出厂参数；1---用户自定义参数；2-V1.45-4高精度模式

        //03H/04H READ-WRITE/REGISTER : CHANNEL_TYPE = NONE
        //***** (传感器(土壤)工厂测量原始AD：RO/RW AD测量原始值) *****
        public static ushort MBR_FACTORYMEAS_NUM = 3; //出厂定器三个AD值
        /// <summary>
        /// The three factory raw readings are consecutive, 0xF020 to 0xF022, matching
        /// MBR_FACTORYMEAS_NUM = 3.
        /// </summary>
        public static ushort MBR_FACTORYMEAS_MSFACTORYRAWAD = 0xF020; //土壤水分的工厂AD测量原始值
        public static ushort MBR_FACTORYMEAS_ECFACTORYRAWAD = 0xF021; //电导原始AD工厂测量值
        public static ushort MBR_FACTORYMEAS_ECFACTORYCALIBEDAD = 0xF022; //温度补偿、AD转换后ads的工厂测量原始值

        //03H/04H(R)/06H(W)/10H(W) READ-WRITE/REGISTER : CHANNEL_TYPE = NONE
        //***** (传感器工程校准空气/水AD值) RW *****
        public static ushort MBR_ENGCALIB_NUM = 2; //介电常数通道工程校准(空气/水AD)双通道
        /// <summary>
        /// The air and water calibration values occupy the adjacent pair 0xF100 and 0xF101, so
        /// MBR_ENGCALIB_NUM = 2 covers both in one transfer.
        /// </summary>
        public static ushort MBR_ENGCALIB_AIR = 0xF100; //空气的工程校准AD测量值(ProSenseProTLD-2300)
        public static ushort MBR_ENGCALIB_WATER = 0xF101; //水的工程校准AD测量值(ProSenseProTLD-1300)

        //03H/04H(R)/06H(W)/10H(W) READ-WRITE/REGISTER : CHANNEL_TYPE = NONE
        //*****电导工程校准静态EC=0/静态EC=20000 uS/cm AD = RW *****
        public static ushort REG_ECCALIB_ECNUM = 2; //电导工程校准双字节输入-2个15位ADC-
        /// <summary>
        /// The two conductivity calibration points occupy the adjacent pair 0xF110 and 0xF111, read
        /// or written together with a count of 2.
        /// </summary>
        public static ushort REG_ECCALIB_EC0 = 0xF110; //电导工程静态AD=0/uS/cm
        public static ushort REG_ECCALIB_EC20000 = 0xF111; //电导工程静态AD=20000/uS/cm/

        //03H/04H(R)/06H(W)/10H(W) READ-WRITE/REGISTER : CHANNEL_TYPE = NONE Engineering calibration
        //***** 温度工程校准静态T = 0°(32deg F) AD/原始值 RW *****
        public static ushort REG_ENGCALIB_TEMPNUM = 1; //温度通道工程校准-保持寄存器-单寄存器
        /// <summary>
        /// Temperature calibration is a single register, hence REG_ENGCALIB_TEMPNUM = 1.
        /// </summary>
        public static ushort REG_ENGCALIB_TEMP = 0xF120;//温度工程校准AD测量值

        // 03H/04H READ-WRITE/REGISTER : CHANNEL_TYPE = NONE
        // 保存电流/电压输出方式设置。主机可通过操作和设置该寄存器，把输出及耐电设备
        // 工作状态保持在三种模式：常规工作/恒0mA/恒20mA等三种模旳常规工作模式；
        // 使输出设备的驱动功能保持最小或者最大的输出状态，以方便模拟输出电设备的
        // 建立和查测；（系统维护功能）
        public static ushort MBR_DACMODE_NUM = 1;//1个连续保持寄存器DACmode
        /// <summary>
        /// 0xF02F directly precedes the calibration index block at 0xF030, but its count of 1 keeps
        /// it a separate transfer. It takes one of the CONST_DACMODE codes 0, 1 or 2.
        /// </summary>
        public static ushort MBR_DACMODE = 0xF02F;

        // 03H/04H(R)/06H(W)/10H(W) READ-WRITE/REGISTER : CHANNEL_TYPE = NONE
        // 0——常规工作（缺省）
        // 1——恒0tA
        // 2——恒20mA
        // 在传感器后端（变送器）：工作模式为0/1/2
        // 寄存器原位置：REG_DEVICE_WORKINGSTATE_NUM = 2 //
        public static ushort MBR_DACCALIBIDX_NUM = 8;//4个DAC+4个ADC对应的校准编号-CALIBIDX，关联：id.c:reg_db
        /// <summary>
        /// Eight consecutive index registers run from 0xF030 to 0xF037, one for each V/I, low/high
        /// and T/M combination named below, matching MBR_DACCALIBIDX_NUM = 8.
        /// </summary>
        public static ushort MBR_DACCALIBIDX_VLOT = 0xF030;//脚3压低校-指示DA/AD-脚3压低校-指服-CALIBIDX
        public static ushort MBR_DACCALIBIDX_VHIT = 0xF031;//0xXX03-通道3-脚3压高校-指示DA/AD 10n 0.0"v
        public static ushort MBR_DACCALIBIDX_VLOM = 0xF032;//0xXX04-通道4-0-脚4压低校-指示DA/AD
        public static ushort MBR_DACCALIBIDX_VHIM = 0xF033;//0xXX05-通道5-0-脚4压高校-指示DA/AD-1n-10.0
        public static ushort MBR_DACCALIBIDX_ILOT = 0xF034;//0xXX06-通道6-L-脚3灯低校-指示DA/AD-1-0.0
        public static ushort MBR_DACCALIBIDX_IHIT = 0xF035;//0xXX07-通道7-L-脚3灯高校-指示DA/AD-rq
        public static ushort MBR_DACCALIBIDX_ILOM = 0xF036;//0xXX08-通道8-L-脚3灯低校-指示DA/AD-请样作解
        public static ushort MBR_DACCALIBIDX_IHIM = 0xF037;//0xXX09-通道9-L-脚3灯高校-指示DA/AD-请样作解

        //*****五段折线系数【SlabSense V1.45-4用户自定义土壤温度/电导率补偿,五段折线系数】 *****
        public static ushort MBR_EPUDF_SEG_NUM = 5;//五段折线
        /// <summary>
        /// The five segment registers are consecutive, 0xF040 to 0xF044, in the same layout as the
        /// VWCUDF segments at 0x60.
        /// </summary>
        public static ushort MBR_EPUDF_SEG0 = 0xF040;
        public static ushort MBR_EPUDF_SEG1 = 0xF041;
        public static ushort MBR_EPUDF_SEG2 = 0xF042;
        public static ushort MBR_EPUDF_SEG3 = 0xF043;
        public static ushort MBR_EPUDF_SEG4 = 0xF044;
        public static ushort MBR_EPUDF_COFF_NUM = 32;
        /// <summary>
        /// This uses the same two-register-per-coefficient layout as MBR_VWCUDF_COFF00, offset by
        /// 0xF050 − 0x70 = 0xEFE0. It runs from 0xF050 to 0xF06F, 32 registers in total.
        /// </summary>
        public static ushort MBR_EPUDF_COFF00 = 0xF050;
        public static ushort MBR_EPUDF_COFF01 = 0xF052;
        public static ushort MBR_EPUDF_COFF02 = 0xF054;
        public static ushort MBR_EPUDF_COFF03 = 0xF056;
        public static ushort MBR_EPUDF_COFF10 = 0xF058;
        public static ushort MBR_EPUDF_COFF11 = 0xF05A;
        public static ushort MBR_EPUDF_COFF12 = 0xF05C;
        public static ushort MBR_EPUDF_COFF13 = 0xF05E;
        public static ushort MBR_EPUDF_COFF20 = 0xF060;
        public static ushort MBR_EPUDF_COFF21 = 0xF062;
        public static ushort MBR_EPUDF_COFF22 = 0xF064;
        public static ushort MBR_EPUDF_COFF23 = 0xF066;
        public static ushort MBR_EPUDF_COFF30 = 0xF068;
        public static ushort MBR_EPUDF_COFF31 = 0xF06A;
        public static ushort MBR_EPUDF_COFF32 = 0xF06C;
        public static ushort MBR_EPUDF_COFF33 = 0xF06E;

        //*****用户自定义电导率-温度补偿系数 *****
        public static ushort MBR_ECVWCCOMP_SEG_NUM = 1;//电导-水分补偿折线段
        /// <summary>
        /// A single segment register, 0xF070, matching MBR_ECVWCCOMP_SEG_NUM = 1.
        /// </summary>
        public static ushort MBR_ECVWCCOMP_SEG0 = 0xF070;
        public static ushort MBR_ECVWCCOMP_COFF_NUM = 16;//电导-水分补偿系数
        /// <summary>
        /// Eight coefficients, 00 to 13, of two registers each run from 0xF080 to 0xF08F, which is
        /// 8 × 2 = 16 registers, equal to MBR_ECVWCCOMP_COFF_NUM.
        /// </summary>
        public static ushort MBR_ECVWCCOMP_COFF00 = 0xF080;
        public static ushort MBR_ECVWCCOMP_COFF01 = 0xF082;
        public static ushort MBR_ECVWCCOMP_COFF02 = 0xF084;
        public static ushort MBR_ECVWCCOMP_COFF03 = 0xF086;
        public static ushort MBR_ECVWCCOMP_COFF10 = 0xF088;
        public static ushort MBR_ECVWCCOMP_COFF11 = 0xF08A;
        public static ushort MBR_ECVWCCOMP_COFF12 = 0xF08C;
        public static ushort MBR_ECVWCCOMP_COFF13 = 0xF08E;


        /// <summary>
        /// Runs once, on first access to any static member. The static field initializers run
        /// first, so every ArrayList exists before entries are added here.
        /// </summary>
        static SlabSenseDataModel()
        {
            //------------通讯Communication参数
            DataItem di = new DataItem();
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
            // After these six additions, commBaudrate positions 0 to 5 equal the baud codes 0 to
            // 5.
            commBaudrate.Add(di);

            di = new DataItem();
            di.name = "Modbus-RTU";
            di.value = SERCOMM_PROTOCOL_MODRTU;
            commProtocol.Add(di);

            // The language is read once. Index 0 selects the Chinese labels, and any other value
            // selects English.
            int lang = Settings.Default.LANGUAGE_IDX;
            if (lang == 0)
            {
                // Parity labels are added as none, even, odd, matching codes 0, 1 and 2.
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

            if (lang == 0)
            {
                // Both language branches fill the same lists with the same codes in the same
                // order. Entry positions therefore do not change with the language; only the
                // labels do.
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

                di = new DataItem();
                di.name = "土壤(SOIL)";
                di.value = CONST_SOILTYPE_SOIL;
                soilType.Add(di);

                di = new DataItem();
                di.name = "非土壤基质(SOILLESS)";
                di.value = CONST_SOILTYPE_SOILLESS;
                soilType.Add(di);

                di = new DataItem();
                di.name = "用户自定义(UDF)";
                di.value = CONST_SOILTYPE_UDF0;
                soilType.Add(di);

                di = new DataItem();
                di.name = "摄氏度(℃)";
                di.value = CONST_TEMPUNIT_C;
                tempUnit.Add(di);

                di = new DataItem();
                di.name = "华氏度(℉)";
                di.value = CONST_TEMPUNIT_F;
                tempUnit.Add(di);

                di = new DataItem();
                di.name = "连续测量";
                di.value = CONST_ECMEASMETHOD_CONTINIOUS;
                ecMeasMethod.Add(di);

                di = new DataItem();
                di.name = "请求数据时测量";
                di.value = CONST_ECMEASMETHOD_REQUEST;
                ecMeasMethod.Add(di);
            }
            else
            {
                // Mirrors the Chinese branch item for item, so each position carries the same code
                // in both languages.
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

                di = new DataItem();
                di.name = "Soil";
                di.value = CONST_SOILTYPE_SOIL;
                soilType.Add(di);

                di = new DataItem();
                di.name = "Soilless";
                di.value = CONST_SOILTYPE_SOILLESS;
                soilType.Add(di);

                di = new DataItem();
                di.name = "User Define Substrate";
                di.value = CONST_SOILTYPE_UDF0;
                soilType.Add(di);

                di = new DataItem();
                di.name = "℃";
                di.value = CONST_TEMPUNIT_C;
                tempUnit.Add(di);

                di = new DataItem();
                di.name = "℉";
                di.value = CONST_TEMPUNIT_F;
                tempUnit.Add(di);

                di = new DataItem();
                di.name = "Measure Continious";
                di.value = CONST_ECMEASMETHOD_CONTINIOUS;
                ecMeasMethod.Add(di);

                di = new DataItem();
                di.name = "Measure By Data Request";
                di.value = CONST_ECMEASMETHOD_REQUEST;
                ecMeasMethod.Add(di);
            }

            // From here on, labels do not depend on the language setting.
            di = new DataItem();
            di.name = "SlabSense";
            di.value = CONST_SENSORTYPE_SLABSENSE;
            sensorType.Add(di);

            di = new DataItem();
            di.name = "SlabSense+Air";
            di.value = CONST_SENSORTYPE_SLABSENSE_AIR;
            sensorType.Add(di);

            // This is the only outputType entry: code 4 at position 0.
            di = new DataItem();
            di.name = "RS485";
            di.value = CONST_OUTPUTTYPE_RS485;
            outputType.Add(di);

            // Added in code order 0 to 3, so the 2000 us/cm range comes last.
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

            di = new DataItem();
            di.name = "2000us/cm";
            di.value = CONST_ECUPPERRANGE_2000;
            ecUpperRange.Add(di);

            // Off (code 0) is added before on (code 1), so positions equal codes.
            di = new DataItem();
            di.name = "关闭水分电导率补偿";
            di.value = CONST_VWCECCOMPENSATE_OFF;
            ecVwcEcCompensate.Add(di);

            di = new DataItem();
            di.name = "打开水分电导率补偿";
            di.value = CONST_VWCECCOMPENSATE_ON;
            ecVwcEcCompensate.Add(di);

            // This is the only tempSensorSel entry: code 0 at position 0.
            di = new DataItem();
            di.name = "外部+内部温度";
            di.value = CONST_TEMPSENSORSEL_OUTTER;
            tempSensorSel.Add(di);

            // Enable is code 0 and is listed first, so a list showing position 0 shows
            // compensation turned on.
            di = new DataItem();
            di.name = "开启温补";
            di.value = CONST_ECTEMPCALIB_ENABLE;
            ecTempCalib.Add(di);

            di = new DataItem();
            di.name = "关闭温补";
            di.value = CONST_ECTEMPCALIB_DISABLE;
            ecTempCalib.Add(di);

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

            // Factory (code 0) comes before user-defined (code 1), so positions equal codes.
            di = new DataItem();
            di.name = "出厂设置";
            di.value = CONST_EPSILONCALCMETHOD_DEF;
            epCalibMethod.Add(di);

            di = new DataItem();
            di.name = "自定义";
            di.value = CONST_EPSILONCALCMETHOD_UDF;
            epCalibMethod.Add(di);

            // "50%" at position 0 carries code 1, and "100%" at position 1 carries code 2.
            di = new DataItem();
            di.name = "50%";
            di.value = CONST_MOISUPPERRANGE_50;
            msUpperRange.Add(di);

            di = new DataItem();
            di.name = "100%";
            di.value = CONST_MOISUPPERRANGE_100;
            msUpperRange.Add(di);

            // Each of the three entries is added to both aqParam0 and aqParam1, so both lists hold
            // temperature, moisture and conductivity at positions 0, 1 and 2 with matching codes.
            di = new DataItem();
            di.name = "温度";
            di.value = CONST_AQPARAMTYPE_TEMP;
            aqParam0.Add(di);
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
