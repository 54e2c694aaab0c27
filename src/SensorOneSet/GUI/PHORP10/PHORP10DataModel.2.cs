/*
 * Defines the numeric codes and register addresses used to read and configure one device over
 * Modbus, and builds, once, the lists of display-name and code pairs that selection controls can
 * bind to. Every member is static, so all callers share one copy of each list and each value. The
 * static constructor fills the ten ArrayLists the first time any member of the class is touched.
 * At that moment it reads the language setting to choose Chinese or English labels for parity,
 * data bits, stop bits and temperature compensation. Each list entry is a DataItem whose value is
 * a device code, so code that reads a selection should use that value rather than the list
 * position.
 */
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;
using System;
using System.Collections;

namespace Com.DrasaRen.SensorOneSet.GUI.PHORP10
{
    /// <summary>
    /// There is no instance state, so an instance carries no data of its own. The lists are public
    /// and mutable, so an Add or Clear made anywhere changes what every user of this class sees.
    /// </summary>
    public class PHORP10DataModel
        {
        // communication baud rate
        public static ArrayList commBaudrate = new ArrayList();
        // communication protocol
        public static ArrayList commProtocol = new ArrayList();
        // communication parity
        public static ArrayList commParity = new ArrayList();
        // communication data bits
        public static ArrayList commDatabits = new ArrayList();
        // communication stop bits
        public static ArrayList commStopbits = new ArrayList();
        // temperate compensate enable
        public static ArrayList tempCompensateEnable = new ArrayList();
        // analog output selection
        public static ArrayList analogOutputSel = new ArrayList();
        // sensor type
        public static ArrayList sensorType = new ArrayList();
        // output type
        public static ArrayList outputType = new ArrayList();
        // measurement upper range
        public static ArrayList msUpperRange = new ArrayList();

        // product number infomation
        public readonly static ushort MODULEINFO_PRODUCT_SERIES = 0x0351;
        /// <summary>
        /// MODULEINFO_PRODUCT_NUMBER is a const, so its value is copied into calling code when that
        /// code is compiled, while the readonly statics around it are read at run time. Changing it
        /// therefore needs the callers rebuilt too.
        /// </summary>
        public const ushort MODULEINFO_PRODUCT_NUMBER = 0x0A;
        public readonly static ushort MODULEINFO_VERSION_HARDWARE = 0x0001;
        public readonly static ushort MODULEINFO_VERSION_SOFTWARE = 0x0000;

        // communication baud rate
        public readonly static ushort SERCOMM_BAUDRATE_1200   = 0x0000;
        /// <summary>
        /// Baud rate codes run 0 to 7 in ascending rate order. The device takes the code, not the
        /// rate, so 9600 bps is written as 3.
        /// </summary>
        public readonly static ushort SERCOMM_BAUDRATE_2400   = 0x0001;
        public readonly static ushort SERCOMM_BAUDRATE_4800   = 0x0002;
        public readonly static ushort SERCOMM_BAUDRATE_9600   = 0x0003;
        public readonly static ushort SERCOMM_BAUDRATE_19200  = 0x0004;
        public readonly static ushort SERCOMM_BAUDRATE_38400  = 0x0005;
        public readonly static ushort SERCOMM_BAUDRATE_57600  = 0x0006;
        public readonly static ushort SERCOMM_BAUDRATE_115200 = 0x0007;

        // communication protocol
        public readonly static ushort SERCOMM_PROTOCOL_MODRTU            = 0x0000; // Modbus-RTU
        /// <summary>
        /// Protocol codes run 0 to 4, but the static constructor offers only code 0, Modbus-RTU, in
        /// commProtocol.
        /// </summary>
        public readonly static ushort SERCOMM_PROTOCOL_MODASC            = 0x0001; // Modbus-ASCII
        public readonly static ushort SERCOMM_PROTOCOL_ADAM              = 0x0002; // ADAM
        public readonly static ushort SERCOMM_PROTOCOL_ADAMCHECKSUM      = 0x0003; // ADAM-Checksum
        public readonly static ushort SERCOMM_PROTOCOL_UDF_ZENRANO = 0x0004; // UDF

