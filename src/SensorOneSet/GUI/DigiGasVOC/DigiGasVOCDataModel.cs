/*
 * Holds the register map, setting codes and selection lists used to configure a VOC sensor module
 * over Modbus. Constants give each setting's numeric code, and each register group's start address
 * with its count of registers. The static constructor runs once, before the first use of any
 * member. It fills the ArrayLists with DataItem entries, each pairing a display label with one of
 * those codes. Labels are chosen from Settings.Default.LANGUAGE_IDX at that moment, so the lists
 * keep the language that was in effect at first access for the rest of the process.
 */
using System.Collections;

using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties; //引用项目资源管理器的包名

namespace Com.DrasaRen.SensorOneSet.GUI.DigiGasVOC
{
    /// <summary>
    /// Every member is static and is read through the type name. Fields that are neither const nor
    /// readonly can be reassigned by any code, but the lists keep the values copied in when the
    /// constructor ran.
    /// </summary>
    public class DigiGasVOCDataModel
    {
        /// <summary>
        /// Each list is created by its field initializer and filled by the static constructor.
        /// Entries are added in a fixed order, so an entry's position in the list and its code are
        /// separate things. For baud rate they happen to match: index 3 is "9600bps" with code 3.
        /// </summary>
        public static ArrayList commBaudrate = new ArrayList();
        public static ArrayList commProtocol = new ArrayList();
        public static ArrayList commParity = new ArrayList();
        /// <summary>
        /// This list holds a single entry. Its index is 0 but its code is SERCOMM_DATABITS_8, which
        /// is 1, so a selection here must be mapped through the entry's value and not its position.
        /// </summary>
        public static ArrayList commDatabits = new ArrayList();
        public static ArrayList commStopbits = new ArrayList();
        public static ArrayList userConfigTempUnit = new ArrayList();
        public static ArrayList userConfigOperateMode = new ArrayList();
        public static ArrayList userConfigFloatByteOrder = new ArrayList();
        public static ArrayList factoryConfigSensorType = new ArrayList();

        //设备相关
        public readonly static ushort MODULEINFO_PRODUCT_SERIES = 0x030B;                   //产品序列
        /// <summary>
        /// Unlike the readonly statics around it, this is a const, so its value is compiled into
        /// any code that uses it instead of being read from this class at run time.
        /// </summary>
        public const ushort MODULEINFO_PRODUCT_NUMBER = 10; // 产品编号
        public readonly static ushort MODULEINFO_VERSION_HARDWARE = 0x0100;                 //硬件版本
        public readonly static ushort MODULEINFO_VERSION_SOFTWARE = 0x0100;                 //软件版本

        /*************************通讯协议部分***********************/
        public readonly static ushort SERCOMM_BAUDRATE_1200 = 0x0000;                       //波特率1200
        public readonly static ushort SERCOMM_BAUDRATE_2400 = 0x0001;                       //波特率2400
        public readonly static ushort SERCOMM_BAUDRATE_4800 = 0x0002;                       //波特率4800
        public readonly static ushort SERCOMM_BAUDRATE_9600 = 0x0003;                       //波特率9600
        public readonly static ushort SERCOMM_BAUDRATE_19200 = 0x0004;                      //波特率19200
        public readonly static ushort SERCOMM_BAUDRATE_38400 = 0x0005;                      //波特率38400

        /// <summary>
        /// Protocol codes start at 0 like the other SERCOMM groups, so within each group the codes
        /// are small consecutive indexes rather than the real rates or bit counts.
        /// </summary>
        public readonly static ushort SERCOMM_PROTOCOL_MODRTU = 0x0000;                     //RTU模式
        public readonly static ushort SERCOMM_PROTOCOL_MODASC = 0x0001;                     //ASC模式

        public readonly static ushort SERCOMM_PARITY_NONE = 0x0000;                         //无校验
        public readonly static ushort SERCOMM_PARITY_EVEN = 0x0001;                         //偶校验
        public readonly static ushort SERCOMM_PARITY_ODD = 0x0002;                          //奇校验

        public readonly static ushort SERCOMM_DATABITS_7 = 0x0000;                          //7位
        public readonly static ushort SERCOMM_DATABITS_8 = 0x0001;                          //8位

        public readonly static ushort SERCOMM_STOPBITS_1 = 0x0000;                          //1位
        public readonly static ushort SERCOMM_STOPBITS_2 = 0x0001;                          //2位

