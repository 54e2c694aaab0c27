/*
 * Runs a single worker that owns the serial port and the Modbus RTU master, taking requests from
 * two lock-guarded lists and reporting every outcome through the MessageSend event. Callers can
 * queue one-off requests with AddUserRequest and recurring polls with AddCommonRequest from any
 * thread. DoWork runs on its own thread and RequestStop ends it. Each loop pass takes the oldest
 * user request if there is one, otherwise the next poll in round-robin order, and maps its command
 * to a read or write of a register block on the configured slave. Read values come back one
 * register per DataUnion inside a CommResponse, while writes report only success or the exception
 * text. Because only the worker touches the port, all bus traffic is serialized.
 */
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

using System.Windows.Forms;
using System.IO.Ports;
using Modbus.Device;
using Modbus.Data;
using Modbus.Message;
using Modbus.IO;

namespace Com.DrasaRen.SensorOneSet.GUI.CD10
{
    /// <summary>
    /// Wraps one CommResponse so it can travel through the sender/args signature that MessageSend
    /// uses.
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        /// <summary>
        /// A public field rather than a property, so handlers receive the very object the worker
        /// built for that transaction.
        /// </summary>
        public CommResponse commRespose;
        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }
    }

    /// <summary>
    /// The only state shared between callers and the worker is the two request lists, each guarded
    /// by its own SyncRoot lock, and the volatile stop flag.
    /// </summary>
    public class CommSrviceCD10
    {
        /// <summary>
        /// A public slot for the thread a caller runs DoWork on; nothing in this class assigns or
        /// starts it.
        /// </summary>
        public Thread sendthread;
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        /// <summary>
        /// Raised from inside DoWork, so handlers run on the worker thread, and handlers that
        /// update Windows Forms controls have to marshal back with Invoke or BeginInvoke.
        /// </summary>
        public event MessageEventHandler MessageSend;
        /// <summary>
        /// Raises MessageSend only when at least one handler is attached; with no subscribers the
        /// response is dropped.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        }

        /// <summary>
        /// RequestStop writes it from another thread and DoWork reads it on every pass; volatile
        /// keeps the worker from looping on a cached false.
        /// </summary>
        private volatile bool _shouldStop;
        //获取测试配置参数
        private DeviceCommParams deviceCommParams = null;

        /// <summary>
        /// A FIFO queue of one-off requests. Each entry is removed as soon as the worker takes it,
        /// so it runs at most once.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Holds the recurring polls. Nothing in this class removes entries, the loop visits them
        /// round-robin, and the list holds at most one entry per command value.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();

        /// <summary>
        /// Only stores the parameters. The port is opened in DoWork, so the port settings are read
        /// at that point and not here.
        /// </summary>
        public CommSrviceCD10(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// Can be called from the UI thread while DoWork runs; the new request goes behind any that
        /// are already queued.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            // Uses the same SyncRoot object that DoWork locks, so an add and a take can never
            // interleave.
            lock ((listUserRequest as ICollection).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }

        /// <summary>
        /// Registers a recurring poll unless one with the same command is already present. A
        /// duplicate's data and other fields are discarded, not merged.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock ((listCommonRequest as ICollection).SyncRoot)
            {
                // Matches on command only. For example, adding GET_SOILTYPE twice leaves a single
                // entry, so every poll keeps an equal share of the cycle.
                IList sameCommands = listCommonRequest.Where(p => p.command == commRequest.command).ToList() as IList;
                if ((sameCommands == null) || (sameCommands.Count == 0))
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }

        /// <summary>
        /// Blocks the calling thread. It opens the port, runs one Modbus transaction per pass until
        /// the stop flag is set, and then closes the port.
        /// </summary>
        public void DoWork()
        {
            //串口参数设置，串口号，波特率，等
            SerialPort port = null;
            // Port name, baud rate, data bits, parity and stop bits are all taken from
            // deviceCommParams as they are now; later changes do not affect a session that is
            // already open.
            port = new SerialPort(deviceCommParams.commPort);
            port.BaudRate = deviceCommParams.commBaudrate;
            port.DataBits = deviceCommParams.commDatabits;
            port.Parity = deviceCommParams.commParity;
            port.StopBits = deviceCommParams.commStopbits;
            // If Open throws, for example because the port is missing or in use, the exception
            // leaves DoWork before any request is served and no event is raised.
            port.Open();
            try
            {

            //建立实例
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(port);
            //设置超时时间，重试次数
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;   //设置接收超时
            // The read timeout and retry count come from configuration, and the transport applies
            // them to every transaction, polls included.
            master.Transport.Retries = deviceCommParams.commRetryCount;
            // Fixed at 50 ms instead of being taken from deviceCommParams.
            master.Transport.WaitToRetryMilliseconds = 50;

            // Position of the next poll in listCommonRequest. It survives across passes, so the
            // polls rotate instead of always restarting at the first one.
            int commonCommandsIndex = 0;

            // The flag is checked only between transactions, so a stop waits for the request in
            // progress, which can take as long as its timeout and retries allow.
            while (!_shouldStop)
            {
                ushort[] readReg = null;
                CommRequest commRequest = null;
                // User requests are tried first on every pass, so they jump ahead of any pending
                // poll, and a steady stream of them holds polling off.
                lock ((listUserRequest as ICollection).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        // Takes the oldest entry and removes it inside the same lock, so no
                        // request can be taken twice.
                        commRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);   //读完后删除
                    }
                }
                // Falls back to polling only when no user request was waiting.
                if (commRequest == null)
                {
                    lock ((listCommonRequest as ICollection).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // The post-increment reads the current slot and then advances. With
                            // three polls, index 0 serves poll 0 and becomes 1, then poll 1 moves
                            // it to 2, and serving poll 2 moves it to 3.
                            commRequest = listCommonRequest[commonCommandsIndex++];
                            // In that example 3 equals Count, so the index wraps to 0 and the
                            // cycle restarts. A poll added in the meantime raises Count and joins
                            // the cycle at its end.
                            if (commonCommandsIndex >= listCommonRequest.Count)
                            {
                                commonCommandsIndex = 0;
                            }
                        }
                    }
                }
                // Both lists are empty, so the loop waits 10 ms instead of spinning the CPU and
                // then checks the stop flag again.
                if (commRequest == null)
                {
                    Thread.Sleep(10);
                    continue;
                }

                // A new response is built for each transaction, so a handler can keep a reference
                // without the next pass overwriting it.
                CommResponse commResponse = new CommResponse();
                commResponse.command = commRequest.command;
                // Each handled case overwrites this with ErrorCode.None after its transfer. Both
                // catch branches leave it alone, so any exception, timeout or not, arrives as -1.
                commResponse.errorCode = -1;   //set default error code to timeout
                // Handlers are called inside this try. If a handler throws, the exception is
                // caught below and the same response is raised a second time with the handler's
                // message, keeping whatever errorCode the case had already set.
                try
                {
                    // Compares the int command with the enum values cast to int. Every case
                    // addresses the slave number held in deviceCommParams.modbusAddress, which is
                    // cast to byte.
                    switch (commRequest.command)
                    {
                        case (int)ENUM_COMMAND_CD10.GET_MEASVALUE:
                            {
                                // Uses input registers (Modbus function 4) rather than holding
                                // registers, reading CHANNEL_TOTALNUM_SNRINPUT consecutive
                                // registers from MBR_MEASVALUE_CHN0.
                                readReg = master.ReadInputRegisters((byte)deviceCommParams.modbusAddress, CD10DataModel.MBR_MEASVALUE_CHN0, CD10DataModel.CHANNEL_TOTALNUM_SNRINPUT);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < CD10DataModel.CHANNEL_TOTALNUM_SNRINPUT; i++)
                                {
                                    dataUnion = new DataUnion();
                                    // Reinterprets the raw 16 bits as signed so that negative
                                    // readings survive. A register value of 65535 becomes -1 and
                                    // 32768 becomes -32768, while 100 stays 100.
                                    dataUnion.SHORT16_0 = (Int16)(readReg[i]);
                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = (int)CommResponse.ErrorCode.None;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_CD10.GET_AQPARAMTYPE:
                            {
                                // Reads two holding registers (function 3) starting at
                                // REG_SNRUSRCFG_AQ0PARAMTYPE; the loop below walks
                                // REG_AQPARAMTYPE_NUM of them.
                                readReg = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, CD10DataModel.REG_SNRUSRCFG_AQ0PARAMTYPE, 2);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < CD10DataModel.REG_AQPARAMTYPE_NUM; i++)
                                {
                                    dataUnion = new DataUnion();
                                    // Stored unsigned, unlike the measurements, so the value
                                    // reaches the handler exactly as the register holds it.
                                    dataUnion.USHORT16_0 = readReg[i];
                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = (int)CommResponse.ErrorCode.None;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        // Writes the request's values to the same block that GET_AQPARAMTYPE
                        // reads, in one function-16 transaction.
                        case (int)ENUM_COMMAND_CD10.SET_AQPARAMTYPE:
                            {
                                // The array length fixes the write at two registers. With fewer
                                // request values the unused slot is sent as 0, and a third value
                                // makes the indexing throw, which the catch-all reports as an
                                // error response.
                                ushort[] writeReg = new ushort[2];
                                IList<DataUnion> regs = commRequest.data;
                                for (int i = 0; i < regs.Count; i++)
                                {
                                    DataUnion data = regs[i];
                                    writeReg[i] = (ushort)data.USHORT16_0;
                                }
                                ushort startAddress = CD10DataModel.REG_SNRUSRCFG_AQ0PARAMTYPE;
                                // Success is reported once the slave acknowledges the write.
                                // Nothing is read back, so the updated value shows up only through
                                // a later GET.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, writeReg);

                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = (int)CommResponse.ErrorCode.None;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_CD10.GET_FACTORYRAWAD:
                            {
                                // Reads MBR_FACTORYMEAS_NUM holding registers starting at
                                // MBR_FACTORYMEAS_MSFACTORYRAWAD and returns each one unsigned.
                                readReg = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, CD10DataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD, CD10DataModel.MBR_FACTORYMEAS_NUM);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < CD10DataModel.MBR_FACTORYMEAS_NUM; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = readReg[i];
                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = (int)CommResponse.ErrorCode.None;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_CD10.GET_SENSORTYPE:
                            {
                                // A single-register read. This case and the other one-value GET
                                // cases return a list that holds exactly one DataUnion.
                                readReg = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, CD10DataModel.MBR_SENSORDEF_SENSORTYPE, 1);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < 1; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = readReg[i];
                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = (int)CommResponse.ErrorCode.None;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        // A one-element array sent through WriteMultipleRegisters (function 16).
                        // Only the first request value fits; a second one throws at writeReg[1]
                        // and is reported as an error.
                        case (int)ENUM_COMMAND_CD10.SET_SENSORTYPE:
                            {
                                ushort[] writeReg = new ushort[1];
                                IList<DataUnion> regs = commRequest.data;
                                for (int i = 0; i < regs.Count; i++)
                                {
                                    DataUnion data = regs[i];
                                    writeReg[i] = (ushort)data.USHORT16_0;
                                }
                                ushort startAddress = CD10DataModel.MBR_SENSORDEF_SENSORTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, writeReg);

                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = (int)CommResponse.ErrorCode.None;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_CD10.GET_OUTPUTTYPE:
                            {
                                // Same one-register read pattern as GET_SENSORTYPE, aimed at
                                // MBR_SENSORDEF_OUTPUTTYPE.
                                readReg = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, CD10DataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < 1; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = readReg[i];
                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = (int)CommResponse.ErrorCode.None;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        // Same one-element write pattern as SET_SENSORTYPE, aimed at
                        // MBR_SENSORDEF_OUTPUTTYPE.
                        case (int)ENUM_COMMAND_CD10.SET_OUTPUTTYPE:
                            {
                                ushort[] writeReg = new ushort[1];
                                IList<DataUnion> regs = commRequest.data;
                                for (int i = 0; i < regs.Count; i++)
                                {
                                    DataUnion data = regs[i];
                                    writeReg[i] = (ushort)data.USHORT16_0;
                                }
                                ushort startAddress = CD10DataModel.MBR_SENSORDEF_OUTPUTTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, writeReg);

                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = (int)CommResponse.ErrorCode.None;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_CD10.GET_MSUPPERRANGE:
                            {
                                // The value is returned unsigned, so the whole 0 to 65535 range
                                // reaches the handler without a sign change.
                                readReg = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, CD10DataModel.MBR_SENSORDEF_MSUPPERRANGE, 1);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < 1; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = readReg[i];
                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = (int)CommResponse.ErrorCode.None;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_CD10.SET_MSUPPERRANGE:
                            {
                                // The caller's value is cast to ushort before it is sent. Extra
                                // values are handled as in SET_SENSORTYPE.
                                ushort[] writeReg = new ushort[1];
                                IList<DataUnion> regs = commRequest.data;
                                for (int i = 0; i < regs.Count; i++)
                                {
                                    DataUnion data = regs[i];
                                    writeReg[i] = (ushort)data.USHORT16_0;
                                }
                                ushort startAddress = CD10DataModel.MBR_SENSORDEF_MSUPPERRANGE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, writeReg);

                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = (int)CommResponse.ErrorCode.None;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_CD10.GET_SOILTYPE:
                            {
                                // Reads the single MBR_SOILTYPE register, unsigned.
                                readReg = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, CD10DataModel.MBR_SOILTYPE, 1);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < 1; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = readReg[i];
                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = (int)CommResponse.ErrorCode.None;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_CD10.SET_SOILTYPE:
                            {
                                // Writes one value to MBR_SOILTYPE using the same one-element
                                // pattern as the other single-value setters.
                                ushort[] writeReg = new ushort[1];
                                IList<DataUnion> regs = commRequest.data;
                                for (int i = 0; i < regs.Count; i++)
                                {
                                    DataUnion data = regs[i];
                                    writeReg[i] = (ushort)data.USHORT16_0;
                                }
                                ushort startAddress = CD10DataModel.MBR_SOILTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, writeReg);

                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = (int)CommResponse.ErrorCode.None;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_CD10.GET_USART:
                            {
                                // Reads the MBR_USART_NUM block starting at MBR_USART_ADDRESS, and
                                // the values are reinterpreted as signed below.
                                readReg = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, CD10DataModel.MBR_USART_ADDRESS, CD10DataModel.MBR_USART_NUM);
                                for (int i = 0; i < CD10DataModel.MBR_USART_NUM; i++)
                                {
                                    DataUnion dataUnion = new DataUnion();
                                    dataUnion.SHORT16_0 = (Int16)(readReg[i]);
                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = (int)CommResponse.ErrorCode.None;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        // Writes the whole block in one transaction. The local SerialPort keeps
                        // the settings it was opened with, because nothing here reconfigures it
                        // after the write.
                        case (int)ENUM_COMMAND_CD10.SET_USART:
                            {
                                ushort[] writeReg = new ushort[CD10DataModel.MBR_USART_NUM];
                                IList<DataUnion> regs = commRequest.data;
                                // Loops to the fixed count, not to regs.Count. The request must
                                // carry at least MBR_USART_NUM values; otherwise regs[i] throws
                                // and the error path reports it.
                                for (int i = 0; i < CD10DataModel.MBR_USART_NUM; i++)
                                {
                                    DataUnion data = regs[i];
                                    writeReg[i] = (ushort)data.USHORT16_0;
                                }
                                ushort startAddress = CD10DataModel.MBR_USART_ADDRESS;
                                // The current timeouts are saved so they can be put back once the
                                // write returns, which keeps later polls on the configured timing.
                                int oldWriteTimeOut = master.Transport.WriteTimeout;
                                int oldReadTimeOut = master.Transport.ReadTimeout;
                                master.Transport.WriteTimeout = 1000;   //通讯配置，写入时要超长时间
                                master.Transport.ReadTimeout = 1000;   //通讯配置，写入时要超长时间
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, writeReg);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = oldWriteTimeOut;
                                    master.Transport.ReadTimeout = oldReadTimeOut;
                                }

                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = (int)CommResponse.ErrorCode.None;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_CD10.GET_DEVICE_NAMEVERSION:
                            {
                                // Reads MBR_DEVICE_NAMEVERSION_NUM registers from
                                // MBR_DEVICE_MODULENAME1 and hands them over as raw signed words;
                                // no conversion to text happens here.
                                readReg = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, CD10DataModel.MBR_DEVICE_MODULENAME1, CD10DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                                for (int i = 0; i < CD10DataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                                {
                                    DataUnion dataUnion = new DataUnion();
                                    dataUnion.SHORT16_0 = (Int16)(readReg[i]);
                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = (int)CommResponse.ErrorCode.None;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_CD10.GET_MODINFO:
                            {
                                // Reads the MBR_D_MODINFO_NUM block starting at
                                // MBR_D_MODINFO_YYYY, one signed DataUnion per register.
                                readReg = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, CD10DataModel.MBR_D_MODINFO_YYYY, CD10DataModel.MBR_D_MODINFO_NUM);
                                for (int i = 0; i < CD10DataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    DataUnion dataUnion = new DataUnion();
                                    dataUnion.SHORT16_0 = (Int16)(readReg[i]);
                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = (int)CommResponse.ErrorCode.None;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        // Writes back the same block that GET_MODINFO reads, with the longer
                        // timeouts used in SET_USART. Like that case, it needs at least
                        // MBR_D_MODINFO_NUM request values.
                        case (int)ENUM_COMMAND_CD10.SET_MODINFO:
                            {
                                ushort[] writeReg = new ushort[CD10DataModel.MBR_D_MODINFO_NUM];
                                IList<DataUnion> regs = commRequest.data;
                                for (int i = 0; i < CD10DataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    DataUnion data = regs[i];
                                    writeReg[i] = (ushort)data.USHORT16_0;
                                }
                                ushort startAddress = CD10DataModel.MBR_D_MODINFO_YYYY;
                                int oldWriteTimeOut = master.Transport.WriteTimeout;
                                int oldReadTimeOut = master.Transport.ReadTimeout;
                                master.Transport.WriteTimeout = 1000;   //通讯配置，写入时要超长时间
                                master.Transport.ReadTimeout = 1000;   //通讯配置，写入时要超长时间
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, writeReg);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = oldWriteTimeOut;
                                    master.Transport.ReadTimeout = oldReadTimeOut;
                                }

                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = (int)CommResponse.ErrorCode.None;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_CD10.SET_DEBUGENABLE_PASSWORD:
                            {
                                // The write always spans MBR_D_DEBUGENABLE_PASSWORD_NUM registers
                                // from MBR_D_DEBUGENABLE_PASSWORD1, whatever the request holds,
                                // and it uses the normal timeouts.
                                ushort[] writeReg = new ushort[CD10DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                                IList<DataUnion> regs = commRequest.data;
                                for (int i = 0; i < regs.Count; i++)
                                {
                                    DataUnion data = regs[i];
                                    writeReg[i] = (ushort)data.USHORT16_0;
                                }
                                ushort startAddress = CD10DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, writeReg);

                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = (int)CommResponse.ErrorCode.None;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_CD10.GET_DACCALIB:
                            {
                                // Reads MBR_DACCALIBIDX_NUM holding registers from
                                // MBR_DACCALIBIDX_VLOT as unsigned values.
                                readReg = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, CD10DataModel.MBR_DACCALIBIDX_VLOT, CD10DataModel.MBR_DACCALIBIDX_NUM);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < CD10DataModel.MBR_DACCALIBIDX_NUM; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = readReg[i];
                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = (int)CommResponse.ErrorCode.None;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        // Unlike the other writes, this one takes its target register from the
                        // request's startReference, so one command can update any single register
                        // the caller names.
                        case (int)ENUM_COMMAND_CD10.SET_DACCALIB:
                            {
                                ushort writeReg;
                                IList<DataUnion> regs = commRequest.data;
                                // Only the first data entry is used and any further entries are
                                // ignored. An empty list throws and is reported as an error.
                                writeReg = (ushort)(regs[0].USHORT16_0);
                                ushort startAddress = commRequest.startReference;
                                // Function 6, a single-register write, so exactly one value
                                // reaches the device.
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, startAddress, writeReg);

                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = (int)CommResponse.ErrorCode.None;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_CD10.GET_DACMODE:
                            {
                                // Reads MBR_DACMODE_NUM registers starting at MBR_DACMODE as
                                // unsigned values.
                                readReg = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, CD10DataModel.MBR_DACMODE, CD10DataModel.MBR_DACMODE_NUM);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < CD10DataModel.MBR_DACMODE_NUM; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = readReg[i];
                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = (int)CommResponse.ErrorCode.None;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_CD10.SET_DACMODE:
                            {
                                ushort writeReg;
                                IList<DataUnion> regs = commRequest.data;
                                writeReg = (ushort)(regs[0].USHORT16_0);
                                ushort startAddress = CD10DataModel.MBR_DACMODE;
                                // Uses WriteSingleRegister at the fixed MBR_DACMODE address and
                                // takes only the first request value.
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, startAddress, writeReg);

                                commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = (int)CommResponse.ErrorCode.None;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        // Commands not handled above are consumed without raising any event, so a
                        // caller waiting for their response gets none.
                        default:
                            break;
                    }
                }
                catch (TimeoutException exptimeout)
                {
                    // The message is prefixed with a space. errorCode is not touched, so it stays
                    // at the -1 default.
                    commResponse.errorText = " " + exptimeout.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (Exception exp)
                {
                    // Catches everything else the same way, including Modbus slave exceptions, IO
                    // errors and index errors from short request data, so one failed transaction
                    // never ends the loop.
                    commResponse.errorText = " " + exp.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                finally
                {

                }
            }
            }
            finally
            {
                // Reached after RequestStop, or when an exception leaves the loop, such as one
                // thrown by a handler called from a catch block.
                port.Close();
            }
        }

        /// <summary>
        /// Only sets the flag and returns at once without waiting. The port closes after the
        /// current transaction finishes, so a caller that needs the port released should join the
        /// worker thread afterwards.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
