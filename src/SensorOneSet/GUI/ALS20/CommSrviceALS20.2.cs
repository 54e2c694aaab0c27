/*
 * Runs a loop that talks to one device over a serial Modbus RTU link, serving queued requests and
 * reporting each outcome through an event. Callers queue one-off requests with AddUserRequest and
 * recurring polls with AddCommonRequest. DoWork opens the port and then, on each pass, takes the
 * oldest user request if there is one, and otherwise the next common request in rotation. The
 * request's command picks which register block to read or write, and the values or the failure
 * text go into a CommResponse raised through MessageSend on the thread running DoWork. RequestStop
 * sets a flag that ends the loop after the current pass, and then the port is closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Util;
using Modbus.Device;
using System.Threading;
using Modbus.IO;

namespace Com.DrasaRen.SensorOneSet.GUI.ALS20
{
    /// <summary>
    /// Two lock-guarded lists are filled by callers and drained by the DoWork loop. All device
    /// traffic goes through one Modbus master inside DoWork, so requests are executed strictly one
    /// at a time.
    /// </summary>
    public class CommSrviceALS20
    {
        #region member variables declaration
        public Thread sendthread;
        /// <summary>
        /// Marked volatile so the loop in DoWork sees a write made by RequestStop on another
        /// thread. It is tested only at the top of each pass, so a request already in progress,
        /// including its timeouts and retries, finishes before the loop ends.
        /// </summary>
        private volatile bool _shouldStop;
        /// <summary>
        /// Holds the serial settings, slave address, timeout and retry count. DoWork copies the
        /// port settings once when it starts, but reads the slave address again for every request.
        /// </summary>
        private DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// First-in, first-out queue of one-shot requests. DoWork removes each entry as it takes
        /// it, so every queued request runs once. While this list is non-empty, the common requests
        /// are not polled.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Recurring requests polled in rotation whenever no user request is waiting. Nothing in
        /// this class removes entries, so once a command is added it keeps being polled until the
        /// loop stops. The list holds at most one entry per command.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();
        #endregion
        /// <summary>
        /// Only stores the parameters; nothing is opened here. The port is created and opened when
        /// DoWork runs.
        /// </summary>
        public CommSrviceALS20 (DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }
        /// <summary>
        /// Appends to the end of the queue without checking for duplicates. The same command queued
        /// twice is executed twice, in the order it was queued.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            // Locks the same SyncRoot object that DoWork locks while dequeuing, so an add never
            // interleaves with the worker's read and RemoveAt.
            lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
                listUserRequest.Add(commRequest);
        }
        /// <summary>
        /// Adds a recurring request only when no entry with the same command is already present.
        /// For example, adding GET_MEASVALUE twice keeps only the first request, with that
        /// request's data and startReference.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
                {
                    // Matching is on the command alone. ToList always returns a List, which
                    // implements IList, so the cast result is not null and the test below depends
                    // only on the count.
                    System.Collections.IList commonRequestList = listCommonRequest.Where(p => p.command == commRequest.command).ToList() as System.Collections.IList;
                    if (!(commonRequestList != null && commonRequestList.Count > 0))
                    {
                        listCommonRequest.Add(commRequest);
                    }
                }
        }
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);// 声明委托
        /// <summary>
        /// Handlers are invoked on the thread that executes DoWork, not on the thread that queued
        /// the request. A handler that touches thread-bound objects must marshal the call itself.
        /// </summary>
        public event MessageEventHandler MessageSend;
        /// <summary>
        /// Every call from DoWork happens inside its try block. A handler that throws is therefore
        /// caught there like a device failure, and the event is raised again with that exception's
        /// message.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        }
        /// <summary>
        /// Blocks in its loop until RequestStop is called. If opening the port throws, the
        /// exception leaves DoWork before the loop starts, and no response event is raised.
        /// </summary>
        public void DoWork()
        {
            SerialPort port = null;
            // Port settings are applied once here. Later changes to deviceCommParams do not affect
            // the port that is already open.
            port = new SerialPort(deviceCommParams.commPort);
            port.BaudRate = deviceCommParams.commBaudrate;
            port.DataBits = deviceCommParams.commDatabits;
            port.Parity = deviceCommParams.commParity;
            port.StopBits = deviceCommParams.commStopbits;

            port.Open();
            // Wraps the open port in an RTU master. Timeouts and retries set on its transport
            // apply to every request in the loop, except where a case overrides them temporarily.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(port);
            // A device that does not answer is retried up to the configured count, with 50 ms
            // between attempts. This can hold the loop for several timeout periods before a
            // TimeoutException reaches the catch below.
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            master.Transport.Retries = deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;
            // Position of the next common request to poll. It survives across passes and wraps to
            // 0 at the end of the list, so three entries are polled in the order 0, 1, 2, 0, 1,
            // and so on.
            int commonQueryIndex = 0;

            while (!_shouldStop)
            {
                ushort[] registers = null;

                CommRequest commRequest = null;
                // The user queue is checked first. Common polling only happens on a pass where
                // that queue is empty, so a steady stream of user requests delays polling
                // indefinitely.
                lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
                    if (listUserRequest.Count > 0)
                    {
                        // Reading and RemoveAt happen under the same lock, so the request is
                        // dequeued exactly once.
                        commRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                if (commRequest == null)
                {
                    lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // The post-increment takes the current entry and then advances. With
                            // two entries: index 0 takes [0] and becomes 1; the next pass takes
                            // [1], the index reaches 2, which equals Count, so it resets to 0.
                            commRequest = listCommonRequest[commonQueryIndex++];
                            if (commonQueryIndex >= listCommonRequest.Count)
                                commonQueryIndex = 0;
                        }
                    }
                }
                // When both lists are empty, a 10 ms sleep keeps the loop from spinning on the
                // CPU. The stop flag is then checked again.
                if (commRequest == null)
                {
                    Thread.Sleep(10);
                    continue;
                }
                // The response starts with errorCode -1, so any path that throws before a case
                // sets 0 reports failure. The command is copied so handlers can tell which request
                // this answers.
                CommResponse resp = new CommResponse();
                resp.command = commRequest.command;
                resp.errorCode = -1;
                try
                {
                    // The switch has no default case. A command value with no matching case sends
                    // nothing and raises no event.
                    switch ((ENUM_COMMAND_ALS20)commRequest.command)
                    {
                        case ENUM_COMMAND_ALS20.GET_MEASVALUE:
                            {
                                // Reads input registers, not holding registers, for the
                                // measurement block. Each one is stored as a signed 16-bit value.
                                registers = master.ReadInputRegisters((byte)deviceCommParams.modbusAddress, ALS20DataModel.REG_MEAS_LUXHI, ALS20DataModel.REG_MEAS_NUM);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < ALS20DataModel.REG_MEAS_NUM; i++)
                                {
                                    dataUnion = new DataUnion();
                                    // The cast keeps the bit pattern. For example, a register
                                    // value of 0xFFFF becomes -1.
                                    dataUnion.SHORT16_0 = (short)registers[i];
                                    resp.data.Add(dataUnion);
                                }
                                resp.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                resp.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(resp));
                                break;
                            }
                        case ENUM_COMMAND_ALS20.GET_FACTORYRAWAD:
                            {
                                // Holding registers are stored as unsigned 16-bit values, so
                                // 0xFFFF stays 65535.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ALS20DataModel.MBR_FACTORYMEAS_MSFACTORYRAWADHI, ALS20DataModel.MBR_FACTORYMEAS_NUM);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < ALS20DataModel.MBR_FACTORYMEAS_NUM; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = registers[i];
                                    resp.data.Add(dataUnion);
                                }
                                resp.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                resp.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(resp));
                                break;
                            }
                        case ENUM_COMMAND_ALS20.GET_ENGCALIB:
                            {
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ALS20DataModel.REG_ENGCALIB_SRADCLO, ALS20DataModel.REG_ENGCALIB_NUM);
                                DataUnion dataUnion = new DataUnion();
                                // The loop bound is the length of the returned array rather than
                                // the block size constant. The number of items follows whatever
                                // the master returned.
                                for (int i = 0; i < registers.Length; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = registers[i];
                                    resp.data.Add(dataUnion);
                                }
                                resp.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                resp.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(resp));
                                break;
                            }
                        case ENUM_COMMAND_ALS20.SET_ENGCALIB:
                            {
                                // The number of registers written equals the number of items in
                                // the request data. All of them are written in one
                                // multiple-register call starting at REG_ENGCALIB_SRADCLO.
                                IList<DataUnion> listData = commRequest.data;
                                ushort[] commData = new ushort[listData.Count];
                                ushort commReference;
                                for (int i = 0; i < listData.Count; i++)
                                {
                                    DataUnion data = listData[i];
                                    commData[i] = data.USHORT16_0;
                                }
                                commReference = ALS20DataModel.REG_ENGCALIB_SRADCLO;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, commReference, commData);
                                resp.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                resp.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(resp));
                                break;
                            }
                        case ENUM_COMMAND_ALS20.GET_SENSORTYPE:
                            {
                                // Reads exactly one register. The response therefore carries a
                                // single unsigned value.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ALS20DataModel.MBR_SENSORDEF_SENSORTYPE, 1);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < 1; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = registers[i];
                                    resp.data.Add(dataUnion);
                                }
                                resp.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                resp.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(resp));
                                break;
                            }
                        case ENUM_COMMAND_ALS20.SET_SENSORTYPE:
                            {
                                // A single value is still sent with WriteMultipleRegisters, using
                                // a one-element array, not with WriteSingleRegister.
                                ushort[] commData = new ushort[1];

                                IList<DataUnion> listData = commRequest.data;
                                for (int i = 0; i < listData.Count; i++)
                                {
                                    DataUnion data = listData[i];
                                    commData[i] = data.USHORT16_0;
                                }

                                ushort commReference = ALS20DataModel.MBR_SENSORDEF_SENSORTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, commReference, commData);
                                resp.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                resp.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(resp));
                                break;
                            }
                        case ENUM_COMMAND_ALS20.GET_OUTPUTTYPE:
                            {
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ALS20DataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < 1; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = registers[i];
                                    resp.data.Add(dataUnion);
                                }
                                resp.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                resp.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(resp));
                                break;
                            }
                        case ENUM_COMMAND_ALS20.SET_OUTPUTTYPE:
                            {
                                ushort[] commData = new ushort[1];

                                IList<DataUnion> listData = commRequest.data;
                                for (int i = 0; i < listData.Count; i++)
                                {
                                    DataUnion data = listData[i];
                                    commData[i] = data.USHORT16_0;
                                }

                                ushort commReference = ALS20DataModel.MBR_SENSORDEF_OUTPUTTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, commReference, commData);
                                resp.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                resp.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(resp));
                                break;
                            }
                        case ENUM_COMMAND_ALS20.GET_MSUPPERRANGE:
                            {
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ALS20DataModel.MBR_SENSORDEF_MSUPPERRANGE, 1);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < 1; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = registers[i];
                                    resp.data.Add(dataUnion);
                                }
                                resp.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                resp.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(resp));
                                break;
                            }
                        case ENUM_COMMAND_ALS20.SET_MSUPPERRANGE:
                            {
                                ushort[] commData = new ushort[1];

                                IList<DataUnion> listData = commRequest.data;
                                for (int i = 0; i < listData.Count; i++)
                                {
                                    DataUnion data = listData[i];
                                    commData[i] = data.USHORT16_0;
                                }

                                ushort commReference = ALS20DataModel.MBR_SENSORDEF_MSUPPERRANGE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, commReference, commData);
                                resp.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                resp.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(resp));
                                break;
                            }
                        case ENUM_COMMAND_ALS20.GET_SOILTYPE:
                            {
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ALS20DataModel.MBR_SOILTYPE, 1);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < 1; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = registers[i];
                                    resp.data.Add(dataUnion);
                                }
                                resp.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                resp.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(resp));
                                break;
                            }
                        case ENUM_COMMAND_ALS20.SET_SOILTYPE:
                            {
                                ushort[] commData = new ushort[1];

                                IList<DataUnion> listData = commRequest.data;
                                for (int i = 0; i < listData.Count; i++)
                                {
                                    DataUnion data = listData[i];
                                    commData[i] = data.USHORT16_0;
                                }

                                ushort commReference = ALS20DataModel.MBR_SOILTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, commReference, commData);
                                resp.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                resp.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(resp));
                                break;
                            }
                        case ENUM_COMMAND_ALS20.GET_USART:
                            {
                                // Reads the whole USART block in one call and stores each register
                                // as a signed value.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ALS20DataModel.MBR_USART_ADDRESS, ALS20DataModel.MBR_USART_NUM);
                                for (int i = 0; i < ALS20DataModel.MBR_USART_NUM; i++)
                                {
                                    DataUnion dataUnion = new DataUnion();
                                    dataUnion.SHORT16_0 = (short)registers[i];
                                    resp.data.Add(dataUnion);
                                }
                                resp.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                resp.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(resp));
                                break;
                            }
                        case ENUM_COMMAND_ALS20.SET_USART:
                            {
                                // The request data must hold at least MBR_USART_NUM items. Extra
                                // items are ignored. Fewer items throw on the list index, and that
                                // exception is reported through the general catch with nothing
                                // written.
                                ushort[] commData = new ushort[ALS20DataModel.MBR_USART_NUM];

                                IList<DataUnion> listData = commRequest.data;
                                for (int i = 0; i < ALS20DataModel.MBR_USART_NUM; i++)
                                {
                                    DataUnion data = listData[i];
                                    commData[i] = data.USHORT16_0;
                                }
                                ushort commReference = ALS20DataModel.MBR_USART_ADDRESS;
                                // Saves the configured timeouts and applies 1000 ms for this write
                                // only. The finally block restores them, so later requests use the
                                // configured values even if the write throws.
                                int tmpWriteTimeout = master.Transport.WriteTimeout;
                                int tmpReadTimeOut = master.Transport.ReadTimeout;
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, commReference, commData);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = tmpWriteTimeout;
                                    master.Transport.ReadTimeout = tmpReadTimeOut;
                                }
                                resp.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                resp.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(resp));
                                break;
                            }
                        case ENUM_COMMAND_ALS20.GET_DEVICE_NAMEVERSION:
                            {
                                // Reads the name and version block as signed values. Each register
                                // is one item in response data, in register order.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ALS20DataModel.MBR_DEVICE_MODULENAME1, ALS20DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                                for (int i = 0; i < ALS20DataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                                {
                                    DataUnion dataUnion = new DataUnion();
                                    dataUnion.SHORT16_0 = (short)registers[i];
                                    resp.data.Add(dataUnion);
                                }
                                resp.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                resp.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(resp));
                                break;
                            }
                        case ENUM_COMMAND_ALS20.GET_MODINFO:
                            {
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ALS20DataModel.MBR_D_MODINFO_YYYY, ALS20DataModel.MBR_D_MODINFO_NUM);
                                // One response item per register of the module-info block, stored
                                // signed, in register order.
                                for (int i = 0; i < ALS20DataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    DataUnion dataUnion = new DataUnion();
                                    dataUnion.SHORT16_0 = (short)registers[i];
                                    resp.data.Add(dataUnion);
                                }
                                resp.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                resp.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(resp));
                                break;
                            }
                        case ENUM_COMMAND_ALS20.SET_MODINFO:
                            {
                                // As with SET_USART, exactly MBR_D_MODINFO_NUM items are taken
                                // from the request data. The write below also uses the temporary
                                // 1000 ms timeouts, which are restored afterward.
                                ushort[] commData = new ushort[ALS20DataModel.MBR_D_MODINFO_NUM];

                                IList<DataUnion> listData = commRequest.data;
                                for (int i = 0; i < ALS20DataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    DataUnion data = listData[i];
                                    commData[i] = data.USHORT16_0;
                                }
                                ushort commReference = ALS20DataModel.MBR_D_MODINFO_YYYY;
                                int tmpWriteTimeout = master.Transport.WriteTimeout;
                                int tmpReadTimeOut = master.Transport.ReadTimeout;
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, commReference, commData);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = tmpWriteTimeout;
                                    master.Transport.ReadTimeout = tmpReadTimeOut;
                                }
                                resp.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                resp.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(resp));
                                break;
                            }
                        case ENUM_COMMAND_ALS20.SET_DEBUGENABLE_PASSWORD:
                            {
                                // The array has the fixed password length. If the request supplies
                                // fewer items, the remaining registers stay 0 and are written as
                                // zeros.
                                ushort[] commData = new ushort[ALS20DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];

                                IList<DataUnion> listData = commRequest.data;
                                for (int i = 0; i < listData.Count; i++)
                                {
                                    DataUnion data = listData[i];
                                    commData[i] = data.USHORT16_0;
                                }

                                ushort commReference = ALS20DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, commReference, commData);
                                resp.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                resp.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(resp));
                                break;
                            }
                        case ENUM_COMMAND_ALS20.GET_DACCALIB:
                            {
                                // Reads the DAC calibration block starting at
                                // MBR_DACCALIBIDX_VLOT. Values are stored unsigned.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ALS20DataModel.MBR_DACCALIBIDX_VLOT, ALS20DataModel.MBR_DACCALIBIDX_NUM);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < ALS20DataModel.MBR_DACCALIBIDX_NUM; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = registers[i];
                                    resp.data.Add(dataUnion);
                                }
                                resp.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                resp.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(resp));
                                break;
                            }
                        // This is the one case whose register address comes from the request's
                        // startReference instead of a model constant. Only the first data item is
                        // written, using a single-register write.
                        case ENUM_COMMAND_ALS20.SET_DACCALIB:
                            {
                                ushort commReference;
                                IList<DataUnion> listData = commRequest.data;
                                commReference = listData[0].USHORT16_0;
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, commRequest.startReference, commReference);
                                resp.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                resp.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(resp));
                                break;
                            }
                        case ENUM_COMMAND_ALS20.GET_DACMODE:
                            {
                                // Reads MBR_DACMODE_NUM registers from MBR_DACMODE as unsigned
                                // values.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ALS20DataModel.MBR_DACMODE, ALS20DataModel.MBR_DACMODE_NUM);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < ALS20DataModel.MBR_DACMODE_NUM; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = registers[i];
                                    resp.data.Add(dataUnion);
                                }
                                resp.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                resp.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(resp));
                                break;
                            }
                        case ENUM_COMMAND_ALS20.SET_DACMODE:
                            {
                                ushort commReference;
                                IList<DataUnion> listData = commRequest.data;
                                commReference = listData[0].USHORT16_0;
                                // Writes only the first data item, using a single-register write
                                // to the fixed DAC mode address. Any further items are ignored.
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, ALS20DataModel.MBR_DACMODE, commReference);
                                resp.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                resp.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(resp));
                                break;
                            }
                    }
                }
                catch (TimeoutException to)
                {
                    // Reached when the master gives up after its retries. errorCode stays -1, and
                    // the message is prefixed with a space before being raised, so the loop moves
                    // on to the next request.
                    resp.errorText = " " + to.Message;
                    OnMessageSend(this, new MessageEventArgs(resp));
                }
                catch (Exception e)
                {
                    // Catches every other failure the same way, such as a Modbus error reply, too
                    // few data items, or an exception from a MessageSend handler. The loop then
                    // continues with the next pass.
                    resp.errorText = " " + e.Message;
                    OnMessageSend(this, new MessageEventArgs(resp));
                }
                finally
                {
                }
            }
            // Reached only after the loop exits because of RequestStop. The port is closed by the
            // same thread that opened it.
            port.Close();
        }
        /// <summary>
        /// Returns at once without waiting for the loop to end. The worker notices the flag at the
        /// start of its next pass and then closes the port.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
