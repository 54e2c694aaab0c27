/*
 * Runs a worker loop that talks Modbus RTU over one serial port to a single device, serving queued
 * requests and reporting each result through an event. Callers queue one-shot requests with
 * AddUserRequest and recurring polls with AddCommonRequest. DoWork, which blocks until stopped and
 * so is meant for a background thread, takes a pending user request first and otherwise steps
 * through the common list in rotation. Each request's command picks a register read or write, and
 * the outcome, success or error, is packed into a CommResponse and raised through MessageSend on
 * the thread running DoWork. RequestStop sets a volatile flag that ends the loop after the current
 * request, after which the port is closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Threading;
using Modbus.Device;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiTHP
{
    /// <summary>
    /// Event payload that carries one CommResponse, success or failure, from the worker loop to
    /// MessageSend subscribers.
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        /// <summary>
        /// Public field set once by the constructor; the same CommResponse object built in DoWork
        /// is handed over, not a copy made here.
        /// </summary>
        public CommResponse commRespose;
        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }
    }
    /// <summary>
    /// Owns the queues, the stop flag and the Modbus session for one device; the two Add methods
    /// and RequestStop may be called from other threads while DoWork runs.
    /// </summary>
    public class CommSrviceDigiTHP
    {
        /// <summary>
        /// Handler shape for MessageSend; sender is this service instance.
        /// </summary>
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        public Thread sendthread;
        /// <summary>
        /// Volatile so the worker thread sees the write made by RequestStop on another thread; it
        /// is checked once at the top of each loop pass.
        /// </summary>
        private volatile bool _shouldStop;
        /// <summary>
        /// Port settings are read only once, when DoWork opens the port, while modbusAddress is
        /// read again on every request.
        /// </summary>
        private DeviceCommParams deviceCommParams = null;

        /// <summary>
        /// FIFO queue of one-shot requests; DoWork removes each entry as it takes it, so each is
        /// served once.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Recurring requests polled in rotation; no code here removes entries, so the list only
        /// grows and holds at most one entry per command value.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();

        public CommSrviceDigiTHP(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// Locks the list's SyncRoot, the same object DoWork locks, so adding never races with
        /// DoWork removing the head; duplicate requests are kept and each is served.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }

        /// <summary>
        /// Deduplicates by command: if an entry with the same command is already present, the new
        /// request is dropped silently, even when its data or other fields differ. For example,
        /// adding GET_MEASVALUE twice leaves one poll entry, the first one.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {
                // The scan and the add run under one lock, so two concurrent calls with the same
                // command cannot both add.
                IList<CommRequest> tempList = listCommonRequest.Where(p => p.command == commRequest.command).ToList();
                // Where followed by ToList never yields null, so in practice only the Count test
                // decides.
                if ((tempList == null)
                    || (tempList.Count == 0))
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }
        public event MessageEventHandler MessageSend;
        /// <summary>
        /// Raises the event synchronously on the calling thread, which for every call in this class
        /// is the thread running DoWork; WinForms handlers must marshal to the UI thread before
        /// touching controls.
        /// </summary>
        public void OnMessageSend(Object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        }

        /// <summary>
        /// Blocking service loop: opens the port, serves one request per pass until RequestStop is
        /// called, then closes the port. An exception while opening the port or creating the master
        /// happens outside the per-request try and leaves DoWork.
        /// </summary>
        public void DoWork()
        {

            // Configure serial port
            SerialPort serialPort = null;
            serialPort = new SerialPort(deviceCommParams.commPort);
            serialPort.BaudRate = deviceCommParams.commBaudrate;
            serialPort.DataBits = deviceCommParams.commDatabits;
            serialPort.Parity = deviceCommParams.commParity;
            serialPort.StopBits = deviceCommParams.commStopbits;
            serialPort.Open();
            // The RTU master wraps the opened port; ReadTimeout and Retries set here apply to
            // every transaction, and a retry waits 50 ms before resending.
            IModbusSerialMaster modbusMaster = ModbusSerialMaster.CreateRtu(serialPort);
            modbusMaster.Transport.ReadTimeout = deviceCommParams.commTimeout;
            modbusMaster.Transport.Retries = deviceCommParams.commRetryCount;
            modbusMaster.Transport.WaitToRetryMilliseconds = 50;
            // Cursor into listCommonRequest that survives across passes so polling resumes where
            // it left off.
            int commonIndex = 0;
            while (!_shouldStop)
            {
                // Reset every pass so a read result is never carried into the next request.
                ushort[] retArrary = null;
                CommRequest userCr = null;
                // get a user request
                lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
                {
                    // User requests have strict priority: while any are queued, no common request
                    // is polled.
                    if (listUserRequest.Count > 0)
                    {
                        userCr = listUserRequest[0];
                        // Taking index 0 and removing it keeps first-in, first-out order.
                        listUserRequest.RemoveAt(0);
                    }
                }
                // if no user request, response the common request
                if (userCr == null)
                {
                    lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Round robin with wraparound: with three common entries the cursor
                            // yields 0, 1, 2, then resets to 0. Because the list only grows, the
                            // cursor stays in range, and an entry added later is reached when the
                            // cursor gets to its index.
                            userCr = listCommonRequest[commonIndex++];
                            if (commonIndex >= listCommonRequest.Count)
                            {
                                commonIndex = 0;
                            }
                        }
                    }
                }
                // Nothing queued in either list: sleep 10 ms so the loop does not spin the CPU
                // while idle.
                if (userCr == null)
                {
                    Thread.Sleep(10);
                    continue;
                }
                // errorCode starts at -1 and is set to 0 only after a successful transaction, so
                // any exception leaves -1. A command not matched by the switch raises no event at
                // all, and a user request with such a command is still consumed.
                CommResponse commResponse = new CommResponse();
                commResponse.command = userCr.command;
                commResponse.errorCode = -1;
                try
                {
                    // The int command is cast to the DigiTHP enum, so values outside the cases
                    // below fall through the switch with no action.
                    switch ((ENUM_COMMAND_DigiTHP)userCr.command)
                    {
                        case ENUM_COMMAND_DigiTHP.GET_MEASVALUE:
                            // Reads the measurement block as input registers; each word is stored
                            // as a signed short, so raw 0xFF38 (65336) becomes -200.
                            retArrary = modbusMaster.ReadInputRegisters((byte)deviceCommParams.modbusAddress, DigiTHPDataModel.REG_MEAS_TEMP, DigiTHPDataModel.REG_MEAS_NUM);
                            DataUnion du1 = new DataUnion();
                            for (int k = 0; k < DigiTHPDataModel.REG_MEAS_NUM; k++)
                            {
                                du1 = new DataUnion();
                                du1.SHORT16_0 = (short)retArrary[k];
                                commResponse.data.Add(du1);
                            }
                            // Success text comes from the localized resources; the event is raised
                            // only after all values are added.
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiTHP.GET_SENSORTYPE:
                            // Reads one holding register and keeps it unsigned in USHORT16_0.
                            retArrary = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTHPDataModel.MBR_SENSORDEF_SENSORTYPE, 1);
                            DataUnion du2 = new DataUnion();
                            for (int k = 0; k < 1; k++)
                            {
                                du2 = new DataUnion();
                                du2.USHORT16_0 = retArrary[k];
                                commResponse.data.Add(du2);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiTHP.SET_SENSORTYPE:
                            {
                                // The array holds one value and the foreach writes index k per
                                // data item: an empty list writes 0, and two or more items throw
                                // an index error that the catch below reports.
                                ushort[] pwrite = new ushort[1];
                                IList<DataUnion> listdu = userCr.data;
                                {
                                    int k = 0;
                                    foreach (var du in listdu)
                                    {
                                        pwrite[k] = du.USHORT16_0;
                                        k++;
                                    }
                                }
                                ushort REG_START = DigiTHPDataModel.MBR_SENSORDEF_SENSORTYPE;

                                // A one-register write sent through the multiple-registers
                                // function.
                                modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, REG_START, pwrite);
                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_DigiTHP.GET_OUTPUTTYPE:
                            // Same single-register unsigned read as the sensor type, at the output
                            // type register.
                            retArrary = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTHPDataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);
                            DataUnion du4 = new DataUnion();
                            for (int k = 0; k < 1; k++)
                            {
                                du4 = new DataUnion();
                                du4.USHORT16_0 = retArrary[k];
                                commResponse.data.Add(du4);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiTHP.SET_OUTPUTTYPE:
                            {
                                // Same one-slot copy as SET_SENSORTYPE: an empty list writes 0 and
                                // more than one item ends in the error path.
                                ushort[] pwrite = new ushort[1];
                                IList<DataUnion> listdu = userCr.data;
                                {
                                    int k = 0;
                                    foreach (var du in listdu)
                                    {
                                        pwrite[k] = du.USHORT16_0;
                                        k++;
                                    }
                                }
                                ushort REG_START = DigiTHPDataModel.MBR_SENSORDEF_OUTPUTTYPE;

                                modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, REG_START, pwrite);
                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_DigiTHP.GET_MSUPPERRANGE:
                            {
                                // Reads one unsigned holding register at MBR_SENSORDEF_TEMPRANGE.
                                retArrary = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTHPDataModel.MBR_SENSORDEF_TEMPRANGE, 1);
                                DataUnion du = new DataUnion();
                                for (int k = 0; k < 1; k++)
                                {
                                    du = new DataUnion();
                                    du.USHORT16_0 = retArrary[k];
                                    commResponse.data.Add(du);
                                }
                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_DigiTHP.SET_MSUPPERRANGE:
                            {
                                // One-slot copy as above, written to the MBR_SENSORDEF_TEMPRANGE
                                // register.
                                ushort[] pwrite = new ushort[1];
                                IList<DataUnion> listdu = userCr.data;
                                {
                                    int k = 0;
                                    foreach (var du in listdu)
                                    {
                                        pwrite[k] = du.USHORT16_0;
                                        k++;
                                    }
                                }
                                ushort REG_START = DigiTHPDataModel.MBR_SENSORDEF_TEMPRANGE;

                                modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, REG_START, pwrite);
                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_DigiTHP.GET_USART:
                            // Reads the whole serial-settings block in one transaction,
                            // MBR_USART_NUM words from MBR_USART_ADDRESS, each stored signed.
                            retArrary = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTHPDataModel.MBR_USART_ADDRESS, DigiTHPDataModel.MBR_USART_NUM);
                            for (int k = 0; k < DigiTHPDataModel.MBR_USART_NUM; k++)
                            {
                                DataUnion du = new DataUnion();
                                du = new DataUnion();
                                du.SHORT16_0 = (short)retArrary[k];
                                commResponse.data.Add(du);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_DigiTHP.SET_USART:
                            {
                                // Copies exactly MBR_USART_NUM items by index: a shorter data list
                                // throws before anything is sent, and extra items are ignored.
                                ushort[] pwrite = new ushort[DigiTHPDataModel.MBR_USART_NUM];
                                IList<DataUnion> listdu = userCr.data;
                                for (int k = 0; k < DigiTHPDataModel.MBR_USART_NUM; k++)
                                {
                                    DataUnion du = listdu[k];
                                    pwrite[k] = du.USHORT16_0;
                                }
                                ushort REG_START = DigiTHPDataModel.MBR_USART_ADDRESS;
                                // Saves the configured timeouts and uses a fixed 1000 ms for this
                                // write only; the finally restores them even if the write throws,
                                // so later requests keep the values from DoWork's setup.
                                int writeTimeout_backup = modbusMaster.Transport.WriteTimeout;
                                int readTimeout_backup = modbusMaster.Transport.ReadTimeout;
                                modbusMaster.Transport.WriteTimeout = 1000;
                                modbusMaster.Transport.ReadTimeout = 1000;
                                try
                                {
                                    modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, REG_START, pwrite);
                                }
                                finally
                                {
                                    modbusMaster.Transport.WriteTimeout = writeTimeout_backup;
                                    modbusMaster.Transport.ReadTimeout = readTimeout_backup;
                                }
                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_DigiTHP.GET_USARTADDRESSSWITCH:
                            // Reads one register at MBR_USART_SWITCHADDRESS and stores it signed,
                            // without the loop the other single reads use.
                            retArrary = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTHPDataModel.MBR_USART_SWITCHADDRESS, 1);
                            DataUnion du5 = new DataUnion();
                            du5.SHORT16_0 = (short)retArrary[0];
                            commResponse.data.Add(du5);
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_DigiTHP.GET_DEVICE_NAMEVERSION:
                            {
                                // Reads the name and version block, MBR_DEVICE_NAMEVERSION_NUM
                                // words, as signed values; any unpacking into text is left to the
                                // event handler.
                                retArrary = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTHPDataModel.MBR_DEVICE_MODULENAME1, DigiTHPDataModel.MBR_DEVICE_NAMEVERSION_NUM);
                                for (int k = 0; k < DigiTHPDataModel.MBR_DEVICE_NAMEVERSION_NUM; k++)
                                {
                                    DataUnion dutemp = new DataUnion();
                                    dutemp = new DataUnion();
                                    dutemp.SHORT16_0 = (short)retArrary[k];
                                    commResponse.data.Add(dutemp);
                                }
                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_DigiTHP.GET_MODINFO:
                            {
                                // Reads the module info block starting at MBR_D_MODINFO_YYYY,
                                // MBR_D_MODINFO_NUM words, each stored signed.
                                retArrary = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTHPDataModel.MBR_D_MODINFO_YYYY, DigiTHPDataModel.MBR_D_MODINFO_NUM);
                                for (int k = 0; k < DigiTHPDataModel.MBR_D_MODINFO_NUM; k++)
                                {
                                    DataUnion dutemp = new DataUnion();
                                    dutemp = new DataUnion();
                                    dutemp.SHORT16_0 = (short)retArrary[k];
                                    commResponse.data.Add(dutemp);
                                }
                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_DigiTHP.SET_MODINFO:
                            {
                                // Same pattern as SET_USART: exactly MBR_D_MODINFO_NUM items by
                                // index, sent in one write with a temporary 1000 ms timeout.
                                ushort[] pwrite = new ushort[DigiTHPDataModel.MBR_D_MODINFO_NUM];
                                IList<DataUnion> listdu = userCr.data;
                                for (int k = 0; k < DigiTHPDataModel.MBR_D_MODINFO_NUM; k++)
                                {
                                    DataUnion du = listdu[k];
                                    pwrite[k] = du.USHORT16_0;
                                }
                                ushort REG_START = DigiTHPDataModel.MBR_D_MODINFO_YYYY;
                                // The finally restores the saved timeouts whether or not the write
                                // succeeds.
                                int writeTimeout_backup = modbusMaster.Transport.WriteTimeout;
                                int readTimeout_backup = modbusMaster.Transport.ReadTimeout;
                                modbusMaster.Transport.WriteTimeout = 1000;
                                modbusMaster.Transport.ReadTimeout = 1000;
                                try
                                {
                                    modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, REG_START, pwrite);
                                }
                                finally
                                {
                                    modbusMaster.Transport.WriteTimeout = writeTimeout_backup;
                                    modbusMaster.Transport.ReadTimeout = readTimeout_backup;
                                }
                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_DigiTHP.SET_DEBUGENABLE_PASSWORD:
                            {
                                // Sized to MBR_D_DEBUGENABLE_PASSWORD_NUM words; fewer data items
                                // leave trailing zeros, and more items throw an index error that
                                // is reported as a failure.
                                ushort[] pwrite = new ushort[DigiTHPDataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                                IList<DataUnion> listdu = userCr.data;
                                {
                                    int k = 0;
                                    foreach (var du in listdu)
                                    {
                                        pwrite[k] = du.USHORT16_0;
                                        k++;
                                    }
                                }
                                ushort REG_START = DigiTHPDataModel.MBR_D_DEBUGENABLE_PASSWORD1;

                                modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, REG_START, pwrite);
                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_DigiTHP.GET_DACCALIB:
                            // Reads the DAC calibration block, MBR_DACCALIBIDX_NUM words from
                            // MBR_DACCALIBIDX_VLOT, kept unsigned.
                            retArrary = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTHPDataModel.MBR_DACCALIBIDX_VLOT, DigiTHPDataModel.MBR_DACCALIBIDX_NUM);
                            DataUnion du13 = new DataUnion();
                            for (int k = 0; k < DigiTHPDataModel.MBR_DACCALIBIDX_NUM; k++)
                            {
                                du13 = new DataUnion();
                                du13.USHORT16_0 = retArrary[k];
                                commResponse.data.Add(du13);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_DigiTHP.SET_DACCALIB:
                            {
                                ushort pwrite;
                                IList<DataUnion> listdu = userCr.data;
                                pwrite = listdu[0].USHORT16_0;
                                // Unlike the other writes, the register address comes from the
                                // request's startReference, so the caller chooses which
                                // calibration register to write; only the first data item is sent,
                                // and an empty list throws.
                                modbusMaster.WriteSingleRegister((byte)deviceCommParams.modbusAddress, userCr.startReference, pwrite);
                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_DigiTHP.GET_DACMODE:
                            // Reads MBR_DACMODE_NUM words from MBR_DACMODE, kept unsigned.
                            retArrary = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTHPDataModel.MBR_DACMODE, DigiTHPDataModel.MBR_DACMODE_NUM);
                            DataUnion du14 = new DataUnion();
                            for (int k = 0; k < DigiTHPDataModel.MBR_DACMODE_NUM; k++)
                            {
                                du14 = new DataUnion();
                                du14.USHORT16_0 = retArrary[k];
                                commResponse.data.Add(du14);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_DigiTHP.SET_DACMODE:
                            {
                                ushort pwrite;
                                IList<DataUnion> listdu = userCr.data;
                                pwrite = listdu[0].USHORT16_0;
                                // Writes the first data item to the fixed MBR_DACMODE register
                                // with a single-register write.
                                modbusMaster.WriteSingleRegister((byte)deviceCommParams.modbusAddress, DigiTHPDataModel.MBR_DACMODE, pwrite);
                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_DigiTHP.GET_AQPARAMTYPE:
                            // Reads the per-channel parameter type block, MBR_AQPARAMTYPE_NUM
                            // words from MBR_AQPARAMTYPE0, kept unsigned.
                            retArrary = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTHPDataModel.MBR_AQPARAMTYPE0, DigiTHPDataModel.MBR_AQPARAMTYPE_NUM);
                            DataUnion du15 = new DataUnion();
                            for (int k = 0; k < DigiTHPDataModel.MBR_AQPARAMTYPE_NUM; k++)
                            {
                                du15 = new DataUnion();
                                du15.USHORT16_0 = retArrary[k];
                                commResponse.data.Add(du15);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_DigiTHP.SET_AQPARAMTYPE:
                            {
                                // One-slot copy as in the other setters; only pwrite[0] is written
                                // below.
                                ushort[] pwrite = new ushort[1];
                                IList<DataUnion> listdu = userCr.data;
                                {
                                    int k = 0;
                                    foreach (var du in listdu)
                                    {
                                        pwrite[k] = du.USHORT16_0;
                                        k++;
                                    }
                                }
                                // The register is offset by the request's channel, so channel 2
                                // writes MBR_AQPARAMTYPE0 + 2; the casts to ushort wrap rather
                                // than fail on out-of-range values.
                                ushort channel = (ushort)userCr.channel;
                                ushort REG_START = (ushort)(DigiTHPDataModel.MBR_AQPARAMTYPE0 + channel);

                                modbusMaster.WriteSingleRegister((byte)deviceCommParams.modbusAddress, REG_START, pwrite[0]);
                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                    }

                }
                catch (System.TimeoutException ex)
                {
                    {
                        // On timeout the event is still raised, with errorCode left at -1 and the
                        // message prefixed by a space, so subscribers learn the request failed;
                        // the loop then moves on to the next request.
                        commResponse.errorText = " " + ex.Message;
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                    }

                }
                catch (System.Exception ex)
                {

                    // Every other failure, such as the index errors from short or long data lists,
                    // is reported the same way, and the loop keeps running.
                    commResponse.errorText = " " + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));

                }
                finally
                {

                }
            }
            // Reached only when the stop flag ends the loop; it releases the port so it can be
            // opened again.
            serialPort.Close();
        }

        /// <summary>
        /// Only sets the flag: a transaction already in progress, including its timeouts and
        /// retries, finishes and its event is raised before DoWork returns.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
