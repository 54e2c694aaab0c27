// Stands in for the Modbus library's serial master interface, with the members the programs call.
using System;
using Modbus.IO;

namespace Modbus.Device
{
    /// <summary>A Modbus master on a serial line.</summary>
    public interface IModbusSerialMaster : IDisposable
    {
        ModbusTransport Transport { get; }

        ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints);

        ushort[] ReadInputRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints);

        void WriteSingleRegister(byte slaveAddress, ushort registerAddress, ushort value);

        void WriteMultipleRegisters(byte slaveAddress, ushort startAddress, ushort[] data);
    }
}
