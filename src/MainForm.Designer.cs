namespace PCPM_Tool
{
    partial class MainForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.COMMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.STDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SPFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LoadMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LFDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LPFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LMTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.diagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.CmdWorker = new System.ComponentModel.BackgroundWorker();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.Port_CBox = new System.Windows.Forms.ComboBox();
            this.Btn_CONN = new System.Windows.Forms.Button();
            this.Btn_DISCONN = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.FWVer_Label = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.Sys_CMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SysEdit_Item = new System.Windows.Forms.ToolStripMenuItem();
            this.Device_CMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.DevEdit_Item = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.SaveFile_Item = new System.Windows.Forms.ToolStripMenuItem();
            this.LoadFile_Item = new System.Windows.Forms.ToolStripMenuItem();
            this.Test_Item = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.DXtoolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.DSWtoolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.Sys_CMenu.SuspendLayout();
            this.Device_CMenu.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.COMMenuItem,
            this.SaveMenuItem,
            this.LoadMenuItem,
            this.LMTToolStripMenuItem,
            this.TestToolStripMenuItem,
            this.LogToolStripMenuItem,
            this.diagToolStripMenuItem,
            this.AboutMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(760, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // COMMenuItem
            // 
            this.COMMenuItem.Name = "COMMenuItem";
            this.COMMenuItem.Text = "COM setting";
            this.COMMenuItem.Click += new System.EventHandler(this.COMMenuItem_Click);
            // 
            // SaveMenuItem
            // 
            this.SaveMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.STDToolStripMenuItem,
            this.SPFToolStripMenuItem});
            this.SaveMenuItem.Name = "SaveMenuItem";
            this.SaveMenuItem.Text = "Save";
            // 
            // STDToolStripMenuItem
            // 
            this.STDToolStripMenuItem.Name = "STDToolStripMenuItem";
            this.STDToolStripMenuItem.Text = "Save to Device (STD)";
            this.STDToolStripMenuItem.Click += new System.EventHandler(this.STDToolStripMenuItem_Click);
            // 
            // SPFToolStripMenuItem
            // 
            this.SPFToolStripMenuItem.Name = "SPFToolStripMenuItem";
            this.SPFToolStripMenuItem.Text = "Save Project File (SPF)";
            this.SPFToolStripMenuItem.Click += new System.EventHandler(this.SPFToolStripMenuItem_Click);
            // 
            // LoadMenuItem
            // 
            this.LoadMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.LFDToolStripMenuItem,
            this.LPFToolStripMenuItem});
            this.LoadMenuItem.Name = "LoadMenuItem";
            this.LoadMenuItem.Text = "Load";
            // 
            // LFDToolStripMenuItem
            // 
            this.LFDToolStripMenuItem.Name = "LFDToolStripMenuItem";
            this.LFDToolStripMenuItem.Text = "Load from Device (LFD)";
            this.LFDToolStripMenuItem.Click += new System.EventHandler(this.LFDToolStripMenuItem_Click);
            // 
            // LPFToolStripMenuItem
            // 
            this.LPFToolStripMenuItem.Name = "LPFToolStripMenuItem";
            this.LPFToolStripMenuItem.Text = "Load Project File (LPF)";
            this.LPFToolStripMenuItem.Click += new System.EventHandler(this.LPFToolStripMenuItem_Click);
            // 
            // LMTToolStripMenuItem
            // 
            this.LMTToolStripMenuItem.Name = "LMTToolStripMenuItem";
            this.LMTToolStripMenuItem.Text = "Check configuration (LMT)";
            this.LMTToolStripMenuItem.Click += new System.EventHandler(this.LMTToolStripMenuItem_Click);
            // 
            // TestToolStripMenuItem
            // 
            this.TestToolStripMenuItem.Name = "TestToolStripMenuItem";
            this.TestToolStripMenuItem.Text = "Test";
            this.TestToolStripMenuItem.Click += new System.EventHandler(this.testToolStripMenuItem_Click);
            // 
            // LogToolStripMenuItem
            // 
            this.LogToolStripMenuItem.Name = "LogToolStripMenuItem";
            this.LogToolStripMenuItem.Text = "Log";
            this.LogToolStripMenuItem.Click += new System.EventHandler(this.logToolStripMenuItem_Click);
            // 
            // diagToolStripMenuItem
            // 
            this.diagToolStripMenuItem.Name = "diagToolStripMenuItem";
            this.diagToolStripMenuItem.Text = "Diagnosis";
            this.diagToolStripMenuItem.Click += new System.EventHandler(this.diagToolStripMenuItem_Click);
            // 
            // AboutMenuItem
            // 
            this.AboutMenuItem.Name = "AboutMenuItem";
            this.AboutMenuItem.Text = "About";
            this.AboutMenuItem.Click += new System.EventHandler(this.AboutMenuItem_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Interval = 1000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // CmdWorker
            // 
            this.CmdWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.CmdWorker_DoWork);
            // 
            // treeView1
            // 
            this.treeView1.HideSelection = false;
            this.treeView1.Location = new System.Drawing.Point(12, 32);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(200, 330);
            this.treeView1.TabIndex = 1;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseDoubleClick);
            this.treeView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseUp);
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(220, 32);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(528, 330);
            this.listView1.TabIndex = 2;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Item";
            this.columnHeader1.Width = 220;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Value";
            this.columnHeader2.Width = 300;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.Port_CBox);
            this.groupBox1.Controls.Add(this.Btn_CONN);
            this.groupBox1.Controls.Add(this.Btn_DISCONN);
            this.groupBox1.Location = new System.Drawing.Point(12, 370);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(400, 56);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "COM Port";
            // 
            // Port_CBox
            // 
            this.Port_CBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Port_CBox.Location = new System.Drawing.Point(10, 22);
            this.Port_CBox.Name = "Port_CBox";
            this.Port_CBox.Size = new System.Drawing.Size(140, 21);
            this.Port_CBox.TabIndex = 0;
            this.Port_CBox.SelectedIndexChanged += new System.EventHandler(this.Port_CBox_SelectedIndexChanged);
            // 
            // Btn_CONN
            // 
            this.Btn_CONN.Location = new System.Drawing.Point(160, 20);
            this.Btn_CONN.Name = "Btn_CONN";
            this.Btn_CONN.Size = new System.Drawing.Size(110, 25);
            this.Btn_CONN.TabIndex = 1;
            this.Btn_CONN.Text = "Connect";
            this.Btn_CONN.Click += new System.EventHandler(this.Btn_CONN_Click);
            // 
            // Btn_DISCONN
            // 
            this.Btn_DISCONN.Location = new System.Drawing.Point(280, 20);
            this.Btn_DISCONN.Name = "Btn_DISCONN";
            this.Btn_DISCONN.Size = new System.Drawing.Size(110, 25);
            this.Btn_DISCONN.TabIndex = 2;
            this.Btn_DISCONN.Text = "Disconnect";
            this.Btn_DISCONN.Click += new System.EventHandler(this.Btn_DISCONN_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.FWVer_Label);
            this.groupBox2.Location = new System.Drawing.Point(420, 370);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(328, 56);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Firmware Version";
            // 
            // FWVer_Label
            // 
            this.FWVer_Label.Location = new System.Drawing.Point(10, 24);
            this.FWVer_Label.Name = "FWVer_Label";
            this.FWVer_Label.Size = new System.Drawing.Size(180, 20);
            this.FWVer_Label.TabIndex = 0;
            // 
            // Sys_CMenu
            // 
            this.Sys_CMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SysEdit_Item});
            this.Sys_CMenu.Name = "Sys_CMenu";
            // 
            // SysEdit_Item
            // 
            this.SysEdit_Item.Name = "SysEdit_Item";
            this.SysEdit_Item.Text = "Edit";
            this.SysEdit_Item.Click += new System.EventHandler(this.SysEdit_Item_Click);
            // 
            // Device_CMenu
            // 
            this.Device_CMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DevEdit_Item,
            this.toolStripSeparator1,
            this.SaveFile_Item,
            this.LoadFile_Item,
            this.Test_Item});
            this.Device_CMenu.Name = "Device_CMenu";
            // 
            // DevEdit_Item
            // 
            this.DevEdit_Item.Name = "DevEdit_Item";
            this.DevEdit_Item.Text = "Edit";
            this.DevEdit_Item.Click += new System.EventHandler(this.DevEdit_Item_Click);
            // 
            // SaveFile_Item
            // 
            this.SaveFile_Item.Name = "SaveFile_Item";
            this.SaveFile_Item.Text = "Save Device File";
            this.SaveFile_Item.Click += new System.EventHandler(this.SaveFile_Item_Click);
            // 
            // LoadFile_Item
            // 
            this.LoadFile_Item.Name = "LoadFile_Item";
            this.LoadFile_Item.Text = "Load Device File";
            this.LoadFile_Item.Click += new System.EventHandler(this.LoadFile_Item_Click);
            // 
            // Test_Item
            // 
            this.Test_Item.Name = "Test_Item";
            this.Test_Item.Text = "Test";
            this.Test_Item.Visible = false;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.DXtoolStripStatusLabel,
            this.toolStripStatusLabel3,
            this.DSWtoolStripStatusLabel2});
            this.statusStrip1.Location = new System.Drawing.Point(0, 436);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(760, 22);
            this.statusStrip1.TabIndex = 5;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Text = "Switch State:";
            // 
            // DXtoolStripStatusLabel
            // 
            this.DXtoolStripStatusLabel.Name = "DXtoolStripStatusLabel";
            this.DXtoolStripStatusLabel.Text = "None";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Text = "DIP Switch:";
            // 
            // DSWtoolStripStatusLabel2
            // 
            this.DSWtoolStripStatusLabel2.Name = "DSWtoolStripStatusLabel2";
            this.DSWtoolStripStatusLabel2.Text = "None";
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(760, 458);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.Text = "PCPM Tool";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.Sys_CMenu.ResumeLayout(false);
            this.Device_CMenu.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
