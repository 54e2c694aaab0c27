/*
 * Runs a Modbus RTU master over one serial port and turns queued requests into holding-register
 * reads and writes on a single device, reporting each outcome as a CommResponse through the
 * MessageSend event. Callers queue one-shot requests with AddUserRequest and repeating polls with
 * AddCommonRequest, from any thread, because both lists are guarded by the same locks DoWork
 * takes. DoWork opens the port with the settings passed to the constructor, then loops: it prefers
 * the oldest user request, otherwise takes the next common request in round-robin order, runs the
 * matching Modbus call and raises the event with the result. errorCode is 0 when the call and the
 * copying of values succeed, and stays -1 when an exception is caught. The loop runs until
 * RequestStop sets the stop flag, after which the port is closed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using Com.DrasaRen.MSOneSet.Common;
using Com.DrasaRen.MSOneSet.GUI.MT10NOEC;
using Modbus.IO;
using Modbus.Data;
using Modbus.Device;
using System.Threading;

namespace Com.DrasaRen.MSOneSet.GUI.MT10NOEC
{
    /// <summary>
    /// The two request lists and the stop flag are shared between callers and the thread running
    /// DoWork. The serial port and the Modbus master exist only as locals inside DoWork, so only
    /// that thread talks to the device.
    /// </summary>
    public class CommSrviceMT10NOEC
    {
        /// <summary>
        /// DoWork reads the port name, baud rate, framing, timeout and retry count once, before the
        /// loop starts. It reads modbusAddress again on every request.
        /// </summary>
        private DeviceCommParams deviceCommParams;
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        /// <summary>
        /// Raised on the thread running DoWork for each request that reaches a known command,
        /// whether it succeeds or fails. Handlers that touch Windows Forms controls have to marshal
        /// to the UI thread themselves.
        /// </summary>
        public event MessageEventHandler MessageSend;
        /// <summary>
        /// First-in, first-out queue of one-shot requests. DoWork removes the head each time it
        /// takes one, and a non-empty queue is always served before any common request.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Requests repeated without end: DoWork reads entries by index and never removes them, so
        /// each is sent again on every round in which the user queue is empty. AddCommonRequest
        /// keeps at most one entry per command value.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();
        public Thread sendthread;
        /// <summary>
        /// volatile so the loop in DoWork, running on another thread, sees the write made by
        /// RequestStop at its next check instead of a cached false.
        /// </summary>
        private volatile bool _shouldStop;

        /// <summary>
        /// Only stores the parameters; nothing is opened until DoWork runs.
        /// </summary>
        public CommSrviceMT10NOEC(
            DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// Appends under the list's SyncRoot lock, the lock DoWork holds while taking the head, so
        /// it can be called from the UI thread while the worker runs. Duplicate requests are all
        /// kept, and each is sent once, in arrival order.
        /// </summary>
        public void AddUserRequest(
            CommRequest commRequest)
        {
            // SyncRoot is an explicit ICollection member of List<T>, hence the cast. Each list has
            // its own lock object, so adding to one queue never waits on the other.
            lock (((System.Collections.IList)this.listUserRequest).SyncRoot)
            {
                this.listUserRequest.Add(
                    commRequest);
            }
        }

        /// <summary>
        /// Adds the request only if no stored common request has the same command value. A second
        /// request with that command but different data or channel is dropped, and the first one
        /// keeps being polled. For example, adding GET_MEASVALUE twice leaves one GET_MEASVALUE
        /// entry.
        /// </summary>
        public void AddCommonRequest(
            CommRequest commRequest)
        {
            lock (((System.Collections.IList)this.listCommonRequest).SyncRoot)
            {
                // The check and the Add happen inside one lock, so two callers adding the same
                // command at once cannot both pass the check.
                IList list = this.listCommonRequest.Where(
                    p => p.command == commRequest.command).ToList();
                if (list == null || list.Count == 0)
                {
                    this.listCommonRequest.Add(
                        commRequest);
                }
            }
        }

        /// <summary>
        /// Calls every MessageSend subscriber synchronously on the current thread, so DoWork does
        /// not move to the next request until all handlers return. With no subscribers the response
        /// is simply dropped.
        /// </summary>
        public void OnMessageSend(
            object sender,
            MessageEventArgs e)
        {
            if (MessageSend != null)
            {
                MessageSend(sender, e);
            }
        }

        /// <summary>
        /// Blocks its caller until the loop ends, so it needs its own thread; calling it on the UI
        /// thread would freeze the form. Each call creates and opens its own SerialPort, so the
        /// port must not already be open elsewhere.
        /// </summary>
        public void DoWork()
        {
            SerialPort serialPort = null;
            // All port settings come from deviceCommParams and are applied before Open. This
            // method does not change them afterwards.
            serialPort = new SerialPort(
           this.deviceCommParams.commPort);
            serialPort.BaudRate = this.deviceCommParams.commBaudrate;
            serialPort.DataBits = this.deviceCommParams.commDatabits;
            serialPort.Parity = this.deviceCommParams.commParity;
            serialPort.StopBits = this.deviceCommParams.commStopbits;
            // Open throws if the port name does not exist or the port is in use. That exception
            // leaves DoWork before the loop starts, so no request is processed and no event is
            // raised.
            serialPort.Open();
            // Uses RTU framing on the open port. Each call below sends one request and waits for
            // the device's reply, so at most one transaction is in flight at a time.
            IModbusSerialMaster modbusSerialMaster = ModbusSerialMaster.CreateRtu(
                    serialPort);
            // ReadTimeout, in milliseconds, bounds each wait for a reply. Retries is how many more
            // times the transport repeats a failed transaction before the exception reaches the
            // catch blocks below.
            modbusSerialMaster.Transport.ReadTimeout =
                this.deviceCommParams.commTimeout;
            modbusSerialMaster.Transport.Retries =
                this.deviceCommParams.commRetryCount;
            modbusSerialMaster.Transport.WaitToRetryMilliseconds = 50;
            // Index of the next common request to poll. It is local, so each DoWork call starts
            // from the first entry; with three entries it takes the values 0, 1, 2, 0, 1 and so
            // on.
            int useindex = 0;
            try
            {
            // Handles one request per pass, so the stop flag is only seen between transactions,
            // never in the middle of one.
            while (!_shouldStop)
            {
                UInt16[] results = null;

                CommRequest commRequest = null;

                // Checked first on every pass, so a user request queued during polling is sent
                // right after the current transaction, ahead of the remaining common requests.
                lock (((System.Collections.IList)this.listUserRequest).SyncRoot)
                {
                    if (this.listUserRequest.Count > 0)
                    {
                        // Reading and removing the head inside the same lock keeps AddUserRequest
                        // from changing the list between the two steps.
                        commRequest = this.listUserRequest[0];
                        this.listUserRequest.RemoveAt(0);
                    }
                }
                // Common requests are only consulted when no user request was taken on this pass.
                if (commRequest == null)
                {
                    lock (((System.Collections.IList)this.listCommonRequest).SyncRoot)
                    {
                        if (this.listCommonRequest.Count > 0)
                        {
                            // Reads the entry by index without removing it, so it stays for the
                            // next round. The wrap uses the count at this moment: with 3 entries,
                            // taking index 2 makes useindex 3, which is reset to 0. An entry added
                            // later is reached once the index gets to its position.
                            commRequest = this.listCommonRequest[useindex];
                            useindex++;
                            if (useindex >= this.listCommonRequest.Count)
                            {
                                useindex = 0;
                            }
                        }
                    }
                }

                // Nothing queued yet: wait and look again.
                if (commRequest == null)
                {
                    // The 50 ms idle wait bounds how long a new request waits when both lists are
                    // empty. It also bounds how long a stop request takes to be seen while idle.
                    Thread.Sleep(50);
                    continue;
                }
                // A new response is built for each request. errorCode starts at -1, so every path
                // that ends in an exception reports failure without setting it.
                CommResponse commResponse = new CommResponse();
                // The command is copied so handlers can tell which kind of request a response
                // answers, since one event carries every result.
                commResponse.command =
                    commRequest.command;
                commResponse.errorCode = -1;
                try
                {
                    // The int command is cast to ENUM_COMMAND_MT10NOEC; a value that matches no
                    // case goes to default.
                    switch ((ENUM_COMMAND_MT10NOEC)commRequest.command)
                    {
                        case ENUM_COMMAND_MT10NOEC.GET_MEASVALUE:
                            // Reads CHANNEL_TOTALNUM_SNRINPUT consecutive holding registers
                            // starting at MBR_MEASVALUE_CHN0. The (byte) cast keeps only the low 8
                            // bits of modbusAddress, so 257 would address slave 1.
                            results = modbusSerialMaster.ReadHoldingRegisters(
                            (byte)deviceCommParams.modbusAddress,
                            MT10NOECDataModel.MBR_MEASVALUE_CHN0,
                            MT10NOECDataModel.CHANNEL_TOTALNUM_SNRINPUT);
                            {
                                // default gives a zeroed value each time, so every entry has only
                                // the one field set below and all other fields zero.
                                DataUnion dataUnion = default(DataUnion);
                                for (int i = 0; i < MT10NOECDataModel.CHANNEL_TOTALNUM_SNRINPUT; i++)
                                {
                                    dataUnion = default(DataUnion);
                                    // Stores into the signed field. The cast reinterprets the 16
                                    // bits, so a register holding 0xFFFF arrives as -1 and 0x8000
                                    // as -32768.
                                    dataUnion.SHORT16_0 = (Int16)results[i];
                                    commResponse.data.Add(
                                            dataUnion);
                                }
                            }
                            // errorCode is set to 0 only after all registers are copied, so an
                            // error during the copy still reports -1.
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;

                            // Raised inside the try. If a handler throws, the catch below raises
                            // the event a second time for the same response, with the failure text
                            // but with errorCode still 0.
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10NOEC.GET_SOILTYPE:
                            // Reads REG_SNRUSRCFG_NUM registers starting at MBR_SOILTYPE. These go
                            // into the unsigned field, so 0xFFFF stays 65535.
                            results = modbusSerialMaster.ReadHoldingRegisters(
                            (byte)deviceCommParams.modbusAddress,
                            MT10NOECDataModel.MBR_SOILTYPE,
                            MT10NOECDataModel.REG_SNRUSRCFG_NUM);
                            {
                                DataUnion dataUnion = default(DataUnion);
                                for (int i = 0; i < MT10NOECDataModel.REG_SNRUSRCFG_NUM; i++)
                                {
                                    dataUnion = default(DataUnion);
                                    dataUnion.USHORT16_0 = (UInt16)results[i];
                                    commResponse.data.Add(
                                            dataUnion);
                                }
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10NOEC.SET_SOILTYPE:
                            {
                                // The buffer is sized to REG_SNRUSRCFG_NUM whatever the request
                                // carries. Fewer data items leave the trailing registers written
                                // as 0. More items make the array index throw before anything is
                                // sent, and the catch reports that as a failure.
                                UInt16[] results1 = new UInt16[MT10NOECDataModel.REG_SNRUSRCFG_NUM];
                                int j = 0;
                                foreach (DataUnion i in commRequest.data)
                                {
                                    results1[j] = (UInt16)i.USHORT16_0;
                                    j = j + 1;
                                }
                                UInt16 startAddress = MT10NOECDataModel.MBR_SOILTYPE;
                                // The whole block goes out as one Write Multiple Registers request
                                // starting at MBR_SOILTYPE.
                                modbusSerialMaster.WriteMultipleRegisters(
                                        (byte)deviceCommParams.modbusAddress,
                                        startAddress,
                                        results1);
                            }
                            // Success means the device acknowledged the write; the value is not
                            // read back here.
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10NOEC.GET_AQPARAMTYPE:
                            // Requests two registers starting at REG_SNRUSRCFG_AQ0PARAMTYPE; the
                            // loop below copies REG_AQPARAMTYPE_NUM of them into the response.
                            results = modbusSerialMaster.ReadHoldingRegisters(
                            (byte)deviceCommParams.modbusAddress,
                            MT10NOECDataModel.REG_SNRUSRCFG_AQ0PARAMTYPE,
                            2);
                            {
                                DataUnion dataUnion = default(DataUnion);
                                for (int i = 0; i < MT10NOECDataModel.REG_AQPARAMTYPE_NUM; i++)
                                {
                                    dataUnion = default(DataUnion);
                                    dataUnion.USHORT16_0 = (UInt16)results[i];
                                    commResponse.data.Add(
                                            dataUnion);
                                }
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10NOEC.SET_AQPARAMTYPE:
                            {
                                // Uses two registers, the same count the read case requests; a
                                // third data item throws before the write.
                                UInt16[] results1 = new UInt16[2];
                                int j = 0;
                                foreach (DataUnion i in commRequest.data)
                                {
                                    results1[j] = (UInt16)i.USHORT16_0;
                                    j = j + 1;
                                }
                                UInt16 startAddress = MT10NOECDataModel.REG_SNRUSRCFG_AQ0PARAMTYPE;
                                modbusSerialMaster.WriteMultipleRegisters(
                                        (byte)deviceCommParams.modbusAddress,
                                        startAddress,
                                        results1);
                            }
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10NOEC.GET_FACTORYRAWAD:
                            // Reads MBR_FACTORYMEAS_NUM registers starting at
                            // MBR_FACTORYMEAS_MSFACTORYRAWAD as unsigned values. This switch has
                            // no matching set command for them.
                            results = modbusSerialMaster.ReadHoldingRegisters(
                            (byte)deviceCommParams.modbusAddress,
                            MT10NOECDataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD,
                            MT10NOECDataModel.MBR_FACTORYMEAS_NUM);
                            {
                                DataUnion dataUnion = default(DataUnion);
                                for (int i = 0; i < MT10NOECDataModel.MBR_FACTORYMEAS_NUM; i++)
                                {
                                    dataUnion = default(DataUnion);
                                    dataUnion.USHORT16_0 = (UInt16)results[i];
                                    commResponse.data.Add(
                                            dataUnion);
                                }
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10NOEC.GET_ENGCALIBAIR:
                            // Single-register read. The one-pass loop yields a response with
                            // exactly one entry, in the same form as the multi-register cases.
                            results = modbusSerialMaster.ReadHoldingRegisters(
                            (byte)deviceCommParams.modbusAddress,
                            MT10NOECDataModel.MBR_ENGCALIB_AIR,
                            1);
                            {
                                DataUnion dataUnion = default(DataUnion);
                                for (int i = 0; i < 1; i++)
                                {
                                    dataUnion = default(DataUnion);
                                    dataUnion.USHORT16_0 = (UInt16)results[i];
                                    commResponse.data.Add(
                                            dataUnion);
                                }
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10NOEC.SET_ENGCALIBAIR:
                            {
                                // One-element buffer: only the first data item is written, and a
                                // second item throws before anything is sent. The single value
                                // still goes out as Write Multiple Registers with a count of 1.
                                UInt16[] results1 = new UInt16[1];
                                int j = 0;
                                foreach (DataUnion i in commRequest.data)
                                {
                                    results1[j] = (UInt16)i.USHORT16_0;
                                    j = j + 1;
                                }
                                UInt16 startAddress = MT10NOECDataModel.MBR_ENGCALIB_AIR;
                                modbusSerialMaster.WriteMultipleRegisters(
                                        (byte)deviceCommParams.modbusAddress,
                                        startAddress,
                                        results1);
                            }
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10NOEC.GET_ENGCALIBWATER:
                            // Same single-register read as the air value, at MBR_ENGCALIB_WATER;
                            // reading both values takes two separate requests.
                            results = modbusSerialMaster.ReadHoldingRegisters(
                            (byte)deviceCommParams.modbusAddress,
                            MT10NOECDataModel.MBR_ENGCALIB_WATER,
                            1);
                            {
                                DataUnion dataUnion = default(DataUnion);
                                for (int i = 0; i < 1; i++)
                                {
                                    dataUnion = default(DataUnion);
                                    dataUnion.USHORT16_0 = (UInt16)results[i];
                                    commResponse.data.Add(
                                            dataUnion);
                                }
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10NOEC.SET_ENGCALIBWATER:
                            {
                                // Same one-value rule as SET_ENGCALIBAIR. An empty data list
                                // leaves the buffer at its default, so 0 is written.
                                UInt16[] results1 = new UInt16[1];
                                int j = 0;
                                foreach (DataUnion i in commRequest.data)
                                {
                                    results1[j] = (UInt16)i.USHORT16_0;
                                    j = j + 1;
                                }
                                UInt16 startAddress = MT10NOECDataModel.MBR_ENGCALIB_WATER;
                                modbusSerialMaster.WriteMultipleRegisters(
                                        (byte)deviceCommParams.modbusAddress,
                                        startAddress,
                                        results1);
                            }
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10NOEC.GET_SENSORTYPE:
                            // Reads a single unsigned register at MBR_SENSORDEF_SENSORTYPE and
                            // passes the raw value on without any range check.
                            results = modbusSerialMaster.ReadHoldingRegisters(
                            (byte)deviceCommParams.modbusAddress,
                            MT10NOECDataModel.MBR_SENSORDEF_SENSORTYPE,
                            1);
                            {
                                DataUnion dataUnion = default(DataUnion);
                                for (int i = 0; i < 1; i++)
                                {
                                    dataUnion = default(DataUnion);
                                    dataUnion.USHORT16_0 = (UInt16)results[i];
                                    commResponse.data.Add(
                                            dataUnion);
                                }
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10NOEC.SET_SENSORTYPE:
                            {
                                // Writes one register at MBR_SENSORDEF_SENSORTYPE. As with the
                                // other one-value sets, nothing checks the value here, so any
                                // 16-bit number the caller puts in USHORT16_0 is sent.
                                UInt16[] results1 = new UInt16[1];
                                int j = 0;
                                foreach (DataUnion i in commRequest.data)
                                {
                                    results1[j] = (UInt16)i.USHORT16_0;
                                    j = j + 1;
                                }
                                UInt16 startAddress = MT10NOECDataModel.MBR_SENSORDEF_SENSORTYPE;
                                modbusSerialMaster.WriteMultipleRegisters(
                                        (byte)deviceCommParams.modbusAddress,
                                        startAddress,
                                        results1);
                            }
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10NOEC.GET_OUTPUTTYPE:
                            results = modbusSerialMaster.ReadHoldingRegisters(
                            (byte)deviceCommParams.modbusAddress,
                            MT10NOECDataModel.MBR_SENSORDEF_OUTPUTTYPE,
                            1);
                            {
                                DataUnion dataUnion = default(DataUnion);
                                for (int i = 0; i < 1; i++)
                                {
                                    dataUnion = default(DataUnion);
                                    dataUnion.USHORT16_0 = (UInt16)results[i];
                                    commResponse.data.Add(
                                            dataUnion);
                                }
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10NOEC.SET_OUTPUTTYPE:
                            {
                                UInt16[] results1 = new UInt16[1];
                                int j = 0;
                                foreach (DataUnion i in commRequest.data)
                                {
                                    results1[j] = (UInt16)i.USHORT16_0;
                                    j = j + 1;
                                }
                                UInt16 startAddress = MT10NOECDataModel.MBR_SENSORDEF_OUTPUTTYPE;
                                modbusSerialMaster.WriteMultipleRegisters(
                                        (byte)deviceCommParams.modbusAddress,
                                        startAddress,
                                        results1);
                            }
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10NOEC.GET_MSUPPERRANGE:
                            // The value at MBR_SENSORDEF_MSUPPERRANGE is read into the unsigned
                            // field, so it comes back in the range 0 to 65535.
                            results = modbusSerialMaster.ReadHoldingRegisters(
                            (byte)deviceCommParams.modbusAddress,
                            MT10NOECDataModel.MBR_SENSORDEF_MSUPPERRANGE,
                            1);
                            {
                                DataUnion dataUnion = default(DataUnion);
                                for (int i = 0; i < 1; i++)
                                {
                                    dataUnion = default(DataUnion);
                                    dataUnion.USHORT16_0 = (UInt16)results[i];
                                    commResponse.data.Add(
                                            dataUnion);
                                }
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10NOEC.SET_MSUPPERRANGE:
                            {
                                UInt16[] results1 = new UInt16[1];
                                int j = 0;
                                foreach (DataUnion i in commRequest.data)
                                {
                                    results1[j] = (UInt16)i.USHORT16_0;
                                    j = j + 1;
                                }
                                UInt16 startAddress = MT10NOECDataModel.MBR_SENSORDEF_MSUPPERRANGE;
                                modbusSerialMaster.WriteMultipleRegisters(
                                        (byte)deviceCommParams.modbusAddress,
                                        startAddress,
                                        results1);
                            }
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10NOEC.GET_USART:
                            // Reads MBR_USART_NUM registers starting at MBR_USART_ADDRESS into the
                            // signed field, unlike most reads, while SET_USART writes them from
                            // the unsigned field.
                            results = modbusSerialMaster.ReadHoldingRegisters(
                            (byte)deviceCommParams.modbusAddress,
                            MT10NOECDataModel.MBR_USART_ADDRESS,
                            MT10NOECDataModel.MBR_USART_NUM);
                            {
                                DataUnion dataUnion = default(DataUnion);
                                for (int i = 0; i < MT10NOECDataModel.MBR_USART_NUM; i++)
                                {
                                    dataUnion = default(DataUnion);
                                    dataUnion.SHORT16_0 = (Int16)results[i];
                                    commResponse.data.Add(
                                            dataUnion);
                                }
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10NOEC.SET_USART:
                            {
                                UInt16[] results1 = new UInt16[MT10NOECDataModel.MBR_USART_NUM];
                                // Uses an indexed copy instead of foreach. The request must carry
                                // at least MBR_USART_NUM items, or the index throws and the
                                // failure event is sent; extra items are ignored.
                                for (int j = 0; j < MT10NOECDataModel.MBR_USART_NUM; j++)
                                {
                                    results1[j] = (UInt16)commRequest.data[j].USHORT16_0;
                                }
                                UInt16 startAddress = MT10NOECDataModel.MBR_USART_ADDRESS;
                                //! ! ! increase timeout to 1s to avoid fail if changing baudrates
                                int old_wtimeout = modbusSerialMaster.Transport.WriteTimeout;
                                int old_rtimeout = modbusSerialMaster.Transport.ReadTimeout;
                                // The saved values go back in the finally, so the 1000 ms limits
                                // cover only this one write. Later requests wait the configured
                                // commTimeout again.
                                modbusSerialMaster.Transport.WriteTimeout = 1000;
                                modbusSerialMaster.Transport.ReadTimeout = 1000;
                                try
                                {
                                    // The port keeps the settings it was opened with; nothing in
                                    // DoWork reconfigures it after this write.
                                    modbusSerialMaster.WriteMultipleRegisters(
                                            (byte)deviceCommParams.modbusAddress,
                                            startAddress,
                                            results1);
                                }
                                finally
                                {
                                    //! ! ! resume original value
                                    modbusSerialMaster.Transport.WriteTimeout = old_wtimeout;
                                    modbusSerialMaster.Transport.ReadTimeout = old_rtimeout;
                                }
                            }
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10NOEC.GET_DEVICE_NAMEVERSION:
                            // Reads MBR_DEVICE_NAMEVERSION_NUM registers starting at
                            // MBR_DEVICE_MODULENAME1 as signed values. Each register becomes one
                            // entry, with no decoding here.
                            results = modbusSerialMaster.ReadHoldingRegisters(
                            (byte)deviceCommParams.modbusAddress,
                            MT10NOECDataModel.MBR_DEVICE_MODULENAME1,
                            MT10NOECDataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            {
                                DataUnion dataUnion = default(DataUnion);
                                for (int i = 0; i < MT10NOECDataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                                {
                                    dataUnion = default(DataUnion);
                                    dataUnion.SHORT16_0 = (Int16)results[i];
                                    commResponse.data.Add(
                                            dataUnion);
                                }
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10NOEC.GET_MODINFO:
                            // Reads MBR_D_MODINFO_NUM registers starting at MBR_D_MODINFO_YYYY,
                            // also into the signed field.
                            results = modbusSerialMaster.ReadHoldingRegisters(
                            (byte)deviceCommParams.modbusAddress,
                            MT10NOECDataModel.MBR_D_MODINFO_YYYY,
                            MT10NOECDataModel.MBR_D_MODINFO_NUM);
                            {
                                DataUnion dataUnion = default(DataUnion);
                                for (int i = 0; i < MT10NOECDataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    dataUnion = default(DataUnion);
                                    dataUnion.SHORT16_0 = (Int16)results[i];
                                    commResponse.data.Add(
                                            dataUnion);
                                }
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10NOEC.SET_MODINFO:
                            {
                                // Same indexed copy as SET_USART: at least MBR_D_MODINFO_NUM items
                                // are required, and any beyond that are ignored.
                                UInt16[] results1 = new UInt16[MT10NOECDataModel.MBR_D_MODINFO_NUM];
                                for (int j = 0; j < MT10NOECDataModel.MBR_D_MODINFO_NUM; j++)
                                {
                                    results1[j] = (UInt16)commRequest.data[j].USHORT16_0;
                                }
                                UInt16 startAddress = MT10NOECDataModel.MBR_D_MODINFO_YYYY;
                                //! ! ! increase timeout to 1s to avoid fail if changing baudrates
                                int old_wtimeout = modbusSerialMaster.Transport.WriteTimeout;
                                int old_rtimeout = modbusSerialMaster.Transport.ReadTimeout;
                                // The same 1 s timeout window as SET_USART applies, and the
                                // previous values are restored after the write, even if it fails.
                                modbusSerialMaster.Transport.WriteTimeout = 1000;
                                modbusSerialMaster.Transport.ReadTimeout = 1000;
                                try
                                {
                                    modbusSerialMaster.WriteMultipleRegisters(
                                            (byte)deviceCommParams.modbusAddress,
                                            startAddress,
                                            results1);
                                }
                                finally
                                {
                                    //! ! ! resume original value
                                    modbusSerialMaster.Transport.WriteTimeout = old_wtimeout;
                                    modbusSerialMaster.Transport.ReadTimeout = old_rtimeout;
                                }
                            }
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10NOEC.SET_DEBUGENABLE_PASSWORD:
                            {
                                // Write-only: no case reads these registers back. The buffer is
                                // MBR_D_DEBUGENABLE_PASSWORD_NUM long, so a shorter request leaves
                                // the remaining registers written as 0.
                                UInt16[] results1 = new UInt16[MT10NOECDataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                                int j = 0;
                                foreach (DataUnion i in commRequest.data)
                                {
                                    results1[j] = (UInt16)i.USHORT16_0;
                                    j = j + 1;
                                }
                                UInt16 startAddress = MT10NOECDataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                                modbusSerialMaster.WriteMultipleRegisters(
                                        (byte)deviceCommParams.modbusAddress,
                                        startAddress,
                                        results1);
                            }
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10NOEC.GET_DACCALIB:
                            // Reads MBR_DACCALIBIDX_NUM registers starting at MBR_DACCALIBIDX_VLOT
                            // as unsigned values.
                            results = modbusSerialMaster.ReadHoldingRegisters(
                            (byte)deviceCommParams.modbusAddress,
                            MT10NOECDataModel.MBR_DACCALIBIDX_VLOT,
                            MT10NOECDataModel.MBR_DACCALIBIDX_NUM);
                            {
                                DataUnion dataUnion = default(DataUnion);
                                for (int i = 0; i < MT10NOECDataModel.MBR_DACCALIBIDX_NUM; i++)
                                {
                                    dataUnion = default(DataUnion);
                                    dataUnion.USHORT16_0 = (UInt16)results[i];
                                    commResponse.data.Add(
                                            dataUnion);
                                }
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10NOEC.SET_DACCALIB:
                            {
                                // Unlike the other set cases, the address comes from the request's
                                // startReference, so the caller picks which register changes. Only
                                // the first data item is used, and an empty list throws.
                                UInt16 i = commRequest.data[0].USHORT16_0;
                                // Write Single Register sends one value to one address, with no
                                // count.
                                modbusSerialMaster.WriteSingleRegister(
                                        (byte)deviceCommParams.modbusAddress,
                                        commRequest.startReference,
                                        i);
                            }
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10NOEC.GET_DACMODE:
                            // Reads MBR_DACMODE_NUM registers starting at MBR_DACMODE.
                            results = modbusSerialMaster.ReadHoldingRegisters(
                            (byte)deviceCommParams.modbusAddress,
                            MT10NOECDataModel.MBR_DACMODE,
                            MT10NOECDataModel.MBR_DACMODE_NUM);
                            {
                                DataUnion dataUnion = default(DataUnion);
                                for (int i = 0; i < MT10NOECDataModel.MBR_DACMODE_NUM; i++)
                                {
                                    dataUnion = default(DataUnion);
                                    dataUnion.USHORT16_0 = (UInt16)results[i];
                                    commResponse.data.Add(
                                            dataUnion);
                                }
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10NOEC.SET_DACMODE:
                            {
                                // Only the register at MBR_DACMODE is written, from the first data
                                // item. An empty data list throws and is reported as a failure.
                                UInt16 i = commRequest.data[0].USHORT16_0;
                                modbusSerialMaster.WriteSingleRegister(
                                        (byte)deviceCommParams.modbusAddress,
                                        MT10NOECDataModel.MBR_DACMODE,
                                        i);
                            }
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10NOEC.GET_EPCALIBSEG:
                            // Reads MBR_VWCUDF_SEG_NUM registers starting at MBR_VWCUDF_SEG0 as
                            // unsigned values.
                            results = modbusSerialMaster.ReadHoldingRegisters(
                            (byte)deviceCommParams.modbusAddress,
                            MT10NOECDataModel.MBR_VWCUDF_SEG0,
                            MT10NOECDataModel.MBR_VWCUDF_SEG_NUM);
                            {
                                DataUnion dataUnion = default(DataUnion);
                                for (int i = 0; i < MT10NOECDataModel.MBR_VWCUDF_SEG_NUM; i++)
                                {
                                    dataUnion = default(DataUnion);
                                    dataUnion.USHORT16_0 = (UInt16)results[i];
                                    commResponse.data.Add(
                                            dataUnion);
                                }
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10NOEC.SET_EPCALIBSEG:
                            {
                                // Same fixed-size rule as the other block writes: it takes up to
                                // MBR_VWCUDF_SEG_NUM items, and missing ones are written as 0.
                                UInt16[] results1 = new UInt16[MT10NOECDataModel.MBR_VWCUDF_SEG_NUM];
                                int j = 0;
                                foreach (DataUnion i in commRequest.data)
                                {
                                    results1[j] = (UInt16)i.USHORT16_0;
                                    j = j + 1;
                                }
                                UInt16 startAddress = MT10NOECDataModel.MBR_VWCUDF_SEG0;
                                modbusSerialMaster.WriteMultipleRegisters(
                                        (byte)deviceCommParams.modbusAddress,
                                        startAddress,
                                        results1);
                            }
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10NOEC.GET_EPCALIBSEGCOFF:
                            // Reads MBR_VWCUDF_COFF_NUM registers starting at MBR_VWCUDF_COFF00 as
                            // unsigned values.
                            results = modbusSerialMaster.ReadHoldingRegisters(
                            (byte)deviceCommParams.modbusAddress,
                            MT10NOECDataModel.MBR_VWCUDF_COFF00,
                            MT10NOECDataModel.MBR_VWCUDF_COFF_NUM);
                            {
                                DataUnion dataUnion = default(DataUnion);
                                for (int i = 0; i < MT10NOECDataModel.MBR_VWCUDF_COFF_NUM; i++)
                                {
                                    dataUnion = default(DataUnion);
                                    dataUnion.USHORT16_0 = (UInt16)results[i];
                                    commResponse.data.Add(
                                            dataUnion);
                                }
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10NOEC.SET_EPCALIBSEGCOFF:
                            {
                                // The buffer is sized by MBR_VWCUDF_COFF_NUM. Items are written in
                                // list order, starting at MBR_VWCUDF_COFF00.
                                UInt16[] results1 = new UInt16[MT10NOECDataModel.MBR_VWCUDF_COFF_NUM];
                                int j = 0;
                                foreach (DataUnion i in commRequest.data)
                                {
                                    results1[j] = (UInt16)i.USHORT16_0;
                                    j = j + 1;
                                }
                                UInt16 startAddress = MT10NOECDataModel.MBR_VWCUDF_COFF00;
                                modbusSerialMaster.WriteMultipleRegisters(
                                        (byte)deviceCommParams.modbusAddress,
                                        startAddress,
                                        results1);
                            }
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10NOEC.GET_TEMPCALIB:
                            // Reads REG_ENGCALIB_TEMPNUM registers starting at REG_ENGCALIB_TEMP
                            // as unsigned values.
                            results = modbusSerialMaster.ReadHoldingRegisters(
                            (byte)deviceCommParams.modbusAddress,
                            MT10NOECDataModel.REG_ENGCALIB_TEMP,
                            MT10NOECDataModel.REG_ENGCALIB_TEMPNUM);
                            {
                                DataUnion dataUnion = default(DataUnion);
                                for (int i = 0; i < MT10NOECDataModel.REG_ENGCALIB_TEMPNUM; i++)
                                {
                                    dataUnion = default(DataUnion);
                                    dataUnion.USHORT16_0 = (UInt16)results[i];
                                    commResponse.data.Add(
                                            dataUnion);
                                }
                            }
                            // This case and SET_TEMPCALIB use their own success texts. errorCode 0
                            // is the marker that every success path shares.
                            commResponse.errorText = "读取温度校准成功";
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10NOEC.SET_TEMPCALIB:
                            {
                                UInt16[] results1 = new UInt16[MT10NOECDataModel.REG_ENGCALIB_TEMPNUM];
                                int j = 0;
                                foreach (DataUnion i in commRequest.data)
                                {
                                    results1[j] = (UInt16)i.USHORT16_0;
                                    j = j + 1;
                                }
                                UInt16 startAddress = MT10NOECDataModel.REG_ENGCALIB_TEMP;
                                modbusSerialMaster.WriteMultipleRegisters(
                                        (byte)deviceCommParams.modbusAddress,
                                        startAddress,
                                        results1);
                            }
                            commResponse.errorText = "设置温度校准成功";
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10NOEC.GET_ECCALIB:
                            // Reads REG_ECCALIB_ECNUM registers starting at REG_ECCALIB_EC0;
                            // SET_ECCALIB writes into this same block one register at a time.
                            results = modbusSerialMaster.ReadHoldingRegisters(
                            (byte)deviceCommParams.modbusAddress,
                            MT10NOECDataModel.REG_ECCALIB_EC0,
                            MT10NOECDataModel.REG_ECCALIB_ECNUM);
                            {
                                DataUnion dataUnion = default(DataUnion);
                                // Loops over results.Length rather than the requested count, so
                                // the response holds however many values the master returned.
                                for (int i = 0; i < results.Length; i++)
                                {
                                    dataUnion = default(DataUnion);
                                    dataUnion.USHORT16_0 = (UInt16)results[i];
                                    commResponse.data.Add(
                                            dataUnion);
                                }
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10NOEC.SET_ECCALIB:
                            {
                                UInt16[] results1 = new UInt16[1];
                                int channel = commRequest.channel;
                                int j = 0;
                                foreach (DataUnion i in commRequest.data)
                                {
                                    results1[j] = (UInt16)i.USHORT16_0;
                                    j = j + 1;
                                }
                                // The target register is offset by the request's channel: with
                                // channel 2 the write goes to REG_ECCALIB_EC0 + 2. In an unchecked
                                // context both casts wrap, so a negative or oversized channel
                                // lands on another address instead of throwing.
                                UInt16 startAddress = (UInt16)(MT10NOECDataModel.REG_ECCALIB_EC0 + (UInt16)channel);
                                // Only results1[0] is sent, so each request changes one channel. A
                                // second data item throws while the buffer is being filled.
                                modbusSerialMaster.WriteSingleRegister(
                                        (byte)deviceCommParams.modbusAddress,
                                        startAddress,
                                        results1[0]);
                            }
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10NOEC.GET_ECUPPERRANGE:
                            // Reads one unsigned register at MBR_SENSORDEF_ECUPPERRANGE.
                            results = modbusSerialMaster.ReadHoldingRegisters(
                            (byte)deviceCommParams.modbusAddress,
                            MT10NOECDataModel.MBR_SENSORDEF_ECUPPERRANGE,
                            1);
                            {
                                DataUnion dataUnion = default(DataUnion);
                                for (int i = 0; i < 1; i++)
                                {
                                    dataUnion = default(DataUnion);
                                    dataUnion.USHORT16_0 = (UInt16)results[i];
                                    commResponse.data.Add(
                                            dataUnion);
                                }
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10NOEC.SET_ECUPPERRANGE:
                            {
                                UInt16[] results1 = new UInt16[1];
                                int j = 0;
                                foreach (DataUnion i in commRequest.data)
                                {
                                    results1[j] = (UInt16)i.USHORT16_0;
                                    j = j + 1;
                                }
                                UInt16 startAddress = MT10NOECDataModel.MBR_SENSORDEF_ECUPPERRANGE;
                                modbusSerialMaster.WriteMultipleRegisters(
                                        (byte)deviceCommParams.modbusAddress,
                                        startAddress,
                                        results1);
                            }
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10NOEC.GET_VWCECCOMPENSATE:
                            // Reads one unsigned register at MBR_SENSORDEF_VWCECCOMPENSATE;
                            // SET_VWCECCOMPENSATE below writes the same address.
                            results = modbusSerialMaster.ReadHoldingRegisters(
                            (byte)deviceCommParams.modbusAddress,
                            MT10NOECDataModel.MBR_SENSORDEF_VWCECCOMPENSATE,
                            1);
                            {
                                DataUnion dataUnion = default(DataUnion);
                                for (int i = 0; i < 1; i++)
                                {
                                    dataUnion = default(DataUnion);
                                    dataUnion.USHORT16_0 = (UInt16)results[i];
                                    commResponse.data.Add(
                                            dataUnion);
                                }
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10NOEC.SET_VWCECCOMPENSATE:
                            {
                                UInt16[] results1 = new UInt16[1];
                                int j = 0;
                                foreach (DataUnion i in commRequest.data)
                                {
                                    results1[j] = (UInt16)i.USHORT16_0;
                                    j = j + 1;
                                }
                                UInt16 startAddress = MT10NOECDataModel.MBR_SENSORDEF_VWCECCOMPENSATE;
                                modbusSerialMaster.WriteMultipleRegisters(
                                        (byte)deviceCommParams.modbusAddress,
                                        startAddress,
                                        results1);
                            }
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10NOEC.GET_TEMPSENSORSEL:
                            // Reads one unsigned register at MBR_SENSORDEF_TEMPSENSORSEL.
                            results = modbusSerialMaster.ReadHoldingRegisters(
                            (byte)deviceCommParams.modbusAddress,
                            MT10NOECDataModel.MBR_SENSORDEF_TEMPSENSORSEL,
                            1);
                            {
                                DataUnion dataUnion = default(DataUnion);
                                for (int i = 0; i < 1; i++)
                                {
                                    dataUnion = default(DataUnion);
                                    dataUnion.USHORT16_0 = (UInt16)results[i];
                                    commResponse.data.Add(
                                            dataUnion);
                                }
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10NOEC.SET_TEMPSENSORSEL:
                            {
                                // Same one-value buffer rule as the other single sets, written at
                                // MBR_SENSORDEF_TEMPSENSORSEL.
                                UInt16[] results1 = new UInt16[1];
                                int j = 0;
                                foreach (DataUnion i in commRequest.data)
                                {
                                    results1[j] = (UInt16)i.USHORT16_0;
                                    j = j + 1;
                                }
                                UInt16 startAddress = MT10NOECDataModel.MBR_SENSORDEF_TEMPSENSORSEL;
                                modbusSerialMaster.WriteMultipleRegisters(
                                        (byte)deviceCommParams.modbusAddress,
                                        startAddress,
                                        results1);
                            }
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // No event is raised here, so a command without a case gets no response.
                        // The request has still been taken off the user queue, or it stays in the
                        // common rotation.
                        default:
                            break;
                    }
                }
                catch (System.TimeoutException ex)
                {
                    // errorCode keeps its -1 from initialisation, and ex.Message is appended so
                    // the handler can show the cause. Any data added before the throw stays in the
                    // response. The same failure prefix is used whether the request was a read or
                    // a write.
                    commResponse.errorText = "读取失败" + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (Exception ex)
                {
                    // Catches every other exception, such as Modbus exception replies from the
                    // device, index errors from request data of the wrong length, and exceptions
                    // thrown by MessageSend handlers on the success path. This keeps one bad
                    // request from ending the loop. A handler that throws during this failure
                    // event is not caught; that exception ends DoWork, and the finally closes the
                    // port.
                    commResponse.errorText = "读取失败" + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
            }
            }
            finally
            {
                // Reached when the loop ends, after RequestStop or an exception. Closing the port
                // here frees it so it can be opened again.
                serialPort.Close();
            }
        }

        /// <summary>
        /// Only sets the flag and returns at once. DoWork stops after the transaction in progress,
        /// which can last through its timeout and retries, or after its current 50 ms sleep. The
        /// port is closed only then, so code that needs the port again has to wait for the thread
        /// running DoWork to finish.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
