/*
 * Runs one worker loop that owns a serial port and a Modbus RTU master, turning queued requests
 * into holding-register reads and writes at the configured slave address. Other threads enqueue
 * work through AddUserRequest and AddCommonRequest; both lists are locked on their SyncRoot, which
 * DoWork also takes while picking work. Each pass takes one request: the oldest user request if
 * any, otherwise the next recurring poll in round-robin order. Every processed request produces
 * one CommResponse with the command, any register values, a text and an error code (0 on success,
 * -1 after a caught exception). The response is raised through MessageSend on the worker thread.
 * DoWork blocks its caller until RequestStop sets the volatile stop flag, and then it closes the
 * port.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using Com.DrasaRen.SensorOneSet.Common;
using Modbus.Device;
using Modbus.Data;
using System.Windows.Forms;

namespace Com.DrasaRen.SensorOneSet.GUI.SIS10
{
    /// <summary>
    /// Holds two request lists and the stop flag. Everything else lives in local variables of
    /// DoWork, so one instance drives exactly one port for as long as one DoWork call runs.
    /// </summary>
    public class CommSrviceSIS10
    {
        public Thread sendthread;

        /// <summary>
        /// Read in two places: once when DoWork opens and sets up the port, and on every request
        /// for the slave address, which is cast to byte. Later changes to the port settings in this
        /// object do not reach an already open port; changes to modbusAddress do reach the next
        /// request.
        /// </summary>
        private DeviceCommParams deviceCommParams = null;//modbus通讯配置参数

        //执行结果通知委托
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        /// <summary>
        /// One-shot requests kept in arrival order. DoWork removes each one when it takes it, so
        /// each runs once. There is no duplicate check, so two identical requests run twice, one
        /// after the other.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Recurring polls. DoWork never removes them; it only visits them in turn.
        /// AddCommonRequest keeps at most one entry per command value.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();

        /// <summary>
        /// Volatile, so the loop condition in DoWork rereads the flag on each pass and sees the
        /// write RequestStop makes from another thread.
        /// </summary>
        private volatile bool _shouldStop;


        /// <summary>
        /// Only stores the parameters. The port is neither created nor opened here, so a wrong port
        /// name or busy port only shows up when DoWork runs.
        /// </summary>
        public CommSrviceSIS10(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// Takes the same SyncRoot lock that DoWork holds while dequeuing, so a UI thread can add
        /// while the worker removes without corrupting the list. The request waits until the worker
        /// finishes its current exchange; it then comes ahead of every recurring poll.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }

        }

        /// <summary>
        /// Deduplicates by command alone. For example, if a GET_MEASVALUE poll is already present,
        /// a second GET_MEASVALUE request with different data or channel is silently dropped, and
        /// the first one keeps running unchanged. The list is private and nothing in this class
        /// removes from it, so a poll added once repeats until the worker stops.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {
                // Compares only the command field; the data, channel and other fields of the two
                // requests play no part.
                IList<CommRequest> request_same = listCommonRequest.Where(p => p.command == commRequest.command).ToList();
                if(request_same == null || request_same.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }

        /// <summary>
        /// Raised once for each request that reaches a switch case, carrying either the result or
        /// the caught exception's message.
        /// </summary>
        public event MessageEventHandler MessageSend;
        /// <summary>
        /// Invoked directly on whatever thread calls it, which for responses is the thread running
        /// DoWork. Handlers that touch Windows Forms controls have to marshal to the UI thread
        /// themselves. The null check is done on the field each time, so a handler removed between
        /// passes is simply not called.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        }
        /// <summary>
        /// Blocks the calling thread. It opens the port, builds the RTU master, then loops until
        /// the stop flag is set, serving one request per pass. The port is closed only when the
        /// loop ends normally. Nothing around the setup catches exceptions, so a failing Open
        /// propagates to the caller before any request is served.
        /// </summary>
        public void DoWork()
        {
            SerialPort port = null;
            // The port name and framing come straight from deviceCommParams. Baud rate, data bits,
            // parity and stop bits must match the sensor, or every exchange ends in a timeout or a
            // CRC error that reaches the catch blocks.
            port = new System.IO.Ports.SerialPort(deviceCommParams.commPort);
            port.BaudRate = deviceCommParams.commBaudrate;
            port.DataBits = deviceCommParams.commDatabits;
            port.Parity = deviceCommParams.commParity;
            port.StopBits = deviceCommParams.commStopbits;
            // SerialPort.Open throws if the port does not exist or another process holds it. That
            // exception leaves DoWork at once; it is not turned into a response event.
            port.Open();
            try
            {
            // The master frames every call below as Modbus RTU on this port. It is created once
            // and reused for every request, so timeouts changed on its transport persist across
            // requests until they are set back.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(port);
            // The configured read timeout in milliseconds is the baseline that the
            // SET_EPCALIBSEGCOFF, SET_USART and SET_MODINFO cases temporarily replace and then
            // restore.
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            // NModbus retries a failed exchange up to this many times before the exception reaches
            // the catch blocks. A single silent device can therefore hold the loop for several
            // read timeouts per request.
            master.Transport.Retries = deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;

            // Cursor into listCommonRequest that survives across passes and advances only when a
            // poll is taken, so user requests in between do not disturb the rotation. With polls
            // [A, B, C]: the index goes 0 and A runs, 1 and B runs, 2 and C runs, then reaches 3,
            // which is at least Count, so it resets to 0 and A runs next.
            int commonRequestIndex = 0;
            // The flag is checked only between requests, so an exchange in progress (including its
            // retries) completes or times out before stopping takes effect. Only an idle pass waits
            // between passes; the serial exchange itself sets the pace.
            while (!_shouldStop)
            {
                // Reset on each pass so that a value from the previous request is never reused.
                ushort[] recdata = null;
                CommRequest commRequest = null;
                 //优先查询用户请求
                lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
                {
                    // The head element is taken and removed inside the same lock. That keeps a
                    // concurrent AddUserRequest from interleaving between reading index 0 and
                    // removing it.
                    if (listUserRequest.Count > 0)
                    {
                        commRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);

                    }

                }
                // Polls run only when the user list was empty at the moment it was checked. A
                // steady stream of user requests therefore pauses all polling until the stream
                // stops.
                if (commRequest == null)
                {
                    lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // The post-increment reads the current slot and then advances the
                            // cursor, so the poll taken is the one at the old index.
                            commRequest = listCommonRequest[commonRequestIndex++];
                            // Wraps to the start after the last poll. Polls appended since the
                            // last wrap are reached before the wrap happens, because Count is read
                            // fresh on each pass.
                            if (commonRequestIndex >= listCommonRequest.Count)
                                commonRequestIndex = 0;
                        }
                    }
                }

                // With both lists empty, wait before checking again.
                if (commRequest == null)
                {
                    Thread.Sleep(100);
                    continue;
                }

                // The error code starts at -1, and only a case that completes its exchange sets it
                // to 0. A response raised from either catch block therefore always reports -1.
                CommResponse commResponse = new CommResponse();
                // The request's command is copied so listeners can tell which operation a response
                // belongs to; values read are added to commResponse.data in register order.
                commResponse.command = commRequest.command;
                commResponse.errorCode = -1;
                {
                    try
                    {
                        // The integer command is cast to the enum and dispatched. A command value
                        // with no case here runs no exchange and raises no response event.
                        switch ((ENUM_COMMAND_SIS10)commRequest.command)
                        {
                            case ENUM_COMMAND_SIS10.GET_MEASVALUE:
                                // Reads CHANNEL_TOTALNUM_SNRINPUT consecutive holding registers
                                // starting at MBR_MEASVALUE_CHN0, one register per input channel,
                                // in a single request.
                                recdata = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SIS10DataModel.MBR_MEASVALUE_CHN0, SIS10DataModel.CHANNEL_TOTALNUM_SNRINPUT);
                                DataUnion data;
                                for (int i = 0; i < SIS10DataModel.CHANNEL_TOTALNUM_SNRINPUT; i++)
                                {
                                    data = new DataUnion();
                                    // Each register is stored as a signed 16-bit value, unlike the
                                    // other reads, so a raw 0xFFF6 arrives as -10 rather than
                                    // 65526.
                                    data.SHORT16_0 = (short)recdata[i];
                                    commResponse.data.Add(data);
                                }
                                commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                // The event is raised inside the try block. If a listener throws,
                                // the catch below reports that exception for the same command as a
                                // second response with error code -1.
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_SIS10.GET_SOILTYPE:
                                // Reads the whole block of REG_SNRUSRCFG_NUM registers that begins
                                // at MBR_SOILTYPE. Values are kept unsigned and added in address
                                // order.
                                recdata = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SIS10DataModel.MBR_SOILTYPE, SIS10DataModel.REG_SNRUSRCFG_NUM);
                                DataUnion dataGetCommon;
                                for (int i = 0; i < SIS10DataModel.REG_SNRUSRCFG_NUM; i++)
                                {
                                    dataGetCommon = new DataUnion();
                                    dataGetCommon.USHORT16_0 = (ushort)(recdata[i]);
                                    commResponse.data.Add(dataGetCommon);
                                }
                                
                                commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                                
                            case ENUM_COMMAND_SIS10.SET_SOILTYPE:
                                // Values are taken from the request in order. Index i of the data
                                // list goes to register MBR_SOILTYPE + i.
                                IList<DataUnion> datasSetCommon = commRequest.data;
                                // The buffer always has the full block length, and new ushort
                                // arrays start at zero. If the request carries fewer values, the
                                // remaining registers are written as 0. For example, 2 values for
                                // a block of 4 write [v0, v1, 0, 0]. More values than the block
                                // length throw IndexOutOfRangeException before anything is sent.
                                ushort[] recDataSetCommon = new ushort[SIS10DataModel.REG_SNRUSRCFG_NUM];
                                for (int i = 0; i < datasSetCommon.Count; i++ )
                                {
                                    DataUnion dataUnion = datasSetCommon[i];
                                    recDataSetCommon[i] = dataUnion.USHORT16_0;
                                }
                                ushort startRegAddress = SIS10DataModel.MBR_SOILTYPE;
                                // One write-multiple request covers the whole block. The device
                                // sees every register in the range rewritten, not just the ones
                                // the caller supplied.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRegAddress, recDataSetCommon);
                                commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_SIS10.GET_COFF_NPK:
                                // Reads REG_COFFNPK_NUM consecutive registers starting at
                                // REG_COFFNPK_N as unsigned values.
                                recdata = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SIS10DataModel.REG_COFFNPK_N, SIS10DataModel.REG_COFFNPK_NUM);
                                DataUnion dataGetCoffNpk;
                                for (int i = 0; i < SIS10DataModel.REG_COFFNPK_NUM; i++)
                                {
                                    dataGetCoffNpk = new DataUnion();
                                    dataGetCoffNpk.USHORT16_0 = (ushort)(recdata[i]);
                                    commResponse.data.Add(dataGetCoffNpk);
                                }
                                commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_SIS10.SET_COFF_NPK:
                                IList<DataUnion> datasSetCoffNpk = commRequest.data;
                                // Same zero-fill rule as the soil-type write: a buffer of fixed
                                // length, with unsupplied positions left at 0 and extra values
                                // throwing before the write.
                                ushort[] recDataSetCoffNpk = new ushort[SIS10DataModel.REG_COFFNPK_NUM];
                                for (int i = 0; i < datasSetCoffNpk.Count; i++)
                                {
                                    DataUnion dataUnion = datasSetCoffNpk[i];
                                    recDataSetCoffNpk[i] = dataUnion.USHORT16_0;
                                }
                                ushort startRegAddressCoffNpk = SIS10DataModel.REG_COFFNPK_N;
                                // Sends the full coefficient block starting at REG_COFFNPK_N in
                                // one write-multiple request.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRegAddressCoffNpk, recDataSetCoffNpk);
                                commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_SIS10.GET_EPCALIBSEG:
                                // Reads MBR_VWCUDF_SEG_NUM segment registers starting at
                                // MBR_VWCUDF_SEG0 in a single request.
                                recdata = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SIS10DataModel.MBR_VWCUDF_SEG0, SIS10DataModel.MBR_VWCUDF_SEG_NUM);
                                DataUnion dataGetSoilEpSeg;
                                for (int i = 0; i < SIS10DataModel.MBR_VWCUDF_SEG_NUM; i++)
                                {
                                    dataGetSoilEpSeg = new DataUnion();
                                    dataGetSoilEpSeg.USHORT16_0 = (ushort)(recdata[i]);
                                    commResponse.data.Add(dataGetSoilEpSeg);
                                }
                                commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_SIS10.SET_EPCALIBSEG:
                                IList<DataUnion> datasSetSoilEpSeg = commRequest.data;
                                // Fixed-length buffer: unsupplied segment positions are written as
                                // 0, and more than MBR_VWCUDF_SEG_NUM values throw before sending.
                                ushort[] recDataSetSoilEpSeg = new ushort[SIS10DataModel.MBR_VWCUDF_SEG_NUM];
                                for (int i = 0; i < datasSetSoilEpSeg.Count; i++)
                                {
                                    DataUnion dataUnion = datasSetSoilEpSeg[i];
                                    recDataSetSoilEpSeg[i] = dataUnion.USHORT16_0;
                                }
                                ushort startRegAddressSetSoilEpSeg = SIS10DataModel.MBR_VWCUDF_SEG0;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRegAddressSetSoilEpSeg, recDataSetSoilEpSeg);
                                commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_SIS10.GET_EPCALIBSEGCOFF:
                                // Reads MBR_VWCUDF_COFF_NUM coefficient registers starting at
                                // MBR_VWCUDF_COFF00 as unsigned values.
                                recdata = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SIS10DataModel.MBR_VWCUDF_COFF00, SIS10DataModel.MBR_VWCUDF_COFF_NUM);
                                DataUnion dataGetSoilEpSegCoff;
                                for (int i = 0; i < SIS10DataModel.MBR_VWCUDF_COFF_NUM; i++)
                                {
                                    dataGetSoilEpSegCoff = new DataUnion();
                                    dataGetSoilEpSegCoff.USHORT16_0 = (ushort)(recdata[i]);
                                    commResponse.data.Add(dataGetSoilEpSegCoff);
                                }
                                commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_SIS10.SET_EPCALIBSEGCOFF:

                                IList<DataUnion> datasSetSoilEpSegCoff = commRequest.data;
                                // Fixed-length buffer with the same zero-fill behavior as the
                                // other block writes.
                                ushort[] recDataSetSoilEpSegCoff = new ushort[SIS10DataModel.MBR_VWCUDF_COFF_NUM];
                                for (int i = 0; i < datasSetSoilEpSegCoff.Count; i++)
                                {
                                    DataUnion dataUnion = datasSetSoilEpSegCoff[i];
                                    recDataSetSoilEpSegCoff[i] = dataUnion.USHORT16_0;
                                }
                                //修改通讯超时为2s，兼容新版API执行时间过长通讯异常问题
                                int timeout = master.Transport.ReadTimeout;
                                master.Transport.ReadTimeout = 2000;
                                ushort startRegAddressSetSoilEpSegCoff = SIS10DataModel.MBR_VWCUDF_COFF00;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRegAddressSetSoilEpSegCoff, recDataSetSoilEpSegCoff);
                                }
                                finally
                                {
                                    // Puts back the saved timeout after the write, failed or not, so the 2000
                                    // ms value applies to this exchange only.
                                    master.Transport.ReadTimeout = timeout;
                                }
                                commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_SIS10.GET_TEMPCALIB:
                                // Reads REG_ENGCALIB_TEMPNUM registers starting at
                                // REG_ENGCALIB_TEMP.
                                recdata = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SIS10DataModel.REG_ENGCALIB_TEMP, SIS10DataModel.REG_ENGCALIB_TEMPNUM);
                                DataUnion dataGetTempCalib;
                                for (int i = 0; i < SIS10DataModel.REG_ENGCALIB_TEMPNUM; i++)
                                {
                                    dataGetTempCalib = new DataUnion();
                                    dataGetTempCalib.USHORT16_0 = (ushort)(recdata[i]);
                                    commResponse.data.Add(dataGetTempCalib);
                                }
                                // This case and SET_TEMPCALIB use fixed Chinese texts rather than
                                // the resource strings the other cases use, so these two messages
                                // do not change with the resource language.
                                commResponse.errorText = "读取温度校准成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_SIS10.SET_TEMPCALIB:
                                IList<DataUnion> datasSetTempCalib = commRequest.data;
                                // Fixed-length buffer of REG_ENGCALIB_TEMPNUM entries. Missing
                                // values are written as 0, and extra values throw before sending.
                                ushort[] recDataSetTempCalib = new ushort[SIS10DataModel.REG_ENGCALIB_TEMPNUM];
                                for (int i = 0; i < datasSetTempCalib.Count; i++)
                                {
                                    DataUnion dataUnion = datasSetTempCalib[i];
                                    recDataSetTempCalib[i] = dataUnion.USHORT16_0;
                                }
                                ushort startRegAddressSetTempCalib = SIS10DataModel.REG_ENGCALIB_TEMP;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRegAddressSetTempCalib, recDataSetTempCalib);
                                commResponse.errorText = "设置温度校准成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_SIS10.GET_FACTORYRAWAD:
                                // Reads MBR_FACTORYMEAS_NUM raw factory measurement registers
                                // starting at MBR_FACTORYMEAS_MSFACTORYRAWAD, passing the raw
                                // counts on unchanged.
                                recdata = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SIS10DataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD, SIS10DataModel.MBR_FACTORYMEAS_NUM);
                                DataUnion dataGetMsRAWAD;
                                for (int i = 0; i < SIS10DataModel.MBR_FACTORYMEAS_NUM; i++)
                                {
                                    dataGetMsRAWAD = new DataUnion();
                                    dataGetMsRAWAD.USHORT16_0 = (ushort)(recdata[i]);
                                    commResponse.data.Add(dataGetMsRAWAD);
                                }
                                
                                commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_SIS10.GET_ECCALIB:
                                // The loop below is bounded by the length of the returned array
                                // rather than by the constant. That gives the same count whenever
                                // the master returns the REG_ECCALIB_ECNUM registers it requested.
                                recdata = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SIS10DataModel.REG_ECCALIB_EC0, SIS10DataModel.REG_ECCALIB_ECNUM);
                                DataUnion dataGetECCALIB;
                                for (int i = 0; i < recdata.Length; i++)
                                {
                                    dataGetECCALIB = new DataUnion();
                                    dataGetECCALIB.USHORT16_0 = (ushort)(recdata[i]);
                                    commResponse.data.Add(dataGetECCALIB);
                                }

                                commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_SIS10.SET_ECCALIB:
                                // Writes one register only, selected by the request's channel,
                                // instead of the whole EC calibration block.
                                IList<DataUnion> datasSetEcSingleCalib = commRequest.data;
                                // Room for exactly one value. An empty data list writes 0, and a
                                // list with two or more values throws IndexOutOfRangeException
                                // before any write.
                                ushort[] recDataSetEcSingleCalib = new ushort[1];
                                int channelSetEcSingleCalib = commRequest.channel;
                                for (int i = 0; i < datasSetEcSingleCalib.Count; i++)
                                {
                                    DataUnion dataUnion = datasSetEcSingleCalib[i];
                                    recDataSetEcSingleCalib[i] = dataUnion.USHORT16_0;
                                }
                                // The channel is an offset from REG_ECCALIB_EC0. For example,
                                // channel 3 targets REG_ECCALIB_EC0 + 3, and channel 0 targets the
                                // base register itself.
                                ushort regAddressSetEcSingleCalib = (ushort)(SIS10DataModel.REG_ECCALIB_EC0 + (ushort)channelSetEcSingleCalib);
                                // Uses the single-register write function, unlike every other
                                // setter here, which sends write-multiple even for one register.
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, regAddressSetEcSingleCalib, recDataSetEcSingleCalib[0]);
                                commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_SIS10.GET_ENGCALIBAIR:
                                // Reads exactly one register at MBR_ENGCALIB_AIR. The one-pass
                                // loop mirrors the block reads, so data always holds a single
                                // entry.
                                recdata = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SIS10DataModel.MBR_ENGCALIB_AIR, 1);
                                DataUnion dataENGCALIBAIR;
                                for (int i = 0; i < 1; i++)
                                {
                                    dataENGCALIBAIR = new DataUnion();
                                    dataENGCALIBAIR.USHORT16_0 = (ushort)(recdata[i]);
                                    commResponse.data.Add(dataENGCALIBAIR);
                                }

                                commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_SIS10.SET_ENGCALIBAIR:
                                IList<DataUnion> datasSetENGCALIBAIR = commRequest.data;
                                // A one-element buffer: an empty request writes 0, and more than
                                // one value throws before the write.
                                ushort[] recDataSetENGCALIBAIR = new ushort[1];

                                for (int i = 0; i < datasSetENGCALIBAIR.Count; i++)
                                {
                                    DataUnion dataUnion = datasSetENGCALIBAIR[i];
                                    recDataSetENGCALIBAIR[i] = dataUnion.USHORT16_0;
                                }
                                ushort startRegAddressSetENGCALIBAIR = SIS10DataModel.MBR_ENGCALIB_AIR;
                                // A write-multiple request carrying a single register. Devices
                                // that accept only function 16 for this address are served the
                                // same way as the block writes.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRegAddressSetENGCALIBAIR, recDataSetENGCALIBAIR);
                                commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_SIS10.GET_ENGCALIBWATER:
                                // Reads the single register at MBR_ENGCALIB_WATER, returned as one
                                // unsigned entry.
                                recdata = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SIS10DataModel.MBR_ENGCALIB_WATER, 1);
                                DataUnion dataGETENGCALIBWATER;
                                for (int i = 0; i < 1; i++)
                                {
                                    dataGETENGCALIBWATER = new DataUnion();
                                    dataGETENGCALIBWATER.USHORT16_0 = (ushort)(recdata[i]);
                                    commResponse.data.Add(dataGETENGCALIBWATER);
                                }

                                commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_SIS10.SET_ENGCALIBWATER:
                                IList<DataUnion> datasSetENGCALIBWATER = commRequest.data;
                                // A one-element buffer with the same empty-writes-0 and
                                // extra-values-throw behavior as the air calibration setter.
                                ushort[] recDataSetENGCALIBWATER = new ushort[1];

                                for (int i = 0; i < datasSetENGCALIBWATER.Count; i++)
                                {
                                    DataUnion dataUnion = datasSetENGCALIBWATER[i];
                                    recDataSetENGCALIBWATER[i] = dataUnion.USHORT16_0;
                                }
                                ushort startRegAddressSetENGCALIBWATER = SIS10DataModel.MBR_ENGCALIB_WATER;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRegAddressSetENGCALIBWATER, recDataSetENGCALIBWATER);
                                commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_SIS10.GET_SENSORTYPE:
                                // Reads the single register at MBR_SENSORDEF_SENSORTYPE; listeners
                                // receive the raw unsigned code.
                                recdata = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SIS10DataModel.MBR_SENSORDEF_SENSORTYPE, 1);
                                DataUnion dataGETSENSORTYPE;
                                for (int i = 0; i < 1; i++)
                                {
                                    dataGETSENSORTYPE = new DataUnion();
                                    dataGETSENSORTYPE.USHORT16_0 = (ushort)(recdata[i]);
                                    commResponse.data.Add(dataGETSENSORTYPE);
                                }

                                commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_SIS10.SET_SENSORTYPE:
                                IList<DataUnion> datasSetSENSORTYPE = commRequest.data;
                                // A one-element buffer; only the first supplied value can be
                                // written.
                                ushort[] recDataSetSENSORTYPE = new ushort[1];
                                for (int i = 0; i < datasSetSENSORTYPE.Count; i++)
                                {
                                    DataUnion dataUnion = datasSetSENSORTYPE[i];
                                    recDataSetSENSORTYPE[i] = dataUnion.USHORT16_0;
                                }
                                ushort startRegAddressSetSENSORTYPE = SIS10DataModel.MBR_SENSORDEF_SENSORTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRegAddressSetSENSORTYPE, recDataSetSENSORTYPE);
                                commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_SIS10.GET_OUTPUTTYPE:
                                // Reads the single register at MBR_SENSORDEF_OUTPUTTYPE as one
                                // unsigned entry.
                                recdata = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SIS10DataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);
                                DataUnion dataGETOUTPUTTYPE;
                                for (int i = 0; i < 1; i++)
                                {
                                    dataGETOUTPUTTYPE = new DataUnion();
                                    dataGETOUTPUTTYPE.USHORT16_0 = (ushort)(recdata[i]);
                                    commResponse.data.Add(dataGETOUTPUTTYPE);
                                }

                                commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_SIS10.SET_OUTPUTTYPE:
                                IList<DataUnion> datasSetOUTPUTTYPE = commRequest.data;
                                // A one-element buffer; an empty request writes 0 to
                                // MBR_SENSORDEF_OUTPUTTYPE.
                                ushort[] recDataSetOUTPUTTYPE = new ushort[1];
                                for (int i = 0; i < datasSetOUTPUTTYPE.Count; i++)
                                {
                                    DataUnion dataUnion = datasSetOUTPUTTYPE[i];
                                    recDataSetOUTPUTTYPE[i] = dataUnion.USHORT16_0;
                                }
                                ushort startRegAddressSetOUTPUTTYPE = SIS10DataModel.MBR_SENSORDEF_OUTPUTTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRegAddressSetOUTPUTTYPE, recDataSetOUTPUTTYPE);
                                commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_SIS10.GET_MSUPPERRANGE:
                                // Reads the single register at MBR_SENSORDEF_MSUPPERRANGE as one
                                // unsigned entry.
                                recdata = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SIS10DataModel.MBR_SENSORDEF_MSUPPERRANGE, 1);
                                DataUnion dataGETMSUPPERRANGE;
                                for (int i = 0; i < 1; i++)
                                {
                                    dataGETMSUPPERRANGE = new DataUnion();
                                    dataGETMSUPPERRANGE.USHORT16_0 = (ushort)(recdata[i]);
                                    commResponse.data.Add(dataGETMSUPPERRANGE);
                                }

                                commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_SIS10.SET_MSUPPERRANGE:
                                IList<DataUnion> datasSetMSUPPERRANGE = commRequest.data;
                                // A one-element buffer; the value is sent as written in the
                                // request, with no range check here.
                                ushort[] recDataSetMSUPPERRANGE = new ushort[1];
                                for (int i = 0; i < datasSetMSUPPERRANGE.Count; i++)
                                {
                                    DataUnion dataUnion = datasSetMSUPPERRANGE[i];
                                    recDataSetMSUPPERRANGE[i] = dataUnion.USHORT16_0;
                                }
                                ushort startRegAddressSetMSUPPERRANGE = SIS10DataModel.MBR_SENSORDEF_MSUPPERRANGE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRegAddressSetMSUPPERRANGE, recDataSetMSUPPERRANGE);
                                commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_SIS10.GET_ECUPPERRANGE:
                                // Reads the single register at MBR_SENSORDEF_ECUPPERRANGE as one
                                // unsigned entry.
                                recdata = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SIS10DataModel.MBR_SENSORDEF_ECUPPERRANGE, 1);
                                DataUnion dataGETECUPPERRANGE;
                                for (int i = 0; i < 1; i++)
                                {
                                    dataGETECUPPERRANGE = new DataUnion();
                                    dataGETECUPPERRANGE.USHORT16_0 = (ushort)(recdata[i]);
                                    commResponse.data.Add(dataGETECUPPERRANGE);
                                }

                                commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_SIS10.SET_ECUPPERRANGE:
                                IList<DataUnion> datasSetECUPPERRANGE = commRequest.data;
                                // A one-element buffer; the raw value is passed through unchanged
                                // to MBR_SENSORDEF_ECUPPERRANGE.
                                ushort[] recDataSetECUPPERRANGE = new ushort[1];
                                for (int i = 0; i < datasSetECUPPERRANGE.Count; i++)
                                {
                                    DataUnion dataUnion = datasSetECUPPERRANGE[i];
                                    recDataSetECUPPERRANGE[i] = dataUnion.USHORT16_0;
                                }
                                ushort startRegAddressSetECUPPERRANGE = SIS10DataModel.MBR_SENSORDEF_ECUPPERRANGE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRegAddressSetECUPPERRANGE, recDataSetECUPPERRANGE);
                                commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_SIS10.GET_VWCECCOMPENSATE:
                                // Reads the single register at MBR_SENSORDEF_VWCECCOMPENSATE as
                                // one unsigned entry.
                                recdata = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SIS10DataModel.MBR_SENSORDEF_VWCECCOMPENSATE, 1);
                                DataUnion dataGETVWCECCOMPENSATE;
                                for (int i = 0; i < 1; i++)
                                {
                                    dataGETVWCECCOMPENSATE = new DataUnion();
                                    dataGETVWCECCOMPENSATE.USHORT16_0 = (ushort)(recdata[i]);
                                    commResponse.data.Add(dataGETVWCECCOMPENSATE);
                                }

                                commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_SIS10.SET_VWCECCOMPENSATE:
                                IList<DataUnion> datasSetVWCECCOMPENSATE = commRequest.data;
                                // A one-element buffer; an empty request writes 0.
                                ushort[] recDataSetVWCECCOMPENSATE = new ushort[1];
                                for (int i = 0; i < datasSetVWCECCOMPENSATE.Count; i++)
                                {
                                    DataUnion dataUnion = datasSetVWCECCOMPENSATE[i];
                                    recDataSetVWCECCOMPENSATE[i] = dataUnion.USHORT16_0;
                                }
                                ushort startRegAddressSetVWCECCOMPENSATE = SIS10DataModel.MBR_SENSORDEF_VWCECCOMPENSATE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRegAddressSetVWCECCOMPENSATE, recDataSetVWCECCOMPENSATE);
                                commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_SIS10.GET_TEMPSENSORSEL:
                                // Reads the single register at MBR_SENSORDEF_TEMPSENSORSEL as one
                                // unsigned entry.
                                recdata = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SIS10DataModel.MBR_SENSORDEF_TEMPSENSORSEL, 1);
                                DataUnion dataGETTEMPSENSORSEL;
                                for (int i = 0; i < 1; i++)
                                {
                                    dataGETTEMPSENSORSEL = new DataUnion();
                                    dataGETTEMPSENSORSEL.USHORT16_0 = (ushort)(recdata[i]);
                                    commResponse.data.Add(dataGETTEMPSENSORSEL);
                                }

                                commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_SIS10.SET_TEMPSENSORSEL:
                                IList<DataUnion> datasSetTEMPSENSORSEL = commRequest.data;
                                // A one-element buffer; the value goes to
                                // MBR_SENSORDEF_TEMPSENSORSEL unchanged.
                                ushort[] recDataSetTEMPSENSORSEL = new ushort[1];
                                for (int i = 0; i < datasSetTEMPSENSORSEL.Count; i++)
                                {
                                    DataUnion dataUnion = datasSetTEMPSENSORSEL[i];
                                    recDataSetTEMPSENSORSEL[i] = dataUnion.USHORT16_0;
                                }
                                ushort startRegAddressSetTEMPSENSORSEL = SIS10DataModel.MBR_SENSORDEF_TEMPSENSORSEL;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRegAddressSetTEMPSENSORSEL, recDataSetTEMPSENSORSEL);
                                commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_SIS10.GET_USART:
                                // Reads MBR_USART_NUM registers starting at MBR_USART_ADDRESS,
                                // each stored as a signed 16-bit value.
                                recdata = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SIS10DataModel.MBR_USART_ADDRESS, SIS10DataModel.MBR_USART_NUM);
                                for (int i = 0; i < SIS10DataModel.MBR_USART_NUM; i++)
                                {
                                    DataUnion dataGETUSART;
                                    dataGETUSART = new DataUnion();
                                    dataGETUSART.SHORT16_0 = (short)(recdata[i]);
                                    commResponse.data.Add(dataGETUSART);
                                }

                                commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_SIS10.SET_USART:
                                IList<DataUnion> datasSetUSART = commRequest.data;
                                ushort[] recDataSetUSART = new ushort[SIS10DataModel.MBR_USART_NUM];
                                // Unlike the other block writes, this loop runs over the fixed
                                // count rather than the request's count. The request must
                                // therefore carry at least MBR_USART_NUM values; fewer make the
                                // list indexer throw before anything is sent, and extra values are
                                // ignored.
                                for (int i = 0; i < SIS10DataModel.MBR_USART_NUM; i++)
                                {
                                    DataUnion dataUnion = datasSetUSART[i];
                                    recDataSetUSART[i] = dataUnion.USHORT16_0;
                                }
                                ushort startRegAddressSetUSART = SIS10DataModel.MBR_USART_ADDRESS;
                                // Both transport timeouts are saved so this one exchange can run
                                // with its own limits and the configured values can be put back
                                // afterwards.
                                int orginWriteTimeout = master.Transport.WriteTimeout;
                                int orginReadTimeout = master.Transport.ReadTimeout;
                                // Both timeouts are pinned to 1000 ms for this write, whatever
                                // commTimeout is set to.
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRegAddressSetUSART, recDataSetUSART);
                                }
                                finally
                                {
                                    // Restores the saved values however the write ends, so later
                                    // requests use the timeouts that were in force before.
                                    master.Transport.WriteTimeout = orginWriteTimeout;
                                    master.Transport.ReadTimeout = orginReadTimeout;
                                }
                                commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_SIS10.GET_DEVICE_NAMEVERSION:
                                // Reads MBR_DEVICE_NAMEVERSION_NUM registers starting at
                                // MBR_DEVICE_MODULENAME1. They are stored as signed 16-bit values
                                // and passed on undecoded; turning them into text is left to
                                // listeners.
                                recdata = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SIS10DataModel.MBR_DEVICE_MODULENAME1, SIS10DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                                for (int i = 0; i < SIS10DataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                                {
                                    DataUnion dataGetDeviceNameVersion;
                                    dataGetDeviceNameVersion = new DataUnion();
                                    dataGetDeviceNameVersion.SHORT16_0 = (short)(recdata[i]);
                                    commResponse.data.Add(dataGetDeviceNameVersion);
                                }

                                commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_SIS10.GET_MODINFO:
                                // Reads MBR_D_MODINFO_NUM registers starting at MBR_D_MODINFO_YYYY
                                // as signed 16-bit values, in address order.
                                recdata = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, SIS10DataModel.MBR_D_MODINFO_YYYY, SIS10DataModel.MBR_D_MODINFO_NUM);
                                for (int i = 0; i < SIS10DataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    DataUnion dataGetModeInfo;
                                    dataGetModeInfo = new DataUnion();
                                    dataGetModeInfo.SHORT16_0 = (short)(recdata[i]);
                                    commResponse.data.Add(dataGetModeInfo);
                                }

                                commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_SIS10.SET_MODINFO:
                                IList<DataUnion> datasSetModInfo = commRequest.data;
                                ushort[] recDataSetModInfo = new ushort[SIS10DataModel.MBR_D_MODINFO_NUM];
                                // Runs over the fixed count, as in the serial settings write: the
                                // request needs at least MBR_D_MODINFO_NUM values or the indexer
                                // throws before sending, and extra values are ignored.
                                for (int i = 0; i < SIS10DataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    DataUnion dataUnion = datasSetModInfo[i];
                                    recDataSetModInfo[i] = dataUnion.USHORT16_0;
                                }
                                ushort startRegAddressSetModInfo = SIS10DataModel.MBR_D_MODINFO_YYYY;

                                // Saves both timeouts, then pins them to 1000 ms for this exchange
                                // only, as in the serial settings write.
                                int orginwriteTimeout = master.Transport.WriteTimeout;
                                int orginreadTimeout = master.Transport.ReadTimeout;
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRegAddressSetModInfo, recDataSetModInfo);
                                }
                                finally
                                {
                                    // Restores the saved timeouts however the write ends.
                                    master.Transport.WriteTimeout = orginwriteTimeout;
                                    master.Transport.ReadTimeout = orginreadTimeout;
                                }
                                commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_SIS10.SET_DEBUGENABLE_PASSWORD:
                                IList<DataUnion> datasSetDebugEnablePassword = commRequest.data;
                                // A fixed-length buffer of MBR_D_DEBUGENABLE_PASSWORD_NUM entries.
                                // Unsupplied positions are written as 0, and more values than that
                                // throw before sending.
                                ushort[] recDataSetDebugEnablePassword = new ushort[SIS10DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                                for (int i = 0; i < datasSetDebugEnablePassword.Count; i++)
                                {
                                    DataUnion dataUnion = datasSetDebugEnablePassword[i];
                                    recDataSetDebugEnablePassword[i] = dataUnion.USHORT16_0;
                                }
                                ushort startRegAddressSetDebugEnablePassword = SIS10DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                                // Writes the whole block starting at MBR_D_DEBUGENABLE_PASSWORD1
                                // in one write-multiple request. The response only confirms that
                                // the device acknowledged the write.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRegAddressSetDebugEnablePassword, recDataSetDebugEnablePassword);
                                commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                        }
                    }
                    catch (TimeoutException e)
                    {
                        //文档：非常重要的切记：Modbus机器的地址不应该为0 当主机发送的地址为0时将收到不了回复！
                        commResponse.errorText = ' ' + e.Message;
                        // Reached after NModbus has used up its retries. The char plus string
                        // expression concatenates, so the text is the exception message with a
                        // leading space, and the error code stays at the preset -1.
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                    }
                    catch (Exception e)
                    {
                        // Catches everything else: slave exception replies, port I/O errors, index
                        // errors from request data of the wrong length, and exceptions thrown by
                        // listeners. Each is reported the same way, and the loop continues with
                        // the port still open.
                        commResponse.errorText = ' ' + e.Message;
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                    }
                    finally
                    {
                    }
                }
            }

            }
            finally
            {
            // Runs after the loop sees the stop flag, and also when an exception leaves the loop
            // (for example one thrown by a MessageSend handler), so this close is never skipped.
            port.Close();
            }
        }


        /// <summary>
        /// Only sets the flag and returns at once. It does not wait for the current exchange or for
        /// the port to close; a caller that needs that has to wait on the thread running DoWork.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
} // end of Com.DrasaRen.SensorOneSet.GUI.SIS10
