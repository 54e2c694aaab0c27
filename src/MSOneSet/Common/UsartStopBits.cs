/*
 * Stop bit counts; each value is the count itself, 1 or 2.
 */
namespace Com.DrasaRen.MSOneSet.Common
{
    /// <summary>
    /// 读写停止位
    /// </summary>
    public enum UsartStopBits
    {
        SER_STOPBITS_1 = 0x01,
        SER_STOPBITS_2 = 0x02,
    }
}
