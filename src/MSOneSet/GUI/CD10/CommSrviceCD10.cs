/*
 * Runs one worker loop that talks Modbus RTU to a single device over a serial port and reports
 * each exchange through an event. Callers queue work in two ways. AddUserRequest adds a request
 * that is sent once, in arrival order. AddCommonRequest keeps a request in a list that the loop
 * cycles through over and over. Both lists are shared with the worker thread and guarded by locks
 * on their SyncRoot. DoWork opens the port, takes a user request if one is waiting or else the
 * next common request, maps its command to a register read or write, and raises MessageSend with a
 * CommResponse; RequestStop sets a flag that the loop checks between requests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Modbus.Device;
using System.IO.Ports;
using Modbus.IO;
using Com.DrasaRen.MSOneSet.Common;
using System.Threading;

namespace Com.DrasaRen.MSOneSet.GUI.CD10
{
    /// <summary>
    /// Event payload that carries one CommResponse from the worker loop to MessageSend handlers.
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        /// <summary>
        /// Public field holding the response. DoWork builds one instance per request and hands it
        /// to handlers as is, so a handler that changes it changes what every later handler sees.
        /// </summary>
        public CommResponse commRespose;

        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }
    }

    /// <summary>
    /// Owns the two request lists and the loop that serves them. DoWork is meant to run on a thread
    /// of its own, while the Add methods and RequestStop are called from other threads.
    /// </summary>
    public class CommSrviceCD10
    {
        /// <summary>
        /// Port name, line settings, timeout, retry count and slave address. All of them are read
        /// when DoWork starts, and only the address is read again for each request.
        /// </summary>
        DeviceCommParams deviceCommParams;
        /// <summary>
        /// One-shot requests: each is removed when taken, so it is sent once, and any waiting here
        /// are served before the next common request.
        /// </summary>
        List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Repeating requests: entries stay in the list and are visited in turn whenever the user
        /// list is empty, so they act as background polling.
        /// </summary>
        List<CommRequest> listCommonRequest = new List<CommRequest>();

        /// <summary>
        /// Raised from inside DoWork, so handlers run on the worker thread, and the next request is
        /// not sent until every handler returns.
        /// </summary>
        public event MessageEventHandler MessageSend;
        /// <summary>
        /// Handler signature for MessageSend; the sender is this service instance.
        /// </summary>
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        public Thread sendthread;
        /// <summary>
        /// Volatile so that a write from RequestStop on another thread is seen by the loop test in
        /// DoWork without a lock.
        /// </summary>
        private volatile bool _shouldStop;

        /// <summary>
        /// Only stores the parameters; no port is touched until DoWork runs.
        /// </summary>
        public CommSrviceCD10(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        public void AddUserRequest(CommRequest commRequest)
        {
            // Locks the same SyncRoot object that DoWork locks when it takes the head of this
            // list, so an add and a removal never overlap.
            lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
            {
                this.listUserRequest.Add(commRequest);
            }
        }
        /// <summary>
        /// Adds a polling request unless one with the same command is already listed. For example,
        /// adding GET_MEASVALUE twice leaves one entry, and the data carried by the first entry is
        /// the data kept.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {//避免重复
                // Collects the entries whose command equals the new one. A List is an IList, so
                // the cast yields the filtered list, and its count decides whether to add.
                System.Collections.IList items = this.listCommonRequest.Where(p => p.command == commRequest.command).ToList() as System.Collections.IList;
                if (items == null || items.Count == 0)
                    this.listCommonRequest.Add(commRequest);
            }
        }
        /// <summary>
        /// Raises MessageSend for one response; with no subscribers the response is dropped and
        /// nothing else happens.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
            {
                MessageSend(sender, e);
            }
        }



        /// <summary>
        /// Blocks the calling thread until the stop flag is seen, serving one request per pass. The
        /// port and master are created once here and used for every request, so requests never run
        /// in parallel.
        /// </summary>
        public void DoWork()
        {
            SerialPort sp = null;
            // The port is built from the stored parameters at the moment DoWork starts; later
            // changes to deviceCommParams other than the address have no effect on a running loop.
            sp = new SerialPort(deviceCommParams.commPort);
            sp.BaudRate = deviceCommParams.commBaudrate;
            sp.DataBits = deviceCommParams.commDatabits;
            sp.Parity = deviceCommParams.commParity;
            sp.StopBits = deviceCommParams.commStopbits;

            // Opening comes before the try, so if it throws, the exception leaves DoWork before
            // the loop starts and the finally is not reached.
            sp.Open();
            // An RTU master over the open port; every read and write below goes through it.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(sp);

            // This timeout and retry count apply to every request. SET_MODINFO and SET_USART
            // change the timeouts for their own write and put them back afterwards.
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            master.Transport.Retries = deviceCommParams.commRetryCount;
            // A pause of 50 between a failed attempt and its retry.
            master.Transport.WaitToRetryMilliseconds = 50;


            // Position in listCommonRequest for the next polling request, kept across passes. With
            // three entries A, B, C: i goes 0→1 taking A, 1→2 taking B, 2→3 taking C and is reset
            // to 0, so the following pass takes A again.
            int i = 0;
            try
            {
            // The flag is checked only between requests, so a stop asked for during a transfer
            // takes effect after that request and its event finish.
            while (!_shouldStop)
            {
                ushort[] registers = null;
                CommRequest request = null;
                // The head of the user list is taken and removed under the lock. The Modbus
                // exchange happens after the lock is released, so callers can keep adding
                // meanwhile.
                lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        request = (CommRequest)listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }
                // User requests take priority: the common list is read only when the user list was
                // empty on this pass.
                if (request == null)
                {
                    lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // The entry stays in the list; only the index moves on, so it will be
                            // sent again on a later turn.
                            request = (CommRequest)listCommonRequest[i++];
                            if (i >= listCommonRequest.Count)
                                i = 0;
                        }
                    }
                }
                // Nothing queued yet: wait and look again.
                if (request == null)
                {
                    Thread.Sleep(50);
                    continue;
                }
                // The response starts as a failure (-1) that carries the request's command. Any
                // exception path therefore reports -1, and only a case that runs to its end sets
                // 0.
                var commRespose = new CommResponse();
                commRespose.command = request.command;
                commRespose.errorCode = -1;
                try
                {
                    // The stored command number is cast to the enum. A value that no case matches
                    // sends nothing and raises no event.
                    ENUM_COMMAND_CD10 command = (ENUM_COMMAND_CD10)request.command;
                    switch (command)
                    {
                        case (ENUM_COMMAND_CD10.GET_MEASVALUE):
                                // Reads input registers, one per sensor channel. Each value is
                                // cast to short, so a register holding 0xFFFF reports -1 and
                                // negative readings keep their sign.
                                registers = master.ReadInputRegisters((byte)deviceCommParams.modbusAddress, CD10DataModel.MBR_MEASVALUE_CHN0, CD10DataModel.CHANNEL_TOTALNUM_SNRINPUT);
                                for (int k = 0; k < CD10DataModel.CHANNEL_TOTALNUM_SNRINPUT; k++)
                                {
                                    var data= new DataUnion();
                                    data.SHORT16_0 = (short)registers[k];
                                    commRespose.data.Add(data);
                                }
                                // The success text goes along with errorCode 0, which is what
                                // marks the exchange as successful.
                                commRespose.errorText = "读取成功";
                                commRespose.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        case (ENUM_COMMAND_CD10.GET_AQPARAMTYPE):
                                // Reads two holding registers starting at the first parameter-type
                                // register; the values are copied out unsigned.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, CD10DataModel.REG_SNRUSRCFG_AQ0PARAMTYPE, 2);
                                for (int k = 0; k < CD10DataModel.REG_AQPARAMTYPE_NUM; k++)
                                {
                                    var data = new DataUnion();
                                    data.USHORT16_0 = registers[k];
                                    commRespose.data.Add(data);
                                }
                                commRespose.errorText = "读取成功";
                                commRespose.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commRespose));
                                break;
                        case (ENUM_COMMAND_CD10.SET_AQPARAMTYPE):
                            {
                                {
                                    // A two-register write starting at REG_SNRUSRCFG_AQ0PARAMTYPE,
                                    // filled from USHORT16_0 of each item in request.data, in
                                    // order.
                                    ushort[] uregisters = new ushort[2];
                                    var items = request.data;
                                    for (int i2 = 0; i2 < items.Count; i2++)
                                    {
                                        var item = items[i2];
                                        uregisters[i2] = item.USHORT16_0;
                                    }
                                    ushort startAddress = CD10DataModel.REG_SNRUSRCFG_AQ0PARAMTYPE;
                                    // Write multiple registers sends the whole array in one frame
                                    // starting at startAddress.
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, uregisters);

                                    commRespose.errorText = "设置成功";
                                    commRespose.errorCode = 0;
                                    OnMessageSend(this, new MessageEventArgs(commRespose));
                                }
                                break;
                            }
                        case (ENUM_COMMAND_CD10.GET_SOILTYPE):
                                // A single holding register for the soil type, passed on unsigned.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, CD10DataModel.MBR_SOILTYPE, 1);
                                for (int k = 0; k < 1; k++)
                                {
                                    var data = new DataUnion();
                                    data.USHORT16_0 = registers[k];
                                    commRespose.data.Add(data);
                                }
                                commRespose.errorText = "读取成功";
                                commRespose.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commRespose));
                                break;

                        case (ENUM_COMMAND_CD10.SET_SOILTYPE):
                            {
                                {
                                    // A one-register write at MBR_SOILTYPE, filled from the
                                    // request's items.
                                    ushort[] uregisters = new ushort[1];
                                    var items = request.data;
                                    for (int i2 = 0; i2 < items.Count; i2++)
                                    {
                                        var item = items[i2];
                                        uregisters[i2] = item.USHORT16_0;
                                    }
                                    ushort startAddress = CD10DataModel.MBR_SOILTYPE;
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, uregisters);

                                    commRespose.errorText = "设置成功";
                                    commRespose.errorCode = 0;
                                    OnMessageSend(this, new MessageEventArgs(commRespose));
                                }
                                break;
                            }
                        case (ENUM_COMMAND_CD10.GET_DEVICE_NAMEVERSION):
                            // The name and version block, MBR_DEVICE_NAMEVERSION_NUM registers
                            // from MBR_DEVICE_MODULENAME1, passed on as signed shorts for handlers
                            // to decode.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, CD10DataModel.MBR_DEVICE_MODULENAME1, CD10DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            for (int k = 0; k < CD10DataModel.MBR_DEVICE_NAMEVERSION_NUM; k++)
                            {
                                var data = new DataUnion();
                                data.SHORT16_0 = (short)registers[k];
                                commRespose.data.Add(data);
                            }
                            commRespose.errorText = "读取成功";
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        case (ENUM_COMMAND_CD10.GET_MODINFO):
                            // The module info block, MBR_D_MODINFO_NUM registers from
                            // MBR_D_MODINFO_YYYY, passed on as signed shorts.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, CD10DataModel.MBR_D_MODINFO_YYYY, CD10DataModel.MBR_D_MODINFO_NUM);
                            for (int k = 0; k < CD10DataModel.MBR_D_MODINFO_NUM; k++)
                            {
                                var data = new DataUnion();
                                data.SHORT16_0 = (short)registers[k];
                                commRespose.data.Add(data);
                            }
                            commRespose.errorText = "读取成功";
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;

                        case (ENUM_COMMAND_CD10.SET_MODINFO):
                            {
                                // Unlike most writes here, this loop runs to MBR_D_MODINFO_NUM, so
                                // request.data needs at least that many items. With fewer, the
                                // indexing throws, and the catch below reports a failure.
                                ushort[] uregisters = new ushort[CD10DataModel.MBR_D_MODINFO_NUM];
                                var items = request.data;
                                for (int i2 = 0; i2 < CD10DataModel.MBR_D_MODINFO_NUM; i2++)
                                {
                                    var item = items[i2];
                                    uregisters[i2] = item.USHORT16_0;
                                }

                                ushort startAddress = CD10DataModel.MBR_D_MODINFO_YYYY;

                                // The configured timeouts are saved so the longer values below
                                // apply to this one write only.
                                int saveWriteTimeout = master.Transport.WriteTimeout;
                                int saveReadTimeout = master.Transport.ReadTimeout;

                                // Both timeouts are set to 1000 for this write. The read timeout
                                // also covers waiting for the device's reply to the write.
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;

                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, uregisters);
                                }
                                finally
                                {
                                    // Restored in finally, so later requests run with the
                                    // configured timeouts again even when the write throws.
                                    master.Transport.WriteTimeout = saveWriteTimeout;
                                    master.Transport.ReadTimeout = saveReadTimeout;
                                }

                                commRespose.errorText = "设置成功";
                                commRespose.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commRespose));
                            }
                            break;
                        case (ENUM_COMMAND_CD10.SET_DEBUGENABLE_PASSWORD):
                            {
                                // The array is sized by MBR_D_DEBUGENABLE_PASSWORD_NUM. Items fill
                                // it from the front, and slots with no item stay 0 and are written
                                // as 0.
                                ushort[] uregisters = new ushort[CD10DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                                var items = request.data;
                                for (int i2 = 0; i2 < items.Count; i2++)
                                {
                                    var item = items[i2];
                                    uregisters[i2] = item.USHORT16_0;
                                }

                                ushort startAddress = CD10DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, uregisters);
                                commRespose.errorText = "设置成功";
                                commRespose.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commRespose));
                            }
                            break;
                        case ENUM_COMMAND_CD10.GET_USART:
                                // The serial settings block, MBR_USART_NUM registers from
                                // MBR_USART_ADDRESS, passed on as signed shorts.
                                registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, CD10DataModel.MBR_USART_ADDRESS, CD10DataModel.MBR_USART_NUM);
                                for (int k = 0; k < CD10DataModel.MBR_USART_NUM; k++)
                                {
                                    var data = new DataUnion();
                                    data.SHORT16_0 = (short)registers[k];
                                    commRespose.data.Add(data);
                                }
                                commRespose.errorText = "读取成功";
                                commRespose.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        case (ENUM_COMMAND_CD10.SET_USART):
                            {
                                // Same pattern as SET_MODINFO: exactly MBR_USART_NUM items are
                                // read from request.data, and the write runs with timeouts of 1000
                                // that are restored afterwards.
                                ushort[] uregisters = new ushort[CD10DataModel.MBR_USART_NUM];
                                var items = request.data;
                                for (int i2 = 0; i2 < CD10DataModel.MBR_USART_NUM; i2++)
                                {
                                    var item = items[i2];
                                    uregisters[i2] = item.USHORT16_0;
                                }

                                ushort startAddress = CD10DataModel.MBR_USART_ADDRESS;

                                int saveWriteTimeout = master.Transport.WriteTimeout;
                                int saveReadTimeout = master.Transport.ReadTimeout;

                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;

                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, uregisters);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = saveWriteTimeout;
                                    master.Transport.ReadTimeout = saveReadTimeout;
                                }

                                commRespose.errorText = "设置成功";
                                commRespose.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commRespose));
                            }
                            break;
                        case (ENUM_COMMAND_CD10.GET_DACCALIB):
                            // The DAC calibration block, MBR_DACCALIBIDX_NUM registers from
                            // MBR_DACCALIBIDX_VLOT, copied out unsigned.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, CD10DataModel.MBR_DACCALIBIDX_VLOT, CD10DataModel.MBR_DACCALIBIDX_NUM);
                            for (int k = 0; k < CD10DataModel.MBR_DACCALIBIDX_NUM; k++)
                            {
                                var data = new DataUnion();
                                data.USHORT16_0 = registers[k];
                                commRespose.data.Add(data);
                            }
                            commRespose.errorText = "读取成功";
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        case (ENUM_COMMAND_CD10.SET_DACCALIB):
                            {
                                var items = request.data;
                                // Only the first item is used; any further items are ignored.
                                ushort uregisters = items[0].USHORT16_0;
                                // A single-register write at request.startReference, so the caller
                                // chooses which calibration register changes rather than a fixed
                                // address.
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, request.startReference, uregisters);
                            
                                commRespose.errorText = "设置成功";
                                commRespose.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commRespose));
                            }
                            break;
                        case (ENUM_COMMAND_CD10.GET_DACMODE):
                            // The DAC mode registers, MBR_DACMODE_NUM of them from MBR_DACMODE,
                            // copied out unsigned.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, CD10DataModel.MBR_DACMODE, CD10DataModel.MBR_DACMODE_NUM);
                            for (int k = 0; k < CD10DataModel.MBR_DACMODE_NUM; k++)
                            {
                                var data = new DataUnion();
                                data.USHORT16_0 = registers[k];
                                commRespose.data.Add(data);
                            }
                            commRespose.errorText = "读取成功";
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        case (ENUM_COMMAND_CD10.SET_DACMODE):
                            {
                                var items = request.data;
                                ushort uregisters = items[0].USHORT16_0;
                                // A single-register write to the fixed MBR_DACMODE address, using
                                // the first item only.
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, CD10DataModel.MBR_DACMODE, uregisters);
                             
                                commRespose.errorText = "设置成功";
                                commRespose.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commRespose));
                            }
                            break;

                        case (ENUM_COMMAND_CD10.GET_FACTORYRAWAD):
                            // The factory raw readings, MBR_FACTORYMEAS_NUM registers from
                            // MBR_FACTORYMEAS_MSFACTORYRAWAD, copied out unsigned.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, CD10DataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD, CD10DataModel.MBR_FACTORYMEAS_NUM);
                            for (int k = 0; k < CD10DataModel.MBR_FACTORYMEAS_NUM; k++)
                            {
                                var data = new DataUnion();
                                data.USHORT16_0 = registers[k];
                                commRespose.data.Add(data);
                            }
                            commRespose.errorText = "读取成功";
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        case (ENUM_COMMAND_CD10.GET_SENSORTYPE):
                            // A single holding register for the sensor type, passed on unsigned.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, CD10DataModel.MBR_SENSORDEF_SENSORTYPE,1);
                            for (int k = 0; k < 1; k++)
                            {
                                var data = new DataUnion();
                                data.USHORT16_0 = registers[k];
                                commRespose.data.Add(data);
                            }
                            commRespose.errorText = "读取成功";
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        case (ENUM_COMMAND_CD10.SET_SENSORTYPE):
                            {
                                // A one-register write at MBR_SENSORDEF_SENSORTYPE, filled from
                                // the request's items.
                                var uregisters = new ushort[1];
                                var items = request.data;
                                for (int i2 = 0; i2 < items.Count; i2++)
                                {
                                    var item = items[i2];
                                    uregisters[i2] = item.USHORT16_0;
                                }
                                ushort startAddress = CD10DataModel.MBR_SENSORDEF_SENSORTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, uregisters);

                                commRespose.errorText = "设置成功";
                                commRespose.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commRespose));
                            }
                            break;
                        case (ENUM_COMMAND_CD10.GET_OUTPUTTYPE):
                            // A single holding register for the output type, passed on unsigned.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, CD10DataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);
                            for (int k = 0; k < 1; k++)
                            {
                                var data = new DataUnion();
                                data.USHORT16_0 = registers[k];
                                commRespose.data.Add(data);
                            }
                            commRespose.errorText = "读取成功";
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        case (ENUM_COMMAND_CD10.SET_OUTPUTTYPE):
                            {
                                // A one-register write at MBR_SENSORDEF_OUTPUTTYPE, filled from
                                // the request's items.
                                var uregisters = new ushort[1];
                                var items = request.data;
                                for (int i2 = 0; i2 < items.Count; i2++)
                                {
                                    var item = items[i2];
                                    uregisters[i2] = item.USHORT16_0;
                                }
                                ushort startAddress = CD10DataModel.MBR_SENSORDEF_OUTPUTTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, uregisters);

                                commRespose.errorText = "设置成功";
                                commRespose.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commRespose));
                            }
                            break;
                        case (ENUM_COMMAND_CD10.GET_MSUPPERRANGE):
                            // A single holding register for the upper range, passed on unsigned.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, CD10DataModel.MBR_SENSORDEF_MSUPPERRANGE, 1);
                            for (int k = 0; k < 1; k++)
                            {
                                var data = new DataUnion();
                                data.USHORT16_0 = registers[k];
                                commRespose.data.Add(data);
                            }
                            commRespose.errorText = "读取成功";
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;
                        case (ENUM_COMMAND_CD10.SET_MSUPPERRANGE):
                            {
                                // A one-register write at MBR_SENSORDEF_MSUPPERRANGE, filled from
                                // the request's items.
                                var uregisters = new ushort[1];
                                var items = request.data;
                                for (int i2 = 0; i2 < items.Count; i2++)
                                {
                                    var item = items[i2];
                                    uregisters[i2] = item.USHORT16_0;
                                }
                                ushort startAddress = CD10DataModel.MBR_SENSORDEF_MSUPPERRANGE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startAddress, uregisters);

                                commRespose.errorText = "设置成功";
                                commRespose.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commRespose));
                            }
                            break;
                    }
                }
                catch (TimeoutException exp)
                {
                    // A timeout that reaches here keeps errorCode at -1 and appends the exception
                    // message to the failure text; the loop then moves on to the next request.
                    commRespose.errorText = "读取失败" + exp.Message;
                    OnMessageSend(this, new MessageEventArgs(commRespose));
                }
                catch (Exception exp)
                {
                    // Any other error, such as an index error from a short request.data, is
                    // reported the same way, so a single failing request does not end the loop.
                    commRespose.errorText = "读取失败" + exp.Message;                    
                    OnMessageSend(this, new MessageEventArgs(commRespose));
                }
            }
            }
            finally
            {
                // Reached when the loop ends through RequestStop or when an exception escapes it.
                sp.Close();
            }
        }

        /// <summary>
        /// Only sets the flag and returns at once. DoWork finishes the request in progress, leaves
        /// the loop and closes the port in its finally, and this method does not wait for that.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }

}
