/*
 * Defines the Modbus register addresses, block sizes and setting codes for a pH sensor module, and
 * builds the option lists its settings screens show. The static constructor runs once, before the
 * class is first used. It fills each static ArrayList with DataItem entries that pair a display
 * label with the code written to the device. It reads the language setting only at that moment, so
 * a later language change does not relabel lists that are already built.
 */
using System;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;
using System.Collections;

namespace Com.DrasaRen.SensorOneSet.GUI.PH10
{
    /// <summary>
    /// All members are static, so every screen shares one set of lists and constants. The fields
    /// that are not readonly or const can be reassigned at runtime, and every reader then sees the
    /// new value.
    /// </summary>
    public class PH10DataModel
    {
        ////////////////////////////////////////////////////////////////////////////////
        // Common Definition
        ////////////////////////////////////////////////////////////////////////////////
        #region com_def

        public static ArrayList commBaudrate = new ArrayList();
        /// <summary>
        /// The constructor gives this list only a Modbus-RTU entry, although five protocol codes
        /// are defined below.
        /// </summary>
        public static ArrayList commProtocol = new ArrayList();
        /// <summary>
        /// The parity labels depend on the language setting, but the codes stay 0 to 2 in both
        /// languages.
        /// </summary>
        public static ArrayList commParity = new ArrayList();
        /// <summary>
        /// Holds only the 8-bit entry, so list index 0 carries code 1. A control that uses the
        /// selected index as the register value would send 0 instead of 1, so read the item's
        /// value.
        /// </summary>
        public static ArrayList commDatabits = new ArrayList();
        /// <summary>
        /// Both stop-bit entries are added in code order, so list index and code match (0 for 1
        /// bit, 1 for 2 bits).
        /// </summary>
        public static ArrayList commStopbits = new ArrayList();

        /// <summary>
        /// Entries are added in code order: external sensor 0, disabled 1, onboard 2.
        /// </summary>
        public static ArrayList tempCompensateEnable = new ArrayList();

        /// <summary>
        /// Holds a single entry, and its label is the same for every language setting.
        /// </summary>
        public static ArrayList sensorType = new ArrayList();
        /// <summary>
        /// The five output-type labels are set without checking the language setting, so they look
        /// the same in every language.
        /// </summary>
        public static ArrayList outputType = new ArrayList();

        /// <summary>
        /// Holds only the 0-14 pH range, with code 0.
        /// </summary>
        public static ArrayList msUpperRange = new ArrayList();

        /// <summary>
        /// Module identity values for this product; the meaning of these numbers is not defined in
        /// this class.
        /// </summary>
        public static readonly UInt16 MODULEINFO_PRODUCT_SERIES = 848;
        public const UInt16 MODULEINFO_PRODUCT_NUMBER = 10;
        public static readonly UInt16 MODULEINFO_VERSION_HARDWARE = 1;
        public static readonly UInt16 MODULEINFO_VERSION_SOFTWARE = 0;

        /// <summary>
        /// Baud-rate codes are indexes, not bit rates: 9600 bps is sent as 3. The constructor lists
        /// only codes 0 to 5, so 57600 and 115200 are never offered.
        /// </summary>
        public static readonly UInt16 SERCOMM_BAUDRATE_1200 = (UInt16)(0);
        public static readonly UInt16 SERCOMM_BAUDRATE_2400 = (UInt16)(1);
        public static readonly UInt16 SERCOMM_BAUDRATE_4800 = (UInt16)(2);
        public static readonly UInt16 SERCOMM_BAUDRATE_9600 = (UInt16)(3);
        public static readonly UInt16 SERCOMM_BAUDRATE_19200 = (UInt16)(4);
        public static readonly UInt16 SERCOMM_BAUDRATE_38400 = (UInt16)(5);
        public static readonly UInt16 SERCOMM_BAUDRATE_57600 = (UInt16)(6);
        public static readonly UInt16 SERCOMM_BAUDRATE_115200 = (UInt16)(7);
        /// <summary>
        /// These are the protocol codes held in the device register; only code 0 appears in the
        /// protocol list.
        /// </summary>
        public static readonly UInt16 SERCOMM_PROTOCOL_MODRTU = (UInt16)(0);
        public static readonly UInt16 SERCOMM_PROTOCOL_MODASC = (UInt16)(1);
        public static readonly UInt16 SERCOMM_PROTOCOL_ADAM = (UInt16)(2);
        public static readonly UInt16 SERCOMM_PROTOCOL_ADAMCHECKSUM = (UInt16)(3);
        public static readonly UInt16 SERCOMM_PROTOCOL_UDF_ZENRANO = (UInt16)(4);
        /// <summary>
        /// Parity codes are shared by the Chinese and English labels.
        /// </summary>
        public static readonly UInt16 SERCOMM_PARITY_NONE = (UInt16)(0);
        public static readonly UInt16 SERCOMM_PARITY_EVEN = (UInt16)(1);
        public static readonly UInt16 SERCOMM_PARITY_ODD = (UInt16)(2);
        /// <summary>
        /// In the data-bits code, 0 means 7 bits and 1 means 8 bits.
        /// </summary>
        public static readonly UInt16 SERCOMM_DATABITS_7 = (UInt16)(0);
        public static readonly UInt16 SERCOMM_DATABITS_8 = (UInt16)(1);
        /// <summary>
        /// In the stop-bits code, 0 means 1 bit and 1 means 2 bits.
        /// </summary>
        public static readonly UInt16 SERCOMM_STOPBITS_1 = (UInt16)(0);
        public static readonly UInt16 SERCOMM_STOPBITS_2 = (UInt16)(1);