        /****************************传感器类型***********************/
        public static int CONST_SENSORTYPE_DIGIGAS_VOC = 0x0000;                            // VOC

        /*************************用户配置部分***********************/
        public static int CONST_TEMPUNIT_C = 0x00;                                          //摄氏度
        public static int CONST_TEMPUNIT_F = 0x01;                                          //华氏度

        /// <summary>
        /// Both offset ranges are symmetric around a default of zero, giving 2001 integer values
        /// from -1000 to 1000.
        /// </summary>
        public static int CONST_TEMPOFFSET_MIN = -1000;                                     //温度偏移最小值
        public static int CONST_TEMPOFFSET_DEFAULT = 0;                                     //温度偏移默认值
        public static int CONST_TEMPOFFSET_MAX = 1000;                                      //温度偏移最大值

        public static int CONST_HUMIOFFSET_MIN = -1000;                                     //湿度偏移最小值
        public static int CONST_HUMIOFFSET_DEFAULT = 0;                                     //湿度偏移默认值
        public static int CONST_HUMIOFFSET_MAX = 1000;                                      //湿度偏移最大值


        /// <summary>
        /// Codes 0, 1 and 2 line up with the positions of the three entries the constructor adds to
        /// userConfigOperateMode.
        /// </summary>
        public static int CONST_OPERATEMODE_STANDARD = 0x00;                                //标准工作模式     每秒1次
        public static int CONST_OPERATEMODE_LOWPOWER = 0x01;                                //低功耗工作模式   每分钟1次
        public static int CONST_OPERATEMODE_ULTRALOWPOWER = 0x02;                           //超低功耗工作模式 每5分钟1次

        /*************************Sensor状态部分*********************/
        public static int ENS16x_DEVICESTATUS_VALID_NORMALOPERATION = 0x00;                 //正常工作状态
        /// <summary>
        /// Warm-up, initial start-up and invalid output use the values 1, 2 and 4, one bit each,
        /// while normal operation is 0 and sensor error is 0xFF.
        /// </summary>
        public static int ENS16x_DEVICESTATUS_VALID_WARMUP = 0x01;                          //预热状态
        public static int ENS16x_DEVICESTATUS_VALID_INITIALSTARTUP = 0x02;                  //初始启动状态
        public static int ENS16x_DEVICESTATUS_VALID_INVALIDOUTPUT = 0x04;                   //无效输出状态
        public static int ENS16x_DEVICESTATUS_VALID_SENSORERROR = 0xFF;                     //有效错误

        /// <summary>
        /// Codes 0 to 3 match the entry positions in userConfigFloatByteOrder. Take A as the first
        /// byte of the big-endian form. Then code 2 swaps the bytes inside each 16-bit word, code 3
        /// swaps the two words, and code 1 reverses all four bytes.
        /// </summary>
        public static int CONST_FLOATBYTEORDER_IEEE754_BIGENDIAN = 0x00;                    //IEEE754-大端     [A,B,C,D]
        public static int CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIAN = 0x01;                 //IEEE754-小端     [D,C,B,A]
        public static int CONST_FLOATBYTEORDER_IEEE754_BIGENDIANWORDSWAP = 0x02;            //IEEE754-大端交换 [B,A,D,C]
        public static int CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP = 0x03;         //IEEE754-小端交换 [C,D,A,B]

        public static ushort DEBUGENABLE_PASSWORD1 = (ushort)0x079D;                        //密码1(十进制 1949)  SensorOneSet串口扫描配置工具进入高级调试界面的密码
        public static ushort DEBUGENABLE_PASSWORD2 = (ushort)0x07A1;                        //密码2(十进制 1953)  SensorOneSet串口扫描配置工具进入高级调试界面的密码

        /****************************        保持型寄存器        ***********************/

        /*************************Sensor测量寄存器********************/

