/*
 * Runs a Modbus RTU master on one serial port and reports the outcome of every request through the
 * MessageSend event. Callers queue one-shot requests with AddUserRequest and repeating poll
 * requests with AddCommonRequest, and each list is guarded by a lock on its own SyncRoot. DoWork
 * runs on its own thread: it opens the port from the stored comm parameters, then on each pass
 * takes the oldest user request or else the next common request in rotation. It maps that
 * request's command to one register read or write and raises MessageSend with a CommResponse.
 * RequestStop sets a volatile flag that ends the loop, and the port is then closed.
 */
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.GUI.DigiPH;
using Modbus.Device;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using static Com.DrasaRen.SensorOneSet.GUI.DigiPH.DigiPHDataModel;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiPH
{
    /// <summary>
    /// Serial worker for the pH/ORP device. It owns the two request lists and the polling loop, and
    /// it is the only code in this file that talks to the port. DoWork must be running before
    /// queued requests are served.
    /// </summary>
    public class CommSrviceDigiPH
    {
        /// <summary>
        /// Signature used by MessageSend. The MessageEventArgs passed to handlers wraps the
        /// CommResponse built for one request.
        /// </summary>
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        public Thread sendthread;
        /// <summary>
        /// Marked volatile so that a write from RequestStop on another thread is seen by the DoWork
        /// loop without a stale cached value. The flag is tested only at the top of each pass, so a
        /// stop waits for the request already in flight, including its timeouts and retries.
        /// </summary>
        private volatile bool _shouldStop;
        /// <summary>
        /// Connection settings. DoWork copies the port name, baud rate, data bits, parity, stop
        /// bits, timeout and retry count into the port and master once, before the loop.
        /// modbusAddress is read again on every request.
        /// </summary>
        private DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// FIFO queue of one-shot requests. Each entry is removed when DoWork takes it, and it is
        /// served before any common request.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Rotation list of repeating requests. Entries stay in the list after they are served, and
        /// AddCommonRequest admits at most one entry per command value.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();
        /// <summary>
        /// Only stores the settings. No port is opened until DoWork runs.
        /// </summary>
        public CommSrviceDigiPH(DeviceCommParams deviceCommParams) {
            this.deviceCommParams = deviceCommParams;
        }
        /// <summary>
        /// Appends under the same lock that DoWork holds while reading and removing the head, so
        /// the Add cannot interleave with the take. Duplicates are not filtered here, so two
        /// identical user requests produce two Modbus transactions and two MessageSend events, in
        /// order.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest) {
            lock (((ICollection)this.listUserRequest).SyncRoot)
            {
                this.listUserRequest.Add(commRequest);
            }
        }

        /// <summary>
        /// Adds a polling request only if no entry with the same command is already in the
        /// rotation. For example, if GET_MEASVALUE is already queued, a second GET_MEASVALUE
        /// request is dropped, even when its data differs. The check and the Add run under one
        /// lock, so two threads cannot both insert the same command.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((ICollection)this.listCommonRequest).SyncRoot)
            {
                // Gathers the entries already queued with this command value. An empty result
                // means the command is new.
                IList<CommRequest> request = this.listCommonRequest.Where(p => p.command == commRequest.command).ToList();
                if (request == null || request.Count == 0)
                {
                    this.listCommonRequest.Add(commRequest);
                }
            }
        }
        /// <summary>
        /// Raised on the thread that runs DoWork, not on the UI thread. A Windows Forms handler
        /// must marshal to the control's thread, for example with Control.Invoke or BeginInvoke,
        /// before it touches any control.
        /// </summary>
        public event MessageEventHandler MessageSend;
        /// <summary>
        /// Calls every subscribed handler synchronously on the caller's thread. The worker does not
        /// move on to the next request until all handlers have returned, so a slow handler slows
        /// the polling rate.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                this.MessageSend(sender, e);
        }
        /// <summary>
        /// Blocks until RequestStop is called, so it has to run on a thread other than the UI
        /// thread. Each pass serves exactly one request and produces at most one MessageSend for
        /// it, except in the exception paths below.
        /// </summary>
        public void DoWork() {
            SerialPort port = null;
            // The port is created with its name only. Every other setting is assigned before Open,
            // because that is when SerialPort applies them to the device.
            port = new SerialPort(this.deviceCommParams.commPort);
            port.BaudRate = this.deviceCommParams.commBaudrate;
            port.DataBits = this.deviceCommParams.commDatabits;
            port.Parity = this.deviceCommParams.commParity;
            port.StopBits = this.deviceCommParams.commStopbits;
            // Sits outside the try/catch below. If the port is missing or already in use, the
            // exception from Open leaves DoWork and no MessageSend is raised.
            port.Open();
            try
            {
            // One RTU master wraps the open port, and every request below goes through it. Only
            // this loop uses the master, so transactions never overlap on the wire.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(port);
            // ReadTimeout is in milliseconds and bounds how long the master waits for a slave
            // reply. Together with Retries and the 50 ms retry pause, it sets how long one
            // unanswered request can hold up the loop.
            master.Transport.ReadTimeout = this.deviceCommParams.commTimeout;
            master.Transport.Retries = this.deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;
            // Rotation cursor into listCommonRequest. It is declared outside the loop so it
            // persists from one pass to the next.
            int i = 0;
            while (!_shouldStop)
            {
                ushort[] registers = null;
                CommRequest commRequest = null;
                // User requests are checked first. A pending one-shot request always takes the
                // current pass ahead of polling.
                lock (((ICollection)this.listUserRequest).SyncRoot)
                {
                    if (this.listUserRequest.Count > 0)
                    {
                        // Reads the head and removes it under the same lock, which keeps strict
                        // FIFO order even if another thread is adding at the same moment.
                        commRequest = this.listUserRequest[0];
                        this.listUserRequest.RemoveAt(0);
                    }
                }
                // Falls back to the polling rotation only when the user queue was empty on this
                // pass.
                if (commRequest == null)
                {
                    lock (((ICollection)this.listCommonRequest).SyncRoot)
                    {
                        if (this.listCommonRequest.Count > 0)
                        {
                            // Reads the entry at the cursor and then advances it. With three
                            // entries A, B and C, successive passes pick A (i becomes 1), B (i
                            // becomes 2) and C (i becomes 3, then resets to 0), and the next pass
                            // picks A again.
                            commRequest = this.listCommonRequest[i++];
                            // The wrap test uses the current count. Because entries are only ever
                            // added, i stays a valid index for the next pass, and an entry added
                            // mid-cycle joins the rotation before it wraps.
                            if (i >= this.listCommonRequest.Count)
                            {
                                i = 0;
                            }
                        }
                    }
                }
                if (commRequest == null)
                {
                    Thread.Sleep(100);
                    continue;
                }
                // A fresh response is built on every pass. errorCode starts at -1, and only a
                // success path sets it to 0, so every failure reaches the UI with -1.
                CommResponse commResponse = new CommResponse();
                // The command is echoed back so that MessageSend handlers can tell which request
                // this response answers.
                commResponse.command = commRequest.command;
                commResponse.errorCode = -1;
                try
                {
                    // The stored command is cast to the pH command enum. A value with no matching
                    // case leaves the switch without raising MessageSend, so the requester gets no
                    // reply for it.
                    switch ((ENUM_COMMAND_DigiPH)commRequest.command)
                    {
                        case ENUM_COMMAND_DigiPH.GET_MEASVALUE:
                            // Measurements come from input registers (Modbus function 4). Every
                            // other read in this switch uses holding registers (function 3).
                            registers = master.ReadInputRegisters((byte)this.deviceCommParams.modbusAddress, DigiPHDataModel.MBR_MEAS_PH_BASE, DigiPHDataModel.MBR_MEAS_PH_NUM);
                            for (int j = 0; j < DigiPHDataModel.MBR_MEAS_PH_NUM; j++)
                            {
                                DataUnion commData = new DataUnion();
                                // Each register is stored through the signed SHORT16_0 field. In
                                // the default unchecked context, a raw 0xFFFF arrives as -1, so
                                // negative readings keep their sign.
                                commData.SHORT16_0 = (short)registers[j];
                                commResponse.data.Add(commData);
                            }
                            // The message is looked up by resource key. ResourceManager.GetString
                            // returns null if the key is missing, and the response is still marked
                            // as a success.
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            // Handlers run here on the worker thread and must return before the
                            // next request is taken.
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiPH.GET_USERCONFIG:
                            // Reads the whole user-configuration block in one function 3
                            // transaction and returns one unsigned DataUnion per register, in
                            // register order.
                            registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, MBR_USERCONFIG_BASE, MBR_USERCONFIG_NUM);
                            for (int j = 0; j < DigiPHDataModel.MBR_USERCONFIG_NUM; j++)
                            {
                                DataUnion commData = new DataUnion();
                                commData.USHORT16_0 = registers[j];
                                commResponse.data.Add(commData);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiPH.SET_USERCONFIG:
                            // The buffer always spans the full configuration block. If the request
                            // carries fewer items, the trailing registers stay 0 and are still
                            // written. If it carries more, an IndexOutOfRangeException is thrown
                            // before anything is sent and is reported below as an error.
                            ushort[] writeConfigs = new ushort[DigiPHDataModel.MBR_USERCONFIG_NUM];
                            IList<DataUnion> configDatas = commRequest.data;
                            for (int j = 0; j < configDatas.Count; j++)
                            {
                                DataUnion commData = configDatas[j];
                                writeConfigs[j] = commData.USHORT16_0;
                            }
                            ushort baseIndex = DigiPHDataModel.MBR_USERCONFIG_BASE;
                            // Writes the whole block in one function 16 transaction starting at
                            // MBR_USERCONFIG_BASE, so every register in the range is overwritten
                            // at once.
                            master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, baseIndex, writeConfigs);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiPH.SET_RESETFACTORY:
                            // Reset requests write one register. With no data the value written is
                            // 0, and with more than one item the copy throws before any
                            // transmission.
                            ushort[] datas1 = new ushort[1];
                            IList<DataUnion> commDatas1 = commRequest.data;
                            for (int j = 0; j < commDatas1.Count; j++)
                            {
                                DataUnion commData = commDatas1[j];
                                datas1[j] = commData.USHORT16_0;
                            }
                            ushort startIndex1 = DigiPHDataModel.MBR_FACTORYRESET;
                            // Writes the factory-reset register with function 16 and a one-element
                            // array. Success is reported as soon as the slave acknowledges the
                            // write.
                            master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, startIndex1, datas1);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiPH.SET_RESETSYSTEM:
                            // Same one-register pattern as the factory reset, aimed at the
                            // system-reset register.
                            ushort[] datas2 = new ushort[1];
                            IList<DataUnion> commDatas2 = commRequest.data;
                            for (int j = 0; j < commDatas2.Count; j++)
                            {
                                DataUnion commData = commDatas2[j];
                                datas2[j] = commData.USHORT16_0;
                            }
                            ushort startIndex2 = DigiPHDataModel.MBR_SYSTEMRESET;
                            // Writes the system-reset register with function 16. Only the
                            // acknowledgement is checked here.
                            master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, startIndex2, datas2);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiPH.GET_DEBUG_FLOAT:
                            // Reads the debug block as consecutive register pairs, two per value.
                            registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, DigiPHDataModel.MBR_DEBUG_FLOAT_BASE, DigiPHDataModel.MBR_DEBUG_FLOAT_NUM);
                            // Integer division pairs the registers. A count of 6 gives three
                            // entries, built from registers 0–1, 2–3 and 4–5. With an odd count,
                            // the last register is read but not returned.
                            for (int j = 0; j < DigiPHDataModel.MBR_DEBUG_FLOAT_NUM / 2; j++)
                            {
                                DataUnion commData = new DataUnion();
                                // The lower-indexed register of each pair goes into USHORT16_0 and
                                // the next one into USHORT16_1, unchanged. Any joining into a
                                // single value is left to the receiver.
                                commData.USHORT16_0 = registers[2 * j];
                                commData.USHORT16_1 = registers[2 * j + 1];
                                commResponse.data.Add(commData);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiPH.GET_CALIBRAWAD_VOLT:
                            // Reads the raw converter readings for the voltage calibration points
                            // as unsigned values, one per register.
                            registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, DigiPHDataModel.MBR_CALIBRAW_VOLT_BASE, DigiPHDataModel.REG_CALIBRAW_VOLT_NUM);
                            for (int j = 0; j < DigiPHDataModel.REG_CALIBRAW_VOLT_NUM; j++)
                            {
                                DataUnion commData = new DataUnion();
                                commData.USHORT16_0 = registers[j];
                                commResponse.data.Add(commData);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Each voltage calibration point has its own register. The three cases
                        // differ only in the target address.
                        case ENUM_COMMAND_DigiPH.SET_CALIBRAWAD_VOLT_NEG1000MV:
                            ushort[] datas3 = new ushort[1];
                            IList<DataUnion> commDatas3 = commRequest.data;
                            for (int j = 0; j < commDatas3.Count; j++)
                            {
                                DataUnion commData = commDatas3[j];
                                datas3[j] = commData.USHORT16_0;
                            }
                            ushort startIndex3 = DigiPHDataModel.REG_CALIB_RAWAD_VOLT_NEG1000MV;
                            // Only the first item is sent, through WriteSingleRegister (Modbus
                            // function 6). This differs from the reset and pH cases, which use
                            // function 16.
                            master.WriteSingleRegister((byte)this.deviceCommParams.modbusAddress, startIndex3, datas3[0]);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Same single-register write as the previous case, aimed at the 0 mV
                        // calibration register.
                        case ENUM_COMMAND_DigiPH.SET_CALIBRAWAD_VOLT_0MV:
                            ushort[] datas4 = new ushort[1];
                            IList<DataUnion> commDatas4 = commRequest.data;
                            for (int j = 0; j < commDatas4.Count; j++)
                            {
                                DataUnion commData = commDatas4[j];
                                datas4[j] = commData.USHORT16_0;
                            }
                            ushort startIndex4 = DigiPHDataModel.REG_CALIB_RAWAD_VOLT_0MV;
                            // Function 6 write of the first data item to the 0 mV register.
                            master.WriteSingleRegister((byte)this.deviceCommParams.modbusAddress, startIndex4, datas4[0]);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Same single-register write, aimed at the +1000 mV calibration register.
                        case ENUM_COMMAND_DigiPH.SET_CALIBRAWAD_VOLT_POS1000MV:
                            ushort[] datas5 = new ushort[1];
                            IList<DataUnion> commDatas5 = commRequest.data;
                            for (int j = 0; j < commDatas5.Count; j++)
                            {
                                DataUnion commData = commDatas5[j];
                                datas5[j] = commData.USHORT16_0;
                            }
                            ushort startIndex5 = DigiPHDataModel.REG_CALIB_RAWAD_VOLT_POS1000MV;
                            // Function 6 write of the first data item to the +1000 mV register.
                            master.WriteSingleRegister((byte)this.deviceCommParams.modbusAddress, startIndex5, datas5[0]);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiPH.GET_CALIBRAWAD_PT1K:
                            // Reads the raw converter readings for the PT1K resistance calibration
                            // points, one unsigned value per register.
                            registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, DigiPHDataModel.MBR_CALIBRAW_PT1K_BASE, DigiPHDataModel.REG_CALIBRAW_PT1K_NUM);
                            for (int j = 0; j < DigiPHDataModel.REG_CALIBRAW_PT1K_NUM; j++)
                            {
                                DataUnion commData = new DataUnion();
                                commData.USHORT16_0 = registers[j];
                                commResponse.data.Add(commData);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // The PT1K calibration points are written one register at a time, like the
                        // voltage points.
                        case ENUM_COMMAND_DigiPH.SET_CALIBRAWAD_PT1K_1000OHM:
                            ushort[] datas6 = new ushort[1];
                            IList<DataUnion> commDatas6 = commRequest.data;
                            for (int j = 0; j < commDatas6.Count; j++)
                            {
                                DataUnion commData = commDatas6[j];
                                datas6[j] = commData.USHORT16_0;
                            }
                            ushort startIndex6 = DigiPHDataModel.REG_CALIB_RAWAD_PT1K_1000OHM;
                            // Function 6 write to the 1000 ohm point register. An empty data list
                            // sends 0.
                            master.WriteSingleRegister((byte)this.deviceCommParams.modbusAddress, startIndex6, datas6[0]);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Same pattern as the 1000 ohm case, aimed at the 1200 ohm point.
                        case ENUM_COMMAND_DigiPH.SET_CALIBRAWAD_PT1K_1200OHM:
                            ushort[] datas7 = new ushort[1];
                            IList<DataUnion> commDatas7 = commRequest.data;
                            for (int j = 0; j < commDatas7.Count; j++)
                            {
                                DataUnion commData = commDatas7[j];
                                datas7[j] = commData.USHORT16_0;
                            }
                            ushort startIndex7 = DigiPHDataModel.REG_CALIB_RAWAD_PT1K_1200OHM;
                            // Function 6 write of the first data item to the 1200 ohm point
                            // register.
                            master.WriteSingleRegister((byte)this.deviceCommParams.modbusAddress, startIndex7, datas7[0]);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiPH.GET_ENGCALIBPH4:
                            // Reads the single register MBR_CALIBUSER_PH_PH0. The loop always
                            // produces exactly one DataUnion.
                            registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, DigiPHDataModel.MBR_CALIBUSER_PH_PH0, 1);
                            for (int j = 0; j < 1; j++)
                            {
                                DataUnion commData = new DataUnion();
                                commData.USHORT16_0 = registers[j];
                                commResponse.data.Add(commData);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Writes back to the register that GET_ENGCALIBPH4 reads, so a read after
                        // this write returns the value just sent.
                        case ENUM_COMMAND_DigiPH.SET_ENGCALIBPH4:
                            ushort[] datas8 = new ushort[1];
                            IList<DataUnion> commDatas8 = commRequest.data;
                            for (int j = 0; j < commDatas8.Count; j++)
                            {
                                DataUnion commData = commDatas8[j];
                                datas8[j] = commData.USHORT16_0;
                            }
                            ushort startIndex8 = DigiPHDataModel.MBR_CALIBUSER_PH_PH0;
                            // This write uses function 16 with a one-register array, unlike the
                            // calibration-point writes above.
                            master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, startIndex8, datas8);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiPH.GET_ENGCALIBPH7:
                            // Reads the single register MBR_CALIBUSER_PH_PH1 and returns it as one
                            // unsigned DataUnion.
                            registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, DigiPHDataModel.MBR_CALIBUSER_PH_PH1, 1);
                            for (int j = 0; j < 1; j++)
                            {
                                DataUnion commData = new DataUnion();
                                commData.USHORT16_0 = registers[j];
                                commResponse.data.Add(commData);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Writes back to the register that GET_ENGCALIBPH7 reads.
                        case ENUM_COMMAND_DigiPH.SET_ENGCALIBPH7:
                            ushort[] datas9 = new ushort[1];
                            IList<DataUnion> commDatas9 = commRequest.data;
                            for (int j = 0; j < commDatas9.Count; j++)
                            {
                                DataUnion commData = commDatas9[j];
                                datas9[j] = commData.USHORT16_0;
                            }
                            ushort startIndex9 = DigiPHDataModel.MBR_CALIBUSER_PH_PH1;
                            // Function 16 write of one register at MBR_CALIBUSER_PH_PH1.
                            master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, startIndex9, datas9);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiPH.GET_ENGCALIBPH10:
                            // Reads the single register MBR_CALIBUSER_PH_PH2 and returns it as one
                            // unsigned DataUnion.
                            registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, DigiPHDataModel.MBR_CALIBUSER_PH_PH2, 1);
                            for (int j = 0; j < 1; j++)
                            {
                                DataUnion commData = new DataUnion();
                                commData.USHORT16_0 = registers[j];
                                commResponse.data.Add(commData);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Writes back to the register that GET_ENGCALIBPH10 reads.
                        case ENUM_COMMAND_DigiPH.SET_ENGCALIBPH10:
                            ushort[] datas10 = new ushort[1];
                            IList<DataUnion> commDatas10 = commRequest.data;
                            for (int j = 0; j < commDatas10.Count; j++)
                            {
                                DataUnion commData = commDatas10[j];
                                datas10[j] = commData.USHORT16_0;
                            }
                            ushort startIndex10 = DigiPHDataModel.MBR_CALIBUSER_PH_PH2;
                            // Function 16 write of one register at MBR_CALIBUSER_PH_PH2.
                            master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, startIndex10, datas10);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiPH.GET_PHCALIBGROUP:
                            // Reads the single calibration-group register and returns it as one
                            // unsigned DataUnion.
                            registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, DigiPHDataModel.MBR_CALIBUSER_PH_CALIBGROUP, 1);
                            for (int j = 0; j < 1; j++)
                            {
                                DataUnion commData = new DataUnion();
                                commData.USHORT16_0 = registers[j];
                                commResponse.data.Add(commData);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Writes back to the register that GET_PHCALIBGROUP reads, using function
                        // 16.
                        case ENUM_COMMAND_DigiPH.SET_PHCALIBGROUP:
                            ushort[] datas11 = new ushort[1];
                            IList<DataUnion> commDatas11 = commRequest.data;
                            for (int j = 0; j < commDatas11.Count; j++)
                            {
                                DataUnion commData = commDatas11[j];
                                datas11[j] = commData.USHORT16_0;
                            }
                            ushort startIndex11 = DigiPHDataModel.MBR_CALIBUSER_PH_CALIBGROUP;
                            master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, startIndex11, datas11);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiPH.GET_ORPCAL:
                            // Reads the whole ORP calibration block in one transaction. The two
                            // ORP set cases below write individual registers within that area.
                            registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, DigiPHDataModel.MBR_CALIBUSER_ORP_BASE, DigiPHDataModel.MBR_CALIBUSER_ORP_NUM);
                            for (int j = 0; j < DigiPHDataModel.MBR_CALIBUSER_ORP_NUM; j++)
                            {
                                DataUnion commData = new DataUnion();
                                commData.USHORT16_0 = registers[j];
                                commResponse.data.Add(commData);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Writes only the standard-mV register, through function 16 with a
                        // one-element array.
                        case ENUM_COMMAND_DigiPH.SET_ORPCAL:
                            ushort[] datas12 = new ushort[1];
                            IList<DataUnion> commDatas12 = commRequest.data;
                            for (int j = 0; j < commDatas12.Count; j++)
                            {
                                DataUnion commData = commDatas12[j];
                                datas12[j] = commData.USHORT16_0;
                            }
                            ushort startIndex12 = DigiPHDataModel.MBR_CALIBUSER_ORP_STANDARDMV;
                            master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, startIndex12, datas12);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // Writes only the temperature-compensation coefficient register, through
                        // function 16.
                        case ENUM_COMMAND_DigiPH.SET_ORPTCOMPCOEF:
                            ushort[] datas13 = new ushort[1];
                            IList<DataUnion> commDatas13 = commRequest.data;
                            for (int j = 0; j < commDatas13.Count; j++)
                            {
                                DataUnion commData = commDatas13[j];
                                datas13[j] = commData.USHORT16_0;
                            }
                            ushort startIndex13 = DigiPHDataModel.MBR_CALIBUSER_ORP_TCOMPCOEF;
                            master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, startIndex13, datas13);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiPH.GET_SENSORTYPE:
                            // Reads the single sensor-type register. Its name comes from the
                            // static import of DigiPHDataModel.
                            registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, MBR_FACTORYCONFIG_SENSORTYPE, 1);
                            for (int j = 0; j < 1; j++)
                            {
                                DataUnion commData = new DataUnion();
                                commData.USHORT16_0 = registers[j];
                                commResponse.data.Add(commData);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // The sensor type is written with function 6, the single-register write,
                        // to the same address that GET_SENSORTYPE reads.
                        case ENUM_COMMAND_DigiPH.SET_SENSORTYPE:
                            ushort[] datas14 = new ushort[1];
                            IList<DataUnion> commDatas14 = commRequest.data;
                            for (int j = 0; j < commDatas14.Count; j++)
                            {
                                DataUnion commData = commDatas14[j];
                                datas14[j] = commData.USHORT16_0;
                            }
                            ushort startIndex14 = DigiPHDataModel.MBR_FACTORYCONFIG_SENSORTYPE;
                            master.WriteSingleRegister((byte)this.deviceCommParams.modbusAddress, startIndex14, datas14[0]);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiPH.GET_TEMPSENSOR:
                            // Reads the single temperature-sensor register as one unsigned
                            // DataUnion.
                            registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, MBR_FACTORYCONFIG_TEMPSENSOR, 1);
                            for (int j = 0; j < 1; j++)
                            {
                                DataUnion commData = new DataUnion();
                                commData.USHORT16_0 = registers[j];
                                commResponse.data.Add(commData);
                            }
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        // The temperature-sensor choice is written with function 6, to the address
                        // that GET_TEMPSENSOR reads.
                        case ENUM_COMMAND_DigiPH.SET_TEMPSENSOR:
                            ushort[] datas15 = new ushort[1];
                            IList<DataUnion> commDatas15 = commRequest.data;
                            for (int j = 0; j < commDatas15.Count; j++)
                            {
                                DataUnion commData = commDatas15[j];
                                datas15[j] = commData.USHORT16_0;
                            }
                            ushort startIndex15 = DigiPHDataModel.MBR_FACTORYCONFIG_TEMPSENSOR;
                            master.WriteSingleRegister((byte)this.deviceCommParams.modbusAddress, startIndex15, datas15[0]);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiPH.GET_USART:
                            // Reads the serial-settings block starting at the slave-address
                            // register, and stores each register as signed.
                            registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, DigiPHDataModel.MBR_USART_ADDRESS, DigiPHDataModel.MBR_USART_NUM);
                            for (int j = 0; j < DigiPHDataModel.MBR_USART_NUM; j++)
                            {
                                DataUnion commData = new DataUnion();
                                commData.SHORT16_0 = (short)registers[j];
                                commResponse.data.Add(commData);
                            }
                            commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiPH.SET_USART:
                            // The copy loop runs exactly MBR_USART_NUM times. The request must
                            // carry at least that many items: extra items are ignored, and too few
                            // cause an indexing exception that is reported below.
                            ushort[] usartConfigs = new ushort[DigiPHDataModel.MBR_USART_NUM];
                            IList<DataUnion> usartConfigDatas = commRequest.data;
                            for (int j = 0; j < DigiPHDataModel.MBR_USART_NUM; j++)
                            {
                                DataUnion commData = usartConfigDatas[j];
                                usartConfigs[j] = commData.USHORT16_0;
                            }
                            ushort usartBaseIndex = DigiPHDataModel.MBR_USART_ADDRESS;
                            // Both transport timeouts are saved, raised to 1000 ms for this one
                            // write, and set back to the saved values once the write ends.
                            int writeTimeout = master.Transport.WriteTimeout;
                            int readTimeout = master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                            // The request goes to the address in deviceCommParams. That address is
                            // read again from there on every later request.
                            master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, usartBaseIndex, usartConfigs);                            
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = writeTimeout;
                                master.Transport.ReadTimeout = readTimeout;
                            }
                            commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;                       
                        case ENUM_COMMAND_DigiPH.GET_DEVICE_NAMEVERSION:
                            // Reads the module name and version block in one transaction and
                            // returns each register as signed, in order.
                            registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, DigiPHDataModel.MBR_DEVICE_MODULENAME1, DigiPHDataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            for (int j = 0; j < DigiPHDataModel.MBR_DEVICE_NAMEVERSION_NUM; j++)
                            {
                                DataUnion commData = new DataUnion();
                                commData.SHORT16_0 = (short)registers[j];
                                commResponse.data.Add(commData);
                            }
                            commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiPH.GET_MODINFO:
                            // Reads the module-info block starting at MBR_D_MODINFO_YYYY and
                            // returns each register as signed.
                            registers = master.ReadHoldingRegisters((byte)this.deviceCommParams.modbusAddress, DigiPHDataModel.MBR_D_MODINFO_YYYY, DigiPHDataModel.MBR_D_MODINFO_NUM);
                            for (int j = 0; j < DigiPHDataModel.MBR_D_MODINFO_NUM; j++)
                            {
                                DataUnion commData = new DataUnion();
                                commData.SHORT16_0 = (short)registers[j];
                                commResponse.data.Add(commData);
                            }
                            commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiPH.SET_MODINFO:
                            // Like SET_USART, exactly MBR_D_MODINFO_NUM items are copied, so the
                            // request must supply at least that many.
                            ushort[] arr = new ushort[DigiPHDataModel.MBR_D_MODINFO_NUM];
                            IList<DataUnion> configDatasCal = commRequest.data;
                            for (int j = 0; j < DigiPHDataModel.MBR_D_MODINFO_NUM; j++)
                            {
                                DataUnion commData = configDatasCal[j];
                                arr[j] = commData.USHORT16_0;
                            }
                            ushort configBaseIndexCal = DigiPHDataModel.MBR_D_MODINFO_YYYY;
                            // Saves the current transport timeouts and uses 1000 ms while the
                            // module-info block is written.
                            int writeTimeoutConfigCal = master.Transport.WriteTimeout;
                            int readTimeoutConfigCal = master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                            // Writes the whole module-info block with one function 16 transaction.
                            master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, configBaseIndexCal, arr);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = writeTimeoutConfigCal;
                                master.Transport.ReadTimeout = readTimeoutConfigCal;
                            }
                            commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_DigiPH.SET_DEBUGENABLE_PASSWORD:
                            // The buffer spans the full password block. Items beyond it throw
                            // before sending, and missing trailing items are written as 0.
                            ushort[] userConfigDebugEnablePasswords = new ushort[DigiPHDataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                            IList<DataUnion> configDatasDebugEnablePasswords = commRequest.data;
                            // The loop variable is named i0 because a local named i already exists
                            // in the enclosing scope of DoWork, and C# does not allow reusing that
                            // name here.
                            for (int i0 = 0; i0 < configDatasDebugEnablePasswords.Count; i0++)
                            {
                                DataUnion commData = configDatasDebugEnablePasswords[i0];
                                userConfigDebugEnablePasswords[i0] = commData.USHORT16_0;
                            }
                            ushort baseIndex1 = DigiPHDataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                            // Writes the whole password block in one function 16 transaction,
                            // starting at MBR_D_DEBUGENABLE_PASSWORD1.
                            master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, baseIndex1, userConfigDebugEnablePasswords);
                            commResponse.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                    }
                }
                catch (TimeoutException te)
                {
                    // errorCode is left at -1 from the start of the pass. The message is prefixed
                    // with a space, and the response still goes out through MessageSend.
                    commResponse.errorText = " " + te.Message;
                    this.OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (Exception e)
                {
                    // This catches any other failure in the pass, such as a Modbus exception reply
                    // from the slave or an indexing error while copying request data. It is
                    // reported the same way as a timeout.
                    commResponse.errorText = " " + e.Message;
                    this.OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                finally { }
            }
            }
            finally
            {
                // Reached however the loop ends, including through an exception, and it releases
                // the port for other programs.
                port.Close();
            }
        }
        /// <summary>
        /// Returns at once without waiting. The loop ends after its current request finishes, so a
        /// caller that needs the port closed has to wait for the thread running DoWork to exit.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
