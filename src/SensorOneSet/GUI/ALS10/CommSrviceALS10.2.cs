/*
 * Runs a Modbus RTU master on one serial port, serving queued requests for a single slave and
 * reporting each result through the MessageSend event. Callers queue one-shot requests with
 * AddUserRequest and repeating polls with AddCommonRequest, while DoWork blocks its calling thread
 * in a loop. On each pass the loop takes the oldest one-shot request, or else the next repeating
 * poll in rotation, and sleeps briefly when both lists are empty. Each command maps to a fixed
 * register block to read or write; the result goes out as a CommResponse with errorCode 0, or -1
 * plus the exception message on failure. Both lists are shared between callers and the loop and
 * are touched only under their SyncRoot locks. RequestStop sets a volatile flag that ends the loop
 * after the current transaction, and the port is then closed.
 */
using Modbus.Device;
using Modbus.IO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using System.IO.Ports;

using Com.DrasaRen.SensorOneSet.Properties;
using System.Threading;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.GUI.ALS10;

namespace Com.DrasaRen.SensorOneSet.GUI.ALS10
{
    public class CommSrviceALS10
    {
        public System.Threading.Thread sendthread;

        /// <summary>
        /// Written by RequestStop from any thread and read at the top of each loop pass in DoWork;
        /// volatile, so the loop sees the change without taking a lock. Nothing in this class
        /// clears it, so after a stop a later DoWork call on the same instance opens the port,
        /// skips the loop and closes the port again.
        /// </summary>
        private volatile bool _shouldStop;
        /// <summary>
        /// Supplies the port settings, the transport timeout and retry count, and the slave address
        /// used in every transaction. DoWork reads its fields as soon as it starts, so it must be
        /// set by then.
        /// </summary>
        private DeviceCommParams deviceCommParams = null;

        /// <summary>
        /// One-shot queue. DoWork removes the head entry before executing it, so each user request
        /// runs at most once, in arrival order, and always ahead of any common request.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Repeating poll list. No code in this class removes entries, so each one is sent again
        /// every time the rotation reaches it while the user queue is empty. The list holds at most
        /// one entry per command value.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();


        /// <summary>
        /// Only stores the parameters; the port is neither created nor opened until DoWork runs.
        /// </summary>
        public CommSrviceALS10(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }
        /// <summary>
        /// Appends under the same lock that DoWork takes when dequeuing, so callers on other
        /// threads cannot race with the loop. Duplicates are accepted: two identical requests are
        /// sent twice.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            // https://msdn.microsoft.com/ja-jp/library/vstudio/aa664735(v=vs.100).aspx

            lock (((ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);

            }

        }
        /// <summary>
        /// Adds a repeating poll unless an entry with the same command already exists. Only the
        /// command is compared, so a later request for that command is silently dropped even if its
        /// data or startReference differ, and the first request's values stay in use.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            // https://msdn.microsoft.com/ja-jp/library/vstudio/aa664735(v=vs.100).aspx

            lock (((ICollection)listCommonRequest).SyncRoot)
            {
                // The duplicate check and the Add run inside one lock, so two threads adding the
                // same command at once cannot both pass the check.
                IList list2 = listCommonRequest.Where(p => p.command == commRequest.command).ToList();
                if (list2 == null || list2.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }

            }

        }

        public delegate void MessageEventHandler(object sender, MessageEventArgs e);


        /// <summary>
        /// Raised for each request that matches a switch case, on the thread running DoWork.
        /// Handlers run synchronously, so a slow handler delays the next Modbus transaction.
        /// </summary>
        public event MessageEventHandler MessageSend;
        /// <summary>
        /// With no subscribers the response is simply discarded.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {

