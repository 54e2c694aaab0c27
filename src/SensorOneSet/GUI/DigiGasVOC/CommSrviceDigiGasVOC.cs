/*
 * Runs a Modbus RTU master loop on one serial port and turns queued requests into register reads
 * and writes on a single device. Each outcome is reported as a CommResponse through the
 * MessageSend event. Callers on any thread add one-shot user requests or recurring common
 * requests; both lists are guarded by their SyncRoot locks and are drained only inside DoWork.
 * Each loop pass handles exactly one request: the oldest user request if there is one, otherwise
 * the next common request in round-robin order. DoWork blocks until RequestStop sets the volatile
 * flag, then closes the port.
 */
using Com.DrasaRen.SensorOneSet.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using System.Threading;
using Modbus.Device;
using System.Windows.Forms;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiGasVOC
{
    /// <summary>
    /// Event payload that hands one CommResponse, the result of a single processed request, to
    /// MessageSend subscribers.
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
    /// Construct it with the link settings, subscribe to MessageSend, then run DoWork off the UI
    /// thread, since it loops until RequestStop. Feed it work with AddUserRequest or
    /// AddCommonRequest.
    /// </summary>
    public class CommSrviceDigiGasVOC
    {
        public Thread sendthread;
        /// <summary>
        /// Volatile so that the write from RequestStop on another thread is seen by the DoWork
        /// loop. The flag is checked only between requests, so a transaction already in progress
        /// finishes first.
        /// </summary>
        volatile bool _shouldStop;

        /// <summary>
        /// Port settings, timeout and retry count are read from here once, when DoWork starts.
        /// modbusAddress is read again for every request.
        /// </summary>
        DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// One-shot requests, served first-in first-out and removed once taken. Whenever one is
        /// waiting, it wins over the common list on the next pass.
        /// </summary>
        List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Recurring poll requests, at most one per command. Entries are never removed in this
        /// class; commonIdx cycles through them whenever no user request is waiting.
        /// </summary>
        List<CommRequest> listCommonRequest = new List<CommRequest>();

        public CommSrviceDigiGasVOC(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// Appends under the list's SyncRoot lock, the same lock DoWork takes when it removes the
        /// head, so callers and the worker never touch the list at the same time. Duplicates are
        /// kept, so the same command queued twice runs twice.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }

        /// <summary>
        /// Adds a poll request only if no entry with the same command exists, so repeated calls do
        /// not make a command poll more often. The first request for a command wins; a later one
        /// carrying other data is dropped.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {
                System.Collections.IList list = listCommonRequest.Where(p => p.command == commRequest.command).ToList();
                if (list == null || list.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }

        public delegate void MessageEventHandler(Object sender, MessageEventArgs e);
        public event MessageEventHandler MessageSend;
        /// <summary>
        /// Every call in this class comes from DoWork, so handlers run on that worker thread. In
        /// Windows Forms, a handler must marshal to the UI thread (for example with Invoke) before
        /// it touches controls.
        /// </summary>
        public void OnMessageSend(Object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
            return;
        }


        /// <summary>
        /// Opens the port and builds an NModbus RTU master over it, then loops one request per pass
        /// until RequestStop. There is no pause between passes, so the poll rate is set by the
        /// device's reply time and the transport timeouts. If Open throws, for example because the
        /// port is missing or in use, the exception leaves DoWork before the loop starts.
        /// </summary>
        public void DoWork()
        {
            SerialPort port = null;
            port = new SerialPort(deviceCommParams.commPort);
            port.BaudRate = deviceCommParams.commBaudrate;
            port.DataBits = deviceCommParams.commDatabits;
            port.Parity = deviceCommParams.commParity;
            port.StopBits = deviceCommParams.commStopbits;
            port.Open();
            try
            {
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(port);

            // ReadTimeout bounds the wait for each reply. With Retries set, a failed transaction
            // is resent after a 50 ms wait, so a silent device costs roughly (Retries + 1) ×
            // ReadTimeout plus those waits before the exception surfaces. Example: a 500 ms
            // timeout with 2 retries is about 1.6 s per failed request.
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            master.Transport.Retries = deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;

            // Position of the next common request. It is kept across passes so that polling
            // rotates through all entries instead of always taking the first.
            int commonIdx = 0;
            while (_shouldStop != true)
            {
                ushort[] currentVal = null;


                // The user list is checked first and its head is taken out under the lock, so a
                // queued read or write runs on the very next pass, ahead of any polling.
                CommRequest commRequest = null;
                lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
                {
                    if (listUserRequest.Count>0)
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
                            // Round-robin pick. With two common entries and commonIdx 0, this pass
                            // takes entry 0 and leaves the index at 1; the next pass takes entry
                            // 1, the index reaches 2, equals Count and wraps to 0. Since the list
                            // only grows, the index stays in range.
                            commRequest = listCommonRequest[commonIdx++];
                            if (commonIdx >= listCommonRequest.Count)
                            {
                                commonIdx = 0;
                            }
                        }
                    }
                }

                if (commRequest == null)
                {
                    Thread.Sleep(10);
                    continue;
                }

                // errorCode starts at -1 and is set to 0 only after the Modbus call returns. Every
                // exception path therefore reports -1 together with the exception text.
                CommResponse response = new CommResponse();
                response.command = commRequest.command;
                response.errorCode = -1;
                int configuredWriteTimeout = master.Transport.WriteTimeout;
                int configuredReadTimeout = master.Transport.ReadTimeout;
                try
                {
                    // Each read case fetches a fixed block of holding registers (function 3) and
                    // adds one DataUnion per register, in register order. Each write case packs
                    // the request data into a ushort array and sends it in one Write Multiple
                    // Registers call (function 16), starting at the block's first register.
                    switch ((ENUM_COMMAND_DigiGasVOC)commRequest.command)
                    {
                        case ENUM_COMMAND_DigiGasVOC.GET_MSV:
                            // Measurements are stored through the signed SHORT16_0. A raw register
                            // of 0xFFFF therefore arrives as -1, and any value above 32767 becomes
                            // negative.
                            currentVal = master.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                DigiGasVOCDataModel.REG_MEAS_VOCINDEX_NOCALIB,
                                DigiGasVOCDataModel.REG_MEAS_NUM_NOCALIB);
                            DataUnion item = new DataUnion();
                            for (int i = 0; i < DigiGasVOCDataModel.REG_MEAS_NUM_NOCALIB; i++)
                            {
                                item = new DataUnion();
                                item.SHORT16_0 = (short)currentVal[i];
                                response.data.Add(item);
                            }
                            response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            // The event is raised only after the whole block has been read, so
                            // subscribers always get every register of the block in one response.
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_DigiGasVOC.GET_MSV_CALIBED:
                            currentVal = master.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                DigiGasVOCDataModel.REG_MEAS_VOCINDEX,
                                DigiGasVOCDataModel.REG_MEAS_NUM);
                            item = new DataUnion();
                            for (int i = 0; i < DigiGasVOCDataModel.REG_MEAS_NUM; i++)
                            {
                                item = new DataUnion();
                                item.SHORT16_0 = (short)currentVal[i];
                                response.data.Add(item);
                            }
                            response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_DigiGasVOC.GET_SENSORUSERCONFIG:
                            // Configuration values are kept in the unsigned USHORT16_0, unlike the
                            // measurement reads, so the full 0 to 65535 range comes through
                            // unchanged.
                            currentVal = master.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                DigiGasVOCDataModel.REG_USERCONFIG_TEMPUNIT,
                                DigiGasVOCDataModel.REG_USERCONFIG_NUM);
                            item = new DataUnion();
                            for (int i = 0; i < DigiGasVOCDataModel.REG_USERCONFIG_NUM; i++)
                            {
                                item = new DataUnion();
                                item.USHORT16_0 = currentVal[i];
                                response.data.Add(item);
                            }
                            response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_DigiGasVOC.SET_SENSORUSERCONFIG:
                            // Request data fills the array in order. Fewer items leave the
                            // remaining registers at zero, and those zeros are still written. More
                            // items than REG_USERCONFIG_NUM throw IndexOutOfRangeException, which
                            // the general catch reports.
                            ushort[] vals = new ushort[DigiGasVOCDataModel.REG_USERCONFIG_NUM];
                            int idx = 0;
                            foreach (DataUnion item1 in commRequest.data)
                            {
                                vals[idx] = item1.USHORT16_0;
                                idx++;
                            }
                            ushort startAddress = DigiGasVOCDataModel.REG_USERCONFIG_TEMPUNIT;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                startAddress, vals);
                            response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_DigiGasVOC.GET_SENSORFACTORYCONFIG:
                            currentVal = master.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                DigiGasVOCDataModel.MBR_FACTORYCONFIG_SENSORTYPE,
                                DigiGasVOCDataModel.MBR_FACTORYCONFIG_NUM);
                            item = new DataUnion();
                            for (int i = 0; i < DigiGasVOCDataModel.MBR_FACTORYCONFIG_NUM; i++)
                            {
                                item = new DataUnion();
                                item.USHORT16_0 = currentVal[i];
                                response.data.Add(item);
                            }
                            response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_DigiGasVOC.SET_SENSORFACTORYCONFIG:
                            // Same packing as the user configuration write, sized to
                            // MBR_FACTORYCONFIG_NUM and starting at MBR_FACTORYCONFIG_SENSORTYPE.
                            vals = new ushort[DigiGasVOCDataModel.MBR_FACTORYCONFIG_NUM];
                            idx = 0;
                            foreach (DataUnion item1 in commRequest.data)
                            {
                                vals[idx] = item1.USHORT16_0;
                                idx++;
                            }
                            startAddress = DigiGasVOCDataModel.MBR_FACTORYCONFIG_SENSORTYPE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                startAddress, vals);
                            response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_DigiGasVOC.GET_DEVICESTATUS:
                            // Status registers come back unsigned, one DataUnion each, in the same
                            // order as on the device.
                            currentVal = master.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                DigiGasVOCDataModel.REG_DEVICESTATUS,
                                DigiGasVOCDataModel.REG_DEVICESTATUS_NUM);
                            item = new DataUnion();
                            for (int i = 0; i < DigiGasVOCDataModel.REG_DEVICESTATUS_NUM; i++)
                            {
                                item = new DataUnion();
                                item.USHORT16_0 = currentVal[i];
                                response.data.Add(item);
                            }
                            response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_DigiGasVOC.GET_USART:
                            currentVal = master.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                DigiGasVOCDataModel.MBR_USART_ADDRESS,
                                DigiGasVOCDataModel.MBR_USART_NUM);
                            // Serial settings, name and version, tags and module info are read
                            // through the signed SHORT16_0, while their write cases take values
                            // from USHORT16_0.
                            for (int i = 0; i < DigiGasVOCDataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion item1 = new DataUnion();
                                item1.SHORT16_0 = (short)currentVal[i];
                                response.data.Add(item1);
                            }
                            response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_DigiGasVOC.SET_USART:
                            vals = new ushort[DigiGasVOCDataModel.MBR_USART_NUM];
                            // Exactly MBR_USART_NUM items are read by index. Extra request data is
                            // ignored, and too few items make the indexer throw before anything is
                            // sent.
                            for (int i = 0; i < DigiGasVOCDataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion item1 = commRequest.data[i];
                                vals[i] = item1.USHORT16_0;
                            }

                            startAddress = DigiGasVOCDataModel.MBR_USART_ADDRESS;

                            // The timeouts are widened to 1000 ms for this write only and put back
                            // once WriteMultipleRegisters returns, so regular polling keeps the
                            // configured timeout.
                            int originalWriteTimeout = master.Transport.WriteTimeout;
                            int originalReadTimeout = master.Transport.ReadTimeout;

                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;

                            // The device is addressed with the current modbusAddress, and the port
                            // keeps the baud rate it was opened with. If this write changes either
                            // setting on the device, later requests still use the old values until
                            // deviceCommParams changes and DoWork is restarted.
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                startAddress, vals);

                            master.Transport.WriteTimeout = originalWriteTimeout;
                            master.Transport.ReadTimeout = originalReadTimeout;

                            response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_DigiGasVOC.GET_DEVICE_NAMEVERSION:
                            currentVal = master.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                DigiGasVOCDataModel.MBR_DEVICE_MODULENAME1,
                                DigiGasVOCDataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            for (int i = 0; i < DigiGasVOCDataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                            {
                                DataUnion item1 = new DataUnion();
                                item1.SHORT16_0 = (short)currentVal[i];
                                response.data.Add(item1);
                            }
                            response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_DigiGasVOC.GET_USERTAG:
                            currentVal = master.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                DigiGasVOCDataModel.MBR_USERTAG_0,
                                DigiGasVOCDataModel.MBR_USERTAG_NUM);
                            for (int i = 0; i < DigiGasVOCDataModel.MBR_USERTAG_NUM; i++)
                            {
                                DataUnion item1 = new DataUnion();
                                item1.SHORT16_0 = (short)currentVal[i];
                                response.data.Add(item1);
                            }
                            response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_DigiGasVOC.SET_USERTAG:
                            // Same indexed packing and temporary 1000 ms timeouts as the
                            // serial-settings write, over MBR_USERTAG_NUM registers starting at
                            // MBR_USERTAG_0.
                            vals = new ushort[DigiGasVOCDataModel.MBR_USERTAG_NUM];
                            for (int i = 0; i < DigiGasVOCDataModel.MBR_USERTAG_NUM; i++)
                            {
                                DataUnion item1 = commRequest.data[i];
                                vals[i] = item1.USHORT16_0;
                            }
                            startAddress = DigiGasVOCDataModel.MBR_USERTAG_0;

                            originalWriteTimeout = master.Transport.WriteTimeout;
                            originalReadTimeout = master.Transport.ReadTimeout;

                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;

                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                startAddress, vals);

                            master.Transport.WriteTimeout = originalWriteTimeout;
                            master.Transport.ReadTimeout = originalReadTimeout;

                            response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_DigiGasVOC.GET_MODINFO:
                            currentVal = master.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                DigiGasVOCDataModel.MBR_D_MODINFO_YYYY,
                                DigiGasVOCDataModel.MBR_D_MODINFO_NUM);
                            for (int i = 0; i < DigiGasVOCDataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion item1 = new DataUnion();
                                item1.SHORT16_0 = (short)currentVal[i];
                                response.data.Add(item1);
                            }
                            response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_DigiGasVOC.SET_MODINFO:
                            // Module info follows the same pattern: MBR_D_MODINFO_NUM registers
                            // starting at MBR_D_MODINFO_YYYY.
                            vals = new ushort[DigiGasVOCDataModel.MBR_D_MODINFO_NUM];
                            for (int i = 0; i < DigiGasVOCDataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion item1 = commRequest.data[i];
                                vals[i] = item1.USHORT16_0;
                            }
                            startAddress = DigiGasVOCDataModel.MBR_D_MODINFO_YYYY;

                            originalWriteTimeout = master.Transport.WriteTimeout;
                            originalReadTimeout = master.Transport.ReadTimeout;

                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;

                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                startAddress, vals);

                            master.Transport.WriteTimeout = originalWriteTimeout;
                            master.Transport.ReadTimeout = originalReadTimeout;

                            response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_DigiGasVOC.SET_DEBUGENABLE_PASSWORD:
                            // Password registers are packed with the foreach rule of the
                            // configuration writes: short input is zero-padded and surplus input
                            // throws. The normal configured timeouts apply here.
                            vals = new ushort[DigiGasVOCDataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                            idx = 0;
                            foreach (DataUnion item1 in commRequest.data)
                            {
                                vals[idx] = item1.USHORT16_0;
                                idx++;
                            }
                            startAddress = DigiGasVOCDataModel.MBR_D_DEBUGENABLE_PASSWORD1;

                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                startAddress, vals);
                            response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                    }
                }
                catch (TimeoutException e)
                {
                    // On failure errorCode stays -1 and errorText holds a leading space followed
                    // by the message. The data stays empty, because read cases add items only
                    // after the call succeeds. The loop then moves on to the next request, so one
                    // failed transaction does not stop polling.
                    response.errorText = " " + e.Message;
                    OnMessageSend(this, new MessageEventArgs(response));
                }
                catch (Exception e)
                {
                    // Catches every other failure, such as Modbus slave exceptions, I/O errors and
                    // bad request data like the index errors above, and reports it the same way.
                    response.errorText = " " + e.Message;
                    OnMessageSend(this, new MessageEventArgs(response));
                }
                finally
                {
                    master.Transport.WriteTimeout = configuredWriteTimeout;
                    master.Transport.ReadTimeout = configuredReadTimeout;
                }


            }
            }
            finally
            {
            // Reached after RequestStop or when an exception leaves the loop. Closing here releases
            // the COM port so that it can be opened again.
            port.Close();
            }
        }

        /// <summary>
        /// Only sets the flag; DoWork exits after finishing its current request. A caller that
        /// needs the port freed should wait for the worker thread, for example with Join, before
        /// reopening the port.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
