/*
 * Runs one worker loop that talks Modbus RTU over a serial port to an SR10 device and publishes
 * each result through the MessageSend event. Other threads queue work with AddUserRequest, a
 * one-shot first-in-first-out queue, and AddCommonRequest, a deduplicated set of commands that are
 * polled in turn whenever no user request waits. DoWork blocks until stopped, so it runs on a
 * thread apart from the callers: it opens the port, takes one request per pass, maps its command
 * to a register read or write, and wraps the outcome in a CommResponse. Each list is guarded by
 * its own SyncRoot lock, and RequestStop sets a volatile flag that ends the loop and closes the
 * port.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Threading;
using System.Windows.Forms;
using Com.DrasaRen.MSOneSet.Common;
using System.IO.Ports;

namespace Com.DrasaRen.MSOneSet.GUI.SR10
{
    public class CommSrviceSR10
    {
        /// <summary>
        /// DoWork reads the port, framing, timeout and retry settings from this object once when it
        /// starts, but reads modbusAddress again for every request.
        /// </summary>
        private DeviceCommParams deviceCommParams;
        /// <summary>
        /// One-shot requests, taken from the front and removed when taken, so each is sent at most
        /// once and always ahead of any polled request.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Polled requests that nothing here removes; DoWork cycles through them, and
        /// AddCommonRequest keeps at most one entry per command value.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        /// <summary>
        /// Backing delegate for MessageSend, changed only through the compare-and-swap loops in the
        /// event accessors, so concurrent subscribe and unsubscribe calls do not lose each other's
        /// changes.
        /// </summary>
        private MessageEventHandler messageSendHandler;
        public Thread sendthread;
        /// <summary>
        /// Volatile so the worker thread sees the write from RequestStop without caching it; it is
        /// checked only at the top of each loop pass, so a request already being sent finishes
        /// first.
        /// </summary>
        private volatile bool _shouldStop;
        /// <summary>
        /// Stores the settings only; the serial port is not opened until DoWork runs.
        /// </summary>
        public CommSrviceSR10(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// Takes the same SyncRoot lock that DoWork takes when dequeuing, so adds from other
        /// threads are serialized with the worker. Unlike common requests, duplicates are kept here
        /// and each is sent.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {

            lock (((ICollection)listUserRequest).SyncRoot)
            {
                this.listUserRequest.Add(commRequest);
            }
        }
        /// <summary>
        /// If an entry with the same command already exists, the new request is dropped, so its
        /// data or startReference never replaces the first one; adding GET_MEASVALUE twice, for
        /// example, leaves a single entry that is polled.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            
            lock (((ICollection)listCommonRequest).SyncRoot)
            {
                IList found = this.listCommonRequest.Where(p => p.command == commRequest.command).ToList();
                if (found == null || found.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }
        public event MessageEventHandler MessageSend
        {
            // Lock-free add: read the current delegate, build the combined one, and install it
            // with CompareExchange only if the field still holds the value read; if another thread
            // changed it meanwhile, CompareExchange returns that newer value and the loop retries
            // with it.
            add
            {
                MessageEventHandler handler2;
                MessageEventHandler messageSend = messageSendHandler;
                do
                {
                    handler2 = messageSend;
                    MessageEventHandler handler3 = (MessageEventHandler)Delegate.Combine(handler2, value);
                    messageSend = Interlocked.CompareExchange<MessageEventHandler>(ref messageSendHandler, handler3, handler2);
                }
                while (messageSend != handler2);
            }
            // Same retry pattern as add, using Delegate.Remove; removing a handler that was never
            // added yields the same chain, so the swap succeeds and the loop ends after one pass.
            remove
            {
                MessageEventHandler handler2;
                MessageEventHandler messageSend = messageSendHandler;
                do
                {
                    handler2 = messageSend;
                    MessageEventHandler handler3 = (MessageEventHandler)Delegate.Remove(handler2, value);
                    messageSend = Interlocked.CompareExchange<MessageEventHandler>(ref messageSendHandler, handler3, handler2);
                }
                while (messageSend != handler2);
            }
        }
        /// <summary>
        /// Handlers run synchronously on the calling thread, which for the responses in this class
        /// is the DoWork thread, so a slow handler delays the next Modbus request. Copying the
        /// field to a local first means an unsubscribe between the null check and the call cannot
        /// leave a null to invoke.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            MessageEventHandler handler = messageSendHandler;
            if (handler != null)
            {
                handler(sender, e);
            }
        }
        /// <summary>
        /// Opens the port, builds an RTU master on it, then takes one request per pass until
        /// RequestStop. Each handled command produces exactly one MessageSend call, on success or
        /// failure; a command with no matching case sends nothing and the loop moves on. An
        /// exception from opening the port is thrown before the try block and reaches the caller.
        /// </summary>
        public void DoWork()
        {
            SerialPort comPort = null;
            comPort = new SerialPort(deviceCommParams.commPort);
            comPort.BaudRate = deviceCommParams.commBaudrate;
            comPort.DataBits = deviceCommParams.commDatabits;
            comPort.Parity = deviceCommParams.commParity;
            comPort.StopBits = deviceCommParams.commStopbits;
            comPort.Open();

            // Wraps the open port in an RTU master; every read and write below goes through this
            // one object, and only this thread uses it.
            Modbus.Device.IModbusSerialMaster commClient = Modbus.Device.ModbusSerialMaster.CreateRtu(comPort);
            // ReadTimeout and Retries come from the settings, and WaitToRetryMilliseconds sets a
            // 50 ms pause; together they govern how the transport repeats a failed exchange before
            // an exception reaches the catch blocks below.
            commClient.Transport.ReadTimeout = deviceCommParams.commTimeout;
            commClient.Transport.Retries = deviceCommParams.commRetryCount;
            commClient.Transport.WaitToRetryMilliseconds = 50;
            // Round-robin cursor into listCommonRequest, kept across passes. With three common
            // requests the passes send items 0, 1 and 2; after item 2 the index becomes 3, which
            // is not less than Count, so it resets to 0.
            int index = 0;
            try
            {
            while (!_shouldStop)
            {

                ushort[] registers = null;

                CommRequest commRequest = null;
                // User requests are checked first under their own lock; the common list is
                // consulted only when none was waiting, so a steady stream of user requests pauses
                // polling.
                lock (((ICollection)listUserRequest).SyncRoot)
                {
                    if (this.listUserRequest.Count > 0)
                    {
                        commRequest = listUserRequest[0];
                        this.listUserRequest.RemoveAt(0);

                    }
                }

                if (commRequest == null)
                {
                    lock (((ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // The wrap check runs right after the increment, so the index is in
                            // range on the next pass; the list only grows, so an index in range
                            // stays in range.
                            commRequest = listCommonRequest[index++];

                            if (index >= listCommonRequest.Count)
                            {
                                index = 0;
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
                // Every response starts with the request's command and errorCode -1; only a case
                // that completes sets 0, which is how a listener tells success from failure.
                CommResponse commResponse = new CommResponse();
                commResponse.command = commRequest.command;
                commResponse.errorCode = -1; //for init
                try
                {
                    // Each case either reads a fixed register block and copies it into
                    // commResponse.data in register order, or fills a register buffer from
                    // commRequest.data and writes it; the slave address is modbusAddress cast to a
                    // byte.
                    switch ((ENUM_COMMAND_SR10)commRequest.command)
                    {
                        case ENUM_COMMAND_SR10.GET_MEASVALUE:
                            // Measured values come from input registers, unlike the other reads,
                            // which use holding registers. Each word is cast to short, so a raw
                            // 0xFFFF becomes -1 and 0x8000 becomes -32768.
                            registers = commClient.ReadInputRegisters((byte)deviceCommParams.modbusAddress, SR10DataModel.MBR_MEASVALUE_CHN0, SR10DataModel.CHANNEL_TOTALNUM_SNRINPUT);

                            DataUnion smpDataSNR;
                            for (int i = 0; i < SR10DataModel.CHANNEL_TOTALNUM_SNRINPUT; i++)
                            {
                                smpDataSNR = new DataUnion();
                                smpDataSNR.SHORT16_0 = (short)registers[i];
                                commResponse.data.Add(smpDataSNR);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SR10.GET_FACTORYRAWAD:
                            // Factory raw A/D words are stored unsigned in USHORT16_0, so 0xFFFF
                            // stays 65535.
                            registers = commClient.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SR10DataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD, SR10DataModel.MBR_FACTORYMEAS_NUM);
                            DataUnion smpDataRawad;
                            for (int i = 0; i < SR10DataModel.MBR_FACTORYMEAS_NUM; i++)
                            {
                                smpDataRawad = new DataUnion();
                                smpDataRawad.USHORT16_0 = registers[i];

                                commResponse.data.Add(smpDataRawad);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SR10.GET_ENGCALIBAIR:
                            // Reads one holding register; the one-pass loop leaves exactly one
                            // item in the response data. The water, sensor type, output type and
                            // upper range reads below follow the same pattern at their own
                            // addresses.
                            registers = commClient.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SR10DataModel.REG_ENGCALIB_SRADCLO, 1);

                            smpDataRawad = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                smpDataRawad = new DataUnion();
                                smpDataRawad.USHORT16_0 = registers[i];
                                commResponse.data.Add(smpDataRawad);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SR10.SET_ENGCALIBAIR:

                            // The buffer holds one register filled from the request's data, so the
                            // request carries the single value to write; any exception raised
                            // while filling it or writing is reported through the catch blocks
                            // with errorCode -1.
                            registers = new ushort[1];

                            for (int i = 0; i < commRequest.data.Count; i++)
                            {
                                DataUnion dataModel = commRequest.data[i];
                                registers[i] = dataModel.USHORT16_0;

                            }
                            ushort startAddress = SR10DataModel.REG_ENGCALIB_SRADCLO;

                            // Uses the multiple-registers write even for one word. Success is
                            // reported only after the call returns without an exception.
                            commClient.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, registers);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SR10.GET_ENGCALIBWATER:
                            registers = commClient.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SR10DataModel.REG_ENGCALIB_SRADCHI, 1);

                            smpDataRawad = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                smpDataRawad = new DataUnion();
                                smpDataRawad.USHORT16_0 = registers[i];
                                commResponse.data.Add(smpDataRawad);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SR10.SET_ENGCALIBWATER:

                            // Mirrors SET_ENGCALIBAIR but targets REG_ENGCALIB_SRADCHI.
                            // startAddress was declared in the air case and is reused here, which
                            // C# allows because the cases share one switch block.
                            registers = new ushort[1];

                            for (int i = 0; i < commRequest.data.Count; i++)
                            {
                                DataUnion dataModel = commRequest.data[i];
                                registers[i] = dataModel.USHORT16_0;

                            }
                            startAddress = SR10DataModel.REG_ENGCALIB_SRADCHI;

                            commClient.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, registers);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SR10.GET_SENSORTYPE:
                            registers = commClient.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SR10DataModel.MBR_SENSORDEF_SENSORTYPE, 1);

                            smpDataRawad = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                smpDataRawad = new DataUnion();
                                smpDataRawad.USHORT16_0 = registers[i];
                                commResponse.data.Add(smpDataRawad);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SR10.SET_SENSORTYPE:

                            registers = new ushort[1];

                            for (int i = 0; i < commRequest.data.Count; i++)
                            {
                                DataUnion dataModel = commRequest.data[i];
                                registers[i] = dataModel.USHORT16_0;

                            }
                            startAddress = SR10DataModel.MBR_SENSORDEF_SENSORTYPE;

                            commClient.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, registers);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SR10.GET_OUTPUTTYPE:
                            registers = commClient.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SR10DataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);

                            smpDataRawad = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                smpDataRawad = new DataUnion();
                                smpDataRawad.USHORT16_0 = registers[i];
                                commResponse.data.Add(smpDataRawad);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SR10.SET_OUTPUTTYPE:

                            registers = new ushort[1];

                            for (int i = 0; i < commRequest.data.Count; i++)
                            {
                                DataUnion dataModel = commRequest.data[i];
                                registers[i] = dataModel.USHORT16_0;

                            }
                            startAddress = SR10DataModel.MBR_SENSORDEF_OUTPUTTYPE;

                            commClient.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, registers);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SR10.GET_MSUPPERRANGE:
                            registers = commClient.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SR10DataModel.MBR_SENSORDEF_MSUPPERRANGE, 1);

                            smpDataRawad = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                smpDataRawad = new DataUnion();
                                smpDataRawad.USHORT16_0 = registers[i];
                                commResponse.data.Add(smpDataRawad);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SR10.SET_MSUPPERRANGE:

                            registers = new ushort[1];

                            for (int i = 0; i < commRequest.data.Count; i++)
                            {
                                DataUnion dataModel = commRequest.data[i];
                                registers[i] = dataModel.USHORT16_0;

                            }
                            startAddress = SR10DataModel.MBR_SENSORDEF_MSUPPERRANGE;

                            commClient.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, registers);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SR10.GET_USART:
                            // The serial settings block is read as MBR_USART_NUM consecutive
                            // holding registers and stored as signed shorts.
                            registers = commClient.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SR10DataModel.MBR_USART_ADDRESS, SR10DataModel.MBR_USART_NUM);

                            DataUnion smpDataUsart;
                            for (int i = 0; i < SR10DataModel.MBR_USART_NUM; i++)
                            {
                                smpDataUsart = new DataUnion();
                                smpDataUsart.SHORT16_0 = (short)registers[i];
                                commResponse.data.Add(smpDataUsart);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SR10.SET_USART:

                            // Both the buffer and the loop use MBR_USART_NUM, so the request must
                            // carry at least that many data items; extra items are ignored and
                            // fewer cause an exception reported as a failure.
                            registers = new ushort[SR10DataModel.MBR_USART_NUM];

                            for (int i = 0; i < SR10DataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion dataModel = commRequest.data[i];
                                registers[i] = dataModel.USHORT16_0;

                            }
                            startAddress = SR10DataModel.MBR_USART_ADDRESS;
                            // Saves the configured timeouts and applies 1000 ms for this write
                            // only; the finally block restores them whether the write succeeds or
                            // throws, so later requests keep the commTimeout set when DoWork
                            // started.
                            int oldWriteTimeout = commClient.Transport.WriteTimeout;
                            int oldReadTimeout = commClient.Transport.ReadTimeout;
                            commClient.Transport.WriteTimeout = 1000;
                            commClient.Transport.ReadTimeout = 1000;
                            try
                            {
                                commClient.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, registers);
                            }
                            finally
                            {
                                commClient.Transport.WriteTimeout = oldWriteTimeout;
                                commClient.Transport.ReadTimeout = oldReadTimeout;
                            }

                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SR10.GET_DEVICE_NAMEVERSION:
                            // The name and version words are passed on as signed shorts; this
                            // class does no decoding of them.
                            registers = commClient.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SR10DataModel.MBR_DEVICE_MODULENAME1, SR10DataModel.MBR_DEVICE_NAMEVERSION_NUM);

                            DataUnion ss;
                            for (int i = 0; i < SR10DataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                            {
                                ss = new DataUnion();
                                ss.SHORT16_0 = (short)registers[i];
                                commResponse.data.Add(ss);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SR10.GET_MODINFO:
                            // The module info block is read starting at MBR_D_MODINFO_YYYY for
                            // MBR_D_MODINFO_NUM registers, stored as signed shorts.
                            registers = commClient.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SR10DataModel.MBR_D_MODINFO_YYYY, SR10DataModel.MBR_D_MODINFO_NUM);

                            DataUnion dataModInfo;
                            for (int i = 0; i < SR10DataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                dataModInfo = new DataUnion();
                                dataModInfo.SHORT16_0 = (short)registers[i];
                                commResponse.data.Add(dataModInfo);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SR10.SET_MODINFO:
                            // Like SET_USART, this fills exactly MBR_D_MODINFO_NUM registers from
                            // the request's data, so a request with fewer items ends in an
                            // exception reported as a failure.
                            registers = new ushort[SR10DataModel.MBR_D_MODINFO_NUM];

                            for (int i = 0; i < SR10DataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion dataModel = commRequest.data[i];
                                registers[i] = dataModel.USHORT16_0;

                            }
                            startAddress = SR10DataModel.MBR_D_MODINFO_YYYY;
                            oldWriteTimeout = commClient.Transport.WriteTimeout;
                            oldReadTimeout = commClient.Transport.ReadTimeout;
                            // Like the serial-settings write, this uses a temporary 1000 ms
                            // timeout and restores the configured ones after the write.
                            commClient.Transport.WriteTimeout = 1000;
                            commClient.Transport.ReadTimeout = 1000;
                            try
                            {
                                commClient.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, registers);
                            }
                            finally
                            {
                                commClient.Transport.WriteTimeout = oldWriteTimeout;
                                commClient.Transport.ReadTimeout = oldReadTimeout;
                            }

                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SR10.GET_DACCALIB:
                            // The DAC calibration block is stored unsigned; the ushort cast leaves
                            // each value unchanged.
                            registers = commClient.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SR10DataModel.MBR_DACCALIBIDX_VLOT, SR10DataModel.MBR_DACCALIBIDX_NUM);

                            DataUnion da;
                            for (int i = 0; i < SR10DataModel.MBR_DACCALIBIDX_NUM; i++)
                            {
                                da = new DataUnion();
                                da.USHORT16_0 = (ushort)registers[i];
                                commResponse.data.Add(da);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SR10.SET_DACCALIB:

                            // Unlike the other writes, the target register comes from the
                            // request's startReference, not a fixed constant, and only the first
                            // data item is sent, with a single-register write.
                            IList<DataUnion> wWriteDatas0 = commRequest.data;
                            //由于下发时有按索引步骤，只能单线程写入
                            ushort value0 = wWriteDatas0[0].USHORT16_0;
                            commClient.WriteSingleRegister((byte)deviceCommParams.modbusAddress, commRequest.startReference, value0);

                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SR10.SET_DEBUGENABLE_PASSWORD:

                            // The buffer is sized to the fixed password length; if the request
                            // carries fewer items, the rest are written as 0, so a length of 4
                            // with two items sends a, b, 0, 0.
                            registers = new ushort[SR10DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];

                            for (int i = 0; i < commRequest.data.Count; i++)
                            {
                                DataUnion dataModel = commRequest.data[i];
                                registers[i] = dataModel.USHORT16_0;

                            }
                            startAddress = SR10DataModel.MBR_D_DEBUGENABLE_PASSWORD1;

                            commClient.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, registers);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_SR10.GET_DACMODE:
                            // Reads MBR_DACMODE_NUM registers from MBR_DACMODE and stores them
                            // unsigned.
                            registers = commClient.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SR10DataModel.MBR_DACMODE, SR10DataModel.MBR_DACMODE_NUM);

                            DataUnion dac;
                            for (int i = 0; i < SR10DataModel.MBR_DACMODE_NUM; i++)
                            {
                                dac = new DataUnion();
                                dac.USHORT16_0 = (ushort)registers[i];
                                commResponse.data.Add(dac);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SR10.SET_DACMODE:

                            IList<DataUnion> wWriteDatas = commRequest.data;
                            //由于下发时有按索引步骤，只能单线程写入
                            ushort value = wWriteDatas[0].USHORT16_0;
                            // Only the first data item is written, to the fixed MBR_DACMODE
                            // register.
                            commClient.WriteSingleRegister((byte)deviceCommParams.modbusAddress, SR10DataModel.MBR_DACMODE, value);

                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                    }
                }
                catch (System.TimeoutException te)
                {
                    // Both catch branches leave errorCode at -1 and prefix the message with the
                    // read-failed text, for write commands too. Catching here keeps the loop
                    // alive: one failed request neither ends DoWork nor closes the port.
                    commResponse.errorText = "读取失败" + te.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));

                }
                catch (System.Exception ex)
                {
                    // Any other exception, such as a Modbus error reply or an index outside the
                    // request's data, takes this branch and is reported the same way before the
                    // next pass.
                    commResponse.errorText = "读取失败" + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));

                }
            }
            }
            finally
            {
                // This runs when the loop ends, through RequestStop or an exception that leaves it.
                comPort.Close();
            }

        }
        /// <summary>
        /// Only sets the flag and does not wait; DoWork leaves after its current request or at most
        /// one 50 ms sleep, then closes the port in its finally block.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }

    }


}
