/*
 * Runs all Modbus RTU traffic for one MEC10 device over a serial port, from a single loop in
 * DoWork. Callers queue CommRequest objects through AddUserRequest or AddCommonRequest. On each
 * pass the loop takes one request, maps its command to a holding-register read or write, and
 * reports the result by raising MessageSend with a CommResponse. User requests are sent once and
 * are always checked first. Common requests stay queued and are cycled through whenever no user
 * request is waiting, which gives continuous polling. Both lists are shared between caller threads
 * and the loop, and both are guarded by their SyncRoot locks.
 */
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;
using Modbus.Device;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;

namespace Com.DrasaRen.SensorOneSet.GUI.MEC10
{
    //参考 https://mosbus.codeplex.com/documentation

    public class CommSrviceMEC10
    {
        /// <summary>
        /// Port and transport settings are read once, when DoWork starts. modbusAddress is read
        /// again for every request, so only that value can change while the loop runs.
        /// </summary>
        private DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// One-shot queue. DoWork removes each entry from the front as it takes it, so requests run
        /// in the order they were added and each one runs at most once.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Repeating poll set. DoWork reads entries by index and never removes them, so each one is
        /// sent again on every round. AddCommonRequest keeps at most one entry per command value.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();
        /// <summary>
        /// Only stores the parameters. No port is opened until DoWork runs.
        /// </summary>
        public CommSrviceMEC10(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }



        /// <summary>
        /// Queues a one-off request. It is sent after any user requests already queued and ahead of
        /// the common poll set. Its result arrives later through MessageSend, not as a return
        /// value.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            // This is the same lock DoWork takes before removing the head of the list, so an add
            // from a caller thread never interleaves with a removal in the loop.
            lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
            {
                this.listUserRequest.Add(commRequest);
            }
        }

