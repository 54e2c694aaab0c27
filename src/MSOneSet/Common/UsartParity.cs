/*
 * Parity codes: none is 0, odd is 1 and even is 2, as in Constant.commParity.
 */
namespace Com.DrasaRen.MSOneSet.Common
{
    /// <summary>
    /// 串口校验
    /// </summary>
    public enum UsartParity
    {
        SER_PARITY_NONE = 0x00,
        SER_PARITY_EVEN = 0x02,
        SER_PARITY_ODD = 0x01,
    }
}
