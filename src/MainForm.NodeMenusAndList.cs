/*
 * Menu handlers for editing the system node and the selected device node, saving and loading one
 * device's settings as a comma-separated .info file, and filling listView1 with a summary of
 * either the system or one device. Each device handler first finds the index of SelectNode by
 * comparing it against tree_node.DEV_Node, and returns quietly when no device node is selected.
 * Edits work on a temporary struct: it is read with GetSysSetting or GetModSetting, changed by a
 * dialog or by the file, and stored back with SetSysSetting or SetModSetting before the matching
 * list view is redrawn. The save and load handlers share one field layout, so a change to one must
 * be mirrored in the other.
 */
#region 命名空間參考
using System;
#endregion

namespace PCPM_Tool
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		#region "SysEdit"
        //兩個Edit圈選起來
        private void SysEdit_Item_Click(System.Object sender, System.EventArgs e)
        {
            //CPecialSetting對話方塊
            Int32 i = 0;
            // Fills the dialog's choice lists so that entry i-1 holds the text of i: element 0 is
            // "1" and element 126 is "127". Both arrays therefore need at least 127 entries.
            for (i = 1; i <= 127; i++)
            {
                module.CANopen_Timeout_name[i - 1] = i.ToString();
                module.CANopen_BootUpDelay_name[i - 1] = i.ToString();
            }
            // Same pattern for the device choice list, which gets "1" to "10" in elements 0 to 9.
            for (i = 1; i <= 10; i++)
            {
                module.CANopen_Dev_name[i - 1] = i.ToString();
            }

            STRUC_CANopenCommonParas Temp_CommonParas = new STRUC_CANopenCommonParas();
            // Loads the current system settings into the temporary struct that the dialog edits.
            // Nothing is stored back unless the dialog returns OK, since SetSysSetting is only
            // called in that branch.
            GetSysSetting(ref Temp_CommonParas);
            byte Old_device_Cnt = Temp_CommonParas.device_Cnt;//先記著，以免若刪除了Device時，尚有設定過的資料亦被清除
            CPSetting Temp = new CPSetting(ref Temp_CommonParas, this, true);

            if (Temp.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // WriteSetting must run before SetSysSetting so that the dialog's values are in
                // the struct when it is stored.
                Temp.WriteSetting(ref Temp_CommonParas);
                // SetSysSetting gets the count from before the edit along with the new settings,
                // so it can compare the device count before and after.
                SetSysSetting(ref Temp_CommonParas, Old_device_Cnt);
                //只要此mod是被包含再System裡的，都應該用M7000的方式顯示
                ShowListviewOfSystem("GW-7553-CPM");
                UpdateSetting();
            }
        }
		#endregion

		#region "DevEdit"
        /// <summary>
        /// Opens the device dialog for the device node currently selected in the tree and stores
        /// the result under that node's index.
        /// </summary>
        private void DevEdit_Item_Click(System.Object sender, System.EventArgs e)
        {
            //區分Device_1~Device_127雙擊情況
            byte DEV_No = 0;
            bool IsDevice = false;//查詢有無點Device，無則return
            Int32 i = 0;
            // ID choice list: element 0 holds "1" and element 126 holds "127".
            for (i = 1; i <= 127; i++)
            {
                module.CANopen_ID_name[i - 1] = i.ToString();
            }
            //CPecialSetting對話方塊
            for (DEV_No = 0; DEV_No <= (module.MAX_DEVICE_AMOUNT - 1); DEV_No++)
            {
                // The loop exits with DEV_No set to the matching index; with no match, DEV_No ends
                // at MAX_DEVICE_AMOUNT and IsDevice stays false.
                if (SelectNode == tree_node.DEV_Node[DEV_No])
                {
                    IsDevice = true;
                    break;
                }
            }
            // Any node that is not a device node (for example the system node) ends the handler
            // here, before any settings are read or written.
            if (IsDevice == false)
            {
                return;
            }

            STRUC_CANopenDeviceParas Temp_DevNum = new STRUC_CANopenDeviceParas();
            // The dialog edits a copy filled from the stored settings of this device index;
            // cancelling leaves the stored settings untouched.
            GetModSetting(ref Temp_DevNum, DEV_No);
            EditDevice Temp = new EditDevice(ref Temp_DevNum, DEV_No, this);
            if (Temp.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Temp.WriteSetting(ref Temp_DevNum);
                Temp.Close();
                // SetModSetting stores the edited copy under the same index before the list is
                // redrawn from the stored data.
                SetModSetting(ref Temp_DevNum, DEV_No);
                // The node text is passed on because ShowListviewOfDevice gets the device index by
                // parsing the digits after its seventh character.
                ShowListviewOfDevice(SelectNode.Text);
            }
        }
        #endregion

        /// <summary>
        /// Writes the selected device's settings to a user-chosen file as one comma-separated line
        /// that LoadFile_Item_Click reads back.
        /// </summary>
        private void SaveFile_Item_Click(object sender, System.EventArgs e)
        {

            bool isfind = false;
            byte devsel = 0;
            for (; devsel < module.MAX_DEVICE_AMOUNT; devsel++)
            {

                if (SelectNode == tree_node.DEV_Node[devsel])
                {
                    isfind = true;
                    break;
                }

            }
            // Only a device node can be saved; for any other selection no dialog is shown.
            if (isfind == false)
                return;
            saveFileDialog1.DefaultExt = "info";
            saveFileDialog1.Filter = "info files (*.info)|*.info|All files (*.*)|*.*";
            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {

                if (isfind == true)
                {
                    // The file is overwritten (append is false) and written as UTF-16.
                    System.IO.StreamWriter sw = new System.IO.StreamWriter(saveFileDialog1.FileName, false, System.Text.Encoding.Unicode);
                    byte node = SLAVE.DevNum[devsel].Node;
                    byte Heart_Guard = SLAVE.DevNum[devsel].Heart_Guard;
                    UInt16 GuardTime = (UInt16)SLAVE.DevNum[devsel].GuardTime;
                    byte TxPDO_Cnt = SLAVE.DevNum[devsel].TxPDO_Cnt;
                    byte RxPDO_Cnt = SLAVE.DevNum[devsel].RxPDO_Cnt;
                    byte TxSDO_Cnt = SLAVE.DevNum[devsel].TxSDO_Cnt;
                    byte RxSDO_Cnt = SLAVE.DevNum[devsel].RxSDO_Cnt;
                    // The seven header fields come first. Their order fixes the indexes 0 to 6
                    // that the load handler reads.
                    sw.Write(node + "," + Heart_Guard + "," + GuardTime + "," + TxPDO_Cnt + "," + RxPDO_Cnt + "," + TxSDO_Cnt + "," + RxSDO_Cnt);
                    // Each PDO adds 11 fields: COBID, Cyc_Rtr, DLen and all eight Datatype
                    // entries, whatever DLen is. The load handler relies on this fixed stride of
                    // 11.
                    for (int pdo = 0; pdo < TxPDO_Cnt; pdo++)
                    {
                        // COBID is written in hex with at least two digits, so it must be parsed
                        // back with base 16.
                        sw.Write("," + SLAVE.DevNum[devsel].TxPDO[pdo].COBID.ToString("X2") + "," + SLAVE.DevNum[devsel].TxPDO[pdo].Cyc_Rtr +
                             "," + SLAVE.DevNum[devsel].TxPDO[pdo].DLen);
                        for (int i = 0; i < 8; i++)
                        {
                            sw.Write("," + SLAVE.DevNum[devsel].TxPDO[pdo].Datatype[i]);
                        }

                    }
                    for (int pdo = 0; pdo < RxPDO_Cnt; pdo++)
                    {
                        sw.Write("," + SLAVE.DevNum[devsel].RxPDO[pdo].COBID.ToString("X2") + "," + SLAVE.DevNum[devsel].RxPDO[pdo].Cyc_Rtr +
                                "," + SLAVE.DevNum[devsel].RxPDO[pdo].DLen);
                        for (int i = 0; i < 8; i++)
                        {
                            sw.Write("," + SLAVE.DevNum[devsel].RxPDO[pdo].Datatype[i]);
                        }

                    }
                    // Each SDO adds 4 fields: Index as at least four hex digits, SubIndex as at
                    // least two hex digits, then DLen and Datatype in decimal. For example, one
                    // TxPDO and one TxSDO and no Rx entries give 7 + 11 + 4 = 22 fields.
                    for (int sdo = 0; sdo < TxSDO_Cnt; sdo++)
                    {

                        sw.Write("," + SLAVE.DevNum[devsel].TxSDO[sdo].Index.ToString("X4") + "," + SLAVE.DevNum[devsel].TxSDO[sdo].SubIndex.ToString("X2") + "," + SLAVE.DevNum[devsel].TxSDO[sdo].DLen +
                                "," + SLAVE.DevNum[devsel].TxSDO[sdo].Datatype);

                    }
                    for (int sdo = 0; sdo < RxSDO_Cnt; sdo++)
                    {

                        sw.Write("," + SLAVE.DevNum[devsel].RxSDO[sdo].Index.ToString("X4") + "," + SLAVE.DevNum[devsel].RxSDO[sdo].SubIndex.ToString("X2") + "," + SLAVE.DevNum[devsel].RxSDO[sdo].DLen +
                                "," + SLAVE.DevNum[devsel].RxSDO[sdo].Datatype);

                    }

                    // No line break is written, so the whole record stays on the single line the
                    // load handler reads.
                    sw.Close();
                }



            }
        }
        /// <summary>
        /// Reads a file in the save handler's layout into a new device struct and tries to store it
        /// under the selected device index, keeping the old settings if storing fails.
        /// </summary>
        private void LoadFile_Item_Click(object sender, System.EventArgs e)
        {

            bool isfind = false;
            byte devsel = 0;
            for (; devsel < module.MAX_DEVICE_AMOUNT; devsel++)
            {

                if (SelectNode == tree_node.DEV_Node[devsel])
                {
                    isfind = true;
                    break;
                }

            }
            if (isfind == false)
                return;
            openFileDialog1.DefaultExt = "info";
            openFileDialog1.Filter = "info files (*.info)|*.info|All files (*.*)|*.*";

            // Every parse below can throw: non-numeric text, values out of range for byte or
            // UInt16, or a line with fewer fields than the counts need. All of these end in the
            // catch's message box, and no settings are changed.
            try
            {
                if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    STRUC_CANopenDeviceParas NewDev, OldDev;

                    if (isfind == true)
                    {
                        string str;
                        System.IO.StreamReader sr = new System.IO.StreamReader(openFileDialog1.FileName);
                        // Only the first line is read; the save writes all fields as a single line
                        // with no newline. An empty file makes str null and Split throws; this and
                        // any parse error end in the error box of the catch below.
                        str = sr.ReadLine();
                        sr.Close();
                        string[] strArray = str.Split(',');

                        //設定slave info
                        NewDev = new STRUC_CANopenDeviceParas();
                        // Header fields are decimal. For example, a count above 255 makes
                        // Convert.ToByte throw.
                        NewDev.Node = System.Convert.ToByte(strArray[0]);
                        NewDev.Heart_Guard = System.Convert.ToByte(strArray[1]);
                        NewDev.GuardTime = System.Convert.ToUInt16(strArray[2]);
                        NewDev.TxPDO_Cnt = System.Convert.ToByte(strArray[3]);
                        NewDev.RxPDO_Cnt = System.Convert.ToByte(strArray[4]);
                        NewDev.TxSDO_Cnt = System.Convert.ToByte(strArray[5]);
                        NewDev.RxSDO_Cnt = System.Convert.ToByte(strArray[6]);

                        //配置記憶體
                        NewDev.TxPDO = new STRUC_PDOParas[NewDev.TxPDO_Cnt];
                        NewDev.RxPDO = new STRUC_PDOParas[NewDev.RxPDO_Cnt];
                        NewDev.TxSDO = new STRUC_SDOParas[NewDev.TxSDO_Cnt];
                        NewDev.RxSDO = new STRUC_SDOParas[NewDev.RxSDO_Cnt];

                        #region "設定NewDev.TxPDO"
                        int TxPDOStart, RxPDOStart, TxSDOStart, RxSDOStart;

                        // PDO and SDO fields follow the 7 header fields at indexes 0 to 6.
                        TxPDOStart = 7;
                        // Worked example: with 2 TxPDOs and 1 RxPDO, RxPDOs start at field 2*11+7 = 29
                        // and TxSDOs at 1*11+29 = 40.
                        RxPDOStart = NewDev.TxPDO_Cnt * 11 + TxPDOStart;
                        TxSDOStart = NewDev.RxPDO_Cnt * 11 + RxPDOStart;
                        // SDO blocks use a stride of 4 instead of 11.
                        RxSDOStart = NewDev.TxSDO_Cnt * 4 + TxSDOStart;
                        //g取在input範圍
                        NewDev.Used_ILen = 0;
                        NewDev.Used_OLen = 0;
                        for (int i = 0; i < NewDev.TxPDO_Cnt; i++)
                        {
                            NewDev.TxPDO[i].Datatype = new byte[8];
                            NewDev.TxPDO[i].Node = NewDev.Node;
                            // COBID is parsed as hex to match the save format, while Cyc_Rtr, DLen
                            // and Datatype are decimal.
                            NewDev.TxPDO[i].COBID = System.Convert.ToUInt16(strArray[TxPDOStart + i * 11], 16);
                            NewDev.TxPDO[i].Cyc_Rtr = System.Convert.ToByte(strArray[TxPDOStart + 1 + i * 11]);
                            NewDev.TxPDO[i].DLen = System.Convert.ToByte(strArray[TxPDOStart + 2 + i * 11]);
                            // The sum is kept in a byte, so in the default unchecked context it
                            // keeps only the low 8 bits: 200 + 100 becomes 44.
                            NewDev.Used_ILen = (byte)(NewDev.Used_ILen + NewDev.TxPDO[i].DLen);

                            for (int j = 0; j < 8; j++)
                            {
                                NewDev.TxPDO[i].Datatype[j] = System.Convert.ToByte(strArray[TxPDOStart + 3 + i * 11 + j]);
                            }

                        }
                        //g取在OUTput範圍
                        for (int i = 0; i < NewDev.RxPDO_Cnt; i++)
                        {
                            NewDev.RxPDO[i].Datatype = new byte[8];
                            NewDev.RxPDO[i].Node = NewDev.Node;
                            NewDev.RxPDO[i].COBID = System.Convert.ToUInt16(strArray[RxPDOStart + i * 11], 16);
                            NewDev.RxPDO[i].Cyc_Rtr = System.Convert.ToByte(strArray[RxPDOStart + 1 + i * 11]);
                            NewDev.RxPDO[i].DLen = System.Convert.ToByte(strArray[RxPDOStart + 2 + i * 11]);
                            NewDev.Used_OLen = (byte)(NewDev.Used_OLen + NewDev.RxPDO[i].DLen);
                            for (int j = 0; j < 8; j++)
                            {
                                NewDev.RxPDO[i].Datatype[j] = System.Convert.ToByte(strArray[RxPDOStart + 3 + i * 11 + j]);
                            }

                        }

                        //g取在INput範圍
                        for (int i = 0; i < NewDev.TxSDO_Cnt; i++)
                        {
                            NewDev.TxSDO[i].Node = NewDev.Node;
                            // Index and SubIndex are hex, as the save handler wrote them; DLen and
                            // Datatype are decimal.
                            NewDev.TxSDO[i].Index = System.Convert.ToUInt16(strArray[TxSDOStart + i * 4], 16);
                            NewDev.TxSDO[i].SubIndex = System.Convert.ToByte(strArray[TxSDOStart + 1 + i * 4], 16);
                            NewDev.TxSDO[i].DLen = System.Convert.ToByte(strArray[TxSDOStart + 2 + i * 4]);
                            NewDev.Used_ILen = (byte)(NewDev.Used_ILen + NewDev.TxSDO[i].DLen);
                            NewDev.TxSDO[i].Datatype = System.Convert.ToByte(strArray[TxSDOStart + 3 + i * 4]);

                        }
                        //g取在OUTput範圍
                        for (int i = 0; i < NewDev.RxSDO_Cnt; i++)
                        {
                            NewDev.RxSDO[i].Node = NewDev.Node;
                            NewDev.RxSDO[i].Index = System.Convert.ToUInt16(strArray[RxSDOStart + i * 4], 16);
                            NewDev.RxSDO[i].SubIndex = System.Convert.ToByte(strArray[RxSDOStart + 1 + i * 4], 16);
                            NewDev.RxSDO[i].DLen = System.Convert.ToByte(strArray[RxSDOStart + 2 + i * 4]);
                            NewDev.Used_OLen = (byte)(NewDev.Used_OLen + NewDev.RxSDO[i].DLen);
                            NewDev.RxSDO[i].Datatype = System.Convert.ToByte(strArray[RxSDOStart + 3 + i * 4]);
                        }
                        #endregion
                        OldDev = new STRUC_CANopenDeviceParas();
                        // The current settings are saved first so they can be put back.
                        GetModSetting(ref OldDev,devsel);

                        // If SetModSetting returns false for the loaded device, the saved copy is
                        // stored again. An exception thrown inside SetModSetting skips this
                        // restore and goes straight to the catch.
                        if (SetModSetting(ref NewDev, devsel) == false)
                        {
                            SetModSetting(ref OldDev, devsel);
                        }
                        // The list is redrawn in both cases, so it shows whichever settings ended
                        // up stored.
                        ShowListviewOfDevice(SelectNode.Text);
                    }

                }
            }
            catch (Exception ex)
            {
                // The exception's own message is the only detail shown to the user.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Shows the system summary and returns true only for "GW-7553-CPM". Any other name leaves
        /// the list cleared and returns false.
        /// </summary>
        private bool ShowListviewOfSystem(string sysname)
        {
            System.Windows.Forms.ListViewItem Litem;
            // The list is cleared first, so no rows from a previous view remain on either path.
            listView1.Items.Clear();
            bool Isok = false;

            if (sysname == "GW-7553-CPM")
            {
                Isok = true;

                Litem = listView1.Items.Add("-----------CANopen-----------");
                Litem = listView1.Items.Add("CANopen Slave Amount:");
                Litem.SubItems.Add(SLAVE.CommonParas.device_Cnt.ToString());
                Litem = listView1.Items.Add("CANopen Baudrate (Kbps):");
                Litem.SubItems.Add(SLAVE.CommonParas.baud.ToString());
                Litem = listView1.Items.Add("CANopen Max. Length:");
                Litem.SubItems.Add(DetectLength());
                Litem = listView1.Items.Add("CANopen Message Interval (ms):");
                Litem.SubItems.Add(SLAVE.CommonParas.Timeoutval.ToString());
                Litem = listView1.Items.Add("CANopen Boot Up Delay (s):");
                Litem.SubItems.Add(SLAVE.CommonParas.BootUpDelayval.ToString());
                Litem = listView1.Items.Add("");

                Litem = listView1.Items.Add("-----------PROFIBUS-----------");
                Litem = listView1.Items.Add("PROFIBUS Baudrate (Kbps):");
                // The PROFIBUS baud code is mapped to text for codes 0x00 to 0x09, with 0x00 the
                // fastest rate and each higher code slower.
                switch (STRUC_ProfiParas.BaudRate)
                {
                    case 0x00:
                        Litem.SubItems.Add("12000 Kbps");
                        break;

                    case 0x01:
                        Litem.SubItems.Add("6000 Kbps");
                        break;

                    case 0x02:
                        Litem.SubItems.Add("3000 Kbps");
                        break;

                    case 0x03:
                        Litem.SubItems.Add("1500 Kbps");
                        break;

                    case 0x04:
                        Litem.SubItems.Add("500 Kbps");
                        break;

                    case 0x05:
                        Litem.SubItems.Add("187.5 Kbps");
                        break;

                    case 0x06:
                        Litem.SubItems.Add("93.75 Kbps");
                        break;

                    case 0x07:
                        Litem.SubItems.Add("45.45 Kbps");
                        break;

                    case 0x08:
                        Litem.SubItems.Add("19.2 Kbps");
                        break;

                    case 0x09:
                        Litem.SubItems.Add("9.6 Kbps");
                        break;

                   
                    // Code 0x0F is shown as a search state, not a rate.
                    case 0x0F:
                        Litem.SubItems.Add("Search...");
                        break;

                    // Any other code, including 0x0A to 0x0E, is shown as "0".
                    default:
                        Litem.SubItems.Add("0");
                        break;

                }
                Litem = listView1.Items.Add("GW-7553-CPM Station ID:");
                // Station IDs above 127 are shown as "0", not as their value.
                if (STRUC_ProfiParas.Station_ID <= 127)
                {
                    Litem.SubItems.Add(STRUC_ProfiParas.Station_ID.ToString());
                }
                else
                {
                    Litem.SubItems.Add("0");
                }
                Litem = listView1.Items.Add("Module Count:");
                // Counts above 110 are displayed as "0", but the loop below still uses the raw
                // count.
                if (STRUC_ProfiParas.CCmd_Cnt <= 110)
                {
                    Litem.SubItems.Add(STRUC_ProfiParas.CCmd_Cnt.ToString());
                }
                else
                {
                    Litem.SubItems.Add("0");
                }
                if (STRUC_ProfiParas.CCmd_Cnt > 0)
                {
                    // The bound is inclusive, so CCmd_Cnt + 1 rows are added. Entry 0 gets only
                    // its name, and entries 1 to CCmd_Cnt also get their COBID with at least three
                    // hex digits. For example, a count of 2 adds rows for indexes 0, 1 and 2.
                    for (int i = 0; i <= STRUC_ProfiParas.CCmd_Cnt; i++)
                     {
                         Litem = listView1.Items.Add(STRUC_ProfiParas.Module_Name[i]);
                         if (i > 0)
                             Litem.SubItems.Add("COBID : 0x" + STRUC_ProfiParas.COBID[i].ToString("X3"));
                     }
                }
              
            }

            return Isok;
        }
        /// <summary>
        /// Shows the summary of one device whose node text carries its number, and returns whether
        /// a row set was shown.
        /// </summary>
        private bool ShowListviewOfDevice(string devname)
        {
            System.Windows.Forms.ListViewItem Litem;

            listView1.Items.Clear();
            bool Isok = false;

            // The text after the first seven characters is parsed as the device number and turned
            // into a zero-based index. For example, "Device_3" gives "3", which becomes index 2.
            int devsel = System.Convert.ToInt16(devname.Substring(7));
            devsel--;

            // Only indexes below device_Cnt are shown; a higher index leaves the list empty and
            // returns false.
            for (int i = 0; i < SLAVE.CommonParas.device_Cnt; i++)
            {
                if (devsel == i)
                {
                    Isok = true;
                    Litem = listView1.Items.Add("CANopen Device ID:");

                    // A node value of 0xFF is shown as "N/A" instead of a number.
                    if (SLAVE.DevNum[i].Node == 0XFF)
                    {
                        Litem.SubItems.Add("N/A");
                    }
                    else
                    {
                        Litem.SubItems.Add(SLAVE.DevNum[i].Node.ToString());
                    }

                    Litem = listView1.Items.Add("");
                    Litem = listView1.Items.Add("Protext Type (ms):");

                    // Heart_Guard 0 shows heartbeat, 1 shows guarding, and any other value shows
                    // "N/A". The same GuardTime value is shown for both modes.
                    switch (SLAVE.DevNum[i].Heart_Guard)
                    {
                        case 0x00:
                            Litem.SubItems.Add("Heartbeat: " + SLAVE.DevNum[i].GuardTime.ToString());
                            break;

                        case 0x01:
                            Litem.SubItems.Add("Guarding: " + SLAVE.DevNum[i].GuardTime.ToString());
                            break;

                        default:
                            Litem.SubItems.Add("N/A");
                            break;
                    }


                    Litem = listView1.Items.Add("");
                    Litem = listView1.Items.Add("TxPDO Count:");
                    Litem.SubItems.Add(SLAVE.DevNum[i].TxPDO_Cnt.ToString());
                    Litem = listView1.Items.Add("");
                    Litem = listView1.Items.Add("RxPDO Count:");
                    Litem.SubItems.Add(SLAVE.DevNum[i].RxPDO_Cnt.ToString());
                    Litem = listView1.Items.Add("");
                    Litem = listView1.Items.Add("TxSDO Count:");

                    Litem.SubItems.Add(SLAVE.DevNum[i].TxSDO_Cnt.ToString());
                    Litem = listView1.Items.Add("");
                    Litem = listView1.Items.Add("RxSDO Count:");
                    Litem.SubItems.Add(SLAVE.DevNum[i].RxSDO_Cnt.ToString());
                    Litem = listView1.Items.Add("");
                    // These are the sums rebuilt from DLen values, as the load handler computes
                    // them.
                    Litem = listView1.Items.Add("Used Output Length (byte):");
                    Litem.SubItems.Add(SLAVE.DevNum[i].Used_OLen.ToString());
                    Litem = listView1.Items.Add("");
                    Litem = listView1.Items.Add("Used Input Length (byte):");
                    Litem.SubItems.Add(SLAVE.DevNum[i].Used_ILen.ToString());
                    Litem = listView1.Items.Add("");
                    break;
                }

            }

            return Isok;
        }

	}
}
