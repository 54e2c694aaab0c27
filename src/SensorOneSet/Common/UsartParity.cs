/*
 * The numbering of none 0, odd 1 and even 2 matches System.IO.Ports.Parity.
 */
namespace Com.DrasaRen.SensorOneSet.Common
{
    public enum UsartParity
    {
        SER_PARITY_NONE = 0,
        SER_PARITY_EVEN = 2,
        SER_PARITY_ODD =1
    }

}
