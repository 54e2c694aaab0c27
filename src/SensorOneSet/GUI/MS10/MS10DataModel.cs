/*
 * Holds the MS10 identity values and register numbers as ushort fields, with no logic of its own.
 * Most entries are a start register, and a matching _NUM field gives how many consecutive words a
 * block covers.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.MS10
{
    /// <summary>
    /// MS10 identity and the register addresses CommSrviceMS10 uses; the values are those of the
    /// MS10 register map (src/MSOneSet/GUI/MS10/MS10DataModel.cs).
    /// </summary>
    public class MS10DataModel
    {
        public static readonly ushort MODULEINFO_PRODUCT_SERIES = 0x0300;
        /// <summary>
        /// A const is copied into calling code when that code is compiled, so a change here reaches
        /// callers only after they are rebuilt, unlike the static readonly series value above.
        /// </summary>
        public const ushort MODULEINFO_PRODUCT_NUMBER = 0x000A;

        /// <summary>
        /// These fields are static but not readonly, so assigning one at run time changes it for
        /// every user in the process.
        /// </summary>
        public static ushort CHANNEL_TOTALNUM_SNRINPUT = 0x0006;
        public static ushort MBR_DACCALIBIDX_NUM = 0x0008;
        public static ushort MBR_DACCALIBIDX_VLOT = 0xf030;
        public static ushort MBR_DACMODE = 0xf02f;
        public static ushort MBR_DACMODE_NUM = 0x0001;
        public static ushort MBR_DEVICE_MODULENAME1 = 0x0210;
        public static ushort MBR_DEVICE_NAMEVERSION_NUM = 0x0004;
        public static ushort MBR_D_DEBUGENABLE_PASSWORD1 = 0xf005;
        public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM = 0x0002;
        public static ushort MBR_D_MODINFO_NUM = 0x0004;
        public static ushort MBR_D_MODINFO_YYYY = 0xf000;
        public static ushort MBR_ENGCALIB_AIR = 0xf100;
        public static ushort MBR_ENGCALIB_WATER = 0xf101;
        public static ushort MBR_FACTORYMEAS_MSFACTORYRAWAD = 0xf020;
        public static ushort MBR_FACTORYMEAS_NUM = 0x0002;
        public static ushort MBR_MEASVALUE_CHN0 = 0x0000;
        public static ushort MBR_SENSORDEF_ECUPPERRANGE = 0xf013;
        public static ushort MBR_SENSORDEF_MSUPPERRANGE = 0xf012;
        public static ushort MBR_SENSORDEF_OUTPUTTYPE = 0xf011;
        public static ushort MBR_SENSORDEF_SENSORTYPE = 0xf010;
        public static ushort MBR_SENSORDEF_TEMPSENSORSEL = 0xf015;
        public static ushort MBR_SENSORDEF_VWCECCOMPENSATE = 0xf014;
        public static ushort MBR_SOILTYPE = 0x0020;
        public static ushort MBR_USART_ADDRESS = 0x0200;
        /// <summary>
        /// With MBR_USART_ADDRESS at 0x0200, eight words cover 0x0200 through 0x0207.
        /// </summary>
        public static ushort MBR_USART_NUM = 0x08;
        public static ushort MBR_VWCUDF_COFF00 = 0x0070;
        /// <summary>
        /// Starting at 0x0070, 0x20 words run through 0x008F.
        /// </summary>
        public static ushort MBR_VWCUDF_COFF_NUM = 0x0020;
        public static ushort MBR_VWCUDF_SEG0 = 0x0060;
        /// <summary>
        /// Five words from MBR_VWCUDF_SEG0 cover 0x0060 through 0x0064.
        /// </summary>
        public static ushort MBR_VWCUDF_SEG_NUM = 0x0005;
        public static ushort REG_AQPARAMTYPE_NUM = 0x0002;
        public static ushort REG_ECCALIB_EC0 = 0xf110;
        public static ushort REG_ECCALIB_ECNUM = 0x0002;
        public static ushort REG_ENGCALIB_TEMP = 0xf120;
        public static ushort REG_ENGCALIB_TEMPNUM = 0x0001;
        public static ushort REG_SNRUSRCFG_AQ0PARAMTYPE = 0x002a;
    }
}
