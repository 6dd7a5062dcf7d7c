using System;
using System.Windows.Forms;

namespace PCPM_Tool
{
    public partial class EditDevice : Form
    {
        #region --- ¸ÐhĹÜk ---
        //==============================
        // ¥Ń¦É Form ÉŌ©l¤ő¤ÎŞővÄÄÝ©Ę¡C
        //==============================
        void SetInitialRxPListView(int datanum)
        {
            ListViewItem tempItem = new ListViewItem();
            // Checkboxes must be on before the Checked state is set.
            RxP_listView.CheckBoxes = true;
            tempItem = RxP_listView.Items.Add("");
            // The Checked state is set by item position, so it only reaches the new item when
            // datanum equals the current item count. Rows must therefore be added in order,
            // starting from an empty list.
            if (mod_setting.RxPDO[datanum].Cyc_Rtr == 1)
            {
                RxP_listView.Items[datanum].Checked = true;
            }
            tempItem.SubItems.Add((datanum + 1).ToString());
            tempItem.SubItems.Add(mod_setting.RxPDO[datanum].COBID.ToString("X2"));
            // Columns are: checkbox/blank, entry number, COBID in hex, length, then one column per
            // data byte. Each row therefore always has 4 + 8 subitems, which ChangeDataType relies
            // on through the SubItems[4 + num] index.
            int datalen = mod_setting.RxPDO[datanum].DLen;
            tempItem.SubItems.Add(datalen.ToString());
            // add datatype str
            for (int i = 0; i < datalen; i++)
            {
                tempItem.SubItems.Add(TransDataTypetoStr(0, BackupRxPDataTypeIdx[i]));
            }

            // Unused byte columns are padded with empty text so every row has the same column
            // count. ChangeDataType treats "" as Byte.
            for (int i = datalen; i < 8; i++)
            {
                tempItem.SubItems.Add("");
            }           
        }

        void SetInitialTxSListView(int datanum)
        {
            ListViewItem tempItem = new ListViewItem();
            tempItem = TxS_listView.Items.Add((datanum + 1).ToString());
            tempItem.SubItems.Add(mod_setting.TxSDO[datanum].Index.ToString("X2"));
            tempItem.SubItems.Add(mod_setting.TxSDO[datanum].SubIndex.ToString("X2"));
            tempItem.SubItems.Add(TransDataTypetoStr(1, mod_setting.TxSDO[datanum].Datatype));
        }

        void SetInitialRxSListView(int datanum)
        {
            ListViewItem tempItem = new ListViewItem();

            tempItem = RxS_listView.Items.Add((datanum + 1).ToString());
            tempItem.SubItems.Add(mod_setting.RxSDO[datanum].Index.ToString("X2"));
            tempItem.SubItems.Add(mod_setting.RxSDO[datanum].SubIndex.ToString("X2"));
            tempItem.SubItems.Add(TransDataTypetoStr(1, mod_setting.RxSDO[datanum].Datatype));
        }

        //==============================
        // ¨ú±o³ę¤@¸ę®Ć¨Ć¦â°Ï°ě¸ę®ĆȘșłŚżù¤j¤p¡C
        //==============================
        /// <summary>
        /// ¨ú±o³ę¤@¸ę®Ć¨Ć¦â°Ï°ě¸ę®ĆȘșłŚżù¤j¤p¡C
        /// </summary>
        /// <param name="owner">1=TPDO, 3=RPDO, 2=TSDO, 4=RSDO</param>
        /// <param name="datanum">­È¤©±qlistView1ȘșItemsȘș­ÓźÆ</param>
        /// <returns>0=¨S¦łŠhŸÆ, 1=byte´ú, 2=word´ú, 4=Double´ú </returns>
        int CheckOtherDataField(int owner, int datanum)
        {
            // The two arguments are summed, so the owner code shifts the lookup position within
            // the control-length array. The caller must keep owner + datanum inside that array.
            int TempIdx = owner + datanum;
            int ControlLen = 0;
            // Only the TxP (0) and RxP (1) tabs have per-byte control lengths. On the SDO tabs
            // this returns 0.
            if (Data_Tab.SelectedIndex == 0)
            {
                ControlLen = TxPDataControlLen[TempIdx];
            }
            else if (Data_Tab.SelectedIndex == 1)
            {
                ControlLen = RxPDataControlLen[TempIdx];
            }
            return ControlLen;
        }

