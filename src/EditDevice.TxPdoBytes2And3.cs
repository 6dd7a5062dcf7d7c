namespace PCPM_Tool
{
    using System;
    using System.Windows.Forms;

    public partial class EditDevice : Form
    {
        // Byte length taken by each entry of a data type combo box.
        private static readonly int[] TxPDataTypeLen = { 1, 2, 2, 4, 4, 4, 4 };

        // Data types given to the following bytes for each entry of a data type combo box.
        private static readonly int[][] TxPDataTypeParts =
        {
            new int[] { 0, 0, 0 },
            new int[] { 2, 2, 2 },
            new int[] { 1, 1, 1 },
            new int[] { 4, 5, 6 },
            new int[] { 3, 6, 5 },
            new int[] { 6, 3, 4 },
            new int[] { 5, 4, 3 }
        };

        private void TxP_D2_CBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only react to user picks; setting SelectedIndex from code below fires this event
            // again while the box may not have focus, and a rolled-back type is put back while it
            // has.
            if (TxP_D2_CBox.Focused && !RestoringDataType)
            {
                ChangeTxPDataType(TxP_D2_CBox, 2, 3);
            }
        }

        private void TxP_D3_CBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (TxP_D3_CBox.Focused && !RestoringDataType)
            {
                ChangeTxPDataType(TxP_D3_CBox, 3, 4);
            }
        }

        /// <summary>
        /// Changes the data type at byte position field; span is the widest field start that may
        /// still cover this byte (field - span + 1).
        /// </summary>
        private void ChangeTxPDataType(ComboBox typeCBox, int field, int span)
        {
            int typeIdx = typeCBox.SelectedIndex;
            if (typeIdx < 0 || typeIdx >= TxPDataTypeLen.Length)
            {
                return;
            }

            int newLen = TxPDataTypeLen[typeIdx];
            int oldLen = TxPDataControlLen[field];
            TxPDataControlLen[field] = newLen;
            int packetLen = Convert.ToInt16(TxP_Len_CBox.Text);
            GetTotalDataControlLen(field);

            // Example: field 3 with a four-byte type needs packetLen of at least 7.
            if (field + TxPDataControlLen[field] > packetLen)
            {
                // The new type does not fit into the packet, go back to the previous one.
                TxPDataControlLen[field] = oldLen;
                RestoreDataType(typeCBox, BackupTxPDataTypeIdx[field]);
            }
            else
            {
                // The old length is restored so the bytes covered by the previous layout can be
                // cleared first.
                TxPDataControlLen[field] = oldLen;

                // Find the field that currently covers this byte.
                int owner = 255;
                // A length of 0 marks a byte that is a part of an earlier field; 255 means the
                // byte starts its own field, so no scan runs.
                if (TxPDataControlLen[field] == 0)
                {
                    // If no earlier field reaches this byte, the loop ends with owner equal to
                    // field.
                    for (owner = field - span + 1; owner < field; owner++)
                    {
                        if (owner + TxPDataControlLen[owner] - 1 >= field)
                        {
                            break;
                        }
                    }
                }

                if (owner != 255)
                {
                    for (int pos = owner + TxPDataControlLen[owner] - 1; pos >= owner; pos--)
                    {
                        if (pos != field)
                        {
                            ResetDataType(pos);
                        }
                    }
                }

                for (int n = 1; n < TxPDataControlLen[field]; n++)
                {
                    ResetDataType(field + n);
                }

                TxPDataControlLen[field] = newLen;

                // Clear other fields that lie inside the new span.
                for (int offset = 1; offset < TxPDataControlLen[field]; offset++)
                {
                    // Skip past a whole field once cleared, so its part bytes are not checked
                    // again.
                    int otherLen = CheckOtherDataField(field, offset);
                    if (otherLen > 1)
                    {
                        for (int n = 0; n < otherLen; n++)
                        {
                            ResetDataType(field + offset + n);
                        }
                        offset += otherLen - 1;
                    }
                }

                typeCBox.SelectedIndex = typeIdx;

                int[] parts = TxPDataTypeParts[typeIdx];
                // Part types start at index 0 for the second byte of the field, hence n - 1.
                for (int n = 1; n < TxPDataControlLen[field]; n++)
                {
                    SetDataType(field + n, parts[n - 1], 0);
                }
            }

            // Records the accepted indexes, which are used to roll back the next rejected choice.
            BackupDataTypeIndex();
        }
    }
}
