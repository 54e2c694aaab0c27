/*
 * Runs a worker loop that opens a serial port with the settings in deviceCommParams, builds a
 * Modbus RTU master on it and serves queued requests one at a time until RequestStop sets the stop
 * flag. Other threads queue work through AddUserRequest, whose requests are served once in arrival
 * order, or AddCommonRequest, whose requests stay in a list that the loop polls in rotation. Each
 * pass serves a waiting user request first and falls back to the polling list only when none is
 * queued. The command of each request selects a register read or write, and success or failure is
 * packed into a CommResponse and raised through MessageSend on the worker thread.
 */
using System;
using System.IO.Ports;
using Modbus.Device;
using System.Threading;
using System.Collections.Generic;
using Com.DrasaRen.MSOneSet.Common;
using System.Windows.Forms;
using System.Linq;

namespace Com.DrasaRen.MSOneSet.GUI.DigiTHP
{
    /// Modbus通信线程
    public class CommSrviceDigiTHP
    {
        /// <summary>
        /// Supplies the port settings, the timeout and retry count read once when DoWork starts,
        /// and the Modbus slave address read again for every request.
        /// </summary>
        private DeviceCommParams deviceCommParams;

        /// <summary>
        /// FIFO of one-shot requests; DoWork removes each entry as it takes it, so every request
        /// added here is sent at most once. Both sides lock on the list itself.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Polling list; the code here never removes entries, so each one is sent again on every
        /// turn of the rotation for as long as DoWork runs.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();

        /// <summary>
        /// Only stores the parameters; nothing touches the port until DoWork runs.
        /// </summary>
        public CommSrviceDigiTHP(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        //添加请求,用于用户发起的请求
        public void AddUserRequest(CommRequest commRequest)
        {
            // The lock is needed because DoWork removes entries from this same list on its own
            // thread.
            lock (listUserRequest)
            {
                listUserRequest.Add(commRequest);
            }
        }

        //添加请求,用于定时发的请求
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (listCommonRequest)
            {
                // An entry is added only when no queued request has the same command. Adding
                // GET_MEASVALUE twice keeps the first request and its data and silently drops the
                // second.
                IList<CommRequest> lst = listCommonRequest.Where(p => p.command == commRequest.command).ToList() as IList<CommRequest>;

                if (lst == null || lst.Count == 0)
                    listCommonRequest.Add(commRequest);
            }
        }

        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        /// <summary>
        /// Handlers run on the thread executing DoWork, once per handled request and once per
        /// caught exception; the default case raises nothing.
        /// </summary>
        public event MessageEventHandler MessageSend;

        ///	Channel Response Update Event
        public void OnMessageSend(Object sender, MessageEventArgs e)
        {
            // The null check lets the loop run with no subscribers without a
            // NullReferenceException.
            if (MessageSend != null)
            {
                MessageSend(sender, e);
            }
        }

