/*
 * Runs a Modbus RTU master on a serial port and turns queued CommRequest objects into register
 * reads and writes on one device, reporting results through the MessageSend event. Callers on any
 * thread queue work with AddUserRequest, for one-shot requests taken in arrival order, or
 * AddCommonRequest, for requests that stay in the list and are repeated in turn. Each list is
 * guarded by its own SyncRoot lock, which DoWork takes as well. DoWork opens the port, takes every
 * pending user request before the next common one, and loops until RequestStop sets the volatile
 * stop flag, then closes the port. A recognised command ends in one MessageSend call, with
 * errorCode 0 and a resource text on success, or errorCode -1 and the exception message if a
 * Modbus call or the data copy throws.
 */
using Com.DrasaRen.SensorOneSet.Common;
using Modbus.Device;
using Modbus.Utility;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;

namespace Com.DrasaRen.SensorOneSet.GUI.ORP10
{
    public class CommSrviceORP10
    {
        public Thread sendthread = null;
        /// <summary>
        /// Supplies the port settings, Modbus slave address, timeout and retry count. DoWork reads
        /// them when it opens the port, so changes made after DoWork has started do not reach the
        /// open port or the transport.
        /// </summary>
        private DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// Volatile so the worker loop sees the value RequestStop writes from another thread.
        /// Nothing here sets it back to false, so calling DoWork again on the same instance opens
        /// the port, skips the loop and closes the port at once.
        /// </summary>
        private volatile bool _shouldStop;

        /// <summary>
        /// One-shot requests: each is removed when DoWork takes it, and they run in the order they
        /// were added.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Repeating requests: DoWork never removes them and cycles through them whenever the user
        /// list is empty. AddCommonRequest keeps at most one entry per command value.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        public CommSrviceORP10(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// Appends under the same lock that DoWork takes to dequeue, so it can be called from any
        /// thread. Duplicates are not filtered: adding the same request twice makes it run twice.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            lock ((listUserRequest as System.Collections.ICollection).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }
        /// <summary>
        /// Adds the request only if no stored request has the same command value. A later request
        /// with the same command but different data is dropped and the first one is kept. For
        /// example, adding GET_MEASVALUE twice leaves one GET_MEASVALUE entry.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock ((listCommonRequest as System.Collections.ICollection).SyncRoot)
            {
                if (listCommonRequest.Where(p => p.command == commRequest.command).ToList().Count == 0)
                {

                    listCommonRequest.Add(commRequest);
                }
            }
        }
        /// <summary>
        /// Raised on the thread that runs DoWork, not on the thread that queued the request, so a
        /// handler that updates UI controls has to marshal to the UI thread itself.
        /// </summary>
        public event MessageEventHandler MessageSend;


        /// <summary>
        /// With no subscribers the response is simply dropped, and the request still counts as
        /// handled.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {

