/*
 * Holds the static configuration data for the LWS10 screens: numeric codes for serial settings,
 * temperature unit, sensor type, output type and moisture range; the register addresses grouped
 * with *_NUM counts; and ArrayLists that pair each offered code with a display label. Every member
 * is static, so all users share one copy. The static constructor fills the lists once, before the
 * class is first used, so a code can be shown by its label and a chosen label mapped back to its
 * code.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Com.DrasaRen.MSOneSet.Common;

namespace Com.DrasaRen.MSOneSet.GUI.LWS10
{
    public class LWS10DataModel
    {
        /// <summary>
        /// A const, so the value 10 is compiled into every caller. The static readonly fields
        /// further down are read at run time instead.
        /// </summary>
        public const UInt16 MODULEINFO_PRODUCT_NUMBER = 10;
        /// <summary>
        /// Each list holds DataItem entries, where name is the label shown to the user and value is
        /// the matching code constant. Only the static constructor below fills them, and all
        /// callers see the same lists.
        /// </summary>
        public static ArrayList commBaudrate = new ArrayList();
        public static ArrayList commProtocol = new ArrayList();
        public static ArrayList commParity = new ArrayList();
        public static ArrayList commDatabits = new ArrayList();
        public static ArrayList commStopbits = new ArrayList();
        public static ArrayList tempUnit = new ArrayList();
        public static ArrayList sensorType = new ArrayList();
        public static ArrayList outputType = new ArrayList();
        public static ArrayList msUpperRange = new ArrayList();

        /// <summary>
        /// C# runs every static field initializer, including those declared after this constructor,
        /// before the constructor body. The SERCOMM_* and CONST_* fields read here therefore
        /// already hold their values.
        /// </summary>
        static LWS10DataModel()
        {

            // Entries are added in ascending code order, so in commBaudrate the list index equals
            // the code. For example, index 3 holds "9600bps" with value 3.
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
            commBaudrate.Add(di);

            // The protocol list offers a single entry, code 0.
            di = new DataItem();
            di.name = "Modbus-RTU";
            di.value = SERCOMM_PROTOCOL_MODRTU;
            commProtocol.Add(di);

            // The labels read no parity, even parity and odd parity, for codes 0, 1 and 2 in list
            // order.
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

            // The data-bits list has one entry at index 0, but its value is SERCOMM_DATABITS_8 =
            // 1. Index and code differ here, so look entries up by value, not by position.
            di = new DataItem();
            di.name = "8位";
            di.value = SERCOMM_DATABITS_8;
            commDatabits.Add(di);

            // The labels read 1 bit and 2 bits, for codes 0 and 1.
            di = new DataItem();
            di.name = "1位";
            di.value = SERCOMM_STOPBITS_1;
            commStopbits.Add(di);

            di = new DataItem();
            di.name = "2位";
            di.value = SERCOMM_STOPBITS_2;
            commStopbits.Add(di);

            // The labels read Celsius and Fahrenheit, for codes 0 and 1.
            di = new DataItem();
            di.name = "摄氏度(℃)";
            di.value = CONST_TEMPUNIT_C;
            tempUnit.Add(di);
            
            di = new DataItem();
            di.name = "华氏度(℉)";
            di.value = CONST_TEMPUNIT_F;
            tempUnit.Add(di);


            // The labels read soil moisture and soil moisture plus temperature, for codes 0 and 1.
            di = new DataItem();
            di.name = "土壤水分";
            di.value = CONST_SENSORTYPE_MS;
            sensorType.Add(di);
            
            di = new DataItem();
            di.name = "土壤水分+温度";
            di.value = CONST_SENSORTYPE_MS_T;
            sensorType.Add(di);


            // The labels read voltage, voltage+RS485, current, current+RS485 and RS485 alone, for
            // codes 0 to 4 in list order.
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

            // The label carries the percentage, while the value is just the code 0, 1 or 2.
            di = new DataItem();
            di.name = "30%";
            di.value = CONST_MOISUPPERRANGE_30;
            msUpperRange.Add(di);

            di = new DataItem();
            di.name = "50%";
            di.value = CONST_MOISUPPERRANGE_50;
            msUpperRange.Add(di);

            di = new DataItem();
            di.name = "100%";
            di.value = CONST_MOISUPPERRANGE_100;
            msUpperRange.Add(di);
        }

        public static readonly UInt16 MODULEINFO_PRODUCT_SERIES = 816;
        public static readonly UInt16 MODULEINFO_VERSION_HARDWARE = 1;
        public static readonly UInt16 MODULEINFO_VERSION_SOFTWARE = 0;

        /********************************用户模式下串口参数的相关定义*********************************************/
        public static readonly UInt16 SERCOMM_BAUDRATE_1200 = 0;
        /// <summary>
        /// The baud-rate codes run consecutively from 0 (1200) to 7 (115200). The list values carry
        /// these codes, not bit rates.
        /// </summary>
        public static readonly UInt16 SERCOMM_BAUDRATE_2400 = 1;
        public static readonly UInt16 SERCOMM_BAUDRATE_4800 = 2;
        public static readonly UInt16 SERCOMM_BAUDRATE_9600 = 3;
        public static readonly UInt16 SERCOMM_BAUDRATE_19200 = 4;
        public static readonly UInt16 SERCOMM_BAUDRATE_38400 = 5;
        public static readonly UInt16 SERCOMM_BAUDRATE_57600 = 6;
        public static readonly UInt16 SERCOMM_BAUDRATE_115200 = 7;

        public static readonly UInt16 SERCOMM_PROTOCOL_MODRTU = 0;
        public static readonly UInt16 SERCOMM_PROTOCOL_MODASC = 1;
        public static readonly UInt16 SERCOMM_PROTOCOL_ADAM = 2;
        public static readonly UInt16 SERCOMM_PROTOCOL_ADAMCHECKSUM = 3;
        public static readonly UInt16 SERCOMM_PROTOCOL_UDF_ZENRANO = 4;

        public static readonly UInt16 SERCOMM_PARITY_NONE = 0;
        public static readonly UInt16 SERCOMM_PARITY_EVEN = 1;
        public static readonly UInt16 SERCOMM_PARITY_ODD = 2;

        /// <summary>
        /// For data bits, 7 bits is code 0 and 8 bits is code 1, which is why the single data-bits
        /// entry above carries 1.
        /// </summary>
        public static readonly UInt16 SERCOMM_DATABITS_7 = 0;
        public static readonly UInt16 SERCOMM_DATABITS_8 = 1;

        public static readonly UInt16 SERCOMM_STOPBITS_1 = 0;
        public static readonly UInt16 SERCOMM_STOPBITS_2 = 1;

        public static int CONST_TEMPUNIT_C = 0;
        public static int CONST_TEMPUNIT_F = 1;

        public static int CONST_SENSORTYPE_MS = 0;
        public static int CONST_SENSORTYPE_MS_T = 1;

        public static int CONST_OUTPUTTYPE_U = 0;
        public static int CONST_OUTPUTTYPE_U_RS485 = 1;
        public static int CONST_OUTPUTTYPE_I = 2;
        public static int CONST_OUTPUTTYPE_I_RS485 = 3;
        public static int CONST_OUTPUTTYPE_RS485 = 4;

        public static int CONST_MOISUPPERRANGE_30 = 0;
        public static int CONST_MOISUPPERRANGE_50 = 1;
        public static int CONST_MOISUPPERRANGE_100 = 2;

        /// <summary>
        /// Two values paired by name with the registers MBR_D_DEBUGENABLE_PASSWORD1 and
        /// MBR_D_DEBUGENABLE_PASSWORD2 further down.
        /// </summary>
        public static UInt16 DEBUGENABLE_PASSWORD1 = 0x79D;
        public static UInt16 DEBUGENABLE_PASSWORD2 = 0x7A1;

        /// <summary>
        /// Low and high bounds of a raw AD window. The air window (2300–2500) lies above the water
        /// window (1300–1500).
        /// </summary>
        public static UInt16 FACTORY_AD_AIR_LOW = 2300;
        public static UInt16 FACTORY_AD_AIR_HIGH = 2500;

        public static UInt16 FACTORY_AD_WATER_LOW = 1300;
        public static UInt16 FACTORY_AD_WATER_HIGH = 1500;

        /// <summary>
        /// Codes 0 to 2, named normal, min and max, paired by name with the MBR_DACMODE register.
        /// </summary>
        public static UInt16 CONST_DACMODE_NORMAL = 0;
        public static UInt16 CONST_DACMODE_MIN = 1;
        public static UInt16 CONST_DACMODE_MAX = 2;

        /// <summary>
        /// Three input channels, matching the three measured-value registers 0x0000 to 0x0002
        /// below.
        /// </summary>
        public static UInt16 CHANNEL_TOTALNUM_SNRINPUT = 3;

        public static UInt16 MBR_MEASVALUE_CHN0 = 0x0000;
        public static UInt16 MBR_MEASVALUE_CHN1 = 0x0001;
        public static UInt16 MBR_MEASVALUE_CHN2 = 0x0002;

        /// <summary>
        /// Each register group pairs a *_NUM count with consecutive addresses, so the first address
        /// plus NUM spans the group. For example, NUM 2 starting at 0x0020 covers 0x0020 and
        /// 0x0021.
        /// </summary>
        public static UInt16 REG_SNRUSRCFG_NUM = 2;
        public static UInt16 REG_SNRUSRCFG_TEMPUNIT = 0x0020;
        public static UInt16 REG_SNRUSRCFG_TEMPCALIB = 0x0021;

        /// <summary>
        /// One register, at 0x0060.
        /// </summary>
        public static UInt16 MBR_UDF_LI_NUM = 1;
        public static UInt16 MBR_UDF0_LIN = 0x0060;

        /// <summary>
        /// 40 registers from 0x0070 to 0x0097, alternating ADC and VWC values as 20 pairs numbered
        /// 0 to 19. Pair n sits at 0x0070 + 2n (ADC) and 0x0071 + 2n (VWC); for example, pair 8 is
        /// 0x0080 and 0x0081.
        /// </summary>
        public static UInt16 MBR_UDF_LIC_NUM = 40;
        public static UInt16 MBR_UDF0_LIC_ADC0 = 0x0070;
        public static UInt16 MBR_UDF0_LIC_VWC0 = 0x0071;
        public static UInt16 MBR_UDF0_LIC_ADC1 = 0x0072;
        public static UInt16 MBR_UDF0_LIC_VWC1 = 0x0073;
        public static UInt16 MBR_UDF0_LIC_ADC2 = 0x0074;
        public static UInt16 MBR_UDF0_LIC_VWC2 = 0x0075;
        public static UInt16 MBR_UDF0_LIC_ADC3 = 0x0076;
        public static UInt16 MBR_UDF0_LIC_VWC3 = 0x0077;
        public static UInt16 MBR_UDF0_LIC_ADC4 = 0x0078;
        public static UInt16 MBR_UDF0_LIC_VWC4 = 0x0079;
        public static UInt16 MBR_UDF0_LIC_ADC5 = 0x007A;
        public static UInt16 MBR_UDF0_LIC_VWC5 = 0x007B;
        public static UInt16 MBR_UDF0_LIC_ADC6 = 0x007C;
        public static UInt16 MBR_UDF0_LIC_VWC6 = 0x007D;
        public static UInt16 MBR_UDF0_LIC_ADC7 = 0x007E;
        public static UInt16 MBR_UDF0_LIC_VWC7 = 0x007F;
        public static UInt16 MBR_UDF0_LIC_ADC8 = 0x0080;
        public static UInt16 MBR_UDF0_LIC_VWC8 = 0x0081;
        public static UInt16 MBR_UDF0_LIC_ADC9 = 0x0082;
        public static UInt16 MBR_UDF0_LIC_VWC9 = 0x0083;
        public static UInt16 MBR_UDF0_LIC_ADC10 = 0x0084;
        public static UInt16 MBR_UDF0_LIC_VWC10 = 0x0085;
        public static UInt16 MBR_UDF0_LIC_ADC11 = 0x0086;
        public static UInt16 MBR_UDF0_LIC_VWC11 = 0x0087;
        public static UInt16 MBR_UDF0_LIC_ADC12 = 0x0088;
        public static UInt16 MBR_UDF0_LIC_VWC12 = 0x0089;
        public static UInt16 MBR_UDF0_LIC_ADC13 = 0x008A;
        public static UInt16 MBR_UDF0_LIC_VWC13 = 0x008B;
        public static UInt16 MBR_UDF0_LIC_ADC14 = 0x008C;
        public static UInt16 MBR_UDF0_LIC_VWC14 = 0x008D;
        public static UInt16 MBR_UDF0_LIC_ADC15 = 0x008E;
        public static UInt16 MBR_UDF0_LIC_VWC15 = 0x008F;
        public static UInt16 MBR_UDF0_LIC_ADC16 = 0x0090;
        public static UInt16 MBR_UDF0_LIC_VWC16 = 0x0091;
        public static UInt16 MBR_UDF0_LIC_ADC17 = 0x0092;
        public static UInt16 MBR_UDF0_LIC_VWC17 = 0x0093;
        public static UInt16 MBR_UDF0_LIC_ADC18 = 0x0094;
        public static UInt16 MBR_UDF0_LIC_VWC18 = 0x0095;
        public static UInt16 MBR_UDF0_LIC_ADC19 = 0x0096;
        public static UInt16 MBR_UDF0_LIC_VWC19 = 0x0097;


        /// <summary>
        /// Eight registers, 0x0200 to 0x0207: address, baud rate, protocol, parity, data bits, stop
        /// bits, response delay and active output interval. The baud rate, protocol, parity,
        /// data-bit and stop-bit registers are named for the SERCOMM_* codes above.
        /// </summary>
        public static UInt16 MBR_USART_NUM = 8;
        public static UInt16 MBR_USART_ADDRESS = 0x0200;
        public static UInt16 MBR_USART_BAUDRATE = 0x0201;
        public static UInt16 MBR_USART_PROTOCOL = 0x0202;
        public static UInt16 MBR_USART_PARITY = 0x0203;
        public static UInt16 MBR_USART_DATABITS = 0x0204;
        public static UInt16 MBR_USART_STOPBITS = 0x0205;
        public static UInt16 MBR_USART_RESPONSEDELAY = 0x0206;
        public static UInt16 MBR_USART_ACTIVEOUTPUTINTERVAL = 0x0207;

        /// <summary>
        /// Four registers, 0x0210 to 0x0213: two named for the module name and two for the version.
        /// </summary>
        public static UInt16 MBR_DEVICE_NAMEVERSION_NUM = 4;
        public static UInt16 MBR_DEVICE_MODULENAME1 = 0x0210;
        public static UInt16 MBR_DEVICE_MODULENAME2 = 0x0211;
        public static UInt16 MBR_DEVICE_VERSION1 = 0x0212;
        public static UInt16 MBR_DEVICE_VERSION2 = 0x0213;

        /// <summary>
        /// A single register placed apart from the other groups, at 0xEF00.
        /// </summary>
        public static UInt16 MBR_ADDTCFG_NUM = 1;
        public static UInt16 MBR_USART_SWITCHADDRESS = 0xEF00;

        /// <summary>
        /// Four consecutive registers starting at 0xF000.
        /// </summary>
        public static UInt16 MBR_D_MODINFO_NUM = 4;
        public static UInt16 MBR_D_MODINFO_YYYY = 0xF000;
        public static UInt16 MBR_D_MODINFO_MMDD = 0xF001;
        public static UInt16 MBR_D_MODINFO_HHMM = 0xF002;
        public static UInt16 MBR_D_MODINFO_PRODUCTID = 0xF003;

        /// <summary>
        /// These three use the same addresses, 0xF010 to 0xF012, as the MBR_SENSORDEF_* registers
        /// below, so both sets of names refer to the same registers.
        /// </summary>
        public static UInt16 MBR_D_MEASUREMODE = 0xF010;
        public static UInt16 MBR_D_RESTART = 0xF011;
        public static UInt16 MBR_D_SYSTEMOFFSET = 0xF012;
        /// <summary>
        /// The password registers 0xF005 and 0xF006 lie next to the module-info block but are
        /// counted by their own NUM of 2, not by MBR_D_MODINFO_NUM.
        /// </summary>
        public static UInt16 MBR_D_DEBUGENABLE_PASSWORD_NUM = 2;
        public static UInt16 MBR_D_DEBUGENABLE_PASSWORD1 = 0xF005;
        public static UInt16 MBR_D_DEBUGENABLE_PASSWORD2 = 0xF006;

        /// <summary>
        /// Three registers, 0xF010 to 0xF012, paired by name with the CONST_SENSORTYPE_*,
        /// CONST_OUTPUTTYPE_* and CONST_MOISUPPERRANGE_* codes and the sensorType, outputType and
        /// msUpperRange label lists.
        /// </summary>
        public static UInt16 MBR_SENSORDEF_NUM = 3;
        public static UInt16 MBR_SENSORDEF_SENSORTYPE = 0xF010;
        public static UInt16 MBR_SENSORDEF_OUTPUTTYPE = 0xF011;
        public static UInt16 MBR_SENSORDEF_MSUPPERRANGE = 0xF012;

        public static UInt16 MBR_FACTORYMEAS_NUM = 1;
        public static UInt16 MBR_FACTORYMEAS_MSFACTORYRAWAD = 0xF020;

        /// <summary>
        /// Two registers, 0xF100 for air and 0xF101 for water, named like the FACTORY_AD_AIR_* and
        /// FACTORY_AD_WATER_* bounds.
        /// </summary>
        public static UInt16 MBR_ENGCALIB_NUM = 2;
        public static UInt16 MBR_ENGCALIB_AIR = 0xF100;
        public static UInt16 MBR_ENGCALIB_WATER = 0xF101;

        /// <summary>
        /// A single register at 0xF02F, directly before the DAC calibration block, named for the
        /// CONST_DACMODE_* codes.
        /// </summary>
        public static UInt16 MBR_DACMODE_NUM = 1;
        public static UInt16 MBR_DACMODE = 0xF02F;

        /// <summary>
        /// Eight registers, 0xF030 to 0xF037: four voltage (V) entries followed by four current (I)
        /// entries, each as LO/HI pairs with T and M suffixes.
        /// </summary>
        public static UInt16 MBR_DACCALIBIDX_NUM = 8;
        public static UInt16 MBR_DACCALIBIDX_VLOT = 0xF030;
        public static UInt16 MBR_DACCALIBIDX_VHIT = 0xF031;
        public static UInt16 MBR_DACCALIBIDX_VLOM = 0xF032;
        public static UInt16 MBR_DACCALIBIDX_VHIM = 0xF033;
        public static UInt16 MBR_DACCALIBIDX_ILOT = 0xF034;
        public static UInt16 MBR_DACCALIBIDX_IHIT = 0xF035;
        public static UInt16 MBR_DACCALIBIDX_ILOM = 0xF036;
        public static UInt16 MBR_DACCALIBIDX_IHIM = 0xF037;
    }
}
