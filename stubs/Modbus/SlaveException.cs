// Stands in for the Modbus library's exception for a slave's exception reply.
using System;

namespace Modbus
{
    /// <summary>The slave answered with an exception reply (function code | 0x80).</summary>
    public class SlaveException : Exception
    {
        public SlaveException(byte slaveAddress, byte functionCode, byte exceptionCode)
            : base(string.Format("Slave {0} answered function {1} with exception code {2}.", slaveAddress, functionCode, exceptionCode))
        {
            SlaveAddress = slaveAddress;
            FunctionCode = functionCode;
            SlaveExceptionCode = exceptionCode;
        }

        public byte SlaveAddress { get; private set; }

        public byte FunctionCode { get; private set; }

        public byte SlaveExceptionCode { get; private set; }
    }
}
