/*
 * Runs a Modbus RTU master on a serial port in a loop that takes one queued request per pass,
 * performs the matching holding-register read or write, and raises MessageSend with a CommResponse
 * for each transfer that is tried. User requests added through AddUserRequest are served first and
 * each is served once. Polling requests added through AddCommonRequest stay in their list and are
 * served in turn whenever no user request is waiting. Both lists are shared with callers on other
 * threads and are guarded by each list's SyncRoot. The port is opened when DoWork starts and
 * closed once RequestStop has set the stop flag and the current pass has ended.
 */
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;
using Modbus.Device;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;

namespace Com.DrasaRen.SensorOneSet.GUI.DAISY20
{
    /// <summary>
    /// Carries one CommResponse to MessageSend handlers, so a handler gets the command, error code,
    /// text and register data together.
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        public CommResponse commRespose;
        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }
    }

    public class CommSrviceDAISY20
    {
        public Thread sendthread;
        private DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// Volatile so that the DoWork loop on the worker thread sees the value written by
        /// RequestStop from another thread on its next check.
        /// </summary>
        private volatile bool _shouldStop;
        /// <summary>
        /// One-shot requests in arrival order; DoWork removes each one as it takes it.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Polling requests that are never removed, so each repeats for as long as the loop runs;
        /// AddCommonRequest keeps at most one entry per command value.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();
        public CommSrviceDAISY20(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        public void AddUserRequest(CommRequest commRequest)
        {
            // Locks the same SyncRoot object that DoWork locks while it takes from this list, so
            // an add never overlaps a removal.
            lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }

        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {
                // Duplicates are matched on command alone, so a later request with the same
                // command but different data is dropped and the first one keeps being polled.
                IList items = listCommonRequest.Where(p => p.command == commRequest.command).ToList();
                if (items == null || items.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        public event MessageEventHandler MessageSend;
        /// <summary>
        /// Called from the worker thread inside DoWork, so handlers run on that thread and a
        /// Windows Forms handler has to marshal to the UI thread before it touches controls.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null) MessageSend(sender, e);
        }
        /// <summary>
        /// Blocks until RequestStop is called, so it is meant to run on its own thread. The port
        /// settings and Open are outside the try, so a bad port name or a busy port throws out of
        /// DoWork and no response is raised.
        /// </summary>
        public void DoWork()
        {
            SerialPort port = null;
            port = new SerialPort(deviceCommParams.commPort);
            port.BaudRate = deviceCommParams.commBaudrate;
            port.DataBits = deviceCommParams.commDatabits;
            port.Parity = deviceCommParams.commParity;
            port.StopBits = deviceCommParams.commStopbits;
            port.Open();
            try
            {
            // NModbus builds RTU frames over the open port; a read that times out is retried
            // commRetryCount times with 50 ms between tries before a TimeoutException reaches the
            // catch below.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(port);
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            master.Transport.Retries = deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;
            // Round-robin position in listCommonRequest; it lives outside the loop so the rotation
            // continues from one pass to the next.
            int idxSensorRead = 0;
            while (!_shouldStop)
            {
                ushort[] holding_register_responses = null;
                CommRequest currentRequest = null;
                // User requests are checked first, so a queued write or read is served before the
                // next polling request.
                lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        currentRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }
                if (currentRequest == null)
                {
                    lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // The position moves forward after each pick and wraps at Count.
                            // Example: with three polling requests the passes take indexes 0, 1,
                            // 2, then 0 again.
                            currentRequest = listCommonRequest[idxSensorRead++];
                            if (idxSensorRead >= listCommonRequest.Count)
                            {
                                idxSensorRead = 0;
                            }
                        }
                    }
                }
                if (currentRequest == null)
                {
                    Thread.Sleep(10);
                    continue;
                }
                CommResponse commResponse = new CommResponse();
                commResponse.command = currentRequest.command;
                // Starts at -1 and becomes 0 only after the Modbus transfer returns, so any
                // response raised from the catch blocks carries -1.
                commResponse.errorCode = -1;
                try
                {
                    // The command number is cast to the DAISY20 enum; a value that matches no case
                    // raises no event, and the loop goes on to the next pass.
                    switch ((ENUM_COMMAND_DAISY20)currentRequest.command)
                    {
                        case ENUM_COMMAND_DAISY20.GET_MEASVALUE:
                            // Reads REG_MEAS_NUM consecutive registers from REG_MEAS_0, so data[i]
                            // holds register REG_MEAS_0 + i.
                            holding_register_responses = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DAISY20DataModel.REG_MEAS_0, DAISY20DataModel.REG_MEAS_NUM);
                            DataUnion d = new DataUnion();
                            for (int i = 0; i < DAISY20DataModel.REG_MEAS_NUM; i++)
                            {
                                d = new DataUnion();
                                // The cast reads the 16-bit register as signed, so 0xFFFF arrives
                                // as -1 and negative measurements keep their sign.
                                d.SHORT16_0 = (short)holding_register_responses[i];
                                commResponse.data.Add(d);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DAISY20.GET_DEVICESTATUS:
                            // Device status is read as a block from MBR_DEVICESTATUS_RSSIPKT and,
                            // like measurements, each register is kept as a signed value.
                            holding_register_responses = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DAISY20DataModel.MBR_DEVICESTATUS_RSSIPKT, DAISY20DataModel.MBR_DEVICESTATUS_NUM);
                            DataUnion d1 = new DataUnion();
                            for (int i = 0; i < DAISY20DataModel.MBR_DEVICESTATUS_NUM; i++)
                            {
                                d1 = new DataUnion();
                                d1.SHORT16_0 = (short)holding_register_responses[i];
                                commResponse.data.Add(d1);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DAISY20.GET_RADIOCFG:
                            holding_register_responses = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DAISY20DataModel.MBR_LORACFG_SYNCWORD, DAISY20DataModel.MBR_LORACFG_NUM);
                            DataUnion d3 = new DataUnion();
                            for (int i = 0; i < DAISY20DataModel.MBR_LORACFG_NUM; i++)
                            {
                                d3 = new DataUnion();
                                // Radio settings are kept unsigned, so a register of 0xFFFF
                                // arrives as 65535, not -1.
                                d3.USHORT16_0 = holding_register_responses[i];
                                commResponse.data.Add(d3);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DAISY20.SET_RADIOCFG:
                            // Request data is copied in order into a buffer sized to the radio
                            // block. If the request holds fewer entries, the trailing registers
                            // are written as 0; if it holds more, the index runs past the buffer
                            // and the catch reports the error.
                            ushort[] usConfigRF = new ushort[DAISY20DataModel.MBR_LORACFG_NUM];
                            int iReg = 0;
                            foreach (DataUnion value in currentRequest.data)
                            {
                                usConfigRF[iReg++] = value.USHORT16_0;
                            }
                            ushort start = DAISY20DataModel.MBR_LORACFG_SYNCWORD;
                            // The whole block goes out in one write-multiple-registers request
                            // starting at the sync-word register, so every radio register in the
                            // block is overwritten.
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, start, usConfigRF);
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DAISY20.GET_PARAMTYPES:
                            // Parameter types are read unsigned, one per register, starting at
                            // REG_MBR_PARAMTYPE_0.
                            holding_register_responses = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DAISY20DataModel.REG_MBR_PARAMTYPE_0, DAISY20DataModel.REG_MBR_PARAMTYPE_NUM);
                            DataUnion d7 = new DataUnion();
                            for (int i = 0; i < DAISY20DataModel.REG_MBR_PARAMTYPE_NUM; i++)
                            {
                                d7 = new DataUnion();
                                d7.USHORT16_0 = holding_register_responses[i];
                                commResponse.data.Add(d7);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_DAISY20.SET_PARAMTYPES:
                            // Filled the same way as the radio buffer: in order, with zeros for
                            // missing entries.
                            ushort[] usParamTypes = new ushort[DAISY20DataModel.REG_MBR_PARAMTYPE_NUM];
                            iReg = 0;
                            foreach (DataUnion value in currentRequest.data)
                            {
                                usParamTypes[iReg++] = value.USHORT16_0;
                            }
                            start = DAISY20DataModel.REG_MBR_PARAMTYPE_0;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, start, usParamTypes);
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_DAISY20.GET_USART:
                            holding_register_responses = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DAISY20DataModel.MBR_USART_ADDRESS, DAISY20DataModel.MBR_USART_NUM);
                            // Serial settings are read as signed values, one per register, from
                            // MBR_USART_ADDRESS.
                            for (int i = 0; i < DAISY20DataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion d5 = new DataUnion();
                                d5.SHORT16_0 = (short)holding_register_responses[i];
                                commResponse.data.Add(d5);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DAISY20.SET_USART:
                            // Copies by position, so the request has to hold at least
                            // MBR_USART_NUM entries; with fewer, the list index throws, the catch
                            // reports it, and errorCode stays -1.
                            ushort[] usConfigCom = new ushort[DAISY20DataModel.MBR_USART_NUM];
                            for (iReg = 0; iReg < DAISY20DataModel.MBR_USART_NUM; iReg++)
                            {
                                usConfigCom[iReg] = currentRequest.data[iReg].USHORT16_0;
                            }
                            start = DAISY20DataModel.MBR_USART_ADDRESS;

                            // Saves the configured timeouts, uses 1000 ms for this one write, and
                            // puts the saved values back afterwards so later passes use the
                            // configured timeout again.
                            int savedWriteTimeout = master.Transport.WriteTimeout;
                            int savedReadTimeout = master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;

                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, start, usConfigCom);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = savedWriteTimeout;
                                master.Transport.ReadTimeout = savedReadTimeout;
                            }

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_DAISY20.GET_DEVICE_NAMEVERSION:
                            // Module name and version registers are read as a block from
                            // MBR_DEVICE_MODULENAME1 and kept as signed values in register order.
                            holding_register_responses = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DAISY20DataModel.MBR_DEVICE_MODULENAME1, DAISY20DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            for (int i = 0; i < DAISY20DataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                            {
                                DataUnion d6 = new DataUnion();
                                d6.SHORT16_0 = (short)holding_register_responses[i];
                                commResponse.data.Add(d6);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DAISY20.GET_MODINFO:
                            // Module info is read as a block starting at MBR_D_MODINFO_YYYY, one
                            // signed value per register.
                            holding_register_responses = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DAISY20DataModel.MBR_D_MODINFO_YYYY, DAISY20DataModel.MBR_D_MODINFO_NUM);
                            for (int i = 0; i < DAISY20DataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion d8 = new DataUnion();
                                d8.SHORT16_0 = (short)holding_register_responses[i];
                                commResponse.data.Add(d8);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DAISY20.SET_MODINFO:
                            // Copies by position like the serial write, so the request needs at
                            // least MBR_D_MODINFO_NUM entries.
                            ushort[] usModInfoFloat = new ushort[DAISY20DataModel.MBR_D_MODINFO_NUM];
                            for (iReg = 0; iReg < DAISY20DataModel.MBR_D_MODINFO_NUM; iReg++)
                            {
                                usModInfoFloat[iReg] = currentRequest.data[iReg].USHORT16_0;
                            }
                            start = DAISY20DataModel.MBR_D_MODINFO_YYYY;

                            // Same swap as the serial write: 1000 ms for this write only, then the
                            // saved timeouts are put back.
                            savedWriteTimeout = master.Transport.WriteTimeout;
                            savedReadTimeout = master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, start, usModInfoFloat);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = savedWriteTimeout;
                                master.Transport.ReadTimeout = savedReadTimeout;
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DAISY20.SET_DEBUGENABLE_PASSWORD:
                            // The password block is filled in request order; entries beyond
                            // MBR_D_DEBUGENABLE_PASSWORD_NUM overflow the buffer and end in the
                            // catch.
                            ushort[] usConfigChip = new ushort[DAISY20DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                            iReg = 0;
                            foreach (DataUnion value in currentRequest.data)
                            {
                                usConfigChip[iReg++] = value.USHORT16_0;
                            }
                            start = DAISY20DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, start, usConfigChip);
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DAISY20.GET_MEASPARAMCFG:
                            // Measurement parameter settings are read unsigned from
                            // MBR_MEASUREPARAMCFG_AITE, one value per register.
                            holding_register_responses = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DAISY20DataModel.MBR_MEASUREPARAMCFG_AITE, DAISY20DataModel.MBR_MEASUREPARAMCFG_NUM);
                            DataUnion d9 = new DataUnion();
                            for (int i = 0; i < DAISY20DataModel.MBR_MEASUREPARAMCFG_NUM; i++)
                            {
                                d9 = new DataUnion();
                                d9.USHORT16_0 = holding_register_responses[i];
                                commResponse.data.Add(d9);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DAISY20.SET_MEASPARAMCFG:
                            // Copies by position, so the request must hold at least
                            // MBR_MEASUREPARAMCFG_NUM entries in register order.
                            ushort[] usMEASUREPARAMCFGInfoFloat = new ushort[DAISY20DataModel.MBR_MEASUREPARAMCFG_NUM];
                            for (iReg = 0; iReg < DAISY20DataModel.MBR_MEASUREPARAMCFG_NUM; iReg++)
                            {
                                usMEASUREPARAMCFGInfoFloat[iReg] = currentRequest.data[iReg].USHORT16_0;
                            }
                            start = DAISY20DataModel.MBR_MEASUREPARAMCFG_AITE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, start, usMEASUREPARAMCFGInfoFloat);
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DAISY20.GET_CO2CONFIG:
                            // CO2 settings are read unsigned from MBR_CO2CONFIG_WORKMODE, one
                            // value per register.
                            holding_register_responses = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DAISY20DataModel.MBR_CO2CONFIG_WORKMODE, DAISY20DataModel.MBR_CO2CONFIG_NUM);
                            DataUnion d13 = new DataUnion();
                            for (int i = 0; i < DAISY20DataModel.MBR_CO2CONFIG_NUM; i++)
                            {
                                d13 = new DataUnion();
                                d13.USHORT16_0 = holding_register_responses[i];
                                commResponse.data.Add(d13);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_DAISY20.SET_CO2CONFIG:
                            // Copies by position into a buffer the size of the CO2 block; the
                            // whole block is then written in one request.
                            ushort[] usCO2CONFIGInfoFloat = new ushort[DAISY20DataModel.MBR_CO2CONFIG_NUM];
                            for (iReg = 0; iReg < DAISY20DataModel.MBR_CO2CONFIG_NUM; iReg++)
                            {
                                usCO2CONFIGInfoFloat[iReg] = currentRequest.data[iReg].USHORT16_0;
                            }
                            start = DAISY20DataModel.MBR_CO2CONFIG_WORKMODE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, start, usCO2CONFIGInfoFloat);
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                    }
                }
                catch (TimeoutException te)
                {
                    // Reached once NModbus has used up its retries without a reply; the message is
                    // passed on with a leading space and errorCode still -1.
                    commResponse.errorText = " " + te.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (Exception error)
                {
                    // Covers every other failure, such as a Modbus exception reply from the device
                    // or an index error while copying request data, so the UI is told about every
                    // failed transfer.
                    commResponse.errorText = " " + error.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                finally
                {
                }
            }
            }
            finally
            {
                // Reached when the loop ends after RequestStop and also when an exception thrown
                // outside the inner try leaves DoWork.
                port.Close();
            }
        }

        /// <summary>
        /// Sets the flag and returns at once; a transfer already running finishes, and DoWork
        /// closes the port after that pass.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
