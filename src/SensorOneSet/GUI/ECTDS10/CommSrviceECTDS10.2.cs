/*
 * Runs a single background loop that talks Modbus RTU over a serial port to one sensor device and
 * reports each finished exchange through the MessageSend event. Other threads give it work in two
 * ways. AddUserRequest entries are taken once each, in arrival order. AddCommonRequest entries
 * stay in place and are cycled round robin whenever the user queue is empty. Both lists are
 * guarded by their SyncRoot locks because they are filled on callers' threads but drained inside
 * DoWork, which must run on its own thread until RequestStop ends it and the port is closed.
 */
using Com.DrasaRen.SensorOneSet.Common;
using Modbus.Device;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;

namespace Com.DrasaRen.SensorOneSet.GUI.ECTDS10
{
    /// <summary>
    /// Holds no port or master as fields; both are locals in DoWork, so each DoWork call opens its
    /// own port and no other member touches the serial line.
    /// </summary>
    public class CommSrviceECTDS10
    {
        /// <summary>
        /// Public slot for the thread meant to run DoWork; nothing in this class assigns, starts or
        /// joins it.
        /// </summary>
        public Thread sendthread;
        /// <summary>
        /// Set by RequestStop from another thread and read at the top of each loop pass in DoWork;
        /// volatile makes the worker see the new value without taking a lock.
        /// </summary>
        private volatile bool _shouldStop;
        /// <summary>
        /// Port name, framing, timeout, retry count and slave address; read once when DoWork opens
        /// the port, and again for the address on every request.
        /// </summary>
        private DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// One-shot queue: DoWork removes index 0 on each pass, so requests run first in, first
        /// out, and each runs exactly once whether it succeeds or fails.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Repeating list: entries are never removed here, and at most one entry per command value
        /// is kept, so it acts as the set of commands polled over and over.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();
        /// <summary>
        /// Stores the parameters only; the port is not opened until DoWork runs.
        /// </summary>
        public CommSrviceECTDS10(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }
        /// <summary>
        /// Can be called from any thread while DoWork runs; duplicates are allowed, so queuing the
        /// same command twice sends it twice.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            // Locking the list's SyncRoot matches the lock DoWork takes before it reads and
            // removes entries, so an Add never overlaps a RemoveAt.
            lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }
        /// <summary>
        /// Adds a command to the polling cycle unless one with the same command value is already
        /// listed; the later request is then dropped even if its data or startReference differ, so
        /// the first one registered keeps being sent.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {
                // Matching is by command value only; e.g. with GET_MEASVALUE already listed, a
                // second GET_MEASVALUE request finds one match and is not added.
                System.Collections.IList items = listCommonRequest.Where(p => p.command == commRequest.command).ToList();

