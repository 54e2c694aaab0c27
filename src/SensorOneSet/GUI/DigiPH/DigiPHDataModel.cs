/*
 * Defines the fixed data the DigiPH/DigiORP settings screens work from: numeric codes for serial
 * and user options, Modbus register addresses grouped into blocks, and option lists that pair a
 * display label with one of those codes. Each register block has a start address, per-register
 * addresses derived as start plus offset, and a *_NUM count, so a block can be read in one request
 * of NUM registers from its start. The static constructor runs once, before the class is first
 * used, and fills the lists. Most labels come from the language setting read at that moment, so
 * changing that setting later does not relabel them in the running process.
 */
using System.Collections;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiPH
{
    /// <summary>
    /// Const variable definition
    /// </summary> 
    public class DigiPHDataModel
    {
        //////////////////////////////////////////////////////////////////////////
        ////Combobox Item
        //////////////////////////////////////////////////////////////////////////

        public static ArrayList commBaudrate;
        /// <summary>
        /// The static constructor allocates and fills every list. Each entry is a DataItem whose
        /// name is the visible label and whose value is one of the codes declared below.
        /// </summary>
        public static ArrayList commProtocol;
        public static ArrayList commParity;
        public static ArrayList commDatabits;
        public static ArrayList commStopbits;
        public static ArrayList userConfigTempUnit;
        public static ArrayList userConfigTempCompensateEn;
        public static ArrayList userConfigFloatByteOrder;
        public static ArrayList userConfigPHCalibGroup;
        public static ArrayList sensorType;
        public static ArrayList tempSensor;




        //////////////////////////////////////////////////////////////////////////
        ////Register Address
        //////////////////////////////////////////////////////////////////////////
        public static readonly ushort MODULEINFO_PRODUCT_SERIES_PH = 783;//0x030F
        /// <summary>
        /// These are identity values, not register addresses. The pH and ORP sets differ only in
        /// product series. The product-number fields are const, so their value is compiled into any
        /// code that uses them, unlike the static readonly fields beside them.
        /// </summary>
        public const ushort MODULEINFO_PRODUCT_NUMBER_PH = 10;  //0x000A
        public static readonly ushort MODULEINFO_VERSION_HARDWARE_PH = 1;//0x0001
        public static readonly ushort MODULEINFO_VERSION_SOFTWARE_PH = 0;//0x0000

        /// <summary>
        /// ORP counterpart of the pH identity set. Only the series differs, 784 against 783.
        /// </summary>
        public static readonly ushort MODULEINFO_PRODUCT_SERIES_ORP = 784;//0x0310
        public const ushort MODULEINFO_PRODUCT_NUMBER_ORP = 10;  //0x000A
        public static readonly ushort MODULEINFO_VERSION_HARDWARE_ORP = 1;//0x0001
        public static readonly ushort MODULEINFO_VERSION_SOFTWARE_ORP = 0;//0x0000

        //Baudrate
        public static readonly ushort SERCOMM_BAUDRATE_1200 = 0;
        /// <summary>
        /// Baud-rate codes are indexes 0–7, not bit rates; for example, code 3 stands for 9600 bps.
        /// The option list built in the constructor offers only codes 0–5, so the 57600 and 115200
        /// codes have no list entry.
        /// </summary>
        public static readonly ushort SERCOMM_BAUDRATE_2400 = 1;
        public static readonly ushort SERCOMM_BAUDRATE_4800 = 2;
        public static readonly ushort SERCOMM_BAUDRATE_9600 = 3;
        public static readonly ushort SERCOMM_BAUDRATE_19200 = 4;
        public static readonly ushort SERCOMM_BAUDRATE_38400 = 5;
        public static readonly ushort SERCOMM_BAUDRATE_57600 = 6;
        public static readonly ushort SERCOMM_BAUDRATE_115200 = 7;

        //Protocol
        public static readonly ushort SERCOMM_PROTOCOL_MODRTU = 0;
        /// <summary>
        /// Protocol codes run 0–4, but the commProtocol list holds only Modbus-RTU, code 0.
        /// </summary>
        public static readonly ushort SERCOMM_PROTOCOL_MODASC = 1;
        public static readonly ushort SERCOMM_PROTOCOL_ADAM = 2;
        public static readonly ushort SERCOMM_PROTOCOL_ADAMCHECKSUM = 3;
        public static readonly ushort SERCOMM_PROTOCOL_UDF_ZENRANO = 4;

        //Parity
        public static readonly ushort SERCOMM_PARITY_NONE = 0;
        /// <summary>
        /// Parity codes run 0–2 in the same order as the list entries, so list position equals code
        /// for this list.
        /// </summary>
        public static readonly ushort SERCOMM_PARITY_EVEN = 1;
        public static readonly ushort SERCOMM_PARITY_ODD = 2;

        //DataBits
        public static readonly ushort SERCOMM_DATABITS_7 = 0;
        /// <summary>
        /// Data-bit codes are 0 for 7 bits and 1 for 8 bits. The list holds only the 8-bit entry,
        /// so position 0 carries code 1, and a lookup by position instead of by value would yield
        /// the wrong code.
        /// </summary>
        public static readonly ushort SERCOMM_DATABITS_8 = 1;

        //StopBits 
        public static readonly ushort SERCOMM_STOPBITS_1 = 0;
        /// <summary>
        /// Stop-bit codes are 0 for 1 bit and 1 for 2 bits, and both appear in the list in that
        /// order.
        /// </summary>
        public static readonly ushort SERCOMM_STOPBITS_2 = 1;

        //TempCompensateEn
        public static int CONST_TEMPCOMPENSATEEN_ENABLE = 0;
        /// <summary>
        /// Enable is 0 and disable is 1, the reverse of a plain on/off flag. A 1 read from the
        /// compensation register therefore means compensation is off.
        /// </summary>
        public static int CONST_TEMPCOMPENSATEEN_DISABLE = 1;

        //PHCalibGroup
        public static int CONST_PHCALIBGROUP0 = 0;
        /// <summary>
        /// pH calibration group codes, which are the values accepted by the CALIBGROUP register
        /// noted as range 0–1.
        /// </summary>
        public static int CONST_PHCALIBGROUP1 = 1;

        //SensorType
        public static int CONST_SENSORTYPE_DIGIPH = 0;  //DigiPH
        /// <summary>
        /// Codes for the factory sensor-type register, in the same order as the sensorType list.
        /// </summary>
        public static int CONST_SENSORTYPE_DIGIORP = 1; //DigiORP

        //TempSensor
        public static int CONST_TEMPSENSOR_NTC = 0;   //NTC
        /// <summary>
        /// Codes for the factory temperature-sensor register, with NTC as 0 and PT1000 as 1.
        /// </summary>
        public static int CONST_TEMPSENSOR_PT1000 = 1;//PT1000

        //Debug contrl password
        public static ushort DEBUGENABLE_PASSWORD1 = 0x079D;
        /// <summary>
        /// The two words pair with the two debug-enable password registers further down: PASSWORD1
        /// with 0xF005 and PASSWORD2 with 0xF006.
        /// </summary>
        public static ushort DEBUGENABLE_PASSWORD2 = 0x07A1;

        //TempUnit
        public static int CONST_TEMPUNIT_C = 0;
        /// <summary>
        /// Temperature unit codes, 0 for Celsius and 1 for Fahrenheit, matching the 0–1 range noted
        /// at the TEMPUNIT register.
        /// </summary>
        public static int CONST_TEMPUNIT_F = 1;

        //FloatByteOrder( = END )
        public static int CONST_FLOATBYTEORDER_IEEE754_BIGENDIAN = 0;
        /// <summary>
        /// Float byte-order codes. The bracketed letters in the list labels show the byte order of
        /// each code; for example, code 3 is [C,D,A,B].
        /// </summary>
        public static int CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIAN = 1;
        public static int CONST_FLOATBYTEORDER_IEEE754_BIGENDIANWORDSWAP = 2;
        public static int CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP = 3;
        /// <summary>
        /// END names the highest valid code, so a valid byte order lies between 0 and END, i.e.
        /// 0–3, matching the range noted at the FLOATBYTEORDER register.
        /// </summary>
        public static int CONST_FLOATBYTEORDER_END = CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP;

        /// <summary>
        /// The default is the same code as END, word-swapped little-endian [C,D,A,B].
        /// </summary>
        public static int CONST_FLOATBYTEORDER_DEFAULT = CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP;

        //AsyncAcqInterval
        public static int CONST_ASYNCACQINTERVAL_DISABLED = 0;
        /// <summary>
        /// The minimum equals the disabled value, so the accepted range is 0–43200 with 0 meaning
        /// off, as the register comment states.
        /// </summary>
        public static int CONST_ASYNCACQINTERVAL_MIN = 0;
        public static int CONST_ASYNCACQINTERVAL_MAX = 43200;

        //smpl module
        // MEAS_PH
        public static ushort MBR_MEAS_PH_NUM = 16; // 16 registers (0-15)
        /// <summary>
        /// Sixteen consecutive measurement registers start at 0. The first five carry named values,
        /// and EX05–EX15 name the remaining slots by offset.
        /// </summary>
        public static ushort MBR_MEAS_PH_BASE = 0;  // mbr 0000
        public static ushort MBR_MEAS_PH_TEMP = MBR_MEAS_PH_BASE; // mbr 0000
        public static ushort MBR_MEAS_PH_PHT25 = (ushort)(MBR_MEAS_PH_BASE + 1); // mbr 0001
        public static ushort MBR_MEAS_PH_MVT25 = (ushort)(MBR_MEAS_PH_BASE + 2); // mbr 0002
        public static ushort MBR_MEAS_PH_PHTx = (ushort)(MBR_MEAS_PH_BASE + 3); // mbr 0003
        public static ushort MBR_MEAS_PH_MVTx = (ushort)(MBR_MEAS_PH_BASE + 4); // mbr 0004
        public static ushort MBR_MEAS_PH_EX05 = (ushort)(MBR_MEAS_PH_BASE + 5); // mbr 0005
        public static ushort MBR_MEAS_PH_EX06 = (ushort)(MBR_MEAS_PH_BASE + 6); // mbr 0006
        public static ushort MBR_MEAS_PH_EX07 = (ushort)(MBR_MEAS_PH_BASE + 7); // mbr 0007
        public static ushort MBR_MEAS_PH_EX08 = (ushort)(MBR_MEAS_PH_BASE + 8); // mbr 0008
        public static ushort MBR_MEAS_PH_EX09 = (ushort)(MBR_MEAS_PH_BASE + 9); // mbr 0009
        public static ushort MBR_MEAS_PH_EX10 = (ushort)(MBR_MEAS_PH_BASE + 10); // mbr 0010
        public static ushort MBR_MEAS_PH_EX11 = (ushort)(MBR_MEAS_PH_BASE + 11); // mbr 0011
        public static ushort MBR_MEAS_PH_EX12 = (ushort)(MBR_MEAS_PH_BASE + 12); // mbr 0012
        public static ushort MBR_MEAS_PH_EX13 = (ushort)(MBR_MEAS_PH_BASE + 13); // mbr 0013
        public static ushort MBR_MEAS_PH_EX14 = (ushort)(MBR_MEAS_PH_BASE + 14); // mbr 0014
        public static ushort MBR_MEAS_PH_EX15 = (ushort)(MBR_MEAS_PH_BASE + 15); // mbr 0015

        // UserConfig: 8 registers (32-39)
        public static ushort MBR_USERCONFIG_NUM = 8; // 8 registers (0-7)
        /// <summary>
        /// Eight user-config registers run from 32 (0x20) through 39 (0x27). The last three are
        /// reserved but still fall inside the block, so a full read of NUM registers returns them
        /// too.
        /// </summary>
        public static ushort MBR_USERCONFIG_BASE = 32;// mbr 0x20
        public static ushort MBR_USERCONFIG_TEMPUNIT = MBR_USERCONFIG_BASE;// mbr 0x20, Temp Unit of Temperature     (value: 0-1)
        public static ushort MBR_USERCONFIG_TEMPOFFSET = (ushort)(MBR_USERCONFIG_BASE + 1);// mbr 0x21, Temp Offset
        public static ushort MBR_USERCONFIG_TEMPCOMPENSATEEN = (ushort)(MBR_USERCONFIG_BASE + 2);// mbr 0x22, Temp Compensate On/Off     (value: 0-1)
        public static ushort MBR_USERCONFIG_FLOATBYTEORDER = (ushort)(MBR_USERCONFIG_BASE + 3);// mbr 0x23, ByteOrder of Float Modbus  (value: 0-3)
        /// <summary>
        /// The upper bound is CONST_ASYNCACQINTERVAL_MAX and 0 equals
        /// CONST_ASYNCACQINTERVAL_DISABLED.
        /// </summary>
        public static ushort MBR_USERCONFIG_ASYNCACQINTERVAL = (ushort)(MBR_USERCONFIG_BASE + 4);// mbr 0x24, Async Acq Interval         (value: 0, 1-43200)
        public static ushort MBR_USERCONFIG_RESERVED5 = (ushort)(MBR_USERCONFIG_BASE + 5);// mbr 0x25
        public static ushort MBR_USERCONFIG_RESERVED6 = (ushort)(MBR_USERCONFIG_BASE + 6);// mbr 0x26
        public static ushort MBR_USERCONFIG_RESERVED7 = (ushort)(MBR_USERCONFIG_BASE + 7);// mbr 0x27

        // UserCalibPH: 4 registers (48-51)
        public static ushort MBR_CALIBUSER_PH_NUM = 4; // 4 registers (0-3)
        /// <summary>
        /// Four pH calibration registers run from 48 (0x30) to 51 (0x33): three calibration points
        /// followed by the group selector.
        /// </summary>
        public static ushort MBR_CALIBUSER_PH_BASE = 48;// mbr 0x30
        public static ushort MBR_CALIBUSER_PH_PH0 = MBR_CALIBUSER_PH_BASE;                               // mbr 0x30, PH0
        public static ushort MBR_CALIBUSER_PH_PH1 = (ushort)(MBR_CALIBUSER_PH_BASE + 1);                // mbr 0x31, PH1
        public static ushort MBR_CALIBUSER_PH_PH2 = (ushort)(MBR_CALIBUSER_PH_BASE + 2);                // mbr 0x32, PH2
        /// <summary>
        /// Takes CONST_PHCALIBGROUP0 or CONST_PHCALIBGROUP1.
        /// </summary>
        public static ushort MBR_CALIBUSER_PH_CALIBGROUP = (ushort)(MBR_CALIBUSER_PH_BASE + 3); // mbr 0x33, CalibGroup(0-1)

        // UserCalibORP: 3 registers (64-66)
        public static ushort MBR_CALIBUSER_ORP_NUM = 3; // 3 registers (0-2)
        /// <summary>
        /// Three ORP calibration registers run from 64 (0x40) to 66 (0x42). Per its comment, the
        /// last one is only read.
        /// </summary>
        public static ushort MBR_CALIBUSER_ORP_BASE = 64;// mbr 0x40
        public static ushort MBR_CALIBUSER_ORP_TCOMPCOEF = MBR_CALIBUSER_ORP_BASE;// mbr 0x40, ORP Temp Compensate Coef
        public static ushort MBR_CALIBUSER_ORP_STANDARDMV = (ushort)(MBR_CALIBUSER_ORP_BASE + 1);// mbr 0x41, ORP Calib Standard mV
        public static ushort MBR_CALIBUSER_ORP_MEASUREDMV = (ushort)(MBR_CALIBUSER_ORP_BASE + 2);// mbr 0x42, ORP Calib Measured mV (read only)

        /// <summary>
        /// Factory reset and system reset are each a one-register block, at decimal 80 and 81. The
        /// trailing comments give those addresses in decimal even though they are padded to four
        /// digits.
        /// </summary>
        public static ushort MBR_FACTORYRESET_NUM = 1; // 1 registers (0-0)
        public static ushort MBR_FACTORYRESET_BASE = 80;// mbr 0080
        public static ushort MBR_FACTORYRESET = MBR_FACTORYRESET_BASE;// mbr 0080

        public static ushort MBR_SYSTEMRESET_NUM = 1; // 1 registers (0-0)
        public static ushort MBR_SYSTEMRESET_BASE = 81;// mbr 0081
        public static ushort MBR_SYSTEMRESET = MBR_SYSTEMRESET_BASE;// mbr 0081

        /// <summary>
        /// The USART block is eight consecutive registers from 0x0200 (512). It has no BASE field,
        /// so MBR_USART_ADDRESS serves as the start of a NUM-register read.
        /// </summary>
        public static ushort MBR_USART_NUM = 8; // 8 registers (0-7)
        public static ushort MBR_USART_ADDRESS = 0x0200;// mbr 0512
        /// <summary>
        /// The baud-rate, protocol, parity, data-bit and stop-bit registers take the SERCOMM_*
        /// codes above, not literal rates or bit counts; 9600 bps, for example, is written as 3.
        /// </summary>
        public static ushort MBR_USART_BAUDRATE = 0x0201;// mbr 0513
        public static ushort MBR_USART_PROTOCOL = 0x0202;// mbr 0514
        public static ushort MBR_USART_PARITY = 0x0203;// mbr 0515
        public static ushort MBR_USART_DATABITS = 0x0204;// mbr 0516
        public static ushort MBR_USART_STOPBITS = 0x0205;// mbr 0517
        public static ushort MBR_USART_RESPONSEDELAY = 0x0206;// mbr 0518
        public static ushort MBR_USART_ACTIVEOUTPUTINTERVAL = 0x0207;// mbr 0519

        // public by devicemodel
        public static ushort MBR_DEVICE_NAMEVERSION_NUM = 4; // 4 registers
        /// <summary>
        /// Module name and version each span two registers, giving four registers, 0x0210–0x0213,
        /// in total.
        /// </summary>
        public static ushort MBR_DEVICE_MODULENAME1 = 0x0210; // 0x0210 0x0211
        public static ushort MBR_DEVICE_MODULENAME2 = 0x0211; // 0x0210 0x0211
        public static ushort MBR_DEVICE_VERSION1 = 0x0212; // 0x0212 0x0213
        public static ushort MBR_DEVICE_VERSION2 = 0x0213; // 0x0212 0x0213

        //debug module
        public static ushort MBR_D_MODINFO_NUM = 4; // 4 registers (0-3)
        /// <summary>
        /// Four debug module-info registers, 0xF000–0xF003, named as year, month-day, hour-minute
        /// and product-ID words.
        /// </summary>
        public static ushort MBR_D_MODINFO_YYYY = 0xF000;// mbr 61440
        public static ushort MBR_D_MODINFO_MMDD = 0xF001;// mbr 61441
        public static ushort MBR_D_MODINFO_HHMM = 0xF002;// mbr 61442
        public static ushort MBR_D_MODINFO_PRODUCTID = 0xF003;// mbr 61443

        /// <summary>
        /// The password block starts at 0xF005, one past the end of the module-info block, so
        /// 0xF004 belongs to neither block.
        /// </summary>
        public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM = 2; // 2 registers
        public static ushort MBR_D_DEBUGENABLE_PASSWORD1 = 0xF005;// mbr 61445
        public static ushort MBR_D_DEBUGENABLE_PASSWORD2 = 0xF006;// mbr 61446

        /// <summary>
        /// Two factory-config registers, at 0xF010 and 0xF011, take the CONST_SENSORTYPE_* and
        /// CONST_TEMPSENSOR_* codes respectively.
        /// </summary>
        public static ushort MBR_FACTORYCONFIG_NUM = 2; // 2 registers
        public static ushort MBR_FACTORYCONFIG_BASE = 0xF010;// mbr 61456
        public static ushort MBR_FACTORYCONFIG_SENSORTYPE = MBR_FACTORYCONFIG_BASE;// mbr 61456
        public static ushort MBR_FACTORYCONFIG_TEMPSENSOR = (ushort)(MBR_FACTORYCONFIG_BASE + 1);// mbr 61457

        /// <summary>
        /// Raw ADC points for the voltage input at -1000, 0 and +1000 mV fill three registers,
        /// 0xF040–0xF042. The count uses the REG_ prefix while the base uses MBR_.
        /// </summary>
        public static ushort REG_CALIBRAW_VOLT_NUM = 3; // 3 registers (0-2)
        public static ushort MBR_CALIBRAW_VOLT_BASE = 0xF040;// mbr 61504
        public static ushort REG_CALIB_RAWAD_VOLT_NEG1000MV = MBR_CALIBRAW_VOLT_BASE; // mbr 61504
        public static ushort REG_CALIB_RAWAD_VOLT_0MV = (ushort)(MBR_CALIBRAW_VOLT_BASE + 1); // mbr 61505
        public static ushort REG_CALIB_RAWAD_VOLT_POS1000MV = (ushort)(MBR_CALIBRAW_VOLT_BASE + 2); // mbr 61506

        /// <summary>
        /// Two raw ADC points for the PT1000 input, at 1000 and 1200 ohm, sit at 0xF050 and 0xF051.
        /// </summary>
        public static ushort REG_CALIBRAW_PT1K_NUM = 2; // 2 registers (0-1)
        public static ushort MBR_CALIBRAW_PT1K_BASE = 0xF050;// mbr 61520
        public static ushort REG_CALIB_RAWAD_PT1K_1000OHM = MBR_CALIBRAW_PT1K_BASE; // mbr 61520
        public static ushort REG_CALIB_RAWAD_PT1K_1200OHM = (ushort)(MBR_CALIBRAW_PT1K_BASE + 1); // mbr 61521

        /// <summary>
        /// The 32 registers from 0xF200 hold 16 floats, since each 32-bit IEEE754 value needs two
        /// 16-bit registers. Offsets therefore step by 2: EX15 sits at base + 30 = 0xF21E, and its
        /// second word at 0xF21F closes the block.
        /// </summary>
        public static ushort MBR_DEBUG_FLOAT_NUM = 32; // 32 registers (00-31)
        public static ushort MBR_DEBUG_FLOAT_BASE = 0xF200;// mbr 61952
        /// <summary>
        /// Per its comment this slot holds an ADC count, yet it still takes two registers like
        /// every other slot, so the next value starts at base + 2.
        /// </summary>
        public static ushort MBR_DEBUG_FLOAT_FINALTEMPNTCRAWAD = MBR_DEBUG_FLOAT_BASE;// mbr 61952, debug ADC(int)
        public static ushort MBR_DEBUG_FLOAT_FINALTEMPNTC = (ushort)(MBR_DEBUG_FLOAT_BASE + 2); // mbr 61954,  Actual temp before compensate
        public static ushort MBR_DEBUG_FLOAT_FINALTEMPPT1000RAWAD = (ushort)(MBR_DEBUG_FLOAT_BASE + 4);  // mbr 61956, debug ADC(int)
        public static ushort MBR_DEBUG_FLOAT_FINALTEMPPT1000 = (ushort)(MBR_DEBUG_FLOAT_BASE + 6); // mbr 61958, Actual temp before compensate
        public static ushort MBR_DEBUG_FLOAT_PHORPVOLTAD = (ushort)(MBR_DEBUG_FLOAT_BASE + 8); // mbr 61960
        public static ushort MBR_DEBUG_FLOAT_PHORPVOLTINMVTX = (ushort)(MBR_DEBUG_FLOAT_BASE + 10); // mbr 61962
        public static ushort MBR_DEBUG_FLOAT_EX06 = (ushort)(MBR_DEBUG_FLOAT_BASE + 12); // mbr 61964
        public static ushort MBR_DEBUG_FLOAT_EX07 = (ushort)(MBR_DEBUG_FLOAT_BASE + 14); // mbr 61966
        public static ushort MBR_DEBUG_FLOAT_EX08 = (ushort)(MBR_DEBUG_FLOAT_BASE + 16); // mbr 61968
        public static ushort MBR_DEBUG_FLOAT_EX09 = (ushort)(MBR_DEBUG_FLOAT_BASE + 18); // mbr 61970
        public static ushort MBR_DEBUG_FLOAT_EX10 = (ushort)(MBR_DEBUG_FLOAT_BASE + 20); // mbr 61972
        public static ushort MBR_DEBUG_FLOAT_EX11 = (ushort)(MBR_DEBUG_FLOAT_BASE + 22); // mbr 61974
        public static ushort MBR_DEBUG_FLOAT_EX12 = (ushort)(MBR_DEBUG_FLOAT_BASE + 24); // mbr 61976
        public static ushort MBR_DEBUG_FLOAT_EX13 = (ushort)(MBR_DEBUG_FLOAT_BASE + 26); // mbr 61978
        public static ushort MBR_DEBUG_FLOAT_EX14 = (ushort)(MBR_DEBUG_FLOAT_BASE + 28); // mbr 61980
        public static ushort MBR_DEBUG_FLOAT_EX15 = (ushort)(MBR_DEBUG_FLOAT_BASE + 30); // mbr 61982

        /// <summary>
        /// Fills every option list once. The order of the Add calls sets the order in which entries
        /// appear in each list.
        /// </summary>
        static DigiPHDataModel()
        {
            /*
            commBaudrate
            */
            commBaudrate = new ArrayList();

            // Each entry is a new DataItem, so no two lists share an entry object.
            DataItem item1 = new DataItem();
            item1.name = "1200bps";
            item1.value = SERCOMM_BAUDRATE_1200;
            commBaudrate.Add(item1);

            DataItem item2 = new DataItem();
            item2.name = "2400bps";
            item2.value = SERCOMM_BAUDRATE_2400;
            commBaudrate.Add(item2);

            DataItem item3 = new DataItem();
            item3.name = "4800bps";
            item3.value = SERCOMM_BAUDRATE_4800;
            commBaudrate.Add(item3);

            DataItem item4 = new DataItem();
            item4.name = "9600bps";
            item4.value = SERCOMM_BAUDRATE_9600;
            commBaudrate.Add(item4);

            DataItem item5 = new DataItem();
            item5.name = "19200bps";
            item5.value = SERCOMM_BAUDRATE_19200;
            commBaudrate.Add(item5);

            DataItem item6 = new DataItem();
            item6.name = "38400bps";
            item6.value = SERCOMM_BAUDRATE_38400;
            commBaudrate.Add(item6);
            /*
            commprotocol
            */
            commProtocol = new ArrayList();

            // The protocol list holds this single entry.
            DataItem item = new DataItem();
            item.name = "Modbus-RTU";
            item.value = SERCOMM_PROTOCOL_MODRTU;
            commProtocol.Add(item);

            // These nine lists are created before the language branch so that either branch can
            // append to them, and so that sensorType and tempSensor already exist when they are
            // filled after the branch.
            commParity = new ArrayList();
            commDatabits = new ArrayList();
            commStopbits = new ArrayList();
            userConfigTempUnit = new ArrayList();
            userConfigTempCompensateEn = new ArrayList();
            userConfigFloatByteOrder = new ArrayList();
            userConfigPHCalibGroup = new ArrayList();
            sensorType = new ArrayList();
            tempSensor = new ArrayList();

            /*
             * commParity
             */
            int languageIdx = Settings.Default.LANGUAGE_IDX;
            // Index 0 selects the Chinese labels, and any other value falls through to the English
            // labels. Both branches add the same codes in the same order, so only the label text
            // differs.
            if (languageIdx == 0)
            {
                // Chinese parity labels for codes 0, 1 and 2, in that order.
                DataItem item10 = new DataItem();
                item10.name = "无校验";
                item10.value = SERCOMM_PARITY_NONE;
                commParity.Add(item10);

                DataItem item11 = new DataItem();
                item11.name = "偶校验";
                item11.value = SERCOMM_PARITY_EVEN;
                commParity.Add(item11);

                DataItem item12 = new DataItem();
                item12.name = "奇校验";
                item12.value = SERCOMM_PARITY_ODD;
                commParity.Add(item12);

                /*
                 * commDatabits
                 */
                DataItem item20 = new DataItem();
                // Only 8 data bits are offered, as in the English branch.
                item20.name = "8位";
                item20.value = SERCOMM_DATABITS_8;
                commDatabits.Add(item20);

                /*
                 * commStopbits
                 */
                DataItem item30 = new DataItem();
                item30.name = "1位";
                item30.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(item30);

                DataItem item31 = new DataItem();
                item31.name = "2位";
                item31.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(item31);

                /*
                 * userConfigTempCompensateEn
                 */
                DataItem item50 = new DataItem();
                // Enable is added first, so the entry with code 0 leads the list.
                item50.name = "开启";
                item50.value = CONST_TEMPCOMPENSATEEN_ENABLE;
                userConfigTempCompensateEn.Add(item50);

                DataItem item51 = new DataItem();
                item51.name = "关闭";
                item51.value = CONST_TEMPCOMPENSATEEN_DISABLE;
                userConfigTempCompensateEn.Add(item51);

                /*
                 * userConfigTempUnit
                 */
                DataItem item60 = new DataItem();
                item60.name = "摄氏度(℃)";
                item60.value = CONST_TEMPUNIT_C;
                userConfigTempUnit.Add(item60);

                DataItem item61 = new DataItem();
                item61.name = "华氏度(℉)";
                item61.value = CONST_TEMPUNIT_F;
                userConfigTempUnit.Add(item61);

                /*
                 * userConfigFloatByteOrder
                 */
                DataItem item70 = new DataItem();
                // The four byte-order entries are added in code order 0–3, so list position
                // matches code here.
                item70.name = "IEEE754-大端模式[A,B,C,D]";
                item70.value = CONST_FLOATBYTEORDER_IEEE754_BIGENDIAN;
                userConfigFloatByteOrder.Add(item70);

                DataItem item71 = new DataItem();
                item71.name = "IEEE754-小端模式[D,C,B,A]";
                item71.value = CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIAN;
                userConfigFloatByteOrder.Add(item71);

                DataItem item72 = new DataItem();
                item72.name = "IEEE754-大端字节交换[B,A,D,C]";
                item72.value = CONST_FLOATBYTEORDER_IEEE754_BIGENDIANWORDSWAP;
                userConfigFloatByteOrder.Add(item72);

                DataItem item73 = new DataItem();
                item73.name = "IEEE754-小端字节交换[C,D,A,B]";
                item73.value = CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP;
                userConfigFloatByteOrder.Add(item73);

                /*
                 * userConfigPHCalibGroup
                 */
                DataItem item80 = new DataItem();
                // Labels for calibration groups 0 and 1.
                item80.name = "校准组0";
                item80.value = CONST_PHCALIBGROUP0;
                userConfigPHCalibGroup.Add(item80);

                DataItem item81 = new DataItem();
                item81.name = "校准组1";
                item81.value = CONST_PHCALIBGROUP1;
                userConfigPHCalibGroup.Add(item81);
            }
            else
            {
                // English labels, each carrying the same code as its counterpart in the Chinese
                // branch.
                DataItem item10 = new DataItem();
                item10.name = "NONE";
                item10.value = SERCOMM_PARITY_NONE;
                commParity.Add(item10);

                DataItem item11 = new DataItem();
                item11.name = "EVEN";
                item11.value = SERCOMM_PARITY_EVEN;
                commParity.Add(item11);

                DataItem item12 = new DataItem();
                item12.name = "ODD";
                item12.value = SERCOMM_PARITY_ODD;
                commParity.Add(item12);

                /*
                 * commDatabits
                 */
                DataItem item20 = new DataItem();
                item20.name = "8 Bit";
                item20.value = SERCOMM_DATABITS_8;
                commDatabits.Add(item20);

                /*
                 * commStopbits
                 */
                DataItem item30 = new DataItem();
                item30.name = "1 Bit";
                item30.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(item30);

                DataItem item31 = new DataItem();
                item31.name = "2 Bit";
                item31.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(item31);

                /*
                 * userConfigTempCompensateEn
                 */
                DataItem item50 = new DataItem();
                item50.name = "Enable";
                item50.value = CONST_TEMPCOMPENSATEEN_ENABLE;
                userConfigTempCompensateEn.Add(item50);

                DataItem item51 = new DataItem();
                item51.name = "Disable";
                item51.value = CONST_TEMPCOMPENSATEEN_DISABLE;
                userConfigTempCompensateEn.Add(item51);

                /*
                 * userConfigTempUnit
                 */
                DataItem item60 = new DataItem();
                item60.name = "Celsius(℃)";
                item60.value = CONST_TEMPUNIT_C;
                userConfigTempUnit.Add(item60);

                DataItem item61 = new DataItem();
                item61.name = "Fahrenheit(℉)";
                item61.value = CONST_TEMPUNIT_F;
                userConfigTempUnit.Add(item61);

                /*
                 * userConfigFloatByteOrder
                 */
                DataItem item70 = new DataItem();
                // The bracketed byte order is what tells the entries apart; for example, [B,A,D,C]
                // is code 2.
                item70.name = "IEEE754-BigEndian[A,B,C,D]";
                item70.value = CONST_FLOATBYTEORDER_IEEE754_BIGENDIAN;
                userConfigFloatByteOrder.Add(item70);

                DataItem item71 = new DataItem();
                item71.name = "IEEE754-LittleEndian[D,C,B,A]";
                item71.value = CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIAN;
                userConfigFloatByteOrder.Add(item71);

                DataItem item72 = new DataItem();
                item72.name = "IEEE754-BigEndianByteSwap[B,A,D,C]";
                item72.value = CONST_FLOATBYTEORDER_IEEE754_BIGENDIANWORDSWAP;
                userConfigFloatByteOrder.Add(item72);

                DataItem item73 = new DataItem();
                item73.name = "IEEE754-LittleEndianByteSwap[C,D,A,B]";
                item73.value = CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP;
                userConfigFloatByteOrder.Add(item73);

                /*
                 * userConfigPHCalibGroup
                 */
                DataItem item80 = new DataItem();
                item80.name = "Group 0";
                item80.value = CONST_PHCALIBGROUP0;
                userConfigPHCalibGroup.Add(item80);

                DataItem item81 = new DataItem();
                item81.name = "Group 1";
                item81.value = CONST_PHCALIBGROUP1;
                userConfigPHCalibGroup.Add(item81);
            }

            /*
             * sensorType
             */
            DataItem item90 = new DataItem();
            // The sensor-type and temperature-sensor lists are filled after the branch, so their
            // labels do not depend on the language setting.
            item90.name = "DigiPH";
            item90.value = CONST_SENSORTYPE_DIGIPH;
            sensorType.Add(item90);

            DataItem item91 = new DataItem();
            item91.name = "DigiORP";
            item91.value = CONST_SENSORTYPE_DIGIORP;
            sensorType.Add(item91);

            /*
             * tempSensor
             */
            DataItem item100 = new DataItem();
            // The NTC label keeps its Chinese text in both languages because this step runs
            // outside the language branch.
            item100.name = "NTC-热敏电阻";
            item100.value = CONST_TEMPSENSOR_NTC;
            tempSensor.Add(item100);

            DataItem item101 = new DataItem();
            item101.name = "PT1K-PT1000";
            item101.value = CONST_TEMPSENSOR_PT1000;
            tempSensor.Add(item101);
        }
    }
}
