/*
 * Runs a Modbus RTU master loop over a serial port for a PH10 device, pulling requests from two
 * queues and reporting each handled result through the MessageSend event. Callers add one-shot
 * requests with AddUserRequest and recurring ones with AddCommonRequest, from any thread; each
 * list is guarded by its own SyncRoot lock because DoWork reads them from the thread that runs it.
 * Each pass serves the oldest user request first, and only when none is waiting takes the next
 * common request in round-robin order, leaving it in its list so it repeats. The request's command
 * selects a fixed register block to read or write, and the response carries the command, the
 * register values and an error code of 0 on success or -1 on failure. RequestStop sets a volatile
 * flag that ends the loop after the current pass, and the port is then closed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using Modbus.Device;
using System.Threading;

using Com.DrasaRen.MSOneSet.Common;
using Com.DrasaRen.MSOneSet.GUI.PH10;

namespace Com.DrasaRen.MSOneSet.GUI.PH10
{
    /// <summary>
    /// Owns one serial connection's worth of request queues; DoWork opens and closes the port
    /// itself, so one instance serves one port session at a time.
    /// </summary>
    public class CommSrvicePH10
    {
        /// <summary>
        /// Handlers receive the sender and a MessageEventArgs wrapping the CommResponse built for
        /// each handled request.
        /// </summary>
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);

        /// <summary>
        /// FIFO queue of one-shot requests; DoWork removes each entry as it takes it, so every user
        /// request is sent at most once.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Recurring requests that DoWork cycles through when no user request is waiting; entries
        /// are never removed here, so each keeps being sent again on every round.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();
        /// <summary>
        /// Port name, baud rate, framing, timeout, retry count and slave address, all read when
        /// DoWork starts or sends a frame.
        /// </summary>
        private DeviceCommParams deviceCommParams;

        /// <summary>
        /// Stores the parameters only; nothing is opened until DoWork runs.
        /// </summary>
        public CommSrvicePH10(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// Appends under the list's SyncRoot, the same lock DoWork takes when it removes the head,
        /// so adding and taking never interleave.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            lock (((ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }

        /// <summary>
        /// Adds the request only if no queued common request already has the same command, so
        /// calling this repeatedly for the same command keeps a single polling entry; for example
        /// adding GET_MEASVALUE twice leaves one entry, and the second request object, with any
        /// data it carries, is dropped.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((ICollection)listCommonRequest).SyncRoot)
            {
                // Collects existing entries with a matching command value inside the lock, so the
                // check and the add form one step against other callers.
                IList preList = listCommonRequest.Where(p => p.command == commRequest.command).ToList();
                if (preList == null || preList.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }


        /// <summary>
        /// Raised on the thread running DoWork, synchronously, so a slow handler delays the next
        /// Modbus exchange; subscribers that touch UI must marshal back themselves.
        /// </summary>
        public event MessageEventHandler MessageSend;
        /// <summary>
        /// Invokes MessageSend only when at least one handler is attached; with none, the response
        /// is discarded.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
            {
                MessageSend(sender, e);
            }
        }



        /// <summary>
        /// Volatile so the loop in DoWork sees a write made by RequestStop from another thread
        /// without caching the old value.
        /// </summary>
        private volatile bool _shouldStop;

        public Thread sendthread;
        
        /// <summary>
        /// Blocks the calling thread until RequestStop is called, opening the port, serving
        /// requests one at a time and closing the port on the way out; if Open throws, the
        /// exception leaves DoWork before the try block, so the finally is not reached.
        /// </summary>
        public void DoWork()
        {
            SerialPort port = null;
            // Port settings are copied from deviceCommParams once here; changes to those
            // parameters after this point do not affect the open session.
            port = new SerialPort(deviceCommParams.commPort);

            port.BaudRate = deviceCommParams.commBaudrate;
            port.DataBits = deviceCommParams.commDatabits;
            port.Parity = deviceCommParams.commParity;
            port.StopBits = deviceCommParams.commStopbits;
            // Opening before the try means Close in the finally only ever runs on a port that was
            // opened successfully.
            port.Open();
            try
            {

            // The RTU master frames every request on this port; it and the port live only as long
            // as this call.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(port);
            // Timeout and retry count from the parameters become the defaults for every exchange;
            // the SET_USART and SET_MODINFO cases raise the timeouts briefly and then restore
            // these values.
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            master.Transport.Retries = deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;//两次通讯时间间隔
            // Position of the next common request to send; it survives across passes so the common
            // list is walked in a cycle.
            int idxCommonRequest = 0;
            while (!_shouldStop)
            {
                ushort[] res = null;
                CommRequest commRequest = null;
                // The lock covers only taking the head entry, not the serial exchange, so callers
                // can keep adding requests while a slow Modbus call is in progress.
                lock (((ICollection)listUserRequest).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        commRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }
                // Common requests are served only when the user queue is empty, so a steady stream
                // of user requests delays polling until the user queue drains.
                if (commRequest == null)
                {
                    lock (((ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Takes the entry at the current index and advances it, wrapping to 0
                            // at the end; with three entries the order is 0, 1, 2, then back to 0
                            // on the following pass.
                            commRequest = listCommonRequest[idxCommonRequest++];
                            if (idxCommonRequest >= listCommonRequest.Count)
                            {
                                idxCommonRequest = 0;
                            }
                        }
                    }
                }

                // Nothing queued yet: wait and look again.
                if (commRequest == null)
                {
                    // The 50 ms pause keeps an empty loop from spinning the CPU; the stop flag is
                    // checked again right after.
                    Thread.Sleep(50);
                    continue;
                }
                // Starts as a failure with errorCode -1 and is marked 0 only after the device call
                // returns, so any exception path reports -1.
                CommResponse response = new CommResponse();
                response.command = commRequest.command;
                response.errorCode = -1;
                try
                {
                    // The request's numeric command is cast to the enum; a value matching none of
                    // the cases below falls through the switch, and no response event is raised
                    // for it.
                    ENUM_COMMAND_PH10 cmd = (ENUM_COMMAND_PH10)commRequest.command;
                    switch (cmd)
                    {
                        case ENUM_COMMAND_PH10.GET_MEASVALUE:
                            {
                                // Reads input registers rather than holding registers, one per
                                // sensor input channel, starting at the first channel's register.
                                res = master.ReadInputRegisters((byte)deviceCommParams.modbusAddress, PH10DataModel.MBR_MEASVALUE_CHN0, PH10DataModel.CHANNEL_TOTALNUM_SNRINPUT);
                                DataUnion tmpValueShort = new DataUnion();
                                for (int i = 0; i < PH10DataModel.CHANNEL_TOTALNUM_SNRINPUT; i++)
                                {
                                    tmpValueShort = new DataUnion();
                                    // The cast reinterprets the 16-bit pattern as signed, so a raw
                                    // 65535 is stored as -1 and 32768 as -32768.
                                    tmpValueShort.SHORT16_0 = (Int16)res[i];
                                    response.data.Add(tmpValueShort);
                                }
                                response.errorText = "读取成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        case ENUM_COMMAND_PH10.GET_TEMPCOMPENSATE:
                            // Reads the whole temperature-compensation configuration block in one
                            // request, starting at its enable register.
                            res = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PH10DataModel.REG_SNRUSRCFG_TEMPCOMPENSATEENABLE, PH10DataModel.REG_SNRUSRCFG_NUM);
                            DataUnion tmpValueUshort = new DataUnion();
                            for (int i = 0; i < PH10DataModel.REG_SNRUSRCFG_NUM; i++)
                            {
                                tmpValueUshort = new DataUnion();
                                // Kept unsigned, so the register value is passed on unchanged,
                                // unlike the signed cases.
                                tmpValueUshort.USHORT16_0 = (UInt16)res[i];
                                response.data.Add(tmpValueUshort);
                            }
                            response.errorText = "读取成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_PH10.SET_TEMPCOMPENSATE:
                            {
                                // The array always has the block's full length; entries not filled
                                // from the request data stay 0 and are written to the device as 0.
                                ushort[] val = new ushort[PH10DataModel.REG_SNRUSRCFG_NUM];
                                IList<DataUnion> dataList = commRequest.data;
                                for (int i = 0; i < dataList.Count; i++)
                                {
                                    DataUnion du = dataList[i];
                                    val[i] = du.USHORT16_0;
                                }
                                ushort startRef = PH10DataModel.REG_SNRUSRCFG_TEMPCOMPENSATEENABLE;
                                // Writes the block in a single multiple-register request starting
                                // at the enable register, so the data order in the request must
                                // match the register order.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRef, val);
                                response.errorText = "设置成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;

                        case ENUM_COMMAND_PH10.GET_USART:
                            {
                                // Reads the serial settings block and stores each register as a
                                // signed 16-bit value.
                                res = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PH10DataModel.MBR_USART_ADDRESS, PH10DataModel.MBR_USART_NUM);
                                for (int i = 0; i < PH10DataModel.MBR_USART_NUM; i++)
                                {
                                    DataUnion tmpValue = new DataUnion();
                                    tmpValue.SHORT16_0 = (Int16)res[i];
                                    response.data.Add(tmpValue);
                                }
                                response.errorText = "读取成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        case ENUM_COMMAND_PH10.SET_USART:
                            {
                                ushort[] val = new ushort[PH10DataModel.MBR_USART_NUM];
                                IList<DataUnion> dataList = commRequest.data;
                                // Reads exactly the block's count of items from the request data,
                                // so the request must carry at least that many entries or an index
                                // error ends up in the general catch.
                                for (int i = 0; i < PH10DataModel.MBR_USART_NUM; i++)
                                {
                                    DataUnion du = dataList[i];
                                    val[i] = du.USHORT16_0;
                                }
                                ushort startRef = PH10DataModel.MBR_USART_ADDRESS;
                                // The current timeouts are saved so they can be put back after the
                                // longer timeouts used for this one write.
                                int txTimeout = master.Transport.WriteTimeout;
                                int rxTimeout = master.Transport.ReadTimeout;
                                master.Transport.WriteTimeout = 1000;//因为掉电明显小于操作系统钉子时间；这里针对此类掉电设置加大读写超时时间
                                master.Transport.ReadTimeout = 1000;//因为掉电明显小于操作系统钉子时间；这里针对此类掉电设置加大读写超时时间
                                // Restoring in finally means a timeout or device error during the
                                // write still leaves the transport with its normal timeouts for
                                // every later request.
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRef, val);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = txTimeout;
                                    master.Transport.ReadTimeout = rxTimeout;
                                }
                                response.errorText = "设置成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        case ENUM_COMMAND_PH10.GET_DEVICE_NAMEVERSION:
                            {
                                // Reads the module name and version block in one request, each
                                // register kept as a signed 16-bit value.
                                res = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PH10DataModel.MBR_DEVICE_MODULENAME1, PH10DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                                for (int i = 0; i < PH10DataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                                {
                                    DataUnion tmpValue = new DataUnion();
                                    tmpValue.SHORT16_0 = (Int16)res[i];
                                    response.data.Add(tmpValue);
                                }
                                response.errorText = "读取成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;

                        case ENUM_COMMAND_PH10.GET_MODINFO:
                            {
                                // Reads the module info block starting at its first register,
                                // signed 16-bit per register.
                                res = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PH10DataModel.MBR_D_MODINFO_YYYY, PH10DataModel.MBR_D_MODINFO_NUM);
                                for (int i = 0; i < PH10DataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    DataUnion tmpValue = new DataUnion();
                                    tmpValue.SHORT16_0 = (Int16)res[i];
                                    response.data.Add(tmpValue);
                                }
                                response.errorText = "读取成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        case ENUM_COMMAND_PH10.SET_MODINFO:
                            {
                                // Same pattern as SET_USART: exactly the block's count of items is
                                // taken from the request, and the write runs under temporarily
                                // raised timeouts restored in the finally.
                                ushort[] val = new ushort[PH10DataModel.MBR_D_MODINFO_NUM];
                                IList<DataUnion> dataList = commRequest.data;
                                for (int i = 0; i < PH10DataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    DataUnion du = dataList[i];
                                    val[i] = du.USHORT16_0;
                                }
                                ushort startRef = PH10DataModel.MBR_D_MODINFO_YYYY;
                                int txTimeout = master.Transport.WriteTimeout;
                                int rxTimeout = master.Transport.ReadTimeout;
                                master.Transport.WriteTimeout = 1000;//因为掉电明显小于操作系统钉子时间；这里针对此类掉电设置加大读写超时时间
                                master.Transport.ReadTimeout = 1000;//因为掉电明显小于操作系统钉子时间；这里针对此类掉电设置加大读写超时时间
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRef, val);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = txTimeout;
                                    master.Transport.ReadTimeout = rxTimeout;
                                }
                                response.errorText = "设置成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;

                        case ENUM_COMMAND_PH10.SET_DEBUGENABLE_PASSWORD:
                            {
                                // The array has the password block's length, so the whole block is
                                // written even when the request carries fewer items, with the rest
                                // sent as 0.
                                ushort[] val = new ushort[PH10DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                                IList<DataUnion> dataList = commRequest.data;
                                for (int i = 0; i < dataList.Count; i++)
                                {
                                    DataUnion du = dataList[i];
                                    val[i] = du.USHORT16_0;
                                }
                                ushort startRef = PH10DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                                // Written in one multiple-register request starting at the first
                                // password register.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRef, val);
                                response.errorText = "设置成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        case ENUM_COMMAND_PH10.GET_FACTORYRAWAD:
                            {
                                // Reads the factory raw measurement block, keeping each register
                                // unsigned.
                                res = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PH10DataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD, PH10DataModel.MBR_FACTORYMEAS_NUM);
                                for (int i = 0; i < PH10DataModel.MBR_FACTORYMEAS_NUM; i++)
                                {
                                    DataUnion tmpValue = new DataUnion();
                                    tmpValue.USHORT16_0 = (UInt16)res[i];
                                    response.data.Add(tmpValue);
                                }
                                response.errorText = "读取成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        case ENUM_COMMAND_PH10.GET_ENGCALIBPH4:
                            {
                                // Reads one holding register; the loop below runs once and yields
                                // a single-item response.
                                res = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PH10DataModel.REG_PHCALIB_401, 1);
                                for (int i = 0; i < 1; i++)
                                {
                                    DataUnion tmpValue = new DataUnion();
                                    tmpValue.USHORT16_0 = (UInt16)res[i];
                                    response.data.Add(tmpValue);
                                }
                                response.errorText = "读取成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        case ENUM_COMMAND_PH10.SET_ENGCALIBPH4:
                            {
                                // One-register write sent through WriteMultipleRegisters with a
                                // count of 1 rather than WriteSingleRegister; the first request
                                // item becomes the register value.
                                ushort[] val = new ushort[1];
                                IList<DataUnion> dataList = commRequest.data;
                                for (int i = 0; i < dataList.Count; i++)
                                {
                                    DataUnion du = dataList[i];
                                    val[i] = du.USHORT16_0;
                                }
                                ushort startRef = PH10DataModel.REG_PHCALIB_401;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRef, val);
                                response.errorText = "设置成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        case ENUM_COMMAND_PH10.GET_ENGCALIBPH7:
                            {
                                // Same single-register read as the pH 4 case, at the pH 7
                                // calibration register.
                                res = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PH10DataModel.REG_PHCALIB_700, 1);
                                for (int i = 0; i < 1; i++)
                                {
                                    DataUnion tmpValue = new DataUnion();
                                    tmpValue.USHORT16_0 = (UInt16)res[i];
                                    response.data.Add(tmpValue);
                                }
                                response.errorText = "读取成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        case ENUM_COMMAND_PH10.SET_ENGCALIBPH7:
                            {
                                // Same one-register write as the pH 4 case, at the pH 7
                                // calibration register.
                                ushort[] val = new ushort[1];
                                IList<DataUnion> dataList = commRequest.data;
                                for (int i = 0; i < dataList.Count; i++)
                                {
                                    DataUnion du = dataList[i];
                                    val[i] = du.USHORT16_0;
                                }
                                ushort startRef = PH10DataModel.REG_PHCALIB_700;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRef, val);
                                response.errorText = "设置成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        case ENUM_COMMAND_PH10.GET_ENGCALIBPH10:
                            {
                                // Same single-register read, at the pH 10 calibration register.
                                res = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PH10DataModel.REG_PHCALIB_1001, 1);
                                for (int i = 0; i < 1; i++)
                                {
                                    DataUnion tmpValue = new DataUnion();
                                    tmpValue.USHORT16_0 = (UInt16)res[i];
                                    response.data.Add(tmpValue);
                                }
                                response.errorText = "读取成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        case ENUM_COMMAND_PH10.SET_ENGCALIBPH10:
                            {
                                // Same one-register write, at the pH 10 calibration register.
                                ushort[] val = new ushort[1];
                                IList<DataUnion> dataList = commRequest.data;
                                for (int i = 0; i < dataList.Count; i++)
                                {
                                    DataUnion du = dataList[i];
                                    val[i] = du.USHORT16_0;
                                }
                                ushort startRef = PH10DataModel.REG_PHCALIB_1001;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRef, val);
                                response.errorText = "设置成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        case ENUM_COMMAND_PH10.GET_SENSORTYPE:
                            {
                                // Reads the single sensor type register, passed on unsigned.
                                res = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PH10DataModel.MBR_SENSORDEF_SENSORTYPE, 1);
                                for (int i = 0; i < 1; i++)
                                {
                                    DataUnion tmpValue = new DataUnion();
                                    tmpValue.USHORT16_0 = (UInt16)res[i];
                                    response.data.Add(tmpValue);
                                }
                                response.errorText = "读取成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        case ENUM_COMMAND_PH10.SET_SENSORTYPE:
                            {
                                // Writes the sensor type as a one-register multiple-write, using
                                // the first request item.
                                ushort[] val = new ushort[1];
                                IList<DataUnion> dataList = commRequest.data;
                                for (int i = 0; i < dataList.Count; i++)
                                {
                                    DataUnion du = dataList[i];
                                    val[i] = du.USHORT16_0;
                                }
                                ushort startRef = PH10DataModel.MBR_SENSORDEF_SENSORTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRef, val);
                                response.errorText = "设置成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        case ENUM_COMMAND_PH10.GET_OUTPUTTYPE:
                            {
                                // Reads the single output type register, passed on unsigned.
                                res = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PH10DataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);
                                for (int i = 0; i < 1; i++)
                                {
                                    DataUnion tmpValue = new DataUnion();
                                    tmpValue.USHORT16_0 = (UInt16)res[i];
                                    response.data.Add(tmpValue);
                                }
                                response.errorText = "读取成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        case ENUM_COMMAND_PH10.SET_OUTPUTTYPE:
                            {
                                // Writes the output type as a one-register multiple-write, using
                                // the first request item.
                                ushort[] val = new ushort[1];
                                IList<DataUnion> dataList = commRequest.data;
                                for (int i = 0; i < dataList.Count; i++)
                                {
                                    DataUnion du = dataList[i];
                                    val[i] = du.USHORT16_0;
                                }
                                ushort startRef = PH10DataModel.MBR_SENSORDEF_OUTPUTTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRef, val);
                                response.errorText = "设置成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        case ENUM_COMMAND_PH10.GET_PHRANGE:
                            {
                                // Only the upper range register is read here, one register, passed
                                // on unsigned.
                                res = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PH10DataModel.MBR_SENSORDEF_MSUPPERRANGE, 1);
                                for (int i = 0; i < 1; i++)
                                {
                                    DataUnion tmpValue = new DataUnion();
                                    tmpValue.USHORT16_0 = (UInt16)res[i];
                                    response.data.Add(tmpValue);
                                }
                                response.errorText = "读取成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        case ENUM_COMMAND_PH10.SET_PHRANGE:
                            {
                                // Writes the upper range register only, as a one-register
                                // multiple-write.
                                ushort[] val = new ushort[1];
                                IList<DataUnion> dataList = commRequest.data;
                                for (int i = 0; i < dataList.Count; i++)
                                {
                                    DataUnion du = dataList[i];
                                    val[i] = du.USHORT16_0;
                                }
                                ushort startRef = PH10DataModel.MBR_SENSORDEF_MSUPPERRANGE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRef, val);
                                response.errorText = "设置成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        case ENUM_COMMAND_PH10.GET_DACCALIB:
                            {
                                // Reads the DAC calibration block starting at its first register,
                                // each value kept unsigned.
                                res = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PH10DataModel.MBR_DACCALIBIDX_VLOT, PH10DataModel.MBR_DACCALIBIDX_NUM);
                                for (int i = 0; i < PH10DataModel.MBR_DACCALIBIDX_NUM; i++)
                                {
                                    DataUnion tmpValue = new DataUnion();
                                    tmpValue.USHORT16_0 = (UInt16)res[i];
                                    response.data.Add(tmpValue);
                                }
                                response.errorText = "读取成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;

                        case ENUM_COMMAND_PH10.SET_DACCALIB:
                            {
                                IList<DataUnion> dataList = commRequest.data;
                                // Only the first request item is used; the request must carry at
                                // least one item.
                                UInt16 val = dataList[0].USHORT16_0;
                                // The register address comes from the request's startReference
                                // rather than a fixed constant, so the caller picks which DAC
                                // calibration register to write, one register per request.
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, commRequest.startReference, val);
                                response.errorText = "设置成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;

                        case ENUM_COMMAND_PH10.GET_DACMODE:
                            {
                                // Reads the DAC mode block starting at its mode register.
                                res = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PH10DataModel.MBR_DACMODE, PH10DataModel.MBR_DACMODE_NUM);
                                for (int i = 0; i < PH10DataModel.MBR_DACMODE_NUM; i++)
                                {
                                    DataUnion tmpValue = new DataUnion();
                                    tmpValue.USHORT16_0 = (UInt16)res[i];
                                    response.data.Add(tmpValue);
                                }
                                response.errorText = "读取成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        case ENUM_COMMAND_PH10.SET_DACMODE:
                            {
                                IList<DataUnion> dataList = commRequest.data;
                                // Only the first request item is written, even though the read
                                // case returns the whole mode block.
                                UInt16 val = dataList[0].USHORT16_0;
                                // Unlike SET_DACCALIB, the address is fixed to the mode register,
                                // and a single-register write is used.
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, PH10DataModel.MBR_DACMODE, val);
                                response.errorText = "设置成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                    }
                }
                catch (TimeoutException ex)
                {
                    // Raised after the transport has used its configured retries; errorCode stays
                    // -1, the response goes out, and the loop continues with the next request
                    // rather than stopping.
                    response.errorText = "读取失败"+ex.Message;
                    OnMessageSend(this, new MessageEventArgs(response));
                }
                catch (Exception ex)
                {
                    // Catches every other exception, including device error replies and index
                    // errors from short request data; an exception thrown by a MessageSend handler
                    // after a successful call also lands here, so that request then gets a second
                    // response with errorCode 0 left in place.
                    response.errorText = "读取失败" + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(response));
                }
            }
            }
            finally
            {
                // Runs however the loop ends, so the port is released for the next session.
                port.Close();
            }
        }

        /// <summary>
        /// Only sets the flag; the loop notices it at its next check, so an exchange or 50 ms sleep
        /// already in progress finishes first, and the port is closed when DoWork returns.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }

    }
}
