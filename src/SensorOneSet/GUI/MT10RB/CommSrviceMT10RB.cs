/*
 * Runs the serial Modbus RTU conversation with one MT10RB sensor in a loop on a worker thread.
 * Other threads queue CommRequest objects in two ways: AddUserRequest for one-shot reads and
 * writes, and AddCommonRequest for requests that are polled again and again. DoWork opens the port
 * and builds the Modbus master. On each pass it takes the oldest user request, or else the next
 * common request in round-robin order, maps its command to holding-register reads or writes, and
 * raises MessageSend with a CommResponse. The two request lists are the only state shared between
 * threads, each guarded by its own SyncRoot lock. RequestStop sets a volatile flag that DoWork
 * checks once per pass before it finally closes the port.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

using Modbus.Device;

using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.MT10RB
{

    /// <summary>
    /// Owns the two request queues, the stop flag and the MessageSend event. Every exchange with
    /// the device happens inside DoWork, on whichever thread calls it, so the device never sees two
    /// requests at once.
    /// </summary>
    public class CommSrviceMT10RB
    {
        /// <summary>
        /// Public handle for the worker thread. Nothing in this class assigns or starts it, so
        /// DoWork runs on whatever thread the owner chooses.
        /// </summary>
        public Thread sendthread;//串口通信线程

        /// <summary>
        /// Written by RequestStop from another thread and read by the DoWork loop. Volatile makes
        /// each loop check see the latest write without taking a lock.
        /// </summary>
        private volatile bool _shouldStop;
        /* 串口通信参数配置 */
        private DeviceCommParams deviceCommParams = null;

        /// <summary>
        /// One-shot requests, served first in, first out. DoWork removes each one as it takes it,
        /// so every request here is sent exactly once.
        /// </summary>
        List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Polled requests, at most one per command value. DoWork reads them in turn but never
        /// removes them, so each one keeps being sent on every round for as long as the loop runs.
        /// </summary>
        List<CommRequest> listCommonRequest = new List<CommRequest>();

        /// <summary>
        /// Keeps the settings object. The port and Modbus master are built from it only when DoWork
        /// starts, and the Modbus address is read from it again on every request.
        /// </summary>
        public CommSrviceMT10RB(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// Queues a one-shot request from any thread. There is no duplicate check, so adding the
        /// same command twice queues two exchanges, served in the order added.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            // This is the same SyncRoot lock that DoWork takes when it removes the head entry, so
            // an add and a removal never interleave on the list.
            lock ((listUserRequest as System.Collections.ICollection).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }

        //add Common CommRequest and check if the same already exists.
        public void AddCommonRequest(CommRequest commRequest)
        {
            // The lock is held across both the duplicate check and the Add, so two threads adding
            // the same command cannot both pass the check. DoWork takes the same lock when it
            // picks the next polled request.
            lock ((listCommonRequest as System.Collections.ICollection).SyncRoot)
            {
                System.Collections.IList commRequestList;
                // Matching is by command value only. A second request with the same command but
                // different data or channel is dropped, and the first one stays unchanged. For
                // example, adding GET_MEASVALUE twice leaves one polled GET_MEASVALUE entry.
                commRequestList = (from p in listCommonRequest where p.command == commRequest.command select p).ToList();
                if ((commRequestList == null) || (commRequestList.Count == 0))
                {
                    // Appended at the end, so it joins the polling rotation after the entries
                    // already present.
                    listCommonRequest.Add(commRequest);
                }
            }
        }


        /// <summary>
        /// Handler signature for MessageSend. The MessageEventArgs it receives is constructed from
        /// the CommResponse built in DoWork.
        /// </summary>
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        /// <summary>
        /// Raised once per finished exchange, whether it succeeded or failed, from inside DoWork.
        /// Handlers therefore run synchronously on the worker thread and hold up the next request
        /// until they return. A Windows Forms handler has to marshal to the UI thread itself before
        /// touching controls.
        /// </summary>
        public event MessageEventHandler MessageSend;
        /// <summary>
        /// Raiser used by DoWork for every result. It does nothing when no handler is attached, so
        /// results produced before anyone subscribes are lost.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        }

        //读取数据
        public void DoWork()
        {
            // The port is opened once for the whole life of the loop and shared by every request,
            // so all exchanges run strictly one after another.
            SerialPort serialport = null;
            serialport = new SerialPort(
                deviceCommParams.commPort,
                deviceCommParams.commBaudrate,
                deviceCommParams.commParity,
                deviceCommParams.commDatabits,
                deviceCommParams.commStopbits);

            // Open throws if the port is missing or already in use. That exception is not caught
            // in this method, so it leaves DoWork before the loop starts and no MessageSend event
            // is raised.
            serialport.Open();
            try
            {
            // RTU framing over the open port. This master is the only object that talks to the
            // device for the rest of DoWork.
            IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(serialport);
            // Default reply wait taken from the settings. Some write cases below swap it out for a
            // single exchange and then put it back.
            master.Transport.ReadTimeout = deviceCommParams.commTimeout;
            // A failed exchange is sent again up to commRetryCount more times, with a 50 ms pause
            // between tries, before the exception reaches the catch blocks below.
            master.Transport.Retries = deviceCommParams.commRetryCount;
            master.Transport.WaitToRetryMilliseconds = 50;

            // Position of the next polled request in listCommonRequest. It persists across passes,
            // so polling walks the list in order and wraps back to 0.
            int commonRequestIndex = 0;

            // Checked once per pass, so a stop request takes effect only after the exchange in
            // progress has finished, including all its retries and timeouts.
            while (!_shouldStop)
            {
                // Holds the register values returned by the read in whichever case runs; write
                // cases leave it unused.
                ushort[] coils;
                CommRequest commRequest = null;

                // One-shot requests always come first: the head of listUserRequest is taken before
                // the polled list is even looked at.
                lock ((listUserRequest as System.Collections.ICollection).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        commRequest = listUserRequest[0];
                        // Removed while still under the lock, so once the worker has taken a
                        // request, no other thread sees it as queued.
                        listUserRequest.RemoveAt(0);
                    }
                }

                // The loop falls back to the polled list only when no one-shot request was
                // waiting.
                if (commRequest == null)
                {
                    lock ((listCommonRequest as System.Collections.ICollection).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Round-robin step: take the entry at the saved index, then advance.
                            // With three polled requests the passes take entries 0, 1 and 2; after
                            // the third take the index reaches 3, equals Count, and is reset to 0.
                            commRequest = listCommonRequest[commonRequestIndex++];
                            // Wrapping is tested right after the advance, against the Count at
                            // that moment. Because the list only grows, the saved index always
                            // points at a valid entry on the next pass.
                            if (commonRequestIndex >= listCommonRequest.Count)
                            {
                                commonRequestIndex = 0;
                            }
                        }
                    }
                }
                // With both lists empty, wait before checking again.
                if (commRequest == null)
                {
                    Thread.Sleep(100);
                    continue;
                }

                // A fresh response is built on every pass and echoes the request's command, so
                // handlers can tell which request it answers.
                CommResponse commResponse = new CommResponse();
                commResponse.command = commRequest.command;
                // -1 marks failure. Each case sets 0 only after its exchange has returned, so any
                // exception leaves -1 in place.
                commResponse.errorCode = -1;
                try
                {
                    // The command value is cast to the MT10RB command enum. A value with no
                    // matching case falls through the switch with no exchange and no MessageSend
                    // event.
                    switch ((ENUM_COMMAND_MT10RB)commRequest.command)
                    {
                        // Reads CHANNEL_TOTALNUM_SNRINPUT consecutive registers starting at
                        // MBR_MEASVALUE_CHN0 and returns one DataUnion per register, in register
                        // order.
                        case ENUM_COMMAND_MT10RB.GET_MEASVALUE:
                            //读传感器保持寄存器数据
                            coils = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RBDataModel.MBR_MEASVALUE_CHN0, MT10RBDataModel.CHANNEL_TOTALNUM_SNRINPUT);
                            DataUnion tempDU;
                            tempDU = new DataUnion();
                            for (int ii = 0; ii < MT10RBDataModel.CHANNEL_TOTALNUM_SNRINPUT; ii++)
                            {
                                tempDU = new DataUnion();
                                // Stored through the signed field, so the register bits are read
                                // as a 16-bit signed number: 0x0064 gives 100, 0xFF9C gives -100
                                // and 0xFFFF gives -1.
                                tempDU.SHORT16_0 = (short)coils[ii];
                                commResponse.data.Add(tempDU);
                            }
                            // Success text comes from the localized resources and reaches handlers
                            // together with errorCode 0.
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            // Raised before break, so the handler runs inside the try. If a
                            // handler throws, the catch below raises MessageSend a second time for
                            // the same response object, with errorText replaced by the exception
                            // message.
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RB.GET_SOILTYPE:
                            // REG_SNRUSRCFG_NUM registers starting at MBR_SOILTYPE, one DataUnion
                            // per register.
                            coils = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RBDataModel.MBR_SOILTYPE, MT10RBDataModel.REG_SNRUSRCFG_NUM);
                            DataUnion tempDU2;
                            tempDU2 = new DataUnion();
                            for (int ii = 0; ii < MT10RBDataModel.REG_SNRUSRCFG_NUM; ii++)
                            {
                                tempDU2 = new DataUnion();
                                // Unlike the measurement read, these values go through the
                                // unsigned field, so 0xFFFF stays 65535.
                                tempDU2.USHORT16_0 = coils[ii];
                                commResponse.data.Add(tempDU2);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RB.SET_SOILTYPE:
                            // Sized to the whole block, so the write always covers
                            // REG_SNRUSRCFG_NUM registers. Entries the request leaves out are sent
                            // as 0; a request with more entries than that throws while filling,
                            // and the general catch reports it.
                            ushort[] writesoiltype = new ushort[MT10RBDataModel.REG_SNRUSRCFG_NUM];
                            var submittedsoiltypeValueList = commRequest.data;
                            for (int ii = 0; ii < submittedsoiltypeValueList.Count; ii++)
                            {
                                DataUnion iiData = submittedsoiltypeValueList[ii];
                                // Only the unsigned field of each submitted DataUnion is sent.
                                writesoiltype[ii] = iiData.USHORT16_0;
                            }
                            ushort startReference = MT10RBDataModel.MBR_SOILTYPE;
                            // One function-16 write for the whole block, so the device receives
                            // every register in the block in a single request.
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReference, writesoiltype);
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RB.GET_EPCALIBSEG:
                            // MBR_VWCUDF_SEG_NUM registers starting at MBR_VWCUDF_SEG0, returned
                            // unsigned in register order.
                            coils = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RBDataModel.MBR_VWCUDF_SEG0, MT10RBDataModel.MBR_VWCUDF_SEG_NUM);
                            DataUnion tempDU4;
                            tempDU4 = new DataUnion();
                            for (int ii = 0; ii < MT10RBDataModel.MBR_VWCUDF_SEG_NUM; ii++)
                            {
                                tempDU4 = new DataUnion();
                                tempDU4.USHORT16_0 = coils[ii];
                                commResponse.data.Add(tempDU4);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RB.SET_EPCALIBSEG:
                            // Same fill rule as the soil-type write: MBR_VWCUDF_SEG_NUM slots,
                            // with missing entries sent as 0.
                            ushort[] writeEPCalibSeg = new ushort[MT10RBDataModel.MBR_VWCUDF_SEG_NUM];
                            var submittedEPCalibsegValueList = commRequest.data;
                            for (int ii = 0; ii < submittedEPCalibsegValueList.Count; ii++)
                            {
                                DataUnion iiData = submittedEPCalibsegValueList[ii];
                                writeEPCalibSeg[ii] = iiData.USHORT16_0;
                            }
                            ushort startReference2 = MT10RBDataModel.MBR_VWCUDF_SEG0;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReference2, writeEPCalibSeg);
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RB.GET_EPCALIBSEGCOFF:
                            // MBR_VWCUDF_COFF_NUM registers starting at MBR_VWCUDF_COFF00, copied
                            // unsigned.
                            coils = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RBDataModel.MBR_VWCUDF_COFF00, MT10RBDataModel.MBR_VWCUDF_COFF_NUM);
                            DataUnion tempDU6;
                            tempDU6 = new DataUnion();
                            for (int ii = 0; ii < MT10RBDataModel.MBR_VWCUDF_COFF_NUM; ii++)
                            {
                                tempDU6 = new DataUnion();
                                tempDU6.USHORT16_0 = coils[ii];
                                commResponse.data.Add(tempDU6);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RB.SET_EPCALIBSEGCOFF:
                            // Filled like the other block writes, with unused slots left at 0.
                            ushort[] writeEPCalibSegCof = new ushort[MT10RBDataModel.MBR_VWCUDF_COFF_NUM];
                            var submittedEPCalibsegCofValueList = commRequest.data;
                            for (int ii = 0; ii < submittedEPCalibsegCofValueList.Count; ii++)
                            {
                                DataUnion iiData = submittedEPCalibsegCofValueList[ii];
                                writeEPCalibSegCof[ii] = iiData.USHORT16_0;
                            }

                            // The configured reply wait is saved so it can be put back once this
                            // write is done.
                            var oldreadtimeout8 = master.Transport.ReadTimeout;
                            // For this write only, the master waits up to 2000 ms for the device's
                            // reply instead of commTimeout milliseconds.
                            master.Transport.ReadTimeout = 2000;
                            ushort startReference8 = MT10RBDataModel.MBR_VWCUDF_COFF00;
                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReference8, writeEPCalibSegCof);
                            }
                            finally
                            {
                                // Put back once the write returns or fails, so later requests use the
                                // configured timeout again.
                                master.Transport.ReadTimeout = oldreadtimeout8;
                            }

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MT10RB.GET_TEMPCALIB:
                            // REG_ENGCALIB_TEMPNUM registers starting at REG_ENGCALIB_TEMP, copied
                            // unsigned.
                            coils = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RBDataModel.REG_ENGCALIB_TEMP, MT10RBDataModel.REG_ENGCALIB_TEMPNUM);
                            DataUnion tempDU17;
                            tempDU17 = new DataUnion();
                            for (int ii = 0; ii < MT10RBDataModel.REG_ENGCALIB_TEMPNUM; ii++)
                            {
                                tempDU17 = new DataUnion();
                                tempDU17.USHORT16_0 = coils[ii];
                                commResponse.data.Add(tempDU17);
                            }
                            // This case and SET_TEMPCALIB set a fixed literal message instead of
                            // looking one up in the resources, so this text does not follow the UI
                            // culture.
                            commResponse.errorText = "读取温度校准成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RB.SET_TEMPCALIB:
                            // REG_ENGCALIB_TEMPNUM slots, with missing entries sent as 0.
                            ushort[] writeCmdArray17 = new ushort[MT10RBDataModel.REG_ENGCALIB_TEMPNUM];
                            var submittedRegValueList17 = commRequest.data;
                            for (int ii = 0; ii < submittedRegValueList17.Count; ii++)
                            {
                                DataUnion iiData = submittedRegValueList17[ii];
                                writeCmdArray17[ii] = iiData.USHORT16_0;
                            }
                            ushort startReference17 = MT10RBDataModel.REG_ENGCALIB_TEMP;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReference17, writeCmdArray17);
                            commResponse.errorText = "设置温度校准成功";
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MT10RB.GET_AQPARAMTYPE:
                            // Reads exactly two registers starting at REG_SNRUSRCFG_AQ0PARAMTYPE.
                            // The loop then copies REG_AQPARAMTYPE_NUM of them, so that constant
                            // must not exceed the two registers read.
                            coils = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RBDataModel.REG_SNRUSRCFG_AQ0PARAMTYPE, MT10RBDataModel.REG_AQPARAMTYPE_NUM);
                            DataUnion temprptda000;
                            temprptda000 = new DataUnion();
                            for (int ii = 0; ii < MT10RBDataModel.REG_AQPARAMTYPE_NUM; ii++)
                            {
                                temprptda000 = new DataUnion();
                                temprptda000.USHORT16_0 = coils[ii];
                                commResponse.data.Add(temprptda000);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RB.SET_AQPARAMTYPE:
                            // Two slots, matching the two registers read above. A request with
                            // more than two entries throws while filling.
                            ushort[] writeCmdArray000 = new ushort[2];
                            var submittedRegValueList000 = commRequest.data;
                            for (int ii = 0; ii < submittedRegValueList000.Count; ii++)
                            {
                                DataUnion iiData = submittedRegValueList000[ii];
                                writeCmdArray000[ii] = iiData.USHORT16_0;
                            }
                            ushort startReference000 = MT10RBDataModel.REG_SNRUSRCFG_AQ0PARAMTYPE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReference000, writeCmdArray000);
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RB.GET_FACTORYRAWAD:
                            // MBR_FACTORYMEAS_NUM registers starting at
                            // MBR_FACTORYMEAS_MSFACTORYRAWAD, copied unsigned. There is no
                            // matching write case.
                            coils = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RBDataModel.MBR_FACTORYMEAS_MSFACTORYRAWAD, MT10RBDataModel.MBR_FACTORYMEAS_NUM);
                            DataUnion tempDUa1;
                            tempDUa1 = new DataUnion();
                            for (int ii = 0; ii < MT10RBDataModel.MBR_FACTORYMEAS_NUM; ii++)
                            {
                                tempDUa1 = new DataUnion();
                                tempDUa1.USHORT16_0 = coils[ii];
                                commResponse.data.Add(tempDUa1);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MT10RB.GET_ECCALIB:
                            // REG_ECCALIB_ECNUM registers starting at REG_ECCALIB_EC0; SET_ECCALIB
                            // below addresses them one channel at a time.
                            coils = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RBDataModel.REG_ECCALIB_EC0, MT10RBDataModel.REG_ECCALIB_ECNUM);
                            DataUnion tempDUa2;
                            tempDUa2 = new DataUnion();
                            // Copies as many values as the master returned, so the response length
                            // follows the reply rather than a fixed constant.
                            for (int ii = 0; ii < coils.Length; ii++)
                            {
                                tempDUa2 = new DataUnion();
                                tempDUa2.USHORT16_0 = coils[ii];
                                commResponse.data.Add(tempDUa2);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RB.SET_ECCALIB:
                            // One slot, because only one value is written. A request carrying a
                            // second entry throws while filling.
                            ushort[] writeCmdArray002 = new ushort[1];
                            // The channel picks which EC register is written and is not
                            // range-checked here.
                            int channel002 = commRequest.channel;
                            var submittedRegValueList002 = commRequest.data;
                            for (int ii = 0; ii < submittedRegValueList002.Count; ii++)
                            {
                                DataUnion iiData = submittedRegValueList002[ii];
                                writeCmdArray002[ii] = iiData.USHORT16_0;
                            }
                            // The address is the block start plus the channel: channel 0 writes
                            // REG_ECCALIB_EC0 and channel 3 writes REG_ECCALIB_EC0 + 3. The sum is
                            // cast back to ushort, so a total past 65535 wraps around.
                            ushort offsetRef002 = (ushort)(MT10RBDataModel.REG_ECCALIB_EC0 + (ushort)channel002);
                            // A function-6 single-register write, unlike the function-16 block
                            // writes used elsewhere.
                            master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, offsetRef002, writeCmdArray002[0]);
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MT10RB.GET_ENGCALIBAIR:
                            // A single register read from MBR_ENGCALIB_AIR.
                            coils = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RBDataModel.MBR_ENGCALIB_AIR, 1);
                            DataUnion tempDUa6;
                            tempDUa6 = new DataUnion();
                            for (int ii = 0; ii < 1; ii++)
                            {
                                tempDUa6 = new DataUnion();
                                tempDUa6.USHORT16_0 = coils[ii];
                                commResponse.data.Add(tempDUa6);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RB.SET_ENGCALIBAIR:
                            // One register written through the multiple-register call, so the
                            // device receives a one-register function-16 request.
                            ushort[] writeCmdArray006 = new ushort[1];
                            var submittedRegValueList006 = commRequest.data;
                            for (int ii = 0; ii < submittedRegValueList006.Count; ii++)
                            {
                                DataUnion iiData = submittedRegValueList006[ii];
                                writeCmdArray006[ii] = iiData.USHORT16_0;
                            }
                            ushort startReference006 = MT10RBDataModel.MBR_ENGCALIB_AIR;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReference006, writeCmdArray006);
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RB.GET_ENGCALIBWATER:
                            // A single register read from MBR_ENGCALIB_WATER, mirroring the air
                            // case above.
                            coils = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RBDataModel.MBR_ENGCALIB_WATER, 1);
                            DataUnion tempDUa7;
                            tempDUa7 = new DataUnion();
                            for (int ii = 0; ii < 1; ii++)
                            {
                                tempDUa7 = new DataUnion();
                                tempDUa7.USHORT16_0 = coils[ii];
                                commResponse.data.Add(tempDUa7);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RB.SET_ENGCALIBWATER:
                            // One slot written to MBR_ENGCALIB_WATER with function 16, like the
                            // air write.
                            ushort[] writeCmdArray007 = new ushort[1];
                            var submittedRegValueList007 = commRequest.data;
                            for (int ii = 0; ii < submittedRegValueList007.Count; ii++)
                            {
                                DataUnion iiData = submittedRegValueList007[ii];
                                writeCmdArray007[ii] = iiData.USHORT16_0;
                            }
                            ushort startReference007 = MT10RBDataModel.MBR_ENGCALIB_WATER;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReference007, writeCmdArray007);
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;


                        case ENUM_COMMAND_MT10RB.GET_SENSORTYPE:
                            // Sensor type, output type, the two upper ranges, compensation and
                            // temperature-sensor selection below all follow one pattern: a single
                            // register read at its own MBR_SENSORDEF_ address, returned unsigned,
                            // and paired with a one-register function-16 write at the same
                            // address.
                            coils = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RBDataModel.MBR_SENSORDEF_SENSORTYPE, 1);
                            DataUnion tempDU21;
                            tempDU21 = new DataUnion();
                            for (int ii = 0; ii < 1; ii++)
                            {
                                tempDU21 = new DataUnion();
                                tempDU21.USHORT16_0 = coils[ii];
                                commResponse.data.Add(tempDU21);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RB.SET_SENSORTYPE:
                            // Single slot. A request with no entries writes 0; one with more than
                            // one entry throws while filling and is reported by the general catch.
                            ushort[] writeCmdArray21 = new ushort[1];
                            var submittedRegValueList21 = commRequest.data;
                            for (int ii = 0; ii < submittedRegValueList21.Count; ii++)
                            {
                                DataUnion iiData = submittedRegValueList21[ii];
                                writeCmdArray21[ii] = iiData.USHORT16_0;
                            }
                            ushort startReference21 = MT10RBDataModel.MBR_SENSORDEF_SENSORTYPE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReference21, writeCmdArray21);
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MT10RB.GET_OUTPUTTYPE:
                            // Single register at MBR_SENSORDEF_OUTPUTTYPE.
                            coils = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RBDataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);
                            DataUnion tempDUb;
                            tempDUb = new DataUnion();
                            for (int ii = 0; ii < 1; ii++)
                            {
                                tempDUb = new DataUnion();
                                tempDUb.USHORT16_0 = coils[ii];
                                commResponse.data.Add(tempDUb);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RB.SET_OUTPUTTYPE:
                            // Only the first submitted value fits; it is sent to
                            // MBR_SENSORDEF_OUTPUTTYPE.
                            ushort[] writeCmdArraybb = new ushort[1];
                            var submittedRegValueListbb = commRequest.data;
                            for (int ii = 0; ii < submittedRegValueListbb.Count; ii++)
                            {
                                DataUnion iiData = submittedRegValueListbb[ii];
                                writeCmdArraybb[ii] = iiData.USHORT16_0;
                            }
                            ushort startReferencebb = MT10RBDataModel.MBR_SENSORDEF_OUTPUTTYPE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReferencebb, writeCmdArraybb);
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MT10RB.GET_MSUPPERRANGE:
                            // Stored unsigned, so a range value above 32767 is passed on as is
                            // rather than becoming negative.
                            coils = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RBDataModel.MBR_SENSORDEF_MSUPPERRANGE, 1);
                            DataUnion tempDUc;
                            tempDUc = new DataUnion();
                            for (int ii = 0; ii < 1; ii++)
                            {
                                tempDUc = new DataUnion();
                                tempDUc.USHORT16_0 = coils[ii];
                                commResponse.data.Add(tempDUc);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RB.SET_MSUPPERRANGE:
                            ushort[] writeCmdArrayee = new ushort[1];
                            var submittedRegValueListee = commRequest.data;
                            for (int ii = 0; ii < submittedRegValueListee.Count; ii++)
                            {
                                DataUnion iiData = submittedRegValueListee[ii];
                                writeCmdArrayee[ii] = iiData.USHORT16_0;
                            }
                            ushort startReferenceee = MT10RBDataModel.MBR_SENSORDEF_MSUPPERRANGE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReferenceee, writeCmdArrayee);
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MT10RB.GET_ECUPPERRANGE:
                            // Same single-register pattern at MBR_SENSORDEF_ECUPPERRANGE.
                            coils = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RBDataModel.MBR_SENSORDEF_ECUPPERRANGE, 1);
                            DataUnion tempDUd;
                            tempDUd = new DataUnion();
                            for (int ii = 0; ii < 1; ii++)
                            {
                                tempDUd = new DataUnion();
                                tempDUd.USHORT16_0 = coils[ii];
                                commResponse.data.Add(tempDUd);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RB.SET_ECUPPERRANGE:
                            ushort[] writeCmdArrayff = new ushort[1];
                            var submittedRegValueListff = commRequest.data;
                            for (int ii = 0; ii < submittedRegValueListff.Count; ii++)
                            {
                                DataUnion iiData = submittedRegValueListff[ii];
                                writeCmdArrayff[ii] = iiData.USHORT16_0;
                            }
                            ushort startReferenceff = MT10RBDataModel.MBR_SENSORDEF_ECUPPERRANGE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReferenceff, writeCmdArrayff);
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MT10RB.GET_VWCECCOMPENSATE:
                            // Single register at MBR_SENSORDEF_VWCECCOMPENSATE.
                            coils = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RBDataModel.MBR_SENSORDEF_VWCECCOMPENSATE, 1);
                            DataUnion tempDUe;
                            tempDUe = new DataUnion();
                            for (int ii = 0; ii < 1; ii++)
                            {
                                tempDUe = new DataUnion();
                                tempDUe.USHORT16_0 = coils[ii];
                                commResponse.data.Add(tempDUe);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RB.SET_VWCECCOMPENSATE:
                            ushort[] writeCmdArrayggg = new ushort[1];
                            var submittedRegValueListggg = commRequest.data;
                            for (int ii = 0; ii < submittedRegValueListggg.Count; ii++)
                            {
                                DataUnion iiData = submittedRegValueListggg[ii];
                                writeCmdArrayggg[ii] = iiData.USHORT16_0;
                            }
                            ushort startReferenceggg = MT10RBDataModel.MBR_SENSORDEF_VWCECCOMPENSATE;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReferenceggg, writeCmdArrayggg);
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MT10RB.GET_TEMPSENSORSEL:
                            // Single register at MBR_SENSORDEF_TEMPSENSORSEL.
                            coils = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RBDataModel.MBR_SENSORDEF_TEMPSENSORSEL, 1);
                            DataUnion tempDUh;
                            tempDUh = new DataUnion();
                            for (int ii = 0; ii < 1; ii++)
                            {
                                tempDUh = new DataUnion();
                                tempDUh.USHORT16_0 = coils[ii];
                                commResponse.data.Add(tempDUh);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RB.SET_TEMPSENSORSEL:
                            ushort[] writeCmdArrayhhh = new ushort[1];
                            var submittedRegValueListhhh = commRequest.data;
                            for (int ii = 0; ii < submittedRegValueListhhh.Count; ii++)
                            {
                                DataUnion iiData = submittedRegValueListhhh[ii];
                                writeCmdArrayhhh[ii] = iiData.USHORT16_0;
                            }
                            ushort startReferencehhh = MT10RBDataModel.MBR_SENSORDEF_TEMPSENSORSEL;
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReferencehhh, writeCmdArrayhhh);
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MT10RB.GET_USART:
                            // MBR_USART_NUM registers starting at MBR_USART_ADDRESS, stored
                            // through the signed field like the measurement read, so values above
                            // 32767 arrive negative.
                            coils = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RBDataModel.MBR_USART_ADDRESS, MT10RBDataModel.MBR_USART_NUM);
                            for (int ii = 0; ii < MT10RBDataModel.MBR_USART_NUM; ii++)
                            {
                                DataUnion tempDU30;
                                tempDU30 = new DataUnion();
                                tempDU30.SHORT16_0 = (short)coils[ii];
                                commResponse.data.Add(tempDU30);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RB.SET_USART:
                            // Unlike most block writes, this loop runs over MBR_USART_NUM rather
                            // than the request's Count. The request must therefore carry at least
                            // that many entries; any extra entries are ignored.
                            ushort[] writeCmdArray30 = new ushort[MT10RBDataModel.MBR_USART_NUM];
                            var submittedRegValueList30 = commRequest.data;
                            for (int ii = 0; ii < MT10RBDataModel.MBR_USART_NUM; ii++)
                            {
                                DataUnion iiData = submittedRegValueList30[ii];
                                writeCmdArray30[ii] = iiData.USHORT16_0;
                            }
                            ushort startReference30 = MT10RBDataModel.MBR_USART_ADDRESS;

                            // Both transport timeouts are saved so they can be put back after this
                            // write.
                            var oldwritetimeout30 = master.Transport.WriteTimeout;
                            var oldreadtimeout30 = master.Transport.ReadTimeout;
                            // Both timeouts are fixed at 1000 ms for this write, whatever
                            // commTimeout is set to.
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;

                            try
                            {
                                // The SerialPort here keeps the settings it was opened with, and this
                                // case does not change deviceCommParams, so later requests go out with
                                // the same port settings and Modbus address as before.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReference30, writeCmdArray30);
                            }
                            finally
                            {
                                // Put back once the write ends, so the next requests use the
                                // earlier timeouts.
                                master.Transport.WriteTimeout = oldwritetimeout30;
                                master.Transport.ReadTimeout = oldreadtimeout30;
                            }

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RB.GET_DEVICE_NAMEVERSION:
                            // MBR_DEVICE_NAMEVERSION_NUM registers starting at
                            // MBR_DEVICE_MODULENAME1, copied as signed values. Turning them into
                            // text is left to the handler.
                            coils = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RBDataModel.MBR_DEVICE_MODULENAME1, MT10RBDataModel.MBR_DEVICE_NAMEVERSION_NUM);
                            for (int ii = 0; ii < MT10RBDataModel.MBR_DEVICE_NAMEVERSION_NUM; ii++)
                            {
                                DataUnion tempDU32;
                                tempDU32 = new DataUnion();
                                tempDU32.SHORT16_0 = (short)coils[ii];
                                commResponse.data.Add(tempDU32);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MT10RB.GET_MODINFO:
                            // MBR_D_MODINFO_NUM registers starting at MBR_D_MODINFO_YYYY, copied
                            // signed.
                            coils = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RBDataModel.MBR_D_MODINFO_YYYY, MT10RBDataModel.MBR_D_MODINFO_NUM);
                            for (int ii = 0; ii < MT10RBDataModel.MBR_D_MODINFO_NUM; ii++)
                            {
                                DataUnion tempDU4d;
                                tempDU4d = new DataUnion();
                                tempDU4d.SHORT16_0 = (short)coils[ii];
                                commResponse.data.Add(tempDU4d);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RB.SET_MODINFO:
                            // Like SET_USART, this fills exactly MBR_D_MODINFO_NUM slots, so the
                            // request needs at least that many entries.
                            ushort[] writeCmdArray42 = new ushort[MT10RBDataModel.MBR_D_MODINFO_NUM];
                            var submittedRegValueList42 = commRequest.data;
                            for (int ii = 0; ii < MT10RBDataModel.MBR_D_MODINFO_NUM; ii++)
                            {
                                DataUnion iiData = submittedRegValueList42[ii];
                                writeCmdArray42[ii] = iiData.USHORT16_0;
                            }
                            ushort startReference42 = MT10RBDataModel.MBR_D_MODINFO_YYYY;

                            var oldwritetimeout42 = master.Transport.WriteTimeout;
                            var oldreadtimeout42 = master.Transport.ReadTimeout;
                            // The 1000 ms write and read timeouts apply to this write only and are
                            // restored below.
                            master.Transport.WriteTimeout = 1000;
                            master.Transport.ReadTimeout = 1000;

                            try
                            {
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReference42, writeCmdArray42);
                            }
                            finally
                            {
                                master.Transport.WriteTimeout = oldwritetimeout42;
                                master.Transport.ReadTimeout = oldreadtimeout42;
                            }

                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MT10RB.SET_DEBUGENABLE_PASSWORD:
                            // Sized to MBR_D_DEBUGENABLE_PASSWORD_NUM. Fewer entries leave
                            // trailing zeros, and more entries throw while filling. There is no
                            // matching read case.
                            ushort[] writeCmdArray2D2 = new ushort[MT10RBDataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                            var submittedRegValueList2D2 = commRequest.data;
                            for (int ii = 0; ii < submittedRegValueList2D2.Count; ii++)
                            {
                                DataUnion iiData = submittedRegValueList2D2[ii];
                                writeCmdArray2D2[ii] = iiData.USHORT16_0;
                            }
                            ushort startReference2D2 = MT10RBDataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                            // Sent as one function-16 block starting at
                            // MBR_D_DEBUGENABLE_PASSWORD1.
                            master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, startReference2D2, writeCmdArray2D2);
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;


                        case ENUM_COMMAND_MT10RB.GET_DACCALIB:
                            // MBR_DACCALIBIDX_NUM registers starting at MBR_DACCALIBIDX_VLOT,
                            // copied unsigned.
                            coils = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RBDataModel.MBR_DACCALIBIDX_VLOT, MT10RBDataModel.MBR_DACCALIBIDX_NUM);
                            DataUnion tempDU51;
                            tempDU51 = new DataUnion();
                            for (int ii = 0; ii < MT10RBDataModel.MBR_DACCALIBIDX_NUM; ii++)
                            {
                                tempDU51 = new DataUnion();
                                tempDU51.USHORT16_0 = coils[ii];
                                commResponse.data.Add(tempDU51);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RB.SET_DACCALIB:
                            ushort writeCmdArray51;
                            var submittedRegValueList51 = commRequest.data;
                            // Only the first submitted entry is used, so the request must carry at
                            // least one.
                            writeCmdArray51 = submittedRegValueList51[0].USHORT16_0;
                            // The target register comes from the request's startReference instead
                            // of a fixed constant, so the caller chooses which register is
                            // written. Nothing here ties it to the block read by GET_DACCALIB.
                            master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, commRequest.startReference, writeCmdArray51);
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                        case ENUM_COMMAND_MT10RB.GET_DACMODE:
                            // MBR_DACMODE_NUM registers starting at MBR_DACMODE, copied unsigned.
                            coils = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, MT10RBDataModel.MBR_DACMODE, MT10RBDataModel.MBR_DACMODE_NUM);
                            DataUnion tempDU53;
                            tempDU53 = new DataUnion();
                            for (int ii = 0; ii < MT10RBDataModel.MBR_DACMODE_NUM; ii++)
                            {
                                tempDU53 = new DataUnion();
                                tempDU53.USHORT16_0 = coils[ii];
                                commResponse.data.Add(tempDU53);
                            }
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;
                        case ENUM_COMMAND_MT10RB.SET_DACMODE:
                            ushort writeCmdArray53;
                            var submittedRegValueList53 = commRequest.data;
                            // Only the first entry is used; it is written with function 6 to the
                            // fixed MBR_DACMODE register.
                            writeCmdArray53 = submittedRegValueList53[0].USHORT16_0;
                            master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, MT10RBDataModel.MBR_DACMODE, writeCmdArray53);
                            commResponse.errorText = Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                            commResponse.errorCode = 0;
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                            break;

                    }
                }

                catch (TimeoutException e)
                {
                    // A timeout that outlasts all retries lands here. errorCode stays -1, and a
                    // failed read carries no data because values are copied only after the read
                    // returns.
                    commResponse.errorText = " " + e.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                catch (Exception e)
                {
                    // Every other failure is reported the same way: error replies from the device,
                    // port errors and index errors while filling write arrays. errorText is the
                    // exception message after a leading space, errorCode stays -1, and the loop
                    // goes on to the next pass.
                    commResponse.errorText = " " + e.Message;
                    OnMessageSend(this, new MessageEventArgs(commResponse));
                }
                finally
                {

                }//end try
            }//end while
            }
            finally
            {
            // Reached once RequestStop has ended the loop, or an exception has left it; the port
            // is released here.
            serialport.Close();
            }

        }
        /// <summary>
        /// Asks the loop to end and returns at once without waiting. A caller that needs the port
        /// freed must wait for the worker thread itself.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
