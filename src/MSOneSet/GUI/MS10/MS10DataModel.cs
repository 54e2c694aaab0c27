/*
 * Holds the MS10 soil sensor's code table and fills static pick lists from it. Option codes and
 * Modbus register addresses are public static fields, read directly by other code. A static
 * constructor runs once, before any static member is first used. It fills fourteen of the declared
 * ArrayLists, in a fixed order, with DataItem entries that pair a display text with one of those
 * codes. Every list and most fields are static and writable, so all code in the process sees the
 * same data. Any change made at run time is seen everywhere.
 */
using System.Collections;
using Com.DrasaRen.MSOneSet.Common;

namespace Com.DrasaRen.MSOneSet.GUI.MS10
{
	/// <summary>
	/// The *_NUM fields give how many registers a block spans from its first address. For example,
	/// MBR_USART_NUM is 8, covering 0x0200 to 0x0207. MBR_VWCUDF_COFF_NUM is 0x20 (32), covering
	/// sixteen coefficients spaced two registers apart, from 0x0070 up to 0x008f. Each coefficient
	/// therefore spans two consecutive registers. The FACTORY_AD_* and DEBUGENABLE_PASSWORD* values
	/// are fixed numbers, and nothing in this class reads them.
	/// </summary>
	public class MS10DataModel
	{
		/// <summary>产品型号-数字</summary>
		public const ushort     MODULEINFO_PRODUCT_NUMBER		=	0x000a;     // 产品型号-MS10

        /// <summary>串口波特率列表</summary>
        public static ArrayList commBaudrate = new ArrayList();
        /// <summary>串口协议列表</summary>
        public static ArrayList commProtocol = new ArrayList();
        /// <summary>串口校验位列表</summary>
        public static ArrayList commParity = new ArrayList();
        /// <summary>串口数据位列表</summary>
        public static ArrayList commDatabits = new ArrayList();
        /// <summary>串口停止位列表</summary>
        public static ArrayList commStopbits = new ArrayList();
        /// <summary>土壤类型列表</summary>
        public static ArrayList soilType = new ArrayList();
        /// <summary>传感器类型列表</summary>
        public static ArrayList sensorType = new ArrayList();
        /// <summary>输出类型列表</summary>
        public static ArrayList outputType = new ArrayList();
        /// <summary>土壤水分上限范围列表</summary>
        public static ArrayList msUpperRange = new ArrayList();
        /// <summary>电导率上限范围列表</summary>
        public static ArrayList ecUpperRange = new ArrayList();
        /// <summary>水分电导率补偿列表</summary>
        public static ArrayList ecVwcEcCompensate = new ArrayList();
        /// <summary>温度传感器选择列表</summary>
        public static ArrayList tempSensorSel = new ArrayList();
        /// <summary>AQ0附加输出类型列表</summary>
        public static ArrayList aqParam0 = new ArrayList();
        /// <summary>AQ1附加输出类型列表</summary>
        public static ArrayList aqParam1 = new ArrayList();

        /// <summary>产品系列</summary>
        public static readonly ushort MODULEINFO_PRODUCT_SERIES = 0x0300;
        /// <summary>硬件版本</summary>
        public static readonly ushort MODULEINFO_VERSION_HARDWARE = 0x0001;
        /// <summary>软件版本</summary>
        public static readonly ushort MODULEINFO_VERSION_SOFTWARE = 0x0000;

        /// <summary>波特率-1200bps</summary>
        public static readonly ushort SERCOMM_BAUDRATE_1200 = 0x0000;
        /// <summary>波特率-2400bps</summary>
        public static readonly ushort SERCOMM_BAUDRATE_2400 = 0x0001;
        /// <summary>波特率-4800bps</summary>
        public static readonly ushort SERCOMM_BAUDRATE_4800 = 0x0002;
        /// <summary>波特率-9600bps</summary>
        public static readonly ushort SERCOMM_BAUDRATE_9600 = 0x0003;
        /// <summary>波特率-19200 bps</summary>
        public static readonly ushort SERCOMM_BAUDRATE_19200 = 0x0004;
        /// <summary>波特率-38400bps</summary>
        public static readonly ushort SERCOMM_BAUDRATE_38400 = 0x0005;
        /// <summary>波特率-57600 bps</summary>
        public static readonly ushort SERCOMM_BAUDRATE_57600 = 0x0006;
        /// <summary>波特率-115200 bps</summary>
        public static readonly ushort SERCOMM_BAUDRATE_115200 = 0x0007;

