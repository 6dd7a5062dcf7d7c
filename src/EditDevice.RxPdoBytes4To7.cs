/*
 * Handles index changes on the combo boxes for RxP data bytes 4 to 7. Each index gives the byte a
 * group length of 1, 2 or 4 and fixes the types of the bytes the group covers. Each handler writes
 * the new length into RxPDataControlLen on trial and reads the packet length from RxP_Len_CBox. If
 * the group would end past the packet, it puts the box back to its saved index. An accepted choice
 * first clears the group this byte sat inside or started, then commits the new length, clears
 * groups met inside the new span, and writes the following bytes' types with SetDataType. Bytes 5
 * and 6 refuse four-byte indexes and byte 7 refuses all but index 0, each without a length check;
 * BackupDataTypeIndex runs after every handled index.
 */
using System;
using System.Windows.Forms;

namespace PCPM_Tool
{
    public partial class EditDevice : System.Windows.Forms.Form
    {
        /// <summary>
        /// Resizes the group that starts at byte 4 when RxP_D4_CBox gets a new index. Indexes 0 to
        /// 6 map to lengths 1, 2, 2, 4, 4, 4, 4. Every case repeats the same steps and differs only
        /// in that length and in the types written to bytes 5 to 7. Example: index 3 with a packet
        /// length of 8 gives 4 + 4 = 8, which is not over 8, so bytes 4 to 7 become one group.
        /// </summary>
        private void RxP_D4_CBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The handler acts only when this box has keyboard focus and RestoringDataType is
            // false. A change made from code while another control holds focus, or made during a
            // restore, falls through and changes nothing.
            if (RxP_D4_CBox.Focused == true && RestoringDataType == false)
            {
                // Holds the byte numbers passed to ResetDataType and SetDataType. Four slots match
                // the widest group. The two clearing loops use only slot 0; the other loops fill
                // slots by offset.
                int[] RemGroupNum = new int[4];
                // Holds the type codes for the following bytes. The two-byte cases use slot 1 and
                // the four-byte cases use slots 0 to 2, so slot 3 is never read in this handler.
                int[] RxPDataType = new int[4];
                // CheckOtherDataField overwrites this before every read, so the starting value has
                // no effect.
                int CheckOtherDataPacketLen = 0xFF;
                // The byte this handler owns. The other three handlers differ mainly in this
                // constant and in which box they read.
                const int Data_Packet_Num = 4;
                // ownerIdx keeps 0xFF unless the backward search for an enclosing group runs, and
                // the check further down relies on that.
                int ownerIdx = 0xFF;
                // Sets the width of the backward search: the first byte checked is Data_Packet_Num
                // - lookBack + 1, here 4 - 4 + 1 = 1.
                int lookBack = Data_Packet_Num;
                int packetLen = 0;
                // Holds the byte's length from before the change. Both paths put it back: the
                // refused path so the array is left as it was, and the accepted path so the
                // clearing steps can see the old span.
                int TmpPacketLen = 0;
                bool Safe = true;

                // An index outside 0 to 6, such as -1 when the selection is cleared, matches no
                // case. Nothing changes and BackupDataTypeIndex is not called.
                switch (RxP_D4_CBox.SelectedIndex)
                {
                    // Index 0 is a single-byte type. The new length is 1, so both loops that work
                    // on the bytes after this one run zero times and the case only dissolves the
                    // old group. Example: byte 4 had length 4, so bytes 5, 6 and 7 are reset and
                    // byte 4 becomes length 1.
                    case 0x00:
                        // Saves the old length before the trial write on the next line overwrites
                        // it.
                        TmpPacketLen = RxPDataControlLen[Data_Packet_Num];
                        // Writes the trial length into the shared array so that
                        // GetTotalDataControlLen and the bound check below see the span as it
                        // would be.
                        RxPDataControlLen[Data_Packet_Num] = 1;
                        // Convert.ToInt16 throws FormatException when the packet length text is
                        // not a number and OverflowException when it falls outside the Int16
                        // range. This handler catches neither.
                        packetLen = Convert.ToInt16(RxP_Len_CBox.Text);
                        // Runs with the trial length in place. The check below reads
                        // RxPDataControlLen after this call, not TmpPacketLen or the literal
                        // length.
                        GetTotalDataControlLen(Data_Packet_Num);
                        // The group may end no later than byte packetLen - 1. With length 1 at
                        // byte 4, a packet length of 5 or more passes (4 + 1 = 5) and 4 or less
                        // refuses.
                        if ((Data_Packet_Num + RxPDataControlLen[Data_Packet_Num]) > packetLen)
                        {
                            Safe = false;
                            // Puts the old length back so a refused choice leaves
                            // RxPDataControlLen as it was.
                            RxPDataControlLen[Data_Packet_Num] = TmpPacketLen;
                            // Refusal path: the box goes back to its saved index, without passing
                            // through this handler again.
                            RestoreDataType(RxP_D4_CBox, BackupRxPDataTypeIdx[Data_Packet_Num]);
                        }

                        if (Safe == true)
                        {
                            // The old length goes back first because the clearing steps below must
                            // see the span this byte had before the change, not the trial one.
                            RxPDataControlLen[Data_Packet_Num] = TmpPacketLen;

                            #region Remove Group Item
                            // A stored length of 0 is treated as this byte lying inside a group
                            // that starts at an earlier byte. The search looks back at most
                            // lookBack - 1 bytes, because no group spans more than four
                            // bytes. For byte 4 that is bytes 1 to 3.
                            if (RxPDataControlLen[Data_Packet_Num] == 0)
                            {
                                ownerIdx = (Data_Packet_Num - lookBack) + 1;
                                // Scans upward and stops at the first earlier byte whose span
                                // reaches this one. Example: byte 2 with length 4 covers bytes
                                // 2..5, and 2 + 4 - 1 = 5 >= 4, so ownerIdx becomes 2.
                                for (; ownerIdx < Data_Packet_Num; ownerIdx++)
                                {
                                    // A byte whose stored length is 0 never matches here, because
                                    // ownerIdx - 1 is always below Data_Packet_Num inside this
                                    // loop.
                                    if ((ownerIdx + RxPDataControlLen[ownerIdx] - 1) >= Data_Packet_Num)
                                        break;
                                }
                            }

                            // ownerIdx keeps 0xFF when this byte had its own non-zero length, so
                            // this block runs only after the backward search. If the search finds
                            // nothing, ownerIdx ends equal to this byte, whose length is 0. The loop
                            // below then starts at 3 and stops before 4, so it runs zero times.
                            if (ownerIdx != 0xFF)
                            {
                                // Resets every byte of the enclosing group, from its last byte
                                // down to its first, and skips only this byte. Example: owner byte
                                // 2 with length 4, seen from byte 4, resets bytes 5, 3 and 2 in
                                // that order.
                                for (int i = (ownerIdx + RxPDataControlLen[ownerIdx] - 1); i >= ownerIdx; i--)
                                {
                                    RemGroupNum[0] = i;
                                    // Skipping this byte leaves its box on the user's pick. The
                                    // owner group's other bytes, including its first byte, go
                                    // through ResetDataType.
                                    if (i != Data_Packet_Num)
                                    {
                                        ResetDataType(RemGroupNum[0]);
                                    }
                                }
                            }
                            // Clears the rest of a group this byte started. This step and the
                            // owner step above never both do work in one call: a stored 0 makes
                            // this loop run zero times, and a non-zero length keeps ownerIdx at
                            // 0xFF. With an old length of 4 it resets bytes 5, 6 and 7.
                            for (int i = 0; i < RxPDataControlLen[Data_Packet_Num]; i++)
                            {
                                RemGroupNum[0] = Data_Packet_Num + i;
                                // Offset 0 is this byte itself, so an old length of 1 gives one
                                // pass that resets nothing.
                                if (RemGroupNum[0] != Data_Packet_Num)
                                {
                                    ResetDataType(RemGroupNum[0]);
                                }
                            }
                            #endregion

                            // Commits the new length only after both clearing loops have read the
                            // old one.
                            RxPDataControlLen[Data_Packet_Num] = 1;

                            #region Set RxP_Combobox to default
                            // Walks offsets 1 up to the new length minus 1 and asks
                            // CheckOtherDataField about each one. A result above 1 is treated as a
                            // group of that many bytes starting at that offset, and all of them
                            // are reset. With length 1 this loop runs zero times.
                            for (int i = 1; i < RxPDataControlLen[Data_Packet_Num]; i++)
                            {
                                CheckOtherDataPacketLen = CheckOtherDataField(Data_Packet_Num, i);
                                // A result of 0 or 1 leaves that byte alone, and the loop moves on
                                // to the next offset.
                                if (CheckOtherDataPacketLen > 1)
                                {
                                    // j indexes RemGroupNum, which has four slots, so the length
                                    // returned here has to be 4 or less.
                                    for (int j = 0; j < CheckOtherDataPacketLen; j++)
                                    {
                                        RemGroupNum[j] = Data_Packet_Num + i + j;
                                        ResetDataType(RemGroupNum[j]);
                                    }
                                    // Jumps past the group just reset; with the loop's own
                                    // increment, the next offset checked is the one after it.
                                    // Example: a result of 2 at offset 1 resets bytes 5 and 6, i
                                    // becomes 2 and then 3.
                                    i += (CheckOtherDataPacketLen - 1);
                                }
                            }
                            #endregion

                            // No ResetDataType call above is passed this byte's own number: the
                            // two clearing loops skip it and the later loop starts at offset 1.
                            // This line sets the box to the chosen index after all of them have
                            // run.
                            RxP_D4_CBox.SelectedIndex = 0x00;
                            // Length 1 means there are no following bytes, so this loop does not
                            // run for index 0.
                            for (int i = 1; i < RxPDataControlLen[Data_Packet_Num]; i++)
                            {
                                RemGroupNum[i] = Data_Packet_Num + i;
                                RxPDataType[i] = 0;
                                SetDataType(RemGroupNum[i], RxPDataType[i], 0);
                            }
                        }
                        // Runs after both the accepted path and the refused path of this case.
                        BackupDataTypeIndex();
                        break;
                    // Index 1 takes two bytes, 4 and 5, and gives byte 5 type 2. At byte 4 it fits
                    // any packet length of 6 or more: 4 + 2 = 6 is not over 6.
                    case 0x01:
                        TmpPacketLen = RxPDataControlLen[Data_Packet_Num];
                        RxPDataControlLen[Data_Packet_Num] = 2;
                        packetLen = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(Data_Packet_Num);
                        // Refused when the packet length is 5 or less, because 4 + 2 = 6 > 5.
                        if ((Data_Packet_Num + RxPDataControlLen[Data_Packet_Num]) > packetLen)
                        {
                            Safe = false;
                            RxPDataControlLen[Data_Packet_Num] = TmpPacketLen;
                            RestoreDataType(RxP_D4_CBox, BackupRxPDataTypeIdx[Data_Packet_Num]);
                        }

                        if (Safe == true)
                        {
                            RxPDataControlLen[Data_Packet_Num] = TmpPacketLen;

                            #region Remove Group Item
                            // Runs the same backward search as case 0. It runs only when byte 4
                            // currently stores 0, so it sits inside an earlier group.
                            if (RxPDataControlLen[Data_Packet_Num] == 0)
                            {
                                ownerIdx = (Data_Packet_Num - lookBack) + 1;
                                for (; ownerIdx < Data_Packet_Num; ownerIdx++)
                                {
                                    if ((ownerIdx + RxPDataControlLen[ownerIdx] - 1) >= Data_Packet_Num)
                                        break;
                                }
                            }

                            // Example: bytes 1 and 2 have length 1, and byte 3 has length 2, so it
                            // covers bytes 3 and 4. The search stops at 3, and this block resets
                            // byte 3 and leaves byte 4 for the new group.
                            if (ownerIdx != 0xFF)
                            {
                                for (int i = (ownerIdx + RxPDataControlLen[ownerIdx] - 1); i >= ownerIdx; i--)
                                {
                                    RemGroupNum[0] = i;
                                    if (i != Data_Packet_Num)
                                    {
                                        ResetDataType(RemGroupNum[0]);
                                    }
                                }
                            }
                            for (int i = 0; i < RxPDataControlLen[Data_Packet_Num]; i++)
                            {
                                RemGroupNum[0] = Data_Packet_Num + i;
                                if (RemGroupNum[0] != Data_Packet_Num)
                                {
                                    ResetDataType(RemGroupNum[0]);
                                }
                            }
                            #endregion

                            // Commits length 2 after clearing. Byte 5 may still start a group of
                            // its own, and the loop below asks CheckOtherDataField about it.
                            RxPDataControlLen[Data_Packet_Num] = 2;

                            #region Set RxP_Combobox to default
                            // With length 2 only offset 1, byte 5, is checked. If
                            // CheckOtherDataField returns 3, bytes 5, 6 and 7 are all reset, so
                            // the reset can reach past the new span.
                            for (int i = 1; i < RxPDataControlLen[Data_Packet_Num]; i++)
                            {
                                CheckOtherDataPacketLen = CheckOtherDataField(Data_Packet_Num, i);
                                if (CheckOtherDataPacketLen > 1)
                                {
                                    for (int j = 0; j < CheckOtherDataPacketLen; j++)
                                    {
                                        RemGroupNum[j] = Data_Packet_Num + i + j;
                                        ResetDataType(RemGroupNum[j]);
                                    }
                                    i += (CheckOtherDataPacketLen - 1);
                                }
                            }
                            #endregion

                            // After this, byte 5 gets type 2 with a third argument of 0. Case 2
                            // writes type 1 to the same byte instead.
                            RxP_D4_CBox.SelectedIndex = 0x01;
                            for (int i = 1; i < RxPDataControlLen[Data_Packet_Num]; i++)
                            {
                                RemGroupNum[i] = Data_Packet_Num + i;
                                RxPDataType[i] = 2;
                                SetDataType(RemGroupNum[i], RxPDataType[i], 0);
                            }
                        }
                        BackupDataTypeIndex();
                        break;
                    // Index 2 takes the same two-byte span as index 1, bytes 4 and 5. It differs
                    // only in writing type 1 to byte 5.
                    case 0x02:
                        TmpPacketLen = RxPDataControlLen[Data_Packet_Num];
                        RxPDataControlLen[Data_Packet_Num] = 2;
                        packetLen = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(Data_Packet_Num);
                        if ((Data_Packet_Num + RxPDataControlLen[Data_Packet_Num]) > packetLen)
                        {
                            Safe = false;
                            RxPDataControlLen[Data_Packet_Num] = TmpPacketLen;
                            RestoreDataType(RxP_D4_CBox, BackupRxPDataTypeIdx[Data_Packet_Num]);
                        }

                        // Apart from the type code, this accepted path matches case 1 step for
                        // step.
                        if (Safe == true)
                        {
                            RxPDataControlLen[Data_Packet_Num] = TmpPacketLen;

                            #region Remove Group Item
                            if (RxPDataControlLen[Data_Packet_Num] == 0)
                            {
                                ownerIdx = (Data_Packet_Num - lookBack) + 1;
                                for (; ownerIdx < Data_Packet_Num; ownerIdx++)
                                {
                                    if ((ownerIdx + RxPDataControlLen[ownerIdx] - 1) >= Data_Packet_Num)
                                        break;
                                }
                            }

                            if (ownerIdx != 0xFF)
                            {
                                for (int i = (ownerIdx + RxPDataControlLen[ownerIdx] - 1); i >= ownerIdx; i--)
                                {
                                    RemGroupNum[0] = i;
                                    if (i != Data_Packet_Num)
                                    {
                                        ResetDataType(RemGroupNum[0]);
                                    }
                                }
                            }
                            for (int i = 0; i < RxPDataControlLen[Data_Packet_Num]; i++)
                            {
                                RemGroupNum[0] = Data_Packet_Num + i;
                                if (RemGroupNum[0] != Data_Packet_Num)
                                {
                                    ResetDataType(RemGroupNum[0]);
                                }
                            }
                            #endregion

                            RxPDataControlLen[Data_Packet_Num] = 2;

                            #region Set RxP_Combobox to default
                            for (int i = 1; i < RxPDataControlLen[Data_Packet_Num]; i++)
                            {
                                CheckOtherDataPacketLen = CheckOtherDataField(Data_Packet_Num, i);
                                if (CheckOtherDataPacketLen > 1)
                                {
                                    for (int j = 0; j < CheckOtherDataPacketLen; j++)
                                    {
                                        RemGroupNum[j] = Data_Packet_Num + i + j;
                                        ResetDataType(RemGroupNum[j]);
                                    }
                                    i += (CheckOtherDataPacketLen - 1);
                                }
                            }
                            #endregion

                            RxP_D4_CBox.SelectedIndex = 0x02;
                            for (int i = 1; i < RxPDataControlLen[Data_Packet_Num]; i++)
                            {
                                RemGroupNum[i] = Data_Packet_Num + i;
                                RxPDataType[i] = 1;
                                SetDataType(RemGroupNum[i], RxPDataType[i], 0);
                            }
                        }
                        BackupDataTypeIndex();
                        break;
                    // Index 3 and the three indexes after it all take four bytes, 4 to 7. They
                    // differ only in the three type codes written to bytes 5, 6 and 7, and they
                    // need a packet length of at least 8.
                    case 0x03:
                        TmpPacketLen = RxPDataControlLen[Data_Packet_Num];
                        RxPDataControlLen[Data_Packet_Num] = 4;
                        packetLen = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(Data_Packet_Num);
                        // Example: a packet length of 7 gives 4 + 4 = 8 > 7, so the choice is
                        // refused and bytes 4 to 7 keep their old layout.
                        if ((Data_Packet_Num + RxPDataControlLen[Data_Packet_Num]) > packetLen)
                        {
                            Safe = false;
                            RxPDataControlLen[Data_Packet_Num] = TmpPacketLen;
                            RestoreDataType(RxP_D4_CBox, BackupRxPDataTypeIdx[Data_Packet_Num]);
                        }

                        if (Safe == true)
                        {
                            RxPDataControlLen[Data_Packet_Num] = TmpPacketLen;

                            #region Remove Group Item
                            // With a four-byte span, the backward search and both clearing loops
                            // work as in the shorter cases. Only the later loop below covers more
                            // offsets.
                            if (RxPDataControlLen[Data_Packet_Num] == 0)
                            {
                                ownerIdx = (Data_Packet_Num - lookBack) + 1;
                                for (; ownerIdx < Data_Packet_Num; ownerIdx++)
                                {
                                    if ((ownerIdx + RxPDataControlLen[ownerIdx] - 1) >= Data_Packet_Num)
                                        break;
                                }
                            }

                            if (ownerIdx != 0xFF)
                            {
                                for (int i = (ownerIdx + RxPDataControlLen[ownerIdx] - 1); i >= ownerIdx; i--)
                                {
                                    RemGroupNum[0] = i;
                                    if (i != Data_Packet_Num)
                                    {
                                        ResetDataType(RemGroupNum[0]);
                                    }
                                }
                            }
                            for (int i = 0; i < RxPDataControlLen[Data_Packet_Num]; i++)
                            {
                                RemGroupNum[0] = Data_Packet_Num + i;
                                if (RemGroupNum[0] != Data_Packet_Num)
                                {
                                    ResetDataType(RemGroupNum[0]);
                                }
                            }
                            #endregion

                            RxPDataControlLen[Data_Packet_Num] = 4;

                            #region Set RxP_Combobox to default
                            // Checks offsets 1, 2 and 3. Example: if CheckOtherDataField reports 2
                            // at offset 1, bytes 5 and 6 are reset and i goes to 2, so the next
                            // check is offset 3, byte 7.
                            for (int i = 1; i < RxPDataControlLen[Data_Packet_Num]; i++)
                            {
                                CheckOtherDataPacketLen = CheckOtherDataField(Data_Packet_Num, i);
                                if (CheckOtherDataPacketLen > 1)
                                {
                                    for (int j = 0; j < CheckOtherDataPacketLen; j++)
                                    {
                                        RemGroupNum[j] = Data_Packet_Num + i + j;
                                        ResetDataType(RemGroupNum[j]);
                                    }
                                    i += (CheckOtherDataPacketLen - 1);
                                }
                            }
                            #endregion

                            RxP_D4_CBox.SelectedIndex = 0x03;
                            // The three following bytes are listed by hand. The loop below stops
                            // at length - 1 = 3, so it writes exactly slots 0 to 2.
                            RemGroupNum[0] = Data_Packet_Num + 1;
                            RemGroupNum[1] = Data_Packet_Num + 2;
                            RemGroupNum[2] = Data_Packet_Num + 3;
                            RxPDataType[0] = 4;
                            RxPDataType[1] = 5;
                            RxPDataType[2] = 6;
                            // Runs for i = 0, 1 and 2, pairing byte 5 with type 4, byte 6 with
                            // type 5 and byte 7 with type 6.
                            for (int i = 0; i < RxPDataControlLen[Data_Packet_Num] - 1; i++)
                            {
                                SetDataType(RemGroupNum[i], RxPDataType[i], 0);
                            }
                        }
                        BackupDataTypeIndex();
                        break;
                    // Index 4 takes the same four-byte span as index 3. Bytes 5, 6 and 7 get types
                    // 3, 6 and 5.
                    case 0x04:
                        TmpPacketLen = RxPDataControlLen[Data_Packet_Num];
                        RxPDataControlLen[Data_Packet_Num] = 4;
                        packetLen = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(Data_Packet_Num);
                        if ((Data_Packet_Num + RxPDataControlLen[Data_Packet_Num]) > packetLen)
                        {
                            Safe = false;
                            RxPDataControlLen[Data_Packet_Num] = TmpPacketLen;
                            RestoreDataType(RxP_D4_CBox, BackupRxPDataTypeIdx[Data_Packet_Num]);
                        }

                        if (Safe == true)
                        {
                            RxPDataControlLen[Data_Packet_Num] = TmpPacketLen;

                            #region Remove Group Item
                            if (RxPDataControlLen[Data_Packet_Num] == 0)
                            {
                                ownerIdx = (Data_Packet_Num - lookBack) + 1;
                                for (; ownerIdx < Data_Packet_Num; ownerIdx++)
                                {
                                    if ((ownerIdx + RxPDataControlLen[ownerIdx] - 1) >= Data_Packet_Num)
                                        break;
                                }
                            }

                            if (ownerIdx != 0xFF)
                            {
                                for (int i = (ownerIdx + RxPDataControlLen[ownerIdx] - 1); i >= ownerIdx; i--)
                                {
                                    RemGroupNum[0] = i;
                                    if (i != Data_Packet_Num)
                                    {
                                        ResetDataType(RemGroupNum[0]);
                                    }
                                }
                            }
                            for (int i = 0; i < RxPDataControlLen[Data_Packet_Num]; i++)
                            {
                                RemGroupNum[0] = Data_Packet_Num + i;
                                if (RemGroupNum[0] != Data_Packet_Num)
                                {
                                    ResetDataType(RemGroupNum[0]);
                                }
                            }
                            #endregion

                            RxPDataControlLen[Data_Packet_Num] = 4;

                            #region Set RxP_Combobox to default
                            for (int i = 1; i < RxPDataControlLen[Data_Packet_Num]; i++)
                            {
                                CheckOtherDataPacketLen = CheckOtherDataField(Data_Packet_Num, i);
                                if (CheckOtherDataPacketLen > 1)
                                {
                                    for (int j = 0; j < CheckOtherDataPacketLen; j++)
                                    {
                                        RemGroupNum[j] = Data_Packet_Num + i + j;
                                        ResetDataType(RemGroupNum[j]);
                                    }
                                    i += (CheckOtherDataPacketLen - 1);
                                }
                            }
                            #endregion

                            RxP_D4_CBox.SelectedIndex = 0x04;
                            RemGroupNum[0] = Data_Packet_Num + 1;
                            RemGroupNum[1] = Data_Packet_Num + 2;
                            RemGroupNum[2] = Data_Packet_Num + 3;
                            RxPDataType[0] = 3;
                            RxPDataType[1] = 6;
                            RxPDataType[2] = 5;
                            for (int i = 0; i < RxPDataControlLen[Data_Packet_Num] - 1; i++)
                            {
                                SetDataType(RemGroupNum[i], RxPDataType[i], 0);
                            }
                        }
                        BackupDataTypeIndex();
                        break;
                    // Index 5 takes the same four-byte span. Bytes 5, 6 and 7 get types 6, 3 and
                    // 4.
                    case 0x05:
                        TmpPacketLen = RxPDataControlLen[Data_Packet_Num];
                        RxPDataControlLen[Data_Packet_Num] = 4;
                        packetLen = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(Data_Packet_Num);
                        if ((Data_Packet_Num + RxPDataControlLen[Data_Packet_Num]) > packetLen)
                        {
                            Safe = false;
                            RxPDataControlLen[Data_Packet_Num] = TmpPacketLen;
                            RestoreDataType(RxP_D4_CBox, BackupRxPDataTypeIdx[Data_Packet_Num]);
                        }

                        if (Safe == true)
                        {
                            RxPDataControlLen[Data_Packet_Num] = TmpPacketLen;

                            #region Remove Group Item
                            if (RxPDataControlLen[Data_Packet_Num] == 0)
                            {
                                ownerIdx = (Data_Packet_Num - lookBack) + 1;
                                for (; ownerIdx < Data_Packet_Num; ownerIdx++)
                                {
                                    if ((ownerIdx + RxPDataControlLen[ownerIdx] - 1) >= Data_Packet_Num)
                                        break;
                                }
                            }

                            if (ownerIdx != 0xFF)
                            {
                                for (int i = (ownerIdx + RxPDataControlLen[ownerIdx] - 1); i >= ownerIdx; i--)
                                {
                                    RemGroupNum[0] = i;
                                    if (i != Data_Packet_Num)
                                    {
                                        ResetDataType(RemGroupNum[0]);
                                    }
                                }
                            }
                            for (int i = 0; i < RxPDataControlLen[Data_Packet_Num]; i++)
                            {
                                RemGroupNum[0] = Data_Packet_Num + i;
                                if (RemGroupNum[0] != Data_Packet_Num)
                                {
                                    ResetDataType(RemGroupNum[0]);
                                }
                            }
                            #endregion

                            RxPDataControlLen[Data_Packet_Num] = 4;

                            #region Set RxP_Combobox to default
                            for (int i = 1; i < RxPDataControlLen[Data_Packet_Num]; i++)
                            {
                                CheckOtherDataPacketLen = CheckOtherDataField(Data_Packet_Num, i);
                                if (CheckOtherDataPacketLen > 1)
                                {
                                    for (int j = 0; j < CheckOtherDataPacketLen; j++)
                                    {
                                        RemGroupNum[j] = Data_Packet_Num + i + j;
                                        ResetDataType(RemGroupNum[j]);
                                    }
                                    i += (CheckOtherDataPacketLen - 1);
                                }
                            }
                            #endregion

                            RxP_D4_CBox.SelectedIndex = 0x05;
                            RemGroupNum[0] = Data_Packet_Num + 1;
                            RemGroupNum[1] = Data_Packet_Num + 2;
                            RemGroupNum[2] = Data_Packet_Num + 3;
                            RxPDataType[0] = 6;
                            RxPDataType[1] = 3;
                            RxPDataType[2] = 4;
                            for (int i = 0; i < RxPDataControlLen[Data_Packet_Num] - 1; i++)
                            {
                                SetDataType(RemGroupNum[i], RxPDataType[i], 0);
                            }
                        }
                        BackupDataTypeIndex();
                        break;
                    // Index 6 takes the same four-byte span. Bytes 5, 6 and 7 get types 5, 4 and
                    // 3.
                    case 0x06:
                        TmpPacketLen = RxPDataControlLen[Data_Packet_Num];
                        RxPDataControlLen[Data_Packet_Num] = 4;
                        packetLen = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(Data_Packet_Num);
                        if ((Data_Packet_Num + RxPDataControlLen[Data_Packet_Num]) > packetLen)
                        {
                            Safe = false;
                            RxPDataControlLen[Data_Packet_Num] = TmpPacketLen;
                            RestoreDataType(RxP_D4_CBox, BackupRxPDataTypeIdx[Data_Packet_Num]);
                        }

                        if (Safe == true)
                        {
                            RxPDataControlLen[Data_Packet_Num] = TmpPacketLen;

                            #region Remove Group Item
                            if (RxPDataControlLen[Data_Packet_Num] == 0)
                            {
                                ownerIdx = (Data_Packet_Num - lookBack) + 1;
                                for (; ownerIdx < Data_Packet_Num; ownerIdx++)
                                {
                                    if ((ownerIdx + RxPDataControlLen[ownerIdx] - 1) >= Data_Packet_Num)
                                        break;
                                }
                            }

                            if (ownerIdx != 0xFF)
                            {
                                for (int i = (ownerIdx + RxPDataControlLen[ownerIdx] - 1); i >= ownerIdx; i--)
                                {
                                    RemGroupNum[0] = i;
                                    if (i != Data_Packet_Num)
                                    {
                                        ResetDataType(RemGroupNum[0]);
                                    }
                                }
                            }
                            for (int i = 0; i < RxPDataControlLen[Data_Packet_Num]; i++)
                            {
                                RemGroupNum[0] = Data_Packet_Num + i;
                                if (RemGroupNum[0] != Data_Packet_Num)
                                {
                                    ResetDataType(RemGroupNum[0]);
                                }
                            }
                            #endregion

                            RxPDataControlLen[Data_Packet_Num] = 4;

                            #region Set RxP_Combobox to default
                            for (int i = 1; i < RxPDataControlLen[Data_Packet_Num]; i++)
                            {
                                CheckOtherDataPacketLen = CheckOtherDataField(Data_Packet_Num, i);
                                if (CheckOtherDataPacketLen > 1)
                                {
                                    for (int j = 0; j < CheckOtherDataPacketLen; j++)
                                    {
                                        RemGroupNum[j] = Data_Packet_Num + i + j;
                                        ResetDataType(RemGroupNum[j]);
                                    }
                                    i += (CheckOtherDataPacketLen - 1);
                                }
                            }
                            #endregion

                            RxP_D4_CBox.SelectedIndex = 0x06;
                            RemGroupNum[0] = Data_Packet_Num + 1;
                            RemGroupNum[1] = Data_Packet_Num + 2;
                            RemGroupNum[2] = Data_Packet_Num + 3;
                            RxPDataType[0] = 5;
                            RxPDataType[1] = 4;
                            RxPDataType[2] = 3;
                            for (int i = 0; i < RxPDataControlLen[Data_Packet_Num] - 1; i++)
                            {
                                SetDataType(RemGroupNum[i], RxPDataType[i], 0);
                            }
                        }
                        BackupDataTypeIndex();
                        break;
                }
            }
        }