        // communication parity
        public readonly static ushort SERCOMM_PARITY_NONE = 0x0000; // None
        /// <summary>
        /// Parity codes match the list positions built below in either language: NONE at 0, EVEN at
        /// 1, ODD at 2.
        /// </summary>
        public readonly static ushort SERCOMM_PARITY_EVEN = 0x0001; // Even
        public readonly static ushort SERCOMM_PARITY_ODD  = 0x0002; // Odd

        // communication data bits
        public readonly static ushort SERCOMM_DATABITS_7  = 0x0000; // 7
        /// <summary>
        /// Data bits and stop bits are coded from zero, so 8 data bits is code 1 and 2 stop bits is
        /// code 1, never the bit count itself.
        /// </summary>
        public readonly static ushort SERCOMM_DATABITS_8  = 0x0001; // 8

        // communication stop bits
        public readonly static ushort SERCOMM_STOPBITS_1  = 0x0000; // 1
        public readonly static ushort SERCOMM_STOPBITS_2  = 0x0001; // 2

        // Temperature compensate enable
        public static int CONST_TEMPCOMPENSATEEN_TEMP        = 0x0000; // External temperature sensor
        /// <summary>
        /// These option codes are plain mutable int statics, unlike the readonly ushort serial
        /// codes above, so any code may reassign them. List entries keep the values copied when the
        /// static constructor ran.
        /// </summary>
        public static int CONST_TEMPCOMPENSATEEN_DISABLE     = 0x0001; // Disabled
        public static int CONST_TEMPCOMPENSATEEN_TEMP_ONBOARD= 0x0002; // Onboard temperature sensor

        // Analog output selection
        public static int CONST_ANALOGOUTPUTSEL_PH      = 0x0000; // PH
        /// <summary>
        /// Codes 0 and 1 select what the analog output follows, and analogOutputSel lists them in
        /// this order.
        /// </summary>
        public static int CONST_ANALOGOUTPUTSEL_ORP     = 0x0001; // ORP

        // Sensor type
        public static int CONST_SENSORTYPE_PH = 0x0000; 

        // Output Type
        public static int CONST_OUTPUTTYPE_U       = 0x0000; // U
        /// <summary>
        /// Output type codes 0 to 3 pair voltage (U) or current (I) with or without RS485, and code
        /// 4 is RS485 alone. outputType lists all five in code order.
        /// </summary>
        public static int CONST_OUTPUTTYPE_U_RS485 = 0x0001; // U + RS485
        public static int CONST_OUTPUTTYPE_I       = 0x0002; // I
        public static int CONST_OUTPUTTYPE_I_RS485 = 0x0003; // I + RS485
        public static int CONST_OUTPUTTYPE_RS485   = 0x0004; // RS485

        // PHRange:0-14PH
        public static int CONST_PHRANGE_0_14PH = 0x0000;

        // Debug Enable
        public static ushort DEBUGENABLE_PASSWORD1 = 0x079D; // 1949
        public static ushort DEBUGENABLE_PASSWORD2 = 0x07A1; // 1953

        // Factory calibration AD code
        public static short FACTORY_AD_PH4_LOW     = -230;
        /// <summary>
        /// Each LOW/HIGH pair bounds a 20-count window of raw AD code. PH4 spans -230 to -210
        /// around -220, PH7 spans -10 to +10 around 0, and the last pair spans +210 to +230,
        /// mirroring PH4 about zero.
        /// </summary>
        public static short FACTORY_AD_PH4_HIGH    = -210;
        public static short FACTORY_AD_PH7_LOW     = - 10;
        public static short FACTORY_AD_PH7_HIGH    = +10;
        public static short FACTORY_AD_PHORP10_LOW = +210;
        public static short FACTORY_AD_PHORP10_HIGH= +230;


