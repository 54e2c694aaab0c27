/*
 * Runs the Modbus RTU link to one device on a worker loop: DoWork opens the serial port, then
 * repeatedly takes the next request, performs the matching holding-register read or write, and
 * raises MessageSend with a CommResponse. Requests added through AddUserRequest are served first,
 * one per pass; when that queue is empty, the poll list filled by AddCommonRequest is walked
 * round-robin. Both lists are shared with caller threads, and each is guarded by its own SyncRoot
 * lock. RequestStop ends the loop after the current transaction, and the port is closed on the way
 * out.
 */
using Com.DrasaRen.SensorOneSet.Common;
using Modbus.Device;
using Modbus.IO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;

namespace Com.DrasaRen.SensorOneSet.GUI.DAISY10
{
    public class CommSrviceDAISY10
    {
        public Thread sendthread;

        private DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// Set by RequestStop from another thread and read once per loop pass in DoWork; volatile
        /// so the worker sees the change without a lock.
        /// </summary>
        private volatile bool _shouldStop;

        /// <summary>
        /// FIFO of one-off reads and writes; each entry is removed when taken, so it runs exactly
        /// once.
        /// </summary>
        List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Standing poll set; nothing here removes entries, so each one repeats every cycle.
        /// </summary>
        List<CommRequest> listCommonRequest = new List<CommRequest>();

        public CommSrviceDAISY10(DeviceCommParams deviceCommParams)
        {
            // Only stores the settings; nothing touches the port until DoWork runs.
            this.deviceCommParams = deviceCommParams;
        }

        public void AddUserRequest(CommRequest commRequest)
        {
            // No duplicate check, so two identical writes both run, in the order they were added.
            lock (((ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }        

        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((ICollection)listCommonRequest).SyncRoot)
            {
                // Keeps one poll per command: if a request with the same command is already
                // listed, the new one is dropped along with any data it carries. Example: adding
                // GET_MEASVALUE twice leaves one entry.
                IList<CommRequest> list = listCommonRequest.Where(p => (p.command == commRequest.command)).ToList();
                if ((list == null) || (list.Count == 0))
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }        

        /// <summary>
        /// Raised on the DoWork thread for every handled request, success or failure; Windows Forms
        /// handlers must marshal to the UI thread before touching controls.
        /// </summary>
        public event MessageEventHandler MessageSend;

        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null) MessageSend(sender, e);
        }

        public delegate  void MessageEventHandler(object sender, MessageEventArgs e);

