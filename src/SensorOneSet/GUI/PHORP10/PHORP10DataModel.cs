/*
 * Builds the fixed option lists and register map that the settings screens for a pH/ORP sensor
 * module use to talk to the device over Modbus. Every member is static: the field initializers set
 * the codes and register addresses, and the static constructor then fills the option lists once,
 * before the type is first used. Each list entry pairs a display name with a device code, so a
 * picker can show the name and write the code. The constructor reads the language setting once to
 * choose Chinese or English names for some lists; the other lists always use the same names.
 */
using System.Collections;
using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.GUI.PHORP10
{
    public class PHORP10DataModel
    {
        /////////////////////////////////////////////////////////////////////////////
        #region JBM1003 PUBLIC DATASTRUCT DECLARATION
        public static ArrayList commBaudrate = new ArrayList();
        /// <summary>
        /// These five lists and the five below start empty and are filled only by the static
        /// constructor. They are public and mutable, so any later Add or Clear changes what every
        /// screen sees for the rest of the process.
        /// </summary>
        public static ArrayList commProtocol = new ArrayList();
        public static ArrayList commParity = new ArrayList();
        public static ArrayList commDatabits = new ArrayList();
        public static ArrayList commStopbits = new ArrayList();
        #endregion
        /////////////////////////////////////////////////////////////////////////////

        /////////////////////////////////////////////////////////////////////////////
        #region PH&ORP DATASTRUCT DECLARATION
        public static ArrayList tempCompensateEnable = new ArrayList();
        /// <summary>
        /// The pH/ORP option lists take their codes from the int CONST_ fields, while the serial
        /// lists above use the ushort SERCOMM_ fields. Both kinds are assigned to the same value
        /// member of DataItem.
        /// </summary>
        public static ArrayList analogOutputSel = new ArrayList();
        public static ArrayList userConfigFloatByteOrder = new ArrayList();
        public static ArrayList sensorType = new ArrayList();
        public static ArrayList outputType = new ArrayList();
        public static ArrayList msUpperRange = new ArrayList();
        #endregion
        /////////////////////////////////////////////////////////////////////////////


        /////////////////////////////////////////////////////////////////////////////
        #region JHM1003 PUBLIC CONSTANT DECLARATION
        public static readonly ushort MODULEINFO_PRODUCT_SERIES = 0x0351;
        /// <summary>
        /// This is the only const among the module-info values. Its value is copied into any
        /// compiled code that reads it, whereas the static readonly fields are read at run time.
        /// </summary>
        public const ushort MODULEINFO_PRODUCT_NUMBER = 10;
        public static readonly ushort MODULEINFO_VERSION_HARDWARE = 0x0001;
        public static readonly ushort MODULEINFO_VERSION_SOFTWARE = 0x0000;

        /// <summary>
        /// The baud-rate codes are ordinals, not rates. For example, code 3 selects 9600 bps, which
        /// matches the default of 3 noted on MBR_USART_BAUDRATE.
        /// </summary>
        public static readonly ushort SERCOMM_BAUDRATE_1200 = 0x0000;
        public static readonly ushort SERCOMM_BAUDRATE_2400 = 0x0001;
        public static readonly ushort SERCOMM_BAUDRATE_4800 = 0x0002;
        public static readonly ushort SERCOMM_BAUDRATE_9600 = 0x0003;
        public static readonly ushort SERCOMM_BAUDRATE_19200 = 0x0004;
        public static readonly ushort SERCOMM_BAUDRATE_38400 = 0x0005;
        public static readonly ushort SERCOMM_BAUDRATE_57600 = 0x0006;
        public static readonly ushort SERCOMM_BAUDRATE_115200 = 0x0007;

        /// <summary>
        /// Protocol codes run from 0 to 4. Modbus-RTU is 0, which matches the protocol register's
        /// default of 0.
        /// </summary>
        public static readonly ushort SERCOMM_PROTOCOL_MODRTU = 0x0000;
        public static readonly ushort SERCOMM_PROTOCOL_MODASC = 0x0001;
        public static readonly ushort SERCOMM_PROTOCOL_ADAM = 0x0002;
        public static readonly ushort SERCOMM_PROTOCOL_ADAMCHECKSUM = 0x0003;
        public static readonly ushort SERCOMM_PROTOCOL_UDF_ZENRANO = 0x0004;

        /// <summary>
        /// Parity codes run 0, 1, 2 for none, even and odd. The parity lists add their entries in
        /// the same order, so an entry's list index equals its code.
        /// </summary>
        public static readonly ushort SERCOMM_PARITY_NONE = 0x0000;
        public static readonly ushort SERCOMM_PARITY_EVEN = 0x0001;
        public static readonly ushort SERCOMM_PARITY_ODD = 0x0002;

        /// <summary>
        /// Data-bit codes are not bit counts: code 0 is 7 bits and code 1 is 8 bits. This is why
        /// the USART data-bits register default of 1 means 8 bits.
        /// </summary>
        public static readonly ushort SERCOMM_DATABITS_7 = 0x0000;
        public static readonly ushort SERCOMM_DATABITS_8 = 0x0001;

        /// <summary>
        /// Stop-bit codes are 0 for one bit and 1 for two bits. The stop-bit list gives each code
        /// its own entry.
        /// </summary>
        public static readonly ushort SERCOMM_STOPBITS_1 = 0x0000;
        public static readonly ushort SERCOMM_STOPBITS_2 = 0x0001;
        #endregion
        /////////////////////////////////////////////////////////////////////////////

        /////////////////////////////////////////////////////////////////////////////
        #region PH&ORP PUBLIC CONSTANT DECLARATION
        public static int CONST_TEMPCOMPENSATEEN_TEMP = 0x00;
        /// <summary>
        /// Disabled is code 1, not 0. A zero in the compensation register therefore selects the
        /// external temperature sensor, and 2 selects the onboard one.
        /// </summary>
        public static int CONST_TEMPCOMPENSATEEN_DISABLE = 0x01;
        public static int CONST_TEMPCOMPENSATEEN_TEMP_ONBOARD = 0x02;

        /// <summary>
        /// The analog output carries either pH (0) or ORP (1). The analogOutputSel list adds these
        /// in that order.
        /// </summary>
        public static int CONST_ANALOGOUTPUTSEL_PH = 0x00;
        public static int CONST_ANALOGOUTPUTSEL_ORP = 0x01;

        /// <summary>
        /// The letters in the list labels name the four bytes of an IEEE 754 single in big-endian
        /// order. Code 0 sends [A,B,C,D], 1 sends [D,C,B,A], 2 sends [B,A,D,C] and 3 sends
        /// [C,D,A,B].
        /// </summary>
        public static int CONST_FLOATBYTEORDER_IEEE754_BIGENDIAN = 0x00;
        public static int CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIAN = 0x01;
        public static int CONST_FLOATBYTEORDER_IEEE754_BIGENDIANWORDSWAP = 0x02;
        public static int CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP = 0x03;
        /// <summary>
        /// This holds the highest byte-order code, so the valid codes span 0 through 3. Adding a
        /// new order means updating this alias as well.
        /// </summary>
        public static int CONST_FLOATBYTEORDER_END = CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP;
        /// <summary>
        /// This aliases code 3, the word-swapped little-endian order. Both this alias and the one
        /// above read a field declared earlier in the file, and static initializers run in text
        /// order, so moving the source field below them would leave them at 0.
        /// </summary>
        public static int CONST_FLOATBYTEORDER_DEFAULT = PHORP10DataModel.CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP;

        public static int CONST_SENSORTYPE_PH = 0x00;

        /// <summary>
        /// Output-type codes 0 to 4 cover voltage, voltage plus RS485, current, current plus RS485
        /// and RS485 alone. The outputType list adds them in this order.
        /// </summary>
        public static int CONST_OUTPUTTYPE_U = 0x00;
        public static int CONST_OUTPUTTYPE_U_RS485 = 0x01;
        public static int CONST_OUTPUTTYPE_I = 0x02;
        public static int CONST_OUTPUTTYPE_I_RS485 = 0x03;
        public static int CONST_OUTPUTTYPE_RS485 = 0x04;

        public static int CONST_PHRANGE_0_14PH = 0x00;

        public static ushort DEBUGENABLE_PASSWORD1 = 0x079D;
        public static ushort DEBUGENABLE_PASSWORD2 = 0x07A1;

        /// <summary>
        /// These three low/high pairs each bound a 20-count window: -230 to -210, -10 to 10, and
        /// 210 to 230. The names tie the windows to pH 4, pH 7 and PHORP10 readings of
        /// MBR_FACTORYMEAS_MSFACTORYRAWAD.
        /// </summary>
        public static short FACTORY_AD_PH4_LOW = -230;
        public static short FACTORY_AD_PH4_HIGH = -210;
        public static short FACTORY_AD_PH7_LOW = -10;
        public static short FACTORY_AD_PH7_HIGH = 10;
        public static short FACTORY_AD_PHORP10_LOW = 210;
        public static short FACTORY_AD_PHORP10_HIGH = 230;

        /// <summary>
        /// The DAC mode codes are 0, 1 and 2 for normal, minimum and maximum. They are ushort, the
        /// same type as the register addresses.
        /// </summary>
        public static ushort CONST_DACMODE_NORMAL = 0;
        public static ushort CONST_DACMODE_MIN = 1;
        public static ushort CONST_DACMODE_MAX = 2;
        #endregion
        /////////////////////////////////////////////////////////////////////////////


        #region PUBLIC REGISTER OR OBJECT DECLARATION
        /////////////////////////////////////////////////////////////////////////////
        #region 模拟量测量值寄存器定义describe=`measurements`
        public static ushort REG_MEAS_NUM = 6;
        /// <summary>
        /// The measurement block is six consecutive input registers starting at address 0. This is
        /// why REG_MEAS_NUM is 6: a single read from 0x0000 of that count covers 0x0000 through
        /// 0x0005.
        /// </summary>
        public static ushort REG_MEAS_TEMP = 0x0000;// modbus_table = `analog_input_register` default=`0` describe=`EXT_TEMP`
        public static ushort REG_MEAS_PH = 0x0001;// modbus_table = `analog_input_register` default=`0` describe=`PH`
        public static ushort REG_MEAS_ORP = 0x0002;// modbus_table = `analog_input_register` default=`0` describe=`ORP`
        public static ushort REG_MEAS_EX0 = 0x0003;// modbus_table = `analog_input_register` default=`0` describe=`INT_TEMP`
        public static ushort REG_MEAS_EX1 = 0x0004;// modbus_table = `analog_input_register` default=`0` describe=`premV`
        public static ushort REG_MEAS_EX2 = 0x0005;// modbus_table = `analog_input_register` default=`0` describe=`rsv1`
        /// <summary>
        /// Because the measurement block starts at address 0, each of these indexes into a block
        /// read equals the register's own address. For example, the pH index 1 lines up with
        /// REG_MEAS_PH at 0x0001.
        /// </summary>
        public static ushort MBR_MSV_TEMP_IDX = 0;
        public static ushort MBR_MSV_PH_IDX = 1;
        public static ushort MBR_MSV_ORP_IDX = 2;
        /////////////////////////////////////////////////////////////////////////////
        #endregion 模拟量测量值寄存器定义describe=`measurements_end`

        /////////////////////////////////////////////////////////////////////////////
        #region 用户配置寄存器定义 describe=`user_config`
        public static ushort REG_SNRUSRCFG_NUM = 3;
        /// <summary>
        /// The three user-config registers, 0x0020 to 0x0022, match REG_SNRUSRCFG_NUM = 3. Their
        /// names match the temperature-compensation, analog-output and float-byte-order code sets
        /// declared above.
        /// </summary>
        public static ushort REG_SNRUSRCFG_TEMPCOMPENSATEENABLE = 0x0020; // modbus_table = `holding_register` default=`0` describe=`temp_compensate_enable`
        public static ushort REG_SNRUSRCFG_ANALOGOUTPUTSEL = 0x0021;      // modbus_table = `holding_register` default=`0` describe=`analog_output_select`
        public static ushort REG_SNRUSRCFG_FLOATBYTEORDER = 0x0022;       // modbus_table = `holding_register` default=`2` describe=`float_byteorder`
        /////////////////////////////////////////////////////////////////////////////
        #endregion 用户配置寄存器定义 describe=`user_config_end`

        /////////////////////////////////////////////////////////////////////////////
        #region 线圈，状态，保持寄存器 describe=`register`

        /////////////////////////////////////////////////////////////////////////////
        #region 用户配置寄存器 describe=`user_config`
        public static ushort MBR_CALIBUSER_PH_NUM = 3;
        /// <summary>
        /// Each address here is derived from the base. The ushort cast is required because ushort
        /// plus int gives int in C#, so 0x0030 + 1 yields 0x0031 only after the cast. The base must
        /// stay declared above the derived fields, or they would read it as 0 during static
        /// initialization.
        /// </summary>
        public static ushort MBR_CALIBUSER_PH_BASE = 0x0030;              // modbus_table = `holding_register` default=`0` describe=`calibuser_ph`
        public static ushort MBR_CALIBUSER_PH_PH0 = MBR_CALIBUSER_PH_BASE;// modbus_table = `holding_register` default=`0` describe=`PH0`
        public static ushort MBR_CALIBUSER_PH_PH1 = (ushort)(MBR_CALIBUSER_PH_BASE + 1); // modbus_table = `holding_register` default=`0` describe=`PH1`
        public static ushort MBR_CALIBUSER_PH_PH2 = (ushort)(MBR_CALIBUSER_PH_BASE + 2); // modbus_table = `holding_register` default=`0` describe=`PH2`

        public static ushort MBR_CALIBUSER_ORP_NUM = 3;
        /// <summary>
        /// The ORP calibration block follows the same pattern as the pH one: the base is 0x0040 and
        /// the +1 and +2 offsets give 0x0041 and 0x0042. That makes three registers, matching
        /// MBR_CALIBUSER_ORP_NUM.
        /// </summary>
        public static ushort MBR_CALIBUSER_ORP_BASE = 0x0040; // modbus_table = `holding_register` default=`0` describe=`calibuser_orp`
        public static ushort MBR_CALIBUSER_ORP_TCOMPCOEF = MBR_CALIBUSER_ORP_BASE; // modbus_table = `holding_register` default=`0` describe=`tcompcoef`
        public static ushort MBR_CALIBUSER_ORP_STANDARDMV = (ushort)(MBR_CALIBUSER_ORP_BASE + 1); // modbus_table = `holding_register` default=`0` describe=`standard_mv`
        public static ushort MBR_CALIBUSER_ORP_MEASUREDMV = (ushort)(MBR_CALIBUSER_ORP_BASE + 2); // modbus_table = `holding_register` default=`0` describe=`measured_mv`
        /////////////////////////////////////////////////////////////////////////////
        #endregion 用户配置寄存器定义 describe=`user_config_end`

        /////////////////////////////////////////////////////////////////////////////
        #region 动作线圈 describe=`action_coil`
        public static ushort MBR_FACTORYRESET_NUM = 1;
        /// <summary>
        /// Each action coil is a block of one (NUM = 1), and its address aliases its base. Factory
        /// reset and system reset sit on adjacent coils, 0x0050 and 0x0051.
        /// </summary>
        public static ushort MBR_FACTORYRESET_BASE = 0x0050;                  // modbus_table = `coil` default=`0` describe=`factoryreset`
        public static ushort MBR_FACTORYRESET = MBR_FACTORYRESET_BASE;
        public static ushort MBR_SYSTEMRESET_NUM = 1;
        public static ushort MBR_SYSTEMRESET_BASE = 0x0051;                   // modbus_table = `coil` default=`0` describe=`systemreset`
        public static ushort MBR_SYSTEMRESET = MBR_SYSTEMRESET_BASE;
        /////////////////////////////////////////////////////////////////////////////
        #endregion 动作线圈 describe=`action_coil_end`

        /////////////////////////////////////////////////////////////////////////////
        #region 系统寄存器 describe=`system_register`
        public static ushort MBR_USART_NUM = 8;
        /// <summary>
        /// The eight serial settings occupy 0x0200 through 0x0207, so one read with MBR_USART_NUM =
        /// 8 returns all of them. The _IDX fields below locate each value in that result.
        /// </summary>
        public static ushort MBR_USART_ADDRESS = 0x0200;                  // modbus_table = `holding_register` default=`1` describe=`Address`
        public static ushort MBR_USART_BAUDRATE = 0x0201;                 // modbus_table = `holding_register` default=`3` describe=`Baudrate`
        public static ushort MBR_USART_PROTOCOL = 0x0202;                 // modbus_table = `holding_register` default=`0` describe=`Protocol`
        public static ushort MBR_USART_PARITY = 0x0203;                   // modbus_table = `holding_register` default=`0` describe=`Parity`
        public static ushort MBR_USART_DATABITS = 0x0204;                 // modbus_table = `holding_register` default=`1` describe=`DataBits`
        public static ushort MBR_USART_STOPBITS = 0x0205;                 // modbus_table = `holding_register` default=`0` describe=`StopBits`
        public static ushort MBR_USART_RESPONSEDELAY = 0x0206;            // modbus_table = `holding_register` default=`0` describe=`ResponseDelay`
        public static ushort MBR_USART_ACTIVEOUTPUTINTERVAL = 0x0207;     // modbus_table = `holding_register` default=`0` describe=`ActiveOutputInterval`
        /// <summary>
        /// Each index is the register address minus 0x0200. For example, parity at 0x0203 is
        /// element 3, and the active-output interval at 0x0207 is element 7.
        /// </summary>
        public static ushort MBR_USART_ADDRESS_IDX = 0;
        public static ushort MBR_USART_BAUDRATE_IDX = 1;
        public static ushort MBR_USART_PROTOCOL_IDX = 2;
        public static ushort MBR_USART_PARITY_IDX = 3;
        public static ushort MBR_USART_DATABITS_IDX = 4;
        public static ushort MBR_USART_STOPBITS_IDX = 5;
        public static ushort MBR_USART_RESPONSEDELAY_IDX = 6;
        public static ushort MBR_USART_ACTIVEOUTPUTINTERVAL_IDX = 7;

        public static ushort MBR_DEVICE_NAMEVERSION_NUM = 0x0004;
        /// <summary>
        /// The name and version block is four registers from 0x0210, matching
        /// MBR_DEVICE_NAMEVERSION_NUM = 4.
        /// </summary>
        public static ushort MBR_DEVICE_MODULENAME1 = 0x0210;              // modbus_table = `holding_register` default=`0` describe=`ModuleName1`
        public static ushort MBR_DEVICE_MODULENAME2 = 0x0211;              // modbus_table = `holding_register` default=`0` describe=`ModuleName2`
        public static ushort MBR_DEVICE_VERSION1 = 0x0212;                 // modbus_table = `holding_register` default=`0` describe=`ModuleVersion`
        public static ushort MBR_DEVICE_VERSION2 = 0x0213;                 // modbus_table = `holding_register` default=`0` describe=`ModuleVersion`
        /// <summary>
        /// These indexes are offsets into a read of the four registers starting at 0x0210. Index 0
        /// is the value at 0x0210 and index 3 is the value at 0x0213; the index names differ from
        /// the register names.
        /// </summary>
        public static ushort MBR_DEVICE_PRODUCTSERIES_IDX = 0;
        public static ushort MBR_DEVICE_PRODUCTMODEL_IDX = 1;
        public static ushort MBR_DEVICE_VERSION_IDX = 2;
        public static ushort MBR_DEVICE_SOFTWAREVERSION_IDX = 3;

        public static ushort MBR_ADDTCFG_NUM = 0x0001;
        /// <summary>
        /// The address-switch register sits alone at 0xEF00, outside the 0x02xx system block, so it
        /// is accessed as a single register (MBR_ADDTCFG_NUM = 1).
        /// </summary>
        public static ushort MBR_USART_SWITCHADDRESS = 0xEF00;             // modbus_table = `holding_register` default=`0` describe=`AddrSet`
        /////////////////////////////////////////////////////////////////////////////
        #endregion 系统寄存器 describe=`system_register_end`

        /////////////////////////////////////////////////////////////////////////////
        #region 系统与设备信息寄存器 describe=`system_device_register`
        public static ushort MBR_D_MODINFO_NUM = 4;
        /// <summary>
        /// The four info registers 0xF000 to 0xF003 are read as one block of MBR_D_MODINFO_NUM. The
        /// _IDX fields are offsets from 0xF000, so the year comes from element 0 and the product ID
        /// from element 3.
        /// </summary>
        public static ushort MBR_D_MODINFO_YYYY = 0xF000; // modbus_table = `input_register` default=`0` describe=`YYYY`
        public static ushort MBR_D_MODINFO_MMDD = 0xF001; // modbus_table = `input_register` default=`0` describe=`MMDD`
        public static ushort MBR_D_MODINFO_HHMM = 0xF002; // modbus_table = `input_register` default=`0` describe=`HHMM`
        public static ushort MBR_D_MODINFO_PRODUCTID = 0xF003; // modbus_table = `input_register` default=`0` describe=`PRODUCTID`
        public static ushort MBR_MODINFO_DATE_YEAR_IDX = 0;
        public static ushort MBR_MODINFO_DATE_MONTH_DAY_IDX = 1;
        public static ushort MBR_MODINFO_TIME_HOUR_MINUTE_IDX = 2;
        public static ushort MBR_MODINFO_SERIAL_NUMBER_IDX = 3;

        public static ushort MBR_D_MEASUREMODE = 0xF010; // modbus_table = `input_register` default=`0` describe=`measuremode`
        public static ushort MBR_D_RESTART = 0xF011; // modbus_table = `input_register` default=`0` describe=`restart`
        public static ushort MBR_D_SYSTEMOFFSET = 0xF012; // modbus_table = `input_register` default=`0` describe=`systemoffset`

        public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM = 0x0002;
        /// <summary>
        /// The two password registers are adjacent, 0xF005 and 0xF006, which gives the two-register
        /// count declared just above.
        /// </summary>
        public static ushort MBR_D_DEBUGENABLE_PASSWORD1 = 0xF005; // modbus_table = `input_register` default=`0` describe=`PASSWORD1`
        public static ushort MBR_D_DEBUGENABLE_PASSWORD2 = 0xF006; // modbus_table = `input_register` default=`0` describe=`PASSWORD2`

        public static ushort MBR_SENSORDEF_NUM = 3;
        public static ushort MBR_SENSORDEF_SENSORTYPE = 0xF010; // modbus_table = `input_register` default=`0` describe=`sensortype`
        public static ushort MBR_SENSORDEF_OUTPUTTYPE = 0xF011; // modbus_table = `input_register` default=`0` describe=`outputtype`
        public static ushort MBR_SENSORDEF_MSUPPERRANGE = 0xF012; // modbus_table = `input_register` default=`0` describe=`msupperrange`

        public static ushort MBR_FACTORYMEAS_NUM = 1;
        /// <summary>
        /// The raw factory AD reading is a single input register. The FACTORY_AD_ windows above
        /// give low/high bounds in the same units.
        /// </summary>
        public static ushort MBR_FACTORYMEAS_MSFACTORYRAWAD = 0xF020; // modbus_table = `input_register` default=`0` describe=`msfactoryrawad`

        public static ushort MBR_DACMODE_NUM = 1;
        /// <summary>
        /// The DAC mode register is 0xF02F, one address below the DAC calibration block. A read
        /// sized by MBR_DACCALIBIDX_NUM from 0xF030 therefore does not include it.
        /// </summary>
        public static ushort MBR_DACMODE = 0xF02F;   // modbus_table = `input_register` default=`0` describe=`dacmode`

        public static ushort MBR_DACCALIBIDX_NUM = 4;
        /// <summary>
        /// The four DAC calibration registers run from 0xF030 to 0xF033: voltage low and high
        /// first, then current low and high.
        /// </summary>
        public static ushort MBR_DACCALIBIDX_VLOT = 0xF030; // modbus_table = `input_register` default=`0` describe=`DACOutVLOT`
        public static ushort MBR_DACCALIBIDX_VHIT = 0xF031; // modbus_table = `input_register` default=`0` describe=`DACOutVHIT`
        public static ushort MBR_DACCALIBIDX_ILOT = 0xF032; // modbus_table = `input_register` default=`0` describe=`DACOutILOT`
        public static ushort MBR_DACCALIBIDX_IHIT = 0xF033; // modbus_table = `input_register` default=`0` describe=`DACOutIHIT`
        /////////////////////////////////////////////////////////////////////////////
        #endregion 系统与设备信息寄存器 describe=`system_device_register_end`
        /////////////////////////////////////////////////////////////////////////////

        /////////////////////////////////////////////////////////////////////////////
        #endregion 线圈，状态，保持寄存器 describe=`register_end`

        /////////////////////////////////////////////////////////////////////////////
        #region ADC校准参数寄存器
        public static ushort REG_ORPCALIB_NUM = 3;
        /// <summary>
        /// The ORP ADC calibration block is three registers derived from 0xF040. The -1000 mV, 0 mV
        /// and +1000 mV points are at 0xF040, 0xF041 and 0xF042, with the same ushort cast as the
        /// other derived addresses.
        /// </summary>
        public static ushort REG_ORPCALIB_NEG1000MV = 0xF040;
        public static ushort REG_ORPCALIB_0MV = (ushort)(REG_ORPCALIB_NEG1000MV + 1);
        public static ushort REG_ORPCALIB_POS1000MV = (ushort)(REG_ORPCALIB_NEG1000MV + 2);
        #endregion ADC校准参数寄存器
        #endregion PUBLIC REGISTER OR OBJECT DECLARATION

        /////////////////////////////////////////////////////////////////////////////
        static PHORP10DataModel()
        {
            /////////////////////////////////////////////////////////////////////////////
            #region PUBLIC DATASTRUCT INIT
            DataItem itemTemp;
            // The static field initializers run before this body, so every list already exists
            // when Add is called. Each entry gets a new DataItem so that every slot holds its own
            // name and value. The baud list offers six rates, 1200 to 38400 bps, and each one's
            // index equals its code 0 to 5.
            itemTemp = new DataItem();
            itemTemp.name = "1200bps";
            itemTemp.value = PHORP10DataModel.SERCOMM_BAUDRATE_1200;
            commBaudrate.Add(itemTemp);
            itemTemp = new DataItem();
            itemTemp.name = "2400bps";
            itemTemp.value = PHORP10DataModel.SERCOMM_BAUDRATE_2400;
            commBaudrate.Add(itemTemp);
            itemTemp = new DataItem();
            itemTemp.name = "4800bps";
            itemTemp.value = PHORP10DataModel.SERCOMM_BAUDRATE_4800;
            commBaudrate.Add(itemTemp);
            itemTemp = new DataItem();
            itemTemp.name = "9600bps";
            itemTemp.value = PHORP10DataModel.SERCOMM_BAUDRATE_9600;
            commBaudrate.Add(itemTemp);
            itemTemp = new DataItem();
            itemTemp.name = "19200bps";
            itemTemp.value = PHORP10DataModel.SERCOMM_BAUDRATE_19200;
            commBaudrate.Add(itemTemp);
            itemTemp = new DataItem();
            itemTemp.name = "38400bps";
            itemTemp.value = PHORP10DataModel.SERCOMM_BAUDRATE_38400;
            commBaudrate.Add(itemTemp);

            // The protocol list has a single entry, so a picker bound to it can only offer
            // Modbus-RTU (code 0).
            itemTemp = new DataItem();
            itemTemp.name = "Modbus-RTU";
            itemTemp.value = PHORP10DataModel.SERCOMM_PROTOCOL_MODRTU;
            commProtocol.Add(itemTemp);

            // The language index is read once, when the type initializes. Changing the setting
            // later in the same run does not rename these lists; new names appear only after the
            // process restarts.
            int langIndex = Com.DrasaRen.SensorOneSet.Properties.Settings.Default.LANGUAGE_IDX;
            // Both branches add the same three parity codes in the same order, and only the
            // display names differ. A 0 gives the Chinese names, and any other index gives the
            // English ones.
            if (langIndex == 0)
            {
                itemTemp = new DataItem();
                itemTemp.name = "无校验";
                itemTemp.value = PHORP10DataModel.SERCOMM_PARITY_NONE;
                commParity.Add(itemTemp);
                itemTemp = new DataItem();
                itemTemp.name = "偶校验";
                itemTemp.value = PHORP10DataModel.SERCOMM_PARITY_EVEN;
                commParity.Add(itemTemp);
                itemTemp = new DataItem();
                itemTemp.name = "奇校验";
                itemTemp.value = PHORP10DataModel.SERCOMM_PARITY_ODD;
                commParity.Add(itemTemp);
            }
            else
            {
                itemTemp = new DataItem();
                itemTemp.name = "NONE";
                itemTemp.value = PHORP10DataModel.SERCOMM_PARITY_NONE;
                commParity.Add(itemTemp);
                itemTemp = new DataItem();
                itemTemp.name = "EVEN";
                itemTemp.value = PHORP10DataModel.SERCOMM_PARITY_EVEN;
                commParity.Add(itemTemp);
                itemTemp = new DataItem();
                itemTemp.name = "ODD";
                itemTemp.value = PHORP10DataModel.SERCOMM_PARITY_ODD;
                commParity.Add(itemTemp);
            }

            // This branch pair covers data bits, stop bits, temperature compensation and float
            // byte order. The two sides must stay entry-for-entry identical apart from the names.
            if (langIndex == 0)
            {
                // The only data-bits entry carries code 1 (8 bits) but sits at index 0. Here the
                // list position and the device code differ, so a screen has to map through the
                // value rather than the index.
                itemTemp = new DataItem();
                itemTemp.name = "8位";
                itemTemp.value = PHORP10DataModel.SERCOMM_DATABITS_8;
                commDatabits.Add(itemTemp);

                itemTemp = new DataItem();
                itemTemp.name = "1位";
                itemTemp.value = PHORP10DataModel.SERCOMM_STOPBITS_1;
                commStopbits.Add(itemTemp);
                itemTemp = new DataItem();
                itemTemp.name = "2位";
                itemTemp.value = PHORP10DataModel.SERCOMM_STOPBITS_2;
                commStopbits.Add(itemTemp);

                // The temperature-compensation entries are added as codes 0, 1, 2, so index equals
                // code. The external sensor comes first, even though its code is the register
                // default of 0.
                itemTemp = new DataItem();
                itemTemp.name = "外部温度传感器";
                itemTemp.value = PHORP10DataModel.CONST_TEMPCOMPENSATEEN_TEMP;
                tempCompensateEnable.Add(itemTemp);
                itemTemp = new DataItem();
                itemTemp.name = "关闭";
                itemTemp.value = PHORP10DataModel.CONST_TEMPCOMPENSATEEN_DISABLE;
                tempCompensateEnable.Add(itemTemp);
                itemTemp = new DataItem();
                itemTemp.name = "板上温度传感器";
                itemTemp.value = PHORP10DataModel.CONST_TEMPCOMPENSATEEN_TEMP_ONBOARD;
                tempCompensateEnable.Add(itemTemp);

                // The four byte-order entries are added in code order 0 to 3, so index equals
                // code. The bracket in each name shows the byte sequence on the wire.
                itemTemp = new DataItem();
                itemTemp.name = "IEEE754-大端模式[A,B,C,D]";
                itemTemp.value = PHORP10DataModel.CONST_FLOATBYTEORDER_IEEE754_BIGENDIAN;
                userConfigFloatByteOrder.Add(itemTemp);
                itemTemp = new DataItem();
                itemTemp.name = "IEEE754-小端模式[D,C,B,A]";
                itemTemp.value = PHORP10DataModel.CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIAN;
                userConfigFloatByteOrder.Add(itemTemp);
                itemTemp = new DataItem();
                itemTemp.name = "IEEE754-大端字节交换[B,A,D,C]";
                itemTemp.value = PHORP10DataModel.CONST_FLOATBYTEORDER_IEEE754_BIGENDIANWORDSWAP;
                userConfigFloatByteOrder.Add(itemTemp);
                itemTemp = new DataItem();
                itemTemp.name = "IEEE754-小端字节交换[C,D,A,B]";
                itemTemp.value = PHORP10DataModel.CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP;
                userConfigFloatByteOrder.Add(itemTemp);
            }
            else
            {
                // The English side mirrors the Chinese side with the same codes in the same order.
                // Adding an option to only one side would give the two languages lists of
                // different lengths.
                itemTemp = new DataItem();
                itemTemp.name = "8 Bit";
                itemTemp.value = PHORP10DataModel.SERCOMM_DATABITS_8;
                commDatabits.Add(itemTemp);

                itemTemp = new DataItem();
                itemTemp.name = "1 Bit";
                itemTemp.value = PHORP10DataModel.SERCOMM_STOPBITS_1;
                commStopbits.Add(itemTemp);
                itemTemp = new DataItem();
                itemTemp.name = "2 Bit";
                itemTemp.value = PHORP10DataModel.SERCOMM_STOPBITS_2;
                commStopbits.Add(itemTemp);

                itemTemp = new DataItem();
                itemTemp.name = "External Temp.Sensor(NTC=10K,B=3950)";
                itemTemp.value = PHORP10DataModel.CONST_TEMPCOMPENSATEEN_TEMP;
                tempCompensateEnable.Add(itemTemp);
                itemTemp = new DataItem();
                itemTemp.name = "Disabled";
                itemTemp.value = PHORP10DataModel.CONST_TEMPCOMPENSATEEN_DISABLE;
                tempCompensateEnable.Add(itemTemp);
                itemTemp = new DataItem();
                itemTemp.name = "Onboard Temp.Sensor";
                itemTemp.value = PHORP10DataModel.CONST_TEMPCOMPENSATEEN_TEMP_ONBOARD;
                tempCompensateEnable.Add(itemTemp);

                itemTemp = new DataItem();
                itemTemp.name = "IEEE754-BigEndian[A,B,C,D]";
                itemTemp.value = PHORP10DataModel.CONST_FLOATBYTEORDER_IEEE754_BIGENDIAN;
                userConfigFloatByteOrder.Add(itemTemp);
                itemTemp = new DataItem();
                itemTemp.name = "IEEE754-LittleEndian[D,C,B,A]";
                itemTemp.value = PHORP10DataModel.CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIAN;
                userConfigFloatByteOrder.Add(itemTemp);
                itemTemp = new DataItem();
                itemTemp.name = "IEEE754-BigEndianByteSwap[B,A,D,C]";
                itemTemp.value = PHORP10DataModel.CONST_FLOATBYTEORDER_IEEE754_BIGENDIANWORDSWAP;
                userConfigFloatByteOrder.Add(itemTemp);
                itemTemp = new DataItem();
                itemTemp.name = "IEEE754-LittleEndianByteSwap[C,D,A,B]";
                itemTemp.value = PHORP10DataModel.CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP;
                userConfigFloatByteOrder.Add(itemTemp);

            }

            // The analog-output names are the same in both languages. The entries are added in
            // code order, PH as 0 and ORP as 1.
            itemTemp = new DataItem();
            itemTemp.name = "PH";
            itemTemp.value = PHORP10DataModel.CONST_ANALOGOUTPUTSEL_PH;
            analogOutputSel.Add(itemTemp);
            itemTemp = new DataItem();
            itemTemp.name = "ORP";
            itemTemp.value = PHORP10DataModel.CONST_ANALOGOUTPUTSEL_ORP;
            analogOutputSel.Add(itemTemp);

            // The sensor-type list has a single entry with code 0. Its name is Chinese whatever
            // the language setting.
            itemTemp = new DataItem();
            itemTemp.name = "土壤PH值+温度";
            itemTemp.value = PHORP10DataModel.CONST_SENSORTYPE_PH;
            sensorType.Add(itemTemp);

            // The five output-type entries are added in code order 0 to 4, so index equals code.
            // Their names are Chinese whatever the language setting.
            itemTemp = new DataItem();
            itemTemp.name = "电压";
            itemTemp.value = PHORP10DataModel.CONST_OUTPUTTYPE_U;
            outputType.Add(itemTemp);
            itemTemp = new DataItem();
            itemTemp.name = "电压+RS485";
            itemTemp.value = PHORP10DataModel.CONST_OUTPUTTYPE_U_RS485;
            outputType.Add(itemTemp);
            itemTemp = new DataItem();
            itemTemp.name = "电流";
            itemTemp.value = PHORP10DataModel.CONST_OUTPUTTYPE_I;
            outputType.Add(itemTemp);
            itemTemp = new DataItem();
            itemTemp.name = "电流+RS485";
            itemTemp.value = PHORP10DataModel.CONST_OUTPUTTYPE_I_RS485;
            outputType.Add(itemTemp);
            itemTemp = new DataItem();
            itemTemp.name = "RS485";
            itemTemp.value = PHORP10DataModel.CONST_OUTPUTTYPE_RS485;
            outputType.Add(itemTemp);

            // The range list holds one entry, 0-14PH, with code 0. It is added last, so it is
            // complete once the static constructor returns.
            itemTemp = new DataItem();
            itemTemp.name = "0-14PH";
            itemTemp.value = PHORP10DataModel.CONST_PHRANGE_0_14PH;
            msUpperRange.Add(itemTemp);
            #endregion
        }
    }
}
