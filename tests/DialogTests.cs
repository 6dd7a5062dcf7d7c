/*
 * Checks the diagnosis, test-result and settings windows without a gateway. Each test fills the
 * static STRUC_Diag or STRUC_Test records, or a MainForm whose constructor never ran, then opens
 * the window and reads its controls by reflection. The diagnosis and test-result windows are read
 * straight after construction, so they fill their lists from the static records when they are
 * built. Tests that change the static records set them back at the end, because every test in the
 * run shares those records.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Xunit;
using PCPM_Tool;
using static Reflect;

public class DialogTests
{
    static MainForm NewMainForm()
    {
        // GetUninitializedObject skips the constructor, so no controls or serial port are created.
        // Only module is set, which is all the dialogs here read from MainForm.
        var mf = (MainForm)FormatterServices.GetUninitializedObject(typeof(MainForm));
        mf.module = new CModule();
        return mf;
    }

    [Fact]
    public void Diagnosis_window_lists_each_record_or_no_error()
    {
        // With len 0 there are no records, so the list holds only the single no-error line.
        STRUC_Diag.len = 0;
        using (var f = new Diag_Form())
            Assert.Equal(new[] { "GW-7553-CPM is No Error !" }, Field<ListBox>(f, "Diag_listBox").Items.Cast<string>());

        // Device 1 TxPDO timeout on 0x181, an unknown source (skipped), PDO error of device 0x0A.
        new byte[] { 1, 0x11, 0x01, 0x81, 99, 0, 0, 0, 198, 48, 2, 0x0A }.CopyTo(STRUC_Diag.data, 0);
        // 12 bytes make three 4-byte records. The second record, from source 99, adds no lines, so
        // only two blocks appear.
        STRUC_Diag.len = 12;
        using (var f = new Diag_Form())
            Assert.Equal(new[] {
                "-----CANopen Device 1 Error !-----", "TxPDO Timeout !", "CANopen Slave Without Support 0x181 !", "----------end----------", "",
                "-----PDO Communication Error !-----", "Device ID: 0A, No.2 TxPDO is Error !", "----------end----------", "" },
                Field<ListBox>(f, "Diag_listBox").Items.Cast<string>());
        // Other tests and windows read this same static buffer.
        STRUC_Diag.len = 0;
    }

    [Fact]
    public void Test_result_window_lists_a_row_per_known_command()
    {
        // CommandSum is 3, but command 1 has type 0, which matches no Type value, so the window
        // shows only two rows.
        STRUC_Test.CommandSum = 3;
        STRUC_Test.CommandType[0] = (byte)STRUC_Test.Type.TxPDO; STRUC_Test.COBID[0] = 0x181; STRUC_Test.TestResult[0] = 'O';
        STRUC_Test.CommandType[1] = 0;
        STRUC_Test.CommandType[2] = (byte)STRUC_Test.Type.RxSDO; STRUC_Test.COBID[2] = 0x601;
        STRUC_Test.Index[2] = 0x1018; STRUC_Test.SubIndex[2] = 1; STRUC_Test.TestResult[2] = 'X';
        using (var f = new Form2())
        {
            var rows = Field<ListView>(f, "ResultlistView").Items.Cast<ListViewItem>()
                .Select(i => string.Join(",", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
            // COB-IDs and indexes appear in hex with 0x, and the subindex is padded to two digits
            // (1 gives 0x01). PDOs show NULL for both. 'O' becomes Correct and 'X' becomes Error.
            Assert.Equal(new[] { "0x181,TxPDO,NULL,NULL,Correct", "0x601,RxSDO,0x1018,0x01,Error" }, rows);
        }
        STRUC_Test.CommandSum = 0;
    }

    [Fact]
    public void System_settings_dialog_shows_and_returns_the_chosen_values()
    {
        var mf = NewMainForm();
        // Entry i - 1 holds the text of i, so a combo's index n shows n + 1.
        for (int i = 1; i <= 127; i++)
            mf.module.CANopen_Timeout_name[i - 1] = mf.module.CANopen_BootUpDelay_name[i - 1] = i.ToString();
        for (int i = 1; i <= 10; i++)
            mf.module.CANopen_Dev_name[i - 1] = i.ToString();
        // Boot-up delay 0 is unset and shows the first entry.
        var p = new STRUC_CANopenCommonParas { device_Cnt = 3, baud = 250, Timeoutval = 5, BootUpDelayval = 0 };
        // true opens the system settings form on p; false, used below, opens the COM port form on
        // the module's comport.
        using (var f = new CPSetting(ref p, mf, true))
        {
            Assert.Equal(new[] { "3", "250", "5", "1" },
                new[] { "comboBox1", "comboBox2", "comboBox3", "comboBox4" }.Select(n => Field<ComboBox>(f, n).Text));
            // Index 7 of the baud combo is 1000, which WriteSetting returns as p.baud.
            Field<ComboBox>(f, "comboBox2").SelectedIndex = 7;
            // Index 126 is the entry "127", so BootUpDelayval becomes 127.
            Field<ComboBox>(f, "comboBox4").SelectedIndex = 126;
            // Clicking OK from Shown lets ShowDialog return without anyone at the keyboard.
            f.Shown += (s, e) => Field<Button>(f, "Btn_OK").PerformClick();
            Assert.Equal(DialogResult.OK, f.ShowDialog());
            // The values reach p only through WriteSetting, after the dialog has closed.
            f.WriteSetting(ref p);
        }
        Assert.Equal(new uint[] { 3, 1000, 5, 127 }, new uint[] { p.device_Cnt, p.baud, p.Timeoutval, p.BootUpDelayval });
    }

    [Fact]
    public void Com_settings_window_writes_the_port_settings_and_closes_on_request()
    {
        var mf = NewMainForm();
        // Parity 2 is shown as "Even".
        mf.module.comport = new STRUC_ComPort { baud = 9600, databits = 7, stopbits = 2, parity = 2 };
        // The count is set by hand here to the value the caller would have; OK is expected to
        // bring it back to 0.
        mf.module.CPSettingOpenCnt = 1;
        var p = new STRUC_CANopenCommonParas();
        var f = new CPSetting(ref p, mf, false);
        f.Show();
        Assert.Equal(new[] { "9600", "7", "2", "Even" },
            new[] { "comboBox1", "comboBox2", "comboBox3", "comboBox4" }.Select(n => Field<ComboBox>(f, n).Text));
        // Index 6 is 115200 baud. Data bits index 1 gives 8 and parity index 1 gives 1, as
        // asserted below.
        Field<ComboBox>(f, "comboBox1").SelectedIndex = 6;
        Field<ComboBox>(f, "comboBox2").SelectedIndex = 1;
        Field<ComboBox>(f, "comboBox4").SelectedIndex = 1;
        // OK writes straight into module.comport and disposes the window, so there is no
        // WriteSetting step for the COM form.
        Field<Button>(f, "Btn_OK").PerformClick();
        var c = mf.module.comport;
        Assert.Equal(new uint[] { 115200, 8, 2, 1 }, new uint[] { c.baud, c.databits, c.stopbits, c.parity });
        Assert.True(f.IsDisposed);
        Assert.Equal(0, mf.module.CPSettingOpenCnt);

        // SysEdit_Item_Click leaves its modal system dialog closed but not disposed, so its timer
        // still ticks: it must leave CPSettingClose to the COM window.
        mf.module.CANopen_Dev_name = mf.module.CANopen_Timeout_name = mf.module.CANopen_BootUpDelay_name
            = Enumerable.Range(1, 127).Select(i => i.ToString()).ToArray();
        var sys = new CPSetting(ref p, mf, true);
        sys.Shown += (s, e) => sys.Close();
        sys.ShowDialog();
        mf.module.CPSettingClose = true;
        // About half a second of pumping (25 × 20 ms) gives the system dialog's timer time to
        // tick; the flag must still be set afterwards.
        for (int i = 0; i < 25; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
        Assert.True(mf.module.CPSettingClose);

        // Disconnect sets CPSettingClose: an open COM window closes itself and clears the flag.
        f = new CPSetting(ref p, mf, false);
        f.Show();
        mf.module.CPSettingOpenCnt = 1;
        mf.module.CPSettingClose = true;
        // Up to two seconds (100 × 20 ms) for the COM window's timer to notice the flag and close.
        for (int i = 0; i < 100 && !f.IsDisposed; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
        Assert.True(f.IsDisposed);
        Assert.False(mf.module.CPSettingClose);
        Assert.Equal(0, mf.module.CPSettingOpenCnt);
    }
}
