/*
 * Declares a response error code set whose only member, OK, is zero.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.MS20
{
    public enum ENUM_RESPONSE_ERROR
    {
        OK = 0,
    }
}
