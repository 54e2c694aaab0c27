/*
 * Runs a Modbus RTU master on one serial port in a loop and reports every exchange with the device
 * through the MessageSend event. Callers queue work in two ways. AddUserRequest entries are taken
 * once, in arrival order. AddCommonRequest entries stay in a list keyed by command and are cycled
 * whenever no user request is waiting. DoWork opens the port from the DeviceCommParams given to
 * the constructor, turns each request's command into a holding-register read or write, and packs
 * the register values into a CommResponse. It blocks until RequestStop sets the stop flag. Both
 * lists are shared between caller threads and the loop, and each is guarded by a lock on its own
 * SyncRoot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Modbus.Device;
using System.IO.Ports;
using Com.DrasaRen.MSOneSet.Common;



namespace Com.DrasaRen.MSOneSet.GUI.MT10
{
    //定义发生事件的类
    public class CommSrviceMT10
    {
        /// <summary>
        /// Signature shared by every MessageSend subscriber; the MessageEventArgs it receives is
        /// built around the CommResponse produced for one request.
        /// </summary>
        public delegate void MessageEventHandler(object sender, MessageEventArgs e); //定义一个处理器回调函数的声明
        /// <summary>
        /// Port name, baud rate, framing, timeout and retry count are read once, when DoWork opens
        /// the port. modbusAddress is read again for every request, through the (Byte) casts below.
        /// </summary>
        private DeviceCommParams deviceCommParams;
        /// <summary>
        /// One-shot queue: DoWork takes entries from index 0 and removes them, so each user request
        /// is sent at most once.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Standing requests with at most one entry per command. DoWork only reads from this list,
        /// so an entry keeps being polled for as long as the loop runs.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();

        /// <summary>
        /// Only stores the settings; no port is opened until DoWork runs.
        /// </summary>
        public CommSrviceMT10(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        //添加用户命令
        public void AddUserRequest(CommRequest commRequest)
        {
            // Same lock object that DoWork takes before RemoveAt(0), so an Add and a dequeue can
            // never interleave on the list.
            lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
            {
                this.listUserRequest.Add(commRequest);
            }
        }

        /// <summary>
        /// Adds a standing request unless one with the same command is already listed; in that case
        /// the new request, including its data, is dropped and the existing entry keeps being
        /// polled.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {
                // ToList returns a list that is empty when no entry matches, so Count == 0 is the
                // test that decides a new command.
                var list = this.listCommonRequest.Where(p => p.command == commRequest.command).ToList();
                if (list == null || list.Count == 0)
                {
                    this.listCommonRequest.Add(commRequest);
                }
            }
        }

        //事件对象相关
        public event MessageEventHandler MessageSend/*定义事件对象*/;

        /// <summary>
        /// Raises MessageSend synchronously on the caller's thread; inside DoWork that is the
        /// worker loop, so a slow subscriber delays the next Modbus request.
        /// </summary>
        public void OnMessageSend(Object sender, MessageEventArgs e)
        {
            // Copying the delegate to a local first keeps the null check and the call on the same
            // value, even if a subscriber is removed on another thread in between.
            MessageEventHandler handler = MessageSend;
            if (handler != null)
            {
                //如果有对象注册
                handler(sender, e); //调用所有注册对象的方法
            }
        }

        public Thread sendthread;

        /// <summary>
        /// volatile so the loop in DoWork re-reads the value written by RequestStop on another
        /// thread. Only RequestStop assigns it, and nothing sets it back to false, so a later
        /// DoWork call would open the port, skip the loop and close the port again.
        /// </summary>
        private volatile bool _shouldStop;

        /// <summary>
        /// Blocks the calling thread for the whole session, so it is meant to run on a thread of
        /// its own. Exceptions from a single request are caught inside the loop. Exceptions from
        /// opening or configuring the port leave DoWork to the caller.
        /// </summary>
        public void DoWork()
        {
            SerialPort port = null;
            // Serial settings come straight from DeviceCommParams. Open throws if the port name
            // does not exist or is in use, and that happens before the try block, so the finally
            // that closes the port is not reached in that case.
            port = new SerialPort(deviceCommParams.commPort);
            port.BaudRate = deviceCommParams.commBaudrate;
            port.DataBits = deviceCommParams.commDatabits;
            port.Parity = deviceCommParams.commParity;
            port.StopBits = deviceCommParams.commStopbits;
            port.Open();
            try
            {
            // NModbus RTU master: frames each request in RTU format with CRC over the opened port
            // and waits for the matching reply.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(port);
            // ReadTimeout is in milliseconds. A device that does not answer is retried up to
            // Retries times, with the 50 ms pause set below between tries, so one silent request
            // can hold the loop for several timeout periods before the exception reaches the catch
            // blocks.
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            master.Transport.Retries = deviceCommParams.commRetryCount; 
            master.Transport.WaitToRetryMilliseconds = 50;
            // Round-robin position in listCommonRequest. It lives outside the while loop, so
            // cycling resumes where the previous pass stopped.
            int j=0;
            while (!_shouldStop)
            {
                
                ushort[] holding_register1 = null;
                CommRequest request = null;
                // The user queue is checked first on every pass, so a queued user command always
                // goes ahead of the next common poll. While users keep queueing, no common request
                // is sent.
                lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        request = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }

                if (request == null)
                {
                    lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Round-robin pick. With three entries, successive passes take index 0
                            // (j becomes 1), 1 (j becomes 2) and 2 (j becomes 3, reset to 0). The
                            // list only grows and j is reset as soon as it reaches Count, so the
                            // index stays in range.
                            request = listCommonRequest[j++];
                            if (j >= listCommonRequest.Count)
                            {
                                j = 0;
                            }
                        }
                    }
                }

                // Nothing queued yet: wait and look again.
                if (request == null)
                {
                    Thread.Sleep(50);
                    continue;
                }
                // errorCode starts at -1 and only a successful case sets it to 0, so a response
                // sent from either catch block still carries -1.
                CommResponse response = new CommResponse();
                response.command = request.command;
                response.errorCode = -1;
                try
                {
                    // The int command is cast to ENUM_COMMAND_MT10. A value that matches no case
                    // falls to default and produces no event.
                    switch ((ENUM_COMMAND_MT10)request.command)
                    {
                        case ENUM_COMMAND_MT10.GET_MEASVALUE://测量命令
                            // Reads CHANNEL_TOTALNUM_SNRINPUT consecutive registers starting at
                            // MBR_MEASVALUE_CHN0, one per channel. Each is stored as a signed
                            // value, so a raw register of 0xFFFE becomes -2 in SHORT16_0.
                            holding_register1 = master.ReadHoldingRegisters((Byte)deviceCommParams.modbusAddress, MT10DataModel.MBR_MEASVALUE_CHN0, MT10DataModel.CHANNEL_TOTALNUM_SNRINPUT);
                            DataUnion temp;
                            for (int i = 0; i < MT10DataModel.CHANNEL_TOTALNUM_SNRINPUT; i++)
                            {
                                temp = new DataUnion();
                                temp.SHORT16_0 = (short)holding_register1[i];
                                response.data.Add(temp);
                            }
                            // "读取成功" is the read-success text that GET cases send with errorCode
                            // 0.
                            response.errorText = "读取成功";
                            response.errorCode = 0;
                            // The event is raised inside the try block, so any exception thrown by
                            // a subscriber is caught below as well.
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MT10.GET_SOILTYPE:
                            // Soil-type block: REG_SNRUSRCFG_NUM registers from MBR_SOILTYPE, kept
                            // unsigned in USHORT16_0.
                            holding_register1 = master.ReadHoldingRegisters((Byte)deviceCommParams.modbusAddress, MT10DataModel.MBR_SOILTYPE, MT10DataModel.REG_SNRUSRCFG_NUM);
                            DataUnion tempClaz;
                            for (int i = 0; i < MT10DataModel.REG_SNRUSRCFG_NUM; i++)
                            {
                                tempClaz = new DataUnion();
                                tempClaz.USHORT16_0 = holding_register1[i];
                                response.data.Add(tempClaz);
                            }

                            response.errorText = "读取成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MT10.SET_SOILTYPE:
                            // The buffer is sized to the register block and filled from
                            // request.data in order. Positions with no data stay 0 and are written
                            // as 0. More data entries than REG_SNRUSRCFG_NUM throw
                            // IndexOutOfRangeException, and the catch below reports that as a
                            // failure.
                            ushort[] testData22 = new ushort[MT10DataModel.REG_SNRUSRCFG_NUM];
                            IList<DataUnion> list = request.data;
                            for (int i = 0; i < list.Count; i++)
                            {
                                DataUnion identify = list[i];
                                testData22[i] = identify.USHORT16_0;
                            }

                            ushort command22 = MT10DataModel.MBR_SOILTYPE;
                            // Writes the whole block in one function-16 request starting at
                            // MBR_SOILTYPE. "设置成功" below is the set-success text.
                            master.WriteMultipleRegisters((Byte)deviceCommParams.modbusAddress, command22, testData22);
                            response.errorText = "设置成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MT10.GET_AQPARAMTYPE:
                            // Requests exactly 2 registers from REG_SNRUSRCFG_AQ0PARAMTYPE, while
                            // the loop below copies REG_AQPARAMTYPE_NUM of them.
                            holding_register1 = master.ReadHoldingRegisters((Byte)deviceCommParams.modbusAddress, MT10DataModel.REG_SNRUSRCFG_AQ0PARAMTYPE, 2);
                            DataUnion usdata13;
                            for (int i = 0; i < MT10DataModel.REG_AQPARAMTYPE_NUM; i++)
                            {
                                usdata13 = new DataUnion();
                                usdata13.USHORT16_0 = holding_register1[i];
                                response.data.Add(usdata13);
                            }
                            response.errorText = "读取成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MT10.SET_AQPARAMTYPE:
                            // Fixed two-register buffer matching the read above; at most two
                            // entries of request.data fit.
                            ushort[] testData29 = new ushort[2];
                            IList<DataUnion> list29 = request.data;
                            for (int i = 0; i < list29.Count; i++)
                            {
                                DataUnion identify = list29[i];
                                testData29[i] = identify.USHORT16_0;
                            }

                            ushort command29= MT10DataModel.REG_SNRUSRCFG_AQ0PARAMTYPE;
                            master.WriteMultipleRegisters((Byte)deviceCommParams.modbusAddress, command29, testData29);
                            response.errorText = "设置成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MT10.GET_FACTORYRAWAD://读取出厂标定AD原始值
                            // Factory raw AD values: MBR_FACTORYMEAS_NUM registers from
                            // MBR_FACTORYMEAS_MSFACTORYRAWAD, one DataUnion each, unsigned.
                            holding_register1 = master.ReadHoldingRegisters((Byte)deviceCommParams.modbusAddress, MT10DataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD, MT10DataModel.MBR_FACTORYMEAS_NUM);
                            DataUnion usdata1;
                            for (int i = 0; i < MT10DataModel.MBR_FACTORYMEAS_NUM; i++)
                            {
                                usdata1 = new DataUnion();
                                usdata1.USHORT16_0 = holding_register1[i];
                                response.data.Add(usdata1);
                            }
                            response.errorText = "读取成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MT10.GET_ENGCALIBAIR://读取工程标定 空气 AD
                            // Single register; the one-pass loop keeps the same shape as the
                            // multi-register reads, so response.data always has one entry here.
                            holding_register1 = master.ReadHoldingRegisters((Byte)deviceCommParams.modbusAddress, MT10DataModel.MBR_ENGCALIB_AIR, 0x01);
                            DataUnion usdata2;
                            for (int i = 0; i < 1; i++)
                            {
                                usdata2 = new DataUnion();
                                usdata2.USHORT16_0 = holding_register1[i];
                                response.data.Add(usdata2);
                            }
                            response.errorText = "读取成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MT10.SET_ENGCALIBAIR:

                            // One-register buffer, still sent with WriteMultipleRegisters
                            // (function 16) rather than WriteSingleRegister. Empty request.data
                            // writes 0, and two or more entries throw before anything is sent.
                            ushort[] testData3 = new ushort[1];
                            IList<DataUnion> list3 = request.data;
                            for (int i = 0; i < list3.Count; i++)
                            {
                                DataUnion identify = list3[i];
                                testData3[i] = identify.USHORT16_0;
                            }

                            ushort command3 = MT10DataModel.MBR_ENGCALIB_AIR;
                            master.WriteMultipleRegisters((Byte)deviceCommParams.modbusAddress, command3, testData3);
                            response.errorText = "设置成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MT10.GET_ENGCALIBWATER://读取工程标定 水 AD
                            // Engineering water calibration: one register from MBR_ENGCALIB_WATER,
                            // handled like the air value above.
                            holding_register1 = master.ReadHoldingRegisters((Byte)deviceCommParams.modbusAddress, MT10DataModel.MBR_ENGCALIB_WATER, 0x01);
                           
                            DataUnion usdata1001;
                            for (int i = 0; i < 1; i++)
                            {
                                usdata1001 = new DataUnion();
                                usdata1001.USHORT16_0 = holding_register1[i];
                                response.data.Add(usdata1001);
                            }
                            response.errorText = "读取成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MT10.SET_ENGCALIBWATER:

                            // Same one-register write pattern as SET_ENGCALIBAIR, targeting
                            // MBR_ENGCALIB_WATER.
                            ushort[] testData1001 = new ushort[1];
                            IList<DataUnion> list1001 = request.data;
                            for (int i = 0; i < list1001.Count; i++)
                            {
                                DataUnion identify = list1001[i];
                                testData1001[i] = identify.USHORT16_0;
                            }

                            ushort command1001 = MT10DataModel.MBR_ENGCALIB_WATER;
                            master.WriteMultipleRegisters((Byte)deviceCommParams.modbusAddress, command1001, testData1001);
                            response.errorText = "设置成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MT10.GET_SENSORTYPE:
                            // Sensor type lives in one register at MBR_SENSORDEF_SENSORTYPE.
                            holding_register1 = master.ReadHoldingRegisters((Byte)deviceCommParams.modbusAddress, MT10DataModel.MBR_SENSORDEF_SENSORTYPE, 0x01);
                         
                            DataUnion usdata1002;
                            for (int i = 0; i < 1; i++)
                            {
                                usdata1002 = new DataUnion();
                                usdata1002.USHORT16_0 = holding_register1[i];
                                response.data.Add(usdata1002);
                            }
                            response.errorText = "读取成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MT10.SET_SENSORTYPE:

                            // Writes the first data entry to MBR_SENSORDEF_SENSORTYPE. If
                            // request.data is empty, the value sent is 0.
                            ushort[] testData1002 = new ushort[1];
                            IList<DataUnion> list1002 = request.data;
                            for (int i = 0; i < list1002.Count; i++)
                            {
                                DataUnion identify = list1002[i];
                                testData1002[i] = identify.USHORT16_0;
                            }

                            ushort command1002 = MT10DataModel.MBR_SENSORDEF_SENSORTYPE;
                            master.WriteMultipleRegisters((Byte)deviceCommParams.modbusAddress, command1002, testData1002);
                            response.errorText = "设置成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MT10.GET_OUTPUTTYPE:
                            // Output type: one register from MBR_SENSORDEF_OUTPUTTYPE, unsigned.
                            holding_register1 = master.ReadHoldingRegisters((Byte)deviceCommParams.modbusAddress, MT10DataModel.MBR_SENSORDEF_OUTPUTTYPE, 0x01);
                    
                            DataUnion usdata1003;
                            for (int i = 0; i < 1; i++)
                            {
                                usdata1003 = new DataUnion();
                                usdata1003.USHORT16_0 = holding_register1[i];
                                response.data.Add(usdata1003);
                            }
                            response.errorText = "读取成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MT10.SET_OUTPUTTYPE:

                            // One-register function-16 write to MBR_SENSORDEF_OUTPUTTYPE. More
                            // than one data entry throws and is reported as a failure.
                            ushort[] testData1003 = new ushort[1];
                            IList<DataUnion> list1003 = request.data;
                            for (int i = 0; i < list1003.Count; i++)
                            {
                                DataUnion identify = list1003[i];
                                testData1003[i] = identify.USHORT16_0;
                            }

                            ushort command1003 = MT10DataModel.MBR_SENSORDEF_OUTPUTTYPE;
                            master.WriteMultipleRegisters((Byte)deviceCommParams.modbusAddress, command1003, testData1003);
                            response.errorText = "设置成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MT10.GET_MSUPPERRANGE:
                            // Upper range: one register from MBR_SENSORDEF_MSUPPERRANGE, returned
                            // as an unsigned 16-bit value.
                            holding_register1 = master.ReadHoldingRegisters((Byte)deviceCommParams.modbusAddress, MT10DataModel.MBR_SENSORDEF_MSUPPERRANGE, 0x01);
                         
                            DataUnion usdata1004;
                            for (int i = 0; i < 1; i++)
                            {
                                usdata1004 = new DataUnion();
                                usdata1004.USHORT16_0 = holding_register1[i];
                                response.data.Add(usdata1004);
                            }
                            response.errorText = "读取成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MT10.SET_MSUPPERRANGE:

                            // Same one-register write, targeting MBR_SENSORDEF_MSUPPERRANGE.
                            ushort[] testData1004 = new ushort[1];
                            IList<DataUnion> list1004 = request.data;
                            for (int i = 0; i < list1004.Count; i++)
                            {
                                DataUnion identify = list1004[i];
                                testData1004[i] = identify.USHORT16_0;
                            }

                            ushort command1004 = MT10DataModel.MBR_SENSORDEF_MSUPPERRANGE;
                            master.WriteMultipleRegisters((Byte)deviceCommParams.modbusAddress, command1004, testData1004);
                            response.errorText = "设置成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;                        
                        case ENUM_COMMAND_MT10.GET_USART://读取USART参数配置
                            // Serial settings block: MBR_USART_NUM registers from
                            // MBR_USART_ADDRESS, each stored as signed through SHORT16_0, unlike
                            // most reads here.
                            holding_register1 = master.ReadHoldingRegisters((Byte)deviceCommParams.modbusAddress, MT10DataModel.MBR_USART_ADDRESS, MT10DataModel.MBR_USART_NUM);
                       
                            DataUnion usdata4;
                            for (int i = 0; i < MT10DataModel.MBR_USART_NUM; i++)
                            {
                                usdata4 = new DataUnion();
                                usdata4.SHORT16_0 = (short)holding_register1[i];
                                response.data.Add(usdata4);
                            }
                            response.errorText = "读取成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MT10.SET_USART://设置USART参数配置

                            // Unlike most SET cases, the copy runs a fixed MBR_USART_NUM times, so
                            // request.data must hold at least that many entries. A shorter list
                            // makes its indexer throw before any write is sent.
                            ushort[] testData5 = new ushort[MT10DataModel.MBR_USART_NUM];
                            IList<DataUnion> list5 = request.data;
                            for (int i = 0; i < MT10DataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion identify = list5[i];
                                testData5[i] = identify.USHORT16_0;
                            }

                            ushort command5 = MT10DataModel.MBR_USART_ADDRESS;
                            // Saves the configured transport timeouts, then uses 1000 ms for both
                            // reading and writing during this one write, whatever commTimeout
                            // says.
                            int save_halt_write5 = master.Transport.WriteTimeout;
                            int save_halt_read5 = master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            // The two restore lines below run in a finally block, so they also
                            // run if this write throws.
                            try
                            {
                                master.WriteMultipleRegisters((Byte)deviceCommParams.modbusAddress, command5, testData5);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = save_halt_write5;
                                master.Transport.ReadTimeout = save_halt_read5;
                            }
                            response.errorText = "设置成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MT10.GET_DEVICE_NAMEVERSION://读取设备名称版本号
                            // Reads the name and version block, MBR_DEVICE_NAMEVERSION_NUM
                            // registers from MBR_DEVICE_MODULENAME1. The raw values go to
                            // subscribers as signed shorts, and any decoding into text happens
                            // elsewhere.
                            holding_register1 = master.ReadHoldingRegisters((Byte)deviceCommParams.modbusAddress, MT10DataModel.MBR_DEVICE_MODULENAME1, MT10DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            for (int i = 0; i < MT10DataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                            {
                                DataUnion usdata14 = new DataUnion();
                                usdata14.SHORT16_0 = (short)holding_register1[i];
                                response.data.Add(usdata14);
                            }
                            response.errorText = "读取成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MT10.GET_MODINFO:
                            // Module info block: MBR_D_MODINFO_NUM registers from
                            // MBR_D_MODINFO_YYYY, signed like the USART and name reads.
                            holding_register1 = master.ReadHoldingRegisters((Byte)deviceCommParams.modbusAddress, MT10DataModel.MBR_D_MODINFO_YYYY, MT10DataModel.MBR_D_MODINFO_NUM);
                          
                            for (int i = 0; i < MT10DataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion usdata6 = new DataUnion();
                                usdata6.SHORT16_0 = (short)holding_register1[i];
                                response.data.Add(usdata6);
                            }
                            response.errorText = "读取成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MT10.SET_MODINFO:

                            // Fixed-count copy like SET_USART: request.data needs at least
                            // MBR_D_MODINFO_NUM entries.
                            ushort[] testData7 = new ushort[MT10DataModel.MBR_D_MODINFO_NUM];
                            IList<DataUnion> list7 = request.data;
                            for (int i = 0; i < MT10DataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion identify = list7[i];
                                testData7[i] = identify.USHORT16_0;
                            }

                            ushort command7 = MT10DataModel.MBR_D_MODINFO_YYYY;
                            // Uses the same 1000 ms window as SET_USART. The finally block puts
                            // the saved values back even when the write throws, so later requests
                            // keep the configured timeouts.
                            int save_halt_write7 = master.Transport.WriteTimeout;
                            int save_halt_read7= master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                                master.WriteMultipleRegisters((Byte)deviceCommParams.modbusAddress, command7, testData7);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = save_halt_write7;
                                master.Transport.ReadTimeout = save_halt_read7;
                            }
                            response.errorText = "设置成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MT10.SET_DEBUGENABLE_PASSWORD:

                            // Buffer sized to MBR_D_DEBUGENABLE_PASSWORD_NUM. Missing entries are
                            // sent as 0, and extra entries throw before the write.
                            ushort[] testData11 = new ushort[MT10DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                            IList<DataUnion> list11 = request.data;
                            for (int i = 0; i < list11.Count; i++)
                            {
                                DataUnion identify = list11[i];
                                testData11[i] = identify.USHORT16_0;
                            }

                          // The password block is written in one request starting at
                          // MBR_D_DEBUGENABLE_PASSWORD1.
                          ushort command11 = MT10DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                            master.WriteMultipleRegisters((Byte)deviceCommParams.modbusAddress, command11, testData11);
                            response.errorText = "设置成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MT10.GET_DACCALIB:
                            // DAC calibration table: MBR_DACCALIBIDX_NUM registers from
                            // MBR_DACCALIBIDX_VLOT.
                            holding_register1 = master.ReadHoldingRegisters((Byte)deviceCommParams.modbusAddress, MT10DataModel.MBR_DACCALIBIDX_VLOT, MT10DataModel.MBR_DACCALIBIDX_NUM);
                            DataUnion usdata70;
                            for (int i = 0; i < MT10DataModel.MBR_DACCALIBIDX_NUM; i++)
                            {
                                usdata70 = new DataUnion();
                                usdata70.USHORT16_0 = holding_register1[i];
                                response.data.Add(usdata70);
                            }
                            response.errorText = "读取成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MT10.SET_DACCALIB://电压校准
                            // Only the first data entry is used, and the register address is
                            // request.startReference rather than a fixed constant, so the caller
                            // chooses which calibration register to change. An empty list throws,
                            // and the catch reports it.
                            IList<DataUnion> list71 = request.data;    
                            ushort testData71 = list71[0].USHORT16_0;
                            ushort command71 = request.startReference;
                            // WriteSingleRegister sends function code 6, one register and one
                            // value.
                            master.WriteSingleRegister((Byte)deviceCommParams.modbusAddress, command71, testData71);
                            response.errorText = "设置成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MT10.GET_DACMODE:
                            // DAC mode: MBR_DACMODE_NUM registers from MBR_DACMODE.
                            holding_register1 = master.ReadHoldingRegisters((Byte)deviceCommParams.modbusAddress, MT10DataModel.MBR_DACMODE, MT10DataModel.MBR_DACMODE_NUM);
                            DataUnion usdata81;
                            for (int i = 0; i < MT10DataModel.MBR_DACMODE_NUM; i++)
                            {
                                usdata81 = new DataUnion();
                                usdata81.USHORT16_0 = holding_register1[i];
                                response.data.Add(usdata81);
                            }
                            response.errorText = "读取成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MT10.SET_DACMODE:

                            IList<DataUnion> list81 = request.data;
                            // Writes only the first data entry, as a single register at
                            // MBR_DACMODE. Any further entries are ignored.
                            ushort testData81 = list81[0].USHORT16_0;
                            master.WriteSingleRegister((Byte)deviceCommParams.modbusAddress, MT10DataModel.MBR_DACMODE, testData81);
                            response.errorText = "设置成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MT10.GET_EPCALIBSEG:
                            // Reads the segment table, MBR_VWCUDF_SEG_NUM registers from
                            // MBR_VWCUDF_SEG0.
                            holding_register1 = master.ReadHoldingRegisters((Byte)deviceCommParams.modbusAddress, MT10DataModel.MBR_VWCUDF_SEG0, MT10DataModel.MBR_VWCUDF_SEG_NUM);
                            DataUnion usdata90;
                            for (int i = 0; i < MT10DataModel.MBR_VWCUDF_SEG_NUM; i++)
                            {
                                usdata90 = new DataUnion();
                                usdata90.USHORT16_0 = holding_register1[i];
                                response.data.Add(usdata90);
                            }
                            response.errorText = "读取成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MT10.SET_EPCALIBSEG:
                            // Same sized-buffer write as the other blocks. Fewer entries than
                            // MBR_VWCUDF_SEG_NUM leave the tail registers written as 0.
                            ushort[] testData91 = new ushort[MT10DataModel.MBR_VWCUDF_SEG_NUM];
                            IList<DataUnion> list91 = request.data;
                            for (int i = 0; i < list91.Count; i++)
                            {
                                DataUnion identify = list91[i];
                                testData91[i] = identify.USHORT16_0;
                            }

                            ushort command91 = MT10DataModel.MBR_VWCUDF_SEG0;
                            master.WriteMultipleRegisters((Byte)deviceCommParams.modbusAddress, command91, testData91);
                            response.errorText = "设置成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MT10.GET_EPCALIBSEGCOFF:
                            // Coefficient table: MBR_VWCUDF_COFF_NUM registers from
                            // MBR_VWCUDF_COFF00, unsigned.
                            holding_register1 = master.ReadHoldingRegisters((Byte)deviceCommParams.modbusAddress, MT10DataModel.MBR_VWCUDF_COFF00, MT10DataModel.MBR_VWCUDF_COFF_NUM);
                            DataUnion usdata92;
                            for (int i = 0; i < MT10DataModel.MBR_VWCUDF_COFF_NUM; i++)
                            {
                                usdata92 = new DataUnion();
                                usdata92.USHORT16_0 = holding_register1[i];
                                response.data.Add(usdata92);
                            }
                            response.errorText = "读取成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MT10.SET_EPCALIBSEGCOFF:
                            // Whole-table write from MBR_VWCUDF_COFF00. Missing coefficients
                            // become 0, and extra entries throw.
                            ushort[] testData92 = new ushort[MT10DataModel.MBR_VWCUDF_COFF_NUM];
                            IList<DataUnion> list92 = request.data;
                            for (int i = 0; i < list92.Count; i++)
                            {
                                DataUnion identify = list92[i];
                                testData92[i] = identify.USHORT16_0;
                            }

                            ushort command92 = MT10DataModel.MBR_VWCUDF_COFF00;
                            master.WriteMultipleRegisters((Byte)deviceCommParams.modbusAddress, command92, testData92);
                            response.errorText = "设置成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MT10.GET_TEMPCALIB:
                            // Temperature calibration: REG_ENGCALIB_TEMPNUM registers from
                            // REG_ENGCALIB_TEMP. The success text here names temperature
                            // calibration, unlike the generic read text.
                            holding_register1 = master.ReadHoldingRegisters((Byte)deviceCommParams.modbusAddress, MT10DataModel.REG_ENGCALIB_TEMP, MT10DataModel.REG_ENGCALIB_TEMPNUM);
                            DataUnion usdata93;
                            for (int i = 0; i < MT10DataModel.REG_ENGCALIB_TEMPNUM; i++)
                            {
                                usdata93 = new DataUnion();
                                usdata93.USHORT16_0 = holding_register1[i];
                                response.data.Add(usdata93);
                            }
                            response.errorText = "读取温度校准成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MT10.SET_TEMPCALIB:
                            // Writes the temperature calibration block. The buffer size
                            // REG_ENGCALIB_TEMPNUM caps how many data entries fit.
                            ushort[] testData94 = new ushort[MT10DataModel.REG_ENGCALIB_TEMPNUM];
                            IList<DataUnion> list94 = request.data;
                            for (int i = 0; i < list94.Count; i++)
                            {
                                DataUnion identify = list94[i];
                                testData94[i] = identify.USHORT16_0;
                            }
                            ushort command94 = MT10DataModel.REG_ENGCALIB_TEMP;
                            master.WriteMultipleRegisters((Byte)deviceCommParams.modbusAddress, command94, testData94);
                            response.errorText = "设置温度校准成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MT10.GET_ECCALIB:
                            // EC calibration table. The loop runs over the length of the returned
                            // array rather than a constant, so response.data holds however many
                            // values NModbus returned.
                            holding_register1 = master.ReadHoldingRegisters((Byte)deviceCommParams.modbusAddress, MT10DataModel.REG_ECCALIB_EC0, MT10DataModel.REG_ECCALIB_ECNUM);
                            DataUnion usdata95;
                            for (int i = 0; i < holding_register1.Length; i++)
                            {
                                usdata95 = new DataUnion();
                                usdata95.USHORT16_0 = holding_register1[i];
                                response.data.Add(usdata95);
                            }
                            response.errorText = "读取成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MT10.SET_ECCALIB:
                            ushort[] testData96 = new ushort[1];
                            // Sets one channel's entry. The target address is REG_ECCALIB_EC0 plus
                            // request.channel, so channel 2 writes register REG_ECCALIB_EC0 + 2.
                            int chn=request.channel;
                            IList<DataUnion> list96 = request.data;
                            for (int i = 0; i < list96.Count; i++)
                            {
                                DataUnion identify = list96[i];
                                testData96[i] = identify.USHORT16_0;
                            }
                            ushort command96 = (ushort)(MT10DataModel.REG_ECCALIB_EC0+(ushort)chn);
                            // Sends only testData96[0] with function 6. Because the buffer has
                            // length 1, request.data with two or more entries throws during the
                            // copy instead.
                            master.WriteSingleRegister((Byte)deviceCommParams.modbusAddress, command96, testData96[0]);
                            response.errorText = "设置成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MT10.GET_ECUPPERRANGE:
                            // EC upper range: one register from MBR_SENSORDEF_ECUPPERRANGE.
                            holding_register1 = master.ReadHoldingRegisters((Byte)deviceCommParams.modbusAddress, MT10DataModel.MBR_SENSORDEF_ECUPPERRANGE, (UInt16)(01));
                            DataUnion usdata65;
                            for (int i = 0; i <  1; i++)
                            {
                                usdata65 = new DataUnion();
                                usdata65.USHORT16_0 = holding_register1[i];
                                response.data.Add(usdata65);
                            }
                            response.errorText = "读取成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MT10.SET_ECUPPERRANGE:
                            // One-register function-16 write to MBR_SENSORDEF_ECUPPERRANGE; empty
                            // data sends 0.
                            ushort[] testData65 = new ushort[1];
                            IList<DataUnion> list65 = request.data;
                            for (int i = 0; i < list65.Count; i++)
                            {
                                DataUnion identify = list65[i];
                                testData65[i] = identify.USHORT16_0;
                            }
                            ushort command65 = MT10DataModel.MBR_SENSORDEF_ECUPPERRANGE;
                            master.WriteMultipleRegisters((Byte)deviceCommParams.modbusAddress, command65, testData65);
                            response.errorText = "设置成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MT10.GET_VWCECCOMPENSATE:
                            // VWC/EC compensation setting: one register from
                            // MBR_SENSORDEF_VWCECCOMPENSATE.
                            holding_register1 = master.ReadHoldingRegisters((Byte)deviceCommParams.modbusAddress, MT10DataModel.MBR_SENSORDEF_VWCECCOMPENSATE, (UInt16)(01));
                            DataUnion usdata66;
                            for (int i = 0; i < 1; i++)
                            {
                                usdata66 = new DataUnion();
                                usdata66.USHORT16_0 = holding_register1[i];
                                response.data.Add(usdata66);
                            }
                            response.errorText = "读取成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MT10.SET_VWCECCOMPENSATE:
                            // Same one-register write pattern, targeting
                            // MBR_SENSORDEF_VWCECCOMPENSATE.
                            ushort[] testData66 = new ushort[1];
                            IList<DataUnion> list66 = request.data;
                            for (int i = 0; i < list66.Count; i++)
                            {
                                DataUnion identify = list66[i];
                                testData66[i] = identify.USHORT16_0;
                            }
                            ushort command66 = MT10DataModel.MBR_SENSORDEF_VWCECCOMPENSATE;
                            master.WriteMultipleRegisters((Byte)deviceCommParams.modbusAddress, command66, testData66);
                            response.errorText = "设置成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MT10.GET_TEMPSENSORSEL:
                            // Temperature sensor selection: one register from
                            // MBR_SENSORDEF_TEMPSENSORSEL.
                            holding_register1 = master.ReadHoldingRegisters((Byte)deviceCommParams.modbusAddress, MT10DataModel.MBR_SENSORDEF_TEMPSENSORSEL, (UInt16)(01));
                            DataUnion usdata63;
                            for (int i = 0; i < 1; i++)
                            {
                                usdata63 = new DataUnion();
                                usdata63.USHORT16_0 = holding_register1[i];
                                response.data.Add(usdata63);
                            }
                            response.errorText = "读取成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_MT10.SET_TEMPSENSORSEL:
                            // Writes the selection as a one-register block at
                            // MBR_SENSORDEF_TEMPSENSORSEL.
                            ushort[] testData63 = new ushort[1];
                            IList<DataUnion> list63 = request.data;
                            for (int i = 0; i < list63.Count; i++)
                            {
                                DataUnion identify = list63[i];
                                testData63[i] = identify.USHORT16_0;
                            }
                            ushort command63 = MT10DataModel.MBR_SENSORDEF_TEMPSENSORSEL;
                            master.WriteMultipleRegisters((Byte)deviceCommParams.modbusAddress, command63, testData63);
                            response.errorText = "设置成功";
                            response.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        // An unrecognized command sends nothing and raises no event. A user
                        // request is gone once dequeued, while a common request with such a
                        // command stays in the cycle and is skipped silently each time it comes
                        // round.
                        default:
                            break;
                    }
                }

                catch (TimeoutException ex)
                {
                    // The device gave no valid answer within ReadTimeout after the transport's
                    // retries. errorCode stays -1, and the text is prefixed with "读取失败" (read
                    // failed) even when the request was a write.
                    response.errorText = "读取失败" + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(response));
                }
                catch (Exception ex)
                {
                    // Catches everything else from the request, such as Modbus exception replies
                    // from the slave, port I/O errors, and indexing errors from short or long
                    // request.data. The loop then goes on to the next request.
                    response.errorText = "读取失败" + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(response));
                }
            }
            }
            finally
            {
                // The port is closed whenever the loop ends, normally or by an exception.
                port.Close();
            }
        }

        /// <summary>
        /// Only sets the flag and returns without waiting. The loop sees it at the top of its next
        /// pass, which can follow a full Modbus exchange with retries or a 50 ms idle sleep. DoWork
        /// then closes the port in its finally block.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }


}