        // DAC Mode
        public static ushort CONST_DACMODE_NORMAL  = 0x0000;
        /// <summary>
        /// DAC mode codes run 0 to 2. MBR_DACMODE below is a one-register group, per
        /// MBR_DACMODE_NUM.
        /// </summary>
        public static ushort CONST_DACMODE_MIN     = 0x0001;
        public static ushort CONST_DACMODE_MAX     = 0x0002;

        // Register:Measure Value
        public static ushort REG_MEAS_NUM   = 0x0006;
        /// <summary>
        /// Each *_NUM field equals the count of consecutive addresses in its group. Here 6 covers
        /// 0x0000 to 0x0005, starting with the temperature register.
        /// </summary>
        public static ushort REG_MEAS_TEMP  = 0x0000;
        public static ushort REG_MEAS_PH    = 0x0001;
        public static ushort REG_MEAS_ORP   = 0x0002;
        public static ushort REG_MEAS_EX0   = 0x0003;
        public static ushort REG_MEAS_EX1   = 0x0004;
        public static ushort REG_MEAS_EX2   = 0x0005;

        // Register:Sensor User Config
        public static ushort REG_SNRUSRCFG_NUM   = 0x0002;
        /// <summary>
        /// The two user config addresses, 0x0020 and 0x0021, are consecutive, matching
        /// REG_SNRUSRCFG_NUM of 2.
        /// </summary>
        public static ushort REG_SNRUSRCFG_TEMPCOMPENSATEENABLE = 0x0020;
        public static ushort REG_SNRUSRCFG_ANALOGOUTPUTSEL    = 0x0021;

        // Register:SensorCalib - PH
        public static ushort REG_PHCALIB_NUM    = 0x0002;
        public static ushort REG_PHCALIB_401     = 0x0030;
        public static ushort REG_PHCALIB_700     = 0x0031;
        public static ushort REG_PHCALIB_1001    = 0x0032;

        // MODBUS Register:Comm Settings
        public static ushort MBR_USART_NUM                    = 0x0008;
        /// <summary>
        /// The eight addresses from MBR_USART_ADDRESS at 0x0200 to MBR_USART_ACTIVEOUTPUTINTERVAL
        /// at 0x0207 are consecutive, which MBR_USART_NUM of 8 matches.
        /// </summary>
        public static ushort MBR_USART_ADDRESS                = 0x0200;
        public static ushort MBR_USART_BAUDRATE               = 0x0201;
        public static ushort MBR_USART_PROTOCOL               = 0x0202;
        public static ushort MBR_USART_PARITY                 = 0x0203;
        public static ushort MBR_USART_DATABITS               = 0x0204;
        public static ushort MBR_USART_STOPBITS               = 0x0205;
        public static ushort MBR_USART_RESPONSEDELAY          = 0x0206;
        public static ushort MBR_USART_ACTIVEOUTPUTINTERVAL   = 0x0207;

        // MODBUS Register:DeviceName and Version
        public static ushort MBR_DEVICE_NAMEVERSION_NUM       = 0x0004;
        /// <summary>
        /// Four consecutive addresses, 0x0210 to 0x0213: two for the module name and two for the
        /// version, matching MBR_DEVICE_NAMEVERSION_NUM.
        /// </summary>
        public static ushort MBR_DEVICE_MODULENAME1           = 0x0210;
        public static ushort MBR_DEVICE_MODULENAME2           = 0x0211;
        public static ushort MBR_DEVICE_VERSION1              = 0x0212;
        public static ushort MBR_DEVICE_VERSION2              = 0x0213;

        // MODBUS Register:AddtionalConfig
        public static ushort MBR_ADDTCFG_NUM                  = 0x0001;
        /// <summary>
        /// This one-register group sits at 0xEF00, apart from the serial block at 0x0200.
        /// </summary>
        public static ushort MBR_USART_SWITCHADDRESS          = 0xEF00;

