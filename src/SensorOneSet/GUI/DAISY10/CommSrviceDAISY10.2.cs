/*
 * Runs a Modbus RTU master over a serial port in a loop, turning queued requests for a DAISY10
 * device into holding-register reads and writes and reporting each outcome through the MessageSend
 * event. Other threads add requests. AddUserRequest queues requests that run once, and
 * AddCommonRequest adds requests that are polled again and again. DoWork always serves a waiting
 * user request first and otherwise cycles through the poll list. Each list is shared between
 * threads and guarded by a lock on its own SyncRoot. Nothing is sent until DoWork runs, and
 * RequestStop ends it between requests, after which the port is closed.
 */
using Com.DrasaRen.SensorOneSet.Common;
using Modbus.Device;
using Modbus.IO;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;

namespace Com.DrasaRen.SensorOneSet.GUI.DAISY10
{
    /// <summary>
    /// Carries one CommResponse from the worker loop to MessageSend subscribers; the constructor
    /// sets the public field.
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
    /// Owns the two request lists and the worker loop for the single port and Modbus address given
    /// in its DeviceCommParams.
    /// </summary>
    public class CommSrviceDAISY10
    {
        /// <summary>
        /// Handlers receive this service instance as sender, because every OnMessageSend call
        /// inside DoWork passes this.
        /// </summary>
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        public Thread sendthread;
        /// <summary>
        /// RequestStop sets this from another thread, and DoWork reads it at the top of every pass;
        /// volatile lets the worker see the change without taking a lock.
        /// </summary>
        private volatile bool _shouldStop;

