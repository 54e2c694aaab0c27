/*
 * Runs the request loop for the DigiLTN device. It opens a serial port from deviceCommParams and
 * drives a Modbus RTU master over it. On each pass it takes the oldest user request, removing it
 * from the list, or else the next common request in turn, which stays in its list. It maps the
 * command to one read or write of a register block and reports the result through OnMessageSend.
 * Both request lists are read under a lock on their SyncRoot. The loop ends when isUserRequestStop
 * becomes true, and the port is then closed.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using Modbus.Device;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiLTN
{
    /// <summary>
    /// Background worker for the DigiLTN device: serves the user and common request queues of
    /// BaseCommService, one Modbus transaction per request, and answers each with one response.
    /// </summary>
    public class CommSrviceDigiLTN : BaseCommService
    {
        public CommSrviceDigiLTN(DeviceCommParams deviceCommParams)
            : base(deviceCommParams)
        {
        }

        /// <summary>
        /// Blocks until isUserRequestStop is true; every response event is therefore raised on the
        /// thread that calls this method.
        /// </summary>
        public void DoWork()
        {
            SerialPort serialPort = new SerialPort(deviceCommParams.commPort);
            serialPort.BaudRate = deviceCommParams.commBaudrate;
            serialPort.DataBits = deviceCommParams.commDatabits;
            serialPort.Parity = deviceCommParams.commParity;
            serialPort.StopBits = deviceCommParams.commStopbits;
            // Open throws if the port is missing or busy; this happens before the try, so no
            // response is sent and the finally does not run.
            serialPort.Open();
            try
            {
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(serialPort);
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            master.Transport.Retries = deviceCommParams.commRetryCount;
            // Pause between retries of one transaction; each request makes up to commRetryCount
            // further attempts after a timeout.
            master.Transport.WaitToRetryMilliseconds = 50;

            // Position of the next common request to send; it is kept across passes so that the
            // common requests are served in rotation.
            int commonRequestListNextIndex = 0;
            while (isUserRequestStop == false)
            {
                CommRequest commRequest = null;
                // User requests always take priority over common ones, and each is taken once, in
                // order of arrival.
                lock (listUserRequest.SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        commRequest = listUserRequest[0] as CommRequest;
                        listUserRequest.RemoveAt(0);
                    }
                }
                if (commRequest == null)
                {
                    lock (listCommonRequest.SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Wraps to the start once the end is passed, which also covers a list
                            // that has shrunk since the last pass; with 3 common requests, passes
                            // take items 0, 1, 2, 0, and so on.
                            if (commonRequestListNextIndex >= listCommonRequest.Count)
                            {
                                commonRequestListNextIndex = 0;
                            }
                            commRequest = listCommonRequest[commonRequestListNextIndex++] as CommRequest;
                        }
                    }
                }
                if (commRequest == null)
                {
                    // Both lists are empty, so the loop waits 100 ms instead of spinning.
                    Thread.Sleep(100);
                    continue;
                }

                CommResponse commResponse = new CommResponse();
                commResponse.command = commRequest.command;
                // Starts as failure; Read and Write set 0 only after the Modbus call returns, so
                // any exception leaves -1.
                commResponse.errorCode = -1;
                try
                {
                    switch ((ENUM_COMMAND_DigiLTN)commRequest.command)
                    {
                        case ENUM_COMMAND_DigiLTN.GET_MSV:
                            Read(master, commResponse, DigiLTNDataModel.REG_MEAS_STATUS, DigiLTNDataModel.REG_MEAS_NUM);
                            break;
                        case ENUM_COMMAND_DigiLTN.GET_SENSORUSERCONFIG:
                            Read(master, commResponse, DigiLTNDataModel.REG_USERCONFIG_ANALOGFRONTENDGAIN, DigiLTNDataModel.REG_USERCONFIG_NUM);
                            break;
                        case ENUM_COMMAND_DigiLTN.SET_SENSORUSERCONFIG:
                            Write(master, commRequest, commResponse, DigiLTNDataModel.REG_USERCONFIG_ANALOGFRONTENDGAIN, false);
                            break;
                        case ENUM_COMMAND_DigiLTN.SET_DEBUGENABLE_PASSWORD:
                            Write(master, commRequest, commResponse, DigiLTNDataModel.MBR_D_DEBUGENABLE_PASSWORD1, false);
                            break;
                        case ENUM_COMMAND_DigiLTN.GET_DEVICE_NAMEVERSION:
                            Read(master, commResponse, DigiLTNDataModel.MBR_DEVICE_MODULENAME1, DigiLTNDataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            break;
                        case ENUM_COMMAND_DigiLTN.GET_MODINFO:
                            Read(master, commResponse, DigiLTNDataModel.MBR_D_MODINFO_YYYY, DigiLTNDataModel.MBR_D_MODINFO_NUM);
                            break;
                        case ENUM_COMMAND_DigiLTN.SET_MODINFO:
                            Write(master, commRequest, commResponse, DigiLTNDataModel.MBR_D_MODINFO_YYYY, true);
                            break;
                        case ENUM_COMMAND_DigiLTN.GET_USART:
                            Read(master, commResponse, DigiLTNDataModel.MBR_USART_ADDRESS, DigiLTNDataModel.MBR_USART_NUM);
                            break;
                        case ENUM_COMMAND_DigiLTN.SET_USART:
                            Write(master, commRequest, commResponse, DigiLTNDataModel.MBR_USART_ADDRESS, true);
                            break;
                        case ENUM_COMMAND_DigiLTN.GET_SENSORFACTORYCONFIG:
                            Read(master, commResponse, DigiLTNDataModel.MBR_FACTORYCONFIG_SENSORTYPE, DigiLTNDataModel.MBR_FACTORYCONFIG_NUM);
                            break;
                        case ENUM_COMMAND_DigiLTN.SET_SENSORFACTORYCONFIG:
                            Write(master, commRequest, commResponse, DigiLTNDataModel.MBR_FACTORYCONFIG_SENSORTYPE, false);
                            break;
                        case ENUM_COMMAND_DigiLTN.GET_USERTAG:
                            Read(master, commResponse, DigiLTNDataModel.MBR_USERTAG_0, DigiLTNDataModel.MBR_USERTAG_NUM);
                            break;
                        case ENUM_COMMAND_DigiLTN.SET_USERTAG:
                            Write(master, commRequest, commResponse, DigiLTNDataModel.MBR_USERTAG_0, true);
                            break;
                        case ENUM_COMMAND_DigiLTN.GET_DEVICESTATUS:
                            Read(master, commResponse, DigiLTNDataModel.MBR_INFO_AS3935REG_0x00, DigiLTNDataModel.MBR_INFO_INTERNALSTATUS_NUM);
                            break;
                        case ENUM_COMMAND_DigiLTN.SET_CLEARDATALATESTBYCOMMAND:
                            Write(master, commRequest, commResponse, DigiLTNDataModel.REG_USEROPERATION_REGCLEAR, false);
                            break;
                        case ENUM_COMMAND_DigiLTN.SET_RESETFACTORY:
                            Write(master, commRequest, commResponse, DigiLTNDataModel.REG_USEROPERATION_FACTORYRESET, false);
                            break;
                        default:
                            // An unknown command skips the event, so no response is sent for it;
                            // continue moves on to the next pass of the while loop.
                            continue;
                    }
                    // Each handled request produces exactly one event, whether it succeeded or
                    // failed.
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (TimeoutException te)
                {
                    // Raised once the retries are used up; the message is passed on with errorCode
                    // still -1.
                    commResponse.errorText = " " + te.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (Exception exp)
                {
                    commResponse.errorText = " " + exp.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
            }
            }
            finally
            {
                // Reached when the stop flag ends the loop, or when creating or setting up the
                // master throws, since exceptions inside the loop are caught.
                serialPort.Close();
            }
        }

        /// <summary>
        /// Reads count holding registers from start, one DataUnion per register.
        /// </summary>
        private void Read(IModbusSerialMaster master, CommResponse commResponse, ushort start, ushort count)
        {
            // Returns count register values starting at address start; the device address is cast
            // to byte.
            ushort[] registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, start, count);
            // Appends one DataUnion per register in address order, so data[i] holds register start
            // + i.
            foreach (ushort register in registers)
            {
                DataUnion dataUnion = new DataUnion();
                dataUnion.USHORT16_0 = register;
                commResponse.data.Add(dataUnion);
            }
            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
            // Success is marked last, after every register value has been stored.
            commResponse.errorCode = 0;
        }

        /// <summary>
        /// Writes the request's data from start; link settings, tag and module info get 1000 ms timeouts.
        /// </summary>
        private void Write(IModbusSerialMaster master, CommRequest commRequest, CommResponse commResponse, ushort start, bool longTimeout)
        {
            // The current timeouts are saved so that the long timeouts apply to this write only.
            int writeTimeout = master.Transport.WriteTimeout;
            int readTimeout = master.Transport.ReadTimeout;
            if (longTimeout)
            {
                // One second in each direction for the requests that change the link settings, the
                // user tag or the module info.
                master.Transport.WriteTimeout = 1000;
                master.Transport.ReadTimeout = 1000;
            }
            try
            {
                // Writes one register per request data item, taken from USHORT16_0; 3 items write
                // start, start + 1 and start + 2.
                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, start, commRequest.data.Select(d => d.USHORT16_0).ToArray());
            }
            finally
            {
                // Restored even when the write throws, so later requests use the configured
                // timeout again.
                master.Transport.WriteTimeout = writeTimeout;
                master.Transport.ReadTimeout = readTimeout;
            }
            // Reached only when the write did not throw.
            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
            commResponse.errorCode = 0;
        }
    }
}
