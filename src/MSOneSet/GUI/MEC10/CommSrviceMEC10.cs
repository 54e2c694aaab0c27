/*
 * Runs a Modbus RTU master over one serial port on a worker thread. It turns queued CommRequest
 * objects into register reads and writes against one device and reports each outcome as a
 * CommResponse through the MessageSend event. AddUserRequest queues every request for a single
 * send, while AddCommonRequest keeps at most one request per command and sends it again on every
 * round. On each pass DoWork takes the oldest user request, or else the next common request in
 * rotation, and dispatches on its command to a fixed register block from MEC10DataModel. Both
 * queues are shared by the callers' threads and the worker, and each is guarded by a lock on its
 * own SyncRoot. RequestStop sets a volatile flag that the loop tests before each pass.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using Com.DrasaRen.MSOneSet.Common;
using System.Collections;
using System.Collections.Generic;
using Modbus.Device;

namespace Com.DrasaRen.MSOneSet.GUI.MEC10
{
    /// <summary>
    /// Holds the two request queues, the subscriber delegate and the stop flag, all shared between
    /// calling threads and the one thread running DoWork. One instance drives one port and one
    /// slave address, both taken from the DeviceCommParams given to the constructor.
    /// </summary>
    public class CommSrviceMEC10
    {
        //设备通讯参数
        private DeviceCommParams deviceCommParams;

        //设置事件处理委托
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        //定义消息事件
        private MessageEventHandler messageSendHandler;

        /// <summary>
        /// Appends with no duplicate check, so the same command queued twice is sent twice. DoWork
        /// removes each entry as it takes it, so user requests are served once each, oldest first.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            //加锁
            lock (((ICollection)listUserRequest).SyncRoot)
            {
                // Added under the same lock DoWork holds while it reads and removes index 0, so an
                // add cannot interleave with a take.
                listUserRequest.Add(commRequest);
            }
        }
        /// <summary>
        /// Registers a request for repeated polling. This class never removes common requests, so
        /// once added, a command keeps being sent in its turn for as long as DoWork runs.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            //加锁
            lock (((ICollection)listCommonRequest).SyncRoot)
            {
                // Matching is by command alone. If a request with the same command is already
                // queued, the new one is dropped even when its data, channel or startReference
                // differ, so the first request added for that command is the one that keeps being
                // sent.
                IList<CommRequest> list = listCommonRequest.Where(p => p.command == commRequest.command).ToList();
                
                if (list == null || list.Count == 0)
                {
                    // The duplicate check and the add happen under one lock, so two threads adding
                    // the same command at once cannot both pass the check.
                    listCommonRequest.Add(commRequest);
                }
              

            }
        }
        /// <summary>
        /// Queue with the oldest request at index 0. It is written by AddUserRequest from any
        /// thread and read and shrunk by the worker, always while holding its SyncRoot lock.
        /// </summary>
        List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Rotation list that the worker reads by index without removing entries. Nothing in this
        /// class shrinks it, so its count only grows.
        /// </summary>
        List<CommRequest> listCommonRequest = new List<CommRequest>();
       //定义消息事件
        public event MessageEventHandler MessageSend
        {
            // Subscribes without a lock. It reads the current delegate, builds a combined delegate
            // and publishes it only if the field still holds the value that was read; otherwise it
            // retries with the value another thread stored.
            add
            {
                //注册事件
                MessageEventHandler p;
                // The field is read once here; after that, the loop sees later values only through
                // what CompareExchange returns.
                MessageEventHandler messageEventHandler = messageSendHandler;
                do
                {
                    p = messageEventHandler;
                    // Delegate.Combine returns value itself when p is null, so the first
                    // subscriber needs no special case.
                    MessageEventHandler combination = (MessageEventHandler)Delegate.Combine(p, value);
                    // CompareExchange returns what the field held before the call. If that differs
                    // from p, another thread changed the field, the combination is stale and the
                    // loop rebuilds it. Example: two threads both read null, and one stores A. The
                    // other thread's exchange then returns A instead of null, so that thread
                    // retries and stores A+B, and neither handler is lost.
                    messageEventHandler = Interlocked.CompareExchange<MessageEventHandler>(ref messageSendHandler, combination, p);
                }
                while (messageEventHandler != p);
            }
            // Works like add but uses Delegate.Remove, which drops the last occurrence of value
            // from the invocation list. The same retry loop keeps a concurrent add or remove from
            // being overwritten.
            remove
            {
                //卸载事件
                MessageEventHandler p;
                MessageEventHandler current = messageSendHandler;
                do
                {
                    p = current;
                    // Removing the only handler yields null, which OnMessageSend treats as having
                    // no subscribers.
                    MessageEventHandler deletegation = (MessageEventHandler)Delegate.Remove(p, value);
                    current = Interlocked.CompareExchange<MessageEventHandler>(ref messageSendHandler, deletegation, p);
                }
                while (current != p);
            }
        }
        /// <summary>
        /// Handlers run synchronously on the calling thread, which for every call in this class is
        /// the thread running DoWork, so a slow handler delays the next poll. An exception thrown
        /// by a handler after a successful Modbus call is caught by DoWork's catch blocks like a
        /// communication error.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            // The field is read once into a local, so an unsubscribe on another thread cannot
            // leave the delegate null between the test and the call.
            MessageEventHandler handler = messageSendHandler;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        //构造
        public CommSrviceMEC10(DeviceCommParams deviceCommParams)
        {
            // Only stores the reference; nothing is opened here. DoWork reads the port settings,
            // timeout, retries and slave address from this object when it starts, and it reads the
            // slave address again on every request.
            this.deviceCommParams = deviceCommParams;
        }

        //线程
        public Thread sendthread;
        /// <summary>
        /// Marked volatile so the worker's loop test sees the write that RequestStop makes on
        /// another thread instead of a cached value.
        /// </summary>
        private volatile bool _shouldStop;
        /// <summary>
        /// Worker loop body. It opens the serial port, builds an RTU master on it, then on every
        /// pass handles one request and reports it through MessageSend until RequestStop is called.
        /// The port is closed when the loop ends or an exception leaves it.
        /// </summary>
        public void DoWork()
        {
            SerialPort serialPort=null;

            //初始化串口
            serialPort = new SerialPort(deviceCommParams.commPort);
            // The baud rate, data bits, parity and stop bits must match the device. Otherwise
            // requests time out or fail and are reported through the catch blocks with errorCode
            // -1.
            serialPort.BaudRate = deviceCommParams.commBaudrate;
            serialPort.DataBits = deviceCommParams.commDatabits;
            serialPort.Parity = deviceCommParams.commParity;
            serialPort.StopBits = deviceCommParams.commStopbits;

            // If Open throws, for example because the port does not exist or is already in use,
            // the exception leaves DoWork before the try, and no response event is raised.
            serialPort.Open();
            try
            {
            //启动MODBUS通讯
            IModbusSerialMaster modbusMaster = ModbusSerialMaster.CreateRtu(serialPort);
            //设置超时时间
            modbusMaster.Transport.ReadTimeout = deviceCommParams.commTimeout;
            // The retry count and the 50 ms pause between attempts are used by the library's
            // transport for each request, before an exception reaches the catch blocks below.
            modbusMaster.Transport.Retries = deviceCommParams.commRetryCount;
            modbusMaster.Transport.WaitToRetryMilliseconds = 50;
            // Rotation index into listCommonRequest. It persists across passes so that successive
            // polls walk the list in order and then start over.
            int i = 0;
            // The flag is tested only here. After RequestStop, the request in progress, including
            // its event, finishes before the loop exits and the port closes.
            while (!_shouldStop)
            {
                // Declared on each pass, so no reply data from the previous request carries into
                // this one.
                ushort[] temp = null;
                CommRequest commRequest = null;
                CommResponse commResponse;
                lock (((ICollection)listUserRequest).SyncRoot)
                {
                    // User requests always take priority. While any are queued, common requests
                    // are not polled at all.
                    if (listUserRequest.Count>0)
                    {
                        commRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }
                if (commRequest==null)
                {
                    // The two locks are taken one after the other and are never held together, so
                    // the order they are taken in cannot deadlock with the Add methods, which each
                    // hold only one.
                    lock (((ICollection)listCommonRequest).SyncRoot)
                    {
                        // An empty rotation list leaves commRequest null, which leads to the sleep
                        // below.
                        if (listCommonRequest.Count>0)
                        {
                            // Reads and then advances, and the request stays in the list for the
                            // next round. Example with three entries: successive passes take
                            // indexes 0, 1 and 2. After taking index 2, i becomes 3, which equals
                            // the count, so it resets to 0.
                            commRequest = listCommonRequest[i++];
                            // The reset compares against the count at this moment, so a request
                            // added mid-round is reached before the index wraps.
                            if (i >= listCommonRequest.Count)
			                {
                                i = 0;
			                }
                        }
                    }
                }

                // Nothing queued yet: wait and look again.
                if (commRequest == null)
                {
                    // With both queues empty the worker sleeps 50 ms. A newly added request
                    // therefore waits up to about that long, and a stop request is noticed after
                    // the same delay.
                    Thread.Sleep(50);
                    // continue goes back to the loop test, so a stop requested during the sleep
                    // ends the loop without touching the port.
                    continue;
                }
                // A new response is created for each request and handed to handlers inside
                // MessageEventArgs; it is not reused.
                commResponse = new CommResponse();
                // The response echoes only the request's command, so handlers pair replies with
                // requests by command.
                commResponse.command = commRequest.command;
                // The -1 stays unless a case finishes its Modbus call, because every success path
                // sets 0. A response raised from the catch blocks therefore always carries -1.
                commResponse.errorCode = -1;//其它异常 默认值
                // The try wraps a single request, so a failure is reported for that request and
                // the while loop continues with the next pass.
                try
                {
                    // The int command is cast to the enum. A value with no matching case falls to
                    // default, which raises no event, so that request gets no reply.
                    switch ((ENUM_COMMAND_MEC10)commRequest.command)
                    {
                        case ENUM_COMMAND_MEC10.GET_MEASVALUE:
                            // Function code 0x03 read of CHANNEL_TOTALNUM_SNRINPUT registers
                            // starting at the channel-0 measurement register. The slave address is
                            // cast to byte, so in the default unchecked context only its low eight
                            // bits are sent.
                            temp = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.MBR_MEASVALUE_CHN0, MEC10DataModel.CHANNEL_TOTALNUM_SNRINPUT);

                            DataUnion dataUnionTemp = new DataUnion();
                            for (int j = 0; j < MEC10DataModel.CHANNEL_TOTALNUM_SNRINPUT; j++)
                            {
                                dataUnionTemp = new DataUnion();
                                // Measurements are stored as signed 16-bit values, so a register
                                // holding 0xFFFE becomes -2, while values up to 0x7FFF are
                                // unchanged.
                                dataUnionTemp.SHORT16_0 = (short)temp[j];
                                commResponse.data.Add(dataUnionTemp);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            // The event is raised inside the try after the response is filled, so
                            // a reply with errorCode 0 goes out only after the Modbus call has
                            // returned.
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MEC10.GET_SOILTYPE:
                            // Reads REG_SNRUSRCFG_NUM registers from MBR_SOILTYPE. SET_SOILTYPE
                            // writes the same span back, so a value read here can be edited and
                            // written back at the same length.
                            temp = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.MBR_SOILTYPE, MEC10DataModel.REG_SNRUSRCFG_NUM);

                            DataUnion dataUnionSalinitySoiltype = new DataUnion();
                            for (int j = 0; j < MEC10DataModel.REG_SNRUSRCFG_NUM; j++)
                            {
                                dataUnionSalinitySoiltype = new DataUnion();
                                // Configuration words are kept unsigned, so 0xFFFF stays 65535
                                // here, unlike the measurements above.
                                dataUnionSalinitySoiltype.USHORT16_0 = temp[j];
                                commResponse.data.Add(dataUnionSalinitySoiltype);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MEC10.SET_SOILTYPE:
                            {
                                // The buffer has the block's fixed length. Registers beyond the
                                // request's data count stay 0 and are written as 0. More items
                                // than the block holds make the copy throw
                                // IndexOutOfRangeException before anything is sent, and the catch
                                // reports this with errorCode -1.
                                ushort[] userCfg = new ushort[MEC10DataModel.REG_SNRUSRCFG_NUM];
                                IList<DataUnion> dataUnions = commRequest.data;
                                for (int j = 0; j < dataUnions.Count; j++)
                                {
                                    DataUnion dataUnion = dataUnions[j];
                                    // Item j goes to register MBR_SOILTYPE + j, so the order of
                                    // the request's data list is the register order.
                                    userCfg[j] = dataUnion.USHORT16_0;
                                }
                                ushort modbusAddress = MEC10DataModel.MBR_SOILTYPE;
                                // Function code 0x10 writes the whole buffer in one frame,
                                // starting at MBR_SOILTYPE.
                                modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, modbusAddress, userCfg);
                                commResponse.errorText = "设置成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.GET_AQPARAMTYPE:
                            temp = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.REG_SNRUSRCFG_AQ0PARAMTYPE, 2);
                           
                            DataUnion dataUnionAqParamtype= new DataUnion();
                            for (int j = 0; j < MEC10DataModel.REG_AQPARAMTYPE_NUM; j++)
                            {
                                dataUnionAqParamtype = new DataUnion();
                                dataUnionAqParamtype.USHORT16_0 = temp[j];
                                commResponse.data.Add(dataUnionAqParamtype);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MEC10.SET_AQPARAMTYPE:
                            {
                                // Two-register buffer written from the same start address that
                                // GET_AQPARAMTYPE reads; a request with one data item leaves the
                                // second register at 0.
                                ushort[] userCfg = new ushort[2];
                                IList<DataUnion> dataUnions = commRequest.data;
                                for (int j = 0; j < dataUnions.Count; j++)
                                {
                                    DataUnion dataUnion = dataUnions[j];
                                    userCfg[j] = dataUnion.USHORT16_0;
                                }
                                ushort modbusAddress = MEC10DataModel.REG_SNRUSRCFG_AQ0PARAMTYPE;
                                modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, modbusAddress, userCfg);
                                commResponse.errorText = "设置成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            }
                        case ENUM_COMMAND_MEC10.GET_FACTORYRAWAD:
                            // Read-only block: the switch has no SET case for the factory raw
                            // values.
                            temp = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD, MEC10DataModel.MBR_FACTORYMEAS_NUM);

                            DataUnion dataUnionFacRawad = new DataUnion();
                            for (int j = 0; j < MEC10DataModel.MBR_FACTORYMEAS_NUM; j++)
                            {
                                dataUnionFacRawad = new DataUnion();
                                dataUnionFacRawad.USHORT16_0 = temp[j];
                                commResponse.data.Add(dataUnionFacRawad);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MEC10.GET_ENGCALIBAIR:
                            // Single-register reads still return an array, so temp[0] holds the
                            // value. The one-pass loop keeps the same shape as the multi-register
                            // cases.
                            temp = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.MBR_ENGCALIB_AIR, 1);

                            DataUnion dataUnionEngCalibAir = new DataUnion();
                            for (int j = 0; j < 1; j++)
                            {
                                dataUnionEngCalibAir = new DataUnion();
                                dataUnionEngCalibAir.USHORT16_0 = temp[j];
                                commResponse.data.Add(dataUnionEngCalibAir);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MEC10.SET_ENGCALIBAIR:
                            {
                                // One-element buffer. One data item writes that value, no items
                                // write 0, and two or more make the copy throw, which is reported
                                // as a failure.
                                ushort[] workRange = new ushort[1];
                                IList<DataUnion> dataUnions = commRequest.data;
                                for (int j = 0; j < dataUnions.Count; j++)
                                {
                                    DataUnion dataUnion = dataUnions[j];
                                    workRange[j] = dataUnion.USHORT16_0;
                                }
                                ushort modbusAddress = MEC10DataModel.MBR_ENGCALIB_AIR;
                                // Sent with function 0x10 even for one register, unlike
                                // SET_ECCALIB and the DAC cases, which use the single-register
                                // function 0x06.
                                modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, modbusAddress, workRange);
                                commResponse.errorText = "设置成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_MEC10.GET_ENGCALIBWATER:
                            // Water calibration follows the air pair: one register, read with
                            // count 1 and written back from a one-element buffer.
                            temp = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.MBR_ENGCALIB_WATER, 1);

                            DataUnion dataUnionEngCalibWater = new DataUnion();
                            for (int j = 0; j < 1; j++)
                            {
                                dataUnionEngCalibWater = new DataUnion();
                                dataUnionEngCalibWater.USHORT16_0 = temp[j];
                                commResponse.data.Add(dataUnionEngCalibWater);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MEC10.SET_ENGCALIBWATER:
                            {
                                ushort[] workRange = new ushort[1];
                                IList<DataUnion> dataUnions = commRequest.data;
                                for (int j = 0; j < dataUnions.Count; j++)
                                {
                                    DataUnion dataUnion = dataUnions[j];
                                    workRange[j] = dataUnion.USHORT16_0;
                                }
                                ushort modbusAddress = MEC10DataModel.MBR_ENGCALIB_WATER;
                                modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, modbusAddress, workRange);
                                commResponse.errorText = "设置成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MEC10.GET_EPCALIBSEG:
                            //发送modbus指令读取数据：功能码是0x03   startReference要读取数据的参数起始地址  
                            temp = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.MBR_VWCUDF_SEG0, MEC10DataModel.MBR_VWCUDF_SEG_NUM);

                            DataUnion dataUnionEpSeg = new DataUnion();
                            for (int j = 0; j < MEC10DataModel.MBR_VWCUDF_SEG_NUM; j++)
                            {
                                dataUnionEpSeg = new DataUnion();
                                dataUnionEpSeg.USHORT16_0 = temp[j];
                                commResponse.data.Add(dataUnionEpSeg);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MEC10.SET_EPCALIBSEG:
                            {
                                // The segment table is written whole. The buffer is
                                // MBR_VWCUDF_SEG_NUM long, so sending fewer items zeroes the
                                // remaining segment registers on the device.
                                ushort[] workRange = new ushort[MEC10DataModel.MBR_VWCUDF_SEG_NUM];
                                IList<DataUnion> dataUnions = commRequest.data;
                                for (int j = 0; j < dataUnions.Count; j++)
                                {
                                    DataUnion dataUnion = dataUnions[j];
                                    workRange[j] = dataUnion.USHORT16_0;
                                }
                                ushort modbusAddress = MEC10DataModel.MBR_VWCUDF_SEG0;
                                // Written in one 0x10 frame, so the device receives the whole
                                // segment block at once rather than one register at a time.
                                modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, modbusAddress, workRange);
                                commResponse.errorText = "设置成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_MEC10.GET_EPCALIBSEGCOFF:
                            //发送modbus指令读取数据：功能码是0x03   startReference要读取数据的参数起始地址  
                            temp = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.MBR_VWCUDF_COFF00, MEC10DataModel.MBR_VWCUDF_COFF_NUM);

                            DataUnion dataUnionEpCoff = new DataUnion();
                            for (int j = 0; j < MEC10DataModel.MBR_VWCUDF_COFF_NUM; j++)
                            {
                                dataUnionEpCoff = new DataUnion();
                                dataUnionEpCoff.USHORT16_0 = temp[j];
                                commResponse.data.Add(dataUnionEpCoff);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MEC10.SET_EPCALIBSEGCOFF:
                            {
                                // The coefficients follow the same rule: a short data list zeroes
                                // the remaining coefficient registers.
                                ushort[] workRange = new ushort[MEC10DataModel.MBR_VWCUDF_COFF_NUM];
                                IList<DataUnion> dataUnions = commRequest.data;
                                for (int j = 0; j < dataUnions.Count; j++)
                                {
                                    DataUnion dataUnion = dataUnions[j];
                                    workRange[j] = dataUnion.USHORT16_0;
                                }
                                ushort modbusAddress = MEC10DataModel.MBR_VWCUDF_COFF00;
                                modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, modbusAddress, workRange);
                                commResponse.errorText = "设置成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MEC10.GET_TEMPCALIB:
                            //发送modbus指令读取数据：功能码是0x03   startReference要读取数据的参数起始地址  
                            temp = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.REG_ENGCALIB_TEMP, MEC10DataModel.REG_ENGCALIB_TEMPNUM);

                            DataUnion dataUnionTempCalib = new DataUnion();
                            for (int j = 0; j < MEC10DataModel.REG_ENGCALIB_TEMPNUM; j++)
                            {
                                dataUnionTempCalib = new DataUnion();
                                dataUnionTempCalib.USHORT16_0 = temp[j];
                                commResponse.data.Add(dataUnionTempCalib);
                            }
                            // This pair uses its own success texts, so a handler that matches on
                            // errorText would miss them. errorCode 0 is the one success test
                            // shared by every case.
                            commResponse.errorText = "读取温度校准成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MEC10.SET_TEMPCALIB:
                            {
                                // Temperature calibration uses the REG_ENGCALIB_TEMPNUM length for
                                // both the read and the write, so a full read can be edited and
                                // written back as it is.
                                ushort[] workRange = new ushort[MEC10DataModel.REG_ENGCALIB_TEMPNUM];
                                IList<DataUnion> dataUnions = commRequest.data;
                                for (int j = 0; j < dataUnions.Count; j++)
                                {
                                    DataUnion dataUnion = dataUnions[j];
                                    workRange[j] = dataUnion.USHORT16_0;
                                }
                                //startReference温度校准寄存器起始地址
                                ushort modbusAddress = MEC10DataModel.REG_ENGCALIB_TEMP;
                                modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, modbusAddress, workRange);
                                commResponse.errorText = "设置温度校准成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_MEC10.GET_ECCALIB:
                            // Reads every EC calibration register in one request, while
                            // SET_ECCALIB below writes only one of them.
                            temp = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.REG_ECCALIB_EC0, MEC10DataModel.REG_ECCALIB_ECNUM);

                            DataUnion dataUnionEcCalib = new DataUnion();
                            // The loop follows the length of the returned array, so it adds as
                            // many items as the library returned.
                            for (int j = 0; j < temp.Length; j++)
                            {
                                dataUnionEcCalib = new DataUnion();
                                dataUnionEcCalib.USHORT16_0 = temp[j];
                                commResponse.data.Add(dataUnionEcCalib);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MEC10.SET_ECCALIB:
                            {
                                // Only workRange[0] is sent, so the request carries one data item.
                                // With none, 0 is written; with more, the copy throws and nothing
                                // is sent.
                                ushort[] workRange = new ushort[1];
                                int channel;
                                channel = commRequest.channel;
                                IList<DataUnion> dataUnions = commRequest.data;
                                for (int j = 0; j < dataUnions.Count; j++)
                                {
                                    DataUnion dataUnion = dataUnions[j];
                                    workRange[j] = dataUnion.USHORT16_0;
                                }
                                // Address = REG_ECCALIB_EC0 + channel; for example, channel 3
                                // writes register EC0+3. Nothing here limits channel, so the
                                // caller keeps it within the block that GET_ECCALIB reads. The sum
                                // is cast to ushort and wraps above 65535.
                                ushort modbusAddress = (ushort)(MEC10DataModel.REG_ECCALIB_EC0 + (ushort)channel);
                                // Function code 0x06 single-register write.
                                modbusMaster.WriteSingleRegister((byte)deviceCommParams.modbusAddress, modbusAddress, workRange[0]);
                                commResponse.errorText = "设置成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_MEC10.GET_ECUPPERRANGE:
                            // Each sensor definition field from here through MSUPPERRANGE is one
                            // register, read with count 1 and written back with a one-element 0x10
                            // write.
                            temp = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.MBR_SENSORDEF_ECUPPERRANGE, 1);

                            DataUnion dataUnionEcRange = new DataUnion();
                            for (int j = 0; j < 1; j++)
                            {
                                dataUnionEcRange = new DataUnion();
                                dataUnionEcRange.USHORT16_0 = temp[j];
                                commResponse.data.Add(dataUnionEcRange);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MEC10.SET_ECUPPERRANGE:
                            {
                                ushort[] ecRange = new ushort[1];
                                IList<DataUnion> dataUnions = commRequest.data;
                                for (int j = 0; j < dataUnions.Count; j++)
                                {
                                    DataUnion dataUnion = dataUnions[j];
                                    ecRange[j] = dataUnion.USHORT16_0;
                                }
                                ushort modbusAddress = MEC10DataModel.MBR_SENSORDEF_ECUPPERRANGE;
                                modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, modbusAddress, ecRange);
                                commResponse.errorText = "设置成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_MEC10.GET_VWCECCOMPENSATE:
                            // The raw register value is passed through unchanged.
                            temp = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.MBR_SENSORDEF_VWCECCOMPENSATE, 1);

                            DataUnion dataUnionVwcEc = new DataUnion();
                            for (int j = 0; j < 1; j++)
                            {
                                dataUnionVwcEc = new DataUnion();
                                dataUnionVwcEc.USHORT16_0 = temp[j];
                                commResponse.data.Add(dataUnionVwcEc);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MEC10.SET_VWCECCOMPENSATE:
                            {
                                ushort[] vwcEc = new ushort[1];
                                IList<DataUnion> dataUnions = commRequest.data;
                                for (int j = 0; j < dataUnions.Count; j++)
                                {
                                    DataUnion dataUnion = dataUnions[j];
                                    vwcEc[j] = dataUnion.USHORT16_0;
                                }
                                ushort modbusAddress = MEC10DataModel.MBR_SENSORDEF_VWCECCOMPENSATE;
                                modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, modbusAddress, vwcEc);
                                commResponse.errorText = "设置成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_MEC10.GET_TEMPSENSORSEL:
                            temp = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.MBR_SENSORDEF_TEMPSENSORSEL, 1);

                            DataUnion dataUnionSensorTemp = new DataUnion();
                            for (int j = 0; j < 1; j++)
                            {
                                dataUnionSensorTemp = new DataUnion();
                                dataUnionSensorTemp.USHORT16_0 = temp[j];
                                commResponse.data.Add(dataUnionSensorTemp);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MEC10.SET_TEMPSENSORSEL:
                            {
                                ushort[] tempSensor = new ushort[1];
                                IList<DataUnion> dataUnions = commRequest.data;
                                for (int j = 0; j < dataUnions.Count; j++)
                                {
                                    DataUnion dataUnion = dataUnions[j];
                                    tempSensor[j] = dataUnion.USHORT16_0;
                                }
                                ushort modbusAddress = MEC10DataModel.MBR_SENSORDEF_TEMPSENSORSEL;
                                modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, modbusAddress, tempSensor);
                                commResponse.errorText = "设置成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_MEC10.GET_SENSORTYPE:
                            temp = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.MBR_SENSORDEF_SENSORTYPE, 1);

                            DataUnion dataUnionSensorType = new DataUnion();
                            for (int j = 0; j < 1; j++)
                            {
                                dataUnionSensorType = new DataUnion();
                                dataUnionSensorType.USHORT16_0 = temp[j];
                                commResponse.data.Add(dataUnionSensorType);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MEC10.SET_SENSORTYPE:
                            {
                                ushort[] sensorType = new ushort[1];
                                IList<DataUnion> dataUnions = commRequest.data;
                                for (int j = 0; j < dataUnions.Count; j++)
                                {
                                    DataUnion dataUnion = dataUnions[j];
                                    sensorType[j] = dataUnion.USHORT16_0;
                                }
                                ushort modbusAddress = MEC10DataModel.MBR_SENSORDEF_SENSORTYPE;
                                modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, modbusAddress, sensorType);
                                commResponse.errorText = "设置成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_MEC10.GET_OUTPUTTYPE:
                            temp = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);

                            DataUnion dataUnionOutputType = new DataUnion();
                            for (int j = 0; j < 1; j++)
                            {
                                dataUnionOutputType = new DataUnion();
                                dataUnionOutputType.USHORT16_0 = temp[j];
                                commResponse.data.Add(dataUnionOutputType);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MEC10.SET_OUTPUTTYPE:
                            {
                                ushort[] outputType = new ushort[1];
                                IList<DataUnion> dataUnions = commRequest.data;
                                for (int j = 0; j < dataUnions.Count; j++)
                                {
                                    DataUnion dataUnion = dataUnions[j];
                                    outputType[j] = dataUnion.USHORT16_0;
                                }
                                ushort modbusAddress = MEC10DataModel.MBR_SENSORDEF_OUTPUTTYPE;
                                modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, modbusAddress, outputType);
                                commResponse.errorText = "设置成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_MEC10.GET_MSUPPERRANGE:
                            temp = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.MBR_SENSORDEF_MSUPPERRANGE, 1);

                            DataUnion dataUnionMsUpperRange = new DataUnion();
                            for (int j = 0; j < 1; j++)
                            {
                                dataUnionMsUpperRange = new DataUnion();
                                dataUnionMsUpperRange.USHORT16_0 = temp[j];
                                commResponse.data.Add(dataUnionMsUpperRange);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MEC10.SET_MSUPPERRANGE:
                            {
                                ushort[] msUpperRange = new ushort[1];
                                IList<DataUnion> dataUnions = commRequest.data;
                                for (int j = 0; j < dataUnions.Count; j++)
                                {
                                    DataUnion dataUnion = dataUnions[j];
                                    msUpperRange[j] = dataUnion.USHORT16_0;
                                }
                                ushort modbusAddress = MEC10DataModel.MBR_SENSORDEF_MSUPPERRANGE;
                                modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, modbusAddress, msUpperRange);
                                commResponse.errorText = "设置成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        // The serial settings block is returned as signed shorts, as the
                        // measurements, name/version and module info are, while most other reads
                        // fill the unsigned field.
                        case ENUM_COMMAND_MEC10.GET_USART:
                            temp = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.MBR_USART_ADDRESS, MEC10DataModel.MBR_USART_NUM);

                            DataUnion daraUnionUsart = new DataUnion();
                            for (int j = 0; j < MEC10DataModel.MBR_USART_NUM; j++)
                            {
                                daraUnionUsart = new DataUnion();
                                daraUnionUsart.SHORT16_0 = (short)temp[j];
                                commResponse.data.Add(daraUnionUsart);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MEC10.SET_USART:
                            {
                                ushort[] usartSet = new ushort[MEC10DataModel.MBR_USART_NUM];
                                IList<DataUnion> dataUnions = commRequest.data ;
                                // Unlike most writes, this loop runs to the block length, so the
                                // request must carry at least MBR_USART_NUM items. With fewer, the
                                // indexer throws and the write is never sent; extra items are
                                // ignored.
                                for (int j = 0; j < MEC10DataModel.MBR_USART_NUM; j++)
                                {
                                    DataUnion dataUnion = dataUnions[j];
                                    usartSet[j] = dataUnion.USHORT16_0;
                                }

                                ushort modbusAddress = MEC10DataModel.MBR_USART_ADDRESS;

                                int writeTimeout = modbusMaster.Transport.WriteTimeout;
                                int readTimeout = modbusMaster.Transport.ReadTimeout;
                                // The two locals hold the values each property had before, and the
                                // same locals are written back to the same properties after the
                                // write, so each timeout returns to its previous value.
                                modbusMaster.Transport.WriteTimeout = 1000;
                                // Both timeouts are 1000 ms for this one write only, in place of
                                // commTimeout and whatever write timeout was in effect.
                                modbusMaster.Transport.ReadTimeout = 1000;
                                // The finally restores the saved values even when the write
                                // throws, so a failed write does not leave later requests running
                                // with 1000 ms timeouts.
                                try
                                {
                                    modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, modbusAddress, usartSet);
                                }
                                finally
                                {
                                    modbusMaster.Transport.WriteTimeout = writeTimeout;
                                    modbusMaster.Transport.ReadTimeout = readTimeout;
                                }

                                commResponse.errorText = "设置成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_MEC10.GET_DEVICE_NAMEVERSION:
                            {
                                temp = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.MBR_DEVICE_MODULENAME1, MEC10DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                                DataUnion daraUnionDeviceNamever = new DataUnion();
                                for (int j = 0; j < MEC10DataModel.MBR_DEVICE_NAMEVERSION_NUM; j++)
                                {
                                    daraUnionDeviceNamever = new DataUnion();
                                    daraUnionDeviceNamever.SHORT16_0 = (short)temp[j];
                                    commResponse.data.Add(daraUnionDeviceNamever);
                                }
                                commResponse.errorText = "读取成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_MEC10.GET_MODINFO:
                            // Module info is read as MBR_D_MODINFO_NUM signed values from
                            // MBR_D_MODINFO_YYYY, and SET_MODINFO writes back over the same span.
                            temp = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.MBR_D_MODINFO_YYYY, MEC10DataModel.MBR_D_MODINFO_NUM);

                            DataUnion daraUnionModInfo = new DataUnion();
                            for (int j = 0; j < MEC10DataModel.MBR_D_MODINFO_NUM; j++)
                            {
                                daraUnionModInfo = new DataUnion();
                                daraUnionModInfo.SHORT16_0 = (short)temp[j];
                                commResponse.data.Add(daraUnionModInfo);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MEC10.SET_MODINFO:
                            {
                                ushort[] modInfo = new ushort[MEC10DataModel.MBR_D_MODINFO_NUM];
                                IList<DataUnion> dataUnions = commRequest.data;
                                // Same fixed-length copy as SET_USART, so at least
                                // MBR_D_MODINFO_NUM data items are needed before any write is
                                // sent.
                                for (int j = 0; j < MEC10DataModel.MBR_D_MODINFO_NUM; j++)
                                {
                                    DataUnion dataUnion = dataUnions[j];
                                    modInfo[j] = dataUnion.USHORT16_0;
                                }

                                ushort modbusAddress = MEC10DataModel.MBR_D_MODINFO_YYYY;

                                // Same temporary 1000 ms timeouts as SET_USART, restored in the
                                // finally block.
                                int writeTimeout = modbusMaster.Transport.WriteTimeout;
                                int readTimeout = modbusMaster.Transport.ReadTimeout;
                                modbusMaster.Transport.WriteTimeout = 1000;
                                modbusMaster.Transport.ReadTimeout = 1000;
                                try
                                {
                                    modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, modbusAddress, modInfo);
                                }
                                finally
                                {
                                    modbusMaster.Transport.WriteTimeout = writeTimeout;
                                    modbusMaster.Transport.ReadTimeout = readTimeout;
                                }

                                commResponse.errorText = "设置成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_MEC10.SET_DEBUGENABLE_PASSWORD:
                            {
                                // Write-only in this switch; there is no matching read case. Slots
                                // beyond the request's data count are sent as 0.
                                ushort[] debugEnalbePassword = new ushort[MEC10DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                                IList<DataUnion> dataUnions = commRequest.data;
                                for (int j = 0; j < dataUnions.Count; j++)
                                {
                                    DataUnion dataUnion = dataUnions[j];
                                    debugEnalbePassword[j] = dataUnion.USHORT16_0;
                                }
                                ushort modbusAddress = MEC10DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                                // A 0x10 write of the whole MBR_D_DEBUGENABLE_PASSWORD_NUM block,
                                // starting at MBR_D_DEBUGENABLE_PASSWORD1.
                                modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, modbusAddress, debugEnalbePassword);
                                commResponse.errorText = "设置成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_MEC10.GET_DACCALIB:
                            // Reads MBR_DACCALIBIDX_NUM registers from MBR_DACCALIBIDX_VLOT, while
                            // SET_DACCALIB writes a single register chosen by the request.
                            temp = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.MBR_DACCALIBIDX_VLOT, MEC10DataModel.MBR_DACCALIBIDX_NUM);

                            DataUnion daraUnionDacCalib = new DataUnion();
                            for (int j = 0; j < MEC10DataModel.MBR_DACCALIBIDX_NUM; j++)
                            {
                                daraUnionDacCalib = new DataUnion();
                                daraUnionDacCalib.USHORT16_0 = temp[j];
                                commResponse.data.Add(daraUnionDacCalib);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MEC10.SET_DACCALIB:
                            {
                                IList<DataUnion> dataUnions = commRequest.data;
                                // Only the first data item is used; an empty list throws, and the
                                // failure is reported with errorCode -1.
                                ushort dacCalib = dataUnions[0].USHORT16_0;
                                // The target register comes from the request's startReference
                                // rather than from MEC10DataModel, so the caller chooses which
                                // register is written. For example, a startReference equal to
                                // MBR_DACCALIBIDX_VLOT writes that register.
                                ushort modbusAddress = commRequest.startReference;
                                modbusMaster.WriteSingleRegister((byte)deviceCommParams.modbusAddress, modbusAddress, dacCalib);
                                commResponse.errorText = "设置成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_MEC10.GET_DACMODE:
                            // GET_DACMODE reads MBR_DACMODE_NUM registers, while SET_DACMODE
                            // writes only the one at MBR_DACMODE.
                            temp = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MEC10DataModel.MBR_DACMODE, MEC10DataModel.MBR_DACMODE_NUM);

                            DataUnion daraUnionDacWorkmode = new DataUnion();
                            for (int j = 0; j < MEC10DataModel.MBR_DACMODE_NUM; j++)
                            {
                                daraUnionDacWorkmode = new DataUnion();
                                daraUnionDacWorkmode.USHORT16_0 = temp[j];
                                commResponse.data.Add(daraUnionDacWorkmode);
                            }
                            commResponse.errorText = "读取成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MEC10.SET_DACMODE:
                            {
                                IList<DataUnion> dataUnions = commRequest.data;
                                ushort dacWorkmode = dataUnions[0].USHORT16_0;
                                // Function 0x06 write of the first data item to MBR_DACMODE.
                                modbusMaster.WriteSingleRegister((byte)deviceCommParams.modbusAddress, MEC10DataModel.MBR_DACMODE, dacWorkmode);
                                commResponse.errorText = "设置成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        // An unhandled command leaves the response unsent. If it came from the
                        // common list, it is still picked again on each round.
                        default:
                            break;
                    }
                }
                catch (TimeoutException e)
                {
                    // A timeout after the library's retries. errorCode stays -1, and the text
                    // starts with the read-failure prefix even when the failed command was a
                    // write, so only command tells a read failure from a write failure.
                    commResponse.errorText = "读取失败" + e.Message;
                    // If a handler throws from this call, the exception is not caught again. It
                    // leaves the loop and DoWork, and the finally block closes the port.
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (Exception e)
                {
                    // Every other exception is reported the same way, including one from a data
                    // list of the wrong length or from a device error reply, and the loop then
                    // continues with the next request.
                    commResponse.errorText = "读取失败" + e.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
            }
            }
            finally
            {
                // Runs when the loop ends through RequestStop or when an exception leaves the
                // method after the port was opened.
                serialPort.Close();
            }
        }
        /// <summary>
        /// Only sets the flag and does not wait. The worker exits after its current request or its
        /// 50 ms sleep, and the port closes in DoWork's finally, so a caller that needs the port
        /// closed must wait for the thread running DoWork to end.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