        /// <summary>
        /// Takes a snapshot of all sixteen per-byte type selections, so that the list rows can be
        /// rebuilt after the combos change. Array slot n mirrors combo Dn.
        /// </summary>
        void BackupDataTypeIndex()
        {
            // Current Data Type »ÝŒn³Æ·ç¤@¶¤ĄÎ
            BackupTxPDataTypeIdx[0] = TxP_D0_CBox.SelectedIndex;
            BackupTxPDataTypeIdx[1] = TxP_D1_CBox.SelectedIndex;
            BackupTxPDataTypeIdx[2] = TxP_D2_CBox.SelectedIndex;
            BackupTxPDataTypeIdx[3] = TxP_D3_CBox.SelectedIndex;
            BackupTxPDataTypeIdx[4] = TxP_D4_CBox.SelectedIndex;
            BackupTxPDataTypeIdx[5] = TxP_D5_CBox.SelectedIndex;
            BackupTxPDataTypeIdx[6] = TxP_D6_CBox.SelectedIndex;
            BackupTxPDataTypeIdx[7] = TxP_D7_CBox.SelectedIndex;

            BackupRxPDataTypeIdx[0] = RxP_D0_CBox.SelectedIndex;
            BackupRxPDataTypeIdx[1] = RxP_D1_CBox.SelectedIndex;
            BackupRxPDataTypeIdx[2] = RxP_D2_CBox.SelectedIndex;
            BackupRxPDataTypeIdx[3] = RxP_D3_CBox.SelectedIndex;
            BackupRxPDataTypeIdx[4] = RxP_D4_CBox.SelectedIndex;
            BackupRxPDataTypeIdx[5] = RxP_D5_CBox.SelectedIndex;
            BackupRxPDataTypeIdx[6] = RxP_D6_CBox.SelectedIndex;
            BackupRxPDataTypeIdx[7] = RxP_D7_CBox.SelectedIndex;
        }

        /// <summary>
        /// Puts a byte-format combo back to its previous type after a refused choice. The combo
        /// still has focus, so without RestoringDataType its handler would take that type as a
        /// new choice and, on a byte of an earlier field, break the field up.
        /// </summary>
        void RestoreDataType(ComboBox typeCBox, int typeIdx)
        {
            RestoringDataType = true;
            typeCBox.SelectedIndex = typeIdx;
            RestoringDataType = false;
        }

        /// <summary>
        /// Sums the control lengths of the first datacnt bytes of the active PDO tab. datacnt must
        /// not exceed the array length. On the SDO tabs the result is always 0.
        /// </summary>
        int GetTotalDataControlLen(int datacnt)
        {
            int TotalLen = 0;
            if (Data_Tab.SelectedIndex == 0)
            {
                for (int i = 0; i < datacnt; i++)
                {
                    TotalLen = TotalLen + TxPDataControlLen[i];
                }
            }
            else if (Data_Tab.SelectedIndex == 1)
            {
                for (int i = 0; i < datacnt; i++)
                {
                    TotalLen = TotalLen + RxPDataControlLen[i];
                }
            }
            return TotalLen;
        }