        // MODBUS Register:D_ModuleInfo
        public static ushort MBR_D_MODINFO_NUM                = 0x0004;
        /// <summary>
        /// Four consecutive addresses from 0xF000 to 0xF003, matching MBR_D_MODINFO_NUM of 4.
        /// </summary>
        public static ushort MBR_D_MODINFO_YYYY               = 0xF000;
        public static ushort MBR_D_MODINFO_MMDD               = 0xF001;
        public static ushort MBR_D_MODINFO_HHMM               = 0xF002;
        public static ushort MBR_D_MODINFO_PRODUCTID          = 0xF003;

        // MODBUS Register:Debug Settings
        public static ushort MBR_D_MEASUREMODE                = 0xF010;
        public static ushort MBR_D_RESTART                    = 0xF011;
        public static ushort MBR_D_SYSTEMOFFSET               = 0xF012;
        public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM   = 0x0002;
        /// <summary>
        /// The password pair at 0xF005 and 0xF006 is two consecutive addresses, matching
        /// MBR_D_DEBUGENABLE_PASSWORD_NUM of 2.
        /// </summary>
        public static ushort MBR_D_DEBUGENABLE_PASSWORD1      = 0xF005;
        public static ushort MBR_D_DEBUGENABLE_PASSWORD2      = 0xF006;

        public static ushort MBR_SENSORDEF_NUM                = 0x0003;
        /// <summary>
        /// Three consecutive addresses, 0xF010 to 0xF012, matching MBR_SENSORDEF_NUM. The static
        /// constructor builds sensorType, outputType and msUpperRange from the CONST_SENSORTYPE,
        /// CONST_OUTPUTTYPE and CONST_PHRANGE codes.
        /// </summary>
        public static ushort MBR_SENSORDEF_SENSORTYPE         = 0xF010;
        public static ushort MBR_SENSORDEF_OUTPUTTYPE         = 0xF011;
        public static ushort MBR_SENSORDEF_MSUPPERRANGE       = 0xF012;

        // MODBUS Register:Factory Settings
        public static ushort MBR_FACTORYMEAS_NUM              = 0x0001;
        public static ushort MBR_FACTORYMEAS_MSFACTORYRAWAD   = 0xF020;

        // MODBUS Register:DACMode
        public static ushort MBR_DACMODE_NUM                  = 0x0001;
        public static ushort MBR_DACMODE                      = 0xF02F;

        // MODBUS Register:DACCalibIdx
        public static ushort MBR_DACCALIBIDX_NUM              = 0x0004;
        /// <summary>
        /// VLOT, VHIT, ILOT and IHIT occupy four consecutive addresses, 0xF030 to 0xF033, matching
        /// MBR_DACCALIBIDX_NUM.
        /// </summary>
        public static ushort MBR_DACCALIBIDX_VLOT             = 0xF030;
        public static ushort MBR_DACCALIBIDX_VHIT             = 0xF031;
        public static ushort MBR_DACCALIBIDX_ILOT             = 0xF032;
        public static ushort MBR_DACCALIBIDX_IHIT             = 0xF033;

        // Register:SensorCalib - ORP
        public static ushort REG_ORPCALIB_NUM                 = 0x0003;
        /// <summary>
        /// Three consecutive addresses at 0xF040 to 0xF042 hold the -1000 mV, 0 mV and +1000 mV
        /// points, matching REG_ORPCALIB_NUM of 3.
        /// </summary>
        public static ushort REG_ORPCALIB_NEG1000MV           = 0xF040;
        public static ushort REG_ORPCALIB_0MV                 = 0xF041;
        public static ushort REG_ORPCALIB_POS1000MV           = 0xF042;

