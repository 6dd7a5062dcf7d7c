/*
 * Drives whole MainForm windows over a serial link to a Gateway, calling their private click
 * handlers by reflection and reading back labels, lists, dialogs and the SLAVE configuration.
 * Connect starts the Gateway once per test, with arguments that choose what it reports, then opens
 * a window and waits for the first poll. TwoDevices loads a fixed two-device setup, and RunJob
 * runs a save, load or test to its end. All waiting goes through Until, which pumps the message
 * loop on the test thread, because the windows' timers and invoked completion code need that loop.
 * Dispose disconnects and disposes every window Connect made, resets MainForm's static ThreadRun
 * and disposes the Gateway.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using PCPM_Tool;
using static Reflect;

// The jobs that need the gateway, run through MainForm against stubs/gateway.py (Gateway in
// SerialTests.cs); needs stubs/libptyioctl.so in LD_PRELOAD.
public class ConnectedTests : IDisposable
{
    /// <summary>
    /// xUnit makes a new instance for each test, so every test starts with no Gateway and its first
    /// Connect creates one.
    /// </summary>
    Gateway gw;
    /// <summary>
    /// Every window Connect opens is kept here so that Dispose can disconnect it, even when an
    /// assertion fails partway through the test.
    /// </summary>
    readonly List<MainForm> forms = new List<MainForm>();

    static void Call(MainForm f, string name) => Invoke(f, name, null, EventArgs.Empty);
    /// <summary>
    /// Reads Text through reflection, so one helper serves both Label fields and
    /// ToolStripStatusLabel fields; ToolStripStatusLabel is not a Control, so there is no shared
    /// Control type to cast to.
    /// </summary>
    static string Text(MainForm f, string name) => (string)Field<object>(f, name).GetType().GetProperty("Text").GetValue(Field<object>(f, name));
    /// <summary>
    /// Single throws when the window is missing or open twice, so a passing call proves that the
    /// handler opened exactly one window of that type.
    /// </summary>
    static T Open<T>() where T : Form => Application.OpenForms.OfType<T>().Single();
    /// <summary>
    /// Joins every column of a row with commas, the first column included, so a test row reads like
    /// "0x185,TxPDO,NULL,NULL,Correct".
    /// </summary>
    static string[] Rows(ListView l) => l.Items.Cast<ListViewItem>()
        .Select(i => string.Join(",", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();

    // Pumps the message loop (timers, completion code) until done() holds; fails after 30 s.
    static void Until(Func<bool> done)
    {
        for (var end = DateTime.Now.AddSeconds(30); !done(); Thread.Sleep(20))
        {
            Assert.True(DateTime.Now < end, "timed out");
            // DoEvents runs pending WinForms timers and Invoke'd callbacks on this thread; without
            // it the condition could never change.
            Application.DoEvents();
        }
    }

    // A new window connected to the stand-in once the first poll is shown (all three labels, as
    // the worker sets FwVer before the states) and the worker is idle; nothing restarts the poll
    // until the loop is pumped again.
    MainForm Connect(string args = "")
    {
        // Only the first call starts the Gateway, and later calls ignore args. The load in the
        // save test therefore reaches the same Gateway, which still holds the saved configuration.
        gw = gw ?? new Gateway(args);
        var f = new MainForm();
        forms.Add(f);
        // The module keeps the port number one below the name: a port named COM3 gives 3 - 1 = 2.
        f.module.comport.port = (byte)(int.Parse(gw.Com.Substring(3)) - 1);
        Call(f, "Btn_CONN_Click");
        Until(() => Text(f, "FWVer_Label") != "" && Text(f, "DXtoolStripStatusLabel") != "None"
            && Text(f, "DSWtoolStripStatusLabel2") != "None" && f.module.iScanUserProcess == 0);
        return f;
    }

    // Two devices: node 5 (TxPDOs 0x185, 0x285, RxPDO 0x205, TxSDO 0x6000/1) and node 6
    // (RxPDO 0x206, RxSDO 0x2000/2), at 250 kbit/s.
    static void TwoDevices(MainForm f)
    {
        // SLAVE is a struct, so s is a copy. Its DevNum array is still the form's own array, so
        // edits through d change the form at once. The CommonParas changes reach the form only
        // through the SetValue at the end.
        var s = Field<STRUC_CANopenDevice>(f, "SLAVE");
        s.CommonParas.device_Cnt = 2;
        s.CommonParas.baud = 250;
        var d = s.DevNum;
        d[0].Node = 5; d[0].Heart_Guard = 1; d[0].GuardTime = 500; d[0].TxPDO_Cnt = 2; d[0].RxPDO_Cnt = 1; d[0].TxSDO_Cnt = 1;
        d[0].TxPDO[0].COBID = 0x185; d[0].TxPDO[0].DLen = 4; d[0].TxPDO[0].Datatype = new byte[] { 1, 2, 3, 4, 5, 6, 0, 0 };
        d[0].TxPDO[1].COBID = 0x285; d[0].TxPDO[1].DLen = 2;
        d[0].RxPDO[0].COBID = 0x205; d[0].RxPDO[0].DLen = 1;
        // The Gateway shows this SDO with COB-ID 0x585, which is 0x580 + node 5, the CANopen
        // default SDO COB-ID for a device's replies.
        d[0].TxSDO[0] = new STRUC_SDOParas { Node = 5, Index = 0x6000, SubIndex = 1, DLen = 4 };
        d[1].Node = 6; d[1].Heart_Guard = 0; d[1].GuardTime = 100; d[1].RxPDO_Cnt = 1; d[1].RxSDO_Cnt = 1;
        d[1].RxPDO[0].COBID = 0x206; d[1].RxPDO[0].DLen = 8;
        // This SDO appears as 0x606, which is 0x600 + node 6, the CANopen default COB-ID for
        // requests to a device.
        d[1].RxSDO[0] = new STRUC_SDOParas { Node = 6, Index = 0x2000, SubIndex = 2, DLen = 2 };
        typeof(MainForm).GetField("SLAVE", Any).SetValue(f, s);
    }

    // Runs a save or test and waits for the completion code to give the window back.
    static void RunJob(MainForm f, string handler)
    {
        var tree = Field<TreeView>(f, "treeView1");
        Call(f, handler);
        // The tree is checked before any pumping, so this proves the handler disabled it at once
        // and left the work to run in the background.
        Assert.False(tree.Enabled);
        Until(() => tree.Enabled);
        // Both menus must come back as well; the test expects a finished job to give back the
        // whole window, not only the tree.
        Assert.True(Field<ToolStripMenuItem>(f, "SaveMenuItem").Enabled && Field<ToolStripMenuItem>(f, "LoadMenuItem").Enabled);
    }

    public void Dispose()
    {
        foreach (var f in forms)
        {
            // Each window disconnects while the Gateway is still running, so its port closes
            // before Gateway.Dispose runs.
            Call(f, "Btn_DISCONN_Click");
            f.Dispose();
        }
        // ThreadRun is static, so it outlives the windows; setting it to false here keeps the next
        // test's windows from inheriting it.
        typeof(MainForm).GetField("ThreadRun", Any).SetValue(null, false);
        // gw is null if the test never called Connect.
        gw?.Dispose();
    }

    [Fact]
    public void Connect_shows_the_gateway_state_log_and_diagnosis_and_disconnect_ends_the_link()
    {
        // The four diagnosis bytes 01 11 01 81 form one record, and the Diag window shows it as
        // device 1's TxPDO timeout on 0x181.
        var f = Connect("--log L1 --log L2 --diag 01110181");
        // With no --switch argument, the Gateway reports the setting position ("Set").
        Assert.Equal(new[] { "Set", "1.05", "OK" }, new[] { "DSWtoolStripStatusLabel2", "FWVer_Label", "DXtoolStripStatusLabel" }.Select(n => Text(f, n)));
        // While the link is open, Connect stays disabled; after a disconnect it becomes enabled
        // again.
        Assert.False(Field<Button>(f, "Btn_CONN").Enabled);

        Call(f, "logToolStripMenuItem_Click");
        using (var log = Open<Form1>())
            Assert.Equal(new[] { "L1", "L2" }, Field<TextBox>(log, "Log_TextBox").Lines);
        Call(f, "diagToolStripMenuItem_Click");
        using (var diag = Open<Diag_Form>())
            Assert.Equal(new[] { "-----CANopen Device 1 Error !-----", "TxPDO Timeout !", "CANopen Slave Without Support 0x181 !" },
                Field<ListBox>(diag, "Diag_listBox").Items.Cast<string>().Take(3));

        Call(f, "Btn_DISCONN_Click");
        Assert.True(Field<Button>(f, "Btn_CONN").Enabled);
        // hPort is static, so the test checks the port itself rather than the window.
        Assert.False(MainForm.hPort.IsOpen);
    }

    [Fact]
    public void Save_to_device_then_load_into_a_new_window_restores_the_configuration()
    {
        // Baud code 3 is shown later as "1500 Kbps", and station 7 as the station ID.
        var f = Connect("--station 7 --baud 3");
        TwoDevices(f);
        // A first save of one device, so the second save must send the new frames, not the old.
        var one = Field<STRUC_CANopenDevice>(f, "SLAVE");
        one.CommonParas.device_Cnt = 1;
        typeof(MainForm).GetField("SLAVE", Any).SetValue(f, one);
        RunJob(f, "STDToolStripMenuItem_Click");
        TwoDevices(f);
        RunJob(f, "STDToolStripMenuItem_Click");
        // Assert.All walks the string one character at a time, so the log must show an
        // acknowledgement for each of the six parts A to F.
        Assert.All("ABCDEF", p => Assert.Contains("OKKKK_PART_" + p, f.module.ErrLogStr));
        Call(f, "Btn_DISCONN_Click");

        var g = Connect();
        RunJob(g, "LFDToolStripMenuItem_Click");
        var d = Field<STRUC_CANopenDevice>(g, "SLAVE").DevNum;
        Assert.Equal(new[] { "Device_1", "Device_2" }, Field<TreeView>(g, "treeView1").Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
        // Used_ILen of node 5 is 4 + 2 (TxPDOs) + 4 (TxSDO) = 10. Used_OLen of node 6 is 8 (RxPDO)
        // + 2 (RxSDO) = 10.
        Assert.Equal(new uint[] { 5, 500, 2, 0x285, 0x205, 0x6000, 10, 6, 100, 0x206, 2, 10 },
            new uint[] { d[0].Node, d[0].GuardTime, d[0].TxPDO_Cnt, d[0].TxPDO[1].COBID, d[0].RxPDO[0].COBID, d[0].TxSDO[0].Index, d[0].Used_ILen,
                d[1].Node, d[1].GuardTime, d[1].RxPDO[0].COBID, d[1].RxSDO[0].SubIndex, d[1].Used_OLen });
        Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6, 0, 0 }, d[0].TxPDO[0].Datatype);
        // The bus totals also add node 5's 1-byte RxPDO to the outputs: 10 + 1 = 11.
        Assert.Equal(new[] { 10, 11 }, new int[] { g.module.USED_IN_LEN, g.module.USED_OUT_LEN });
        string[] rows = Rows(Field<ListView>(g, "listView1"));
        // Skip(1) passes over the first row, and Skip(8) further down passes over the rows between
        // the CANopen part and the PROFIBUS part.
        Assert.Equal(new[] { "CANopen Slave Amount:,2", "CANopen Baudrate (Kbps):,250" }, rows.Skip(1).Take(2));
        Assert.Equal(new[] { "PROFIBUS Baudrate (Kbps):,1500 Kbps", "GW-7553-CPM Station ID:,7", "Module Count:,6", "Status 1 Byte", "TxPDO 4 Byte,COBID : 0x185", "TxPDO 2 Byte,COBID : 0x285",
            "RxPDO 1 Byte,COBID : 0x205", "RxPDO 8 Byte,COBID : 0x206", "TxSDO 4 Byte,COBID : 0x585", "RxSDO 2 Byte,COBID : 0x606" }, rows.Skip(8));
    }

    [Fact]
    public void Save_at_the_normal_switch_asks_for_setting_mode()
    {
        // "--switch normal" makes the Gateway report the normal switch position, which the label
        // shows as "Nor".
        var f = Connect("--switch normal");
        Assert.Equal("Nor", Text(f, "DSWtoolStripStatusLabel2"));
        TwoDevices(f);
        var tree = Field<TreeView>(f, "treeView1");
        Call(f, "STDToolStripMenuItem_Click");
        // The worker shows the box on its own thread and waits in it.
        Form box = null;
        // OpenForms is read by index rather than enumerated, because the worker thread can add the
        // box while the loop runs.
        Until(() => (box = Enumerable.Range(0, Application.OpenForms.Count).Select(i => Application.OpenForms[i])
            .FirstOrDefault(b => b.GetType().Name == "MessageBoxForm")) != null);
        Assert.StartsWith("Please Select 'Setting' mode", Field<string>(box, "msgbox_text"));
        Assert.False(tree.Enabled);
        // The box belongs to the worker thread, so it is closed through Invoke on that thread;
        // closing it lets the worker finish and give the window back.
        box.Invoke((Action)box.Close);
        Until(() => tree.Enabled);
    }

    [Fact]
    public void Test_lists_every_PDO_and_SDO_with_the_failures_marked()
    {
        // Each --fail makes the Gateway fail the test of that COB-ID, so exactly those two rows
        // read Error.
        var f = Connect("--fail 0x285 --fail 0x606");
        TwoDevices(f);
        RunJob(f, "testToolStripMenuItem_Click");
        using (var result = Open<Form2>())
            Assert.Equal(new[] { "0x185,TxPDO,NULL,NULL,Correct", "0x285,TxPDO,NULL,NULL,Error", "0x205,RxPDO,NULL,NULL,Correct",
                "0x206,RxPDO,NULL,NULL,Correct", "0x585,TxSDO,0x6000,0x01,Correct", "0x606,RxSDO,0x2000,0x02,Error" },
                Rows(Field<ListView>(result, "ResultlistView")));
    }
}
