/*
 * Runs a Modbus RTU master on one serial port and turns queued requests into register reads and
 * writes on the slave at deviceCommParams.modbusAddress. Each outcome is reported through the
 * MessageSend event. Callers queue work with AddUserRequest, whose entries are taken once in
 * arrival order, and with AddCommonRequest, whose entries stay queued and are polled in a
 * round-robin. DoWork is the blocking loop: each pass takes the oldest user request if there is
 * one, otherwise the next common request, runs the matching Modbus call, packs the registers into
 * DataUnion items and raises the event. RequestStop sets a volatile flag that DoWork checks at the
 * top of each pass, after which the port is closed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Modbus.Device;
using System.Threading;
using System.IO.Ports;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiTHPGen2
{
    /// <summary>
    /// Wraps the CommResponse that DoWork hands to MessageSend subscribers, whether the request
    /// succeeded or failed.
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        public CommResponse commRespose;
        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }
    }

    public class CommSrviceDigiTHPGen2
    {
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        public Thread sendthread;
        /// <summary>
        /// Volatile so that the write RequestStop makes on another thread is seen by the DoWork
        /// loop, which reads it once per pass.
        /// </summary>
        private volatile bool _shouldStop;

        /// <summary>
        /// Port settings, timeout, retry count and slave address; they are read only when DoWork
        /// starts and on each Modbus call.
        /// </summary>
        DeviceCommParams deviceCommParams = null;

        /// <summary>
        /// One-shot requests: DoWork removes each from the front as it runs it, and any pending one
        /// is served before the next common request.
        /// </summary>
        List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Recurring requests that nothing here removes; DoWork cycles through them by index
        /// whenever the user list is empty. It holds at most one entry per command value.
        /// </summary>
        List<CommRequest> listCommonRequest = new List<CommRequest>();
        
        public CommSrviceDigiTHPGen2(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// Appends to the end, so user requests run in the order they were added. DoWork's
        /// take-and-remove holds the same lock, so the two cannot interleave.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            lock (listUserRequest)
            {
                listUserRequest.Add(commRequest);
            }
        }
        //如果请求已存在，则不添加
        public void AddCommonRequest(CommRequest commRequest)
        {
            // The duplicate check and the add happen under one lock, so two concurrent calls with
            // the same command cannot both insert. Matching is by command only: a later request
            // with the same command but other data is dropped, and the first one keeps being
            // polled.
            lock(listCommonRequest)
            {
                IList item = listCommonRequest.Where(p => p.command == commRequest.command).ToList() as IList;
                if (item == null || item.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }

        public event MessageEventHandler MessageSend;

        /// <summary>
        /// Handlers run synchronously on the thread executing DoWork, so a slow handler delays the
        /// next Modbus request.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                this.MessageSend(sender, e);
        }
        /// <summary>
        /// Blocks the calling thread until the loop ends; the serial port and the Modbus master are
        /// created here and live only for this call.
        /// </summary>
        public void DoWork()
        {
            // Round-robin position in listCommonRequest; it persists across passes so each common
            // request gets its turn.
            int i = 0;
            var port = new SerialPort(deviceCommParams.commPort)
            {
                BaudRate = deviceCommParams.commBaudrate,
                DataBits = deviceCommParams.commDatabits,
                Parity = deviceCommParams.commParity,
                StopBits = deviceCommParams.commStopbits
            };

            // Open runs before the try, so if opening fails the exception leaves DoWork before the
            // loop starts and the finally does not run.
            port.Open();
            try
            {

            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(port);
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            // ReadTimeout is in milliseconds; after a failed attempt the transport pauses and
            // tries again up to commRetryCount times before the call throws.
            master.Transport.Retries = deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50; //short interval
            while (!_shouldStop)
            {
                ushort[] results = null;
                CommRequest request = null;
                // User requests take priority: each pass checks this list first, so polling
                // resumes only when it is empty.
                lock (listUserRequest)
                {
                    if (listUserRequest.Count > 0)
                    {
                        request = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }
                if (request == null)
                {
                    lock (listCommonRequest)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // The post-increment reads the current slot and then advances; e.g.
                            // with 3 entries the order is 0, 1, 2, and after index 2 i reaches 3
                            // and wraps to 0. Entries added by AddCommonRequest are appended, so
                            // they join the cycle when i reaches them.
                            request = listCommonRequest[i++];
                            if (i >= listCommonRequest.Count)
                            {
                                i = 0;
                            }
                        }
                    }
                }
                if (request == null)
                {
                    // With nothing queued, a short sleep keeps the idle loop from spinning and
                    // bounds how long a new request or RequestStop waits.
                    Thread.Sleep(10);
                    continue;
                }

                CommResponse commResponse = new CommResponse();
                commResponse.command = request.command;
                // -1 stays in place on every failure path; each case sets 0 only after its Modbus
                // call has returned.
                commResponse.errorCode = -1;
                try
                {
                    // A command with no case here raises no event, and a common request with such
                    // a command is still polled on each cycle.
                    switch (request.command)
                    {
                        case (int)ENUM_COMMAND_DigiTHPGen2.GET_MEASVALUE:
                            // Input registers are read in one request of REG_MEAS_NUM words
                            // starting at REG_MEAS_TEMPERATURE, and each word becomes one
                            // DataUnion in register order.
                            results = master.ReadInputRegisters((byte)deviceCommParams.modbusAddress, DigiTHPGen2DataModel.REG_MEAS_TEMPERATURE, DigiTHPGen2DataModel.REG_MEAS_NUM);
                            DataUnion value;
                            for (int j=0; j< DigiTHPGen2DataModel.REG_MEAS_NUM;j++)
                            {
                                value = new DataUnion();
                                // The cast keeps the 16 bits and reinterprets them as signed in
                                // the default unchecked context, e.g. 0xFFFF becomes -1.
                                value.SHORT16_0 = (short)results[j];
                                commResponse.data.Add(value);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case (int)ENUM_COMMAND_DigiTHPGen2.GET_MEASVALUE_FLOAT:
                            results = master.ReadInputRegisters((byte)deviceCommParams.modbusAddress, DigiTHPGen2DataModel.REG_MEAS_FLOAT_TEMPERATURE, DigiTHPGen2DataModel.REG_MEAS_FLOAT_NUM);
                            DataUnion valueTemp;
                            // Two consecutive registers form one item, so REG_MEAS_FLOAT_NUM/2
                            // items are produced; e.g. a count of 4 yields items from registers
                            // 0-1 and 2-3. With an odd count, integer division leaves the last
                            // register unused.
                            for (int j = 0; j < DigiTHPGen2DataModel.REG_MEAS_FLOAT_NUM/2; j++)
                            {
                                valueTemp = new DataUnion();
                                // The lower-addressed register goes into SHORT16_0 and the next
                                // one into SHORT16_1; how the two combine into one value is left
                                // to DataUnion.
                                valueTemp.SHORT16_0 = (short)results[2*j];
                                valueTemp.SHORT16_1 = (short)results[2*j + 1];
                                commResponse.data.Add(valueTemp);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case (int)ENUM_COMMAND_DigiTHPGen2.GET_USERCONFIG_TEMPUNIT:
                            // These holding registers are stored as unsigned words, unlike the
                            // measurement cases above.
                            results = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTHPGen2DataModel.REG_USERCONFIG_TEMPUNIT, DigiTHPGen2DataModel.REG_USERCONFIG_NUM);
                            DataUnion value2;
                            for (int j = 0; j < DigiTHPGen2DataModel.REG_USERCONFIG_NUM; j++)
                            {
                                value2 = new DataUnion();
                                value2.USHORT16_0 = (ushort)results[j];
                                commResponse.data.Add(value2);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case (int)ENUM_COMMAND_DigiTHPGen2.SET_USERCONFIG_TEMPUNIT:
                            {
                                // The array length is fixed by the register count, while the loop
                                // follows request.data. Fewer items leave the trailing registers
                                // written as 0. More items throw IndexOutOfRangeException, which
                                // the general catch reports as a failed write.
                                ushort[] writeResults = new ushort[DigiTHPGen2DataModel.REG_USERCONFIG_NUM];
                                var list = request.data;
                                for (int j = 0; j < list.Count; j++)
                                {
                                    var item = list[j];
                                    writeResults[j] = item.USHORT16_0;
                                }
                                var startAddress = DigiTHPGen2DataModel.REG_USERCONFIG_TEMPUNIT;
                            
                                // All registers go out in one write-multiple request starting at
                                // REG_USERCONFIG_TEMPUNIT.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, writeResults);
                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_DigiTHPGen2.GET_SENSORTYPE:
                            // A single holding register is read, so the loop below runs once and
                            // yields one item.
                            results = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTHPGen2DataModel.MBR_FACTORYCONFIG_SENSORTYPE, (ushort)1);
                            DataUnion value3;
                            for (int j = 0; j < 1; j++)
                            {
                                value3 = new DataUnion();
                                value3.USHORT16_0 = (ushort)results[j];
                                commResponse.data.Add(value3);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case (int)ENUM_COMMAND_DigiTHPGen2.SET_SENSORTYPE:
                            {
                                // One register is written. An empty request.data writes 0, and a
                                // second item overflows the array and ends in the general catch.
                                ushort[] writeResults = new ushort[1];
                                var list = request.data;
                                for (int j = 0; j < list.Count; j++)
                                {
                                    var item = list[j];
                                    writeResults[j] = item.USHORT16_0;
                                }
                                var startAddress = DigiTHPGen2DataModel.MBR_FACTORYCONFIG_SENSORTYPE;
                            
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, writeResults);
                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_DigiTHPGen2.GET_TEMPSENSOR:
                            results = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTHPGen2DataModel.MBR_FACTORYCONFIG_TEMPSENSOR, (ushort)1);
                            DataUnion value4;
                            for (int j = 0; j < 1; j++)
                            {
                                value4 = new DataUnion();
                                value4.USHORT16_0 = (ushort)results[j];
                                commResponse.data.Add(value4);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case (int)ENUM_COMMAND_DigiTHPGen2.SET_TEMPSENSOR:
                            {
                                ushort[] writeResults = new ushort[1];
                                var list = request.data;
                                for (int j = 0; j < list.Count; j++)
                                {
                                    var item = list[j];
                                    writeResults[j] = item.USHORT16_0;
                                }
                                var startAddress = DigiTHPGen2DataModel.MBR_FACTORYCONFIG_TEMPSENSOR;
                            
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, writeResults);
                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_DigiTHPGen2.GET_USART:
                            results = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTHPGen2DataModel.MBR_USART_ADDRESS, DigiTHPGen2DataModel.MBR_USART_NUM);
                            for (int j = 0; j < DigiTHPGen2DataModel.MBR_USART_NUM; j++)
                            {
                                DataUnion value5 = new DataUnion();
                                value5.SHORT16_0 = (short)results[j];
                                commResponse.data.Add(value5);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case (int)ENUM_COMMAND_DigiTHPGen2.SET_USART:
                            {
                                ushort[] writeResults = new ushort[DigiTHPGen2DataModel.MBR_USART_NUM];
                                var list = request.data;
                                // Unlike the list-driven writes, this loop runs over the fixed
                                // register count. request.data must hold at least MBR_USART_NUM
                                // items: extra items are ignored, and a shorter list throws on
                                // indexing, which the general catch reports.
                                for (int j = 0; j < DigiTHPGen2DataModel.MBR_USART_NUM; j++)
                                {
                                    var item = list[j];
                                    writeResults[j] = item.USHORT16_0;
                                }
                                var startAddress = DigiTHPGen2DataModel.MBR_USART_ADDRESS;
                                int oldWriteTimeout = master.Transport.WriteTimeout;
                                int oldReadTimeout = master.Transport.ReadTimeout;

                                // The transport timeouts are replaced by fixed 1000 ms values for
                                // this write alone. The finally puts the configured values back
                                // even when the write throws, so later requests keep commTimeout.
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, writeResults);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = oldWriteTimeout;
                                    master.Transport.ReadTimeout = oldReadTimeout;
                                }
                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_DigiTHPGen2.GET_USERTAG:
                            results = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTHPGen2DataModel.MBR_USERTAG_0, DigiTHPGen2DataModel.MBR_USERTAG_NUM);
                            for (int j = 0; j < DigiTHPGen2DataModel.MBR_USERTAG_NUM; j++)
                            {
                                DataUnion value5 = new DataUnion();
                                value5.SHORT16_0 = (short)results[j];
                                commResponse.data.Add(value5);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case (int)ENUM_COMMAND_DigiTHPGen2.SET_USERTAG:
                            {
                                ushort[] writeResults = new ushort[DigiTHPGen2DataModel.MBR_USERTAG_NUM];
                                var list = request.data;
                                // This is the same fixed-count copy as in SET_USART, so
                                // request.data needs at least MBR_USERTAG_NUM items or indexing
                                // throws.
                                for (int j = 0; j < DigiTHPGen2DataModel.MBR_USERTAG_NUM; j++)
                                {
                                    var item = list[j];
                                    writeResults[j] = item.USHORT16_0;
                                }
                                var startAddress = DigiTHPGen2DataModel.MBR_USERTAG_0;
                                int oldWriteTimeout = master.Transport.WriteTimeout;
                                int oldReadTimeout = master.Transport.ReadTimeout;

                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, writeResults);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = oldWriteTimeout;
                                    master.Transport.ReadTimeout = oldReadTimeout;
                                }
                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_DigiTHPGen2.GET_DEVICE_NAMEVERSION:
                            // Name and version come from one read of MBR_DEVICE_NAMEVERSION_NUM
                            // registers starting at MBR_DEVICE_MODULENAME1, with one signed item
                            // per register.
                            results = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTHPGen2DataModel.MBR_DEVICE_MODULENAME1, DigiTHPGen2DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            for (int j = 0; j < DigiTHPGen2DataModel.MBR_DEVICE_NAMEVERSION_NUM; j++)
                            {
                                DataUnion value6 = new DataUnion();
                                value6.SHORT16_0 = (short)results[j];
                                commResponse.data.Add(value6);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case (int)ENUM_COMMAND_DigiTHPGen2.GET_MODINFO:
                            // One read starting at MBR_D_MODINFO_YYYY; the items keep register
                            // order, so callers can index them by their offset from that address.
                            results = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTHPGen2DataModel.MBR_D_MODINFO_YYYY, DigiTHPGen2DataModel.MBR_D_MODINFO_NUM);
                            for (int j = 0; j < DigiTHPGen2DataModel.MBR_D_MODINFO_NUM; j++)
                            {
                                DataUnion value7 = new DataUnion();
                                value7.SHORT16_0 = (short)results[j];
                                commResponse.data.Add(value7);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case (int)ENUM_COMMAND_DigiTHPGen2.SET_MODINFO:
                            {
                                ushort[] writeResults = new ushort[DigiTHPGen2DataModel.MBR_D_MODINFO_NUM];
                                var list = request.data;
                                // request.data needs at least MBR_D_MODINFO_NUM items, and only
                                // that many are written.
                                for (int j = 0; j < DigiTHPGen2DataModel.MBR_D_MODINFO_NUM; j++)
                                {
                                    var item = list[j];
                                    writeResults[j] = item.USHORT16_0;
                                }
                                var startAddress = DigiTHPGen2DataModel.MBR_D_MODINFO_YYYY;
                                // The timeouts are raised only around this write and restored
                                // after it returns or throws.
                                int oldWriteTimeout = master.Transport.WriteTimeout;
                                int oldReadTimeout = master.Transport.ReadTimeout;

                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, writeResults);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = oldWriteTimeout;
                                    master.Transport.ReadTimeout = oldReadTimeout;
                                }
                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_DigiTHPGen2.SET_DEBUGENABLE_PASSWORD:
                            {
                                // The array is sized by the password register count. As with the
                                // other list-driven copies, a shorter request.data leaves zeros
                                // and a longer one throws.
                                ushort[] writeResults = new ushort[DigiTHPGen2DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                                var list = request.data;
                                for (int j = 0; j < list.Count; j++)
                                {
                                    var item = list[j];
                                    writeResults[j] = item.USHORT16_0;
                                }
                                var startAddress = DigiTHPGen2DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                            
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, writeResults);
                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                    }

                }
                catch (TimeoutException te)
                {
                    // Both catch blocks report the same way: errorCode stays -1 and the exception
                    // message, prefixed with a space, becomes errorText. The loop then goes on, so
                    // a failing common request is tried again on its next turn.
                    commResponse.errorText = " " + te.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (Exception e)
                {
                    // The events raised inside the try also fall under these catches. An exception
                    // from a MessageSend handler is therefore reported here too, on the same
                    // response object, whose errorCode may already be 0.
                    commResponse.errorText = " " + e.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
            }
            }
            finally
            {
                // The port is closed once the loop ends, after RequestStop has been observed at the
                // top of a pass or when an exception leaves the loop.
                port.Close();
            }
        }

        /// <summary>
        /// This only sets the flag and does not wait. A Modbus call already in progress, including
        /// its retries, finishes before DoWork sees the flag and closes the port.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
