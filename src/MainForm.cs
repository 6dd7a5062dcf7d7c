/*
 * Main window of a serial-port configuration tool. It opens and closes a COM port through module,
 * keeps an in-memory model of the slave devices in SLAVE, and draws that model as a tree with one
 * system node and numbered device children. The constructor hooks form closing to the disconnect
 * handler, locks the controls, starts CmdWorker, builds default device parameters and then draws
 * the tree. Save and load do no transfer here themselves: after their checks they write a state
 * from module.myDic into module.iScanUserProcess and hand the work over through that value. Each
 * of them starts only while that value is Do_nothing (or NoError, of equal value).
 */
using System;
using System.Windows.Forms;
using System.IO;                                    // 檔案讀寫處理
using System.IO.Ports;                              // 連接埠
using System.Resources;                             // 資源
using System.Threading;                             // 緒
using System.Globalization;                         // 全球化
using System.Runtime.InteropServices;               // 位元操作
using System.IO.Compression;                        // 資料壓縮
using System.ComponentModel;
using System.Drawing;
using System.Collections;


namespace PCPM_Tool
{
    public partial class MainForm : System.Windows.Forms.Form
    {


        /// <summary>
        /// Win32 lookup of a top-level window by class name or title; it returns a zero handle when
        /// no window matches.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern IntPtr FindWindow(String lpClassName, String lpWindowName);

        /// <summary>
        /// Queues a message to the window's thread and returns without waiting for it to be
        /// handled; a nonzero result means it was queued.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Standard Win32 message that asks a window to close, for use with PostMessage.
        /// </summary>
        public const int WM_CLOSE =0x0010; 

        /// <summary>
        /// Shared by every handler here: it holds the COM settings, the worker state
        /// iScanUserProcess with its name-to-value dictionary myDic, the open-window counters and
        /// the serial helpers.
        /// </summary>
        public CModule module = new CModule();
        
        /// <summary>
        /// Static, so one handle is shared by all MainForm instances; Btn_CONN_Click fills it by
        /// ref through uart_Open, and the disconnect path sends to it and closes it.
        /// </summary>
        public static SerialPort hPort;
        /// <summary>
        /// Set once in the constructor to the process's current directory at start-up.
        /// </summary>
        private string SFilePath;
        /// <summary>
        /// A struct kept in a field, so assignments such as tree_node.SYS_Node = ... change this
        /// field in place; assigning through a local copy would leave these references untouched.
        /// </summary>
        STRUCT_TREE_NODE tree_node;
        /// <summary>
        /// Last node chosen by selection, double click or the system context menu; kept for the
        /// edit menu handlers.
        /// </summary>
        TreeNode SelectNode;
        /// <summary>
        /// In-memory device configuration that the tree and the save check work from;
        /// init_ModuleConfig rebuilds it with defaults.
        /// </summary>
        STRUC_CANopenDevice SLAVE;
        
        /// <summary>
        /// Gates both context menus in treeView1_MouseUp; while it is false, a right click only
        /// selects the node.
        /// </summary>
        bool data_edit_enable = true;
        bool IsComEdit;
        
        /// <summary>
        /// Reused for the text of each command sent through Send_CmdString_To_COM.
        /// </summary>
        string Send_Command_String = "";
        
        public int DxState;
        static bool ThreadRun;
        bool IsComOpen;
        /// <summary>
        /// Zero-based device index taken from the node's position among the root's children, so
        /// Device_1 is 0.
        /// </summary>
        int SelectDevice;
        /// <summary>
        /// Set to 1 when the save handler starts a transfer.
        /// </summary>
        int SaveToDeviceOK;
        static bool timer2_tri;
        /// <summary>
        /// Set to 1 when the load handler starts a transfer.
        /// </summary>
        int LoadFromDeviceOK;
        int Normal_Setting_Flag;
        int error_count;
        int Limit_error_count = 3;

