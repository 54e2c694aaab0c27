/*
 * Runs a Modbus RTU master over one serial port that serves two request lists and reports every
 * outcome through the MessageSend event. Callers queue one-off requests with AddUserRequest and
 * recurring poll requests with AddCommonRequest, from any thread, because each list is guarded by
 * its own lock. DoWork opens the port and loops until RequestStop. On each pass it takes the
 * oldest user request, or else the next poll request in rotation. It maps that request's command
 * to one fixed register read or write and wraps the register values in DataUnion items. Each
 * finished or failed transaction produces a CommResponse that is raised synchronously on the
 * thread running DoWork.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms; 
using Modbus.Device;
using Modbus.Data;
using Modbus.IO;
using Com.DrasaRen.SensorOneSet.Common;
using System.Linq; 

namespace Com.DrasaRen.SensorOneSet.GUI.ORP10
{
    /// <summary>
    /// Carries one CommResponse to MessageSend handlers. The constructor stores the reference it is
    /// given, so handlers receive the same object the worker filled in.
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        public CommResponse commRespose; 
        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose; 
        }
    }

    public class CommSrviceORP10
    {
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);

        public Thread sendthread;
        private volatile bool _shouldStop;
        /// <summary>
        /// Port settings are read from this object only when DoWork opens the port, but
        /// modbusAddress is read again on every request. Changing the address on the shared object
        /// redirects later requests without reopening the port.
        /// </summary>
        private DeviceCommParams deviceCommParams = null;

        /// <summary>
        /// User requests form a first-in, first-out queue and each one is removed when served.
        /// Common requests are never removed by this class and are cycled for as long as DoWork
        /// runs.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        private List<CommRequest> listCommonRequest = new List<CommRequest>();

        public CommSrviceORP10(DeviceCommParams deviceCommParams)
        {
            // Keeps the reference only. Nothing touches the port until DoWork runs.
            this.deviceCommParams = deviceCommParams ;  
        }

        public void AddUserRequest(CommRequest commRequest)
        {
            // Locks the list's SyncRoot, the same object DoWork locks before taking the head. An
            // add can therefore never interleave with the removal of index 0.
            lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest); 
            }
        }

        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {
                // Duplicates are judged by command alone. A later poll request with the same
                // command is dropped even if its data or startReference differ, so the first
                // request registered for a command is the one that keeps being sent.
                IList<CommRequest> ilist = listCommonRequest.Where(p => p.command == commRequest.command  ).ToList() as IList<CommRequest>;
                if(( ilist == null) || (ilist.Count == 0)) 
                {
                    listCommonRequest.Add(commRequest); 
                }
            }
        }

        public event MessageEventHandler MessageSend;
        /// <summary>
        /// Handlers run on the thread executing DoWork, and the next Modbus request waits until
        /// they all return. A Windows Forms handler has to marshal to the UI thread itself before
        /// touching controls.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        }
        
        /// <summary>
        /// Blocks the calling thread until RequestStop sets the flag. The port is opened before the
        /// try block inside the loop, so an exception from opening it (a missing port or one
        /// already in use) leaves DoWork instead of being reported through MessageSend.
        /// </summary>
        public void DoWork()
        {
            SerialPort serialPort = null;
            serialPort = new SerialPort(deviceCommParams.commPort);
            serialPort.BaudRate = deviceCommParams.commBaudrate;
            serialPort.DataBits = deviceCommParams.commDatabits;
            serialPort.Parity = deviceCommParams.commParity;
            serialPort.StopBits = deviceCommParams.commStopbits;            
            serialPort.Open();
            try
            {

            // NModbus builds RTU framing, including the CRC, on top of the open port. The
            // transport then waits up to ReadTimeout milliseconds for each reply and resends a
            // failed request up to Retries more times.
            IModbusSerialMaster modbusSerialMaster = ModbusSerialMaster.CreateRtu(serialPort);
            modbusSerialMaster.Transport.ReadTimeout = deviceCommParams.commTimeout;
            modbusSerialMaster.Transport.Retries = deviceCommParams.commRetryCount;
            // A fixed 50 ms pause between a failed attempt and its resend. A request to a silent
            // device therefore holds the loop for roughly the timeout times the number of
            // attempts, plus these pauses.
            modbusSerialMaster.Transport.WaitToRetryMilliseconds = 50;

            // Rotation pointer into listCommonRequest. It is local to this run, so a new DoWork
            // call starts polling from the first entry again.
            int commonIndex = 0;

            while (!_shouldStop)
            {
                ushort[] register = null;
                CommRequest commRequest = null;               

                // The head is read and removed under the same lock. Two passes can never serve the
                // same user request, and a request added meanwhile waits for the next pass.
                lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        commRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }

                // Poll requests are consulted only when no user request is waiting. A queued write
                // therefore always goes out before the next poll.
                if (commRequest == null)
                {
                    lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Example with polls A, B, C: index 0 serves A and becomes 1, B makes
                            // it 2, C makes it 3, which is not below 3, so it resets to 0. User
                            // requests served in between leave the index untouched, so the
                            // rotation resumes where it stopped.
                            commRequest = listCommonRequest[commonIndex++];
                            if (commonIndex >= listCommonRequest.Count)
                            {
                                commonIndex = 0;
                            }
                        }
                    }
                }

                if (commRequest == null)
                {
                    Thread.Sleep(100);
                    continue;
                }

                // A fresh response is built on every pass that has a request. errorCode -1 marks failure and is
                // replaced by 0 only after the device call returns. A command with no matching
                // case below sends no event at all.
                CommResponse commRespose = new CommResponse();
                commRespose.command = commRequest.command;
                commRespose.errorCode = -1;

                try
                {
                    // The request's numeric command is cast to this device's command set. Each
                    // case performs exactly one Modbus transaction and raises exactly one event on
                    // success.
                    switch ((ENUM_COMMAND_ORP10)commRequest.command)
                    {
                        case ENUM_COMMAND_ORP10.GET_MEASVALUE:
                            // Input registers (function 4) hold one measurement per sensor
                            // channel, starting at channel 0.
                            register = modbusSerialMaster.ReadInputRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                ORP10DataModel.MBR_MEASVALUE_CHN0,
                                ORP10DataModel.CHANNEL_TOTALNUM_SNRINPUT);
                            // Declared once here, but visible in every later case because all
                            // switch sections share one scope.
                            DataUnion dataUnion;

                            for (int i = 0; i < ORP10DataModel.CHANNEL_TOTALNUM_SNRINPUT; i++)
                            {
                                dataUnion = new DataUnion();
                                // The unsigned register is reinterpreted as signed, so a reading
                                // of 0xFFF6 reaches the handler as -10.
                                dataUnion.SHORT16_0 = (short)register[i]; 

                                commRespose.data.Add(dataUnion);
                            }                          
                            // The success text comes from the application's resource table, keyed
                            // by name. The handler distinguishes success through errorCode, not
                            // this text.
                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS"); ;
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        case ENUM_COMMAND_ORP10.GET_FACTORYRAWAD:
                            // Holding registers (function 3) read a block of MBR_FACTORYMEAS_NUM
                            // words starting at the raw A/D register.
                            register = modbusSerialMaster.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                ORP10DataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD,
                                ORP10DataModel.MBR_FACTORYMEAS_NUM);
                            for (int i = 0; i < ORP10DataModel.MBR_FACTORYMEAS_NUM; i++)
                            {
                                dataUnion = new DataUnion();
                                // Kept unsigned, so 0xFFF6 stays 65526, unlike the measurement
                                // values above.
                                dataUnion.USHORT16_0 = register[i];

                                commRespose.data.Add(dataUnion);
                            }
                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS"); ;
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        case ENUM_COMMAND_ORP10.GET_ENGCALIBPH4:
                            // Reads the single pH 4 calibration register. SET_ENGCALIBPH4 writes
                            // this same address, so a read after a write shows what the device
                            // stored.
                            register = modbusSerialMaster.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                ORP10DataModel.REG_PHCALIB_401,
                                1);
                            for (int i = 0; i < 1; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = register[i];

                                commRespose.data.Add(dataUnion);
                            }
                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        case ENUM_COMMAND_ORP10.SET_ENGCALIBPH4:
                            // The buffer holds one word, so the request's data is expected to
                            // carry exactly one item. Its USHORT16_0 is the value sent.
                            ushort[] registerToWrite = new ushort[1];
                            IList<DataUnion> listDataUnion = commRequest.data;
                            for (int j = 0; j < listDataUnion.Count; j++)
                            {
                                DataUnion item = listDataUnion[j];
                                registerToWrite[j] = item.USHORT16_0;   
                            }
                            ushort startReference = ORP10DataModel.REG_PHCALIB_401;
                            // Uses function 16 (write multiple registers) with a count of one
                            // rather than function 6, unlike SET_DACCALIB and SET_DACMODE below.
                            modbusSerialMaster.WriteMultipleRegisters(
                            (byte)deviceCommParams.modbusAddress,
                            startReference,
                            registerToWrite);

                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        case ENUM_COMMAND_ORP10.GET_ENGCALIBPH7:
                            // Same single-register read as the pH 4 case, at the pH 7 calibration
                            // address.
                            register = modbusSerialMaster.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                ORP10DataModel.REG_PHCALIB_700,
                                1);
                            for (int i = 0; i < 1; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = register[i];

                                commRespose.data.Add(dataUnion);
                            }
                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        case ENUM_COMMAND_ORP10.SET_ENGCALIBPH7:
                            // Same one-word write pattern as SET_ENGCALIBPH4, aimed at the pH 7
                            // calibration register read by GET_ENGCALIBPH7.
                            ushort[] registersToWrite = new ushort[1];
                            IList<DataUnion> listDataUnions = commRequest.data;
                            for (int k = 0; k < listDataUnions.Count; k++)
                            {
                                DataUnion item = listDataUnions[k];
                                registersToWrite[k] = item.USHORT16_0;
                            }
                            ushort startReferences = ORP10DataModel.REG_PHCALIB_700;
                            modbusSerialMaster.WriteMultipleRegisters(
                            (byte)deviceCommParams.modbusAddress,
                            startReferences,
                            registersToWrite);

                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;

                        case ENUM_COMMAND_ORP10.GET_ENGCALIBORP10:
                            // Reads the calibration register at REG_PHCALIB_1001.
                            // SET_ENGCALIBORP10 writes the same address.
                            register = modbusSerialMaster.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                ORP10DataModel.REG_PHCALIB_1001,
                                1);
                            for (int i = 0; i < 1; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = register[i];

                                commRespose.data.Add(dataUnion);
                            }
                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        case ENUM_COMMAND_ORP10.SET_ENGCALIBORP10:
                            // One-word write to REG_PHCALIB_1001, following the same one-item data
                            // rule as the other calibration writes.
                            ushort[] registerT = new ushort[1];
                            IList<DataUnion> listD = commRequest.data;
                            for (int jj = 0; jj < listD.Count; jj++)
                            {
                                DataUnion item = listD[jj];
                                registerT[ jj ] = item.USHORT16_0;
                            }
                            ushort startR = ORP10DataModel.REG_PHCALIB_1001;
                            modbusSerialMaster.WriteMultipleRegisters(
                            (byte)deviceCommParams.modbusAddress,
                            startR,
                            registerT);

                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        case ENUM_COMMAND_ORP10.GET_SENSORTYPE:
                            // The sensor type is one holding register. The handler interprets its
                            // numeric value.
                            register = modbusSerialMaster.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                ORP10DataModel.MBR_SENSORDEF_SENSORTYPE,
                                1);
                            for (int i = 0; i < 1; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = register[i];

                                commRespose.data.Add(dataUnion);
                            }
                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        case ENUM_COMMAND_ORP10.SET_SENSORTYPE:
                            // Writes the sensor type back to the same register GET_SENSORTYPE
                            // reads, taking the first and only data item.
                            ushort[] registerForWrite = new ushort[1];
                            IList<DataUnion> listDataUnionT = commRequest.data;
                            for (int jl = 0; jl < listDataUnionT.Count; jl++)
                            {
                                DataUnion item = listDataUnionT[jl];
                                registerForWrite[jl] = item.USHORT16_0;
                            }
                            ushort startRef = ORP10DataModel.MBR_SENSORDEF_SENSORTYPE;
                            modbusSerialMaster.WriteMultipleRegisters(
                            (byte)deviceCommParams.modbusAddress,
                            startRef,
                            registerForWrite);

                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        case ENUM_COMMAND_ORP10.GET_OUTPUTTYPE:
                            // The output type is one holding register, read here and written by
                            // SET_OUTPUTTYPE.
                            register = modbusSerialMaster.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                ORP10DataModel.MBR_SENSORDEF_OUTPUTTYPE,
                                1);
                            for (int i = 0; i < 1; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = register[i];

                                commRespose.data.Add(dataUnion);
                            }
                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        case ENUM_COMMAND_ORP10.SET_OUTPUTTYPE:
                            // One-word write of the output type, expecting a single data item.
                            ushort[] registerForWriteT = new ushort[1];
                            IList<DataUnion> listDataUnionRT = commRequest.data;
                            for (int jj1 = 0; jj1 < listDataUnionRT.Count; jj1++)
                            {
                                DataUnion item = listDataUnionRT[jj1];
                                registerForWriteT[jj1] = item.USHORT16_0;
                            }
                            ushort startRefT = ORP10DataModel.MBR_SENSORDEF_OUTPUTTYPE;
                            modbusSerialMaster.WriteMultipleRegisters(
                            (byte)deviceCommParams.modbusAddress,
                            startRefT,
                            registerForWriteT);

                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        case ENUM_COMMAND_ORP10.GET_PHRANGE:
                            // Only the one register at MBR_SENSORDEF_MSUPPERRANGE is read, so the
                            // range is exchanged as a single word in both directions.
                            register = modbusSerialMaster.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                ORP10DataModel.MBR_SENSORDEF_MSUPPERRANGE,
                                1);
                            for (int i = 0; i < 1; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = register[i];

                                commRespose.data.Add(dataUnion);
                            }                            
                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        case ENUM_COMMAND_ORP10.SET_PHRANGE:
                            // Writes the upper range word to the same register GET_PHRANGE reads.
                            ushort[] registerForWriteTT = new ushort[1];
                            IList<DataUnion> listDataUnionRTT = commRequest.data;
                            for (int jj12 = 0; jj12 < listDataUnionRTT.Count; jj12++)
                            {
                                DataUnion item = listDataUnionRTT[jj12];
                                registerForWriteTT[jj12] = item.USHORT16_0;
                            }
                            ushort startRefTT = ORP10DataModel.MBR_SENSORDEF_MSUPPERRANGE;
                            modbusSerialMaster.WriteMultipleRegisters(
                            (byte)deviceCommParams.modbusAddress,
                            startRefTT,
                            registerForWriteTT);


                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        case ENUM_COMMAND_ORP10.GET_USART:
                            // Reads the whole serial-settings block in one transaction, so the
                            // handler receives all MBR_USART_NUM words together.
                            register = modbusSerialMaster.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                ORP10DataModel.MBR_USART_ADDRESS,
                                ORP10DataModel.MBR_USART_NUM);
                            for (int i = 0; i < ORP10DataModel.MBR_USART_NUM; i++)
                            {
                                dataUnion = new DataUnion();
                                // Stored as signed shorts, matching the measurement and
                                // device-info reads rather than the unsigned calibration reads.
                                dataUnion.SHORT16_0 = (short)(register[i]);

                                commRespose.data.Add(dataUnion);
                            }
                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");;
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        case ENUM_COMMAND_ORP10.SET_USART:
                            // Exactly MBR_USART_NUM items are taken from the request by index. The
                            // data list must hold at least that many, and any extra items are
                            // ignored.
                            ushort[] registerToWritex = new ushort[ORP10DataModel.MBR_USART_NUM];
                            IList<DataUnion> listDataUnionx = commRequest.data;

                            for (int i = 0; i < ORP10DataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion item = listDataUnionx[i];
                                registerToWritex[i] = item.USHORT16_0;
                            }
                            ushort startReference_T = ORP10DataModel.MBR_USART_ADDRESS;
                            // The configured timeouts are saved and then both are set to 1000 ms
                            // for this write only. After the call returns, the saved values are
                            // put back so later requests use the configured timeouts again.
                            int writeTimeout = modbusSerialMaster.Transport.WriteTimeout;
                            int readTimeout = modbusSerialMaster.Transport.ReadTimeout;
                            modbusSerialMaster.Transport.WriteTimeout = 1000;
                            modbusSerialMaster.Transport.ReadTimeout = 1000;
                            try
                            {
                            modbusSerialMaster.WriteMultipleRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                startReference_T,
                                registerToWritex);
                            }
                            finally
                            {
                            modbusSerialMaster.Transport.WriteTimeout = writeTimeout;
                            modbusSerialMaster.Transport.ReadTimeout = readTimeout;
                            }
                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        case ENUM_COMMAND_ORP10.GET_DEVICE_NAMEVERSION:
                            // Reads the module name and version block as raw words. Turning them
                            // into text is left to the event handler.
                            register = modbusSerialMaster.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                ORP10DataModel.MBR_DEVICE_MODULENAME1,
                                ORP10DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            for (int i = 0; i < ORP10DataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.SHORT16_0 = (short)(register[i]);

                                commRespose.data.Add(dataUnion);
                            }
                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS"); ;
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        case ENUM_COMMAND_ORP10.GET_MODINFO:
                            // Reads the block that starts at MBR_D_MODINFO_YYYY, MBR_D_MODINFO_NUM
                            // words long, as signed shorts.
                            register = modbusSerialMaster.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                ORP10DataModel.MBR_D_MODINFO_YYYY,
                                ORP10DataModel.MBR_D_MODINFO_NUM);
                            for (int i = 0; i < ORP10DataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.SHORT16_0 = (short)(register[i]);

                                commRespose.data.Add(dataUnion);
                            }
                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        case ENUM_COMMAND_ORP10.SET_MODINFO:
                            // Like SET_USART, this takes exactly MBR_D_MODINFO_NUM items from the
                            // request in order and writes them as one block.
                            ushort[] registerToWritey = new ushort[ORP10DataModel.MBR_D_MODINFO_NUM];
                            IList<DataUnion> listDataUniony = commRequest.data;
                            for (int i = 0; i < ORP10DataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion item = listDataUniony[i];
                                registerToWritey[i] = item.USHORT16_0;
                            }
                            ushort startRefy = ORP10DataModel.MBR_D_MODINFO_YYYY;
                            // writeTimeout and readTimeout were declared in the SET_USART section.
                            // Switch sections share scope, so they are only assigned here and must
                            // be assigned before use in this section.
                            writeTimeout = modbusSerialMaster.Transport.WriteTimeout;
                            readTimeout = modbusSerialMaster.Transport.ReadTimeout;
                            modbusSerialMaster.Transport.WriteTimeout = 1000;
                            modbusSerialMaster.Transport.ReadTimeout = 1000;
                            try
                            {
                            modbusSerialMaster.WriteMultipleRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                startRefy,
                                registerToWritey);
                            }
                            finally
                            {
                            modbusSerialMaster.Transport.WriteTimeout = writeTimeout;
                            modbusSerialMaster.Transport.ReadTimeout = readTimeout;
                            }
                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        case ENUM_COMMAND_ORP10.SET_DEBUGENABLE_PASSWORD:
                            // The buffer is sized to the fixed password length and filled from the
                            // request's items in order. If fewer items are supplied, the remaining
                            // words are sent as zero.
                            ushort[] registerToWrites = new ushort[ORP10DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                            IList<DataUnion> listDataUnionxo = commRequest.data;
                            for (int i = 0; i < listDataUnionxo.Count; i++)
                            {
                                DataUnion item = listDataUnionxo[i];
                                registerToWrites[i] = item.USHORT16_0;
                            }
                            ushort startRefoo = ORP10DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                            modbusSerialMaster.WriteMultipleRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                startRefoo,
                                registerToWrites);
                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        case ENUM_COMMAND_ORP10.GET_DACCALIB:
                            // Reads the DAC calibration block starting at MBR_DACCALIBIDX_VLOT as
                            // unsigned words.
                            register = modbusSerialMaster.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                ORP10DataModel.MBR_DACCALIBIDX_VLOT,
                                ORP10DataModel.MBR_DACCALIBIDX_NUM);
                            for (int i = 0; i < ORP10DataModel.MBR_DACCALIBIDX_NUM; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = register[i];

                                commRespose.data.Add(dataUnion);
                            }
                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        case ENUM_COMMAND_ORP10.SET_DACCALIB:
                            ushort registerToWrite11;
                            IList<DataUnion> listDataUnion3 = commRequest.data;
                            // Only the first data item is used. The request must carry at least
                            // one.
                            registerToWrite11 = listDataUnion3[0].USHORT16_0;
                            // Uses function 6 (write single register). Unlike every other case,
                            // the address comes from the request's startReference, so the caller
                            // chooses which calibration register inside the block is written.
                            modbusSerialMaster.WriteSingleRegister(
                                (byte)deviceCommParams.modbusAddress, 
                                commRequest.startReference, 
                                registerToWrite11);
                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        case ENUM_COMMAND_ORP10.GET_DACMODE:
                            // Reads MBR_DACMODE_NUM words starting at the DAC mode register.
                            register = modbusSerialMaster.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                ORP10DataModel.MBR_DACMODE,
                                ORP10DataModel.MBR_DACMODE_NUM);
                            for (int i = 0; i < ORP10DataModel.MBR_DACMODE_NUM; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = register[i];

                                commRespose.data.Add(dataUnion);
                            }
                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS"); ;
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        case ENUM_COMMAND_ORP10.SET_DACMODE:
                            ushort registerToWrite4;
                            IList<DataUnion> listDataUnion4 = commRequest.data;
                            registerToWrite4 = listDataUnion4[0].USHORT16_0;
                            // Single-register write (function 6) to the fixed DAC mode address,
                            // using the first data item.
                            modbusSerialMaster.WriteSingleRegister(
                                (byte)deviceCommParams.modbusAddress,
                                ORP10DataModel.MBR_DACMODE,
                                registerToWrite4);
                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                    }
                }
                catch (TimeoutException ex)
                {
                    // errorCode stays -1 and the exception message, prefixed with a space, becomes
                    // the error text. The loop does not retry here. A user request is already
                    // removed from its queue, while a poll request comes round again in the
                    // rotation.
                    commRespose.errorText = " " + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(commRespose));

                }
                catch (Exception ex)
                {
                    // Every other failure is reported the same way and the loop continues with the
                    // next pass. This includes an exception reply from the device or a request
                    // whose data is shorter than its case reads.
                    commRespose.errorText = " " + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(commRespose));
                }
                finally
                {
                }
            }
            }
            finally
            {
            // Reached after the stop flag is seen or an exception leaves the loop. The flag is checked once per pass, so a
            // transaction in progress, including its retries, finishes before the port is closed.
            serialPort.Close();
            }
        }

        public void RequestStop()
        {
            // Returns at once without waiting for the worker. The port stays open until DoWork
            // completes its current pass and returns.
            _shouldStop = true;
        }


    }
}
