using System.Collections;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.ALS20
{
    /// <summary>
    /// Holds the choice lists and register constants for the ALS20 sensor. Everything is static, so
    /// one copy serves the whole process and every form that reads it.
    /// </summary>
    public class ALS20DataModel
    {
        /// <summary>
        /// Every list holds DataItem entries. The name is the label shown to the user. The value is
        /// the code that goes to the sensor. A caller must read item.value from the selected entry
        /// and not assume that its position in the list equals the code.
        /// </summary>
        public static ArrayList commBaudrate;
        public static ArrayList commProtocol;
        public static ArrayList commParity;
        /// <summary>
        /// The data bits list has a single entry whose code is 1. Its position, 0, does not match
        /// its code, so mapping by selected index here would send 7-bit code 0.
        /// </summary>
        public static ArrayList commDatabits;
        public static ArrayList commStopbits;

        public static ArrayList sensorType;
        public static ArrayList outputType;
        /// <summary>
        /// The range entries are added in code order 0 to 7, not in numeric order. That is why
        /// 50000 and 60000 Lux come after 200000 Lux. Reordering them by size would break any
        /// caller that treats position as the code.
        /// </summary>
        public static ArrayList msUpperRange;

        /// <summary>
        /// The gain entries map code 0 to 0.1 Lux, code 1 to 1 Lux and code 2 to 10 Lux. Their
        /// positions match their codes.
        /// </summary>
        public static ArrayList luxAmp;

        /// <summary>
        /// C# runs the static field initializers before this body. So the SERCOMM_ and CONST_
        /// values read below are already set, even though they are declared further down the class.
        /// Those members must stay static field initializers; moving them into code after this body
        /// would make the lists read zeros.
        /// </summary>
        static ALS20DataModel()
        {
            commBaudrate = new ArrayList();
            commProtocol = new ArrayList();
            commParity = new ArrayList();
            commDatabits = new ArrayList();
            commStopbits = new ArrayList();
            sensorType = new ArrayList();
            outputType = new ArrayList();
            msUpperRange = new ArrayList();
            luxAmp = new ArrayList();

            // Each entry gets its own new DataItem before its fields are set. The same variable is
            // then reassigned for the next entry.
            DataItem item = new DataItem();
            item.name = "1200bps";
            item.value = SERCOMM_BAUDRATE_1200;
            commBaudrate.Add(item);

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


            // Only Modbus-RTU, code 0, is offered, although the protocol constants go up to 4.
            item = new DataItem();
            item.name = "Modbus-RTU";
            item.value = SERCOMM_PROTOCOL_MODRTU;
            commProtocol.Add(item);

            // A language index of 0 selects Chinese labels, and any other value selects English.
            // In both branches the entries have the same order and the same codes. So a value
            // saved under one language reads back correctly under the other.
            int languageIdx = Settings.Default.LANGUAGE_IDX;

            // Parity codes are 0 for none, 1 for even and 2 for odd, in list order. This matches
            // the 0/1/2 meaning given for the parity register.
            if (languageIdx == 0)
            {
                item = new DataItem();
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
            }
            else
            {
                item = new DataItem();
                item.name = "NONE";
                item.value = SERCOMM_PARITY_NONE;
                commParity.Add(item);

                item = new DataItem();
                item.name = "EVEN";
                item.value = SERCOMM_PARITY_EVEN;
                commParity.Add(item);

                item = new DataItem();
                item.name = "ODD";
                item.value = SERCOMM_PARITY_ODD;
                commParity.Add(item);
            }

            // One language test fills both the data bits list and the stop bits list.
            if (languageIdx == 0)
            {
                item = new DataItem();
                item.name = "8位";
                item.value = SERCOMM_DATABITS_8;
                commDatabits.Add(item);

                // Stop bits entries are built from SERCOMM_STOPBITS_ codes, not data bits codes,
                // even though they sit in the same branch as the data bits entry.
                item = new DataItem();
                item.name = "1位";
                item.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(item);

                item = new DataItem();
                item.name = "2位";
                item.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(item);
            }
            else
            {
                item = new DataItem();
                item.name = "8 Bit";
                item.value = SERCOMM_DATABITS_8;
                commDatabits.Add(item);

                item = new DataItem();
                item.name = "1 Bit";
                item.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(item);

                item = new DataItem();
                item.name = "2 Bit";
                item.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(item);
            }

            // A single sensor type, code 0, is offered. Its label is the same in every language.
            item = new DataItem();
            item.name = "BH(0-10KLux)";
            item.value = CONST_SENSORTYPE_BH1750FVI;
            sensorType.Add(item);

            // Output type labels are the same for both language settings. Codes 0 to 4 are added
            // in order, so positions match codes: voltage, voltage plus RS485, current, current
            // plus RS485, then RS485 alone.
            item = new DataItem();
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

            // Range labels are plain numbers with the unit, so they need no language branch.
            item = new DataItem();
            item.name = "2000 Lux";
            item.value = CONST_SENSORRANGE_2000;
            msUpperRange.Add(item);

            item = new DataItem();
            item.name = "5000 Lux";
            item.value = CONST_SENSORRANGE_5000;
            msUpperRange.Add(item);

            item = new DataItem();
            item.name = "10000 Lux";
            item.value = CONST_SENSORRANGE_10000;
            msUpperRange.Add(item);

            item = new DataItem();
            item.name = "20000 Lux";
            item.value = CONST_SENSORRANGE_20000;
            msUpperRange.Add(item);

            item = new DataItem();
            item.name = "100000 Lux";
            item.value = CONST_SENSORRANGE_100000;
            msUpperRange.Add(item);

            item = new DataItem();
            item.name = "200000 Lux";
            item.value = CONST_SENSORRANGE_200000;
            msUpperRange.Add(item);

            item = new DataItem();
            item.name = "50000 Lux";
            item.value = CONST_SENSORRANGE_50000;
            msUpperRange.Add(item);

            item = new DataItem();
            item.name = "60000 Lux";
            item.value = CONST_SENSORRANGE_60000;
            msUpperRange.Add(item);

            // Both branches set the same label. The language test has no effect on gain entries;
            // only the value differs between entries.
            item = new DataItem();
            if (languageIdx == 0)
                item.name = "0.1 Lux";
            else
                item.name = "0.1 Lux";
            item.value = CONST_LUXAMP_0;
            luxAmp.Add(item);

            item = new DataItem();
            if (languageIdx == 0)
                item.name = "1 Lux";
            else
                item.name = "1 Lux";
            item.value = CONST_LUXAMP_1;
            luxAmp.Add(item);

            item = new DataItem();
            if (languageIdx == 0)
                item.name = "10 Lux";
            else
                item.name = "10 Lux";
            item.value = CONST_LUXAMP_2;
            luxAmp.Add(item);


        }

        /// <summary>
        /// 传感器类型
        /// </summary>
        public readonly static ushort MODULEINFO_PRODUCT_SERIES = 0x0301;	//传感器系列号

        /// <summary>
        /// 传感器型号
        /// </summary>
        public const ushort MODULEINFO_PRODUCT_NUMBER = 0x0014;	//传感器型号

        /// <summary>
        /// 硬件版本
        /// </summary>
        public readonly static ushort MODULEINFO_VERSION_HARDWARE = 0x0001;	//硬件版本

        /// <summary>
        /// 软件版本
        /// </summary>
        public readonly static ushort MODULEINFO_VERSION_SOFTWARE = 0x0000;	//软件版本

        /// <summary>
        /// 波特率 1200bps
        /// </summary>
        public readonly static ushort SERCOMM_BAUDRATE_1200 = 0;	//波特率 1200bps

        /// <summary>
        /// 波特率 2400bps
        /// </summary>
        public readonly static ushort SERCOMM_BAUDRATE_2400 = 1;	//波特率 2400bps

        /// <summary>
        /// 波特率 4800bps
        /// </summary>
        public readonly static ushort SERCOMM_BAUDRATE_4800 = 2;	//波特率 4800bps

        /// <summary>
        /// 波特率 9600bps
        /// </summary>
        public readonly static ushort SERCOMM_BAUDRATE_9600 = 3;	//波特率 9600bps

        /// <summary>
        /// 波特率 19200bps
        /// </summary>
        public readonly static ushort SERCOMM_BAUDRATE_19200 = 4;	//波特率 19200bps

        /// <summary>
        /// 波特率 38400bps
        /// </summary>
        public readonly static ushort SERCOMM_BAUDRATE_38400 = 5;	//波特率 38400bps

        /// <summary>
        /// 波特率 57600bps
        /// </summary>
        public readonly static ushort SERCOMM_BAUDRATE_57600 = 6;	//波特率 57600bps

        /// <summary>
        /// 波特率 115200bps
        /// </summary>
        public readonly static ushort SERCOMM_BAUDRATE_115200 = 7;	//波特率 115200

        /// <summary>
        /// 通信协议 Modbus-RTU
        /// </summary>
        public readonly static ushort SERCOMM_PROTOCOL_MODRTU = 0;	//通信协议 Modbus-RTU

        /// <summary>
        /// 通信协议 Modbus-NASII
        /// </summary>
        public readonly static ushort SERCOMM_PROTOCOL_MODASC = 1;	//通信协议 Modbus-NASII

        /// <summary>
        /// 通信协议 ADAM
        /// </summary>
        public readonly static ushort SERCOMM_PROTOCOL_ADAM = 2;	//通信协议 ADAM

        /// <summary>
        /// 通信协议 ADAM-CheckSum
        /// </summary>
        public readonly static ushort SERCOMM_PROTOCOL_ADAMCHECKSUM = 3;	//通信协议 ADAM-CheckSum

        /// <summary>
        /// 通信协议 自定义
        /// </summary>
        public readonly static ushort SERCOMM_PROTOCOL_UDF_ZENRANO = 4;	//通信协议 自定义

        /// <summary>
        /// 校验 NONE
        /// </summary>
        public readonly static ushort SERCOMM_PARITY_NONE = 0;	//校验 NONE

        /// <summary>
        /// 校验 EVEN
        /// </summary>
        public readonly static ushort SERCOMM_PARITY_EVEN = 1;	//校验 EVEN

        /// <summary>
        /// 校验 ODD
        /// </summary>
        public readonly static ushort SERCOMM_PARITY_ODD = 2;	//校验 ODD

        /// <summary>
        /// 数据位 7bit
        /// </summary>
        public readonly static ushort SERCOMM_DATABITS_7 = 0; //数据位 7bit

        /// <summary>
        /// 数据位 8bit
        /// </summary>
        public readonly static ushort SERCOMM_DATABITS_8 = 1; //数据位 8bit

        /// <summary>
        /// 停止位 1bit
        /// </summary>
        public readonly static ushort SERCOMM_STOPBITS_1 = 0; //停止位 1bit

        /// <summary>
        /// 停止位 2bit
        /// </summary>
        public readonly static ushort SERCOMM_STOPBITS_2 = 1; //停止位 2bit

        /// <summary>
        /// 增益0
        /// </summary>
        public static int CONST_LUXAMP_0 = 0;

        /// <summary>
        /// 增益1
        /// </summary>
        public static int CONST_LUXAMP_1 = 1;

        /// <summary>
        /// 增益2
        /// </summary>
        public static int CONST_LUXAMP_2 = 2;

        /// <summary>
        /// 传感器类型：BH1750FVI
        /// </summary>
        public static int CONST_SENSORTYPE_BH1750FVI = 0;

        /// <summary>
        /// 传感器类型：MAX44009
        /// </summary>
        public static int CONST_SENSORTYPE_MAX44009 = 1;

        /// <summary>
        /// 输出类型：电压输出
        /// </summary>
        public static int CONST_OUTPUTTYPE_U = 0;

        /// <summary>
        /// 输出类型：电压输出 + RS485
        /// </summary>
        public static int CONST_OUTPUTTYPE_U_RS485 = 1;

        /// <summary>
        /// 输出类型：电流输出
        /// </summary>
        public static int CONST_OUTPUTTYPE_I = 2;


        /// <summary>
        /// 输出类型：电流输出 + RS485
        /// </summary>
        public static int CONST_OUTPUTTYPE_I_RS485 = 3;

        /// <summary>
        /// 输出类型：RS485输出
        /// </summary>
        public static int CONST_OUTPUTTYPE_RS485 = 4;

        /// <summary>
        /// 测量上限：30%
        /// </summary>
        public static int CONST_MOISUPPERRANGE_30 = 0;

        /// <summary>
        /// 测量上限：50%
        /// </summary>
        public static int CONST_MOISUPPERRANGE_50 = 1;

        /// <summary>
        /// 测量上限：100%
        /// </summary>
        public static int CONST_MOISUPPERRANGE_100 = 2;

        /// <summary>
        /// 测量量程: 2000Lx
        /// </summary>
        public static int CONST_SENSORRANGE_2000 = 0;

        /// <summary>
        /// 测量量程: 5000Lx
        /// </summary>
        public static int CONST_SENSORRANGE_5000 = 1;

        /// <summary>
        /// 测量量程: 10000Lx
        /// </summary>
        public static int CONST_SENSORRANGE_10000 = 2;

        /// <summary>
        /// 测量量程: 20000Lx
        /// </summary>
        public static int CONST_SENSORRANGE_20000 = 3;

        /// <summary>
        /// 测量量程: 100000Lx
        /// </summary>
        public static int CONST_SENSORRANGE_100000 = 4;

        /// <summary>
        /// 测量量程: 200000Lx
        /// </summary>
        public static int CONST_SENSORRANGE_200000 = 5;


        /// <summary>
        /// 测量量程: 50000Lx
        /// </summary>
        public static int CONST_SENSORRANGE_50000 = 6;

        /// <summary>
        /// 测量量程: 60000Lx
        /// </summary>
        public static int CONST_SENSORRANGE_60000 = 7;



        /// <summary>
        /// 设置使能密码1
        /// </summary>
        public static ushort DEBUGENABLE_PASSWORD1 = 0x079D;

        /// <summary>
        /// 设置使能密码2
        /// </summary>
        public static ushort DEBUGENABLE_PASSWORD2 = 0x07A1;

        /// <summary>
        /// 工厂标定-空气中低点
        /// </summary>
        public static ushort FACTORY_AD_AIR_LOW = 0x08FC;

        /// <summary>
        /// 工厂标定-空气中高点
        /// </summary>
        public static ushort FACTORY_AD_AIR_HIGH = 0x09C4;

        /// <summary>
        /// 工厂标定-水中低点
        /// </summary>
        public static ushort FACTORY_AD_WATER_LOW = 0x0514;

        /// <summary>
        /// 工厂标定-水中高点
        /// </summary>
        public static ushort FACTORY_AD_WATER_HIGH = 0x05DC;

        /// <summary>
        /// 正常模式
        /// </summary>
        public static ushort CONST_DACMODE_NORMAL = 0x0000;

        /// <summary>
        /// 恒最小值模式
        /// </summary>
        public static ushort CONST_DACMODE_MIN = 0x0001;

        /// <summary>
        /// 恒最大值模式
        /// </summary>
        public static ushort CONST_DACMODE_MAX = 0x0002;



        /*------------------------------------------------------------------
        *传感器：测量值数据组
        *操作命令：0x04读，0x06写
        *----------------------------------------------------------------*/
        /// <summary>
        /// 传感器：测量值数据组 长度
        /// </summary>
        public static ushort REG_MEAS_NUM = 4;//传感器：测量值数据组 长度

        /// <summary>
        /// 传感器：测量值1
        /// 光照值高位
        /// </summary>
        public static ushort REG_MEAS_LUXHI = 0;//传感器：测量值1  光照值高位

        /// <summary>
        /// 传感器：测量值2
        /// 光照值低位
        /// </summary>
        public static ushort REG_MEAS_LUXLO = 1;//传感器：测量值2  光照值低位

        /// <summary>
        /// 传感器：测量值3
        /// 传感器状态
        /// </summary>
        public static ushort REG_MEAS_LUXSTATUS = 2;//传感器：测量值3 传感器状态

        /// <summary>
        /// 传感器：测量值4
        /// 光照值放大倍数
        /// </summary>
        public static ushort REG_MEAS_LUXAMP = 3;//传感器：测量值4 光照值放大倍数



        /*------------------------------------------------------------------
        *传感器：标线保持器数据组
        *操作命令：0x03读，0x10写
        *----------------------------------------------------------------*/
        /// <summary>
        /// 传感器：自检状态值,土壤种类 地址
        /// </summary>
        public static ushort MBR_SOILTYPE = 0x0020;//传感器：自检状态值,土壤种类 地址

        /// <summary>
        /// 传感器：通信参数  长度
        /// </summary>
        public static ushort MBR_USART_NUM = 8;//传感器：通信参数  长度

        /// <summary>
        /// 传感器：本机地址 (1) 地址
        /// </summary>
        public static ushort MBR_USART_ADDRESS = 0x0200;//传感器：本机地址 (1) 地址

        /// <summary>
        /// 传感器：波特率 (0) 地址
        /// </summary>
        public static ushort MBR_USART_BAUDRATE = 0x0201;//传感器：波特率 (0) 地址

        /// <summary>
        /// 传感器：通信协议 (1) 地址 0-Modbus, 1-apc
        /// </summary>
        public static ushort MBR_USART_PROTOCOL = 0x0202;//传感器：通信协议 (1) 地址

        /// <summary>
        /// 传感器：校验 地址 0-无，1-偶，2- 奇
        /// </summary>
        public static ushort MBR_USART_PARITY = 0x0203;//传感器：校验 地址

        /// <summary>
        /// 传感器：数据位 地址 1-8位，0-7位
        /// </summary>
        public static ushort MBR_USART_DATABITS = 0x0204;//传感器：数据位 地址

        /// <summary>
        /// 传感器：停止位 地址 1-1位，0-2位
        /// </summary>
        public static ushort MBR_USART_STOPBITS = 0x0205;//传感器：停止位 地址

        /// <summary>
        /// 传感器：通信协议--Modbus 应答延时 地址
        /// </summary>
        public static ushort MBR_USART_RESPONSEDELAY = 0x0206;//传感器：通信协议--Modbus 应答延时 地址

        /// <summary>
        /// 传感器：有效计算的主动回应间隔秒数 地址
        /// </summary>
        public static ushort MBR_USART_ACTIVEOUTPUTINTERVAL = 0x0207;//传感器：有效计算的主动回应间隔秒数 地址

        /// <summary>
        /// 传感器：模块名称+版本 字符串长度
        /// </summary>
        public static ushort MBR_DEVICE_NAMEVERSION_NUM = 4;//传感器：模块名称+版本 字符串长度

        /// <summary>
        /// 传感器：厂家提供的模块字符串 0x0210
        /// </summary>
        public static ushort MBR_DEVICE_MODULENAME1 = 0x0210;//传感器：厂家提供的模块字符串 0x0210

        /// <summary>
        /// 传感器：厂家提供的模块字符串 0x0211
        /// </summary>
        public static ushort MBR_DEVICE_MODULENAME2 = 0x0211;//传感器：厂家提供的模块字符串 0x0211

        /// <summary>
        /// 传感器：厂家提供的软件版本1 0x0212
        /// </summary>
        public static ushort MBR_DEVICE_VERSION1 = 0x0212;//传感器：厂家提供的软件版本1 0x0212

        /// <summary>
        /// 传感器：厂家提供的软件版本2 0x0213
        /// </summary>
        public static ushort MBR_DEVICE_VERSION2 = 0x0213;//传感器：厂家提供的软件版本2 0x0213



        /*---------------------------------------------------------------------
        *传感器：特殊设置数据组
        *操作命令：0x03读，0x10写
        *-------------------------------------------------------------------*/
        /// <summary>
        /// 保留模块  长度
        /// </summary>
        public static ushort MBR_ADDTCFG_NUM = 1;//保留模块  长度

        /// <summary>
        /// 传感器：本机地址 (1) 地址
        /// </summary>
        public static ushort MBR_USART_SWITCHADDRESS = 0xEF00;//传感器：本机地址 (1) 地址



        /*---------------------------------------------------------------------
        *传感器：内部动作数据组
        *操作命令：0x03读，0x06写
        *-------------------------------------------------------------------*/
        /// <summary>
        /// 传感器：内部动作  长度
        /// </summary>
        public static ushort MBR_D_MODINFO_NUM = 4;//传感器：内部动作  长度

        /// <summary>
        /// 年份 0xF000
        /// </summary>
        public static ushort MBR_D_MODINFO_YYYY = 0xF000;//年份 0xF000

        /// <summary>
        /// 月日 0xF001
        /// </summary>
        public static ushort MBR_D_MODINFO_MMDD = 0xF001;//月日 0xF001

        /// <summary>
        /// 时分 0xF002
        /// </summary>
        public static ushort MBR_D_MODINFO_HHMM = 0xF002;//时分 0xF002

        /// <summary>
        /// ProductID 0xF003
        /// </summary>
        public static ushort MBR_D_MODINFO_PRODUCTID = 0xF003;//ProductID 0xF003

        /// <summary>
        /// 测量模式选择 0xF010
        /// </summary>
        public static ushort MBR_D_MEASUREMODE = 0xF010;//测量模式选择 0xF010

        /// <summary>
        /// 重启系统 0xF011
        /// </summary>
        public static ushort MBR_D_RESTART = 0xF011;//重启系统 0xF011

        /// <summary>
        /// 系统偏置清零 0xF012
        /// </summary>
        public static ushort MBR_D_SYSTEMOFFSET = 0xF012;//系统偏置清零 0xF012

        /// <summary>
        /// 设置使能密码 组 长度
        /// </summary>
        public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM = 2;//设置使能密码 组 长度

        /// <summary>
        /// 设置使能密码1 0xF005
        /// </summary>
        public static ushort MBR_D_DEBUGENABLE_PASSWORD1 = 0xF005;//设置使能密码1 0xF005

        /// <summary>
        /// 设置使能密码2  0xF006
        /// </summary>
        public static ushort MBR_D_DEBUGENABLE_PASSWORD2 = 0xF006;//设置使能密码2  0xF006



        /*------------------------------------------------------------------------
        *传感器：基本测量定义数据组
        *操作命令：0x03读，0x10写
        *--------------------------------------------------------------------*/
        /// <summary>
        /// 传感器：基本测量定义数据组 长度
        /// </summary>
        public static ushort MBR_SENSORDEF_NUM = 3;//传感器：基本测量定义数据组 长度


        /// <summary>
        /// 传感器：传感器类型 0xF010
        /// </summary>
        public static ushort MBR_SENSORDEF_SENSORTYPE = 0xF010;//传感器：传感器类型 0xF010

        /// <summary>
        /// 传感器：输出类型 0xF011
        /// </summary>
        public static ushort MBR_SENSORDEF_OUTPUTTYPE = 0xF011;//传感器：输出类型 0xF011

        /// <summary>
        /// 传感器：测量上限 0xF012
        /// </summary>
        public static ushort MBR_SENSORDEF_MSUPPERRANGE = 0xF012;//传感器：测量量程 0xF012



        /*------------------------------------------------------------------
        *传感器：工厂校准数据组
        *操作命令：0x03读，0x10写
        *--------------------------------------------------------------------*/
        /// <summary>
        /// 传感器：工厂校准数据 长度
        /// </summary>
        public static ushort MBR_FACTORYMEAS_NUM = 2;//传感器：工厂校准数据 长度

        /// <summary>
        /// 传感器：测量传感器空气中的原始AD值 上电读取值为1 0xF020
        /// </summary>
        public static ushort MBR_FACTORYMEAS_MSFACTORYRAWADHI = 0xF020;//传感器：测量传感器空气中的原始AD值 上电读取值为1 0xF020

        /// <summary>
        /// 传感器：测量传感器水中的原始AD值 上电读取值为2 0xF021
        /// </summary>
        public static ushort MBR_FACTORYMEAS_MSFACTORYRAWADLO = 0xF021;//传感器：测量传感器水中的原始AD值 上电读取值为2 0xF021



        /*------------------------------------------------------------------
        *传感器：校准数据
        *操作命令：0x03读，0x10写
        *--------------------------------------------------------------------*/
        /// <summary>
        /// 传感器：校准数据 长度
        /// </summary>
        public static ushort REG_ENGCALIB_NUM = 4;//传感器：校准数据 长度

        /// <summary>
        /// 传感器：校准空气中的ad值Lo 0xF100
        /// </summary>
        public static ushort REG_ENGCALIB_SRADCLO = 0xF100;//传感器：校准空气中的ad值Lo 0xF100

        /// <summary>
        /// 传感器：校准空气中的ad值Hi 0xF101
        /// </summary>
        public static ushort REG_ENGCALIB_SRADCHI = 0xF101;//传感器：校准空气中的ad值Hi 0xF101

        /// <summary>
        /// 传感器：校准水中的ad值Lo 0xF102
        /// </summary>
        public static ushort REG_ENGCALIB_SRLO = 0xF102;//传感器：校准水中的ad值Lo 0xF102

        /// <summary>
        /// 传感器：校准水中的ad值Hi 0xF103
        /// </summary>
        public static ushort REG_ENGCALIB_SRHI = 0xF103;//传感器：校准水中的ad值Hi 0xF103



        /*------------------------------------------------------------------
        *传感器：输出模式
        *操作命令：0x03读，0x06写
        *--------------------------------------------------------------------*/
        /// <summary>
        /// 传感器：输出模式  长度
        /// </summary>
        public static ushort MBR_DACMODE_NUM = 1; //传感器：输出模式  长度

        /// <summary>
        /// 传感器：输出模式 地址
        /// </summary>
        public static ushort MBR_DACMODE = 0xF02F;


        /*------------------------------------------------------------------
        *传感器：DAC校准数据
        *操作命令：0x03读，0x10写
        *----------------------------------------------------------------*/
        /// <summary>
        /// 传感器：DAC校准数据 长度
        /// </summary>
        public static ushort MBR_DACCALIBIDX_NUM = 4;//传感器：DAC校准数据 长度

        /// <summary>
        /// 电压输出--0dac值
        /// </summary>
        public static ushort MBR_DACCALIBIDX_VLOT = 0xF030;//电压输出--0dac值

        /// <summary>
        /// 电压输出--10V dac值
        /// </summary>
        public static ushort MBR_DACCALIBIDX_VHIT = 0xF031;//电压输出--10V dac值

        /// <summary>
        /// 电流输出--4mA dac值
        /// </summary>
        public static ushort MBR_DACCALIBIDX_ILOT = 0xF032;//电流输出--4mA dac值

        /// <summary>
        /// 电流输出--20mA dac值
        /// </summary>
        public static ushort MBR_DACCALIBIDX_IHIT = 0xF033;//电流输出--20mA dac值



    }
}
