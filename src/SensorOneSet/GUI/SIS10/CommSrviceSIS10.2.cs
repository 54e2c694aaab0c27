/*
 * Runs a Modbus RTU master over one serial port on a worker loop and turns queued command requests
 * into holding-register reads and writes on one device. Callers add one-shot requests with
 * AddUserRequest and recurring polls with AddCommonRequest. DoWork opens the port, then keeps
 * taking the next request, with one-shot requests ahead of polls, and runs it. It reports each
 * handled request, success or failure, through the MessageSend event as a CommResponse carrying
 * the command, an error code and the register values. RequestStop sets a flag that ends the loop,
 * and the port is then closed.
 */
using System;
using System.Threading;
using System.IO.Ports;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Modbus.Device;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.SIS10
{
    /// <summary>
    /// The two request lists are written by caller threads and read by the DoWork thread, so every
    /// access to them goes through a lock on that list's SyncRoot.
    /// </summary>
    public class CommSrviceSIS10
    {
        /// <summary>
        /// Set by RequestStop on another thread and read on each pass of the DoWork loop; volatile
        /// makes the loop see the new value without any lock.
        /// </summary>
        private volatile bool _shouldStop;
        public Thread sendthread;

        /// <summary>
        /// Holds the serial settings, timeout, retry count and Modbus slave address; DoWork reads
        /// them once when it starts, except modbusAddress, which it reads again for every request.
        /// </summary>
        private DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// FIFO of one-shot requests: each is removed when taken, so it runs at most once, and a
        /// failed one is not queued again.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Requests polled in rotation: entries are never removed here, and at most one entry per
        /// command value is kept.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();

        /// <summary>
        /// Only stores the parameters; no port is opened until DoWork runs.
        /// </summary>
        public CommSrviceSIS10(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// Appends to the end of the one-shot queue; DoWork takes from the front, so requests run
        /// in the order they were added.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            lock (((ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }
        /// <summary>
        /// Adds a polling request only when no entry with the same command is already present; a
        /// later request with that command is dropped, even if its data differs.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((ICollection)listCommonRequest).SyncRoot)
            {
                // ToList never returns null, so in practice the test below only checks for an
                // empty match list.
                IList tR = listCommonRequest.Where(p => p.command == commRequest.command).ToList();
                if (tR == null || tR.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        /// <summary>
        /// Handlers run on the thread that executes DoWork, and the loop waits for them to return
        /// before it sends the next request.
        /// </summary>
        public event MessageEventHandler MessageSend;
        /// <summary>
        /// Raises MessageSend when at least one handler is attached; with no handler the response
        /// is dropped.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            // Check if there are any Subscribers
            if (MessageSend != null)
            {
                MessageSend(sender, e);  // Raise the event
            }
        }

        /// <summary>
        /// Blocks the calling thread until RequestStop is called, so it is meant to run on its own
        /// thread; the requests are sent one at a time, in the order the loop picks them.
        /// </summary>
        public void DoWork()
        {
            SerialPort serialPort = null;

            serialPort = new SerialPort(deviceCommParams.commPort);
            serialPort.BaudRate = deviceCommParams.commBaudrate;
            serialPort.DataBits = deviceCommParams.commDatabits;
            serialPort.Parity = deviceCommParams.commParity;
            serialPort.StopBits = deviceCommParams.commStopbits;
            // Open runs before the try, so if it throws, the exception leaves DoWork at once and
            // the finally that closes the port does not run.
            serialPort.Open();
            try
            {

            // The master sends frames on the already open port; its ReadTimeout, Retries and
            // WaitToRetryMilliseconds apply to every request that follows unless a case changes
            // them for a while.
            var master = ModbusSerialMaster.CreateRtu(serialPort);
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            // A request that times out is tried again commRetryCount times, with a 50 ms pause
            // before each new try, before the exception reaches the catch blocks below.
            master.Transport.Retries = deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;

            // Position of the next polling request in listCommonRequest; it lives outside the
            // loop, so the rotation carries on across passes.
            int i = 0;
            while (!_shouldStop)
            {
                ushort[] response = null;

                CommRequest commRequest = null;
                // The one-shot queue is checked first on every pass, so pending user requests
                // always run before the next poll.
                lock (((ICollection)listUserRequest).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        // Taken from the front and removed under the lock, so a request added by
                        // another thread at the same moment is not lost.
                        commRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }
                if (commRequest == null)
                {
                    // Only reached when the one-shot queue was empty, so the polling index moves
                    // only on passes that actually run a poll.
                    lock (((ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Takes the entry at i and then moves i on, going back to 0 after the
                            // last entry; with three entries the passes take [0], [1], [2], [0]
                            // and so on.
                            commRequest = listCommonRequest[i++];
                            if (i >= listCommonRequest.Count)
                            {
                                i = 0;
                            }
                        }
                    }
                }

                // With both lists empty the thread sleeps 100 ms and checks again, so a new
                // request waits at most about that long, plus any time taken by the current
                // request.
                if (commRequest == null)
                {
                    Thread.Sleep(100);
                    continue;
                }
                // A new response is made for every request; its command is copied from the request
                // so handlers can tell which request the reply belongs to.
                CommResponse commResponse = new CommResponse();
                commResponse.command = commRequest.command;
                // -1 marks failure; each case sets 0 only after its Modbus call has returned, so a
                // thrown exception leaves -1 in the reported response.
                commResponse.errorCode = -1;

                try
                {
                    // The request's command is cast to the SIS10 command enum; a value that
                    // matches no case sends nothing and raises no event.
                    switch ((ENUM_COMMAND_SIS10)commRequest.command)
                    {
                        case ENUM_COMMAND_SIS10.GET_MEASVALUE:
                            // Reads one register per sensor input channel, starting at channel 0.
                            response = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SIS10DataModel.MBR_MEASVALUE_CHN0, SIS10DataModel.CHANNEL_TOTALNUM_SNRINPUT);
                            DataUnion data = new DataUnion(); ;
                            for (int j = 0; j < SIS10DataModel.CHANNEL_TOTALNUM_SNRINPUT; j++)
                            {
                                data = new DataUnion();
                                // The register is stored as a signed 16-bit value with an
                                // unchecked cast: 65535 becomes -1 and 32768 becomes -32768, while
                                // 0 to 32767 stay the same.
                                data.SHORT16_0 = (Int16)response[j];
                                commResponse.data.Add(data);
                            }
                            // Read cases set the text from the INFO_READ_SUCCESS resource, then
                            // set the code to 0, then raise the event; the write cases follow the
                            // same steps with INFO_WRITE_SUCCESS.
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SIS10.GET_SOILTYPE:
                            // Reads the whole user configuration block that begins at the soil
                            // type register; each value is kept unsigned.
                            response = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SIS10DataModel.MBR_SOILTYPE, SIS10DataModel.REG_SNRUSRCFG_NUM);
                            for (int j = 0; j < SIS10DataModel.REG_SNRUSRCFG_NUM; j++)
                            {
                                data = new DataUnion();
                                data.USHORT16_0 = response[j];
                                commResponse.data.Add(data);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SIS10.SET_SOILTYPE:
                            // The array always has the full block length: if fewer data items are
                            // given, the rest stay 0 and are written as 0. With a length of 4 and
                            // two items a and b, the device gets a, b, 0, 0.
                            ushort[] request = new ushort[SIS10DataModel.REG_SNRUSRCFG_NUM];
                            IList<DataUnion> dataUnions = commRequest.data;
                            // More data items than the array holds throw IndexOutOfRangeException
                            // before anything is sent; the general catch below reports that as a
                            // failure.
                            for (int j = 0; j < dataUnions.Count; j++)
                            {
                                DataUnion dataUnion = dataUnions[j];
                                request[j] = dataUnion.USHORT16_0;
                            }
                            ushort startAddress = SIS10DataModel.MBR_SOILTYPE;
                            // Writes the whole block in one multiple-register write starting at
                            // the soil type register.
                            master.WriteMultipleRegisters((byte)(deviceCommParams.modbusAddress), startAddress, request);
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SIS10.GET_COFF_NPK:
                            // Reads the NPK coefficient block, starting at its first register.
                            response = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SIS10DataModel.REG_COFFNPK_N, SIS10DataModel.REG_COFFNPK_NUM);
                            for (int j = 0; j < SIS10DataModel.REG_COFFNPK_NUM; j++)
                            {
                                data = new DataUnion();
                                data.USHORT16_0 = response[j];
                                commResponse.data.Add(data);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SIS10.SET_COFF_NPK:
                            // Same padding rule as SET_SOILTYPE, applied to the NPK coefficient
                            // block.
                            request = new ushort[SIS10DataModel.REG_COFFNPK_NUM];
                            dataUnions = commRequest.data;
                            for (int j = 0; j < dataUnions.Count; j++)
                            {
                                DataUnion dataUnion = dataUnions[j];
                                request[j] = dataUnion.USHORT16_0;
                            }
                            startAddress = SIS10DataModel.REG_COFFNPK_N;
                            master.WriteMultipleRegisters((byte)(deviceCommParams.modbusAddress), startAddress, request);
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SIS10.GET_EPCALIBSEG:
                            // Reads the calibration segment registers, starting at segment 0.
                            response = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SIS10DataModel.MBR_VWCUDF_SEG0, SIS10DataModel.MBR_VWCUDF_SEG_NUM);
                            for (int j = 0; j < SIS10DataModel.MBR_VWCUDF_SEG_NUM; j++)
                            {
                                data = new DataUnion();
                                data.USHORT16_0 = response[j];
                                commResponse.data.Add(data);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SIS10.SET_EPCALIBSEG:
                            // Builds the segment block to the fixed length and writes it starting
                            // at segment 0.
                            request = new ushort[SIS10DataModel.MBR_VWCUDF_SEG_NUM];
                            dataUnions = commRequest.data;
                            for (int j = 0; j < dataUnions.Count; j++)
                            {
                                DataUnion dataUnion = dataUnions[j];
                                request[j] = dataUnion.USHORT16_0;
                            }
                            startAddress = SIS10DataModel.MBR_VWCUDF_SEG0;
                            master.WriteMultipleRegisters((byte)(deviceCommParams.modbusAddress), startAddress, request);
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SIS10.GET_EPCALIBSEGCOFF:
                            // Reads the calibration coefficient block, starting at its first
                            // coefficient.
                            response = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SIS10DataModel.MBR_VWCUDF_COFF00, SIS10DataModel.MBR_VWCUDF_COFF_NUM);
                            for (int j = 0; j < SIS10DataModel.MBR_VWCUDF_COFF_NUM; j++)
                            {
                                data = new DataUnion();
                                data.USHORT16_0 = response[j];
                                commResponse.data.Add(data);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SIS10.SET_EPCALIBSEGCOFF:
                            // Builds the coefficient block to the fixed length before the write
                            // below.
                            request = new ushort[SIS10DataModel.MBR_VWCUDF_COFF_NUM];
                            dataUnions = commRequest.data;
                            for (int j = 0; j < dataUnions.Count; j++)
                            {
                                DataUnion dataUnion = dataUnions[j];
                                request[j] = dataUnion.USHORT16_0;
                            }

                            //测试时发现读取延迟超过2秒
                            int readTimeout = master.Transport.ReadTimeout;
                            // The read timeout is raised to 2000 ms for this one write only,
                            // because the master waits for the device's reply using its read
                            // timeout.
                            master.Transport.ReadTimeout = 2000;
                            startAddress = SIS10DataModel.MBR_VWCUDF_COFF00;
                            // The finally puts back the configured timeout even when the write
                            // throws, so the later requests are not affected; the exception still
                            // reaches the outer catch.
                            try { master.WriteMultipleRegisters((byte)(deviceCommParams.modbusAddress), startAddress, request); }
                            finally { master.Transport.ReadTimeout = readTimeout; }

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SIS10.GET_TEMPCALIB:
                            // Reads the temperature calibration block.
                            response = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SIS10DataModel.REG_ENGCALIB_TEMP, SIS10DataModel.REG_ENGCALIB_TEMPNUM);
                            for (int j = 0; j < SIS10DataModel.REG_ENGCALIB_TEMPNUM; j++)
                            {
                                data = new DataUnion();
                                data.USHORT16_0 = response[j];
                                commResponse.data.Add(data);
                            }
                            // This case and SET_TEMPCALIB use fixed literal text instead of a
                            // resource string, so their message does not change with the resource
                            // language.
                            commResponse.errorText = "读取温度校准成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SIS10.SET_TEMPCALIB:
                            // Builds and writes the temperature calibration block, with the same
                            // padding and overflow rules as the other block writes.
                            request = new ushort[SIS10DataModel.REG_ENGCALIB_TEMPNUM];
                            dataUnions = commRequest.data;
                            for (int j = 0; j < dataUnions.Count; j++)
                            {
                                DataUnion dataUnion = dataUnions[j];
                                request[j] = dataUnion.USHORT16_0;
                            }
                            startAddress = SIS10DataModel.REG_ENGCALIB_TEMP;
                            master.WriteMultipleRegisters((byte)(deviceCommParams.modbusAddress), startAddress, request);
                            commResponse.errorText = "设置温度校准成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SIS10.GET_FACTORYRAWAD:
                            // Reads the factory raw measurement registers as unsigned values.
                            response = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SIS10DataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD, SIS10DataModel.MBR_FACTORYMEAS_NUM);
                            for (int j = 0; j < SIS10DataModel.MBR_FACTORYMEAS_NUM; j++)
                            {
                                data = new DataUnion();
                                data.USHORT16_0 = response[j];
                                commResponse.data.Add(data);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SIS10.GET_ECCALIB:
                            response = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SIS10DataModel.REG_ECCALIB_EC0, SIS10DataModel.REG_ECCALIB_ECNUM);
                            // This loop runs over the length of the returned array rather than the
                            // constant that was requested.
                            for (int j = 0; j < response.Length; j++)
                            {
                                data = new DataUnion();
                                data.USHORT16_0 = response[j];
                                commResponse.data.Add(data);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SIS10.SET_ECCALIB:
                            // Only one register is sent, so only the first data item is used; a
                            // second item overflows the one-slot array and is reported through the
                            // general catch.
                            request = new ushort[1];
                            int channelNo = commRequest.channel;
                            dataUnions = commRequest.data;
                            for (int j = 0; j < dataUnions.Count; j++)
                            {
                                DataUnion dataUnion = dataUnions[j];
                                request[j] = dataUnion.USHORT16_0;
                            }
                            ushort addr;
                            // The register is picked by channel as an offset from the first EC
                            // calibration register; channel 2 writes EC0 + 2, which is what
                            // GET_ECCALIB returns at index 2.
                            addr = (ushort)(SIS10DataModel.REG_ECCALIB_EC0 + channelNo);
                            // Sent as a single-register write, unlike the one-register cases
                            // below, which use a multiple-register write of length 1.
                            master.WriteSingleRegister((byte)(deviceCommParams.modbusAddress), addr, request[0]);
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SIS10.GET_ENGCALIBAIR:
                            // Reads exactly one register, and the response carries one unsigned
                            // value.
                            response = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SIS10DataModel.MBR_ENGCALIB_AIR, 1);
                            for (int j = 0; j < 1; j++)
                            {
                                data = new DataUnion();
                                data.USHORT16_0 = response[j];
                                commResponse.data.Add(data);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SIS10.SET_ENGCALIBAIR:
                            // Writes one register through a multiple-register write of length 1,
                            // starting at the same address that GET_ENGCALIBAIR reads.
                            request = new ushort[1];
                            dataUnions = commRequest.data;
                            for (int j = 0; j < dataUnions.Count; j++)
                            {
                                DataUnion dataUnion = dataUnions[j];
                                request[j] = dataUnion.USHORT16_0;
                            }
                            startAddress = SIS10DataModel.MBR_ENGCALIB_AIR;
                            master.WriteMultipleRegisters((byte)(deviceCommParams.modbusAddress), startAddress, request);
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SIS10.GET_ENGCALIBWATER:
                            // Same single-register read, for the water calibration register.
                            response = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SIS10DataModel.MBR_ENGCALIB_WATER, 1);
                            for (int j = 0; j < 1; j++)
                            {
                                data = new DataUnion();
                                data.USHORT16_0 = response[j];
                                commResponse.data.Add(data);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SIS10.SET_ENGCALIBWATER:
                            // Same one-register write, for the water calibration register.
                            request = new ushort[1];
                            dataUnions = commRequest.data;
                            for (int j = 0; j < dataUnions.Count; j++)
                            {
                                DataUnion dataUnion = dataUnions[j];
                                request[j] = dataUnion.USHORT16_0;
                            }
                            startAddress = SIS10DataModel.MBR_ENGCALIB_WATER;
                            master.WriteMultipleRegisters((byte)(deviceCommParams.modbusAddress), startAddress, request);
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SIS10.GET_SENSORTYPE:
                            // Reads the one sensor type register.
                            response = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SIS10DataModel.MBR_SENSORDEF_SENSORTYPE, 1);
                            for (int j = 0; j < 1; j++)
                            {
                                data = new DataUnion();
                                data.USHORT16_0 = response[j];
                                commResponse.data.Add(data);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SIS10.SET_SENSORTYPE:
                            // Writes the sensor type as one register.
                            request = new ushort[1];
                            dataUnions = commRequest.data;
                            for (int j = 0; j < dataUnions.Count; j++)
                            {
                                DataUnion dataUnion = dataUnions[j];
                                request[j] = dataUnion.USHORT16_0;
                            }
                            startAddress = SIS10DataModel.MBR_SENSORDEF_SENSORTYPE;
                            master.WriteMultipleRegisters((byte)(deviceCommParams.modbusAddress), startAddress, request);
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SIS10.GET_OUTPUTTYPE:
                            // The output type address is cast to ushort to fit the register
                            // address parameter.
                            response = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, (ushort)SIS10DataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);
                            for (int j = 0; j < 1; j++)
                            {
                                data = new DataUnion();
                                data.USHORT16_0 = response[j];
                                commResponse.data.Add(data);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SIS10.SET_OUTPUTTYPE:
                            // Writes the output type as one register at the same address, cast the
                            // same way.
                            request = new ushort[1];
                            dataUnions = commRequest.data;
                            for (int j = 0; j < dataUnions.Count; j++)
                            {
                                DataUnion dataUnion = dataUnions[j];
                                request[j] = dataUnion.USHORT16_0;
                            }
                            startAddress = (ushort)SIS10DataModel.MBR_SENSORDEF_OUTPUTTYPE;
                            master.WriteMultipleRegisters((byte)(deviceCommParams.modbusAddress), startAddress, request);
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SIS10.GET_MSUPPERRANGE:
                            // Reads the one MS upper range register.
                            response = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, (ushort)SIS10DataModel.MBR_SENSORDEF_MSUPPERRANGE, 1);
                            for (int j = 0; j < 1; j++)
                            {
                                data = new DataUnion();
                                data.USHORT16_0 = response[j];
                                commResponse.data.Add(data);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SIS10.SET_MSUPPERRANGE:
                            // Writes the MS upper range as one register.
                            request = new ushort[1];
                            dataUnions = commRequest.data;
                            for (int j = 0; j < dataUnions.Count; j++)
                            {
                                DataUnion dataUnion = dataUnions[j];
                                request[j] = dataUnion.USHORT16_0;
                            }
                            startAddress = (ushort)SIS10DataModel.MBR_SENSORDEF_MSUPPERRANGE;
                            master.WriteMultipleRegisters((byte)(deviceCommParams.modbusAddress), startAddress, request);
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SIS10.GET_ECUPPERRANGE:
                            // Reads the one EC upper range register.
                            response = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, (ushort)SIS10DataModel.MBR_SENSORDEF_ECUPPERRANGE, 1);
                            for (int j = 0; j < 1; j++)
                            {
                                data = new DataUnion();
                                data.USHORT16_0 = response[j];
                                commResponse.data.Add(data);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SIS10.SET_ECUPPERRANGE:
                            // Writes the EC upper range as one register.
                            request = new ushort[1];
                            dataUnions = commRequest.data;
                            for (int j = 0; j < dataUnions.Count; j++)
                            {
                                DataUnion dataUnion = dataUnions[j];
                                request[j] = dataUnion.USHORT16_0;
                            }
                            startAddress = (ushort)SIS10DataModel.MBR_SENSORDEF_ECUPPERRANGE;
                            master.WriteMultipleRegisters((byte)(deviceCommParams.modbusAddress), startAddress, request);
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SIS10.GET_VWCECCOMPENSATE:
                            // Reads the one VWC EC compensation register.
                            response = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, (ushort)SIS10DataModel.MBR_SENSORDEF_VWCECCOMPENSATE, 1);
                            for (int j = 0; j < 1; j++)
                            {
                                data = new DataUnion();
                                data.USHORT16_0 = response[j];
                                commResponse.data.Add(data);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SIS10.SET_VWCECCOMPENSATE:
                            // Writes the VWC EC compensation as one register.
                            request = new ushort[1];
                            dataUnions = commRequest.data;
                            for (int j = 0; j < dataUnions.Count; j++)
                            {
                                DataUnion dataUnion = dataUnions[j];
                                request[j] = dataUnion.USHORT16_0;
                            }
                            startAddress = (ushort)SIS10DataModel.MBR_SENSORDEF_VWCECCOMPENSATE;
                            master.WriteMultipleRegisters((byte)(deviceCommParams.modbusAddress), startAddress, request);
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SIS10.GET_TEMPSENSORSEL:
                            // Reads the one temperature sensor select register.
                            response = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, (ushort)SIS10DataModel.MBR_SENSORDEF_TEMPSENSORSEL, 1);
                            for (int j = 0; j < 1; j++)
                            {
                                data = new DataUnion();
                                data.USHORT16_0 = response[j];
                                commResponse.data.Add(data);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SIS10.SET_TEMPSENSORSEL:
                            // Writes the temperature sensor select as one register.
                            request = new ushort[1];
                            dataUnions = commRequest.data;
                            for (int j = 0; j < dataUnions.Count; j++)
                            {
                                DataUnion dataUnion = dataUnions[j];
                                request[j] = dataUnion.USHORT16_0;
                            }
                            startAddress = (ushort)SIS10DataModel.MBR_SENSORDEF_TEMPSENSORSEL;
                            master.WriteMultipleRegisters((byte)(deviceCommParams.modbusAddress), startAddress, request);
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SIS10.GET_USART:
                            // Reads the USART block from the address register onward and stores
                            // each value signed, with the same cast as GET_MEASVALUE.
                            response = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SIS10DataModel.MBR_USART_ADDRESS, SIS10DataModel.MBR_USART_NUM);
                            for (int j = 0; j < SIS10DataModel.MBR_USART_NUM; j++)
                            {
                                data = new DataUnion();
                                data.SHORT16_0 = (short)response[j];
                                commResponse.data.Add(data);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SIS10.SET_USART:
                            request = new ushort[SIS10DataModel.MBR_USART_NUM];
                            dataUnions = commRequest.data;
                            // This loop runs over the fixed block length rather than the data
                            // count, so the request must carry at least that many items; reading
                            // past the end of the data throws and is reported through the general
                            // catch.
                            for (int j = 0; j < SIS10DataModel.MBR_USART_NUM; j++)
                            {
                                DataUnion dataUnion = dataUnions[j];
                                request[j] = dataUnion.USHORT16_0;
                            }
                            startAddress = SIS10DataModel.MBR_USART_ADDRESS;

                            int writeTimeout, readTimeout2;
                            // The configured write and read timeouts are saved and both set to
                            // 1000 ms for this write, then put back in the finally, even when the
                            // write fails.
                            writeTimeout = master.Transport.WriteTimeout;
                            readTimeout2 = master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try { master.WriteMultipleRegisters((byte)(deviceCommParams.modbusAddress), startAddress, request); }
                            finally
                            {
                                master.Transport.WriteTimeout = writeTimeout;
                                master.Transport.ReadTimeout = readTimeout2;
                            }

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SIS10.GET_DEVICE_NAMEVERSION:
                            // Reads the module name and version block; each register is stored
                            // signed, so a handler that wants the raw 16 bits must read it back as
                            // unsigned.
                            response = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SIS10DataModel.MBR_DEVICE_MODULENAME1, SIS10DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            for (int j = 0; j < SIS10DataModel.MBR_DEVICE_NAMEVERSION_NUM; j++)
                            {
                                data = new DataUnion();
                                data.SHORT16_0 = (short)response[j];
                                commResponse.data.Add(data);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SIS10.GET_MODINFO:
                            // Reads the module info block, starting at its first register, with
                            // signed storage.
                            response = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SIS10DataModel.MBR_D_MODINFO_YYYY, SIS10DataModel.MBR_D_MODINFO_NUM);
                            for (int j = 0; j < SIS10DataModel.MBR_D_MODINFO_NUM; j++)
                            {
                                data = new DataUnion();
                                data.SHORT16_0 = (short)response[j];
                                commResponse.data.Add(data);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SIS10.SET_MODINFO:
                            request = new ushort[SIS10DataModel.MBR_D_MODINFO_NUM];
                            dataUnions = commRequest.data;
                            // Like SET_USART, this needs at least the full block length of data
                            // items.
                            for (int j = 0; j < SIS10DataModel.MBR_D_MODINFO_NUM; j++)
                            {
                                DataUnion dataUnion = dataUnions[j];
                                request[j] = dataUnion.USHORT16_0;
                            }
                            startAddress = SIS10DataModel.MBR_D_MODINFO_YYYY;

                            int writeTimeout3, readTimeout3;
                            // Same save, set to 1000 ms and restore pattern for both timeouts as
                            // in SET_USART.
                            writeTimeout3 = master.Transport.WriteTimeout;
                            readTimeout3 = master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try { master.WriteMultipleRegisters((byte)(deviceCommParams.modbusAddress), startAddress, request); }
                            finally
                            {
                                master.Transport.WriteTimeout = writeTimeout3;
                                master.Transport.ReadTimeout = readTimeout3;
                            }

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_SIS10.SET_DEBUGENABLE_PASSWORD:
                            // Writes the debug-enable block starting at its first register, with
                            // the usual padding and overflow rules.
                            request = new ushort[SIS10DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                            dataUnions = commRequest.data;
                            for (int j = 0; j < dataUnions.Count; j++)
                            {
                                DataUnion dataUnion = dataUnions[j];
                                request[j] = dataUnion.USHORT16_0;
                            }
                            startAddress = SIS10DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                            master.WriteMultipleRegisters((byte)(deviceCommParams.modbusAddress), startAddress, request);
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                    }                    
                }
                catch (System.TimeoutException ex)
                {
                    // A timeout that remains after all retries lands here; errorCode stays -1, the
                    // text is a space followed by the exception message, and the event is still
                    // raised so handlers learn the request failed.
                    commResponse.errorText = " " + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (System.Exception ex)
                {
                    // Any other failure, such as a Modbus exception reply or an index error while
                    // building a request, is reported the same way; the loop then goes on with the
                    // next request.
                    commResponse.errorText = " " + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
            }
            }
            finally
            {
            // The port is closed whenever the loop exits, after a stop request or an error.
            serialPort.Close();
            }
        }

        /// <summary>
        /// Only sets the flag: the loop ends once the current request and its event handlers
        /// finish, or after the current 100 ms idle sleep, and then the port is closed.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
