/*
 * Runs a Modbus RTU master over one serial port and turns queued requests into register reads and
 * writes on the sensor. Callers queue work through AddUserRequest and AddCommonRequest. DoWork,
 * which runs on its own thread until RequestStop sets the stop flag, then handles one request per
 * pass. Each pass drains the user queue first. When that queue is empty, it cycles through the
 * polling list. Every handled command ends in a MessageSend event with a CommResponse, where
 * errorCode 0 means success and -1 means an exception, whose message is carried in errorText.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Threading;
using System.IO.Ports;
using Modbus.Device;
using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.GUI.ALS20
{
    /// <summary>
    /// Holds two request lists shared between caller threads and the worker thread, so every access
    /// to either list is made under a lock on that list.
    /// </summary>
    public class CommSrviceALS20
    {
        public Thread sendthread;
        /// <summary>
        /// Written by RequestStop on another thread and read by the DoWork loop on each pass;
        /// volatile keeps the loop from reusing a stale cached value.
        /// </summary>
        private volatile Boolean _shouldStop;

        /// <summary>
        /// Supplies the port, framing, timeout and retry settings read once when DoWork starts, and
        /// the slave address used in every request.
        /// </summary>
        private DeviceCommParams deviceCommParams = null;

        /// <summary>
        /// One-shot commands: each entry is removed when DoWork takes it, so it runs once, in the
        /// order it was added.
        /// </summary>
        List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Polling commands: entries are never removed here, so DoWork revisits them in a cycle for
        /// as long as it runs.
        /// </summary>
        List<CommRequest> listCommonRequest = new List<CommRequest>();

        public CommSrviceALS20(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// Appends under the list's lock, because DoWork removes from the same list on its own
        /// thread.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            lock (listUserRequest)
            {
                listUserRequest.Add(commRequest);
            } 
        }

        /// <summary>
        /// Adds a polling command only if no entry with the same command value is already listed. A
        /// second request for the same command is dropped, even if its data differs, so each polled
        /// command appears once in the cycle.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (listCommonRequest)
            {
                var queryResult = from p in listCommonRequest
                                  where p.command == commRequest.command
                                  select p;
                var dataSet = queryResult.ToList();
                if ((dataSet == null) || (dataSet.Count == 0))
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }

        /// <summary>
        /// Handlers are invoked on the DoWork thread, so Windows Forms handlers must marshal onto
        /// the UI thread before touching controls.
        /// </summary>
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        public event MessageEventHandler MessageSend;

        /// <summary>
        /// Raises MessageSend only when at least one handler is attached; with none, the response
        /// is discarded.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        }

        /// <summary>
        /// Loops until RequestStop is called. Each pass takes one request, runs it against the
        /// device and reports the outcome. Opening the port and building the master sit outside the
        /// try, so a port that cannot be opened throws out of DoWork to its caller instead of
        /// becoming an error event.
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

            // Builds an RTU master on the port opened just above; every read and write below goes
            // through this one transport.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(serialPort);
            // Retries makes a failed exchange repeat before an exception reaches the catch blocks,
            // and the master waits 50 ms between attempts.
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            master.Transport.Retries = deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;
 
            // Round-robin cursor into the polling list; it lives only for this run of DoWork, so
            // the cycle restarts at the first entry each time DoWork is started.
            int commonRequestCnt = 0;

            try
            {
            while (!_shouldStop)
            {
                ushort[] values = null;

                //获取用户命令（老化设置等）
                CommRequest request = null;
                // User commands take priority: one is taken per pass, and polling resumes only
                // once this queue is empty.
                lock (listUserRequest)
                {
                    if (listUserRequest.Count > 0)
                    {
                        request = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }

                //获取请求命令（数据采集）
                if (request == null)
                {
                    lock (listCommonRequest)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Takes the entry at the cursor and advances it, wrapping to zero at
                            // the end. With three polling entries, passes pick 0, 1 and 2; after
                            // the third pick the cursor reaches 3, which is not below the count,
                            // so it resets and the next pick is entry 0 again.
                            request = listCommonRequest[commonRequestCnt++];
                            if (commonRequestCnt >= listCommonRequest.Count)
                            {
                                commonRequestCnt = 0;
                            }
                        }
                    }
                }

                if (request == null)
                {
                    Thread.Sleep(10);
                    continue;
                }

                // A fresh response per pass starts at errorCode -1. Only a case that finishes its
                // exchange sets it to 0, so an exception leaves -1 for the error event.
                CommResponse commResponse = new CommResponse();
                commResponse.command = request.command;
                commResponse.errorCode = -1;
                try
                {
                    // The request carries its command as a plain number; the cast selects the
                    // matching case, and a number with no case falls to default.
                    switch ((ENUM_COMMAND_ALS20)request.command)
                    {
                        case ENUM_COMMAND_ALS20.GET_MEASVALUE:
                            // Measurements come from input registers, while every other command
                            // below uses holding registers. Each word is stored as a signed 16-bit
                            // value, so a raw 0xFFFF arrives as -1.
                            values = master.ReadInputRegisters((byte)deviceCommParams.modbusAddress, ALS20DataModel.REG_MEAS_LUXHI, ALS20DataModel.REG_MEAS_NUM);
                            DataUnion item;
                            for (int i = 0; i < ALS20DataModel.REG_MEAS_NUM; i++)
                            {
                                item = new DataUnion();
                                item.SHORT16_0 = (short)values[i];
                                commResponse.data.Add(item);
                            }
                            commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0; 
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ALS20.GET_FACTORYRAWAD:
                            // Raw factory readings are kept unsigned, so 0xFFFF stays 65535,
                            // unlike the signed measurement values above.
                            values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ALS20DataModel.MBR_FACTORYMEAS_MSFACTORYRAWADHI, ALS20DataModel.MBR_FACTORYMEAS_NUM);
                            DataUnion factoryrawaditem;
                            for (int i = 0; i < ALS20DataModel.MBR_FACTORYMEAS_NUM; i++)
                            {
                                factoryrawaditem = new DataUnion();
                                factoryrawaditem.USHORT16_0 = values[i];
                                commResponse.data.Add(factoryrawaditem);
                            }
                            commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ALS20.GET_ENGCALIB:
                            values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ALS20DataModel.REG_ENGCALIB_SRADCLO, ALS20DataModel.REG_ENGCALIB_NUM);
                            DataUnion engcalibitem;
                            // The loop is bounded by the returned array's length, which is the
                            // REG_ENGCALIB_NUM words just requested.
                            for (int i = 0; i < values.Length; i++)
                            {
                                engcalibitem = new DataUnion();
                                engcalibitem.USHORT16_0 = values[i];
                                commResponse.data.Add(engcalibitem);
                            }
                            commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ALS20.SET_ENGCALIB:
                            // Writes as many consecutive registers as the request has data
                            // entries, starting at the same address GET_ENGCALIB reads from, so a
                            // read-modify-write keeps the register order intact.
                            IList<DataUnion> engcalibSetData = request.data;
                            ushort[] engcalibSetPara = new ushort[engcalibSetData.Count];
                            for (int i = 0; i < engcalibSetData.Count; i++)
                            {
                                DataUnion node = engcalibSetData[i];
                                engcalibSetPara[i] = node.USHORT16_0;
                            }
                            ushort writePoint = ALS20DataModel.REG_ENGCALIB_SRADCLO;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, writePoint, engcalibSetPara);
                            commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ALS20.GET_SENSORTYPE:
                            // Reads one register, and the response holds exactly one item.
                            values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ALS20DataModel.MBR_SENSORDEF_SENSORTYPE, 1);
                            DataUnion sensortypeitem;
                            for (int i = 0; i < 1; i++)
                            {
                                sensortypeitem = new DataUnion();
                                sensortypeitem.USHORT16_0 = values[i];
                                commResponse.data.Add(sensortypeitem);
                            }
                            commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ALS20.SET_SENSORTYPE:
                            // Only one register is written. Request data must hold at most one
                            // entry, because a second entry would index past this one-element
                            // array and the exception would be reported as an error event.
                            ushort[] sensortypep = new ushort[1];
                            IList<DataUnion> sensortypeSetData = request.data;
                            for (int i = 0; i < sensortypeSetData.Count; i++)
                            {
                                DataUnion node = sensortypeSetData[i];
                                sensortypep[i] = node.USHORT16_0;
                            }
                            ushort sensortypeRef = ALS20DataModel.MBR_SENSORDEF_SENSORTYPE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, sensortypeRef, sensortypep);
                            commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ALS20.GET_OUTPUTTYPE:
                            // Same single-register read pattern as the sensor type, at the output
                            // type address.
                            values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ALS20DataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);
                            DataUnion outputtypeitem;
                            for (int i = 0; i < 1; i++)
                            {
                                outputtypeitem = new DataUnion();
                                outputtypeitem.USHORT16_0 = values[i];
                                commResponse.data.Add(outputtypeitem);
                            }
                            commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ALS20.SET_OUTPUTTYPE:
                            // One-register write; the same rule of at most one data entry applies
                            // as for the sensor type.
                            ushort[] outputtypep = new ushort[1];
                            IList<DataUnion> outputtypeSetData = request.data;
                            for (int i = 0; i < outputtypeSetData.Count; i++)
                            {
                                DataUnion node = outputtypeSetData[i];
                                outputtypep[i] = node.USHORT16_0;
                            }
                            ushort outputtypeRef = ALS20DataModel.MBR_SENSORDEF_OUTPUTTYPE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, outputtypeRef, outputtypep);
                            commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ALS20.GET_MSUPPERRANGE:
                            // Single-register read of the upper range value, kept unsigned.
                            values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ALS20DataModel.MBR_SENSORDEF_MSUPPERRANGE, 1);
                            DataUnion msupperrangeitem;
                            for (int i = 0; i < 1; i++)
                            {
                                msupperrangeitem = new DataUnion();
                                msupperrangeitem.USHORT16_0 = values[i];
                                commResponse.data.Add(msupperrangeitem);
                            }
                            commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ALS20.SET_MSUPPERRANGE:
                            // One-register write of the upper range; extra data entries end in the
                            // catch as an error.
                            ushort[] msupperrangep = new ushort[1];
                            IList<DataUnion> msupperrangeSetData = request.data;
                            for (int i = 0; i < msupperrangeSetData.Count; i++)
                            {
                                DataUnion node = msupperrangeSetData[i];
                                msupperrangep[i] = node.USHORT16_0;
                            }
                            ushort msupperrangeRef = ALS20DataModel.MBR_SENSORDEF_MSUPPERRANGE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, msupperrangeRef, msupperrangep);
                            commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ALS20.GET_SOILTYPE:
                            // Single-register read of the soil type setting.
                            values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ALS20DataModel.MBR_SOILTYPE, 1);
                            DataUnion soiltypeitem;
                            for (int i = 0; i < 1; i++)
                            {
                                soiltypeitem = new DataUnion();
                                soiltypeitem.USHORT16_0 = values[i];
                                commResponse.data.Add(soiltypeitem);
                            }
                            commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ALS20.SET_SOILTYPE:
                            // One-register write of the soil type; extra data entries end in the
                            // catch as an error.
                            ushort[] soiltypep = new ushort[1];
                            IList<DataUnion> soiltypeSetData = request.data;
                            for (int i = 0; i < soiltypeSetData.Count; i++)
                            {
                                DataUnion node = soiltypeSetData[i];
                                soiltypep[i] = node.USHORT16_0;
                            }
                            ushort soilTypeRef = ALS20DataModel.MBR_SOILTYPE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, soilTypeRef, soiltypep);
                            commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ALS20.GET_USART:
                            // Reads MBR_USART_NUM consecutive registers starting at
                            // MBR_USART_ADDRESS and returns each as a signed value.
                            values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ALS20DataModel.MBR_USART_ADDRESS, ALS20DataModel.MBR_USART_NUM);
                            for (int i = 0; i < ALS20DataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion usartitem;
                                usartitem = new DataUnion();
                                usartitem.SHORT16_0 = (short)values[i];
                                commResponse.data.Add(usartitem);
                            }
                            commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ALS20.SET_USART:
                            // Copies exactly MBR_USART_NUM entries, so the request must supply at
                            // least that many. With fewer, the indexer throws and the command is
                            // reported as an error; entries beyond that count are ignored.
                            ushort[] usartparams = new ushort[ALS20DataModel.MBR_USART_NUM];
                            IList<DataUnion> usartsetdata = request.data;
                            for (int i = 0; i < ALS20DataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion node = usartsetdata[i];
                                usartparams[i] = node.USHORT16_0;
                            }
                            ushort usartWriteP = ALS20DataModel.MBR_USART_ADDRESS;

                            // For this one write, both transport timeouts are set to 1000 ms
                            // regardless of the configured values. They are then copied back so
                            // that later commands use the configured timeouts again.
                            int tmpWTimeout = master.Transport.WriteTimeout;
                            int tmpRTimeout = master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, usartWriteP, usartparams);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = tmpWTimeout;
                                master.Transport.ReadTimeout = tmpRTimeout;
                            }

                            commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ALS20.GET_DEVICE_NAMEVERSION:
                            // Reads the module name and version block as signed words; the
                            // receiving code decides how the words form text.
                            values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ALS20DataModel.MBR_DEVICE_MODULENAME1, ALS20DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            for (int i = 0; i < ALS20DataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                            {
                                DataUnion namevesionitem;
                                namevesionitem = new DataUnion();
                                namevesionitem.SHORT16_0 = (short)values[i];
                                commResponse.data.Add(namevesionitem);
                            }
                            commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ALS20.GET_MODINFO:
                            // Reads the module info block starting at MBR_D_MODINFO_YYYY, one
                            // signed item per register.
                            values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ALS20DataModel.MBR_D_MODINFO_YYYY, ALS20DataModel.MBR_D_MODINFO_NUM);
                            for (int i = 0; i < ALS20DataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion modinfoitem;
                                modinfoitem = new DataUnion();
                                modinfoitem.SHORT16_0 = (short)values[i];
                                commResponse.data.Add(modinfoitem);
                            }
                            commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ALS20.SET_MODINFO:
                            // Like SET_USART, this requires at least MBR_D_MODINFO_NUM data
                            // entries and writes exactly that many registers.
                            ushort[] modinfop = new ushort[ALS20DataModel.MBR_D_MODINFO_NUM];
                            IList<DataUnion> modinfoSetData = request.data;
                            for (int i = 0; i < ALS20DataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion node = modinfoSetData[i];
                                modinfop[i] = node.USHORT16_0;
                            }
                            ushort modinfoRef = ALS20DataModel.MBR_D_MODINFO_YYYY;

                            // The saved timeouts are restored after the write, so the 1000 ms
                            // values apply only to this module info write.
                            int tmpWT = master.Transport.WriteTimeout;
                            int tmpRT = master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, modinfoRef, modinfop);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = tmpWT;
                                master.Transport.ReadTimeout = tmpRT;
                            }

                            commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ALS20.SET_DEBUGENABLE_PASSWORD:
                            // The write always covers MBR_D_DEBUGENABLE_PASSWORD_NUM registers
                            // from MBR_D_DEBUGENABLE_PASSWORD1, filled from the request data in
                            // order. Supplying more entries than that count throws and is reported
                            // as an error.
                            ushort[] setdebugparams = new ushort[ALS20DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                            IList<DataUnion> setdebugData = request.data;
                            for (int i = 0; i < setdebugData.Count; i++)
                            {
                                DataUnion node = setdebugData[i];
                                setdebugparams[i] = node.USHORT16_0;
                            }
                            ushort setdebugRef = ALS20DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, setdebugRef, setdebugparams);
                            commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ALS20.GET_DACCALIB:
                            // Reads the DAC calibration block of MBR_DACCALIBIDX_NUM registers
                            // starting at MBR_DACCALIBIDX_VLOT.
                            values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ALS20DataModel.MBR_DACCALIBIDX_VLOT, ALS20DataModel.MBR_DACCALIBIDX_NUM);
                            DataUnion daccalibitem;
                            for (int i = 0; i < ALS20DataModel.MBR_DACCALIBIDX_NUM; i++)
                            {
                                daccalibitem = new DataUnion();
                                daccalibitem.USHORT16_0 = values[i];
                                commResponse.data.Add(daccalibitem);
                            }
                            commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ALS20.SET_DACCALIB:
                            // Only the first data entry is used, and the request must have at
                            // least one.
                            ushort daccalibSetPara;
                            IList<DataUnion> daccalibSetData = request.data;
                            daccalibSetPara = daccalibSetData[0].USHORT16_0;

                            // Unlike the other writes, the target register comes from the
                            // request's startReference, so the caller chooses which DAC
                            // calibration register receives the value.
                            master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, request.startReference, daccalibSetPara);
                            commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ALS20.GET_DACMODE:
                            // Reads MBR_DACMODE_NUM registers from the DAC mode address.
                            values = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ALS20DataModel.MBR_DACMODE, ALS20DataModel.MBR_DACMODE_NUM);
                            DataUnion dacmodeitem;
                            for (int i = 0; i < ALS20DataModel.MBR_DACMODE_NUM; i++)
                            {
                                dacmodeitem = new DataUnion();
                                dacmodeitem.USHORT16_0 = values[i];
                                commResponse.data.Add(dacmodeitem);
                            }
                            commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ALS20.SET_DACMODE:
                            // Writes the first data entry alone to the fixed DAC mode register
                            // with a single-register write.
                            ushort dacmodeSetPara;
                            IList<DataUnion> dacmodeSetData = request.data;
                            dacmodeSetPara = dacmodeSetData[0].USHORT16_0;

                            master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, ALS20DataModel.MBR_DACMODE, dacmodeSetPara);
                            commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // An unrecognised command sends no event, and the loop moves on to the
                        // next pass.
                        default:
                            break;
                    }
                }
                catch (TimeoutException ex)
                {
                    // A timeout, or any other exception below, keeps errorCode at -1 and puts the
                    // exception message, prefixed with a space, into errorText. The loop then
                    // continues with the next request.
                    commResponse.errorText = " " + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (Exception ex)
                {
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
            // Reached once the loop ends: by the stop flag after the request in progress has
            // finished or failed, or by an exception that escapes the loop.
            serialPort.Close();
            }
        }

        /// <summary>
        /// Only sets the flag and returns at once. It does not wait for DoWork; the worker closes
        /// the port after its current pass.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
