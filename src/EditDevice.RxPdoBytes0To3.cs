/*
 * Handles the user's choice of data type for receive PDO byte positions 0 to 3, one combo-box
 * handler per position. Each handler first writes a tentative field length into the shared
 * RxPDataControlLen array. It then refuses the choice if the field would run past the packet
 * length typed into RxP_Len_CBox, and puts back the old length and the combo selection from
 * BackupRxPDataTypeIdx. On success it clears several positions and then labels the bytes after
 * this one with their part types through SetDataType. Those positions are the old field's trailing
 * bytes, any earlier field that reaches into this position (positions 1 to 3 only) and any other
 * field inside the new span. Each case that matches the switch ends with BackupDataTypeIndex, on
 * both the accepted and the refused path.
 */
using System;
using System.Windows.Forms;

namespace PCPM_Tool
{
    public partial class EditDevice : Form
    {
        /// <summary>
        /// Runs when the position 0 combo box changes. The chosen index selects one case, and each
        /// case computes the field length for that type. It then checks that position 0 plus that
        /// length stays within the packet length. If so, it rebuilds the layout so that position 0
        /// starts the new field and the following bytes carry its part labels. Position 0 has no
        /// earlier byte, so unlike the handlers for positions 1 to 3 there is no backward search
        /// for an enclosing field. The guard tests only focus, not RestoringDataType.
        /// </summary>
        private void RxP_D0_CBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Scratch arrays of four entries, one per byte of the widest field handled here.
            // ReSetDataControl_Index holds positions passed to ResetDataType or SetDataType, and
            // ModifydDataType holds the type values written to following positions. Both are
            // refilled inside each case, so nothing carries over between calls.
            int[] ReSetDataControl_Index = new int[4];
            int[] ModifydDataType = new int[4];
            int ModifydDataControl_Index;
            // Holds the length stored for position 0 before this change. It is written back on
            // refusal, and on success it is used to clear the old field's trailing positions
            // before the new length replaces it.
            int OldDataControlLen = 0;
            int idx;
            int data_len;
            Boolean fits;

