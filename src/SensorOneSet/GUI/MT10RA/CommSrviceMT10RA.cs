/*
 * Runs one loop that owns a serial port and an NModbus RTU master, and turns each request into a
 * holding-register read or write against one slave address. Two locked lists feed the loop. User
 * requests are taken first, in arrival order. Only when none is waiting does the loop take the
 * next polling request, cycling through that list without removing anything. Each handled command
 * fills a CommResponse with register values wrapped in DataUnion objects, or with a write
 * acknowledgement, and raises MessageSend on the loop's own thread. Port and Modbus failures are
 * caught per request, and DoWork closes the port once RequestStop ends the loop.
 */
using Com.DrasaRen.SensorOneSet.Common;
using Modbus.Device;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.IO.Ports;
using System.Windows.Forms;

namespace Com.DrasaRen.SensorOneSet.GUI.MT10RA
{
    /// <summary>
    /// One instance serves one device connection. The Add methods can be called from any thread
    /// while DoWork runs on another. The two request lists are the only state both sides touch, and
    /// each is guarded by locking on the list object itself.
    /// </summary>
    public class CommSrviceMT10RA
    {
        public Thread sendthread = null;
        /// <summary>
        /// RequestStop writes this from another thread and the loop reads it at the top of every
        /// pass. Volatile makes the loop see the new value without a lock. A stop therefore takes
        /// effect between requests, never in the middle of a Modbus exchange.
        /// </summary>
        private volatile bool _shouldStop;
        /// <summary>
        /// DoWork reads the port name, baud rate, framing, timeout and retry count once, before the
        /// port opens. It reads the slave address again on every request. Later changes to the port
        /// fields do not reach the port that is already open.
        /// </summary>
        private DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// One-shot requests, served first in, first out. Each is removed when taken, so it runs
        /// once whether it succeeds or fails.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Standing polling requests that this class never removes. The loop cycles through them on
        /// every pass that finds no user request, so each one keeps repeating until the loop stops.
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
        /// A request queued here is taken at the start of the next pass, ahead of any polling
        /// entry. The request already in progress, including its retries, still finishes first.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            lock (listUserRequest)
            {
                listUserRequest.Add(commRequest);
            }
        }

        /// <summary>
        /// Adds a polling request only when no entry with the same command is already listed. The
        /// test compares the command alone, so a later request for that command with different data
        /// or channel is dropped silently and the first entry stays.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (listCommonRequest)
            {
                // Runs under the same lock the loop uses when it picks polling entries, so the
                // check and the Add see a list the loop cannot change in between.
                IList res = listCommonRequest.Where(p => p.command == commRequest.command).ToList();
                // ToList always returns a list, so the Count test decides; a count of zero means
                // the command is new.
                if (res == null || res.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }

        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        /// <summary>
        /// Handlers receive the CommResponse inside MessageEventArgs. errorCode is 0 on success and
        /// -1 on failure, and errorText carries either a success text or the exception message.
        /// </summary>
        public event MessageEventHandler MessageSend;

        /// <summary>
        /// Raises MessageSend on the calling thread, which from DoWork is the worker thread.
        /// Windows Forms handlers that touch controls must marshal to the UI thread with Invoke or
        /// BeginInvoke. With no subscriber, the response is dropped.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null) MessageSend(sender, e);
        }

