using System;
using System.Windows.Forms;

namespace PCPM_Tool
{
    public partial class EditDevice
    {
        private void InitializeComponent()
        {
        }

        #region Event Handlers
        private void RxP_D2_CBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (RxP_D2_CBox.Focused == false)
                return;

            int[] TmpID = new int[4];
            int[] InputDataType = new int[4];
            int DataControlLenIdx = 2;
            int TmpAIIdx;
            int z = 0;
            int y;
            int EditStartIdx = 3;
            int SelectedStartIdx = 255;
            int TotalDataControlLen = 0;
            int BackupDataControlLen = 0;
            bool SameType = true;
            switch (RxP_D2_CBox.SelectedIndex)
            {
                case 0:
                    SameType = true;
                    BackupDataControlLen = RxPDataControlLen[DataControlLenIdx];
                    RxPDataControlLen[DataControlLenIdx] = 1;
                    TotalDataControlLen = Convert.ToInt16(RxP_Len_CBox.Text);
                    GetTotalDataControlLen(DataControlLenIdx);
                    if (DataControlLenIdx + RxPDataControlLen[DataControlLenIdx] > TotalDataControlLen)
                    {
                        SameType = false;
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        RxP_D2_CBox.SelectedIndex = BackupRxPDataTypeIdx[DataControlLenIdx];
                    }

                    if (SameType == true)
                    {
                        // Change to DataControlLen as non-Blank Type for the first time
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        if (RxPDataControlLen[DataControlLenIdx] == 0)
                        {
                            for (SelectedStartIdx = DataControlLenIdx - EditStartIdx + 1; SelectedStartIdx < DataControlLenIdx; SelectedStartIdx++)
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
                        RxPDataControlLen[DataControlLenIdx] = 1;
                        for (z = 1; z < RxPDataControlLen[DataControlLenIdx]; z++)
                        {
                            TmpAIIdx = CheckOtherDataField(DataControlLenIdx, z);
                            if (TmpAIIdx > 1)
                            {
                                for (y = 0; y < TmpAIIdx; y++)
                                {
                                    TmpID[y] = DataControlLenIdx + z + y;
                                    ResetDataType(TmpID[y]);
                                }

                                z += TmpAIIdx - 1;
                            }
                        }


                        // Set the Current Data Type
                        RxP_D2_CBox.SelectedIndex = 0;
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
                    SameType = true;
                    BackupDataControlLen = RxPDataControlLen[DataControlLenIdx];
                    RxPDataControlLen[DataControlLenIdx] = 2;
                    TotalDataControlLen = Convert.ToInt16(RxP_Len_CBox.Text);
                    GetTotalDataControlLen(DataControlLenIdx);
                    if (DataControlLenIdx + RxPDataControlLen[DataControlLenIdx] > TotalDataControlLen)
                    {
                        SameType = false;
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        RxP_D2_CBox.SelectedIndex = BackupRxPDataTypeIdx[DataControlLenIdx];
                    }

                    if (SameType == true)
                    {
                        // Change to DataControlLen as non-Blank Type for the first time
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        if (RxPDataControlLen[DataControlLenIdx] == 0)
                        {
                            for (SelectedStartIdx = DataControlLenIdx - EditStartIdx + 1; SelectedStartIdx < DataControlLenIdx; SelectedStartIdx++)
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
                            TmpAIIdx = CheckOtherDataField(DataControlLenIdx, z);
                            if (TmpAIIdx > 1)
                            {
                                for (y = 0; y < TmpAIIdx; y++)
                                {
                                    TmpID[y] = DataControlLenIdx + z + y;
                                    ResetDataType(TmpID[y]);
                                }

                                z += TmpAIIdx - 1;
                            }
                        }


                        // Set the Current Data Type
                        RxP_D2_CBox.SelectedIndex = 1;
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
                    SameType = true;
                    BackupDataControlLen = RxPDataControlLen[DataControlLenIdx];
                    RxPDataControlLen[DataControlLenIdx] = 2;
                    TotalDataControlLen = Convert.ToInt16(RxP_Len_CBox.Text);
                    GetTotalDataControlLen(DataControlLenIdx);
                    if (DataControlLenIdx + RxPDataControlLen[DataControlLenIdx] > TotalDataControlLen)
                    {
                        SameType = false;
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        RxP_D2_CBox.SelectedIndex = BackupRxPDataTypeIdx[DataControlLenIdx];
                    }

                    if (SameType == true)
                    {
                        // Change to DataControlLen as non-Blank Type for the first time
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        if (RxPDataControlLen[DataControlLenIdx] == 0)
                        {
                            for (SelectedStartIdx = DataControlLenIdx - EditStartIdx + 1; SelectedStartIdx < DataControlLenIdx; SelectedStartIdx++)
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
                            TmpAIIdx = CheckOtherDataField(DataControlLenIdx, z);
                            if (TmpAIIdx > 1)
                            {
                                for (y = 0; y < TmpAIIdx; y++)
                                {
                                    TmpID[y] = DataControlLenIdx + z + y;
                                    ResetDataType(TmpID[y]);
                                }

                                z += TmpAIIdx - 1;
                            }
                        }


                        // Set the Current Data Type
                        RxP_D2_CBox.SelectedIndex = 2;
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
                    SameType = true;
                    BackupDataControlLen = RxPDataControlLen[DataControlLenIdx];
                    RxPDataControlLen[DataControlLenIdx] = 4;
                    TotalDataControlLen = Convert.ToInt16(RxP_Len_CBox.Text);
                    GetTotalDataControlLen(DataControlLenIdx);
                    if (DataControlLenIdx + RxPDataControlLen[DataControlLenIdx] > TotalDataControlLen)
                    {
                        SameType = false;
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        RxP_D2_CBox.SelectedIndex = BackupRxPDataTypeIdx[DataControlLenIdx];
                    }

                    if (SameType == true)
                    {
                        // Change to DataControlLen as non-Blank Type for the first time
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        if (RxPDataControlLen[DataControlLenIdx] == 0)
                        {
                            for (SelectedStartIdx = DataControlLenIdx - EditStartIdx + 1; SelectedStartIdx < DataControlLenIdx; SelectedStartIdx++)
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
                            TmpAIIdx = CheckOtherDataField(DataControlLenIdx, z);
                            if (TmpAIIdx > 1)
                            {
                                for (y = 0; y < TmpAIIdx; y++)
                                {
                                    TmpID[y] = DataControlLenIdx + z + y;
                                    ResetDataType(TmpID[y]);
                                }

                                z += TmpAIIdx - 1;
                            }
                        }


                        // Set the Current Data Type
                        RxP_D2_CBox.SelectedIndex = 3;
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
                    SameType = true;
                    BackupDataControlLen = RxPDataControlLen[DataControlLenIdx];
                    RxPDataControlLen[DataControlLenIdx] = 4;
                    TotalDataControlLen = Convert.ToInt16(RxP_Len_CBox.Text);
                    GetTotalDataControlLen(DataControlLenIdx);
                    if (DataControlLenIdx + RxPDataControlLen[DataControlLenIdx] > TotalDataControlLen)
                    {
                        SameType = false;
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        RxP_D2_CBox.SelectedIndex = BackupRxPDataTypeIdx[DataControlLenIdx];
                    }

                    if (SameType == true)
                    {
                        // Change to DataControlLen as non-Blank Type for the first time
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        if (RxPDataControlLen[DataControlLenIdx] == 0)
                        {
                            for (SelectedStartIdx = DataControlLenIdx - EditStartIdx + 1; SelectedStartIdx < DataControlLenIdx; SelectedStartIdx++)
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
                            TmpAIIdx = CheckOtherDataField(DataControlLenIdx, z);
                            if (TmpAIIdx > 1)
                            {
                                for (y = 0; y < TmpAIIdx; y++)
                                {
                                    TmpID[y] = DataControlLenIdx + z + y;
                                    ResetDataType(TmpID[y]);
                                }

                                z += TmpAIIdx - 1;
                            }
                        }


                        // Set the Current Data Type
                        RxP_D2_CBox.SelectedIndex = 4;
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
                    SameType = true;
                    BackupDataControlLen = RxPDataControlLen[DataControlLenIdx];
                    RxPDataControlLen[DataControlLenIdx] = 4;
                    TotalDataControlLen = Convert.ToInt16(RxP_Len_CBox.Text);
                    GetTotalDataControlLen(DataControlLenIdx);
                    if (DataControlLenIdx + RxPDataControlLen[DataControlLenIdx] > TotalDataControlLen)
                    {
                        SameType = false;
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        RxP_D2_CBox.SelectedIndex = BackupRxPDataTypeIdx[DataControlLenIdx];
                    }

                    if (SameType == true)
                    {
                        // Change to DataControlLen as non-Blank Type for the first time
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        if (RxPDataControlLen[DataControlLenIdx] == 0)
                        {
                            for (SelectedStartIdx = DataControlLenIdx - EditStartIdx + 1; SelectedStartIdx < DataControlLenIdx; SelectedStartIdx++)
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
                            TmpAIIdx = CheckOtherDataField(DataControlLenIdx, z);
                            if (TmpAIIdx > 1)
                            {
                                for (y = 0; y < TmpAIIdx; y++)
                                {
                                    TmpID[y] = DataControlLenIdx + z + y;
                                    ResetDataType(TmpID[y]);
                                }

                                z += TmpAIIdx - 1;
                            }
                        }


                        // Set the Current Data Type
                        RxP_D2_CBox.SelectedIndex = 5;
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
                    SameType = true;
                    BackupDataControlLen = RxPDataControlLen[DataControlLenIdx];
                    RxPDataControlLen[DataControlLenIdx] = 4;
                    TotalDataControlLen = Convert.ToInt16(RxP_Len_CBox.Text);
                    GetTotalDataControlLen(DataControlLenIdx);
                    if (DataControlLenIdx + RxPDataControlLen[DataControlLenIdx] > TotalDataControlLen)
                    {
                        SameType = false;
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        RxP_D2_CBox.SelectedIndex = BackupRxPDataTypeIdx[DataControlLenIdx];
                    }

                    if (SameType == true)
                    {
                        // Change to DataControlLen as non-Blank Type for the first time
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        if (RxPDataControlLen[DataControlLenIdx] == 0)
                        {
                            for (SelectedStartIdx = DataControlLenIdx - EditStartIdx + 1; SelectedStartIdx < DataControlLenIdx; SelectedStartIdx++)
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
                            TmpAIIdx = CheckOtherDataField(DataControlLenIdx, z);
                            if (TmpAIIdx > 1)
                            {
                                for (y = 0; y < TmpAIIdx; y++)
                                {
                                    TmpID[y] = DataControlLenIdx + z + y;
                                    ResetDataType(TmpID[y]);
                                }

                                z += TmpAIIdx - 1;
                            }
                        }


                        // Set the Current Data Type
                        RxP_D2_CBox.SelectedIndex = 6;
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

                    BackupDataTypeIndex();
                    break;
            }
        }

        private void RxP_D3_CBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (RxP_D3_CBox.Focused == false)
                return;

            int[] TmpID = new int[4];
            int[] InputDataType = new int[4];
            int DataControlLenIdx = 3;
            int TmpAIIdx;
            int z = 0;
            int y;
            int EditStartIdx = 4;
            int SelectedStartIdx = 255;
            int TotalDataControlLen = 0;
            int BackupDataControlLen = 0;
            bool SameType = true;
            switch (RxP_D3_CBox.SelectedIndex)
            {
                case 0:
                    SameType = true;
                    BackupDataControlLen = RxPDataControlLen[DataControlLenIdx];
                    RxPDataControlLen[DataControlLenIdx] = 1;
                    TotalDataControlLen = Convert.ToInt16(RxP_Len_CBox.Text);
                    GetTotalDataControlLen(DataControlLenIdx);
                    if (DataControlLenIdx + RxPDataControlLen[DataControlLenIdx] > TotalDataControlLen)
                    {
                        SameType = false;
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        RxP_D3_CBox.SelectedIndex = BackupRxPDataTypeIdx[DataControlLenIdx];
                    }

                    if (SameType == true)
                    {
                        // Change to DataControlLen as non-Blank Type for the first time
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        if (RxPDataControlLen[DataControlLenIdx] == 0)
                        {
                            for (SelectedStartIdx = DataControlLenIdx - EditStartIdx + 1; SelectedStartIdx < DataControlLenIdx; SelectedStartIdx++)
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
                        RxPDataControlLen[DataControlLenIdx] = 1;
                        for (z = 1; z < RxPDataControlLen[DataControlLenIdx]; z++)
                        {
                            TmpAIIdx = CheckOtherDataField(DataControlLenIdx, z);
                            if (TmpAIIdx > 1)
                            {
                                for (y = 0; y < TmpAIIdx; y++)
                                {
                                    TmpID[y] = DataControlLenIdx + z + y;
                                    ResetDataType(TmpID[y]);
                                }

                                z += TmpAIIdx - 1;
                            }
                        }


                        // Set the Current Data Type
                        RxP_D3_CBox.SelectedIndex = 0;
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
                    SameType = true;
                    BackupDataControlLen = RxPDataControlLen[DataControlLenIdx];
                    RxPDataControlLen[DataControlLenIdx] = 2;
                    TotalDataControlLen = Convert.ToInt16(RxP_Len_CBox.Text);
                    GetTotalDataControlLen(DataControlLenIdx);
                    if (DataControlLenIdx + RxPDataControlLen[DataControlLenIdx] > TotalDataControlLen)
                    {
                        SameType = false;
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        RxP_D3_CBox.SelectedIndex = BackupRxPDataTypeIdx[DataControlLenIdx];
                    }

                    if (SameType == true)
                    {
                        // Change to DataControlLen as non-Blank Type for the first time
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        if (RxPDataControlLen[DataControlLenIdx] == 0)
                        {
                            for (SelectedStartIdx = DataControlLenIdx - EditStartIdx + 1; SelectedStartIdx < DataControlLenIdx; SelectedStartIdx++)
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
                            TmpAIIdx = CheckOtherDataField(DataControlLenIdx, z);
                            if (TmpAIIdx > 1)
                            {
                                for (y = 0; y < TmpAIIdx; y++)
                                {
                                    TmpID[y] = DataControlLenIdx + z + y;
                                    ResetDataType(TmpID[y]);
                                }

                                z += TmpAIIdx - 1;
                            }
                        }


                        // Set the Current Data Type
                        RxP_D3_CBox.SelectedIndex = 1;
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
                    SameType = true;
                    BackupDataControlLen = RxPDataControlLen[DataControlLenIdx];
                    RxPDataControlLen[DataControlLenIdx] = 2;
                    TotalDataControlLen = Convert.ToInt16(RxP_Len_CBox.Text);
                    GetTotalDataControlLen(DataControlLenIdx);
                    if (DataControlLenIdx + RxPDataControlLen[DataControlLenIdx] > TotalDataControlLen)
                    {
                        SameType = false;
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        RxP_D3_CBox.SelectedIndex = BackupRxPDataTypeIdx[DataControlLenIdx];
                    }

                    if (SameType == true)
                    {
                        // Change to DataControlLen as non-Blank Type for the first time
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        if (RxPDataControlLen[DataControlLenIdx] == 0)
                        {
                            for (SelectedStartIdx = DataControlLenIdx - EditStartIdx + 1; SelectedStartIdx < DataControlLenIdx; SelectedStartIdx++)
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
                            TmpAIIdx = CheckOtherDataField(DataControlLenIdx, z);
                            if (TmpAIIdx > 1)
                            {
                                for (y = 0; y < TmpAIIdx; y++)
                                {
                                    TmpID[y] = DataControlLenIdx + z + y;
                                    ResetDataType(TmpID[y]);
                                }

                                z += TmpAIIdx - 1;
                            }
                        }


                        // Set the Current Data Type
                        RxP_D3_CBox.SelectedIndex = 2;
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
                    SameType = true;
                    BackupDataControlLen = RxPDataControlLen[DataControlLenIdx];
                    RxPDataControlLen[DataControlLenIdx] = 4;
                    TotalDataControlLen = Convert.ToInt16(RxP_Len_CBox.Text);
                    GetTotalDataControlLen(DataControlLenIdx);
                    if (DataControlLenIdx + RxPDataControlLen[DataControlLenIdx] > TotalDataControlLen)
                    {
                        SameType = false;
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        RxP_D3_CBox.SelectedIndex = BackupRxPDataTypeIdx[DataControlLenIdx];
                    }

                    if (SameType == true)
                    {
                        // Change to DataControlLen as non-Blank Type for the first time
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        if (RxPDataControlLen[DataControlLenIdx] == 0)
                        {
                            for (SelectedStartIdx = DataControlLenIdx - EditStartIdx + 1; SelectedStartIdx < DataControlLenIdx; SelectedStartIdx++)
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
                            TmpAIIdx = CheckOtherDataField(DataControlLenIdx, z);
                            if (TmpAIIdx > 1)
                            {
                                for (y = 0; y < TmpAIIdx; y++)
                                {
                                    TmpID[y] = DataControlLenIdx + z + y;
                                    ResetDataType(TmpID[y]);
                                }

                                z += TmpAIIdx - 1;
                            }
                        }


                        // Set the Current Data Type
                        RxP_D3_CBox.SelectedIndex = 3;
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
                    SameType = true;
                    BackupDataControlLen = RxPDataControlLen[DataControlLenIdx];
                    RxPDataControlLen[DataControlLenIdx] = 4;
                    TotalDataControlLen = Convert.ToInt16(RxP_Len_CBox.Text);
                    GetTotalDataControlLen(DataControlLenIdx);
                    if (DataControlLenIdx + RxPDataControlLen[DataControlLenIdx] > TotalDataControlLen)
                    {
                        SameType = false;
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        RxP_D3_CBox.SelectedIndex = BackupRxPDataTypeIdx[DataControlLenIdx];
                    }

                    if (SameType == true)
                    {
                        // Change to DataControlLen as non-Blank Type for the first time
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        if (RxPDataControlLen[DataControlLenIdx] == 0)
                        {
                            for (SelectedStartIdx = DataControlLenIdx - EditStartIdx + 1; SelectedStartIdx < DataControlLenIdx; SelectedStartIdx++)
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
                            TmpAIIdx = CheckOtherDataField(DataControlLenIdx, z);
                            if (TmpAIIdx > 1)
                            {
                                for (y = 0; y < TmpAIIdx; y++)
                                {
                                    TmpID[y] = DataControlLenIdx + z + y;
                                    ResetDataType(TmpID[y]);
                                }

                                z += TmpAIIdx - 1;
                            }
                        }


                        // Set the Current Data Type
                        RxP_D3_CBox.SelectedIndex = 4;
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
                    SameType = true;
                    BackupDataControlLen = RxPDataControlLen[DataControlLenIdx];
                    RxPDataControlLen[DataControlLenIdx] = 4;
                    TotalDataControlLen = Convert.ToInt16(RxP_Len_CBox.Text);
                    GetTotalDataControlLen(DataControlLenIdx);
                    if (DataControlLenIdx + RxPDataControlLen[DataControlLenIdx] > TotalDataControlLen)
                    {
                        SameType = false;
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        RxP_D3_CBox.SelectedIndex = BackupRxPDataTypeIdx[DataControlLenIdx];
                    }

                    if (SameType == true)
                    {
                        // Change to DataControlLen as non-Blank Type for the first time
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        if (RxPDataControlLen[DataControlLenIdx] == 0)
                        {
                            for (SelectedStartIdx = DataControlLenIdx - EditStartIdx + 1; SelectedStartIdx < DataControlLenIdx; SelectedStartIdx++)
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
                            TmpAIIdx = CheckOtherDataField(DataControlLenIdx, z);
                            if (TmpAIIdx > 1)
                            {
                                for (y = 0; y < TmpAIIdx; y++)
                                {
                                    TmpID[y] = DataControlLenIdx + z + y;
                                    ResetDataType(TmpID[y]);
                                }

                                z += TmpAIIdx - 1;
                            }
                        }


                        // Set the Current Data Type
                        RxP_D3_CBox.SelectedIndex = 5;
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
                    SameType = true;
                    BackupDataControlLen = RxPDataControlLen[DataControlLenIdx];
                    RxPDataControlLen[DataControlLenIdx] = 4;
                    TotalDataControlLen = Convert.ToInt16(RxP_Len_CBox.Text);
                    GetTotalDataControlLen(DataControlLenIdx);
                    if (DataControlLenIdx + RxPDataControlLen[DataControlLenIdx] > TotalDataControlLen)
                    {
                        SameType = false;
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        RxP_D3_CBox.SelectedIndex = BackupRxPDataTypeIdx[DataControlLenIdx];
                    }

                    if (SameType == true)
                    {
                        // Change to DataControlLen as non-Blank Type for the first time
                        RxPDataControlLen[DataControlLenIdx] = BackupDataControlLen;
                        if (RxPDataControlLen[DataControlLenIdx] == 0)
                        {
                            for (SelectedStartIdx = DataControlLenIdx - EditStartIdx + 1; SelectedStartIdx < DataControlLenIdx; SelectedStartIdx++)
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
                            TmpAIIdx = CheckOtherDataField(DataControlLenIdx, z);
                            if (TmpAIIdx > 1)
                            {
                                for (y = 0; y < TmpAIIdx; y++)
                                {
                                    TmpID[y] = DataControlLenIdx + z + y;
                                    ResetDataType(TmpID[y]);
                                }

                                z += TmpAIIdx - 1;
                            }
                        }


                        // Set the Current Data Type
                        RxP_D3_CBox.SelectedIndex = 6;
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

                    BackupDataTypeIndex();
                    break;
            }
        }
        #endregion
    }
}
