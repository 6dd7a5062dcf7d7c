/*
 * Drives the tool's main form through reflection, calling its private handlers directly with the
 * event arguments their controls would pass. xUnit builds a new instance for each test, so each
 * test gets its own MainForm. Handlers that open modal dialogs run inside WithBoxesAccepted, whose
 * timer presses each dialog's default button and can first fill it in. File tests point both file
 * dialogs at a fresh temporary folder so that a save and the later load find the same file.
 * Dispose clears the static ThreadRun flag, which outlives any single form, and then disposes the
 * form.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using PCPM_Tool;
using static Reflect;

// One class: the forms share the worker flag and WinForms state, so these run one at a time.
public class MainFormTests : IDisposable
{
    readonly MainForm f = new MainForm();

    object Call(string name, params object[] args) => Invoke(f, name, args);
    T Get<T>(string name) => Field<T>(f, name);
    /// <summary>
    /// GetField returns null for an unknown name, so a mistyped field name fails here with a
    /// NullReferenceException rather than a clear message.
    /// </summary>
    void Set(string name, object v) => typeof(MainForm).GetField(name, Any).SetValue(f, v);
    /// <summary>
    /// SLAVE is read again on each use, so this always sees the current array even after a load has
    /// replaced it.
    /// </summary>
    STRUC_CANopenDeviceParas[] Devices => Get<STRUC_CANopenDevice>("SLAVE").DevNum;
    /// <summary>
    /// The first child of the gateway root, which is the node labelled Device_1.
    /// </summary>
    TreeNode Dev1 => Get<TreeView>("treeView1").Nodes[0].Nodes[0];

    // Runs a handler that opens modal boxes (file dialog, message box), pressing the default button
    // of each box that opens on top of the main form, after fill (if given) has worked on it.
    void WithBoxesAccepted(Action run, Action<Form> fill = null)
    {
        // This is the WinForms timer, so Tick runs on the UI thread. The modal loop that
        // ShowDialog runs inside run() keeps pumping messages, which lets Tick reach the open box.
        var t = new Timer { Interval = 300 };
        t.Tick += (s, e) =>
        {
            // ToArray takes a copy of the list because pressing an accept button closes a form,
            // and that would change OpenForms while it is being enumerated.
            foreach (Form b in Application.OpenForms.Cast<Form>().ToArray())
            {
                // fill runs on every tick for every box other than the main form, so it must cope
                // with unrelated boxes and with the same box again.
                if (b != f) fill?.Invoke(b);
                // A box without an AcceptButton is never closed here.
                if (b != f && b.AcceptButton != null) b.AcceptButton.PerformClick();
            }
        };
        t.Start();
        // Disposing in finally stops the timer even when the handler throws, so it cannot press
        // buttons during later tests.
        try { run(); } finally { t.Dispose(); }
    }

    public void Dispose()
    {
        // The null target works because ThreadRun is static.
        typeof(MainForm).GetField("ThreadRun", Any).SetValue(null, false);
        f.Dispose();
    }

    [Fact]
    public void Start_shows_the_gateway_tree_and_the_machine_ports()
    {
        var root = Get<TreeView>("treeView1").Nodes[0];
        Assert.Equal("GW-7553-CPM", root.Text);
        Assert.Equal(new[] { "Device_1" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
        // The combo must list exactly the machine's port names, in the same order.
        Assert.Equal(System.IO.Ports.SerialPort.GetPortNames(), Get<ComboBox>("Port_CBox").Items.Cast<string>());
    }

    [Fact]
    public void Selecting_a_node_fills_the_list()
    {
        var list = Get<ListView>("listView1");
        // The handler gets a null sender; only the node in the arguments matters. An unset device
        // shows N/A as its ID.
        Call("treeView1_AfterSelect", null, new TreeViewEventArgs(Dev1));
        Assert.Equal("CANopen Device ID:", list.Items[0].Text);
        Assert.Equal("N/A", list.Items[0].SubItems[1].Text);
        // On the root node, the second row holds the device count, which is 1.
        Call("treeView1_AfterSelect", null, new TreeViewEventArgs(Dev1.Parent));
        Assert.Equal("1", list.Items[1].SubItems[1].Text);
    }

    [Fact]
    public void Check_configuration_reports_the_unset_device()
    {
        // Invoke copies the by-ref parameter back into args, so args[0] shows what the method
        // reported: here 1, the first device.
        var args = new object[] { (byte)0 };
        Assert.False((bool)Call("Check_Module_Config", args));
        Assert.Equal((byte)1, args[0]);
        Devices[0].Node = 5;   // a node set on its own is enough
        Assert.True((bool)Call("Check_Module_Config", args));
    }

    [Fact]
    public void Project_file_round_trip_restores_the_devices()
    {
        // A GUID-named folder keeps each run from reading files left by another.
        string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        Get<SaveFileDialog>("saveFileDialog1").InitialDirectory = dir;
        Get<OpenFileDialog>("openFileDialog1").InitialDirectory = dir;
        Devices[0].Node = 9;
        Devices[0].GuardTime = 500;
        // More records than 255 bytes hold: 26 TxPDOs of 10 bytes, 37 TxSDOs of 7.
        Devices[0].TxPDO_Cnt = 26;
        Devices[0].TxSDO_Cnt = 37;
        // One loop fills both tables: PDO COBIDs 0x181 through 0x19A while n < 26, and SDO indexes
        // 0x2000 through 0x2024.
        for (int n = 0; n < 37; n++)
        {
            if (n < 26) Devices[0].TxPDO[n].COBID = 0x181u + (uint)n;
            Devices[0].TxSDO[n].Index = 0x2000u + (uint)n;
        }
        WithBoxesAccepted(() => Call("SPFToolStripMenuItem_Click", null, null));
        Assert.True(File.Exists(Path.Combine(dir, "Setting.ini")));
        // The values are cleared so that the asserts below can pass only if the load restores
        // them.
        Devices[0].Node = 1;
        Devices[0].GuardTime = 0;
        // The chained assignment sets both fields to zero.
        for (int n = 0; n < 37; n++) Devices[0].TxPDO[n].COBID = Devices[0].TxSDO[n].Index = 0;
        WithBoxesAccepted(() => Call("LPFToolStripMenuItem_Click", null, null));
        Assert.Equal(9, Devices[0].Node);
        Assert.Equal(500u, (uint)Devices[0].GuardTime);
        Assert.Equal("Device_1", Dev1.Text);
        Assert.Equal(Enumerable.Range(0x181, 26).Select(n => (uint)n), Devices[0].TxPDO.Take(26).Select(p => p.COBID));
        Assert.Equal(Enumerable.Range(0x2000, 37).Select(n => (uint)n), Devices[0].TxSDO.Take(37).Select(p => p.Index));
    }

    // Opens the device editor on Device_1 by double-click, lets edit work on it, and presses OK.
    void EditDevice1(Action<Form> edit = null) =>
        WithBoxesAccepted(() => Call("treeView1_NodeMouseDoubleClick", null, new TreeNodeMouseClickEventArgs(Dev1, MouseButtons.Left, 2, 0, 0)), d =>
        {
            // The timer keeps ticking while the editor closes. Skipping a box already marked OK
            // stops edit and OK from running twice.
            if (!(d is EditDevice) || d.DialogResult == DialogResult.OK) return;
            edit?.Invoke(d);
            Invoke(d, "Btn_OK_Click", null, EventArgs.Empty);
        });

    [Fact]
    public void Project_file_loads_more_PDOs_than_the_device_editor_last_set()
    {
        string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        Get<SaveFileDialog>("saveFileDialog1").InitialDirectory = dir;
        Get<OpenFileDialog>("openFileDialog1").InitialDirectory = dir;
        // The project is saved with two PDOs, the second with COBID 0x282.
        Devices[0].Node = 9; Devices[0].Heart_Guard = 0; Devices[0].TxPDO_Cnt = 2; Devices[0].TxPDO[1].COBID = 0x282;
        WithBoxesAccepted(() => Call("SPFToolStripMenuItem_Click", null, null));
        Devices[0].TxPDO_Cnt = 0;
        // Pressing OK in the editor with the count at 0 keeps it at 0, and the load that follows
        // must bring back both PDOs.
        EditDevice1();
        Assert.Equal(0, Devices[0].TxPDO_Cnt);
        WithBoxesAccepted(() => Call("LPFToolStripMenuItem_Click", null, null));
        Assert.Equal(2, Devices[0].TxPDO_Cnt);
        Assert.Equal(0x282u, Devices[0].TxPDO[1].COBID);
    }

    [Fact]
    public void PDO_deleted_after_loading_a_project_file_is_taken()
    {
        string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        Get<SaveFileDialog>("saveFileDialog1").InitialDirectory = dir;
        Get<OpenFileDialog>("openFileDialog1").InitialDirectory = dir;
        var d = Devices;
        d[0].Node = 5; d[0].Heart_Guard = 0; d[0].TxPDO_Cnt = 1;
        // One full 8-byte PDO, so the editor has a row to delete after the load.
        d[0].TxPDO[0].COBID = 0x185; d[0].TxPDO[0].DLen = 8; d[0].TxPDO[0].Datatype = new byte[8];
        WithBoxesAccepted(() => Call("SPFToolStripMenuItem_Click", null, null));
        WithBoxesAccepted(() => Call("LPFToolStripMenuItem_Click", null, null));
        EditDevice1(e =>
        {
            // The row must be selected, because the delete handler acts on the selection.
            Field<ListView>(e, "TxP_listView").Items[0].Selected = true;
            Invoke(e, "TxP_Btn_Del_Click", null, EventArgs.Empty);
        });
        // A count of 0 shows that the deletion made after loading was applied to the device.
        Assert.Equal(0, Devices[0].TxPDO_Cnt);
    }

    [Fact]
    public void Device_set_past_the_input_maximum_is_refused_and_keeps_its_PDOs()
    {
        EditDevice1(d =>
        {
            // Index 4 gives node ID 5. A PDO added with the default values then gets COBID 0x185,
            // as the last assert expects.
            Field<ComboBox>(d, "CANID_CBox").SelectedIndex = 4;
            Invoke(d, "TxP_Btn_Add_Click", null, EventArgs.Empty);
        });
        // 60 TxSDOs of 4 bytes, added in one session, pass the editor's checks but not MainForm's.
        EditDevice1(d =>
        {
            for (int n = 0; n < 60; n++)
            {
                // Indexes run from 2000 to 203B in four-digit hex.
                Field<TextBox>(d, "TxS_Idx_TxtBox").Text = (0x2000 + n).ToString("X4");
                Field<TextBox>(d, "TxS_SIdx_TxtBox").Text = "01";
                Field<ComboBox>(d, "TxS_Type_CBox").SelectedIndex = 3;
                Invoke(d, "TxS_Btn_Add_Click", null, EventArgs.Empty);
            }
        });
        // The first edit survives whole and the second leaves no SDOs, so the refused edit changed
        // nothing.
        Assert.Equal(new uint[] { 1, 0, 0x185 }, new uint[] { Devices[0].TxPDO_Cnt, Devices[0].TxSDO_Cnt, Devices[0].TxPDO[0].COBID });
    }

    [Fact]
    public void Device_file_saved_from_the_device_menu_loads_back()
    {
        string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        var save = Get<SaveFileDialog>("saveFileDialog1");
        var open = Get<OpenFileDialog>("openFileDialog1");
        save.InitialDirectory = open.InitialDirectory = dir;
        save.FileName = open.FileName = "dev";
        // Showing the form lays out the tree, giving the node real bounds to aim the right-click
        // at.
        f.Show();
        var b = Dev1.Bounds;
        // The click lands 2 pixels inside the node's top-left corner, so the hit test finds
        // Device_1.
        Call("treeView1_MouseUp", null, new MouseEventArgs(MouseButtons.Right, 1, b.X + 2, b.Y + 2, 0));
        var menu = Get<ContextMenuStrip>("Device_CMenu");
        Assert.True(menu.Visible);
        // The menu is closed so that its items are clicked directly below instead of through the
        // open menu.
        menu.Close();
        var d = Devices;
        d[0].Node = 7; d[0].Heart_Guard = 0; d[0].GuardTime = 300; d[0].TxPDO_Cnt = 1;
        d[0].TxPDO[0].COBID = 0x181; d[0].TxPDO[0].DLen = 2; d[0].TxPDO[0].Datatype = new byte[8];
        WithBoxesAccepted(() => Get<ToolStripMenuItem>("SaveFile_Item").PerformClick());
        // The node is set to the unset value 0xFF and the PDO count to 0, so only the load can
        // bring back 7 and one PDO.
        d[0].Node = 0xFF; d[0].TxPDO_Cnt = 0;
        WithBoxesAccepted(() => Get<ToolStripMenuItem>("LoadFile_Item").PerformClick());
        // The array is fetched again in case the load replaced it.
        d = Devices;
        Assert.Equal(7, d[0].Node);
        Assert.Equal(1, d[0].TxPDO_Cnt);
        Assert.Equal(0x181u, d[0].TxPDO[0].COBID);
        // The list's first row shows the loaded ID, so the load also refreshes the view.
        Assert.Equal("7", Get<ListView>("listView1").Items[0].SubItems[1].Text);
    }

    [Fact]
    public void Loading_an_empty_or_unrelated_device_file_shows_the_error_and_keeps_the_device()
    {
        string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        var open = Get<OpenFileDialog>("openFileDialog1");
        open.InitialDirectory = dir;
        // Device_1 is selected before each load attempt.
        Call("treeView1_AfterSelect", null, new TreeViewEventArgs(Dev1));
        foreach (string text in new[] { "", "Node=5" })
        {
            // The file name "dev" is matched with dev.info on disk.
            File.WriteAllText(Path.Combine(dir, "dev.info"), text);
            open.FileName = "dev";
            string shown = null;
            WithBoxesAccepted(() => Call("LoadFile_Item_Click", null, EventArgs.Empty),
                b => shown = b.GetType().Name == "MessageBoxForm" ? Field<string>(b, "msgbox_text") : shown);
            Assert.NotNull(shown);
            // The node stays at 0xFF, the value shown earlier as N/A, so neither file changed the
            // device.
            Assert.Equal(0xFF, Devices[0].Node);
        }
    }

    [Fact]
    public void Port_names_give_the_zero_based_port()
    {
        var combo = Get<ComboBox>("Port_CBox");
        // Setting DataSource replaces the machine's port list with two known names.
        combo.DataSource = new[] { "/dev/ttyS4", "COM12" };
        combo.SelectedIndex = 0;
        Assert.Equal(4, f.module.comport.port);   // COM5, which uart_Open opens as /dev/ttyS4
        combo.SelectedIndex = 1;
        // The number is taken minus one: COM12 gives 11.
        Assert.Equal(11, f.module.comport.port);
    }

    [Fact]
    public void Completion_code_gives_back_controls_and_shows_state()
    {
        // Both completion codes are set at once, and the test later asserts that their sum is 0,
        // so each must be cleared by the tick.
        Set("SaveToDeviceOK", 3);
        Set("LoadFromDeviceOK", 2);
        Set("Test_Function_Start", true);
        Get<TreeView>("treeView1").Enabled = false;
        f.DxState = 2;
        // DSW_State is static and is reset right after the tick, so later tests start from 0.
        STRUC_ProfiParas.DSW_State = 2;
        f.module.FwVer = 105;
        Call("timer1_Tick", null, EventArgs.Empty);
        STRUC_ProfiParas.DSW_State = 0;
        // The tick opens exactly one result window, which is disposed before the asserts.
        var result = Application.OpenForms.OfType<Form2>().Single();
        result.Dispose();
        Assert.True(Get<TreeView>("treeView1").Enabled);
        Assert.True(Get<ToolStripMenuItem>("COMMenuItem").Enabled);
        Assert.False(Get<bool>("Test_Function_Start"));
        Assert.Equal(0, Get<int>("SaveToDeviceOK") + Get<int>("LoadFromDeviceOK"));
        Assert.Equal("ERROR", Get<ToolStripStatusLabel>("DXtoolStripStatusLabel").Text);
        Assert.Equal("Set", Get<ToolStripStatusLabel>("DSWtoolStripStatusLabel2").Text);
        // FwVer 105 is shown as 1.05, that is the value divided by 100 with two decimals.
        Assert.Equal("1.05", Get<Label>("FWVer_Label").Text);
    }

    [Fact]
    public void System_setting_from_the_root_menu_sets_the_device_count()
    {
        f.Show();
        var b = Dev1.Parent.Bounds;
        Call("treeView1_MouseUp", null, new MouseEventArgs(MouseButtons.Right, 1, b.X + 2, b.Y + 2, 0));
        var menu = Get<ContextMenuStrip>("Sys_CMenu");
        Assert.True(menu.Visible);
        menu.Close();
        WithBoxesAccepted(() => Get<ToolStripMenuItem>("SysEdit_Item").PerformClick(), d =>
        {
            // Index 2 gives three devices, and index 7 shows as 1000 in the list's third row.
            Field<ComboBox>(d, "comboBox1").SelectedIndex = 2;
            Field<ComboBox>(d, "comboBox2").SelectedIndex = 7;
        });
        var root = Get<TreeView>("treeView1").Nodes[0];
        // The tree is rebuilt with one node per device, numbered from 1.
        Assert.Equal("Device_1 Device_2 Device_3", string.Join(" ", root.Nodes.Cast<TreeNode>().Select(n => n.Text)));
        var list = Get<ListView>("listView1");
        Assert.Equal("3", list.Items[1].SubItems[1].Text);
        Assert.Equal("1000", list.Items[2].SubItems[1].Text);
    }

    [Fact]
    public void Double_clicking_a_device_edits_it()
    {
        WithBoxesAccepted(() => Call("treeView1_NodeMouseDoubleClick", null, new TreeNodeMouseClickEventArgs(Dev1, MouseButtons.Left, 2, 0, 0)), d =>
        {
            if (!(d is EditDevice) || d.DialogResult == DialogResult.OK) return;
            Field<ComboBox>(d, "CANID_CBox").SelectedIndex = 4;
            Field<ComboBox>(d, "TxP_Len_CBox").SelectedIndex = 3;
            Invoke(d, "TxP_Btn_Add_Click", null, EventArgs.Empty);
            Invoke(d, "Btn_OK_Click", null, EventArgs.Empty);
        });
        // Only rows with a value column are kept, keyed by their label, so the asserts below do
        // not depend on row positions.
        var rows = Get<ListView>("listView1").Items.Cast<ListViewItem>().Where(i => i.SubItems.Count > 1).ToDictionary(i => i.Text, i => i.SubItems[1].Text);
        Assert.Equal("5", rows["CANopen Device ID:"]);
        Assert.Equal("1", rows["TxPDO Count:"]);
        // Length index 3 counts as 4 input bytes.
        Assert.Equal("4", rows["Used Input Length (byte):"]);
    }

    [Fact]
    public void COM_and_About_windows_open_once_until_closed()
    {
        Func<CPSetting[]> com = () => Application.OpenForms.OfType<CPSetting>().ToArray();
        Call("COMMenuItem_Click", null, EventArgs.Empty);
        // A second click while the window is open must not open another one.
        Call("COMMenuItem_Click", null, EventArgs.Empty);
        Assert.Single(com());
        com()[0].Close();
        Assert.Empty(com());
        // After closing, the menu opens the window again.
        Call("COMMenuItem_Click", null, EventArgs.Empty);
        Assert.Single(com());
        com()[0].Close();

        f.module.FwVer = 105;
        Call("AboutMenuItem_Click", null, EventArgs.Empty);
        var about = Application.OpenForms.OfType<AboutHU>().Single();
        Assert.Equal("Firmware Version: 1.05", Field<Label>(about, "FWVer_Label").Text);
        about.Close();
        // Closing the About window brings its open counter back to 0.
        Assert.Equal(0, f.module.AboutOpenCnt);
    }
}