        /// <summary>
        /// These codes are ints, while the serial codes are UInt16, so DataItem values come in two
        /// boxed types depending on the list.
        /// </summary>
        public static int CONST_TEMPCOMPENSATEEN_TEMP = 0;
        public static int CONST_TEMPCOMPENSATEEN_DISABLE = 1;
        public static int CONST_TEMPCOMPENSATEEN_TEMP_ONBOARD = 2;

        public static int CONST_SENSORTYPE_PH = 0;

        /// <summary>
        /// The output-type codes run 0 to 4, in the same order the constructor adds them to
        /// outputType.
        /// </summary>
        public static int CONST_OUTPUTTYPE_U = 0;
        public static int CONST_OUTPUTTYPE_U_RS485 = 1;
        public static int CONST_OUTPUTTYPE_I = 2;
        public static int CONST_OUTPUTTYPE_I_RS485 = 3;
        public static int CONST_OUTPUTTYPE_RS485 = 4;

        public static int CONST_PHRANGE_0_14PH = 0;

        

        /// <summary>
        /// This pair of values belongs with the two debug-enable password registers,
        /// MBR_D_DEBUGENABLE_PASSWORD1 and 2.
        /// </summary>
        public static UInt16 DEBUGENABLE_PASSWORD1 = 0x079D;
        public static UInt16 DEBUGENABLE_PASSWORD2 = 0x07A1;

        /// <summary>
        /// The low/high limits form three raw AD windows, each 20 counts wide. For example, pH 4
        /// spans -230 to -210, centred on -220. The pH 7 window is centred on 0, and the pH 10
        /// window on 220.
        /// </summary>
        public static Int16 FACTORY_AD_PH4_LOW = (Int16)(-230);
        public static Int16 FACTORY_AD_PH4_HIGH = (Int16)(-210);
        public static Int16 FACTORY_AD_PH7_LOW = (Int16)(-10);
        public static Int16 FACTORY_AD_PH7_HIGH = (Int16)(10);
        public static Int16 FACTORY_AD_PH10_LOW = (Int16)(210);
        public static Int16 FACTORY_AD_PH10_HIGH = (Int16)230;

        /// <summary>
        /// The DAC mode codes 0, 1 and 2 are the values meant for the MBR_DACMODE register.
        /// </summary>
        public static UInt16 CONST_DACMODE_NORMAL = (UInt16)0x0000;
        public static UInt16 CONST_DACMODE_MIN = (UInt16)0x0001;
        public static UInt16 CONST_DACMODE_MAX = (UInt16)0x0002;

        #endregion

        ////////////////////////////////////////////////////////////////////////////////
        // Register Soil 
        ////////////////////////////////////////////////////////////////////////////////
        #region ex1010_def

        // measure
        public static UInt16 CHANNEL_TOTALNUM_SNRINPUT = (UInt16)(3);

        /// <summary>
        /// The three measurement registers are 0x0000 to 0x0002, one per input channel, which
        /// matches CHANNEL_TOTALNUM_SNRINPUT = 3.
        /// </summary>
        public static UInt16 MBR_MEASVALUE_CHN0 = 0x0000;

        public static UInt16 MBR_MEASVALUE_CHN1 = 0x0001;

        public static UInt16 MBR_MEASVALUE_CHN2 = 0x0002;

        
        /// <summary>
        /// The count of 1 covers only the temperature-compensation register that follows.
        /// </summary>
        public static UInt16 REG_SNRUSRCFG_NUM = 0x0001;
        /// <summary>
        /// This register takes the CONST_TEMPCOMPENSATEEN_* codes, which the tempCompensateEnable
        /// list supplies.
        /// </summary>
        public static UInt16 REG_SNRUSRCFG_TEMPCOMPENSATEENABLE = 0x0020;

