// Stands in for the Modbus library's RTU serial master (functions 03, 04, 06 and 16).
using System;
using System.IO;
using System.IO.Ports;
using Modbus.IO;

namespace Modbus.Device
{
    /// <summary>Modbus RTU master on an open serial port.</summary>
    public class ModbusSerialMaster : IModbusSerialMaster
    {
        private ModbusSerialMaster(SerialPort port)
        {
            Transport = new ModbusTransport(port);
        }

        public ModbusTransport Transport { get; private set; }

        /// <summary>Creates an RTU master on the port; the caller opens and closes the port.</summary>
        public static ModbusSerialMaster CreateRtu(SerialPort serialPort)
        {
            if (serialPort == null)
                throw new ArgumentNullException("serialPort");
            // This master's Dispose is empty, so disposing it leaves the port open and usable. The
            // library's master instead disposes its transport, and that closes the serial port it
            // wraps.
            return new ModbusSerialMaster(serialPort);
        }

        public ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            return ReadRegisters(slaveAddress, 0x03, startAddress, numberOfPoints);
        }

        public ushort[] ReadInputRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            return ReadRegisters(slaveAddress, 0x04, startAddress, numberOfPoints);
        }

        public void WriteSingleRegister(byte slaveAddress, ushort registerAddress, ushort value)
        {
            byte[] request = { slaveAddress, 0x06, Hi(registerAddress), Lo(registerAddress), Hi(value), Lo(value) };
            CheckEcho(request, Transport.Request(request, 8));
        }

        public void WriteMultipleRegisters(byte slaveAddress, ushort startAddress, ushort[] data)
        {
            if (data == null || data.Length < 1 || data.Length > 123)
                throw new ArgumentException("1 to 123 registers can be written at once.", "data");
            byte[] request = new byte[7 + 2 * data.Length];
            request[0] = slaveAddress;
            request[1] = 0x10;
            request[2] = Hi(startAddress);
            request[3] = Lo(startAddress);
            request[4] = 0;
            request[5] = (byte)data.Length;
            request[6] = (byte)(2 * data.Length);
            for (int i = 0; i < data.Length; i++)
            {
                request[7 + 2 * i] = Hi(data[i]);
                request[8 + 2 * i] = Lo(data[i]);
            }
            CheckEcho(request, Transport.Request(request, 8));
        }

        /// <summary>Nothing to release: the port belongs to the caller.</summary>
        public void Dispose()
        {
        }

        private ushort[] ReadRegisters(byte slaveAddress, byte function, ushort startAddress, ushort numberOfPoints)
        {
            if (numberOfPoints < 1 || numberOfPoints > 125)
                throw new ArgumentException("1 to 125 registers can be read at once.", "numberOfPoints");
            byte[] request = { slaveAddress, function, Hi(startAddress), Lo(startAddress), Hi(numberOfPoints), Lo(numberOfPoints) };
            byte[] reply = Transport.Request(request, 5 + 2 * numberOfPoints);
            if (reply[2] != 2 * numberOfPoints)
                throw new IOException("Reply with a wrong byte count.");
            ushort[] registers = new ushort[numberOfPoints];
            for (int i = 0; i < numberOfPoints; i++)
                registers[i] = (ushort)((reply[3 + 2 * i] << 8) | reply[4 + 2 * i]);
            return registers;
        }

        /// <summary>A write reply repeats the address and the value or count of the request.</summary>
        private static void CheckEcho(byte[] request, byte[] reply)
        {
            for (int i = 2; i < 6; i++)
                if (reply[i] != request[i])
                    throw new IOException("Write reply does not match the request.");
        }

        private static byte Hi(ushort value)
        {
            return (byte)(value >> 8);
        }

        private static byte Lo(ushort value)
        {
            return (byte)(value & 0xFF);
        }
    }
}
