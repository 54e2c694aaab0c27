/*
 * Selects Modbus framing on the serial line: RTU is 0 and ASCII is 1.
 */
namespace Com.DrasaRen.SensorOneSet.Common
{
    public enum UsartProtocol
    {
        SER_PROTOCOL_MODBUS_RTU = 0,
        SER_PROTOCOL_MODBUS_ASCII = 1
    }
}