        private DeviceCommParams deviceCommParams = null ;
        /// <summary>
        /// Requests that run once. They are served oldest first and removed as they are taken.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Poll requests, at most one per command value. Entries stay in the list and are served in
        /// turn whenever no user request is waiting.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();
        public CommSrviceDAISY10(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// Can be called from any thread while DoWork runs, since the worker takes from this list
        /// under the same lock. Duplicates are kept, and each one is executed.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }

        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {
                // A request whose command is already listed is dropped, so the first request added
                // for a command, with its data, is the one that keeps being polled.
                System.Collections.IList yourFilteredList = listCommonRequest.Where(p => p.command == commRequest.command).ToList();
                if (yourFilteredList == null || yourFilteredList.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }

        public event MessageEventHandler MessageSend;

        /// <summary>
        /// Handlers run on the thread that runs DoWork, and the loop waits for them to return
        /// before taking the next request.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        }

        /// <summary>
        /// Opens and configures the port, then repeats: take a request, run its Modbus transaction,
        /// raise MessageSend with the result. It does not return until RequestStop is called or an
        /// exception escapes, so it needs a thread of its own.
        /// </summary>
        public void DoWork()
        {
            SerialPort port = null;
            port = new System.IO.Ports.SerialPort(this.deviceCommParams.commPort);

            port.BaudRate = this.deviceCommParams.commBaudrate;
            port.DataBits = this.deviceCommParams.commDatabits;
            port.Parity = this.deviceCommParams.commParity;
            port.StopBits = this.deviceCommParams.commStopbits;

            // Open throws if the port cannot be opened. That happens before the try, so DoWork
            // then ends with the exception and raises no event.
            port.Open();

            IModbusSerialMaster master = Modbus.Device.ModbusSerialMaster.CreateRtu(port);

            // This timeout and the retry count, with a 50 ms pause between retries, apply to every
            // transaction; the USART and module-info writes swap in 1000 ms timeouts for their own
            // write only.
            master.Transport.ReadTimeout = this.deviceCommParams.commTimeout;
            master.Transport.Retries = this.deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;

            // Position of the next poll request to serve; it carries over between passes so the
            // polls rotate.
            int commonRequest_index = 0;

            try
            {
            while (!_shouldStop)
            {
                ushort[] dataRead = null;

                CommRequest commRequest = null;
                // Only the removal happens under the lock. The Modbus exchange runs outside it, so
                // adders are not held up during serial I/O.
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
                    lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // With three poll requests the index goes 0, 1, 2. After index 2 is
                            // taken, the post-increment gives 3, which is not below Count, so the
                            // index wraps to 0 and the check keeps it in range.
                            commRequest = listCommonRequest[commonRequest_index++];
                            if (!(commonRequest_index < listCommonRequest.Count))
                            {
                                commonRequest_index = 0;
                            }
                        }
                    }
                }

                if (commRequest == null)
                {
                    // Both lists are empty. The short sleep keeps the loop from spinning a CPU
                    // core while idle.
                    Thread.Sleep(10);
                    continue;
                }

                CommResponse commResponse = new CommResponse();
                commResponse.command = commRequest.command;
                // -1 marks failure and stays unless a case completes. A command that matches no
                // case falls through the switch and raises no event.
                commResponse.errorCode = -1;

                try
                {
                    // Each case reads or writes one fixed block of holding registers at the
                    // configured Modbus address. It sets errorCode 0 and raises the event only
                    // after the transaction returns without an exception.
                    switch ((ENUM_COMMAND_DAISY10)commRequest.command)
                    {
                        case ENUM_COMMAND_DAISY10.GET_MEASVALUE:
                            // Reads REG_MEAS_NUM registers from REG_MEAS_0, and each register
                            // becomes its own DataUnion in register order.
                            dataRead = master.ReadHoldingRegisters((Byte)this.deviceCommParams.modbusAddress,
                                                                    DAISY10DataModel.REG_MEAS_0,
                                                                    DAISY10DataModel.REG_MEAS_NUM);
                            DataUnion tmpMeasValue1 = new DataUnion();
                            for (int i = 0; i < DAISY10DataModel.REG_MEAS_NUM; i++)
                            {
                                tmpMeasValue1 = new DataUnion();
                                // The cast to short reads the register as signed, so a raw 65535
                                // arrives as -1 and 32768 as -32768.
                                tmpMeasValue1.SHORT16_0 = (short)dataRead[i];
                                commResponse.data.Add(tmpMeasValue1);
                            }
                            commResponse.errorText = global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DAISY10.GET_DEVICESTATUS:
                            // The device-status block is stored as signed values, like the
                            // measurements.
                            dataRead = master.ReadHoldingRegisters((Byte)this.deviceCommParams.modbusAddress,
                                                                   DAISY10DataModel.MBR_DEVICESTATUS_RSSIPKT,
                                                                   DAISY10DataModel.MBR_DEVICESTATUS_NUM);
                            DataUnion tmpMeasValue2 = new DataUnion();
                            for (int i = 0; i < DAISY10DataModel.MBR_DEVICESTATUS_NUM; i++)
                            {
                                tmpMeasValue2 = new DataUnion();
                                tmpMeasValue2.SHORT16_0 = (short)dataRead[i];
                                commResponse.data.Add(tmpMeasValue2);
                            }
                            commResponse.errorText = global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DAISY10.GET_RADIOCFG:
                            // Radio configuration is kept unsigned in USHORT16_0, so 65535 stays
                            // 65535. SET_RADIOCFG writes the same block back from the same field.
                            dataRead = master.ReadHoldingRegisters((Byte)this.deviceCommParams.modbusAddress,
                                                                    DAISY10DataModel.MBR_LORACFG_SYNCWORD,
                                                                    DAISY10DataModel.MBR_LORACFG_NUM);
                            DataUnion tmpLoRaCfg1 = new DataUnion();
                            for (int i = 0; i < DAISY10DataModel.MBR_LORACFG_NUM; i++)
                            {
                                tmpLoRaCfg1 = new DataUnion();
                                tmpLoRaCfg1.USHORT16_0 = dataRead[i];
                                commResponse.data.Add(tmpLoRaCfg1);
                            }
                            commResponse.errorText = global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DAISY10.SET_RADIOCFG:
                            // The array length fixes how many registers are written. If the
                            // request holds fewer items, the rest go out as zero: with a
                            // 5-register block, 3 items send the 3 values then 0, 0. More items
                            // than registers throw IndexOutOfRangeException before anything is
                            // sent.
                            ushort[] data = new ushort[DAISY10DataModel.MBR_LORACFG_NUM];
                            // commRequest.data must be an IList<DataUnion>; any other type throws
                            // InvalidCastException, which the general catch reports.
                            IList<DataUnion> items = (IList<DataUnion>)commRequest.data;
                            for (int i = 0; i < items.Count; i++)
                            {
                                DataUnion item = items[i];
                                data[i] = item.USHORT16_0;
                            }
                            UInt16 offset = DAISY10DataModel.MBR_LORACFG_SYNCWORD;
                            // One Write Multiple Registers request starting at
                            // MBR_LORACFG_SYNCWORD writes the whole block in a single transaction.
                            master.WriteMultipleRegisters((Byte)this.deviceCommParams.modbusAddress, offset, data);

                            commResponse.errorText = global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DAISY10.GET_PARAMTYPES:
                            // Parameter types are read as unsigned values in USHORT16_0.
                            dataRead = master.ReadHoldingRegisters((Byte)this.deviceCommParams.modbusAddress,
                                                                    DAISY10DataModel.REG_MBR_PARAMTYPE_0,
                                                                    DAISY10DataModel.REG_MBR_PARAMTYPE_NUM);
                            DataUnion tmpModMeasTypes1 = new DataUnion();
                            for (int i = 0; i < DAISY10DataModel.REG_MBR_PARAMTYPE_NUM; i++)
                            {
                                tmpModMeasTypes1 = new DataUnion();
                                tmpModMeasTypes1.USHORT16_0 = dataRead[i];
                                commResponse.data.Add(tmpModMeasTypes1);
                            }
                            commResponse.errorText = global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DAISY10.SET_PARAMTYPES:
                            // Uses the same item-count-bounded copy as SET_RADIOCFG, applied to
                            // the parameter-type block, so missing items are written as zero.
                            data = new ushort[DAISY10DataModel.REG_MBR_PARAMTYPE_NUM];
                            items = (IList<DataUnion>)commRequest.data;
                            for (int i = 0; i < items.Count; i++)
                            {
                                DataUnion item = items[i];
                                data[i] = item.USHORT16_0;
                            }
                            offset = DAISY10DataModel.REG_MBR_PARAMTYPE_0;
                            master.WriteMultipleRegisters((Byte)this.deviceCommParams.modbusAddress, offset, data);
                            commResponse.errorText = global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DAISY10.GET_USART:
                            // The UART settings block is stored as signed values.
                            dataRead = master.ReadHoldingRegisters((Byte)this.deviceCommParams.modbusAddress, DAISY10DataModel.MBR_USART_ADDRESS, DAISY10DataModel.MBR_USART_NUM);
                            for (int i = 0; i < DAISY10DataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion tmpUartConfig = new DataUnion();
                                tmpUartConfig.SHORT16_0 = (short)dataRead[i];
                                commResponse.data.Add(tmpUartConfig);
                            }
                            commResponse.errorText = global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DAISY10.SET_USART:
                            data = new ushort[DAISY10DataModel.MBR_USART_NUM];
                            items = (IList<DataUnion>)commRequest.data;
                            // This loop runs to MBR_USART_NUM, not items.Count, so the request
                            // must carry at least that many items. A shorter list makes the
                            // indexer throw before the write, and the catch reports the failure.
                            for (int i = 0; i < DAISY10DataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion item = items[i];
                                data[i] = item.USHORT16_0;
                            }

                            offset = DAISY10DataModel.MBR_USART_ADDRESS;
                            // The current timeouts are saved so the finally below can put them
                            // back.
                            int backupWriteTimeout = master.Transport.WriteTimeout;
                            int backupReadTimeout = master.Transport.ReadTimeout;
                            // Both timeouts are fixed at 1000 ms for this write, whatever
                            // commTimeout is.
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                                master.WriteMultipleRegisters((Byte)this.deviceCommParams.modbusAddress, offset, data);
                            }
                            finally
                            {
                                // These restore lines run whether or not the write throws.
                                master.Transport.WriteTimeout = backupWriteTimeout;
                                master.Transport.ReadTimeout = backupReadTimeout;
                            }
                            commResponse.errorText = global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DAISY10.GET_DEVICE_NAMEVERSION:
                            // The name and version registers come back as signed values, one
                            // DataUnion per register.
                            dataRead = master.ReadHoldingRegisters((Byte)this.deviceCommParams.modbusAddress,
                                                                    DAISY10DataModel.MBR_DEVICE_MODULENAME1,
                                                                    DAISY10DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            for (int i = 0; i < DAISY10DataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                            {
                                DataUnion tmpNameVersion = new DataUnion();
                                tmpNameVersion.SHORT16_0 = (short)dataRead[i];
                                commResponse.data.Add(tmpNameVersion);
                            }
                            commResponse.errorText = global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DAISY10.GET_MODINFO:
                            // Module info is read as signed values starting at MBR_D_MODINFO_YYYY.
                            dataRead = master.ReadHoldingRegisters((Byte)this.deviceCommParams.modbusAddress,
                                                                    DAISY10DataModel.MBR_D_MODINFO_YYYY,
                                                                    DAISY10DataModel.MBR_D_MODINFO_NUM);
                            for (int i = 0; i < DAISY10DataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion tmpModInfo = new DataUnion();
                                tmpModInfo.SHORT16_0 = (short)dataRead[i];
                                commResponse.data.Add(tmpModInfo);
                            }
                            commResponse.errorText = global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DAISY10.SET_MODINFO:
                            // As with SET_USART, the copy runs to the full block length, so a
                            // short item list fails before any write.
                            data = new ushort[DAISY10DataModel.MBR_D_MODINFO_NUM];
                            items = (IList<DataUnion>)commRequest.data;
                            for (int i = 0; i < DAISY10DataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion item = items[i];
                                data[i] = item.USHORT16_0;
                            }

                            offset = DAISY10DataModel.MBR_D_MODINFO_YYYY;
                            // Same fixed 1 s timeouts as the USART write, with the same restore
                            // afterwards.
                            backupWriteTimeout = master.Transport.WriteTimeout;
                            backupReadTimeout = master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                                master.WriteMultipleRegisters((Byte)this.deviceCommParams.modbusAddress, offset, data);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = backupWriteTimeout;
                                master.Transport.ReadTimeout = backupReadTimeout;
                            }
                            commResponse.errorText = global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DAISY10.SET_DEBUGENABLE_PASSWORD:
                            // Copies as many items as the request holds and leaves the rest of the
                            // password block at zero.
                            data = new ushort[DAISY10DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                            items = (IList<DataUnion>)commRequest.data;
                            for (int i = 0; i < items.Count; i++)
                            {
                                DataUnion item = items[i];
                                data[i] = item.USHORT16_0;
                            }
                            offset = DAISY10DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                            master.WriteMultipleRegisters((Byte)this.deviceCommParams.modbusAddress, offset, data);
                            commResponse.errorText = global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DAISY10.GET_MEASPARAMCFG:
                            // The measurement-parameter configuration is read as unsigned values.
                            dataRead = master.ReadHoldingRegisters((Byte)this.deviceCommParams.modbusAddress,
                                                                    DAISY10DataModel.MBR_MEASUREPARAMCFG_AITE,
                                                                    DAISY10DataModel.MBR_MEASUREPARAMCFG_NUM);
                            DataUnion tmpModMeasTypeConfig1 = new DataUnion();
                            for (int i = 0; i < DAISY10DataModel.MBR_MEASUREPARAMCFG_NUM; i++)
                            {
                                tmpModMeasTypeConfig1 = new DataUnion();
                                tmpModMeasTypeConfig1.USHORT16_0 = dataRead[i];
                                commResponse.data.Add(tmpModMeasTypeConfig1);
                            }
                            commResponse.errorText = global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DAISY10.SET_MEASPARAMCFG:
                            data = new ushort[DAISY10DataModel.MBR_MEASUREPARAMCFG_NUM];
                            items = (IList<DataUnion>)commRequest.data;
                            // Needs at least MBR_MEASUREPARAMCFG_NUM items, and unlike the USART
                            // and module-info writes it uses the normal transport timeouts.
                            for (int i = 0; i < DAISY10DataModel.MBR_MEASUREPARAMCFG_NUM; i++)
                            {
                                DataUnion item = items[i];
                                data[i] = item.USHORT16_0;
                            }
                            offset = DAISY10DataModel.MBR_MEASUREPARAMCFG_AITE;
                            master.WriteMultipleRegisters((Byte)this.deviceCommParams.modbusAddress, offset, data);
                            commResponse.errorText = global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                    }

                }
                catch (TimeoutException ex)
                {
                    // errorCode is still -1 from its initial value. The message gets a leading
                    // space, and subscribers receive the command with the failure text.
                    commResponse.errorText = " " + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (Exception ex)
                {
                    // This also catches anything thrown by a MessageSend handler during a case,
                    // and then raises the event again with the same response object carrying that
                    // message.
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
                // Reached once the stop flag is seen between requests, or when an exception thrown
                // in an event handler inside a catch block escapes the loop.
                port.Close();
            }
        }

        /// <summary>
        /// Only sets the flag and does not wait. A transaction in progress, including its retries,
        /// finishes and raises its event before DoWork sees the flag, returns and closes the port.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
