/*
 * Runs one background loop that talks Modbus RTU over one serial port to a SlabSense device,
 * turning queued CommRequest objects into register reads and writes and reporting each outcome
 * through the MessageSend event. Callers queue one-shot requests with AddUserRequest and repeating
 * poll requests with AddCommonRequest from any thread; each list is guarded by its own SyncRoot
 * lock and drained by DoWork. DoWork opens the port first. Each pass then takes the oldest user
 * request, or, if none is waiting, the next common request in round-robin order, and dispatches on
 * its command. Every handled command fills a fresh CommResponse, with errorCode 0 on success or -1
 * plus the exception text on failure. RequestStop sets a volatile flag that ends the loop between
 * requests, after which the port is closed.
 */
using Com.DrasaRen.SensorOneSet.Common;
using Modbus.Device;
using Modbus.Extensions.Enron;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.IO.Ports;
using System.Collections;

namespace Com.DrasaRen.SensorOneSet.GUI.SlabSense
{
    /// <summary>
    /// Owns two request queues and the worker loop. The queues are shared between caller threads
    /// and the thread running DoWork, while the serial port and Modbus master exist only inside
    /// DoWork.
    /// </summary>
    public class CommSrviceSlabSense
    {
        /// <summary>
        /// Signature of MessageSend subscribers; the MessageEventArgs they receive wraps the
        /// CommResponse built for one request.
        /// </summary>
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        /// <summary>
        /// Public slot for the thread that runs DoWork; nothing in this class assigns or starts it,
        /// so the owner decides how DoWork is scheduled.
        /// </summary>
        public Thread sendthread = null;

        /// <summary>
        /// Written by RequestStop on one thread and read by the DoWork loop on another; volatile
        /// makes each loop check see the latest write without taking a lock.
        /// </summary>
        private volatile bool _shouldStop;

        /// <summary>
        /// Port name, serial framing, timeout, retry count and slave address used when DoWork opens
        /// the port and addresses each request; held by reference from the constructor.
        /// </summary>
        private DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// One-shot requests served first-in first-out; each is removed when taken, so it runs
        /// once.
        /// </summary>
        List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Poll requests that stay in the list and are served in turn whenever the user queue is
        /// empty. AddCommonRequest keeps at most one entry per command, and nothing in this class
        /// removes entries.
        /// </summary>
        List<CommRequest> listCommonRequest = new List<CommRequest>();

        /// <summary>
        /// Only stores the parameters; the port is not opened until DoWork runs.
        /// </summary>
        public CommSrviceSlabSense(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// Appends without any duplicate check, so the same command queued twice is sent twice, in
        /// order.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            // Locks the same SyncRoot object that DoWork locks before taking from this list, so an
            // add and a removal never interleave.
            lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }

        /// <summary>
        /// Registers a request that DoWork repeats for as long as the loop runs, in round-robin
        /// with the other common requests.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {
                // Duplicates are judged by command alone. A second request with the same command
                // but different data or channel is dropped, and the first one's payload keeps
                // being used.
                IList Request = listCommonRequest.Where(p => p.command == commRequest.command).ToList() as IList;
                // List<T> implements IList, so the cast yields a list, and the zero count is what
                // admits the new request.
                if (Request == null || Request.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }

        /// <summary>
        /// Raised on the thread running DoWork once per handled request, success or failure.
        /// </summary>
        public event MessageEventHandler MessageSend;
        /// <summary>
        /// Invokes subscribers synchronously, so the loop does not take the next request until
        /// every handler returns; with no subscriber the response is discarded.
        /// </summary>
        public void OnMessageSend(Object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        }

