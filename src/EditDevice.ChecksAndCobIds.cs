/*
 * Checks whether a new or edited process-data or service-data entry still fits in the module's
 * input or output space, and keeps the CAN identifier labels in range and in step with the
 * function-code and station selections. Data_Tab indices 0 and 2 are the transmit lists, checked
 * against the input space, and 1 and 3 are the receive lists, checked against the output space. A
 * process-data length is its combo index plus one. A service-data type index maps to 1, 2 or 4
 * bytes. A timer tick re-runs the range clamps on the protect text box and the identifier labels.
 */
using System;
using System.Windows.Forms;

namespace PCPM_Tool
{
    public partial class EditDevice : Form
    {
        // check the data length is valid or not else return false, mode: 0 = Add, 1 = Modify
        bool CheckProfiOutputLength(int mode, string LenStr)
        {
            // Starts true, so any mode other than 0 or 1 and any tab other than 1 or 3 is accepted
            // without a check.
            bool LengthValid = true;
            if (mode == 0)
            {
                if (Data_Tab.SelectedIndex == 1)
                {
                    // Combo index 0 means 1 byte, so index 7 would be 8 bytes.
                    int PDO_Len = RxP_Len_CBox.SelectedIndex + 1;
                    if ((PDO_Len + mainform.module.USED_OUT_LEN) > mainform.module.MAX_OUT_LEN)
                    {
                        LengthValid = false;
                    }
                }
                else if (Data_Tab.SelectedIndex == 3)
                {
                    int SDO_Len = 0;
                    // Maps the type combo index to a byte size: index 0 gives 1 byte, 1 and 2 give
                    // 2 bytes, and 3 to 6 give 4 bytes. Any other index, including -1 when nothing
                    // is selected, leaves 0, so the check then compares only the space already
                    // used.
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
                    // Adding a 4-byte entry with USED_OUT_LEN 9 and MAX_OUT_LEN 12 gives 13 > 12,
                    // so it is rejected. The limit itself is still allowed, as 12 is not greater
                    // than 12.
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
                    // In mode 1 LenStr carries the stored length as decimal text. Convert.ToInt16
                    // throws FormatException if that text is not numeric.
                    int StoredLen = Convert.ToInt16(LenStr);
                    // Only the growth is checked against the free space, so a shrink always fits.
                    // Example: stored length 3, new selection 6 (index 5) gives delta 3; with
                    // USED_OUT_LEN 10 and MAX_OUT_LEN 12, 3 + 10 = 13 > 12, so the edit is
                    // rejected.
                    int delta = PDO_Len - StoredLen;
                    if ((delta + mainform.module.USED_OUT_LEN) > mainform.module.MAX_OUT_LEN)
                    {
                        LengthValid = false;
                    }
                }
                else if (Data_Tab.SelectedIndex == 3)
                {
                    // get current SDO len
                    int SDO_Len = 0;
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
                    // get stored SDO len
                    int StoredLen = GetDataLenOfSDO(TransDataTypeStrtoNum(LenStr,1));
                    // Same delta rule as the process-data branch. Example: stored type string maps
                    // to a 2-byte length and the new selection is a DW type (4 bytes), so delta is
                    // 2; the other way round it is -2.
                    int delta = SDO_Len - StoredLen;
                    if ((delta + mainform.module.USED_OUT_LEN) > mainform.module.MAX_OUT_LEN)
                    {
                        LengthValid = false;
                    }
                }
            }
            // Only reports the result and changes nothing, so the caller decides whether to block
            // the add or modify.
            return LengthValid;
        }

