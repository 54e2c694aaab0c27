/*
 * Runs a Modbus RTU master over a serial port and turns queued requests into holding-register
 * reads and writes against one device. Each outcome is reported through the MessageSend event.
 * Other threads add work through AddUserRequest, whose entries are sent once in arrival order, and
 * AddCommonRequest, whose entries stay queued and are cycled through whenever no user request is
 * waiting. DoWork owns the port and the master for its whole run: it opens the port from the
 * device parameters, loops until RequestStop sets the shared stop flag, and closes the port on the
 * way out. The two request lists are the state shared between threads, and each is guarded by its
 * own SyncRoot lock. Each response carries the request's command, a status code and any register
 * values wrapped as DataUnion items.
 */
using Com.DrasaRen.SensorOneSet.Common;
using Modbus.Device;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;

namespace Com.DrasaRen.SensorOneSet.GUI.MEC20
{
    /// <summary>
    /// One instance serves one device connection. The expected order is: construct it, subscribe to
    /// MessageSend, run DoWork on a thread other than the UI thread (DoWork blocks until stopped),
    /// queue requests, then call RequestStop to end the loop.
    /// </summary>
    public class CommSrviceMEC20
    {
        public Thread sendthread;
        //用到volatile类型修饰，有两个目的：1、多线程资源共享   2、防止编译器对代码进行优化
        private volatile bool _shouldStop;
        /// <summary>
        /// Supplies the port name, framing, timeout, retry count and slave address. DoWork applies
        /// the port settings once at start, but reads modbusAddress again for every request.
        /// </summary>
        private DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// Entries are removed as they are taken, so each user request is sent exactly once. The
        /// same request added twice is sent twice.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();	//用户请求队列
        /// <summary>
        /// Entries are never removed anywhere in this class, so each one is sent again on every
        /// cycle. AddCommonRequest keeps at most one entry per command value.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();	//通用请求队列

