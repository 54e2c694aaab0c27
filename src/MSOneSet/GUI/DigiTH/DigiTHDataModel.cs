/*
 * Holds the Modbus register map and option codes for the DigiTH device as static fields. It also
 * fills a set of static ArrayLists with DataItem name/value pairs that match display text to those
 * codes. Register groups are given as a start address plus a _NUM count of consecutive registers,
 * and the option lists carry the codes defined as fields above them. The static constructor runs
 * once, before the first use of any non-const static member, and fills each list in a fixed order.
 * Most fields are plain mutable statics rather than const or readonly, so any code can reassign
 * them.
 */
using System.Collections;
using System.Windows.Forms;

using Com.DrasaRen.MSOneSet.Common;
using Modbus.Device;
using Modbus.Data;

namespace Com.DrasaRen.MSOneSet.GUI.DigiTH
{
    public class DigiTHDataModel
    {        
        // Modbus register constant
        public static readonly ushort MODULEINFO_PRODUCT_SERIES = 771;
        /// <summary>
        /// Unlike the readonly fields beside it, this is const, so its value is copied into the
        /// code that reads it at compile time, and reading it does not trigger the static
        /// constructor.
        /// </summary>
        public const ushort MODULEINFO_PRODUCT_NUMBER = 10;                                   
        public static readonly ushort MODULEINFO_VERSION_HARDWARE = 1;
        public static readonly ushort MODULEINFO_VERSION_SOFTWARE = 0;

        /// <summary>
        /// Serial settings are stored as small ordinal codes, not as the rates or counts
        /// themselves: 9600 bps is code 3, even parity is code 1 and two stop bits is code 1.
        /// </summary>
        public static readonly ushort SERCOMM_BAUDRATE_1200 = 0;
        public static readonly ushort SERCOMM_BAUDRATE_2400 = 1;
        public static readonly ushort SERCOMM_BAUDRATE_4800 = 2;
        public static readonly ushort SERCOMM_BAUDRATE_9600 = 3;
        public static readonly ushort SERCOMM_BAUDRATE_19200 = 4;
        public static readonly ushort SERCOMM_BAUDRATE_38400 = 5;
        public static readonly ushort SERCOMM_BAUDRATE_57600 = 6;
        public static readonly ushort SERCOMM_BAUDRATE_115200 = 7;
        
        public static readonly ushort SERCOMM_PROTOCOL_MODRTU = 0;
        public static readonly ushort SERCOMM_PROTOCOL_MODASC = 1;
        public static readonly ushort SERCOMM_PROTOCOL_ADAM = 2;
        public static readonly ushort SERCOMM_PROTOCOL_ADAMCHECKSUM = 3;       
        
        public static readonly ushort SERCOMM_PARITY_NONE = 0;
        public static readonly ushort SERCOMM_PARITY_EVEN = 1;
        public static readonly ushort SERCOMM_PARITY_ODD = 2;        
        
        public static readonly ushort SERCOMM_DATABITS_7 = 0;
        public static readonly ushort SERCOMM_DATABITS_8 = 1;
        
        public static readonly ushort SERCOMM_STOPBITS_1 = 0;
        public static readonly ushort SERCOMM_STOPBITS_2 = 1;

        /// <summary>
        /// These output, sensor type and temperature range codes are int, while the neighbouring
        /// codes are ushort; both kinds go into DataItem.value in the static constructor.
        /// </summary>
        public static int CONST_OUTPUTTYPE_U = 0;
        public static int CONST_OUTPUTTYPE_U_RS485 = 1;
        public static int CONST_OUTPUTTYPE_I = 2;
        public static int CONST_OUTPUTTYPE_I_RS485 = 3;
        public static int CONST_OUTPUTTYPE_RS485 = 4;

        public static int CONST_SENSORTYPE_MS5540 = 0;
        public static int CONST_SENSORTYPE_MS5541 = 1;

        public static int CONST_TEMPRANGE_0_50 = 0;
        public static int CONST_TEMPRANGE_NEG20_80 = 1;
        public static int CONST_TEMPRANGE_NEG40_80 = 2;
        public static int CONST_TEMPRANGE_NEG40_120 = 3;       