        /// <summary>
        /// Checks that a process- or service-data entry still fits in the module's input space.
        /// Mode 0 counts the full length of a new entry and mode 1 counts only the growth of an
        /// edited one, so a shrink always fits. Any other tab or mode returns true.
        /// </summary>
        private bool CheckProfiInputLength(int mode, string LenStr)
        {
            bool LengthValid = true;
            if (mode == 0) {
                if (Data_Tab.SelectedIndex == 0) {
                    // Tab 0 holds the transmit process data, which uses the module's input space.
                    int len = TxP_Len_CBox.SelectedIndex + 1;
                    if ((len + mainform.module.USED_IN_LEN) > mainform.module.MAX_IN_LEN)
                        LengthValid = false;
                }
                else if (Data_Tab.SelectedIndex == 2) {
                    int len = 0;
                    // Uses the same type-to-size table as the receive service branch. An index
                    // outside 0 to 6 counts as 0 bytes.
                    switch (TxS_Type_CBox.SelectedIndex) {
                        case 0:
                            len = 1;
                            break;
                        case 1:
                        case 2:
                            len = 2;
                            break;
                        case 3:
                        case 4:
                        case 5:
                        case 6:
                            len = 4;
                            break;
                    }
                    if ((len + mainform.module.USED_IN_LEN) > mainform.module.MAX_IN_LEN)
                        LengthValid = false;
                }
            }
            else if (mode == 1) {
                if (Data_Tab.SelectedIndex == 0) {
                    int PDO_Len = TxP_Len_CBox.SelectedIndex + 1;
                    // As on the output side, LenStr is the stored length as decimal text for
                    // process data.
                    int StoredLen = Convert.ToInt16(LenStr);
                    // Changing a length from 2 to 4 adds 2; changing it from 4 to 2 adds -2.
                    int delta = PDO_Len - StoredLen;
                    if ((delta + mainform.module.USED_IN_LEN) > mainform.module.MAX_IN_LEN)
                        LengthValid = false;
                }
                else if (Data_Tab.SelectedIndex == 2) {
                    int SDO_Len = 0;
                    switch (TxS_Type_CBox.SelectedIndex) {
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
                    // For service data, LenStr holds a stored type string. It is turned into a
                    // type number and then into a byte count, so it can be compared with the size
                    // of the new selection.
                    int StoredLen = GetDataLenOfSDO(TransDataTypeStrtoNum(LenStr, 1));
                    int delta = SDO_Len - StoredLen;
                    if ((delta + mainform.module.USED_IN_LEN) > mainform.module.MAX_IN_LEN)
                        LengthValid = false;
                }
            }
            return LengthValid;
        }

        /// <summary>
        /// Runs on every timer tick. It pulls an out-of-range protect value down to 65535 and the
        /// visible identifier label down to 7FF, the largest 11-bit CAN identifier.
        /// </summary>
        private void CheckParas()
        {
            UInt32 CobId = 0;
            // Stays 0 when the box is empty or parsing fails; only the clamp uses it.
            UInt32 Protect = 0;
            if (Protect_TxtBox.Text != "") {
                // Text that is not all digits (pasted) or too large for UInt32 is clamped too.
                if (!UInt32.TryParse(Protect_TxtBox.Text, System.Globalization.NumberStyles.None, null, out Protect) || Protect > 65535)
                    Protect_TxtBox.Text = "65535";
            }
            if (Data_Tab.SelectedIndex == 0) {
                label45.Text.Trim();
                if (label45.Text != "") {
                    // The label text is read as hexadecimal, so "800" becomes 0x800. That is above
                    // 0x7FF and is rewritten to "7FF".
                    CobId = Convert.ToUInt16(label45.Text, 16);
                    if (CobId > 0x7FF) {
                        label45.Text = "7FF";
                        return;
                    }
                }
            }
            else if (Data_Tab.SelectedIndex == 1) {
                label46.Text.Trim();
                if (label46.Text != "") {
                    // The receive identifier label gets the same hex parse and clamp as the
                    // transmit one. Only the label of the selected tab is checked on each tick.
                    CobId = Convert.ToUInt16(label46.Text, 16);
                    if (CobId > 0x7FF) {
                        label46.Text = "7FF";
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// HideSelection false keeps each list's selected rows highlighted after it loses focus. It
        /// is set again on every tick, together with the CheckParas clamps.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            CheckParas();
            if (TxP_listView.Focused == false)
                TxP_listView.HideSelection = false;
            if (RxP_listView.Focused == false)
                RxP_listView.HideSelection = false;
            if (TxS_listView.Focused == false)
                TxS_listView.HideSelection = false;
            if (RxS_listView.Focused == false)
                RxS_listView.HideSelection = false;
        }

        private void CANID_CBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Maps the transmit function combo index to its base identifier. An index outside 0 to
            // 3 keeps the stored code.
            switch (TxPFunctionCode.SelectedIndex) {
                case 0:
                    mod_setting.TxPFuncCode = 0x180;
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
            // The station number is the combo index plus one, shown as two hex digits: index 9
            // shows "0A".
            label44.Text = "Station ID_0x" + (CANID_CBox.SelectedIndex + 1).ToString("X2");
            // The identifier is the function base plus the station number in three hex digits. For
            // example, base 0x280 with station index 4 gives 0x280 + 5 = 0x285, shown as "285".
            label45.Text = (mod_setting.TxPFuncCode + CANID_CBox.SelectedIndex + 1).ToString("X3");
            // Recomputes the receive side as well, so changing the station updates both identifier
            // labels.
            switch (RxPFunctionCode.SelectedIndex) {
                case 0:
                    mod_setting.RxPFuncCode = 0x200;
                    break;
                case 1:
                    mod_setting.RxPFuncCode = 0x300;
                    break;
                case 2:
                    mod_setting.RxPFuncCode = 0x400;
                    break;
                case 3:
                    mod_setting.RxPFuncCode = 0x500;
                    break;
            }
            label47.Text = "Station ID_0x" + (CANID_CBox.SelectedIndex + 1).ToString("X2");
            // For example, base 0x200 with station index 4 gives 0x205, shown as "205".
            label46.Text = (mod_setting.RxPFuncCode + CANID_CBox.SelectedIndex + 1).ToString("X3");
        }

        private void RxPFunctionCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Updates only the receive base and its labels. The station number still comes from
            // CANID_CBox, so the result matches what the station handler would produce.
            switch (RxPFunctionCode.SelectedIndex) {
                case 0:
                    mod_setting.RxPFuncCode = 0x200;
                    break;
                case 1:
                    mod_setting.RxPFuncCode = 0x300;
                    break;
                case 2:
                    mod_setting.RxPFuncCode = 0x400;
                    break;
                case 3:
                    mod_setting.RxPFuncCode = 0x500;
                    break;
            }
            label47.Text = "Station ID_0x" + (CANID_CBox.SelectedIndex + 1).ToString("X2");
            label46.Text = (mod_setting.RxPFuncCode + CANID_CBox.SelectedIndex + 1).ToString("X3");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Frees the designer's component container only on an explicit dispose. Finalizer
            // calls skip managed objects.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