        public static ushort REG_MEAS_NUM = 16;                                    //数量
        /// <summary>
        /// The calibrated measurement block covers the sixteen addresses from 0x0000 to 0x000F,
        /// which matches REG_MEAS_NUM. The first eight have named quantities, and 0x0008 to 0x000F
        /// are the EX slots.
        /// </summary>
        public static ushort REG_MEAS_VOCINDEX = 0x0000;                           //Ia - VOC量值  0 (int32)
        public static ushort REG_MEAS_NOXINDEX = 0x0001;                           //Ib - NOx量值  1 倍
        public static ushort REG_MEAS_VOCTICK = 0x0002;                            //D - VOC时标  2
        public static ushort REG_MEAS_NOXTICK = 0x0003;                            //E - NOx时标  3
        public static ushort REG_MEAS_TEMP = 0x0004;                               //Ta - 空气温度?  4 (float)
        public static ushort REG_MEAS_HUMI = 0x0005;                               //Ra - 空气湿度?  5
        public static ushort REG_MEAS_DEW = 0x0006;                                //Td - 露点  6
        public static ushort REG_MEAS_BARO = 0x0007;                               //Pa - 大气压  7
        public static ushort REG_MEAS_EX08 = 0x0008;                               // 8
        public static ushort REG_MEAS_EX09 = 0x0009;                               // 9
        public static ushort REG_MEAS_EX10 = 0x000A;                               // 10
        public static ushort REG_MEAS_EX11 = 0x000B;                               // 11
        public static ushort REG_MEAS_EX12 = 0x000C;                               // 12
        public static ushort REG_MEAS_EX13 = 0x000D;                               // 13
        public static ushort REG_MEAS_EX14 = 0x000E;                               // 14
        public static ushort REG_MEAS_EX15 = 0x000F;                               // 15

        public static ushort REG_MEAS_NUM_NOCALIB = 0x0010;                        //数量
        /// <summary>
        /// The uncalibrated block starts directly after the calibrated one. Each named register
        /// sits 0x10 above its counterpart, for example temperature at 0x0004 and 0x0014.
        /// </summary>
        public static ushort REG_MEAS_VOCINDEX_NOCALIB = 0x0010;                   //Ia - VOC量值  16 (float) - 未校准
        public static ushort REG_MEAS_NOXINDEX_NOCALIB = 0x0011;                   //Ib - NOx量值  17 (float)
        public static ushort REG_MEAS_VOCTICK_NOCALIB = 0x0012;                    //D - VOC时标  18 (uint16)
        public static ushort REG_MEAS_NOXTICK_NOCALIB = 0x0013;                    //E - NOx时标  19 (uint16)
        public static ushort REG_MEAS_TEMP_NOCALIB = 0x0014;                       //Ta - 空气温度?  20 (float)
        public static ushort REG_MEAS_HUMI_NOCALIB = 0x0015;                       //Ra - 空气湿度?  21 (float)
        public static ushort REG_MEAS_DEW_NOCALIB = 0x0016;                        //Td - 露点  22 (float)
        public static ushort REG_MEAS_BARO_NOCALIB = 0x0017;                       //Pa - 大气压  23 (float)
        public static ushort REG_MEAS_EX18_NOCALIB = 0x0018;                       // 24
        public static ushort REG_MEAS_EX19_NOCALIB = 0x0019;                       // 25
        public static ushort REG_MEAS_EX10_NOCALIB = 0x001A;
        public static ushort REG_MEAS_EX11_NOCALIB = 0x001B;
        public static ushort REG_MEAS_EX12_NOCALIB = 0x001C;
        public static ushort REG_MEAS_EX13_NOCALIB = 0x001D;
        public static ushort REG_MEAS_EX14_NOCALIB = 0x001E;
        public static ushort REG_MEAS_EX15_NOCALIB = 0x001F;

        /*************************用户配置部分*********************/
        public static ushort REG_USERCONFIG_NUM = 0x0005;                         //数量
        /// <summary>
        /// User configuration takes five consecutive addresses, 0x0020 to 0x0024, matching
        /// REG_USERCONFIG_NUM. By name they correspond to the temperature unit codes, the two
        /// offset ranges, the operate mode codes and the float byte order codes.
        /// </summary>
        public static ushort REG_USERCONFIG_TEMPUNIT = 0x0020;                     //温度单位
        public static ushort REG_USERCONFIG_TEMPOFFSET = 0x0021;                   //温度偏移
        public static ushort REG_USERCONFIG_HUMIOFFSET = 0x0022;                   //湿度偏移
        public static ushort REG_USERCONFIG_OPERATEMODE = 0x0023;                  //工作模式
        public static ushort REG_USERCONFIG_FLOATBYTEORDER = 0x0024;               //浮点数数据字节序