        /// Thread Function
        public Thread sendthread;
        /// <summary>
        /// Volatile so that the write from RequestStop on another thread is seen by the loop. The
        /// flag is tested only at the top of each pass, so a pass already in progress, including a
        /// Modbus call waiting through its timeout and retries, finishes first.
        /// </summary>
        private volatile bool _shouldStop;
        /// <summary>
        /// Blocks until stopped, so it is meant to run on its own thread. If Open throws, for a
        /// missing or busy port, the exception leaves DoWork before the try block is entered.
        /// </summary>
        public void DoWork()
        {
            SerialPort port = null;

            port = new SerialPort(deviceCommParams.commPort);
            port.BaudRate = deviceCommParams.commBaudrate;
            port.DataBits = deviceCommParams.commDatabits;
            port.Parity = deviceCommParams.commParity;
            port.StopBits = deviceCommParams.commStopbits;

            // The port must be open before the RTU master is created on it and the loop starts.
            port.Open();
            try
            {
            // ReadTimeout and Retries set here apply to every request that follows. A device that
            // does not answer holds the loop for the timeout of each attempt, with a 50 ms pause
            // between attempts, before TimeoutException reaches the catch blocks.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(port);
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            master.Transport.Retries = deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;

            // Position in the polling list. It lives outside the loop so the rotation carries on
            // from pass to pass instead of restarting at the first entry.
            int commonpri = 0;
            while (!_shouldStop)
            {
                /* 读写数据定义 */
                ushort[] resData = null;
                CommRequest req = null;
                CommResponse rsp = new CommResponse();

                /* 固定用户请求 */
                lock (listUserRequest)
                {
                    // A waiting user request always wins over polling, so user reads and writes
                    // are not delayed behind the rotation.
                    if (listUserRequest.Count > 0)
                    {
                        req = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }

                /* 常规请求轮询 */
                if (req == null)
                {
                    lock (listCommonRequest)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Post-increment, then wrap. With three entries, the passes take
                            // indexes 0, 1 and 2; after index 2 commonpri reaches 3, equals Count
                            // and is reset to 0.
                            req = listCommonRequest[commonpri++];
                            if (commonpri >= listCommonRequest.Count)
                            {
                                commonpri = 0;
                            }
                        }
                    }
                }

                // Nothing queued yet: wait and look again.
                if (req == null)
                {
                    // The 50 ms sleep keeps an empty queue from spinning the CPU.
                    Thread.Sleep(50);
                    continue;
                }
                /* 响应结构 */
                rsp = new CommResponse();
                // The command is echoed back so subscribers can tell which request a response
                // answers. errorCode stays -1 unless a case completes, so a response from a catch
                // block always carries -1.
                rsp.command = req.command;
                rsp.errorCode = -1;

                try
                {
                    // The integer command is cast to the enum; a value with no case falls to
                    // default and gets no response at all.
                    switch ((ENUM_COMMAND_DigiTHP)req.command)
                    {
                        #region GET_MEASVALUE
                        case ENUM_COMMAND_DigiTHP.GET_MEASVALUE:

                            // Measurements come from input registers, REG_MEAS_NUM consecutive
                            // words starting at REG_MEAS_TEMP. Each word is cast to short, so
                            // values above 32767 turn negative; for example 0xFFF6 becomes -10.
                            resData = master.ReadInputRegisters((byte)deviceCommParams.modbusAddress, DigiTHPDataModel.REG_MEAS_TEMP, DigiTHPDataModel.REG_MEAS_NUM);
                            {
                                DataUnion d;
                                for (int i = 0; i < DigiTHPDataModel.REG_MEAS_NUM; i++)
                                {
                                    d = new DataUnion();
                                    d.SHORT16_0 = (short)(resData[i]);
                                    rsp.data.Add(d);
                                }
                            }
                            rsp.errorText = "读取成功";
                            rsp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(rsp));

                            break;
                            
                        #endregion

                        #region GET_DEVICE_NAME,GET_DEVICE_VERSION
                        case ENUM_COMMAND_DigiTHP.GET_DEVICE_NAMEVERSION:

                            // One DataUnion is added per holding register of the name/version
                            // block, each stored as a signed short; turning the words into text is
                            // left to the subscriber.
                            resData = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTHPDataModel.MBR_DEVICE_MODULENAME1, DigiTHPDataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            {
                                DataUnion d;
                                for (int i = 0; i < DigiTHPDataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                                {
                                    d = new DataUnion();
                                    d.SHORT16_0 = (short)(resData[i]);
                                    rsp.data.Add(d);
                                }
                            }
                            rsp.errorText = "读取成功";
                            rsp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(rsp));

                            break;
                        
                        #endregion

                        #region GET_SENSORTYPE
                        case ENUM_COMMAND_DigiTHP.GET_SENSORTYPE:

                            // A single register, kept unsigned in USHORT16_0 rather than cast to
                            // short as the measurement values are.
                            resData = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTHPDataModel.MBR_SENSORDEF_SENSORTYPE, 1);
                            {
                                DataUnion d;
                                for (int i = 0; i < 1; i++)
                                {
                                    d = new DataUnion();
                                    d.USHORT16_0 = resData[i];
                                    rsp.data.Add(d);
                                }
                            }
                            rsp.errorText = "读取成功";
                            rsp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(rsp));

                            break;

                        #endregion

                        #region SET SENSORTYPE
                        case ENUM_COMMAND_DigiTHP.SET_SENSORTYPE:
                            {
                                // The one-slot array means req.data must hold at most one value:
                                // an empty list writes 0, and a second value overruns the array
                                // and is reported as a failure.
                                ushort[] data = new ushort[1];

                                for (int i = 0; i < req.data.Count; i++)
                                {
                                    DataUnion d = req.data[i];
                                    data[i] = d.USHORT16_0;
                                }

                                ushort reference = DigiTHPDataModel.MBR_SENSORDEF_SENSORTYPE;

                                // WriteMultipleRegisters is used even for this single register, at
                                // the same address that GET_SENSORTYPE reads.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, reference, data);

                                rsp.errorText = "设置成功";
                                rsp.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(rsp));

                                break;
                            }

