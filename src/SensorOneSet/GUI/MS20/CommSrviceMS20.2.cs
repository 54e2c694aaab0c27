/*
 * Runs one serial Modbus RTU session for a single device and turns queued requests into register
 * reads and writes. Callers fill two queues through AddUserRequest and AddCommonRequest, then run
 * DoWork on a worker thread. DoWork opens the port from the DeviceCommParams given to the
 * constructor and loops: it takes a user request first, and otherwise the next common request in
 * rotation. Each request's command selects a block of input or holding registers, and the outcome
 * is packed into a CommResponse and raised through MessageSend, with errorCode 0 on success and -1
 * when the Modbus call throws. RequestStop sets a flag that ends the loop after the current
 * request, and the port is then closed.
 */
#region Using Directives

using Modbus.Device;
using System;
using System.Collections.Generic;
using System.Linq;
using Com.DrasaRen.SensorOneSet.Common;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;
using Modbus.IO;

#endregion

namespace Com.DrasaRen.SensorOneSet.GUI.MS20
{
    #region CommSrviceMS20类

    /// <summary>
    /// Owns the request queues and the stop flag that the worker loop in DoWork reads. Other
    /// threads add requests, the worker consumes them, and every result comes back through the
    /// MessageSend event rather than a return value.
    /// </summary>
    public class CommSrviceMS20
    {
        #region 变量

        /// <summary>
        /// Public so that the owner can keep the worker thread that runs DoWork here; nothing in
        /// this class assigns or starts it.
        /// </summary>
        public Thread sendthread;
        /// <summary>
        /// Marked volatile so that a write from RequestStop on another thread is seen by the while
        /// test in DoWork without a lock. Once true, it is never reset here, so a stopped instance
        /// cannot be restarted by calling DoWork again without the loop exiting at once.
        /// </summary>
        private volatile bool _shouldStop;

        //串口线程相关
        DeviceCommParams deviceCommParams=null;//通讯参数
        /// <summary>
        /// Requests here are handled once, in arrival order, and removed when taken. Every access,
        /// from callers and from the worker, locks this list's SyncRoot.
        /// </summary>
        List<CommRequest> listUserRequest = new List<CommRequest>();//用户请求队列
        /// <summary>
        /// Unlike the user queue, requests here are never removed, so each one is polled again and
        /// again in rotation for as long as the worker runs. Access is guarded by this list's
        /// SyncRoot.
        /// </summary>
        List<CommRequest> listCommonRequest = new List<CommRequest>();//公共请求队列
        #endregion 变量

        #region 构造函数

        /// <summary>
        /// Only stores the reference. The port is not opened until DoWork runs, so the port
        /// settings can still be changed on the object until then. modbusAddress is read again for
        /// every request.
        /// </summary>
        public CommSrviceMS20(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
            
        }
        #endregion 构造函数

        #region 函数

        /// <summary>
        /// Safe to call from any thread while DoWork runs, because the worker takes from this list
        /// under the same SyncRoot lock. Duplicates are kept, so the same command queued twice is
        /// sent twice.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }
        /// <summary>
        /// Keeps at most one common request per command value. A second request with an existing
        /// command is dropped silently, even if its data differs, so changing a polled request's
        /// payload means editing or replacing the stored object.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {
                #region 看是否重复

                // The query runs inside the lock, so the check and the add below cannot interleave
                // with the worker's read of the list.
                var queryListCommonRequest = from p in listCommonRequest
                                             where p.command == commRequest.command
                                             select p;
                IList<CommRequest> listQueryRequest = queryListCommonRequest.ToList();

