namespace Com.DrasaRen.SensorOneSet.GUI
{
    partial class FormMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonSearchDevices = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonExit = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAboutUs = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeViewDevices = new System.Windows.Forms.TreeView();
            this.tabControlDevices = new System.Windows.Forms.TabControl();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripMain.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripMain
            // 
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonSearchDevices,
            this.toolStripButtonExit,
            this.toolStripButtonAboutUs});
            this.toolStripMain.Location = new System.Drawing.Point(0, 0);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new System.Drawing.Size(1280, 25);
            // 
            // toolStripButtonSearchDevices
            // 
            this.toolStripButtonSearchDevices.Name = "toolStripButtonSearchDevices";
            this.toolStripButtonSearchDevices.Click += new System.EventHandler(this.toolStripButtonSearchDevices_Click);
            // 
            // toolStripButtonExit
            // 
            this.toolStripButtonExit.Name = "toolStripButtonExit";
            this.toolStripButtonExit.Click += new System.EventHandler(this.toolStripButtonExit_Click);
            // 
            // toolStripButtonAboutUs
            // 
            this.toolStripButtonAboutUs.Name = "toolStripButtonAboutUs";
            this.toolStripButtonAboutUs.Click += new System.EventHandler(this.toolStripButtonAboutUs_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.treeViewDevices);
            this.splitContainer1.Panel2.Controls.Add(this.tabControlDevices);
            this.splitContainer1.Size = new System.Drawing.Size(1280, 753);
            this.splitContainer1.SplitterDistance = 260;
            // 
            // treeViewDevices
            // 
            this.treeViewDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewDevices.Name = "treeViewDevices";
            this.treeViewDevices.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeViewDevices_MouseDoubleClick);
            // 
            // tabControlDevices
            // 
            this.tabControlDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlDevices.Name = "tabControlDevices";
            this.tabControlDevices.SelectedIndexChanged += new System.EventHandler(this.tabControlDevices_SelectedIndexChanged);
            // 
            // statusStrip
            // 
            this.statusStrip.Location = new System.Drawing.Point(0, 778);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(1280, 22);
            // 
            // FormMain
            // 
            this.ClientSize = new System.Drawing.Size(1280, 800);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStripMain);
            this.Name = "FormMain";
            this.Text = "SensorOneSet";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStripMain;
        private System.Windows.Forms.ToolStripButton toolStripButtonSearchDevices;
        private System.Windows.Forms.ToolStripButton toolStripButtonExit;
        private System.Windows.Forms.ToolStripButton toolStripButtonAboutUs;
        private System.Windows.Forms.SplitContainer splitContainer1;
        internal System.Windows.Forms.TreeView treeViewDevices;
        internal System.Windows.Forms.TabControl tabControlDevices;
        private System.Windows.Forms.StatusStrip statusStrip;
    }
}
