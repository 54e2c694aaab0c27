/*
 * Runs a Modbus RTU polling loop over a serial port, turning queued requests into register reads
 * and writes and publishing each outcome as a CommResponse through OnMessageSend. DoWork opens the
 * port with settings from deviceCommParams, builds a serial master on it, and then loops until
 * isUserRequestStop is set. Each pass takes the oldest entry of listUserRequest, or else the next
 * entry of listCommonRequest in rotation, and dispatches on its command. Both lists are read under
 * their SyncRoot locks, and the port is closed when the loop ends or an exception escapes it.
 */
using Com.DrasaRen.SensorOneSet.Common;
using Modbus.Device;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Modbus.Utility;
using Modbus.Data;
using Modbus.IO;

using System.IO.Ports;
using System.Threading;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiTS
{
    /// <summary>
    /// Adds to BaseCommService a single worker method; the request lists, the stop flag,
    /// deviceCommParams and OnMessageSend that it uses are not declared in this class and come from
    /// the base class.
    /// </summary>
    public class CommSrviceDigiTS : BaseCommService
    {
        /// <summary>
        /// Passes the connection settings straight to the base class; nothing is opened until
        /// DoWork runs, so constructing an instance does not touch the port.
        /// </summary>
        public CommSrviceDigiTS(DeviceCommParams deviceCommParams)
            : base(deviceCommParams)
        {
        }

        /// <summary>
        /// Blocks the calling thread until isUserRequestStop becomes true or an exception escapes
        /// the per-request handling. Requests are processed one at a time in strict sequence: each
        /// Modbus transaction finishes, and its response is raised, before the next request is
        /// taken. The method returns nothing; all results leave through OnMessageSend.
        /// </summary>
        public void DoWork()
        {
            SerialPort serialPort = null;

            // Baud rate, data bits, parity and stop bits below all come from deviceCommParams;
            // they must agree with the device's own line settings or the RTU frames will not
            // decode.
            serialPort = new SerialPort(deviceCommParams.commPort);

            serialPort.BaudRate = deviceCommParams.commBaudrate;
            serialPort.DataBits = deviceCommParams.commDatabits;
            serialPort.Parity = deviceCommParams.commParity;
            serialPort.StopBits = deviceCommParams.commStopbits;

            // Open sits before the try, so if it throws (for example, the port is missing or
            // already in use) the method exits without reaching the finally that closes the port;
            // once it succeeds, every later exit path goes through that finally.
            serialPort.Open();
            try
            {

            // Wraps the open port in an RTU master; every register read and write in the loop goes
            // through this one instance and its Transport settings.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(serialPort);

            // ReadTimeout bounds how long each response is awaited, and Retries sets how many
            // times a failed transaction is repeated before the library throws, so one request can
            // take roughly (Retries + 1) times the timeout plus the retry pauses. For example, a
            // 500 ms timeout with 2 retries can hold the loop for about 3 × 500 + 2 × 50 = 1600
            // ms.
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            master.Transport.Retries = deviceCommParams.commRetryCount;
            // Each retry waits 50 ms first; this pause is fixed here and not taken from
            // deviceCommParams.
            master.Transport.WaitToRetryMilliseconds = 50;

            // Index into listCommonRequest for the round-robin over common requests; it lives
            // outside the loop so the rotation continues across passes, and it is reset only when
            // it has run past the end of the list.
            int cntCommon = 0;
            // The stop flag is read once per pass, so a stop request takes effect only after the
            // current transaction, its response event and any idle sleep have finished.
            while (!this.isUserRequestStop)
            {
                ushort[] regs = null;

                CommRequest userCommand = null;

                // User requests come first and are consumed: the head of the list is taken and
                // removed under the lock, so the Count check, the read and the RemoveAt happen as
                // one step against any other code locking the same SyncRoot. The cast to
                // CommRequest expects that type; an entry of another type throws here, outside the
                // inner try, and ends DoWork through the outer finally.
                lock (this.listUserRequest.SyncRoot)
                {
                    if (this.listUserRequest.Count > 0)
                    {
                        userCommand = (CommRequest)this.listUserRequest[0];
                        this.listUserRequest.RemoveAt(0);
                    }
                }
                // A common request is chosen only when no user request is waiting. Common requests
                // stay in their list and are taken again in turn, so they form the background
                // polling cycle between user commands.
                if (userCommand == null)
                {
                    lock (this.listCommonRequest.SyncRoot)
                    {
                        if (this.listCommonRequest.Count > 0)
                        {
                            // Wraps the index back to the first entry once it has reached the end,
                            // which also covers the list having shrunk since the last pass. With
                            // three entries, cntCommon yields 0, 1, 2, then finds 3 not below 3
                            // and starts again at 0.
                            if (!(cntCommon < this.listCommonRequest.Count))
                            {
                                cntCommon = 0;
                            }
                            // The post-increment leaves cntCommon pointing at the following entry
                            // for the next pass; it may equal Count afterwards, which the check
                            // above corrects next time.
                            userCommand = (CommRequest)this.listCommonRequest[cntCommon++];

                        }


                    }

                }

                // Both lists were empty; waiting 100 ms before checking again keeps the idle loop
                // from spinning on the CPU while still noticing new requests and the stop flag
                // quickly.
                if (userCommand == null)
                {
                    Thread.Sleep(100);
                    continue;
                }

                // A fresh response is built for every request and echoes its slaveAddr and
                // command, so listeners can match the reply to what they asked for.
                CommResponse commResponse = new CommResponse();
                commResponse.slaveAddr = userCommand.slaveAddr;
                commResponse.command = userCommand.command;
                // The failure code -1 is set up front and changed to 0 only after a case completes
                // its Modbus call; an exception leaves it at -1, which is how the catch handlers
                // report failure.
                commResponse.errorCode = -1;

                try
                {
                    // The switch has no default branch, so a command value that matches none of
                    // the cases sends no Modbus traffic and raises no response event; nothing is
                    // reported back for it.
                    switch ((ENUM_COMMAND_DigiTS)userCommand.command)
                    {
                        case ENUM_COMMAND_DigiTS.GET_MEASVALUE:
                            {
                                // Reads MBR_MEAS_NUM input registers (Modbus function 4) starting
                                // at MBR_MEAS_TEMP from the configured device address; this is the
                                // only case that reads input registers rather than holding
                                // registers. The address is cast to byte, which keeps only its low
                                // eight bits.
                                regs = master.ReadInputRegisters(
                                    (byte)this.deviceCommParams.modbusAddress,
                                      DigiTSDataModel.MBR_MEAS_TEMP,
                                    DigiTSDataModel.MBR_MEAS_NUM);

                                DataUnion d1 = default(DataUnion);
                                for (int i = 0; i < DigiTSDataModel.MBR_MEAS_NUM; i++)
                                {
                                    // Each entry starts from a zeroed value, so only the field set
                                    // below carries data.
                                    d1 = default(DataUnion);

                                    // Each raw register becomes one signed 16-bit entry; in the
                                    // default unchecked context a register of 65535 becomes -1 and
                                    // 32768 becomes -32768, so values above 32767 arrive negative.
                                    d1.SHORT16_0 = (short)regs[i];

                                    commResponse.data.Add(d1);
                                }

                                // The success text is looked up by key in the application's
                                // resources, then errorCode is set to 0 and the response raised;
                                // each successful case ends with this same three-step sequence.
                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_DigiTS.GET_MEASVALUE_FLOAT:     //HOLDING REGISTER
                            {
                                // Reads MBR_MEAS_FLOAT_NUM holding registers starting at
                                // MBR_MEAS_FLOAT_BASE; here the registers are delivered as pairs
                                // rather than one per entry.
                                regs = master.ReadHoldingRegisters(
                                    (byte)this.deviceCommParams.modbusAddress,
                                      DigiTSDataModel.MBR_MEAS_FLOAT_BASE,
                                    DigiTSDataModel.MBR_MEAS_FLOAT_NUM);

                                DataUnion d1 = default(DataUnion);
                                // Each pass packs two consecutive registers into one entry, so the
                                // response holds MBR_MEAS_FLOAT_NUM / 2 entries. With 6 registers,
                                // entries are built from (0,1), (2,3) and (4,5); integer division
                                // means an odd count would leave the last register out.
                                for (int i = 0; i < DigiTSDataModel.MBR_MEAS_FLOAT_NUM/2; i++)
                                {
                                    d1 = default(DataUnion);

                                    // The lower-indexed register goes into USHORT16_0 and the next
                                    // into USHORT16_1, both as unsigned values, so no sign
                                    // conversion happens in the paired reads.
                                    d1.USHORT16_0= regs[2*i];
                                    d1.USHORT16_1 = regs[2 * i+1];

                                    commResponse.data.Add(d1);
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_DigiTS.GET_SEARCHSENSOR:     //HOLDING REGISTER
                            {
                                // Unlike the other cases, this read is addressed to
                                // userCommand.slaveAddr instead of deviceCommParams.modbusAddress,
                                // so one request can probe any address on the bus using the same
                                // register block as the paired measurement read. A device that
                                // does not answer makes the read time out, and the response then
                                // goes out with errorCode -1 for that address.
                                regs = master.ReadHoldingRegisters(
                                    (byte)userCommand.slaveAddr,
                                      DigiTSDataModel.MBR_MEAS_FLOAT_BASE,
                                    DigiTSDataModel.MBR_MEAS_FLOAT_NUM);

                                DataUnion d1 = default(DataUnion);
                                // Packing is the same as in the paired measurement case: register
                                // 2i into USHORT16_0 and register 2i+1 into USHORT16_1.
                                for (int i = 0; i < DigiTSDataModel.MBR_MEAS_FLOAT_NUM / 2; i++)
                                {
                                    d1 = default(DataUnion);

                                    d1.USHORT16_0 = regs[2 * i];
                                    d1.USHORT16_1 = regs[2 * i + 1];

                                    commResponse.data.Add(d1);
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_DigiTS.GET_USERCONFIG_TEMPUNIT:
                            {
                                // Reads MBR_USERCONFIG_NUM holding registers from
                                // MBR_USERCONFIG_TEMPUNIT; each becomes one unsigned entry with
                                // its value unchanged.
                                regs = master.ReadHoldingRegisters(
                                    (byte)this.deviceCommParams.modbusAddress,
                                    DigiTSDataModel.MBR_USERCONFIG_TEMPUNIT,
                                    DigiTSDataModel.MBR_USERCONFIG_NUM);

                                DataUnion d1 = default(DataUnion);
                                for (int i = 0; i < DigiTSDataModel.MBR_USERCONFIG_NUM; i++)
                                {
                                    d1 = default(DataUnion);

                                    d1.USHORT16_0 = regs[i];

                                    commResponse.data.Add(d1);
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_DigiTS.SET_USERCONFIG_TEMPUNIT:
                            {
                                // The write buffer always has MBR_USERCONFIG_NUM slots, while the
                                // loop copies as many entries as the request carries. Fewer
                                // entries leave the remaining slots at 0, and those zeros are
                                // written too; more entries than slots index past the array and
                                // throw, which the generic catch reports as a failure with nothing
                                // written.
                                ushort[] regs2 = new ushort[DigiTSDataModel.MBR_USERCONFIG_NUM];

                                IList<DataUnion> data = userCommand.data;
                                for (int i = 0; i < data.Count; i++)
                                {
                                    DataUnion d1 = data[i];
                                    regs2[i] = d1.USHORT16_0;
                                }

                                // numberOfPoints holds the register address the write starts at;
                                // the register count comes from regs2.Length, so the whole buffer
                                // lands in consecutive registers from MBR_USERCONFIG_TEMPUNIT.
                                ushort numberOfPoints = DigiTSDataModel.MBR_USERCONFIG_TEMPUNIT;
                                master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, numberOfPoints, regs2);

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_DigiTS.GET_DEBUG_FLOAT:     //HOLDING REGISTER
                            {
                                // Reads MBR_DEBUG_FLOAT_NUM holding registers from
                                // MBR_DEBUG_FLOAT_BASE and packs them in pairs exactly as the
                                // paired measurement read does.
                                regs = master.ReadHoldingRegisters(
                                    (byte)this.deviceCommParams.modbusAddress,
                                      DigiTSDataModel.MBR_DEBUG_FLOAT_BASE,
                                    DigiTSDataModel.MBR_DEBUG_FLOAT_NUM);

                                DataUnion d1 = default(DataUnion);
                                for (int i = 0; i < DigiTSDataModel.MBR_DEBUG_FLOAT_NUM / 2; i++)
                                {
                                    d1 = default(DataUnion);

                                    d1.USHORT16_0 = regs[2 * i];
                                    d1.USHORT16_1 = regs[2 * i + 1];

                                    commResponse.data.Add(d1);
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_DigiTS.GET_SENSORTYPE:
                            {
                                // Reads a single holding register at MBR_FACTORYCONFIG_SENSORTYPE;
                                // the one-pass loop yields exactly one unsigned entry.
                                regs = master.ReadHoldingRegisters(
                                    (byte)this.deviceCommParams.modbusAddress,
                                    DigiTSDataModel.MBR_FACTORYCONFIG_SENSORTYPE,
                                    1);

                                DataUnion d1 = default(DataUnion);
                                for (int i = 0; i < 1; i++)
                                {
                                    d1 = default(DataUnion);

                                    d1.USHORT16_0 = regs[i];

                                    commResponse.data.Add(d1);
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_DigiTS.SET_SENSORTYPE:
                            {
                                // The buffer holds one register. An empty data list writes 0 to
                                // it; a list of two or more throws on the second copy, before any
                                // write, and is reported through the generic catch.
                                ushort[] regs2 = new ushort[1];

                                IList<DataUnion> data = userCommand.data;
                                for (int i = 0; i < data.Count; i++)
                                {
                                    DataUnion d1 = data[i];
                                    regs2[i] = d1.USHORT16_0;
                                }

                                // Start address of the single-register write (function 16 with a
                                // count of one), taken from MBR_FACTORYCONFIG_SENSORTYPE.
                                ushort numberOfPoints = DigiTSDataModel.MBR_FACTORYCONFIG_SENSORTYPE;
                                master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, numberOfPoints, regs2);

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_DigiTS.GET_TEMPSENSOR:
                            {
                                // Same single-register read pattern as the sensor type, at
                                // MBR_FACTORYCONFIG_TEMPSENSOR.
                                regs = master.ReadHoldingRegisters(
                                    (byte)this.deviceCommParams.modbusAddress,
                                    DigiTSDataModel.MBR_FACTORYCONFIG_TEMPSENSOR,
                                    1);

                                DataUnion d1 = default(DataUnion);
                                for (int i = 0; i < 1; i++)
                                {
                                    d1 = default(DataUnion);

                                    d1.USHORT16_0 = regs[i];

                                    commResponse.data.Add(d1);
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_DigiTS.SET_TEMPSENSOR:
                            {
                                // Same one-slot write rule as SET_SENSORTYPE: missing data writes
                                // 0, surplus data throws before the write.
                                ushort[] regs2 = new ushort[1];

                                IList<DataUnion> data = userCommand.data;
                                for (int i = 0; i < data.Count; i++)
                                {
                                    DataUnion d1 = data[i];
                                    regs2[i] = d1.USHORT16_0;
                                }

                                ushort numberOfPoints = DigiTSDataModel.MBR_FACTORYCONFIG_TEMPSENSOR;
                                master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, numberOfPoints, regs2);

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_DigiTS.GET_USART:
                            {
                                // Reads MBR_USART_NUM holding registers from MBR_USART_ADDRESS;
                                // entries are filled through SHORT16_0, so any register above
                                // 32767 arrives as a negative value.
                                regs = master.ReadHoldingRegisters(
                                    (byte)this.deviceCommParams.modbusAddress,
                                    DigiTSDataModel.MBR_USART_ADDRESS,
                                    DigiTSDataModel.MBR_USART_NUM);

                                for (int i = 0; i < DigiTSDataModel.MBR_USART_NUM; i++)
                                {
                                    DataUnion d1 = default(DataUnion);
                                    d1.SHORT16_0 = (short)regs[i];

                                    commResponse.data.Add(d1);
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_DigiTS.SET_USART:
                            {
                                ushort[] regs2 = new ushort[DigiTSDataModel.MBR_USART_NUM];

                                IList<DataUnion> data = userCommand.data;
                                // This loop runs to MBR_USART_NUM regardless of data.Count, so the
                                // request must carry at least that many entries; a shorter list
                                // fails at the indexer before any register is written, and extra
                                // entries are ignored.
                                for (int i = 0; i < DigiTSDataModel.MBR_USART_NUM; i++)
                                {
                                    DataUnion d1 = data[i];
                                    regs2[i] = d1.USHORT16_0;
                                }

                                // Start address for the write; the block from MBR_USART_ADDRESS is
                                // overwritten in one transaction of MBR_USART_NUM registers.
                                ushort numberOfPoints = DigiTSDataModel.MBR_USART_ADDRESS;
                                // The configured timeouts are saved, and this write alone runs
                                // with 1000 ms for both reading and writing. The saved values are
                                // put back once the call returns or throws.
                                int writetimeout_old = master.Transport.WriteTimeout;
                                int readtimeout_old = master.Transport.ReadTimeout;
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                try
                                {
                                    // An exception from this write skips the success fields below,
                                    // so errorCode stays -1 and the catch handlers send the
                                    // response instead.
                                    master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, numberOfPoints, regs2);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = writetimeout_old;
                                    master.Transport.ReadTimeout = readtimeout_old;
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_DigiTS.GET_USERTAG:
                            {
                                // Reads MBR_USERTAG_NUM holding registers from MBR_USERTAG_0, one
                                // signed entry per register.
                                regs = master.ReadHoldingRegisters(
                                    (byte)this.deviceCommParams.modbusAddress,
                                    DigiTSDataModel.MBR_USERTAG_0,
                                    DigiTSDataModel.MBR_USERTAG_NUM);

                                for (int i = 0; i < DigiTSDataModel.MBR_USERTAG_NUM; i++)
                                {
                                    DataUnion d1 = default(DataUnion);
                                    d1.SHORT16_0 = (short)regs[i];

                                    commResponse.data.Add(d1);
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_DigiTS.SET_USERTAG:
                            {
                                ushort[] regs2 = new ushort[DigiTSDataModel.MBR_USERTAG_NUM];

                                IList<DataUnion> data = userCommand.data;
                                // As with SET_USART, the copy runs to MBR_USERTAG_NUM and needs at
                                // least that many entries in data; extra entries are ignored.
                                for (int i = 0; i < DigiTSDataModel.MBR_USERTAG_NUM; i++)
                                {
                                    DataUnion d1 = data[i];
                                    regs2[i] = d1.USHORT16_0;
                                }

                                ushort numberOfPoints = DigiTSDataModel.MBR_USERTAG_0;
                                // The transport timeouts are saved and restored around this write
                                // as for the USART block, so the configured values are back in
                                // force for the next request even when this write fails.
                                int writetimeout_old = master.Transport.WriteTimeout;
                                int readtimeout_old = master.Transport.ReadTimeout;
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, numberOfPoints, regs2);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = writetimeout_old;
                                    master.Transport.ReadTimeout = readtimeout_old;
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_DigiTS.GET_DEVICE_NAMEVERSION:
                            {
                                // Reads MBR_DEVICE_NAMEVERSION_NUM holding registers starting at
                                // MBR_DEVICE_MODULENAME1 in one transaction and returns each
                                // register as one signed entry; no decoding into text happens
                                // here.
                                regs = master.ReadHoldingRegisters(
                                    (byte)this.deviceCommParams.modbusAddress,
                                    DigiTSDataModel.MBR_DEVICE_MODULENAME1,
                                    DigiTSDataModel.MBR_DEVICE_NAMEVERSION_NUM);

                                for (int i = 0; i < DigiTSDataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                                {
                                    DataUnion d1 = default(DataUnion);
                                    d1.SHORT16_0 = (short)regs[i];

                                    commResponse.data.Add(d1);
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_DigiTS.GET_MODINFO:
                            {
                                // Reads the MBR_D_MODINFO_NUM block starting at
                                // MBR_D_MODINFO_YYYY, one signed entry per register.
                                regs = master.ReadHoldingRegisters(
                                    (byte)this.deviceCommParams.modbusAddress,
                                    DigiTSDataModel.MBR_D_MODINFO_YYYY,
                                    DigiTSDataModel.MBR_D_MODINFO_NUM);

                                for (int i = 0; i < DigiTSDataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    DataUnion d1 = default(DataUnion);
                                    d1.SHORT16_0 = (short)regs[i];

                                    commResponse.data.Add(d1);
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_DigiTS.SET_MODINFO:
                            {
                                ushort[] regs2 = new ushort[DigiTSDataModel.MBR_D_MODINFO_NUM];

                                IList<DataUnion> data = userCommand.data;
                                // Copies exactly MBR_D_MODINFO_NUM entries, so data must be at
                                // least that long; the block is then written from
                                // MBR_D_MODINFO_YYYY under the temporary 1000 ms timeouts.
                                for (int i = 0; i < DigiTSDataModel.MBR_D_MODINFO_NUM; i++)
                                {
                                    DataUnion d1 = data[i];
                                    regs2[i] = d1.USHORT16_0;
                                }

                                ushort numberOfPoints = DigiTSDataModel.MBR_D_MODINFO_YYYY;
                                int writetimeout_old = master.Transport.WriteTimeout;
                                int readtimeout_old = master.Transport.ReadTimeout;
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, numberOfPoints, regs2);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = writetimeout_old;
                                    master.Transport.ReadTimeout = readtimeout_old;
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_DigiTS.SET_DEBUGENABLE_PASSWORD:
                            {
                                // Sized to MBR_D_DEBUGENABLE_PASSWORD_NUM while the copy follows
                                // data.Count, with the same effect as the other padded setters:
                                // short data leaves zeros, long data throws before the write.
                                ushort[] regs2 = new ushort[DigiTSDataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];

                                IList<DataUnion> data = userCommand.data;
                                for (int i = 0; i < data.Count; i++)
                                {
                                    DataUnion d1 = data[i];
                                    regs2[i] = d1.USHORT16_0;
                                }

                                // The write starts at MBR_D_DEBUGENABLE_PASSWORD1 and covers the
                                // whole buffer with the normal transport timeouts, not the 1000 ms
                                // override.
                                ushort numberOfPoints = DigiTSDataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                                master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, numberOfPoints, regs2);

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_DigiTS.GET_TEMPSERIALNUMBER:
                            {
                                // Single-register read at MBR_FACTORYCONFIG_SERIALNUMBER, returned
                                // as one unsigned entry.
                                regs = master.ReadHoldingRegisters(
                                    (byte)this.deviceCommParams.modbusAddress,
                                    DigiTSDataModel.MBR_FACTORYCONFIG_SERIALNUMBER,
                                    1);

                                DataUnion d1 = default(DataUnion);
                                for (int i = 0; i < 1; i++)
                                {
                                    d1 = default(DataUnion);

                                    d1.USHORT16_0 = regs[i];

                                    commResponse.data.Add(d1);
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_DigiTS.SET_TEMPSERIALNUMBER:
                            {
                                // One-slot write to MBR_FACTORYCONFIG_SERIALNUMBER, following the
                                // same padding and overflow behaviour as the other single-register
                                // setters.
                                ushort[] regs2 = new ushort[1];

                                IList<DataUnion> data = userCommand.data;
                                for (int i = 0; i < data.Count; i++)
                                {
                                    DataUnion d1 = data[i];
                                    regs2[i] = d1.USHORT16_0;
                                }

                                ushort numberOfPoints = DigiTSDataModel.MBR_FACTORYCONFIG_SERIALNUMBER;
                                master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, numberOfPoints, regs2);

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_DigiTS.GET_DEFADDR:
                            {
                                // Reads the single register at
                                // MBR_FACTORYCONFIG_DEFAULTSLAVEADDRESS from the currently
                                // configured device address.
                                regs = master.ReadHoldingRegisters(
                                    (byte)this.deviceCommParams.modbusAddress,
                                    DigiTSDataModel.MBR_FACTORYCONFIG_DEFAULTSLAVEADDRESS,
                                    1);

                                DataUnion d1 = default(DataUnion);
                                for (int i = 0; i < 1; i++)
                                {
                                    d1 = default(DataUnion);

                                    d1.USHORT16_0 = regs[i];

                                    commResponse.data.Add(d1);
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_DigiTS.SET_DEFADDR:
                            {
                                // Writes one register at MBR_FACTORYCONFIG_DEFAULTSLAVEADDRESS;
                                // the request still goes to deviceCommParams.modbusAddress, so it
                                // changes a stored value without changing which address this loop
                                // talks to.
                                ushort[] regs2 = new ushort[1];

                                IList<DataUnion> data = userCommand.data;
                                for (int i = 0; i < data.Count; i++)
                                {
                                    DataUnion d1 = data[i];
                                    regs2[i] = d1.USHORT16_0;
                                }

                                ushort numberOfPoints = DigiTSDataModel.MBR_FACTORYCONFIG_DEFAULTSLAVEADDRESS;
                                master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, numberOfPoints, regs2);

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_DigiTS.GET_TEMPLOCATIONNUMBER:
                            {
                                // Single-register read at MBR_FACTORYCONFIG_LOCATIONNUMBER,
                                // returned as one unsigned entry.
                                regs = master.ReadHoldingRegisters(
                                    (byte)this.deviceCommParams.modbusAddress,
                                    DigiTSDataModel.MBR_FACTORYCONFIG_LOCATIONNUMBER,
                                    1);

                                DataUnion d1 = default(DataUnion);
                                for (int i = 0; i < 1; i++)
                                {
                                    d1 = default(DataUnion);

                                    d1.USHORT16_0 = regs[i];

                                    commResponse.data.Add(d1);
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_DigiTS.SET_TEMPLOCATIONNUMBER:
                            {
                                // One-slot write to MBR_FACTORYCONFIG_LOCATIONNUMBER with the same
                                // data rules as the other single-register setters.
                                ushort[] regs2 = new ushort[1];

                                IList<DataUnion> data = userCommand.data;
                                for (int i = 0; i < data.Count; i++)
                                {
                                    DataUnion d1 = data[i];
                                    regs2[i] = d1.USHORT16_0;
                                }

                                ushort numberOfPoints = DigiTSDataModel.MBR_FACTORYCONFIG_LOCATIONNUMBER;
                                master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, numberOfPoints, regs2);

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_DigiTS.GET_TEMPDEPTHVALUE:
                            {
                                // Single-register read at
                                // MBR_FACTORYCONFIG_MEASUREMENTFROMENDVALUE, returned as one
                                // unsigned entry.
                                regs = master.ReadHoldingRegisters(
                                    (byte)this.deviceCommParams.modbusAddress,
                                    DigiTSDataModel.MBR_FACTORYCONFIG_MEASUREMENTFROMENDVALUE,
                                    1);

                                DataUnion d1 = default(DataUnion);
                                for (int i = 0; i < 1; i++)
                                {
                                    d1 = default(DataUnion);

                                    d1.USHORT16_0 = regs[i];

                                    commResponse.data.Add(d1);
                                }

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                                commResponse.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_DigiTS.SET_TEMPDEPTHVALUE:
                            {
                                // One-slot write to MBR_FACTORYCONFIG_MEASUREMENTFROMENDVALUE; an
                                // empty request writes 0.
                                ushort[] regs2 = new ushort[1];                                

                                IList<DataUnion> data = userCommand.data;
                                for (int i = 0; i < data.Count; i++)
                                {
                                    DataUnion d1 = data[i];
                                    regs2[i] = d1.USHORT16_0;
                                }

                                ushort numberOfPoints = DigiTSDataModel.MBR_FACTORYCONFIG_MEASUREMENTFROMENDVALUE;
                                master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, numberOfPoints, regs2);

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_DigiTS.SET_REGCLEAR:
                            {
                                // Writes the caller's one value to MBR_REGCLEAR as given; what the
                                // device does with it depends entirely on what the request
                                // carries.
                                ushort[] regs2 = new ushort[1];

                                IList<DataUnion> data = userCommand.data;
                                for (int i = 0; i < data.Count; i++)
                                {
                                    DataUnion d1 = data[i];
                                    regs2[i] = d1.USHORT16_0;
                                }

                                ushort numberOfPoints = DigiTSDataModel.MBR_REGCLEAR;
                                master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, numberOfPoints, regs2);

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_DigiTS.SET_RESETFACTORY:
                            {
                                // Writes one value to MBR_FACTORYRESET. The success response is
                                // sent once the write transaction completes; nothing here waits
                                // for the device or checks it afterwards.
                                ushort[] regs2 = new ushort[1];

                                IList<DataUnion> data = userCommand.data;
                                for (int i = 0; i < data.Count; i++)
                                {
                                    DataUnion d1 = data[i];
                                    regs2[i] = d1.USHORT16_0;
                                }

                                ushort numberOfPoints = DigiTSDataModel.MBR_FACTORYRESET;
                                master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, numberOfPoints, regs2);

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
                        case ENUM_COMMAND_DigiTS.SET_RESETSYSTEM:
                            {
                                // Writes one value to MBR_SYSTEMRESET with the normal timeouts;
                                // errorCode 0 means only that the write transaction completed.
                                ushort[] regs2 = new ushort[1];

                                IList<DataUnion> data = userCommand.data;
                                for (int i = 0; i < data.Count; i++)
                                {
                                    DataUnion d1 = data[i];
                                    regs2[i] = d1.USHORT16_0;
                                }

                                ushort numberOfPoints = DigiTSDataModel.MBR_SYSTEMRESET;
                                master.WriteMultipleRegisters((byte)this.deviceCommParams.modbusAddress, numberOfPoints, regs2);

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                        case ENUM_COMMAND_DigiTS.SET_RESTOREDEFAULTSLAVEADDRESS:
                            {
                                // This case reads two entries by position: data[0] is the slave
                                // address the write is sent to and data[1] is the value written to
                                // MBR_SLAVEADDRESSRESET. Fewer than two entries fail at the
                                // indexer and go to the generic catch.
                                ushort[] regs1 = new ushort[1];
                                ushort[] regs2 = new ushort[1];

                                IList<DataUnion> data = userCommand.data;
                                regs1[0] = data[0].USHORT16_0;
                                regs2[0] = data[1].USHORT16_0;

                                ushort numberOfPoints = DigiTSDataModel.MBR_SLAVEADDRESSRESET;
                                // Addressed to regs1[0] rather than the configured address, so it
                                // can reach a device at any address; the byte cast keeps the low
                                // eight bits, so an entry of 257 would target address 1.
                                master.WriteMultipleRegisters((byte)regs1[0], numberOfPoints, regs2);

                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;

                                // The target address is returned in the response data so the
                                // listener knows which device received the write, since
                                // commResponse.slaveAddr still echoes the request's own slaveAddr.
                                DataUnion d1 = default(DataUnion);
                                d1.USHORT16_0 = regs1[0];
                                commResponse.data.Add(d1);

                                this.OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;

                    }
                }
                catch (TimeoutException ex)
                {
                    // A timeout after the transport's retries are used up. The message is prefixed
                    // with a space and errorCode stays -1; the loop then moves on to the next
                    // request, so a silent device does not stop the polling cycle.
                    commResponse.errorText = " " + ex.Message;
                    this.OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (Exception ex)
                {
                    // Any other failure, including error replies from the device and index errors
                    // while copying request data, is reported the same way as a timeout, and the
                    // loop continues.
                    commResponse.errorText = " " + ex.Message;
                    this.OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                finally
                {
                }


            }



            }
            finally
            {
                // Reached when the loop ends through isUserRequestStop or an exception.
                serialPort.Close();
            }
        }
    }
}
