/*
 * Runs a polling loop that owns one serial port and one Modbus RTU master, and handles one request
 * on each pass. A queued operator request goes first; otherwise the loop takes the next entry from
 * a rotating list of polling requests. Each command reads or writes one fixed block of holding
 * registers on the configured slave address. Reads come back as DataUnion entries in a
 * CommResponse, and writes take their register values from the request's data by position. Every
 * handled request, whether it succeeds or fails, is reported through MessageSend on the thread
 * that runs DoWork, and RequestStop ends the loop, which then closes the port.
 */
using Com.DrasaRen.SensorOneSet.Common;
using Modbus.Device;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using Modbus.Utility;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiGasVNI
{
    /// <summary>
    /// Wraps one CommResponse so that MessageSend subscribers receive the command, error code, text
    /// and data of a single finished request.
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        public CommResponse commRespose;
        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }
    }
    /// <summary>
    /// Other threads add requests with AddUserRequest and AddCommonRequest while DoWork consumes
    /// them, so both lists are only touched while their own SyncRoot lock is held.
    /// </summary>
    public class CommSrviceDigiGasVNI
    {
        public Thread sendthread;
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        /// <summary>
        /// Volatile, because RequestStop writes this flag from another thread while the DoWork loop
        /// reads it on every pass; without it the loop could keep reading a cached false.
        /// </summary>
        private volatile bool _shouldStop;
        /// <summary>
        /// The port settings are read once when DoWork opens the port, but modbusAddress is read
        /// again for every request.
        /// </summary>
        DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// Only stores the parameters; nothing is opened until DoWork runs.
        /// </summary>
        public CommSrviceDigiGasVNI(DeviceCommParams deviceCommParams) { this.deviceCommParams = deviceCommParams; }

        /// <summary>
        /// Queue of one-shot requests, taken oldest first and removed once they are taken.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Requests in this list are never removed: DoWork cycles through them forever, and
        /// AddCommonRequest keeps at most one entry per command.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();
        public void AddUserRequest(CommRequest commRequest)
        {
            // Locks the same SyncRoot object that DoWork locks while it dequeues, so an Add never
            // overlaps a RemoveAt.
            lock (((ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((ICollection)listCommonRequest).SyncRoot)
            {
                // ToList never returns null, so the Count test decides. A second request with an
                // existing command is dropped even if its data differs, and the first entry keeps
                // being polled.
                var list = listCommonRequest.Where((p) => p.command == commRequest.command).ToList();
                if (list == null || list.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }
        public event MessageEventHandler MessageSend;
        /// <summary>
        /// Subscribers run synchronously on the loop's thread, so a slow handler delays the next
        /// Modbus transaction. If a handler throws inside the success path, the catch blocks report
        /// that exception as a second event with errorCode -1.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        }


        /// <summary>
        /// Blocks until RequestStop is called, so it is meant to run on a thread of its own. Open
        /// throws if the port cannot be opened, and that exception leaves DoWork before the loop
        /// starts.
        /// </summary>
        public void DoWork()
        {

            SerialPort serialPort = null;
            serialPort = new SerialPort(deviceCommParams.commPort);
            serialPort.BaudRate = deviceCommParams.commBaudrate;
            serialPort.DataBits = deviceCommParams.commDatabits;
            serialPort.Parity = deviceCommParams.commParity;
            serialPort.StopBits = deviceCommParams.commStopbits;
            serialPort.Open();
            try
            {

            // The RTU master takes over the open port for framing and CRC; every later read and
            // write goes through this one instance.
            IModbusSerialMaster modbusMaster = ModbusSerialMaster.CreateRtu(serialPort);
            // ReadTimeout is in milliseconds and applies to each attempt; Retries sets how many
            // extra attempts are made, with a 50 ms pause between them.
            modbusMaster.Transport.ReadTimeout = deviceCommParams.commTimeout;
            modbusMaster.Transport.Retries = deviceCommParams.commRetryCount;
            modbusMaster.Transport.WaitToRetryMilliseconds = 50;
            // Kept outside the loop so that polling resumes at the next entry after any operator
            // request has been served.
            int commonIndex = 0;

            while (!_shouldStop)
            {
                ushort[] holding_register = null;
                CommRequest commRequest = null;
                // Operator requests are checked first on every pass, so a request added between
                // two polls goes out before the next poll.
                lock (((ICollection)listUserRequest).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        // Index 0 is the oldest entry, because Add appends at the end.
                        commRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }

                if (commRequest == null)
                {
                    lock (((ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Round robin: with three entries the indexes go 0, 1, 2, and after
                            // index 2 the post-increment gives 3, which is not below Count, so the
                            // next pass starts at 0 again. Entries are only ever added, so the
                            // kept index stays in range.
                            commRequest = listCommonRequest[commonIndex++];
                            if (commonIndex >= listCommonRequest.Count)
                                commonIndex = 0;
                        }
                    }
                }

                // With both lists empty, the short sleep keeps the loop from spinning a core while
                // it waits for work.
                if (commRequest == null)
                {
                    Thread.Sleep(10);
                    continue;
                }

                // Marked failed up front, so every path that never reaches a success assignment
                // reports -1, whether it ends in an exception or in an unmatched command.
                CommResponse commResponse = new CommResponse();
                commResponse.command = commRequest.command;
                commResponse.errorCode = -1;
                try
                {
                    // The request's command is taken as an ENUM_COMMAND_DigiGasVNI value; each
                    // case names the start register and count for its block.
                    switch ((ENUM_COMMAND_DigiGasVNI)commRequest.command)
                    {
                        case ENUM_COMMAND_DigiGasVNI.GET_MSV:

                            // Reads the whole block in one transaction. Each word is cast to
                            // short, so the device values are handed on as signed; for example
                            // 0xFFFF arrives as -1.
                            holding_register = modbusMaster.ReadHoldingRegisters((Byte)deviceCommParams.modbusAddress, DigiGasVNIDataModel.REG_MEAS_TVOC_NOCALIB, DigiGasVNIDataModel.REG_MEAS_NUM_NOCALIB);
                            DataUnion dataUnion_6000 = new DataUnion();
                            for (int n = 0; n < DigiGasVNIDataModel.REG_MEAS_NUM_NOCALIB; n++)
                            {
                                dataUnion_6000 = new DataUnion();
                                dataUnion_6000.SHORT16_0 = (short)holding_register[n];
                                commResponse.data.Add(dataUnion_6000);
                            }


                            commResponse.errorText =  Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Same read as the case above, at the other measurement block and with its
                        // own count.
                        case ENUM_COMMAND_DigiGasVNI.GET_MSV_CALIBED:

                            holding_register = modbusMaster.ReadHoldingRegisters((Byte)deviceCommParams.modbusAddress, DigiGasVNIDataModel.REG_MEAS_TVOC, DigiGasVNIDataModel.REG_MEAS_NUM);
                            DataUnion dataUnion_6000_calibed = new DataUnion();
                            for (int n = 0; n < DigiGasVNIDataModel.REG_MEAS_NUM; n++)
                            {
                                dataUnion_6000_calibed = new DataUnion();
                                dataUnion_6000_calibed.SHORT16_0 = (short)holding_register[n];
                                commResponse.data.Add(dataUnion_6000_calibed);
                            }


                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiGasVNI.GET_SENSORUSERCONFIG:
                            // This block is stored as unsigned words in USHORT16_0 instead of the
                            // signed field the measurement reads use.
                            holding_register = modbusMaster.ReadHoldingRegisters((Byte)deviceCommParams.modbusAddress, DigiGasVNIDataModel.REG_USERCONFIG_TEMPUNIT, DigiGasVNIDataModel.REG_USERCONFIG_NUM);
                            DataUnion dataUnion_8000 = new DataUnion();
                            for (int n = 0; n < DigiGasVNIDataModel.REG_USERCONFIG_NUM; n++)
                            {
                                dataUnion_8000 = new DataUnion();
                                dataUnion_8000.USHORT16_0 = holding_register[n];
                                commResponse.data.Add(dataUnion_8000);
                            }

                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiGasVNI.SET_SENSORUSERCONFIG:
                            // The buffer is sized to the whole block and filled by position from
                            // the request. If the request has fewer entries, the remaining
                            // registers are written as 0; if it has more, indexing throws and the
                            // request is reported through the catch with nothing written.
                            ushort[] regs = new ushort[DigiGasVNIDataModel.REG_USERCONFIG_NUM];

                            IList<DataUnion> list = commRequest.data;
                            for (int n = 0; n < list.Count; n++)
                            {
                                DataUnion value = list[n];
                                regs[n] = value.USHORT16_0;
                            }

                            UInt16 start = DigiGasVNIDataModel.REG_USERCONFIG_TEMPUNIT;
                            // One write-multiple call sends the whole block starting at its first
                            // register.
                            modbusMaster.WriteMultipleRegisters((Byte)deviceCommParams.modbusAddress, start, regs);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiGasVNI.GET_SENSORFACTORYCONFIG:
                            holding_register = modbusMaster.ReadHoldingRegisters((Byte)deviceCommParams.modbusAddress, DigiGasVNIDataModel.MBR_FACTORYCONFIG_SENSORTYPE, DigiGasVNIDataModel.MBR_FACTORYCONFIG_NUM);
                            DataUnion dataUnion_2100 = new DataUnion();
                            for (int n = 0; n < DigiGasVNIDataModel.MBR_FACTORYCONFIG_NUM; n++)
                            {
                                dataUnion_2100 = new DataUnion();
                                dataUnion_2100.USHORT16_0 = holding_register[n];
                                commResponse.data.Add(dataUnion_2100);
                            }

                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiGasVNI.SET_SENSORFACTORYCONFIG:
                            // Same copy-by-position pattern as the user config write, sized to the
                            // factory config block.
                            ushort[] regs2 = new ushort[DigiGasVNIDataModel.MBR_FACTORYCONFIG_NUM];

                            IList<DataUnion> list2 = commRequest.data;
                            for (int n = 0; n < list2.Count; n++)
                            {
                                DataUnion value = list2[n];
                                regs2[n] = value.USHORT16_0;
                            }

                            UInt16 start2 = DigiGasVNIDataModel.MBR_FACTORYCONFIG_SENSORTYPE;
                            modbusMaster.WriteMultipleRegisters((Byte)deviceCommParams.modbusAddress, start2, regs2);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiGasVNI.GET_ASYNCOP_SELFTEST:
                            holding_register = modbusMaster.ReadHoldingRegisters((Byte)deviceCommParams.modbusAddress, DigiGasVNIDataModel.REG_ASYNCOP_SELFTEST, DigiGasVNIDataModel.REG_ASYNCOP_SELFTEST_NUM);
                            DataUnion dataUnion_11000 = new DataUnion();
                            for (int n = 0; n < DigiGasVNIDataModel.REG_ASYNCOP_SELFTEST_NUM; n++)
                            {
                                dataUnion_11000 = new DataUnion();
                                dataUnion_11000.USHORT16_0 = holding_register[n];
                                commResponse.data.Add(dataUnion_11000);
                            }

                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiGasVNI.SET_ASYNCOP_SELFTEST:
                            // Same pattern again. Writing this block goes through the same path as
                            // any other register write; the shown code does no extra handshake or
                            // polling after it.
                            ushort[] regs3 = new ushort[DigiGasVNIDataModel.REG_ASYNCOP_SELFTEST_NUM];

                            IList<DataUnion> list3 = commRequest.data;
                            for (int n = 0; n < list3.Count; n++)
                            {
                                DataUnion value = list3[n];
                                regs3[n] = value.USHORT16_0;
                            }

                            UInt16 start3 = DigiGasVNIDataModel.REG_ASYNCOP_SELFTEST;
                            modbusMaster.WriteMultipleRegisters((Byte)deviceCommParams.modbusAddress, start3, regs3);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiGasVNI.GET_USART:
                            // Reads the block as signed words, as the identity and tag reads below
                            // also do.
                            holding_register = modbusMaster.ReadHoldingRegisters((Byte)deviceCommParams.modbusAddress, DigiGasVNIDataModel.MBR_USART_ADDRESS, DigiGasVNIDataModel.MBR_USART_NUM);
                            for (int n = 0; n < DigiGasVNIDataModel.MBR_USART_NUM; n++)
                            {
                                DataUnion dataUnion = new DataUnion();
                                dataUnion.SHORT16_0 = (short)holding_register[n];
                                commResponse.data.Add(dataUnion);
                            }


                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiGasVNI.SET_USART:
                            ushort[] regs4 = new ushort[DigiGasVNIDataModel.MBR_USART_NUM];
                            IList<DataUnion> list4 = commRequest.data;
                            // Unlike the earlier writes, this loop runs to the block size, so the
                            // request must hold at least MBR_USART_NUM entries; with fewer,
                            // indexing the list throws and nothing is sent.
                            for (int n = 0; n < DigiGasVNIDataModel.MBR_USART_NUM; n++)
                            {
                                DataUnion value = list4[n];
                                regs4[n] = value.USHORT16_0;
                            }

                            UInt16 start4 = DigiGasVNIDataModel.MBR_USART_ADDRESS;
                            // Saves the configured timeouts so they can be put back after this
                            // single write, which runs with 1000 ms limits.
                            int writeTimeout = modbusMaster.Transport.WriteTimeout;
                            int readTimeout = modbusMaster.Transport.ReadTimeout;
                            modbusMaster.Transport.WriteTimeout = 1000;
                            modbusMaster.Transport.ReadTimeout = 1000;

                            try
                            {
                                modbusMaster.WriteMultipleRegisters((Byte)deviceCommParams.modbusAddress, start4, regs4);
                            }
                            finally
                            {
                                // Restores the saved values so that later requests use the
                                // configured timeouts again, whether or not the write returns
                                // normally.
                                modbusMaster.Transport.WriteTimeout = writeTimeout;
                                modbusMaster.Transport.ReadTimeout = readTimeout;
                            }

                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiGasVNI.GET_DEVICE_NAMEVERSION:
                            // Starts at MBR_DEVICE_MODULENAME1 and reads
                            // MBR_DEVICE_NAMEVERSION_NUM registers, each handed on as a signed
                            // word.
                            holding_register = modbusMaster.ReadHoldingRegisters((Byte)deviceCommParams.modbusAddress, DigiGasVNIDataModel.MBR_DEVICE_MODULENAME1, DigiGasVNIDataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            for (int n = 0; n < DigiGasVNIDataModel.MBR_DEVICE_NAMEVERSION_NUM; n++)
                            {
                                DataUnion dataUnion = new DataUnion();
                                dataUnion.SHORT16_0 = (short)holding_register[n];
                                commResponse.data.Add(dataUnion);
                            }


                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiGasVNI.GET_USERTAG:
                            // Reads the whole tag block as signed words; the caller turns them
                            // back into whatever form it shows.
                            holding_register = modbusMaster.ReadHoldingRegisters((Byte)deviceCommParams.modbusAddress, DigiGasVNIDataModel.MBR_USERTAG_0, DigiGasVNIDataModel.MBR_USERTAG_NUM);
                            for (int n = 0; n < DigiGasVNIDataModel.MBR_USERTAG_NUM; n++)
                            {
                                DataUnion dataUnion = new DataUnion();
                                dataUnion.SHORT16_0 = (short)holding_register[n];
                                commResponse.data.Add(dataUnion);
                            }


                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiGasVNI.SET_USERTAG:
                            ushort[] regs5 = new ushort[DigiGasVNIDataModel.MBR_USERTAG_NUM];
                            IList<DataUnion> list5 = commRequest.data;
                            // Like SET_USART, this loop runs to the block size and needs that many
                            // entries in the request data.
                            for (int n = 0; n < DigiGasVNIDataModel.MBR_USERTAG_NUM; n++)
                            {
                                DataUnion value = list5[n];
                                regs5[n] = value.USHORT16_0;
                            }

                            UInt16 start5 = DigiGasVNIDataModel.MBR_USERTAG_0;
                            // Same timeout swap as in SET_USART: 1000 ms for this write only, then
                            // the saved values are restored.
                            int writeTimeout2 = modbusMaster.Transport.WriteTimeout;
                            int readTimeout2 = modbusMaster.Transport.ReadTimeout;
                            modbusMaster.Transport.WriteTimeout = 1000;
                            modbusMaster.Transport.ReadTimeout = 1000;

                            try
                            {
                                modbusMaster.WriteMultipleRegisters((Byte)deviceCommParams.modbusAddress, start5, regs5);
                            }
                            finally
                            {
                                modbusMaster.Transport.WriteTimeout = writeTimeout2;
                                modbusMaster.Transport.ReadTimeout = readTimeout2;
                            }

                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiGasVNI.GET_MODINFO:
                            // Reads MBR_D_MODINFO_NUM registers starting at MBR_D_MODINFO_YYYY,
                            // each as a signed word.
                            holding_register = modbusMaster.ReadHoldingRegisters((Byte)deviceCommParams.modbusAddress, DigiGasVNIDataModel.MBR_D_MODINFO_YYYY, DigiGasVNIDataModel.MBR_D_MODINFO_NUM);
                            for (int n = 0; n < DigiGasVNIDataModel.MBR_D_MODINFO_NUM; n++)
                            {
                                DataUnion dataUnion = new DataUnion();
                                dataUnion.SHORT16_0 = (short)holding_register[n];
                                commResponse.data.Add(dataUnion);
                            }


                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiGasVNI.SET_MODINFO:
                            ushort[] regs6 = new ushort[DigiGasVNIDataModel.MBR_D_MODINFO_NUM];
                            IList<DataUnion> list6 = commRequest.data;
                            // Needs MBR_D_MODINFO_NUM entries in the request, and writes the block
                            // with the same temporary 1000 ms timeouts.
                            for (int n = 0; n < DigiGasVNIDataModel.MBR_D_MODINFO_NUM; n++)
                            {
                                DataUnion value = list6[n];
                                regs6[n] = value.USHORT16_0;
                            }

                            UInt16 start6 = DigiGasVNIDataModel.MBR_D_MODINFO_YYYY;
                            int writeTimeout1 = modbusMaster.Transport.WriteTimeout;
                            int readTimeout1 = modbusMaster.Transport.ReadTimeout;
                            modbusMaster.Transport.WriteTimeout = 1000;
                            modbusMaster.Transport.ReadTimeout = 1000;

                            try
                            {
                                modbusMaster.WriteMultipleRegisters((Byte)deviceCommParams.modbusAddress, start6, regs6);
                            }
                            finally
                            {
                                modbusMaster.Transport.WriteTimeout = writeTimeout1;
                                modbusMaster.Transport.ReadTimeout = readTimeout1;
                            }

                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiGasVNI.SET_DEBUGENABLE_PASSWORD:
                            // Copies the request data by position as the other writes do, and
                            // writes the block starting at MBR_D_DEBUGENABLE_PASSWORD1 with the
                            // normal timeouts.
                            ushort[] regs7 = new ushort[DigiGasVNIDataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                            IList<DataUnion> list7 = commRequest.data;
                            for (int n = 0; n < list7.Count; n++)
                            {
                                DataUnion value = list7[n];
                                regs7[n] = value.USHORT16_0;
                            }

                            UInt16 start7 = DigiGasVNIDataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                            modbusMaster.WriteMultipleRegisters((Byte)deviceCommParams.modbusAddress, start7, regs7);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // An unmatched command is consumed without any event, so its caller gets
                        // no response at all.
                        default:
                            break;
                    }

                }
                catch (TimeoutException er)
                {
                    // Raised by the transport when no reply arrives in time. errorCode stays -1
                    // and the exception message, prefixed with a space, is reported.
                    commResponse.errorText = " " + er.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }

                catch (Exception er)
                {
                    // Covers every other failure, such as a Modbus exception reply, a serial I/O
                    // error or request data of the wrong size; it is reported the same way with
                    // errorCode -1.
                    commResponse.errorText = " " + er.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                finally
                {

                }

            }
            }
            finally
            {
                // Reached once the loop has seen the stop flag or an exception has left it; the
                // port is then released for other users.
                serialPort.Close();
            }
        }

        /// <summary>
        /// Returns at once without waiting. The loop finishes its current transaction, which may
        /// include every retry, or its 10 ms sleep, and then exits at its next check.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
