/*
 * Edits the list of RxPDO entries on the device form. Each row holds a checkbox column, a 1-based
 * number, a hex ID, a length, and eight data-type columns. Add and Modify reject duplicate IDs and
 * call CheckProfiOutputLength before writing a row; Add also requires every existing ID's low byte
 * to match the station picked in CANID_CBox. Up, Down and Delete keep column 1 numbered by
 * position, and Total_RxPDO must stay equal to the row count because the loops use it as their
 * bound. Selecting a row loads its ID and length back into the editors, and the length combo's
 * handler resizes the per-slot data types against BackupRxPDataLen.
 */
using System;
using System.Windows.Forms;
using System.Text;

namespace PCPM_Tool
{
    public partial class EditDevice : Form
    {
        /// <summary>
        /// Role of one slot inside a data type: a single byte, one of two halves of a word, or one
        /// of four quarters of a dword. Only Byte is used in this file, to clear slots beyond the
        /// chosen length.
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

        /// <summary>
        /// Slot widths of the three data types: 1, 2 and 4.
        /// </summary>
        private enum DataType_Length { BOOL_LEN = 1, UINT16_LEN = 2, U_WORD32_LEN = 4 }
        /// <summary>
        /// Yes is 0 and No is 1, so these values are not boolean-like.
        /// </summary>
        private enum DataModified { Yes = 0, No = 1 }
        private enum OtherDataControl { ERROR_DATACONTROL = 0 }
        private enum DataControlCheck { Data_NULL = 0 }
        /// <summary>
        /// Compared with STRUC_ProfiParas.DSW_State, which must not equal 1 for the data-type combo
        /// boxes to be shown.
        /// </summary>
        private enum DeviceState { Paramater = 1 }

