/*
 * Runs one worker loop that owns a Modbus RTU link to the sensor over a serial port and serves
 * requests that other threads put into two shared queues. DoWork opens the port from
 * DeviceCommParams. It then keeps taking the oldest user request, or, when none is waiting, the
 * next background request in round-robin order, and performs the matching register read or write.
 * Each outcome is packed into a CommResponse and raised through MessageSend: errorCode 0 on
 * success, or -1 with the exception text on failure. RequestStop ends the loop, after which the
 * port is closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.DrasaRen.SensorOneSet.Common;
using Modbus.IO;
using Modbus.Device;
using System.IO.Ports;
using System.Threading;
using System.Data;
using Com.DrasaRen.SensorOneSet.Properties;
using System.Collections;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiTHPGen2
{
    /// <summary>
    /// Carries a single CommResponse from the worker thread to MessageSend subscribers.
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        /// <summary>
        /// Every handler in the invocation list receives this same response object, so a change
        /// made by one handler is seen by the handlers after it.
        /// </summary>
        public CommResponse commRespose;
        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }
    }

    /// <summary>
    /// Queue-driven Modbus worker: AddUserRequest and AddCommonRequest may be called from any
    /// thread while DoWork runs on its own thread and drains the queues.
    /// </summary>
    public class CommSrviceDigiTHPGen2
    {
        public Thread sendthread;
        /// <summary>
        /// Marked volatile so the loop in DoWork sees the write made by RequestStop on another
        /// thread instead of a cached value.
        /// </summary>
        private volatile bool _shouldStop;                      //通信服务线程运行标志
        /// <summary>
        /// Port settings are read only once, when DoWork starts, but modbusAddress is read again
        /// for every request.
        /// </summary>
        private DeviceCommParams deviceCommParams = null;       //连接通信参数
        /// <summary>
        /// First-in, first-out: each user request is removed when taken, so it is sent exactly
        /// once.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();        //用户请求队列
        /// <summary>
        /// Entries are never removed here; the worker cycles through them again and again as a
        /// repeating poll list.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();      //后台请求队列

        //构造函数
        public CommSrviceDigiTHPGen2(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        //用户请求添加到用户队列
        public void AddUserRequest(CommRequest commRequest)
        {
            // Locks the same SyncRoot object that DoWork locks, so an Add never overlaps the
            // worker's read and RemoveAt.
            lock (((ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }
        //后台请求添加到后台队列，已有同类请求时不重复添加
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((ICollection)listCommonRequest).SyncRoot)
            {
                // Duplicates are judged by command alone. A second request with the same command
                // but different data is dropped, so an existing poll entry is never replaced or
                // updated.
                IList list = listCommonRequest.Where(p => p.command == commRequest.command).ToList() as IList;

                if (list == null || list.Count == 0)
                {
                    // Only a command not yet in the poll list is appended; it joins the rotation
                    // once the round-robin index reaches its position.
                    listCommonRequest.Add(commRequest);
                }
            }
        }

        //消息发送事件
        public delegate void MessageEventHandler(Object sender, MessageEventArgs e);
        public event MessageEventHandler MessageSend;
        /// <summary>
        /// Called from DoWork, so handlers run on the worker thread; a Windows Forms subscriber has
        /// to marshal to the UI thread before it touches controls.
        /// </summary>
        public void OnMessageSend(Object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        }

        //通信服务线程
        public void DoWork()
        {
            SerialPort serialPort = null;
            // Port name, baud rate, data bits, parity and stop bits all come from the parameters
            // given to the constructor; a new baud rate needs a new DoWork run to take effect.
            serialPort = new SerialPort(deviceCommParams.commPort);
            serialPort.BaudRate = deviceCommParams.commBaudrate;
            serialPort.DataBits = deviceCommParams.commDatabits;
            serialPort.Parity = deviceCommParams.commParity;
            serialPort.StopBits = deviceCommParams.commStopbits;
            serialPort.Open();
            try
            {

            // One RTU master wraps the open port, and every request passes through it on this
            // thread, so transactions on the line never overlap.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(serialPort);
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            // A failed transaction is tried again with 50 ms pauses between attempts, so one
            // unanswered request can hold the whole loop for several read timeouts.
            master.Transport.Retries = deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;

            // Position in listCommonRequest of the next background request to send; it persists
            // across iterations.
            int commonCommIndex = 0;
            // The stop flag is checked only between requests, so a stop takes effect after the
            // current transaction, including its retries, has finished.
            while (_shouldStop == false)
            {
                ushort[] results = null;                //Modbus通信返回值
                CommRequest commRequest = null;         //处理请求        

                //优先检查用户请求队列，有则取出
                lock (((ICollection)listUserRequest).SyncRoot)
                {
                    // User requests always win. Background polling resumes only when this queue is
                    // empty.
                    if (listUserRequest.Count > 0)
                    {
                        commRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }

                //用户请求为空，取后台请求
                if (commRequest == null)
                {
                    lock (((ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Round-robin: with three poll entries the index runs 0, 1, 2 and then
                            // wraps to 0, so each entry is sent once per cycle unless user
                            // requests intervene.
                            commRequest = listCommonRequest[commonCommIndex++];
                            if (commonCommIndex >= listCommonRequest.Count)
                            {
                                commonCommIndex = 0;
                            }
                        }
                    }
                }


                if (commRequest == null)
                {
                    Thread.Sleep(100);
                    continue;
                }

                //初始化返回处理请求值
                CommResponse commResponse = new CommResponse();
                // The response echoes the request's command so subscribers can tell which
                // operation it answers.
                commResponse.command = commRequest.command;
                // Stays -1 unless a case completes; only a finished case sets it to 0. A command
                // with no matching case produces no event.
                commResponse.errorCode = -1;

                try
                {
                    switch (commRequest.command)
                    {
                        case (int)ENUM_COMMAND_DigiTHPGen2.GET_MEASVALUE:
                            results = master.ReadInputRegisters(
                                    (byte)deviceCommParams.modbusAddress,
                                    DigiTHPGen2DataModel.REG_MEAS_TEMPERATURE,
                                    DigiTHPGen2DataModel.REG_MEAS_NUM);

                            DataUnion dataUnion = new DataUnion();
                            for (int i = 0; i < DigiTHPGen2DataModel.REG_MEAS_NUM; i++)
                            {
                                dataUnion = new DataUnion();
                                // The cast keeps the 16 bits but reads them as signed, so a
                                // register value of 65535 is stored as -1.
                                dataUnion.SHORT16_0 = (short)results[i];
                                commResponse.data.Add(dataUnion);
                            }

                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case (int)ENUM_COMMAND_DigiTHPGen2.GET_MEASVALUE_FLOAT:
                            results = master.ReadInputRegisters(
                                    (byte)deviceCommParams.modbusAddress,
                                    DigiTHPGen2DataModel.REG_MEAS_FLOAT_TEMPERATURE,
                                    DigiTHPGen2DataModel.REG_MEAS_FLOAT_NUM);

                            DataUnion dataUnionV;
                            // Each value spans two consecutive registers. For example, with four
                            // registers the loop runs twice, pairing results 0 and 1, then results
                            // 2 and 3, the first of each pair going to SHORT16_0.
                            for (int i = 0; i < DigiTHPGen2DataModel.REG_MEAS_FLOAT_NUM / 2; i++)
                            {
                                dataUnionV = new DataUnion();
                                dataUnionV.SHORT16_0 = (short)results[2 * i];
                                dataUnionV.SHORT16_1 = (short)results[2 * i + 1];
                                commResponse.data.Add(dataUnionV);
                            }

                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case (int)ENUM_COMMAND_DigiTHPGen2.GET_USERCONFIG_TEMPUNIT:
                            results = master.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                DigiTHPGen2DataModel.REG_USERCONFIG_TEMPUNIT,
                                DigiTHPGen2DataModel.REG_USERCONFIG_NUM);

                            DataUnion dataUnionI;
                            for (int i = 0; i < DigiTHPGen2DataModel.REG_USERCONFIG_NUM; i++)
                            {
                                dataUnionI = new DataUnion();
                                // Configuration registers keep their unsigned form, unlike the
                                // measurement registers above.
                                dataUnionI.USHORT16_0 = results[i];
                                commResponse.data.Add(dataUnionI);
                            }

                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case (int)ENUM_COMMAND_DigiTHPGen2.SET_USERCONFIG_TEMPUNIT:
                            // Fixed size: if the request carries fewer entries, the remaining
                            // registers are written as 0. If it carries more, indexing throws and
                            // the catch reports the failure.
                            ushort[] ucdata = new ushort[DigiTHPGen2DataModel.REG_USERCONFIG_NUM];
                            int ucindex = 0;
                            foreach (DataUnion du in commRequest.data)
                            {
                                ucdata[ucindex++] = du.USHORT16_0;
                            }

                            ushort write_addr = DigiTHPGen2DataModel.REG_USERCONFIG_TEMPUNIT;

                            // All user configuration registers are written in one transaction,
                            // starting at REG_USERCONFIG_TEMPUNIT.
                            master.WriteMultipleRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                write_addr, ucdata);

                            commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case (int)ENUM_COMMAND_DigiTHPGen2.GET_SENSORTYPE:
                            // Reads the single factory sensor-type register.
                            results = master.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                DigiTHPGen2DataModel.MBR_FACTORYCONFIG_SENSORTYPE,
                                (ushort)1);

                            DataUnion dataUnionSensorType;
                            for (int i = 0; i < 1; i++)
                            {
                                dataUnionSensorType = new DataUnion();
                                dataUnionSensorType.USHORT16_0 = results[i];
                                commResponse.data.Add(dataUnionSensorType);
                            }

                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case (int)ENUM_COMMAND_DigiTHPGen2.SET_SENSORTYPE:
                            // Holds exactly one register, so request data with more than one entry
                            // throws inside the loop and ends as a failure response.
                            ushort[] sensortypedata = new ushort[1];
                            int sensortypeindex = 0;
                            foreach (DataUnion du in commRequest.data)
                            {
                                sensortypedata[sensortypeindex++] = du.USHORT16_0;
                            }

                            ushort write_addr_sensortype = DigiTHPGen2DataModel.MBR_FACTORYCONFIG_SENSORTYPE;

                            master.WriteMultipleRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                write_addr_sensortype, sensortypedata);

                            commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case (int)ENUM_COMMAND_DigiTHPGen2.GET_TEMPSENSOR:
                            // Reads one factory register, in the same way as the sensor-type read
                            // above.
                            results = master.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                DigiTHPGen2DataModel.MBR_FACTORYCONFIG_TEMPSENSOR,
                                (ushort)(1));

                            DataUnion dataUnionTempSensor;
                            for (int i = 0; i < 1; i++)
                            {
                                dataUnionTempSensor = new DataUnion();
                                dataUnionTempSensor.USHORT16_0 = results[i];
                                commResponse.data.Add(dataUnionTempSensor);
                            }

                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case (int)ENUM_COMMAND_DigiTHPGen2.SET_TEMPSENSOR:
                            // Same one-register rule as SET_SENSORTYPE: only a single data entry
                            // fits.
                            ushort[] tempsensordata = new ushort[1];
                            int tempsensorindex = 0;
                            foreach (DataUnion du in commRequest.data)
                            {
                                tempsensordata[tempsensorindex++] = du.USHORT16_0;
                            }

                            ushort write_addr_tempsensor = DigiTHPGen2DataModel.MBR_FACTORYCONFIG_TEMPSENSOR;


                            master.WriteMultipleRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                write_addr_tempsensor, tempsensordata);

                            commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case (int)ENUM_COMMAND_DigiTHPGen2.GET_USART:
                            results = master.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                DigiTHPGen2DataModel.MBR_USART_ADDRESS,
                                DigiTHPGen2DataModel.MBR_USART_NUM);

                            // Serial settings are returned as signed values, so subscribers must
                            // reinterpret any value at or above 32768.
                            for (int i = 0; i < DigiTHPGen2DataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion du = new DataUnion();
                                du.SHORT16_0 = (short)results[i];
                                commResponse.data.Add(du);
                            }

                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case (int)ENUM_COMMAND_DigiTHPGen2.SET_USART:
                            // Takes exactly MBR_USART_NUM entries by position. Extra entries are
                            // ignored, and too few throw ArgumentOutOfRangeException, which is
                            // reported as a failure.
                            ushort[] data = new ushort[DigiTHPGen2DataModel.MBR_USART_NUM];
                            for (int index = 0; index < DigiTHPGen2DataModel.MBR_USART_NUM; index++)
                            {
                                data[index] = commRequest.data[index].USHORT16_0;
                            }

                            ushort write_addr_usart = DigiTHPGen2DataModel.MBR_USART_ADDRESS;

                            // Saves the configured timeouts so they can be put back after this one
                            // write.
                            int orgBaudRateWriteTimeOut1 = master.Transport.WriteTimeout;
                            int orgBaudRateReadTimeOut1 = master.Transport.ReadTimeout;
                            // For this write alone, both the write and the read timeout are set to
                            // 1000 ms.
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                            master.WriteMultipleRegisters(
                                    (byte)deviceCommParams.modbusAddress,
                                    write_addr_usart, data);
                            }
                            finally
                            {
                            // Restores the timeouts, so later requests and polling use the
                            // configured values again.
                            master.Transport.WriteTimeout = orgBaudRateWriteTimeOut1;
                            master.Transport.ReadTimeout = orgBaudRateReadTimeOut1;
                            }


                            commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case (int)ENUM_COMMAND_DigiTHPGen2.GET_USERTAG:
                            // Reads the whole user tag block in one transaction, starting at
                            // MBR_USERTAG_0.
                            results = master.ReadHoldingRegisters(
                                    (byte)deviceCommParams.modbusAddress,
                                    DigiTHPGen2DataModel.MBR_USERTAG_0,
                                    DigiTHPGen2DataModel.MBR_USERTAG_NUM);

                            for (int i = 0; i < DigiTHPGen2DataModel.MBR_USERTAG_NUM; i++)
                            {
                                DataUnion du = new DataUnion();
                                du.SHORT16_0 = (short)results[i];
                                commResponse.data.Add(du);
                            }

                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case (int)ENUM_COMMAND_DigiTHPGen2.SET_USERTAG:
                            // Like SET_USART, reads MBR_USERTAG_NUM entries by index, so the
                            // request must supply at least that many.
                            ushort[] data1 = new ushort[DigiTHPGen2DataModel.MBR_USERTAG_NUM];
                            for (int index1 = 0; index1 < DigiTHPGen2DataModel.MBR_USERTAG_NUM; index1++)
                            {
                                data1[index1] = commRequest.data[index1].USHORT16_0;
                            }

                            ushort write_addr_usertag = DigiTHPGen2DataModel.MBR_USERTAG_0;

                            // Same save, set-to-1000-ms and restore pattern as the serial settings
                            // write.
                            int writeOrgTimeout = (int)master.Transport.WriteTimeout;
                            int readOrgTimeout = (int)master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                            master.WriteMultipleRegisters(
                                    (byte)deviceCommParams.modbusAddress,
                                    write_addr_usertag, data1);
                            }
                            finally
                            {
                            master.Transport.WriteTimeout = writeOrgTimeout;
                            master.Transport.ReadTimeout = readOrgTimeout;
                            }

                            commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case (int)ENUM_COMMAND_DigiTHPGen2.GET_DEVICE_NAMEVERSION:
                            // Reads the device name and version registers in one block, each
                            // register becoming one signed DataUnion entry.
                            results = master.ReadHoldingRegisters(
                                    (byte)deviceCommParams.modbusAddress,
                                    DigiTHPGen2DataModel.MBR_DEVICE_MODULENAME1,
                                    DigiTHPGen2DataModel.MBR_DEVICE_NAMEVERSION_NUM);

                            for (int i = 0; i < DigiTHPGen2DataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                            {
                                DataUnion du = new DataUnion();
                                du.SHORT16_0 = (short)results[i];
                                commResponse.data.Add(du);
                            }

                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case (int)ENUM_COMMAND_DigiTHPGen2.GET_MODINFO:
                            // Reads the block that starts at MBR_D_MODINFO_YYYY, one signed entry
                            // per register.
                            results = master.ReadHoldingRegisters(
                                    (byte)deviceCommParams.modbusAddress,
                                    DigiTHPGen2DataModel.MBR_D_MODINFO_YYYY,
                                    DigiTHPGen2DataModel.MBR_D_MODINFO_NUM);

                            for (int i = 0; i < DigiTHPGen2DataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion du = new DataUnion();
                                du.SHORT16_0 = (short)results[i];
                                commResponse.data.Add(du);
                            }

                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case (int)ENUM_COMMAND_DigiTHPGen2.SET_MODINFO:
                            // The factory info write takes MBR_D_MODINFO_NUM entries by index and
                            // uses the same temporary 1000 ms timeouts as the serial settings
                            // write.
                            ushort[] data2 = new ushort[DigiTHPGen2DataModel.MBR_D_MODINFO_NUM];
                            for (int index2 = 0; index2 < DigiTHPGen2DataModel.MBR_D_MODINFO_NUM; index2++)
                            {
                                data2[index2] = commRequest.data[index2].USHORT16_0;
                            }

                            ushort write_addr_modinfo = DigiTHPGen2DataModel.MBR_D_MODINFO_YYYY;

                            int orgBaudRateWriteTimeOut2 = master.Transport.WriteTimeout;
                            int orgBaudRateReadTimeOut2 = master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                            master.WriteMultipleRegisters(
                                    (byte)deviceCommParams.modbusAddress,
                                    write_addr_modinfo, data2);
                            }
                            finally
                            {
                            master.Transport.WriteTimeout = orgBaudRateWriteTimeOut2;
                            master.Transport.ReadTimeout = orgBaudRateReadTimeOut2;
                            }

                            commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case (int)ENUM_COMMAND_DigiTHPGen2.SET_DEBUGENABLE_PASSWORD:
                            // Fixed-length buffer filled in order, as in SET_USERCONFIG_TEMPUNIT:
                            // missing entries are written as 0, and surplus entries throw.
                            ushort[] data3 = new ushort[DigiTHPGen2DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                            int index3 = 0;
                            foreach (DataUnion du in commRequest.data)
                            {
                                data3[index3++] = du.USHORT16_0;
                            }

                            ushort write_addr_debug = DigiTHPGen2DataModel.MBR_D_DEBUGENABLE_PASSWORD1;

                            // The buffer is written in one transaction starting at
                            // MBR_D_DEBUGENABLE_PASSWORD1.
                            master.WriteMultipleRegisters(
                                    (byte)deviceCommParams.modbusAddress,
                                    write_addr_debug, data3);

                            commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                    }

                }
                catch (TimeoutException ex)
                {
                    // Raised after the master has used up its retries. errorCode stays -1, and the
                    // text is the exception message with a space in front.
                    commResponse.errorText = " " + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (Exception ex)
                {
                    // Any other failure, such as a device exception reply or bad request data, is
                    // reported the same way. The loop then goes on to the next request instead of
                    // ending.
                    commResponse.errorText = " " + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                finally
                {

                }
            }

            }
            finally
            {
            // Reached after RequestStop or when an exception leaves the loop, so the port stays
            // open for the whole life of the loop.
            serialPort.Close();
            }

        }

        //线程停止方法
        public void RequestStop()
        {
            // Only sets the flag and returns at once. The worker finishes its current transaction,
            // leaves the loop and closes the port on its own thread.
            _shouldStop = true;
        }
    }
}