        bool LoadMappingTableOK;
        bool Test_Function_Start;
        // INPUT is MASTER IN = DEVICE OUT
        System.Collections.ArrayList sData_PartA = new System.Collections.ArrayList();
        System.Collections.ArrayList sData_PartB = new System.Collections.ArrayList();
        System.Collections.ArrayList sData_PartC = new System.Collections.ArrayList();
        System.Collections.ArrayList sData_PartD = new System.Collections.ArrayList();
        System.Collections.ArrayList sData_PartE = new System.Collections.ArrayList();
        System.Collections.ArrayList sData_PartF = new System.Collections.ArrayList(); 

        // OUTPUT is MASTER OUT = DEVICE IN
        private byte[] SendData_PartA = new byte[13];
        private byte[] SendData_PartB = new byte[1024];
        private byte[] SendData_PartC = new byte[2408];
        private byte[] SendData_PartD = new byte[2408];
        private byte[] SendData_PartE = new byte[1660];
        private byte[] SendData_PartF = new byte[1660];

        private  IContainer components = null;

        private MenuStrip menuStrip1;
        private ToolStripMenuItem COMMenuItem;
        private ToolStripMenuItem SaveMenuItem;
        private ToolStripMenuItem LoadMenuItem;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
        private System.IO.Ports.SerialPort serialPort1;
        private BackgroundWorker CmdWorker;
        private ToolStripMenuItem STDToolStripMenuItem;
        private ToolStripMenuItem SPFToolStripMenuItem;
        private ToolStripMenuItem LFDToolStripMenuItem;
        private ToolStripMenuItem LPFToolStripMenuItem;
        private TreeView treeView1;
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private GroupBox groupBox1;
        private Button Btn_DISCONN;
        private Button Btn_CONN;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private ContextMenuStrip Sys_CMenu;
        private ToolStripMenuItem SysEdit_Item;
        private ContextMenuStrip Device_CMenu;
        private ToolStripMenuItem DevEdit_Item;
        private ToolStripMenuItem SaveFile_Item;
        private ToolStripMenuItem LoadFile_Item;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem Test_Item;
        private GroupBox groupBox2;
        private Label FWVer_Label;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel DXtoolStripStatusLabel;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripMenuItem LMTToolStripMenuItem;
        private ToolStripMenuItem AboutMenuItem;
        private ToolStripMenuItem TestToolStripMenuItem;
        private ToolStripStatusLabel DSWtoolStripStatusLabel2;
        private ToolStripMenuItem LogToolStripMenuItem;
        private ComboBox Port_CBox;
        private ToolStripMenuItem diagToolStripMenuItem;
  

        /// <summary>
        /// Order matters: InitializeComponent creates the controls that init uses, and
        /// init_ModuleConfig must run before the tree is drawn because tree_init reads
        /// SLAVE.CommonParas.device_Cnt.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            SFilePath = System.IO.Directory.GetCurrentDirectory();

            // Closing the window goes through the same disconnect sequence as the button,
            // including its wait of up to about five seconds.
            this.Closing += new System.ComponentModel.CancelEventHandler(MainForm_Closing);
            init();

            /* module init paras */
            init_ModuleConfig();


            /* tree init paras */
            UpdateSetting();


        }

