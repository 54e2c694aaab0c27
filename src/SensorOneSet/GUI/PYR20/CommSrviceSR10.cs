/*
 * Runs a single worker loop that owns a serial port, speaks Modbus RTU to one slave address, and
 * turns queued requests into register reads and writes. Callers on other threads add requests to
 * two locked lists: user requests are consumed once in arrival order, while common requests stay
 * in place and are cycled round-robin whenever no user request is waiting. Each processed request
 * produces a CommResponse carrying the command, the register values as DataUnion items, a status
 * code and a text. The response is raised through the MessageSend event on the worker thread.
 * DoWork must be started on its own thread, and RequestStop ends the loop after the request in
 * progress finishes.
 */
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;
using Modbus.Device;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;

namespace Com.DrasaRen.SensorOneSet.GUI.PYR20
{
    /// <summary>
    /// Event payload that carries the single CommResponse built for one processed request, whether
    /// it succeeded or failed.
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        /// <summary>
        /// Public field that handlers read directly; it holds the response object created for that
        /// one loop iteration.
        /// </summary>
        public CommResponse commRespose;
        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }
    }

    /// <summary>
    /// Owns the request queues and the communication loop; DoWork reads the queues on the worker
    /// thread while AddUserRequest, AddCommonRequest and RequestStop may be called from other
    /// threads.
    /// </summary>
    public class CommSrviceSR10
    {
        public System.Threading.Thread sendthread;
        /// <summary>
        /// Written by RequestStop from another thread and read at the top of every loop pass;
        /// volatile makes the worker see the new value. It is checked only between requests, so a
        /// request already being sent, including its retries, always completes first.
        /// </summary>
        private volatile bool _shouldStop;
        private DeviceCommParams deviceCommParams = null;
        List<CommRequest> listUserRequest = new List<CommRequest>();   // user request list - processed first, in order of arrival
        /// <summary>
        /// Entries are never removed by the code shown, so every common request is sent again on
        /// every cycle through the list.
        /// </summary>
        List<CommRequest> listCommonRequest = new List<CommRequest>(); // fixed request list 
        /// <summary>
        /// Only stores the connection settings; the port is not opened until DoWork runs.
        /// </summary>
        public CommSrviceSR10(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }
        /// <summary>
        /// Locks the list because DoWork removes entries from it on the worker thread. There is no
        /// duplicate check here, so adding the same command twice sends it twice.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            lock (listUserRequest)
            {
                listUserRequest.Add(commRequest);
            }
        }
        // If a request with the same command already exists then it is not added again
        public void AddCommonRequest(CommRequest commRequest)
        {
            // Duplicates are judged by command code only. A later request with the same command
            // but different data or startReference is dropped, and the first one added stays in
            // the polling cycle.
            lock (listCommonRequest)
            {
                if (listCommonRequest.Where(p => p.command == commRequest.command).ToList().Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }
        /// <summary>
        /// Handlers of this event run on the thread executing DoWork, so Windows Forms handlers
        /// must marshal to the UI thread before touching controls.
        /// </summary>
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        public event MessageEventHandler MessageSend;
        /// <summary>
        /// Raises MessageSend only when at least one handler is attached; DoWork calls it once per
        /// successful request and once per caught exception.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        }

        /// <summary>
        /// Blocking loop that opens the port, creates the RTU master once, and then processes one
        /// request per pass until RequestStop is called. The port and master live only inside this
        /// method, and the port is closed after the loop ends.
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
            // The RTU master sends its frames over the port opened above, so the port must already
            // be open before requests start.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(serialPort);
            // Timeout and retry settings apply to every request; a non-responding device holds the
            // loop for the timeout on each attempt, plus 50 ms between retries, before the
            // exception reaches the catch blocks.
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            master.Transport.Retries = deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;
            // Round-robin position in listCommonRequest that persists across passes. Passes that
            // serve a user request do not advance it, so polling resumes where it left off.
            int ind = 0;
            while (!_shouldStop)
            {
                ushort[] result = null;
                CommRequest commRequest = null;

                // User requests take priority: one is removed at the start of every pass while any
                // exist, so polling pauses until the user queue is empty.
                lock (listUserRequest)
                {
                    if (listUserRequest.Count > 0)
                    {
                        commRequest = listUserRequest[0];
                        // The request is removed before it is sent, so a user request that fails
                        // with an exception is reported once and not retried by the loop.
                        listUserRequest.RemoveAt(0);
                    }
                }
                if (commRequest == null)
                {
                    lock (listCommonRequest)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Read then advance, wrapping once ind reaches the list length.
                            // Example with two common requests: ind 0 takes entry 0 and becomes 1;
                            // the next pass takes entry 1, ind becomes 2 and is reset to 0.
                            commRequest = listCommonRequest[ind++];
                            if (ind >= listCommonRequest.Count)
                            {
                                ind = 0;
                            }
                        }
                    }
                }

                // With both lists empty, wait before checking again.
                if (commRequest == null)
                {
                    System.Threading.Thread.Sleep(100);
                    continue;
                }

                // A fresh response per pass; copying the command lets listeners tell which request
                // the event belongs to. The -1 stays in place when an exception is caught, because
                // the catch blocks change only errorText, while every success path sets 0.
                CommResponse SendCommResponse = new CommResponse();
                SendCommResponse.command = commRequest.command; // assign a command code
                SendCommResponse.errorCode = -1;// UNRECOGONIZED COMMAND

                try
                {
                    // The integer command is cast to the enum; a value with no matching case does
                    // nothing and raises no event.
                    switch ((ENUM_COMMAND_PYR20)commRequest.command)
                    {
                        case ENUM_COMMAND_PYR20.GET_MEASVALUE:
                            // Measurements are input registers, one per sensor input channel,
                            // starting at channel 0.
                            result = master.ReadInputRegisters((byte)deviceCommParams.modbusAddress, PYR20DataModel.MBR_MEASVALUE_CHN0, PYR20DataModel.CHANNEL_TOTALNUM_SNRINPUT);
                            DataUnion data;
                            data = new DataUnion();
                            for (int i = 0; i < PYR20DataModel.CHANNEL_TOTALNUM_SNRINPUT; i++)
                            {
                                data = new DataUnion(); // anothernew data for every channel
                                // Each register is reinterpreted as signed 16-bit, so a raw 0xFFFF
                                // becomes -1 and 0x8000 becomes -32768.
                                data.SHORT16_0 = (short)result[i];
                                SendCommResponse.data.Add(data);
                            }
                            SendCommResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            SendCommResponse.errorCode = 0; // SUCCESS               
                            OnMessageSend(this, new MessageEventArgs(SendCommResponse));
                            break;
                        case ENUM_COMMAND_PYR20.GET_FACTORYRAWAD:
                            // Raw factory values are holding registers and are passed on unsigned,
                            // so 0xFFFF stays 65535.
                            result = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PYR20DataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD, PYR20DataModel.MBR_FACTORYMEAS_NUM);
                            data = new DataUnion();
                            for (int i = 0; i < PYR20DataModel.MBR_FACTORYMEAS_NUM; i++)
                            {
                                data = new DataUnion(); // anothernew data for every channel
                                data.USHORT16_0 = result[i];
                                SendCommResponse.data.Add(data);
                            }
                            SendCommResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            SendCommResponse.errorCode = 0; // SUCCESS               
                            OnMessageSend(this, new MessageEventArgs(SendCommResponse));
                            break;
                        case ENUM_COMMAND_PYR20.GET_ENGCALIB:
                            result = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PYR20DataModel.REG_ENGCALIB_SRADCLO, PYR20DataModel.REG_ENGCALIB_NUM);
                            DataUnion data1;
                            data1 = new DataUnion();
                            // This loop is bounded by the returned array length instead of the
                            // requested count, so the response holds as many items as the master
                            // returned.
                            for (int i = 0; i < result.Length; i++)
                            {
                                data1 = new DataUnion(); // anothernew data for every channel
                                data1.USHORT16_0 = result[i];
                                SendCommResponse.data.Add(data1);
                            }
                            SendCommResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            SendCommResponse.errorCode = 0; // SUCCESS               
                            OnMessageSend(this, new MessageEventArgs(SendCommResponse));
                            break;
                        case ENUM_COMMAND_PYR20.SET_ENGCALIB:
                            ushort[] setresult;
                            IList<DataUnion> setdataList;
                            ushort startaddress;
                            // The write length is taken from the caller's data, so the number of
                            // DataUnion items decides how many consecutive registers are written,
                            // starting at the same address GET_ENGCALIB reads from.
                            setdataList = commRequest.data;
                            setresult = new ushort[setdataList.Count];
                            for (int i = 0; i < setdataList.Count; i++)
                            {
                                DataUnion d = setdataList[i];
                                setresult[i] = d.USHORT16_0;
                            }
                            startaddress = PYR20DataModel.REG_ENGCALIB_SRADCLO;
                            // Write Multiple Registers sends every value in one frame; the device
                            // applies them starting at startaddress in list order.
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startaddress, setresult);
                            SendCommResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            SendCommResponse.errorCode = 0; // SUCCESS
                            OnMessageSend(this, new MessageEventArgs(SendCommResponse));
                            break;

                        case ENUM_COMMAND_PYR20.GET_SENSORTYPE:
                            // Reads exactly one holding register, so the response always has one
                            // item.
                            result = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PYR20DataModel.MBR_SENSORDEF_SENSORTYPE, 1);
                            DataUnion data2;
                            data2 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                data2 = new DataUnion(); // anothernew data for every channel
                                data2.USHORT16_0 = result[i];
                                SendCommResponse.data.Add(data2);
                            }
                            SendCommResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            SendCommResponse.errorCode = 0; // SUCCESS               
                            OnMessageSend(this, new MessageEventArgs(SendCommResponse));
                            break;
                        case ENUM_COMMAND_PYR20.SET_SENSORTYPE:
                            // A one-register buffer: the first DataUnion supplies the value, and
                            // an empty list leaves the default 0 in the array, so 0 is written.
                            var data22 = new ushort[1];
                            IList<DataUnion> setData22List = commRequest.data;
                            ushort address22;
                            for (int i = 0; i < setData22List.Count; i++)
                            {
                                DataUnion d = setData22List[i];
                                data22[i] = d.USHORT16_0;
                            }
                            address22 = PYR20DataModel.MBR_SENSORDEF_SENSORTYPE;
                            // Uses Write Multiple Registers with a single value rather than Write
                            // Single Register, so the device receives a multiple-register write
                            // frame.
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, address22, data22);
                            SendCommResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            SendCommResponse.errorCode = 0; // SUCCESS
                            OnMessageSend(this, new MessageEventArgs(SendCommResponse));
                            break;
                        case ENUM_COMMAND_PYR20.GET_OUTPUTTYPE:
                            // Same single-register read pattern as the sensor type, at the output
                            // type address.
                            result = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PYR20DataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);
                            DataUnion data3;
                            data3 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                data3 = new DataUnion(); // anothernew data for every channel
                                data3.USHORT16_0 = result[i];
                                SendCommResponse.data.Add(data3);
                            }
                            SendCommResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            SendCommResponse.errorCode = 0; // SUCCESS               
                            OnMessageSend(this, new MessageEventArgs(SendCommResponse));
                            break;
                        case ENUM_COMMAND_PYR20.SET_OUTPUTTYPE:
                            // Same one-value write pattern as SET_SENSORTYPE, aimed at the output
                            // type register.
                            var data33 = new ushort[1];
                            IList<DataUnion> setData33List = commRequest.data;
                            ushort address33;
                            for (int i = 0; i < setData33List.Count; i++)
                            {
                                DataUnion d = setData33List[i];
                                data33[i] = d.USHORT16_0;
                            }
                            address33 = PYR20DataModel.MBR_SENSORDEF_OUTPUTTYPE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, address33, data33);
                            SendCommResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            SendCommResponse.errorCode = 0; // SUCCESS
                            OnMessageSend(this, new MessageEventArgs(SendCommResponse));
                            break;
                        case ENUM_COMMAND_PYR20.GET_MSUPPERRANGE:
                            // Reads the single upper-range register as unsigned 16-bit.
                            result = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PYR20DataModel.MBR_SENSORDEF_MSUPPERRANGE, 1);
                            DataUnion data4;
                            data4 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                data4 = new DataUnion(); // anothernew data for every channel
                                data4.USHORT16_0 = result[i];
                                SendCommResponse.data.Add(data4);
                            }
                            SendCommResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            SendCommResponse.errorCode = 0; // SUCCESS               
                            OnMessageSend(this, new MessageEventArgs(SendCommResponse));
                            break;
                        case ENUM_COMMAND_PYR20.SET_MSUPPERRANGE:
                            // One-value write to the upper-range register; only the first supplied
                            // item fits the buffer.
                            var data44 = new ushort[1];
                            IList<DataUnion> setData44List = commRequest.data;
                            ushort address44;
                            for (int i = 0; i < setData44List.Count; i++)
                            {
                                DataUnion d = setData44List[i];
                                data44[i] = d.USHORT16_0;
                            }
                            address44 = PYR20DataModel.MBR_SENSORDEF_MSUPPERRANGE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, address44, data44);
                            SendCommResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            SendCommResponse.errorCode = 0; // SUCCESS
                            OnMessageSend(this, new MessageEventArgs(SendCommResponse));
                            break;

                        //
                        // USART
                        //
                        case ENUM_COMMAND_PYR20.GET_USART:
                            // Reads the whole block of serial-port settings in one request; the
                            // values are handed on as signed shorts.
                            result = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PYR20DataModel.MBR_USART_ADDRESS, PYR20DataModel.MBR_USART_NUM);
                            for (int i = 0; i < PYR20DataModel.MBR_USART_NUM; i++)
                            {
                                var data6 = new DataUnion(); // anothernew data for every channel
                                data6.SHORT16_0 = (short)result[i];
                                SendCommResponse.data.Add(data6);
                            }
                            SendCommResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            SendCommResponse.errorCode = 0; // SUCCESS               
                            OnMessageSend(this, new MessageEventArgs(SendCommResponse));
                            break;
                        case ENUM_COMMAND_PYR20.SET_USART:
                            // Exactly MBR_USART_NUM values are taken from the request, so its data
                            // list must hold at least that many items; extra items are ignored.
                            var data66 = new ushort[(int)PYR20DataModel.MBR_USART_NUM];
                            IList<DataUnion> setData66List = commRequest.data;
                            ushort address66;
                            for (int i = 0; i < PYR20DataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion d = setData66List[i];
                                data66[i] = d.USHORT16_0;
                            }                            
                            address66 = PYR20DataModel.MBR_USART_ADDRESS;
                            // The current transport timeouts are saved and both are set to 1000 ms
                            // for this write only, then the saved values are put back for the
                            // following requests.
                            var writetimtout6 = master.Transport.WriteTimeout;
                            var readtimtout6 = master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, address66, data66);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = writetimtout6;
                                master.Transport.ReadTimeout = readtimtout6;
                            }
                            SendCommResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            SendCommResponse.errorCode = 0; // SUCCESS
                            OnMessageSend(this, new MessageEventArgs(SendCommResponse));
                            break;

                        case ENUM_COMMAND_PYR20.GET_DEVICE_NAMEVERSION:
                            // The name and version block is read in one request and passed on as
                            // signed shorts; any conversion to text is left to the event handler.
                            result = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PYR20DataModel.MBR_DEVICE_MODULENAME1, PYR20DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            for (int i = 0; i < PYR20DataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                            {
                                var data69 = new DataUnion(); // anothernew data for every channel
                                data69.SHORT16_0 = (short)result[i];
                                SendCommResponse.data.Add(data69);
                            }
                            SendCommResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            SendCommResponse.errorCode = 0; // SUCCESS               
                            OnMessageSend(this, new MessageEventArgs(SendCommResponse));
                            break;
                        case ENUM_COMMAND_PYR20.GET_MODINFO:
                            // Reads the module information block, which starts at
                            // MBR_D_MODINFO_YYYY, as MBR_D_MODINFO_NUM signed values.
                            result = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PYR20DataModel.MBR_D_MODINFO_YYYY, PYR20DataModel.MBR_D_MODINFO_NUM);
                            for (int i = 0; i < PYR20DataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                var data69 = new DataUnion(); // anothernew data for every channel
                                data69.SHORT16_0 = (short)result[i];
                                SendCommResponse.data.Add(data69);
                            }
                            SendCommResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            SendCommResponse.errorCode = 0; // SUCCESS               
                            OnMessageSend(this, new MessageEventArgs(SendCommResponse));
                            break;
                        case ENUM_COMMAND_PYR20.SET_MODINFO:
                            // Writes the full module information block; like SET_USART it takes a
                            // fixed count of items from the request and uses 1000 ms timeouts only
                            // for this write.
                            var data77 = new ushort[(int)PYR20DataModel.MBR_D_MODINFO_NUM];
                            IList<DataUnion> setData77List = commRequest.data;
                            ushort address77;
                            for (int i = 0; i < PYR20DataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion d = setData77List[i];
                                data77[i] = d.USHORT16_0;
                            }
                            address77 = PYR20DataModel.MBR_D_MODINFO_YYYY;
                            var writetimtout7 = master.Transport.WriteTimeout;
                            var readtimtout7 = master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, address77, data77);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = writetimtout7;
                                master.Transport.ReadTimeout = readtimtout7;
                            }
                            SendCommResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            SendCommResponse.errorCode = 0; // SUCCESS
                            OnMessageSend(this, new MessageEventArgs(SendCommResponse));
                            break;
                        case ENUM_COMMAND_PYR20.SET_DEBUGENABLE_PASSWORD:
                                        // The buffer size is fixed by
                                        // MBR_D_DEBUGENABLE_PASSWORD_NUM while the copy loop runs
                                        // over every supplied item, so the caller supplies the
                                        // values in register order; the timeouts are not changed
                                        // here.
                                        var data88 = new ushort[(int)PYR20DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                            IList<DataUnion> setData88List = commRequest.data;
                            ushort address88;
                            for (int i = 0; i < setData88List.Count; i++)
                            {
                                DataUnion d = setData88List[i];
                                data88[i] = d.USHORT16_0;
                            }
                            address88 = PYR20DataModel.MBR_D_DEBUGENABLE_PASSWORD1;                                           
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, address88, data88);
                            SendCommResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            SendCommResponse.errorCode = 0; // SUCCESS
                            OnMessageSend(this, new MessageEventArgs(SendCommResponse));
                            break;

                        case ENUM_COMMAND_PYR20.GET_DACCALIB:
                            // Reads the DAC calibration block starting at MBR_DACCALIBIDX_VLOT as
                            // unsigned values.
                            result = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PYR20DataModel.MBR_DACCALIBIDX_VLOT, PYR20DataModel.MBR_DACCALIBIDX_NUM);
                            DataUnion data11;
                            data11 = new DataUnion();
                            for (int i = 0; i <PYR20DataModel.MBR_DACCALIBIDX_NUM; i++)
                            {
                                data11 = new DataUnion(); // anothernew data for every channel
                                data11.USHORT16_0 = result[i];
                                SendCommResponse.data.Add(data11);
                            }
                            SendCommResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            SendCommResponse.errorCode = 0; // SUCCESS               
                            OnMessageSend(this, new MessageEventArgs(SendCommResponse));
                            break;
                        case ENUM_COMMAND_PYR20.SET_DACCALIB:
                            ushort result1;
                            IList<DataUnion> setData111List = commRequest.data;
                            // Only the first data item is used; any further items are ignored.
                            result1 = setData111List[0].USHORT16_0;                  
                            // Unlike the other writes, the target register comes from the
                            // request's startReference, so the caller chooses which calibration
                            // register in the block is changed with Write Single Register.
                            master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, commRequest.startReference, result1);
                            SendCommResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            SendCommResponse.errorCode = 0; // SUCCESS
                            OnMessageSend(this, new MessageEventArgs(SendCommResponse));
                            break;
                        case ENUM_COMMAND_PYR20.GET_DACMODE:
                            // Reads MBR_DACMODE_NUM registers starting at the DAC mode address.
                            result = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PYR20DataModel.MBR_DACMODE, PYR20DataModel.MBR_DACMODE_NUM);
                            DataUnion data12;
                            data12 = new DataUnion();
                            for (int i = 0; i < PYR20DataModel.MBR_DACMODE_NUM; i++)
                            {
                                data12 = new DataUnion(); // anothernew data for every channel
                                data12.USHORT16_0 = result[i];
                                SendCommResponse.data.Add(data12);
                            }
                            SendCommResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            SendCommResponse.errorCode = 0; // SUCCESS               
                            OnMessageSend(this, new MessageEventArgs(SendCommResponse));
                            break;
                        case ENUM_COMMAND_PYR20.SET_DACMODE:
                            ushort result2;
                            IList<DataUnion> setData122List = commRequest.data;
                            // Only the first data item is written, always to the fixed DAC mode
                            // register.
                            result2 = setData122List[0].USHORT16_0;
                            master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, PYR20DataModel.MBR_DACMODE, result2);
                            SendCommResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            SendCommResponse.errorCode = 0; // SUCCESS
                            OnMessageSend(this, new MessageEventArgs(SendCommResponse));
                            break;
                    }

                }
                catch (TimeoutException ex)
                {
                    SendCommResponse.errorText = " " + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(SendCommResponse));
                }
                catch (Exception ex)
                {
                    SendCommResponse.errorText = " " + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(SendCommResponse));
                }
                finally
                {

                }
            }
            }
            finally
            {
            // Reached after the loop exits because of RequestStop, or when an exception leaves it;
            // the port is released so it can be opened again.
            serialPort.Close();
            }
        }
        /// <summary>
        /// Only sets the flag and returns at once without waiting; the worker finishes its current
        /// request, leaves the loop and closes the port on its own thread.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
