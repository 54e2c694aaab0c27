/*
 * Runs one worker loop that owns a serial port and an NModbus RTU master, and turns queued
 * requests into Modbus holding-register reads and writes against one device address. Other threads
 * add requests to two lock-guarded lists. The user list is drained first-in first-out and its
 * entries are removed. The common list keeps one entry per command and is served round-robin
 * without removal, so its entries repeat as polling. DoWork runs until RequestStop sets the
 * volatile flag, then closes the port. Every handled request ends in one MessageSend event with a
 * CommResponse whose errorCode is 0 on success and stays -1 when an exception was caught.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using System.Threading;


using Modbus;
using Modbus.Device;

using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.SlabSense
{
    /// <summary>
    /// AddUserRequest, AddCommonRequest and RequestStop touch only the lock-guarded lists or the
    /// volatile flag, which is what lets other threads call them while DoWork is looping on its own
    /// thread.
    /// </summary>
    public class CommSrviceSlabSense
    {
        public Thread sendthread;
        /// <summary>
        /// RequestStop writes this flag and the DoWork loop reads it on another thread; volatile
        /// makes the loop see the write on its next check instead of a cached value. The check
        /// happens only at the top of each pass, so a Modbus call already in progress finishes or
        /// times out before the loop ends.
        /// </summary>
        private volatile bool _shouldStop;

        /// <summary>
        /// Port name, line settings, timeout, retry count and device address. The line settings are
        /// read once when DoWork builds the port, but modbusAddress is read again on every request.
        /// Later changes to this object therefore change the slave address used but not the
        /// settings of the already-open port.
        /// </summary>
        DeviceCommParams deviceCommParams = null;

        /// <summary>
        /// User-issued requests, taken in arrival order and removed once taken. Guarded by locking
        /// its ICollection.SyncRoot, both in AddUserRequest and in DoWork.
        /// </summary>
        List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Recurring requests, at most one per command value. DoWork reads them by index and never
        /// removes them, so each one is sent again every time the round-robin comes back to it.
        /// </summary>
        List<CommRequest> listCommonRequest = new List<CommRequest>();

        /// <summary>
        /// Only stores the parameters; no port is opened until DoWork runs.
        /// </summary>
        public CommSrviceSlabSense(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// Appends without checking for duplicates, so the same command queued twice is sent twice,
        /// each with its own data. The lock is the same SyncRoot object DoWork locks when it takes
        /// the head of the list.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }

        /// <summary>
        /// Adds the request only if no entry with the same command value is already present. For
        /// example, adding a GET_MEASVALUE request while one is queued leaves the list unchanged,
        /// even if the new one carries different data or channel, and the existing entry keeps
        /// being polled.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {
                // The search and the Add both run under the lock, so two concurrent calls with the
                // same command cannot both see an empty match and both add.
                IList commRequestPending = listCommonRequest.Where(p => p.command == commRequest.command).ToList() as IList;
                if (commRequestPending == null || commRequestPending.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }


        /// <summary>
        /// Handler signature for MessageSend; the MessageEventArgs wraps the CommResponse built for
        /// one request.
        /// </summary>
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        /// <summary>
        /// Raised once per handled request, on success or on a caught failure, from inside DoWork.
        /// Handlers therefore run on the thread executing DoWork, and a handler that blocks holds
        /// up the next Modbus transaction.
        /// </summary>
        public event MessageEventHandler MessageSend;
        /// <summary>
        /// Invokes MessageSend only when it has subscribers; with none, the response is dropped.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        }

        /// <summary>
        /// Blocks until RequestStop is called, so it needs a dedicated thread. The order of setup
        /// matters: the SerialPort is configured before Open, and the RTU master is built on the
        /// opened port. Each loop pass picks at most one request, performs one Modbus transaction
        /// for it and raises one MessageSend.
        /// </summary>
        public void DoWork()
        {
            SerialPort spCommConn = null;

            // Line settings are copied into the port once, here. Editing deviceCommParams
            // afterwards does not reconfigure the open port.
            spCommConn = new SerialPort(deviceCommParams.commPort);
            spCommConn.BaudRate = deviceCommParams.commBaudrate;
            spCommConn.DataBits = deviceCommParams.commDatabits;
            spCommConn.Parity = deviceCommParams.commParity;
            spCommConn.StopBits = deviceCommParams.commStopbits;

            // Open throws if the port is missing or already in use. That happens before the loop
            // and outside its try, so no MessageSend is raised for it.
            spCommConn.Open();
            try
            {

            // Every request in the loop goes through this single master on this single port, so
            // transactions run strictly one at a time and in the order the loop picks them.
            IModbusSerialMaster masterRtu = ModbusSerialMaster.CreateRtu(spCommConn);
            // Time in milliseconds the master waits for a device reply. Several write cases below
            // raise it for one call and then put this value back.
            masterRtu.Transport.ReadTimeout = deviceCommParams.commTimeout;
            masterRtu.Transport.Retries = deviceCommParams.commRetryCount;
            // A failed transaction is retried up to commRetryCount times, with a 50 ms pause
            // before each retry, before the exception reaches the catch blocks. A silent device
            // costs about (commRetryCount + 1) × commTimeout plus the pauses; for example, 2
            // retries at 500 ms is 3 × 500 + 2 × 50 = 1600 ms before the error is reported.
            masterRtu.Transport.WaitToRetryMilliseconds = 50;

            // Index of the next common request to send. It persists across passes, so the common
            // list is walked in order and wraps back to 0. Entries are never removed, so the index
            // stays below the list count.
            int common_request_count = 0;
            // Only an idle pass waits; otherwise the pace is set by the Modbus round trip of each
            // request.
            while (!_shouldStop)
            {

                // Reset on each pass and filled only by the read cases.
                ushort[] readHoldingRegisters = null;

                // Stays null unless one of the two queues yields a request on this pass.
                CommRequest commRequest = null;

                //从用户命令缓冲区依次取出命令用于发送
                lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
                {
                    // User requests take priority: the common list is looked at only when the user
                    // list is empty. A burst of user requests therefore pauses the polling until
                    // all of them are sent.
                    if (listUserRequest.Count > 0)
                    {
                        // The head is read and removed inside the same lock, so an AddUserRequest
                        // on another thread cannot interleave between reading index 0 and
                        // RemoveAt.
                        commRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }

                // Reached only when no user request was taken on this pass.
                if (commRequest == null)
                {
                    //从通用命令缓冲区依次取出命令用于发送
                    lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Reads with post-increment, then wraps. Trace with three entries and
                            // the index at 2: entry [2] is taken, the index becomes 3, and 3 ≥ 3
                            // resets it to 0, so the next pass takes [0]. An entry added while the
                            // index is 2 makes the count 4, so the next pass takes the new entry
                            // [3] before the wrap.
                            commRequest = listCommonRequest[common_request_count++];
                            if (common_request_count >= listCommonRequest.Count)
                            {
                                common_request_count = 0;
                            }
                        }
                    }
                }

                // With both lists empty, wait before checking again.
                if (commRequest == null)
                {
                    Thread.Sleep(100);
                    continue;
                }

                // A fresh response is built on each pass. errorCode starts at -1 and becomes 0
                // only after a case finishes its Modbus call, so any exception leaves -1 in what
                // the catch blocks send.
                CommResponse commResponse = new CommResponse();
                commResponse.command = commRequest.command;
                commResponse.errorCode = -1;
                try
                {
                    // The int command is cast to ENUM_COMMAND_SlabSense. A value that matches no
                    // case falls through the switch with no Modbus traffic and no MessageSend on
                    // that pass.
                    switch ((ENUM_COMMAND_SlabSense)commRequest.command)
                    {
                        case ENUM_COMMAND_SlabSense.GET_MEASVALUE:
                            // Reads CHANNEL_TOTALNUM_SNRINPUT consecutive holding registers
                            // starting at MBR_MEASVALUE_CHN0. The loop below adds one data item
                            // per register, in register order.
                            readHoldingRegisters = masterRtu.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_MEASVALUE_CHN0, SlabSenseDataModel.CHANNEL_TOTALNUM_SNRINPUT);
                            {
                                DataUnion data;
                                for (int i = 0; i < SlabSenseDataModel.CHANNEL_TOTALNUM_SNRINPUT; i++)
                                {
                                    data = new DataUnion();
                                    // Measurements are passed on as signed values: the unchecked
                                    // cast keeps the 16 bits, so register 65535 becomes -1 and
                                    // 32768 becomes -32768.
                                    data.SHORT16_0 = (short)readHoldingRegisters[i];
                                    commResponse.data.Add(data);
                                }

                                // The success text comes from the resource manager, so it follows
                                // the current UI culture. GetString returns null when the key is
                                // not found.
                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                // This is the only event for this pass; it is raised after
                                // errorCode is set to 0, and break then skips the catch paths.
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_SlabSense.GET_SOILTYPE:
                            // The soil-type block spans REG_SNRUSRCFG_NUM registers starting at
                            // MBR_SOILTYPE. SET_SOILTYPE writes back the same span, so a read
                            // result can be edited and sent back unchanged in length.
                            readHoldingRegisters = masterRtu.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_SOILTYPE, SlabSenseDataModel.REG_SNRUSRCFG_NUM);
                            {
                                DataUnion data;
                                for (int i = 0; i < SlabSenseDataModel.REG_SNRUSRCFG_NUM; i++)
                                {
                                    data = new DataUnion();
                                    // Configuration values are stored unsigned, unlike the
                                    // measurement values in GET_MEASVALUE.
                                    data.USHORT16_0 = (ushort)readHoldingRegisters[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_SlabSense.SET_SOILTYPE:
                            {
                                // The buffer is sized to the whole block, and request items fill
                                // it from index 0. Fewer items leave the rest at 0, and those
                                // zeros are written too. More items make the array index throw,
                                // and the general catch reports that with errorCode -1 before
                                // anything is sent.
                                ushort[] data = new ushort[SlabSenseDataModel.REG_SNRUSRCFG_NUM];
                                {
                                    IList<DataUnion> commData = commRequest.data;
                                    for (int i = 0; i < commData.Count; i++)
                                    {
                                        DataUnion temp = commData[i];
                                        data[i] = temp.USHORT16_0;
                                    }
                                }

                                ushort startAddress = SlabSenseDataModel.MBR_SOILTYPE;
                                // One function-16 write of the whole buffer. The write counts as a
                                // success once the call returns without throwing.
                                masterRtu.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, data);

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_SlabSense.GET_EPSILONOFFSET:
                            // Reads a single register.
                            readHoldingRegisters = masterRtu.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.REG_SNRUSRCFG_EPSILONOFFSET, 1);
                            {
                                DataUnion data;
                                for (int i = 0; i < 1; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = (ushort)readHoldingRegisters[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_SlabSense.SET_EPSILONOFFSET:
                            {
                                // One-register buffer: only the first request item fits, and a
                                // second item throws before anything is sent.
                                ushort[] data = new ushort[1];
                                {
                                    IList<DataUnion> commData = commRequest.data;
                                    for (int i = 0; i < commData.Count; i++)
                                    {
                                        DataUnion temp = commData[i];
                                        data[i] = temp.USHORT16_0;
                                    }
                                }

                                ushort startAddress = SlabSenseDataModel.REG_SNRUSRCFG_EPSILONOFFSET;
                                masterRtu.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, data);

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_SlabSense.GET_VWCUDFCALIBDIVEPSILON:
                            // Segment table of MBR_VWCUDF_SEG_NUM registers. The matching
                            // coefficient table starts at MBR_VWCUDF_COFF00 and is handled by the
                            // COFF cases.
                            readHoldingRegisters = masterRtu.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_VWCUDF_SEG0, SlabSenseDataModel.MBR_VWCUDF_SEG_NUM);
                            {
                                DataUnion data;
                                for (int i = 0; i < SlabSenseDataModel.MBR_VWCUDF_SEG_NUM; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = (ushort)readHoldingRegisters[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_SlabSense.SET_VWCUDFCALIBDIVEPSILON:
                            {
                                ushort[] data = new ushort[SlabSenseDataModel.MBR_VWCUDF_SEG_NUM];
                                {
                                    IList<DataUnion> commData = commRequest.data;
                                    for (int i = 0; i < commData.Count; i++)
                                    {
                                        DataUnion temp = commData[i];
                                        data[i] = temp.USHORT16_0;
                                    }
                                }

                                ushort startAddress = SlabSenseDataModel.MBR_VWCUDF_SEG0;
                                // The segment write uses the configured ReadTimeout; only the
                                // coefficient write further down raises it.
                                masterRtu.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, data);

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_SlabSense.GET_VWCUDFCALIBCOFF:
                            // Coefficient reads use the normal timeout; only the matching write
                            // raises it.
                            readHoldingRegisters = masterRtu.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_VWCUDF_COFF00, SlabSenseDataModel.MBR_VWCUDF_COFF_NUM);
                            {
                                DataUnion data;
                                for (int i = 0; i < SlabSenseDataModel.MBR_VWCUDF_COFF_NUM; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = (ushort)readHoldingRegisters[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_SlabSense.SET_VWCUDFCALIBCOFF:
                            {
                                ushort[] data = new ushort[SlabSenseDataModel.MBR_VWCUDF_COFF_NUM];
                                {
                                    IList<DataUnion> commData = commRequest.data;
                                    for (int i = 0; i < commData.Count; i++)
                                    {
                                        DataUnion temp = commData[i];
                                        data[i] = temp.USHORT16_0;
                                    }
                                }

                                // The current timeout is saved and raised to 2000 ms, so the
                                // device has longer to acknowledge this write. The saved value is
                                // put back once the write returns or fails, so later requests use
                                // commTimeout again.
                                int origTimeout = masterRtu.Transport.ReadTimeout;
                                masterRtu.Transport.ReadTimeout = 2000;

                                ushort startAddress = SlabSenseDataModel.MBR_VWCUDF_COFF00;
                                try
                                {
                                    masterRtu.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, data);
                                }
                                finally
                                {
                                    masterRtu.Transport.ReadTimeout = origTimeout;
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_SlabSense.GET_EPUDFCALIBDIVRAWAD:
                            // Same pattern as the VWC tables: segment registers here, and
                            // coefficient registers under GET_EPUDFCALIBCOFF.
                            readHoldingRegisters = masterRtu.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_EPUDF_SEG0, SlabSenseDataModel.MBR_EPUDF_SEG_NUM);
                            {
                                DataUnion data;
                                for (int i = 0; i < SlabSenseDataModel.MBR_EPUDF_SEG_NUM; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = (ushort)readHoldingRegisters[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_SlabSense.SET_EPUDFCALIBDIVRAWAD:
                            {
                                ushort[] data = new ushort[SlabSenseDataModel.MBR_EPUDF_SEG_NUM];
                                {
                                    IList<DataUnion> commData = commRequest.data;
                                    for (int i = 0; i < commData.Count; i++)
                                    {
                                        DataUnion temp = commData[i];
                                        data[i] = temp.USHORT16_0;
                                    }
                                }

                                ushort startAddress = SlabSenseDataModel.MBR_EPUDF_SEG0;
                                masterRtu.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, data);

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_SlabSense.GET_EPUDFCALIBCOFF:
                            // Coefficient table read with MBR_EPUDF_COFF_NUM registers, all copied
                            // as unsigned values.
                            readHoldingRegisters = masterRtu.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_EPUDF_COFF00, SlabSenseDataModel.MBR_EPUDF_COFF_NUM);
                            {
                                DataUnion data;
                                for (int i = 0; i < SlabSenseDataModel.MBR_EPUDF_COFF_NUM; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = (ushort)readHoldingRegisters[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_SlabSense.SET_EPUDFCALIBCOFF:
                            {
                                ushort[] data = new ushort[SlabSenseDataModel.MBR_EPUDF_COFF_NUM];
                                {
                                    IList<DataUnion> commData = commRequest.data;
                                    for (int i = 0; i < commData.Count; i++)
                                    {
                                        DataUnion temp = commData[i];
                                        data[i] = temp.USHORT16_0;
                                    }
                                }

                                // Same 2000 ms reply timeout as the VWC coefficient write,
                                // restored once the write returns or fails.
                                int origTimeout = masterRtu.Transport.ReadTimeout;
                                masterRtu.Transport.ReadTimeout = 2000;

                                ushort startAddress = SlabSenseDataModel.MBR_EPUDF_COFF00;
                                try
                                {
                                    masterRtu.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, data);
                                }
                                finally
                                {
                                    masterRtu.Transport.ReadTimeout = origTimeout;
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_SlabSense.GET_ECVWCCOMPDIVEC:
                            // EC compensation segment table of MBR_ECVWCCOMP_SEG_NUM registers;
                            // the coefficient table is handled by the COFF cases below.
                            readHoldingRegisters = masterRtu.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_ECVWCCOMP_SEG0, SlabSenseDataModel.MBR_ECVWCCOMP_SEG_NUM);
                            {
                                DataUnion data;
                                for (int i = 0; i < SlabSenseDataModel.MBR_ECVWCCOMP_SEG_NUM; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = (ushort)readHoldingRegisters[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_SlabSense.SET_ECVWCCOMPDIVEC:
                            {
                                ushort[] data = new ushort[SlabSenseDataModel.MBR_ECVWCCOMP_SEG_NUM];
                                {
                                    IList<DataUnion> commData = commRequest.data;
                                    for (int i = 0; i < commData.Count; i++)
                                    {
                                        DataUnion temp = commData[i];
                                        data[i] = temp.USHORT16_0;
                                    }
                                }

                                ushort startAddress = SlabSenseDataModel.MBR_ECVWCCOMP_SEG0;
                                masterRtu.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, data);

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_SlabSense.GET_ECVWCCOMPCOFF:
                            readHoldingRegisters = masterRtu.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_ECVWCCOMP_COFF00, SlabSenseDataModel.MBR_ECVWCCOMP_COFF_NUM);
                            {
                                DataUnion data;
                                for (int i = 0; i < SlabSenseDataModel.MBR_ECVWCCOMP_COFF_NUM; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = (ushort)readHoldingRegisters[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_SlabSense.SET_ECVWCCOMPCOFF:
                            {
                                ushort[] data = new ushort[SlabSenseDataModel.MBR_ECVWCCOMP_COFF_NUM];
                                {
                                    IList<DataUnion> commData = commRequest.data;
                                    for (int i = 0; i < commData.Count; i++)
                                    {
                                        DataUnion temp = commData[i];
                                        data[i] = temp.USHORT16_0;
                                    }
                                }

                                // The third coefficient write that raises the reply timeout to
                                // 2000 ms. The segment writes of the same tables keep the
                                // configured timeout.
                                int origTimeout = masterRtu.Transport.ReadTimeout;
                                masterRtu.Transport.ReadTimeout = 2000;

                                ushort startAddress = SlabSenseDataModel.MBR_ECVWCCOMP_COFF00;
                                try
                                {
                                    masterRtu.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, data);
                                }
                                finally
                                {
                                    masterRtu.Transport.ReadTimeout = origTimeout;
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_SlabSense.GET_TEMPCALIB:
                            // Reads REG_ENGCALIB_TEMPNUM registers starting at REG_ENGCALIB_TEMP.
                            readHoldingRegisters = masterRtu.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.REG_ENGCALIB_TEMP, SlabSenseDataModel.REG_ENGCALIB_TEMPNUM);
                            {
                                DataUnion data;
                                for (int i = 0; i < SlabSenseDataModel.REG_ENGCALIB_TEMPNUM; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = (ushort)readHoldingRegisters[i];
                                    commResponse.data.Add(data);
                                }

                                // Fixed literal text instead of a resource lookup, so this message
                                // does not change with the UI culture. SET_TEMPCALIB below does
                                // the same.
                                commResponse.errorText = "读取温度校准成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_SlabSense.SET_TEMPCALIB:
                            {
                                ushort[] data = new ushort[SlabSenseDataModel.REG_ENGCALIB_TEMPNUM];
                                {
                                    IList<DataUnion> commData = commRequest.data;
                                    for (int i = 0; i < commData.Count; i++)
                                    {
                                        DataUnion temp = commData[i];
                                        data[i] = temp.USHORT16_0;
                                    }
                                }

                                ushort startAddress = SlabSenseDataModel.REG_ENGCALIB_TEMP;
                                // The whole temperature block is written in one function-16 call,
                                // starting at the same address the read uses.
                                masterRtu.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, data);

                                commResponse.errorText = "设置温度校准成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_SlabSense.GET_FACTORYRAWAD:
                            // Factory measurement block of MBR_FACTORYMEAS_NUM registers. It is
                            // only read here; the switch has no matching set case.
                            readHoldingRegisters = masterRtu.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD, SlabSenseDataModel.MBR_FACTORYMEAS_NUM);
                            {
                                DataUnion data;
                                for (int i = 0; i < SlabSenseDataModel.MBR_FACTORYMEAS_NUM; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = (ushort)readHoldingRegisters[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_SlabSense.GET_ECCALIB:
                            // Reads REG_ECCALIB_ECNUM registers, one per channel. SET_ECCALIB
                            // writes them back one at a time.
                            readHoldingRegisters = masterRtu.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.REG_ECCALIB_EC0, SlabSenseDataModel.REG_ECCALIB_ECNUM);
                            {
                                DataUnion data;
                                // The loop bound is the length of the returned array, so the
                                // number of data items equals however many registers came back.
                                for (int i = 0; i < readHoldingRegisters.Length; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = readHoldingRegisters[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_SlabSense.SET_ECCALIB:
                            {
                                // Writes one register per request, chosen by commRequest.channel.
                                // Only the first data item is used, and a second item throws at
                                // the buffer index.
                                ushort[] data = new ushort[1];
                                int channel = commRequest.channel;
                                {
                                    IList<DataUnion> commData = commRequest.data;
                                    for (int i = 0; i < commData.Count; i++)
                                    {
                                        DataUnion temp = commData[i];
                                        data[i] = temp.USHORT16_0;
                                    }
                                }

                                // The target address is the block start plus the channel, cut to
                                // 16 bits by the cast; for example, channel 2 writes
                                // REG_ECCALIB_EC0 + 2.
                                ushort startAddress = (ushort)(SlabSenseDataModel.REG_ECCALIB_EC0 + (ushort)channel);
                                // A function-6 single-register write, unlike the function-16
                                // writes used by every other set case. data[0] is 0 when the
                                // request carried no items.
                                masterRtu.WriteSingleRegister((byte)deviceCommParams.modbusAddress, startAddress, data[0]);

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_SlabSense.GET_ENGCALIBAIR:
                            // The air and water calibration points are single registers at
                            // MBR_ENGCALIB_AIR and MBR_ENGCALIB_WATER, each read and written on
                            // its own.
                            readHoldingRegisters = masterRtu.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_ENGCALIB_AIR, 1);
                            {
                                DataUnion data;
                                for (int i = 0; i < 1; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = (ushort)readHoldingRegisters[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_SlabSense.SET_ENGCALIBAIR:
                            {
                                ushort[] data = new ushort[1];
                                {
                                    IList<DataUnion> commData = commRequest.data;
                                    for (int i = 0; i < commData.Count; i++)
                                    {
                                        DataUnion temp = commData[i];
                                        data[i] = temp.USHORT16_0;
                                    }
                                }

                                ushort startAddress = SlabSenseDataModel.MBR_ENGCALIB_AIR;
                                // Even a single value goes through WriteMultipleRegisters with a
                                // one-element array, so the device receives function 16 here.
                                masterRtu.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, data);

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_SlabSense.GET_ENGCALIBWATER:
                            readHoldingRegisters = masterRtu.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_ENGCALIB_WATER, 1);
                            {
                                DataUnion data;
                                for (int i = 0; i < 1; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = (ushort)readHoldingRegisters[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_SlabSense.SET_ENGCALIBWATER:
                            {
                                ushort[] data = new ushort[1];
                                {
                                    IList<DataUnion> commData = commRequest.data;
                                    for (int i = 0; i < commData.Count; i++)
                                    {
                                        DataUnion temp = commData[i];
                                        data[i] = temp.USHORT16_0;
                                    }
                                }

                                ushort startAddress = SlabSenseDataModel.MBR_ENGCALIB_WATER;
                                masterRtu.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, data);

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_SlabSense.GET_SENSORTYPE:
                            // From here through the EPUDF calibration-method cases, each
                            // sensor-definition setting is one register, read or written on its
                            // own. No case reads the sensor-definition block in bulk.
                            readHoldingRegisters = masterRtu.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_SENSORDEF_SENSORTYPE, 1);
                            {
                                DataUnion data;
                                for (int i = 0; i < 1; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = (ushort)readHoldingRegisters[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_SlabSense.SET_SENSORTYPE:
                            {
                                ushort[] data = new ushort[1];
                                {
                                    IList<DataUnion> commData = commRequest.data;
                                    for (int i = 0; i < commData.Count; i++)
                                    {
                                        DataUnion temp = commData[i];
                                        data[i] = temp.USHORT16_0;
                                    }
                                }

                                ushort startAddress = SlabSenseDataModel.MBR_SENSORDEF_SENSORTYPE;
                                // Writes one register with the configured timeout; a missing data
                                // item is sent as 0.
                                masterRtu.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, data);

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_SlabSense.GET_OUTPUTTYPE:
                            readHoldingRegisters = masterRtu.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);
                            {
                                DataUnion data;
                                for (int i = 0; i < 1; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = (ushort)readHoldingRegisters[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_SlabSense.SET_OUTPUTTYPE:
                            {
                                ushort[] data = new ushort[1];
                                {
                                    IList<DataUnion> commData = commRequest.data;
                                    for (int i = 0; i < commData.Count; i++)
                                    {
                                        DataUnion temp = commData[i];
                                        data[i] = temp.USHORT16_0;
                                    }
                                }

                                ushort startAddress = SlabSenseDataModel.MBR_SENSORDEF_OUTPUTTYPE;
                                masterRtu.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, data);

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_SlabSense.GET_MSUPPERRANGE:
                            // Range values are copied unsigned, so a register above 32767 arrives
                            // as its plain value, for example 40000 stays 40000.
                            readHoldingRegisters = masterRtu.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_SENSORDEF_MSUPPERRANGE, 1);
                            {
                                DataUnion data;
                                for (int i = 0; i < 1; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = (ushort)readHoldingRegisters[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_SlabSense.SET_MSUPPERRANGE:
                            {
                                ushort[] data = new ushort[1];
                                {
                                    IList<DataUnion> commData = commRequest.data;
                                    for (int i = 0; i < commData.Count; i++)
                                    {
                                        DataUnion temp = commData[i];
                                        data[i] = temp.USHORT16_0;
                                    }
                                }

                                ushort startAddress = SlabSenseDataModel.MBR_SENSORDEF_MSUPPERRANGE;
                                masterRtu.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, data);

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_SlabSense.GET_ECUPPERRANGE:
                            readHoldingRegisters = masterRtu.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_SENSORDEF_ECUPPERRANGE, 1);
                            {
                                DataUnion data;
                                for (int i = 0; i < 1; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = (ushort)readHoldingRegisters[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_SlabSense.SET_ECUPPERRANGE:
                            {
                                ushort[] data = new ushort[1];
                                {
                                    IList<DataUnion> commData = commRequest.data;
                                    for (int i = 0; i < commData.Count; i++)
                                    {
                                        DataUnion temp = commData[i];
                                        data[i] = temp.USHORT16_0;
                                    }
                                }

                                ushort startAddress = SlabSenseDataModel.MBR_SENSORDEF_ECUPPERRANGE;
                                masterRtu.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, data);

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_SlabSense.GET_VWCECCOMPENSATE:
                            // Single-register read at MBR_SENSORDEF_VWCECCOMPENSATE, stored
                            // unsigned.
                            readHoldingRegisters = masterRtu.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_SENSORDEF_VWCECCOMPENSATE, 1);
                            {
                                DataUnion data;
                                for (int i = 0; i < 1; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = (ushort)readHoldingRegisters[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_SlabSense.SET_VWCECCOMPENSATE:
                            {
                                ushort[] data = new ushort[1];
                                {
                                    IList<DataUnion> commData = commRequest.data;
                                    for (int i = 0; i < commData.Count; i++)
                                    {
                                        DataUnion temp = commData[i];
                                        data[i] = temp.USHORT16_0;
                                    }
                                }

                                ushort startAddress = SlabSenseDataModel.MBR_SENSORDEF_VWCECCOMPENSATE;
                                // One-element function-16 write; the response carries no data,
                                // only the success text and errorCode 0.
                                masterRtu.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, data);

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_SlabSense.GET_TEMPSENSORSEL:
                            readHoldingRegisters = masterRtu.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_SENSORDEF_TEMPSENSORSEL, 1);
                            {
                                DataUnion data;
                                for (int i = 0; i < 1; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = (ushort)readHoldingRegisters[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_SlabSense.SET_TEMPSENSORSEL:
                            {
                                ushort[] data = new ushort[1];
                                {
                                    IList<DataUnion> commData = commRequest.data;
                                    for (int i = 0; i < commData.Count; i++)
                                    {
                                        DataUnion temp = commData[i];
                                        data[i] = temp.USHORT16_0;
                                    }
                                }

                                ushort startAddress = SlabSenseDataModel.MBR_SENSORDEF_TEMPSENSORSEL;
                                masterRtu.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, data);

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_SlabSense.GET_EPUDFCALIBMETHOD:
                            // The EPUDF calibration-method commands use the register
                            // MBR_SENSORDEF_EPSILONCALCMETHOD. The command and register names
                            // differ, but both cases use this same address.
                            readHoldingRegisters = masterRtu.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_SENSORDEF_EPSILONCALCMETHOD, 1);
                            {
                                DataUnion data;
                                for (int i = 0; i < 1; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = (ushort)readHoldingRegisters[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_SlabSense.SET_EPUDFCALIBMETHOD:
                            {
                                ushort[] data = new ushort[1];
                                {
                                    IList<DataUnion> commData = commRequest.data;
                                    for (int i = 0; i < commData.Count; i++)
                                    {
                                        DataUnion temp = commData[i];
                                        data[i] = temp.USHORT16_0;
                                    }
                                }

                                ushort startAddress = SlabSenseDataModel.MBR_SENSORDEF_EPSILONCALCMETHOD;
                                masterRtu.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, data);

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_SlabSense.GET_USART:
                            // Reads MBR_USART_NUM registers starting at MBR_USART_ADDRESS. Unlike
                            // the calibration cases, the values are stored signed.
                            readHoldingRegisters = masterRtu.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_USART_ADDRESS, SlabSenseDataModel.MBR_USART_NUM);
                            for (int i = 0; i < SlabSenseDataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion data = new DataUnion();
                                // Signed copy: a register of 40000 arrives as 40000 − 65536 =
                                // −25536 in SHORT16_0.
                                data.SHORT16_0 = (short)readHoldingRegisters[i];
                                commResponse.data.Add(data);
                            }

                            commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_SlabSense.SET_USART:
                            {
                                // Here the loop runs MBR_USART_NUM times whatever the request
                                // holds. Too few items make the list index throw, so nothing is
                                // written; extra items are ignored.
                                ushort[] data = new ushort[SlabSenseDataModel.MBR_USART_NUM];
                                {
                                    IList<DataUnion> commData = commRequest.data;
                                    for (int i = 0; i < SlabSenseDataModel.MBR_USART_NUM; i++)
                                    {
                                        DataUnion temp = commData[i];
                                        data[i] = temp.USHORT16_0;
                                    }
                                }

                                ushort startAddress = SlabSenseDataModel.MBR_USART_ADDRESS;
                                // Both the write and read timeouts are set to 1000 ms for this one
                                // write and restored once it ends. The user-tag and module-info
                                // writes do the same.
                                int origWriteTimeout = masterRtu.Transport.WriteTimeout;
                                int origReadTimeout = masterRtu.Transport.ReadTimeout;
                                masterRtu.Transport.WriteTimeout = 1000;
                                masterRtu.Transport.ReadTimeout = 1000;
                                try
                                {
                                    masterRtu.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, data);
                                }
                                finally
                                {
                                    masterRtu.Transport.WriteTimeout = origWriteTimeout;
                                    masterRtu.Transport.ReadTimeout = origReadTimeout;
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_SlabSense.GET_DEVICE_NAMEVERSION:
                            // Name and version are read as MBR_DEVICE_NAMEVERSION_NUM raw
                            // registers. No text decoding happens here; the receiver gets the
                            // signed 16-bit values.
                            readHoldingRegisters = masterRtu.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_DEVICE_MODULENAME1, SlabSenseDataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            for (int i = 0; i < SlabSenseDataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                            {
                                DataUnion data = new DataUnion();
                                data.SHORT16_0 = (short)readHoldingRegisters[i];
                                commResponse.data.Add(data);
                            }

                            commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SlabSense.GET_USERTAG:
                            // User tag registers, read and written as one block of
                            // MBR_USERTAG_NUM.
                            readHoldingRegisters = masterRtu.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_USERTAG_0, SlabSenseDataModel.MBR_USERTAG_NUM);
                            for (int i = 0; i < SlabSenseDataModel.MBR_USERTAG_NUM; i++)
                            {
                                DataUnion data = new DataUnion();
                                data.SHORT16_0 = (short)readHoldingRegisters[i];
                                commResponse.data.Add(data);
                            }

                            commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SlabSense.SET_USERTAG:
                            {
                                ushort[] data = new ushort[SlabSenseDataModel.MBR_USERTAG_NUM];
                                {
                                    IList<DataUnion> commData = commRequest.data;
                                    // As in SET_USART, the loop count comes from the block size,
                                    // so the request needs at least MBR_USERTAG_NUM items or the
                                    // write is not sent.
                                    for (int i = 0; i < SlabSenseDataModel.MBR_USERTAG_NUM; i++)
                                    {
                                        DataUnion temp = commData[i];
                                        data[i] = temp.USHORT16_0;
                                    }
                                }

                                ushort startAddress = SlabSenseDataModel.MBR_USERTAG_0;
                                int origWriteTimeout = masterRtu.Transport.WriteTimeout;
                                int origReadTimeout = masterRtu.Transport.ReadTimeout;
                                masterRtu.Transport.WriteTimeout = 1000;
                                masterRtu.Transport.ReadTimeout = 1000;
                                try
                                {
                                    masterRtu.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, data);
                                }
                                finally
                                {
                                    masterRtu.Transport.WriteTimeout = origWriteTimeout;
                                    masterRtu.Transport.ReadTimeout = origReadTimeout;
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_SlabSense.GET_MODINFO:
                            // Module info block of MBR_D_MODINFO_NUM registers starting at
                            // MBR_D_MODINFO_YYYY, returned as signed values.
                            readHoldingRegisters = masterRtu.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_D_MODINFO_YYYY, SlabSenseDataModel.MBR_D_MODINFO_NUM);
                            for (int i = 0; i < SlabSenseDataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion data = new DataUnion();
                                data.SHORT16_0 = (short)readHoldingRegisters[i];
                                commResponse.data.Add(data);
                            }

                            commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SlabSense.SET_MODINFO:
                            {
                                ushort[] data = new ushort[SlabSenseDataModel.MBR_D_MODINFO_NUM];
                                {
                                    IList<DataUnion> commData = commRequest.data;
                                    // The loop runs the full block length, so the request must
                                    // carry at least MBR_D_MODINFO_NUM items; extra items are
                                    // ignored.
                                    for (int i = 0; i < SlabSenseDataModel.MBR_D_MODINFO_NUM; i++)
                                    {
                                        DataUnion temp = commData[i];
                                        data[i] = temp.USHORT16_0;
                                    }
                                }

                                ushort startAddress = SlabSenseDataModel.MBR_D_MODINFO_YYYY;
                                int origWriteTimeout = masterRtu.Transport.WriteTimeout;
                                int origReadTimeout = masterRtu.Transport.ReadTimeout;
                                masterRtu.Transport.WriteTimeout = 1000;
                                masterRtu.Transport.ReadTimeout = 1000;
                                try
                                {
                                    masterRtu.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, data);
                                }
                                finally
                                {
                                    masterRtu.Transport.WriteTimeout = origWriteTimeout;
                                    masterRtu.Transport.ReadTimeout = origReadTimeout;
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        // Write-only command; the switch has no matching get case. The buffer
                        // holds MBR_D_DEBUGENABLE_PASSWORD_NUM registers, and, as in the
                        // calibration writes, missing items are sent as 0 while extra items throw.
                        case ENUM_COMMAND_SlabSense.SET_DEBUGENABLE_PASSWORD:
                            {
                                ushort[] data = new ushort[SlabSenseDataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                                {
                                    IList<DataUnion> commData = commRequest.data;
                                    for (int i = 0; i < commData.Count; i++)
                                    {
                                        DataUnion temp = commData[i];
                                        data[i] = temp.USHORT16_0;
                                    }
                                }

                                ushort startAddress = SlabSenseDataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                                // Written with the configured timeouts; the writes raise timeouts
                                // only in the coefficient, serial-settings, user-tag and
                                // module-info cases.
                                masterRtu.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, data);

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                    }
                }
                catch (TimeoutException ex)
                {
                    // The master throws TimeoutException when no valid reply arrived within the
                    // allowed attempts. errorCode stays -1, and the text is a space followed by
                    // the exception message.
                    commResponse.errorText = " " + ex.Message;

                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (Exception ex)
                {
                    // Any other failure is reported the same way: a Modbus exception reply, a port
                    // error, or a request with the wrong number of items. Listeners can tell
                    // failures apart only by the message text.
                    commResponse.errorText = " " + ex.Message;

                    // After reporting, the loop goes on with the next pass. A failed user request
                    // has already been removed and is not queued again, while a failed common
                    // request comes round again in the rotation.
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                finally
                {

                }
            }

            }
            finally
            {
            // Reached after RequestStop ends the loop, or when an exception leaves it. Closing
            // releases the port so that a later DoWork run can open it again.
            spCommConn.Close();
            }
        }
        
        /// <summary>
        /// Only sets the flag. It does not wait for DoWork to finish or cut short a transaction in
        /// progress, so the port may still be open when this returns.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