        /*************************Sensor状态部分**********************/
        public static ushort REG_DEVICESTATUS_NUM = 0x0001;                        //数量
        /// <summary>
        /// Device status is one register at 0x0030, outside the measurement and user configuration
        /// ranges. By name, the ENS16x status codes above are its values.
        /// </summary>
        public static ushort REG_DEVICESTATUS = 0x0030;                            //设备状态


        /****************************        标准输入设置寄存器        ***********************/
        /*************************模块串口配置区********************/
        public static ushort MBR_USART_NUM = 0x0008;                               //数量
        /// <summary>
        /// The serial port group is eight consecutive addresses from 0x0200 to 0x0207, matching
        /// MBR_USART_NUM. The baud rate, protocol, parity, data bits and stop bits registers line
        /// up by name with the SERCOMM code groups, which hold indexes such as 3 for 9600 bps.
        /// </summary>
        public static ushort MBR_USART_ADDRESS = 0x0200;                           //模块地址
        public static ushort MBR_USART_BAUDRATE = 0x0201;                          //波特率
        public static ushort MBR_USART_PROTOCOL = 0x0202;                          //传输方式
        public static ushort MBR_USART_PARITY = 0x0203;                            //串口校验
        public static ushort MBR_USART_DATABITS = 0x0204;                          //数据位
        public static ushort MBR_USART_STOPBITS = 0x0205;                          //停止位
        public static ushort MBR_USART_RESPONSEDELAY = 0x0206;                     //RS485响应延时/ms
        public static ushort MBR_USART_ACTIVEOUTPUTINTERVAL = 0x0207;              //主动上报时间间隔(以秒为单位,0为不上报)

        /*************************设备型号和出厂软硬件版本********************/
        public static ushort MBR_DEVICE_NAMEVERSION_NUM = 0x0004;                  //数量
        /// <summary>
        /// Four consecutive registers, 0x0210 to 0x0213, matching MBR_DEVICE_NAMEVERSION_NUM. They
        /// share the series, model and version naming of the MODULEINFO constants.
        /// </summary>
        public static ushort MBR_DEVICE_MODULENAME1 = 0x0210;                      //模块系列
        public static ushort MBR_DEVICE_MODULENAME2 = 0x0211;                      //模块型号
        public static ushort MBR_DEVICE_VERSION1 = 0x0212;                         //硬件版本
        public static ushort MBR_DEVICE_VERSION2 = 0x0213;                         //软件版本

        /*************************使用阶段时间戳和自定义用户标签********************/
        public static ushort MBR_USERTAG_NUM = 0x0004;                             //数量
        /// <summary>
        /// Four tag registers, 0x0220 to 0x0223, matching MBR_USERTAG_NUM of 4.
        /// </summary>
        public static ushort MBR_USERTAG_0 = 0x0220;                               //UserTag 0
        public static ushort MBR_USERTAG_1 = 0x0221;                               //UserTag 1
        public static ushort MBR_USERTAG_2 = 0x0222;                               //UserTag 2
        public static ushort MBR_USERTAG_3 = 0x0223;                               //UserTag 3

        /*************************用于设置调试密钥和查询设备出厂日期********************/
        public static ushort MBR_D_MODINFO_NUM = 0x0004;                           //数量
        /// <summary>
        /// The module-info group spans 0xF000 to 0xF003 and the password group starts at 0xF005.
        /// With counts of 4 and 2, neither group's range reaches into the other.
        /// </summary>
        public static ushort MBR_D_MODINFO_YYYY = 0xF000;                          //出厂年
        public static ushort MBR_D_MODINFO_MMDD = 0xF001;                          //出厂日月
        public static ushort MBR_D_MODINFO_HHMM = 0xF002;                          //出厂时分
        public static ushort MBR_D_MODINFO_PRODUCTID = 0xF003;                     //产品信息

        /*************************调试密钥寄存器********************/
        public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM = 0x0002;              //数量
        /// <summary>
        /// Two consecutive registers, 0xF005 and 0xF006, matching MBR_D_DEBUGENABLE_PASSWORD_NUM.
        /// </summary>
        public static ushort MBR_D_DEBUGENABLE_PASSWORD1 = 0xF005;                 //密钥1
        public static ushort MBR_D_DEBUGENABLE_PASSWORD2 = 0xF006;                 //密钥2

