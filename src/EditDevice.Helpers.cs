/*
 * Helper methods for the EditDevice form, which edits four tables chosen by Data_Tab: TxP on tab
 * 0, RxP on tab 1, TxS on tab 2 and RxS on tab 3. Data types are held as indices 0–6 and shown
 * under two naming sets, one for the PDO byte columns and one for the SDO type column, with
 * converters both ways and a size lookup of 1, 2 or 4 bytes. Each PDO table has a per-byte
 * control-length array: a field's first byte holds its size, the bytes it covers hold 0, and an
 * unknown type holds 0xff; the set, reset, check and sum methods read and write it. Several
 * methods pick their array and combos from Data_Tab.SelectedIndex, so the intended tab must be in
 * view when they run. The list fill methods build rows from mod_setting and from the backup type
 * arrays that BackupDataTypeIndex copies from the byte combos, while ChangeDataType copies a
 * selected row's type names back into the combos. Two row helpers at the end move the selected
 * list rows up or down.
 */
using System;
using System.Windows.Forms;

namespace PCPM_Tool
{
    public partial class EditDevice : Form
    {
        #region [ About Data Handle ]
        /// <summary>
        /// Key filter for the protected text boxes. Setting Handled to true swallows the keystroke
        /// so it never reaches the box, and false lets it through. Only decimal digits and the two
        /// control codes tested below pass, so letters, signs, spaces and the hex digits A–F are
        /// refused.
        /// </summary>
        private void Protect_TxtBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 0x08 is backspace, let through so typed digits can be deleted; 0x0F is let through
            // as well.
            if (e.KeyChar == 0x08 || e.KeyChar == 0x0F)
            {
                e.Handled = false;
            }
            else if (e.KeyChar >= '0' && e.KeyChar <= '9')
            {
                e.Handled = false;
            }
            else
            {
                // Everything else, a minus sign or decimal point included, is blocked, so typed
                // input is limited to unsigned decimal digits.
                e.Handled = true;
            }
        }
        
        /// <summary>
        /// Returns how many bytes a data type index covers: 0 is one byte, 1 and 2 are two bytes,
        /// and 3 to 6 are four bytes. These are the indices TransDataTypetoStr names, so in the
        /// second naming set index 4 ("DW_1032") gives 4. An index outside 0–6, including -1 from a
        /// combo with no selection, gives 0.
        /// </summary>
        private byte GetDataLenOfSDO(int DataIdx)
        {
            byte datalen = 0;
            switch (DataIdx)
            {
                case 0:
                    datalen = 1;
                    break;
                case 1:
                case 2:
                    datalen = 2;
                    break;
                case 3:
                case 4:
                case 5:
                case 6:
                    datalen = 4;
                    break;
                default:
                    break;
            }
            return datalen;
        }

        #region | Data [ String <--> Num ] |
        /// <summary>
        /// Turns a type name from a list-view cell back into its index 0–6, the inverse of
        /// TransDataTypetoStr. Mode 0 expects the names the TxP/RxP rows show (W_0, DW_2 and so on)
        /// and mode 1 the names the TxS/RxS rows show (W_10, DW_3210 and so on). "Byte" gives 0 in
        /// both modes, but a word or double-word name from the other set does not match.
        /// </summary>
        private byte TransDataTypeStrtoNum(String datastr, int mode)
        {
            // 0xff is the no-match result. It comes back for an unknown or empty name and for any
            // mode other than 0 or 1, so a caller that uses the value as a combo index has to rule
            // it out first.
            byte num = 0xff;

            switch (mode)
            {
                // Example: mode 0 with "DW_1" gives 4, while mode 0 with "DW_1032" finds no match
                // and returns 0xff.
                case 0:
                    if (datastr == "Byte")
                    {
                        num = 0;
                    }
                    else if (datastr == "Byte")
                    {
                        num = 0;
                    }
                    else if (datastr == "W_0")
                    {
                        num = 1;
                    }
                    else if (datastr == "W_1")
                    {
                        num = 2;
                    }
                    else if (datastr == "DW_0")
                    {
                        num = 3;
                    }
                    else if (datastr == "DW_1")
                    {
                        num = 4;
                    }
                    else if (datastr == "DW_2")
                    {
                        num = 5;
                    }
                    else if (datastr == "DW_3")
                    {
                        num = 6;
                    }
                    break;
                case 1:
                    if (datastr == "Byte")
                    {
                        num = 0;
                    }
                    else if (datastr == "Byte")
                    {
                        num = 0;
                    }
                    else if (datastr == "W_01")
                    {
                        num = 1;
                    }
                    else if (datastr == "W_10")
                    {
                        num = 2;
                    }
                    else if (datastr == "DW_0123")
                    {
                        num = 3;
                    }
                    else if (datastr == "DW_1032")
                    {
                        num = 4;
                    }
                    else if (datastr == "DW_2301")
                    {
                        num = 5;
                    }
                    else if (datastr == "DW_3210")
                    {
                        num = 6;
                    }
                    break;
                default:
                    break;
            }

            return num;
        }

