/*
 * Runs a Modbus RTU master over a serial port in a polling loop and reports the outcome of each
 * request through an event. Callers on other threads queue requests with AddUserRequest and
 * AddCommonRequest, and both lists are locked because DoWork reads them on its own thread. Each
 * pass takes the oldest user request and removes it. Only when no user request is waiting does it
 * take the next recurring request in round-robin order, and that request stays in its list. The
 * command picks register reads or writes, and RequestStop sets a flag that ends the loop, after
 * which the port is closed.
 */
using Com.DrasaRen.SensorOneSet.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Com.DrasaRen.SensorOneSet.GUI.Flex1000THP
{
    public class MessageEventArgs : EventArgs
    {
        /// <summary>
        /// The response a request produced. Handlers read its command, errorCode, errorText and
        /// data.
        /// </summary>
        public CommResponse commRespose;

        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }
    }

    public class CommSrviceFlex1000THP
    {
        public Thread sendthread = null;

        /// <summary>
        /// Written by RequestStop on a caller's thread and read at the top of each DoWork pass.
        /// Being volatile, the worker sees the write without taking a lock.
        /// </summary>
        volatile bool _shouldStop;

        DeviceCommParams deviceCommParams = null;
        // Declare an event handler delegate type: 
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        /// <summary>
        /// One-off requests kept in first-in, first-out order. Each one is removed when DoWork
        /// takes it, and duplicates are kept.
        /// </summary>
        List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Recurring requests, which are never removed by the code here. AddCommonRequest keeps at
        /// most one per command value.
        /// </summary>
        List<CommRequest> listCommonRequest = new List<CommRequest>();

        public CommSrviceFlex1000THP(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;

        }

        public void AddUserRequest(CommRequest commRequest)
        {
            // Locks the same SyncRoot object that DoWork locks, so the worker never reads the list
            // while an add is under way.
            lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }

        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {
                // Duplicates are matched on command alone. A second request with the same command
                // but other data is dropped, and the first one stays in the cycle.
                var quary = listCommonRequest.Where(p => p.command == commRequest.command).ToList();
                if (quary == null || quary.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }

        public event MessageEventHandler MessageSend;

        /// <summary>
        /// Handlers run on the thread that calls this, which for every response below is the thread
        /// running DoWork.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            // The handler is read once into a local, so an unsubscribe between the check and the
            // call cannot make the call meet null.
            MessageEventHandler handler = MessageSend;
            if (handler != null)
                handler(sender, e);
        }

        /// <summary>
        /// Blocks until RequestStop is called, so it is meant to run on its own thread. Open is
        /// outside the try, so a port that fails to open throws straight to the caller.
        /// </summary>
        public void DoWork()
        {
            System.IO.Ports.SerialPort sp = null;

            sp = new System.IO.Ports.SerialPort(deviceCommParams.commPort);
            sp.BaudRate = deviceCommParams.commBaudrate;
            sp.DataBits = deviceCommParams.commDatabits;
            sp.Parity = deviceCommParams.commParity;
            sp.StopBits = deviceCommParams.commStopbits;
            sp.Open();
            try
            {

            // create modbus master
            Modbus.Device.IModbusSerialMaster master = Modbus.Device.ModbusSerialMaster.CreateRtu(sp);
            // The configured timeout and retry count apply to every request, except the two writes
            // below that set their own timeouts for the duration of the call.
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            master.Transport.Retries = deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;
            // Position of the next recurring request. It survives across passes so that the cycle
            // resumes where it left off.
            int loopIndex = 0;
            while (!_shouldStop)
            {
                ushort[] registers = null;
                CommRequest commRequest = null;
                lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
                {
                    // User requests are checked before every pick, so a queued one always goes
                    // ahead of the next recurring request.
                    if (listUserRequest.Count > 0)
                    {
                        commRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }
                if (commRequest == null)
                {
                    lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Takes the current slot and then advances. The index goes back to
                            // zero once it reaches Count, so with three recurring requests the
                            // order is 0, 1, 2, 0, 1, and so on.
                            commRequest = listCommonRequest[loopIndex++];
                            if (loopIndex >= listCommonRequest.Count)
                            {
                                loopIndex = 0;
                            }
                        }
                    }
                }

                if (commRequest == null)
                {
                    // Waits when both lists are empty so the loop does not spin. A stop request is
                    // therefore seen up to 100 ms later.
                    Thread.Sleep(100);
                    continue;
                }
                // A new response is built for each request. If no case matches the command, no
                // event is raised and errorCode stays at -1.
                CommResponse commResponse = new CommResponse();
                // Only a user request or a recurring request reaches here; a pass with both
                // queues empty goes round the loop again.
                commResponse.command = commRequest.command;
                commResponse.errorCode = -1;// 先失败，
                try
                {
                    switch ((ENUM_COMMAND_Flex1000THP)commRequest.command)
                    {
                        case ENUM_COMMAND_Flex1000THP.GET_MEASVALUE:
                            // Three reads of REG_MEAS_NUM input registers from three start
                            // addresses, appended in order. If REG_MEAS_NUM were 2, data would
                            // hold [a0, a1, b0, b1, c0, c1].
                            registers = master.ReadInputRegisters((byte)deviceCommParams.modbusAddress, Flex1000THPDataModel.REG_MEAS_TEMP, Flex1000THPDataModel.REG_MEAS_NUM);
                            DataUnion dataunion;
                            for (int i = 0; i < Flex1000THPDataModel.REG_MEAS_NUM; i++)
                            {
                                dataunion = new DataUnion();
                                // The cast reinterprets the 16 bits as signed, so a register value
                                // of 0xFFFF is stored as -1.
                                dataunion.SHORT16_0 = (short)(registers[i]);
                                commResponse.data.Add(dataunion);
                            }
                            registers = master.ReadInputRegisters((byte)deviceCommParams.modbusAddress, Flex1000THPDataModel.REG_MEAS_TEMPCALIBED, Flex1000THPDataModel.REG_MEAS_NUM);
                            for (int i = 0; i < Flex1000THPDataModel.REG_MEAS_NUM; i++)
                            {
                                dataunion = new DataUnion();
                                dataunion.SHORT16_0 = (short)(registers[i]);
                                commResponse.data.Add(dataunion);
                            }
                            registers = master.ReadInputRegisters((byte)deviceCommParams.modbusAddress, Flex1000THPDataModel.REG_MEAS_TEMP2PTCALIBED, Flex1000THPDataModel.REG_MEAS_NUM);
                            for (int i = 0; i < Flex1000THPDataModel.REG_MEAS_NUM; i++)
                            {
                                dataunion = new DataUnion();
                                dataunion.SHORT16_0 = (short)(registers[i]);
                                commResponse.data.Add(dataunion);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_Flex1000THP.GET_USART:
                            // Holding registers, not input registers, are read here. One entry is
                            // added per register, from MBR_USART_ADDRESS onward.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, Flex1000THPDataModel.MBR_USART_ADDRESS, Flex1000THPDataModel.MBR_USART_NUM);
                            for (int i = 0; i < Flex1000THPDataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion item = new DataUnion();
                                item.SHORT16_0 = (short)(registers[i]);
                                commResponse.data.Add(item);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_Flex1000THP.SET_USART:
                            // Copies the first MBR_USART_NUM entries of the request data. With
                            // fewer entries the indexer throws, and the catch below turns that
                            // into an error response with nothing written.
                            ushort[] values = new ushort[Flex1000THPDataModel.MBR_USART_NUM];
                            IList<DataUnion> data = commRequest.data;
                            for (int i = 0; i < Flex1000THPDataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion item = data[i];
                                values[i] = item.USHORT16_0;
                            }
                            ushort usStartAddress = Flex1000THPDataModel.MBR_USART_ADDRESS;
                            // The write gets fixed 1000 ms timeouts and then the configured values
                            // are restored, also when the write throws.
                            int oldwriteTimeout = master.Transport.WriteTimeout;
                            int oldreadTimeout = master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                                // All registers go in a single multi-register write that starts at
                                // MBR_USART_ADDRESS.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, usStartAddress, values);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = oldwriteTimeout;
                                master.Transport.ReadTimeout = oldreadTimeout;
                            }
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_Flex1000THP.GET_USARTADDRESSSWITCH:
                            // Reads exactly one register, so data holds a single entry.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, Flex1000THPDataModel.MBR_USART_SWITCHADDRESS, 1);
                            DataUnion item10;
                            item10 = new DataUnion();
                            item10.SHORT16_0 = (short)(registers[0]);
                            commResponse.data.Add(item10);
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_Flex1000THP.GET_DEVICE_NAMEVERSION:
                            // One entry is added per register across the whole name and version
                            // block.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, Flex1000THPDataModel.MBR_DEVICE_MODULENAME1, Flex1000THPDataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            for (int i = 0; i < Flex1000THPDataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                            {
                                DataUnion item = new DataUnion();
                                item.SHORT16_0 = (short)(registers[i]);
                                commResponse.data.Add(item);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_Flex1000THP.GET_MODINFO:
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, Flex1000THPDataModel.MBR_D_MODINFO_YYYY, Flex1000THPDataModel.MBR_D_MODINFO_NUM);
                            for (int i = 0; i < Flex1000THPDataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion item = new DataUnion();
                                item.SHORT16_0 = (short)(registers[i]);
                                commResponse.data.Add(item);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_Flex1000THP.SET_MODINFO:
                            // Reuses the values, data and timeout variables declared in the
                            // SET_USART case, because a switch shares one scope across its cases.
                            values = new ushort[Flex1000THPDataModel.MBR_D_MODINFO_NUM];
                            data = commRequest.data;
                            for (int i = 0; i < Flex1000THPDataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion item = data[i];
                                values[i] = item.USHORT16_0;
                            }
                            // Uses the same start address that GET_MODINFO reads from, so a read
                            // followed by this write round-trips the same block.
                            usStartAddress = Flex1000THPDataModel.MBR_D_MODINFO_YYYY;
                            oldwriteTimeout = master.Transport.WriteTimeout;
                            oldreadTimeout = master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, usStartAddress, values);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = oldwriteTimeout;
                                master.Transport.ReadTimeout = oldreadTimeout;
                            }
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_Flex1000THP.GET_CALIB1P:
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, Flex1000THPDataModel.REG_ENGCALIB_TEMP, Flex1000THPDataModel.REG_ENGCALIB_NUM);
                            dataunion = new DataUnion();
                            for (int i = 0; i < Flex1000THPDataModel.REG_ENGCALIB_NUM; i++)
                            {
                                dataunion = new DataUnion();
                                // The calibration reads store the unsigned field, unlike the
                                // measurement reads, which store the signed one.
                                dataunion.USHORT16_0 = registers[i];
                                commResponse.data.Add(dataunion);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_Flex1000THP.SET_CALIB1P:
                            // The loop runs to data.Count rather than to the array size. With
                            // fewer entries the trailing registers are written as zero, and with
                            // more entries the index throws and an error response is sent.
                            values = new ushort[Flex1000THPDataModel.REG_ENGCALIB_NUM];
                            data = commRequest.data;
                            for (int i = 0; i < data.Count; i++)
                            {
                                DataUnion item = data[i];
                                values[i] = item.USHORT16_0;
                            }
                            usStartAddress = Flex1000THPDataModel.REG_ENGCALIB_TEMP;
                            // This write has no timeout override, so it uses the configured
                            // timeout and retry count.
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, usStartAddress, values);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_Flex1000THP.GET_CALIB2P_TEMP1:
                            // The two-point temperature block is read as REG_ENGCALIB2PT_NUM
                            // unsigned values starting at its first register.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, Flex1000THPDataModel.REG_ENGCALIB2PT_TEMP_IDEAL0, Flex1000THPDataModel.REG_ENGCALIB2PT_NUM);
                            dataunion = new DataUnion();
                            for (int i = 0; i < Flex1000THPDataModel.REG_ENGCALIB2PT_NUM; i++)
                            {
                                dataunion = new DataUnion();
                                dataunion.USHORT16_0 = registers[i];
                                commResponse.data.Add(dataunion);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_Flex1000THP.SET_CALIB2P_TEMP1:
                            // Same copy rule as SET_CALIB1P: entries missing from the request are
                            // written as zero.
                            values = new ushort[Flex1000THPDataModel.REG_ENGCALIB2PT_NUM];
                            data = commRequest.data;
                            for (int i = 0; i < data.Count; i++)
                            {
                                DataUnion item = data[i];
                                values[i] = item.USHORT16_0;
                            }
                            usStartAddress = Flex1000THPDataModel.REG_ENGCALIB2PT_TEMP_IDEAL0;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, usStartAddress, values);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_Flex1000THP.GET_CALIB2P_HUMI1:
                            // Same layout as the temperature block, but read from the humidity
                            // start address.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, Flex1000THPDataModel.REG_ENGCALIB2PT_HUMI_IDEAL0, Flex1000THPDataModel.REG_ENGCALIB2PT_NUM);
                            dataunion = new DataUnion();
                            for (int i = 0; i < Flex1000THPDataModel.REG_ENGCALIB2PT_NUM; i++)
                            {
                                dataunion = new DataUnion();
                                dataunion.USHORT16_0 = registers[i];
                                commResponse.data.Add(dataunion);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_Flex1000THP.SET_CALIB2P_HUMI1:
                            // Writes back the humidity block that GET_CALIB2P_HUMI1 reads, with
                            // the same zero fill for missing entries.
                            values = new ushort[Flex1000THPDataModel.REG_ENGCALIB2PT_NUM];
                            data = commRequest.data;
                            for (int i = 0; i < data.Count; i++)
                            {
                                DataUnion item = data[i];
                                values[i] = item.USHORT16_0;
                            }
                            usStartAddress = Flex1000THPDataModel.REG_ENGCALIB2PT_HUMI_IDEAL0;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, usStartAddress, values);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                    }
                }
                catch (TimeoutException ex)
                {
                    // errorCode stays at -1, and the message follows a leading space. The response
                    // still carries the command, so handlers can tell which request failed.
                    commResponse.errorText = " " + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (Exception ex)
                {
                    // Catches any other failure, such as an index error on short request data or
                    // an exception from the Modbus library. The result is the same -1 response,
                    // and the loop carries on with the next pass.
                    commResponse.errorText = " " + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                finally
                {
                }
            }
            }
            finally
            {
                // The port is closed when the loop ends after RequestStop, or when an exception
                // leaves the loop. If opening the port throws, there is no open port to close.
                sp.Close();
            }
        }
        /// <summary>
        /// Takes effect only at the top of the loop. A request in progress still completes and
        /// raises its event before DoWork closes the port and returns.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }

    }
}
