/*
 * Exercises EditDevice, the editor for one CANopen device, on its own. Open builds it over a
 * MainForm whose constructor never ran, and NewDevice supplies an empty device. Tests set its
 * controls, call its private click handlers by reflection, and read back either the list rows
 * through Row or the device through WriteSetting after OK. A refused action shows a message box;
 * Refusal closes it from a timer and returns its caption, so null means no box appeared. The room
 * checks depend on the module's USED_IN_LEN and USED_OUT_LEN, which the tests set directly.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Xunit;
using PCPM_Tool;
using static Reflect;

public class EditDeviceTests
{
    // The editor on one device as DevEdit_Item_Click opens it; MainForm stays uninitialized, only its module is used.
    static EditDevice Open(ref STRUC_CANopenDeviceParas dev, CModule m = null)
    {
        // No MainForm constructor runs, so the editor sees only the module and its name lists.
        var mf = (MainForm)FormatterServices.GetUninitializedObject(typeof(MainForm));
        mf.module = m ?? new CModule();
        // Node names run from "1" to "127", so CANID_CBox index 4 is node 5.
        for (int i = 1; i <= 127; i++) mf.module.CANopen_ID_name[i - 1] = i.ToString();
        var d = new EditDevice(ref dev, 0, mf);
        // Show runs the form's Load, and DoEvents handles the messages it queues before a test
        // touches the controls.
        d.Show();
        Application.DoEvents();
        return d;
    }

    // One device as init_ModuleConfig sets it up.
    static STRUC_CANopenDeviceParas NewDevice()
    {
        var m = new CModule();
        // The arrays get the module's full sizes, so the editor can fill any slot up to
        // MAX_PDO_AMOUNT or MAX_SDO_AMOUNT.
        var dev = new STRUC_CANopenDeviceParas { Node = 0xFF, Heart_Guard = 0xFF, TxPDO = new STRUC_PDOParas[m.MAX_PDO_AMOUNT], RxPDO = new STRUC_PDOParas[m.MAX_PDO_AMOUNT], TxSDO = new STRUC_SDOParas[m.MAX_SDO_AMOUNT], RxSDO = new STRUC_SDOParas[m.MAX_SDO_AMOUNT] };
        for (int j = 0; j < m.MAX_PDO_AMOUNT; j++)
        {
            // A new TxPDO starts with Cyc_Rtr 1, which the first test expects to see saved.
            dev.TxPDO[j].Cyc_Rtr = 1;
            dev.TxPDO[j].Datatype = new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };
            dev.RxPDO[j].Datatype = new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };
        }
        for (int j = 0; j < m.MAX_SDO_AMOUNT; j++)
            dev.TxSDO[j].Datatype = dev.RxSDO[j].Datatype = 0xFF;
        return dev;
    }

    static void Click(EditDevice d, string handler) => Invoke(d, handler, null, EventArgs.Empty);
    /// <summary>
    /// Every column ends with '|', so unused columns show up as empty pairs. A 2-byte PDO reads
    /// "|1|185|2|Byte|Byte|||||||": an empty first column, then the number, the COB-ID in hex
    /// without 0x, the length, and eight format columns.
    /// </summary>
    static string Row(EditDevice d, string list, int i) { var s = ""; foreach (ListViewItem.ListViewSubItem x in Field<ListView>(d, list).Items[i].SubItems) s += x.Text + "|"; return s; }

    // Runs a click that may refuse; a timer in the message box's modal loop closes the box
    // (under Mono it is a Form in Application.OpenForms). Returns the box's caption, or null.
    static string Refusal(EditDevice d, string handler)
    {
        string caption = null;
        // A WinForms timer ticks only while a message loop runs on this thread. The message box's
        // modal loop is such a loop, so the timer can close the box from inside it.
        var t = new Timer { Interval = 50 };
        // OpenForms is copied first, because closing a form changes the collection while it is
        // being walked.
        t.Tick += (s, e) => { foreach (Form f in new ArrayList(Application.OpenForms)) if (f.GetType().Name == "MessageBoxForm") { caption = f.Text; f.Close(); } };
        t.Start();
        // Click blocks inside the box's loop until the timer closes it. If no box appears, it
        // returns at once and caption stays null.
        Click(d, handler);
        // Disposing the timer stops it from closing a box shown later by the caller.
        t.Dispose();
        return caption;
    }

    // Sets a byte-format combo as a user does: it reacts only while it has the focus.
    static void Pick(EditDevice d, string combo, int index) { var c = Field<ComboBox>(d, combo); c.Focus(); c.SelectedIndex = index; }

    [Fact]
    public void Editing_a_device_gives_its_settings_on_OK()
    {
        var dev = NewDevice();
        var d = Open(ref dev);
        // Index 4 is node 5, so the PDO COB-IDs below come out as 0x180 + 5 = 0x185 and 0x300 + 5
        // = 0x305.
        Field<ComboBox>(d, "CANID_CBox").SelectedIndex = 4;
        // Index 1 is stored as Heart_Guard 1.
        Field<ComboBox>(d, "Protect_CBox").SelectedIndex = 1;
        // A number too large for the box is clamped by the timer, not thrown on.
        Field<TextBox>(d, "Protect_TxtBox").Text = "99999999999";
        // The handler is called directly, so the test does not wait for the timer interval.
        Invoke(d, "timer1_Tick", null, EventArgs.Empty);
        Assert.Equal("65535", Field<TextBox>(d, "Protect_TxtBox").Text);
        Field<TextBox>(d, "Protect_TxtBox").Text = "500";
        // Index 3 is a length of 4 bytes, as the row below shows.
        Field<ComboBox>(d, "TxP_Len_CBox").SelectedIndex = 3;
        Click(d, "TxP_Btn_Add_Click");
        Assert.Equal("|1|185|4|Byte|Byte|Byte|Byte|||||", Row(d, "TxP_listView", 0));
        Field<ComboBox>(d, "TxP_Len_CBox").SelectedIndex = 1;
        // The row is modified down to 2 bytes. The six format bytes no longer used are saved as
        // 255, as the Datatype check below shows.
        Click(d, "TxP_Btn_Mod_Click");

        Field<TabControl>(d, "Data_Tab").SelectedIndex = 1;
        // RxPFunctionCode index 1 gives 0x300 + node, so 0x305. The length keeps its default of 8.
        Field<ComboBox>(d, "RxPFunctionCode").SelectedIndex = 1;
        Click(d, "RxP_Btn_Add_Click");

        Field<TabControl>(d, "Data_Tab").SelectedIndex = 2;
        // Index and subindex are typed in hex, so "6000" is stored as 0x6000.
        Field<TextBox>(d, "TxS_Idx_TxtBox").Text = "6000";
        Field<TextBox>(d, "TxS_SIdx_TxtBox").Text = "01";
        Click(d, "TxS_Btn_Add_Click");
        Field<TextBox>(d, "TxS_Idx_TxtBox").Text = "6001";
        Field<TextBox>(d, "TxS_SIdx_TxtBox").Text = "02";
        // Type index 3 is the dword format DW_0123, saved as Datatype 3 with DLen 4.
        Field<ComboBox>(d, "TxS_Type_CBox").SelectedIndex = 3;
        Click(d, "TxS_Btn_Add_Click");
        // Up moves the selected last row to the top and renumbers the rows, so 6001/02 becomes row
        // 1 and 6000/01 becomes TxSDO[1].
        Click(d, "TxS_Btn_Up_Click");
        Assert.Equal("1|6001|02|DW_0123|", Row(d, "TxS_listView", 0));

        Field<TabControl>(d, "Data_Tab").SelectedIndex = 3;
        Field<TextBox>(d, "RxS_Idx_TxtBox").Text = "7000";
        Field<TextBox>(d, "RxS_SIdx_TxtBox").Text = "01";
        Click(d, "RxS_Btn_Add_Click");
        Field<TextBox>(d, "RxS_SIdx_TxtBox").Text = "02";
        Field<ComboBox>(d, "RxS_Type_CBox").SelectedIndex = 1;
        Click(d, "RxS_Btn_Add_Click");
        Field<ListView>(d, "RxS_listView").Items[0].Selected = true;
        // Deleting 7000/01 leaves only 7000/02 with type 1.
        Click(d, "RxS_Btn_Del_Click");

        Click(d, "Btn_OK_Click");
        Assert.Equal(DialogResult.OK, d.DialogResult);
        // The dialog's choices reach dev only through WriteSetting; OK on its own only sets
        // DialogResult.
        d.WriteSetting(ref dev);
        d.Close();

        // Inputs are 2 (TxPDO) + 4 (dword TxSDO) + 1 (byte TxSDO) = 7. Outputs are 8 (RxPDO) + 2
        // (word RxSDO) = 10.
        Assert.Equal(new object[] { 5, 1, 500u, 1, 1, 2, 1, 2 + 4 + 1, 8 + 2 }, new object[] { (int)dev.Node, (int)dev.Heart_Guard, dev.GuardTime, (int)dev.TxPDO_Cnt, (int)dev.RxPDO_Cnt, (int)dev.TxSDO_Cnt, (int)dev.RxSDO_Cnt, (int)dev.Used_ILen, (int)dev.Used_OLen });
        Assert.Equal(new object[] { 0x185u, 2, 1, "0,0,255,255,255,255,255,255" }, new object[] { dev.TxPDO[0].COBID, (int)dev.TxPDO[0].DLen, (int)dev.TxPDO[0].Cyc_Rtr, string.Join(",", dev.TxPDO[0].Datatype) });
        Assert.Equal(new object[] { 0x305u, 8, 5 }, new object[] { dev.RxPDO[0].COBID, (int)dev.RxPDO[0].DLen, (int)dev.RxPDO[0].Node });
        Assert.Equal(new object[] { 0x6001u, 2, 3, 4, 0x6000u }, new object[] { dev.TxSDO[0].Index, (int)dev.TxSDO[0].SubIndex, (int)dev.TxSDO[0].Datatype, (int)dev.TxSDO[0].DLen, dev.TxSDO[1].Index });
        Assert.Equal(new object[] { 0x7000u, 2, 1 }, new object[] { dev.RxSDO[0].Index, (int)dev.RxSDO[0].SubIndex, (int)dev.RxSDO[0].Datatype });

        // Opening the device again shows what was saved; a cyclic TxPDO (Cyc_Rtr 0) stays so, an
        // empty guard time keeps the stored one, and one over 65535 is saved as 65535.
        dev.TxPDO[0].Cyc_Rtr = 0;
        d = Open(ref dev);
        Assert.Equal("5", Field<ComboBox>(d, "CANID_CBox").Text);
        Assert.Equal("|1|185|2|Byte|Byte|||||||", Row(d, "TxP_listView", 0));
        Assert.Equal("2|6000|01|Byte|", Row(d, "TxS_listView", 1));
        Field<TextBox>(d, "Protect_TxtBox").Text = "";
        // The dialog stays open, so OK and WriteSetting can be run again on the same editor.
        Click(d, "Btn_OK_Click");
        d.WriteSetting(ref dev);
        Assert.Equal(new object[] { 0, 500u }, new object[] { (int)dev.TxPDO[0].Cyc_Rtr, dev.GuardTime });
        Field<TextBox>(d, "Protect_TxtBox").Text = "70000";
        Click(d, "Btn_OK_Click");
        d.WriteSetting(ref dev);
        Assert.Equal(65535u, dev.GuardTime);
        d.Close();
    }

    [Fact]
    public void Adds_over_the_length_limit_or_with_a_used_id_are_refused()
    {
        var dev = NewDevice();
        // With the default TxPDO length of 8, 230 + 8 = 238 is refused, while 230 + 6 = 236 fits.
        var m = new CModule { USED_IN_LEN = 230, USED_OUT_LEN = 233 };
        var d = Open(ref dev, m);
        Assert.Equal("Add TxPDO Error", Refusal(d, "TxP_Btn_Add_Click"));
        Field<ComboBox>(d, "TxP_Len_CBox").SelectedIndex = 5;
        Assert.Null(Refusal(d, "TxP_Btn_Add_Click"));
        // The second 6-byte add is refused even though the module still reads 230, so rows already
        // in the list count toward the room as well.
        Assert.Equal("Add TxPDO Error", Refusal(d, "TxP_Btn_Add_Click"));

        Field<TabControl>(d, "Data_Tab").SelectedIndex = 3;
        Field<ComboBox>(d, "RxS_Type_CBox").SelectedIndex = 3;
        // Type index 3 is 4 bytes, and 233 + 4 = 237 is refused; the 2-byte word fits at 235.
        Assert.Equal("Add RxSDO Error", Refusal(d, "RxS_Btn_Add_Click"));
        Field<ComboBox>(d, "RxS_Type_CBox").SelectedIndex = 1;
        Field<TextBox>(d, "RxS_Idx_TxtBox").Text = "2000";
        Field<TextBox>(d, "RxS_SIdx_TxtBox").Text = "01";
        Assert.Null(Refusal(d, "RxS_Btn_Add_Click"));
        // This add repeats the pair 2000/01, and 235 + 2 = 237 is over the room too, so either
        // check refuses it.
        Assert.Equal("Add RxSDO Error", Refusal(d, "RxS_Btn_Add_Click"));

        // Refused adds leave no row behind: one row each.
        Assert.Single(Field<ListView>(d, "TxP_listView").Items);
        Assert.Single(Field<ListView>(d, "RxS_listView").Items);
        d.Close();
    }

    [Fact]
    public void Shrinking_an_entry_is_accepted_when_the_space_is_full()
    {
        var dev = NewDevice();
        var m = new CModule { USED_IN_LEN = 232, USED_OUT_LEN = 232 };
        var d = Open(ref dev, m);
        // For each tab, in tab order TxPDO, RxPDO, TxSDO, RxSDO: the size combo, the handler
        // prefix and the list.
        string[][] tabs = { new[] { "TxP_Len_CBox", "TxP", "TxP_listView" }, new[] { "RxP_Len_CBox", "RxP", "RxP_listView" }, new[] { "TxS_Type_CBox", "TxS", "TxS_listView" }, new[] { "RxS_Type_CBox", "RxS", "RxS_listView" } };
        for (int tab = 0; tab < 4; tab++)
        {
            // A 4-byte entry fills the space; the module then counts it, as MainForm does on OK.
            Field<TabControl>(d, "Data_Tab").SelectedIndex = tab;
            // Index 3 is 4 bytes in both the length combos and the type combos, so 232 + 4 = 236
            // just fits.
            Field<ComboBox>(d, tabs[tab][0]).SelectedIndex = 3;
            Assert.Null(Refusal(d, tabs[tab][1] + "_Btn_Add_Click"));
            m.USED_IN_LEN = m.USED_OUT_LEN = 236;
            // The entry is cut to 2 bytes on the PDO tabs and to Byte on the SDO tabs.
            Field<ComboBox>(d, tabs[tab][0]).SelectedIndex = tab < 2 ? 1 : 0;
            // The modify is accepted while the module shows no room left (236), because the entry
            // gets smaller.
            Assert.Null(Refusal(d, tabs[tab][1] + "_Btn_Mod_Click"));
            Assert.Contains(tab < 2 ? "|2|" : "|Byte|", Row(d, tabs[tab][2], 0));
            // The module is set back so that the next tab starts with the same room.
            m.USED_IN_LEN = m.USED_OUT_LEN = 232;
        }
        d.Close();
    }

    [Fact]
    public void An_sdo_is_refused_only_when_one_row_has_its_index_and_subindex()
    {
        var dev = NewDevice();
        var d = Open(ref dev);
        foreach (var sdo in new[] { "TxS", "RxS" })
        {
            Field<TabControl>(d, "Data_Tab").SelectedIndex = sdo == "TxS" ? 2 : 3;
            var idx = Field<TextBox>(d, sdo + "_Idx_TxtBox");
            var sidx = Field<TextBox>(d, sdo + "_SIdx_TxtBox");
            var list = Field<ListView>(d, sdo + "_listView");
            // Modify with no row selected does nothing.
            Assert.Null(Refusal(d, sdo + "_Btn_Mod_Click"));
            idx.Text = "600A"; sidx.Text = "01";
            Assert.Null(Refusal(d, sdo + "_Btn_Add_Click"));
            idx.Text = "6001"; sidx.Text = "02";
            Assert.Null(Refusal(d, sdo + "_Btn_Add_Click"));
            // The index of one row and the subindex of another make a new pair.
            idx.Text = "600A"; sidx.Text = "02";
            Assert.Null(Refusal(d, sdo + "_Btn_Add_Click"));
            idx.Text = "600A"; sidx.Text = "01";
            // Only the exact pair 600A/01 is refused. The caption is built from the prefix: "TxS"
            // gives "Add TxSDO Error".
            Assert.Equal("Add " + sdo + "DO Error", Refusal(d, sdo + "_Btn_Add_Click"));
            list.Items[2].Selected = true;
            idx.Text = "6001"; sidx.Text = "01";
            // Row 3 (600A/02) becomes 6001/01, a pair no other row holds.
            Assert.Null(Refusal(d, sdo + "_Btn_Mod_Click"));
            idx.Text = "6001"; sidx.Text = "02";
            // 6001/02 is row 2's pair, so the modify is refused and row 3 stays 6001/01.
            Assert.Equal("Modify " + sdo + "DO Error", Refusal(d, sdo + "_Btn_Mod_Click"));
            Assert.Equal(3, list.Items.Count);
            Assert.Equal("3|6001|01|Byte|", Row(d, sdo + "_listView", 2));
        }
        d.Close();
    }

    [Fact]
    public void Word_and_dword_formats_set_the_following_bytes_and_must_fit_the_length()
    {
        var dev = NewDevice();
        var d = Open(ref dev);
        // Index 1 on D0 makes D0 and D1 the word W_0 and W_1.
        Pick(d, "TxP_D0_CBox", 1);
        // Index 3 on D2 makes D2 to D5 the dword DW_0 to DW_3.
        Pick(d, "TxP_D2_CBox", 3);
        // D7 is the last byte, so a word there has no second byte and D7 stays Byte. Index 2 is
        // the reversed word, as RxP_D1 shows below.
        Pick(d, "TxP_D7_CBox", 2);
        Click(d, "TxP_Btn_Add_Click");
        // The node combo is untouched, so the COB-ID uses node 1: 0x180 + 1 = 0x181. The length
        // keeps its default of 8.
        Assert.Equal("|1|181|8|W_0|W_1|DW_0|DW_1|DW_2|DW_3|Byte|Byte|", Row(d, "TxP_listView", 0));

        Field<TabControl>(d, "Data_Tab").SelectedIndex = 1;
        // Index 6 fills D4 to D7 in reverse, leaving D5 to D7 as DW_2, DW_1 and DW_0.
        Pick(d, "RxP_D4_CBox", 6);
        Assert.Equal("DW_2 DW_1 DW_0", Field<ComboBox>(d, "RxP_D5_CBox").Text + " " + Field<ComboBox>(d, "RxP_D6_CBox").Text + " " + Field<ComboBox>(d, "RxP_D7_CBox").Text);
        // Index 2 on D1 writes W_1 then W_0 over D1 and D2.
        Pick(d, "RxP_D1_CBox", 2);
        Field<ComboBox>(d, "RxP_Len_CBox").SelectedIndex = 5;
        // After the length is cut to 6 (index 5), a dword from D4 would need D4 to D7, and the row
        // ends with D4 and D5 as Byte.
        Pick(d, "RxP_D4_CBox", 3);
        Click(d, "RxP_Btn_Add_Click");
        Assert.Equal("|1|201|6|Byte|W_1|W_0|Byte|Byte|Byte|||", Row(d, "RxP_listView", 0));

        // A type too long for the packet, picked on the second byte of a word, leaves the word.
        Pick(d, "RxP_D3_CBox", 1);
        Pick(d, "RxP_D4_CBox", 3);
        // The dword would run past the sixth byte, so D3 and D4 keep the word set on D3.
        Assert.Equal("W_0 W_1", Field<ComboBox>(d, "RxP_D3_CBox").Text + " " + Field<ComboBox>(d, "RxP_D4_CBox").Text);
        Field<TabControl>(d, "Data_Tab").SelectedIndex = 0;
        Field<ComboBox>(d, "TxP_Len_CBox").SelectedIndex = 3;
        Pick(d, "TxP_D1_CBox", 1);
        Pick(d, "TxP_D2_CBox", 3);
        // With a length of 4, a dword from D2 would end at D5, so the word on D1 and D2 stays.
        Assert.Equal("W_0 W_1", Field<ComboBox>(d, "TxP_D1_CBox").Text + " " + Field<ComboBox>(d, "TxP_D2_CBox").Text);
        d.Close();
    }
}