        /// <summary>协议类型-Modbus-RTU</summary>
        public static readonly ushort SERCOMM_PROTOCOL_MODRTU = 0x0000;
        /// <summary>协议类型-Modbus-ASCII</summary>
        public static readonly ushort SERCOMM_PROTOCOL_MODASC = 0x0001;

        /// <summary>校验位-无</summary>
        public static readonly ushort SERCOMM_PARITY_NONE = 0x0000;
        /// <summary>校验位-偶</summary>
        public static readonly ushort SERCOMM_PARITY_EVEN = 0x0001;
        /// <summary>校验位-奇</summary>
        public static readonly ushort SERCOMM_PARITY_ODD = 0x0002;

        /// <summary>数据位-7位</summary>
        public static readonly ushort SERCOMM_DATABITS_7 = 0x0000;
        /// <summary>数据位-8位</summary>
        public static readonly ushort SERCOMM_DATABITS_8 = 0x0001;

        /// <summary>停止位-1位</summary>
        public static readonly ushort SERCOMM_STOPBITS_1 = 0x0000;
        /// <summary>停止位-2位</summary>
        public static readonly ushort SERCOMM_STOPBITS_2 = 0x0001;

        // 土质类型
        /// <summary>矿物质土</summary>
        public static int SOILTYPE_MINERAL = 0x0000;
        /// <summary>沙土</summary>
        public static int SOILTYPE_SAND = 0x0001;
        /// <summary>粘土</summary>
        public static int SOILTYPE_CLAY = 0x0002;
        /// <summary>有机质土</summary>
        public static int SOILTYPE_ORGANIC = 0x0003;
        /// <summary>自定义</summary>
        public static int SOILTYPE_UDF0	= 0x0004;

        // 传感器类型
        /// <summary>土壤水分</summary>
        public static int CONST_SENSORTYPE_MS = 0;
        /// <summary>土壤水分+温度</summary>
        public static int CONST_SENSORTYPE_MS_T = 1;

        // 输出类型
        /// <summary>电压</summary>
        public static int CONST_OUTPUTTYPE_U = 0;
        /// <summary>电压+RS485</summary>
        public static int CONST_OUTPUTTYPE_U_RS485 = 1;
        /// <summary>电流</summary>
        public static int CONST_OUTPUTTYPE_I = 2;
        /// <summary>电流+RS845</summary>
        public static int CONST_OUTPUTTYPE_I_RS485 = 3;
        /// <summary>RS485</summary>
        public static int CONST_OUTPUTTYPE_RS485 = 4;

        // 水分上限范围
        /// <summary>30%</summary>
        public static int CONST_MOISUPPERRANGE_30 = 0;
        /// <summary>50%</summary>
        public static int CONST_MOISUPPERRANGE_50 = 1;
        /// <summary>100%</summary>
        public static int CONST_MOISUPPERRANGE_100 = 2;

        // 电导率上限范围
        /// <summary>5000us/cm</summary>
        public static int CONST_ECUPPERRANGE_5000 = 0;
        /// <summary>10000us/cm</summary>
        public static int CONST_ECUPPERRANGE_10000 = 1;
        /// <summary>20000us/cm</summary>
        public static int CONST_ECUPPERRANGE_20000 = 2;

        // 水分电导率补偿选择
        /// <summary>关闭</summary>
        public static int CONST_VWCECCOMPENSATE_OFF = 0;
        /// <summary>打开</summary>
        public static int CONST_VWCECCOMPENSATE_ON = 1;

        // 温度传感器选择
        /// <summary>外部+内部温度</summary>
        public static int CONST_TEMPSENSORSEL_OUTTER = 0;
        /// <summary>内部温度</summary>
        public static int CONST_TEMPSENSORSEL_INNER = 1;

        // 传感器附加输出参数类型
        /// <summary>温度</summary>
        public static int CONST_AQPARAMTYPE_TEMP = 0;
        /// <summary>水分</summary>
        public static int CONST_AQPARAMTYPE_VWC = 1;
        /// <summary>电导率</summary>
        public static int CONST_AQPARAMTYPE_ECCALIBED = 2;

        // 进入调试模式使用的两个加密码
        /// <summary>进入调试模式使用的加密码1</summary>
        public static ushort DEBUGENABLE_PASSWORD1 = 0x079d;
        /// <summary>进入调试模式使用的加密码2</summary>
        public static ushort DEBUGENABLE_PASSWORD2 = 0x07a1;

