/*
 * Probes serial ports for Modbus devices and lets the user open a panel for one that answers. The
 * Search button stops all communication, clears earlier results and asks for search parameters.
 * SearchDevices stores them in deviceSearchParams, starts bkWorker and blocks in the modal
 * FormProgress. On the worker, ProcessProgress tries each settings combination, names a reply by
 * matching its first two registers against deviceModels, and adds a tree node through Invoke,
 * while progress and completion events update and then close the dialog. A double-click on a
 * device node looks its model up by name, selects the panel's tab and hands over the node's
 * settings.
 */
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.GUI.ALS10;
using Com.DrasaRen.SensorOneSet.GUI.ALS20;
using Com.DrasaRen.SensorOneSet.GUI.CD10;
using Com.DrasaRen.SensorOneSet.GUI.DAISY10;
using Com.DrasaRen.SensorOneSet.GUI.DAISY20;
using Com.DrasaRen.SensorOneSet.GUI.DigiGasCD;
using Com.DrasaRen.SensorOneSet.GUI.DigiGasCDF;
using Com.DrasaRen.SensorOneSet.GUI.DigiGasOX;
using Com.DrasaRen.SensorOneSet.GUI.DigiGasVNI;
using Com.DrasaRen.SensorOneSet.GUI.DigiGasVOC;
using Com.DrasaRen.SensorOneSet.GUI.DigiLL;
using Com.DrasaRen.SensorOneSet.GUI.DigiLTN;
using Com.DrasaRen.SensorOneSet.GUI.DigiPH;
using Com.DrasaRen.SensorOneSet.GUI.DigiTEMP;
using Com.DrasaRen.SensorOneSet.GUI.DigiTH;
using Com.DrasaRen.SensorOneSet.GUI.DigiTHP;
using Com.DrasaRen.SensorOneSet.GUI.DigiTHPGen2;
using Com.DrasaRen.SensorOneSet.GUI.DigiTS;
using Com.DrasaRen.SensorOneSet.GUI.ECTDS10;
using Com.DrasaRen.SensorOneSet.GUI.Flex1000TH;
using Com.DrasaRen.SensorOneSet.GUI.Flex1000THP;
using Com.DrasaRen.SensorOneSet.GUI.LWS10;
using Com.DrasaRen.SensorOneSet.GUI.MEC10;
using Com.DrasaRen.SensorOneSet.GUI.MEC20;
using Com.DrasaRen.SensorOneSet.GUI.MS10;
using Com.DrasaRen.SensorOneSet.GUI.MS20;
using Com.DrasaRen.SensorOneSet.GUI.MT10RA;
using Com.DrasaRen.SensorOneSet.GUI.MT10RB;
using Com.DrasaRen.SensorOneSet.GUI.ORP10;
using Com.DrasaRen.SensorOneSet.GUI.PH10;
using Com.DrasaRen.SensorOneSet.GUI.PHORP10;
using Com.DrasaRen.SensorOneSet.GUI.PYR20;
using Com.DrasaRen.SensorOneSet.GUI.SIS10;
using Com.DrasaRen.SensorOneSet.GUI.SlabSense;
using Com.DrasaRen.SensorOneSet.GUI.WPS21;
using Com.DrasaRen.SensorOneSet.Properties;
using Com.DrasaRen.SensorOneSet.Utils;
using Modbus.Device;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

namespace Com.DrasaRen.SensorOneSet.GUI
{
    /// <summary>
    /// Main window: searches the serial ports for devices, lists them in a tree under their port
    /// and holds one tab per device panel. Double-clicking a found device selects its panel and
    /// hands it the device's link settings.
    /// </summary>
    public partial class FormMain : Form
    {
        /// <summary>
        /// A model the search can name from the first two module-info registers, and its panel
        /// (null for a model without a panel).
        /// </summary>
        private class DeviceModel
        {
            /// <summary>
            /// Series and number are compared with the first two registers a device returns;
            /// deviceName is also the key a double-click uses to find the model again.
            /// </summary>
            public ushort series;
            public ushort number;
            public string deviceName;
            public UserControl panel;
        }

