/*
 * Parity codes: none is 0, odd is 1 and even is 2, the same numbers System.IO.Ports.Parity uses.
 */
namespace Com.DrasaRen.SensorOneSet.Common
{
    public enum UsartParity
    {
        SER_PARITY_NONE = 0,
        SER_PARITY_ODD = 1,
        SER_PARITY_EVEN = 2
    }
}