                if (items == null || items.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }
        /// <summary>
        /// 定义委托
        /// </summary>
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        /// <summary>
        /// 定义event
        /// </summary>
        public event MessageEventHandler MessageSend;
        /// <summary>
        /// 定义事件触发器
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            // Handlers run synchronously on the calling thread, which from DoWork is the polling
            // thread, not the thread that queued the request; DoWork waits for them to return
            // before it sends the next request.
            if (MessageSend != null)
            {
                MessageSend(sender, e);
            }
        }
        /// <summary>
        /// Opens the serial port, builds an RTU master on it, then loops until RequestStop. Each
        /// pass picks one request, user requests first, performs one read or write, and raises
        /// MessageSend with the result. An exception from port.Open or from creating the master is
        /// outside the loop's try, so it leaves DoWork before any request is served.
        /// </summary>
        public void DoWork()
        {
            SerialPort port = null;
            // The port is fully configured before Open, so the framing taken from deviceCommParams
            // is in force from the first byte sent.
            port = new SerialPort(deviceCommParams.commPort);
            port.BaudRate = deviceCommParams.commBaudrate;
            port.DataBits = deviceCommParams.commDatabits;
            port.Parity = deviceCommParams.commParity;
            port.StopBits = deviceCommParams.commStopbits;
            
            port.Open();

            // All Modbus traffic below goes through this master on the one open port; each call
            // addresses the device by the slave id passed to it.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(port);
            // This is the wait for each response attempt, in milliseconds. Because Retries is set
            // below, a silent device can hold the loop for several multiples of this value, one
            // per attempt, before the TimeoutException reaches the catch.
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            master.Transport.Retries = deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;
            // Index of the next common request to send; it survives across passes, so the cycle
            // resumes where it left off after user requests have been served.
            int commonRequestPointer = 0;
            // The flag is checked only here, so a stop request waits for the current exchange,
            // including its retries, or for the 100 ms idle sleep to finish.
            while (!_shouldStop)
            {
                ushort[] registers = null;
                CommRequest commRequest = null;
                // Only the removal happens under the lock; the Modbus exchange runs outside it, so
                // AddUserRequest callers are never blocked by serial I/O.
                lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        // Taking index 0 gives first-in, first-out order; RemoveAt(0) shifts the
                        // rest down, so the next pass finds the next-oldest request at index 0.
                        commRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }
                // Common requests are consulted only when no user request was waiting, so a steady
                // stream of user requests pauses the polling cycle until the queue drains.
                if (commRequest == null)
                {
                    lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Reads the entry at the pointer, then advances it; the wrap below
                            // keeps it inside the list. e.g. with three entries the pointer goes
                            // 0, 1, 2; after index 2 is sent it becomes 3, which equals Count, so
                            // it resets to 0.
                            commRequest = listCommonRequest[commonRequestPointer++];
                            // Comparing with the current Count lets a newly added entry join the
                            // cycle. With two entries and the pointer at 1, sending index 1 makes
                            // the pointer 2. If a third entry was added since the last pass, Count
                            // is 3, so index 2 is sent next instead of wrapping to 0.
                            if (commonRequestPointer >= listCommonRequest.Count)
                            {
                                commonRequestPointer = 0;
                            }
                        }
                    }
                }
                // Both lists are empty: sleep briefly instead of spinning, then recheck the stop
                // flag.
                if (commRequest == null)
                {
                    Thread.Sleep(100);
                    continue;
                }
                // A fresh response is built for each request; it echoes the command so listeners
                // can tell which request it answers.
                CommResponse commResponse = new CommResponse();
                commResponse.command = commRequest.command;
                // -1 marks failure. Each case sets 0 only after its Modbus call returns, so any
                // exception leaves -1 in the response sent from the catch blocks.
                commResponse.errorCode = -1;
                try
                {
                    // The command is stored as a number and cast to this device's command set. A
                    // value with no matching case falls through the switch without raising any
                    // event, and for a common request that silent skip repeats on every cycle.
                    switch ((ENUM_COMMAND_ECTDS10)commRequest.command)
                    {
                        case ENUM_COMMAND_ECTDS10.GET_MEASVALUE:
                            {
                                // The slave address is cast to byte, so only its low eight bits
                                // are sent; e.g. 247 stays 247, while 257 would go out as 1. This
                                // reads REG_MEAS_NUM consecutive holding registers starting at
                                // REG_MEAS_TEMPTEMPCALIB.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ECTDS10DataModel.REG_MEAS_TEMPTEMPCALIB, ECTDS10DataModel.REG_MEAS_NUM);
                                DataUnion temp;

                                for (int i = 0; i < ECTDS10DataModel.REG_MEAS_NUM; i++)
                                {
                                    temp = new DataUnion();
                                    // The measurement registers are stored as signed 16-bit
                                    // values; e.g. a raw 0xFFF6 becomes -10, whereas most of the
                                    // reads below keep the unsigned raw word.
                                    temp.SHORT16_0 = (short)registers[i];
                                    commResponse.data.Add(temp);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.GET_TEMPCOMPENSATE:
                            {
                                // Reads the whole user config block in one request, starting at
                                // the temperature compensation enable register, and returns it
                                // unsigned in register order.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ECTDS10DataModel.REG_SNRUSRCFG_TEMPCOMPENSATEENABLE, ECTDS10DataModel.REG_SNRUSRCFG_NUM);
                                DataUnion temp;
                                for (int i = 0; i < ECTDS10DataModel.REG_SNRUSRCFG_NUM; i++)
                                {
                                    temp = new DataUnion();
                                    temp.USHORT16_0 = registers[i];
                                    commResponse.data.Add(temp);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.SET_TEMPCOMPENSATE:
                            {
                                // The array always spans the whole block, so REG_SNRUSRCFG_NUM
                                // registers are written even if the request carries fewer items;
                                // missing trailing items are written as 0. A request with more
                                // items than the block throws on the copy and is reported through
                                // the catch with error code -1.
                                ushort[] temperatures = new ushort[ECTDS10DataModel.REG_SNRUSRCFG_NUM];
                                for (int i = 0; i < commRequest.data.Count; i++)
                                {
                                    temperatures[i] = commRequest.data[i].USHORT16_0;
                                }
                                ushort addr = ECTDS10DataModel.REG_SNRUSRCFG_TEMPCOMPENSATEENABLE;
                                // One multiple-register write covers the block from the enable
                                // register onward, so every register in it is overwritten with the
                                // supplied values or with zeros.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, addr, temperatures);
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.GET_FACTORYRAWAD:
                            {
                                // Factory raw AD block, copied unsigned into the response in
                                // register order.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ECTDS10DataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD, ECTDS10DataModel.MBR_FACTORYMEAS_NUM);
                                DataUnion temp;
                                for (int i = 0; i < ECTDS10DataModel.MBR_FACTORYMEAS_NUM; i++)
                                {
                                    temp = new DataUnion();
                                    temp.USHORT16_0 = registers[i];
                                    commResponse.data.Add(temp);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.GET_ENGCALIBPH4:
                            {
                                // The single-register reads all follow this pattern: one register,
                                // one unsigned response item.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ECTDS10DataModel.REG_PHCALIB_401, 1);
                                DataUnion temp;
                                for (int i = 0; i < 1; i++)
                                {
                                    temp = new DataUnion();
                                    temp.USHORT16_0 = registers[i];
                                    commResponse.data.Add(temp);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.SET_ENGCALIBPH4:
                            {
                                // Only one slot exists. An empty request writes 0, and a second
                                // item throws on the copy, landing in the catch with error code
                                // -1.
                                ushort[] engCalibPh4 = new ushort[1];
                                for (int i = 0; i < commRequest.data.Count; i++)
                                {
                                    engCalibPh4[i] = commRequest.data[i].USHORT16_0;
                                }
                                ushort addr = ECTDS10DataModel.REG_PHCALIB_401;
                                // This one-register write still uses the multiple-register
                                // function; the AD calibration cases below use the single-register
                                // function instead.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, addr, engCalibPh4);
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.GET_ENGCALIBPH7:
                            {
                                // Same single-register read pattern, at REG_PHCALIB_700.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ECTDS10DataModel.REG_PHCALIB_700, 1);
                                DataUnion temp;
                                for (int i = 0; i < 1; i++)
                                {
                                    temp = new DataUnion();
                                    temp.USHORT16_0 = registers[i];
                                    commResponse.data.Add(temp);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.SET_ENGCALIBPH7:
                            {
                                // Same one-slot copy as the pH 4 write: an empty request writes 0,
                                // and more than one item throws into the catch.
                                ushort[] engCalibPh7 = new ushort[1];
                                for (int i = 0; i < commRequest.data.Count; i++)
                                {
                                    engCalibPh7[i] = commRequest.data[i].USHORT16_0;
                                }
                                ushort addr = ECTDS10DataModel.REG_PHCALIB_700;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, addr, engCalibPh7);
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.GET_ADCALIB_NC_OHM:
                            {
                                // Single register at REG_ECADCCALIB_NC_OHM, returned as one
                                // unsigned item.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ECTDS10DataModel.REG_ECADCCALIB_NC_OHM, 1);
                                DataUnion temp;
                                for (int i = 0; i < 1; i++)
                                {
                                    temp = new DataUnion();
                                    temp.USHORT16_0 = registers[i];
                                    commResponse.data.Add(temp);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.SET_ADCALIB_NC_OHM:
                            {
                                ushort[] ADCALIB_NC_OHM = new ushort[1];
                                for (int i = 0; i < commRequest.data.Count; i++)
                                {
                                    ADCALIB_NC_OHM[i] = commRequest.data[i].USHORT16_0;
                                }
                                ushort addr = ECTDS10DataModel.REG_ECADCCALIB_NC_OHM;
                                // Only element 0 is sent, using the single-register write
                                // function; with an empty request that element is still 0, so 0 is
                                // written.
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, addr, ADCALIB_NC_OHM[0]);
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.GET_ADCALIB_100_OHM:
                            {
                                // Same single-register read as the NC case, at the 100 ohm
                                // calibration register.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ECTDS10DataModel.REG_ECADCCALIB_100_OHM, 1);
                                DataUnion temp;
                                for (int i = 0; i < 1; i++)
                                {
                                    temp = new DataUnion();
                                    temp.USHORT16_0 = registers[i];
                                    commResponse.data.Add(temp);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.SET_ADCALIB_100_OHM:
                            {
                                ushort[] ADCALIB_100_OHM = new ushort[1];
                                for (int i = 0; i < commRequest.data.Count; i++)
                                {
                                    ADCALIB_100_OHM[i] = commRequest.data[i].USHORT16_0;
                                }
                                ushort addr = ECTDS10DataModel.REG_ECADCCALIB_100_OHM;
                                // Same single-register write as the NC case; the value comes from
                                // the first request item, or is 0 when the request is empty.
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, addr, ADCALIB_100_OHM[0]);
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.GET_SENSORTYPE:
                            {
                                // Sensor type is one register, returned unsigned.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ECTDS10DataModel.MBR_SENSORDEF_SENSORTYPE, 1);
                                DataUnion temp;
                                for (int i = 0; i < 1; i++)
                                {
                                    temp = new DataUnion();
                                    temp.USHORT16_0 = registers[i];
                                    commResponse.data.Add(temp);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.SET_SENSORTYPE:
                            {
                                ushort[] type = new ushort[1];
                                for (int i = 0; i < commRequest.data.Count; i++)
                                {
                                    type[i] = commRequest.data[i].USHORT16_0;
                                }
                                ushort addr = ECTDS10DataModel.MBR_SENSORDEF_SENSORTYPE;
                                // Written with the multiple-register function at
                                // MBR_SENSORDEF_SENSORTYPE; an empty request writes 0.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, addr, type);
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.GET_OUTPUTTYPE:
                            {
                                // Output type is one register, returned unsigned.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ECTDS10DataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);
                                DataUnion temp;
                                for (int i = 0; i < 1; i++)
                                {
                                    temp = new DataUnion();
                                    temp.USHORT16_0 = registers[i];
                                    commResponse.data.Add(temp);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.SET_OUTPUTTYPE:
                            {
                                ushort[] type = new ushort[1];
                                for (int i = 0; i < commRequest.data.Count; i++)
                                {
                                    type[i] = commRequest.data[i].USHORT16_0;
                                }
                                ushort addr = ECTDS10DataModel.MBR_SENSORDEF_OUTPUTTYPE;
                                // Same one-register multiple-write pattern as the sensor type, at
                                // MBR_SENSORDEF_OUTPUTTYPE.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, addr, type);
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.GET_PHRANGE:
                            {
                                // The range is read from the single upper-range register only.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ECTDS10DataModel.MBR_SENSORDEF_MSUPPERRANGE, 1);
                                DataUnion temp;
                                for (int i = 0; i < 1; i++)
                                {
                                    temp = new DataUnion();
                                    temp.USHORT16_0 = registers[i];
                                    commResponse.data.Add(temp);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.SET_PHRANGE:
                            {
                                // Same one-slot copy as the other single-value writes: an empty
                                // request writes 0, and more than one item throws into the catch.
                                ushort[] range = new ushort[1];
                                for (int i = 0; i < commRequest.data.Count; i++)
                                {
                                    range[i] = commRequest.data[i].USHORT16_0;
                                }
                                ushort addr = ECTDS10DataModel.MBR_SENSORDEF_MSUPPERRANGE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, addr, range);
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.GET_USART:
                            {
                                // The USART block is returned as signed values, like the
                                // measurement block.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ECTDS10DataModel.MBR_USART_ADDRESS, ECTDS10DataModel.MBR_USART_NUM);
                                for (int i = 0; i < ECTDS10DataModel.MBR_USART_NUM; i++)
                                {
                                    DataUnion temp = new DataUnion();
                                    temp.SHORT16_0 = (short)registers[i];
                                    commResponse.data.Add(temp);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.SET_USART:
                            {
                                ushort[] usartSetting = new ushort[ECTDS10DataModel.MBR_USART_NUM];
                                // Unlike most writes, this loop runs to the block size rather than
                                // to the request's count. The request must carry at least
                                // MBR_USART_NUM items: fewer makes data[i] throw before anything
                                // is sent, and any extras are ignored.
                                for (int i = 0; i < ECTDS10DataModel.MBR_USART_NUM; i++)
                                {
                                    usartSetting[i] = commRequest.data[i].USHORT16_0;
                                }

                                ushort addr = ECTDS10DataModel.MBR_USART_ADDRESS;
                                // The current transport timeouts are saved so that the 1000 ms
                                // values apply only to this one write.
                                int writeTimeout = master.Transport.WriteTimeout;
                                int readTimeout = master.Transport.ReadTimeout;

                                // Both timeouts are raised to 1000 ms for this write, replacing
                                // the configured commTimeout while it runs.
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, addr, usartSetting);
                                }
                                finally
                                {
                                    // Runs even when the write throws, so a failed write cannot
                                    // leave the longer timeouts in place for later requests; the
                                    // exception still reaches the outer catch afterwards.
                                    master.Transport.WriteTimeout = writeTimeout;
                                    master.Transport.ReadTimeout = readTimeout;
                                }
                    
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.GET_DEVICE_NAMEVERSION:
                            {
                                // Reads the name and version block starting at the first module
                                // name register, returned as signed values in register order.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ECTDS10DataModel.MBR_DEVICE_MODULENAME1, ECTDS10DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                                for (int i = 0; i < ECTDS10DataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                                {
                                    DataUnion temp = new DataUnion();
                                    temp.SHORT16_0 = (short)registers[i];
                                    commResponse.data.Add(temp);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_ECTDS10.GET_MODINFO:
                            {
                                // Module info block, starting at the year register, returned
                                // signed like the other identity reads.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ECTDS10DataModel.MBR_D_MODINFO_YYYY, ECTDS10DataModel.MBR_D_MODINFO_NUM);
                                for (int i = 0; i < ECTDS10DataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    DataUnion temp = new DataUnion();
                                    temp.SHORT16_0 = (short)registers[i];
                                    commResponse.data.Add(temp);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.SET_MODINFO:
                            {
                                // As with the USART write, exactly MBR_D_MODINFO_NUM items are
                                // used: fewer throws before sending, and extras are ignored.
                                ushort[] modInfo = new ushort[ECTDS10DataModel.MBR_D_MODINFO_NUM];
                                for (int i = 0; i < ECTDS10DataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    modInfo[i] = commRequest.data[i].USHORT16_0;
                                }

                                ushort addr = ECTDS10DataModel.MBR_D_MODINFO_YYYY;
                                int writeTimeout = master.Transport.WriteTimeout;
                                int readTimeout = master.Transport.ReadTimeout;

                                // Same temporary 1000 ms timeouts as the USART write, restored in
                                // the finally below whether or not the write succeeds.
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, addr, modInfo);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = writeTimeout;
                                    master.Transport.ReadTimeout = readTimeout;
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.SET_DEBUGENABLE_PASSWORD:
                            {
                                // Fixed-size block: missing trailing items are sent as 0, and more
                                // items than MBR_D_DEBUGENABLE_PASSWORD_NUM throw into the catch.
                                ushort[] debugPassword = new ushort[ECTDS10DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                                for (int i = 0; i < commRequest.data.Count; i++)
                                {
                                    debugPassword[i] = commRequest.data[i].USHORT16_0;
                                }
                                ushort addr = ECTDS10DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, addr, debugPassword);
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.GET_DACCALIB:
                            {
                                // Reads the DAC calibration block starting at
                                // MBR_DACCALIBIDX_VLOT, returned unsigned.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ECTDS10DataModel.MBR_DACCALIBIDX_VLOT, ECTDS10DataModel.MBR_DACCALIBIDX_NUM);
                                DataUnion temp;
                                for (int i = 0; i < ECTDS10DataModel.MBR_DACCALIBIDX_NUM; i++)
                                {
                                    temp = new DataUnion();
                                    temp.USHORT16_0 = registers[i];
                                    commResponse.data.Add(temp);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.SET_DACCALIB:
                            {
                                ushort daccalibidx;
                                // Only the first item is used; an empty request throws here and is
                                // reported through the catch with error code -1.
                                daccalibidx = commRequest.data[0].USHORT16_0;
                                // The target register comes from the request's startReference
                                // rather than a fixed address, so this one command can write any
                                // single register the caller names.
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, commRequest.startReference, daccalibidx);
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.GET_DACMODE:
                            {
                                // DAC mode is read as MBR_DACMODE_NUM registers starting at
                                // MBR_DACMODE, returned unsigned.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ECTDS10DataModel.MBR_DACMODE, ECTDS10DataModel.MBR_DACMODE_NUM);
                                DataUnion temp;
                                for (int i = 0; i < ECTDS10DataModel.MBR_DACMODE_NUM; i++)
                                {
                                    temp = new DataUnion();
                                    temp.USHORT16_0 = registers[i];
                                    commResponse.data.Add(temp);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_ECTDS10.SET_DACMODE:
                            {
                                ushort daccalibidx;
                                daccalibidx = commRequest.data[0].USHORT16_0;
                                // Unlike SET_DACCALIB, the address is fixed at MBR_DACMODE; only
                                // the first item is written, and an empty request throws on
                                // data[0] into the catch.
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, ECTDS10DataModel.MBR_DACMODE, daccalibidx);
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                    }
                }
                catch (TimeoutException timeoutException)
                {
                    // Timeouts have their own handler but are reported the same way as other
                    // errors: the message, prefixed with a space, with errorCode left at -1. The
                    // loop then moves on to the next request, so an unresponsive device is tried
                    // again on every cycle rather than stopping the thread.
                    commResponse.errorText = " " + timeoutException.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (Exception exception)
                {
                    // Any other exception, such as a Modbus error reply or an index error from
                    // request data of the wrong length, is reported the same way, with errorCode
                    // still -1, and the loop continues.
                    commResponse.errorText = " " + exception.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                finally
                {

                }
            }
            // Reached when the loop ends through RequestStop; closing the port releases it so that
            // a new DoWork call can open it again.
            port.Close();
        }

        /// <summary>
        /// Only sets the flag and does not wait for DoWork to finish, so a caller that needs the
        /// port released must wait for the worker thread to exit.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
