/*
 * Runs a Modbus RTU master on one serial port in a loop and reports the outcome of every sensor
 * command as a CommResponse through the MessageSend event. Other threads queue work with
 * AddUserRequest for one-shot commands and AddCommonRequest for commands that repeat, and each
 * list has its own SyncRoot lock. On each pass DoWork takes the oldest user request or, if there
 * is none, the next repeating request in turn. It maps the command to one register read or write
 * and raises the event. RequestStop sets a volatile flag that DoWork checks between requests, and
 * then the port is closed.
 */
using Modbus.Device;
using Com.DrasaRen.SensorOneSet.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiGasCD
{
    /// <summary>
    /// Wraps one CommResponse for MessageSend subscribers; the constructor stores the reference, so
    /// handlers get the same response object that DoWork filled in.
    /// </summary>
    public class MessageEventArgs : System.EventArgs
    {
        /// <summary>
        /// Public field, named commRespose as it stands, from which handlers read the command,
        /// error code, error text and any register values.
        /// </summary>
        public CommResponse commRespose;

        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }
    }

    /// <summary>
    /// Owns the two request queues and the worker loop for one device; an instance drives the
    /// single port described by the DeviceCommParams given at construction.
    /// </summary>
    public class CommSrviceDigiGasCD
    {
        public Thread sendthread;     
        /// <summary>
        /// Volatile so that the value RequestStop writes on another thread is seen by the loop in
        /// DoWork without locking.
        /// </summary>
        private volatile bool _shouldStop;    
        /// <summary>
        /// Port, framing, timeout, retry and slave address settings; DoWork reads them when it
        /// opens the port and reads the address again on every request.
        /// </summary>
        private DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// One-shot requests, served first and in arrival order; each is removed when taken, so it
        /// is sent at most once.
        /// </summary>
        private System.Collections.Generic.List<CommRequest> listUserRequest = new System.Collections.Generic.List<CommRequest>();
        /// <summary>
        /// Repeating requests, polled in turn whenever no user request is waiting; nothing in this
        /// class removes them, so each keeps being sent while the loop runs.
        /// </summary>
        private System.Collections.Generic.List<CommRequest> listCommonRequest = new System.Collections.Generic.List<CommRequest>();

        /// <summary>
        /// Only stores the settings; no port is opened until DoWork runs.
        /// </summary>
        public CommSrviceDigiGasCD(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// Safe to call from any thread while DoWork runs, because DoWork takes the same SyncRoot
        /// lock before it removes the head, so adding and taking never interleave.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }

        /// <summary>
        /// Queues a repeating request only if none with the same command is already queued, so
        /// repeated calls do not multiply the polling; a later request with an equal command but
        /// different data is ignored, and the first one's data keeps being sent.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {
                // Collects the queued requests whose command equals the new one into a fresh list,
                // so the count below is zero exactly when there is no match.
                System.Collections.IList list = listCommonRequest.Where<CommRequest>(p => p.command == commRequest.command).ToList() as System.Collections.IList;
                if (list == null || list.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }

        /// <summary>
        /// Handlers run on the thread that executes DoWork, not on the thread that queued the
        /// request, so UI code has to switch threads itself before it touches controls.
        /// </summary>
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        public event MessageEventHandler MessageSend;
        /// <summary>
        /// Raises MessageSend only when at least one handler is attached; a response produced while
        /// no handler is attached is dropped.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        }

        /// <summary>
        /// Worker loop meant to run on its own thread until RequestStop, and it blocks on serial
        /// I/O for each request. The port is opened before the loop and outside the try below, so
        /// if opening fails DoWork ends with that exception and sends no response.
        /// </summary>
        public void DoWork()
        {
            System.IO.Ports.SerialPort _SerialPort = null;

            // The port settings are copied from DeviceCommParams and must all be in place before
            // Open is called below.
            _SerialPort = new System.IO.Ports.SerialPort(deviceCommParams.commPort);
            _SerialPort.BaudRate = deviceCommParams.commBaudrate;
            _SerialPort.DataBits = deviceCommParams.commDatabits;
            _SerialPort.Parity = deviceCommParams.commParity;
            _SerialPort.StopBits = deviceCommParams.commStopbits;

            _SerialPort.Open();
            try
            {

            // Creates one RTU master on the open port; every register read and write below goes
            // through it, one exchange at a time.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(_SerialPort);
            // Timeout and retry count come from the settings, and the transport waits 50 ms before
            // each retry. One unanswered request can therefore hold the loop for roughly (Retries
            // + 1) read timeouts plus the waits; for example ReadTimeout 1000 and Retries 2 give
            // about 3 × 1000 + 2 × 50 = 3100 ms.
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            master.Transport.Retries = deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;

            // Index of the next repeating request. It cycles 0, 1, …, Count-1 and back to 0, and
            // it is not reset when user requests are served, so polling resumes where it left off.
            int _commonLoopCount = 0;
            // The flag is checked only between requests, so a stop takes effect only after the
            // current exchange, with its timeouts and retries, has finished.
            while (!_shouldStop)
            {
                ushort[] data = null;
                CommRequest commRequest = null;
                // User requests take priority. The head is read and removed under the lock that
                // AddUserRequest uses, so each queued command is handled once and in order.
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
                    // With no user request pending, the next repeating request is chosen
                    // round-robin; it stays in the list and will come around again.
                    lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Reads the current index, then advances it. With three queued
                            // requests A, B and C the picks are A (index becomes 1), B (2), C (3,
                            // which reaches Count and wraps to 0), then A again.
                            commRequest = listCommonRequest[_commonLoopCount++];
                            if (_commonLoopCount >= listCommonRequest.Count)
                            {
                                _commonLoopCount = 0;
                            }
                        }
                    }
                }
                // Both lists are empty, so the loop sleeps 10 ms instead of spinning while it
                // waits for work.
                if (commRequest == null)
                {
                    Thread.Sleep(10);
                    continue;
                }

                // The response starts with errorCode -1, and only a case whose Modbus call
                // completes sets it to 0, so any exception leaves -1 for the handler to detect.
                CommResponse commResponse = new CommResponse();
                commResponse.command = commRequest.command;
                commResponse.errorCode = -1;
                {
                    try
                    {                        
                        // Each case reads or writes one fixed register block defined in
                        // DigiGasCDDataModel and raises MessageSend itself. A command with no
                        // matching case builds a response but never raises the event, so the
                        // caller gets no reply.
                        switch (commRequest.command)
                        {
                            case (int)ENUM_COMMAND_DigiGasCD.GET_MSV:
                                {
                                    // Reads REG_MEAS_NUM_NOCALIB registers starting at
                                    // REG_MEAS_CO2PPM_NOCALIB; a failed or malformed reply throws
                                    // inside the master and ends up in the catch blocks below.
                                    data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiGasCDDataModel.REG_MEAS_CO2PPM_NOCALIB, DigiGasCDDataModel.REG_MEAS_NUM_NOCALIB);

                                    DataUnion dataUnion;
                                    for (int i = 0; i < DigiGasCDDataModel.REG_MEAS_NUM_NOCALIB; i++)
                                    {
                                        dataUnion = new DataUnion();
                                        // Stores each register as a signed 16-bit value. The cast
                                        // keeps the bits, so a raw 65535 becomes -1 and 32768
                                        // becomes -32768.
                                        dataUnion.SHORT16_0 = (short)data[i];

                                        // Adds one DataUnion per register in register order, so
                                        // item i of the response data is register start + i.
                                        commResponse.data.Add(dataUnion);
                                    }
                                    // The success text is looked up by key in the application
                                    // resources, so it follows the current UI culture.
                                    commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                    commResponse.errorCode = 0;
                                    OnMessageSend(this, new MessageEventArgs(commResponse));
                                }
                                break;
                            case (int)ENUM_COMMAND_DigiGasCD.GET_MSV_CALIBED:
                                {
                                    // Same pattern as the uncalibrated read, but for the
                                    // calibrated measurement block of REG_MEAS_NUM registers
                                    // starting at REG_MEAS_CO2PPM.
                                    data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiGasCDDataModel.REG_MEAS_CO2PPM, DigiGasCDDataModel.REG_MEAS_NUM);

                                    DataUnion dataUnion;
                                    for (int i = 0; i < DigiGasCDDataModel.REG_MEAS_NUM; i++)
                                    {
                                        dataUnion = new DataUnion();
                                        dataUnion.SHORT16_0 = (short)data[i];

                                        commResponse.data.Add(dataUnion);
                                    }
                                    commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                    commResponse.errorCode = 0;
                                    OnMessageSend(this, new MessageEventArgs(commResponse));
                                }
                                break;
                            case (int)ENUM_COMMAND_DigiGasCD.GET_SENSORUSERCONFIG:
                                {
                                    // Reads the user configuration block starting at
                                    // REG_USERCONFIG_TEMPUNIT.
                                    data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiGasCDDataModel.REG_USERCONFIG_TEMPUNIT, DigiGasCDDataModel.REG_USERCONFIG_NUM);
                                    DataUnion dataUnion;
                                    for (int i = 0; i < DigiGasCDDataModel.REG_USERCONFIG_NUM; i++)
                                    {
                                        dataUnion = new DataUnion();
                                        // Configuration values stay unsigned, unlike the
                                        // measurement reads, so a raw 65535 is reported as 65535.
                                        dataUnion.USHORT16_0 = data[i];
                                        commResponse.data.Add(dataUnion);
                                    }
                                    commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                    commResponse.errorCode = 0;
                                    OnMessageSend(this, new MessageEventArgs(commResponse));
                                }
                                break;
                            case (int)ENUM_COMMAND_DigiGasCD.SET_SENSORUSERCONFIG:
                                {
                                    // The buffer always has REG_USERCONFIG_NUM entries, and all of
                                    // them are written. If the request carries fewer items, the
                                    // remaining registers are sent as 0; if it carries more, the
                                    // index runs past the array and the exception is reported
                                    // below as a failed write.
                                    ushort[] sendData = new ushort[DigiGasCDDataModel.REG_USERCONFIG_NUM];
                                    int j = 0;
                                    foreach (DataUnion dataUnion in commRequest.data)
                                    {
                                        sendData[j] = dataUnion.USHORT16_0;
                                        j++;
                                    }

                                    ushort startAddress = DigiGasCDDataModel.REG_USERCONFIG_TEMPUNIT;

                                    // Writes the whole block with one write-multiple-registers
                                    // request, so the order of items in commRequest.data must
                                    // match the register order.
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, sendData);
                                    commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                    commResponse.errorCode = 0;
                                    OnMessageSend(this, new MessageEventArgs(commResponse));
                                }
                                break;

                            case (int)ENUM_COMMAND_DigiGasCD.GET_SENSORFACTORYCONFIG:
                                {
                                    // Reads the factory configuration block starting at
                                    // MBR_FACTORYCONFIG_SENSORTYPE and keeps the values unsigned,
                                    // as for the user configuration.
                                    data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiGasCDDataModel.MBR_FACTORYCONFIG_SENSORTYPE, DigiGasCDDataModel.MBR_FACTORYCONFIG_NUM);
                                    DataUnion dataUnion;
                                    for (int i = 0; i < DigiGasCDDataModel.MBR_FACTORYCONFIG_NUM; i++)
                                    {
                                        dataUnion = new DataUnion();
                                        dataUnion.USHORT16_0 = data[i];
                                        commResponse.data.Add(dataUnion);
                                    }
                                    commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                    commResponse.errorCode = 0;
                                    OnMessageSend(this, new MessageEventArgs(commResponse));
                                }
                                break;
                            case (int)ENUM_COMMAND_DigiGasCD.SET_SENSORFACTORYCONFIG:
                                {
                                    // Uses the same fill rules as the user configuration write:
                                    // missing items become 0, and extra items cause an exception
                                    // that is reported as a failed write.
                                    ushort[] sendData = new ushort[DigiGasCDDataModel.MBR_FACTORYCONFIG_NUM];
                                    int j = 0;
                                    foreach (DataUnion dataUnion in commRequest.data)
                                    {
                                        sendData[j] = dataUnion.USHORT16_0;
                                        j++;
                                    }

                                    ushort startAddress = DigiGasCDDataModel.MBR_FACTORYCONFIG_SENSORTYPE;

                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, sendData);
                                    commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                    commResponse.errorCode = 0;
                                    OnMessageSend(this, new MessageEventArgs(commResponse));
                                }
                                break;
                            case (int)ENUM_COMMAND_DigiGasCD.GET_AUTOCALIB:
                                {
                                    // Reads the automatic calibration block, creating a new
                                    // DataUnion for each register so that the response items are
                                    // independent.
                                    data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiGasCDDataModel.REG_CO2CALIB_AUTOCLIBRATION, DigiGasCDDataModel.REG_CO2CALIB_AUTOCLIBRATION_NUM);
                                    for (int i = 0; i < DigiGasCDDataModel.REG_CO2CALIB_AUTOCLIBRATION_NUM; i++)
                                    {
                                        DataUnion dataUnion = new DataUnion();
                                        dataUnion.USHORT16_0 = data[i];
                                        commResponse.data.Add(dataUnion);
                                    }
                                    commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                    commResponse.errorCode = 0;
                                    OnMessageSend(this, new MessageEventArgs(commResponse));
                                }
                                break;
                            case (int)ENUM_COMMAND_DigiGasCD.SET_AUTOCALIB:
                                {
                                    // Packs the automatic calibration setting with the same
                                    // zero-fill rule before it is written back to the same block
                                    // that GET_AUTOCALIB reads.
                                    ushort[] sendData = new ushort[DigiGasCDDataModel.REG_CO2CALIB_AUTOCLIBRATION_NUM];
                                    int j = 0;
                                    foreach (DataUnion dataUnion in commRequest.data)
                                    {
                                        sendData[j] = dataUnion.USHORT16_0;
                                        j++;
                                    }

                                    ushort startAddress = DigiGasCDDataModel.REG_CO2CALIB_AUTOCLIBRATION;
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, sendData);
                                    commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                    commResponse.errorCode = 0;
                                    OnMessageSend(this, new MessageEventArgs(commResponse));
                                }
                                break;
                            case (int)ENUM_COMMAND_DigiGasCD.SET_FORCECALIB:
                                {
                                    // Force calibration data is packed the same way into a buffer
                                    // sized by REG_CO2CALIB_FORCECLIBRATION_NUM.
                                    ushort[] sendData = new ushort[DigiGasCDDataModel.REG_CO2CALIB_FORCECLIBRATION_NUM];
                                    int j = 0;
                                    foreach (DataUnion dataUnion in commRequest.data)
                                    {
                                        sendData[j] = dataUnion.USHORT16_0;
                                        j++;
                                    }

                                    ushort startAddress = DigiGasCDDataModel.REG_CO2CALIB_FORCECLIBRATION;
                                    master.Transport.WriteTimeout = 5000;
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, sendData);
                                    commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                    commResponse.errorCode = 0;
                                    OnMessageSend(this, new MessageEventArgs(commResponse));
                                }
                                break;
                            case (int)ENUM_COMMAND_DigiGasCD.SET_RESETCALIB:
                                {
                                    // Reset calibration data is packed the same way into a buffer
                                    // sized by REG_CO2CALIB_RESETCLIBRATION_NUM.
                                    ushort[] sendData = new ushort[DigiGasCDDataModel.REG_CO2CALIB_RESETCLIBRATION_NUM];
                                    int j = 0;
                                    foreach (DataUnion dataUnion in commRequest.data)
                                    {
                                        sendData[j] = dataUnion.USHORT16_0;
                                        j++;
                                    }

                                    ushort startAddress = DigiGasCDDataModel.REG_CO2CALIB_RESETCLIBRATION;
                                    master.Transport.WriteTimeout = 5000;
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, sendData);
                                    commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                    commResponse.errorCode = 0;
                                    OnMessageSend(this, new MessageEventArgs(commResponse));
                                }
                                break;
                            case (int)ENUM_COMMAND_DigiGasCD.GET_USART:
                                {
                                    // Reads the serial settings block starting at
                                    // MBR_USART_ADDRESS and stores the values as signed shorts, as
                                    // the measurement reads do.
                                    data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiGasCDDataModel.MBR_USART_ADDRESS, DigiGasCDDataModel.MBR_USART_NUM);
                                    for (int i = 0; i < DigiGasCDDataModel.MBR_USART_NUM; i++)
                                    {
                                        DataUnion dataUnion = new DataUnion();
                                        dataUnion.SHORT16_0 = (short)data[i];

                                        commResponse.data.Add(dataUnion);
                                    }
                                    commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                    commResponse.errorCode = 0;
                                    OnMessageSend(this, new MessageEventArgs(commResponse));
                                }
                                break;
                            case (int)ENUM_COMMAND_DigiGasCD.SET_USART:
                                {
                                    // Reads commRequest.data by index, so the request must carry
                                    // at least MBR_USART_NUM items. Fewer items raise an exception
                                    // that is reported as a failure, and extra items are ignored.
                                    ushort[] sendData = new ushort[DigiGasCDDataModel.MBR_USART_NUM];
                                    for (int j = 0; j < DigiGasCDDataModel.MBR_USART_NUM; j++)
                                    {
                                        sendData[j] = commRequest.data[j].USHORT16_0;
                                    }

                                    ushort startAddress = DigiGasCDDataModel.MBR_USART_ADDRESS;

                                    // Saves the current timeouts so that the 1000 ms limits used
                                    // for this one write can be put back afterwards, which leaves
                                    // later requests on the configured values.
                                    int beforWriteTimeout = master.Transport.WriteTimeout;
                                    int beforReadTimeout = master.Transport.ReadTimeout;
                                    master.Transport.WriteTimeout = 1000;
                                    master.Transport.ReadTimeout = 1000;
                                    try
                                    {
                                        master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, sendData);
                                    }
                                    finally
                                    {
                                        master.Transport.WriteTimeout = beforWriteTimeout;
                                        master.Transport.ReadTimeout = beforReadTimeout;
                                    }
                                    commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                    commResponse.errorCode = 0;
                                    OnMessageSend(this, new MessageEventArgs(commResponse));
                                }
                                break;                          
                            case (int)ENUM_COMMAND_DigiGasCD.GET_DEVICE_NAMEVERSION:
                                {
                                    // Reads the module name and version registers as one block
                                    // starting at MBR_DEVICE_MODULENAME1; turning them into text
                                    // is left to the event handler.
                                    data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiGasCDDataModel.MBR_DEVICE_MODULENAME1, DigiGasCDDataModel.MBR_DEVICE_NAMEVERSION_NUM);
                                    for (int i = 0; i < DigiGasCDDataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                                    {
                                        DataUnion dataUnion = new DataUnion();
                                        dataUnion.SHORT16_0 = (short)data[i];

                                        commResponse.data.Add(dataUnion);
                                    }
                                    commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                    commResponse.errorCode = 0;
                                    OnMessageSend(this, new MessageEventArgs(commResponse));
                                }
                                break;
                            case (int)ENUM_COMMAND_DigiGasCD.GET_USERTAG:
                                {
                                    // Reads the user tag block starting at MBR_USERTAG_0 and
                                    // stores the values as signed shorts.
                                    data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiGasCDDataModel.MBR_USERTAG_0, DigiGasCDDataModel.MBR_USERTAG_NUM);
                                    for (int i = 0; i < DigiGasCDDataModel.MBR_USERTAG_NUM; i++)
                                    {
                                        DataUnion dataUnion = new DataUnion();
                                        dataUnion.SHORT16_0 = (short)data[i];

                                        commResponse.data.Add(dataUnion);
                                    }
                                    commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                    commResponse.errorCode = 0;
                                    OnMessageSend(this, new MessageEventArgs(commResponse));
                                }
                                break;
                            case (int)ENUM_COMMAND_DigiGasCD.SET_USERTAG:
                                {
                                    // Follows the serial settings write: the request needs at
                                    // least MBR_USERTAG_NUM items, and any extra items are
                                    // ignored.
                                    ushort[] sendData = new ushort[DigiGasCDDataModel.MBR_USERTAG_NUM];
                                    for (int j = 0; j < DigiGasCDDataModel.MBR_USERTAG_NUM; j++)
                                    {
                                        sendData[j] = commRequest.data[j].USHORT16_0;
                                    }

                                    ushort startAddress = DigiGasCDDataModel.MBR_USERTAG_0;

                                    // Saves the timeouts, writes with 1000 ms limits and then
                                    // restores them, the same sequence as the serial settings
                                    // write.
                                    int beforWriteTimeout = master.Transport.WriteTimeout;
                                    int beforReadTimeout = master.Transport.ReadTimeout;
                                    master.Transport.WriteTimeout = 1000;
                                    master.Transport.ReadTimeout = 1000;
                                    try
                                    {
                                        master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, sendData);
                                    }
                                    finally
                                    {
                                        master.Transport.WriteTimeout = beforWriteTimeout;
                                        master.Transport.ReadTimeout = beforReadTimeout;
                                    }
                                    commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                    commResponse.errorCode = 0;
                                    OnMessageSend(this, new MessageEventArgs(commResponse));
                                }
                                break;
                            case (int)ENUM_COMMAND_DigiGasCD.GET_MODINFO:
                                {
                                    // Reads the module information block starting at
                                    // MBR_D_MODINFO_YYYY and stores the values as signed shorts.
                                    data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiGasCDDataModel.MBR_D_MODINFO_YYYY, DigiGasCDDataModel.MBR_D_MODINFO_NUM);
                                    for (int i = 0; i < DigiGasCDDataModel.MBR_D_MODINFO_NUM; i++)
                                    {
                                        DataUnion dataUnion = new DataUnion();
                                        dataUnion.SHORT16_0 = (short)data[i];

                                        commResponse.data.Add(dataUnion);
                                    }
                                    commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                    commResponse.errorCode = 0;
                                    OnMessageSend(this, new MessageEventArgs(commResponse));
                                }
                                break;
                            case (int)ENUM_COMMAND_DigiGasCD.SET_MODINFO:
                                {
                                    // The request must carry at least MBR_D_MODINFO_NUM items,
                                    // read by index as in the serial settings write.
                                    ushort[] sendData = new ushort[DigiGasCDDataModel.MBR_D_MODINFO_NUM];
                                    for (int j = 0; j < DigiGasCDDataModel.MBR_D_MODINFO_NUM; j++)
                                    {
                                        sendData[j] = commRequest.data[j].USHORT16_0;
                                    }

                                    ushort startAddress = DigiGasCDDataModel.MBR_D_MODINFO_YYYY;

                                    // Uses the same save, 1000 ms and restore sequence around the
                                    // write.
                                    int beforWriteTimeout = master.Transport.WriteTimeout;
                                    int beforReadTimeout = master.Transport.ReadTimeout;
                                    master.Transport.WriteTimeout = 1000;
                                    master.Transport.ReadTimeout = 1000;
                                    try
                                    {
                                        master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, sendData);
                                    }
                                    finally
                                    {
                                        master.Transport.WriteTimeout = beforWriteTimeout;
                                        master.Transport.ReadTimeout = beforReadTimeout;
                                    }
                                    commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                    commResponse.errorCode = 0;
                                    OnMessageSend(this, new MessageEventArgs(commResponse));
                                }
                                break;
                            case (int)ENUM_COMMAND_DigiGasCD.SET_DEBUGENABLE_PASSWORD:
                                {
                                    // Packs the debug-enable password words with the zero-fill
                                    // rule used elsewhere, then writes them starting at
                                    // MBR_D_DEBUGENABLE_PASSWORD1.
                                    ushort[] sendData = new ushort[DigiGasCDDataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                                    int j = 0;
                                    foreach (DataUnion dataUnion in commRequest.data)
                                    {
                                        sendData[j] = dataUnion.USHORT16_0;
                                        j++;
                                    }

                                    ushort startAddress = DigiGasCDDataModel.MBR_D_DEBUGENABLE_PASSWORD1;

                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, sendData);
                                    commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                    commResponse.errorCode = 0;
                                    OnMessageSend(this, new MessageEventArgs(commResponse));
                                }
                                break;
                        }
                    }
                    catch (TimeoutException ex)
                    {
                        // A timeout still produces a response: errorCode stays -1 and errorText is
                        // the exception message with a leading space, and the loop goes on to the
                        // next request.
                        commResponse.errorText = " "+ex.Message;
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                    }
                    catch (Exception ex)
                    {
                        // Any other failure, such as an error reply from the device or a mis-sized
                        // request, is reported the same way, so one failing command never ends the
                        // loop.
                        commResponse.errorText = " "+ex.Message;
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                    }
                    finally
                    {

                    }
                }
            }
            }
            finally
            {
                // Reached after RequestStop, once the current request has finished, or when an
                // exception leaves the loop; closing the port releases it so that another
                // instance can open it.
                _SerialPort.Close();
            }

        }
        /// <summary>
        /// Only sets the flag and returns at once. DoWork finishes the current exchange and closes
        /// the port on its own thread, so a caller that needs the port freed has to wait for that
        /// thread to end.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;  
        }

    }
}
