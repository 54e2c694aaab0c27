/*
 * Runs a Modbus RTU master over a serial port in a blocking worker loop that serves two request
 * lists. One-shot user commands are always served first and are removed once taken. A deduplicated
 * set of repeating poll commands is cycled in round-robin order whenever no user command waits.
 * Other threads add requests through the locked add methods and end the loop with RequestStop, so
 * DoWork must run on its own thread. Each request maps by its command to one register read or
 * write on the device, and the outcome (data or error text) is raised through MessageSend as a
 * CommResponse.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Modbus.Device;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.GUI.MS10
{
    /// <summary>
    /// One instance owns one serial link for the lifetime of a DoWork call. The two request lists
    /// and the stop flag are the only state shared between the worker and the threads that enqueue
    /// requests or ask it to stop.
    /// </summary>
    public class CommSrviceMS10
    {
        public Thread sendthread;

        /// <summary>
        /// Written by RequestStop on another thread and read at the top of each loop pass. Volatile
        /// lets the worker see the new value without taking a lock.
        /// </summary>
        private volatile bool _shouldStop;

        /// <summary>
        /// Holds the port name, line settings, timeouts, retry count and slave address. The line
        /// settings, timeouts and retry count are read once when DoWork starts. The slave address
        /// is read again on every request.
        /// </summary>
        DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// One-shot requests, served in arrival order and removed when taken. Every access goes
        /// through a lock on its SyncRoot.
        /// </summary>
        List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Poll requests that stay in the list after being served, with at most one entry per
        /// command value. Every access goes through a lock on its SyncRoot.
        /// </summary>
        List<CommRequest> listCommonRequest = new List<CommRequest>();

        /// <summary>
        /// Only stores the parameters; the port is not created or opened until DoWork runs.
        /// </summary>
        public CommSrviceMS10(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// Appends without any duplicate check, so two identical user requests are both executed,
        /// in the order added. It takes the same lock the worker uses to dequeue, so it may be
        /// called while DoWork is running on another thread.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            lock (((ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }

        /// <summary>
        /// Adds a poll request only if no entry with the same command value is present. The match
        /// ignores channel, data and every other field. A second request for a command already
        /// being polled is dropped without notice, and the first one keeps being sent with its
        /// original contents.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            // The duplicate check and the add happen under one lock, so two threads cannot both
            // pass the check and add the same command twice.
            lock (((ICollection)listCommonRequest).SyncRoot)
            {
                //检查通用请求队列里有没有相同类型的请求，如果已有相同类型的请求则不再添加
                IList list = listCommonRequest.Where(p => p.command == commRequest.command).ToList();
                // Where never yields null, so the Count test alone decides. For example, with
                // GET_MEASVALUE already queued, another GET_MEASVALUE is skipped while GET_USART
                // would be added.
                if (null == list || list.Count == 0)
                    listCommonRequest.Add(commRequest);
            }
        }
        /// <summary>
        /// Listeners receive this service as the sender and a MessageEventArgs wrapping the
        /// CommResponse for one request.
        /// </summary>
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);


        public event MessageEventHandler MessageSend;

        /// <summary>
        /// Raises MessageSend synchronously on the calling thread, which for every call in this
        /// class is the DoWork thread. Windows Forms handlers therefore have to marshal to the UI
        /// thread before touching controls. With no subscribers the response is simply discarded.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        }

        /// <summary>
        /// Blocks until RequestStop is called, so it must run on a dedicated thread. Port settings,
        /// timeouts and retries are applied once here, so changing them in deviceCommParams later
        /// has no effect until DoWork is run again.
        /// </summary>
        public void DoWork()
        {
            SerialPort commPort = null;
            // The line settings are copied into the port before Open, so they stay fixed for this
            // whole run.
            commPort = new SerialPort(deviceCommParams.commPort);
            commPort.BaudRate = deviceCommParams.commBaudrate;
            commPort.DataBits = deviceCommParams.commDatabits;
            commPort.Parity = deviceCommParams.commParity;
            commPort.StopBits = deviceCommParams.commStopbits;

            // Open throws if the port cannot be opened. That exception leaves DoWork before the
            // loop starts, and no response event is raised for it.
            commPort.Open();
            try
            {
            // The master and its transport settings are shared by every request in the loop. Any
            // case that changes a timeout for one write must restore it afterwards, as the
            // calibration-coefficient, serial-settings and module-info writes below do.
            var modbusMaster = ModbusSerialMaster.CreateRtu(commPort);
            // ReadTimeout bounds the wait for each reply, in milliseconds, and comes from the
            // parameters. WriteTimeout is fixed at 2000 ms regardless of them.
            modbusMaster.Transport.ReadTimeout = deviceCommParams.commTimeout;
            modbusMaster.Transport.WriteTimeout = 2000;
            // NModbus repeats a failed exchange up to commRetryCount more times, pausing 50 ms
            // between tries, before the exception reaches the catch blocks. One unanswered request
            // can therefore hold the loop for roughly (retries + 1) × ReadTimeout; for example, 3
            // retries at 500 ms is about 2 s plus the pauses.
            modbusMaster.Transport.Retries = deviceCommParams.commRetryCount;
            modbusMaster.Transport.WaitToRetryMilliseconds = 50;
            // Round-robin cursor into listCommonRequest. It lives across loop passes so every poll
            // command gets a turn, and it is only read or changed under that list's lock.
            int idxCommRequest = 0;
            // The loop has no delay, so the bus round trip and timeouts set the polling pace. The
            // stop flag is only checked between requests, so a request already on the wire
            // finishes or times out first.
            while (!_shouldStop)
            {
                ushort[] modbusData = null;
                CommRequest commRequest = null;

                // User requests are checked first on every pass. A queued command therefore waits
                // at most for the one exchange already in progress, not for a whole poll cycle.
                lock (((ICollection)listUserRequest).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        // Reading index 0 and removing it keeps first-in first-out order. Holding
                        // the lock makes the read and the removal a single step with respect to
                        // concurrent AddUserRequest calls.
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
                            // Poll entries are read but never removed; the cursor advances and
                            // wraps once it reaches Count. With three entries the order is 0, 1,
                            // 2, 0, 1, and so on. Count is read afresh on each pass, so an entry
                            // added mid-cycle is picked up within the next cycle.
                            commRequest = listCommonRequest[idxCommRequest++];
                            if (idxCommRequest >= listCommonRequest.Count)
                            {
                                idxCommRequest = 0;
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

                // A fresh response per pass carries the command back so listeners can tell which
                // request it answers. errorCode starts at -1 and is set to 0 only after the device
                // exchange succeeds, so every exception path reports -1. A command value with no
                // matching case below raises no event at all.
                CommResponse commResponse = new CommResponse();
                commResponse.command = commRequest.command;
                commResponse.errorCode = -1;
                try
                {
                    // Each case performs exactly one Modbus exchange with the slave at
                    // deviceCommParams.modbusAddress. The address is cast to byte, so only its low
                    // eight bits are sent; for example, 257 goes out as 1.
                    switch ((ENUM_COMMAND_MS10)commRequest.command)
                    {
                        case ENUM_COMMAND_MS10.GET_MEASVALUE:
                            // Measurements come from input registers (function 4), one per input
                            // channel starting at channel 0. Every other case uses holding
                            // registers.
                            modbusData = modbusMaster.ReadInputRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.MBR_MEASVALUE_CHN0, MS10DataModel.CHANNEL_TOTALNUM_SNRINPUT);
                            DataUnion modbusDataUnion;
                            modbusDataUnion = new DataUnion();
                            for (int i = 0; i < MS10DataModel.CHANNEL_TOTALNUM_SNRINPUT; i++)
                            {
                                modbusDataUnion = new DataUnion();
                                // Each raw word is reinterpreted as signed 16-bit so negative
                                // readings keep their sign; for example, 0xFFF6 becomes -10. No
                                // scaling is applied here.
                                modbusDataUnion.SHORT16_0 = (short)modbusData[i];
                                commResponse.data.Add(modbusDataUnion);
                            }

                            // The success text comes from the resource file, while the two
                            // temperature calibration cases use fixed strings.
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS10.GET_TEMPCALIB:
                            // Temperature calibration is read as REG_ENGCALIB_TEMPNUM consecutive
                            // holding registers. They are passed on unsigned, one DataUnion per
                            // register, in address order.
                            modbusData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.REG_ENGCALIB_TEMP, MS10DataModel.REG_ENGCALIB_TEMPNUM);
                            DataUnion modbusDataUnionGetTempCalib;
                            modbusDataUnionGetTempCalib = new DataUnion();
                            for (int i = 0; i < MS10DataModel.REG_ENGCALIB_TEMPNUM; i++)
                            {
                                modbusDataUnionGetTempCalib = new DataUnion();
                                modbusDataUnionGetTempCalib.USHORT16_0 = (UInt16)modbusData[i];
                                commResponse.data.Add(modbusDataUnionGetTempCalib);
                            }

                            commResponse.errorText = "读取温度校准成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS10.SET_TEMPCALIB:
                            // The array is sized to the register block. A request with fewer
                            // values writes zeros into the remaining registers. A request with
                            // more values throws an index error, which the generic catch reports
                            // with errorCode -1.
                            ushort[] modbusDataSetTempCalib = new ushort[MS10DataModel.REG_ENGCALIB_TEMPNUM];
                            IList<DataUnion> listUnionSetTempCalib = commRequest.data;
                            for (int i = 0; i < listUnionSetTempCalib.Count; i++)
                            {
                                DataUnion data = listUnionSetTempCalib[i];
                                modbusDataSetTempCalib[i] = data.USHORT16_0;
                            }

                            ushort startAddressSetTempCalib = MS10DataModel.REG_ENGCALIB_TEMP;
                            // All values go out in one Write Multiple Registers frame starting at
                            // REG_ENGCALIB_TEMP, so the device receives the whole block at once.
                            modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddressSetTempCalib, modbusDataSetTempCalib);

                            commResponse.errorText = "设置温度校准成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS10.GET_AQPARAMTYPE:
                            // Reads exactly two holding registers starting at
                            // REG_SNRUSRCFG_AQ0PARAMTYPE and hands them on as unsigned values.
                            modbusData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.REG_SNRUSRCFG_AQ0PARAMTYPE, MS10DataModel.REG_AQPARAMTYPE_NUM);
                            DataUnion modbusDataUnionAqParamType;
                            modbusDataUnionAqParamType = new DataUnion();
                            for (int i = 0; i < MS10DataModel.REG_AQPARAMTYPE_NUM; i++)
                            {
                                modbusDataUnionAqParamType = new DataUnion();
                                modbusDataUnionAqParamType.USHORT16_0 = (UInt16)modbusData[i];
                                commResponse.data.Add(modbusDataUnionAqParamType);
                            }

                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS10.SET_AQPARAMTYPE:
                            // Both registers are always written. A request carrying one value
                            // writes 0 into the second register, replacing whatever the device
                            // held there.
                            ushort[] modbusDataSetAqParamType = new ushort[2];
                            IList<DataUnion> listUnionSetAqParamType = commRequest.data;
                            for (int i = 0; i < listUnionSetAqParamType.Count; i++)
                            {
                                DataUnion data = listUnionSetAqParamType[i];
                                modbusDataSetAqParamType[i] = data.USHORT16_0;
                            }

                            ushort startAddressSetAqParamType = MS10DataModel.REG_SNRUSRCFG_AQ0PARAMTYPE;
                            modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddressSetAqParamType, modbusDataSetAqParamType);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS10.GET_EPCALIBSEG:
                            // The VWCUDF segment block is read as MBR_VWCUDF_SEG_NUM registers
                            // from MBR_VWCUDF_SEG0 and passed on in address order.
                            modbusData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.MBR_VWCUDF_SEG0, MS10DataModel.MBR_VWCUDF_SEG_NUM);
                            DataUnion modbusDataUnionGetEpcalibseg;
                            modbusDataUnionGetEpcalibseg = new DataUnion();
                            for (int i = 0; i < MS10DataModel.MBR_VWCUDF_SEG_NUM; i++)
                            {
                                modbusDataUnionGetEpcalibseg = new DataUnion();
                                modbusDataUnionGetEpcalibseg.USHORT16_0 = (UInt16)modbusData[i];
                                commResponse.data.Add(modbusDataUnionGetEpcalibseg);
                            }

                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS10.SET_EPCALIBSEG:
                            // Uses the same fill rule as SET_TEMPCALIB: values beyond
                            // MBR_VWCUDF_SEG_NUM throw, and missing ones are written as zero.
                            ushort[] modbusDataSetEpcalibseg = new ushort[MS10DataModel.MBR_VWCUDF_SEG_NUM];
                            IList<DataUnion> listUnionSetEpcalibseg = commRequest.data;
                            for (int i = 0; i < listUnionSetEpcalibseg.Count; i++)
                            {
                                DataUnion data = listUnionSetEpcalibseg[i];
                                modbusDataSetEpcalibseg[i] = data.USHORT16_0;
                            }

                            ushort startAddressSetEpcalibseg = MS10DataModel.MBR_VWCUDF_SEG0;
                            modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddressSetEpcalibseg, modbusDataSetEpcalibseg);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS10.GET_EPCALIBSEGCOFF:
                            // Coefficients are read as one block of MBR_VWCUDF_COFF_NUM registers
                            // starting at MBR_VWCUDF_COFF00. They arrive in address order, so
                            // listeners identify each by its position.
                            modbusData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.MBR_VWCUDF_COFF00, MS10DataModel.MBR_VWCUDF_COFF_NUM);
                            DataUnion modbusDataUnionGetEpcalibcoff;
                            modbusDataUnionGetEpcalibcoff = new DataUnion();
                            for (int i = 0; i < MS10DataModel.MBR_VWCUDF_COFF_NUM; i++)
                            {
                                modbusDataUnionGetEpcalibcoff = new DataUnion();
                                modbusDataUnionGetEpcalibcoff.USHORT16_0 = (UInt16)modbusData[i];
                                commResponse.data.Add(modbusDataUnionGetEpcalibcoff);
                            }

                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS10.SET_EPCALIBSEGCOFF:
                            ushort[] modbusDataSetEpcalibcoff = new ushort[MS10DataModel.MBR_VWCUDF_COFF_NUM];
                            IList<DataUnion> listUnionSetEpcalibcoff = commRequest.data;
                            for (int i = 0; i < listUnionSetEpcalibcoff.Count; i++)
                            {
                                DataUnion data = listUnionSetEpcalibcoff[i];
                                modbusDataSetEpcalibcoff[i] = data.USHORT16_0;
                            }

                            // The configured reply timeout is saved so that the 2000 ms used for
                            // this write does not carry over to later polls, whether the write
                            // returns or fails.
                            var readTimeOutEpcalibcoff = modbusMaster.Transport.ReadTimeout;
                            // This write waits up to 2000 ms for the device's acknowledgement,
                            // independent of commTimeout.
                            modbusMaster.Transport.ReadTimeout = 2000;
                            ushort startAddressSetEpcalibcoff = MS10DataModel.MBR_VWCUDF_COFF00;
                            try
                            {
                                modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddressSetEpcalibcoff, modbusDataSetEpcalibcoff);
                            }
                            finally
                            {
                                modbusMaster.Transport.ReadTimeout = readTimeOutEpcalibcoff;
                            }
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS10.GET_FACTORYRAWAD:
                            // Reads the factory raw AD block: MBR_FACTORYMEAS_NUM registers from
                            // MBR_FACTORYMEAS_MSFACTORYRAWAD, passed on unsigned.
                            modbusData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD, MS10DataModel.MBR_FACTORYMEAS_NUM);
                            DataUnion modbusDataUnionFactoryrawad;
                            modbusDataUnionFactoryrawad = new DataUnion();
                            for (int i = 0; i < MS10DataModel.MBR_FACTORYMEAS_NUM; i++)
                            {
                                modbusDataUnionFactoryrawad = new DataUnion();
                                modbusDataUnionFactoryrawad.USHORT16_0 = (UInt16)modbusData[i];
                                commResponse.data.Add(modbusDataUnionFactoryrawad);
                            }

                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS10.GET_ECCALIB:
                            modbusData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.REG_ECCALIB_EC0, MS10DataModel.REG_ECCALIB_ECNUM);
                            DataUnion modbusDataUnionECCalib;
                            modbusDataUnionECCalib = new DataUnion();
                            // Unlike the other reads, this copy loop runs over the returned
                            // array's length, so the response holds exactly as many values as
                            // NModbus returned.
                            for (int i = 0; i < modbusData.Length; i++)
                            {
                                modbusDataUnionECCalib = new DataUnion();
                                modbusDataUnionECCalib.USHORT16_0 = (UInt16)modbusData[i];
                                commResponse.data.Add(modbusDataUnionECCalib);
                            }

                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS10.SET_ECCALIB:
                            // Only one value is written per request. The array has a single
                            // element, so a request carrying two or more values throws at index 1
                            // and is reported as an error.
                            ushort[] modbusDataSetMaudCalibchoosettusel = new ushort[1];
                            // The channel selects which register of the EC calibration block
                            // receives the value.
                            int channel = commRequest.channel;
                            IList<DataUnion> listUnionSetMaudCalibchoosettusel = commRequest.data;
                            for (int i = 0; i < listUnionSetMaudCalibchoosettusel.Count; i++)
                            {
                                DataUnion data = listUnionSetMaudCalibchoosettusel[i];
                                modbusDataSetMaudCalibchoosettusel[i] = data.USHORT16_0;
                            }

                            //这里使用start address加上channel进行写入
                            ushort startAddressSetECCalibchoosettusel = (ushort)(MS10DataModel.REG_ECCALIB_EC0 + (ushort)channel);
                            // For example, channel 2 writes register REG_ECCALIB_EC0 + 2 with one
                            // Write Single Register frame. No range check is made on channel here,
                            // so it must stay within the REG_ECCALIB_ECNUM registers that
                            // GET_ECCALIB reads.
                            modbusMaster.WriteSingleRegister((byte)deviceCommParams.modbusAddress, startAddressSetECCalibchoosettusel, modbusDataSetMaudCalibchoosettusel[0]);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS10.GET_ENGCALIBAIR:
                            // Single-register reads like this one copy exactly one unsigned word.
                            // The one-pass loop keeps the same shape as the block reads.
                            modbusData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.MBR_ENGCALIB_AIR, 1);
                            DataUnion modbusDataUnionMaudCalibaircolor;
                            modbusDataUnionMaudCalibaircolor = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                modbusDataUnionMaudCalibaircolor = new DataUnion();
                                modbusDataUnionMaudCalibaircolor.USHORT16_0 = (UInt16)modbusData[i];
                                commResponse.data.Add(modbusDataUnionMaudCalibaircolor);
                            }

                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS10.SET_ENGCALIBAIR:
                            // Single-register settings are sent with Write Multiple Registers and
                            // a count of one. An empty data list in the request writes 0.
                            ushort[] modbusDataSetMaudCalibaircolor = new ushort[1];
                            IList<DataUnion> listUnionSetMaudCalibaircolor = commRequest.data;
                            for (int i = 0; i < listUnionSetMaudCalibaircolor.Count; i++)
                            {
                                DataUnion data = listUnionSetMaudCalibaircolor[i];
                                modbusDataSetMaudCalibaircolor[i] = data.USHORT16_0;
                            }

                            ushort startAddressSetMaudCalibaircolor = MS10DataModel.MBR_ENGCALIB_AIR;
                            modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddressSetMaudCalibaircolor, modbusDataSetMaudCalibaircolor);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS10.GET_ENGCALIBWATER:
                            // Listeners get one unsigned value, the same register that
                            // SET_ENGCALIBWATER writes.
                            modbusData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.MBR_ENGCALIB_WATER, 1);
                            DataUnion modbusDataUnionMaudCalibsettusel;
                            modbusDataUnionMaudCalibsettusel = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                modbusDataUnionMaudCalibsettusel = new DataUnion();
                                modbusDataUnionMaudCalibsettusel.USHORT16_0 = (UInt16)modbusData[i];
                                commResponse.data.Add(modbusDataUnionMaudCalibsettusel);
                            }

                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS10.SET_ENGCALIBWATER:
                            // Works like SET_ENGCALIBAIR but targets MBR_ENGCALIB_WATER; a second
                            // value in the request throws at index 1.
                            ushort[] modbusDataSetMaudCalibsettusel = new ushort[1];
                            IList<DataUnion> listUnionSetMaudCalibsettusel = commRequest.data;
                            for (int i = 0; i < listUnionSetMaudCalibsettusel.Count; i++)
                            {
                                DataUnion data = listUnionSetMaudCalibsettusel[i];
                                modbusDataSetMaudCalibsettusel[i] = data.USHORT16_0;
                            }

                            ushort startAddressSetMaudCalibsettusel = MS10DataModel.MBR_ENGCALIB_WATER;
                            modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddressSetMaudCalibsettusel, modbusDataSetMaudCalibsettusel);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS10.GET_SENSORTYPE:
                            // The sensor type word is passed on as read, without any
                            // interpretation here.
                            modbusData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.MBR_SENSORDEF_SENSORTYPE, 1);
                            DataUnion modbusDataUnionGetIndexLoaddefaultsensortype;
                            modbusDataUnionGetIndexLoaddefaultsensortype = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                modbusDataUnionGetIndexLoaddefaultsensortype = new DataUnion();
                                modbusDataUnionGetIndexLoaddefaultsensortype.USHORT16_0 = (UInt16)modbusData[i];
                                commResponse.data.Add(modbusDataUnionGetIndexLoaddefaultsensortype);
                            }

                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS10.SET_SENSORTYPE:
                            // Writes one word to MBR_SENSORDEF_SENSORTYPE. Only the first request
                            // value fits, and a second value throws before anything is sent.
                            ushort[] modbusDataSetIndexLoaddefaultsensortype = new ushort[1];
                            IList<DataUnion> listUnionSetIndexLoaddefaultsensortype = commRequest.data;
                            for (int i = 0; i < listUnionSetIndexLoaddefaultsensortype.Count; i++)
                            {
                                DataUnion data = listUnionSetIndexLoaddefaultsensortype[i];
                                modbusDataSetIndexLoaddefaultsensortype[i] = data.USHORT16_0;
                            }

                            ushort startAddressSetIndexLoaddefaultsensortype = MS10DataModel.MBR_SENSORDEF_SENSORTYPE;
                            modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddressSetIndexLoaddefaultsensortype, modbusDataSetIndexLoaddefaultsensortype);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS10.GET_OUTPUTTYPE:
                            // The output type is read as one unsigned register and passed on
                            // unchanged.
                            modbusData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);
                            DataUnion modbusDataUnionGetLoaddefaultoutputtype;
                            modbusDataUnionGetLoaddefaultoutputtype = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                modbusDataUnionGetLoaddefaultoutputtype = new DataUnion();
                                modbusDataUnionGetLoaddefaultoutputtype.USHORT16_0 = (UInt16)modbusData[i];
                                commResponse.data.Add(modbusDataUnionGetLoaddefaultoutputtype);
                            }

                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS10.SET_OUTPUTTYPE:
                            // Follows the one-value write pattern; nothing is sent to the device
                            // if the request carries more than one value.
                            ushort[] modbusDataSetLoaddefaultoutputtype = new ushort[1];
                            IList<DataUnion> listUnionSetLoaddefaultoutputtype = commRequest.data;
                            for (int i = 0; i < listUnionSetLoaddefaultoutputtype.Count; i++)
                            {
                                DataUnion data = listUnionSetLoaddefaultoutputtype[i];
                                modbusDataSetLoaddefaultoutputtype[i] = data.USHORT16_0;
                            }

                            ushort startAddressSetLoaddefaultoutputtype = MS10DataModel.MBR_SENSORDEF_OUTPUTTYPE;
                            modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddressSetLoaddefaultoutputtype, modbusDataSetLoaddefaultoutputtype);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS10.GET_MSUPPERRANGE:
                            // Read into the unsigned field, so a range above 32767 stays positive.
                            modbusData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.MBR_SENSORDEF_MSUPPERRANGE, 1);
                            DataUnion modbusDataUnionGetLoaddefaultmsupperrange;
                            modbusDataUnionGetLoaddefaultmsupperrange = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                modbusDataUnionGetLoaddefaultmsupperrange = new DataUnion();
                                modbusDataUnionGetLoaddefaultmsupperrange.USHORT16_0 = (UInt16)modbusData[i];
                                commResponse.data.Add(modbusDataUnionGetLoaddefaultmsupperrange);
                            }

                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS10.SET_MSUPPERRANGE:
                            // Values from 0 to 65535 pass through unchanged, because the unsigned
                            // field is copied as is.
                            ushort[] modbusDataSetLoaddefaultmsupperrange = new ushort[1];
                            IList<DataUnion> listUnionSetLoaddefaultmsupperrange = commRequest.data;
                            for (int i = 0; i < listUnionSetLoaddefaultmsupperrange.Count; i++)
                            {
                                DataUnion data = listUnionSetLoaddefaultmsupperrange[i];
                                modbusDataSetLoaddefaultmsupperrange[i] = data.USHORT16_0;
                            }

                            ushort startAddressSetLoaddefaultmsupperrange = MS10DataModel.MBR_SENSORDEF_MSUPPERRANGE;
                            modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddressSetLoaddefaultmsupperrange, modbusDataSetLoaddefaultmsupperrange);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS10.GET_SOILTYPE:
                            // The soil type register is read as one raw word; mapping it to a
                            // selection is done outside this class.
                            modbusData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.MBR_SOILTYPE, 1);
                            DataUnion modbusDataUnionGetIndexLoadsoiltype;
                            modbusDataUnionGetIndexLoadsoiltype = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                modbusDataUnionGetIndexLoadsoiltype = new DataUnion();
                                modbusDataUnionGetIndexLoadsoiltype.USHORT16_0 = (UInt16)modbusData[i];
                                commResponse.data.Add(modbusDataUnionGetIndexLoadsoiltype);
                            }

                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS10.SET_SOILTYPE:
                            // An empty request writes 0 to MBR_SOILTYPE, since the one-element
                            // array starts out zeroed.
                            ushort[] modbusDataSetIndexLoadsoiltype = new ushort[1];
                            IList<DataUnion> listUnionSetIndexLoadsoiltype = commRequest.data;
                            for (int i = 0; i < listUnionSetIndexLoadsoiltype.Count; i++)
                            {
                                DataUnion data = listUnionSetIndexLoadsoiltype[i];
                                modbusDataSetIndexLoadsoiltype[i] = data.USHORT16_0;
                            }

                            ushort startAddressSetIndexLoadsoiltype = MS10DataModel.MBR_SOILTYPE;
                            modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddressSetIndexLoadsoiltype, modbusDataSetIndexLoadsoiltype);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS10.GET_ECUPPERRANGE:
                            // Like the moisture upper range, it is read into the unsigned field,
                            // so values above 32767 stay positive.
                            modbusData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.MBR_SENSORDEF_ECUPPERRANGE, 1);
                            DataUnion modbusDataUnionGetLoaddefaultecupperrange;
                            modbusDataUnionGetLoaddefaultecupperrange = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                modbusDataUnionGetLoaddefaultecupperrange = new DataUnion();
                                modbusDataUnionGetLoaddefaultecupperrange.USHORT16_0 = (UInt16)modbusData[i];
                                commResponse.data.Add(modbusDataUnionGetLoaddefaultecupperrange);
                            }

                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS10.SET_ECUPPERRANGE:
                            // Writes one word at MBR_SENSORDEF_ECUPPERRANGE using the same fill
                            // rule as the other single-register settings.
                            ushort[] modbusDataSetLoaddefaultecupperrange = new ushort[1];
                            IList<DataUnion> listUnionSetLoaddefaultsetecupperrange = commRequest.data;
                            for (int i = 0; i < listUnionSetLoaddefaultsetecupperrange.Count; i++)
                            {
                                DataUnion data = listUnionSetLoaddefaultsetecupperrange[i];
                                modbusDataSetLoaddefaultecupperrange[i] = data.USHORT16_0;
                            }

                            ushort startAddressSetLoaddefaultecupperrange = MS10DataModel.MBR_SENSORDEF_ECUPPERRANGE;
                            modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddressSetLoaddefaultecupperrange, modbusDataSetLoaddefaultecupperrange);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS10.GET_VWCECCOMPENSATE:
                            // The VWC EC compensation setting is read as one unsigned word.
                            modbusData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.MBR_SENSORDEF_VWCECCOMPENSATE, 1);
                            DataUnion modbusDataUnionGetVwcecCompensate;
                            modbusDataUnionGetVwcecCompensate = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                modbusDataUnionGetVwcecCompensate = new DataUnion();
                                modbusDataUnionGetVwcecCompensate.USHORT16_0 = (UInt16)modbusData[i];
                                commResponse.data.Add(modbusDataUnionGetVwcecCompensate);
                            }

                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS10.SET_VWCECCOMPENSATE:
                            // Writes the compensation word. Success only means the device
                            // acknowledged the write; the value is not read back here.
                            ushort[] modbusDataSetVwcecCompensate = new ushort[1];
                            IList<DataUnion> listUnionSetVwcecCompensate = commRequest.data;
                            for (int i = 0; i < listUnionSetVwcecCompensate.Count; i++)
                            {
                                DataUnion data = listUnionSetVwcecCompensate[i];
                                modbusDataSetVwcecCompensate[i] = data.USHORT16_0;
                            }

                            ushort startAddressSetECVwcecCompensate = MS10DataModel.MBR_SENSORDEF_VWCECCOMPENSATE;
                            modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddressSetECVwcecCompensate, modbusDataSetVwcecCompensate);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS10.GET_TEMPSENSORSEL:
                            // The temperature sensor selection is read as one unsigned word.
                            modbusData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.MBR_SENSORDEF_TEMPSENSORSEL, 1);
                            DataUnion modbusDataUnionGetLoaddefaulttempsensoruselitmode;
                            modbusDataUnionGetLoaddefaulttempsensoruselitmode = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                modbusDataUnionGetLoaddefaulttempsensoruselitmode = new DataUnion();
                                modbusDataUnionGetLoaddefaulttempsensoruselitmode.USHORT16_0 = (UInt16)modbusData[i];
                                commResponse.data.Add(modbusDataUnionGetLoaddefaulttempsensoruselitmode);
                            }

                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS10.SET_TEMPSENSORSEL:
                            // Writes the selection word using the same one-value rule as the other
                            // single-register settings.
                            ushort[] modbusDataSetLoaddefaulttempsensoruselitmode = new ushort[1];
                            IList<DataUnion> listUnionSetLoaddefaulttempsensoruselitmode = commRequest.data;
                            for (int i = 0; i < listUnionSetLoaddefaulttempsensoruselitmode.Count; i++)
                            {
                                DataUnion data = listUnionSetLoaddefaulttempsensoruselitmode[i];
                                modbusDataSetLoaddefaulttempsensoruselitmode[i] = data.USHORT16_0;
                            }

                            ushort startAddressSetLoaddefaulttempsensoruselitmode = MS10DataModel.MBR_SENSORDEF_TEMPSENSORSEL;
                            modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddressSetLoaddefaulttempsensoruselitmode, modbusDataSetLoaddefaulttempsensoruselitmode);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS10.GET_USART:
                            // Serial settings are read as one block of MBR_USART_NUM registers
                            // from MBR_USART_ADDRESS. Unlike the calibration reads, each word is
                            // stored in the signed field, so a word of 0x8000 or more arrives
                            // negative; for example, 0x8000 becomes -32768.
                            modbusData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.MBR_USART_ADDRESS, MS10DataModel.MBR_USART_NUM);
                            for (int i = 0; i < MS10DataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion modbusDataUnionGetLoadsampleperiod = new DataUnion();
                                modbusDataUnionGetLoadsampleperiod.SHORT16_0 = (Int16)modbusData[i];
                                commResponse.data.Add(modbusDataUnionGetLoadsampleperiod);
                            }

                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS10.SET_USART:
                            // Copies exactly MBR_USART_NUM values, so the request must carry at
                            // least that many. Any extra values are ignored, unlike the
                            // Count-driven loops above.
                            ushort[] modbusDataSetLoadsampleperiod = new ushort[MS10DataModel.MBR_USART_NUM];
                            IList<DataUnion> listUnionSetLoadsampleperiod = commRequest.data;
                            for (int i = 0; i < MS10DataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion data = listUnionSetLoadsampleperiod[i];
                                modbusDataSetLoadsampleperiod[i] = data.USHORT16_0;
                            }

                            ushort startAddressSetLoadsampleperiod = MS10DataModel.MBR_USART_ADDRESS;
                            // Both timeouts are saved and set to 1000 ms for this write only. The
                            // saved values are put back right after the write ends, so polling
                            // keeps the configured timing.
                            var readTimeout = modbusMaster.Transport.ReadTimeout;
                            var writeTimeout = modbusMaster.Transport.WriteTimeout;
                            modbusMaster.Transport.WriteTimeout = 1000;
                            modbusMaster.Transport.ReadTimeout = 1000;
                            try
                            {
                                // This write does not touch the local port, which keeps the line
                                // settings it was opened with until DoWork is run again.
                                modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddressSetLoadsampleperiod, modbusDataSetLoadsampleperiod);
                            }
                            finally
                            {
                                modbusMaster.Transport.WriteTimeout = writeTimeout;
                                modbusMaster.Transport.ReadTimeout = readTimeout;
                            }
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS10.GET_DEVICE_NAMEVERSION:
                            // Name and version are read as MBR_DEVICE_NAMEVERSION_NUM raw words in
                            // one request and stored signed. Assembling them into text is not done
                            // here.
                            modbusData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.MBR_DEVICE_MODULENAME1, MS10DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            for (int i = 0; i < MS10DataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                            {
                                DataUnion modbusDataUnionGetDeviceNameversion = new DataUnion();
                                modbusDataUnionGetDeviceNameversion.SHORT16_0 = (Int16)modbusData[i];
                                commResponse.data.Add(modbusDataUnionGetDeviceNameversion);
                            }

                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS10.GET_MODINFO:
                            // The module info block is MBR_D_MODINFO_NUM words from
                            // MBR_D_MODINFO_YYYY, stored signed like the other information reads.
                            modbusData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.MBR_D_MODINFO_YYYY, MS10DataModel.MBR_D_MODINFO_NUM);
                            for (int i = 0; i < MS10DataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion modbusDataUnionGetModinfo = new DataUnion();
                                modbusDataUnionGetModinfo.SHORT16_0 = (Int16)modbusData[i];
                                commResponse.data.Add(modbusDataUnionGetModinfo);
                            }

                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS10.SET_MODINFO:
                            // Like SET_USART, it copies exactly MBR_D_MODINFO_NUM values, so the
                            // request must carry at least that many.
                            ushort[] modbusDataSetModinfo = new ushort[MS10DataModel.MBR_D_MODINFO_NUM];
                            IList<DataUnion> listUnionSetModinfo = commRequest.data;
                            for (int i = 0; i < MS10DataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion data = listUnionSetModinfo[i];
                                modbusDataSetModinfo[i] = data.USHORT16_0;
                            }

                            ushort startAddressSetModinfo = MS10DataModel.MBR_D_MODINFO_YYYY;
                            // readTimeout and writeTimeout are the variables declared in the
                            // SET_USART case. All switch sections share one scope in C#, so they
                            // are reassigned here rather than redeclared.
                            readTimeout = modbusMaster.Transport.ReadTimeout;
                            writeTimeout = modbusMaster.Transport.WriteTimeout;
                            modbusMaster.Transport.WriteTimeout = 1000;
                            modbusMaster.Transport.ReadTimeout = 1000;
                            try
                            {
                                modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddressSetModinfo, modbusDataSetModinfo);
                            }
                            finally
                            {
                                modbusMaster.Transport.WriteTimeout = writeTimeout;
                                modbusMaster.Transport.ReadTimeout = readTimeout;
                            }
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS10.SET_DEBUGENABLE_PASSWORD:
                            // Password words are written from MBR_D_DEBUGENABLE_PASSWORD1 in
                            // request order. The SET_TEMPCALIB fill rule applies, so missing words
                            // are sent as zero.
                            ushort[] modbusDataSetDebugenablePassword = new ushort[MS10DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                            IList<DataUnion> listUnionSetDebugenablePassword = commRequest.data;
                            for (int i = 0; i < listUnionSetDebugenablePassword.Count; i++)
                            {
                                DataUnion data = listUnionSetDebugenablePassword[i];
                                modbusDataSetDebugenablePassword[i] = data.USHORT16_0;
                            }

                            ushort startAddressSetDebugstart = MS10DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                            modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddressSetDebugstart, modbusDataSetDebugenablePassword);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS10.GET_DACCALIB:
                            // The DAC calibration block is MBR_DACCALIBIDX_NUM registers from
                            // MBR_DACCALIBIDX_VLOT, passed on unsigned.
                            modbusData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.MBR_DACCALIBIDX_VLOT, MS10DataModel.MBR_DACCALIBIDX_NUM);
                            DataUnion modbusDataUnionGetUlopampcalibidx;
                            modbusDataUnionGetUlopampcalibidx = new DataUnion();
                            for (int i = 0; i < MS10DataModel.MBR_DACCALIBIDX_NUM; i++)
                            {
                                modbusDataUnionGetUlopampcalibidx = new DataUnion();
                                modbusDataUnionGetUlopampcalibidx.USHORT16_0 = (UInt16)modbusData[i];
                                commResponse.data.Add(modbusDataUnionGetUlopampcalibidx);
                            }

                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS10.SET_DACCALIB:
                            ushort modbusDataSetUlopampcalibidx;
                            IList<DataUnion> listUnionSetUlopampcalibidx = commRequest.data;
                            // Only the first data value is taken. A request with empty data fails
                            // at this index and is reported through the generic catch.
                            modbusDataSetUlopampcalibidx = listUnionSetUlopampcalibidx[0].USHORT16_0;

                            // The register address comes from the request's startReference rather
                            // than a fixed constant, so the caller chooses which register is
                            // written.
                            modbusMaster.WriteSingleRegister((byte)deviceCommParams.modbusAddress, commRequest.startReference, modbusDataSetUlopampcalibidx);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS10.GET_DACMODE:
                            // Reads MBR_DACMODE_NUM registers starting at MBR_DACMODE and hands
                            // them on unsigned.
                            modbusData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS10DataModel.MBR_DACMODE, MS10DataModel.MBR_DACMODE_NUM);
                            DataUnion modbusDataUnionGetMaudChoosecolorbestdark;
                            modbusDataUnionGetMaudChoosecolorbestdark = new DataUnion();
                            for (int i = 0; i < MS10DataModel.MBR_DACMODE_NUM; i++)
                            {
                                modbusDataUnionGetMaudChoosecolorbestdark = new DataUnion();
                                modbusDataUnionGetMaudChoosecolorbestdark.USHORT16_0 = (UInt16)modbusData[i];
                                commResponse.data.Add(modbusDataUnionGetMaudChoosecolorbestdark);
                            }

                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MS10.SET_DACMODE:
                            ushort modbusDataSetMaudChoosecolorbestdark;
                            IList<DataUnion> listUnionSetMaudChoosecolorbestdark = commRequest.data;
                            modbusDataSetMaudChoosecolorbestdark = listUnionSetMaudChoosecolorbestdark[0].USHORT16_0;
                            // Always writes the first request value to MBR_DACMODE with a
                            // single-register write. An empty data list fails the same way as in
                            // SET_DACCALIB.
                            modbusMaster.WriteSingleRegister((byte)deviceCommParams.modbusAddress, MS10DataModel.MBR_DACMODE, modbusDataSetMaudChoosecolorbestdark);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                    }
                }
                catch (TimeoutException e)
                {
                    // Timeouts that remain after NModbus has used up its retries end here. The
                    // message is prefixed with a space, and errorCode stays -1, so listeners can
                    // tell failure from success.
                    commResponse.errorText = " " + e.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                    // Moves straight to the next pass. A failed user request is gone, but a failed
                    // poll request comes up again at its next round-robin turn.
                    continue;
                }
                catch (Exception e)
                {
                    // Any other failure ends here and is reported the same way with errorCode -1.
                    // Examples include a Modbus exception reply from the device, an I/O error on
                    // the port, or request data that does not fit the register count.
                    commResponse.errorText = " " + e.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                    continue;
                }
            }
            }
            finally
            {
            // Reached after RequestStop, or when an exception leaves the loop. Closing releases
            // the port so that a later DoWork call can open it again.
            commPort.Close();
            }
        }

        /// <summary>
        /// Only sets the flag; it neither waits for the loop to exit nor interrupts a request in
        /// progress. The port is closed later, after the current exchange finishes or times out. To
        /// know the port is free, join the thread that runs DoWork.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
