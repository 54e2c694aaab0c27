/*
 * Runs the serial conversation with one pH module on a worker thread. DoWork opens the port, wraps
 * it in an RTU master and loops until RequestStop sets the stop flag. Other threads queue work in
 * two ways: AddUserRequest entries are served first and removed once taken, while AddCommonRequest
 * entries stay in their list and are cycled through, one per pass, whenever the user queue is
 * empty. Each request's command picks a register block to read or write, and the outcome (the
 * data, or the exception text) is packed into a CommResponse and raised through MessageSend on the
 * worker thread. The two lists are the only state shared across threads, and every access to them
 * locks their SyncRoot.
 */
using Com.DrasaRen.SensorOneSet.Common;
using Modbus.Device;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;

namespace Com.DrasaRen.SensorOneSet.GUI.PH10
{
    //------------------------------------------------------------
    //event arg class
    //------------------------------------------------------------
    public class MessageEventArgs : EventArgs
    {
        /// <summary>
        /// Filled by the worker loop: command echoes the request, errorCode is 0 on success and -1
        /// on failure, and data holds one DataUnion per register read.
        /// </summary>
        public CommResponse commRespose;
        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }
    }
    /// <summary>
    /// The serial port exists only inside DoWork, from opening to the close after the loop ends;
    /// the rest of the class is the two request lists, the stop flag and the event.
    /// </summary>
    public class CommSrvicePH10
    {
        /// <summary>
        /// Handlers are called synchronously from the worker thread inside DoWork. A handler that
        /// touches Windows Forms controls has to marshal to the UI thread, and a slow handler
        /// delays the next register exchange.
        /// </summary>
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);

        public Thread sendthread;
        /// <summary>
        /// Volatile so that the write in RequestStop from another thread is seen by the loop
        /// condition without a lock. The loop reads it only at the top of each pass, so a request
        /// in flight always completes or fails before the loop exits.
        /// </summary>
        private volatile bool _shouldStop = false;
        /// <summary>
        /// Supplies the port settings, which are read once when DoWork opens the port, and the
        /// slave address, timeout and retry count; the address is read again for every request.
        /// </summary>
        private DeviceCommParams deviceCommParams = null;

        //THE REQUEST QUEUES
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// The user list is one-shot and taken in arrival order; the common list is a standing poll
        /// list that is never emptied here. Both are touched from caller threads and from the
        /// worker, so every access locks SyncRoot. IList extends ICollection, so the casts to
        /// either interface reach the same lock object.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();

        /// <summary>
        /// Stores the parameters only; no port is opened until DoWork runs.
        /// </summary>
        public CommSrvicePH10(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }
        /// <summary>
        /// Appends a one-shot request. Duplicates are kept, so queuing the same write twice sends
        /// it twice, in order.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            lock (((System.Collections.IList)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }
        /// <summary>
        /// Registers a request for repeated polling. A request whose command is already in the list
        /// is dropped, so repeated calls leave one entry per command, and the first request added
        /// for a command wins, including its data.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((System.Collections.IList)listCommonRequest).SyncRoot)
            {
                // Matching is on command alone. Example: adding GET_MEASVALUE twice leaves one
                // entry, while GET_MEASVALUE and GET_USART both stay.
                var l = listCommonRequest.Where(p => p.command == commRequest.command).ToList();
                if (l == null || l.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }


        public event MessageEventHandler MessageSend;
        /// <summary>
        /// Raises MessageSend on the calling thread, which here is always the worker; with no
        /// subscribers the response is discarded.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        }


        //WORK FUNCTION
        public void DoWork()
        {
            // Blocks on serial I/O for the whole loop and returns only after RequestStop, so a
            // caller runs it on a thread of its own. If the port cannot be opened, the exception
            // leaves DoWork before the loop starts and nothing is polled.
            System.IO.Ports.SerialPort commPort = null;

            //init communication
            commPort = new System.IO.Ports.SerialPort(deviceCommParams.commPort);
            // The framing must match the module's own serial settings. A mismatch does not fail
            // here; it shows up later as failed requests, each reported with errorCode -1.
            commPort.BaudRate = deviceCommParams.commBaudrate;
            commPort.DataBits = deviceCommParams.commDatabits;
            commPort.Parity = deviceCommParams.commParity;
            commPort.StopBits = deviceCommParams.commStopbits;
            commPort.Open();
            try
            {

            // The RTU master turns each Read/Write call below into one framed request and waits
            // for the matching reply on the same port.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(commPort);
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            // Timeout and retries apply to each register call. An unreachable module therefore
            // holds the loop for several timeouts per request before the exception reaches the
            // catch blocks, and user requests queued in the meantime wait.
            master.Transport.Retries = deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;
            // Position in the common list for the next poll. It persists across passes, so the
            // standing requests are served in rotation.
            int index_commonRequest = 0;
            // Each pass handles at most one request. User requests therefore get in between polls
            // instead of waiting for a full round of the common list.
            while (!_shouldStop)
            {
                //CHECK NEW WORK, INCLUDING COMMON WORK
                ushort[] temPregs = null;

                //get request
                CommRequest commRequest = null;
                //first of all , check the user queue
                lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
                {
                    // The oldest user request is taken and removed under the lock, so each entry
                    // is sent once even if AddUserRequest runs concurrently.
                    if (listUserRequest.Count > 0)
                    {
                        commRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }
                //check the common queue 
                if (commRequest == null)
                {
                    // Reached only when no user request was waiting. Common entries are read but
                    // not removed, so they repeat on every round.
                    lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Example with three common entries: passes take indexes 0, 1 and 2;
                            // after taking 2 the index reaches 3 and wraps to 0. An entry added in
                            // the meantime joins the end of the rotation.
                            commRequest = listCommonRequest[index_commonRequest++];
                            if (index_commonRequest >= listCommonRequest.Count)
                            {
                                index_commonRequest = 0;
                            }
                        }
                    }
                }
                if (commRequest == null)
                {
                    Thread.Sleep(10);
                    continue;
                }
                //fill the response
                CommResponse commResponse = new CommResponse();
                // The response is created before the command runs, so the success path and the
                // catch blocks report against the same command. errorCode starts at -1 and becomes
                // 0 only after the device call and the data copy have both finished.
                commResponse.command = commRequest.command;
                commResponse.errorCode = -1;
                //Process
                try
                {
                    // Each case sends one request to the slave at deviceCommParams.modbusAddress.
                    // If that value is wider than a byte, the (byte) cast keeps only the low eight
                    // bits, so 257 would go out as 1.
                    switch ((ENUM_COMMAND_PH10)commRequest.command)
                    {
                        case ENUM_COMMAND_PH10.GET_MEASVALUE:
                            // Measurements come from input registers rather than holding
                            // registers: one register per input channel, starting at channel 0.
                            temPregs = master.ReadInputRegisters((byte)deviceCommParams.modbusAddress
                                     , PH10DataModel.MBR_MEASVALUE_CHN0
                                     , PH10DataModel.CHANNEL_TOTALNUM_SNRINPUT);
                            DataUnion u;
                            u = new DataUnion();
                            for (int i = 0; i < PH10DataModel.CHANNEL_TOTALNUM_SNRINPUT; i++)
                            { 
                                u = new DataUnion();
                                // The cast to short stores the value as signed 16-bit, so a raw
                                // 0xFFFF arrives as -1 and 0x8000 as -32768. Most holding-register
                                // reads below use the unsigned field instead.
                                u.SHORT16_0 = (short)temPregs[i];
                                commResponse.data.Add(u);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            // The event fires only after every register has been copied. A handler
                            // therefore sees either the full list with errorCode 0 or a
                            // catch-block response with -1.
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_PH10.GET_TEMPCOMPENSATE:
                            // Reads the whole sensor user-config block in one transaction:
                            // REG_SNRUSRCFG_NUM registers starting at the temperature-compensation
                            // enable register, each kept unsigned.
                            temPregs = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress
                                  , PH10DataModel.REG_SNRUSRCFG_TEMPCOMPENSATEENABLE
                                     , PH10DataModel.REG_SNRUSRCFG_NUM);
                            DataUnion u3;
                            u3 = new DataUnion();
                            for (int i = 0; i < PH10DataModel.REG_SNRUSRCFG_NUM; i++)
                            {
                                u3 = new DataUnion();
                                u3.USHORT16_0 = temPregs[i];
                                commResponse.data.Add(u3);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_PH10.SET_TEMPCOMPENSATE:
                             // The block is always written in full. Slots beyond the request's
                             // data stay 0, so a request carrying only the first value also writes
                             // 0 into the following registers. More entries than REG_SNRUSRCFG_NUM
                             // throw before sending and are reported as a failure.
                             ushort[] regs2 = new ushort[PH10DataModel.REG_SNRUSRCFG_NUM];
                            IList<DataUnion> list2 = commRequest.data;
                            for (int i = 0; i < list2.Count; i++)
                            {
                                DataUnion bu = list2[i];
                                regs2[i] = bu.USHORT16_0;
                            }
                            ushort startReference2 = PH10DataModel.REG_SNRUSRCFG_TEMPCOMPENSATEENABLE;
                            // One multiple-register write covers the block, so the device receives
                            // all values in a single request.
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReference2, regs2);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_PH10.GET_FACTORYRAWAD:
                            // Reads the factory-measurement block, MBR_FACTORYMEAS_NUM registers,
                            // as unsigned values.
                            temPregs = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress
                                  , PH10DataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD
                                     , PH10DataModel.MBR_FACTORYMEAS_NUM);
                            DataUnion u4;
                            u4 = new DataUnion();
                            for (int i = 0; i < PH10DataModel.MBR_FACTORYMEAS_NUM; i++)
                            {
                                u4 = new DataUnion();
                                u4.USHORT16_0 = temPregs[i];
                                commResponse.data.Add(u4);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                         case ENUM_COMMAND_PH10.GET_ENGCALIBPH4:
                            // Each calibration point is one register at its own address
                            // (REG_PHCALIB_401, REG_PHCALIB_700, REG_PHCALIB_1001) and is fetched
                            // by its own command.
                            temPregs = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress
                                    , PH10DataModel.REG_PHCALIB_401, 1);
                            DataUnion u5;
                            u5 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                u5 = new DataUnion();
                                u5.USHORT16_0 = temPregs[i];
                                commResponse.data.Add(u5);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_PH10.SET_ENGCALIBPH4:
                              // A single register is sent with the multiple-register function. An
                              // empty data list sends 0, and a second data entry throws before
                              // anything is sent.
                              ushort[] regs5 = new ushort[1];
                            IList<DataUnion> list5 = commRequest.data;
                            for (int i = 0; i < list5.Count; i++)
                            {
                                DataUnion bu = list5[i];
                                regs5[i] = bu.USHORT16_0;
                            }
                            ushort startReference5 = PH10DataModel.REG_PHCALIB_401;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReference5, regs5);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_PH10.GET_ENGCALIBPH7:
                            temPregs = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress
                                    , PH10DataModel.REG_PHCALIB_700, 1);
                            DataUnion u6;
                            u6 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                u6 = new DataUnion();
                                u6.USHORT16_0 = temPregs[i];
                                commResponse.data.Add(u6);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_PH10.SET_ENGCALIBPH7:
                              // Same shape as the pH 4 write, aimed at REG_PHCALIB_700; only one
                              // data entry may be present.
                              ushort[] regs6 = new ushort[1];
                            IList<DataUnion> list6 = commRequest.data;
                            for (int i = 0; i < list6.Count; i++)
                            {
                                DataUnion bu = list6[i];
                                regs6[i] = bu.USHORT16_0;
                            }
                            ushort startReference6 = PH10DataModel.REG_PHCALIB_700;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReference6, regs6);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_PH10.GET_ENGCALIBPH10:
                            temPregs = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress
                                    , PH10DataModel.REG_PHCALIB_1001, 1);
                            DataUnion u7;
                            u7 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                u7 = new DataUnion();
                                u7.USHORT16_0 = temPregs[i];
                                commResponse.data.Add(u7);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_PH10.SET_ENGCALIBPH10:
                              // Writes only REG_PHCALIB_1001; the other two calibration registers
                              // are left as they are.
                              ushort[] regs7 = new ushort[1];
                            IList<DataUnion> list7 = commRequest.data;
                            for (int i = 0; i < list7.Count; i++)
                            {
                                DataUnion bu = list7[i];
                                regs7[i] = bu.USHORT16_0;
                            }
                            ushort startReference7 = PH10DataModel.REG_PHCALIB_1001;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReference7, regs7);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_PH10.GET_SENSORTYPE:
                            // Sensor type, output type and range are each one holding register
                            // read on its own, so each field refreshes with its own transaction.
                            temPregs = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress
                                     , PH10DataModel.MBR_SENSORDEF_SENSORTYPE
                                     , 1);
                            DataUnion u8;
                            u8 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                u8 = new DataUnion();
                                u8.USHORT16_0 = temPregs[i];
                                commResponse.data.Add(u8);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_PH10.SET_SENSORTYPE:
                             ushort[] regs8 = new ushort[1];
                            IList<DataUnion> list8 = commRequest.data;
                            for (int i = 0; i < list8.Count; i++)
                            {
                                DataUnion bu = list8[i];
                                regs8[i] = bu.USHORT16_0;
                            }
                            // No range check is made here; whatever USHORT16_0 holds is written as
                            // is.
                            ushort startReference8 = PH10DataModel.MBR_SENSORDEF_SENSORTYPE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReference8, regs8);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_PH10.GET_OUTPUTTYPE:
                            temPregs = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress
                                     , PH10DataModel.MBR_SENSORDEF_OUTPUTTYPE
                                     , 1);
                            DataUnion u9;
                            u9 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                u9 = new DataUnion();
                                u9.USHORT16_0 = temPregs[i];
                                commResponse.data.Add(u9);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_PH10.SET_OUTPUTTYPE:
                             ushort[] regs9 = new ushort[1];
                            IList<DataUnion> list9 = commRequest.data;
                            for (int i = 0; i < list9.Count; i++)
                            {
                                DataUnion bu = list9[i];
                                regs9[i] = bu.USHORT16_0;
                            }
                            ushort startReference9 = PH10DataModel.MBR_SENSORDEF_OUTPUTTYPE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReference9, regs9);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_PH10.GET_PHRANGE:
                            temPregs = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress
                                     , PH10DataModel.MBR_SENSORDEF_MSUPPERRANGE
                                     , 1);
                            DataUnion u10;
                            u10 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                u10 = new DataUnion();
                                u10.USHORT16_0 = temPregs[i];
                                commResponse.data.Add(u10);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_PH10.SET_PHRANGE:
                             ushort[] regs10 = new ushort[1];
                            IList<DataUnion> list10 = commRequest.data;
                            for (int i = 0; i < list10.Count; i++)
                            {
                                DataUnion bu = list10[i];
                                regs10[i] = bu.USHORT16_0;
                            }
                            ushort startReference10 = PH10DataModel.MBR_SENSORDEF_MSUPPERRANGE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReference10, regs10);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_PH10.GET_USART:
                            // Reads the serial-settings block, MBR_USART_NUM registers starting at
                            // the address register, stored as signed values.
                            temPregs = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress
                                     , PH10DataModel.MBR_USART_ADDRESS
                                     , PH10DataModel.MBR_USART_NUM);
                            for (int i = 0; i < PH10DataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion u2;
                                u2 = new DataUnion();
                                u2.SHORT16_0 = (short)temPregs[i];
                                commResponse.data.Add(u2);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_PH10.SET_USART:
                            // Unlike the single-register writes, this loop runs to MBR_USART_NUM
                            // rather than to the data count. The request must carry at least that
                            // many entries; fewer throw before sending, and extra entries are
                            // ignored.
                            ushort[] regs11 = new ushort[PH10DataModel.MBR_USART_NUM];
                            IList<DataUnion> list11 = commRequest.data;
                            for (int i = 0; i < PH10DataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion bu = list11[i];
                                regs11[i] = bu.USHORT16_0;
                            }
                            ushort startReference11 = PH10DataModel.MBR_USART_ADDRESS;
                            // The current write and read timeouts are saved, both are set to 1000
                            // ms for this one write, and then they are restored so that later
                            // requests use the configured values again.
                            int wout11 = master.Transport.WriteTimeout;
                            int rout11 = master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                                // This write changes the module's serial settings, but nothing in this
                                // loop changes the port. Later requests still go out with the settings
                                // the port was opened with, and to the same deviceCommParams address.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReference11, regs11);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = wout11;
                                master.Transport.ReadTimeout = rout11;
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_PH10.GET_DEVICE_NAMEVERSION:
                            // Reads the name and version block, MBR_DEVICE_NAMEVERSION_NUM
                            // registers, as signed values; turning them into text is left to the
                            // handler.
                            temPregs = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress
                                     , PH10DataModel.MBR_DEVICE_MODULENAME1
                                     , PH10DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            for (int i = 0; i < PH10DataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                            {
                                DataUnion u2;
                                u2 = new DataUnion();
                                u2.SHORT16_0 = (short)temPregs[i];
                                commResponse.data.Add(u2);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_PH10.GET_MODINFO:
                            // Reads the module info block, MBR_D_MODINFO_NUM registers starting at
                            // MBR_D_MODINFO_YYYY, as signed values.
                            temPregs = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress
                                     , PH10DataModel.MBR_D_MODINFO_YYYY
                                     , PH10DataModel.MBR_D_MODINFO_NUM);
                            for (int i = 0; i < PH10DataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion u2;
                                u2 = new DataUnion();
                                u2.SHORT16_0 = (short)temPregs[i];
                                commResponse.data.Add(u2);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_PH10.SET_MODINFO:
                            // Written as one block like SET_USART. The request needs at least
                            // MBR_D_MODINFO_NUM data entries, and the same 1000 ms timeouts are
                            // set around the write.
                            ushort[] regs12 = new ushort[PH10DataModel.MBR_D_MODINFO_NUM];
                            IList<DataUnion> list12 = commRequest.data;
                            for (int i = 0; i < PH10DataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion bu = list12[i];
                                regs12[i] = bu.USHORT16_0;
                            }
                            ushort startReference12 = PH10DataModel.MBR_D_MODINFO_YYYY;
                            int wout12 = master.Transport.WriteTimeout;
                            int rout12 = master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReference12, regs12);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = wout12;
                                master.Transport.ReadTimeout = rout12;
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_PH10.SET_DEBUGENABLE_PASSWORD:
                            // The array is fixed at MBR_D_DEBUGENABLE_PASSWORD_NUM. Short data
                            // leaves the trailing registers at 0, and too much data throws before
                            // sending.
                            ushort[] regs41 = new ushort[PH10DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                            IList<DataUnion> list31 = commRequest.data;
                            for (int i = 0; i < list31.Count; i++)
                            {
                                DataUnion bu = list31[i];
                                regs41[i] = bu.USHORT16_0;
                            }
                            ushort startReference31 = PH10DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReference31, regs41);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_PH10.GET_DACCALIB:
                            // Reads the analog-output calibration block, MBR_DACCALIBIDX_NUM
                            // registers from MBR_DACCALIBIDX_VLOT, as unsigned values.
                            temPregs = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress
                                     , PH10DataModel.MBR_DACCALIBIDX_VLOT
                                     , PH10DataModel.MBR_DACCALIBIDX_NUM);
                            DataUnion u13;
                            u13 = new DataUnion();
                            for (int i = 0; i < PH10DataModel.MBR_DACCALIBIDX_NUM; i++)
                            {
                                u13 = new DataUnion();
                                u13.USHORT16_0 = temPregs[i];
                                commResponse.data.Add(u13);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_PH10.SET_DACCALIB:
                            ushort regs13;
                            IList<DataUnion> list13 = commRequest.data;
                            regs13 = list13[0].USHORT16_0;                           
                            // This is the only write that takes its target register from the
                            // request: startReference picks which entry changes and data[0] is its
                            // value. It uses the single-register function, and an empty data list
                            // throws before sending.
                            master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, commRequest.startReference, regs13);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_PH10.GET_DACMODE:
                            // Reads the output-mode block, MBR_DACMODE_NUM registers starting at
                            // MBR_DACMODE.
                            temPregs = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress
                                     , PH10DataModel.MBR_DACMODE
                                     , PH10DataModel.MBR_DACMODE_NUM);
                            DataUnion u14;
                            u14 = new DataUnion();
                            for (int i = 0; i < PH10DataModel.MBR_DACMODE_NUM; i++)
                            {
                                u14 = new DataUnion();
                                u14.USHORT16_0 = temPregs[i];
                                commResponse.data.Add(u14);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_PH10.SET_DACMODE:
                             ushort regs14;
                            IList<DataUnion> list14 = commRequest.data;
                            regs14 = list14[0].USHORT16_0;                           
                            // Always targets MBR_DACMODE itself, whatever startReference the
                            // request holds; only data[0] is used.
                            master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, PH10DataModel.MBR_DACMODE, regs14);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Commands without a case produce no event, so a caller waiting for that
                        // command's reply gets none.
                        default:
                            break;
                    }
                }
                catch (System.TimeoutException e)
                {
                    // Raised once the transport gives up waiting. errorCode stays -1 and errorText
                    // is the exception message with a leading space. The loop then continues with
                    // the next request, so one failure does not stop polling.
                    commResponse.errorText =  " " + e.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (System.Exception e)
                {
                    // Every other failure is reported the same way, including index errors from
                    // request data that is too short or too long for its case. data holds only
                    // what was added before the throw.
                    commResponse.errorText = " " + e.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                finally
                {
                }//end finally
            }//end while 
            }
            finally
            {
            // Reached after RequestStop and the return of the request that was in progress, or
            // when an exception leaves the loop. Closing releases the COM port so that it can be
            // opened again.
            commPort.Close();
            }
        }


        /// <summary>
        /// Only sets the flag. It neither waits for the worker nor interrupts a call in progress,
        /// so the port stays open until the pending request returns or times out.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
