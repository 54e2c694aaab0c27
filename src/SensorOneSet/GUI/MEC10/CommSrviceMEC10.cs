/*
 * Runs the serial Modbus RTU exchange with one sensor in a worker loop. Other threads queue
 * requests, and the loop opens the port, turns each request into holding-register reads or writes,
 * and hands every outcome back through the MessageSend event. Two lists are shared between
 * threads, each under its own lock. User requests are taken one at a time in arrival order and
 * always go first. Common requests, kept one per command, are cycled round-robin whenever no user
 * request is waiting. Callers build it with the port settings, queue polling requests, run DoWork
 * on a thread and call RequestStop to end the loop and close the port.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.MEC10
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Modbus.Device;
    using System.IO.Ports;
    using System.Threading;
    using System.Collections;
    using System.Linq;
    using Com.DrasaRen.SensorOneSet.Common;
    /// <summary>
    /// Owns one serial link to one Modbus slave. Its two request lists are the only state shared
    /// between the thread running DoWork and the threads that add requests.
    /// </summary>
    public class CommSrviceMEC10
    {
        /// <summary>
        /// Thread handle kept for callers. Nothing in this class starts, joins or reads it, so
        /// whoever runs DoWork is expected to store it here.
        /// </summary>
        public Thread sendthread;
        /// <summary>
        /// Set by RequestStop from another thread. It is volatile so each loop test in DoWork reads
        /// the latest value rather than a cached one, which lets the loop end after the request in
        /// progress.
        /// </summary>
        private volatile bool _shouldStop;
        /// <summary>
        /// Supplies port name, framing, reply timeout, retry count and slave address. It is read
        /// when DoWork opens the port and on every request for the slave address, and it is never
        /// changed by this class.
        /// </summary>
        private DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// One-off requests waiting to run, taken from the front so they run in the order added.
        /// Each is removed once taken and is not put back after a failure.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Requests polled over and over. Entries are only ever added, at most one per command
        /// value, and they stay in the rotation for the life of this object.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();

        /// <summary>
        /// Stores the settings only. No port is opened until DoWork runs, so construction cannot
        /// fail on a busy or missing port.
        /// </summary>
        public CommSrviceMEC10(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// Queues a one-off request. Duplicates are allowed, so adding the same write twice sends
        /// it twice, in order.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            // Locks the same SyncRoot that DoWork locks when taking from this list, so an add
            // never races the dequeue. The lock covers only the list update, never a Modbus
            // exchange, so callers are not blocked by a slow device.
            lock (((ICollection)this.listUserRequest).SyncRoot)
            {
                this.listUserRequest.Add(commRequest);
            }
        }

        /// <summary>
        /// Adds a request to the polling rotation unless one with the same command is already
        /// there. A later request for a known command is dropped silently, even if its data or
        /// channel differ, so the first one added is the one that keeps being sent.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            // Held across both the search and the add, so two threads adding the same command at
            // once cannot both find it missing and insert it twice.
            lock (((ICollection)this.listCommonRequest).SyncRoot)
            {
                // Collects the existing entries whose command matches. An empty result means this
                // command is not in the rotation yet.
                IList listtmp = this.listCommonRequest.Where(p => p.command == commRequest.command)
                    .ToList() as IList;
                if (listtmp == null || listtmp.Count == 0)
                {
                    this.listCommonRequest.Add(commRequest);
                }
            }            
        }

        /// <summary>
        /// Raised once for every processed request, success or failure, carrying its CommResponse.
        /// Handlers run on the thread executing DoWork, so form handlers must marshal to the UI
        /// thread before touching controls. A slow handler also delays the next Modbus request.
        /// </summary>
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        public event MessageEventHandler MessageSend;

        /// <summary>
        /// Calls the MessageSend subscribers synchronously on the caller's thread. With no
        /// subscriber attached, the response is simply dropped.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (this.MessageSend != null)
                this.MessageSend(sender, e);
        }
        /// <summary>
        /// Worker loop that blocks its thread for its whole life. Each pass takes one request, runs
        /// its Modbus exchange, raises MessageSend with the result, and repeats until RequestStop
        /// is called. If the port cannot be opened, Open throws out of this method before the loop
        /// starts, and no MessageSend is raised.
        /// </summary>
        public void DoWork()
        {
            SerialPort port = null;
            // configure serial port
            port = new SerialPort(this.deviceCommParams.commPort);
            port.BaudRate = this.deviceCommParams.commBaudrate;
            port.DataBits = this.deviceCommParams.commDatabits;
            port.Parity = this.deviceCommParams.commParity;
            port.StopBits = this.deviceCommParams.commStopbits;
            port.Open();
            try
            {
            // Uses RTU framing over the open port. The master is built once and reused for every
            // request, so the timeout changes made by individual cases below act on this shared
            // transport.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(port);
            // Default reply wait in milliseconds. A few write cases raise it for one call and then
            // restore this value.
            master.Transport.ReadTimeout = this.deviceCommParams.commTimeout;
            // After a failed attempt the library resends up to this many times, pausing 50 ms in
            // between, before the exception reaches the catch blocks. A dead link therefore costs
            // roughly (retries + 1) × timeout per request. For example, 3 retries at 500 ms is
            // about 2 seconds plus the pauses.
            master.Transport.Retries = this.deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;
            // Position of the next common request to poll. It is kept across passes, so the
            // rotation carries on where it left off. With three commands it visits 0, 1, 2, 0, and
            // a user request run in between does not reset it.
            int commonIndex = 0;
            // Reused by every case. Read cases overwrite registers before using it, and write
            // cases set start before writing, so no value carries meaning from one pass to the
            // next.
            ushort start;
            ushort[] registers = null;
            // Checked once per pass, so a stop request takes effect only after the current
            // exchange and its event have finished.
            while (_shouldStop == false)
            {
                // Request chosen for this pass. User requests are tried first, so a queued read or
                // write waits at most for the exchange already running.
                CommRequest commRequest = null;
                // Lock held only long enough to take the head of the list. The Modbus exchange
                // below runs without any lock, so other threads can keep adding requests during a
                // slow reply.
                lock (((ICollection)this.listUserRequest).SyncRoot)
                {
                    if (this.listUserRequest.Count > 0)
                    {
                        // Takes the oldest user request and removes it while still under the lock,
                        // so each one is processed exactly once.
                        commRequest = this.listUserRequest[0];
                        this.listUserRequest.RemoveAt(0);
                    }
                }
                // Polling continues only when no user request is waiting.
                if (commRequest == null)
                {
                    // The common list has its own lock, and the user lock is already released
                    // here. The two locks are never held together, so no lock order has to be
                    // kept.
                    lock (((ICollection)this.listCommonRequest).SyncRoot)
                    {                            
                        if (this.listCommonRequest.Count > 0)
                        {
                            // Reads the entry at commonIndex and advances the index. The entry
                            // stays in the list, so it is polled again on the next round.
                            commRequest = this.listCommonRequest[commonIndex++];
                            // Wraps to the start after the last entry. With two entries the index
                            // goes 0→1, then 1→2; 2 equals the count, so it resets to 0.
                            if (!(commonIndex < this.listCommonRequest.Count))
                            {
                                commonIndex = 0;
                            }
                        }
                    }
                }
                // With both lists empty there is nothing to do yet: wait briefly and look again.
                if (commRequest == null)
                {
                    Thread.Sleep(10);
                    continue;
                }
                // A fresh response for each pass, tagged with the request's command so subscribers
                // can tell replies apart.
                CommResponse response = new CommResponse();
                response.command = commRequest.command;
                // Stays -1 unless the chosen case finishes its Modbus call. Each case sets 0 only
                // after the call returns, so any exception leaves -1 for the catch blocks to
                // report.
                response.errorCode = -1;
                try
                {
                    // The command value selects the register block. A command with no case here
                    // produces no exchange and no event, and the loop moves on.
                    switch ((ENUM_COMMAND_MEC10)commRequest.command)
                    {
                        case ENUM_COMMAND_MEC10.GET_MEASVALUE:
                            {
                                // Reads CHANNEL_TOTALNUM_SNRINPUT consecutive holding registers,
                                // starting at the first measurement channel. The slave address is
                                // cast down to a byte for the call.
                                registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, MEC10DataModel.MBR_MEASVALUE_CHN0, MEC10DataModel.CHANNEL_TOTALNUM_SNRINPUT);
                                DataUnion dataUnion;
                                for (int i = 0; i < MEC10DataModel.CHANNEL_TOTALNUM_SNRINPUT; i++)
                                {
                                    dataUnion = new DataUnion();
                                    // Stored as a signed 16-bit value by an unchecked cast, so
                                    // negative readings survive. For example, a register of 0xFF9C
                                    // arrives as -100.
                                    dataUnion.SHORT16_0 = (Int16)registers[i];
                                    response.data.Add(dataUnion);
                                }
                                // Success text taken from resources. Subscribers should check
                                // errorCode, since errorText is also filled on failures.
                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.GET_SOILTYPE:
                            {
                                // Reads the soil-type block. Values are kept unsigned here, unlike
                                // in the measurement read above.
                                registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, MEC10DataModel.MBR_SOILTYPE, MEC10DataModel.REG_SNRUSRCFG_NUM);
                                DataUnion dataUnion;
                                for (int i = 0; i < MEC10DataModel.REG_SNRUSRCFG_NUM; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = registers[i];
                                    response.data.Add(dataUnion);
                                }
                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.SET_SOILTYPE:
                            {
                                // Sized to the register block. If the request carries fewer items,
                                // the remaining registers are written as 0. More items than slots
                                // throws before anything is sent, and the catch below reports it
                                // as a failure.
                                ushort[] arrayInput = new ushort[MEC10DataModel.REG_SNRUSRCFG_NUM];
                                // Copies each item's unsigned field in order, so item i goes to
                                // register MBR_SOILTYPE + i.
                                for (int i = 0; i < commRequest.data.Count; i++)
                                {
                                    arrayInput[i] = commRequest.data[i].USHORT16_0;
                                }
                                start = MEC10DataModel.MBR_SOILTYPE;
                                // A single write-multiple-registers request covers the whole
                                // block, so the device receives all the values together.
                                master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, start, arrayInput);
                                response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.GET_EPCALIBSEG:
                            {
                                // Reads the calibration segment block starting at MBR_VWCUDF_SEG0.
                                // Its write counterpart below writes the same range back.
                                registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, MEC10DataModel.MBR_VWCUDF_SEG0, MEC10DataModel.MBR_VWCUDF_SEG_NUM);
                                DataUnion dataUnion;
                                for (int i = 0; i < MEC10DataModel.MBR_VWCUDF_SEG_NUM; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = registers[i];
                                    response.data.Add(dataUnion);
                                }
                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.SET_EPCALIBSEG:
                            {
                                // Zero-filled and padded the same way as the soil-type write, so a
                                // partial request clears the registers it does not supply.
                                ushort[] arrayInput = new ushort[MEC10DataModel.MBR_VWCUDF_SEG_NUM];
                                for (int i = 0; i < commRequest.data.Count; i++)
                                {
                                    arrayInput[i] = commRequest.data[i].USHORT16_0;
                                }
                                start = MEC10DataModel.MBR_VWCUDF_SEG0;
                                master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, start, arrayInput);
                                response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.GET_EPCALIBSEGCOFF:
                            {
                                // Reads MBR_VWCUDF_COFF_NUM coefficient registers from
                                // MBR_VWCUDF_COFF00. Each comes back unsigned, and any sign or
                                // scaling is left to the subscriber.
                                registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, MEC10DataModel.MBR_VWCUDF_COFF00, MEC10DataModel.MBR_VWCUDF_COFF_NUM);
                                DataUnion dataUnion;
                                for (int i = 0; i < MEC10DataModel.MBR_VWCUDF_COFF_NUM; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = registers[i];
                                    response.data.Add(dataUnion);
                                }
                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.SET_EPCALIBSEGCOFF:
                            {
                                // Zero-filled coefficient array. Slots beyond the request's data
                                // count are written as 0.
                                ushort[] outputreg = new ushort[MEC10DataModel.MBR_VWCUDF_COFF_NUM];
                                for (int i = 0; i < commRequest.data.Count; i++)
                                {
                                    outputreg[i] = commRequest.data[i].USHORT16_0;
                                }

                                // Saves the configured reply timeout so it can be put back right
                                // after this write.
                                int oldTimeout = master.Transport.ReadTimeout;
                                // Gives the device up to 2000 ms to answer this coefficient write,
                                // instead of the configured timeout.
                                master.Transport.ReadTimeout = 2000;
                                start = MEC10DataModel.MBR_VWCUDF_COFF00;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, start, outputreg);
                                }
                                finally
                                {
                                    // Restores the configured timeout so later polls go back to their
                                    // normal reply wait.
                                    master.Transport.ReadTimeout = oldTimeout;
                                }
                                response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.GET_TEMPCALIB:
                            {
                                // Reads the temperature calibration block of REG_ENGCALIB_TEMPNUM
                                // registers, one unsigned item each.
                                registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, MEC10DataModel.REG_ENGCALIB_TEMP, MEC10DataModel.REG_ENGCALIB_TEMPNUM);
                                DataUnion dataUnion = default(DataUnion);
                                for (int i = 0; i < MEC10DataModel.REG_ENGCALIB_TEMPNUM; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = registers[i];
                                    response.data.Add(dataUnion);
                                }
                                // This case and its write counterpart use fixed message text
                                // instead of the resource strings used elsewhere. Their text
                                // therefore does not change with the resource culture.
                                response.errorText = "读取温度校准成功";
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.SET_TEMPCALIB:
                            {
                                ushort[] arrayInput = new ushort[MEC10DataModel.REG_ENGCALIB_TEMPNUM];
                                for (int i = 0; i < commRequest.data.Count; i++)
                                {
                                    arrayInput[i] = commRequest.data[i].USHORT16_0;
                                }
                                start = MEC10DataModel.REG_ENGCALIB_TEMP;
                                master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, start, arrayInput);
                                response.errorText = "设置温度校准成功";
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.GET_AQPARAMTYPE:
                            {
                                // Reads the parameter-type registers starting at
                                // REG_SNRUSRCFG_AQ0PARAMTYPE. The write below covers the same two
                                // registers.
                                registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, MEC10DataModel.REG_SNRUSRCFG_AQ0PARAMTYPE, 2);
                                DataUnion dataUnion;
                                for (int i = 0; i < MEC10DataModel.REG_AQPARAMTYPE_NUM; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = registers[i];
                                    response.data.Add(dataUnion);
                                }
                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.SET_AQPARAMTYPE:
                            {
                                // Fixed two-register block matching the read above. A single-item
                                // request writes 0 into the second register.
                                ushort[] arrayInput = new ushort[2];
                                for (int i = 0; i < commRequest.data.Count; i++)
                                {
                                    arrayInput[i] = commRequest.data[i].USHORT16_0;
                                }
                                start = MEC10DataModel.REG_SNRUSRCFG_AQ0PARAMTYPE;
                                master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, start, arrayInput);
                                response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.GET_AQPARAMTYPE2:
                            {
                                // One register at REG_SNRUSRCFG_AQ2PARAMTYPE, read and written
                                // apart from the two-register block above.
                                registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, MEC10DataModel.REG_SNRUSRCFG_AQ2PARAMTYPE, 1);
                                DataUnion dataUnion;
                                for (int i = 0; i < MEC10DataModel.REG_AQPARAMTYPE_NUM2; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = registers[i];
                                    response.data.Add(dataUnion);
                                }
                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.SET_AQPARAMTYPE2:
                            {
                                // One slot, so the request may carry at most one item. With no
                                // items, the register is written as 0.
                                ushort[] arrayInput = new ushort[1];
                                for (int i = 0; i < commRequest.data.Count; i++)
                                {
                                    arrayInput[i] = commRequest.data[i].USHORT16_0;
                                }
                                start = MEC10DataModel.REG_SNRUSRCFG_AQ2PARAMTYPE;
                                master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, start, arrayInput);
                                response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.GET_FACTORYRAWAD:
                            {
                                // Reads the factory raw values as unsigned items. This command has
                                // no matching write case here.
                                registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, MEC10DataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD, MEC10DataModel.MBR_FACTORYMEAS_NUM);
                                DataUnion dataUnion;
                                for (int i = 0; i < MEC10DataModel.MBR_FACTORYMEAS_NUM; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = registers[i];
                                    response.data.Add(dataUnion);
                                }
                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.GET_ECCALIB:
                            {
                                // Reads the whole conductivity calibration block in one request,
                                // while the write below changes one register of it at a time.
                                registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, MEC10DataModel.REG_ECCALIB_EC0, MEC10DataModel.REG_ECCALIB_ECNUM);
                                DataUnion dataUnion = default(DataUnion);
                                // Loops over the returned array's length, which equals
                                // REG_ECCALIB_ECNUM when the read succeeds.
                                for (int i = 0; i < registers.Length; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = registers[i];
                                    response.data.Add(dataUnion);
                                }                                                                     

                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.SET_ECCALIB:                                
                            {
                                ushort[] outputreg = new ushort[1];
                                // The request's channel picks the register inside the calibration
                                // block. Only the first data item is ever written.
                                ushort channel = (ushort)commRequest.channel; 
                                for (int i = 0; i < commRequest.data.Count; i++)
                                {
                                    outputreg[i] = commRequest.data[i].USHORT16_0;
                                }
                                // The register address is the block start plus the channel,
                                // truncated to 16 bits. For example, channel 2 targets
                                // REG_ECCALIB_EC0 + 2.
                                ushort regAddress = (ushort)(MEC10DataModel.REG_ECCALIB_EC0 + (ushort)channel);
                                // Single-register write, so the other channels' calibration values
                                // stay untouched.
                                master.WriteSingleRegister((byte)this.deviceCommParams.modbusAddress, regAddress, outputreg[0]);
                                response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.GET_ENGCALIBAIR:
                            {
                                // The air and water calibration points below each use one
                                // register, read and written on its own.
                                registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, MEC10DataModel.MBR_ENGCALIB_AIR, 1);
                                DataUnion dataUnion;
                                for (int i = 0; i < 1; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = registers[i];
                                    response.data.Add(dataUnion);
                                }
                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.SET_ENGCALIBAIR:
                            {
                                // A one-register write through the multiple-register function,
                                // like the single settings that follow. A request without data
                                // writes 0.
                                ushort[] arrayInput = new ushort[1];
                                for (int i = 0; i < commRequest.data.Count; i++)
                                {
                                    arrayInput[i] = commRequest.data[i].USHORT16_0;
                                }
                                start = MEC10DataModel.MBR_ENGCALIB_AIR;
                                master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, start, arrayInput);
                                response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.GET_ENGCALIBWATER:
                            {
                                registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, MEC10DataModel.MBR_ENGCALIB_WATER, 1);
                                DataUnion dataUnion;
                                for (int i = 0; i < 1; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = registers[i];
                                    response.data.Add(dataUnion);
                                }
                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.SET_ENGCALIBWATER:
                            {
                                ushort[] arrayInput = new ushort[1];
                                for (int i = 0; i < commRequest.data.Count; i++)
                                {
                                    arrayInput[i] = commRequest.data[i].USHORT16_0;
                                }
                                start = MEC10DataModel.MBR_ENGCALIB_WATER;
                                master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, start, arrayInput);
                                response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.GET_SENSORTYPE:
                            {
                                // The sensor definition settings follow: sensor type, output type,
                                // two upper ranges, compensation and temperature-sensor selection.
                                // Each is a single unsigned register with a matching read and
                                // write pair.
                                registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, MEC10DataModel.MBR_SENSORDEF_SENSORTYPE, 1);
                                DataUnion dataUnion;
                                for (int i = 0; i < 1; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = registers[i];
                                    response.data.Add(dataUnion);
                                }
                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.SET_SENSORTYPE:
                            {
                                ushort[] arrayInput = new ushort[1];
                                for (int i = 0; i < commRequest.data.Count; i++)
                                {
                                    arrayInput[i] = commRequest.data[i].USHORT16_0;
                                }
                                start = MEC10DataModel.MBR_SENSORDEF_SENSORTYPE;
                                master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, start, arrayInput);
                                response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.GET_OUTPUTTYPE:
                            {
                                registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, MEC10DataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);
                                DataUnion dataUnion;
                                for (int i = 0; i < 1; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = registers[i];
                                    response.data.Add(dataUnion);
                                }
                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.SET_OUTPUTTYPE:
                            {
                                ushort[] arrayInput = new ushort[1];
                                for (int i = 0; i < commRequest.data.Count; i++)
                                {
                                    arrayInput[i] = commRequest.data[i].USHORT16_0;
                                }
                                start = MEC10DataModel.MBR_SENSORDEF_OUTPUTTYPE;
                                master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, start, arrayInput);
                                response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.GET_MSUPPERRANGE:
                            {
                                registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, MEC10DataModel.MBR_SENSORDEF_MSUPPERRANGE, 1);
                                DataUnion dataUnion;
                                for (int i = 0; i < 1; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = registers[i];
                                    response.data.Add(dataUnion);
                                }
                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.SET_MSUPPERRANGE:
                            {
                                ushort[] arrayInput = new ushort[1];
                                for (int i = 0; i < commRequest.data.Count; i++)
                                {
                                    arrayInput[i] = commRequest.data[i].USHORT16_0;
                                }
                                start = MEC10DataModel.MBR_SENSORDEF_MSUPPERRANGE;
                                master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, start, arrayInput);
                                response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.GET_ECUPPERRANGE:
                            {
                                registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, MEC10DataModel.MBR_SENSORDEF_ECUPPERRANGE, 1);
                                DataUnion dataUnion;
                                for (int i = 0; i < 1; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = registers[i];
                                    response.data.Add(dataUnion);
                                }
                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.SET_ECUPPERRANGE:
                            {
                                ushort[] arrayInput = new ushort[1];
                                for (int i = 0; i < commRequest.data.Count; i++)
                                {
                                    arrayInput[i] = commRequest.data[i].USHORT16_0;
                                }
                                start = MEC10DataModel.MBR_SENSORDEF_ECUPPERRANGE;
                                master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, start, arrayInput);
                                response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.GET_VWCECCOMPENSATE:
                            {
                                registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, MEC10DataModel.MBR_SENSORDEF_VWCECCOMPENSATE, 1);
                                DataUnion dataUnion;
                                for (int i = 0; i < 1; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = registers[i];
                                    response.data.Add(dataUnion);
                                }
                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.SET_VWCECCOMPENSATE:
                            {
                                ushort[] arrayInput = new ushort[1];
                                for (int i = 0; i < commRequest.data.Count; i++)
                                {
                                    arrayInput[i] = commRequest.data[i].USHORT16_0;
                                }
                                start = MEC10DataModel.MBR_SENSORDEF_VWCECCOMPENSATE;
                                master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, start, arrayInput);
                                response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.GET_TEMPSENSORSEL:
                            {
                                registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, MEC10DataModel.MBR_SENSORDEF_TEMPSENSORSEL, 1);
                                DataUnion dataUnion;
                                for (int i = 0; i < 1; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = registers[i];
                                    response.data.Add(dataUnion);
                                }
                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.SET_TEMPSENSORSEL:
                            {
                                ushort[] arrayInput = new ushort[1];
                                for (int i = 0; i < commRequest.data.Count; i++)
                                {
                                    arrayInput[i] = commRequest.data[i].USHORT16_0;
                                }
                                start = MEC10DataModel.MBR_SENSORDEF_TEMPSENSORSEL;
                                master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, start, arrayInput);
                                response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.GET_USART:
                            {
                                // Reads the device's serial settings block, starting at its
                                // address register.
                                registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, MEC10DataModel.MBR_USART_ADDRESS, MEC10DataModel.MBR_USART_NUM);
                                DataUnion dataUnion;
                                for (int i = 0; i < MEC10DataModel.MBR_USART_NUM; i++)
                                {
                                    dataUnion = new DataUnion();
                                    // Stored signed like the measurement values, so 0xFFFF arrives
                                    // as -1. A subscriber that needs the 0–65535 range must read
                                    // the value back as unsigned.
                                    dataUnion.SHORT16_0 = (Int16)registers[i];
                                    response.data.Add(dataUnion);
                                }
                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.SET_USART:
                            {
                                ushort[] arrayInput = new ushort[MEC10DataModel.MBR_USART_NUM];
                                // Unlike most writes, this loop runs over the full block size, so
                                // the request must carry at least MBR_USART_NUM items. The write
                                // goes out only after all of them have been copied, and extra
                                // items are ignored.
                                for (int i = 0; i < MEC10DataModel.MBR_USART_NUM; i++)
                                {
                                    arrayInput[i] = commRequest.data[i].USHORT16_0;
                                }
                                start = MEC10DataModel.MBR_USART_ADDRESS;
                                // Saves both transport timeouts so they can be restored once the
                                // write returns.
                                int oldWriteTimeout = master.Transport.WriteTimeout;
                                int oldReadTimeout = master.Transport.ReadTimeout;
                                // Both the send wait and the reply wait are set to 1000 ms for
                                // this write only.
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                // After this write the loop keeps using the port settings and the
                                // modbusAddress it started with. deviceCommParams is not updated
                                // here.
                                try
                                {
                                    master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, start, arrayInput);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = oldWriteTimeout;
                                    master.Transport.ReadTimeout = oldReadTimeout;
                                }
                                response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.GET_DEVICE_NAMEVERSION:
                            {
                                // Reads the module name and version block as signed items, one per
                                // register. Any conversion is left to the subscriber.
                                registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, MEC10DataModel.MBR_DEVICE_MODULENAME1, MEC10DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                                DataUnion dataUnion;
                                for (int i = 0; i < MEC10DataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.SHORT16_0 = (Int16)registers[i];
                                    response.data.Add(dataUnion);
                                }
                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.GET_MODINFO:
                            {
                                // Reads the module information block starting at
                                // MBR_D_MODINFO_YYYY, one signed item per register.
                                registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, MEC10DataModel.MBR_D_MODINFO_YYYY, MEC10DataModel.MBR_D_MODINFO_NUM);
                                DataUnion dataUnion;
                                for (int i = 0; i < MEC10DataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.SHORT16_0 = (Int16)registers[i];
                                    response.data.Add(dataUnion);
                                }
                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.SET_MODINFO:
                            {
                                // Same full-block rule as the serial settings write: at least
                                // MBR_D_MODINFO_NUM items are needed, and extra ones are ignored.
                                ushort[] arrayInput = new ushort[MEC10DataModel.MBR_D_MODINFO_NUM];
                                for (int i = 0; i < MEC10DataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    arrayInput[i] = commRequest.data[i].USHORT16_0;
                                }
                                start = MEC10DataModel.MBR_D_MODINFO_YYYY;
                                int oldWriteTimeout = master.Transport.WriteTimeout;
                                int oldReadTimeout = master.Transport.ReadTimeout;
                                // Longer send and reply timeouts for this block write, restored
                                // right after it.
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, start, arrayInput);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = oldWriteTimeout;
                                    master.Transport.ReadTimeout = oldReadTimeout;
                                }
                                response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.SET_DEBUGENABLE_PASSWORD:
                            {
                                // Zero-filled to MBR_D_DEBUGENABLE_PASSWORD_NUM registers and
                                // written from MBR_D_DEBUGENABLE_PASSWORD1. This command is
                                // write-only here.
                                ushort[] arrayInput = new ushort[MEC10DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                                for (int i = 0; i < commRequest.data.Count; i++)
                                {
                                    arrayInput[i] = commRequest.data[i].USHORT16_0;
                                }
                                start = MEC10DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                                master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, start, arrayInput);                                    
                                response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.GET_DACCALIB:
                            {
                                // Reads MBR_DACCALIBIDX_NUM registers from MBR_DACCALIBIDX_VLOT.
                                // The next case reads a separate range.
                                registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, MEC10DataModel.MBR_DACCALIBIDX_VLOT, MEC10DataModel.MBR_DACCALIBIDX_NUM);
                                DataUnion dataUnion = default(DataUnion);
                                for (int i = 0; i < MEC10DataModel.MBR_DACCALIBIDX_NUM; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = registers[i];
                                    response.data.Add(dataUnion);
                                }
                                
                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.GET_DACCALIB2:
                            {
                                // Second range of MBR_DACCALIBIDX_NUM2 registers from
                                // MBR_DACCALIBIDX_VLOC. It is reported under its own command so
                                // subscribers can tell the two reads apart.
                                registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, MEC10DataModel.MBR_DACCALIBIDX_VLOC, MEC10DataModel.MBR_DACCALIBIDX_NUM2);
                                DataUnion dataUnion = default(DataUnion);
                                for (int i = 0; i < MEC10DataModel.MBR_DACCALIBIDX_NUM2; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = registers[i];
                                    response.data.Add(dataUnion);
                                }
                                
                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.SET_DACCALIB:
                            {
                                // Only the first item is used. The target register comes from the
                                // request's startReference, so the caller chooses which
                                // calibration register is written.
                                ushort outputreg = commRequest.data[0].USHORT16_0;
                                // Single-register write, so neighbouring calibration registers
                                // keep their values.
                                master.WriteSingleRegister((byte)this.deviceCommParams.modbusAddress, commRequest.startReference, outputreg);
                                response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.GET_DACMODE:
                            {
                                // Reads the output mode block. The write below sets only its first
                                // register, MBR_DACMODE.
                                registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, MEC10DataModel.MBR_DACMODE, MEC10DataModel.MBR_DACMODE_NUM);
                                DataUnion dataUnion = default(DataUnion);
                                for (int i = 0; i < MEC10DataModel.MBR_DACMODE_NUM; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = registers[i];
                                    response.data.Add(dataUnion);
                                }

                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.SET_DACMODE:
                            {
                                // Takes only the first data item of the request, whatever its
                                // length.
                                var outputreg = commRequest.data[0].USHORT16_0;
                                master.WriteSingleRegister((byte)this.deviceCommParams.modbusAddress, MEC10DataModel.MBR_DACMODE, outputreg);
                                response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            }
                    }
                }
                catch (TimeoutException ex)
                {
                    // The transport raises timeouts after its retries run out. The failed request
                    // is reported with errorCode still -1 and the exception message, and the loop
                    // goes on to the next request.
                    response.errorText = " " + ex.Message;
                    this.OnMessageSend(this, new MessageEventArgs(response));
                }
                catch (Exception ex)
                {
                    // Any other failure, such as an exception reply from the device or a malformed
                    // request, is reported the same way. A failed user request is not retried,
                    // while a common request comes round again on its next turn.
                    response.errorText = " " + ex.Message;
                    this.OnMessageSend(this, new MessageEventArgs(response));
                }
            }                
            }
            finally
            {
            // Reached after RequestStop ends the loop, or when an exception leaves it. It releases
            // the port so it can be opened again.
            port.Close();
            }
        }        
        /// <summary>
        /// Asks the loop to end and returns at once without waiting, so the port stays open until
        /// the current request finishes. Callers that need the port closed must wait for the thread
        /// running DoWork.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
