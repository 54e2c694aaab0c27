/*
 * Runs a polling loop that owns one serial port and one Modbus RTU master, and turns each queued
 * request into one holding-register read or write on the sensor. Other threads queue work through
 * AddUserRequest and AddCommonRequest. The loop serves user requests first, in arrival order, and
 * only when none is waiting does it cycle round-robin through the common list, which keeps its
 * entries. Each handled command produces one CommResponse through MessageSend: errorCode 0 and a
 * resource text on success, or -1 and the exception message on failure. DoWork opens the port on
 * entry and closes it once RequestStop has set the stop flag and the current pass has finished.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using Modbus;
using Modbus.IO;
using Modbus.Device;
using Modbus.Data;

using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.GUI.WPS21
{
	/// <summary>
	/// Holds the connection settings, the two request lists and the stop flag, which are shared
	/// between the threads that queue requests and the thread running DoWork.
	/// </summary>
	public class CommSrviceWPS21
	{
		#region User Thread
		/// <summary>
		/// This class never reads or assigns this field.
		/// </summary>
		public Thread sendthread;
		/// <summary>
		/// Volatile so that the write in RequestStop on another thread is seen by the loop test in
		/// DoWork. It is never reset to false, so calling DoWork again after a stop opens the port,
		/// skips the loop and closes the port.
		/// </summary>
		private volatile bool _shouldStop;
		#endregion

		#region Modbus Communication
		/// <summary>
		/// Read only by DoWork. It supplies the port name and line format, the timeout and retry
		/// count, and the slave address, which is cast to byte on every Modbus call.
		/// </summary>
		DeviceCommParams deviceCommParams = null;
		#endregion

		#region Process Request
		/// <summary>
		/// One-shot queue: each entry is removed when the loop takes it, so it runs once. Access is
		/// guarded by locking the list's SyncRoot.
		/// </summary>
		List<CommRequest> listUserRequest = new List<CommRequest>();
		/// <summary>
		/// Repeating list: this class never removes entries, so each one is issued again on every
		/// cycle. AddCommonRequest keeps at most one entry per command value.
		/// </summary>
		List<CommRequest> listCommonRequest = new List<CommRequest>();
		#endregion

		#region Constructor
		/// <summary>
		/// Only stores the settings; no port is opened until DoWork runs.
		/// </summary>
		public CommSrviceWPS21(DeviceCommParams deviceCommParams)
		{
			this.deviceCommParams = deviceCommParams;
		}
		#endregion

		#region public method
		/// <summary>
		/// Appends under the list lock. Duplicates are allowed, and each copy runs once, in the
		/// order added.
		/// </summary>
		public void AddUserRequest(CommRequest commRequest)
		{
			lock (((IList)listUserRequest).SyncRoot)
			{
				listUserRequest.Add(commRequest);
			}
		}

		/// <summary>
		/// Adds the request only if no entry with the same command exists, even when the new
		/// request carries different data; the first entry stays. Adding GET_MEASVALUE twice leaves
		/// one entry, which is then polled on every cycle.
		/// </summary>
		public void AddCommonRequest(CommRequest commRequest)
		{
			lock (((IList)listCommonRequest).SyncRoot)
			{
				// Where never returns null, so the Count test alone decides whether the request is
				// added.
				var listTempCommand = listCommonRequest.Where(p => p.command == commRequest.command).ToList();
				if (listTempCommand == null || listTempCommand.Count == 0)
				{
					listCommonRequest.Add(commRequest);
				}
			}
		}
		#endregion

		//  http://msdn.microsoft.com/zh-cn/library/17sde2xt.aspx
		#region Message Communication
		public delegate void MessageEventHandler(object sender, MessageEventArgs e);
		/// <summary>
		/// Handlers run on the thread executing DoWork and block the loop until they return.
		/// Windows Forms handlers must therefore marshal to the UI thread before touching controls.
		/// </summary>
		public event MessageEventHandler MessageSend;

		/// <summary>
		/// Does nothing when no handler is attached, so the response is dropped silently.
		/// </summary>
		public void OnMessageSend(object sender, MessageEventArgs e)
		{
			if (MessageSend != null)
				MessageSend(sender, e);
		}
		#endregion

		#region Thread routine
		/// <summary>
		/// Thread body. It loops until RequestStop is called, so it must run on its own thread.
		/// Failures while opening the port happen before the try block and propagate out of DoWork
		/// with no event raised.
		/// </summary>
		public void DoWork()
		{
			SerialPort port = null;

			port = new SerialPort(deviceCommParams.commPort);
			port.BaudRate = deviceCommParams.commBaudrate;
			port.DataBits = deviceCommParams.commDatabits;
			port.Parity = deviceCommParams.commParity;
			port.StopBits = deviceCommParams.commStopbits;
			// Throws if the port cannot be opened, for example when it is missing or in use,
			// before any request is taken.
			port.Open();
			try
			{

			// The RTU master framing runs over this single open port. Every request in the loop
			// shares this master and its transport settings.
			IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(port);
			master.Transport.ReadTimeout = deviceCommParams.commTimeout;
			// A failed exchange is retried up to the configured count, with a 50 ms wait before
			// each retry.
			master.Transport.Retries = deviceCommParams.commRetryCount;
			master.Transport.WaitToRetryMilliseconds = 50;

			// Round-robin position in the common list. It persists across passes, so each pass
			// takes the next common entry.
			int indexCommonRequest = 0;

			while (!_shouldStop)
			{
				// Reset every pass so no data leaks from the previous request.
				ushort[] bufResponse = null;
				CommRequest commRequest = null;

				// The user queue is checked first under its lock. Taking index 0 and then
				// RemoveAt(0) gives first-in, first-out order.
				lock (((IList)listUserRequest).SyncRoot)
				{
					if (listUserRequest.Count > 0)
					{
						commRequest = (CommRequest)listUserRequest[0];
						listUserRequest.RemoveAt(0);
					}
				}
				// Reached only when no user request was waiting, so a steady stream of user
				// requests holds back periodic polling until the queue empties.
				if (commRequest == null)
				{
					lock (((IList)listCommonRequest).SyncRoot)
					{
						if (listCommonRequest.Count > 0)
						{
							// The post-increment takes the current entry and then advances. With
							// three entries and the index at 2, entry 2 is taken, the index
							// becomes 3 and wraps to 0. A command added later joins the cycle at
							// the end of the list.
							commRequest = (CommRequest)listCommonRequest[indexCommonRequest++];
							if(indexCommonRequest >= listCommonRequest.Count)
							{
								indexCommonRequest = 0;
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

				// errorCode starts at -1 and is set to 0 only after the Modbus call returns. If
				// the call throws, the response still carries -1.
				CommResponse response = new CommResponse();
				response.command = commRequest.command;
				response.errorCode = -1;
				try
				{
					// The request's command is cast to the WPS21 command enum. Values without a
					// case fall to default.
					switch ((ENUM_COMMAND_WPS21)commRequest.command)
					{
						case ENUM_COMMAND_WPS21.GET_MEASVALUE:
							// Reads the whole measurement block in one request. Each word is
							// stored as a signed 16-bit value, so a raw 0xFFFF arrives as -1.
							bufResponse = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.REG_MEAS_TEMP, WPS21DataModel.REG_MEAS_NUM);
							// Declared inside the first case, but the switch shares one scope, so
							// the later cases reuse this variable.
							DataUnion dataGet;
							for (int i = 0; i < WPS21DataModel.REG_MEAS_NUM; i++)
							{
								dataGet = new DataUnion();
								dataGet.SHORT16_0 = (short)bufResponse[i];
								response.data.Add(dataGet);
							}
							response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
							response.errorCode = 0;
							OnMessageSend(this, new MessageEventArgs(response));
							break;
						case ENUM_COMMAND_WPS21.GET_USERCONFIG:
							// Configuration words are stored unsigned, so 0xFFFF stays 65535.
							bufResponse = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.REG_USERCONFIG_TEMPUNIT, WPS21DataModel.REG_USERCONFIG_NUM);
							for (int i = 0; i < WPS21DataModel.REG_USERCONFIG_NUM; i++)
							{
								dataGet = new DataUnion();
								dataGet.USHORT16_0 = bufResponse[i];
								response.data.Add(dataGet);
							}
							response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
							response.errorCode = 0;
							OnMessageSend(this, new MessageEventArgs(response));
							break;
						case ENUM_COMMAND_WPS21.SET_USERCONFIG:
							// The buffer is sized to the register block and filled from the
							// request data. If fewer items are supplied, the rest stay 0 and are
							// written as zeros. More items than the block size throw
							// IndexOutOfRangeException, which the general catch reports.
							ushort[] input = new ushort[WPS21DataModel.REG_USERCONFIG_NUM];
							{
								// The inner braces scope srcData so that each case can declare its
								// own.
								IList<DataUnion> srcData = commRequest.data;
								for (int i = 0; i < srcData.Count; i++)
								{
									DataUnion dataSet = srcData[i];
									input[i] = dataSet.USHORT16_0;
								}
							}
							// Declared here and reused by the later write cases through the shared
							// switch scope.
							ushort address = WPS21DataModel.REG_USERCONFIG_TEMPUNIT;
							// A single write-multiple-registers request starting at the block's
							// first address, so the whole block is written in one frame.
							master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, address, input);
							response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
							response.errorCode = 0;
							OnMessageSend(this, new MessageEventArgs(response));
							break;
						case ENUM_COMMAND_WPS21.GET_VWCUDFCALIBDIVEPSILON:
							// Reads the segment block of the user-defined volumetric water content
							// calibration, unsigned.
							bufResponse = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.MBR_VWCUDF_SEG0, WPS21DataModel.MBR_VWCUDF_SEG_NUM);
							for (int i = 0; i < WPS21DataModel.MBR_VWCUDF_SEG_NUM; i++)
							{
								dataGet = new DataUnion();
								dataGet.USHORT16_0 = bufResponse[i];
								response.data.Add(dataGet);
							}
							response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
							response.errorCode = 0;
							OnMessageSend(this, new MessageEventArgs(response));
							break;
						case ENUM_COMMAND_WPS21.SET_VWCUDFCALIBDIVEPSILON:
							input = new ushort[WPS21DataModel.MBR_VWCUDF_SEG_NUM];
							{
								IList<DataUnion> srcData = commRequest.data;
								for (int i = 0; i < srcData.Count; i++)
								{
									DataUnion dataSet = srcData[i];
									input[i] = dataSet.USHORT16_0;
								}
							}
							address = WPS21DataModel.MBR_VWCUDF_SEG0;
							master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, address, input);
							response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
							response.errorCode = 0;
							OnMessageSend(this, new MessageEventArgs(response));
							break;
						case ENUM_COMMAND_WPS21.GET_VWCUDFCALIBCOFF:
							// Reads the coefficient block of the same calibration as one request.
							bufResponse = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.MBR_VWCUDF_COFF00, WPS21DataModel.MBR_VWCUDF_COFF_NUM);
							for (int i = 0; i < WPS21DataModel.MBR_VWCUDF_COFF_NUM; i++)
							{
								dataGet = new DataUnion();
								dataGet.USHORT16_0 = bufResponse[i];
								response.data.Add(dataGet);
							}
							response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
							response.errorCode = 0;
							OnMessageSend(this, new MessageEventArgs(response));
							break;
						case ENUM_COMMAND_WPS21.SET_VWCUDFCALIBCOFF:
							input = new ushort[WPS21DataModel.MBR_VWCUDF_COFF_NUM];
							{
								IList<DataUnion> srcData = commRequest.data;
								for (int i = 0; i < srcData.Count; i++)
								{
									DataUnion dataSet = srcData[i];
									input[i] = dataSet.USHORT16_0;
								}
							}

							{
								// Raises the read timeout to 2000 ms for this coefficient write
								// only, then restores the saved value so later requests use the
								// configured timeout.
								int savedReadTimeout = master.Transport.ReadTimeout;
								master.Transport.ReadTimeout = 2000;
								address = WPS21DataModel.MBR_VWCUDF_COFF00;
								try
								{
									master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, address, input);
								}
								finally
								{
									master.Transport.ReadTimeout = savedReadTimeout;
								}
							}

							response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
							response.errorCode = 0;
							OnMessageSend(this, new MessageEventArgs(response));
							break;
						case ENUM_COMMAND_WPS21.GET_EPUDFCALIBDIVRAWAD:
							// Reads the segment block of the user-defined epsilon calibration,
							// unsigned.
							bufResponse = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.MBR_EPUDF_SEG0, WPS21DataModel.MBR_EPUDF_SEG_NUM);
							for (int i = 0; i < WPS21DataModel.MBR_EPUDF_SEG_NUM; i++)
							{
								dataGet = new DataUnion();
								dataGet.USHORT16_0 = bufResponse[i];
								response.data.Add(dataGet);
							}
							response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
							response.errorCode = 0;
							OnMessageSend(this, new MessageEventArgs(response));
							break;
						case ENUM_COMMAND_WPS21.SET_EPUDFCALIBDIVRAWAD:
							input = new ushort[WPS21DataModel.MBR_EPUDF_SEG_NUM];
							{
								IList<DataUnion> srcData = commRequest.data;
								for (int i = 0; i < srcData.Count; i++)
								{
									DataUnion dataSet = srcData[i];
									input[i] = dataSet.USHORT16_0;
								}
							}
							address = WPS21DataModel.MBR_EPUDF_SEG0;
							master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, address, input);
							response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
							response.errorCode = 0;
							OnMessageSend(this, new MessageEventArgs(response));
							break;
						case ENUM_COMMAND_WPS21.GET_EPUDFCALIBCOFF:
							bufResponse = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.MBR_EPUDF_COFF00, WPS21DataModel.MBR_EPUDF_COFF_NUM);
							for (int i = 0; i < WPS21DataModel.MBR_EPUDF_COFF_NUM; i++)
							{
								dataGet = new DataUnion();
								dataGet.USHORT16_0 = bufResponse[i];
								response.data.Add(dataGet);
							}
							response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
							response.errorCode = 0;
							OnMessageSend(this, new MessageEventArgs(response));
							break;
						case ENUM_COMMAND_WPS21.SET_EPUDFCALIBCOFF:
							input = new ushort[WPS21DataModel.MBR_EPUDF_COFF_NUM];
							{
								IList<DataUnion> srcData = commRequest.data;
								for (int i = 0; i < srcData.Count; i++)
								{
									DataUnion dataSet = srcData[i];
									input[i] = dataSet.USHORT16_0;
								}
							}

							{
								// Same temporary 2000 ms read timeout as the other coefficient
								// write, restored after the call returns.
								int savedReadTimeout = master.Transport.ReadTimeout;
								master.Transport.ReadTimeout = 2000;
								address = WPS21DataModel.MBR_EPUDF_COFF00;
								try
								{
									master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, address, input);
								}
								finally
								{
									master.Transport.ReadTimeout = savedReadTimeout;
								}
							}

							response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
							response.errorCode = 0;
							OnMessageSend(this, new MessageEventArgs(response));
							break;
						case ENUM_COMMAND_WPS21.GET_FACTORYRAWAD:
							// Reads the factory raw measurement block in one request.
							bufResponse = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.REG_FACTORYMEAS_WPRAWAD, WPS21DataModel.REG_FACTORYMEAS_NUM);
							for (int i = 0; i < WPS21DataModel.REG_FACTORYMEAS_NUM; i++)
							{
								dataGet = new DataUnion();
								dataGet.USHORT16_0 = bufResponse[i];
								response.data.Add(dataGet);
							}
							response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
							response.errorCode = 0;
							OnMessageSend(this, new MessageEventArgs(response));
							break;
						case ENUM_COMMAND_WPS21.GET_ENGCALIBAIR:
							// Reads one register. The single-register cases below all follow this
							// read and write pattern, differing only in address.
							bufResponse = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.MBR_ENGCALIB_AIR, 1);
							for (int i = 0; i < 1; i++)
							{
								dataGet = new DataUnion();
								dataGet.USHORT16_0 = bufResponse[i];
								response.data.Add(dataGet);
							}
							response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
							response.errorCode = 0;
							OnMessageSend(this, new MessageEventArgs(response));
							break;
						case ENUM_COMMAND_WPS21.SET_ENGCALIBAIR:
							// One-element buffer: only the first data item is used, and a request
							// with two or more items throws and is reported through the general
							// catch.
							input = new ushort[1];
							{
								IList<DataUnion> srcData = commRequest.data;
								for (int i = 0; i < srcData.Count; i++)
								{
									DataUnion dataSet = srcData[i];
									input[i] = dataSet.USHORT16_0;
								}
							}
							address = WPS21DataModel.MBR_ENGCALIB_AIR;
							// Uses write-multiple even for a single register, so the device
							// receives the same function code as in the block writes.
							master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, address, input);

							response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
							response.errorCode = 0;
							OnMessageSend(this, new MessageEventArgs(response));
							break;
						case ENUM_COMMAND_WPS21.GET_ENGCALIBWATER:
							bufResponse = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.MBR_ENGCALIB_WATER, 1);
							for (int i = 0; i < 1; i++)
							{
								dataGet = new DataUnion();
								dataGet.USHORT16_0 = bufResponse[i];
								response.data.Add(dataGet);
							}
							response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
							response.errorCode = 0;
							OnMessageSend(this, new MessageEventArgs(response));
							break;
						case ENUM_COMMAND_WPS21.SET_ENGCALIBWATER:
							input = new ushort[1];
							{
								IList<DataUnion> srcData = commRequest.data;
								for (int i = 0; i < srcData.Count; i++)
								{
									DataUnion dataSet = srcData[i];
									input[i] = dataSet.USHORT16_0;
								}
							}
							address = WPS21DataModel.MBR_ENGCALIB_WATER;
							master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, address, input);

							response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
							response.errorCode = 0;
							OnMessageSend(this, new MessageEventArgs(response));
							break;
						case ENUM_COMMAND_WPS21.GET_SENSORTYPE:
							// Reads the sensor type register.
							bufResponse = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.MBR_SENSORDEF_SENSORTYPE, 1);
							for (int i = 0; i < 1; i++)
							{
								dataGet = new DataUnion();
								dataGet.USHORT16_0 = bufResponse[i];
								response.data.Add(dataGet);
							}
							response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
							response.errorCode = 0;
							OnMessageSend(this, new MessageEventArgs(response));
							break;
						case ENUM_COMMAND_WPS21.SET_SENSORTYPE:
							input = new ushort[1];
							{
								IList<DataUnion> srcData = commRequest.data;
								for (int i = 0; i < srcData.Count; i++)
								{
									DataUnion dataSet = srcData[i];
									input[i] = dataSet.USHORT16_0;
								}
							}
							address = WPS21DataModel.MBR_SENSORDEF_SENSORTYPE;
							master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, address, input);

							response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
							response.errorCode = 0;
							OnMessageSend(this, new MessageEventArgs(response));
							break;
						case ENUM_COMMAND_WPS21.GET_OUTPUTTYPE:
							bufResponse = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.MBR_SENSORDEF_OUTPUTTYPE, 1);
							for (int i = 0; i < 1; i++)
							{
								dataGet = new DataUnion();
								dataGet.USHORT16_0 = bufResponse[i];
								response.data.Add(dataGet);
							}
							response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
							response.errorCode = 0;
							OnMessageSend(this, new MessageEventArgs(response));
							break;
						case ENUM_COMMAND_WPS21.SET_OUTPUTTYPE:
							input = new ushort[1];
							{
								IList<DataUnion> srcData = commRequest.data;
								for (int i = 0; i < srcData.Count; i++)
								{
									DataUnion dataSet = srcData[i];
									input[i] = dataSet.USHORT16_0;
								}
							}
							address = WPS21DataModel.MBR_SENSORDEF_OUTPUTTYPE;
							master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, address, input);

							response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
							response.errorCode = 0;
							OnMessageSend(this, new MessageEventArgs(response));
							break;
						case ENUM_COMMAND_WPS21.GET_MSUPPERRANGE:
							// Reads the moisture upper range register.
							bufResponse = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.MBR_SENSORDEF_MSUPPERRANGE, 1);
							for (int i = 0; i < 1; i++)
							{
								dataGet = new DataUnion();
								dataGet.USHORT16_0 = bufResponse[i];
								response.data.Add(dataGet);
							}
							response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
							response.errorCode = 0;
							OnMessageSend(this, new MessageEventArgs(response));
							break;
						case ENUM_COMMAND_WPS21.SET_MSUPPERRANGE:
							input = new ushort[1];
							{
								IList<DataUnion> srcData = commRequest.data;
								for (int i = 0; i < srcData.Count; i++)
								{
									DataUnion dataSet = srcData[i];
									input[i] = dataSet.USHORT16_0;
								}
							}
							address = WPS21DataModel.MBR_SENSORDEF_MSUPPERRANGE;
							master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, address, input);

							response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
							response.errorCode = 0;
							OnMessageSend(this, new MessageEventArgs(response));
							break;
						case ENUM_COMMAND_WPS21.GET_ECUPPERRANGE:
							bufResponse = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.MBR_SENSORDEF_ECUPPERRANGE, 1);
							for (int i = 0; i < 1; i++)
							{
								dataGet = new DataUnion();
								dataGet.USHORT16_0 = bufResponse[i];
								response.data.Add(dataGet);
							}
							response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
							response.errorCode = 0;
							OnMessageSend(this, new MessageEventArgs(response));
							break;
						case ENUM_COMMAND_WPS21.SET_ECUPPERRANGE:
							input = new ushort[1];
							{
								IList<DataUnion> srcData = commRequest.data;
								for (int i = 0; i < srcData.Count; i++)
								{
									DataUnion dataSet = srcData[i];
									input[i] = dataSet.USHORT16_0;
								}
							}
							address = WPS21DataModel.MBR_SENSORDEF_ECUPPERRANGE;
							master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, address, input);

							response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
							response.errorCode = 0;
							OnMessageSend(this, new MessageEventArgs(response));
							break;
						case ENUM_COMMAND_WPS21.GET_VWCECCOMPENSATE:
							// Reads the water content to EC compensation register.
							bufResponse = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.MBR_SENSORDEF_VWCECCOMPENSATE, 1);
							for (int i = 0; i < 1; i++)
							{
								dataGet = new DataUnion();
								dataGet.USHORT16_0 = bufResponse[i];
								response.data.Add(dataGet);
							}
							response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
							response.errorCode = 0;
							OnMessageSend(this, new MessageEventArgs(response));
							break;
						case ENUM_COMMAND_WPS21.SET_VWCECCOMPENSATE:
							input = new ushort[1];
							{
								IList<DataUnion> srcData = commRequest.data;
								for (int i = 0; i < srcData.Count; i++)
								{
									DataUnion dataSet = srcData[i];
									input[i] = dataSet.USHORT16_0;
								}
							}
							address = WPS21DataModel.MBR_SENSORDEF_VWCECCOMPENSATE;
							master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, address, input);

							response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
							response.errorCode = 0;
							OnMessageSend(this, new MessageEventArgs(response));
							break;
						case ENUM_COMMAND_WPS21.GET_TEMPSENSORSEL:
							bufResponse = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.MBR_SENSORDEF_TEMPSENSORSEL, 1);
							for (int i = 0; i < 1; i++)
							{
								dataGet = new DataUnion();
								dataGet.USHORT16_0 = bufResponse[i];
								response.data.Add(dataGet);
							}
							response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
							response.errorCode = 0;
							OnMessageSend(this, new MessageEventArgs(response));
							break;
						case ENUM_COMMAND_WPS21.SET_TEMPSENSORSEL:
							input = new ushort[1];
							{
								IList<DataUnion> srcData = commRequest.data;
								for (int i = 0; i < srcData.Count; i++)
								{
									DataUnion dataSet = srcData[i];
									input[i] = dataSet.USHORT16_0;
								}
							}
							address = WPS21DataModel.MBR_SENSORDEF_TEMPSENSORSEL;
							master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, address, input);

							response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
							response.errorCode = 0;
							OnMessageSend(this, new MessageEventArgs(response));
							break;
						case ENUM_COMMAND_WPS21.GET_EPUDFCALIBMETHOD:
							// The GET/SET_EPUDFCALIBMETHOD pair maps to the epsilon calculation
							// method register in the sensor definition block.
							bufResponse = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.MBR_SENSORDEF_EPSILONCALCMETHOD, 1);
							for (int i = 0; i < 1; i++)
							{
								dataGet = new DataUnion();
								dataGet.USHORT16_0 = bufResponse[i];
								response.data.Add(dataGet);
							}
							response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
							response.errorCode = 0;
							OnMessageSend(this, new MessageEventArgs(response));
							break;
						case ENUM_COMMAND_WPS21.SET_EPUDFCALIBMETHOD:
							input = new ushort[1];
							{
								IList<DataUnion> srcData = commRequest.data;
								for (int i = 0; i < srcData.Count; i++)
								{
									DataUnion dataSet = srcData[i];
									input[i] = dataSet.USHORT16_0;
								}
							}
							address = WPS21DataModel.MBR_SENSORDEF_EPSILONCALCMETHOD;
							master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, address, input);

							response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
							response.errorCode = 0;
							OnMessageSend(this, new MessageEventArgs(response));
							break;
						case ENUM_COMMAND_WPS21.GET_USART:
							// The communication settings block is read starting at the address
							// register and stored as signed values.
							bufResponse = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.MBR_USART_ADDRESS, WPS21DataModel.MBR_USART_NUM);
							for (int i = 0; i < WPS21DataModel.MBR_USART_NUM; i++)
							{
								dataGet = new DataUnion();
								dataGet.SHORT16_0 = (short)bufResponse[i];
								response.data.Add(dataGet);
							}
							response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
							response.errorCode = 0;
							OnMessageSend(this, new MessageEventArgs(response));
							break;
						case ENUM_COMMAND_WPS21.SET_USART:
							input = new ushort[WPS21DataModel.MBR_USART_NUM];
							{
								IList<DataUnion> srcData = commRequest.data;
								// Bounded by the block size, not by srcData.Count, so the request
								// must carry at least MBR_USART_NUM items. With fewer items,
								// indexing throws and the error path reports it.
								for (int i = 0; i < WPS21DataModel.MBR_USART_NUM; i++)
								{
									DataUnion dataSet = srcData[i];
									input[i] = dataSet.USHORT16_0;
								}
							}
							address = WPS21DataModel.MBR_USART_ADDRESS;
							// Both timeouts are saved and set to 1000 ms for this write, then
							// restored however the call ends.
							int writeTimeout = master.Transport.WriteTimeout;
							int readTimeout = master.Transport.ReadTimeout;
							master.Transport.WriteTimeout = 1000;
							master.Transport.ReadTimeout = 1000;
							try
							{
								master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, address, input);
							}
							finally
							{
								master.Transport.WriteTimeout = writeTimeout;
								master.Transport.ReadTimeout = readTimeout;
							}

							response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
							response.errorCode = 0;
							OnMessageSend(this, new MessageEventArgs(response));
							break;
						case ENUM_COMMAND_WPS21.GET_DEVICE_NAMEVERSION:
							// Reads the module name and version block, with each word stored as a
							// signed 16-bit value.
							bufResponse = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.MBR_DEVICE_MODULENAME1, WPS21DataModel.MBR_DEVICE_NAMEVERSION_NUM);
							for (int i = 0; i < WPS21DataModel.MBR_DEVICE_NAMEVERSION_NUM; i++)
							{
								dataGet = new DataUnion();
								dataGet.SHORT16_0 = (short)bufResponse[i];
								response.data.Add(dataGet);
							}
							response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
							response.errorCode = 0;
							OnMessageSend(this, new MessageEventArgs(response));
							break;
						case ENUM_COMMAND_WPS21.GET_USERTAG:
							// Reads the user tag block as one request.
							bufResponse = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.MBR_USERTAG_0, WPS21DataModel.MBR_USERTAG_NUM);
							for (int i = 0; i < WPS21DataModel.MBR_USERTAG_NUM; i++)
							{
								dataGet = new DataUnion();
								dataGet.SHORT16_0 = (short)bufResponse[i];
								response.data.Add(dataGet);
							}
							response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
							response.errorCode = 0;
							OnMessageSend(this, new MessageEventArgs(response));
							break;
						case ENUM_COMMAND_WPS21.SET_USERTAG:
							input = new ushort[WPS21DataModel.MBR_USERTAG_NUM];
							{
								IList<DataUnion> srcData = commRequest.data;
								// As with the communication write, the request must supply the
								// full block of MBR_USERTAG_NUM items.
								for (int i = 0; i < WPS21DataModel.MBR_USERTAG_NUM; i++)
								{
									DataUnion dataSet = srcData[i];
									input[i] = dataSet.USHORT16_0;
								}
							}
							address = WPS21DataModel.MBR_USERTAG_0;
							// Reuses the timeout variables declared in the SET_USART case.
							writeTimeout = master.Transport.WriteTimeout;
							readTimeout = master.Transport.ReadTimeout;
							master.Transport.WriteTimeout = 1000;
							master.Transport.ReadTimeout = 1000;
							try
							{
								master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, address, input);
							}
							finally
							{
								master.Transport.WriteTimeout = writeTimeout;
								master.Transport.ReadTimeout = readTimeout;
							}

							response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
							response.errorCode = 0;
							OnMessageSend(this, new MessageEventArgs(response));
							break;
						case ENUM_COMMAND_WPS21.GET_MODINFO:
							// Reads the module information block starting at MBR_D_MODINFO_YYYY.
							bufResponse = master.ReadHoldingRegisters((byte)deviceCommParams.modbusAddress, WPS21DataModel.MBR_D_MODINFO_YYYY, WPS21DataModel.MBR_D_MODINFO_NUM);
							for (int i = 0; i < WPS21DataModel.MBR_D_MODINFO_NUM; i++)
							{
								dataGet = new DataUnion();
								dataGet.SHORT16_0 = (short)bufResponse[i];
								response.data.Add(dataGet);
							}
							response.errorText = Properties.Resources.ResourceManager.GetString("INFO_READ_SUCCESS");
							response.errorCode = 0;
							OnMessageSend(this, new MessageEventArgs(response));
							break;
						case ENUM_COMMAND_WPS21.SET_MODINFO:
							input = new ushort[WPS21DataModel.MBR_D_MODINFO_NUM];
							{
								IList<DataUnion> srcData = commRequest.data;
								// The request must carry exactly the full block, or at least that
								// many items, because the loop indexes by block size.
								for (int i = 0; i < WPS21DataModel.MBR_D_MODINFO_NUM; i++)
								{
									DataUnion dataSet = srcData[i];
									input[i] = dataSet.USHORT16_0;
								}
							}
							address = WPS21DataModel.MBR_D_MODINFO_YYYY;
							writeTimeout = master.Transport.WriteTimeout;
							readTimeout = master.Transport.ReadTimeout;
							master.Transport.WriteTimeout = 1000;
							master.Transport.ReadTimeout = 1000;
							try
							{
								master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, address, input);
							}
							finally
							{
								master.Transport.WriteTimeout = writeTimeout;
								master.Transport.ReadTimeout = readTimeout;
							}

							response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
							response.errorCode = 0;
							OnMessageSend(this, new MessageEventArgs(response));
							break;
						// Write-only command; no matching read exists in this switch. Supplied
						// items beyond the password block size throw like the other block writes.
						case ENUM_COMMAND_WPS21.SET_DEBUGENABLE_PASSWORD:
							input = new ushort[WPS21DataModel.MBR_D_DEBUGENABLE_PASSWORD_NUM];
							{
								IList<DataUnion> srcData = commRequest.data;
								for (int i = 0; i < srcData.Count; i++)
								{
									DataUnion dataSet = srcData[i];
									input[i] = dataSet.USHORT16_0;
								}
							}
							address = WPS21DataModel.MBR_D_DEBUGENABLE_PASSWORD1;
							master.WriteMultipleRegisters((byte)deviceCommParams.modbusAddress, address, input);
							response.errorText = Properties.Resources.ResourceManager.GetString("INFO_WRITE_SUCCESS");
							response.errorCode = 0;
							OnMessageSend(this, new MessageEventArgs(response));
							break;
						// Unhandled commands raise no event, so the caller gets no response for
						// them.
						default:
							break;
					}
				}
				catch (TimeoutException timeOutEx)
				{
					response.errorText = " " + timeOutEx.Message;
					OnMessageSend(this, new MessageEventArgs(response));
				}

				catch (Exception ex)
				{
					response.errorText = " " + ex.Message;
					OnMessageSend(this, new MessageEventArgs(response));
				}

				finally
				{
				}

			}
			}
			finally
			{
			// Reached when the loop exits because the stop flag was set, or through an exception.
			port.Close();
			}
		}
		#endregion

		#region Thread request stop
		/// <summary>
		/// Only sets the flag. The current pass, including an in-flight Modbus exchange and its
		/// retries, finishes before the loop sees the flag. The method does not wait for the thread
		/// to end.
		/// </summary>
		public void RequestStop()
		{
			_shouldStop = true;
		}
		#endregion
	}
}
