/*
 * The values 1 and 2 match One and Two in System.IO.Ports.StopBits.
 */
namespace Com.DrasaRen.SensorOneSet.Common
{
    public enum UsartStopBits
    {
        SER_STOPBITS_1 = 1,
        SER_STOPBITS_2 = 2
    }

}
