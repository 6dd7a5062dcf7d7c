/*
 * Reacts to a new type choice in the combo boxes for data fields 0 and 1, keeping
 * TxPDataControlLen, the number of consecutive fields each field's value spans, in line with the
 * choice. Each selection index fixes the span: index 0 spans 1 field, indexes 1 and 2 span 2, and
 * indexes 3 to 6 span 4. The span is stored tentatively and checked against the length read from
 * TxP_Len_CBox; one that runs past the end is undone and the box goes back to the index kept in
 * BackupTxPDataTypeIdx. An accepted span resets the fields the old value covered, then resets
 * other values overlapping the new span, then gives the following fields the companion indexes of
 * the chosen type. Field 1 first looks back for an earlier value that covers it, marked by a
 * stored length of 0, and resets that value too.
 */
using System;
using System.Windows.Forms;

namespace PCPM_Tool
{
    public partial class EditDevice : Form
    {
        /// <summary>
        /// Handles a type choice for field 0; all seven cases run the same steps and differ only in
        /// span length and in the companion indexes written to the following fields.
        /// </summary>
        private void TxP_D0_CBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a box that has focus is handled, so a change to this box made from code while
            // another control has focus does nothing here.
            if (TxP_D0_CBox.Focused)
            {
                // Scratch arrays: fieldIndexes holds the field numbers about to be reset or set,
                // and dataTypes the index each one receives; entries are written before they are
                // read.
                int[] fieldIndexes = new int[4];
                int[] dataTypes = new int[4];
                // Starting value only; every pass of the overlap loop overwrites it with the
                // result of CheckOtherDataField before reading it.
                int otherFieldLen = 0xff;
                // The field this box edits; every field number below is an offset from it.
                int fieldIdx = 0;
                int packetLen = 0;
                // The length stored before the change, kept so a rejected span can be put back and
                // so the old span can be walked for resets.
                int oldControlLen = 0;
                // Cleared when the new span overruns the length from TxP_Len_CBox; the reset and
                // set steps are then skipped.
                bool fits = true;
                // Only indexes 0 to 6 have a case; any other value, such as -1 when nothing is
                // selected, leaves all state alone and does not reach BackupDataTypeIndex.
                switch (TxP_D0_CBox.SelectedIndex)
                {
                    // Index 0 is the single-field type: span 1, so no later field is claimed and
                    // no companion index is set.
                    case 0:
                        oldControlLen = TxPDataControlLen[fieldIdx];
                        // Stored before the fit test so that GetTotalDataControlLen and the test
                        // both see the new span.
                        TxPDataControlLen[fieldIdx] = 1;
                        // Text that is not a whole number within the Int16 range makes
                        // Convert.ToInt16 throw.
                        packetLen = Convert.ToInt16(TxP_Len_CBox.Text);
                        // Called while the tentative length is still in place.
                        GetTotalDataControlLen(fieldIdx);
                        // The span must end within the length: for field 0 with span 1, any length
                        // of 1 or more passes, while a length of 0 gives 0 + 1 = 1 > 0 and the
                        // choice is rejected.
                        if ((fieldIdx + TxPDataControlLen[fieldIdx]) > packetLen)
                        {
                            fits = false;
                            // The old length goes back first, so the stored layout matches what it
                            // was before the choice.
                            TxPDataControlLen[fieldIdx] = oldControlLen;
                            // The box is moved back to this field's saved index by a direct
                            // assignment.
                            TxP_D0_CBox.SelectedIndex = BackupTxPDataTypeIdx[fieldIdx];
                        }
                        if (fits)
                        {
                            // The old length is put back for a moment so the next loop walks the
                            // span the previous type covered, not the new one.
                            TxPDataControlLen[fieldIdx] = oldControlLen;
                            // Resets every field the old value covered except field 0 itself: an
                            // old span of 4 resets fields 1, 2 and 3, and an old span of 1 resets
                            // nothing.
                            for (int i = 0; i < TxPDataControlLen[fieldIdx]; i++)
                            {
                                fieldIndexes[0] = fieldIdx + i;
                                if (fieldIndexes[0] != fieldIdx)
                                {
                                    ResetDataType(fieldIndexes[0]);
                                }
                            }
                            // From here on the new span is the stored one, which the overlap loop
                            // and the companion loop both read.
                            TxPDataControlLen[fieldIdx] = 1;
                            // Starts at offset 1 because offset 0 is this field; with span 1 the
                            // body never runs.
                            for (int j = 1; j < TxPDataControlLen[fieldIdx]; j++)
                            {
                                // The result is used as a count: above 1, that many fields from
                                // fieldIdx + j on are reset; 1 or less leaves this offset alone.
                                otherFieldLen = CheckOtherDataField(fieldIdx, j);
                                if (otherFieldLen > 1)
                                {
                                    for (int k = 0; k < otherFieldLen; k++)
                                    {
                                        fieldIndexes[k] = (fieldIdx + j) + k;
                                        ResetDataType(fieldIndexes[k]);
                                    }
                                    // Skips the offsets just reset: a count of 2 at j = 1 moves j
                                    // to 2, and the loop's own increment then moves it to 3.
                                    j += otherFieldLen - 1;
                                }
                            }
                            // The chosen index is written back to the box once the resets are
                            // done.
                            TxP_D0_CBox.SelectedIndex = 0;
                            // Would give later fields index 0, but with span 1 there are none, so
                            // nothing is set.
                            for (int m = 1; m < TxPDataControlLen[fieldIdx]; m++)
                            {
                                fieldIndexes[m] = fieldIdx + m;
                                dataTypes[m] = 0;
                                SetDataType(fieldIndexes[m], dataTypes[m], 0);
                            }
                        }
                        // Reached on both the accepted and the rejected path, after the box shows
                        // either the new or the restored index.
                        BackupDataTypeIndex();
                        return;

                    // Index 1 spans two fields; the second field receives index 2, so the pair
                    // reads 1 then 2.
                    case 1:
                        oldControlLen = TxPDataControlLen[fieldIdx];
                        TxPDataControlLen[fieldIdx] = 2;
                        packetLen = Convert.ToInt16(TxP_Len_CBox.Text);
                        GetTotalDataControlLen(fieldIdx);
                        // Field 0 with span 2 needs a length of at least 2: a length of 1 gives 0
                        // + 2 = 2 > 1 and is rejected.
                        if ((fieldIdx + TxPDataControlLen[fieldIdx]) > packetLen)
                        {
                            fits = false;
                            TxPDataControlLen[fieldIdx] = oldControlLen;
                            TxP_D0_CBox.SelectedIndex = BackupTxPDataTypeIdx[fieldIdx];
                        }
                        if (fits)
                        {
                            // Old span first: a previous four-field type resets fields 1 to 3 here
                            // before the new pair is laid out.
                            TxPDataControlLen[fieldIdx] = oldControlLen;
                            for (int i = 0; i < TxPDataControlLen[fieldIdx]; i++)
                            {
                                fieldIndexes[0] = fieldIdx + i;
                                if (fieldIndexes[0] != fieldIdx)
                                {
                                    ResetDataType(fieldIndexes[0]);
                                }
                            }
                            TxPDataControlLen[fieldIdx] = 2;
                            // With span 2 only offset 1 is checked; if CheckOtherDataField returns
                            // 2 there, fields 1 and 2 are both reset.
                            for (int j = 1; j < TxPDataControlLen[fieldIdx]; j++)
                            {
                                otherFieldLen = CheckOtherDataField(fieldIdx, j);
                                if (otherFieldLen > 1)
                                {
                                    for (int k = 0; k < otherFieldLen; k++)
                                    {
                                        fieldIndexes[k] = (fieldIdx + j) + k;
                                        ResetDataType(fieldIndexes[k]);
                                    }
                                    j += otherFieldLen - 1;
                                }
                            }
                            // The box keeps index 1 after the resets.
                            TxP_D0_CBox.SelectedIndex = 1;
                            for (int m = 1; m < TxPDataControlLen[fieldIdx]; m++)
                            {
                                fieldIndexes[m] = fieldIdx + m;
                                // Field 1 gets index 2, the partner of the chosen index 1.
                                dataTypes[m] = 2;
                                SetDataType(fieldIndexes[m], dataTypes[m], 0);
                            }
                        }
                        BackupDataTypeIndex();
                        return;

                    // Index 2 also spans two fields, mirrored: the second field receives index 1.
                    case 2:
                        oldControlLen = TxPDataControlLen[fieldIdx];
                        TxPDataControlLen[fieldIdx] = 2;
                        packetLen = Convert.ToInt16(TxP_Len_CBox.Text);
                        GetTotalDataControlLen(fieldIdx);
                        // Same test as index 1, since both spans are 2: a length of 2 or more fits
                        // field 0.
                        if ((fieldIdx + TxPDataControlLen[fieldIdx]) > packetLen)
                        {
                            fits = false;
                            TxPDataControlLen[fieldIdx] = oldControlLen;
                            TxP_D0_CBox.SelectedIndex = BackupTxPDataTypeIdx[fieldIdx];
                        }
                        if (fits)
                        {
                            TxPDataControlLen[fieldIdx] = oldControlLen;
                            for (int i = 0; i < TxPDataControlLen[fieldIdx]; i++)
                            {
                                fieldIndexes[0] = fieldIdx + i;
                                if (fieldIndexes[0] != fieldIdx)
                                {
                                    ResetDataType(fieldIndexes[0]);
                                }
                            }
                            TxPDataControlLen[fieldIdx] = 2;
                            // Only offset 1 is checked, since the span is 2.
                            for (int j = 1; j < TxPDataControlLen[fieldIdx]; j++)
                            {
                                otherFieldLen = CheckOtherDataField(fieldIdx, j);
                                if (otherFieldLen > 1)
                                {
                                    for (int k = 0; k < otherFieldLen; k++)
                                    {
                                        fieldIndexes[k] = (fieldIdx + j) + k;
                                        ResetDataType(fieldIndexes[k]);
                                    }
                                    j += otherFieldLen - 1;
                                }
                            }
                            TxP_D0_CBox.SelectedIndex = 2;
                            for (int m = 1; m < TxPDataControlLen[fieldIdx]; m++)
                            {
                                fieldIndexes[m] = fieldIdx + m;
                                // The partner of index 2 is index 1, so fields 0 and 1 read 2 then
                                // 1.
                                dataTypes[m] = 1;
                                SetDataType(fieldIndexes[m], dataTypes[m], 0);
                            }
                        }
                        BackupDataTypeIndex();
                        return;

                    // Indexes 3 to 6 each span four fields; the three following fields receive the
                    // other three of those indexes, in an order fixed per case.
                    case 3:
                        oldControlLen = TxPDataControlLen[fieldIdx];
                        TxPDataControlLen[fieldIdx] = 4;
                        packetLen = Convert.ToInt16(TxP_Len_CBox.Text);
                        GetTotalDataControlLen(fieldIdx);
                        // Field 0 with span 4 fits a length of 4, since 0 + 4 = 4 is not greater;
                        // a length of 3 is rejected.
                        if ((fieldIdx + TxPDataControlLen[fieldIdx]) > packetLen)
                        {
                            fits = false;
                            TxPDataControlLen[fieldIdx] = oldControlLen;
                            TxP_D0_CBox.SelectedIndex = BackupTxPDataTypeIdx[fieldIdx];
                        }
                        if (fits)
                        {
                            TxPDataControlLen[fieldIdx] = oldControlLen;
                            // If the previous type was a pair, only field 1 is reset here; fields
                            // 2 and 3 are handled by the overlap loop.
                            for (int i = 0; i < TxPDataControlLen[fieldIdx]; i++)
                            {
                                fieldIndexes[0] = fieldIdx + i;
                                if (fieldIndexes[0] != fieldIdx)
                                {
                                    ResetDataType(fieldIndexes[0]);
                                }
                            }
                            TxPDataControlLen[fieldIdx] = 4;
                            // Offsets 1 to 3 are checked; a count of 2 at offset 2 resets fields 2
                            // and 3 and moves j to 3, so the loop ends without checking offset 3
                            // on its own.
                            for (int j = 1; j < TxPDataControlLen[fieldIdx]; j++)
                            {
                                otherFieldLen = CheckOtherDataField(fieldIdx, j);
                                if (otherFieldLen > 1)
                                {
                                    for (int k = 0; k < otherFieldLen; k++)
                                    {
                                        fieldIndexes[k] = (fieldIdx + j) + k;
                                        ResetDataType(fieldIndexes[k]);
                                    }
                                    j += otherFieldLen - 1;
                                }
                            }
                            TxP_D0_CBox.SelectedIndex = 3;
                            // The companions of field 0 are fields 1, 2 and 3.
                            fieldIndexes[0] = fieldIdx + 1;
                            fieldIndexes[1] = fieldIdx + 2;
                            fieldIndexes[2] = fieldIdx + 3;
                            // Case 3 gives them 4, 5 and 6, so fields 0 to 3 read 3, 4, 5, 6 and
                            // each of the four indexes appears once.
                            dataTypes[0] = 4;
                            dataTypes[1] = 5;
                            dataTypes[2] = 6;
                            // Runs span - 1 = 3 times, once for each companion.
                            for (int m = 0; m < (TxPDataControlLen[fieldIdx] - 1); m++)
                            {
                                SetDataType(fieldIndexes[m], dataTypes[m], 0);
                            }
                        }
                        BackupDataTypeIndex();
                        return;

                    // Index 4 in field 0 spans four fields like index 3, with companions 3, 6 and
                    // 5.
                    case 4:
                        oldControlLen = TxPDataControlLen[fieldIdx];
                        TxPDataControlLen[fieldIdx] = 4;
                        packetLen = Convert.ToInt16(TxP_Len_CBox.Text);
                        GetTotalDataControlLen(fieldIdx);
                        // Same test as index 3: a length of at least 4 is needed.
                        if ((fieldIdx + TxPDataControlLen[fieldIdx]) > packetLen)
                        {
                            fits = false;
                            TxPDataControlLen[fieldIdx] = oldControlLen;
                            TxP_D0_CBox.SelectedIndex = BackupTxPDataTypeIdx[fieldIdx];
                        }
                        if (fits)
                        {
                            TxPDataControlLen[fieldIdx] = oldControlLen;
                            for (int i = 0; i < TxPDataControlLen[fieldIdx]; i++)
                            {
                                fieldIndexes[0] = fieldIdx + i;
                                if (fieldIndexes[0] != fieldIdx)
                                {
                                    ResetDataType(fieldIndexes[0]);
                                }
                            }
                            TxPDataControlLen[fieldIdx] = 4;
                            // Checks offsets 1 to 3 for other values that the new four-field span
                            // would overlap.
                            for (int j = 1; j < TxPDataControlLen[fieldIdx]; j++)
                            {
                                otherFieldLen = CheckOtherDataField(fieldIdx, j);
                                if (otherFieldLen > 1)
                                {
                                    for (int k = 0; k < otherFieldLen; k++)
                                    {
                                        fieldIndexes[k] = (fieldIdx + j) + k;
                                        ResetDataType(fieldIndexes[k]);
                                    }
                                    j += otherFieldLen - 1;
                                }
                            }
                            TxP_D0_CBox.SelectedIndex = 4;
                            fieldIndexes[0] = fieldIdx + 1;
                            fieldIndexes[1] = fieldIdx + 2;
                            fieldIndexes[2] = fieldIdx + 3;
                            // Fields 0 to 3 end as 4, 3, 6, 5.
                            dataTypes[0] = 3;
                            dataTypes[1] = 6;
                            dataTypes[2] = 5;
                            // Writes the three companions prepared above, one per pass.
                            for (int m = 0; m < (TxPDataControlLen[fieldIdx] - 1); m++)
                            {
                                SetDataType(fieldIndexes[m], dataTypes[m], 0);
                            }
                        }
                        BackupDataTypeIndex();
                        return;

                    // Index 5 in field 0 spans four fields, with companions 6, 3 and 4.
                    case 5:
                        oldControlLen = TxPDataControlLen[fieldIdx];
                        TxPDataControlLen[fieldIdx] = 4;
                        packetLen = Convert.ToInt16(TxP_Len_CBox.Text);
                        GetTotalDataControlLen(fieldIdx);
                        if ((fieldIdx + TxPDataControlLen[fieldIdx]) > packetLen)
                        {
                            fits = false;
                            TxPDataControlLen[fieldIdx] = oldControlLen;
                            TxP_D0_CBox.SelectedIndex = BackupTxPDataTypeIdx[fieldIdx];
                        }
                        if (fits)
                        {
                            TxPDataControlLen[fieldIdx] = oldControlLen;
                            // If the old type was also four fields wide, fields 1 to 3 are reset
                            // here and get new companions below.
                            for (int i = 0; i < TxPDataControlLen[fieldIdx]; i++)
                            {
                                fieldIndexes[0] = fieldIdx + i;
                                if (fieldIndexes[0] != fieldIdx)
                                {
                                    ResetDataType(fieldIndexes[0]);
                                }
                            }
                            TxPDataControlLen[fieldIdx] = 4;
                            for (int j = 1; j < TxPDataControlLen[fieldIdx]; j++)
                            {
                                otherFieldLen = CheckOtherDataField(fieldIdx, j);
                                if (otherFieldLen > 1)
                                {
                                    for (int k = 0; k < otherFieldLen; k++)
                                    {
                                        fieldIndexes[k] = (fieldIdx + j) + k;
                                        ResetDataType(fieldIndexes[k]);
                                    }
                                    // Moves j past the fields just reset so none is reset twice.
                                    j += otherFieldLen - 1;
                                }
                            }
                            TxP_D0_CBox.SelectedIndex = 5;
                            fieldIndexes[0] = fieldIdx + 1;
                            fieldIndexes[1] = fieldIdx + 2;
                            fieldIndexes[2] = fieldIdx + 3;
                            // Fields 0 to 3 end as 5, 6, 3, 4.
                            dataTypes[0] = 6;
                            dataTypes[1] = 3;
                            dataTypes[2] = 4;
                            for (int m = 0; m < (TxPDataControlLen[fieldIdx] - 1); m++)
                            {
                                SetDataType(fieldIndexes[m], dataTypes[m], 0);
                            }
                        }
                        BackupDataTypeIndex();
                        return;

                    // Index 6 in field 0 spans four fields, with companions 5, 4 and 3.
                    case 6:
                        oldControlLen = TxPDataControlLen[fieldIdx];
                        TxPDataControlLen[fieldIdx] = 4;
                        packetLen = Convert.ToInt16(TxP_Len_CBox.Text);
                        GetTotalDataControlLen(fieldIdx);
                        // Rejected lengths put back the old span and saved index exactly as in the
                        // other cases.
                        if ((fieldIdx + TxPDataControlLen[fieldIdx]) > packetLen)
                        {
                            fits = false;
                            TxPDataControlLen[fieldIdx] = oldControlLen;
                            TxP_D0_CBox.SelectedIndex = BackupTxPDataTypeIdx[fieldIdx];
                        }
                        if (fits)
                        {
                            TxPDataControlLen[fieldIdx] = oldControlLen;
                            for (int i = 0; i < TxPDataControlLen[fieldIdx]; i++)
                            {
                                fieldIndexes[0] = fieldIdx + i;
                                if (fieldIndexes[0] != fieldIdx)
                                {
                                    ResetDataType(fieldIndexes[0]);
                                }
                            }
                            TxPDataControlLen[fieldIdx] = 4;
                            for (int j = 1; j < TxPDataControlLen[fieldIdx]; j++)
                            {
                                otherFieldLen = CheckOtherDataField(fieldIdx, j);
                                if (otherFieldLen > 1)
                                {
                                    for (int k = 0; k < otherFieldLen; k++)
                                    {
                                        fieldIndexes[k] = (fieldIdx + j) + k;
                                        ResetDataType(fieldIndexes[k]);
                                    }
                                    j += otherFieldLen - 1;
                                }
                            }
                            TxP_D0_CBox.SelectedIndex = 6;
                            fieldIndexes[0] = fieldIdx + 1;
                            fieldIndexes[1] = fieldIdx + 2;
                            fieldIndexes[2] = fieldIdx + 3;
                            // Fields 0 to 3 end as 6, 5, 4, 3.
                            dataTypes[0] = 5;
                            dataTypes[1] = 4;
                            dataTypes[2] = 3;
                            for (int m = 0; m < (TxPDataControlLen[fieldIdx] - 1); m++)
                            {
                                SetDataType(fieldIndexes[m], dataTypes[m], 0);
                            }
                        }
                        // Called whether or not the four-field span fit.
                        BackupDataTypeIndex();
                        return;
                }
            }
        }