        // cal
        public static UInt16 REG_PHCALIB_NUM = 3;
        /// <summary>
        /// The calibration registers for pH 4.01, 7.00 and 10.01 run from 0x0030 to 0x0032, so
        /// REG_PHCALIB_NUM is 3.
        /// </summary>
        public static UInt16 REG_PHCALIB_401 = 0x0030;
        public static UInt16 REG_PHCALIB_700 = 0x0031;
        public static UInt16 REG_PHCALIB_1001 = 0x0032;

        // com
        public static UInt16 MBR_USART_NUM = 0x0008;
        /// <summary>
        /// MBR_USART_NUM = 8 spans 0x0200 to 0x0207, so this count has to change with any register
        /// added to or removed from the block.
        /// </summary>
        public static UInt16 MBR_USART_ADDRESS = 0x0200;
        public static UInt16 MBR_USART_BAUDRATE = 0x0201;
        public static UInt16 MBR_USART_PROTOCOL = 0x0202;
        public static UInt16 MBR_USART_PARITY = 0x0203;
        public static UInt16 MBR_USART_DATABITS = 0x0204;
        public static UInt16 MBR_USART_STOPBITS = 0x0205;
        public static UInt16 MBR_USART_RESPONSEDELAY = 0x0206;
        public static UInt16 MBR_USART_ACTIVEOUTPUTINTERVAL = 0x0207;

        // device
        public static UInt16 MBR_DEVICE_NAMEVERSION_NUM = 0x0004;
        /// <summary>
        /// The name and version registers form a block of four, 0x0210 to 0x0213, which matches
        /// MBR_DEVICE_NAMEVERSION_NUM.
        /// </summary>
        public static UInt16 MBR_DEVICE_MODULENAME1 = 0x0210;
        public static UInt16 MBR_DEVICE_MODULENAME2 = 0x0211;
        public static UInt16 MBR_DEVICE_VERSION1 = 0x0212;
        public static UInt16 MBR_DEVICE_VERSION2 = 0x0213;

        // addtcfg
        public static UInt16 MBR_ADDTCFG_NUM = 0x0001;
        /// <summary>
        /// This one register is counted by MBR_ADDTCFG_NUM = 1 and sits apart from the main serial
        /// block at 0x0200.
        /// </summary>
        public static UInt16 MBR_USART_SWITCHADDRESS = 0xEF00;

        // dbg
        public static UInt16 MBR_D_MODINFO_NUM = 0x0004;
        /// <summary>
        /// MBR_D_MODINFO_NUM = 4 spans 0xF000 to 0xF003.
        /// </summary>
        public static UInt16 MBR_D_MODINFO_YYYY = 0xF000;
        public static UInt16 MBR_D_MODINFO_MMDD = 0xF001;
        public static UInt16 MBR_D_MODINFO_HHMM = 0xF002;
        public static UInt16 MBR_D_MODINFO_PRODUCTID = 0xF003;
        /// <summary>
        /// 0xF010 to 0xF012 are also the three sensor-definition addresses below, so the two groups
        /// share these register numbers.
        /// </summary>
        public static UInt16 MBR_D_MEASUREMODE = 0xF010;
        public static UInt16 MBR_D_RESTART = 0xF011;
        public static UInt16 MBR_D_SYSTEMOFFSET = 0xF012;
        public static UInt16 MBR_D_DEBUGENABLE_PASSWORD_NUM = 0x0002;
        /// <summary>
        /// These two registers take DEBUGENABLE_PASSWORD1 and 2, which makes
        /// MBR_D_DEBUGENABLE_PASSWORD_NUM 2.
        /// </summary>
        public static UInt16 MBR_D_DEBUGENABLE_PASSWORD1 = 0xF005;
        public static UInt16 MBR_D_DEBUGENABLE_PASSWORD2 = 0xF006;

        // sensor
        public static UInt16 MBR_SENSORDEF_NUM = 0x0003;
        /// <summary>
        /// MBR_SENSORDEF_NUM = 3 spans 0xF010 to 0xF012; these registers take the sensorType,
        /// outputType and msUpperRange codes.
        /// </summary>
        public static UInt16 MBR_SENSORDEF_SENSORTYPE = 0xF010;
        public static UInt16 MBR_SENSORDEF_OUTPUTTYPE = 0xF011;
        public static UInt16 MBR_SENSORDEF_MSUPPERRANGE = 0xF012;

        // factory
        public static UInt16 MBR_FACTORYMEAS_NUM = 0x0001;
        /// <summary>
        /// This single register is where FACTORY_AD_* limits would be compared against a raw AD
        /// reading.
        /// </summary>
        public static UInt16 MBR_FACTORYMEAS_MSFACTORYRAWAD = 0xF020;

