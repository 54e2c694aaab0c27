/*
 * Carries the result of one request: an error code and text, the echoed command, address and
 * Modbus function code, the register range, the channel and the returned values.
 */
using System.Collections.Generic;

namespace Com.DrasaRen.SensorOneSet.Common
{
    public class CommResponse
    {
        public int errorCode; // 返回码-0成功,非0失败
        public string errorText; // 返回信息

        public int command; // 命令
        public int slaveAddr; // 从机地址-Modbus
        public int functionId; // Modbus功能代码
        public int startReference; // 起始寄存器
        public int referenceCount; // 寄存器数量
        public int channel; // 从机通道
        public IList<DataUnion> data = new List<DataUnion>(); // 结果
    }
}
