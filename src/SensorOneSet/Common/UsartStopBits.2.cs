/*
 * Stop bits per serial character, each member valued as its count.
 */
namespace Com.DrasaRen.SensorOneSet.Common
{
    public enum UsartStopBits
    {
        SER_STOPBITS_1 = 1,
        SER_STOPBITS_2 = 2
    }
}