        /// <summary>
        /// Maps a type index 0–6 to the name shown in the list views. Mode 0 gives the TxP/RxP
        /// names, and any other mode gives the TxS/RxS names, so unlike TransDataTypeStrtoNum a
        /// mode of 2 still gets the second set. The two sets differ only for words and double
        /// words: index 2 is "W_1" in mode 0 and "W_10" in mode 1.
        /// </summary>
        private String TransDataTypetoStr(int mode, int DataTypeNum)
        {
            // Stays empty for an index outside 0–6, such as -1 copied from a combo with no
            // selection. The PDO fill methods then show a blank cell, which ChangeDataType reads
            // back as Byte.
            String datastr = "";

            if (mode == 0)
            {
                switch (DataTypeNum)
                {
                    case 0:
                        datastr = "Byte";
                        break;
                    case 1:
                        datastr = "W_0";
                        break;
                    case 2:
                        datastr = "W_1";
                        break;
                    case 3:
                        datastr = "DW_0";
                        break;
                    case 4:
                        datastr = "DW_1";
                        break;
                    case 5:
                        datastr = "DW_2";
                        break;
                    case 6:
                        datastr = "DW_3";
                        break;
                }
            }
            else
            {
                switch (DataTypeNum)
                {
                    case 0:
                        datastr = "Byte";
                        break;
                    case 1:
                        datastr = "W_01";
                        break;
                    case 2:
                        datastr = "W_10";
                        break;
                    case 3:
                        datastr = "DW_0123";
                        break;
                    case 4:
                        datastr = "DW_1032";
                        break;
                    case 5:
                        datastr = "DW_2301";
                        break;
                    case 6:
                        datastr = "DW_3210";
                        break;
                }             
            }
            return datastr;
            
        }
        #endregion

