/*
 * Scans serial ports for Modbus devices in the background, lists each device that answers in a
 * tree, and hands a chosen MS10 or MEC10 device to its tab. The search button reads settings from
 * FormDeviceSearchParams into deviceSearchParams and starts bkWorker, whose DoWork runs
 * ProcessProgress off the UI thread while notifyForm shows progress. ProcessProgress tries every
 * combination of port, address and serial settings. For each reply it passes a DeviceCommParams to
 * AddDevices through Invoke, which files it under its port node with a label built by
 * GetCommParams. Double-clicking a device node passes its DeviceCommParams to the matching tab's
 * control, and StopComm halts each tab control that implements ICommController before a search,
 * before exit and on closing.
 */
using Com.DrasaRen.MSOneSet.Common;
using Com.DrasaRen.MSOneSet.GUI.Flex2100;
using Com.DrasaRen.MSOneSet.GUI.MEC10;
using Com.DrasaRen.MSOneSet.GUI.MEC20;
using Com.DrasaRen.MSOneSet.GUI.MS10;
using Com.DrasaRen.MSOneSet.GUI.MS20;
using Com.DrasaRen.MSOneSet.GUI.MT10;
using Com.DrasaRen.MSOneSet.GUI.MT10NOEC;
using Com.DrasaRen.MSOneSet.GUI.LWS10;
using Com.DrasaRen.MSOneSet.GUI.CD10;
using Com.DrasaRen.MSOneSet.GUI.DigiTH;
using Com.DrasaRen.MSOneSet.GUI.DAISY10;
using Com.DrasaRen.MSOneSet.GUI.DigiTHP;
using Com.DrasaRen.MSOneSet.GUI.SR10;
using Com.DrasaRen.MSOneSet.GUI.PH10;
using Com.DrasaRen.MSOneSet.GUI.ORP10;
using Com.DrasaRen.MSOneSet.Utils;
using Modbus.Device;
using System;
using System.Collections;
using System.ComponentModel;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;

namespace Com.DrasaRen.MSOneSet.GUI
{
    #region FormMain CLASS.
    public partial class FormMain : Form
    {
        #region Ctor for window.
        /// <summary>
        /// Wires the BackgroundWorker after the designer layout is built. The worker comes from the
        /// field initializer, which runs before this body, so it is not null here.
        /// </summary>
        public FormMain()
        {
            InitializeComponent();
            // This is a static setting, so it turns off the cross-thread check for every control
            // in the process, not only this form.
            Control.CheckForIllegalCrossThreadCalls = false;
            // Both flags are needed: ReportProgress and CancelAsync throw
            // InvalidOperationException on a worker that does not support them.
            this.bkWorker.WorkerReportsProgress = true;
            this.bkWorker.WorkerSupportsCancellation = true;
            this.bkWorker.DoWork += this.DoWork;
            this.bkWorker.ProgressChanged += this.ProgessChanged;
            this.bkWorker.RunWorkerCompleted += this.CompleteWork;
        }
        #endregion

        #region BackgroundWorker Method
        /// <summary>
        /// Runs on a thread-pool thread. An exception thrown from ProcessProgress is carried to
        /// CompleteWork as e.Error instead of being raised here.
        /// </summary>
        public void DoWork(Object sender, DoWorkEventArgs e)
        {
            // ProcessProgress returns -1 on every path, and CompleteWork never reads e.Result.
            e.Result = this.ProcessProgress(this.bkWorker, e);
        }
        /// <summary>
        /// One worker serves every search, and toolStripButtonSearchDevices_Click refuses to start
        /// another while IsBusy is true.
        /// </summary>
        private BackgroundWorker bkWorker = new BackgroundWorker();
        /// <summary>
        /// Raised on the UI thread that called RunWorkerAsync. notifyForm is set by the click
        /// handler before the worker starts, so it already exists when the first report arrives.
        /// </summary>
        public void ProgessChanged(Object sender, ProgressChangedEventArgs e)
        {
            // A report of 25, for example, shows "处理进度:25%" in the progress form.
            this.notifyForm.SetNotifyInfo(e.ProgressPercentage, "处理进度:" + Convert.ToString(e.ProgressPercentage) + "%");
        }

