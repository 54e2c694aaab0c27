/*
 * Runs a Modbus RTU master over one serial port in a worker loop, takes requests from two queues
 * and answers each one through the MessageSend event. Callers queue one-shot requests with
 * AddUserRequest and recurring ones with AddCommonRequest, each under a lock on that list's
 * SyncRoot. DoWork empties the one-shot queue first and otherwise cycles through the recurring
 * list without removing anything from it. Each request's command picks a block of holding
 * registers to read or write at the configured device address, and the result is returned as a
 * CommResponse of DataUnion items. DoWork opens the port before it starts looping and closes it
 * once RequestStop has set the stop flag and the current request has finished.
 */
using Modbus.Device;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.IO.Ports;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;


namespace Com.DrasaRen.SensorOneSet.GUI.MEC20
{
    /// <summary>
    /// Holds both request queues and the stop flag, which are shared between the threads that queue
    /// requests and the thread that runs DoWork. Subscribe to MessageSend before DoWork starts,
    /// because a response raised while no handler is attached is dropped.
    /// </summary>
    public class CommSrviceMEC20
    {
        public Thread sendthread;
        /// <summary>
        /// Volatile, so the loop test in DoWork sees the write made by RequestStop on another
        /// thread. The flag is checked once per request, so a stop only takes effect after the
        /// current Modbus exchange, including its timeouts and retries, has ended.
        /// </summary>
        private volatile bool _shouldStop;
        /// <summary>
        /// The service passes itself as sender and the CommResponse wrapped in MessageEventArgs.
        /// Handlers run on the thread that executes DoWork, so a Windows Forms handler has to
        /// marshal to the UI thread before it touches controls.
        /// </summary>
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        /// <summary>
        /// DoWork reads the port name, line settings, timeout and retry count only once, when it
        /// opens the port. It reads modbusAddress again for every request and casts it to byte each
        /// time, so a value above 255 keeps only its low 8 bits (257 becomes 1).
        /// </summary>
        private DeviceCommParams deviceCommParams = null;

        /// <summary>
        /// One-shot requests in FIFO order. DoWork takes index 0 and removes it, so each request is
        /// sent once, and no recurring request runs while any one-shot request is waiting.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Recurring requests stay in this list. DoWork visits them in turn whenever the user queue
        /// is empty, and AddCommonRequest keeps at most one entry for each command value.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();
        

        /// <summary>
        /// Stores the parameters and nothing more. No port is opened until DoWork runs.
        /// </summary>
        public CommSrviceMEC20(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }
        /// <summary>
        /// Appends to the back of the user queue. Any thread can call it, because DoWork takes and
        /// removes entries under the same SyncRoot lock.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }
        /// <summary>
        /// The existence check and the add run inside one lock, so two callers adding the same
        /// command at once still leave a single entry. The match is on command alone: a later
        /// request with the same command but different data or channel is dropped, and the first
        /// one keeps being polled.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {
                //判断是否存在同样的请求，如果存在则不用添加了
                IList IListCommonReq = listCommonRequest.Where(p => p.command == commRequest.command).ToList() as IList;
                // The count is zero when no listed request has this command. For example, if
                // GET_MEASVALUE is already listed, adding GET_MEASVALUE again leaves the list the
                // same length.
                if (IListCommonReq == null || IListCommonReq.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }

        public event MessageEventHandler MessageSend;
        /// <summary>
        /// Raises MessageSend if at least one handler is attached and does nothing otherwise.
        /// Responses are not buffered for later subscribers.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        }
        /// <summary>
        /// A blocking loop that opens the port, builds the RTU master, then repeats pick, exchange
        /// and report until RequestStop is called. Each handled request raises at most one
        /// MessageSend: errorCode 0 on success, or -1 with the exception text on failure. A command
        /// that has no case in the switch produces no response.
        /// </summary>
        public void DoWork()
        {
            SerialPort comPort = null;
            // These settings are copied from deviceCommParams before Open. They have to match the
            // device's line settings or no frame will be understood.
            comPort = new SerialPort(deviceCommParams.commPort);
            comPort.BaudRate = deviceCommParams.commBaudrate;
            comPort.DataBits = deviceCommParams.commDatabits;
            comPort.Parity = deviceCommParams.commParity;
            comPort.StopBits = deviceCommParams.commStopbits;

            // An exception from Open, such as the port being in use, leaves DoWork before the loop
            // starts, so MessageSend is not raised for it.
            comPort.Open();
            try
            {
            // Every read and write below goes through this single master on the open port, so
            // requests go out strictly one after another on the line.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(comPort);
            // How long, in milliseconds, the master waits for a reply frame. Several write cases
            // raise it for one exchange and then put this value back.
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;  //connection timeout
            // A failed attempt is retried up to this many times, with a 50 ms pause between tries,
            // before the exception reaches the catch blocks below.
            master.Transport.Retries = deviceCommParams.commRetryCount;        //retry count
            master.Transport.WaitToRetryMilliseconds = 50;

            // Index of the next recurring request. It lives outside the loop, so user requests
            // handled between polls do not reset the rotation.
            int commonIndex = 0;
            while (!_shouldStop)
            {
                // Receives the raw 16-bit values from the current read. Write cases leave it
                // unused.
                ushort[] registers = null;
                CommRequest commRequest = null;

                //先获取User的请求
                lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
                {
                    // The user queue is checked first on every pass, so a request queued while a
                    // poll is on the line goes out straight after that poll.
                    if (listUserRequest.Count > 0)
                    {
                        commRequest = listUserRequest[0];
                        // Removing the request under the lock hands it to this thread. The lock is
                        // released before any serial I/O, so callers adding requests are not held
                        // up by a slow device.
                        listUserRequest.RemoveAt(0);
                    }
                }
                //如果没有User的请求的请求，则获取Common的请求
                if (commRequest == null)
                {
                    lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Takes the entry at commonIndex and then advances the index. With
                            // three listed requests A, B and C the index goes 0, 1, 2, the wrap
                            // below sets it back to 0, and polling runs A, B, C, A, B, C. Entries
                            // are never removed here.
                            commRequest = listCommonRequest[commonIndex++];
                            // The wrap is tested after the increment against the current count, so
                            // a request added since the last pass just makes the cycle longer.
                            if (commonIndex >= listCommonRequest.Count)
                            {
                                commonIndex = 0;
                            }
                        }
                    }
                }

                if (commRequest == null)
                {
                    Thread.Sleep(10);
                    continue;
                }

                // Each response starts with the request's command and errorCode -1. A case sets 0
                // only after its Modbus call has returned, so a response raised from a catch still
                // names the failed command and keeps -1.
                CommResponse commResponse = new CommResponse();
                commResponse.command = commRequest.command;
                commResponse.errorCode = -1;
                try 
                {
                    // The command picks one register block. Read cases add one DataUnion per
                    // register to commResponse.data, in address order; write cases send values
                    // taken from commRequest.data in the same order.
                    switch ((ENUM_COMMAND_MEC20)commRequest.command)
                    {
                        // Reads CHANNEL_TOTALNUM_SNRINPUT consecutive registers from
                        // MBR_MEASVALUE_CHN0 and stores each one as a signed value.
                        case ENUM_COMMAND_MEC20.GET_MEASVALUE:
                            //get measurement value
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_MEASVALUE_CHN0, MEC20DataModel.CHANNEL_TOTALNUM_SNRINPUT);
                            // Declared in the scope shared by the whole switch, so the GET_USART,
                            // GET_DEVICE_NAMEVERSION and GET_MODINFO cases reuse this variable.
                            DataUnion tmpData;
                            for (int i = 0; i < MEC20DataModel.CHANNEL_TOTALNUM_SNRINPUT; i++)
                            {
                                tmpData = new DataUnion();
                                // The unchecked cast keeps the bit pattern: register 0xFFFF
                                // becomes -1 and 40000 becomes -25536, so readings stored in two's
                                // complement arrive as negative numbers.
                                tmpData.SHORT16_0 = (short)registers[i];
                                commResponse.data.Add(tmpData);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            // The response is raised inside the try, on this worker thread, before
                            // the next request is picked.
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        // Reads REG_SNRUSRCFG_NUM registers from MBR_SOILTYPE as unsigned values.
                        // SET_SOILTYPE writes the same block, so a caller can read it, change
                        // entries and write the whole block back.
                        case ENUM_COMMAND_MEC20.GET_SOILTYPE:
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_SOILTYPE, 
                                MEC20DataModel.REG_SNRUSRCFG_NUM);
                            DataUnion tmpDataConfig;
                            for (int i = 0; i < MEC20DataModel.REG_SNRUSRCFG_NUM; i++)
                            {
                                tmpDataConfig = new DataUnion();
                                tmpDataConfig.USHORT16_0 = registers[i];
                                commResponse.data.Add(tmpDataConfig);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.SET_SOILTYPE:
                            //set user config data
                            ushort[] reqvalue = new ushort[MEC20DataModel.REG_SNRUSRCFG_NUM];
                            // The array holds the full block and is filled from commRequest.data
                            // in order. With fewer data items the remaining registers are written
                            // as 0; with more items the index goes out of range and the catch
                            // reports the error before anything is sent.
                            for (int i = 0; i < commRequest.data.Count; i++)
                            {
                                reqvalue[i] = commRequest.data[i].USHORT16_0;
                            }
                            ushort soiltypeRef = MEC20DataModel.MBR_SOILTYPE;
                            // A function 16 write of the whole block starting at MBR_SOILTYPE.
                            // Success is reported only after the device has acknowledged it.
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, soiltypeRef, reqvalue);
                            commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        // Reads MBR_VWCUDF_SEG_NUM registers from MBR_VWCUDF_SEG0 as unsigned
                        // values, the same block that SET_EPCALIBSEG writes.
                        case ENUM_COMMAND_MEC20.GET_EPCALIBSEG:
                            //get segment value for vwc
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_VWCUDF_SEG0,
                                MEC20DataModel.MBR_VWCUDF_SEG_NUM);
                            DataUnion tmpDataSeg;
                            for (int i = 0; i < MEC20DataModel.MBR_VWCUDF_SEG_NUM; i++)
                            {
                                tmpDataSeg = new DataUnion();
                                tmpDataSeg.USHORT16_0 = registers[i];
                                commResponse.data.Add(tmpDataSeg);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.SET_EPCALIBSEG:
                            //set segment for vwc
                            ushort[] reqSegValue = new ushort[MEC20DataModel.MBR_VWCUDF_SEG_NUM];
                            // Same fill rule as the soil type write: missing items are sent as 0,
                            // and surplus items fail before anything is written.
                            for (int i = 0; i < commRequest.data.Count; i++)
                            {
                                reqSegValue[i] = commRequest.data[i].USHORT16_0;
                            }
                            ushort calibsegRef = MEC20DataModel.MBR_VWCUDF_SEG0;
                            // Writes the whole segment block in one frame starting at
                            // MBR_VWCUDF_SEG0, so the device never holds half a table from this
                            // call.
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, calibsegRef, reqSegValue);
                            commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        // Reads MBR_VWCUDF_COFF_NUM registers from MBR_VWCUDF_COFF00. Each
                        // register becomes its own unsigned DataUnion, and the caller combines
                        // them as it needs.
                        case ENUM_COMMAND_MEC20.GET_EPCALIBSEGCOFF:
                            //get analyse coefficient
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_VWCUDF_COFF00, 
                                MEC20DataModel.MBR_VWCUDF_COFF_NUM);
                            DataUnion tmpDataCoff;
                            for (int i = 0; i < MEC20DataModel.MBR_VWCUDF_COFF_NUM; i++)
                            {
                                tmpDataCoff = new DataUnion();
                                tmpDataCoff.USHORT16_0 = registers[i];
                                commResponse.data.Add(tmpDataCoff);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.SET_EPCALIBSEGCOFF:
                            // The coefficient block is filled like the other block writes: it is
                            // sized by MBR_VWCUDF_COFF_NUM and any missing entries are sent as 0.
                            ushort[] reqCoffValue = new ushort[MEC20DataModel.MBR_VWCUDF_COFF_NUM];
                            for (int i = 0; i < commRequest.data.Count; i++)
                            {
                                reqCoffValue[i] = commRequest.data[i].USHORT16_0;
                            }

                            // Keeps the configured read timeout so it can be put back after this
                            // write.
                            int timeout = master.Transport.ReadTimeout;
                            // Waits up to 2000 ms for the acknowledgement of this write, whatever
                            // the configured timeout. With a configured 300 ms, this exchange
                            // waits up to 2000 ms and the next request waits 300 ms again.
                            master.Transport.ReadTimeout = 2000;

                            ushort calibcoffRef = MEC20DataModel.MBR_VWCUDF_COFF00;
                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, calibcoffRef, reqCoffValue);
                            }
                            finally
                            {
                                // Puts back the saved timeout, so the longer wait applies only to the
                                // coefficient write.
                                master.Transport.ReadTimeout = timeout;
                            }