        /// <summary>
        /// Runs once per application domain, before the first access to any static member, so the
        /// language index is read only then. A later change to LANGUAGE_IDX does not relabel these
        /// lists while the program keeps running. Each list starts empty and is filled here in
        /// display order.
        /// </summary>
        static PHORP10DataModel()
        {
            // communication baud rate 
            DataItem item = new DataItem();
            // Only six entries, 1200 to 38400 bps, are listed. Because they start at code 0 and
            // rise by one, the position in the list equals the code: index 3 holds 9600 bps with
            // code 3.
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

            // communication protocol
            item = new DataItem();
            // Only Modbus-RTU is offered, so commProtocol has a single entry with code 0.
            item.name = "Modbus-RTU";
            item.value = SERCOMM_PROTOCOL_MODRTU;
            commProtocol.Add(item);

            // communication parity
            int language = Settings.Default.LANGUAGE_IDX;
            // Any language index other than Chinese gets the English labels. The codes stored are
            // the same in both branches; only the text differs.
            if (language == (int)Constant.LanguageSelect.Chinese)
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

            // communication data bits
            if (language == (int)Constant.LanguageSelect.Chinese)
            {
                // Only 8 data bits is offered, so commDatabits has a single entry at position 0
                // whose value is code 1. Mapping a selection by its position would give 0, which
                // is the 7-bit code.
                item = new DataItem();
                item.name = "8位";
                item.value = SERCOMM_DATABITS_8;
                commDatabits.Add(item);

                // communication stop bits
                item = new DataItem();
                item.name = "1位";
                item.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(item);
                item = new DataItem();
                item.name = "2位";
                item.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(item);

                // Temperature compensation labels are also chosen inside this language branch.
                // Entries are added in code order 0, 1, 2, so position and code agree.
                item = new DataItem();
                item.name = "外部温度传感器";
                item.value = CONST_TEMPCOMPENSATEEN_TEMP;
                tempCompensateEnable.Add(item);
                item = new DataItem();
                item.name = "关闭";
                item.value = CONST_TEMPCOMPENSATEEN_DISABLE;
                tempCompensateEnable.Add(item);
                item = new DataItem();
                item.name = "板上温度传感器";
                item.value = CONST_TEMPCOMPENSATEEN_TEMP_ONBOARD;
                tempCompensateEnable.Add(item);
            }
            else
            {
                item = new DataItem();
                item.name = "8 Bit";
                item.value = SERCOMM_DATABITS_8;
                commDatabits.Add(item);

                // communication stop bits
                item = new DataItem();
                item.name = "1 Bit";
                item.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(item);
                item = new DataItem();
                item.name = "2 Bit";
                item.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(item);

                item = new DataItem();
                // The English label for code 0 carries the external sensor's parameters in its
                // text; the Chinese label for the same code does not.
                item.name = "External Temp.Sensor(NTC=10K,B=3950)";
                item.value = CONST_TEMPCOMPENSATEEN_TEMP;
                tempCompensateEnable.Add(item);
                item = new DataItem();
                item.name = "Disabled";
                item.value = CONST_TEMPCOMPENSATEEN_DISABLE;
                tempCompensateEnable.Add(item);
                item = new DataItem();
                item.name = "Onboard Temp.Sensor";
                item.value = CONST_TEMPCOMPENSATEEN_TEMP_ONBOARD;
                tempCompensateEnable.Add(item);
            }

            // Analog output selection
            item = new DataItem();
            // Analog output choices use the same labels in every language and are added in code
            // order, 0 then 1.
            item.name = "PH";
            item.value = CONST_ANALOGOUTPUTSEL_PH;
            analogOutputSel.Add(item);
            item = new DataItem();
            item.name = "ORP";
            item.value = CONST_ANALOGOUTPUTSEL_ORP;
            analogOutputSel.Add(item);

            item = new DataItem();
            // sensorType, outputType and msUpperRange are built outside the language check, so
            // their labels are the same fixed text whatever LANGUAGE_IDX holds. sensorType gets
            // one entry, with code 0.
            item.name = "土壤PH值+温度";
            item.value = CONST_SENSORTYPE_PH;
            sensorType.Add(item);

            item = new DataItem();
            // Five output types are added in code order 0 to 4, so a position in outputType equals
            // its code.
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

            // upper value
            item = new DataItem();
            // msUpperRange gets one entry, with code CONST_PHRANGE_0_14PH, which is 0, so position
            // and code agree here too.
            item.name = "0-14PH";
            item.value = CONST_PHRANGE_0_14PH;
            msUpperRange.Add(item);
        }

        }

}
