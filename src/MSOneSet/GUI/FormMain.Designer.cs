namespace Com.DrasaRen.MSOneSet.GUI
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonSearchDevices = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonExit = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAboutUs = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeViewDevices = new System.Windows.Forms.TreeView();
            this.tabControlDevices = new System.Windows.Forms.TabControl();
            this.tabPageMEC10 = new System.Windows.Forms.TabPage();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.tabPageMS10 = new System.Windows.Forms.TabPage();
            this.toolStripMain.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControlDevices.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripMain
            // 
            this.toolStripMain.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripMain.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonSearchDevices,
            this.toolStripButtonExit,
            this.toolStripButtonAboutUs});
            this.toolStripMain.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStripMain.Location = new System.Drawing.Point(0, 0);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStripMain.Size = new System.Drawing.Size(1102, 39);
            this.toolStripMain.TabIndex = 0;
            this.toolStripMain.Text = "toolStrip1";
            // 
            // toolStripButtonSearchDevices
            // 
            this.toolStripButtonSearchDevices.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSearchDevices.Image")));
            this.toolStripButtonSearchDevices.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSearchDevices.Name = "toolStripButtonSearchDevices";
            this.toolStripButtonSearchDevices.Size = new System.Drawing.Size(89, 36);
            this.toolStripButtonSearchDevices.Text = "搜索设备";
            this.toolStripButtonSearchDevices.Click += new System.EventHandler(this.toolStripButtonSearchDevices_Click);
            // 
            // toolStripButtonExit
            // 
            this.toolStripButtonExit.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonExit.Image")));
            this.toolStripButtonExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonExit.Name = "toolStripButtonExit";
            this.toolStripButtonExit.Size = new System.Drawing.Size(89, 36);
            this.toolStripButtonExit.Text = "退出系统";
            this.toolStripButtonExit.Click += new System.EventHandler(this.toolStripButtonExit_Click);
            // 
            // toolStripButtonAboutUs
            // 
            this.toolStripButtonAboutUs.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonAboutUs.Image")));
            this.toolStripButtonAboutUs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAboutUs.Name = "toolStripButtonAboutUs";
            this.toolStripButtonAboutUs.Size = new System.Drawing.Size(89, 36);
            this.toolStripButtonAboutUs.Text = "关于系统";
            this.toolStripButtonAboutUs.Click += new System.EventHandler(this.toolStripButtonAboutUs_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 39);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeViewDevices);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tabControlDevices);
            this.splitContainer1.Size = new System.Drawing.Size(1102, 725);
            this.splitContainer1.SplitterDistance = 166;
            this.splitContainer1.TabIndex = 2;
            // 
            // treeViewDevices
            // 
            this.treeViewDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewDevices.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.treeViewDevices.Location = new System.Drawing.Point(0, 0);
            this.treeViewDevices.Name = "treeViewDevices";
            this.treeViewDevices.Size = new System.Drawing.Size(166, 725);
            this.treeViewDevices.TabIndex = 1;
            this.treeViewDevices.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeViewDevices_MouseDoubleClick);
            // 
            // tabControlDevices
            // 
            this.tabControlDevices.Controls.Add(this.tabPageMS10);
            this.tabControlDevices.Controls.Add(this.tabPageMEC10);
            this.tabControlDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlDevices.Location = new System.Drawing.Point(0, 0);
            this.tabControlDevices.Name = "tabControlDevices";
            this.tabControlDevices.SelectedIndex = 0;
            this.tabControlDevices.Size = new System.Drawing.Size(932, 725);
            this.tabControlDevices.TabIndex = 0;
            // 
            // tabPageMEC10
            // 
            this.tabPageMEC10.Location = new System.Drawing.Point(4, 22);
            this.tabPageMEC10.Name = "tabPageMEC10";
            this.tabPageMEC10.Size = new System.Drawing.Size(924, 699);
            this.tabPageMEC10.TabIndex = 5;
            this.tabPageMEC10.Text = "MEC10";
            this.tabPageMEC10.UseVisualStyleBackColor = true;
            // 
            // statusStrip
            // 
            this.statusStrip.Location = new System.Drawing.Point(0, 742);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(1102, 22);
            this.statusStrip.TabIndex = 3;
            this.statusStrip.Text = "statusStrip1";
            // 
            // tabPageMS10
            // 
            this.tabPageMS10.Location = new System.Drawing.Point(4, 22);
            this.tabPageMS10.Name = "tabPageMS10";
            this.tabPageMS10.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMS10.Size = new System.Drawing.Size(924, 699);
            this.tabPageMS10.TabIndex = 0;
            this.tabPageMS10.Text = "MS10";
            this.tabPageMS10.UseVisualStyleBackColor = true;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1102, 764);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStripMain);
            this.KeyPreview = true;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SensorOneSet";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tabControlDevices.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStripMain;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView treeViewDevices;
        private System.Windows.Forms.ToolStripButton toolStripButtonSearchDevices;
        private System.Windows.Forms.TabControl tabControlDevices;
        private System.Windows.Forms.ToolStripButton toolStripButtonExit;
        private System.Windows.Forms.ToolStripButton toolStripButtonAboutUs;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.TabPage tabPageMEC10;
        private System.Windows.Forms.TabPage tabPageMS10;
    }
}