        /// <summary>
        /// Kept in registration order. The search collects every model whose identity matches,
        /// while a double-click takes the first model with the node's name.
        /// </summary>
        private readonly List<DeviceModel> deviceModels = new List<DeviceModel>();
        /// <summary>
        /// Created once and reused for each search; its IsBusy flag keeps a second search from
        /// starting while one runs.
        /// </summary>
        private BackgroundWorker bkWorker = new BackgroundWorker();
        /// <summary>
        /// Written by SearchDevices just before RunWorkerAsync and read by ProcessProgress on the
        /// worker thread.
        /// </summary>
        private DeviceSearchParams deviceSearchParams;
        /// <summary>
        /// Replaced with a new dialog for each search; the progress and completion handlers reach
        /// it through this field.
        /// </summary>
        private FormProgress notifyForm;
        /// <summary>
        /// Read once when the form is built, so the toolbar texts, prompts and tree root keep that
        /// language until the form is created again.
        /// </summary>
        private readonly bool zh = Settings.Default.LANGUAGE_IDX == (int)Settings.LANGUAGE.LANG_ZHCN;

        public FormMain()
        {
            InitializeComponent();
            this.toolStripButtonSearchDevices.Text = zh ? "搜索设备" : "Search devices";
            this.toolStripButtonExit.Text = zh ? "退出系统" : "Exit";
            this.toolStripButtonAboutUs.Text = zh ? "关于系统" : "About";
            // ReportProgress throws unless WorkerReportsProgress is set, and CancelAsync throws
            // unless WorkerSupportsCancellation is set; each search uses both.
            this.bkWorker.WorkerReportsProgress = true;
            this.bkWorker.WorkerSupportsCancellation = true;
            // Because the worker is started from the UI thread, ProgressChanged and
            // RunWorkerCompleted run on the UI thread and may touch the dialog directly, while
            // DoWork runs on a pool thread.
            this.bkWorker.DoWork += this.DoWork;
            this.bkWorker.ProgressChanged += this.ProgessChanged;
            this.bkWorker.RunWorkerCompleted += this.CompleteWork;
        }

