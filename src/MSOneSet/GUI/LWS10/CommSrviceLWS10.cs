/*
 * Runs one Modbus RTU serial link to a device and turns queued requests into register reads and
 * writes. Other threads queue work through AddUserRequest, where each request runs once in arrival
 * order, and AddCommonRequest, where each distinct command is kept and polled again and again.
 * DoWork is a blocking loop for a worker thread: it opens the port from the stored parameters, and
 * on each pass takes the oldest user request, or else the next common request in round-robin
 * order, or else sleeps briefly. Each result, success or failure, is packed into a CommResponse
 * and raised through MessageSend on the worker thread. RequestStop sets a flag that ends the loop
 * after the request in progress.
 */
using Com.DrasaRen.MSOneSet.Common;
using Modbus.Device;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.IO.Ports;
namespace Com.DrasaRen.MSOneSet.GUI.LWS10
{
    public class CommSrviceLWS10
    {
        /// <summary>
        /// Only the reference is stored. DoWork reads the port settings, timeout and retry count
        /// once when it opens the link, but reads modbusAddress again for every request.
        /// </summary>
        private DeviceCommParams deviceCommParams;
        /// <summary>
        /// No port is opened here; nothing touches the serial line until DoWork runs.
        /// </summary>
        public CommSrviceLWS10(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }
        /// <summary>
        /// One-shot requests in first-in, first-out order, removed as they are taken. Both
        /// producers and the worker lock on the list's SyncRoot, because they run on different
        /// threads.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// No duplicate check, so the same command queued twice is sent to the device twice.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }
        /// <summary>
        /// Polled requests. Within this class nothing removes entries, so every command added here
        /// keeps being sent until the loop stops.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();
        /// <summary>
        /// Entries are matched by command alone. A later request with the same command but
        /// different data is dropped, and the first request's data stays in use.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {
                var rs = listCommonRequest.Where(p => p.command == commRequest.command).ToList();
                if (rs == null || rs.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }

        }
        /// <summary>
        /// Handlers receive the sender and a MessageEventArgs that wraps the CommResponse built for
        /// one request.
        /// </summary>
        public delegate void MessageEventHandler(Object sender, MessageEventArgs e);
        private MessageEventHandler messageSend;
        /// <summary>
        /// The custom add and remove accessors update the delegate field without a lock.
        /// Subscribing and unsubscribing from several threads at once cannot lose a handler.
        /// </summary>
        public event MessageEventHandler MessageSend
        {
            add
            {
                // Takes a snapshot of the current invocation list; the loop below retries until
                // its update lands on an unchanged field.
                MessageEventHandler mh = messageSend;
                MessageEventHandler h;
                do
                {
                    h = mh;
                    MessageEventHandler nmh = (MessageEventHandler)Delegate.Combine(h, value);
                    // The combined delegate is written only if the field still holds the snapshot
                    // h. If another thread changed it first, the returned value differs from h and
                    // the loop rebuilds from that newer value.
                    mh = System.Threading.Interlocked.CompareExchange(ref messageSend, nmh, h);
                } while (mh != h);
            }
            remove
            {
                MessageEventHandler mh = messageSend;
                MessageEventHandler h;
                do
                {
                    h = mh;
                    // Delegate.Remove takes out the last matching entry. If value was never added
                    // it returns h unchanged, so the exchange leaves the field as it was.
                    MessageEventHandler nmh = (MessageEventHandler)Delegate.Remove(h, value);
                    mh = System.Threading.Interlocked.CompareExchange(ref messageSend, nmh, h);
                } while (mh != h);
            }
        }
        /// <summary>
        /// Handlers run synchronously on the calling thread. For DoWork's calls that is the worker
        /// thread, so a Windows Forms handler has to marshal to the UI thread before it touches
        /// controls.
        /// </summary>
        public void OnMessageSend(Object sender, MessageEventArgs e)
        {
            // Copying the field to a local means an unsubscribe between the null check and the
            // call cannot turn the call into a null invocation.
            MessageEventHandler handler = messageSend;
            if (handler != null)
            {
                handler(sender, e);
            }
        }
        public Thread sendthread;
        /// <summary>
        /// Volatile, so the worker loop sees the write from RequestStop, made on another thread, on
        /// its next check instead of a cached value.
        /// </summary>
        private volatile bool _shouldStop;
        /// <summary>
        /// Blocks until a stop is requested or an exception escapes the loop. If Open throws, the
        /// exception leaves before the try block, so the finally that closes the port is never
        /// reached.
        /// </summary>
        public void DoWork()
        {
            SerialPort coms = null;
            coms = new SerialPort(this.deviceCommParams.commPort);
            coms.BaudRate = this.deviceCommParams.commBaudrate;
            coms.DataBits = this.deviceCommParams.commDatabits;
            coms.Parity = this.deviceCommParams.commParity;
            coms.StopBits = this.deviceCommParams.commStopbits;
            coms.Open();
            // The RTU master owns framing over the opened port. ReadTimeout is in milliseconds,
            // and a failed exchange is retried up to Retries times with 50 ms between tries before
            // its exception reaches the catches below.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(coms);
            master.Transport.ReadTimeout = this.deviceCommParams.commTimeout;
            master.Transport.Retries = this.deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;
            // Round-robin position in listCommonRequest. It lives only in this loop and survives
            // across passes, so each pass polls the next entry.
            int commondrequestindex = 0;
            try
            {
            while (!_shouldStop)
            {
                UInt16[] registers = null;
                CommRequest request = null;
                // Only one user request is taken per pass, and it always goes ahead of polling. A
                // steady stream of user requests therefore holds off all polling until the queue
                // drains.
                lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        request = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }
                if (request == null)
                {
                    lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Trace with three entries: the index goes 0, 1, 2, takes each element
                            // in turn, then wraps to 0 once it reaches 3. An entry added meanwhile
                            // is reached before the wrap, because the count is read again on every
                            // pass.
                            request = listCommonRequest[commondrequestindex++];
                            if (commondrequestindex >= listCommonRequest.Count)
                            {
                                commondrequestindex = 0;
                            }
                        }
                    }
                }
                if (request == null)
                {
                    // Both queues are empty. The 10 ms sleep keeps the loop from spinning on the
                    // CPU while it still notices new requests quickly.
                    Thread.Sleep(10);
                    continue;
                }
                // errorCode starts at -1 and only a completed case sets it to 0, so every failure
                // path reports -1. The command is copied so subscribers can tell which request the
                // response answers.
                CommResponse response = new CommResponse();

            
                response.command = request.command;
                response.errorCode = -1;
                try
                {
                    // The switch has no default. A command that matches no case sends nothing on
                    // the bus and raises no MessageSend, and the loop moves on.
                    switch ((ENUM_COMMAND_LWS10)request.command)
                    {
                        case ENUM_COMMAND_LWS10.GET_MEASVALUE:
                            // Input registers (function 4), one per sensor channel. Each is stored
                            // as a signed short so negative readings keep their sign, for example
                            // 0xFFF6 becomes -10.
                            registers = master.ReadInputRegisters((byte)this.deviceCommParams.modbusAddress, LWS10DataModel.MBR_MEASVALUE_CHN0, LWS10DataModel.CHANNEL_TOTALNUM_SNRINPUT);
                            var measvalue = new DataUnion();
                            for (int i = 0; i < LWS10DataModel.CHANNEL_TOTALNUM_SNRINPUT; i++)
                            {
                                measvalue = new DataUnion();
                                measvalue.SHORT16_0 = (short)registers[i];
                                response.data.Add(measvalue);
                            }
                            response.errorText = "读取成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_LWS10.GET_SOILTYPE:
                            // Holding registers (function 3), kept unsigned; the block starts at
                            // the same address SET_SOILTYPE writes to, so one can be read, edited
                            // and written back.
                            registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, LWS10DataModel.REG_SNRUSRCFG_TEMPUNIT, LWS10DataModel.REG_SNRUSRCFG_NUM);
                            var soiltype = new DataUnion();
                            for (int i = 0; i < LWS10DataModel.REG_SNRUSRCFG_NUM; i++)
                            {
                                soiltype = new DataUnion();
                                soiltype.USHORT16_0 = registers[i];
                                response.data.Add(soiltype);
                            }
                            response.errorText = "读取成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_LWS10.SET_SOILTYPE:
                            {
                                // The array is sized for the whole block. Registers not covered by
                                // request.data are written as 0, and an item past the block's size
                                // throws an IndexOutOfRangeException, which the catch reports as a
                                // failure.
                                UInt16[] setusrconfig = new UInt16[LWS10DataModel.REG_SNRUSRCFG_NUM];
                                for (int i = 0; i < request.data.Count; i++)
                                {
                                    var reg = (DataUnion)request.data[i];
                                    setusrconfig[i] = reg.USHORT16_0;
                                }
                                UInt16 writeaddress = LWS10DataModel.REG_SNRUSRCFG_TEMPUNIT;
                                // Function 16 writes the whole block in one frame, so every
                                // register in it is overwritten, including those left at 0.
                                master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, writeaddress, setusrconfig);
                                response.errorText = "设置成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        case ENUM_COMMAND_LWS10.GET_FACTORYRAWAD:
                            // Reads MBR_FACTORYMEAS_NUM consecutive holding registers, each kept
                            // as an unsigned value in request order.
                            registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, LWS10DataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD, LWS10DataModel.MBR_FACTORYMEAS_NUM);
                            var rawad = new DataUnion();
                            for (int i = 0; i < LWS10DataModel.MBR_FACTORYMEAS_NUM; i++)
                            {
                                rawad = new DataUnion();
                                rawad.USHORT16_0 = registers[i];
                                response.data.Add(rawad);
                            }
                            response.errorText = "读取成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_LWS10.GET_ENGCALIBAIR:
                            // A single register. The loop runs once, keeping this case in the same
                            // shape as the multi-register reads.
                            registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, LWS10DataModel.MBR_ENGCALIB_AIR, 1);
                            var rawadair = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                rawadair = new DataUnion();
                                rawadair.USHORT16_0 = registers[i];
                                response.data.Add(rawadair);
                            }
                            response.errorText = "读取成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_LWS10.SET_ENGCALIBAIR:
                            {
                                // Only one slot exists, so the request must carry exactly one
                                // item: none writes 0, and two throw.
                                UInt16[] setregs = new UInt16[1];
                                for (int i = 0; i < request.data.Count; i++)
                                {
                                    var reg = (DataUnion)request.data[i];
                                    setregs[i] = reg.USHORT16_0;
                                }
                                UInt16 writeaddress = LWS10DataModel.MBR_ENGCALIB_AIR;

                                master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, writeaddress, setregs);
                                response.errorText = "设置成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        case ENUM_COMMAND_LWS10.GET_ENGCALIBWATER:
                            // Same single-register read as the air value, at the water calibration
                            // address.
                            registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, LWS10DataModel.MBR_ENGCALIB_WATER, 1);
                            var engwater = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                engwater = new DataUnion();
                                engwater.USHORT16_0 = registers[i];
                                response.data.Add(engwater);
                            }
                            response.errorText = "读取成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_LWS10.SET_ENGCALIBWATER:
                            {
                                UInt16[] setregs = new UInt16[1];
                                for (int i = 0; i < request.data.Count; i++)
                                {
                                    var reg = (DataUnion)request.data[i];
                                    setregs[i] = reg.USHORT16_0;
                                }
                                UInt16 writeaddress = LWS10DataModel.MBR_ENGCALIB_WATER;

                                master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, writeaddress, setregs);
                                response.errorText = "设置成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        case ENUM_COMMAND_LWS10.GET_SENSORTYPE:
                            // Reads one register and returns its raw unsigned value; what the
                            // value means is left to the subscriber.
                            registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, LWS10DataModel.MBR_SENSORDEF_SENSORTYPE, 1);
                            var SensorType = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                SensorType = new DataUnion();
                                SensorType.USHORT16_0 = registers[i];
                                response.data.Add(SensorType);
                            }
                            response.errorText = "读取成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_LWS10.SET_SENSORTYPE:
                            {
                                UInt16[] setregs = new UInt16[1];
                                for (int i = 0; i < request.data.Count; i++)
                                {
                                    var reg = (DataUnion)request.data[i];
                                    setregs[i] = reg.USHORT16_0;
                                }
                                UInt16 writeaddress = LWS10DataModel.MBR_SENSORDEF_SENSORTYPE;

                                master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, writeaddress, setregs);
                                response.errorText = "设置成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        case ENUM_COMMAND_LWS10.GET_OUTPUTTYPE:
                            registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, LWS10DataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);
                            var outtype = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                outtype = new DataUnion();
                                outtype.USHORT16_0 = registers[i];
                                response.data.Add(outtype);
                            }
                            response.errorText = "读取成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_LWS10.SET_OUTPUTTYPE:
                            {
                                UInt16[] setregs = new UInt16[1];
                                for (int i = 0; i < request.data.Count; i++)
                                {
                                    var reg = (DataUnion)request.data[i];
                                    setregs[i] = reg.USHORT16_0;
                                }
                                UInt16 writeaddress = LWS10DataModel.MBR_SENSORDEF_OUTPUTTYPE;

                                master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, writeaddress, setregs);
                                response.errorText = "设置成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        case ENUM_COMMAND_LWS10.GET_MSUPPERRANGE:
                            registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, LWS10DataModel.MBR_SENSORDEF_MSUPPERRANGE, 1);
                            var upperrange = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                upperrange = new DataUnion();
                                upperrange.USHORT16_0 = registers[i];
                                response.data.Add(upperrange);
                            }
                            response.errorText = "读取成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_LWS10.SET_MSUPPERRANGE:
                            {
                                UInt16[] setregs = new UInt16[1];
                                for (int i = 0; i < request.data.Count; i++)
                                {
                                    var reg = (DataUnion)request.data[i];
                                    setregs[i] = reg.USHORT16_0;
                                }
                                UInt16 writeaddress = LWS10DataModel.MBR_SENSORDEF_MSUPPERRANGE;

                                master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, writeaddress, setregs);
                                response.errorText = "设置成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        case ENUM_COMMAND_LWS10.GET_USART:
                            // Communication settings are returned as signed shorts, unlike the
                            // unsigned calibration reads. A value of 0x8000 or more therefore
                            // arrives negative.
                            registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, LWS10DataModel.MBR_USART_ADDRESS, LWS10DataModel.MBR_USART_NUM);
                            for (int i = 0; i < LWS10DataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion d = new DataUnion();
                                d.SHORT16_0 = (Int16)registers[i];
                                response.data.Add(d);
                            }
                            response.errorText = "读取成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_LWS10.SET_USART:
                            {
                                // The loop runs over the full block size rather than over
                                // request.data, so the request must carry at least MBR_USART_NUM
                                // items.
                                UInt16[] setValues = new UInt16[(int)LWS10DataModel.MBR_USART_NUM];
                                var datas = request.data;
                                for (int i = 0; i < LWS10DataModel.MBR_USART_NUM; i++)
                                {
                                    var d = (DataUnion)datas[i];
                                    setValues[i] = d.USHORT16_0;
                                }
                                var writeaddress = LWS10DataModel.MBR_USART_ADDRESS;
                                // The configured timeouts are saved so the finally block can put
                                // them back. A fixed 1000 ms applies to this write only, and later
                                // requests use the configured values again even if the write
                                // throws.
                                int oldWriteTimeout = master.Transport.WriteTimeout;
                                int oldReadTimeout = master.Transport.ReadTimeout;
                              
                                try
                                {
                                    master.Transport.WriteTimeout = 1000;
                                    master.Transport.ReadTimeout = 1000;
                                    master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, writeaddress, setValues);
                                   
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = oldWriteTimeout;
                                    master.Transport.ReadTimeout = oldReadTimeout;
                                }
                                // Reached only when the write returns, so a timeout here skips
                                // this block and the catch reports it instead.
                                response.errorText = "设置成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        case ENUM_COMMAND_LWS10.GET_DEVICE_NAMEVERSION:
                            // Reads the whole name and version block in one request; each register
                            // is kept as a signed short, in order.
                            registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, LWS10DataModel.MBR_DEVICE_MODULENAME1, LWS10DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            for (int i = 0; i < LWS10DataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                            {
                                DataUnion d = new DataUnion();
                                d.SHORT16_0 = (Int16)registers[i];
                                response.data.Add(d);
                            }
                            response.errorText = "读取成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_LWS10.GET_MODINFO:
                            // Reads MBR_D_MODINFO_NUM registers starting at MBR_D_MODINFO_YYYY,
                            // each as a signed short.
                            registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, LWS10DataModel.MBR_D_MODINFO_YYYY, LWS10DataModel.MBR_D_MODINFO_NUM);
                            for (int i = 0; i < LWS10DataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion d = new DataUnion();
                                d.SHORT16_0 = (Int16)registers[i];
                                response.data.Add(d);
                            }
                            response.errorText = "读取成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_LWS10.SET_MODINFO:
                            {
                                // Same fixed-size write with a temporary 1000 ms timeout as
                                // SET_USART, over the module-info block. The request must carry at
                                // least MBR_D_MODINFO_NUM items.
                                UInt16[] setValues = new UInt16[(int)LWS10DataModel.MBR_D_MODINFO_NUM];
                                var datas = request.data;
                                for (int i = 0; i < LWS10DataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    var d = (DataUnion)datas[i];
                                    setValues[i] = d.USHORT16_0;
                                }
                                UInt16 writeaddress = LWS10DataModel.MBR_D_MODINFO_YYYY;
                                int oldWriteTimeout = master.Transport.WriteTimeout;
                                int oldReadTimeout = master.Transport.ReadTimeout;
                               
                                try
                                {
                                    master.Transport.WriteTimeout = 1000;
                                    master.Transport.ReadTimeout = 1000;

                                    master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, writeaddress, setValues);
                                    
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = oldWriteTimeout;
                                    master.Transport.ReadTimeout = oldReadTimeout;
                                }
                                response.errorText = "设置成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        case ENUM_COMMAND_LWS10.GET_DACCALIB:
                            // One read covers the whole DAC calibration block, starting at
                            // MBR_DACCALIBIDX_VLOT.
                            registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, LWS10DataModel.MBR_DACCALIBIDX_VLOT, LWS10DataModel.MBR_DACCALIBIDX_NUM);
                            var vlot1 = new DataUnion();
                            for (int i = 0; i < LWS10DataModel.MBR_DACCALIBIDX_NUM; i++)
                            {
                                vlot1 = new DataUnion();
                                vlot1.USHORT16_0 = registers[i];
                                response.data.Add(vlot1);
                            }
                            response.errorText = "读取成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_LWS10.SET_DACCALIB:
                            {
                                var datas = request.data;
                                // The first item is used without a cast, so the data's element
                                // type must expose USHORT16_0 directly. Any further items are
                                // ignored.
                                var selectiadc = datas[0];
                                UInt16 setreg = selectiadc.USHORT16_0;
                                // Unlike the other writes, the target address comes from the
                                // request, so the caller picks which register in the DAC
                                // calibration block receives the value.
                                UInt16 writeaddress = request.startReference;
                                // Function 6 writes exactly one register.
                                master.WriteSingleRegister((byte)this.deviceCommParams.modbusAddress, writeaddress, setreg);
                                response.errorText = "设置成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        case ENUM_COMMAND_LWS10.GET_DACMODE:
                            registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, LWS10DataModel.MBR_DACMODE, LWS10DataModel.MBR_DACMODE_NUM);
                            var dacmode = new DataUnion();
                            for (int i = 0; i < LWS10DataModel.MBR_DACMODE_NUM; i++)
                            {
                                dacmode = new DataUnion();
                                dacmode.USHORT16_0 = registers[i];
                                response.data.Add(dacmode);
                            }
                            response.errorText = "读取成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_LWS10.SET_DACMODE:
                            {
                                var datas = request.data;
                                var change2defmode = datas[0];
                                UInt16 setDac = change2defmode.USHORT16_0;
                                UInt16 setaddress = LWS10DataModel.MBR_DACMODE;
                                // Writes the first data item to MBR_DACMODE with function 6; the
                                // read for this command may return more than one register.
                                master.WriteSingleRegister((byte)this.deviceCommParams.modbusAddress, setaddress, setDac);

                                response.errorText = "设置成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));

                            }
                            break;
                        case ENUM_COMMAND_LWS10.SET_DEBUGENABLE_PASSWORD:
                            {
                                // Password registers not supplied by the request are written as 0,
                                // and more items than MBR_D_DEBUGENABLE_PASSWORD_NUM throw before
                                // anything is sent.
                                UInt16[] setpsw = new UInt16[(int)LWS10DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                                var datas = request.data;
                                for (int i = 0; i < datas.Count; i++)
                                {
                                    var d = (DataUnion)datas[i];
                                    setpsw[i] = d.USHORT16_0;
                                }
                                UInt16 writeaddress = LWS10DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                                master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, writeaddress, setpsw);
                                response.errorText = "设置成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                    }
                }
                catch (TimeoutException commException)
                {
                    response.errorText = "读取失败" + commException.Message;
                    // This call sits outside any try. If a handler throws here, the exception ends
                    // the loop, the finally closes the port, and the exception leaves DoWork.
                    OnMessageSend(this, new MessageEventArgs(response));
                }
                catch (Exception e)
                {
                    response.errorText = "读取失败" + e.Message;
                    OnMessageSend(this, new MessageEventArgs(response));
                }
             
            }
            }
            finally
            {
                // The port is closed when the loop ends, normally or through an exception. The
                // master created over it is never disposed here.
                coms.Close();
            }
        }

        /// <summary>
        /// Only sets the flag and does not wait. The loop checks it at the top of each pass, so a
        /// request in progress finishes, with its retries, first. Nothing resets the flag, so a
        /// later DoWork on the same instance opens the port, skips the loop and closes it again.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