        // 土壤水分空气和水中的原始AD基准值（工厂校准值）
        /// <summary>土壤水分空气中原始AD基准值低</summary>
        public static ushort FACTORY_AD_AIR_LOW = 0x08fc;
        /// <summary>土壤水分空气中原始AD基准值高</summary>
        public static ushort FACTORY_AD_AIR_HIGH = 0x09c4;
        /// <summary>土壤水分水中原始AD基准值低</summary>
        public static ushort FACTORY_AD_WATER_LOW = 0x0514;
        /// <summary>土壤水分水中原始AD基准值高</summary>
        public static ushort FACTORY_AD_WATER_HIGH = 0x05dc;

        // DAC工作模式
        /// <summary>正常工作模式</summary>
        public static ushort CONST_DACMODE_NORMAL = 0;
        /// <summary>低位顶满工作模式</summary>
        public static ushort CONST_DACMODE_MIN = 1;
        /// <summary>高位顶满工作模式</summary>
        public static ushort CONST_DACMODE_MAX = 2;

        /// <summary>
        /// Channel count for the measurement block that follows. Six channels match
        /// MBR_MEASVALUE_CHN0 through CHN5, at addresses 0x0000 to 0x0005. A read that starts at
        /// CHN0 with this count covers every measurement, from soil moisture through soil type.
        /// </summary>
        public static ushort CHANNEL_TOTALNUM_SNRINPUT = 0x0006;

        // 测量值列表
        /// <summary>测量值-土壤水分</summary>
        public static ushort MBR_MEASVALUE_CHN0 = 0x0000;
        /// <summary>测量值-温度</summary>
        public static ushort MBR_MEASVALUE_CHN1 = 0x0001;
        /// <summary>测量值-电导率</summary>
        public static ushort MBR_MEASVALUE_CHN2 = 0x0002;
        /// <summary>测量值-附加量0</summary>
        public static ushort MBR_MEASVALUE_CHN3 = 0x0003;
        /// <summary>测量值-附加量1</summary>
        public static ushort MBR_MEASVALUE_CHN4 = 0x0004;
        /// <summary>测量值-土壤类型</summary>
        public static ushort MBR_MEASVALUE_CHN5 = 0x0005;

        // 系统参数配置（软件算法参数）
        /// <summary>土壤类型</summary>
        public static ushort MBR_SOILTYPE = 0x0020;

        // 传感器附加输出参数类型
        /// <summary>AQ0和AQ1附加参数个数</summary>
        public static ushort REG_AQPARAMTYPE_NUM = 0x0002;
        /// <summary>AQ0附加输出量</summary>
        public static ushort REG_SNRUSRCFG_AQ0PARAMTYPE = 0x002a;
        /// <summary>AQ1附加输出量</summary>
        public static ushort REG_SNRUSRCFG_AQ1PARAMTYPE = 0x002b;

        // 自定义土壤水分系数
        /// <summary>自定义土壤水分系数的段数</summary>
        public static ushort MBR_VWCUDF_SEG_NUM = 0x0005;
        /// <summary>自定义土壤水分系数第0段系数</summary>
        public static ushort MBR_VWCUDF_SEG0 = 0x0060;
        /// <summary>自定义土壤水分系数第1段系数</summary>
        public static ushort MBR_VWCUDF_SEG1 = 0x0061;
        /// <summary>自定义土壤水分系数第2段系数</summary>
        public static ushort MBR_VWCUDF_SEG2 = 0x0062;
        /// <summary>自定义土壤水分系数第3段系数</summary>
        public static ushort MBR_VWCUDF_SEG3 = 0x0063;
        /// <summary>自定义土壤水分系数第4段系数</summary>
        public static ushort MBR_VWCUDF_SEG4 = 0x0064;