        /// <summary>
        /// Handles a type choice for field 1; it follows the field 0 steps, but reverts through
        /// RestoreDataType and, before any reset, checks whether field 1 lies inside a value
        /// started by field 0.
        /// </summary>
        private void TxP_D1_CBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored when the box has no focus or while RestoringDataType is set.
            if (TxP_D1_CBox.Focused && !RestoringDataType)
            {
                int[] fieldIndexes = new int[4];
                int[] dataTypes = new int[4];
                int otherFieldLen = 0xff;
                // The field this box edits.
                int fieldIdx = 1;
                // Stays 0xff when field 1 has a nonzero length of its own, which skips the reset
                // of an owner's span.
                int ownerIdx = 0xff;
                // How far back the owner search reaches: it starts at fieldIdx - lookBack + 1,
                // which for field 1 is field 0.
                int lookBack = 2;
                int packetLen = 0;
                int oldControlLen = 0;
                bool fits = true;
                switch (TxP_D1_CBox.SelectedIndex)
                {
                    // Index 0 spans only field 1 itself.
                    case 0:
                        oldControlLen = TxPDataControlLen[fieldIdx];
                        TxPDataControlLen[fieldIdx] = 1;
                        packetLen = Convert.ToInt16(TxP_Len_CBox.Text);
                        GetTotalDataControlLen(fieldIdx);
                        // Field 1 with span 1 needs a length of at least 2: 1 + 1 = 2 fits a
                        // length of 2, while a length of 1 is rejected.
                        if ((fieldIdx + TxPDataControlLen[fieldIdx]) > packetLen)
                        {
                            fits = false;
                            TxPDataControlLen[fieldIdx] = oldControlLen;
                            // The old type is restored without running this handler again.
                            RestoreDataType(TxP_D1_CBox, BackupTxPDataTypeIdx[fieldIdx]);
                        }
                        if (fits)
                        {
                            TxPDataControlLen[fieldIdx] = oldControlLen;
                            // A stored length of 0 means field 1 does not start its own value, so
                            // the code looks for the earlier field whose span covers it.
                            if (TxPDataControlLen[fieldIdx] == 0)
                            {
                                // For field 1 this gives 1 - 2 + 1 = 0, so field 0 is the only
                                // candidate.
                                ownerIdx = (fieldIdx - lookBack) + 1;
                                while (ownerIdx < fieldIdx)
                                {
                                    // Field ownerIdx covers field 1 when its last field, ownerIdx
                                    // + length - 1, reaches it: field 0 with length 2 ends at 1
                                    // and is the owner; with length 1 it ends at 0 and is not.
                                    if (((ownerIdx + TxPDataControlLen[ownerIdx]) - 1) >= fieldIdx)
                                    {
                                        break;
                                    }
                                    // If no earlier field covers it, the search ends with ownerIdx
                                    // equal to fieldIdx rather than 0xff.
                                    ownerIdx++;
                                }
                            }
                            // Also entered when the search found nothing; ownerIdx is then 1 with
                            // length 0, so the loop below starts at 0 and stops at once because 0
                            // < 1.
                            if (ownerIdx != 0xff)
                            {
                                // Walks the owner's span from its end back to the owner and resets
                                // each field except field 1: field 0 with length 4 resets fields
                                // 3, 2 and 0.
                                for (int j = (ownerIdx + TxPDataControlLen[ownerIdx]) - 1; j >= ownerIdx; j--)
                                {
                                    fieldIndexes[0] = j;
                                    if (j != fieldIdx)
                                    {
                                        ResetDataType(fieldIndexes[0]);
                                    }
                                }
                            }
                            // Resets the rest of field 1's own old span; when field 1 was covered
                            // by field 0 its length is 0 and nothing happens.
                            for (int i = 0; i < TxPDataControlLen[fieldIdx]; i++)
                            {
                                fieldIndexes[0] = fieldIdx + i;
                                if (fieldIndexes[0] != fieldIdx)
                                {
                                    ResetDataType(fieldIndexes[0]);
                                }
                            }
                            // The new span of 1 is stored for the overlap check and the companion
                            // loop.
                            TxPDataControlLen[fieldIdx] = 1;
                            for (int k = 1; k < TxPDataControlLen[fieldIdx]; k++)
                            {
                                otherFieldLen = CheckOtherDataField(fieldIdx, k);
                                if (otherFieldLen > 1)
                                {
                                    for (int m = 0; m < otherFieldLen; m++)
                                    {
                                        fieldIndexes[m] = (fieldIdx + k) + m;
                                        ResetDataType(fieldIndexes[m]);
                                    }
                                    k += otherFieldLen - 1;
                                }
                            }
                            // The box keeps index 0 after the resets.
                            TxP_D1_CBox.SelectedIndex = 0;
                            // Span 1 leaves no later field, so no index is written.
                            for (int n = 1; n < TxPDataControlLen[fieldIdx]; n++)
                            {
                                fieldIndexes[n] = fieldIdx + n;
                                dataTypes[n] = 0;
                                SetDataType(fieldIndexes[n], dataTypes[n], 0);
                            }
                        }
                        // This runs whether the new type fit or not.
                        BackupDataTypeIndex();
                        return;

                    // Index 1 claims fields 1 and 2; field 2 receives index 2.
                    case 1:
                        oldControlLen = TxPDataControlLen[fieldIdx];
                        TxPDataControlLen[fieldIdx] = 2;
                        packetLen = Convert.ToInt16(TxP_Len_CBox.Text);
                        GetTotalDataControlLen(fieldIdx);
                        // Field 1 with span 2 needs a length of 3 or more, since 1 + 2 = 3.
                        if ((fieldIdx + TxPDataControlLen[fieldIdx]) > packetLen)
                        {
                            fits = false;
                            TxPDataControlLen[fieldIdx] = oldControlLen;
                            RestoreDataType(TxP_D1_CBox, BackupTxPDataTypeIdx[fieldIdx]);
                        }
                        if (fits)
                        {
                            TxPDataControlLen[fieldIdx] = oldControlLen;
                            // Example: field 0 had index 1 (length 2), so field 1 holds 0 and
                            // field 0 is found as owner and reset before field 1 takes the new
                            // type.
                            if (TxPDataControlLen[fieldIdx] == 0)
                            {
                                ownerIdx = (fieldIdx - lookBack) + 1;
                                while (ownerIdx < fieldIdx)
                                {
                                    if (((ownerIdx + TxPDataControlLen[ownerIdx]) - 1) >= fieldIdx)
                                    {
                                        break;
                                    }
                                    ownerIdx++;
                                }
                            }
                            if (ownerIdx != 0xff)
                            {
                                for (int j = (ownerIdx + TxPDataControlLen[ownerIdx]) - 1; j >= ownerIdx; j--)
                                {
                                    fieldIndexes[0] = j;
                                    if (j != fieldIdx)
                                    {
                                        ResetDataType(fieldIndexes[0]);
                                    }
                                }
                            }
                            for (int i = 0; i < TxPDataControlLen[fieldIdx]; i++)
                            {
                                fieldIndexes[0] = fieldIdx + i;
                                if (fieldIndexes[0] != fieldIdx)
                                {
                                    ResetDataType(fieldIndexes[0]);
                                }
                            }
                            TxPDataControlLen[fieldIdx] = 2;
                            // Only offset 1, which is field 2, is checked for an overlapping
                            // value.
                            for (int k = 1; k < TxPDataControlLen[fieldIdx]; k++)
                            {
                                otherFieldLen = CheckOtherDataField(fieldIdx, k);
                                if (otherFieldLen > 1)
                                {
                                    for (int m = 0; m < otherFieldLen; m++)
                                    {
                                        fieldIndexes[m] = (fieldIdx + k) + m;
                                        ResetDataType(fieldIndexes[m]);
                                    }
                                    k += otherFieldLen - 1;
                                }
                            }
                            TxP_D1_CBox.SelectedIndex = 1;
                            for (int n = 1; n < TxPDataControlLen[fieldIdx]; n++)
                            {
                                fieldIndexes[n] = fieldIdx + n;
                                // Field 2 gets index 2, the partner of index 1.
                                dataTypes[n] = 2;
                                SetDataType(fieldIndexes[n], dataTypes[n], 0);
                            }
                        }
                        BackupDataTypeIndex();
                        return;

                    // Index 2 claims fields 1 and 2, mirrored: field 2 receives index 1.
                    case 2:
                        oldControlLen = TxPDataControlLen[fieldIdx];
                        TxPDataControlLen[fieldIdx] = 2;
                        packetLen = Convert.ToInt16(TxP_Len_CBox.Text);
                        GetTotalDataControlLen(fieldIdx);
                        if ((fieldIdx + TxPDataControlLen[fieldIdx]) > packetLen)
                        {
                            fits = false;
                            TxPDataControlLen[fieldIdx] = oldControlLen;
                            RestoreDataType(TxP_D1_CBox, BackupTxPDataTypeIdx[fieldIdx]);
                        }
                        if (fits)
                        {
                            TxPDataControlLen[fieldIdx] = oldControlLen;
                            // The owner search runs only when field 1 currently sits inside field
                            // 0's span.
                            if (TxPDataControlLen[fieldIdx] == 0)
                            {
                                ownerIdx = (fieldIdx - lookBack) + 1;
                                while (ownerIdx < fieldIdx)
                                {
                                    if (((ownerIdx + TxPDataControlLen[ownerIdx]) - 1) >= fieldIdx)
                                    {
                                        break;
                                    }
                                    ownerIdx++;
                                }
                            }
                            if (ownerIdx != 0xff)
                            {
                                // Resets the owner and its other fields from the end back, leaving
                                // field 1 for the new type.
                                for (int j = (ownerIdx + TxPDataControlLen[ownerIdx]) - 1; j >= ownerIdx; j--)
                                {
                                    fieldIndexes[0] = j;
                                    if (j != fieldIdx)
                                    {
                                        ResetDataType(fieldIndexes[0]);
                                    }
                                }
                            }
                            for (int i = 0; i < TxPDataControlLen[fieldIdx]; i++)
                            {
                                fieldIndexes[0] = fieldIdx + i;
                                if (fieldIndexes[0] != fieldIdx)
                                {
                                    ResetDataType(fieldIndexes[0]);
                                }
                            }
                            TxPDataControlLen[fieldIdx] = 2;
                            // Checks field 2 for a value the new pair would overlap.
                            for (int k = 1; k < TxPDataControlLen[fieldIdx]; k++)
                            {
                                otherFieldLen = CheckOtherDataField(fieldIdx, k);
                                if (otherFieldLen > 1)
                                {
                                    for (int m = 0; m < otherFieldLen; m++)
                                    {
                                        fieldIndexes[m] = (fieldIdx + k) + m;
                                        ResetDataType(fieldIndexes[m]);
                                    }
                                    k += otherFieldLen - 1;
                                }
                            }
                            TxP_D1_CBox.SelectedIndex = 2;
                            for (int n = 1; n < TxPDataControlLen[fieldIdx]; n++)
                            {
                                fieldIndexes[n] = fieldIdx + n;
                                // Fields 1 and 2 end as 2, then 1.
                                dataTypes[n] = 1;
                                SetDataType(fieldIndexes[n], dataTypes[n], 0);
                            }
                        }
                        BackupDataTypeIndex();
                        return;

                    // Index 3 claims fields 1 to 4.
                    case 3:
                        oldControlLen = TxPDataControlLen[fieldIdx];
                        TxPDataControlLen[fieldIdx] = 4;
                        packetLen = Convert.ToInt16(TxP_Len_CBox.Text);
                        GetTotalDataControlLen(fieldIdx);
                        // 1 + 4 = 5, so a length of 5 or more is needed; a length of 4 rejects it.
                        if ((fieldIdx + TxPDataControlLen[fieldIdx]) > packetLen)
                        {
                            fits = false;
                            TxPDataControlLen[fieldIdx] = oldControlLen;
                            RestoreDataType(TxP_D1_CBox, BackupTxPDataTypeIdx[fieldIdx]);
                        }
                        if (fits)
                        {
                            TxPDataControlLen[fieldIdx] = oldControlLen;
                            // When field 1 was inside field 0's pair, field 0 is found and reset
                            // before the new four-field span is laid out.
                            if (TxPDataControlLen[fieldIdx] == 0)
                            {
                                ownerIdx = (fieldIdx - lookBack) + 1;
                                while (ownerIdx < fieldIdx)
                                {
                                    if (((ownerIdx + TxPDataControlLen[ownerIdx]) - 1) >= fieldIdx)
                                    {
                                        break;
                                    }
                                    ownerIdx++;
                                }
                            }
                            if (ownerIdx != 0xff)
                            {
                                for (int j = (ownerIdx + TxPDataControlLen[ownerIdx]) - 1; j >= ownerIdx; j--)
                                {
                                    fieldIndexes[0] = j;
                                    if (j != fieldIdx)
                                    {
                                        ResetDataType(fieldIndexes[0]);
                                    }
                                }
                            }
                            // When field 1 held its own pair, field 2 is reset here.
                            for (int i = 0; i < TxPDataControlLen[fieldIdx]; i++)
                            {
                                fieldIndexes[0] = fieldIdx + i;
                                if (fieldIndexes[0] != fieldIdx)
                                {
                                    ResetDataType(fieldIndexes[0]);
                                }
                            }
                            TxPDataControlLen[fieldIdx] = 4;
                            // Offsets 1 to 3 here are fields 2, 3 and 4.
                            for (int k = 1; k < TxPDataControlLen[fieldIdx]; k++)
                            {
                                otherFieldLen = CheckOtherDataField(fieldIdx, k);
                                if (otherFieldLen > 1)
                                {
                                    for (int m = 0; m < otherFieldLen; m++)
                                    {
                                        fieldIndexes[m] = (fieldIdx + k) + m;
                                        ResetDataType(fieldIndexes[m]);
                                    }
                                    k += otherFieldLen - 1;
                                }
                            }
                            TxP_D1_CBox.SelectedIndex = 3;
                            // The companions of field 1 are fields 2, 3 and 4.
                            fieldIndexes[0] = fieldIdx + 1;
                            fieldIndexes[1] = fieldIdx + 2;
                            fieldIndexes[2] = fieldIdx + 3;
                            // Fields 1 to 4 end as 3, 4, 5, 6.
                            dataTypes[0] = 4;
                            dataTypes[1] = 5;
                            dataTypes[2] = 6;
                            // Runs three times, once for each companion.
                            for (int n = 0; n < (TxPDataControlLen[fieldIdx] - 1); n++)
                            {
                                SetDataType(fieldIndexes[n], dataTypes[n], 0);
                            }
                        }
                        BackupDataTypeIndex();
                        return;

                    // Index 4 claims fields 1 to 4, with companions 3, 6 and 5.
                    case 4:
                        oldControlLen = TxPDataControlLen[fieldIdx];
                        TxPDataControlLen[fieldIdx] = 4;
                        packetLen = Convert.ToInt16(TxP_Len_CBox.Text);
                        GetTotalDataControlLen(fieldIdx);
                        // Needs a length of at least 5, as with index 3.
                        if ((fieldIdx + TxPDataControlLen[fieldIdx]) > packetLen)
                        {
                            fits = false;
                            TxPDataControlLen[fieldIdx] = oldControlLen;
                            RestoreDataType(TxP_D1_CBox, BackupTxPDataTypeIdx[fieldIdx]);
                        }
                        if (fits)
                        {
                            TxPDataControlLen[fieldIdx] = oldControlLen;
                            if (TxPDataControlLen[fieldIdx] == 0)
                            {
                                ownerIdx = (fieldIdx - lookBack) + 1;
                                while (ownerIdx < fieldIdx)
                                {
                                    if (((ownerIdx + TxPDataControlLen[ownerIdx]) - 1) >= fieldIdx)
                                    {
                                        break;
                                    }
                                    ownerIdx++;
                                }
                            }
                            if (ownerIdx != 0xff)
                            {
                                // If field 0 spanned four fields, fields 3, 2 and 0 are reset
                                // here, field 1 being skipped.
                                for (int j = (ownerIdx + TxPDataControlLen[ownerIdx]) - 1; j >= ownerIdx; j--)
                                {
                                    fieldIndexes[0] = j;
                                    if (j != fieldIdx)
                                    {
                                        ResetDataType(fieldIndexes[0]);
                                    }
                                }
                            }
                            for (int i = 0; i < TxPDataControlLen[fieldIdx]; i++)
                            {
                                fieldIndexes[0] = fieldIdx + i;
                                if (fieldIndexes[0] != fieldIdx)
                                {
                                    ResetDataType(fieldIndexes[0]);
                                }
                            }
                            TxPDataControlLen[fieldIdx] = 4;
                            // A count above 1 at any offset resets that many fields and skips past
                            // them.
                            for (int k = 1; k < TxPDataControlLen[fieldIdx]; k++)
                            {
                                otherFieldLen = CheckOtherDataField(fieldIdx, k);
                                if (otherFieldLen > 1)
                                {
                                    for (int m = 0; m < otherFieldLen; m++)
                                    {
                                        fieldIndexes[m] = (fieldIdx + k) + m;
                                        ResetDataType(fieldIndexes[m]);
                                    }
                                    k += otherFieldLen - 1;
                                }
                            }
                            TxP_D1_CBox.SelectedIndex = 4;
                            fieldIndexes[0] = fieldIdx + 1;
                            fieldIndexes[1] = fieldIdx + 2;
                            fieldIndexes[2] = fieldIdx + 3;
                            // Fields 1 to 4 end as 4, 3, 6, 5.
                            dataTypes[0] = 3;
                            dataTypes[1] = 6;
                            dataTypes[2] = 5;
                            for (int n = 0; n < (TxPDataControlLen[fieldIdx] - 1); n++)
                            {
                                SetDataType(fieldIndexes[n], dataTypes[n], 0);
                            }
                        }
                        // Called on both paths, with the box showing the new index or the restored
                        // one.
                        BackupDataTypeIndex();
                        return;

                    // Index 5 claims fields 1 to 4, with companions 6, 3 and 4.
                    case 5:
                        oldControlLen = TxPDataControlLen[fieldIdx];
                        TxPDataControlLen[fieldIdx] = 4;
                        packetLen = Convert.ToInt16(TxP_Len_CBox.Text);
                        GetTotalDataControlLen(fieldIdx);
                        // A length below 5 rejects the span and the old index is restored.
                        if ((fieldIdx + TxPDataControlLen[fieldIdx]) > packetLen)
                        {
                            fits = false;
                            TxPDataControlLen[fieldIdx] = oldControlLen;
                            RestoreDataType(TxP_D1_CBox, BackupTxPDataTypeIdx[fieldIdx]);
                        }
                        if (fits)
                        {
                            TxPDataControlLen[fieldIdx] = oldControlLen;
                            if (TxPDataControlLen[fieldIdx] == 0)
                            {
                                ownerIdx = (fieldIdx - lookBack) + 1;
                                while (ownerIdx < fieldIdx)
                                {
                                    if (((ownerIdx + TxPDataControlLen[ownerIdx]) - 1) >= fieldIdx)
                                    {
                                        break;
                                    }
                                    ownerIdx++;
                                }
                            }
                            if (ownerIdx != 0xff)
                            {
                                // Walks from the owner's last field back to the owner, resetting
                                // each one except field 1.
                                for (int j = (ownerIdx + TxPDataControlLen[ownerIdx]) - 1; j >= ownerIdx; j--)
                                {
                                    fieldIndexes[0] = j;
                                    if (j != fieldIdx)
                                    {
                                        ResetDataType(fieldIndexes[0]);
                                    }
                                }
                            }
                            for (int i = 0; i < TxPDataControlLen[fieldIdx]; i++)
                            {
                                fieldIndexes[0] = fieldIdx + i;
                                if (fieldIndexes[0] != fieldIdx)
                                {
                                    ResetDataType(fieldIndexes[0]);
                                }
                            }
                            TxPDataControlLen[fieldIdx] = 4;
                            // Checks fields 2 to 4 for values the new span would overlap.
                            for (int k = 1; k < TxPDataControlLen[fieldIdx]; k++)
                            {
                                otherFieldLen = CheckOtherDataField(fieldIdx, k);
                                if (otherFieldLen > 1)
                                {
                                    for (int m = 0; m < otherFieldLen; m++)
                                    {
                                        fieldIndexes[m] = (fieldIdx + k) + m;
                                        ResetDataType(fieldIndexes[m]);
                                    }
                                    k += otherFieldLen - 1;
                                }
                            }
                            TxP_D1_CBox.SelectedIndex = 5;
                            fieldIndexes[0] = fieldIdx + 1;
                            fieldIndexes[1] = fieldIdx + 2;
                            fieldIndexes[2] = fieldIdx + 3;
                            // Fields 1 to 4 end as 5, 6, 3, 4.
                            dataTypes[0] = 6;
                            dataTypes[1] = 3;
                            dataTypes[2] = 4;
                            for (int n = 0; n < (TxPDataControlLen[fieldIdx] - 1); n++)
                            {
                                SetDataType(fieldIndexes[n], dataTypes[n], 0);
                            }
                        }
                        BackupDataTypeIndex();
                        return;

                    // Index 6 claims fields 1 to 4, with companions 5, 4 and 3.
                    case 6:
                        oldControlLen = TxPDataControlLen[fieldIdx];
                        TxPDataControlLen[fieldIdx] = 4;
                        packetLen = Convert.ToInt16(TxP_Len_CBox.Text);
                        GetTotalDataControlLen(fieldIdx);
                        // 1 + 4 = 5 must not exceed the length read from TxP_Len_CBox.
                        if ((fieldIdx + TxPDataControlLen[fieldIdx]) > packetLen)
                        {
                            fits = false;
                            TxPDataControlLen[fieldIdx] = oldControlLen;
                            RestoreDataType(TxP_D1_CBox, BackupTxPDataTypeIdx[fieldIdx]);
                        }
                        if (fits)
                        {
                            TxPDataControlLen[fieldIdx] = oldControlLen;
                            if (TxPDataControlLen[fieldIdx] == 0)
                            {
                                ownerIdx = (fieldIdx - lookBack) + 1;
                                while (ownerIdx < fieldIdx)
                                {
                                    if (((ownerIdx + TxPDataControlLen[ownerIdx]) - 1) >= fieldIdx)
                                    {
                                        break;
                                    }
                                    ownerIdx++;
                                }
                            }
                            if (ownerIdx != 0xff)
                            {
                                // Resets the owning value's fields so no part of it is left beside
                                // the new span.
                                for (int j = (ownerIdx + TxPDataControlLen[ownerIdx]) - 1; j >= ownerIdx; j--)
                                {
                                    fieldIndexes[0] = j;
                                    if (j != fieldIdx)
                                    {
                                        ResetDataType(fieldIndexes[0]);
                                    }
                                }
                            }
                            for (int i = 0; i < TxPDataControlLen[fieldIdx]; i++)
                            {
                                fieldIndexes[0] = fieldIdx + i;
                                if (fieldIndexes[0] != fieldIdx)
                                {
                                    ResetDataType(fieldIndexes[0]);
                                }
                            }
                            TxPDataControlLen[fieldIdx] = 4;
                            // Same overlap check over fields 2 to 4 as the other four-field cases.
                            for (int k = 1; k < TxPDataControlLen[fieldIdx]; k++)
                            {
                                otherFieldLen = CheckOtherDataField(fieldIdx, k);
                                if (otherFieldLen > 1)
                                {
                                    for (int m = 0; m < otherFieldLen; m++)
                                    {
                                        fieldIndexes[m] = (fieldIdx + k) + m;
                                        ResetDataType(fieldIndexes[m]);
                                    }
                                    k += otherFieldLen - 1;
                                }
                            }
                            TxP_D1_CBox.SelectedIndex = 6;
                            fieldIndexes[0] = fieldIdx + 1;
                            fieldIndexes[1] = fieldIdx + 2;
                            fieldIndexes[2] = fieldIdx + 3;
                            // Fields 1 to 4 end as 6, 5, 4, 3.
                            dataTypes[0] = 5;
                            dataTypes[1] = 4;
                            dataTypes[2] = 3;
                            for (int n = 0; n < (TxPDataControlLen[fieldIdx] - 1); n++)
                            {
                                SetDataType(fieldIndexes[n], dataTypes[n], 0);
                            }
                        }
                        // Called whether or not the four-field span fit.
                        BackupDataTypeIndex();
                        return;
                }
            }
        }
    }
}
