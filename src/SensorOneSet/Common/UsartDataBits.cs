/*
 * Each member's value is the number of data bits it names, 7 or 8.
 */
namespace Com.DrasaRen.SensorOneSet.Common
{
    public enum UsartDataBits
    {
        SER_DATABITS_7 = 7,
        SER_DATABITS_8 =8

    }

}
