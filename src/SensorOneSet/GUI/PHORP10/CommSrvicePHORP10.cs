/*
 * Runs a Modbus RTU master loop over one serial port for the device at
 * deviceCommParams.modbusAddress. Each pass takes one request: the oldest queued user request if
 * there is one, otherwise the next fixed polling request in round-robin order. The request's
 * command is mapped to a fixed register read or write, and OnMessageSend is raised with a
 * CommResponse holding either the registers read or a status text. The request lists, the stop
 * flag and the connection parameters are inherited from BaseCommService and shared with the
 * threads that enqueue requests, so every list access locks that list's SyncRoot. DoWork blocks
 * its calling thread until isUserRequestStop is set, then closes the port.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Threading;
using Modbus.Device;

using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.GUI.PHORP10
{
    /// <summary>
    /// 异步通信服务类
    /// </summary>
    public class CommSrvicePHORP10 : BaseCommService
    {
        /// <summary>
        /// 构造函数
        /// Constructor
        /// </summary>
        /// <param name="deviceCommParams">设备连接通信参数</param>
        public CommSrvicePHORP10(DeviceCommParams deviceCommParams)
            : base(deviceCommParams)
        {
            
        }

        /// <summary>
        /// 处理命令
        /// 从请求命令队列中，获取命令请求，处理后，发送答复命令
        /// </summary>
        public void DoWork()
        {
            // The port is rebuilt from deviceCommParams on every call to DoWork, so changed
            // connection settings only take effect the next time DoWork is started.
            SerialPort serialPort = null;
            serialPort = new SerialPort(deviceCommParams.commPort);
            // System.IO.Ports does not check these settings against the device. A mismatch in baud
            // rate, data bits, parity or stop bits therefore shows up later as failed Modbus
            // exchanges, which the loop reports request by request.
            serialPort.BaudRate = deviceCommParams.commBaudrate; //波特率
            serialPort.DataBits = deviceCommParams.commDatabits; //数据位
            serialPort.Parity = deviceCommParams.commParity; //校验
            serialPort.StopBits = deviceCommParams.commStopbits; //停止位
            // Open runs before the try. If the port cannot be opened, the exception leaves DoWork
            // before any request is taken, and no response event is raised for requests already
            // queued.
            serialPort.Open();
            try
            {
            // Every read and write below goes through this one RTU master. Exchanges on the bus
            // are therefore strictly serialized, in the order the loop picks requests.
            IModbusSerialMaster masterSerial = ModbusSerialMaster.CreateRtu(serialPort);
            // ReadTimeout bounds how long each attempt waits for a reply. Together with Retries
            // and the retry pause below, it sets how long one unanswered request can hold the loop
            // before its failure response is raised.
            masterSerial.Transport.ReadTimeout = deviceCommParams.commTimeout; //读超时，ms
            masterSerial.Transport.Retries = deviceCommParams.commRetryCount; //重试次数
            // This fixed 50 ms pause before each retry does not come from deviceCommParams, so it
            // cannot be changed through the connection settings.
            masterSerial.Transport.WaitToRetryMilliseconds = 50; //重试间隔，ms

            // Round-robin cursor into listCommonRequest. It persists across passes so that each
            // fixed request gets its turn. Example with three fixed requests: passes use indexes
            // 0, 1 and 2, then the check below sees 3 >= 3 and restarts at 0.
            int commonRequestIndex = 0;
            // The stop flag is read only at the top of each pass. A stop therefore takes effect
            // only after the current exchange finishes or times out, or after at most one 100 ms
            // idle sleep.
            while (!isUserRequestStop)
            {
                // Receives the array returned by a read. It is reset on each pass and is not used
                // by the write cases.
                ushort[] registers = null;
                // Stays null when no request is found this pass. That null is what sends the loop
                // to the idle sleep instead of the switch.
                CommRequest commRequest = null;
                //优先处理用户请求
                lock (((ICollection)listUserRequest).SyncRoot) //注意加锁
                {
                    // User requests are taken first-in first-out, one per pass, and removed so
                    // that each runs once. A thread that adds to listUserRequest must lock the
                    // same SyncRoot, or the count check and RemoveAt here can interleave with its
                    // add.
                    if (listUserRequest.Count > 0)
                    {
                        commRequest = (CommRequest)listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }
                //无优先处理用户请求，则轮循处理固定请求
                if (commRequest == null)
                {
                    // Fixed requests are read but never removed, so they repeat for as long as
                    // they stay in the list. They are reached only on passes where the user list
                    // was empty, so a steady stream of user requests delays polling.
                    lock (((ICollection)listCommonRequest).SyncRoot) //注意加锁
                    {
                        if (listCommonRequest.Count > 0) //无优先处理用户请求
                        {
                            // The bound is checked inside the lock on every pass because another
                            // thread may have shrunk the list since the last pass. Example: with a
                            // cursor at 2 and a list cut down to two entries, the cursor restarts
                            // at 0 instead of indexing past the end.
                            if (commonRequestIndex >= listCommonRequest.Count) commonRequestIndex = 0;
                            // The post-increment returns the current slot and advances the cursor
                            // for the next pass in one step.
                            commRequest = (CommRequest)listCommonRequest[commonRequestIndex++];
                        }
                    }
                }
                // Both lists were empty on this pass.
                if (commRequest == null)
                {
                    // Waiting 100 ms before checking again keeps the idle loop from spinning on
                    // the CPU. This sleep also adds up to 100 ms to the latency of a user request
                    // enqueued while idle.
                    Thread.Sleep(100);
                    continue;
                }

                {

                    // A new response is built for each request. errorCode starts at -1 and is set
                    // to 0 only after a case's Modbus call returns, so a request whose call throws
                    // is reported with -1.
                    CommResponse commResponse = new CommResponse();
                    // slaveAddr is only copied into the response. Every exchange below addresses
                    // deviceCommParams.modbusAddress, not the request's slaveAddr.
                    commResponse.slaveAddr = commRequest.slaveAddr;
                    commResponse.command = commRequest.command;
                    commResponse.errorCode = -1;

                    try
                    {
                        try
                        {
                        // The integer command is cast to ENUM_COMMAND_PHORP10 and matched. There
                        // is no default branch, so a value that matches no case raises no
                        // OnMessageSend, and that request produces no response at all.
                        switch ((ENUM_COMMAND_PHORP10)commRequest.command)
                        {
                            // GET_MEASVALUE is the only case that reads input registers (Modbus
                            // function 04); every other read uses holding registers (function 03).
                            // It reads REG_MEAS_NUM consecutive registers starting at
                            // REG_MEAS_TEMP.
                            case ENUM_COMMAND_PHORP10.GET_MEASVALUE: //读过程值(浮点)
                                registers = masterSerial.ReadInputRegisters((byte)deviceCommParams.modbusAddress, PHORP10DataModel.REG_MEAS_TEMP, PHORP10DataModel.REG_MEAS_NUM);
                                DataUnion du;
                                // response
                                for (int i = 0; i < PHORP10DataModel.REG_MEAS_NUM; i++)
                                {
                                    // One DataUnion is added per register, in address order, so
                                    // data[i] corresponds to register REG_MEAS_TEMP + i.
                                    du = new DataUnion();
                                    // The cast to short keeps the 16-bit pattern and reads it as
                                    // signed, so 65535 becomes -1 and 32768 becomes -32768.
                                    du.SHORT16_0 = (short)registers[i];
                                    commResponse.data.Add(du);
                                }

                                // The text is looked up by resource key, so its wording follows
                                // the current UI culture. errorCode 0 is set after it, and the
                                // event fires only once both are filled.
                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                // The response is handed over with the event and not touched again
                                // here, because the next pass creates a new one.
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_PHORP10.GET_TEMPCOMPENSATE: //自定义读取参数
                                // Reads the single holding register at
                                // REG_SNRUSRCFG_TEMPCOMPENSATEENABLE and returns it unsigned and
                                // unchanged.
                                registers = masterSerial.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PHORP10DataModel.REG_SNRUSRCFG_TEMPCOMPENSATEENABLE, 1);
                                // response
                                for (int i = 0; i < (ushort)1; i++)
                                {
                                    // This loop body runs exactly once. Its bound matches the
                                    // count of 1 requested, so registers[0] exists whenever the
                                    // read returns normally.
                                    du = new DataUnion();
                                    du.USHORT16_0 = registers[i];
                                    commResponse.data.Add(du);
                                }

                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_PHORP10.SET_TEMPCOMPENSATE:
                                // copy regs
                                ushort[] tempRegisters = new ushort[1];
                                // Copies the request data into the one-element array. An empty
                                // data list leaves the element at 0, so 0 is written. A second
                                // item would index past the array and throw
                                // IndexOutOfRangeException, which the general catch reports as a
                                // failed write.
                                IList<DataUnion> listData = commRequest.data;
                                int count = 0;
                                foreach (DataUnion dataone in listData)
                                {
                                    tempRegisters[count] = dataone.USHORT16_0;
                                    count++;
                                }

                                // returnAddr holds the target register address, not a value read
                                // back from the device.
                                UInt16 returnAddr = PHORP10DataModel.REG_SNRUSRCFG_TEMPCOMPENSATEENABLE;

                                // Sent as Write Multiple Registers (function 16) even for one
                                // register. The device's reply only acknowledges the write, and no
                                // read-back follows, so the success response carries no data.
                                masterSerial.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, returnAddr, tempRegisters);

                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_PHORP10.GET_ANALOGOUTPUTSEL: //自定义读取参数
                                // Each GET case in this switch is paired with a SET case on the
                                // same address. The value SET_ANALOGOUTPUTSEL writes is what this
                                // read returns on a later request.
                                registers = masterSerial.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PHORP10DataModel.REG_SNRUSRCFG_ANALOGOUTPUTSEL, 1);
                                // response
                                for (int i = 0; i < (ushort)1; i++)
                                {
                                    du = new DataUnion();
                                    du.USHORT16_0 = registers[i];
                                    commResponse.data.Add(du);
                                }

                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_PHORP10.SET_ANALOGOUTPUTSEL:
                                // copy regs
                                tempRegisters = new ushort[1];
                                // tempRegisters, listData, count and returnAddr are declared in an
                                // earlier case and reused here, since all cases share one switch
                                // scope. Each is reassigned before use, so nothing carries over
                                // from a previous request.
                                listData = commRequest.data;
                                count = 0;
                                foreach (DataUnion dataone in listData)
                                {
                                    tempRegisters[count] = dataone.USHORT16_0;
                                    count++;
                                }

                                // The address is the only thing that differs from the
                                // SET_TEMPCOMPENSATE case; the one-element copy rules are the
                                // same.
                                returnAddr = PHORP10DataModel.REG_SNRUSRCFG_ANALOGOUTPUTSEL;

                                masterSerial.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, returnAddr, tempRegisters);

                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_PHORP10.GET_FLOATBYTEORDER: //自定义读取参数
                                // Reads the one register at REG_SNRUSRCFG_FLOATBYTEORDER. The
                                // value is passed on raw; this loop reorders no bytes in any
                                // response.
                                registers = masterSerial.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PHORP10DataModel.REG_SNRUSRCFG_FLOATBYTEORDER, 1);
                                // response
                                for (int i = 0; i < (ushort)1; i++)
                                {
                                    du = new DataUnion();
                                    du.USHORT16_0 = registers[i];
                                    commResponse.data.Add(du);
                                }

                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_PHORP10.SET_FLOATBYTEORDER:
                                // copy regs
                                tempRegisters = new ushort[1];
                                // The value comes from data[0] of the request, with the same
                                // empty-list and extra-item behaviour as the other one-register
                                // writes.
                                listData = commRequest.data;
                                count = 0;
                                foreach (DataUnion dataone in listData)
                                {
                                    tempRegisters[count] = dataone.USHORT16_0;
                                    count++;
                                }

                                returnAddr = PHORP10DataModel.REG_SNRUSRCFG_FLOATBYTEORDER;

                                masterSerial.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, returnAddr, tempRegisters);

                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_PHORP10.GET_FACTORYRAWAD: //获取厂商原始ADC
                                // Reads MBR_FACTORYMEAS_NUM holding registers starting at
                                // MBR_FACTORYMEAS_MSFACTORYRAWAD and returns them unsigned, one
                                // DataUnion per register in address order.
                                registers = masterSerial.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PHORP10DataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD, PHORP10DataModel.MBR_FACTORYMEAS_NUM);
                                // response
                                for (int i = 0; i < PHORP10DataModel.MBR_FACTORYMEAS_NUM; i++)
                                {
                                    du = new DataUnion();
                                    // Stored through USHORT16_0 without a cast, unlike the signed
                                    // reads of the measurement, USART, name-version and
                                    // module-info blocks.
                                    du.USHORT16_0 = registers[i];
                                    commResponse.data.Add(du);
                                }

                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_PHORP10.GET_CALIBRAWNEG1000MV: //自定义读取参数
                                // Reads the one register at REG_ORPCALIB_NEG1000MV. The result is
                                // returned raw; no scaling is applied here.
                                registers = masterSerial.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PHORP10DataModel.REG_ORPCALIB_NEG1000MV, 1);
                                // response
                                for (int i = 0; i < (ushort)1; i++)
                                {
                                    du = new DataUnion();
                                    du.USHORT16_0 = registers[i];
                                    commResponse.data.Add(du);
                                }

                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_PHORP10.SET_CALIBRAWNEG1000MV:
                                // copy regs
                                tempRegisters = new ushort[1];
                                // The data list is reused from the request as given; no range
                                // check is made before the value is sent to
                                // REG_ORPCALIB_NEG1000MV.
                                listData = commRequest.data;
                                count = 0;
                                foreach (DataUnion dataone in listData)
                                {
                                    tempRegisters[count] = dataone.USHORT16_0;
                                    count++;
                                }

                                returnAddr = PHORP10DataModel.REG_ORPCALIB_NEG1000MV;

                                masterSerial.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, returnAddr, tempRegisters);

                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_PHORP10.GET_CALIBRAW0MV: //自定义读取参数
                                // Reads the single register at REG_ORPCALIB_0MV, with the same
                                // one-pass response loop as the other single-register reads.
                                registers = masterSerial.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PHORP10DataModel.REG_ORPCALIB_0MV, 1);
                                // response
                                for (int i = 0; i < (ushort)1; i++)
                                {
                                    du = new DataUnion();
                                    du.USHORT16_0 = registers[i];
                                    commResponse.data.Add(du);
                                }

                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_PHORP10.SET_CALIBRAW0MV:
                                // copy regs
                                tempRegisters = new ushort[1];
                                // Writes one value to REG_ORPCALIB_0MV. Here too an empty list
                                // writes 0, and more than one item throws before anything is sent.
                                listData = commRequest.data;
                                count = 0;
                                foreach (DataUnion dataone in listData)
                                {
                                    tempRegisters[count] = dataone.USHORT16_0;
                                    count++;
                                }

                                returnAddr = PHORP10DataModel.REG_ORPCALIB_0MV;

                                masterSerial.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, returnAddr, tempRegisters);

                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_PHORP10.GET_CALIBRAWPOS1000MV: //自定义读取参数
                                // Reads the single register at REG_ORPCALIB_POS1000MV and returns
                                // it unsigned.
                                registers = masterSerial.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PHORP10DataModel.REG_ORPCALIB_POS1000MV, 1);
                                // response
                                for (int i = 0; i < (ushort)1; i++)
                                {
                                    du = new DataUnion();
                                    du.USHORT16_0 = registers[i];
                                    commResponse.data.Add(du);
                                }

                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_PHORP10.SET_CALIBRAWPOS1000MV:
                                // copy regs
                                tempRegisters = new ushort[1];
                                // Writes one value to REG_ORPCALIB_POS1000MV, following the same
                                // pattern as the two calibration writes above.
                                listData = commRequest.data;
                                count = 0;
                                foreach (DataUnion dataone in listData)
                                {
                                    tempRegisters[count] = dataone.USHORT16_0;
                                    count++;
                                }

                                returnAddr = PHORP10DataModel.REG_ORPCALIB_POS1000MV;

                                masterSerial.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, returnAddr, tempRegisters);

                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_PHORP10.GET_ENGCALIBPH4: //自定义读取参数
                                // GET_ENGCALIBPH4 maps to MBR_CALIBUSER_PH_PH0, GET_ENGCALIBPH7 to
                                // MBR_CALIBUSER_PH_PH1, and GET_ENGCALIBPHORP10 to
                                // MBR_CALIBUSER_PH_PH2. Each of these reads a single register.
                                registers = masterSerial.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PHORP10DataModel.MBR_CALIBUSER_PH_PH0, 1);
                                // response
                                for (int i = 0; i < (ushort)1; i++)
                                {
                                    du = new DataUnion();
                                    du.USHORT16_0 = registers[i];
                                    commResponse.data.Add(du);
                                }

                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_PHORP10.SET_ENGCALIBPH4:
                                // copy regs
                                tempRegisters = new ushort[1];
                                listData = commRequest.data;
                                count = 0;
                                foreach (DataUnion dataone in listData)
                                {
                                    tempRegisters[count] = dataone.USHORT16_0;
                                    count++;
                                }

                                // Writes to MBR_CALIBUSER_PH_PH0, the same address GET_ENGCALIBPH4
                                // reads.
                                returnAddr = PHORP10DataModel.MBR_CALIBUSER_PH_PH0;

                                masterSerial.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, returnAddr, tempRegisters);

                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_PHORP10.GET_ENGCALIBPH7: //自定义读取参数
                                // Reads the single register at MBR_CALIBUSER_PH_PH1.
                                registers = masterSerial.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PHORP10DataModel.MBR_CALIBUSER_PH_PH1, 1);
                                // response
                                for (int i = 0; i < (ushort)1; i++)
                                {
                                    du = new DataUnion();
                                    du.USHORT16_0 = registers[i];
                                    commResponse.data.Add(du);
                                }

                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_PHORP10.SET_ENGCALIBPH7:
                                // copy regs
                                tempRegisters = new ushort[1];
                                listData = commRequest.data;
                                count = 0;
                                foreach (DataUnion dataone in listData)
                                {
                                    tempRegisters[count] = dataone.USHORT16_0;
                                    count++;
                                }

                                // Writes to MBR_CALIBUSER_PH_PH1, the same address GET_ENGCALIBPH7
                                // reads.
                                returnAddr = PHORP10DataModel.MBR_CALIBUSER_PH_PH1;

                                masterSerial.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, returnAddr, tempRegisters);

                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_PHORP10.GET_ENGCALIBPHORP10: //自定义读取参数
                                // Reads the single register at MBR_CALIBUSER_PH_PH2.
                                registers = masterSerial.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PHORP10DataModel.MBR_CALIBUSER_PH_PH2, 1);
                                // response
                                for (int i = 0; i < (ushort)1; i++)
                                {
                                    du = new DataUnion();
                                    du.USHORT16_0 = registers[i];
                                    commResponse.data.Add(du);
                                }

                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_PHORP10.SET_ENGCALIBPHORP10:
                                // copy regs
                                tempRegisters = new ushort[1];
                                listData = commRequest.data;
                                count = 0;
                                foreach (DataUnion dataone in listData)
                                {
                                    tempRegisters[count] = dataone.USHORT16_0;
                                    count++;
                                }

                                // Writes to MBR_CALIBUSER_PH_PH2, the same address
                                // GET_ENGCALIBPHORP10 reads.
                                returnAddr = PHORP10DataModel.MBR_CALIBUSER_PH_PH2;

                                masterSerial.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, returnAddr, tempRegisters);

                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_PHORP10.GET_SENSORTYPE: //自定义读取参数
                                // Reads the single register at MBR_SENSORDEF_SENSORTYPE and
                                // returns it unsigned.
                                registers = masterSerial.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PHORP10DataModel.MBR_SENSORDEF_SENSORTYPE, 1);
                                // response
                                for (int i = 0; i < (ushort)1; i++)
                                {
                                    du = new DataUnion();
                                    du.USHORT16_0 = registers[i];
                                    commResponse.data.Add(du);
                                }

                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_PHORP10.SET_SENSORTYPE:
                                // copy regs
                                tempRegisters = new ushort[1];
                                listData = commRequest.data;
                                count = 0;
                                foreach (DataUnion dataone in listData)
                                {
                                    tempRegisters[count] = dataone.USHORT16_0;
                                    count++;
                                }

                                // Writes one value to MBR_SENSORDEF_SENSORTYPE. The loop does not
                                // check it against any set of allowed values.
                                returnAddr = PHORP10DataModel.MBR_SENSORDEF_SENSORTYPE;

                                masterSerial.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, returnAddr, tempRegisters);

                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_PHORP10.GET_OUTPUTTYPE: //自定义读取参数
                                // Reads the single register at MBR_SENSORDEF_OUTPUTTYPE.
                                registers = masterSerial.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PHORP10DataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);
                                // response
                                for (int i = 0; i < (ushort)1; i++)
                                {
                                    du = new DataUnion();
                                    du.USHORT16_0 = registers[i];
                                    commResponse.data.Add(du);
                                }

                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_PHORP10.SET_OUTPUTTYPE:
                                // copy regs
                                tempRegisters = new ushort[1];
                                listData = commRequest.data;
                                count = 0;
                                foreach (DataUnion dataone in listData)
                                {
                                    tempRegisters[count] = dataone.USHORT16_0;
                                    count++;
                                }

                                // Writes one value to MBR_SENSORDEF_OUTPUTTYPE with the usual
                                // one-element copy.
                                returnAddr = PHORP10DataModel.MBR_SENSORDEF_OUTPUTTYPE;

                                masterSerial.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, returnAddr, tempRegisters);

                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_PHORP10.GET_PHRANGE: //自定义读取参数
                                // Reads only the one register at MBR_SENSORDEF_MSUPPERRANGE for
                                // GET_PHRANGE.
                                registers = masterSerial.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PHORP10DataModel.MBR_SENSORDEF_MSUPPERRANGE, 1);
                                // response
                                for (int i = 0; i < (ushort)1; i++)
                                {
                                    du = new DataUnion();
                                    du.USHORT16_0 = registers[i];
                                    commResponse.data.Add(du);
                                }

                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_PHORP10.SET_PHRANGE:
                                // copy regs
                                tempRegisters = new ushort[1];
                                listData = commRequest.data;
                                count = 0;
                                foreach (DataUnion dataone in listData)
                                {
                                    tempRegisters[count] = dataone.USHORT16_0;
                                    count++;
                                }

                                // SET_PHRANGE writes the same single address that GET_PHRANGE
                                // reads.
                                returnAddr = PHORP10DataModel.MBR_SENSORDEF_MSUPPERRANGE;

                                masterSerial.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, returnAddr, tempRegisters);

                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_PHORP10.GET_USART: //读USART及校验
                                // Reads MBR_USART_NUM registers starting at MBR_USART_ADDRESS and
                                // stores each one signed through the cast, so data[i] corresponds
                                // to address MBR_USART_ADDRESS + i.
                                registers = masterSerial.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PHORP10DataModel.MBR_USART_ADDRESS, PHORP10DataModel.MBR_USART_NUM);

                                for (int i = 0; i < PHORP10DataModel.MBR_USART_NUM; i++)
                                {
                                    du = new DataUnion();
                                    du.SHORT16_0 = (short)registers[i];
                                    commResponse.data.Add(du);
                                }

                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));

                                break;
                            case ENUM_COMMAND_PHORP10.SET_USART:
                                // copy regs
                                ushort[] usartregisters = new ushort[PHORP10DataModel.MBR_USART_NUM];
                                // Unlike the one-register writes, this copies by index. The
                                // request must carry at least MBR_USART_NUM data items, and extra
                                // items are ignored. A shorter list throws at listData[i] before
                                // anything is sent, so the device is left unchanged and the catch
                                // reports the error.
                                listData = commRequest.data;
                                for (int i = 0; i < PHORP10DataModel.MBR_USART_NUM; i++)
                                {
                                    usartregisters[i] = listData[i].USHORT16_0;
                                }

                                returnAddr = PHORP10DataModel.MBR_USART_ADDRESS;
                                // The current timeouts are saved, set to 1000 ms for this one
                                // write, and put back once it ends. Later requests then use
                                // the configured values again.
                                int swt=masterSerial.Transport.WriteTimeout;
                                int srt = masterSerial.Transport.ReadTimeout;
                                masterSerial.Transport.WriteTimeout = 1000;
                                masterSerial.Transport.ReadTimeout = 1000;
                                // The finally restores the saved timeouts even if the write
                                // throws. The exception then continues to the catch blocks below,
                                // so a failed write still produces an error response.
                                try
                                {
                                    masterSerial.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, returnAddr, usartregisters);
                                }
                                finally
                                {
                                    masterSerial.Transport.WriteTimeout = swt;
                                    masterSerial.Transport.ReadTimeout = srt;
                                }
                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_PHORP10.GET_DEVICE_NAMEVERSION: //读设备名称及版本
                                // Reads MBR_DEVICE_NAMEVERSION_NUM registers starting at
                                // MBR_DEVICE_MODULENAME1. They are returned as raw signed values,
                                // and no text is assembled from them here.
                                registers = masterSerial.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PHORP10DataModel.MBR_DEVICE_MODULENAME1, PHORP10DataModel.MBR_DEVICE_NAMEVERSION_NUM);

                                for (int i = 0; i < PHORP10DataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                                {
                                    du = new DataUnion();
                                    du.SHORT16_0 = (short)registers[i];
                                    commResponse.data.Add(du);
                                }

                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_PHORP10.GET_MODINFO: //读模块出厂信息
                                // Reads MBR_D_MODINFO_NUM registers starting at
                                // MBR_D_MODINFO_YYYY, each stored signed in address order.
                                registers = masterSerial.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PHORP10DataModel.MBR_D_MODINFO_YYYY, PHORP10DataModel.MBR_D_MODINFO_NUM);

                                for (int i = 0; i < PHORP10DataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    du = new DataUnion();
                                    du.SHORT16_0 = (short)registers[i];
                                    commResponse.data.Add(du);
                                }

                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_PHORP10.SET_MODINFO:
                                // copy regs
                                ushort[] modinforegisters = new ushort[PHORP10DataModel.MBR_D_MODINFO_NUM];
                                // Follows the same indexed-copy rule as SET_USART: at least
                                // MBR_D_MODINFO_NUM items are required, and the block is written
                                // back to the same start address GET_MODINFO reads from.
                                listData = commRequest.data;
                                for (int i = 0; i < PHORP10DataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    modinforegisters[i] = listData[i].USHORT16_0;
                                }

                                returnAddr = PHORP10DataModel.MBR_D_MODINFO_YYYY;
                                // swt and srt are declared in the SET_USART case and reused here.
                                // They are reloaded from the transport before the timeouts are
                                // raised, so the finally restores this request's values.
                                swt = masterSerial.Transport.WriteTimeout;
                                srt = masterSerial.Transport.ReadTimeout;
                                masterSerial.Transport.WriteTimeout = 1000;
                                masterSerial.Transport.ReadTimeout = 1000;
                                try
                                {
                                    masterSerial.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, returnAddr, modinforegisters);
                                }
                                finally
                                {
                                    masterSerial.Transport.WriteTimeout = swt;
                                    masterSerial.Transport.ReadTimeout = srt;
                                }
                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_PHORP10.SET_DEBUGENABLE_PASSWORD: //使能DEBUG
                                // copy regs
                                ushort[] debugenableregisters = new ushort[PHORP10DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                                // The array is sized MBR_D_DEBUGENABLE_PASSWORD_NUM and filled in
                                // order from the data list. Fewer items leave the remaining
                                // registers at 0; more items throw IndexOutOfRangeException before
                                // the write.
                                listData = commRequest.data;
                                count = 0;
                                foreach (DataUnion dataone in listData)
                                {
                                    debugenableregisters[count] = dataone.USHORT16_0;
                                    count++;
                                }
                                returnAddr = PHORP10DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                                // All registers go out in one Write Multiple Registers request
                                // starting at MBR_D_DEBUGENABLE_PASSWORD1, so the device receives
                                // them together rather than one at a time.
                                masterSerial.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, returnAddr, debugenableregisters);
                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_PHORP10.GET_DACCALIB:
                                // Reads MBR_DACCALIBIDX_NUM holding registers starting at
                                // MBR_DACCALIBIDX_VLOT as unsigned values, one DataUnion each.
                                registers = masterSerial.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PHORP10DataModel.MBR_DACCALIBIDX_VLOT, PHORP10DataModel.MBR_DACCALIBIDX_NUM);
                                // response
                                for (int i = 0; i < PHORP10DataModel.MBR_DACCALIBIDX_NUM; i++)
                                {
                                    du = new DataUnion();
                                    du.USHORT16_0 = registers[i];
                                    commResponse.data.Add(du);
                                }

                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_PHORP10.SET_DACCALIB:
                                UInt16 dacregister;
                                listData = commRequest.data;
                                // Only data[0] is used. An empty list throws when indexed, and
                                // nothing is written.
                                dacregister = listData[0].USHORT16_0;
                                // This is the only case that takes its address from the request:
                                // commRequest.startReference selects which register receives the
                                // value. It uses Write Single Register (function 06) rather than
                                // function 16.
                                masterSerial.WriteSingleRegister((byte)deviceCommParams.modbusAddress, commRequest.startReference, dacregister);
                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_PHORP10.GET_DACMODE:
                                // Reads MBR_DACMODE_NUM registers starting at MBR_DACMODE.
                                registers = masterSerial.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PHORP10DataModel.MBR_DACMODE, PHORP10DataModel.MBR_DACMODE_NUM);
                                // response
                                for (int i = 0; i < PHORP10DataModel.MBR_DACMODE_NUM; i++)
                                {
                                    du = new DataUnion();
                                    du.USHORT16_0 = registers[i];
                                    commResponse.data.Add(du);
                                }

                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_PHORP10.SET_DACMODE:
                                UInt16 dacmoderegister;
                                listData = commRequest.data;
                                dacmoderegister = listData[0].USHORT16_0;
                                // Writes data[0] to the fixed MBR_DACMODE address with Write
                                // Single Register. Any further data items are ignored.
                                masterSerial.WriteSingleRegister((byte)deviceCommParams.modbusAddress, PHORP10DataModel.MBR_DACMODE, dacmoderegister);
                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;


                            case ENUM_COMMAND_PHORP10.SET_RESETFACTORY: //写恢复出厂
                                // copy regs
                                ushort[] factoryresetregisters = new ushort[1];
                                // One value from the request is written to MBR_FACTORYRESET, with
                                // the same empty-list and extra-item rules as the other
                                // one-register writes. The response reports only whether the write
                                // call returned.
                                listData = commRequest.data;
                                count = 0;
                                foreach (DataUnion dataone in listData)
                                {
                                    factoryresetregisters[count] = dataone.USHORT16_0;
                                    count++;
                                }

                                returnAddr = PHORP10DataModel.MBR_FACTORYRESET;

                                masterSerial.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, returnAddr, factoryresetregisters);

                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_PHORP10.SET_RESETSYSTEM: //写系统复位
                                // copy regs
                                ushort[] systemresetregisters = new ushort[1];
                                // One value is written to MBR_SYSTEMRESET in the same way. Success
                                // means the device acknowledged the write before the loop moved
                                // on.
                                listData = commRequest.data;
                                count = 0;
                                foreach (DataUnion dataone in listData)
                                {
                                    systemresetregisters[count] = dataone.USHORT16_0;
                                    count++;
                                }

                                returnAddr = PHORP10DataModel.MBR_SYSTEMRESET;

                                masterSerial.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, returnAddr, systemresetregisters);

                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_PHORP10.GET_ORPCAL: //读ORP校准点，OK
                                // Reads MBR_CALIBUSER_ORP_NUM registers starting at
                                // MBR_CALIBUSER_ORP_BASE as unsigned values.
                                registers = masterSerial.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, PHORP10DataModel.MBR_CALIBUSER_ORP_BASE, PHORP10DataModel.MBR_CALIBUSER_ORP_NUM);

                                for (int i = 0; i < PHORP10DataModel.MBR_CALIBUSER_ORP_NUM; i++)
                                {
                                    du = new DataUnion();
                                    du.USHORT16_0 = registers[i];
                                    commResponse.data.Add(du);
                                }

                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_PHORP10.SET_ORPCAL: //写ORP校准点，OK
                               // copy regs
                                UInt16 orpcalregister;
                                // The value comes from the request data under the one-element
                                // rules. orpcalregister, set below, holds a register address, not
                                // a value.
                                ushort[] orpcalregisters = new ushort[1];
                                listData = commRequest.data;
                                count = 0;
                                foreach (DataUnion dataone in listData)
                                {
                                    orpcalregisters[count] = dataone.USHORT16_0;
                                    count++;
                                }

                                // Only this one address is written, while GET_ORPCAL reads the
                                // whole block from MBR_CALIBUSER_ORP_BASE.
                                orpcalregister = PHORP10DataModel.MBR_CALIBUSER_ORP_STANDARDMV;

                                masterSerial.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, orpcalregister, orpcalregisters);

                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
				
				          case ENUM_COMMAND_PHORP10.SET_ORPTCOMPCOEF: //写ORP温度补偿，OK
                                UInt16 orptcomregister;
                                ushort[] orptcomregisters = new ushort[1];
                                listData = commRequest.data;
                                count = 0;
                                foreach (DataUnion dataone in listData)
                                {
                                    orptcomregisters[count] = dataone.USHORT16_0;
                                    count++;
                                }

                                // Writes one value to MBR_CALIBUSER_ORP_TCOMPCOEF. No case in this
                                // switch reads this address on its own.
                                orptcomregister = PHORP10DataModel.MBR_CALIBUSER_ORP_TCOMPCOEF;

                                masterSerial.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, orptcomregister, orptcomregisters);

                                commResponse.errorText = SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                        }//switch
                        }
                        catch (TimeoutException ex)
                        {
                            // Timeouts are caught separately but handled like any other exception.
                            // The message, prefixed with a space, becomes errorText, errorCode
                            // stays -1, and a response is still raised so the requester is not
                            // left waiting. Because data is filled only after a read returns, a
                            // failed response carries no data.
                            commResponse.errorText = " " + ex.Message;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        catch (Exception ex)
                        {
                            // Other exceptions are reported the same way, including Modbus
                            // exception replies from the device and index errors from request data
                            // of the wrong length. One bad request therefore does not end the
                            // loop; the next pass continues with the next request.
                            commResponse.errorText = " " + ex.Message;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                    }
                    finally
                    {

                    }
                }
            }//while
            }
            finally
            {
            // Reached after the stop flag ends the loop, or when an exception leaves it. Closing
            // releases the port so it can be opened again.
            serialPort.Close();
            }
        }
    }
}