        /// <summary>
        /// Two values paired by name with the two registers at MBR_D_DEBUGENABLE_PASSWORD1 and
        /// MBR_D_DEBUGENABLE_PASSWORD2.
        /// </summary>
        public static ushort DEBUGENABLE_PASSWORD1 = 1949;
        public static ushort DEBUGENABLE_PASSWORD2 = 1953;

        public static ushort CONST_DACMODE_NORMAL = 0;
        public static ushort CONST_DACMODE_MIN = 1;
        public static ushort CONST_DACMODE_MAX = 2;

        public static ushort CONST_SENSORUSERCFG_TEMPUNIT_C = 0;
        public static ushort CONST_SENSORUSERCFG_TEMPUNIT_F = 1;

        public static ushort CONST_AQPARAMTYPE_TEMP = 0;
        public static ushort CONST_AQPARAMTYPE_HUMI = 1;
        public static ushort CONST_AQPARAMTYPE_DEW = 2;
        public static ushort CONST_AQPARAMTYPE_BARO = 3;
        
        /// <summary>
        /// Option lists of DataItem entries, filled by the static constructor; they are public and
        /// mutable, so a caller that adds or removes entries changes them for every other user of
        /// the class.
        /// </summary>
        public static ArrayList commBaudrate = new ArrayList();
        public static ArrayList commProtocol = new ArrayList();
        public static ArrayList commParity = new ArrayList();
        public static ArrayList commDatabits = new ArrayList();
        public static ArrayList commStopbits = new ArrayList();
        public static ArrayList sensorType = new ArrayList();
        public static ArrayList outputType = new ArrayList();
        public static ArrayList msUpperRange = new ArrayList();
        public static ArrayList luxAmp = new ArrayList();
        public static ArrayList tempUnit = new ArrayList();
        public static ArrayList aqParamType0 = new ArrayList();
        public static ArrayList aqParamType1 = new ArrayList();               

        //register address define
        public static ushort REG_MEAS_NUM = 4;
        /// <summary>
        /// REG_MEAS_NUM above counts these four measurement registers at addresses 0 through 3.
        /// </summary>
        public static ushort REG_MEAS_TEMP = 0;
        public static ushort REG_MEAS_HUMI = 1;
        public static ushort REG_MEAS_DEW = 2;
        public static ushort REG_MEAS_BP = 3;

        /// <summary>
        /// Static initializers run in textual order, so this takes REG_MEAS_NUM's value of 4 once;
        /// a later change to REG_MEAS_NUM does not carry over. The four calibration registers
        /// 0x0100 to 0x0103 line up one to one with the measurement ones.
        /// </summary>
        public static ushort REG_ENGCALIB_NUM = REG_MEAS_NUM;
        public static ushort REG_ENGCALIB_TEMP = 0x0100;
        public static ushort REG_ENGCALIB_HUMI = 0x0101;
        public static ushort REG_ENGCALIB_DEW = 0x0102;
        public static ushort REG_ENGCALIB_BP = 0x0103;

        /// <summary>
        /// One register, at 0x0110, which takes a CONST_SENSORUSERCFG_TEMPUNIT code from the
        /// tempUnit list.
        /// </summary>
        public static ushort REG_SENSORUSERCFG_NUM = 1;
        public static ushort REG_SENSORUSERCFG_TEMPUNIT = 0x0110;

        //MBR register definition
        public static ushort MBR_USART_NUM = 8;
        /// <summary>
        /// MBR_USART_NUM (8) spans the consecutive block 0x0200 through 0x0207, so a range of that
        /// length starting here covers every serial field below in address order.
        /// </summary>
        public static ushort MBR_USART_ADDRESS = 0x0200;
        public static ushort MBR_USART_BAUDRATE = 0x0201;
        public static ushort MBR_USART_PROTOCOL = 0x0202;
        public static ushort MBR_USART_PARITY = 0x0203;
        public static ushort MBR_USART_DATABITS = 0x0204;
        public static ushort MBR_USART_STOPBITS = 0x0205;
        public static ushort MBR_USART_RESPONSEDELAY = 0x0206;            
        public static ushort MBR_USART_ACTIVEOUTPUTINTERVAL = 0x0207;            

