/*
 * Runs a Modbus RTU master over one serial port in a worker loop. The loop turns queued command
 * requests for an MT10RB device into holding-register reads and writes, and reports each outcome
 * through the MessageSend event. Callers on any thread queue one-shot requests with AddUserRequest
 * or polling requests with AddCommonRequest. Both lists are locked on their SyncRoot because
 * DoWork drains them from its own thread. Each pass of the loop takes the oldest user request
 * first and otherwise cycles through the polling requests, so user actions are served between
 * polls. DoWork opens the port on entry and closes it once RequestStop has set the stop flag and
 * the request in progress has ended.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using System.Threading;
using System.IO.Ports;

using Modbus.Device;

using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.GUI.MT10RB
{
    /// <summary>
    /// One instance drives one serial connection. Its two request lists are the only state shared
    /// between caller threads and the thread running DoWork.
    /// </summary>
    public class CommSrviceMT10RB
    {
        public Thread sendthread;

        /// <summary>
        /// Written by RequestStop on a caller thread and read at the top of each DoWork pass.
        /// Volatile makes the worker see the write without a lock, so the loop ends within one pass
        /// after the call.
        /// </summary>
        private volatile bool _shouldStop;

        /// <summary>
        /// Kept by reference. The port name, framing, timeout and retry count are read once when
        /// DoWork starts, while modbusAddress is read again for every request.
        /// </summary>
        private DeviceCommParams deviceCommParams = null;

        /// <summary>
        /// One-shot requests served in FIFO order. Each entry is removed when the worker takes it,
        /// so it runs at most once.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();

        /// <summary>
        /// Polling requests that stay in the list for the life of the object. They are visited
        /// round-robin whenever no user request is waiting, and no member of this class removes an
        /// entry.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();

        /// <summary>
        /// Only stores the settings. The port is not opened here, so constructing the service has
        /// no effect on the hardware until DoWork is called.
        /// </summary>
        public CommSrviceMT10RB(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// Appends under the same SyncRoot lock that DoWork takes before removing the head.
        /// Duplicates are kept, so the same command queued twice runs twice, in that order.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            lock (((ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }

        /// <summary>
        /// Adds a polling request only if none with the same command value is present. A second
        /// GET_MEASVALUE request, for example, leaves the list unchanged, and the first request's
        /// channel and data are the ones kept.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((ICollection)listCommonRequest).SyncRoot)
            {
                // The filter and the Add run inside one lock, so two threads adding the same
                // command cannot both pass the check. ToList does not return null, so in practice
                // the Count test decides.
                IList checkIfExist = listCommonRequest.Where(p => (p.command == commRequest.command)).ToList();
                if ((checkIfExist == null) || (checkIfExist.Count == 0))
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }

        /// <summary>
        /// Handler shape for MessageSend. The event argument wraps the CommResponse built by
        /// DoWork.
        /// </summary>
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);

        /// <summary>
        /// Raised once for each request DoWork executes, on the thread running DoWork. Handlers
        /// that touch UI controls must marshal to their own thread.
        /// </summary>
        public event MessageEventHandler MessageSend;

        /// <summary>
        /// Invokes the handlers synchronously, so DoWork does not take its next request until every
        /// handler has returned.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        }

        /// <summary>
        /// Blocks until RequestStop: it sets up the port and master, then repeatedly picks one
        /// request, runs its Modbus call and reports the result. Building or opening the port
        /// happens outside the try, so a failure there leaves DoWork before the loop starts.
        /// </summary>
        public void DoWork()
        {
            // Stays local to this call, so each DoWork run owns its own port and master.
            SerialPort serialPort = null;

            // create the serial port
            serialPort = new SerialPort(deviceCommParams.commPort);
            // The framing values are applied before Open and must match the device's serial
            // settings.
            serialPort.BaudRate = deviceCommParams.commBaudrate;
            serialPort.DataBits = deviceCommParams.commDatabits;
            serialPort.Parity = deviceCommParams.commParity;
            serialPort.StopBits = deviceCommParams.commStopbits;
            // Opening a port that is missing or already in use throws out of DoWork.
            serialPort.Open();

            // ModbusMasterInit
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(serialPort);
            // The timeout and retry count come from the user's connection settings. The few writes
            // below that change the timeout put it back to this value when their call ends.
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            master.Transport.Retries = deviceCommParams.commRetryCount;
            // Pause before each retry attempt. With three retries, a silent device costs four read
            // timeouts plus 150 ms of pauses before the failure reaches the catch blocks.
            master.Transport.WaitToRetryMilliseconds = 50;
            // Cursor into the polling list. It lives only for this call, so a new DoWork run
            // starts again from the first polling request.
            int iCommonIndex = 0;

            // Each pass serves at most one request, so a stop request waits at most for the
            // exchange in progress. When both lists are empty the pass ends at once and the loop
            // checks again without waiting.
            while (!_shouldStop)//主循环体
            {
                // Holds the registers returned by the read in the current case; the write cases
                // leave it unused.
                ushort[] data = null;

                // Null means that neither list had anything to run on this pass.
                CommRequest commRequest = null;

                // User requests are checked first on every pass, so a queued user action runs
                // before the next poll even while polling requests exist.
                lock (((ICollection)listUserRequest).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        commRequest = listUserRequest[0];
                        // Taking index 0 gives FIFO order. The lock is released before the Modbus
                        // call, so callers can keep queuing while the device is busy.
                        listUserRequest.RemoveAt(0);//按顺序取值
                    }
                }

                if (commRequest == null)
                {
                    // Only reached when the user queue was empty on this pass.
                    lock (((ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Reads the current slot, then advances the cursor and wraps it at
                            // Count. With three polling commands the cursor moves 0, 1, 2 and back
                            // to 0, so each one is polled once every three idle passes. A command
                            // added later is appended and joins the rotation when the cursor
                            // reaches it.
                            commRequest = listCommonRequest[iCommonIndex++];//按顺序取值
                            if (iCommonIndex >= listCommonRequest.Count)
                            {
                                iCommonIndex = 0;
                            }
                        }
                    }
                }

                if (commRequest == null)
                {
                    // Goes straight back to the stop check.
                    continue;
                }

                // Every executed request gets its own response.
                CommResponse commResponse = new CommResponse();
                // The command is copied so subscribers can tell replies to different requests
                // apart.
                commResponse.command = commRequest.command;
                // Starts as a failure. Only a case that finishes its Modbus call sets 0, so a
                // thrown exception leaves -1 in the response sent from the catch blocks.
                commResponse.errorCode = -1;

                try//crc校验后不通过、数缺失了的，会进入ex
                {
                    // The integer command is cast to the enum. A value with no matching case runs
                    // nothing, raises no event and the loop moves on.
                    switch ((ENUM_COMMAND_MT10RB)commRequest.command)
                    {
                        case ENUM_COMMAND_MT10RB.GET_MEASVALUE:
                            {
                                // Reads one holding register per input channel, starting at the
                                // channel-0 measurement register. The configured slave address is
                                // narrowed to a byte, so only its low 8 bits are sent.
                                data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    MT10RBDataModel.MBR_MEASVALUE_CHN0, MT10RBDataModel.CHANNEL_TOTALNUM_SNRINPUT);
                                DataUnion dataUnion = new DataUnion();
                                //为什么只识别0x0000~0xFFFF这一范围的？int-> short 就可以识别0x8000~0xFFFF？uint-> ushort 可以识别0x8000~FFFF
                                for (int i = 0; i < MT10RBDataModel.CHANNEL_TOTALNUM_SNRINPUT; i++)
                                {
                                    // A new DataUnion per register keeps every list entry a
                                    // separate object.
                                    dataUnion = new DataUnion();
                                    // The cast reinterprets the 16 bits as two's complement. A
                                    // register holding 0xFFFF (65535) arrives as -1 and 0x8000 as
                                    // -32768, which lets the measurement carry negative values.
                                    dataUnion.SHORT16_0 = (short)data[i];
                                    commResponse.data.Add(dataUnion);
                                }
                                // The text comes from the resource table, so it follows the UI
                                // language.
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                // Raised inside the try, after the response is complete.
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MT10RB.GET_SOILTYPE:
                            {
                                // Reads the user-configuration block that starts at the soil type
                                // register. The values are kept unsigned.
                                data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    MT10RBDataModel.MBR_SOILTYPE, MT10RBDataModel.REG_SNRUSRCFG_NUM);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < MT10RBDataModel.REG_SNRUSRCFG_NUM; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = data[i];
                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MT10RB.SET_SOILTYPE:
                            {
                                // This fill pattern is shared by the multi-register writes below:
                                // an array sized to the register block is filled from the request
                                // data in order. Fewer entries than the block leave the rest as 0,
                                // and those zeros are written too. More entries throw
                                // IndexOutOfRangeException before anything is sent, and the catch
                                // reports the failure.
                                ushort[] ushortdata = new ushort[MT10RBDataModel.REG_SNRUSRCFG_NUM];
                                int index = 0;
                                IList<DataUnion> dataUnionList = commRequest.data;
                                foreach (DataUnion dataUnion in dataUnionList)
                                {
                                    ushortdata[index++] = dataUnion.USHORT16_0;
                                }
                                ushort startAddress = MT10RBDataModel.MBR_SOILTYPE;
                                // Writes the whole block in one multiple-register request. The
                                // response is sent only after the device acknowledges.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                    startAddress, ushortdata);
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MT10RB.GET_EPCALIBSEG:
                            {
                                // Reads the segment table used for user-defined moisture
                                // calibration, one unsigned register per segment.
                                data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    MT10RBDataModel.MBR_VWCUDF_SEG0, MT10RBDataModel.MBR_VWCUDF_SEG_NUM);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < MT10RBDataModel.MBR_VWCUDF_SEG_NUM; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = data[i];
                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MT10RB.SET_EPCALIBSEG:
                            {
                                // Same fill rule as the soil type write: entries missing from the
                                // request are written as 0.
                                ushort[] ushortdata = new ushort[MT10RBDataModel.MBR_VWCUDF_SEG_NUM];
                                int index = 0;
                                IList<DataUnion> dataUnionList = commRequest.data;
                                foreach (DataUnion dataUnion in dataUnionList)
                                {
                                    ushortdata[index++] = dataUnion.USHORT16_0;
                                }
                                ushort startAddress = MT10RBDataModel.MBR_VWCUDF_SEG0;
                                // One request covers every segment, so the segment table is
                                // replaced as a whole.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                    startAddress, ushortdata);
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MT10RB.GET_EPCALIBSEGCOFF:
                            {
                                // Reads the coefficient block that starts at MBR_VWCUDF_COFF00, as
                                // unsigned values.
                                data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    MT10RBDataModel.MBR_VWCUDF_COFF00, MT10RBDataModel.MBR_VWCUDF_COFF_NUM);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < MT10RBDataModel.MBR_VWCUDF_COFF_NUM; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = data[i];
                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MT10RB.SET_EPCALIBSEGCOFF:
                            {
                                // Filled like the other block writes; a short request writes zeros
                                // for the missing coefficients.
                                ushort[] ushortdata = new ushort[MT10RBDataModel.MBR_VWCUDF_COFF_NUM];
                                int index = 0;
                                IList<DataUnion> dataUnionList = commRequest.data;
                                foreach (DataUnion dataUnion in dataUnionList)
                                {
                                    ushortdata[index++] = dataUnion.USHORT16_0;
                                }

                                // Saved so the shared transport can be put back to the user's
                                // setting after this one write.
                                int oldTimeout = master.Transport.ReadTimeout;
                                // The 2000 ms limit covers only the wait for this write's reply.
                                master.Transport.ReadTimeout = 2000;//如果捕捉到超时异常，master.Transport会帮助重试

                                ushort startAddress = MT10RBDataModel.MBR_VWCUDF_COFF00;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                        startAddress, ushortdata);
                                }
                                finally
                                {
                                    // Restoring in finally keeps the raised limit from carrying
                                    // into later requests if the write throws.
                                    master.Transport.ReadTimeout = oldTimeout;
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MT10RB.GET_TEMPCALIB:
                            {
                                // Reads the temperature calibration registers as unsigned values.
                                data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    MT10RBDataModel.REG_ENGCALIB_TEMP, MT10RBDataModel.REG_ENGCALIB_TEMPNUM);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < MT10RBDataModel.REG_ENGCALIB_TEMPNUM; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = data[i];
                                    commResponse.data.Add(dataUnion);
                                }
                                // Unlike the other cases, this text is a fixed string rather than
                                // a resource lookup, so it does not change with the UI language.
                                commResponse.errorText = "读取温度校准成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MT10RB.SET_TEMPCALIB:
                            {
                                // Writes the temperature calibration block. A request with fewer
                                // entries than REG_ENGCALIB_TEMPNUM writes zeros for the rest.
                                ushort[] ushortdata = new ushort[MT10RBDataModel.REG_ENGCALIB_TEMPNUM];
                                int index = 0;
                                IList<DataUnion> dataUnionList = commRequest.data;
                                foreach (DataUnion dataUnion in dataUnionList)
                                {
                                    ushortdata[index++] = dataUnion.USHORT16_0;
                                }
                                ushort startAddress = MT10RBDataModel.REG_ENGCALIB_TEMP;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                    startAddress, ushortdata);
                                commResponse.errorText = "设置温度校准成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MT10RB.GET_AQPARAMTYPE:
                            {
                                // Reads two registers starting at the AQ0 parameter type register.
                                data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    MT10RBDataModel.REG_SNRUSRCFG_AQ0PARAMTYPE, 2);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < MT10RBDataModel.REG_AQPARAMTYPE_NUM; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = data[i];
                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MT10RB.SET_AQPARAMTYPE:
                            {
                                // A two-register write at the same start address as the read
                                // above. The request data may hold at most two entries.
                                ushort[] ushortdata = new ushort[2];
                                int index = 0;
                                IList<DataUnion> dataUnionList = commRequest.data;
                                foreach (DataUnion dataUnion in dataUnionList)
                                {
                                    ushortdata[index++] = dataUnion.USHORT16_0;
                                }
                                ushort startAddress = MT10RBDataModel.REG_SNRUSRCFG_AQ0PARAMTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                    startAddress, ushortdata);
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MT10RB.GET_FACTORYRAWAD:
                            {
                                // Reads the factory measurement block that starts at
                                // MBR_FACTORYMEAS_MSFACTORYRAWAD, as unsigned values.
                                data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    MT10RBDataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD, MT10RBDataModel.MBR_FACTORYMEAS_NUM);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < MT10RBDataModel.MBR_FACTORYMEAS_NUM; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = data[i];
                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MT10RB.GET_ECCALIB:
                            {
                                data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    MT10RBDataModel.REG_ECCALIB_EC0, MT10RBDataModel.REG_ECCALIB_ECNUM);
                                DataUnion dataUnion = new DataUnion();
                                // The loop runs to data.Length, so the response carries exactly as
                                // many entries as the read returned.
                                for (int i = 0; i < data.Length; i++)//我们校准一个电导率的时候，都至少要有0的校准，读得到相应的预期结果
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = data[i];
                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MT10RB.SET_ECCALIB:
                            {
                                // Only one entry fits this array. An empty list writes 0, and a
                                // second entry throws and is reported as a failure.
                                ushort[] ushortdata = new ushort[1];
                                int gain = commRequest.channel;
                                int index = 0;
                                IList<DataUnion> dataUnionList = commRequest.data;
                                foreach (DataUnion dataUnion in dataUnionList)
                                {
                                    ushortdata[index++] = dataUnion.USHORT16_0;
                                }
                                // The target register is the EC calibration base plus the
                                // request's channel; channel 2, for example, writes
                                // REG_ECCALIB_EC0 + 2. The caller must keep the channel within the
                                // REG_ECCALIB_ECNUM registers of the table.
                                ushort startAddress = (ushort)(MT10RBDataModel.REG_ECCALIB_EC0 + (ushort)(gain));
                                // Uses the single-register write function rather than a
                                // one-element multiple write.
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress,
                                    startAddress, ushortdata[0]);
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_MT10RB.GET_ENGCALIBAIR:
                            {
                                // Reads the one air calibration register.
                                data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    MT10RBDataModel.MBR_ENGCALIB_AIR, 1);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < 1; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = data[i];
                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MT10RB.SET_ENGCALIBAIR:
                            {
                                // Single-value settings from here on use a one-element array. An
                                // empty request writes 0, and a second entry throws before
                                // sending.
                                ushort[] ushortdata = new ushort[1];
                                int index = 0;
                                IList<DataUnion> dataUnionList = commRequest.data;
                                foreach (DataUnion dataUnion in dataUnionList)
                                {
                                    ushortdata[index++] = dataUnion.USHORT16_0;
                                }
                                ushort startAddress = MT10RBDataModel.MBR_ENGCALIB_AIR;
                                // Written with the multiple-register function and a one-element
                                // array, unlike SET_ECCALIB.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                   startAddress, ushortdata);
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MT10RB.GET_ENGCALIBWATER:
                            {
                                // Reads the one water calibration register, the counterpart of the
                                // air value above.
                                data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    MT10RBDataModel.MBR_ENGCALIB_WATER, 1);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < 1; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = data[i];
                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MT10RB.SET_ENGCALIBWATER:
                            {
                                ushort[] ushortdata = new ushort[1];
                                int index = 0;
                                IList<DataUnion> dataUnionList = commRequest.data;
                                foreach (DataUnion dataUnion in dataUnionList)
                                {
                                    ushortdata[index++] = dataUnion.USHORT16_0;
                                }
                                ushort startAddress = MT10RBDataModel.MBR_ENGCALIB_WATER;
                                // Same one-element multiple-register write as the air calibration.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                   startAddress, ushortdata);
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MT10RB.GET_SENSORTYPE:
                            {
                                // Each sensor-definition setting from here on is read or written
                                // as one register on its own, so one setting can change without
                                // rewriting its neighbours.
                                data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    MT10RBDataModel.MBR_SENSORDEF_SENSORTYPE, 1);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < 1; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = data[i];
                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MT10RB.SET_SENSORTYPE:
                            {
                                ushort[] ushortdata = new ushort[1];
                                int index = 0;
                                IList<DataUnion> dataUnionList = commRequest.data;
                                foreach (DataUnion dataUnion in dataUnionList)
                                {
                                    ushortdata[index++] = dataUnion.USHORT16_0;
                                }
                                ushort startAddress = MT10RBDataModel.MBR_SENSORDEF_SENSORTYPE;
                                // Writes the sensor type register alone.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                   startAddress, ushortdata);
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MT10RB.GET_OUTPUTTYPE:
                            {
                                // Reads the output type register.
                                data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    MT10RBDataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < 1; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = data[i];
                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MT10RB.SET_OUTPUTTYPE:
                            {
                                ushort[] ushortdata = new ushort[1];
                                int index = 0;
                                IList<DataUnion> dataUnionList = commRequest.data;
                                foreach (DataUnion dataUnion in dataUnionList)
                                {
                                    ushortdata[index++] = dataUnion.USHORT16_0;
                                }
                                ushort startAddress = MT10RBDataModel.MBR_SENSORDEF_OUTPUTTYPE;
                                // Writes the output type register alone.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                   startAddress, ushortdata);
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MT10RB.GET_MSUPPERRANGE:
                            {
                                // Reads the upper-range register for the moisture measurement.
                                data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    MT10RBDataModel.MBR_SENSORDEF_MSUPPERRANGE, 1);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < 1; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = data[i];
                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MT10RB.SET_MSUPPERRANGE:
                            {
                                ushort[] ushortdata = new ushort[1];
                                int index = 0;
                                IList<DataUnion> dataUnionList = commRequest.data;
                                foreach (DataUnion dataUnion in dataUnionList)
                                {
                                    ushortdata[index++] = dataUnion.USHORT16_0;
                                }
                                ushort startAddress = MT10RBDataModel.MBR_SENSORDEF_MSUPPERRANGE;
                                // Writes the moisture upper-range register alone.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                   startAddress, ushortdata);
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MT10RB.GET_ECUPPERRANGE:
                            {
                                // Reads the EC upper-range register.
                                data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    MT10RBDataModel.MBR_SENSORDEF_ECUPPERRANGE, 1);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < 1; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = data[i];
                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MT10RB.SET_ECUPPERRANGE:
                            {
                                ushort[] ushortdata = new ushort[1];
                                int index = 0;
                                IList<DataUnion> dataUnionList = commRequest.data;
                                foreach (DataUnion dataUnion in dataUnionList)
                                {
                                    ushortdata[index++] = dataUnion.USHORT16_0;
                                }
                                ushort startAddress = MT10RBDataModel.MBR_SENSORDEF_ECUPPERRANGE;
                                // Writes the EC upper-range register alone.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                   startAddress, ushortdata);
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MT10RB.GET_VWCECCOMPENSATE:
                            {
                                // Reads the register that holds the VWC/EC compensation setting.
                                data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    MT10RBDataModel.MBR_SENSORDEF_VWCECCOMPENSATE, 1);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < 1; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = data[i];
                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MT10RB.SET_VWCECCOMPENSATE:
                            {
                                ushort[] ushortdata = new ushort[1];
                                int index = 0;
                                IList<DataUnion> dataUnionList = commRequest.data;
                                foreach (DataUnion dataUnion in dataUnionList)
                                {
                                    ushortdata[index++] = dataUnion.USHORT16_0;
                                }
                                ushort startAddress = MT10RBDataModel.MBR_SENSORDEF_VWCECCOMPENSATE;
                                // Writes the compensation setting register alone.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                   startAddress, ushortdata);
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MT10RB.GET_TEMPSENSORSEL:
                            {
                                // Reads the temperature sensor selection register.
                                data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    MT10RBDataModel.MBR_SENSORDEF_TEMPSENSORSEL, 1);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < 1; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = data[i];
                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MT10RB.SET_TEMPSENSORSEL:
                            {
                                ushort[] ushortdata = new ushort[1];
                                int index = 0;
                                IList<DataUnion> dataUnionList = commRequest.data;
                                foreach (DataUnion dataUnion in dataUnionList)
                                {
                                    ushortdata[index++] = dataUnion.USHORT16_0;
                                }
                                ushort startAddress = MT10RBDataModel.MBR_SENSORDEF_TEMPSENSORSEL;
                                // Writes the temperature sensor selection register alone.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                   startAddress, ushortdata);
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MT10RB.GET_USART:
                            {
                                // Reads the serial-settings block that starts at the device
                                // address register.
                                data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    MT10RBDataModel.MBR_USART_ADDRESS, MT10RBDataModel.MBR_USART_NUM);
                                //使用dataUnion会使其内部不一样短好，直接转short即可，负数转换时会变成65535-65536
                                for (int i = 0; i < MT10RBDataModel.MBR_USART_NUM; i++)
                                {
                                    DataUnion dataUnion = new DataUnion();
                                    dataUnion.SHORT16_0 = (short)data[i];
                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MT10RB.SET_USART:
                            {

                                // This write indexes the request data directly instead of using
                                // foreach. The request must hold at least MBR_USART_NUM entries;
                                // extra entries are ignored, and a short list throws before
                                // anything is sent.
                                ushort[] ushortdata = new ushort[MT10RBDataModel.MBR_USART_NUM];
                                IList<DataUnion> dataUnionList = commRequest.data;
                                for (int i = 0; i < MT10RBDataModel.MBR_USART_NUM; i++)
                                {
                                    ushortdata[i] = dataUnionList[i].USHORT16_0;
                                }
                                ushort startAddress = MT10RBDataModel.MBR_USART_ADDRESS;
                                //这条指令发送完成之后，设备会停止响应
                                int oldWriteTimeout = master.Transport.WriteTimeout;
                                int oldReadTimeout = master.Transport.ReadTimeout;
                                // Both limits drop to 1000 ms, so a write that gets no reply fails
                                // after one second per attempt instead of the user's configured
                                // timeout. The retry count still applies.
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                       startAddress, ushortdata);
                                }
                                finally
                                {
                                    // The saved timeouts are restored whether the write call
                                    // returns or throws.
                                    master.Transport.WriteTimeout = oldWriteTimeout;
                                    master.Transport.ReadTimeout = oldReadTimeout;
                                }

                                // Reached only when the device replied in time. A missing reply
                                // goes to the catch blocks and is reported with errorCode -1.
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MT10RB.GET_DEVICE_NAMEVERSION:
                            {
                                // Reads the name and version block. Each register is passed on as
                                // a signed 16-bit value, so 0x8001 arrives as -32767.
                                data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    MT10RBDataModel.MBR_DEVICE_MODULENAME1, MT10RBDataModel.MBR_DEVICE_NAMEVERSION_NUM);
                                for (int i = 0; i < MT10RBDataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                                {
                                    DataUnion dataUnion = new DataUnion();
                                    dataUnion.SHORT16_0 = (short)data[i];
                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MT10RB.GET_MODINFO:
                            {
                                // Reads the module-info block that starts at the year register, as
                                // signed values like the block above.
                                data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    MT10RBDataModel.MBR_D_MODINFO_YYYY, MT10RBDataModel.MBR_D_MODINFO_NUM);
                                for (int i = 0; i < MT10RBDataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    DataUnion dataUnion = new DataUnion();
                                    dataUnion.SHORT16_0 = (short)data[i];
                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MT10RB.SET_MODINFO:
                            {
                                // Like SET_USART, this indexes the request data directly and needs
                                // at least MBR_D_MODINFO_NUM entries.
                                ushort[] ushortdata = new ushort[MT10RBDataModel.MBR_D_MODINFO_NUM];
                                IList<DataUnion> dataUnionList = commRequest.data;
                                for (int i = 0; i < MT10RBDataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    ushortdata[i] = dataUnionList[i].USHORT16_0;
                                }
                                ushort startAddress = MT10RBDataModel.MBR_D_MODINFO_YYYY;

                                int oldWriteTimeout = master.Transport.WriteTimeout;
                                int oldReadTimeout = master.Transport.ReadTimeout;
                                // The same one-second limits as the serial-settings write,
                                // restored in the finally block below.
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                       startAddress, ushortdata);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = oldWriteTimeout;
                                    master.Transport.ReadTimeout = oldReadTimeout;
                                }

                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MT10RB.SET_DEBUGENABLE_PASSWORD:
                            {
                                // Writes the debug-enable password block starting at
                                // MBR_D_DEBUGENABLE_PASSWORD1. Any entries missing from the
                                // request are sent as 0.
                                ushort[] ushortdata = new ushort[MT10RBDataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                                int index = 0;
                                IList<DataUnion> dataUnionList = commRequest.data;
                                foreach (DataUnion dataUnion in dataUnionList)
                                {
                                    ushortdata[index++] = dataUnion.USHORT16_0;
                                }
                                ushort startAddress = MT10RBDataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress,
                                   startAddress, ushortdata);
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MT10RB.GET_DACCALIB:
                            {
                                // Reads the DAC calibration block that starts at
                                // MBR_DACCALIBIDX_VLOT, as unsigned values.
                                data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    MT10RBDataModel.MBR_DACCALIBIDX_VLOT, MT10RBDataModel.MBR_DACCALIBIDX_NUM);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < MT10RBDataModel.MBR_DACCALIBIDX_NUM; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = data[i];
                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MT10RB.SET_DACCALIB:
                            {
                                ushort data_send;
                                IList<DataUnion> dataUnionList = commRequest.data;
                                // Only the first entry is used. An empty list throws and is
                                // reported as a failure.
                                data_send = (ushort)(dataUnionList[0].USHORT16_0);
                                // The register address comes from the request's startReference
                                // rather than a fixed constant, so the caller chooses which
                                // calibration register is written.
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress,
                                    commRequest.startReference, data_send);
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MT10RB.GET_DACMODE:
                            {
                                // Reads the DAC mode registers.
                                data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    MT10RBDataModel.MBR_DACMODE, MT10RBDataModel.MBR_DACMODE_NUM);
                                DataUnion dataUnion = new DataUnion();
                                for (int i = 0; i < MT10RBDataModel.MBR_DACMODE_NUM; i++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.USHORT16_0 = data[i];
                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MT10RB.SET_DACMODE:
                            {
                                ushort data_send;
                                IList<DataUnion> dataUnionList = commRequest.data;
                                data_send = dataUnionList[0].USHORT16_0;
                                // Writes the first entry to the fixed mode register; further
                                // entries are ignored.
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress,
                                       MT10RBDataModel.MBR_DACMODE, data_send);
                                commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                    }

                }
                catch (TimeoutException ex)
                {
                    // Reaches here once the transport has used up its retries. The response keeps
                    // errorCode -1 and carries the exception text behind a leading space.
                    commResponse.errorText = " " + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (Exception ex)
                {
                    // Any other failure, such as an exception reply from the device, a corrupt
                    // frame or an index error from short request data, is reported the same way.
                    // The loop then continues with the next request.
                    commResponse.errorText = " " + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                finally
                {

                }
            }

            // Reached only after the stop flag ends the loop. Closing releases the port so that a
            // later DoWork can open it again.
            serialPort.Close();
        }

        /// <summary>
        /// Only sets the flag and returns at once. DoWork finishes its current request, leaves the
        /// loop and closes the port afterwards.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }

    }
}
