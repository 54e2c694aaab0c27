/*
 * Runs a Modbus RTU master over one serial port that polls a gas sensor and writes settings to it,
 * reporting each outcome through an event. Callers queue work from other threads: one-shot user
 * requests go to a FIFO list, and periodic requests go to a second list that is cycled
 * round-robin. DoWork opens the port and loops. Each pass it takes the oldest user request if one
 * is waiting, otherwise the next periodic one, maps its command to a fixed register block, and
 * reads or writes that block. It then raises MessageSend with a CommResponse carrying the command,
 * any register values and an error code. RequestStop sets a volatile flag that ends the loop after
 * the current request, and the port is then closed.
 */
using Modbus.Device;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiGasCDF
{
    /// <summary>
    /// Both request lists are shared between the caller threads and the thread running DoWork, so
    /// every access goes through a lock on the list itself.
    /// </summary>
    public class CommSrviceDigiGasCDF
    {
        public Thread sendthread;

        /// <summary>
        /// Volatile, so the loop in DoWork sees the value written by RequestStop from another
        /// thread rather than a cached copy.
        /// </summary>
        private volatile bool _shouldStop;
        /// <summary>
        /// Supplies the port name, framing, timeouts, retry count and slave address. It is read
        /// only when DoWork starts, apart from modbusAddress, which is read on every request.
        /// </summary>
        private DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// One-shot requests. DoWork removes them from the front, so they run once each in the
        /// order they were added, and always ahead of any periodic request.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Periodic requests. They are never removed here, so each one is sent again on every round
        /// of the cycle in DoWork.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();

        /// <summary>
        /// Only stores the parameters. No port is opened until DoWork runs.
        /// </summary>
        public CommSrviceDigiGasCDF(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// Can be called from any thread. The request is served on the next pass of the loop that
        /// finds no earlier user request waiting.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            lock (listUserRequest)
            {
                listUserRequest.Add(commRequest);
            }
        }

        /// <summary>
        /// Adds a periodic request unless one with the same command is already in the list. The
        /// check compares only the command, so a second request with the same command but different
        /// data is silently dropped. For example, adding two requests for GET_MSV leaves one entry.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (listCommonRequest)
            {
                var x = listCommonRequest.Where(p => p.command == commRequest.command).ToList();
                // Where never returns null, so only the Count test decides here.
                if (x == null || x.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }

        public delegate void MessageEventHandler(object sender, MessageEventArgs e);

        public event MessageEventHandler MessageSend;

        /// <summary>
        /// Invokes the handlers synchronously on the calling thread, which for every call below is
        /// the thread running DoWork. Handlers that touch Windows Forms controls have to marshal to
        /// the UI thread, and a slow handler delays the next serial request.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            MessageSend?.Invoke(sender, e);
        }

        /// <summary>
        /// Blocks until RequestStop is called, so it is meant to run on its own thread. Each pass
        /// serves exactly one request, and there is no delay between passes, so the polling rate is
        /// set by the serial round trip and the timeouts.
        /// </summary>
        public void DoWork()
        {
            SerialPort serialPort = null;
            {
                // The port settings come from deviceCommParams as they were at this moment. Later
                // changes to that object do not affect the open port.
                serialPort = new SerialPort(deviceCommParams.commPort);
                serialPort.BaudRate = deviceCommParams.commBaudrate;
                serialPort.DataBits = deviceCommParams.commDatabits;
                serialPort.Parity = deviceCommParams.commParity;
                serialPort.StopBits = deviceCommParams.commStopbits;

                // Open is outside any try block, so a missing or busy port throws out of DoWork
                // before the loop starts.
                serialPort.Open();
                try
                {
                // RTU framing over the open port. The master and the port are used only by this
                // thread from here on.
                IModbusSerialMaster modbusMaster = ModbusSerialMaster.CreateRtu(serialPort);
                modbusMaster.Transport.ReadTimeout = deviceCommParams.commTimeout;
                // A failed exchange is attempted again after a 50 ms pause, so one unresponsive
                // request can hold the loop for several ReadTimeout periods before it reaches the
                // catch blocks.
                modbusMaster.Transport.Retries = deviceCommParams.commRetryCount;
                modbusMaster.Transport.WaitToRetryMilliseconds = 50;

                // Round-robin position in listCommonRequest. It persists across passes and only
                // advances when a periodic request is actually taken.
                int i = 0;
                while (!_shouldStop)
                {
                    ushort[] holdingRegisters = null;
                    CommRequest commRequest = null;
                    // The lock is held only to take the item, not during the serial exchange, so
                    // callers can keep adding requests while a request is in progress.
                    lock (listUserRequest)
                    {
                        if (listUserRequest.Count > 0)
                        {
                            commRequest = listUserRequest[0];
                            listUserRequest.RemoveAt(0);
                        }
                    }
                    if (commRequest == null)
                    {
                        lock (listCommonRequest)
                        {
                            if (listCommonRequest.Count > 0)
                            {
                                // Takes the current entry and advances. With three periodic
                                // requests, i goes 0, 1, 2 and then wraps to 0, so each one is
                                // read once per round. Pending user requests are served in between
                                // without moving i.
                                commRequest = listCommonRequest[i++];
                                if (i >= listCommonRequest.Count)
                                {
                                    i = 0;
                                }
                            }
                        }
                    }

                    if (commRequest == null)
                    {
                        Thread.Sleep(10);
                        continue;
                    }

                    // A fresh response per pass. Its data list starts empty and receives one
                    // DataUnion per register read.
                    var commResponse = new CommResponse();
                    commResponse.command = commRequest.command;
                    // Stays -1 when an exception is caught or when the command matches no case. In
                    // the no-match case no event is raised at all, and the request is simply
                    // consumed.
                    commResponse.errorCode = -1;
                    try
                    {
                        // Every case uses the same pattern. It reads a fixed register block and
                        // copies each register into its own DataUnion, or it packs the request
                        // data into a ushort array and writes it with one multiple-register write.
                        // Then it sets errorCode 0 and raises MessageSend.
                        switch ((ENUM_COMMAND_DigiGasCDF)commRequest.command)
                        {
                            // Measurement
                            case ENUM_COMMAND_DigiGasCDF.GET_MSV:
                                // The slave address is cast to byte because the Modbus address
                                // field is one byte. The start register and count come from
                                // DigiGasCDFDataModel.
                                holdingRegisters = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiGasCDFDataModel.REG_MEAS_CO2PPM_NOCALIB, DigiGasCDFDataModel.REG_MEAS_NUM_NOCALIB);
                                var dataUnion = new DataUnion();
                                // Measurement registers are stored in SHORT16_0 as signed values,
                                // so a raw 0xFFFF reaches the receiver as -1.
                                for (int ia = 0; ia < DigiGasCDFDataModel.REG_MEAS_NUM_NOCALIB; ia++)
                                {
                                    dataUnion = new DataUnion();
                                    dataUnion.SHORT16_0 = (short)holdingRegisters[ia];
                                    commResponse.data.Add(dataUnion);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            // Same layout as GET_MSV, but it reads the REG_MEAS_CO2PPM block of
                            // REG_MEAS_NUM registers instead of the uncalibrated block.
                            case ENUM_COMMAND_DigiGasCDF.GET_MSV_CALIBED:
                                holdingRegisters = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiGasCDFDataModel.REG_MEAS_CO2PPM, DigiGasCDFDataModel.REG_MEAS_NUM);
                                var dataUnion1 = new DataUnion();
                                for (int ia = 0; ia < DigiGasCDFDataModel.REG_MEAS_NUM; ia++)
                                {
                                    dataUnion1 = new DataUnion();
                                    dataUnion1.SHORT16_0 = (short)holdingRegisters[ia];
                                    commResponse.data.Add(dataUnion1);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            // Sensor Config
                            case ENUM_COMMAND_DigiGasCDF.GET_SENSORUSERCONFIG:
                                // Configuration registers, unlike the measurements, are kept
                                // unsigned in USHORT16_0. Receivers read them back from that
                                // field.
                                holdingRegisters = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiGasCDFDataModel.REG_USERCONFIG_TEMPUNIT, DigiGasCDFDataModel.REG_USERCONFIG_NUM);
                                var dataUnion2 = new DataUnion();
                                for (int ia = 0; ia < DigiGasCDFDataModel.REG_USERCONFIG_NUM; ia++)
                                {
                                    dataUnion2 = new DataUnion();
                                    dataUnion2.USHORT16_0 = holdingRegisters[ia];
                                    commResponse.data.Add(dataUnion2);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_DigiGasCDF.SET_SENSORUSERCONFIG:
                                // The array has exactly the block size. Extra items in
                                // commRequest.data throw IndexOutOfRangeException, which is caught
                                // below and reported. Fewer items leave the remaining registers
                                // written as 0.
                                var vParams = new ushort[DigiGasCDFDataModel.REG_USERCONFIG_NUM];
                                var index = 0;
                                foreach (var dataUnionUci in commRequest.data)
                                {
                                    vParams[index++] = dataUnionUci.USHORT16_0;
                                }
                                var addressBase3 = DigiGasCDFDataModel.REG_USERCONFIG_TEMPUNIT;
                                // The whole user-config block is written in one request starting
                                // at REG_USERCONFIG_TEMPUNIT, so the request data must be in
                                // register order.
                                modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, addressBase3, vParams);

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            // Both commands read the same factory block. The response keeps the
                            // request's command, so the receiver can tell which of the two was
                            // asked for.
                            case ENUM_COMMAND_DigiGasCDF.GET_SENSORFACTORYCONFIG:
                            case ENUM_COMMAND_DigiGasCDF.GET_SENSORFACTORYCONFIG_GASOFSETINTERNAL:
                                holdingRegisters = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiGasCDFDataModel.MBR_FACTORYCONFIG_SENSORTYPE, DigiGasCDFDataModel.MBR_FACTORYCONFIG_NUM);
                                var dataUnion3 = new DataUnion();
                                for (int ia = 0; ia < DigiGasCDFDataModel.MBR_FACTORYCONFIG_NUM; ia++)
                                {
                                    dataUnion3 = new DataUnion();
                                    dataUnion3.USHORT16_0 = holdingRegisters[ia];
                                    commResponse.data.Add(dataUnion3);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_DigiGasCDF.SET_SENSORFACTORYCONFIG:
                                // Same packing rule as the user-config write: exactly
                                // MBR_FACTORYCONFIG_NUM registers, with missing trailing values
                                // sent as 0.
                                var vParams1 = new ushort[DigiGasCDFDataModel.MBR_FACTORYCONFIG_NUM];
                                var index1 = 0;
                                foreach (var dataUnionUci in commRequest.data)
                                {
                                    vParams1[index1++] = dataUnionUci.USHORT16_0;
                                }
                                var addressBase4 = DigiGasCDFDataModel.MBR_FACTORYCONFIG_SENSORTYPE;
                                modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, addressBase4, vParams1);

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            // Calibration
                            case ENUM_COMMAND_DigiGasCDF.GET_AUTOCALIB:
                                // Reads the automatic-calibration registers, kept unsigned, one
                                // DataUnion per register.
                                holdingRegisters = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiGasCDFDataModel.REG_CO2CALIB_AUTOCLIBRATION, DigiGasCDFDataModel.REG_CO2CALIB_AUTOCLIBRATION_NUM);
                                var dataUnion4 = new DataUnion();
                                for (int ia = 0; ia < DigiGasCDFDataModel.REG_CO2CALIB_AUTOCLIBRATION_NUM; ia++)
                                {
                                    dataUnion4 = new DataUnion();
                                    dataUnion4.USHORT16_0 = holdingRegisters[ia];
                                    commResponse.data.Add(dataUnion4);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_DigiGasCDF.SET_AUTOCALIB:
                                // Packs the request data into REG_CO2CALIB_AUTOCLIBRATION_NUM
                                // registers in list order, with any missing trailing values sent
                                // as 0.
                                var vParams8 = new ushort[DigiGasCDFDataModel.REG_CO2CALIB_AUTOCLIBRATION_NUM];
                                var index8 = 0;
                                foreach (var dataUnionUci in commRequest.data)
                                {
                                    vParams8[index8++] = dataUnionUci.USHORT16_0;
                                }
                                var addressBase8 = DigiGasCDFDataModel.REG_CO2CALIB_AUTOCLIBRATION;
                                modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, addressBase8, vParams8);

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_DigiGasCDF.GET_FORCECALIB:
                                // Reads the forced-calibration block starting at
                                // REG_CO2CALIB_FORCECLIBRATION.
                                holdingRegisters = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiGasCDFDataModel.REG_CO2CALIB_FORCECLIBRATION, DigiGasCDFDataModel.REG_CO2CALIB_FORCECLIBRATION_NUM);
                                var dataUnion5 = new DataUnion();
                                for (int ia = 0; ia < DigiGasCDFDataModel.REG_CO2CALIB_FORCECLIBRATION_NUM; ia++)
                                {
                                    dataUnion5 = new DataUnion();
                                    dataUnion5.USHORT16_0 = holdingRegisters[ia];
                                    commResponse.data.Add(dataUnion5);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_DigiGasCDF.SET_FORCECALIB:
                                // Packs the forced-calibration values in list order. More than
                                // REG_CO2CALIB_FORCECLIBRATION_NUM items throws and is reported
                                // through the catch blocks.
                                var vParams9 = new ushort[DigiGasCDFDataModel.REG_CO2CALIB_FORCECLIBRATION_NUM];
                                var index9 = 0;
                                foreach (var dataUnionUci in commRequest.data)
                                {
                                    vParams9[index9++] = dataUnionUci.USHORT16_0;
                                }
                                var addressBase9 = DigiGasCDFDataModel.REG_CO2CALIB_FORCECLIBRATION;
                                // Sets a 5000 ms write timeout on the shared transport. This value
                                // is not restored afterwards, so it also applies to every later
                                // request on this master.
                                modbusMaster.Transport.WriteTimeout = 5000;
                                modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, addressBase9, vParams9);

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_DigiGasCDF.GET_GASTYPE:
                                // Reads the gas-type registers and stores them unsigned.
                                holdingRegisters = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiGasCDFDataModel.REG_CO2CALIB_GASTYPE, DigiGasCDFDataModel.REG_CO2CALIB_GASTYPE_NUM);
                                var dataUnion6 = new DataUnion();
                                for (int ia = 0; ia < DigiGasCDFDataModel.REG_CO2CALIB_GASTYPE_NUM; ia++)
                                {
                                    dataUnion6 = new DataUnion();
                                    dataUnion6.USHORT16_0 = holdingRegisters[ia];
                                    commResponse.data.Add(dataUnion6);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_DigiGasCDF.SET_GASTYPE:
                                var vParams10 = new ushort[DigiGasCDFDataModel.REG_CO2CALIB_GASTYPE_NUM];
                                var index10 = 0;
                                foreach (var dataUnionUci in commRequest.data)
                                {
                                    vParams10[index10++] = dataUnionUci.USHORT16_0;
                                }
                                var addressBase10 = DigiGasCDFDataModel.REG_CO2CALIB_GASTYPE;
                                // Same 5000 ms write timeout as the forced calibration, left in
                                // place after the write.
                                modbusMaster.Transport.WriteTimeout = 5000;
                                modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, addressBase10, vParams10);

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_DigiGasCDF.GET_FILTERTYPE:
                                // Reads the filter-type registers and stores them unsigned.
                                holdingRegisters = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiGasCDFDataModel.REG_CO2CALIB_FILTERTYPE, DigiGasCDFDataModel.REG_CO2CALIB_FILTERTYPE_NUM);
                                var dataUnion7 = new DataUnion();
                                for (int ia = 0; ia < DigiGasCDFDataModel.REG_CO2CALIB_FILTERTYPE_NUM; ia++)
                                {
                                    dataUnion7 = new DataUnion();
                                    dataUnion7.USHORT16_0 = holdingRegisters[ia];
                                    commResponse.data.Add(dataUnion7);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_DigiGasCDF.SET_FILTERTYPE:
                                var vParams11 = new ushort[DigiGasCDFDataModel.REG_CO2CALIB_FILTERTYPE_NUM];
                                var index11 = 0;
                                foreach (var dataUnionUci in commRequest.data)
                                {
                                    vParams11[index11++] = dataUnionUci.USHORT16_0;
                                }
                                var addressBase11 = DigiGasCDFDataModel.REG_CO2CALIB_FILTERTYPE;
                                // Same 5000 ms write timeout as the gas-type write, left in place
                                // after the write.
                                modbusMaster.Transport.WriteTimeout = 5000;
                                modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, addressBase11, vParams11);

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            // Asynchronous operation
                            case ENUM_COMMAND_DigiGasCDF.GET_ASYNCOP_SELFTEST:
                                // Reads the self-test block. It is polled like any other request,
                                // so repeated reads follow whatever the device reports there.
                                holdingRegisters = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiGasCDFDataModel.REG_SELFTEST, DigiGasCDFDataModel.REG_SELFTEST_NUM);
                                var dataUnion8 = new DataUnion();
                                for (int ia = 0; ia < DigiGasCDFDataModel.REG_SELFTEST_NUM; ia++)
                                {
                                    dataUnion8 = new DataUnion();
                                    dataUnion8.USHORT16_0 = holdingRegisters[ia];
                                    commResponse.data.Add(dataUnion8);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_DigiGasCDF.SET_ASYNCOP_SELFTEST:
                                // Writes the self-test block from the request data in list order,
                                // with missing trailing values sent as 0.
                                var vParams14 = new ushort[DigiGasCDFDataModel.REG_SELFTEST_NUM];
                                var index14 = 0;
                                foreach (var dataUnionUci in commRequest.data)
                                {
                                    vParams14[index14++] = dataUnionUci.USHORT16_0;
                                }
                                var addressBase14 = DigiGasCDFDataModel.REG_SELFTEST;
                                modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, addressBase14, vParams14);

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_DigiGasCDF.GET_ASYNCOP_RESULT:
                                // The result block starts at the auto-calibration result register
                                // and spans REG_CO2CALIB_RESULT_NUM registers. One read therefore
                                // returns every result covered by that range.
                                holdingRegisters = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiGasCDFDataModel.REG_CO2CALIB_AUTOCLIBRATION_RESULT, DigiGasCDFDataModel.REG_CO2CALIB_RESULT_NUM);
                                var dataUnion13 = new DataUnion();
                                for (int ia = 0; ia < DigiGasCDFDataModel.REG_CO2CALIB_RESULT_NUM; ia++)
                                {
                                    dataUnion13 = new DataUnion();
                                    dataUnion13.USHORT16_0 = holdingRegisters[ia];
                                    commResponse.data.Add(dataUnion13);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_DigiGasCDF.GET_USART:
                                // Port settings are stored signed in SHORT16_0, like the device
                                // name, tag and module info below, although the matching writes
                                // take USHORT16_0. The bit pattern is the same either way.
                                holdingRegisters = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiGasCDFDataModel.MBR_USART_ADDRESS, DigiGasCDFDataModel.MBR_USART_NUM);
                                for (int ia = 0; ia < DigiGasCDFDataModel.MBR_USART_NUM; ia++)
                                {
                                    var dataUnion15 = new DataUnion();
                                    dataUnion15.SHORT16_0 = (short)holdingRegisters[ia];
                                    commResponse.data.Add(dataUnion15);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_DigiGasCDF.SET_USART:
                                var vParams12 = new ushort[DigiGasCDFDataModel.MBR_USART_NUM];
                                // Indexes commRequest.data directly, so the request must carry at
                                // least MBR_USART_NUM items. A shorter list throws
                                // ArgumentOutOfRangeException, which is caught below, and extra
                                // items are ignored.
                                for (int ia = 0; ia < DigiGasCDFDataModel.MBR_USART_NUM; ia++)
                                {
                                    vParams12[ia] = commRequest.data[ia].USHORT16_0;
                                }
                                var addressBase13 = DigiGasCDFDataModel.MBR_USART_ADDRESS;
                                // Saves both timeouts so they can be put back once the write is
                                // done.
                                var writeTimeout13 = modbusMaster.Transport.WriteTimeout;
                                var readTimeout13 = modbusMaster.Transport.ReadTimeout;
                                // Shortens both timeouts to 1000 ms for this single write, so a
                                // device that does not answer fails after about a second per
                                // attempt.
                                modbusMaster.Transport.WriteTimeout = 1000;
                                modbusMaster.Transport.ReadTimeout = 1000;
                                try
                                {
                                    modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, addressBase13, vParams12);
                                }
                                finally
                                {
                                    // Restores the saved timeouts, also when the write throws.
                                    modbusMaster.Transport.WriteTimeout = writeTimeout13;
                                    modbusMaster.Transport.ReadTimeout = readTimeout13;
                                }

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_DigiGasCDF.GET_DEVICE_NAMEVERSION:
                                // Reads the name and version block starting at
                                // MBR_DEVICE_MODULENAME1 as raw signed registers. Any text
                                // decoding is left to the receiver.
                                holdingRegisters = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiGasCDFDataModel.MBR_DEVICE_MODULENAME1, DigiGasCDFDataModel.MBR_DEVICE_NAMEVERSION_NUM);
                                for (int ia = 0; ia < DigiGasCDFDataModel.MBR_DEVICE_NAMEVERSION_NUM; ia++)
                                {
                                    var dataUnion15 = new DataUnion();
                                    dataUnion15.SHORT16_0 = (short)holdingRegisters[ia];
                                    commResponse.data.Add(dataUnion15);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_DigiGasCDF.GET_USERTAG:
                                // Reads the user tag block starting at MBR_USERTAG_0, one signed
                                // DataUnion per register.
                                holdingRegisters = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiGasCDFDataModel.MBR_USERTAG_0, DigiGasCDFDataModel.MBR_USERTAG_NUM);
                                for (int ia = 0; ia < DigiGasCDFDataModel.MBR_USERTAG_NUM; ia++)
                                {
                                    var dataUnion15 = new DataUnion();
                                    dataUnion15.SHORT16_0 = (short)holdingRegisters[ia];
                                    commResponse.data.Add(dataUnion15);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_DigiGasCDF.SET_USERTAG:
                                // Needs at least MBR_USERTAG_NUM items in the request data,
                                // indexed directly as in the port write. A shorter list throws and
                                // is reported.
                                var vParams18 = new ushort[DigiGasCDFDataModel.MBR_USERTAG_NUM];
                                for (int ia = 0; ia < DigiGasCDFDataModel.MBR_USERTAG_NUM; ia++)
                                {
                                    vParams18[ia] = commRequest.data[ia].USHORT16_0;
                                }
                                var addressBase18 = DigiGasCDFDataModel.MBR_USERTAG_0;
                                // Same save, shorten to 1000 ms and restore sequence as the port
                                // write.
                                var writeTimeout18 = modbusMaster.Transport.WriteTimeout;
                                var readTimeout18 = modbusMaster.Transport.ReadTimeout;
                                modbusMaster.Transport.WriteTimeout = 1000;
                                modbusMaster.Transport.ReadTimeout = 1000;
                                try
                                {
                                    modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, addressBase18, vParams18);
                                }
                                finally
                                {
                                    modbusMaster.Transport.WriteTimeout = writeTimeout18;
                                    modbusMaster.Transport.ReadTimeout = readTimeout18;
                                }

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_DigiGasCDF.GET_MODINFO:
                                // Reads the module-info block starting at MBR_D_MODINFO_YYYY, one
                                // signed DataUnion per register.
                                holdingRegisters = modbusMaster.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, DigiGasCDFDataModel.MBR_D_MODINFO_YYYY, DigiGasCDFDataModel.MBR_D_MODINFO_NUM);
                                for (int ia = 0; ia < DigiGasCDFDataModel.MBR_D_MODINFO_NUM; ia++)
                                {
                                    var dataUnion15 = new DataUnion();
                                    dataUnion15.SHORT16_0 = (short)holdingRegisters[ia];
                                    commResponse.data.Add(dataUnion15);
                                }

                                commResponse.errorText = Resources.INFO_READ_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_DigiGasCDF.SET_MODINFO:
                                // Needs at least MBR_D_MODINFO_NUM items, indexed directly. Extra
                                // items are ignored.
                                var vParams16 = new ushort[DigiGasCDFDataModel.MBR_D_MODINFO_NUM];
                                for (int ia = 0; ia < DigiGasCDFDataModel.MBR_D_MODINFO_NUM; ia++)
                                {
                                    vParams16[ia] = commRequest.data[ia].USHORT16_0;
                                }
                                var addressBase16 = DigiGasCDFDataModel.MBR_D_MODINFO_YYYY;
                                // Saves the timeouts, writes with 1000 ms limits, then restores
                                // them, also if the write throws.
                                var writeTimeout16 = modbusMaster.Transport.WriteTimeout;
                                var readTimeout16 = modbusMaster.Transport.ReadTimeout;
                                modbusMaster.Transport.WriteTimeout = 1000;
                                modbusMaster.Transport.ReadTimeout = 1000;
                                try
                                {
                                    modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, addressBase16, vParams16);
                                }
                                finally
                                {
                                    modbusMaster.Transport.WriteTimeout = writeTimeout16;
                                    modbusMaster.Transport.ReadTimeout = readTimeout16;
                                }

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                            case ENUM_COMMAND_DigiGasCDF.SET_DEBUGENABLE_PASSWORD:
                                // Write-only command with no matching read. The values are packed
                                // in list order into MBR_D_DEBUGENABLE_PASSWORD_NUM registers
                                // starting at MBR_D_DEBUGENABLE_PASSWORD1.
                                var vParams20 = new ushort[DigiGasCDFDataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                                var index20 = 0;
                                foreach (var dataUnionUci in commRequest.data)
                                {
                                    vParams20[index20++] = dataUnionUci.USHORT16_0;
                                }
                                var addressBase20 = DigiGasCDFDataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                                modbusMaster.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, addressBase20, vParams20);

                                commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                                break;

                        }
                    }
                    catch (TimeoutException timeoutException)
                    {
                        // errorCode is still -1 here, so receivers detect the failure from the
                        // code, and the text carries the exception message after a leading space.
                        // The loop then moves on to the next request.
                        commResponse.errorText = " " + timeoutException.Message;
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                    }
                    catch (Exception ex)
                    {
                        // Handled the same way as a timeout: Modbus slave exceptions, port errors
                        // and index errors from short or long request data all end up here with
                        // errorCode -1.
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
                    // Reached after RequestStop ends the loop, or when an exception leaves it. An
                    // exception from Open skips this line, as the port did not open.
                    serialPort.Close();
                }
            }
        }

        /// <summary>
        /// Only sets the flag. The loop notices it after the current request finishes, including
        /// any timeouts and retries, and then closes the port.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