        /// <summary>自定义土壤水分系数段系数个数</summary>
        public static ushort MBR_VWCUDF_COFF_NUM = 0x0020;
        /// <summary>自定义土壤水分系数段系数:VWC00</summary>
        public static ushort MBR_VWCUDF_COFF00 = 0x0070;
        /// <summary>自定义土壤水分系数段系数:VWC01</summary>
        public static ushort MBR_VWCUDF_COFF01 = 0x0072;
        /// <summary>自定义土壤水分系数段系数:VWC02</summary>
        public static ushort MBR_VWCUDF_COFF02 = 0x0074;
        /// <summary>自定义土壤水分系数段系数:VWC03</summary>
        public static ushort MBR_VWCUDF_COFF03 = 0x0076;
        /// <summary>自定义土壤水分系数段系数:VWC10</summary>
        public static ushort MBR_VWCUDF_COFF10 = 0x0078;
        /// <summary>自定义土壤水分系数段系数:VWC11</summary>
        public static ushort MBR_VWCUDF_COFF11 = 0x007a;
        /// <summary>自定义土壤水分系数段系数:VWC12</summary>
        public static ushort MBR_VWCUDF_COFF12 = 0x007c;
        /// <summary>自定义土壤水分系数段系数:VWC13</summary>
        public static ushort MBR_VWCUDF_COFF13 = 0x007e;
        /// <summary>自定义土壤水分系数段系数:VWC20</summary>
        public static ushort MBR_VWCUDF_COFF20 = 0x0080;
        /// <summary>自定义土壤水分系数段系数:VWC21</summary>
        public static ushort MBR_VWCUDF_COFF21 = 0x0082;
        /// <summary>自定义土壤水分系数段系数:VWC22</summary>
        public static ushort MBR_VWCUDF_COFF22 = 0x0084;
        /// <summary>自定义土壤水分系数段系数:VWC23</summary>
        public static ushort MBR_VWCUDF_COFF23 = 0x0086;
        /// <summary>自定义土壤水分系数段系数:VWC30</summary>
        public static ushort MBR_VWCUDF_COFF30 = 0x0088;
        /// <summary>自定义土壤水分系数段系数:VWC31</summary>
        public static ushort MBR_VWCUDF_COFF31 = 0x008a;
        /// <summary>自定义土壤水分系数段系数:VWC32</summary>
        public static ushort MBR_VWCUDF_COFF32 = 0x008c;
        /// <summary>自定义土壤水分系数段系数:VWC33</summary>
        public static ushort MBR_VWCUDF_COFF33 = 0x008e;

        // 串口通信参数-USART
        /// <summary>通信参数个数</summary>
        public static ushort MBR_USART_NUM = 0x08;
        /// <summary>设备通信地址</summary>
        public static ushort MBR_USART_ADDRESS = 0x0200;
        /// <summary>波特率</summary>
        public static ushort MBR_USART_BAUDRATE = 0x0201;
        /// <summary>通信协议类型</summary>
        public static ushort MBR_USART_PROTOCOL = 0x0202;
        /// <summary>校验位类型</summary>
        public static ushort MBR_USART_PARITY = 0x0203;
        /// <summary>数据位类型</summary>
        public static ushort MBR_USART_DATABITS = 0x0204;
        /// <summary>停止位类型</summary>
        public static ushort MBR_USART_STOPBITS = 0x0205;
        /// <summary>响应延时10us</summary>
        public static ushort MBR_USART_RESPONSEDELAY = 0x0206;
        /// <summary>主动输出时间间隔</summary>
        public static ushort MBR_USART_ACTIVEOUTPUTINTERVAL = 0x0207;

        // 设备型号和软硬件版本号
        /// <summary>设备型号和软硬件版本个数</summary>
        public static ushort MBR_DEVICE_NAMEVERSION_NUM = 0x0004;
        /// <summary>设备型号high3位</summary>
        public static ushort MBR_DEVICE_MODULENAME1 = 0x0210;
        /// <summary>设备型号low3位</summary>
        public static ushort MBR_DEVICE_MODULENAME2 = 0x0211;
        /// <summary>软硬件版本</summary>
        public static ushort MBR_DEVICE_VERSION1 = 0x0212;
        /// <summary>
        /// Fourth and last register of the name and version block. MBR_DEVICE_NAMEVERSION_NUM is 4,
        /// so a read starting at MBR_DEVICE_MODULENAME1 (0x0210) with that count ends here, at
        /// 0x0213. It sits right after MBR_DEVICE_VERSION1, so the two version registers are
        /// contiguous.
        /// </summary>
        public static ushort MBR_DEVICE_VERSION2 = 0x0213;

        // 模拟量电流和电压特殊输出时间间隔
        /// <summary>特殊输出配置个数</summary>
        public static ushort MBR_ADDTCFG_NUM = 0x0001;

        // 配置串口地址
        /// <summary>修改通信地址</summary>
        public static ushort MBR_USART_SWITCHADDRESS = 0xef00;

