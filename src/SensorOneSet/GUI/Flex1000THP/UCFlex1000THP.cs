/*
 * Drives one sensor over a serial Modbus link through a background communication service, and
 * shows its replies on this panel. Starting communication creates a CommSrviceFlex1000THP, runs
 * its DoWork on a new thread and subscribes to its MessageSend event. Each button or refresh then
 * queues a CommRequest that carries a command byte and, for writes, 16-bit registers. Each reply
 * is marshalled back to the UI thread and handled by command in Message. The fields commService
 * (non-null while running) and deviceCommParams are the shared state, and every Get/Set helper
 * dereferences commService, so those helpers may only run between start and Stop. Device values
 * travel as scaled integers: hundredths for temperature, humidity and dew point, and tenths for
 * pressure.
 */
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Com.DrasaRen.SensorOneSet.GUI.Flex1000THP
{
	public partial class UCFlex1000THP : UserControl, ICommController
	{  
        [DllImport("user32.dll", EntryPoint = "GetFocus", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetFocus();

		/// <summary>
		/// Has the same signature as Message, so _subthread_MessageSend can pass Message to
		/// Control.Invoke together with the event arguments.
		/// </summary>
		public delegate void MessageHandler(MessageEventArgs e);

        /// <summary>
        /// Setting this property also rewrites the communication summary text through
        /// setCommParams. That method reads fields of the value, so the value must not be null.
        /// </summary>
        public DeviceCommParams DeviceCommParams
        {
            get
            {
                return deviceCommParams;
            }
            set
            {
                deviceCommParams = value;
                setCommParams();
            }
        }

        /// <summary>
        /// Writing this field directly, as the start handler does, skips setCommParams. Stop resets
        /// it to null.
        /// </summary>
        public DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// 初始化串口服务对象，如不为null，则代表正常运行
        /// 为null，则代表没有初始化、运行
        /// </summary>
		private CommSrviceFlex1000THP commService = null;

		public UCFlex1000THP()
		{
			this.InitializeComponent();
			// Registers this control with the shared CommPortManager, the same manager whose
			// StopAllCommController runs before each start.
			CommPortManager.GetInstance().AddCloseableWindow(this);
		}

        /// <summary>
        /// 启动通讯线程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void buttonStartComm_Click(object sender, EventArgs e)
		{
			// Asks the shared manager to stop every communication controller before this control
			// opens its own service.
			CommPortManager.GetInstance().StopAllCommController();

			// Takes parameters chosen elsewhere in the program and clears the global, so each
			// preset is used by one start only. When no preset exists, the user is asked for
			// parameters in a dialog.
			deviceCommParams = GlobalData.SelectedDeviceCommParams;
			GlobalData.SelectedDeviceCommParams = null;
			if (null == deviceCommParams)
			{
				FormDeviceCommParams frmDeviceCommParams = new FormDeviceCommParams();
				// If the dialog is cancelled, the method returns before any service is created, so
				// commService stays null and IsRunning stays false.
				if (DialogResult.OK == frmDeviceCommParams.ShowDialog())
				{
					deviceCommParams = frmDeviceCommParams.deviceCommParams; setCommParams();
				}
				else
				{
					return;
				}
			}

			// A new service is built for every start. Its event is subscribed before the thread
			// starts, so the first replies already reach _subthread_MessageSend.
			commService = new CommSrviceFlex1000THP(deviceCommParams);
			this.commService.MessageSend += new CommSrviceFlex1000THP.MessageEventHandler(_subthread_MessageSend);

            System.Threading.Thread subThread = new System.Threading.Thread(commService.DoWork);

			//set local language
			int languageIdx = Com.DrasaRen.SensorOneSet.Properties.Settings.Default.LANGUAGE_IDX;
			// LANGUAGE_IDX 0 selects the zh-CN UI culture for the worker thread, and any other
			// value selects en-US.
			if (languageIdx == 0)
			{
				subThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
			}
			else
			{
				subThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
			}
			subThread.Name = "CommServiceFlex1000THP";
			subThread.Start();
			while (!subThread.IsAlive) ;
            // Queues the initial reads only after commService is assigned and the worker is alive.
            // Their replies fill the panel through Message.
            RefreshDeviceParams();
			this.buttonStartComm.Enabled = false;
			this.buttonStopComm.Enabled = true;
			// The marquee shows that communication is running. Stop and the Load handler set the
			// style back to Blocks.
			this.progressBar.Style=System.Windows.Forms.ProgressBarStyle.Marquee;
		}

		/**	根据设备参数刷新界面 */
		private void RefreshDeviceParams()
		{
            // Queues seven reads in this order: manufacturing info, device name/version, serial
            // settings, live measurements, one-point calibration, two-point temperature, two-point
            // humidity. commService must be non-null.
            GetModInfo();
            GetDeviceInfo();
            GetUsart();
            GetMSV();
            GetCalib1P();
            GetCalib2PTemp0();
            GetCalib2PHumi0();
		}

        private float SHT2x_CalcDew(float temp, float humi)
        {
            double TmpLog;
            double rt;
            TmpLog = (0.66077 + 7.5 * (double)temp / (237.3 + (double)(temp)) + (System.Math.Log10((double)humi) - 2));
            rt = (TmpLog - 0.66077) * (237.3) / (8.16077 - TmpLog);
            return (float)rt;
        }

        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            this.Stop();
        }

        /// <summary>
        /// Binds each serial-setting combo to its list in the data model by Name (shown) and Value.
        /// Value is the integer that GET_USART selects by and SET_USART sends.
        /// </summary>
        private void UCFlex1000THP_Load(object sender, EventArgs e)
        {
            //通讯参数
            this.comboBoxUsartProtocol.DataSource = Flex1000THPDataModel.commProtocol;
            this.comboBoxUsartProtocol.DisplayMember = "Name";
            this.comboBoxUsartProtocol.ValueMember = "Value";

            this.comboBoxUsartBaudrate.DataSource = Flex1000THPDataModel.commBaudrate;
            this.comboBoxUsartBaudrate.DisplayMember = "Name";
            this.comboBoxUsartBaudrate.ValueMember = "Value";

            this.comboBoxUsartDataBits.DataSource = Flex1000THPDataModel.commDatabits;
            this.comboBoxUsartDataBits.DisplayMember = "Name";
            this.comboBoxUsartDataBits.ValueMember = "Value";
            // Data bits and stop bits are fixed at the first entry and disabled. SET_USART never
            // sends them.
            this.comboBoxUsartDataBits.SelectedIndex = 0;
            this.comboBoxUsartDataBits.Enabled = false;

            this.comboBoxUsartParity.DataSource = Flex1000THPDataModel.commParity;
            this.comboBoxUsartParity.DisplayMember = "Name";
            this.comboBoxUsartParity.ValueMember = "Value";
            // Parity starts with no selection until a GET_USART reply selects the device's value.
            this.comboBoxUsartParity.SelectedIndex = -1;

            this.comboBoxUsartStopBits.DataSource = Flex1000THPDataModel.commStopbits;
            this.comboBoxUsartStopBits.DisplayMember = "Name";
            this.comboBoxUsartStopBits.ValueMember = "Value";
            this.comboBoxUsartStopBits.SelectedIndex = 0;
            this.comboBoxUsartStopBits.Enabled = false;

            this.buttonStartComm.Enabled = true;
            this.buttonStopComm.Enabled = false;
            progressBar.Style = System.Windows.Forms.ProgressBarStyle.Blocks;

            // The manufacturing date, time and serial fields are disabled, so they only display
            // what GET_MODINFO writes into them.
            this.textBoxDeviceManuDate.Enabled = false;
            this.textBoxDeviceManuTime.Enabled = false;
            this.textBoxDeviceSerNo.Enabled = false;

            // Hiding these two buttons leaves FillModInfo and SetModInfo with no visible trigger
            // on this panel.
            this.buttonFillModInfo.Visible = false;
            this.buttonSetModInfo.Visible = false;
        }

        /**  此方法由子线程发送消息时被调用	*/
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            try
            {
                MessageHandler m = new MessageHandler(Message);
                // Invoke runs Message on the UI thread, and the worker thread waits until Message
                // returns. This is why Message may touch controls directly.
                this.Invoke(m, e);
            }
            catch (Exception e1)
            {
            }
        }

        /// <summary>
        /// Prefixes the message with DateTime.Now in the current culture's default format. It then
        /// shows a modal box, which also holds the waiting worker thread until the box is
        /// dismissed.
        /// </summary>
        private void SetCurrentStatusAndShowMessage(string message)
        {
            this.textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
            MessageBox.Show(this.textBoxCurrentStatus.Text);
        }

        private void SetCurrentStatus(string message)
        {
            this.textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }

        /// <summary>
        /// Colours the status box for every reply, including commands without a case: red for a
        /// non-zero errorCode, green otherwise. It then fills the fields that belong to the
        /// command. After each write reply it re-reads the same group, so the fields show what the
        /// device actually holds.
        /// </summary>
        public void Message(MessageEventArgs e)
        {
            CommResponse resp = e.commRespose;

            // The command byte from the reply is cast to the same enum the requests were built
            // from.
            ENUM_COMMAND_Flex1000THP commandEnum = (ENUM_COMMAND_Flex1000THP)resp.command;

            if (resp.errorCode != 0)
                textBoxCurrentStatus.BackColor = Color.Red;
            else
                textBoxCurrentStatus.BackColor = Color.LightGreen;

            switch (commandEnum)
            {
                    // 未使用的响应默认为没有响应
                /*测量结果*/
                case ENUM_COMMAND_Flex1000THP.GET_MEASVALUE:
                    // The reply carries twelve registers in three groups of four: standard
                    // readings at indexes 0–3, one-point corrected readings at 4–7 and two-point
                    // corrected readings at 8–11. Each group is ordered temperature, humidity, dew
                    // point, pressure.
                    if (resp.errorCode != 0)
                    {
                        string strTips = Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                        this.SetCurrentStatus(strTips + "\t" + resp.errorText);
                    }
                    else
                    {
                        //标准值
                        short shortTemp = resp.data[0].SHORT16_0;
                        short shortHumi = resp.data[1].SHORT16_0;
                        short shortDewp = resp.data[2].SHORT16_0;
                        short shortBaro = resp.data[3].SHORT16_0;
                        this.textBoxMSVTemp.Text = ((float)shortTemp / 100d).ToString("0.00");
                        this.textBoxMSVHumi.Text = ((float)shortHumi / 100d).ToString("0.00");
                        this.textBoxMSVDew.Text = ((float)shortDewp / 100d).ToString("0.00");
                        this.textBoxMSVBP.Text = ((float)shortBaro / 10d).ToString("0.00");

                        //1点校准值
                        shortTemp = resp.data[4].SHORT16_0;
                        shortHumi = resp.data[5].SHORT16_0;
                        shortDewp = resp.data[6].SHORT16_0;
                        shortBaro = resp.data[7].SHORT16_0;
                        this.textBoxMSVTemp1P.Text = ((float)shortTemp / 100d).ToString("0.00");
                        this.textBoxMSVHumi1P.Text = ((float)shortHumi / 100d).ToString("0.00");
                        this.textBoxMSVDew1P.Text = ((float)shortDewp / 100d).ToString("0.00");
                        this.textBoxMSVBP1P.Text = ((float)shortBaro / 10d).ToString("0.00");

                        //2点校准值
                        shortTemp = resp.data[8].SHORT16_0;
                        shortHumi = resp.data[9].SHORT16_0;
                        shortDewp = resp.data[10].SHORT16_0;
                        shortBaro = resp.data[11].SHORT16_0;
                        this.textBoxMSVTemp2P.Text = ((float)shortTemp / 100d).ToString("0.00");
                        this.textBoxMSVHumi2P.Text = ((float)shortHumi / 100d).ToString("0.00");
                        this.textBoxMSVDew2P.Text = ((float)shortDewp / 100d).ToString("0.00");
                        this.textBoxMSVBP2P.Text = ((float)shortBaro / 10d).ToString("0.00");

                        string strTips = Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK");
                                this.SetCurrentStatus(strTips + "\t" + resp.errorText);
                    }
                    break;
                /*1点温度校准*/
                case ENUM_COMMAND_Flex1000THP.GET_CALIB1P:
                    // The reply carries two offsets in hundredths: temperature, then humidity.
                    // Unlike the measurement fields these use the default ToString, so a raw 150
                    // shows as 1.5, the form SetCalib1P parses back.
                    if (resp.errorCode != 0)
                    {
                        this.SetCurrentStatus(ResourcesFLEX1000THP.ResourceManager.GetString("READ_1PT_CALIB_FAIL") + "\t" + resp.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus(ResourcesFLEX1000THP.ResourceManager.GetString("READ_1PT_CALIB_OK") + "\t" + resp.errorText);

                        //温度参数
                        short shortTemp = resp.data[0].SHORT16_0;
                        float tempTemp = (float)((double)shortTemp / 100);
                        this.textBoxCalibTemp1P.Text = tempTemp.ToString();

                        //湿度参数
                        shortTemp = resp.data[1].SHORT16_0;
                        tempTemp = (float)((double)shortTemp / 100);
                        this.textBoxCalibHumi1P.Text = tempTemp.ToString();
                    }
                    break;
                // A success is shown in a modal box and a failure only in the status line. Either
                // way GetCalib1P re-reads the offsets.
                case ENUM_COMMAND_Flex1000THP.SET_CALIB1P:
                    if (resp.errorCode != 0)
                    {
                        this.SetCurrentStatus(ResourcesFLEX1000THP.ResourceManager.GetString("WRITE_1PT_CALIB_FAIL") + "\t" + resp.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatusAndShowMessage(ResourcesFLEX1000THP.ResourceManager.GetString("WRITE_1PT_CALIB_OK") + "\t" + resp.errorText);
                    }
                    GetCalib1P();
                    break;
                /*2点温度校准*/
                case ENUM_COMMAND_Flex1000THP.GET_CALIB2P_TEMP1:
                    // The four registers come in the order ideal0, actual0, ideal1, actual1, each
                    // in hundredths. This is the same order SetCalib2PTemp0 writes. A raw 2550
                    // shows as 25.5.
                    if (resp.errorCode != 0)
                    {
                        this.SetCurrentStatus(ResourcesFLEX1000THP.ResourceManager.GetString("READ_2PT_CALIBT_FAIL") + "\t" + resp.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus(ResourcesFLEX1000THP.ResourceManager.GetString("READ_2PT_CALIBT_OK") + "\t" + resp.errorText);
                        short shortTemp = resp.data[0].SHORT16_0;
                        float tempTemp = (float)((double)shortTemp / 100);
                        this.textBoxCalib2PTempIdeal0.Text = tempTemp.ToString();
                        shortTemp = resp.data[1].SHORT16_0;
                        tempTemp = (float)((double)shortTemp / 100);
                        this.textBoxCalib2PTempActual0.Text = tempTemp.ToString();
                        shortTemp = resp.data[2].SHORT16_0;
                        tempTemp = (float)((double)shortTemp / 100);
                        this.textBoxCalib2PTempIdeal1.Text = tempTemp.ToString();
                        shortTemp = resp.data[3].SHORT16_0;
                        tempTemp = (float)((double)shortTemp / 100);
                        this.textBoxCalib2PTempActual1.Text = tempTemp.ToString();
                    }
                    break;
                // Whatever the outcome, GetCalib2PTemp0 re-reads the pair so the temperature
                // fields match the device.
                case ENUM_COMMAND_Flex1000THP.SET_CALIB2P_TEMP1:
                    if (resp.errorCode != 0)
                    {
                        this.SetCurrentStatus(ResourcesFLEX1000THP.ResourceManager.GetString("WRITE_2PT_CALIBT_FAIL") + "\t" + resp.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatusAndShowMessage(ResourcesFLEX1000THP.ResourceManager.GetString("WRITE_2PT_CALIBT_OK") + "\t" + resp.errorText);
                    }
                    GetCalib2PTemp0();
                    break;
                /*2点湿度校准*/
                case ENUM_COMMAND_Flex1000THP.GET_CALIB2P_HUMI1:
                    // Same layout as the temperature pair: ideal0, actual0, ideal1, actual1 in
                    // hundredths of a percent. A raw 5500 shows as 55.
                    if (resp.errorCode != 0)
                    {
                        this.SetCurrentStatus(ResourcesFLEX1000THP.ResourceManager.GetString("READ_2PT_CALIBH_FAIL") + "\t" + resp.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus(ResourcesFLEX1000THP.ResourceManager.GetString("READ_2PT_CALIBH_OK") + "\t" + resp.errorText);
                        short shortTemp = resp.data[0].SHORT16_0;
                        float tempTemp = (float)((double)shortTemp / 100);
                        this.textBoxCalib2PHumiIdeal0.Text = tempTemp.ToString();
                        shortTemp = resp.data[1].SHORT16_0;
                        tempTemp = (float)((double)shortTemp / 100);
                        this.textBoxCalib2PHumiActual0.Text = tempTemp.ToString();
                        shortTemp = resp.data[2].SHORT16_0;
                        tempTemp = (float)((double)shortTemp / 100);
                        this.textBoxCalib2PHumiIdeal1.Text = tempTemp.ToString();
                        shortTemp = resp.data[3].SHORT16_0;
                        tempTemp = (float)((double)shortTemp / 100);
                        this.textBoxCalib2PHumiActual1.Text = tempTemp.ToString();
                    }
                    break;
                // Whatever the outcome, GetCalib2PHumi0 re-reads the humidity pair.
                case ENUM_COMMAND_Flex1000THP.SET_CALIB2P_HUMI1:
                    if (resp.errorCode != 0)
                    {
                        this.SetCurrentStatus(ResourcesFLEX1000THP.ResourceManager.GetString("WRITE_2PT_CALIBH_FAIL") + "\t" + resp.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatusAndShowMessage(ResourcesFLEX1000THP.ResourceManager.GetString("WRITE_2PT_CALIBH_OK") + "\t" + resp.errorText);
                    }
                    GetCalib2PHumi0();
                    break;
                // 设备型号信息----------设备信息
                case ENUM_COMMAND_Flex1000THP.GET_DEVICE_NAMEVERSION:
                    if (resp.errorCode != 0)
                    {
                        this.SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL") + "\t" + resp.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK") + "\t" + resp.errorText);
                        // Registers are copied in reply order into an array whose length is fixed
                        // by the data model. Index 0 is the series, 1 the sub-series, 2 firmware
                        // and 3 hardware version.
                        short[] values = new short[Flex1000THPDataModel.MBR_DEVICE_NAMEVERSION_NUM];
                        IList<DataUnion> datas = resp.data;
                        for (int i = 0; i < datas.Count; i++)
                        {
                            DataUnion data = datas[i];
                            values[i] = data.SHORT16_0;
                        }
                        short _productSeries = values[0];
                        short _productSubSeries = values[1];
                        short _productFwVersion = values[2];
                        short _productHwVersion = values[3];

                        string showValue;
                        // Only series MODULEINFO_PRODUCT_SERIES with sub-series 1000 is named
                        // CONST_DEVICE_FLEX1000THP. Any other combination shows the unknown-device
                        // text, while the versions are still appended.
                        if (_productSeries == Flex1000THPDataModel.MODULEINFO_PRODUCT_SERIES)
                        {
                            switch (_productSubSeries)
                            {
                                case 1000:
                                    showValue = Constant.CONST_DEVICE_FLEX1000THP;
                                    break;
                                default:
                                    showValue = Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                                    break;
                            }
                        }
                        else showValue = Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");

                        showValue += " ";
                        showValue += "Ver";
                        // Each version register holds major in the high byte and minor in the low
                        // byte. For example 0x0102 (258) gives 258/256 = 1 and 258%256 = 2, shown
                        // as "1.2", so the text reads like "name Ver1.2 1.0".
                        string tempValue = String.Format("{0}.{1}", values[2] / 0x100, values[2] % 0x100);
                        showValue += tempValue;
                        showValue += " ";
                        tempValue = String.Format("{0}.{1}", values[3] / 0x100, values[3] % 0x100);
                        showValue += tempValue;

                        this.textBoxDeviceInfo.Text = showValue;
                    }
                    break;
                // 制造信息
                case ENUM_COMMAND_Flex1000THP.GET_MODINFO:
                    if (resp.errorCode != 0)
                    {
                        this.SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL") + "\t" + resp.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK") + "\t" + resp.errorText);
                        // Registers arrive as year, month*256+day, hour*256+minute and serial
                        // number, in that order.
                        short[] values = new short[Flex1000THPDataModel.MBR_D_MODINFO_NUM + 1];

                        IList<DataUnion> datas = resp.data;
                        for (int i = 0; i < datas.Count; i++)
                        {
                            DataUnion data = datas[i];
                            values[i] = data.SHORT16_0;
                        }

                        // Fields are printed without zero padding and separated by '-' and ':',
                        // the same separators SetModInfo splits on. A time register of 0x0A05
                        // (2565) shows as "10:5".
                        string showValue = String.Format("{0}-{1}-{2}", values[0], values[1] / 0x100, values[1] % 0x100);
                        this.textBoxDeviceManuDate.Text = showValue;

                        showValue = String.Format("{0}:{1}", values[2] / 0x100, values[2] % 0x100);
                        this.textBoxDeviceManuTime.Text = showValue;

                        // The serial is shown from the signed short value.
                        showValue = values[3].ToString();
                        this.textBoxDeviceSerNo.Text = showValue;

                    }
                    break;
                // Both success and failure are shown in a modal box. GetModInfo then re-reads the
                // stored values.
                case ENUM_COMMAND_Flex1000THP.SET_MODINFO:
                    if (resp.errorCode != 0)
                    {
                        this.SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL") + "\t" + resp.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK") + "\t" + resp.errorText);
                    }
                    this.GetModInfo();
                    break;
                // 串口配置
                case ENUM_COMMAND_Flex1000THP.GET_USART:
                    if (resp.errorCode != 0)
                    {
                        this.SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_FAIL") + "\t" + resp.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_OK") + "\t" + resp.errorText);
                        // Reply order is address, baud-rate code, protocol code, parity code. This
                        // is the order buttonSetUsart_Click sends them in.
                        short[] values = new short[Flex1000THPDataModel.MBR_USART_NUM];
                        IList<DataUnion> datas = resp.data;
                        for (int i = 0; i < datas.Count; i++)
                        {
                            DataUnion data = datas[i];
                            values[i] = data.SHORT16_0;
                        }
                        this.textBoxUsartAddress.Text = values[0].ToString();
                        // SelectedValue matches the items' int Values by object equality, so each
                        // short is widened to int first; otherwise a boxed short would not equal a
                        // boxed int.
                        this.comboBoxUsartBaudrate.SelectedValue = (int)values[1];
                        this.comboBoxUsartProtocol.SelectedValue = (int)values[2];
                        this.comboBoxUsartParity.SelectedValue = (int)values[3];
                    }
                    break;
                // After either outcome GetUsart re-reads the settings so the controls reflect the
                // device.
                case ENUM_COMMAND_Flex1000THP.SET_USART:
                    if (resp.errorCode != 0)
                    {
                        this.SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USART_FAIL") + "\t" + resp.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USART_OK") + "\t" + resp.errorText);
                    }
                    this.GetUsart();
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// 显示端口参数
        /// </summary>
        private void setCommParams()
		{
			// The address is narrowed to a byte, so for example 300 would display as 44.
			byte modbusAddress = (byte)deviceCommParams.modbusAddress;
			string commPort = deviceCommParams.commPort;
			DataItem di = null;
			// Each loop stops at the first item whose value matches. If none matches, di is left
			// on the last item of the list and that item's name is shown. Each list must be
			// non-empty, because di would otherwise stay null.
			for (int i = 0; i < Constant.commBaudrate.Count; i++)
			{
				di = (DataItem)Constant.commBaudrate[i];
				if (di.value == deviceCommParams.commBaudrate) break;
			}
			string commBaudrate = di.name;
			for (int i = 0; i < Constant.commProtocol.Count; i++)
			{
				di = (DataItem)Constant.commProtocol[i];
				if (di.value == deviceCommParams.commProtocol) break;
			}
			string commProtocol = di.name;
			for (int i = 0; i < Constant.commDatabits.Count; i++)
			{
				di = (DataItem)Constant.commDatabits[i];
				if (di.value == deviceCommParams.commDatabits) break;
			}
			string commDatabits = di.name;
			for (int i = 0; i < Constant.commParity.Count; i++)
			{
				di = (DataItem)Constant.commParity[i];
				if (di.value == (int)deviceCommParams.commParity) break;
			}
			string commParity = di.name;
			for (int i = 0; i < Constant.commStopbits.Count; i++)
			{
				di = (DataItem)Constant.commStopbits[i];
				if (di.value == (int)deviceCommParams.commStopbits) break;
			}
			string commStopbit = di.name;

			// The resource format string receives seven arguments in this order: address,
			// protocol, port, baud rate, data bits, parity, stop bits.
			string textShows = String.Format(Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"),
				modbusAddress, commProtocol, commPort, commBaudrate, commDatabits, commParity, commStopbit);

			this.textBoxCommParams.Text = textShows;
		}

        /// <summary>
        /// 获取设备信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
		{
			// Every button handler checks IsRunning first, because the Get/Set helpers dereference
			// commService.
			if (!this.IsRunning())
			{
				MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}

			GetDeviceInfo();
		}

        /// <summary>
        /// 获取设备信息
        /// </summary>
		private void GetDeviceInfo()
		{
            // Read requests carry only the command byte and no data. The reply is handled by the
            // GET_DEVICE_NAMEVERSION case of Message.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_Flex1000THP.GET_DEVICE_NAMEVERSION;

			commService.AddUserRequest(commRequest);
		}

        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetModInfo();
        }

        /// <summary>
        /// 获取设备信息
        /// </summary>
        private void GetModInfo()
        {
            // Queues the manufacturing-info read, whose reply fills the date, time and serial
            // boxes.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_Flex1000THP.GET_MODINFO;

            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// 读取串口配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void buttonGetUsart_Click(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}

			GetUsart();
		}

		private void GetUsart()
		{
            // Queues the serial-settings read, whose reply sets the address box and the three
            // selectable combos.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_Flex1000THP.GET_USART;

			commService.AddUserRequest(commRequest);
		}

        private void GetUsartAddressSwitch()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_Flex1000THP.GET_USARTADDRESSSWITCH;

            commService.AddCommonRequest(commRequest);
        }


        /// <summary>
        /// 设置串口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            // Builds four registers in the order GET_USART reads them back: address, baud code,
            // protocol code, parity code.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_Flex1000THP.SET_USART;

            IList<DataUnion> data = commRequest.data;

            ushort tempValue;
            DataUnion du;
            try
            {
                // The address must parse as an unsigned 16-bit integer. Text such as "abc" or
                // "70000" shows the input error and nothing is queued.
                tempValue = UInt16.Parse(this.textBoxUsartAddress.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = tempValue;
            data.Add(du);

            if (this.comboBoxUsartBaudrate.SelectedValue == null || this.comboBoxUsartProtocol.SelectedValue == null || this.comboBoxUsartParity.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            // The combos' Values are boxed ints, so each is unboxed to int before being narrowed
            // to the 16-bit register.
            tempValue = (ushort)(int)this.comboBoxUsartBaudrate.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = tempValue;
            data.Add(du);

            tempValue = (ushort)(int)this.comboBoxUsartProtocol.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = tempValue;
            data.Add(du);

            tempValue = (ushort)(int)this.comboBoxUsartParity.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = tempValue;
            data.Add(du);

            commService.AddUserRequest(commRequest);
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }

        private void FillModInfo()
        {
            // Writes the current local date and time in the same unpadded "y-m-d" and "h:m" forms
            // that SetModInfo parses.
            DateTime nowTimeStamp = DateTime.Now;
            this.textBoxDeviceManuDate.Text = String.Format("{0}-{1}-{2}",
                nowTimeStamp.Year, nowTimeStamp.Month, nowTimeStamp.Day);
            this.textBoxDeviceManuTime.Text = String.Format("{0}:{1}", nowTimeStamp.Hour, nowTimeStamp.Minute);

            String tempValue = this.textBoxDeviceSerNo.Text.Trim();
            // An empty serial becomes "1068" and is then incremented, so the box shows 1069. A
            // numeric serial such as 1200 becomes 1201.
            if ("".Equals(tempValue))
            {
                this.textBoxDeviceSerNo.Text = tempValue = "1068";
            }
            try
            {
                int sn = UInt16.Parse(tempValue);
                sn++;
                this.textBoxDeviceSerNo.Text = sn.ToString();
            }
            catch (Exception e1)
            {
                // A serial that does not parse as UInt16 is replaced by "1068" without being
                // incremented.
                this.textBoxDeviceSerNo.Text = tempValue = "1068";
            }
        }

        /// <summary>
        /// 设置设备制造信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }

        /// <summary>
        /// The date box must hold three '-'-separated numbers and the time box two ':'-separated
        /// numbers, as written by FillModInfo or GET_MODINFO.
        /// </summary>
        private void SetModInfo()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_Flex1000THP.SET_MODINFO;

            IList<DataUnion> data = commRequest.data;

            ushort year, mon, day, hour, min, sn;

            String[] tempStrs;

            String dateString = this.textBoxDeviceManuDate.Text.Trim();
            tempStrs = dateString.Split('-');

            year = ushort.Parse(tempStrs[0]);
            mon = ushort.Parse(tempStrs[1]);
            day = ushort.Parse(tempStrs[2]);

            String timeString = this.textBoxDeviceManuTime.Text.Trim();
            tempStrs = timeString.Split(':');
            hour = ushort.Parse(tempStrs[0]);
            min = ushort.Parse(tempStrs[1]);

            sn = ushort.Parse(this.textBoxDeviceSerNo.Text.Trim());

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = year;
            data.Add(du);

            du = new DataUnion();
            // Month and day share one register, with the month in the high byte. For example,
            // month 3 and day 7 give 3*256+7 = 775.
            du.USHORT16_0 = (ushort)(mon * 0x100 + day);
            data.Add(du);

            du = new DataUnion();
            // Hour and minute are packed the same way. Hour 10 and minute 5 give 10*256+5 = 2565
            // (0x0A05), which GET_MODINFO shows as "10:5".
            du.USHORT16_0 = (ushort)(hour * 0x100 + min);
            data.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = sn;
            data.Add(du);

            commService.AddUserRequest(commRequest);
        }

		/// <summary>
		/// 刷新采集通道参数
		/// </summary>
		private void buttonGetChnlParams_Click(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
            RefreshDeviceParams();

		}

		public void Stop()
		{
			// RequestStop is called on the running service before the reference is dropped. The
			// method then returns without waiting for the worker thread to end.
			if (null != commService)
			{
				commService.RequestStop();
			}
			this.buttonStartComm.Enabled = true;
			this.buttonStopComm.Enabled = false;
			deviceCommParams = null;
			this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Blocks;
			// Clearing commService is what makes IsRunning return false and the guarded buttons
			// refuse to send.
			commService = null;
		}

  
        /// <summary>
        /// Reports only whether a service object exists. It does not inspect the worker thread.
        /// </summary>
        public bool IsRunning()
		{
            if (commService != null)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

        private Control GetFocusedControl()
        {
            Control focusedControl = null;
            // To get hold of the focused control:
            IntPtr focusedHandle = GetFocus();
            if (focusedHandle != IntPtr.Zero)
                // Note that if the focused Control is not a .Net control, then this will return null.
                focusedControl = Control.FromHandle(focusedHandle);
            return focusedControl;
        }

		private void buttonGetMSV_Click(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}

			GetMSV();
		}

		private void GetMSV()
		{
            CommRequest commRequest = new CommRequest();
            // Measurement reads are queued through AddCommonRequest, whereas the configuration
            // reads and writes here use AddUserRequest.
            commRequest.command = (byte)ENUM_COMMAND_Flex1000THP.GET_MEASVALUE;
            commService.AddCommonRequest(commRequest);

		}

        /// <summary>
        /// Re-queues the same seven reads as the start handler.
        /// </summary>
        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            RefreshDeviceParams();
        }

        private void buttonSetAll1_Click(object sender, EventArgs e)
        {

        }

        private void buttonGetMeas_Click(object sender, EventArgs e)
        {

        }

        private void buttonUnlock_Click(object sender, EventArgs e)
        {

        }

        private void buttonGetCalib1P_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetCalib1P();
        }

        private void GetCalib1P()
        {
            // Queues the one-point offset read, whose reply fills the two offset boxes.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_Flex1000THP.GET_CALIB1P;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetCalib1P_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            SetCalib1P();

        }

        /// <summary>
        /// Each offset is parsed and range-checked separately. The first failing field shows its
        /// message and nothing is queued. Only when both pass does a request with two registers
        /// (temperature, then humidity) go out.
        /// </summary>
        private void SetCalib1P()
        {
            float tempValueT;
            float tempValueH;

            try
            {
                tempValueT = Single.Parse(this.textBoxCalibTemp1P.Text.Trim());

                // Offsets outside -20..20 are rejected. This range check sits inside the try, so
                // its return also skips the request.
                if (tempValueT < -20 || tempValueT > 20)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_1PT_CALIB_OFFSET_T"));
                    return;
                }
                // Scaled to hundredths to match the register format. For example 1.25 becomes 125,
                // rounded to the nearest hundredth when sent, so 0.126 (12.6) is sent as 13.
                tempValueT = tempValueT * 100;
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            try
            {
                tempValueH = Single.Parse(this.textBoxCalibHumi1P.Text.Trim());
                if (tempValueH < -20 || tempValueH > 20)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_1PT_CALIB_OFFSET_H"));
                    return;
                }
                tempValueH = tempValueH * 100;
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_Flex1000THP.SET_CALIB1P;

            IList<DataUnion> data = commRequest.data;

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(short)Math.Round(tempValueT);
            data.Add(du);

            DataUnion du1;
            du1 = new DataUnion();
            du1.USHORT16_0 = (ushort)(short)Math.Round(tempValueH);
            data.Add(du1);

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetCalib2PTemp0_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetCalib2PTemp0();
        }

        private void GetCalib2PTemp0()
        {
            CommRequest commRequest = new CommRequest();
            // Sends the GET_CALIB2P_TEMP1 read; the reply fills the four two-point temperature
            // boxes.
            commRequest.command = (int)ENUM_COMMAND_Flex1000THP.GET_CALIB2P_TEMP1;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetCalib2PTemp0_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            SetCalib2PTemp0();
        }

        /// <summary>
        /// All four temperatures must lie within -40..120 and are scaled to hundredths; for example
        /// 25.5 becomes 2550. They are written in the order ideal0, actual0, ideal1, actual1,
        /// matching the read-back layout in Message.
        /// </summary>
        private void SetCalib2PTemp0()
        {
            float tempValueIdeal0, tempValueActual0,
                tempValueIdeal1, tempValueActual1;

            try
            {
                tempValueIdeal0 = Single.Parse(this.textBoxCalib2PTempIdeal0.Text.Trim());
                if (tempValueIdeal0 < -40 || tempValueIdeal0 > 120)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_2PT_CALIB_VALUE_T"));
                    return;
                }
                tempValueIdeal0 = tempValueIdeal0 * 100;
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            try
            {
                tempValueActual0 = Single.Parse(this.textBoxCalib2PTempActual0.Text.Trim());
                if (tempValueActual0 < -40 || tempValueActual0 > 120)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_2PT_CALIB_VALUE_T"));
                    return;
                }
                tempValueActual0 = tempValueActual0 * 100;
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            try
            {
                tempValueIdeal1 = Single.Parse(this.textBoxCalib2PTempIdeal1.Text.Trim());
                if (tempValueIdeal1 < -40 || tempValueIdeal1 > 120)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_2PT_CALIB_VALUE_T"));
                    return;
                }
                tempValueIdeal1 = tempValueIdeal1 * 100;
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            try
            {
                tempValueActual1 = Single.Parse(this.textBoxCalib2PTempActual1.Text.Trim());
                if (tempValueActual1 < -40 || tempValueActual1 > 120)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_2PT_CALIB_VALUE_T"));
                    return;
                }
                tempValueActual1 = tempValueActual1 * 100;
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_Flex1000THP.SET_CALIB2P_TEMP1;

            IList<DataUnion> data = commRequest.data;

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(short)Math.Round(tempValueIdeal0);
            data.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = (ushort)(short)Math.Round(tempValueActual0);
            data.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = (ushort)(short)Math.Round(tempValueIdeal1);
            data.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = (ushort)(short)Math.Round(tempValueActual1);
            data.Add(du);

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetCalib2PHumi0_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetCalib2PHumi0();
        }

        private void GetCalib2PHumi0()
        {
            CommRequest commRequest = new CommRequest();
            // Sends the GET_CALIB2P_HUMI1 read; the reply fills the four two-point humidity boxes.
            commRequest.command = (int)ENUM_COMMAND_Flex1000THP.GET_CALIB2P_HUMI1;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetCalib2PHumi0_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            SetCalib2PHumi0();
        }

        /// <summary>
        /// All four humidities must lie within 0..100 and are scaled to hundredths; for example 55
        /// becomes 5500. They are written in the order ideal0, actual0, ideal1, actual1. Any parse
        /// or range failure stops before a request is built.
        /// </summary>
        private void SetCalib2PHumi0()
        {
            float tempValueIdeal0, tempValueActual0,
                tempValueIdeal1, tempValueActual1;

            try
            {
                tempValueIdeal0 = Single.Parse(this.textBoxCalib2PHumiIdeal0.Text.Trim());
                if (tempValueIdeal0 < 0 || tempValueIdeal0 > 100)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_2PT_CALIB_VALUE_H"));
                    return;
                }
                tempValueIdeal0 = tempValueIdeal0 * 100;
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            try
            {
                tempValueActual0 = Single.Parse(this.textBoxCalib2PHumiActual0.Text.Trim());
                if (tempValueActual0 < 0 || tempValueActual0 > 100)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_2PT_CALIB_VALUE_H"));
                    return;
                }
                tempValueActual0 = tempValueActual0 * 100;
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            try
            {
                tempValueIdeal1 = Single.Parse(this.textBoxCalib2PHumiIdeal1.Text.Trim());
                if (tempValueIdeal1 < 0 || tempValueIdeal1 > 100)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_2PT_CALIB_VALUE_H"));
                    return;
                }
                tempValueIdeal1 = tempValueIdeal1 * 100;
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            try
            {
                tempValueActual1 = Single.Parse(this.textBoxCalib2PHumiActual1.Text.Trim());
                if (tempValueActual1 < 0 || tempValueActual1 > 100)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_2PT_CALIB_VALUE_H"));
                    return;
                }
                tempValueActual1 = tempValueActual1 * 100;
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_Flex1000THP.SET_CALIB2P_HUMI1;

            IList<DataUnion> data = commRequest.data;

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)Math.Round(tempValueIdeal0);
            data.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = (ushort)Math.Round(tempValueActual0);
            data.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = (ushort)Math.Round(tempValueIdeal1);
            data.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = (ushort)Math.Round(tempValueActual1);
            data.Add(du);

            commService.AddUserRequest(commRequest);
        }
	}
}