        /// <summary>
        /// Copies the type text of byte column num of the selected row back into its combo. The
        /// selection must be non-empty, or SelectedItems[0] throws. Text that matches no known name
        /// leaves the combo unchanged.
        /// </summary>
        void ChangeDataType(int num)
        {
            string tempDataType;
            if (Data_Tab.SelectedIndex == 0)
            {
                // Byte columns start at subitem 4, after the checkbox, number, COBID and length
                // columns.
                tempDataType = TxP_listView.SelectedItems[0].SubItems[4 + num].Text;

                switch (num)
                {
                    case 0:
                        // The combo item order must match these strings: Byte, W_0, W_1, DW_0 to
                        // DW_3 map to indexes 0 to 6.
                        if (tempDataType == "Byte" || tempDataType == "")
                            TxP_D0_CBox.SelectedIndex = 0;
                        else if (tempDataType == "W_0")
                            TxP_D0_CBox.SelectedIndex = 1;
                        else if (tempDataType == "W_1")
                            TxP_D0_CBox.SelectedIndex = 2;
                        else if (tempDataType == "DW_0")
                            TxP_D0_CBox.SelectedIndex = 3;
                        else if (tempDataType == "DW_1")
                            TxP_D0_CBox.SelectedIndex = 4;
                        else if (tempDataType == "DW_2")
                            TxP_D0_CBox.SelectedIndex = 5;
                        else if (tempDataType == "DW_3")
                            TxP_D0_CBox.SelectedIndex = 6;
                        break;

                    case 1:
                        if (tempDataType == "Byte" || tempDataType == "")
                            TxP_D1_CBox.SelectedIndex = 0;
                        else if (tempDataType == "W_0")
                            TxP_D1_CBox.SelectedIndex = 1;
                        else if (tempDataType == "W_1")
                            TxP_D1_CBox.SelectedIndex = 2;
                        else if (tempDataType == "DW_0")
                            TxP_D1_CBox.SelectedIndex = 3;
                        else if (tempDataType == "DW_1")
                            TxP_D1_CBox.SelectedIndex = 4;
                        else if (tempDataType == "DW_2")
                            TxP_D1_CBox.SelectedIndex = 5;
                        else if (tempDataType == "DW_3")
                            TxP_D1_CBox.SelectedIndex = 6;
                        break;

                    case 2:
                        if (tempDataType == "Byte" || tempDataType == "")
                            TxP_D2_CBox.SelectedIndex = 0;
                        else if (tempDataType == "W_0")
                            TxP_D2_CBox.SelectedIndex = 1;
                        else if (tempDataType == "W_1")
                            TxP_D2_CBox.SelectedIndex = 2;
                        else if (tempDataType == "DW_0")
                            TxP_D2_CBox.SelectedIndex = 3;
                        else if (tempDataType == "DW_1")
                            TxP_D2_CBox.SelectedIndex = 4;
                        else if (tempDataType == "DW_2")
                            TxP_D2_CBox.SelectedIndex = 5;
                        else if (tempDataType == "DW_3")
                            TxP_D2_CBox.SelectedIndex = 6;
                        break;

                    case 3:
                        if (tempDataType == "Byte" || tempDataType == "")
                            TxP_D3_CBox.SelectedIndex = 0;
                        else if (tempDataType == "W_0")
                            TxP_D3_CBox.SelectedIndex = 1;
                        else if (tempDataType == "W_1")
                            TxP_D3_CBox.SelectedIndex = 2;
                        else if (tempDataType == "DW_0")
                            TxP_D3_CBox.SelectedIndex = 3;
                        else if (tempDataType == "DW_1")
                            TxP_D3_CBox.SelectedIndex = 4;
                        else if (tempDataType == "DW_2")
                            TxP_D3_CBox.SelectedIndex = 5;
                        else if (tempDataType == "DW_3")
                            TxP_D3_CBox.SelectedIndex = 6;
                        break;

                    case 4:
                        if (tempDataType == "Byte" || tempDataType == "")
                            TxP_D4_CBox.SelectedIndex = 0;
                        else if (tempDataType == "W_0")
                            TxP_D4_CBox.SelectedIndex = 1;
                        else if (tempDataType == "W_1")
                            TxP_D4_CBox.SelectedIndex = 2;
                        else if (tempDataType == "DW_0")
                            TxP_D4_CBox.SelectedIndex = 3;
                        else if (tempDataType == "DW_1")
                            TxP_D4_CBox.SelectedIndex = 4;
                        else if (tempDataType == "DW_2")
                            TxP_D4_CBox.SelectedIndex = 5;
                        else if (tempDataType == "DW_3")
                            TxP_D4_CBox.SelectedIndex = 6;
                        break;

                    case 5:
                        if (tempDataType == "Byte" || tempDataType == "")
                            TxP_D5_CBox.SelectedIndex = 0;
                        else if (tempDataType == "W_0")
                            TxP_D5_CBox.SelectedIndex = 1;
                        else if (tempDataType == "W_1")
                            TxP_D5_CBox.SelectedIndex = 2;
                        else if (tempDataType == "DW_0")
                            TxP_D5_CBox.SelectedIndex = 3;
                        else if (tempDataType == "DW_1")
                            TxP_D5_CBox.SelectedIndex = 4;
                        else if (tempDataType == "DW_2")
                            TxP_D5_CBox.SelectedIndex = 5;
                        else if (tempDataType == "DW_3")
                            TxP_D5_CBox.SelectedIndex = 6;
                        break;

                    case 6:
                        if (tempDataType == "Byte" || tempDataType == "")
                            TxP_D6_CBox.SelectedIndex = 0;
                        else if (tempDataType == "W_0")
                            TxP_D6_CBox.SelectedIndex = 1;
                        else if (tempDataType == "W_1")
                            TxP_D6_CBox.SelectedIndex = 2;
                        else if (tempDataType == "DW_0")
                            TxP_D6_CBox.SelectedIndex = 3;
                        else if (tempDataType == "DW_1")
                            TxP_D6_CBox.SelectedIndex = 4;
                        else if (tempDataType == "DW_2")
                            TxP_D6_CBox.SelectedIndex = 5;
                        else if (tempDataType == "DW_3")
                            TxP_D6_CBox.SelectedIndex = 6;
                        break;

                    case 7:
                        if (tempDataType == "Byte" || tempDataType == "")
                            TxP_D7_CBox.SelectedIndex = 0;
                        else if (tempDataType == "W_0")
                            TxP_D7_CBox.SelectedIndex = 1;
                        else if (tempDataType == "W_1")
                            TxP_D7_CBox.SelectedIndex = 2;
                        else if (tempDataType == "DW_0")
                            TxP_D7_CBox.SelectedIndex = 3;
                        else if (tempDataType == "DW_1")
                            TxP_D7_CBox.SelectedIndex = 4;
                        else if (tempDataType == "DW_2")
                            TxP_D7_CBox.SelectedIndex = 5;
                        else if (tempDataType == "DW_3")
                            TxP_D7_CBox.SelectedIndex = 6;
                        break;
                        
                }
            }
            else if (Data_Tab.SelectedIndex == 1)
            {
                tempDataType = RxP_listView.SelectedItems[0].SubItems[4 + num].Text;

                switch (num)
                {
                    case 0:
                        if (tempDataType == "Byte" || tempDataType == "")
                            RxP_D0_CBox.SelectedIndex = 0;
                        else if (tempDataType == "W_0")
                            RxP_D0_CBox.SelectedIndex = 1;
                        else if (tempDataType == "W_1")
                            RxP_D0_CBox.SelectedIndex = 2;
                        else if (tempDataType == "DW_0")
                            RxP_D0_CBox.SelectedIndex = 3;
                        else if (tempDataType == "DW_1")
                            RxP_D0_CBox.SelectedIndex = 4;
                        else if (tempDataType == "DW_2")
                            RxP_D0_CBox.SelectedIndex = 5;
                        else if (tempDataType == "DW_3")
                            RxP_D0_CBox.SelectedIndex = 6;
                        break;

                    case 1:
                        if (tempDataType == "Byte" || tempDataType == "")
                            RxP_D1_CBox.SelectedIndex = 0;
                        else if (tempDataType == "W_0")
                            RxP_D1_CBox.SelectedIndex = 1;
                        else if (tempDataType == "W_1")
                            RxP_D1_CBox.SelectedIndex = 2;
                        else if (tempDataType == "DW_0")
                            RxP_D1_CBox.SelectedIndex = 3;
                        else if (tempDataType == "DW_1")
                            RxP_D1_CBox.SelectedIndex = 4;
                        else if (tempDataType == "DW_2")
                            RxP_D1_CBox.SelectedIndex = 5;
                        else if (tempDataType == "DW_3")
                            RxP_D1_CBox.SelectedIndex = 6;
                        break;

                    case 2:
                        if (tempDataType == "Byte" || tempDataType == "")
                            RxP_D2_CBox.SelectedIndex = 0;
                        else if (tempDataType == "W_0")
                            RxP_D2_CBox.SelectedIndex = 1;
                        else if (tempDataType == "W_1")
                            RxP_D2_CBox.SelectedIndex = 2;
                        else if (tempDataType == "DW_0")
                            RxP_D2_CBox.SelectedIndex = 3;
                        else if (tempDataType == "DW_1")
                            RxP_D2_CBox.SelectedIndex = 4;
                        else if (tempDataType == "DW_2")
                            RxP_D2_CBox.SelectedIndex = 5;
                        else if (tempDataType == "DW_3")
                            RxP_D2_CBox.SelectedIndex = 6;
                        break;

                    case 3:
                        if (tempDataType == "Byte" || tempDataType == "")
                            RxP_D3_CBox.SelectedIndex = 0;
                        else if (tempDataType == "W_0")
                            RxP_D3_CBox.SelectedIndex = 1;
                        else if (tempDataType == "W_1")
                            RxP_D3_CBox.SelectedIndex = 2;
                        else if (tempDataType == "DW_0")
                            RxP_D3_CBox.SelectedIndex = 3;
                        else if (tempDataType == "DW_1")
                            RxP_D3_CBox.SelectedIndex = 4;
                        else if (tempDataType == "DW_2")
                            RxP_D3_CBox.SelectedIndex = 5;
                        else if (tempDataType == "DW_3")
                            RxP_D3_CBox.SelectedIndex = 6;
                        break;

                    case 4:
                        if (tempDataType == "Byte" || tempDataType == "")
                            RxP_D4_CBox.SelectedIndex = 0;
                        else if (tempDataType == "W_0")
                            RxP_D4_CBox.SelectedIndex = 1;
                        else if (tempDataType == "W_1")
                            RxP_D4_CBox.SelectedIndex = 2;
                        else if (tempDataType == "DW_0")
                            RxP_D4_CBox.SelectedIndex = 3;
                        else if (tempDataType == "DW_1")
                            RxP_D4_CBox.SelectedIndex = 4;
                        else if (tempDataType == "DW_2")
                            RxP_D4_CBox.SelectedIndex = 5;
                        else if (tempDataType == "DW_3")
                            RxP_D4_CBox.SelectedIndex = 6;
                        break;

                    case 5:
                        if (tempDataType == "Byte" || tempDataType == "")
                            RxP_D5_CBox.SelectedIndex = 0;
                        else if (tempDataType == "W_0")
                            RxP_D5_CBox.SelectedIndex = 1;
                        else if (tempDataType == "W_1")
                            RxP_D5_CBox.SelectedIndex = 2;
                        else if (tempDataType == "DW_0")
                            RxP_D5_CBox.SelectedIndex = 3;
                        else if (tempDataType == "DW_1")
                            RxP_D5_CBox.SelectedIndex = 4;
                        else if (tempDataType == "DW_2")
                            RxP_D5_CBox.SelectedIndex = 5;
                        else if (tempDataType == "DW_3")
                            RxP_D5_CBox.SelectedIndex = 6;
                        break;

                    case 6:
                        if (tempDataType == "Byte" || tempDataType == "")
                            RxP_D6_CBox.SelectedIndex = 0;
                        else if (tempDataType == "W_0")
                            RxP_D6_CBox.SelectedIndex = 1;
                        else if (tempDataType == "W_1")
                            RxP_D6_CBox.SelectedIndex = 2;
                        else if (tempDataType == "DW_0")
                            RxP_D6_CBox.SelectedIndex = 3;
                        else if (tempDataType == "DW_1")
                            RxP_D6_CBox.SelectedIndex = 4;
                        else if (tempDataType == "DW_2")
                            RxP_D6_CBox.SelectedIndex = 5;
                        else if (tempDataType == "DW_3")
                            RxP_D6_CBox.SelectedIndex = 6;
                        break;

                    case 7:
                        if (tempDataType == "Byte" || tempDataType == "")
                            RxP_D7_CBox.SelectedIndex = 0;
                        else if (tempDataType == "W_0")
                            RxP_D7_CBox.SelectedIndex = 1;
                        else if (tempDataType == "W_1")
                            RxP_D7_CBox.SelectedIndex = 2;
                        else if (tempDataType == "DW_0")
                            RxP_D7_CBox.SelectedIndex = 3;
                        else if (tempDataType == "DW_1")
                            RxP_D7_CBox.SelectedIndex = 4;
                        else if (tempDataType == "DW_2")
                            RxP_D7_CBox.SelectedIndex = 5;
                        else if (tempDataType == "DW_3")
                            RxP_D7_CBox.SelectedIndex = 6;
                        break;
                    
                }
            }
            else if (Data_Tab.SelectedIndex == 2)    //TxSDO
            {
                // SDO rows have a single type in subitem 3, so num is ignored.
                num = 0;    //only need TxS_listView.SelectedItems[0].SubItems[3]
                tempDataType = TxS_listView.SelectedItems[0].SubItems[3].Text;
                // SDO type names differ from the PDO ones (W_01, DW_0123, and so on), but they map
                // onto the same index positions 0 to 6.
                if (tempDataType == "Byte" || tempDataType == "")
                    TxS_Type_CBox.SelectedIndex = 0;
                else if (tempDataType == "W_01")
                    TxS_Type_CBox.SelectedIndex = 1;
                else if (tempDataType == "W_10")
                    TxS_Type_CBox.SelectedIndex = 2;
                else if (tempDataType == "DW_0123")
                    TxS_Type_CBox.SelectedIndex = 3;
                else if (tempDataType == "DW_1032")
                    TxS_Type_CBox.SelectedIndex = 4;
                else if (tempDataType == "DW_2301")
                    TxS_Type_CBox.SelectedIndex = 5;
                else if (tempDataType == "DW_3210")
                    TxS_Type_CBox.SelectedIndex = 6;
            }
            else if (Data_Tab.SelectedIndex == 3)    //RxSDO
            {
                num = 0;    //only need RxS_listView.SelectedItems[0].SubItems[3]
                tempDataType = RxS_listView.SelectedItems[0].SubItems[3].Text;
                if (tempDataType == "Byte" || tempDataType == "")
                    RxS_Type_CBox.SelectedIndex = 0;
                else if (tempDataType == "W_01")
                    RxS_Type_CBox.SelectedIndex = 1;
                else if (tempDataType == "W_10")
                    RxS_Type_CBox.SelectedIndex = 2;
                else if (tempDataType == "DW_0123")
                    RxS_Type_CBox.SelectedIndex = 3;
                else if (tempDataType == "DW_1032")
                    RxS_Type_CBox.SelectedIndex = 4;
                else if (tempDataType == "DW_2301")
                    RxS_Type_CBox.SelectedIndex = 5;
                else if (tempDataType == "DW_3210")
                    RxS_Type_CBox.SelectedIndex = 6;
            }
        }
        #endregion

