/*
 * Manages the edit dialog's transmit and receive SDO lists: adding, modifying, deleting and
 * reordering rows, and limiting the index boxes to hex keys. On OK it copies the device fields,
 * both PDO lists and both SDO lists into mod_setting, which WriteSetting then hands to the caller.
 * Each SDO row holds a running number, an upper-case hex index, an upper-case hex subindex and a
 * data-type text. Total_TxSDO and Total_RxSDO bound every duplicate-check loop, so add and delete
 * adjust them and each save resets them from the list. Before an add or modify, the capacity
 * checks go through CheckProfiInputLength or CheckProfiOutputLength, and a refusal reports the
 * module's used and maximum lengths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PCPM_Tool;

namespace PCPM_Tool
{
    public partial class EditDevice : Form
    {

        #region [ TxSDO_Add ]
        /// <summary>
        /// Adds a row from the text boxes to the TxSDO list. Both search loops are bounded by
        /// Total_TxSDO, so that counter must equal the row count; otherwise Items[i] reads the
        /// wrong rows or throws.
        /// </summary>
        private void TxS_Btn_Add_Click(object sender, System.EventArgs e)
        {
            bool checkidx = false, checksidx = false;
            int i;
            
            for (i = 0; i < Total_TxSDO; i++)
            {
                // Rows are stored upper-cased, so the text is compared upper-cased too.
                if (TxS_listView.Items[i].SubItems[1].Text == TxS_Idx_TxtBox.Text.ToUpper())
                {
                    checkidx = true;
                    break;
                }
            }

            // The subindex counts only on a row that has the index too.
            for (i = 0; i < Total_TxSDO; i++)
            {
                if (TxS_listView.Items[i].SubItems[1].Text == TxS_Idx_TxtBox.Text.ToUpper() && TxS_listView.Items[i].SubItems[2].Text == TxS_SIdx_TxtBox.Text.ToUpper())
                {
                    checksidx = true;
                    break;
                }
            }
            // Refused only when one row has both. A new subindex under an existing index, or a new
            // index with an existing subindex, passes this check.
            if ((checkidx) && (checksidx))
            {
                System.Windows.Forms.MessageBox.Show("The TxSDO is already exist", "Add TxSDO Error", MessageBoxButtons.OK, MessageBoxIcon.None);
                return;
            }
            
            // Mode 0 with the text "0" is the add form of the capacity check. On false nothing is
            // added, and the message shows mainform.module's used and maximum input lengths. With
            // the boxes at 1a00 and 1, the stored row reads 1A00 and 1.
            if (CheckProfiInputLength(0,"0"))
            {
                // The counter is raised before the row is added, so it also serves as the new
                // row's number: with two rows, the new one is numbered 3 and sits at index 2.
                Total_TxSDO++;
                ListViewItem tmpLvItem = TxS_listView.Items.Add(Total_TxSDO.ToString());
                tmpLvItem.SubItems.Add(TxS_Idx_TxtBox.Text.ToUpper());
                tmpLvItem.SubItems.Add(TxS_SIdx_TxtBox.Text.ToUpper());
                // Mode 1 here pairs with mode 1 of TransDataTypeStrtoNum in SaveTxSDOSetting,
                // which turns this text back into a type code.
                tmpLvItem.SubItems.Add(TransDataTypetoStr(1, TxS_Type_CBox.SelectedIndex));
                // Selecting the new row raises the list's selection-changed event, so the text
                // boxes are refilled from this row.
                TxS_listView.Items[Total_TxSDO - 1].Selected = true;
            }
            else
            {
                string ErrMsg = "Total input length => " + mainform.module.USED_IN_LEN.ToString () + Environment.NewLine + Environment.NewLine;
                ErrMsg += "Max. input length => " + mainform.module.MAX_IN_LEN.ToString() + Environment.NewLine + Environment.NewLine;
                ErrMsg += "Can't add this TxSDO !!";
                System.Windows.Forms.MessageBox.Show(ErrMsg, "Add TxSDO Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Rewrites the selected TxSDO row in place. Both searches skip the selected row's own
        /// position, so saving a row with unchanged index and subindex is not a clash with itself.
        /// </summary>
        private void TxS_Btn_Mod_Click(object sender, EventArgs e)
        {
            Boolean ExistIdx = false;
            Boolean ExistSIdx = false;

            String ErrMsg;

            // With no row selected there is nothing to modify.
            if (TxS_listView.SelectedItems.Count == 0)
                return;

            for (int i = 0; i < Total_TxSDO; i++)
            {
                if (TxS_listView.SelectedItems[0].Index != i)
                {
                    // Saved rows are upper case, so the text is compared upper-cased too.
                    if (TxS_listView.Items[i].SubItems[1].Text == TxS_Idx_TxtBox.Text.ToUpper())
                    {
                        ExistIdx = true;
                        break;
                    }
                }
            }

            for (int i = 0; i < Total_TxSDO; i++)
            {
                if (TxS_listView.SelectedItems[0].Index != i)
                {
                    if (TxS_listView.Items[i].SubItems[1].Text == TxS_Idx_TxtBox.Text.ToUpper() && TxS_listView.Items[i].SubItems[2].Text == TxS_SIdx_TxtBox.Text.ToUpper())
                    {
                        ExistSIdx = true;
                        break;
                    }
                }
            }

            // A clash is reported only when one other entry has both the index and the subindex;
            // the second loop matches both on the same entry.
            if (ExistIdx & ExistSIdx)
            {
                MessageBox.Show("The TxSDO is already exist", "Modify TxSDO Error", MessageBoxButtons.OK, MessageBoxIcon.None);
            }
            else
            {
                // The capacity check gets mode 1 and the row's current data-type text, read before
                // the row is overwritten. On false the row keeps its old values.
                if (CheckProfiInputLength(1, TxS_listView.Items[TxS_listView.SelectedItems[0].Index].SubItems[3].Text) == true)
                {                   
                    TxS_listView.SelectedItems[0].SubItems[1].Text = TxS_Idx_TxtBox.Text.ToUpper();
                    TxS_listView.SelectedItems[0].SubItems[2].Text = TxS_SIdx_TxtBox.Text.ToUpper();
                    TxS_listView.SelectedItems[0].SubItems[3].Text = TransDataTypetoStr(1, TxS_Type_CBox.SelectedIndex);
                }
                else
                {
                    ErrMsg = "Total input length => " + mainform.module.USED_IN_LEN.ToString() + System.Environment.NewLine + System.Environment.NewLine;
                    ErrMsg += "Max. input length => " + mainform.module.MAX_IN_LEN.ToString() + System.Environment.NewLine + System.Environment.NewLine;
                    ErrMsg += "Can't modify this TxSDO !!" ;
                    MessageBox.Show(ErrMsg, "Modify TxSDO Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

            }
        }

        /// <summary>
        /// Removes the first selected row and lowers Total_TxSDO by one so it keeps matching the
        /// list.
        /// </summary>
        private void TxS_Btn_Del_Click(object sender, EventArgs e)
        {
            int deleteitem = 0;

            if (TxS_listView.SelectedItems.Count > 0)
            {
                // The position is read before Remove, because the removed item leaves the
                // selection.
                deleteitem = TxS_listView.SelectedItems[0].Index;
                Total_TxSDO -= 1;
                TxS_listView.SelectedItems[0].Remove();
                // The remaining rows are numbered again, so the next add gets a number of its own.
                for (int i = 0; i < TxS_listView.Items.Count; i++)
                    TxS_listView.Items[i].Text = (i + 1).ToString();

                // Selection moves to the row that took the deleted row's place, or to the new last
                // row. With three rows, deleting index 2 leaves two rows and selects index 1;
                // deleting index 0 selects the new index 0.
                if (TxS_listView.Items.Count > 0)
                {
                    if (TxS_listView.Items.Count - 1 < deleteitem)
                    {
                        TxS_listView.Items[TxS_listView.Items.Count - 1].Selected = true;
                    }
                    else
                    {
                        TxS_listView.Items[deleteitem].Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Moves the selected TxSDO row up one place. With no selection, or with the first row
        /// selected, nothing happens.
        /// </summary>
        private void TxS_Btn_Up_Click(object sender, EventArgs e)
        {
            int selectitem;
            String itemstr, backupitemstr;

            if (TxS_listView.SelectedItems.Count > 0)
            {
                if (TxS_listView.SelectedItems[0].Index != 0)
                {
                    selectitem = TxS_listView.SelectedItems[0].Index;

                    // The column-0 number texts of the selected row and the row above are swapped
                    // here; the row order itself is left to ListViewMoveUp, which gets the list by
                    // reference.
                    itemstr = TxS_listView.Items[selectitem].SubItems[0].Text;
                    backupitemstr = TxS_listView.Items[selectitem - 1].SubItems[0].Text;
                    TxS_listView.Items[selectitem].SubItems[0].Text = backupitemstr;
                    TxS_listView.Items[selectitem - 1].SubItems[0].Text = itemstr;

                    ListViewMoveUp(ref TxS_listView);

                    TxS_listView.SelectedItems[0].Selected = true;
                }
            }
        }

        /// <summary>
        /// Mirrors the Up handler. The last row cannot move down, and the number texts of the
        /// selected row and the row below are swapped before ListViewMoveDown is called.
        /// </summary>
        private void TxS_Btn_Down_Click(object sender, EventArgs e)
        {
            int selectitem;
            String itemstr, backupitemstr;

            if (TxS_listView.SelectedItems.Count > 0)
            {
                if (TxS_listView.SelectedItems[0].Index != (TxS_listView.Items.Count - 1))
                {
                    selectitem = TxS_listView.SelectedItems[0].Index;

                    itemstr = TxS_listView.Items[selectitem].SubItems[0].Text;
                    backupitemstr = TxS_listView.Items[selectitem + 1].SubItems[0].Text;
                    TxS_listView.Items[selectitem].SubItems[0].Text = backupitemstr;
                    TxS_listView.Items[selectitem + 1].SubItems[0].Text = itemstr;

                    ListViewMoveDown(ref TxS_listView);

                    TxS_listView.SelectedItems[0].Selected = true;
                }
            }
        }

        /// <summary>
        /// Acts only while a row is selected, so a plain deselection leaves the text boxes
        /// unchanged. The type box is not set from column 3 here; ChangeDataType(0) is called
        /// instead.
        /// </summary>
        private void TxS_listView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (TxS_listView.SelectedItems.Count > 0)
            {
                TxS_Idx_TxtBox.Text = TxS_listView.SelectedItems[0].SubItems[1].Text;
                TxS_SIdx_TxtBox.Text = TxS_listView.SelectedItems[0].SubItems[2].Text;
                ChangeDataType(0);
            }
        }

        /// <summary>
        /// Lets through 0x08, 0x0F and the hex digits in either case; setting Handled to true drops
        /// any other key. Lower-case digits are allowed because add and modify store the text
        /// upper-cased.
        /// </summary>
        private void TxS_Idx_TxtBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 0x08 || e.KeyChar == 0x0F)
            {
                e.Handled = false;
            }
            else if (e.KeyChar >= '0' && e.KeyChar <= '9')
            {
                e.Handled = false;
            }
            else if (e.KeyChar >= 'A' && e.KeyChar <= 'F')
            {
                e.Handled = false;
            }
            else if (e.KeyChar >= 'a' && e.KeyChar <= 'f')
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Applies the same key filter as the index box, to the subindex.
        /// </summary>
        private void TxS_SIdx_TxtBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 0x08 || e.KeyChar == 0x0F)
            {
                e.Handled = false;
            }
            else if (e.KeyChar >= '0' && e.KeyChar <= '9')
            {
                e.Handled = false;
            }
            else if (e.KeyChar >= 'A' && e.KeyChar <= 'F')
            {
                e.Handled = false;
            }
            else if (e.KeyChar >= 'a' && e.KeyChar <= 'f')
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Adds an RxSDO row the same way as the TxSDO add. Here the capacity check is
        /// CheckProfiOutputLength, and a refusal shows the module's used and maximum output
        /// lengths.
        /// </summary>
        private void RxS_Btn_Add_Click(object sender, EventArgs e)
        {
            Boolean ExistIdx = false;
            Boolean ExistSIdx = false;
            
            ListViewItem item;

            String ErrMsg;

            for (int i = 0; i < Total_RxSDO; i++)
            {
                if (RxS_listView.Items[i].SubItems[1].Text == RxS_Idx_TxtBox.Text.ToUpper())
                {
                    ExistIdx = true;
                    break;
                }
            }

            // The subindex matches only together with the index on the same row, so this flag
            // being true already implies ExistIdx and alone decides the result.
            for (int i = 0; i < Total_RxSDO; i++)
            {
                if (RxS_listView.Items[i].SubItems[1].Text == RxS_Idx_TxtBox.Text.ToUpper() && RxS_listView.Items[i].SubItems[2].Text == RxS_SIdx_TxtBox.Text.ToUpper())
                {
                    ExistSIdx = true;
                    break;
                }
            }

            if (ExistIdx & ExistSIdx)
            {
                MessageBox.Show("The RxSDO is already exist", "Add RxSDO Error", MessageBoxButtons.OK, MessageBoxIcon.None);
            }
            else
            {
                if (CheckProfiOutputLength(0, "0") == true)
                {
                    // The counter becomes the new row's number, and Total_RxSDO - 1 is its
                    // position, which is selected below.
                    Total_RxSDO += 1;
                    item = RxS_listView.Items.Add(Total_RxSDO.ToString());
                    item.SubItems.Add(RxS_Idx_TxtBox.Text.ToUpper());
                    item.SubItems.Add(RxS_SIdx_TxtBox.Text.ToUpper());
                    item.SubItems.Add(TransDataTypetoStr(1, RxS_Type_CBox.SelectedIndex));
                    RxS_listView.Items[(Total_RxSDO - 1)].Selected = true;
                }
                else
                {
                    ErrMsg = "Total output length => " + mainform.module.USED_OUT_LEN.ToString() + System.Environment.NewLine + System.Environment.NewLine;
                    ErrMsg += "Max. output length => " + mainform.module.MAX_OUT_LEN.ToString() + System.Environment.NewLine + System.Environment.NewLine;
                    ErrMsg += "Can't add this RxSDO !!";
                    MessageBox.Show(ErrMsg, "Add RxSDO Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Works like TxS_Btn_Mod_Click for the RxSDO list. The selected row is left out of both
        /// searches, and CheckProfiOutputLength gets mode 1 with the row's current type text before
        /// the row is overwritten.
        /// </summary>
        private void RxS_Btn_Mod_Click(object sender, EventArgs e)
        {
            Boolean ExistIdx = false;
            Boolean ExistSIdx = false;

            String ErrMsg;

            if (RxS_listView.SelectedItems.Count == 0)
                return;

            for (int i = 0; i < Total_RxSDO; i++)
            {
                if (RxS_listView.SelectedItems[0].Index != i)
                {
                    if (RxS_listView.Items[i].SubItems[1].Text == RxS_Idx_TxtBox.Text.ToUpper())
                    {
                        ExistIdx = true;
                        break;
                    }
                }
            }

            for (int i = 0; i < Total_RxSDO; i++)
            {
                if (RxS_listView.SelectedItems[0].Index != i)
                {
                    if (RxS_listView.Items[i].SubItems[1].Text == RxS_Idx_TxtBox.Text.ToUpper() && RxS_listView.Items[i].SubItems[2].Text == RxS_SIdx_TxtBox.Text.ToUpper())
                    {
                        ExistSIdx = true;
                        break;
                    }
                }
            }

            if (ExistIdx & ExistSIdx)
            {
                MessageBox.Show("The RxSDO is already exist", "Modify RxSDO Error", MessageBoxButtons.OK, MessageBoxIcon.None);
            }
            else
            {
                if (CheckProfiOutputLength(1, RxS_listView.Items[RxS_listView.SelectedItems[0].Index].SubItems[3].Text) == true)
                {
                    RxS_listView.SelectedItems[0].SubItems[1].Text = RxS_Idx_TxtBox.Text.ToUpper();
                    RxS_listView.SelectedItems[0].SubItems[2].Text = RxS_SIdx_TxtBox.Text.ToUpper();
                    RxS_listView.SelectedItems[0].SubItems[3].Text = TransDataTypetoStr(1, RxS_Type_CBox.SelectedIndex);
                }
                else
                {
                    ErrMsg = "Total output length => " + mainform.module.USED_OUT_LEN.ToString() + System.Environment.NewLine + System.Environment.NewLine;
                    ErrMsg += "Max. output length => " + mainform.module.MAX_OUT_LEN.ToString() + System.Environment.NewLine + System.Environment.NewLine;
                    ErrMsg += "Can't modify this RxSDO !!";
                    MessageBox.Show(ErrMsg, "Modify RxSDO Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Removes the selected RxSDO row and lowers Total_RxSDO. The rest are renumbered from 1,
        /// and selection goes to the row now at the deleted position or to the last row.
        /// </summary>
        private void RxS_Btn_Del_Click(object sender, EventArgs e)
        {
            int deleteitem;

            if (RxS_listView.SelectedItems.Count > 0)
            {
                deleteitem = RxS_listView.SelectedItems[0].Index;
                Total_RxSDO -= 1;
                RxS_listView.SelectedItems[0].Remove();
                for (int i = 0; i < RxS_listView.Items.Count; i++)
                    RxS_listView.Items[i].Text = (i + 1).ToString();

                if (RxS_listView.Items.Count > 0)
                {
                    if (RxS_listView.Items.Count - 1 < deleteitem)
                    {
                        RxS_listView.Items[RxS_listView.Items.Count - 1].Selected = true;
                    }
                    else
                    {
                        RxS_listView.Items[deleteitem].Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Moves the selected RxSDO row up one place, swapping column-0 number texts with the row
        /// above before ListViewMoveUp. The first row, or no selection, does nothing.
        /// </summary>
        private void RxS_Btn_Up_Click(object sender, EventArgs e)
        {
            int selectitem;
            String itemstr, backupitemstr;

            if (RxS_listView.SelectedItems.Count > 0)
            {
                if (RxS_listView.SelectedItems[0].Index != 0)
                {
                    selectitem = RxS_listView.SelectedItems[0].Index;

                    itemstr = RxS_listView.Items[selectitem].SubItems[0].Text;
                    backupitemstr = RxS_listView.Items[selectitem - 1].SubItems[0].Text;
                    RxS_listView.Items[selectitem].SubItems[0].Text = backupitemstr;
                    RxS_listView.Items[selectitem - 1].SubItems[0].Text = itemstr;

                    ListViewMoveUp(ref RxS_listView);

                    RxS_listView.SelectedItems[0].Selected = true;
                }
            }
        }

        /// <summary>
        /// Moves the selected RxSDO row down one place, swapping number texts with the row below
        /// before ListViewMoveDown. The last row, or no selection, does nothing.
        /// </summary>
        private void RxS_Btn_Down_Click(object sender, EventArgs e)
        {
            int selectitem;
            String itemstr, backupitemstr;

            if (RxS_listView.SelectedItems.Count > 0)
            {
                if (RxS_listView.SelectedItems[0].Index != (RxS_listView.Items.Count - 1))
                {
                    selectitem = RxS_listView.SelectedItems[0].Index;

                    itemstr = RxS_listView.Items[selectitem].SubItems[0].Text;
                    backupitemstr = RxS_listView.Items[selectitem + 1].SubItems[0].Text;
                    RxS_listView.Items[selectitem].SubItems[0].Text = backupitemstr;
                    RxS_listView.Items[selectitem + 1].SubItems[0].Text = itemstr;

                    ListViewMoveDown(ref RxS_listView);

                    RxS_listView.SelectedItems[0].Selected = true;
                }
            }
        }

        /// <summary>
        /// Fills the RxSDO index and subindex boxes from the selected row and calls
        /// ChangeDataType(0), the same call the TxSDO list makes.
        /// </summary>
        private void RxS_listView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (RxS_listView.SelectedItems.Count > 0)
            {
                RxS_Idx_TxtBox.Text = RxS_listView.SelectedItems[0].SubItems[1].Text;
                RxS_SIdx_TxtBox.Text = RxS_listView.SelectedItems[0].SubItems[2].Text;
                ChangeDataType(0);
            }
        }

        /// <summary>
        /// Hex-only key filter for the RxSDO index box, accepting the same keys as the TxSDO boxes.
        /// </summary>
        private void RxS_Idx_TxtBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 0x08 || e.KeyChar == 0x0F)
            {
                e.Handled = false;
            }
            else if (e.KeyChar >= '0' && e.KeyChar <= '9')
            {
                e.Handled = false;
            }
            else if (e.KeyChar >= 'A' && e.KeyChar <= 'F')
            {
                e.Handled = false;
            }
            else if (e.KeyChar >= 'a' && e.KeyChar <= 'f')
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Applies the same hex-only filter to the RxSDO subindex box.
        /// </summary>
        private void RxS_SIdx_TxtBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 0x08 || e.KeyChar == 0x0F)
            {
                e.Handled = false;
            }
            else if (e.KeyChar >= '0' && e.KeyChar <= '9')
            {
                e.Handled = false;
            }
            else if (e.KeyChar >= 'A' && e.KeyChar <= 'F')
            {
                e.Handled = false;
            }
            else if (e.KeyChar >= 'a' && e.KeyChar <= 'f')
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }
        #endregion
        
        #region [ OK CANCEL HELP RETURN ]
        /// <summary>
        /// Copies every part of the dialog into mod_setting and only then sets DialogResult to OK,
        /// which closes a modal form. If a save throws, for example on hex text Convert cannot
        /// parse, this handler does not set DialogResult.
        /// </summary>
        private void Btn_OK_Click(object sender, EventArgs e)
        {
            SaveDeviceSetting();
            SaveTxPDOSetting();
            SaveRxPDOSetting();
            SaveTxSDOSetting();
            SaveRxSDOSetting();
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Node is the CAN-ID list position plus 1, so position 0 gives node 1 and position 4 gives
        /// node 5.
        /// </summary>
        private void SaveDeviceSetting()
        {
            mod_setting.Node = (byte)(CANID_CBox.SelectedIndex+1);
            // The four positions pick function codes 0x100 apart, from 0x180 to 0x480. Any other
            // position, such as -1 with nothing chosen, leaves TxPFuncCode as it was.
            switch (TxPFunctionCode.SelectedIndex)
            {
                case 0:
                    mod_setting.TxPFuncCode = 0X180;
                    break;
                case 1:
                    mod_setting.TxPFuncCode = 0x280;
                    break;
                case 2:
                    mod_setting.TxPFuncCode = 0x380;
                    break;
                case 3:
                    mod_setting.TxPFuncCode = 0x480;
                    break;
            }
            // Heart_Guard stores the list position itself, without the +1 used for Node.
            mod_setting.Heart_Guard = (byte)(Protect_CBox.SelectedIndex);
            // The guard time is parsed as decimal; the key filter allows digits only. The text is
            // clamped to 65535 first, as the timer does, and an empty box keeps the stored time.
            CheckParas();
            if (Protect_TxtBox.Text != "")
                mod_setting.GuardTime = Convert.ToUInt16(Protect_TxtBox.Text,10);
        }
        /// <summary>
        /// Rebuilds the TxPDO array at the list's size, so rows deleted in the dialog are absent
        /// from the saved settings.
        /// </summary>
        private void SaveTxPDOSetting()
        {
            mod_setting.TxPDO = new STRUC_PDOParas[TxP_listView.Items.Count];
            // The count is cast to byte and becomes both Total_TxPDO and TxPDO_Cnt; a list of more
            // than 255 rows would wrap.
            Total_TxPDO = (byte)(TxP_listView.Items.Count);
            mod_setting.TxPDO_Cnt = Total_TxPDO;
            for (int i = 0; i < Total_TxPDO;i++ )
            {
                mod_setting.TxPDO[i].Node = (byte)(CANID_CBox.SelectedIndex + 1);
                // A checked TxPDO row stores Cyc_Rtr 0 and an unchecked one stores 1;
                // SaveRxPDOSetting maps its rows the other way round.
                if (TxP_listView.Items[i].Checked)
                {
                    mod_setting.TxPDO[i].Cyc_Rtr = 0;
                }
                else
                {
                    mod_setting.TxPDO[i].Cyc_Rtr = 1;
                }
                // Column 2 is parsed as hex and column 3 as decimal. Convert throws on empty or
                // non-numeric text and on values beyond the target type, such as a length above
                // 255.
                mod_setting.TxPDO[i].COBID = Convert.ToUInt16((TxP_listView.Items[i].SubItems[2].Text),16);
                mod_setting.TxPDO[i].DLen = Convert.ToByte((TxP_listView.Items[i].SubItems[3].Text));
                // Used_ILen grows by each TxPDO's length; SaveTxSDOSetting later adds the TxSDO
                // lengths to the same total.
                mod_setting.Used_ILen += mod_setting.TxPDO[i].DLen;
                for (int j = 0; j < 8; j++)
                {
                    mod_setting.TxPDO[i].Datatype = new Byte[8];
                }
                // Data columns start at subitem 4, after the check box, number, identifier and
                // length columns; DLen above 8 would run past the 8-byte array.
                for (int j = 0; j < mod_setting.TxPDO[i].DLen; j++)
                {
                    mod_setting.TxPDO[i].Datatype[j] = TransDataTypeStrtoNum(TxP_listView.Items[i].SubItems[4+j].Text,0);
                }
                // Unused slots get 0xFF. With DLen 3, slots 0 to 2 come from subitems 4 to 6 and
                // slots 3 to 7 hold 0xFF.
                for(int j = mod_setting.TxPDO[i].DLen;j<8;j++)
                {
                    mod_setting.TxPDO[i].Datatype[j] = 0XFF;
                }
            }
        }
        /// <summary>
        /// Builds the RxPDO array the same way as SaveTxPDOSetting, adding each length to Used_OLen
        /// instead of Used_ILen.
        /// </summary>
        private void SaveRxPDOSetting()
        {
            mod_setting.RxPDO = new STRUC_PDOParas[RxP_listView.Items.Count];
            Total_RxPDO = (byte)(RxP_listView.Items.Count);
            mod_setting.RxPDO_Cnt = Total_RxPDO;
            for (int i = 0; i < Total_RxPDO; i++)
            {
                mod_setting.RxPDO[i].Node = (byte)(CANID_CBox.SelectedIndex + 1);
                // Here a checked row stores Cyc_Rtr 1 and an unchecked one stores 0.
                if (RxP_listView.Items[i].Checked)
                {
                    mod_setting.RxPDO[i].Cyc_Rtr = 1;
                }
                else
                {
                    mod_setting.RxPDO[i].Cyc_Rtr = 0;
                }
                mod_setting.RxPDO[i].COBID = Convert.ToUInt16((RxP_listView.Items[i].SubItems[2].Text), 16);
                mod_setting.RxPDO[i].DLen = Convert.ToByte((RxP_listView.Items[i].SubItems[3].Text));
                mod_setting.Used_OLen += mod_setting.RxPDO[i].DLen;
                for (int j = 0; j < 8; j++)
                {
                    mod_setting.RxPDO[i].Datatype = new Byte[8];
                }
                for (int j = 0; j < mod_setting.RxPDO[i].DLen; j++)
                {
                    mod_setting.RxPDO[i].Datatype[j] = TransDataTypeStrtoNum(RxP_listView.Items[i].SubItems[4+j].Text,0);
                }
                for (int j = mod_setting.RxPDO[i].DLen; j < 8; j++)
                {
                    mod_setting.RxPDO[i].Datatype[j] = 0XFF;
                }
            }
        }
        /// <summary>
        /// Builds the TxSDO array from the list and resets Total_TxSDO to the row count, so the add
        /// and duplicate loops stay in step with the list after saving.
        /// </summary>
        private void SaveTxSDOSetting()
        {
            mod_setting.TxSDO = new STRUC_SDOParas[TxS_listView.Items.Count];
            Total_TxSDO = (byte)(TxS_listView.Items.Count);
            mod_setting.TxSDO_Cnt = Total_TxSDO;
            for (int i = 0; i < Total_TxSDO; i++)
            {
                mod_setting.TxSDO[i].Node = (byte)(CANID_CBox.SelectedIndex + 1);
                // Index and subindex are parsed as hex, so texts 1A00 and 1 give 0x1A00 and 1. An
                // index above FFFF or a subindex above FF makes Convert throw an
                // OverflowException.
                mod_setting.TxSDO[i].Index = Convert.ToUInt16((TxS_listView.Items[i].SubItems[1].Text), 16);
                mod_setting.TxSDO[i].SubIndex = Convert.ToByte((TxS_listView.Items[i].SubItems[2].Text), 16);
                // Mode 1 reverses the TransDataTypetoStr(1, ...) text written on add or modify.
                // GetDataLenOfSDO then turns that type code into the byte length added to
                // Used_ILen.
                mod_setting.TxSDO[i].Datatype = TransDataTypeStrtoNum((TxS_listView.Items[i].SubItems[3].Text), 1);
                mod_setting.TxSDO[i].DLen = GetDataLenOfSDO( mod_setting.TxSDO[i].Datatype );
                mod_setting.Used_ILen += mod_setting.TxSDO[i].DLen;
            }
        }
        /// <summary>
        /// Works like SaveTxSDOSetting for the RxSDO list and adds each length to Used_OLen.
        /// </summary>
        private void SaveRxSDOSetting()
        {
            mod_setting.RxSDO = new STRUC_SDOParas[RxS_listView.Items.Count];
            Total_RxSDO = (byte)(RxS_listView.Items.Count);
            mod_setting.RxSDO_Cnt = Total_RxSDO;
            for (int i = 0; i < Total_RxSDO; i++)
            {
                mod_setting.RxSDO[i].Node = (byte)(CANID_CBox.SelectedIndex + 1);
                mod_setting.RxSDO[i].Index = Convert.ToUInt16((RxS_listView.Items[i].SubItems[1].Text), 16);
                mod_setting.RxSDO[i].SubIndex = Convert.ToByte((RxS_listView.Items[i].SubItems[2].Text), 16);
                mod_setting.RxSDO[i].Datatype = TransDataTypeStrtoNum((RxS_listView.Items[i].SubItems[3].Text), 1);
                mod_setting.RxSDO[i].DLen = GetDataLenOfSDO(mod_setting.RxSDO[i].Datatype);
                mod_setting.Used_OLen += mod_setting.RxSDO[i].DLen;
            }
        }

        /// <summary>
        /// Hands the settings built by the OK handler to the caller through the ref parameter.
        /// Called before OK, it returns whatever mod_setting held at that time.
        /// </summary>
        public void WriteSetting(ref STRUC_CANopenDeviceParas setting)
        {
            setting = mod_setting;
        }
        #endregion
    }
}