        private void RxP_Btn_Add_Click(object sender, EventArgs e)
        {
            bool same_id = false;
            bool other_node = false;
            UInt32 cob_id = 0, node_cmp = 0;
            int i;
            // Every existing row must belong to the chosen station: the ID's low byte is compared
            // with SelectedIndex + 1. For example, ID "201" gives 0x201 % 0x100 = 1, which matches
            // only index 0.
            for (i = 0; i < Total_RxPDO; i++)
            {
                #region " Get Can Id and Station ID From ListView "

                cob_id = Convert.ToUInt32(RxP_listView.Items[i].SubItems[2].Text, 16);
                node_cmp = cob_id % 0x100;

                if (node_cmp != (CANID_CBox.SelectedIndex + 1))
                {
                    other_node = true;
                    break;
                }

                #endregion
            }

            // Exact string match between label46 and each row's column 2.
            for (i = 0; i < Total_RxPDO; i++)
            {
                if (RxP_listView.Items[i].SubItems[2].Text == label46.Text)
                {
                    same_id = true;
                    break;
                }
            }
            // A duplicate ID is reported ahead of a station mismatch when both apply.
            if (same_id)
            {
                MessageBox.Show("The RxPDO ID is already exist", "Add RxPDO Error", MessageBoxButtons.OK);
            }
            else if (other_node)
            {
                MessageBox.Show("The Station ID is different", "Add RxPDO Error", MessageBoxButtons.OK);

            }
            else
            {
                // Add passes 0 and "0", where Modify passes 1 and the row's stored length. On
                // false, the message shows the module's USED_OUT_LEN and MAX_OUT_LEN instead.
                if (CheckProfiOutputLength(0, "0") == true)
                {
                    // The counter is raised first, so it is both the new row's number in column 1
                    // and, minus one, its index at the lines below.
                    Total_RxPDO++;
                    this.RxP_listView.CheckBoxes = true;
                    ListViewItem items = RxP_listView.Items.Add("");
                    items.SubItems.Add(Total_RxPDO.ToString());
                    items.SubItems.Add(this.label46.Text.ToUpper());
                    // Combo index 0 means length 1. For example, index 2 fills slots 0–2 from
                    // BackupRxPDataTypeIdx and blanks slots 3–7, so each row ends with twelve
                    // subitems; Modify writes SubItems[4 + j] on that basis.
                    int PDO_Len = this.RxP_Len_CBox.SelectedIndex + 1;
                    items.SubItems.Add(PDO_Len.ToString());
                    for (i = 0; i < PDO_Len; i++)
                    {
                        items.SubItems.Add(TransDataTypetoStr(0, BackupRxPDataTypeIdx[i]));
                    }
                    for (i = PDO_Len; i < 8; i++)
                    {
                        items.SubItems.Add("");
                    }
                    // Selecting the new row raises ItemSelectionChanged, which reloads the editors
                    // from it.
                    this.RxP_listView.Items[Total_RxPDO - 1].Selected = true;
                    this.RxP_listView.Items[Total_RxPDO - 1].Checked = true;
                }
                else
                {
                    StringBuilder str = new StringBuilder();
                    str.Append("Total output length => " + mainform.module.USED_OUT_LEN.ToString() + Environment.NewLine);
                    str.Append(Environment.NewLine);
                    str.Append("Max. output length => " + mainform.module.MAX_OUT_LEN.ToString() + Environment.NewLine);
                    str.Append(Environment.NewLine);
                    str.Append("Can't add this RxPDO !!");

                    MessageBox.Show(str.ToString(), "Add RxPDO Error", MessageBoxButtons.OK,MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Only the first selected row is modified; with no selection the click does nothing.
        /// </summary>
        private void RxP_Btn_Mod_Click(object sender, EventArgs e)
        {
            if (RxP_listView.SelectedItems.Count > 0)
            {
                Boolean EqualData = false;

                // The selected row is skipped, so keeping its own ID is not a duplicate.
                for (int j = 0; j < Total_RxPDO; j++)
                {
                    if (RxP_listView.SelectedItems[0].Index != j)
                    {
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

                // The row's currently stored length (column 3) is passed here before the assignment
                // below overwrites it. The check therefore sees the old length alongside whatever new
                // value it reads itself.
                if (CheckProfiOutputLength(1, RxP_listView.Items[RxP_listView.SelectedItems[0].Index].SubItems[3].Text) == true)
                {
                    int data_len;

                    RxP_listView.SelectedItems[0].SubItems[2].Text = label46.Text.ToUpper();
                    data_len = RxP_Len_CBox.SelectedIndex + 1;
                    RxP_listView.SelectedItems[0].SubItems[3].Text = data_len.ToString();

                    // All eight type columns are rewritten, so a shorter length blanks the
                    // leftover columns.
                    for (int j = 0; j < data_len; j++)
                    {
                        RxP_listView.SelectedItems[0].SubItems[4 + j].Text = TransDataTypetoStr(0, BackupRxPDataTypeIdx[j]);
                    }
                    for (int j = data_len; j < 8; j++)
                    {
                        RxP_listView.SelectedItems[0].SubItems[4 + j].Text = "";
                    }
                }
                else
                {
                    string str = "Total output length => " + mainform.module.USED_OUT_LEN.ToString() + Environment.NewLine + Environment.NewLine;
                    str += "Max. output length => " + mainform.module.MAX_OUT_LEN.ToString() + Environment.NewLine + Environment.NewLine;
                    str += "Can't modify this RxPDO !!";
                    MessageBox.Show(str, "Modify RxPDO Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// The column 1 numbers of the row and the row above are swapped before ListViewMoveUp
        /// runs. The top row is left unchanged.
        /// </summary>
        private void RxP_Btn_Up_Click(object sender, EventArgs e)
        {
            int index;
            string curr_sel_num;
            string pre_sel_num;

            if (RxP_listView.SelectedItems.Count > 0)
            {
                if (RxP_listView.SelectedItems[0].Index != 0)
                {
                    index = RxP_listView.SelectedItems[0].Index;
                    curr_sel_num = RxP_listView.Items[index].SubItems[1].Text;
                    pre_sel_num = RxP_listView.Items[index-1].SubItems[1].Text;
                    RxP_listView.Items[index].SubItems[1].Text = pre_sel_num;
                    RxP_listView.Items[index-1].SubItems[1].Text = curr_sel_num;
                    ListViewMoveUp(ref RxP_listView);
                    RxP_listView.SelectedItems[0].Selected = true;
                }
            }
        }

        /// <summary>
        /// Mirror of the Up handler using the row below; the last row is left unchanged.
        /// </summary>
        private void RxP_Btn_Down_Click(object sender, EventArgs e)
        {
            int index;
            string curr_sel_num;
            string nxt_sel_num;

            if (RxP_listView.SelectedItems.Count > 0)
            {
                if (RxP_listView.SelectedItems[0].Index != (RxP_listView.Items.Count - 1))
                {
                    index = RxP_listView.SelectedItems[0].Index;
                    curr_sel_num = RxP_listView.Items[index].SubItems[1].Text;
                    nxt_sel_num = RxP_listView.Items[index + 1].SubItems[1].Text;
                    RxP_listView.Items[index].SubItems[1].Text = nxt_sel_num;
                    RxP_listView.Items[index + 1].SubItems[1].Text = curr_sel_num;
                    ListViewMoveDown(ref RxP_listView);
                    RxP_listView.SelectedItems[0].Selected = true;
                }
            }
        }

        private void RxP_Btn_Del_Click(object sender, EventArgs e)
        {
            int index;

            if (RxP_listView.SelectedItems.Count > 0)
            {
                index = RxP_listView.SelectedItems[0].Index;
                // Kept in step with Items.Count, which the other handlers' loops rely on.
                Total_RxPDO--;
                RxP_listView.SelectedItems[0].Remove();
                // Renumbers every remaining row 1..n after the removal.
                for (int i = 0; i < RxP_listView.Items.Count; i++)
                    RxP_listView.Items[i].SubItems[1].Text = (i + 1).ToString();

                // The row that took the deleted row's index is selected, or the new last row. For
                // example, deleting index 4 of 5 rows selects index 3, and deleting index 1
                // selects the old third row.
                if (RxP_listView.Items.Count > 0)
                {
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

        private void RxP_listView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (RxP_listView.SelectedItems.Count > 0)
            {
                if (STRUC_ProfiParas.DSW_State != (int)DeviceState.Paramater)
                {
                    ShowDataTypeComboBoxes();
                }

                label46.Text = RxP_listView.SelectedItems[0].SubItems[2].Text;
                // Length "3" gives SelectedIndex 2. If the index changes,
                // RxP_Len_CBox_SelectedIndexChanged runs inside this assignment, so the slot types
                // are resized before ChangeDataType refreshes all eight slots.
                RxP_Len_CBox.SelectedIndex = Convert.ToByte(RxP_listView.SelectedItems[0].SubItems[3].Text) - 1;

                for (int j=0 ; j<8 ; j++)
                {
                    ChangeDataType(j);
                }
            }
        }

        /// <summary>
        /// Accepts only hex digits of either case plus the control codes 0x08 (backspace) and 0x0F;
        /// any other typed key is swallowed by setting Handled.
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

            e.Handled = true;
        }

        private void RxP_Len_CBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i;
            int data_len;

            if (STRUC_ProfiParas.DSW_State != (int)DeviceState.Paramater)
            {
                ShowDataTypeComboBoxes();
            }

            // Reads the combo's text as the slot count, while the other handlers use SelectedIndex
            // + 1.
            data_len = Convert.ToInt16(RxP_Len_CBox.Text);

            // When growing, only the newly exposed slots from the old length upward are reset.
            if (data_len > BackupRxPDataLen)
            {
                for (int j=BackupRxPDataLen; j<data_len ; j++)
                {
                    ResetDataType(j);
                }

                BackupDataTypeIndex();
            }
            else if (data_len < BackupRxPDataLen)
            {
                // Walks whole data types by their span in RxPDataControlLen. For example,
                // shrinking to 3 with a byte at slot 0 and a dword starting at slot 1: i = 0 ends
                // at 0 < 2, so i becomes 1. The dword then ends at 4 > 2, so slots 1 and 2 are
                // reset because it no longer fits. A type ending exactly at the last slot stops
                // the walk unchanged.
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

                // Slots past the new length become plain bytes, passed as DataModified.No.
                for (i = data_len; i < 8; i++)
                {
                    SetDataType(i, (int)RxPByteType.Byte, (int)DataModified.No);
                }

                BackupDataTypeIndex();
            }

            // Stored so the next change is compared with this length.
            BackupRxPDataLen = data_len;
        }
    }
}
