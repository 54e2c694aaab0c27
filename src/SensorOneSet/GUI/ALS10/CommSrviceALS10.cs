/*
 * Runs the serial conversation with one Modbus RTU light sensor on a background thread. The window
 * fills two queues: one-shot user requests and a set of repeating poll requests, each keyed by a
 * command number. DoWork opens the port and then loops until RequestStop is called. On each pass
 * it takes the oldest user request, or else the next poll request in turn, maps its command to one
 * register read or write, and packs the registers into a response. Every response, success or
 * error, is raised through MessageSend on the worker thread. Both queues are shared with the
 * calling thread and are guarded by locks on each list's SyncRoot.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.IO.Ports;
using Modbus.Device;

namespace Com.DrasaRen.SensorOneSet.GUI.ALS10
{
    /// <summary>
    /// Holds one port configuration, two request lists and a stop flag, so one instance drives one
    /// device. DoWork is meant to run on one thread at a time, because the port and the round-robin
    /// index are locals of that call.
    /// </summary>
    public class CommSrviceALS10
    {
        ////////////////////////////////////////////////////////////////////////
        //variables
        //thread to send commands
        public Thread sendthread;

        //stop requested
        private volatile bool _shouldStop;

        /// <summary>
        /// Port name, line settings, timeout, retry count and slave address. DoWork reads them
        /// once, at its start, into the port and the Modbus transport, so changing this object
        /// later does not reach an already open port.
        /// </summary>
        private Common.DeviceCommParams deviceCommParams = null;

        /// <summary>
        /// One-shot requests, served first in first out. Each one is removed when it is taken, so
        /// it runs exactly once.
        /// </summary>
        private List<Common.CommRequest> listUserRequest = new List<Common.CommRequest>();
        /// <summary>
        /// Repeating poll requests. They are never removed here, so each one keeps running in turn
        /// for as long as the loop runs. AddCommonRequest keeps at most one entry per command.
        /// </summary>
        private List<Common.CommRequest> listCommonRequest = new List<Common.CommRequest>();

        //////////////////////////////////////////////////////////////////////
        //request queues filled by MainWindow
        public void AddUserRequest(Common.CommRequest commRequest)
        {
            // Locks the same SyncRoot object that DoWork locks before taking from this list, so an
            // add never lands between the count check and the removal there.
            lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
            {
                // The request is appended at the end, so it runs after every user request already
                // waiting.
                listUserRequest.Add(commRequest);
            }
        }
        /// <summary>
        /// Adds a poll request unless one with the same command is already queued. A later request
        /// with that command but different data is dropped, so the first request's data keeps being
        /// used on every pass.
        /// </summary>
        public void AddCommonRequest(Common.CommRequest commRequest)
        {
            // The duplicate search and the add share one lock, so two threads adding the same
            // command at once still leave a single entry.
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {
                //find duplicated command
                IList<Common.CommRequest> llist = listCommonRequest.Where(p => p.command == commRequest.command).ToList();
                // Where returns an empty sequence rather than null when nothing matches, so the
                // Count check is what decides. Example: with GET_MEASVALUE already queued, a
                // second GET_MEASVALUE finds one match and is ignored.
                if (llist == null || llist.Count == 0)
                {
                    // Appending only, never inserting, keeps the positions of existing entries
                    // fixed, which the round-robin index in DoWork relies on.
                    listCommonRequest.Add(commRequest);
                }
            }
        }

        ////////////////////////////////////////////////////////////////////
        //defined for communication with MainWindow
        #region functions_CommunicationWithMainWindow
        //delegate
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);

        //event
        public event MessageEventHandler MessageSend;

        //function to send parent
        public void OnMessageSend(Object sender, MessageEventArgs e)
        {
            // Handlers run synchronously on the calling thread, which in DoWork is the worker
            // thread. A Windows Forms handler therefore has to marshal to the UI thread before
            // touching controls, and a slow handler delays the next request.
            if (MessageSend != null)
                MessageSend(sender, e);
        }

        ////////////////////////////////////////////////////////////////////
        //public function
        //constructor function
        public CommSrviceALS10(Common.DeviceCommParams deviceCommParams)
        {
            // Only stores the parameters; the port is opened later, when DoWork runs.
            this.deviceCommParams = deviceCommParams;
        }

        //worker loop
        public void DoWork()
        {
            //---------------------------------------------------------
            SerialPort port = null;
            // The port is created on the worker thread at the start of DoWork, from the stored
            // parameters.
            port = new System.IO.Ports.SerialPort(deviceCommParams.commPort);
            port.BaudRate = deviceCommParams.commBaudrate;
            port.DataBits = deviceCommParams.commDatabits;
            port.Parity = deviceCommParams.commParity;
            port.StopBits = deviceCommParams.commStopbits;
            // The port is opened once per DoWork call, stays open across all requests, and is
            // closed only after the loop ends.
            port.Open();
            try
            {
            // Wraps the open port in an RTU master. Every read and write below sends one request
            // frame with a CRC and waits for the reply on this same port.
            IModbusSerialMaster iModbusSerialMaster = ModbusSerialMaster.CreateRtu(port);
            // Time in milliseconds to wait for each reply. With Retries also set, one failing
            // request can hold the loop for about the timeout multiplied by the number of attempts
            // before an exception reaches the catch blocks below.
            iModbusSerialMaster.Transport.ReadTimeout = deviceCommParams.commTimeout;
            iModbusSerialMaster.Transport.Retries = deviceCommParams.commRetryCount;
            // Pause of 50 ms between attempts. Example: with 2 retries, a silent device costs
            // three timeouts plus two 50 ms pauses per request.
            iModbusSerialMaster.Transport.WaitToRetryMilliseconds = 50;
            // Position of the next poll request. It is local to this call, so polling starts again
            // at the first entry each time DoWork is entered.
            int idxCommon = 0;
            //---------------------------------------------------------
            //running until stop requested
            while (!_shouldStop)
            {
                //-----------------------------------------------------
                ushort[] dataValue = null;

                //-----------------------------------------------------
                //Get request according to the RequestList
                Common.CommRequest commRequest = null;
                // User requests take priority: a poll request is used only when this queue is
                // empty on this pass.
                lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
                {
                    // The count check and the removal below sit inside one lock, so another thread
                    // cannot change the list between them.
                    if (listUserRequest.Count > 0)
                    {
                        // Taking index 0 and then removing it gives first-in, first-out order.
                        commRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }
                // Polling is used only when no user request was taken on this pass.
                if (commRequest == null)
                {
                    // The poll list has its own lock, separate from the user list, so adding a
                    // poll request never waits on the user queue.
                    lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Round robin over the poll list. With three entries, successive
                            // passes pick 0, 1, 2, 0, 1 and so on. AddCommonRequest only appends,
                            // so the stored index is always below Count when it is read here. An
                            // entry appended later joins the rotation when the index reaches its
                            // position.
                            commRequest = listCommonRequest[idxCommon];
                            ++idxCommon;
                            // Wraps back to the first entry after the last one. With a single
                            // entry, idxCommon is reset to 0 on every pass.
                            if (idxCommon >= listCommonRequest.Count)
                            {
                                idxCommon = 0;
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

                //-----------------------------------------------------
                //select command to execute
                Common.CommResponse commResponse = new Common.CommResponse();
                // The response carries the request's command so the receiver can match it to what
                // was asked.
                commResponse.command = commRequest.command;
                // -1 marks failure. Each successful case sets 0 just before raising its event, so
                // a response sent from a catch block keeps -1.
                commResponse.errorCode = -1;
                // Everything from the switch onward runs inside this try, so a failed request is
                // reported and the loop goes on to the next pass.
                try
                {
                    // Each command maps to one register block. Reads use function 3 (holding
                    // registers) or function 4 (input registers); multi-word writes use function
                    // 16 and single-word writes use function 6. Every call is addressed to the low
                    // 8 bits of modbusAddress, because of the byte cast.
                    switch ((ENUM_COMMAND_ALS10)commRequest.command)
                    {
                        //---------------------------------------------
                        //get meas value
                        case ENUM_COMMAND_ALS10.GET_MEASVALUE:
                            // The measurement values are input registers and are the only block
                            // read with function 4; every other block is holding registers.
                            dataValue = iModbusSerialMaster.ReadInputRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                ALS10DataModel.REG_MEAS_LUXHI,
                                ALS10DataModel.REG_MEAS_NUM);
                            Common.DataUnion dataUnion_GetValue = new Common.DataUnion();
                            // One response entry per register, in register order, starting at
                            // REG_MEAS_LUXHI.
                            for (int i = 0; i < ALS10DataModel.REG_MEAS_NUM; i++)
                            {
                                dataUnion_GetValue = new Common.DataUnion();
                                // The unsigned register is reinterpreted as signed, so 65535
                                // arrives as -1 and 32768 as -32768. The receiver reads SHORT16_0
                                // for this command.
                                dataUnion_GetValue.SHORT16_0 = (short)dataValue[i];
                                commResponse.data.Add(dataUnion_GetValue);
                            }
                            // The success text is looked up by resource key, so its wording
                            // depends on the application's resources and current culture.
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            // One event per read, carrying REG_MEAS_NUM entries.
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                                
                        //---------------------------------------------           
                        case ENUM_COMMAND_ALS10.GET_FACTORYRAWAD:
                            // The factory raw A/D block is read from holding registers and kept
                            // unsigned, unlike the measurement block.
                            dataValue = iModbusSerialMaster.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                ALS10DataModel.MBR_FACTORYMEAS_MSFACTORYRAWADHI,
                                ALS10DataModel.MBR_FACTORYMEAS_NUM);
                            Common.DataUnion dataUnion_GetFactoryRawAd = new Common.DataUnion();
                            for (int i = 0; i < ALS10DataModel.MBR_FACTORYMEAS_NUM; i++)
                            {
                                dataUnion_GetFactoryRawAd = new Common.DataUnion();
                                // Stored in USHORT16_0 without a cast, so 65535 stays 65535.
                                dataUnion_GetFactoryRawAd.USHORT16_0 = dataValue[i];
                                commResponse.data.Add(dataUnion_GetFactoryRawAd);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        //---------------------------------------------           
                        case ENUM_COMMAND_ALS10.GET_ENGCALIB_ACTUALVALUELO:
                            // Reads a two-register value starting at this address.
                            dataValue = iModbusSerialMaster.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                ALS10DataModel.REG_ENGCALIB_ACTUALVALUELO,
                                2);
                            Common.DataUnion dataUnion_GetEngCalib_ActualValueLo = new Common.DataUnion();
                            dataUnion_GetEngCalib_ActualValueLo = new Common.DataUnion();
                            // The two registers are swapped into one entry: the second register
                            // goes to USHORT16_0 and the first to USHORT16_1. Example: registers
                            // [0x0001, 0x0002] give USHORT16_0 = 0x0002 and USHORT16_1 = 0x0001.
                            // The three other two-word calibration reads below use the same order.
                            dataUnion_GetEngCalib_ActualValueLo.USHORT16_0 = dataValue[1];
                            dataUnion_GetEngCalib_ActualValueLo.USHORT16_1 = dataValue[0];
                            commResponse.data.Add(dataUnion_GetEngCalib_ActualValueLo);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        //---------------------------------------------           
                        case ENUM_COMMAND_ALS10.SET_ENGCALIB_ACTUALVALUELO:
                            // Fixed two-word buffer. Entries missing from the request stay 0 and
                            // are written as 0. A request with more than two entries throws
                            // IndexOutOfRangeException, which the general catch reports, and
                            // nothing is written.
                            ushort[] dataSetEngCalib_ActualValueLo = new ushort[2];
                            IList<Common.DataUnion> dataSetEngCalib_ActualValueLo_List = commRequest.data;
                            // Each request entry supplies one register from its USHORT16_0, in
                            // list order, so entry 0 goes to the start address. The words are not
                            // swapped here the way the read above swaps them, so the caller sets
                            // their order.
                            for (int i = 0; i < dataSetEngCalib_ActualValueLo_List.Count; i++)
                            {
                                Common.DataUnion data = dataSetEngCalib_ActualValueLo_List[i];
                                dataSetEngCalib_ActualValueLo[i] = data.USHORT16_0;
                            }
                            ushort startReference_SetEngCalib_ActualValueLo = ALS10DataModel.REG_ENGCALIB_ACTUALVALUELO;
                            // A single function-16 frame writes both registers together.
                            iModbusSerialMaster.WriteMultipleRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                startReference_SetEngCalib_ActualValueLo,
                                dataSetEngCalib_ActualValueLo);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        //---------------------------------------------           
                        case ENUM_COMMAND_ALS10.GET_ENGCALIB_EXPECTEDVALUELO:
                            // Same two-word read and swap as for the actual low value, at the
                            // expected-low address.
                            dataValue = iModbusSerialMaster.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                ALS10DataModel.REG_ENGCALIB_EXPECTEDVALUELO,
                                2);
                            Common.DataUnion dataUnion_GetEngCalib_ExpectedValueLo = new Common.DataUnion();
                            dataUnion_GetEngCalib_ExpectedValueLo = new Common.DataUnion();
                            // Same swap: the register at the higher address goes into USHORT16_0.
                            dataUnion_GetEngCalib_ExpectedValueLo.USHORT16_0 = dataValue[1];
                            dataUnion_GetEngCalib_ExpectedValueLo.USHORT16_1 = dataValue[0];
                            commResponse.data.Add(dataUnion_GetEngCalib_ExpectedValueLo);

                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        //---------------------------------------------           
                        case ENUM_COMMAND_ALS10.SET_ENGCALIB_EXPECTEDVALUELO:
                            // Same packing as the actual-low write: up to two entries, one
                            // USHORT16_0 each, unswapped.
                            ushort[] dataSetEngCalib_ExpectedValueLo = new ushort[2];
                            IList<Common.DataUnion> dataSetEngCalib_ExpectedValueLo_List = commRequest.data;
                            for (int i = 0; i < dataSetEngCalib_ExpectedValueLo_List.Count; i++)
                            {
                                Common.DataUnion data = dataSetEngCalib_ExpectedValueLo_List[i];
                                dataSetEngCalib_ExpectedValueLo[i] = data.USHORT16_0;
                            }
                            ushort startReference_SetEngCalib_ExpectedValueLo = ALS10DataModel.REG_ENGCALIB_EXPECTEDVALUELO;
                            iModbusSerialMaster.WriteMultipleRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                startReference_SetEngCalib_ExpectedValueLo,
                                dataSetEngCalib_ExpectedValueLo);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        //---------------------------------------------           
                        case ENUM_COMMAND_ALS10.GET_ENGCALIB_ACTUALVALUEHI:
                            // Two-word read for the actual high calibration point.
                            dataValue = iModbusSerialMaster.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                ALS10DataModel.REG_ENGCALIB_ACTUALVALUEHI,
                                2);
                            Common.DataUnion dataUnion_GetEngCalib_ActualValueHi = new Common.DataUnion();
                            dataUnion_GetEngCalib_ActualValueHi = new Common.DataUnion();
                            // Same swap again: the second register goes into USHORT16_0.
                            dataUnion_GetEngCalib_ActualValueHi.USHORT16_0 = dataValue[1];
                            dataUnion_GetEngCalib_ActualValueHi.USHORT16_1 = dataValue[0];
                            commResponse.data.Add(dataUnion_GetEngCalib_ActualValueHi);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        //---------------------------------------------           
                        case ENUM_COMMAND_ALS10.SET_ENGCALIB_ACTUALVALUEHI:
                            // Same two-word write layout, at the actual-high address.
                            ushort[] dataSetEngCalib_ActualValueHi = new ushort[2];
                            IList<Common.DataUnion> dataSetEngCalib_ActualValueHi_List = commRequest.data;
                            for (int i = 0; i < dataSetEngCalib_ActualValueHi_List.Count; i++)
                            {
                                Common.DataUnion data = dataSetEngCalib_ActualValueHi_List[i];
                                dataSetEngCalib_ActualValueHi[i] = data.USHORT16_0;
                            }
                            ushort startReference_dataSetEngCalib_ActualValueHi = ALS10DataModel.REG_ENGCALIB_ACTUALVALUEHI;
                            iModbusSerialMaster.WriteMultipleRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                startReference_dataSetEngCalib_ActualValueHi,
                                dataSetEngCalib_ActualValueHi);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        //---------------------------------------------           
                        case ENUM_COMMAND_ALS10.GET_ENGCALIB_EXPECTEDVALUEHI:
                            // Two-word read at the expected-high address, swapped like the other
                            // calibration reads.
                            dataValue = iModbusSerialMaster.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                ALS10DataModel.REG_ENGCALIB_EXPECTEDVALUEHI,
                                2);
                            Common.DataUnion dataUnion_GetEngCalib_ExpectedValueHi = new Common.DataUnion();
                            dataUnion_GetEngCalib_ExpectedValueHi = new Common.DataUnion();
                            dataUnion_GetEngCalib_ExpectedValueHi.USHORT16_0 = dataValue[1];
                            dataUnion_GetEngCalib_ExpectedValueHi.USHORT16_1 = dataValue[0];
                            commResponse.data.Add(dataUnion_GetEngCalib_ExpectedValueHi);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        //---------------------------------------------           
                        case ENUM_COMMAND_ALS10.SET_ENGCALIB_EXPECTEDVALUEHI:
                            // Two-word write at the expected-high address. The four calibration
                            // writes differ only in their start address.
                            ushort[] dataSetEngCalib_ExpectedValueHi = new ushort[2];
                            IList<Common.DataUnion> dataSetEngCalib_ExpectedValueHi_List = commRequest.data;
                            for (int i = 0; i < dataSetEngCalib_ExpectedValueHi_List.Count; i++)
                            {
                                Common.DataUnion data = dataSetEngCalib_ExpectedValueHi_List[i];
                                dataSetEngCalib_ExpectedValueHi[i] = data.USHORT16_0;
                            }
                            ushort startReference_SetEngCalib_ExpectedValueHi = ALS10DataModel.REG_ENGCALIB_EXPECTEDVALUEHI;
                            iModbusSerialMaster.WriteMultipleRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                startReference_SetEngCalib_ExpectedValueHi,
                                dataSetEngCalib_ExpectedValueHi);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        //---------------------------------------------           
                        case ENUM_COMMAND_ALS10.GET_SENSORTYPE:
                            // Reads a single holding register.
                            dataValue = iModbusSerialMaster.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                ALS10DataModel.MBR_SENSORDEF_SENSORTYPE,
                                1);
                            Common.DataUnion dataUnion_GetSensorType = new Common.DataUnion();
                            // The loop makes one pass, so the response holds exactly one entry.
                            for (int i = 0; i < 1; i++)
                            {
                                dataUnion_GetSensorType = new Common.DataUnion();
                                dataUnion_GetSensorType.USHORT16_0 = dataValue[i];
                                commResponse.data.Add(dataUnion_GetSensorType);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        //---------------------------------------------           
                        case ENUM_COMMAND_ALS10.SET_SENSORTYPE:
                            // One-word buffer. Only the first entry is sent, an empty list writes
                            // 0, and a second entry throws before anything is written.
                            ushort[] dataSetSensorType = new ushort[1];
                            IList<Common.DataUnion> dataSetSensorType_List = commRequest.data;
                            for (int i = 0; i < dataSetSensorType_List.Count; i++)
                            {
                                Common.DataUnion data = dataSetSensorType_List[i];
                                dataSetSensorType[i] = data.USHORT16_0;
                            }
                            ushort startReference_dataSetSensorType = ALS10DataModel.MBR_SENSORDEF_SENSORTYPE;
                            iModbusSerialMaster.WriteMultipleRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                startReference_dataSetSensorType,
                                dataSetSensorType);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        
                        //---------------------------------------------           
                        case ENUM_COMMAND_ALS10.GET_OUTPUTTYPE:
                            // Output type is one holding register, read the same way as the sensor
                            // type.
                            dataValue = iModbusSerialMaster.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                ALS10DataModel.MBR_SENSORDEF_OUTPUTTYPE,
                                1);
                            Common.DataUnion dataUnion_GetOutputType = new Common.DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                dataUnion_GetOutputType = new Common.DataUnion();
                                dataUnion_GetOutputType.USHORT16_0 = dataValue[i];
                                commResponse.data.Add(dataUnion_GetOutputType);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        //---------------------------------------------           
                        case ENUM_COMMAND_ALS10.SET_OUTPUTTYPE:
                            // A one-word write sent with function 16 rather than function 6, with
                            // the same one-entry limit as SET_SENSORTYPE.
                            ushort[] dataSetOutputType = new ushort[1];
                            IList<Common.DataUnion> dataSetOutputType_List = commRequest.data;
                            for (int i = 0; i < dataSetOutputType_List.Count; i++)
                            {
                                Common.DataUnion data = dataSetOutputType_List[i];
                                dataSetOutputType[i] = data.USHORT16_0;
                            }
                            ushort startReference_dataSetOutputType = ALS10DataModel.MBR_SENSORDEF_OUTPUTTYPE;
                            iModbusSerialMaster.WriteMultipleRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                startReference_dataSetOutputType,
                                dataSetOutputType);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        //---------------------------------------------           
                        case ENUM_COMMAND_ALS10.GET_MSUPPERRANGE:
                            // Upper range is one register, returned unsigned.
                            dataValue = iModbusSerialMaster.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                ALS10DataModel.MBR_SENSORDEF_MSUPPERRANGE,
                                1);
                            Common.DataUnion dataUnion_GetMSUpperRange = new Common.DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                dataUnion_GetMSUpperRange = new Common.DataUnion();
                                dataUnion_GetMSUpperRange.USHORT16_0 = dataValue[i];
                                commResponse.data.Add(dataUnion_GetMSUpperRange);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        //---------------------------------------------           
                        case ENUM_COMMAND_ALS10.SET_MSUPPERRANGE:
                            // One-word range write, packed the same way as the type writes.
                            ushort[] dataSetMSUpperRange = new ushort[1];
                            IList<Common.DataUnion> dataSetMSUpperRange_List = commRequest.data;
                            for (int i = 0; i < dataSetMSUpperRange_List.Count; i++)
                            {
                                Common.DataUnion data = dataSetMSUpperRange_List[i];
                                dataSetMSUpperRange[i] = data.USHORT16_0;
                            }
                            ushort startReference_dataSetMSUpperRange = ALS10DataModel.MBR_SENSORDEF_MSUPPERRANGE;
                            iModbusSerialMaster.WriteMultipleRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                startReference_dataSetMSUpperRange,
                                dataSetMSUpperRange);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        
                        //---------------------------------------------           
                        case ENUM_COMMAND_ALS10.GET_SOILTYPE:
                            // One register at MBR_SOILTYPE, returned unsigned.
                            dataValue = iModbusSerialMaster.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                ALS10DataModel.MBR_SOILTYPE,
                                1);
                            Common.DataUnion dataUnion_GetSoilType = new Common.DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                dataUnion_GetSoilType = new Common.DataUnion();
                                dataUnion_GetSoilType.USHORT16_0 = dataValue[i];
                                commResponse.data.Add(dataUnion_GetSoilType);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        //---------------------------------------------           
                        case ENUM_COMMAND_ALS10.SET_SOILTYPE:
                            // One-word write to MBR_SOILTYPE, taking only the first entry.
                            ushort[] dataSetSoilType = new ushort[1];
                            IList<Common.DataUnion> dataSetSoilType_List = commRequest.data;
                            for (int i = 0; i < dataSetSoilType_List.Count; i++)
                            {
                                Common.DataUnion data = dataSetSoilType_List[i];
                                dataSetSoilType[i] = data.USHORT16_0;
                            }
                            ushort startReference_dataSetSoilType = ALS10DataModel.MBR_SOILTYPE;
                            iModbusSerialMaster.WriteMultipleRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                startReference_dataSetSoilType,
                                dataSetSoilType);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        //---------------------------------------------           
                        case ENUM_COMMAND_ALS10.GET_USART:
                            // Reads the whole block of communication settings, starting at
                            // MBR_USART_ADDRESS, in one frame.
                            dataValue = iModbusSerialMaster.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                ALS10DataModel.MBR_USART_ADDRESS,
                                ALS10DataModel.MBR_USART_NUM);
                            for (int i = 0; i < ALS10DataModel.MBR_USART_NUM; i++)
                            {
                                Common.DataUnion dataUnion_GetCommunication = new Common.DataUnion();
                                // Each register becomes one signed entry, in the same order as the
                                // block.
                                dataUnion_GetCommunication.SHORT16_0 = (short)dataValue[i];
                                commResponse.data.Add(dataUnion_GetCommunication);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        //---------------------------------------------           
                        case ENUM_COMMAND_ALS10.SET_USART:
                            // Buffer sized to the full communication block, so all of its
                            // registers are written together.
                            ushort[] dataSetCommunication = new ushort[ALS10DataModel.MBR_USART_NUM];
                            IList<Common.DataUnion> dataSetCommunication_List = commRequest.data;
                            // This loop runs to MBR_USART_NUM, not to the request's Count. A
                            // shorter list throws ArgumentOutOfRangeException and nothing is sent;
                            // extra entries are ignored.
                            for (int i = 0; i < ALS10DataModel.MBR_USART_NUM; i++)
                            {
                                Common.DataUnion data = dataSetCommunication_List[i];
                                dataSetCommunication[i] = data.USHORT16_0;
                            }
                            ushort startReference_dataSetCommunication = ALS10DataModel.MBR_USART_ADDRESS;

                            // Saves the current timeouts so they can be restored after this one
                            // write.
                            int backup_WriteTimeout = iModbusSerialMaster.Transport.WriteTimeout;
                            int backup_ReadTimeout = iModbusSerialMaster.Transport.ReadTimeout;
                            // Both timeouts are set to 1000 ms for this one write, whatever
                            // commTimeout is configured.
                            iModbusSerialMaster.Transport.WriteTimeout = 1000;
                            iModbusSerialMaster.Transport.ReadTimeout = 1000;
                            try
                            {
                                iModbusSerialMaster.WriteMultipleRegisters(
                                    (byte)deviceCommParams.modbusAddress,
                                    startReference_dataSetCommunication,
                                    dataSetCommunication);
                            }
                            finally
                            {
                                // Restores the saved timeouts, so later requests use commTimeout
                                // again.
                                iModbusSerialMaster.Transport.WriteTimeout = backup_WriteTimeout;
                                iModbusSerialMaster.Transport.ReadTimeout = backup_ReadTimeout;
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            // The open port keeps the settings it was opened with; this write does
                            // not update deviceCommParams.
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        //---------------------------------------------           
                        case ENUM_COMMAND_ALS10.GET_USARTADDRESSSWITCH:
                            // Reads a single register into one signed entry, without a loop.
                            dataValue = iModbusSerialMaster.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                ALS10DataModel.MBR_USART_SWITCHADDRESS,
                                1);
                            Common.DataUnion dataUnion_GetUSartAddressSwitch = new Common.DataUnion();
                            // Index 0 is the only register requested, so it is the only one read.
                            dataUnion_GetUSartAddressSwitch.SHORT16_0 = (short)dataValue[0];
                            commResponse.data.Add(dataUnion_GetUSartAddressSwitch);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                            
                        //---------------------------------------------           
                        //get version information
                        case ENUM_COMMAND_ALS10.GET_DEVICE_NAMEVERSION:
                            // Name and version registers are read as one block and returned one
                            // entry per register; turning them into text is left to the receiver.
                            dataValue = iModbusSerialMaster.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                ALS10DataModel.MBR_DEVICE_MODULENAME1,
                                ALS10DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            for (int i = 0; i < ALS10DataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                            {
                                Common.DataUnion dataUnion_GetModuleName1 = new Common.DataUnion();
                                // Each register is cast to short, so a word above 32767 arrives
                                // negative and the receiver must undo the cast.
                                dataUnion_GetModuleName1.SHORT16_0 = (short)dataValue[i];
                                commResponse.data.Add(dataUnion_GetModuleName1);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        
                        //---------------------------------------------           
                        //get module information
                        case ENUM_COMMAND_ALS10.GET_MODINFO:
                            // Module information block starting at MBR_D_MODINFO_YYYY, read in one
                            // frame.
                            dataValue = iModbusSerialMaster.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                ALS10DataModel.MBR_D_MODINFO_YYYY,
                                ALS10DataModel.MBR_D_MODINFO_NUM);
                            for (int i = 0; i < ALS10DataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                Common.DataUnion dataUnion_Mod = new Common.DataUnion();
                                // One signed entry per register, in block order.
                                dataUnion_Mod.SHORT16_0 = (short)dataValue[i];
                                commResponse.data.Add(dataUnion_Mod);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                            
                        //---------------------------------------------   
                        case ENUM_COMMAND_ALS10.SET_MODINFO:
                            // As with SET_USART, the request must supply at least
                            // MBR_D_MODINFO_NUM entries: fewer throws before the write, and extras
                            // are ignored.
                            ushort[] dataSendMod = new ushort[ALS10DataModel.MBR_D_MODINFO_NUM];
                            IList<Common.DataUnion> dataListMod = commRequest.data;
                            for (int i = 0; i < ALS10DataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                Common.DataUnion data = dataListMod[i];
                                // Only USHORT16_0 of each entry is sent, one register per entry.
                                dataSendMod[i] = data.USHORT16_0;
                            }
                            ushort startReference_mod = ALS10DataModel.MBR_D_MODINFO_YYYY;

                            // The same 1000 ms override used for SET_USART is applied around this
                            // write and restored after it. The trailing underscore keeps these
                            // names distinct, because every case shares the switch's scope.
                            int backup_WriteTimeout_ = iModbusSerialMaster.Transport.WriteTimeout;
                            int backup_ReadTimeout_ = iModbusSerialMaster.Transport.ReadTimeout;
                            iModbusSerialMaster.Transport.WriteTimeout = 1000;
                            iModbusSerialMaster.Transport.ReadTimeout = 1000;
                            try
                            {
                                iModbusSerialMaster.WriteMultipleRegisters(
                                    (byte)deviceCommParams.modbusAddress,
                                    startReference_mod,
                                    dataSendMod);
                            }
                            finally
                            {
                                iModbusSerialMaster.Transport.WriteTimeout = backup_WriteTimeout_;
                                iModbusSerialMaster.Transport.ReadTimeout = backup_ReadTimeout_;
                            }

                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        //---------------------------------------------           
                        case ENUM_COMMAND_ALS10.SET_DEBUGENABLE_PASSWORD:
                            // Buffer sized to MBR_D_DEBUGENABLE_PASSWORD_NUM. Fewer entries leave
                            // zeros in the remaining words, and more entries throw before anything
                            // is written.
                            ushort[] dataDebugEnable_Password = new ushort[ALS10DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                            IList<Common.DataUnion> dataDebugEnable_Password_List = commRequest.data;
                            for (int i = 0; i < dataDebugEnable_Password_List.Count; i++)
                            {
                                Common.DataUnion data = dataDebugEnable_Password_List[i];
                                dataDebugEnable_Password[i] = data.USHORT16_0;
                            }
                            // The write starts at the first password register and covers the whole
                            // buffer in one frame.
                            ushort startReference_dataDebugEnable_Password = ALS10DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                            iModbusSerialMaster.WriteMultipleRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                startReference_dataDebugEnable_Password,
                                dataDebugEnable_Password);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        //---------------------------------------------
                        //get DAC calibration
                        case ENUM_COMMAND_ALS10.GET_DACCALIB:
                            // DAC calibration block, returned as unsigned entries in register
                            // order.
                            dataValue = iModbusSerialMaster.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                ALS10DataModel.MBR_DACCALIBIDX_VLOT,
                                ALS10DataModel.MBR_DACCALIBIDX_NUM);
                            Common.DataUnion dataUnion_GetDACCalib = new Common.DataUnion();
                            for (int i = 0; i < ALS10DataModel.MBR_DACCALIBIDX_NUM; i++)
                            {
                                dataUnion_GetDACCalib = new Common.DataUnion();
                                // Kept unsigned in USHORT16_0, one entry per register.
                                dataUnion_GetDACCalib.USHORT16_0 = dataValue[i];
                                commResponse.data.Add(dataUnion_GetDACCalib);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        //---------------------------------------------
                        //set DAC calibration
                        case ENUM_COMMAND_ALS10.SET_DACCALIB:
                            // Writes one register only, at the address carried in the request's
                            // startReference rather than a fixed constant, so the caller chooses
                            // which calibration register is set.
                            ushort dataDACCalib;
                            IList<Common.DataUnion> dataDACCalib_List = commRequest.data;
                            // Only the first entry is used. An empty list throws
                            // ArgumentOutOfRangeException, which the general catch reports.
                            dataDACCalib = (ushort)dataDACCalib_List[0].USHORT16_0;
                            // Function 6, a single-register write, so this command's reply echoes
                            // only this one register.
                            iModbusSerialMaster.WriteSingleRegister(
                                (byte)deviceCommParams.modbusAddress,
                                commRequest.startReference,
                                dataDACCalib);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        //---------------------------------------------           
                        //get DAC mode
                        case ENUM_COMMAND_ALS10.GET_DACMODE:
                            // DAC mode block, returned as unsigned entries.
                            dataValue = iModbusSerialMaster.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                ALS10DataModel.MBR_DACMODE,
                                ALS10DataModel.MBR_DACMODE_NUM);
                            Common.DataUnion dataUnion_GetDACMode = new Common.DataUnion();
                            for (int i = 0; i < ALS10DataModel.MBR_DACMODE_NUM; i++)
                            {
                                dataUnion_GetDACMode = new Common.DataUnion();
                                // One USHORT16_0 entry per register read.
                                dataUnion_GetDACMode.USHORT16_0 = dataValue[i];
                                commResponse.data.Add(dataUnion_GetDACMode);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        //---------------------------------------------           
                        //set DAC mode
                        case ENUM_COMMAND_ALS10.SET_DACMODE:
                            // Holds the value to write: the first entry's USHORT16_0, sent with
                            // function 6 to the fixed MBR_DACMODE register.
                            ushort data_GetDACMode;
                            IList<Common.DataUnion> data_GetDACMode_List = commRequest.data;
                            data_GetDACMode = (ushort)data_GetDACMode_List[0].USHORT16_0;
                            iModbusSerialMaster.WriteSingleRegister(
                                (byte)deviceCommParams.modbusAddress,
                                ALS10DataModel.MBR_DACMODE,
                                data_GetDACMode);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        
                        //---------------------------------------------           
                        //get lux amplification
                        case ENUM_COMMAND_ALS10.GET_LUXAMP:
                            // Lux amplification is read from a holding register, although the
                            // measurement block above is read from input registers.
                            dataValue = iModbusSerialMaster.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                ALS10DataModel.REG_MEAS_LUXAMP,
                                1);
                            Common.DataUnion dataUnion_GetExtraLuxAmp = new Common.DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                dataUnion_GetExtraLuxAmp = new Common.DataUnion();
                                dataUnion_GetExtraLuxAmp.USHORT16_0 = dataValue[i];
                                commResponse.data.Add(dataUnion_GetExtraLuxAmp);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        //---------------------------------------------
                        //set lux amplification
                        case ENUM_COMMAND_ALS10.SET_LUXAMP:
                            // Takes only the first entry and writes it with function 6 to
                            // REG_MEAS_LUXAMP. An empty list throws and is reported through the
                            // general catch.
                            ushort dataSetExtraLuxAmp;
                            IList<Common.DataUnion> dataSetExtraLuxAmp_List = commRequest.data;
                            dataSetExtraLuxAmp = (ushort)dataSetExtraLuxAmp_List[0].USHORT16_0;
                            iModbusSerialMaster.WriteSingleRegister(
                                (byte)deviceCommParams.modbusAddress,
                                ALS10DataModel.REG_MEAS_LUXAMP,
                                dataSetExtraLuxAmp);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        //---------------------------------------------           
                    default:
                            // A command with no matching case raises no event, so the receiver
                            // gets no reply for it.
                            break;
                    }
                }
                catch (TimeoutException te)
                {
                    // A reply timeout that outlasts all retries lands here. The message is
                    // prefixed with a space, errorCode stays -1, and the response has no data,
                    // because data is added only after a read succeeds.
                    commResponse.errorText = " " + te.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (Exception ex)
                {
                    // Any other failure is reported the same way, such as a Modbus exception reply
                    // or a bad index into the request data. The loop then carries on with the next
                    // pass.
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
            // Reached after RequestStop, or when an exception leaves the loop. The flag is checked
            // once per pass, so a request already in progress finishes before the port closes.
            port.Close();
            }
        }
        //-----------------------------------------------------------------
        public void RequestStop()
        {
            // The field is volatile, so the worker sees this write at its next loop check. Nothing
            // here waits for the loop to finish or for the port to close.
            _shouldStop = true;
        }
        #endregion
        ////////////////////////////////////////////////////////////////////////
    }
}