        /// <summary>
        /// Closing notifyForm makes its ShowDialog call in the click handler return, so that
        /// handler can go on. Only a failure, such as a port that cannot be opened, shows a
        /// message; a cancelled or finished search shows nothing.
        /// </summary>
        public void CompleteWork(Object sender, RunWorkerCompletedEventArgs e)
        {
            this.notifyForm.Close();
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
        }
        #endregion

        #region Work Process
        /// <summary>
        /// Takes the settings from deviceSearchParams once, then sends one request per combination.
        /// Loops nest with port outermost, then address, protocol, baud rate, data bits, stop bits
        /// and parity innermost, so every setting is tried on one address before the next address.
        /// Ports are read by DataItem.Name and the other lists by DataItem.Value.
        /// </summary>
        private int ProcessProgress(Object sender, DoWorkEventArgs e)
        {
            int modbusAddressFrom = deviceSearchParams.modbusAddressFrom;
            int modbusAddressTo = deviceSearchParams.modbusAddressTo;
            int commTimeout = deviceSearchParams.commTimeout;
            int commRetryCount = deviceSearchParams.commRetryCount;
            IList ports = deviceSearchParams.commPort;
            IList protocols = deviceSearchParams.commProtocol;
            IList bitss = deviceSearchParams.commDatabits;
            IList stopbitss = deviceSearchParams.commStopbits;
            IList paritys = deviceSearchParams.commParity;
            IList baudrates = deviceSearchParams.commBaudrate;
            // Addresses run from modbusAddressFrom up to but not including modbusAddressTo.
            // Example: 2 ports, 1 protocol, 1 data bit, 1 stop bit, 1 parity, 2 baud rates and
            // addresses 1 to 11 give 2*1*1*1*1*2*10 = 40 probes. If any list is empty or To is not
            // above From, the inner body never runs, so the total is never divided by when it is
            // zero or negative.
            int totalCount = ports.Count * protocols.Count * bitss.Count * stopbitss.Count * paritys.Count * baudrates.Count * (modbusAddressTo - modbusAddressFrom);
            int curCount = 0;
            string portName = null;
            int modbusAddress = 0;
            int port;
            int protocol;
            int baudrate;
            int bits;
            int stopbits;
            int parity;
            int progress = 0;

            for (port = 0; port < ports.Count; port++)
            {
                DataItem dataItem1 = (DataItem)ports[port];
                portName = dataItem1.Name;
                for (modbusAddress = modbusAddressFrom; modbusAddress < modbusAddressTo; modbusAddress++)
                {
                    for (protocol = 0; protocol < protocols.Count; protocol++)
                    {
                        DataItem dataItem2 = (DataItem)protocols[protocol];
                        for (baudrate = 0; baudrate < baudrates.Count; baudrate++)
                        {
                            DataItem dataItem3 = (DataItem)baudrates[baudrate];
                            int curBaudrate = dataItem3.Value;
                            for (bits = 0; bits < bitss.Count; bits++)
                            {
                                DataItem dataItem4 = (DataItem)bitss[bits];
                                int curBits = dataItem4.Value;
                                for (stopbits = 0; stopbits < stopbitss.Count; stopbits++)
                                {
                                    DataItem dataItem5 = (DataItem)stopbitss[stopbits];
                                    StopBits curStopbits = (StopBits)dataItem5.Value;
                                    for (parity = 0; parity < paritys.Count; parity++)
                                    {
                                        DataItem dataItem6 = (DataItem)paritys[parity];
                                        Parity curParity = (Parity)dataItem6.Value;
                                        // A new port is opened for each combination and closed
                                        // after its one request, so the next combination can apply
                                        // different settings to the same port name.
                                        SerialPort port1 = new SerialPort();
                                        port1.PortName = portName;
                                        port1.BaudRate = (int)curBaudrate;
                                        port1.DataBits = (int)curBits;
                                        port1.Parity = (Parity)curParity;
                                        port1.StopBits = (StopBits)curStopbits;
                                        // Open sits outside the try. If a port cannot be opened,
                                        // the exception leaves ProcessProgress, ends the whole
                                        // search and reaches CompleteWork as e.Error.
                                        port1.Open();
                                        // The same RTU master is built for every protocol entry;
                                        // the entry's Value is only copied into the result.
                                        IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(port1);
                                        // A silent address costs the read timeout for each
                                        // attempt, and a retry wait of 0 starts each retry at
                                        // once. The timeout and retry count therefore set most of
                                        // the search time.
                                        master.Transport.ReadTimeout = commTimeout;
                                        master.Transport.Retries = commRetryCount;
                                        master.Transport.WaitToRetryMilliseconds = 0;
                                        try
                                        {
                                            // Waits 100 ms after opening the port before sending
                                            // the request.
                                            Thread.Sleep(100);
                                            // Every probe reads the same register block, starting
                                            // at MS10DataModel.MBR_DEVICE_MODULENAME1, whatever
                                            // model may be there. The cast to byte keeps only the
                                            // low 8 bits of the address.
                                            UInt16[] result = master.ReadHoldingRegisters((byte)modbusAddress, MS10DataModel.MBR_DEVICE_MODULENAME1, MS10DataModel.MBR_DEVICE_NAMEVERSION_NUM);
                                            // Reached only when a reply came back. It records the
                                            // exact settings that produced the reply, for later
                                            // use by the tab controls through the node's Tag.
                                            DeviceCommParams deviceCommParams = new DeviceCommParams();
                                            deviceCommParams.commBaudrate = (int)curBaudrate;
                                            deviceCommParams.commPort = portName;
                                            deviceCommParams.commDatabits = (int)curBits;
                                            deviceCommParams.commParity = (Parity)curParity;
                                            deviceCommParams.commProtocol = dataItem2.Value;
                                            deviceCommParams.modbusAddress = (int)modbusAddress;
                                            deviceCommParams.commStopbits = (StopBits)curStopbits;
                                            deviceCommParams.commTimeout = (int)commTimeout;
                                            deviceCommParams.commRetryCount = (int)commRetryCount;
                                            // The first four registers are taken as series, type,
                                            // hardware and software version. If the block is
                                            // shorter than four, indexing throws, the catch below
                                            // swallows it, and the combination is dropped.
                                            int msProductSeries = result[0];
                                            int msProductType = result[1];
                                            int msProductHardwareVer = result[2];
                                            int msProductSoftwareVer = result[3];
                                            // The series chooses a family and the type chooses the
                                            // model in it. Branches are tested in order, so the
                                            // first matching series constant wins. An unmatched
                                            // type in a known series, or an unknown series, gives
                                            // CONST_DEVICE_UNKLNOWN, and the device is still
                                            // listed. Example: series equal to
                                            // MEC10DataModel.MODULEINFO_PRODUCT_SERIES with type
                                            // equal to MEC20DataModel.MODULEINFO_PRODUCT_NUMBER is
                                            // named CONST_DEVICE_MEC20.
                                            if (msProductSeries == MS10DataModel.MODULEINFO_PRODUCT_SERIES)
                                            {
                                                switch (msProductType)
                                                {
                                                    case MS10DataModel.MODULEINFO_PRODUCT_NUMBER:
                                                        deviceCommParams.deviceName = Constant.CONST_DEVICE_MS10;
                                                        break;
                                                    case MS20DataModel.MODULEINFO_PRODUCT_NUMBER:
                                                        deviceCommParams.deviceName = Constant.CONST_DEVICE_MS20;
                                                        break;
                                                    default:
                                                        deviceCommParams.deviceName = Constant.CONST_DEVICE_UNKLNOWN;
                                                        break;
                                                }
                                            }
                                            else if (msProductSeries == MEC10DataModel.MODULEINFO_PRODUCT_SERIES)
                                            {
                                                switch (msProductType)
                                                {
                                                    case MEC10DataModel.MODULEINFO_PRODUCT_NUMBER:
                                                        deviceCommParams.deviceName = Constant.CONST_DEVICE_MEC10;
                                                        break;
                                                    case MEC20DataModel.MODULEINFO_PRODUCT_NUMBER:
                                                        deviceCommParams.deviceName = Constant.CONST_DEVICE_MEC20;
                                                        break;
                                                    default:
                                                        deviceCommParams.deviceName = Constant.CONST_DEVICE_UNKLNOWN;
                                                        break;
                                                }
                                            }
                                            else if (msProductSeries == Flex2100DataModel.MODULEINFO_PRODUCT_SERIES)
                                            {
                                                switch (msProductType)
                                                {
                                                    case Flex2100DataModel.MODULEINFO_PRODUCT_NUMBER:
                                                        deviceCommParams.deviceName = Constant.CONST_DEVICE_ALS10;
                                                        break;
                                                    default:
                                                        deviceCommParams.deviceName = Constant.CONST_DEVICE_UNKLNOWN;
                                                        break;
                                                }
                                            }
                                            else if (msProductSeries == MT10NOECDataModel.MODULEINFO_PRODUCT_SERIES)
                                            {
                                                switch (msProductType)
                                                {
                                                    case MT10NOECDataModel.MODULEINFO_PRODUCT_NUMBER:
                                                        deviceCommParams.deviceName = Constant.CONST_DEVICE_MT10NOEC;
                                                        break;
                                                    default:
                                                        deviceCommParams.deviceName = Constant.CONST_DEVICE_UNKLNOWN;
                                                        break;
                                                }
                                            }
                                            else if (msProductSeries == MT10DataModel.MODULEINFO_PRODUCT_SERIES)
                                            {
                                                switch (msProductType)
                                                {
                                                    case MT10DataModel.MODULEINFO_PRODUCT_NUMBER:
                                                        deviceCommParams.deviceName = Constant.CONST_DEVICE_MT10;
                                                        break;
                                                    default:
                                                        deviceCommParams.deviceName = Constant.CONST_DEVICE_UNKLNOWN;
                                                        break;
                                                }
                                            }
                                            else if (msProductSeries == DigiTHPDataModel.MODULEINFO_PRODUCT_SERIES)
                                            {
                                                switch (msProductType)
                                                {
                                                    case DigiTHPDataModel.MODULEINFO_PRODUCT_NUMBER:
                                                        deviceCommParams.deviceName = Constant.CONST_DEVICE_DIGITHP;
                                                        break;
                                                    default:
                                                        deviceCommParams.deviceName = Constant.CONST_DEVICE_UNKLNOWN;
                                                        break;
                                                }
                                            }
                                            else if (msProductSeries == LWS10DataModel.MODULEINFO_PRODUCT_SERIES)
                                            {
                                                switch (msProductType)
                                                {
                                                    case LWS10DataModel.MODULEINFO_PRODUCT_NUMBER:
                                                        deviceCommParams.deviceName = Constant.CONST_DEVICE_LWS10;
                                                        break;
                                                    default:
                                                        deviceCommParams.deviceName = Constant.CONST_DEVICE_UNKLNOWN;
                                                        break;
                                                }
                                            }
                                            else if (msProductSeries == CD10DataModel.MODULEINFO_PRODUCT_SERIES)
                                            {
                                                switch (msProductType)
                                                {
                                                    case CD10DataModel.MODULEINFO_PRODUCT_NUMBER:
                                                        deviceCommParams.deviceName = Constant.CONST_DEVICE_CD10;
                                                        break;
                                                    default:
                                                        deviceCommParams.deviceName = Constant.CONST_DEVICE_UNKLNOWN;
                                                        break;
                                                }
                                            }
                                            else if (msProductSeries == DigiTHDataModel.MODULEINFO_PRODUCT_SERIES)
                                            {
                                                switch (msProductType)
                                                {
                                                    case DigiTHDataModel.MODULEINFO_PRODUCT_NUMBER:
                                                        deviceCommParams.deviceName = Constant.CONST_DEVICE_DIGITH;
                                                        break;
                                                    default:
                                                        deviceCommParams.deviceName = Constant.CONST_DEVICE_UNKLNOWN;
                                                        break;
                                                }
                                            }
                                            else if (msProductSeries == DAISY10DataModel.MODULEINFO_PRODUCT_SERIES)
                                            {
                                                switch (msProductType)
                                                {
                                                    case DAISY10DataModel.MODULEINFO_PRODUCT_NUMBER:
                                                        deviceCommParams.deviceName = Constant.CONST_DEVICE_DAISY10;
                                                        break;
                                                    default:
                                                        deviceCommParams.deviceName = Constant.CONST_DEVICE_UNKLNOWN;
                                                        break;
                                                }
                                            }
                                            else if (msProductSeries == PH10DataModel.MODULEINFO_PRODUCT_SERIES)
                                            {
                                                switch (msProductType)
                                                {
                                                    case PH10DataModel.MODULEINFO_PRODUCT_NUMBER:
                                                        deviceCommParams.deviceName = Constant.CONST_DEVICE_PH10;
                                                        break;
                                                    default:
                                                        deviceCommParams.deviceName = Constant.CONST_DEVICE_UNKLNOWN;
                                                        break;
                                                }
                                            }
                                            else if (msProductSeries == SR10DataModel.MODULEINFO_PRODUCT_SERIES)
                                            {
                                                switch (msProductType)
                                                {
                                                    case SR10DataModel.MODULEINFO_PRODUCT_NUMBER:
                                                        deviceCommParams.deviceName = Constant.CONST_DEVICE_SR10;
                                                        break;
                                                    default:
                                                        deviceCommParams.deviceName = Constant.CONST_DEVICE_UNKLNOWN;
                                                        break;
                                                }
                                            }
                                            else if (msProductSeries == ORP10DataModel.MODULEINFO_PRODUCT_SERIES)
                                            {
                                                switch (msProductType)
                                                {
                                                    case ORP10DataModel.MODULEINFO_PRODUCT_NUMBER:
                                                        deviceCommParams.deviceName = Constant.CONST_DEVICE_ORP10;
                                                        break;
                                                    default:
                                                        deviceCommParams.deviceName = Constant.CONST_DEVICE_UNKLNOWN;
                                                        break;
                                                }
                                            }
                                            else
                                            {
                                                deviceCommParams.deviceName = Constant.CONST_DEVICE_UNKLNOWN;
                                            }
                                            // Invoke runs AddDevices on the UI thread and blocks
                                            // this worker until the node is added, so nodes appear
                                            // in the order devices are found. An exception thrown
                                            // by AddDevices comes back here and is swallowed by
                                            // the catch, like a failed read.
                                            Invoke(new AddDevicesDelegate(this.AddDevices), new object[] { deviceCommParams });
                                        }
                                        catch (Exception)
                                        {
                                            //忽略错误
                                        }
                                        // Any failure inside the try, such as a timeout, a Modbus
                                        // error or a short reply, counts as no device here. The
                                        // port is closed in both cases before moving on.
                                        port1.Close();
                                        curCount++;
                                        // With 40 probes in total, the 10th gives 100*10/40 = 25.
                                        // The int cast truncates, so 1 of 3 gives 33.
                                        progress = (int)(100.0 * ((float)curCount / (float)totalCount));
                                        bkWorker.ReportProgress(progress++);
                                        System.Threading.Thread.Sleep(1);
                                        //是否取消线程
                                        if (bkWorker.CancellationPending)
                                        {
                                            // Cancellation is checked once per probe, after the
                                            // port is closed. A cancel request therefore waits for
                                            // the current read and its retries, and leaves no port
                                            // open.
                                            return -1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Reached once every combination has been tried.
            return -1;
        }
        #endregion

        #region Add TreeNode
        /// <summary>
        /// Has the same signature as AddDevices, so the worker can pass AddDevices to Invoke.
        /// </summary>
        private delegate void AddDevicesDelegate(DeviceCommParams deviceCommParams);
        /// <summary>
        /// Each tab gets its control once, at load. StopComm and the double-click handler later
        /// find these controls by walking each tab's Controls.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            UCMS10 ucMS10 = new UCMS10();
            this.tabPageMS10.Controls.Add(ucMS10);
            UCMEC10 ucMEC10 = new UCMEC10();
            this.tabPageMEC10.Controls.Add(ucMEC10);

            //添加串口结点
            TreeNode root = new TreeNode();
            // Only the ports found at load time get a node. A device found on a port with no node
            // here gets a port node added when it is found.
            root.Text = "本机串口";
            this.treeViewDevices.Nodes.Add(root);

            // Each name returned becomes a direct child of the root. RemoveAllDevices clears
            // device nodes at exactly that depth, one level below the root.
            foreach (string portName in UsartUtils.GetAvaiablePorts())
            {
                root.Nodes.Add(portName);
            }
            this.treeViewDevices.ExpandAll();
        }
        /// <summary>
        /// Depth-first search that starts with tnParent itself and compares Text exactly. It
        /// returns the first match in pre-order, or null when tnParent is null or nothing matches.
        /// </summary>
        private TreeNode FindTreeNode(string portName, TreeNode tnParent)
        {
            if (tnParent == null)
            {
                return null;
            }
            if (tnParent.Text == portName)
            {
                return tnParent;
            }
            TreeNode temp = null;
            foreach (TreeNode tn in tnParent.Nodes)
            {
                temp = FindTreeNode(portName, tn);
                if (temp != null)
                {
                    break;
                }
            }
            return temp;
        }
        /// <summary>
        /// Files a found device under the node whose text equals its port name. Every top-level
        /// node is searched, and the first hit is used.
        /// </summary>
        private void AddDevices(DeviceCommParams deviceCommParams)
        {
            string parentNodeName = deviceCommParams.commPort;
            TreeNode targetNode = null;
            TreeNodeCollection tc = this.treeViewDevices.Nodes;
            foreach (TreeNode tn in tc)
            {
                TreeNode temp = FindTreeNode(parentNodeName, tn);
                if (temp != null)
                {
                    targetNode = temp;
                    break;
                }
            }
            // A device on a port missing from the tree gets a new port node under Nodes[0], the
            // root made in FormMain_Load, which must already have run.
            if (targetNode == null)
            {
                targetNode = this.treeViewDevices.Nodes[0].Nodes.Add(parentNodeName);
            }
            // Each answering combination adds its own node, with no check for an existing one. A
            // device that answers under more than one setting is listed once per setting.
            TreeNode curNode = new TreeNode();
            curNode.Text = string.Format("{0}--{1}", deviceCommParams.deviceName, GetCommParams(deviceCommParams));
            // The Tag carries the settings to treeViewDevices_MouseDoubleClick; root and port
            // nodes have no Tag.
            curNode.Tag = deviceCommParams;
            targetNode.Nodes.Add(curNode);
            this.treeViewDevices.ExpandAll();
        }
        /// <summary>
        /// Turns the stored numeric settings back into display names. It scans each Constant list
        /// in order (baud rate, protocol, data bits, parity, stop bits) for the entry whose value
        /// matches.
        /// </summary>
        private string GetCommParams(DeviceCommParams deviceCommParams)
        {
            // The cast keeps the low 8 bits, so address 300 would show as 44. Addresses from 0 to
            // 255 show unchanged.
            byte modbusAddress = (byte)deviceCommParams.modbusAddress;
            string portName = deviceCommParams.commPort;
            DataItem dataItem = null;
            int i;
            for (i = 0; i < Constant.commBaudrate.Count; i++)
            {
                dataItem = (DataItem)Constant.commBaudrate[i];
                if (dataItem.value == deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            string baudrate = dataItem.name;
            for (i = 0; i < Constant.commProtocol.Count; i++)
            {
                dataItem = (DataItem)Constant.commProtocol[i];
                if (dataItem.value == deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            string protocol = dataItem.name;
            for (i = 0; i < Constant.commDatabits.Count; i++)
            {
                dataItem = (DataItem)Constant.commDatabits[i];
                if (dataItem.value == deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            string bits = dataItem.name;
            for (i = 0; i < Constant.commParity.Count; i++)
            {
                dataItem = (DataItem)Constant.commParity[i];
                // Parity and StopBits are enums, so they are compared as ints against the list
                // values.
                if (dataItem.value == (int)deviceCommParams.commParity)
                {
                    break;
                }
            }
            string parity = dataItem.name;
            for (i = 0; i < Constant.commStopbits.Count; i++)
            {
                dataItem = (DataItem)Constant.commStopbits[i];
                if (dataItem.value == (int)deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            string stopbits = dataItem.name;
            // Address 5 on COM3, for example, gives "设备地址:5 协议:" and the protocol name, then
            // "COM3,", the baud-rate name, the data-bits name with "数据位", the parity name and the
            // stop-bits name with "停止位".
            string param = string.Format("设备地址:{0} 协议:{1} {2},{3},{4}数据位,{5},{6}停止位",
                modbusAddress, protocol, portName, baudrate, bits, parity, stopbits);
            return param;
        }
        #endregion

        #region Search Devices
        /// <summary>
        /// Runs a whole search from the UI thread: confirm, stop the tabs, clear device nodes, ask
        /// for settings, then run the worker behind a modal progress form.
        /// </summary>
        private void toolStripButtonSearchDevices_Click(object sender, EventArgs e)
        {
            // Only one search runs at a time, because a BackgroundWorker cannot be started again
            // while IsBusy.
            if (this.bkWorker.IsBusy)
            {
                MessageBox.Show("搜索仍在进行，请稍后再试");
                return;
            }
            DialogResult dialogResult = MessageBox.Show("此操作将停止当前所有通信，确认?", "操作确认", MessageBoxButtons.OKCancel);
            if (dialogResult == DialogResult.OK)
            {
                // The tab controls stop their communication before the search starts opening ports
                // itself.
                this.StopComm();
            }
            else
            {
                return;
            }
            // Device nodes are cleared before the settings dialog opens, so cancelling that dialog
            // still leaves the tree without devices.
            this.RemoveAllDevices();
            FormDeviceSearchParams formDeviceSearchParams = new FormDeviceSearchParams();
            if (DialogResult.OK == formDeviceSearchParams.ShowDialog())
            {
                //创建通知进度条窗体对象
                this.deviceSearchParams = formDeviceSearchParams.deviceSearchParams;
                // deviceSearchParams is stored just above, before the worker starts, because
                // ProcessProgress reads it on the worker thread. notifyForm must also exist before
                // RunWorkerAsync, because progress reports and CompleteWork use it.
                this.notifyForm = new FormProgress();
                //设置启动位置
                this.notifyForm.StartPosition = FormStartPosition.CenterParent;
                // Repeats the setting made in the constructor.
                this.bkWorker.WorkerReportsProgress = true;
                //开始操作
                this.bkWorker.RunWorkerAsync();
                //打开通知进度条窗体对象
                this.notifyForm.ShowDialog();
                //用户单击了“取消”按钮则调用此此方法取消操作
                this.bkWorker.CancelAsync();
            }
            // Runs once ShowDialog has returned and CancelAsync has been requested; if the worker
            // is still running, it stops at its next per-probe check.
            this.treeViewDevices.ExpandAll();
        }
        /// <summary>
        /// Replaced by the search button before each run. ProcessProgress reads its fields once, at
        /// the start of the run.
        /// </summary>
        private DeviceSearchParams deviceSearchParams;
        /// <summary>
        /// A new progress form is made for each search, and CompleteWork closes it.
        /// </summary>
        private FormProgress notifyForm;
        /// <summary>
        /// Removes the device nodes under every port node (the children of the root), and keeps
        /// those port nodes themselves, whatever the port names look like.
        /// </summary>
        private void RemoveAllDevices()
        {
            TreeNodeCollection tc = this.treeViewDevices.Nodes;
            foreach (TreeNode tn in tc)
            {
                foreach (TreeNode portNode in tn.Nodes)
                {
                    portNode.Nodes.Clear();
                }
            }
            this.treeViewDevices.ExpandAll();
        }
        /// <summary>
        /// Calls Stop on each control placed directly on a tab page that implements
        /// ICommController; controls nested deeper are not searched.
        /// </summary>
        private void StopComm()
        {
            foreach (Control c in this.tabControlDevices.TabPages)
            {
                // TabPages holds only TabPage objects, so this cast does not give null.
                TabPage tabPage = c as TabPage;
                foreach (Control cc in tabPage.Controls)
                {
                    if (cc is ICommController)
                    {
                        ICommController iCommController = cc as ICommController;
                        iCommController.Stop();
                    }
                }
            }
        }
        #endregion

        #region Tree View Double Clicked
        /// <summary>
        /// Only device nodes carry a DeviceCommParams in Tag, so double-clicking the root or a port
        /// node does nothing. Only MS10 and MEC10 have tabs; any other device name leaves the tabs
        /// unchanged.
        /// </summary>
        private void treeViewDevices_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            TreeNode selectedNode = this.treeViewDevices.SelectedNode;
            if (selectedNode != null)
            {
                DeviceCommParams deviceCommParams = (DeviceCommParams)selectedNode.Tag;
                if (deviceCommParams != null)
                {
                    if (deviceCommParams.deviceName.Equals(Constant.CONST_DEVICE_MS10))
                    {
                        this.tabControlDevices.SelectedTab = tabPageMS10;
                        foreach (Control c in tabPageMS10.Controls)
                        {
                            if (c is UCMS10)
                            {
                                UCMS10 ucMS10 = (UCMS10)c;
                                // Setting this property is how the chosen device's settings reach
                                // the MS10 control.
                                ucMS10.DeviceCommParams = deviceCommParams;
                            }
                        }
                    }
                    if (deviceCommParams.deviceName.Equals(Constant.CONST_DEVICE_MEC10))
                    {
                        this.tabControlDevices.SelectedTab = tabPageMEC10;
                        foreach (Control c in tabPageMEC10.Controls)
                        {
                            if (c is UCMEC10)
                            {
                                UCMEC10 ucMEC10 = (UCMEC10)c;
                                // Setting this property is how the chosen device's settings reach
                                // the MEC10 control.
                                ucMEC10.DeviceCommParams = deviceCommParams;
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Closing and Toolbar
        /// <summary>
        /// Stops tab communication on every close, without the confirmation that the exit button
        /// asks for.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.StopComm();
        }
        private void toolStripButtonExit_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = MessageBox.Show("此操作将停止当前所有通信，确认?", "操作确认", MessageBoxButtons.OKCancel);
            if (dialogResult == DialogResult.OK)
            {
                this.StopComm();
            }
            else
            {
                return;
            }
            // Ends the process with code 0, after the tab controls have been stopped.
            Environment.Exit(0);
        }
        private void toolStripButtonAboutUs_Click(object sender, EventArgs e)
        {
            // Shows a new modal about form on each click.
            FormAboutUs formAboutUs = new FormAboutUs();
            formAboutUs.ShowDialog();
        }
        #endregion
    }
    #endregion

}
