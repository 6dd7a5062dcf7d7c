using System;
using System.Windows.Forms;

namespace PCPM_Tool
{
    public partial class EditDevice : Form
    {
        /// <summary>
        /// Values match the per-byte format combo indexes. A field's first byte carries the chosen
        /// value, and its following bytes carry the partner values set by the D0/D1 handlers. A
        /// Word_1 lead is followed by Word_2, and a Word_2 lead by Word_1. A four-byte lead of
        /// DWord_1 is followed by DWord_2, DWord_3, DWord_4; DWord_2 by DWord_1, DWord_4, DWord_3;
        /// DWord_3 by DWord_4, DWord_1, DWord_2; DWord_4 by DWord_3, DWord_2, DWord_1.
        /// </summary>
        private enum RxPByteType
        {
            Byte = 0,
            Word_1 = 1,
            Word_2 = 2,
            DWord_1 = 3,
            DWord_2 = 4,
            DWord_3 = 5,
            DWord_4 = 6
        }

        private enum DataType_Length { BOOL_LEN = 1, UINT16_LEN = 2, U_WORD32_LEN = 4 }
        private enum DataModified { Yes = 0, No = 1 }
        private enum OtherDataControl { ERROR_DATACONTROL = 0 }
        private enum DataControlCheck { Data_NULL = 0 }
        private enum DeviceState { Paramater = 1 }

