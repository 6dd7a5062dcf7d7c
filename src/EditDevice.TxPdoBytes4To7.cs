/*
 * Handles type changes on the transmit PDO combo boxes for data units 4 through 7, keeping the
 * shared per-unit length table TxPDataControlLen in step with the chosen type. Each pick is first
 * tried by writing its field length into the table and checking that the field's end fits the PDO
 * length parsed from TxP_Len_CBox; a field that does not fit is rolled back through
 * RestoreDataType, which reads BackupTxPDataTypeIdx. An accepted pick breaks up any earlier field
 * that spans this unit and the field that used to start here, clears the units that
 * CheckOtherDataField reports, then gives the follower units type codes through SetDataType. Every
 * handled pick, accepted or not, ends with BackupDataTypeIndex. Later units allow fewer types:
 * unit 4 takes all seven, units 5 and 6 refuse the four-unit types, and unit 7 takes only the
 * single control bit.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace PCPM_Tool
{
    public partial class EditDevice : Form
    {
        /// <summary>
        /// Handles a new type on data unit 4, the only handler in this set that offers all seven
        /// types, including the four-unit 7 Segment variants that cover units 4 to 7. Each case
        /// repeats one sequence with its own length and follower codes: write a tentative length,
        /// check the fit, then either roll back or rebuild the layout, and finally call
        /// BackupDataTypeIndex.
        /// </summary>
        private void TxP_D4_CBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only reacts while this combo box has focus, so changes made from code while focus is
            // elsewhere are ignored, and so is a rolled-back type that RestoreDataType puts back
            // while the box still has focus.
            if (TxP_D4_CBox.Focused == true && RestoringDataType == false)
            {
                // Scratch list of unit indices handed one at a time to ResetDataType and
                // SetDataType; its four slots cover the head unit plus at most three followers.
                int[] TxPDataIndex = new int[4];//PDO資料單元Index
                // Type codes for the follower units, passed to SetDataType. The one, two and
                // two-unit cases fill it from slot 1, and the 7 Segment cases fill it from slot 0.
                int[] getdataType = new int[4];//有關聯的PDO資料單元型態
                // DeviceIdx fixes which entry of TxPDataControlLen and BackupTxPDataTypeIdx this
                // handler owns. The starting value of sameFirstOffset is always overwritten before
                // it is read.
                int sameFirstOffset = 0xff, DeviceIdx = 4;
                // linkIdx keeps 0xff when no search for a covering field is made. linkOffset of 4
                // limits that search to the three units just before DeviceIdx, so only fields of
                // up to four units can reach back over this one.
                int linkIdx = 0xff, linkOffset = 4;
                // BackUpDataLength keeps this unit's old field length while the new one is tried,
                // so a failed check can put it back unchanged.
                int Input_Length = 0, BackUpDataLength = 0;
                int i, j;
                // Cleared only by a failed fit check; it then skips the whole re-layout block.
                bool pass = true;

                // The selected index picks the type and so the field length: 0 gives 1 unit, 1 and
                // 2 give 2 units, 3 to 6 give 4 units. An index of -1 or above 6 falls to default
                // and changes nothing.
                switch (TxP_D4_CBox.SelectedIndex)
                {
                    // A single control bit takes one unit, so it never needs the fit check to fail
                    // while Input_Length is above 4.
                    case 0://Single Control Bit
                        // The old length is saved first because the next line overwrites the
                        // shared entry.
                        BackUpDataLength = TxPDataControlLen[DeviceIdx];
                        // The proposed length is written before GetTotalDataControlLen so that
                        // call sees the layout as it would be after the change.
                        TxPDataControlLen[DeviceIdx] = 1;
                        // Convert.ToInt16 throws a FormatException when the length box holds text
                        // that is not a whole number, and that exception leaves the new length
                        // written in the table.
                        Input_Length = Convert.ToInt16(TxP_Len_CBox.Text);
                        // Called with the tentative length in place; its return value is not used
                        // here.
                        GetTotalDataControlLen(DeviceIdx);
                        // The field covers units DeviceIdx to DeviceIdx + length - 1, so it must
                        // end below Input_Length. Here 4 + 1 = 5, so a PDO length of 4 or less
                        // rejects the pick.
                        if (DeviceIdx + TxPDataControlLen[DeviceIdx] > Input_Length)
                        {
                            // A rejected pick still reaches BackupDataTypeIndex below, after the
                            // rollback.
                            pass = false;
                            TxPDataControlLen[DeviceIdx] = BackUpDataLength;
                            // Reverts the box to its previous type, without running this handler
                            // again.
                            RestoreDataType(TxP_D4_CBox, BackupTxPDataTypeIdx[DeviceIdx]);
                        }
                        // Re-layout runs only when the new field fits.
                        if (pass)
                        {
                            // The old length goes back for now because the search below and the
                            // clearing of the old field both need the layout as it was before this
                            // pick.
                            TxPDataControlLen[DeviceIdx] = BackUpDataLength;
                            // A length of 0 means unit 4 is not the head of a field, so it may be
                            // the tail of a longer field that starts one to three units earlier.
                            if (TxPDataControlLen[DeviceIdx] == 0)
                            {
                                // For unit 4 the window is units 1 to 3, and the first head found
                                // from the lowest index up wins.
                                for (
                                    linkIdx = DeviceIdx - linkOffset + 1;
                                    linkIdx < DeviceIdx;
                                    linkIdx++
                                    )
                                {
                                    // A head covers this unit when its last unit reaches
                                    // DeviceIdx. For example, a head at unit 2 with length 4 ends
                                    // at 2 + 4 - 1 = 5, which is at least 4, so the search stops
                                    // at unit 2.
                                    if ((linkIdx + TxPDataControlLen[linkIdx] - 1) >= DeviceIdx)
                                    {
                                        break;
                                    }
                                }
                            }
                            // When the search finds no covering head, linkIdx ends equal to
                            // DeviceIdx, whose length is 0, so the loop below starts at DeviceIdx
                            // - 1 and runs zero times. When the old length was not 0, linkIdx is
                            // still 0xff and this block is skipped.
                            if (linkIdx != 0xff)
                            {
                                // Resets every unit of the covering field from its last unit back
                                // to its head, skipping this unit because it is about to be given
                                // its new type. With a head at 2 and length 4, j runs 5, 4
                                // (skipped), 3, 2.
                                for (j = linkIdx + TxPDataControlLen[linkIdx] - 1; j >= linkIdx; j--)
                                {
                                    TxPDataIndex[0] = j;
                                    if (j != DeviceIdx)
                                        ResetDataType(TxPDataIndex[0]);
                                }
                            }
                            // Resets the followers of the field that used to start at this unit,
                            // keeping the head itself. An old length of 0 or 1 resets nothing, and
                            // an old length of 4 resets units 5, 6 and 7.
                            for (j = 0; j < TxPDataControlLen[DeviceIdx]; j++)
                            {
                                TxPDataIndex[0] = DeviceIdx + j;
                                if (TxPDataIndex[0] != DeviceIdx)
                                    ResetDataType(TxPDataIndex[0]);
                            }
                            // The new length is written for good only after the old layout has
                            // been cleared.
                            TxPDataControlLen[DeviceIdx] = 1;
                            // Runs once for each unit the new field will take over; with a length
                            // of 1 it runs zero times.
                            for (i = 1; i < TxPDataControlLen[DeviceIdx]; i++)
                            {
                                // CheckOtherDataField is asked about the unit at offset i inside
                                // the new field. A result above 1 makes this code reset that many
                                // units in a row starting at DeviceIdx + i.
                                sameFirstOffset = CheckOtherDataField(DeviceIdx, i);
                                if (sameFirstOffset > 1)
                                {
                                    for (j = 0; j < sameFirstOffset; j++)
                                    {
                                        TxPDataIndex[j] = DeviceIdx + i + j;
                                        ResetDataType(TxPDataIndex[j]);
                                    }
                                    // Moves i past the units just reset, so the loop's own i++
                                    // lands on the first unit after them.
                                    i += (sameFirstOffset - 1);
                                }
                            }
                            // Sets the box back to the type just picked now that the resets are
                            // done.
                            TxP_D4_CBox.SelectedIndex = 0;
                            // With a length of 1 there are no followers, so this loop runs zero
                            // times and a single control bit only clears old layout.
                            for (j = 1; j < TxPDataControlLen[DeviceIdx]; j++)
                            {
                                TxPDataIndex[j] = DeviceIdx + j;
                                getdataType[j] = 0x00;
                                SetDataType(TxPDataIndex[j], getdataType[j], 0);
                            }
                        }
                        // Runs on both the accepted and the rolled-back path, so it is reached by
                        // every pick handled in this case.
                        BackupDataTypeIndex();
                        break;
                    // A two-unit type covering units 4 and 5; the check rejects it when the PDO
                    // length is below 4 + 2 = 6.
                    case 1://Bit 0-1
                        // Same tentative-length step as case 0, with 2 as the proposed length.
                        BackUpDataLength = TxPDataControlLen[DeviceIdx];
                        TxPDataControlLen[DeviceIdx] = 2;
                        Input_Length = Convert.ToInt16(TxP_Len_CBox.Text);
                        GetTotalDataControlLen(DeviceIdx);
                        // For example, with a PDO length of 5, 4 + 2 = 6 > 5, so the pick is
                        // rolled back.
                        if (DeviceIdx + TxPDataControlLen[DeviceIdx] > Input_Length)
                        {
                            pass = false;
                            TxPDataControlLen[DeviceIdx] = BackUpDataLength;
                            RestoreDataType(TxP_D4_CBox, BackupTxPDataTypeIdx[DeviceIdx]);
                        }
                        if (pass)
                        {
                            // The old length is needed again by the covering-field search and the
                            // old-field reset that follow.
                            TxPDataControlLen[DeviceIdx] = BackUpDataLength;
                            // Only a unit with no field of its own can be the tail of an earlier
                            // field.
                            if (TxPDataControlLen[DeviceIdx] == 0)
                            {
                                for (
                                    linkIdx = DeviceIdx - linkOffset + 1;
                                     linkIdx < DeviceIdx;
                                     linkIdx++
                                     )
                                {
                                    // A head at unit 3 with length 2 ends at 3 + 2 - 1 = 4 and so
                                    // covers this unit; a head at 3 with length 1 ends at 3 and
                                    // does not.
                                    if ((linkIdx + TxPDataControlLen[linkIdx] - 1) >= DeviceIdx)
                                    {
                                        break;
                                    }
                                }
                            }
                            // As in case 0, a failed search leaves linkIdx equal to DeviceIdx and
                            // the loop below does nothing.
                            if (linkIdx != 0xff)
                            {
                                for (j = linkIdx + TxPDataControlLen[linkIdx] - 1; j >= linkIdx; j--)
                                {
                                    TxPDataIndex[0] = j;
                                    if (j != DeviceIdx)
                                        ResetDataType(TxPDataIndex[0]);
                                }
                            }
                            // Resets the old followers before the new field claims unit 5.
                            for (j = 0; j < TxPDataControlLen[DeviceIdx]; j++)
                            {
                                TxPDataIndex[0] = DeviceIdx + j;
                                if (TxPDataIndex[0] != DeviceIdx)
                                    ResetDataType(TxPDataIndex[0]);
                            }
                            // From here on the table holds the new two-unit length.
                            TxPDataControlLen[DeviceIdx] = 2;
                            for (i = 1; i < TxPDataControlLen[DeviceIdx]; i++)
                            {
                                // Only offset 1, unit 5, is checked for a two-unit field.
                                sameFirstOffset = CheckOtherDataField(DeviceIdx, i);
                                if (sameFirstOffset > 1)
                                {
                                    for (j = 0; j < sameFirstOffset; j++)
                                    {
                                        TxPDataIndex[j] = DeviceIdx + i + j;
                                        ResetDataType(TxPDataIndex[j]);
                                    }
                                    i += (sameFirstOffset - 1);
                                }
                            }
                            // Sets the box back to Bit 0-1 after the resets.
                            TxP_D4_CBox.SelectedIndex = 1;
                            // With a length of 2 this runs once, for unit 5.
                            for (j = 1; j < TxPDataControlLen[DeviceIdx]; j++)
                            {
                                TxPDataIndex[j] = DeviceIdx + j;
                                // Bit 0-1 marks its follower with code 0x02, while Analog below
                                // uses 0x01 for the same position.
                                getdataType[j] = 0x02;
                                SetDataType(TxPDataIndex[j], getdataType[j], 0);
                            }
                        }
                        // Called whether or not the field fitted.
                        BackupDataTypeIndex();
                        break;
                    // Same two-unit length and steps as Bit 0-1; the two cases differ only in the
                    // code given to the follower unit.
                    case 2://Analog
                        BackUpDataLength = TxPDataControlLen[DeviceIdx];
                        TxPDataControlLen[DeviceIdx] = 2;
                        Input_Length = Convert.ToInt16(TxP_Len_CBox.Text);
                        GetTotalDataControlLen(DeviceIdx);
                        // Again 4 + 2 = 6, so a PDO length of at least 6 is needed.
                        if (DeviceIdx + TxPDataControlLen[DeviceIdx] > Input_Length)
                        {
                            pass = false;
                            TxPDataControlLen[DeviceIdx] = BackUpDataLength;
                            // Rolls the box back to the type saved for unit 4.
                            RestoreDataType(TxP_D4_CBox, BackupTxPDataTypeIdx[DeviceIdx]);
                        }
                        if (pass)
                        {
                            // The old length again drives the search and the reset of the old
                            // field.
                            TxPDataControlLen[DeviceIdx] = BackUpDataLength;
                            if (TxPDataControlLen[DeviceIdx] == 0)
                            {
                                for (
                                    linkIdx = DeviceIdx - linkOffset + 1;
                                     linkIdx < DeviceIdx;
                                     linkIdx++
                                     )
                                {
                                    if ((linkIdx + TxPDataControlLen[linkIdx] - 1) >= DeviceIdx)
                                    {
                                        break;
                                    }
                                }
                            }
                            // This block either resets the earlier field's units or does nothing,
                            // depending on whether the search above found a covering head.
                            if (linkIdx != 0xff)
                            {
                                for (j = linkIdx + TxPDataControlLen[linkIdx] - 1; j >= linkIdx; j--)
                                {
                                    TxPDataIndex[0] = j;
                                    if (j != DeviceIdx)
                                        ResetDataType(TxPDataIndex[0]);
                                }
                            }
                            // Resets old followers beyond the head, using the old length still in
                            // the table.
                            for (j = 0; j < TxPDataControlLen[DeviceIdx]; j++)
                            {
                                TxPDataIndex[0] = DeviceIdx + j;
                                if (TxPDataIndex[0] != DeviceIdx)
                                    ResetDataType(TxPDataIndex[0]);
                            }
                            // The new length has to be in the table before the offset loop below
                            // reads it as its bound.
                            TxPDataControlLen[DeviceIdx] = 2;
                            for (i = 1; i < TxPDataControlLen[DeviceIdx]; i++)
                            {
                                // Each result above 1 resets units starting inside the new field.
                                sameFirstOffset = CheckOtherDataField(DeviceIdx, i);
                                if (sameFirstOffset > 1)
                                {
                                    for (j = 0; j < sameFirstOffset; j++)
                                    {
                                        TxPDataIndex[j] = DeviceIdx + i + j;
                                        ResetDataType(TxPDataIndex[j]);
                                    }
                                    i += (sameFirstOffset - 1);
                                }
                            }
                            // Sets the box back to Analog.
                            TxP_D4_CBox.SelectedIndex = 2;
                            for (j = 1; j < TxPDataControlLen[DeviceIdx]; j++)
                            {
                                TxPDataIndex[j] = DeviceIdx + j;
                                // Analog's follower, unit 5, gets code 0x01.
                                getdataType[j] = 0x01;
                                SetDataType(TxPDataIndex[j], getdataType[j], 0);
                            }
                        }
                        // Runs after both the accepted and the rolled-back path of this case.
                        BackupDataTypeIndex();
                        break;
                    // The four-unit types start here and cover units 4 to 7, so they need a PDO
                    // length of at least 4 + 4 = 8.
                    case 3://7 Segment0
                        BackUpDataLength = TxPDataControlLen[DeviceIdx];
                        TxPDataControlLen[DeviceIdx] = 4;
                        Input_Length = Convert.ToInt16(TxP_Len_CBox.Text);
                        GetTotalDataControlLen(DeviceIdx);
                        // For example, a PDO length of 7 gives 4 + 4 = 8 > 7, and the pick is
                        // rolled back.
                        if (DeviceIdx + TxPDataControlLen[DeviceIdx] > Input_Length)
                        {
                            pass = false;
                            TxPDataControlLen[DeviceIdx] = BackUpDataLength;
                            RestoreDataType(TxP_D4_CBox, BackupTxPDataTypeIdx[DeviceIdx]);
                        }
                        if (pass)
                        {
                            // The old length is put back so the old layout can be cleared first.
                            TxPDataControlLen[DeviceIdx] = BackUpDataLength;
                            if (TxPDataControlLen[DeviceIdx] == 0)
                            {
                                for (
                                    linkIdx = DeviceIdx - linkOffset + 1;
                                     linkIdx < DeviceIdx;
                                     linkIdx++
                                     )
                                {
                                    // With a four-unit field starting here, any earlier head found
                                    // by this search has its whole field reset below.
                                    if ((linkIdx + TxPDataControlLen[linkIdx] - 1) >= DeviceIdx)
                                    {
                                        break;
                                    }
                                }
                            }
                            if (linkIdx != 0xff)
                            {
                                for (j = linkIdx + TxPDataControlLen[linkIdx] - 1; j >= linkIdx; j--)
                                {
                                    TxPDataIndex[0] = j;
                                    if (j != DeviceIdx)
                                        ResetDataType(TxPDataIndex[0]);
                                }
                            }
                            // For an old two-unit field this resets unit 5; for an old four-unit
                            // field it resets units 5, 6 and 7.
                            for (j = 0; j < TxPDataControlLen[DeviceIdx]; j++)
                            {
                                TxPDataIndex[0] = DeviceIdx + j;
                                if (TxPDataIndex[0] != DeviceIdx)
                                    ResetDataType(TxPDataIndex[0]);
                            }
                            // The four-unit length becomes final, and the offset loop below checks
                            // offsets 1, 2 and 3.
                            TxPDataControlLen[DeviceIdx] = 4;
                            for (i = 1; i < TxPDataControlLen[DeviceIdx]; i++)
                            {
                                // A result of 2 at offset 1, for example, resets units 5 and 6,
                                // and i then jumps so the next check is offset 3.
                                sameFirstOffset = CheckOtherDataField(DeviceIdx, i);
                                if (sameFirstOffset > 1)
                                {
                                    for (j = 0; j < sameFirstOffset; j++)
                                    {
                                        TxPDataIndex[j] = DeviceIdx + i + j;
                                        ResetDataType(TxPDataIndex[j]);
                                    }
                                    i += (sameFirstOffset - 1);
                                }
                            }
                            // Sets the box back to 7 Segment0.
                            TxP_D4_CBox.SelectedIndex = 3;
                            // The three followers are always units 5, 6 and 7, whatever the 7
                            // Segment variant.
                            TxPDataIndex[0] = DeviceIdx + 1;
                            TxPDataIndex[1] = DeviceIdx + 2;
                            TxPDataIndex[2] = DeviceIdx + 3;
                            // 7 Segment0 gives its followers the codes 0x04, 0x05 and 0x06 in that
                            // order.
                            getdataType[0] = 0x04;
                            getdataType[1] = 0x05;
                            getdataType[2] = 0x06;
                            // Runs length - 1 = 3 times, pairing each follower index with its code
                            // from slot 0 up.
                            for (j = 0; j < (TxPDataControlLen[DeviceIdx]) - 1; j++)
                                SetDataType(TxPDataIndex[j], getdataType[j], 0);
                        }
                        // Runs whether the pick was accepted or rolled back.
                        BackupDataTypeIndex();
                        break;
                    // Same four-unit layout as 7 Segment0; only the follower codes differ.
                    case 4://7 Segment1
                        BackUpDataLength = TxPDataControlLen[DeviceIdx];
                        TxPDataControlLen[DeviceIdx] = 4;
                        Input_Length = Convert.ToInt16(TxP_Len_CBox.Text);
                        GetTotalDataControlLen(DeviceIdx);
                        // Needs a PDO length of at least 8, just as 7 Segment0 does.
                        if (DeviceIdx + TxPDataControlLen[DeviceIdx] > Input_Length)
                        {
                            pass = false;
                            TxPDataControlLen[DeviceIdx] = BackUpDataLength;
                            RestoreDataType(TxP_D4_CBox, BackupTxPDataTypeIdx[DeviceIdx]);
                        }
                        if (pass)
                        {
                            // Restoring the old length keeps the reset steps below working on the
                            // layout as it was.
                            TxPDataControlLen[DeviceIdx] = BackUpDataLength;
                            if (TxPDataControlLen[DeviceIdx] == 0)
                            {
                                for (
                                    linkIdx = DeviceIdx - linkOffset + 1;
                                     linkIdx < DeviceIdx;
                                     linkIdx++
                                     )
                                {
                                    if ((linkIdx + TxPDataControlLen[linkIdx] - 1) >= DeviceIdx)
                                    {
                                        break;
                                    }
                                }
                            }
                            if (linkIdx != 0xff)
                            {
                                for (j = linkIdx + TxPDataControlLen[linkIdx] - 1; j >= linkIdx; j--)
                                {
                                    TxPDataIndex[0] = j;
                                    if (j != DeviceIdx)
                                        ResetDataType(TxPDataIndex[0]);
                                }
                            }
                            // Clears the followers of the field that was here before.
                            for (j = 0; j < TxPDataControlLen[DeviceIdx]; j++)
                            {
                                TxPDataIndex[0] = DeviceIdx + j;
                                if (TxPDataIndex[0] != DeviceIdx)
                                    ResetDataType(TxPDataIndex[0]);
                            }
                            // The final length of 4 sets how far the offset loop below reaches.
                            TxPDataControlLen[DeviceIdx] = 4;
                            for (i = 1; i < TxPDataControlLen[DeviceIdx]; i++)
                            {
                                sameFirstOffset = CheckOtherDataField(DeviceIdx, i);
                                if (sameFirstOffset > 1)
                                {
                                    for (j = 0; j < sameFirstOffset; j++)
                                    {
                                        TxPDataIndex[j] = DeviceIdx + i + j;
                                        ResetDataType(TxPDataIndex[j]);
                                    }
                                    i += (sameFirstOffset - 1);
                                }
                            }
                            // Sets the box back to 7 Segment1.
                            TxP_D4_CBox.SelectedIndex = 4;
                            TxPDataIndex[0] = DeviceIdx + 1;
                            TxPDataIndex[1] = DeviceIdx + 2;
                            TxPDataIndex[2] = DeviceIdx + 3;
                            // 7 Segment1 gives units 5, 6 and 7 the codes 0x03, 0x06 and 0x05.
                            getdataType[0] = 0x03;
                            getdataType[1] = 0x06;
                            getdataType[2] = 0x05;
                            for (j = 0; j < (TxPDataControlLen[DeviceIdx]) - 1; j++)
                                SetDataType(TxPDataIndex[j], getdataType[j], 0);
                        }
                        // Runs on both paths of this case.
                        BackupDataTypeIndex();
                        break;
                    // Same four-unit layout again, with its own follower codes.
                    case 5://7 Segment2
                        BackUpDataLength = TxPDataControlLen[DeviceIdx];
                        TxPDataControlLen[DeviceIdx] = 4;
                        Input_Length = Convert.ToInt16(TxP_Len_CBox.Text);
                        GetTotalDataControlLen(DeviceIdx);
                        // 4 + 4 must not exceed the PDO length.
                        if (DeviceIdx + TxPDataControlLen[DeviceIdx] > Input_Length)
                        {
                            pass = false;
                            TxPDataControlLen[DeviceIdx] = BackUpDataLength;
                            RestoreDataType(TxP_D4_CBox, BackupTxPDataTypeIdx[DeviceIdx]);
                        }
                        if (pass)
                        {
                            // The old length is needed by the search and resets below.
                            TxPDataControlLen[DeviceIdx] = BackUpDataLength;
                            if (TxPDataControlLen[DeviceIdx] == 0)
                            {
                                for (
                                    linkIdx = DeviceIdx - linkOffset + 1;
                                     linkIdx < DeviceIdx;
                                     linkIdx++
                                     )
                                {
                                    if ((linkIdx + TxPDataControlLen[linkIdx] - 1) >= DeviceIdx)
                                    {
                                        break;
                                    }
                                }
                            }
                            if (linkIdx != 0xff)
                            {
                                for (j = linkIdx + TxPDataControlLen[linkIdx] - 1; j >= linkIdx; j--)
                                {
                                    TxPDataIndex[0] = j;
                                    if (j != DeviceIdx)
                                        ResetDataType(TxPDataIndex[0]);
                                }
                            }
                            // Resets the old field's followers before the new codes are written.
                            for (j = 0; j < TxPDataControlLen[DeviceIdx]; j++)
                            {
                                TxPDataIndex[0] = DeviceIdx + j;
                                if (TxPDataIndex[0] != DeviceIdx)
                                    ResetDataType(TxPDataIndex[0]);
                            }
                            // Final length of the new four-unit field.
                            TxPDataControlLen[DeviceIdx] = 4;
                            for (i = 1; i < TxPDataControlLen[DeviceIdx]; i++)
                            {
                                sameFirstOffset = CheckOtherDataField(DeviceIdx, i);
                                if (sameFirstOffset > 1)
                                {
                                    for (j = 0; j < sameFirstOffset; j++)
                                    {
                                        TxPDataIndex[j] = DeviceIdx + i + j;
                                        ResetDataType(TxPDataIndex[j]);
                                    }
                                    i += (sameFirstOffset - 1);
                                }
                            }
                            // Sets the box back to 7 Segment2.
                            TxP_D4_CBox.SelectedIndex = 5;
                            TxPDataIndex[0] = DeviceIdx + 1;
                            TxPDataIndex[1] = DeviceIdx + 2;
                            TxPDataIndex[2] = DeviceIdx + 3;
                            // 7 Segment2 gives units 5, 6 and 7 the codes 0x06, 0x03 and 0x04.
                            getdataType[0] = 0x06;
                            getdataType[1] = 0x03;
                            getdataType[2] = 0x04;
                            for (j = 0; j < (TxPDataControlLen[DeviceIdx]) - 1; j++)
                                SetDataType(TxPDataIndex[j], getdataType[j], 0);
                        }
                        // Runs on both paths of this case.
                        BackupDataTypeIndex();
                        break;
                    // The last four-unit variant, with the same layout steps as the other three.
                    case 6://7 Segment3
                        BackUpDataLength = TxPDataControlLen[DeviceIdx];
                        TxPDataControlLen[DeviceIdx] = 4;
                        Input_Length = Convert.ToInt16(TxP_Len_CBox.Text);
                        GetTotalDataControlLen(DeviceIdx);
                        // A PDO length below 8 rejects it.
                        if (DeviceIdx + TxPDataControlLen[DeviceIdx] > Input_Length)
                        {
                            pass = false;
                            TxPDataControlLen[DeviceIdx] = BackUpDataLength;
                            RestoreDataType(TxP_D4_CBox, BackupTxPDataTypeIdx[DeviceIdx]);
                        }
                        if (pass)
                        {
                            // The old length is put back for the clearing steps.
                            TxPDataControlLen[DeviceIdx] = BackUpDataLength;
                            if (TxPDataControlLen[DeviceIdx] == 0)
                            {
                                for (
                                    linkIdx = DeviceIdx - linkOffset + 1;
                                     linkIdx < DeviceIdx;
                                     linkIdx++
                                     )
                                {
                                    if ((linkIdx + TxPDataControlLen[linkIdx] - 1) >= DeviceIdx)
                                    {
                                        break;
                                    }
                                }
                            }
                            if (linkIdx != 0xff)
                            {
                                for (j = linkIdx + TxPDataControlLen[linkIdx] - 1; j >= linkIdx; j--)
                                {
                                    TxPDataIndex[0] = j;
                                    if (j != DeviceIdx)
                                        ResetDataType(TxPDataIndex[0]);
                                }
                            }
                            // Resets the followers of the field that used to start at unit 4.
                            for (j = 0; j < TxPDataControlLen[DeviceIdx]; j++)
                            {
                                TxPDataIndex[0] = DeviceIdx + j;
                                if (TxPDataIndex[0] != DeviceIdx)
                                    ResetDataType(TxPDataIndex[0]);
                            }
                            // Final length for 7 Segment3.
                            TxPDataControlLen[DeviceIdx] = 4;
                            for (i = 1; i < TxPDataControlLen[DeviceIdx]; i++)
                            {
                                sameFirstOffset = CheckOtherDataField(DeviceIdx, i);
                                if (sameFirstOffset > 1)
                                {
                                    for (j = 0; j < sameFirstOffset; j++)
                                    {
                                        TxPDataIndex[j] = DeviceIdx + i + j;
                                        ResetDataType(TxPDataIndex[j]);
                                    }
                                    i += (sameFirstOffset - 1);
                                }
                            }
                            // Sets the box back to 7 Segment3.
                            TxP_D4_CBox.SelectedIndex = 6;
                            TxPDataIndex[0] = DeviceIdx + 1;
                            TxPDataIndex[1] = DeviceIdx + 2;
                            TxPDataIndex[2] = DeviceIdx + 3;
                            // 7 Segment3 gives units 5, 6 and 7 the codes 0x05, 0x04 and 0x03, the
                            // reverse of 7 Segment1's range order.
                            getdataType[0] = 0x05;
                            getdataType[1] = 0x04;
                            getdataType[2] = 0x03;
                            for (j = 0; j < (TxPDataControlLen[DeviceIdx]) - 1; j++)
                                SetDataType(TxPDataIndex[j], getdataType[j], 0);
                        }
                        // Runs on both paths of this case.
                        BackupDataTypeIndex();
                        break;
                    // An index of -1, such as a cleared selection, or any index above 6 leaves the
                    // table and backups alone.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Handles a new type on data unit 5. The one- and two-unit types follow the same check and
        /// re-layout sequence as unit 4, and every 7 Segment type is refused without any length
        /// check.
        /// </summary>
        private void TxP_D5_CBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same focus and rollback guard as the unit 4 handler.
            if (TxP_D5_CBox.Focused == true && RestoringDataType == false)
            {
                int[] TxPDataIndex = new int[4];//PDO資料單元Index
                int[] getdataType = new int[4];//PDO資料單元型態
                // This handler owns entry 5 of TxPDataControlLen and BackupTxPDataTypeIdx.
                int sameFirstOffset = 0xff, DeviceIdx = 5;
                // With linkOffset 4 the covering-field search for unit 5 looks at units 2, 3 and
                // 4.
                int linkIdx = 0xff, linkOffset = 4;
                int Input_Length = 0, BackUpDataLength = 0;
                int i, j;
                bool pass = true;

                // Cases 0 to 2 are checked against the PDO length, cases 3 to 6 are always rolled
                // back, and any other index does nothing.
                switch (TxP_D5_CBox.SelectedIndex)
                {
                    // One unit, unit 5 alone; it fails only when the PDO length is 5 or less,
                    // since 5 + 1 = 6.
                    case 0://Single Control Bit
                        BackUpDataLength = TxPDataControlLen[DeviceIdx];
                        TxPDataControlLen[DeviceIdx] = 1;
                        // A length box that does not hold a whole number makes Convert.ToInt16
                        // throw here.
                        Input_Length = Convert.ToInt16(TxP_Len_CBox.Text);
                        GetTotalDataControlLen(DeviceIdx);
                        // The field's end, DeviceIdx + length, must not pass the PDO length.
                        if (DeviceIdx + TxPDataControlLen[DeviceIdx] > Input_Length)
                        {
                            pass = false;
                            TxPDataControlLen[DeviceIdx] = BackUpDataLength;
                            RestoreDataType(TxP_D5_CBox, BackupTxPDataTypeIdx[DeviceIdx]);
                        }
                        if (pass)
                        {
                            // The old length goes back so the layout as it was can be cleared
                            // first.
                            TxPDataControlLen[DeviceIdx] = BackUpDataLength;
                            if (TxPDataControlLen[DeviceIdx] == 0)
                            {
                                // Scans units 2 to 4 for a head whose field reaches unit 5.
                                for (
                                    linkIdx = DeviceIdx - linkOffset + 1;
                                     linkIdx < DeviceIdx;
                                     linkIdx++
                                     )
                                {
                                    // For example, a head at unit 4 with length 2 ends at 4 + 2 -
                                    // 1 = 5, so the search stops at unit 4 and that field is
                                    // broken up.
                                    if ((linkIdx + TxPDataControlLen[linkIdx] - 1) >= DeviceIdx)
                                    {
                                        break;
                                    }
                                }
                            }
                            // With no covering head found, linkIdx ends at 5, and since its length
                            // is 0 the reset loop below does nothing.
                            if (linkIdx != 0xff)
                            {
                                for (j = linkIdx + TxPDataControlLen[linkIdx] - 1; j >= linkIdx; j--)
                                {
                                    TxPDataIndex[0] = j;
                                    if (j != DeviceIdx)
                                        ResetDataType(TxPDataIndex[0]);
                                }
                            }
                            // Resets only the old followers; unit 5 itself keeps its place as the
                            // head.
                            for (j = 0; j < TxPDataControlLen[DeviceIdx]; j++)
                            {
                                TxPDataIndex[0] = DeviceIdx + j;
                                if (TxPDataIndex[0] != DeviceIdx)
                                    ResetDataType(TxPDataIndex[0]);
                            }
                            // New one-unit length, so the offset loop below does not run.
                            TxPDataControlLen[DeviceIdx] = 1;
                            for (i = 1; i < TxPDataControlLen[DeviceIdx]; i++)
                            {
                                sameFirstOffset = CheckOtherDataField(DeviceIdx, i);
                                if (sameFirstOffset > 1)
                                {
                                    for (j = 0; j < sameFirstOffset; j++)
                                    {
                                        TxPDataIndex[j] = DeviceIdx + i + j;
                                        ResetDataType(TxPDataIndex[j]);
                                    }
                                    i += (sameFirstOffset - 1);
                                }
                            }
                            // Sets the box back to Single Control Bit.
                            TxP_D5_CBox.SelectedIndex = 0;
                            // No followers for a one-unit field, so this loop does nothing.
                            for (j = 1; j < TxPDataControlLen[DeviceIdx]; j++)
                            {
                                TxPDataIndex[j] = DeviceIdx + j;
                                getdataType[j] = 0x00;
                                SetDataType(TxPDataIndex[j], getdataType[j], 0);
                            }
                        }
                        // Runs on both the accepted and the rolled-back path.
                        BackupDataTypeIndex();
                        break;
                    // Two units, 5 and 6, needing a PDO length of at least 5 + 2 = 7.
                    case 1://Bit 0-1
                        BackUpDataLength = TxPDataControlLen[DeviceIdx];
                        TxPDataControlLen[DeviceIdx] = 2;
                        Input_Length = Convert.ToInt16(TxP_Len_CBox.Text);
                        GetTotalDataControlLen(DeviceIdx);
                        // For example, a PDO length of 6 gives 7 > 6, and the pick is rolled back.
                        if (DeviceIdx + TxPDataControlLen[DeviceIdx] > Input_Length)
                        {
                            pass = false;
                            TxPDataControlLen[DeviceIdx] = BackUpDataLength;
                            RestoreDataType(TxP_D5_CBox, BackupTxPDataTypeIdx[DeviceIdx]);
                        }
                        if (pass)
                        {
                            // The old length drives the search and the reset that follow.
                            TxPDataControlLen[DeviceIdx] = BackUpDataLength;
                            if (TxPDataControlLen[DeviceIdx] == 0)
                            {
                                for (
                                    linkIdx = DeviceIdx - linkOffset + 1;
                                     linkIdx < DeviceIdx;
                                     linkIdx++
                                     )
                                {
                                    if ((linkIdx + TxPDataControlLen[linkIdx] - 1) >= DeviceIdx)
                                    {
                                        break;
                                    }
                                }
                            }
                            if (linkIdx != 0xff)
                            {
                                for (j = linkIdx + TxPDataControlLen[linkIdx] - 1; j >= linkIdx; j--)
                                {
                                    TxPDataIndex[0] = j;
                                    if (j != DeviceIdx)
                                        ResetDataType(TxPDataIndex[0]);
                                }
                            }
                            // Resets the followers of unit 5's old field.
                            for (j = 0; j < TxPDataControlLen[DeviceIdx]; j++)
                            {
                                TxPDataIndex[0] = DeviceIdx + j;
                                if (TxPDataIndex[0] != DeviceIdx)
                                    ResetDataType(TxPDataIndex[0]);
                            }
                            // Final two-unit length; offset 1, unit 6, is the only one checked
                            // below.
                            TxPDataControlLen[DeviceIdx] = 2;
                            for (i = 1; i < TxPDataControlLen[DeviceIdx]; i++)
                            {
                                sameFirstOffset = CheckOtherDataField(DeviceIdx, i);
                                if (sameFirstOffset > 1)
                                {
                                    for (j = 0; j < sameFirstOffset; j++)
                                    {
                                        TxPDataIndex[j] = DeviceIdx + i + j;
                                        ResetDataType(TxPDataIndex[j]);
                                    }
                                    i += (sameFirstOffset - 1);
                                }
                            }
                            // Sets the box back to Bit 0-1.
                            TxP_D5_CBox.SelectedIndex = 1;
                            for (j = 1; j < TxPDataControlLen[DeviceIdx]; j++)
                            {
                                TxPDataIndex[j] = DeviceIdx + j;
                                // Unit 6 gets code 0x02 as the Bit 0-1 follower.
                                getdataType[j] = 0x02;
                                SetDataType(TxPDataIndex[j], getdataType[j], 0);
                            }
                        }
                        // Runs whether or not the field fitted.
                        BackupDataTypeIndex();
                        break;
                    // Same two-unit layout over units 5 and 6; the follower code is 0x01 instead.
                    case 2://Analog
                        BackUpDataLength = TxPDataControlLen[DeviceIdx];
                        TxPDataControlLen[DeviceIdx] = 2;
                        Input_Length = Convert.ToInt16(TxP_Len_CBox.Text);
                        GetTotalDataControlLen(DeviceIdx);
                        // Needs a PDO length of at least 7.
                        if (DeviceIdx + TxPDataControlLen[DeviceIdx] > Input_Length)
                        {
                            pass = false;
                            TxPDataControlLen[DeviceIdx] = BackUpDataLength;
                            RestoreDataType(TxP_D5_CBox, BackupTxPDataTypeIdx[DeviceIdx]);
                        }
                        if (pass)
                        {
                            // The old length is put back for the clearing steps.
                            TxPDataControlLen[DeviceIdx] = BackUpDataLength;
                            if (TxPDataControlLen[DeviceIdx] == 0)
                            {
                                for (
                                    linkIdx = DeviceIdx - linkOffset + 1;
                                     linkIdx < DeviceIdx;
                                     linkIdx++
                                     )
                                {
                                    if ((linkIdx + TxPDataControlLen[linkIdx] - 1) >= DeviceIdx)
                                    {
                                        break;
                                    }
                                }
                            }
                            if (linkIdx != 0xff)
                            {
                                for (j = linkIdx + TxPDataControlLen[linkIdx] - 1; j >= linkIdx; j--)
                                {
                                    TxPDataIndex[0] = j;
                                    if (j != DeviceIdx)
                                        ResetDataType(TxPDataIndex[0]);
                                }
                            }
                            // Resets the old followers, keeping unit 5 as the head.
                            for (j = 0; j < TxPDataControlLen[DeviceIdx]; j++)
                            {
                                TxPDataIndex[0] = DeviceIdx + j;
                                if (TxPDataIndex[0] != DeviceIdx)
                                    ResetDataType(TxPDataIndex[0]);
                            }
                            // Final length of the two-unit field.
                            TxPDataControlLen[DeviceIdx] = 2;
                            for (i = 1; i < TxPDataControlLen[DeviceIdx]; i++)
                            {
                                sameFirstOffset = CheckOtherDataField(DeviceIdx, i);
                                if (sameFirstOffset > 1)
                                {
                                    for (j = 0; j < sameFirstOffset; j++)
                                    {
                                        TxPDataIndex[j] = DeviceIdx + i + j;
                                        ResetDataType(TxPDataIndex[j]);
                                    }
                                    i += (sameFirstOffset - 1);
                                }
                            }
                            // Sets the box back to Analog.
                            TxP_D5_CBox.SelectedIndex = 2;
                            for (j = 1; j < TxPDataControlLen[DeviceIdx]; j++)
                            {
                                TxPDataIndex[j] = DeviceIdx + j;
                                // Unit 6 gets code 0x01 as the Analog follower.
                                getdataType[j] = 0x01;
                                SetDataType(TxPDataIndex[j], getdataType[j], 0);
                            }
                        }
                        // Runs on both paths of this case.
                        BackupDataTypeIndex();
                        break;
                    // A four-unit field from unit 5 would cover units 5 to 8. These types are
                    // refused here without reading the length box or touching the length table.
                    case 3: //7 Segment0
                    case 4://7 Segment1
                    case 5://7 Segment2
                    case 6://7 Segment3
                        // Puts back the type saved for unit 5 without running this handler again.
                        RestoreDataType(TxP_D5_CBox, BackupTxPDataTypeIdx[DeviceIdx]);
                        // Still called after the refusal, just as after a failed fit check.
                        BackupDataTypeIndex();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Handles a new type on data unit 6. It follows the unit 5 handler: the one- and two-unit
        /// types are checked and laid out, and the 7 Segment types are refused outright.
        /// </summary>
        private void TxP_D6_CBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same guard as the other handlers: user picks only, and no rollback already in
            // progress.
            if (TxP_D6_CBox.Focused == true && RestoringDataType == false)
            {
                int[] TxPDataIndex = new int[4];//PDO資料單元Index
                int[] getdataType = new int[4];//PDO資料單元型態
                // This handler owns entry 6 of the shared tables.
                int sameFirstOffset = 0xff, DeviceIdx = 6;
                // The covering-field search for unit 6 looks at units 3, 4 and 5.
                int linkIdx = 0xff, linkOffset = 4;
                int Input_Length = 0, BackUpDataLength = 0;
                int i, j;
                bool pass = true;

                switch (TxP_D6_CBox.SelectedIndex)
                {
                    // One unit; fails only when the PDO length is 6 or less, since 6 + 1 = 7.
                    case 0://Single Control Bit
                        BackUpDataLength = TxPDataControlLen[DeviceIdx];
                        TxPDataControlLen[DeviceIdx] = 1;
                        Input_Length = Convert.ToInt16(TxP_Len_CBox.Text);
                        GetTotalDataControlLen(DeviceIdx);
                        // The end of the field must not pass the PDO length.
                        if (DeviceIdx + TxPDataControlLen[DeviceIdx] > Input_Length)
                        {
                            pass = false;
                            TxPDataControlLen[DeviceIdx] = BackUpDataLength;
                            RestoreDataType(TxP_D6_CBox, BackupTxPDataTypeIdx[DeviceIdx]);
                        }
                        if (pass)
                        {
                            // The old length goes back before the old layout is cleared.
                            TxPDataControlLen[DeviceIdx] = BackUpDataLength;
                            if (TxPDataControlLen[DeviceIdx] == 0)
                            {
                                for (
                                    linkIdx = DeviceIdx - linkOffset + 1;
                                     linkIdx < DeviceIdx;
                                     linkIdx++
                                     )
                                {
                                    // For example, a head at unit 3 with length 4 ends at 3 + 4 -
                                    // 1 = 6, so it covers unit 6, and its units 3, 4 and 5 are
                                    // reset.
                                    if ((linkIdx + TxPDataControlLen[linkIdx] - 1) >= DeviceIdx)
                                    {
                                        break;
                                    }
                                }
                            }
                            if (linkIdx != 0xff)
                            {
                                for (j = linkIdx + TxPDataControlLen[linkIdx] - 1; j >= linkIdx; j--)
                                {
                                    TxPDataIndex[0] = j;
                                    if (j != DeviceIdx)
                                        ResetDataType(TxPDataIndex[0]);
                                }
                            }
                            // Resets the old followers of unit 6.
                            for (j = 0; j < TxPDataControlLen[DeviceIdx]; j++)
                            {
                                TxPDataIndex[0] = DeviceIdx + j;
                                if (TxPDataIndex[0] != DeviceIdx)
                                    ResetDataType(TxPDataIndex[0]);
                            }
                            // New one-unit length; the offset loop below does not run.
                            TxPDataControlLen[DeviceIdx] = 1;
                            for (i = 1; i < TxPDataControlLen[DeviceIdx]; i++)
                            {
                                sameFirstOffset = CheckOtherDataField(DeviceIdx, i);
                                if (sameFirstOffset > 1)
                                {
                                    for (j = 0; j < sameFirstOffset; j++)
                                    {
                                        TxPDataIndex[j] = DeviceIdx + i + j;
                                        ResetDataType(TxPDataIndex[j]);
                                    }
                                    i += (sameFirstOffset - 1);
                                }
                            }
                            // Sets the box back to Single Control Bit.
                            TxP_D6_CBox.SelectedIndex = 0;
                            for (j = 1; j < TxPDataControlLen[DeviceIdx]; j++)
                            {
                                TxPDataIndex[j] = DeviceIdx + j;
                                getdataType[j] = 0x00;
                                SetDataType(TxPDataIndex[j], getdataType[j], 0);
                            }
                        }
                        // Runs on both paths.
                        BackupDataTypeIndex();
                        break;
                    // Two units, 6 and 7; needs a PDO length of at least 6 + 2 = 8.
                    case 1://Bit 0-1
                        BackUpDataLength = TxPDataControlLen[DeviceIdx];
                        TxPDataControlLen[DeviceIdx] = 2;
                        Input_Length = Convert.ToInt16(TxP_Len_CBox.Text);
                        GetTotalDataControlLen(DeviceIdx);
                        // For example, a PDO length of 7 gives 8 > 7, and the pick is rolled back.
                        if (DeviceIdx + TxPDataControlLen[DeviceIdx] > Input_Length)
                        {
                            pass = false;
                            TxPDataControlLen[DeviceIdx] = BackUpDataLength;
                            RestoreDataType(TxP_D6_CBox, BackupTxPDataTypeIdx[DeviceIdx]);
                        }
                        if (pass)
                        {
                            // The old length is needed by the steps below.
                            TxPDataControlLen[DeviceIdx] = BackUpDataLength;
                            if (TxPDataControlLen[DeviceIdx] == 0)
                            {
                                for (
                                    linkIdx = DeviceIdx - linkOffset + 1;
                                     linkIdx < DeviceIdx;
                                     linkIdx++
                                     )
                                {
                                    if ((linkIdx + TxPDataControlLen[linkIdx] - 1) >= DeviceIdx)
                                    {
                                        break;
                                    }
                                }
                            }
                            if (linkIdx != 0xff)
                            {
                                for (j = linkIdx + TxPDataControlLen[linkIdx] - 1; j >= linkIdx; j--)
                                {
                                    TxPDataIndex[0] = j;
                                    if (j != DeviceIdx)
                                        ResetDataType(TxPDataIndex[0]);
                                }
                            }
                            // Resets the old field's followers beyond unit 6.
                            for (j = 0; j < TxPDataControlLen[DeviceIdx]; j++)
                            {
                                TxPDataIndex[0] = DeviceIdx + j;
                                if (TxPDataIndex[0] != DeviceIdx)
                                    ResetDataType(TxPDataIndex[0]);
                            }
                            // Final two-unit length; only offset 1, unit 7, is checked.
                            TxPDataControlLen[DeviceIdx] = 2;
                            for (i = 1; i < TxPDataControlLen[DeviceIdx]; i++)
                            {
                                sameFirstOffset = CheckOtherDataField(DeviceIdx, i);
                                if (sameFirstOffset > 1)
                                {
                                    for (j = 0; j < sameFirstOffset; j++)
                                    {
                                        TxPDataIndex[j] = DeviceIdx + i + j;
                                        ResetDataType(TxPDataIndex[j]);
                                    }
                                    i += (sameFirstOffset - 1);
                                }
                            }
                            // Sets the box back to Bit 0-1.
                            TxP_D6_CBox.SelectedIndex = 1;
                            for (j = 1; j < TxPDataControlLen[DeviceIdx]; j++)
                            {
                                TxPDataIndex[j] = DeviceIdx + j;
                                // Unit 7 gets code 0x02 as the follower.
                                getdataType[j] = 0x02;
                                SetDataType(TxPDataIndex[j], getdataType[j], 0);
                            }
                        }
                        // Runs whether or not the field fitted.
                        BackupDataTypeIndex();
                        break;
                    // Same two-unit layout over units 6 and 7, with follower code 0x01.
                    case 2://Analog
                        BackUpDataLength = TxPDataControlLen[DeviceIdx];
                        TxPDataControlLen[DeviceIdx] = 2;
                        Input_Length = Convert.ToInt16(TxP_Len_CBox.Text);
                        GetTotalDataControlLen(DeviceIdx);
                        // Needs a PDO length of at least 8.
                        if (DeviceIdx + TxPDataControlLen[DeviceIdx] > Input_Length)
                        {
                            pass = false;
                            TxPDataControlLen[DeviceIdx] = BackUpDataLength;
                            RestoreDataType(TxP_D6_CBox, BackupTxPDataTypeIdx[DeviceIdx]);
                        }
                        if (pass)
                        {
                            // The old length goes back so the layout can be cleared.
                            TxPDataControlLen[DeviceIdx] = BackUpDataLength;
                            if (TxPDataControlLen[DeviceIdx] == 0)
                            {
                                for (
                                    linkIdx = DeviceIdx - linkOffset + 1;
                                     linkIdx < DeviceIdx;
                                     linkIdx++
                                     )
                                {
                                    if ((linkIdx + TxPDataControlLen[linkIdx] - 1) >= DeviceIdx)
                                    {
                                        break;
                                    }
                                }
                            }
                            if (linkIdx != 0xff)
                            {
                                for (j = linkIdx + TxPDataControlLen[linkIdx] - 1; j >= linkIdx; j--)
                                {
                                    TxPDataIndex[0] = j;
                                    if (j != DeviceIdx)
                                        ResetDataType(TxPDataIndex[0]);
                                }
                            }
                            // Resets followers of unit 6's old field.
                            for (j = 0; j < TxPDataControlLen[DeviceIdx]; j++)
                            {
                                TxPDataIndex[0] = DeviceIdx + j;
                                if (TxPDataIndex[0] != DeviceIdx)
                                    ResetDataType(TxPDataIndex[0]);
                            }
                            // Final two-unit length.
                            TxPDataControlLen[DeviceIdx] = 2;
                            for (i = 1; i < TxPDataControlLen[DeviceIdx]; i++)
                            {
                                sameFirstOffset = CheckOtherDataField(DeviceIdx, i);
                                if (sameFirstOffset > 1)
                                {
                                    for (j = 0; j < sameFirstOffset; j++)
                                    {
                                        TxPDataIndex[j] = DeviceIdx + i + j;
                                        ResetDataType(TxPDataIndex[j]);
                                    }
                                    i += (sameFirstOffset - 1);
                                }
                            }
                            // Sets the box back to Analog.
                            TxP_D6_CBox.SelectedIndex = 2;
                            for (j = 1; j < TxPDataControlLen[DeviceIdx]; j++)
                            {
                                TxPDataIndex[j] = DeviceIdx + j;
                                // Unit 7 gets code 0x01 as the Analog follower.
                                getdataType[j] = 0x01;
                                SetDataType(TxPDataIndex[j], getdataType[j], 0);
                            }
                        }
                        // Runs on both paths of this case.
                        BackupDataTypeIndex();
                        break;
                    // A four-unit field from unit 6 would cover units 6 to 9; these types are
                    // refused without a length check.
                    case 3://7 Segment0
                    case 4://7 Segment1
                    case 5://7 Segment2
                    case 6://7 Segment3
                        // Puts back the type saved for unit 6.
                        RestoreDataType(TxP_D6_CBox, BackupTxPDataTypeIdx[DeviceIdx]);
                        // Called after the refusal, as on every other handled path.
                        BackupDataTypeIndex();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Handles a new type on data unit 7, where only the single control bit is accepted and
        /// checked; every multi-unit type is refused.
        /// </summary>
        private void TxP_D7_CBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only user picks on a focused box reach the body.
            if (TxP_D7_CBox.Focused == true && RestoringDataType == false)
            {
                int[] TxPDataIndex = new int[4];//PDO資料單元Index
                int[] getdataType = new int[4];//PDO資料單元型態
                // This handler owns entry 7 of the shared tables.
                int sameFirstOffset = 0xff, DeviceIdx = 7;
                // The covering-field search for unit 7 looks at units 4, 5 and 6.
                int linkIdx = 0xff, linkOffset = 4;
                int Input_Length = 0, BackUpDataLength = 0;
                int i, j;
                bool pass = true;

                switch (TxP_D7_CBox.SelectedIndex)
                {
                    // One unit; fails when the PDO length is 7 or less, since 7 + 1 = 8.
                    case 0://Single Control Bit
                        BackUpDataLength = TxPDataControlLen[DeviceIdx];
                        TxPDataControlLen[DeviceIdx] = 1;
                        // A length box that does not hold a whole number throws here.
                        Input_Length = Convert.ToInt16(TxP_Len_CBox.Text);
                        GetTotalDataControlLen(DeviceIdx);
                        // The field's end must not pass the PDO length.
                        if (DeviceIdx + TxPDataControlLen[DeviceIdx] > Input_Length)
                        {
                            pass = false;
                            TxPDataControlLen[DeviceIdx] = BackUpDataLength;
                            RestoreDataType(TxP_D7_CBox, BackupTxPDataTypeIdx[DeviceIdx]);
                        }
                        if (pass)
                        {
                            // The old length goes back before the old layout is cleared.
                            TxPDataControlLen[DeviceIdx] = BackUpDataLength;
                            if (TxPDataControlLen[DeviceIdx] == 0)
                            {
                                for (
                                    linkIdx = DeviceIdx - linkOffset + 1;
                                     linkIdx < DeviceIdx;
                                     linkIdx++
                                     )
                                {
                                    // For example, a head at unit 4 with length 4 ends at 4 + 4 -
                                    // 1 = 7, so the 7 Segment field from unit 4 is broken up when
                                    // unit 7 becomes a control bit.
                                    if ((linkIdx + TxPDataControlLen[linkIdx] - 1) >= DeviceIdx)
                                    {
                                        break;
                                    }
                                }
                            }
                            // A failed search leaves linkIdx at 7 with length 0, so the reset loop
                            // below does nothing.
                            if (linkIdx != 0xff)
                            {
                                for (j = linkIdx + TxPDataControlLen[linkIdx] - 1; j >= linkIdx; j--)
                                {
                                    TxPDataIndex[0] = j;
                                    if (j != DeviceIdx)
                                        ResetDataType(TxPDataIndex[0]);
                                }
                            }
                            // Resets any old followers of unit 7 beyond the head itself.
                            for (j = 0; j < TxPDataControlLen[DeviceIdx]; j++)
                            {
                                TxPDataIndex[0] = DeviceIdx + j;
                                if (TxPDataIndex[0] != DeviceIdx)
                                    ResetDataType(TxPDataIndex[0]);
                            }
                            // One-unit length, so neither the offset loop nor the follower loop
                            // below runs.
                            TxPDataControlLen[DeviceIdx] = 1;
                            for (i = 1; i < TxPDataControlLen[DeviceIdx]; i++)
                            {
                                sameFirstOffset = CheckOtherDataField(DeviceIdx, i);
                                if (sameFirstOffset > 1)
                                {
                                    for (j = 0; j < sameFirstOffset; j++)
                                    {
                                        TxPDataIndex[j] = DeviceIdx + i + j;
                                        ResetDataType(TxPDataIndex[j]);
                                    }
                                    i += (sameFirstOffset - 1);
                                }
                            }
                            // Sets the box back to Single Control Bit.
                            TxP_D7_CBox.SelectedIndex = 0;
                            for (j = 1; j < TxPDataControlLen[DeviceIdx]; j++)
                            {
                                TxPDataIndex[j] = DeviceIdx + j;
                                getdataType[j] = 0x00;
                                SetDataType(TxPDataIndex[j], getdataType[j], 0);
                            }
                        }
                        // Runs on both the accepted and the rolled-back path.
                        BackupDataTypeIndex();
                        break;
                    // A two-unit field from unit 7 would already cover unit 8, so all multi-unit
                    // types are refused here without reading the length box.
                    case 1://Bit 0-1
                    case 2://Analog
                    case 3://7 Segment0
                    case 4://7 Segment1
                    case 5://7 Segment2
                    case 6://7 Segment3
                        // Puts back the type saved for unit 7.
                        RestoreDataType(TxP_D7_CBox, BackupTxPDataTypeIdx[DeviceIdx]);
                        // Still called after the refusal, as in the other handlers.
                        BackupDataTypeIndex();
                        break;
                    default:
                        break;
                }
            }
        }
    }

}