        // show data type combo box，¨Ï¥ÎŞ̀¶iĄś¤J­q˛ĐńÉŰĘĐŁ¬Ł­¡áłŚżù¤j¤pźĘ¨ă
        void ShowDataTypeCombox()
        {
            // Enables the first (length index + 1) byte-type combos and disables the rest. A
            // length index of -1 or above 7 changes nothing.
            if (Data_Tab.SelectedIndex == 0)
            {
                switch (TxP_Len_CBox.SelectedIndex)
                {
                    case 0:
                        TxP_D0_CBox.Enabled = true;
                        TxP_D1_CBox.Enabled = false;
                        TxP_D2_CBox.Enabled = false;
                        TxP_D3_CBox.Enabled = false;
                        TxP_D4_CBox.Enabled = false;
                        TxP_D5_CBox.Enabled = false;
                        TxP_D6_CBox.Enabled = false;
                        TxP_D7_CBox.Enabled = false;
                        break;

                    case 1:
                        TxP_D0_CBox.Enabled = true;
                        TxP_D1_CBox.Enabled = true;
                        TxP_D2_CBox.Enabled = false;
                        TxP_D3_CBox.Enabled = false;
                        TxP_D4_CBox.Enabled = false;
                        TxP_D5_CBox.Enabled = false;
                        TxP_D6_CBox.Enabled = false;
                        TxP_D7_CBox.Enabled = false;
                        break;

                    case 2:
                        TxP_D0_CBox.Enabled = true;
                        TxP_D1_CBox.Enabled = true;
                        TxP_D2_CBox.Enabled = true;
                        TxP_D3_CBox.Enabled = false;
                        TxP_D4_CBox.Enabled = false;
                        TxP_D5_CBox.Enabled = false;
                        TxP_D6_CBox.Enabled = false;
                        TxP_D7_CBox.Enabled = false;
                        break;

                    case 3:
                        TxP_D0_CBox.Enabled = true;
                        TxP_D1_CBox.Enabled = true;
                        TxP_D2_CBox.Enabled = true;
                        TxP_D3_CBox.Enabled = true;
                        TxP_D4_CBox.Enabled = false;
                        TxP_D5_CBox.Enabled = false;
                        TxP_D6_CBox.Enabled = false;
                        TxP_D7_CBox.Enabled = false;
                        break;

                    case 4:
                        TxP_D0_CBox.Enabled = true;
                        TxP_D1_CBox.Enabled = true;
                        TxP_D2_CBox.Enabled = true;
                        TxP_D3_CBox.Enabled = true;
                        TxP_D4_CBox.Enabled = true;
                        TxP_D5_CBox.Enabled = false;
                        TxP_D6_CBox.Enabled = false;
                        TxP_D7_CBox.Enabled = false;
                        break;

                    case 5:
                        TxP_D0_CBox.Enabled = true;
                        TxP_D1_CBox.Enabled = true;
                        TxP_D2_CBox.Enabled = true;
                        TxP_D3_CBox.Enabled = true;
                        TxP_D4_CBox.Enabled = true;
                        TxP_D5_CBox.Enabled = true;
                        TxP_D6_CBox.Enabled = false;
                        TxP_D7_CBox.Enabled = false;
                        break;

                    case 6:
                        TxP_D0_CBox.Enabled = true;
                        TxP_D1_CBox.Enabled = true;
                        TxP_D2_CBox.Enabled = true;
                        TxP_D3_CBox.Enabled = true;
                        TxP_D4_CBox.Enabled = true;
                        TxP_D5_CBox.Enabled = true;
                        TxP_D6_CBox.Enabled = true;
                        TxP_D7_CBox.Enabled = false;
                        break;

                    case 7:
                        TxP_D0_CBox.Enabled = true;
                        TxP_D1_CBox.Enabled = true;
                        TxP_D2_CBox.Enabled = true;
                        TxP_D3_CBox.Enabled = true;
                        TxP_D4_CBox.Enabled = true;
                        TxP_D5_CBox.Enabled = true;
                        TxP_D6_CBox.Enabled = true;
                        TxP_D7_CBox.Enabled = true;
                        break;    
                }
            }
            else if (Data_Tab.SelectedIndex == 1)
            {
                switch (RxP_Len_CBox.SelectedIndex)
                {
                    case 0:
                        RxP_D0_CBox.Enabled = true;
                        RxP_D1_CBox.Enabled = false;
                        RxP_D2_CBox.Enabled = false;
                        RxP_D3_CBox.Enabled = false;
                        RxP_D4_CBox.Enabled = false;
                        RxP_D5_CBox.Enabled = false;
                        RxP_D6_CBox.Enabled = false;
                        RxP_D7_CBox.Enabled = false;
                        break;

                    case 1:
                        RxP_D0_CBox.Enabled = true;
                        RxP_D1_CBox.Enabled = true;
                        RxP_D2_CBox.Enabled = false;
                        RxP_D3_CBox.Enabled = false;
                        RxP_D4_CBox.Enabled = false;
                        RxP_D5_CBox.Enabled = false;
                        RxP_D6_CBox.Enabled = false;
                        RxP_D7_CBox.Enabled = false;
                        break;

                    case 2:
                        RxP_D0_CBox.Enabled = true;
                        RxP_D1_CBox.Enabled = true;
                        RxP_D2_CBox.Enabled = true;
                        RxP_D3_CBox.Enabled = false;
                        RxP_D4_CBox.Enabled = false;
                        RxP_D5_CBox.Enabled = false;
                        RxP_D6_CBox.Enabled = false;
                        RxP_D7_CBox.Enabled = false;
                        break;

                    case 3:
                        RxP_D0_CBox.Enabled = true;
                        RxP_D1_CBox.Enabled = true;
                        RxP_D2_CBox.Enabled = true;
                        RxP_D3_CBox.Enabled = true;
                        RxP_D4_CBox.Enabled = false;
                        RxP_D5_CBox.Enabled = false;
                        RxP_D6_CBox.Enabled = false;
                        RxP_D7_CBox.Enabled = false;
                        break;

                    case 4:
                        RxP_D0_CBox.Enabled = true;
                        RxP_D1_CBox.Enabled = true;
                        RxP_D2_CBox.Enabled = true;
                        RxP_D3_CBox.Enabled = true;
                        RxP_D4_CBox.Enabled = true;
                        RxP_D5_CBox.Enabled = false;
                        RxP_D6_CBox.Enabled = false;
                        RxP_D7_CBox.Enabled = false;
                        break;

                    case 5:
                        RxP_D0_CBox.Enabled = true;
                        RxP_D1_CBox.Enabled = true;
                        RxP_D2_CBox.Enabled = true;
                        RxP_D3_CBox.Enabled = true;
                        RxP_D4_CBox.Enabled = true;
                        RxP_D5_CBox.Enabled = true;
                        RxP_D6_CBox.Enabled = false;
                        RxP_D7_CBox.Enabled = false;
                        break;

                    case 6:
                        RxP_D0_CBox.Enabled = true;
                        RxP_D1_CBox.Enabled = true;
                        RxP_D2_CBox.Enabled = true;
                        RxP_D3_CBox.Enabled = true;
                        RxP_D4_CBox.Enabled = true;
                        RxP_D5_CBox.Enabled = true;
                        RxP_D6_CBox.Enabled = true;
                        RxP_D7_CBox.Enabled = false;
                        break;

                    case 7:
                        RxP_D0_CBox.Enabled = true;
                        RxP_D1_CBox.Enabled = true;
                        RxP_D2_CBox.Enabled = true;
                        RxP_D3_CBox.Enabled = true;
                        RxP_D4_CBox.Enabled = true;
                        RxP_D5_CBox.Enabled = true;
                        RxP_D6_CBox.Enabled = true;
                        RxP_D7_CBox.Enabled = true;
                        break;
                }
            }
        }

