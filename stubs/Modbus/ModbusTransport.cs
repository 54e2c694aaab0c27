// Stands in for the Modbus library's serial RTU transport: framing, CRC, timeouts and retries on a SerialPort.
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Threading;
using Modbus.Utility;

namespace Modbus.IO
{
    /// <summary>Sends RTU requests over a serial port and reads and checks the replies.</summary>
    public class ModbusTransport
    {
        private readonly SerialPort port;

        internal ModbusTransport(SerialPort port)
        {
            this.port = port;
            Retries = 3;
            WaitToRetryMilliseconds = 250;
        }

        /// <summary>Read timeout of the serial port in milliseconds: the time a reply may take.</summary>
        public int ReadTimeout
        {
            get { return port.ReadTimeout; }
            set { port.ReadTimeout = value; }
        }

        /// <summary>Write timeout of the serial port in milliseconds.</summary>
        public int WriteTimeout
        {
            get { return port.WriteTimeout; }
            set { port.WriteTimeout = value; }
        }

        /// <summary>Further tries after a timeout or a damaged reply.</summary>
        public int Retries { get; set; }

        /// <summary>Pause before each further try.</summary>
        public int WaitToRetryMilliseconds { get; set; }

        /// <summary>
        /// Sends the request (address, function, data; the CRC is added here) and returns the reply
        /// frame, which has replyLength bytes. Timeouts and damaged replies are tried again;
        /// an exception reply throws SlaveException at once.
        /// </summary>
        internal byte[] Request(byte[] request, int replyLength)
        {
            byte[] frame = new byte[request.Length + 2];
            Array.Copy(request, frame, request.Length);
            Crc16.Append(frame, request.Length);
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    port.DiscardInBuffer();
                    port.Write(frame, 0, frame.Length);
                    return ReadReply(frame, replyLength);
                }
                catch (Exception ex) when ((ex is TimeoutException || ex is IOException) && attempt < Retries)
                {
                    Thread.Sleep(WaitToRetryMilliseconds);
                }
            }
        }

        private byte[] ReadReply(byte[] request, int replyLength)
        {
            byte[] reply = new byte[replyLength];
            int count = 0;
            int need = replyLength;
            int timeout = port.ReadTimeout;
            Stopwatch watch = Stopwatch.StartNew();
            try
            {
                while (count < need)
                {
                    int remaining = SerialPort.InfiniteTimeout;
                    if (timeout != SerialPort.InfiniteTimeout)
                    {
                        remaining = timeout - (int)watch.ElapsedMilliseconds;
                        if (remaining <= 0)
                            throw new TimeoutException(string.Format("No complete reply from slave {0} within {1} ms.", request[0], timeout));
                    }
                    port.ReadTimeout = remaining;
                    count += port.Read(reply, count, need - count);
                    if (count >= 2 && reply[1] == (request[1] | 0x80))
                        need = 5;
                }
            }
            catch (TimeoutException)
            {
                throw new TimeoutException(string.Format("No complete reply from slave {0} within {1} ms.", request[0], timeout));
            }
            finally
            {
                port.ReadTimeout = timeout;
            }

            if (!Crc16.Check(reply, need))
                throw new IOException("Reply with a wrong CRC.");
            if (reply[0] != request[0])
                throw new IOException(string.Format("Reply from slave {0}, expected {1}.", reply[0], request[0]));
            if (need == 5)
                throw new SlaveException(reply[0], request[1], reply[2]);
            if (reply[1] != request[1])
                throw new IOException(string.Format("Reply for function {0}, expected {1}.", reply[1], request[1]));
            return reply;
        }
    }
}