        // DAC Config
        public static UInt16 MBR_DACMODE_NUM = 0x0001;
        /// <summary>
        /// The DAC mode register sits just below the four calibration-index registers, 0xF030 to
        /// 0xF033 (MBR_DACCALIBIDX_NUM = 4).
        /// </summary>
        public static UInt16 MBR_DACMODE = 0xF02F;
        public static UInt16 MBR_DACCALIBIDX_NUM = 0x0004;
        public static UInt16 MBR_DACCALIBIDX_VLOT = 0xF030;
        public static UInt16 MBR_DACCALIBIDX_VHIT = 0xF031;
        public static UInt16 MBR_DACCALIBIDX_ILOT = 0xF032;
        public static UInt16 MBR_DACCALIBIDX_IHIT = 0xF033;

        #endregion

        #region codedef
        /// <summary>
        /// The runtime calls this once, before the first member access. The lists are appended to,
        /// not cleared, so the order of the Add calls sets each list's index order.
        /// </summary>
        static PH10DataModel()
        {
            // The same variable is reassigned to a fresh DataItem before each Add. Reusing one
            // instance would leave every list entry pointing to the same object.
            DataItem di;

            // combo list for comm baudrate
            di = new DataItem();
            // The baud-rate labels are the same in both languages, so no language check is needed
            // here.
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

            // combo list for comm protocol
            di = new DataItem();
            // Only the Modbus-RTU option is built.
            di.name = "Modbus-RTU";
            di.value = SERCOMM_PROTOCOL_MODRTU;
            commProtocol.Add(di);

            // combo list for comm parity
            Int32 languageIdx = Settings.Default.LANGUAGE_IDX;
            // Index 0 selects the Chinese labels, and any other value selects English. Every
            // branch below adds the same codes in the same order.
            if (languageIdx == 0)
            {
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

            // combo list for comm databits
            if (languageIdx == 0)
            {
                // Both language branches add only the 8-bit code.
                di = new DataItem();
                di.name = "8位";
                di.value = SERCOMM_DATABITS_8;
                commDatabits.Add(di);
            }
            else
            {
                di = new DataItem();
                di.name = "8 Bit";
                di.value = SERCOMM_DATABITS_8;
                commDatabits.Add(di);
            }

            // combo list for comm stopbits
            if (languageIdx == 0)
            {
                // Both languages add stop bits in the order 1 then 2.
                di = new DataItem();
                di.name = "1位";
                di.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(di);
                di = new DataItem();
                di.name = "2位";
                di.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(di);
            }
            else
            {
                di = new DataItem();
                di.name = "1 Bit";
                di.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(di);
                di = new DataItem();
                di.name = "2 Bit";
                di.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(di);
            }

            // combo list for temp compensate enable
            if (languageIdx == 0)
            {
                // Both branches add the three compensation modes in code order 0, 1, 2, so list
                // index equals code.
                di = new DataItem();
                di.name = "外部温度传感器";
                di.value = CONST_TEMPCOMPENSATEEN_TEMP;
                tempCompensateEnable.Add(di);
                di = new DataItem();
                di.name = "关闭";
                di.value = CONST_TEMPCOMPENSATEEN_DISABLE;
                tempCompensateEnable.Add(di);
                di = new DataItem();
                di.name = "板上温度传感器";
                di.value = CONST_TEMPCOMPENSATEEN_TEMP_ONBOARD;
                tempCompensateEnable.Add(di);
            }
            else
            {
                di = new DataItem();
                di.name = "External Temp. Sensor";
                di.value = CONST_TEMPCOMPENSATEEN_TEMP;
                tempCompensateEnable.Add(di);
                di = new DataItem();
                di.name = "Disabled";
                di.value = CONST_TEMPCOMPENSATEEN_DISABLE;
                tempCompensateEnable.Add(di);
                di = new DataItem();
                di.name = "Onboard Temp. Sensor";
                di.value = CONST_TEMPCOMPENSATEEN_TEMP_ONBOARD;
                tempCompensateEnable.Add(di);
            }

            // combo list for sensor type
            di = new DataItem();
            // This label and the output-type labels below are not switched by languageIdx.
            di.name = "土壤PH值+温度";
            di.value = CONST_SENSORTYPE_PH;
            sensorType.Add(di);

            // combo list for output type
            di = new DataItem();
            // Entries are appended in code order 0 to 4, so an output type's list index matches
            // its code.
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

            // combo list for pH upper range
            di = new DataItem();
            // The range list ends construction with its only entry, code 0.
            di.name = "0-14PH";
            di.value = CONST_PHRANGE_0_14PH;
            msUpperRange.Add(di);

        }

        #endregion
    }
}
