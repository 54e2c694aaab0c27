/*
 * Runs a worker loop that opens a serial port from DeviceCommParams and drives a Modbus RTU
 * master, answering one queued request at a time. Callers add one-shot requests with
 * AddUserRequest and recurring polls with AddCommonRequest. DoWork serves the user queue first and
 * otherwise cycles through the common list. Each command reads or writes one fixed
 * holding-register block, and the outcome goes out as a CommResponse through the MessageSend
 * event. Both lists are shared across threads and guarded by their SyncRoot locks. RequestStop
 * sets a volatile flag that ends the loop after the current request, and the port is closed only
 * then.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using System.Collections;
using Modbus.Device;

using Com.DrasaRen.SensorOneSet.Common;
using Modbus.IO;

namespace Com.DrasaRen.SensorOneSet.GUI.DAISY20
{
    /// <summary>
    /// Carries a single CommResponse to MessageSend subscribers; the response is the same object
    /// DoWork filled in, not a copy.
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        /// <summary>
        /// Public field holding the response; it is set once by the constructor and not touched
        /// again here.
        /// </summary>
        public CommResponse commRespose;

        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }
    }

    /// <summary>
    /// Holds the two request lists and the stop flag that caller threads and the DoWork loop share.
    /// </summary>
    public class CommSrviceDAISY20
    {
        /// <summary>
        /// Read by DoWork for the port settings and transport timeouts at startup, and for the
        /// slave address on every request, so changes to the slave address after startup are seen
        /// by later requests.
        /// </summary>
        private DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// One-shot requests in arrival order, each removed when taken; any pending entry is served
        /// before the next common request.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Recurring poll requests that are never removed by this class; AddCommonRequest keeps at
        /// most one entry per command value.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();

        public Thread sendthread;
        /// <summary>
        /// Volatile so that the write made by RequestStop on another thread is seen by the DoWork
        /// loop without taking a lock.
        /// </summary>
        private volatile bool _shouldStop;

        public delegate void MessageEventHandler(object sender, MessageEventArgs e);

        /// <summary>
        /// Only stores the settings; no port is opened and no traffic starts until DoWork runs.
        /// </summary>
        public CommSrviceDAISY20(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// Appends under the list's lock with no duplicate check, so queuing the same command twice
        /// sends it twice, in order.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            lock ((listUserRequest as ICollection).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }

        /// <summary>
        /// Registers a poll only if no existing entry has the same command; for example, adding
        /// GET_MEASVALUE twice leaves one entry, and the first request's data is the one kept.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock ((listCommonRequest as ICollection).SyncRoot)
            {
                IList commReqestTargets = listCommonRequest.Where(p => p.command == commRequest.command).ToList() as System.Collections.IList;
                if (commReqestTargets == null || commReqestTargets.Count == 0)
                    listCommonRequest.Add(commRequest);
            }
        }


        /// <summary>
        /// Raised synchronously on the thread running DoWork, so Windows Forms handlers must
        /// marshal to the UI thread before touching controls, and the loop waits for them to
        /// return.
        /// </summary>
        public event MessageEventHandler MessageSend;

        /// <summary>
        /// Invokes every subscriber in turn; with no subscribers the response is dropped.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        }


        /// <summary>
        /// Generic TxRx function for sending command/parameter and receiving response. Assuming always success. 
        /// 1. For common request, do round-robin over the registered requests.
        /// 2. For user request, no interval control. 
        /// </summary>
        public void DoWork()
        {
            //=============== create communication instance =================         
            SerialPort sPort = null;
            // The port name and line settings are read once here; later changes to
            // deviceCommParams do not reconfigure an open port.
            sPort = new SerialPort(deviceCommParams.commPort);

            sPort.BaudRate = deviceCommParams.commBaudrate;
            sPort.DataBits = deviceCommParams.commDatabits;
            sPort.Parity = deviceCommParams.commParity;
            sPort.StopBits = deviceCommParams.commStopbits;

            // Open runs outside the loop's try block, so a missing or busy port throws straight
            // out of DoWork and no MessageSend event is raised.
            sPort.Open();
            // The RTU master wraps the open port; the Transport settings below apply to every
            // request sent through it.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(sPort);
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            master.Transport.Retries = deviceCommParams.commRetryCount;
            // The 50 ms pause between retries is added to each failed attempt, so one unanswered
            // request can block the loop for several timeout periods.
            master.Transport.WaitToRetryMilliseconds = 50;

            // Persists across iterations so that common requests are served in rotation rather
            // than always starting from the first entry.
            int commonReqIndex = 0;
            // The flag is checked only between requests, so a stop waits for the current request,
            // including its timeouts and retries, to finish.
            while (!_shouldStop)
            {
                ushort[] resultValue = null;
                CommRequest commRequest = null;
                // The user queue is checked first, so a pending user request always pre-empts
                // polling; commonReqIndex is left untouched and polling resumes where it stopped.
                lock ((listUserRequest as ICollection).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        commRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }
                if (commRequest == null)
                {
                    lock ((listCommonRequest as ICollection).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Round robin: with three entries the index takes the values 0, 1 and
                            // 2, then wraps to 0. Because the list only grows, the index is always
                            // below Count when it is read.
                            commRequest = listCommonRequest[commonReqIndex++];
                            //loop it
                            if (commonReqIndex >= listCommonRequest.Count)
                                commonReqIndex = 0;
                        }
                    }
                }

                if (commRequest == null)
                {
                    // A 10 ms sleep when both lists are empty keeps the loop from spinning a CPU
                    // core while idle.
                    Thread.Sleep(10);
                    continue;
                }

                // The response starts with errorCode -1; only a completed case sets it to 0, so
                // failures caught below still report -1.
                CommResponse commResp = new CommResponse();
                commResp.command = commRequest.command;
                commResp.errorCode = -1;

                try
                {
                    // The integer command is cast to the enum; a value with no matching case falls
                    // to default and produces no event.
                    switch ((ENUM_COMMAND_DAISY20)commRequest.command)
                    {
                        case ENUM_COMMAND_DAISY20.GET_MEASVALUE:
                            // Reads REG_MEAS_NUM registers starting at REG_MEAS_0 and returns them
                            // in register order as list entries.
                            resultValue = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                   DAISY20DataModel.REG_MEAS_0,
                                   DAISY20DataModel.REG_MEAS_NUM);
                            DataUnion dataUnionPre;
                            dataUnionPre = new DataUnion();
                            for (int i = 0; i < DAISY20DataModel.REG_MEAS_NUM; i++)
                            {
                                dataUnionPre = new DataUnion();
                                // Stored as signed: a raw register value of 0xFFFF becomes -1 and
                                // 0x8000 becomes -32768.
                                dataUnionPre.SHORT16 = (short)resultValue[i];
                                commResp.data.Add(dataUnionPre);
                            }
                            commResp.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResp.errorCode = 0;
                            // The event is raised only after every register has been converted, so
                            // subscribers get the whole block or an error, never part of one.
                            OnMessageSend(this, new MessageEventArgs(commResp));

                            break;

                        case ENUM_COMMAND_DAISY20.GET_DEVICESTATUS:
                            // Status registers are also reported as signed 16-bit values.
                            resultValue = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                   DAISY20DataModel.MBR_DEVICESTATUS_RSSIPKT,
                                   DAISY20DataModel.MBR_DEVICESTATUS_NUM);
                            DataUnion dataUnionStatus;
                            dataUnionStatus = new DataUnion();
                            for (int i = 0; i < DAISY20DataModel.MBR_DEVICESTATUS_NUM; i++)
                            {
                                dataUnionStatus = new DataUnion();
                                dataUnionStatus.SHORT16 = (short)resultValue[i];
                                commResp.data.Add(dataUnionStatus);
                            }
                            commResp.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));

                            break;

                        case ENUM_COMMAND_DAISY20.GET_RADIOCFG:
                            // Radio configuration is stored as unsigned USHORT16, so 0xFFFF stays
                            // 65535, unlike the signed blocks.
                            resultValue = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                   DAISY20DataModel.MBR_LORACFG_SYNCWORD,
                                   DAISY20DataModel.MBR_LORACFG_NUM);
                            DataUnion dataUnionLoraCfg;
                            dataUnionLoraCfg = new DataUnion();
                            for (int i = 0; i < DAISY20DataModel.MBR_LORACFG_NUM; i++)
                            {
                                dataUnionLoraCfg = new DataUnion();
                                dataUnionLoraCfg.USHORT16 = resultValue[i];
                                commResp.data.Add(dataUnionLoraCfg);
                            }
                            commResp.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));

                            break;

                        case ENUM_COMMAND_DAISY20.SET_RADIOCFG:                           
                            // The loop bound is the supplied item count: with fewer items than
                            // MBR_LORACFG_NUM the remaining slots stay 0 and are written as 0;
                            // with more items the array index throws and the catch below reports
                            // it.
                            IList<DataUnion> listDataSetLoraCfg = commRequest.data;
                            ushort[] dataToWriteLoraCfg = new ushort[DAISY20DataModel.MBR_LORACFG_NUM];
                            //always assume success in data unpacking
                          
                            for (int i = 0; i < listDataSetLoraCfg.Count; i++)
                            {
                                DataUnion dataSetLoraCfgUnion = listDataSetLoraCfg[i];
                                dataToWriteLoraCfg[i] = (ushort)dataSetLoraCfgUnion.USHORT16;
                            }
                            //write
                            ushort loracfgWriteBaseAddr = DAISY20DataModel.MBR_LORACFG_SYNCWORD;
                            // The whole block is written in one request starting at
                            // MBR_LORACFG_SYNCWORD, so element i lands in register
                            // MBR_LORACFG_SYNCWORD + i.
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                loracfgWriteBaseAddr,
                                dataToWriteLoraCfg);
                          
                            commResp.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;

                        case ENUM_COMMAND_DAISY20.GET_PARAMTYPES:
                            // Parameter-type codes are read as unsigned values.
                            resultValue = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                   DAISY20DataModel.REG_MBR_PARAMTYPE_0,
                                   DAISY20DataModel.REG_MBR_PARAMTYPE_NUM);
                            DataUnion dataUnionPara;
                            dataUnionPara = new DataUnion();
                            for (int i = 0; i < DAISY20DataModel.REG_MBR_PARAMTYPE_NUM; i++)
                            {
                                dataUnionPara = new DataUnion();
                                dataUnionPara.USHORT16 = resultValue[i];
                                commResp.data.Add(dataUnionPara);
                            }
                            commResp.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;

                        case ENUM_COMMAND_DAISY20.SET_PARAMTYPES:
                            IList<DataUnion> listDataSetparamType = commRequest.data;
                            // As with the radio configuration, the loop is bounded by the supplied
                            // count and unfilled slots are written as 0.
                            ushort[] dataToWriteparamType = new ushort[DAISY20DataModel.REG_MBR_PARAMTYPE_NUM];
                            //always assume success in data unpacking

                            for (int i = 0; i < listDataSetparamType.Count; i++)
                            {
                                DataUnion dataUnion = listDataSetparamType[i];
                                dataToWriteparamType[i] = (ushort)dataUnion.USHORT16;
                            }
                            //write
                            ushort paramTypewriteBaseAddr = DAISY20DataModel.REG_MBR_PARAMTYPE_0;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                paramTypewriteBaseAddr,
                                dataToWriteparamType);

                            commResp.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;

                        case ENUM_COMMAND_DAISY20.GET_USART:
                            // Serial-settings registers are reported as signed values.
                            resultValue = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                   DAISY20DataModel.MBR_USART_ADDRESS,
                                   DAISY20DataModel.MBR_USART_NUM);
                            
                            for (int i = 0; i < DAISY20DataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion dataUnionUsartCfg = new DataUnion();
                                dataUnionUsartCfg.SHORT16 = (short)resultValue[i];
                                commResp.data.Add(dataUnionUsartCfg);
                            }
                            commResp.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));

                            break;

                        case ENUM_COMMAND_DAISY20.SET_USART:
                            IList<DataUnion> listDataSetUsartCfg = commRequest.data;
                            // The loop is bounded by MBR_USART_NUM rather than the supplied count,
                            // so the request data must hold at least that many items; otherwise
                            // the indexer throws and the catch reports the error.
                            ushort[] dataToWriteUsartCfg = new ushort[DAISY20DataModel.MBR_USART_NUM];
                            //always assume success in data unpacking

                            for (int i = 0; i < DAISY20DataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion dataUnion = listDataSetUsartCfg[i];
                                dataToWriteUsartCfg[i] = (ushort)dataUnion.USHORT16;
                            }
                            //write
                            ushort usartCfgWriteBaseAddr = DAISY20DataModel.MBR_USART_ADDRESS;

                            // The current timeouts are saved so the finally block can put them
                            // back after the temporary 1000 ms values.
                            int writeTimeoutOrg = master.Transport.WriteTimeout;
                            int readTimeoutOrg = master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            // The restore below runs even if this write throws, so the 1000 ms
                            // timeouts do not outlive this request.
                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                      usartCfgWriteBaseAddr,
                                      dataToWriteUsartCfg);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = writeTimeoutOrg;
                                master.Transport.ReadTimeout = readTimeoutOrg;
                            }
                            commResp.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;


                        case ENUM_COMMAND_DAISY20.GET_DEVICE_NAMEVERSION:
                            // Reads the name/version block from MBR_DEVICE_MODULENAME1 as signed
                            // values; decoding the words into text is left to the subscriber.
                            resultValue = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                   DAISY20DataModel.MBR_DEVICE_MODULENAME1,
                       DAISY20DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                           
                            for (int i = 0; i < DAISY20DataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                            {
                                DataUnion dataUnionNameVersion = new DataUnion();
                                dataUnionNameVersion.SHORT16 = (short)resultValue[i];
                                commResp.data.Add(dataUnionNameVersion);
                            }
                            commResp.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));

                            break;

                        case ENUM_COMMAND_DAISY20.GET_MODINFO:
                            // Reads the module-info block starting at MBR_D_MODINFO_YYYY as signed
                            // values.
                            resultValue = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                   DAISY20DataModel.MBR_D_MODINFO_YYYY,
                                   DAISY20DataModel.MBR_D_MODINFO_NUM);
                            for (int i = 0; i < DAISY20DataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion dataUnionModelInfo = new DataUnion();
                                dataUnionModelInfo.SHORT16 = (short)resultValue[i];
                                commResp.data.Add(dataUnionModelInfo);
                            }
                            commResp.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));

                            break;

                        case ENUM_COMMAND_DAISY20.SET_MODINFO:
                            IList<DataUnion> listDataHWSN = commRequest.data;
                            // Bounded by MBR_D_MODINFO_NUM, so the request must supply at least
                            // that many items.
                            ushort[] dataToWriteHWSN = new ushort[DAISY20DataModel.MBR_D_MODINFO_NUM];
                            //always assume success in data unpacking

                            for (int i = 0; i < DAISY20DataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion dataUnionModelInfo = listDataHWSN[i];
                                dataToWriteHWSN[i] = (ushort)dataUnionModelInfo.USHORT16;
                            }
                            //write
                            ushort hwsnWriteBaseAddr = DAISY20DataModel.MBR_D_MODINFO_YYYY;

                            int writeTimeoutOrgModInfo = master.Transport.WriteTimeout;
                            int readTimeoutOrgModInfo = master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            // The same 1000 ms timeout window as the serial settings write; it is
                            // restored even when the write throws.
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                   hwsnWriteBaseAddr,
                                   dataToWriteHWSN);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = writeTimeoutOrgModInfo;
                                master.Transport.ReadTimeout = readTimeoutOrgModInfo;
                            }
                            commResp.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;

                        case ENUM_COMMAND_DAISY20.SET_DEBUGENABLE_PASSWORD:
                            IList<DataUnion> listDataDebugEnablePassword = commRequest.data;
                            // Bounded by the supplied count, so short input leaves trailing zeros
                            // that are written to the device.
                            ushort[] dataDebugEnablePassword = new ushort[DAISY20DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                            //always assume success in data unpacking

                            for (int i = 0; i < listDataDebugEnablePassword.Count; i++)
                            {
                                DataUnion dataUnionDebugEnablePassword = listDataDebugEnablePassword[i];
                                dataDebugEnablePassword[i] = (ushort)dataUnionDebugEnablePassword.USHORT16;
                            }
                            //write
                            ushort writeBaseAddr = DAISY20DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                writeBaseAddr,
                                dataDebugEnablePassword);
                            commResp.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;

                        case ENUM_COMMAND_DAISY20.GET_MEASPARAMCFG:
                            // Measurement-parameter configuration is read as unsigned values.
                            resultValue = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                   DAISY20DataModel.MBR_MEASUREPARAMCFG_AITE,
                                   DAISY20DataModel.MBR_MEASUREPARAMCFG_NUM);
                            DataUnion dataUnionMeasParamCfg;
                            dataUnionMeasParamCfg = new DataUnion();
                            for (int i = 0; i < DAISY20DataModel.MBR_MEASUREPARAMCFG_NUM; i++)
                            {
                                dataUnionMeasParamCfg = new DataUnion();
                                dataUnionMeasParamCfg.USHORT16 = resultValue[i];
                                commResp.data.Add(dataUnionMeasParamCfg);
                            }
                            commResp.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));

                            break;

                        case ENUM_COMMAND_DAISY20.SET_MEASPARAMCFG:
                            IList<DataUnion> listMeasParamSetData = commRequest.data;
                            // Bounded by MBR_MEASUREPARAMCFG_NUM, so the request must supply at
                            // least that many items.
                            ushort[] dataToWriteMeasParamCfg = new ushort[DAISY20DataModel.MBR_MEASUREPARAMCFG_NUM];
                            //always assume success in data unpacking

                            for (int i = 0; i < DAISY20DataModel.MBR_MEASUREPARAMCFG_NUM; i++)
                            {
                                DataUnion dataUnionMeasParamCfgSet = listMeasParamSetData[i];
                                dataToWriteMeasParamCfg[i] = (ushort)dataUnionMeasParamCfgSet.USHORT16;
                            }
                            //write
                            ushort measParamCfgWriteBaseAddr = DAISY20DataModel.MBR_MEASUREPARAMCFG_AITE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                measParamCfgWriteBaseAddr,
                                dataToWriteMeasParamCfg);
                            commResp.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;

                        case ENUM_COMMAND_DAISY20.GET_CO2CONFIG:
                            // CO2 configuration registers are read as unsigned values.
                            resultValue = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                   DAISY20DataModel.MBR_CO2CONFIG_WORKMODE,
                                DAISY20DataModel.MBR_CO2CONFIG_NUM);
                            DataUnion dataUnionCO2;
                            dataUnionCO2 = new DataUnion();
                            for (int i = 0; i < DAISY20DataModel.MBR_CO2CONFIG_NUM; i++)
                            {
                                dataUnionCO2 = new DataUnion();
                                dataUnionCO2.USHORT16 = resultValue[i];
                                commResp.data.Add(dataUnionCO2);
                            }
                            commResp.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));

                            break;

                        case ENUM_COMMAND_DAISY20.SET_CO2CONFIG:
                            IList<DataUnion> listDataSetCO2 = commRequest.data;
                            // Bounded by MBR_CO2CONFIG_NUM, so the request must supply at least
                            // that many items.
                            ushort[] dataToWriteCO2 = new ushort[DAISY20DataModel.MBR_CO2CONFIG_NUM];
                            //always assume success in data unpacking

                            for (int i = 0; i < DAISY20DataModel.MBR_CO2CONFIG_NUM; i++)
                            {
                                DataUnion dataUnion = listDataSetCO2[i];
                                dataToWriteCO2[i] = (ushort)dataUnion.USHORT16;
                            }
                            //write
                            ushort co2writeBaseAddr = DAISY20DataModel.MBR_CO2CONFIG_WORKMODE;                                                  
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                co2writeBaseAddr,
                                dataToWriteCO2);

                            commResp.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;
                        // An unknown command is consumed silently: no event is raised, and a
                        // common request with such a command is retried on every rotation.
                        default:
                            break;
                    }
                }
                catch (System.TimeoutException err)
                {
                    // A timeout leaves errorCode at -1. A user request that fails is not
                    // re-queued, while a common request is tried again on its next turn.
                    commResp.errorText = " " + err.Message;
                    OnMessageSend(this, new MessageEventArgs(commResp));
                }
                catch (System.Exception err)
                {
                    // Any other failure, including a short request data list or a Modbus error
                    // reply, is reported the same way; catching here keeps the loop running.
                    commResp.errorText = " " + err.Message;
                    OnMessageSend(this, new MessageEventArgs(commResp));
                }
                finally
                {
                }
            }
            // Reached only after RequestStop has taken effect; the Modbus master is not used after
            // this point.
            sPort.Close(); 
        }
        
        /// <summary>
        /// Only sets the flag and returns without waiting; the worker thread finishes its current
        /// request, leaves the loop and then closes the port.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
