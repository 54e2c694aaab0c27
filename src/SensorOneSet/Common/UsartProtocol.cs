/*
 * The values 0 and 1 are the same ones Constant stores for its two protocol entries.
 */
namespace Com.DrasaRen.SensorOneSet.Common
{
    public enum UsartProtocol
    {
        SER_PROTOCOL_MODBUS_RTU = 0,
        SER_PROTOCOL_MODBUS_ASCII = 1

    }

}
