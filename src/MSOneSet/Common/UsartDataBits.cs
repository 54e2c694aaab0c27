/*
 * Data bit counts; each value is the count itself, 7 or 8.
 */
namespace Com.DrasaRen.MSOneSet.Common
{
    /// <summary>
    /// 串口数据位
    /// </summary>
    public enum UsartDataBits
    {
        SER_DATABITS_7 = 0x07,
        SER_DATABITS_8 = 0x08,
    }
}