                        #endregion

                        #region GET_OUTPUTTYPE
                        case ENUM_COMMAND_DigiTHP.GET_OUTPUTTYPE:

                            // Same single unsigned read as GET_SENSORTYPE, from the output-type
                            // register.
                            resData = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTHPDataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);
                            {
                                DataUnion d;
                                for (int i = 0; i < 1; i++)
                                {
                                    d = new DataUnion();
                                    d.USHORT16_0 = resData[i];
                                    rsp.data.Add(d);
                                }
                            }
                            rsp.errorText = "读取成功";
                            rsp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(rsp));

                            break;

                        #endregion

                        #region SET OUTPUTTYPE
                        case ENUM_COMMAND_DigiTHP.SET_OUTPUTTYPE:
                            {
                                // The same at-most-one-value rule as SET_SENSORTYPE applies here.
                                ushort[] data = new ushort[1];

                                for (int i = 0; i < req.data.Count; i++)
                                {
                                    DataUnion d = req.data[i];
                                    data[i] = d.USHORT16_0;
                                }

                                ushort reference = DigiTHPDataModel.MBR_SENSORDEF_OUTPUTTYPE;

                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, reference, data);

                                rsp.errorText = "设置成功";
                                rsp.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(rsp));

                                break;
                            }

                        #endregion

                        #region GET_MSUPPERRANGE
                        case ENUM_COMMAND_DigiTHP.GET_MSUPPERRANGE:

                            // The upper-range get and set both use the MBR_SENSORDEF_TEMPRANGE
                            // register.
                            resData = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTHPDataModel.MBR_SENSORDEF_TEMPRANGE, 1);
                            {
                                DataUnion d;
                                for (int i = 0; i < 1; i++)
                                {
                                    d = new DataUnion();
                                    d.USHORT16_0 = resData[i];
                                    rsp.data.Add(d);
                                }
                            }
                            rsp.errorText = "读取成功";
                            rsp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(rsp));

                            break;

                        #endregion

                        #region SET MSUPPERRANGE
                        case ENUM_COMMAND_DigiTHP.SET_MSUPPERRANGE:
                            {
                                ushort[] data = new ushort[1];

                                for (int i = 0; i < req.data.Count; i++)
                                {
                                    DataUnion d = req.data[i];
                                    data[i] = d.USHORT16_0;
                                }

                                // Same register as the read above, so a get after a successful set
                                // returns the written value unless the device changes it.
                                ushort reference = DigiTHPDataModel.MBR_SENSORDEF_TEMPRANGE;

                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, reference, data);

                                rsp.errorText = "设置成功";
                                rsp.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(rsp));

                                break;
                            }

                        #endregion

                        #region GET_USART
                        case ENUM_COMMAND_DigiTHP.GET_USART:

                            // Reads the whole serial-settings block, MBR_USART_NUM words from
                            // MBR_USART_ADDRESS, as signed shorts in register order.
                            resData = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTHPDataModel.MBR_USART_ADDRESS, DigiTHPDataModel.MBR_USART_NUM);
                            {
                                DataUnion d;
                                for (int i = 0; i < DigiTHPDataModel.MBR_USART_NUM; i++)
                                {
                                    d = new DataUnion();
                                    d.SHORT16_0 = (short)(resData[i]);
                                    rsp.data.Add(d);
                                }
                            }
                            rsp.errorText = "读取成功";
                            rsp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(rsp));

                            break;

                        #endregion

                        #region SET USART
                        case ENUM_COMMAND_DigiTHP.SET_USART:
                            {
                                // req.data must hold at least MBR_USART_NUM values in register
                                // order. With fewer, the List indexer throws and the request is
                                // reported as a failure without anything being written.
                                ushort[] data = new ushort[DigiTHPDataModel.MBR_USART_NUM];

                                for (int i = 0; i < DigiTHPDataModel.MBR_USART_NUM; i++)
                                {
                                    DataUnion d = req.data[i];
                                    data[i] = d.USHORT16_0;
                                }

                                ushort reference = DigiTHPDataModel.MBR_USART_ADDRESS;

                                // Both timeouts are raised to 1000 ms for this write alone. The
                                // finally block restores the configured values even when the write
                                // throws, so later requests keep their normal timing.
                                int oldWriteTimeout = master.Transport.WriteTimeout;
                                int oldReadTimeout = master.Transport.ReadTimeout;
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, reference, data);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = oldWriteTimeout;
                                    master.Transport.ReadTimeout = oldReadTimeout;
                                }

                                rsp.errorText = "设置成功";
                                rsp.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(rsp));
                                break;
                            }

                        #endregion

                        #region ENUM_COMMAND_DigiTHP.GET_USARTADDRESSSWITCH
                        case ENUM_COMMAND_DigiTHP.GET_USARTADDRESSSWITCH:

                            // Only one register is read, so only resData[0] is used and the
                            // response holds a single signed value.
                            resData = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTHPDataModel.MBR_USART_SWITCHADDRESS, 1);
                            {
                                DataUnion d;

                                d = new DataUnion();
                                d.SHORT16_0 = (short)(resData[0]);
                                rsp.data.Add(d);
                            }
                            rsp.errorText = "读取成功";
                            rsp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(rsp));

                            break;

                        #endregion

                        #region GET_MODINFO
                        case ENUM_COMMAND_DigiTHP.GET_MODINFO:

                            // Reads MBR_D_MODINFO_NUM words starting at MBR_D_MODINFO_YYYY, each
                            // stored as a signed short.
                            resData = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTHPDataModel.MBR_D_MODINFO_YYYY, DigiTHPDataModel.MBR_D_MODINFO_NUM);
                            {
                                DataUnion d;
                                for (int i = 0; i < DigiTHPDataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    d = new DataUnion();
                                    d.SHORT16_0 = (short)(resData[i]);
                                    rsp.data.Add(d);
                                }
                            }
                            rsp.errorText = "读取成功";
                            rsp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(rsp));

                            break;

                        #endregion

                        #region SET MODINFO
                        case ENUM_COMMAND_DigiTHP.SET_MODINFO:
                            {
                                // The same rule as SET_USART: req.data needs at least
                                // MBR_D_MODINFO_NUM values, or the request fails before writing.
                                ushort[] data = new ushort[DigiTHPDataModel.MBR_D_MODINFO_NUM];

                                for (int i = 0; i < DigiTHPDataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    DataUnion d = req.data[i];
                                    data[i] = d.USHORT16_0;
                                }

                                ushort reference = DigiTHPDataModel.MBR_D_MODINFO_YYYY;

                                // The timeout change and restore follow the same pattern as
                                // SET_USART.
                                int oldWriteTimeout = master.Transport.WriteTimeout;
                                int oldReadTimeout = master.Transport.ReadTimeout;
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, reference, data);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = oldWriteTimeout;
                                    master.Transport.ReadTimeout = oldReadTimeout;
                                }

                                rsp.errorText = "设置成功";
                                rsp.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(rsp));

                                break;
                            }

                        #endregion

                        #region GET_DACCALIB
                        case ENUM_COMMAND_DigiTHP.GET_DACCALIB:

                            // Calibration words are kept unsigned, one DataUnion per register.
                            resData = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTHPDataModel.MBR_DACCALIBIDX_VLOT, DigiTHPDataModel.MBR_DACCALIBIDX_NUM);
                            {
                                DataUnion d;
                                for (int i = 0; i < DigiTHPDataModel.MBR_DACCALIBIDX_NUM; i++)
                                {
                                    d = new DataUnion();
                                    d.USHORT16_0 = resData[i];
                                    rsp.data.Add(d);
                                }
                            }
                            rsp.errorText = "读取成功";
                            rsp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(rsp));

                            break;

                        #endregion

                        #region SET DACCALIB
                        case ENUM_COMMAND_DigiTHP.SET_DACCALIB:
                        {
                            // Unlike the other writes, the address comes from the caller in
                            // req.startReference. Only the first value is sent, with a
                            // single-register write, and an empty req.data throws and is reported
                            // as a failure.
                            ushort[] data = new ushort[1];
                            IList<DataUnion> lstData = req.data;
                            data[0] = lstData[0].USHORT16_0;

                            master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, req.startReference, data[0]);

                            rsp.errorText = "设置成功";
                            rsp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(rsp));

                            break;
                        }

                        #endregion

                        #region GET_DACMODE
                        case ENUM_COMMAND_DigiTHP.GET_DACMODE:

                            // Reads MBR_DACMODE_NUM words from MBR_DACMODE, unsigned.
                            resData = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTHPDataModel.MBR_DACMODE, DigiTHPDataModel.MBR_DACMODE_NUM);
                            {
                                DataUnion d;
                                for (int i = 0; i < DigiTHPDataModel.MBR_DACMODE_NUM; i++)
                                {
                                    d = new DataUnion();
                                    d.USHORT16_0 = resData[i];
                                    rsp.data.Add(d);
                                }
                            }
                            rsp.errorText = "读取成功";
                            rsp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(rsp));

                            break;

                        #endregion

                        #region SET DACMODE
                        case ENUM_COMMAND_DigiTHP.SET_DACMODE:
                            {
                                // Only data[0] is filled and written, with a single-register write
                                // to MBR_DACMODE.
                                ushort[] data = new ushort[2];
                                IList<DataUnion> lstData = req.data;
                                data[0] = lstData[0].USHORT16_0;

                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, DigiTHPDataModel.MBR_DACMODE, data[0]);

                                rsp.errorText = "设置成功";
                                rsp.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(rsp));

                                break;
                            }

                        #endregion

                        #region SET_DEBUGENABLE_PASSWORD
                        case ENUM_COMMAND_DigiTHP.SET_DEBUGENABLE_PASSWORD:

                            {
                                // The array has MBR_D_DEBUGENABLE_PASSWORD_NUM slots. Fewer values
                                // from req.data leave the remaining slots 0, more overrun the
                                // array, and the whole array goes out in one write starting at
                                // MBR_D_DEBUGENABLE_PASSWORD1.
                                ushort[] data = new ushort[DigiTHPDataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];

                                for (int i = 0; i < req.data.Count; i++)
                                {
                                    DataUnion d = req.data[i];
                                    data[i] = d.USHORT16_0;
                                }

                                ushort reference = DigiTHPDataModel.MBR_D_DEBUGENABLE_PASSWORD1;

                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, reference, data);

                                rsp.errorText = "设置成功";
                                rsp.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(rsp));
                                break;
                            }

                        #endregion

                        #region GET_AQPARAMTYPE

                        case ENUM_COMMAND_DigiTHP.GET_AQPARAMTYPE:
                            {
                                // All channel types are read in one block, so response element i
                                // belongs to register MBR_AQPARAMTYPE0 + i, the same offset the
                                // set case uses for channel i.
                                resData = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTHPDataModel.MBR_AQPARAMTYPE0, DigiTHPDataModel.MBR_AQPARAMTYPE_NUM);
                                {
                                    DataUnion d;
                                    for (int i = 0; i < DigiTHPDataModel.MBR_AQPARAMTYPE_NUM; i++)
                                    {
                                        d = new DataUnion();
                                        d.USHORT16_0 = resData[i];
                                        rsp.data.Add(d);
                                    }
                                }
                                rsp.errorText = "读取成功";
                                rsp.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(rsp));
                            }
                            break;

                        #endregion

                        #region SET_AQPARAMTYPE

                        case ENUM_COMMAND_DigiTHP.SET_AQPARAMTYPE:
                            {
                                ushort[] data = new ushort[1];

                                for (int i = 0; i < req.data.Count; i++)
                                {
                                    DataUnion d = req.data[i];
                                    data[i] = d.USHORT16_0;
                                }

                                // req.channel selects the register as an offset from
                                // MBR_AQPARAMTYPE0; for example, channel 2 writes MBR_AQPARAMTYPE0
                                // + 2. Only the first value from req.data is written.
                                ushort aqparamno = (ushort)req.channel;//当前通道
                                ushort reference = (ushort)(DigiTHPDataModel.MBR_AQPARAMTYPE0 + aqparamno);

                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, reference, data[0]);

                                rsp.errorText = "设置成功";
                                rsp.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(rsp));

                                break;
                            }

                        #endregion

                        #region Default

                        // No response is raised here, so a caller waiting on an unknown command
                        // gets no reply.
                        default:
                            break;
                        #endregion

                    }
                }
                catch (TimeoutException ex)
                {
                    // errorCode is still -1 here. The text says 读取失败 even when a write timed out,
                    // and the loop goes on with the next pass.
                    rsp.errorText = "读取失败" + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(rsp));
                }
                catch (Exception ex)
                {
                    // Covers Modbus slave exceptions, port I/O errors and index errors from badly
                    // sized req.data alike. The loop keeps running, so a lost port produces one
                    // failure response per pass.
                    rsp.errorText = "读取失败" + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(rsp));
                }

            }

            }
            finally
            {
                // The port is closed when the loop ends, normally or through an exception.
                port.Close();
            }
        }

        /// <summary>
        /// Only sets the flag and returns at once; the port is closed by DoWork after its current
        /// pass ends and the loop exits.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }

    }
}