        /// <summary>
        /// Adds a request to the repeating poll set unless one with the same command is already
        /// there. A duplicate is dropped silently even if its channel or data differ, so the first
        /// request added for a command is the one that keeps being sent.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {
                // Linear scan for an entry with the same command. Because the lock is held for
                // both the check and the add, the poll step never sees the list mid-insert, and
                // two callers cannot both add the same command.
                var obj = listCommonRequest.Where(p => p.command == commRequest.command).ToList();
                if (obj == null || obj.Count == 0)
                {
                    this.listCommonRequest.Add(commRequest);
                }
            }
        }

        public Thread sendthread;
        /// <summary>
        /// RequestStop sets this from another thread, and the loop tests it at the top of each
        /// pass. Marking it volatile makes the loop see the write without taking a lock.
        /// </summary>
        private volatile bool _shouldStop;

        /// <summary>
        /// Blocks its caller until RequestStop is called, handling one request per pass. The port
        /// and the Modbus master exist only inside this method, so every request from every caller
        /// is serialized through this one loop. MessageSend handlers are invoked synchronously on
        /// this thread, so a slow handler delays the next request.
        /// </summary>
        public void DoWork()
        {
            SerialPort port = null;

            // The port is opened here rather than in the constructor. If Open throws, for example
            // because the port is busy or missing, the exception leaves DoWork before the loop
            // starts and no response is sent for any queued request.
            port = new SerialPort(deviceCommParams.commPort);
            port.BaudRate = deviceCommParams.commBaudrate;
            port.DataBits = deviceCommParams.commDatabits;
            port.Parity = deviceCommParams.commParity;
            port.StopBits = deviceCommParams.commStopbits;
            // From here the port stays open for the whole life of the loop and is shared by every
            // request, including the polling ones.
            port.Open();
            // With RTU framing, the master wraps each call below in a request frame for the given
            // slave address and waits on this port for the matching reply.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(port);
            // These are the per-request defaults. A few write cases below raise the timeouts for a
            // single call and restore them in finally blocks.
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;    //响应超时
            master.Transport.Retries = deviceCommParams.commRetryCount;     //重试次数
            // The master's transport handles retries and the pause between them. Only when the
            // retries are used up does an exception reach the catch blocks at the end of the loop.
            master.Transport.WaitToRetryMilliseconds = 50;   //重试间隔

            // Index of the next common request to send. It keeps its value across passes, so the
            // poll set is walked as a ring instead of restarting at entry 0 after each user
            // request.
            int currid = 0;
            // The flag is tested only here, so a stop takes effect only after the current request
            // has finished, including its timeouts and retries.
            while (!_shouldStop)
            {
                ushort[] E = null;
                CommRequest request = null;

                // User requests are checked first on every pass, so a queued user request always
                // goes out before the next poll. While user requests keep arriving, polling
                // pauses.
                lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        request = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }

                // Falls back to the poll set only when no user request was taken on this pass.
                if (request == null)
                {
                    lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Worked example with three common requests. currid 0 sends entry 0
                            // and becomes 1. Entry 1 follows and currid becomes 2. Entry 2 follows
                            // and currid becomes 3, which the check below wraps to 0. Because
                            // entries are only ever added, currid stays a valid index.
                            request = listCommonRequest[currid++];
                            if (currid >= listCommonRequest.Count)
                                currid = 0;
                        }
                    }

                }

                // Both lists are empty. The 10 ms sleep keeps the idle loop from spinning, and it
                // also sets how soon a newly queued request is noticed.
                if (request == null)
                {
                    Thread.Sleep(10);
                    continue;
                }

                // Each request gets a fresh response that echoes its command, so listeners can
                // match replies to the command they sent.
                CommResponse response = new CommResponse();
                response.command = request.command;
                // The -1 stays in place if the Modbus call throws, which is how listeners tell a
                // failure from success (0). A command that matches no case below leaves the switch
                // without sending any response.
                response.errorCode = -1;

                try
                {
                    // Each case reads or writes a block of holding registers at the slave address.
                    // If modbusAddress is wider than a byte, the cast keeps only its low 8 bits;
                    // for example, 300 becomes 44.
                    switch ((ENUM_COMMAND_MEC10)request.command)
                    {
                        // Live readings, one register per sensor-input channel starting at
                        // MBR_MEASVALUE_CHN0. They are stored in the signed 16-bit view, so a raw
                        // 0xFFFF arrives as -1 and 0x8000 as -32768.
                        case ENUM_COMMAND_MEC10.GET_MEASVALUE:
                            //保持寄存器起始地址
                            E = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.MBR_MEASVALUE_CHN0, MEC10DataModel.CHANNEL_TOTALNUM_SNRINPUT);
                            DataUnion du = new DataUnion();
                            for (int i = 0; i < MEC10DataModel.CHANNEL_TOTALNUM_SNRINPUT; i++)
                            {
                                du = new DataUnion();
                                du.SHORT16_0 = (short)E[i];
                                response.data.Add(du);
                            }
                            // Reached only when both the read and the copy succeed. Any exception
                            // above jumps to the catch blocks with errorCode still at -1.
                            response.errorText = Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            // The event is raised inside the try. If a MessageSend handler throws,
                            // the catch below raises MessageSend again for the same command, this
                            // time carrying the handler's error text and code -1.
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        // get soil type 
                        case ENUM_COMMAND_MEC10.GET_SOILTYPE:
                            // Reads REG_SNRUSRCFG_NUM registers starting at MBR_SOILTYPE as
                            // unsigned values. SET_SOILTYPE writes back the same span, so the data
                            // list returned here has the shape a set expects.
                            E = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.MBR_SOILTYPE, MEC10DataModel.REG_SNRUSRCFG_NUM);
                            DataUnion du2 = new DataUnion();
                            for (int i = 0; i < MEC10DataModel.REG_SNRUSRCFG_NUM; i++)
                            {
                                du2 = new DataUnion();
                                du2.USHORT16_0 = E[i];
                                response.data.Add(du2);
                            }
                            response.errorText = Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        // set soli type
                        case ENUM_COMMAND_MEC10.SET_SOILTYPE:
                            {
                                //保持寄存器起始地址
                                ushort[] nums = new ushort[MEC10DataModel.REG_SNRUSRCFG_NUM];
                                // nums covers the full span and starts zeroed, so a request with
                                // fewer entries writes 0 into the remaining registers. More
                                // entries than the span throws inside the try, and the request is
                                // reported as an error without anything being written.
                                var list = request.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion item = list[i];
                                    nums[i] = item.USHORT16_0;
                                }

                                ushort startAddress = MEC10DataModel.MBR_SOILTYPE;
                                // A single write-multiple-registers call (function 16) covers the
                                // whole span, so the device receives all the values in one frame.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, nums);
                                response.errorText = Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;

                        // get soil calib
                        case ENUM_COMMAND_MEC10.GET_EPCALIBSEG:
                            //保持寄存器起始地址
                            E = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.MBR_VWCUDF_SEG0, MEC10DataModel.MBR_VWCUDF_SEG_NUM);
                            // Segment table of the user-defined calibration: MBR_VWCUDF_SEG_NUM
                            // registers from MBR_VWCUDF_SEG0, each copied as unsigned.
                            DataUnion du3 = new DataUnion();
                            for (int i = 0; i < MEC10DataModel.MBR_VWCUDF_SEG_NUM; i++)
                            {
                                du3 = new DataUnion();
                                du3.USHORT16_0 = (ushort)E[i];
                                response.data.Add(du3);
                            }
                            response.errorText = Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        // set soil calib
                        case ENUM_COMMAND_MEC10.SET_EPCALIBSEG:
                            {
                                //保持寄存器起始地址
                                ushort[] nums = new ushort[MEC10DataModel.MBR_VWCUDF_SEG_NUM];
                                // Same fill rule as SET_SOILTYPE. Missing entries are written as
                                // 0, and the write starts at MBR_VWCUDF_SEG0, the same span
                                // GET_EPCALIBSEG reads.
                                var list = request.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion item = list[i];
                                    nums[i] = item.USHORT16_0;
                                }

                                ushort startAddress = MEC10DataModel.MBR_VWCUDF_SEG0;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, nums);
                                response.errorText = Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;

                        // Coefficient block of the user-defined calibration: MBR_VWCUDF_COFF_NUM
                        // unsigned registers starting at MBR_VWCUDF_COFF00.
                        case ENUM_COMMAND_MEC10.GET_EPCALIBSEGCOFF:
                            //保持寄存器起始地址
                            E = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.MBR_VWCUDF_COFF00, MEC10DataModel.MBR_VWCUDF_COFF_NUM);
                            DataUnion du4 = new DataUnion();
                            for (int i = 0; i < MEC10DataModel.MBR_VWCUDF_COFF_NUM; i++)
                            {
                                du4 = new DataUnion();
                                du4.USHORT16_0 = (ushort)E[i];
                                response.data.Add(du4);
                            }
                            response.errorText = Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;

                        // set soil calib
                        case ENUM_COMMAND_MEC10.SET_EPCALIBSEGCOFF:
                            {
                                //保持寄存器起始地址
                                ushort[] nums = new ushort[MEC10DataModel.MBR_VWCUDF_COFF_NUM];
                                // Same zero-padding fill as the other block writes. The timeout
                                // change that follows applies to this one write only.
                                var list = request.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion item = list[i];
                                    nums[i] = item.USHORT16_0;
                                }
                                // The configured read timeout is saved so it can be put back.
                                // While this write runs, the reply is waited for up to 2000 ms
                                // instead of the configured value.
                                var olddelay1 = master.Transport.ReadTimeout;
                                master.Transport.ReadTimeout = 2000;    //计算串口的sensor确实会慢
                                ushort startAddress = MEC10DataModel.MBR_VWCUDF_COFF00;
                                // The try/finally restores the timeout even when the write throws,
                                // so a failed coefficient write does not leave every later request
                                // on the longer timeout. The exception still propagates to the
                                // outer catch.
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, nums);
                                }
                                finally
                                {
                                    master.Transport.ReadTimeout = olddelay1;
                                }
                                response.errorText = Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        // get temp calib
                        case ENUM_COMMAND_MEC10.GET_TEMPCALIB:
                            //保持寄存器起始地址
                            E = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.REG_ENGCALIB_TEMP, MEC10DataModel.REG_ENGCALIB_TEMPNUM);
                            // Temperature calibration block: REG_ENGCALIB_TEMPNUM unsigned
                            // registers starting at REG_ENGCALIB_TEMP.
                            DataUnion du5 = new DataUnion();
                            for (int i = 0; i < MEC10DataModel.REG_ENGCALIB_TEMPNUM; i++)
                            {
                                du5 = new DataUnion();
                                du5.USHORT16_0 = (ushort)E[i];
                                response.data.Add(du5);
                            }
                            // Unlike the other cases, the success text here is a fixed Chinese
                            // literal rather than a Resources string, so it does not change with
                            // the resource culture.
                            response.errorText = "读取温度校准成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        // set temp calib
                        case ENUM_COMMAND_MEC10.SET_TEMPCALIB:
                            {
                                //保持寄存器起始地址
                                ushort[] nums = new ushort[MEC10DataModel.REG_ENGCALIB_TEMPNUM];
                                // Writes back the span that GET_TEMPCALIB reads, zero-padding
                                // missing entries. The success text is again a fixed literal.
                                var list = request.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion item = list[i];
                                    nums[i] = item.USHORT16_0;
                                }

                                ushort startAddress = MEC10DataModel.REG_ENGCALIB_TEMP;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, nums);
                                response.errorText = "设置温度校准成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;

                        // Reads two registers starting at REG_SNRUSRCFG_AQ0PARAMTYPE. The copy
                        // loop indexes E up to REG_AQPARAMTYPE_NUM, so that constant is bounded by
                        // the two values read.
                        case ENUM_COMMAND_MEC10.GET_AQPARAMTYPE:
                            //保持寄存器起始地址
                            E = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.REG_SNRUSRCFG_AQ0PARAMTYPE, 2);
                            DataUnion du0 = new DataUnion();
                            for (int i = 0; i < MEC10DataModel.REG_AQPARAMTYPE_NUM; i++)
                            {
                                du0 = new DataUnion();
                                du0.USHORT16_0 = (ushort)E[i];
                                response.data.Add(du0);
                            }
                            response.errorText = Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;

                        // Writes exactly two registers from REG_SNRUSRCFG_AQ0PARAMTYPE. With one
                        // entry in data, the second register is written as 0.
                        case ENUM_COMMAND_MEC10.SET_AQPARAMTYPE:
                            {
                                //保持寄存器起始地址
                                ushort[] nums = new ushort[2];
                                var list = request.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion item = list[i];
                                    nums[i] = item.USHORT16_0;
                                }

                                ushort startAddress = MEC10DataModel.REG_SNRUSRCFG_AQ0PARAMTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, nums);
                                response.errorText = Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;

                        // Reads a single register at REG_SNRUSRCFG_AQ2PARAMTYPE. The copy is
                        // bounded the same way: REG_AQPARAMTYPE_NUM2 can use only the one value
                        // read.
                        case ENUM_COMMAND_MEC10.GET_AQPARAMTYPE2:
                            //保持寄存器起始地址
                            E = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.REG_SNRUSRCFG_AQ2PARAMTYPE, 1);
                            DataUnion du01 = new DataUnion();
                            for (int i = 0; i < MEC10DataModel.REG_AQPARAMTYPE_NUM2; i++)
                            {
                                du01 = new DataUnion();
                                du01.USHORT16_0 = (ushort)E[i];
                                response.data.Add(du01);
                            }
                            response.errorText = Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;

                        // One-register write done through write-multiple. An empty data list
                        // writes 0, and more than one entry throws inside the try.
                        case ENUM_COMMAND_MEC10.SET_AQPARAMTYPE2:
                            {
                                //保持寄存器起始地址
                                ushort[] nums = new ushort[1];
                                var list = request.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion item = list[i];
                                    nums[i] = item.USHORT16_0;
                                }

                                ushort startAddress = MEC10DataModel.REG_SNRUSRCFG_AQ2PARAMTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, nums);
                                response.errorText = Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;

                        // Factory raw measurement block: MBR_FACTORYMEAS_NUM unsigned registers
                        // starting at MBR_FACTORYMEAS_MSFACTORYRAWAD. This switch has no matching
                        // set case.
                        case ENUM_COMMAND_MEC10.GET_FACTORYRAWAD:
                            //保持寄存器起始地址
                            E = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD, MEC10DataModel.MBR_FACTORYMEAS_NUM);
                            DataUnion du1 = new DataUnion();
                            for (int i = 0; i < MEC10DataModel.MBR_FACTORYMEAS_NUM; i++)
                            {
                                du1 = new DataUnion();
                                du1.USHORT16_0 = (ushort)E[i];
                                response.data.Add(du1);
                            }
                            response.errorText = Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;

                        // EC calibration block: REG_ECCALIB_ECNUM registers starting at
                        // REG_ECCALIB_EC0.
                        case ENUM_COMMAND_MEC10.GET_ECCALIB:
                            //保持寄存器起始地址
                            E = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.REG_ECCALIB_EC0, MEC10DataModel.REG_ECCALIB_ECNUM);
                            DataUnion du8 = new DataUnion();
                            // The loop runs over E.Length rather than the constant, so the
                            // response holds exactly as many values as the master returned.
                            for (int i = 0; i < E.Length; i++)
                            {
                                du8 = new DataUnion();
                                du8.USHORT16_0 = (ushort)E[i];
                                response.data.Add(du8);
                            }
                            response.errorText = Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        // Writes one EC calibration register per request. request.channel selects
                        // the offset from REG_ECCALIB_EC0, and only the first data value is sent.
                        case ENUM_COMMAND_MEC10.SET_ECCALIB:
                            {
                                //保持寄存器起始地址
                                ushort[] nums = new ushort[1];
                                int sent = request.channel;
                                var list = request.data;
                                // nums has one slot, so data may hold at most one entry. More
                                // entries throw here and come back as an error response, and an
                                // empty list sends 0.
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion item = list[i];
                                    nums[i] = item.USHORT16_0;
                                }

                                // For example, channel 3 targets REG_ECCALIB_EC0 + 3, which is the
                                // fourth value GET_ECCALIB returns.
                                ushort startAddress = (ushort)(MEC10DataModel.REG_ECCALIB_EC0 + sent);
                                // Uses write-single-register (function 06) rather than the
                                // write-multiple call most set cases here use.
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, startAddress, nums[0]);
                                response.errorText = Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;



                        // Air calibration point: one register at MBR_ENGCALIB_AIR, copied as
                        // unsigned.
                        case ENUM_COMMAND_MEC10.GET_ENGCALIBAIR:
                            //保持寄存器起始地址
                            E = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.MBR_ENGCALIB_AIR, 1);
                            DataUnion du11 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                du11 = new DataUnion();
                                du11.USHORT16_0 = (ushort)E[i];
                                response.data.Add(du11);
                            }
                            response.errorText = Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        // Writes the single air register. Only data[0] fits the one-element array,
                        // and an empty list writes 0.
                        case ENUM_COMMAND_MEC10.SET_ENGCALIBAIR:
                            {
                                //保持寄存器起始地址
                                ushort[] nums = new ushort[1];
                                var list = request.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion item = list[i];
                                    nums[i] = item.USHORT16_0;
                                }

                                ushort startAddress = (ushort)MEC10DataModel.MBR_ENGCALIB_AIR;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, nums);
                                response.errorText = Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;

                        // Water calibration point, read as one unsigned register in the same way
                        // as the air point.
                        case ENUM_COMMAND_MEC10.GET_ENGCALIBWATER:
                            //保持寄存器起始地址
                            E = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.MBR_ENGCALIB_WATER, 1);
                            DataUnion du12 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                du12 = new DataUnion();
                                du12.USHORT16_0 = (ushort)E[i];
                                response.data.Add(du12);
                            }
                            response.errorText = Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        // Single-register write of the water point. It writes 0 when data is
                        // empty.
                        case ENUM_COMMAND_MEC10.SET_ENGCALIBWATER:
                            {
                                //保持寄存器起始地址
                                ushort[] nums = new ushort[1];
                                var list = request.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion item = list[i];
                                    nums[i] = item.USHORT16_0;
                                }

                                ushort startAddress = (ushort)MEC10DataModel.MBR_ENGCALIB_WATER;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, nums);
                                response.errorText = Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;


                        // Sensor type selector: one register at MBR_SENSORDEF_SENSORTYPE.
                        case ENUM_COMMAND_MEC10.GET_SENSORTYPE:
                            //保持寄存器起始地址
                            E = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.MBR_SENSORDEF_SENSORTYPE, 1);
                            DataUnion du13 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                du13 = new DataUnion();
                                du13.USHORT16_0 = (ushort)E[i];
                                response.data.Add(du13);
                            }
                            response.errorText = Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        // Writes the sensor type register with a write-multiple of length one, the
                        // same pattern as the other one-register settings in this block.
                        case ENUM_COMMAND_MEC10.SET_SENSORTYPE:
                            {
                                //保持寄存器起始地址
                                ushort[] nums = new ushort[1];
                                var list = request.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion item = list[i];
                                    nums[i] = item.USHORT16_0;
                                }

                                ushort startAddress = (ushort)MEC10DataModel.MBR_SENSORDEF_SENSORTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, nums);
                                response.errorText = Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;

                        // MBR_SENSORDEF_OUTPUTTYPE
                        case ENUM_COMMAND_MEC10.GET_OUTPUTTYPE:
                            //保持寄存器起始地址
                            E = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);
                            // Output type: one register at MBR_SENSORDEF_OUTPUTTYPE, read as
                            // unsigned.
                            DataUnion du14 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                du14 = new DataUnion();
                                du14.USHORT16_0 = (ushort)E[i];
                                response.data.Add(du14);
                            }
                            response.errorText = Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        // Output type write, using the same one-register pattern and the
                        // zero-when-empty rule.
                        case ENUM_COMMAND_MEC10.SET_OUTPUTTYPE:
                            {
                                //保持寄存器起始地址
                                ushort[] nums = new ushort[1];
                                var list = request.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion item = list[i];
                                    nums[i] = item.USHORT16_0;
                                }

                                ushort startAddress = (ushort)MEC10DataModel.MBR_SENSORDEF_OUTPUTTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, nums);
                                response.errorText = Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;

                        // MBR_SENSORDEF_MSUPPERRANGE
                        case ENUM_COMMAND_MEC10.GET_MSUPPERRANGE:
                            //保持寄存器起始地址
                            E = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.MBR_SENSORDEF_MSUPPERRANGE, 1);
                            // One unsigned register at MBR_SENSORDEF_MSUPPERRANGE.
                            DataUnion du15 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                du15 = new DataUnion();
                                du15.USHORT16_0 = (ushort)E[i];
                                response.data.Add(du15);
                            }
                            response.errorText = Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        // Write counterpart of the read above. The value sent is the unsigned
                        // USHORT16_0 view of data[0].
                        case ENUM_COMMAND_MEC10.SET_MSUPPERRANGE:
                            {
                                //保持寄存器起始地址
                                ushort[] nums = new ushort[1];
                                var list = request.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion item = list[i];
                                    nums[i] = item.USHORT16_0;
                                }

                                ushort startAddress = (ushort)MEC10DataModel.MBR_SENSORDEF_MSUPPERRANGE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, nums);
                                response.errorText = Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;


                        // One unsigned register at MBR_SENSORDEF_ECUPPERRANGE.
                        case ENUM_COMMAND_MEC10.GET_ECUPPERRANGE:
                            //保持寄存器起始地址
                            E = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.MBR_SENSORDEF_ECUPPERRANGE, 1);
                            DataUnion du16 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                du16 = new DataUnion();
                                du16.USHORT16_0 = (ushort)E[i];
                                response.data.Add(du16);
                            }
                            response.errorText = Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        // Write counterpart. This and the other one-register sets use the
                        // configured transport timeouts unchanged.
                        case ENUM_COMMAND_MEC10.SET_ECUPPERRANGE:
                            {
                                //保持寄存器起始地址
                                ushort[] nums = new ushort[1];
                                var list = request.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion item = list[i];
                                    nums[i] = item.USHORT16_0;
                                }

                                ushort startAddress = (ushort)MEC10DataModel.MBR_SENSORDEF_ECUPPERRANGE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, nums);
                                response.errorText = Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        // One register at MBR_SENSORDEF_VWCECCOMPENSATE, copied as unsigned.
                        case ENUM_COMMAND_MEC10.GET_VWCECCOMPENSATE:
                            //保持寄存器起始地址
                            E = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.MBR_SENSORDEF_VWCECCOMPENSATE, 1);
                            DataUnion du17 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                du17 = new DataUnion();
                                du17.USHORT16_0 = (ushort)E[i];
                                response.data.Add(du17);
                            }
                            response.errorText = Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        // Write counterpart. An empty data list writes 0.
                        case ENUM_COMMAND_MEC10.SET_VWCECCOMPENSATE:
                            {
                                //保持寄存器起始地址
                                ushort[] nums = new ushort[1];
                                var list = request.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion item = list[i];
                                    nums[i] = item.USHORT16_0;
                                }

                                ushort startAddress = (ushort)MEC10DataModel.MBR_SENSORDEF_VWCECCOMPENSATE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, nums);
                                response.errorText = Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;

                        // One register at MBR_SENSORDEF_TEMPSENSORSEL.
                        case ENUM_COMMAND_MEC10.GET_TEMPSENSORSEL:
                            //保持寄存器起始地址
                            E = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.MBR_SENSORDEF_TEMPSENSORSEL, 1);
                            DataUnion du18 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                du18 = new DataUnion();
                                du18.USHORT16_0 = (ushort)E[i];
                                response.data.Add(du18);
                            }
                            response.errorText = Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        // Write counterpart for the register at MBR_SENSORDEF_TEMPSENSORSEL.
                        case ENUM_COMMAND_MEC10.SET_TEMPSENSORSEL:
                            {
                                //保持寄存器起始地址
                                ushort[] nums = new ushort[1];
                                var list = request.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion item = list[i];
                                    nums[i] = item.USHORT16_0;
                                }

                                ushort startAddress = (ushort)MEC10DataModel.MBR_SENSORDEF_TEMPSENSORSEL;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, nums);
                                response.errorText = Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        // The device's serial settings block: MBR_USART_NUM registers starting at
                        // MBR_USART_ADDRESS. Like the live readings, the values are stored in the
                        // signed 16-bit view.
                        case ENUM_COMMAND_MEC10.GET_USART:
                            //保持寄存器起始地址
                            E = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.MBR_USART_ADDRESS, MEC10DataModel.MBR_USART_NUM);
                            for (int i = 0; i < MEC10DataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion du19 = new DataUnion();
                                du19.SHORT16_0 = (short)E[i];
                                response.data.Add(du19);
                            }
                            response.errorText = Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        // Unlike most set cases, the loop runs to MBR_USART_NUM rather than
                        // list.Count. data must therefore hold at least that many entries; a
                        // shorter list throws before anything is written, and an error response is
                        // returned.
                        case ENUM_COMMAND_MEC10.SET_USART:
                            {
                                //保持寄存器起始地址
                                ushort[] nums = new ushort[MEC10DataModel.MBR_USART_NUM];
                                var list = request.data;
                                for (int i = 0; i < MEC10DataModel.MBR_USART_NUM; i++)
                                {
                                    DataUnion item = list[i];
                                    nums[i] = item.USHORT16_0;
                                }

                                ushort startAddress = (ushort)MEC10DataModel.MBR_USART_ADDRESS;
                                // Both timeouts are saved and set to 1000 ms for this write only.
                                var oldw = master.Transport.WriteTimeout;
                                var oldr = master.Transport.ReadTimeout;

                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;

                                // The finally restores both timeouts whether or not the write
                                // succeeds. Later requests still use the serial settings DoWork
                                // opened the port with, because the port is never reconfigured in
                                // this loop.
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, nums);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = oldw;
                                    master.Transport.ReadTimeout = oldr;
                                }

                                response.errorText = Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        // Device name and version block: MBR_DEVICE_NAMEVERSION_NUM registers
                        // starting at MBR_DEVICE_MODULENAME1, stored as signed values with no text
                        // conversion here.
                        case ENUM_COMMAND_MEC10.GET_DEVICE_NAMEVERSION:
                            //保持寄存器起始地址
                            E = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.MBR_DEVICE_MODULENAME1, MEC10DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            for (int i = 0; i < MEC10DataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                            {
                                DataUnion du20 = new DataUnion();
                                du20.SHORT16_0 = (short)E[i];
                                response.data.Add(du20);
                            }
                            response.errorText = Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        // Module info block: MBR_D_MODINFO_NUM signed values starting at
                        // MBR_D_MODINFO_YYYY.
                        case ENUM_COMMAND_MEC10.GET_MODINFO:
                            //保持寄存器起始地址
                            E = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.MBR_D_MODINFO_YYYY, MEC10DataModel.MBR_D_MODINFO_NUM);
                            for (int i = 0; i < MEC10DataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion du20 = new DataUnion();
                                du20.SHORT16_0 = (short)E[i];
                                response.data.Add(du20);
                            }
                            response.errorText = Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        // As with SET_USART, data must hold MBR_D_MODINFO_NUM entries, and the
                        // write runs with 1000 ms timeouts that are restored afterwards.
                        case ENUM_COMMAND_MEC10.SET_MODINFO:
                            {
                                //保持寄存器起始地址
                                ushort[] nums = new ushort[MEC10DataModel.MBR_D_MODINFO_NUM];
                                var list = request.data;
                                for (int i = 0; i < MEC10DataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    DataUnion item = list[i];
                                    nums[i] = item.USHORT16_0;
                                }

                                ushort startAddress = (ushort)MEC10DataModel.MBR_D_MODINFO_YYYY;
                                var oldw = master.Transport.WriteTimeout;
                                var oldr = master.Transport.ReadTimeout;

                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;

                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, nums);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = oldw;
                                    master.Transport.ReadTimeout = oldr;
                                }

                                response.errorText = Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;

                        // Writes MBR_D_DEBUGENABLE_PASSWORD_NUM registers starting at
                        // MBR_D_DEBUGENABLE_PASSWORD1, with the zero-padding rule. This switch has
                        // no read case for this block.
                        case ENUM_COMMAND_MEC10.SET_DEBUGENABLE_PASSWORD:
                            {
                                //保持寄存器起始地址
                                ushort[] nums = new ushort[MEC10DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                                var list = request.data;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    DataUnion item = list[i];
                                    nums[i] = item.USHORT16_0;
                                }

                                ushort startAddress = (ushort)MEC10DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, nums);
                                response.errorText = Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;

                        // get dacidx calib
                        case ENUM_COMMAND_MEC10.GET_DACCALIB:
                            //保持寄存器起始地址
                            E = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.MBR_DACCALIBIDX_VLOT, MEC10DataModel.MBR_DACCALIBIDX_NUM);
                            // Reads MBR_DACCALIBIDX_NUM unsigned registers starting at
                            // MBR_DACCALIBIDX_VLOT.
                            DataUnion du5x = new DataUnion();
                            for (int i = 0; i < MEC10DataModel.MBR_DACCALIBIDX_NUM; i++)
                            {
                                du5x = new DataUnion();
                                du5x.USHORT16_0 = (ushort)E[i];
                                response.data.Add(du5x);
                            }
                            response.errorText = Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;

                        // get dacidx2 calib
                        case ENUM_COMMAND_MEC10.GET_DACCALIB2:
                            //保持寄存器起始地址
                            E = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.MBR_DACCALIBIDX_VLOC, MEC10DataModel.MBR_DACCALIBIDX_NUM2);
                            // Second DAC block: MBR_DACCALIBIDX_NUM2 unsigned registers starting
                            // at MBR_DACCALIBIDX_VLOC.
                            DataUnion du5x2 = new DataUnion();
                            for (int i = 0; i < MEC10DataModel.MBR_DACCALIBIDX_NUM2; i++)
                            {
                                du5x2 = new DataUnion();
                                du5x2.USHORT16_0 = (ushort)E[i];
                                response.data.Add(du5x2);
                            }
                            response.errorText = Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;

                        // set dacidx calib
                        case ENUM_COMMAND_MEC10.SET_DACCALIB:
                            {
                                //保持寄存器起始地址
                                ushort sent;
                                // The caller picks the target register through
                                // request.startReference, so this one command can write any single
                                // holding register it names. data must hold at least one entry, or
                                // list[0] throws and the request is reported as failed.
                                var list = request.data;
                                sent = list[0].USHORT16_0;

                                // startReference is cast to ushort, so only its low 16 bits form
                                // the register address.
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, (ushort)request.startReference, sent);
                                response.errorText = Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;

                        // get dac mode calib
                        case ENUM_COMMAND_MEC10.GET_DACMODE:
                            //保持寄存器起始地址
                            E = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.MBR_DACMODE, MEC10DataModel.MBR_DACMODE_NUM);
                            // Reads MBR_DACMODE_NUM unsigned registers starting at MBR_DACMODE.
                            DataUnion du5x3 = new DataUnion();
                            for (int i = 0; i < MEC10DataModel.MBR_DACMODE_NUM; i++)
                            {
                                du5x3 = new DataUnion();
                                du5x3.USHORT16_0 = (ushort)E[i];
                                response.data.Add(du5x3);
                            }
                            response.errorText = Resources.INFO_READ_SUCCESS;
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;

                        // set dac mode calib
                        case ENUM_COMMAND_MEC10.SET_DACMODE:
                            {
                                //保持寄存器起始地址
                                ushort sent;
                                var list = request.data;
                                sent = list[0].USHORT16_0;

                                // Writes only the first register at MBR_DACMODE, whatever
                                // MBR_DACMODE_NUM is. Any further data entries are ignored.
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, (ushort)MEC10DataModel.MBR_DACMODE, sent);
                                response.errorText = Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                    }
                }
                catch (TimeoutException te)
                {
                    // Timeouts that remain after the transport's retries end up here. errorCode
                    // stays at -1, and the message is sent prefixed with a space.
                    response.errorText = " " + te.Message;
                    OnMessageSend(this, new MessageEventArgs(response));
                }
                catch (Exception ex)
                {
                    // Every other failure gets the same -1 response. That includes Modbus slave
                    // exceptions, index errors from data lists of the wrong length, and exceptions
                    // thrown by MessageSend handlers. The loop then carries on with the next
                    // request.
                    response.errorText = " " + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(response));
                }
            }

            // Reached only after RequestStop, because every exception inside the try is caught.
            // Requests still left in either list are not sent.
            port.Close();
        }

        /// <summary>
        /// Only sets the flag and returns at once. It does not wait for DoWork to finish or for the
        /// port to close.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }

        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        /// <summary>
        /// Raised on the thread running DoWork for each finished request. Handlers that touch UI
        /// controls must marshal to the UI thread themselves.
        /// </summary>
        public event MessageEventHandler MessageSend;


        /// <summary>
        /// The null check skips the call when no handler is attached. A response produced while
        /// nobody is subscribed is dropped, not buffered.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        }
    }
}