                            commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Reads REG_ENGCALIB_TEMPNUM registers from REG_ENGCALIB_TEMP as unsigned
                        // values.
                        case ENUM_COMMAND_MEC20.GET_TEMPCALIB:
                            //get temperature calibration
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.REG_ENGCALIB_TEMP, 
                                MEC20DataModel.REG_ENGCALIB_TEMPNUM);
                            DataUnion tmpDataTemp;
                            for (int i = 0; i < MEC20DataModel.REG_ENGCALIB_TEMPNUM; i++)
                            {
                                tmpDataTemp = new DataUnion();
                                tmpDataTemp.USHORT16_0 = registers[i];
                                commResponse.data.Add(tmpDataTemp);
                            }
                            // This success text is a fixed literal instead of a Resources lookup
                            // like the other cases, so it is the same whatever resource set is
                            // loaded.
                            commResponse.errorText = "读取温度校准成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MEC20.SET_TEMPCALIB:
                            // The array is sized to REG_ENGCALIB_TEMPNUM and filled from
                            // commRequest.data; missing items are sent as 0.
                            ushort[] reqTempValue = new ushort[MEC20DataModel.REG_ENGCALIB_TEMPNUM];
                            for (int i = 0; i < commRequest.data.Count; i++)
                            {
                                reqTempValue[i] = commRequest.data[i].USHORT16_0;
                            }

                            ushort tempRef = MEC20DataModel.REG_ENGCALIB_TEMP;
                            // Writes the whole temperature calibration block from
                            // REG_ENGCALIB_TEMP in one function 16 request.
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, tempRef, reqTempValue);
                            commResponse.errorText = "设置温度校准成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break; 

                        // Reads REG_AQPARAMTYPE_NUM registers from REG_SNRUSRCFG_AQ0PARAMTYPE.
                        case ENUM_COMMAND_MEC20.GET_AQPARAMTYPE:
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.REG_SNRUSRCFG_AQ0PARAMTYPE,
                                MEC20DataModel.REG_AQPARAMTYPE_NUM);
                            DataUnion HCHODataCalib;
                            for (int i = 0; i < MEC20DataModel.REG_AQPARAMTYPE_NUM; i++)
                            {
                                HCHODataCalib = new DataUnion();
                                HCHODataCalib.USHORT16_0 = registers[i];
                                commResponse.data.Add(HCHODataCalib);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MEC20.SET_AQPARAMTYPE:
                            // Builds the write for the same block that GET_AQPARAMTYPE reads, with
                            // the usual fill rule: short data leaves zeros and long data fails
                            // before the write.
                            ushort[] reqHCHOCalib = new ushort[MEC20DataModel.REG_AQPARAMTYPE_NUM];
                            for (int i = 0; i < commRequest.data.Count; i++)
                            {
                                reqHCHOCalib[i] = commRequest.data[i].USHORT16_0;
                            }
                            ushort hchoCalibRef = MEC20DataModel.REG_SNRUSRCFG_AQ0PARAMTYPE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, hchoCalibRef, reqHCHOCalib);
                            commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break; 

                        // Reads MBR_FACTORYMEAS_NUM registers from MBR_FACTORYMEAS_MSFACTORYRAWAD.
                        // This switch has no matching write case, so these registers are read only
                        // here.
                        case ENUM_COMMAND_MEC20.GET_FACTORYRAWAD:
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD, MEC20DataModel.MBR_FACTORYMEAS_NUM);
                            DataUnion tmpDataFacotryRawAD;
                            for (int i = 0; i < MEC20DataModel.MBR_FACTORYMEAS_NUM; i++)
                            {
                                tmpDataFacotryRawAD = new DataUnion();
                                tmpDataFacotryRawAD.USHORT16_0 = registers[i];
                                commResponse.data.Add(tmpDataFacotryRawAD);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        // Reads REG_ECCALIB_ECNUM registers from REG_ECCALIB_EC0. SET_ECCALIB
                        // addresses them one channel at a time as offsets from that start.
                        case ENUM_COMMAND_MEC20.GET_ECCALIB:
                            //get ec calibration
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.REG_ECCALIB_EC0,
                                MEC20DataModel.REG_ECCALIB_ECNUM);
                            DataUnion tmpDataSensordef;
                            // Loops over the length of the returned array instead of the requested
                            // count, so the response holds exactly what the master returned.
                            for (int i = 0; i < registers.Length; i++)
                            {
                                tmpDataSensordef = new DataUnion();
                                tmpDataSensordef.USHORT16_0 = registers[i];
                                commResponse.data.Add(tmpDataSensordef);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MEC20.SET_ECCALIB:
                            // A one-element buffer, so commRequest.data has to hold one item. A
                            // second item overflows the array and the catch reports the error
                            // without writing.
                            ushort[] reqValueEC = new ushort[1];
                            int channel = commRequest.channel;
                            for (int i = 0; i < commRequest.data.Count; i++)
                            {
                                reqValueEC[i] = commRequest.data[i].USHORT16_0;
                            }
                            // The address is the block start plus the channel. For channel 2 the
                            // write goes to REG_ECCALIB_EC0 + 2, the third register that
                            // GET_ECCALIB reads. The sum is cast to ushort, so it wraps above
                            // 65535.
                            ushort ecCalibRef = (ushort)(MEC20DataModel.REG_ECCALIB_EC0 + (ushort)channel);
                            // A function 6 single-register write. Most other setters here use
                            // function 16 even when they write one register.
                            master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, ecCalibRef, reqValueEC[0]);
                            commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Reads the single register at MBR_ENGCALIB_AIR. The loop runs once, so
                        // the response always carries one item.
                        case ENUM_COMMAND_MEC20.GET_ENGCALIBAIR:
                            //get air calibration
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_ENGCALIB_AIR, 1);
                            DataUnion tmpDataAir;
                            for (int i = 0; i < 1; i++)
                            {
                                tmpDataAir = new DataUnion();
                                tmpDataAir.USHORT16_0 = registers[i];
                                commResponse.data.Add(tmpDataAir);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MEC20.SET_ENGCALIBAIR:
                            // A one-register write. If commRequest.data is empty the array keeps
                            // its default and 0 is written; two or more items overflow and are
                            // reported as an error.
                            ushort[] reqValueAir = new ushort[1];
                            for (int i = 0; i < commRequest.data.Count; i++)
                            {
                                reqValueAir[i] = commRequest.data[i].USHORT16_0;
                            }
                            ushort airCalibRef = MEC20DataModel.MBR_ENGCALIB_AIR;
                            // Sends the single value with function 16 at MBR_ENGCALIB_AIR instead
                            // of a single-register write.
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, airCalibRef, reqValueAir);
                            commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Reads the single register at MBR_ENGCALIB_WATER. The response has one
                        // unsigned item, like the air calibration read.
                        case ENUM_COMMAND_MEC20.GET_ENGCALIBWATER:
                            //get water calibration
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, 
                                MEC20DataModel.MBR_ENGCALIB_WATER, 1);
                            DataUnion tmpDataWater;
                            for (int i = 0; i < 1; i++)
                            {
                                tmpDataWater = new DataUnion();
                                tmpDataWater.USHORT16_0 = registers[i];
                                commResponse.data.Add(tmpDataWater);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MEC20.SET_ENGCALIBWATER:
                            // Same one-item rule as the air setter: empty data writes 0 and extra
                            // items fail before sending.
                            ushort[] reqValueWater = new ushort[1];
                            for (int i = 0; i < commRequest.data.Count; i++)
                            {
                                reqValueWater[i] = commRequest.data[i].USHORT16_0;
                            }
                            ushort waterCalibRef = MEC20DataModel.MBR_ENGCALIB_WATER;
                            // Function 16 write of one register at MBR_ENGCALIB_WATER.
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, waterCalibRef, reqValueWater);
                            commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        // Reads the one register at MBR_SENSORDEF_SENSORTYPE and returns its raw
                        // unsigned value. The caller maps that value to a type.
                        case ENUM_COMMAND_MEC20.GET_SENSORTYPE:
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_SENSORDEF_SENSORTYPE, 1);
                            DataUnion tmpDataSensorType;
                            for (int i = 0; i < 1; i++)
                            {
                                tmpDataSensorType = new DataUnion();
                                tmpDataSensorType.USHORT16_0 = registers[i];
                                commResponse.data.Add(tmpDataSensorType);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MEC20.SET_SENSORTYPE:
                            // Writes the sensor type register. It expects exactly one data item,
                            // and an empty list sends 0.
                            ushort[] reqValueSensorType = new ushort[1];
                            for (int i = 0; i < commRequest.data.Count; i++)
                            {
                                reqValueSensorType[i] = commRequest.data[i].USHORT16_0;
                            }
                            ushort SensorTypeRef = MEC20DataModel.MBR_SENSORDEF_SENSORTYPE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, SensorTypeRef, reqValueSensorType);
                            commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        // Reads the one register at MBR_SENSORDEF_OUTPUTTYPE as an unsigned value.
                        case ENUM_COMMAND_MEC20.GET_OUTPUTTYPE:
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);
                            DataUnion tmpDataOutput;
                            for (int i = 0; i < 1; i++)
                            {
                                tmpDataOutput = new DataUnion();
                                tmpDataOutput.USHORT16_0 = registers[i];
                                commResponse.data.Add(tmpDataOutput);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MEC20.SET_OUTPUTTYPE:
                            // Writes the output type register with function 16. It expects one
                            // data item, and an empty list sends 0.
                            ushort[] reqValueOutput = new ushort[1];
                            for (int i = 0; i < commRequest.data.Count; i++)
                            {
                                reqValueOutput[i] = commRequest.data[i].USHORT16_0;
                            }
                            ushort OutputTypeRef = MEC20DataModel.MBR_SENSORDEF_OUTPUTTYPE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, OutputTypeRef, reqValueOutput);
                            commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        // Reads the one register at MBR_SENSORDEF_MSUPPERRANGE as an unsigned
                        // value.
                        case ENUM_COMMAND_MEC20.GET_MSUPPERRANGE:
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_SENSORDEF_MSUPPERRANGE, 1);
                            DataUnion tmpDataMSUpperRange;
                            for (int i = 0; i < 1; i++)
                            {
                                tmpDataMSUpperRange = new DataUnion();
                                tmpDataMSUpperRange.USHORT16_0 = registers[i];
                                commResponse.data.Add(tmpDataMSUpperRange);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MEC20.SET_MSUPPERRANGE:
                            // Writes the range register with function 16. It expects one data
                            // item, and an empty list sends 0.
                            ushort[] reqValueMSUpperRange = new ushort[1];
                            for (int i = 0; i < commRequest.data.Count; i++)
                            {
                                reqValueMSUpperRange[i] = commRequest.data[i].USHORT16_0;
                            }
                            ushort MSUpperRangeRef = MEC20DataModel.MBR_SENSORDEF_MSUPPERRANGE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, MSUpperRangeRef, reqValueMSUpperRange);
                            commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        // Reads the one register at MBR_SENSORDEF_ECUPPERRANGE as an unsigned
                        // value.
                        case ENUM_COMMAND_MEC20.GET_ECUPPERRANGE:
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_SENSORDEF_ECUPPERRANGE, 1);
                            DataUnion tmpDataECUpperRange;
                            for (int i = 0; i < 1; i++)
                            {
                                tmpDataECUpperRange = new DataUnion();
                                tmpDataECUpperRange.USHORT16_0 = registers[i];
                                commResponse.data.Add(tmpDataECUpperRange);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MEC20.SET_ECUPPERRANGE:
                            // Writes the EC range register with function 16. It expects one data
                            // item, and an empty list sends 0.
                            ushort[] reqValueECUpperRange = new ushort[1];
                            for (int i = 0; i < commRequest.data.Count; i++)
                            {
                                reqValueECUpperRange[i] = commRequest.data[i].USHORT16_0;
                            }
                            ushort ECUpperRangeRef = MEC20DataModel.MBR_SENSORDEF_ECUPPERRANGE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, ECUpperRangeRef, reqValueECUpperRange);
                            commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        // Reads the one register at MBR_SENSORDEF_VWCECCOMPENSATE as an unsigned
                        // value.
                        case ENUM_COMMAND_MEC20.GET_VWCECCOMPENSATE:
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_SENSORDEF_VWCECCOMPENSATE, 1);
                            DataUnion tmpDataVWCECCompensate;
                            for (int i = 0; i < 1; i++)
                            {
                                tmpDataVWCECCompensate = new DataUnion();
                                tmpDataVWCECCompensate.USHORT16_0 = registers[i];
                                commResponse.data.Add(tmpDataVWCECCompensate);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MEC20.SET_VWCECCOMPENSATE:
                            // Writes the compensation register with function 16. It expects one
                            // data item, and an empty list sends 0.
                            ushort[] reqValueVWCECCompensate = new ushort[1];
                            for (int i = 0; i < commRequest.data.Count; i++)
                            {
                                reqValueVWCECCompensate[i] = commRequest.data[i].USHORT16_0;
                            }
                            ushort VWCECCompensateRef = MEC20DataModel.MBR_SENSORDEF_VWCECCOMPENSATE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, VWCECCompensateRef, reqValueVWCECCompensate);
                            commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        // Reads MBR_ECVWCCOMP_SEG_NUM registers from MBR_ECVWCCOMP_SEG0 as
                        // unsigned values, the block that SET_ECVWCCOMPDIVEC writes.
                        case ENUM_COMMAND_MEC20.GET_ECVWCCOMPDIVEC:
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_ECVWCCOMP_SEG0, 
                                MEC20DataModel.MBR_ECVWCCOMP_SEG_NUM);
                            DataUnion tmpDataECVWCCOMP;
                            for (int i = 0; i < MEC20DataModel.MBR_ECVWCCOMP_SEG_NUM; i++)
                            {
                                tmpDataECVWCCOMP = new DataUnion();
                                tmpDataECVWCCOMP.USHORT16_0 = registers[i];
                                commResponse.data.Add(tmpDataECVWCCOMP);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MEC20.SET_ECVWCCOMPDIVEC:
                            // Sized to MBR_ECVWCCOMP_SEG_NUM and filled in order from
                            // commRequest.data; missing items are sent as 0.
                            ushort[] reqValueECVWCCompseg = new ushort[MEC20DataModel.MBR_ECVWCCOMP_SEG_NUM];
                            for (int i = 0; i < commRequest.data.Count; i++)
                            {
                                reqValueECVWCCompseg[i] = commRequest.data[i].USHORT16_0;
                            }
                            ushort ECVWCCompsegRef = MEC20DataModel.MBR_ECVWCCOMP_SEG0;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, ECVWCCompsegRef, reqValueECVWCCompseg);
                            commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        // Reads MBR_ECVWCCOMP_COFF_NUM registers from MBR_ECVWCCOMP_COFF00 as
                        // unsigned values.
                        case ENUM_COMMAND_MEC20.GET_ECVWCCOMPCOFF:
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_ECVWCCOMP_COFF00, 
                                MEC20DataModel.MBR_ECVWCCOMP_COFF_NUM);
                            DataUnion tmpDataECVWCCOMPCOFF;
                            for (int i = 0; i < MEC20DataModel.MBR_ECVWCCOMP_COFF_NUM; i++)
                            {
                                tmpDataECVWCCOMPCOFF = new DataUnion();
                                tmpDataECVWCCOMPCOFF.USHORT16_0 = registers[i];
                                commResponse.data.Add(tmpDataECVWCCOMPCOFF);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MEC20.SET_ECVWCCOMPCOFF:
                            // Filled like the other coefficient write: any missing entries at the
                            // end of the block are written as 0.
                            ushort[] reqValueECVWCCompcoff = new ushort[MEC20DataModel.MBR_ECVWCCOMP_COFF_NUM];
                            for (int i = 0; i < commRequest.data.Count; i++)
                            {
                                reqValueECVWCCompcoff[i] = commRequest.data[i].USHORT16_0;
                            }

                            // Keeps the configured read timeout so it can be put back after the
                            // write.
                            int timeoutECCoffRef = master.Transport.ReadTimeout;
                            // Allows up to 2000 ms for the acknowledgement of this coefficient
                            // block, as for SET_EPCALIBSEGCOFF.
                            master.Transport.ReadTimeout = 2000;

                            ushort ECVWCCompCoffRef = MEC20DataModel.MBR_ECVWCCOMP_COFF00;
                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, ECVWCCompCoffRef, reqValueECVWCCompcoff);
                            }
                            finally
                            {
                                // Restores the configured timeout for the requests that follow.
                                master.Transport.ReadTimeout = timeoutECCoffRef;
                            }
                            
                            commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        // Reads the one register at MBR_SENSORDEF_TEMPSENSORSEL as an unsigned
                        // value.
                        case ENUM_COMMAND_MEC20.GET_TEMPSENSORSEL:
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_SENSORDEF_TEMPSENSORSEL, 1);
                            DataUnion tmpDataTempSensorFun;
                            for (int i = 0; i < 1; i++)
                            {
                                tmpDataTempSensorFun = new DataUnion();
                                tmpDataTempSensorFun.USHORT16_0 = registers[i];
                                commResponse.data.Add(tmpDataTempSensorFun);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.SET_TEMPSENSORSEL:
                            // Writes the temperature sensor selection register. It expects one
                            // data item, and an empty list sends 0.
                            ushort[] reqValueTempSensorSel = new ushort[1];
                            for (int i = 0; i < commRequest.data.Count; i++)
                            {
                                reqValueTempSensorSel[i] = commRequest.data[i].USHORT16_0;
                            }
                            ushort TempSensorSelRef = MEC20DataModel.MBR_SENSORDEF_TEMPSENSORSEL;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, TempSensorSelRef, reqValueTempSensorSel);
                            commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break; 

                        // Reads MBR_USART_NUM registers from MBR_USART_ADDRESS and reuses tmpData
                        // with the same signed cast as GET_MEASVALUE, so values of 32768 and above
                        // arrive negative.
                        case ENUM_COMMAND_MEC20.GET_USART:
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_USART_ADDRESS, MEC20DataModel.MBR_USART_NUM);
                            for (int i = 0; i < MEC20DataModel.MBR_USART_NUM; i++)
                            {
                                tmpData = new DataUnion();
                                tmpData.SHORT16_0 = (short)registers[i];
                                commResponse.data.Add(tmpData);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.SET_USART:
                            ushort[] reqUSARTConfig = new ushort[MEC20DataModel.MBR_USART_NUM];
                            // Loops over MBR_USART_NUM instead of data.Count, so commRequest.data
                            // must hold at least that many items. Fewer items throw before
                            // anything is sent, and the catch reports the error.
                            for (int i = 0; i < MEC20DataModel.MBR_USART_NUM; i++)
                            {
                                reqUSARTConfig[i] = commRequest.data[i].USHORT16_0;
                            }
                            ushort USARTConfigRef = MEC20DataModel.MBR_USART_ADDRESS;
                            // Both transport timeouts are saved because this case changes both of
                            // them.
                            int timeoutSetUsartWrite = master.Transport.WriteTimeout;
                            int timeoutSetUsartRead = master.Transport.ReadTimeout;
                            // Caps the write and the wait for the acknowledgement at 1000 ms each
                            // for this request. The port and modbusAddress used afterwards still
                            // come from deviceCommParams, whatever values were written here.
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, USARTConfigRef, reqUSARTConfig);
                            }
                            finally
                            {
                                // Restores both saved timeouts for the following requests.
                                master.Transport.WriteTimeout = timeoutSetUsartWrite;
                                master.Transport.ReadTimeout = timeoutSetUsartRead;
                            }
                            commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        // Reads MBR_DEVICE_NAMEVERSION_NUM registers from MBR_DEVICE_MODULENAME1
                        // with the signed cast. This switch has no write case for this block.
                        case ENUM_COMMAND_MEC20.GET_DEVICE_NAMEVERSION:
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_DEVICE_MODULENAME1,
                                MEC20DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            for (int i = 0; i < MEC20DataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                            {
                                tmpData = new DataUnion();
                                tmpData.SHORT16_0 = (short)registers[i];
                                commResponse.data.Add(tmpData);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        // Reads MBR_D_MODINFO_NUM registers from MBR_D_MODINFO_YYYY with the
                        // signed cast, the block that SET_MODINFO writes.
                        case ENUM_COMMAND_MEC20.GET_MODINFO:
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_D_MODINFO_YYYY, 
                                MEC20DataModel.MBR_D_MODINFO_NUM);
                            for (int i = 0; i < MEC20DataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                tmpData = new DataUnion();
                                tmpData.SHORT16_0 = (short)registers[i];
                                commResponse.data.Add(tmpData);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.SET_MODINFO:
                            ushort[] reqModInfo = new ushort[MEC20DataModel.MBR_D_MODINFO_NUM];
                            // Like SET_USART, it indexes data up to MBR_D_MODINFO_NUM, so shorter
                            // data fails before the write.
                            for (int i = 0; i < MEC20DataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                reqModInfo[i] = commRequest.data[i].USHORT16_0;
                            }
                            ushort ModInfoRef = MEC20DataModel.MBR_D_MODINFO_YYYY;
                            int timeoutModInfoWrite = master.Transport.WriteTimeout;
                            int timeoutModInfoRead = master.Transport.ReadTimeout;
                            // The same 1000 ms write and read limits as SET_USART apply to this
                            // exchange; the saved values are restored right after.
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, ModInfoRef, reqModInfo);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = timeoutModInfoWrite;
                                master.Transport.ReadTimeout = timeoutModInfoRead;
                            }
                            commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.SET_DEBUGENABLE_PASSWORD:
                            // Sized to MBR_D_DEBUGENABLE_PASSWORD_NUM and filled from
                            // commRequest.data. The block starting at MBR_D_DEBUGENABLE_PASSWORD1
                            // is only written here and has no read case.
                            ushort[] reqDebugPasswWord = new ushort[MEC20DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                            for (int i = 0; i < commRequest.data.Count; i++)
                            {
                                reqDebugPasswWord[i] = commRequest.data[i].USHORT16_0;
                            }
                            ushort DebugPassWordRef = MEC20DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, DebugPassWordRef, reqDebugPasswWord);
                            commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        // Reads MBR_DACCALIBIDX_NUM registers from MBR_DACCALIBIDX_VLOT as
                        // unsigned values.
                        case ENUM_COMMAND_MEC20.GET_DACCALIB:
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_DACCALIBIDX_VLOT,
                                MEC20DataModel.MBR_DACCALIBIDX_NUM);
                            DataUnion tmpDataDACCalib;
                            for (int i = 0; i < MEC20DataModel.MBR_DACCALIBIDX_NUM; i++)
                            {
                                tmpDataDACCalib = new DataUnion();
                                tmpDataDACCalib.USHORT16_0 = registers[i];
                                commResponse.data.Add(tmpDataDACCalib);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MEC20.SET_DACCALIB:
                            ushort reqValueDACCalib;
                            // Takes only the first data item, so an empty list throws and is
                            // reported as an error.
                            reqValueDACCalib = commRequest.data[0].USHORT16_0;
                            // The target address comes from the request's startReference instead
                            // of a constant, so the caller chooses which register of the block
                            // this single write changes.
                            ushort DACCalibRef = commRequest.startReference;
                            master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, DACCalibRef, reqValueDACCalib);
                            commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        // Reads MBR_DACMODE_NUM registers from MBR_DACMODE as unsigned values.
                        case ENUM_COMMAND_MEC20.GET_DACMODE:
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_DACMODE, MEC20DataModel.MBR_DACMODE_NUM);
                            DataUnion tmpDataDACMode;
                            for (int i = 0; i < MEC20DataModel.MBR_DACMODE_NUM; i++)
                            {
                                tmpDataDACMode = new DataUnion();
                                tmpDataDACMode.USHORT16_0 = registers[i];
                                commResponse.data.Add(tmpDataDACMode);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MEC20.SET_DACMODE:
                            ushort reqValueDACMode;
                            // Sends only data[0] as a function 6 write to MBR_DACMODE; any further
                            // items are ignored.
                            reqValueDACMode = commRequest.data[0].USHORT16_0;
                            master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_DACMODE, reqValueDACMode);
                            commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        // Reads the one register at MBR_SENSORNAME_SENSORNAME as an unsigned
                        // value.
                        case ENUM_COMMAND_MEC20.GET_SENSORNAME:
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_SENSORNAME_SENSORNAME, 1);
                            DataUnion tmpDataSensorName;
                            for (int i = 0; i < 1; i++)
                            {
                                tmpDataSensorName = new DataUnion();
                                tmpDataSensorName.USHORT16_0 = registers[i];
                                commResponse.data.Add(tmpDataSensorName);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MEC20.SET_SENSORNAME:
                            // Writes the single sensor name register with function 16. It expects
                            // one data item, and an empty list sends 0.
                            ushort[] reqValueSensorName = new ushort[1];
                            for (int i = 0; i < commRequest.data.Count; i++)
                            {
                                reqValueSensorName[i] = commRequest.data[i].USHORT16_0;
                            }
                            ushort SensorNameRef = MEC20DataModel.MBR_SENSORNAME_SENSORNAME;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, SensorNameRef, reqValueSensorName);
                            commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                    }
                }
                catch (TimeoutException e)
                {
                    // Reached once the transport's retries are used up. The response keeps
                    // errorCode -1 and carries the exception text after a leading space; a
                    // recurring request is tried again on its next turn.
                    commResponse.errorText = " " + e.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (Exception e)
                {
                    // Any other failure, such as an exception reply from the device, a port error
                    // or a data index out of range, is reported the same way, and the loop goes on
                    // to the next request.
                    commResponse.errorText = " " + e.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                finally
                {

                }
            }
            }
            finally
            {
            // Runs once the stop flag has been seen, or when an exception leaves the loop, and
            // frees the port, so a later DoWork run can open it again.
            comPort.Close();
            }
        }

        /// <summary>
        /// Only sets the flag. It does not wait for DoWork or interrupt a request on the line, so
        /// the port closes some time after this returns.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
        
    }
}