        /// <summary>
        /// Blocks the calling thread until RequestStop is observed, so it needs a thread of its
        /// own. If the port cannot be opened, the exception propagates to the caller before the
        /// loop starts.
        /// </summary>
        public void DoWork()
        {
            SerialPort port = null;

            // Serial settings are applied before Open, so the port opens with the configured
            // framing rather than the SerialPort defaults.
            port = new SerialPort(deviceCommParams.commPort);
            port.BaudRate = deviceCommParams.commBaudrate;
            port.DataBits = deviceCommParams.commDatabits;
            port.Parity = deviceCommParams.commParity;
            port.StopBits = deviceCommParams.commStopbits;
            // Open sits outside the try, so the finally that closes the port runs only once the
            // port was actually opened.
            port.Open();
            try
            {

            // Builds an RTU master on top of the open port; it is created once and reused for
            // every request in this loop.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(port);
            // Configured reply timeout in milliseconds. A few write commands raise it temporarily
            // and restore it afterwards, so this value is what every other request uses.
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            // The transport repeats a failed transaction up to this many times, waiting 50 ms
            // between tries, before an exception reaches the catch blocks below.
            master.Transport.Retries = deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;

            // Next position to serve in listCommonRequest. It is local, so each DoWork call starts
            // polling from the first common request.
            int commonRequestIndex = 0;
            
            // The flag is checked only between requests, so a transaction already in progress
            // completes, and raises its event, before the loop exits.
            while (!_shouldStop)
            {
                ushort[] values = null;
                CommRequest commRequest = null;

                // User requests take priority: if one is waiting, it is taken this pass and the
                // common requests are skipped.
                lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        // Taking index 0 and removing it under the lock gives first-in first-out
                        // order and ensures each user request is handed out once.
                        commRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }

                // Reached only when the user queue was empty at the moment it was checked.
                if (commRequest == null)
                {
                    // The common list is locked separately, and only after the user lock was
                    // released, so the two locks are never held together.
                    lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Round-robin: the entry is read, not removed. With three common
                            // requests the passes serve indices 0, 1 and 2; the index then reaches
                            // 3, which equals Count, and wraps to 0.
                            commRequest = listCommonRequest[commonRequestIndex++];
                            // Wrapping right after the increment keeps the index below Count for
                            // the next pass. The list only grows, so a stored index stays valid
                            // when requests are added in between.
                            if (commonRequestIndex >= listCommonRequest.Count)
                            {
                                commonRequestIndex = 0;
                            }
                        }
                    }
                }

                // Both queues were empty. Sleeping 100 ms avoids spinning and bounds how long a
                // new request or a stop waits to be noticed.
                if (commRequest == null)
                {
                    Thread.Sleep(100);
                    continue;
                }

                // A fresh response for each request; its command echoes the request so subscribers
                // can tell which operation finished.
                CommResponse commResponse = new CommResponse();
                commResponse.command = commRequest.command;
                // -1 marks failure by default. Each successful case sets 0 just before raising the
                // event, so any exception path leaves -1.
                commResponse.errorCode = -1;

