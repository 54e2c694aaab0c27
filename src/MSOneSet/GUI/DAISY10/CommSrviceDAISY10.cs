/*
 * Runs one DAISY10 device's Modbus RTU traffic over a serial port on a single worker loop, and
 * reports every handled request back through the MessageSend event. Callers enqueue one-shot user
 * requests with AddUserRequest and repeating polls with AddCommonRequest. DoWork opens the port,
 * then each pass takes the oldest user request, or, if none is waiting, the next common request in
 * rotation. It maps the request's command to a register read or write and raises the event with
 * the result. The loop keeps running until RequestStop sets the shared stop flag, and the port is
 * closed when the loop ends.
 */
using Com.DrasaRen.MSOneSet.Common;
using Modbus.Device;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using System.Threading;

namespace Com.DrasaRen.MSOneSet.GUI.DAISY10
{
    //消息传递事件参数
    public class MessageEventArgs : EventArgs
    {
        //通讯响应
        public CommResponse commRespose;

        /// <summary>
        /// Wraps one response so every subscriber of MessageSend gets the command, error code, text
        /// and data together.
        /// </summary>
        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }
    }

    /// <summary>
    /// Owns two request lists shared between the calling threads and the thread that runs DoWork;
    /// both lists are locked on their SyncRoot around every access in this class.
    /// </summary>
    public class CommSrviceDAISY10
    {
        //通讯设置
        private DeviceCommParams deviceCommParams;

        //委托事件注册
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        /// <summary>
        /// Backing delegate for MessageSend; the explicit add and remove accessors combine handlers
        /// into it, and OnMessageSend invokes it.
        /// </summary>
        private MessageEventHandler _messageSend;
        public event MessageEventHandler MessageSend
        {
            add { _messageSend += value; }
            remove { _messageSend -= value; }
        }

        //用户请求
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        //公共请求
        private List<CommRequest> listCommonRequest = new List<CommRequest>();

        public Thread sendthread;

        /// <summary>
        /// Marked volatile so the DoWork loop sees the change made by RequestStop on another thread
        /// without needing a lock.
        /// </summary>
        private volatile bool _shouldStop;

        /// <summary>
        /// Only stores the settings; nothing is opened until DoWork runs.
        /// </summary>
        public CommSrviceDAISY10(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        //添加用户请求
        public void AddUserRequest(CommRequest commRequest)
        {
            // Locks the same SyncRoot that DoWork locks, so adding and taking never interleave;
            // requests are appended and later taken from index 0, giving first-in first-out order.
            lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }

        //添加公共请求
        public void AddCommonRequest(CommRequest commRequest)
        {
            System.Collections.IList list = null;
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {
                // De-duplicates by command: if a request with the same command is already listed,
                // the new one is dropped, so the first request's data stays in the rotation.
                list = listCommonRequest.Where(p => p.command == commRequest.command).ToList();
                if (list == null || list.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }

        //事件处理
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            // With no subscribers the response is discarded; otherwise all handlers run
            // synchronously on the caller's thread, which is the DoWork thread for every call in
            // this class.
            if (_messageSend != null)
            {
                _messageSend(sender, e);
            }
        }

        //线程执行工作
        public void DoWork()
        {
            SerialPort serialPort = null;

            // The port stays open for the whole loop and is closed when the loop ends.
            serialPort = new SerialPort(deviceCommParams.commPort);
            // All serial settings come from deviceCommParams and are applied before Open, since
            // the port is configured once for the whole loop.
            serialPort.BaudRate = deviceCommParams.commBaudrate;
            serialPort.DataBits = deviceCommParams.commDatabits;
            serialPort.Parity = deviceCommParams.commParity;
            serialPort.StopBits = deviceCommParams.commStopbits;

            // Open is outside the try, so if it throws, DoWork throws to its caller and the
            // finally with Close does not run.
            serialPort.Open();
            try
            {
            // Creates an RTU master on the open port; every request below goes through this one
            // master and its transport settings.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(serialPort);
            // Read timeout and retry count come from the settings; a failed exchange is retried
            // after waiting 50 ms, and once retries are exhausted the exception reaches the catch
            // blocks below.
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            master.Transport.Retries = deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;

            // Round-robin position in listCommonRequest; it persists across passes so polls rotate
            // instead of always restarting at the first entry.
            int i = 0;
            // The flag is checked only here, so a request already in progress completes, and its
            // event is raised, before the loop exits.
            while (!_shouldStop)
            {
                ushort[] registers = null;
                CommRequest commRequest = null;

                //用户请求队列有请求，则取出请求处理
                lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
                {
                    // User requests take priority: one is removed per pass, and common polls run
                    // only on passes where this list is empty.
                    if (listUserRequest.Count > 0)
                    {
                        commRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }

                }

                //用户请求处理完后，处理公共查询
                if (commRequest == null)
                {
                    lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Common requests are not removed, only cycled: with three entries, i
                            // yields 0, 1, 2, then wraps to 0. The list only grows within this
                            // class, so the wrap check keeps i in range.
                            commRequest = listCommonRequest[i++];
                            if (i >= listCommonRequest.Count)
                            {
                                i = 0;
                            }
                        }
                    }
                }

                // Nothing queued yet: wait and look again.
                if (commRequest == null)
                {
                    // Both lists were empty; the 50 ms sleep keeps the loop from spinning before
                    // it checks again.
                    Thread.Sleep(50);
                    continue;
                }
                // The response starts with errorCode -1 and becomes 0 only after a case completes;
                // if a call throws, the catch blocks send it with -1 still set.
                CommResponse commRespose = new CommResponse();
                commRespose.command = commRequest.command;
                commRespose.errorCode = -1;
                try
                {
                    // A command with no matching case sends nothing to the device and raises no
                    // event, and the loop simply moves on.
                    switch ((ENUM_COMMAND_DAISY10)commRequest.command)
                    {
                        //实际值查询
                        case ENUM_COMMAND_DAISY10.GET_MEASVALUE:
                            // Reads REG_MEAS_NUM holding registers starting at REG_MEAS_0 from the
                            // configured slave, whose address is cast to a byte. Each register
                            // becomes its own DataUnion; stored via SHORT16_0, a raw 0xFFFF reads
                            // back as -1.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DAISY10DataModel.REG_MEAS_0, DAISY10DataModel.REG_MEAS_NUM);
                            DataUnion dataSVALUE = new DataUnion();
                            for (int j = 0; j < DAISY10DataModel.REG_MEAS_NUM; ++j)
                            {
                                dataSVALUE = new DataUnion();
                                dataSVALUE.SHORT16_0 = (short)registers[j];
                                commRespose.data.Add(dataSVALUE);
                            }
                            commRespose.errorText = "读取成功";
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        //设备状态查询
                        case ENUM_COMMAND_DAISY10.GET_DEVICESTATUS:
                            // Same read pattern for the device status block; the values are also
                            // stored signed through SHORT16_0.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DAISY10DataModel.MBR_DEVICESTATUS_RSSIPKT, DAISY10DataModel.MBR_DEVICESTATUS_NUM);
                            DataUnion dataDEVICESTATUS = new DataUnion();
                            for (int j = 0; j < DAISY10DataModel.MBR_DEVICESTATUS_NUM; ++j)
                            {
                                dataDEVICESTATUS = new DataUnion();
                                dataDEVICESTATUS.SHORT16_0 = (short)registers[j];
                                commRespose.data.Add(dataDEVICESTATUS);
                            }
                            commRespose.errorText = "读取成功";
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        //固件名称版本查询
                        case ENUM_COMMAND_DAISY10.GET_DEVICE_NAMEVERSION:
                            //仪表固件名称版本寄存器组合查询
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DAISY10DataModel.MBR_DEVICE_MODULENAME1, DAISY10DataModel.MBR_DEVICE_NAMEVERSION_NUM);

                            // The name and version block is read in one call, and each register is
                            // passed on as one signed DataUnion without decoding the text.
                            for (int j = 0; j < DAISY10DataModel.MBR_DEVICE_NAMEVERSION_NUM; ++j)
                            {
                                DataUnion deviceData = new DataUnion();
                                deviceData.SHORT16_0 = (short)registers[j];
                                commRespose.data.Add(deviceData);
                            }

                            commRespose.errorText = "读取成功";
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        //无线参数查询
                        case ENUM_COMMAND_DAISY10.GET_RADIOCFG:
                            // Radio settings are stored through USHORT16_0, so raw register values
                            // keep their unsigned range, for example 0xFFFF stays 65535.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DAISY10DataModel.MBR_LORACFG_SYNCWORD, DAISY10DataModel.MBR_LORACFG_NUM);
                            DataUnion dataLORACFG = new DataUnion();
                            for (int j = 0; j < DAISY10DataModel.MBR_LORACFG_NUM; ++j)
                            {
                                dataLORACFG = new DataUnion();
                                dataLORACFG.USHORT16_0 = registers[j];
                                commRespose.data.Add(dataLORACFG);
                            }
                            commRespose.errorText = "读取成功";
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        //无线参数设置
                        case ENUM_COMMAND_DAISY10.SET_RADIOCFG:
                            //源数据转成寄存器数组
                            UInt16[] mbrReg_RadioParam = new UInt16[DAISY10DataModel.MBR_LORACFG_NUM];
                            IList<DataUnion> list_RadioParam = commRequest.data;
                            // The array has MBR_LORACFG_NUM slots and is filled from the request
                            // data in order; if fewer items are given, the remaining registers are
                            // written as 0.
                            for (int j = 0; j < list_RadioParam.Count; j++)
                            {
                                DataUnion dataUnion = list_RadioParam[j];
                                mbrReg_RadioParam[j] = dataUnion.USHORT16_0;
                            }
                            UInt16 startAddr_RadioParam = DAISY10DataModel.MBR_LORACFG_SYNCWORD;
                            // The whole block is written in one Modbus call starting at
                            // MBR_LORACFG_SYNCWORD, so item 0 of the request maps to that register
                            // and the rest follow in order.
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddr_RadioParam, mbrReg_RadioParam);
                            commRespose.errorText = "设置成功";
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        //Daisy参数查询
                        case ENUM_COMMAND_DAISY10.GET_PARAMTYPES:
                            // Parameter types are read unsigned, matching how SET_PARAMTYPES
                            // writes them back through USHORT16_0.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DAISY10DataModel.REG_MBR_PARAMTYPE_0, DAISY10DataModel.REG_MBR_PARAMTYPE_NUM);
                            DataUnion dataPARAMTYPES = new DataUnion();
                            for (int j = 0; j < DAISY10DataModel.REG_MBR_PARAMTYPE_NUM; ++j)
                            {
                                dataPARAMTYPES = new DataUnion();
                                dataPARAMTYPES.USHORT16_0 = registers[j];
                                commRespose.data.Add(dataPARAMTYPES);
                            }
                            commRespose.errorText = "读取成功";
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        //Daisy参数设置
                        case ENUM_COMMAND_DAISY10.SET_PARAMTYPES:
                            //源数据转成寄存器数组
                            UInt16[] mbrReg_Daisy = new UInt16[DAISY10DataModel.REG_MBR_PARAMTYPE_NUM];
                            IList<DataUnion> list_Daisy = commRequest.data;
                            // Same conversion as the radio settings: slots not covered by the
                            // request data are written as 0, and the block starts at
                            // REG_MBR_PARAMTYPE_0.
                            for (int j = 0; j < list_Daisy.Count; j++)
                            {
                                DataUnion dataUnion = list_Daisy[j];
                                mbrReg_Daisy[j] = dataUnion.USHORT16_0;
                            }
                            UInt16 startAddr_Daisy = DAISY10DataModel.REG_MBR_PARAMTYPE_0;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddr_Daisy, mbrReg_Daisy);
                            commRespose.errorText = "设置成功";
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        //串口通信参数查询
                        case ENUM_COMMAND_DAISY10.GET_USART:
                            // Reads the serial-port settings block; each register is passed on as
                            // a signed DataUnion.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DAISY10DataModel.MBR_USART_ADDRESS, DAISY10DataModel.MBR_USART_NUM);
                            for (int j = 0; j < DAISY10DataModel.MBR_USART_NUM; ++j)
                            {
                                DataUnion dataUSART = new DataUnion();
                                dataUSART.SHORT16_0 = (short)registers[j];
                                commRespose.data.Add(dataUSART);
                            }
                            commRespose.errorText = "读取成功";
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        //串口通信参数设置
                        case ENUM_COMMAND_DAISY10.SET_USART:
                            //源数据转成寄存器数组
                            UInt16[] mbrReg_USART = new UInt16[DAISY10DataModel.MBR_USART_NUM];
                            IList<DataUnion> list_USART = commRequest.data;
                            // This loop runs a fixed MBR_USART_NUM times, so the request must
                            // carry at least that many items. With fewer, indexing throws, the
                            // general catch reports the error, and nothing is written.
                            for (int j = 0; j < DAISY10DataModel.MBR_USART_NUM; j++)
                            {
                                DataUnion dataUnion = list_USART[j];
                                mbrReg_USART[j] = dataUnion.USHORT16_0;
                            }
                            UInt16 startAddr_USART = DAISY10DataModel.MBR_USART_ADDRESS;
                            // The transport timeouts are saved so they can be put back after this
                            // one write runs with its own 1000 ms limits.
                            int preWriteTimeout_USART = master.Transport.WriteTimeout;
                            int preReadTimeout_USART = master.Transport.ReadTimeout;
                            // For the serial-settings write only, both the write and read wait up
                            // to 1000 ms, whatever commTimeout is.
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddr_USART, mbrReg_USART);
                            }
                            finally
                            {
                                // These restores run whether the write succeeds or throws.
                                master.Transport.WriteTimeout = preWriteTimeout_USART;
                                // Restoring these lets later requests go back to using the
                                // configured commTimeout.
                                master.Transport.ReadTimeout = preReadTimeout_USART;
                            }
                            commRespose.errorText = "设置成功";
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        //模块信息管理查询
                        case ENUM_COMMAND_DAISY10.GET_MODINFO:
                            // Reads the module information block starting at MBR_D_MODINFO_YYYY,
                            // with one signed DataUnion per register.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DAISY10DataModel.MBR_D_MODINFO_YYYY, DAISY10DataModel.MBR_D_MODINFO_NUM);
                            for (int j = 0; j < DAISY10DataModel.MBR_D_MODINFO_NUM; ++j)
                            {
                                DataUnion dataPRODUCE = new DataUnion();
                                dataPRODUCE.SHORT16_0 = (short)registers[j];
                                commRespose.data.Add(dataPRODUCE);
                            }
                            commRespose.errorText = "读取成功";
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        //模块信息管理设置
                        case ENUM_COMMAND_DAISY10.SET_MODINFO:
                            //源数据转成寄存器数组
                            UInt16[] mbrReg_PRODUCE = new UInt16[DAISY10DataModel.MBR_D_MODINFO_NUM];
                            IList<DataUnion> list_PRODUCE = commRequest.data;
                            // Like SET_USART, this loop needs at least MBR_D_MODINFO_NUM items in
                            // the request data.
                            for (int j = 0; j < DAISY10DataModel.MBR_D_MODINFO_NUM; j++)
                            {
                                DataUnion dataUnion = list_PRODUCE[j];
                                mbrReg_PRODUCE[j] = dataUnion.USHORT16_0;
                            }
                            UInt16 startAddr_PRODUCE = DAISY10DataModel.MBR_D_MODINFO_YYYY;
                            // Same pattern as the serial-settings write: the timeouts are saved,
                            // raised to 1000 ms for this write only, and restored in the finally.
                            int preWriteTimeout_PRODUCE = master.Transport.WriteTimeout;
                            int preReadTimeout_PRODUCE = master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddr_PRODUCE, mbrReg_PRODUCE);
                            }
                            finally
                            {
                                // Runs on success or failure, so a throwing write does not leave
                                // the 1000 ms limits in place for later requests.
                                master.Transport.WriteTimeout = preWriteTimeout_PRODUCE;
                                master.Transport.ReadTimeout = preReadTimeout_PRODUCE;
                            }
                            commRespose.errorText = "设置成功";
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        //测量参数配置查询
                        case ENUM_COMMAND_DAISY10.GET_MEASPARAMCFG:
                            // Reads the measurement configuration block unsigned, the same form
                            // SET_MEASPARAMCFG writes back.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DAISY10DataModel.MBR_MEASUREPARAMCFG_AITE, DAISY10DataModel.MBR_MEASUREPARAMCFG_NUM);
                            DataUnion dataMEASUREPARAMCFG = new DataUnion();
                            for (int j = 0; j < DAISY10DataModel.MBR_MEASUREPARAMCFG_NUM; ++j)
                            {
                                dataMEASUREPARAMCFG = new DataUnion();
                                dataMEASUREPARAMCFG.USHORT16_0 = registers[j];
                                commRespose.data.Add(dataMEASUREPARAMCFG);
                            }
                            commRespose.errorText = "读取成功";
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        //模拟通道测量参数配置设置
                        case ENUM_COMMAND_DAISY10.SET_MEASPARAMCFG:
                            //源数据转成寄存器数组
                            UInt16[] mbrReg_MEASPARAMCFG = new UInt16[DAISY10DataModel.MBR_MEASUREPARAMCFG_NUM];
                            IList<DataUnion> list_MEASPARAMCFG = commRequest.data;
                            // Needs at least MBR_MEASUREPARAMCFG_NUM items in the request data.
                            // The block is then written in one call that keeps the configured
                            // timeouts.
                            for (int j = 0; j < DAISY10DataModel.MBR_MEASUREPARAMCFG_NUM; j++)
                            {
                                DataUnion dataUnion = list_MEASPARAMCFG[j];
                                mbrReg_MEASPARAMCFG[j] = dataUnion.USHORT16_0;
                            }
                            UInt16 startAddr_MEASPARAMCFG = DAISY10DataModel.MBR_MEASUREPARAMCFG_AITE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddr_MEASPARAMCFG, mbrReg_MEASPARAMCFG);
                            commRespose.errorText = "设置成功";
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        //操作密钥设置【调试模式临时使能】
                        case ENUM_COMMAND_DAISY10.SET_DEBUGENABLE_PASSWORD:
                            //源数据转成寄存器数组
                            UInt16[] mbrReg_DEBUG = new UInt16[DAISY10DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                            IList<DataUnion> list_DEBUG = commRequest.data;
                            // The request data fills the MBR_D_DEBUGENABLE_PASSWORD_NUM slots in
                            // order; any slots not filled are written as 0, starting at
                            // MBR_D_DEBUGENABLE_PASSWORD1.
                            for (int j = 0; j < list_DEBUG.Count; j++)
                            {
                                DataUnion dataUnion = list_DEBUG[j];
                                mbrReg_DEBUG[j] = dataUnion.USHORT16_0;
                            }
                            UInt16 startAddr_DEBUG = DAISY10DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddr_DEBUG, mbrReg_DEBUG);
                            commRespose.errorText = "设置成功";
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                    }
                }
                catch (System.TimeoutException ex)
                {
                    // Timeouts get the same handling as every other exception: errorCode stays -1
                    // and the exception message is appended to the fixed error prefix. This
                    // applies to reads and writes alike.
                    commRespose.errorText = "读取失败" + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(commRespose));
                }
                catch (Exception ex)
                {
                    // Catching here keeps the loop alive after a failed request, so the next pass
                    // goes on to the next request.
                    commRespose.errorText = "读取失败" + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(commRespose));
                }
            }

            }
            finally
            {
                // Runs when the loop ends because of RequestStop, and also when an exception
                // escapes outside the per-request catches, such as one thrown while creating the
                // master.
                serialPort.Close();
            }

        }

        /// <summary>
        /// Only sets the flag; the worker notices it at the top of its next pass and then closes
        /// the port, so callers wanting to wait for that must join the worker thread themselves.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