        /// <summary>
        /// Four consecutive registers, 0x0210 to 0x0213: two for the module name, then two for the
        /// version.
        /// </summary>
        public static ushort MBR_DEVICE_NAMEVERSION_NUM = 4;            
        public static ushort MBR_DEVICE_MODULENAME1 = 0x0210;
        public static ushort MBR_DEVICE_MODULENAME2 = 0x0211;
        public static ushort MBR_DEVICE_VERSION1 = 0x0212;
        public static ushort MBR_DEVICE_VERSION2 = 0x0213;

        /// <summary>
        /// Counts the single register at 0xEF00, which sits apart from the 0x0200 serial block.
        /// </summary>
        public static ushort MBR_ADDTCFG_NUM = 1;     
        public static ushort MBR_USART_SWITCHADDRESS = 0xEF00;

        /// <summary>
        /// Four consecutive registers, 0xF000 to 0xF003, starting at the first of the four fields
        /// below.
        /// </summary>
        public static ushort MBR_D_MODINFO_NUM = 4; 
        public static ushort MBR_D_MODINFO_YYYY = 0xF000;
        public static ushort MBR_D_MODINFO_MMDD = 0xF001;
        public static ushort MBR_D_MODINFO_HHMM = 0xF002;
        public static ushort MBR_D_MODINFO_PRODUCTID = 0xF003;  
        public static ushort MBR_D_MEASUREMODE = 0xF010;         
        public static ushort MBR_D_RESTART = 0xF011;
        public static ushort MBR_D_SYSTEMOFFSET = 0xF012;        
        /// <summary>
        /// Two consecutive registers, 0xF005 and 0xF006, paired by name with DEBUGENABLE_PASSWORD1
        /// and DEBUGENABLE_PASSWORD2.
        /// </summary>
        public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM = 2; 
        public static ushort MBR_D_DEBUGENABLE_PASSWORD1 = 0xF005;
        public static ushort MBR_D_DEBUGENABLE_PASSWORD2 = 0xF006;
        
        /// <summary>
        /// Three consecutive registers, 0xF010 to 0xF012, matched by name to the codes in
        /// sensorType, outputType and msUpperRange.
        /// </summary>
        public static ushort MBR_SENSORDEF_NUM = 3;
        public static ushort MBR_SENSORDEF_SENSORTYPE = 0xF010;
        public static ushort MBR_SENSORDEF_OUTPUTTYPE = 0xF011;
        public static ushort MBR_SENSORDEF_TEMPRANGE = 0xF012;

        /// <summary>
        /// The single DAC mode register at 0xF02F takes a CONST_DACMODE code and sits just before
        /// the calibration block.
        /// </summary>
        public static ushort MBR_DACMODE_NUM = 1;
        public static ushort MBR_DACMODE = 0xF02F;

        /// <summary>
        /// Eight consecutive registers, 0xF030 to 0xF037.
        /// </summary>
        public static ushort MBR_DACCALIBIDX_NUM = 8;
        public static ushort MBR_DACCALIBIDX_VLOT = 0xF030;
        public static ushort MBR_DACCALIBIDX_VHIT = 0xF031;
        public static ushort MBR_DACCALIBIDX_VLOM = 0xF032;
        public static ushort MBR_DACCALIBIDX_VHIM = 0xF033;
        public static ushort MBR_DACCALIBIDX_ILOT = 0xF034;
        public static ushort MBR_DACCALIBIDX_IHIT = 0xF035;
        public static ushort MBR_DACCALIBIDX_ILOM = 0xF036;
        public static ushort MBR_DACCALIBIDX_IHIM = 0xF037;

        /// <summary>
        /// Two registers, 0xF040 and 0xF041, matched by name to the codes listed in aqParamType0
        /// and aqParamType1.
        /// </summary>
        public static ushort MBR_AQPARAMTYPE_NUM = 2;
        public static ushort MBR_AQPARAMTYPE0 = 0xF040;
        public static ushort MBR_AQPARAMTYPE1 = 0xF041;
        