        /// <summary>
        /// Only stores the parameters. No port is opened until DoWork runs, so queuing requests
        /// before that is allowed; they wait in the lists.
        /// </summary>
        public CommSrviceMEC20(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// 本函数用于UI线程往COMM Service服务线程中添加新的通讯请求
        /// </summary>
        /// <param name="commRequest"></param>
        public void AddUserRequest(CommRequest commRequest)
        {
            // Locks the same SyncRoot object that DoWork locks when taking a user request, so an
            // add never overlaps a removal on the worker thread.
            lock (((ICollection)listUserRequest).SyncRoot)
            {
                // There is no duplicate check here, unlike AddCommonRequest, so every call queues
                // one more send.
                listUserRequest.Add(commRequest);
            }
        }

        /// <summary>
        /// Adds a request to the polling set that DoWork sends repeatedly whenever no user request
        /// is pending. The first request for a given command wins; a later one with the same
        /// command is dropped even if its data or channel differ.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            //修改对请求代表的Command状态进行判定。如果该Command已在队列中，则忽略该请求。
            lock (((ICollection)listCommonRequest).SyncRoot)
            {
                // Matches only on the command field. For example, with a GET_MEASVALUE request
                // already queued, a second GET_MEASVALUE request is not added.
                IList<CommRequest> findlist = listCommonRequest.Where(p => p.command == commRequest.command).ToList() as IList<CommRequest>;
                if (findlist == null || findlist.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }

        //定义委托
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        //定义事件
        public event MessageEventHandler MessageSend;
        //触发事件
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            // Handlers run synchronously on whichever thread calls this. Every call in this class
            // comes from the DoWork thread, so a UI handler must marshal back to its own thread
            // before touching controls, and a slow handler delays the next request.
            if (MessageSend != null)
                MessageSend(sender, e);
        }

        /// <summary>
        /// Serves one request per loop pass until RequestStop is called. The port and master live
        /// only in locals here, so requests can be sent only while this method runs.
        /// </summary>
        public void DoWork()
        {
            SerialPort port = null;
            // Port settings are copied once here, so later changes to the port fields of
            // deviceCommParams do not reach the open port.
            port = new SerialPort(deviceCommParams.commPort);
            port.BaudRate = deviceCommParams.commBaudrate;
            port.DataBits = deviceCommParams.commDatabits;
            port.Parity = deviceCommParams.commParity;
            port.StopBits = deviceCommParams.commStopbits;
            // If Open throws, for example because the port is missing or already in use, the
            // exception leaves DoWork before the loop starts and no response event is raised.
            port.Open();

            // Every read and write below goes through this one master, using RTU framing over the
            // opened port.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(port);
            // ReadTimeout and Retries together set how long a silent device blocks the loop.
            // Several cases below raise or lower the timeout for one write and then restore it.
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            master.Transport.Retries = deviceCommParams.commRetryCount;
            // Fixed pause between retries of a failed transaction, independent of the configured
            // parameters.
            master.Transport.WaitToRetryMilliseconds = 50;

            // Position of the next common request to send. It lives across loop passes so that
            // polling rotates through the common list instead of restarting at its first entry
            // each time.
            int commonRequestIndex = 0;
            try
            {
            while (!_shouldStop)
            {
                try
                {
                    ushort[] reg = null;
                    // Starts as null on every pass so the checks below can tell whether a user
                    // request was found.
                    CommRequest request = null;	//本次待处理的请求
                    //优先处理用户请求
                    lock (((ICollection)listUserRequest).SyncRoot)
                    {
                        // User requests take priority: while any are queued, common requests are
                        // not sent at all.
                        if (listUserRequest.Count > 0)
                        {
                            // Takes the oldest entry first. Reading and removing inside one lock
                            // keeps the entry from being seen twice.
                            request = listUserRequest[0];
                            listUserRequest.RemoveAt(0);
                        }
                    }
                    // The common list is consulted only when no user request was taken on this
                    // pass.
                    if (request == null)
                    {
                        //若不存在用户请求，则读取普通请求列表
                        lock (((ICollection)listCommonRequest).SyncRoot)
                        {
                            // An empty common list leaves request null and leaves the index
                            // unchanged.
                            if (listCommonRequest.Count > 0)
                            {
                                // Round robin: with three common requests the index goes 0, 1, 2,
                                // then wraps to 0 after the third is taken, so each one is sent in
                                // turn. The list only grows, so the stored index stays within
                                // range.
                                request = listCommonRequest[commonRequestIndex++];
                                if (commonRequestIndex >= listCommonRequest.Count)
                                {
                                    commonRequestIndex = 0;
                                }
                            }
                        }
                    }

                    // With both queues empty there is nothing to send on this pass.
                    if (request == null)
                    {
                        // The idle wait keeps the loop from spinning while both lists are empty. A
                        // stop request is noticed within about this delay.
                        Thread.Sleep(100);
                        continue;
                    }

                    //取配置列表中的第一条配置请求来处理，若无用户请求则循环请求
                    CommResponse response = new CommResponse();
                    // Echoing the command lets a MessageSend handler tell which request this
                    // response answers.
                    response.command = request.command;
                    // -1 remains as the failure marker when a Modbus call throws. Each successful
                    // case sets it to 0 just before raising the event.
                    response.errorCode = -1;  //先不返回，添加request中的属性
                    try
                    {
                        // Each case maps one command to a fixed register block. GET cases read the
                        // block and add one DataUnion per register to response.data, in register
                        // order. SET cases copy request.data into a ushort array and write it. A
                        // command without a case falls to default and raises no event.
                        switch ((ENUM_COMMAND_MEC20)request.command)
                        {
                            case ENUM_COMMAND_MEC20.GET_MEASVALUE:
                                // The byte cast of modbusAddress is unchecked, so an address above
                                // 255 wraps; for example, 300 becomes 44.
                                reg = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_MEASVALUE_CHN0, MEC20DataModel.CHANNEL_TOTALNUM_SNRINPUT);
                                DataUnion temp_data;
                                temp_data = new DataUnion();
                                // Adds one item per input channel, in channel order starting at
                                // MBR_MEASVALUE_CHN0.
                                for (int ii = 0; ii < MEC20DataModel.CHANNEL_TOTALNUM_SNRINPUT; ii++)
                                {
                                    temp_data = new DataUnion();
                                    // Values are stored signed, so a raw register value of 65535
                                    // reaches the handler as -1. Most other GET cases keep the
                                    // unsigned value.
                                    temp_data.SHORT16_0 = (short)(reg[ii]);
                                    response.data.Add(temp_data);
                                }

                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                // Raised only after the read succeeded. A throwing read jumps to
                                // the catch blocks below with errorCode still -1.
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            case ENUM_COMMAND_MEC20.GET_SOILTYPE:
                                // Reads REG_SNRUSRCFG_NUM registers starting at MBR_SOILTYPE.
                                // SET_SOILTYPE writes back the same block.
                                reg = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_SOILTYPE, MEC20DataModel.REG_SNRUSRCFG_NUM);
                                DataUnion data1;
                                data1 = new DataUnion();
                                for (int ii = 0; ii < MEC20DataModel.REG_SNRUSRCFG_NUM; ii++)
                                {
                                    data1 = new DataUnion();
                                    // The raw unsigned register value is passed on with no scaling
                                    // applied here.
                                    data1.USHORT16_0 = (reg[ii]);
                                    response.data.Add(data1);
                                }

                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            case ENUM_COMMAND_MEC20.SET_SOILTYPE:
                                // The array length is fixed by the register block. Fewer data
                                // items leave the remaining registers written as 0. More items
                                // make the copy throw IndexOutOfRangeException, which the general
                                // catch reports with errorCode -1.
                                ushort[] value = new ushort[MEC20DataModel.REG_SNRUSRCFG_NUM];
                                IList<DataUnion> listData = request.data;
                                // The loop bound is the caller's item count, so the caller decides
                                // how many leading registers of the block get real data.
                                for (int ii = 0; ii < listData.Count; ii++)
                                {
                                    DataUnion u = listData[ii];
                                    value[ii] = u.USHORT16_0;
                                }
                                ushort start_ref = MEC20DataModel.MBR_SOILTYPE;
                                // One multiple-register write covers the whole block, so every
                                // register in it is overwritten, including any left at 0.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, start_ref, value);

                                response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            case ENUM_COMMAND_MEC20.GET_EPCALIBSEG:
                                // Reads MBR_VWCUDF_SEG_NUM registers from MBR_VWCUDF_SEG0. That
                                // count is also the array size SET_EPCALIBSEG writes back.
                                reg = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_VWCUDF_SEG0, MEC20DataModel.MBR_VWCUDF_SEG_NUM);
                                DataUnion data2;
                                data2 = new DataUnion();
                                for (int ii = 0; ii < MEC20DataModel.MBR_VWCUDF_SEG_NUM; ii++)
                                {
                                    data2 = new DataUnion();
                                    data2.USHORT16_0 = (reg[ii]);
                                    response.data.Add(data2);
                                }

                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            case ENUM_COMMAND_MEC20.SET_EPCALIBSEG:
                                // Reuses the value, listData and start_ref locals declared in the
                                // SET_SOILTYPE case. C# switch sections share one scope, and each
                                // case assigns these locals before using them.
                                value = new ushort[MEC20DataModel.MBR_VWCUDF_SEG_NUM];
                                listData = request.data;
                                for (int ii = 0; ii < listData.Count; ii++)
                                {
                                    DataUnion u = listData[ii];
                                    value[ii] = u.USHORT16_0;
                                }
                                start_ref = MEC20DataModel.MBR_VWCUDF_SEG0;
                                // Same fill rule as SET_SOILTYPE: unset trailing registers go out
                                // as 0.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, start_ref, value);

                                response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            case ENUM_COMMAND_MEC20.GET_EPCALIBSEGCOFF:
                                // Reads MBR_VWCUDF_COFF_NUM coefficient registers from
                                // MBR_VWCUDF_COFF00 as unsigned values.
                                reg = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_VWCUDF_COFF00, MEC20DataModel.MBR_VWCUDF_COFF_NUM);
                                DataUnion data3;
                                data3 = new DataUnion();
                                for (int ii = 0; ii < MEC20DataModel.MBR_VWCUDF_COFF_NUM; ii++)
                                {
                                    data3 = new DataUnion();
                                    data3.USHORT16_0 = (reg[ii]);
                                    response.data.Add(data3);
                                }

                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            case ENUM_COMMAND_MEC20.SET_EPCALIBSEGCOFF:
                                // The array is sized to the coefficient block; extra data items
                                // overflow it and are reported through the general catch.
                                value = new ushort[MEC20DataModel.MBR_VWCUDF_COFF_NUM];
                                listData = request.data;
                                for (int ii = 0; ii < listData.Count; ii++)
                                {
                                    DataUnion u = listData[ii];
                                    value[ii] = u.USHORT16_0;
                                }

                                //将写入的TimeOut临时变为2s
                                int timeout = master.Transport.ReadTimeout;
                                master.Transport.ReadTimeout = 2000;
                                start_ref = MEC20DataModel.MBR_VWCUDF_COFF00;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, start_ref, value);
                                }
                                finally
                                {
                                    // Runs even when the write throws, before the exception
                                    // reaches the catch blocks. The error response is therefore
                                    // sent with the normal timeout already back in place.
                                    master.Transport.ReadTimeout = timeout;
                                }

                                response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            case ENUM_COMMAND_MEC20.GET_TEMPCALIB:
                                // Reads REG_ENGCALIB_TEMPNUM registers from REG_ENGCALIB_TEMP.
                                // SET_TEMPCALIB writes the same block.
                                reg = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.REG_ENGCALIB_TEMP, MEC20DataModel.REG_ENGCALIB_TEMPNUM);
                                DataUnion data4;
                                data4 = new DataUnion();
                                for (int ii = 0; ii < MEC20DataModel.REG_ENGCALIB_TEMPNUM; ii++)
                                {
                                    data4 = new DataUnion();
                                    data4.USHORT16_0 = (reg[ii]);
                                    response.data.Add(data4);
                                }