        /// <summary>
        /// Applies the edited ID, length and byte formats to the selected row. It is refused if
        /// another row already has the ID, or if the output length check fails.
        /// </summary>
        private void RxP_Btn_Mod_Click(object sender, EventArgs e)
        {
            if (RxP_listView.SelectedItems.Count > 0)
            {
                Boolean EqualData = false;

                // Only the first Total_RxPDO rows are scanned, so that count must match the rows
                // in the list. The selected row is skipped, so saving a row under its own
                // unchanged ID is not reported as a duplicate.
                for (int j = 0; j < Total_RxPDO; j++)
                {
                    if (RxP_listView.SelectedItems[0].Index != j)
                    {
                        // This is an exact text comparison of column 2 against the edit label.
                        if (RxP_listView.Items[j].SubItems[2].Text == label46.Text)
                        {
                            EqualData = true;
                            break;
                        }
                    }
                }

                if (EqualData == true)
                {
                    MessageBox.Show("The RxPDO ID is already exist", "Modify RxPDO Error", MessageBoxButtons.OK);
                    return;
                }

                // The row's currently stored length (column 3) is passed here before line 53
                // overwrites it. The check therefore sees the old length alongside whatever new
                // value it reads itself.
                if (CheckProfiOutputLength(1, RxP_listView.Items[RxP_listView.SelectedItems[0].Index].SubItems[3].Text) == true)
                {
                    int data_len;

                    RxP_listView.SelectedItems[0].SubItems[2].Text = label46.Text.ToUpper();
                    // Combo index 0 stands for length 1. For example, index 3 stores a length of 4
                    // bytes.
                    data_len = RxP_Len_CBox.SelectedIndex + 1;
                    RxP_listView.SelectedItems[0].SubItems[3].Text = data_len.ToString();

                    // Columns 4 to 11 hold the format text of output bytes 0 to 7. Only the first
                    // data_len bytes get a format from the backed-up combo indexes.
                    for (int j = 0; j < data_len; j++)
                    {
                        RxP_listView.SelectedItems[0].SubItems[4 + j].Text = TransDataTypetoStr(0, BackupRxPDataTypeIdx[j]);
                    }
                    // Format columns past the new length are blanked, so a shorter object leaves
                    // no stale formats behind. For example, length 3 blanks columns 7 to 11.
                    for (int j = data_len; j < 8; j++)
                    {
                        RxP_listView.SelectedItems[0].SubItems[4 + j].Text = "";
                    }
                }
                else
                {
                    // The rejection message shows the module's used and maximum output lengths, so
                    // the user can see how much room is left.
                    string str = "";
                    str = "Total output length => " + mainform.module.USED_OUT_LEN.ToString() + Environment.NewLine + Environment.NewLine;
                    str += "Max. output length => " + mainform.module.MAX_OUT_LEN.ToString() + Environment.NewLine + Environment.NewLine;
                    str += "Can't modify this RxPDO !!";
                    MessageBox.Show(str, "Modify RxPDO Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Moves the selected row up one place while column 1 stays with the position rather than
        /// with the row.
        /// </summary>
        private void RxP_Btn_Up_Click(object sender, EventArgs e)
        {
            int index;
            string dataidentifer;
            string dataidentifer1;
            string tempdataidentifer;

            if (RxP_listView.SelectedItems.Count > 0)
            {
                // The first row cannot move up. This guard keeps index - 1 from going below zero.
                if (RxP_listView.SelectedItems[0].Index != 0)
                {
                    index = RxP_listView.SelectedItems[0].Index;
                    tempdataidentifer = "";
                    // Column 1 texts of the two rows are swapped before the rows trade places. For
                    // example, rows "1" and "2" still read "1" and "2" from the top after the
                    // move.
                    dataidentifer = RxP_listView.Items[index].SubItems[1].Text;
                    dataidentifer1 = RxP_listView.Items[index-1].SubItems[1].Text;
                    tempdataidentifer = dataidentifer;
                    RxP_listView.Items[index].SubItems[1].Text = dataidentifer1;
                    RxP_listView.Items[index-1].SubItems[1].Text = tempdataidentifer;
                    // ListViewMoveUp receives the list by ref and is expected to move the selected
                    // row. The swap above assumes the selection is still on index.
                    ListViewMoveUp(ref RxP_listView);
                    // The moved row is selected again so that repeated clicks keep moving the same
                    // row.
                    RxP_listView.SelectedItems[0].Selected = true;
                }
            }
        }

        /// <summary>
        /// Moves the selected row down one place and keeps column 1 tied to the position, mirroring
        /// the up button.
        /// </summary>
        private void RxP_Btn_Down_Click(object sender, EventArgs e)
        {
            int index;
            string dataidentifer;
            string dataidentifer1;
            string tempdataidentifer;

            if (RxP_listView.SelectedItems.Count > 0)
            {
                // The last row cannot move down. This guard keeps index + 1 inside the item list.
                if (RxP_listView.SelectedItems[0].Index != (RxP_listView.Items.Count - 1))
                {
                    index = RxP_listView.SelectedItems[0].Index;
                    tempdataidentifer = "";
                    dataidentifer = RxP_listView.Items[index].SubItems[1].Text;
                    dataidentifer1 = RxP_listView.Items[index + 1].SubItems[1].Text;
                    tempdataidentifer = dataidentifer;
                    RxP_listView.Items[index].SubItems[1].Text = dataidentifer1;
                    RxP_listView.Items[index + 1].SubItems[1].Text = tempdataidentifer;
                    ListViewMoveDown(ref RxP_listView);
                    RxP_listView.SelectedItems[0].Selected = true;
                }
            }
        }

        /// <summary>
        /// Deletes the selected row and selects a neighbour so that further edits still have a
        /// target.
        /// </summary>
        private void RxP_Btn_Del_Click(object sender, EventArgs e)
        {
            int index;

            if (RxP_listView.SelectedItems.Count > 0)
            {
                // The index is read before Remove, because afterwards the item no longer has a
                // position in the list.
                index = RxP_listView.SelectedItems[0].Index;
                // The counter is lowered together with the removal so that loops bounded by
                // Total_RxPDO never run past the remaining rows.
                Total_RxPDO--;
                RxP_listView.SelectedItems[0].Remove();
                for (int i = 0; i < RxP_listView.Items.Count; i++)
                    RxP_listView.Items[i].SubItems[1].Text = (i + 1).ToString();

                // Nothing is selected once the list becomes empty.
                if (RxP_listView.Items.Count > 0)
                {
                    // The row that slid into the removed position is selected. If the last row was
                    // removed, the new last row is selected instead. For example, deleting index 2
                    // of 3 rows selects index 1.
                    if (RxP_listView.Items.Count - 1 >= index)
                    {
                        RxP_listView.Items[index].Selected = true;
                    }
                    else
                    {
                        RxP_listView.Items[RxP_listView.Items.Count - 1].Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Loads the selected row into the edit controls: the ID label, the length combo and the
        /// eight byte-format combos.
        /// </summary>
        private void RxP_listView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (RxP_listView.SelectedItems.Count > 0)
            {
                // The data type combos are shown only when DSW_State is not Paramater.
                if (STRUC_ProfiParas.DSW_State != (int)DeviceState.Paramater)
                {
                    ShowDataTypeCombox();
                }

                // The ID label is filled from column 2, which is what the modify button later
                // compares and stores.
                label46.Text = RxP_listView.SelectedItems[0].SubItems[2].Text;
                // Column 3 holds a length of at least 1 as text, and the combo index is that
                // length minus one. For example, "4" selects index 3. Convert.ToByte throws if the
                // text is empty or not a number.
                RxP_Len_CBox.SelectedIndex = Convert.ToByte(RxP_listView.SelectedItems[0].SubItems[3].Text) - 1;

                // All eight byte positions are refreshed so that combos past the row's length are
                // updated too.
                for (int j=0 ; j<8 ; j++)
                {
                    ChangeDataType(j);
                }
            }
        }

        /// <summary>
        /// Restricts typing in the ID box to hexadecimal digits, either case. Control characters
        /// 0x08 (backspace) and 0x0F are let through so that editing keys still work.
        /// </summary>
        private void RxP_ID_TxtBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar == 0x08) || (e.KeyChar == 0x0F))
            {
                e.Handled = false;
                return;
            }

            if ((e.KeyChar >= '0') && (e.KeyChar <= '9'))
            {
                e.Handled = false;
                return;
            }

            if ((e.KeyChar >= 'A') && (e.KeyChar <= 'F'))
            {
                e.Handled = false;
                return;
            }

            if ((e.KeyChar >= 'a') && (e.KeyChar <= 'f'))
            {
                e.Handled = false;
                return;
            }

            // Every other key is swallowed by marking it handled.
            e.Handled = true;
        }

        /// <summary>
        /// Keeps the byte formats consistent when the object length changes. BackupRxPDataLen must
        /// hold the previous length so that growth and shrinkage can be told apart.
        /// </summary>
        private void RxP_Len_CBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i;
            int data_len;

            if (STRUC_ProfiParas.DSW_State != (int)DeviceState.Paramater)
            {
                ShowDataTypeCombox();
            }

            // The combo text is the length itself, from 1 to 8.
            data_len = Convert.ToInt16(RxP_Len_CBox.Text);

            // When the object grows, only the newly added bytes are reset. For example, going from
            // 2 to 4 resets bytes 2 and 3 and leaves existing fields intact.
            if (data_len > BackupRxPDataLen)
            {
                for (int j=BackupRxPDataLen; j<data_len ; j++)
                {
                    ResetDataType(j);
                }

                // The backup of combo indexes is refreshed, because the modify button writes the
                // row's formats from it.
                BackupDataTypeIndex();
            }
            else if (data_len < BackupRxPDataLen)
            {
                // When the object shrinks, this walks the fields from byte 0, jumping by each
                // field's length. A field that ends before the new last byte is skipped past. A
                // field ending exactly on the new last byte means all remaining fields fit, so the
                // walk stops. A field that crosses the new end has its bytes inside the new length
                // reset. For example, with a four-byte field at 0 and a new length of 2, 0+4-1 = 3
                // > 1, so bytes 0 and 1 are reset.
                for (i = 0; i < data_len; )
                {
                    if (RxPDataControlLen[i] != 0)
                    {
                        if ((i + RxPDataControlLen[i] - 1) < (data_len - 1))
                        {
                            i = i + RxPDataControlLen[i];
                        }
                        else if ((i + RxPDataControlLen[i] - 1) == (data_len - 1))
                        {
                            break;
                        }
                        else if ((i + RxPDataControlLen[i] - 1) > (data_len - 1))
                        {
                            for (int j = i; j < data_len; j++)
                            {
                                ResetDataType(j);
                            }
                            break;
                        }
                    }
                }

                // Bytes beyond the new length go back to single Byte and are marked as not
                // modified. For example, a new length of 5 resets bytes 5 to 7.
                for (i = data_len; i < 8; i++)
                {
                    SetDataType(i, (int)RxPByteType.Byte, (int)DataModified.No);
                }

                BackupDataTypeIndex();
            }

            // The new length is recorded last, so the next change compares against it.
            BackupRxPDataLen = data_len;
        }

        /// <summary>
        /// Handles a format change on byte 0. The new field is tried against the object length
        /// first. If it fits, the bytes of the old field and of any field it overlaps are cleared,
        /// and its continuation bytes are then written.
        /// </summary>
        private void RxP_D0_CBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int[] ReSetDataControl_Index = new int[4];
            int[] ModifydDataType = new int[4];
            int ModifydDataControl_Index;
            int OldDataControlLen = 0;
            int idx;
            int data_len;
            Boolean SetDataFieldLen;

            // Only changes made while this combo has focus are acted on. Index changes driven from
            // code while another control has focus, such as the refresh on row selection, pass
            // through without reshaping fields.
            if (RxP_D0_CBox.Focused == true)
            {
                idx = 0;
                data_len = 0;
                // 0xff serves as a not-yet-set marker until CheckOtherDataField returns a real
                // count.
                ModifydDataControl_Index = 0xff;
                SetDataFieldLen = true;

                switch (RxP_D0_CBox.SelectedIndex)
                {
                    //Byte
                    case (int)RxPByteType.Byte:
                        //=============================
                        OldDataControlLen = RxPDataControlLen[idx];
                        // The new field length is stored on a trial basis so that
                        // GetTotalDataControlLen and the bounds test below see it. The previous
                        // length was saved first so it can be restored.
                        RxPDataControlLen[idx] = (int)DataType_Length.BOOL_LEN;
                        data_len = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(idx);

                        // The field must end within the object. For example, a four-byte field at
                        // byte 0 in a 2-byte object gives 0+4 > 2, so the choice is undone and the
                        // combo returns to its backed-up index.
                        if ((idx + RxPDataControlLen[idx]) > data_len)
                        {
                            SetDataFieldLen = false;
                            RxPDataControlLen[idx] = OldDataControlLen;
                            RxP_D0_CBox.SelectedIndex = BackupRxPDataTypeIdx[idx];
                        }
                        //=============================
                        if (SetDataFieldLen == true)
                        {
                            // The old length is put back briefly so that the next loop clears
                            // every continuation byte of the field being replaced, not just those
                            // under the new size.
                            RxPDataControlLen[idx] = OldDataControlLen;

                            // Byte idx itself is skipped, because it is about to receive the new
                            // format.
                            for (int j = 0; j < RxPDataControlLen[idx]; j++)
                            {
                                ReSetDataControl_Index[0] = idx + j;
                                if (ReSetDataControl_Index[0] != idx)
                                {
                                    ResetDataType(ReSetDataControl_Index[0]);
                                }
                            }

                            // Only after clearing the old field is the new length committed.
                            RxPDataControlLen[idx] = (int)DataType_Length.BOOL_LEN;

                            // Each byte the new field will cover is checked for another field
                            // starting there. When one is found, its reported byte count is
                            // cleared, and j jumps past it so that those bytes are not checked
                            // again.
                            for (int j=1 ; j<RxPDataControlLen[idx] ; j++)
                            {
                                ModifydDataControl_Index = CheckOtherDataField(idx, j);
                                if (ModifydDataControl_Index > (int)OtherDataControl.ERROR_DATACONTROL)
                                {
                                    for (int k=0 ; k<ModifydDataControl_Index ; k++)
                                    {
                                        ReSetDataControl_Index[k] = idx + j+ k;
                                        ResetDataType(ReSetDataControl_Index[k]);
                                    }
                                    j = j + ModifydDataControl_Index - 1;
                                }
                            }

                            // The combo is set from code to the lead value, which re-raises this
                            // event while the combo still has focus.
                            RxP_D0_CBox.SelectedIndex = (int)RxPByteType.Byte;

                            // For a single-byte field, RxPDataControlLen[idx] is 1, so this loop
                            // does not run.
                            for (int j=1 ; j<RxPDataControlLen[idx] ; j++)
                            {
                                ModifydDataControl_Index = idx + j;
                                ModifydDataType[j] = (int)RxPByteType.Byte;
                                SetDataType(ModifydDataControl_Index, ModifydDataType[j], (int)DataModified.Yes);
                            }
                        }
                        
                        // The backup is refreshed even when the choice was rejected, so it always
                        // mirrors what the combos now show.
                        BackupDataTypeIndex();
                        break;
                    //Word 1-2
                    case (int)RxPByteType.Word_1:
                        //=============================
                        OldDataControlLen = RxPDataControlLen[idx];
                        // A two-byte field is handled as in the Byte case but with UINT16_LEN. For
                        // example, at byte 0 it needs a length of at least 2.
                        RxPDataControlLen[idx] = (int)DataType_Length.UINT16_LEN;
                        data_len = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(idx);

                        if ((idx + RxPDataControlLen[idx]) > data_len)
                        {
                            SetDataFieldLen = false;
                            RxPDataControlLen[idx] = OldDataControlLen;
                            RxP_D0_CBox.SelectedIndex = BackupRxPDataTypeIdx[idx];
                        }
                        //=============================
                        if (SetDataFieldLen == true)
                        {
                            RxPDataControlLen[idx] = OldDataControlLen;

                            for (int j = 0; j < RxPDataControlLen[idx]; j++)
                            {
                                ReSetDataControl_Index[0] = idx + j;
                                if (ReSetDataControl_Index[0] != idx)
                                {
                                    ResetDataType(ReSetDataControl_Index[0]);
                                }
                            }

                            RxPDataControlLen[idx] = (int)DataType_Length.UINT16_LEN;

                            for (int j = 1; j < RxPDataControlLen[idx]; j++)
                            {
                                ModifydDataControl_Index = CheckOtherDataField(idx, j);
                                if (ModifydDataControl_Index > (int)OtherDataControl.ERROR_DATACONTROL)
                                {
                                    for (int k = 0; k < ModifydDataControl_Index; k++)
                                    {
                                        ReSetDataControl_Index[k] = idx + j + k;
                                        ResetDataType(ReSetDataControl_Index[k]);
                                    }
                                    j = j + ModifydDataControl_Index - 1;
                                }
                            }

                            // The lead byte shows Word_1, and the one following byte is marked
                            // Word_2.
                            RxP_D0_CBox.SelectedIndex = (int)RxPByteType.Word_1;

                            for (int j = 1; j < RxPDataControlLen[idx]; j++)
                            {
                                ModifydDataControl_Index = idx + j;
                                ModifydDataType[j] = (int)RxPByteType.Word_2;
                                SetDataType(ModifydDataControl_Index, ModifydDataType[j], (int)DataModified.Yes);
                            }
                        }

                        BackupDataTypeIndex();
                        break;
                    //Word 2-1
                    case (int)RxPByteType.Word_2:
                        //=============================
                        OldDataControlLen = RxPDataControlLen[idx];
                        // Same as Word_1, except that the byte order is reversed.
                        RxPDataControlLen[idx] = (int)DataType_Length.UINT16_LEN;
                        data_len = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(idx);

                        if ((idx + RxPDataControlLen[idx]) > data_len)
                        {
                            SetDataFieldLen = false;
                            RxPDataControlLen[idx] = OldDataControlLen;
                            RxP_D0_CBox.SelectedIndex = BackupRxPDataTypeIdx[idx];
                        }
                        //=============================
                        if (SetDataFieldLen == true)
                        {
                            RxPDataControlLen[idx] = OldDataControlLen;

                            for (int j = 0; j < RxPDataControlLen[idx]; j++)
                            {
                                ReSetDataControl_Index[0] = idx + j;
                                if (ReSetDataControl_Index[0] != idx)
                                {
                                    ResetDataType(ReSetDataControl_Index[0]);
                                }
                            }

                            RxPDataControlLen[idx] = (int)DataType_Length.UINT16_LEN;

                            for (int j = 1; j < RxPDataControlLen[idx]; j++)
                            {
                                ModifydDataControl_Index = CheckOtherDataField(idx, j);
                                if (ModifydDataControl_Index > (int)OtherDataControl.ERROR_DATACONTROL)
                                {
                                    for (int k = 0; k < ModifydDataControl_Index; k++)
                                    {
                                        ReSetDataControl_Index[k] = idx + j + k;
                                        ResetDataType(ReSetDataControl_Index[k]);
                                    }
                                    j = j + ModifydDataControl_Index - 1;
                                }
                            }

                            // The lead byte shows Word_2, and its partner byte is marked Word_1.
                            RxP_D0_CBox.SelectedIndex = (int)RxPByteType.Word_2;

                            for (int j = 1; j < RxPDataControlLen[idx]; j++)
                            {
                                ModifydDataControl_Index = idx + j;
                                ModifydDataType[j] = (int)RxPByteType.Word_1;
                                SetDataType(ModifydDataControl_Index, ModifydDataType[j], (int)DataModified.Yes);
                            }
                        }

                        BackupDataTypeIndex();
                        break;
                    //DWord 1-2-3-4
                    case (int)RxPByteType.DWord_1:
                        //=============================
                        OldDataControlLen = RxPDataControlLen[idx];
                        // A four-byte field at byte 0 requires an object length of at least 4.
                        RxPDataControlLen[idx] = (int)DataType_Length.U_WORD32_LEN;
                        data_len = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(idx);

                        if ((idx + RxPDataControlLen[idx]) > data_len)
                        {
                            SetDataFieldLen = false;
                            RxPDataControlLen[idx] = OldDataControlLen;
                            RxP_D0_CBox.SelectedIndex = BackupRxPDataTypeIdx[idx];
                        }
                        //=============================
                        
                        if (SetDataFieldLen == true)
                        {
                            RxPDataControlLen[idx] = OldDataControlLen;

                            for (int j = 0; j < RxPDataControlLen[idx]; j++)
                            {
                                ReSetDataControl_Index[0] = idx + j;
                                if (ReSetDataControl_Index[0] != idx)
                                {
                                    ResetDataType(ReSetDataControl_Index[0]);
                                }
                            }

                            RxPDataControlLen[idx] = (int)DataType_Length.U_WORD32_LEN;

                            for (int j = 1; j < RxPDataControlLen[idx]; j++)
                            {
                                ModifydDataControl_Index = CheckOtherDataField(idx, j);
                                if (ModifydDataControl_Index > (int)OtherDataControl.ERROR_DATACONTROL)
                                {
                                    for (int k = 0; k < ModifydDataControl_Index; k++)
                                    {
                                        ReSetDataControl_Index[k] = idx + j + k;
                                        ResetDataType(ReSetDataControl_Index[k]);
                                    }
                                    j = j + ModifydDataControl_Index - 1;
                                }
                            }

                            //========

                            RxP_D0_CBox.SelectedIndex = (int)RxPByteType.DWord_1;
                            // The three continuation bytes sit directly after the lead.
                            ReSetDataControl_Index[0] = idx + 1;
                            ReSetDataControl_Index[1] = idx + 2;
                            ReSetDataControl_Index[2] = idx + 3;
                            ModifydDataType[0] = (int)RxPByteType.DWord_2;
                            ModifydDataType[1] = (int)RxPByteType.DWord_3;
                            ModifydDataType[2] = (int)RxPByteType.DWord_4;

                            // This runs length minus one times, which is 3 for a four-byte field.
                            // Each continuation byte gets its partner value, in the order listed
                            // above.
                            for (int j=0 ; j<(RxPDataControlLen[idx]-1) ; j++)
                            {
                                SetDataType(ReSetDataControl_Index[j], ModifydDataType[j], (int)DataModified.Yes);
                            }
                        }

                        BackupDataTypeIndex();
                        break;
                    //DWord 2-1-4-3
                    case (int)RxPByteType.DWord_2:
                        //=============================
                        OldDataControlLen = RxPDataControlLen[idx];
                        RxPDataControlLen[idx] = (int)DataType_Length.U_WORD32_LEN;
                        data_len = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(idx);

                        if ((idx + RxPDataControlLen[idx]) > data_len)
                        {
                            SetDataFieldLen = false;
                            RxPDataControlLen[idx] = OldDataControlLen;
                            RxP_D0_CBox.SelectedIndex = BackupRxPDataTypeIdx[idx];
                        }
                        //=============================

                        if (SetDataFieldLen == true)
                        {
                            RxPDataControlLen[idx] = OldDataControlLen;

                            for (int j = 0; j < RxPDataControlLen[idx]; j++)
                            {
                                ReSetDataControl_Index[0] = idx + j;
                                if (ReSetDataControl_Index[0] != idx)
                                {
                                    ResetDataType(ReSetDataControl_Index[0]);
                                }
                            }

                            RxPDataControlLen[idx] = (int)DataType_Length.U_WORD32_LEN;

                            for (int j = 1; j < RxPDataControlLen[idx]; j++)
                            {
                                ModifydDataControl_Index = CheckOtherDataField(idx, j);
                                if (ModifydDataControl_Index > (int)OtherDataControl.ERROR_DATACONTROL)
                                {
                                    for (int k = 0; k < ModifydDataControl_Index; k++)
                                    {
                                        ReSetDataControl_Index[k] = idx + j + k;
                                        ResetDataType(ReSetDataControl_Index[k]);
                                    }
                                    j = j + ModifydDataControl_Index - 1;
                                }
                            }

                            // Lead DWord_2. The continuation bytes are set to DWord_1, DWord_4 and
                            // DWord_3.
                            RxP_D0_CBox.SelectedIndex = (int)RxPByteType.DWord_2;
                            ReSetDataControl_Index[0] = idx + 1;
                            ReSetDataControl_Index[1] = idx + 2;
                            ReSetDataControl_Index[2] = idx + 3;
                            ModifydDataType[0] = (int)RxPByteType.DWord_1;
                            ModifydDataType[1] = (int)RxPByteType.DWord_4;
                            ModifydDataType[2] = (int)RxPByteType.DWord_3;

                            for (int j=0 ; j<(RxPDataControlLen[idx]-1) ; j++)
                            {
                                SetDataType(ReSetDataControl_Index[j], ModifydDataType[j], (int)DataModified.Yes);
                            }
                        }

                        BackupDataTypeIndex();
                        break;
                    //DWord 3-4-1-2
                    case (int)RxPByteType.DWord_3:
                        //=============================
                        OldDataControlLen = RxPDataControlLen[idx];
                        RxPDataControlLen[idx] = (int)DataType_Length.U_WORD32_LEN;
                        data_len = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(idx);

                        if ((idx + RxPDataControlLen[idx]) > data_len)
                        {
                            SetDataFieldLen = false;
                            RxPDataControlLen[idx] = OldDataControlLen;
                            RxP_D0_CBox.SelectedIndex = BackupRxPDataTypeIdx[idx];
                        }
                        //=============================

                        if (SetDataFieldLen == true)
                        {
                            RxPDataControlLen[idx] = OldDataControlLen;

                            for (int j = 0; j < RxPDataControlLen[idx]; j++)
                            {
                                ReSetDataControl_Index[0] = idx + j;
                                if (ReSetDataControl_Index[0] != idx)
                                {
                                    ResetDataType(ReSetDataControl_Index[0]);
                                }
                            }

                            RxPDataControlLen[idx] = (int)DataType_Length.U_WORD32_LEN;

                            for (int j = 1; j < RxPDataControlLen[idx]; j++)
                            {
                                ModifydDataControl_Index = CheckOtherDataField(idx, j);
                                if (ModifydDataControl_Index > (int)OtherDataControl.ERROR_DATACONTROL)
                                {
                                    for (int k = 0; k < ModifydDataControl_Index; k++)
                                    {
                                        ReSetDataControl_Index[k] = idx + j + k;
                                        ResetDataType(ReSetDataControl_Index[k]);
                                    }
                                    j = j + ModifydDataControl_Index - 1;
                                }
                            }

                            // Lead DWord_3. The continuation bytes are set to DWord_4, DWord_1 and
                            // DWord_2.
                            RxP_D0_CBox.SelectedIndex = (int)RxPByteType.DWord_3;
                            ReSetDataControl_Index[0] = idx + 1;
                            ReSetDataControl_Index[1] = idx + 2;
                            ReSetDataControl_Index[2] = idx + 3;
                            ModifydDataType[0] = (int)RxPByteType.DWord_4;
                            ModifydDataType[1] = (int)RxPByteType.DWord_1;
                            ModifydDataType[2] = (int)RxPByteType.DWord_2;

                            for (int j = 0; j < (RxPDataControlLen[idx] - 1); j++)
                            {
                                SetDataType(ReSetDataControl_Index[j], ModifydDataType[j], (int)DataModified.Yes);
                            }
                        }

                        BackupDataTypeIndex();
                        break;
                    //DWord 4-3-2-1
                    case (int)RxPByteType.DWord_4:
                        //=============================
                        OldDataControlLen = RxPDataControlLen[idx];
                        RxPDataControlLen[idx] = (int)DataType_Length.U_WORD32_LEN;
                        data_len = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(idx);

                        if ((idx + RxPDataControlLen[idx]) > data_len)
                        {
                            SetDataFieldLen = false;
                            RxPDataControlLen[idx] = OldDataControlLen;
                            RxP_D0_CBox.SelectedIndex = BackupRxPDataTypeIdx[idx];
                        }
                        //=============================

                        if (SetDataFieldLen == true)
                        {
                            RxPDataControlLen[idx] = OldDataControlLen;

                            for (int j = 0; j < RxPDataControlLen[idx]; j++)
                            {
                                ReSetDataControl_Index[0] = idx + j;
                                if (ReSetDataControl_Index[0] != idx)
                                {
                                    ResetDataType(ReSetDataControl_Index[0]);
                                }
                            }

                            RxPDataControlLen[idx] = (int)DataType_Length.U_WORD32_LEN;

                            for (int j = 1; j < RxPDataControlLen[idx]; j++)
                            {
                                ModifydDataControl_Index = CheckOtherDataField(idx, j);
                                if (ModifydDataControl_Index > (int)OtherDataControl.ERROR_DATACONTROL)
                                {
                                    for (int k = 0; k < ModifydDataControl_Index; k++)
                                    {
                                        ReSetDataControl_Index[k] = idx + j + k;
                                        ResetDataType(ReSetDataControl_Index[k]);
                                    }
                                    j = j + ModifydDataControl_Index - 1;
                                }
                            }

                            // Lead DWord_4. The continuation bytes are set to DWord_3, DWord_2 and
                            // DWord_1.
                            RxP_D0_CBox.SelectedIndex = (int)RxPByteType.DWord_4;
                            ReSetDataControl_Index[0] = idx + 1;
                            ReSetDataControl_Index[1] = idx + 2;
                            ReSetDataControl_Index[2] = idx + 3;
                            ModifydDataType[0] = (int)RxPByteType.DWord_3;
                            ModifydDataType[1] = (int)RxPByteType.DWord_2;
                            ModifydDataType[2] = (int)RxPByteType.DWord_1;

                            for (int j = 0; j < (RxPDataControlLen[idx] - 1); j++)
                            {
                                SetDataType(ReSetDataControl_Index[j], ModifydDataType[j], (int)DataModified.Yes);
                            }
                        }

                        BackupDataTypeIndex();
                        break;
                }
            }
        }

        /// <summary>
        /// Handles a format change on byte 1. This follows the byte 0 handler but adds one step,
        /// because byte 1 can be a continuation byte of a field starting at byte 0. That field has
        /// to be cleared before a new field can begin at byte 1.
        /// </summary>
        private void RxP_D1_CBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int[] ReSetDataControl_Index = new int[4];
            int[] ModifydDataType = new int[4];
            int ModifydDataControl_Index;
            int OldDataControlLen = 0;
            int StrIndex;
            int BoolCnt;
            int ReSet_max_index;
            int data_len;
            Boolean SetDataFieldLen;

            if (RxP_D1_CBox.Focused == true && RestoringDataType == false)
            {
                StrIndex = 1;
                ModifydDataControl_Index = 0xff;
                SetDataFieldLen = true;
                // 255 means no earlier field needs clearing. The test at line 747 compares against
                // 0xff, which is the same value.
                ReSet_max_index = 255;
                // BoolCnt is the number of positions from 0 up to this byte. The backward search
                // therefore starts at index StrIndex - BoolCnt + 1, which is 0.
                BoolCnt = 2;
                data_len = 0;

                switch (RxP_D1_CBox.SelectedIndex)
                {
                    //Byte
                    case (int)RxPByteType.Byte:
                        //=============================
                        OldDataControlLen = RxPDataControlLen[StrIndex];
                        RxPDataControlLen[StrIndex] = (int)DataType_Length.BOOL_LEN;
                        data_len = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(StrIndex);

                        // A field starting at byte 1 must end within the object. For example, a
                        // two-byte field needs a length of at least 3, since 1+2 > 2 is rejected.
                        if ((StrIndex + RxPDataControlLen[StrIndex]) > data_len)
                        {
                            SetDataFieldLen = false;
                            RxPDataControlLen[StrIndex] = OldDataControlLen;
                            RestoreDataType(RxP_D1_CBox, BackupRxPDataTypeIdx[StrIndex]);
                        }
                        //=============================
                        if (SetDataFieldLen == true)
                        {
                            RxPDataControlLen[StrIndex] = OldDataControlLen;

                            // A stored length of Data_NULL marks byte 1 as a continuation byte.
                            // The loop then looks for the earlier field whose range reaches byte
                            // 1.
                            if (RxPDataControlLen[StrIndex] == (int)DataControlCheck.Data_NULL)
                            {
                                ReSet_max_index = StrIndex - BoolCnt + 1;
                                while (ReSet_max_index < StrIndex)
                                {
                                    // A field at ReSet_max_index covers up to ReSet_max_index +
                                    // length - 1. If that stops before byte 1, the next position
                                    // is tried.
                                    if ((ReSet_max_index + RxPDataControlLen[ReSet_max_index] - 1) < StrIndex)
                                    {
                                        ReSet_max_index++;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }

                            if (ReSet_max_index != 0xff)
                            {
                                // The covering field is cleared from its last byte back to its
                                // first, leaving out byte 1. For example, a word at byte 0
                                // covering 0 and 1 has only byte 0 reset here.
                                for (int j = (ReSet_max_index + RxPDataControlLen[ReSet_max_index] - 1); j >= ReSet_max_index; j--)
                                {
                                    ReSetDataControl_Index[0] = j;
                                    if (ReSetDataControl_Index[0] != StrIndex)
                                    {
                                        ResetDataType(ReSetDataControl_Index[0]);
                                    }
                                }
                            }

                            // The field that previously started at byte 1, if any, has its
                            // continuation bytes cleared. When byte 1 was a continuation byte, its
                            // stored length is Data_NULL and this loop clears nothing.
                            for (int j = 0; j < RxPDataControlLen[StrIndex]; j++)
                            {
                                ReSetDataControl_Index[0] = StrIndex + j;
                                if (ReSetDataControl_Index[0] != StrIndex)
                                {
                                    ResetDataType(ReSetDataControl_Index[0]);
                                }
                            }

                            // The new length is committed only after both clearing passes have
                            // used the old lengths.
                            RxPDataControlLen[StrIndex] = (int)DataType_Length.BOOL_LEN;

                            // Fields that start inside the new field's range are found and
                            // cleared, and j skips their bytes.
                            for (int j=1 ; j<RxPDataControlLen[StrIndex] ; j++)
                            {
                                ModifydDataControl_Index = CheckOtherDataField(StrIndex, j);
                                if (ModifydDataControl_Index > (int)OtherDataControl.ERROR_DATACONTROL)
                                {
                                    for (int k=0 ; k<ModifydDataControl_Index ; k++)
                                    {
                                        ReSetDataControl_Index[k] = StrIndex + j+ k;
                                        ResetDataType(ReSetDataControl_Index[k]);
                                    }
                                    j = j + ModifydDataControl_Index - 1;
                                }
                            }

                            // The combo is set from code to the lead value, which re-raises this
                            // event while the combo still has focus.
                            RxP_D1_CBox.SelectedIndex = (int)RxPByteType.Byte;

                            // For a single-byte field this loop does not run.
                            for (int j = 1; j < RxPDataControlLen[StrIndex]; j++)
                            {
                                ModifydDataControl_Index = StrIndex + j;
                                ModifydDataType[j] = (int)RxPByteType.Byte;
                                SetDataType(ModifydDataControl_Index, ModifydDataType[j], (int)DataModified.Yes);
                            }
                        }

                        // The backup is refreshed in every case, including a rejected choice, so
                        // the modify button writes what is shown.
                        BackupDataTypeIndex();
                        break;
                    //Word 1-2
                    case (int)RxPByteType.Word_1:
                        //=============================
                        OldDataControlLen = RxPDataControlLen[StrIndex];
                        RxPDataControlLen[StrIndex] = (int)DataType_Length.UINT16_LEN;
                        data_len = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(StrIndex);

                        if ((StrIndex + RxPDataControlLen[StrIndex]) > data_len)
                        {
                            SetDataFieldLen = false;
                            RxPDataControlLen[StrIndex] = OldDataControlLen;
                            RestoreDataType(RxP_D1_CBox, BackupRxPDataTypeIdx[StrIndex]);
                        }
                        //=============================
                        if (SetDataFieldLen == true)
                        {
                            RxPDataControlLen[StrIndex] = OldDataControlLen;

                            if (RxPDataControlLen[StrIndex] == (int)DataControlCheck.Data_NULL)
                            {
                                ReSet_max_index = StrIndex - BoolCnt + 1;
                                while (ReSet_max_index < StrIndex)
                                {
                                    if ((ReSet_max_index + RxPDataControlLen[ReSet_max_index] - 1) < StrIndex)
                                    {
                                        ReSet_max_index++;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }

                            if (ReSet_max_index != 0xff)
                            {
                                for (int j = (ReSet_max_index + RxPDataControlLen[ReSet_max_index] - 1); j >= ReSet_max_index; j--)
                                {
                                    ReSetDataControl_Index[0] = j;
                                    if (ReSetDataControl_Index[0] != StrIndex)
                                    {
                                        ResetDataType(ReSetDataControl_Index[0]);
                                    }
                                }
                            }

                            for (int j = 0; j < RxPDataControlLen[StrIndex]; j++)
                            {
                                ReSetDataControl_Index[0] = StrIndex + j;
                                if (ReSetDataControl_Index[0] != StrIndex)
                                {
                                    ResetDataType(ReSetDataControl_Index[0]);
                                }
                            }

                            RxPDataControlLen[StrIndex] = (int)DataType_Length.UINT16_LEN;

                            for (int j = 1; j < RxPDataControlLen[StrIndex]; j++)
                            {
                                ModifydDataControl_Index = CheckOtherDataField(StrIndex, j);
                                if (ModifydDataControl_Index > (int)OtherDataControl.ERROR_DATACONTROL)
                                {
                                    for (int k = 0; k < ModifydDataControl_Index; k++)
                                    {
                                        ReSetDataControl_Index[k] = StrIndex + j + k;
                                        ResetDataType(ReSetDataControl_Index[k]);
                                    }
                                    j = j + ModifydDataControl_Index - 1;
                                }
                            }

                            // The lead byte at 1 shows Word_1, and byte 2 is marked Word_2.
                            RxP_D1_CBox.SelectedIndex = (int)RxPByteType.Word_1;

                            for (int j = 1; j < RxPDataControlLen[StrIndex]; j++)
                            {
                                ModifydDataControl_Index = StrIndex + j;
                                ModifydDataType[j] = (int)RxPByteType.Word_2;
                                SetDataType(ModifydDataControl_Index, ModifydDataType[j], (int)DataModified.Yes);
                            }
                        }

                        BackupDataTypeIndex();
                        break;
                    //Word 2-1
                    case (int)RxPByteType.Word_2:
                        //=============================
                        OldDataControlLen = RxPDataControlLen[StrIndex];
                        RxPDataControlLen[StrIndex] = (int)DataType_Length.UINT16_LEN;
                        data_len = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(StrIndex);

                        if ((StrIndex + RxPDataControlLen[StrIndex]) > data_len)
                        {
                            SetDataFieldLen = false;
                            RxPDataControlLen[StrIndex] = OldDataControlLen;
                            RestoreDataType(RxP_D1_CBox, BackupRxPDataTypeIdx[StrIndex]);
                        }
                        //=============================
                        if (SetDataFieldLen == true)
                        {
                            RxPDataControlLen[StrIndex] = OldDataControlLen;

                            if (RxPDataControlLen[StrIndex] == (int)DataControlCheck.Data_NULL)
                            {
                                ReSet_max_index = StrIndex - BoolCnt + 1;
                                while (ReSet_max_index < StrIndex)
                                {
                                    if ((ReSet_max_index + RxPDataControlLen[ReSet_max_index] - 1) < StrIndex)
                                    {
                                        ReSet_max_index++;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }

                            if (ReSet_max_index != 0xff)
                            {
                                for (int j = (ReSet_max_index + RxPDataControlLen[ReSet_max_index] - 1); j >= ReSet_max_index; j--)
                                {
                                    ReSetDataControl_Index[0] = j;
                                    if (ReSetDataControl_Index[0] != StrIndex)
                                    {
                                        ResetDataType(ReSetDataControl_Index[0]);
                                    }
                                }
                            }

                            for (int j = 0; j < RxPDataControlLen[StrIndex]; j++)
                            {
                                ReSetDataControl_Index[0] = StrIndex + j;
                                if (ReSetDataControl_Index[0] != StrIndex)
                                {
                                    ResetDataType(ReSetDataControl_Index[0]);
                                }
                            }

                            RxPDataControlLen[StrIndex] = (int)DataType_Length.UINT16_LEN;

                            for (int j = 1; j < RxPDataControlLen[StrIndex]; j++)
                            {
                                ModifydDataControl_Index = CheckOtherDataField(StrIndex, j);
                                if (ModifydDataControl_Index > (int)OtherDataControl.ERROR_DATACONTROL)
                                {
                                    for (int k = 0; k < ModifydDataControl_Index; k++)
                                    {
                                        ReSetDataControl_Index[k] = StrIndex + j + k;
                                        ResetDataType(ReSetDataControl_Index[k]);
                                    }
                                    j = j + ModifydDataControl_Index - 1;
                                }
                            }

                            // The lead byte at 1 shows Word_2, and byte 2 is marked Word_1.
                            RxP_D1_CBox.SelectedIndex = (int)RxPByteType.Word_2;

                            for (int j = 1; j < RxPDataControlLen[StrIndex]; j++)
                            {
                                ModifydDataControl_Index = StrIndex + j;
                                ModifydDataType[j] = (int)RxPByteType.Word_1;
                                SetDataType(ModifydDataControl_Index, ModifydDataType[j], (int)DataModified.Yes);
                            }
                        }

                        BackupDataTypeIndex();
                        break;
                    //DWord 1-2-3-4
                    case (int)RxPByteType.DWord_1:
                        //=============================
                        OldDataControlLen = RxPDataControlLen[StrIndex];
                        // A four-byte field at byte 1 covers bytes 1 to 4, so it needs an object
                        // length of at least 5.
                        RxPDataControlLen[StrIndex] = (int)DataType_Length.U_WORD32_LEN;
                        data_len = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(StrIndex);

                        if ((StrIndex + RxPDataControlLen[StrIndex]) > data_len)
                        {
                            SetDataFieldLen = false;
                            RxPDataControlLen[StrIndex] = OldDataControlLen;
                            RestoreDataType(RxP_D1_CBox, BackupRxPDataTypeIdx[StrIndex]);
                        }
                        //=============================

                        if (SetDataFieldLen == true)
                        {
                            RxPDataControlLen[StrIndex] = OldDataControlLen;

                            if (RxPDataControlLen[StrIndex] == (int)DataControlCheck.Data_NULL)
                            {
                                ReSet_max_index = StrIndex - BoolCnt + 1;
                                while (ReSet_max_index < StrIndex)
                                {
                                    if ((ReSet_max_index + RxPDataControlLen[ReSet_max_index] - 1) < StrIndex)
                                    {
                                        ReSet_max_index++;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }

                            if (ReSet_max_index != 0xff)
                            {
                                for (int j = (ReSet_max_index + RxPDataControlLen[ReSet_max_index] - 1); j >= ReSet_max_index; j--)
                                {
                                    ReSetDataControl_Index[0] = j;
                                    if (ReSetDataControl_Index[0] != StrIndex)
                                    {
                                        ResetDataType(ReSetDataControl_Index[0]);
                                    }
                                }
                            }

                            for (int j = 0; j < RxPDataControlLen[StrIndex]; j++)
                            {
                                ReSetDataControl_Index[0] = StrIndex + j;
                                if (ReSetDataControl_Index[0] != StrIndex)
                                {
                                    ResetDataType(ReSetDataControl_Index[0]);
                                }
                            }

                            RxPDataControlLen[StrIndex] = (int)DataType_Length.U_WORD32_LEN;

                            for (int j = 1; j < RxPDataControlLen[StrIndex]; j++)
                            {
                                ModifydDataControl_Index = CheckOtherDataField(StrIndex, j);
                                if (ModifydDataControl_Index > (int)OtherDataControl.ERROR_DATACONTROL)
                                {
                                    for (int k = 0; k < ModifydDataControl_Index; k++)
                                    {
                                        ReSetDataControl_Index[k] = StrIndex + j + k;
                                        ResetDataType(ReSetDataControl_Index[k]);
                                    }
                                    j = j + ModifydDataControl_Index - 1;
                                }
                            }

                            //========

                            RxP_D1_CBox.SelectedIndex = (int)RxPByteType.DWord_1;
                            // The continuation bytes are 2, 3 and 4.
                            ReSetDataControl_Index[0] = StrIndex + 1;
                            ReSetDataControl_Index[1] = StrIndex + 2;
                            ReSetDataControl_Index[2] = StrIndex + 3;
                            ModifydDataType[0] = (int)RxPByteType.DWord_2;
                            ModifydDataType[1] = (int)RxPByteType.DWord_3;
                            ModifydDataType[2] = (int)RxPByteType.DWord_4;

                            // Bytes 2 to 4 are marked DWord_2, DWord_3 and DWord_4 in that order.
                            for (int j = 0; j < (RxPDataControlLen[StrIndex] - 1); j++)
                            {
                                SetDataType(ReSetDataControl_Index[j], ModifydDataType[j], (int)DataModified.Yes);
                            }
                        }

                        BackupDataTypeIndex();
                        break;
                    //DWord 2-1-4-3
                    case (int)RxPByteType.DWord_2:
                        //=============================
                        OldDataControlLen = RxPDataControlLen[StrIndex];
                        RxPDataControlLen[StrIndex] = (int)DataType_Length.U_WORD32_LEN;
                        data_len = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(StrIndex);

                        if ((StrIndex + RxPDataControlLen[StrIndex]) > data_len)
                        {
                            SetDataFieldLen = false;
                            RxPDataControlLen[StrIndex] = OldDataControlLen;
                            RestoreDataType(RxP_D1_CBox, BackupRxPDataTypeIdx[StrIndex]);
                        }
                        //=============================

                        if (SetDataFieldLen == true)
                        {
                            RxPDataControlLen[StrIndex] = OldDataControlLen;

                            if (RxPDataControlLen[StrIndex] == (int)DataControlCheck.Data_NULL)
                            {
                                ReSet_max_index = StrIndex - BoolCnt + 1;
                                while (ReSet_max_index < StrIndex)
                                {
                                    if ((ReSet_max_index + RxPDataControlLen[ReSet_max_index] - 1) < StrIndex)
                                    {
                                        ReSet_max_index++;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }

                            if (ReSet_max_index != 0xff)
                            {
                                for (int j = (ReSet_max_index + RxPDataControlLen[ReSet_max_index] - 1); j >= ReSet_max_index; j--)
                                {
                                    ReSetDataControl_Index[0] = j;
                                    if (ReSetDataControl_Index[0] != StrIndex)
                                    {
                                        ResetDataType(ReSetDataControl_Index[0]);
                                    }
                                }
                            }

                            for (int j = 0; j < RxPDataControlLen[StrIndex]; j++)
                            {
                                ReSetDataControl_Index[0] = StrIndex + j;
                                if (ReSetDataControl_Index[0] != StrIndex)
                                {
                                    ResetDataType(ReSetDataControl_Index[0]);
                                }
                            }

                            RxPDataControlLen[StrIndex] = (int)DataType_Length.U_WORD32_LEN;

                            for (int j = 1; j < RxPDataControlLen[StrIndex]; j++)
                            {
                                ModifydDataControl_Index = CheckOtherDataField(StrIndex, j);
                                if (ModifydDataControl_Index > (int)OtherDataControl.ERROR_DATACONTROL)
                                {
                                    for (int k = 0; k < ModifydDataControl_Index; k++)
                                    {
                                        ReSetDataControl_Index[k] = StrIndex + j + k;
                                        ResetDataType(ReSetDataControl_Index[k]);
                                    }
                                    j = j + ModifydDataControl_Index - 1;
                                }
                            }

                            // Lead DWord_2. Bytes 2 to 4 are marked DWord_1, DWord_4 and DWord_3.
                            RxP_D1_CBox.SelectedIndex = (int)RxPByteType.DWord_2;
                            ReSetDataControl_Index[0] = StrIndex + 1;
                            ReSetDataControl_Index[1] = StrIndex + 2;
                            ReSetDataControl_Index[2] = StrIndex + 3;
                            ModifydDataType[0] = (int)RxPByteType.DWord_1;
                            ModifydDataType[1] = (int)RxPByteType.DWord_4;
                            ModifydDataType[2] = (int)RxPByteType.DWord_3;

                            for (int j = 0; j < (RxPDataControlLen[StrIndex] - 1); j++)
                            {
                                SetDataType(ReSetDataControl_Index[j], ModifydDataType[j], (int)DataModified.Yes);
                            }
                        }

                        BackupDataTypeIndex();
                        break;
                    //DWord 3-4-1-2
                    case (int)RxPByteType.DWord_3:
                        //=============================
                        OldDataControlLen = RxPDataControlLen[StrIndex];
                        RxPDataControlLen[StrIndex] = (int)DataType_Length.U_WORD32_LEN;
                        data_len = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(StrIndex);

                        if ((StrIndex + RxPDataControlLen[StrIndex]) > data_len)
                        {
                            SetDataFieldLen = false;
                            RxPDataControlLen[StrIndex] = OldDataControlLen;
                            RestoreDataType(RxP_D1_CBox, BackupRxPDataTypeIdx[StrIndex]);
                        }
                        //=============================

                        if (SetDataFieldLen == true)
                        {
                            RxPDataControlLen[StrIndex] = OldDataControlLen;

                            if (RxPDataControlLen[StrIndex] == (int)DataControlCheck.Data_NULL)
                            {
                                ReSet_max_index = StrIndex - BoolCnt + 1;
                                while (ReSet_max_index < StrIndex)
                                {
                                    if ((ReSet_max_index + RxPDataControlLen[ReSet_max_index] - 1) < StrIndex)
                                    {
                                        ReSet_max_index++;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }

                            if (ReSet_max_index != 0xff)
                            {
                                for (int j = (ReSet_max_index + RxPDataControlLen[ReSet_max_index] - 1); j >= ReSet_max_index; j--)
                                {
                                    ReSetDataControl_Index[0] = j;
                                    if (ReSetDataControl_Index[0] != StrIndex)
                                    {
                                        ResetDataType(ReSetDataControl_Index[0]);
                                    }
                                }
                            }

                            for (int j = 0; j < RxPDataControlLen[StrIndex]; j++)
                            {
                                ReSetDataControl_Index[0] = StrIndex + j;
                                if (ReSetDataControl_Index[0] != StrIndex)
                                {
                                    ResetDataType(ReSetDataControl_Index[0]);
                                }
                            }

                            RxPDataControlLen[StrIndex] = (int)DataType_Length.U_WORD32_LEN;

                            for (int j = 1; j < RxPDataControlLen[StrIndex]; j++)
                            {
                                ModifydDataControl_Index = CheckOtherDataField(StrIndex, j);
                                if (ModifydDataControl_Index > (int)OtherDataControl.ERROR_DATACONTROL)
                                {
                                    for (int k = 0; k < ModifydDataControl_Index; k++)
                                    {
                                        ReSetDataControl_Index[k] = StrIndex + j + k;
                                        ResetDataType(ReSetDataControl_Index[k]);
                                    }
                                    j = j + ModifydDataControl_Index - 1;
                                }
                            }

                            // Lead DWord_3. Bytes 2 to 4 are marked DWord_4, DWord_1 and DWord_2.
                            RxP_D1_CBox.SelectedIndex = (int)RxPByteType.DWord_3;
                            ReSetDataControl_Index[0] = StrIndex + 1;
                            ReSetDataControl_Index[1] = StrIndex + 2;
                            ReSetDataControl_Index[2] = StrIndex + 3;
                            ModifydDataType[0] = (int)RxPByteType.DWord_4;
                            ModifydDataType[1] = (int)RxPByteType.DWord_1;
                            ModifydDataType[2] = (int)RxPByteType.DWord_2;

                            for (int j = 0; j < (RxPDataControlLen[StrIndex] - 1); j++)
                            {
                                SetDataType(ReSetDataControl_Index[j], ModifydDataType[j], (int)DataModified.Yes);
                            }
                        }

                        BackupDataTypeIndex();
                        break;
                    //DWord 4-3-2-1
                    case (int)RxPByteType.DWord_4:
                        //=============================
                        OldDataControlLen = RxPDataControlLen[StrIndex];
                        RxPDataControlLen[StrIndex] = (int)DataType_Length.U_WORD32_LEN;
                        data_len = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(StrIndex);

                        if ((StrIndex + RxPDataControlLen[StrIndex]) > data_len)
                        {
                            SetDataFieldLen = false;
                            RxPDataControlLen[StrIndex] = OldDataControlLen;
                            RestoreDataType(RxP_D1_CBox, BackupRxPDataTypeIdx[StrIndex]);
                        }
                        //=============================

                        if (SetDataFieldLen == true)
                        {
                            RxPDataControlLen[StrIndex] = OldDataControlLen;

                            if (RxPDataControlLen[StrIndex] == (int)DataControlCheck.Data_NULL)
                            {
                                ReSet_max_index = StrIndex - BoolCnt + 1;
                                while (ReSet_max_index < StrIndex)
                                {
                                    if ((ReSet_max_index + RxPDataControlLen[ReSet_max_index] - 1) < StrIndex)
                                    {
                                        ReSet_max_index++;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }

                            if (ReSet_max_index != 0xff)
                            {
                                for (int j = (ReSet_max_index + RxPDataControlLen[ReSet_max_index] - 1); j >= ReSet_max_index; j--)
                                {
                                    ReSetDataControl_Index[0] = j;
                                    if (ReSetDataControl_Index[0] != StrIndex)
                                    {
                                        ResetDataType(ReSetDataControl_Index[0]);
                                    }
                                }
                            }

                            for (int j = 0; j < RxPDataControlLen[StrIndex]; j++)
                            {
                                ReSetDataControl_Index[0] = StrIndex + j;
                                if (ReSetDataControl_Index[0] != StrIndex)
                                {
                                    ResetDataType(ReSetDataControl_Index[0]);
                                }
                            }

                            RxPDataControlLen[StrIndex] = (int)DataType_Length.U_WORD32_LEN;

                            for (int j = 1; j < RxPDataControlLen[StrIndex]; j++)
                            {
                                ModifydDataControl_Index = CheckOtherDataField(StrIndex, j);
                                if (ModifydDataControl_Index > (int)OtherDataControl.ERROR_DATACONTROL)
                                {
                                    for (int k = 0; k < ModifydDataControl_Index; k++)
                                    {
                                        ReSetDataControl_Index[k] = StrIndex + j + k;
                                        ResetDataType(ReSetDataControl_Index[k]);
                                    }
                                    j = j + ModifydDataControl_Index - 1;
                                }
                            }

                            // Lead DWord_4. Bytes 2 to 4 are marked DWord_3, DWord_2 and DWord_1.
                            RxP_D1_CBox.SelectedIndex = (int)RxPByteType.DWord_4;
                            ReSetDataControl_Index[0] = StrIndex + 1;
                            ReSetDataControl_Index[1] = StrIndex + 2;
                            ReSetDataControl_Index[2] = StrIndex + 3;
                            ModifydDataType[0] = (int)RxPByteType.DWord_3;
                            ModifydDataType[1] = (int)RxPByteType.DWord_2;
                            ModifydDataType[2] = (int)RxPByteType.DWord_1;

                            for (int j = 0; j < (RxPDataControlLen[StrIndex] - 1); j++)
                            {
                                SetDataType(ReSetDataControl_Index[j], ModifydDataType[j], (int)DataModified.Yes);
                            }
                        }

                        BackupDataTypeIndex();
                        break;
                }
            }
        }
    }
}
