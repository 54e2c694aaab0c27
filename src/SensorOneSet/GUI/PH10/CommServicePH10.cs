/*
 * Runs a Modbus RTU conversation with one device over a serial port, driven by two request queues,
 * and reports each outcome through an event. Callers add one-shot requests with AddUserRequest and
 * recurring polls with AddCommonRequest. DoWork opens the port and then loops: on each pass it
 * takes the oldest user request, otherwise the next common request in round-robin order, otherwise
 * it sleeps. The command of the request picks a fixed register block to read or write, and a
 * CommResponse is raised through MessageSend with errorCode 0 on success or -1 and the exception
 * text on failure. RequestStop sets a flag that ends the loop after the current pass, and the port
 * is then closed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Modbus.Device;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.PH10
{
    /// <summary>
    /// Carries one CommResponse to MessageSend subscribers; DoWork builds a fresh response for
    /// every request, so each event gets its own object.
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the response object exactly as DoWork filled it; subscribers read command,
        /// errorCode, errorText and data from it.
        /// </summary>
        public CommResponse commRespose;

        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }
    }

    /// <summary>
    /// The two request lists are each locked on themselves, so callers on any thread can add
    /// requests while DoWork consumes them; the locks are held only for list access and never
    /// across serial I/O.
    /// </summary>
    public class CommSrvicePH10
    {
        public Thread sendthread;
        /// <summary>
        /// Volatile so that a write from RequestStop on another thread is seen by the loop without
        /// a lock; it is tested only at the top of each pass, so a transaction already started runs
        /// to its end first.
        /// </summary>
        private volatile Boolean _shouldStop;
        /// <summary>
        /// Port name, baud rate, framing, timeout and retry count are read once when DoWork starts;
        /// modbusAddress is read again for every request, so a change to it takes effect on the
        /// next transaction.
        /// </summary>
        private DeviceCommParams deviceCommParams = null;

		/// <summary>
		/// FIFO of one-shot requests; each entry is removed when taken, so it runs at most once,
		/// and this list always wins over the common list on a pass.
		/// </summary>
		private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Recurring requests, at most one per command value; entries are never removed here, so
        /// the loop cycles through them for as long as it runs.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();

        /// <summary>
        /// Only stores the settings; nothing is opened until DoWork runs.
        /// </summary>
        public CommSrvicePH10(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// Appends without any duplicate check, so the same command queued twice is sent twice, in
        /// the order added.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            lock (listUserRequest)
            {
                listUserRequest.Add(commRequest);
            }
        }

        /// <summary>
        /// Keeps the first request seen for each command; adding GET_MEASVALUE a second time is
        /// silently ignored, so any data or startReference on the later object never reaches the
        /// device.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (listCommonRequest)
            {
                // Scans the whole list for an entry with the same command, which makes the list
                // behave as a set keyed by command.
                IList temp = listCommonRequest.Where(p => p.command == commRequest.command).ToList();
                if (temp == null || temp.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }

        /// <summary>
        /// Handlers are invoked synchronously on the thread that runs DoWork, so a slow handler
        /// delays the next Modbus transaction and a handler that updates the UI has to marshal to
        /// the UI thread itself.
        /// </summary>
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        public event MessageEventHandler MessageSend;
        /// <summary>
        /// Called from inside the request try block in DoWork, so exceptions thrown by handlers are
        /// caught there like communication errors.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        }

        /// <summary>
        /// Blocks until RequestStop ends the loop or an exception escapes; if the port cannot be
        /// opened, the exception leaves DoWork before any request is taken.
        /// </summary>
        public void DoWork()
        {
            SerialPort port = null;
            // All line settings must be in place before Open; they come from deviceCommParams and
            // are not changed later.
            port = new SerialPort(deviceCommParams.commPort);
            port.BaudRate = deviceCommParams.commBaudrate;
            port.DataBits = deviceCommParams.commDatabits;
            port.Parity = deviceCommParams.commParity;
            port.StopBits = deviceCommParams.commStopbits;

            // Open sits outside the try, so when it fails there is no open port for the finally to
            // close.
            port.Open();
            try
            {
            // One master over one open port serves every request; ReadTimeout is in milliseconds,
            // and Retries repeats a failed transaction, so with commTimeout 500 and commRetryCount
            // 2 a silent device can hold one request for roughly 1.5 s before the TimeoutException
            // arrives.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(port);
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            master.Transport.Retries = deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;

            // Position of the next common request; it survives across passes and user requests do
            // not advance it, so with common entries A, B, C the polls go A, B, C, A with user
            // requests slotted in between.
            int commonRequestIndex = 0;
            while (!_shouldStop)
            {
                // Reset every pass so that data from an earlier request can never leak into this
                // one.
                ushort[] ushortResults = null;
                CommRequest commRequest = null;
                // The lock covers only the dequeue, so callers adding requests are never blocked
                // by a transaction in progress.
                lock (listUserRequest)
                {
                    if (listUserRequest.Count > 0)
                    {
                        // Oldest first; removing index 0 shifts the rest down.
                        commRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }
                // Common requests are taken only when no user request is waiting, so a steady
                // stream of user requests holds off all polling.
                if (commRequest == null)
                {
                    lock (listCommonRequest)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Reads at the current index and then advances; with Count 3 and index
                            // 2 it takes entry 2, the index becomes 3 and wraps to 0. The list
                            // only ever grows, so after this wrap the index is always below Count
                            // on the next read.
                            commRequest = listCommonRequest[commonRequestIndex++];
                            if (commonRequestIndex >= listCommonRequest.Count)
                            {
                                commonRequestIndex = 0;
                            }
                        }
                    }
                }

                // Both queues were empty; the 100 ms sleep caps idle CPU use, and a newly queued
                // request waits up to about that long before it is picked up.
                if (commRequest == null)
                {
                    Thread.Sleep(100);
                    continue;
                }

                // Starts as a failure with the command echoed; only a completed case sets
                // errorCode to 0. A command that matches no case leaves the pass without raising
                // any event.
                CommResponse commResult = new CommResponse();
                commResult.command = commRequest.command;
                commResult.errorCode = -1;

                try
                {
                    // Each case reads or writes one fixed register block and raises MessageSend
                    // once; reads turn each register into one DataUnion, in register order.
                    switch ((ENUM_COMMAND_PH10)commRequest.command)
                    {
                        case ENUM_COMMAND_PH10.GET_MEASVALUE:
                            // Uses input registers (function 4) rather than holding registers, and
                            // stores each value as signed, so a register holding 0xFFF6 arrives as
                            // -10.
                            ushortResults = master.ReadInputRegisters((byte)this.deviceCommParams.modbusAddress, PH10DataModel.MBR_MEASVALUE_CHN0, PH10DataModel.CHANNEL_TOTALNUM_SNRINPUT);
                            DataUnion dataUnionGET_MEASVALUE;
                            for (int n = 0; n < PH10DataModel.CHANNEL_TOTALNUM_SNRINPUT; n++)
                            {
                                dataUnionGET_MEASVALUE = new DataUnion();
                                dataUnionGET_MEASVALUE.SHORT16_0 = (short)ushortResults[n];
                                commResult.data.Add(dataUnionGET_MEASVALUE);
                            }
                            commResult.errorText = Resources.INFO_READ_SUCCESS;
                            commResult.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResult));
                            break;
                        case ENUM_COMMAND_PH10.GET_TEMPCOMPENSATE:
                            // Reads the whole REG_SNRUSRCFG_NUM block as holding registers and
                            // keeps every value unsigned.
                            ushortResults = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, PH10DataModel.REG_SNRUSRCFG_TEMPCOMPENSATEENABLE, PH10DataModel.REG_SNRUSRCFG_NUM);
                            DataUnion dataUnionGET_TEMPCOMPENSATE;
                            for (int n = 0; n < PH10DataModel.REG_SNRUSRCFG_NUM; n++)
                            {
                                dataUnionGET_TEMPCOMPENSATE = new DataUnion();
                                dataUnionGET_TEMPCOMPENSATE.USHORT16_0 = ushortResults[n];
                                commResult.data.Add(dataUnionGET_TEMPCOMPENSATE);
                            }
                            commResult.errorText = Resources.INFO_READ_SUCCESS;
                            commResult.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResult));
                            break;
                        case ENUM_COMMAND_PH10.SET_TEMPCOMPENSATE:
                            // The array always spans the whole block: request data fills it in
                            // order, missing items stay 0 and are written as 0, and too many items
                            // throw while indexing, which is then reported as a failure.
                            ushort[] valuesSET_TEMPCOMPENSATE = new ushort[PH10DataModel.REG_SNRUSRCFG_NUM];
                            int i2 = 0;
                            foreach (DataUnion dataUnionSET_TEMPCOMPENSATE in commRequest.data)
                            {
                                valuesSET_TEMPCOMPENSATE[i2++] = dataUnionSET_TEMPCOMPENSATE.USHORT16_0;
                            }
                            ushort startReferenceSET_TEMPCOMPENSATE = PH10DataModel.REG_SNRUSRCFG_TEMPCOMPENSATEENABLE;
                            // Function 16 writes the full block in one frame, starting at the same
                            // register the matching GET reads from.
                            master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, startReferenceSET_TEMPCOMPENSATE, valuesSET_TEMPCOMPENSATE);
                            commResult.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResult.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResult));
                            break;
                        case ENUM_COMMAND_PH10.GET_FACTORYRAWAD:
                            ushortResults = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, PH10DataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD, PH10DataModel.MBR_FACTORYMEAS_NUM);
                            DataUnion dataUnionGET_FACTORYRAWAD;
                            for (int n = 0; n < PH10DataModel.MBR_FACTORYMEAS_NUM; n++)
                            {
                                dataUnionGET_FACTORYRAWAD = new DataUnion();
                                dataUnionGET_FACTORYRAWAD.USHORT16_0 = ushortResults[n];
                                commResult.data.Add(dataUnionGET_FACTORYRAWAD);
                            }
                            commResult.errorText = Resources.INFO_READ_SUCCESS;
                            commResult.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResult));
                            break;
                        case ENUM_COMMAND_PH10.GET_ENGCALIBPH4:
                            // Reads a single holding register; the one-pass loop still wraps it in
                            // a list so subscribers handle it like the larger reads.
                            ushortResults = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, PH10DataModel.REG_PHCALIB_401, 1);
                            DataUnion dataUnionGET_ENGCALIBPH4;
                            for (int n = 0; n < 1; n++)
                            {
                                dataUnionGET_ENGCALIBPH4 = new DataUnion();
                                dataUnionGET_ENGCALIBPH4.USHORT16_0 = ushortResults[n];
                                commResult.data.Add(dataUnionGET_ENGCALIBPH4);
                            }
                            commResult.errorText = Resources.INFO_READ_SUCCESS;
                            commResult.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResult));
                            break;
                        case ENUM_COMMAND_PH10.SET_ENGCALIBPH4:
                            // Exactly one value is sent: an empty data list writes 0, and a second
                            // item throws and is reported as a failure.
                            ushort[] valuesSET_ENGCALIBPH4 = new ushort[1];
                            int i5 = 0;
                            foreach (DataUnion dataUnionSET_ENGCALIBPH4 in commRequest.data)
                            {
                                valuesSET_ENGCALIBPH4[i5++] = dataUnionSET_ENGCALIBPH4.USHORT16_0;
                            }
                            ushort startReferenceSET_ENGCALIBPH4 = PH10DataModel.REG_PHCALIB_401;
                            master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, startReferenceSET_ENGCALIBPH4, valuesSET_ENGCALIBPH4);
                            commResult.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResult.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResult));
                            break;
                        // Same one-register read pattern as GET_ENGCALIBPH4, at REG_PHCALIB_700.
                        case ENUM_COMMAND_PH10.GET_ENGCALIBPH7:
                            ushortResults = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, PH10DataModel.REG_PHCALIB_700, 1);
                            DataUnion dataUnionGET_ENGCALIBPH7;
                            for (int n = 0; n < 1; n++)
                            {
                                dataUnionGET_ENGCALIBPH7 = new DataUnion();
                                dataUnionGET_ENGCALIBPH7.USHORT16_0 = ushortResults[n];
                                commResult.data.Add(dataUnionGET_ENGCALIBPH7);
                            }
                            commResult.errorText = Resources.INFO_READ_SUCCESS;
                            commResult.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResult));
                            break;
                        // Same one-value write rule as SET_ENGCALIBPH4, at REG_PHCALIB_700.
                        case ENUM_COMMAND_PH10.SET_ENGCALIBPH7:
                            ushort[] valuesSET_ENGCALIBPH7 = new ushort[1];
                            int i8 = 0;
                            foreach (DataUnion dataUnionSET_ENGCALIBPH7 in commRequest.data)
                            {
                                valuesSET_ENGCALIBPH7[i8++] = dataUnionSET_ENGCALIBPH7.USHORT16_0;
                            }
                            ushort startReferenceSET_ENGCALIBPH7 = PH10DataModel.REG_PHCALIB_700;
                            master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, startReferenceSET_ENGCALIBPH7, valuesSET_ENGCALIBPH7);
                            commResult.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResult.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResult));
                            break;
                        // One-register read at REG_PHCALIB_1001.
                        case ENUM_COMMAND_PH10.GET_ENGCALIBPH10:
                            ushortResults = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, PH10DataModel.REG_PHCALIB_1001, 1);
                            DataUnion dataUnionGET_ENGCALIBPH10;
                            for (int n = 0; n < 1; n++)
                            {
                                dataUnionGET_ENGCALIBPH10 = new DataUnion();
                                dataUnionGET_ENGCALIBPH10.USHORT16_0 = ushortResults[n];
                                commResult.data.Add(dataUnionGET_ENGCALIBPH10);
                            }
                            commResult.errorText = Resources.INFO_READ_SUCCESS;
                            commResult.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResult));
                            break;
                        // One-value write at REG_PHCALIB_1001, with the same empty-or-extra data
                        // rule.
                        case ENUM_COMMAND_PH10.SET_ENGCALIBPH10:
                            ushort[] valuesSET_ENGCALIBPH10 = new ushort[1];
                            int i11 = 0;
                            foreach (DataUnion dataUnionSET_ENGCALIBPH10 in commRequest.data)
                            {
                                valuesSET_ENGCALIBPH10[i11++] = dataUnionSET_ENGCALIBPH10.USHORT16_0;
                            }
                            ushort startReferenceSET_ENGCALIBPH10 = PH10DataModel.REG_PHCALIB_1001;
                            master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, startReferenceSET_ENGCALIBPH10, valuesSET_ENGCALIBPH10);
                            commResult.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResult.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResult));
                            break;
                        // Each GET and SET pair from here on uses the same single register, so a
                        // setter expects data[0] in the layout its getter returns.
                        case ENUM_COMMAND_PH10.GET_SENSORTYPE:
                            ushortResults = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, PH10DataModel.MBR_SENSORDEF_SENSORTYPE, 1);
                            DataUnion dataUnionGET_SENSORTYPE;
                            for (int n = 0; n < 1; n++)
                            {
                                dataUnionGET_SENSORTYPE = new DataUnion();
                                dataUnionGET_SENSORTYPE.USHORT16_0 = ushortResults[n];
                                commResult.data.Add(dataUnionGET_SENSORTYPE);
                            }
                            commResult.errorText = Resources.INFO_READ_SUCCESS;
                            commResult.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResult));
                            break;
                        case ENUM_COMMAND_PH10.SET_SENSORTYPE:
                            ushort[] valuesSET_SENSORTYPE = new ushort[1];
                            int i14 = 0;
                            foreach (DataUnion dataUnionSET_SENSORTYPE in commRequest.data)
                            {
                                valuesSET_SENSORTYPE[i14++] = dataUnionSET_SENSORTYPE.USHORT16_0;
                            }
                            ushort startReferenceSET_SENSORTYPE = PH10DataModel.MBR_SENSORDEF_SENSORTYPE;
                            master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, startReferenceSET_SENSORTYPE, valuesSET_SENSORTYPE);
                            commResult.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResult.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResult));
                            break;
                        case ENUM_COMMAND_PH10.GET_OUTPUTTYPE:
                            ushortResults = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, PH10DataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);
                            DataUnion dataUnionGET_OUTPUTTYPE;
                            for (int n = 0; n < 1; n++)
                            {
                                dataUnionGET_OUTPUTTYPE = new DataUnion();
                                dataUnionGET_OUTPUTTYPE.USHORT16_0 = ushortResults[n];
                                commResult.data.Add(dataUnionGET_OUTPUTTYPE);
                            }
                            commResult.errorText = Resources.INFO_READ_SUCCESS;
                            commResult.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResult));
                            break;
                        case ENUM_COMMAND_PH10.SET_OUTPUTTYPE:
                            ushort[] valuesSET_OUTPUTTYPE = new ushort[1];
                            int i17 = 0;
                            foreach (DataUnion dataUnionSET_OUTPUTTYPE in commRequest.data)
                            {
                                valuesSET_OUTPUTTYPE[i17++] = dataUnionSET_OUTPUTTYPE.USHORT16_0;
                            }
                            ushort startReferenceSET_OUTPUTTYPE = PH10DataModel.MBR_SENSORDEF_OUTPUTTYPE;
                            master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, startReferenceSET_OUTPUTTYPE, valuesSET_OUTPUTTYPE);
                            commResult.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResult.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResult));
                            break;
                        case ENUM_COMMAND_PH10.GET_PHRANGE:
                            // Reads only the one register at MBR_SENSORDEF_MSUPPERRANGE.
                            ushortResults = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, PH10DataModel.MBR_SENSORDEF_MSUPPERRANGE, 1);
                            DataUnion dataUnionGET_PHRANGE;
                            for (int n = 0; n < 1; n++)
                            {
                                dataUnionGET_PHRANGE = new DataUnion();
                                dataUnionGET_PHRANGE.USHORT16_0 = ushortResults[n];
                                commResult.data.Add(dataUnionGET_PHRANGE);
                            }
                            commResult.errorText = Resources.INFO_READ_SUCCESS;
                            commResult.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResult));
                            break;
                        case ENUM_COMMAND_PH10.SET_PHRANGE:
                            ushort[] valuesSET_PHRANGE = new ushort[1];
                            int i20 = 0;
                            foreach (DataUnion dataUnionSET_PHRANGE in commRequest.data)
                            {
                                valuesSET_PHRANGE[i20++] = dataUnionSET_PHRANGE.USHORT16_0;
                            }
                            ushort startReferenceSET_PHRANGE = PH10DataModel.MBR_SENSORDEF_MSUPPERRANGE;
                            master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, startReferenceSET_PHRANGE, valuesSET_PHRANGE);
                            commResult.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResult.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResult));
                            break;
                        case ENUM_COMMAND_PH10.GET_USART:
                            // The USART block is returned as signed values, unlike most other
                            // holding-register reads here.
                            ushortResults = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, PH10DataModel.MBR_USART_ADDRESS, PH10DataModel.MBR_USART_NUM);
                            for (int n = 0; n < PH10DataModel.MBR_USART_NUM; n++)
                            {
                                DataUnion dataUnionGET_USART = new DataUnion();
                                dataUnionGET_USART.SHORT16_0 = (short)ushortResults[n];
                                commResult.data.Add(dataUnionGET_USART);
                            }
                            commResult.errorText = Resources.INFO_READ_SUCCESS;
                            commResult.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResult));
                            break;
                        case ENUM_COMMAND_PH10.SET_USART:
                            // Indexes the request data directly, so data must hold at least
                            // MBR_USART_NUM items; extra items are ignored, and too few throw
                            // while indexing, which is reported as a failure.
                            ushort[] valuesSET_USART = new ushort[PH10DataModel.MBR_USART_NUM];
                            for (int i22 = 0; i22 < PH10DataModel.MBR_USART_NUM; i22++)
                            {
                                valuesSET_USART[i22] = commRequest.data[i22].USHORT16_0;
                            }
                            ushort startReferenceSET_USART = PH10DataModel.MBR_USART_ADDRESS;
                            // Saves the current transport timeouts and uses 1000 ms for this write
                            // alone; the configured retry count still applies.
                            int writeTimeout = master.Transport.WriteTimeout;
                            int readTimeout = master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                                master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, startReferenceSET_USART, valuesSET_USART);
                            }
                            finally
                            {
                                // Runs even when the write throws, so later requests go back to
                                // the timeouts set from deviceCommParams.
                                master.Transport.WriteTimeout = writeTimeout;
                                master.Transport.ReadTimeout = readTimeout;
                            }
                            commResult.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResult.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResult));
                            break;
                        case ENUM_COMMAND_PH10.GET_DEVICE_NAMEVERSION:
                            // Raw register values only; any conversion to text or version numbers
                            // is left to the subscriber.
                            ushortResults = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, PH10DataModel.MBR_DEVICE_MODULENAME1, PH10DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            for (int n = 0; n < PH10DataModel.MBR_DEVICE_NAMEVERSION_NUM; n++)
                            {
                                DataUnion dataUnionGET_DEVICE_NAMEVERSION = new DataUnion();
                                dataUnionGET_DEVICE_NAMEVERSION.SHORT16_0 = (short)ushortResults[n];
                                commResult.data.Add(dataUnionGET_DEVICE_NAMEVERSION);
                            }
                            commResult.errorText = Resources.INFO_READ_SUCCESS;
                            commResult.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResult));
                            break;
                        case ENUM_COMMAND_PH10.GET_MODINFO:
                            // Same read shape as GET_USART, over the MBR_D_MODINFO block, stored
                            // as signed values.
                            ushortResults = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, PH10DataModel.MBR_D_MODINFO_YYYY, PH10DataModel.MBR_D_MODINFO_NUM);
                            for (int n = 0; n < PH10DataModel.MBR_D_MODINFO_NUM; n++)
                            {
                                DataUnion dataUnionGET_MODINFO = new DataUnion();
                                dataUnionGET_MODINFO.SHORT16_0 = (short)ushortResults[n];
                                commResult.data.Add(dataUnionGET_MODINFO);
                            }
                            commResult.errorText = Resources.INFO_READ_SUCCESS;
                            commResult.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResult));
                            break;
                        case ENUM_COMMAND_PH10.SET_MODINFO:
                            // Same rules as SET_USART: data needs at least MBR_D_MODINFO_NUM items
                            // and the write uses a temporary 1000 ms timeout.
                            ushort[] valuesSET_MODINFO = new ushort[PH10DataModel.MBR_D_MODINFO_NUM];
                            for (int i26 = 0; i26 < PH10DataModel.MBR_D_MODINFO_NUM; i26++)
                            {
                                valuesSET_MODINFO[i26] = commRequest.data[i26].USHORT16_0;
                            }
                            ushort startReferenceSET_MODINFO = PH10DataModel.MBR_D_MODINFO_YYYY;
                            int writeTimeout3 = master.Transport.WriteTimeout;
                            int readTimeout3 = master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                                master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, startReferenceSET_MODINFO, valuesSET_MODINFO);
                            }
                            finally
                            {
                                // Restores the saved timeouts whether or not the write succeeded.
                                master.Transport.WriteTimeout = writeTimeout3;
                                master.Transport.ReadTimeout = readTimeout3;
                            }
                            commResult.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResult.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResult));
                            break;
                        case ENUM_COMMAND_PH10.SET_DEBUGENABLE_PASSWORD:
                            // Filled from the request data in order like SET_TEMPCOMPENSATE;
                            // unused slots are written as 0.
                            ushort[] valuesSET_DEBUGENABLE_PASSWORD = new ushort[PH10DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                            int i29 = 0;
                            foreach (DataUnion dataUnionSET_DEBUGENABLE_PASSWORD in commRequest.data)
                            {
                                valuesSET_DEBUGENABLE_PASSWORD[i29++] = dataUnionSET_DEBUGENABLE_PASSWORD.USHORT16_0;
                            }
                            ushort startReferenceSET_DEBUGENABLE_PASSWORD = PH10DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                            master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, startReferenceSET_DEBUGENABLE_PASSWORD, valuesSET_DEBUGENABLE_PASSWORD);
                            commResult.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResult.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResult));
                            break;
                        case ENUM_COMMAND_PH10.GET_DACCALIB:
                            // Reads the DAC calibration block as unsigned holding registers.
                            ushortResults = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, PH10DataModel.MBR_DACCALIBIDX_VLOT, PH10DataModel.MBR_DACCALIBIDX_NUM);
                            DataUnion dataUnionGET_DACCALIB;
                            for (int n = 0; n < PH10DataModel.MBR_DACCALIBIDX_NUM; n++)
                            {
                                dataUnionGET_DACCALIB = new DataUnion();
                                dataUnionGET_DACCALIB.USHORT16_0 = ushortResults[n];
                                commResult.data.Add(dataUnionGET_DACCALIB);
                            }
                            commResult.errorText = Resources.INFO_READ_SUCCESS;
                            commResult.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResult));
                            break;
                        case ENUM_COMMAND_PH10.SET_DACCALIB:
                            ushort value1SET_DACCALIB;
                            ushort reference41006SET_DACCALIB;
                            // Only command whose target register comes from the request;
                            // startReference picks the register, and data[0] is written with
                            // function 6. Empty data throws and is reported as a failure.
                            reference41006SET_DACCALIB = commRequest.startReference;
                            value1SET_DACCALIB = commRequest.data[0].USHORT16_0;
                            master.WriteSingleRegister((byte)this.deviceCommParams.modbusAddress, reference41006SET_DACCALIB, value1SET_DACCALIB);
                            commResult.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResult.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResult));
                            break;
                        case ENUM_COMMAND_PH10.GET_DACMODE:
                            ushortResults = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, PH10DataModel.MBR_DACMODE, PH10DataModel.MBR_DACMODE_NUM);
                            DataUnion dataUnionGET_DACMODE;
                            for (int n = 0; n < PH10DataModel.MBR_DACMODE_NUM; n++)
                            {
                                dataUnionGET_DACMODE = new DataUnion();
                                dataUnionGET_DACMODE.USHORT16_0 = ushortResults[n];
                                commResult.data.Add(dataUnionGET_DACMODE);
                            }
                            commResult.errorText = Resources.INFO_READ_SUCCESS;
                            commResult.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResult));
                            break;
                        case ENUM_COMMAND_PH10.SET_DACMODE:
                            ushort value1SET_DACMODE;
                            ushort reference41008SET_DACMODE;
                            // Fixed address, single-register write of data[0]; further items are
                            // ignored.
                            reference41008SET_DACMODE = PH10DataModel.MBR_DACMODE;
                            value1SET_DACMODE = commRequest.data[0].USHORT16_0;
                            master.WriteSingleRegister((byte)this.deviceCommParams.modbusAddress, reference41008SET_DACMODE, value1SET_DACMODE);
                            commResult.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResult.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResult));
                            break;
                    }
                }
                catch (System.TimeoutException e)
                {
                    // Reached once the transport has used up its retries; errorCode stays -1, and
                    // the loop goes on, so a failing common request is tried again on its next
                    // turn.
                    commResult.errorText = " " + e.Message;
                    OnMessageSend(this, new MessageEventArgs(commResult));
                }
                catch (System.Exception e)
                {
                    // Covers Modbus exception responses, port errors and indexing errors, and also
                    // exceptions thrown by a MessageSend handler: if the handler throws after a
                    // success, the same response, already marked 0, is raised again carrying that
                    // handler's message. A handler that throws from either catch ends DoWork and
                    // closes the port.
                    commResult.errorText = " " + e.Message;
                    OnMessageSend(this, new MessageEventArgs(commResult));
                }
            }
            }
            finally
            {
            // The port is closed after RequestStop ends the loop, or when the loop exits by an
            // exception. The pass already under way, including its retries, finishes first.
            port.Close();
            }
        }

        /// <summary>
        /// Returns at once without waiting for the loop; DoWork may still be in a transaction, and
        /// the port is released only when DoWork returns. The flag is never cleared, so calling
        /// DoWork again on this instance opens the port, skips the loop and closes it again.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
