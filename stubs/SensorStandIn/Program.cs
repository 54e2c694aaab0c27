// Stands in for a Modbus RTU sensor: a slave on a serial port that answers functions 03, 04, 06 and 16
// from holding and input registers seeded on its command line, and keeps what is written.
//   SensorStandIn --port /dev/pts/N [--address 1] [--baud 9600] [--hr START=V1,V2,..]... [--ir START=V1,..]... [--dump FILE]
// START and values are decimal or 0x-hex. --dump rewrites FILE after each write with the nonzero
// holding registers as lines "address=value" (decimal).
using System;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Text;

namespace SensorStandIn
{
    internal static class Program
    {
        private static readonly ushort[] holding = new ushort[65536];
        private static readonly ushort[] input = new ushort[65536];
        private static string dumpFile;

        private static int Main(string[] args)
        {
            string portName = null;
            byte address = 1;
            int baud = 9600;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                string value = args[i + 1];
                switch (args[i])
                {
                    case "--port": portName = value; break;
                    case "--address": address = (byte)ParseNumber(value); break;
                    case "--baud": baud = ParseNumber(value); break;
                    case "--hr": Seed(holding, value); break;
                    case "--ir": Seed(input, value); break;
                    case "--dump": dumpFile = value; break;
                    default:
                        Console.Error.WriteLine("Unknown option " + args[i]);
                        return 2;
                }
            }
            if (portName == null || args.Length % 2 != 0)
            {
                Console.Error.WriteLine("Usage: SensorStandIn --port PORT [--address A] [--baud B] [--hr START=V,..] [--ir START=V,..] [--dump FILE]");
                return 2;
            }

            using (SerialPort port = new SerialPort(portName, baud))
            {
                port.Open();
                Log("listening on {0}, address {1}", portName, address);
                try
                {
                    while (true)
                        Serve(port, address);
                }
                catch (IOException ex)
                {
                    Log("stopped: {0}", ex.Message);
                    return 1;
                }
            }
        }

        private static int ParseNumber(string text)
        {
            text = text.Trim();
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return int.Parse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return int.Parse(text, CultureInfo.InvariantCulture);
        }

        /// <summary>"START=V1,V2,..": consecutive registers from START.</summary>
        private static void Seed(ushort[] registers, string text)
        {
            string[] parts = text.Split('=');
            int start = ParseNumber(parts[0]);
            string[] values = parts[1].Split(',');
            for (int i = 0; i < values.Length; i++)
                registers[start + i] = (ushort)ParseNumber(values[i]);
        }

        /// <summary>Reads one request frame and answers it when it is for this address.</summary>
        private static void Serve(SerialPort port, byte address)
        {
            byte[] frame = new byte[300];
            port.ReadTimeout = SerialPort.InfiniteTimeout;
            Fill(port, frame, 0, 2);
            // Frames are cut by fixed byte counts per function code, with a 500 ms limit on the
            // rest of each frame. Modbus RTU instead ends a frame at a 3.5-character silence on
            // the line. Here, a frame that stalls partway is thrown away only after this timeout
            // runs out, and the input buffer is cleared.
            port.ReadTimeout = 500;
            int length;
            try
            {
                byte function = frame[1];
                if (function == 0x03 || function == 0x04 || function == 0x06)
                {
                    length = 8;
                    Fill(port, frame, 2, 6);
                }
                else if (function == 0x10)
                {
                    Fill(port, frame, 2, 5);
                    length = 9 + frame[6];
                    Fill(port, frame, 7, length - 7);
                }
                else
                {
                    // Unknown length: take what follows until the line is quiet.
                    port.ReadTimeout = 50;
                    length = 2;
                    try
                    {
                        int n;
                        while (length < frame.Length && (n = port.Read(frame, length, frame.Length - length)) > 0)
                            length += n;
                    }
                    catch (TimeoutException)
                    {
                    }
                }
            }
            catch (TimeoutException)
            {
                port.DiscardInBuffer();
                return;
            }

            // A frame for broadcast address 0 is ignored here like any other foreign address, so
            // nothing is written. A Modbus slave would carry out a broadcast write and send no
            // reply.
            if (frame[0] != address)
                return;
            if (length < 4 || !CrcOk(frame, length))
            {
                Log("bad frame ({0} bytes), dropped", length);
                port.DiscardInBuffer();
                return;
            }
            Send(port, Answer(frame));
        }