        // move up, down listview item index
        void ListViewMoveUp(ref ListView Templistview)
        {
            // The move is blocked when the first selected item is already at the top, so no index
            // goes below 0.
            if (Templistview.SelectedItems.Count > 0 && Templistview.SelectedItems[0].Index != 0)
            {
                Templistview.BeginUpdate();

                // Each item is removed and reinserted one slot higher. Selected items are visited
                // in ascending index order, so a contiguous block shifts up as a whole.
                foreach (ListViewItem list in Templistview.SelectedItems)
                {
                    ListViewItem li = list;
                    int liIdx = list.Index;
                    Templistview.Items.RemoveAt(liIdx);
                    Templistview.Items.Insert(liIdx - 1, li);
                }

                Templistview.EndUpdate();
            }
            // Focus returns to the list whether or not a move happened, so the selection stays
            // visible.
            Templistview.Focus();
        }

        void ListViewMoveDown(ref ListView Templistview)
        {
            // The move is blocked when the last selected item is already at the bottom.
            if (Templistview.SelectedItems.Count > 0 && Templistview.SelectedItems[Templistview.SelectedItems.Count - 1].Index < Templistview.Items.Count - 1)
            {
                Templistview.BeginUpdate();
                // Each removal shifts the later selected items up by one. Inserting at liIdx + m
                // puts every item one slot below where the block ended. Example: items 2 and 3
                // selected give m = 2; item 2 is reinserted at 4, then item 3 (now at 2) is
                // reinserted at 4, so the result has them at 3 and 4.
                int m = Templistview.SelectedItems.Count;

                foreach (ListViewItem list in Templistview.SelectedItems)
                {
                    ListViewItem li = list;
                    int liIdx = list.Index;
                    Templistview.Items.RemoveAt(liIdx);
                    Templistview.Items.Insert(liIdx + m, li);
                }

                Templistview.EndUpdate();
            }
            Templistview.Focus();
        }

