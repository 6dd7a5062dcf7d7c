/*
 * Fills the test-result window's list from the shared test data in STRUC_Test when the form is
 * built. The constructor walks the first CommandSum entries of that data's parallel arrays. It
 * adds one row for each entry whose type is a transmit or receive PDO or SDO. Each row shows the
 * COB-ID, the type name, the index and subindex for SDO entries, and the test verdict, in the
 * designer's column order. The data must be filled before the form is constructed, because the
 * list is read only here.
 */
using System;
using System.Windows.Forms;

namespace PCPM_Tool
{
    public partial class Form2 : Form
    {
        public Form2()
        {

            // InitializeComponent must run first because it creates ResultlistView; the loop below
            // would fail on a null list otherwise.
            InitializeComponent();
            // c indexes every STRUC_Test array and also forms the row key, so keys "folder0",
            // "folder1" and so on are unique and each lookup finds the row just added.
            for (int c = 0; c < STRUC_Test.CommandSum; c++)
            {
                switch(STRUC_Test.CommandType[c])
                {
                    case (byte)STRUC_Test.Type.TxPDO:
                        // The COB-ID is padded to three hex digits, so 0x181 shows as "0x181" and
                        // 5 as "0x005"; c is also passed as the image index.
                        ResultlistView.Items.Add("folder" + c, "0x" + STRUC_Test.COBID[c].ToString("X3"), c);
                        ResultlistView.Items["folder" + c].SubItems.Add("TxPDO");
                        // PDO rows have no index or subindex, so both columns get the text NULL,
                        // which keeps the verdict in the fifth column.
                        ResultlistView.Items["folder" + c].SubItems.Add("NULL");
                        ResultlistView.Items["folder" + c].SubItems.Add("NULL");

                        // 'O' maps to Correct, 'X' to Error, and any other character to None.
                        if (STRUC_Test.TestResult[c] == 'O')
                            ResultlistView.Items["folder" + c].SubItems.Add("Correct");
                        else if (STRUC_Test.TestResult[c] == 'X')
                            ResultlistView.Items["folder" + c].SubItems.Add("Error");
                        else
                            ResultlistView.Items["folder" + c].SubItems.Add("None");
                        break;
                    case (byte)STRUC_Test.Type.RxPDO: 
                        ResultlistView.Items.Add("folder" + c, "0x" + STRUC_Test.COBID[c].ToString("X3"), c);
                        ResultlistView.Items["folder" + c].SubItems.Add("RxPDO");
                        ResultlistView.Items["folder" + c].SubItems.Add("NULL");
                        ResultlistView.Items["folder" + c].SubItems.Add("NULL");

                        if (STRUC_Test.TestResult[c] == 'O')
                            ResultlistView.Items["folder" + c].SubItems.Add("Correct");
                        else if (STRUC_Test.TestResult[c] == 'X')
                            ResultlistView.Items["folder" + c].SubItems.Add("Error");
                        else
                            ResultlistView.Items["folder" + c].SubItems.Add("None");
                        break;

                    case (byte)STRUC_Test.Type.TxSDO:
                        ResultlistView.Items.Add("folder" + c, "0x" + STRUC_Test.COBID[c].ToString("X3"), c);
                        ResultlistView.Items["folder" + c].SubItems.Add("TxSDO");
                        // The index is shown as four hex digits and the subindex as two, so index
                        // 0x1018 with subindex 1 becomes "0x1018" and "0x01".
                        ResultlistView.Items["folder" + c].SubItems.Add("0x" + STRUC_Test.Index[c].ToString("X4"));
                        ResultlistView.Items["folder" + c].SubItems.Add("0x" + STRUC_Test.SubIndex[c].ToString("X2"));

                        if (STRUC_Test.TestResult[c] == 'O')
                            ResultlistView.Items["folder" + c].SubItems.Add("Correct");
                        else if (STRUC_Test.TestResult[c] == 'X')
                            ResultlistView.Items["folder" + c].SubItems.Add("Error");
                        else
                            ResultlistView.Items["folder" + c].SubItems.Add("None");
                        break;
                    case (byte)STRUC_Test.Type.RxSDO:
                        ResultlistView.Items.Add("folder" + c, "0x" + STRUC_Test.COBID[c].ToString("X3"), c);
                        ResultlistView.Items["folder" + c].SubItems.Add("RxSDO");
                        ResultlistView.Items["folder" + c].SubItems.Add("0x" + STRUC_Test.Index[c].ToString("X4"));
                        ResultlistView.Items["folder" + c].SubItems.Add("0x" + STRUC_Test.SubIndex[c].ToString("X2"));

                        if (STRUC_Test.TestResult[c] == 'O')
                            ResultlistView.Items["folder" + c].SubItems.Add("Correct");
                        else if (STRUC_Test.TestResult[c] == 'X')
                            ResultlistView.Items["folder" + c].SubItems.Add("Error");
                        else
                            ResultlistView.Items["folder" + c].SubItems.Add("None");
                        break;
                    // An entry with any other type value gets no row, so the list can hold fewer
                    // rows than CommandSum.
                    default:
                        break;
                }
                
            }

        }
    }
}
