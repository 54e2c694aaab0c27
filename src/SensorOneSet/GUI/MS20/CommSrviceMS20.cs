/*
 * Runs one background session against a single sensor over a serial Modbus RTU link. Other threads
 * queue requests, and one loop sends them and reports each outcome. User requests are served
 * first, in arrival order, and are removed once taken. Polling requests stay in their list and are
 * cycled in turn whenever no user request is waiting. DoWork opens the port, builds the master,
 * then loops until RequestStop sets the stop flag; each pass maps one command to a register read
 * or write, copies the registers into a response and raises MessageSend. Each list is guarded by
 * its own SyncRoot lock, because enqueue calls come from other threads while DoWork dequeues.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Com.DrasaRen.SensorOneSet.GUI.MS20
{
    using Com.DrasaRen.SensorOneSet.Common;
    using Modbus;
    using Modbus.Device;
    using Modbus.IO;
    /// <summary>
    /// Owns the stop flag, both request lists and the connection settings; one instance serves one
    /// port for the life of its DoWork call.
    /// </summary>
    public class CommSrviceMS20
   {

        /// <summary>
        /// Not assigned or started anywhere in this class; DoWork runs on whatever thread calls it.
        /// </summary>
        public Thread sendthread;
        /// <summary>
        /// Written by RequestStop from another thread and read by the loop at the top of each pass;
        /// volatile keeps the loop from caching the value. A request already in progress, with its
        /// retries, finishes before the flag is read again.
        /// </summary>
        volatile bool _shouldStop;

        //communication params
        DeviceCommParams deviceCommParams = null;

        //communication requests/response
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Polling requests: nothing in this class removes entries, and at most one entry per
        /// command value is kept, so the list acts as a rotation that grows as new commands are
        /// added.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();

        /// <summary>
        /// Keeps the settings object by reference. Port settings, timeout and retry count are read
        /// once when DoWork starts, but modbusAddress is read for every request, so a change to it
        /// on the shared object applies from the next request.
        /// </summary>
        public CommSrviceMS20(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }
        /// <summary>
        /// Appends to the end of the user queue, and DoWork takes from the front, so user requests
        /// go out in the order they were added. There is no duplicate check here: adding the same
        /// command twice sends it twice.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            // Locks the list's SyncRoot, the same object DoWork locks, so an append never
            // interleaves with a removal.
            lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }

        /// <summary>
        /// Adds a polling request only if no entry with the same command is present, under the same
        /// lock DoWork uses when picking from this list. Matching is by command value alone: adding
        /// GET_MEASVALUE twice leaves only the first entry, and the second request object, with any
        /// data it carries, is dropped.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {
                IList<CommRequest> getCmds = listCommonRequest.Where(p => p.command == commRequest.command).ToList();
                // ToList returns an empty list, not null, when nothing matches, so the Count test
                // is what decides.
                if (getCmds == null || getCmds.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }

        //对外传递结果: define 1 event and 1 invoker 
        public delegate void MessageEventHandler(Object sender, MessageEventArgs e);
        /// <summary>
        /// Raised on the thread running DoWork, once for each handled request, whether it succeeded
        /// or failed; Windows Forms handlers must marshal to the UI thread before touching
        /// controls.
        /// </summary>
        public event MessageEventHandler MessageSend;
        //触发sendmessage 事件 
        public void OnMessageSend(Object sender, MessageEventArgs e)
        {
            // With no subscriber the response is dropped; the loop neither waits on the handler
            // nor checks its result.
            if (MessageSend != null)
                MessageSend(sender, e);
        }


        /// <summary>
        /// Runs the whole session on the calling thread and returns only after RequestStop, closing
        /// the port on the way out. Settings are applied before Open and the master is built on the
        /// opened port, so this order has to stay.
        /// </summary>
        public void DoWork()
        {
            //Open the SerialPort
            System.IO.Ports.SerialPort serialPort = null;
            serialPort = new System.IO.Ports.SerialPort(deviceCommParams.commPort);
            serialPort.BaudRate = deviceCommParams.commBaudrate;
            serialPort.DataBits = deviceCommParams.commDatabits;
            serialPort.Parity = deviceCommParams.commParity;
            serialPort.StopBits = deviceCommParams.commStopbits;
            // Open and the settings above sit outside the loop's try blocks, so a port that is
            // missing or already in use ends DoWork with that exception and raises no MessageSend
            // event.
            serialPort.Open();
            try
            {
            //Create Modbus object
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(serialPort);
            // Read timeout for every reply. The SET_EPCALIBSEGCOFF, SET_USART and SET_MODINFO
            // cases raise it for a single write and put this value back afterwards.
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            // Retries and the retry pause apply to every transaction, so a device that does not
            // answer holds the loop for several timeouts before the error event is raised.
            master.Transport.Retries = deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;
            // Position of the next polling request to send. It persists across passes, so polling
            // rotates through the list instead of restarting at its head.
            int commonCommIndex = 0;
            // Each pass handles exactly one request. The user queue is always checked first, so
            // polling runs only when that queue is empty at the moment of the check.
            while (!_shouldStop)
            {
                //user request 
                ushort[] holding_register = null;
                CommRequest request = null;
                lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
                {
                    // The request is read and removed inside the lock, so a concurrent
                    // AddUserRequest cannot be lost and no request is taken twice.
                    if (listUserRequest.Count > 0)
                    {
                        request = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }
                if (request == null)
                {
                    lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Takes the entry at the current index without removing it, then
                            // advances, wrapping right after the take. With three entries: index 0
                            // sends entry 0 and becomes 1, then index 1 sends entry 1 and becomes
                            // 2. Index 2 sends entry 2 and becomes 3, which is not below Count 3,
                            // so it resets to 0.
                            request = listCommonRequest[commonCommIndex++];
                            // The wrap compares against the current Count, so a command added
                            // mid-cycle joins the rotation at the end of the list.
                            if (commonCommIndex >= listCommonRequest.Count)
                            {
                                commonCommIndex = 0;
                            }
                        }
                    }
                }

                if (request == null)
                {
                    Thread.Sleep(100);
                    continue;
                }

                //send request and get response
                CommResponse response = new CommResponse();
                // The response starts with errorCode -1, and only a case that completes its
                // transaction sets 0. A caught exception therefore reports -1, and a command with
                // no matching case raises no event at all.
                response.command = request.command;
                response.errorCode = -1;
                try
                {
                    // The command value is cast to the MS20 command set; each case performs one
                    // Modbus transaction against deviceCommParams.modbusAddress.
                    switch ((ENUM_COMMAND_MS20)request.command)
                    {
                        //=========================================================================
                        case ENUM_COMMAND_MS20.GET_MEASVALUE:
                            // Reads input registers (function 04), one per sensor input channel
                            // starting at channel 0. Every other case uses holding registers.
                            holding_register = master.ReadInputRegisters((byte)deviceCommParams.modbusAddress,
                                 MS20DataModel.MBR_MEASVALUE_CHN0, MS20DataModel.CHANNEL_TOTALNUM_SNRINPUT);

                            // Shared by all read cases; each register gets a new instance, so no
                            // two entries in response.data are the same object.
                            DataUnion dataUnion;
                            for (int i = 0; i < MS20DataModel.CHANNEL_TOTALNUM_SNRINPUT; i++)
                            {
                                dataUnion = new DataUnion();
                                // Stored as signed: the cast keeps the bit pattern, so register
                                // value 65535 reaches the receiver as -1 and 32768 as -32768.
                                dataUnion.SHORT16_0 = (short)holding_register[i];
                                response.data.Add(dataUnion);
                            }
                            response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            // The response object is new on each pass and is not touched again
                            // after the event, so receivers can keep it.
                            response.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(response));

                            break;

                        //=========================================================================
                        case ENUM_COMMAND_MS20.GET_TEMPCALIB:
                            // Reads REG_ENGCALIB_TEMPNUM consecutive holding registers; the
                            // response carries them in register order, one unsigned value per
                            // entry.
                            holding_register = master.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress, MS20DataModel.REG_ENGCALIB_TEMP, MS20DataModel.REG_ENGCALIB_TEMPNUM);

                            for (int i = 0; i < MS20DataModel.REG_ENGCALIB_TEMPNUM; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = holding_register[i];
                                response.data.Add(dataUnion);
                            }
                            response.errorText = "读取温度校准成功";
                            response.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(response));

                            break;
                        case ENUM_COMMAND_MS20.SET_TEMPCALIB:
                            // The array length, not the request, fixes how many registers are
                            // written. If the request has fewer entries, the rest are sent as 0.
                            // If it has more, the copy throws before anything is sent, and the
                            // catch reports errorCode -1.
                            ushort[] holdingRegistersConfig = new ushort[MS20DataModel.REG_ENGCALIB_TEMPNUM];
                            IList<DataUnion> dataUnionList = request.data;
                            for (int i = 0; i < dataUnionList.Count; i++)
                            {
                                DataUnion value = dataUnionList[i];
                                holdingRegistersConfig[i] = value.USHORT16_0;
                            }
                            ushort startAddress = MS20DataModel.REG_ENGCALIB_TEMP;
                            // WriteMultipleRegisters (function 16) sends the whole block in one
                            // frame, starting at the given address.
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, holdingRegistersConfig);

                            response.errorText = "设置温度校准成功";
                            response.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(response));

                            break;
                        //=========================================================================
                        case ENUM_COMMAND_MS20.GET_AQPARAMTYPE:
                            // Reads two holding registers starting at REG_SNRUSRCFG_AQ0PARAMTYPE;
                            // the copy loop runs to REG_AQPARAMTYPE_NUM, which has to stay within
                            // those two registers.
                            holding_register = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                 MS20DataModel.REG_SNRUSRCFG_AQ0PARAMTYPE, MS20DataModel.REG_AQPARAMTYPE_NUM);

                            for (int i = 0; i < MS20DataModel.REG_AQPARAMTYPE_NUM; i++)
                            {
                                dataUnion = new DataUnion();

                                dataUnion.USHORT16_0 = holding_register[i];

                                response.data.Add(dataUnion);
                            }
                            response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(response));

                            break;
                        case ENUM_COMMAND_MS20.SET_AQPARAMTYPE:
                            // Fixed at two registers, the same range the GET case reads; missing
                            // entries are written as 0.
                            ushort[] holdingRegistersAqtype = new ushort[2];
                            dataUnionList = request.data;
                            for (int i = 0; i < dataUnionList.Count; i++)
                            {
                                DataUnion value = dataUnionList[i];
                                holdingRegistersAqtype[i] = value.USHORT16_0;
                            }

                            startAddress = MS20DataModel.REG_SNRUSRCFG_AQ0PARAMTYPE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, holdingRegistersAqtype);
                            response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            response.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(response));

                            break;
                        //=========================================================================
                        case ENUM_COMMAND_MS20.GET_EPCALIBSEG:
                            // The segment block is read whole from MBR_VWCUDF_SEG0, and
                            // SET_EPCALIBSEG writes back exactly this range, so a read-edit-write
                            // round trip keeps the layout.
                            holding_register = master.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress, MS20DataModel.MBR_VWCUDF_SEG0, MS20DataModel.MBR_VWCUDF_SEG_NUM);

                            for (int i = 0; i < MS20DataModel.MBR_VWCUDF_SEG_NUM; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = holding_register[i];
                                response.data.Add(dataUnion);
                            }
                            response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(response));

                            break;
                        case ENUM_COMMAND_MS20.SET_EPCALIBSEG:
                            // Block size is fixed by MBR_VWCUDF_SEG_NUM; short input is padded
                            // with 0, as in the other block writes.
                            ushort[] holdingRegistersEpCalibSeg = new ushort[MS20DataModel.MBR_VWCUDF_SEG_NUM];
                            dataUnionList = request.data;
                            for (int i = 0; i < dataUnionList.Count; i++)
                            {
                                DataUnion value = dataUnionList[i];
                                holdingRegistersEpCalibSeg[i] = value.USHORT16_0;
                            }
                            startAddress = MS20DataModel.MBR_VWCUDF_SEG0;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, holdingRegistersEpCalibSeg);

                            response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            response.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(response));

                            break;
                        //=========================================================================
                        case ENUM_COMMAND_MS20.GET_EPCALIBSEGCOFF:
                            // Coefficient block: MBR_VWCUDF_COFF_NUM unsigned registers starting
                            // at MBR_VWCUDF_COFF00.
                            holding_register = master.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress, MS20DataModel.MBR_VWCUDF_COFF00, MS20DataModel.MBR_VWCUDF_COFF_NUM);

                            for (int i = 0; i < MS20DataModel.MBR_VWCUDF_COFF_NUM; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = holding_register[i];
                                response.data.Add(dataUnion);
                            }
                            response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(response));

                            break;
                        case ENUM_COMMAND_MS20.SET_EPCALIBSEGCOFF:
                            // Sized by MBR_VWCUDF_COFF_NUM; unsupplied coefficients go out as 0.
                            ushort[] holdingRegistersEpCalibSegCoff = new ushort[MS20DataModel.MBR_VWCUDF_COFF_NUM];
                            dataUnionList = request.data;
                            for (int i = 0; i < dataUnionList.Count; i++)
                            {
                                DataUnion value = dataUnionList[i];
                                holdingRegistersEpCalibSegCoff[i] = value.USHORT16_0;
                            }
                            //使用新的数据结构进行写入 因为涉及到temp的调控，可能写入时间较长
                            int readtimeoutbak = master.Transport.ReadTimeout;
                            // The reply to this write is allowed 2000 ms instead of the configured
                            // timeout. The saved value is restored right after, so later requests
                            // use the normal timeout again.
                            master.Transport.ReadTimeout = 2000;
                            startAddress = MS20DataModel.MBR_VWCUDF_COFF00;
                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, holdingRegistersEpCalibSegCoff);
                            }
                            finally
                            {
                                master.Transport.ReadTimeout = readtimeoutbak;
                            }

                            response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            response.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(response));

                            break;
                        //=========================================================================
                        case ENUM_COMMAND_MS20.GET_FACTORYRAWAD:
                            // Reads MBR_FACTORYMEAS_NUM registers starting at
                            // MBR_FACTORYMEAS_MSFACTORYRAWAD and passes them on unscaled, as
                            // unsigned values.
                            holding_register = master.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress, MS20DataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD, MS20DataModel.MBR_FACTORYMEAS_NUM);

                            for (int i = 0; i < MS20DataModel.MBR_FACTORYMEAS_NUM; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = holding_register[i];
                                response.data.Add(dataUnion);
                            }
                            response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(response));

                            break;
                        //=========================================================================
                        case ENUM_COMMAND_MS20.GET_ENGCALIBAIR:
                            // This and the single-register GET cases that follow read one holding
                            // register and return it as the only entry of response.data.
                            holding_register = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                 MS20DataModel.MBR_ENGCALIB_AIR, (ushort)(1));

                            for (int i = 0; i < 1; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = holding_register[i];
                                response.data.Add(dataUnion);
                            }
                            response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(response));

                            break;
                        case ENUM_COMMAND_MS20.SET_ENGCALIBAIR:
                            // One-register writes still use function 16 with a one-element array
                            // rather than WriteSingleRegister. An empty request writes 0, and more
                            // than one entry makes the copy throw before sending.
                            ushort[] holdingRegistersAIR = new ushort[1];
                            dataUnionList = request.data;
                            for (int i = 0; i < dataUnionList.Count; i++)
                            {
                                DataUnion value = dataUnionList[i];
                                holdingRegistersAIR[i] = value.USHORT16_0;
                            }

                            startAddress = MS20DataModel.MBR_ENGCALIB_AIR;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, holdingRegistersAIR);

                            response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            response.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(response));

                            break;
                        //=========================================================================
                        case ENUM_COMMAND_MS20.GET_ENGCALIBWATER:
                            holding_register = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                 MS20DataModel.MBR_ENGCALIB_WATER, (ushort)(1));

                            for (int i = 0; i < 1; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = holding_register[i];
                                response.data.Add(dataUnion);
                            }
                            response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(response));

                            break;
                        case ENUM_COMMAND_MS20.SET_ENGCALIBWATER:
                            ushort[] holdingRegistersWATER = new ushort[1];
                            dataUnionList = request.data;
                            for (int i = 0; i < dataUnionList.Count; i++)
                            {
                                DataUnion value = dataUnionList[i];
                                holdingRegistersWATER[i] = value.USHORT16_0;
                            }

                            startAddress = MS20DataModel.MBR_ENGCALIB_WATER;
                            // Same one-register write as the air case, at MBR_ENGCALIB_WATER.
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, holdingRegistersWATER);

                            response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            response.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(response));

                            break;

                        //=========================================================================
                        case ENUM_COMMAND_MS20.GET_SENSORTYPE:
                            holding_register = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                 MS20DataModel.MBR_SENSORDEF_SENSORTYPE, (ushort)(1));

                            for (int i = 0; i < 1; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = holding_register[i];
                                response.data.Add(dataUnion);
                            }
                            response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(response));

                            break;
                        // The value is copied without checks; any limit on the sensor type is left
                        // to the caller or the device.
                        case ENUM_COMMAND_MS20.SET_SENSORTYPE:
                            ushort[] holdingRegistersTYPE = new ushort[1];
                            dataUnionList = request.data;
                            for (int i = 0; i < dataUnionList.Count; i++)
                            {
                                DataUnion value = dataUnionList[i];
                                holdingRegistersTYPE[i] = value.USHORT16_0;
                            }

                            startAddress = MS20DataModel.MBR_SENSORDEF_SENSORTYPE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, holdingRegistersTYPE);

                            response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            response.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(response));

                            break;

                        //=========================================================================
                        case ENUM_COMMAND_MS20.GET_OUTPUTTYPE:
                            holding_register = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                 MS20DataModel.MBR_SENSORDEF_OUTPUTTYPE, (ushort)(1));

                            for (int i = 0; i < 1; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = holding_register[i];
                                response.data.Add(dataUnion);
                            }
                            response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(response));

                            break;
                        // Same one-register pattern; only the first data entry can be sent without
                        // the copy throwing.
                        case ENUM_COMMAND_MS20.SET_OUTPUTTYPE:
                            ushort[] holdingRegistersOUTPUTTYPE = new ushort[1];
                            dataUnionList = request.data;
                            for (int i = 0; i < dataUnionList.Count; i++)
                            {
                                DataUnion value = dataUnionList[i];
                                holdingRegistersOUTPUTTYPE[i] = value.USHORT16_0;
                            }

                            startAddress = MS20DataModel.MBR_SENSORDEF_OUTPUTTYPE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, holdingRegistersOUTPUTTYPE);

                            response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            response.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(response));

                            break;
                        //=========================================================================
                        case ENUM_COMMAND_MS20.GET_MSUPPERRANGE:
                            holding_register = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                 MS20DataModel.MBR_SENSORDEF_MSUPPERRANGE, (ushort)(1));

                            for (int i = 0; i < 1; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = holding_register[i];
                                response.data.Add(dataUnion);
                            }
                            response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(response));

                            break;
                        // The upper range goes out as a raw unsigned register, with no scaling in
                        // this class.
                        case ENUM_COMMAND_MS20.SET_MSUPPERRANGE:
                            ushort[] holdingRegistersMSUPPERRANGE = new ushort[1];
                            dataUnionList = request.data;
                            for (int i = 0; i < dataUnionList.Count; i++)
                            {
                                DataUnion value = dataUnionList[i];
                                holdingRegistersMSUPPERRANGE[i] = value.USHORT16_0;
                            }

                            startAddress = MS20DataModel.MBR_SENSORDEF_MSUPPERRANGE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, holdingRegistersMSUPPERRANGE);

                            response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            response.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(response));

                            break;
                        //=========================================================================
                        case ENUM_COMMAND_MS20.GET_SOILTYPE:
                            holding_register = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                 MS20DataModel.MBR_SOILTYPE, (ushort)(1));

                            for (int i = 0; i < 1; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = holding_register[i];
                                response.data.Add(dataUnion);
                            }
                            response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(response));

                            break;
                        // Same one-register write pattern, at MBR_SOILTYPE.
                        case ENUM_COMMAND_MS20.SET_SOILTYPE:
                            ushort[] holdingRegistersSOILTYPE = new ushort[1];
                            dataUnionList = request.data;
                            for (int i = 0; i < dataUnionList.Count; i++)
                            {
                                DataUnion value = dataUnionList[i];
                                holdingRegistersSOILTYPE[i] = value.USHORT16_0;
                            }

                            startAddress = MS20DataModel.MBR_SOILTYPE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, holdingRegistersSOILTYPE);

                            response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            response.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(response));

                            break;
                        //=========================================================================
                        case ENUM_COMMAND_MS20.GET_USART:
                            // Reads the serial-settings block and hands the values on as signed
                            // 16-bit numbers, like the measurements; SET_USART writes them back
                            // through USHORT16_0.
                            holding_register = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                 MS20DataModel.MBR_USART_ADDRESS, MS20DataModel.MBR_USART_NUM);
                            for (int i = 0; i < MS20DataModel.MBR_USART_NUM; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.SHORT16_0 = (short)holding_register[i];
                                response.data.Add(dataUnion);
                            }
                            response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(response));

                            break;
                        case ENUM_COMMAND_MS20.SET_USART:
                            ushort[] holdingRegistersUsart = new ushort[MS20DataModel.MBR_USART_NUM];
                            dataUnionList = request.data;
                            // Unlike most writes, this loop is bounded by the register count, so
                            // request.data must hold at least MBR_USART_NUM entries. Fewer makes
                            // the indexer throw, which is reported through the catch; extra
                            // entries are ignored.
                            for (int i = 0; i < MS20DataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion value = dataUnionList[i];
                                holdingRegistersUsart[i] = value.USHORT16_0;
                            }

                            ushort startRegisterAddress = MS20DataModel.MBR_USART_ADDRESS;

                            // Both timeouts are saved and set to 1000 ms for this one write, then
                            // restored, so only the serial-settings write gets the fixed limit.
                            int timeoutwrite = master.Transport.WriteTimeout;
                            int timeoutread = master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRegisterAddress, holdingRegistersUsart);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = timeoutwrite;
                                master.Transport.ReadTimeout = timeoutread;
                            }

                            response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            response.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(response));

                            break;
                        //=========================================================================
                        case ENUM_COMMAND_MS20.GET_DEVICE_NAMEVERSION:
                            //  SENSOR INFO
                            holding_register = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                 MS20DataModel.MBR_DEVICE_MODULENAME1, MS20DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            // Name and version registers are returned as one signed 16-bit value
                            // per register; nothing here turns them into text.
                            for (int i = 0; i < MS20DataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.SHORT16_0 = (short)holding_register[i];
                                response.data.Add(dataUnion);
                            }
                            response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(response));

                            break;
                        case ENUM_COMMAND_MS20.GET_MODINFO:
                            //  SENSOR INFO
                            holding_register = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                 MS20DataModel.MBR_D_MODINFO_YYYY, MS20DataModel.MBR_D_MODINFO_NUM);
                            // Reads MBR_D_MODINFO_NUM signed values starting at
                            // MBR_D_MODINFO_YYYY; SET_MODINFO writes the same range back.
                            for (int i = 0; i < MS20DataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.SHORT16_0 = (short)holding_register[i];
                                response.data.Add(dataUnion);
                            }

                            response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(response));

                            break;

                        case ENUM_COMMAND_MS20.SET_MODINFO:
                            ushort[] holdingRegistersNameyear = new ushort[MS20DataModel.MBR_D_MODINFO_NUM];
                            dataUnionList = request.data;
                            // As in SET_USART, the register total sets the count, so request.data
                            // needs at least MBR_D_MODINFO_NUM entries.
                            for (int i = 0; i < MS20DataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion value = dataUnionList[i];
                                holdingRegistersNameyear[i] = value.USHORT16_0;
                            }

                            startRegisterAddress = MS20DataModel.MBR_D_MODINFO_YYYY;
                            // The locals declared in SET_USART are reused: C# scopes them to the
                            // whole switch block, so here they are assigned again rather than
                            // declared.
                            timeoutwrite = master.Transport.WriteTimeout;
                            timeoutread = master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRegisterAddress, holdingRegistersNameyear);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = timeoutwrite;
                                master.Transport.ReadTimeout = timeoutread;
                            }

                            response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            response.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(response));

                            break;
                        //=========================================================================

                        case ENUM_COMMAND_MS20.SET_DEBUGENABLE_PASSWORD:
                            // Password registers are written in one block starting at
                            // MBR_D_DEBUGENABLE_PASSWORD1; unsupplied entries go out as 0.
                            ushort[] holdingRegistersPass = new ushort[MS20DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                            dataUnionList = request.data;
                            for (int i = 0; i < dataUnionList.Count; i++)
                            {
                                DataUnion value = dataUnionList[i];
                                holdingRegistersPass[i] = value.USHORT16_0;
                            }

                            startRegisterAddress = MS20DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRegisterAddress, holdingRegistersPass);

                            response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            response.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(response));

                            break;
                        //=========================================================================
                        case ENUM_COMMAND_MS20.GET_DACCALIB:
                            // Reads every DAC calibration register starting at
                            // MBR_DACCALIBIDX_VLOT, as unsigned values.
                            holding_register = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                 MS20DataModel.MBR_DACCALIBIDX_VLOT, MS20DataModel.MBR_DACCALIBIDX_NUM);
                            dataUnion = new DataUnion();
                            for (int i = 0; i < MS20DataModel.MBR_DACCALIBIDX_NUM; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = holding_register[i];
                                response.data.Add(dataUnion);
                            }
                            response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(response));

                            break;
                        case ENUM_COMMAND_MS20.SET_DACCALIB:
                            ushort dacCalibValue;
                            dataUnionList = request.data;
                            dacCalibValue = dataUnionList[0].USHORT16_0;
                            // Writes one register with function 06 at the address the caller puts
                            // in request.startReference, not at a fixed constant, so the caller
                            // picks which calibration entry changes. Only the first data entry is
                            // used; an empty list throws before sending.
                            master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, request.startReference, dacCalibValue);

                            response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            response.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(response));

                            break;
                        //=========================================================================
                        case ENUM_COMMAND_MS20.GET_DACMODE:
                            // Reads the DAC mode block; SET_DACMODE writes only its first
                            // register.
                            holding_register = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                 MS20DataModel.MBR_DACMODE, MS20DataModel.MBR_DACMODE_NUM);
                            dataUnion = new DataUnion();
                            for (int i = 0; i < MS20DataModel.MBR_DACMODE_NUM; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = holding_register[i];
                                response.data.Add(dataUnion);
                            }
                            response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(response));

                            break;
                        case ENUM_COMMAND_MS20.SET_DACMODE:
                            ushort dacModeValue;
                            dataUnionList = request.data;
                            dacModeValue = dataUnionList[0].USHORT16_0;
                            // Unlike SET_DACCALIB, the address is fixed to MBR_DACMODE; again only
                            // the first data entry is sent.
                            master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, MS20DataModel.MBR_DACMODE, dacModeValue);

                            response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            response.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(response));

                            break;
                    }
                }
                catch (TimeoutException ex)
                {
                    // A transport timeout that survives the retries ends up here. errorCode stays
                    // -1, the text is the exception message with a leading space, and the loop
                    // moves on to the next request.
                    response.errorText = " " + ex.Message;
                    this.OnMessageSend(this, new MessageEventArgs(response));
                }
                catch (Exception ex)
                {
                    // Any other failure, such as a device exception reply or an index error from a
                    // short request.data, is reported the same way and does not stop the loop.
                    response.errorText = " " + ex.Message;
                    this.OnMessageSend(this, new MessageEventArgs(response));
                }

            }//while
            }
            finally
            {
            // Reached after the stop flag ends the loop, or when an exception leaves it; closing
            // releases the port so a later session can open it again.
            serialPort.Close();
            }
        }

        //Stop service
        public void RequestStop()
        {
            // Only sets the flag and returns without waiting. The port stays open until the
            // current request, including its timeout and retries, completes and DoWork reaches the
            // close.
            _shouldStop = true;
        }
    }
}