        // 系统辨识信息
        /// <summary>系统辨识信息参数个数</summary>
        public static ushort MBR_D_MODINFO_NUM = 0x0004;
        /// <summary>年</summary>
        public static ushort MBR_D_MODINFO_YYYY = 0xf000;
        /// <summary>月日</summary>
        public static ushort MBR_D_MODINFO_MMDD = 0xf001;
        /// <summary>时分</summary>
        public static ushort MBR_D_MODINFO_HHMM = 0xf002;
        /// <summary>传感器型号(+类别)</summary>
        public static ushort MBR_D_MODINFO_PRODUCTID = 0xf003;

        // 系统测量模式
        /// <summary>测量模式</summary>
        public static ushort MBR_D_MEASUREMODE = 0xf010;
        /// <summary>系统立即重新启动</summary>
        public static ushort MBR_D_RESTART = 0xf011;
        /// <summary>系统偏移量补偿校准</summary>
        public static ushort MBR_D_SYSTEMOFFSET = 0xf012;
        /// <summary>进入调试模式二级加密</summary>
        public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM = 0x0002;
        /// <summary>进入调试模式加密码1</summary>
        public static ushort MBR_D_DEBUGENABLE_PASSWORD1 = 0xf005;
        /// <summary>进入调试模式加密码2</summary>
        public static ushort MBR_D_DEBUGENABLE_PASSWORD2 = 0xf006;

        // 传感器定义
        /// <summary>传感器定义相关参数个数</summary>
        public static ushort MBR_SENSORDEF_NUM = 0x0005;
        /// <summary>传感器类型</summary>
        public static ushort MBR_SENSORDEF_SENSORTYPE = 0xf010;
        /// <summary>输出类型</summary>
        public static ushort MBR_SENSORDEF_OUTPUTTYPE = 0xf011;
        /// <summary>土壤水分测量上限设置</summary>
        public static ushort MBR_SENSORDEF_MSUPPERRANGE = 0xf012;
        /// <summary>土壤电导率测量上限设置</summary>
        public static ushort MBR_SENSORDEF_ECUPPERRANGE = 0xf013;
        /// <summary>关闭/开启增强适应能力（电导率补偿）</summary>
        public static ushort MBR_SENSORDEF_VWCECCOMPENSATE = 0xf014;
        /// <summary>温度传感器选择</summary>
        public static ushort MBR_SENSORDEF_TEMPSENSORSEL = 0xf015;

        // 传感器校准
        /// <summary>工厂校准量测定（AD）个数</summary>
        public static ushort MBR_FACTORYMEAS_NUM = 0x0002;
        /// <summary>工厂校准量-土壤水分传感器原始AD值（空气）</summary>
        public static ushort MBR_FACTORYMEAS_MSFACTORYRAWAD = 0xf020;
        /// <summary>工厂校准量-电导率传感器原始AD值（水中）</summary>
        public static ushort MBR_FACTORYMEAS_ECFACTORYRAWAD = 0xf021;

        /// <summary>工程校准量校准量测定（AD）个数</summary>
        public static ushort MBR_ENGCALIB_NUM = 0x0002;
        /// <summary>工程校准量系数-空气中AD值（ENG）</summary>
        public static ushort MBR_ENGCALIB_AIR = 0xf100;
        /// <summary>
        /// Water counterpart of MBR_ENGCALIB_AIR. MBR_ENGCALIB_NUM is 2, so a transfer starting at
        /// 0xf100 with that count covers exactly the air and water registers, 0xf100 and 0xf101.
        /// </summary>
        public static ushort MBR_ENGCALIB_WATER = 0xf101;
        /// <summary>电导率工程校准系数个数</summary>
        public static ushort REG_ECCALIB_ECNUM = 0x0002;
        /// <summary>高规格电导率传感器在≈0电导率环境下AD值</summary>
        public static ushort REG_ECCALIB_EC0 = 0xf110;
        /// <summary>电导率工程校准系数偏移量-高规格电导率传感器在20000us/cm环境下AD值(配套标准溶液)</summary>
        public static ushort REG_ECCALIB_EC20000 = 0xf111;
        /// <summary>温度工程校准系数个数</summary>
        public static ushort REG_ENGCALIB_TEMPNUM = 0x0001;
        /// <summary>高规格土壤水分传感器温度传感器25度,要考虑芯片转换后温度需要高1度左右的偏移量补偿</summary>
        public static ushort REG_ENGCALIB_TEMP = 0xf120;