        /// <summary>
        /// Runs the byte 4 scheme for byte 5, but handles only indexes 0, 1 and 2 in full. A
        /// two-byte choice covers bytes 5 and 6 and needs a packet length of at least 7.
        /// </summary>
        private void RxP_D5_CBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (RxP_D5_CBox.Focused == true && RestoringDataType == false)
            {
                int[] RemGroupNum = new int[4];
                int[] RxPDataType = new int[4];
                int CheckOtherDataPacketLen = 0xFF;
                const int Data_Packet_Num = 5;
                int ownerIdx = 0xFF;
                // The backward search starts at 5 - 4 + 1 = 2 and checks bytes 2, 3 and 4.
                int lookBack = 4;
                int packetLen = 0;
                int TmpPacketLen = 0;
                bool Safe = true;

                switch (RxP_D5_CBox.SelectedIndex)
                {
                    case 0x00:
                        // Example: byte 5 had length 2, so byte 6 is reset and byte 5 becomes
                        // length 1. A packet length of 5 or less refuses even this, because 5 + 1
                        // = 6 > 5.
                        TmpPacketLen = RxPDataControlLen[Data_Packet_Num];
                        RxPDataControlLen[Data_Packet_Num] = 1;
                        packetLen = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(Data_Packet_Num);
                        if ((Data_Packet_Num + RxPDataControlLen[Data_Packet_Num]) > packetLen)
                        {
                            Safe = false;
                            RxPDataControlLen[Data_Packet_Num] = TmpPacketLen;
                            RestoreDataType(RxP_D5_CBox, BackupRxPDataTypeIdx[Data_Packet_Num]);
                        }

                        if (Safe == true)
                        {
                            RxPDataControlLen[Data_Packet_Num] = TmpPacketLen;

                            #region Remove Group Item
                            // Example: byte 4 has length 4 and covers bytes 4 to 7. If the spans
                            // of bytes 2 and 3 end before byte 5, the scan stops at 4, because 4 +
                            // 4 - 1 = 7 >= 5.
                            if (RxPDataControlLen[Data_Packet_Num] == 0)
                            {
                                ownerIdx = (Data_Packet_Num - lookBack) + 1;
                                for (; ownerIdx < Data_Packet_Num; ownerIdx++)
                                {
                                    if ((ownerIdx + RxPDataControlLen[ownerIdx] - 1) >= Data_Packet_Num)
                                        break;
                                }
                            }

                            if (ownerIdx != 0xFF)
                            {
                                // With owner 4 and length 4, this resets bytes 7, 6 and 4 in that
                                // order and skips 5.
                                for (int i = (ownerIdx + RxPDataControlLen[ownerIdx] - 1); i >= ownerIdx; i--)
                                {
                                    RemGroupNum[0] = i;
                                    if (i != Data_Packet_Num)
                                    {
                                        ResetDataType(RemGroupNum[0]);
                                    }
                                }
                            }
                            for (int i = 0; i < RxPDataControlLen[Data_Packet_Num]; i++)
                            {
                                RemGroupNum[0] = Data_Packet_Num + i;
                                if (RemGroupNum[0] != Data_Packet_Num)
                                {
                                    ResetDataType(RemGroupNum[0]);
                                }
                            }
                            #endregion

                            // Length 1 means neither loop below runs, so the case ends once the
                            // box is set.
                            RxPDataControlLen[Data_Packet_Num] = 1;

                            #region Set RxP_Combobox to default
                            for (int i = 1; i < RxPDataControlLen[Data_Packet_Num]; i++)
                            {
                                CheckOtherDataPacketLen = CheckOtherDataField(Data_Packet_Num, i);
                                if (CheckOtherDataPacketLen > 1)
                                {
                                    for (int j = 0; j < CheckOtherDataPacketLen; j++)
                                    {
                                        RemGroupNum[j] = Data_Packet_Num + i + j;
                                        ResetDataType(RemGroupNum[j]);
                                    }
                                    i += (CheckOtherDataPacketLen - 1);
                                }
                            }
                            #endregion

                            RxP_D5_CBox.SelectedIndex = 0x00;
                            for (int i = 1; i < RxPDataControlLen[Data_Packet_Num]; i++)
                            {
                                RemGroupNum[i] = Data_Packet_Num + i;
                                RxPDataType[i] = 0;
                                SetDataType(RemGroupNum[i], RxPDataType[i], 0);
                            }
                        }
                        BackupDataTypeIndex();
                        break;
                    // Index 1 takes bytes 5 and 6 and gives byte 6 type 2. It is refused when the
                    // packet length is 6 or less, because 5 + 2 = 7.
                    case 0x01:
                        TmpPacketLen = RxPDataControlLen[Data_Packet_Num];
                        RxPDataControlLen[Data_Packet_Num] = 2;
                        packetLen = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(Data_Packet_Num);
                        if ((Data_Packet_Num + RxPDataControlLen[Data_Packet_Num]) > packetLen)
                        {
                            Safe = false;
                            RxPDataControlLen[Data_Packet_Num] = TmpPacketLen;
                            RestoreDataType(RxP_D5_CBox, BackupRxPDataTypeIdx[Data_Packet_Num]);
                        }

                        if (Safe == true)
                        {
                            RxPDataControlLen[Data_Packet_Num] = TmpPacketLen;

                            #region Remove Group Item
                            if (RxPDataControlLen[Data_Packet_Num] == 0)
                            {
                                ownerIdx = (Data_Packet_Num - lookBack) + 1;
                                for (; ownerIdx < Data_Packet_Num; ownerIdx++)
                                {
                                    if ((ownerIdx + RxPDataControlLen[ownerIdx] - 1) >= Data_Packet_Num)
                                        break;
                                }
                            }

                            if (ownerIdx != 0xFF)
                            {
                                for (int i = (ownerIdx + RxPDataControlLen[ownerIdx] - 1); i >= ownerIdx; i--)
                                {
                                    RemGroupNum[0] = i;
                                    if (i != Data_Packet_Num)
                                    {
                                        ResetDataType(RemGroupNum[0]);
                                    }
                                }
                            }
                            for (int i = 0; i < RxPDataControlLen[Data_Packet_Num]; i++)
                            {
                                RemGroupNum[0] = Data_Packet_Num + i;
                                if (RemGroupNum[0] != Data_Packet_Num)
                                {
                                    ResetDataType(RemGroupNum[0]);
                                }
                            }
                            #endregion

                            RxPDataControlLen[Data_Packet_Num] = 2;

                            #region Set RxP_Combobox to default
                            // Only offset 1, byte 6, is checked. If a length of 2 is reported
                            // there, bytes 6 and 7 are reset.
                            for (int i = 1; i < RxPDataControlLen[Data_Packet_Num]; i++)
                            {
                                CheckOtherDataPacketLen = CheckOtherDataField(Data_Packet_Num, i);
                                if (CheckOtherDataPacketLen > 1)
                                {
                                    for (int j = 0; j < CheckOtherDataPacketLen; j++)
                                    {
                                        RemGroupNum[j] = Data_Packet_Num + i + j;
                                        ResetDataType(RemGroupNum[j]);
                                    }
                                    i += (CheckOtherDataPacketLen - 1);
                                }
                            }
                            #endregion

                            RxP_D5_CBox.SelectedIndex = 0x01;
                            for (int i = 1; i < RxPDataControlLen[Data_Packet_Num]; i++)
                            {
                                RemGroupNum[i] = Data_Packet_Num + i;
                                RxPDataType[i] = 2;
                                SetDataType(RemGroupNum[i], RxPDataType[i], 0);
                            }
                        }
                        BackupDataTypeIndex();
                        break;
                    // Index 2 takes the same span as index 1, bytes 5 and 6, and gives byte 6 type
                    // 1.
                    case 0x02:
                        TmpPacketLen = RxPDataControlLen[Data_Packet_Num];
                        RxPDataControlLen[Data_Packet_Num] = 2;
                        packetLen = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(Data_Packet_Num);
                        if ((Data_Packet_Num + RxPDataControlLen[Data_Packet_Num]) > packetLen)
                        {
                            Safe = false;
                            RxPDataControlLen[Data_Packet_Num] = TmpPacketLen;
                            RestoreDataType(RxP_D5_CBox, BackupRxPDataTypeIdx[Data_Packet_Num]);
                        }

                        if (Safe == true)
                        {
                            RxPDataControlLen[Data_Packet_Num] = TmpPacketLen;

                            #region Remove Group Item
                            if (RxPDataControlLen[Data_Packet_Num] == 0)
                            {
                                ownerIdx = (Data_Packet_Num - lookBack) + 1;
                                for (; ownerIdx < Data_Packet_Num; ownerIdx++)
                                {
                                    if ((ownerIdx + RxPDataControlLen[ownerIdx] - 1) >= Data_Packet_Num)
                                        break;
                                }
                            }

                            if (ownerIdx != 0xFF)
                            {
                                for (int i = (ownerIdx + RxPDataControlLen[ownerIdx] - 1); i >= ownerIdx; i--)
                                {
                                    RemGroupNum[0] = i;
                                    if (i != Data_Packet_Num)
                                    {
                                        ResetDataType(RemGroupNum[0]);
                                    }
                                }
                            }
                            for (int i = 0; i < RxPDataControlLen[Data_Packet_Num]; i++)
                            {
                                RemGroupNum[0] = Data_Packet_Num + i;
                                if (RemGroupNum[0] != Data_Packet_Num)
                                {
                                    ResetDataType(RemGroupNum[0]);
                                }
                            }
                            #endregion

                            RxPDataControlLen[Data_Packet_Num] = 2;

                            #region Set RxP_Combobox to default
                            for (int i = 1; i < RxPDataControlLen[Data_Packet_Num]; i++)
                            {
                                CheckOtherDataPacketLen = CheckOtherDataField(Data_Packet_Num, i);
                                if (CheckOtherDataPacketLen > 1)
                                {
                                    for (int j = 0; j < CheckOtherDataPacketLen; j++)
                                    {
                                        RemGroupNum[j] = Data_Packet_Num + i + j;
                                        ResetDataType(RemGroupNum[j]);
                                    }
                                    i += (CheckOtherDataPacketLen - 1);
                                }
                            }
                            #endregion

                            RxP_D5_CBox.SelectedIndex = 0x02;
                            for (int i = 1; i < RxPDataControlLen[Data_Packet_Num]; i++)
                            {
                                RemGroupNum[i] = Data_Packet_Num + i;
                                RxPDataType[i] = 1;
                                SetDataType(RemGroupNum[i], RxPDataType[i], 0);
                            }
                        }
                        BackupDataTypeIndex();
                        break;
                    // Indexes 3 to 6, which are four-byte types at byte 5, would need bytes 5 to
                    // 8. They are reverted to the saved index without any length check and without
                    // touching any span.
                    case 0x03:
                    case 0x04:
                    case 0x05:
                    case 0x06:
                        RestoreDataType(RxP_D5_CBox, BackupRxPDataTypeIdx[Data_Packet_Num]);
                        // Only the box is put back, and BackupDataTypeIndex still runs afterwards,
                        // as on the refused path of the full cases.
                        BackupDataTypeIndex();
                        break;
                }
            }
        }

        /// <summary>
        /// Handles byte 6 with the same steps for indexes 0 to 2. A two-byte choice covers bytes 6
        /// and 7 and needs a packet length of at least 8. Indexes 3 to 6 are always put back
        /// without a trial.
        /// </summary>
        private void RxP_D6_CBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (RxP_D6_CBox.Focused == true && RestoringDataType == false)
            {
                int[] RemGroupNum = new int[4];
                int[] RxPDataType = new int[4];
                int CheckOtherDataPacketLen = 0xFF;
                const int Data_Packet_Num = 6;
                int ownerIdx = 0xFF;
                // The backward search covers bytes 3, 4 and 5.
                int lookBack = 4;
                int packetLen = 0;
                int TmpPacketLen = 0;
                bool Safe = true;

                switch (RxP_D6_CBox.SelectedIndex)
                {
                    case 0x00:
                        // Example: byte 5 has length 2 and covers bytes 5 and 6, so byte 6 stores
                        // 0. If bytes 3 and 4 end earlier, the search stops at 5 (5 + 2 - 1 = 6),
                        // byte 5 is reset, and byte 6 becomes length 1.
                        TmpPacketLen = RxPDataControlLen[Data_Packet_Num];
                        RxPDataControlLen[Data_Packet_Num] = 1;
                        packetLen = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(Data_Packet_Num);
                        if ((Data_Packet_Num + RxPDataControlLen[Data_Packet_Num]) > packetLen)
                        {
                            Safe = false;
                            RxPDataControlLen[Data_Packet_Num] = TmpPacketLen;
                            RestoreDataType(RxP_D6_CBox, BackupRxPDataTypeIdx[Data_Packet_Num]);
                        }

                        if (Safe == true)
                        {
                            RxPDataControlLen[Data_Packet_Num] = TmpPacketLen;

                            #region Remove Group Item
                            // If bytes 3, 4 and 5 all end before byte 6, ownerIdx ends at 6. The
                            // reset loop below then runs from 5 down to 6, which is zero times.
                            if (RxPDataControlLen[Data_Packet_Num] == 0)
                            {
                                ownerIdx = (Data_Packet_Num - lookBack) + 1;
                                for (; ownerIdx < Data_Packet_Num; ownerIdx++)
                                {
                                    if ((ownerIdx + RxPDataControlLen[ownerIdx] - 1) >= Data_Packet_Num)
                                        break;
                                }
                            }

                            if (ownerIdx != 0xFF)
                            {
                                for (int i = (ownerIdx + RxPDataControlLen[ownerIdx] - 1); i >= ownerIdx; i--)
                                {
                                    RemGroupNum[0] = i;
                                    if (i != Data_Packet_Num)
                                    {
                                        ResetDataType(RemGroupNum[0]);
                                    }
                                }
                            }
                            for (int i = 0; i < RxPDataControlLen[Data_Packet_Num]; i++)
                            {
                                RemGroupNum[0] = Data_Packet_Num + i;
                                if (RemGroupNum[0] != Data_Packet_Num)
                                {
                                    ResetDataType(RemGroupNum[0]);
                                }
                            }
                            #endregion

                            RxPDataControlLen[Data_Packet_Num] = 1;

                            #region Set RxP_Combobox to default
                            for (int i = 1; i < RxPDataControlLen[Data_Packet_Num]; i++)
                            {
                                CheckOtherDataPacketLen = CheckOtherDataField(Data_Packet_Num, i);
                                if (CheckOtherDataPacketLen > 1)
                                {
                                    for (int j = 0; j < CheckOtherDataPacketLen; j++)
                                    {
                                        RemGroupNum[j] = Data_Packet_Num + i + j;
                                        ResetDataType(RemGroupNum[j]);
                                    }
                                    i += (CheckOtherDataPacketLen - 1);
                                }
                            }
                            #endregion

                            RxP_D6_CBox.SelectedIndex = 0x00;
                            for (int i = 1; i < RxPDataControlLen[Data_Packet_Num]; i++)
                            {
                                RemGroupNum[i] = Data_Packet_Num + i;
                                RxPDataType[i] = 0;
                                SetDataType(RemGroupNum[i], RxPDataType[i], 0);
                            }
                        }
                        BackupDataTypeIndex();
                        break;
                    // Index 1 takes bytes 6 and 7 and gives byte 7 type 2. It is refused when the
                    // packet length is 7 or less, because 6 + 2 = 8.
                    case 0x01:
                        TmpPacketLen = RxPDataControlLen[Data_Packet_Num];
                        RxPDataControlLen[Data_Packet_Num] = 2;
                        packetLen = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(Data_Packet_Num);
                        if ((Data_Packet_Num + RxPDataControlLen[Data_Packet_Num]) > packetLen)
                        {
                            Safe = false;
                            RxPDataControlLen[Data_Packet_Num] = TmpPacketLen;
                            RestoreDataType(RxP_D6_CBox, BackupRxPDataTypeIdx[Data_Packet_Num]);
                        }

                        if (Safe == true)
                        {
                            RxPDataControlLen[Data_Packet_Num] = TmpPacketLen;

                            #region Remove Group Item
                            if (RxPDataControlLen[Data_Packet_Num] == 0)
                            {
                                ownerIdx = (Data_Packet_Num - lookBack) + 1;
                                for (; ownerIdx < Data_Packet_Num; ownerIdx++)
                                {
                                    if ((ownerIdx + RxPDataControlLen[ownerIdx] - 1) >= Data_Packet_Num)
                                        break;
                                }
                            }

                            if (ownerIdx != 0xFF)
                            {
                                for (int i = (ownerIdx + RxPDataControlLen[ownerIdx] - 1); i >= ownerIdx; i--)
                                {
                                    RemGroupNum[0] = i;
                                    if (i != Data_Packet_Num)
                                    {
                                        ResetDataType(RemGroupNum[0]);
                                    }
                                }
                            }
                            for (int i = 0; i < RxPDataControlLen[Data_Packet_Num]; i++)
                            {
                                RemGroupNum[0] = Data_Packet_Num + i;
                                if (RemGroupNum[0] != Data_Packet_Num)
                                {
                                    ResetDataType(RemGroupNum[0]);
                                }
                            }
                            #endregion

                            RxPDataControlLen[Data_Packet_Num] = 2;

                            #region Set RxP_Combobox to default
                            // Offset 1 is byte 7. A result of 2 there resets bytes 7 and 8.
                            for (int i = 1; i < RxPDataControlLen[Data_Packet_Num]; i++)
                            {
                                CheckOtherDataPacketLen = CheckOtherDataField(Data_Packet_Num, i);
                                if (CheckOtherDataPacketLen > 1)
                                {
                                    for (int j = 0; j < CheckOtherDataPacketLen; j++)
                                    {
                                        RemGroupNum[j] = Data_Packet_Num + i + j;
                                        ResetDataType(RemGroupNum[j]);
                                    }
                                    i += (CheckOtherDataPacketLen - 1);
                                }
                            }
                            #endregion

                            RxP_D6_CBox.SelectedIndex = 0x01;
                            for (int i = 1; i < RxPDataControlLen[Data_Packet_Num]; i++)
                            {
                                RemGroupNum[i] = Data_Packet_Num + i;
                                RxPDataType[i] = 2;
                                SetDataType(RemGroupNum[i], RxPDataType[i], 0);
                            }
                        }
                        BackupDataTypeIndex();
                        break;
                    // Index 2 takes the same span as index 1, bytes 6 and 7, and gives byte 7 type
                    // 1.
                    case 0x02:
                        TmpPacketLen = RxPDataControlLen[Data_Packet_Num];
                        RxPDataControlLen[Data_Packet_Num] = 2;
                        packetLen = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(Data_Packet_Num);
                        if ((Data_Packet_Num + RxPDataControlLen[Data_Packet_Num]) > packetLen)
                        {
                            Safe = false;
                            RxPDataControlLen[Data_Packet_Num] = TmpPacketLen;
                            RestoreDataType(RxP_D6_CBox, BackupRxPDataTypeIdx[Data_Packet_Num]);
                        }

                        if (Safe == true)
                        {
                            RxPDataControlLen[Data_Packet_Num] = TmpPacketLen;

                            #region Remove Group Item
                            if (RxPDataControlLen[Data_Packet_Num] == 0)
                            {
                                ownerIdx = (Data_Packet_Num - lookBack) + 1;
                                for (; ownerIdx < Data_Packet_Num; ownerIdx++)
                                {
                                    if ((ownerIdx + RxPDataControlLen[ownerIdx] - 1) >= Data_Packet_Num)
                                        break;
                                }
                            }

                            if (ownerIdx != 0xFF)
                            {
                                for (int i = (ownerIdx + RxPDataControlLen[ownerIdx] - 1); i >= ownerIdx; i--)
                                {
                                    RemGroupNum[0] = i;
                                    if (i != Data_Packet_Num)
                                    {
                                        ResetDataType(RemGroupNum[0]);
                                    }
                                }
                            }
                            for (int i = 0; i < RxPDataControlLen[Data_Packet_Num]; i++)
                            {
                                RemGroupNum[0] = Data_Packet_Num + i;
                                if (RemGroupNum[0] != Data_Packet_Num)
                                {
                                    ResetDataType(RemGroupNum[0]);
                                }
                            }
                            #endregion

                            RxPDataControlLen[Data_Packet_Num] = 2;

                            #region Set RxP_Combobox to default
                            for (int i = 1; i < RxPDataControlLen[Data_Packet_Num]; i++)
                            {
                                CheckOtherDataPacketLen = CheckOtherDataField(Data_Packet_Num, i);
                                if (CheckOtherDataPacketLen > 1)
                                {
                                    for (int j = 0; j < CheckOtherDataPacketLen; j++)
                                    {
                                        RemGroupNum[j] = Data_Packet_Num + i + j;
                                        ResetDataType(RemGroupNum[j]);
                                    }
                                    i += (CheckOtherDataPacketLen - 1);
                                }
                            }
                            #endregion

                            RxP_D6_CBox.SelectedIndex = 0x02;
                            for (int i = 1; i < RxPDataControlLen[Data_Packet_Num]; i++)
                            {
                                RemGroupNum[i] = Data_Packet_Num + i;
                                RxPDataType[i] = 1;
                                SetDataType(RemGroupNum[i], RxPDataType[i], 0);
                            }
                        }
                        BackupDataTypeIndex();
                        break;
                    // A four-byte group at byte 6 would need bytes 6 to 9. These indexes are put
                    // back without a trial write, a bound check or any clearing.
                    case 0x03:
                    case 0x04:
                    case 0x05:
                    case 0x06:
                        RestoreDataType(RxP_D6_CBox, BackupRxPDataTypeIdx[Data_Packet_Num]);
                        BackupDataTypeIndex();
                        break;
                }
            }
        }

        /// <summary>
        /// Handles byte 7, where only index 0, a single-byte group, goes through the full steps.
        /// Every other index is put back to the saved one.
        /// </summary>
        private void RxP_D7_CBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (RxP_D7_CBox.Focused == true && RestoringDataType == false)
            {
                int[] RemGroupNum = new int[4];
                int[] RxPDataType = new int[4];
                int CheckOtherDataPacketLen = 0xFF;
                const int Data_Packet_Num = 7;
                int ownerIdx = 0xFF;
                // The backward search covers bytes 4, 5 and 6.
                int lookBack = 4;
                int packetLen = 0;
                int TmpPacketLen = 0;
                bool Safe = true;

                switch (RxP_D7_CBox.SelectedIndex)
                {
                    case 0x00:
                        // Example: byte 4 has length 4 and covers bytes 4 to 7. The search reaches
                        // 4 first (4 + 4 - 1 = 7 >= 7) and resets bytes 6, 5 and 4. A packet
                        // length of 7 or less refuses the choice, because 7 + 1 = 8 > 7.
                        TmpPacketLen = RxPDataControlLen[Data_Packet_Num];
                        RxPDataControlLen[Data_Packet_Num] = 1;
                        packetLen = Convert.ToInt16(RxP_Len_CBox.Text);
                        GetTotalDataControlLen(Data_Packet_Num);
                        if ((Data_Packet_Num + RxPDataControlLen[Data_Packet_Num]) > packetLen)
                        {
                            Safe = false;
                            RxPDataControlLen[Data_Packet_Num] = TmpPacketLen;
                            RestoreDataType(RxP_D7_CBox, BackupRxPDataTypeIdx[Data_Packet_Num]);
                        }

                        if (Safe == true)
                        {
                            RxPDataControlLen[Data_Packet_Num] = TmpPacketLen;

                            #region Remove Group Item
                            if (RxPDataControlLen[Data_Packet_Num] == 0)
                            {
                                ownerIdx = (Data_Packet_Num - lookBack) + 1;
                                for (; ownerIdx < Data_Packet_Num; ownerIdx++)
                                {
                                    if ((ownerIdx + RxPDataControlLen[ownerIdx] - 1) >= Data_Packet_Num)
                                        break;
                                }
                            }

                            if (ownerIdx != 0xFF)
                            {
                                for (int i = (ownerIdx + RxPDataControlLen[ownerIdx] - 1); i >= ownerIdx; i--)
                                {
                                    RemGroupNum[0] = i;
                                    if (i != Data_Packet_Num)
                                    {
                                        ResetDataType(RemGroupNum[0]);
                                    }
                                }
                            }
                            // Resets bytes from 8 up only if byte 7 stored a length above 1. An
                            // old length of 1 or 0 does nothing here.
                            for (int i = 0; i < RxPDataControlLen[Data_Packet_Num]; i++)
                            {
                                RemGroupNum[0] = Data_Packet_Num + i;
                                if (RemGroupNum[0] != Data_Packet_Num)
                                {
                                    ResetDataType(RemGroupNum[0]);
                                }
                            }
                            #endregion

                            // Length 1 means both loops below run zero times, so this case ends
                            // once the box is set.
                            RxPDataControlLen[Data_Packet_Num] = 1;

                            #region Set RxP_Combobox to default
                            for (int i = 1; i < RxPDataControlLen[Data_Packet_Num]; i++)
                            {
                                CheckOtherDataPacketLen = CheckOtherDataField(Data_Packet_Num, i);
                                if (CheckOtherDataPacketLen > 1)
                                {
                                    for (int j = 0; j < CheckOtherDataPacketLen; j++)
                                    {
                                        RemGroupNum[j] = Data_Packet_Num + i + j;
                                        ResetDataType(RemGroupNum[j]);
                                    }
                                    i += (CheckOtherDataPacketLen - 1);
                                }
                            }
                            #endregion

                            RxP_D7_CBox.SelectedIndex = 0x00;
                            for (int i = 1; i < RxPDataControlLen[Data_Packet_Num]; i++)
                            {
                                RemGroupNum[i] = Data_Packet_Num + i;
                                RxPDataType[i] = 0;
                                SetDataType(RemGroupNum[i], RxPDataType[i], 0);
                            }
                        }
                        BackupDataTypeIndex();
                        break;
                    // Indexes 1 to 6, which take two or four bytes at byte 7, would run past byte
                    // 7 here. They are always reverted to the saved index.
                    case 0x01:
                    case 0x02:
                    case 0x03:
                    case 0x04:
                    case 0x05:
                    case 0x06:
                        RestoreDataType(RxP_D7_CBox, BackupRxPDataTypeIdx[Data_Packet_Num]);
                        BackupDataTypeIndex();
                        break;
                }
            }
        }
    }
}
