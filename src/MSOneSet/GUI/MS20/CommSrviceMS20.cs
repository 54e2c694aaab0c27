/*
 * Runs a Modbus RTU master over one serial port in a background loop. It turns queued CommRequest
 * objects into register reads and writes on one device and reports each outcome through the
 * MessageSend event. Callers feed two lists: AddUserRequest appends one-shot requests that run in
 * arrival order, and AddCommonRequest registers at most one request per command, which is reissued
 * in rotation whenever no user request is waiting. DoWork opens the port, builds the master from
 * DeviceCommParams and loops until RequestStop sets the stop flag. Both lists are locked on their
 * SyncRoot because callers add to them from other threads while the loop takes from them, and
 * every handled command produces one CommResponse: errorCode 0 on success, or -1 plus the
 * exception message on failure.
 */
using Modbus.Device;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Com.DrasaRen.MSOneSet.Common;
using System.IO.Ports;
using Modbus.IO;


namespace Com.DrasaRen.MSOneSet.GUI.MS20
{
    /// <summary>
    /// Holds the connection settings and both request lists for one port and one slave address.
    /// DoWork blocks until stopped, so it runs on a different thread from the code that adds
    /// requests and calls RequestStop.
    /// </summary>
    public class CommSrviceMS20
    {
        /// <summary>
        /// Port name, framing, timeout and retry count are read once, when DoWork starts.
        /// modbusAddress is read again on every Modbus call, so it is the only setting here whose
        /// later changes reach a running loop.
        /// </summary>
        private DeviceCommParams deviceCommParams;
        /// <summary>
        /// Requests run first in, first out; the worker removes each entry before executing it, so
        /// each entry is sent exactly once.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Recurring requests, one per command number. The worker never removes them; it only reads
        /// them in turn through its own rotating index.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();
        /// <summary>
        /// Only stores the settings; nothing touches the serial port until DoWork runs.
        /// </summary>
        public CommSrviceMS20(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }
        /// <summary>
        /// Appends to the end of the user list with no duplicate check, so two identical requests
        /// both run, in the order added. Any waiting user request is served before every common
        /// request.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {

            // Locks the same SyncRoot that the worker locks when it takes the front entry, so an
            // add and a removal never interleave on the list.
            lock ((listUserRequest as System.Collections.ICollection).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }
        /// <summary>
        /// Registers a recurring request unless one with the same command number is already listed.
        /// When one is, the existing entry stays and the new one, data included, is dropped.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock ((listCommonRequest as System.Collections.ICollection).SyncRoot)
            {
                // Only command is compared, not data, so two requests that differ only in payload
                // count as duplicates.
                IList<CommRequest> temp1 = listCommonRequest.Where(p => p.command == commRequest.command).ToList();
                if (temp1 == null || temp1.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }


        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        /// <summary>
        /// Raised from the DoWork thread once per handled request, with the CommResponse wrapped in
        /// MessageEventArgs. Handlers run synchronously on that thread, so a slow handler delays
        /// the next Modbus exchange, and a UI handler has to marshal to its own thread before
        /// touching controls.
        /// </summary>
        public event MessageEventHandler MessageSend;
        /// <summary>
        /// Forwards to MessageSend with the given sender; with no handler attached the response is
        /// simply discarded.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        }
        public Thread sendthread;
        /// <summary>
        /// volatile so the loop in DoWork sees the true written by RequestStop from another thread
        /// instead of a cached false.
        /// </summary>
        private volatile bool _shouldStop;
        /// <summary>
        /// Blocking worker loop. On each pass it takes one request: a user request if any,
        /// otherwise the next common one, otherwise it sleeps 50 ms. It then performs the matching
        /// Modbus call and raises MessageSend. It returns after RequestStop; an exception from
        /// opening the port or from building the master leaves DoWork instead.
        /// </summary>
        public void DoWork()
        {
            SerialPort port = null;
            // Port settings are copied into the SerialPort once here; later changes to
            // deviceCommParams do not reconfigure the open port.
            port = new SerialPort(deviceCommParams.commPort);
            port.BaudRate = deviceCommParams.commBaudrate;
            port.DataBits = deviceCommParams.commDatabits;
            port.Parity = deviceCommParams.commParity;
            port.StopBits = deviceCommParams.commStopbits;
            // Opened before the try, so when Open throws, the finally that closes the port is not
            // entered and the exception goes straight to the caller.
            port.Open();
            try
            {

            // Every read and write below goes through this one master and shares its transport
            // settings, including the temporary timeout changes made by two of the write cases.
            IModbusSerialMaster master = Modbus.Device.ModbusSerialMaster.CreateRtu(port);
            // Retry count and the 50 ms pause between attempts are applied by the transport to
            // every call below, so one request to a silent device can take several timeout periods
            // before its failure event is raised.
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            master.Transport.Retries = deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;

            // Slot of the next common request to send. It survives across passes, so the common
            // list is cycled instead of restarting at the front each time.
            int commonindex = 0;
            // Checked once per pass, so a stop takes effect only after the current exchange and
            // its event have finished, or after the 50 ms idle sleep.
            while (!_shouldStop)
            {
                ushort[] registersArray = null;
                CommRequest commRequest = null;
                // Takes and removes the oldest user request under the lock. The Modbus call
                // happens after the lock is released, so threads adding requests are never held up
                // by serial I/O.
                lock ((listUserRequest as System.Collections.ICollection).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        commRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }

                }
                // A common request runs only when no user request was waiting, so a steady stream
                // of user requests holds off the recurring polling entirely.
                if (commRequest == null)
                {
                    lock ((listCommonRequest as System.Collections.ICollection).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Reads the current slot, then advances. With three common requests
                            // the passes pick indices 0, 1, 2, 0, and so on; entries stay in the
                            // list, so they repeat until the loop stops.
                            commRequest = listCommonRequest[commonindex++];
                            // Wraps after the post-increment. With Count 2 the first pass sends
                            // item 0 and leaves index 1; the next sends item 1 and resets the
                            // index to 0. With Count 1, the single request is sent on every idle
                            // pass.
                            if (commonindex >= listCommonRequest.Count)
                            {
                                commonindex = 0;
                            }
                        }
                    }
                }
                // Nothing queued yet: wait and look again.
                if (commRequest == null)
                {
                    Thread.Sleep(50);
                    continue;
                }
                // A new response is built for every request and carries the command number back so
                // handlers can match it. errorCode starts at -1 and is set to 0 only when a case
                // finishes its Modbus call.
                CommResponse commResponse = new CommResponse();
                commResponse.command = commRequest.command;
                commResponse.errorCode = -1;
                try
                {
                    // A command number that matches none of the cases below runs no Modbus call
                    // and raises no event, so its sender gets no reply.
                    switch ((ENUM_COMMAND_MS20)commRequest.command)
                    {
                        // Uses input registers (Modbus function 04); every other read below uses
                        // holding registers. Each value is reinterpreted as signed: raw 65535
                        // becomes -1, while raw 100 stays 100.
                        case ENUM_COMMAND_MS20.GET_MEASVALUE:
                            //读取测量值寄存器
                            registersArray = master.ReadInputRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                MS20DataModel.MBR_MEASVALUE_CHN0, MS20DataModel.CHANNEL_TOTALNUM_SNRINPUT);

                            // Each channel gets its own DataUnion in register order; the instance
                            // made before the loop is replaced on the first pass.
                            DataUnion itemtemp = new DataUnion();
                            for (int i = 0; i < MS20DataModel.CHANNEL_TOTALNUM_SNRINPUT; i++)
                            {
                                itemtemp = new DataUnion();
                                itemtemp.SHORT16_0 = (Int16)registersArray[i];
                                commResponse.data.Add(itemtemp);
                            }

                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            // Raised only after the data list is complete, so a handler sees every
                            // channel at once.
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Reads one holding register and returns it unsigned as the single data
                        // item. The other single-register GET cases below follow the same shape at
                        // their own addresses.
                        case ENUM_COMMAND_MS20.GET_SOILTYPE:
                            //读取土壤类型
                            registersArray = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    MS20DataModel.MBR_SOILTYPE, (ushort)1);

                            DataUnion item2 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                item2 = new DataUnion();
                                item2.USHORT16_0 = registersArray[i];
                                commResponse.data.Add(item2);
                            }

                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Write cases copy USHORT16_0 from each request item into a fixed-size
                        // array and send it with function 16, write multiple registers, starting
                        // at the register constant. With one slot here, an empty data list writes
                        // 0, and two or more items throw IndexOutOfRangeException, which the catch
                        // reports as a failure with errorCode -1.
                        case ENUM_COMMAND_MS20.SET_SOILTYPE:
                            ushort[] item2Array = new ushort[1];
                            IList<DataUnion> item2temp = commRequest.data;
                            for (int i = 0; i < item2temp.Count; i++)
                            {
                                DataUnion itemtemp1 = item2temp[i];
                                item2Array[i] = itemtemp1.USHORT16_0;
                            }
                            ushort sr2 = (MS20DataModel.MBR_SOILTYPE);
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                    sr2, item2Array);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Reads two consecutive holding registers starting at
                        // REG_SNRUSRCFG_AQ0PARAMTYPE in one request and returns them unsigned.
                        case ENUM_COMMAND_MS20.GET_AQPARAMTYPE:
                            //读取pm25或cod
                            registersArray = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                   MS20DataModel.REG_SNRUSRCFG_AQ0PARAMTYPE, (ushort)2);

