/*
 * Protocol codes: 0 is Modbus RTU and 1 is Modbus ASCII.
 */
namespace Com.DrasaRen.MSOneSet.Common
{
    /// <summary>
    /// 串口协议
    /// </summary>
    public enum UsartProtocol
    {
        SER_PROTOCOL_MODBUS_RTU = 0x00,
        SER_PROTOCOL_MODBUS_ASCII = 0x01
    }
}
