/*
 * Runs a Modbus RTU master over one serial port and serves an MS10 device from two request lists,
 * reporting each request whose command it handles through the MessageSend event. Callers queue
 * one-shot requests with AddUserRequest and recurring polls with AddCommonRequest. Each list is
 * guarded by its own SyncRoot lock because DoWork reads the lists on its own thread. On every pass
 * DoWork takes the oldest user request, or else the next common request in rotation, turns its
 * command into a register read or write, and raises a CommResponse with errorCode 0 on success or
 * -1 plus the exception text on failure. RequestStop sets a volatile flag that ends the loop
 * between requests, and the port is then closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Modbus.Device;
using System.IO.Ports;
using Modbus.IO;
using Com.DrasaRen.MSOneSet.Common;

namespace Com.DrasaRen.MSOneSet.GUI.MS10
{
    /// <summary>
    /// One instance drives one port and one Modbus slave address, both taken from deviceCommParams;
    /// the two request lists are shared between the threads that queue requests and the thread
    /// running DoWork.
    /// </summary>
    public class CommSrviceMS10
    {
        /// <summary>
        /// Holds the port name, line settings, timeout, retry count and slave address; DoWork reads
        /// it once when it opens the port and then reads the address again for every request.
        /// </summary>
        private DeviceCommParams deviceCommParams;
        /// <summary>
        /// Each call hands subscribers a MessageEventArgs that wraps one CommResponse, carrying the
        /// command, the result values, the error code and the text.
        /// </summary>
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);

        /// <summary>
        /// Raised from inside DoWork, so handlers run on whichever thread called DoWork, not on the
        /// thread that queued the request.
        /// </summary>
        public event MessageEventHandler MessageSend;
        /// <summary>
        /// First-in, first-out queue of one-shot requests; DoWork removes each entry as it takes
        /// it, so every entry is sent once, and this list is always served before the common list.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Recurring requests that DoWork cycles through whenever no user request is waiting;
        /// nothing shown removes entries, and AddCommonRequest keeps at most one entry per command
        /// value.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();

        public CommSrviceMS10(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }
        /// <summary>
        /// Appends without checking for duplicates, so queuing the same command twice sends it
        /// twice, in the order added.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }

        /// <summary>
        /// The same lock object is taken by DoWork while it indexes this list, so adding here can't
        /// change the list in the middle of a read.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {
                // Deduplicates by command only: if GET_MEASVALUE is already listed, a second
                // GET_MEASVALUE request is dropped even when its data or channel differ, so the
                // first request's contents stay in use.
                IList<CommRequest> cr = listCommonRequest.Where(p => p.command == commRequest.command).ToList();
                if (cr == null || cr.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }

        /// <summary>
        /// Calls every subscriber synchronously; DoWork does not move to the next request until all
        /// handlers return, so a slow handler delays all polling.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        }

        /// <summary>
        /// Opens the serial port from deviceCommParams, then handles one request per pass until
        /// RequestStop is called. The port is closed only after the loop ends. An exception from
        /// Open leaves the method before the port is open; any later exception still closes it.
        /// </summary>
        public void DoWork()
        {
            // The port is configured entirely from deviceCommParams before opening; changes made
            // to those settings after DoWork starts are not picked up by this port.
            SerialPort serialPort = null;
            serialPort = new SerialPort(deviceCommParams.commPort);
            serialPort.BaudRate = deviceCommParams.commBaudrate;
            serialPort.DataBits = deviceCommParams.commDatabits;
            serialPort.Parity = deviceCommParams.commParity;
            serialPort.StopBits = deviceCommParams.commStopbits;
            // Open throws if the port can't be opened, and then the method exits before the loop
            // and no response is raised for any queued request.
            serialPort.Open();
            try
            {
            // The RTU master is bound to the already opened port; every request below goes through
            // this one master object.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(serialPort);
            // ReadTimeout is in milliseconds and bounds each wait for a reply; Retries is how many
            // times the transport tries again after a failed exchange, with a 50 ms pause before
            // each retry.
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            master.Transport.Retries = deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;
            // Kept outside the loop so the rotation over common requests continues from pass to
            // pass instead of restarting at the first entry.
            int commonReqIndex = 0;
            // The flag is checked only at the top of each pass, so a stop request takes effect
            // after the current request, or the 50 ms sleep, has finished.
            while (!_shouldStop)
            {
                // Reset on every pass so a value read for one request is never reused by the next.
                ushort[] data = null;
                CommRequest reqRequest = null;
                // User requests are checked first and removed as taken, which gives them priority
                // over the recurring polls.
                lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        reqRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }
                // The common list is looked at only when no user request was waiting on this pass.
                if (reqRequest == null)
                {
                    lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Post-increment, then wrap: with three entries the passes take
                            // indexes 0, 1 and 2, and after index 2 the counter reaches 3, which
                            // is not below Count, so it goes back to 0. Because the list only
                            // grows, the index read here is always in range, and a newly added
                            // entry joins the end of the rotation.
                            reqRequest = listCommonRequest[commonReqIndex++];
                            if (commonReqIndex >= listCommonRequest.Count)
                            {
                                commonReqIndex = 0;
                            }
                        }
                    }
                }
                // Nothing queued yet: wait and look again.
                if (reqRequest == null)
                {
                    // Without the sleep an empty pair of lists would spin the loop at full speed;
                    // a user request queued during the sleep waits at most about 50 ms to be
                    // picked up.
                    Thread.Sleep(50);
                    continue;
                }
                // errorCode starts at -1 and becomes 0 only after the Modbus call returns; a
                // command that matches no case below raises no event at all.
                CommResponse commResp = new CommResponse();
                commResp.command = reqRequest.command;
                commResp.errorCode = -1;
                try
                {
                    // The request's command is cast to the MS10 command enum, and each case reads
                    // or writes a fixed block of registers at the configured slave address.
                    switch ((ENUM_COMMAND_MS10)reqRequest.command)
                    {
                        case ENUM_COMMAND_MS10.GET_MEASVALUE:
                            // Uses the input-register read, unlike every other case here, which
                            // uses holding registers; one register per input channel is read from
                            // MBR_MEASVALUE_CHN0.
                            data = master.ReadInputRegisters((byte)deviceCommParams.modbusAddress,
                                MS10DataModel.MBR_MEASVALUE_CHN0, MS10DataModel.CHANNEL_TOTALNUM_SNRINPUT);
                            DataUnion measValue;
                            for (int k = 0; k < MS10DataModel.CHANNEL_TOTALNUM_SNRINPUT; k++)
                            {
                                measValue = new DataUnion();
                                // The cast to short reinterprets the raw 16 bits as signed, e.g.
                                // 0xFFFF becomes -1 and 0x8000 becomes -32768, so negative
                                // measurements keep their sign.
                                measValue.SHORT16_0 = (short)data[k];
                                commResp.data.Add(measValue);
                            }
                            commResp.errorText = "读取成功";
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;

                        case ENUM_COMMAND_MS10.GET_AQPARAMTYPE:
                            // Reads two consecutive holding registers starting at
                            // REG_SNRUSRCFG_AQ0PARAMTYPE and keeps the values unsigned.
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                MS10DataModel.REG_SNRUSRCFG_AQ0PARAMTYPE, 2);
                            DataUnion aqParamType;
                            for (int k = 0; k < MS10DataModel.REG_AQPARAMTYPE_NUM; k++)
                            {
                                aqParamType = new DataUnion();
                                aqParamType.USHORT16_0 = data[k];
                                commResp.data.Add(aqParamType);
                            }
                            commResp.errorText = "读取成功";
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;

                        case ENUM_COMMAND_MS10.SET_AQPARAMTYPE:
                            // valTmp is declared in this section but in scope for the whole switch
                            // block, which is why later sections assign it without declaring it
                            // again. It holds two registers; fewer items in data leave the rest as
                            // 0, and a third item throws IndexOutOfRangeException, which the catch
                            // below reports as a failure before anything is written.
                            ushort[] valTmp = new ushort[2];

                            DataUnion valSetAqParamType;
                            for (int k = 0; k < reqRequest.data.Count; k++)
                            {
                                valSetAqParamType = reqRequest.data[k];
                                valTmp[k] = (ushort)valSetAqParamType.USHORT16_0;
                            }
                            // reg is likewise declared here and reused by later sections as the
                            // start address of their writes.
                            ushort reg = MS10DataModel.REG_SNRUSRCFG_AQ0PARAMTYPE;
                            // Writes the whole array in one request starting at reg; an error
                            // reply or no reply throws, so the success response below is raised
                            // only after the device has answered.
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                reg, valTmp);
                            commResp.errorText = "设置成功";
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;
                        case ENUM_COMMAND_MS10.GET_SOILTYPE:
                            // A single holding register; the loop of one keeps the same shape as
                            // the multi-register reads.
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                            MS10DataModel.MBR_SOILTYPE, 1);
                            DataUnion soilType;
                            for (int k = 0; k < 1; k++)
                            {
                                soilType = new DataUnion();
                                soilType.USHORT16_0=data[k];
                                commResp.data.Add(soilType);
                            }
                            commResp.errorText = "读取成功";
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;
                        case ENUM_COMMAND_MS10.SET_SOILTYPE:
                            // Reuses the valTmp declared in SET_AQPARAMTYPE, now with one element,
                            // so the request must carry exactly one value.
                            valTmp = new ushort[1];

                            DataUnion valSetSoilType;
                            for (int k = 0; k < reqRequest.data.Count; k++)
                            {
                                valSetSoilType = reqRequest.data[k];
                                valTmp[k] = (ushort)valSetSoilType.USHORT16_0;
                            }
                             // GET_SOILTYPE reads this same register, so a set followed by a get
                             // reads back the value just written.
                             reg = MS10DataModel.MBR_SOILTYPE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                reg, valTmp);
                            commResp.errorText = "设置成功";
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;
                        case ENUM_COMMAND_MS10.SET_DEBUGENABLE_PASSWORD:
                            // Sized by MBR_D_DEBUGENABLE_PASSWORD_NUM; if data holds fewer values,
                            // the trailing registers are written as 0.
                            valTmp = new ushort[MS10DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];

                            DataUnion valSetDebugEnablePassword;
                            for (int k = 0; k < reqRequest.data.Count; k++)
                            {
                                valSetDebugEnablePassword = reqRequest.data[k];
                                valTmp[k] = (ushort)valSetDebugEnablePassword.USHORT16_0;
                            }
                             // The write spans MBR_D_DEBUGENABLE_PASSWORD_NUM consecutive
                             // registers starting at MBR_D_DEBUGENABLE_PASSWORD1.
                             reg = MS10DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                reg, valTmp);
                            commResp.errorText = "设置成功";
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;
                        case ENUM_COMMAND_MS10.GET_DEVICE_NAMEVERSION:
                            // Reads MBR_DEVICE_NAMEVERSION_NUM consecutive registers from
                            // MBR_DEVICE_MODULENAME1 and stores each one as a signed 16-bit value.
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                MS10DataModel.MBR_DEVICE_MODULENAME1, MS10DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            DataUnion nameVersion;
                            for (int k = 0; k < MS10DataModel.MBR_DEVICE_NAMEVERSION_NUM; k++)
                            {
                                nameVersion = new DataUnion();
                                nameVersion.SHORT16_0 = (short)data[k];
                                commResp.data.Add(nameVersion);
                            }
                            commResp.errorText = "读取成功";
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;

                        case ENUM_COMMAND_MS10.GET_MODINFO:
                            // Reads MBR_D_MODINFO_NUM registers starting at MBR_D_MODINFO_YYYY,
                            // the same block SET_MODINFO writes.
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                MS10DataModel.MBR_D_MODINFO_YYYY, MS10DataModel.MBR_D_MODINFO_NUM);
                            DataUnion modInfo;
                            for (int k = 0; k < MS10DataModel.MBR_D_MODINFO_NUM; k++)
                            {
                                modInfo = new DataUnion();
                                modInfo.SHORT16_0 = (short)data[k];
                                commResp.data.Add(modInfo);
                            }
                            commResp.errorText = "读取成功";
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;

                        case ENUM_COMMAND_MS10.SET_MODINFO:
                            valTmp = new ushort[MS10DataModel.MBR_D_MODINFO_NUM];

                            DataUnion valsetModInfo;
                            // The loop runs to MBR_D_MODINFO_NUM rather than data.Count, so the
                            // request must carry at least that many items; fewer make the List
                            // indexer throw, and the catch reports the failure before anything is
                            // written.
                            for (int k = 0; k < MS10DataModel.MBR_D_MODINFO_NUM; k++)
                            {
                                valsetModInfo = reqRequest.data[k];
                                valTmp[k] = (ushort)valsetModInfo.USHORT16_0;
                            }
                            reg = MS10DataModel.MBR_D_MODINFO_YYYY;
                            // For this write the timeouts are raised to 1000 ms and then set back
                            // to the configured values. The restore runs whether or not
                            // WriteMultipleRegisters succeeds.
                            int wt = master.Transport.WriteTimeout;
                            // Both values are read before being raised so the finally block can
                            // put back exactly what was configured, including any later change to
                            // commTimeout.
                            int rt = master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                    reg, valTmp);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = wt;
                                master.Transport.ReadTimeout = rt;
                            }
                            // Reached only when the write returned; by then the finally block has
                            // already restored the normal timeouts.
                            commResp.errorText = "设置成功";
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;

                        case ENUM_COMMAND_MS10.GET_TEMPCALIB:
                            // Reads REG_ENGCALIB_TEMPNUM registers starting at REG_ENGCALIB_TEMP
                            // and keeps them unsigned.
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                MS10DataModel.REG_ENGCALIB_TEMP, MS10DataModel.REG_ENGCALIB_TEMPNUM);
                            DataUnion tempCalib = new DataUnion();
                            for (int k = 0; k < MS10DataModel.REG_ENGCALIB_TEMPNUM; k++)
                            {
                                tempCalib = new DataUnion();
                                tempCalib.USHORT16_0 = data[k];
                                commResp.data.Add(tempCalib);
                            }
                            commResp.errorText = "读取温度校准成功";
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;

                        case ENUM_COMMAND_MS10.SET_TEMPCALIB:
                            // Sized by REG_ENGCALIB_TEMPNUM; items past that count throw when k1
                            // runs off the end, and missing items are written as 0.
                            ushort[] tempCalib1 = new ushort[MS10DataModel.REG_ENGCALIB_TEMPNUM];
                            int k1 = 0;
                            // foreach with a separate counter k1 fills the array in list order, so
                            // data[0] goes to REG_ENGCALIB_TEMP, data[1] to the next register, and
                            // so on.
                            foreach (DataUnion p in reqRequest.data)
                            {
                                tempCalib1[k1++] = (ushort)p.USHORT16_0;
                            }

                            reg = MS10DataModel.REG_ENGCALIB_TEMP;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                reg, tempCalib1);
                            commResp.errorText = "设置温度校准成功";
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;

                        case ENUM_COMMAND_MS10.GET_EPCALIBSEG:
                            // Reads MBR_VWCUDF_SEG_NUM registers starting at MBR_VWCUDF_SEG0.
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                MS10DataModel.MBR_VWCUDF_SEG0, MS10DataModel.MBR_VWCUDF_SEG_NUM);
                            DataUnion epCalibSeg;
                            for (int k = 0; k < MS10DataModel.MBR_VWCUDF_SEG_NUM; k++)
                            {
                                epCalibSeg = new DataUnion();
                                epCalibSeg.USHORT16_0 = data[k];
                                commResp.data.Add(epCalibSeg);
                            }
                            commResp.errorText = "读取成功";
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;

                        case ENUM_COMMAND_MS10.SET_EPCALIBSEG:
                            // Array length fixes how many registers are written: always
                            // MBR_VWCUDF_SEG_NUM, whatever the number of items supplied.
                            ushort[] epCalibSeg1 = new ushort[MS10DataModel.MBR_VWCUDF_SEG_NUM];

                            DataUnion valSetEpCalibSeg;
                            for (int k = 0; k < reqRequest.data.Count; k++)
                            {
                                valSetEpCalibSeg = reqRequest.data[k];
                                epCalibSeg1[k] = (ushort)valSetEpCalibSeg.USHORT16_0;
                            }
                            reg = MS10DataModel.MBR_VWCUDF_SEG0;

                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                reg, epCalibSeg1);
                            commResp.errorText = "设置成功";
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;

                        case ENUM_COMMAND_MS10.GET_EPCALIBSEGCOFF:
                            // Reads MBR_VWCUDF_COFF_NUM registers starting at MBR_VWCUDF_COFF00.
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                MS10DataModel.MBR_VWCUDF_COFF00, MS10DataModel.MBR_VWCUDF_COFF_NUM);
                            DataUnion epCalibSegCoff;
                            for (int k = 0; k < MS10DataModel.MBR_VWCUDF_COFF_NUM; k++)
                            {
                                epCalibSegCoff = new DataUnion();
                                epCalibSegCoff.USHORT16_0 = data[k];
                                commResp.data.Add(epCalibSegCoff);
                            }
                            commResp.errorText = "读取成功";
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;

                        case ENUM_COMMAND_MS10.SET_EPCALIBSEGCOFF:
                            {
                                // The braces around this section give epCalibSegCoff1 its own
                                // block scope, so the name can't collide with locals in other
                                // sections.
                                ushort[] epCalibSegCoff1 = new ushort[MS10DataModel.MBR_VWCUDF_COFF_NUM];

                                DataUnion valSetEpCalibSegCoff;
                                for (int k = 0; k < reqRequest.data.Count; k++)
                                {
                                    valSetEpCalibSegCoff = reqRequest.data[k];
                                    epCalibSegCoff1[k] = (ushort)valSetEpCalibSegCoff.USHORT16_0;
                                }
                                reg = MS10DataModel.MBR_VWCUDF_COFF00;

                                // Always writes MBR_VWCUDF_COFF_NUM registers from
                                // MBR_VWCUDF_COFF00, padding with 0 when fewer values were
                                // supplied.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                    reg, epCalibSegCoff1);
                                commResp.errorText = "设置成功";
                                commResp.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResp));
                                break;
                            }
                        case ENUM_COMMAND_MS10.GET_FACTORYRAWAD:
                            // Read-only block: MBR_FACTORYMEAS_NUM registers from
                            // MBR_FACTORYMEAS_MSFACTORYRAWAD, with no matching set command in this
                            // switch.
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                MS10DataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD, MS10DataModel.MBR_FACTORYMEAS_NUM);
                            DataUnion factoryRawAd;
                            for (int k = 0; k < MS10DataModel.MBR_FACTORYMEAS_NUM; k++)
                            {
                                factoryRawAd = new DataUnion();
                                factoryRawAd.USHORT16_0 = data[k];
                                commResp.data.Add(factoryRawAd);
                            }
                            commResp.errorText = "读取成功";
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;
                        case ENUM_COMMAND_MS10.GET_ECCALIB:
                            {
                                data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    MS10DataModel.REG_ECCALIB_EC0, MS10DataModel.REG_ECCALIB_ECNUM);
                                DataUnion ecCalib = new DataUnion();
                                // Loops over data.Length, the number of values the master
                                // returned, rather than over a constant.
                                for (int k = 0; k < data.Length; k++)
                                {
                                    ecCalib = new DataUnion();
                                    ecCalib.USHORT16_0 = data[k];
                                    commResp.data.Add(ecCalib);
                                }
                                commResp.errorText = "读取成功";
                                commResp.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResp));
                            }
                            break;

                        case ENUM_COMMAND_MS10.SET_ECCALIB:
                            {
                                // One-element buffer: the request must carry exactly one value,
                                // and a second item throws before any write.
                                ushort[] ecCalib1 = new ushort[1];
                                // The channel chooses which register of the EC calibration block
                                // is written.
                                int channel=reqRequest.channel;
                                for (int k = 0; k < reqRequest.data.Count; k++)
                                {
                                    ecCalib1[k] = (ushort)reqRequest.data[k].USHORT16_0;
                                }
                                // The address is the block start plus the channel, computed in int
                                // and then narrowed to ushort; for example, channel 3 writes
                                // REG_ECCALIB_EC0 + 3.
                                reg = (ushort)(MS10DataModel.REG_ECCALIB_EC0+channel);
                               
                                // Uses the single-register write, unlike most set commands here,
                                // and sends only ecCalib1[0].
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress,
                                    reg, ecCalib1[0]);
                                commResp.errorText = "设置成功";
                                commResp.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResp));
                            }
                            break;

                        case ENUM_COMMAND_MS10.GET_ENGCALIBAIR:

                            // Reads the single air calibration register MBR_ENGCALIB_AIR.
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                MS10DataModel.MBR_ENGCALIB_AIR, 1);
                            DataUnion engCalibAir;
                            for (int k = 0; k < 1; k++)
                            {
                                engCalibAir = new DataUnion();
                                engCalibAir.USHORT16_0 = data[k];
                                commResp.data.Add(engCalibAir);
                            }
                            commResp.errorText = "读取成功";
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;

                        case ENUM_COMMAND_MS10.SET_ENGCALIBAIR:
                            ushort[] engCalibAir1 = new ushort[1];

                            DataUnion valSetEngCalibAir;
                            for (int k = 0; k < reqRequest.data.Count; k++)
                            {
                                valSetEngCalibAir =  reqRequest.data[k];
                                engCalibAir1[k] = (ushort)valSetEngCalibAir.USHORT16_0;
                            }
                            // Writes one register at MBR_ENGCALIB_AIR with the multiple-register
                            // function; an empty data list writes 0.
                            reg = MS10DataModel.MBR_ENGCALIB_AIR;

                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                reg, engCalibAir1);
                            commResp.errorText = "设置成功";
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;

                        case ENUM_COMMAND_MS10.GET_ENGCALIBWATER:
                            // Reads the single water calibration register MBR_ENGCALIB_WATER.
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                MS10DataModel.MBR_ENGCALIB_WATER, 1);
                            DataUnion engCalibWater;
                            for (int k = 0; k < 1; k++)
                            {
                                engCalibWater = new DataUnion();
                                engCalibWater.USHORT16_0 = data[k];
                                commResp.data.Add(engCalibWater);
                            }
                            commResp.errorText = "读取成功";
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;

                        case ENUM_COMMAND_MS10.SET_ENGCALIBWATER:
                            ushort[] engCalibWater1 = new ushort[1];

                            DataUnion valSetEngCalibWater;
                            for (int k = 0; k < reqRequest.data.Count; k++)
                            {
                                valSetEngCalibWater = reqRequest.data[k];
                                engCalibWater1[k] = (ushort)valSetEngCalibWater.USHORT16_0;
                            }
                            // Mirrors SET_ENGCALIBAIR for MBR_ENGCALIB_WATER: one value, written
                            // with the multiple-register function.
                            reg = MS10DataModel.MBR_ENGCALIB_WATER;

                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                reg, engCalibWater1);
                            commResp.errorText = "设置成功";
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;

                        case ENUM_COMMAND_MS10.GET_SENSORTYPE:
                            // The sensor-definition commands from here on each read or write one
                            // register; only the address constant changes between them.
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                MS10DataModel.MBR_SENSORDEF_SENSORTYPE, 1);
                            DataUnion sensorType;
                            for (int k = 0; k < 1; k++)
                            {
                                sensorType = new DataUnion();
                                sensorType.USHORT16_0 = data[k];
                                commResp.data.Add(sensorType);
                            }
                            commResp.errorText = "读取成功";
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;

                        case ENUM_COMMAND_MS10.SET_SENSORTYPE:
                            ushort[] sensorType1 = new ushort[1];

                            DataUnion valSetSensorType;
                            for (int k = 0; k < reqRequest.data.Count; k++)
                            {
                                valSetSensorType = reqRequest.data[k];
                                sensorType1[k] = (ushort)valSetSensorType.USHORT16_0;
                            }
                            // One value is written to MBR_SENSORDEF_SENSORTYPE; a second item in
                            // data throws and is reported as a failure.
                            reg = MS10DataModel.MBR_SENSORDEF_SENSORTYPE;

                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                reg, sensorType1);
                            commResp.errorText = "设置成功";
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;


                        case ENUM_COMMAND_MS10.GET_OUTPUTTYPE:
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                MS10DataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);
                            DataUnion outputType;
                            for (int k = 0; k < 1; k++)
                            {
                                outputType = new DataUnion();
                                outputType.USHORT16_0 = data[k];
                                commResp.data.Add(outputType);
                            }
                            commResp.errorText = "读取成功";
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;

                        case ENUM_COMMAND_MS10.SET_OUTPUTTYPE:
                            ushort[] outputType1 = new ushort[1];

                            DataUnion valSetOutputType;
                            for (int k = 0; k < reqRequest.data.Count; k++)
                            {
                                valSetOutputType = reqRequest.data[k];
                                outputType1[k] = (ushort)valSetOutputType.USHORT16_0;
                            }
                            // Same one-register pattern for MBR_SENSORDEF_OUTPUTTYPE; an empty
                            // request writes 0.
                            reg = MS10DataModel.MBR_SENSORDEF_OUTPUTTYPE;

                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                reg, outputType1);
                            commResp.errorText = "设置成功";
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;

                        case ENUM_COMMAND_MS10.GET_MSUPPERRANGE:
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                MS10DataModel.MBR_SENSORDEF_MSUPPERRANGE, 1);
                            DataUnion msUpperRange;
                            for (int k = 0; k < 1; k++)
                            {
                                msUpperRange = new DataUnion();
                                msUpperRange.USHORT16_0 = data[k];
                                commResp.data.Add(msUpperRange);
                            }
                            commResp.errorText = "读取成功";
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;

                        case ENUM_COMMAND_MS10.SET_MSUPPERRANGE:
                            ushort[] msUpperRange1 = new ushort[1];

                            DataUnion valSetMsUpperRange;
                            for (int k = 0; k < reqRequest.data.Count; k++)
                            {
                                valSetMsUpperRange = reqRequest.data[k];
                                msUpperRange1[k] = (ushort)valSetMsUpperRange.USHORT16_0;
                            }
                            // Same one-register pattern for MBR_SENSORDEF_MSUPPERRANGE; the value
                            // is sent unsigned.
                            reg = MS10DataModel.MBR_SENSORDEF_MSUPPERRANGE;

                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                reg, msUpperRange1);
                            commResp.errorText = "设置成功";
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;

                        case ENUM_COMMAND_MS10.GET_ECUPPERRANGE:
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                MS10DataModel.MBR_SENSORDEF_ECUPPERRANGE, 1);
                            DataUnion ecUpperRange;
                            for (int k = 0; k < 1; k++)
                            {
                                ecUpperRange = new DataUnion();
                                ecUpperRange.USHORT16_0 = data[k];
                                commResp.data.Add(ecUpperRange);
                            }
                            commResp.errorText = "读取成功";
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;

                        case ENUM_COMMAND_MS10.SET_ECUPPERRANGE:
                            ushort[] ecUpperRange1 = new ushort[1];

                            DataUnion valSetEcUpperRange;
                            for (int k = 0; k < reqRequest.data.Count; k++)
                            {
                                valSetEcUpperRange = reqRequest.data[k];
                                ecUpperRange1[k] = (ushort)valSetEcUpperRange.USHORT16_0;
                            }
                            // Same one-register pattern for MBR_SENSORDEF_ECUPPERRANGE.
                            reg = MS10DataModel.MBR_SENSORDEF_ECUPPERRANGE;

                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                reg, ecUpperRange1);
                            commResp.errorText = "设置成功";
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;

                        case ENUM_COMMAND_MS10.GET_VWCECCOMPENSATE:
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                MS10DataModel.MBR_SENSORDEF_VWCECCOMPENSATE, 1);
                            DataUnion vwcEcCompensate;
                            for (int k = 0; k < 1; k++)
                            {
                                vwcEcCompensate = new DataUnion();
                                vwcEcCompensate.USHORT16_0 = data[k];
                                commResp.data.Add(vwcEcCompensate);
                            }
                            commResp.errorText = "读取成功";
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;

                        case ENUM_COMMAND_MS10.SET_VWCECCOMPENSATE:
                            ushort[] vwcEcCompensate1 = new ushort[1];

                            DataUnion valSetVwcEcCompensate;
                            for (int k = 0; k < reqRequest.data.Count; k++)
                            {
                                valSetVwcEcCompensate = reqRequest.data[k];
                                vwcEcCompensate1[k] = (ushort)valSetVwcEcCompensate.USHORT16_0;
                            }
                            // Same one-register pattern for MBR_SENSORDEF_VWCECCOMPENSATE.
                            reg = MS10DataModel.MBR_SENSORDEF_VWCECCOMPENSATE;

                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                reg, vwcEcCompensate1);
                            commResp.errorText = "设置成功";
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;

                        case ENUM_COMMAND_MS10.GET_TEMPSENSORSEL:
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                MS10DataModel.MBR_SENSORDEF_TEMPSENSORSEL, 1);
                            DataUnion tempSensorSel;
                            for (int k = 0; k < 1; k++)
                            {
                                tempSensorSel = new DataUnion();
                                tempSensorSel.USHORT16_0 = data[k];
                                commResp.data.Add(tempSensorSel);
                            }
                            commResp.errorText = "读取成功";
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;

                        case ENUM_COMMAND_MS10.SET_TEMPSENSORSEL:
                            ushort[] tempSensorSel1 = new ushort[1];

                            DataUnion valSetTempSensorSel;
                            for (int k = 0; k < reqRequest.data.Count; k++)
                            {
                                valSetTempSensorSel = reqRequest.data[k];
                                tempSensorSel1[k] = (ushort)valSetTempSensorSel.USHORT16_0;
                            }
                            // Same one-register pattern for MBR_SENSORDEF_TEMPSENSORSEL.
                            reg = MS10DataModel.MBR_SENSORDEF_TEMPSENSORSEL;

                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                reg, tempSensorSel1);
                            commResp.errorText = "设置成功";
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;

                        case ENUM_COMMAND_MS10.GET_USART:
                            // Reads MBR_USART_NUM registers starting at MBR_USART_ADDRESS and
                            // stores each one as signed.
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                MS10DataModel.MBR_USART_ADDRESS, MS10DataModel.MBR_USART_NUM);
                            DataUnion uart;
                            for (int k = 0; k < MS10DataModel.MBR_USART_NUM; k++)
                            {
                                uart = new DataUnion();
                                uart.SHORT16_0 = (short)data[k];
                                commResp.data.Add(uart);
                            }
                            commResp.errorText = "读取成功";
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;

                        case ENUM_COMMAND_MS10.SET_USART:
                            {
                                ushort[] uart1 = new ushort[MS10DataModel.MBR_USART_NUM];

                                DataUnion valSetUart;
                                // Like SET_MODINFO, the loop runs to MBR_USART_NUM, so data must
                                // hold at least that many items or the request fails before any
                                // write.
                                for (int k = 0; k < MS10DataModel.MBR_USART_NUM; k++)
                                {
                                    valSetUart = reqRequest.data[k];
                                    uart1[k] = (ushort)valSetUart.USHORT16_0;
                                }
                                reg = MS10DataModel.MBR_USART_ADDRESS;

                                // Same as SET_MODINFO: 1000 ms timeouts for this write, restored
                                // whether or not it succeeds.
                                int wt1 = master.Transport.WriteTimeout;
                                // Saved under new names because wt and rt from SET_MODINFO are
                                // already in scope for the whole switch block.
                                int rt1 = master.Transport.ReadTimeout;
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                try
                                {
                                    // The write goes to the slave address in deviceCommParams; the
                                    // serial settings of this port are not changed by it.
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                        reg, uart1);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = wt1;
                                    master.Transport.ReadTimeout = rt1;
                                }
                                commResp.errorText = "设置成功";
                                commResp.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResp));
                            }
                            break;
                        case ENUM_COMMAND_MS10.GET_DACCALIB:
                            // Reads MBR_DACCALIBIDX_NUM registers starting at
                            // MBR_DACCALIBIDX_VLOT.
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                MS10DataModel.MBR_DACCALIBIDX_VLOT,
                                MS10DataModel.MBR_DACCALIBIDX_NUM);
                            DataUnion dacCalibIdx;
                            for (int k = 0; k < MS10DataModel.MBR_DACCALIBIDX_NUM; k++)
                            {
                                dacCalibIdx = new DataUnion();
                                dacCalibIdx.USHORT16_0 = data[k];
                                commResp.data.Add(dacCalibIdx);
                            }
                            commResp.errorText = "读取成功";
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;
                        case ENUM_COMMAND_MS10.SET_DACCALIB:
                            ushort dacCalibIdx1;

                            DataUnion valSetDacCalib;
                            // Only the first item is used; an empty data list throws before any
                            // write and is reported as a failure.
                            valSetDacCalib = reqRequest.data[0];
                            dacCalibIdx1 = (ushort)valSetDacCalib.USHORT16_0;

                            // The target register comes from the request's startReference rather
                            // than a constant, so the caller picks which DAC calibration register
                            // is written.
                            master.WriteSingleRegister((byte)deviceCommParams.modbusAddress,
                                reqRequest.startReference,
                                dacCalibIdx1);
                            commResp.errorText = "设置成功";
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;
                        case ENUM_COMMAND_MS10.GET_DACMODE:
                            // Reads MBR_DACMODE_NUM registers starting at MBR_DACMODE.
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                MS10DataModel.MBR_DACMODE,
                                MS10DataModel.MBR_DACMODE_NUM);
                            DataUnion dacMode;
                            for (int k = 0; k < MS10DataModel.MBR_DACMODE_NUM; k++)
                            {
                                dacMode = new DataUnion();
                                dacMode.USHORT16_0 = data[k];
                                commResp.data.Add(dacMode);
                            }
                            commResp.errorText = "读取成功";
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;
                        case ENUM_COMMAND_MS10.SET_DACMODE:

                            ushort dacModeValue;
                            // Only data[0] is sent; extra items are ignored and an empty list
                            // throws.
                            DataUnion valSetDacMode = reqRequest.data[0];
                            dacModeValue = (ushort)valSetDacMode.USHORT16_0;

                            // Writes the fixed register MBR_DACMODE with the single-register
                            // function.
                            master.WriteSingleRegister((byte)deviceCommParams.modbusAddress,
                                MS10DataModel.MBR_DACMODE,
                                dacModeValue);
                            commResp.errorText = "设置成功";
                            commResp.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResp));
                            break;

                    }
                }
                catch (System.TimeoutException te)
                {
                    // The timeout case comes first because TimeoutException is more specific than
                    // Exception; errorCode stays -1, the message is added to the failure text, and
                    // the loop goes on to the next request.
                    commResp.errorText = "读取失败" + te.Message.ToString();
                    OnMessageSend(this, new MessageEventArgs(commResp));
                }
                catch (Exception e)
                {
                    // Catches every other error from the Modbus call or from building the request,
                    // with the same failure prefix whatever the command, so one bad request never
                    // ends the loop or closes the port.
                    commResp.errorText = "读取失败"+e.Message.ToString();
                    OnMessageSend(this, new MessageEventArgs(commResp));
                }
            }
            }
            finally
            {
                // Reached once _shouldStop is set or an exception ends the loop.
                serialPort.Close();
            }
        }
        /// <summary>
        /// volatile, so the write in RequestStop, made on another thread, is seen by the loop in
        /// DoWork without a lock.
        /// </summary>
        private volatile bool _shouldStop;
        public Thread sendthread;

        /// <summary>
        /// Returns at once and does not wait for DoWork: a Modbus call in progress runs until it
        /// completes or times out, and the port is closed only after that.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