        private static void Fill(SerialPort port, byte[] buffer, int offset, int count)
        {
            while (count > 0)
            {
                int n = port.Read(buffer, offset, count);
                if (n <= 0)
                    throw new EndOfStreamException("The serial line was closed.");
                offset += n;
                count -= n;
            }
        }

        /// <summary>Builds the reply (without CRC) to a request frame with a correct CRC.</summary>
        private static byte[] Answer(byte[] request)
        {
            byte function = request[1];
            int start = (request[2] << 8) | request[3];
            int countOrValue = (request[4] << 8) | request[5];
            switch (function)
            {
                case 0x03:
                case 0x04:
                {
                    ushort[] registers = function == 0x03 ? holding : input;
                    Log("{0:X2} start=0x{1:X4} count={2}", function, start, countOrValue);
                    if (countOrValue < 1 || countOrValue > 125 || start + countOrValue > 65536)
                        return Exception(request, 0x03);
                    byte[] reply = new byte[3 + 2 * countOrValue];
                    reply[2] = (byte)(2 * countOrValue);
                    for (int i = 0; i < countOrValue; i++)
                    {
                        reply[3 + 2 * i] = (byte)(registers[start + i] >> 8);
                        reply[4 + 2 * i] = (byte)registers[start + i];
                    }
                    return Header(reply, request);
                }
                case 0x06:
                    Log("06 start=0x{0:X4} values={1}", start, countOrValue);
                    holding[start] = (ushort)countOrValue;
                    Dump();
                    return Echo(request);
                case 0x10:
                {
                    StringBuilder values = new StringBuilder();
                    if (countOrValue < 1 || countOrValue > 123 || request[6] != 2 * countOrValue || start + countOrValue > 65536)
                    {
                        Log("10 start=0x{0:X4} count={1} rejected", start, countOrValue);
                        return Exception(request, 0x03);
                    }
                    for (int i = 0; i < countOrValue; i++)
                    {
                        holding[start + i] = (ushort)((request[7 + 2 * i] << 8) | request[8 + 2 * i]);
                        values.Append(i == 0 ? "" : ",").Append(holding[start + i]);
                    }
                    Log("10 start=0x{0:X4} values={1}", start, values);
                    Dump();
                    return Echo(request);
                }
                default:
                    Log("{0:X2} not supported", function);
                    return Exception(request, 0x01);
            }
        }

        private static byte[] Header(byte[] reply, byte[] request)
        {
            reply[0] = request[0];
            reply[1] = request[1];
            return reply;
        }

        private static byte[] Echo(byte[] request)
        {
            byte[] reply = new byte[6];
            Array.Copy(request, reply, 6);
            return reply;
        }

        private static byte[] Exception(byte[] request, byte code)
        {
            return new byte[] { request[0], (byte)(request[1] | 0x80), code };
        }

        private static void Send(SerialPort port, byte[] reply)
        {
            byte[] frame = new byte[reply.Length + 2];
            Array.Copy(reply, frame, reply.Length);
            ushort crc = Crc(frame, reply.Length);
            frame[reply.Length] = (byte)crc;
            frame[reply.Length + 1] = (byte)(crc >> 8);
            port.Write(frame, 0, frame.Length);
        }

        private static bool CrcOk(byte[] frame, int length)
        {
            ushort crc = Crc(frame, length - 2);
            return frame[length - 2] == (byte)crc && frame[length - 1] == (byte)(crc >> 8);
        }

        /// <summary>CRC-16 (Modbus) of the first count bytes.</summary>
        private static ushort Crc(byte[] data, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < count; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }

        /// <summary>Rewrites the dump file with the nonzero holding registers.</summary>
        private static void Dump()
        {
            if (dumpFile == null)
                return;
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < holding.Length; i++)
                if (holding[i] != 0)
                    text.Append(i).Append('=').Append(holding[i]).Append('\n');
            string temp = dumpFile + ".tmp";
            File.WriteAllText(temp, text.ToString());
            if (File.Exists(dumpFile))
                File.Replace(temp, dumpFile, null);
            else
                File.Move(temp, dumpFile);
        }

        private static void Log(string format, params object[] args)
        {
            Console.WriteLine(format, args);
            Console.Out.Flush();
        }
    }
}