        /*************************出厂配置寄存器********************/
        public static ushort MBR_FACTORYCONFIG_NUM = 0x0001;                       //数量
        /// <summary>
        /// A single register, matching MBR_FACTORYCONFIG_NUM. The constructor gives
        /// factoryConfigSensorType exactly one entry to pick from.
        /// </summary>
        public static ushort MBR_FACTORYCONFIG_SENSORTYPE = 0xF010;                //传感器类型(SensorOneSet软件隐藏该选项)

        /// <summary>
        /// Runs once, triggered by the first access to any static member, after every static field
        /// initializer has run. That order means the lists already exist and the codes are set when
        /// this body copies them. If reading Settings throws here, that access and every later one
        /// fail with TypeInitializationException.
        /// </summary>
        static DigiGasVOCDataModel()
        {
            /*           波特率*/
            DataItem item = new DataItem();
            // Baud rate labels are the same in every language, so they are added before the
            // language setting is read. Each entry gets its own new DataItem before its name and
            // value are set.
            item.name = "1200bps"; item.value = SERCOMM_BAUDRATE_1200;
            commBaudrate.Add(item);

            item = new DataItem();
            item.name = "2400bps"; item.value = SERCOMM_BAUDRATE_2400;
            commBaudrate.Add(item);

            item = new DataItem();
            item.name = "4800bps"; item.value = SERCOMM_BAUDRATE_4800;
            commBaudrate.Add(item);

            item = new DataItem();
            item.name = "9600bps"; item.value = SERCOMM_BAUDRATE_9600;
            commBaudrate.Add(item);

            item = new DataItem();
            item.name = "19200bps"; item.value = SERCOMM_BAUDRATE_19200;
            commBaudrate.Add(item);

            item = new DataItem();
            item.name = "38400bps"; item.value = SERCOMM_BAUDRATE_38400;
            commBaudrate.Add(item);


            /*           传输方式*/
            item = new DataItem();
            // The protocol list has one entry, Modbus-RTU with code 0, in either language.
            item.name = "Modbus-RTU"; item.value = SERCOMM_PROTOCOL_MODRTU;
            commProtocol.Add(item);


            /*           校验方式*/
            int langID = Settings.Default.LANGUAGE_IDX;
            // A language index of 0 selects the Chinese labels. Every other value, negatives
            // included, selects the English ones. The same index is reused for each later group,
            // so all lists end up in one language.
            if (0 == langID)
            {
                item = new DataItem();
                item.name = "无校验"; item.value = SERCOMM_PARITY_NONE;
                commParity.Add(item);

                item = new DataItem();
                item.name = "偶校验"; item.value = SERCOMM_PARITY_EVEN;
                commParity.Add(item);

                item = new DataItem();
                item.name = "奇校验"; item.value = SERCOMM_PARITY_ODD;
                commParity.Add(item);
            }
            else
            {
                item = new DataItem();
                item.name = "NONE"; item.value = SERCOMM_PARITY_NONE;
                commParity.Add(item);

                item = new DataItem();
                item.name = "EVEN"; item.value = SERCOMM_PARITY_EVEN;
                commParity.Add(item);

                item = new DataItem();
                item.name = "ODD"; item.value = SERCOMM_PARITY_ODD;
                commParity.Add(item);
            }


            /*           数据位*/
            if (0 == langID)
            {
                // Both language branches add the same codes in the same order and differ only in
                // their labels.
                item = new DataItem();
                item.name = "8位"; item.value = SERCOMM_DATABITS_8;
                commDatabits.Add(item);


                /*           停止位*/
                item = new DataItem();
                // Stop bit entries are at positions 0 and 1 with codes 0 and 1, so position and
                // code match here, unlike the data bits list just above.
                item.name = "1位"; item.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(item);

                item = new DataItem();
                item.name = "2位"; item.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(item);
            }
            else
            {
                item = new DataItem();
                item.name = "8 Bit"; item.value = SERCOMM_DATABITS_8;
                commDatabits.Add(item);


                /*           停止位*/
                item = new DataItem();
                item.name = "1 Bit"; item.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(item);

                item = new DataItem();
                item.name = "2 Bit"; item.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(item);
            }

            /*           1.用户配置部分*/
            /*           温度单位*/
            if (0 == langID)
            {
                // The English branch uses only the unit symbols as labels. The codes are the same
                // as in the Chinese branch.
                item = new DataItem();
                item.name = "摄氏度(℃)"; item.value = CONST_TEMPUNIT_C;
                userConfigTempUnit.Add(item);

                item = new DataItem();
                item.name = "华氏度(℉)"; item.value = CONST_TEMPUNIT_F;
                userConfigTempUnit.Add(item);
            }
            else
            {
                item = new DataItem();
                item.name = "℃"; item.value = CONST_TEMPUNIT_C;
                userConfigTempUnit.Add(item);

                item = new DataItem();
                item.name = "℉"; item.value = CONST_TEMPUNIT_F;
                userConfigTempUnit.Add(item);
            }

            /*           工作模式*/
            if (0 == langID)
            {
                // Each label states the measuring rate of its mode: once per second for code 0,
                // once per minute for code 1, once per five minutes for code 2.
                item = new DataItem();
                item.name = "每秒测量一次"; item.value = CONST_OPERATEMODE_STANDARD;
                userConfigOperateMode.Add(item);

                item = new DataItem();
                item.name = "每分钟测量一次"; item.value = CONST_OPERATEMODE_LOWPOWER;
                userConfigOperateMode.Add(item);

                item = new DataItem();
                item.name = "每5分钟测量一次"; item.value = CONST_OPERATEMODE_ULTRALOWPOWER;
                userConfigOperateMode.Add(item);
            }
            else
            {
                item = new DataItem();
                item.name = "1 Sample/Second"; item.value = CONST_OPERATEMODE_STANDARD;
                userConfigOperateMode.Add(item);

                item = new DataItem();
                item.name = "1 Sample/Minute"; item.value = CONST_OPERATEMODE_LOWPOWER;
                userConfigOperateMode.Add(item);

                item = new DataItem();
                item.name = "1 Sample/5 Minutes"; item.value = CONST_OPERATEMODE_ULTRALOWPOWER;
                userConfigOperateMode.Add(item);
            }

            // This item is created before the branch and becomes the first byte order entry in
            // either language. That is why both branches set fields on it directly and call new
            // only for the entries after it.
            item = new DataItem();
            /*           浮点数数据字节序*/
            if (0 == langID)
            {
                item.name = "IEEE754-大端模式[A,B,C,D]"; item.value = CONST_FLOATBYTEORDER_IEEE754_BIGENDIAN;
                userConfigFloatByteOrder.Add(item);

                item = new DataItem();
                item.name = "IEEE754-小端模式[D,C,B,A]"; item.value = CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIAN;
                userConfigFloatByteOrder.Add(item);

                item = new DataItem();
                item.name = "IEEE754-大端字节交换[B,A,D,C]"; item.value = CONST_FLOATBYTEORDER_IEEE754_BIGENDIANWORDSWAP;
                userConfigFloatByteOrder.Add(item);

                item = new DataItem();
                item.name = "IEEE754-小端字节交换[C,D,A,B]"; item.value = CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP;
                userConfigFloatByteOrder.Add(item);
            }
            else
            {
                item.name = "IEEE754-BigEndian[A,B,C,D]"; item.value = CONST_FLOATBYTEORDER_IEEE754_BIGENDIAN;
                userConfigFloatByteOrder.Add(item);

                item = new DataItem();
                item.name = "IEEE754-LittleEndian[D,C,B,A]"; item.value = CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIAN;
                userConfigFloatByteOrder.Add(item);

                item = new DataItem();
                item.name = "IEEE754-BigEndianByteSwap[B,A,D,C]"; item.value = CONST_FLOATBYTEORDER_IEEE754_BIGENDIANWORDSWAP;
                userConfigFloatByteOrder.Add(item);

                item = new DataItem();
                item.name = "IEEE754-LittleEndianByteSwap[C,D,A,B]"; item.value = CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP;
                userConfigFloatByteOrder.Add(item);
            }

            /*           2.工厂配置部分*/
            /*           传感器类型*/
            item = new DataItem();
            // The value is copied from CONST_SENSORTYPE_DIGIGAS_VOC at this moment. Reassigning
            // that static field later does not change the entry, and the label is the same in both
            // languages.
            item.name = "VOC"; item.value = CONST_SENSORTYPE_DIGIGAS_VOC;
            factoryConfigSensorType.Add(item);
        }
    }
}
