/*
 * Runs a background Modbus RTU polling loop for one device on one serial port and reports the
 * outcome of each command it recognizes through the MessageSend event. Callers queue work in two
 * ways. AddUserRequest takes one-shot requests that are served first, in arrival order.
 * AddCommonRequest registers commands that are polled again and again in rotation. DoWork opens
 * the port from the DeviceCommParams given to the constructor, then takes one request per pass,
 * turns its command into a register read or write, and wraps the result in a CommResponse. The two
 * request lists are the state shared with other threads and are guarded by their SyncRoot locks;
 * RequestStop ends the loop after the current request, and the port is then closed.
 */
using Com.DrasaRen.MSOneSet.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.IO.Ports;
using Modbus.Device;

namespace Com.DrasaRen.MSOneSet.GUI.DigiTH
{
    /// <summary>
    /// Carries one CommResponse from the polling loop to MessageSend handlers; commRespose is a
    /// public field set once by the constructor.
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        public CommResponse commRespose;
        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }
    }

    public class CommSrviceDigiTH
    {
        /// <summary>
        /// DoWork reads the port, baud rate, framing, timeout and retry settings only once, when it
        /// starts, so later changes to them have no effect on an open connection; modbusAddress is
        /// read again on every pass.
        /// </summary>
        private DeviceCommParams deviceCommParams;
        /// <summary>
        /// One-shot requests, taken oldest first and removed when taken; locked through SyncRoot
        /// because AddUserRequest and DoWork may run on different threads.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Requests polled over and over in round-robin order whenever no user request waits;
        /// entries are never removed, and AddCommonRequest keeps at most one per command value.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();

        public CommSrviceDigiTH(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }
        /// <summary>
        /// Appends with no duplicate check, so the same command queued twice is sent twice.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }
        /// <summary>
        /// A request whose command is already registered is dropped, so the first request's data,
        /// channel and other fields stay in use for that command.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {
                IList result = listCommonRequest.Where(p => p.command == commRequest.command).ToList();

                if (result == null || result.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }

        /// <summary>
        /// MessageSend is raised from inside DoWork, so handlers run on the thread executing
        /// DoWork; handlers that update UI controls have to marshal to the UI thread themselves.
        /// </summary>
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        public event MessageEventHandler MessageSend;

        /// <summary>
        /// Raises MessageSend when at least one handler is attached; with none, the response is
        /// simply discarded.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
            {
                MessageSend(sender, e);
            }
        }

        /// <summary>
        /// Not assigned or started inside this class; DoWork runs on whichever thread calls it.
        /// </summary>
        public Thread sendthread;
        /// <summary>
        /// Volatile so the write made by RequestStop on another thread is seen by the loop's next
        /// check.
        /// </summary>
        private volatile bool _shouldStop;
        /// <summary>
        /// Blocks the calling thread until RequestStop is called, so it occupies that thread for
        /// the whole life of the connection.
        /// </summary>
        public void DoWork()
        {
            SerialPort serialPort = null;
            serialPort = new SerialPort(deviceCommParams.commPort);
            serialPort.BaudRate = deviceCommParams.commBaudrate;
            serialPort.DataBits = deviceCommParams.commDatabits;
            serialPort.Parity = deviceCommParams.commParity;
            serialPort.StopBits = deviceCommParams.commStopbits;
            // Opening happens before the loop's try block, so a port that cannot be opened makes
            // DoWork throw instead of producing a CommResponse.
            serialPort.Open();

            // RTU framing over the open port; the timeout and retry values set next apply to every
            // request sent through serialMaster.
            IModbusSerialMaster serialMaster = ModbusSerialMaster.CreateRtu(serialPort);

            // commTimeout becomes the transport's read timeout and commRetryCount its retry count,
            // with a fixed 50 ms pause before each retry.
            serialMaster.Transport.ReadTimeout = deviceCommParams.commTimeout;
            serialMaster.Transport.Retries = deviceCommParams.commRetryCount;
            serialMaster.Transport.WaitToRetryMilliseconds = 50;
            // Index of the next common request; it stays in range because listCommonRequest only
            // grows and the index wraps to 0 at its end.
            int commonIndex = 0;

            // The stop flag is checked only between requests, so a request already in progress,
            // including its retries, finishes before the loop exits.
            while (!_shouldStop)
            {
                ushort[] regVals = null;
                CommRequest commRequest = null;

                // User requests take priority: at most one per pass, oldest first, removed before
                // sending, so the loop does not retry a failed user request.
                lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        commRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }
                if (commRequest == null)
                {
                    // Example: with common list [A, B, C] and commonIndex 0, successive passes
                    // return A, B, then C, where the index reaches 3, equals Count and wraps to 0.
                    // Common requests are polled only on passes with no user request waiting, so a
                    // busy user queue pauses polling.
                    lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            commRequest = listCommonRequest[commonIndex++];
                            if (commonIndex >= listCommonRequest.Count)
                            {
                                commonIndex = 0;
                            }
                        }
                    }
                }
                // Nothing queued yet: wait and look again.
                if (commRequest == null)
                {
                    Thread.Sleep(50);
                    continue;
                }
                // The byte cast keeps only the low 8 bits, so modbusAddress 257 addresses slave 1.
                byte slaveAddress = (byte)deviceCommParams.modbusAddress;
                // errorCode starts at -1 and only a completed case sets it to 0, so the catch
                // handlers report -1. A command with no matching case leaves the switch and raises
                // no event.
                CommResponse commResponse = new CommResponse();
                commResponse.command = commRequest.command;
                commResponse.errorCode = -1;
                try
                {
                    // Each case is one Modbus transaction. ReadInputRegisters is function 4,
                    // ReadHoldingRegisters function 3, WriteSingleRegister function 6 and
                    // WriteMultipleRegisters function 16. Reads add one DataUnion per register to
                    // commResponse.data, in register order.
                    switch ((ENUM_COMMAND_DigiTH)commRequest.command)
                    {
                        case ENUM_COMMAND_DigiTH.GET_MEASVALUE:
                            // Each input register is cast to short, so a raw 0xFF38 reaches
                            // listeners in SHORT16_0 as -200.
                            regVals = serialMaster.ReadInputRegisters(slaveAddress, DigiTHDataModel.REG_MEAS_TEMP, DigiTHDataModel.REG_MEAS_NUM);
                            DataUnion dataUnion;
                            for (int i = 0; i < DigiTHDataModel.REG_MEAS_NUM; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.SHORT16_0 = (short)regVals[i];
                                commResponse.data.Add(dataUnion);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiTH.GET_DEVICE_NAMEVERSION:
                            // Reads MBR_DEVICE_NAMEVERSION_NUM holding registers starting at
                            // MBR_DEVICE_MODULENAME1 and stores each one signed in SHORT16_0.
                            regVals = serialMaster.ReadHoldingRegisters(slaveAddress, DigiTHDataModel.MBR_DEVICE_MODULENAME1, DigiTHDataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            for (int i = 0; i < DigiTHDataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.SHORT16_0 = (short)regVals[i];
                                commResponse.data.Add(dataUnion);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_DigiTH.GET_SENSORTYPE:
                            // Single-register reads like this one store the raw unsigned value in
                            // USHORT16_0 rather than SHORT16_0, so listeners have to read the
                            // member that matches the command.
                            regVals = serialMaster.ReadHoldingRegisters(slaveAddress, DigiTHDataModel.MBR_SENSORDEF_SENSORTYPE, 1);
                            for (int i = 0; i < 1; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = regVals[i];
                                commResponse.data.Add(dataUnion);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiTH.SET_SENSORTYPE:
                            // One register is written: the request's USHORT16_0 value goes to
                            // MBR_SENSORDEF_SENSORTYPE through a multiple-register write of length
                            // 1.
                            ushort[] temp1 = new ushort[1];
                            for (int i = 0; i < commRequest.data.Count; i++)
                                temp1[i] = commRequest.data[i].USHORT16_0;
                            ushort startReference = DigiTHDataModel.MBR_SENSORDEF_SENSORTYPE;
                            serialMaster.WriteMultipleRegisters(slaveAddress, startReference, temp1);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_DigiTH.GET_OUTPUTTYPE:
                            regVals = serialMaster.ReadHoldingRegisters(slaveAddress, DigiTHDataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);
                            for (int i = 0; i < 1; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = regVals[i];
                                commResponse.data.Add(dataUnion);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Same one-register write pattern as SET_SENSORTYPE, aimed at
                        // MBR_SENSORDEF_OUTPUTTYPE.
                        case ENUM_COMMAND_DigiTH.SET_OUTPUTTYPE:
                            ushort[] temp2 = new ushort[1];
                            for (int i = 0; i < commRequest.data.Count; i++)
                                temp2[i] = commRequest.data[i].USHORT16_0;
                            ushort startReference1 = DigiTHDataModel.MBR_SENSORDEF_OUTPUTTYPE;
                            serialMaster.WriteMultipleRegisters(slaveAddress, startReference1, temp2);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_DigiTH.GET_MSUPPERRANGE:
                            regVals = serialMaster.ReadHoldingRegisters(slaveAddress, DigiTHDataModel.MBR_SENSORDEF_TEMPRANGE, 1);
                            for (int i = 0; i < 1; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = regVals[i];
                                commResponse.data.Add(dataUnion);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Same one-register write pattern, aimed at MBR_SENSORDEF_TEMPRANGE.
                        case ENUM_COMMAND_DigiTH.SET_MSUPPERRANGE:
                            ushort[] temp3 = new ushort[1];
                            for (int i = 0; i < commRequest.data.Count; i++)
                                temp3[i] = commRequest.data[i].USHORT16_0;
                            ushort startReference2 = DigiTHDataModel.MBR_SENSORDEF_TEMPRANGE;
                            serialMaster.WriteMultipleRegisters(slaveAddress, startReference2, temp3);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_DigiTH.GET_USART:
                            // Reads MBR_USART_NUM holding registers from MBR_USART_ADDRESS and
                            // stores each one signed.
                            regVals = serialMaster.ReadHoldingRegisters(slaveAddress, DigiTHDataModel.MBR_USART_ADDRESS, DigiTHDataModel.MBR_USART_NUM);
                            for (int i = 0; i < DigiTHDataModel.MBR_USART_NUM; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.SHORT16_0 = (short)regVals[i];
                                commResponse.data.Add(dataUnion);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiTH.SET_USART:
                            // Needs at least MBR_USART_NUM entries in commRequest.data; with
                            // fewer, indexing throws before anything is written, and the general
                            // catch reports the failure.
                            ushort[] temp4 = new ushort[(int)DigiTHDataModel.MBR_USART_NUM];
                            for (int i = 0; i < DigiTHDataModel.MBR_USART_NUM; i++)
                                temp4[i] = commRequest.data[i].USHORT16_0;
                            ushort startReference3 = DigiTHDataModel.MBR_USART_ADDRESS;
                            int temp3WriteTimeout, temp3ReadTimeout;
                            temp3WriteTimeout = serialMaster.Transport.WriteTimeout;
                            temp3ReadTimeout = serialMaster.Transport.ReadTimeout;
                            // Both timeouts are raised to 1000 ms for this one write, then reset
                            // to the saved values so later requests keep the commTimeout-based
                            // read timeout.
                            serialMaster.Transport.WriteTimeout = 1000;
                            serialMaster.Transport.ReadTimeout = 1000;
                            serialMaster.WriteMultipleRegisters(slaveAddress, startReference3, temp4);
                            serialMaster.Transport.WriteTimeout = temp3WriteTimeout;
                            serialMaster.Transport.ReadTimeout = temp3ReadTimeout;
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiTH.GET_USARTADDRESSSWITCH:
                            // One register read and stored signed in SHORT16_0.
                            regVals = serialMaster.ReadHoldingRegisters(slaveAddress, DigiTHDataModel.MBR_USART_SWITCHADDRESS, 1);
                            dataUnion = new DataUnion();
                            dataUnion.SHORT16_0 = (short)regVals[0];
                            commResponse.data.Add(dataUnion);
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_DigiTH.GET_MODINFO:
                            // Reads MBR_D_MODINFO_NUM holding registers from MBR_D_MODINFO_YYYY,
                            // stored signed.
                            regVals = serialMaster.ReadHoldingRegisters(slaveAddress, DigiTHDataModel.MBR_D_MODINFO_YYYY, DigiTHDataModel.MBR_D_MODINFO_NUM);
                            for (int i = 0; i < DigiTHDataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.SHORT16_0 = (short)regVals[i];
                                commResponse.data.Add(dataUnion);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiTH.SET_MODINFO:
                            // Works like SET_USART: it needs MBR_D_MODINFO_NUM data entries,
                            // writes them as one block from MBR_D_MODINFO_YYYY, and uses 1000 ms
                            // timeouts for this write only.
                            ushort[] temp5 = new ushort[(int)DigiTHDataModel.MBR_D_MODINFO_NUM];
                            for (int i = 0; i < DigiTHDataModel.MBR_D_MODINFO_NUM; i++)
                                temp5[i] = commRequest.data[i].USHORT16_0;
                            ushort startReference4 = DigiTHDataModel.MBR_D_MODINFO_YYYY;
                            int oldWriteTimeout, oldReadTimeout;
                            oldWriteTimeout = serialMaster.Transport.WriteTimeout;
                            oldReadTimeout = serialMaster.Transport.ReadTimeout;
                            serialMaster.Transport.WriteTimeout = 1000;
                            serialMaster.Transport.ReadTimeout = 1000;
                            serialMaster.WriteMultipleRegisters(slaveAddress, startReference4, temp5);
                            serialMaster.Transport.WriteTimeout = oldWriteTimeout;
                            serialMaster.Transport.ReadTimeout = oldReadTimeout;
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;


                        case ENUM_COMMAND_DigiTH.GET_DACCALIB:
                            // Reads MBR_DACCALIBIDX_NUM registers from MBR_DACCALIBIDX_VLOT and
                            // stores each one unsigned in USHORT16_0.
                            regVals = serialMaster.ReadHoldingRegisters(slaveAddress, DigiTHDataModel.MBR_DACCALIBIDX_VLOT, 
                                DigiTHDataModel.MBR_DACCALIBIDX_NUM);
                            dataUnion = new DataUnion();
                            for (int i = 0; i < DigiTHDataModel.MBR_DACCALIBIDX_NUM; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = regVals[i];
                                commResponse.data.Add(dataUnion);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiTH.SET_DACCALIB:
                            // The target register comes from the request's startReference, not
                            // from a model constant, so the caller picks which calibration
                            // register to set; only data[0] is written.
                            var regValue = commRequest.data[0];
                            ushort val = regValue.USHORT16_0;
                            serialMaster.WriteSingleRegister(slaveAddress, commRequest.startReference, val);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;


                        case ENUM_COMMAND_DigiTH.GET_DACMODE:
                            regVals = serialMaster.ReadHoldingRegisters(slaveAddress, DigiTHDataModel.MBR_DACMODE,
                                DigiTHDataModel.MBR_DACMODE_NUM);
                            for (int i = 0; i < DigiTHDataModel.MBR_DACMODE_NUM; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = regVals[i];
                                commResponse.data.Add(dataUnion);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiTH.SET_DACMODE:
                            var regValue1 = commRequest.data[0];
                            ushort val1 = regValue1.USHORT16_0;
                            // Writes data[0] to the fixed MBR_DACMODE register; any further
                            // entries are ignored.
                            serialMaster.WriteSingleRegister(slaveAddress, DigiTHDataModel.MBR_DACMODE, val1);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;



                        case ENUM_COMMAND_DigiTH.GET_AQPARAMTYPE:
                            // Reads MBR_AQPARAMTYPE_NUM registers from MBR_AQPARAMTYPE0, stored
                            // unsigned.
                            regVals = serialMaster.ReadHoldingRegisters(slaveAddress, DigiTHDataModel.MBR_AQPARAMTYPE0,
                                DigiTHDataModel.MBR_AQPARAMTYPE_NUM);
                            for (int i = 0; i < DigiTHDataModel.MBR_AQPARAMTYPE_NUM; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = regVals[i];
                                commResponse.data.Add(dataUnion);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiTH.SET_AQPARAMTYPE:
                            // Reuses the temp5 variable from SET_MODINFO with a fresh one-element
                            // array; only temp5[0] is sent.
                            temp5 = new ushort[1];
                            for (int i = 0; i < commRequest.data.Count; i++)
                                temp5[i] = commRequest.data[i].USHORT16_0;

                            ushort channel = (ushort)commRequest.channel;
                            // The register is the channel's offset from MBR_AQPARAMTYPE0, so
                            // channel 2 writes MBR_AQPARAMTYPE0 + 2; the ushort cast wraps any sum
                            // above 65535.
                            ushort startReference44 = (ushort)(DigiTHDataModel.MBR_AQPARAMTYPE0 + channel);
                            serialMaster.WriteSingleRegister(slaveAddress, startReference44, temp5[0]);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                    }
                }
                catch (TimeoutException ex)
                {
                    // A timeout is reported with errorCode still -1 and the exception message
                    // appended to the failure text; the loop then goes on to the next request.
                    commResponse.errorText = "读取失败" + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (Exception ex)
                {
                    // Any other error, such as a slave exception response or an index error from
                    // short request data, is reported the same way, so a failing request never
                    // ends the loop.
                    commResponse.errorText = "读取失败" + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
            }
            // Reached only after RequestStop; closes the port that DoWork opened at its start.
            serialPort.Close();
        }

        /// <summary>
        /// Returns at once without waiting; the port closes only when the loop next checks the
        /// flag, after any request in progress.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }

    }
}
