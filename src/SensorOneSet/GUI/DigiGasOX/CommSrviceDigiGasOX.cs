/*
 * Runs a single Modbus RTU polling loop over one serial port and reports every exchange back
 * through an event. Callers queue work with AddUserRequest (one-shot, first in first out) and
 * AddCommonRequest (repeating, one per command), then run DoWork on a background thread and end it
 * with RequestStop. Each pass of the loop takes one request and runs it. A waiting user request
 * always goes before the next poll, and polls rotate through the common list. Each request maps to
 * one holding-register read or one multi-register write. The result, or the exception text, is
 * packed into a CommResponse and raised through MessageSend on the worker thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Modbus.Device;
using System.Threading;
using System.IO.Ports;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiGasOX
{
    /// <summary>
    /// Event payload that hands one finished CommResponse to MessageSend subscribers.
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        /// <summary>
        /// The response for one request. It is filled in by DoWork before the event is raised.
        /// </summary>
        public CommResponse commRespose;
        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }
    }

    /// <summary>
    /// Owns the serial port and Modbus master for one device. Other threads share only the two
    /// request lists, which are guarded by their SyncRoot, and the stop flag.
    /// </summary>
    public class CommSrviceDigiGasOX
    {
        public Thread sendthread;

        /// <summary>
        /// Set by RequestStop from another thread and read at the top of every loop pass. Being
        /// volatile lets the loop see the change without a lock.
        /// </summary>
        volatile bool _shouldStop;

        /// <summary>
        /// Holds the port, framing, timeout, retry and slave-address settings. DoWork reads them
        /// when it opens the port and on every request.
        /// </summary>
        DeviceCommParams deviceCommParams = null;

        /// <summary>
        /// One-shot requests. DoWork removes each one as it takes it, so each runs once, oldest
        /// first.
        /// </summary>
        List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Repeating poll requests. DoWork never removes them; it cycles through them whenever no
        /// user request is waiting.
        /// </summary>
        List<CommRequest> listCommonRequest = new List<CommRequest>();


        public CommSrviceDigiGasOX(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// Appends under the same lock DoWork uses to dequeue, so callers on the UI thread can add
        /// requests while the loop runs. Duplicate commands are kept and each one runs.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }

        /// <summary>
        /// Adds a poll only if no request with an equal command is already listed. If GET_MSV is
        /// already polled, a second GET_MSV request is dropped along with any data it carries. The
        /// first one added keeps polling.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {
                // Compares with Equals, so the match follows whatever equality the command's type
                // defines.
                var q = listCommonRequest.Where(p => p.command.Equals(commRequest.command)).ToList();
                if (q.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }

        // Define the event handler delegate.
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);

        // Define the event handler.
        public event MessageEventHandler MessageSend;

        /// <summary>
        /// Runs synchronously on the calling thread, which for every call here is the DoWork
        /// thread. Windows Forms handlers must therefore marshal to the UI thread before touching
        /// controls. With no subscribers the response is simply dropped.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            // Raise the event by using the () operator.
            if (MessageSend != null)
                MessageSend(sender, e);
        }



        /// <summary>
        /// Blocks until RequestStop is called. Opening the port happens before the loop's try
        /// block, so an error from Open leaves this method before any request runs.
        /// </summary>
        public void DoWork()
        {
            SerialPort serialPort = null;
            serialPort = new SerialPort(
                deviceCommParams.commPort
                , deviceCommParams.commBaudrate
                , deviceCommParams.commParity
                , deviceCommParams.commDatabits
                , deviceCommParams.commStopbits
                );
            serialPort.Open();
            try
            {

            // RTU framing over the open port. A failed exchange is tried again up to
            // commRetryCount times, with a 50 ms pause between attempts.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(serialPort);
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            master.Transport.Retries = deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;

            // Kept outside the loop so the rotation position carries over between passes.
            int commonIndex = 0;
            while (!_shouldStop)
            {
                // Reset each pass so a read result from a previous request can never leak into
                // this one.
                ushort[] refs = null;
                CommRequest commRequest = null;
                // Takes at most one user request per pass. Polling resumes only after the user
                // queue is empty, so a burst of user commands delays polls but is never
                // interleaved with them.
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
                            // Post-increments, then wraps at the list length. With three polls A,
                            // B and C: index 0 gives A and becomes 1, and index 2 gives C and
                            // becomes 3. Because 3 is not less than 3, the index goes back to 0,
                            // so the sequence is A, B, C, A and so on.
                            commRequest = listCommonRequest[commonIndex++];
                            if (!(commonIndex < listCommonRequest.Count))
                            {
                                commonIndex = 0;
                            }
                        }
                    }
                }
                if (commRequest == null)
                {
                    // With both lists empty, the short sleep keeps the loop from spinning a core
                    // while it waits for work.
                    Thread.Sleep(10);
                    continue;
                }

                // A fresh response per request, tagged with the request's command so subscribers
                // can tell replies apart.
                CommResponse commResponse = new CommResponse();
                commResponse.command = commRequest.command;
                // Starts as failed. Only a case that completes its Modbus call sets 0, so both
                // catch paths report -1. A command with no case below sends no response at all.
                commResponse.errorCode = -1;

                try
                {
                    switch ((ENUM_COMMAND_DigiGasOX)commRequest.command)
                    {
                        // Reads the raw measurement block. Each register is cast to short, so the
                        // device's 16-bit values are treated as signed. For example, 0xFFFF
                        // arrives as -1 and 0x7FFF as 32767.
                        case ENUM_COMMAND_DigiGasOX.GET_MSV:
                            refs = master.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress, 
                                DigiGasOXDataModel.REG_MEAS_O2MBAR_NOCALIB, 
                                DigiGasOXDataModel.REG_MEAS_NUM_NOCALIB);

                            // The loop trusts that the reply holds the requested count of
                            // registers and indexes refs up to that count.
                            DataUnion resultU_1;
                            for (int i = 0; i < DigiGasOXDataModel.REG_MEAS_NUM_NOCALIB; i++)
                            {
                                resultU_1 = new DataUnion();
                                resultU_1.SHORT16_0 = (short)refs[i];
                                commResponse.data.Add(resultU_1);
                            }

                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        // Same signed conversion as GET_MSV, but over the calibrated measurement
                        // block.
                        case ENUM_COMMAND_DigiGasOX.GET_MSV_CALIBED:
                            refs = master.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                DigiGasOXDataModel.REG_MEAS_O2MBAR, 
                                DigiGasOXDataModel.REG_MEAS_NUM);

                            DataUnion resultU_2;
                            for (int i = 0; i < DigiGasOXDataModel.REG_MEAS_NUM; i++)
                            {
                                resultU_2 = new DataUnion();
                                resultU_2.SHORT16_0 = (short)refs[i];
                                commResponse.data.Add(resultU_2);
                            }

                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        // User settings are reported unsigned in USHORT16_0, so 0xFFFF stays
                        // 65535.
                        case ENUM_COMMAND_DigiGasOX.GET_SENSORUSERCONFIG:
                            refs = master.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                DigiGasOXDataModel.REG_USERCONFIG_TEMPUNIT, 
                                DigiGasOXDataModel.REG_USERCONFIG_NUM);
                            DataUnion resultU_3;
                            for (int i = 0; i < DigiGasOXDataModel.REG_USERCONFIG_NUM; i++)
                            {
                                resultU_3 = new DataUnion();
                                resultU_3.USHORT16_0 = refs[i];
                                commResponse.data.Add(resultU_3);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_DigiGasOX.SET_SENSORUSERCONFIG:

                            // Sized to the full register block, but filled only for as many
                            // entries as the request carries. Entries beyond the request stay 0
                            // and are still written. More entries than the block throws
                            // IndexOutOfRangeException, which the general catch reports.
                            ushort[] uValues_3 = new ushort[DigiGasOXDataModel.REG_USERCONFIG_NUM];
                            IList<DataUnion> values_3 = commRequest.data;
                            for (int i = 0; i < values_3.Count; i++)
                            {
                                DataUnion commRequestData = values_3[i];
                                uValues_3[i] = commRequestData.USHORT16_0;
                            }

                            ushort writeStartAddress_3 = DigiGasOXDataModel.REG_USERCONFIG_TEMPUNIT;

                            // Writes the whole block in one request, starting at the first
                            // user-setting register.
                            master.WriteMultipleRegisters(
                                (byte)deviceCommParams.modbusAddress, 
                                writeStartAddress_3,
                                uValues_3);

                            commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;


                        case ENUM_COMMAND_DigiGasOX.GET_SENSORFACTORYCONFIG:
                            // Factory settings are read as one block and reported unsigned, like
                            // the user settings.
                            refs = master.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                DigiGasOXDataModel.MBR_FACTORYCONFIG_SENSORTYPE,
                                DigiGasOXDataModel.MBR_FACTORYCONFIG_NUM);
                            DataUnion resultU_4;
                            for (int i = 0; i < DigiGasOXDataModel.MBR_FACTORYCONFIG_NUM; i++)
                            {
                                resultU_4 = new DataUnion();
                                resultU_4.USHORT16_0 = refs[i];
                                commResponse.data.Add(resultU_4);
                            }
                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_DigiGasOX.SET_SENSORFACTORYCONFIG:
                            // Same fill rule as the user-settings write: a short request leaves
                            // trailing registers at 0, and the whole block is always written.
                            ushort[] uValues_4 = new ushort[DigiGasOXDataModel.MBR_FACTORYCONFIG_NUM];
                            IList<DataUnion> values_4 = commRequest.data;
                            for (int i = 0; i < values_4.Count; i++)
                            {
                                DataUnion commRequestData = values_4[i];
                                uValues_4[i] = commRequestData.USHORT16_0;
                            }

                            ushort writeStartAddress_4 = DigiGasOXDataModel.MBR_FACTORYCONFIG_SENSORTYPE;

                            master.WriteMultipleRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                writeStartAddress_4,
                                uValues_4);

                            commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;


                        case ENUM_COMMAND_DigiGasOX.GET_USART:
                            // Serial-line settings are reported signed, with the same short cast
                            // as the measurements.
                            refs = master.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress, 
                                DigiGasOXDataModel.MBR_USART_ADDRESS, 
                                DigiGasOXDataModel.MBR_USART_NUM);

                            for (int i = 0; i < DigiGasOXDataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion resultU_5 = new DataUnion();
                                resultU_5.SHORT16_0 = (short)refs[i];
                                commResponse.data.Add(resultU_5);
                            }

                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_DigiGasOX.SET_USART:
                            ushort[] uValues_6 = new ushort[DigiGasOXDataModel.MBR_USART_NUM];
                            IList<DataUnion> values_6 = commRequest.data;
                            // Loops over the block size, not the request's length. The request
                            // must therefore carry at least that many entries, or the indexer
                            // throws and the error path reports it.
                            for (int i = 0; i < DigiGasOXDataModel.MBR_USART_NUM; i++)
                            {
                                DataUnion commRequestData = values_6[i];
                                uValues_6[i] = commRequestData.USHORT16_0;
                            }

                            ushort writeStartAddress_6 = DigiGasOXDataModel.MBR_USART_ADDRESS;

                            // The configured timeouts are saved so that only this write runs with
                            // the fixed 1000 ms. They are put back right after it returns, so
                            // later requests use the configured values again.
                            int writeTimeout_6 = master.Transport.WriteTimeout;
                            int readTimeout_6 = master.Transport.ReadTimeout;

                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;

                            try
                            {
                                master.WriteMultipleRegisters(
                                    (byte)deviceCommParams.modbusAddress,
                                    writeStartAddress_6,
                                    uValues_6);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = writeTimeout_6;
                                master.Transport.ReadTimeout = readTimeout_6;
                            }

                            commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_DigiGasOX.GET_DEVICE_NAMEVERSION:
                            // Name and version registers are passed through as signed shorts. Any
                            // decoding into text is left to the subscriber.
                            refs = master.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                DigiGasOXDataModel.MBR_DEVICE_MODULENAME1,
                                DigiGasOXDataModel.MBR_DEVICE_NAMEVERSION_NUM);

                            for (int i = 0; i < DigiGasOXDataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
                            {
                                DataUnion resultU_7 = new DataUnion();
                                resultU_7.SHORT16_0 = (short)refs[i];
                                commResponse.data.Add(resultU_7);
                            }

                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_DigiGasOX.GET_USERTAG:
                            // Tag registers are read as one block and reported signed.
                            refs = master.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                DigiGasOXDataModel.MBR_USERTAG_0,
                                DigiGasOXDataModel.MBR_USERTAG_NUM);

                            for (int i = 0; i < DigiGasOXDataModel.MBR_USERTAG_NUM; i++)
                            {
                                DataUnion resultU_8 = new DataUnion();
                                resultU_8.SHORT16_0 = (short)refs[i];
                                commResponse.data.Add(resultU_8);
                            }

                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_DigiGasOX.SET_USERTAG:
                            ushort[] uValues_9 = new ushort[DigiGasOXDataModel.MBR_USERTAG_NUM];
                            IList<DataUnion> values_9 = commRequest.data;
                            // Like the serial-settings write, this indexes the request up to the
                            // block size, so the request needs at least that many entries.
                            for (int i = 0; i < DigiGasOXDataModel.MBR_USERTAG_NUM; i++)
                            {
                                DataUnion commRequestData = values_9[i];
                                uValues_9[i] = commRequestData.USHORT16_0;
                            }

                            ushort writeStartAddress_9 = DigiGasOXDataModel.MBR_USERTAG_0;

                            // Saved and restored around the write, as for the serial settings, so
                            // the 1000 ms timeouts apply to this one exchange only.
                            int writeTimeout_9 = master.Transport.WriteTimeout;
                            int readTimeout_9 = master.Transport.ReadTimeout;

                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;

                            try
                            {
                                master.WriteMultipleRegisters(
                                    (byte)deviceCommParams.modbusAddress,
                                    writeStartAddress_9,
                                    uValues_9);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = writeTimeout_9;
                                master.Transport.ReadTimeout = readTimeout_9;
                            }

                            commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;

                        case ENUM_COMMAND_DigiGasOX.GET_MODINFO:
                            // The module-info block is read starting at its first register and
                            // reported signed.
                            refs = master.ReadHoldingRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                DigiGasOXDataModel.MBR_D_MODINFO_YYYY,
                                DigiGasOXDataModel.MBR_D_MODINFO_NUM);

                            for (int i = 0; i < DigiGasOXDataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion resultU_10 = new DataUnion();
                                resultU_10.SHORT16_0 = (short)refs[i];
                                commResponse.data.Add(resultU_10);
                            }

                            commResponse.errorText = Resources.INFO_READ_SUCCESS;
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;
                        case ENUM_COMMAND_DigiGasOX.SET_MODINFO:
                            ushort[] uValues = new ushort[DigiGasOXDataModel.MBR_D_MODINFO_NUM];
                            IList<DataUnion> values = commRequest.data;
                            // Requires a full block of entries in the request, as with the tag
                            // write.
                            for (int i = 0; i < DigiGasOXDataModel.MBR_D_MODINFO_NUM; i++)
                            {
                                DataUnion commRequestData = values[i];
                                uValues[i] = commRequestData.USHORT16_0;
                            }

                            ushort writeStartAddress = DigiGasOXDataModel.MBR_D_MODINFO_YYYY;

                            // Same save, set to 1000 ms and restore of the timeouts as the other
                            // info writes.
                            int writeTimeout = master.Transport.WriteTimeout;
                            int readTimeout = master.Transport.ReadTimeout;

                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;

                            try
                            {
                                master.WriteMultipleRegisters(
                                    (byte)deviceCommParams.modbusAddress,
                                    writeStartAddress, 
                                    uValues);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = writeTimeout;
                                master.Transport.ReadTimeout = readTimeout;
                            }

                            commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;

                        case ENUM_COMMAND_DigiGasOX.SET_DEBUGENABLE_PASSWORD:
                            // Uses the user-settings fill rule: the request's entries fill the
                            // block from the start, the rest stay 0, and the configured timeouts
                            // are kept.
                            ushort[] uValues_a = new ushort[DigiGasOXDataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                            IList<DataUnion> values_a = commRequest.data;
                            for (int i = 0; i < values_a.Count; i++)
                            {
                                DataUnion commRequestData = values_a[i];
                                uValues_a[i] = commRequestData.USHORT16_0;
                            }

                            ushort writeStartAddress_a = DigiGasOXDataModel.MBR_D_DEBUGENABLE_PASSWORD1;

                            master.WriteMultipleRegisters(
                                (byte)deviceCommParams.modbusAddress,
                                writeStartAddress_a,
                                uValues_a);

                            commResponse.errorText = Resources.INFO_WRITE_SUCCESS;
                            commResponse.errorCode = 0;
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));

                            break;

                    }
                }
                catch (TimeoutException e)
                {
                    // errorCode stays -1. The leading space separates the message from whatever
                    // text the subscriber puts before it.
                    commResponse.errorText = " " + e.Message;
                    this.OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (Exception e)
                {
                    commResponse.errorText = " " + e.Message;
                    this.OnMessageSend(this, new MessageEventArgs(commResponse));

                }
                finally
                {

                }
            }
            }
            finally
            {
                // Reached when the loop ends through the stop flag or an exception leaves it. It
                // frees the port so another session can open it.
                serialPort.Close();
            }
        }


        /// <summary>
        /// Returns at once without waiting. The loop sees the flag only at its next pass, so a
        /// request already on the wire finishes first, which can take up to its timeout on each
        /// try.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }

    }
}
