/*
 * Runs a Modbus RTU master over a serial port that reads and writes a CD10 device's registers, and
 * reports each outcome through an event. Callers on any thread queue work with AddUserRequest,
 * which is served first and in arrival order, or AddCommonRequest, which keeps one standing
 * request per command and polls these in turn whenever no user request is waiting. DoWork opens
 * the port, then loops taking one request at a time, turns its command into a register read or
 * write, and raises MessageSend with a CommResponse holding the values or the error text.
 * RequestStop sets a flag that ends the loop, after which the port is closed. Each request list is
 * shared between threads and guarded by locking the list itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;
using Modbus.Device;
using System.Threading;
using System.Linq;
using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.GUI.CD10
{


    /// <summary>
    /// Event payload that carries one CommResponse from the worker loop to MessageSend subscribers.
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        /// <summary>
        /// Public field set once by the constructor; subscribers read the command, errorCode,
        /// errorText and data from it.
        /// </summary>
        public CommResponse commRespose;
        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }
    }
    /// <summary>
    /// Owns the serial link and the two request queues for one device, and does all Modbus traffic
    /// on whichever thread runs DoWork.
    /// </summary>
    public class CommSrviceCD10
    {
        /// <summary>
        /// Public so the owner can keep the worker thread that runs DoWork; nothing in this class
        /// reads or sets it.
        /// </summary>
        public System.Threading.Thread sendthread; // thread for send comm request.
        /// <summary>
        /// Volatile so the worker loop sees a write made by RequestStop on another thread at its
        /// next check.
        /// </summary>
        private volatile bool _shouldStop; //flag Request(bool _shouldStop = true)
        /// <summary>
        /// Port name, line settings, timeout, retry count and device address that DoWork reads when
        /// it opens the port and on every request.
        /// </summary>
        DeviceCommParams deviceCommParams = null; //Comm parameter

        /// <summary>
        /// FIFO queue of one-shot requests; each is removed when taken, so it is sent only once.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Standing requests that are never removed here; DoWork cycles through them again and
        /// again while the user queue is empty.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();



        /// <summary>
        /// Stores the parameters only; the port is not opened until DoWork runs.
        /// </summary>
        public CommSrviceCD10(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// Appends under the list lock so it can be called while the worker is removing items; no
        /// duplicate check, so two identical requests are both sent.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            lock (listUserRequest)
            {
                listUserRequest.Add(commRequest);
            }
        }
        /// <summary>
        /// Adds a standing request unless one with the same command is already listed; the new one
        /// is then dropped even if its data differs, so the first request for a command keeps being
        /// polled.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {

            lock (listCommonRequest)
            {

                // ToList never returns null, so in practice only the count test decides whether
                // the request is added.
                IList linqlist = listCommonRequest.Where(p => p.command == commRequest.command).ToList();
                if (linqlist == null || linqlist.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }


        // Define a delegate for the event handle.
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        /// <summary>
        /// Raised on the thread running DoWork, so a handler that touches UI controls has to
        /// marshal back to the UI thread itself.
        /// </summary>
        public event MessageEventHandler MessageSend;
        /// <summary>
        /// Public, so other code could raise the event too; inside this class it is called once per
        /// handled request, after success or in a catch block.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            // Testing for null first means a response with no subscribers is discarded and no
            // exception is thrown.
            if (MessageSend != null)
                MessageSend(sender, e);
        }

        /// <summary>
        ///  Process comm to the sensor, it run in the thread
        /// </summary>
        public void DoWork()
        {
            // Opened before the loop and closed after it, so one open port serves every request
            // for the life of this call.
            SerialPort port = null;



            //Open comm
            port = new SerialPort(deviceCommParams.commPort);
            // Line settings are copied from deviceCommParams before Open; changing
            // deviceCommParams later does not affect an open port.
            port.BaudRate = deviceCommParams.commBaudrate;
            port.DataBits = deviceCommParams.commDatabits;
            port.Parity = deviceCommParams.commParity;
            port.StopBits = deviceCommParams.commStopbits;
            // Open is outside the try in the loop, so a port that cannot be opened throws out of
            // DoWork before any request is handled and no event is raised.
            port.Open();

            // RTU framing over the open port; every read and write in the loop goes through this
            // one master.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(port);
            // The configured timeout applies to every request except the two block writes below
            // that raise it briefly.
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            // On a failed exchange the transport retries up to this count, waiting 50 ms between
            // attempts, before the call throws.
            master.Transport.Retries = deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;

            // Position of the next standing request to poll; it lives across loop iterations so
            // polling picks up where it stopped.
            int localCommmonIndex = 0;
            // The flag is only checked here, so a stop takes effect after the current request,
            // including any timeouts and retries, has finished.
            while (!_shouldStop)
            {
                ushort[] readBuffer = null;
                CommRequest request = null;

                //Whether  User request is 
                lock (listUserRequest)
                {
                    // User requests come first: while this queue has items, no standing request is
                    // polled.
                    if (listUserRequest.Count > 0)
                    {
                        request = listUserRequest[0];
                        // Removing index 0 gives first-in, first-out order.
                        listUserRequest.RemoveAt(0);
                    }
                }
                // Only when no user request was taken does the loop poll one standing request.
                if (request == null)
                {//User request is null.
                    lock (listCommonRequest)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Post-increment picks the current slot and moves on; with three
                            // standing requests the index runs 0, 1, 2 and then wraps to 0.
                            request = listCommonRequest[localCommmonIndex++];
                            // Wrapping here, under the same lock as the read, keeps the next read
                            // within the list as it stood; because the list only grows, the index
                            // stays valid.
                            if (localCommmonIndex >= listCommonRequest.Count)
                            {
                                localCommmonIndex = 0;
                            }
                        }
                    }
                }

                if (request == null)
                {
                    // With both queues empty the loop goes straight back to the top, checking the
                    // stop flag and the queues again without waiting.
                    continue;
                }

                // A fresh response per request, tagged with the command so subscribers can tell
                // replies apart.
                CommResponse commResponse = new CommResponse();
                commResponse.command = request.command;
                // -1 marks failure and stays unless a case finishes without throwing; each case
                // sets 0 just before raising the event.
                commResponse.errorCode = -1;

                try
                {

                    // The int command is cast to the device's command enum; a value that matches
                    // no case falls to default.
                    switch ((ENUM_COMMAND_CD10)request.command)
                    {
                        case ENUM_COMMAND_CD10.GET_MEASVALUE: //16bit SHORT
                            // Measured values come from input registers (Modbus function 4), the
                            // only command here that reads them; the address cast to byte keeps
                            // only the low 8 bits, so 257 would become 1.
                            readBuffer = master.ReadInputRegisters((byte)deviceCommParams.modbusAddress, CD10DataModel.MBR_MEASVALUE_CHN0, CD10DataModel.CHANNEL_TOTALNUM_SNRINPUT);
                            {
                                DataUnion data = new DataUnion();
                                for (int i = 0; i < CD10DataModel.CHANNEL_TOTALNUM_SNRINPUT; i++)
                                {
                                    data = new DataUnion();
                                    // The cast reinterprets the raw 16-bit word as signed, so
                                    // 65535 arrives as -1.
                                    data.SHORT16_0 = (short)readBuffer[i];
                                    commResponse.data.Add(data);
                                }
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_CD10.GET_AQPARAMTYPE://16bit USHORT
                            // Reads two holding registers starting at the output parameter type
                            // register; the loop below copies REG_AQPARAMTYPE_NUM of them.
                            readBuffer = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, CD10DataModel.REG_SNRUSRCFG_AQ0PARAMTYPE, 2);
                            {
                                DataUnion data = new DataUnion();
                                for (int i = 0; i < CD10DataModel.REG_AQPARAMTYPE_NUM; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = readBuffer[i];
                                    commResponse.data.Add(data);
                                }
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_CD10.SET_AQPARAMTYPE:
                            {
                                // Two registers are written starting at the same register the GET
                                // case reads; request.data must hold at most two items, since more
                                // would index past the buffer and throw, and missing items are
                                // written as 0.
                                ushort[] buffer = new ushort[2];
                                IList<DataUnion> dataBuffers = request.data;
                                for (int i = 0; i < dataBuffers.Count; i++)
                                {
                                    buffer[i] = dataBuffers[i].USHORT16_0;
                                }
                                ushort startReference = CD10DataModel.REG_SNRUSRCFG_AQ0PARAMTYPE;
                                // Function 16 writes every slot in the buffer in one frame, so the
                                // register count always equals the buffer length.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReference, buffer);
                                commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }

                            break;
                        case ENUM_COMMAND_CD10.GET_FACTORYRAWAD://16bit USHORT
                            // Factory raw readings are read as a block of MBR_FACTORYMEAS_NUM
                            // unsigned words.
                            readBuffer = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, CD10DataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD, CD10DataModel.MBR_FACTORYMEAS_NUM);
                            {
                                DataUnion data = new DataUnion();
                                for (int i = 0; i < CD10DataModel.MBR_FACTORYMEAS_NUM; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = readBuffer[i];
                                    commResponse.data.Add(data);
                                }
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_CD10.GET_SENSORTYPE://16bit USHORT
                            // Single-register reads like this one return a one-element array; the
                            // loop copies that element unsigned.
                            readBuffer = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, CD10DataModel.MBR_SENSORDEF_SENSORTYPE, 1);
                            {
                                DataUnion data = new DataUnion();
                                for (int i = 0; i < 1; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = readBuffer[i];
                                    commResponse.data.Add(data);
                                }
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_CD10.SET_SENSORTYPE:
                            {
                                // One-slot buffer: request.data needs at least one item or the
                                // register is written as 0, and more than one throws and is
                                // reported through the general catch.
                                ushort[] buffer = new ushort[1];
                                IList<DataUnion> dataBuffers = request.data;
                                for (int i = 0; i < dataBuffers.Count; i++)
                                {
                                    buffer[i] = dataBuffers[i].USHORT16_0;
                                }
                                ushort startReference = CD10DataModel.MBR_SENSORDEF_SENSORTYPE;
                                // Still sent with the multiple-register function even for one
                                // register.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReference, buffer);
                                commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }

                            break;
                        case ENUM_COMMAND_CD10.GET_OUTPUTTYPE://16bit USHORT
                            // Same one-register read pattern, at the output type register.
                            readBuffer = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, CD10DataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);
                            {
                                DataUnion data = new DataUnion();
                                for (int i = 0; i < 1; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = readBuffer[i];
                                    commResponse.data.Add(data);
                                }
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_CD10.SET_OUTPUTTYPE:
                            {
                                // Same one-slot write rule as the sensor type: one item in
                                // request.data, written with function 16.
                                ushort[] buffer = new ushort[1];
                                IList<DataUnion> dataBuffers = request.data;
                                for (int i = 0; i < dataBuffers.Count; i++)
                                {
                                    buffer[i] = dataBuffers[i].USHORT16_0;
                                }
                                ushort startReference = CD10DataModel.MBR_SENSORDEF_OUTPUTTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReference, buffer);
                                commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }

                            break;
                        case ENUM_COMMAND_CD10.GET_MSUPPERRANGE:
                            // Upper measuring range is read as one unsigned word.
                            readBuffer = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, CD10DataModel.MBR_SENSORDEF_MSUPPERRANGE, 1);
                            {
                                DataUnion data = new DataUnion();
                                for (int i = 0; i < 1; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = readBuffer[i];
                                    commResponse.data.Add(data);
                                }
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_CD10.SET_MSUPPERRANGE:
                            {
                                // Same one-slot write rule, aimed at the upper range register.
                                ushort[] buffer = new ushort[1];
                                IList<DataUnion> dataBuffers = request.data;
                                for (int i = 0; i < dataBuffers.Count; i++)
                                {
                                    buffer[i] = dataBuffers[i].USHORT16_0;
                                }
                                ushort startReference = CD10DataModel.MBR_SENSORDEF_MSUPPERRANGE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReference, buffer);
                                commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }

                            break;
                        case ENUM_COMMAND_CD10.GET_SOILTYPE:
                            // Soil type is read as one unsigned word.
                            readBuffer = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, CD10DataModel.MBR_SOILTYPE, 1);
                            {
                                DataUnion data = new DataUnion();
                                for (int i = 0; i < 1; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = readBuffer[i];
                                    commResponse.data.Add(data);
                                }
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_CD10.SET_SOILTYPE:
                            {
                                // Same one-slot write rule, aimed at the soil type register.
                                ushort[] buffer = new ushort[1];
                                IList<DataUnion> dataBuffers = request.data;
                                for (int i = 0; i < dataBuffers.Count; i++)
                                {
                                    buffer[i] = dataBuffers[i].USHORT16_0;
                                }
                                ushort startReference = CD10DataModel.MBR_SOILTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReference, buffer);
                                commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }

                            break;
                        case ENUM_COMMAND_CD10.GET_USART://16bit SHORT
                            // Serial settings block of MBR_USART_NUM registers, exposed as signed
                            // values.
                            readBuffer = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, CD10DataModel.MBR_USART_ADDRESS, CD10DataModel.MBR_USART_NUM);
                            {
                                for (int i = 0; i < CD10DataModel.MBR_USART_NUM; i++)
                                {
                                    DataUnion data = new DataUnion();
                                    data.SHORT16_0 = (short)readBuffer[i];
                                    commResponse.data.Add(data);
                                }
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_CD10.SET_USART:
                            {
                                // Unlike the other writes, this loop runs over the fixed block
                                // size, so request.data must hold at least MBR_USART_NUM items or
                                // the indexer throws and the general catch reports it.
                                ushort[] buffer = new ushort[CD10DataModel.MBR_USART_NUM];
                                IList<DataUnion> dataBuffers = request.data;
                                for (int i = 0; i < CD10DataModel.MBR_USART_NUM; i++)
                                {
                                    DataUnion data = dataBuffers[i];
                                    buffer[i] = data.USHORT16_0;
                                }
                                ushort startReference = CD10DataModel.MBR_USART_ADDRESS;
                                // Read and write timeouts are raised to 1000 ms only for this
                                // write and then put back. If the write throws, the original
                                // values are still restored before the next request.
                                int orgTimeoutW = master.Transport.WriteTimeout;
                                // Both values are saved before they are changed so the finally
                                // block can restore exactly what the next request expects.
                                int orgTimeoutR = master.Transport.ReadTimeout;
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                try
                                {
                                    // The write sits in an inner try so the timeouts are put back
                                    // first; any exception then continues to the outer catch
                                    // blocks.
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReference, buffer);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = orgTimeoutW;
                                    master.Transport.ReadTimeout = orgTimeoutR;
                                }
                                commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }

                            break;
                        case ENUM_COMMAND_CD10.GET_DEVICE_NAMEVERSION:
                            // Device name and version span MBR_DEVICE_NAMEVERSION_NUM registers
                            // from the first module name register, and each word is passed on as
                            // signed.
                            readBuffer = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, CD10DataModel.MBR_DEVICE_MODULENAME1, CD10DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            {
                                for (int i = 0; i < CD10DataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                                {
                                    DataUnion data = new DataUnion();
                                    data.SHORT16_0 = (short)readBuffer[i];
                                    commResponse.data.Add(data);
                                }
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_CD10.GET_MODINFO://16bit SHORT
                            // Module info block of MBR_D_MODINFO_NUM registers, starting at the
                            // register named for the year, copied as signed words.
                            readBuffer = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, CD10DataModel.MBR_D_MODINFO_YYYY, CD10DataModel.MBR_D_MODINFO_NUM);
                            {
                                for (int i = 0; i < CD10DataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    DataUnion data = new DataUnion();
                                    data.SHORT16_0 = (short)readBuffer[i];
                                    commResponse.data.Add(data);
                                }
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_CD10.SET_MODINFO:
                            {
                                // Like the serial settings write, this loops over the fixed block
                                // size, so request.data must hold at least MBR_D_MODINFO_NUM
                                // items.
                                ushort[] buffer = new ushort[CD10DataModel.MBR_D_MODINFO_NUM];
                                IList<DataUnion> dataBuffers = request.data;
                                for (int i = 0; i < CD10DataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    DataUnion data = dataBuffers[i];
                                    buffer[i] = data.USHORT16_0;
                                }
                                ushort startReference = CD10DataModel.MBR_D_MODINFO_YYYY;
                                // Same temporary 1000 ms timeouts as the serial settings write; an
                                // exception here also restores the original values.
                                int orgTimeoutW = master.Transport.WriteTimeout;
                                int orgTimeoutR = master.Transport.ReadTimeout;
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReference, buffer);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = orgTimeoutW;
                                    master.Transport.ReadTimeout = orgTimeoutR;
                                }
                                commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }

                            break;
                        case ENUM_COMMAND_CD10.SET_DEBUGENABLE_PASSWORD:
                            {
                                // Buffer sized to the password block; the loop runs over
                                // request.data, so more items than the block size throw, and fewer
                                // leave trailing zeros.
                                ushort[] buffer = new ushort[CD10DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                                IList<DataUnion> dataBuffers = request.data;
                                for (int i = 0; i < dataBuffers.Count; i++)
                                {
                                    buffer[i] = dataBuffers[i].USHORT16_0;
                                }
                                ushort startReference = CD10DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                                // One block write from the first password register; the response
                                // reports write success, with no readback.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReference, buffer);
                                commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }

                            break;
                        case ENUM_COMMAND_CD10.GET_DACCALIB://16bit USHORT
                            // Calibration values are read as a block of MBR_DACCALIBIDX_NUM
                            // unsigned words starting at the first calibration register.
                            readBuffer = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, CD10DataModel.MBR_DACCALIBIDX_VLOT, CD10DataModel.MBR_DACCALIBIDX_NUM);
                            {
                                DataUnion data = new DataUnion();
                                for (int i = 0; i < CD10DataModel.MBR_DACCALIBIDX_NUM; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = readBuffer[i];
                                    commResponse.data.Add(data);
                                }
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_CD10.SET_DACCALIB:
                            {
                                // Only the first item of request.data is used; an empty list
                                // throws and is reported through the general catch.
                                ushort buffer = 0;
                                IList<DataUnion> dataBuffers = request.data;
                                buffer = dataBuffers[0].USHORT16_0;

                                // The only command whose target register comes from the request
                                // rather than a fixed constant, so the caller picks which
                                // calibration entry to write.
                                ushort startReference = request.startReference;
                                // Function 6 writes one register, unlike the block writes above.
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, startReference, buffer);
                                commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }

                            break;
                        case ENUM_COMMAND_CD10.GET_DACMODE://16bit USHORT
                            // Reads MBR_DACMODE_NUM words from the mode register as unsigned
                            // values.
                            readBuffer = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, CD10DataModel.MBR_DACMODE, CD10DataModel.MBR_DACMODE_NUM);
                            {
                                DataUnion data = new DataUnion();
                                for (int i = 0; i < CD10DataModel.MBR_DACMODE_NUM; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = readBuffer[i];
                                    commResponse.data.Add(data);
                                }
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_CD10.SET_DACMODE:
                            {
                                ushort buffer = 0;
                                IList<DataUnion> dataBuffers = request.data;
                                // Only the first item is sent; any extra items in request.data are
                                // ignored.
                                buffer = dataBuffers[0].USHORT16_0;

                                ushort startReference = CD10DataModel.MBR_DACMODE;
                                // The mode is written with the single-register function to its
                                // fixed address.
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, startReference, buffer);
                                commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }

                            break;
                        // An unknown command sends nothing and raises no event, so whoever queued
                        // it gets no reply; a standing request like that is skipped on every pass.
                        default:
                            break;
                    }
                }
                catch (TimeoutException e)
                {
                    // Timeouts come here after the transport's retries run out; errorCode stays -1
                    // and errorText is the exception message after a leading space.
                    commResponse.errorText = " " + e.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (Exception e)
                {
                    // Every other failure, including bad indexes into request.data and Modbus
                    // error replies, is reported the same way, so the loop keeps running after any
                    // single failure.
                    commResponse.errorText = " " + e.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }

                finally
                {

                }

            } //while (!_shouldStop) 

            // Reached once the stop flag ends the loop; an exception that escapes the loop
            // bypasses this Close.
            port.Close();
        }

        /// <summary>
        /// Called from other thread, to stop comm imediately.
        /// </summary>
        public void RequestStop()
        {
            // Only sets the flag; the worker finishes its current request and closes the port on
            // its own thread, so a caller that needs the port released must wait for that thread.
            _shouldStop = true;

        }
    }
}