                // Only adds when no stored request has the same command. For example, with
                // GET_MEASVALUE already queued, another GET_MEASVALUE leaves the list unchanged.
                if (listQueryRequest == null || listQueryRequest.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                } 
                #endregion ;
            }
        }

        #endregion 函数

        #region 事件

        /// <summary>
        /// Raised from DoWork, so handlers run on the worker thread. A Windows Forms handler must
        /// marshal to the UI thread itself before touching controls.
        /// </summary>
        public event MessageEventHandler MessageSend;
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        /// <summary>
        /// Public, so code outside this class can also raise MessageSend through it. When no
        /// handler is attached, the response is simply discarded.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        }
        #endregion 事件

        #region 线程处理函数
        /// <summary>
        /// Meant as the worker thread's body; it blocks until RequestStop is called. If the port
        /// cannot be opened, the exception from Open leaves this method before the loop starts.
        /// Errors inside the loop are caught per request and reported as responses.
        /// </summary>
        public void DoWork()
        {
            SerialPort commPort = null;
            // Port name, baud rate, data bits, parity and stop bits are read once here. Changing
            // them on deviceCommParams afterwards has no effect until DoWork is started again.
            commPort = new SerialPort(deviceCommParams.commPort);
            commPort.BaudRate = deviceCommParams.commBaudrate;
            commPort.DataBits = deviceCommParams.commDatabits;
            commPort.Parity = deviceCommParams.commParity;
            commPort.StopBits = deviceCommParams.commStopbits;
            commPort.Open();
            // RTU framing over the open port. Every register call below goes through this single
            // master, so requests are strictly one at a time.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(commPort);
            // The default read timeout and retry count come from the parameters. The
            // SET_EPCALIBSEGCOFF, SET_USART and SET_MODINFO cases raise the timeouts for a single
            // write and restore them afterwards.
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            master.Transport.Retries = deviceCommParams.commRetryCount;
            // Pause before each retry. With commRetryCount of 2, a silent device costs roughly
            // three timeouts plus two 50 ms waits before the exception reaches the catch blocks.
            master.Transport.WaitToRetryMilliseconds = 50;
            // Rotation position in the common queue. It is kept across passes so that each common
            // request gets its turn.
            int commonindex = 0;
            // The flag is checked only between requests, so stopping waits for the request in
            // progress to finish, including any timeouts and retries.
            while (!_shouldStop)
            {
                #region 读取命令

                // A request is chosen with a strict priority: one user request if any is waiting,
                // otherwise one common request, otherwise none.
                CommRequest request = null;
                {
                    //先处理用户的请求，如果没有，则处理公共命令。
                    lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
                    {
                        // Only one user request is taken per pass. After it is processed the loop
                        // comes back here, so a steady stream of user requests holds off all
                        // common polling.
                        if (listUserRequest.Count > 0)
                        {
                            request = listUserRequest[0];
                            // Removed while still under the lock, so each user request is
                            // processed by exactly one pass.
                            listUserRequest.RemoveAt(0);
                        }
                    }
                    // The common queue is consulted only when no user request was found, and under
                    // its own lock.
                    if (request == null)
                    {
                        lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
                        {
                            if (listCommonRequest.Count > 0)
                            {

                                // The entry is read and left in place. For example, with three
                                // common requests the indices go 0, 1, 2, then wrap back to 0.
                                // Because the list is only ever added to here, commonindex stays
                                // below Count.
                                request = listCommonRequest[commonindex++];
                                if (commonindex >= listCommonRequest.Count) commonindex = 0;
                            }
                        }
                    }
                }
                // With both queues empty, the worker sleeps 100 ms before checking again, so a
                // newly added request waits up to that long.
                if (request == null)
                {
                    Thread.Sleep(100);
                    continue;
                }

                #endregion 读取命令
                // Holds the registers returned by the read cases. The write cases leave it null.
                ushort[] hr = null;

                //处理命令集
                CommResponse response = new CommResponse();
                // The response carries the request's command so that handlers can tell which
                // request it answers.
                response.command = request.command;
                // Starts as failure. The error paths only replace errorText, so -1 is what
                // handlers see when a Modbus call throws. Each success path sets it to 0 just
                // before raising the event.
                response.errorCode = -1;
                try
                {
                    // There is no default case, so a command value not listed here produces no
                    // Modbus traffic and no MessageSend at all.
                    switch ((ENUM_COMMAND_MS20)request.command)
                    {
                        #region 公共命令
                        case ENUM_COMMAND_MS20.GET_MEASVALUE:
                            #region 读测量值
                            // Uses input registers, not holding registers like the other reads,
                            // starting at MBR_MEASVALUE_CHN0 for CHANNEL_TOTALNUM_SNRINPUT
                            // registers. It returns one DataUnion per register.
                            hr = master.ReadInputRegisters((byte)deviceCommParams.modbusAddress, MS20DataModel.MBR_MEASVALUE_CHN0, MS20DataModel.CHANNEL_TOTALNUM_SNRINPUT);

                            DataUnion dataUnion;
                            for (int i = 0; i < MS20DataModel.CHANNEL_TOTALNUM_SNRINPUT; i++)
                            {
                                dataUnion = new DataUnion();
                                // Stored as a signed value. For example, a raw register of 65535
                                // becomes -1 and 32768 becomes -32768. The other reads keep the
                                // unsigned USHORT16_0, except USART, name/version and module info.
                                dataUnion.SHORT16_0 = (short)hr[i];
                                response.data.Add(dataUnion);
                            }
                            // The success text comes from the application resources by key. If the
                            // key is missing, GetString returns null rather than throwing.
                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        #endregion 读
                        case ENUM_COMMAND_MS20.GET_TEMPCALIB:
                            #region 读温度校准参数
                            // Reads REG_ENGCALIB_TEMPNUM holding registers from REG_ENGCALIB_TEMP.
                            // The same block is written back by SET_TEMPCALIB.
                            hr = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS20DataModel.REG_ENGCALIB_TEMP, MS20DataModel.REG_ENGCALIB_TEMPNUM);

                            for (int i = 0; i < MS20DataModel.REG_ENGCALIB_TEMPNUM; i++)
                            {

                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = hr[i];
                                response.data.Add(dataUnion);
                            }

                            // This pair of cases uses fixed texts instead of the resource lookup
                            // used by the other cases.
                            response.errorText = "读取温度校准成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        #endregion
                        case ENUM_COMMAND_MS20.SET_TEMPCALIB:
                            #region 设置温度校准参数
                            {
                                // The buffer is sized to the register block, and the whole block
                                // is always written. If request.data has fewer items, the
                                // remaining registers are written as 0.
                                ushort[] data = new ushort[MS20DataModel.REG_ENGCALIB_TEMPNUM];


                                IList<DataUnion> dataList = request.data;
                                int index = 0;
                                // Copies in list order. A list longer than the buffer throws
                                // IndexOutOfRangeException before anything is written, and the
                                // failure is reported through the general catch.
                                foreach (DataUnion d in dataList)
                                {
                                    data[index] = d.USHORT16_0;
                                    index++;
                                }
                                ushort startAddress = MS20DataModel.REG_ENGCALIB_TEMP;
                                // One Write Multiple Registers call covering the whole block from
                                // REG_ENGCALIB_TEMP.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, data);

                                response.errorText = "设置温度校准成功";
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        #endregion 写 设置温度校准参数
                        case ENUM_COMMAND_MS20.GET_AQPARAMTYPE:
                            #region 读气体参数
                            // The register count for this read is fixed at 2, while the loop below
                            // copies REG_AQPARAMTYPE_NUM values from the result.
                            hr = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS20DataModel.REG_SNRUSRCFG_AQ0PARAMTYPE, 2);

                            for (int i = 0; i < MS20DataModel.REG_AQPARAMTYPE_NUM; i++)
                            {

                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = hr[i];
                                response.data.Add(dataUnion);
                            }

                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        #endregion
                        case ENUM_COMMAND_MS20.SET_AQPARAMTYPE:
                            #region 设置气体参数
                            {
                                // A fixed two-register buffer, matching the count used by
                                // GET_AQPARAMTYPE. The same copy rules apply: missing items become
                                // 0, and extra items throw.
                                ushort[] data = new ushort[2];


                                IList<DataUnion> dataList = request.data;
                                int index = 0;
                                foreach (DataUnion d in dataList)
                                {
                                    data[index] = d.USHORT16_0;
                                    index++;
                                }
                                ushort startAddress = MS20DataModel.REG_SNRUSRCFG_AQ0PARAMTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, data);

                                response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        #endregion 写 
                        case ENUM_COMMAND_MS20.GET_EPCALIBSEG:
                            #region 读多点线性化分段
                            // Reads MBR_VWCUDF_SEG_NUM holding registers starting at
                            // MBR_VWCUDF_SEG0.
                            hr = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS20DataModel.MBR_VWCUDF_SEG0, MS20DataModel.MBR_VWCUDF_SEG_NUM);

                            for (int i = 0; i < MS20DataModel.MBR_VWCUDF_SEG_NUM; i++)
                            {

                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = hr[i];
                                response.data.Add(dataUnion);
                            }

                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        #endregion
                        case ENUM_COMMAND_MS20.SET_EPCALIBSEG:
                            #region 设置多点线性化分段
                            {
                                // A full-block write of MBR_VWCUDF_SEG_NUM registers. Any item
                                // beyond that count fails the whole request before it is sent.
                                ushort[] data = new ushort[MS20DataModel.MBR_VWCUDF_SEG_NUM];


                                IList<DataUnion> dataList = request.data;
                                int index = 0;
                                foreach (DataUnion d in dataList)
                                {
                                    data[index] = d.USHORT16_0;
                                    index++;
                                }
                                ushort startAddress = MS20DataModel.MBR_VWCUDF_SEG0;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, data);

                                response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        #endregion 写 
                        case ENUM_COMMAND_MS20.GET_EPCALIBSEGCOFF:
                            #region 读多点线性化校准系数
                            // Reads MBR_VWCUDF_COFF_NUM holding registers from MBR_VWCUDF_COFF00,
                            // the same block that SET_EPCALIBSEGCOFF writes.
                            hr = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS20DataModel.MBR_VWCUDF_COFF00, MS20DataModel.MBR_VWCUDF_COFF_NUM);

                            for (int i = 0; i < MS20DataModel.MBR_VWCUDF_COFF_NUM; i++)
                            {

                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = hr[i];
                                response.data.Add(dataUnion);
                            }

                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        #endregion 读
                        case ENUM_COMMAND_MS20.SET_EPCALIBSEGCOFF:
                            #region 设置多点线性化校准系数
                            {
                                // Built the same way as the other block writes. The difference is
                                // the longer response timeout set below for this one write.
                                ushort[] data = new ushort[MS20DataModel.MBR_VWCUDF_COFF_NUM];


                                IList<DataUnion> dataList = request.data;
                                int index = 0;
                                foreach (DataUnion d in dataList)
                                {
                                    data[index] = d.USHORT16_0;
                                    index++;
                                }
                                // The configured timeout is saved so it can be put back. The
                                // override is 2000 ms no matter what commTimeout is.
                                int oldTimeout = master.Transport.ReadTimeout;
                                master.Transport.ReadTimeout = 2000;
                                ushort startAddress = MS20DataModel.MBR_VWCUDF_COFF00;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, data);
                                }
                                finally
                                {
                                    // This restore runs whether the write succeeds or throws, so
                                    // the 2000 ms timeout applies to this request only.
                                    master.Transport.ReadTimeout = oldTimeout;
                                }

                                response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        #endregion 写
                        case ENUM_COMMAND_MS20.GET_FACTORYRAWAD:
                            #region 读工厂校准采样值
                            // Reads MBR_FACTORYMEAS_NUM registers from
                            // MBR_FACTORYMEAS_MSFACTORYRAWAD. There is no matching write case
                            // here.
                            hr = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS20DataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD, MS20DataModel.MBR_FACTORYMEAS_NUM);

                            for (int i = 0; i < MS20DataModel.MBR_FACTORYMEAS_NUM; i++)
                            {

                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = hr[i];
                                response.data.Add(dataUnion);
                            }

                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        #endregion 读
                        case ENUM_COMMAND_MS20.GET_ENGCALIBAIR:
                            #region 读空气校准参数
                            // This and the following single-register reads share one shape: one
                            // holding register, one unsigned DataUnion, and the read-success text.
                            hr = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS20DataModel.MBR_ENGCALIB_AIR, 1);

                            for (int i = 0; i < 1; i++)
                            {

                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = hr[i];
                                response.data.Add(dataUnion);
                            }

                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        #endregion
                        case ENUM_COMMAND_MS20.SET_ENGCALIBAIR:
                            #region 设置空气校准参数
                            {
                                // A single-register write sent with Write Multiple Registers. Only
                                // the first item of request.data can fit; an empty list writes 0,
                                // and two or more items throw before sending.
                                ushort[] data = new ushort[1];


                                IList<DataUnion> dataList = request.data;
                                int index = 0;
                                foreach (DataUnion d in dataList)
                                {
                                    data[index] = d.USHORT16_0;
                                    index++;
                                }
                                ushort startAddress = MS20DataModel.MBR_ENGCALIB_AIR;
                                // Targets MBR_ENGCALIB_AIR, the same register that GET_ENGCALIBAIR
                                // reads.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, data);

                                response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        #endregion
                        case ENUM_COMMAND_MS20.GET_ENGCALIBWATER:
                            #region 读水校准参数
                            // Reads the single register at MBR_ENGCALIB_WATER.
                            hr = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS20DataModel.MBR_ENGCALIB_WATER, 1);

                            for (int i = 0; i < 1; i++)
                            {

                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = hr[i];
                                response.data.Add(dataUnion);
                            }

                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        #endregion
                        case ENUM_COMMAND_MS20.SET_ENGCALIBWATER:
                            #region 设置水校准参数
                            {
                                // Same one-register write pattern as SET_ENGCALIBAIR, aimed at
                                // MBR_ENGCALIB_WATER.
                                ushort[] data = new ushort[1];


                                IList<DataUnion> dataList = request.data;
                                int index = 0;
                                foreach (DataUnion d in dataList)
                                {
                                    data[index] = d.USHORT16_0;
                                    index++;
                                }
                                ushort startAddress = MS20DataModel.MBR_ENGCALIB_WATER;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, data);

                                response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        #endregion
                        case ENUM_COMMAND_MS20.GET_SENSORTYPE:
                            #region 传感器类型
                            // Reads the single register at MBR_SENSORDEF_SENSORTYPE.
                            hr = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS20DataModel.MBR_SENSORDEF_SENSORTYPE, 1);

                            for (int i = 0; i < 1; i++)
                            {

                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = hr[i];
                                response.data.Add(dataUnion);
                            }

                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        #endregion
                        case ENUM_COMMAND_MS20.SET_SENSORTYPE:
                            #region 设置传感器类型
                            {
                                // Writes one value to MBR_SENSORDEF_SENSORTYPE, with the same
                                // one-item copy rule as the other single-register writes.
                                ushort[] data = new ushort[1];


                                IList<DataUnion> dataList = request.data;
                                int index = 0;
                                foreach (DataUnion d in dataList)
                                {
                                    data[index] = d.USHORT16_0;
                                    index++;
                                }
                                ushort startAddress = MS20DataModel.MBR_SENSORDEF_SENSORTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, data);

                                response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        #endregion
                        case ENUM_COMMAND_MS20.GET_OUTPUTTYPE:
                            #region 传感器输出类型
                            // Reads the single register at MBR_SENSORDEF_OUTPUTTYPE.
                            hr = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS20DataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);

                            for (int i = 0; i < 1; i++)
                            {

                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = hr[i];
                                response.data.Add(dataUnion);
                            }

                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        #endregion
                        case ENUM_COMMAND_MS20.SET_OUTPUTTYPE:
                            #region 设置传感器输出类型
                            {
                                // Writes one value to MBR_SENSORDEF_OUTPUTTYPE, with the same
                                // one-item copy rule.
                                ushort[] data = new ushort[1];


                                IList<DataUnion> dataList = request.data;
                                int index = 0;
                                foreach (DataUnion d in dataList)
                                {
                                    data[index] = d.USHORT16_0;
                                    index++;
                                }
                                ushort startAddress = MS20DataModel.MBR_SENSORDEF_OUTPUTTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, data);

                                response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        #endregion
                        case ENUM_COMMAND_MS20.GET_MSUPPERRANGE:
                            #region 传感器保留高限
                            // Reads the single register at MBR_SENSORDEF_MSUPPERRANGE.
                            hr = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS20DataModel.MBR_SENSORDEF_MSUPPERRANGE, 1);

                            for (int i = 0; i < 1; i++)
                            {

                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = hr[i];
                                response.data.Add(dataUnion);
                            }

                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        #endregion
                        case ENUM_COMMAND_MS20.SET_MSUPPERRANGE:
                            #region 传感器保留高限
                            {
                                // Writes one value to MBR_SENSORDEF_MSUPPERRANGE, with the same
                                // one-item copy rule.
                                ushort[] data = new ushort[1];


                                IList<DataUnion> dataList = request.data;
                                int index = 0;
                                foreach (DataUnion d in dataList)
                                {
                                    data[index] = d.USHORT16_0;
                                    index++;
                                }
                                ushort startAddress = MS20DataModel.MBR_SENSORDEF_MSUPPERRANGE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, data);

                                response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        #endregion
                        case ENUM_COMMAND_MS20.GET_SOILTYPE:
                            #region 读土壤类型
                            // Reads the single register at MBR_SOILTYPE.
                            hr = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS20DataModel.MBR_SOILTYPE, 1);

                            for (int i = 0; i < 1; i++)
                            {

                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = hr[i];
                                response.data.Add(dataUnion);
                            }

                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        #endregion
                        case ENUM_COMMAND_MS20.SET_SOILTYPE:
                            #region 设置土壤类型
                            {
                                // Writes one value to MBR_SOILTYPE, with the same one-item copy
                                // rule.
                                ushort[] data = new ushort[1];


                                IList<DataUnion> dataList = request.data;
                                int index = 0;
                                foreach (DataUnion d in dataList)
                                {
                                    data[index] = d.USHORT16_0;
                                    index++;
                                }
                                ushort startAddress = MS20DataModel.MBR_SOILTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, data);

                                response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        #endregion
                        case ENUM_COMMAND_MS20.GET_USART:
                            #region 读串口
                            // Reads MBR_USART_NUM registers from MBR_USART_ADDRESS and returns
                            // them as signed values, as the measurement read does.
                            hr = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS20DataModel.MBR_USART_ADDRESS, MS20DataModel.MBR_USART_NUM);

                            for (int i = 0; i < MS20DataModel.MBR_USART_NUM; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.SHORT16_0 = (short)hr[i];
                                response.data.Add(dataUnion);
                            }
                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        #endregion
                        case ENUM_COMMAND_MS20.SET_USART:
                            #region 串口
                            {
                                // Unlike the foreach-based writes, the loop below indexes
                                // request.data directly. The list must hold at least MBR_USART_NUM
                                // items, and any extra items are ignored rather than causing an
                                // error.
                                ushort[] data = new ushort[MS20DataModel.MBR_USART_NUM];


                                IList<DataUnion> dataList = request.data;
                                for (int i = 0; i < MS20DataModel.MBR_USART_NUM; i++)
                                {
                                    DataUnion d = dataList[i];
                                    data[i] = d.USHORT16_0;
                                }
                                ushort startAddress = MS20DataModel.MBR_USART_ADDRESS;
                                // Both the write and read timeouts are saved and set to 1000 ms
                                // for this write, then put back afterwards, even if the write
                                // throws.
                                int writeOver = master.Transport.WriteTimeout;
                                int readOver = master.Transport.ReadTimeout;

                                // These take effect only for the next WriteMultipleRegisters call.
                                // The finally block puts back the values saved just above.
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, data);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = writeOver;
                                    master.Transport.ReadTimeout = readOver;
                                }
                                response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        #endregion
                        case ENUM_COMMAND_MS20.GET_DEVICE_NAMEVERSION:
                            #region 读模块名及版本号
                            // Reads MBR_DEVICE_NAMEVERSION_NUM registers from
                            // MBR_DEVICE_MODULENAME1 as signed values. Turning them into text is
                            // left to the event handler.
                            hr = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS20DataModel.MBR_DEVICE_MODULENAME1, MS20DataModel.MBR_DEVICE_NAMEVERSION_NUM);

                            for (int i = 0; i < MS20DataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.SHORT16_0 = (short)hr[i];
                                response.data.Add(dataUnion);
                            }
                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        #endregion
                        case ENUM_COMMAND_MS20.GET_MODINFO:
                            #region 模组信息
                            // Reads MBR_D_MODINFO_NUM registers from MBR_D_MODINFO_YYYY as signed
                            // values. They are written back by SET_MODINFO.
                            hr = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS20DataModel.MBR_D_MODINFO_YYYY, MS20DataModel.MBR_D_MODINFO_NUM);

                            for (int i = 0; i < MS20DataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                dataUnion = new DataUnion();
                                dataUnion.SHORT16_0 = (short)hr[i];
                                response.data.Add(dataUnion);
                            }
                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        #endregion
                        case ENUM_COMMAND_MS20.SET_MODINFO:
                            #region 模组信息
                            {
                                // Copied by index like SET_USART, so request.data needs at least
                                // MBR_D_MODINFO_NUM items, and only that many are sent.
                                ushort[] data = new ushort[MS20DataModel.MBR_D_MODINFO_NUM];


                                IList<DataUnion> dataList = request.data;
                                for (int i = 0; i < MS20DataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    DataUnion d = dataList[i];
                                    data[i] = d.USHORT16_0;
                                }
                                ushort startAddress = MS20DataModel.MBR_D_MODINFO_YYYY;
                                // The same save, override to 1000 ms, and restore-in-finally
                                // sequence as SET_USART. Both timeouts return to their previous
                                // values even when the write throws.
                                int writeOver = master.Transport.WriteTimeout;
                                int readOver = master.Transport.ReadTimeout;

                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, data);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = writeOver;
                                    master.Transport.ReadTimeout = readOver;
                                }
                                response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        #endregion
                        case ENUM_COMMAND_MS20.SET_DEBUGENABLE_PASSWORD:
                            #region 调试使能密码
                            {
                                // There is no read case for this block. The values are copied with
                                // the foreach rules: missing items are written as 0, and extra
                                // items fail the request.
                                ushort[] data = new ushort[MS20DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];


                                IList<DataUnion> dataList = request.data;
                                int index = 0;
                                foreach (DataUnion d in dataList)
                                {
                                    data[index] = d.USHORT16_0;
                                    index++;
                                }
                                // The block starts at MBR_D_DEBUGENABLE_PASSWORD1 and is
                                // MBR_D_DEBUGENABLE_PASSWORD_NUM registers long.
                                ushort startAddress = MS20DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, data);
                                response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        #endregion

                        case ENUM_COMMAND_MS20.GET_DACCALIB:
                            #region 读DAC校准参数
                            // Reads MBR_DACCALIBIDX_NUM registers starting at
                            // MBR_DACCALIBIDX_VLOT.
                            hr = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS20DataModel.MBR_DACCALIBIDX_VLOT, MS20DataModel.MBR_DACCALIBIDX_NUM);

                            for (int i = 0; i < MS20DataModel.MBR_DACCALIBIDX_NUM; i++)
                            {

                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = hr[i];
                                response.data.Add(dataUnion);
                            }

                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        #endregion
                        case ENUM_COMMAND_MS20.SET_DACCALIB:
                            #region 
                            {
                                // Only the first item of request.data is sent. An empty list makes
                                // the indexer throw, and the request is reported as failed.
                                ushort data;


                                IList<DataUnion> dataList = request.data;
                                data = dataList[0].USHORT16_0;
                                // This is the only case that takes its register address from the
                                // request (startReference) rather than from a fixed constant. That
                                // lets one command write any single register, and it uses Write
                                // Single Register instead of the multi-register write.
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, request.startReference, data);

                                response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        #endregion 

                        case ENUM_COMMAND_MS20.GET_DACMODE:
                            #region 读DAC模式
                            // Reads MBR_DACMODE_NUM registers starting at MBR_DACMODE.
                            hr = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MS20DataModel.MBR_DACMODE, MS20DataModel.MBR_DACMODE_NUM);

                            for (int i = 0; i < MS20DataModel.MBR_DACMODE_NUM; i++)
                            {

                                dataUnion = new DataUnion();
                                dataUnion.USHORT16_0 = hr[i];
                                response.data.Add(dataUnion);
                            }

                            response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        #endregion
                        case ENUM_COMMAND_MS20.SET_DACMODE:
                            #region 
                            {
                                ushort data;


                                IList<DataUnion> dataList = request.data;
                                data = dataList[0].USHORT16_0;
                                // Writes only the first item, as a single register at the fixed
                                // MBR_DACMODE address, even when MBR_DACMODE_NUM covers more
                                // registers.
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, MS20DataModel.MBR_DACMODE, data);

                                response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                response.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(response));
                            }
                            break;
                        #endregion 
                        #endregion 公共命令
                    }
                }
                catch (TimeoutException e)
                {
                    {
                        // errorCode is still -1 from before the try. A failed user request is not
                        // queued again, while a failed common request stays in the rotation and is
                        // tried on its next turn.
                        response.errorText = " " + e.Message;
                        OnMessageSend(this, new MessageEventArgs(response));
                    }
                }
                catch (Exception e)
                {
                    // Also catches exceptions thrown by MessageSend handlers inside the try. In
                    // that case the same response object, which already has errorCode 0, is raised
                    // a second time with errorText replaced by the handler's exception message.
                    response.errorText = " " + e.Message;
                    OnMessageSend(this, new MessageEventArgs(response));
                }
            }
            // Reached only after RequestStop ends the loop. An exception escaping the loop would
            // skip this Close.
            commPort.Close();
        }
        #region requeststop
        /// <summary>
        /// Only sets the flag and does not wait. The caller can join the worker thread to know when
        /// the port has been closed.
        /// </summary>
        public void RequestStop()
        {
            // A request in progress, or a 100 ms idle sleep, finishes before the loop sees this
            // value.
            _shouldStop = true;
        }
        #endregion

        #endregion 线程处理函数
    }
    #endregion 
}
