/*
 * Data bits per serial character, each member valued as its bit count.
 */
namespace Com.DrasaRen.SensorOneSet.Common
{
    public enum UsartDataBits
    {
        SER_DATABITS_7 = 7,
        SER_DATABITS_8 = 8
    }
}