        // check the data length is valid or not else return false, mode: 0 = Add, 1 = Modify
        bool CheckProfiOutputLength(int mode, string LenStr)
        {
            // Defaults to valid; only the failing branches clear it.
            bool LengthValid = true;
            // Only tab 1 (RxP) and tab 3 (RxS) add to the output size. Any other tab, or a mode
            // other than 0 or 1, returns true.
            if (mode == 0)
            {
                if (Data_Tab.SelectedIndex == 1)
                {
                    // The length combo index is zero-based, so index 0 means 1 byte and index 7
                    // means 8 bytes.
                    int PDO_Len = RxP_Len_CBox.SelectedIndex + 1;
                    // Adding is allowed only if the new bytes fit in what the gateway output has
                    // left. Example: USED_OUT_LEN 20, MAX_OUT_LEN 24, length 5 gives 25 > 24, so
                    // the add is rejected. Equality is still allowed.
                    if ((PDO_Len + mainform.module.USED_OUT_LEN) > mainform.module.MAX_OUT_LEN)
                    {
                        LengthValid = false;
                    }
                }
                else if (Data_Tab.SelectedIndex == 3)
                {
                    int SDO_Len = 0;
                    // This maps the type index to a byte count: index 0 is Byte (1 byte), indexes
                    // 1 and 2 are words (2 bytes), indexes 3 to 6 are double words (4 bytes). An
                    // index outside 0–6, including -1 for no selection, leaves 0, so the check
                    // passes.
                    switch (RxS_Type_CBox.SelectedIndex)
                    {
                        case 0:
                            SDO_Len = 1;
                            break;
                        case 1:
                        case 2:
                            SDO_Len = 2;
                            break;
                        case 3:
                        case 4:
                        case 5:
                        case 6:
                            SDO_Len = 4;
                            break;
                    }
                    if ((SDO_Len + mainform.module.USED_OUT_LEN) > mainform.module.MAX_OUT_LEN)
                    {
                        LengthValid = false;
                    }
                }
            }
            else if (mode == 1)
            {
                if (Data_Tab.SelectedIndex == 1)
                {
                    // get current PDO len
                    int PDO_Len = RxP_Len_CBox.SelectedIndex + 1;
                    // LenStr is the entry's stored length as text. Convert.ToInt16 throws
                    // FormatException on non-numeric text and OverflowException outside the Int16
                    // range; nothing here catches either.
                    int TmpLenInt = Convert.ToInt16(LenStr);
                    // Only the growth is checked against the free space, so a shrink always fits.
                    // Example: stored length 3, new selection 6 (index 5) gives delta 3; with
                    // USED_OUT_LEN 10 and MAX_OUT_LEN 12, 3 + 10 = 13 > 12, so the edit is
                    // rejected.
                    int delta = PDO_Len - TmpLenInt;
                    if ((delta + mainform.module.USED_OUT_LEN) > mainform.module.MAX_OUT_LEN)
                    {
                        LengthValid = false;
                    }
                }
                else if (Data_Tab.SelectedIndex == 3)
                {
                    // get current SDO len
                    int SDO_Len = 0;
                    // This uses the same index-to-length table as the add branch. Keep the two
                    // tables in step with the combo box item order.
                    switch (RxS_Type_CBox.SelectedIndex)
                    {
                        case 0:
                            SDO_Len = 1;
                            break;
                        case 1:
                        case 2:
                            SDO_Len = 2;
                            break;
                        case 3:
                        case 4:
                        case 5:
                        case 6:
                            SDO_Len = 4;
                            break;
                    }
                    // get tube data len
                    int TmpLenInt = GetDataLenOfSDO(TransDataTypeStrtoNum(LenStr,1));
                    // Same delta rule as the process-data branch. Example: stored type string maps
                    // to a 2-byte length and the new selection is a DW type (4 bytes), so delta is
                    // 2; the other way round it is -2.
                    int delta = SDO_Len - TmpLenInt;
                    if ((delta + mainform.module.USED_OUT_LEN) > mainform.module.MAX_OUT_LEN)
                    {
                        LengthValid = false;
                    }
                }
            }
            return LengthValid;
        }

    }
}