        /// <summary>
        /// Builds every option list once. Entries keep the order of the Add calls, so a list
        /// position and its code can differ, and code reading a selection must use DataItem.value
        /// rather than the index.
        /// </summary>
        static DigiTHDataModel()
        {
            // A new DataItem is created for each entry because the list keeps what it is given;
            // reusing one instance of a reference type would make every entry show the last name
            // and value.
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

            // commBaudrate is complete at this point with six entries, 1200 to 38400 bps, whose
            // codes 0 to 5 match their positions.
            item = new DataItem();
            item.name = "Modbus-RTU";
            item.value = SERCOMM_PROTOCOL_MODRTU;
            commProtocol.Add(item);
            item = new DataItem();
            item.name = "Modbus-ASC";
            item.value = SERCOMM_PROTOCOL_MODASC;
            commProtocol.Add(item);
            item = new DataItem();
            item.name = "ADAM";
            item.value = SERCOMM_PROTOCOL_ADAM;
            commProtocol.Add(item);
            item = new DataItem();
            item.name = "ADAM(带校验)";
            item.value = SERCOMM_PROTOCOL_ADAMCHECKSUM;
            commProtocol.Add(item);
            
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
            
            // commDatabits gets a single entry, code 1 for eight bits, so its index 0 holds value
            // 1; this is one case where position and code differ.
            item = new DataItem();
            item.name = "8位";
            item.value = SERCOMM_DATABITS_8; ;
            commDatabits.Add(item);
            
            item = new DataItem();
            item.name = "1位";
            item.value = SERCOMM_STOPBITS_1;
            commStopbits.Add(item);
            item = new DataItem();
            item.name = "2位";
            item.value = SERCOMM_STOPBITS_2;
            commStopbits.Add(item);

            // sensorType entries take the int CONST_SENSORTYPE codes 0 and 1, in that order.
            item = new DataItem();
            item.name = "MS5540(10-1100mbar)";
            item.value = CONST_SENSORTYPE_MS5540;
            sensorType.Add(item);
            item = new DataItem();
            item.name = "MS5541(10-14000mbar)";
            item.value = CONST_SENSORTYPE_MS5541;
            sensorType.Add(item);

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

            // msUpperRange holds the four CONST_TEMPRANGE codes 0 to 3, added in code order so
            // index and code match.
            item = new DataItem();
            item.name = "0~50℃";
            item.value = CONST_TEMPRANGE_0_50;
            msUpperRange.Add(item);
            item = new DataItem();
            item.name = "-20~80℃";
            item.value = CONST_TEMPRANGE_NEG20_80;
            msUpperRange.Add(item);
            item = new DataItem();
            item.name = "-40~80℃";
            item.value = CONST_TEMPRANGE_NEG40_80;
            msUpperRange.Add(item);
            item = new DataItem();
            item.name = "-40~120℃";
            item.value = CONST_TEMPRANGE_NEG40_120;
            msUpperRange.Add(item);

            // tempUnit index matches its code: index 0 is code 0 (Celsius), index 1 is code 1
            // (Fahrenheit).
            item = new DataItem();
            item.name = "℃";
            item.value = CONST_SENSORUSERCFG_TEMPUNIT_C;
            tempUnit.Add(item);

            item = new DataItem();
            item.name = "℉";
            item.value = CONST_SENSORUSERCFG_TEMPUNIT_F;
            tempUnit.Add(item);

            item = new DataItem();
            item.name = "温度";
            item.value = CONST_AQPARAMTYPE_TEMP;
            aqParamType0.Add(item);
            item = new DataItem();
            item.name = "湿度";
            item.value = CONST_AQPARAMTYPE_HUMI;
            aqParamType0.Add(item);
            item = new DataItem();
            item.name = "露点";
            item.value = CONST_AQPARAMTYPE_DEW;
            aqParamType0.Add(item);
            item = new DataItem();
            item.name = "气压";
            item.value = CONST_AQPARAMTYPE_BARO;
            aqParamType0.Add(item);

            // Same four entries as aqParamType0, but built from separate DataItem objects, so the
            // two lists share no elements.
            item = new DataItem();
            item.name = "温度";
            item.value = CONST_AQPARAMTYPE_TEMP;
            aqParamType1.Add(item);
            item = new DataItem();
            item.name = "湿度";
            item.value = CONST_AQPARAMTYPE_HUMI;
            aqParamType1.Add(item);
            item = new DataItem();
            item.name = "露点";
            item.value = CONST_AQPARAMTYPE_DEW;
            aqParamType1.Add(item);
            item = new DataItem();
            item.name = "气压";
            item.value = CONST_AQPARAMTYPE_BARO;
            aqParamType1.Add(item);
        }
    }
}
