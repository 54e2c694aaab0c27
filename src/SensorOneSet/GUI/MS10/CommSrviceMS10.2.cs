/*
 * Runs a Modbus RTU master over one serial port and turns queued requests into register reads and
 * writes on a single MS10 slave. Callers queue work through AddUserRequest, served first-in
 * first-out and sent once, and AddCommonRequest, which keeps one request per command and is cycled
 * round-robin whenever no user request is waiting. DoWork runs on a worker thread: it opens the
 * port, loops until RequestStop sets the volatile flag, and reports every outcome, success or
 * exception text, by raising MessageSend with a CommResponse. Both request lists are shared
 * between threads, and every access to them locks that list's SyncRoot. The three commands that
 * change transport timeouts restore them in a finally block before the next request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;
using System.Collections;
using Modbus.Device;              // Provided by NModbus.dll assembly

using Com.DrasaRen.SensorOneSet.Common;


namespace Com.DrasaRen.SensorOneSet.GUI.MS10
{
    /// <summary>
    /// One instance serves one device described by the DeviceCommParams passed to the constructor.
    /// Port settings, timeout and retry count are read once when DoWork starts, while modbusAddress
    /// is read again for every single request.
    /// </summary>
    public class CommSrviceMS10
    {
        // Thread signal. 
        public Thread sendthread;
        /// <summary>
        /// Set only by RequestStop and read only at the top of each DoWork loop pass. A stop
        /// therefore takes effect only after the request in progress has finished, including all of
        /// its timeouts and retries.
        /// </summary>
        private volatile bool _shouldStop;

        // Device property info
        DeviceCommParams deviceCommParams = null;

        /// <summary>
        /// Works as a FIFO: Add appends at the end and DoWork takes index 0 and removes it. Each
        /// user request is sent at most once, in arrival order, and always ahead of any common
        /// request.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();      // 用户自定义请求队列
        /// <summary>
        /// The shown code never removes entries from this list. DoWork reads them in turn through
        /// idx, so they form a repeating poll list. AddCommonRequest keeps at most one entry per
        /// command value.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();    // 公共请求队列

        



        #region Construct
        /// <summary>
        /// Only stores the parameters. Nothing is opened or checked here, so a bad port name or
        /// baud rate shows up only when DoWork calls Open.
        /// </summary>
        public CommSrviceMS10(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }
        #endregion

        // 用户请求任务
        public void AddUserRequest(CommRequest commRequest)
        {
            // Locks the same SyncRoot object that DoWork locks before it reads and removes index
            // 0. Without it, an add from another thread could interleave with the worker's
            // read-and-remove.
            lock (((ICollection)listUserRequest).SyncRoot)
            {
                // There is no duplicate check here. Queuing the same command twice sends it twice,
                // unlike the common list.
                listUserRequest.Add(commRequest);
            }
        }

        // 公共请求任务
        public void AddCommonRequest(CommRequest commRequest)
        {
            // Uses the same lock as DoWork's polling read, so the list cannot change while the
            // worker compares idx with Count.
            lock (((ICollection)listCommonRequest).SyncRoot)
            {
                // Duplicates are matched on the command value only; data, channel and
                // startReference are not compared. A second request with the same command but
                // different data is dropped, and the first keeps being polled. Example: adding
                // GET_MEASVALUE twice leaves one entry.
                IList list = listCommonRequest.Where(p => p.command == commRequest.command).ToList();
                if (list == null || list.Count == 0)
                {
                    // New commands go to the end of the list, and idx is not reset. A new entry is
                    // reached once the round gets past the entries ahead of it.
                    listCommonRequest.Add(commRequest);
                }
            }
        }



        #region Communication event management

        // Delegate Creation
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        // Delegate member
        public event MessageEventHandler MessageSend;
        // 待调用事件
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            // Handlers run synchronously on the caller's thread, which from DoWork is the worker
            // thread. The worker waits for every handler to return before it takes the next
            // request. A handler that touches Windows Forms controls has to marshal to the UI
            // thread itself. With no handler attached, the response is simply discarded. If a
            // handler throws while called from DoWork's try block, the catch there raises
            // MessageSend again with the exception text.
            if (MessageSend != null)
                MessageSend(sender, e);  // 触发事件// Invokes the delegates. 
        }
        #endregion


        #region Communication  process logic
        // This method that will be called when the thread is started
        public void DoWork()
        {
            // 通讯端口初始化
            SerialPort serialPort=null;
            // The SerialPort constructor only records the port name. Nothing touches the hardware
            // until Open is called.
            serialPort = new System.IO.Ports.SerialPort(deviceCommParams.commPort);
            serialPort.BaudRate = deviceCommParams.commBaudrate;
            serialPort.DataBits = deviceCommParams.commDatabits;
            serialPort.Parity = deviceCommParams.commParity;
            serialPort.StopBits = deviceCommParams.commStopbits;
            // Open throws if the port is missing or already in use. That call sits outside the try
            // block, so the exception leaves DoWork before the loop starts, and no MessageSend
            // event is raised for it.
            serialPort.Open();

            // 创建Modbus Master，参数-对应的通讯口
            IModbusSerialMaster mbSerialMaster = ModbusSerialMaster.CreateRtu(serialPort);
            // These transport settings apply to every request made on this master. ReadTimeout is
            // the per-attempt wait for a reply, in milliseconds. SET_EPCALIBSEGCOFF, SET_USART and
            // SET_MODINFO change it temporarily and put it back afterwards.
            mbSerialMaster.Transport.ReadTimeout = deviceCommParams.commTimeout;
            // The write timeout is fixed at 2000 ms whatever the parameters say. SET_USART and
            // SET_MODINFO lower it to 1000 ms for their own write only.
            mbSerialMaster.Transport.WriteTimeout = 2000;
            // After a failed attempt NModbus tries again this many times, waiting 50 ms between
            // attempts. A silent device therefore costs about (Retries + 1) × ReadTimeout per
            // request. Example: ReadTimeout 500 and Retries 2 give about 1.5 s plus two 50 ms
            // waits before the TimeoutException reaches the catch below.
            mbSerialMaster.Transport.Retries = deviceCommParams.commRetryCount;
            mbSerialMaster.Transport.WaitToRetryMilliseconds = 50;

            // Position of the next entry to poll in listCommonRequest. It persists across loop
            // passes, so user requests that interrupt the poll do not restart the round. Example:
            // with three common requests, idx goes 0, 1, 2 and wraps back to 0 after the third is
            // taken.
            int idx = 0;
            // This is the only place the stop flag is read. The current exchange and its event
            // always complete before the loop notices a stop.
            while (!_shouldStop)
            {
                // Reset on every pass. It holds the registers returned by whichever read case
                // runs.
                ushort[] data=null;

                // 获取请求
                CommRequest request = null;
                // User requests come first. While one is waiting, the common list is not consulted
                // on this pass, so a steady stream of user requests pauses the polling.
                lock (((ICollection)listUserRequest).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        // Read and removed under one lock. Once removed, the request is never put
                        // back, even if its exchange fails.
                        request = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }

                // Only when no user request was taken does the worker fall back to the poll list.
                if (request == null)
                {
                    lock (((ICollection)listCommonRequest).SyncRoot)
                    {
                        if (this.listCommonRequest.Count > 0)
                        {
                            // Post-increment reads the entry at idx and then advances. The entry
                            // stays in the list, so it is sent again on the next round.
                            request = listCommonRequest[idx++];

                            // 全部发送一遍   
                            if (idx >= listCommonRequest.Count)
                            {
                                // Wraps to the start once the last entry has been taken. Example
                                // with two entries: taking index 1 leaves idx at 2, which equals
                                // Count, so idx is reset to 0.
                                idx = 0;
                            }
                        }
                    }
                }

                // Reached when both lists are empty.
                if (request == null)
                {
                    // The 10 ms pause keeps the idle loop from spinning a CPU core. It also means
                    // a newly added request is noticed roughly within 10 ms.
                    Thread.Sleep(10);
                    continue;
                }

                // 获取数据
                CommResponse response = new CommResponse();
                // The command is copied into the response so handlers can tell which request an
                // event answers, for both success and error events.
                response.command = request.command;
                // Preset to -1. Every success path sets 0 just before raising the event, and an
                // exception skips that step, so error events carry -1.
                response.errorCode = -1;
                // The try covers the whole switch. Any exception from the Modbus exchange, or from
                // indexing request.data, becomes an error event, and the loop carries on with the
                // next request.
                try
                {
                    // Commands with no matching case fall out of the switch silently: nothing is
                    // sent and no event is raised.
                    switch ((ENUM_COMMAND_MS10)request.command)
                    {
                        case ENUM_COMMAND_MS10.GET_MEASVALUE:
                            // This is the only case that uses ReadInputRegisters (Modbus function
                            // 04); every other read uses holding registers (function 03). It reads
                            // CHANNEL_TOTALNUM_SNRINPUT registers starting at MBR_MEASVALUE_CHN0
                            // in one exchange.
                            data = mbSerialMaster.ReadInputRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.MBR_MEASVALUE_CHN0, MS10DataModel.CHANNEL_TOTALNUM_SNRINPUT);                            
                            DataUnion dataTmp= new DataUnion();                                                            
                            for (int i = 0; i < MS10DataModel.CHANNEL_TOTALNUM_SNRINPUT; i++)
                            {
                                dataTmp = new DataUnion();
                                // The cast reinterprets the 16 bits as signed. For example, 0xFFF6
                                // becomes -10 and 0x0064 stays 100, so negative readings reach the
                                // handler with the right sign.
                                dataTmp.SHORT16_0 = (short)data[i];
                                response.data.Add(dataTmp);
                            }
                            // The success text is looked up by key through ResourceManager, so it
                            // follows the current UI culture.
                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;
                            // By this point response.data holds one entry per channel, in register
                            // order.
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;



                        case ENUM_COMMAND_MS10.GET_TEMPCALIB:
                            // Reads REG_ENGCALIB_TEMPNUM holding registers from REG_ENGCALIB_TEMP.
                            // The values are kept unsigned in USHORT16_0, unlike the measurement
                            // values.
                            data = mbSerialMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.REG_ENGCALIB_TEMP, MS10DataModel.REG_ENGCALIB_TEMPNUM);                            
                            dataTmp = new DataUnion();                                                            
                            for (int i = 0; i < MS10DataModel.REG_ENGCALIB_TEMPNUM; i++)
                            {
                                dataTmp = new DataUnion();
                                dataTmp.USHORT16_0 = data[i];
                                response.data.Add(dataTmp);
                            }
                            // This case sets a fixed literal text rather than doing a resource
                            // lookup, so the text does not change with the UI culture.
                            response.errorText = "读取温度校准成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MS10.SET_TEMPCALIB:
                            // The array is sized to the register count, but the copy runs over
                            // request.data.Count. Slots the caller does not supply stay 0 and are
                            // written as 0. Example: with four registers and two values, the
                            // device receives v0, v1, 0, 0. More values than registers throw
                            // before anything is sent.
                            ushort[] setDataTempCalib = new System.UInt16[MS10DataModel.REG_ENGCALIB_TEMPNUM];
                            IList<DataUnion> dataListTempCalib = request.data;
                            for (int i = 0, iMax = dataListTempCalib.Count; i < iMax; i++)
                            {
                                DataUnion dataTmpReq = dataListTempCalib[i];
                                setDataTempCalib[i] = dataTmpReq.USHORT16_0;
                            }

                            ushort setAddress = MS10DataModel.REG_ENGCALIB_TEMP;
                            // The whole block is written in one function 16 request starting at
                            // REG_ENGCALIB_TEMP. The device sees all values change together.
                            mbSerialMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, setAddress, setDataTempCalib);
                            response.errorText = "设置温度校准成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response)); 
                            break;



                        // Reads two holding registers starting at REG_SNRUSRCFG_AQ0PARAMTYPE, with
                        // the count given as a literal rather than a model constant.
                        case ENUM_COMMAND_MS10.GET_AQPARAMTYPE:
                            data = mbSerialMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.REG_SNRUSRCFG_AQ0PARAMTYPE, (ushort)2);
                            dataTmp = new DataUnion();                                                            
                            for (int i = 0; i < MS10DataModel.REG_AQPARAMTYPE_NUM; i++)
                            {
                                dataTmp = new DataUnion();
                                dataTmp.USHORT16_0 = data[i];
                                response.data.Add(dataTmp);
                            }
                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MS10.SET_AQPARAMTYPE:
                            // The buffer is fixed at two registers, written from
                            // REG_SNRUSRCFG_AQ0PARAMTYPE. If the request supplies only one value,
                            // the second register is written as 0.
                            ushort[] setDataAQParamType = new System.UInt16[2];
                            IList<DataUnion> dataListAQParamType = request.data;
                            for (int i = 0, iMax = dataListAQParamType.Count; i < iMax; i++)
                            {
                                DataUnion dataTmpReq = dataListAQParamType[i];
                                setDataAQParamType[i] = dataTmpReq.USHORT16_0;
                            }

                            ushort setAddressAQParamType = MS10DataModel.REG_SNRUSRCFG_AQ0PARAMTYPE;
                            mbSerialMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, setAddressAQParamType, setDataAQParamType);
                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS"); response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;



                        case ENUM_COMMAND_MS10.GET_EPCALIBSEG:
                            // Reads all MBR_VWCUDF_SEG_NUM segment registers from MBR_VWCUDF_SEG0
                            // in a single request, so a handler receives the whole set at once.
                            data = mbSerialMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.MBR_VWCUDF_SEG0, MS10DataModel.MBR_VWCUDF_SEG_NUM);
                            dataTmp = new DataUnion();
                            for (int i = 0; i < MS10DataModel.MBR_VWCUDF_SEG_NUM; i++)
                            {
                                dataTmp = new DataUnion();
                                dataTmp.USHORT16_0 = data[i];
                                response.data.Add(dataTmp);
                            }
                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MS10.SET_EPCALIBSEG:
                            // Rewrites the full segment block starting at MBR_VWCUDF_SEG0. The
                            // same zero padding applies: registers beyond request.data.Count are
                            // written as 0.
                            ushort[] setDataEpSeg = new System.UInt16[MS10DataModel.MBR_VWCUDF_SEG_NUM];
                            IList<DataUnion> dataListEpSeg = request.data;
                            for (int i = 0, iMax = dataListEpSeg.Count; i < iMax; i++)
                            {
                                DataUnion dataTmpReq = dataListEpSeg[i];
                                setDataEpSeg[i] = dataTmpReq.USHORT16_0;
                            }

                            ushort setEpSegAddress = MS10DataModel.MBR_VWCUDF_SEG0;
                            mbSerialMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, setEpSegAddress, setDataEpSeg);
                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS"); response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;



                        case ENUM_COMMAND_MS10.GET_EPCALIBSEGCOFF:
                            // Reads the coefficient block of MBR_VWCUDF_COFF_NUM registers from
                            // MBR_VWCUDF_COFF00 in one exchange.
                            data = mbSerialMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.MBR_VWCUDF_COFF00, MS10DataModel.MBR_VWCUDF_COFF_NUM);
                            dataTmp = new DataUnion();                                                            
                            for (int i = 0; i < MS10DataModel.MBR_VWCUDF_COFF_NUM; i++)
                            {
                                dataTmp = new DataUnion();
                                dataTmp.USHORT16_0 = data[i];
                                response.data.Add(dataTmp);
                            }
                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MS10.SET_EPCALIBSEGCOFF:
                            // The coefficient buffer covers the whole block, and unsupplied
                            // entries are written as 0, as in the other block writes.
                            ushort[] setDataEpSegCoff = new System.UInt16[MS10DataModel.MBR_VWCUDF_COFF_NUM];
                            IList<DataUnion> dataListEpSegCoff = request.data;
                            for (int i = 0, iMax = dataListEpSegCoff.Count; i < iMax; i++)
                            {
                                DataUnion dataTmpReq = dataListEpSegCoff[i];
                                setDataEpSegCoff[i] = dataTmpReq.USHORT16_0;
                            }


                            // 设置分段多项式系数时，效率比较慢（需要等）
                            int nTimeout = mbSerialMaster.Transport.ReadTimeout;
                            // The current read timeout is saved and then raised to 2000 ms for
                            // this write only, so the device's reply to this write is awaited that
                            // long on each attempt. Retries still apply on top of that, and
                            // WriteTimeout stays at its setup value.
                            mbSerialMaster.Transport.ReadTimeout = 2000;

                            ushort setEpSegCoffAddress = MS10DataModel.MBR_VWCUDF_COFF00;
                            try
                            {
                                mbSerialMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, setEpSegCoffAddress, setDataEpSegCoff);
                            }
                            finally
                            {
                                // This restore runs whether or not the write succeeds. Every later request
                                // depends on the timeout being back at the user's value.
                                mbSerialMaster.Transport.ReadTimeout = nTimeout;
                            }

                            // The success fields are set only after the write returns. A timeout
                            // skips them, leaving errorCode at -1, and the timeout has already
                            // been restored by the finally.
                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS"); response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;

                        case ENUM_COMMAND_MS10.GET_FACTORYRAWAD:
                            // Reads MBR_FACTORYMEAS_NUM registers from
                            // MBR_FACTORYMEAS_MSFACTORYRAWAD as unsigned raw values and passes
                            // them to the handler unchanged.
                            data = mbSerialMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD, MS10DataModel.MBR_FACTORYMEAS_NUM);
                            dataTmp = new DataUnion();                                                            
                            for (int i = 0; i < MS10DataModel.MBR_FACTORYMEAS_NUM; i++)
                            {
                                dataTmp = new DataUnion();
                                dataTmp.USHORT16_0 = data[i];
                                response.data.Add(dataTmp);
                            }
                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;
                            
                            // One event per poll of this command. If it sits in the common list,
                            // handlers get a fresh block on every round.
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;

                        case ENUM_COMMAND_MS10.GET_ECCALIB:
                            // Reads REG_ECCALIB_ECNUM registers starting at REG_ECCALIB_EC0.
                            data = mbSerialMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.REG_ECCALIB_EC0, MS10DataModel.REG_ECCALIB_ECNUM);
                            dataTmp = new DataUnion();
                            // The loop is bounded by data.Length rather than the constant, so
                            // response.data gets exactly as many entries as the master returned.
                            for (int i = 0; i < data.Length; i++)
                            {
                                dataTmp = new DataUnion();
                                dataTmp.USHORT16_0 = data[i];
                                response.data.Add(dataTmp);
                            }
                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MS10.SET_ECCALIB:
                            // One-slot buffer. An empty request.data leaves it at 0, and 0 is
                            // written. More than one value throws before anything is sent.
                            ushort[] setDataEcCalib = new System.UInt16[1];
                            int channel = request.channel;
                            IList<DataUnion> dataListSetEc = request.data;
                            for (int i = 0, iMax = dataListSetEc.Count; i < iMax; i++)
                            {
                                DataUnion dataTmpReq = dataListSetEc[i];
                                setDataEcCalib[i] = dataTmpReq.USHORT16_0;
                            }

                            // The target register is the block base plus the request's channel.
                            // Example: channel 2 writes register REG_ECCALIB_EC0 + 2, and channel
                            // 0 writes the base itself.
                            ushort setEcCalibAddress = (ushort)(MS10DataModel.REG_ECCALIB_EC0 + (ushort)channel);
                            // WriteSingleRegister (function 06) sends only element 0, so only that
                            // one channel's register changes on the device.
                            mbSerialMaster.WriteSingleRegister((byte)deviceCommParams.modbusAddress, setEcCalibAddress, setDataEcCalib[0]);
                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS"); response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;

                        case ENUM_COMMAND_MS10.GET_ENGCALIBAIR:
                            // Reads the single register MBR_ENGCALIB_AIR. The loop of one keeps
                            // the response in the same list shape as the block reads.
                            data = mbSerialMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.MBR_ENGCALIB_AIR, 1);
                            dataTmp = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                dataTmp = new DataUnion();
                                dataTmp.USHORT16_0 = data[i];
                                response.data.Add(dataTmp);
                            }
                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MS10.SET_ENGCALIBAIR:
                            // A single value, but written with WriteMultipleRegisters (function
                            // 16) and a count of one, not function 06. An empty request.data
                            // writes 0.
                            ushort[] setDataEngCalibAir = new System.UInt16[1];
                            IList<DataUnion> dataListEngCalibAir = request.data;
                            for (int i = 0, iMax = dataListEngCalibAir.Count; i < iMax; i++)
                            {
                                DataUnion dataTmpReq = dataListEngCalibAir[i];
                                setDataEngCalibAir[i] = dataTmpReq.USHORT16_0;
                            }

                            ushort setEngCalibAirAddress = MS10DataModel.MBR_ENGCALIB_AIR;
                            mbSerialMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, setEngCalibAirAddress, setDataEngCalibAir);
                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS"); response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;

                        case ENUM_COMMAND_MS10.GET_ENGCALIBWATER:
                            // Reads the single register MBR_ENGCALIB_WATER as an unsigned value.
                            data = mbSerialMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.MBR_ENGCALIB_WATER, 1);
                            dataTmp = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                dataTmp = new DataUnion();
                                dataTmp.USHORT16_0 = data[i];
                                response.data.Add(dataTmp);
                            }
                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MS10.SET_ENGCALIBWATER:
                            // Writes one value to MBR_ENGCALIB_WATER with function 16. A missing
                            // value is written as 0, and a second value throws before sending.
                            ushort[] setDataMsCalibWater = new System.UInt16[1];
                            IList<DataUnion> dataListMsCalibWater = request.data;
                            for (int i = 0, iMax = dataListMsCalibWater.Count; i < iMax; i++)
                            {
                                DataUnion dataTmpReq = dataListMsCalibWater[i];
                                setDataMsCalibWater[i] = dataTmpReq.USHORT16_0;
                            }

                            ushort setMsCalibWaterAddress = MS10DataModel.MBR_ENGCALIB_WATER;
                            mbSerialMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, setMsCalibWaterAddress, setDataMsCalibWater);
                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS"); response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;


                        case ENUM_COMMAND_MS10.GET_SENSORTYPE:
                            // Reads the single register MBR_SENSORDEF_SENSORTYPE. Its value is
                            // passed on as a raw unsigned number.
                            data = mbSerialMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.MBR_SENSORDEF_SENSORTYPE, 1);
                            dataTmp = new DataUnion();                                                            
                            for (int i = 0; i < 1; i++)
                            {
                                dataTmp = new DataUnion();
                                dataTmp.USHORT16_0 = data[i];
                                response.data.Add(dataTmp);
                            }
                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MS10.SET_SENSORTYPE:
                            // Writes one value to MBR_SENSORDEF_SENSORTYPE. The same one-slot
                            // rules apply: none supplied sends 0, and more than one throws into
                            // the catch.
                            ushort[] setDataSensorType = new System.UInt16[1];
                            IList<DataUnion> dataListSensorType = request.data;
                            for (int i = 0, iMax = dataListSensorType.Count; i < iMax; i++)
                            {
                                DataUnion dataTmpReq = dataListSensorType[i];
                                setDataSensorType[i] = dataTmpReq.USHORT16_0;
                            }

                            ushort setSensorTypeAddress = MS10DataModel.MBR_SENSORDEF_SENSORTYPE;
                            mbSerialMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, setSensorTypeAddress, setDataSensorType);
                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS"); response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response)); 
                            break;


                        case ENUM_COMMAND_MS10.GET_OUTPUTTYPE:
                            // Reads the single register MBR_SENSORDEF_OUTPUTTYPE.
                            data = mbSerialMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);
                            dataTmp = new DataUnion();                                                            
                            for (int i = 0; i < 1; i++)
                            {
                                dataTmp = new DataUnion();
                                dataTmp.USHORT16_0 = data[i];
                                response.data.Add(dataTmp);
                            }
                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MS10.SET_OUTPUTTYPE:
                            // Writes one value to MBR_SENSORDEF_OUTPUTTYPE with function 16. It
                            // uses the same one-slot buffer as the other single-register writes.
                            ushort[] setDataOutputType = new System.UInt16[1];
                            IList<DataUnion> dataListOutputType = request.data;
                            for (int i = 0, iMax = dataListOutputType.Count; i < iMax; i++)
                            {
                                DataUnion dataTmpReq = dataListOutputType[i];
                                setDataOutputType[i] = dataTmpReq.USHORT16_0;
                            }

                            ushort setOutputTypeAddress = MS10DataModel.MBR_SENSORDEF_OUTPUTTYPE;
                            mbSerialMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, setOutputTypeAddress, setDataOutputType);
                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS"); response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response)); 
                            break;


                        case ENUM_COMMAND_MS10.GET_MSUPPERRANGE:
                            // Reads the single register MBR_SENSORDEF_MSUPPERRANGE as an unsigned
                            // value.
                            data = mbSerialMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.MBR_SENSORDEF_MSUPPERRANGE, 1);
                            dataTmp = new DataUnion();                                                            
                            for (int i = 0; i < 1; i++)
                            {
                                dataTmp = new DataUnion();
                                dataTmp.USHORT16_0 = data[i];
                                response.data.Add(dataTmp);
                            }
                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MS10.SET_MSUPPERRANGE:
                            // Writes one value to MBR_SENSORDEF_MSUPPERRANGE. An empty
                            // request.data sends 0.
                            ushort[] setDataMsUpperRange = new System.UInt16[1];
                            IList<DataUnion> dataListMsUpperRange = request.data;
                            for (int i = 0, iMax = dataListMsUpperRange.Count; i < iMax; i++)
                            {
                                DataUnion dataTmpReq = dataListMsUpperRange[i];
                                setDataMsUpperRange[i] = dataTmpReq.USHORT16_0;
                            }

                            ushort setMsUpperRangeAddress = MS10DataModel.MBR_SENSORDEF_MSUPPERRANGE;
                            mbSerialMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, setMsUpperRangeAddress, setDataMsUpperRange);
                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS"); response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response)); 
                            break;


                        case ENUM_COMMAND_MS10.GET_SOILTYPE:
                            // Reads the single register MBR_SOILTYPE. The count is cast explicitly
                            // to ushort, but the request is the same as the other one-register
                            // reads.
                            data = mbSerialMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.MBR_SOILTYPE, (ushort)1);
                            dataTmp = new DataUnion();                                                            
                            for (int i = 0; i < 1; i++)
                            {
                                dataTmp = new DataUnion();
                                dataTmp.USHORT16_0 = data[i];
                                response.data.Add(dataTmp);
                            }
                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MS10.SET_SOILTYPE:
                            // Writes one value to MBR_SOILTYPE with function 16, using the
                            // one-slot buffer.
                            ushort[] setDataSoilType = new System.UInt16[1];
                            IList<DataUnion> dataListSoilType = request.data;
                            for (int i = 0, iMax = dataListSoilType.Count; i < iMax; i++)
                            {
                                DataUnion dataTmpReq = dataListSoilType[i];
                                setDataSoilType[i] = dataTmpReq.USHORT16_0;
                            }

                            ushort setSoilTypeAddress = MS10DataModel.MBR_SOILTYPE;
                            mbSerialMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, setSoilTypeAddress, setDataSoilType);
                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS"); response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response)); 
                            break;

                        case ENUM_COMMAND_MS10.GET_ECUPPERRANGE:
                            // Reads the single register MBR_SENSORDEF_ECUPPERRANGE.
                            data = mbSerialMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.MBR_SENSORDEF_ECUPPERRANGE, (ushort)1);
                            dataTmp = new DataUnion();                                                            
                            for (int i = 0; i < 1; i++)
                            {
                                dataTmp = new DataUnion();
                                dataTmp.USHORT16_0 = data[i];
                                response.data.Add(dataTmp);
                            }
                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MS10.SET_ECUPPERRANGE:
                            // The buffer filled here is written to MBR_SENSORDEF_ECUPPERRANGE at
                            // the write below. An empty request sends 0.
                            ushort[] setDataMsUpperRange2 = new System.UInt16[1];
                            IList<DataUnion> dataListMsUpperRange2 = request.data;
                            for (int i = 0, iMax = dataListMsUpperRange2.Count; i < iMax; i++)
                            {
                                DataUnion dataTmpReq = dataListMsUpperRange2[i];
                                setDataMsUpperRange2[i] = dataTmpReq.USHORT16_0;
                            }

                            ushort setECUpperRangeAddress = MS10DataModel.MBR_SENSORDEF_ECUPPERRANGE;
                            mbSerialMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, setECUpperRangeAddress, setDataMsUpperRange2);
                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS"); response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response)); 
                            break;

                        case ENUM_COMMAND_MS10.GET_VWCECCOMPENSATE:
                            // Reads the single register MBR_SENSORDEF_VWCECCOMPENSATE as an
                            // unsigned value.
                            data = mbSerialMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.MBR_SENSORDEF_VWCECCOMPENSATE, (ushort)1);
                            dataTmp = new DataUnion();                                                            
                            for (int i = 0; i < 1; i++)
                            {
                                dataTmp = new DataUnion();
                                dataTmp.USHORT16_0 = data[i];
                                response.data.Add(dataTmp);
                            }
                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MS10.SET_VWCECCOMPENSATE:
                            // Writes one value to MBR_SENSORDEF_VWCECCOMPENSATE with function 16,
                            // with the same zero default when no value is supplied.
                            ushort[] setDataVwcEcCompensate = new System.UInt16[1];
                            IList<DataUnion> dataListVwcEcCompensate = request.data;
                            for (int i = 0, iMax = dataListVwcEcCompensate.Count; i < iMax; i++)
                            {
                                DataUnion dataTmpReq = dataListVwcEcCompensate[i];
                                setDataVwcEcCompensate[i] = dataTmpReq.USHORT16_0;
                            }

                            ushort  setVwcEcCompensateAddress = MS10DataModel.MBR_SENSORDEF_VWCECCOMPENSATE;
                            mbSerialMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, setVwcEcCompensateAddress, setDataVwcEcCompensate);
                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS"); response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response)); 
                            break;


                        case ENUM_COMMAND_MS10.GET_TEMPSENSORSEL:
                            // Reads the single register MBR_SENSORDEF_TEMPSENSORSEL.
                            data = mbSerialMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.MBR_SENSORDEF_TEMPSENSORSEL, (ushort)1);
                            dataTmp = new DataUnion();                                                            
                            for (int i = 0; i < 1; i++)
                            {
                                dataTmp = new DataUnion();
                                dataTmp.USHORT16_0 = data[i];
                                response.data.Add(dataTmp);
                            }
                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MS10.SET_TEMPSENSORSEL:
                            // Writes one value to MBR_SENSORDEF_TEMPSENSORSEL. More than one
                            // supplied value throws before the exchange, and the catch reports it.
                            ushort[] setDataTempSensorSel = new System.UInt16[1];
                            IList<DataUnion> dataListTempSensorSel = request.data;
                            for (int i = 0, iMax = dataListTempSensorSel.Count; i < iMax; i++)
                            {
                                DataUnion dataTmpReq = dataListTempSensorSel[i];
                                setDataTempSensorSel[i] = dataTmpReq.USHORT16_0;
                            }

                            ushort  setTempSensorSelAddress = MS10DataModel.MBR_SENSORDEF_TEMPSENSORSEL;
                            mbSerialMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, setTempSensorSelAddress, setDataTempSensorSel);
                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS"); response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response)); 
                            break;


                        case ENUM_COMMAND_MS10.GET_USART:
                            // Reads MBR_USART_NUM registers from MBR_USART_ADDRESS. They are
                            // stored in the signed field SHORT16_0, so values at or above 0x8000
                            // reach handlers as negative numbers.
                            data = mbSerialMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.MBR_USART_ADDRESS, MS10DataModel.MBR_USART_NUM);
                            for (int i = 0; i < MS10DataModel.MBR_USART_NUM; i++)
                            {
                                dataTmp = new DataUnion();
                                dataTmp.SHORT16_0 = (short)data[i];
                                response.data.Add(dataTmp);
                            }
                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MS10.SET_USART:
                            ushort[] setDataUsart = new System.UInt16[MS10DataModel.MBR_USART_NUM];
                            IList<DataUnion> dataListUsart = request.data;
                            // This loop is bounded by the constant, not by request.data.Count.
                            // request.data must hold at least MBR_USART_NUM entries; indexing past
                            // its end throws before anything is sent. Any extra entries are
                            // ignored.
                            for (int i = 0; i < MS10DataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion dataTmpReq = dataListUsart[i];
                                setDataUsart[i] = dataTmpReq.USHORT16_0;
                            }

                            ushort setUsartAddress = MS10DataModel.MBR_USART_ADDRESS;

                            int nWriteTimeout = mbSerialMaster.Transport.WriteTimeout;
                            int nReadTimeout = mbSerialMaster.Transport.ReadTimeout;
                            // Both timeouts are set to 1000 ms for this write only, so a missing
                            // reply fails after about a second per attempt. The saved values are
                            // restored in the finally even when the write throws, so later
                            // requests run with the setup values.
                            mbSerialMaster.Transport.WriteTimeout = 1000;
                            mbSerialMaster.Transport.ReadTimeout = 1000;
                            try
                            {
                                mbSerialMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, setUsartAddress, setDataUsart);
                            }
                            finally
                            {
                                mbSerialMaster.Transport.WriteTimeout = nWriteTimeout;
                                mbSerialMaster.Transport.ReadTimeout = nReadTimeout;
                            }


                            // Reached only when the write returned without an exception.
                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS"); response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response)); 
                            break;


                        case ENUM_COMMAND_MS10.GET_DEVICE_NAMEVERSION:
                            // Reads MBR_DEVICE_NAMEVERSION_NUM registers from
                            // MBR_DEVICE_MODULENAME1 into signed fields. Turning them into text is
                            // left to the handler.
                            data = mbSerialMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.MBR_DEVICE_MODULENAME1, MS10DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            for (int i = 0; i < MS10DataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                            {
                                dataTmp = new DataUnion();
                                dataTmp.SHORT16_0 = (short)data[i];
                                response.data.Add(dataTmp);
                            }
                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;

                        case ENUM_COMMAND_MS10.GET_MODINFO:
                            // Reads MBR_D_MODINFO_NUM registers from MBR_D_MODINFO_YYYY in one
                            // request, into signed fields.
                            data = mbSerialMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.MBR_D_MODINFO_YYYY, MS10DataModel.MBR_D_MODINFO_NUM);
                            for (int i = 0; i < MS10DataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                dataTmp = new DataUnion();
                                dataTmp.SHORT16_0 = (short)data[i];
                                response.data.Add(dataTmp);
                            }
                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response)); 
                            break;
                        case ENUM_COMMAND_MS10.SET_MODINFO:
                            // As in SET_USART, exactly MBR_D_MODINFO_NUM values are taken from
                            // request.data. A shorter list throws before sending, and extra values
                            // are ignored.
                            ushort[] setDataModInfo = new System.UInt16[MS10DataModel.MBR_D_MODINFO_NUM];
                            IList<DataUnion> dataListModInfo = request.data;
                            for (int i = 0; i < MS10DataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion dataTmpReq = dataListModInfo[i];
                                setDataModInfo[i] = dataTmpReq.USHORT16_0;
                            }

                            ushort setModInfoAddress = MS10DataModel.MBR_D_MODINFO_YYYY;

                            int nWriteTimeout2 = mbSerialMaster.Transport.WriteTimeout;
                            int nReadTimeout2 = mbSerialMaster.Transport.ReadTimeout;
                            // Same temporary 1000 ms timeouts as SET_USART, restored once the
                            // write ends.
                            mbSerialMaster.Transport.WriteTimeout = 1000;
                            mbSerialMaster.Transport.ReadTimeout = 1000;
                            try
                            {
                                mbSerialMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, setModInfoAddress, setDataModInfo);
                            }
                            finally
                            {
                                // Restores both timeouts whether the write succeeded or threw, so
                                // the next request uses the setup values.
                                mbSerialMaster.Transport.WriteTimeout = nWriteTimeout2;
                                mbSerialMaster.Transport.ReadTimeout = nReadTimeout2;
                            }

                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS"); response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;



                        case ENUM_COMMAND_MS10.SET_DEBUGENABLE_PASSWORD:
                            // This switch has a write case for this block but no read case. The
                            // buffer holds MBR_D_DEBUGENABLE_PASSWORD_NUM registers written from
                            // MBR_D_DEBUGENABLE_PASSWORD1, and unsupplied slots are sent as 0.
                            ushort[] setDataDebugEnablePwd = new System.UInt16[MS10DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                            IList<DataUnion> dataListDebugEnablePwd = request.data;
                            for (int i = 0, iMax = dataListDebugEnablePwd.Count; i < iMax; i++)
                            {
                                DataUnion dataTmpReq = dataListDebugEnablePwd[i];
                                setDataDebugEnablePwd[i] = dataTmpReq.USHORT16_0;
                            }

                            ushort setDebugEnablePwdAddress = MS10DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                            mbSerialMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, setDebugEnablePwdAddress, setDataDebugEnablePwd);
                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS"); response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;


                        case ENUM_COMMAND_MS10.GET_DACCALIB:
                            // Reads MBR_DACCALIBIDX_NUM registers starting at MBR_DACCALIBIDX_VLOT
                            // as unsigned values.
                            data = mbSerialMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.MBR_DACCALIBIDX_VLOT, MS10DataModel.MBR_DACCALIBIDX_NUM);
                            dataTmp = new DataUnion();
                            for (int i = 0; i < MS10DataModel.MBR_DACCALIBIDX_NUM; i++)
                            {
                                dataTmp = new DataUnion();
                                dataTmp.USHORT16_0 = data[i];
                                response.data.Add(dataTmp);
                            }
                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        
                        case ENUM_COMMAND_MS10.SET_DACCALIB:
                            ushort  setDataDaccabilb;
                            IList<DataUnion> dataListDaccalib = request.data;
                            // Only the first entry of request.data is used. An empty list throws
                            // here and is reported as an error event, with nothing sent.
                            setDataDaccabilb = dataListDaccalib[0].USHORT16_0;
                            
                            // Unlike the other writes, the target register comes from the
                            // request's startReference, cast to ushort, so the caller chooses
                            // which register is written.
                            ushort  setDaccabilbAddress = (ushort)request.startReference;
                            // Function 06 changes that one register only.
                            mbSerialMaster.WriteSingleRegister((byte)deviceCommParams.modbusAddress, setDaccabilbAddress, setDataDaccabilb);

                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS"); response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;



                        case ENUM_COMMAND_MS10.GET_DACMODE:
                            // Reads MBR_DACMODE_NUM registers from MBR_DACMODE.
                            data = mbSerialMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.MBR_DACMODE, MS10DataModel.MBR_DACMODE_NUM);
                            dataTmp = new DataUnion();
                            for (int i = 0; i < MS10DataModel.MBR_DACMODE_NUM; i++)
                            {
                                dataTmp = new DataUnion();
                                dataTmp.USHORT16_0 = data[i];
                                response.data.Add(dataTmp);
                            }
                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        
                        case ENUM_COMMAND_MS10.SET_DACMODE:
                            ushort  setDataDacMode;
                            IList<DataUnion> dataListDacMode = request.data;
                            // Takes only the first value of request.data. An empty list throws
                            // before sending.
                            setDataDacMode = dataListDacMode[0].USHORT16_0;
                            
                            ushort  setDacModeAddress = MS10DataModel.MBR_DACMODE;
                            // Writes that one value to MBR_DACMODE with function 06.
                            mbSerialMaster.WriteSingleRegister((byte)deviceCommParams.modbusAddress, setDacModeAddress, setDataDacMode);

                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS"); response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                    }
                }
                catch (TimeoutException exTimeout)
                {
                    // Reached after every retry has timed out. The message is prefixed with a
                    // space, and errorCode stays -1. The loop does not resend: a user request is
                    // lost, while a common request comes round again on the next poll.
                    response.errorText=" "+exTimeout.Message; 
                    OnMessageSend(this, new MessageEventArgs(response));
                }
                catch (Exception ex)
                {
                    // Catches everything else, including Modbus slave exception replies and index
                    // errors from a request.data of the wrong length. The event has the same shape
                    // as a timeout event.
                    response.errorText = " " + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(response));
                }
            }

            // Reached only after RequestStop, once the last request has finished. The port is
            // closed on the worker thread.
            serialPort.Close();
        }


        // Volatile is used as hint to the compiler that this data 
        // member will be accessed by multiple threads. 
        public void RequestStop()
        {
            // Returns at once and does not wait for the worker. Nothing in this class sets the
            // flag back to false, so a later DoWork call on this instance opens the port, skips
            // the loop and closes the port again.
            _shouldStop = true;
        }
        #endregion
    }
}