        /// <summary>
        /// Blocks until RequestStop and is meant to run on its own thread; opening the port throws
        /// if it is missing or busy, before any request is taken.
        /// </summary>
        public void DoWork()
        {
            SerialPort serialPort1 = null;

            // Port name, speed and framing all come from deviceCommParams and stay fixed for this
            // run; later changes take effect only on the next DoWork.
            serialPort1 = new SerialPort(deviceCommParams.commPort);

            serialPort1.BaudRate = deviceCommParams.commBaudrate;
            serialPort1.DataBits = deviceCommParams.commDatabits;
            serialPort1.Parity = deviceCommParams.commParity;
            serialPort1.StopBits = deviceCommParams.commStopbits;

            serialPort1.Open();

            try
            {

            // RTU framing over the open port; the same master serves every transaction of the
            // loop.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(serialPort1);

            // A read gives up after commTimeout ms, and the transaction is retried up to
            // commRetryCount times, 50 ms apart, before the exception reaches the catch below.
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            master.Transport.Retries = deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;

            // Round-robin position in the poll list, kept across passes so polls rotate; with
            // three polls the order is 0, 1, 2, 0, and so on.
            int tIdx = 0;
            while (!_shouldStop)
            {
                ushort[] ushortData = null;

                CommRequest commRequest = null;
                // The lock is held only to take the head item, not during serial I/O, so callers
                // can queue requests while a transaction runs.
                lock (((ICollection)listUserRequest).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        commRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }

                // Polls run only when no user request is waiting, so a burst of user writes delays
                // all polling until the queue is drained.
                if (commRequest == null)
                {
                    lock (((ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            commRequest = listCommonRequest[tIdx++];
                            // Wraps after the last entry; the index advances before the request
                            // runs, so a failing poll does not stall the rotation.
                            if (tIdx >= listCommonRequest.Count) tIdx = 0;
                        }
                    }
                }

                if (commRequest == null)
                {
                    Thread.Sleep(10);
                    continue;
                }

                // A fresh response each pass carries the command back so listeners can tell which
                // request it answers.
                CommResponse commResponse = new CommResponse();
                commResponse.command = commRequest.command;
                // Starts as a failure; only a completed Modbus call replaces it with SUCCESS, so
                // any exception leaves this code in place.
                commResponse.errorCode = (int)SensorOneSet.Common.ErrorCode.ERROR_CODE_FAIL_CUSTOM;

                try
                {
                    // Commands not listed here fall through without raising MessageSend.
                    switch ((ENUM_COMMAND_DAISY10)commRequest.command)
                    {
                        case ENUM_COMMAND_DAISY10.GET_MEASVALUE:
                            // Reads the whole measurement block in one transaction, starting at
                            // REG_MEAS_0.
                            ushortData = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DAISY10DataModel.REG_MEAS_0, DAISY10DataModel.REG_MEAS_NUM);

                            DataUnion dataUnion;
                            for (int i = 0; i < DAISY10DataModel.REG_MEAS_NUM; i++)
                            {
                                dataUnion = new DataUnion();
                                // Stored as signed 16-bit, so a raw 0xFFFF becomes -1 and 0x8000
                                // becomes -32768.
                                dataUnion.SHORT16_0 = (short)ushortData[i];
                                commResponse.data.Add(dataUnion);
                            }
                            
                            // The message text is looked up by key in the application's resources;
                            // listeners get the data and the text in one event.
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = (int)SensorOneSet.Common.ErrorCode.SUCCESS;
                            // Listeners run synchronously here, so a slow handler holds up the
                            // next transaction.
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_DAISY10.GET_DEVICESTATUS:
                            // Status block read from MBR_DEVICESTATUS_RSSIPKT, one signed item per
                            // register in register order.
                            ushortData = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DAISY10DataModel.MBR_DEVICESTATUS_RSSIPKT, DAISY10DataModel.MBR_DEVICESTATUS_NUM);

                            for (int i = 0; i < DAISY10DataModel.MBR_DEVICESTATUS_NUM; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.SHORT16_0 = (short)ushortData[i];
                                commResponse.data.Add(dataUnion);
                            }

                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = (int)SensorOneSet.Common.ErrorCode.SUCCESS;
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_DAISY10.GET_RADIOCFG:
                            // Radio block read from MBR_LORACFG_SYNCWORD; SET_RADIOCFG writes the
                            // same range.
                            ushortData = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DAISY10DataModel.MBR_LORACFG_SYNCWORD, DAISY10DataModel.MBR_LORACFG_NUM);

                            for (int i = 0; i < DAISY10DataModel.MBR_LORACFG_NUM; i++)
                            {
                                dataUnion = new DataUnion();
                                // Radio settings are kept unsigned, unlike the readings and status
                                // words.
                                dataUnion.USHORT16_0 = ushortData[i];
                                commResponse.data.Add(dataUnion);
                            }

                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = (int)SensorOneSet.Common.ErrorCode.SUCCESS;
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_DAISY10.SET_RADIOCFG:
                            {
                                // The whole block is always written, and any item not supplied
                                // stays 0. Example: with a block of 6 and 2 items, registers 3 to
                                // 6 are written as zero.
                                ushort[] data = new ushort[DAISY10DataModel.MBR_LORACFG_NUM];
                                for (int i = 0; i < commRequest.data.Count; i++)
                                {
                                    data[i] = commRequest.data[i].USHORT16_0;
                                }
                                ushort dataAddr = DAISY10DataModel.MBR_LORACFG_SYNCWORD;
                                // A single write-multiple transaction, so the device receives the
                                // block as one unit.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, dataAddr, data);

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = (int)SensorOneSet.Common.ErrorCode.SUCCESS;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_DAISY10.GET_PARAMTYPES:
                            // Parameter-type block; SET_PARAMTYPES writes the same range, so a
                            // read after a write shows what the device kept.
                            ushortData = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DAISY10DataModel.REG_MBR_PARAMTYPE_0, DAISY10DataModel.REG_MBR_PARAMTYPE_NUM);

                            for (int i = 0; i < DAISY10DataModel.REG_MBR_PARAMTYPE_NUM; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = ushortData[i];
                                commResponse.data.Add(dataUnion);
                            }

                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = (int)SensorOneSet.Common.ErrorCode.SUCCESS;
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_DAISY10.SET_PARAMTYPES:
                            {
                                // Same pattern as the radio write: any item not supplied is
                                // written as zero.
                                ushort[] data = new ushort[DAISY10DataModel.REG_MBR_PARAMTYPE_NUM];
                                for (int i = 0; i < commRequest.data.Count; i++)
                                {
                                    data[i] = commRequest.data[i].USHORT16_0;
                                }
                                ushort dataAddr = DAISY10DataModel.REG_MBR_PARAMTYPE_0;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, dataAddr, data);

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = (int)SensorOneSet.Common.ErrorCode.SUCCESS;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_DAISY10.GET_USART:
                            // Serial settings block read from MBR_USART_ADDRESS.
                            ushortData = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DAISY10DataModel.MBR_USART_ADDRESS, DAISY10DataModel.MBR_USART_NUM);

                            for (int i = 0; i < DAISY10DataModel.MBR_USART_NUM; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.SHORT16_0 = (short)ushortData[i];
                                commResponse.data.Add(dataUnion);
                            }

                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = (int)SensorOneSet.Common.ErrorCode.SUCCESS;
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_DAISY10.SET_USART:
                            {
                                ushort[] data = new ushort[DAISY10DataModel.MBR_USART_NUM];
                                // Unlike the writes above, this loop walks the full block, so the
                                // request must carry at least MBR_USART_NUM items.
                                for (int i = 0; i < DAISY10DataModel.MBR_USART_NUM; i++)
                                {
                                    data[i] = commRequest.data[i].USHORT16_0;
                                }
                                ushort dataAddr = DAISY10DataModel.MBR_USART_ADDRESS;

                                // Both timeouts go to 1000 ms for this write only and are put back
                                // afterwards, so later polls use the configured timeout again.
                                int tWriteTimeout = master.Transport.WriteTimeout;
                                int tReadTimeout = master.Transport.ReadTimeout;
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;

                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, dataAddr, data);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = tWriteTimeout;
                                    master.Transport.ReadTimeout = tReadTimeout;
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = (int)SensorOneSet.Common.ErrorCode.SUCCESS;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_DAISY10.GET_DEVICE_NAMEVERSION:
                            // Name and version block; each register becomes one signed item, in
                            // register order.
                            ushortData = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DAISY10DataModel.MBR_DEVICE_MODULENAME1, DAISY10DataModel.MBR_DEVICE_NAMEVERSION_NUM);

                            for (int i = 0; i < DAISY10DataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.SHORT16_0 = (short)ushortData[i];
                                commResponse.data.Add(dataUnion);
                            }

                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = (int)SensorOneSet.Common.ErrorCode.SUCCESS;
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_DAISY10.GET_MODINFO:
                            // Module info block, read from its first register, MBR_D_MODINFO_YYYY.
                            ushortData = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DAISY10DataModel.MBR_D_MODINFO_YYYY, DAISY10DataModel.MBR_D_MODINFO_NUM);

