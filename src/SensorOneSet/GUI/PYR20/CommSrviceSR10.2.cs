/*
 * Runs a Modbus RTU master over one serial port, serving requests from two queues and reporting
 * every handled request through the MessageSend event. Callers on any thread add work with
 * AddUserRequest and AddCommonRequest, which lock each list's SyncRoot, the same objects DoWork
 * locks when it takes a request. DoWork blocks in a loop until stopped, so it runs on a thread of
 * its own. Each pass takes the oldest user request if one is waiting, else the next common request
 * in rotation, maps its command to one register read or write, and raises MessageSend with a
 * CommResponse. RequestStop ends the loop between requests.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;

using System.Threading;
using System.IO.Ports;
using Modbus.Device;
using Modbus.IO;

using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.PYR20
{
    
    /// <summary>
    /// The queues are the only state shared between callers and the DoWork thread, and both are
    /// guarded by locks. The port and the Modbus master are local to DoWork, so nothing else on the
    /// class touches the wire.
    /// </summary>
    public class CommSrviceSR10
    {
        /// <summary>
        /// Public slot for the thread that runs DoWork. Nothing in this class assigns it or starts
        /// it.
        /// </summary>
        public Thread sendthread;
        /// <summary>
        /// Declared volatile so the DoWork thread sees the write made by RequestStop on another
        /// thread, instead of a value cached from an earlier pass.
        /// </summary>
        private volatile bool _shouldStop;
        /// <summary>
        /// Supplies the port settings, timeouts and retry count when DoWork starts, and the slave
        /// address on every request.
        /// </summary>
        private DeviceCommParams deviceCommParams = null;

        /// <summary>
        /// A FIFO queue of one-shot requests. Each one is removed when taken, and these always go
        /// before common requests.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Requests that are never removed. DoWork cycles through them whenever the user queue is
        /// empty, which makes them a repeating poll.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();

        /// <summary>
        /// Only stores the parameters. The port is not opened until DoWork runs.
        /// </summary>
        public CommSrviceSR10(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }
        /// <summary>
        /// Appends without any duplicate check, so the same command queued twice is sent twice, in
        /// order.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            // Locks the same SyncRoot object that DoWork locks, so an add never overlaps DoWork
            // removing item 0.
            lock (((ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }
        /// <summary>
        /// Adds a request to the polling rotation unless one with the same command is already
        /// there.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((ICollection)listCommonRequest).SyncRoot)
            {
                // Duplicates are found by command alone. A second request with the same command
                // but different data or startReference is dropped, and the first request stays in
                // the rotation.
                IList list = listCommonRequest.Where(p => p.command == commRequest.command).ToList() as IList;
                if (list == null || list.Count == 0)
                { 
                    listCommonRequest.Add(commRequest);
                }
            }
        }     
        /// <summary>
        /// Handler signature for MessageSend. Its argument carries the CommResponse for one handled
        /// request.
        /// </summary>
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        /// <summary>
        /// Raised from inside DoWork, so handlers run on the DoWork thread, between one Modbus
        /// transaction and the next.
        /// </summary>
        public event MessageEventHandler MessageSend;
        /// <summary>
        /// Raises MessageSend with the given sender and arguments. Nothing happens if no handler is
        /// attached.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        }

        /// <summary>
        /// Thread body: opens the port, then loops until RequestStop; the port is closed when the
        /// loop ends, normally or by an exception.
        /// </summary>
        public void DoWork()
        {
            // If Open throws, for example because the port is missing or already in use, the
            // exception leaves DoWork before the try, so the finally that closes the port does not
            // run.
            SerialPort serialPort = null;

            serialPort = new SerialPort(deviceCommParams.commPort);
            serialPort.BaudRate = deviceCommParams.commBaudrate;
            serialPort.DataBits = deviceCommParams.commDatabits;
            serialPort.Parity = deviceCommParams.commParity;
            serialPort.StopBits = deviceCommParams.commStopbits;
            
            serialPort.Open();
                                 
            // Builds an RTU-framed Modbus master on the port that was just opened. Every request
            // below goes through this single master.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(serialPort);
            // ReadTimeout is in milliseconds, and Retries sets how many more times a failed
            // transaction is attempted before the exception reaches the catches below.
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            master.Transport.Retries = deviceCommParams.commRetryCount;
            // This 50 ms value serves twice: as the pause between retries, and as the idle sleep
            // when both queues are empty.
            master.Transport.WaitToRetryMilliseconds = 50;

            // Rotation cursor into listCommonRequest. It lives across passes, so every pass
            // without a user request moves on to the next common entry.
            int listCommonRequestNodeIdx = 0;
            try
            {
            // The flag is read only here, so a request that is already running always finishes,
            // with its response raised, before the loop exits.
            while (!_shouldStop)
            {
                ushort[] registers = null;
                CommRequest commRequest = null;
                // Takes at most one user request per pass and releases the lock before any serial
                // I/O. This keeps AddUserRequest from blocking for the length of a transaction.
                lock (((ICollection)listUserRequest).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        commRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }
                // Common requests are used only when no user request was taken. Queued user
                // commands therefore run back to back, and polling pauses until the user queue is
                // empty.
                if (commRequest == null)
                {
                    // Unlike user requests, the common entry is read in place and not removed.
                    lock (((ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Post-increment reads the current slot, then advances the cursor.
                            // Example with 3 entries: passes take index 0, 1 and 2, the cursor
                            // reaches 3, the check below resets it to 0, and the next pass takes
                            // index 0 again.
                            commRequest = listCommonRequest[listCommonRequestNodeIdx++];
                            if (listCommonRequestNodeIdx >= listCommonRequest.Count)
                                listCommonRequestNodeIdx = 0;
                        }
                    }
                }
                
                // Both queues were empty. Sleeping keeps the idle loop from spinning, and continue
                // brings the loop back to the stop check.
                if (commRequest == null)
                {
                    Thread.Sleep(master.Transport.WaitToRetryMilliseconds);
                    continue;
                }

                // Every pass with a request yields a response; errorCode stays -1 unless a case
                // finishes, so an exception or an unknown command leaves it at -1.
                CommResponse commResponse = new CommResponse();
                // The command is echoed so MessageSend handlers can tell which request a response
                // answers.
                commResponse.command = commRequest.command;
                commResponse.errorCode = -1;

                              
                // Everything thrown inside this try is turned into a response by the two catches,
                // so one failed transaction does not end the loop.
                try
                {
                    // Each case issues exactly one Modbus call. Reads use ReadInputRegisters
                    // (function 4) or ReadHoldingRegisters (function 3), and writes use
                    // WriteMultipleRegisters (function 16) or WriteSingleRegister (function 6).
                    switch ((ENUM_COMMAND_PYR20)commRequest.command)
                    {
                        case ENUM_COMMAND_PYR20.GET_MEASVALUE:
                            {
                                // The only case that reads input registers. It reads
                                // CHANNEL_TOTALNUM_SNRINPUT consecutive registers starting at the
                                // channel-0 address. The (byte) cast keeps only the low 8 bits of
                                // modbusAddress.
                                registers = master.ReadInputRegisters((byte)deviceCommParams.modbusAddress, PYR20DataModel.MBR_MEASVALUE_CHN0, PYR20DataModel.CHANNEL_TOTALNUM_SNRINPUT);
                                DataUnion data;
                                for (int i = 0; i < PYR20DataModel.CHANNEL_TOTALNUM_SNRINPUT; i++)
                                {
                                    data = new DataUnion();
                                    // The cast reinterprets the raw 16 bits as signed. For
                                    // example, register 0xFFFF becomes -1 and 0x8000 becomes
                                    // -32768.
                                    data.SHORT16_0 = (short)(registers[i]);
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_PYR20.GET_FACTORYRAWAD:
                            {
                                // Reads MBR_FACTORYMEAS_NUM holding registers, starting at
                                // MBR_FACTORYMEAS_MSFACTORYRAWAD.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PYR20DataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD, PYR20DataModel.MBR_FACTORYMEAS_NUM);
                                DataUnion data;
                                for (int i = 0; i < PYR20DataModel.MBR_FACTORYMEAS_NUM; i++)
                                {
                                    data = new DataUnion();
                                    // Kept unsigned, unlike the measured values above, so 0xFFFF
                                    // stays 65535.
                                    data.USHORT16_0 = registers[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;                            
                        case ENUM_COMMAND_PYR20.GET_ENGCALIB:
                            {
                                // Reads REG_ENGCALIB_NUM holding registers starting at
                                // REG_ENGCALIB_SRADCLO. SET_ENGCALIB writes back to the same start
                                // address.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PYR20DataModel.REG_ENGCALIB_SRADCLO, PYR20DataModel.REG_ENGCALIB_NUM);
                                DataUnion data;
                                // Counts over the returned array, not over the constant, so the
                                // response holds exactly as many items as registers came back.
                                for (int i = 0; i < registers.Length; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = registers[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                            
                        case ENUM_COMMAND_PYR20.SET_ENGCALIB:
                            {
                                // The number of registers written is the number of items in the
                                // request, starting at REG_ENGCALIB_SRADCLO. For example, 4 items
                                // write 4 registers, and the first item goes to
                                // REG_ENGCALIB_SRADCLO.
                                IList<DataUnion> list = commRequest.data;
                                ushort[] values = new ushort[list.Count];
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion item = list[i];
                                    values[i] = item.USHORT16_0;
                                }
                                ushort startAddress;
                                startAddress = PYR20DataModel.REG_ENGCALIB_SRADCLO;
                                // The success text and errorCode 0 below are set only after this
                                // call returns. A timeout or an exception response from the device
                                // skips straight to the catches.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, values);

                                //generate a write successful string
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_PYR20.GET_SENSORTYPE:
                            {
                                // Reads a single holding register. GET_OUTPUTTYPE and
                                // GET_MSUPPERRANGE follow the same one-register pattern at their
                                // own addresses.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    PYR20DataModel.MBR_SENSORDEF_SENSORTYPE, (ushort)1);
                                DataUnion data;
                                for (int i = 0; i < 1; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = registers[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_PYR20.SET_SENSORTYPE:
                            {
                                // The array has one slot. An empty request list writes 0, and a
                                // list with more than one item throws IndexOutOfRangeException
                                // before anything is sent.
                                ushort[] values = new ushort[1];
                                IList<DataUnion> list = commRequest.data;
                                // Only USHORT16_0 of each item is used. The other views of the
                                // DataUnion are ignored.
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion item = list[i];
                                    values[i] = item.USHORT16_0;
                                }
                                ushort startAddress;
                                startAddress = PYR20DataModel.MBR_SENSORDEF_SENSORTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, values);

                                //generate a write successful string
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_PYR20.GET_OUTPUTTYPE:
                            {
                                // Same single-register read as GET_SENSORTYPE, at
                                // MBR_SENSORDEF_OUTPUTTYPE.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    PYR20DataModel.MBR_SENSORDEF_OUTPUTTYPE, (ushort)1);
                                DataUnion data;
                                for (int i = 0; i < 1; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = registers[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_PYR20.SET_OUTPUTTYPE:
                            {
                                // Same one-slot write as SET_SENSORTYPE, to
                                // MBR_SENSORDEF_OUTPUTTYPE.
                                ushort[] values = new ushort[1];
                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion item = list[i];
                                    values[i] = item.USHORT16_0;
                                }
                                ushort startAddress;
                                startAddress = PYR20DataModel.MBR_SENSORDEF_OUTPUTTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, values);

                                //generate a write successful string
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_PYR20.GET_MSUPPERRANGE:
                            {
                                // Same single-register read as GET_SENSORTYPE, at
                                // MBR_SENSORDEF_MSUPPERRANGE.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    PYR20DataModel.MBR_SENSORDEF_MSUPPERRANGE, (ushort)1);
                                DataUnion data;
                                for (int i = 0; i < 1; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = registers[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_PYR20.SET_MSUPPERRANGE:
                            {
                                // Same one-slot write as SET_SENSORTYPE, to
                                // MBR_SENSORDEF_MSUPPERRANGE.
                                ushort[] values = new ushort[1];
                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion item = list[i];
                                    values[i] = item.USHORT16_0;
                                }
                                ushort startAddress;
                                startAddress = PYR20DataModel.MBR_SENSORDEF_MSUPPERRANGE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, values);

                                //generate a write successful string
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_PYR20.GET_USART:
                            {
                                // Reads MBR_USART_NUM holding registers from MBR_USART_ADDRESS.
                                // SET_USART writes the same block back.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PYR20DataModel.MBR_USART_ADDRESS, PYR20DataModel.MBR_USART_NUM);
                                for (int i = 0; i < PYR20DataModel.MBR_USART_NUM; i++)
                                {
                                    DataUnion data=new DataUnion();
                                    // The values are delivered as signed shorts, while SET_USART
                                    // reads the USHORT16_0 view of its items.
                                    data.SHORT16_0 = (short)(registers[i]);
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_PYR20.SET_USART:
                            {
                                // The array is sized by the constant, not by the request.
                                ushort[] values = new ushort[PYR20DataModel.MBR_USART_NUM];
                                IList<DataUnion> list = commRequest.data;
                                // The request must carry at least MBR_USART_NUM items. With fewer,
                                // list[i] throws before the write, nothing is sent, and the
                                // response is reported with errorCode -1.
                                for (int i = 0; i < PYR20DataModel.MBR_USART_NUM; i++)
                                {
                                    DataUnion item = list[i];
                                    values[i] = item.USHORT16_0;
                                }
                                ushort startAddress;
                                startAddress = PYR20DataModel.MBR_USART_ADDRESS;

                                // Both transport timeouts are saved so they can be put back after
                                // this one write.
                                int writeTimeout = master.Transport.WriteTimeout;
                                int readTimeout = master.Transport.ReadTimeout;
                                // Both timeouts are set to 1000 ms, in place of the configured
                                // ReadTimeout, for this write only.
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                // The saved timeouts are restored whether or not this write throws.
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, values);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = writeTimeout;
                                    master.Transport.ReadTimeout = readTimeout;
                                }

                                //generate a write successful string
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                            
                        case ENUM_COMMAND_PYR20.GET_DEVICE_NAMEVERSION:
                            {
                                // Reads MBR_DEVICE_NAMEVERSION_NUM holding registers, starting at
                                // MBR_DEVICE_MODULENAME1, and returns each one as a signed short.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PYR20DataModel.MBR_DEVICE_MODULENAME1, PYR20DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                                for (int i = 0; i < PYR20DataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                                {
                                    DataUnion data;
                                    data = new DataUnion();
                                    data.SHORT16_0 = (short)(registers[i]);
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_PYR20.GET_MODINFO:
                            {
                                // Reads the MBR_D_MODINFO_NUM block starting at
                                // MBR_D_MODINFO_YYYY. SET_MODINFO writes the same block back.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, 
                                    PYR20DataModel.MBR_D_MODINFO_YYYY, 
                                    PYR20DataModel.MBR_D_MODINFO_NUM);
                                for (int i = 0; i < PYR20DataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    DataUnion data;
                                    data = new DataUnion();
                                    data.SHORT16_0 = (short)(registers[i]);
                                    commResponse.data.Add(data);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_PYR20.SET_MODINFO:
                            {
                                // Like SET_USART, the array is sized by the constant.
                                ushort[] values = new ushort[PYR20DataModel.MBR_D_MODINFO_NUM];
                                IList<DataUnion> list = commRequest.data;
                                // The request needs at least MBR_D_MODINFO_NUM items. With fewer,
                                // it fails before any write is sent.
                                for (int i = 0; i < PYR20DataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    DataUnion item = list[i];
                                    values[i] = item.USHORT16_0;
                                }
                                ushort startAddress;
                                startAddress = PYR20DataModel.MBR_D_MODINFO_YYYY;

                                // Same save, lengthen and restore of the timeouts as SET_USART,
                                // restored also if the write throws.
                                int writeTimeout = master.Transport.WriteTimeout;
                                int readTimeout = master.Transport.ReadTimeout;
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, values);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = writeTimeout;
                                    master.Transport.ReadTimeout = readTimeout;
                                }
                                //generate a write successful string
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_PYR20.SET_DEBUGENABLE_PASSWORD:
                            {
                                // The array is sized by the constant, but it is filled from the
                                // request.
                                ushort[] values = new ushort[PYR20DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                                IList<DataUnion> list = commRequest.data;
                                // A shorter list leaves the remaining slots at 0, and those zeros
                                // are written too. A longer list throws before the write.
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion item = list[i];
                                    values[i] = item.USHORT16_0;
                                }
                                ushort startAddress;
                                startAddress = PYR20DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, values);

                                //generate a write successful string
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            } 
                            break;
                        case ENUM_COMMAND_PYR20.GET_DACCALIB:
                            {
                                // Reads MBR_DACCALIBIDX_NUM holding registers, starting at
                                // MBR_DACCALIBIDX_VLOT.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PYR20DataModel.MBR_DACCALIBIDX_VLOT, PYR20DataModel.MBR_DACCALIBIDX_NUM);
                                DataUnion data;
                                for (int i = 0; i < PYR20DataModel.MBR_DACCALIBIDX_NUM; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = registers[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                            
                            
                        case ENUM_COMMAND_PYR20.SET_DACCALIB:
                            {
                                // Only the first item is written. An empty list throws
                                // ArgumentOutOfRangeException, which is reported with errorCode
                                // -1.
                                ushort value;
                                IList<DataUnion> list = commRequest.data;
                                value = list[0].USHORT16_0;
                                // The only case that takes its register address from the request
                                // (startReference) instead of a fixed constant, so the caller
                                // chooses which calibration register receives the value.
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, commRequest.startReference, value);

                                //generate a write successful string
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                            
                        case ENUM_COMMAND_PYR20.GET_DACMODE:
                            {
                                // Reads MBR_DACMODE_NUM holding registers starting at MBR_DACMODE.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PYR20DataModel.MBR_DACMODE, PYR20DataModel.MBR_DACMODE_NUM);
                                DataUnion data;
                                for (int i = 0; i < PYR20DataModel.MBR_DACMODE_NUM; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = registers[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_PYR20.SET_DACMODE:
                            {
                                // Writes only the first item, as one register at MBR_DACMODE. An
                                // empty list throws and is reported with errorCode -1.
                                ushort value;
                                IList<DataUnion> list = commRequest.data;
                                value = list[0].USHORT16_0;
                                // Uses a single-register write, whatever MBR_DACMODE_NUM is.
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, PYR20DataModel.MBR_DACMODE, value);

                                //generate a write successful string
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        // An unmatched command makes no Modbus call and raises no MessageSend, so
                        // the response built above is discarded.
                        default: break;
                    }
                }
                catch (TimeoutException ex)
                {
                    // errorCode is left at -1. The text is the exception message with a leading
                    // space, and the response is still raised so listeners learn that the request
                    // failed.
                    commResponse.errorText =  " " + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (Exception ex)
                {
                    // Catches everything else thrown inside the switch, such as a Modbus exception
                    // response, an I/O error or an index error from a short request list. It
                    // handles it the same way as a timeout.
                    commResponse.errorText =  " " + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
            }

            }
            finally
            {
                // Reached after RequestStop, or when an exception escapes the loop.
                serialPort.Close();
            }
        }

        /// <summary>
        /// Only sets the flag. The loop exits after its current request, including any timeouts and
        /// retries, or after at most one idle sleep. DoWork then closes the port.
        /// </summary>
        public void RequestStop()
        {
            // Nothing resets this flag, so once DoWork has stopped, a later DoWork run on this
            // instance exits on its first check.
            _shouldStop = true;
        }      
    }
}