        /// <summary>
        /// Registers a model; its panel, when it has one, gets a tab of its own once.
        /// </summary>
        private void AddDeviceModel(ushort series, ushort number, string deviceName, UserControl panel)
        {
            DeviceModel deviceModel = new DeviceModel();
            deviceModel.series = series;
            deviceModel.number = number;
            deviceModel.deviceName = deviceName;
            deviceModel.panel = panel;
            deviceModels.Add(deviceModel);
            // A panel already placed in a tab is not added again, so a model that reuses another
            // model's panel shares its tab instead of getting a second one. A null panel gets no
            // tab.
            if (panel != null && panel.Parent == null)
            {
                // The tab is titled with the name of the first model registered for that panel.
                TabPage tabPage = new TabPage(deviceName);
                tabPage.AutoScroll = true;
                tabPage.Controls.Add(panel);
                this.tabControlDevices.TabPages.Add(tabPage);
            }
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            // Tabs appear in the order of these calls.
            AddDeviceModel(ALS10DataModel.MODULEINFO_PRODUCT_SERIES, ALS10DataModel.MODULEINFO_PRODUCT_NUMBER, Constant.CONST_DEVICE_ALS10, new UCALS10());
            AddDeviceModel(ALS20DataModel.MODULEINFO_PRODUCT_SERIES, ALS20DataModel.MODULEINFO_PRODUCT_NUMBER, Constant.CONST_DEVICE_ALS20, new UCALS20());
            AddDeviceModel(DAISY10DataModel.MODULEINFO_PRODUCT_SERIES, DAISY10DataModel.MODULEINFO_PRODUCT_NUMBER, Constant.CONST_DEVICE_DAISY10, new UCDAISY10());
            AddDeviceModel(DAISY20DataModel.MODULEINFO_PRODUCT_SERIES, DAISY20DataModel.MODULEINFO_PRODUCT_NUMBER, Constant.CONST_DEVICE_DAISY20, new UCDAISY20());
            AddDeviceModel(DigiGasCDDataModel.MODULEINFO_PRODUCT_SERIES, DigiGasCDDataModel.MODULEINFO_PRODUCT_NUMBER, Constant.CONST_DEVICE_DIGIGASCD, new UCDigiGasCD());
            AddDeviceModel(DigiGasCDFDataModel.MODULEINFO_PRODUCT_SERIES, DigiGasCDFDataModel.MODULEINFO_PRODUCT_NUMBER, Constant.CONST_DEVICE_DIGIGASCDF, new UCDigiGasCDF());
            AddDeviceModel(DigiGasOXDataModel.MODULEINFO_PRODUCT_SERIES, DigiGasOXDataModel.MODULEINFO_PRODUCT_NUMBER, Constant.CONST_DEVICE_DIGIGASOX, new UCDigiGasOX());
            AddDeviceModel(DigiGasVNIDataModel.MODULEINFO_PRODUCT_SERIES, DigiGasVNIDataModel.MODULEINFO_PRODUCT_NUMBER, Constant.CONST_DEVICE_DIGIGASVNI, new UCDigiGasVNI());
            AddDeviceModel(DigiGasVOCDataModel.MODULEINFO_PRODUCT_SERIES, DigiGasVOCDataModel.MODULEINFO_PRODUCT_NUMBER, Constant.CONST_DEVICE_DIGIGASVOC, new UCDigiGasVOC());
            AddDeviceModel(DigiLLDataModel.MODULEINFO_PRODUCT_SERIES, DigiLLDataModel.MODULEINFO_PRODUCT_NUMBER, Constant.CONST_DEVICE_DIGIWL, new UCDigiLL());
            AddDeviceModel(DigiLTNDataModel.MODULEINFO_PRODUCT_SERIES, DigiLTNDataModel.MODULEINFO_PRODUCT_NUMBER, Constant.CONST_DEVICE_DIGILTN, new UCDigiLTN());
            // One panel instance serves both the pH and ORP identities. The first call creates its
            // tab and the second only records the extra identity, so a double-click on either
            // device name selects the same tab.
            UCDigiPH ucDigiPH = new UCDigiPH();
            AddDeviceModel(DigiPHDataModel.MODULEINFO_PRODUCT_SERIES_PH, DigiPHDataModel.MODULEINFO_PRODUCT_NUMBER_PH, Constant.CONST_DEVICE_DIGIPH, ucDigiPH);
            AddDeviceModel(DigiPHDataModel.MODULEINFO_PRODUCT_SERIES_ORP, DigiPHDataModel.MODULEINFO_PRODUCT_NUMBER_ORP, Constant.CONST_DEVICE_DIGIORP, ucDigiPH);
            AddDeviceModel(DigiTEMPDataModel.MODULEINFO_PRODUCT_SERIES, DigiTEMPDataModel.MODULEINFO_PRODUCT_NUMBER, Constant.CONST_DEVICE_DIGITEMP, new UCDigiTEMP());
            AddDeviceModel(DigiTHPDataModel.MODULEINFO_PRODUCT_SERIES, DigiTHPDataModel.MODULEINFO_PRODUCT_NUMBER, Constant.CONST_DEVICE_DIGITHP, new UCDigiTHP());
            AddDeviceModel(DigiTHPGen2DataModel.MODULEINFO_PRODUCT_SERIES, DigiTHPGen2DataModel.MODULEINFO_PRODUCT_NUMBER, Constant.CONST_DEVICE_DIGITHPGen2, new UCDigiTHPGen2());
            AddDeviceModel(Flex1000THDataModel.MODULEINFO_PRODUCT_SERIES, Flex1000THDataModel.MODULEINFO_PRODUCT_NUMBER, Constant.CONST_DEVICE_FLEX1000TH, new UCFlex1000TH());
            AddDeviceModel(Flex1000THPDataModel.MODULEINFO_PRODUCT_SERIES, Flex1000THPDataModel.MODULEINFO_PRODUCT_NUMBER, Constant.CONST_DEVICE_FLEX1000THP, new UCFlex1000THP());
            AddDeviceModel(LWS10DataModel.MODULEINFO_PRODUCT_SERIES, LWS10DataModel.MODULEINFO_PRODUCT_NUMBER, Constant.CONST_DEVICE_LWS10, new UCLWS10());
            AddDeviceModel(MEC10DataModel.MODULEINFO_PRODUCT_SERIES, MEC10DataModel.MODULEINFO_PRODUCT_NUMBER, Constant.CONST_DEVICE_MEC10, new UCMEC10());
            AddDeviceModel(MEC20DataModel.MODULEINFO_PRODUCT_SERIES, MEC20DataModel.MODULEINFO_PRODUCT_NUMBER, Constant.CONST_DEVICE_MEC20, new UCMEC20());
            AddDeviceModel(MS20DataModel.MODULEINFO_PRODUCT_SERIES, MS20DataModel.MODULEINFO_PRODUCT_NUMBER, Constant.CONST_DEVICE_MS20, new UCMS20());
            AddDeviceModel(MT10RADataModel.MODULEINFO_PRODUCT_SERIES, MT10RADataModel.MODULEINFO_PRODUCT_NUMBER, Constant.CONST_DEVICE_MT10RA, new UCMT10RA());
            AddDeviceModel(ORP10DataModel.MODULEINFO_PRODUCT_SERIES, ORP10DataModel.MODULEINFO_PRODUCT_NUMBER, Constant.CONST_DEVICE_ORP10, new UCORP10());
            AddDeviceModel(PH10DataModel.MODULEINFO_PRODUCT_SERIES, PH10DataModel.MODULEINFO_PRODUCT_NUMBER, Constant.CONST_DEVICE_PH10, new UCPH10());
            AddDeviceModel(PHORP10DataModel.MODULEINFO_PRODUCT_SERIES, PHORP10DataModel.MODULEINFO_PRODUCT_NUMBER, Constant.CONST_DEVICE_PHORP10, new UCPHORP10());
            AddDeviceModel(PYR20DataModel.MODULEINFO_PRODUCT_SERIES, PYR20DataModel.MODULEINFO_PRODUCT_NUMBER, Constant.CONST_DEVICE_SR10, new UCSR10());
            AddDeviceModel(SIS10DataModel.MODULEINFO_PRODUCT_SERIES, SIS10DataModel.MODULEINFO_PRODUCT_NUMBER, Constant.CONST_DEVICE_SIS10, new UCSIS10());
            AddDeviceModel(SlabSenseDataModel.MODULEINFO_PRODUCT_SERIES, SlabSenseDataModel.MODULEINFO_PRODUCT_NUMBER, Constant.CONST_DEVICE_SlabSense, new UCSlabSense());
            AddDeviceModel(WPS21DataModel.MODULEINFO_PRODUCT_SERIES, WPS21DataModel.MODULEINFO_PRODUCT_NUMBER, Constant.CONST_DEVICE_WPS21, new UCWPS21());
            // Models without a panel: the search names them, a double-click opens nothing.
            AddDeviceModel(CD10DataModel.MODULEINFO_PRODUCT_SERIES, CD10DataModel.MODULEINFO_PRODUCT_NUMBER, Constant.CONST_DEVICE_CD10, null);
            AddDeviceModel(DigiTHDataModel.MODULEINFO_PRODUCT_SERIES, DigiTHDataModel.MODULEINFO_PRODUCT_NUMBER, Constant.CONST_DEVICE_DIGITH, null);
            AddDeviceModel(DigiTSDataModel.MODULEINFO_PRODUCT_SERIES, DigiTSDataModel.MODULEINFO_PRODUCT_NUMBER, Constant.CONST_DEVICE_DIGITS, null);
            AddDeviceModel(ECTDS10DataModel.MODULEINFO_PRODUCT_SERIES, ECTDS10DataModel.MODULEINFO_PRODUCT_NUMBER, Constant.CONST_DEVICE_ECTDS10, null);
            AddDeviceModel(MS10DataModel.MODULEINFO_PRODUCT_SERIES, MS10DataModel.MODULEINFO_PRODUCT_NUMBER, Constant.CONST_DEVICE_MS10, null);
            AddDeviceModel(MT10RBDataModel.MODULEINFO_PRODUCT_SERIES, MT10RBDataModel.MODULEINFO_PRODUCT_NUMBER, Constant.CONST_DEVICE_MT10RB, null);

            TreeNode root = new TreeNode();
            root.Text = zh ? "本机串口" : "Local serial ports";
            this.treeViewDevices.Nodes.Add(root);
            // Ports present at load get nodes up front; a port first seen during a search gets its
            // node from AddDevices.
            foreach (string portName in UsartUtils.GetAvaiablePorts())
            {
                root.Nodes.Add(portName);
            }
            this.treeViewDevices.ExpandAll();
        }