                            for (int i = 0; i < DAISY10DataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.SHORT16_0 = (short)ushortData[i];
                                commResponse.data.Add(dataUnion);
                            }

                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = (int)SensorOneSet.Common.ErrorCode.SUCCESS;
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_DAISY10.SET_MODINFO:
                            {
                                ushort[] data = new ushort[DAISY10DataModel.MBR_D_MODINFO_NUM];
                                // The request must supply the full block, as with the serial
                                // write.
                                for (int i = 0; i < DAISY10DataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    data[i] = commRequest.data[i].USHORT16_0;
                                }
                                ushort dataAddr = DAISY10DataModel.MBR_D_MODINFO_YYYY;

                                // The same temporary 1000 ms timeouts as the serial write,
                                // restored after the call.
                                int tWriteTimeout = master.Transport.WriteTimeout;
                                int tReadTimeout = master.Transport.ReadTimeout;
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;

                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, dataAddr, data);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = tWriteTimeout;
                                    master.Transport.ReadTimeout = tReadTimeout;
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = (int)SensorOneSet.Common.ErrorCode.SUCCESS;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_DAISY10.SET_DEBUGENABLE_PASSWORD:
                            {
                                // Any item not supplied is written as zero.
                                ushort[] data = new ushort[DAISY10DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                                for (int i = 0; i < commRequest.data.Count; i++)
                                {
                                    data[i] = commRequest.data[i].USHORT16_0;
                                }
                                ushort dataAddr = DAISY10DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, dataAddr, data);

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = (int)SensorOneSet.Common.ErrorCode.SUCCESS;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_DAISY10.GET_MEASPARAMCFG:
                            // Measurement configuration block, kept unsigned.
                            ushortData = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DAISY10DataModel.MBR_MEASUREPARAMCFG_AITE, DAISY10DataModel.MBR_MEASUREPARAMCFG_NUM);

                            for (int i = 0; i < DAISY10DataModel.MBR_MEASUREPARAMCFG_NUM; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = ushortData[i];
                                commResponse.data.Add(dataUnion);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = (int)SensorOneSet.Common.ErrorCode.SUCCESS;
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_DAISY10.SET_MEASPARAMCFG:
                            {
                                ushort[] data = new ushort[DAISY10DataModel.MBR_MEASUREPARAMCFG_NUM];
                                // The request must supply the full block, as with the serial
                                // write.
                                for (int i = 0; i < DAISY10DataModel.MBR_MEASUREPARAMCFG_NUM; i++)
                                {
                                    data[i] = commRequest.data[i].USHORT16_0;
                                }
                                ushort dataAddr = DAISY10DataModel.MBR_MEASUREPARAMCFG_AITE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, dataAddr, data);
                                
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = (int)SensorOneSet.Common.ErrorCode.SUCCESS;
                                OnMessageSend(this, new MessageEventArgs(commResponse));                            
                            }
                            break;
                    }//switch
                }
                catch (TimeoutException ex)
                {
                    // The failure code set before the switch is kept, and the text is the
                    // exception message after a leading space; a timeout is reported the same way
                    // as any other error.
                    commResponse.errorText = " " + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (Exception ex)
                {
                    // Any other exception is reported the same way and the loop goes on to the
                    // next request, so one bad response does not end the worker.
                    commResponse.errorText = " " + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
            }
            }
            finally
            {
                // Reached once the stop flag is seen or an exception escapes the loop; closing
                // frees the port for other programs.
                serialPort1.Close();
            }
        }

        public void RequestStop()
        {
            // Only sets the flag; DoWork finishes the current transaction, retries included,
            // before it sees the flag and closes the port.
            _shouldStop = true;
        }
    }
}