                // The Modbus call, the payload copy and the success event all run inside this try,
                // so a failure becomes an error response instead of ending the loop.
                try
                {
                    // A command that matches no case leaves the switch with no transaction and no
                    // event; if it came from the common list, it is skipped like this on every
                    // round.
                    switch (commRequest.command)
                    {
                        //*****测量数据****
                        case (int)ENUM_COMMAND_SlabSense.GET_MEASVALUE:
                            {
                                // Reads CHANNEL_TOTALNUM_SNRINPUT consecutive holding registers
                                // from MBR_MEASVALUE_CHN0, so values[i] holds the register at
                                // start plus i. The cast to byte keeps only the low 8 bits of
                                // modbusAddress: 257 would address slave 1.
                                values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_MEASVALUE_CHN0, SlabSenseDataModel.CHANNEL_TOTALNUM_SNRINPUT);
                                DataUnion data = new DataUnion();

                                // One DataUnion per register, in register order, so data[i] is
                                // channel i.
                                for (int i = 0; i < SlabSenseDataModel.CHANNEL_TOTALNUM_SNRINPUT; i++)
                                {
                                    data = new DataUnion();
                                    // Measurement registers are stored as signed 16-bit values:
                                    // register 65535 becomes -1 and 32768 becomes -32768. Most
                                    // other reads below keep the unsigned field.
                                    data.SHORT16_0 = (short)values[i];
                                    commResponse.data.Add(data);
                                }

                                // ResourceManager.GetString returns null when the key is absent,
                                // so a missing resource yields a null errorText while errorCode
                                // still reports success.
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                // errorCode is set before the event, so subscribers see the final
                                // status; the same order repeats in every case below.
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        //*****土壤配置数据****
                        case (int)ENUM_COMMAND_SlabSense.GET_SOILTYPE:
                            {
                                // Reads the REG_SNRUSRCFG_NUM configuration registers starting at
                                // MBR_SOILTYPE in one block.
                                values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_SOILTYPE, SlabSenseDataModel.REG_SNRUSRCFG_NUM);
                                DataUnion data = new DataUnion();

                                for (int i = 0; i < SlabSenseDataModel.REG_SNRUSRCFG_NUM; i++)
                                {
                                    data = new DataUnion();
                                    // Kept unsigned, so register 65535 stays 65535 here.
                                    data.USHORT16_0 = values[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        // Writes the same block that GET_SOILTYPE reads, so a read-modify-write
                        // round trip uses matching lengths and positions.
                        case (int)ENUM_COMMAND_SlabSense.SET_SOILTYPE:
                            {
                                // The array is sized to the full block, and the whole array is
                                // written no matter how many items the request carries.
                                ushort[] _value = new ushort[SlabSenseDataModel.REG_SNRUSRCFG_NUM];

                                IList<DataUnion> datas = commRequest.data;

                                // Copies request items by position. With a block of 4 and 2 items,
                                // the device receives d0, d1, 0, 0; with more items than the
                                // block, the extra index throws before anything is written, and
                                // the catch reports it.
                                for (int i = 0; i < datas.Count; i++)
                                {
                                    DataUnion data = datas[i];
                                    _value[i] = data.USHORT16_0;
                                }

                                ushort startAddress = SlabSenseDataModel.MBR_SOILTYPE;
                                // Sends one write covering every register in the block, starting
                                // at MBR_SOILTYPE.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, _value);

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        //*****自定义土壤矿化度-介电常数参数****
                        case (int)ENUM_COMMAND_SlabSense.GET_VWCUDFCALIBDIVEPSILON:
                            {
                                // Reads the segment table starting at MBR_VWCUDF_SEG0; the count,
                                // MBR_VWCUDF_SEG_NUM, is the same length the matching SET case
                                // writes.
                                values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_VWCUDF_SEG0, SlabSenseDataModel.MBR_VWCUDF_SEG_NUM);
                                DataUnion data = new DataUnion();

                                for (int i = 0; i < SlabSenseDataModel.MBR_VWCUDF_SEG_NUM; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = values[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_SlabSense.SET_VWCUDFCALIBDIVEPSILON:
                            {
                                // Sized to MBR_VWCUDF_SEG_NUM; positions the request does not fill
                                // stay 0 and are written as 0.
                                ushort[] _value = new ushort[SlabSenseDataModel.MBR_VWCUDF_SEG_NUM];
                                IList<DataUnion> datas = commRequest.data;

                                for (int i = 0; i < datas.Count; i++)
                                {
                                    DataUnion data = datas[i];
                                    _value[i] = data.USHORT16_0;
                                }

                                ushort startAddress = SlabSenseDataModel.MBR_VWCUDF_SEG0;
                                // Writes the whole segment table with the configured reply
                                // timeout, unlike the coefficient write below, which lengthens it.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, _value);

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        //*****自定义土壤矿化度-校准系数****
                        case (int)ENUM_COMMAND_SlabSense.GET_VWCUDFCALIBCOFF:
                            {
                                // Reads MBR_VWCUDF_COFF_NUM coefficient registers from
                                // MBR_VWCUDF_COFF00 with the normal reply timeout.
                                values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_VWCUDF_COFF00, SlabSenseDataModel.MBR_VWCUDF_COFF_NUM);
                                DataUnion data = new DataUnion();

                                for (int i = 0; i < SlabSenseDataModel.MBR_VWCUDF_COFF_NUM; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = values[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_SlabSense.SET_VWCUDFCALIBCOFF:
                            {
                                // Request items fill the coefficient block from the start; missing
                                // trailing positions are written as 0.
                                ushort[] _value = new ushort[SlabSenseDataModel.MBR_VWCUDF_COFF_NUM];
                                IList<DataUnion> datas = commRequest.data;

                                for (int i = 0; i < datas.Count; i++)
                                {
                                    DataUnion data = datas[i];
                                    _value[i] = data.USHORT16_0;
                                }

                                // Saves the configured reply timeout so it can be put back after
                                // this one write.
                                int timeout = master.Transport.ReadTimeout;
                                // This write waits up to 2000 ms for the device's reply instead of
                                // the configured timeout; the retry count is left as configured.
                                master.Transport.ReadTimeout = 2000;
                                ushort startAddress = SlabSenseDataModel.MBR_VWCUDF_COFF00;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, _value);
                                }
                                finally
                                {
                                    // Restored in finally, so a timeout or other exception on this
                                    // write does not leave the 2000 ms value in force for later
                                    // requests.
                                    master.Transport.ReadTimeout = timeout;
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        //*****EP测量法的自定义配置****
                        case (int)ENUM_COMMAND_SlabSense.GET_EPUDFCALIBDIVRAWAD:
                            {
                                // Reads the EP segment block starting at MBR_EPUDF_SEG0,
                                // MBR_EPUDF_SEG_NUM registers long, each kept unsigned.
                                values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_EPUDF_SEG0, SlabSenseDataModel.MBR_EPUDF_SEG_NUM);
                                DataUnion data = new DataUnion();

                                for (int i = 0; i < SlabSenseDataModel.MBR_EPUDF_SEG_NUM; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = values[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_SlabSense.SET_EPUDFCALIBDIVRAWAD:
                            {
                                // Same copy rule as the other block writes: items beyond the block
                                // throw, and missing items are sent as 0.
                                ushort[] _value = new ushort[SlabSenseDataModel.MBR_EPUDF_SEG_NUM];
                                IList<DataUnion> datas = commRequest.data;

                                for (int i = 0; i < datas.Count; i++)
                                {
                                    DataUnion data = datas[i];
                                    _value[i] = data.USHORT16_0;
                                }

                                ushort startAddress = SlabSenseDataModel.MBR_EPUDF_SEG0;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, _value);

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_SlabSense.GET_EPUDFCALIBCOFF:
                            {
                                // Reads MBR_EPUDF_COFF_NUM EP coefficient registers from
                                // MBR_EPUDF_COFF00.
                                values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_EPUDF_COFF00, SlabSenseDataModel.MBR_EPUDF_COFF_NUM);
                                DataUnion data = new DataUnion();

                                for (int i = 0; i < SlabSenseDataModel.MBR_EPUDF_COFF_NUM; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = values[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_SlabSense.SET_EPUDFCALIBCOFF:
                            {
                                // Sized to the coefficient block, so the write always covers all
                                // MBR_EPUDF_COFF_NUM registers.
                                ushort[] _value = new ushort[SlabSenseDataModel.MBR_EPUDF_COFF_NUM];
                                IList<DataUnion> datas = commRequest.data;

                                for (int i = 0; i < datas.Count; i++)
                                {
                                    DataUnion data = datas[i];
                                    _value[i] = data.USHORT16_0;
                                }

                                // As with the VWC coefficients, the reply timeout is lifted to
                                // 2000 ms for this write only and restored in finally.
                                int timeout = master.Transport.ReadTimeout;
                                master.Transport.ReadTimeout = 2000;
                                ushort startAddress = SlabSenseDataModel.MBR_EPUDF_COFF00;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, _value);
                                }
                                finally
                                {
                                    master.Transport.ReadTimeout = timeout;
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        //*****EC容积含水量****
                        case (int)ENUM_COMMAND_SlabSense.GET_ECVWCCOMPDIVEC:
                            {
                                // Reads the EC compensation segment block starting at
                                // MBR_ECVWCCOMP_SEG0.
                                values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_ECVWCCOMP_SEG0, SlabSenseDataModel.MBR_ECVWCCOMP_SEG_NUM);
                                DataUnion data = new DataUnion();

                                for (int i = 0; i < SlabSenseDataModel.MBR_ECVWCCOMP_SEG_NUM; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = values[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS") ;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_SlabSense.SET_ECVWCCOMPDIVEC:
                            {
                                // The written length is fixed by MBR_ECVWCCOMP_SEG_NUM, not by the
                                // request's item count.
                                ushort[] _value = new ushort[SlabSenseDataModel.MBR_ECVWCCOMP_SEG_NUM];
                                IList<DataUnion> datas = commRequest.data;

                                for (int i = 0; i < datas.Count; i++)
                                {
                                    DataUnion data = datas[i];
                                    _value[i] = data.USHORT16_0;
                                }

                                ushort startAddress = SlabSenseDataModel.MBR_ECVWCCOMP_SEG0;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, _value);

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_SlabSense.GET_ECVWCCOMPCOFF:
                            {
                                // Reads MBR_ECVWCCOMP_COFF_NUM coefficient registers from
                                // MBR_ECVWCCOMP_COFF00.
                                values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_ECVWCCOMP_COFF00, SlabSenseDataModel.MBR_ECVWCCOMP_COFF_NUM);
                                DataUnion data = new DataUnion();

                                for (int i = 0; i < SlabSenseDataModel.MBR_ECVWCCOMP_COFF_NUM; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = values[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_SlabSense.SET_ECVWCCOMPCOFF:
                            {
                                // Third coefficient write that uses the lengthened timeout; its
                                // save, override and restore sequence matches the two earlier
                                // coefficient cases.
                                ushort[] _value = new ushort[SlabSenseDataModel.MBR_ECVWCCOMP_COFF_NUM];
                                IList<DataUnion> datas = commRequest.data;

                                for (int i = 0; i < datas.Count; i++)
                                {
                                    DataUnion data = datas[i];
                                    _value[i] = data.USHORT16_0;
                                }

                                // Captured before the override so the finally below can put the
                                // original value back.
                                int timeout = master.Transport.ReadTimeout;
                                master.Transport.ReadTimeout = 2000;
                                ushort startAddress = SlabSenseDataModel.MBR_ECVWCCOMP_COFF00;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, _value);
                                }
                                finally
                                {
                                    master.Transport.ReadTimeout = timeout;
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        //*****温度校准****
                        case (int)ENUM_COMMAND_SlabSense.GET_TEMPCALIB:
                            {
                                // Reads REG_ENGCALIB_TEMPNUM registers from REG_ENGCALIB_TEMP.
                                values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.REG_ENGCALIB_TEMP, SlabSenseDataModel.REG_ENGCALIB_TEMPNUM);
                                DataUnion data = new DataUnion();

                                for (int i = 0; i < SlabSenseDataModel.REG_ENGCALIB_TEMPNUM; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = values[i];
                                    commResponse.data.Add(data);
                                }

                                // This case and SET_TEMPCALIB assign fixed literal text to
                                // errorText, so their message does not come from the resource file
                                // the other cases read.
                                commResponse.errorText = "读取温度校准成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_SlabSense.SET_TEMPCALIB:
                            {
                                // Sized to REG_ENGCALIB_TEMPNUM; request items fill it from the
                                // start.
                                ushort[] _value = new ushort[SlabSenseDataModel.REG_ENGCALIB_TEMPNUM];
                                IList<DataUnion> datas = commRequest.data;

                                for (int i = 0; i < datas.Count; i++)
                                {
                                    DataUnion data = datas[i];
                                    _value[i] = data.USHORT16_0;
                                }

                                // Writes back to the same start register that GET_TEMPCALIB reads
                                // from.
                                ushort startAddress = SlabSenseDataModel.REG_ENGCALIB_TEMP;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, _value);

                                commResponse.errorText = "设置温度校准成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        //*****工厂矿化度-介电常数直测原始AD值****
                        case (int)ENUM_COMMAND_SlabSense.GET_FACTORYRAWAD:
                            {
                                // No SET case targets this block, so the MBR_FACTORYMEAS_NUM
                                // registers starting here are only read.
                                values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD, SlabSenseDataModel.MBR_FACTORYMEAS_NUM);
                                DataUnion data = new DataUnion();

                                for (int i = 0; i < SlabSenseDataModel.MBR_FACTORYMEAS_NUM; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = values[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        //*****EC校准****
                        case (int)ENUM_COMMAND_SlabSense.GET_ECCALIB:
                            {
                                // Reads REG_ECCALIB_ECNUM registers starting at REG_ECCALIB_EC0,
                                // one per channel, as SET_ECCALIB addresses them.
                                values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.REG_ECCALIB_EC0, SlabSenseDataModel.REG_ECCALIB_ECNUM);
                                DataUnion data = new DataUnion();

                                // Bounded by the returned array's length rather than by the
                                // constant, so the response holds exactly as many items as
                                // registers came back.
                                for (int i = 0; i < values.Length; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = values[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_SlabSense.SET_ECCALIB:
                            {
                                // Single-element buffer, because SET_ECCALIB writes one register.
                                // The request must carry at most one item; a second item throws,
                                // and the catch reports it without any write.
                                ushort[] _value = new ushort[1];
                                // The channel from the request selects which register of the EC
                                // calibration block is written.
                                int _channel = commRequest.channel;

                                IList<DataUnion> datas = commRequest.data;

                                // With an empty data list the loop does nothing and _value[0]
                                // stays 0, so 0 is written.
                                for (int i = 0; i < datas.Count; i++)
                                {
                                    DataUnion data = datas[i];
                                    _value[i] = data.USHORT16_0;
                                }

                                // The address is the block start plus the channel: channel 2
                                // writes REG_ECCALIB_EC0 + 2. In the default unchecked context the
                                // ushort casts wrap, so a negative channel, or one that pushes
                                // past 65535, gives a wrapped address instead of an exception.
                                ushort startAddress = (ushort)(SlabSenseDataModel.REG_ECCALIB_EC0 + (ushort)_channel);
                                // Uses the single-register write rather than the multiple-register
                                // write the other SET cases use, so only this one register
                                // changes.
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, startAddress, _value[0]);

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_SlabSense.GET_ENGCALIBAIR:
                            {
                                // Reads one register at MBR_ENGCALIB_AIR; the loop below runs
                                // exactly once.
                                values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_ENGCALIB_AIR, 1);
                                DataUnion data = new DataUnion();

                                for (int i = 0; i < 1; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = values[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_SlabSense.SET_ENGCALIBAIR:
                            {
                                // One-element buffer: a request with more than one item throws
                                // before the write, and an empty request writes 0.
                                ushort[] _value = new ushort[1];
                                IList<DataUnion> datas = commRequest.data;

                                for (int i = 0; i < datas.Count; i++)
                                {
                                    DataUnion data = datas[i];
                                    _value[i] = data.USHORT16_0;
                                }

                                ushort startAddress = SlabSenseDataModel.MBR_ENGCALIB_AIR;
                                // A one-register block written with the multiple-register
                                // function, unlike SET_ECCALIB, which uses the single-register
                                // write.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, _value);

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_SlabSense.GET_ENGCALIBWATER:
                            {
                                // Reads the single register at MBR_ENGCALIB_WATER, which
                                // SET_ENGCALIBWATER below writes.
                                values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_ENGCALIB_WATER, 1);
                                DataUnion data = new DataUnion();

                                for (int i = 0; i < 1; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = values[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_SlabSense.SET_ENGCALIBWATER:
                            {
                                // Same one-item rule as SET_ENGCALIBAIR: extra items throw, and an
                                // empty list writes 0.
                                ushort[] _value = new ushort[1];
                                IList<DataUnion> datas = commRequest.data;

                                for (int i = 0; i < datas.Count; i++)
                                {
                                    DataUnion data = datas[i];
                                    _value[i] = data.USHORT16_0;
                                }

                                ushort startAddress = SlabSenseDataModel.MBR_ENGCALIB_WATER;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, _value);

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        //*****传感器定义****
                        case (int)ENUM_COMMAND_SlabSense.GET_SENSORTYPE:
                            {
                                // From here through SET_EPUDFCALIBMETHOD the cases come in GET/SET
                                // pairs, each reading or writing one register at a fixed address.
                                values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_SENSORDEF_SENSORTYPE, 1);
                                DataUnion data = new DataUnion();

                                for (int i = 0; i < 1; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = values[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_SlabSense.SET_SENSORTYPE:
                            {
                                // Buffer of one; the request's first item becomes the register
                                // value.
                                ushort[] _value = new ushort[1];
                                IList<DataUnion> datas = commRequest.data;

                                for (int i = 0; i < datas.Count; i++)
                                {
                                    DataUnion data = datas[i];
                                    _value[i] = data.USHORT16_0;
                                }

                                ushort startAddress = SlabSenseDataModel.MBR_SENSORDEF_SENSORTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, _value);

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_SlabSense.GET_OUTPUTTYPE:
                            {
                                // Single register at MBR_SENSORDEF_OUTPUTTYPE, returned as one
                                // unsigned item.
                                values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);
                                DataUnion data = new DataUnion();

                                for (int i = 0; i < 1; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = values[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_SlabSense.SET_OUTPUTTYPE:
                            {
                                // Writes one register; a request carrying more than one item
                                // throws before anything is sent.
                                ushort[] _value = new ushort[1];
                                IList<DataUnion> datas = commRequest.data;

                                for (int i = 0; i < datas.Count; i++)
                                {
                                    DataUnion data = datas[i];
                                    _value[i] = data.USHORT16_0;
                                }

                                ushort startAddress = SlabSenseDataModel.MBR_SENSORDEF_OUTPUTTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, _value);

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_SlabSense.GET_MSUPPERRANGE:
                            {
                                // Single unsigned register at MBR_SENSORDEF_MSUPPERRANGE; values
                                // above 32767 keep their value because the unsigned field is used.
                                values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_SENSORDEF_MSUPPERRANGE, 1);
                                DataUnion data = new DataUnion();

                                for (int i = 0; i < 1; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = values[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_SlabSense.SET_MSUPPERRANGE:
                            {
                                // Copies at most one item; the value is sent as given, with no
                                // range check here.
                                ushort[] _value = new ushort[1];
                                IList<DataUnion> datas = commRequest.data;

                                for (int i = 0; i < datas.Count; i++)
                                {
                                    DataUnion data = datas[i];
                                    _value[i] = data.USHORT16_0;
                                }

                                ushort startAddress = SlabSenseDataModel.MBR_SENSORDEF_MSUPPERRANGE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, _value);

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_SlabSense.GET_ECUPPERRANGE:
                            {
                                // Reads the single register at MBR_SENSORDEF_ECUPPERRANGE.
                                values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_SENSORDEF_ECUPPERRANGE, 1);
                                DataUnion data = new DataUnion();

                                for (int i = 0; i < 1; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = values[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_SlabSense.SET_ECUPPERRANGE:
                            {
                                // Same single-register write pattern; an empty data list writes 0
                                // to MBR_SENSORDEF_ECUPPERRANGE.
                                ushort[] _value = new ushort[1];
                                IList<DataUnion> datas = commRequest.data;

                                for (int i = 0; i < datas.Count; i++)
                                {
                                    DataUnion data = datas[i];
                                    _value[i] = data.USHORT16_0;
                                }

                                ushort startAddress = SlabSenseDataModel.MBR_SENSORDEF_ECUPPERRANGE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, _value);

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_SlabSense.GET_VWCECCOMPENSATE:
                            {
                                // Single register at MBR_SENSORDEF_VWCECCOMPENSATE, read with the
                                // configured timeout.
                                values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_SENSORDEF_VWCECCOMPENSATE, 1);
                                DataUnion data = new DataUnion();

                                for (int i = 0; i < 1; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = values[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_SlabSense.SET_VWCECCOMPENSATE:
                            {
                                // The one item becomes the value written to
                                // MBR_SENSORDEF_VWCECCOMPENSATE.
                                ushort[] _value = new ushort[1];
                                IList<DataUnion> datas = commRequest.data;

                                for (int i = 0; i < datas.Count; i++)
                                {
                                    DataUnion data = datas[i];
                                    _value[i] = data.USHORT16_0;
                                }

                                ushort startAddress = SlabSenseDataModel.MBR_SENSORDEF_VWCECCOMPENSATE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, _value);

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_SlabSense.GET_TEMPSENSORSEL:
                            {
                                // Reads the single register at MBR_SENSORDEF_TEMPSENSORSEL.
                                values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_SENSORDEF_TEMPSENSORSEL, 1);
                                DataUnion data = new DataUnion();

                                for (int i = 0; i < 1; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = values[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_SlabSense.SET_TEMPSENSORSEL:
                            {
                                // Single-item write to MBR_SENSORDEF_TEMPSENSORSEL: more items
                                // throw, and none writes 0.
                                ushort[] _value = new ushort[1];
                                IList<DataUnion> datas = commRequest.data;

                                for (int i = 0; i < datas.Count; i++)
                                {
                                    DataUnion data = datas[i];
                                    _value[i] = data.USHORT16_0;
                                }

                                ushort startAddress = SlabSenseDataModel.MBR_SENSORDEF_TEMPSENSORSEL;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, _value);

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_SlabSense.GET_EPUDFCALIBMETHOD:
                            {
                                // The command name and the register constant differ here:
                                // GET_EPUDFCALIBMETHOD reads MBR_SENSORDEF_EPSILONCALCMETHOD, and
                                // the SET case below writes the same register.
                                values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_SENSORDEF_EPSILONCALCMETHOD, 1);
                                DataUnion data = new DataUnion();

                                for (int i = 0; i < 1; i++)
                                {
                                    data = new DataUnion();
                                    data.USHORT16_0 = values[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_SlabSense.SET_EPUDFCALIBMETHOD:
                            {
                                // Single-element write to the register that GET_EPUDFCALIBMETHOD
                                // reads.
                                ushort[] _value = new ushort[1];
                                IList<DataUnion> datas = commRequest.data;

                                for (int i = 0; i < datas.Count; i++)
                                {
                                    DataUnion data = datas[i];
                                    _value[i] = data.USHORT16_0;
                                }

                                ushort startAddress = SlabSenseDataModel.MBR_SENSORDEF_EPSILONCALCMETHOD;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, _value);

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        //****USART设定****
                        case (int)ENUM_COMMAND_SlabSense.GET_USART:
                            {
                                // Reads MBR_USART_NUM registers starting at MBR_USART_ADDRESS with
                                // the configured timeout; the 1000 ms timeouts apply only to the
                                // SET case.
                                values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_USART_ADDRESS, SlabSenseDataModel.MBR_USART_NUM);

                                for (int i = 0; i < SlabSenseDataModel.MBR_USART_NUM; i++)
                                {
                                    DataUnion data = new DataUnion();
                                    // Stored signed like the measurement values, so a register
                                    // above 32767 appears negative: 40000 becomes -25536.
                                    data.SHORT16_0 = (short)values[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_SlabSense.SET_USART:
                            {
                                // Sized to MBR_USART_NUM registers, all written in one
                                // transaction.
                                ushort[] _value = new ushort[SlabSenseDataModel.MBR_USART_NUM];
                                IList<DataUnion> datas = commRequest.data;

                                // Unlike the earlier block writes, this loop runs to the constant.
                                // The request must carry at least MBR_USART_NUM items: a shorter
                                // standard list throws on indexing before anything is sent, and
                                // extra items are ignored.
                                for (int i = 0; i < SlabSenseDataModel.MBR_USART_NUM; i++)
                                {
                                    DataUnion data = datas[i];
                                    _value[i] = data.USHORT16_0;
                                }

                                ushort startAddress = SlabSenseDataModel.MBR_USART_ADDRESS;

                                // read_time keeps the write timeout and write_time keeps the read
                                // timeout; the finally below restores each to the property it came
                                // from.
                                int read_time = master.Transport.WriteTimeout;
                                int write_time = master.Transport.ReadTimeout;

                                // Both directions are set to 1000 ms for this write only.
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;

                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, _value);
                                }
                                finally
                                {
                                    // Restored in finally, so the 1000 ms values do not carry over
                                    // to later requests, even when the write fails.
                                    master.Transport.WriteTimeout = read_time;
                                    master.Transport.ReadTimeout = write_time;
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        //****MODULE信息****
                        case (int)ENUM_COMMAND_SlabSense.GET_DEVICE_NAMEVERSION:
                            {
                                // Reads MBR_DEVICE_NAMEVERSION_NUM registers starting at
                                // MBR_DEVICE_MODULENAME1; no SET case targets this block.
                                values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_DEVICE_MODULENAME1, SlabSenseDataModel.MBR_DEVICE_NAMEVERSION_NUM);

                                for (int i = 0; i < SlabSenseDataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                                {
                                    DataUnion data = new DataUnion();
                                    // Stored signed, one item per register; nothing here converts
                                    // the registers into text.
                                    data.SHORT16_0 = (short)values[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        //*****USERTAG*****
                        case (int)ENUM_COMMAND_SlabSense.GET_USERTAG:
                            {
                                // Reads MBR_USERTAG_NUM registers from MBR_USERTAG_0, each stored
                                // signed.
                                values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_USERTAG_0, SlabSenseDataModel.MBR_USERTAG_NUM);

                                for (int i = 0; i < SlabSenseDataModel.MBR_USERTAG_NUM; i++)
                                {
                                    DataUnion data = new DataUnion();
                                    data.SHORT16_0 = (short)values[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_SlabSense.SET_USERTAG:
                            {
                                // Sized to MBR_USERTAG_NUM; the whole tag block is replaced by one
                                // write.
                                ushort[] _value = new ushort[SlabSenseDataModel.MBR_USERTAG_NUM];
                                IList<DataUnion> datas = commRequest.data;

                                // Indexes up to the constant, so the request must supply at least
                                // MBR_USERTAG_NUM items. Fewer throw before the write and are
                                // reported as a failure; more are ignored.
                                for (int i = 0; i < SlabSenseDataModel.MBR_USERTAG_NUM; i++)
                                {
                                    DataUnion data = datas[i];
                                    _value[i] = data.USHORT16_0;
                                }

                                ushort startAddress = SlabSenseDataModel.MBR_USERTAG_0;

                                // Same save, override to 1000 ms and restore sequence as
                                // SET_USART, with read_time again holding the write timeout.
                                int read_time = master.Transport.WriteTimeout;
                                int write_time = master.Transport.ReadTimeout;

                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;

                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, _value);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = read_time;
                                    master.Transport.ReadTimeout = write_time;
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_SlabSense.GET_MODINFO:
                            {
                                // Reads MBR_D_MODINFO_NUM registers starting at
                                // MBR_D_MODINFO_YYYY, each stored signed.
                                values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SlabSenseDataModel.MBR_D_MODINFO_YYYY, SlabSenseDataModel.MBR_D_MODINFO_NUM);

                                for (int i = 0; i < SlabSenseDataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    DataUnion data = new DataUnion();
                                    data.SHORT16_0 = (short)values[i];
                                    commResponse.data.Add(data);
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_SlabSense.SET_MODINFO:
                            {
                                // Sized to MBR_D_MODINFO_NUM and written in one transaction.
                                ushort[] _value = new ushort[SlabSenseDataModel.MBR_D_MODINFO_NUM];
                                IList<DataUnion> datas = commRequest.data;

                                // Requires at least MBR_D_MODINFO_NUM request items; extra items
                                // are ignored.
                                for (int i = 0; i < SlabSenseDataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    DataUnion data = datas[i];
                                    _value[i] = data.USHORT16_0;
                                }

                                ushort startAddress = SlabSenseDataModel.MBR_D_MODINFO_YYYY;

                                // Timeouts are saved here, forced to 1000 ms for the write, then
                                // restored in finally.
                                int read_time = master.Transport.WriteTimeout;
                                int write_time = master.Transport.ReadTimeout;

                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;

                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, _value);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = read_time;
                                    master.Transport.ReadTimeout = write_time;
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case (int)ENUM_COMMAND_SlabSense.SET_DEBUGENABLE_PASSWORD:
                            {
                                // Write-only command: no GET case reads this block. The buffer is
                                // sized to MBR_D_DEBUGENABLE_PASSWORD_NUM.
                                ushort[] _value = new ushort[SlabSenseDataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                                IList<DataUnion> datas = commRequest.data;

                                // Bounded by the request's item count, so missing trailing items
                                // are sent as 0, and extra items throw before the write.
                                for (int i = 0; i < datas.Count; i++)
                                {
                                    DataUnion data = datas[i];
                                    _value[i] = data.USHORT16_0;
                                }

                                ushort startAddress = SlabSenseDataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                                // Uses the configured timeouts, unlike SET_USART, SET_USERTAG and
                                // SET_MODINFO, which set 1000 ms.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, _value);

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                    }
                }
                catch (TimeoutException timeException)
                {
                    // errorCode keeps its initial -1, and the exception text, after a leading
                    // space, becomes errorText before the same response object is sent to
                    // subscribers.
                    commResponse.errorText = " " + timeException.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (Exception ex)
                {
                    // Any other failure, such as an out-of-range index from a request payload or
                    // an error from the Modbus call, is reported the same way. A MessageSend
                    // handler that throws on a success path lands here too; errorCode was already
                    // 0, so the second event carries 0 with the exception text.
                    commResponse.errorText = " " + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
            }
            }
            finally
            {
                // The port is released once the loop ends, whether through RequestStop or an
                // exception thrown outside the try.
                port.Close();
            }
        }

        /// <summary>
        /// Only requests the stop and does not wait for DoWork to return. The loop exits at its
        /// next check, after any transaction in progress or after at most one 100 ms idle sleep,
        /// and then closes the port.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
