/*
 * Runs one background loop that talks Modbus RTU over a serial port to an instrument and reports
 * each handled command through the MessageSend event. Callers queue work with AddUserRequest, for
 * one-shot requests served first in, first out, and with AddCommonRequest, for recurring requests
 * kept unique by command. DoWork runs on its own thread and opens the port. On each pass it takes
 * the oldest user request if there is one, otherwise the next common request in round-robin order,
 * and it sleeps 50 ms when both are empty. The command picks a fixed register block to read or
 * write, and the result is packed into a CommResponse and raised from the worker thread.
 * RequestStop sets a volatile flag that ends the loop after the current request, and the port is
 * closed in a finally block; both queues are shared with callers and guarded by their SyncRoot
 * locks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Com.DrasaRen.MSOneSet.Common;
using System.IO.Ports;
using System.Threading;

namespace Com.DrasaRen.MSOneSet.GUI.ORP10
{
    /// <summary>
    /// Handlers of MessageSend are invoked synchronously on the thread that runs DoWork, so a
    /// Windows Forms subscriber has to marshal to its UI thread before touching controls.
    /// </summary>
    public class CommSrviceORP10
    {
        #region 初始化
        //仪器配置参数
        private DeviceCommParams deviceCommParams;


        //申明一个外部事件接口，可以通过+，-，赋值函数增减事件到该事件接口。
        public event MessageEventHandler MessageSend;

        //定义一个带参数的代理
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);

        //定义事件触发函数
        public void OnMessageSend(Object sender, MessageEventArgs e)
        {
            // With no subscribers the response is dropped without error; with subscribers, every
            // handler runs before this call returns, which holds up the worker loop until they
            // finish.
            if (MessageSend != null)
            {//如果事件接口不为空表明已经增加了事件
                this.MessageSend(sender, e);//事件触发函数，执行相失事件
            }
        }
        /// <summary>
        /// 构造函数，初始化
        /// </summary>
        /// <param name="deviceCommParams"></param>
        public CommSrviceORP10(DeviceCommParams deviceCommParams)
        {
            // Only stores the settings; no port is opened until DoWork runs.
            this.deviceCommParams = deviceCommParams;
        }
        #endregion
        #region 发送请求
        /// <summary>
        /// Appends to the end of the one-shot queue with no duplicate check, so queuing the same
        /// command twice sends it twice; these requests always win over common requests on the next
        /// pass.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            // Locks the same SyncRoot the worker uses when it removes the head, so an Add cannot
            // interleave with the worker's read-and-RemoveAt.
            lock (((ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }
        /// <summary>
        /// One-shot queue: the worker removes index 0 each time, so requests leave in the order
        /// they were added and each is sent once.
        /// </summary>
        List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Recurring list: nothing in this class removes entries, so each one is sent again every
        /// time the round-robin cursor returns to it.
        /// </summary>
        List<CommRequest> listCommonRequest = new List<CommRequest>();
        /// <summary>
        /// Keeps at most one request per command: if a GET_MEASVALUE request is already listed, a
        /// second one is ignored even when its data differs, and the first request object stays in
        /// use.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((ICollection)listCommonRequest).SyncRoot)
            {
                // The duplicate check and the Add run under one lock, so two threads adding the
                // same command at once still leave a single entry.
                if (!listCommonRequest.Any(p => p.command == commRequest.command))
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }
        #endregion

        public Thread sendthread;
        /// <summary>
        /// Volatile so the worker reads the flag fresh on every pass when RequestStop sets it from
        /// another thread.
        /// </summary>
        private volatile bool _shouldStop;

        #region 通讯工作程序
        /// <summary>
        /// 通讯工作程序方法
        /// </summary>
        public void DoWork()
        {
            //串口初始化
            SerialPort serialPort = null;
            // The port is configured and opened before the try block, so if Open throws, the
            // finally below does not run, nothing is raised through MessageSend, and the exception
            // goes to whoever called DoWork.
            serialPort = new SerialPort(deviceCommParams.commPort);
            serialPort.BaudRate = deviceCommParams.commBaudrate;
            serialPort.DataBits = deviceCommParams.commDatabits;
            serialPort.Parity = deviceCommParams.commParity;
            serialPort.StopBits = deviceCommParams.commStopbits;
            serialPort.Open();

            //Modbus初始化
            Modbus.Device.IModbusSerialMaster modbusMaster= Modbus.Device.ModbusSerialMaster.CreateRtu(serialPort);
            // ReadTimeout is in milliseconds and applies to each reply; the library retries a
            // failed exchange up to commRetryCount more times, waiting 50 ms between attempts,
            // before the exception reaches the catch blocks below.
            modbusMaster.Transport.ReadTimeout = deviceCommParams.commTimeout;
            modbusMaster.Transport.Retries = deviceCommParams.commRetryCount;
            modbusMaster.Transport.WaitToRetryMilliseconds = 50;
            // Round-robin cursor into listCommonRequest; it lives across passes, so user requests
            // arriving in between pause the rotation without resetting it.
            int commonSendRequestIndex = 0;

            // Wraps the whole loop so the serial port is released however the loop ends.
            try
            {
            // The flag is checked once per pass, so a stop takes effect only after the current
            // request, including its timeouts and retries, has finished.
            while (!_shouldStop)
            {
                ushort[] commdata = null;


                //不间断指令发送过程
                #region 不间断指令发送过程

                //先发送用户指令
                CommRequest commRequest = null;
                // The head is read and removed inside one lock, so two requests cannot be taken as
                // the same item.
                lock (((ICollection)listUserRequest).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        commRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }
                //然后查看是否有公用指令
                if (commRequest == null)
                {
                    // Taken only when no user request was waiting, which gives user requests
                    // strict priority over polling.
                    lock (((ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Example with three common requests A, B and C: cursor 0 sends A and
                            // becomes 1, then B is sent and it becomes 2, then C is sent and it
                            // becomes 3, which is not less than 3, so it resets to 0 and A comes
                            // next.
                            commRequest = listCommonRequest[commonSendRequestIndex++];
                            // The wrap check uses the count read under the same lock, so an entry
                            // added by another thread at this moment is picked up in the current
                            // cycle.
                            if (commonSendRequestIndex >= listCommonRequest.Count)
                            {
                                commonSendRequestIndex = 0;
                            }

                        }
                    }
                }
                // Nothing queued yet: wait and look again.
                if (commRequest == null)
                {
                    // Keeps the idle loop from spinning the CPU; it also means a new request or a
                    // stop can wait up to 50 ms before it is seen.
                    Thread.Sleep(50);
                    continue;
                }
                //下面开始发送并获取答复
                CommResponse commResponse = new CommResponse();
                commResponse.command = commRequest.command;
                // -1 is the failure default: only the success paths set it to 0, so an exception
                // leaves -1 in the response that gets raised.
                commResponse.errorCode = -1;
                try
                {
                    // The command number is cast to the ORP10 command set; a value with no
                    // matching case falls to default and no response is raised for it.
                    switch ((ENUM_COMMAND_ORP10)commRequest.command)
                    {
                        //获测量值1
                        case ENUM_COMMAND_ORP10.GET_MEASVALUE:
                            // Reads input registers, not holding registers, starting at the first
                            // measurement channel, one register per channel; each value is taken
                            // as signed 16-bit, so a raw 0xFF38 becomes -200.
                            commdata = modbusMaster.ReadInputRegisters((byte)deviceCommParams.modbusAddress, ORP10DataModel.MBR_MEASVALUE_CHN0, ORP10DataModel.CHANNEL_TOTALNUM_SNRINPUT);
                            DataUnion du_GET_MEASVALUE = new DataUnion();
                            for (int i = 0; i < ORP10DataModel.CHANNEL_TOTALNUM_SNRINPUT; i++)
                            {
                                du_GET_MEASVALUE = new DataUnion();
                                du_GET_MEASVALUE.SHORT16_0 = (short)commdata[i];
                                commResponse.data.Add(du_GET_MEASVALUE);
                            }
                            // Success text and code are set only after the read and conversion
                            // above finished without an exception.
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        //温补配置
                        case ENUM_COMMAND_ORP10.GET_TEMPCOMPENSATE:
                            // Reads the whole temperature-compensation block from its enable
                            // register onward as unsigned values, in register order.
                            commdata = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ORP10DataModel.REG_SNRUSRCFG_TEMPCOMPENSATEENABLE, ORP10DataModel.REG_SNRUSRCFG_NUM);
                            DataUnion du_GET_TEMPCOMPENSATE = new DataUnion();
                            for (int i = 0; i < ORP10DataModel.REG_SNRUSRCFG_NUM; i++)
                            {
                                du_GET_TEMPCOMPENSATE = new DataUnion();
                                du_GET_TEMPCOMPENSATE.USHORT16_0 = (ushort)commdata[i];
                                commResponse.data.Add(du_GET_TEMPCOMPENSATE);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ORP10.SET_TEMPCOMPENSATE:
                            // The buffer always spans the full block, so request data shorter than
                            // the block leaves the rest as 0; with a three-register block and one
                            // data item, [v, 0, 0] is written. Request data must not be longer
                            // than the block.
                            ushort[] data_SET_TEMPCOMPENSATE = new ushort[ORP10DataModel.REG_SNRUSRCFG_NUM];
                            IList<DataUnion> dus_SET_TEMPCOMPENSATE = commRequest.data;
                            for (int i = 0; i < dus_SET_TEMPCOMPENSATE.Count; i++)
                            {
                                DataUnion du = dus_SET_TEMPCOMPENSATE[i];
                                data_SET_TEMPCOMPENSATE[i] = du.USHORT16_0;
                            }
                            ushort numAddress_SET_TEMPCOMPENSATE = ORP10DataModel.REG_SNRUSRCFG_TEMPCOMPENSATEENABLE;
                            // Writes the entire block in one multiple-register write starting at
                            // the enable register, so every register in it is overwritten, not
                            // only those the caller supplied.
                            modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, numAddress_SET_TEMPCOMPENSATE, data_SET_TEMPCOMPENSATE);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        //通讯配置
                        case ENUM_COMMAND_ORP10.GET_USART:
                            // Reads the serial-settings block of the device starting at its
                            // address register, as signed 16-bit values.
                            commdata = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ORP10DataModel.MBR_USART_ADDRESS, ORP10DataModel.MBR_USART_NUM);
                            for (int i = 0; i < ORP10DataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion du = new DataUnion();
                                du.SHORT16_0 = (short)commdata[i];
                                commResponse.data.Add(du);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ORP10.SET_USART:
                            // Unlike the other block writes, this loop runs over the fixed block
                            // size, so the request must carry at least MBR_USART_NUM data items or
                            // the index throws and the response keeps errorCode -1.
                            ushort[] data_SET_USART = new ushort[ORP10DataModel.MBR_USART_NUM];
                            IList<DataUnion> dus_SET_USART = commRequest.data;
                            for (int i = 0; i < ORP10DataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion du = dus_SET_USART[i];
                                data_SET_USART[i] = du.USHORT16_0;
                            }
                            ushort numAddress_SET_USART = ORP10DataModel.MBR_USART_ADDRESS;
                            //设置波特率、校验位、停止位时需要重新连接。
                            int WriteTimeouttemp=modbusMaster.Transport.WriteTimeout;
                            // The current timeouts are saved so the temporary values below can be
                            // undone.
                            int ReadTimeouttemp=modbusMaster.Transport.ReadTimeout;
                            // Both timeouts are set to 1000 ms for this single write; this loop
                            // keeps using the port settings it read when DoWork started.
                            modbusMaster.Transport.WriteTimeout = 1000;
                            modbusMaster.Transport.ReadTimeout = 1000;
                            try
                            {
                                modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, numAddress_SET_USART, data_SET_USART);
                            }
                            finally
                            {
                                // Restored in finally, so a failed write does not leave the 1000
                                // ms timeouts in place for later requests.
                                modbusMaster.Transport.WriteTimeout = WriteTimeouttemp;
                                modbusMaster.Transport.ReadTimeout = ReadTimeouttemp;
                            }
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        //设备信息参数
                        case ENUM_COMMAND_ORP10.GET_DEVICE_NAMEVERSION:
                            // Reads the name and version block starting at its first module-name
                            // register, one signed value per register.
                            commdata = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ORP10DataModel.MBR_DEVICE_MODULENAME1, ORP10DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            for (int i = 0; i < ORP10DataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                            {
                                DataUnion du = new DataUnion();
                                du.SHORT16_0 = (short)commdata[i];
                                commResponse.data.Add(du);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        //获取产品编号信息
                        case ENUM_COMMAND_ORP10.GET_MODINFO:
                            // Reads the product-information block starting at its year register,
                            // as signed values.
                            commdata = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ORP10DataModel.MBR_D_MODINFO_YYYY, ORP10DataModel.MBR_D_MODINFO_NUM);
                            for (int i = 0; i < ORP10DataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion du = new DataUnion();
                                du.SHORT16_0 = (short)commdata[i];
                                commResponse.data.Add(du);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        //保存产品编号
                        case ENUM_COMMAND_ORP10.SET_MODINFO:
                            // Same pattern as SET_USART: the request must hold at least
                            // MBR_D_MODINFO_NUM items, and the timeouts are raised to 1000 ms for
                            // this write and restored afterwards.
                            ushort[] data_SET_MODINO = new ushort[ORP10DataModel.MBR_D_MODINFO_NUM];
                            IList<DataUnion> dus_SET_MODINO = commRequest.data;
                            for (int i = 0; i < ORP10DataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion du = dus_SET_MODINO[i];
                                data_SET_MODINO[i] = du.USHORT16_0;
                            }
                            ushort numAddress_SET_MODINO = ORP10DataModel.MBR_D_MODINFO_YYYY;
                            int WriteTimeouttemp_SET_MODINO = modbusMaster.Transport.WriteTimeout;
                            int ReadTimeouttemp_SET_MODINO = modbusMaster.Transport.ReadTimeout;
                            modbusMaster.Transport.WriteTimeout = 1000;
                            modbusMaster.Transport.ReadTimeout = 1000;
                            try
                            {
                                modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, numAddress_SET_MODINO, data_SET_MODINO);
                            }
                            finally
                            {
                                modbusMaster.Transport.WriteTimeout = WriteTimeouttemp_SET_MODINO;
                                modbusMaster.Transport.ReadTimeout = ReadTimeouttemp_SET_MODINO;
                            }
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_ORP10.SET_DEBUGENABLE_PASSWORD:
                            // The buffer spans the password block; fewer data items than registers
                            // leaves the rest 0, and more items than registers throws before
                            // anything is written.
                            ushort[] data_SET_DEBUGENABLE_PASSWORD = new ushort[ORP10DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                            IList<DataUnion> dus_SET_DEBUGENABLE_PASSWORD = commRequest.data;
                            for (int i = 0; i < dus_SET_DEBUGENABLE_PASSWORD.Count; i++)
                            {
                                DataUnion du = dus_SET_DEBUGENABLE_PASSWORD[i];
                                data_SET_DEBUGENABLE_PASSWORD[i] = du.USHORT16_0;
                            }
                            ushort numAddress_SET_DEBUGENABLE_PASSWORD = ORP10DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                            modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, numAddress_SET_DEBUGENABLE_PASSWORD, data_SET_DEBUGENABLE_PASSWORD);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        //工厂标定绝对量度
                        case ENUM_COMMAND_ORP10.GET_FACTORYRAWAD:
                            // Reads the factory raw measurement block as unsigned values, so a raw
                            // 0xFFFF stays 65535.
                            commdata = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ORP10DataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD, ORP10DataModel.MBR_FACTORYMEAS_NUM);
                            DataUnion du_GET_FACTORYRAWAD = new DataUnion();
                            for (int i = 0; i < ORP10DataModel.MBR_FACTORYMEAS_NUM; i++)
                            {
                                du_GET_FACTORYRAWAD = new DataUnion();
                                du_GET_FACTORYRAWAD.USHORT16_0 = (ushort)commdata[i];
                                commResponse.data.Add(du_GET_FACTORYRAWAD);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        //工程校准 pH4
                        case ENUM_COMMAND_ORP10.GET_ENGCALIBPH4:
                            // Single-register read; the loop runs once and yields exactly one data
                            // item.
                            commdata = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ORP10DataModel.REG_PHCALIB_401, 1);
                            DataUnion du_GET_ENGCALIBPH4 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                du_GET_ENGCALIBPH4 = new DataUnion();
                                du_GET_ENGCALIBPH4.USHORT16_0 = (ushort)commdata[i];
                                commResponse.data.Add(du_GET_ENGCALIBPH4);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ORP10.SET_ENGCALIBPH4:
                            // One-register write: an empty request writes 0, one item writes its
                            // value, and a second item would throw before the write.
                            ushort[] data_SET_ENGCALIBPH4 = new ushort[1];
                            IList<DataUnion> dus_SET_ENGCALIBPH4 = commRequest.data;
                            for (int i = 0; i < dus_SET_ENGCALIBPH4.Count; i++)
                            {
                                DataUnion du = dus_SET_ENGCALIBPH4[i];
                                data_SET_ENGCALIBPH4[i] = du.USHORT16_0;
                            }
                            ushort numAddress_SET_ENGCALIBPH4 = ORP10DataModel.REG_PHCALIB_401;
                            modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, numAddress_SET_ENGCALIBPH4, data_SET_ENGCALIBPH4);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        //工程校准 pH7
                        case ENUM_COMMAND_ORP10.GET_ENGCALIBPH7:
                            // Same one-register read as the pH4 case, at the pH7 calibration
                            // register.
                            commdata = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ORP10DataModel.REG_PHCALIB_700, 1);
                            DataUnion du_GET_ENGCALIBPH7 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                du_GET_ENGCALIBPH7 = new DataUnion();
                                du_GET_ENGCALIBPH7.USHORT16_0 = (ushort)commdata[i];
                                commResponse.data.Add(du_GET_ENGCALIBPH7);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Same one-register write rule as SET_ENGCALIBPH4, aimed at the pH7
                        // calibration register.
                        case ENUM_COMMAND_ORP10.SET_ENGCALIBPH7:
                            ushort[] data_SET_ENGCALIBPH7 = new ushort[1];
                            IList<DataUnion> dus_SET_ENGCALIBPH7 = commRequest.data;
                            for (int i = 0; i < dus_SET_ENGCALIBPH7.Count; i++)
                            {
                                DataUnion du = dus_SET_ENGCALIBPH7[i];
                                data_SET_ENGCALIBPH7[i] = du.USHORT16_0;
                            }
                            ushort numAddress_SET_ENGCALIBPH7 = ORP10DataModel.REG_PHCALIB_700;
                            modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, numAddress_SET_ENGCALIBPH7, data_SET_ENGCALIBPH7);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        //工程校准 pH10
                        case ENUM_COMMAND_ORP10.GET_ENGCALIBORP10:
                            // One-register read at the REG_PHCALIB_1001 register.
                            commdata = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ORP10DataModel.REG_PHCALIB_1001, 1);
                            DataUnion du_GET_ENGCALIBORP10 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                du_GET_ENGCALIBORP10 = new DataUnion();
                                du_GET_ENGCALIBORP10.USHORT16_0 = (ushort)commdata[i];
                                commResponse.data.Add(du_GET_ENGCALIBORP10);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // One-register write to REG_PHCALIB_1001, with the same
                        // empty-data-writes-0 rule.
                        case ENUM_COMMAND_ORP10.SET_ENGCALIBORP10:
                            ushort[] data_SET_ENGCALIBORP10 = new ushort[1];
                            IList<DataUnion> dus_SET_ENGCALIBORP10 = commRequest.data;
                            for (int i = 0; i < dus_SET_ENGCALIBORP10.Count; i++)
                            {
                                DataUnion du = dus_SET_ENGCALIBORP10[i];
                                data_SET_ENGCALIBORP10[i] = du.USHORT16_0;
                            }
                            ushort numAddress_SET_ENGCALIBORP10 = ORP10DataModel.REG_PHCALIB_1001;
                            modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, numAddress_SET_ENGCALIBORP10, data_SET_ENGCALIBORP10);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        //传感器参数配置 传感器类型
                        case ENUM_COMMAND_ORP10.GET_SENSORTYPE:
                            // Reads the single sensor-type register as an unsigned value.
                            commdata = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ORP10DataModel.MBR_SENSORDEF_SENSORTYPE, 1);
                            DataUnion du_GET_SENSORTYPE = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                du_GET_SENSORTYPE = new DataUnion();
                                du_GET_SENSORTYPE.USHORT16_0 = (ushort)commdata[i];
                                commResponse.data.Add(du_GET_SENSORTYPE);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Writes the single sensor-type register; empty data writes 0.
                        case ENUM_COMMAND_ORP10.SET_SENSORTYPE:
                            ushort[] data_SET_SENSORTYPE = new ushort[1];
                            IList<DataUnion> dus_SET_SENSORTYPE = commRequest.data;
                            for (int i = 0; i < dus_SET_SENSORTYPE.Count; i++)
                            {
                                DataUnion du = dus_SET_SENSORTYPE[i];
                                data_SET_SENSORTYPE[i] = du.USHORT16_0;
                            }
                            ushort numAddress_SET_SENSORTYPE = ORP10DataModel.MBR_SENSORDEF_SENSORTYPE;
                            modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, numAddress_SET_SENSORTYPE, data_SET_SENSORTYPE);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        //传感器参数配置 输出类型
                        case ENUM_COMMAND_ORP10.GET_OUTPUTTYPE:
                            // Reads the single output-type register as an unsigned value.
                            commdata = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ORP10DataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);
                            DataUnion du_GET_OUTPUTTYPE = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                du_GET_OUTPUTTYPE = new DataUnion();
                                du_GET_OUTPUTTYPE.USHORT16_0 = (ushort)commdata[i];
                                commResponse.data.Add(du_GET_OUTPUTTYPE);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Writes the single output-type register; empty data writes 0.
                        case ENUM_COMMAND_ORP10.SET_OUTPUTTYPE:
                            ushort[] data_SET_OUTPUTTYPE = new ushort[1];
                            IList<DataUnion> dus_SET_OUTPUTTYPE = commRequest.data;
                            for (int i = 0; i < dus_SET_OUTPUTTYPE.Count; i++)
                            {
                                DataUnion du = dus_SET_OUTPUTTYPE[i];
                                data_SET_OUTPUTTYPE[i] = du.USHORT16_0;
                            }
                            ushort numAddress_SET_OUTPUTTYPE = ORP10DataModel.MBR_SENSORDEF_OUTPUTTYPE;
                            modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, numAddress_SET_OUTPUTTYPE, data_SET_OUTPUTTYPE);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        //传感器参数配置 PH量程
                        case ENUM_COMMAND_ORP10.GET_PHRANGE:
                            // Reads only the upper-range register, one unsigned value.
                            commdata = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ORP10DataModel.MBR_SENSORDEF_MSUPPERRANGE, 1);
                            DataUnion du_GET_PHRANGE = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                du_GET_PHRANGE = new DataUnion();
                                du_GET_PHRANGE.USHORT16_0 = (ushort)commdata[i];
                                commResponse.data.Add(du_GET_PHRANGE);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Writes only the upper-range register; empty data writes 0.
                        case ENUM_COMMAND_ORP10.SET_PHRANGE:
                            ushort[] data_SET_PHRANGE = new ushort[1];
                            IList<DataUnion> dus_SET_PHRANGE = commRequest.data;
                            for (int i = 0; i < dus_SET_PHRANGE.Count; i++)
                            {
                                DataUnion du = dus_SET_PHRANGE[i];
                                data_SET_PHRANGE[i] = du.USHORT16_0;
                            }
                            ushort numAddress_SET_PHRANGE = ORP10DataModel.MBR_SENSORDEF_MSUPPERRANGE;
                            modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, numAddress_SET_PHRANGE, data_SET_PHRANGE);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        //DAC校准
                        case ENUM_COMMAND_ORP10.GET_DACCALIB:
                            // Reads the whole DAC calibration block starting at its first index
                            // register, in register order.
                            commdata = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ORP10DataModel.MBR_DACCALIBIDX_VLOT, ORP10DataModel.MBR_DACCALIBIDX_NUM);

                            for (int i = 0; i < ORP10DataModel.MBR_DACCALIBIDX_NUM; i++)
                            {
                                DataUnion du = new DataUnion();
                                du.USHORT16_0 = (ushort)commdata[i];
                                commResponse.data.Add(du);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ORP10.SET_DACCALIB:
                            // Only the first data item is used, and empty data throws, which is
                            // reported with errorCode -1.
                            IList<DataUnion> dus_SET_DACCALIB = commRequest.data;
                            ushort data_SET_DACCALIB = dus_SET_DACCALIB[0].USHORT16_0;
                            // The target register comes from the request's startReference rather
                            // than a constant, so the caller chooses which register is written
                            // with a single-register write.
                            modbusMaster.WriteSingleRegister((byte)deviceCommParams.modbusAddress, commRequest.startReference, data_SET_DACCALIB);

                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        //DAC类型配置
                        case ENUM_COMMAND_ORP10.GET_DACMODE:
                            // Reads the DAC mode registers starting at MBR_DACMODE.
                            commdata = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ORP10DataModel.MBR_DACMODE, ORP10DataModel.MBR_DACMODE_NUM);

                            for (int i = 0; i < ORP10DataModel.MBR_DACMODE_NUM; i++)
                            {
                                DataUnion du = new DataUnion();
                                du.USHORT16_0 = (ushort)commdata[i];
                                commResponse.data.Add(du);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Writes one register at the fixed MBR_DACMODE address; only the first
                        // data item is used and empty data throws.
                        case ENUM_COMMAND_ORP10.SET_DACMODE:
                            IList<DataUnion> dus_SET_SETDACMODE = commRequest.data;
                            ushort data_SET_DACMODE = dus_SET_SETDACMODE[0].USHORT16_0;
                            modbusMaster.WriteSingleRegister((byte)deviceCommParams.modbusAddress, ORP10DataModel.MBR_DACMODE, data_SET_DACMODE);

                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Nothing is raised here: a user request with an unknown command is
                        // consumed without a reply, and a common one stays in the rotation.
                        default:
                            break;
                    }

                }
                catch (TimeoutException exc)
                {
                    commResponse.errorText = "读取失败" + exc.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (Exception exc)
                {
                    commResponse.errorText = "读取失败" + exc.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                #endregion

            }
            }
            finally
            {
                // The port is closed whenever the loop ends, through RequestStop or an exception.
                serialPort.Close();
            }
        }
        #endregion
        #region 请求停止线程
        /// <summary>
        /// Only sets the flag and does not wait; the port closes once DoWork finishes its current
        /// pass. Nothing resets the flag, so a later DoWork call on this instance opens the port,
        /// skips the loop and closes it again.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
        #endregion
    }


}
