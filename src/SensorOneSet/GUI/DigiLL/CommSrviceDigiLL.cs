/*
 * Runs a blocking loop that talks Modbus RTU over one serial port to a DigiLL device, turning
 * queued command requests into holding-register reads and writes and reporting each outcome as a
 * response event. Each pass takes the oldest one-off user request if one is waiting; otherwise it
 * takes the next entry of the repeating common list in round-robin order, and it sleeps briefly
 * when both lists are empty. The command code picks a register block: reads pack the returned
 * registers into DataUnion items, and writes unpack request items into a register array. Both
 * lists are touched only under their SyncRoot locks, so other code locking the same objects can
 * add requests while the loop runs. The port is opened once before the loop and closed when the
 * loop is left.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;
using Modbus;
using Modbus.Device;
using Modbus.Utility;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Utils;
using Com.DrasaRen.SensorOneSet.Properties;
using System.Threading;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiLL
{
    /// <summary>
    /// Serial Modbus worker for the DigiLL device. All of its behaviour lives in DoWork, which
    /// relies on the connection settings, both request lists, the stop flag and the OnMessageSend
    /// helper that it takes from BaseCommService.
    /// </summary>
    public class CommSrviceDigiLL : BaseCommService
    {      
        /// <summary>
        /// Only hands the connection settings to the base class; no port is opened until DoWork
        /// runs.
        /// </summary>
        public CommSrviceDigiLL(DeviceCommParams deviceCommParams)
            : base(deviceCommParams)
        {
        }

        /// <summary>
        /// Blocks the calling thread until isUserRequestStop is true, so a caller that must stay
        /// responsive runs it on a separate thread. A failing request does not end the loop,
        /// because each request has its own try/catch. Only a failed Open, or an exception escaping
        /// a catch block, makes DoWork return early.
        /// </summary>
        public void DoWork()
        {
            SerialPort serialPort = null;
            // Every line setting of the port comes from deviceCommParams, and all are applied
            // before Open so the port opens with them.
            serialPort = new SerialPort(deviceCommParams.commPort);
            serialPort.BaudRate = deviceCommParams.commBaudrate;
            serialPort.DataBits = deviceCommParams.commDatabits;
            serialPort.Parity = deviceCommParams.commParity;
            serialPort.StopBits = deviceCommParams.commStopbits;
            // Open sits before the try block, so if it throws (for example when the port is
            // missing or already in use), DoWork exits with that exception and there is no port to
            // close.
            serialPort.Open();
            try
            {
            // One RTU master wraps the port for the whole loop, so every request shares its
            // transport settings. The write cases that raise the timeouts therefore must restore
            // them.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(serialPort);
            // ReadTimeout is how long, in milliseconds, each reply is awaited. A failed exchange
            // is repeated Retries times, and only after the last try does the exception reach the
            // per-request catch blocks below.
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            master.Transport.Retries = deviceCommParams.commRetryCount;
            // Fixed 50 ms pause between retries, independent of the configured timeout.
            master.Transport.WaitToRetryMilliseconds = 50; 
            

            // Round-robin cursor into listCommonRequest that survives from pass to pass. With
            // three common requests the passes pick 0, 1, 2, then 0 again, provided no user
            // request is waiting.
            int commonRequestListNextIndex = 0;
            // The stop flag is only checked at the top of a pass, so a request already in
            // progress, including its retries, runs to the end first. An idle pass can add up to
            // another 100 ms before the stop is seen.
            while (isUserRequestStop == false)
            {
                ushort[] registers = null;
                CommRequest commRequest = null;
                // User requests take priority and are handled first in, first out. Each one is
                // removed when taken, so it is sent once and is not retried by the loop if it
                // fails. Any queued user request delays the common polling until the queue is
                // empty.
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
                    // Common requests are read but never removed, so the same entries are sent
                    // again and again for as long as they stay in the list.
                    lock (listCommonRequest.SyncRoot)
                    {                        
                        if (listCommonRequest.Count > 0)
                        {
                            // The cursor is checked under the lock because the list may have
                            // shrunk since the last pass. If the cursor is 4 and the list now
                            // holds 2 entries, it wraps to 0 instead of indexing past the end.
                            if (commonRequestListNextIndex >= listCommonRequest.Count)
                            {
                                commonRequestListNextIndex = 0;
                            }
                            // The post-increment leaves the cursor on the following entry. After
                            // the last entry it equals Count and is wrapped on the next pass.
                            commRequest = listCommonRequest[commonRequestListNextIndex++] as CommRequest;
                        }
                    }
                }
                // Nothing to do in either list.
                if (commRequest == null)
                {
                    // Sleeping avoids a busy spin on the CPU while both lists are empty.
                    Thread.Sleep(100);
                    continue;
                }
                
                // The response echoes the command so a listener can tell which request it answers.
                // errorCode stays -1 unless a case runs to completion, so -1 marks a failed
                // request.
                CommResponse commResponse = new CommResponse();
                commResponse.command = commRequest.command;
                commResponse.errorCode = -1;
                try
                {                   
                    // There is no default case, so a command code that matches no case leaves the
                    // switch without sending any response at all.
                    switch ((ENUM_COMMAND_DigiLL)commRequest.command)
                    {
                        case ENUM_COMMAND_DigiLL.GET_MSV_INT:
                            // The cast to byte keeps only the low eight bits of modbusAddress, so
                            // the slave address must lie in 0 to 255. The read asks for
                            // MBR_MEAS_NUM registers starting at MBR_MEAS_PWL_TYPE_RANGE in one
                            // request.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                DigiLLDataModel.MBR_MEAS_PWL_TYPE_RANGE, DigiLLDataModel.MBR_MEAS_NUM);
                            DataUnion dataUnionGetMeasI;
                            for (int i = 0; i < DigiLLDataModel.MBR_MEAS_NUM; i++)
                            {                               
                                dataUnionGetMeasI = new DataUnion();
                                // The cast to short reads the register as signed: 0xFFFF becomes
                                // -1 and 0x8000 becomes -32768, while 0x7FFF stays 32767.
                                dataUnionGetMeasI.SHORT16_0 = (short)registers[i];
                                commResponse.data.Add(dataUnionGetMeasI);
                            }
                            // The text is looked up by resource key on every response, so it
                            // follows the current UI culture of this thread.
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            // The response is only published after every register has been copied,
                            // so a listener never sees a partly filled data list for a successful
                            // read.
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        
                        case ENUM_COMMAND_DigiLL.GET_MSV_FLOAT:
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                DigiLLDataModel.MBR_MEAS_FLOAT_PWL_TYPE_RANGE_UNIT_DECIMAL, DigiLLDataModel.MBR_MEAS_FLOAT_NUM);                            
                            DataUnion dataUnionGetMeasF;
                            // Registers are taken in pairs, one DataUnion per pair. If
                            // MBR_MEAS_FLOAT_NUM were 6, three items would be built from registers
                            // 0-1, 2-3 and 4-5. Because of integer division, an odd count would
                            // leave the last register unused.
                            for (int i = 0; i < DigiLLDataModel.MBR_MEAS_FLOAT_NUM / 2; i++)
                            {
                                dataUnionGetMeasF = new DataUnion();
                                // The lower-addressed register of each pair goes into USHORT16_0
                                // and the next one into USHORT16_1. How the two halves combine
                                // into one value depends on DataUnion's layout.
                                dataUnionGetMeasF.USHORT16_0 = registers[2*i];
                                dataUnionGetMeasF.USHORT16_1 = registers[2 * i + 1];
                                commResponse.data.Add(dataUnionGetMeasF);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_DigiLL.GET_USERCONFIG:
                            // User configuration is returned as one unsigned 16-bit item per
                            // register, in register order.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    DigiLLDataModel.MBR_USERCONFIG_PRESSUREUNIT, DigiLLDataModel.MBR_USERCONFIG_NUM);
                            
                            DataUnion dataUnionGetUserConfig;
                            for (int i = 0; i < DigiLLDataModel.MBR_USERCONFIG_NUM; i++)
                            {
                                dataUnionGetUserConfig = new DataUnion();
                                dataUnionGetUserConfig.USHORT16_0 = registers[i];
                                commResponse.data.Add(dataUnionGetUserConfig);
                            }

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_DigiLL.SET_USERCONFIG:
                            // The array always spans the whole user-config block, and request
                            // items fill it from index 0. Registers without a matching item stay 0
                            // and are written as zero, because the write always covers
                            // MBR_USERCONFIG_NUM registers.
                            ushort[] dataUserConfigSet = new ushort[DigiLLDataModel.MBR_USERCONFIG_NUM];
                            for (int i = 0; i < commRequest.data.Count; i++)
                            {
                                dataUserConfigSet[i] = commRequest.data[i].USHORT16_0;
                            }
                            ushort mbrAddressUserConfigSet = DigiLLDataModel.MBR_USERCONFIG_PRESSUREUNIT;
                            // The whole block goes out in one write-multiple request starting at
                            // MBR_USERCONFIG_PRESSUREUNIT.
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, mbrAddressUserConfigSet, dataUserConfigSet);

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                            
                        case ENUM_COMMAND_DigiLL.GET_ZAC:
                            // Reads the zero-adjust/zero-trim block as one unsigned item per
                            // register.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    DigiLLDataModel.MBR_PWLZEROTRIM_ZAC, DigiLLDataModel.MBR_PWLZEROTRIM_NUM);

                            DataUnion dataUnionGetZAC;
                            for (int i = 0; i < DigiLLDataModel.MBR_PWLZEROTRIM_NUM; i++)
                            {
                                dataUnionGetZAC = new DataUnion();
                                dataUnionGetZAC.USHORT16_0 = registers[i];
                                commResponse.data.Add(dataUnionGetZAC);
                            }

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;


                        case ENUM_COMMAND_DigiLL.SET_ZAC:
                            // Writes MBR_PWLZEROTRIM_NUM registers starting at
                            // MBR_PWLZEROTRIM_ZAC, which is the same span that GET_ZAC reads.
                            // Unsupplied positions are written as zero.
                            ushort[] dataZSet = new ushort[DigiLLDataModel.MBR_PWLZEROTRIM_NUM];
                            for (int i = 0; i < commRequest.data.Count; i++)
                            {
                                dataZSet[i] = commRequest.data[i].USHORT16_0;
                            }
                            ushort mbrAddressZACSet = DigiLLDataModel.MBR_PWLZEROTRIM_ZAC;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, mbrAddressZACSet, dataZSet);

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_DigiLL.SET_ZTRIM:
                            // The array has MBR_PWLZEROTRIM_NUM entries but the write starts at
                            // MBR_PWLZEROTRIM_ZEROTRIM, so it covers that many registers from that
                            // address onward.
                            ushort[] dataZTRIMSet = new ushort[DigiLLDataModel.MBR_PWLZEROTRIM_NUM];
                            for (int i = 0; i < commRequest.data.Count; i++)
                            {
                                dataZTRIMSet[i] = commRequest.data[i].USHORT16_0;
                            }
                            ushort mbrAddressZTRIMSet = DigiLLDataModel.MBR_PWLZEROTRIM_ZEROTRIM;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, mbrAddressZTRIMSet, dataZTRIMSet);

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_DigiLL.SET_ZTRIMRESET:
                            // Uses the same start address and length as SET_ZTRIM, so the two
                            // commands differ only in the values the caller puts into the request.
                            ushort[] dataZTRIMRESETSet = new ushort[DigiLLDataModel.MBR_PWLZEROTRIM_NUM];
                            for (int i = 0; i < commRequest.data.Count; i++)
                            {
                                dataZTRIMRESETSet[i] = commRequest.data[i].USHORT16_0;
                            }
                            ushort mbrAddressZTRIMRESETSet = DigiLLDataModel.MBR_PWLZEROTRIM_ZEROTRIM;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, mbrAddressZTRIMRESETSet, dataZTRIMRESETSet);

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_DigiLL.GET_SENSORCONFIG:
                            // Sensor configuration comes back as pairs of registers, one DataUnion
                            // per pair, with the lower address in USHORT16_0.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    DigiLLDataModel.MBR_SENSORCFG_LOCALGRAVITYACC, DigiLLDataModel.MBR_SENSORCFG_NUM);

                            DataUnion dataSensorConfig;
                            for (int i = 0; i < DigiLLDataModel.MBR_SENSORCFG_NUM / 2; i++)
                            {
                                dataSensorConfig = new DataUnion();
                                dataSensorConfig.USHORT16_0 = registers[2*i];
                                dataSensorConfig.USHORT16_1 = registers[2 * i+1];
                                commResponse.data.Add(dataSensorConfig);
                            }

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_DigiLL.SET_SENSORCONFIG:
                            ushort[] dataSensorConfigSet = new ushort[DigiLLDataModel.MBR_SENSORCFG_NUM];
                            // This loop reads commRequest.data[i] for every i below
                            // MBR_SENSORCFG_NUM / 2, so the request must carry at least that many
                            // items. Item k fills registers 2k and 2k+1, which mirrors the layout
                            // GET_SENSORCONFIG produces.
                            for (int i = 0; i < DigiLLDataModel.MBR_SENSORCFG_NUM / 2; i++)
                            {
                                dataSensorConfigSet[2 * i] = commRequest.data[i].USHORT16_0;
                                dataSensorConfigSet[2 * i + 1] = commRequest.data[i].USHORT16_1;
                            }
                            ushort mbrAddressSensorCfgSet = DigiLLDataModel.MBR_SENSORCFG_LOCALGRAVITYACC;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, mbrAddressSensorCfgSet, dataSensorConfigSet);

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_DigiLL.GET_USART:
                            // The serial settings block is returned as signed 16-bit items, one
                            // per register.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    DigiLLDataModel.MBR_USART_ADDRESS, DigiLLDataModel.MBR_USART_NUM);
                            
                            for (int i = 0; i < DigiLLDataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion dataSerialConfig;
                                dataSerialConfig = new DataUnion();
                                dataSerialConfig.SHORT16_0 = (short)registers[i];
                                commResponse.data.Add(dataSerialConfig);
                            }

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_DigiLL.SET_USART:
                            ushort[] dataSerialConfigSet = new ushort[DigiLLDataModel.MBR_USART_NUM];
                            // Each of the MBR_USART_NUM positions is read from the request, so the
                            // request must carry at least that many items.
                            for (int i = 0; i < DigiLLDataModel.MBR_USART_NUM; i++)
                            {
                                dataSerialConfigSet[i] = commRequest.data[i].USHORT16_0;
                            }
                            
                            ushort mbrAddressUsartCfgSet = DigiLLDataModel.MBR_USART_ADDRESS;
                            // The transport timeouts are saved before being raised for this write.
                            // They are put back once it ends, even on failure, so later polling runs with
                            // the configured read timeout again.
                            int writeTimeout = master.Transport.WriteTimeout;
                            int readTimeout = master.Transport.ReadTimeout;
                            //IMPORTANT***: This line is to avoid timeout since the device will take some time to reset the serial port (PHY)
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                                // If the device does not answer within the raised timeout and
                                // retries, a TimeoutException leaves this block. The finally
                                // clause restores the saved timeouts before the catch below
                                // reports the error.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, mbrAddressUsartCfgSet, dataSerialConfigSet);
                            }
                            finally
                            {
                                // Restoring here, rather than after the write, keeps a failed
                                // write from leaving the one-second timeouts in place for all
                                // later polling.
                                master.Transport.WriteTimeout = writeTimeout;
                                master.Transport.ReadTimeout = readTimeout;
                            }

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;                       

                        case ENUM_COMMAND_DigiLL.GET_DEVICE_NAMEVERSION:
                            // The name/version block is returned as raw signed 16-bit registers;
                            // turning them into text is left to the listener.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    DigiLLDataModel.MBR_DEVICE_MODULENAME1, DigiLLDataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            for (int i = 0; i < DigiLLDataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                            {
                                DataUnion dataDeviceInfo;
                                dataDeviceInfo = new DataUnion();
                                dataDeviceInfo.SHORT16_0 = (short)registers[i];
                                commResponse.data.Add(dataDeviceInfo);
                            }                       

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_DigiLL.GET_USERTAG:
                            // The user tag is read as MBR_USERTAG_NUM signed registers starting at
                            // MBR_USERTAG_0.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    DigiLLDataModel.MBR_USERTAG_0, DigiLLDataModel.MBR_USERTAG_NUM);
                            for (int i = 0; i < DigiLLDataModel.MBR_USERTAG_NUM; i++)
                            {
                                DataUnion dataTag;
                                dataTag = new DataUnion();
                                dataTag.SHORT16_0 = (short)registers[i];
                                commResponse.data.Add(dataTag);
                            }

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_DigiLL.SET_USERTAG:
                            ushort[] dataTagSet = new ushort[DigiLLDataModel.MBR_USERTAG_NUM];
                            // Every tag position is taken from the request, so it must carry at
                            // least MBR_USERTAG_NUM items.
                            for (int i = 0; i < DigiLLDataModel.MBR_USERTAG_NUM; i++)
                            {
                                dataTagSet[i] = commRequest.data[i].USHORT16_0;
                            }
                            ushort mbrAddressTagSet = DigiLLDataModel.MBR_USERTAG_0;
                            // writeTimeout and readTimeout were declared in the SET_USART section.
                            // Locals declared in a switch section are in scope for the whole
                            // switch block, so they are reused here and given fresh values before
                            // use.
                            writeTimeout = master.Transport.WriteTimeout;
                            readTimeout = master.Transport.ReadTimeout;
                            // The same one-second window as for the serial settings write,
                            // restored in the finally below whether or not the write succeeds.
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, mbrAddressTagSet, dataTagSet);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = writeTimeout;
                                master.Transport.ReadTimeout = readTimeout;
                            }

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_DigiLL.SET_FACTORYRESET:
                            // A single register is written from the first request item, so the
                            // request needs at least one item.
                            ushort[] dataFactoryResetSet = new ushort[1];
                            for (int i = 0; i < 1; i++)
                            {
                                dataFactoryResetSet[i] = commRequest.data[i].USHORT16_0;
                            }
                            ushort mbrAddressFactoryResetSet = DigiLLDataModel.MBR_FACTORYRESET;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, mbrAddressFactoryResetSet, dataFactoryResetSet);

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_DigiLL.SET_SYSTEMRESET:
                            // Same single-register pattern as the factory reset, but aimed at
                            // MBR_SYSTEMRESET.
                            ushort[] dataSystemResetSet = new ushort[1];
                            for (int i = 0; i < 1; i++)
                            {
                                dataSystemResetSet[i] = commRequest.data[i].USHORT16_0;
                            }
                            ushort mbrAddressSystemResetSet = DigiLLDataModel.MBR_SYSTEMRESET;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, mbrAddressSystemResetSet, dataSystemResetSet);

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_DigiLL.GET_MODINFO:
                            // The module info block starting at MBR_D_MODINFO_YYYY is returned as
                            // signed 16-bit items, one per register.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    DigiLLDataModel.MBR_D_MODINFO_YYYY, DigiLLDataModel.MBR_D_MODINFO_NUM);
                            for (int i = 0; i < DigiLLDataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion dataModInfo;
                                dataModInfo = new DataUnion();
                                dataModInfo.SHORT16_0 = (short)registers[i];
                                commResponse.data.Add(dataModInfo);
                            }

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_DigiLL.SET_MODINFO:
                            ushort[] dataModInfoSet = new ushort[DigiLLDataModel.MBR_D_MODINFO_NUM];
                            // Requires MBR_D_MODINFO_NUM request items, one per register, in
                            // register order.
                            for (int i = 0; i < DigiLLDataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                dataModInfoSet[i] = commRequest.data[i].USHORT16_0;
                            }
                            ushort mbrAddressModInfoSet = DigiLLDataModel.MBR_D_MODINFO_YYYY;
                            // The timeouts are saved and raised to one second for this write as
                            // well, and are put back in the finally whether it succeeds or fails.
                            writeTimeout = master.Transport.WriteTimeout;
                            readTimeout = master.Transport.ReadTimeout;
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;
                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, mbrAddressModInfoSet, dataModInfoSet);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = writeTimeout;
                                master.Transport.ReadTimeout = readTimeout;
                            }

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                            
                        case ENUM_COMMAND_DigiLL.SET_DEBUGENABLE_PASSWORD:
                            // The array spans MBR_D_DEBUGENABLE_PASSWORD_NUM registers from
                            // MBR_D_DEBUGENABLE_PASSWORD1. Request items fill it from the start,
                            // and any positions not supplied are sent as zero.
                            ushort[] dataDebugEnablePasswordSet = new ushort[DigiLLDataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                            for (int i = 0; i < commRequest.data.Count; i++)
                            {
                                dataDebugEnablePasswordSet[i] = commRequest.data[i].USHORT16_0;
                            }
                            ushort mbrAddressDebugEnablePasswordSet = DigiLLDataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, mbrAddressDebugEnablePasswordSet, dataDebugEnablePasswordSet);

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;                      
                        

                        case ENUM_COMMAND_DigiLL.GET_DEBUG_FLOAT:
                            // Debug values are read in register pairs, one DataUnion per pair,
                            // following the same layout as GET_MSV_FLOAT.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                DigiLLDataModel.MBR_DEBUG_FLOAT_RAWPWLADCVALUE, DigiLLDataModel.MBR_DEBUG_FLOAT_NUM);
                            DataUnion dataUnionGetDebugF;
                            for (int i = 0; i < DigiLLDataModel.MBR_DEBUG_FLOAT_NUM / 2; i++)
                            {
                                dataUnionGetDebugF = new DataUnion();
                                dataUnionGetDebugF.USHORT16_0 = registers[2 * i];
                                dataUnionGetDebugF.USHORT16_1 = registers[2 * i + 1];
                                commResponse.data.Add(dataUnionGetDebugF);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_DigiLL.GET_SENSORCALIBCONFIG:
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    DigiLLDataModel.MBR_SENSORCALIB_PLVPOLAR, DigiLLDataModel.MBR_SENSORCALIB_NUM);

                            DataUnion dataSensorCalibConfig;
                            for (int i = 0; i < DigiLLDataModel.MBR_SENSORCALIB_NUM / 2; i++)
                            {
                                dataSensorCalibConfig = new DataUnion();
                                // The lower-addressed register is passed as the first argument of
                                // MakeUint32. The unsigned result is cast to int, which in C#'s
                                // default unchecked context turns 0xFFFFFFFF into -1 and leaves
                                // 0x7FFFFFFF unchanged.
                                dataSensorCalibConfig.INT32 = (int)DataUtils.MakeUint32(registers[2 * i], registers[2 * i + 1]);
                                commResponse.data.Add(dataSensorCalibConfig);
                            }

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_DigiLL.SET_SENSORCALIBCONFIG:
                            ushort[] dataSensorCalibConfigSet = new ushort[DigiLLDataModel.MBR_SENSORCALIB_NUM];
                            for (int i = 0; i < DigiLLDataModel.MBR_SENSORCALIB_NUM / 2; i++)
                            {
                                // Each request item is read through its UINT32 view and split into
                                // two 16-bit halves. The first out value is stored at the lower
                                // register 2i and the second at 2i+1. The request needs
                                // MBR_SENSORCALIB_NUM / 2 items.
                                uint use = commRequest.data[i].UINT32;
                                ushort hi16sw0, lo16sw1;
                                DataUtils.GetUint32Hi16Lo16(use, out hi16sw0, out lo16sw1);
                                dataSensorCalibConfigSet[2 * i] = hi16sw0;
                                dataSensorCalibConfigSet[2 * i + 1] = lo16sw1;
                            }
                            ushort mbrAddressSensorCalibCfgSet = DigiLLDataModel.MBR_SENSORCALIB_PLVPOLAR;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, mbrAddressSensorCalibCfgSet, dataSensorCalibConfigSet);

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_DigiLL.GET_SENSORCALIB:
                            // All calibration points are read in one request and returned as one
                            // 32-bit item per register pair.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    DigiLLDataModel.MBR_SENSORCALIBPOINT0_RAWAD_INTG, DigiLLDataModel.MBR_SENSORCALIBPOINT_NUM);

                            DataUnion dataSensorCalib;
                            for (int i = 0; i < DigiLLDataModel.MBR_SENSORCALIBPOINT_NUM / 2; i++)
                            {
                                dataSensorCalib = new DataUnion();
                                dataSensorCalib.INT32 = (int)DataUtils.MakeUint32(registers[2 * i], registers[2 * i + 1]);
                                commResponse.data.Add(dataSensorCalib);
                            }

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_DigiLL.SET_SENSORCALIB:
                            ushort[] dataSensorCalibSetSet = new ushort[4];
                            
                            // The request's channel field selects the calibration point, and only
                            // that point's registers are written.
                            int pointIndex = commRequest.channel;
                            IList<DataUnion> data = commRequest.data;

                            // Item 0 supplies the raw value for registers 0 and 1 of the point,
                            // and item 1 supplies the pressure for registers 2 and 3. Each 32-bit
                            // value is split the same way as in SET_SENSORCALIBCONFIG.
                            uint rawValueu32 = data[0].UINT32;
                            ushort hi16s, lo16s;
                            DataUtils.GetUint32Hi16Lo16(rawValueu32, out hi16s, out lo16s);
                            dataSensorCalibSetSet[0] = hi16s;
                            dataSensorCalibSetSet[1] = lo16s;

                            uint pointPressureu32 = commRequest.data[1].UINT32;                               
                            DataUtils.GetUint32Hi16Lo16(pointPressureu32, out hi16s, out lo16s);
                            dataSensorCalibSetSet[2] = hi16s;
                            dataSensorCalibSetSet[3] = lo16s;

                            // Each point spans four registers, so point 2 starts at
                            // MBR_SENSORCALIBPOINT0_RAWAD_INTG + 8 and the write covers base+8 to
                            // base+11. The sum is cast back to ushort to serve as a register
                            // address.
                            ushort mbrAddressSensorCalibSet = (ushort)(DigiLLDataModel.MBR_SENSORCALIBPOINT0_RAWAD_INTG + 4 * pointIndex);
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, mbrAddressSensorCalibSet, dataSensorCalibSetSet);

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_DigiLL.GET_SENSORTYPE:
                            // Reads exactly one register, the sensor type, and returns it as one
                            // unsigned item.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    DigiLLDataModel.MBR_FACTORYCONFIG_SENSORTYPE, 1);
                            DataUnion dataSensorTypeGet;
                            for (int i = 0; i < 1; i++)
                            {
                                dataSensorTypeGet = new DataUnion();
                                dataSensorTypeGet.USHORT16_0 = registers[i];
                                commResponse.data.Add(dataSensorTypeGet);
                            }

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_DigiLL.SET_SENSORTYPE:
                            // A one-register array, so the request should carry a single item
                            // holding the new sensor type.
                            ushort[] dataSensorTypeSet = new ushort[1];
                            for (int i = 0; i < commRequest.data.Count; i++)
                            {
                                dataSensorTypeSet[i] = commRequest.data[i].USHORT16_0;
                            }
                            ushort mbrAddressSensorTypeSet = DigiLLDataModel.MBR_FACTORYCONFIG_SENSORTYPE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, mbrAddressSensorTypeSet, dataSensorTypeSet);

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_DigiLL.GET_TEMPSENSOR:
                            // Reads exactly one register, the temperature sensor selection, and
                            // returns it as one unsigned item.
                            registers = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress,
                                    DigiLLDataModel.MBR_FACTORYCONFIG_TEMPSENSOR, 1);
                            DataUnion dataTempSensorGet;
                            for (int i = 0; i < 1; i++)
                            {
                                dataTempSensorGet = new DataUnion();
                                dataTempSensorGet.USHORT16_0 = registers[i];
                                commResponse.data.Add(dataTempSensorGet);
                            }

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_DigiLL.SET_TEMPSENSOR:
                            // Writes one register at MBR_FACTORYCONFIG_TEMPSENSOR from the first
                            // request item.
                            ushort[] dataTempSensorSet = new ushort[1];
                            for (int i = 0; i < commRequest.data.Count; i++)
                            {
                                dataTempSensorSet[i] = commRequest.data[i].USHORT16_0;
                            }
                            ushort mbrAddressTempSensorSet = DigiLLDataModel.MBR_FACTORYCONFIG_TEMPSENSOR;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, mbrAddressTempSensorSet, dataTempSensorSet);

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;                           
                    }                   
                }
                catch (TimeoutException te)
                {
                    // Timeouts are reported in the same way as other failures. errorCode stays -1,
                    // and errorText holds the exception message with a leading space. The loop
                    // then moves on to the next request.
                    commResponse.errorText = " " + te.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (Exception exp)
                {
                    // Catches everything else raised while serving the request, such as a Modbus
                    // exception reply, a port I/O error, or an index error from a request that
                    // carries too few data items. A data list already partly filled by a read may
                    // still be attached to this failure response.
                    commResponse.errorText = " " + exp.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                finally
                {
                }                
            }
            }
            finally
            {
                // Reached after the stop flag is set, or when an exception leaves the loop, such
                // as one thrown by a MessageSend handler inside a catch block.
                serialPort.Close();
            }
        }
    }
}
