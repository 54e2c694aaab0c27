/*
 * Drives a sensor over Modbus RTU from one worker loop and reports every transaction back through
 * an event. Other threads hand work in through AddUserRequest, which queues one-shot requests, and
 * AddCommonRequest, which registers routine reads. DoWork opens the serial port once. On each pass
 * it takes the oldest user request, or else the next routine read in rotation, then runs exactly
 * one read or write for that command. It fills a CommResponse and raises MessageSend from the
 * worker thread. RequestStop sets a flag that the loop checks at the top of each pass; once the
 * loop ends, the port is closed.
 */
using Modbus.Device;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.IO.Ports;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.ECTDS10
{
    /// <summary>
    /// Keeps two request lists shared between the callers' threads and the DoWork thread. Each list
    /// is guarded by its own SyncRoot lock, and the two locks are never held at the same time, so
    /// they cannot deadlock each other.
    /// </summary>
    public class CommSrviceECTDS10
    {
        /// <summary>
        /// Public so the owner can keep the thread that runs DoWork, for example to join it after
        /// RequestStop; nothing in this class starts or reads it.
        /// </summary>
        public Thread sendthread;
        /// <summary>
        /// Volatile so the write from RequestStop on another thread is seen by the DoWork loop
        /// without a lock.
        /// </summary>
        private volatile bool _shouldStop;
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        /// <summary>
        /// Raised on the DoWork thread, not the UI thread, so a Windows Forms handler must marshal
        /// to its form's thread before it touches controls.
        /// </summary>
        public event MessageEventHandler MessageSend;

        /// <summary>
        /// Port name, line settings, timeout, retry count and slave address; read once by DoWork
        /// when it opens the port, so later edits to this object do not affect a running loop.
        /// </summary>
        private DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// First-in, first-out queue of one-shot requests. Each entry is removed when taken and is
        /// run exactly once, ahead of any routine read.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Routine reads that are never removed; DoWork cycles through them whenever no user
        /// request is waiting.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();
        public CommSrviceECTDS10(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }
        /// <summary>
        /// Can be called from any thread. The request runs on the next pass that finds it at the
        /// head of the queue, after the transaction already in progress finishes.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            lock (((ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }
        /// <summary>
        /// Registers a routine read at most once per command value. A second request with the same
        /// command is dropped, even if its data or startReference differ, so the first one
        /// registered is the one that keeps running.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((ICollection)listCommonRequest).SyncRoot)
            {
                // Linear scan under the lock: if there are already three entries, the new command
                // is compared with all three before it is added.
                IList<CommRequest> list = listCommonRequest.Where(p => p.command == commRequest.command).ToList();
                if (list == null || list.Count == 0)
                    listCommonRequest.Add(commRequest);
            }
        }
        /// <summary>
        /// Helper used by every command branch and both catch blocks. When nothing is subscribed,
        /// the response is dropped without notice.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        }

        /// <summary>
        /// Meant to run on its own thread, since it blocks in serial I/O until RequestStop. Every
        /// switch branch follows one pattern: it performs a single Modbus call for one command.
        /// Only after that call succeeds does it set errorCode 0 and a success text and send the
        /// response. If the call throws, the catch blocks send the same response with errorCode
        /// still -1.
        /// </summary>
        public void DoWork()
        {
            SerialPort port = null;
            // If the port is missing or already in use, Open throws here, before the loop and its
            // try block. The exception then leaves DoWork, and no response is raised.
            port = new SerialPort(deviceCommParams.commPort);
            port.BaudRate = deviceCommParams.commBaudrate;
            port.DataBits = deviceCommParams.commDatabits;
            port.Parity = deviceCommParams.commParity;
            port.StopBits = deviceCommParams.commStopbits;
            port.Open();
            try
            {
            // RTU framing over the opened port; every call below goes to the slave at
            // deviceCommParams.modbusAddress.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(port);
            // Applies to every read below. The USART and module-info writes raise it for their own
            // call only, then put it back.
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            // NModbus retries a failed transaction this many extra times, waiting 50 ms before
            // each retry. A TimeoutException reaches the catch blocks only after all attempts
            // fail, so the worst case is roughly (Retries + 1) × ReadTimeout plus the pauses.
            master.Transport.Retries = deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;
            // Position of the next routine read in listCommonRequest. It is kept across passes so
            // the routine reads are served in turn rather than always the first.
            int commonIndex = 0;
            // Each pass performs at most one Modbus transaction with no sleep, so how often the
            // routine reads repeat depends only on bus round-trip time and timeouts.
            while (!_shouldStop)
            {
                ushort[] uArrayGotAll = null;
                CommRequest commRequest = null;
                // Checked first on every pass, so a queued user request waits at most for the one
                // transaction already in progress, no matter how many routine reads exist.
                lock (((ICollection)listUserRequest).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        commRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }
                // Reached only when no user request was taken on this pass.
                if (commRequest == null)
                {
                    lock (((ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Post-increment picks the current slot, then moves on. With three
                            // routine reads, the pick order is 0, 1, 2, then wraps back to 0.
                            commRequest = listCommonRequest[commonIndex++];
                            // Wraps as soon as the index reaches Count. Because the wrap is tested
                            // against the current Count, a read added mid-cycle joins the rotation
                            // on the next lap.
                            if (commonIndex >= listCommonRequest.Count)
                                commonIndex = 0;
                        }
                    }
                }
                // With both lists empty, wait before checking again.
                if (commRequest == null)
                {
                    Thread.Sleep(100);
                    continue;
                }

                // One response per request, carrying the same command so subscribers can tell
                // which request it answers.
                CommResponse commResponse = new CommResponse();
                commResponse.command = commRequest.command;
                // -1 marks failure by default; only a branch that completes its Modbus call
                // overwrites it with 0.
                commResponse.errorCode = -1;
                try
                {
                    // No default branch exists. A command value with no case does no I/O and sends
                    // no response, and the loop moves straight on.
                    switch ((ENUM_COMMAND_ECTDS10)commRequest.command)
                    {
                        case ENUM_COMMAND_ECTDS10.GET_MEASVALUE:
                            {
                                // One block read from REG_MEAS_TEMPTEMPCALIB. The response gets
                                // exactly REG_MEAS_NUM items, in register order.
                                uArrayGotAll = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ECTDS10DataModel.REG_MEAS_TEMPTEMPCALIB, ECTDS10DataModel.REG_MEAS_NUM);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < ECTDS10DataModel.REG_MEAS_NUM; i++)
                                {
                                    dataUnion = new DataUnion();

                                    // Cast to short so the register is read as signed 16-bit; for
                                    // example, a raw 65535 arrives as -1 and 65436 as -100.
                                    dataUnion.SHORT16_0 = (short)uArrayGotAll[i];

                                    commResponse.data.Add(dataUnion);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.GET_TEMPCOMPENSATE:
                            {
                                // Reads the whole user-configuration block in one call, starting
                                // at the temperature-compensation-enable register, and returns
                                // REG_SNRUSRCFG_NUM items that are not sign-converted.
                                uArrayGotAll = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ECTDS10DataModel.REG_SNRUSRCFG_TEMPCOMPENSATEENABLE, ECTDS10DataModel.REG_SNRUSRCFG_NUM);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < ECTDS10DataModel.REG_SNRUSRCFG_NUM; i++)
                                {
                                    dataUnion = new DataUnion();

                                    dataUnion.USHORT16_0 = (ushort)uArrayGotAll[i];

                                    commResponse.data.Add(dataUnion);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.SET_TEMPCOMPENSATE:
                            {
                                // Sized to the whole block, so if the request carries fewer items
                                // than REG_SNRUSRCFG_NUM, the remaining registers are written as
                                // 0. If it carries more, indexing past the array throws, and the
                                // catch below reports the error without writing anything.
                                ushort[] uArray = new ushort[ECTDS10DataModel.REG_SNRUSRCFG_NUM];
                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion data = list[i];
                                    uArray[i] = data.USHORT16_0;
                                }
                                ushort startReference = ECTDS10DataModel.REG_SNRUSRCFG_TEMPCOMPENSATEENABLE;
                                // Writes the block in one request, so the device gets all of its
                                // registers together.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReference, uArray);
                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.GET_FACTORYRAWAD:
                            {
                                // Block read of the factory raw readings, starting at
                                // MBR_FACTORYMEAS_MSFACTORYRAWAD; MBR_FACTORYMEAS_NUM unsigned
                                // items in register order.
                                uArrayGotAll = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ECTDS10DataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD, ECTDS10DataModel.MBR_FACTORYMEAS_NUM);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < ECTDS10DataModel.MBR_FACTORYMEAS_NUM; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = (ushort)uArrayGotAll[i];
                                    commResponse.data.Add(dataUnion);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.GET_ENGCALIBPH4:
                            {
                                // Single-register read: the response always holds exactly one
                                // item. The GET_ENGCALIBPH7, GET_ADCALIB_*, GET_SENSORTYPE,
                                // GET_OUTPUTTYPE and GET_PHRANGE branches below follow the same
                                // shape, each at its own register.
                                uArrayGotAll = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ECTDS10DataModel.REG_PHCALIB_401, 1);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < 1; i++)
                                {
                                    dataUnion = new DataUnion();

                                    dataUnion.USHORT16_0 = uArrayGotAll[i];

                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.SET_ENGCALIBPH4:
                            {
                                // One-element buffer: an empty request writes 0, and a request
                                // with two or more items throws on the second and is reported as
                                // an error. The single-register writes that follow handle their
                                // data the same way.
                                ushort[] uArray = new ushort[1];
                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion data = list[i];
                                    uArray[i] = data.USHORT16_0;
                                }
                                ushort startReference = ECTDS10DataModel.REG_PHCALIB_401;
                                // Uses the multiple-register write for a single register; the
                                // SET_ADCALIB_* branches write their one value with the
                                // single-register function instead.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReference, uArray);
                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.GET_ENGCALIBPH7:
                            {
                                uArrayGotAll = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ECTDS10DataModel.REG_PHCALIB_700, (ushort)1);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < 1; i++)
                                {
                                    dataUnion = new DataUnion();

                                    dataUnion.USHORT16_0 = uArrayGotAll[i];

                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.SET_ENGCALIBPH7:
                            {
                                ushort[] uArray = new ushort[1];
                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion data = list[i];
                                    uArray[i] = data.USHORT16_0;
                                }
                                ushort startReference = ECTDS10DataModel.REG_PHCALIB_700;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReference, uArray);
                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.GET_ADCALIB_NC_OHM:
                            {
                                // Reads one register, which the set branch below writes back with
                                // a single-register write.
                                uArrayGotAll = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ECTDS10DataModel.REG_ECADCCALIB_NC_OHM, 1);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < 1; i++)
                                {
                                    dataUnion = new DataUnion();

                                    dataUnion.USHORT16_0 = uArrayGotAll[i];

                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.SET_ADCALIB_NC_OHM:
                            {
                                ushort[] uArray = new ushort[1];
                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion data = list[i];
                                    uArray[i] = data.USHORT16_0;
                                }
                                ushort startReference = ECTDS10DataModel.REG_ECADCCALIB_NC_OHM;
                                // Only uArray[0] is sent, as one single-register write.
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, startReference, uArray[0]);
                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.GET_ADCALIB_100_OHM:
                            {
                                uArrayGotAll = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ECTDS10DataModel.REG_ECADCCALIB_100_OHM, (ushort)1);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < 1; i++)
                                {
                                    dataUnion = new DataUnion();

                                    dataUnion.USHORT16_0 = uArrayGotAll[i];

                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.SET_ADCALIB_100_OHM:
                            {
                                ushort[] uArray = new ushort[1];
                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion data = list[i];
                                    uArray[i] = data.USHORT16_0;
                                }
                                ushort startReference = ECTDS10DataModel.REG_ECADCCALIB_100_OHM;
                                // Same single-register write as the NC calibration, aimed at
                                // REG_ECADCCALIB_100_OHM.
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, startReference, uArray[0]);
                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.GET_SENSORTYPE:
                            {
                                // Sensor type sits at its own address, read one register at a
                                // time; the output type and upper range below each do the same.
                                uArrayGotAll = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ECTDS10DataModel.MBR_SENSORDEF_SENSORTYPE, (ushort)1);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < 1; i++)
                                {
                                    dataUnion = new DataUnion();

                                    dataUnion.USHORT16_0 = uArrayGotAll[i];

                                    commResponse.data.Add(dataUnion);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.SET_SENSORTYPE:
                            {
                                ushort[] uArray = new ushort[1];
                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion data = list[i];
                                    uArray[i] = data.USHORT16_0;
                                }
                                ushort startReference = ECTDS10DataModel.MBR_SENSORDEF_SENSORTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReference, uArray);
                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.GET_OUTPUTTYPE:
                            {
                                uArrayGotAll = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ECTDS10DataModel.MBR_SENSORDEF_OUTPUTTYPE, (ushort)1);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < 1; i++)
                                {
                                    dataUnion = new DataUnion();

                                    dataUnion.USHORT16_0 = uArrayGotAll[i];

                                    commResponse.data.Add(dataUnion);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.SET_OUTPUTTYPE:
                            {
                                ushort[] uArray = new ushort[1];
                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion data = list[i];
                                    uArray[i] = data.USHORT16_0;
                                }
                                ushort startReference = ECTDS10DataModel.MBR_SENSORDEF_OUTPUTTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReference, uArray);
                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.GET_PHRANGE:
                            {
                                // The pH range read and write both use only the
                                // MBR_SENSORDEF_MSUPPERRANGE register.
                                uArrayGotAll = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ECTDS10DataModel.MBR_SENSORDEF_MSUPPERRANGE, (ushort)1);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < 1; i++)
                                {
                                    dataUnion = new DataUnion();

                                    dataUnion.USHORT16_0 = uArrayGotAll[i];

                                    commResponse.data.Add(dataUnion);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.SET_PHRANGE:
                            {
                                ushort[] uArray = new ushort[1];
                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion data = list[i];
                                    uArray[i] = data.USHORT16_0;
                                }
                                ushort startReference = ECTDS10DataModel.MBR_SENSORDEF_MSUPPERRANGE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReference, uArray);
                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.GET_USART:
                            {
                                // Reads the block from MBR_USART_ADDRESS and returns MBR_USART_NUM
                                // signed items.
                                uArrayGotAll = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ECTDS10DataModel.MBR_USART_ADDRESS, ECTDS10DataModel.MBR_USART_NUM);
                                for (int i = 0; i < ECTDS10DataModel.MBR_USART_NUM; i++)
                                {
                                    DataUnion dataUnion = new DataUnion();
                                    dataUnion.SHORT16_0 = (short)uArrayGotAll[i];
                                    commResponse.data.Add(dataUnion);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.SET_USART:
                            {
                                // The loop runs to MBR_USART_NUM rather than to list.Count, so the
                                // request must carry at least that many items. With fewer, list[i]
                                // throws, the write is skipped, and an error response is sent.
                                ushort[] uArray = new ushort[ECTDS10DataModel.MBR_USART_NUM];
                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < ECTDS10DataModel.MBR_USART_NUM; i++)
                                {
                                    DataUnion data = list[i];
                                    uArray[i] = data.USHORT16_0;
                                }
                                ushort startReference = ECTDS10DataModel.MBR_USART_ADDRESS;
                                // Saves the transport timeouts so this write can use its own,
                                // after which later transactions go back to the configured values.
                                int orginalWriteTimeout = master.Transport.WriteTimeout;
                                int orginalReadTimeout = master.Transport.ReadTimeout;
                                // Fixed 1000 ms for this single write and its reply, whatever
                                // commTimeout is set to.
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReference, uArray);
                                }
                                finally
                                {
                                    // Restores the saved values. The open port keeps the baud rate,
                                    // parity and slave address it started with; nothing in this loop
                                    // reapplies them after the write.
                                    master.Transport.WriteTimeout = orginalWriteTimeout;
                                    master.Transport.ReadTimeout = orginalReadTimeout;
                                }
                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.GET_DEVICE_NAMEVERSION:
                            {
                                // Reads the name/version block, starting at
                                // MBR_DEVICE_MODULENAME1, and returns MBR_DEVICE_NAMEVERSION_NUM
                                // signed items with no text decoding.
                                uArrayGotAll = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ECTDS10DataModel.MBR_DEVICE_MODULENAME1, ECTDS10DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                                for (int i = 0; i < ECTDS10DataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                                {
                                    DataUnion dataUnion = new DataUnion();
                                    dataUnion.SHORT16_0 = (short)uArrayGotAll[i];
                                    commResponse.data.Add(dataUnion);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.GET_MODINFO:
                            {
                                // Reads the module-info block, starting at MBR_D_MODINFO_YYYY, as
                                // MBR_D_MODINFO_NUM signed items.
                                uArrayGotAll = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ECTDS10DataModel.MBR_D_MODINFO_YYYY, ECTDS10DataModel.MBR_D_MODINFO_NUM);
                                for (int i = 0; i < ECTDS10DataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    DataUnion dataUnion = new DataUnion();
                                    dataUnion.SHORT16_0 = (short)uArrayGotAll[i];
                                    commResponse.data.Add(dataUnion);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.SET_MODINFO:
                            {
                                // As with the USART write, the request must supply at least
                                // MBR_D_MODINFO_NUM items. Extra items are ignored, and too few
                                // throw before any bytes are sent.
                                ushort[] uArray = new ushort[ECTDS10DataModel.MBR_D_MODINFO_NUM];
                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < ECTDS10DataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    DataUnion data = list[i];
                                    uArray[i] = data.USHORT16_0;
                                }
                                ushort startReference = ECTDS10DataModel.MBR_D_MODINFO_YYYY;
                                // Same save, raise to 1000 ms, and restore of both timeouts as the
                                // USART write, applied only to this write.
                                int orginalWriteTimeout = master.Transport.WriteTimeout;
                                int orginalReadTimeout = master.Transport.ReadTimeout;
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReference, uArray);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = orginalWriteTimeout;
                                    master.Transport.ReadTimeout = orginalReadTimeout;
                                }
                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.SET_DEBUGENABLE_PASSWORD:
                            {
                                // Sized to MBR_D_DEBUGENABLE_PASSWORD_NUM. Shorter data leaves the
                                // tail registers at 0, and longer data throws and is reported as
                                // an error.
                                ushort[] uArray = new ushort[ECTDS10DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion data = list[i];
                                    uArray[i] = data.USHORT16_0;
                                }
                                // Written as one block from MBR_D_DEBUGENABLE_PASSWORD1. This
                                // branch has no matching read.
                                ushort startReference = ECTDS10DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReference, uArray);
                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.GET_DACCALIB:
                            {
                                // Block read of the DAC calibration registers, starting at
                                // MBR_DACCALIBIDX_VLOT, as MBR_DACCALIBIDX_NUM unsigned items.
                                uArrayGotAll = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ECTDS10DataModel.MBR_DACCALIBIDX_VLOT, ECTDS10DataModel.MBR_DACCALIBIDX_NUM);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < ECTDS10DataModel.MBR_DACCALIBIDX_NUM; i++)
                                {
                                    dataUnion = new DataUnion();

                                    dataUnion.USHORT16_0 = uArrayGotAll[i];

                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.SET_DACCALIB:
                            {
                                // 单寄存器逐一写
                                ushort idx;
                                // Only the first item is used. An empty list throws here and
                                // becomes an error response, while extra items are ignored.
                                IList<DataUnion> list = commRequest.data;
                                idx = list[0].USHORT16_0;

                                // Unlike every other branch, the target register comes from the
                                // request, so the caller chooses which DAC calibration register is
                                // written.
                                ushort startReference = commRequest.startReference;
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, startReference, idx);

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.GET_DACMODE:
                            {
                                // Reads MBR_DACMODE_NUM registers from MBR_DACMODE.
                                uArrayGotAll = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ECTDS10DataModel.MBR_DACMODE, ECTDS10DataModel.MBR_DACMODE_NUM);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < ECTDS10DataModel.MBR_DACMODE_NUM; i++)
                                {
                                    dataUnion = new DataUnion();

                                    dataUnion.USHORT16_0 = uArrayGotAll[i];

                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.SET_DACMODE:
                            {
                                // 单寄存器逐一写
                                ushort mode;
                                // Only list[0] is written, as one single-register write to
                                // MBR_DACMODE, whatever the value of MBR_DACMODE_NUM.
                                IList<DataUnion> list = commRequest.data;
                                mode = list[0].USHORT16_0;

                                ushort startReference = ECTDS10DataModel.MBR_DACMODE;
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, startReference, mode);

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                    }
                }
                catch (TimeoutException ex1)
                {
                    // The response keeps errorCode -1, and errorText is the exception message with
                    // a leading space. Any data items added before the failure stay in the
                    // response.
                    commResponse.errorText = " " + ex1.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (Exception ex2)
                {
                    // Modbus slave exceptions, I/O errors and index errors from short request data
                    // all end up here, and are reported exactly like a timeout. The loop then goes
                    // on to the next request, so one failing request does not stop polling.
                    commResponse.errorText = " " + ex2.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
            }
            }
            finally
            {
                // Reached after the loop sees _shouldStop, so closing waits for the transaction in
                // progress, which can take the whole timeout-and-retry time; also reached when an
                // exception leaves the loop.
                port.Close();
            }
        }
        /// <summary>
        /// Returns at once without waiting. The loop finishes its current transaction, exits at the
        /// next check, and closes the port; join sendthread to wait for that.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
