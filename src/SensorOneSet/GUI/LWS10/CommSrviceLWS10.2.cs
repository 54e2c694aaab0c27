/*
 * Runs a Modbus RTU master over one serial port, turning queued requests for an LWS10 device into
 * register reads and writes and reporting each outcome through the MessageSend event. Callers
 * queue work with AddUserRequest, which is served first and in arrival order, or with
 * AddCommonRequest, whose entries are polled round-robin whenever no user request is waiting.
 * DoWork owns the port and the loop. It opens the port, takes one request per pass under the lock
 * of the list it came from, and maps the command to register ranges from LWS10DataModel. It then
 * raises a CommResponse with errorCode 0 on success, or -1 and the exception message on failure.
 * RequestStop sets a volatile flag that ends the loop at the start of its next pass, after which
 * the port is closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Timers;
using System.Threading;
using System.IO.Ports;
using System.Collections;
using Modbus.Device;
using Modbus.IO;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.LWS10
{
    /// <summary>
    /// Event payload that hands one CommResponse from the polling loop to MessageSend subscribers.
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        /// <summary>
        /// Public field holding the same CommResponse object the loop filled; subscribers read
        /// command, errorCode, errorText and data from it.
        /// </summary>
        public CommResponse commRespose;
        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }
    }

    /// <summary>
    /// Holds the two request lists shared between caller threads and the thread that runs DoWork;
    /// each list is only touched inside a lock on its own SyncRoot.
    /// </summary>
    public class CommSrviceLWS10
    {
        /// <summary>
        /// The port name, line settings, timeout and retry count are read once when DoWork starts,
        /// while modbusAddress is read again for every request.
        /// </summary>
        private DeviceCommParams deviceCommParams = null;
        public Thread sendthread;
        /// <summary>
        /// Volatile so that a write from RequestStop on another thread is seen by the while test in
        /// DoWork without further synchronisation.
        /// </summary>
        private volatile bool _shouldStop;

        /// <summary>
        /// Only stores the parameters; no port is opened until DoWork runs.
        /// </summary>
        public CommSrviceLWS10(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// One-shot requests: each is removed when taken, so it is sent at most once, and any
        /// waiting here go before a polled request.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Standing poll list: entries are never removed in this class, so each one is sent again
        /// on every round.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();

        /// <summary>
        /// Can be called from other threads while DoWork runs, because it takes the same list lock
        /// that DoWork holds when it dequeues.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            lock (((ICollection)listUserRequest).SyncRoot)
            {
                // Appended at the end while DoWork takes from index 0, which gives first-in,
                // first-out order.
                listUserRequest.Add(commRequest);
            }
        }

        // 如果用户操作没请求时，一直轮询，除非用户执行了操作
        public void AddCommonRequest(CommRequest commRequest)
        {
            // Locks the same object DoWork holds while it indexes this list, so the round-robin
            // cursor and the list count are read consistently.
            lock (((ICollection)listCommonRequest).SyncRoot)
            {
                // Matching is by command only, so a later request with the same command but
                // different data is dropped and the first entry keeps its data; adding
                // GET_MEASVALUE twice leaves one entry.
                IList tempListCommonRequest = listCommonRequest.Where(p => p.command == commRequest.command).ToList() as IList;
                if (tempListCommonRequest == null || tempListCommonRequest.Count == 0)
                {
                    // Reached only when no existing entry has this command.
                    listCommonRequest.Add(commRequest);
                }
            }
        }

        /// <summary>
        /// Handler shape for MessageSend; when DoWork raises it, sender is this service instance.
        /// </summary>
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);

        /// <summary>
        /// Raised for successes and failures alike; subscribers tell them apart by errorCode.
        /// </summary>
        public event MessageEventHandler MessageSend;
        /// <summary>
        /// Raises MessageSend synchronously, so handlers run on whatever thread runs DoWork, and
        /// the loop takes no further request until they return.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            // With no subscribers the response is simply dropped.
            if (MessageSend != null) MessageSend(sender, e);
        }

        /// <summary>
        /// Blocks its caller until RequestStop is seen or an exception escapes the per-request
        /// handling. Each pass handles at most one request and, for any command the switch knows,
        /// raises a response whether it succeeded or failed.
        /// </summary>
        public void DoWork()
        {
            SerialPort serialPort = null;

            // Constructed with only the port name; baud rate, data bits, parity and stop bits come
            // from deviceCommParams and must be set before Open.
            serialPort = new SerialPort(deviceCommParams.commPort);

            // 配置串口通讯参数
            serialPort.BaudRate = deviceCommParams.commBaudrate;
            serialPort.DataBits = deviceCommParams.commDatabits;
            serialPort.Parity = deviceCommParams.commParity;
            serialPort.StopBits = deviceCommParams.commStopbits;

            // Opened outside the try, so a failure here, such as a missing or busy port,
            // propagates straight out of DoWork with no response event and without reaching the
            // finally.
            serialPort.Open();
            // Everything after a successful Open sits in this try, so the finally closes the port
            // whether the loop ends through RequestStop or through an exception from the Modbus
            // setup.
            try
            {

            // 使用Modbus库
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(serialPort);
            // ReadTimeout is in milliseconds and applies to every reply; SET_USART and SET_MODINFO
            // override it for one write and then put it back.
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            // The transport makes this many extra attempts on a failed exchange before the
            // exception reaches the catch blocks below.
            master.Transport.Retries = deviceCommParams.commRetryCount;
            // The same 50 ms is reused below as the idle sleep when both lists are empty.
            master.Transport.WaitToRetryMilliseconds = 50;//发送间隔时间

            // Round-robin cursor into listCommonRequest that lives across passes, so polling
            // resumes where the previous pass stopped. With three entries, successive passes take
            // index 0, 1 and 2; after index 2 the cursor reaches 3 and is reset to 0.
            int loopCmmonVar = 0;
            // The flag is tested only here, so a request already in progress, including its
            // retries and timeouts, finishes before the loop ends.
            while (!_shouldStop)
            {
                // 优先执行用户操作
                ushort[] buffers = null;
                // Stays null when neither list yields a request, which sends the loop to the idle
                // sleep.
                CommRequest var_req = null;

                // User requests are checked first on every pass, so one queued during polling is
                // sent right after the current request.
                lock (((ICollection)listUserRequest).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        // Reading and removing happen in one locked step, so an Add from another
                        // thread cannot slip between them.
                        var_req = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }

                // 执行循环操作，采集参数
                if (var_req == null)
                {
                    // The poll list is consulted only when no user request was waiting on this
                    // pass.
                    lock (((ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Post-increment: the entry at the old cursor is used, and the cursor
                            // advances for the next pass.
                            var_req = listCommonRequest[loopCmmonVar++];
                            // Wraps against the current count, so entries added later join the
                            // next round.
                            if (loopCmmonVar >= listCommonRequest.Count)
                            {
                                loopCmmonVar = 0;
                            }
                        }
                    }
                }

                // Both lists were empty on this pass.
                if (var_req == null)
                {
                    // Keeps the loop from spinning; at 50 ms the lists are checked about twenty
                    // times a second while idle.
                    Thread.Sleep(master.Transport.WaitToRetryMilliseconds);
                    continue;
                }

                // A fresh response is made for every request. errorCode starts at -1, so any path
                // that ends in an exception reports failure, and only a completed case sets 0.
                CommResponse commResponse = new CommResponse();
                // Carries the command back so subscribers can tell which request a response
                // answers, since every result goes out through the one event.
                commResponse.command = var_req.command;
                commResponse.errorCode = -1;
                try
                {
                    // The int command is cast to ENUM_COMMAND_LWS10. A value that no case names
                    // matches nothing, so it causes no Modbus traffic and no response.
                    switch ((ENUM_COMMAND_LWS10)var_req.command)
                    {
                        /*********************************************
                         * 读取当前实时测量值
                         */
                        case ENUM_COMMAND_LWS10.GET_MEASVALUE:
                            // Function 04 read of the input registers starting at the channel-0
                            // measured value, one register per sensor input channel; every other
                            // read here uses holding registers.
                            buffers = master.ReadInputRegisters(deviceCommParams.modbusAddress, LWS10DataModel.MBR_MEASVALUE_CHN0, LWS10DataModel.CHANNEL_TOTALNUM_SNRINPUT);
                            DataUnion tempDataUnionTestValue = new DataUnion();
                            for (int i = 0; i < LWS10DataModel.CHANNEL_TOTALNUM_SNRINPUT; i++)
                            {
                                tempDataUnionTestValue = new DataUnion();
                                // The unsigned register is reinterpreted as signed 16-bit, so
                                // negative readings come through: 65535 becomes -1, and 40000
                                // becomes 40000 - 65536 = -25536.
                                tempDataUnionTestValue.SHORT16_0 = (short)buffers[i];
                                commResponse.data.Add(tempDataUnionTestValue);
                            }
                            // The success text is looked up by key in the resource table, so it
                            // follows the current UI culture.
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            // Raised inside the try: if a handler throws, the catch below raises a
                            // second, failed response for the same command.
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        /*********************************************
                         * 获取参数
                         */
                        case ENUM_COMMAND_LWS10.GET_SOILTYPE:
                            // Reads the user configuration block, REG_SNRUSRCFG_NUM holding
                            // registers from REG_SNRUSRCFG_TEMPUNIT, and passes each word through
                            // unchanged as USHORT16_0.
                            buffers = master.ReadHoldingRegisters(deviceCommParams.modbusAddress, LWS10DataModel.REG_SNRUSRCFG_TEMPUNIT, LWS10DataModel.REG_SNRUSRCFG_NUM);
                            DataUnion tempDataUnionSoilType = new DataUnion();
                            for (int i = 0; i < LWS10DataModel.REG_SNRUSRCFG_NUM; i++)
                            {
                                // A new DataUnion is made for every register before it is added,
                                // so each list entry is built on its own.
                                tempDataUnionSoilType = new DataUnion();
                                tempDataUnionSoilType.USHORT16_0 = buffers[i];
                                commResponse.data.Add(tempDataUnionSoilType);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        /*********************************************
                         * 设置参数
                         */
                        case ENUM_COMMAND_LWS10.SET_SOILTYPE:
                            {
                                // The buffer length is fixed by the register block and data
                                // entries are copied in order. Unfilled slots stay 0 and are
                                // written as 0, while more entries than the block holds throw
                                // IndexOutOfRangeException, which the catch reports as a failed
                                // response.
                                ushort[] tempSetBuffers = new ushort[LWS10DataModel.REG_SNRUSRCFG_NUM];
                                var tempQueue = var_req.data;
                                int tempindex = 0;
                                foreach (DataUnion x in tempQueue)
                                {
                                    tempSetBuffers[tempindex++] = x.USHORT16_0;
                                }
                                ushort tempStartReference = LWS10DataModel.REG_SNRUSRCFG_TEMPUNIT;
                                // Function 16 write of the whole block from
                                // REG_SNRUSRCFG_TEMPUNIT, the same start the GET_SOILTYPE read
                                // uses, so a read result can be edited and written back in the
                                // same order.
                                master.WriteMultipleRegisters(deviceCommParams.modbusAddress, tempStartReference, tempSetBuffers);
                                // Success is reported as soon as the write returns without
                                // throwing; nothing is read back to check the stored values.
                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        /*********************************************
                         * 读取原始出厂测量值
                         */
                        case ENUM_COMMAND_LWS10.GET_FACTORYRAWAD:
                            // Reads MBR_FACTORYMEAS_NUM holding registers from
                            // MBR_FACTORYMEAS_MSFACTORYRAWAD as unsigned words.
                            buffers = master.ReadHoldingRegisters(deviceCommParams.modbusAddress, LWS10DataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD, LWS10DataModel.MBR_FACTORYMEAS_NUM);
                            DataUnion tempDataUnionFactoryRaw = new DataUnion();
                            for (int i = 0; i < LWS10DataModel.MBR_FACTORYMEAS_NUM; i++)
                            {
                                tempDataUnionFactoryRaw = new DataUnion();
                                tempDataUnionFactoryRaw.USHORT16_0 = buffers[i];
                                commResponse.data.Add(tempDataUnionFactoryRaw);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        /*********************************************
                         * 获取空气标定
                         */
                        case ENUM_COMMAND_LWS10.GET_ENGCALIBAIR:
                            // Single-register read; the loop that follows runs once, giving a
                            // response with one data entry.
                            buffers = master.ReadHoldingRegisters(deviceCommParams.modbusAddress, LWS10DataModel.MBR_ENGCALIB_AIR, 1);
                            DataUnion tempDataUnionAirCalib = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                tempDataUnionAirCalib = new DataUnion();
                                tempDataUnionAirCalib.USHORT16_0 = buffers[i];
                                commResponse.data.Add(tempDataUnionAirCalib);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        /*********************************************
                         * 设置空气标定
                         */
                        case ENUM_COMMAND_LWS10.SET_ENGCALIBAIR:
                            {
                                // One-word buffer: an empty data list writes 0, and a second entry
                                // overflows the buffer and is reported as a failure.
                                ushort[] tempSetBuffers = new ushort[1];
                                var tempQueue = var_req.data;
                                int tempindex = 0;
                                foreach (DataUnion x in tempQueue)
                                {
                                    tempSetBuffers[tempindex++] = x.USHORT16_0;
                                }
                                var tempStartReference = LWS10DataModel.MBR_ENGCALIB_AIR;
                                // Writes the one register with function 16 rather than the
                                // single-register function, at the same address GET_ENGCALIBAIR
                                // reads.
                                master.WriteMultipleRegisters(deviceCommParams.modbusAddress, tempStartReference, tempSetBuffers);
                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        /*********************************************
                         * 获取水标定
                         */
                        case ENUM_COMMAND_LWS10.GET_ENGCALIBWATER:
                            // Same single-register read as the air calibration, at
                            // MBR_ENGCALIB_WATER.
                            buffers = master.ReadHoldingRegisters(deviceCommParams.modbusAddress, LWS10DataModel.MBR_ENGCALIB_WATER, 1);
                            DataUnion tempDataUnionWaterCalib = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                tempDataUnionWaterCalib = new DataUnion();
                                tempDataUnionWaterCalib.USHORT16_0 = buffers[i];
                                commResponse.data.Add(tempDataUnionWaterCalib);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        /*********************************************
                         * 设置水标定
                         */
                        case ENUM_COMMAND_LWS10.SET_ENGCALIBWATER:
                            {
                                // Same one-word copy rule as SET_ENGCALIBAIR: empty data writes 0,
                                // and extra entries fail the request.
                                ushort[] tempSetBuffers = new ushort[1];
                                var tempQueue = var_req.data;
                                int tempindex = 0;
                                foreach (DataUnion x in tempQueue)
                                {
                                    tempSetBuffers[tempindex++] = x.USHORT16_0;
                                }
                                var tempStartReference = LWS10DataModel.MBR_ENGCALIB_WATER;
                                master.WriteMultipleRegisters(deviceCommParams.modbusAddress, tempStartReference, tempSetBuffers);
                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        /*********************************************
                         * 获取传感器类型
                         */
                        case ENUM_COMMAND_LWS10.GET_SENSORTYPE:
                            // Single holding register read at MBR_SENSORDEF_SENSORTYPE, stored
                            // unsigned.
                            buffers = master.ReadHoldingRegisters(deviceCommParams.modbusAddress, LWS10DataModel.MBR_SENSORDEF_SENSORTYPE, 1);
                            DataUnion tempDataUnionSensorType = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                tempDataUnionSensorType = new DataUnion();
                                tempDataUnionSensorType.USHORT16_0 = buffers[i];
                                commResponse.data.Add(tempDataUnionSensorType);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        /*********************************************
                         * 设置传感器类型
                         */
                        case ENUM_COMMAND_LWS10.SET_SENSORTYPE:
                            {
                                // One-word copy: empty data writes 0, and a second entry fails the
                                // request.
                                ushort[] tempSetBuffers = new ushort[1];
                                var tempQueue = var_req.data;
                                int tempindex = 0;
                                foreach (DataUnion x in tempQueue)
                                {
                                    tempSetBuffers[tempindex++] = x.USHORT16_0;
                                }
                                var tempStartReference = LWS10DataModel.MBR_SENSORDEF_SENSORTYPE;
                                master.WriteMultipleRegisters(deviceCommParams.modbusAddress, tempStartReference, tempSetBuffers);
                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        /*********************************************
                         * 获取输出类型
                         */
                        case ENUM_COMMAND_LWS10.GET_OUTPUTTYPE:
                            // Single holding register read at MBR_SENSORDEF_OUTPUTTYPE.
                            buffers = master.ReadHoldingRegisters(deviceCommParams.modbusAddress, LWS10DataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);
                            DataUnion tempDataUnionOutputType = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                tempDataUnionOutputType = new DataUnion();
                                tempDataUnionOutputType.USHORT16_0 = buffers[i];
                                commResponse.data.Add(tempDataUnionOutputType);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        /*********************************************
                         * 设置输出类型
                         */
                        case ENUM_COMMAND_LWS10.SET_OUTPUTTYPE:
                            {
                                // Same one-word copy rule as the other single-register writes.
                                ushort[] tempSetBuffers = new ushort[1];
                                var tempQueue = var_req.data;
                                int tempindex = 0;
                                foreach (DataUnion x in tempQueue)
                                {
                                    tempSetBuffers[tempindex++] = x.USHORT16_0;
                                }
                                var tempStartReference = LWS10DataModel.MBR_SENSORDEF_OUTPUTTYPE;
                                master.WriteMultipleRegisters(deviceCommParams.modbusAddress, tempStartReference, tempSetBuffers);
                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        /*********************************************
                         * 获取测量量程上限
                         */
                        case ENUM_COMMAND_LWS10.GET_MSUPPERRANGE:
                            // Single holding register read at MBR_SENSORDEF_MSUPPERRANGE, stored
                            // unsigned, so values up to 65535 keep their size.
                            buffers = master.ReadHoldingRegisters(deviceCommParams.modbusAddress, LWS10DataModel.MBR_SENSORDEF_MSUPPERRANGE, 1);
                            DataUnion tempDataUnionMsUpperrange = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                tempDataUnionMsUpperrange = new DataUnion();
                                tempDataUnionMsUpperrange.USHORT16_0 = buffers[i];
                                commResponse.data.Add(tempDataUnionMsUpperrange);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        /*********************************************
                         * 设置测量量程上限
                         */
                        case ENUM_COMMAND_LWS10.SET_MSUPPERRANGE:
                            {
                                // One-word copy into the register that GET_MSUPPERRANGE reads.
                                ushort[] tempSetBuffers = new ushort[1];
                                var tempQueue = var_req.data;
                                int tempindex = 0;
                                foreach (DataUnion x in tempQueue)
                                {
                                    tempSetBuffers[tempindex++] = x.USHORT16_0;
                                }
                                var tempStartReference = LWS10DataModel.MBR_SENSORDEF_MSUPPERRANGE;
                                master.WriteMultipleRegisters(deviceCommParams.modbusAddress, tempStartReference, tempSetBuffers);
                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        /*********************************************
                         * 获取通讯参数
                         */
                        case ENUM_COMMAND_LWS10.GET_USART:
                            // Reads MBR_USART_NUM registers from MBR_USART_ADDRESS and, like the
                            // measured values, stores them as signed SHORT16_0.
                            buffers = master.ReadHoldingRegisters(deviceCommParams.modbusAddress, LWS10DataModel.MBR_USART_ADDRESS, LWS10DataModel.MBR_USART_NUM);
                            for (int i = 0; i < (LWS10DataModel.MBR_USART_NUM); i++)
                            {
                                DataUnion tempDataUnionUart = new DataUnion();
                                tempDataUnionUart.SHORT16_0 = (short)buffers[i];
                                commResponse.data.Add(tempDataUnionUart);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        /*********************************************
                         * 设置通讯参数
                         */
                        case ENUM_COMMAND_LWS10.SET_USART:
                            {
                                // Unlike the foreach copies, this indexes data directly, so data
                                // needs at least MBR_USART_NUM entries. Fewer entries throw and
                                // are reported as a failure, and extra entries are ignored.
                                ushort[] tempSetBuffers = new ushort[LWS10DataModel.MBR_USART_NUM];
                                var tempQueue = var_req.data;
                                for (int tempindex = 0; tempindex < LWS10DataModel.MBR_USART_NUM; tempindex++)
                                {
                                    tempSetBuffers[tempindex] = tempQueue[tempindex].USHORT16_0;
                                }
                                var tempStartReference = LWS10DataModel.MBR_USART_ADDRESS;
                                // Saves the configured timeouts so they can be restored after this
                                // one write.
                                int oldWriteTimeOut = master.Transport.WriteTimeout;
                                int oldReadTimeOut = master.Transport.ReadTimeout;
                                // Both timeouts are set to 1000 ms for this write only.
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                try
                                {
                                    master.WriteMultipleRegisters(deviceCommParams.modbusAddress, tempStartReference, tempSetBuffers);
                                }
                                finally
                                {
                                    // The finally restores the saved values even when the write
                                    // throws, so later requests keep the timeout taken from
                                    // commTimeout.
                                    master.Transport.WriteTimeout = oldWriteTimeOut;
                                    master.Transport.ReadTimeout = oldReadTimeOut;
                                }
                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        /*********************************************
                         * 获取设备型号,软件版本
                         */
                        case ENUM_COMMAND_LWS10.GET_DEVICE_NAMEVERSION:

                            // Reads MBR_DEVICE_NAMEVERSION_NUM registers from
                            // MBR_DEVICE_MODULENAME1 as signed words; turning them into name and
                            // version text is left to the subscriber.
                            buffers = master.ReadHoldingRegisters(deviceCommParams.modbusAddress, LWS10DataModel.MBR_DEVICE_MODULENAME1, LWS10DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            for (int i = 0; i < (LWS10DataModel.MBR_DEVICE_NAMEVERSION_NUM); i++)
                            {
                                DataUnion tempDataUnionDeviceInfo = new DataUnion();
                                tempDataUnionDeviceInfo.SHORT16_0 = (short)buffers[i];
                                commResponse.data.Add(tempDataUnionDeviceInfo);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        /*********************************************
                         * 获取模块出厂日期
                         */
                        case ENUM_COMMAND_LWS10.GET_MODINFO:

                            // Reads MBR_D_MODINFO_NUM registers from MBR_D_MODINFO_YYYY as signed
                            // words, the same range that SET_MODINFO writes.
                            buffers = master.ReadHoldingRegisters(deviceCommParams.modbusAddress, LWS10DataModel.MBR_D_MODINFO_YYYY, LWS10DataModel.MBR_D_MODINFO_NUM);
                            for (int i = 0; i < (LWS10DataModel.MBR_D_MODINFO_NUM); i++)
                            {
                                DataUnion tempDataUnionModInfo = new DataUnion();
                                tempDataUnionModInfo.SHORT16_0 = (short)buffers[i];
                                commResponse.data.Add(tempDataUnionModInfo);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        /*********************************************
                         * 写入模块出厂日期
                         */
                        case ENUM_COMMAND_LWS10.SET_MODINFO:
                            {
                                // Direct indexing again, so data must hold at least
                                // MBR_D_MODINFO_NUM entries or the request fails.
                                ushort[] tempSetBuffers = new ushort[LWS10DataModel.MBR_D_MODINFO_NUM];
                                var tempQueue = var_req.data;
                                for (int tempindex = 0; tempindex < LWS10DataModel.MBR_D_MODINFO_NUM; tempindex++)
                                {
                                    tempSetBuffers[tempindex] = tempQueue[tempindex].USHORT16_0;
                                }
                                var tempStartReference = LWS10DataModel.MBR_D_MODINFO_YYYY;
                                int oldWriteTimeOut = master.Transport.WriteTimeout;
                                int oldReadTimeOut = master.Transport.ReadTimeout;
                                // Same temporary 1000 ms timeouts and finally-restore pattern as
                                // SET_USART.
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                try
                                {
                                    master.WriteMultipleRegisters(deviceCommParams.modbusAddress, tempStartReference, tempSetBuffers);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = oldWriteTimeOut;
                                    master.Transport.ReadTimeout = oldReadTimeOut;
                                }
                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        /*********************************************
                         * 修改调试输入输出使能密码
                         */
                        case ENUM_COMMAND_LWS10.SET_DEBUGENABLE_PASSWORD:
                            {
                                // Buffer sized to the password block, with the same in-order copy,
                                // zero fill and overflow failure as the other foreach copies.
                                ushort[] tempSetBuffers = new ushort[LWS10DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                                var tempQueue = var_req.data;
                                int tempindex = 0;
                                foreach (DataUnion x in tempQueue)
                                {
                                    tempSetBuffers[tempindex++] = x.USHORT16_0;
                                }
                                var tempStartReference = LWS10DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                                // The whole block goes out in one function 16 request starting at
                                // MBR_D_DEBUGENABLE_PASSWORD1.
                                master.WriteMultipleRegisters(deviceCommParams.modbusAddress, tempStartReference, tempSetBuffers);
                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        /*********************************************
                         * 获取DAC输出校准
                         */
                        case ENUM_COMMAND_LWS10.GET_DACCALIB:
                            // Reads MBR_DACCALIBIDX_NUM registers from MBR_DACCALIBIDX_VLOT; the
                            // ushort cast leaves each value unchanged.
                            buffers = master.ReadHoldingRegisters(deviceCommParams.modbusAddress, LWS10DataModel.MBR_DACCALIBIDX_VLOT, LWS10DataModel.MBR_DACCALIBIDX_NUM);
                            for (int i = 0; i < (LWS10DataModel.MBR_DACCALIBIDX_NUM); i++)
                            {
                                DataUnion tempDataUnionDACCalib = new DataUnion();
                                tempDataUnionDACCalib.USHORT16_0 = (ushort)buffers[i];
                                commResponse.data.Add(tempDataUnionDACCalib);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        /*********************************************
                         * 设置DAC输出校准
                         */
                        case ENUM_COMMAND_LWS10.SET_DACCALIB:
                            {
                                ushort tempSetBuffers;
                                // Only the first data entry is used, and an empty data list throws
                                // and is reported as a failure.
                                tempSetBuffers = var_req.data[0].USHORT16_0;
                                // Function 06 write to var_req.startReference, so the caller picks
                                // which register gets the value; no other command here reads
                                // startReference.
                                master.WriteSingleRegister(deviceCommParams.modbusAddress, var_req.startReference, tempSetBuffers);
                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        /*********************************************
                         * 读取DAC输出稳压/稳流控制
                         */
                        case ENUM_COMMAND_LWS10.GET_DACMODE:
                            // Reads MBR_DACMODE_NUM registers from MBR_DACMODE.
                            buffers = master.ReadHoldingRegisters(deviceCommParams.modbusAddress, LWS10DataModel.MBR_DACMODE, LWS10DataModel.MBR_DACMODE_NUM);
                            for (int i = 0; i < (LWS10DataModel.MBR_DACMODE_NUM); i++)
                            {
                                DataUnion tempDataUnionDACMode = new DataUnion();
                                tempDataUnionDACMode.USHORT16_0 = (ushort)buffers[i];
                                commResponse.data.Add(tempDataUnionDACMode);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        /*********************************************
                         * 设置DAC输出稳压/稳流控制
                         */
                        case ENUM_COMMAND_LWS10.SET_DACMODE:
                            {
                                ushort tempSetBuffers;
                                // Only the first data entry is written.
                                tempSetBuffers = var_req.data[0].USHORT16_0;
                                // Unlike SET_DACCALIB, the address is fixed at MBR_DACMODE, so
                                // startReference is ignored.
                                master.WriteSingleRegister(deviceCommParams.modbusAddress, LWS10DataModel.MBR_DACMODE, tempSetBuffers);
                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                    }
                }
                catch (TimeoutException ex)
                {
                    // Timeout after the transport's retries are used up. errorCode stays -1, and
                    // the message is sent with a leading space.
                    commResponse.errorText = " " + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (Exception ex)
                {
                    // Any other failure is reported the same way, so one bad request does not end
                    // the loop: the next pass moves on, and a polled request is tried again on its
                    // next turn.
                    commResponse.errorText = " " + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
            }
            }
            finally
            {
                // The port is closed whenever the loop ends, through RequestStop or an exception.
                serialPort.Close();
            }
        }

        /// <summary>
        /// Only sets the flag and returns. DoWork stops after its current request and closes the
        /// port, but this method does not wait for that to happen.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