            // Only a change made while this combo box has focus is processed. A SelectedIndex set
            // from code while another control has focus passes through without touching
            // RxPDataControlLen or calling BackupDataTypeIndex.
            if (RxP_D0_CBox.Focused == true)
            {
                // idx is fixed at 0 for this handler. Every array access and target position below
                // is computed relative to it, so idx + j is the j-th byte of the field.
                idx = 0;
                data_len = 0;
                ModifydDataControl_Index = 0xff;
                fits = true;

                // An index that matches none of the listed RxPByteType values falls through the
                // switch, leaving the length array, the combo box and the backup indexes
                // unchanged.
                switch (RxP_D0_CBox.SelectedIndex)
                {
                    //Byte
                    case (int)RxPByteType.Byte:
                        //=============================
                        OldDataControlLen = RxPDataControlLen[idx];
                        // The tentative length is written into the shared array before the fit
                        // test. That way GetTotalDataControlLen and the check below see the layout
                        // as it would be with the new type.
                        RxPDataControlLen[idx] = (int)DataType_Length.BOOL_LEN;
                        // Convert.ToInt16 throws FormatException when the packet-length box holds
                        // text that is not a number, and OverflowException when the number is
                        // outside the Int16 range. Neither is caught in this handler.
                        data_len = Convert.ToInt16(RxP_Len_CBox.Text);
                        // Called with the tentative length already in place. No return value is
                        // taken from it, and the fit test reads RxPDataControlLen[idx] afterwards,
                        // so anything this call leaves in that slot feeds into the test.
                        GetTotalDataControlLen(idx);

                        // The field occupies positions idx through idx + length - 1, so it fits
                        // only when idx + length does not exceed the packet length. For example,
                        // at position 0 a length of 4 with packet length 3 gives 4 > 3 and is
                        // refused. A packet length of 4 gives 4 > 4, which is false, so the type
                        // is accepted.
                        if ((idx + RxPDataControlLen[idx]) > data_len)
                        {
                            fits = false;
                            RxPDataControlLen[idx] = OldDataControlLen;
                            // On refusal the length slot gets its old value back, and the combo
                            // box is set to the index held in BackupRxPDataTypeIdx for position 0.
                            // Because fits is now false, none of the clearing or labelling below
                            // runs.
                            RxP_D0_CBox.SelectedIndex = BackupRxPDataTypeIdx[idx];
                        }
                        //=============================
                        if (fits == true)
                        {
                            // The old length is put back before clearing, because the loop below
                            // must walk the span of the field that was here, not the new one.
                            // Skipping this step would leave the old trailing positions labelled
                            // when a longer type is replaced by a shorter one.
                            RxPDataControlLen[idx] = OldDataControlLen;

                            // Hands each trailing position of the old field to ResetDataType,
                            // skipping idx itself, whose entry is rewritten afterwards. For
                            // example, an old length of 4 at position 0 resets positions 1, 2 and
                            // 3, while an old length of 1 resets nothing.
                            for (int j = 0; j < RxPDataControlLen[idx]; j++)
                            {
                                ReSetDataControl_Index[0] = idx + j;
                                if (ReSetDataControl_Index[0] != idx)
                                {
                                    ResetDataType(ReSetDataControl_Index[0]);
                                }
                            }

                            // The new length becomes the stored length for position 0 only here,
                            // after the old span has been cleared with the previous value.
                            RxPDataControlLen[idx] = (int)DataType_Length.BOOL_LEN;

                            // Walks each position inside the new span after the first. When
                            // CheckOtherDataField(idx, j) returns a value above ERROR_DATACONTROL,
                            // that many positions starting at idx + j are reset and j jumps past
                            // them. For example, with a new length of 4 and a result of 2 at j =
                            // 1, positions 1 and 2 are reset and j is set to 2. The loop increment
                            // then moves on to j = 3.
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

                            // Writes the chosen type back into this combo box once all resets are
                            // done, before the following positions are labelled.
                            RxP_D0_CBox.SelectedIndex = (int)RxPByteType.Byte;

                            // Gives every position from idx + 1 up to idx + length - 1 the Byte
                            // label, with DataModified.Yes. When the stored length is 1, the loop
                            // body does not run and position 0 stands alone.
                            for (int j=1 ; j<RxPDataControlLen[idx] ; j++)
                            {
                                ModifydDataControl_Index = idx + j;
                                ModifydDataType[j] = (int)RxPByteType.Byte;
                                SetDataType(ModifydDataControl_Index, ModifydDataType[j], (int)DataModified.Yes);
                            }
                        }
                        
                        // Reached on both the accepted and the refused path, so every case that
                        // matched the switch ends with exactly one BackupDataTypeIndex call.
                        BackupDataTypeIndex();
                        break;
                    //Word 1-2
                    case (int)RxPByteType.Word_1:
                        //=============================
                        OldDataControlLen = RxPDataControlLen[idx];
                        // Same sequence as the Byte case but with the UINT16_LEN length. Only the
                        // length constant and the labels given to following positions differ.
                        RxPDataControlLen[idx] = (int)DataType_Length.UINT16_LEN;
                        data_len = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(idx);

                        // When idx + UINT16_LEN exceeds the packet length, the word is refused and
                        // position 0 returns to its backup selection, with the old length
                        // untouched.
                        if ((idx + RxPDataControlLen[idx]) > data_len)
                        {
                            fits = false;
                            RxPDataControlLen[idx] = OldDataControlLen;
                            RxP_D0_CBox.SelectedIndex = BackupRxPDataTypeIdx[idx];
                        }
                        //=============================
                        if (fits == true)
                        {
                            RxPDataControlLen[idx] = OldDataControlLen;

                            // Clears the trailing positions of whatever field started at position
                            // 0 before, so a word that replaces a four-byte field leaves no stale
                            // part labels on bytes 2 and 3.
                            for (int j = 0; j < RxPDataControlLen[idx]; j++)
                            {
                                ReSetDataControl_Index[0] = idx + j;
                                if (ReSetDataControl_Index[0] != idx)
                                {
                                    ResetDataType(ReSetDataControl_Index[0]);
                                }
                            }

                            RxPDataControlLen[idx] = (int)DataType_Length.UINT16_LEN;

                            // Any other field found inside the new word span is reset and skipped
                            // over, using the same jump rule as in the Byte case.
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

                            RxP_D0_CBox.SelectedIndex = (int)RxPByteType.Word_1;

                            // Every following position inside the word gets the Word_2 label, so
                            // position 0 carries Word_1 and the next byte Word_2, the 1-2 order
                            // named for this case.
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
                        // Mirror of the Word_1 case: the same length, fit test and clearing steps,
                        // with the two word labels swapped.
                        RxPDataControlLen[idx] = (int)DataType_Length.UINT16_LEN;
                        data_len = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(idx);

                        if ((idx + RxPDataControlLen[idx]) > data_len)
                        {
                            fits = false;
                            RxPDataControlLen[idx] = OldDataControlLen;
                            RxP_D0_CBox.SelectedIndex = BackupRxPDataTypeIdx[idx];
                        }
                        //=============================
                        if (fits == true)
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

                            RxP_D0_CBox.SelectedIndex = (int)RxPByteType.Word_2;

                            // Following positions get Word_1 while position 0 keeps Word_2, giving
                            // the 2-1 order. The two word cases differ only in which label sits on
                            // which byte.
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
                        // Four-part case using U_WORD32_LEN. The fit test, the
                        // restore-before-clear step and the overlap walk are the same as for the
                        // shorter types.
                        RxPDataControlLen[idx] = (int)DataType_Length.U_WORD32_LEN;
                        data_len = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(idx);

                        // For example, if the packet length is 3 and the dword length is 4, then
                        // idx + length is 4, which exceeds 3. The dword is refused and the combo
                        // returns to its backup index.
                        if ((idx + RxPDataControlLen[idx]) > data_len)
                        {
                            fits = false;
                            RxPDataControlLen[idx] = OldDataControlLen;
                            RxP_D0_CBox.SelectedIndex = BackupRxPDataTypeIdx[idx];
                        }
                        //=============================
                        
                        if (fits == true)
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
                            // The three following positions idx + 1, idx + 2 and idx + 3 are set
                            // up one by one rather than in a j loop, because each gets a different
                            // label: DWord_2, DWord_3 and DWord_4. Read from position 0, the four
                            // bytes are DWord_1, DWord_2, DWord_3, DWord_4.
                            ReSetDataControl_Index[0] = idx + 1;
                            ReSetDataControl_Index[1] = idx + 2;
                            ReSetDataControl_Index[2] = idx + 3;
                            ModifydDataType[0] = (int)RxPByteType.DWord_2;
                            ModifydDataType[1] = (int)RxPByteType.DWord_3;
                            ModifydDataType[2] = (int)RxPByteType.DWord_4;

                            // The bound is the stored length minus one, and entries 0 to 2 of the
                            // tables filled above line up with positions idx + 1 to idx + 3. If
                            // the stored length is 4, all three labels are written.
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
                        // Same length and checks as DWord_1. This case differs only in the part
                        // labels placed on the following bytes.
                        RxPDataControlLen[idx] = (int)DataType_Length.U_WORD32_LEN;
                        data_len = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(idx);

                        if ((idx + RxPDataControlLen[idx]) > data_len)
                        {
                            fits = false;
                            RxPDataControlLen[idx] = OldDataControlLen;
                            RxP_D0_CBox.SelectedIndex = BackupRxPDataTypeIdx[idx];
                        }
                        //=============================

                        if (fits == true)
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

                            RxP_D0_CBox.SelectedIndex = (int)RxPByteType.DWord_2;
                            // Labels DWord_1, DWord_4 and DWord_3 go to positions idx + 1 to idx +
                            // 3, so with DWord_2 at position 0 the span reads 2-1-4-3.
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
                        // Same length, fit test and clearing steps as the other dword cases at
                        // position 0.
                        RxPDataControlLen[idx] = (int)DataType_Length.U_WORD32_LEN;
                        data_len = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(idx);

                        if ((idx + RxPDataControlLen[idx]) > data_len)
                        {
                            fits = false;
                            RxPDataControlLen[idx] = OldDataControlLen;
                            RxP_D0_CBox.SelectedIndex = BackupRxPDataTypeIdx[idx];
                        }
                        //=============================

                        if (fits == true)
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

                            RxP_D0_CBox.SelectedIndex = (int)RxPByteType.DWord_3;
                            // With DWord_4, DWord_1 and DWord_2 on the following bytes, the span
                            // reads 3-4-1-2 starting from the DWord_3 selection at position 0.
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
                        // Last dword variant at position 0. Only the label table below differs
                        // from the other three.
                        RxPDataControlLen[idx] = (int)DataType_Length.U_WORD32_LEN;
                        data_len = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(idx);

                        if ((idx + RxPDataControlLen[idx]) > data_len)
                        {
                            fits = false;
                            RxPDataControlLen[idx] = OldDataControlLen;
                            RxP_D0_CBox.SelectedIndex = BackupRxPDataTypeIdx[idx];
                        }
                        //=============================

                        if (fits == true)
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

                            RxP_D0_CBox.SelectedIndex = (int)RxPByteType.DWord_4;
                            // Following bytes get DWord_3, DWord_2 and DWord_1, so the span reads
                            // 4-3-2-1 from position 0, the reverse of the DWord_1 case.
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
        /// Runs when the position 1 combo box changes. Beyond the steps of the position 0 handler,
        /// it first looks back for a field starting at position 0 that reaches into position 1 and
        /// clears it, because a type chosen here makes position 1 the start of a field. A refused
        /// choice is undone through RestoreDataType instead of a direct SelectedIndex write.
        /// </summary>
        private void RxP_D1_CBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int[] ReSetDataControl_Index = new int[4];
            int[] ModifydDataType = new int[4];
            int ModifydDataControl_Index;
            int OldDataControlLen = 0;
            int StrIndex;
            int lookBack;
            int ownerIdx;
            int data_len;
            Boolean fits;

            // Besides requiring focus, the handler does nothing while RestoringDataType is true,
            // so changes made in that state are not processed as new choices.
            if (RxP_D1_CBox.Focused == true && RestoringDataType == false)
            {
                // StrIndex is the byte position this handler owns. Every index below is StrIndex
                // plus an offset, so StrIndex + 1 is position 2.
                StrIndex = 1;
                ModifydDataControl_Index = 0xff;
                fits = true;
                // 255 means no earlier field needs clearing. The test further down compares against
                // 0xff, which is the same value.
                ownerIdx = 255;
                // lookBack is the number of positions from 0 up to this byte. The backward search
                // therefore starts at index StrIndex - lookBack + 1, which is 0.
                lookBack = 2;
                data_len = 0;

                switch (RxP_D1_CBox.SelectedIndex)
                {
                    //Byte
                    case (int)RxPByteType.Byte:
                        //=============================
                        OldDataControlLen = RxPDataControlLen[StrIndex];
                        // The tentative length goes in first, so GetTotalDataControlLen and the
                        // fit test see the new type at position 1.
                        RxPDataControlLen[StrIndex] = (int)DataType_Length.BOOL_LEN;
                        data_len = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(StrIndex);

                        // At position 1 a field fits only when 1 + length is at most the packet
                        // length. For example, with packet length 4, a length of 4 gives 5 > 4 and
                        // is refused, while a length of 2 gives 3 and is accepted.
                        if ((StrIndex + RxPDataControlLen[StrIndex]) > data_len)
                        {
                            fits = false;
                            RxPDataControlLen[StrIndex] = OldDataControlLen;
                            // A refusal writes back the old length and passes the combo box and
                            // its backup index to RestoreDataType. Because fits is false, the
                            // clearing and labelling below are skipped.
                            RestoreDataType(RxP_D1_CBox, BackupRxPDataTypeIdx[StrIndex]);
                        }
                        //=============================
                        if (fits == true)
                        {
                            // The old length is needed twice: to decide whether position 1
                            // currently lies inside an earlier field, and to clear the old field's
                            // trailing positions.
                            RxPDataControlLen[StrIndex] = OldDataControlLen;

                            // When the stored length equals Data_NULL, the backward search treats
                            // position 1 as lying inside a field that starts before it. For any
                            // other length, ownerIdx keeps its initial value and the
                            // owner-clearing step below is skipped.
                            if (RxPDataControlLen[StrIndex] == (int)DataControlCheck.Data_NULL)
                            {
                                // The search can stop at position 0, or step past it and end at
                                // StrIndex itself when the field at 0 does not reach position 1.
                                ownerIdx = StrIndex - lookBack + 1;
                                while (ownerIdx < StrIndex)
                                {
                                    // A field at ownerIdx covers up to ownerIdx +
                                    // length - 1. If that stops before byte 1, the next position
                                    // is tried.
                                    if ((ownerIdx + RxPDataControlLen[ownerIdx] - 1) < StrIndex)
                                    {
                                        ownerIdx++;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }

                            // After a search, ownerIdx holds the field start that was found, and
                            // that field's positions go to ResetDataType from its last byte back
                            // to its first, skipping position 1. For example, a field of length 4
                            // at position 0 resets positions 3, 2 and 0. When nothing earlier
                            // reaches position 1, ownerIdx equals StrIndex, and the loop covers
                            // only StrIndex + stored length - 1 down to StrIndex, minus StrIndex
                            // itself.
                            if (ownerIdx != 0xff)
                            {
                                for (int j = (ownerIdx + RxPDataControlLen[ownerIdx] - 1); j >= ownerIdx; j--)
                                {
                                    ReSetDataControl_Index[0] = j;
                                    if (ReSetDataControl_Index[0] != StrIndex)
                                    {
                                        ResetDataType(ReSetDataControl_Index[0]);
                                    }
                                }
                            }

                            // Clears the trailing positions of the field that started at position
                            // 1 before this change, using the old length written back above.
                            // Position 1 itself is skipped.
                            for (int j = 0; j < RxPDataControlLen[StrIndex]; j++)
                            {
                                ReSetDataControl_Index[0] = StrIndex + j;
                                if (ReSetDataControl_Index[0] != StrIndex)
                                {
                                    ResetDataType(ReSetDataControl_Index[0]);
                                }
                            }

                            // The new length is stored only after both clearing passes have used
                            // the old one.
                            RxPDataControlLen[StrIndex] = (int)DataType_Length.BOOL_LEN;

                            // Other fields inside the new span are reset and skipped with the same
                            // jump rule as in the position 0 handler. Offsets are relative to
                            // position 1, so j = 1 checks position 2.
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

                            // Writes the chosen type back to this combo box after all resets and
                            // before the following bytes are labelled.
                            RxP_D1_CBox.SelectedIndex = (int)RxPByteType.Byte;

                            // Byte labels go to positions 2 onward, up to StrIndex + length - 1.
                            // With a stored length of 1 the loop body does not run.
                            for (int j = 1; j < RxPDataControlLen[StrIndex]; j++)
                            {
                                ModifydDataControl_Index = StrIndex + j;
                                ModifydDataType[j] = (int)RxPByteType.Byte;
                                SetDataType(ModifydDataControl_Index, ModifydDataType[j], (int)DataModified.Yes);
                            }
                        }

                        // Called on both paths of this case, after either the refusal restore or
                        // the full relabel.
                        BackupDataTypeIndex();
                        break;
                    //Word 1-2
                    case (int)RxPByteType.Word_1:
                        //=============================
                        OldDataControlLen = RxPDataControlLen[StrIndex];
                        // Two-byte variant of the position 1 sequence, using UINT16_LEN for the
                        // tentative length.
                        RxPDataControlLen[StrIndex] = (int)DataType_Length.UINT16_LEN;
                        data_len = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(StrIndex);

                        // If the word length is 2, a packet length of 2 refuses it, because 1 + 2
                        // = 3 exceeds 2. A packet length of 3 accepts it, covering positions 1 and
                        // 2.
                        if ((StrIndex + RxPDataControlLen[StrIndex]) > data_len)
                        {
                            fits = false;
                            RxPDataControlLen[StrIndex] = OldDataControlLen;
                            RestoreDataType(RxP_D1_CBox, BackupRxPDataTypeIdx[StrIndex]);
                        }
                        //=============================
                        if (fits == true)
                        {
                            RxPDataControlLen[StrIndex] = OldDataControlLen;

                            // Same backward search as in the Byte case. A word chosen at a
                            // position that currently sits inside a field starting at position 0
                            // dissolves that field before the word claims position 1.
                            if (RxPDataControlLen[StrIndex] == (int)DataControlCheck.Data_NULL)
                            {
                                ownerIdx = StrIndex - lookBack + 1;
                                while (ownerIdx < StrIndex)
                                {
                                    if ((ownerIdx + RxPDataControlLen[ownerIdx] - 1) < StrIndex)
                                    {
                                        ownerIdx++;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }

                            // Clears the enclosing field found by the search, last byte first,
                            // leaving position 1 for the new word.
                            if (ownerIdx != 0xff)
                            {
                                for (int j = (ownerIdx + RxPDataControlLen[ownerIdx] - 1); j >= ownerIdx; j--)
                                {
                                    ReSetDataControl_Index[0] = j;
                                    if (ReSetDataControl_Index[0] != StrIndex)
                                    {
                                        ResetDataType(ReSetDataControl_Index[0]);
                                    }
                                }
                            }

                            // Removes the trailing labels of the field that used to start at
                            // position 1, using the old length.
                            for (int j = 0; j < RxPDataControlLen[StrIndex]; j++)
                            {
                                ReSetDataControl_Index[0] = StrIndex + j;
                                if (ReSetDataControl_Index[0] != StrIndex)
                                {
                                    ResetDataType(ReSetDataControl_Index[0]);
                                }
                            }

                            // From here on the word length is the stored length for position 1,
                            // and it bounds the overlap walk and the labelling loop.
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

                            RxP_D1_CBox.SelectedIndex = (int)RxPByteType.Word_1;

                            // Position 2 gets the Word_2 label, so positions 1 and 2 read Word_1,
                            // Word_2.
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
                        // Mirror of the Word_1 case at position 1, with the two word labels
                        // swapped.
                        RxPDataControlLen[StrIndex] = (int)DataType_Length.UINT16_LEN;
                        data_len = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(StrIndex);

                        if ((StrIndex + RxPDataControlLen[StrIndex]) > data_len)
                        {
                            fits = false;
                            RxPDataControlLen[StrIndex] = OldDataControlLen;
                            RestoreDataType(RxP_D1_CBox, BackupRxPDataTypeIdx[StrIndex]);
                        }
                        //=============================
                        if (fits == true)
                        {
                            RxPDataControlLen[StrIndex] = OldDataControlLen;

                            // Identical backward search. Only the labels written at the end of
                            // this case differ from the Word_1 case.
                            if (RxPDataControlLen[StrIndex] == (int)DataControlCheck.Data_NULL)
                            {
                                ownerIdx = StrIndex - lookBack + 1;
                                while (ownerIdx < StrIndex)
                                {
                                    if ((ownerIdx + RxPDataControlLen[ownerIdx] - 1) < StrIndex)
                                    {
                                        ownerIdx++;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }

                            if (ownerIdx != 0xff)
                            {
                                for (int j = (ownerIdx + RxPDataControlLen[ownerIdx] - 1); j >= ownerIdx; j--)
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

                            RxP_D1_CBox.SelectedIndex = (int)RxPByteType.Word_2;

                            // The byte after position 1 is labelled Word_1, giving the 2-1 order
                            // for this word.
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
                        // Four-part case at position 1. It is accepted only when the packet length
                        // is at least 1 + U_WORD32_LEN.
                        RxPDataControlLen[StrIndex] = (int)DataType_Length.U_WORD32_LEN;
                        data_len = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(StrIndex);

                        // For example, with a dword length of 4 and packet length 4, 1 + 4 = 5
                        // exceeds 4 and the choice is undone. A packet length of 5 accepts it,
                        // with positions 1 to 4.
                        if ((StrIndex + RxPDataControlLen[StrIndex]) > data_len)
                        {
                            fits = false;
                            RxPDataControlLen[StrIndex] = OldDataControlLen;
                            RestoreDataType(RxP_D1_CBox, BackupRxPDataTypeIdx[StrIndex]);
                        }
                        //=============================

                        if (fits == true)
                        {
                            RxPDataControlLen[StrIndex] = OldDataControlLen;

                            // The search for an earlier field runs before any relabelling, so a
                            // field at position 0 that overlaps position 1 is removed before the
                            // new dword claims positions 1 onward.
                            if (RxPDataControlLen[StrIndex] == (int)DataControlCheck.Data_NULL)
                            {
                                ownerIdx = StrIndex - lookBack + 1;
                                while (ownerIdx < StrIndex)
                                {
                                    if ((ownerIdx + RxPDataControlLen[ownerIdx] - 1) < StrIndex)
                                    {
                                        ownerIdx++;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }

                            if (ownerIdx != 0xff)
                            {
                                for (int j = (ownerIdx + RxPDataControlLen[ownerIdx] - 1); j >= ownerIdx; j--)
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

                            // With a dword at position 1, this walk checks offsets 1 to 3,
                            // positions 2 to 4, for other fields that now fall inside the span.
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
                            // Positions 2, 3 and 4 get DWord_2, DWord_3 and DWord_4, so the span
                            // from position 1 reads 1-2-3-4.
                            ReSetDataControl_Index[0] = StrIndex + 1;
                            ReSetDataControl_Index[1] = StrIndex + 2;
                            ReSetDataControl_Index[2] = StrIndex + 3;
                            ModifydDataType[0] = (int)RxPByteType.DWord_2;
                            ModifydDataType[1] = (int)RxPByteType.DWord_3;
                            ModifydDataType[2] = (int)RxPByteType.DWord_4;

                            // Writes one label per following byte. Table entries 0 to 2 line up
                            // with positions StrIndex + 1 to StrIndex + 3.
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
                        // Same length, search and clearing steps as the DWord_1 case at position
                        // 1.
                        RxPDataControlLen[StrIndex] = (int)DataType_Length.U_WORD32_LEN;
                        data_len = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(StrIndex);

                        if ((StrIndex + RxPDataControlLen[StrIndex]) > data_len)
                        {
                            fits = false;
                            RxPDataControlLen[StrIndex] = OldDataControlLen;
                            RestoreDataType(RxP_D1_CBox, BackupRxPDataTypeIdx[StrIndex]);
                        }
                        //=============================

                        if (fits == true)
                        {
                            RxPDataControlLen[StrIndex] = OldDataControlLen;

                            if (RxPDataControlLen[StrIndex] == (int)DataControlCheck.Data_NULL)
                            {
                                ownerIdx = StrIndex - lookBack + 1;
                                while (ownerIdx < StrIndex)
                                {
                                    if ((ownerIdx + RxPDataControlLen[ownerIdx] - 1) < StrIndex)
                                    {
                                        ownerIdx++;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }

                            if (ownerIdx != 0xff)
                            {
                                for (int j = (ownerIdx + RxPDataControlLen[ownerIdx] - 1); j >= ownerIdx; j--)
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

                            RxP_D1_CBox.SelectedIndex = (int)RxPByteType.DWord_2;
                            // Positions 2, 3 and 4 get DWord_1, DWord_4 and DWord_3, the 2-1-4-3
                            // order starting from position 1.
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
                        // Same length, search and clearing steps as the other dword cases at
                        // position 1.
                        RxPDataControlLen[StrIndex] = (int)DataType_Length.U_WORD32_LEN;
                        data_len = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(StrIndex);

                        if ((StrIndex + RxPDataControlLen[StrIndex]) > data_len)
                        {
                            fits = false;
                            RxPDataControlLen[StrIndex] = OldDataControlLen;
                            RestoreDataType(RxP_D1_CBox, BackupRxPDataTypeIdx[StrIndex]);
                        }
                        //=============================

                        if (fits == true)
                        {
                            RxPDataControlLen[StrIndex] = OldDataControlLen;

                            if (RxPDataControlLen[StrIndex] == (int)DataControlCheck.Data_NULL)
                            {
                                ownerIdx = StrIndex - lookBack + 1;
                                while (ownerIdx < StrIndex)
                                {
                                    if ((ownerIdx + RxPDataControlLen[ownerIdx] - 1) < StrIndex)
                                    {
                                        ownerIdx++;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }

                            if (ownerIdx != 0xff)
                            {
                                for (int j = (ownerIdx + RxPDataControlLen[ownerIdx] - 1); j >= ownerIdx; j--)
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

                            RxP_D1_CBox.SelectedIndex = (int)RxPByteType.DWord_3;
                            // Positions 2 to 4 get DWord_4, DWord_1 and DWord_2, so the span reads
                            // 3-4-1-2 from position 1.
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
                        // Last dword variant at position 1. Only the label table below differs.
                        RxPDataControlLen[StrIndex] = (int)DataType_Length.U_WORD32_LEN;
                        data_len = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(StrIndex);

                        if ((StrIndex + RxPDataControlLen[StrIndex]) > data_len)
                        {
                            fits = false;
                            RxPDataControlLen[StrIndex] = OldDataControlLen;
                            RestoreDataType(RxP_D1_CBox, BackupRxPDataTypeIdx[StrIndex]);
                        }
                        //=============================

                        if (fits == true)
                        {
                            RxPDataControlLen[StrIndex] = OldDataControlLen;

                            if (RxPDataControlLen[StrIndex] == (int)DataControlCheck.Data_NULL)
                            {
                                ownerIdx = StrIndex - lookBack + 1;
                                while (ownerIdx < StrIndex)
                                {
                                    if ((ownerIdx + RxPDataControlLen[ownerIdx] - 1) < StrIndex)
                                    {
                                        ownerIdx++;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }

                            if (ownerIdx != 0xff)
                            {
                                for (int j = (ownerIdx + RxPDataControlLen[ownerIdx] - 1); j >= ownerIdx; j--)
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

                            RxP_D1_CBox.SelectedIndex = (int)RxPByteType.DWord_4;
                            // Positions 2 to 4 get DWord_3, DWord_2 and DWord_1, so the span reads
                            // 4-3-2-1 from position 1.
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

        #region Event Handlers
        /// <summary>
        /// Runs when the position 2 combo box changes and follows the same sequence as the position
        /// 1 handler, written with literal values. The selected index is matched against 0 to 6,
        /// the tentative lengths are 1, 2 or 4, and following bytes receive numeric type codes.
        /// SetDataType receives 0 as its third argument here, where the position 0 and 1 handlers
        /// pass DataModified.Yes.
        /// </summary>
        private void RxP_D2_CBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns at once when the box lacks focus or RestoringDataType is true. In those
            // cases nothing below runs, including BackupDataTypeIndex.
            if (RxP_D2_CBox.Focused == false || RestoringDataType == true)
                return;

            // Four-entry scratch arrays. TmpID collects target positions and InputDataType the
            // codes written to them. Entries are refilled in each case.
            int[] TmpID = new int[4];
            int[] InputDataType = new int[4];
            // The position owned by this handler. The fit test, the backward search and every
            // target index are computed from it.
            int DataControlLenIdx = 2;
            int otherFieldLen;
            int z = 0;
            int y;
            // With lookBack 3 the backward search starts at 2 - 3 + 1 = 0, so positions 0 and 1
            // are both tested as possible starts of a field that reaches position 2.
            int lookBack = 3;
            // 255 marks that no backward search ran. A real position replaces it only when the
            // stored length at position 2 is 0.
            int SelectedStartIdx = 255;
            int packetLen = 0;
            int BackupDataControlLen = 0;
            bool fits = true;
            // Indexes outside 0 to 6 match no case and leave the layout, the combo box and the
            // backups untouched.
            switch (RxP_D2_CBox.SelectedIndex)
            {
                // Index 0 uses a length of 1, so the new field occupies position 2 alone.
                case 0:
                    fits = true;
                    BackupDataControlLen = RxPDataControlLen[DataControlLenIdx];
                    // The tentative length is written before GetTotalDataControlLen and the fit
                    // test, so both see the new type in place.
                    RxPDataControlLen[DataControlLenIdx] = 1;
                    packetLen = Convert.ToInt16(RxP_Len_CBox.Text);
                    GetTotalDataControlLen(DataControlLenIdx);
                    // A length of 1 at position 2 fits when 3 does not exceed the packet length. A
                    // packet length of 2 refuses it.
                    if (DataControlLenIdx + RxPDataControlLen[DataControlLenIdx] > packetLen)
                    {
                        fits = false;
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        // The undo writes back the old length and passes the backup index for
                        // position 2 to RestoreDataType. Because fits stays false, the relabel
                        // block is skipped.
                        RestoreDataType(RxP_D2_CBox, BackupRxPDataTypeIdx[DataControlLenIdx]);
                    }

                    if (fits == true)
                    {
                        // Change to DataControlLen as non-Blank Type for the first time
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        // Only a stored length of 0 triggers the search. For example, with a
                        // length-4 field at position 0, start 0 gives 0 + 4 - 1 = 3 >= 2, so the
                        // search stops at 0. With lengths of 1 at positions 0 and 1, neither
                        // reaches 2, and the loop ends with SelectedStartIdx equal to 2.
                        if (RxPDataControlLen[DataControlLenIdx] == 0)
                        {
                            for (SelectedStartIdx = DataControlLenIdx - lookBack + 1; SelectedStartIdx < DataControlLenIdx; SelectedStartIdx++)
                            {
                                if (SelectedStartIdx + RxPDataControlLen[SelectedStartIdx] - 1 >= DataControlLenIdx)
                                    break;
                            }
                        }


                        // Reset the NonBlank Data Type if there are any overlapping
                        if (SelectedStartIdx != 255)
                        {
                            // Resets the found field from its last position back to its start,
                            // skipping position 2. For a length-4 field at 0, that is 3, 1 and 0.
                            // If the search ended at 2, the stored length there is 0, so z starts
                            // at 1, below 2, and the loop does nothing.
                            for (z = SelectedStartIdx + RxPDataControlLen[SelectedStartIdx] - 1; z >= SelectedStartIdx; z--)
                            {
                                TmpID[0] = z;
                                if (z != DataControlLenIdx)
                                    ResetDataType(TmpID[0]);
                            }
                        }


                        // Clears the trailing positions of the field that started at position 2
                        // before the change, using the restored old length. A stored 0 makes this
                        // loop do nothing.
                        for (z = 0; z < RxPDataControlLen[DataControlLenIdx]; z++)
                        {
                            TmpID[0] = DataControlLenIdx + z;
                            if (TmpID[0] != DataControlLenIdx)
                                ResetDataType(TmpID[0]);
                        }


                        // Set DataType for all other field and Blank Areas
                        RxPDataControlLen[DataControlLenIdx] = 1;
                        // With length 1 this walk has no offsets to check. The longer cases use it
                        // to reset other fields inside the new span.
                        for (z = 1; z < RxPDataControlLen[DataControlLenIdx]; z++)
                        {
                            otherFieldLen = CheckOtherDataField(DataControlLenIdx, z);
                            if (otherFieldLen > 1)
                            {
                                for (y = 0; y < otherFieldLen; y++)
                                {
                                    TmpID[y] = DataControlLenIdx + z + y;
                                    ResetDataType(TmpID[y]);
                                }

                                z += otherFieldLen - 1;
                            }
                        }


                        // Set the Current Data Type
                        RxP_D2_CBox.SelectedIndex = 0;
                        // This loop also runs zero times for length 1, so position 2 carries the
                        // index-0 selection alone.
                        for (z = 1; z < RxPDataControlLen[DataControlLenIdx]; z++)
                        {
                            TmpID[z] = DataControlLenIdx + z;
                            InputDataType[z] = 0;
                            SetDataType(TmpID[z], InputDataType[z], 0);
                        }
                    }

                    // Reached on both the accepted and the refused path of this case.
                    BackupDataTypeIndex();
                    break;

                case 1:
                    fits = true;
                    BackupDataControlLen = RxPDataControlLen[DataControlLenIdx];
                    // Index 1 uses a length of 2, so the field covers positions 2 and 3.
                    RxPDataControlLen[DataControlLenIdx] = 2;
                    packetLen = Convert.ToInt16(RxP_Len_CBox.Text);
                    GetTotalDataControlLen(DataControlLenIdx);
                    // Accepted only when 2 + 2 = 4 does not exceed the packet length. A packet
                    // length of 3 refuses it.
                    if (DataControlLenIdx + RxPDataControlLen[DataControlLenIdx] > packetLen)
                    {
                        fits = false;
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        RestoreDataType(RxP_D2_CBox, BackupRxPDataTypeIdx[DataControlLenIdx]);
                    }

                    if (fits == true)
                    {
                        // Change to DataControlLen as non-Blank Type for the first time
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        // The same backward search as in case 0. A field starting at 0 or 1 that
                        // reaches position 2 is found here and cleared before the new field is
                        // set.
                        if (RxPDataControlLen[DataControlLenIdx] == 0)
                        {
                            for (SelectedStartIdx = DataControlLenIdx - lookBack + 1; SelectedStartIdx < DataControlLenIdx; SelectedStartIdx++)
                            {
                                if (SelectedStartIdx + RxPDataControlLen[SelectedStartIdx] - 1 >= DataControlLenIdx)
                                    break;
                            }
                        }


                        // Reset the NonBlank Data Type if there are any overlapping
                        if (SelectedStartIdx != 255)
                        {
                            for (z = SelectedStartIdx + RxPDataControlLen[SelectedStartIdx] - 1; z >= SelectedStartIdx; z--)
                            {
                                TmpID[0] = z;
                                if (z != DataControlLenIdx)
                                    ResetDataType(TmpID[0]);
                            }
                        }


                        // Clears the old field's trailing positions from position 3 onward. For an
                        // old length of 4 these are 3, 4 and 5.
                        for (z = 0; z < RxPDataControlLen[DataControlLenIdx]; z++)
                        {
                            TmpID[0] = DataControlLenIdx + z;
                            if (TmpID[0] != DataControlLenIdx)
                                ResetDataType(TmpID[0]);
                        }


                        // Set DataType for all other field and Blank Areas
                        RxPDataControlLen[DataControlLenIdx] = 2;
                        // Checks offset 1, which is position 3. If CheckOtherDataField returns
                        // more than 1, that many positions from 3 on are reset and z jumps past
                        // them. A result of 1 or less leaves position 3 alone.
                        for (z = 1; z < RxPDataControlLen[DataControlLenIdx]; z++)
                        {
                            otherFieldLen = CheckOtherDataField(DataControlLenIdx, z);
                            if (otherFieldLen > 1)
                            {
                                for (y = 0; y < otherFieldLen; y++)
                                {
                                    TmpID[y] = DataControlLenIdx + z + y;
                                    ResetDataType(TmpID[y]);
                                }

                                z += otherFieldLen - 1;
                            }
                        }


                        // Set the Current Data Type
                        RxP_D2_CBox.SelectedIndex = 1;
                        // Position 3 gets code 2 while the combo holds index 1.
                        for (z = 1; z < RxPDataControlLen[DataControlLenIdx]; z++)
                        {
                            TmpID[z] = DataControlLenIdx + z;
                            InputDataType[z] = 2;
                            SetDataType(TmpID[z], InputDataType[z], 0);
                        }
                    }

                    // Called on both paths of case 1, after the refusal restore or the full
                    // relabel.
                    BackupDataTypeIndex();
                    break;

                case 2:
                    fits = true;
                    BackupDataControlLen = RxPDataControlLen[DataControlLenIdx];
                    // Same length as index 1. The two cases differ only in the code written to
                    // position 3.
                    RxPDataControlLen[DataControlLenIdx] = 2;
                    packetLen = Convert.ToInt16(RxP_Len_CBox.Text);
                    GetTotalDataControlLen(DataControlLenIdx);
                    // As in case 1, this needs a packet length of at least 4.
                    if (DataControlLenIdx + RxPDataControlLen[DataControlLenIdx] > packetLen)
                    {
                        fits = false;
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        RestoreDataType(RxP_D2_CBox, BackupRxPDataTypeIdx[DataControlLenIdx]);
                    }

                    if (fits == true)
                    {
                        // Change to DataControlLen as non-Blank Type for the first time
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        if (RxPDataControlLen[DataControlLenIdx] == 0)
                        {
                            for (SelectedStartIdx = DataControlLenIdx - lookBack + 1; SelectedStartIdx < DataControlLenIdx; SelectedStartIdx++)
                            {
                                if (SelectedStartIdx + RxPDataControlLen[SelectedStartIdx] - 1 >= DataControlLenIdx)
                                    break;
                            }
                        }


                        // Reset the NonBlank Data Type if there are any overlapping
                        if (SelectedStartIdx != 255)
                        {
                            for (z = SelectedStartIdx + RxPDataControlLen[SelectedStartIdx] - 1; z >= SelectedStartIdx; z--)
                            {
                                TmpID[0] = z;
                                if (z != DataControlLenIdx)
                                    ResetDataType(TmpID[0]);
                            }
                        }


                        for (z = 0; z < RxPDataControlLen[DataControlLenIdx]; z++)
                        {
                            TmpID[0] = DataControlLenIdx + z;
                            if (TmpID[0] != DataControlLenIdx)
                                ResetDataType(TmpID[0]);
                        }


                        // Set DataType for all other field and Blank Areas
                        RxPDataControlLen[DataControlLenIdx] = 2;
                        // Same single-offset check on position 3 as in case 1.
                        for (z = 1; z < RxPDataControlLen[DataControlLenIdx]; z++)
                        {
                            otherFieldLen = CheckOtherDataField(DataControlLenIdx, z);
                            if (otherFieldLen > 1)
                            {
                                for (y = 0; y < otherFieldLen; y++)
                                {
                                    TmpID[y] = DataControlLenIdx + z + y;
                                    ResetDataType(TmpID[y]);
                                }

                                z += otherFieldLen - 1;
                            }
                        }


                        // Set the Current Data Type
                        RxP_D2_CBox.SelectedIndex = 2;
                        // Position 3 gets code 1 here, the reverse of case 1, which writes 2.
                        for (z = 1; z < RxPDataControlLen[DataControlLenIdx]; z++)
                        {
                            TmpID[z] = DataControlLenIdx + z;
                            InputDataType[z] = 1;
                            SetDataType(TmpID[z], InputDataType[z], 0);
                        }
                    }

                    BackupDataTypeIndex();
                    break;

                case 3:
                    fits = true;
                    BackupDataControlLen = RxPDataControlLen[DataControlLenIdx];
                    // Index 3 uses a length of 4, so the field covers positions 2 to 5.
                    RxPDataControlLen[DataControlLenIdx] = 4;
                    packetLen = Convert.ToInt16(RxP_Len_CBox.Text);
                    GetTotalDataControlLen(DataControlLenIdx);
                    // Needs a packet length of at least 6, since 2 + 4 = 6. A packet length of 5
                    // refuses the choice.
                    if (DataControlLenIdx + RxPDataControlLen[DataControlLenIdx] > packetLen)
                    {
                        fits = false;
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        RestoreDataType(RxP_D2_CBox, BackupRxPDataTypeIdx[DataControlLenIdx]);
                    }

                    if (fits == true)
                    {
                        // Change to DataControlLen as non-Blank Type for the first time
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        if (RxPDataControlLen[DataControlLenIdx] == 0)
                        {
                            for (SelectedStartIdx = DataControlLenIdx - lookBack + 1; SelectedStartIdx < DataControlLenIdx; SelectedStartIdx++)
                            {
                                if (SelectedStartIdx + RxPDataControlLen[SelectedStartIdx] - 1 >= DataControlLenIdx)
                                    break;
                            }
                        }


                        // Reset the NonBlank Data Type if there are any overlapping
                        if (SelectedStartIdx != 255)
                        {
                            for (z = SelectedStartIdx + RxPDataControlLen[SelectedStartIdx] - 1; z >= SelectedStartIdx; z--)
                            {
                                TmpID[0] = z;
                                if (z != DataControlLenIdx)
                                    ResetDataType(TmpID[0]);
                            }
                        }


                        // Uses the old length to clear trailing positions. For an old length of 2
                        // this resets only position 3.
                        for (z = 0; z < RxPDataControlLen[DataControlLenIdx]; z++)
                        {
                            TmpID[0] = DataControlLenIdx + z;
                            if (TmpID[0] != DataControlLenIdx)
                                ResetDataType(TmpID[0]);
                        }


                        // Set DataType for all other field and Blank Areas
                        RxPDataControlLen[DataControlLenIdx] = 4;
                        // Walks offsets 1 to 3. For example, a result of 2 at z = 1 resets
                        // positions 3 and 4 and sets z to 2, and the increment then moves to z =
                        // 3, position 5.
                        for (z = 1; z < RxPDataControlLen[DataControlLenIdx]; z++)
                        {
                            otherFieldLen = CheckOtherDataField(DataControlLenIdx, z);
                            if (otherFieldLen > 1)
                            {
                                for (y = 0; y < otherFieldLen; y++)
                                {
                                    TmpID[y] = DataControlLenIdx + z + y;
                                    ResetDataType(TmpID[y]);
                                }

                                z += otherFieldLen - 1;
                            }
                        }


                        // Set the Current Data Type
                        RxP_D2_CBox.SelectedIndex = 3;
                        // Positions 3, 4 and 5 receive codes 4, 5 and 6, so with index 3 at
                        // position 2 the span reads 3, 4, 5, 6.
                        TmpID[0] = DataControlLenIdx + 1;
                        TmpID[1] = DataControlLenIdx + 2;
                        TmpID[2] = DataControlLenIdx + 3;
                        InputDataType[0] = 4;
                        InputDataType[1] = 5;
                        InputDataType[2] = 6;
                        // The bound is the length minus one, matching the three table entries
                        // filled above.
                        for (z = 0; z < RxPDataControlLen[DataControlLenIdx] - 1; z++)
                        {
                            SetDataType(TmpID[z], InputDataType[z], 0);
                        }
                    }

                    BackupDataTypeIndex();
                    break;

                case 4:
                    fits = true;
                    BackupDataControlLen = RxPDataControlLen[DataControlLenIdx];
                    // Index 4 also uses a length of 4. Only the codes on positions 3 to 5 differ
                    // from case 3.
                    RxPDataControlLen[DataControlLenIdx] = 4;
                    packetLen = Convert.ToInt16(RxP_Len_CBox.Text);
                    GetTotalDataControlLen(DataControlLenIdx);
                    // The same fit rule as case 3 applies: 2 + 4 must not exceed the packet
                    // length.
                    if (DataControlLenIdx + RxPDataControlLen[DataControlLenIdx] > packetLen)
                    {
                        fits = false;
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        RestoreDataType(RxP_D2_CBox, BackupRxPDataTypeIdx[DataControlLenIdx]);
                    }

                    if (fits == true)
                    {
                        // Change to DataControlLen as non-Blank Type for the first time
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        if (RxPDataControlLen[DataControlLenIdx] == 0)
                        {
                            for (SelectedStartIdx = DataControlLenIdx - lookBack + 1; SelectedStartIdx < DataControlLenIdx; SelectedStartIdx++)
                            {
                                if (SelectedStartIdx + RxPDataControlLen[SelectedStartIdx] - 1 >= DataControlLenIdx)
                                    break;
                            }
                        }


                        // Reset the NonBlank Data Type if there are any overlapping
                        if (SelectedStartIdx != 255)
                        {
                            for (z = SelectedStartIdx + RxPDataControlLen[SelectedStartIdx] - 1; z >= SelectedStartIdx; z--)
                            {
                                TmpID[0] = z;
                                if (z != DataControlLenIdx)
                                    ResetDataType(TmpID[0]);
                            }
                        }


                        for (z = 0; z < RxPDataControlLen[DataControlLenIdx]; z++)
                        {
                            TmpID[0] = DataControlLenIdx + z;
                            if (TmpID[0] != DataControlLenIdx)
                                ResetDataType(TmpID[0]);
                        }


                        // Set DataType for all other field and Blank Areas
                        RxPDataControlLen[DataControlLenIdx] = 4;
                        for (z = 1; z < RxPDataControlLen[DataControlLenIdx]; z++)
                        {
                            otherFieldLen = CheckOtherDataField(DataControlLenIdx, z);
                            if (otherFieldLen > 1)
                            {
                                for (y = 0; y < otherFieldLen; y++)
                                {
                                    TmpID[y] = DataControlLenIdx + z + y;
                                    ResetDataType(TmpID[y]);
                                }

                                z += otherFieldLen - 1;
                            }
                        }


                        // Set the Current Data Type
                        RxP_D2_CBox.SelectedIndex = 4;
                        // Codes 3, 6 and 5 go to positions 3 to 5, so with index 4 at position 2
                        // the span reads 4, 3, 6, 5.
                        TmpID[0] = DataControlLenIdx + 1;
                        TmpID[1] = DataControlLenIdx + 2;
                        TmpID[2] = DataControlLenIdx + 3;
                        InputDataType[0] = 3;
                        InputDataType[1] = 6;
                        InputDataType[2] = 5;
                        for (z = 0; z < RxPDataControlLen[DataControlLenIdx] - 1; z++)
                        {
                            SetDataType(TmpID[z], InputDataType[z], 0);
                        }
                    }

                    BackupDataTypeIndex();
                    break;

                case 5:
                    fits = true;
                    BackupDataControlLen = RxPDataControlLen[DataControlLenIdx];
                    // Index 5 uses a length of 4, with the same checks and clearing as cases 3 and
                    // 4.
                    RxPDataControlLen[DataControlLenIdx] = 4;
                    packetLen = Convert.ToInt16(RxP_Len_CBox.Text);
                    GetTotalDataControlLen(DataControlLenIdx);
                    if (DataControlLenIdx + RxPDataControlLen[DataControlLenIdx] > packetLen)
                    {
                        fits = false;
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        RestoreDataType(RxP_D2_CBox, BackupRxPDataTypeIdx[DataControlLenIdx]);
                    }

                    if (fits == true)
                    {
                        // Change to DataControlLen as non-Blank Type for the first time
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        if (RxPDataControlLen[DataControlLenIdx] == 0)
                        {
                            for (SelectedStartIdx = DataControlLenIdx - lookBack + 1; SelectedStartIdx < DataControlLenIdx; SelectedStartIdx++)
                            {
                                if (SelectedStartIdx + RxPDataControlLen[SelectedStartIdx] - 1 >= DataControlLenIdx)
                                    break;
                            }
                        }


                        // Reset the NonBlank Data Type if there are any overlapping
                        if (SelectedStartIdx != 255)
                        {
                            for (z = SelectedStartIdx + RxPDataControlLen[SelectedStartIdx] - 1; z >= SelectedStartIdx; z--)
                            {
                                TmpID[0] = z;
                                if (z != DataControlLenIdx)
                                    ResetDataType(TmpID[0]);
                            }
                        }


                        for (z = 0; z < RxPDataControlLen[DataControlLenIdx]; z++)
                        {
                            TmpID[0] = DataControlLenIdx + z;
                            if (TmpID[0] != DataControlLenIdx)
                                ResetDataType(TmpID[0]);
                        }


                        // Set DataType for all other field and Blank Areas
                        RxPDataControlLen[DataControlLenIdx] = 4;
                        for (z = 1; z < RxPDataControlLen[DataControlLenIdx]; z++)
                        {
                            otherFieldLen = CheckOtherDataField(DataControlLenIdx, z);
                            if (otherFieldLen > 1)
                            {
                                for (y = 0; y < otherFieldLen; y++)
                                {
                                    TmpID[y] = DataControlLenIdx + z + y;
                                    ResetDataType(TmpID[y]);
                                }

                                z += otherFieldLen - 1;
                            }
                        }


                        // Set the Current Data Type
                        RxP_D2_CBox.SelectedIndex = 5;
                        // Codes 6, 3 and 4 follow index 5, so the span from position 2 reads 5, 6,
                        // 3, 4.
                        TmpID[0] = DataControlLenIdx + 1;
                        TmpID[1] = DataControlLenIdx + 2;
                        TmpID[2] = DataControlLenIdx + 3;
                        InputDataType[0] = 6;
                        InputDataType[1] = 3;
                        InputDataType[2] = 4;
                        for (z = 0; z < RxPDataControlLen[DataControlLenIdx] - 1; z++)
                        {
                            SetDataType(TmpID[z], InputDataType[z], 0);
                        }
                    }

                    BackupDataTypeIndex();
                    break;

                case 6:
                    fits = true;
                    BackupDataControlLen = RxPDataControlLen[DataControlLenIdx];
                    // Index 6 is the last four-byte case at position 2. Only its code table
                    // differs.
                    RxPDataControlLen[DataControlLenIdx] = 4;
                    packetLen = Convert.ToInt16(RxP_Len_CBox.Text);
                    GetTotalDataControlLen(DataControlLenIdx);
                    if (DataControlLenIdx + RxPDataControlLen[DataControlLenIdx] > packetLen)
                    {
                        fits = false;
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        RestoreDataType(RxP_D2_CBox, BackupRxPDataTypeIdx[DataControlLenIdx]);
                    }

                    if (fits == true)
                    {
                        // Change to DataControlLen as non-Blank Type for the first time
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        if (RxPDataControlLen[DataControlLenIdx] == 0)
                        {
                            for (SelectedStartIdx = DataControlLenIdx - lookBack + 1; SelectedStartIdx < DataControlLenIdx; SelectedStartIdx++)
                            {
                                if (SelectedStartIdx + RxPDataControlLen[SelectedStartIdx] - 1 >= DataControlLenIdx)
                                    break;
                            }
                        }


                        // Reset the NonBlank Data Type if there are any overlapping
                        if (SelectedStartIdx != 255)
                        {
                            for (z = SelectedStartIdx + RxPDataControlLen[SelectedStartIdx] - 1; z >= SelectedStartIdx; z--)
                            {
                                TmpID[0] = z;
                                if (z != DataControlLenIdx)
                                    ResetDataType(TmpID[0]);
                            }
                        }


                        for (z = 0; z < RxPDataControlLen[DataControlLenIdx]; z++)
                        {
                            TmpID[0] = DataControlLenIdx + z;
                            if (TmpID[0] != DataControlLenIdx)
                                ResetDataType(TmpID[0]);
                        }


                        // Set DataType for all other field and Blank Areas
                        RxPDataControlLen[DataControlLenIdx] = 4;
                        for (z = 1; z < RxPDataControlLen[DataControlLenIdx]; z++)
                        {
                            otherFieldLen = CheckOtherDataField(DataControlLenIdx, z);
                            if (otherFieldLen > 1)
                            {
                                for (y = 0; y < otherFieldLen; y++)
                                {
                                    TmpID[y] = DataControlLenIdx + z + y;
                                    ResetDataType(TmpID[y]);
                                }

                                z += otherFieldLen - 1;
                            }
                        }


                        // Set the Current Data Type
                        RxP_D2_CBox.SelectedIndex = 6;
                        // Codes 5, 4 and 3 follow index 6, so the span reads 6, 5, 4, 3, the
                        // reverse of case 3.
                        TmpID[0] = DataControlLenIdx + 1;
                        TmpID[1] = DataControlLenIdx + 2;
                        TmpID[2] = DataControlLenIdx + 3;
                        InputDataType[0] = 5;
                        InputDataType[1] = 4;
                        InputDataType[2] = 3;
                        for (z = 0; z < RxPDataControlLen[DataControlLenIdx] - 1; z++)
                        {
                            SetDataType(TmpID[z], InputDataType[z], 0);
                        }
                    }

                    // Called on both paths of case 6, as in every other case of this handler.
                    BackupDataTypeIndex();
                    break;
            }
        }

        /// <summary>
        /// Runs when the position 3 combo box changes. It uses the same literal-valued sequence as
        /// the position 2 handler, shifted so that every field starts at position 3 and a four-byte
        /// field reaches position 6.
        /// </summary>
        private void RxP_D3_CBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns at once when the box lacks focus or RestoringDataType is true, so neither
            // the layout nor the backups change.
            if (RxP_D3_CBox.Focused == false || RestoringDataType == true)
                return;

            int[] TmpID = new int[4];
            int[] InputDataType = new int[4];
            // The position owned by this handler. A four-byte field here covers positions 3 to 6.
            int DataControlLenIdx = 3;
            int otherFieldLen;
            int z = 0;
            int y;
            // lookBack 4 makes the search start at 3 - 4 + 1 = 0, so positions 0, 1 and 2 are
            // tested as possible starts of a field that reaches position 3.
            int lookBack = 4;
            // 255 remains when the stored length at position 3 is nonzero, which skips the
            // owner-clearing step.
            int SelectedStartIdx = 255;
            int packetLen = 0;
            int BackupDataControlLen = 0;
            bool fits = true;
            switch (RxP_D3_CBox.SelectedIndex)
            {
                case 0:
                    fits = true;
                    BackupDataControlLen = RxPDataControlLen[DataControlLenIdx];
                    RxPDataControlLen[DataControlLenIdx] = 1;
                    packetLen = Convert.ToInt16(RxP_Len_CBox.Text);
                    GetTotalDataControlLen(DataControlLenIdx);
                    // A length of 1 at position 3 fits when 4 does not exceed the packet length. A
                    // packet length of 3 refuses it.
                    if (DataControlLenIdx + RxPDataControlLen[DataControlLenIdx] > packetLen)
                    {
                        fits = false;
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        RestoreDataType(RxP_D3_CBox, BackupRxPDataTypeIdx[DataControlLenIdx]);
                    }

                    if (fits == true)
                    {
                        // Change to DataControlLen as non-Blank Type for the first time
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        // For example, take lengths of 1 at positions 0 and 1 and 2 at position 2.
                        // Starts 0 and 1 end at 0 and 1, below 3, while start 2 ends at 2 + 2 - 1
                        // = 3, so the search stops at 2.
                        if (RxPDataControlLen[DataControlLenIdx] == 0)
                        {
                            for (SelectedStartIdx = DataControlLenIdx - lookBack + 1; SelectedStartIdx < DataControlLenIdx; SelectedStartIdx++)
                            {
                                if (SelectedStartIdx + RxPDataControlLen[SelectedStartIdx] - 1 >= DataControlLenIdx)
                                    break;
                            }
                        }


                        // Reset the NonBlank Data Type if there are any overlapping
                        if (SelectedStartIdx != 255)
                        {
                            // In that example z runs from 3 down to 2 and skips 3, so only
                            // position 2 is reset.
                            for (z = SelectedStartIdx + RxPDataControlLen[SelectedStartIdx] - 1; z >= SelectedStartIdx; z--)
                            {
                                TmpID[0] = z;
                                if (z != DataControlLenIdx)
                                    ResetDataType(TmpID[0]);
                            }
                        }


                        // Clears the old trailing positions from position 4 onward. For an old
                        // length of 4 these are 4, 5 and 6.
                        for (z = 0; z < RxPDataControlLen[DataControlLenIdx]; z++)
                        {
                            TmpID[0] = DataControlLenIdx + z;
                            if (TmpID[0] != DataControlLenIdx)
                                ResetDataType(TmpID[0]);
                        }


                        // Set DataType for all other field and Blank Areas
                        RxPDataControlLen[DataControlLenIdx] = 1;
                        // With length 1 this walk checks nothing. The longer cases use it for
                        // positions 4 to 6.
                        for (z = 1; z < RxPDataControlLen[DataControlLenIdx]; z++)
                        {
                            otherFieldLen = CheckOtherDataField(DataControlLenIdx, z);
                            if (otherFieldLen > 1)
                            {
                                for (y = 0; y < otherFieldLen; y++)
                                {
                                    TmpID[y] = DataControlLenIdx + z + y;
                                    ResetDataType(TmpID[y]);
                                }

                                z += otherFieldLen - 1;
                            }
                        }


                        // Set the Current Data Type
                        RxP_D3_CBox.SelectedIndex = 0;
                        // This loop also runs zero times for length 1, so position 3 carries the
                        // index-0 selection alone.
                        for (z = 1; z < RxPDataControlLen[DataControlLenIdx]; z++)
                        {
                            TmpID[z] = DataControlLenIdx + z;
                            InputDataType[z] = 0;
                            SetDataType(TmpID[z], InputDataType[z], 0);
                        }
                    }

                    BackupDataTypeIndex();
                    break;

                case 1:
                    fits = true;
                    BackupDataControlLen = RxPDataControlLen[DataControlLenIdx];
                    RxPDataControlLen[DataControlLenIdx] = 2;
                    packetLen = Convert.ToInt16(RxP_Len_CBox.Text);
                    GetTotalDataControlLen(DataControlLenIdx);
                    // A length of 2 at position 3 needs a packet length of at least 5, since 3 + 2
                    // = 5.
                    if (DataControlLenIdx + RxPDataControlLen[DataControlLenIdx] > packetLen)
                    {
                        fits = false;
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        RestoreDataType(RxP_D3_CBox, BackupRxPDataTypeIdx[DataControlLenIdx]);
                    }

                    if (fits == true)
                    {
                        // Change to DataControlLen as non-Blank Type for the first time
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        if (RxPDataControlLen[DataControlLenIdx] == 0)
                        {
                            for (SelectedStartIdx = DataControlLenIdx - lookBack + 1; SelectedStartIdx < DataControlLenIdx; SelectedStartIdx++)
                            {
                                if (SelectedStartIdx + RxPDataControlLen[SelectedStartIdx] - 1 >= DataControlLenIdx)
                                    break;
                            }
                        }


                        // Reset the NonBlank Data Type if there are any overlapping
                        if (SelectedStartIdx != 255)
                        {
                            for (z = SelectedStartIdx + RxPDataControlLen[SelectedStartIdx] - 1; z >= SelectedStartIdx; z--)
                            {
                                TmpID[0] = z;
                                if (z != DataControlLenIdx)
                                    ResetDataType(TmpID[0]);
                            }
                        }


                        for (z = 0; z < RxPDataControlLen[DataControlLenIdx]; z++)
                        {
                            TmpID[0] = DataControlLenIdx + z;
                            if (TmpID[0] != DataControlLenIdx)
                                ResetDataType(TmpID[0]);
                        }


                        // Set DataType for all other field and Blank Areas
                        RxPDataControlLen[DataControlLenIdx] = 2;
                        // Checks offset 1, position 4. A result above 1 resets that many positions
                        // from 4 on and moves z past them.
                        for (z = 1; z < RxPDataControlLen[DataControlLenIdx]; z++)
                        {
                            otherFieldLen = CheckOtherDataField(DataControlLenIdx, z);
                            if (otherFieldLen > 1)
                            {
                                for (y = 0; y < otherFieldLen; y++)
                                {
                                    TmpID[y] = DataControlLenIdx + z + y;
                                    ResetDataType(TmpID[y]);
                                }

                                z += otherFieldLen - 1;
                            }
                        }


                        // Set the Current Data Type
                        RxP_D3_CBox.SelectedIndex = 1;
                        // Position 4 gets code 2 while the combo holds index 1.
                        for (z = 1; z < RxPDataControlLen[DataControlLenIdx]; z++)
                        {
                            TmpID[z] = DataControlLenIdx + z;
                            InputDataType[z] = 2;
                            SetDataType(TmpID[z], InputDataType[z], 0);
                        }
                    }

                    BackupDataTypeIndex();
                    break;

                case 2:
                    fits = true;
                    BackupDataControlLen = RxPDataControlLen[DataControlLenIdx];
                    RxPDataControlLen[DataControlLenIdx] = 2;
                    packetLen = Convert.ToInt16(RxP_Len_CBox.Text);
                    GetTotalDataControlLen(DataControlLenIdx);
                    // Same rule as case 1: 3 + 2 must not exceed the packet length.
                    if (DataControlLenIdx + RxPDataControlLen[DataControlLenIdx] > packetLen)
                    {
                        fits = false;
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        RestoreDataType(RxP_D3_CBox, BackupRxPDataTypeIdx[DataControlLenIdx]);
                    }

                    if (fits == true)
                    {
                        // Change to DataControlLen as non-Blank Type for the first time
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        if (RxPDataControlLen[DataControlLenIdx] == 0)
                        {
                            for (SelectedStartIdx = DataControlLenIdx - lookBack + 1; SelectedStartIdx < DataControlLenIdx; SelectedStartIdx++)
                            {
                                if (SelectedStartIdx + RxPDataControlLen[SelectedStartIdx] - 1 >= DataControlLenIdx)
                                    break;
                            }
                        }


                        // Reset the NonBlank Data Type if there are any overlapping
                        if (SelectedStartIdx != 255)
                        {
                            for (z = SelectedStartIdx + RxPDataControlLen[SelectedStartIdx] - 1; z >= SelectedStartIdx; z--)
                            {
                                TmpID[0] = z;
                                if (z != DataControlLenIdx)
                                    ResetDataType(TmpID[0]);
                            }
                        }


                        for (z = 0; z < RxPDataControlLen[DataControlLenIdx]; z++)
                        {
                            TmpID[0] = DataControlLenIdx + z;
                            if (TmpID[0] != DataControlLenIdx)
                                ResetDataType(TmpID[0]);
                        }


                        // Set DataType for all other field and Blank Areas
                        RxPDataControlLen[DataControlLenIdx] = 2;
                        for (z = 1; z < RxPDataControlLen[DataControlLenIdx]; z++)
                        {
                            otherFieldLen = CheckOtherDataField(DataControlLenIdx, z);
                            if (otherFieldLen > 1)
                            {
                                for (y = 0; y < otherFieldLen; y++)
                                {
                                    TmpID[y] = DataControlLenIdx + z + y;
                                    ResetDataType(TmpID[y]);
                                }

                                z += otherFieldLen - 1;
                            }
                        }


                        // Set the Current Data Type
                        RxP_D3_CBox.SelectedIndex = 2;
                        // Position 4 gets code 1 for index 2, the reverse of case 1.
                        for (z = 1; z < RxPDataControlLen[DataControlLenIdx]; z++)
                        {
                            TmpID[z] = DataControlLenIdx + z;
                            InputDataType[z] = 1;
                            SetDataType(TmpID[z], InputDataType[z], 0);
                        }
                    }

                    BackupDataTypeIndex();
                    break;

                case 3:
                    fits = true;
                    BackupDataControlLen = RxPDataControlLen[DataControlLenIdx];
                    RxPDataControlLen[DataControlLenIdx] = 4;
                    packetLen = Convert.ToInt16(RxP_Len_CBox.Text);
                    GetTotalDataControlLen(DataControlLenIdx);
                    // A length of 4 at position 3 needs 3 + 4 = 7 within the packet length. A
                    // packet length of 6 refuses it.
                    if (DataControlLenIdx + RxPDataControlLen[DataControlLenIdx] > packetLen)
                    {
                        fits = false;
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        RestoreDataType(RxP_D3_CBox, BackupRxPDataTypeIdx[DataControlLenIdx]);
                    }

                    if (fits == true)
                    {
                        // Change to DataControlLen as non-Blank Type for the first time
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        if (RxPDataControlLen[DataControlLenIdx] == 0)
                        {
                            for (SelectedStartIdx = DataControlLenIdx - lookBack + 1; SelectedStartIdx < DataControlLenIdx; SelectedStartIdx++)
                            {
                                if (SelectedStartIdx + RxPDataControlLen[SelectedStartIdx] - 1 >= DataControlLenIdx)
                                    break;
                            }
                        }


                        // Reset the NonBlank Data Type if there are any overlapping
                        if (SelectedStartIdx != 255)
                        {
                            for (z = SelectedStartIdx + RxPDataControlLen[SelectedStartIdx] - 1; z >= SelectedStartIdx; z--)
                            {
                                TmpID[0] = z;
                                if (z != DataControlLenIdx)
                                    ResetDataType(TmpID[0]);
                            }
                        }


                        // Clears positions after 3 that belonged to the old field, before the new
                        // four-byte span is laid over them.
                        for (z = 0; z < RxPDataControlLen[DataControlLenIdx]; z++)
                        {
                            TmpID[0] = DataControlLenIdx + z;
                            if (TmpID[0] != DataControlLenIdx)
                                ResetDataType(TmpID[0]);
                        }


                        // Set DataType for all other field and Blank Areas
                        RxPDataControlLen[DataControlLenIdx] = 4;
                        // Offsets 1 to 3 correspond to positions 4 to 6. For example, a result of
                        // 3 at z = 1 resets positions 4, 5 and 6 and ends the walk.
                        for (z = 1; z < RxPDataControlLen[DataControlLenIdx]; z++)
                        {
                            otherFieldLen = CheckOtherDataField(DataControlLenIdx, z);
                            if (otherFieldLen > 1)
                            {
                                for (y = 0; y < otherFieldLen; y++)
                                {
                                    TmpID[y] = DataControlLenIdx + z + y;
                                    ResetDataType(TmpID[y]);
                                }

                                z += otherFieldLen - 1;
                            }
                        }


                        // Set the Current Data Type
                        RxP_D3_CBox.SelectedIndex = 3;
                        // Positions 4, 5 and 6 receive codes 4, 5 and 6, so with index 3 at
                        // position 3 the span reads 3, 4, 5, 6.
                        TmpID[0] = DataControlLenIdx + 1;
                        TmpID[1] = DataControlLenIdx + 2;
                        TmpID[2] = DataControlLenIdx + 3;
                        InputDataType[0] = 4;
                        InputDataType[1] = 5;
                        InputDataType[2] = 6;
                        for (z = 0; z < RxPDataControlLen[DataControlLenIdx] - 1; z++)
                        {
                            SetDataType(TmpID[z], InputDataType[z], 0);
                        }
                    }

                    BackupDataTypeIndex();
                    break;

                case 4:
                    fits = true;
                    BackupDataControlLen = RxPDataControlLen[DataControlLenIdx];
                    RxPDataControlLen[DataControlLenIdx] = 4;
                    packetLen = Convert.ToInt16(RxP_Len_CBox.Text);
                    GetTotalDataControlLen(DataControlLenIdx);
                    // The same fit rule as case 3: 3 + 4 must not exceed the packet length.
                    if (DataControlLenIdx + RxPDataControlLen[DataControlLenIdx] > packetLen)
                    {
                        fits = false;
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        RestoreDataType(RxP_D3_CBox, BackupRxPDataTypeIdx[DataControlLenIdx]);
                    }

                    if (fits == true)
                    {
                        // Change to DataControlLen as non-Blank Type for the first time
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        if (RxPDataControlLen[DataControlLenIdx] == 0)
                        {
                            for (SelectedStartIdx = DataControlLenIdx - lookBack + 1; SelectedStartIdx < DataControlLenIdx; SelectedStartIdx++)
                            {
                                if (SelectedStartIdx + RxPDataControlLen[SelectedStartIdx] - 1 >= DataControlLenIdx)
                                    break;
                            }
                        }


                        // Reset the NonBlank Data Type if there are any overlapping
                        if (SelectedStartIdx != 255)
                        {
                            for (z = SelectedStartIdx + RxPDataControlLen[SelectedStartIdx] - 1; z >= SelectedStartIdx; z--)
                            {
                                TmpID[0] = z;
                                if (z != DataControlLenIdx)
                                    ResetDataType(TmpID[0]);
                            }
                        }


                        for (z = 0; z < RxPDataControlLen[DataControlLenIdx]; z++)
                        {
                            TmpID[0] = DataControlLenIdx + z;
                            if (TmpID[0] != DataControlLenIdx)
                                ResetDataType(TmpID[0]);
                        }


                        // Set DataType for all other field and Blank Areas
                        RxPDataControlLen[DataControlLenIdx] = 4;
                        for (z = 1; z < RxPDataControlLen[DataControlLenIdx]; z++)
                        {
                            otherFieldLen = CheckOtherDataField(DataControlLenIdx, z);
                            if (otherFieldLen > 1)
                            {
                                for (y = 0; y < otherFieldLen; y++)
                                {
                                    TmpID[y] = DataControlLenIdx + z + y;
                                    ResetDataType(TmpID[y]);
                                }

                                z += otherFieldLen - 1;
                            }
                        }


                        // Set the Current Data Type
                        RxP_D3_CBox.SelectedIndex = 4;
                        // Codes 3, 6 and 5 go to positions 4 to 6, so the span reads 4, 3, 6, 5.
                        TmpID[0] = DataControlLenIdx + 1;
                        TmpID[1] = DataControlLenIdx + 2;
                        TmpID[2] = DataControlLenIdx + 3;
                        InputDataType[0] = 3;
                        InputDataType[1] = 6;
                        InputDataType[2] = 5;
                        for (z = 0; z < RxPDataControlLen[DataControlLenIdx] - 1; z++)
                        {
                            SetDataType(TmpID[z], InputDataType[z], 0);
                        }
                    }

                    BackupDataTypeIndex();
                    break;

                case 5:
                    fits = true;
                    BackupDataControlLen = RxPDataControlLen[DataControlLenIdx];
                    RxPDataControlLen[DataControlLenIdx] = 4;
                    packetLen = Convert.ToInt16(RxP_Len_CBox.Text);
                    GetTotalDataControlLen(DataControlLenIdx);
                    // The same seven-byte requirement as the other four-byte cases at this
                    // position.
                    if (DataControlLenIdx + RxPDataControlLen[DataControlLenIdx] > packetLen)
                    {
                        fits = false;
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        RestoreDataType(RxP_D3_CBox, BackupRxPDataTypeIdx[DataControlLenIdx]);
                    }

                    if (fits == true)
                    {
                        // Change to DataControlLen as non-Blank Type for the first time
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        if (RxPDataControlLen[DataControlLenIdx] == 0)
                        {
                            for (SelectedStartIdx = DataControlLenIdx - lookBack + 1; SelectedStartIdx < DataControlLenIdx; SelectedStartIdx++)
                            {
                                if (SelectedStartIdx + RxPDataControlLen[SelectedStartIdx] - 1 >= DataControlLenIdx)
                                    break;
                            }
                        }


                        // Reset the NonBlank Data Type if there are any overlapping
                        if (SelectedStartIdx != 255)
                        {
                            for (z = SelectedStartIdx + RxPDataControlLen[SelectedStartIdx] - 1; z >= SelectedStartIdx; z--)
                            {
                                TmpID[0] = z;
                                if (z != DataControlLenIdx)
                                    ResetDataType(TmpID[0]);
                            }
                        }


                        for (z = 0; z < RxPDataControlLen[DataControlLenIdx]; z++)
                        {
                            TmpID[0] = DataControlLenIdx + z;
                            if (TmpID[0] != DataControlLenIdx)
                                ResetDataType(TmpID[0]);
                        }


                        // Set DataType for all other field and Blank Areas
                        RxPDataControlLen[DataControlLenIdx] = 4;
                        for (z = 1; z < RxPDataControlLen[DataControlLenIdx]; z++)
                        {
                            otherFieldLen = CheckOtherDataField(DataControlLenIdx, z);
                            if (otherFieldLen > 1)
                            {
                                for (y = 0; y < otherFieldLen; y++)
                                {
                                    TmpID[y] = DataControlLenIdx + z + y;
                                    ResetDataType(TmpID[y]);
                                }

                                z += otherFieldLen - 1;
                            }
                        }


                        // Set the Current Data Type
                        RxP_D3_CBox.SelectedIndex = 5;
                        // Codes 6, 3 and 4 follow index 5, so the span reads 5, 6, 3, 4.
                        TmpID[0] = DataControlLenIdx + 1;
                        TmpID[1] = DataControlLenIdx + 2;
                        TmpID[2] = DataControlLenIdx + 3;
                        InputDataType[0] = 6;
                        InputDataType[1] = 3;
                        InputDataType[2] = 4;
                        for (z = 0; z < RxPDataControlLen[DataControlLenIdx] - 1; z++)
                        {
                            SetDataType(TmpID[z], InputDataType[z], 0);
                        }
                    }

                    BackupDataTypeIndex();
                    break;

                case 6:
                    fits = true;
                    BackupDataControlLen = RxPDataControlLen[DataControlLenIdx];
                    RxPDataControlLen[DataControlLenIdx] = 4;
                    packetLen = Convert.ToInt16(RxP_Len_CBox.Text);
                    GetTotalDataControlLen(DataControlLenIdx);
                    // Last four-byte case at position 3, with the same fit rule as cases 3 to 5.
                    if (DataControlLenIdx + RxPDataControlLen[DataControlLenIdx] > packetLen)
                    {
                        fits = false;
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        RestoreDataType(RxP_D3_CBox, BackupRxPDataTypeIdx[DataControlLenIdx]);
                    }

                    if (fits == true)
                    {
                        // Change to DataControlLen as non-Blank Type for the first time
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        if (RxPDataControlLen[DataControlLenIdx] == 0)
                        {
                            for (SelectedStartIdx = DataControlLenIdx - lookBack + 1; SelectedStartIdx < DataControlLenIdx; SelectedStartIdx++)
                            {
                                if (SelectedStartIdx + RxPDataControlLen[SelectedStartIdx] - 1 >= DataControlLenIdx)
                                    break;
                            }
                        }


                        // Reset the NonBlank Data Type if there are any overlapping
                        if (SelectedStartIdx != 255)
                        {
                            for (z = SelectedStartIdx + RxPDataControlLen[SelectedStartIdx] - 1; z >= SelectedStartIdx; z--)
                            {
                                TmpID[0] = z;
                                if (z != DataControlLenIdx)
                                    ResetDataType(TmpID[0]);
                            }
                        }


                        for (z = 0; z < RxPDataControlLen[DataControlLenIdx]; z++)
                        {
                            TmpID[0] = DataControlLenIdx + z;
                            if (TmpID[0] != DataControlLenIdx)
                                ResetDataType(TmpID[0]);
                        }


                        // Set DataType for all other field and Blank Areas
                        RxPDataControlLen[DataControlLenIdx] = 4;
                        for (z = 1; z < RxPDataControlLen[DataControlLenIdx]; z++)
                        {
                            otherFieldLen = CheckOtherDataField(DataControlLenIdx, z);
                            if (otherFieldLen > 1)
                            {
                                for (y = 0; y < otherFieldLen; y++)
                                {
                                    TmpID[y] = DataControlLenIdx + z + y;
                                    ResetDataType(TmpID[y]);
                                }

                                z += otherFieldLen - 1;
                            }
                        }


                        // Set the Current Data Type
                        RxP_D3_CBox.SelectedIndex = 6;
                        // Codes 5, 4 and 3 follow index 6, so the span reads 6, 5, 4, 3, the
                        // reverse of case 3.
                        TmpID[0] = DataControlLenIdx + 1;
                        TmpID[1] = DataControlLenIdx + 2;
                        TmpID[2] = DataControlLenIdx + 3;
                        InputDataType[0] = 5;
                        InputDataType[1] = 4;
                        InputDataType[2] = 3;
                        for (z = 0; z < RxPDataControlLen[DataControlLenIdx] - 1; z++)
                        {
                            SetDataType(TmpID[z], InputDataType[z], 0);
                        }
                    }

                    // Called on both the accepted and the refused path of case 6.
                    BackupDataTypeIndex();
                    break;
            }
        }
        #endregion
    }
}
