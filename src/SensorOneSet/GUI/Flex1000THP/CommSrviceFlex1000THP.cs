/*
 * Runs a Modbus RTU polling loop for one sensor on a serial port and reports the result of each
 * request through the MessageSend event. GUI code queues work through AddUserRequest, which takes
 * one-shot requests, and AddCommonRequest, which registers at most one recurring request per
 * command. Both lists are guarded by their SyncRoot locks because DoWork reads them from its own
 * loop. DoWork opens the port from DeviceCommParams, then on each pass takes the oldest user
 * request if there is one, otherwise the next common request in rotation. It performs the matching
 * register read or write and raises one CommResponse. RequestStop sets a flag that the loop checks
 * before each pass, and after that the port is closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Com.DrasaRen.SensorOneSet.Common;
using System.IO.Ports;
using Modbus.Device;
using Modbus.IO;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.Flex1000THP
{
    /// <summary>
    /// Carries one CommResponse from the polling loop to MessageSend handlers.
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the response built in DoWork: the command, errorCode 0 on success or -1 on
        /// failure, errorText and, for reads, the register values in device order.
        /// </summary>
        public CommResponse commRespose;

        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }
    }

    /// <summary>
    /// Owns the serial link for one device and sends all traffic to it from the single loop in
    /// DoWork; requests reach the device only through the two request lists.
    /// </summary>
    public class CommSrviceFlex1000THP
    {
        /// <summary>
        /// Port, framing, timeout, retry count and slave address; the port settings are read once
        /// when DoWork opens the port, and the address is read again for every request.
        /// </summary>
        private DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// One-shot requests, taken from the front and removed once taken; they are always served
        /// before any common request.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Recurring requests; the shown code never removes them, and they are polled in rotation
        /// whenever no user request is waiting.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();

        /// <summary>
        /// Only stores the settings; the port is not opened until DoWork runs.
        /// </summary>
        public CommSrviceFlex1000THP(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        //called by the GUI thread
        public void AddUserRequest(CommRequest commRequest)
        {
            // Locks the same SyncRoot that DoWork uses, so an add never interleaves with the loop
            // removing the front entry.
            lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }

        }

        //called by the GUI thread
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {
                // Deduplicates by command only: if a request with the same command is already
                // registered, the new one is dropped even when its data differs, so registering
                // GET_MEASVALUE twice still polls it once per rotation.
                System.Collections.IList listCommon = listCommonRequest.Where(p => p.command == commRequest.command).ToList();

                if (listCommon == null || listCommon.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }

        }

        public delegate void MessageEventHandler(object sender, MessageEventArgs e);

        /// <summary>
        /// Raised once for each handled request, whether it succeeded or failed.
        /// </summary>
        public event MessageEventHandler MessageSend;

        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            // Handlers run synchronously on the thread executing DoWork, so the next request is
            // not sent until every handler has returned.
            if (MessageSend != null)
            {
                MessageSend(sender, e);
            }
        }

        public Thread sendthread = null;
        /// <summary>
        /// Declared volatile so the loop sees a RequestStop call made on another thread instead of
        /// a cached old value.
        /// </summary>
        private volatile bool _shouldStop;

        public void DoWork() 
        {
            //modbus
            SerialPort serialPort = null;

            // The port is opened outside the try block, so a failure to open it propagates out of
            // DoWork instead of being reported through MessageSend.
            serialPort = new SerialPort(deviceCommParams.commPort);
            serialPort.BaudRate = deviceCommParams.commBaudrate;
            serialPort.DataBits = deviceCommParams.commDatabits;
            serialPort.Parity = deviceCommParams.commParity;
            serialPort.StopBits = deviceCommParams.commStopbits;
            serialPort.Open();
            try
            {

            // CreateRtu wraps the open port in RTU framing, and every register call below goes
            // through this master.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(serialPort);
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            // A failed transaction is retried this many times, with a 50 ms pause between
            // attempts, before its exception reaches the catch blocks.
            master.Transport.Retries = deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;

            // Position of the next common request to poll; it persists across passes so that the
            // common list is walked in rotation.
            int requestIndex = 0;

            while (!_shouldStop) 
            {
                ushort[] ret = null;
                CommRequest commRequest = null;
                // The user list is checked first on every pass, so a request added from the GUI is
                // sent ahead of any pending poll.
                lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        commRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }

                if (commRequest == null)
                {
                    lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Takes the current slot and then advances, wrapping to 0 past the
                            // end: with three common requests the passes poll indices 0, 1, 2, 0,
                            // 1 and so on.
                            commRequest = listCommonRequest[requestIndex++];
                            if (requestIndex >= listCommonRequest.Count)
                            {
                                requestIndex = 0;
                            }
                        }
                    }
                }
                if (commRequest == null)
                {
                    Thread.Sleep(10);
                    continue;
                }

                // errorCode starts at -1 and is set to 0 only after a case completes its register
                // calls, so any exception leaves it at -1.
                CommResponse commResponse = new CommResponse();
                commResponse.command = commRequest.command;
                commResponse.errorCode = -1;

                try
                {
                    // A command that matches no case sends nothing and raises no response.
                    switch ((ENUM_COMMAND_Flex1000THP)commRequest.command)
                    {
                        //Measured Values
                        case ENUM_COMMAND_Flex1000THP.GET_MEASVALUE:

                            //measured values
                            ret = master.ReadInputRegisters((byte)deviceCommParams.modbusAddress, Flex1000THPDataModel.REG_MEAS_TEMP, Flex1000THPDataModel.REG_MEAS_NUM);

                            // Each of the three input-register blocks adds REG_MEAS_NUM entries,
                            // so data holds the raw readings first, then the calibrated ones, then
                            // the two-point calibrated ones; with a count of 3 they sit at indices
                            // 0-2, 3-5 and 6-8.
                            for (int i = 0; i < Flex1000THPDataModel.REG_MEAS_NUM; i++)
                            {
                                DataUnion data = new DataUnion();
                                // The cast reinterprets the 16-bit register as signed, so a raw
                                // 0xFFF6 (65526) is stored as -10.
                                data.SHORT16_0 = (short)ret[i];
                                commResponse.data.Add(data);
                            }

                            //values after calibration
                            ret = master.ReadInputRegisters((byte)deviceCommParams.modbusAddress, Flex1000THPDataModel.REG_MEAS_TEMPCALIBED, Flex1000THPDataModel.REG_MEAS_NUM);

                            for (int i = 0; i < Flex1000THPDataModel.REG_MEAS_NUM; i++)
                            {
                                DataUnion data = new DataUnion();
                                data.SHORT16_0 = (short)ret[i];
                                commResponse.data.Add(data);
                            }
                            
                            //values after 2-point calibration
                            ret = master.ReadInputRegisters((byte)deviceCommParams.modbusAddress, Flex1000THPDataModel.REG_MEAS_TEMP2PTCALIBED, Flex1000THPDataModel.REG_MEAS_NUM);

                            for (int i = 0; i < Flex1000THPDataModel.REG_MEAS_NUM; i++)
                            {
                                DataUnion data = new DataUnion();
                                data.SHORT16_0 = (short)ret[i];
                                commResponse.data.Add(data);
                            }

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;

                            // Raised only after all three reads succeed; if a later block throws,
                            // the catch raises a response whose data already holds the earlier
                            // blocks and whose errorCode is -1.
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;

                        //RS485 Usart
                        case ENUM_COMMAND_Flex1000THP.GET_USART:

                            //read USART Communication configuration
                            ret = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, Flex1000THPDataModel.MBR_USART_ADDRESS, Flex1000THPDataModel.MBR_USART_NUM);

                            // Holding registers are stored signed through SHORT16_0, in register
                            // order starting at MBR_USART_ADDRESS.
                            for (int i = 0; i < Flex1000THPDataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion data = new DataUnion();
                                data.SHORT16_0 = (short)ret[i];
                                commResponse.data.Add(data);
                            }

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;

                        case ENUM_COMMAND_Flex1000THP.SET_USART:

                            // The request must carry at least MBR_USART_NUM entries; with fewer,
                            // datalist[i] throws before anything is written, and the catch reports
                            // the error with errorCode -1.
                            ushort[] val = new ushort[Flex1000THPDataModel.MBR_USART_NUM];

                            IList<DataUnion> datalist = commRequest.data;

                            for (int i = 0; i < Flex1000THPDataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion data = datalist[i];

                                val[i] = data.USHORT16_0;
                            }

                            ushort addr = Flex1000THPDataModel.MBR_USART_ADDRESS;

                            //longer timeouts for the write
                            int writeTimeout3 = master.Transport.WriteTimeout;
                            int readTimeout3 = master.Transport.ReadTimeout;

                            // Raises both timeouts to 1000 ms for this write only, then restores
                            // the configured values afterwards.
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;

                            //write multiple
                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, addr, val);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = writeTimeout3;
                                master.Transport.ReadTimeout = readTimeout3;
                            }

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;

                        case ENUM_COMMAND_Flex1000THP.GET_USARTADDRESSSWITCH:

                            //read USART address switch
                            ret = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, Flex1000THPDataModel.MBR_USART_SWITCHADDRESS, 1);

                            // Reads a single register, so data always holds exactly one entry for
                            // this command.
                            DataUnion data3 = new DataUnion();
                            data3.SHORT16_0 = (short)ret[0];
                            commResponse.data.Add(data3);

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        
                        //Device info
                        case ENUM_COMMAND_Flex1000THP.GET_DEVICE_NAMEVERSION:
                            //Get device module name and version
                            ret = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, Flex1000THPDataModel.MBR_DEVICE_MODULENAME1, Flex1000THPDataModel.MBR_DEVICE_NAMEVERSION_NUM);

                            // The name and version registers are passed on one per entry without
                            // parsing, and the handler decodes them.
                            for (int i = 0; i < Flex1000THPDataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                            {
                                DataUnion data = new DataUnion();
                                data.SHORT16_0 = (short)ret[i];
                                commResponse.data.Add(data);
                            }

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;

                        case ENUM_COMMAND_Flex1000THP.GET_MODINFO:

                            //Get the configured module date
                            ret = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, Flex1000THPDataModel.MBR_D_MODINFO_YYYY, Flex1000THPDataModel.MBR_D_MODINFO_NUM);

                            // The module date fields are consecutive registers starting at
                            // MBR_D_MODINFO_YYYY and are returned in that order.
                            for (int i = 0; i < Flex1000THPDataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion data = new DataUnion();
                                data.SHORT16_0 = (short)ret[i];
                                commResponse.data.Add(data);
                            }

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;

                        case ENUM_COMMAND_Flex1000THP.SET_MODINFO:

                            ushort[] val2 = new ushort[Flex1000THPDataModel.MBR_D_MODINFO_NUM];

                            IList<DataUnion> datalist2 = commRequest.data;

                            // Needs at least MBR_D_MODINFO_NUM entries in the request, for the
                            // same reason as in SET_USART.
                            for (int i = 0; i < Flex1000THPDataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion data = datalist2[i];

                                val2[i] = data.USHORT16_0;
                            }

                            ushort addr2 = Flex1000THPDataModel.MBR_D_MODINFO_YYYY;

                            //write module info
                            int writeTimeout4 = master.Transport.WriteTimeout;
                            int readTimeout4 = master.Transport.ReadTimeout;

                            // Uses the same temporary 1000 ms timeouts as the USART write.
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;

                            //write multiple
                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, addr2, val2);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = writeTimeout4;
                                master.Transport.ReadTimeout = readTimeout4;
                            }

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;

                        //one-point calibration
                        case ENUM_COMMAND_Flex1000THP.GET_CALIB1P:
                            // Calibration registers are stored through USHORT16_0, unlike the
                            // signed measured values, so 65526 stays 65526 here.
                            ret = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, Flex1000THPDataModel.REG_ENGCALIB_TEMP, Flex1000THPDataModel.REG_ENGCALIB_NUM);
                            DataUnion data1pt = new DataUnion();
                            for (int i = 0; i < Flex1000THPDataModel.REG_ENGCALIB_NUM; i++)
                            {
                                data1pt = new DataUnion();
                                data1pt.USHORT16_0 = ret[i];
                                commResponse.data.Add(data1pt);
                            }

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_Flex1000THP.SET_CALIB1P:

                            ushort[] val1pt = new ushort[Flex1000THPDataModel.REG_ENGCALIB_NUM];

                            IList<DataUnion> datalist1pt = commRequest.data;
                            // Copies as many values as the request holds into an array that is
                            // always REG_ENGCALIB_NUM long, so the whole block is written and any
                            // slot the request leaves unfilled is sent as 0; more entries than
                            // that throw and are reported through the catch.
                            for (int i = 0; i < datalist1pt.Count; i++)
                            {
                                DataUnion data = datalist1pt[i];

                                val1pt[i] = data.USHORT16_0;
                            }

                            ushort eng_temp = Flex1000THPDataModel.REG_ENGCALIB_TEMP;

                            // Written with the configured timeouts, not the 1000 ms used for the
                            // USART and module-date writes.
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, eng_temp, val1pt);

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        //two-point calibration
                        case ENUM_COMMAND_Flex1000THP.GET_CALIB2P_TEMP1:
                            // Reads the temperature two-point block starting at
                            // REG_ENGCALIB2PT_TEMP_IDEAL0; the humidity case below reads a block
                            // of the same length from its own start register.
                            ret = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, Flex1000THPDataModel.REG_ENGCALIB2PT_TEMP_IDEAL0, Flex1000THPDataModel.REG_ENGCALIB2PT_NUM);
                            DataUnion data2pt = new DataUnion();
                            for (int i = 0; i < Flex1000THPDataModel.REG_ENGCALIB2PT_NUM; i++)
                            {
                                data2pt = new DataUnion();
                                data2pt.USHORT16_0 = ret[i];
                                commResponse.data.Add(data2pt);
                            }

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_Flex1000THP.SET_CALIB2P_TEMP1:

                            ushort[] val2pt1 = new ushort[Flex1000THPDataModel.REG_ENGCALIB2PT_NUM];

                            IList<DataUnion> datalist2pt1 = commRequest.data;
                            // Copies values the same way as SET_CALIB1P: unfilled slots are sent
                            // as 0, and extra entries throw.
                            for (int i = 0; i < datalist2pt1.Count; i++)
                            {
                                DataUnion data = datalist2pt1[i];

                                val2pt1[i] = data.USHORT16_0;
                            }

                            ushort addr1 = Flex1000THPDataModel.REG_ENGCALIB2PT_TEMP_IDEAL0;

                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, addr1, val2pt1);

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_Flex1000THP.GET_CALIB2P_HUMI1:
                            // Same layout as the temperature read, starting at
                            // REG_ENGCALIB2PT_HUMI_IDEAL0.
                            ret = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, Flex1000THPDataModel.REG_ENGCALIB2PT_HUMI_IDEAL0, Flex1000THPDataModel.REG_ENGCALIB2PT_NUM);
                            DataUnion data2pt1 = new DataUnion();
                            for (int i = 0; i < Flex1000THPDataModel.REG_ENGCALIB2PT_NUM; i++)
                            {
                                data2pt1 = new DataUnion();
                                data2pt1.USHORT16_0 = ret[i];
                                commResponse.data.Add(data2pt1);
                            }

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_Flex1000THP.SET_CALIB2P_HUMI1:

                            ushort[] val2pt2 = new ushort[Flex1000THPDataModel.REG_ENGCALIB2PT_NUM];

                            IList<DataUnion> datalist2pt2 = commRequest.data;
                            // Follows the same copy rule as the other calibration writes, so the
                            // full REG_ENGCALIB2PT_NUM block is always written.
                            for (int i = 0; i < datalist2pt2.Count; i++)
                            {
                                DataUnion data = datalist2pt2[i];

                                val2pt2[i] = data.USHORT16_0;
                            }

                            ushort addrHumi = Flex1000THPDataModel.REG_ENGCALIB2PT_HUMI_IDEAL0;

                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, addrHumi, val2pt2);

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                    }
                }
                catch (TimeoutException timeoutException)
                {
                    // errorText is the exception message with a leading space, and errorCode
                    // remains -1.
                    commResponse.errorText = " " + timeoutException.Message;

                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (Exception ex)
                {
                    // Catches anything else thrown inside the switch, including bad request data,
                    // and reports it the same way, so one failed request does not end the loop.
                    commResponse.errorText = " " + ex.Message;

                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                finally
                {

                }
            }

            }
            finally
            {
                // Reached after RequestStop ends the loop, or when an exception leaves it; the
                // request in progress finishes and is reported before the port closes.
                serialPort.Close();
            }
        }

        public void RequestStop()
        {
            // Only sets the flag; the loop notices it at the top of its next pass.
            _shouldStop = true;
        }
    }
}
