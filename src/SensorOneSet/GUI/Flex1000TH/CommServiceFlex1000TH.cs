/*
 * Runs a Modbus RTU polling loop for one device over a serial port and reports each result through
 * the MessageSend event. Callers queue one-shot requests with AddUserRequest and repeating ones
 * with AddCommonRequest. Both lists are locked because they are filled from outside while DoWork
 * drains them. DoWork opens the port from the DeviceCommParams given to the constructor. On each
 * pass it takes the oldest user request or, if none is waiting, the next repeating request in
 * rotation, turns its command into a register read or write, and raises MessageSend with a
 * CommResponse. The loop ends once RequestStop sets the shared stop flag, and the port is closed
 * on the way out.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Threading;


using Com.DrasaRen.SensorOneSet.Common;




using Modbus.Device;
using System.IO.Ports;



namespace Com.DrasaRen.SensorOneSet.GUI.Flex1000TH
{
    /// <summary>
    /// Carries the CommResponse of one finished request, successful or failed, to MessageSend
    /// handlers.
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        public CommResponse commRespose;
        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }
    }


    /// <summary>
    /// Owns the two request lists and the worker loop. The serial port is a local of DoWork, so the
    /// instance holds no open port outside a running DoWork call.
    /// </summary>
    public class CommSrviceFlex1000TH
    {
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        public event MessageEventHandler MessageSend;
        /// <summary>
        /// Never assigned in this class, so any thread that runs DoWork is created and stored by
        /// the caller.
        /// </summary>
        public Thread sendthread=null;
        /// <summary>
        /// Volatile so the write from RequestStop on another thread is seen by the loop's check at
        /// the top of each pass without taking a lock.
        /// </summary>
        private volatile Boolean _shouldStop = false;
        DeviceCommParams deviceCommParams=null;


        /// <summary>
        /// First-in, first-out list of one-shot requests. DoWork removes each entry as it takes it,
        /// so each one runs once.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Repeating requests. No code here removes them, and DoWork visits them in turn using its
        /// own position counter.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();

        /// <summary>
        /// Only stores the parameters. The port, baud rate, timeout and retry values are read when
        /// DoWork starts.
        /// </summary>
        public CommSrviceFlex1000TH(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

      

        /// <summary>
        /// Appends under the list's SyncRoot, the same lock DoWork takes to remove entries, so adds
        /// and removals never interleave. Duplicates are kept: queuing the same command twice sends
        /// it twice, in order.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);

            }

        }

        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {
                // Duplicates are detected by command alone. A later request with the same command
                // but different data is dropped, and the first one stays in the rotation with its
                // original data.
                IList<CommRequest> queryok = listCommonRequest.Where(p => p.command == commRequest.command).ToList();
                if (queryok == null || queryok.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }

        }

        
        /// <summary>
        /// Handlers run synchronously on the calling thread, which for every result is the thread
        /// running DoWork. A slow handler therefore delays the next request on the bus.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            MessageSend?.Invoke(sender, e);
        }

        /// <summary>
        /// Blocks until RequestStop is called. The port is opened before the try block, so if Open
        /// throws, the exception leaves DoWork directly and the finally block does not run.
        /// </summary>
        public void DoWork()
        {
            SerialPort serialport = null;

            serialport = new SerialPort(deviceCommParams.commPort);
            serialport.BaudRate = deviceCommParams.commBaudrate;
            serialport.DataBits = deviceCommParams.commDatabits;
            serialport.Parity = deviceCommParams.commParity;
            serialport.StopBits = deviceCommParams.commStopbits;
            serialport.Open();

            // Every request below shares this master. The read timeout and retry count come from
            // the parameters, and the pause between retries is a fixed 50 ms.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(serialport);
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            master.Transport.Retries = deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;
            // Kept across passes, so the rotation of repeating requests resumes where it stopped
            // after any user requests have been served.
            int nextCommonPos = 0;
            try
            {
            while (!_shouldStop)
            {


                ushort[] readBuffer = null;

                CommRequest commSetting = null;
                CommResponse commRespose;

                //read from listUserRequest
                lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        // Always takes index 0, which keeps user requests in the order they were
                        // added.
                        commSetting = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }

                //while there is no user request, send the repeating requests in turn
                if (commSetting == null)
                {
                    lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // The index is read before the wrap check. With three repeating
                            // requests, successive idle passes use 0, 1 and 2, and then wrap back
                            // to 0. Entries are only ever added to this list, so the saved index
                            // stays within range.
                            commSetting = listCommonRequest[nextCommonPos++];
                            if (nextCommonPos >= listCommonRequest.Count)
                            {
                                nextCommonPos = 0;
                            }
                        }

                    }
                }


                // Sleeping for 100 ms when both lists are empty keeps the loop from spinning, and
                // the stop flag is checked again on the next pass.
                if (commSetting == null)
                {
                    Thread.Sleep(100);
                    continue;
                }

                commRespose = new CommResponse();
                commRespose.command = commSetting.command;
                // The code stays -1 when an exception is caught, and each successful case sets it
                // to 0. Handlers can tell success from failure by this code alone.
                commRespose.errorCode = -1;
                try
                {

                    // A command with no matching case falls out of the switch without raising any
                    // event, so the caller gets no response for it.
                    switch ((ENUM_COMMAND_Flex1000TH)commSetting.command)
                    {


                        case ENUM_COMMAND_Flex1000TH.GET_MEASVALUE:
                            // Measurements come from input registers. Each raw word is cast to
                            // short and stored in the signed field, so a register holding 0xFFF6
                            // is delivered as -10.
                            readBuffer = master.ReadInputRegisters((byte)deviceCommParams.modbusAddress,
                                Flex1000THDataModel.REG_MEAS_TEMP, Flex1000THDataModel.REG_MEAS_NUM);



                            DataUnion unionReadMeasValue;
                            for (int i = 0; i < Flex1000THDataModel.REG_MEAS_NUM; i++)
                            {
                                unionReadMeasValue = new DataUnion();
                                unionReadMeasValue.SHORT16_0 = (short)readBuffer[i];
                                commRespose.data.Add(unionReadMeasValue);
                            }
                            commRespose.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));

                            break;


                        case ENUM_COMMAND_Flex1000TH.GET_USART:
                            // Reads MBR_USART_NUM holding registers and adds one DataUnion per
                            // register, in register order.
                            readBuffer = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                Flex1000THDataModel.MBR_USART_ADDRESS, Flex1000THDataModel.MBR_USART_NUM);

                            for (int i = 0; i < Flex1000THDataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion unionReadGetUsart = new DataUnion();
                                unionReadGetUsart.SHORT16_0 = (short)readBuffer[i];
                                commRespose.data.Add(unionReadGetUsart);
                            }
                            commRespose.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));


                            break;
                        case ENUM_COMMAND_Flex1000TH.SET_USART:

                            // The request data must hold at least MBR_USART_NUM entries. With
                            // fewer, the indexer throws, the general catch reports a failure, and
                            // nothing is written. Extra entries are ignored.
                            ushort[] writeUsartBuffer = new ushort[Flex1000THDataModel.MBR_USART_NUM];
                            IList<DataUnion> dataListUart = commSetting.data;
                            for (int i = 0; i < Flex1000THDataModel.MBR_USART_NUM; i++)
                            {
                                var item = dataListUart[i];
                                writeUsartBuffer[i] = item.USHORT16_0;
                            }

                            ushort modbusAddressUart = Flex1000THDataModel.MBR_USART_ADDRESS;
                            int writeTimeoutUart = master.Transport.WriteTimeout;
                            int readTimeoutUart = master.Transport.ReadTimeout;
                            // The restore lines below run in a finally block, so the configured
                            // timeouts return even if the write throws.
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, modbusAddressUart,
                                writeUsartBuffer);
                            }
                            finally
                            {
                            master.Transport.WriteTimeout = writeTimeoutUart;
                            master.Transport.ReadTimeout = readTimeoutUart;
                            }

                            // Success is reported only after WriteMultipleRegisters returns. Any
                            // exception skips these lines and goes to the catch blocks.
                            commRespose.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));


                            break;

                        case ENUM_COMMAND_Flex1000TH.GET_USARTADDRESSSWITCH:
                            // Reads a single register, so the response carries exactly one data
                            // entry.
                            readBuffer = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                Flex1000THDataModel.MBR_USART_SWITCHADDRESS, 1);
                            DataUnion unionReadGetUsartAddressSwitch = new DataUnion();
                            unionReadGetUsartAddressSwitch.SHORT16_0 = (short)readBuffer[0];

                            commRespose.data.Add(unionReadGetUsartAddressSwitch);
                            commRespose.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));

                            break;
                        case ENUM_COMMAND_Flex1000TH.GET_DEVICE_NAMEVERSION:
                            // Returns the raw register words starting at MBR_DEVICE_MODULENAME1.
                            // Turning them into a name or version is left to the event handler.
                            readBuffer = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                Flex1000THDataModel.MBR_DEVICE_MODULENAME1, Flex1000THDataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            for (int i = 0; i < Flex1000THDataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                            {
                                DataUnion unionRead = new DataUnion();
                                unionRead.SHORT16_0 = (short)readBuffer[i];
                                commRespose.data.Add(unionRead);
                            }
                            commRespose.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));

                            break;
                        case ENUM_COMMAND_Flex1000TH.GET_MODINFO:
                            // Same pattern as the name and version read, over the block starting
                            // at MBR_D_MODINFO_YYYY.
                            readBuffer = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                Flex1000THDataModel.MBR_D_MODINFO_YYYY, Flex1000THDataModel.MBR_D_MODINFO_NUM);
                            for (int i = 0; i < Flex1000THDataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion unionRead = new DataUnion();
                                unionRead.SHORT16_0 = (short)readBuffer[i];
                                commRespose.data.Add(unionRead);
                            }
                            commRespose.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;

                        case ENUM_COMMAND_Flex1000TH.SET_MODINFO:
                            // As with the serial settings, the data must hold at least
                            // MBR_D_MODINFO_NUM entries, or the indexer throws before anything is
                            // sent.
                            ushort[] writebufferModinfo = new ushort[Flex1000THDataModel.MBR_D_MODINFO_NUM];
                            IList<DataUnion> dataListModinfo = commSetting.data;
                            for (int i = 0; i < Flex1000THDataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                var item = dataListModinfo[i];
                                writebufferModinfo[i] = item.USHORT16_0;
                            }

                            ushort modbusAddressModinfo = Flex1000THDataModel.MBR_D_MODINFO_YYYY;
                            // The save, override and restore steps follow the same pattern as the
                            // serial settings write. The timeouts are likewise restored if the
                            // write throws.
                            int writeTimeoutModinfo = master.Transport.WriteTimeout;
                            int readTimeoutModinfo = master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, modbusAddressModinfo,
                                writebufferModinfo);
                            }
                            finally
                            {
                            master.Transport.WriteTimeout = writeTimeoutModinfo;
                            master.Transport.ReadTimeout = readTimeoutModinfo;
                            }

                            commRespose.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));


                            break;


                        case ENUM_COMMAND_Flex1000TH.GET_CALIB1P:
                            // Calibration words are stored in the unsigned field, unlike
                            // measurements, which are stored signed. The cast changes nothing
                            // because the buffer is already ushort.
                            readBuffer = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                Flex1000THDataModel.REG_ENGCALIB_TEMP, Flex1000THDataModel.REG_ENGCALIB_NUM);


                            DataUnion union;
                            for (int i = 0; i < Flex1000THDataModel.REG_ENGCALIB_NUM; i++)
                            {
                                union = new DataUnion();
                                union.USHORT16_0 = (ushort)readBuffer[i];
                                commRespose.data.Add(union);
                            }
                            commRespose.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));

                            break;


                        case ENUM_COMMAND_Flex1000TH.SET_CALIB1P:

                            // The loop is bounded by the number of data entries, not by the
                            // register count. With fewer entries, the remaining buffer words stay
                            // 0 and all REG_ENGCALIB_NUM registers are still written. With more
                            // entries, the array index throws and the general catch reports it.
                            ushort[] writebuffer = new ushort[Flex1000THDataModel.REG_ENGCALIB_NUM];
                            IList<DataUnion> dataList = commSetting.data;
                            for (int i = 0; i < dataList.Count; i++)
                            {
                                var item = dataList[i];
                                writebuffer[i] = item.USHORT16_0;
                            }

                            ushort modbusAddress = Flex1000THDataModel.REG_ENGCALIB_TEMP;
                            // This write uses the configured timeouts as they are. Only the serial
                            // settings and module info writes raise them to 1000 ms.
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, modbusAddress,
                                writebuffer);


                            commRespose.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));


                            break;

                        case ENUM_COMMAND_Flex1000TH.GET_CALIB2P_TEMP1:
                            // Reads the temperature block of the two-point calibration and stores
                            // the words in the unsigned field, like the one-point read.
                            readBuffer = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                Flex1000THDataModel.REG_ENGCALIB2PT_TEMP_IDEAL0, Flex1000THDataModel.REG_ENGCALIB2PT_NUM);

                            DataUnion union2pt;
                            for (int i = 0; i < Flex1000THDataModel.REG_ENGCALIB2PT_NUM; i++)
                            {
                                union2pt = new DataUnion();
                                union2pt.USHORT16_0 = (ushort)readBuffer[i];
                                commRespose.data.Add(union2pt);
                            }
                            commRespose.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));

                            break;


                        case ENUM_COMMAND_Flex1000TH.SET_CALIB2P_TEMP1:

                            // Same buffer rule as the one-point write: missing entries are sent as
                            // 0, and the whole REG_ENGCALIB2PT_NUM block is written.
                            ushort[] writebuffer2pt = new ushort[Flex1000THDataModel.REG_ENGCALIB2PT_NUM];
                            IList<DataUnion> dataList2pt = commSetting.data;
                            for (int i = 0; i < dataList2pt.Count; i++)
                            {
                                var item = dataList2pt[i];
                                writebuffer2pt[i] = item.USHORT16_0;
                            }

                            ushort modbusAddress2pt = Flex1000THDataModel.REG_ENGCALIB2PT_TEMP_IDEAL0;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, modbusAddress2pt,
                                writebuffer2pt);


                            commRespose.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));


                            break;


                         case ENUM_COMMAND_Flex1000TH.GET_CALIB2P_HUMI1:
                            // Same register count as the temperature block, starting at the
                            // humidity address.
                            readBuffer = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                Flex1000THDataModel.REG_ENGCALIB2PT_HUMI_IDEAL0, Flex1000THDataModel.REG_ENGCALIB2PT_NUM);

                            DataUnion union2ph;
                            for (int i = 0; i < Flex1000THDataModel.REG_ENGCALIB2PT_NUM; i++)
                            {
                                union2ph = new DataUnion();
                                union2ph.USHORT16_0 = (ushort)readBuffer[i];
                                commRespose.data.Add(union2ph);
                            }
                            commRespose.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));

                            break;


                        case ENUM_COMMAND_Flex1000TH.SET_CALIB2P_HUMI1:

                            // Mirrors the two-point temperature write: the buffer is sized by the
                            // register count and filled from however many data entries were given.
                            ushort[] writebuffer2ph = new ushort[Flex1000THDataModel.REG_ENGCALIB2PT_NUM];
                            IList<DataUnion> dataList2ph = commSetting.data;
                            for (int i = 0; i < dataList2ph.Count; i++)
                            {
                                var item = dataList2ph[i];
                                writebuffer2ph[i] = item.USHORT16_0;
                            }

                            ushort modbusAddress2ph = Flex1000THDataModel.REG_ENGCALIB2PT_HUMI_IDEAL0;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, modbusAddress2ph,
                                writebuffer2ph);


                            commRespose.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));


                            break;
                    }



                }
                catch (TimeoutException e)
                {
                    // A timeout is reported like any other failure: the message gets a leading
                    // space, errorCode stays -1, and the loop moves on to the next request.
                    commRespose.errorText = " " + e.Message;
                    OnMessageSend(this, new MessageEventArgs(commRespose));
                }
                catch (Exception e)
                {
                    // Catching every other exception here, including index errors from short
                    // request data, keeps one bad request from ending the loop. An exception
                    // thrown by a handler inside this catch is not caught again and leaves the
                    // loop.
                    commRespose.errorText = " " + e.Message;
                    OnMessageSend(this, new MessageEventArgs(commRespose));
                }


            }
            }
            finally
            {
                // Runs both on a normal stop and when an exception escapes the loop, so the port
                // is released either way.
                serialport.Close();
            }
        }



        /// <summary>
        /// Only sets the flag and does not wait. A request in progress, including its retries,
        /// finishes first, while an idle loop notices the flag within about 100 ms.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