                            DataUnion itemtemp3 = new DataUnion();
                            for (int i = 0; i < MS20DataModel.REG_AQPARAMTYPE_NUM; i++)
                            {
                                itemtemp3 = new DataUnion();
                                itemtemp3.USHORT16_0 = registersArray[i];
                                commResponse.data.Add(itemtemp3);
                            }

                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Both registers go out in one write, so the pair changes together. A
                        // request with only one item sends 0 as the second value.
                        case ENUM_COMMAND_MS20.SET_AQPARAMTYPE:
                            ushort[] item3Array = new ushort[2];
                            IList<DataUnion> item3temp = commRequest.data;
                            for (int i = 0; i < item3temp.Count; i++)
                            {
                                DataUnion itemtemp4 = item3temp[i];
                                item3Array[i] = itemtemp4.USHORT16_0;
                            }
                            ushort sr3 = MS20DataModel.REG_SNRUSRCFG_AQ0PARAMTYPE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                    sr3, item3Array);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        // Array length comes from MBR_D_DEBUGENABLE_PASSWORD_NUM. The request may
                        // carry fewer items, in which case the trailing registers are written as
                        // 0, but not more.
                        case ENUM_COMMAND_MS20.SET_DEBUGENABLE_PASSWORD:
                            ushort[] item5Array = new ushort[MS20DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                            IList<DataUnion> item5temp = commRequest.data;
                            for (int i = 0; i < item5temp.Count; i++)
                            {
                                DataUnion itemtemp5 = item5temp[i];
                                item5Array[i] = itemtemp5.USHORT16_0;
                            }
                            ushort sr5 = MS20DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                    sr5, item5Array);

                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Reads the whole block of MBR_FACTORYMEAS_NUM holding registers in one
                        // request and returns each value unsigned, in register order.
                        case ENUM_COMMAND_MS20.GET_FACTORYRAWAD:
                            registersArray = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                   MS20DataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD, MS20DataModel.MBR_FACTORYMEAS_NUM);

                            DataUnion item6 = new DataUnion();
                            for (int i = 0; i < MS20DataModel.MBR_FACTORYMEAS_NUM; i++)
                            {
                                item6 = new DataUnion();
                                item6.USHORT16_0 = registersArray[i];
                                commResponse.data.Add(item6);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS20.GET_ENGCALIBAIR:
                            registersArray = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                   MS20DataModel.MBR_ENGCALIB_AIR, (ushort)1);

                            DataUnion item8 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                item8 = new DataUnion();
                                item8.USHORT16_0 = registersArray[i];
                                commResponse.data.Add(item8);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // The same one-register write as SET_SOILTYPE, aimed at MBR_ENGCALIB_AIR.
                        // The water calibration, sensor type, output type and upper range pairs
                        // below repeat this read and write shape, each at its own register.
                        case ENUM_COMMAND_MS20.SET_ENGCALIBAIR:
                            ushort[] item8Array = new ushort[1];
                            IList<DataUnion> item8temp = commRequest.data;
                            for (int i = 0; i < item8temp.Count; i++)
                            {
                                DataUnion itemtemp8 = item8temp[i];
                                item8Array[i] = itemtemp8.USHORT16_0;
                            }
                            ushort sr8 = MS20DataModel.MBR_ENGCALIB_AIR;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                    sr8, item8Array);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS20.GET_ENGCALIBWATER:
                            registersArray = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                   MS20DataModel.MBR_ENGCALIB_WATER, (ushort)1);

                            DataUnion item10 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                item10 = new DataUnion();
                                item10.USHORT16_0 = registersArray[i];
                                commResponse.data.Add(item10);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS20.SET_ENGCALIBWATER:
                            ushort[] item10Array = new ushort[1];
                            IList<DataUnion> item10temp = commRequest.data;
                            for (int i = 0; i < item10temp.Count; i++)
                            {
                                DataUnion itemtemp10 = item10temp[i];
                                item10Array[i] = itemtemp10.USHORT16_0;
                            }
                            ushort sr10 = MS20DataModel.MBR_ENGCALIB_WATER;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                    sr10, item10Array);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS20.GET_SENSORTYPE:
                            registersArray = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                   MS20DataModel.MBR_SENSORDEF_SENSORTYPE, (ushort)1);

                            DataUnion item12 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                item12 = new DataUnion();
                                item12.USHORT16_0 = registersArray[i];
                                commResponse.data.Add(item12);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS20.SET_SENSORTYPE:
                            ushort[] item12Array = new ushort[1];
                            IList<DataUnion> item12temp = commRequest.data;
                            for (int i = 0; i < item12temp.Count; i++)
                            {
                                DataUnion itemtemp12 = item12temp[i];
                                item12Array[i] = itemtemp12.USHORT16_0;
                            }
                            ushort sr12 = MS20DataModel.MBR_SENSORDEF_SENSORTYPE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                    sr12, item12Array);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS20.GET_OUTPUTTYPE:
                            registersArray = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                   MS20DataModel.MBR_SENSORDEF_OUTPUTTYPE, (ushort)1);

                            DataUnion item14 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                item14 = new DataUnion();
                                item14.USHORT16_0 = registersArray[i];
                                commResponse.data.Add(item14);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS20.SET_OUTPUTTYPE:
                            ushort[] item14Array = new ushort[1];
                            IList<DataUnion> item14temp = commRequest.data;
                            for (int i = 0; i < item14temp.Count; i++)
                            {
                                DataUnion itemtemp14 = item14temp[i];
                                item14Array[i] = itemtemp14.USHORT16_0;
                            }
                            ushort sr14 = MS20DataModel.MBR_SENSORDEF_OUTPUTTYPE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                    sr14, item14Array);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS20.GET_MSUPPERRANGE:
                            registersArray = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                   MS20DataModel.MBR_SENSORDEF_MSUPPERRANGE, (ushort)1);

                            DataUnion item16 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                item16 = new DataUnion();
                                item16.USHORT16_0 = registersArray[i];
                                commResponse.data.Add(item16);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS20.SET_MSUPPERRANGE:
                            ushort[] item16Array = new ushort[1];
                            IList<DataUnion> item16temp = commRequest.data;
                            for (int i = 0; i < item16temp.Count; i++)
                            {
                                DataUnion itemtemp16 = item16temp[i];
                                item16Array[i] = itemtemp16.USHORT16_0;
                            }
                            ushort sr16 = MS20DataModel.MBR_SENSORDEF_MSUPPERRANGE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                    sr16, item16Array);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // The name and version block comes back as signed SHORT16_0 values, so a
                        // register above 32767 appears negative: 0x8001, which is 32769, is
                        // reported as -32767.
                        case ENUM_COMMAND_MS20.GET_DEVICE_NAMEVERSION:
                            registersArray = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                  MS20DataModel.MBR_DEVICE_MODULENAME1, MS20DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            DataUnion itemtemp18 = new DataUnion();
                            for (int i = 0; i < MS20DataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                            {
                                itemtemp18 = new DataUnion();
                                itemtemp18.SHORT16_0 = (Int16)registersArray[i];
                                commResponse.data.Add(itemtemp18);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Module info block of MBR_D_MODINFO_NUM registers starting at
                        // MBR_D_MODINFO_YYYY, also returned as signed values.
                        case ENUM_COMMAND_MS20.GET_MODINFO:
                            registersArray = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                  MS20DataModel.MBR_D_MODINFO_YYYY, MS20DataModel.MBR_D_MODINFO_NUM);
                            DataUnion itemtemp19 = new DataUnion();
                            for (int i = 0; i < MS20DataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                itemtemp19 = new DataUnion();
                                itemtemp19.SHORT16_0 = (Int16)registersArray[i];
                                commResponse.data.Add(itemtemp19);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS20.SET_MODINFO:
                            // Sized to the full module info block. Missing trailing items are
                            // written as 0; items beyond MBR_D_MODINFO_NUM throw and are reported
                            // as a failure before anything is sent.
                            ushort[] item19Array = new ushort[MS20DataModel.MBR_D_MODINFO_NUM];
                            IList<DataUnion> item19temp = commRequest.data;
                            for (int i = 0; i < item19temp.Count; i++)
                            {
                                DataUnion setItem19 = item19temp[i];
                                item19Array[i] = setItem19.USHORT16_0;
                            }
                            ushort sr19 = MS20DataModel.MBR_D_MODINFO_YYYY;

                            //设置写延时，避免频繁写入缓存 Fram导致看翻掉电，逻辑跑飞
                            int oldWriteTimeout = master.Transport.WriteTimeout;
                            // Both current timeouts are saved first so the configured values can
                            // be restored after this one write.
                            int oldReadTimeOut = master.Transport.ReadTimeout;
                            // Both timeouts are raised to 1000 ms for this write alone; the read
                            // timeout covers the device's reply to the write.
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                        sr19, item19Array);
                            }
                            finally
                            {
                                // Restored in finally, so a timeout or device error during the
                                // write cannot leave the 1000 ms values in force for all later
                                // polling.
                                master.Transport.WriteTimeout = oldWriteTimeout;
                                master.Transport.ReadTimeout = oldReadTimeOut;
                            }

                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Temperature calibration block of REG_ENGCALIB_TEMPNUM registers, read in
                        // one request and returned unsigned.
                        case ENUM_COMMAND_MS20.GET_TEMPCALIB:
                            registersArray = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                              MS20DataModel.REG_ENGCALIB_TEMP, MS20DataModel.REG_ENGCALIB_TEMPNUM);
                            DataUnion itemtemp20 = new DataUnion();
                            for (int i = 0; i < MS20DataModel.REG_ENGCALIB_TEMPNUM; i++)
                            {
                                itemtemp20 = new DataUnion();
                                itemtemp20.USHORT16_0 = (UInt16)registersArray[i];
                                commResponse.data.Add(itemtemp20);
                            }
                            commResponse.errorText = "读取温度校准成功";
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Writes the whole temperature calibration block in one request; item
                        // count rules are the same as for the other block writes.
                        case ENUM_COMMAND_MS20.SET_TEMPCALIB:
                            ushort[] item20Array = new ushort[MS20DataModel.REG_ENGCALIB_TEMPNUM];
                            IList<DataUnion> item20temp = commRequest.data;
                            for (int i = 0; i < item20temp.Count; i++)
                            {
                                DataUnion setItem20 = item20temp[i];
                                item20Array[i] = setItem20.USHORT16_0;
                            }
                            ushort sr20 = MS20DataModel.REG_ENGCALIB_TEMP;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                    sr20, item20Array);

                            commResponse.errorText = "设置温度校准成功";
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // The segment table and the coefficient table are each read and written as
                        // one block in a single request, so all entries of a table change
                        // together.
                        case ENUM_COMMAND_MS20.GET_EPCALIBSEG:
                            registersArray = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                              MS20DataModel.MBR_VWCUDF_SEG0, MS20DataModel.MBR_VWCUDF_SEG_NUM);
                            DataUnion itemtemp21 = new DataUnion();
                            for (int i = 0; i < MS20DataModel.MBR_VWCUDF_SEG_NUM; i++)
                            {
                                itemtemp21 = new DataUnion();
                                itemtemp21.USHORT16_0 = (UInt16)registersArray[i];
                                commResponse.data.Add(itemtemp21);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS20.SET_EPCALIBSEG:
                            ushort[] item21Array = new ushort[MS20DataModel.MBR_VWCUDF_SEG_NUM];
                            IList<DataUnion> item21temp = commRequest.data;
                            for (int i = 0; i < item21temp.Count; i++)
                            {
                                DataUnion setItem21 = item21temp[i];
                                item21Array[i] = setItem21.USHORT16_0;
                            }
                            ushort sr21 = MS20DataModel.MBR_VWCUDF_SEG0;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                    sr21, item21Array);

                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS20.GET_EPCALIBSEGCOFF:
                            registersArray = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                              MS20DataModel.MBR_VWCUDF_COFF00, MS20DataModel.MBR_VWCUDF_COFF_NUM);
                            DataUnion itemtemp22 = new DataUnion();
                            for (int i = 0; i < MS20DataModel.MBR_VWCUDF_COFF_NUM; i++)
                            {
                                itemtemp22 = new DataUnion();
                                itemtemp22.USHORT16_0 = (UInt16)registersArray[i];
                                commResponse.data.Add(itemtemp22);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Coefficient table write from MBR_VWCUDF_COFF00; the request must not
                        // carry more than MBR_VWCUDF_COFF_NUM items.
                        case ENUM_COMMAND_MS20.SET_EPCALIBSEGCOFF:
                            ushort[] item22Array = new ushort[MS20DataModel.MBR_VWCUDF_COFF_NUM];
                            IList<DataUnion> item22temp = commRequest.data;
                            for (int i = 0; i < item22temp.Count; i++)
                            {
                                DataUnion setItem22 = item22temp[i];
                                item22Array[i] = setItem22.USHORT16_0;
                            }
                            ushort sr22 = MS20DataModel.MBR_VWCUDF_COFF00;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                    sr22, item22Array);

                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        // Serial settings block read from MBR_USART_ADDRESS and returned as signed
                        // values, like the name and version block.
                        case ENUM_COMMAND_MS20.GET_USART:
                            registersArray = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                MS20DataModel.MBR_USART_ADDRESS, MS20DataModel.MBR_USART_NUM);
                            for (int i = 0; i < MS20DataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion xxx = new DataUnion();
                                xxx.SHORT16_0 = (Int16)registersArray[i];
                                commResponse.data.Add(xxx);
                            }



                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Unlike the other block writes, the copy loop here runs to MBR_USART_NUM
                        // instead of the request's item count. The request therefore needs at
                        // least that many items; a shorter list throws on indexing and is reported
                        // as a failure before anything is written.
                        case ENUM_COMMAND_MS20.SET_USART:
                            ushort[] item17Array = new ushort[MS20DataModel.MBR_USART_NUM];
                            IList<DataUnion> item17temp = commRequest.data;
                            for (int i = 0; i < MS20DataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion setItem17 = item17temp[i];
                                item17Array[i] = setItem17.USHORT16_0;
                            }
                            ushort sr17 = MS20DataModel.MBR_USART_ADDRESS;

                            //设置写延时，避免频繁写入缓存 Fram导致看翻掉电，逻辑跑飞
                            int oldWriteTimeout1 = master.Transport.WriteTimeout;
                            int oldReadTimeOut1 = master.Transport.ReadTimeout;
                            // Same temporary 1000 ms timeouts and finally restore as SET_MODINFO.
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                        sr17, item17Array);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = oldWriteTimeout1;
                                master.Transport.ReadTimeout = oldReadTimeOut1;
                            }

                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        // Reads the DAC calibration block of MBR_DACCALIBIDX_NUM registers
                        // starting at MBR_DACCALIBIDX_VLOT and returns each value unsigned.
                        case ENUM_COMMAND_MS20.GET_DACCALIB:
                            registersArray = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    MS20DataModel.MBR_DACCALIBIDX_VLOT, MS20DataModel.MBR_DACCALIBIDX_NUM);

                            DataUnion itema = new DataUnion();
                            for (int i = 0; i < MS20DataModel.MBR_DACCALIBIDX_NUM; i++)
                            {
                                itema = new DataUnion();
                                itema.USHORT16_0 = registersArray[i];
                                commResponse.data.Add(itema);
                            }

                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Writes one register with function 06 at the address the caller puts in
                        // startReference, not at a fixed constant, so this one command can reach
                        // any register the caller names. Only the first data item is used; an
                        // empty list throws and is reported as a failure.
                        case ENUM_COMMAND_MS20.SET_DACCALIB:
                            IList<DataUnion> itemb = commRequest.data;
                            ushort itembVal = itemb[0].USHORT16_0;
                            master.WriteSingleRegister((byte)deviceCommParams.modbusAddress,
                                    commRequest.startReference, itembVal);

                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        // Reads the DAC mode block of MBR_DACMODE_NUM registers in one request.
                        case ENUM_COMMAND_MS20.GET_DACMODE:
                            registersArray = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    MS20DataModel.MBR_DACMODE, MS20DataModel.MBR_DACMODE_NUM);

                            DataUnion dacModetemp = new DataUnion();
                            for (int i = 0; i < MS20DataModel.MBR_DACMODE_NUM; i++)
                            {
                                dacModetemp = new DataUnion();
                                dacModetemp.USHORT16_0 = registersArray[i];
                                commResponse.data.Add(dacModetemp);
                            }

                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Single-register write to the fixed MBR_DACMODE address using only the
                        // first data item; any further items are ignored.
                        case ENUM_COMMAND_MS20.SET_DACMODE:
                            IList<DataUnion> dacModetemp2 = commRequest.data;
                            ushort dacModeVal = dacModetemp2[0].USHORT16_0;
                            master.WriteSingleRegister((byte)deviceCommParams.modbusAddress,
                                    MS20DataModel.MBR_DACMODE, dacModeVal);

                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                    }

                }
                catch (System.TimeoutException tee)
                {
                    // A timeout from the transport ends up here after its retries. errorCode keeps
                    // its initial -1 and the text carries the exception message. Handlers have to
                    // check errorCode rather than data, which can be empty or, after a failure
                    // partway through, partly filled.
                    commResponse.errorText = "读取失败" + tee.Message;
                    this.OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (Exception eee)
                {
                    // Any other failure is reported the same way, including errors the master
                    // raises for device replies and index errors from short or long request data.
                    // Because it is caught, the loop goes on to the next request.
                    commResponse.errorText = "读取失败" + eee.Message;
                    this.OnMessageSend(this, new MessageEventArgs(commResponse));
                }

            }
            }
            finally
            {
                // The port is closed whenever the loop exits, normally or by an exception. The
                // loop stops only between requests, so a request in progress finishes first.
                port.Close();
            }
        }

        /// <summary>
        /// Only asks the loop to end; it neither waits for DoWork nor closes the port. DoWork sees
        /// the flag on its next pass and closes the port in its finally.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