        private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Passes a null sender and null args; the handler reads neither.
            this.Btn_DISCONN_Click(null, null);
        }

        /// <summary>
        /// Runs once from the constructor: it gives serialPort1 a 2000 ms read timeout, fills the
        /// port combo and calls module.Add_Dictionary before the worker starts and before any
        /// handler looks up module.myDic.
        /// </summary>
        private void init()
        {
            com_disable();
            serialPort1.ReadTimeout = 2000;
            Init_ComboBox();
            module.Add_Dictionary();
            // Start with the controls locked; Btn_CONN_Click re-enables them with
            // Set_Control_Object(1) before it opens the port, so COM setting stays reachable when
            // the open fails.
            Set_Control_Object(0);


            // ThreadRun is static and is set before RunWorkerAsync, so it already reads true when
            // the worker begins.
            ThreadRun = true;
            // RunWorkerAsync throws InvalidOperationException if the worker is already busy, so
            // init must run only once per form.
            CmdWorker.RunWorkerAsync();  // worker thread

        }

        /// <summary>
        /// Builds a default configuration for one device while allocating slots for the maximum,
        /// then redraws the tree. Elements of DevNum, RxPDO, TxPDO, RxSDO and TxSDO are written in
        /// place right after each array is created, which relies on those element types being value
        /// types whose slots already exist.
        /// </summary>
        private void init_ModuleConfig()
        {
            int i, j, k;

            module.USED_IN_LEN = 0;
            module.USED_OUT_LEN = 0;

            SLAVE = new STRUC_CANopenDevice();
            SLAVE.CommonParas = new STRUC_CANopenCommonParas();
            SLAVE.CommonParas.baud = 0;
            // A device_Cnt of 1 makes tree_init show a single Device_1 node, even though
            // MAX_DEVICE_AMOUNT slots are allocated below.
            SLAVE.CommonParas.device_Cnt = 1;
            SLAVE.CommonParas.Timeoutval = 0;
            SLAVE.CommonParas.BootUpDelayval = 0;

            SLAVE.DevNum = new STRUC_CANopenDeviceParas[module.MAX_DEVICE_AMOUNT];
            for (i = 0; i < module.MAX_DEVICE_AMOUNT; i++)
            {
                // Every slot, used or not, gets the same values, so slots beyond device_Cnt match
                // the first one rather than staying zeroed.
                SLAVE.DevNum[i].Node = 0xFF;
                SLAVE.DevNum[i].Heart_Guard = 0xFF;
                SLAVE.DevNum[i].GuardTime = 0;
                SLAVE.DevNum[i].TxPDO_Cnt = 0;
                SLAVE.DevNum[i].RxPDO_Cnt = 0;
                SLAVE.DevNum[i].TxSDO_Cnt = 0;
                SLAVE.DevNum[i].RxSDO_Cnt = 0;

                SLAVE.DevNum[i].Used_ILen = 0;
                SLAVE.DevNum[i].Used_OLen = 0;

                //RxPDO
                SLAVE.DevNum[i].RxPDO = new STRUC_PDOParas[module.MAX_PDO_AMOUNT];
                for (j = 0; j < module.MAX_PDO_AMOUNT; j++)
                {
                    SLAVE.DevNum[i].RxPDO[j].Node = 0;
                    SLAVE.DevNum[i].RxPDO[j].COBID = 0;
                    SLAVE.DevNum[i].RxPDO[j].Cyc_Rtr = 0;
                    SLAVE.DevNum[i].RxPDO[j].DLen = 0;

                    // Each PDO gets its own eight-entry Datatype array with every entry set to
                    // 0xFF; one shared array would make an edit to one PDO show in all of them.
                    SLAVE.DevNum[i].RxPDO[j].Datatype = new byte[8];
                    for (k = 0; k < 8; k++)
                        SLAVE.DevNum[i].RxPDO[j].Datatype[k] = 0xFF;

                    SLAVE.DevNum[i].RxPDO[j].DataStartAddr = 0;
                }

                //TxPDO
                SLAVE.DevNum[i].TxPDO = new STRUC_PDOParas[module.MAX_PDO_AMOUNT];
                for (j = 0; j < module.MAX_PDO_AMOUNT; j++)
                {
                    SLAVE.DevNum[i].TxPDO[j].Node = 0;
                    SLAVE.DevNum[i].TxPDO[j].COBID = 0;
                    // TxPDO entries start with Cyc_Rtr 1, while the RxPDO entries above start with
                    // 0; their other defaults match.
                    SLAVE.DevNum[i].TxPDO[j].Cyc_Rtr = 1;
                    SLAVE.DevNum[i].TxPDO[j].DLen = 0;

                    SLAVE.DevNum[i].TxPDO[j].Datatype = new byte[8];
                    for (k = 0; k < 8; k++)
                        SLAVE.DevNum[i].TxPDO[j].Datatype[k] = 0xFF;

                    SLAVE.DevNum[i].TxPDO[j].DataStartAddr = 0;
                }


                //RxSDO
                SLAVE.DevNum[i].RxSDO = new STRUC_SDOParas[module.MAX_SDO_AMOUNT];
                for (j = 0; j < module.MAX_SDO_AMOUNT; j++)
                {
                    SLAVE.DevNum[i].RxSDO[j].Node = 0;
                    SLAVE.DevNum[i].RxSDO[j].Index = 0;
                    SLAVE.DevNum[i].RxSDO[j].SubIndex = 0;
                    SLAVE.DevNum[i].RxSDO[j].DLen = 0;
                    // An SDO's Datatype is a single byte, not the eight-entry array used by PDOs.
                    SLAVE.DevNum[i].RxSDO[j].Datatype = 0xFF;
                    SLAVE.DevNum[i].RxSDO[j].DataStartAddr = 0;
                }

                //TxSDO
                SLAVE.DevNum[i].TxSDO = new STRUC_SDOParas[module.MAX_SDO_AMOUNT];
                for (j = 0; j < module.MAX_SDO_AMOUNT; j++)
                {
                    SLAVE.DevNum[i].TxSDO[j].Node = 0;
                    SLAVE.DevNum[i].TxSDO[j].Index = 0;
                    SLAVE.DevNum[i].TxSDO[j].SubIndex = 0;
                    SLAVE.DevNum[i].TxSDO[j].DLen = 0;
                    SLAVE.DevNum[i].TxSDO[j].Datatype = 0xFF;
                    SLAVE.DevNum[i].TxSDO[j].DataStartAddr = 0;
                }
            }

            UpdateSetting();

        }



        /// <summary>
        /// Opens the port described by module.comport only while the settings window is closed
        /// (CPSettingOpenCnt is 0). The port string is the COM name, baud, parity letter, data bits
        /// and stop bits; for example, port 2, baud 9600, parity 2, data bits 8 and stop bits 1
        /// give COM3:,9600,E,8,1.
        /// </summary>
        private void Btn_CONN_Click(object sender, EventArgs e)
        {

            String PortStr;

            try
            {
                Port_CBox.Enabled = false;
                Set_Control_Object(1);

                if (module.CPSettingOpenCnt == 0)
                {
                    // comport.port is zero-based, hence the + 1.
                    PortStr = "COM" + (module.comport.port + 1) + ":,";
                    PortStr += module.comport.baud.ToString() + ",";

                    // Only 0, 1 and 2 map to N, O and E; any other value falls back to N.
                    switch (module.comport.parity)
                    {
                        case 0:
                            PortStr += "N,";
                            break;
                        case 1:
                            PortStr += "O,";
                            break;
                        case 2:
                            PortStr += "E,";
                            break;
                        default:
                            PortStr += "N,";
                            break;
                    }

                    PortStr += module.comport.databits.ToString() + ",";
                    PortStr += module.comport.stopbits.ToString();

                    // A return of 0 from uart_Open is treated as success; any other value
                    // re-enables the port combo and reports the failure.
                    if (module.uart_Open(ref hPort, PortStr) == 0)
                    {
                        module.uart_SetTimeOut(ref hPort, 10, 1);

                        if (module.iodataupdate == true)
                        {
                            module.iodataupdate = false;
                        }
                        IsComOpen = true;

                        com_enable();
                        // After a successful open the worker gets this myDic state; until
                        // iScanUserProcess is back at Do_nothing, the save handler refuses to
                        // start.
                        module.iScanUserProcess = module.myDic["LANNOTRA--7553CPM"];
                    }
                    else
                    {
                        Port_CBox.Enabled = true;
                        MessageBox.Show("Can't Open Com !!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    Port_CBox.Enabled = true;
                    MessageBox.Show("Please press button OK or button Cancel first !!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // An exception anywhere above, including inside uart_Open, leaves the controls in
                // their disconnected state.
                com_disable();
            }
        }

        /// <summary>
        /// Raises module.tricomclose and waits for it to be cleared, then sends ProfiDisConnect.
        /// The port is closed only when the send returns 0 and IsComOpen is true; otherwise the
        /// port stays open and no message is shown.
        /// </summary>
        private void Btn_DISCONN_Click(object sender, EventArgs e)
        {

            bool boo_ConnClose = false;
            bool boo_ComClosed = false;
            int count = 0;

            Port_CBox.Enabled = true;
            // Normal_Setting_Flag is cleared first, whether or not the close succeeds.
            Normal_Setting_Flag = 0;

            module.tricomclose = true;
            while (module.tricomclose == true)
            {
                Thread.Sleep(50);
                // count is checked after each sleep, so 0 through 100 gives 101 sleeps of 50 ms,
                // about five seconds, before the wait gives up.
                if (count >= 100)
                    break;
                count++;
            }

            try
            {
                timer2_tri = false;
                Send_Command_String = "ProfiDisConnect";
                module.JobResult = module.Send_CmdString_To_COM(hPort, Send_Command_String);
                if (module.JobResult == 0)
                {
                    boo_ConnClose = true;
                }

                if ((boo_ConnClose == true) && (IsComOpen == true))
                {
                    boo_ComClosed = module.uart_Close(hPort);
                    if (boo_ComClosed)
                    {

                        if (module.iodataupdate == true)
                        {
                            module.iodataupdate = false;
                        }

                        // The settings and About windows are not closed here directly; their
                        // counters are zeroed so the menus can open them again, and their close
                        // flags are raised.
                        if (module.CPSettingOpenCnt != 0)
                        {
                            module.CPSettingOpenCnt = 0;
                            module.CPSettingClose = true;
                        }

                        if (module.AboutOpenCnt != 0)
                        {
                            module.AboutOpenCnt = 0;
                            module.AboutClose = true;
                        }


                        // These three change only once uart_Close reports success, so a failed
                        // close leaves the form in its connected state.
                        IsComOpen = false;
                        module.ConnectionOK = false;
                        com_disable();
                    }
                    else
                    {
                        MessageBox.Show("Can't Close Com !!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Allocates fresh node arrays sized by the module maximums and redraws the tree. DEV_Node
        /// has MAX_DEVICE_AMOUNT slots, so device_Cnt must not exceed it or tree_init throws
        /// IndexOutOfRangeException.
        /// </summary>
        private void UpdateSetting()
        {
            tree_node.SYS_Node = new TreeNode();
            tree_node.DEV_Node = new TreeNode[module.MAX_DEVICE_AMOUNT];
            tree_node.PDO_Node = new TreeNode[module.MAX_PDO_AMOUNT];
            tree_node.SDO_Node = new TreeNode[module.MAX_SDO_AMOUNT];

            tree_init();
        }

        /// <summary>
        /// Rebuilds the whole tree: one root node with Device_1 through Device_N beneath it, N
        /// being device_Cnt. With device_Cnt 2, the children are Device_1 and Device_2 at indexes 0
        /// and 1. The handlers rely on this shape, taking Nodes[0] as the system node and a child's
        /// Index as the device number.
        /// </summary>
        private void tree_init()
        {
            int i;
            string slave_title = "Device_";

            // Clearing first keeps repeated calls from stacking extra roots, so Nodes[0] in the
            // handlers is the root added here.
            treeView1.Nodes.Clear();

            /* add system node */
            tree_node.SYS_Node = treeView1.Nodes.Add("GW-7553-CPM");

            /* add slave node */
            for (i = 0; i < SLAVE.CommonParas.device_Cnt; i++)
            {
                tree_node.DEV_Node[i] = tree_node.SYS_Node.Nodes.Add(slave_title + (i + 1).ToString());
            }
            treeView1.ExpandAll();
        }


        /// <summary>
        /// Classifies the node by its text, trying the system check first and the device check only
        /// when that one fails. A device node is then recorded and its editor opened; the system
        /// node needs nothing further.
        /// </summary>
        private void treeView1_NodeMouseDoubleClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        {

            bool isSys = false;
            bool isSlave = false;

            tree_node.SYS_Node = this.treeView1.Nodes[0];

            isSys = ShowListviewOfSystem(e.Node.Text);
            if (isSys == false)
            {
                isSlave = ShowListviewOfDevice(e.Node.Text);

            }



            if (isSys == true)
            {
                return;
            }

            if (isSlave == true)
            {
                SelectNode = e.Node;
                SelectDevice = e.Node.Index;
                // DevEdit_Item_Click is called directly with null arguments, the same handler the
                // context-menu item uses.
                this.DevEdit_Item_Click(null, null);
                return;
            }

        }


        /// <summary>
        /// Uses the same classification as the double click but only records SelectNode and, for a
        /// device, SelectDevice; nothing is opened. A node that neither check accepts leaves the
        /// previous selection in place.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {

            bool isSys = false;
            bool isSlave = false;

            tree_node.SYS_Node = this.treeView1.Nodes[0];

            isSys = ShowListviewOfSystem(e.Node.Text);
            if (isSys == false)
                isSlave = ShowListviewOfDevice(e.Node.Text);


            if (isSys == true)
            {
                SelectNode = e.Node;
                return;
            }

            if (isSlave == true)
            {
                SelectNode = e.Node;
                SelectDevice = e.Node.Index;
                return;
            }

        }

        private void treeView1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Point for the location where the mouse right button was clicked
                Point p = new Point(e.X, e.Y);

                // Get the node at the mouse position
                TreeNode node = treeView1.GetNodeAt(p);
                // Setting SelectedNode raises AfterSelect when the selection changes, which
                // records SelectNode and SelectDevice for a device before its menu appears; the
                // system branch sets SelectNode itself.
                if (node != null)
                {
                    // Select the node
                    treeView1.SelectedNode = node;

                    // The system context menu appears only on the system node and the device
                    // menu only on a device node, both only while editing is enabled.
                    if ((node == tree_node.SYS_Node) && (data_edit_enable))
                    {
                        SelectNode = node;
                        this.Sys_CMenu.Show(this.treeView1, p);
                    }
                    else if ((node.Parent != null) && (data_edit_enable))
                        this.Device_CMenu.Show(this.treeView1, p);
                }

            }

        }

        /// <summary>
        /// CPSettingOpenCnt keeps the settings window to a single instance. The disconnect handler
        /// zeroes it again, and while it is nonzero Btn_CONN_Click refuses to connect.
        /// </summary>
        private void COMMenuItem_Click(object sender, System.EventArgs e)
        {
            if (module.CPSettingOpenCnt == 0)
            {
                module.CPSettingOpenCnt++;
                // A fresh parameter struct is passed by ref each time, not SLAVE.CommonParas.
                STRUC_CANopenCommonParas CANopenPara = new STRUC_CANopenCommonParas();
                CPSetting CPSForm = new CPSetting(ref CANopenPara, this, false);
                CPSForm.Show();
            }
        }

        /// <summary>
        /// Same single-instance guard as the settings window, using AboutOpenCnt.
        /// </summary>
        private void AboutMenuItem_Click(object sender, System.EventArgs e)
        {
            if (module.AboutOpenCnt == 0)
            {
                module.AboutOpenCnt++;
                AboutHU AboutForm = new AboutHU(this);
                AboutForm.Show();
            }
        }
        
        /// <summary>
        /// Connects on demand unless DebugMode is set, then sleeps one second on the UI thread even
        /// when the port was already open. The save starts only when iScanUserProcess is Do_nothing
        /// and Check_Module_Config accepts SLAVE; the configuration is then sent, the tree and
        /// controls are locked, and the worker state becomes RECV_PARA_PARTA.
        /// </summary>
        private void STDToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            string showstr;
            if (IsComOpen == false && module.DebugMode == false)
                Btn_CONN_Click(null, null);

            Thread.Sleep(1000);

            if ((IsComOpen == true) || (module.DebugMode == true))
            {
                byte slave_err_num = 0;
                showstr = "Save to Device !?" + System.Environment.NewLine + System.Environment.NewLine + System.Environment.NewLine;
                showstr += "Before save to device , you can do device test " + System.Environment.NewLine;
                showstr += "to ensure Device is OK";
                DialogResult Channel = DialogResult.Yes;
                if (Channel == DialogResult.Yes)
                {
                    if (module.iScanUserProcess == module.myDic["Do_nothing"])
                    {
                        // 檢查設定是否正確
                        if (Check_Module_Config(ref slave_err_num))
                        {
                            SendModuleConfigData();
                            SaveToDeviceOK = 1;
                            // This handler does not unlock the tree, the cursor or the buttons
                            // again once the state is set.
                            treeView1.Enabled = false;

                            this.Cursor = Cursors.WaitCursor;
                            // 按鈕都暫且不能點選
                            Set_Control_Object(0);

                            // Save enters a RECV state and load a SEND state, so the state names
                            // do not follow the menu action's direction.
                            module.iScanUserProcess = module.myDic["RECV_PARA_PARTA"];

                        }
                        else
                        {
                            showstr = "【Device_ " + slave_err_num + " 】" + System.Environment.NewLine + System.Environment.NewLine;
                            showstr += " Empty Device !! " + System.Environment.NewLine + System.Environment.NewLine;
                            showstr += " Please check again ";
                            MessageBox.Show(showstr, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        showstr = "Other Process is still running !!" + System.Environment.NewLine;
                        showstr += "Please wait a moment and try it again !!";
                        MessageBox.Show(showstr, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of the save handler without the configuration check: the same on-demand connect
        /// and one-second sleep, then the load starts only from the idle state.
        /// </summary>
        private void LFDToolStripMenuItem_Click(object sender, System.EventArgs e)
        {

            if (IsComOpen == false && module.DebugMode == false)
                Btn_CONN_Click(null, null);

            Thread.Sleep(1000);
            if ((IsComOpen == true) || (module.DebugMode == true))
            {
                string showstr;
                // Loading requires the worker to be idle: NoError has the same value, 0, as the
                // Do_nothing state checked by save.
                if (module.iScanUserProcess == module.myDic["NoError"])
                {
                    LoadFromDeviceOK = 1;
                    treeView1.Enabled = false;

                    this.Cursor = Cursors.WaitCursor;
                    // 按鈕都暫且不能點選
                    Set_Control_Object(0);

                    // The used lengths are zeroed before the load state is set.
                    module.USED_OUT_LEN = 0;
                    module.USED_IN_LEN = 0;

                    module.iScanUserProcess = module.myDic["SEND_PARA_PARTA"];
                }
                else
                {
                    showstr = "Other Process is still running !!" + System.Environment.NewLine;
                    showstr += "Please wait a moment and try it again !!";
                    MessageBox.Show(showstr, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Holds references to nodes in treeView1. UpdateSetting allocates SYS_Node, DEV_Node,
        /// PDO_Node and SDO_Node; the other arrays and DEV_Cnt keep their defaults of null and 0
        /// until they are assigned.
        /// </summary>
        private struct STRUCT_TREE_NODE
        {
            public Int32 DEV_Cnt;
            public TreeNode SYS_Node;
            public TreeNode[] PDO_Node;
            public TreeNode[] SDO_Node;
            public TreeNode[] DEV_Node;
            public TreeNode[] DEV_TXPDO_Node;
            public TreeNode[] DEV_RXPDO_Node;
            public TreeNode[] DEV_TXSDO_Node;
            public TreeNode[] DEV_RXSDO_Node;
            public TreeNode[,] RXPDO_Node;
            public TreeNode[,] TXPDO_Node;
            public TreeNode[,] RXSDO_Node;
            public TreeNode[,] TXSDO_Node;
        }

    }
}
