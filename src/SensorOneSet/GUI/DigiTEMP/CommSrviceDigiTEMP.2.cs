/*
 * Runs a Modbus RTU polling loop over one serial port for a DigiTEMP device and reports each
 * exchange through the MessageSend event. Callers add work to two locked queues: one-shot user
 * requests, which are removed after they run, and recurring common requests, which stay in their
 * list and are cycled round-robin. DoWork, run on its own thread, opens the port, then on each
 * pass takes a user request if any, else the next common request. It maps the command to register
 * reads or writes and wraps the result or error in a CommResponse. RequestStop sets a volatile
 * flag that ends the loop after the current request, and then the port is closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using Modbus;
using Modbus.IO;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiTEMP
{
    /// <summary>
    /// Carries one CommResponse to MessageSend handlers; the response object is passed on as-is.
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
    /// Instances are built around one set of port and Modbus settings; DoWork uses them, and the
    /// Add methods and RequestStop may be called from other threads while it runs.
    /// </summary>
    public class CommSrviceDigiTEMP
    {
        /// <summary>
        /// Public thread handle that this class neither starts nor reads itself.
        /// </summary>
        public Thread sendthread;

        /// <summary>
        /// Volatile so the write in RequestStop, made on another thread, is seen by the loop in
        /// DoWork on its next check.
        /// </summary>
        private volatile bool _shouldStop;
        private DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// One-shot requests, served first-in first-out and removed once taken; always accessed
        /// under the list's SyncRoot lock.
        /// </summary>
        List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Recurring requests that are never removed, polled in turn whenever the user queue is
        /// empty; always accessed under the list's SyncRoot lock.
        /// </summary>
        List<CommRequest> listCommonRequest = new List<CommRequest>();
        /// <summary>
        /// Stores the settings only; the port is not opened until DoWork runs.
        /// </summary>
        public CommSrviceDigiTEMP(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// Queues a request to run once; it is served before any common request on the next loop
        /// pass.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);

            }
        }

        /// <summary>
        /// Adds a recurring request unless one with the same command is already listed, so repeated
        /// calls for a command keep only the first request and its data.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {
                // Where never returns null, so the null test never matches; the Count test alone
                // decides whether the command is new.
                var my_list = listCommonRequest.Where<CommRequest>(p => p.command == commRequest.command).ToList();
                if (my_list == null || my_list.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }

        /// <summary>
        /// Handlers receive the class instance as sender and a MessageEventArgs with the finished
        /// response.
        /// </summary>
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);

        public event MessageEventHandler MessageSend;

        /// <summary>
        /// Called from DoWork, so handlers run on the worker thread; a handler that touches Windows
        /// Forms controls has to marshal to the UI thread itself.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        }

        /// <summary>
        /// Blocks until RequestStop is called, so it is meant to run on a dedicated thread; each
        /// pass raises MessageSend once for any handled command, success or failure.
        /// </summary>
        public void DoWork()
        {
            SerialPort port = null;
            port = new SerialPort(deviceCommParams.commPort);
            port.BaudRate = deviceCommParams.commBaudrate;
            port.DataBits = deviceCommParams.commDatabits;
            port.Parity = deviceCommParams.commParity;
            port.StopBits = deviceCommParams.commStopbits;
            // Open throws if the port is missing or in use; that exception leaves DoWork before
            // the loop starts.
            port.Open();

            // Builds an RTU-framed master on the open port; every read and write below goes
            // through this one master.
            Modbus.Device.IModbusSerialMaster master = Modbus.Device.ModbusSerialMaster.CreateRtu(port);
            // ReadTimeout is in milliseconds; with Retries set, a failed exchange is attempted
            // again after a 50 ms pause before the error surfaces.
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            master.Transport.Retries = deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;

            // Round-robin index into listCommonRequest, kept across passes so each common request
            // gets its turn.
            int k = 0;
            while (!_shouldStop)
            {

                ushort[] wValue = null;
                CommRequest commRequest = null;
                // The user queue is checked first on every pass, so a steady stream of user
                // requests holds off all common polling until it drains.
                lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        commRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }
                // Falls back to the common list only when no user request was taken.
                if (commRequest == null)
                {
                    lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Takes the entry at k, then advances it; with three common requests k
                            // runs 0, 1, 2 and wraps to 0, so they poll in order A, B, C, A.
                            commRequest = listCommonRequest[k++];
                            // The wrap test uses the count at this moment, so an entry added later
                            // joins the cycle on the next round.
                            if (k >= listCommonRequest.Count)
                                k = 0;
                        }
                    }
                }
                // Both lists empty: sleep briefly so the loop does not spin the CPU, then check
                // the stop flag again.
                if (commRequest == null)
                {
                    Thread.Sleep(10);
                    continue;
                }

                // A fresh response for each pass echoes the command so handlers can tell replies
                // apart.
                CommResponse commResponse = new CommResponse();
                commResponse.command = commRequest.command;
                // -1 marks failure and stays so if a read or write throws; each handled case sets
                // it to 0 only after its exchange completes.
                commResponse.errorCode = -1;
                try
                {

                    // A command with no matching case leaves the switch without setting errorCode
                    // to 0 and without raising MessageSend.
                    switch ((ENUM_COMMAND_DigiTEMP)commRequest.command)
                    {
                        case ENUM_COMMAND_DigiTEMP.GET_MEASVALUE:
                            // Reads input registers, not holding registers, starting at the
                            // temperature register for REG_MEAS_NUM words.
                            wValue = master.ReadInputRegisters((byte)deviceCommParams.modbusAddress, DigiTEMPDataModel.REG_MEAS_TEMPERATURE, DigiTEMPDataModel.REG_MEAS_NUM);
                            DataUnion data1 = new DataUnion();

                            for (int i = 0; i < DigiTEMPDataModel.REG_MEAS_NUM; i++)
                            {
                                data1 = new DataUnion();
                                // Each word is stored signed; in the default unchecked context a
                                // raw 0xFFFF becomes -1, so negative measurements keep their sign.
                                data1.SHORT16_0 = (Int16)wValue[i];
                                commResponse.data.Add(data1);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiTEMP.GET_USERCONFIG_TEMPUNIT:
                            // Reads the user configuration block as unsigned words, one DataUnion
                            // per register.
                            wValue = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTEMPDataModel.REG_USERCONFIG_TEMPUNIT, DigiTEMPDataModel.REG_USERCONFIG_NUM);
                            DataUnion data2 = new DataUnion();
                            for (int i = 0; i < DigiTEMPDataModel.REG_USERCONFIG_NUM; i++)
                            {
                                data2 = new DataUnion();
                                data2.USHORT16_0 = wValue[i];
                                commResponse.data.Add(data2);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Copies each DataUnion of the request into the write buffer in order;
                        // more items than REG_USERCONFIG_NUM throws inside the try and is reported
                        // as an error response.
                        case ENUM_COMMAND_DigiTEMP.SET_USERCONFIG_TEMPUNIT:
                            ushort[] value_1 = new ushort[DigiTEMPDataModel.REG_USERCONFIG_NUM];

                            {
                                var i = 0;
                                // If the request data is not an IList of DataUnion, the cast
                                // yields null, the foreach throws, and the catch blocks report it.
                                var list = commRequest.data as System.Collections.Generic.IList<DataUnion>;
                                foreach (var data in list)
                                {
                                    value_1[i++] = data.USHORT16_0;
                                }

                            }

                            ushort regStartAddress_1 = DigiTEMPDataModel.REG_USERCONFIG_TEMPUNIT;
                            // Writes the whole buffer in one request starting at the
                            // temperature-unit register; entries not supplied by the request are
                            // sent as zero.
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, regStartAddress_1, value_1);
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiTEMP.GET_FACTORYRAWAD:
                            // Reads the factory raw converter values as unsigned words starting at
                            // the first factory measurement register.
                            wValue = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTEMPDataModel.REG_FACTORYMEAS_TEMP_SHT40, DigiTEMPDataModel.REG_FACTORYMEAS_NUM);
                            DataUnion data5 = new DataUnion();
                            for (int i = 0; i < DigiTEMPDataModel.REG_FACTORYMEAS_NUM; i++)
                            {
                                data5 = new DataUnion();
                                data5.USHORT16_0 = wValue[i];
                                commResponse.data.Add(data5);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;                       
                        case ENUM_COMMAND_DigiTEMP.GET_SENSORTYPE:
                            // Reads a single holding register; the loop of one keeps the same
                            // response shape as the multi-register cases.
                            wValue = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTEMPDataModel.MBR_FACTORYCONFIG_SENSORTYPE, 1);
                            DataUnion data11 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                data11 = new DataUnion();
                                data11.USHORT16_0 = wValue[i];
                                commResponse.data.Add(data11);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Writes exactly one register; a request carrying two or more items
                        // overflows the one-element buffer and ends as an error response.
                        case ENUM_COMMAND_DigiTEMP.SET_SENSORTYPE:
                            ushort[] wBuf16_17 = new ushort[1];

                            {
                                var i = 0;
                                var list = commRequest.data as System.Collections.Generic.IList<DataUnion>;
                                foreach (var data in list)
                                {
                                    wBuf16_17[i++] = data.USHORT16_0;
                                }
                            }
                            ushort wRegisterAddr17 = DigiTEMPDataModel.MBR_FACTORYCONFIG_SENSORTYPE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, wRegisterAddr17, wBuf16_17);
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiTEMP.GET_TEMPSENSOR:
                            // Reads the one register that holds the temperature sensor selection,
                            // unsigned.
                            wValue = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTEMPDataModel.MBR_FACTORYCONFIG_TEMPSENSOR, 1);
                            DataUnion data16 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                data16 = new DataUnion();
                                data16.USHORT16_0 = wValue[i];
                                commResponse.data.Add(data16);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Same one-register write pattern as SET_SENSORTYPE, aimed at the
                        // temperature sensor register.
                        case ENUM_COMMAND_DigiTEMP.SET_TEMPSENSOR:
                            ushort[] wBuf16_20 = new ushort[1];

                            {
                                var i = 0;
                                var list = commRequest.data as System.Collections.Generic.IList<DataUnion>;
                                foreach (var data in list)
                                {
                                    wBuf16_20[i++] = data.USHORT16_0;
                                }
                            }
                            ushort wRegisterAddr20 = DigiTEMPDataModel.MBR_FACTORYCONFIG_TEMPSENSOR;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, wRegisterAddr20, wBuf16_20);
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_DigiTEMP.GET_USART:
                            // Reads the serial settings block; values are stored signed, unlike
                            // the other configuration reads.
                            wValue = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTEMPDataModel.MBR_USART_ADDRESS, DigiTEMPDataModel.MBR_USART_NUM);
                            for (int i = 0; i < DigiTEMPDataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion data30 = new DataUnion();
                                data30.SHORT16_0 = (Int16)wValue[i];
                                commResponse.data.Add(data30);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiTEMP.SET_USART:
                            // Uses indexed access, so the request must hold at least MBR_USART_NUM
                            // items or list[i] throws and the error is reported.
                            ushort[] value_30 = new ushort[DigiTEMPDataModel.MBR_USART_NUM];

                            {
                                for (int i = 0; i < DigiTEMPDataModel.MBR_USART_NUM; i++)
                                {
                                    // The cast is repeated on each pass; it yields the same list
                                    // every time.
                                    var list = commRequest.data as System.Collections.Generic.IList<DataUnion>;
                                    var data = list[i];
                                    value_30[i] = data.USHORT16_0;
                                }
                            }

                            ushort regStartAddress_30 = DigiTEMPDataModel.MBR_USART_ADDRESS;
                            {
                                // Saves the configured timeouts so the one-second values below
                                // apply only to this write.
                                int i = master.Transport.WriteTimeout;
                                int j = master.Transport.ReadTimeout;
                                // Both timeouts are set to 1000 ms for this write and put back in
                                // the finally block below.
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, regStartAddress_30, value_30);
                                }
                                finally
                                {
                                    // These two lines run whether the write returns normally or
                                    // throws, so later requests use the configured timeouts.
                                    master.Transport.WriteTimeout = i;
                                    master.Transport.ReadTimeout = j;
                                }
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiTEMP.GET_USERTAG:
                            // Reads the user tag registers and stores each word signed.
                            wValue = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTEMPDataModel.MBR_USERTAG_0, DigiTEMPDataModel.MBR_USERTAG_NUM);
                            for (int i = 0; i < DigiTEMPDataModel.MBR_USERTAG_NUM; i++)
                            {
                                DataUnion data31 = new DataUnion();
                                data31.SHORT16_0 = (Int16)wValue[i];
                                commResponse.data.Add(data31);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiTEMP.SET_USERTAG:
                            // Needs at least MBR_USERTAG_NUM items in the request, read by index.
                            ushort[] value_31 = new ushort[DigiTEMPDataModel.MBR_USERTAG_NUM];

                            {
                                for (int i = 0; i < DigiTEMPDataModel.MBR_USERTAG_NUM; i++)
                                {
                                    var list = commRequest.data as System.Collections.Generic.IList<DataUnion>;
                                    var data = list[i];
                                    value_31[i] = data.USHORT16_0;
                                }
                            }

                            ushort regStartAddress_31 = DigiTEMPDataModel.MBR_USERTAG_0;
                            {
                                int i = master.Transport.WriteTimeout;
                                int j = master.Transport.ReadTimeout;
                                // Raises both timeouts to 1000 ms for this write; the two lines
                                // after it put back the saved values once the write returns.
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, regStartAddress_31, value_31);
                                master.Transport.WriteTimeout = i;
                                master.Transport.ReadTimeout = j;
                            }

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiTEMP.GET_DEVICE_NAMEVERSION:
                            // Reads the device name and version block in one request; each
                            // register is passed on signed for handlers to decode.
                            wValue = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTEMPDataModel.MBR_DEVICE_MODULENAME1, DigiTEMPDataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            for (int i = 0; i < DigiTEMPDataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                            {
                                DataUnion data32 = new DataUnion();
                                data32.SHORT16_0 = (Int16)wValue[i];
                                commResponse.data.Add(data32);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiTEMP.GET_MODINFO:
                            // Reads the module information block starting at MBR_D_MODINFO_YYYY,
                            // stored signed.
                            wValue = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTEMPDataModel.MBR_D_MODINFO_YYYY, DigiTEMPDataModel.MBR_D_MODINFO_NUM);
                            for (int i = 0; i < DigiTEMPDataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion data32 = new DataUnion();
                                data32.SHORT16_0 = (Int16)wValue[i];
                                commResponse.data.Add(data32);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiTEMP.SET_MODINFO:
                            // Needs at least MBR_D_MODINFO_NUM items, copied by index into the
                            // buffer.
                            ushort[] value_modinfo = new ushort[DigiTEMPDataModel.MBR_D_MODINFO_NUM];

                            {
                                for (int i = 0; i < DigiTEMPDataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    var list = commRequest.data as System.Collections.Generic.IList<DataUnion>;
                                    var data = list[i];
                                    value_modinfo[i] = data.USHORT16_0;
                                }
                            }

                            // The write starts at MBR_D_MODINFO_YYYY and covers the block read by
                            // GET_MODINFO.
                            ushort regStartAddress = DigiTEMPDataModel.MBR_D_MODINFO_YYYY;
                            {
                                int i = master.Transport.WriteTimeout;
                                int j = master.Transport.ReadTimeout;
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, regStartAddress, value_modinfo);
                                master.Transport.WriteTimeout = i;
                                master.Transport.ReadTimeout = j;
                            }

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiTEMP.SET_DEBUGENABLE_PASSWORD:
                            // Builds the password buffer from the request in order; fewer items
                            // leave the tail as zero, more items throw and produce an error
                            // response.
                            ushort[] value_36 = new ushort[DigiTEMPDataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];

                            {
                                var i = 0;
                                var list = commRequest.data as System.Collections.Generic.IList<DataUnion>;
                                foreach (var data in list)
                                {
                                    value_36[i++] = data.USHORT16_0;
                                }
                            }
                            ushort regStartAddress_36 = DigiTEMPDataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                            // Writes the password block without any timeout change, so it uses the
                            // configured transport timeouts.
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, regStartAddress_36, value_36);
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                    }
                }

                

                catch (TimeoutException ex)
                {
                    // A timeout reaches here after the transport retries are spent; errorCode
                    // stays -1 and the message is sent so the caller still gets one reply.
                    commResponse.errorText = " " + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (Exception ex)
                {
                    // Any other failure, such as a Modbus slave exception, a bad request cast or a
                    // short data list, is reported the same way and the loop goes on to the next
                    // request.
                    commResponse.errorText = " " + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                finally
                {

                }
            }

            // Reached only after RequestStop ends the loop; an exception thrown outside the try
            // leaves DoWork without closing the port.
            port.Close();
        }

        /// <summary>
        /// Returns at once; DoWork stops after finishing the exchange in progress or within about
        /// 10 ms if idle.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
