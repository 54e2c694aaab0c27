/*
 * Turns clicks and field edits on the MS10 panel into device commands. Each command is a
 * CommRequest with a 16-bit command code and, for writes, a list of DataUnion registers, and it is
 * queued on commService rather than sent directly. Reads usually pair with a write whose code is
 * one higher, such as 0x00d0 and 0x00d1, or 0x00e7 and 0x00e8. The click paths check first, in the
 * handler or in the Set method it calls, that commService exists; the plain Get helpers do not
 * check, so their callers must. Setters validate every field before queuing, and they add
 * registers in a fixed order. Stop clears commService, which sends the checks back to the
 * not-started message.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

using Com.DrasaRen.MSOneSet.Common;
using Com.DrasaRen.MSOneSet.GUI;

namespace Com.DrasaRen.MSOneSet.GUI.MS10
{
    public partial class UCMS10 : UserControl, ICommController
    {
        /// <summary>
        /// 获取设备信息
        /// </summary>
        private void GetDeviceInfo()
        {
            // There is no null check here, so this may only run once commService exists. The
            // request carries just the command code and no data registers.
            CommRequest userCommand = new CommRequest();

            userCommand.command = 0x00b0;
            commService.AddUserRequest(userCommand);
        }

        /// <summary>
        /// 获取模块信息
        /// </summary>
        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            // This guard is shared by the click handlers. Without a service, the call below would
            // dereference null, so the user is told communication has not started and nothing is
            // queued.
            if (commService == null)
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            GetModInfo();
        }

        /// <summary>
        /// 获取模块信息
        /// </summary>
        private void GetModInfo()
        {
            // Read counterpart of the 0x00c1 write in SetModInfo. Like the other Get helpers, it
            // relies on its caller to check commService.
            CommRequest userCommand = new CommRequest();

            userCommand.command = 0x00c0;
            commService.AddUserRequest(userCommand);
        }

        /// <summary>
        /// 获取串口配置信息
        /// </summary>
        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (commService == null)
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            GetUsart();
        }

        /// <summary>
        /// 获取串口配置信息
        /// </summary>
        private void GetUsart()
        {
            CommRequest userCommand = new CommRequest();

            userCommand.command = 0x00d0;
            commService.AddUserRequest(userCommand);
        }

        /// <summary>
        /// 设置串口配置信息
        /// </summary>
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (commService == null)
            {
                MessageBox.Show("尚未启动通信");
                return;
            }


            // The request is filled register by register but queued only at the end, so any early
            // return below discards it together with the registers already added.
            CommRequest userCommand = new CommRequest();
            userCommand.command = 0x00d1;

            IList<DataUnion> data = userCommand.data;
            ushort value = 0;

            // 设备地址
            try
            {
                // The address must be a whole number from 0 to 65535. ushort.Parse throws on
                // blanks, letters, fractions and values above 65535, and the catch turns any of
                // these into the input error message.
                value = ushort.Parse(textBoxUsartAddress.Text.Trim());
            }
            catch (Exception)
            {
                // Every parse failure in this method shows the same message and does not say which
                // field was wrong.
                MessageBox.Show("输入错误!");
                return; 
            }
            // This is the first of eight registers, in this order: address, baud rate, protocol,
            // parity, data bits, stop bits, response delay, active output interval.
            DataUnion dfu = new DataUnion();
            dfu.USHORT16_0 = value;
            data.Add(dfu);

            // A list with no selection (not read yet, or a value not in the list) sends nothing.
            if (comboBoxUsartBaudrate.SelectedValue == null || comboBoxUsartProtocol.SelectedValue == null
                || comboBoxUsartParity.SelectedValue == null || comboBoxUsartDataBits.SelectedValue == null
                || comboBoxUsartStopBits.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }

            // 波特率
            value = (ushort)(int)comboBoxUsartBaudrate.SelectedValue;
            // SelectedValue is a boxed object. The (int) unboxing works only if the list's value
            // member holds an int, otherwise it throws InvalidCastException; the ushort cast then
            // keeps the low 16 bits.
            dfu = new DataUnion();
            dfu.USHORT16_0 = value;
            data.Add(dfu);

            // 协议
            value = (ushort)(int)comboBoxUsartProtocol.SelectedValue;
            dfu = new DataUnion();
            dfu.USHORT16_0 = value;
            data.Add(dfu);

            // 校验位
            value = (ushort)(int)comboBoxUsartParity.SelectedValue;
            dfu = new DataUnion();
            dfu.USHORT16_0 = value;
            data.Add(dfu);

            // 数据位
            value = (ushort)(int)comboBoxUsartDataBits.SelectedValue;
            dfu = new DataUnion();
            dfu.USHORT16_0 = value;
            data.Add(dfu);

            // 停止位
            value = (ushort)(int)comboBoxUsartStopBits.SelectedValue;
            dfu = new DataUnion();
            dfu.USHORT16_0 = value;
            data.Add(dfu);

            // 响应延时
            try
            {
                // A bad delay is caught after five registers have already been added, but the
                // return still comes before queuing, so nothing is sent.
                value = ushort.Parse(textBoxUsartResponseDelay.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return; 
            }
            dfu = new DataUnion();
            dfu.USHORT16_0 = value;
            data.Add(dfu);

            // 设定主动输出间隔
            try
            {
                value = ushort.Parse(textBoxUsartActiveOutputInterval.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return; 
            }
            dfu = new DataUnion();
            dfu.USHORT16_0 = value;
            data.Add(dfu);


            // Queued once, with all eight registers, only after every field has passed.
            commService.AddUserRequest(userCommand);
        }

        /// <summary>
        /// 速填模块信息
        /// </summary>
        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            this.FillModInfo();
        }

        /// <summary>
        /// 速填模块信息
        /// </summary>
        private void FillModInfo()
        {
            // Date and time are written without zero padding, so a single-digit month or minute
            // shows as one digit. SetModInfo later splits on these same '-' and ':' separators.
            DateTime dt = System.DateTime.Now;

            textBoxDeviceManuDate.Text = string.Format("{0}-{1}-{2}",
                dt.Year, dt.Month, dt.Day);

            textBoxDeviceManuTime.Text = string.Format("{0}:{1}",
                dt.Hour, dt.Minute);

            string strSerNo = textBoxDeviceSerNo.Text.Trim();

            // An empty field starts from the seed 1068, which the increment below turns into 1069
            // in the box.
            if (strSerNo.Equals(""))
            {
                strSerNo = textBoxDeviceSerNo.Text = "1068";
            }

            ushort serNo = 0;

            try
            {
                // The value is parsed and incremented as a ushort, so 65535 wraps to 0.
                serNo = ushort.Parse(strSerNo);
                serNo++;
                // The result is written back at once, so each click advances the number by one,
                // for example from 1069 to 1070.
                textBoxDeviceSerNo.Text = serNo.ToString();
            }
            catch (Exception)
            {
                // Any text that does not parse as a ushort, including numbers above 65535, resets
                // the field to 1068 without incrementing it.
                strSerNo = textBoxDeviceSerNo.Text = "1068";
            }
        }

        /// <summary>
        /// 设置模块信息
        /// </summary>
        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }

        /// <summary>
        /// 设置模块信息
        /// </summary>
        private void SetModInfo()
        {
            if (commService == null)
            {
                MessageBox.Show("尚未启动通信");
                return;
            }


            CommRequest userCommand = new CommRequest();
            userCommand.command = 0x00c1;

            IList<DataUnion> data = userCommand.data;
            ushort dt1, dt2, dt3, dt4, dt5, dt6;

            // The date must have three '-' separated parts and the time two ':' separated parts.
            // Each part must parse as a ushort. A bad entry shows a message and nothing is sent.
            try
            {
                string strManuDate = textBoxDeviceManuDate.Text.Trim();

                // Parts beyond the third are ignored. Fewer than three parts make the index throw,
                // which the catch below reports like a parse error.
                string[] arrValues = strManuDate.Split(new char[] { '-' });
                dt1 = ushort.Parse(arrValues[0]);
                dt2 = ushort.Parse(arrValues[1]);
                dt3 = ushort.Parse(arrValues[2]);

                string strManuTime = textBoxDeviceManuTime.Text.Trim();
                arrValues = strManuTime.Split(new char[] { ':' });
                dt4 = ushort.Parse(arrValues[0]);
                dt5 = ushort.Parse(arrValues[1]);

                // The serial number is sent exactly as it stands in the box, so after FillModInfo
                // it is the incremented value.
                dt6 = ushort.Parse(textBoxDeviceSerNo.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }



            // Four registers are sent: the first date part alone, the second and third date parts
            // packed into one, the two time parts packed into one, then the serial number.
            DataUnion dfu = new DataUnion();
            dfu.USHORT16_0 = dt1;
            data.Add(dfu);

            dfu = new DataUnion();
            // The second part goes in the high byte and the third in the low byte: parts 3 and 15
            // give 3*256+15 = 783 (0x030F). The int sum is cast to ushort, keeping its low 16
            // bits, so each part keeps its own byte only when it is 255 or less.
            dfu.USHORT16_0 = (ushort)(dt2 * 256 + dt3);
            data.Add(dfu);

            dfu = new DataUnion();
            // The time uses the same packing: 14:30 gives 14*256+30 = 3614 (0x0E1E).
            dfu.USHORT16_0 = (ushort)(dt4 * 256 + dt5);
            data.Add(dfu);

            dfu = new DataUnion();
            dfu.USHORT16_0 = dt6;
            data.Add(dfu);


            commService.AddUserRequest(userCommand);
        }

        /// <summary>
        /// 获取所有设置
        /// </summary>
        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (commService == null)
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            // Same action as buttonRefreshAllParams_Click; this handler only adds the guard.
            RefreshDeviceParams();
        }

        /// <summary>
        /// 停止通信
        /// </summary>
        public void Stop()
        {
            // RequestStop is called only when a service exists, but the rest of the reset runs
            // either way, so a second Stop just repeats the UI reset.
            if (commService != null)
            {
                commService.RequestStop();
            }
            // Blocks the calling thread for 500 ms between the stop request and dropping
            // commService. On the UI thread, the panel does not respond during that time.
            Thread.Sleep(500);

            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;

            // Clearing deviceCommParams and then commService returns the control to the
            // not-started state that IsRunning and the click guards test.
            deviceCommParams = null;

            progressBar.Style = ProgressBarStyle.Blocks;

            commService = null;
        }

        public bool IsRunning()
        {
            // Running only means a service object exists, not that the device has answered.
            return commService == null ? false : true;
        }

        /// <summary>
        /// 获取焦点在哪个控件上
        /// </summary>
        private Control GetFocusedControl()
        {
            Control focusedControl = null;

            // To get hold of the focused control:
            IntPtr focusedHandle = GetFocus();
            // A zero handle means nothing has focus, and the method returns null without calling
            // Control.FromHandle.
            if (focusedHandle != IntPtr.Zero)
                // Note that if the focused Control is not a .Net control, then this will return null.
                focusedControl = Control.FromHandle(focusedHandle);

            return focusedControl;
        }

        /// <summary>
        /// 获取频率、湿度
        /// </summary>
        private void buttonGetMSV_Click(object sender, EventArgs e)
        {
            if (commService == null)
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            GetMSV();
        }

        /// <summary>
        /// 获取频率、湿度
        /// </summary>
        private void GetMSV()
        {
            // Unlike most reads here, this one goes through AddCommonRequest rather than
            // AddUserRequest. It also assumes commService is already set.
            CommRequest maintain = new CommRequest();
            maintain.command = 0x0000;
            commService.AddCommonRequest(maintain);
        }

        /// <summary>
        /// 获取出厂时的原始频率和水含量
        /// </summary>
        private void GetFactoryRawAD()
        {
            // Also queued with AddCommonRequest, and also without a commService check, so the
            // caller has to check first.
            CommRequest maintain = new CommRequest();
            maintain.command = 0x00e1;
            commService.AddCommonRequest(maintain);
        }

        /// <summary>
        /// 从模块刷新参数到界面
        /// </summary>
        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (commService == null)
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            RefreshDeviceParams();
        }

        /// <summary>
        /// 获取土壤类型
        /// </summary>
        private void buttonGetSoilType_Click(object sender, EventArgs e)
        {
            if (commService == null)
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            GetSoilType();
        }

        /// <summary>
        /// 获取土壤类型
        /// </summary>
        private void GetSoilType()
        {
            CommRequest userCommand = new CommRequest();

            userCommand.command = 0x0030;
            commService.AddUserRequest(userCommand);
        }

        /// <summary>
        /// 设置土壤类型
        /// </summary>
        private void buttonSetSoilType_Click(object sender, EventArgs e)
        {
            SetSoilType();
        }

        /// <summary>
        /// 设置土壤类型
        /// </summary>
        private void SetSoilType()
        {
            if (commService == null)
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            // SelectedValue is null when nothing is selected; the request is then never built.
            if (comboBoxSoilType.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }

            CommRequest userCommand = new CommRequest();
            userCommand.command = 0x0031;

            IList<DataUnion> data = userCommand.data;

            DataUnion dfu = new DataUnion();
            // A single register holds the selected list value, and the same unboxing rule applies:
            // the list's value member must hold an int.
            dfu.USHORT16_0 = (ushort)(int)comboBoxSoilType.SelectedValue;
            data.Add(dfu);

            commService.AddUserRequest(userCommand);
        }

        /// <summary>
        /// 解锁
        /// </summary>
        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (commService == null)
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            SetDebugEnablePassword();
        }

        /// <summary>
        /// 输入解锁密码
        /// </summary>
        private void SetDebugEnablePassword()
        {
            // Sends the two MS10DataModel constants as two registers, PASSWORD1 first. This method
            // has no null check of its own and relies on buttonUnlock_Click.
            CommRequest userCommand = new CommRequest();

            userCommand.command = 0x00a1;

            IList<DataUnion> data = userCommand.data;

            DataUnion dfu = new DataUnion();
            dfu.USHORT16_0 = MS10DataModel.DEBUGENABLE_PASSWORD1;
            data.Add(dfu);
            
            dfu = new DataUnion();
            dfu.USHORT16_0 = MS10DataModel.DEBUGENABLE_PASSWORD2;
            data.Add(dfu);

            commService.AddUserRequest(userCommand);
        }
        /// <summary>
        /// 获取空气状态下的水含量
        /// </summary>
        private void buttonGetCalibAir_Click(object sender, EventArgs e)
        {
            if (commService == null)
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetCalibAir();
        }

        /// <summary>
        /// 获取空气状态下的水含量
        /// </summary>
        private void GetCalibAir()
        {
            CommRequest userCommand = new CommRequest();

            userCommand.command = 0x00e3;
            commService.AddUserRequest(userCommand);
        }

        /// <summary>
        /// 设置空气状态下的水含量
        /// </summary>
        private void buttonSetCalibAir_Click(object sender, EventArgs e)
        {
            SetCalibAir();
        }

        /// <summary>
        /// 设置空气状态下的水含量
        /// </summary>
        private void SetCalibAir()
        {
            if (commService == null)
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest userCommand = new CommRequest();
            userCommand.command = 0x00e4;
            
            IList<DataUnion> data = userCommand.data;

            DataUnion dfu = new DataUnion();
            // Sends the fixed value 0xffff rather than a user value. SetAir uses the same command
            // 0x00e4 but sends the number typed into textBoxCalibAir.
            dfu.USHORT16_0 = 0xffff;
            data.Add(dfu);

            commService.AddUserRequest(userCommand);
        }

        /// <summary>
        /// 获取水中的水含量
        /// </summary>
        private void buttonGetCalibWater_Click(object sender, EventArgs e)
        {
            if (commService == null)
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetCalibWater();
        }

        /// <summary>
        /// 获取水中的水含量
        /// </summary>
        private void GetCalibWater()
        {
            CommRequest userCommand = new CommRequest();

            userCommand.command = 0x00e5;
            commService.AddUserRequest(userCommand);
        }

        /// <summary>
        /// 设置水中的水含量
        /// </summary>
        private void buttonSetCalibWater_Click(object sender, EventArgs e)
        {
            SetCalibWater();
        }

        /// <summary>
        /// 设置水中的水含量
        /// </summary>
        private void SetCalibWater()
        {
            if (commService == null)
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest userCommand = new CommRequest();
            userCommand.command = 0x00e6;

            IList<DataUnion> data = userCommand.data;

            DataUnion dfu = new DataUnion();
            // Fixed 0xffff as in SetCalibAir, here on command 0x00e6.
            dfu.USHORT16_0 = 0xffff;
            data.Add(dfu);

            commService.AddUserRequest(userCommand);
        }

        /// <summary>
        /// 获取传感器类型
        /// </summary>
        private void buttonGetSensorType_Click(object sender, EventArgs e)
        {
            if (commService == null)
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetSensorType();
        }

        /// <summary>
        /// 获取传感器类型
        /// </summary>
        private void GetSensorType()
        {
            CommRequest userCommand = new CommRequest();

            userCommand.command = 0x00e7;
            commService.AddUserRequest(userCommand);
        }

        /// <summary>
        /// 设置传感器类型
        /// </summary>
        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }

        /// <summary>
        /// 设置传感器类型
        /// </summary>
        private void SetSensorType()
        {
            if (commService == null)
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            if (comboBoxSensorType.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }

            CommRequest userCommand = new CommRequest();
            userCommand.command = 0x00e8;

            IList<DataUnion> data = userCommand.data;

            DataUnion dfu = new DataUnion();
            dfu.USHORT16_0 = (ushort)(int)comboBoxSensorType.SelectedValue;
            data.Add(dfu);

            commService.AddUserRequest(userCommand);
        }

        /// <summary>
        /// 获取输出类型
        /// </summary>
        private void buttonGetOutputType_Click(object sender, EventArgs e)
        {
            if (commService == null)
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetOutputType();
        }

        /// <summary>
        /// 获取输出类型
        /// </summary>
        private void GetOutputType()
        {
            CommRequest userCommand = new CommRequest();

            userCommand.command = 0x00e9;
            commService.AddUserRequest(userCommand);
        }

        /// <summary>
        /// 设置输出类型
        /// </summary>
        private void buttonSetOutputType_Click(object sender, EventArgs e)
        {
            SetOutputType();
        }

        /// <summary>
        /// 设置输出类型
        /// </summary>
        private void SetOutputType()
        {
            if (commService == null)
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            if (comboBoxOutputType.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }

            CommRequest userCommand = new CommRequest();
            userCommand.command = 0x00ea;

            IList<DataUnion> data = userCommand.data;

            DataUnion dfu = new DataUnion();
            dfu.USHORT16_0 = (ushort)(int)comboBoxOutputType.SelectedValue;
            data.Add(dfu);

            commService.AddUserRequest(userCommand);
        }

        /// <summary>
        /// 获取基础量程
        /// </summary>
        private void buttonGetMSUpperRange_Click(object sender, EventArgs e)
        {
            if (commService == null)
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetMSUpperRange();
        }

        /// <summary>
        /// 获取基础量程
        /// </summary>
        private void GetMSUpperRange()
        {
            CommRequest userCommand = new CommRequest();

            userCommand.command = 0x00eb;
            commService.AddUserRequest(userCommand);
        }

        /// <summary>
        /// 设置基础量程
        /// </summary>
        private void buttonSetMSUpperRange_Click(object sender, EventArgs e)
        {
            SetMSUpperRange();
        }

        /// <summary>
        /// 设置基础量程
        /// </summary>
        private void SetMSUpperRange()
        {
            if (commService == null)
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            if (comboBoxMSUpperRange.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }

            CommRequest userCommand = new CommRequest();
            userCommand.command = 0x00ec;

            IList<DataUnion> data = userCommand.data;

            DataUnion dfu = new DataUnion();
            dfu.USHORT16_0 = (ushort)(int)comboBoxMSUpperRange.SelectedValue;
            data.Add(dfu);

            commService.AddUserRequest(userCommand);
        }

        /// <summary>
        /// 设置传感器类型,输出类型和基础量程
        /// </summary>
        private void buttonSetAll1_Click(object sender, EventArgs e)
        {
            // These are three independent requests, each with its own checks. With no service, the
            // not-started message appears three times. An empty list in one setter stops only that
            // setter, and the other two still queue their requests.
            SetSensorType();
            SetOutputType();
            SetMSUpperRange();
        }

        private void UCMS10_KeyDown(object sender, KeyEventArgs e)
        {
            
        }

        /// <summary>
        /// 设置内部电压式输出小量程下限DAC值
        /// </summary>
        private void nudVLOT_ValueChanged(object sender, EventArgs e)
        {
            // IsSpinProcessed gates the send: a value change queues a write only while the flag is
            // true. Clearing it straight away means one change sends one request until the flag is
            // set again.
            if (IsSpinProcessed)
            {
                // The decimal Value is converted by truncating toward zero, so 1023.9 sends 1023.
                // A value outside 0 to 65535 throws OverflowException.
                ushort val = (ushort)nudVLOT.Value;
                SetDacCalib(MS10DataModel.MBR_DACCALIBIDX_VLOT, val);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// 设置内部电压式输出小量程上限DAC值
        /// </summary>
        private void nudVHIT_ValueChanged(object sender, EventArgs e)
        {
            // Same gate and conversion as nudVLOT; only the register index differs
            // (MBR_DACCALIBIDX_VHIT). The remaining six spin handlers repeat this pattern with
            // their own index.
            if (IsSpinProcessed)
            {
                ushort val = (ushort)nudVHIT.Value;
                SetDacCalib(MS10DataModel.MBR_DACCALIBIDX_VHIT, val);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// 设置内部电压式输出大量程下限DAC值
        /// </summary>
        private void nudVLOM_ValueChanged(object sender, EventArgs e)
        {
            // Same pattern again; the index is MBR_DACCALIBIDX_VLOM.
            if (IsSpinProcessed)
            {
                ushort val = (ushort)nudVLOM.Value;
                SetDacCalib(MS10DataModel.MBR_DACCALIBIDX_VLOM, val);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// 设置内部电压式输出大量程上限DAC值
        /// </summary>
        private void nudVHIM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort val = (ushort)nudVHIM.Value;
                SetDacCalib(MS10DataModel.MBR_DACCALIBIDX_VHIM, val);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// 设置内部电流式输出小量程下限DAC值
        /// </summary>
        private void nudILOT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort val = (ushort)nudILOT.Value;
                SetDacCalib(MS10DataModel.MBR_DACCALIBIDX_ILOT, val);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// 设置内部电流式输出小量程上限DAC值
        /// </summary>
        private void nudIHIT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort val = (ushort)nudIHIT.Value;
                SetDacCalib(MS10DataModel.MBR_DACCALIBIDX_IHIT, val);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// 设置内部电流式输出大量程下限DAC值
        /// </summary>
        private void nudILOM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort val = (ushort)nudILOM.Value;
                SetDacCalib(MS10DataModel.MBR_DACCALIBIDX_ILOM, val);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// 设置内部电流式输出大量程上限DAC值
        /// </summary>
        private void nudIHIM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort val = (ushort)nudIHIM.Value;
                SetDacCalib(MS10DataModel.MBR_DACCALIBIDX_IHIM, val);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// 设置DAC值
        /// </summary>
        private void SetDacCalib(ushort dacCalibRegister, ushort value)
        {
            if (commService == null)
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            // All eight DAC spin boxes share command 0x00ee. startReference carries the register
            // index that tells them apart, and the single data register carries the value.
            CommRequest userCommand = new CommRequest();
            userCommand.command = 0x00ee;
            userCommand.startReference = dacCalibRegister;

            IList<DataUnion> data = userCommand.data;

            DataUnion dfu = new DataUnion();
            dfu.USHORT16_0 = value;
            data.Add(dfu);

            commService.AddUserRequest(userCommand);
        }

        /// <summary>
        /// 获取DAC输出电压/电流值
        /// </summary>
        private void buttonGetDacCalib(object sender, EventArgs e)
        {
            if (commService == null)
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetDacCalib();
        }

        /// <summary>
        /// 获取DAC输出电压/电流值
        /// </summary>
        private void GetDacCalib()
        {
            CommRequest userCommand = new CommRequest();

            // Read counterpart to the 0x00ee writes. It has no payload and no null check.
            userCommand.command = 0x00ed;
            commService.AddUserRequest(userCommand);
        }

        private void buttonDacModeMax_Click(object sender, EventArgs e)
        {
            SetDacMode(MS10DataModel.CONST_DACMODE_MAX);
        }

        private void buttonDacModeMin_Click(object sender, EventArgs e)
        {
            SetDacMode(MS10DataModel.CONST_DACMODE_MIN);
        }

        private void buttonDacModeNormal_Click(object sender, EventArgs e)
        {
            SetDacMode(MS10DataModel.CONST_DACMODE_NORMAL);
        }

        /// <summary>
        /// 设置DAC输出模式
        /// </summary>
        private void SetDacMode(ushort dacMode)
        {
            if (commService == null)
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest userCommand = new CommRequest();

            // Sends one of the CONST_DACMODE values.
            userCommand.command = 0x00f0;
            IList<DataUnion> data = userCommand.data;

            DataUnion dfu = new DataUnion();
            dfu.USHORT16_0 = dacMode;
            data.Add(dfu);

            commService.AddUserRequest(userCommand);
        }

        /// <summary>
        /// 获取DAC输出模式
        /// </summary>
        private void GetDacMode()
        {
            // Reads back the mode written by SetDacMode with 0x00f0. There is no null check, so
            // commService must already exist.
            CommRequest userCommand = new CommRequest();

            userCommand.command = 0x00ef;
            commService.AddUserRequest(userCommand);
        }


        /// <summary>
        /// 获取水含量标定值
        /// </summary>
        private void buttonGetVWCCalib_Click(object sender, EventArgs e)
        {
            if (commService == null)
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            // Queues two separate reads, air first and then water, on the same queue.
            GetCalibAir();
            GetCalibWater();
        }

        /// <summary>
        /// 获取EC值传感器的标定值
        /// </summary>
        private void buttonGetECCalib_Click(object sender, EventArgs e)
        {
            if (commService == null)
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetECCalib();
        }

        /// <summary>
        /// 获取EC值传感器的标定值
        /// </summary>
        private void GetECCalib()
        {
            CommRequest userCommand = new CommRequest();

            userCommand.command = 0x00f1;
            commService.AddUserRequest(userCommand);
        }

        private void buttonSetECCalib0_Click(object sender, EventArgs e)
        {
            // Index 0 with the fixed value 0xffff; buttonSetEC0_Click sends index 0 with a typed
            // value instead.
            SetECCalib(0, 0xffff);
        }

        private void buttonSetECCalib3_Click(object sender, EventArgs e)
        {
            // The button named 3 writes index 1, not 3, and buttonSetEC3_Click uses the same
            // mapping.
            SetECCalib(1, 0xffff);
        }

        private void buttonSetEC0_Click(object sender, EventArgs e)
        {
            ushort val;

            try
            {
                // Parse errors are caught here, but the commService check happens later, inside
                // SetECCalib. With no service, even a valid number ends at the not-started
                // message.
                val = ushort.Parse(textBoxECCalib0.Text.Trim());
            }
            catch (Exception)
            {
                // This message text is separate from the general input error and is shared by both
                // EC fields and SetAir.
                MessageBox.Show("标定值输入错误");
                return;
            }

            SetECCalib(0, val);
        }

        private void buttonSetEC3_Click(object sender, EventArgs e)
        {
            ushort val;

            try
            {
                val = ushort.Parse(textBoxECCalib3.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("标定值输入错误");
                return;
            }

            SetECCalib(1, val);
        }

        /// <summary>
        /// 设定EC值传感器的标定值
        /// </summary>
        private void SetECCalib(short ecIdx, ushort value)
        {
            if (commService == null)
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest userCommand = new CommRequest();
            userCommand.command = 0x00f2;
            // The index travels in the request's channel field, not in the data list, which holds
            // only the value.
            userCommand.channel = ecIdx;

            IList<DataUnion> data = userCommand.data;

            DataUnion dfu = new DataUnion();
            dfu.USHORT16_0 = value;
            data.Add(dfu);

            commService.AddUserRequest(userCommand);
        }

        /// <summary>
        /// 获取温度校准系数
        /// </summary>
        private void buttonGetTempCalib_Click(object sender, EventArgs e)
        {
            if (commService == null)
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetTempCalib();
        }

        /// <summary>
        /// 获取温度校准系数
        /// </summary>
        private void GetTempCalib()
        {
            CommRequest userCommand = new CommRequest();

            userCommand.command = 0x00f3;
            commService.AddUserRequest(userCommand);
        }


        /// <summary>
        /// 设置温度校准系数
        /// </summary>
        private void buttonSetTempCalib_Click(object sender, EventArgs e)
        {
            SetTempCalib();
        }

        /// <summary>
        /// 设置温度校准系数
        /// </summary>
        private void SetTempCalib()
        {
            if (commService == null)
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            float val;

            try
            {
                // float.Parse follows the current culture, so the decimal separator it accepts
                // depends on the machine's regional settings.
                val = float.Parse(textBoxTempCalib.Text.Trim());
                // The coefficient travels as hundredths in one 16-bit register. For example, 1.25
                // becomes 125. The fraction beyond two decimal places is rounded off before val
                // is cast to ushort below.
                val *= 100;
            }
            catch (Exception)
            {
                MessageBox.Show("温度校准输入错误");
                return;
            }

            CommRequest userCommand = new CommRequest();
            // Command 0x00f4 carries the scaled coefficient as its only register.
            userCommand.command = 0x00f4;


            IList<DataUnion> data = userCommand.data;

            DataUnion dfu = new DataUnion();
            // The float is widened to double and rounded half to even. Going through short lets a
            // negative coefficient pass as two's complement: -0.25 becomes -25 and is sent as
            // 0xFFE7 (65511). Only roughly -327.68 to 327.67 fits a short.
            dfu.USHORT16_0 = (ushort)(short)Math.Round(val);
            data.Add(dfu);


            commService.AddUserRequest(userCommand);
        }

        /// <summary>
        /// 获取额外参数的类型
        /// </summary>
        private void buttonGetAQParamType_Click(object sender, EventArgs e)
        {
            if (commService == null)
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetAQParamType();
        }

        /// <summary>
        /// 获取额外参数的类型
        /// </summary>
        private void GetAQParamType()
        {
            CommRequest userCommand = new CommRequest();

            userCommand.command = 0x0032;
            commService.AddUserRequest(userCommand);
        }

        /// <summary>
        /// 设置额外参数的类型
        /// </summary>
        private void buttonSetAQParamType_Click(object sender, EventArgs e)
        {
            SetAQParamType();
        }

        /// <summary>
        /// 设置额外参数的类型
        /// </summary>
        private void SetAQParamType()
        {
            if (commService == null)
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            // Both lists need a selection. The values go out as two registers, comboBoxAQParam0
            // first.
            if (comboBoxAQParam0.SelectedValue == null || comboBoxAQParam1.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }

            CommRequest userCommand = new CommRequest();
            userCommand.command = 0x0033;

            IList<DataUnion> data = userCommand.data;

            DataUnion dfu = new DataUnion();
            dfu.USHORT16_0 = (ushort)(int)comboBoxAQParam0.SelectedValue;
            data.Add(dfu);

            dfu = new DataUnion();
            dfu.USHORT16_0 = (ushort)(int)comboBoxAQParam1.SelectedValue;
            data.Add(dfu);


            commService.AddUserRequest(userCommand);
        }

        /// <summary>
        /// 获取EC量程
        /// </summary>
        private void buttonGetECUpperRange_Click(object sender, EventArgs e)
        {
            if (commService == null)
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetECUpperRange();
        }

        /// <summary>
        /// 获取EC量程
        /// </summary>
        private void GetECUpperRange()
        {
            CommRequest userCommand = new CommRequest();

            userCommand.command = 0x00f5;
            commService.AddUserRequest(userCommand);
        }

        /// <summary>
        /// 设置EC量程
        /// </summary>
        private void buttonSetECUpperRange_Click(object sender, EventArgs e)
        {
            SetECUpperRange();
        }

        /// <summary>
        /// 设置EC量程
        /// </summary>
        private void SetECUpperRange()
        {
            if (commService == null)
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            if (comboBoxECUpperRange.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }

            CommRequest userCommand = new CommRequest();
            userCommand.command = 0x00f6;

            IList<DataUnion> data = userCommand.data;

            DataUnion dfu = new DataUnion();
            dfu.USHORT16_0 = (ushort)(int)comboBoxECUpperRange.SelectedValue;
            data.Add(dfu);

            commService.AddUserRequest(userCommand);
        }

        /// <summary>
        /// 获取水含量ec补偿
        /// </summary>
        private void buttonGetVwcEcCompensate_Click(object sender, EventArgs e)
        {
            if (commService == null)
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetVwcEcCompensate();
        }

        /// <summary>
        /// 设置水含量ec补偿
        /// </summary>
        private void buttonSetVwcEcCompensate_Click(object sender, EventArgs e)
        {
            SetVwcEcCompensate();
        }

        /// <summary>
        /// 设置水含量ec补偿
        /// </summary>
        private void SetVwcEcCompensate()
        {
            if (commService == null)
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            if (comboBoxVwcEcCompensate.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }

            CommRequest userCommand = new CommRequest();
            // The write code 0x00f8 pairs with the read 0x00f7 in GetVwcEcCompensate below.
            userCommand.command = 0x00f8;

            IList<DataUnion> data = userCommand.data;

            DataUnion dfu = new DataUnion();
            dfu.USHORT16_0 = (ushort)(int)comboBoxVwcEcCompensate.SelectedValue;
            data.Add(dfu);

            commService.AddUserRequest(userCommand);
        }

        /// <summary>
        /// 获取水含量ec补偿
        /// </summary>
        private void GetVwcEcCompensate()
        {
            CommRequest userCommand = new CommRequest();

            userCommand.command = 0x00f7;
            commService.AddUserRequest(userCommand);
        }

        /// <summary>
        /// 获取温度采集方式
        /// </summary>
        private void buttonGetTempSensorSel_Click(object sender, EventArgs e)
        {
            if (commService == null)
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetTempSensorSel();
        }

        /// <summary>
        /// 获取温度采集方式
        /// </summary>
        private void GetTempSensorSel()
        {
            CommRequest userCommand = new CommRequest();

            userCommand.command = 0x00f9;
            commService.AddUserRequest(userCommand);
        }

        /// <summary>
        /// 设置温度采集方式
        /// </summary>
        private void SetTempSensorSel()
        {
            if (commService == null)
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            if (comboBoxTempSensorSel.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }

            CommRequest userCommand = new CommRequest();
            userCommand.command = 0x00fa;

            IList<DataUnion> data = userCommand.data;

            DataUnion dfu = new DataUnion();
            dfu.USHORT16_0 = (ushort)(int)comboBoxTempSensorSel.SelectedValue;
            data.Add(dfu);

            commService.AddUserRequest(userCommand);

        }

        /// <summary>
        /// 设置温度采集方式
        /// </summary>
        private void buttonSetTempSensorSel_Click(object sender, EventArgs e)
        {
            SetTempSensorSel();
        }

        /// <summary>
        /// 设置空气状态下的水含量
        /// </summary>
        private void buttonSetAir_Click(object sender, EventArgs e)
        {
            SetAir();
        }

        /// <summary>
        /// 设置空气状态下的水含量
        /// </summary>
        private void SetAir()
        {
            if (commService == null)
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            ushort val;

            try
            {
                // The typed air value must be 0 to 65535; anything else shows the calibration
                // input message and queues nothing.
                val = ushort.Parse(textBoxCalibAir.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("标定值输入错误");
                return;
            }

            CommRequest userCommand = new CommRequest();
            // Same command as SetCalibAir, which sends 0xffff in place of this typed value.
            userCommand.command = 0x00e4;

            IList<DataUnion> data = userCommand.data;

            DataUnion dfu = new DataUnion();
            dfu.USHORT16_0 = val;
            data.Add(dfu);

            commService.AddUserRequest(userCommand);

        }

        /// <summary>
        /// 设置水中的水含量
        /// </summary>
        private void buttonSetWater_Click(object sender, EventArgs e)
        {
            // Like buttonSetAir_Click, this handler does not check commService itself.
            SetWater();
        }
    }
}
