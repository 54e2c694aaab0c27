/*
 * Runs a Modbus RTU master over one serial port in a polling loop and serves two request lists.
 * One-shot user requests are always taken first, in arrival order. When none are waiting, the loop
 * cycles round robin through recurring common requests, which hold at most one request per
 * command. Other threads fill the lists through AddUserRequest and AddCommonRequest, and the loop
 * takes from them under the same SyncRoot locks. DoWork opens the port and loops until RequestStop
 * sets the flag. Each request becomes one holding-register read or write, and its CommResponse is
 * published through MessageSend with errorCode 0 on success, or -1 and the exception text on
 * failure.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.IO.Ports;
using Modbus.Device;
using Modbus.Data;
using System.Security.Cryptography;
using Com.DrasaRen.MSOneSet.Common;

namespace Com.DrasaRen.MSOneSet.GUI.MEC20
{
    /// <summary>
    /// DoWork blocks until it is stopped, so it runs on a thread of its own while other threads
    /// enqueue requests; every field here belongs to one instance, so each device link needs its
    /// own instance.
    /// </summary>
    public class CommSrviceMEC20
    {
        /// <summary>
        /// Supplies the port name, framing, slave address, timeout and retry count. DoWork reads
        /// them once when it opens the port, except modbusAddress, which it reads again for every
        /// request.
        /// </summary>
        DeviceCommParams deviceCommParams;

        // 消息发送
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        /// <summary>
        /// Raised once for each processed request whose command matches a case, on success and on
        /// failure, on the thread running DoWork; handlers run synchronously, so a slow handler
        /// delays the next Modbus transaction.
        /// </summary>
        public event MessageEventHandler MessageSend;
        /// <summary>
        /// The field is read once into a local, so a handler removed on another thread cannot
        /// leave it null at the call.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            MessageEventHandler handler = MessageSend;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public Thread sendthread;
        /// <summary>
        /// Written by RequestStop from another thread; volatile so the polling loop rereads it on
        /// each pass instead of keeping a cached copy.
        /// </summary>
        private volatile bool _shouldStop;
        /// <summary>
        /// One-shot requests, served in arrival order and removed once taken; all of them are
        /// served before any common request.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Recurring requests that the loop reads but never removes; it walks through them with
        /// requestIndex, and AddCommonRequest keeps at most one entry per command value.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();
        
        /// <summary>
        /// Only stores the parameters; nothing is opened until DoWork runs.
        /// </summary>
        public CommSrviceMEC20(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// Can be called from any thread while DoWork runs, because the loop takes the same
        /// SyncRoot lock before it dequeues. There is no duplicate check here, so the same command
        /// queued twice is sent twice.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest) 
        {
            lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }

        // 添加常用请求
        // 添加前要查重，如果已存在相同的命令，则放弃添加。
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {
                // The check and the Add run under one lock, so two threads adding the same command
                // at once cannot both pass the check. Matching looks at command only, so a later
                // request with the same command but different data is dropped, and the first
                // request's data keeps being sent.
                IList list = listCommonRequest.Where(p => p.command == commRequest.command).ToList();
                if (list == null || list.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }

        /// <summary>
        /// Blocks the calling thread until RequestStop is called. The port is opened before the try
        /// block, so an exception from Open, such as a port that is busy or does not exist, leaves
        /// DoWork at once and no request is served.
        /// </summary>
        public void DoWork()
        {
            SerialPort port = null;
            port = new SerialPort(deviceCommParams.commPort);

            port.BaudRate = deviceCommParams.commBaudrate;
            port.DataBits = deviceCommParams.commDatabits;
            port.Parity = deviceCommParams.commParity;
            port.StopBits = deviceCommParams.commStopbits;

            port.Open();
            
            // The single master for this whole loop, bound to the open port; it is a local, so no
            // other thread can reach it.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(port);

            // ReadTimeout is in milliseconds, and each retry the library makes can add another
            // timeout, so a silent device can keep one request waiting for several timeouts before
            // its failure reaches the catch below.
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            master.Transport.Retries = deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;

            // Position in listCommonRequest of the next recurring request; it lives across passes,
            // so the cycle resumes where it left off after user requests interrupt it.
            int requestIndex = 0;

            try
            {
            // Each pass sends at most one request. The stop flag is checked only here, so a stop
            // takes effect after the current transaction, including its timeouts and retries, has
            // finished.
            while (!_shouldStop)
            {
                ushort[] values = null;
                CommRequest commRequest = null;

                // 第一优先级发送用户命令
                lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        // The head is read and removed inside the lock, so a request is handed to
                        // the loop once, even while producers keep adding.
                        commRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }

                // 第二优先级发送常用请求列表
                if (commRequest == null)
                {
                    lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // The index is advanced after the read and wraps when it reaches
                            // Count: with three entries the loop sends 0, 1, 2, 0, 1 and so on.
                            // Within this class the list only grows, so the index stays below
                            // Count, and an entry appended later simply joins the end of the
                            // cycle.
                            commRequest = listCommonRequest[requestIndex++];
                            if (requestIndex >= listCommonRequest.Count)
                            {
                                requestIndex = 0;
                            }
                        }
                    }
                }

                // Both lists are empty. The 50 ms sleep keeps the loop from spinning while idle,
                // and it also adds up to 50 ms before a newly queued request is picked up.
                if (commRequest == null)
                {
                    Thread.Sleep(50);
                    continue;
                }

                // 处理命令
                CommResponse commResponse = new CommResponse();
                commResponse.command = commRequest.command;
                // The -1 stays unless the transfer returns normally. An exception skips the
                // assignment of 0, so handlers see -1 together with the exception text. A command
                // value that matches no case sends nothing and raises no event.
                commResponse.errorCode = -1;
                try
                {
                    // The int command is cast to the enum without a range check; an unknown value
                    // just falls past every case.
                    switch ((ENUM_COMMAND_MEC20)commRequest.command)
                    {
                        case ENUM_COMMAND_MEC20.GET_MEASVALUE:
                            // Reads one register per input channel, starting at channel 0. Each
                            // word is cast to short so it is treated as signed: 0xFFFF becomes -1.
                            values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_MEASVALUE_CHN0, MEC20DataModel.CHANNEL_TOTALNUM_SNRINPUT);
                            for (int t = 0; t < MEC20DataModel.CHANNEL_TOTALNUM_SNRINPUT; t++)
                            {
                                // default followed by a field assignment means DataUnion is a
                                // value type, so each pass adds its own zeroed value with only
                                // this field set.
                                DataUnion measValue = default(DataUnion);
                                measValue.SHORT16_0 = (short)values[t];
                                commResponse.data.Add(measValue);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.GET_EPCALIBSEG:
                            // Segment registers are kept unsigned, so data gets exactly
                            // MBR_VWCUDF_SEG_NUM entries, one per register, in address order.
                            values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_VWCUDF_SEG0, MEC20DataModel.MBR_VWCUDF_SEG_NUM);
                            for (int t = 0; t < MEC20DataModel.MBR_VWCUDF_SEG_NUM; t++)
                            {
                                DataUnion seg = default(DataUnion);
                                seg.USHORT16_0 = values[t];
                                commResponse.data.Add(seg);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.SET_EPCALIBSEG:
                            // The array always has MBR_VWCUDF_SEG_NUM slots and the whole block is
                            // written. If the request carries fewer values, the remaining
                            // registers are written as 0. More values than slots throw inside the
                            // copy loop before anything is sent, and that is reported as a
                            // failure.
                            ushort[] SEG = new ushort[MEC20DataModel.MBR_VWCUDF_SEG_NUM];
                            for (int t = 0; t < commRequest.data.Count; t++)
                            {
                                SEG[t] = commRequest.data[t].USHORT16_0;
                            }
                            ushort segStartAddress = MEC20DataModel.MBR_VWCUDF_SEG0;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, segStartAddress, SEG);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.GET_EPCALIBSEGCOFF:
                            // The coefficient block is read as unsigned words, one DataUnion per
                            // register starting at MBR_VWCUDF_COFF00.
                            values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_VWCUDF_COFF00, MEC20DataModel.MBR_VWCUDF_COFF_NUM);
                            for (int t = 0; t < MEC20DataModel.MBR_VWCUDF_COFF_NUM; t++)
                            {
                                DataUnion coff = default(DataUnion);
                                coff.USHORT16_0 = values[t];
                                commResponse.data.Add(coff);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.SET_EPCALIBSEGCOFF:
                            // Same fixed-size fill as SET_EPCALIBSEG: missing values go out as 0,
                            // so a partial request also overwrites the coefficients it leaves out.
                            ushort[] COFF = new ushort[MEC20DataModel.MBR_VWCUDF_COFF_NUM];
                            for (int t = 0; t < commRequest.data.Count; t++)
                            {
                                COFF[t] = commRequest.data[t].USHORT16_0;
                            }
                            ushort coffStartAddress = MEC20DataModel.MBR_VWCUDF_COFF00;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, coffStartAddress, COFF);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.GET_TEMPCALIB:
                            // Reads the temperature calibration block starting at
                            // REG_ENGCALIB_TEMP; the success text here names temperature
                            // calibration instead of using the generic read text.
                            values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.REG_ENGCALIB_TEMP, MEC20DataModel.REG_ENGCALIB_TEMPNUM);
                            for (int t = 0; t < MEC20DataModel.REG_ENGCALIB_TEMPNUM; t++)
                            {
                                DataUnion tempCalib = default(DataUnion);
                                tempCalib.USHORT16_0 = values[t];
                                commResponse.data.Add(tempCalib);
                            }
                            commResponse.errorText = "读取温度校准成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.SET_TEMPCALIB:
                            // The whole REG_ENGCALIB_TEMPNUM block is written every time, so a
                            // request with fewer values resets the rest of the block to 0.
                            ushort[] TEMPCALIB = new ushort[MEC20DataModel.REG_ENGCALIB_TEMPNUM];
                            for (int t = 0; t < commRequest.data.Count; t++)
                            {
                                TEMPCALIB[t] = commRequest.data[t].USHORT16_0;
                            }
                            ushort TEMPCALIBStartAddress = MEC20DataModel.REG_ENGCALIB_TEMP;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, TEMPCALIBStartAddress, TEMPCALIB);
                            commResponse.errorText = "设置温度校准成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.GET_ECCALIB:
                            values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.REG_ECCALIB_EC0, MEC20DataModel.REG_ECCALIB_ECNUM);
                            // Unlike the other reads, this loop is bounded by the returned array
                            // length, so data holds exactly as many entries as the library
                            // returned.
                            for (int t = 0; t < values.Length; t++)
                            {
                                DataUnion ecCalib = default(DataUnion);
                                ecCalib.USHORT16_0 = values[t];
                                commResponse.data.Add(ecCalib);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.SET_ECCALIB:
                            // Changes a single channel's calibration word. An empty data list
                            // writes 0, and more than one value throws before sending.
                            ushort[] ECCALIB = new ushort[1];
                            int ECChannel = commRequest.channel;
                            for (int t = 0; t < commRequest.data.Count; t++)
                            {
                                ECCALIB[t] = commRequest.data[t].USHORT16_0;
                            }
                            // The address is REG_ECCALIB_EC0 plus the request's channel; for
                            // example, channel 2 targets EC0 + 2. The caller must keep the channel
                            // within the REG_ECCALIB_ECNUM registers that GET_ECCALIB reads.
                            ushort ECCALIBStartAddress = (ushort)(MEC20DataModel.REG_ECCALIB_EC0 + (ushort)ECChannel);
                            // Sends Modbus function 6 (write single register). Most one-value
                            // settings below instead send a one-element block with function 16;
                            // both change one holding register.
                            master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, ECCALIBStartAddress, ECCALIB[0]);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.GET_ECUPPERRANGE:
                            // From here, the one-value settings share one shape: the GET reads one
                            // word into one unsigned DataUnion, and the SET sends a one-element
                            // array.
                            values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_SENSORDEF_ECUPPERRANGE, 1);
                            for (int t = 0; t < 1; t++)
                            {
                                DataUnion ecUpperRange = default(DataUnion);
                                ecUpperRange.USHORT16_0 = values[t];
                                commResponse.data.Add(ecUpperRange);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.SET_ECUPPERRANGE:
                            // An empty data list writes 0 to this register; two or more values
                            // throw in the copy loop before anything is sent.
                            ushort[] ECUPPERRANGE = new ushort[1];
                            for (int t = 0; t < commRequest.data.Count; t++)
                            {
                                ECUPPERRANGE[t] = commRequest.data[t].USHORT16_0;
                            }
                            ushort ECUPPERRANGEStartAddress = MEC20DataModel.MBR_SENSORDEF_ECUPPERRANGE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, ECUPPERRANGEStartAddress, ECUPPERRANGE);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.GET_VWCECCOMPENSATE:
                            // Reads the single compensation word at MBR_SENSORDEF_VWCECCOMPENSATE
                            // as unsigned.
                            values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_SENSORDEF_VWCECCOMPENSATE, 1);
                            for (int t = 0; t < 1; t++)
                            {
                                DataUnion vwcEcCompensate = default(DataUnion);
                                vwcEcCompensate.USHORT16_0 = values[t];
                                commResponse.data.Add(vwcEcCompensate);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.SET_VWCECCOMPENSATE:
                            // One slot, so only the first request value can be sent; a missing
                            // value goes out as 0.
                            ushort[] VWCECCOMPENSATE = new ushort[1];
                            for (int t = 0; t < commRequest.data.Count; t++)
                            {
                                VWCECCOMPENSATE[t] = commRequest.data[t].USHORT16_0;
                            }
                            ushort VWCECCOMPENSATEStartAddress = MEC20DataModel.MBR_SENSORDEF_VWCECCOMPENSATE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, VWCECCOMPENSATEStartAddress, VWCECCOMPENSATE);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.GET_TEMPSENSORSEL:
                            // Reads the single temperature-sensor selection word, unsigned.
                            values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_SENSORDEF_TEMPSENSORSEL, 1);
                            for (int t = 0; t < 1; t++)
                            {
                                DataUnion tempSensorSel = default(DataUnion);
                                tempSensorSel.USHORT16_0 = values[t];
                                commResponse.data.Add(tempSensorSel);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.SET_TEMPSENSORSEL:
                            // Same one-slot write as the other single settings; extra values throw
                            // and produce a failure reply.
                            ushort[] TEMPSENSORSEL = new ushort[1];
                            for (int t = 0; t < commRequest.data.Count; t++)
                            {
                                TEMPSENSORSEL[t] = commRequest.data[t].USHORT16_0;
                            }
                            ushort TEMPSENSORSELStartAddress = MEC20DataModel.MBR_SENSORDEF_TEMPSENSORSEL;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, TEMPSENSORSELStartAddress, TEMPSENSORSEL);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                            
                        case ENUM_COMMAND_MEC20.GET_SOILTYPE:
                            // The count is REG_SNRUSRCFG_NUM, not a single register, so this read
                            // and SET_SOILTYPE both span that whole block starting at
                            // MBR_SOILTYPE.
                            values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_SOILTYPE, MEC20DataModel.REG_SNRUSRCFG_NUM);
                            for (int t = 0; t < MEC20DataModel.REG_SNRUSRCFG_NUM; t++)
                            {
                                DataUnion soilType = default(DataUnion);
                                soilType.USHORT16_0 = values[t];
                                commResponse.data.Add(soilType);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.SET_SOILTYPE:
                            // Because the array covers the whole REG_SNRUSRCFG_NUM block, a
                            // request has to carry every value in it; anything left out is written
                            // as 0.
                            ushort[] soilTypes = new ushort[MEC20DataModel.REG_SNRUSRCFG_NUM];
                            for (int t = 0; t < commRequest.data.Count; t++)
                            {
                                soilTypes[t] = commRequest.data[t].USHORT16_0;
                            }
                            ushort soilTypeStartAddress = MEC20DataModel.MBR_SOILTYPE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, soilTypeStartAddress, soilTypes);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.GET_AQPARAMTYPE:
                            // The register count is a literal 2, while the loop runs to
                            // REG_AQPARAMTYPE_NUM. The two must agree: if the constant were
                            // larger, indexing values would throw and the reply would report a
                            // failure.
                            values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.REG_SNRUSRCFG_AQ0PARAMTYPE, 2);
                            for (int t = 0; t < MEC20DataModel.REG_AQPARAMTYPE_NUM; t++)
                            {
                                DataUnion ptype = default(DataUnion);
                                ptype.USHORT16_0 = values[t];
                                commResponse.data.Add(ptype);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.SET_AQPARAMTYPE:
                            // Two slots starting at REG_SNRUSRCFG_AQ0PARAMTYPE, matching the two
                            // registers read above; a third value throws before the write.
                            ushort[] ptypes = new ushort[2];
                            for (int t = 0; t < commRequest.data.Count; t++)
                            {
                                ptypes[t] = commRequest.data[t].USHORT16_0;
                            }
                            ushort ptypeStartAddress = MEC20DataModel.REG_SNRUSRCFG_AQ0PARAMTYPE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, ptypeStartAddress, ptypes);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.GET_FACTORYRAWAD:
                            // Read-only block: this switch has no SET case for the factory raw AD
                            // values.
                            values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD, MEC20DataModel.MBR_FACTORYMEAS_NUM);
                            for (int t = 0; t < MEC20DataModel.MBR_FACTORYMEAS_NUM; t++)
                            {
                                DataUnion factoryRawAd = default(DataUnion);
                                factoryRawAd.USHORT16_0 = values[t];
                                commResponse.data.Add(factoryRawAd);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.GET_ENGCALIBAIR:
                            // The air calibration point is one unsigned word at MBR_ENGCALIB_AIR.
                            values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_ENGCALIB_AIR, 1);
                            for (int t = 0; t < 1; t++)
                            {
                                DataUnion engCalibAir = default(DataUnion);
                                engCalibAir.USHORT16_0 = values[t];
                                commResponse.data.Add(engCalibAir);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.SET_ENGCALIBAIR:
                            // One-slot write of the air calibration point; an empty request writes
                            // 0.
                            ushort[] engCalibAirs = new ushort[1];
                            for (int t = 0; t < commRequest.data.Count; t++)
                            {
                                engCalibAirs[t] = commRequest.data[t].USHORT16_0;
                            }
                            ushort engCalibAirAddress = MEC20DataModel.MBR_ENGCALIB_AIR;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, engCalibAirAddress, engCalibAirs);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.GET_ENGCALIBWATER:
                            // The water calibration point is one unsigned word at
                            // MBR_ENGCALIB_WATER.
                            values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_ENGCALIB_WATER, 1);
                            for (int t = 0; t < 1; t++)
                            {
                                DataUnion engCalibWater = default(DataUnion);
                                engCalibWater.USHORT16_0 = values[t];
                                commResponse.data.Add(engCalibWater);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.SET_ENGCALIBWATER:
                            // One-slot write of the water calibration point; an empty request
                            // writes 0.
                            ushort[] engCalibWaters = new ushort[1];
                            for (int t = 0; t < commRequest.data.Count; t++)
                            {
                                engCalibWaters[t] = commRequest.data[t].USHORT16_0;
                            }
                            ushort engCalibWaterAddress = MEC20DataModel.MBR_ENGCALIB_WATER;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, engCalibWaterAddress, engCalibWaters);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.GET_SENSORTYPE:
                            // Reads the single sensor-type word as unsigned.
                            values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_SENSORDEF_SENSORTYPE, 1);
                            for (int t = 0; t < 1; t++)
                            {
                                DataUnion sensorType = default(DataUnion);
                                sensorType.USHORT16_0 = values[t];
                                commResponse.data.Add(sensorType);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.SET_SENSORTYPE:
                            // Sends the first request value, or 0 when data is empty, to
                            // MBR_SENSORDEF_SENSORTYPE.
                            ushort[] sensortypes = new ushort[1];
                            for (int t = 0; t < commRequest.data.Count; t++)
                            {
                                sensortypes[t] = commRequest.data[t].USHORT16_0;
                            }
                            ushort sensortypeStartAddress = MEC20DataModel.MBR_SENSORDEF_SENSORTYPE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, sensortypeStartAddress, sensortypes);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.GET_OUTPUTTYPE:
                            // Reads the single output-type word as unsigned.
                            values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);
                            for (int t = 0; t < 1; t++)
                            {
                                DataUnion outputType = default(DataUnion);
                                outputType.USHORT16_0 = values[t];
                                commResponse.data.Add(outputType);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.SET_OUTPUTTYPE:
                            // Same one-slot write, aimed at MBR_SENSORDEF_OUTPUTTYPE.
                            ushort[] outputTypes = new ushort[1];
                            for (int t = 0; t < commRequest.data.Count; t++)
                            {
                                outputTypes[t] = commRequest.data[t].USHORT16_0;
                            }
                            ushort outputTypeStartAddress = MEC20DataModel.MBR_SENSORDEF_OUTPUTTYPE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, outputTypeStartAddress, outputTypes);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.GET_MSUPPERRANGE:
                            // Reads the single upper-range word as unsigned.
                            values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_SENSORDEF_MSUPPERRANGE, 1);
                            for (int t = 0; t < 1; t++)
                            {
                                DataUnion msUpperRange = default(DataUnion);
                                msUpperRange.USHORT16_0 = values[t];
                                commResponse.data.Add(msUpperRange);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.SET_MSUPPERRANGE:
                            // Same one-slot write, aimed at MBR_SENSORDEF_MSUPPERRANGE.
                            ushort[] msupperranges = new ushort[1];
                            for (int t = 0; t < commRequest.data.Count; t++)
                            {
                                msupperranges[t] = commRequest.data[t].USHORT16_0;
                            }
                            ushort msuppperrangeAddress = MEC20DataModel.MBR_SENSORDEF_MSUPPERRANGE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, msuppperrangeAddress, msupperranges);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.GET_USART:
                            // The serial settings block is stored through SHORT16_0, the signed
                            // field, not USHORT16_0 as in the calibration reads, so register
                            // values of 32768 or more appear negative there.
                            values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_USART_ADDRESS, MEC20DataModel.MBR_USART_NUM);
                            for (int t = 0; t < MEC20DataModel.MBR_USART_NUM; t++)
                            {
                                DataUnion usart = default(DataUnion);
                                usart.SHORT16_0 = (short)values[t];
                                commResponse.data.Add(usart);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.SET_USART: 
                            // Unlike the copy loops bounded by data.Count, this one always reads
                            // MBR_USART_NUM items. A request with fewer entries throws before
                            // anything is sent and is reported as a failure; extra entries are
                            // ignored.
                            ushort[] usarts = new ushort[MEC20DataModel.MBR_USART_NUM];
                            for (int t = 0; t < MEC20DataModel.MBR_USART_NUM; t++)
                            {
                                usarts[t] = commRequest.data[t].USHORT16_0;
                            }
                            ushort usartAddress = MEC20DataModel.MBR_USART_ADDRESS;
                            // The current timeouts are saved before being raised to 1000 ms for
                            // this write and put back after it, also when the write throws.
                            var writeTimeout=master.Transport.WriteTimeout;
                            var readTimeout=master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout=1000;
                            master.Transport.ReadTimeout=1000;
                            try
                            {
                                // If this throws, the finally runs first and the exception then
                                // reaches the outer catch, so no success event is raised for this
                                // request.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, usartAddress, usarts);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout=writeTimeout;
                                master.Transport.ReadTimeout=readTimeout;
                            }
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.GET_DEVICE_NAMEVERSION:
                            // Name and version registers are read as signed words, one DataUnion
                            // per register; no text decoding happens here, so handlers rebuild any
                            // string from the words.
                            values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_DEVICE_MODULENAME1, MEC20DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            for (int t = 0; t < MEC20DataModel.MBR_DEVICE_NAMEVERSION_NUM; t++)
                            {
                                DataUnion nameVersion = default(DataUnion);
                                nameVersion.SHORT16_0 = (short)values[t];
                                commResponse.data.Add(nameVersion);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.GET_MODINFO:
                            // Reads the module info block starting at the year register, stored
                            // signed like the name and version words.
                            values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_D_MODINFO_YYYY, MEC20DataModel.MBR_D_MODINFO_NUM);
                            for (int t = 0; t < MEC20DataModel.MBR_D_MODINFO_NUM; t++)
                            {
                                DataUnion modinfo = default(DataUnion);
                                modinfo.SHORT16_0 = (short)values[t];
                                commResponse.data.Add(modinfo);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.SET_MODINFO:
                            // Like SET_USART, the loop needs at least MBR_D_MODINFO_NUM values; a
                            // shorter list throws before the write.
                            ushort[] modinfos = new ushort[MEC20DataModel.MBR_D_MODINFO_NUM];
                            for (int t = 0; t < MEC20DataModel.MBR_D_MODINFO_NUM; t++)
                            {
                                modinfos[t] = commRequest.data[t].USHORT16_0;
                            }
                            ushort modinfoAddress = MEC20DataModel.MBR_D_MODINFO_YYYY;
                            // Same save, raise to 1000 ms and restore as the serial-settings write
                            // above. The restore runs the same way when the write throws.
                            var writeTimeout1=master.Transport.WriteTimeout;
                            var readTimeout1=master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout=1000;
                            master.Transport.ReadTimeout=1000;
                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, modinfoAddress, modinfos);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout=writeTimeout1;
                                master.Transport.ReadTimeout=readTimeout1;
                            }
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.SET_DEBUGENABLE_PASSWORD:
                            // Fixed-size password block: missing words are sent as 0, and extra
                            // ones throw before the write. Success only means the device answered
                            // the write without a Modbus exception reply.
                            ushort[] passwords = new ushort[MEC20DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                            for (int t = 0; t < commRequest.data.Count; t++)
                            {
                                passwords[t] = commRequest.data[t].USHORT16_0;
                            }
                            ushort passwordStartAddress = MEC20DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, passwordStartAddress, passwords);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.GET_DACCALIB:
                            // Reads the DAC calibration block starting at MBR_DACCALIBIDX_VLOT as
                            // unsigned words, in address order.
                            values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_DACCALIBIDX_VLOT, MEC20DataModel.MBR_DACCALIBIDX_NUM);
                            for (int t = 0; t < MEC20DataModel.MBR_DACCALIBIDX_NUM; t++)
                            {
                                DataUnion dacCalib = default(DataUnion);
                                dacCalib.USHORT16_0 = values[t];
                                commResponse.data.Add(dacCalib);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.SET_DACCALIB:
                            // Only the first value is used. The register address comes from the
                            // request's startReference, not from a model constant, so the caller
                            // chooses which DAC calibration register is written. An empty data
                            // list throws and is reported as a failure.
                            ushort dacValue = commRequest.data[0].USHORT16_0;
                            master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, commRequest.startReference, dacValue);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.GET_DACMODE:
                            // Reads MBR_DACMODE_NUM words starting at MBR_DACMODE, one unsigned
                            // DataUnion each.
                            values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_DACMODE, MEC20DataModel.MBR_DACMODE_NUM);
                            for (int t = 0; t < MEC20DataModel.MBR_DACMODE_NUM; t++)
                            {
                                DataUnion dacMode = default(DataUnion);
                                dacMode.USHORT16_0 = values[t];
                                commResponse.data.Add(dacMode);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MEC20.SET_DACMODE:
                            // Writes only the first value, to the first DACMODE register, with
                            // function 6, even if the block read above spans more registers.
                            ushort dacModeValue = commRequest.data[0].USHORT16_0;
                            master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_DACMODE, dacModeValue);
                            commResponse.errorText = "设置成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                    }

                }
                catch (TimeoutException ex)
                {
                    // A timeout is handled the same way as any other exception: errorCode stays
                    // -1, and errorText gets the read-failure prefix even when the failing command
                    // was a write. The loop then moves on, and the failed request is not queued
                    // again.
                    commResponse.errorText = "读取失败" + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (Exception ex)
                {
                    // Any other exception also ends only this request. That includes index errors
                    // from mismatched data counts and Modbus exception replies from the device.
                    commResponse.errorText = "读取失败" + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
            }
            }
            finally
            {
                // Reached when the loop ends through RequestStop or an exception leaves it.
                port.Close();
            }
        }

        /// <summary>
        /// Only sets the flag and returns at once. It does not wait for DoWork or interrupt a
        /// transaction in progress, so the port closes after the current request and its retries
        /// end. User requests still queued at that point are never sent.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }

    }
}
