/*
 * Runs a Modbus RTU master over one serial port on a worker thread and serves two request queues.
 * User requests are taken once each, in order. Common requests are kept and cycled through
 * endlessly while no user request is waiting. Each request becomes a register read or write, and
 * its outcome is packed into a CommResponse and raised through MessageSend on the thread running
 * DoWork, so handlers run there. Other threads enqueue work, one thread runs DoWork, and
 * RequestStop ends the loop so the port is closed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.IO.Ports;
using Modbus.Device;
using Modbus.IO;
using Com.DrasaRen.SensorOneSet.Properties;
using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiTHP
{
	/// <summary>
	/// Event payload carrying a single CommResponse to MessageSend handlers; the handler reads
	/// command, errorCode, errorText and data from it.
	/// </summary>
	public class MessageEventArgs : EventArgs
	{
		public CommResponse commRespose;

		public MessageEventArgs(CommResponse commRespose)
		{
			this.commRespose = commRespose;
		}
	}

	public class CommSrviceDigiTHP
	{
		/// <summary>
		/// Supplies port name, line settings, timeout, retry count and slave address; it is read
		/// only when DoWork starts and on each Modbus call.
		/// </summary>
		private DeviceCommParams deviceCommParams = null;

		public Thread sendthread;
		/// <summary>
		/// Volatile so that the DoWork loop sees a RequestStop made from another thread on its next
		/// pass instead of reading a cached value.
		/// </summary>
		private volatile bool _shouldStop;

		/// <summary>
		/// One-shot queue: DoWork takes entries from index 0 and removes them, so each user request
		/// is sent exactly once, first in first out.
		/// </summary>
		private List<CommRequest> listUserRequest = new List<CommRequest>();

		/// <summary>
		/// Polling set: DoWork never removes entries, and AddCommonRequest keeps at most one entry
		/// per command, so this is the set of commands repeated in turn.
		/// </summary>
		private List<CommRequest> listCommonRequest = new List<CommRequest>();

		public delegate void MessageEventHandler(Object sender, MessageEventArgs e);

		public CommSrviceDigiTHP(DeviceCommParams deviceCommParams)
		{
			this.deviceCommParams = deviceCommParams;
		}

		/// <summary>
		/// Locking the list's SyncRoot is the same lock DoWork takes when dequeuing, so adds from
		/// the UI thread cannot interleave with RemoveAt; duplicates are allowed here, so two
		/// identical clicks send two requests.
		/// </summary>
		public void AddUserRequest(CommRequest commRequest)
		{
			lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
			{
				listUserRequest.Add(commRequest);
			}
		}
        
		/// <summary>
		/// A request whose command is already present is ignored, even if its data or channel
		/// differ; the first one added keeps being polled. For example, adding GET_MEASVALUE twice
		/// leaves one entry.
		/// </summary>
		public void AddCommonRequest(CommRequest commRequest)
		{
			lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
			{
				if (!listCommonRequest.Any(p => p.command == commRequest.command)) 
				{ 
					listCommonRequest.Add(commRequest);
				}
			}
		}
                		
		public event MessageEventHandler MessageSend;
		/// <summary>
		/// Raises MessageSend only when at least one handler is attached; otherwise the response is
		/// discarded.
		/// </summary>
		public void OnMessageSend(Object sender, MessageEventArgs e)
		{
			if (MessageSend != null)
				MessageSend(sender, e);
		}

		/// <summary>
		/// Blocking loop meant to run on its own thread until RequestStop. Opening the port happens
		/// outside any try, so a bad port name or a busy port throws out of DoWork before any
		/// request is served.
		/// </summary>
		public void DoWork()
		{
			SerialPort _serialPort = null;
			_serialPort = new SerialPort(deviceCommParams.commPort);
			_serialPort.BaudRate = deviceCommParams.commBaudrate;
			_serialPort.DataBits = deviceCommParams.commDatabits;
			_serialPort.Parity = deviceCommParams.commParity;
			_serialPort.StopBits = deviceCommParams.commStopbits;
			_serialPort.Open();
			try
			{

			// The RTU master owns framing and CRC on the open port; every register call below goes
			// through this one instance, so only this thread may use it.
			IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(_serialPort);
			master.Transport.ReadTimeout = deviceCommParams.commTimeout;
			// Failed transactions are retried up to commRetryCount times with 50 ms between
			// attempts before the exception reaches the catch blocks below.
			master.Transport.Retries = deviceCommParams.commRetryCount;
			master.Transport.WaitToRetryMilliseconds = 50;

            // Round-robin position in listCommonRequest; it survives across loop passes so polling
            // resumes where it left off after user requests are served.
            int idx = 0;

			while (!_shouldStop)
			{
				ushort[] readData = null;

				CommRequest commRequest = null;
				// User requests are checked first, so any waiting user request is sent before the
				// next poll; only one request is handled per pass.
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
							// Takes the entry at idx, then wraps. With three common requests,
							// passes pick indices 0, 1, 2, then idx reaches 3, resets to 0, and
							// the cycle repeats. Because the list only grows, idx stays below
							// Count.
							commRequest = listCommonRequest[idx++];
							if(idx >= listCommonRequest.Count) idx = 0;
						}
					}
				}
				if (commRequest == null)
				{
					// Both queues empty: a short sleep keeps the loop from spinning at full CPU
					// while waiting for work.
					Thread.Sleep(10);
					continue;
				}

				CommResponse commResponse = new CommResponse();
				commResponse.command = commRequest.command;
				// Starts as failure; each case sets 0 only after its Modbus call returns, so a
				// thrown exception leaves -1 in the reported response. A command matched by no
				// case raises no event at all.
				commResponse.errorCode = -1;

				try
				{
					switch ((ENUM_COMMAND_DigiTHP)commRequest.command)
					{
						case ENUM_COMMAND_DigiTHP.GET_MEASVALUE:
							{
								// Reads REG_MEAS_NUM consecutive input registers starting at
								// REG_MEAS_TEMP in one transaction, so all values come from the
								// same moment.
								readData = master.ReadInputRegisters(
									(byte)deviceCommParams.modbusAddress, 
									DigiTHPDataModel.REG_MEAS_TEMP,
									DigiTHPDataModel.REG_MEAS_NUM);
								DataUnion dataResponse;
								for (int i = 0; i < DigiTHPDataModel.REG_MEAS_NUM; i++)
								{
									dataResponse = new DataUnion();
									// Each register is reinterpreted as signed; for example, raw
									// 0xFF9C becomes -100, which lets negative readings pass
									// through unchanged.
									dataResponse.SHORT16_0 = (short)readData[i];
									commResponse.data.Add(dataResponse);
								}
								commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
								commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
							}
							break;
						case ENUM_COMMAND_DigiTHP.GET_SENSORTYPE:
							{
								// Reads the single holding register and returns it unsigned in
								// data[0].
								readData = master.ReadHoldingRegisters(
									(byte)deviceCommParams.modbusAddress, 
									DigiTHPDataModel.MBR_SENSORDEF_SENSORTYPE,
									1);
								DataUnion dataResponse;
								for (int i = 0; i < 1; i++)
								{
									dataResponse = new DataUnion();
									dataResponse.USHORT16_0 = readData[i];
									commResponse.data.Add(dataResponse);
								}
								commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
								commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
							}
							break;
						case ENUM_COMMAND_DigiTHP.SET_SENSORTYPE:
                            {
                                // Sized for one register, so the request must carry at most one
                                // value. An empty data list writes 0, and two or more values throw
                                // IndexOutOfRangeException, which the general catch reports.
                                ushort[] writeData = new ushort[1];
                                IList<DataUnion> list1 = commRequest.data;
                                ushort writeStartAddress;

                                for (int i1 = 0; i1 < list1.Count; i1++)
                                {
                                    DataUnion _data = list1[i1];
                                    writeData[i1] = _data.USHORT16_0;
                                }
                                writeStartAddress = DigiTHPDataModel.MBR_SENSORDEF_SENSORTYPE;
                                // Function code 16 (write multiple registers) is used even for a
                                // single register.
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, writeStartAddress, writeData);
                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
							break;
						case ENUM_COMMAND_DigiTHP.GET_OUTPUTTYPE:
							{
								// Same single-register read pattern as the sensor type, at the
								// output type address.
								readData = master.ReadHoldingRegisters(
									(byte)deviceCommParams.modbusAddress, 
									DigiTHPDataModel.MBR_SENSORDEF_OUTPUTTYPE,
									1);
								DataUnion dataResponse;
								for (int i = 0; i < 1; i++)
								{
									dataResponse = new DataUnion();
									dataResponse.USHORT16_0 = readData[i];
									commResponse.data.Add(dataResponse);
								}
								commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
								commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
							}
							break;
						case ENUM_COMMAND_DigiTHP.SET_OUTPUTTYPE:
                            {
                                // Same one-value rule as SET_SENSORTYPE: extra values throw, and a
                                // missing value writes 0.
                                ushort[] writeData = new ushort[1];  
                                IList<DataUnion> list1 = commRequest.data;
                                ushort writeStartAddress;

                                for (int i1 = 0; i1 < list1.Count; i1++)
                                {
                                    DataUnion _data = list1[i1];
                                    writeData[i1] = _data.USHORT16_0;
                                }
                                writeStartAddress = DigiTHPDataModel.MBR_SENSORDEF_OUTPUTTYPE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, writeStartAddress, writeData);
                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
						case ENUM_COMMAND_DigiTHP.GET_MSUPPERRANGE:
							{
								// Reads the one register at MBR_SENSORDEF_TEMPRANGE for this
								// command, unsigned.
								readData = master.ReadHoldingRegisters(
									(byte)deviceCommParams.modbusAddress, 
									DigiTHPDataModel.MBR_SENSORDEF_TEMPRANGE,
									1);
								DataUnion dataResponse;
								for (int i = 0; i < 1; i++)
								{
									dataResponse = new DataUnion();
									dataResponse.USHORT16_0 = readData[i];
									commResponse.data.Add(dataResponse);
								}
								commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
								commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
							}
							break;
						case ENUM_COMMAND_DigiTHP.SET_MSUPPERRANGE:
                            {
                                // One value is written to MBR_SENSORDEF_TEMPRANGE, the same
                                // register GET_MSUPPERRANGE reads.
                                ushort[] writeData = new ushort[1];
                                IList<DataUnion> list1 = commRequest.data;
                                ushort writeStartAddress;

                                for (int i1 = 0; i1 < list1.Count; i1++)
                                {
                                    DataUnion _data = list1[i1];
                                    writeData[i1] = _data.USHORT16_0;
                                }

                                writeStartAddress = DigiTHPDataModel.MBR_SENSORDEF_TEMPRANGE;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, writeStartAddress, writeData);
                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
							break;
						case ENUM_COMMAND_DigiTHP.GET_USART:
							{
								// Reads the whole block of MBR_USART_NUM serial-settings registers
								// starting at MBR_USART_ADDRESS and returns each one as signed, in
								// register order.
								readData = master.ReadHoldingRegisters(
									(byte)deviceCommParams.modbusAddress, 
									DigiTHPDataModel.MBR_USART_ADDRESS,
									DigiTHPDataModel.MBR_USART_NUM);
								for (int i = 0; i < DigiTHPDataModel.MBR_USART_NUM; i++)
								{
									DataUnion dataResponse;
									dataResponse = new DataUnion();
									dataResponse.SHORT16_0 = (short)readData[i];
									commResponse.data.Add(dataResponse);
								}
								commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
								commResponse.errorCode = 0;
								OnMessageSend(this, new MessageEventArgs(commResponse));
							}
							break;
						case ENUM_COMMAND_DigiTHP.SET_USART:
                            {
                                // The loop runs to MBR_USART_NUM, not to the list length, so the
                                // request must supply at least that many values in register order;
                                // a shorter list throws ArgumentOutOfRangeException.
                                ushort[] writeData = new ushort[DigiTHPDataModel.MBR_USART_NUM];
                                IList<DataUnion> list1 = commRequest.data;
                                ushort writeStartAddress;
                                for (int i1 = 0; i1 < DigiTHPDataModel.MBR_USART_NUM; i1++)
                                {
                                    DataUnion _data = list1[i1];
                                    writeData[i1] = _data.USHORT16_0;
                                }
                                writeStartAddress = DigiTHPDataModel.MBR_USART_ADDRESS;
                                // Saves the configured timeouts so they can be put back after this
                                // one write.
                                var defTimeout = master.Transport.WriteTimeout;
                                var defTimeoutRead = master.Transport.ReadTimeout;
                                // Both timeouts are set to 1000 ms for this write only; the
                                // finally block puts the saved values back before the next
                                // request, even when the write fails.
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, writeStartAddress, writeData);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = defTimeout;
                                    master.Transport.ReadTimeout = defTimeoutRead;
                                }
                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
						case ENUM_COMMAND_DigiTHP.GET_USARTADDRESSSWITCH:
							{
								// One-register read of the address switch value, returned signed
								// in data[0].
								readData = master.ReadHoldingRegisters(
									(byte)deviceCommParams.modbusAddress, 
									DigiTHPDataModel.MBR_USART_SWITCHADDRESS,
									1);
								DataUnion dataResponse;
								dataResponse = new DataUnion();
								dataResponse.SHORT16_0 = (short)readData[0];
								commResponse.data.Add(dataResponse);
								commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
								commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
							}
							break;
						case ENUM_COMMAND_DigiTHP.GET_DEVICE_NAMEVERSION:
							{
								// Reads MBR_DEVICE_NAMEVERSION_NUM registers starting at
								// MBR_DEVICE_MODULENAME1 as one block; each register is returned
								// raw as signed, and turning them into text is left to the
								// handler.
								readData = master.ReadHoldingRegisters(
									(byte)deviceCommParams.modbusAddress, 
									DigiTHPDataModel.MBR_DEVICE_MODULENAME1,
									DigiTHPDataModel.MBR_DEVICE_NAMEVERSION_NUM);
								for (int i = 0; i < DigiTHPDataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
								{
									DataUnion dataResponse;
									dataResponse = new DataUnion();
									dataResponse.SHORT16_0 = (short)readData[i];
									commResponse.data.Add(dataResponse);
								}
								commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
								commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
							}
							break;
						case ENUM_COMMAND_DigiTHP.GET_MODINFO:
							{
								// Reads the module-information block of MBR_D_MODINFO_NUM
								// registers starting at MBR_D_MODINFO_YYYY, each returned as
								// signed in register order.
								readData = master.ReadHoldingRegisters(
									(byte)deviceCommParams.modbusAddress, 
									DigiTHPDataModel.MBR_D_MODINFO_YYYY,
									DigiTHPDataModel.MBR_D_MODINFO_NUM);
								for (int i = 0; i < DigiTHPDataModel.MBR_D_MODINFO_NUM; i++)
								{
									DataUnion dataResponse;
									dataResponse = new DataUnion();
									dataResponse.SHORT16_0 = (short)readData[i];
									commResponse.data.Add(dataResponse);
								}
								commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
								commResponse.errorCode = 0;
								OnMessageSend(this, new MessageEventArgs(commResponse));
							}
							break;
						case ENUM_COMMAND_DigiTHP.SET_MODINFO:
                            {
                                // Like SET_USART, this needs at least MBR_D_MODINFO_NUM values and
                                // writes the whole block in one transaction starting at
                                // MBR_D_MODINFO_YYYY.
                                ushort[] writeData = new ushort[DigiTHPDataModel.MBR_D_MODINFO_NUM];
                                IList<DataUnion> list1 = commRequest.data;
                                ushort writeStartAddress;
                                for (int i1 = 0; i1 < DigiTHPDataModel.MBR_D_MODINFO_NUM; i1++)
                                {
                                    DataUnion _data = list1[i1];
                                    writeData[i1] = _data.USHORT16_0;
                                }
                                writeStartAddress = DigiTHPDataModel.MBR_D_MODINFO_YYYY;
                                // Timeouts are raised to 1000 ms around this block write and put
                                // back afterwards, the same way as in SET_USART.
                                var defTimeout = master.Transport.WriteTimeout;
                                var defTimeoutRead = master.Transport.ReadTimeout;
                                master.Transport.WriteTimeout = 1000;
                                master.Transport.ReadTimeout = 1000;
                                try
                                {
                                    master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, writeStartAddress, writeData);
                                }
                                finally
                                {
                                    master.Transport.WriteTimeout = defTimeout;
                                    master.Transport.ReadTimeout = defTimeoutRead;
                                }
                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
						case ENUM_COMMAND_DigiTHP.SET_DEBUGENABLE_PASSWORD:
                            {
                                // The array always has MBR_D_DEBUGENABLE_PASSWORD_NUM slots and
                                // all of them are written. Fewer values leave trailing zeros, and
                                // more values than slots throw.
                                ushort[] writeData = new ushort[DigiTHPDataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
                                IList<DataUnion> list1 = commRequest.data;
                                ushort writeStartAddress;

                                for (int i1 = 0; i1 < list1.Count; i1++)
                                {
                                    DataUnion _data = list1[i1];
                                    writeData[i1] = _data.USHORT16_0;
                                }
                                writeStartAddress = DigiTHPDataModel.MBR_D_DEBUGENABLE_PASSWORD1;
                                master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, writeStartAddress, writeData);
                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
							break;
						case ENUM_COMMAND_DigiTHP.GET_DACCALIB:
							{
								// Reads the MBR_DACCALIBIDX_NUM calibration registers starting at
								// MBR_DACCALIBIDX_VLOT, unsigned.
								readData = master.ReadHoldingRegisters(
									(byte)deviceCommParams.modbusAddress, 
									DigiTHPDataModel.MBR_DACCALIBIDX_VLOT,
									DigiTHPDataModel.MBR_DACCALIBIDX_NUM);
								DataUnion dataResponse;
								for (int i = 0; i < DigiTHPDataModel.MBR_DACCALIBIDX_NUM; i++)
								{
									dataResponse = new DataUnion();
									dataResponse.USHORT16_0 = readData[i];
									commResponse.data.Add(dataResponse);
								}
								commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
								commResponse.errorCode = 0;
								OnMessageSend(this, new MessageEventArgs(commResponse));
							}
							break;
						case ENUM_COMMAND_DigiTHP.SET_DACCALIB:
                            {
                                // Unlike the other setters, the target register comes from the
                                // request's startReference, so one command can write any single
                                // calibration register. Only data[0] is used.
                                ushort writeData;
                                IList<DataUnion> list1 = commRequest.data;
                                writeData = list1[0].USHORT16_0;
                                // Function code 6 (write single register); the cast keeps only the
                                // low 16 bits of startReference.
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, (ushort)commRequest.startReference, writeData);
                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
						case ENUM_COMMAND_DigiTHP.GET_DACMODE:
							{
								// Reads MBR_DACMODE_NUM registers starting at MBR_DACMODE,
								// unsigned.
								readData = master.ReadHoldingRegisters(
									(byte)deviceCommParams.modbusAddress, 
									DigiTHPDataModel.MBR_DACMODE,
									DigiTHPDataModel.MBR_DACMODE_NUM);
								DataUnion dataResponse;
								for (int i = 0; i < DigiTHPDataModel.MBR_DACMODE_NUM; i++)
								{
									dataResponse = new DataUnion();
									dataResponse.USHORT16_0 = readData[i];
									commResponse.data.Add(dataResponse);
								}
								commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
								commResponse.errorCode = 0;
								OnMessageSend(this, new MessageEventArgs(commResponse));
							}
							break;
						case ENUM_COMMAND_DigiTHP.SET_DACMODE:
                            {
                                // Writes only data[0] to the fixed MBR_DACMODE register with
                                // function code 6; any further values are ignored.
                                ushort writeData;
                                IList<DataUnion> list1 = commRequest.data;
                                writeData = list1[0].USHORT16_0;
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, DigiTHPDataModel.MBR_DACMODE, writeData);
                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
                            break;
						case ENUM_COMMAND_DigiTHP.GET_AQPARAMTYPE:
							{
								// Reads all MBR_AQPARAMTYPE_NUM per-channel type registers in one
								// block, so data[n] holds the value for channel n.
								readData = master.ReadHoldingRegisters(
									(byte)deviceCommParams.modbusAddress, 
									DigiTHPDataModel.MBR_AQPARAMTYPE0,
									DigiTHPDataModel.MBR_AQPARAMTYPE_NUM);
								DataUnion dataResponse;
								for (int i = 0; i < DigiTHPDataModel.MBR_AQPARAMTYPE_NUM; i++)
								{
									dataResponse = new DataUnion();
									dataResponse.USHORT16_0 = readData[i];
									commResponse.data.Add(dataResponse);
								}
								commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
								commResponse.errorCode = 0;
								OnMessageSend(this, new MessageEventArgs(commResponse));
							}
							break;
						case ENUM_COMMAND_DigiTHP.SET_AQPARAMTYPE:
                            {
                                // As in SET_SENSORTYPE, only one value fits; a second value throws
                                // and an empty list writes 0.
                                ushort[] writeData = new ushort[1];
                                IList<DataUnion> list1 = commRequest.data;

                                for (int i1 = 0; i1 < list1.Count; i1++)
                                {
                                    DataUnion _data = list1[i1];
                                    writeData[i1] = _data.USHORT16_0;
                                }
                                ushort channel = (ushort)commRequest.channel;
                                // The register is picked by channel offset. For example, channel 2
                                // writes MBR_AQPARAMTYPE0 + 2, the same slot GET_AQPARAMTYPE
                                // returns as data[2].
                                ushort writeStartAddress = (ushort)(DigiTHPDataModel.MBR_AQPARAMTYPE0 + channel);
                                master.WriteSingleRegister((byte)deviceCommParams.modbusAddress, writeStartAddress, writeData[0]);
                                commResponse.errorText = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
                                commResponse.errorCode = 0;
                                OnMessageSend(this, new MessageEventArgs(commResponse));
                            }
							break;
					}
				}
				catch (TimeoutException tex)
				{
					// The timeout message goes into errorText behind a leading space while
					// errorCode stays -1; the loop then goes on with the next request, so a silent
					// device does not stop polling.
					commResponse.errorText = " " + tex.Message;
					OnMessageSend(this, new MessageEventArgs(commResponse));
				}
				catch (Exception ex)
				{
					// Any other failure is reported the same way, including Modbus exception
					// replies and bad request data, so the worker thread keeps running.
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
				// Reached after RequestStop or an exception that leaves the loop, such as one from a
				// MessageSend handler; closing releases the port for another DoWork run.
				_serialPort.Close();
			}
		}

		/// <summary>
		/// Only sets the flag and does not wait; the loop finishes the request in progress,
		/// including its timeouts and retries, before it exits and closes the port.
		/// </summary>
		public void RequestStop()
		{
			_shouldStop = true;
		}
	}
}