        #region | [ Data Settings ] |
        /// <summary>
        /// Returns one PDO byte to a single Byte field. On the TxP tab (0) or RxP tab (1) it writes
        /// length 1 into that byte's control-length entry and puts the byte's format combo on index
        /// 0; on the SDO tabs nothing happens. Only this byte is touched, so if it was the first
        /// byte of a word or double word, the bytes after it keep their 0 entries until they are
        /// reset as well.
        /// </summary>
        private void ResetDataType(int datanum)
        {
            // Any exception is caught and dropped. A datanum outside the control-length array, or
            // an exception thrown from a combo's change event, leaves whatever was already written
            // and returns quietly.
            try
            {
                if (Data_Tab.SelectedIndex == 0)
                {
                    // The length is written before the combo changes, so code run by the combo's
                    // SelectedIndexChanged event already finds 1 here.
                    TxPDataControlLen[datanum] = 1;
                    // datanum 0–7 picks the combo. Any other value that is still inside the array
                    // sets the length but leaves every combo alone.
                    switch (datanum)
                    {
                        case 0:
                            TxP_D0_CBox.SelectedIndex = 0;
                            break;
                        case 1:
                            TxP_D1_CBox.SelectedIndex = 0;
                            break;
                        case 2:
                            TxP_D2_CBox.SelectedIndex = 0;
                            break;
                        case 3:
                            TxP_D3_CBox.SelectedIndex = 0;
                            break;
                        case 4:
                            TxP_D4_CBox.SelectedIndex = 0;
                            break;
                        case 5:
                            TxP_D5_CBox.SelectedIndex = 0;
                            break;
                        case 6:
                            TxP_D6_CBox.SelectedIndex = 0;
                            break;
                        case 7:
                            TxP_D7_CBox.SelectedIndex = 0;
                            break;
                    }
                }
                else if (Data_Tab.SelectedIndex == 1)
                {
                    RxPDataControlLen[datanum] = 1;
                    switch (datanum)
                    {
                        case 0:
                            RxP_D0_CBox.SelectedIndex = 0;
                            break;
                        case 1:
                            RxP_D1_CBox.SelectedIndex = 0;
                            break;
                        case 2:
                            RxP_D2_CBox.SelectedIndex = 0;
                            break;
                        case 3:
                            RxP_D3_CBox.SelectedIndex = 0;
                            break;
                        case 4:
                            RxP_D4_CBox.SelectedIndex = 0;
                            break;
                        case 5:
                            RxP_D5_CBox.SelectedIndex = 0;
                            break;
                        case 6:
                            RxP_D6_CBox.SelectedIndex = 0;
                            break;
                        case 7:
                            RxP_D7_CBox.SelectedIndex = 0;
                            break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Marks one PDO byte and moves its format combo to index. Mode 0 writes 0, the value
        /// SetInitialDataControlLen gives to the bytes after a field's first byte. Any other mode
        /// writes 0xff, the value SetInitialDataControlLen gives for an unknown type. Tabs other
        /// than TxP (0) and RxP (1) are ignored.
        /// </summary>
        private void SetDataType(int datanum, int index, int mode)
        {
            // Unlike ResetDataType there is no try/catch here. A datanum outside the array, or an
            // index the combo does not have, throws to the caller.
            if (Data_Tab.SelectedIndex == 0)
            {
                if (mode == 0)
                {
                    TxPDataControlLen[datanum] = 0;
                }
                else
                {
                    TxPDataControlLen[datanum] = 0xff;
                }
                // Setting SelectedIndex raises SelectedIndexChanged only when the value actually
                // changes, and the length written above is already in place when it does.
                switch (datanum)
                {
                    case 0:
                        TxP_D0_CBox.SelectedIndex = index;
                        break;
                    case 1:
                        TxP_D1_CBox.SelectedIndex = index;
                        break;
                    case 2:
                        TxP_D2_CBox.SelectedIndex = index;
                        break;
                    case 3:
                        TxP_D3_CBox.SelectedIndex = index;
                        break;
                    case 4:
                        TxP_D4_CBox.SelectedIndex = index;
                        break;
                    case 5:
                        TxP_D5_CBox.SelectedIndex = index;
                        break;
                    case 6:
                        TxP_D6_CBox.SelectedIndex = index;
                        break;
                    case 7:
                        TxP_D7_CBox.SelectedIndex = index;
                        break;
                }
            }
            else if (Data_Tab.SelectedIndex == 1)
            {
                if (mode == 0)
                {
                    RxPDataControlLen[datanum] = 0;
                }
                else
                {
                    RxPDataControlLen[datanum] = 0xff;
                }
                switch (datanum)
                {
                    case 0:
                        RxP_D0_CBox.SelectedIndex = index;
                        break;
                    case 1:
                        RxP_D1_CBox.SelectedIndex = index;
                        break;
                    case 2:
                        RxP_D2_CBox.SelectedIndex = index;
                        break;
                    case 3:
                        RxP_D3_CBox.SelectedIndex = index;
                        break;
                    case 4:
                        RxP_D4_CBox.SelectedIndex = index;
                        break;
                    case 5:
                        RxP_D5_CBox.SelectedIndex = index;
                        break;
                    case 6:
                        RxP_D6_CBox.SelectedIndex = index;
                        break;
                    case 7:
                        RxP_D7_CBox.SelectedIndex = index;
                        break;
                }
            }
        }

        /// <summary>
        /// Fills the control-length entries for one field read from the stored settings. The
        /// field's first byte gets its size (1, 2 or 4), and each following byte of that field gets
        /// 0. Example: datanum 2 with type 3 gives entries 2 to 5 the values 4, 0, 0, 0. Mode 0
        /// writes the TxP array and any other mode the RxP array, whichever tab is shown.
        /// </summary>
        private void SetInitialDataControlLen(int mode, int datanum, byte datatype)
        {
            if (mode == 0)
            {
                // Types 1–2 need datanum + 1, and types 3–6 need datanum + 3, inside the array, or
                // the write throws IndexOutOfRangeException. A double word starting at byte 6, for
                // example, writes entry 9.
                switch (datatype)
                {
                    case 0:
                        TxPDataControlLen[datanum] = 1;
                        break;
                    case 1:
                    case 2:
                        TxPDataControlLen[datanum] = 2;
                        TxPDataControlLen[datanum + 1] = 0;
                        break;
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                        TxPDataControlLen[datanum] = 4;
                        TxPDataControlLen[datanum + 1] = 0;
                        TxPDataControlLen[datanum + 2] = 0;
                        TxPDataControlLen[datanum + 3] = 0;
                        break;
                    // Any other type, 0xff from a failed name lookup included, marks the byte with
                    // 0xff and writes nothing for the following bytes.
                    default:
                        TxPDataControlLen[datanum] = 0xff;
                        break;
                }
            }
            else
            {
                switch (datatype)
                {
                    case 0:
                        RxPDataControlLen[datanum] = 1;
                        break;
                    case 1:
                    case 2:
                        RxPDataControlLen[datanum] = 2;
                        RxPDataControlLen[datanum + 1] = 0;
                        break;
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                        RxPDataControlLen[datanum] = 4;
                        RxPDataControlLen[datanum + 1] = 0;
                        RxPDataControlLen[datanum + 2] = 0;
                        RxPDataControlLen[datanum + 3] = 0;
                        break;
                    default:
                        RxPDataControlLen[datanum] = 0xff;
                        break;
                }
            }
        }

        /// <summary>
        /// Puts a stored type index into a format combo. Mode 0 uses the TxP byte combos and mode 1
        /// the RxP byte combos, with datanum 0–7 choosing the byte. Mode 2 uses the TxS type combo
        /// and mode 3 the RxS type combo, and datanum is ignored for both. Unlike
        /// SetInitialDataControlLen, modes 2 and 3 do not fall back to RxP, and a mode above 3 does
        /// nothing.
        /// </summary>
        private void SetInitialDataTypeIndex(int mode, int datanum, byte datatype)
        {
            switch (mode)
            {
                case 0:
                    // datatype must be below the combo's item count. A value of 0xff, for example,
                    // makes the SelectedIndex setter throw ArgumentOutOfRangeException.
                    switch (datanum)
                    {
                        case 0:
                            TxP_D0_CBox.SelectedIndex = datatype;
                            break;
                        case 1:
                            TxP_D1_CBox.SelectedIndex = datatype;
                            break;
                        case 2:
                            TxP_D2_CBox.SelectedIndex = datatype;
                            break;
                        case 3:
                            TxP_D3_CBox.SelectedIndex = datatype;
                            break;
                        case 4:
                            TxP_D4_CBox.SelectedIndex = datatype;
                            break;
                        case 5:
                            TxP_D5_CBox.SelectedIndex = datatype;
                            break;
                        case 6:
                            TxP_D6_CBox.SelectedIndex = datatype;
                            break;
                        case 7:
                            TxP_D7_CBox.SelectedIndex = datatype;
                            break;
                    }
                    break;
                case 1:
                    switch (datanum)
                    {
                        case 0:
                            RxP_D0_CBox.SelectedIndex = datatype;
                            break;
                        case 1:
                            RxP_D1_CBox.SelectedIndex = datatype;
                            break;
                        case 2:
                            RxP_D2_CBox.SelectedIndex = datatype;
                            break;
                        case 3:
                            RxP_D3_CBox.SelectedIndex = datatype;
                            break;
                        case 4:
                            RxP_D4_CBox.SelectedIndex = datatype;
                            break;
                        case 5:
                            RxP_D5_CBox.SelectedIndex = datatype;
                            break;
                        case 6:
                            RxP_D6_CBox.SelectedIndex = datatype;
                            break;
                        case 7:
                            RxP_D7_CBox.SelectedIndex = datatype;
                            break;
                    }
                    break;
                case 2:
                    TxS_Type_CBox.SelectedIndex = datatype;
                    break;

                case 3:
                    RxS_Type_CBox.SelectedIndex = datatype;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Appends one TxP row built from mod_setting.TxPDO[datanum]. The cells line up with what
        /// ChangeDataType reads: SubItems[0] is the empty item text, 1 is the 1-based row number, 2
        /// is the COBID, 3 is the data length, and 4 to 11 hold one type name per data byte. So
        /// byte n's type sits at SubItems[4 + n].
        /// </summary>
        private void SetInitialTxPListView(int datanum)
        {
            // Check boxes are switched off for the TxP list on every call, while the RxP fill
            // switches them on for its list.
            TxP_listView.CheckBoxes = false;
            // The Checked writes below go through Items[datanum], which is this new item only when
            // rows are added in order 0, 1, 2 and so on, starting from an empty list.
            ListViewItem item = TxP_listView.Items.Add("");
            // Cyc_Rtr 1 means unchecked on the TxPDO side and 0 checked, matching what
            // SaveTxPDOSetting writes.
            if (mod_setting.TxPDO[datanum].Cyc_Rtr == 1)
            {
                TxP_listView.Items[datanum].Checked = false;
            }
            else
            {
                TxP_listView.Items[datanum].Checked = true;
            }
            item.SubItems.Add((datanum + 1).ToString());
            // X2 prints uppercase hex with at least two digits: 0x5 shows as 05 and 0x181 as 181.
            item.SubItems.Add(mod_setting.TxPDO[datanum].COBID.ToString("X2"));
            // DLen decides how many of the eight data columns get a type name; the rest are left
            // blank.
            int DataLen = mod_setting.TxPDO[datanum].DLen;
            item.SubItems.Add(DataLen.ToString());
            // Type names come from BackupTxPDataTypeIdx by byte position only, not from this row's
            // settings. Every row built before that array changes shows the same names for the
            // same byte numbers. Example: DLen 3 adds the backup names for bytes 0, 1 and 2.
            for (int j = 0; j < DataLen; j++)
            {
                item.SubItems.Add(TransDataTypetoStr(0, BackupTxPDataTypeIdx[j]));
            }
            // Pads with blank cells up to eight data columns so every row has twelve cells. DLen 3
            // adds five blanks, DLen 0 adds eight, and DLen 8 adds none.
            for (int j = DataLen; j < 8; j++)
            {
                item.SubItems.Add("");
            }                
        }
        #endregion


        #endregion

        #region --- ¸ÐhĹÜk ---
        //==============================
        // ¥Ń¦É Form ÉŌ©l¤ő¤ÎŞővÄÄÝ©Ę¡C
        //==============================
        void SetInitialRxPListView(int datanum)
        {
            // Builds one RxP row with the same cell layout as the TxP rows. This list shows check
            // boxes, and Cyc_Rtr works the other way round: 1 checks the box here, while on the
            // TxP side 1 leaves it unchecked.
            RxP_listView.CheckBoxes = true;
            // As on the TxP side, Items[datanum] is this item only when rows are added in order
            // into an empty list.
            ListViewItem tempItem = RxP_listView.Items.Add("");
            // Any other Cyc_Rtr value leaves the new item unchecked, which is its default, so no
            // else branch is needed.
            if (mod_setting.RxPDO[datanum].Cyc_Rtr == 1)
            {
                RxP_listView.Items[datanum].Checked = true;
            }
            tempItem.SubItems.Add((datanum + 1).ToString());
            tempItem.SubItems.Add(mod_setting.RxPDO[datanum].COBID.ToString("X2"));
            int datalen = mod_setting.RxPDO[datanum].DLen;
            tempItem.SubItems.Add(datalen.ToString());
            // add datatype str
            for (int i = 0; i < datalen; i++)
            {
                // Names are read from BackupRxPDataTypeIdx by byte position with the PDO naming
                // set (mode 0), just as for the TxP rows.
                tempItem.SubItems.Add(TransDataTypetoStr(0, BackupRxPDataTypeIdx[i]));
            }

            // Pads to eight data columns the same way as the TxP rows.
            for (int i = datalen; i < 8; i++)
            {
                tempItem.SubItems.Add("");
            }           
        }

        /// <summary>
        /// Appends one TxS row from mod_setting.TxSDO[datanum]. Here the 1-based row number is the
        /// item text, so SubItems[0] is the number, 1 is Index and 2 is SubIndex in X2 hex, and 3
        /// is the type name in the SDO naming set. ChangeDataType reads that type cell as
        /// SubItems[3].
        /// </summary>
        void SetInitialTxSListView(int datanum)
        {
            ListViewItem tempItem = TxS_listView.Items.Add((datanum + 1).ToString());
            tempItem.SubItems.Add(mod_setting.TxSDO[datanum].Index.ToString("X2"));
            tempItem.SubItems.Add(mod_setting.TxSDO[datanum].SubIndex.ToString("X2"));
            // The stored Datatype is used directly as the index 0–6. Any other value gives an
            // empty cell, which ChangeDataType treats as Byte.
            tempItem.SubItems.Add(TransDataTypetoStr(1, mod_setting.TxSDO[datanum].Datatype));
        }

        /// <summary>
        /// Same layout as the TxS rows, built from mod_setting.RxSDO[datanum] into RxS_listView.
        /// Neither SDO fill method touches check boxes.
        /// </summary>
        void SetInitialRxSListView(int datanum)
        {
            ListViewItem tempItem = RxS_listView.Items.Add((datanum + 1).ToString());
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
        /// <param name="field">Byte index of the field being edited</param>
        /// <param name="datanum">­È¤©±qlistView1ȘșItemsȘș­ÓźÆ</param>
        /// <returns>0=¨S¦łŠhŸÆ, 1=byte´ú, 2=word´ú, 4=Double´ú </returns>
        int CheckOtherDataField(int field, int datanum)
        {
            // The byte looked up is datanum bytes past the field's first byte. The caller must keep
            // field + datanum inside the control-length array.
            int TempIdx = field + datanum;
            // Stays 0 on the SDO tabs. That result looks the same as a PDO byte whose entry is 0,
            // the value given to a byte that follows a field's first byte.
            int ControlLen = 0;
            // The array is chosen by the tab in view, not by a parameter. Example on the TxP tab:
            // with a double word at bytes 2–5 the entries are 4, 0, 0, 0, so field 2 with datanum
            // 0 returns 4 and field 2 with datanum 1 returns 0.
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
        /// Copies the SelectedIndex of all sixteen PDO byte combos into BackupTxPDataTypeIdx and
        /// BackupRxPDataTypeIdx. The TxP and RxP fill methods read their type names from these
        /// arrays, so they show whatever the combos held at the last call. A combo with nothing
        /// selected stores -1, which TransDataTypetoStr turns into an empty cell.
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

            // The RxP snapshot is taken in the same call as the TxP one, so after this method both
            // arrays come from the same moment.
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
            // The flag matters only when typeIdx differs from the current index, because assigning
            // the index a combo already has raises no SelectedIndexChanged.
            RestoringDataType = true;
            typeCBox.SelectedIndex = typeIdx;
            RestoringDataType = false;
        }

        /// <summary>
        /// Adds up the first datacnt control-length entries of the tab in view. Example: entries 4,
        /// 0, 0, 0, 1, 2, 0 with datacnt 7 give 7, because covered bytes count 0 and each field's
        /// size is counted once at its first byte. A 0xff entry adds 255, so one unknown type
        /// pushes the sum far above 8. On the SDO tabs, or with datacnt 0 or less, the result is 0.
        /// </summary>
        int GetTotalDataControlLen(int datacnt)
        {
            int TotalLen = 0;
            if (Data_Tab.SelectedIndex == 0)
            {
                // A datacnt larger than the array throws IndexOutOfRangeException.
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
        /// Copies the type shown in the selected list row back into the matching format combo. On
        /// the TxP and RxP tabs, num is the data byte 0–7 and the name is read from SubItems[4 +
        /// num] using the PDO naming set. On the TxS and RxS tabs, num is ignored and the single
        /// type cell SubItems[3] is read using the SDO naming set. A blank cell selects Byte (index
        /// 0), and a name that matches nothing leaves the combo as it was.
        /// </summary>
        void ChangeDataType(int num)
        {
            string tempDataType;
            if (Data_Tab.SelectedIndex == 0)
            {
                // Needs a selected row: SelectedItems[0] throws ArgumentOutOfRangeException when
                // nothing is selected. A num above 7 also reaches past the row's twelve cells and
                // throws.
                tempDataType = TxP_listView.SelectedItems[0].SubItems[4 + num].Text;

                switch (num)
                {
                    case 0:
                        // The index chosen for each name is the same as TransDataTypeStrtoNum
                        // gives in mode 0, with "" added as Byte. For example "W_1" gives 2 and
                        // "DW_3" gives 6.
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
                // Same lookup on the selected RxP row, setting the RxP byte combos.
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
                num = 0;    //only need TxS_listView.SelectedItems[0].SubItems[3]
                tempDataType = TxS_listView.SelectedItems[0].SubItems[3].Text;
                // SDO names map to the same indices as TransDataTypeStrtoNum gives in mode 1:
                // "W_10" gives 2 and "DW_2301" gives 5.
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
        void ShowDataTypeComboBoxes()
        {
            // Enables the byte format combos covered by the chosen length on the TxP or RxP tab.
            // Length combo index k enables combos D0 to Dk and disables the rest; for example,
            // index 2 enables D0–D2 and disables D3–D7. An index of -1 or above 7 matches no case
            // and leaves every combo as it was, and the SDO tabs are left alone.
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
                // The RxP tab follows the same index-to-count rule, using RxP_Len_CBox and the RxP
                // byte combos.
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
            // Moves the selected rows up one place. The guard checks only the first selected item,
            // and nothing moves if it is already at index 0. Each selected item is removed and put
            // back one index lower. With C and D selected in A, B, C, D, E and taken in turn, C
            // goes to 1, giving A, C, B, D, E, and then D goes to 2, giving A, C, D, B, E.
            if (Templistview.SelectedItems.Count > 0 && Templistview.SelectedItems[0].Index != 0)
            {
                // BeginUpdate holds off redrawing until EndUpdate, so the list is drawn once after
                // all moves instead of after every remove and insert.
                Templistview.BeginUpdate();

                foreach (ListViewItem item in Templistview.SelectedItems)
                {
                    int liIdx = item.Index;
                    // The item is removed before it is inserted, because a ListViewItem can sit in
                    // only one place in a list and inserting it while it is still present throws.
                    Templistview.Items.RemoveAt(liIdx);
                    Templistview.Items.Insert(liIdx - 1, item);
                }

                Templistview.EndUpdate();
            }
            // Focus returns to the list on every call, whether or not a row moved.
            Templistview.Focus();
        }

        void ListViewMoveDown(ref ListView Templistview)
        {
            // Nothing moves when the selection is empty or its last selected item is already the
            // bottom row.
            if (Templistview.SelectedItems.Count > 0 && Templistview.SelectedItems[Templistview.SelectedItems.Count - 1].Index < Templistview.Items.Count - 1)
            {
                Templistview.BeginUpdate();
                // m is the number of selected rows. After one of them is removed, the selected
                // rows below it shift up by one, so inserting at its old index plus m places it
                // just past the row that was under the block. Example: with B and C selected in A,
                // B, C, D, E, B goes from 1 to 3, giving A, C, D, B, E, then C goes from 1 to 3,
                // giving A, D, B, C, E. With an offset of 1 instead, the two moves would cancel
                // and the list would end as it began.
                int m = Templistview.SelectedItems.Count;

                foreach (ListViewItem item in Templistview.SelectedItems)
                {
                    int liIdx = item.Index;
                    Templistview.Items.RemoveAt(liIdx);
                    Templistview.Items.Insert(liIdx + m, item);
                }

                Templistview.EndUpdate();
            }
            // Focus returns to the list on every call, as in ListViewMoveUp.
            Templistview.Focus();
        }

    }
}