            if (MessageSend != null)
            {

                MessageSend(sender, e);

            }
        }
        /// <summary>
        /// Blocks until RequestStop is observed or an exception escapes the loop. If Open throws,
        /// the exception leaves DoWork before the try block is entered, so the finally that closes
        /// the port is not reached.
        /// </summary>
        public void  DoWork()
        {
           SerialPort port = null;

          

            // A new SerialPort is created on each DoWork call. Open fails if the named port is
            // already held open elsewhere.
            port = new SerialPort(deviceCommParams.commPort);
          
            port.BaudRate = deviceCommParams.commBaudrate;
            port.DataBits = deviceCommParams.commDatabits;
            port.Parity = deviceCommParams.commParity;
            port.StopBits = deviceCommParams.commStopbits;

            port.Open();
            try
            {

            // Wraps the open port as an RTU master. The transport settings below apply to every
            // request in the loop, except where a case changes them for one call and restores them
            // afterwards.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(port);

            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            // Together with ReadTimeout, this bounds how long one failing request can block the
            // loop. While it blocks, no other request, user or common, is served.
            master.Transport.Retries = deviceCommParams.commRetryCount;

            // The retry wait is fixed at 50 ms and is not taken from deviceCommParams.
            master.Transport.WaitToRetryMilliseconds = 50;

          
            // Position of the next common request. It persists across loop passes so the polls
            // rotate. With three common entries, successive passes take indexes 0, 1 and 2, then
            // wrap back to 0.
            int commonIndex = 0;
            // The flag is checked only here, so a stop waits until the current transaction,
            // including any retries, has finished.
            while (!_shouldStop)
            {

 
                ushort[] registers = null;

                CommRequest currentRequest = null;
                // https://msdn.microsoft.com/ja-jp/library/vstudio/aa664735(v=vs.100).aspx

                lock (((ICollection)listUserRequest).SyncRoot)
                {
                    // User requests take priority. If any are queued, the head is taken and
                    // removed here, and the common list is not consulted on this pass.
                    if (listUserRequest.Count > 0)
                    {
                        currentRequest = listUserRequest[0];

                        listUserRequest.RemoveAt(0);

                    }

                }

                if (currentRequest == null)
                {
                    lock (((ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // The index is read before it is incremented, and the wrap check
                            // follows at once, so commonIndex always ends below Count. With Count
                            // 1: entry 0 is taken, the index becomes 1, and since 1 >= 1 it resets
                            // to 0. Entries are never removed, so a saved index stays in range
                            // even if the list has grown since the last pass.
                            currentRequest = listCommonRequest[commonIndex++];
                            if (commonIndex >= listCommonRequest.Count)
                            {
                                commonIndex = 0;
                            }
                        }
                    }

                }



                if (currentRequest == null)
                {
                    // Both lists are empty. The 100 ms wait keeps the loop from spinning on the
                    // two locks.
                    Thread.Sleep(100);
                    continue;
                }

                CommResponse response = new CommResponse();
                response.command = currentRequest.command;
                // Each successful case sets 0 only after its Modbus call returns, so a failed
                // device call leaves -1 in the response sent from the catch blocks.
                response.errorCode = -1;
          

                try
                {                    
                    // The integer command is cast to the enum without a range check. A value with
                    // no matching case leaves the switch without raising MessageSend, so no
                    // response is sent for it. A user request is still consumed; a common request
                    // keeps being selected in the rotation.
                    switch ((ENUM_COMMAND_ALS10)currentRequest.command)
                    {
                       
                   case ENUM_COMMAND_ALS10.GET_MEASVALUE:
                            // Uses input registers (function 04), not holding registers. Each raw
                            // word is stored signed in SHORT16_0: under the default unchecked
                            // conversion, 0xFFFF becomes -1 and 0x8000 becomes -32768. The slave
                            // address is narrowed to a byte here and in every other call, so only
                            // values 0 to 255 pass through unchanged.
                            registers = master.ReadInputRegisters((byte)deviceCommParams.modbusAddress, ALS10DataModel.REG_MEAS_LUXHI, ALS10DataModel.REG_MEAS_NUM);
                            DataUnion dataUnion32_1;
                            dataUnion32_1 = new DataUnion();

                            for (int i = 0; i < ALS10DataModel.REG_MEAS_NUM; i++)
                            {

                                dataUnion32_1 = new DataUnion();
                                dataUnion32_1.SHORT16_0 = (short)registers[i];
                                response.data.Add(dataUnion32_1);

                            }

                            response.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;

                            // If a handler throws here, the catch blocks below catch it and send
                            // the same response object again, with errorText replaced by the
                            // exception message.
                            OnMessageSend(this, new MessageEventArgs(response));

                            break;
                       case ENUM_COMMAND_ALS10.GET_FACTORYRAWAD:
                            // The raw factory block is read from holding registers and kept
                            // unsigned in USHORT16_0, one DataUnion per register in address order.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ALS10DataModel.MBR_FACTORYMEAS_MSFACTORYRAWADHI,  ALS10DataModel.MBR_FACTORYMEAS_NUM);
                        
                            DataUnion dataUnion32_1_FACTORYRAWAD;
                        
                            dataUnion32_1_FACTORYRAWAD = new DataUnion();

                            for (int i = 0; i < ALS10DataModel.MBR_FACTORYMEAS_NUM; i++)
                            {

                                
                                dataUnion32_1_FACTORYRAWAD = new DataUnion();
                                dataUnion32_1_FACTORYRAWAD.USHORT16_0 = registers[i];
                                response.data.Add(dataUnion32_1_FACTORYRAWAD);

                            }

                            response.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(response));

                            break;

                        case ENUM_COMMAND_ALS10.GET_ENGCALIB_ACTUALVALUELO:

                              // Two registers are packed into one DataUnion with the word order
                              // swapped. The register at the start address goes to USHORT16_1 and
                              // the next one to USHORT16_0. Reading {0x0012, 0x3456} gives
                              // USHORT16_1 = 0x0012 and USHORT16_0 = 0x3456.
                              registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ALS10DataModel.REG_ENGCALIB_ACTUALVALUELO, 2);
                        
                              DataUnion dataUnion_GET_ENGCALIB_ACTUALVALUELO;
                              dataUnion_GET_ENGCALIB_ACTUALVALUELO = new DataUnion();
                        
                              dataUnion_GET_ENGCALIB_ACTUALVALUELO = new DataUnion();
                              dataUnion_GET_ENGCALIB_ACTUALVALUELO.USHORT16_0 = registers[1];
                              dataUnion_GET_ENGCALIB_ACTUALVALUELO.USHORT16_1 = registers[0];
                              response.data.Add(dataUnion_GET_ENGCALIB_ACTUALVALUELO);

                            response.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(response));

                            break;

                        case ENUM_COMMAND_ALS10.SET_ENGCALIB_ACTUALVALUELO:

                            
                            // Unlike the matching read, which packs both words into one DataUnion,
                            // this case expects two items and takes USHORT16_0 from each. Item 0
                            // goes to the start register and item 1 to the next. With fewer than
                            // two items, the missing words are written as 0. With more than two,
                            // the array index throws before anything is sent, and the failure is
                            // reported through the catch blocks.
                            ushort[] arrSet2 = new ushort[2];
                            IList<DataUnion> items2 = currentRequest.data;
                            for (int i = 0; i < items2.Count; i++)
                            {
                                DataUnion u = items2[i];
                                arrSet2[i] = u.USHORT16_0;
                            }

                            ushort startRef2 = ALS10DataModel.REG_ENGCALIB_ACTUALVALUELO;

                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRef2, arrSet2);

                            response.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            response.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(response));
                            break;


                        case ENUM_COMMAND_ALS10.GET_ENGCALIB_EXPECTEDVALUELO:

                              // Same two-word layout as GET_ENGCALIB_ACTUALVALUELO: the start
                              // register goes to USHORT16_1 and the next one to USHORT16_0.
                              registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ALS10DataModel.REG_ENGCALIB_EXPECTEDVALUELO, (2));
                        
                              DataUnion dataUnion_GET_ENGCALIB_EXPECTEDVALUELO;
                              dataUnion_GET_ENGCALIB_EXPECTEDVALUELO = new DataUnion();
                        
                              dataUnion_GET_ENGCALIB_EXPECTEDVALUELO = new DataUnion();
                              dataUnion_GET_ENGCALIB_EXPECTEDVALUELO.USHORT16_0 = registers[1];
                              dataUnion_GET_ENGCALIB_EXPECTEDVALUELO.USHORT16_1 = registers[0];
                              response.data.Add(dataUnion_GET_ENGCALIB_EXPECTEDVALUELO);

                            response.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(response));

                            break;

                        case ENUM_COMMAND_ALS10.SET_ENGCALIB_EXPECTEDVALUELO:

                            
                            // Same item-to-register mapping and item-count rules as
                            // SET_ENGCALIB_ACTUALVALUELO.
                            ushort[] arrSet3 = new ushort[2];
                            IList<DataUnion> items3 = currentRequest.data;
                            for (int i = 0; i < items3.Count; i++)
                            {
                                DataUnion u = items3[i];
                                arrSet3[i] = u.USHORT16_0;
                            }

                            ushort startRef3 = ALS10DataModel.REG_ENGCALIB_EXPECTEDVALUELO;

                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRef3, arrSet3);

                            response.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            response.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(response));
                            break;

                        case ENUM_COMMAND_ALS10.GET_ENGCALIB_ACTUALVALUEHI:

                              // Same swapped two-word packing as the other calibration reads.
                              registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ALS10DataModel.REG_ENGCALIB_ACTUALVALUEHI, 2);
                        
                              DataUnion dataUnion_GET_ENGCALIB_ACTUALVALUEHI;
                              dataUnion_GET_ENGCALIB_ACTUALVALUEHI = new DataUnion();
                        
                              dataUnion_GET_ENGCALIB_ACTUALVALUEHI = new DataUnion();
                              dataUnion_GET_ENGCALIB_ACTUALVALUEHI.USHORT16_0 = registers[1];
                              dataUnion_GET_ENGCALIB_ACTUALVALUEHI.USHORT16_1 = registers[0];
                              response.data.Add(dataUnion_GET_ENGCALIB_ACTUALVALUEHI);

                            response.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(response));

                            break;

                        case ENUM_COMMAND_ALS10.SET_ENGCALIB_ACTUALVALUEHI:

                            
                            // Item 0 goes to the start register and item 1 to the next. A missing
                            // item is written as 0, and a third item throws before sending.
                            ushort[] arrSet4 = new ushort[2];
                            IList<DataUnion> items4 = currentRequest.data;
                            for (int i = 0; i < items4.Count; i++)
                            {
                                DataUnion u = items4[i];
                                arrSet4[i] = u.USHORT16_0;
                            }

                            ushort startRef4 = ALS10DataModel.REG_ENGCALIB_ACTUALVALUEHI;

                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRef4, arrSet4);

                            response.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            response.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(response));
                            break;


                        case ENUM_COMMAND_ALS10.GET_ENGCALIB_EXPECTEDVALUEHI:

                              // Same swapped two-word packing as the other calibration reads.
                              registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ALS10DataModel.REG_ENGCALIB_EXPECTEDVALUEHI, (2));
                        
                              DataUnion dataUnion_GET_ENGCALIB_EXPECTEDVALUEHI;
                              dataUnion_GET_ENGCALIB_EXPECTEDVALUEHI = new DataUnion();
                        
                              dataUnion_GET_ENGCALIB_EXPECTEDVALUEHI = new DataUnion();
                              dataUnion_GET_ENGCALIB_EXPECTEDVALUEHI.USHORT16_0 = registers[1];
                              dataUnion_GET_ENGCALIB_EXPECTEDVALUEHI.USHORT16_1 = registers[0];
                              response.data.Add(dataUnion_GET_ENGCALIB_EXPECTEDVALUEHI);

                            response.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(response));

                            break;

                        case ENUM_COMMAND_ALS10.SET_ENGCALIB_EXPECTEDVALUEHI:

                            
                            // Same two-item rules as the other calibration writes.
                            ushort[] arrSet5 = new ushort[2];
                            IList<DataUnion> items5 = currentRequest.data;
                            for (int i = 0; i < items5.Count; i++)
                            {
                                DataUnion u = items5[i];
                                arrSet5[i] = u.USHORT16_0;
                            }

                            ushort startRef5 = ALS10DataModel.REG_ENGCALIB_EXPECTEDVALUEHI;

                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRef5, arrSet5);

                            response.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            response.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(response));
                            break;


                        case ENUM_COMMAND_ALS10.GET_SENSORTYPE:
                            // A single holding register, returned unsigned as one DataUnion.
                            // OUTPUTTYPE, MSUPPERRANGE and SOILTYPE below are read the same way.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ALS10DataModel.MBR_SENSORDEF_SENSORTYPE, 1);
                            DataUnion dataUnion16_0_;
                            dataUnion16_0_ = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {

                                
                                dataUnion16_0_ = new DataUnion();
                                dataUnion16_0_.USHORT16_0 = registers[i];
                                response.data.Add(dataUnion16_0_);

                            }

                            response.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(response));

                            break;

                        case ENUM_COMMAND_ALS10.SET_SENSORTYPE:

                            // A single register is written with function 16 (write multiple
                            // registers), not function 06. The array holds one word: an empty data
                            // list writes 0, and a second item throws before anything is sent.
                            ushort[] arrSetSet_SENSORTYPE = new ushort[1];
                            IList<DataUnion> items_SENSORTYPE = currentRequest.data;
                            for (int i = 0; i < items_SENSORTYPE.Count; i++)
                            {
                                DataUnion u = items_SENSORTYPE[i];
                                arrSetSet_SENSORTYPE[i] = u.USHORT16_0;
                            }

                            ushort startRefSet_SENSORTYPE = ALS10DataModel.MBR_SENSORDEF_SENSORTYPE;

                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRefSet_SENSORTYPE, arrSetSet_SENSORTYPE);

                            response.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            response.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(response));
                            break;

                        case ENUM_COMMAND_ALS10.GET_OUTPUTTYPE:
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ALS10DataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);
                            DataUnion dataUnion16_1;
                            dataUnion16_1 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {

                                
                                dataUnion16_1 = new DataUnion();
                                dataUnion16_1.USHORT16_0 = registers[i];
                                response.data.Add(dataUnion16_1);

                            }

                            response.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(response));

                            break;

                        case ENUM_COMMAND_ALS10.SET_OUTPUTTYPE:

                            // Same one-word rules as SET_SENSORTYPE.
                            ushort[] arrSetSet_OUTPUTTYPE = new ushort[1];
                            IList<DataUnion> items_OUTPUTTYPE = currentRequest.data;
                            for (int i = 0; i < items_OUTPUTTYPE.Count; i++)
                            {
                                DataUnion u = items_OUTPUTTYPE[i];
                                arrSetSet_OUTPUTTYPE[i] = u.USHORT16_0;
                            }

                            ushort startRefSet_OUTPUTTYPE = ALS10DataModel.MBR_SENSORDEF_OUTPUTTYPE;

                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRefSet_OUTPUTTYPE, arrSetSet_OUTPUTTYPE);

                            response.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            response.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(response));
                            break;

                        case ENUM_COMMAND_ALS10.GET_MSUPPERRANGE:
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ALS10DataModel.MBR_SENSORDEF_MSUPPERRANGE, 1);
                            DataUnion dataUnion16_2;
                            dataUnion16_2 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {

                                
                                dataUnion16_2 = new DataUnion();
                                dataUnion16_2.USHORT16_0 = registers[i];
                                response.data.Add(dataUnion16_2);

                            }

                            response.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(response));

                            break;

                        case ENUM_COMMAND_ALS10.SET_MSUPPERRANGE:

                            // Same one-word rules as SET_SENSORTYPE: an empty list writes 0, and
                            // extra items throw.
                            ushort[] arrSetSet_MSUPPERRANGE = new ushort[1];
                            IList<DataUnion> items_MSUPPERRANGE = currentRequest.data;
                            for (int i = 0; i < items_MSUPPERRANGE.Count; i++)
                            {
                                DataUnion u = items_MSUPPERRANGE[i];
                                arrSetSet_MSUPPERRANGE[i] = u.USHORT16_0;
                            }

                            ushort startRefSet_MSUPPERRANGE = ALS10DataModel.MBR_SENSORDEF_MSUPPERRANGE;

                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRefSet_MSUPPERRANGE, arrSetSet_MSUPPERRANGE);

                            response.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            response.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(response));
                            break;

                        case ENUM_COMMAND_ALS10.GET_SOILTYPE:
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ALS10DataModel.MBR_SOILTYPE, 1);
                            DataUnion dataUnion16_3;
                            dataUnion16_3 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {

                                
                                dataUnion16_3 = new DataUnion();
                                dataUnion16_3.USHORT16_0 = registers[i];
                                response.data.Add(dataUnion16_3);

                            }

                            response.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(response));

                            break;

                        case ENUM_COMMAND_ALS10.SET_SOILTYPE:

                            // Same one-word rules as SET_SENSORTYPE.
                            ushort[] arrSetSet_SOILTYPE = new ushort[1];
                            IList<DataUnion> items_SOILTYPE = currentRequest.data;
                            for (int i = 0; i < items_SOILTYPE.Count; i++)
                            {
                                DataUnion u = items_SOILTYPE[i];
                                arrSetSet_SOILTYPE[i] = u.USHORT16_0;
                            }

                            ushort startRefSet_SOILTYPE = ALS10DataModel.MBR_SOILTYPE;

                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRefSet_SOILTYPE, arrSetSet_SOILTYPE);

                            response.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            response.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(response));
                            break;

                        case ENUM_COMMAND_ALS10.GET_USART:
                            // Reads MBR_USART_NUM registers. Unlike the single-register reads
                            // above, each word is stored signed in SHORT16_0.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ALS10DataModel.MBR_USART_ADDRESS, ALS10DataModel.MBR_USART_NUM);
                            for (int i = 0; i < ALS10DataModel.MBR_USART_NUM; i++)
                            {

                                DataUnion dataUnion16_4;
                                dataUnion16_4 = new DataUnion();
                                dataUnion16_4.SHORT16_0 = (short)registers[i];
                                response.data.Add(dataUnion16_4);

                            }

                            response.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(response));

                            break;

                        case ENUM_COMMAND_ALS10.SET_USART:

                            // The loop indexes exactly MBR_USART_NUM items, whatever data.Count
                            // is. A shorter list throws before the write, and extra items are
                            // ignored.
                            ushort[] arrSetSet_USART = new ushort[ALS10DataModel.MBR_USART_NUM];
                            IList<DataUnion> items_USART = currentRequest.data;
                            for (int i = 0; i < ALS10DataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion u = items_USART[i];
                                arrSetSet_USART[i] = u.USHORT16_0;
                            }

                            ushort startRefSet_USART = ALS10DataModel.MBR_USART_ADDRESS;
                            // Declared in this switch section, but all sections share one scope,
                            // so SET_MODINFO reuses these variables and assigns them without
                            // declaring them again.
                            int writeTimeout1;
                            int readTimeout1;
                            writeTimeout1 = master.Transport.WriteTimeout;
                            readTimeout1 = master.Transport.ReadTimeout;
                            // Both transport timeouts are set to 1000 ms for this one write,
                            // whatever commTimeout is. The finally restores the saved values even
                            // if the write throws, so later requests keep the configured timeouts.
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;

                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRefSet_USART, arrSetSet_USART);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = writeTimeout1;
                                master.Transport.ReadTimeout = readTimeout1;
                            }

                            response.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            response.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                        case ENUM_COMMAND_ALS10.GET_USARTADDRESSSWITCH:
                            // A single register, stored signed in SHORT16_0.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ALS10DataModel.MBR_USART_SWITCHADDRESS, 1);
                            DataUnion dataUnion16_5;
                            dataUnion16_5 = new DataUnion();
                            dataUnion16_5.SHORT16_0 = (short)registers[0];
                            response.data.Add(dataUnion16_5);
                            response.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(response));

                            break;

                        case ENUM_COMMAND_ALS10.GET_DEVICE_NAMEVERSION:
                            // Block read with one signed DataUnion per register, in address order.
                            // The words are passed on raw, without conversion.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ALS10DataModel.MBR_DEVICE_MODULENAME1, ALS10DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            for (int i = 0; i < ALS10DataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                            {

                                DataUnion dataUnion16_10;
                                dataUnion16_10 = new DataUnion();
                                dataUnion16_10.SHORT16_0 = (short)registers[i];
                                response.data.Add(dataUnion16_10);

                            }

                            response.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(response));

                            break;
                        case ENUM_COMMAND_ALS10.GET_MODINFO:
                            // Block read starting at MBR_D_MODINFO_YYYY, with each word stored
                            // signed, in address order.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ALS10DataModel.MBR_D_MODINFO_YYYY, ALS10DataModel.MBR_D_MODINFO_NUM);
                            for (int i = 0; i < ALS10DataModel.MBR_D_MODINFO_NUM; i++)
                            {

                                DataUnion dataUnion16_6;
                                dataUnion16_6 = new DataUnion();
                                dataUnion16_6.SHORT16_0 = (short)registers[i];
                                response.data.Add(dataUnion16_6);

                            }

                            response.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(response));

                            break;

                        case ENUM_COMMAND_ALS10.SET_MODINFO:

                            // Needs at least MBR_D_MODINFO_NUM items, as SET_USART does; a shorter
                            // list throws before the write.
                            ushort[] arrSetSet_MODINFO = new ushort[ALS10DataModel.MBR_D_MODINFO_NUM];
                            IList<DataUnion> items_MODINFO = currentRequest.data;
                            for (int i = 0; i < ALS10DataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion u = items_MODINFO[i];
                                arrSetSet_MODINFO[i] = u.USHORT16_0;
                            }

                            ushort startRefSet_MODINFO = ALS10DataModel.MBR_D_MODINFO_YYYY;
                             writeTimeout1 = 0;
                             readTimeout1 = 0;
                            // Same save, raise to 1000 ms and restore pattern as SET_USART.
                            writeTimeout1 = master.Transport.WriteTimeout;
                            readTimeout1 = master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;

                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRefSet_MODINFO, arrSetSet_MODINFO);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = writeTimeout1;
                                master.Transport.ReadTimeout = readTimeout1;
                            }

                            response.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            response.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(response));
                            break;

                        case ENUM_COMMAND_ALS10.SET_DEBUGENABLE_PASSWORD:

                            // The array is sized to MBR_D_DEBUGENABLE_PASSWORD_NUM and filled from
                            // however many items arrive. Fewer items leave trailing zeros, which
                            // are still written; more items throw before sending.
                            ushort[] arrSetSet_DEBUGENABLE_PASSWORD = new ushort[ALS10DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                            IList<DataUnion> items_DEBUGENABLE_PASSWORD = currentRequest.data;
                            for (int i = 0; i < items_DEBUGENABLE_PASSWORD.Count; i++)
                            {
                                DataUnion u = items_DEBUGENABLE_PASSWORD[i];
                                arrSetSet_DEBUGENABLE_PASSWORD[i] = u.USHORT16_0;
                            }

                            ushort startRefSet_DEBUGENABLE_PASSWORD = ALS10DataModel.MBR_D_DEBUGENABLE_PASSWORD1;

                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRefSet_DEBUGENABLE_PASSWORD, arrSetSet_DEBUGENABLE_PASSWORD);

                            response.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            response.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(response));
                            break;

                        case ENUM_COMMAND_ALS10.GET_DACCALIB:
                            // Block read from MBR_DACCALIBIDX_VLOT, kept unsigned, one DataUnion
                            // per register.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ALS10DataModel.MBR_DACCALIBIDX_VLOT, ALS10DataModel.MBR_DACCALIBIDX_NUM);
                            DataUnion dataUnion16_7;
                            dataUnion16_7 = new DataUnion();
                            for (int i = 0; i < ALS10DataModel.MBR_DACCALIBIDX_NUM; i++)
                            {
                                dataUnion16_7 = new DataUnion();
                                dataUnion16_7.USHORT16_0 = registers[i];
                                response.data.Add(dataUnion16_7);

                            }

                            response.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(response));

                            break;

                        case ENUM_COMMAND_ALS10.SET_DACCALIB:


                            // Only the first item's USHORT16_0 is used. Extra items are ignored,
                            // and an empty list throws before the write.
                            IList<DataUnion> items_DACCALIB = currentRequest.data;
                            ushort data_DACCALIB = items_DACCALIB[0].USHORT16_0;

 
                            // Unlike the other writes, the target register comes from the
                            // request's startReference, so the caller chooses which register to
                            // write. The write uses function 06 (write single register).
                            master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, currentRequest.startReference, data_DACCALIB);

                            response.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            response.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(response));
                            break;

                        case ENUM_COMMAND_ALS10.GET_DACMODE:
                            // MBR_DACMODE_NUM registers, kept unsigned.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ALS10DataModel.MBR_DACMODE, ALS10DataModel.MBR_DACMODE_NUM);
                            DataUnion dataUnion16_8;
                            dataUnion16_8 = new DataUnion();
                            for (int i = 0; i < ALS10DataModel.MBR_DACMODE_NUM; i++)
                            {
                                dataUnion16_8 = new DataUnion();
                                dataUnion16_8.USHORT16_0 = registers[i];
                                response.data.Add(dataUnion16_8);

                            }

                            response.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(response));

                            break;

                        case ENUM_COMMAND_ALS10.SET_DACMODE:


                             // Reuses the variables declared in SET_DACCALIB, which works because
                             // switch sections share one scope. Here the target register is the
                             // fixed MBR_DACMODE.
                             items_DACCALIB = currentRequest.data;
                             data_DACCALIB = items_DACCALIB[0].USHORT16_0;
                      
 
                            master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, ALS10DataModel.MBR_DACMODE, data_DACCALIB);

                            response.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            response.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(response));
                            break;

                            
                        case ENUM_COMMAND_ALS10.GET_LUXAMP:
                            // Read as a holding register, although GET_MEASVALUE reads the
                            // measurement block from input registers. SET_LUXAMP writes to this
                            // same address.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, ALS10DataModel.REG_MEAS_LUXAMP, 1);
                            DataUnion dataUnion16_9;
                            dataUnion16_9 = new DataUnion();
                            for (int i = 0; i < 1; i++)
                            {

                                
                                dataUnion16_9 = new DataUnion();
                                dataUnion16_9.USHORT16_0 = registers[i];
                                response.data.Add(dataUnion16_9);

                            }

                            response.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            response.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(response));

                            break;

                        case ENUM_COMMAND_ALS10.SET_LUXAMP:
                            IList<DataUnion> items_LUXAMP = currentRequest.data;
                            // Only the first item is used. Extra items are ignored, and an empty
                            // list throws before the write.
                            ushort data_LUXAMP = items_LUXAMP[0].USHORT16_0;

                            master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, ALS10DataModel.REG_MEAS_LUXAMP, data_LUXAMP);

                            response.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            response.errorCode = 0;

                            OnMessageSend(this, new MessageEventArgs(response));
                            break;
                    }

                }
                catch (System.TimeoutException ex)
                {
                    // Reached once the transport gives up on a timeout. errorCode stays -1, and
                    // errorText is the message with a leading space. The loop then continues with
                    // the next request.
                    response.errorText = " " + ex.Message;     
                    OnMessageSend(this, new MessageEventArgs(response));
                }
                catch (Exception ex)
                {
                    // Any other failure lands here and is reported the same way, for example a
                    // wrong item count in a write case or an exception from a MessageSend handler.
                    // If a handler throws during this call, the exception leaves the loop and the
                    // outer finally closes the port.
                    response.errorText  = " " + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(response));
                }
                finally
                {
                    
                }

            }
                

         
            }
            finally
            {
                // Reached when the loop ends through RequestStop or an exception leaves it.
                port.Close();
            }
        }

        /// <summary>
        /// Returns at once without waiting. DoWork finishes its current request, sees the flag on
        /// its next check, leaves the loop and closes the port. Code that needs the port released
        /// must wait for the thread running DoWork to return.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }



    }

}
