/*
 * Runs a Modbus RTU master loop that serves two request lists shared with other threads: a
 * one-shot first-in-first-out list of user requests and a set of recurring poll requests, at most
 * one per command. DoWork opens the serial port from the stored parameters. On each pass it takes
 * the oldest user request if there is one, otherwise the next poll request in round-robin order,
 * and it sleeps briefly when both lists are empty. Each command selects a register block to read
 * or write, and read registers are wrapped in DataUnion items. Every handled outcome, success or
 * failure, goes out as a CommResponse through the MessageSend event on the thread running DoWork,
 * and RequestStop ends the loop after the current request, after which the port is closed.
 */
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.GUI.LWS10;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;
using Modbus.Device;

namespace Com.DrasaRen.SensorOneSet.GUI.LWS10
{
    /// <summary>
    /// Event payload that carries one CommResponse from the polling loop to MessageSend
    /// subscribers.
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        /// <summary>
        /// Filled by DoWork: command, errorCode (0 on success, -1 on failure), errorText, and for
        /// reads one DataUnion per register in data.
        /// </summary>
        public CommResponse commRespose; 

        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }
    }
    /// <summary>
    /// Owns the request lists and the serial Modbus master. The lists may be filled from any
    /// thread, while DoWork drains them on its own thread.
    /// </summary>
    public class CommSrviceLWS10
    {
        /// <summary>
        /// Supplies the port name, framing, timeout, retry count and slave address. It is read once
        /// when DoWork opens the port and again for the address on every request.
        /// </summary>
        private DeviceCommParams deviceCommParams = null;

        /// <summary>
        /// One-shot requests. DoWork removes each one as it takes it, so every request here is sent
        /// exactly once, in the order it was added.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Recurring poll requests. DoWork reads them by index and never removes them, so each one
        /// is sent again every time the round-robin comes back to it.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();
        public CommSrviceLWS10(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }


        /// <summary>
        /// Queues a request for a single send. Duplicates are allowed, so adding the same command
        /// twice sends it twice.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            // The lock is taken on the list's SyncRoot, the same object DoWork locks, so an add
            // cannot interleave with DoWork's read-and-remove of the first item.
            lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }

        /// <summary>
        /// Registers a command for repeated polling. If a request with the same command is already
        /// present, the new one is ignored, including any data or startReference it carries, so the
        /// first registration wins.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {
                // The duplicate check compares only the command field, under the same lock that
                // DoWork uses to index this list.
                IList l = listCommonRequest.Where(p => (p.command == commRequest.command)).ToList();
                if (l == null || l.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }

        /// <summary>
        /// Signature of MessageSend handlers. The sender is always this service instance.
        /// </summary>
        public delegate void MessageEventHandler(
           object sender, MessageEventArgs e);

        /// <summary>
        /// Raised once for every handled request, on the thread running DoWork, not on the UI
        /// thread. Windows Forms handlers must therefore marshal to the UI thread themselves before
        /// touching controls.
        /// </summary>
        public event MessageEventHandler MessageSend;

        /// <summary>
        /// Calls every subscriber with the response. With no subscribers, the response is simply
        /// dropped.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        }

        /// <summary>
        /// Set by RequestStop from another thread. It is volatile so that DoWork's loop sees the
        /// change without caching the old value.
        /// </summary>
        private volatile bool _shouldStop;

        public Thread sendthread;

        /// <summary>
        /// Blocks until RequestStop is called, so it is meant to run on its own thread. The port
        /// and the master exist only inside this call. A failure while opening the port is not
        /// caught here and leaves the method before the loop starts.
        /// </summary>
        public void DoWork()
        {
            SerialPort serialPort = null;
            serialPort = new SerialPort(deviceCommParams.commPort);
            serialPort.BaudRate = deviceCommParams.commBaudrate;
            serialPort.DataBits = deviceCommParams.commDatabits;
            serialPort.Parity = deviceCommParams.commParity;
            serialPort.StopBits = deviceCommParams.commStopbits;

            // Opening needs the port to be free. While this loop runs, it holds the port
            // exclusively until the Close at the end.
            serialPort.Open();
            try
            {
            // RTU framing over the opened port. Every register call below goes through this one
            // master, so requests are sent one at a time.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(serialPort);
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            master.Transport.Retries = deviceCommParams.commRetryCount;
            // With a Retries value of N, a request that gets no reply can be tried up to N more
            // times, with a 50 ms pause between tries, before the exception reaches the catch
            // blocks.
            master.Transport.WaitToRetryMilliseconds = 50;

            // Position of the next poll request. It wraps to 0 after the last item. For example,
            // with three poll requests and no user requests, the order sent is 0, 1, 2, 0, 1, and
            // so on.
            int commonRequestIndex = 0;
            while (!_shouldStop)
            {
                UInt16[] data = null;

                CommRequest commRequest = null;
                // User requests take priority: one is taken on every pass while any remain, so
                // polling pauses until the user list is empty.
                lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        commRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }
                if (commRequest == null)
                {
                    lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Read then advance under the lock. Items are only ever appended, so
                            // the index, which was reset below Count on the previous pass, still
                            // points at a valid item.
                            commRequest = listCommonRequest[commonRequestIndex++];
                            // The wrap is checked against the current Count. A request added at
                            // the end is therefore reached in the same cycle, without any reset.
                            if (commonRequestIndex >= listCommonRequest.Count)
                                commonRequestIndex = 0;
                        }
                    }
                }
                // Both lists are empty. The 10 ms sleep keeps the loop from spinning at full CPU
                // while it waits for work.
                if (commRequest == null)
                {
                    Thread.Sleep(10);
                    continue;
                }
                // Starts as a failure (-1). The code becomes 0 only after a register call returns,
                // so any exception leaves the -1 in place.
                CommResponse commResponse = new CommResponse();
                commResponse.command = commRequest.command;
                commResponse.errorCode = -1;
                try
                {
                    // A command that matches no case falls to the default branch, which raises no
                    // event, so the sender never hears about it.
                    switch ((ENUM_COMMAND_LWS10)commRequest.command)
                    {
                        case ENUM_COMMAND_LWS10.GET_MEASVALUE:

                            // Measurements come from input registers, unlike everything else in
                            // this switch, which uses holding registers.
                            data = master.ReadInputRegisters((byte)deviceCommParams.modbusAddress, LWS10DataModel.MBR_MEASVALUE_CHN0, LWS10DataModel.CHANNEL_TOTALNUM_SNRINPUT);
                            DataUnion cache2;
                            cache2 = new DataUnion();
                            for (int j = 0; j < LWS10DataModel.CHANNEL_TOTALNUM_SNRINPUT; j++)
                            {
                                cache2 = new DataUnion();
                                // Casting to short reads each register as signed. For example, raw
                                // 65535 becomes -1 and raw 32768 becomes -32768, so values below
                                // zero survive the trip.
                                cache2.SHORT16_0 = (short)data[j];
                                commResponse.data.Add(cache2);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_LWS10.GET_USERCONFIG:
                            // Reads the whole user-configuration block in one request, starting at
                            // REG_SNRUSRCFG_TEMPUNIT. The values are passed on unsigned.
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, LWS10DataModel.REG_SNRUSRCFG_TEMPUNIT, LWS10DataModel.REG_SNRUSRCFG_NUM);
                            DataUnion cache3;
                            cache3 = new DataUnion();
                            for (int j = 0; j < LWS10DataModel.REG_SNRUSRCFG_NUM; j++)
                            {
                                cache3 = new DataUnion();
                                cache3.USHORT16_0 = data[j];
                                commResponse.data.Add(cache3);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_LWS10.SET_USERCONFIG:
                            // The array is always the full block size. If the request carries
                            // fewer items, the rest stay 0 and are still written as zeros. More
                            // items than the block holds throw, and that is reported as an error
                            // before anything is sent.
                            UInt16[] writeUInt16Array0 = new UInt16[LWS10DataModel.REG_SNRUSRCFG_NUM];
                            IList<DataUnion> l0 = commRequest.data;
                            UInt16 SetUserConfigDataAddress0;
                            for (int i = 0; i < l0.Count; i++)
                            {
                                DataUnion a = l0[i];
                                writeUInt16Array0[i] = a.USHORT16_0;
                            }
                            SetUserConfigDataAddress0 = LWS10DataModel.REG_SNRUSRCFG_TEMPUNIT;
                            // One write covers the whole block, starting at the same register the
                            // GET_USERCONFIG read starts from, so a value read at position i goes
                            // back to the same register.
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, SetUserConfigDataAddress0, writeUInt16Array0);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_LWS10.GET_FACTORYRAWAD:
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, LWS10DataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD, LWS10DataModel.MBR_FACTORYMEAS_NUM);
                            DataUnion cache5;
                            cache5 = new DataUnion();
                            for (int j = 0; j < LWS10DataModel.MBR_FACTORYMEAS_NUM; j++)
                            {
                                cache5 = new DataUnion();
                                cache5.USHORT16_0 = data[j];
                                commResponse.data.Add(cache5);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_LWS10.GET_ENGCALIBAIR:
                            // Reads a single calibration register. The loop over one item keeps
                            // the same response shape as the multi-register reads.
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, LWS10DataModel.MBR_ENGCALIB_AIR, 1);
                            DataUnion cache6;
                            cache6 = new DataUnion();
                            for (int j = 0; j < 1; j++)
                            {
                                cache6 = new DataUnion();
                                cache6.USHORT16_0 = data[j];
                                commResponse.data.Add(cache6);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_LWS10.SET_ENGCALIBAIR:
                            // One-register write. Only the first data item is used, and an empty
                            // data list writes 0.
                            UInt16[] writeUInt16Array6 = new UInt16[1];
                            IList<DataUnion> l6 = commRequest.data;

                            UInt16 SetAddress6;
                            for (int i = 0; i < l6.Count; i++)
                            {
                                DataUnion a = l6[i];
                                writeUInt16Array6[i] = a.USHORT16_0;
                            }
                            SetAddress6 = LWS10DataModel.MBR_ENGCALIB_AIR;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, SetAddress6, writeUInt16Array6);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_LWS10.GET_ENGCALIBWATER:
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, LWS10DataModel.MBR_ENGCALIB_WATER, 1);
                            DataUnion cache7;
                            cache7 = new DataUnion();
                            for (int j = 0; j < 1; j++)
                            {
                                cache7 = new DataUnion();
                                cache7.USHORT16_0 = data[j];
                                commResponse.data.Add(cache7);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_LWS10.SET_ENGCALIBWATER:
                            UInt16[] writeUInt16Array7 = new UInt16[1];
                            IList<DataUnion> l7 = commRequest.data;
                            UInt16 SetAddress7;
                            for (int i = 0; i < l7.Count; i++)
                            {
                                DataUnion a = l7[i];
                                writeUInt16Array7[i] = a.USHORT16_0;
                            }
                            SetAddress7 = LWS10DataModel.MBR_ENGCALIB_WATER;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, SetAddress7, writeUInt16Array7);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_LWS10.GET_SENSORTYPE:
                            // Sensor type, output type and upper range each live in one register,
                            // read and written exactly like the calibration values above.
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, LWS10DataModel.MBR_SENSORDEF_SENSORTYPE, 1);
                            DataUnion cache8;
                            cache8 = new DataUnion();
                            for (int j = 0; j < 1; j++)
                            {
                                cache8 = new DataUnion();
                                cache8.USHORT16_0 = data[j];
                                commResponse.data.Add(cache8);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_LWS10.SET_SENSORTYPE:
                            UInt16[] writeUInt16Array8 = new UInt16[1];
                            IList<DataUnion> l8 = commRequest.data;
                            UInt16 SetAddress8;
                            for (int i = 0; i < l8.Count; i++)
                            {
                                DataUnion a = l8[i];
                                writeUInt16Array8[i] = a.USHORT16_0;
                            }
                            SetAddress8 = LWS10DataModel.MBR_SENSORDEF_SENSORTYPE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, SetAddress8, writeUInt16Array8);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_LWS10.GET_OUTPUTTYPE:
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, LWS10DataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);
                            DataUnion cache9;
                            cache9 = new DataUnion();
                            for (int j = 0; j < 1; j++)
                            {
                                cache9 = new DataUnion();
                                cache9.USHORT16_0 = data[j];
                                commResponse.data.Add(cache9);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_LWS10.SET_OUTPUTTYPE:
                            UInt16[] writeUInt16Array9 = new UInt16[1];
                            IList<DataUnion> l9 = commRequest.data;
                            UInt16 SetAddress9;
                            for (int i = 0; i < l9.Count; i++)
                            {
                                DataUnion a = l9[i];
                                writeUInt16Array9[i] = a.USHORT16_0;
                            }
                            SetAddress9 = LWS10DataModel.MBR_SENSORDEF_OUTPUTTYPE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, SetAddress9, writeUInt16Array9);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_LWS10.GET_MSUPPERRANGE:
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, LWS10DataModel.MBR_SENSORDEF_MSUPPERRANGE, 1);
                            DataUnion cache10;
                            cache10 = new DataUnion();
                            for (int j = 0; j < 1; j++)
                            {
                                cache10 = new DataUnion();
                                cache10.USHORT16_0 = data[j];
                                commResponse.data.Add(cache10);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_LWS10.SET_MSUPPERRANGE:
                            UInt16[] writeUInt16Array10 = new UInt16[1];
                            IList<DataUnion> l10 = commRequest.data;
                            UInt16 SetAddress10;
                            for (int i = 0; i < l10.Count; i++)
                            {
                                DataUnion a = l10[i];
                                writeUInt16Array10[i] = a.USHORT16_0;
                            }
                            SetAddress10 = LWS10DataModel.MBR_SENSORDEF_MSUPPERRANGE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, SetAddress10, writeUInt16Array10);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_LWS10.GET_USART:
                            // Serial settings are passed on as signed shorts, not unsigned like
                            // the configuration block.
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, LWS10DataModel.MBR_USART_ADDRESS, LWS10DataModel.MBR_USART_NUM);
                            for (int j = 0; j < LWS10DataModel.MBR_USART_NUM; j++)
                            {
                                DataUnion cache12;
                                cache12 = new DataUnion();
                                cache12.SHORT16_0 = (short)data[j];
                                commResponse.data.Add(cache12);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_LWS10.SET_USART:
                            // Unlike SET_USERCONFIG, this loop runs to the full block size, so the
                            // request must carry at least MBR_USART_NUM items. Fewer items throw
                            // before anything is sent, and that is reported as an error.
                            UInt16[] writeUInt16Array12 = new UInt16[LWS10DataModel.MBR_USART_NUM];
                            IList<DataUnion> l12 = commRequest.data;

                            UInt16 SetAddress12;

                            for (int i = 0; i < LWS10DataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion a = l12[i];
                                writeUInt16Array12[i] = a.USHORT16_0;
                            }
                            SetAddress12 = LWS10DataModel.MBR_USART_ADDRESS;
                            // Thêm cho modbus u3 nó bị lỗi.Sẽ bắt timeout không cần
                            int writeTimeout_temp = master.Transport.WriteTimeout;
                            int readTimeout_temp = master.Transport.ReadTimeout;
                            // For this write only, both transport timeouts are 1000 ms. The
                            // configured values saved just above are put back once the call
                            // returns or throws.
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, SetAddress12, writeUInt16Array12);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = writeTimeout_temp;
                                master.Transport.ReadTimeout = readTimeout_temp;
                            }
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_LWS10.GET_DEVICE_NAMEVERSION:
                            // Reads the name and version block in one request. The registers are
                            // passed on as signed shorts, one per register, with no text decoding
                            // here.
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, LWS10DataModel.MBR_DEVICE_MODULENAME1, LWS10DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            for (int j = 0; j < LWS10DataModel.MBR_DEVICE_NAMEVERSION_NUM; j++)
                            {
                                DataUnion cache13;
                                cache13 = new DataUnion();
                                cache13.SHORT16_0 = (short)data[j];
                                commResponse.data.Add(cache13);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_LWS10.GET_MODINFO:
                            // Module info is read as one block starting at MBR_D_MODINFO_YYYY.
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, LWS10DataModel.MBR_D_MODINFO_YYYY, LWS10DataModel.MBR_D_MODINFO_NUM);
                            for (int j = 0; j < LWS10DataModel.MBR_D_MODINFO_NUM; j++)
                            {
                                DataUnion cache14;
                                cache14 = new DataUnion();
                                cache14.SHORT16_0 = (short)data[j];
                                commResponse.data.Add(cache14);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_LWS10.SET_MODINFO:
                            // As with SET_USART, exactly MBR_D_MODINFO_NUM items are taken from
                            // the request, and fewer raise an error before the write.
                            UInt16[] writeUInt16Array14 = new UInt16[LWS10DataModel.MBR_D_MODINFO_NUM];
                            IList<DataUnion> l14 = commRequest.data;

                            UInt16 SetAddress14;

                            for (int i = 0; i < LWS10DataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion a = l14[i];
                                writeUInt16Array14[i] = a.USHORT16_0;
                            }

                            SetAddress14 = LWS10DataModel.MBR_D_MODINFO_YYYY;
                            // Thêm cho modbus u3 nó bị lỗi.Sẽ bắt timeout không cần
                            int writeTimeout_temp12 = master.Transport.WriteTimeout;
                            int readTimeout_temp12 = master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, SetAddress14, writeUInt16Array14);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = writeTimeout_temp12;
                                master.Transport.ReadTimeout = readTimeout_temp12;
                            }

                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_LWS10.SET_DEBUGENABLE_PASSWORD:
                            // The array holds the full password block. Missing items are written
                            // as 0, and extra items throw.
                            UInt16[] writeUInt16Arraydebug = new UInt16[LWS10DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                            IList<DataUnion> ldebug = commRequest.data;
                            UInt16 SetAddressdebug;
                            for (int i = 0; i < ldebug.Count; i++)
                            {
                                DataUnion a = ldebug[i];
                                writeUInt16Arraydebug[i] = a.USHORT16_0;
                            }
                            SetAddressdebug = LWS10DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, SetAddressdebug, writeUInt16Arraydebug);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_LWS10.GET_DACCALIB:
                            // Reads the DAC calibration block, with the values passed on unsigned.
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, LWS10DataModel.MBR_DACCALIBIDX_VLOT, LWS10DataModel.MBR_DACCALIBIDX_NUM);
                            DataUnion cache15;
                            cache15 = new DataUnion();
                            for (int j = 0; j < LWS10DataModel.MBR_DACCALIBIDX_NUM; j++)
                            {
                                cache15 = new DataUnion();
                                cache15.USHORT16_0 = data[j];
                                commResponse.data.Add(cache15);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_LWS10.SET_DACCALIB:
                            UInt16 SetAddress15;
                            IList<DataUnion> l15 = commRequest.data;
                            // Despite its name, SetAddress15 holds the value to write. The target
                            // register is taken from the request's startReference, so the caller
                            // picks which DAC calibration register changes.
                            SetAddress15 = l15[0].USHORT16_0;

                            // Uses a single-register write, unlike the multi-register writes
                            // above. The data list must not be empty.
                            master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, commRequest.startReference, SetAddress15);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_LWS10.GET_DACMODE:
                            data = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, LWS10DataModel.MBR_DACMODE, LWS10DataModel.MBR_DACMODE_NUM);
                            DataUnion cache16;
                            cache16 = new DataUnion();
                            for (int j = 0; j < LWS10DataModel.MBR_DACMODE_NUM; j++)
                            {
                                cache16 = new DataUnion();
                                cache16.USHORT16_0 = data[j];
                                commResponse.data.Add(cache16);
                            }
                            commResponse.errorText = Properties.Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_LWS10.SET_DACMODE:
                            UInt16 SetAddress16;
                            IList<DataUnion> l16 = commRequest.data;
                            // As in SET_DACCALIB, SetAddress16 holds the value, but here the
                            // register is fixed at MBR_DACMODE.
                            SetAddress16 = l16[0].USHORT16_0;

                            master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, LWS10DataModel.MBR_DACMODE, SetAddress16);
                            commResponse.errorText = Properties.Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Known commands without a case here end up in this branch too: nothing is
                        // sent and no response is raised.
                        default:
                            break;
                    }

                }
                catch (TimeoutException e)
                {
                    // Covers a device that is silent after all retries. The code stays -1, and the
                    // text is the exception message with a leading space.
                    commResponse.errorText = " " + e.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (Exception e)
                {
                    // Any other failure, such as a Modbus exception reply, a bad frame or a short
                    // data list, is reported the same way. A handler that throws inside
                    // MessageSend is also caught here and produces a second, failing response.
                    commResponse.errorText = " " + e.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                finally
                {

                }
            }

            }
            finally
            {
                // Runs once the loop exits through RequestStop or an exception, which frees the
                // port for the next DoWork call.
                serialPort.Close();
            }
        }

        /// <summary>
        /// Only sets the flag and returns at once. DoWork finishes its current request, including
        /// any retries, before it stops and closes the port.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
