/*
 * Describes one request to a slave device: a command code, Modbus slave address, channel, starting
 * register, register count and the values to write.
 */
using System.Collections.Generic;
using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.Common
{
    public class CommRequest
    {
        public int command; // 请求类型

        public byte slaveAddr; // 从机地址-Modbus
        public int channel; // 从机通道
        public ushort startReference; // 起始寄存器
        public int referenceCount; // 寄存器数量
        public IList<DataUnion> data = new List<DataUnion>(); //要写入的数据
    }
}
