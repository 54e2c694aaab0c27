/*
 * Runs a single worker loop that talks Modbus RTU to one device over a serial port. It turns
 * queued CommRequest objects into holding-register reads and writes and reports each outcome
 * through the MessageSend event. Callers on any thread queue one-shot requests with AddUserRequest
 * and repeating ones with AddCommonRequest. DoWork, run on its own thread, always serves the
 * oldest user request first and otherwise cycles round-robin through the common list. The two
 * lists are the only shared state and are guarded by their SyncRoot locks, while the port and the
 * Modbus master stay local to DoWork. The loop ends after RequestStop sets the volatile stop flag,
 * and the port is closed on the way out.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.MT10RA
{
    using Com.DrasaRen.SensorOneSet.Common;
    using Modbus.Device;
    using Modbus.Utility;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO.Ports;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using Com.DrasaRen.SensorOneSet.Properties;

    /// <summary>
    /// One instance drives one device. The request lists are shared between the threads that add
    /// requests and the thread running DoWork. The serial port, the master and the round-robin
    /// index exist only inside a DoWork call, so each call opens its own port from
    /// deviceCommParams.
    /// </summary>
    public class CommSrviceMT10RA
    {
        /// <summary>
        /// Signature of MessageSend handlers; e carries the CommResponse built for exactly one
        /// request, holding its command, errorCode, errorText and any register values read.
        /// </summary>
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);

        /// <summary>
        /// Public slot for the thread that runs DoWork; nothing in this class assigns, starts or
        /// joins it.
        /// </summary>
        public Thread sendthread;
        /// <summary>
        /// Written by RequestStop on a caller thread and read at the top of every DoWork iteration;
        /// volatile so the loop sees the new value without taking a lock.
        /// </summary>
        private volatile bool _shouldStop;
        /// <summary>
        /// Port name, line settings, timeout, retry count and slave address. DoWork reads the port
        /// and transport settings once at start, but reads modbusAddress again for every request,
        /// so only a change to the address takes effect while the loop runs.
        /// </summary>
        private DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// FIFO of one-shot requests. DoWork removes each entry as it takes it, so every request
        /// queued here is executed at most once, in arrival order.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Repeating requests polled in turn. DoWork reads entries by index and never removes them,
        /// so each one stays in rotation for the life of the loop. AddCommonRequest keeps at most
        /// one entry per command value.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();
        /// <summary>
        /// Only stores the parameters; no port is opened and no thread is started until DoWork is
        /// called.
        /// </summary>
        public CommSrviceMT10RA(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// Appends under the list's SyncRoot, the same lock DoWork takes to dequeue, so it can be
        /// called from any thread at any time. Duplicate requests are kept and each one runs once.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            lock (((ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }

        /// <summary>
        /// Adds a repeating request unless one with the same command value is already present. The
        /// check and the add sit inside the same lock, so two threads cannot both insert the same
        /// command. A later request with an equal command but different data or channel is dropped,
        /// not merged and not used to replace the existing entry.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((ICollection)listCommonRequest).SyncRoot)
            {
                // Matches on command alone; ToList collects the matches while the lock is still
                // held.
                IList isExist = listCommonRequest.Where(p => p.command == commRequest.command).ToList();
                if (isExist == null || isExist.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }

        /// <summary>
        /// Raised on the DoWork thread once for each request that reaches a matching case, whether
        /// it succeeds or throws. Handlers therefore run on that worker thread, not on the thread
        /// that queued the request.
        /// </summary>
        public event MessageEventHandler MessageSend;
        /// <summary>
        /// Calls subscribers synchronously, so a slow handler delays the next Modbus transaction;
        /// with no subscribers the response is simply dropped. If a handler throws while a case is
        /// reporting success, the catch blocks below raise the event a second time for the same
        /// response, with errorCode already 0 and errorText replaced by the exception message.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        }

        /// <summary>
        /// Blocks until RequestStop is called. It opens the port, builds an RTU master over it,
        /// then loops: take one request, run its transaction, raise the event. All traffic goes
        /// through this loop, so only one transaction is ever on the wire at a time for this
        /// instance.
        /// </summary>
        public void DoWork()
        {
            SerialPort commPort = null;

            // Port name and line settings are read once here; changing deviceCommParams later does
            // not reconfigure an already open port.
            commPort = new SerialPort(deviceCommParams.commPort);
            commPort.BaudRate = deviceCommParams.commBaudrate;
            commPort.DataBits = deviceCommParams.commDatabits;
            commPort.Parity = deviceCommParams.commParity;
            commPort.StopBits = deviceCommParams.commStopbits;

            // Open sits before the try block, so if it throws, for example because the port is
            // missing or held by another process, the exception leaves DoWork directly and no
            // Close is attempted. The per-request catch blocks do not cover this setup.
            commPort.Open();
            try
            {

            // The RTU master frames each request with the slave address and CRC and owns the open
            // port from here until the outer finally closes it.
            IModbusSerialMaster master = Modbus.Device.ModbusSerialMaster.CreateRtu(commPort);
            // ReadTimeout is in milliseconds and bounds each wait for a reply; Retries is the
            // number of further attempts the transport makes after a failed one.
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            master.Transport.Retries = deviceCommParams.commRetryCount;
            // Fixed 50 ms pause between retry attempts, independent of deviceCommParams.
            master.Transport.WaitToRetryMilliseconds = 50;

            // Position in listCommonRequest of the next repeating request to send. It survives
            // across iterations, so polling resumes where it left off after any user request.
            int commonIndex = 0;
            // The flag is checked only here, so a request already in progress, including its
            // retries and its event, finishes before the loop exits.
            while (!_shouldStop)
            {
                ushort[] result = null;
                CommRequest commRequest = null;
                // User requests take priority: each iteration takes the oldest one if there is
                // any, and only looks at the common list when the user queue was empty. While user
                // requests keep arriving, common polling pauses.
                lock (((ICollection)listUserRequest).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        commRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }

                if (commRequest == null)
                {
                    lock (((ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // With three entries: index 0 sends entry 0 and becomes 1, then 1
                            // becomes 2, then entry 2 makes it 3, which is not below Count, so it
                            // wraps to 0. The wrap keeps the index below Count, and since the
                            // private list is only ever appended to, the next read is always in
                            // range.
                            commRequest = listCommonRequest[commonIndex++];
                            if (!(commonIndex < listCommonRequest.Count)) { commonIndex = 0; }
                        }
                    }
                }

                // Both queues empty: sleep 100 ms before looking again, so an idle loop wakes
                // about ten times a second and a newly queued request can wait up to 100 ms before
                // it is sent.
                if (commRequest == null) { System.Threading.Thread.Sleep(100); continue; }

                // A fresh response for each request, carrying the same command so handlers can
                // tell which request it answers.
                CommResponse commResponse = new CommResponse();
                commResponse.command = commRequest.command;
                // Starts as failure; each case sets 0 only after its Modbus call returns, so a
                // transaction that throws is reported with -1.
                commResponse.errorCode = -1;

                try
                {
                    // The command integer is cast to the enum and matched. A value with no case
                    // falls through with no Modbus traffic and no event, so the caller receives no
                    // response for it at all.
                    switch ((ENUM_COMMAND_MT10RA)commRequest.command)
                    {
                        // Every read case follows one pattern: read a fixed block of holding
                        // registers, wrap each register in its own DataUnion in register order,
                        // mark success, raise the event. Indexing result up to the requested count
                        // relies on the master returning as many registers as were asked for.
                        case ENUM_COMMAND_MT10RA.GET_MEASVALUE:
                            result = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.MBR_MEASVALUE_CHN0, MT10RADataModel.CHANNEL_TOTALNUM_SNRINPUT);
                            DataUnion dataUnion; dataUnion = new DataUnion();
                            for (int i = 0; i < MT10RADataModel.CHANNEL_TOTALNUM_SNRINPUT; i++)
                            {
                                dataUnion = new DataUnion();
                                // The cast reinterprets the 16-bit register as signed, so a
                                // register holding 65535 arrives as -1 and 32768 as -32768. Cases
                                // that fill USHORT16_0 instead keep the raw 0 to 65535 value.
                                dataUnion.SHORT16_0 = (short)result[i];
                                commResponse.data.Add(dataUnion);
                            }
                            // Success text comes from the resource file; handlers should test
                            // errorCode, which is 0 here, rather than the text.
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.GET_SOILTYPE:
                            // Reads REG_SNRUSRCFG_NUM registers from MBR_SOILTYPE, the same range
                            // SET_SOILTYPE writes back.
                            result = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.MBR_SOILTYPE, MT10RADataModel.REG_SNRUSRCFG_NUM);
                            DataUnion dataUnion1; dataUnion1 = new DataUnion();
                            for (int i = 0; i < MT10RADataModel.REG_SNRUSRCFG_NUM; i++)
                            {
                                dataUnion1 = new DataUnion();
                                dataUnion1.USHORT16_0 = result[i];
                                commResponse.data.Add(dataUnion1);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Every block write follows one pattern: copy USHORT16_0 of each request
                        // entry into a register array of fixed length and send the whole array in
                        // one function 16 call. Fewer entries than the array length leave the tail
                        // at zero, and those zeros are written too. More entries run past the
                        // array, and the exception is reported below with errorCode -1 before
                        // anything is sent.
                        case ENUM_COMMAND_MT10RA.SET_SOILTYPE:
                            {
                                ushort[] regs = new ushort[MT10RADataModel.REG_SNRUSRCFG_NUM];
                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion data = list[i];
                                    regs[i] = data.USHORT16_0;
                                }

                                ushort add = MT10RADataModel.MBR_SOILTYPE;
                                // Returns once the device acknowledges the write; if no valid
                                // reply arrives within the timeout and retries, it throws instead
                                // and the success fields below are skipped.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, add, regs);

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_MT10RA.GET_EPCALIBSEG:
                            // Reads MBR_VWCUDF_SEG_NUM registers from MBR_VWCUDF_SEG0, the same
                            // range SET_EPCALIBSEG writes.
                            result = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.MBR_VWCUDF_SEG0, MT10RADataModel.MBR_VWCUDF_SEG_NUM);
                            DataUnion dataUnion3; dataUnion3 = new DataUnion();
                            for (int i = 0; i < MT10RADataModel.MBR_VWCUDF_SEG_NUM; i++)
                            {
                                dataUnion3 = new DataUnion();
                                dataUnion3.USHORT16_0 = result[i];
                                commResponse.data.Add(dataUnion3);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.SET_EPCALIBSEG:
                            {
                                // At most MBR_VWCUDF_SEG_NUM entries are accepted; any that are
                                // missing are sent as zero.
                                ushort[] regs = new ushort[MT10RADataModel.MBR_VWCUDF_SEG_NUM];
                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion data = list[i];
                                    regs[i] = data.USHORT16_0;
                                }

                                ushort add = MT10RADataModel.MBR_VWCUDF_SEG0;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, add, regs);

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_MT10RA.GET_EPCALIBSEGCOFF:
                            // Coefficient block from MBR_VWCUDF_COFF00. Unlike its write
                            // counterpart, this read uses the normal commTimeout.
                            result = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.MBR_VWCUDF_COFF00, MT10RADataModel.MBR_VWCUDF_COFF_NUM);
                            DataUnion dataUnion4; dataUnion4 = new DataUnion();
                            for (int i = 0; i < MT10RADataModel.MBR_VWCUDF_COFF_NUM; i++)
                            {
                                dataUnion4 = new DataUnion();
                                dataUnion4.USHORT16_0 = result[i];
                                commResponse.data.Add(dataUnion4);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.SET_EPCALIBSEGCOFF:
                            {
                                // Same copy rule as the other block writes, with
                                // MBR_VWCUDF_COFF_NUM as the limit.
                                ushort[] regs = new ushort[MT10RADataModel.MBR_VWCUDF_COFF_NUM];
                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion data = list[i];
                                    regs[i] = data.USHORT16_0;
                                }

                                // Saved so the finally block can put it back; the restore keeps
                                // the longer timeout from carrying over to later requests.
                                int timeoutCur = master.Transport.ReadTimeout;
                                // Only this write waits up to 2000 ms for the device's reply
                                // instead of commTimeout; each retry attempt uses this same longer
                                // wait.
                                master.Transport.ReadTimeout = 2000;

                                ushort add = MT10RADataModel.MBR_VWCUDF_COFF00;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, add, regs);
                                }
                                finally
                                {
                                    // Restored even when the write throws, so the exception
                                    // reaches the catch below with the transport back at
                                    // commTimeout.
                                    master.Transport.ReadTimeout = timeoutCur;
                                }

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_MT10RA.GET_TEMPCALIB:
                            // Reads REG_ENGCALIB_TEMPNUM registers starting at REG_ENGCALIB_TEMP,
                            // the range SET_TEMPCALIB writes.
                            result = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.REG_ENGCALIB_TEMP, MT10RADataModel.REG_ENGCALIB_TEMPNUM);
                            DataUnion dataUnion5; dataUnion5 = new DataUnion();
                            for (int i = 0; i < MT10RADataModel.REG_ENGCALIB_TEMPNUM; i++)
                            {
                                dataUnion5 = new DataUnion();
                                dataUnion5.USHORT16_0 = result[i];
                                commResponse.data.Add(dataUnion5);
                            }

                            // The two temperature calibration cases report a fixed literal string
                            // instead of a Resources entry, so their message is the same whatever
                            // resource set is loaded.
                            commResponse.errorText = "读取温度校准成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.SET_TEMPCALIB:
                            {
                                // Up to REG_ENGCALIB_TEMPNUM entries; missing ones are written as
                                // zero.
                                ushort[] regs = new ushort[MT10RADataModel.REG_ENGCALIB_TEMPNUM];
                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion data = list[i];
                                    regs[i] = data.USHORT16_0;
                                }

                                ushort add = MT10RADataModel.REG_ENGCALIB_TEMP;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, add, regs);

                                commResponse.errorText = "设置温度校准成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_MT10RA.GET_AQPARAMTYPE:
                            // The register count here is the literal 2, and SET_AQPARAMTYPE also
                            // writes a two-element array. The loop below takes REG_AQPARAMTYPE_NUM
                            // values from the result, so that constant must not exceed 2.
                            result = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.REG_SNRUSRCFG_AQ0PARAMTYPE, 2);
                            DataUnion dataUnion6; dataUnion6 = new DataUnion();
                            for (int i = 0; i < MT10RADataModel.REG_AQPARAMTYPE_NUM; i++)
                            {
                                dataUnion6 = new DataUnion();
                                dataUnion6.USHORT16_0 = result[i];
                                commResponse.data.Add(dataUnion6);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.SET_AQPARAMTYPE:
                            {
                                // Sized 2 to match the read above; a request with more than two
                                // entries throws during the copy and is reported as failed.
                                ushort[] regs = new ushort[2];
                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion data = list[i];
                                    regs[i] = data.USHORT16_0;
                                }

                                ushort add = MT10RADataModel.REG_SNRUSRCFG_AQ0PARAMTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, add, regs);

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_MT10RA.GET_FACTORYRAWAD:
                            // Reads MBR_FACTORYMEAS_NUM registers from
                            // MBR_FACTORYMEAS_MSFACTORYRAWAD; this switch has no write case for
                            // this block.
                            result = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD, MT10RADataModel.MBR_FACTORYMEAS_NUM);
                            DataUnion dataUnion7; dataUnion7 = new DataUnion();
                            for (int i = 0; i < MT10RADataModel.MBR_FACTORYMEAS_NUM; i++)
                            {
                                dataUnion7 = new DataUnion();
                                dataUnion7.USHORT16_0 = result[i];
                                commResponse.data.Add(dataUnion7);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.GET_ECCALIB:
                            // Reads the whole block of REG_ECCALIB_ECNUM registers, while
                            // SET_ECCALIB writes them one register at a time.
                            result = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.REG_ECCALIB_EC0, MT10RADataModel.REG_ECCALIB_ECNUM);
                            DataUnion dataUnion8; dataUnion8 = new DataUnion();
                            // The loop bound is result.Length, so the number of entries follows
                            // what the master returned rather than the constant.
                            for (int i = 0; i < result.Length; i++)
                            {
                                dataUnion8 = new DataUnion();
                                dataUnion8.USHORT16_0 = result[i];
                                commResponse.data.Add(dataUnion8);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.SET_ECCALIB:
                            {
                                // One register per call, and only regs[0] is sent. An empty list
                                // sends 0; more than one entry runs past the array and fails the
                                // request.
                                ushort[] regs = new ushort[1];
                                int channel = commRequest.channel;
                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion data = list[i];
                                    regs[i] = data.USHORT16_0;
                                }

                                // Address = REG_ECCALIB_EC0 + channel, so channel 2 writes the
                                // third register of the block. The sum is cast back to ushort and
                                // wraps past 65535. Callers must keep channel within 0 to
                                // REG_ECCALIB_ECNUM - 1 to stay inside the block GET_ECCALIB
                                // reads.
                                ushort add = (ushort)(MT10RADataModel.REG_ECCALIB_EC0 + (ushort)channel);
                                // Function 6 single-register write, whereas the one-register SET
                                // cases below send a one-element array with
                                // WriteMultipleRegisters.
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, add, regs[0]);

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_MT10RA.GET_ENGCALIBAIR:
                            // Reads exactly one register and returns one DataUnion; the loop to 1
                            // keeps the same shape as the block reads.
                            result = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.MBR_ENGCALIB_AIR, 1);
                            DataUnion dataUnion9; dataUnion9 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                dataUnion9 = new DataUnion();
                                dataUnion9.USHORT16_0 = result[i];
                                commResponse.data.Add(dataUnion9);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.SET_ENGCALIBAIR:
                            {
                                // One-register writes from here on use WriteMultipleRegisters with
                                // a one-element array. An empty list writes 0, and a second entry
                                // fails the request before anything is sent.
                                ushort[] regs = new ushort[1];
                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion data = list[i];
                                    regs[i] = data.USHORT16_0;
                                }

                                ushort add = MT10RADataModel.MBR_ENGCALIB_AIR;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, add, regs);

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_MT10RA.GET_ENGCALIBWATER:
                            // One register at MBR_ENGCALIB_WATER, the address SET_ENGCALIBWATER
                            // writes.
                            result = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.MBR_ENGCALIB_WATER, 1);
                            DataUnion dataUnion10; dataUnion10 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                dataUnion10 = new DataUnion();
                                dataUnion10.USHORT16_0 = result[i];
                                commResponse.data.Add(dataUnion10);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.SET_ENGCALIBWATER:
                            {
                                ushort[] regs = new ushort[1];
                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion data = list[i];
                                    regs[i] = data.USHORT16_0;
                                }

                                ushort add = MT10RADataModel.MBR_ENGCALIB_WATER;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, add, regs);

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_MT10RA.GET_SENSORTYPE:
                            // One register at MBR_SENSORDEF_SENSORTYPE, the address SET_SENSORTYPE
                            // writes.
                            result = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.MBR_SENSORDEF_SENSORTYPE, 1);
                            DataUnion dataUnion11; dataUnion11 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                dataUnion11 = new DataUnion();
                                dataUnion11.USHORT16_0 = result[i];
                                commResponse.data.Add(dataUnion11);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.SET_SENSORTYPE:
                            {
                                ushort[] regs = new ushort[1];
                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion data = list[i];
                                    regs[i] = data.USHORT16_0;
                                }

                                ushort add = MT10RADataModel.MBR_SENSORDEF_SENSORTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, add, regs);

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_MT10RA.GET_OUTPUTTYPE:
                            // One register at MBR_SENSORDEF_OUTPUTTYPE, paired with
                            // SET_OUTPUTTYPE.
                            result = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);
                            DataUnion dataUnion12; dataUnion12 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                dataUnion12 = new DataUnion();
                                dataUnion12.USHORT16_0 = result[i];
                                commResponse.data.Add(dataUnion12);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.SET_OUTPUTTYPE:
                            {
                                ushort[] regs = new ushort[1];
                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion data = list[i];
                                    regs[i] = data.USHORT16_0;
                                }

                                ushort add = MT10RADataModel.MBR_SENSORDEF_OUTPUTTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, add, regs);

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_MT10RA.GET_MSUPPERRANGE:
                            // One register at MBR_SENSORDEF_MSUPPERRANGE, returned as an unsigned
                            // value.
                            result = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.MBR_SENSORDEF_MSUPPERRANGE, 1);
                            DataUnion dataUnion13; dataUnion13 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                dataUnion13 = new DataUnion();
                                dataUnion13.USHORT16_0 = result[i];
                                commResponse.data.Add(dataUnion13);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.SET_MSUPPERRANGE:
                            {
                                ushort[] regs = new ushort[1];
                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion data = list[i];
                                    regs[i] = data.USHORT16_0;
                                }

                                ushort add = MT10RADataModel.MBR_SENSORDEF_MSUPPERRANGE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, add, regs);

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_MT10RA.GET_ECUPPERRANGE:
                            // One register at MBR_SENSORDEF_ECUPPERRANGE, returned as an unsigned
                            // value.
                            result = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.MBR_SENSORDEF_ECUPPERRANGE, 1);
                            DataUnion dataUnion14; dataUnion14 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                dataUnion14 = new DataUnion();
                                dataUnion14.USHORT16_0 = result[i];
                                commResponse.data.Add(dataUnion14);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.SET_ECUPPERRANGE:
                            {
                                ushort[] regs = new ushort[1];
                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion data = list[i];
                                    regs[i] = data.USHORT16_0;
                                }

                                ushort add = MT10RADataModel.MBR_SENSORDEF_ECUPPERRANGE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, add, regs);

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_MT10RA.GET_VWCECCOMPENSATE:
                            // One register at MBR_SENSORDEF_VWCECCOMPENSATE, paired with
                            // SET_VWCECCOMPENSATE.
                            result = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.MBR_SENSORDEF_VWCECCOMPENSATE, 1);
                            DataUnion dataUnion15; dataUnion15 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                dataUnion15 = new DataUnion();
                                dataUnion15.USHORT16_0 = result[i];
                                commResponse.data.Add(dataUnion15);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.SET_VWCECCOMPENSATE:
                            {
                                ushort[] regs = new ushort[1];
                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion data = list[i];
                                    regs[i] = data.USHORT16_0;
                                }

                                ushort add = MT10RADataModel.MBR_SENSORDEF_VWCECCOMPENSATE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, add, regs);

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_MT10RA.GET_TEMPSENSORSEL:
                            // One register at MBR_SENSORDEF_TEMPSENSORSEL, paired with
                            // SET_TEMPSENSORSEL.
                            result = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.MBR_SENSORDEF_TEMPSENSORSEL, 1);
                            DataUnion dataUnion16; dataUnion16 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                dataUnion16 = new DataUnion();
                                dataUnion16.USHORT16_0 = result[i];
                                commResponse.data.Add(dataUnion16);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.SET_TEMPSENSORSEL:
                            {
                                ushort[] regs = new ushort[1];
                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion data = list[i];
                                    regs[i] = data.USHORT16_0;
                                }

                                ushort add = MT10RADataModel.MBR_SENSORDEF_TEMPSENSORSEL;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, add, regs);

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_MT10RA.GET_USART:
                            // Communication settings block of MBR_USART_NUM registers starting at
                            // MBR_USART_ADDRESS, delivered as signed values like GET_MEASVALUE.
                            result = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.MBR_USART_ADDRESS, MT10RADataModel.MBR_USART_NUM);
                            for (int i = 0; i < MT10RADataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion dataUnion17; dataUnion17 = new DataUnion();
                                dataUnion17.SHORT16_0 = (short)result[i];
                                commResponse.data.Add(dataUnion17);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.SET_USART:
                            {
                                // Unlike most writes, the copy runs to MBR_USART_NUM rather than
                                // list.Count, so the request must carry at least that many
                                // entries. With fewer, reading past the end of the list throws and
                                // the request fails with -1 before anything is sent; extra entries
                                // are ignored.
                                ushort[] regs = new ushort[MT10RADataModel.MBR_USART_NUM];
                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < MT10RADataModel.MBR_USART_NUM; i++)
                                {
                                    DataUnion data = list[i];
                                    regs[i] = data.USHORT16_0;
                                }

                                ushort add = MT10RADataModel.MBR_USART_ADDRESS;

                                // Both timeouts are saved and set to 1000 ms for this write only,
                                // then restored in finally whether or not the write succeeds. The
                                // open port keeps the settings taken from deviceCommParams;
                                // nothing here reopens it after the device's communication
                                // registers change.
                                int wt = master.Transport.WriteTimeout;
                                int rt = master.Transport.ReadTimeout;
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, add, regs);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = wt;
                                    master.Transport.ReadTimeout = rt;
                                }

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_MT10RA.GET_DEVICE_NAMEVERSION:
                            // MBR_DEVICE_NAMEVERSION_NUM registers from MBR_DEVICE_MODULENAME1,
                            // passed on as raw signed 16-bit values; turning them into text is
                            // left to the handler.
                            result = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.MBR_DEVICE_MODULENAME1, MT10RADataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            for (int i = 0; i < MT10RADataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                            {
                                DataUnion dataUnion17; dataUnion17 = new DataUnion();
                                dataUnion17.SHORT16_0 = (short)result[i];
                                commResponse.data.Add(dataUnion17);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.GET_MODINFO:
                            // MBR_D_MODINFO_NUM registers from MBR_D_MODINFO_YYYY, delivered as
                            // signed values; SET_MODINFO writes the same range.
                            result = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.MBR_D_MODINFO_YYYY, MT10RADataModel.MBR_D_MODINFO_NUM);
                            for (int i = 0; i < MT10RADataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion dataUnion17; dataUnion17 = new DataUnion();
                                dataUnion17.SHORT16_0 = (short)result[i];
                                commResponse.data.Add(dataUnion17);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.SET_MODINFO:
                            {
                                // Same fixed-count copy and 1000 ms timeouts as SET_USART: the
                                // request must carry at least MBR_D_MODINFO_NUM entries, and only
                                // that many are sent.
                                ushort[] regs = new ushort[MT10RADataModel.MBR_D_MODINFO_NUM];
                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < MT10RADataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    DataUnion data = list[i];
                                    regs[i] = data.USHORT16_0;
                                }

                                ushort add = MT10RADataModel.MBR_D_MODINFO_YYYY;

                                // Saved and restored around the write so the shorter 1000 ms
                                // limits apply to this one transaction only.
                                int wt = master.Transport.WriteTimeout;
                                int rt = master.Transport.ReadTimeout;
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, add, regs);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = wt;
                                    master.Transport.ReadTimeout = rt;
                                }

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_MT10RA.SET_DEBUGENABLE_PASSWORD:
                            {
                                // Write-only here, since this switch has no read case for these
                                // registers. The copy follows list.Count, so it accepts up to
                                // MBR_D_DEBUGENABLE_PASSWORD_NUM entries and sends any missing
                                // ones as zero, starting at MBR_D_DEBUGENABLE_PASSWORD1.
                                ushort[] regs = new ushort[MT10RADataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                                IList<DataUnion> list = commRequest.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion data = list[i];
                                    regs[i] = data.USHORT16_0;
                                }

                                ushort add = MT10RADataModel.MBR_D_DEBUGENABLE_PASSWORD1;

                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, add, regs);

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_MT10RA.GET_DACCALIB:
                            // Reads MBR_DACCALIBIDX_NUM registers from MBR_DACCALIBIDX_VLOT as
                            // unsigned values.
                            result = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.MBR_DACCALIBIDX_VLOT, MT10RADataModel.MBR_DACCALIBIDX_NUM);
                            DataUnion dataUnion20; dataUnion20 = new DataUnion();
                            for (int i = 0; i < MT10RADataModel.MBR_DACCALIBIDX_NUM; i++)
                            {
                                dataUnion20 = new DataUnion();
                                dataUnion20.USHORT16_0 = result[i];
                                commResponse.data.Add(dataUnion20);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.SET_DACCALIB:
                            {
                                // Only list[0] is used: extra entries are ignored, and an empty
                                // list throws, so the request is reported as failed.
                                ushort reg;
                                IList<DataUnion> list = commRequest.data;
                                reg = list[0].USHORT16_0;

                                // The target register comes from the request's startReference
                                // instead of a model constant, so the caller decides which
                                // register is written. The value is cast to ushort, which keeps
                                // only its low 16 bits.
                                ushort add = (ushort)(commRequest.startReference);
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, add, reg);

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_MT10RA.GET_DACMODE:
                            // Reads MBR_DACMODE_NUM registers from MBR_DACMODE, the register that
                            // SET_DACMODE writes.
                            result = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.MBR_DACMODE, MT10RADataModel.MBR_DACMODE_NUM);
                            DataUnion dataUnion21; dataUnion21 = new DataUnion();
                            for (int i = 0; i < MT10RADataModel.MBR_DACMODE_NUM; i++)
                            {
                                dataUnion21 = new DataUnion();
                                dataUnion21.USHORT16_0 = result[i];
                                commResponse.data.Add(dataUnion21);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.SET_DACMODE:
                            {
                                ushort reg;
                                IList<DataUnion> list = commRequest.data;
                                reg = list[0].USHORT16_0;

                                // Function 6 write of the first entry to the fixed MBR_DACMODE
                                // address; as with SET_DACCALIB, an empty list fails the request.
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, MT10RADataModel.MBR_DACMODE, reg);

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                    }
                }
                catch (TimeoutException e)
                {
                    // The timeout message is prefixed with a space and errorCode stays -1. The
                    // loop then moves on, so a timed-out request gets no attempts beyond the
                    // transport's own Retries. A common request comes round again on its next
                    // turn; a user request is gone.
                    commResponse.errorText = " " + e.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (Exception e)
                {
                    // Any other failure, such as a Modbus exception reply, an I/O error or request
                    // data that does not fit, is reported the same way and the loop keeps running.
                    // If a MessageSend handler throws here, the exception leaves the loop and the
                    // outer finally closes the port.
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
                // Reached after RequestStop or when an exception leaves the loop. The port stays
                // open, and held by this process, for as long as the loop runs.
                commPort.Close();
            }
        }

        /// <summary>
        /// Only sets the flag and returns at once without waiting. DoWork exits at its next check,
        /// after the current transaction or the current 100 ms idle sleep.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
