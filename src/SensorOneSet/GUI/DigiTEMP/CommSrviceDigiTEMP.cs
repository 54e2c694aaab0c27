/*
 * Runs a Modbus RTU polling loop against one device on a serial port and reports every outcome
 * through an event. Callers queue work on two lists. User requests are taken once, oldest first,
 * and always run before common requests. Common requests are kept one per command and are cycled
 * round-robin for as long as the loop runs. DoWork opens the port, builds an NModbus RTU master,
 * then for each request maps the command to one register read or write and raises MessageSend with
 * a CommResponse. Both lists are shared between caller threads and the DoWork thread, guarded by
 * locks on their SyncRoot, and RequestStop ends the loop.
 */
using Com.DrasaRen.SensorOneSet.Common;
using Modbus.Device;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiTEMP
{
    /// <summary>
    /// Event payload that carries one CommResponse from the worker loop to MessageSend subscribers;
    /// a new instance is built for every raised message.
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
    /// Owns the serial Modbus session for one device: callers enqueue requests from any thread,
    /// DoWork consumes them on its own thread, and results come back only through MessageSend.
    /// </summary>
    public class CommSrviceDigiTEMP
    {
        /// <summary>
        /// Public handle for a thread; the class itself never assigns or starts it.
        /// </summary>
        public Thread sendthread;
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        /// <summary>
        /// Volatile so the DoWork loop sees RequestStop's write from another thread on its next
        /// check instead of a cached value.
        /// </summary>
        private volatile bool _shouldStop;
        /// <summary>
        /// Port, serial framing, timeout, retry count and slave address used by DoWork; read once
        /// when the port opens, except modbusAddress, which is read on every request.
        /// </summary>
        private DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// One-shot queue: DoWork removes each entry as it takes it, so each user request is sent
        /// at most once.
        /// </summary>
        List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Standing poll list: entries are never removed by this class, and DoWork visits them in
        /// turn through its cursor.
        /// </summary>
        List<CommRequest> listCommonRequest = new List<CommRequest>();

        public CommSrviceDigiTEMP(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }
        /// <summary>
        /// Appends under the same lock DoWork takes, so a request added while the loop runs is seen
        /// on a later pass, behind any user requests already waiting.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            lock ((listUserRequest as System.Collections.ICollection).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }
        /// <summary>
        /// Adds a request to the poll list only if no entry with the same command is already there.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock ((listCommonRequest as System.Collections.ICollection).SyncRoot)
            {
                // ToList always yields a List, which is an IList, so commandlist is never null
                // here and the Count test alone decides. Queuing GET_MEASVALUE twice leaves one
                // entry, and the second request object, data included, is dropped.
                IList commandlist = listCommonRequest.Where(p => p.command == commRequest.command).ToList() as IList;
                if (commandlist == null || commandlist.Count == 0)
                    listCommonRequest.Add(commRequest);
            }
        }

        /// <summary>
        /// Raised once for every request that reaches a switch case, on success or failure;
        /// handlers run on the thread executing DoWork.
        /// </summary>
        public event MessageEventHandler MessageSend;
        /// <summary>
        /// Invokes handlers synchronously on the caller's thread. From DoWork that is the worker
        /// thread, so a Windows Forms handler must marshal to the UI thread before touching
        /// controls, and a slow handler delays the next Modbus request.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        }

        /// <summary>
        /// Blocking worker body: runs until RequestStop is called and must be run off the UI
        /// thread. Each pass takes one request, performs one Modbus transaction and raises one
        /// MessageSend.
        /// </summary>
        public void DoWork()
        {
            SerialPort portModbus = null;
            //connect to ModbusUsart
            portModbus = new SerialPort(deviceCommParams.commPort);
            portModbus.BaudRate = deviceCommParams.commBaudrate;
            portModbus.DataBits = deviceCommParams.commDatabits;
            portModbus.Parity = deviceCommParams.commParity;
            portModbus.StopBits = deviceCommParams.commStopbits;
            // Open throws if the port is missing or already in use; that exception is not caught
            // in this method and leaves DoWork before the loop starts.
            portModbus.Open();
            try
            {

            // The RTU master sends every request below over this port, and its Transport settings
            // apply to all later calls unless a case changes them.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(portModbus);
            // Per-attempt read timeout in milliseconds, taken from the device settings.
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            // Failed transactions are repeated this many times, waiting 50 ms between attempts,
            // before the exception reaches the catch blocks below.
            master.Transport.Retries = deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;

            // Index of the next common request to send. It lives across passes so the poll list is
            // visited in rotation, not always from the start.
            int cursor = 0;
            // Checked only between requests, so a stop takes effect after the current transaction,
            // including its retries and timeouts, has finished.
            while (!_shouldStop)
            {
                ushort[] holding_register = null;
                CommRequest commRequest = null;

                // User requests go first: each pass dequeues the oldest one, so a burst of user
                // requests is sent back to back before polling resumes.
                lock ((listUserRequest as System.Collections.ICollection).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        commRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }
                // Only when no user request is waiting does the loop fall back to the poll list.
                if (commRequest == null)
                {
                    lock ((listCommonRequest as System.Collections.ICollection).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Post-increment, then wrap. With three entries, cursor goes 0 to 1 to
                            // 2; after taking index 2 it becomes 3, which is not below 3, so it
                            // resets to 0 and the next poll starts over at index 0.
                            commRequest = listCommonRequest[cursor++];
                            if (cursor >= listCommonRequest.Count)
                            {
                                cursor = 0;
                            }
                        }
                    }
                }


                if (commRequest == null)
                {
                    Thread.Sleep(10);
                    continue;
                }
                // A fresh response per pass. It echoes the request's command so subscribers can
                // tell which request the result belongs to.
                CommResponse commRespose = new CommResponse();
                commRespose.command = commRequest.command;
                // Stays -1 unless the device call returns normally. Each case sets 0 only after
                // its read or write succeeds, so the catch blocks report -1.
                commRespose.errorCode = -1;
                try
                {
                    // Commands with no case here fall through silently: no transaction is made and
                    // no MessageSend is raised for them.
                    switch ((ENUM_COMMAND_DigiTEMP)commRequest.command)
                    {
                        //multireg for measurement value
                        case ENUM_COMMAND_DigiTEMP.GET_MEASVALUE:
                            // Measurements use ReadInputRegisters (function 4), REG_MEAS_NUM
                            // registers starting at REG_MEAS_TEMPERATURE. All other reads use
                            // holding registers.
                            holding_register = master.ReadInputRegisters((byte)deviceCommParams.modbusAddress,
                                DigiTEMPDataModel.REG_MEAS_TEMPERATURE, DigiTEMPDataModel.REG_MEAS_NUM);
                            DataUnion resultmeas = new DataUnion();
                            for (int i = 0; i < DigiTEMPDataModel.REG_MEAS_NUM; i++)
                            {
                                resultmeas = new DataUnion();
                                // Reinterpreted as signed 16-bit, so a raw 0xFFFF arrives as -1
                                // and negative readings keep their sign.
                                resultmeas.SHORT16_0 = (short)holding_register[i];
                                commRespose.data.Add(resultmeas);
                            }
                            commRespose.errorText = Properties.Resources.INFO_READ_SUCCESS; ;
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;

                        case ENUM_COMMAND_DigiTEMP.GET_USERCONFIG_TEMPUNIT:
                            // Reads REG_USERCONFIG_NUM holding registers starting at the
                            // temperature-unit register and returns one DataUnion per register, in
                            // address order.
                            holding_register = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                DigiTEMPDataModel.REG_USERCONFIG_TEMPUNIT, DigiTEMPDataModel.REG_USERCONFIG_NUM);
                            DataUnion resultusr = new DataUnion();
                            for (int i = 0; i < DigiTEMPDataModel.REG_USERCONFIG_NUM; i++)
                            {
                                resultusr = new DataUnion();
                                // Config values are kept unsigned, so 0xFFFF stays 65535.
                                resultusr.USHORT16_0 = (ushort)holding_register[i];
                                commRespose.data.Add(resultusr);
                            }
                            commRespose.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        case ENUM_COMMAND_DigiTEMP.SET_USERCONFIG_TEMPUNIT:
                            // The register block has a fixed size. Registers with no matching data
                            // item are written as 0. More data items than REG_USERCONFIG_NUM throw
                            // IndexOutOfRangeException before the write, and that is reported as
                            // an error.
                            ushort[] valueusr = new ushort[DigiTEMPDataModel.REG_USERCONFIG_NUM];
                            for (int i = 0; i < commRequest.data.Count; i++)
                            {
                                valueusr[i] = commRequest.data[i].USHORT16_0;
                            }
                            ushort address = DigiTEMPDataModel.REG_USERCONFIG_TEMPUNIT;
                            // One write-multiple-registers call (function 16) covers the whole
                            // block starting at REG_USERCONFIG_TEMPUNIT.
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, address, valueusr);
                            commRespose.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        case ENUM_COMMAND_DigiTEMP.GET_FACTORYRAWAD:
                            // Reads REG_FACTORYMEAS_NUM unsigned registers starting at
                            // REG_FACTORYMEAS_TEMP_SHT40.
                            holding_register = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                DigiTEMPDataModel.REG_FACTORYMEAS_TEMP_SHT40, DigiTEMPDataModel.REG_FACTORYMEAS_NUM);
                            DataUnion resultfactorymeas = new DataUnion();
                            for (int i = 0; i < DigiTEMPDataModel.REG_FACTORYMEAS_NUM; i++)
                            {
                                resultfactorymeas = new DataUnion();
                                resultfactorymeas.USHORT16_0 = (ushort)holding_register[i];
                                commRespose.data.Add(resultfactorymeas);
                            }
                            commRespose.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;

                        //sensor type 
                        case ENUM_COMMAND_DigiTEMP.GET_SENSORTYPE:
                            // Single holding register, returned as one unsigned DataUnion.
                            holding_register = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                DigiTEMPDataModel.MBR_FACTORYCONFIG_SENSORTYPE, 1);
                            DataUnion resultsensortype = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                resultsensortype = new DataUnion();
                                resultsensortype.USHORT16_0 = (ushort)holding_register[i];
                                commRespose.data.Add(resultsensortype);
                            }
                            commRespose.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        case ENUM_COMMAND_DigiTEMP.SET_SENSORTYPE:
                            // One-register write. A request with more than one data item throws
                            // IndexOutOfRangeException and nothing is written. An empty request
                            // writes 0.
                            ushort[] valuesensortype = new ushort[1];
                            for (int i = 0; i < commRequest.data.Count; i++)
                            {
                                valuesensortype[i] = commRequest.data[i].USHORT16_0;
                            }
                            ushort addresssensortype = DigiTEMPDataModel.MBR_FACTORYCONFIG_SENSORTYPE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, addresssensortype, valuesensortype);
                            commRespose.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;

                        case ENUM_COMMAND_DigiTEMP.GET_TEMPSENSOR:
                            // Same single-register read pattern as GET_SENSORTYPE, at
                            // MBR_FACTORYCONFIG_TEMPSENSOR.
                            holding_register = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                DigiTEMPDataModel.MBR_FACTORYCONFIG_TEMPSENSOR, 1);
                            DataUnion resulttempsensor;
                            for (int i = 0; i < 1; i++)
                            {
                                resulttempsensor = new DataUnion();
                                resulttempsensor.USHORT16_0 = (ushort)holding_register[i];
                                commRespose.data.Add(resulttempsensor);
                            }
                            commRespose.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;

                        case ENUM_COMMAND_DigiTEMP.SET_TEMPSENSOR:
                            // Same one-register write rules as SET_SENSORTYPE: extra items fail
                            // before sending, and no items writes 0.
                            ushort[] valuetempsensor = new ushort[1];
                            for (int i = 0; i < commRequest.data.Count; i++)
                            {
                                valuetempsensor[i] = commRequest.data[i].USHORT16_0;
                            }
                            ushort addresstempsensor = DigiTEMPDataModel.MBR_FACTORYCONFIG_TEMPSENSOR;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, addresstempsensor, valuetempsensor);
                            commRespose.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;

                        //usart para
                        case ENUM_COMMAND_DigiTEMP.GET_USART:
                            // Reads the MBR_USART_NUM registers starting at MBR_USART_ADDRESS and
                            // returns them as signed values.
                            holding_register = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                DigiTEMPDataModel.MBR_USART_ADDRESS, DigiTEMPDataModel.MBR_USART_NUM);
                            //多个寄存器返回值
                            for (int i = 0; i < DigiTEMPDataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion resultusart = new DataUnion();
                                resultusart.SHORT16_0 = (short)holding_register[i];
                                commRespose.data.Add(resultusart);
                            }
                            commRespose.errorText = Properties.Resources.INFO_READ_SUCCESS; ;
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;

                        case ENUM_COMMAND_DigiTEMP.SET_USART:
                            ushort[] valueusart = new ushort[DigiTEMPDataModel.MBR_USART_NUM];
                            // Loops over the fixed register count, not data.Count, so the request
                            // must carry at least MBR_USART_NUM items. Fewer items make the List
                            // indexer throw ArgumentOutOfRangeException before anything is sent,
                            // and extra items are ignored.
                            for (int i = 0; i < DigiTEMPDataModel.MBR_USART_NUM; i++)
                            {
                                valueusart[i] = commRequest.data[i].USHORT16_0;
                            }
                            ushort addressusart = DigiTEMPDataModel.MBR_USART_ADDRESS;
                            // Saves the configured timeouts, runs this one write with both set to
                            // 1000 ms, then puts them back, whether the write returns or throws.
                            int oldtimeoutw = master.Transport.WriteTimeout;
                            int oldtimeoutr = master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, addressusart, valueusart);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = oldtimeoutw;
                                master.Transport.ReadTimeout = oldtimeoutr;
                            }
                            commRespose.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;

                        //tag
                        case ENUM_COMMAND_DigiTEMP.GET_USERTAG:
                            // Reads the MBR_USERTAG_NUM registers starting at MBR_USERTAG_0, one
                            // signed DataUnion per register.
                            holding_register = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                DigiTEMPDataModel.MBR_USERTAG_0, DigiTEMPDataModel.MBR_USERTAG_NUM);
                            //多个寄存器返回值
                            for (int i = 0; i < DigiTEMPDataModel.MBR_USERTAG_NUM; i++)
                            {
                                DataUnion resulttag = new DataUnion();
                                resulttag.SHORT16_0 = (short)holding_register[i];
                                commRespose.data.Add(resulttag);
                            }
                            commRespose.errorText = Properties.Resources.INFO_READ_SUCCESS; ;
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;

                        case ENUM_COMMAND_DigiTEMP.SET_USERTAG:
                            // Needs at least MBR_USERTAG_NUM data items for the same reason as
                            // SET_USART; any beyond that count are ignored.
                            ushort[] valuetag = new ushort[DigiTEMPDataModel.MBR_USERTAG_NUM];
                            for (int i = 0; i < DigiTEMPDataModel.MBR_USERTAG_NUM; i++)
                            {
                                valuetag[i] = commRequest.data[i].USHORT16_0;
                            }
                            ushort addresstag = DigiTEMPDataModel.MBR_USERTAG_0;
                            // Same save, 1000 ms, restore sequence as SET_USART.
                            int oldtimeoutw2 = master.Transport.WriteTimeout;
                            int oldtimeoutr2 = master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, addresstag, valuetag);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = oldtimeoutw2;
                                master.Transport.ReadTimeout = oldtimeoutr2;
                            }
                            commRespose.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;

                        case ENUM_COMMAND_DigiTEMP.GET_DEVICE_NAMEVERSION:
                            // Reads MBR_DEVICE_NAMEVERSION_NUM registers starting at
                            // MBR_DEVICE_MODULENAME1 and passes them on as raw signed values
                            // without decoding them here.
                            holding_register = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                DigiTEMPDataModel.MBR_DEVICE_MODULENAME1, DigiTEMPDataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            //多个寄存器返回值
                            for (int i = 0; i < DigiTEMPDataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                            {
                                DataUnion resultNameVersion = new DataUnion();
                                resultNameVersion.SHORT16_0 = (short)holding_register[i];
                                commRespose.data.Add(resultNameVersion);
                            }
                            commRespose.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;

                        //mod info
                        case ENUM_COMMAND_DigiTEMP.GET_MODINFO:
                            // Reads the MBR_D_MODINFO_NUM registers starting at
                            // MBR_D_MODINFO_YYYY, one signed DataUnion per register in address
                            // order.
                            holding_register = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                DigiTEMPDataModel.MBR_D_MODINFO_YYYY, DigiTEMPDataModel.MBR_D_MODINFO_NUM);
                            //多个寄存器返回值
                            for (int i = 0; i < DigiTEMPDataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion resultmod = new DataUnion();
                                resultmod.SHORT16_0 = (short)holding_register[i];
                                commRespose.data.Add(resultmod);
                            }
                            commRespose.errorText = Properties.Resources.INFO_READ_SUCCESS; ;
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;

                        case ENUM_COMMAND_DigiTEMP.SET_MODINFO:
                            // Requires at least MBR_D_MODINFO_NUM data items and writes exactly
                            // that many registers starting at MBR_D_MODINFO_YYYY.
                            ushort[] valuemod = new ushort[DigiTEMPDataModel.MBR_D_MODINFO_NUM];
                            for (int i = 0; i < DigiTEMPDataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                valuemod[i] = commRequest.data[i].USHORT16_0;
                            }
                            ushort addressmod = DigiTEMPDataModel.MBR_D_MODINFO_YYYY;
                            // Same temporary 1000 ms timeouts as the other block writes; the saved
                            // values are restored whether the write succeeds or not.
                            int oldtimeoutw3 = master.Transport.WriteTimeout;
                            int oldtimeoutr3 = master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, addressmod, valuemod);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = oldtimeoutw3;
                                master.Transport.ReadTimeout = oldtimeoutr3;
                            }
                            commRespose.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        ///////////////开锁操作//////////////////////////////////
                        case ENUM_COMMAND_DigiTEMP.SET_DEBUGENABLE_PASSWORD:
                            // Sized to MBR_D_DEBUGENABLE_PASSWORD_NUM. Missing items are sent as
                            // 0, and surplus items throw before the write.
                            ushort[] valuebuffer = new ushort[DigiTEMPDataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                            for (int i = 0; i < commRequest.data.Count; i++)
                            {
                                valuebuffer[i] = commRequest.data[i].USHORT16_0;
                            }
                            ushort address_d_debug_enable_password = DigiTEMPDataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                            // Written as one block starting at MBR_D_DEBUGENABLE_PASSWORD1.
                            // Success here only means the device accepted the write, not that
                            // debug access was granted.
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, address_d_debug_enable_password, valuebuffer);
                            commRespose.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                    }
                }
                catch (TimeoutException e)
                {
                    // Reached when the device did not answer in time after the configured retries.
                    // errorCode stays -1, and the message is reported with a leading space.
                    commRespose.errorText = " " + e.Message;
                    OnMessageSend(this, new MessageEventArgs(commRespose));
                }
                catch (Exception e)
                {
                    // Handles everything else the same way, including Modbus exception replies and
                    // the index errors that short request data causes. The loop keeps running
                    // afterwards.
                    commRespose.errorText = " " + e.Message;
                    OnMessageSend(this, new MessageEventArgs(commRespose));
                }
                finally
                {
                }
            }
            }
            finally
            {
                // Runs when RequestStop ends the loop or an exception leaves it. An exception from
                // Open itself leaves DoWork before the port is open.
                portModbus.Close();
            }
        }

        /// <summary>
        /// Can be called from any thread. It only sets the flag and does not wait for DoWork to
        /// finish.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