        #region Search Devices
        private void toolStripButtonSearchDevices_Click(object sender, EventArgs e)
        {
            // Checked before the confirmation, so a running search returns here before
            // communication is stopped or the tree is cleared.
            if (this.bkWorker.IsBusy)
            {
                MessageBox.Show(zh ? "搜索仍在进行，请稍后再试" : "A search is still running. Please try again later.");
                return;
            }
            if (MessageBox.Show(zh ? "此操作将停止当前所有通信，确认?" : "This stops all communication. Continue?",
                Resources.DLG_TITLE_CONFIRM, MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }
            // Communication stops and old results are removed before the parameters dialog opens,
            // so cancelling that dialog still leaves communication stopped and the tree without
            // devices.
            CommPortManager.GetInstance().StopAllCommController();
            this.RemoveAllDevices();
            FormDeviceSearchParams formDeviceSearchParams = new FormDeviceSearchParams();
            if (DialogResult.OK == formDeviceSearchParams.ShowDialog())
            {
                this.SearchDevices(formDeviceSearchParams.deviceSearchParams);
            }
        }

        /// <summary>
        /// Runs the search on the worker while the progress dialog shows; closing that dialog
        /// cancels the search.
        /// </summary>
        internal void SearchDevices(DeviceSearchParams searchParams)
        {
            this.deviceSearchParams = searchParams;
            // A fresh dialog is made each time, since the previous one was closed.
            this.notifyForm = new FormProgress();
            this.notifyForm.StartPosition = FormStartPosition.CenterParent;
            // RunWorkerAsync comes before ShowDialog because ShowDialog blocks here until the
            // dialog closes. While it is open, its message loop still delivers the progress
            // reports and the Invoke calls that add nodes.
            this.bkWorker.RunWorkerAsync();
            this.notifyForm.ShowDialog();
            // The dialog closes either from CompleteWork after the last probe or from the user's
            // Cancel. Only in the second case is the worker still running, and this request makes
            // it stop after its current probe.
            this.bkWorker.CancelAsync();
            this.treeViewDevices.ExpandAll();
        }

        public void DoWork(Object sender, DoWorkEventArgs e)
        {
            // The return value of ProcessProgress becomes the worker's result: 0 after every probe
            // has run, or -1 after a cancel.
            e.Result = this.ProcessProgress(this.bkWorker, e);
        }

        public void ProgessChanged(Object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread; the bar and the text show the same whole percentage.
            this.notifyForm.SetNotifyInfo(e.ProgressPercentage, (zh ? "处理进度:" : "Progress: ") + Convert.ToString(e.ProgressPercentage) + "%");
        }

        public void CompleteWork(Object sender, RunWorkerCompletedEventArgs e)
        {
            // Closing the dialog ends ShowDialog in SearchDevices, which then continues from
            // there.
            this.notifyForm.Close();
        }

        /// <summary>
        /// Probes every combination of port, address (both ends included), protocol, baud rate,
        /// data bits, stop bits and parity by reading the four module-info registers at 0x0210,
        /// and adds each device that answers to the tree.
        /// </summary>
        private int ProcessProgress(Object sender, DoWorkEventArgs e)
        {
            DeviceSearchParams p = deviceSearchParams;
            // Number of probes, used for progress. Example: 2 ports, addresses 1 to 5, two baud
            // rates and one of each other setting give 2 × 5 × 2 = 20 probes, each worth 5%. If a
            // list is empty or the range is reversed, the loops run no probe, so the division
            // below is never reached with zero.
            int totalCount = p.commPort.Count * p.commProtocol.Count * p.commDatabits.Count * p.commStopbits.Count
                * p.commParity.Count * p.commBaudrate.Count * (p.modbusAddressTo - p.modbusAddressFrom + 1);
            int curCount = 0;
            // The loop order sets the probe order. For each port, every address is tried with all
            // setting combinations before the next address, and parity varies fastest.
            foreach (DataItem portItem in p.commPort)
            for (int modbusAddress = p.modbusAddressFrom; modbusAddress <= p.modbusAddressTo; modbusAddress++)
            foreach (DataItem protocolItem in p.commProtocol)
            foreach (DataItem baudrateItem in p.commBaudrate)
            foreach (DataItem bitsItem in p.commDatabits)
            foreach (DataItem stopbitsItem in p.commStopbits)
            foreach (DataItem parityItem in p.commParity)
            {
                // A new port object is made per probe with this combination's settings, and it is
                // closed after the probe whether or not the read succeeded.
                SerialPort port1 = new SerialPort();
                port1.PortName = portItem.Name;
                port1.BaudRate = baudrateItem.Value;
                port1.DataBits = bitsItem.Value;
                port1.Parity = (Parity)parityItem.Value;
                port1.StopBits = (StopBits)stopbitsItem.Value;
                // A port that cannot be opened or a device that does not answer drops only this
                // probe.
                try
                {
                    port1.Open();
                    // Every probe uses an RTU master. The protocol item is only recorded in the
                    // result, so each protocol value repeats the same exchange.
                    IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(port1);
                    // Timeout and retry count come from the search parameters, so the time a
                    // silent address holds up the search grows with both.
                    master.Transport.ReadTimeout = p.commTimeout;
                    master.Transport.Retries = p.commRetryCount;
                    // Retries follow each other without a pause.
                    master.Transport.WaitToRetryMilliseconds = 0;
                    // Waits 100 ms after opening the port before the first request.
                    Thread.Sleep(100);
                    // The register address and count come from ALS10DataModel for every probe, so
                    // every model is identified through the same register layout.
                    UInt16[] result = master.ReadHoldingRegisters((byte)modbusAddress, ALS10DataModel.MBR_DEVICE_MODULENAME1, ALS10DataModel.MBR_DEVICE_NAMEVERSION_NUM);

                    // Series and type name the model; two models may share one identity, and
                    // then both are listed.
                    List<string> deviceNames = new List<string>();
                    foreach (DeviceModel deviceModel in deviceModels)
                    {
                        if (deviceModel.series == result[0] && deviceModel.number == result[1] && !deviceNames.Contains(deviceModel.deviceName))
                        {
                            deviceNames.Add(deviceModel.deviceName);
                        }
                    }
                    if (deviceNames.Count == 0)
                    {
                        // A device that answers with an unregistered identity is still listed,
                        // under the unknown name. A double-click on it then finds no model unless
                        // one is registered under that name.
                        deviceNames.Add(Constant.CONST_DEVICE_UNKLNOWN);
                    }
                    foreach (string deviceName in deviceNames)
                    {
                        // One node is made per matched name, each carrying the full settings that
                        // got the answer.
                        DeviceCommParams deviceCommParams = new DeviceCommParams();
                        deviceCommParams.deviceName = deviceName;
                        deviceCommParams.commBaudrate = baudrateItem.Value;
                        deviceCommParams.commPort = portItem.Name;
                        deviceCommParams.commDatabits = bitsItem.Value;
                        deviceCommParams.commParity = (Parity)parityItem.Value;
                        deviceCommParams.commProtocol = protocolItem.Value;
                        deviceCommParams.modbusAddress = modbusAddress;
                        deviceCommParams.commStopbits = (StopBits)stopbitsItem.Value;
                        deviceCommParams.commTimeout = p.commTimeout;
                        deviceCommParams.commRetryCount = p.commRetryCount;
                        // Invoke runs AddDevices on the UI thread, where the tree must be changed,
                        // and blocks the worker until the node exists.
                        Invoke(new Action<DeviceCommParams>(this.AddDevices), new object[] { deviceCommParams });
                    }
                }
                catch (Exception)
                {
                }
                port1.Close();
                // Failed probes are counted too, so progress reaches 100% after the last probe
                // whatever the answers were.
                curCount++;
                bkWorker.ReportProgress((int)(100.0 * curCount / totalCount));
                // Cancellation is seen only between probes, so after Cancel the worker still
                // finishes the current open, wait and read.
                if (bkWorker.CancellationPending)
                {
                    return -1;
                }
            }
            return 0;
        }
        #endregion

        #region Tree
        /// <summary>
        /// Depth-first search by node text, checking the parent itself first. The first match in
        /// tree order wins, and null means no node has that text.
        /// </summary>
        private TreeNode FindTreeNode(string portName, TreeNode tnParent)
        {
            if (tnParent.Text == portName)
            {
                return tnParent;
            }
            foreach (TreeNode tn in tnParent.Nodes)
            {
                TreeNode temp = FindTreeNode(portName, tn);
                if (temp != null)
                {
                    return temp;
                }
            }
            return null;
        }

        private void AddDevices(DeviceCommParams deviceCommParams)
        {
            // Nodes[0] is the root added in FormMain_Load; port nodes sit directly under it.
            TreeNode root = this.treeViewDevices.Nodes[0];
            TreeNode targetNode = FindTreeNode(deviceCommParams.commPort, root);
            if (targetNode == null)
            {
                // A port that was searched but not present at load gets its node here, under the
                // root.
                targetNode = root.Nodes.Add(deviceCommParams.commPort);
            }
            TreeNode curNode = new TreeNode();
            // The node text is the model name, two dashes, then the readable settings; the Tag
            // keeps the settings for the double-click.
            curNode.Text = string.Format("{0}--{1}", deviceCommParams.deviceName, GetCommParams(deviceCommParams));
            curNode.Tag = deviceCommParams;
            targetNode.Nodes.Add(curNode);
            this.treeViewDevices.ExpandAll();
        }

        /// <summary>
        /// Maps a stored setting value back to its display name from a Constant list. A value not
        /// in the list shows as its number, so an unlisted value of 7 displays as "7".
        /// </summary>
        private static string GetName(IList dataItems, int value)
        {
            foreach (DataItem dataItem in dataItems)
            {
                if (dataItem.value == value)
                {
                    return dataItem.name;
                }
            }
            return Convert.ToString(value);
        }

        private string GetCommParams(DeviceCommParams deviceCommParams)
        {
            // The resource format receives, in order, address, protocol, port, baud rate, data
            // bits, parity and stop bits as placeholders 0 to 6.
            return string.Format(Resources.INFO_DEVICE_COMM_INFO,
                deviceCommParams.modbusAddress,
                GetName(Constant.commProtocol, deviceCommParams.commProtocol),
                deviceCommParams.commPort,
                GetName(Constant.commBaudrate, deviceCommParams.commBaudrate),
                GetName(Constant.commDatabits, deviceCommParams.commDatabits),
                GetName(Constant.commParity, (int)deviceCommParams.commParity),
                GetName(Constant.commStopbits, (int)deviceCommParams.commStopbits));
        }

        /// <summary>
        /// Clears the devices found by the last search: every node below a port node.
        /// </summary>
        private void RemoveAllDevices()
        {
            // Port nodes stay, including those added by an earlier search; only their device
            // children are removed.
            foreach (TreeNode portNode in this.treeViewDevices.Nodes[0].Nodes)
            {
                portNode.Nodes.Clear();
            }
        }

        private void treeViewDevices_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            TreeNode selectedNode = this.treeViewDevices.SelectedNode;
            // Root and port nodes carry no Tag, so only device nodes pass this check.
            DeviceCommParams deviceCommParams = selectedNode == null ? null : selectedNode.Tag as DeviceCommParams;
            if (deviceCommParams == null)
            {
                return;
            }
            // The first model with the node's name is taken, so when two models share one name,
            // the earlier registration decides the panel.
            DeviceModel deviceModel = deviceModels.Find(m => m.deviceName == deviceCommParams.deviceName);
            if (deviceModel == null || deviceModel.panel == null)
            {
                MessageBox.Show(zh ? "此设备没有配置页面。" : "This device has no panel.");
                return;
            }
            // Selecting the tab must come first. A tab change runs
            // tabControlDevices_SelectedIndexChanged, which clears GlobalData, so settings
            // assigned before this line would be lost.
            this.tabControlDevices.SelectedTab = (TabPage)deviceModel.panel.Parent;
            // The panels' Start takes the settings from GlobalData; the property shows them.
            GlobalData.SelectedDeviceCommParams = deviceCommParams;
            // Set by reflection, so every panel type needs a public settable property named
            // DeviceCommParams that accepts DeviceCommParams; a panel without one throws here.
            deviceModel.panel.GetType().GetProperty("DeviceCommParams").SetValue(deviceModel.panel, deviceCommParams);
        }

        /// <summary>
        /// Settings handed over by a double-click belong to the panel that was selected then.
        /// </summary>
        private void tabControlDevices_SelectedIndexChanged(object sender, EventArgs e)
        {
            GlobalData.SelectedDeviceCommParams = null;
        }
        #endregion

        #region Closing and Toolbar
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Also runs when the window is closed by means other than the Exit button.
            CommPortManager.GetInstance().StopAllCommController();
        }

        private void toolStripButtonExit_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(zh ? "此操作将停止当前所有通信，确认?" : "This stops all communication. Continue?",
                Resources.DLG_TITLE_CONFIRM, MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }
            CommPortManager.GetInstance().StopAllCommController();
            // Environment.Exit ends the process at once, so the stop call above is what shuts down
            // communication on this path.
            Environment.Exit(0);
        }

        private void toolStripButtonAboutUs_Click(object sender, EventArgs e)
        {
            FormAboutUs formAboutUs = new FormAboutUs();
            formAboutUs.ShowDialog();
        }
        #endregion
    }
}
