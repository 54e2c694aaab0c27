/*
 * Runs a single worker loop that owns a serial Modbus RTU connection to one sensor and turns
 * queued requests into register reads and writes. Other threads queue one-shot user requests with
 * AddUserRequest and standing polls with AddCommonRequest. The loop, started by calling DoWork on
 * a thread of its own, always takes the oldest user request first and otherwise cycles through the
 * polls. Each handled request produces a CommResponse with the command, a status code, a text and
 * any register values, and this is raised through the MessageSend event on the worker thread.
 * RequestStop ends the loop after the request in progress, and the port is then closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Com.DrasaRen.SensorOneSet.Common;
using Modbus.Device;
using System.IO.Ports;
using Modbus.IO;

namespace Com.DrasaRen.SensorOneSet.GUI.Flex1000TH
{
    /// <summary>
    /// Event payload that hands one CommResponse from the worker loop to MessageSend subscribers.
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        public CommResponse commRespose;
        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }
    }

    public class CommSrviceFlex1000TH
    {
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        /// <summary>
        /// Subscribers are called on the thread running DoWork, not on the thread that queued the
        /// request, so any Windows Forms work in a handler has to be marshalled to the UI thread.
        /// </summary>
        public event MessageEventHandler MessageSend;
        /// <summary>
        /// Called after every handled request, whether it succeeded or failed; with no subscribers
        /// the response is dropped.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        }

        public Thread sendthread;
        /// <summary>
        /// Volatile so the worker loop sees a RequestStop made on another thread. It is checked
        /// only at the top of each pass, so a stop waits for the current exchange, including its
        /// timeouts and retries, to finish.
        /// </summary>
        private volatile Boolean _shouldStop;

        private DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// One-shot requests served first-in, first-out; each is removed when taken and is not put
        /// back if it fails.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Standing polls, kept for the life of the service and never removed, with at most one
        /// entry per command as enforced by AddCommonRequest.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();

        /// <summary>
        /// Only stores the settings; no port is opened until DoWork runs.
        /// </summary>
        public CommSrviceFlex1000TH(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// Locks the same list the worker locks while taking from it, so callers on any thread can
        /// queue. Duplicates are allowed and each one is sent.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            lock (listUserRequest)
            {
                listUserRequest.Add(commRequest);
            }
        }

        /// <summary>
        /// A request whose command is already in the poll list is ignored, so the first one added
        /// keeps its place and its data; adding GET_MEASVALUE twice leaves one entry.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (listCommonRequest)
            {
                IList<CommRequest> lstTemp = listCommonRequest.Where(p => p.command == commRequest.command).ToList() as IList<CommRequest>;
                if (lstTemp == null || lstTemp.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }

        /// <summary>
        /// Blocks until RequestStop is called, so it must run on its own thread. The port is opened
        /// before the loop and outside the try, so an error while opening it leaves the method
        /// before any request is handled or any event is raised.
        /// </summary>
        public void DoWork()
        {
            SerialPort serialPort = null;

            serialPort = new SerialPort(deviceCommParams.commPort);
            serialPort.BaudRate = deviceCommParams.commBaudrate;
            serialPort.DataBits = deviceCommParams.commDatabits;
            serialPort.Parity = deviceCommParams.commParity;
            serialPort.StopBits = deviceCommParams.commStopbits;
            serialPort.Open();
            try
            {
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(serialPort);
            // ReadTimeout and Retries come from the settings. With NModbus, a request that gets no
            // answer is tried again after a 50 ms wait until the retries are used up, and then a
            // TimeoutException reaches the catch below.
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            master.Transport.Retries = deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;
            // Round-robin position in listCommonRequest, advanced after each pick and wrapped to 0
            // at the end; since polls are never removed it always stays inside the list.
            int j = 0;

            while (!_shouldStop)
            {
                ushort[] registers = null;
                CommRequest commRequest = null;

                // A pending user request wins over polling, so a write is sent on the next pass
                // rather than after a full cycle of polls.
                lock (listUserRequest)
                {
                    if (listUserRequest.Count > 0)
                    {
                        commRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }

                if (commRequest == null)
                {
                    lock (listCommonRequest)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // With two polls: j=0 picks item 0 and becomes 1; the next pass picks
                            // item 1, and j becomes 2, which equals Count, so it wraps to 0.
                            commRequest = listCommonRequest[j++];
                            if (j >= listCommonRequest.Count) j = 0;
                        }
                    }
                }
                if (commRequest == null)
                {
                    Thread.Sleep(10);
                    continue;
                }

                CommResponse commResponse = new CommResponse();
                commResponse.command = commRequest.command;
                // Starts as -1 and is set to 0 only after the device exchange succeeds, so a
                // device or data failure reaches handlers with -1 together with the command that
                // failed.
                commResponse.errorCode = -1;
                try
                {
                    // Each case maps one command to one Modbus block read or write at register
                    // addresses from Flex1000THDataModel and raises one event when it completes.
                    switch ((ENUM_COMMAND_Flex1000TH)commRequest.command)
                    {

                        case ENUM_COMMAND_Flex1000TH.GET_MEASVALUE:
                            {

                                // Measurements come from input registers (function 4), while every
                                // other command here uses holding registers.
                                registers = master.ReadInputRegisters((byte)deviceCommParams.modbusAddress, Flex1000THDataModel.REG_MEAS_TEMP, Flex1000THDataModel.REG_MEAS_NUM);
                                DataUnion data = default(DataUnion);
                                for (int i = 0; i < Flex1000THDataModel.REG_MEAS_NUM; i++)
                                {
                                    data = default(DataUnion);
                                    // Stored as signed 16-bit so values below zero survive; a raw
                                    // register of 65526 becomes -10.
                                    data.SHORT16_0 = (short)registers[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            }

                        case ENUM_COMMAND_Flex1000TH.GET_USART:
                            {
                                // The serial settings block is read from holding registers, and
                                // each word is stored signed, as with the measurements.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, Flex1000THDataModel.MBR_USART_ADDRESS, Flex1000THDataModel.MBR_USART_NUM);
                                for (int i = 0; i < Flex1000THDataModel.MBR_USART_NUM; i++)
                                {
                                    DataUnion data = default(DataUnion);
                                    data.SHORT16_0 = (short)registers[i];
                                    commResponse.data.Add(data);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            }
                        case ENUM_COMMAND_Flex1000TH.SET_USART:
                            {
                                // The request must carry at least MBR_USART_NUM items. With fewer,
                                // the indexer throws, the catch below reports the error and
                                // nothing is written; extra items are ignored.
                                ushort[] regData = new ushort[Flex1000THDataModel.MBR_USART_NUM];
                                IList<DataUnion> data = commRequest.data;

                                for (int i = 0; i < Flex1000THDataModel.MBR_USART_NUM; i++)
                                {
                                    DataUnion dataUnion = data[i];
                                    regData[i] = dataUnion.USHORT16_0;
                                }

                                ushort address = Flex1000THDataModel.MBR_USART_ADDRESS;
                                int wTimeoutTmp = master.Transport.WriteTimeout;
                                int rTimeoutTmp = master.Transport.ReadTimeout;
                                // The timeouts are raised to 1000 ms just for this write and the
                                // previous values are put back after it, so later polls keep the
                                // configured timeout.
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, address, regData);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = wTimeoutTmp;
                                    master.Transport.ReadTimeout = rTimeoutTmp;
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            }

                        case ENUM_COMMAND_Flex1000TH.GET_USARTADDRESSSWITCH:
                            {
                                // Reads the single holding register at MBR_USART_SWITCHADDRESS, so
                                // the response holds exactly one item.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    Flex1000THDataModel.MBR_USART_SWITCHADDRESS,
                                    (ushort)1);
                                DataUnion data = default(DataUnion);
                                data.SHORT16_0 = (short)registers[0];
                                commResponse.data.Add(data);

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            }

                        case ENUM_COMMAND_Flex1000TH.GET_DEVICE_NAMEVERSION:
                            {
                                // Name and version words are read as one block beginning at
                                // MBR_DEVICE_MODULENAME1 and passed on raw, one item per register,
                                // for the handler to decode.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, Flex1000THDataModel.MBR_DEVICE_MODULENAME1, Flex1000THDataModel.MBR_DEVICE_NAMEVERSION_NUM);
                                for (int i = 0; i < Flex1000THDataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                                {
                                    DataUnion data = default(DataUnion);
                                    data.SHORT16_0 = (short)registers[i];
                                    commResponse.data.Add(data);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            }

                        case ENUM_COMMAND_Flex1000TH.GET_MODINFO:
                            {

                                // Module information is read and written as the same block
                                // starting at MBR_D_MODINFO_YYYY, so the item order sent with
                                // SET_MODINFO must match what this read returns.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, Flex1000THDataModel.MBR_D_MODINFO_YYYY, Flex1000THDataModel.MBR_D_MODINFO_NUM);
                                for (int i = 0; i < Flex1000THDataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    DataUnion data = default(DataUnion);
                                    data.SHORT16_0 = (short)registers[i];
                                    commResponse.data.Add(data);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            }
                        case ENUM_COMMAND_Flex1000TH.SET_MODINFO:
                            {
                                // As with SET_USART, exactly MBR_D_MODINFO_NUM items are used:
                                // extra items are ignored and too few end in the error path.
                                ushort[] regData = new ushort[Flex1000THDataModel.MBR_D_MODINFO_NUM];
                                IList<DataUnion> data = commRequest.data;

                                for (int i = 0; i < Flex1000THDataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    DataUnion dataUnion = data[i];
                                    regData[i] = dataUnion.USHORT16_0;
                                }

                                ushort address = Flex1000THDataModel.MBR_D_MODINFO_YYYY;
                                int wTimeoutTmp = master.Transport.WriteTimeout;
                                int rTimeoutTmp = master.Transport.ReadTimeout;
                                // Same temporary 1000 ms timeouts as SET_USART, restored after the
                                // write.
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, address, regData);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = wTimeoutTmp;
                                    master.Transport.ReadTimeout = rTimeoutTmp;
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            }
                        case ENUM_COMMAND_Flex1000TH.GET_CALIB1P:
                            {
                                // Calibration values are read as unsigned words, unlike
                                // measurements, so the handler gets the raw 0 to 65535 value.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, Flex1000THDataModel.REG_ENGCALIB_TEMP, Flex1000THDataModel.REG_ENGCALIB_NUM);
                                DataUnion data = default(DataUnion);
                                for (int i = 0; i < Flex1000THDataModel.REG_ENGCALIB_NUM; i++)
                                {
                                    data = default(DataUnion);
                                    data.USHORT16_0 = registers[i];
                                    commResponse.data.Add(data);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            }
                        case ENUM_COMMAND_Flex1000TH.SET_CALIB1P:
                            {
                                // The buffer is sized by REG_ENGCALIB_NUM, while the loop runs
                                // over the supplied items. With fewer items the remaining
                                // registers are sent as 0; with more, the array index throws and
                                // the error path reports it. This write uses the configured
                                // timeouts, not the 1000 ms used for the USART and module writes.
                                ushort[] regData = new ushort[Flex1000THDataModel.REG_ENGCALIB_NUM];
                                IList<DataUnion> data = commRequest.data;
                                for (int i = 0; i < data.Count; i++)
                                {
                                    DataUnion dataUnion = data[i];
                                    regData[i] = dataUnion.USHORT16_0;
                                }
                                ushort address = Flex1000THDataModel.REG_ENGCALIB_TEMP;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, address, regData);
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            }

                        case ENUM_COMMAND_Flex1000TH.GET_CALIB2P_TEMP1:
                            {
                                // The two-point temperature calibration block starts at
                                // REG_ENGCALIB2PT_TEMP_IDEAL0 and is REG_ENGCALIB2PT_NUM registers
                                // long.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    Flex1000THDataModel.REG_ENGCALIB2PT_TEMP_IDEAL0,
                                    Flex1000THDataModel.REG_ENGCALIB2PT_NUM);
                                DataUnion data = default(DataUnion);
                                for (int i = 0; i < Flex1000THDataModel.REG_ENGCALIB2PT_NUM; i++)
                                {
                                    data = default(DataUnion);
                                    data.USHORT16_0 = registers[i];
                                    commResponse.data.Add(data);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            }
                        case ENUM_COMMAND_Flex1000TH.SET_CALIB2P_TEMP1:
                            {
                                // Same sizing as SET_CALIB1P: missing items are written as 0 and
                                // extra items end in the error path.
                                ushort[] regData = new ushort[Flex1000THDataModel.REG_ENGCALIB2PT_NUM];
                                IList<DataUnion> data = commRequest.data;
                                for (int i = 0; i < data.Count; i++)
                                {
                                    DataUnion dataUnion = data[i];
                                    regData[i] = dataUnion.USHORT16_0;
                                }
                                ushort address = Flex1000THDataModel.REG_ENGCALIB2PT_TEMP_IDEAL0;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, address, regData);
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            }
                        case ENUM_COMMAND_Flex1000TH.GET_CALIB2P_HUMI1:
                            {
                                // Humidity counterpart of the temperature two-point block; both
                                // are REG_ENGCALIB2PT_NUM registers long and differ only in their
                                // start address.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    Flex1000THDataModel.REG_ENGCALIB2PT_HUMI_IDEAL0,
                                    Flex1000THDataModel.REG_ENGCALIB2PT_NUM);
                                DataUnion data = default(DataUnion);
                                for (int i = 0; i < Flex1000THDataModel.REG_ENGCALIB2PT_NUM; i++)
                                {
                                    data = default(DataUnion);
                                    data.USHORT16_0 = registers[i];
                                    commResponse.data.Add(data);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            }
                        case ENUM_COMMAND_Flex1000TH.SET_CALIB2P_HUMI1:
                            {
                                // Written at the same start address the humidity read uses, with
                                // the same zero filling for missing items.
                                ushort[] regData = new ushort[Flex1000THDataModel.REG_ENGCALIB2PT_NUM];
                                IList<DataUnion> data = commRequest.data;
                                for (int i = 0; i < data.Count; i++)
                                {
                                    DataUnion dataUnion = data[i];
                                    regData[i] = dataUnion.USHORT16_0;
                                }
                                ushort address = Flex1000THDataModel.REG_ENGCALIB2PT_HUMI_IDEAL0;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, address, regData);
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            }
                        // Commands without a case produce no event, so the requester gets no reply
                        // for them.
                        default:
                            break;
                    }
                }
                catch (TimeoutException exp)
                {
                    // The device did not answer within the timeout and retries. The response keeps
                    // errorCode -1, and its text is the exception message with a leading space.
                    commResponse.errorText = " " + exp.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (Exception exp)
                {
                    // Any other failure, such as a Modbus exception reply from the device or a
                    // request with too few data items, is reported the same way, and the loop goes
                    // on with the next request.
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
                // Reached after RequestStop or an exception that leaves the loop; the port is
                // closed on the worker thread once the last exchange has finished.
                serialPort.Close();
            }
        }

        /// <summary>
        /// Returns at once without waiting: DoWork finishes its current request, then leaves the
        /// loop and closes the port.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
