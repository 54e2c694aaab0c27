/*
 * Runs a Modbus RTU master over a serial port in a loop, turning queued command requests into
 * register reads and writes on one slave device and reporting each outcome as an event. Callers
 * queue one-shot requests with AddUserRequest and recurring ones with AddCommonRequest. DoWork
 * blocks its calling thread: it opens the port, and on each pass it takes the oldest user request
 * if there is one, otherwise the next common request in round-robin order. Each command maps to a
 * fixed register block, and the result travels back as a CommResponse through MessageSend.
 * RequestStop sets a volatile flag that the loop checks before each pass, and the port is then
 * closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Modbus.Device;
using System.IO.Ports;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.WPS21
{
    /// <summary>
    /// Owns the two request queues and the serial session for one device. The queues are the only
    /// state shared between caller threads and the worker thread, and every access to them goes
    /// through each list's SyncRoot lock.
    /// </summary>
    public class CommSrviceWPS21
    {
        public Thread sendthread;
        /// <summary>
        /// Marked volatile so the worker loop sees a RequestStop issued on another thread without
        /// taking a lock. Nothing in this class resets it, so a later DoWork call on the same
        /// instance opens the port, skips the loop and closes the port again.
        /// </summary>
        private volatile bool _shouldStop;

        /// <summary>
        /// Holds the port name, framing, timeout, retry count and slave address. DoWork reads the
        /// port settings once when it opens the port, and each request reads the slave address
        /// again.
        /// </summary>
        private DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// FIFO queue of one-shot requests. DoWork removes each entry from the front as it takes
        /// it, so every entry runs exactly once, and duplicates run once each, in the order they
        /// were added.
        /// </summary>
        private List< CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Recurring requests, with at most one per command value. Entries are never removed here,
        /// so the list only grows and the worker cycles through it whenever the user queue is
        /// empty.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();

        /// <summary>
        /// Only stores the parameters. No port is opened and no thread is started until DoWork
        /// runs.
        /// </summary>
        public CommSrviceWPS21(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// Appends without checking for duplicates. Two identical requests added back to back are
        /// both sent to the device, one after the other.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            // Locks the same SyncRoot object that DoWork locks when it dequeues, so an add cannot
            // interleave with the worker's read-and-remove of element 0.
            lock ((listUserRequest as System.Collections.ICollection).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }

        /// <summary>
        /// Registers a recurring request unless one with the same command is already present, and
        /// the first one added wins. For example, adding GET_MEASVALUE twice keeps the first entry
        /// and drops the second, even if the second carries different data or a different channel.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock ((listCommonRequest as System.Collections.ICollection).SyncRoot)
            {
                // Linear scan over the current entries by command value, run inside the lock so
                // that a concurrent add of the same command cannot slip in between the check and
                // the Add.
                IList<CommRequest> result = listCommonRequest.Where(p => p.command == commRequest.command).ToList();
                if (result == null || result.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }

        /// <summary>
        /// Raised on the thread that runs DoWork, not on the thread that queued the request.
        /// WinForms handlers that touch controls have to marshal back to the UI thread themselves.
        /// </summary>
        public event MessageEventHandler MessageSend; 
            
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);

        /// <summary>
        /// Invokes the subscribers synchronously with the given sender and does nothing when none
        /// are attached. The worker does not take its next request until every handler has
        /// returned.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null) MessageSend(sender, e);
        } 

        /// <summary>
        /// Worker body, meant to run on a dedicated thread. It returns only after RequestStop, or
        /// when opening the port or setting up the master throws.
        /// </summary>
        public void DoWork()
        {
            SerialPort serialPort = null;

            // The port is configured from the stored parameters field by field before Open,
            // because SerialPort applies these settings when it opens.
            serialPort = new SerialPort(deviceCommParams.commPort);
            serialPort.BaudRate = deviceCommParams.commBaudrate;
            serialPort.DataBits = deviceCommParams.commDatabits;
            serialPort.Parity = deviceCommParams.commParity;
            serialPort.StopBits = deviceCommParams.commStopbits;
            // Open sits outside the try, so a failure here (a missing or busy port) goes straight
            // to DoWork's caller and the finally that closes the port is not entered.
            serialPort.Open();

            try
            {
            // A single master instance wraps the open port for the whole session, and every
            // request below goes through its transport.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(serialPort);
            // The configured timeout, the retry count and the fixed 50 ms pause between retries
            // are applied by the transport on each transaction. An exception reaches the catch
            // blocks below only once the transport gives up.
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            master.Transport.Retries = deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;

            // Position of the next common request to send. It persists across passes and is
            // wrapped to 0 after each use, and because common requests are never removed it always
            // stays below the list's count.
            int commonRequestIdx = 0;
            while (!_shouldStop)
            {
                ushort[] registers = null;
                CommRequest commRequest = null;
                // User requests are checked first, so a queued one-shot request always runs before
                // the next round-robin poll.
                lock ((listUserRequest as System.Collections.ICollection).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        commRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }

                // The common list is consulted only when no user request was waiting on this pass.
                if (commRequest == null)
                {
                    lock ((listCommonRequest as System.Collections.ICollection).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Takes the entry at the current index and then advances. With three
                            // common requests the index sequence is 0, 1, 2, 0, and so on. When a
                            // request is added mid-cycle, the larger count simply extends the
                            // cycle.
                            commRequest = listCommonRequest[commonRequestIdx++];
                            if (commonRequestIdx >= listCommonRequest.Count)
                            {
                                commonRequestIdx = 0;
                            }
                        }
                    }
                }

                // Both queues are empty, so the worker sleeps 100 ms before checking again instead
                // of spinning. A request added during the sleep waits up to about that long before
                // it is picked up.
                if (commRequest == null)
                {
                    Thread.Sleep(100);
                    continue;
                }

                // Every response echoes the request's command and starts at errorCode -1. The code
                // changes to 0 only after a case's Modbus transaction returns, so any exception
                // leaves it at -1.
                CommResponse commResponse = new CommResponse();
                commResponse.command = commRequest.command;
                commResponse.errorCode = -1;

                try
                {
                    // The request's integer command is cast to the enum, and the case selects the
                    // register block. A value that matches no case falls to default.
                    switch ((ENUM_COMMAND_WPS21)commRequest.command)
                    {
                        case ENUM_COMMAND_WPS21.GET_MEASVALUE:
                            {
                                // Reads the measurement block as REG_MEAS_NUM consecutive holding
                                // registers, starting at REG_MEAS_TEMP.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.REG_MEAS_TEMP, WPS21DataModel.REG_MEAS_NUM);

                                for (int i = 0; i < WPS21DataModel.REG_MEAS_NUM; i++)
                                {
                                    DataUnion data = default(DataUnion);

                                    // Each register is stored as a signed value. For example, a
                                    // raw register of 65526 (0xFFF6) becomes -10, which lets
                                    // negative readings pass through.
                                    data.SHORT16_0 = (short)registers[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                // The success event is raised inside the try. If a handler throws,
                                // the catch below raises a second event for the same command with
                                // errorCode -1.
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_WPS21.GET_SOILTYPE:
                            {
                                // Reads REG_SNRUSRCFG_NUM registers from MBR_SOILTYPE and keeps
                                // them unsigned. SET_SOILTYPE writes back the same range.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.MBR_SOILTYPE, WPS21DataModel.REG_SNRUSRCFG_NUM);

                                for (int i = 0; i < WPS21DataModel.REG_SNRUSRCFG_NUM; i++)
                                {
                                    DataUnion data = default(DataUnion);

                                    data.USHORT16_0 = registers[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_WPS21.SET_SOILTYPE:
                            {
                                // The buffer is sized to the full block, and entries the request
                                // does not supply stay 0 and are written as 0. For example, one
                                // data entry for a three-register block sends [v, 0, 0]. A request
                                // with more entries than the block throws on the copy, and that is
                                // reported with errorCode -1.
                                ushort[] values = new ushort[WPS21DataModel.REG_SNRUSRCFG_NUM];

                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion data = list[i];
                                    values[i] = data.USHORT16_0;
                                }

                                ushort startAddress = WPS21DataModel.MBR_SOILTYPE;
                                // The whole block goes out in one multiple-register write starting
                                // at MBR_SOILTYPE, so the device receives every register of the
                                // block together.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, values);

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_WPS21.GET_EPCALIBSEG:
                            {
                                // Reads MBR_VWCUDF_SEG_NUM registers starting at MBR_VWCUDF_SEG0,
                                // unsigned. SET_EPCALIBSEG writes back the same range.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.MBR_VWCUDF_SEG0, WPS21DataModel.MBR_VWCUDF_SEG_NUM);

                                for (int i = 0; i < WPS21DataModel.MBR_VWCUDF_SEG_NUM; i++)
                                {
                                    DataUnion data = default(DataUnion);

                                    data.USHORT16_0 = registers[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_WPS21.SET_EPCALIBSEG:
                            {
                                // As with the soil type write, the buffer covers the whole segment
                                // block and any missing trailing entries are sent as 0.
                                ushort[] values = new ushort[WPS21DataModel.MBR_VWCUDF_SEG_NUM];

                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion data = list[i];
                                    values[i] = data.USHORT16_0;
                                }

                                ushort startAddress = WPS21DataModel.MBR_VWCUDF_SEG0;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, values);

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_WPS21.GET_EPCALIBSEGCOFF:
                            {
                                // Reads MBR_VWCUDF_COFF_NUM coefficient registers starting at
                                // MBR_VWCUDF_COFF00, unsigned.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.MBR_VWCUDF_COFF00, WPS21DataModel.MBR_VWCUDF_COFF_NUM);

                                for (int i = 0; i < WPS21DataModel.MBR_VWCUDF_COFF_NUM; i++)
                                {
                                    DataUnion data = default(DataUnion);

                                    data.USHORT16_0 = registers[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_WPS21.SET_EPCALIBSEGCOFF:
                            {
                                // The buffer covers the full coefficient block, and any entries
                                // the request does not supply are written as 0.
                                ushort[] values = new ushort[WPS21DataModel.MBR_VWCUDF_COFF_NUM];

                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion data = list[i];
                                    values[i] = data.USHORT16_0;
                                }

                                // Saves the session read timeout so it can be restored, then
                                // allows 2000 ms for the device's reply to this write only.
                                int readTimeout = master.Transport.ReadTimeout;
                                master.Transport.ReadTimeout = 2000;

                                //byte slaveAddress, ushort startAddress, ushort[] data
                                ushort startAddress = WPS21DataModel.MBR_VWCUDF_COFF00;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, values);
                                }
                                finally
                                {
                                    // The saved timeout is put back whether the write returns or
                                    // throws.
                                    master.Transport.ReadTimeout = readTimeout;
                                }

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_WPS21.GET_TEMPCALIB:
                            {
                                // Reads REG_ENGCALIB_TEMPNUM registers starting at
                                // REG_ENGCALIB_TEMP, unsigned.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.REG_ENGCALIB_TEMP, WPS21DataModel.REG_ENGCALIB_TEMPNUM);

                                for (int i = 0; i < WPS21DataModel.REG_ENGCALIB_TEMPNUM; i++)
                                {
                                    DataUnion data = default(DataUnion);

                                    data.USHORT16_0 = registers[i];
                                    commResponse.data.Add(data);
                                }

                                // Unlike most cases, the success text here is a string literal and
                                // not a Resources entry.
                                commResponse.errorText = "读取温度校准成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_WPS21.SET_TEMPCALIB:
                            {
                                // The buffer is sized to the temperature calibration block, and
                                // any entries missing from the request are sent as 0.
                                ushort[] values = new ushort[WPS21DataModel.REG_ENGCALIB_TEMPNUM];

                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion data = list[i];
                                    values[i] = data.USHORT16_0;
                                }

                                ushort startAddress = WPS21DataModel.REG_ENGCALIB_TEMP;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, values);

                                commResponse.errorText = "设置温度校准成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_WPS21.GET_AQPARAMTYPE:
                            {
                                // The read count is the literal 2, while the copy loop below is
                                // bounded by REG_AQPARAMTYPE_NUM. Both must agree for the copy to
                                // stay within the returned array.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.REG_SNRUSRCFG_AQ0PARAMTYPE, 2);

                                for (int i = 0; i < WPS21DataModel.REG_AQPARAMTYPE_NUM; i++)
                                {
                                    DataUnion data = default(DataUnion);
                                    data.USHORT16_0 = registers[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_WPS21.SET_AQPARAMTYPE:
                            {
                                // A fixed two-register buffer written from
                                // REG_SNRUSRCFG_AQ0PARAMTYPE. If the request carries a single
                                // entry, 0 is sent for the second register.
                                ushort[] values = new ushort[2];

                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion data = list[i];
                                    values[i] = data.USHORT16_0;
                                }

                                ushort startAddress = WPS21DataModel.REG_SNRUSRCFG_AQ0PARAMTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, values);

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_WPS21.GET_FACTORYRAWAD:
                            {
                                // Reads MBR_FACTORYMEAS_NUM raw factory measurement registers
                                // starting at MBR_FACTORYMEAS_MSFACTORYRAWAD, unsigned.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD, WPS21DataModel.MBR_FACTORYMEAS_NUM);

                                for (int i = 0; i < WPS21DataModel.MBR_FACTORYMEAS_NUM; i++)
                                {
                                    DataUnion data = default(DataUnion);

                                    data.USHORT16_0 = registers[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_WPS21.GET_ECCALIB:
                            {
                                // Reads the whole EC calibration block of REG_ECCALIB_ECNUM
                                // registers. SET_ECCALIB writes back one register of it at a time.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.REG_ECCALIB_EC0, WPS21DataModel.REG_ECCALIB_ECNUM);

                                // Bounded by the returned array's length instead of a constant, so
                                // the response holds exactly as many entries as the master
                                // returned.
                                for (int i = 0; i < registers.Length; i++)
                                {
                                    DataUnion data = default(DataUnion);

                                    data.USHORT16_0 = registers[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_WPS21.SET_ECCALIB:
                            {
                                // Only one register is written. The request's channel chooses
                                // which one, and only the first data entry is sent.
                                ushort[] values = new ushort[1];

                                int idx = commRequest.channel;
                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion data = list[i];
                                    values[i] = data.USHORT16_0;
                                }

                                // The channel is an offset into the EC block. For example, channel
                                // 2 targets REG_ECCALIB_EC0 + 2.
                                ushort startAddress = (ushort)(WPS21DataModel.REG_ECCALIB_EC0 + idx);
                                // Uses the single-register write, Modbus function 6, while the
                                // other single-value cases in this switch use the
                                // multiple-register write with a one-element array.
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, startAddress, values[0]);

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break; 

                        case ENUM_COMMAND_WPS21.GET_ENGCALIBAIR:
                            {
                                // Reads the single air calibration register. SET_ENGCALIBAIR
                                // writes the same address.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.MBR_ENGCALIB_AIR, 1);

                                for (int i = 0; i < 1; i++)
                                {
                                    DataUnion data = default(DataUnion);

                                    data.USHORT16_0 = registers[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_WPS21.SET_ENGCALIBAIR:
                            {
                                // A one-element buffer that is sent through the multiple-register
                                // write, so the device sees a function 16 frame with a count of 1.
                                ushort[] values = new ushort[1];

                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion data = list[i];
                                    values[i] = data.USHORT16_0;
                                }

                                ushort startAddress = WPS21DataModel.MBR_ENGCALIB_AIR;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, values);

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_WPS21.GET_ENGCALIBWATER:
                            {
                                // Reads the single water calibration register at
                                // MBR_ENGCALIB_WATER.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.MBR_ENGCALIB_WATER, 1);

                                for (int i = 0; i < 1; i++)
                                {
                                    DataUnion data = default(DataUnion);

                                    data.USHORT16_0 = registers[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_WPS21.SET_ENGCALIBWATER:
                            {
                                // The one-element water calibration value is written with the
                                // multiple-register write, and it is sent as 0 when the request
                                // carries no data.
                                ushort[] values = new ushort[1];

                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion data = list[i];
                                    values[i] = data.USHORT16_0;
                                }
                                ushort startAddress = WPS21DataModel.MBR_ENGCALIB_WATER;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, values);

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break; 

                        case ENUM_COMMAND_WPS21.GET_SENSORTYPE:
                            {
                                // Reads the single sensor type register, unsigned.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.MBR_SENSORDEF_SENSORTYPE, 1);

                                for (int i = 0; i < 1; i++)
                                {
                                    DataUnion data = default(DataUnion);

                                    data.USHORT16_0 = registers[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_WPS21.SET_SENSORTYPE:
                            {
                                // Writes the sensor type as a one-register multiple write. The
                                // first data entry is used, or 0 if the request's list is empty.
                                ushort[] values = new ushort[1];

                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion data = list[i];
                                    values[i] = data.USHORT16_0;
                                }

                                ushort startAddress = WPS21DataModel.MBR_SENSORDEF_SENSORTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, values);

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_WPS21.GET_OUTPUTTYPE:
                            {
                                // Reads the single output type register at
                                // MBR_SENSORDEF_OUTPUTTYPE.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);

                                for (int i = 0; i < 1; i++)
                                {
                                    DataUnion data = default(DataUnion);

                                    data.USHORT16_0 = registers[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_WPS21.SET_OUTPUTTYPE:
                            {
                                // Writes the output type as a one-register multiple write,
                                // following the same pattern as the other single settings.
                                ushort[] values = new ushort[1];

                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion data = list[i];
                                    values[i] = data.USHORT16_0;
                                }

                                ushort startAddress = WPS21DataModel.MBR_SENSORDEF_OUTPUTTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, values);

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_WPS21.GET_MSUPPERRANGE:
                            {
                                // Reads the single moisture upper range register, unsigned.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.MBR_SENSORDEF_MSUPPERRANGE, 1);

                                for (int i = 0; i < 1; i++)
                                {
                                    DataUnion data = default(DataUnion);

                                    data.USHORT16_0 = registers[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_WPS21.SET_MSUPPERRANGE:
                            {
                                // Writes the moisture upper range as one register through the
                                // multiple-register write.
                                ushort[] values = new ushort[1];

                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion data = list[i];
                                    values[i] = data.USHORT16_0;
                                }
                                ushort startAddress = WPS21DataModel.MBR_SENSORDEF_MSUPPERRANGE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, values);

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_WPS21.GET_ECUPPERRANGE:
                            {
                                // Reads the single EC upper range register at
                                // MBR_SENSORDEF_ECUPPERRANGE.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.MBR_SENSORDEF_ECUPPERRANGE, 1);

                                for (int i = 0; i < 1; i++)
                                {
                                    DataUnion data = default(DataUnion);

                                    data.USHORT16_0 = registers[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_WPS21.SET_ECUPPERRANGE:
                            {
                                // Writes the EC upper range as one register, sending 0 if the
                                // request carries no data.
                                ushort[] values = new ushort[1];

                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion data = list[i];
                                    values[i] = data.USHORT16_0;
                                }

                                ushort startAddress = WPS21DataModel.MBR_SENSORDEF_ECUPPERRANGE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, values);

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_WPS21.GET_VWCECCOMPENSATE:
                            {
                                // Reads the single VWC/EC compensation setting register, unsigned.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.MBR_SENSORDEF_VWCECCOMPENSATE, 1);

                                for (int i = 0; i < 1; i++)
                                {
                                    DataUnion data = default(DataUnion);

                                    data.USHORT16_0 = registers[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_WPS21.SET_VWCECCOMPENSATE:
                            {
                                // Writes the compensation setting as one register through the
                                // multiple-register write.
                                ushort[] values = new ushort[1];

                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion data = list[i];
                                    values[i] = data.USHORT16_0;
                                }

                                ushort startAddress = WPS21DataModel.MBR_SENSORDEF_VWCECCOMPENSATE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, values);

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_WPS21.GET_TEMPSENSORSEL:
                            {
                                // Reads the single temperature sensor selection register.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.MBR_SENSORDEF_TEMPSENSORSEL, 1);

                                for (int i = 0; i < 1; i++)
                                {
                                    DataUnion data = default(DataUnion);
                                    data.USHORT16_0 = registers[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_WPS21.SET_TEMPSENSORSEL:
                            {
                                // Writes the temperature sensor selection as one register,
                                // following the same pattern as the other single settings.
                                ushort[] values = new ushort[1];

                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion data = list[i];
                                    values[i] = data.USHORT16_0;
                                }

                                ushort startAddress = WPS21DataModel.MBR_SENSORDEF_TEMPSENSORSEL;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, values);

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_WPS21.GET_USART:
                            {
                                // Reads the serial settings block of MBR_USART_NUM registers
                                // starting at MBR_USART_ADDRESS, stored as signed values in the
                                // same way as the measurements.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.MBR_USART_ADDRESS, WPS21DataModel.MBR_USART_NUM);

                                for (int i = 0; i < WPS21DataModel.MBR_USART_NUM; i++)
                                {
                                    DataUnion data = default(DataUnion);

                                    data.SHORT16_0 = (short)registers[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_WPS21.SET_USART:
                            {
                                // Unlike most write cases, this one copies a fixed MBR_USART_NUM
                                // entries, so the request must carry at least that many. A shorter
                                // list throws on the copy and is reported with errorCode -1 before
                                // anything is written.
                                ushort[] values = new ushort[WPS21DataModel.MBR_USART_NUM];

                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < WPS21DataModel.MBR_USART_NUM; i++)
                                {
                                    DataUnion data = list[i];
                                    values[i] = data.USHORT16_0;
                                }

                                ushort startAddress = WPS21DataModel.MBR_USART_ADDRESS;
                                // Both write and read timeouts are set to 1000 ms around the
                                // serial settings write. The configured values are saved first and
                                // are put back whether the write returns or throws.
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

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_WPS21.GET_DEVICE_NAMEVERSION:
                            {
                                // Reads the name and version block of MBR_DEVICE_NAMEVERSION_NUM
                                // registers starting at MBR_DEVICE_MODULENAME1, each stored
                                // signed. How the registers are split into name and version is
                                // left to the event handler.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.MBR_DEVICE_MODULENAME1, WPS21DataModel.MBR_DEVICE_NAMEVERSION_NUM);

                                for (int i = 0; i < WPS21DataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                                {
                                    DataUnion data = default(DataUnion);

                                    data.SHORT16_0 = (short)registers[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_WPS21.GET_MODINFO:
                            {
                                // Reads the module info block of MBR_D_MODINFO_NUM registers
                                // starting at MBR_D_MODINFO_YYYY, each stored signed.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.MBR_D_MODINFO_YYYY, WPS21DataModel.MBR_D_MODINFO_NUM);

                                for (int i = 0; i < WPS21DataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    DataUnion data = default(DataUnion);

                                    data.SHORT16_0 = (short)registers[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_WPS21.SET_MODINFO:
                            {
                                // Copies exactly MBR_D_MODINFO_NUM entries, like SET_USART, so a
                                // shorter request throws before the write and comes back with
                                // errorCode -1.
                                ushort[] values = new ushort[WPS21DataModel.MBR_D_MODINFO_NUM];

                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < WPS21DataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    DataUnion data = list[i];
                                    values[i] = data.USHORT16_0;
                                }

                                ushort startAddress = WPS21DataModel.MBR_D_MODINFO_YYYY;
                                // The same 1000 ms write and read timeouts are applied around the
                                // module info write. The old values are restored whether the
                                // write succeeds or throws.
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

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_WPS21.SET_DEBUGENABLE_PASSWORD:
                            {
                                // The buffer spans the MBR_D_DEBUGENABLE_PASSWORD_NUM registers
                                // starting at MBR_D_DEBUGENABLE_PASSWORD1. Any entries not
                                // supplied are sent as 0, and the whole block goes out in one
                                // write.
                                ushort[] values = new ushort[WPS21DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];

                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion data = list[i];
                                    values[i] = data.USHORT16_0;
                                }

                                ushort startAddress = WPS21DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, values);

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_WPS21.GET_DACCALIB:
                            {
                                // Reads MBR_DACCALIBIDX_NUM DAC calibration registers starting at
                                // MBR_DACCALIBIDX_VLOT, unsigned.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.MBR_DACCALIBIDX_VLOT, WPS21DataModel.MBR_DACCALIBIDX_NUM);

                                for (int i = 0; i < WPS21DataModel.MBR_DACCALIBIDX_NUM; i++)
                                {
                                    DataUnion data = default(DataUnion);

                                    data.USHORT16_0 = registers[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_WPS21.SET_DACCALIB:
                            {
                                ushort value;

                                IList<DataUnion> list = commRequest.data;
                                // Only the first data entry is used. An empty list throws, and
                                // that is reported with errorCode -1.
                                value = list[0].USHORT16_0;

                                // The target register comes from the request's startReference
                                // rather than from a WPS21DataModel constant, so the caller picks
                                // which DAC calibration register to write, using function 6.
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, commRequest.startReference, value);

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_WPS21.GET_DACMODE:
                            {
                                // Reads MBR_DACMODE_NUM registers starting at MBR_DACMODE,
                                // unsigned.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.MBR_DACMODE, WPS21DataModel.MBR_DACMODE_NUM);

                                for (int i = 0; i < WPS21DataModel.MBR_DACMODE_NUM; i++)
                                {
                                    DataUnion data = default(DataUnion);

                                    data.USHORT16_0 = registers[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_WPS21.SET_DACMODE:
                            {
                                ushort value;

                                IList<DataUnion> list = commRequest.data;
                                // Only the first data entry is used, and it is written to the
                                // fixed MBR_DACMODE address with a single-register write.
                                value = list[0].USHORT16_0;

                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, WPS21DataModel.MBR_DACMODE, value);
                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                                            
                        // A command with no matching case leaves this switch without touching the
                        // device and without raising MessageSend, so the requester never receives
                        // a response for it.
                        default:
                            break;
                    }
                }
                catch (TimeoutException ex)
                {
                    // A timeout left after the transport's retries is reported with errorCode
                    // still -1 and the exception message as text. The loop then moves on to the
                    // next request, so one silent device does not stop the polling.
                    commResponse.errorText = " " + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (Exception ex)
                {
                    // Every other failure ends up here with the same handling: Modbus slave
                    // exceptions, indexing errors from short or long request data, and exceptions
                    // thrown by a MessageSend handler during a success event.
                    commResponse.errorText = " " + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                finally
                {
                }
            }

            }
            finally
            {
                // The port is closed when the loop ends through RequestStop, and also when an
                // exception leaves the method.
                serialPort.Close();
            }
        }

        /// <summary>
        /// Only sets the flag and returns at once without waiting. The worker finishes its current
        /// request, including any timeouts and retries, or its current 100 ms sleep, before it
        /// leaves the loop and closes the port.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