            if (MessageSend != null)
                MessageSend(sender, e);
        }
        /// <summary>
        /// Blocks the calling thread until RequestStop is called, taking one request per iteration
        /// and doing its Modbus exchange synchronously. Requests that reach no case in the switch
        /// produce no event. Errors inside one request are caught per iteration, so a failing
        /// device does not end the loop.
        /// </summary>
        public void DoWork()
        {
            SerialPort serialPort = null;
            // The port is built from deviceCommParams once per DoWork call, and the same open port
            // is used for every request until the loop ends.
            serialPort = new SerialPort(deviceCommParams.commPort);
            serialPort.BaudRate = deviceCommParams.commBaudrate;
            serialPort.DataBits = deviceCommParams.commDatabits;
            serialPort.Parity = deviceCommParams.commParity;
            serialPort.StopBits = deviceCommParams.commStopbits;
            // The port is opened before the try, so an exception from Open propagates straight to
            // the caller of DoWork.
            serialPort.Open();
            try
            {

            // Each read or write call below waits up to commTimeout for a reply and is tried up to
            // commRetryCount more times, with a 50 ms pause between tries. One request can
            // therefore block the loop for several timeouts, and the loop reads no other requests
            // while it waits.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(serialPort);
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            master.Transport.Retries = deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;
            // Position of the next common request. It keeps its value across iterations, so the
            // repeating requests take turns instead of the first one always winning.
            int commonIndex = 0;
            while (!_shouldStop)
            {
                ushort[] modbusReturnvalue = null;
                CommRequest req = null;
                // User requests take priority. As long as the user list is non-empty, no common
                // request is polled.
                lock ((listUserRequest as System.Collections.ICollection).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        req = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }
                if (req == null)
                {
                    lock ((listCommonRequest as System.Collections.ICollection).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Post-increment, then wrap. Worked example with 3 entries: indexes 0,
                            // 1 and 2 are taken in turn; after taking index 2 the index becomes 3,
                            // which is at least Count, so it wraps to 0. The list only grows
                            // through AddCommonRequest, so a wrapped index stays in range.
                            req = listCommonRequest[commonIndex++];
                            if (commonIndex >= listCommonRequest.Count)
                            {
                                commonIndex = 0;
                            }
                        }
                    }
                }
                // Both lists are empty. The 10 ms sleep keeps the loop from spinning at full CPU
                // and still returns to the stop-flag check quickly.
                if (req == null)
                {
                    Thread.Sleep(10);
                    continue;
                }
                // errorCode starts at -1 and becomes 0 only after a case's Modbus call has
                // returned, so the catch blocks below report -1 without setting it themselves.
                CommResponse commResponse = new CommResponse();
                commResponse.command = req.command;
                commResponse.errorCode = -1;
                try
                {
                    // The command is stored as a number and cast to the ORP10 enum. A value that
                    // matches no case skips the switch, so no response is raised for it.
                    switch ((ENUM_COMMAND_ORP10)req.command)
                    {

                        case ENUM_COMMAND_ORP10.GET_MEASVALUE: // GET_MEASVALUE
                            // This is the only case that reads input registers (function 4); every
                            // other read uses holding registers (function 3). Each word is stored
                            // as signed, so 0xFFFF arrives as -1.
                            modbusReturnvalue = master.ReadInputRegisters((byte)deviceCommParams.modbusAddress, ORP10DataModel.MBR_MEASVALUE_CHN0, ORP10DataModel.CHANNEL_TOTALNUM_SNRINPUT);

                            DataUnion dataUnion2;
                            dataUnion2 = new DataUnion();
                            for (int i = 0; i < ORP10DataModel.CHANNEL_TOTALNUM_SNRINPUT; i++)
                            {
                                dataUnion2 = new DataUnion();
                                dataUnion2.SHORT16_0 = (short)modbusReturnvalue[i];
                                commResponse.data.Add(dataUnion2);
                            }
                            // The status text comes from the resources by key, so the message
                            // shown follows the UI language.
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_ORP10.GET_FACTORYRAWAD: // GET_FACTORYRAWAD
                            // Unlike the measurement read, these raw values are kept unsigned:
                            // 0xFFFF stays 65535.
                            modbusReturnvalue = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ORP10DataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD, ORP10DataModel.MBR_FACTORYMEAS_NUM);

                            DataUnion dataUnion404;

                            dataUnion404 = new DataUnion();
                            for (int i = 0; i < ORP10DataModel.MBR_FACTORYMEAS_NUM; i++)
                            {
                                dataUnion404 = new DataUnion();
                                dataUnion404.USHORT16_0 = modbusReturnvalue[i];
                                commResponse.data.Add(dataUnion404);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;




                        case ENUM_COMMAND_ORP10.GET_ENGCALIBPH4: // GET_ENGCALIBPH4
                            // Single-register read. The GET cases that follow use the same pattern
                            // with other register constants: read one holding register and return
                            // it as one unsigned entry.
                            modbusReturnvalue = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ORP10DataModel.REG_PHCALIB_401, 1);

                            DataUnion dataUnion5;

                            dataUnion5 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                dataUnion5 = new DataUnion();
                                dataUnion5.USHORT16_0 = modbusReturnvalue[i];
                                commResponse.data.Add(dataUnion5);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ORP10.SET_ENGCALIBPH4: // SET_ENGCALIBPH4

                            // Write pattern shared by the single-register SET cases: the array
                            // holds one word, and the loop copies req.data.Count values. With no
                            // data a 0 is written. With two or more values, index 1 overflows the
                            // array, and the IndexOutOfRangeException is reported through the
                            // general catch as errorCode -1 without any write.
                            ushort[] newData5 = new ushort[1];
                            for (int i = 0; i < req.data.Count; i++)
                            {
                                newData5[i] = req.data[i].USHORT16_0;
                            }
                            var register5=ORP10DataModel.REG_PHCALIB_401;


                            // Uses the write-multiple function (16) even for one register. The
                            // write itself returns no data, so success means only that the device
                            // acknowledged it.
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, register5, newData5);

                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ORP10.GET_ENGCALIBPH7: // GET_ENGCALIBPH7
                            modbusReturnvalue = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ORP10DataModel.REG_PHCALIB_700, 1);

                            DataUnion dataUnion6;

                            dataUnion6 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                dataUnion6 = new DataUnion();
                                dataUnion6.USHORT16_0 = modbusReturnvalue[i];
                                commResponse.data.Add(dataUnion6);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ORP10.SET_ENGCALIBPH7: // SET_ENGCALIBPH7

                            ushort[] newData6 = new ushort[1];
                            for (int i = 0; i < req.data.Count; i++)
                            {
                                newData6[i] = req.data[i].USHORT16_0;
                            }
                            // Same single-value write as above, aimed at the REG_PHCALIB_700
                            // register.
                            var register6 = ORP10DataModel.REG_PHCALIB_700;


                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, register6, newData6);

                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_ORP10.GET_ENGCALIBORP10: // GET_ENGCALIBORP10
                            modbusReturnvalue = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ORP10DataModel.REG_PHCALIB_1001, 1);

                            DataUnion dataUnion7;

                            dataUnion7 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                dataUnion7 = new DataUnion();
                                dataUnion7.USHORT16_0 = modbusReturnvalue[i];
                                commResponse.data.Add(dataUnion7);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ORP10.SET_ENGCALIBORP10: // SET_ENGCALIBORP10

                            ushort[] newData7 = new ushort[1];
                            for (int i = 0; i < req.data.Count; i++)
                            {
                                newData7[i] = req.data[i].USHORT16_0;
                            }
                            // Same single-value write, aimed at the REG_PHCALIB_1001 register.
                            var register7 = ORP10DataModel.REG_PHCALIB_1001;


                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, register7, newData7);

                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ORP10.GET_SENSORTYPE: // GET_SENSORTYPE
                            modbusReturnvalue = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ORP10DataModel.MBR_SENSORDEF_SENSORTYPE, 1);

                            DataUnion dataUnion11;

                            dataUnion11 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                dataUnion11 = new DataUnion();
                                dataUnion11.USHORT16_0 = modbusReturnvalue[i];
                                commResponse.data.Add(dataUnion11);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ORP10.SET_SENSORTYPE: // SET_SENSORTYPE

                            ushort[] newData11 = new ushort[1];
                            for (int i = 0; i < req.data.Count; i++)
                            {
                                newData11[i] = req.data[i].USHORT16_0;
                            }
                            // Same single-value write, aimed at the sensor-type register.
                            var register11 = ORP10DataModel.MBR_SENSORDEF_SENSORTYPE;


                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, register11, newData11);

                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_ORP10.GET_OUTPUTTYPE: // GET_OUTPUTTYPE
                            modbusReturnvalue = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ORP10DataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);

                            DataUnion dataUnion13;

                            dataUnion13 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                dataUnion13 = new DataUnion();
                                dataUnion13.USHORT16_0 = modbusReturnvalue[i];
                                commResponse.data.Add(dataUnion13);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ORP10.SET_OUTPUTTYPE: // SET_OUTPUTTYPE

                            ushort[] newData13 = new ushort[1];
                            for (int i = 0; i < req.data.Count; i++)
                            {
                                newData13[i] = req.data[i].USHORT16_0;
                            }
                            // Same single-value write, aimed at the output-type register.
                            var register13 = ORP10DataModel.MBR_SENSORDEF_OUTPUTTYPE;


                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, register13, newData13);

                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ORP10.GET_PHRANGE: // GET_PHRANGE
                            modbusReturnvalue = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ORP10DataModel.MBR_SENSORDEF_MSUPPERRANGE, 1);

                            DataUnion dataUnion15;

                            dataUnion15 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {
                                dataUnion15 = new DataUnion();
                                dataUnion15.USHORT16_0 = modbusReturnvalue[i];
                                commResponse.data.Add(dataUnion15);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ORP10.SET_PHRANGE: // SET_PHRANGE

                            ushort[] newData15 = new ushort[1];
                            for (int i = 0; i < req.data.Count; i++)
                            {
                                newData15[i] = req.data[i].USHORT16_0;
                            }
                            // Same single-value write, aimed at the upper-range register.
                            var register15 = ORP10DataModel.MBR_SENSORDEF_MSUPPERRANGE;


                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, register15, newData15);

                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_ORP10.GET_USART: // GET_USART
                            // Reads the whole USART block in one transaction and returns it as
                            // signed words, one entry per register.
                            modbusReturnvalue = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ORP10DataModel.MBR_USART_ADDRESS, ORP10DataModel.MBR_USART_NUM);

                            for (int i = 0; i < ORP10DataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion dataUnion16;
                                dataUnion16 = new DataUnion();
                                dataUnion16.SHORT16_0 = (short)modbusReturnvalue[i];
                                commResponse.data.Add(dataUnion16);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ORP10.SET_USART: // SET_USART

                            // The loop count is fixed at MBR_USART_NUM, not req.data.Count. A
                            // request with fewer values throws from the List indexer and is
                            // reported as an error with nothing written, while extra values are
                            // ignored.
                            ushort[] newData16 = new ushort[ORP10DataModel.MBR_USART_NUM];
                            for (int i = 0; i < ORP10DataModel.MBR_USART_NUM; i++)
                            {

                                newData16[i] = req.data[i].USHORT16_0;
                            }
                            ushort register16 = ORP10DataModel.MBR_USART_ADDRESS;
                            
                            // For this one write both transport timeouts are set to 1000 ms,
                            // whatever commTimeout is. The saved values are restored in the
                            // finally below, so requests after this one use the configured
                            // timeouts again even if the write throws.
                            int oTime = master.Transport.WriteTimeout;
                            int iTime = master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;

                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, register16, newData16);
                            }
                            finally
                            {
                                // Restoring runs whether or not the write throws.
                                master.Transport.WriteTimeout = oTime;
                                master.Transport.ReadTimeout = iTime;
                            }

                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_ORP10.GET_DEVICE_NAMEVERSION: // GET_DEVICENAME
                            // Reads the name and version registers as one contiguous block,
                            // starting at MBR_DEVICE_MODULENAME1, and returns them as signed
                            // words.
                            modbusReturnvalue = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ORP10DataModel.MBR_DEVICE_MODULENAME1, ORP10DataModel.MBR_DEVICE_NAMEVERSION_NUM);

                            for (int i = 0; i < ORP10DataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                            {
                                DataUnion dataUnion22;
                                dataUnion22 = new DataUnion();
                                dataUnion22.SHORT16_0 = (short)modbusReturnvalue[i];
                                commResponse.data.Add(dataUnion22);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_ORP10.GET_MODINFO: // GET_MODINFO
                            // Reads the module-info block as one contiguous range, starting at
                            // MBR_D_MODINFO_YYYY.
                            modbusReturnvalue = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ORP10DataModel.MBR_D_MODINFO_YYYY, ORP10DataModel.MBR_D_MODINFO_NUM);

                            for (int i = 0; i < ORP10DataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion dataUnion23;
                                dataUnion23 = new DataUnion();
                                dataUnion23.SHORT16_0 = (short)modbusReturnvalue[i];
                                commResponse.data.Add(dataUnion23);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ORP10.SET_MODINFO: // SET_MODINFO

                            // As with SET_USART, exactly MBR_D_MODINFO_NUM values are needed.
                            // Fewer throw before any write, and extra values are ignored.
                            ushort[] newData23 = new ushort[ORP10DataModel.MBR_D_MODINFO_NUM];
                            for (int i = 0; i < ORP10DataModel.MBR_D_MODINFO_NUM; i++)
                            {

                                newData23[i] = req.data[i].USHORT16_0;
                            }
                            ushort register23 = ORP10DataModel.MBR_D_MODINFO_YYYY;
                           
                            // Same temporary 1000 ms timeout as SET_USART, with the same restore.
                            int oTime23 = master.Transport.WriteTimeout;
                            int iTime23 = master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;

                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, register23, newData23);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = oTime23;
                                master.Transport.ReadTimeout = iTime23;
                            }

                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ORP10.SET_DEBUGENABLE_PASSWORD: // SET_DEBUGENABLE_PASSWORD

                            // The array has the full password length, but the loop copies only
                            // req.data.Count values. Fewer values leave the trailing words as 0,
                            // and more values than the array holds throw before the write is sent.
                            ushort[] newData24 = new ushort[ORP10DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                            for (int i = 0; i < req.data.Count; i++)
                            {
                                newData24[i] = req.data[i].USHORT16_0;
                            }
                            var register24 = ORP10DataModel.MBR_D_DEBUGENABLE_PASSWORD1;


                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, register24, newData24);

                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ORP10.GET_DACCALIB: // GET_DACCALIB
                            // Reads the DAC calibration block as unsigned words, starting at
                            // MBR_DACCALIBIDX_VLOT.
                            modbusReturnvalue = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ORP10DataModel.MBR_DACCALIBIDX_VLOT, ORP10DataModel.MBR_DACCALIBIDX_NUM);
                          
                            DataUnion dataUnion100;

                            dataUnion100 = new DataUnion();
                            for (int i = 0; i < ORP10DataModel.MBR_DACCALIBIDX_NUM; i++)
                            {
                                dataUnion100 = new DataUnion();
                                dataUnion100.USHORT16_0 = modbusReturnvalue[i];
                                commResponse.data.Add(dataUnion100);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ORP10.SET_DACCALIB: // SET_DACCALIB

                            ushort newData100;
                            newData100 = req.data[0].USHORT16_0;
                     
                            // The only case whose register address comes from the request,
                            // req.startReference, instead of a constant. It writes just
                            // req.data[0] with the single-register function (6), so an empty data
                            // list throws and is reported as an error.
                            master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, req.startReference, newData100);

                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_ORP10.GET_DACMODE: // GET_DACMODE
                            // Reads MBR_DACMODE_NUM unsigned words starting at the DAC mode
                            // register.
                            modbusReturnvalue = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ORP10DataModel.MBR_DACMODE, ORP10DataModel.MBR_DACMODE_NUM);

                            DataUnion dataUnion101;

                            dataUnion101 = new DataUnion();
                            for (int i = 0; i < ORP10DataModel.MBR_DACMODE_NUM; i++)
                            {
                                dataUnion101 = new DataUnion();
                                dataUnion101.USHORT16_0 = modbusReturnvalue[i];
                                commResponse.data.Add(dataUnion101);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_ORP10.SET_DACMODE: // SET_DACMODE

                            ushort newData101;
                            newData101 = req.data[0].USHORT16_0;

                            // Unlike SET_DACCALIB, the address is fixed, and only the first value
                            // in req.data is written with the single-register function.
                            master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, ORP10DataModel.MBR_DACMODE, newData101);

                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                    }

                }
                catch (TimeoutException ex)
                {
                    // The device gave no reply within the timeout, including all retries.
                    // errorCode is still -1, and the text is the exception message with a leading
                    // space.
                    commResponse.errorText = " " + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (Exception ex)
                {
                    // Any other failure ends here, including index errors from request data of the
                    // wrong length and error replies from the Modbus library. The loop then moves
                    // on to the next request.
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
            // Reached on a normal stop and also when an exception leaves the loop.
            serialPort.Close();
            }
        }



        /// <summary>
        /// Only sets the flag. The loop sees it at the top of its next iteration, so a Modbus call
        /// already in progress runs to completion or timeout first, and this method returns without
        /// waiting for the loop to end.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }

    }

}
