/*
 * Runs a Modbus RTU master over one serial port and serves requests from two lists on a single
 * worker loop. Callers add one-shot requests with AddUserRequest and standing poll requests with
 * AddCommonRequest; each list is guarded by its SyncRoot lock because DoWork reads them from the
 * thread that runs it. On each pass DoWork takes the oldest user request or, if there is none, the
 * next poll request in turn, maps its command to a register read or write, and reports a
 * CommResponse through the MessageSend event. A completed case reports errorCode 0, while a caught
 * exception reports -1 with the exception message. RequestStop sets a flag that ends the loop
 * after the current request, and the port is then closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.IO.Ports;
using System.Threading;
using Com.DrasaRen.MSOneSet.Common;

using Modbus.Device;
using Modbus.IO;

namespace Com.DrasaRen.MSOneSet.GUI.Flex2100
{
    /// <summary>
    /// One instance serves the one port named in its DeviceCommParams, and DoWork is the only
    /// reader of both request lists.
    /// </summary>
    public class CommSrviceFlex2100
    {
        /// <summary>
        /// Supplies port name, baud rate, data bits, parity, stop bits, timeout, retry count and
        /// slave address. DoWork reads the port and transport settings once at start but reads
        /// modbusAddress on every request, so a change to that field on the same object takes
        /// effect on the next request, while port settings only apply when DoWork starts again.
        /// </summary>
        DeviceCommParams deviceCommParams;
        /// <summary>
        /// One-shot FIFO queue: DoWork removes each request as it takes it, so every user request
        /// goes out once, and a failed one is not queued again.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>() ;
        /// <summary>
        /// Standing poll list: DoWork cycles through it without removing entries, so each entry is
        /// sent again on every round, and AddCommonRequest keeps at most one entry per command.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>() ;

        /// <summary>
        /// Only stores the parameters; the port is not opened until DoWork runs.
        /// </summary>
        public CommSrviceFlex2100(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        public void AddUserRequest(CommRequest commRequest)
        {
            // Appends under the same SyncRoot lock that DoWork takes to dequeue, so a request
            // added from another thread while the worker reads the list is not lost; duplicates
            // are kept and sent in the order added.
            lock (((ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }

        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((ICollection)listCommonRequest).SyncRoot)
            {
                // The duplicate check runs under the lock DoWork uses, and the first request for a
                // command wins: adding GET_SOILTYPE a second time, even with other data, leaves
                // the original entry in place and drops the new one.
                IList list = listCommonRequest.Where(p => p.command == commRequest.command).ToList();
                if (list == null || list.Count == 0) listCommonRequest.Add(commRequest);
            }
        }

        //监听服务接口
        public delegate void MessageEventHandler(Object sender, MessageEventArgs e);          // 委托
        /// <summary>
        /// Raised from the thread that runs DoWork, once for each request that reaches a reporting
        /// line or a catch block.
        /// </summary>
        public event MessageEventHandler MessageSend;                                        // 事件

        /// <summary>
        /// Invokes every handler synchronously, so the next request is not sent until all handlers
        /// return; with no subscribers the response is simply dropped.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
            {
                MessageSend(sender, e);
            }
        }

        public Thread sendthread;
        /// <summary>
        /// Written by RequestStop from another thread and read at the top of every loop pass;
        /// volatile keeps the loop from working with a cached copy, so the stop is seen on the next
        /// check.
        /// </summary>
        private volatile bool _shouldStop;
        /// <summary>
        /// Blocks the calling thread until RequestStop is called or an exception escapes the loop,
        /// so it needs a thread of its own to keep a GUI responsive.
        /// </summary>
        public void DoWork()
        {
            // create and open the serial port
            SerialPort port = null;
            port = new SerialPort(deviceCommParams.commPort);
            port.BaudRate = deviceCommParams.commBaudrate;
            port.DataBits = deviceCommParams.commDatabits;
            port.Parity = deviceCommParams.commParity;
            port.StopBits = deviceCommParams.commStopbits;
            // Open runs before the try, so if it throws (for example the port is missing or in
            // use) the exception goes straight to the caller and the finally that closes the port
            // is never entered.
            port.Open();

            try
            {
            // create modbus master
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(port);
            // The timeout and retry count come from the parameters; a failed attempt is retried
            // with the fixed 50 ms pause below before the exception reaches the catch blocks, so
            // one silent device can hold the loop for several timeouts.
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            master.Transport.Retries = deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;

            // loop until worker thread is told to stop
            int nIndex = 0;
            while (!_shouldStop)
            {
                // read reg
                ushort[] regs = null;
                CommRequest commRequest = null;
                // User requests always go first: poll requests are taken only when this queue is
                // empty, so a steady stream of user requests holds off polling.
                lock (((ICollection)listUserRequest).SyncRoot)
                {
                    if(listUserRequest.Count>0)
                    {
                        // Reads and removes index 0 inside one lock, so AddUserRequest cannot slip
                        // in between the read and the removal.
                        commRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }
                if (commRequest == null)
                {
                    lock (((ICollection)listCommonRequest).SyncRoot)
                    {
                        // The Count test guards the index read; with an empty poll list nIndex is
                        // left as it was.
                        if (listCommonRequest.Count > 0)
                        {
                            // Round robin over the poll list: with three entries, nIndex 0 takes
                            // entry 0 and becomes 1, then entry 1 and 2, then entry 2 and 3, which
                            // wraps to 0, so the next pass starts again at entry 0.
                            commRequest = listCommonRequest[nIndex++];
                            if (nIndex >= listCommonRequest.Count) nIndex = 0;
                        }
                    }
                }

                // Nothing queued yet: wait and look again.
                if (commRequest == null)
                {
                    // The sleep happens only when both lists are empty; otherwise the loop goes
                    // straight to the next request, paced only by the bus round trip.
                    Thread.Sleep(50);
                    continue;
                }
                // errorCode starts at -1 and is set to 0 only after a case's bus call has
                // returned, so a response sent from the catch blocks still carries -1.
                CommResponse commResponse = new CommResponse();
                commResponse.command = commRequest.command;
                commResponse.errorCode = -1;
  
                {
                    try
                    {
                        // The integer command is cast to ENUM_COMMAND_Flex2100, and each case
                        // picks a register block and a Modbus function. Reads fill
                        // commResponse.data with one DataUnion per register, and writes send
                        // commRequest.data and return no data. The slave address is cast to byte,
                        // so only its low 8 bits are sent: 257 becomes 1.
                        switch ((ENUM_COMMAND_Flex2100)commRequest.command)
                        {
                            case ENUM_COMMAND_Flex2100.GET_MEASVALUE:
                                // Modbus function 04 (input registers), the only case using it.
                                // Each register is stored as a signed short in SHORT16_0, so
                                // 0xFFFF arrives as -1.
                                regs = master.ReadInputRegisters((byte)deviceCommParams.modbusAddress, Flex2100DataModel.REG_MEAS_LUXHI, Flex2100DataModel.REG_MEAS_NUM);

                                DataUnion rspDataMeasValues = new DataUnion();
                                for (int i = 0; i < Flex2100DataModel.REG_MEAS_NUM; i++)
                                {
                                    rspDataMeasValues = new DataUnion();
                                    rspDataMeasValues.SHORT16_0 = (short)regs[i];
                                    commResponse.data.Add(rspDataMeasValues);
                                }
                                commResponse.errorText = "读取成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_Flex2100.GET_SOILTYPE:
                                // Function 03 for one holding register, stored unsigned in
                                // USHORT16_0, so 0xFFFF arrives as 65535.
                                regs = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, Flex2100DataModel.MBR_SOILTYPE, 1);
                                DataUnion rspDataSoiltype = new DataUnion();
                                for (int i = 0; i < 1; i++)
                                {
                                    rspDataSoiltype = new DataUnion();
                                    rspDataSoiltype.USHORT16_0 = regs[i];
                                    commResponse.data.Add(rspDataSoiltype);
                                }
                                commResponse.errorText = "读取成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_Flex2100.SET_SOILTYPE:
                                // Uses function 16 even for one register. data may hold at most
                                // one item: a second item would overflow the one-element array and
                                // throw IndexOutOfRangeException, which the catch below reports,
                                // and an empty list writes 0.
                                ushort[] rspDataSetSoiltype = new ushort[1];
                                IList<DataUnion> inSetSoiltypes = commRequest.data;
                                for (int i = 0; i < inSetSoiltypes.Count; i++)
                                {
                                    DataUnion item = inSetSoiltypes[i];
                                    rspDataSetSoiltype[i] = item.USHORT16_0;
                                }
                                ushort startRefSetSoiltype = Flex2100DataModel.MBR_SOILTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRefSetSoiltype, rspDataSetSoiltype);

                                commResponse.errorText = "设置成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_Flex2100.GET_FACTORYRAWAD:
                                // Reads the whole MBR_FACTORYMEAS_NUM block in one request and
                                // returns one unsigned DataUnion per register, in device order.
                                regs = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, Flex2100DataModel.MBR_FACTORYMEAS_MSFACTORYRAWADHI, Flex2100DataModel.MBR_FACTORYMEAS_NUM);
                                DataUnion rspDataFactorymeas = new DataUnion();
                                for (int i = 0; i < Flex2100DataModel.MBR_FACTORYMEAS_NUM; i++)
                                {
                                    rspDataFactorymeas = new DataUnion();
                                    rspDataFactorymeas.USHORT16_0 = regs[i];
                                    commResponse.data.Add(rspDataFactorymeas);
                                }
                                commResponse.errorText = "读取成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_Flex2100.SET_FACTORYRAWAD:
                                break;
                            case ENUM_COMMAND_Flex2100.GET_ENGCALIB_ACTUALVALUELO:
                                // Two registers are packed into one DataUnion in reverse order:
                                // the device's second register goes to USHORT16_0 and the first to
                                // USHORT16_1, so regs {0x0001, 0x0002} give USHORT16_0 = 0x0002
                                // and USHORT16_1 = 0x0001.
                                regs = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, Flex2100DataModel.REG_ENGCALIB_ACTUALVALUELO, 2);
                                DataUnion rspDataActualvaluelo = new DataUnion();
                                rspDataActualvaluelo = new DataUnion();
                                rspDataActualvaluelo.USHORT16_0 = (ushort)regs[1];
                                rspDataActualvaluelo.USHORT16_1 = (ushort)regs[0];
                                commResponse.data.Add(rspDataActualvaluelo);
                                commResponse.errorText = "读取成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_Flex2100.SET_ENGCALIB_ACTUALVALUELO:
                                // Unlike the read, which packs both words into one DataUnion, the
                                // write takes two separate items: item i's USHORT16_0 goes to
                                // register start + i. More than two items throws
                                // IndexOutOfRangeException, and with fewer the missing register is
                                // written as 0.
                                ushort[] rspDataSetActualvaluelo = new ushort[2];
                                IList<DataUnion> inSetActualvaluelos = commRequest.data;
                                for (int i = 0; i < inSetActualvaluelos.Count; i++)
                                {
                                    DataUnion item = inSetActualvaluelos[i];
                                    rspDataSetActualvaluelo[i] = item.USHORT16_0;
                                }
                                ushort startRefSetActualvaluelo = Flex2100DataModel.REG_ENGCALIB_ACTUALVALUELO;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRefSetActualvaluelo, rspDataSetActualvaluelo);
                                commResponse.errorText = "设置成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_Flex2100.GET_ENGCALIB_EXPECTEDVALUELO:
                                // Same reversed two-register packing as
                                // GET_ENGCALIB_ACTUALVALUELO, at the expected-value-low address.
                                regs = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, Flex2100DataModel.REG_ENGCALIB_EXPECTEDVALUELO, 2);
                                DataUnion rspDataExpectedvaluelo = new DataUnion();
                                rspDataExpectedvaluelo = new DataUnion();
                                rspDataExpectedvaluelo.USHORT16_0 = (ushort)regs[1];
                                rspDataExpectedvaluelo.USHORT16_1 = (ushort)regs[0];
                                commResponse.data.Add(rspDataExpectedvaluelo);
                                commResponse.errorText = "读取成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_Flex2100.SET_ENGCALIB_EXPECTEDVALUELO:
                                // Same two-item write as SET_ENGCALIB_ACTUALVALUELO: item 0 to the
                                // first register, item 1 to the second, with no word swap.
                                ushort[] rspDataSetExpectedvaluelo = new ushort[2];
                                IList<DataUnion> inSetExpectedvaluelos = commRequest.data;
                                for (int i = 0; i < inSetExpectedvaluelos.Count; i++)
                                {
                                    DataUnion item = inSetExpectedvaluelos[i];
                                    rspDataSetExpectedvaluelo[i] = item.USHORT16_0;
                                }
                                ushort startRefSetExpectedvaluelo = Flex2100DataModel.REG_ENGCALIB_EXPECTEDVALUELO;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRefSetExpectedvaluelo, rspDataSetExpectedvaluelo);
                                commResponse.errorText = "设置成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_Flex2100.GET_ENGCALIB_ACTUALVALUEHI:
                                // Same reversed two-register packing as the LO reads, at the
                                // actual-value-high address.
                                regs = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, Flex2100DataModel.REG_ENGCALIB_ACTUALVALUEHI, 2);
                                DataUnion rspDataActualvaluehi = new DataUnion();
                                rspDataActualvaluehi = new DataUnion();
                                rspDataActualvaluehi.USHORT16_0 = (ushort)regs[1];
                                rspDataActualvaluehi.USHORT16_1 = (ushort)regs[0];
                                commResponse.data.Add(rspDataActualvaluehi);
                                commResponse.errorText = "读取成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_Flex2100.SET_ENGCALIB_ACTUALVALUEHI:
                                // Same two-item write layout as the other SET_ENGCALIB cases, at
                                // the actual-value-high address.
                                ushort[] rspDataSetActualvaluehi = new ushort[2];
                                IList<DataUnion> inSetActualvaluehis = commRequest.data;
                                for (int i = 0; i < inSetActualvaluehis.Count; i++)
                                {
                                    DataUnion item = inSetActualvaluehis[i];
                                    rspDataSetActualvaluehi[i] = item.USHORT16_0;
                                }
                                ushort startRefSetActualvaluehi = Flex2100DataModel.REG_ENGCALIB_ACTUALVALUEHI;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRefSetActualvaluehi, rspDataSetActualvaluehi);
                                commResponse.errorText = "设置成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_Flex2100.GET_ENGCALIB_EXPECTEDVALUEHI:
                                // Same reversed two-register packing as the other GET_ENGCALIB
                                // cases.
                                regs = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, Flex2100DataModel.REG_ENGCALIB_EXPECTEDVALUEHI, 2);
                                DataUnion rspDataExpectedvaluehi = new DataUnion();
                                rspDataExpectedvaluehi = new DataUnion();
                                rspDataExpectedvaluehi.USHORT16_0 = (ushort)regs[1];
                                rspDataExpectedvaluehi.USHORT16_1 = (ushort)regs[0];
                                commResponse.data.Add(rspDataExpectedvaluehi);
                                commResponse.errorText = "读取成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_Flex2100.SET_ENGCALIB_EXPECTEDVALUEHI:
                                // Same two-item write layout as the other SET_ENGCALIB cases, at
                                // the expected-value-high address.
                                ushort[] rspDataSetExpectedvaluehi = new ushort[2];
                                IList<DataUnion> inSetExpectedvaluehis = commRequest.data;
                                for (int i = 0; i < inSetExpectedvaluehis.Count; i++)
                                {
                                    DataUnion item = inSetExpectedvaluehis[i];
                                    rspDataSetExpectedvaluehi[i] = item.USHORT16_0;
                                }
                                ushort startRefSetExpectedvaluehi = Flex2100DataModel.REG_ENGCALIB_EXPECTEDVALUEHI;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRefSetExpectedvaluehi, rspDataSetExpectedvaluehi);
                                commResponse.errorText = "设置成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_Flex2100.GET_SENSORTYPE:
                                // Single holding register read, returned unsigned, like
                                // GET_SOILTYPE.
                                regs = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, Flex2100DataModel.MBR_SENSORDEF_SENSORTYPE, 1);
                                DataUnion rspDataSensortype = new DataUnion();
                                for (int i = 0; i < 1; i++)
                                {
                                    rspDataSensortype = new DataUnion();
                                    rspDataSensortype.USHORT16_0 = regs[i];
                                    commResponse.data.Add(rspDataSensortype);
                                }
                                commResponse.errorText = "读取成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_Flex2100.SET_SENSORTYPE:
                                // Same one-register function 16 write as SET_SOILTYPE, with the
                                // same limit of one data item.
                                ushort[] rspDataSetSensortype = new ushort[1];
                                IList<DataUnion> inSetSensortypes = commRequest.data;
                                for (int i = 0; i < inSetSensortypes.Count; i++)
                                {
                                    DataUnion item = inSetSensortypes[i];
                                    rspDataSetSensortype[i] = item.USHORT16_0;
                                }
                                ushort startRefSetSensortype = Flex2100DataModel.MBR_SENSORDEF_SENSORTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRefSetSensortype, rspDataSetSensortype);
                                commResponse.errorText = "设置成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_Flex2100.GET_OUTPUTTYPE:
                                // Single holding register read, returned unsigned.
                                regs = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, Flex2100DataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);
                                DataUnion rspDataOutputtype = new DataUnion();
                                for (int i = 0; i < 1; i++)
                                {
                                    rspDataOutputtype = new DataUnion();
                                    rspDataOutputtype.USHORT16_0 = regs[i];
                                    commResponse.data.Add(rspDataOutputtype);
                                }
                                commResponse.errorText = "读取成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_Flex2100.SET_OUTPUTTYPE:
                                // One-register function 16 write; a second data item throws
                                // IndexOutOfRangeException.
                                ushort[] rspDataSetOutputtype = new ushort[1];
                                IList<DataUnion> inSetOutputtypes = commRequest.data;
                                for (int i = 0; i < inSetOutputtypes.Count; i++)
                                {
                                    DataUnion item = inSetOutputtypes[i];
                                    rspDataSetOutputtype[i] = item.USHORT16_0;
                                }
                                ushort startRefSetOutputtype = Flex2100DataModel.MBR_SENSORDEF_OUTPUTTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRefSetOutputtype, rspDataSetOutputtype);
                                commResponse.errorText = "设置成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_Flex2100.GET_MSUPPERRANGE:
                                // Single holding register read, returned unsigned.
                                regs = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, Flex2100DataModel.MBR_SENSORDEF_MSUPPERRANGE, 1);
                                DataUnion rspDataMsupperrange = new DataUnion();
                                for (int i = 0; i < 1; i++)
                                {
                                    rspDataMsupperrange = new DataUnion();
                                    rspDataMsupperrange.USHORT16_0 = regs[i];
                                    commResponse.data.Add(rspDataMsupperrange);
                                }
                                commResponse.errorText = "读取成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_Flex2100.SET_MSUPPERRANGE:
                                // One-register function 16 write with the same one-item limit as
                                // the other single SET cases.
                                ushort[] rspDataSetMsupperrange = new ushort[1];
                                IList<DataUnion> inSetMsupperranges = commRequest.data;
                                for (int i = 0; i < inSetMsupperranges.Count; i++)
                                {
                                    DataUnion item = inSetMsupperranges[i];
                                    rspDataSetMsupperrange[i] = item.USHORT16_0;
                                }
                                ushort startRefSetMsupperrange = Flex2100DataModel.MBR_SENSORDEF_MSUPPERRANGE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRefSetMsupperrange, rspDataSetMsupperrange);
                                commResponse.errorText = "设置成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_Flex2100.GET_USART:
                                // Reads the serial-settings block in one request; each register is
                                // returned as a signed short, so handlers must cast back to ushort
                                // for values above 32767.
                                regs = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, Flex2100DataModel.MBR_USART_ADDRESS, Flex2100DataModel.MBR_USART_NUM);
                                for (int i = 0; i < Flex2100DataModel.MBR_USART_NUM; i++)
                                {
                                    DataUnion dataUnion = new DataUnion();
                                    dataUnion.SHORT16_0 = (short)regs[i];
                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = "读取成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_Flex2100.SET_USART:
                                ushort[] rspDataSetUsart = new ushort[Flex2100DataModel.MBR_USART_NUM];
                                IList<DataUnion> inSetUsarts = commRequest.data;
                                // This loop runs over MBR_USART_NUM rather than data.Count, so
                                // data must hold at least that many items: fewer throws
                                // ArgumentOutOfRangeException into the catch, and extra items are
                                // ignored.
                                for (int i = 0; i < Flex2100DataModel.MBR_USART_NUM; i++)
                                {
                                    DataUnion item = inSetUsarts[i];
                                    rspDataSetUsart[i] = item.USHORT16_0;
                                }
                                ushort startRefSetUsart = Flex2100DataModel.MBR_USART_ADDRESS;
                                var masterWriteTimeoutSU = master.Transport.WriteTimeout;
                                var masterReadTimeoutSU = master.Transport.ReadTimeout;
                                // The wait for this write is raised to 1000 ms. The configured
                                // value is restored after the write, even a failed one, so later
                                // polls keep their own timeout.
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRefSetUsart, rspDataSetUsart);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = masterWriteTimeoutSU;
                                    master.Transport.ReadTimeout = masterReadTimeoutSU;
                                }
                                // Reached only if the write returned; if it threw, the finally has
                                // already restored the timeouts and the exception still reaches
                                // the catch below.
                                commResponse.errorText = "设置成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_Flex2100.GET_USARTADDRESSSWITCH:
                                // Single register, stored signed in SHORT16_0 like GET_USART.
                                regs = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, Flex2100DataModel.MBR_USART_SWITCHADDRESS, 1);
                                DataUnion rspDataUsartaddressswitch = new DataUnion();
                                rspDataUsartaddressswitch.SHORT16_0 = (short)regs[0];
                                commResponse.data.Add(rspDataUsartaddressswitch);
                                commResponse.errorText = "读取成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_Flex2100.GET_DEVICE_NAMEVERSION:
                                // Returns the raw name and version registers as signed shorts, one
                                // DataUnion each; turning them into text is left to the handlers.
                                regs = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, Flex2100DataModel.MBR_DEVICE_MODULENAME1, Flex2100DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                                for (int i = 0; i < Flex2100DataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                                {
                                    DataUnion dataUnion = new DataUnion();
                                    dataUnion.SHORT16_0 = (short)regs[i];
                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = "读取成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_Flex2100.GET_MODINFO:
                                // Reads the MBR_D_MODINFO_NUM block from MBR_D_MODINFO_YYYY, one
                                // signed DataUnion per register.
                                regs = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, Flex2100DataModel.MBR_D_MODINFO_YYYY, Flex2100DataModel.MBR_D_MODINFO_NUM);
                                for (int i = 0; i < Flex2100DataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    DataUnion dataUnion = new DataUnion();
                                    dataUnion.SHORT16_0 = (short)regs[i];
                                    commResponse.data.Add(dataUnion);
                                }
                                commResponse.errorText = "读取成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_Flex2100.SET_MODINFO:
                                ushort[] rspDataSetModinfo = new ushort[Flex2100DataModel.MBR_D_MODINFO_NUM];
                                IList<DataUnion> inSetModinfos = commRequest.data;
                                // As in SET_USART, the count comes from MBR_D_MODINFO_NUM, so data
                                // needs at least that many items.
                                for (int i = 0; i < Flex2100DataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    DataUnion item = inSetModinfos[i];
                                    rspDataSetModinfo[i] = item.USHORT16_0;
                                }
                                ushort startRefSetModinfo = Flex2100DataModel.MBR_D_MODINFO_YYYY;
                                var masterWriteTimeoutSM = master.Transport.WriteTimeout;
                                var masterReadTimeoutSM = master.Transport.ReadTimeout;
                                // Same temporary 1000 ms override as SET_USART, restored in the
                                // finally below whether or not the write succeeds.
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRefSetModinfo, rspDataSetModinfo);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = masterWriteTimeoutSM;
                                    master.Transport.ReadTimeout = masterReadTimeoutSM;
                                }
                                commResponse.errorText = "设置成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_Flex2100.GET_DACCALIB:
                                // Reads the whole MBR_DACCALIBIDX_NUM block starting at
                                // MBR_DACCALIBIDX_VLOT, one unsigned DataUnion per register.
                                regs = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, Flex2100DataModel.MBR_DACCALIBIDX_VLOT, Flex2100DataModel.MBR_DACCALIBIDX_NUM);
                                DataUnion dataUnionD3 = new DataUnion();
                                for (int i = 0; i < Flex2100DataModel.MBR_DACCALIBIDX_NUM; i++)
                                {
                                    dataUnionD3 = new DataUnion();
                                    dataUnionD3.USHORT16_0 = regs[i];
                                    commResponse.data.Add(dataUnionD3);
                                }
                                commResponse.errorText = "读取成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_Flex2100.SET_DACCALIB:
                                IList<DataUnion> datas34 = commRequest.data;
                                ushort dataSet34 = datas34[0].USHORT16_0;
                                // Function 06 to commRequest.startReference, the only case that
                                // takes its register address from the request instead of a fixed
                                // constant. Only data[0] is sent, so extra items are ignored, and
                                // an empty list throws ArgumentOutOfRangeException into the catch.
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, commRequest.startReference, dataSet34);
                                commResponse.errorText = "设置成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_Flex2100.GET_DACMODE:
                                // Reads MBR_DACMODE_NUM registers starting at MBR_DACMODE, one
                                // unsigned DataUnion each.
                                regs = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, Flex2100DataModel.MBR_DACMODE, Flex2100DataModel.MBR_DACMODE_NUM);
                                DataUnion dataUnion36 = new DataUnion();
                                for (int i = 0; i < Flex2100DataModel.MBR_DACMODE_NUM; i++)
                                {
                                    dataUnion36 = new DataUnion();
                                    dataUnion36.USHORT16_0 = regs[i];
                                    commResponse.data.Add(dataUnion36);
                                }
                                commResponse.errorText = "读取成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_Flex2100.SET_DACMODE:
                                IList<DataUnion> datas35 = commRequest.data;
                                ushort dataSet35 = datas35[0].USHORT16_0;
                                // Writes only data[0] to MBR_DACMODE with function 06, so if
                                // MBR_DACMODE_NUM is above 1, the registers after the first are
                                // read by GET_DACMODE but never written here.
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, Flex2100DataModel.MBR_DACMODE, dataSet35);
                                commResponse.errorText = "设置成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_Flex2100.GET_LUXAMP:
                                // REG_MEAS_LUXAMP is read as a holding register with function 03,
                                // while the measurement block in GET_MEASVALUE uses input
                                // registers.
                                regs = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, Flex2100DataModel.REG_MEAS_LUXAMP, 1);
                                DataUnion rspDataLuxamp = new DataUnion();
                                for (int i = 0; i < 1; i++)
                                {
                                    rspDataLuxamp = new DataUnion();
                                    rspDataLuxamp.USHORT16_0 = regs[i];
                                    commResponse.data.Add(rspDataLuxamp);
                                }
                                commResponse.errorText = "读取成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_Flex2100.SET_LUXAMP:
                                IList<DataUnion> datas38 = commRequest.data;
                                ushort dataSet38 = datas38[0].USHORT16_0;
                                // Function 06 write of data[0] to the same register GET_LUXAMP
                                // reads.
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, Flex2100DataModel.REG_MEAS_LUXAMP, dataSet38);
                                commResponse.errorText = "设置成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            case ENUM_COMMAND_Flex2100.SET_DEBUGENABLE_PASSWORD:
                                // The array is sized by MBR_D_DEBUGENABLE_PASSWORD_NUM but filled
                                // by data.Count: fewer items write zeros in the remaining
                                // registers, and more items throw IndexOutOfRangeException.
                                ushort[] rspDataSetDebugenablePassword = new ushort[Flex2100DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                                IList<DataUnion> inSetDebugenablePasswords = commRequest.data;
                                for (int i = 0; i < inSetDebugenablePasswords.Count; i++)
                                {
                                    DataUnion item = inSetDebugenablePasswords[i];
                                    rspDataSetDebugenablePassword[i] = item.USHORT16_0;
                                }
                                ushort startRefSetDebugenablePassword = Flex2100DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startRefSetDebugenablePassword, rspDataSetDebugenablePassword);
                                commResponse.errorText = "设置成功";
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;
                            // Commands without a case of their own fall through here, and no
                            // response event is raised for them.
                            default:
                                break;
                        }

                    }
                    catch (TimeoutException ex)
                    {
                        commResponse.errorText = "读取失败" + ex.Message;
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                    }
                    catch (Exception ex)
                    {
                        commResponse.errorText = "读取失败" + ex.Message;
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                    }
                }
            }
            }
            finally
            {
                // Reached when the loop ends, after RequestStop or an exception that escapes it. The
                // port stays open for the life of the worker.
                port.Close();
            }
        }

        /// <summary>
        /// Only sets the flag and returns at once. The loop sees it at its next check, after the
        /// request in progress finishes, which can take the full timeout and retries. It does not
        /// wait for the worker, and the port is closed by DoWork's finally, so the port may still
        /// be open just after this call returns.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }


    }
}
