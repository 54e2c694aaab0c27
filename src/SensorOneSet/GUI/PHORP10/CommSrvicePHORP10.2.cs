/*
 * Talks Modbus RTU over a serial port to one device from a polling loop, and returns each result
 * through an event. Callers feed two shared lists. User requests are taken once each, first in
 * first out. Common requests are kept and cycled in turn whenever no user request is waiting.
 * DoWork opens the port and builds an RTU master from DeviceCommParams. It then takes one request
 * per pass, maps its command to a register read or write, and raises MessageSend with a
 * CommResponse. Each list is guarded by its own SyncRoot lock, because callers and the loop touch
 * them from different threads. RequestStop sets a volatile flag, which ends the loop and closes
 * the port.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Com.DrasaRen.SensorOneSet.Common;
using System.IO.Ports;
using System.Threading;
using Modbus.Device;

namespace Com.DrasaRen.SensorOneSet.GUI.PHORP10
{
    public class CommSrvicePHORP10
    {
        public Thread sendthread;

        /// <summary>
        /// Set by RequestStop on a caller thread and read by the DoWork loop at the top of each
        /// pass. Volatile makes sure the loop sees the new value without its own lock. A request
        /// already in progress still finishes or times out before the loop exits.
        /// </summary>
        private volatile bool _shouldStop;
        /// <summary>
        /// Port name, line settings, timeout, retry count and slave address, all read once when
        /// DoWork starts. Changing them later has no effect on a loop that is already running.
        /// </summary>
        DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// One-shot queue. DoWork removes each entry as it takes it, so a request runs at most once
        /// and a failed one is not queued again. Entries wait here until the loop gets to them.
        /// </summary>
        List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Standing polling set. Entries are never removed here, so each one is sent again every
        /// time the round-robin index comes back to it. No two entries share the same command
        /// value.
        /// </summary>
        List<CommRequest> listCommonRequest = new List<CommRequest>();
        /// <summary>
        /// Only stores the settings. No port is opened until DoWork runs, so building the object
        /// has no side effects on the serial line.
        /// </summary>
        public CommSrvicePHORP10(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// Appends under the same lock DoWork takes before removing the head, so adding and taking
        /// never overlap. Duplicates are allowed, and each copy runs once in arrival order.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest) // 比重新打開連線速度快
        {
            lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);

            }
        }
        /// <summary>
        /// Adds a request to the polling set only if no entry with the same command exists yet. A
        /// later request with the same command but different data is dropped, and the first one
        /// stays in place.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest) // 比重新打開連線速度快
        {
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {
                // Where followed by ToList always gives a list, so the Count test is what decides.
                // For example, adding GET_MEASVALUE twice leaves one entry.
                var items = listCommonRequest.Where(p => p.command == commRequest.command).ToList();
                if (items == null || items.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }


            }
        }

        // Define a custom event.
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        /// <summary>
        /// Raised for successful and failed requests alike, with the CommResponse carrying the
        /// command and errorCode. On success errorCode is 0; otherwise it stays at -1.
        /// </summary>
        public event MessageEventHandler MessageSend;

        /// <summary>
        /// Calls the handlers on whatever thread calls this, which for DoWork is the loop thread. A
        /// UI handler has to marshal to its own thread. A slow handler holds up the next request
        /// until it returns.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            // If any delegates are registered for this event,
            // call them and pass along the event data.
            if (MessageSend != null)
                MessageSend(sender, e);
        }
        /// <summary>
        /// Thread body that owns the serial port for its whole life. It opens the port, then takes
        /// and carries out requests until RequestStop is called. If Open throws, the exception
        /// leaves DoWork before the try begins, and no event is raised.
        /// </summary>
        public void DoWork()
        {
            SerialPort serialPort = null;
            // Port settings are all applied before Open below. The constructor only takes the port
            // name, and the rest are set one property at a time.
            serialPort = new SerialPort(deviceCommParams.commPort);

            serialPort.BaudRate = deviceCommParams.commBaudrate;
            serialPort.DataBits = deviceCommParams.commDatabits;
            serialPort.Parity = deviceCommParams.commParity;
            serialPort.StopBits = deviceCommParams.commStopbits;
            // Set your own initial SerialPort Settings before calling Open()
            serialPort.Open();
            // The outer try exists so the finally can close the port after the loop exits, or
            // after an exception escapes the per-request handlers.
            try
            {
            // Builds an RTU-framed master on the already open port. Every read and write below
            // goes through this one instance, in one thread, so requests never overlap on the
            // wire.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(serialPort);
            // Also set your own initial ModbusSerialMaster parameters (if needed)
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            // The library retries a failed transaction up to this many times before the error
            // comes back to the catch blocks below. It waits the fixed 50 ms set on the next line
            // between tries.
            master.Transport.Retries = deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;

            // Declared outside the loop so the rotation through the common list carries over from
            // one pass to the next.
            Int32 commonRequestIndex = 0;
            while (!_shouldStop)
            {


                // Cleared every pass so a read in one case never sees registers left over from an
                // earlier request.
                UInt16[] data = null;
                CommRequest commRequest = null;
                // User requests come first. Exactly one is removed per pass, and the common list
                // is checked only when this list is empty. For example, with two queued user
                // requests, the next two passes send them both before any polling request runs
                // again.
                lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        commRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }
                // Falls back to the polling set only when no user request was taken this pass.
                if (commRequest == null)
                {
                    lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Post-increment reads the entry at the current index, then moves on.
                            // With three entries the passes use 0, 1 and 2. After 2 the index is
                            // 3, which is not less than Count, so the next line resets it to 0.
                            commRequest = listCommonRequest[commonRequestIndex++];
                            // Compared against Count under the same lock that AddCommonRequest
                            // uses. An entry added mid-cycle is just reached later in the same
                            // rotation.
                            if (commonRequestIndex >= listCommonRequest.Count)
                            {
                                commonRequestIndex = 0;
                            }
                        }
                    }
                }

                // Only reached when both lists are empty, because once the common list holds an
                // entry it always supplies one. The 100 ms sleep keeps an idle loop from spinning.
                // Once polling starts, the loop runs back to back with no sleep.
                if (commRequest == null)
                {
                    Thread.Sleep(100);
                    continue;
                }
                // errorCode starts at -1 and becomes 0 only after a case's Modbus call returns.
                // Any exception leaves it at -1. A command that matches no case falls out of the
                // switch, and no event is raised for it.
                CommResponse commResponse = new CommResponse();
                commResponse.command = commRequest.command;
                commResponse.errorCode = -1;
                try
                {
                    // The request's command is cast to the enum so each value selects one register
                    // read or write below.
                    switch ((ENUM_COMMAND_PHORP10)commRequest.command)
                    {
                        case ENUM_COMMAND_PHORP10.GET_MEASVALUE:
                            // Measurements come from input registers (function 4), while every
                            // other read here uses holding registers (function 3). REG_MEAS_NUM
                            // registers are read starting at REG_MEAS_TEMP, and each one becomes
                            // its own DataUnion in order.
                            data = master.ReadInputRegisters((byte)deviceCommParams.modbusAddress, PHORP10DataModel.REG_MEAS_TEMP, PHORP10DataModel.REG_MEAS_NUM);
                            DataUnion registerSNRUSRCFG;
                            registerSNRUSRCFG = new DataUnion();
                            for (int i = 0; i < PHORP10DataModel.REG_MEAS_NUM; i++)
                            {

                                registerSNRUSRCFG = new DataUnion();
                                // The cast keeps the 16 bits but reads them as signed, so a raw
                                // register of 0xFFF6 arrives as -10 in SHORT16_0.
                                registerSNRUSRCFG.SHORT16_0 = (Int16)data[i];
                                commResponse.data.Add(registerSNRUSRCFG);
                            }
                            // The success text comes from the resource table by key, so the shown
                            // wording follows the app's resources and language.
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_PHORP10.GET_TEMPCOMPENSATE:
                            // Reads a single holding register. The one-pass loop below leaves
                            // exactly one DataUnion in the response.
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PHORP10DataModel.REG_SNRUSRCFG_TEMPCOMPENSATEENABLE, (UInt16)1);
                            registerSNRUSRCFG = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {

                                registerSNRUSRCFG = new DataUnion();
                                // Stored unsigned, unlike the measurement values, so 0xFFFF
                                // arrives as 65535.
                                registerSNRUSRCFG.USHORT16_0 = data[i];
                                commResponse.data.Add(registerSNRUSRCFG);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_PHORP10.SET_TEMPCOMPENSATE:
                            // Copies the request's items in order into a one-register buffer.
                            // Empty data leaves the buffer at 0, and that 0 is written. A second
                            // item indexes past the array end and throws. The generic catch then
                            // reports it with errorCode -1, and no write is sent.
                            ushort[] tempDataSNRUSRCFG = new UInt16[1];
                            UInt16 startDRegSNRUSRCFG;
                            int j2 = 0;
                            foreach (var item in commRequest.data)
                            {
                                tempDataSNRUSRCFG[j2++] = item.USHORT16_0;

                            }
                            startDRegSNRUSRCFG = PHORP10DataModel.REG_SNRUSRCFG_TEMPCOMPENSATEENABLE;
                            // A one-register buffer is still written with function 16 (write
                            // multiple registers), not with a single-register write.
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startDRegSNRUSRCFG, tempDataSNRUSRCFG);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_PHORP10.GET_ANALOGOUTPUTSEL:
                            // Same one-register holding read pattern as GET_TEMPCOMPENSATE, at
                            // REG_SNRUSRCFG_ANALOGOUTPUTSEL.
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PHORP10DataModel.REG_SNRUSRCFG_ANALOGOUTPUTSEL, (UInt16)1);
                            registerSNRUSRCFG = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {

                                registerSNRUSRCFG = new DataUnion();
                                registerSNRUSRCFG.USHORT16_0 = data[i];
                                commResponse.data.Add(registerSNRUSRCFG);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_PHORP10.SET_ANALOGOUTPUTSEL:
                            // Same one-value write rules as SET_TEMPCOMPENSATE: no items writes 0,
                            // and more than one throws before anything is sent.
                            ushort[] tempDataSNRUSRCFGANALOG = new UInt16[1];
                            UInt16 startDRegSNRUSRCFGANALOG;
                            int j3 = 0;
                            foreach (var item in commRequest.data)
                            {
                                tempDataSNRUSRCFGANALOG[j3++] = item.USHORT16_0;

                            }
                            startDRegSNRUSRCFGANALOG = PHORP10DataModel.REG_SNRUSRCFG_ANALOGOUTPUTSEL;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startDRegSNRUSRCFGANALOG, tempDataSNRUSRCFGANALOG);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_PHORP10.GET_FACTORYRAWAD:
                            // Reads MBR_FACTORYMEAS_NUM consecutive holding registers from
                            // MBR_FACTORYMEAS_MSFACTORYRAWAD in one transaction. They come back
                            // unsigned, one DataUnion each.
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PHORP10DataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD, PHORP10DataModel.MBR_FACTORYMEAS_NUM);
                            DataUnion registerFactoryMeas;
                            registerFactoryMeas = new DataUnion();
                            for (int i = 0; i < PHORP10DataModel.MBR_FACTORYMEAS_NUM; i++)
                            {

                                registerFactoryMeas = new DataUnion();
                                registerFactoryMeas.USHORT16_0 = data[i];
                                commResponse.data.Add(registerFactoryMeas);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_PHORP10.GET_CALIBRAWNEG1000MV:
                            // One unsigned holding register at REG_ORPCALIB_NEG1000MV.
                            // registerFactoryMeas is declared in the GET_FACTORYRAWAD section and
                            // reused here, because all switch sections share one scope.
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PHORP10DataModel.REG_ORPCALIB_NEG1000MV, (UInt16)1);
                            registerFactoryMeas = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                registerFactoryMeas = new DataUnion();
                                registerFactoryMeas.USHORT16_0 = data[i];
                                commResponse.data.Add(registerFactoryMeas);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_PHORP10.SET_CALIBRAWNEG1000MV:
                            // Writes at most one value to REG_ORPCALIB_NEG1000MV. The copy rules
                            // are the same as the other one-register writes.
                            ushort[] tempDataORPCALIBRAWNEG1000MV = new UInt16[1];
                            UInt16 startDRegORPCALIBRAWNEG1000MV;
                            int j4 = 0;
                            foreach (var item in commRequest.data)
                            {
                                tempDataORPCALIBRAWNEG1000MV[j4++] = item.USHORT16_0;

                            }
                            startDRegORPCALIBRAWNEG1000MV = PHORP10DataModel.REG_ORPCALIB_NEG1000MV;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startDRegORPCALIBRAWNEG1000MV, tempDataORPCALIBRAWNEG1000MV);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_PHORP10.GET_CALIBRAW0MV:
                            // Single unsigned read at REG_ORPCALIB_0MV. It follows the same
                            // pattern as the other calibration reads.
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PHORP10DataModel.REG_ORPCALIB_0MV, (UInt16)1);
                            registerFactoryMeas = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                registerFactoryMeas = new DataUnion();
                                registerFactoryMeas.USHORT16_0 = data[i];
                                commResponse.data.Add(registerFactoryMeas);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_PHORP10.SET_CALIBRAW0MV:
                            // Single-register write to REG_ORPCALIB_0MV. An empty data list writes
                            // 0, and extra items throw before the write.
                            ushort[] tempDataORPCALIBRAW0MV = new UInt16[1];
                            UInt16 startDRegORPCALIBRAW0MV;
                            int j5 = 0;
                            foreach (var item in commRequest.data)
                            {
                                tempDataORPCALIBRAW0MV[j5++] = item.USHORT16_0;

                            }
                            startDRegORPCALIBRAW0MV = PHORP10DataModel.REG_ORPCALIB_0MV;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startDRegORPCALIBRAW0MV, tempDataORPCALIBRAW0MV);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;

                        case ENUM_COMMAND_PHORP10.GET_CALIBRAWPOS1000MV:
                            // Single unsigned read at REG_ORPCALIB_POS1000MV.
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PHORP10DataModel.REG_ORPCALIB_POS1000MV, (UInt16)1);
                            registerFactoryMeas = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                registerFactoryMeas = new DataUnion();
                                registerFactoryMeas.USHORT16_0 = data[i];
                                commResponse.data.Add(registerFactoryMeas);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_PHORP10.SET_CALIBRAWPOS1000MV:
                            // Single-register write to REG_ORPCALIB_POS1000MV with the usual
                            // one-item copy.
                            ushort[] tempDataORPCALIBRAWPOS1000MV = new UInt16[1];
                            UInt16 startDRegORPCALIBRAWPOS1000MV;
                            int j6 = 0;
                            foreach (var item in commRequest.data)
                            {
                                tempDataORPCALIBRAWPOS1000MV[j6++] = item.USHORT16_0;

                            }
                            startDRegORPCALIBRAWPOS1000MV = PHORP10DataModel.REG_ORPCALIB_POS1000MV;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startDRegORPCALIBRAWPOS1000MV, tempDataORPCALIBRAWPOS1000MV);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_PHORP10.GET_ENGCALIBPH4:
                            // Single unsigned read at REG_PHCALIB_401 for this command.
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PHORP10DataModel.REG_PHCALIB_401, (UInt16)1);
                            registerFactoryMeas = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                registerFactoryMeas = new DataUnion();
                                registerFactoryMeas.USHORT16_0 = data[i];
                                commResponse.data.Add(registerFactoryMeas);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_PHORP10.SET_ENGCALIBPH4:
                            // Single-register write to REG_PHCALIB_401. Only the first item of the
                            // request can be carried.
                            ushort[] tempDataPHCALIBPH4 = new UInt16[1];
                            UInt16 startDRegPHCALIBPH4;
                            int j7 = 0;
                            foreach (var item in commRequest.data)
                            {
                                tempDataPHCALIBPH4[j7++] = item.USHORT16_0;

                            }
                            startDRegPHCALIBPH4 = PHORP10DataModel.REG_PHCALIB_401;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startDRegPHCALIBPH4, tempDataPHCALIBPH4);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_PHORP10.GET_ENGCALIBPH7:
                            // Single unsigned read at REG_PHCALIB_700.
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PHORP10DataModel.REG_PHCALIB_700, (UInt16)1);
                            registerFactoryMeas = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                registerFactoryMeas = new DataUnion();
                                registerFactoryMeas.USHORT16_0 = data[i];
                                commResponse.data.Add(registerFactoryMeas);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_PHORP10.SET_ENGCALIBPH7:
                            // Single-register write to REG_PHCALIB_700 with the same copy and
                            // overflow behavior as the other setters.
                            ushort[] tempDataPHCALIBPH7 = new UInt16[1];
                            UInt16 startDRegPHCALIBPH7;
                            int j8 = 0;
                            foreach (var item in commRequest.data)
                            {
                                tempDataPHCALIBPH7[j8++] = item.USHORT16_0;

                            }
                            startDRegPHCALIBPH7 = PHORP10DataModel.REG_PHCALIB_700;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startDRegPHCALIBPH7, tempDataPHCALIBPH7);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_PHORP10.GET_ENGCALIBPHORP10:
                            // Single unsigned read at REG_PHCALIB_1001.
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PHORP10DataModel.REG_PHCALIB_1001, (UInt16)1);
                            registerFactoryMeas = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                registerFactoryMeas = new DataUnion();
                                registerFactoryMeas.USHORT16_0 = data[i];
                                commResponse.data.Add(registerFactoryMeas);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_PHORP10.SET_ENGCALIBPHORP10:
                            // Single-register write to REG_PHCALIB_1001.
                            ushort[] tempDataPHCALIBPHORP10 = new UInt16[1];
                            UInt16 startDRegPHCALIBPHORP10;
                            int j9 = 0;
                            foreach (var item in commRequest.data)
                            {
                                tempDataPHCALIBPHORP10[j9++] = item.USHORT16_0;

                            }
                            startDRegPHCALIBPHORP10 = PHORP10DataModel.REG_PHCALIB_1001;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startDRegPHCALIBPHORP10, tempDataPHCALIBPHORP10);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_PHORP10.GET_SENSORTYPE:
                            // Single unsigned read at MBR_SENSORDEF_SENSORTYPE.
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PHORP10DataModel.MBR_SENSORDEF_SENSORTYPE, (UInt16)1);
                            registerFactoryMeas = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                registerFactoryMeas = new DataUnion();
                                registerFactoryMeas.USHORT16_0 = data[i];
                                commResponse.data.Add(registerFactoryMeas);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_PHORP10.SET_SENSORTYPE:
                            // Single-register write to MBR_SENSORDEF_SENSORTYPE.
                            ushort[] tempDataSENSORTYPE = new UInt16[1];
                            UInt16 startDRegSENSORTYPE;
                            int j10 = 0;
                            foreach (var item in commRequest.data)
                            {
                                tempDataSENSORTYPE[j10++] = item.USHORT16_0;

                            }
                            startDRegSENSORTYPE = PHORP10DataModel.MBR_SENSORDEF_SENSORTYPE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startDRegSENSORTYPE, tempDataSENSORTYPE);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_PHORP10.GET_OUTPUTTYPE:
                            // Single unsigned read at MBR_SENSORDEF_OUTPUTTYPE.
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PHORP10DataModel.MBR_SENSORDEF_OUTPUTTYPE, (UInt16)1);
                            registerFactoryMeas = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                registerFactoryMeas = new DataUnion();
                                registerFactoryMeas.USHORT16_0 = data[i];
                                commResponse.data.Add(registerFactoryMeas);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_PHORP10.SET_OUTPUTTYPE:
                            // Single-register write to MBR_SENSORDEF_OUTPUTTYPE.
                            ushort[] tempDataOUTPUTTYPE = new UInt16[1];
                            UInt16 startDRegOUTPUTTYPE;
                            int j11 = 0;
                            foreach (var item in commRequest.data)
                            {
                                tempDataOUTPUTTYPE[j11++] = item.USHORT16_0;

                            }
                            startDRegOUTPUTTYPE = PHORP10DataModel.MBR_SENSORDEF_OUTPUTTYPE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startDRegOUTPUTTYPE, tempDataOUTPUTTYPE);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_PHORP10.GET_PHRANGE:
                            // GET_PHRANGE reads the single register at MBR_SENSORDEF_MSUPPERRANGE,
                            // unsigned.
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PHORP10DataModel.MBR_SENSORDEF_MSUPPERRANGE, (UInt16)1);
                            registerFactoryMeas = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                registerFactoryMeas = new DataUnion();
                                registerFactoryMeas.USHORT16_0 = data[i];
                                commResponse.data.Add(registerFactoryMeas);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_PHORP10.SET_PHRANGE:
                            // SET_PHRANGE writes one value to MBR_SENSORDEF_MSUPPERRANGE.
                            ushort[] tempDataPHRANGE = new UInt16[1];
                            UInt16 startDRegPHRANGE;
                            int j12 = 0;
                            foreach (var item in commRequest.data)
                            {
                                tempDataPHRANGE[j12++] = item.USHORT16_0;

                            }
                            startDRegPHRANGE = PHORP10DataModel.MBR_SENSORDEF_MSUPPERRANGE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startDRegPHRANGE, tempDataPHRANGE);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;

                        case ENUM_COMMAND_PHORP10.GET_USART:
                            // Reads MBR_USART_NUM consecutive holding registers from
                            // MBR_USART_ADDRESS. Each one is stored as signed 16 bits, like the
                            // measurement block.
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PHORP10DataModel.MBR_USART_ADDRESS, PHORP10DataModel.MBR_USART_NUM);
                            for (int i = 0; i < PHORP10DataModel.MBR_USART_NUM; i++)
                            {

                                DataUnion registerUsart = new DataUnion();
                                registerUsart.SHORT16_0 = (Int16)data[i];
                                commResponse.data.Add(registerUsart);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_PHORP10.SET_USART:
                            // Unlike the foreach setters, this one indexes the request's data by
                            // position. It needs at least MBR_USART_NUM items; a shorter list
                            // throws on the first missing index before anything is written. Extra
                            // items are ignored.
                            ushort[] tempDataUSART = new UInt16[PHORP10DataModel.MBR_USART_NUM];
                            UInt16 startDRegUSART;
                            for (int j13 = 0; j13 < PHORP10DataModel.MBR_USART_NUM; j13++)
                            {
                                tempDataUSART[j13] = commRequest.data[j13].USHORT16_0;

                            }
                            startDRegUSART = PHORP10DataModel.MBR_USART_ADDRESS;
                            // Before writing the communication settings, the current write and
                            // read timeouts are saved and both are set to 1000 ms. The saved
                            // values are put back right after the write, whether it succeeds or fails.
                            int oldWriteTimeout = master.Transport.WriteTimeout;
                            int oldReadTimeOut = master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startDRegUSART, tempDataUSART);
                            }
                            finally
                            {
                            master.Transport.WriteTimeout = oldWriteTimeout;
                            master.Transport.ReadTimeout = oldReadTimeOut;
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_PHORP10.GET_DEVICE_NAMEVERSION:

                            // The name and version block is read as MBR_DEVICE_NAMEVERSION_NUM raw
                            // registers starting at MBR_DEVICE_MODULENAME1. Each is returned as a
                            // signed 16-bit value, and no text decoding happens here.
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PHORP10DataModel.MBR_DEVICE_MODULENAME1, PHORP10DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            for (int i = 0; i < PHORP10DataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                            {

                                DataUnion registerDeviceInfo = new DataUnion();
                                registerDeviceInfo.SHORT16_0 = (Int16)data[i];
                                commResponse.data.Add(registerDeviceInfo);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_PHORP10.GET_MODINFO:

                            // Reads the block of MBR_D_MODINFO_NUM registers starting at
                            // MBR_D_MODINFO_YYYY, each stored signed.
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PHORP10DataModel.MBR_D_MODINFO_YYYY, PHORP10DataModel.MBR_D_MODINFO_NUM);
                            for (int i = 0; i < PHORP10DataModel.MBR_D_MODINFO_NUM; i++)
                            {

                                DataUnion registerModinfo = new DataUnion();
                                registerModinfo.SHORT16_0 = (Int16)data[i];
                                commResponse.data.Add(registerModinfo);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_PHORP10.SET_MODINFO:
                            // Same positional copy as SET_USART. The data must hold at least
                            // MBR_D_MODINFO_NUM items, or the copy throws before any write.
                            ushort[] tempDataMODINFO = new UInt16[PHORP10DataModel.MBR_D_MODINFO_NUM];
                            UInt16 startDRegMODINFO;
                            for (int j14 = 0; j14 < PHORP10DataModel.MBR_D_MODINFO_NUM; j14++)
                            {
                                tempDataMODINFO[j14] = commRequest.data[j14].USHORT16_0;

                            }
                            startDRegMODINFO = PHORP10DataModel.MBR_D_MODINFO_YYYY;
                            // oldWriteTimeout and oldReadTimeOut are declared in the SET_USART
                            // section. Switch sections share one scope, so they are reassigned
                            // here rather than declared again. The same save, set to 1000 ms, and
                            // restore sequence then follows.
                            oldWriteTimeout = master.Transport.WriteTimeout;
                            oldReadTimeOut = master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startDRegMODINFO, tempDataMODINFO);
                            }
                            finally
                            {
                            master.Transport.WriteTimeout = oldWriteTimeout;
                            master.Transport.ReadTimeout = oldReadTimeOut;
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_PHORP10.SET_DEBUGENABLE_PASSWORD:

                            // The buffer size comes from MBR_D_DEBUGENABLE_PASSWORD_NUM rather
                            // than from the request. Fewer items leave the remaining registers at
                            // 0. More items than that throw before the write.
                            UInt16[] dataPasswordRegister = new UInt16[PHORP10DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];

                            UInt16 startPasswordRegister;
                            int j15 = 0;
                            foreach (var item in commRequest.data)
                            {
                                dataPasswordRegister[j15++] = item.USHORT16_0;

                            }

                            startPasswordRegister = PHORP10DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                            // All password registers go out in one function 16 transaction,
                            // starting at MBR_D_DEBUGENABLE_PASSWORD1.
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startPasswordRegister, dataPasswordRegister);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_PHORP10.GET_DACCALIB:

                            // Reads MBR_DACCALIBIDX_NUM registers from MBR_DACCALIBIDX_VLOT, each
                            // stored unsigned.
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PHORP10DataModel.MBR_DACCALIBIDX_VLOT, PHORP10DataModel.MBR_DACCALIBIDX_NUM);
                            DataUnion registerDacCalib;
                            registerDacCalib = new DataUnion();
                            for (int i = 0; i < PHORP10DataModel.MBR_DACCALIBIDX_NUM; i++)
                            {

                                registerDacCalib = new DataUnion();
                                registerDacCalib.USHORT16_0 = data[i];
                                commResponse.data.Add(registerDacCalib);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_PHORP10.SET_DACCALIB:
                            // Only the first item is used, and an empty data list throws here
                            // before any write.
                            UInt16 valueDACCALIB = commRequest.data[0].USHORT16_0;

                            // The target address is the request's startReference cast to UInt16,
                            // not a fixed constant, so the caller picks which register to set. It
                            // is written with function 6 (write single register).
                            master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, (UInt16)commRequest.startReference, valueDACCALIB);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_PHORP10.GET_DACMODE:

                            // Reads MBR_DACMODE_NUM registers starting at MBR_DACMODE, each stored
                            // unsigned.
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PHORP10DataModel.MBR_DACMODE, PHORP10DataModel.MBR_DACMODE_NUM);
                            DataUnion registerDacMode = new DataUnion();
                            for (int i = 0; i < PHORP10DataModel.MBR_DACMODE_NUM; i++)
                            {

                                registerDacMode = new DataUnion();
                                registerDacMode.USHORT16_0 = data[i];
                                commResponse.data.Add(registerDacMode);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_PHORP10.SET_DACMODE:
                            UInt16 valueDACMODE = commRequest.data[0].USHORT16_0;

                            // Unlike SET_DACCALIB, the address here is the fixed MBR_DACMODE. The
                            // value is the first item of the request.
                            master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, PHORP10DataModel.MBR_DACMODE, valueDACMODE);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                    }
                }
                catch (System.TimeoutException tme)
                {
                    // A timeout is reported after the master's own retries have run out. The
                    // response keeps errorCode -1, the message is prefixed with a space, and the
                    // loop moves on to the next request. A user request is not queued again, while
                    // a common one comes round on its next turn.
                    commResponse.errorText = " " + tme.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (Exception ex)
                {
                    // Catches everything else, including Modbus errors from the library, index
                    // errors from request data of the wrong size, and exceptions thrown by event
                    // handlers after a success. In that last case the same command is reported a
                    // second time, now with the failure message.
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
            // The port is closed when the loop ends, whether through RequestStop or an exception.
            serialPort.Close();
            }
        }
        /// <summary>
        /// Only sets the flag and returns straight away. The loop sees it at the start of its next
        /// pass, which can be after a running transaction or a 100 ms sleep. After that the port is
        /// closed. A caller that needs the port free must wait for the thread to end.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }


    }
}