                                // Unlike most cases, the success text here is a literal string
                                // rather than a Properties.Resources entry.
                                response.errorText = "读取温度校准成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            case ENUM_COMMAND_MEC20.SET_TEMPCALIB:
                                value = new ushort[MEC20DataModel.REG_ENGCALIB_TEMPNUM];
                                listData = request.data;
                                for (int ii = 0; ii < listData.Count; ii++)
                                {
                                    DataUnion u = listData[ii];
                                    value[ii] = u.USHORT16_0;
                                }
                                // Written with the configured timeout, unlike the coefficient
                                // write above, which temporarily raises it.
                                start_ref = MEC20DataModel.REG_ENGCALIB_TEMP;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, start_ref, value);

                                response.errorText = "设置温度校准成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            case ENUM_COMMAND_MEC20.GET_AQPARAMTYPE:
                                reg = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.REG_SNRUSRCFG_AQ0PARAMTYPE, 2);
                                DataUnion data6;
                                data6 = new DataUnion();
                                for (int ii = 0; ii < MEC20DataModel.REG_AQPARAMTYPE_NUM; ii++)
                                {
                                    data6 = new DataUnion();
                                    data6.USHORT16_0 = (reg[ii]);
                                    response.data.Add(data6);
                                }

                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            case ENUM_COMMAND_MEC20.SET_AQPARAMTYPE:
                                // Two registers are written starting at
                                // REG_SNRUSRCFG_AQ0PARAMTYPE. A third data item would overflow the
                                // array and be reported as an error.
                                value = new ushort[2];
                                listData = request.data;
                                for (int ii = 0; ii < listData.Count; ii++)
                                {
                                    DataUnion u = listData[ii];
                                    value[ii] = u.USHORT16_0;
                                }
                                start_ref = MEC20DataModel.REG_SNRUSRCFG_AQ0PARAMTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, start_ref, value);

                                response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            case ENUM_COMMAND_MEC20.GET_FACTORYRAWAD:
                                // Reads MBR_FACTORYMEAS_NUM registers from
                                // MBR_FACTORYMEAS_MSFACTORYRAWAD. There is no matching SET case.
                                reg = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD, MEC20DataModel.MBR_FACTORYMEAS_NUM);
                                DataUnion data7;
                                data7 = new DataUnion();
                                for (int ii = 0; ii < MEC20DataModel.MBR_FACTORYMEAS_NUM; ii++)
                                {
                                    data7 = new DataUnion();
                                    data7.USHORT16_0 = (reg[ii]);
                                    response.data.Add(data7);
                                }

                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            case ENUM_COMMAND_MEC20.GET_ECCALIB:
                                reg = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.REG_ECCALIB_EC0, MEC20DataModel.REG_ECCALIB_ECNUM);
                                DataUnion data9;
                                data9 = new DataUnion();
                                // The loop runs over the array the master returned rather than a
                                // constant, so the item count follows the reply.
                                for (int ii = 0; ii < reg.Length; ii++)
                                {
                                    data9 = new DataUnion();
                                    data9.USHORT16_0 = (reg[ii]);
                                    response.data.Add(data9);
                                }

                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            case ENUM_COMMAND_MEC20.SET_ECCALIB:
                                value = new ushort[1];
                                // channel selects which single register of the EC calibration
                                // block is written.
                                int index = request.channel;
                                listData = request.data;
                                for (int ii = 0; ii < listData.Count; ii++)
                                {
                                    DataUnion u = listData[ii];
                                    value[ii] = u.USHORT16_0;
                                }
                                // Offset from the block start: channel 2 writes register
                                // REG_ECCALIB_EC0 + 2. The sum is cast to ushort, so it wraps past
                                // 65535.
                                start_ref = (ushort)(MEC20DataModel.REG_ECCALIB_EC0 + index);
                                // A single-register write, so only value[0] is sent. A second data
                                // item would already have thrown in the copy loop above.
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, start_ref, value[0]);

                                response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            case ENUM_COMMAND_MEC20.GET_ENGCALIBAIR:
                                // Single-register reads like this one add exactly one item to
                                // response.data.
                                reg = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_ENGCALIB_AIR, 1);
                                DataUnion data12;
                                data12 = new DataUnion();
                                for (int ii = 0; ii < 1; ii++)
                                {
                                    data12 = new DataUnion();
                                    data12.USHORT16_0 = (reg[ii]);
                                    response.data.Add(data12);
                                }

                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            case ENUM_COMMAND_MEC20.SET_ENGCALIBAIR:
                                value = new ushort[1];
                                listData = request.data;
                                for (int ii = 0; ii < listData.Count; ii++)
                                {
                                    DataUnion u = listData[ii];
                                    value[ii] = u.USHORT16_0;
                                }
                                start_ref = MEC20DataModel.MBR_ENGCALIB_AIR;
                                // A one-element array still goes out as a multiple-register write,
                                // unlike SET_ECCALIB and the DAC cases, which use
                                // WriteSingleRegister.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, start_ref, value);

                                response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            case ENUM_COMMAND_MEC20.GET_ENGCALIBWATER:
                                reg = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_ENGCALIB_WATER, 1);
                                DataUnion data14;
                                data14 = new DataUnion();
                                for (int ii = 0; ii < 1; ii++)
                                {
                                    data14 = new DataUnion();
                                    data14.USHORT16_0 = (reg[ii]);
                                    response.data.Add(data14);
                                }

                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            case ENUM_COMMAND_MEC20.SET_ENGCALIBWATER:
                                value = new ushort[1];
                                listData = request.data;
                                for (int ii = 0; ii < listData.Count; ii++)
                                {
                                    DataUnion u = listData[ii];
                                    value[ii] = u.USHORT16_0;
                                }
                                start_ref = MEC20DataModel.MBR_ENGCALIB_WATER;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, start_ref, value);

                                response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            // Each case from here through SET_TEMPSENSORSEL reads or writes one
                            // register at its own MBR_SENSORDEF_ address, using the same one-item
                            // pattern.
                            case ENUM_COMMAND_MEC20.GET_SENSORTYPE:
                                reg = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_SENSORDEF_SENSORTYPE, 1);
                                DataUnion data17;
                                data17 = new DataUnion();
                                for (int ii = 0; ii < 1; ii++)
                                {
                                    data17 = new DataUnion();
                                    data17.USHORT16_0 = (reg[ii]);
                                    response.data.Add(data17);
                                }

                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            case ENUM_COMMAND_MEC20.SET_SENSORTYPE:
                                // Only the first data item fits; any additional item overflows the
                                // one-element array and is reported as an error.
                                value = new ushort[1];
                                listData = request.data;
                                for (int ii = 0; ii < listData.Count; ii++)
                                {
                                    DataUnion u = listData[ii];
                                    value[ii] = u.USHORT16_0;
                                }
                                start_ref = MEC20DataModel.MBR_SENSORDEF_SENSORTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, start_ref, value);

                                response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            case ENUM_COMMAND_MEC20.GET_OUTPUTTYPE:
                                reg = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);
                                DataUnion data19;
                                data19 = new DataUnion();
                                for (int ii = 0; ii < 1; ii++)
                                {
                                    data19 = new DataUnion();
                                    data19.USHORT16_0 = (reg[ii]);
                                    response.data.Add(data19);
                                }

                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            case ENUM_COMMAND_MEC20.SET_OUTPUTTYPE:
                                value = new ushort[1];
                                listData = request.data;
                                for (int ii = 0; ii < listData.Count; ii++)
                                {
                                    DataUnion u = listData[ii];
                                    value[ii] = u.USHORT16_0;
                                }
                                start_ref = MEC20DataModel.MBR_SENSORDEF_OUTPUTTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, start_ref, value);

                                response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            case ENUM_COMMAND_MEC20.GET_MSUPPERRANGE:
                                reg = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_SENSORDEF_MSUPPERRANGE, 1);
                                DataUnion data21;
                                data21 = new DataUnion();
                                for (int ii = 0; ii < 1; ii++)
                                {
                                    data21 = new DataUnion();
                                    data21.USHORT16_0 = (reg[ii]);
                                    response.data.Add(data21);
                                }

                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            case ENUM_COMMAND_MEC20.SET_MSUPPERRANGE:
                                value = new ushort[1];
                                listData = request.data;
                                for (int ii = 0; ii < listData.Count; ii++)
                                {
                                    DataUnion u = listData[ii];
                                    value[ii] = u.USHORT16_0;
                                }
                                start_ref = MEC20DataModel.MBR_SENSORDEF_MSUPPERRANGE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, start_ref, value);

                                response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            case ENUM_COMMAND_MEC20.GET_ECUPPERRANGE:
                                reg = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_SENSORDEF_ECUPPERRANGE, 1);
                                DataUnion data23;
                                data23 = new DataUnion();
                                for (int ii = 0; ii < 1; ii++)
                                {
                                    data23 = new DataUnion();
                                    data23.USHORT16_0 = (reg[ii]);
                                    response.data.Add(data23);
                                }

                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            case ENUM_COMMAND_MEC20.SET_ECUPPERRANGE:
                                value = new ushort[1];
                                listData = request.data;
                                for (int ii = 0; ii < listData.Count; ii++)
                                {
                                    DataUnion u = listData[ii];
                                    value[ii] = u.USHORT16_0;
                                }
                                start_ref = MEC20DataModel.MBR_SENSORDEF_ECUPPERRANGE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, start_ref, value);

                                response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            case ENUM_COMMAND_MEC20.GET_VWCECCOMPENSATE:
                                reg = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_SENSORDEF_VWCECCOMPENSATE, 1);
                                DataUnion data25;
                                data25 = new DataUnion();
                                for (int ii = 0; ii < 1; ii++)
                                {
                                    data25 = new DataUnion();
                                    data25.USHORT16_0 = (reg[ii]);
                                    response.data.Add(data25);
                                }

                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            case ENUM_COMMAND_MEC20.SET_VWCECCOMPENSATE:
                                value = new ushort[1];
                                listData = request.data;
                                for (int ii = 0; ii < listData.Count; ii++)
                                {
                                    DataUnion u = listData[ii];
                                    value[ii] = u.USHORT16_0;
                                }
                                start_ref = MEC20DataModel.MBR_SENSORDEF_VWCECCOMPENSATE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, start_ref, value);

                                response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            case ENUM_COMMAND_MEC20.GET_TEMPSENSORSEL:
                                reg = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_SENSORDEF_TEMPSENSORSEL, 1);
                                DataUnion data27;
                                data27 = new DataUnion();
                                for (int ii = 0; ii < 1; ii++)
                                {
                                    data27 = new DataUnion();
                                    data27.USHORT16_0 = (reg[ii]);
                                    response.data.Add(data27);
                                }

                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            case ENUM_COMMAND_MEC20.SET_TEMPSENSORSEL:
                                value = new ushort[1];
                                listData = request.data;
                                for (int ii = 0; ii < listData.Count; ii++)
                                {
                                    DataUnion u = listData[ii];
                                    value[ii] = u.USHORT16_0;
                                }
                                start_ref = MEC20DataModel.MBR_SENSORDEF_TEMPSENSORSEL;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, start_ref, value);

                                response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            case ENUM_COMMAND_MEC20.GET_USART:
                                // Reads MBR_USART_NUM registers from MBR_USART_ADDRESS and
                                // delivers them as signed values.
                                reg = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_USART_ADDRESS, MEC20DataModel.MBR_USART_NUM);
                                for (int ii = 0; ii < MEC20DataModel.MBR_USART_NUM; ii++)
                                {
                                    DataUnion data29;
                                    data29 = new DataUnion();
                                    data29.SHORT16_0 = (short)(reg[ii]);
                                    response.data.Add(data29);
                                }

                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            case ENUM_COMMAND_MEC20.SET_USART:
                                // Unlike most SET cases, the copy runs to the block length rather
                                // than to request.data.Count. request.data must therefore hold at
                                // least MBR_USART_NUM items, or the indexer throws and nothing is
                                // written.
                                value = new ushort[MEC20DataModel.MBR_USART_NUM];
                                listData = request.data;

                                for (int ii = 0; ii < MEC20DataModel.MBR_USART_NUM; ii++)
                                {
                                    DataUnion u = listData[ii];
                                    value[ii] = u.USHORT16_0;
                                }
                                start_ref = MEC20DataModel.MBR_USART_ADDRESS;

                                //暂时将TimerOut变为1s
                                int writeOutTimer = master.Transport.WriteTimeout;
                                int readOutTimer = master.Transport.ReadTimeout;
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, start_ref, value);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = writeOutTimer;
                                    master.Transport.ReadTimeout = readOutTimer;
                                }

                                response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            case ENUM_COMMAND_MEC20.GET_DEVICE_NAMEVERSION:
                                // Reads MBR_DEVICE_NAMEVERSION_NUM registers from
                                // MBR_DEVICE_MODULENAME1 as signed values. Turning them into text
                                // is left to the handler.
                                reg = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_DEVICE_MODULENAME1, MEC20DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                                for (int ii = 0; ii < MEC20DataModel.MBR_DEVICE_NAMEVERSION_NUM; ii++)
                                {
                                    DataUnion data30;
                                    data30 = new DataUnion();
                                    data30.SHORT16_0 = (short)(reg[ii]);
                                    response.data.Add(data30);
                                }

                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            case ENUM_COMMAND_MEC20.GET_MODINFO:
                                // Reads MBR_D_MODINFO_NUM registers starting at
                                // MBR_D_MODINFO_YYYY, each delivered as a signed value.
                                reg = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_D_MODINFO_YYYY, MEC20DataModel.MBR_D_MODINFO_NUM);
                                for (int ii = 0; ii < MEC20DataModel.MBR_D_MODINFO_NUM; ii++)
                                {
                                    DataUnion data31;
                                    data31 = new DataUnion();
                                    data31.SHORT16_0 = (short)(reg[ii]);
                                    response.data.Add(data31);
                                }

                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            case ENUM_COMMAND_MEC20.SET_MODINFO:
                                value = new ushort[MEC20DataModel.MBR_D_MODINFO_NUM];
                                listData = request.data;

                                // As in SET_USART, the loop uses the block length, so request.data
                                // needs at least MBR_D_MODINFO_NUM items.
                                for (int ii = 0; ii < MEC20DataModel.MBR_D_MODINFO_NUM; ii++)
                                {
                                    DataUnion u = listData[ii];
                                    value[ii] = u.USHORT16_0;
                                }
                                start_ref = MEC20DataModel.MBR_D_MODINFO_YYYY;

                                //暂时将TimerOut变为1s
                                writeOutTimer = master.Transport.WriteTimeout;
                                readOutTimer = master.Transport.ReadTimeout;
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, start_ref, value);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = writeOutTimer;
                                    master.Transport.ReadTimeout = readOutTimer;
                                }

                                response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            case ENUM_COMMAND_MEC20.SET_DEBUGENABLE_PASSWORD:
                                // Write-only command with no GET case. The array is sized to
                                // MBR_D_DEBUGENABLE_PASSWORD_NUM and filled from request.data like
                                // the other SET cases.
                                value = new ushort[MEC20DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                                listData = request.data;
                                for (int ii = 0; ii < listData.Count; ii++)
                                {
                                    DataUnion u = listData[ii];
                                    value[ii] = u.USHORT16_0;
                                }
                                start_ref = MEC20DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, start_ref, value);

                                response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            case ENUM_COMMAND_MEC20.GET_DACCALIB:
                                // Reads MBR_DACCALIBIDX_NUM registers from MBR_DACCALIBIDX_VLOT as
                                // unsigned values.
                                reg = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_DACCALIBIDX_VLOT, MEC20DataModel.MBR_DACCALIBIDX_NUM);
                                DataUnion data32;
                                data32 = new DataUnion();
                                for (int ii = 0; ii < MEC20DataModel.MBR_DACCALIBIDX_NUM; ii++)
                                {
                                    data32 = new DataUnion();
                                    data32.USHORT16_0 = (reg[ii]);
                                    response.data.Add(data32);
                                }

                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            case ENUM_COMMAND_MEC20.SET_DACCALIB:
                                // write is declared here and reused by SET_DACMODE, since switch
                                // sections share one scope.
                                ushort write;
                                listData = request.data;
                                // An empty request.data makes this index throw, which the general
                                // catch reports with errorCode -1.
                                write = listData[0].USHORT16_0;
                                // The target register comes from request.startReference rather
                                // than a model constant, so the caller chooses which register is
                                // written. Only the first data item is sent.
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, request.startReference, write);

                                response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            case ENUM_COMMAND_MEC20.GET_DACMODE:
                                reg = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_DACMODE, MEC20DataModel.MBR_DACMODE_NUM);
                                DataUnion data34;
                                data34 = new DataUnion();
                                for (int ii = 0; ii < MEC20DataModel.MBR_DACMODE_NUM; ii++)
                                {
                                    data34 = new DataUnion();
                                    data34.USHORT16_0 = (reg[ii]);
                                    response.data.Add(data34);
                                }

                                response.errorText = Properties.Resources.INFO_READ_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            case ENUM_COMMAND_MEC20.SET_DACMODE:
                                listData = request.data;
                                write = listData[0].USHORT16_0;
                                // Always writes MBR_DACMODE itself, whatever startReference the
                                // request carries.
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, MEC20DataModel.MBR_DACMODE, write);

                                response.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                                break;
                            // Unknown commands are skipped silently: no Modbus traffic and no
                            // MessageSend event, so a caller waiting for a reply gets none.
                            default:
                                break;
                        }
                    }
                    catch (TimeoutException te)
                    {
                        // Timeouts and other exceptions produce the same kind of response:
                        // errorCode left at -1 and the exception message, prefixed with a space,
                        // as errorText.
                        response.errorText = " " + te.Message;
                        OnMessageSend(this, new MessageEventArgs(response));
                    }

                    catch (Exception ex)
                    {
                        // Catching every exception keeps one failed request, such as an error
                        // reply from the device or malformed request data, from ending the loop.
                        // The thread goes on to the next request.
                        response.errorText = " " + ex.Message;
                        OnMessageSend(this, new MessageEventArgs(response));
                    }
                }
                finally { }
            }
            }
            finally
            {
                // Runs when the loop ends after RequestStop or when an exception escapes the
                // per-request handling. Closing the port releases it so another connection can
                // open it.
                port.Close();
            }
        }

        public void RequestStop()
        {
            // Only sets the flag and does not wait for DoWork to finish. The port may stay open
            // after this returns, for up to one request's timeouts and retries or the 100 ms idle
            // sleep.
            _shouldStop = true;
        }
    }
}
