/*
 * Drives the configuration page for one DigiTHP device. A session begins when the user starts
 * communication: the control spawns a worker thread that runs CommSrviceDigiTHP, and each read or
 * write of a device setting is then queued to that service as a CommRequest holding a command code
 * and a list of 16-bit DataUnion words. Replies come back on the worker thread through the
 * MessageSend event. They are marshalled to the UI thread with Invoke and handled in Message,
 * which switches on the command code to update status text, combo boxes and spinners. Every SET
 * reply, whether it succeeded or failed, queues a follow-up read, so the screen ends up showing
 * what the device actually holds. The commService field is the shared session state: IsRunning
 * tests it, Stop clears it, and the Get helpers dereference it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;

using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiTHP
{
    public partial class UCDigiTHP : UserControl, ICommController
    {        
        /// <summary>
        /// Win32 GetFocus returns the handle of the focused window attached to the calling thread's
        /// message queue, or zero when there is none; only GetFocusedControl calls it.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
            internal static extern IntPtr GetFocus();
    
        /// <summary>
        /// Assigning through this property stores the parameters and immediately rewrites
        /// textBoxCommParams through setCommParams. setCommParams dereferences the value at once,
        /// so only a non-null object should be assigned here. Code that writes the backing field
        /// directly gets no text refresh unless it calls setCommParams itself.
        /// </summary>
        public DeviceCommParams DeviceCommParams
        {
            get { return deviceCommParams; }
            set
            {
                deviceCommParams = value;
                setCommParams();
            }
        }

        /// <summary>
        /// Backing field for the property, and public itself. It holds the parameters of the
        /// session being started or running, and Stop resets it to null.
        /// </summary>
        public DeviceCommParams deviceCommParams = null;
        
        /// <summary>
        /// Non-null exactly while a session exists. buttonStartComm_Click creates it, Stop nulls it
        /// after asking the worker to stop, and IsRunning reports whether it is set. The Get
        /// helpers call methods on it without checking it first.
        /// </summary>
        private CommSrviceDigiTHP commService = null; //通讯处理线程
        
        /// <summary>
        /// The eight calibration spinners in a fixed order, VLOT, VHIT, VLOM, VHIM, ILOT, IHIT,
        /// ILOM, IHIM, built in UCDigiTHP_Load. This order must match the register order of a
        /// GET_DACCALIB reply, because the reply handler copies data[i] into element i.
        /// </summary>
        private NumericUpDown[] arrayNudDacCalib;
        
        #region GUI设计

        /// <summary>
        /// Signature that wraps Message so it can be handed to Control.Invoke with the event
        /// arguments as its single parameter.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);

        public UCDigiTHP()
        {
            InitializeComponent();//设计器的设计
            // Registers this control with the shared CommPortManager instance.
            // buttonStartComm_Click calls StopAllCommController on that same manager.
            CommPortManager.GetInstance().AddCloseableWindow(this);
        }

        /// <summary>
        /// The steps run in a fixed order. Other sessions are stopped first. Parameters come from
        /// GlobalData or from a dialog. The worker is started, and only once it is alive are the
        /// initial reads queued. Cancelling the dialog returns without creating a service or
        /// changing the buttons, although the earlier StopAllCommController call has already run.
        /// </summary>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            //1 先关闭已经打开的其他设备的通讯服务
            CommPortManager.GetInstance().StopAllCommController();
            //2 从全局数据中获取的设备通讯参数页面参数
            deviceCommParams = GlobalData.SelectedDeviceCommParams;
            // GlobalData.SelectedDeviceCommParams is cleared right after it is read, so the next
            // start falls back to the dialog unless something fills GlobalData again.
            // setCommParams is not called on this path.
            GlobalData.SelectedDeviceCommParams = null;//使用过，就设置为空
            //3 显示配置页面
            if (deviceCommParams == null)
            {
                FormDeviceCommParams form = new FormDeviceCommParams();
                // OK stores the dialog's parameters and refreshes the parameter text. Any other
                // dialog result aborts the start before a service exists.
                if (DialogResult.OK == form.ShowDialog())
                {
                    deviceCommParams = form.deviceCommParams;
                    setCommParams();
                }
                else
                {
                    return;
                }
            }
            // The service takes the parameters at construction. The MessageSend handler is
            // attached before the thread starts, and requests are queued only after it starts.
            commService = new CommSrviceDigiTHP(deviceCommParams);
            //4 创建子线程
            commService.MessageSend += new CommSrviceDigiTHP.MessageEventHandler(
                _subthread_MessageSend);
            Thread _subthread = new Thread(new ThreadStart(commService.DoWork));
            // 设置线程的区域性
            // 为了让子线程中加载的语言资源文件与主线程的显示语言一致
            int selLangIdx = Com.DrasaRen.SensorOneSet.Properties.Settings.Default.LANGUAGE_IDX;
            // Index 0 selects zh-CN. Every other index, not just 1, selects en-US for the worker's
            // UI culture.
            if (selLangIdx == 0)
            {
                _subthread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
            }
            else
            {
                _subthread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            }
            _subthread.Name = "CommServiceDigiTHP";
            // The loop that follows spins the UI thread until the runtime reports the thread
            // alive. Only then does RefreshDeviceParams queue its requests.
            _subthread.Start();
            while (!_subthread.IsAlive) ; //等待线程开始执行
            //5 读取设备参数
            RefreshDeviceParams();

            // Start disabled, stop enabled and a marquee progress bar mark a running session. Stop
            // and UCDigiTHP_Load put back the idle combination.
            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        //刷新所有设备参数
        private void RefreshDeviceParams()
        {
            // Queues four reads in this order: manufacturing info, name and version, serial-port
            // settings, measured values. The replies arrive later through Message, so this method
            // returns before any field is filled. Measured values go through AddCommonRequest,
            // while the other three go through AddUserRequest.
            GetModInfo();
            GetDeviceInfo();
            GetUsart();
            GetMSV();                    
        }

        /// <summary>
        /// 计算露点函数
        /// </summary>
        /// <returns></returns>
        private float SHT2x_CalcDew(float temp, float humi)
        {
            // Returns a dew point in degrees Celsius from a temperature in degrees Celsius and a
            // relative humidity in percent, using a Magnus-type pair: item = 0.66077 +
            // 7.5*T/(237.3+T) + log10(RH) - 2, then dp = (item - 0.66077)*237.3/(8.16077 - item).
            double dp;
            double item;
            item = 0.66077 + 7.5 * temp / (237.3 + temp) + (Math.Log10(humi) - 2);
            // Example with T=25 and RH=50: 7.5*25/262.3 ≈ 0.7148 and log10(50)-2 ≈ -0.3010, so
            // item ≈ 1.0746 and dp ≈ 0.4138*237.3/7.0862 ≈ 13.86. A humidity of 0 makes log10
            // return negative infinity, and the result is NaN.
            dp = (item - 0.66077) * 237.3 / (8.16077 - item);
            return (float)dp;
        }
        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            // Delegates to the public Stop; see there for what is reset.
            Stop();
        }
        
        private void UCDigiTHP_Load(object sender, EventArgs e)
        {
            // Each combo is bound to a DigiTHPDataModel list that shows Name and stores Value.
            // SelectedValue is therefore the device register code that Message assigns and the Set
            // methods read back as an int.
            comboBoxUsartProtocol.DataSource = DigiTHPDataModel.commProtocol;
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";
            comboBoxUsartBaudrate.DataSource = DigiTHPDataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";
            comboBoxUsartDataBits.DataSource = DigiTHPDataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            // SelectedIndex -1 leaves the box blank until a device reply fills it. The protocol
            // and baud-rate combos are not cleared, so data binding leaves their first item
            // selected.
            comboBoxUsartDataBits.SelectedIndex = -1;
            comboBoxUsartParity.DataSource = DigiTHPDataModel.commParity;
            comboBoxUsartParity.DisplayMember = "Name";
            comboBoxUsartParity.ValueMember = "Value";
            comboBoxUsartParity.SelectedIndex = -1;
            comboBoxUsartStopBits.DataSource = DigiTHPDataModel.commStopbits;
            comboBoxUsartStopBits.DisplayMember = "Name";
            comboBoxUsartStopBits.ValueMember = "Value";
            comboBoxUsartStopBits.SelectedIndex = -1;

            // The factory-side combos also start blank, so a Set click before any Get finds
            // SelectedValue null. SetSensorType and buttonSetUsart_Click answer that case with
            // INFO_INPUT_ERROR.
            comboBoxSensorType.DataSource = DigiTHPDataModel.sensorType;
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            comboBoxSensorType.SelectedIndex = -1;
            comboBoxOutputType.DataSource = DigiTHPDataModel.outputType;
            comboBoxOutputType.DisplayMember = "Name";
            comboBoxOutputType.ValueMember = "Value";
            comboBoxOutputType.SelectedIndex = -1;
            comboBoxMSUpperRange.DataSource = DigiTHPDataModel.msUpperRange;
            comboBoxMSUpperRange.DisplayMember = "Name";
            comboBoxMSUpperRange.ValueMember = "Value";
            comboBoxMSUpperRange.SelectedIndex = -1;
            comboBoxAQParamType0.DataSource = DigiTHPDataModel.aqParamType0;
            comboBoxAQParamType0.DisplayMember = "Name";
            comboBoxAQParamType0.ValueMember = "Value";
            comboBoxAQParamType0.SelectedIndex = -1;
            comboBoxAQParamType1.DataSource = DigiTHPDataModel.aqParamType1;
            comboBoxAQParamType1.DisplayMember = "Name";
            comboBoxAQParamType1.ValueMember = "Value";
            comboBoxAQParamType1.SelectedIndex = -1;

            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            // Idle state: start enabled, stop disabled, progress bar drawn as static blocks.
            progressBar.Style = ProgressBarStyle.Blocks;

            //工厂配置区域，初始默认不可见，要做解锁操作才可见
            groupBoxFactoryConfig.Visible = false;

            //默认禁止人工写制造信息操作
            textBoxDeviceManuDate.Enabled = false;
            // The manufacturing date, time and serial fields are disabled, and the fill and write
            // buttons are hidden. Manufacturing info is therefore displayed but not editable by
            // default.
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;

            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;

            // The order here is the GET_DACCALIB register order. All spinners start disabled; a
            // GET_OUTPUTTYPE reply later enables the voltage group or the current group.
            arrayNudDacCalib = new NumericUpDown[]{nudVLOT, nudVHIT, nudVLOM,
                    nudVHIM, nudILOT, nudIHIT, nudILOM, nudIHIM};
            for (int i=0; i<arrayNudDacCalib.Length; i++)
            {
                arrayNudDacCalib[i].Enabled = false;
            }
        }

        #endregion

        #region Message

        private void _subthread_MessageSend(Object sender, MessageEventArgs e)
        {
            // This handler runs on the worker thread. Invoke blocks that thread until Message has
            // finished on the UI thread, so replies are handled one at a time, in the order the
            // worker raises them. Any exception is discarded here, whether it comes from Invoke
            // itself or is thrown inside Message and rethrown by Invoke.
            try
            {
                // 执行由通讯线程发送过来的事件处理函数
                MessageHandler handler = new MessageHandler(Message);
                this.Invoke(handler, new Object[] { e });
                
            }
            catch (Exception ex)
            {
                // do nothing
            }
        }
        
        // just for invoke
        private void SetCurrentStatusAndShowMessage(string message)
        {
            // The prefix uses DateTime.Now in the current culture's default format.
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
            // The modal box blocks the UI thread. When this runs inside Message, it also blocks
            // the worker waiting in Invoke until the box is closed.
            MessageBox.Show(textBoxCurrentStatus.Text);
        }
        
        // just for invoke
        private void SetCurrentStatus(string message)
        {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }
        
        public void Message(MessageEventArgs e)
        {
            // Runs on the UI thread via Invoke. The status box turns red for a non-zero errorCode
            // and light green otherwise, before the command-specific branch runs.
            CommResponse commResponse = e.commRespose;
            ENUM_COMMAND_DigiTHP commandEnum; 
            // The int command code is cast to the enum without validation. Codes without a case,
            // such as GET_USART_ADDRESSSWITCH, reach default and change only the status colour.
            commandEnum = (ENUM_COMMAND_DigiTHP)commResponse.command;
            
            // 用于显示消息
            if (commResponse.errorCode != 0)
            {
                textBoxCurrentStatus.BackColor = Color.Red;
            }
            else
            {
                textBoxCurrentStatus.BackColor = Color.LightGreen;
            }
            switch (commandEnum)
            {
                case ENUM_COMMAND_DigiTHP.GET_MEASVALUE:
                    if (commResponse.errorCode != 0)
                    {
                        string info = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                        SetCurrentStatus(info + '\t' + commResponse.errorText);
                    }
                    else
                    {
                        // Readings are signed 16-bit fixed point: temperature, humidity and dew
                        // point in hundredths, pressure in tenths. For example, raw temperature
                        // 2356 shows "23.56", raw -512 shows "-5.12", and raw pressure 10132 shows
                        // "1013.2". The reply must carry at least four data words.
                        Int16 temp = commResponse.data[0].SHORT16_0;
                        Int16 humi = commResponse.data[1].SHORT16_0;
                        Int16 dew = commResponse.data[2].SHORT16_0;
                        Int16 baro = commResponse.data[3].SHORT16_0;
                        textBoxMSVTemp.Text = (((float)temp)/100.0).ToString("0.00");
                        textBoxMSVHumi.Text = (((float)humi)/100.0).ToString("0.00");
                        textBoxMSVDew.Text = (((float)dew)/100.0).ToString("0.00");
                        textBoxMSVBaro.Text = (((float)baro)/10.0).ToString("0.0");

                        SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK") + '\t' + commResponse.errorText);
                    }
                    break;
                case ENUM_COMMAND_DigiTHP.GET_SENSORTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取传感器类型失败" + '\t' + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取传感器类型成功" + '\t' + commResponse.errorText);
                        ushort ret = commResponse.data[0].USHORT16_0;
                        // The ushort is cast to int because the bound Value members are ints; the
                        // Set methods unbox SelectedValue as int. A boxed ushort would not compare
                        // equal to a boxed int when the combo searches its items.
                        comboBoxSensorType.SelectedValue = (int)ret;
                    }
                    break;
                case ENUM_COMMAND_DigiTHP.SET_SENSORTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        string info = "设置传感器类型失败" + '\t' + commResponse.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    else
                    {
                        string info = "设置传感器类型成功" + '\t' + commResponse.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    // The follow-up read runs after success and after failure, so the combo ends
                    // up showing the sensor type the device really holds.
                    GetSensorType();
                    break;
                case ENUM_COMMAND_DigiTHP.GET_OUTPUTTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取输出类型失败" + '\t' + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取输出类型成功" + '\t' + commResponse.errorText);
                        int ret = commResponse.data[0].USHORT16_0;
                        // Besides selecting the combo item, the output type decides which
                        // calibration spinners may be edited.
                        comboBoxOutputType.SelectedValue = ret;
                        if ((ret == DigiTHPDataModel.CONST_OUTPUTTYPE_U)
                            || (ret == DigiTHPDataModel.CONST_OUTPUTTYPE_U_RS485))
                        {
                            nudVLOT.Enabled = true;
                            nudVHIT.Enabled = true;
                            nudVLOM.Enabled = true;
                            nudVHIM.Enabled = true;
                            nudILOT.Enabled = false;
                            nudIHIT.Enabled = false;
                            nudILOM.Enabled = false;
                            nudIHIM.Enabled = false;
                        }
                        if ((ret == DigiTHPDataModel.CONST_OUTPUTTYPE_I)
                            || (ret == DigiTHPDataModel.CONST_OUTPUTTYPE_I_RS485))
                        {
                            nudVLOT.Enabled = false;
                            nudVHIT.Enabled = false;
                            nudVLOM.Enabled = false;
                            nudVHIM.Enabled = false;
                            nudILOT.Enabled = true;
                            nudIHIT.Enabled = true;
                            nudILOM.Enabled = true;
                            nudIHIM.Enabled = true;
                        }
                        if (ret == DigiTHPDataModel.CONST_OUTPUTTYPE_RS485)
                        {
                            nudVLOT.Enabled = false;
                            nudVHIT.Enabled = false;
                            nudVLOM.Enabled = false;
                            nudVHIM.Enabled = false;
                            nudILOT.Enabled = false;
                            nudIHIT.Enabled = false;
                            nudILOM.Enabled = false;
                            nudIHIM.Enabled = false;
                        }
                    }
                    break;
                case ENUM_COMMAND_DigiTHP.SET_OUTPUTTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        string info = "设置输出类型失败" + '\t' + commResponse.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    else
                    {
                        string info = "设置输出类型成功" + '\t' + commResponse.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    // Reread regardless of outcome, which also reapplies the spinner enabling
                    // rules above.
                    GetOutputType();
                    break;
                case ENUM_COMMAND_DigiTHP.GET_MSUPPERRANGE:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取最大含水量失败" + '\t' + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取最大含水量成功" + '\t' + commResponse.errorText);
                        ushort ret = commResponse.data[0].USHORT16_0;
                        comboBoxMSUpperRange.SelectedValue = (int)ret;
                    }
                    break;
                case ENUM_COMMAND_DigiTHP.SET_MSUPPERRANGE:
                    if (commResponse.errorCode != 0)
                    {
                        string info = "设置最大含水量失败" + '\t' + commResponse.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    else
                    {
                        string info = "设置最大含水量成功" + '\t' + commResponse.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    // Reread regardless of outcome, so the combo reflects the value stored in the
                    // device.
                    GetMSUpperRange();
                    break;
                case ENUM_COMMAND_DigiTHP.GET_DEVICE_NAMEVERSION:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL") + '\t' + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK") + '\t' + commResponse.errorText);
                        // Registers are copied by index into ret: 0 series, 1 model, 2 hardware
                        // version, 3 software version.
                        short[] ret = new short[DigiTHPDataModel.MBR_DEVICE_NAMEVERSION_NUM];
                        for (int i=0; i < commResponse.data.Count; i++)
                        {
                            DataUnion du = commResponse.data[i];
                            ret[i] = du.SHORT16_0;
                        }
                        string productName;                        
                        short productSeries = ret[0];
                        short productModel = ret[1];
                        short hwVer = ret[2];
                        short swVer = ret[3];
                        // Only the series MODULEINFO_PRODUCT_SERIES together with model 10 is
                        // named CONST_DEVICE_DIGITHP. Any other series or model gets the
                        // INFO_UNKNOWN_DEVICE text.
                        if (productSeries == DigiTHPDataModel.MODULEINFO_PRODUCT_SERIES)
                        {
                            switch (((ushort)productModel))
                            {
                               case 10:
                                    productName = Constant.CONST_DEVICE_DIGITHP;//温湿度晶振露点仪
                                    break;
                               default:
                                    productName = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                                    break;
                            }                                                
                        }
                        else
                        {
                            productName = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                        }
                        productName += " ";
                        productName += "Ver";
                        // Each version word packs the major number in the high byte and the minor
                        // number in the low byte. Raw 258 (0x0102) gives "1.2", so hardware 258
                        // and software 259 produce "<name> Ver1.2 1.3".
                        string temp = string.Format("{0}.{1}", (ret[2]/256), (ret[2]%256));
                        productName += temp;
                        productName += " ";
                        temp = string.Format("{0}.{1}", (ret[3]/256), (ret[3]%256));
                        productName += temp;                                                      
                        textBoxDeviceInfo.Text = productName;
                    }
                    break;
                
                case ENUM_COMMAND_DigiTHP.GET_MODINFO:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL") + '\t' + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK") + '\t' + commResponse.errorText);
                        // Layout of the reply: ret[0] year, ret[1] month*256+day, ret[2]
                        // hour*256+minute, ret[3] serial. For example, ret[1]=3103 decodes to
                        // month 12, day 31, and ret[2]=2309 to "9:5", with no zero padding.
                        // SetModInfo packs the same way.
                        short[] ret = new short[DigiTHPDataModel.MBR_D_MODINFO_NUM+1];
                        for (int i=0; i<commResponse.data.Count; i++)
                        {
                            DataUnion du = commResponse.data[i];
                            ret[i] = du.SHORT16_0;
                        }
                        string dateStr = string.Format("{0}-{1}-{2}", ret[0], (ret[1]/256), (ret[1]%256));
                        textBoxDeviceManuDate.Text = dateStr;
                        dateStr = string.Format("{0}:{1}", (ret[2]/256), (ret[2]%256));
                        textBoxDeviceManuTime.Text = dateStr;
                        // The serial is reinterpreted as unsigned, so a stored short of -25536
                        // displays as 40000.
                        ushort serial = (ushort)ret[3];
                        textBoxDeviceSerNo.Text = serial.ToString();
                    }
                    break;
                case ENUM_COMMAND_DigiTHP.SET_MODINFO:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL") + '\t' + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK") + '\t' + commResponse.errorText);
                    }
                    // Manufacturing info is reread after every write attempt. Both outcomes also
                    // show a modal box through SetCurrentStatusAndShowMessage.
                    GetModInfo();
                    break;            
                case ENUM_COMMAND_DigiTHP.GET_USART:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_USART_FAIL") + '\t' + commResponse.errorText);
                    }                    
                    else
                    {
                        SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_USART_OK") + '\t' + commResponse.errorText);
                        // Register order: 0 address, 1 baud code, 2 protocol code, 3 parity, 4
                        // data bits, 5 stop bits, 6 response delay, 7 active output interval.
                        // buttonSetUsart_Click writes the same order.
                        short[] ret = new short[DigiTHPDataModel.MBR_USART_NUM+1];
                        for (int i=0; i<commResponse.data.Count; i++)
                        {
                            DataUnion du = commResponse.data[i];
                            ret[i] = du.SHORT16_0;
                        }
                        textBoxUsartAddress.Text = ret[0].ToString();
                        comboBoxUsartBaudrate.SelectedValue = (int)ret[1];
                        comboBoxUsartProtocol.SelectedValue = (int)ret[2];
                        comboBoxUsartParity.SelectedValue = (int)ret[3];
                        comboBoxUsartDataBits.SelectedValue = (int)ret[4];
                        comboBoxUsartStopBits.SelectedValue = (int)ret[5];
                        textBoxUsartResponseDelay.Text = ret[6].ToString();
                        textBoxUsartActiveOutputInterval.Text = ret[7].ToString();
                    }
                    break;
                case ENUM_COMMAND_DigiTHP.SET_USART:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_SET_USART_FAIL") + '\t' + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_SET_USART_OK") + '\t' + commResponse.errorText);
                    }
                    // Serial settings are reread after every write attempt, whether it succeeded
                    // or failed.
                    GetUsart();
                    break;
                case ENUM_COMMAND_DigiTHP.SET_DEBUGENABLE_PASSWORD:
                    if (commResponse.errorCode != 0)
                    {
                        string info = "设置解锁失败" + '\t' + commResponse.errorText;
                        SetCurrentStatus(info);
                    }
                    else
                    {
                        string info = "设置解锁成功" + '\t' + commResponse.errorText;
                        SetCurrentStatus(info);
                    }
                    // Whatever the unlock result, the same four reads as a manual refresh are
                    // queued again.
                    RefreshDeviceParams();
                    break;
                case ENUM_COMMAND_DigiTHP.GET_DACCALIB:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取输出校准数据失败" + '\t' + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取输出校准数据成功" + '\t' + commResponse.errorText);
                        ushort[] ushortArray = new ushort[DigiTHPDataModel.MBR_DACCALIBIDX_NUM];
                        for (int i=0; i<commResponse.data.Count; i++)
                        {
                            DataUnion du = commResponse.data[i];
                            // Register i goes into arrayNudDacCalib[i]. Setting Value raises
                            // ValueChanged when the number differs, and that handler queues
                            // SET_DACCALIB for the same register with the same value. The SET
                            // reply then queues GetDacCalib; when that read returns unchanged
                            // values, no further events fire.
                            arrayNudDacCalib[i].Value = du.USHORT16_0;
                        }
                    }
                    break;
                case ENUM_COMMAND_DigiTHP.SET_DACCALIB:
                    if (commResponse.errorCode != 0)
                    {
                        string info = "设置输出校准数据失败" + '\t' + commResponse.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    else
                    {
                        string info = "设置输出校准数据成功" + '\t' + commResponse.errorText;
                        SetCurrentStatus(info);
                    }
                    // A single-register write is answered by rereading all calibration registers.
                    GetDacCalib();
                    break;
                case ENUM_COMMAND_DigiTHP.GET_DACMODE:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取DAC输出模式失败" + '\t' + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取DAC输出模式成功" + '\t' + commResponse.errorText);
                        IList<DataUnion> duList = commResponse.data;
                        ushort toUIVal = duList[0].USHORT16_0;
                        // MAX and MIN light their own buttons green. Any other value, not only
                        // NORMAL, lights the normal button green and greys the other two.
                        if (toUIVal == DigiTHPDataModel.CONST_DACMODE_MAX)
                        {
                            buttonDacModeMax.BackColor = Color.Green;
                            buttonDacModeMin.BackColor = Color.Gray;
                            buttonDacModeNormal.BackColor = Color.Gray;
                        }
                        else if (toUIVal == DigiTHPDataModel.CONST_DACMODE_MIN)
                        {
                            buttonDacModeMax.BackColor = Color.Gray;
                            buttonDacModeMin.BackColor = Color.Green;
                            buttonDacModeNormal.BackColor = Color.Gray;
                        }
                        else
                        {
                            buttonDacModeMax.BackColor = Color.Gray;
                            buttonDacModeMin.BackColor = Color.Gray;
                            buttonDacModeNormal.BackColor = Color.Green;
                        }
                    }
                    break;
                case ENUM_COMMAND_DigiTHP.SET_DACMODE:
                    if (commResponse.errorCode != 0)
                    {
                        string info = "设置DAC输出模式失败" + '\t' + commResponse.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    else
                    {
                        string info = "设置DAC输出模式成功" + '\t' + commResponse.errorText;
                        SetCurrentStatus(info);
                    }
                    // After any mode write, the mode is reread so the button colours follow the
                    // device.
                    GetDacMode();
                    break;
                case ENUM_COMMAND_DigiTHP.GET_AQPARAMTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取模拟输出配置失败" + '\t' + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取模拟输出配置成功" + '\t' + commResponse.errorText);
                        // One reply carries both analog channels: data[0] goes to the channel 0
                        // combo, data[1] to the channel 1 combo.
                        ushort ret = commResponse.data[0].USHORT16_0;
                        comboBoxAQParamType0.SelectedValue = (int)ret;
                        ret = commResponse.data[1].USHORT16_0;
                        comboBoxAQParamType1.SelectedValue = (int)ret;
                    }
                    break;
                case ENUM_COMMAND_DigiTHP.SET_AQPARAMTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        string info = "设置模拟输出配置失败" + '\t' + commResponse.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    else
                    {
                        string info = "设置模拟输出配置成功" + '\t' + commResponse.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    GetAQParamType();
                    break;
                default:
                    break;
            }
        }
        #endregion
        
        #region 自定义函数


        private void setCommParams()
        {
            // The address is cast to byte, which keeps its low 8 bits. The display names are
            // looked up in the Constant lists, not in the DigiTHPDataModel lists that feed the
            // combos.
            byte address = (byte)deviceCommParams.modbusAddress;
            string commPort = deviceCommParams.commPort;
            // 获取波特率文本描述
            DataItem di = null;
            // Each lookup is a linear scan that stops at the first entry with a matching value.
            // When nothing matches, the last entry examined stays in di and its name is shown. The
            // loops share di.
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                di = (DataItem)Constant.commBaudrate[i];
                if (di.value == deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            string commBaudrate = di.name;
            // 获取通讯协议文本描述
            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                di = (DataItem)Constant.commProtocol[i];
                if (di.value == deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            string commProtocol = di.name;
            // 获取数据位文本描述
            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                di = (DataItem)Constant.commDatabits[i];
                if (di.value == deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            string commDatabits = di.name;
            // 获取校验位文本描述
            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                di = (DataItem)Constant.commParity[i];
                // Parity and stop bits are stored as non-int values, so they are cast to int
                // before being compared with the item values.
                if (di.value == (int)deviceCommParams.commParity)
                {
                    break;
                }
            }
            string commParity = di.name;
            // 获取停止位文本描述
            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                di = (DataItem)Constant.commStopbits[i];
                if (di.value == (int)deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            string commStopbits = di.name;
            
            // INFO_DEVICE_COMM_INFO receives seven arguments in this order: address, protocol,
            // port, baud rate, data bits, parity, stop bits.
            string commParamText = string.Format(
                Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"),
                address, commProtocol, commPort, commBaudrate, commDatabits, commParity, commStopbits);
            textBoxCommParams.Text = commParamText;            
        }
        
        // 获取识别码和数据修订标识
        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            // The click handler refuses to queue a request when no session exists. GetDeviceInfo
            // itself does not check.
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }            
            GetDeviceInfo(); 
        }

        private void GetDeviceInfo()
        {
            // 1 控制命令
            CommRequest commReq = new CommRequest();
            // The reply lands in the GET_DEVICE_NAMEVERSION branch of Message, which fills
            // textBoxDeviceInfo.
            commReq.command = (int)ENUM_COMMAND_DigiTHP.GET_DEVICE_NAMEVERSION;
            commService.AddUserRequest(commReq);
        }

        //获取设备序列号、制造日期和固件版本
        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetModInfo(); 
        }

        private void GetModInfo()
        {
            // 1 控制命令
            CommRequest commReq = new CommRequest();
            // The reply lands in the GET_MODINFO branch, which fills the date, time and serial
            // boxes.
            commReq.command = (int)ENUM_COMMAND_DigiTHP.GET_MODINFO;
            commService.AddUserRequest(commReq);
        }
        
        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetUsart();
        }

        private void GetUsart()
        {
            // 1 控制命令
            CommRequest commReq = new CommRequest();
            // The reply lands in the GET_USART branch, which fills the eight serial-port fields.
            commReq.command = (int)ENUM_COMMAND_DigiTHP.GET_USART;
            commService.AddUserRequest(commReq);
        }
        
        private void GetUsartAddressSwitch()
        {
            // 1 控制命令
            CommRequest commReq = new CommRequest();
            commReq.command = (int)ENUM_COMMAND_DigiTHP.GET_USART_ADDRESSSWITCH;
            // This request goes through AddCommonRequest. Its reply code has no case in Message,
            // so only the status colour reacts.
            commService.AddCommonRequest(commReq);
        }
        
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            // 1 控制命令
            CommRequest commReq = new CommRequest();
            commReq.command = (int)ENUM_COMMAND_DigiTHP.SET_USART;
            // Values are appended in register order: address, baud, protocol, parity, data bits,
            // stop bits, delay, interval. Any validation failure returns before AddUserRequest,
            // and the partly filled request is dropped.
            IList<DataUnion> dataList = commReq.data;
            ushort temp;
            DataUnion du;
            try
            {
                // Convert.ToUInt16 throws on empty, non-numeric or out-of-range text such as "-1"
                // or "70000"; that is reported as INFO_INPUT_ERROR.
                temp = Convert.ToUInt16(textBoxUsartAddress.Text.Trim());                
            }
            catch (Exception ex1)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = temp;
            dataList.Add(du);            
            // All five combos must have a selection. Otherwise the int unboxing below would fail
            // on a null.
            if (comboBoxUsartBaudrate.SelectedValue == null || comboBoxUsartProtocol.SelectedValue == null
                || comboBoxUsartParity.SelectedValue == null || comboBoxUsartDataBits.SelectedValue == null
                || comboBoxUsartStopBits.SelectedValue == null)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            // SelectedValue holds a boxed int, so it is unboxed as int first and then narrowed to
            // the ushort register value.
            temp = (ushort)(int)comboBoxUsartBaudrate.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = temp;
            dataList.Add(du);
            temp = (ushort)(int)comboBoxUsartProtocol.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = temp;
            dataList.Add(du);
            temp = (ushort)(int)comboBoxUsartParity.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = temp;
            dataList.Add(du);
            temp = (ushort)(int)comboBoxUsartDataBits.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = temp;
            dataList.Add(du);
            temp = (ushort)(int)comboBoxUsartStopBits.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = temp;
            dataList.Add(du);
            try
            {
                temp = Convert.ToUInt16(textBoxUsartResponseDelay.Text.Trim());
                // Accepted response delays run from 0 to 250 inclusive. 251 triggers
                // VALIDATE_RESPONSEDELAY and nothing is sent.
                if (temp > 250)
                {
                    MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("VALIDATE_RESPONSEDELAY"));
                    return;
                }
            }
            catch (Exception ex2)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = temp;
            dataList.Add(du);
            try
            {
                temp = Convert.ToUInt16(textBoxUsartActiveOutputInterval.Text.Trim());
                // The active output interval has the same 0 to 250 inclusive limit, with its own
                // VALIDATE_ACTIVEOUTPUTINTERVAL message.
                if (temp > 250)
                {
                    MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("VALIDATE_ACTIVEOUTPUTINTERVAL"));
                    return;
                }
            }
            catch (Exception ex3)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = temp;
            dataList.Add(du);
            // Queued only after all eight values passed validation and were added.
            commService.AddUserRequest(commReq);
        }
        
        //点击"填充"按钮自动填充制造信息
        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }
        
        private void FillModInfo()
        {
            // The date and time come from the local clock without zero padding, for example "9:5"
            // for five past nine, matching the format the GET_MODINFO branch produces.
            DateTime currDateTime = DateTime.Now;
            // 制造日期和时间
            textBoxDeviceManuDate.Text = 
                string.Format("{0}-{1}-{2}", currDateTime.Year,
                              currDateTime.Month, currDateTime.Day);
            textBoxDeviceManuTime.Text =
                string.Format("{0}:{1}", currDateTime.Hour,
                              currDateTime.Minute);
            // 序列号 如果不符合条件，则设置为1068
            string serialStr = textBoxDeviceSerNo.Text.Trim();
            // An empty serial box is set to "1068" and then incremented below, so the result is
            // 1069.
            if (serialStr.Equals(""))
            {
                textBoxDeviceSerNo.Text = "1068";
                serialStr = "1068";
            }
            try
            {
                // A parseable serial is incremented by one, so "1200" becomes "1201". Parsing
                // happens in an int after ToUInt16, so "65535" becomes "65536", which SetModInfo
                // later rejects. Text that fails to parse resets the box to "1068" without
                // incrementing.
                int serialInt = Convert.ToUInt16(serialStr);
                serialInt++;
                textBoxDeviceSerNo.Text = serialInt.ToString();
            }
            catch (Exception ex)
            {
                textBoxDeviceSerNo.Text = "1068";
                serialStr = "1068";
            }
        }
        
        //写制造信息: 序列号、制造日期、制造时间
        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }
        
        private void SetModInfo()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            // 1 控制命令
            CommRequest commReq = new CommRequest();
            commReq.command = (int)ENUM_COMMAND_DigiTHP.SET_MODINFO;
            IList<DataUnion> dataList = commReq.data;
            ushort year, month, day;
            ushort hour, minute;
            ushort serial;
            try
            {
                // The date must be three '-'-separated unsigned numbers and the time two
                // ':'-separated ones. Missing parts raise IndexOutOfRangeException, which the
                // catch turns into INFO_INPUT_ERROR along with format errors.
                String strTime = textBoxDeviceManuDate.Text.Trim();
                string[] sections = strTime.Split('-');
                year = Convert.ToUInt16(sections[0]);
                month = Convert.ToUInt16(sections[1]);
                day = Convert.ToUInt16(sections[2]);
                strTime = textBoxDeviceManuTime.Text.Trim();
                sections = strTime.Split(':');
                hour = Convert.ToUInt16(sections[0]);
                minute = Convert.ToUInt16(sections[1]);
                serial = Convert.ToUInt16(textBoxDeviceSerNo.Text.Trim());
            }
            catch (Exception ex4)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = year;
            dataList.Add(du);
            du = new DataUnion();
            // Month goes in the high byte and day in the low byte, so month 12, day 31 gives
            // 12*256+31 = 3103. Hour and minute are packed the same way on the next word.
            du.USHORT16_0 = (ushort)(month * 256 + day);
            dataList.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(hour * 256 + minute);
            dataList.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = serial;
            dataList.Add(du);
            // Four words are sent: year, packed date, packed time, serial. The reply branch
            // rereads them afterwards.
            commService.AddUserRequest(commReq);
        }

        //获取通道参数: 输出对应的最大含水量、物理量下限（0%V）、物理量上限(100%V)
        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            // Queues the same four reads as the refresh button.
            RefreshDeviceParams();

        }
        
        public void Stop()
        {
            // 结束后台线程
            if (commService != null)
            {
                // RequestStop asks the worker to finish. The UI then returns to the idle state.
                commService.RequestStop();
            }

            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            // The field is written directly rather than through the property, so textBoxCommParams
            // keeps the last parameters shown.
            deviceCommParams = null;
            progressBar.Style = ProgressBarStyle.Blocks;
            // Nulled last; from here on, IsRunning returns false.
            commService = null;
        }
        
        public bool IsRunning()
        {
            // Reports only that a service object exists. The state of the worker thread is not
            // checked.
            if (commService != null)
            {
                return true;
            }
            return false;
        }
        
        //用来检测获得焦点的控件
        private Control GetFocusedControl()
        {           
            // Returns null when no window has focus, or when the focused handle does not belong to
            // a Windows Forms control in this process, because Control.FromHandle yields null for
            // such handles.
            Control focusedControl = null;
            // To get hold of the focused control: 
            IntPtr focusedHandle = GetFocus();
            if (focusedHandle != IntPtr.Zero)
                // Note that control which currently has focus is not necessarily 
                // in your application! 
                focusedControl = Control.FromHandle(focusedHandle); 
            return focusedControl;
        }
        
        #endregion

        private void buttonGetMSV_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetMSV();
        }
        
        private void GetMSV()
        {
            // 1 控制命令
            CommRequest commReq = new CommRequest();
            // 1 控制命令
            commReq.command = (int)ENUM_COMMAND_DigiTHP.GET_MEASVALUE;
            // Measured values are queued with AddCommonRequest rather than AddUserRequest; the
            // reply fills the four readings.
            commService.AddCommonRequest(commReq);
        }
        
        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            RefreshDeviceParams();
        }
         
        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            SetDebugEnablePassword();
        }
        
        private void SetDebugEnablePassword()
        {
            // 1 控制命令
            CommRequest commReq = new CommRequest();
            // 1 控制命令
            commReq.command = (int)ENUM_COMMAND_DigiTHP.SET_DEBUGENABLE_PASSWORD;
            // The unlock request carries two fixed words from DigiTHPDataModel, in this order. The
            // reply branch queues a full refresh.
            IList<DataUnion> dataList = commReq.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = DigiTHPDataModel.DEBUGENABLE_PASSWORD1;
            dataList.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = DigiTHPDataModel.DEBUGENABLE_PASSWORD2;
            dataList.Add(du);
            
            commService.AddUserRequest(commReq);
        }
       
        private void buttonGetSensorType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetSensorType();
        }
        
        
        private void GetSensorType()
        {
            // 1 控制命令
            CommRequest commReq = new CommRequest();
            // 1 控制命令
            commReq.command = (int)ENUM_COMMAND_DigiTHP.GET_SENSORTYPE;
            
            // The reply selects the sensor-type combo item.
            commService.AddUserRequest(commReq);
        }
        
        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }
        
        
        private void SetSensorType()
        {
            // Checks for a running session and for a selection before building the request. Either
            // failure shows a message and sends nothing.
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }            
            CommRequest commReq = new CommRequest();
            commReq.command = (int)ENUM_COMMAND_DigiTHP.SET_SENSORTYPE;
            IList<DataUnion> dataList = commReq.data;
            DataUnion du;
            du = new DataUnion();
            if (comboBoxSensorType.SelectedValue == null)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            // The bound int code is narrowed to one ushort data word.
            du.USHORT16_0 = (ushort)((int)comboBoxSensorType.SelectedValue);
            dataList.Add(du);
            
            commService.AddUserRequest(commReq);
        }

        private void buttonGetOutputType_Click(object sender, EventArgs e)
        {
            GetOutputType();
        }
        
        
        private void GetOutputType()
        {
            // 1 控制命令
            CommRequest commReq = new CommRequest();
            // 1 控制命令
            commReq.command = (int)ENUM_COMMAND_DigiTHP.GET_OUTPUTTYPE;
            
            // The reply also decides which calibration spinners are enabled.
            commService.AddUserRequest(commReq);
        }
        
        private void buttonSetOutputType_Click(object sender, EventArgs e)
        {
            SetOutputType();
        }
        
        
        private void SetOutputType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }            
            CommRequest commReq = new CommRequest();
            commReq.command = (int)ENUM_COMMAND_DigiTHP.SET_OUTPUTTYPE;
            IList<DataUnion> dataList = commReq.data;
            DataUnion du;
            du = new DataUnion();
            // Sends the selected output-type code as one word. The reply queues a reread, which
            // reapplies the spinner enabling.
            du.USHORT16_0 = (ushort)((int)comboBoxOutputType.SelectedValue);
            dataList.Add(du);
            
            commService.AddUserRequest(commReq);
        }        
        
        private void buttonGetMSUpperRange_Click(object sender, EventArgs e)
        {
            GetMSUpperRange();
        }
        
        
        private void GetMSUpperRange()
        {
            // 1 控制命令
            CommRequest commReq = new CommRequest();
            // 1 控制命令
            commReq.command = (int)ENUM_COMMAND_DigiTHP.GET_MSUPPERRANGE;
            
            // The reply selects the matching item in comboBoxMSUpperRange.
            commService.AddUserRequest(commReq);
        }
        
        private void buttonSetMSUpperRange_Click(object sender, EventArgs e)
        {
            SetMSUpperRange();
        }
        
        
        private void SetMSUpperRange()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }            
            CommRequest commReq = new CommRequest();
            commReq.command = (int)ENUM_COMMAND_DigiTHP.SET_MSUPPERRANGE;
            IList<DataUnion> dataList = commReq.data;
            DataUnion du;
            du = new DataUnion();
            // Sends the selected code as one word, and the reply branch rereads it.
            du.USHORT16_0 = (ushort)((int)comboBoxMSUpperRange.SelectedValue);
            dataList.Add(du);
            
            commService.AddUserRequest(commReq);
        }        
        
        private void buttonSetAll1_Click(object sender, EventArgs e)
        {
            // Three separate requests are queued back to back. Each reply shows its own modal box
            // and queues its own reread, so up to three boxes appear in turn. Without a session,
            // each call shows INFO_COMM_NOT_STARTED, giving three boxes as well.
            SetSensorType();
            SetOutputType();
            SetMSUpperRange();
        }
        
        private void UCDigiTHP_KeyDown(object sender, KeyEventArgs e)
        {
           
        }

        private void nudVLOT_ValueChanged(object sender, EventArgs e)
        {
            // The spinner's decimal Value, limited to 0 to 4095 by the designer, is truncated to
            // ushort and paired with its register index. This fires for user edits and also when a
            // GET_DACCALIB reply changes the value.
            ushort nudValue = (ushort)nudVLOT.Value;
            SetDacCalib(DigiTHPDataModel.MBR_DACCALIBIDX_VLOT, nudValue);
        }

        private void nudVHIT_ValueChanged(object sender, EventArgs e)
        {
            ushort nudValue = (ushort)nudVHIT.Value;
            SetDacCalib(DigiTHPDataModel.MBR_DACCALIBIDX_VHIT, nudValue);
        }

        private void nudVLOM_ValueChanged(object sender, EventArgs e)
        {
            ushort nudValue = (ushort)nudVLOM.Value;
            SetDacCalib(DigiTHPDataModel.MBR_DACCALIBIDX_VLOM, nudValue);
        }

        private void nudVHIM_ValueChanged(object sender, EventArgs e)
        {
            ushort nudValue = (ushort)nudVHIM.Value;
            SetDacCalib(DigiTHPDataModel.MBR_DACCALIBIDX_VHIM, nudValue);
        }

        private void nudILOT_ValueChanged(object sender, EventArgs e)
        {
            ushort nudValue = (ushort)nudILOT.Value;
            SetDacCalib(DigiTHPDataModel.MBR_DACCALIBIDX_ILOT, nudValue);
        }

        private void nudIHIT_ValueChanged(object sender, EventArgs e)
        {
            ushort nudValue = (ushort)nudIHIT.Value;
            SetDacCalib(DigiTHPDataModel.MBR_DACCALIBIDX_IHIT, nudValue);
        }

        private void nudILOM_ValueChanged(object sender, EventArgs e)
        {
            ushort nudValue = (ushort)nudILOM.Value;
            SetDacCalib(DigiTHPDataModel.MBR_DACCALIBIDX_ILOM, nudValue);
        }

        private void nudIHIM_ValueChanged(object sender, EventArgs e)
        {
            ushort nudValue = (ushort)nudIHIM.Value;
            SetDacCalib(DigiTHPDataModel.MBR_DACCALIBIDX_IHIM, nudValue);
        }

        private void SetDacCalib(ushort dacCalibRegister, ushort value)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest commReq = new CommRequest();
            commReq.command = (int)ENUM_COMMAND_DigiTHP.SET_DACCALIB;
            // One register per request: the register index travels in startReference and the value
            // as the single data word. The reply triggers a reread of all calibration registers.
            commReq.startReference = dacCalibRegister;
            IList<DataUnion> dataList = commReq.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = value;
            dataList.Add(du);            
            commService.AddUserRequest(commReq);
        }
        
        private void buttonGetDacCalib(object sender, EventArgs e)
        {
            // Attached to button1's Click. Queues a read of all eight calibration registers into
            // the spinner array.
            GetDacCalib();
        }
        
        private void GetDacCalib()
        {
            // 1 控制命令
            CommRequest commReq = new CommRequest();
            // 1 控制命令
            commReq.command = (int)ENUM_COMMAND_DigiTHP.GET_DACCALIB;
            
            commService.AddUserRequest(commReq);
        }

        private void buttonDacModeMax_Click(object sender, EventArgs e)
        {
            // Each of the three mode buttons sends one DigiTHPDataModel constant. The reply
            // rereads the mode and recolours the buttons.
            SetDacMode(DigiTHPDataModel.CONST_DACMODE_MAX);
        }

        private void buttonDacModeMin_Click(object sender, EventArgs e)
        {
            SetDacMode(DigiTHPDataModel.CONST_DACMODE_MIN);
        }

        private void buttonDacModeNormal_Click(object sender, EventArgs e)
        {
            SetDacMode(DigiTHPDataModel.CONST_DACMODE_NORMAL);
        }

        private void SetDacMode(ushort dacMode)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest commReq = new CommRequest();
            commReq.command = (int)ENUM_COMMAND_DigiTHP.SET_DACMODE;
            IList<DataUnion> dataList = commReq.data;
            DataUnion du;
            du = new DataUnion();
            // The mode constant is the only data word.
            du.USHORT16_0 = dacMode;
            dataList.Add(du);            
            commService.AddUserRequest(commReq);
        }
        
        private void GetDacMode()
        {
            // 1 控制命令
            CommRequest commReq = new CommRequest();
            // 1 控制命令
            commReq.command = (int)ENUM_COMMAND_DigiTHP.GET_DACMODE;

            // The reply branch colours the three mode buttons.
            commService.AddUserRequest(commReq);
        }

        private void buttonSetAll2_Click(object sender, EventArgs e)
        {
            int value;
            // Channel 0 then channel 1, as two separate requests. Each reply shows a modal box and
            // rereads both channels.
            value = (int)comboBoxAQParamType0.SelectedValue;
            SetAQParamType(0, value);
            value = (int)comboBoxAQParamType1.SelectedValue;
            SetAQParamType(1, value);
        }

        private void buttonGetAqParamType0_Click(object sender, EventArgs e)
        {
            // Both get buttons issue the same request, because one reply carries both channels.
            GetAQParamType();

        }
        
        private void GetAQParamType()
        {
            // 1 控制命令
            CommRequest commReq = new CommRequest();
            // 1 控制命令
            commReq.command = (int)ENUM_COMMAND_DigiTHP.GET_AQPARAMTYPE;

            // The reply fills both analog-channel combos.
            commService.AddUserRequest(commReq);
        }
        
        private void buttonSetAqParamType0_Click(object sender, EventArgs e)
        {
            int value;
            value = (int)comboBoxAQParamType0.SelectedValue;
            SetAQParamType(0, value);
        }

        private void buttonGetAqParamType1_Click(object sender, EventArgs e)
        {
            GetAQParamType();
            
        }

        private void buttonSetAqParamType1_Click(object sender, EventArgs e)
        {
            int value;
            value = (int)comboBoxAQParamType1.SelectedValue;
            SetAQParamType(1, value);
            
        }
        
        private void SetAQParamType(int chnl, int value)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }            
            CommRequest commReq = new CommRequest();
            commReq.command = (int)ENUM_COMMAND_DigiTHP.SET_AQPARAMTYPE;
            // The channel number travels in commReq.channel and the setting in a single data word.
            // The handlers here use channels 0 and 1 only.
            commReq.channel = chnl;
            IList<DataUnion> dataList = commReq.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)value;
            dataList.Add(du);
            
            commService.AddUserRequest(commReq);
        }

    }
}