        // DAC模式工作模式
        /// <summary>DAC模式工作模式相关参数个数</summary>
        public static ushort MBR_DACMODE_NUM = 0x0001;
        /// <summary>DAC模式</summary>
        public static ushort MBR_DACMODE = 0xf02f;

        // DAC校准输出量
        /// <summary>DAC校准输出量相关参数个数</summary>
        public static ushort MBR_DACCALIBIDX_NUM = 0x0008;
        /// <summary>电压低位电压0.2V对应的AD</summary>
        public static ushort MBR_DACCALIBIDX_VLOT = 0xf030;
        /// <summary>电压高位电压2.1V对应的AD</summary>
        public static ushort MBR_DACCALIBIDX_VHIT = 0xf031;
        /// <summary>电压低位电压0.2V对应的电压值</summary>
        public static ushort MBR_DACCALIBIDX_VLOM = 0xf032;
        /// <summary>
        /// Measured voltage paired with MBR_DACCALIBIDX_VHIT, just as VLOM pairs with VLOT. The
        /// eight DAC calibration registers run from 0xf030 to 0xf037, matching MBR_DACCALIBIDX_NUM.
        /// The voltage pairs take the first four and the current pairs the last four.
        /// </summary>
        public static ushort MBR_DACCALIBIDX_VHIM = 0xf033;
        /// <summary>电流低位电流4000uA对应的AD</summary>
        public static ushort MBR_DACCALIBIDX_ILOT = 0xf034;
        /// <summary>电流高位电流20000uA对应的AD</summary>
        public static ushort MBR_DACCALIBIDX_IHIT = 0xf035;
        /// <summary>电流低位电流4000uA对应的电流值</summary>
        public static ushort MBR_DACCALIBIDX_ILOM = 0xf036;
        /// <summary>电流高位电流20000uA对应的电流值</summary>
        public static ushort MBR_DACCALIBIDX_IHIM = 0xf037;

