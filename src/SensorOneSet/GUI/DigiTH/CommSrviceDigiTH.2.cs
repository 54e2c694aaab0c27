/*
 * Runs a worker loop that talks to a device over a serial port using Modbus RTU, serving queued
 * requests and reporting each outcome through an event. Callers on any thread add one-off user
 * requests or recurring common requests. DoWork, run on its own thread, opens the port and then
 * repeatedly takes the oldest user request, or else the next common request in round-robin order.
 * It turns the request's command into a register read or write and raises MessageSend with a
 * CommResponse. The two lists are shared with the worker under their SyncRoot locks, and
 * RequestStop sets a volatile flag that the loop checks before each request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using System.Threading;

using System.IO.Ports;

using Modbus.Device;
using Modbus.Data;
using Modbus.Message;
using Modbus.Utility;
using Modbus;

using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiTH
{
    /// <summary>
    /// MessageEventArgs class.
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        /// <summary>
        /// The response delivered to MessageSend handlers; it holds the command, errorCode,
        /// errorText and any register values read.
        /// </summary>
        public CommResponse commRespose;

        /// <summary>
        /// Wraps an already filled response; the same instance reaches every handler of the event.
        /// </summary>
        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }
    }

    /// <summary>
    /// CommSrvice class
    /// </summary>
    public class CommSrviceDigiTH
    {
        public Thread sendthread;
        /// <summary>
        /// Written by RequestStop from another thread and read by the worker at the top of each
        /// loop pass; volatile makes the worker see the new value without taking a lock.
        /// </summary>
        private volatile bool _shouldStop;

        /// <summary>
        /// Port settings, timeout and retry count are read once when DoWork starts, but
        /// modbusAddress is read again for every request.
        /// </summary>
        private DeviceCommParams deviceCommParams = null;

        /// <summary>
        /// One-shot FIFO queue: DoWork removes each entry as it takes it, and this list is always
        /// served before the common list.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Recurring requests that DoWork cycles through whenever no user request is waiting;
        /// DoWork never removes them, so each stays in rotation.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();

        /// <summary>
        /// CommSrvice Constructor
        /// </summary>
        public CommSrviceDigiTH(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// AddUserRequest function
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            // Locks the same SyncRoot object that DoWork locks, so adding never overlaps the
            // worker's take-and-remove step.
            lock (((ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }

        /// <summary>
        /// AddCommonRequest function
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((ICollection)listCommonRequest).SyncRoot)
            {
                // Looks for an existing entry with the same command value. If one exists, the new
                // request is dropped, so the first request's data and channel stay in use; for
                // example, a second GET_MEASVALUE request is ignored.
                IList existCommand = listCommonRequest.Where(p => p.command == commRequest.command ).ToList() as IList;
                if (existCommand == null || existCommand.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }

        /// <summary>
        /// delegate
        /// </summary>
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);

        public event MessageEventHandler MessageSend;
        /// <summary>
        /// Handlers run on the thread that calls this, which is the worker thread during DoWork, so
        /// a Windows Forms handler has to marshal to the UI thread before it touches controls.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        }

        /// <summary>
        /// Run Thread.
        /// </summary>
        public void DoWork()
        {
            SerialPort port = null;

            // Builds the port from the stored settings. Open is outside any try block, so an
            // unavailable or busy port throws straight out of DoWork before the loop starts.
            port = new SerialPort(deviceCommParams.commPort);
            port.BaudRate = deviceCommParams.commBaudrate;
            port.DataBits = deviceCommParams.commDatabits;
            port.Parity = deviceCommParams.commParity;
            port.StopBits = deviceCommParams.commStopbits;
            port.Open();

            // create modbus master
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(port);
            // The transport's timeout and retry count come from the settings, and each retry waits
            // a fixed 50 ms. A single failed request can therefore block the loop for roughly
            // (Retries + 1) times the timeout.
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            master.Transport.Retries = deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;
            // Round-robin cursor into the common list; it keeps its value across loop passes so
            // that each common request gets its turn.
            int commandListIndex = 0;

            while (!_shouldStop)
            {
                ushort[] ret = null;
                CommRequest commRequest = null;

                // User requests are checked first, so a steady stream of them holds back every
                // common request until the user queue is empty.
                lock (((ICollection)listUserRequest).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        commRequest = listUserRequest[0];
                        // Removing index 0 serves user requests in the order they were added.
                        listUserRequest.RemoveAt(0);
                    }
                }

                if (commRequest == null)
                {
                    lock (((ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Takes the entry at the cursor and then advances it, wrapping to 0 at
                            // the end. With three entries the order is 0, 1, 2, 0, 1 and so on.
                            // The common list only grows, so the cursor stays in range.
                            commRequest = listCommonRequest[commandListIndex++];
                            if (commandListIndex >= listCommonRequest.Count)
                            {
                                commandListIndex = 0;
                            }
                        }
                    }
                }

                if (commRequest == null)
                {
                    // Nothing is queued, so the loop sleeps 100 ms instead of spinning; this also
                    // limits how long a stop request waits while the loop is idle.
                    Thread.Sleep(100);
                    continue;
                }

                // A new response is made for each request, starting with errorCode -1. Only a case
                // that completes sets it to 0, so both catch paths report -1.
                CommResponse commRespose = new CommResponse();
                commRespose.command = commRequest.command;
                commRespose.errorCode = -1;
                try
                {
                    // The request's integer command is cast to the enum. A value that matches no
                    // case falls to default, and no response is raised for it.
                    switch ((ENUM_COMMAND_DigiTH)commRequest.command)
                    {
                        case ENUM_COMMAND_DigiTH.GET_MEASVALUE:
                            // Reads REG_MEAS_NUM consecutive input registers starting at
                            // REG_MEAS_TEMP. Each one is stored as a signed 16-bit value, so a raw
                            // 0xFFFF arrives as -1.
                            ret = master.ReadInputRegisters((byte)deviceCommParams.modbusAddress, DigiTHDataModel.REG_MEAS_TEMP, DigiTHDataModel.REG_MEAS_NUM);
                            DataUnion dataUnion_GET_MEASVALUE = new DataUnion();
                            for (int i = 0; i < DigiTHDataModel.REG_MEAS_NUM; i++)
                            {
                                // A new DataUnion is made for every register, so each item in the
                                // response list holds its own value.
                                dataUnion_GET_MEASVALUE = new DataUnion();
                                dataUnion_GET_MEASVALUE.SHORT16_0 = (short)ret[i];
                                commRespose.data.Add(dataUnion_GET_MEASVALUE);
                            }
                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_READ_SUCCESS;
                            commRespose.errorCode = 0;
                            // The event is raised inside the try block. An exception thrown by a
                            // handler is caught below and sends a second, failed response for the
                            // same command.
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;

                        case ENUM_COMMAND_DigiTH.GET_SENSORTYPE:
                            // Reads one holding register and keeps it as an unsigned value, so its
                            // full range from 0 to 65535 reaches the handler unchanged.
                            ret = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTHDataModel.MBR_SENSORDEF_SENSORTYPE, 1);
                            DataUnion dataUnion_GET_SENSORTYPE;
                            for (int i = 0; i < 1; i++)
                            {
                                dataUnion_GET_SENSORTYPE = new DataUnion();
                                dataUnion_GET_SENSORTYPE.USHORT16_0 = (ushort)ret[i];
                                commRespose.data.Add(dataUnion_GET_SENSORTYPE);
                            }
                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_READ_SUCCESS;
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;

                        case ENUM_COMMAND_DigiTH.SET_SENSORTYPE:
                            // The one-slot array limits the request to one value. An empty data
                            // list leaves the slot at 0 and writes 0. A second item overflows the
                            // array, and that exception is reported as a failed response.
                            ushort[] data_SET_SENSORTYPE = new ushort[1];
                            IList<DataUnion> listData_SET_SENSORTYPE = commRequest.data;
                            int cnt_SET_SENSORTYPE = 0;
                            foreach (var item in listData_SET_SENSORTYPE)
                            {
                                data_SET_SENSORTYPE[cnt_SET_SENSORTYPE++] = item.USHORT16_0;
                            }
                            ushort reg_SET_SENSORTYPE = DigiTHDataModel.MBR_SENSORDEF_SENSORTYPE;
                            // Writes the single value with a multiple-register write starting at
                            // the fixed sensor-type register.
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, reg_SET_SENSORTYPE, data_SET_SENSORTYPE);
                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_WRITE_SUCCESS;
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;

                        case ENUM_COMMAND_DigiTH.GET_OUTPUTTYPE:
                            // Works the same way as the sensor-type read, but on the output-type
                            // register.
                            ret = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTHDataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);
                            DataUnion dataUnion_OUTPUTTYPE;
                            for (int i = 0; i < 1; i++)
                            {
                                dataUnion_OUTPUTTYPE = new DataUnion();
                                dataUnion_OUTPUTTYPE.USHORT16_0 = (ushort)ret[i];
                                commRespose.data.Add(dataUnion_OUTPUTTYPE);
                            }
                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_READ_SUCCESS;
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;

                        case ENUM_COMMAND_DigiTH.SET_OUTPUTTYPE:
                            // Uses the same one-value rule as SET_SENSORTYPE, applied to the
                            // output-type register.
                            ushort[] data_SET_OUTPUTTYPE = new ushort[1];
                            IList<DataUnion> listData_SET_OUTPUTTYPE = commRequest.data;
                            int cnt_SET_OUTPUTTYPE = 0;
                            foreach (var item in listData_SET_OUTPUTTYPE)
                            {
                                data_SET_OUTPUTTYPE[cnt_SET_OUTPUTTYPE++] = item.USHORT16_0;
                            }
                            ushort reg_SET_OUTPUTTYPE = DigiTHDataModel.MBR_SENSORDEF_OUTPUTTYPE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, reg_SET_OUTPUTTYPE, data_SET_OUTPUTTYPE);
                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_WRITE_SUCCESS;
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;


                        case ENUM_COMMAND_DigiTH.GET_MSUPPERRANGE:
                            // Reads the one temperature-range register that this command's name
                            // refers to as the upper range.
                            ret = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTHDataModel.MBR_SENSORDEF_TEMPRANGE, 1);
                            DataUnion dataUnion_MSUPPERRANGE;
                            for (int i = 0; i < 1; i++)
                            {
                                dataUnion_MSUPPERRANGE = new DataUnion();
                                dataUnion_MSUPPERRANGE.USHORT16_0 = (ushort)ret[i];
                                commRespose.data.Add(dataUnion_MSUPPERRANGE);
                            }
                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_READ_SUCCESS;
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;

                        case ENUM_COMMAND_DigiTH.SET_MSUPPERRANGE:
                            // Takes one value and writes it back to the same range register that
                            // GET_MSUPPERRANGE reads.
                            ushort[] data_SET_MSUPPERRANGE = new ushort[1];
                            IList<DataUnion> listData_SET_MSUPPERRANGE = commRequest.data;
                            int cnt_SET_MSUPPERRANGE = 0;
                            foreach (var item in listData_SET_MSUPPERRANGE)
                            {
                                data_SET_MSUPPERRANGE[cnt_SET_MSUPPERRANGE++] = item.USHORT16_0;
                            }
                            ushort reg_SET_MSUPPERRANGE = DigiTHDataModel.MBR_SENSORDEF_TEMPRANGE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, reg_SET_MSUPPERRANGE, data_SET_MSUPPERRANGE);
                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_WRITE_SUCCESS;
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;

                        case ENUM_COMMAND_DigiTH.GET_USART:
                            // Reads the serial-settings block of MBR_USART_NUM registers as signed
                            // values, in register order starting at MBR_USART_ADDRESS.
                            ret = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTHDataModel.MBR_USART_ADDRESS, DigiTHDataModel.MBR_USART_NUM);
                            DataUnion dataUnion_GET_USART;
                            for (int i = 0; i < DigiTHDataModel.MBR_USART_NUM; i++)
                            {
                                dataUnion_GET_USART = new DataUnion();
                                dataUnion_GET_USART.SHORT16_0 = (short)ret[i];
                                commRespose.data.Add(dataUnion_GET_USART);
                            }
                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_READ_SUCCESS;
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;

                        case ENUM_COMMAND_DigiTH.SET_USART:
                            // Needs at least MBR_USART_NUM data items in register order. With
                            // fewer, the list indexer throws and the request is reported as
                            // failed. Extra items are ignored.
                            ushort[] data_SET_USART = new ushort[DigiTHDataModel.MBR_USART_NUM];
                            IList<DataUnion> listData_SET_USART = commRequest.data;
                            for (int i = 0; i < DigiTHDataModel.MBR_USART_NUM; i++)
                            {
                                data_SET_USART[i] = listData_SET_USART[i].USHORT16_0;
                            }
                            ushort reg_SET_USART = DigiTHDataModel.MBR_USART_ADDRESS;
                            // Saves the configured timeouts so they can be put back after this one
                            // write runs with 1000 ms timeouts.
                            int saveWriteTime_SET_USART = master.Transport.WriteTimeout;
                            int saveReadTime_SET_USART = master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, reg_SET_USART, data_SET_USART);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = saveWriteTime_SET_USART;
                                master.Transport.ReadTimeout = saveReadTime_SET_USART;
                            }
                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_WRITE_SUCCESS;
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;

                        case ENUM_COMMAND_DigiTH.GET_USARTADDRESSSWITCH:
                            // Reads the single switch register as a signed value without a loop,
                            // because the count here is fixed at one.
                            ret = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTHDataModel.MBR_USART_SWITCHADDRESS, 1);
                            DataUnion dataUnion_GET_USARTADDRESSSWITCH;
                            dataUnion_GET_USARTADDRESSSWITCH = new DataUnion();
                            dataUnion_GET_USARTADDRESSSWITCH.SHORT16_0 = (short)ret[0];
                            commRespose.data.Add(dataUnion_GET_USARTADDRESSSWITCH);
                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_READ_SUCCESS;
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;

                        case ENUM_COMMAND_DigiTH.GET_DEVICE_NAMEVERSION:
                            // Reads MBR_DEVICE_NAMEVERSION_NUM registers starting at
                            // MBR_DEVICE_MODULENAME1 and passes each one on as a signed 16-bit
                            // value for the handler to decode.
                            ret = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTHDataModel.MBR_DEVICE_MODULENAME1, DigiTHDataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            DataUnion dataUnion_GET_DEVICE_NAMEVERSION;
                            for (int i = 0; i < DigiTHDataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                            {
                                dataUnion_GET_DEVICE_NAMEVERSION = new DataUnion();
                                dataUnion_GET_DEVICE_NAMEVERSION.SHORT16_0 = (short)ret[i];
                                commRespose.data.Add(dataUnion_GET_DEVICE_NAMEVERSION);
                            }
                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_READ_SUCCESS;
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;

                        case ENUM_COMMAND_DigiTH.GET_MODINFO:
                            // Reads the MBR_D_MODINFO_NUM registers starting at
                            // MBR_D_MODINFO_YYYY, keeping them in register order as signed values.
                            ret = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTHDataModel.MBR_D_MODINFO_YYYY, DigiTHDataModel.MBR_D_MODINFO_NUM);
                            DataUnion dataUnion_GET_D_MODINFO;
                            for (int i = 0; i < DigiTHDataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                dataUnion_GET_D_MODINFO = new DataUnion();
                                dataUnion_GET_D_MODINFO.SHORT16_0 = (short)ret[i];
                                commRespose.data.Add(dataUnion_GET_D_MODINFO);
                            }
                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_READ_SUCCESS;
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;

                        case ENUM_COMMAND_DigiTH.SET_MODINFO:
                            // Follows the same rules as SET_USART: it needs at least
                            // MBR_D_MODINFO_NUM items and ignores any extra ones.
                            ushort[] data_SET_D_MODINFO = new ushort[DigiTHDataModel.MBR_D_MODINFO_NUM];
                            IList<DataUnion> listData_SET_D_MODINFO = commRequest.data;
                            for (int i = 0; i < DigiTHDataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                data_SET_D_MODINFO[i] = listData_SET_D_MODINFO[i].USHORT16_0;
                            }
                            ushort reg_SET_MODINFO = DigiTHDataModel.MBR_D_MODINFO_YYYY;
                            int saveWriteTime_SET_MODINFO = master.Transport.WriteTimeout;
                            int saveReadTime_SET_MODINFO = master.Transport.ReadTimeout;
                            // The write runs with 1000 ms timeouts, and the finally below restores
                            // the saved values whether or not the write succeeds.
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, reg_SET_MODINFO, data_SET_D_MODINFO);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = saveWriteTime_SET_MODINFO;
                                master.Transport.ReadTimeout = saveReadTime_SET_MODINFO;
                            }
                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_WRITE_SUCCESS;
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;

                        case ENUM_COMMAND_DigiTH.GET_DACCALIB:
                            // Reads MBR_DACCALIBIDX_NUM unsigned registers starting at
                            // MBR_DACCALIBIDX_VLOT.
                            ret = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTHDataModel.MBR_DACCALIBIDX_VLOT, DigiTHDataModel.MBR_DACCALIBIDX_NUM);
                            DataUnion dataUnion_GET_DAC_CALIB;
                            for (int i = 0; i < DigiTHDataModel.MBR_DACCALIBIDX_NUM; i++)
                            {
                                dataUnion_GET_DAC_CALIB = new DataUnion();
                                dataUnion_GET_DAC_CALIB.USHORT16_0 = (ushort)ret[i];
                                commRespose.data.Add(dataUnion_GET_DAC_CALIB);
                            }
                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_READ_SUCCESS;
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;

                        case ENUM_COMMAND_DigiTH.SET_DACCALIB:
                            ushort data_SET_DAC_CALIB;
                            IList<DataUnion> listData_SET_DAC_CALIB = commRequest.data;
                            data_SET_DAC_CALIB = listData_SET_DAC_CALIB[0].USHORT16_0;
                            // Unlike the other writes, the target register comes from the
                            // request's startReference, so one command can address any calibration
                            // register. Only the first data item is used, and an empty list
                            // throws.
                            master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, commRequest.startReference, data_SET_DAC_CALIB);
                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_WRITE_SUCCESS;
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;

                        case ENUM_COMMAND_DigiTH.GET_DACMODE:
                            // Reads MBR_DACMODE_NUM registers starting at the DAC mode register
                            // and keeps them as unsigned values.
                            ret = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTHDataModel.MBR_DACMODE, DigiTHDataModel.MBR_DACMODE_NUM);
                            DataUnion dataUnion_GET_DAC_MODE;
                            for (int i = 0; i < DigiTHDataModel.MBR_DACMODE_NUM; i++)
                            {
                                dataUnion_GET_DAC_MODE = new DataUnion();
                                dataUnion_GET_DAC_MODE.USHORT16_0 = (ushort)ret[i];
                                commRespose.data.Add(dataUnion_GET_DAC_MODE);
                            }
                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_READ_SUCCESS;
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;

                        case ENUM_COMMAND_DigiTH.SET_DACMODE:
                            ushort data_SET_DAC_MODE;
                            IList<DataUnion> listData_SET_DAC_MODE = commRequest.data;
                            data_SET_DAC_MODE = listData_SET_DAC_MODE[0].USHORT16_0;
                            // Writes the first data item to the fixed DAC mode register with a
                            // single-register write.
                            master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, DigiTHDataModel.MBR_DACMODE, data_SET_DAC_MODE);
                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_WRITE_SUCCESS;
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;

                        case ENUM_COMMAND_DigiTH.GET_AQPARAMTYPE:
                            // Reads MBR_AQPARAMTYPE_NUM consecutive registers, one for each
                            // channel, starting at MBR_AQPARAMTYPE0.
                            ret = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiTHDataModel.MBR_AQPARAMTYPE0, DigiTHDataModel.MBR_AQPARAMTYPE_NUM);
                            DataUnion dataUnion_GET_AQPARAMTYPE;
                            for (int i = 0; i < DigiTHDataModel.MBR_AQPARAMTYPE_NUM; i++)
                            {
                                dataUnion_GET_AQPARAMTYPE = new DataUnion();
                                dataUnion_GET_AQPARAMTYPE.USHORT16_0 = (ushort)ret[i];
                                commRespose.data.Add(dataUnion_GET_AQPARAMTYPE);
                            }
                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_READ_SUCCESS;
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;

                        case ENUM_COMMAND_DigiTH.SET_AQPARAMTYPE:
                            ushort[] data_SET_AQPARAMTYPE = new ushort[1];
                            IList<DataUnion> listData_SET_AQPARAMTYPE = commRequest.data;
                            int cnt_SET_AQPARAMTYPE = 0;
                            foreach (var item in listData_SET_AQPARAMTYPE)
                            {
                                data_SET_AQPARAMTYPE[cnt_SET_AQPARAMTYPE++] = item.USHORT16_0;
                            }
                            ushort offsetAqParamType = (ushort)commRequest.channel;
                            // The target register is the channel's offset from MBR_AQPARAMTYPE0;
                            // for example, channel 2 writes MBR_AQPARAMTYPE0 + 2. Only
                            // data_SET_AQPARAMTYPE[0] is sent.
                            ushort reg_SET_AQPARAMTYPE = (ushort)(DigiTHDataModel.MBR_AQPARAMTYPE0 + offsetAqParamType);
                            master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, reg_SET_AQPARAMTYPE, data_SET_AQPARAMTYPE[0]);
                            commRespose.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_WRITE_SUCCESS;
                            commRespose.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commRespose));
                            break;

                        default:
                            // For an unhandled command nothing is sent to the device and no event
                            // is raised, so a caller waiting for a response gets none.
                            break;
                    }
                }
                catch (TimeoutException ex)
                {
                    // Timeouts are reported with errorCode still at -1 and the exception message,
                    // preceded by a space, as errorText. The loop then goes on to the next
                    // request.
                    commRespose.errorText = " " + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(commRespose));
                }
                catch (Exception ex)
                {
                    // Catches every other failure, including device exception replies and errors
                    // from request data that is too short or too long, and reports it in the same
                    // way as a timeout.
                    commRespose.errorText = " " + ex.Message;
                    OnMessageSend(this, new MessageEventArgs(commRespose));
                }
                finally
                {
                }
            }
            // Runs once the loop sees the stop flag; the port stays open for as long as requests
            // are being served.
            port.Close();
        }

        /// <summary>
        /// Only sets the flag and returns at once. The worker finishes the request in progress,
        /// including any retries, or its current 100 ms sleep, before it leaves the loop.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