        /// <summary>
        /// Blocks until RequestStop is called, so the caller runs it on its own thread. Opening the
        /// port and creating the master happen outside any try block. If the port cannot be opened,
        /// the exception leaves DoWork before the loop starts and no request is served.
        /// </summary>
        public void DoWork()
        {
            SerialPort port = null;

            //Instantiate and open the serial port.
            port = new SerialPort(deviceCommParams.commPort);

            // The port settings are applied before Open so the port starts with the device's
            // framing. The RTU master then talks over this one port for the whole run.
            port.BaudRate = deviceCommParams.commBaudrate;
            port.DataBits = deviceCommParams.commDatabits;
            port.Parity = deviceCommParams.commParity;
            port.StopBits = deviceCommParams.commStopbits;
            // Open throws if the named port does not exist or another process holds it; nothing
            // below catches that.
            port.Open();
            try
            {

            // Create Modbus RTU master
            var modbusMaster = ModbusSerialMaster.CreateRtu(port);
            // ReadTimeout is in milliseconds for each reply. With Retries set, a failed exchange
            // is tried commRetryCount more times, with WaitToRetryMilliseconds as the pause
            // between tries. Example: 500 ms and 2 retries give three attempts, so a silent device
            // holds one pass for roughly 1.5 s plus the pauses before the exception reaches the
            // catch.
            modbusMaster.Transport.ReadTimeout = deviceCommParams.commTimeout;
            modbusMaster.Transport.Retries = deviceCommParams.commRetryCount;
            modbusMaster.Transport.WaitToRetryMilliseconds = 50;

            // Index of the next polling request to run. It is kept across passes so polling
            // rotates through the list instead of restarting at the first entry every time.
            int commonRequestIndex = 0;

            // Each pass handles at most one request and raises at most one event for it. There is
            // no pause between passes, so the rate is set by the Modbus round trip of each
            // request.
            while (!_shouldStop)
            {
                // Holds the registers a read returned; it is reset every pass so no value carries
                // over to the next command.
                ushort[] resData = null;
                CommRequest commRequest = null;

                // Taking the entry at index 0 and removing it inside one lock keeps arrival order,
                // and a concurrent AddUserRequest cannot slip in between the two steps.
                lock (listUserRequest)
                {
                    if (listUserRequest.Count > 0)
                    {
                        commRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }

                // The polling list is consulted only when this pass took no user request, which
                // gives user requests priority over polling.
                if (commRequest == null)
                {
                    lock (listCommonRequest)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // The post-increment reads the current slot and then advances. With
                            // entries A, B and C the index runs 0, 1, 2, and after C the test
                            // below resets it to 0, so the order is A, B, C, A, B and so on.
                            commRequest = listCommonRequest[commonRequestIndex++];
                            if (commonRequestIndex >= listCommonRequest.Count)
                            {
                                commonRequestIndex = 0;
                            }
                        }
                    }
                }

                if (commRequest == null)
                {
                    Thread.Sleep(10);
                    continue;
                }

                // Each pass gets a fresh response that echoes the request's command, so listeners
                // can tell which request the result belongs to.
                CommResponse commResponse = new CommResponse();
                commResponse.command = commRequest.command;
                // Starts as failure. Only a case that completes sets 0, so any exception thrown on
                // the way leaves -1 for the listener.
                commResponse.errorCode = -1;

                try
                {
                    // The integer command is cast to ENUM_COMMAND_MT10RA. A value that matches no
                    // case sends nothing to the device and raises no event.
                    switch ((ENUM_COMMAND_MT10RA)commRequest.command)
                    {
                        case ENUM_COMMAND_MT10RA.GET_MEASVALUE:
                            // Reads one register per sensor input channel, starting at channel 0's
                            // register, in a single request, so all channel values come from the
                            // same moment.
                            resData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.MBR_MEASVALUE_CHN0, MT10RADataModel.CHANNEL_TOTALNUM_SNRINPUT);
                            DataUnion serial;
                            for (int i = 0; i < MT10RADataModel.CHANNEL_TOTALNUM_SNRINPUT; ++i)
                            {
                                serial = new DataUnion();
                                // The cast reads the 16-bit register as signed. For example,
                                // 0xFFFE arrives as -2 while 1234 stays 1234. Listeners must read
                                // SHORT16_0 for these values.
                                serial.SHORT16_0 = (short)resData[i];
                                commResponse.data.Add(serial);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            // Raised only after errorCode is 0, so a listener never sees a
                            // half-filled success response.
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.GET_SOILTYPE:
                            // Reads the whole user configuration block of REG_SNRUSRCFG_NUM
                            // registers, starting at MBR_SOILTYPE, and keeps each value unsigned
                            // in USHORT16_0.
                            resData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.MBR_SOILTYPE, MT10RADataModel.REG_SNRUSRCFG_NUM);
                            DataUnion time;
                            for (int i = 0; i < MT10RADataModel.REG_SNRUSRCFG_NUM; ++i)
                            {
                                time = new DataUnion();
                                time.USHORT16_0 = resData[i];
                                commResponse.data.Add(time);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.SET_SOILTYPE:
                            // The buffer size comes from REG_SNRUSRCFG_NUM, not from the request.
                            // Values the request leaves out go to the device as 0. More values
                            // than the buffer holds throw an index exception before anything is
                            // sent, and the general catch reports it.
                            ushort[] pwd = new ushort[MT10RADataModel.REG_SNRUSRCFG_NUM];
                            IList<DataUnion> datas = commRequest.data;
                            for (int i = 0; i < datas.Count; ++i)
                            {
                                pwd[i] = datas[i].USHORT16_0;
                            }
                            ushort mbr_soiltype = MT10RADataModel.MBR_SOILTYPE;
                            // One function-16 frame writes the whole block starting at
                            // MBR_SOILTYPE, so the device gets every value of the block together.
                            modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, mbr_soiltype, pwd);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.GET_EPCALIBSEG:
                            // Reads the calibration segment block of MBR_VWCUDF_SEG_NUM registers,
                            // starting at MBR_VWCUDF_SEG0.
                            resData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.MBR_VWCUDF_SEG0, MT10RADataModel.MBR_VWCUDF_SEG_NUM);
                            DataUnion seg;
                            for (int i = 0; i < MT10RADataModel.MBR_VWCUDF_SEG_NUM; ++i)
                            {
                                seg = new DataUnion();
                                seg.USHORT16_0 = resData[i];
                                commResponse.data.Add(seg);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.SET_EPCALIBSEG:
                            // Same sizing rule as the soil type write: missing trailing values are
                            // written as 0, and extra values throw before sending.
                            ushort[] segData = new ushort[MT10RADataModel.MBR_VWCUDF_SEG_NUM];
                            IList<DataUnion> datas25 = commRequest.data;
                            for (int i = 0; i < datas25.Count; ++i)
                            {
                                segData[i] = datas25[i].USHORT16_0;
                            }
                            ushort segreg = MT10RADataModel.MBR_VWCUDF_SEG0;
                            // The block is written back starting at the same register the read
                            // uses, so a read, edit and write round trip lines up value for value.
                            modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, segreg, segData);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.GET_EPCALIBSEGCOFF:
                            // Reads the coefficient block of MBR_VWCUDF_COFF_NUM registers,
                            // starting at MBR_VWCUDF_COFF00.
                            resData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.MBR_VWCUDF_COFF00, MT10RADataModel.MBR_VWCUDF_COFF_NUM);
                            DataUnion coff;
                            for (int i = 0; i < MT10RADataModel.MBR_VWCUDF_COFF_NUM; ++i)
                            {
                                coff = new DataUnion();
                                coff.USHORT16_0 = resData[i];
                                commResponse.data.Add(coff);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.SET_EPCALIBSEGCOFF:
                            // The buffer is sized by MBR_VWCUDF_COFF_NUM, so short requests are
                            // padded with 0 and longer ones throw before sending.
                            ushort[] coffData = new ushort[MT10RADataModel.MBR_VWCUDF_COFF_NUM];
                            IList<DataUnion> datas26 = commRequest.data;
                            for (int i = 0; i < datas26.Count; ++i)
                            {
                                coffData[i] = datas26[i].USHORT16_0;
                            }
                            // The configured timeout is saved so it can be put back after this one
                            // write.
                            int timeout = modbusMaster.Transport.ReadTimeout;

                            // For this write only, the reply is given 2000 ms. Every other request
                            // keeps the timeout from the connection parameters.
                            modbusMaster.Transport.ReadTimeout = 2000;

                            ushort coffreg = MT10RADataModel.MBR_VWCUDF_COFF00;
                            try
                            {
                                modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, coffreg, coffData);
                            }
                            finally
                            {
                                // Restores the saved timeout so that later polling requests run at
                                // their normal speed.
                                modbusMaster.Transport.ReadTimeout = timeout;
                            }

                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.GET_TEMPCALIB:
                            // Reads REG_ENGCALIB_TEMPNUM temperature calibration registers,
                            // starting at REG_ENGCALIB_TEMP.
                            resData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.REG_ENGCALIB_TEMP, MT10RADataModel.REG_ENGCALIB_TEMPNUM);
                            DataUnion tpcalib;
                            for (int i = 0; i < MT10RADataModel.REG_ENGCALIB_TEMPNUM; ++i)
                            {
                                tpcalib = new DataUnion();
                                tpcalib.USHORT16_0 = resData[i];
                                commResponse.data.Add(tpcalib);
                            }
                            // This case uses a fixed literal as its success text rather than a
                            // resource string; the matching write case below does the same.
                            commResponse.errorText = "读取温度校准成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.SET_TEMPCALIB:
                            // Padding and overflow follow the same rule as the other block writes:
                            // missing values become 0, and extra values throw before sending.
                            ushort[] tpcalibData = new ushort[MT10RADataModel.REG_ENGCALIB_TEMPNUM];
                            IList<DataUnion> datas1 = commRequest.data;
                            for (int i = 0; i < datas1.Count; ++i)
                            {
                                tpcalibData[i] = datas1[i].USHORT16_0;
                            }
                            ushort tpreg = MT10RADataModel.REG_ENGCALIB_TEMP;
                            modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, tpreg, tpcalibData);
                            commResponse.errorText = "设置温度校准成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.GET_AQPARAMTYPE:
                            // The register count and the copy loop over resData both use
                            // REG_AQPARAMTYPE_NUM (2).
                            resData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.REG_SNRUSRCFG_AQ0PARAMTYPE, MT10RADataModel.REG_AQPARAMTYPE_NUM);
                            DataUnion aqsnrcfg;
                            for (int i = 0; i < MT10RADataModel.REG_AQPARAMTYPE_NUM; ++i)
                            {
                                aqsnrcfg = new DataUnion();
                                aqsnrcfg.USHORT16_0 = resData[i];
                                commResponse.data.Add(aqsnrcfg);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.SET_AQPARAMTYPE:
                            // Always writes exactly two registers. A request carrying one value
                            // writes 0 into the second register, and one carrying three values
                            // throws before sending.
                            ushort[] aqsnrcfgData = new ushort[2];
                            IList<DataUnion> datas2 = commRequest.data;
                            for (int i = 0; i < datas2.Count; ++i)
                            {
                                aqsnrcfgData[i] = datas2[i].USHORT16_0;
                            }
                            ushort aqsnrcfgreg = MT10RADataModel.REG_SNRUSRCFG_AQ0PARAMTYPE;
                            modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, aqsnrcfgreg, aqsnrcfgData);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.GET_FACTORYRAWAD:
                            // Reads the factory measurement block of MBR_FACTORYMEAS_NUM
                            // registers. This class has no write case for it.
                            resData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD, MT10RADataModel.MBR_FACTORYMEAS_NUM);
                            DataUnion fac;
                            for (int i = 0; i < MT10RADataModel.MBR_FACTORYMEAS_NUM; ++i)
                            {
                                fac = new DataUnion();
                                fac.USHORT16_0 = resData[i];
                                commResponse.data.Add(fac);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.GET_ECCALIB:
                            // Reads REG_ECCALIB_ECNUM registers, one per channel, starting at
                            // REG_ECCALIB_EC0.
                            resData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.REG_ECCALIB_EC0, MT10RADataModel.REG_ECCALIB_ECNUM);
                            DataUnion eccalib;
                            // Copies as many values as the read returned rather than looping to a
                            // constant, unlike the other read cases.
                            for(int i = 0; i < resData.Length; ++i)
                            {
                                eccalib = new DataUnion();
                                eccalib.USHORT16_0 = resData[i];
                                commResponse.data.Add(eccalib);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.SET_ECCALIB:
                            ushort[] eccalibData = new ushort[1];
                            // The channel picks which register of the block to write.
                            int eccalibCh = commRequest.channel;
                            IList<DataUnion> datas28 = commRequest.data;
                            for (int i = 0; i < datas28.Count; ++i)
                            {
                                eccalibData[i] = datas28[i].USHORT16_0;
                            }
                            // The address is EC0 plus the channel; for example, channel 3 writes
                            // to REG_ECCALIB_EC0 + 3. The sum is cast to ushort, so it wraps past
                            // 65535.
                            ushort eccalibreg = (ushort)(MT10RADataModel.REG_ECCALIB_EC0+(ushort)eccalibCh);
                            // A function-6 single-register write of the first value only. The
                            // buffer holds one value, so a request carrying two or more values
                            // throws before anything is sent.
                            modbusMaster.WriteSingleRegister((byte)deviceCommParams.modbusAddress, eccalibreg, eccalibData[0]);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.GET_ENGCALIBAIR:
                            // A single-register read of the air calibration point. The loop runs
                            // once and gives a one-element response.
                            resData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.MBR_ENGCALIB_AIR, 1);
                            DataUnion engcalibair;
                            for (int i = 0; i < 1; ++i)
                            {
                                engcalibair = new DataUnion();
                                engcalibair.USHORT16_0 = resData[i];
                                commResponse.data.Add(engcalibair);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.SET_ENGCALIBAIR:
                            // Single-value writes like this one still use function 16 with a
                            // one-element array, so the device sees a multiple-register frame with
                            // a count of 1.
                            ushort[] engcalibairData = new ushort[1];
                            IList<DataUnion> datas3 = commRequest.data;
                            for (int i = 0; i < datas3.Count; ++i)
                            {
                                engcalibairData[i] = datas3[i].USHORT16_0;
                            }
                            ushort engcalibairereg = MT10RADataModel.MBR_ENGCALIB_AIR;
                            // An empty request writes 0 here, because the unfilled array element
                            // keeps its default value.
                            modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, engcalibairereg, engcalibairData);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.GET_ENGCALIBWATER:
                            // A single-register read of the water calibration point, handled like
                            // the air point.
                            resData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.MBR_ENGCALIB_WATER, 1);
                            DataUnion engcalibwater;
                            for (int i = 0; i < 1; ++i)
                            {
                                engcalibwater = new DataUnion();
                                engcalibwater.USHORT16_0 = resData[i];
                                commResponse.data.Add(engcalibwater);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.SET_ENGCALIBWATER:
                            // One-element buffer: an empty request writes 0, and more than one
                            // value throws before sending.
                            ushort[] engcalibWatereData = new ushort[1];
                            IList<DataUnion> datas4 = commRequest.data;
                            for (int i = 0; i < datas4.Count; ++i)
                            {
                                engcalibWatereData[i] = datas4[i].USHORT16_0;
                            }
                            ushort engcalibWatereg = MT10RADataModel.MBR_ENGCALIB_WATER;
                            modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, engcalibWatereg, engcalibWatereData);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.GET_SENSORTYPE:
                            // Reads the one sensor type register; the meaning of the returned code
                            // is decided by the caller.
                            resData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.MBR_SENSORDEF_SENSORTYPE, 1);
                            DataUnion st;
                            for (int i = 0; i < 1; ++i)
                            {
                                st = new DataUnion();
                                st.USHORT16_0 = resData[i];
                                commResponse.data.Add(st);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.SET_SENSORTYPE:
                            // Writes the sensor type code with the same one-element rule: an empty
                            // request sends 0, and extra values throw.
                            ushort[] sensorTypeData = new ushort[1];
                            IList<DataUnion> datas5 = commRequest.data;
                            for (int i = 0; i < datas5.Count; ++i)
                            {
                                sensorTypeData[i] = datas5[i].USHORT16_0;
                            }
                            ushort sensorTypereg = MT10RADataModel.MBR_SENSORDEF_SENSORTYPE;
                            modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, sensorTypereg, sensorTypeData);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.GET_OUTPUTTYPE:
                            // Reads the one output type register.
                            resData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);
                            DataUnion ot;
                            for (int i = 0; i < 1; ++i)
                            {
                                ot = new DataUnion();
                                ot.USHORT16_0 = resData[i];
                                commResponse.data.Add(ot);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.SET_OUTPUTTYPE:
                            // Writes the output type code with the one-element rule used by the
                            // other single-value writes.
                            ushort[] outputTypeData = new ushort[1];
                            IList<DataUnion> datas6 = commRequest.data;
                            for (int i = 0; i < datas6.Count; ++i)
                            {
                                outputTypeData[i] = datas6[i].USHORT16_0;
                            }
                            ushort outputTypereg = MT10RADataModel.MBR_SENSORDEF_OUTPUTTYPE;
                            modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, outputTypereg, outputTypeData);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.GET_MSUPPERRANGE:
                            // Reads the measurement upper range register as an unsigned value.
                            resData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.MBR_SENSORDEF_MSUPPERRANGE, 1);
                            DataUnion purity;
                            for (int i = 0; i < 1; ++i)
                            {
                                purity = new DataUnion();
                                purity.USHORT16_0 = resData[i];
                                commResponse.data.Add(purity);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.SET_MSUPPERRANGE:
                            // Writes the measurement upper range from the first request value, or
                            // 0 if the request is empty.
                            ushort[] purityTimeData = new ushort[1];
                            IList<DataUnion> datas7 = commRequest.data;
                            for (int i = 0; i < datas7.Count; ++i)
                            {
                                purityTimeData[i] = datas7[i].USHORT16_0;
                            }
                            ushort purityTimereg = MT10RADataModel.MBR_SENSORDEF_MSUPPERRANGE;
                            modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, purityTimereg, purityTimeData);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.GET_ECUPPERRANGE:
                            // Reads the conductivity upper range register as an unsigned value.
                            resData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.MBR_SENSORDEF_ECUPPERRANGE, 1);
                            DataUnion eca;
                            for (int i = 0; i < 1; ++i)
                            {
                                eca = new DataUnion();
                                eca.USHORT16_0 = resData[i];
                                commResponse.data.Add(eca);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.SET_ECUPPERRANGE:
                            // Writes the conductivity upper range. A request with a second value
                            // throws and is reported with errorCode -1.
                            ushort[] ecData = new ushort[1];
                            IList<DataUnion> datas8 = commRequest.data;
                            for (int i = 0; i < datas8.Count; ++i)
                            {
                                ecData[i] = datas8[i].USHORT16_0;
                            }
                            ushort ecreg = MT10RADataModel.MBR_SENSORDEF_ECUPPERRANGE;
                            modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, ecreg, ecData);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.GET_VWCECCOMPENSATE:
                            // Reads the single compensation setting register.
                            resData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.MBR_SENSORDEF_VWCECCOMPENSATE, 1);
                            DataUnion vwcecComp;
                            for (int i = 0; i < 1; ++i)
                            {
                                vwcecComp = new DataUnion();
                                vwcecComp.USHORT16_0 = resData[i];
                                commResponse.data.Add(vwcecComp);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.SET_VWCECCOMPENSATE:
                            // Writes the compensation setting from the request's only value.
                            ushort[] vwcecData = new ushort[1];
                            IList<DataUnion> datas9 = commRequest.data;
                            for (int i = 0; i < datas9.Count; ++i)
                            {
                                vwcecData[i] = datas9[i].USHORT16_0;
                            }
                            ushort vwcecreg = MT10RADataModel.MBR_SENSORDEF_VWCECCOMPENSATE;
                            modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, vwcecreg, vwcecData);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.GET_TEMPSENSORSEL:
                            // Reads the register that selects the temperature sensor.
                            resData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.MBR_SENSORDEF_TEMPSENSORSEL, 1);
                            DataUnion tpsensorsel;
                            for (int i = 0; i < 1; ++i)
                            {
                                tpsensorsel = new DataUnion();
                                tpsensorsel.USHORT16_0 = resData[i];
                                commResponse.data.Add(tpsensorsel);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.SET_TEMPSENSORSEL:
                            // Writes the temperature sensor selection with the one-element rule.
                            ushort[] tpsensorselData = new ushort[1];
                            IList<DataUnion> datas10 = commRequest.data;
                            for (int i = 0; i < datas10.Count; ++i)
                            {
                                tpsensorselData[i] = datas10[i].USHORT16_0;
                            }
                            ushort tpsensorselreg = MT10RADataModel.MBR_SENSORDEF_TEMPSENSORSEL;
                            modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, tpsensorselreg, tpsensorselData);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.GET_USART:
                            // Reads the serial settings block of MBR_USART_NUM registers, starting
                            // at the address register. Values are stored signed in SHORT16_0, like
                            // the measurements.
                            resData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.MBR_USART_ADDRESS, MT10RADataModel.MBR_USART_NUM);
                            for (int i = 0; i < MT10RADataModel.MBR_USART_NUM; ++i)
                            {
                                DataUnion data = new DataUnion();
                                data.SHORT16_0 = (short)resData[i];
                                commResponse.data.Add(data);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.SET_USART:
                            // Unlike most writes, this loop runs to MBR_USART_NUM rather than to
                            // the request's count. The request must carry at least that many
                            // values; with fewer, indexing the list throws and nothing is written.
                            ushort[] wifiData = new ushort[MT10RADataModel.MBR_USART_NUM];
                            IList<DataUnion> datas0 = commRequest.data;
                            for (int i = 0; i < MT10RADataModel.MBR_USART_NUM; ++i)
                            {
                                wifiData[i] = datas0[i].USHORT16_0;
                            }
                            ushort wifiReg = MT10RADataModel.MBR_USART_ADDRESS;
                            // Both transport timeouts are saved here, set to 1000 ms for this
                            // write, and restored from the saved values right after it.
                            int timeout1 = modbusMaster.Transport.WriteTimeout;
                            int timeout2 = modbusMaster.Transport.ReadTimeout;
                            modbusMaster.Transport.WriteTimeout = 1000;
                            modbusMaster.Transport.ReadTimeout = 1000;
                            try
                            {
                                // The full serial settings block goes out in one function-16 frame to
                                // the address currently set in the connection parameters.
                                modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, wifiReg, wifiData);
                            }
                            finally
                            {
                                modbusMaster.Transport.WriteTimeout = timeout1;
                                modbusMaster.Transport.ReadTimeout = timeout2;
                            }
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.GET_DEVICE_NAMEVERSION:
                            // Reads the name and version block starting at MBR_DEVICE_MODULENAME1.
                            // Each register is kept signed, and decoding it into text is left to
                            // the listener.
                            resData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.MBR_DEVICE_MODULENAME1, MT10RADataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            for (int i = 0; i < MT10RADataModel.MBR_DEVICE_NAMEVERSION_NUM; ++i)
                            {
                                DataUnion data = new DataUnion();
                                data.SHORT16_0 = (short)resData[i];
                                commResponse.data.Add(data);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.GET_MODINFO:
                            // Reads the module info block of MBR_D_MODINFO_NUM registers, starting
                            // at MBR_D_MODINFO_YYYY.
                            resData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.MBR_D_MODINFO_YYYY, MT10RADataModel.MBR_D_MODINFO_NUM);
                            for (int i = 0; i < MT10RADataModel.MBR_D_MODINFO_NUM; ++i)
                            {
                                DataUnion data = new DataUnion();
                                data.SHORT16_0 = (short)resData[i];
                                commResponse.data.Add(data);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.SET_MODINFO:
                            // Like the serial settings write, this copies exactly
                            // MBR_D_MODINFO_NUM values, so a shorter request throws before sending
                            // and longer requests are cut to that count.
                            ushort[] modInfoData = new ushort[MT10RADataModel.MBR_D_MODINFO_NUM];
                            IList<DataUnion> datas20 = commRequest.data;
                            for (int i = 0; i < MT10RADataModel.MBR_D_MODINFO_NUM; ++i)
                            {
                                modInfoData[i] = datas20[i].USHORT16_0;
                            }
                            ushort modInfoRegister = MT10RADataModel.MBR_D_MODINFO_YYYY;
                            // Timeouts are saved, set to 1000 ms for this one write, and then put
                            // back to their saved values.
                            int outTime0 = modbusMaster.Transport.WriteTimeout;
                            int outTime1 = modbusMaster.Transport.ReadTimeout;
                            modbusMaster.Transport.WriteTimeout = 1000;
                            modbusMaster.Transport.ReadTimeout = 1000;
                            try
                            {
                                modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, modInfoRegister, modInfoData);
                            }
                            finally
                            {
                                modbusMaster.Transport.WriteTimeout = outTime0;
                                modbusMaster.Transport.ReadTimeout = outTime1;
                            }
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.SET_DEBUGENABLE_PASSWORD:
                            // The buffer size comes from MBR_D_DEBUGENABLE_PASSWORD_NUM. Missing
                            // values go out as 0, and extra values throw before sending.
                            ushort[] password = new ushort[MT10RADataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                            IList<DataUnion> datas21 = commRequest.data;
                            for (int i = 0; i < datas21.Count; ++i)
                            {
                                password[i] = datas21[i].USHORT16_0;
                            }
                            ushort passwordRegister = MT10RADataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                            // Written as one block starting at MBR_D_DEBUGENABLE_PASSWORD1, so all
                            // values reach the device in a single frame.
                            modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, passwordRegister, password);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.GET_DACCALIB:
                            // Reads MBR_DACCALIBIDX_NUM DAC calibration registers, starting at
                            // MBR_DACCALIBIDX_VLOT.
                            resData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.MBR_DACCALIBIDX_VLOT, MT10RADataModel.MBR_DACCALIBIDX_NUM);
                            DataUnion daccalib;
                            for (int i = 0; i < MT10RADataModel.MBR_DACCALIBIDX_NUM; ++i)
                            {
                                daccalib = new DataUnion();
                                daccalib.USHORT16_0 = resData[i];
                                commResponse.data.Add(daccalib);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.SET_DACCALIB:
                            // Only the first request value is used. An empty data list throws
                            // before anything is sent, and the general catch reports it.
                            ushort daccalibData;
                            IList<DataUnion> datas2s = commRequest.data;
                            daccalibData = datas2s[0].USHORT16_0;
                            // The target register is the request's startReference rather than a
                            // constant, so the caller decides which register this single
                            // function-6 write reaches.
                            modbusMaster.WriteSingleRegister((byte)deviceCommParams.modbusAddress, commRequest.startReference, daccalibData);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.GET_DACMODE:
                            // Reads MBR_DACMODE_NUM registers, starting at MBR_DACMODE.
                            resData = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RADataModel.MBR_DACMODE, MT10RADataModel.MBR_DACMODE_NUM);
                            DataUnion dacmode;
                            for (int i = 0; i < MT10RADataModel.MBR_DACMODE_NUM; ++i)
                            {
                                dacmode = new DataUnion();
                                dacmode.USHORT16_0 = resData[i];
                                commResponse.data.Add(dacmode);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RA.SET_DACMODE:
                            ushort modeData;
                            IList<DataUnion> datas2smd = commRequest.data;
                            // Takes only the first value; any further values in the request are
                            // ignored, and an empty list throws.
                            modeData = datas2smd[0].USHORT16_0;

                            // A function-6 write of the mode value to the fixed MBR_DACMODE
                            // register.
                            modbusMaster.WriteSingleRegister((byte)deviceCommParams.modbusAddress, MT10RADataModel.MBR_DACMODE, modeData);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                    }
                }
                catch(System.TimeoutException ex)
                {
                    // A timeout that outlasts all retries ends here. errorText gets a leading
                    // space before the exception message, errorCode stays -1, and the loop moves
                    // on to the next pass.
                    commResponse.errorText = " " + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (Exception ex)
                {
                    // Every other failure is reported the same way. That includes exception
                    // replies from the device, port I/O errors, and index errors from request data
                    // of the wrong length. No failure stops the loop.
                    commResponse.errorText = " " + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
            }
            }
            finally
            {
            // Reached after the stop flag ends the loop, or when an exception leaves it. Closing
            // releases the port so that another connection can open it.
            port.Close();
            }
        }

        public void RequestStop()
        {
            // Only sets the flag. The loop checks it at the top of its next pass, so the exchange
            // in progress finishes and raises its event before DoWork closes the port and returns.
            _shouldStop = true;
        }
    }
}