        /// <summary>
        /// Runs once per process, before the first access to any static member of the class. It
        /// fills each list by appending entries, so list order follows the order of the Add calls
        /// below. Each entry's value is set from a static number-type field at that moment.
        /// Reassigning one of the non-readonly fields later does not change entries already stored.
        /// </summary>
        static MS10DataModel()
        {
            #region 【串口波特率列表】
            // One local variable is reused for every entry, but it gets a fresh instance before
            // each one. The ArrayList stores the reference, so changing the fields of an instance
            // already added would change that earlier list entry.
            var item = new DataItem();

            // Text shown to the user for this option. The device itself only sees the value.
            item.name = "1200bps";
            // For the baud list, the position in the list equals the code. Index 0 is 1200bps with
            // code 0x0000.
            item.value = MS10DataModel.SERCOMM_BAUDRATE_1200;
            // ArrayList holds plain objects, so any reader must cast each element back to
            // DataItem.
            MS10DataModel.commBaudrate.Add(item);

            item = new DataItem();
            item.name = "2400bps";
            item.value = MS10DataModel.SERCOMM_BAUDRATE_2400;
            MS10DataModel.commBaudrate.Add(item);

            item = new DataItem();
            item.name = "4800bps";
            item.value = MS10DataModel.SERCOMM_BAUDRATE_4800;
            MS10DataModel.commBaudrate.Add(item);

            item = new DataItem();
            item.name = "9600bps";
            item.value = MS10DataModel.SERCOMM_BAUDRATE_9600;
            // Fourth baud entry, at index 3 with code 0x0003. This is how a 9600bps selection maps
            // to the value written to MBR_USART_BAUDRATE.
            MS10DataModel.commBaudrate.Add(item);

            item = new DataItem();
            item.name = "19200bps";
            item.value = MS10DataModel.SERCOMM_BAUDRATE_19200;
            MS10DataModel.commBaudrate.Add(item);

            item = new DataItem();
            item.name = "38400bps";
            item.value = MS10DataModel.SERCOMM_BAUDRATE_38400;
            MS10DataModel.commBaudrate.Add(item);

            item = new DataItem();
            item.name = "57600bps";
            item.value = MS10DataModel.SERCOMM_BAUDRATE_57600;
            MS10DataModel.commBaudrate.Add(item);

            item = new DataItem();
            item.name = "115200bps";
            item.value = MS10DataModel.SERCOMM_BAUDRATE_115200;
            // Last baud entry, at index 7 with code 0x0007. The list ends with eight entries,
            // matching the eight SERCOMM_BAUDRATE_* fields.
            MS10DataModel.commBaudrate.Add(item);
            #endregion

            #region 【串口协议列表】
            // Two protocol entries: Modbus-RTU gets code 0 and Modbus-ASCII gets code 1, so index
            // and code match.
            item = new DataItem();
            item.name = "Modbus-RTU";
            item.value = MS10DataModel.SERCOMM_PROTOCOL_MODRTU;
            MS10DataModel.commProtocol.Add(item);

            item = new DataItem();
            item.name = "Modbus-ASCII";
            item.value = MS10DataModel.SERCOMM_PROTOCOL_MODASC;
            MS10DataModel.commProtocol.Add(item);
            #endregion

            #region 【串口校验位列表】
            // Three parity entries in the order none, even, odd, carrying codes 0, 1 and 2.
            item = new DataItem();
            item.name = "无校验";
            item.value = MS10DataModel.SERCOMM_PARITY_NONE;
            MS10DataModel.commParity.Add(item);

            item = new DataItem();
            item.name = "偶校验";
            item.value = MS10DataModel.SERCOMM_PARITY_EVEN;
            MS10DataModel.commParity.Add(item);

            item = new DataItem();
            item.name = "奇校验";
            item.value = MS10DataModel.SERCOMM_PARITY_ODD;
            MS10DataModel.commParity.Add(item);
            #endregion

            #region 【串口数据位列表】
            // This list holds only the 8-bit entry. Its index is 0 but its code is
            // SERCOMM_DATABITS_8, which is 1. Code that maps a list position to a device value
            // must use item.value, not the index.
            item = new DataItem();
            item.name = "8位";
            item.value = MS10DataModel.SERCOMM_DATABITS_8;
            MS10DataModel.commDatabits.Add(item);
            #endregion

            #region 【串口停止位列表】
            // Stop bit entries carry codes 0 (1 bit) and 1 (2 bits), and each sits at the index
            // equal to its code.
            item = new DataItem();
            item.name = "1位";
            item.value = MS10DataModel.SERCOMM_STOPBITS_1;
            MS10DataModel.commStopbits.Add(item);

            item = new DataItem();
            item.name = "2位";
            item.value = MS10DataModel.SERCOMM_STOPBITS_2;
            MS10DataModel.commStopbits.Add(item);
            #endregion

            #region 【土壤类型列表】
            // Four soil entries with codes 0 to 3, in index order. SOILTYPE_UDF0 (code 4) is not
            // added. A device reporting 4 therefore matches no entry when looked up by value.
            item = new DataItem();
            item.name = "矿物质土(MINERAL)";
            item.value = MS10DataModel.SOILTYPE_MINERAL;
            MS10DataModel.soilType.Add(item);

            item = new DataItem();
            item.name = "沙土(SAND)";
            item.value = MS10DataModel.SOILTYPE_SAND;
            MS10DataModel.soilType.Add(item);

            item = new DataItem();
            item.name = "粘土(CLAY)";
            item.value = MS10DataModel.SOILTYPE_CLAY;
            MS10DataModel.soilType.Add(item);

            item = new DataItem();
            item.name = "有机质土(ORGANIC)";
            item.value = MS10DataModel.SOILTYPE_ORGANIC;
            MS10DataModel.soilType.Add(item);
            #endregion

            #region 【传感器类型列表】
            // Two sensor type entries: code 0 is soil moisture and code 1 is soil moisture plus
            // temperature.
            item = new DataItem();
            item.name = "土壤水分";
            item.value = MS10DataModel.CONST_SENSORTYPE_MS;
            MS10DataModel.sensorType.Add(item);

            item = new DataItem();
            item.name = "土壤水分+温度";
            item.value = MS10DataModel.CONST_SENSORTYPE_MS_T;
            MS10DataModel.sensorType.Add(item);
            #endregion

            #region 【输出类型列表】
            // Five output type entries, codes 0 to 4 in index order. Entries with RS485 in their
            // text are codes 1, 3 and 4.
            item = new DataItem();
            item.name = "电压";
            item.value = MS10DataModel.CONST_OUTPUTTYPE_U;
            MS10DataModel.outputType.Add(item);

            item = new DataItem();
            item.name = "电压+RS485";
            item.value = MS10DataModel.CONST_OUTPUTTYPE_U_RS485;
            MS10DataModel.outputType.Add(item);

            item = new DataItem();
            item.name = "电流";
            item.value = MS10DataModel.CONST_OUTPUTTYPE_I;
            MS10DataModel.outputType.Add(item);

            item = new DataItem();
            item.name = "电流+RS485";
            item.value = MS10DataModel.CONST_OUTPUTTYPE_I_RS485;
            MS10DataModel.outputType.Add(item);

            item = new DataItem();
            item.name = "RS485";
            item.value = MS10DataModel.CONST_OUTPUTTYPE_RS485;
            MS10DataModel.outputType.Add(item);
            #endregion

            #region 【土壤水分上限范围】
            // Moisture range entries use codes 0, 1 and 2, which stand for 30%, 50% and 100%. The
            // code is the written value, not the percentage. Selecting 50% yields 1.
            item = new DataItem();
            item.name = "30%";
            item.value = MS10DataModel.CONST_MOISUPPERRANGE_30;
            MS10DataModel.msUpperRange.Add(item);

            item = new DataItem();
            item.name = "50%";
            item.value = MS10DataModel.CONST_MOISUPPERRANGE_50;
            MS10DataModel.msUpperRange.Add(item);

            item = new DataItem();
            item.name = "100%";
            item.value = MS10DataModel.CONST_MOISUPPERRANGE_100;
            MS10DataModel.msUpperRange.Add(item);
            #endregion

            #region 【水分电导率范围】
            // Conductivity range entries use codes 0 to 2 for 5000, 10000 and 20000 us/cm. As with
            // moisture, the code is the value, not the limit.
            item = new DataItem();
            item.name = "5000us/cm";
            item.value = MS10DataModel.CONST_ECUPPERRANGE_5000;
            MS10DataModel.ecUpperRange.Add(item);

            item = new DataItem();
            item.name = "10000us/cm";
            item.value = MS10DataModel.CONST_ECUPPERRANGE_10000;
            MS10DataModel.ecUpperRange.Add(item);

            item = new DataItem();
            item.name = "20000us/cm";
            item.value = MS10DataModel.CONST_ECUPPERRANGE_20000;
            MS10DataModel.ecUpperRange.Add(item);
            #endregion

            #region 【水分电导率补偿列表】
            // Off is code 0 and on is code 1. The code sits at the same index as its position in
            // the list.
            item = new DataItem();
            item.name = "关闭水分电导率补偿";
            item.value = MS10DataModel.CONST_VWCECCOMPENSATE_OFF;
            MS10DataModel.ecVwcEcCompensate.Add(item);

            item = new DataItem();
            item.name = "打开水分电导率补偿";
            item.value = MS10DataModel.CONST_VWCECCOMPENSATE_ON;
            MS10DataModel.ecVwcEcCompensate.Add(item);
            #endregion

            #region 【温度传感器选择列表】
            // Code 0 selects external plus internal temperature, and code 1 selects internal only.
            item = new DataItem();
            item.name = "外部+内部温度";
            item.value = MS10DataModel.CONST_TEMPSENSORSEL_OUTTER;
            MS10DataModel.tempSensorSel.Add(item);

            item = new DataItem();
            item.name = "内部温度";
            item.value = MS10DataModel.CONST_TEMPSENSORSEL_INNER;
            MS10DataModel.tempSensorSel.Add(item);
            #endregion

            #region 【附加输出类型】
            // Both AQ lists get the same instance, and code 0 means temperature. The two lists
            // share entries rather than holding separate copies. Any change to an entry's name or
            // value through one list is seen through the other.
            item = new DataItem();
            item.name = "温度";
            item.value = MS10DataModel.CONST_AQPARAMTYPE_TEMP;
            // Appended to aqParam0 first, so both lists keep the same order and the same indexes
            // for the same codes.
            MS10DataModel.aqParam0.Add(item);
            MS10DataModel.aqParam1.Add(item);

            // Second shared entry, code 1 for moisture. CONST_AQPARAMTYPE_ECCALIBED (code 2) is
            // never added, so a device value of 2 matches no entry in either AQ list.
            item = new DataItem();
            item.name = "水分";
            item.value = MS10DataModel.CONST_AQPARAMTYPE_VWC;
            MS10DataModel.aqParam0.Add(item);
            MS10DataModel.aqParam1.Add(item);
            #endregion

        }

    }

}
