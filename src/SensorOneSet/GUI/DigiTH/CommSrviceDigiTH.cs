/*
 * Runs a Modbus RTU master over one serial port and turns queued requests into register reads and
 * writes on a single device. Other threads queue one-off requests with AddUserRequest and
 * repeating polls with AddCommonRequest. DoWork is meant for its own thread and takes one request
 * per pass: the oldest user request if there is one, otherwise the next poll in turn. Each command
 * maps to fixed DigiTHDataModel register addresses, and the outcome, values or error text, goes
 * into a CommResponse raised through MessageSend. RequestStop ends the loop after the current
 * exchange, and the port is then closed.
 */
using Microsoft.Win32;
using Modbus.Device;
using Com.DrasaRen.SensorOneSet.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiTH
{
    /// <summary>
    /// Owns both request queues and the loop that serves them, and keeps one set of connection
    /// settings for every call to DoWork.
    /// </summary>
    public class CommSrviceDigiTH
    {
        /// <summary>
        /// Port settings are read only when DoWork opens the port, but the slave address is read
        /// again for every request.
        /// </summary>
        private DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// First-in, first-out list of one-off commands; each entry is removed when taken, so it is
        /// sent at most once.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Repeating polls that stay in the list and are revisited in turn; at most one entry per
        /// command is kept.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();

        /// <summary>
        /// Only stores the settings; nothing is opened until DoWork runs.
        /// </summary>
        public CommSrviceDigiTH(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// Can be called from any thread; it locks the same SyncRoot that DoWork takes, so an add
        /// never interleaves with the worker's read-and-remove. Duplicates are kept, so the same
        /// command queued twice is sent twice.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            lock (((ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }

        /// <summary>
        /// Adds a poll only if no entry with the same command is listed yet; a second request with
        /// that command is dropped, data included, not merged. Example: adding GET_MEASVALUE twice
        /// leaves one entry, which DoWork keeps polling.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((ICollection)listCommonRequest).SyncRoot)
            {
                // The check runs under the lock, so a concurrent add cannot slip a second copy in
                // between the check and the Add.
                IList lstRequest = listCommonRequest.Where(p => p.command == commRequest.command).ToList() as IList;
                if (lstRequest == null || lstRequest.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }


        public delegate void MessageEventHandler(Object sender, MessageEventArgs e);
        /// <summary>
        /// Raised once per handled request, on success or failure, from the thread running DoWork,
        /// so Windows Forms handlers must marshal control updates to the UI thread themselves.
        /// </summary>
        public event MessageEventHandler MessageSend;

        /// <summary>
        /// Does nothing when no handler is attached; handlers run synchronously, so the worker
        /// waits until every handler returns before it sends the next request.
        /// </summary>
        public void OnMessageSend(Object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        }


        #region Thread

        /// <summary>
        /// Holds a thread for callers that run DoWork; this class neither creates nor starts it.
        /// </summary>
        public Thread sendthread;
        /// <summary>
        /// RequestStop sets this from another thread and the loop reads it at the top of each pass;
        /// volatile keeps the worker from caching an old false.
        /// </summary>
        private volatile bool _shouldStop;

        /// <summary>
        /// Blocks until stopped. It opens the port, wraps it in an RTU master, then loops: pick one
        /// request, do its Modbus exchange, raise one event with the result.
        /// </summary>
        public void DoWork()
        {
            SerialPort port = null;
            // Opening runs before the try block inside the loop, so a missing or busy port throws
            // to the caller of DoWork instead of becoming an event.
            port = new SerialPort(deviceCommParams.commPort);
            port.BaudRate = deviceCommParams.commBaudrate;
            port.DataBits = deviceCommParams.commDatabits;
            port.Parity = deviceCommParams.commParity;
            port.StopBits = deviceCommParams.commStopbits;
            port.Open();
            try
            {

            // 创建Modbus设备
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(port);
            // ReadTimeout is in milliseconds. The transport retries a failed exchange up to
            // Retries more times, waiting 50 ms between tries, before the exception reaches the
            // catch blocks below.
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            master.Transport.Retries = deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;

            ushort[] registers;
            // Position in listCommonRequest that is kept across passes and gives round-robin order
            // over the polls.
            int idx = 0;

            while (true)
            {
                // Checked once per pass, so a request already in progress runs to completion
                // before the loop exits.
                if (_shouldStop)
                    break;


                //当命令队列中存在需要处理的命令时处理该命令
                //否则发送一个公共请求

                registers = null;
                CommRequest request = null;
                // User requests come first: if any is queued, the oldest is taken and removed
                // under the lock, and the poll list is left alone for this pass.
                lock (((ICollection)listUserRequest).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        request = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }

                // Reached only when no user request was waiting.
                if (request == null)
                {
                    lock (((ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Round robin: with polls A, B and C, idx goes from 0 to 1 (A is
                            // sent), 1 to 2 (B), 2 to 3, which wraps to 0 (C), and then A comes
                            // again. A user request served in between does not move idx.
                            request = listCommonRequest[idx++];
                            if (idx >= listCommonRequest.Count)
                            {
                                idx = 0;
                            }
                        }
                    }
                }

                // With both lists empty, wait before checking again.
                if (request == null)
                {
                    Thread.Sleep(100);
                    continue;
                }

                // errorCode starts at -1 and becomes 0 only after the exchange and the packing
                // succeed, so any exception leaves -1 in the event.
                CommResponse response = new CommResponse();
                response.command = request.command;
                response.errorCode = -1;

                try
                {
                    //读取测量温度和湿度值
                    switch ((ENUM_COMMAND_DigiTH)request.command)
                    {
                        case ENUM_COMMAND_DigiTH.GET_MEASVALUE:
                            // Measurements are the only values read from input registers (function
                            // code 4); every other case reads holding registers.
                            registers = master.ReadInputRegisters((byte)deviceCommParams.modbusAddress,
                                DigiTHDataModel.REG_MEAS_TEMP, DigiTHDataModel.REG_MEAS_NUM);

                            DataUnion du = new DataUnion();
                            for (int i = 0; i < DigiTHDataModel.REG_MEAS_NUM; i++)
                            {
                                du = new DataUnion();
                                // Each word is stored as signed, so a raw 65535 is delivered as
                                // -1.
                                du.SHORT16_0 = (short)registers[i];
                                response.data.Add(du);
                            }
                            // Success text comes from the resource strings, and errorCode 0 marks
                            // success for the handlers.
                            response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;

                        case ENUM_COMMAND_DigiTH.GET_SENSORTYPE:
                            // Reads the single sensor-type holding register and passes the value
                            // on unsigned.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                DigiTHDataModel.MBR_SENSORDEF_SENSORTYPE, 1);

                            DataUnion du2 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                du2 = new DataUnion();
                                du2.USHORT16_0 = (ushort)registers[i];
                                response.data.Add(du2);
                            }
                            response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        
                        case ENUM_COMMAND_DigiTH.SET_SENSORTYPE:
                            // One word is written: with no data item a zero is sent, and more than
                            // one item throws on indexing and is reported as an error event.
                            ushort[] registers2 = new ushort[1];
                            var data = request.data;
                            for (var i = 0; i < data.Count; i++)
                            {
                                var dUion = data[i];
                                registers2[i] = dUion.USHORT16_0;
                            }

                            ushort addr2 = DigiTHDataModel.MBR_SENSORDEF_SENSORTYPE;
                            // Uses WriteMultipleRegisters (function code 16) even though only one
                            // word is sent.
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, addr2, registers2);

                            response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;

                        case ENUM_COMMAND_DigiTH.GET_OUTPUTTYPE:
                            // Same one-register read as the sensor type, at the output-type
                            // address.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                DigiTHDataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);

                            DataUnion du3 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                du3 = new DataUnion();
                                du3.USHORT16_0 = (ushort)registers[i];
                                response.data.Add(du3);
                            }
                            response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;

                        // Same pattern as SET_SENSORTYPE, aimed at the output-type register.
                        case ENUM_COMMAND_DigiTH.SET_OUTPUTTYPE:
                            ushort[] registers3 = new ushort[1];
                            var data3 = request.data;
                            for (var i = 0; i < data3.Count; i++)
                            {
                                var dUion = data3[i];
                                registers3[i] = dUion.USHORT16_0;
                            }

                            ushort addr3 = DigiTHDataModel.MBR_SENSORDEF_OUTPUTTYPE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, addr3, registers3);

                            response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        
                        // Reads the register that DigiTHDataModel names MBR_SENSORDEF_TEMPRANGE,
                        // and SET_MSUPPERRANGE below writes that same register.
                        case ENUM_COMMAND_DigiTH.GET_MSUPPERRANGE:
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                DigiTHDataModel.MBR_SENSORDEF_TEMPRANGE, 1);

                            DataUnion du4 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                du4 = new DataUnion();
                                du4.USHORT16_0 = (ushort)registers[i];
                                response.data.Add(du4);
                            }
                            response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;

                        case ENUM_COMMAND_DigiTH.SET_MSUPPERRANGE:
                            ushort[] registers4 = new ushort[1];
                            var data4 = request.data;
                            for (var i = 0; i < data4.Count; i++)
                            {
                                var dUion = data4[i];
                                registers4[i] = dUion.USHORT16_0;
                            }

                            ushort addr4 = DigiTHDataModel.MBR_SENSORDEF_TEMPRANGE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, addr4, registers4);

                            response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            
                            break;

                        case ENUM_COMMAND_DigiTH.GET_USART:
                             // Reads MBR_USART_NUM consecutive registers starting at
                             // MBR_USART_ADDRESS in one request and returns them signed, in
                             // register order.
                             registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                DigiTHDataModel.MBR_USART_ADDRESS, DigiTHDataModel.MBR_USART_NUM);

                            for (int i = 0; i < DigiTHDataModel.MBR_USART_NUM; i++)
                            {
                                var du5 = new DataUnion();
                                du5.SHORT16_0 = (short)registers[i];
                                response.data.Add(du5);
                            }
                            response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;

                        case ENUM_COMMAND_DigiTH.SET_USART:
                            // Unlike the single-word writes, request.data must hold at least
                            // MBR_USART_NUM items; a shorter list throws on indexing and is
                            // reported through the generic catch with errorCode -1.
                            ushort[] registers5 = new ushort[DigiTHDataModel.MBR_USART_NUM];
                            var data5 = request.data;
                            for (var i = 0; i < DigiTHDataModel.MBR_USART_NUM; i++)
                            {
                                var dUion = data5[i];
                                registers5[i] = dUion.USHORT16_0;
                            }

                            ushort addr5 = DigiTHDataModel.MBR_USART_ADDRESS;
                            int oldWriteTimeout = master.Transport.WriteTimeout;
                            int oldReadTimeout = master.Transport.ReadTimeout;
                            // For this write only, both transport timeouts are set to 1000 ms and
                            // then set back, so later requests keep the configured values.
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, addr5, registers5);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = oldWriteTimeout;
                                master.Transport.ReadTimeout = oldReadTimeout;
                            }
                            response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;

                        case ENUM_COMMAND_DigiTH.GET_USARTADDRESSSWITCH:
                            // Reads one register and returns it signed; no write case for this
                            // register appears in the switch.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                               DigiTHDataModel.MBR_USART_SWITCHADDRESS , 1);

                            var du6 = new DataUnion();
                            du6.SHORT16_0 = (short)registers[0];
                            response.data.Add(du6);
                            response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        
                        case ENUM_COMMAND_DigiTH.GET_DEVICE_NAMEVERSION:
                            // Module name and version arrive as MBR_DEVICE_NAMEVERSION_NUM raw
                            // signed words; nothing here turns them into text.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                DigiTHDataModel.MBR_DEVICE_MODULENAME1, DigiTHDataModel.MBR_DEVICE_NAMEVERSION_NUM);

                            for (int i = 0; i < DigiTHDataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                            {
                                var du5 = new DataUnion();
                                du5.SHORT16_0 = (short)registers[i];
                                response.data.Add(du5);
                            }
                            response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;

                        case ENUM_COMMAND_DigiTH.GET_MODINFO:
                            // Starts at MBR_D_MODINFO_YYYY and reads the same count that
                            // SET_MODINFO writes back, so a read, edit and write round trip keeps
                            // every word in its position.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                DigiTHDataModel.MBR_D_MODINFO_YYYY,
                                DigiTHDataModel.MBR_D_MODINFO_NUM);

                            for (int i = 0; i < DigiTHDataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                var du5 = new DataUnion();
                                du5.SHORT16_0 = (short)registers[i];
                                response.data.Add(du5);
                            }
                            response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;

                        case ENUM_COMMAND_DigiTH.SET_MODINFO:
                            // Writes the whole module-info block at once, with the same 1000 ms
                            // timeout swap as SET_USART; request.data must hold at least
                            // MBR_D_MODINFO_NUM items.
                            ushort[] registers7 = new ushort[DigiTHDataModel.MBR_D_MODINFO_NUM];
                            var data7 = request.data;
                            for (var i = 0; i < DigiTHDataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                var dUion = data7[i];
                                registers7[i] = dUion.USHORT16_0;
                            }

                            ushort addr7 = DigiTHDataModel.MBR_D_MODINFO_YYYY;
                            int oldWriteTimeout7 = master.Transport.WriteTimeout;
                            int oldReadTimeout7 = master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, addr7, registers7);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = oldWriteTimeout7;
                                master.Transport.ReadTimeout = oldReadTimeout7;
                            }
                            response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;

                        // Reads MBR_DACCALIBIDX_NUM calibration words starting at
                        // MBR_DACCALIBIDX_VLOT and delivers them unsigned.
                        case ENUM_COMMAND_DigiTH.GET_DACCALIB:
                            //读取校准参数
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                DigiTHDataModel.MBR_DACCALIBIDX_VLOT, DigiTHDataModel.MBR_DACCALIBIDX_NUM);

                            DataUnion du8 = new DataUnion();
                            for (int i = 0; i < DigiTHDataModel.MBR_DACCALIBIDX_NUM; i++)
                            {
                                du8 = new DataUnion();
                                du8.USHORT16_0 = (ushort)registers[i];
                                response.data.Add(du8);
                            }
                            response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;

                        case ENUM_COMMAND_DigiTH.SET_DACCALIB:
                            var data8 = request.data;
                             ushort register8 = data8[0].USHORT16_0;

                            // The target register comes from request.startReference rather than a
                            // constant, so the caller chooses which calibration word to write.
                            // Only the first data item is sent, and any extra items are ignored.
                            master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, request.startReference, register8);


                            response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;

                        case ENUM_COMMAND_DigiTH.GET_DACMODE:
                            // Reads MBR_DACMODE_NUM words from MBR_DACMODE; the write case below
                            // changes only the first of them.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                DigiTHDataModel.MBR_DACMODE, DigiTHDataModel.MBR_DACMODE_NUM);

                            DataUnion du9 = new DataUnion();
                            for (int i = 0; i < DigiTHDataModel.MBR_DACMODE_NUM; i++)
                            {
                                du9 = new DataUnion();
                                du9.USHORT16_0 = (ushort)registers[i];
                                response.data.Add(du9);
                            }
                            response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;

                        case ENUM_COMMAND_DigiTH.SET_DACMODE:
                            var data9 = request.data;
                            ushort register9 = data9[0].USHORT16_0;

                            // Single-register write (function code 6) of the first data item to
                            // MBR_DACMODE.
                            master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, DigiTHDataModel.MBR_DACMODE,
                                register9);

                            response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        
                        case ENUM_COMMAND_DigiTH.GET_AQPARAMTYPE:
                            // Reads one parameter-type word per channel, starting at
                            // MBR_AQPARAMTYPE0, so item i of the response belongs to channel i.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                DigiTHDataModel.MBR_AQPARAMTYPE0, DigiTHDataModel.MBR_AQPARAMTYPE_NUM);

                            DataUnion du10 = new DataUnion();
                            for (int i = 0; i < DigiTHDataModel.MBR_AQPARAMTYPE_NUM; i++)
                            {
                                du10 = new DataUnion();
                                du10.USHORT16_0 = (ushort)registers[i];
                                response.data.Add(du10);
                            }
                            response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;

                        case ENUM_COMMAND_DigiTH.SET_AQPARAMTYPE:
                            ushort[] registers10 = new ushort[1];
                            var data10 = request.data;
                            for (var i = 0; i < data10.Count; i++)
                            {
                                var dUion = data10[i];
                                registers10[i] = dUion.USHORT16_0;
                            }

                            ushort channel11 = (ushort)request.channel;
                            // The channel is an offset from the block start; for example, channel
                            // 2 writes register MBR_AQPARAMTYPE0 + 2, the same word that
                            // GET_AQPARAMTYPE returns as item 2.
                            ushort addr = (ushort)(DigiTHDataModel.MBR_AQPARAMTYPE0 + channel11);

                            // Only the first copied word is sent, with function code 6.
                            master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, addr,registers10[0] );

                             
                            response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;

                    }
                }
                catch (TimeoutException ex)
                {
                    // A timeout keeps errorCode -1 and sends the transport's message, prefixed
                    // with a space, through the same event; the loop then goes on with the next
                    // request.
                    response.errorText = " " + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(response));
                }
                catch (Exception ex)
                {
                    // Any other failure, such as an exception reply from the device or an index
                    // error on short request data, is reported the same way and does not end the
                    // loop either.
                    response.errorText = " " + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(response));
                }
                finally
                {
                }
            }
            }
            finally
            {
                // Reached after RequestStop or an exception that leaves the loop; it closes the
                // port opened at the top, so a later DoWork can open it again.
                port.Close();
            }
        }
        public void RequestStop()
        {
            // Only sets the flag and returns at once; it does not wait for the loop to exit or for
            // the port to close.
            _shouldStop = true;
        }

        #endregion
    }
}
