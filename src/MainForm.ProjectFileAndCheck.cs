/*
 * Saves the slave-device configuration to a project .ini file, loads it back, and checks the
 * module configuration before editing ends. Saving packs the shared SLAVE and module settings into
 * six byte frames: common settings, per-device records, TxPDO, RxPDO, TxSDO and RxSDO. Each frame
 * starts with the same seven fixed bytes, ends with an XOR checksum, and is written as a
 * comma-separated decimal string under its own ini key. Loading splits those strings, reads from
 * index 7 in the same record order, and refills SLAVE, module and the used input/output lengths,
 * so the two handlers must keep identical layouts.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;

namespace PCPM_Tool
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		#region "Project file, check configuration"

        /// <summary>
        /// Builds all six frames from the current settings before asking for a file name. If the
        /// dialog is cancelled, nothing is written, but the SendData arrays and sData lists already
        /// hold the new frames.
        /// </summary>
        private void SPFToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            //儲存成Project file(.ini)：讓使用者以後可以重新載入相同設定，以縮短設定時間。

            Int32 i = 0;//index
            // Reused as a length or as a loop bound in each part, so it is reassigned before every
            // use.
            Int32 j = 0;
            // Running XOR of every byte that comes before a part's checksum slot; it is reset to 0
            // at the start of each part.
            byte sum = 0;//check sum
            string strPartA = "";
            string strPartB = "";
            string strPartC = "";
            string strPartD = "";
            string strPartE = "";
            string strPartF = "";

            //PartA
            sum = 0;
            // Every part opens with the same seven fixed bytes. The load handler skips them by
            // starting each part at index 7, so there must stay exactly seven.
            SendData_PartA[0] = 0x37;//固定不變
            SendData_PartA[1] = 0x35;//固定不變
            SendData_PartA[2] = 0x35;//固定不變
            SendData_PartA[3] = 0x33;//固定不變
            SendData_PartA[4] = 0x43;//固定不變
            SendData_PartA[5] = 0x50;//固定不變
            SendData_PartA[6] = 0x4D;//固定不變
            // Offsets 7 to 11 hold the common settings, and the load handler reads exactly these
            // five indexes back.
            SendData_PartA[7] = SLAVE.CommonParas.device_Cnt;
            // Stores an index rather than the baud value itself; loading converts it back with
            // GetCANopenBaud.
            SendData_PartA[8] = GetCANopenBaudIndex();
            SendData_PartA[9] = SLAVE.CommonParas.Timeoutval;
            SendData_PartA[10] = SLAVE.CommonParas.BootUpDelayval;
            SendData_PartA[11] = module.IOSafeMode;
            // XOR over bytes 0 to 11 gives the checksum stored at offset 12. For example, bytes
            // 0x01 and 0x03 XOR to 0x02.
            for (i = 0; i <= 11; i++)
            {
                sum = (byte)(sum ^ SendData_PartA[i]);
            }
            SendData_PartA[12] = sum;
            // Part A has no length prefix, so every element of SendData_PartA is written out,
            // whatever the array's size.
            sData_PartA = new ArrayList(SendData_PartA);
            j = sData_PartA.Count;
            for (Int32 n = 0; n < j; n++)
            {
                // Puts a comma between values but not after the last one, giving text such as
                // 1,2,3.
                if (n < j - 1)
                {
                    strPartA = strPartA + Convert.ToByte(sData_PartA[n]).ToString() + ",";
                }
                else
                {
                    strPartA = strPartA + Convert.ToByte(sData_PartA[n]).ToString();
                }
            }

            //PartB
            sum = 0;
            SendData_PartB[0] = 0x37;//固定不變
            SendData_PartB[1] = 0x35;//固定不變
            SendData_PartB[2] = 0x35;//固定不變
            SendData_PartB[3] = 0x33;//固定不變
            SendData_PartB[4] = 0x43;//固定不變
            SendData_PartB[5] = 0x50;//固定不變
            SendData_PartB[6] = 0x4D;//固定不變
            // Writes one 8-byte record per device, starting at offset 7. With 3 devices the
            // records start at offsets 7, 15 and 23, and the loop ends with i = 31, which is where
            // the checksum goes. i steps as a byte, so the device count must keep the offsets below
            // 256.
            for (i = 7; i <= (SLAVE.CommonParas.device_Cnt - 1) * 8 + 7; i = (byte)(i + 8))
            {
                // (i - 7) / 8 maps the record offset back to its device number; offset 15 gives
                // device 1.
                SendData_PartB[i] = SLAVE.DevNum[(i - 7) / 8].Node;
                SendData_PartB[i + 1] = SLAVE.DevNum[(i - 7) / 8].Heart_Guard;
                // GuardTime is stored high byte first: 1000 (0x03E8) becomes 3 then 232, and
                // loading rebuilds it as (3 << 8) + 232.
                SendData_PartB[i + 2] = (byte)((SLAVE.DevNum[(i - 7) / 8].GuardTime & 0xFF00) >> 8);
                SendData_PartB[i + 3] = (byte)(SLAVE.DevNum[(i - 7) / 8].GuardTime & 0xFF);
                SendData_PartB[i + 4] = SLAVE.DevNum[(i - 7) / 8].TxPDO_Cnt;
                SendData_PartB[i + 5] = SLAVE.DevNum[(i - 7) / 8].RxPDO_Cnt;
                SendData_PartB[i + 6] = SLAVE.DevNum[(i - 7) / 8].TxSDO_Cnt;
                SendData_PartB[i + 7] = SLAVE.DevNum[(i - 7) / 8].RxSDO_Cnt;
            }
            //+1固定不變(sum)
            for (j = 0; j < SLAVE.CommonParas.device_Cnt * 8 + 7; j++)
            {
                // Covers the header and all device records, device_Cnt * 8 + 7 bytes, and stops
                // just before the checksum slot.
                sum = (byte)(sum ^ SendData_PartB[j]);
            }
            // After the record loop, i equals device_Cnt * 8 + 7, the first byte past the last
            // record, so the checksum lands there. With no devices the loop never runs and the
            // checksum goes at offset 7.
            SendData_PartB[i] = sum;
            sData_PartB.Clear();
            // Element 0 holds the frame length including the checksum, and the frame bytes follow
            // from element 1. The string loop uses this length, so only the used part of the
            // buffer is written.
            sData_PartB.Add(SLAVE.CommonParas.device_Cnt * 8 + 7 + 1);
            sData_PartB.AddRange(SendData_PartB);
            j = Convert.ToInt16(sData_PartB[0]);
            for (Int32 n = 0; n < j; n++)
            {
                if (n < j - 1)
                {
                    // n + 1 skips the length prefix in element 0.
                    strPartB = strPartB + Convert.ToByte(sData_PartB[n + 1]).ToString() + ",";
                }
                else
                {
                    strPartB = strPartB + Convert.ToByte(sData_PartB[n + 1]).ToString();
                }
            }

            //PartC
            sum = 0;
            SendData_PartC[0] = 0x37;//固定不變
            SendData_PartC[1] = 0x35;//固定不變
            SendData_PartC[2] = 0x35;//固定不變
            SendData_PartC[3] = 0x33;//固定不變
            SendData_PartC[4] = 0x43;//固定不變
            SendData_PartC[5] = 0x50;//固定不變
            SendData_PartC[6] = 0x4D;//固定不變
            // i is the offset of the current record past the seven header bytes; each TxPDO record
            // takes 10 bytes.
            i = 0;
            for (byte k = 0; k <= SLAVE.CommonParas.device_Cnt - 1; k = (byte)(k + 1))
            {
                // Devices without TxPDOs add nothing, so the records of all devices lie back to
                // back in device order.
                if (SLAVE.DevNum[k].TxPDO_Cnt != 0)
                {
                    for (byte l = 0; l <= SLAVE.DevNum[k].TxPDO_Cnt - 1; l = (byte)(l + 1))//有幾個TxPDO 會有幾行設定
                    {
                        // A device's first record goes at the current i, and each later one moves
                        // i by 10 first; the step after the inner loop then moves past the last
                        // record. Device 0 with two TxPDOs and device 1 with one gives records at
                        // offsets 7, 17 and 27 and leaves i at 30.
                        if (l != 0)
                        {
                            i = i + 10;
                        }
                        SendData_PartC[i + 7] = SLAVE.DevNum[k].TxPDO[l].Node;
                        // COBID is split high byte first, so 0x181 is stored as 1 then 129.
                        SendData_PartC[i + 8] = (byte)((SLAVE.DevNum[k].TxPDO[l].COBID & 0xFF00) >> 8);
                        SendData_PartC[i + 9] = (byte)(SLAVE.DevNum[k].TxPDO[l].COBID & 0xFF);
                        SendData_PartC[i + 10] = SLAVE.DevNum[k].TxPDO[l].DLen;
                        SendData_PartC[i + 11] = SLAVE.DevNum[k].TxPDO[l].Cyc_Rtr;
                        // Eight 4-bit data types are packed two per byte, with the odd index in
                        // the high nibble. Types 3 and 5 at indexes 0 and 1 give 0x53 (83). Each
                        // type must fit in 4 bits, or it merges into its neighbour's nibble.
                        SendData_PartC[i + 12] = (byte)((SLAVE.DevNum[k].TxPDO[l].Datatype[1] << 4) | (SLAVE.DevNum[k].TxPDO[l].Datatype[0]));
                        SendData_PartC[i + 13] = (byte)((SLAVE.DevNum[k].TxPDO[l].Datatype[3] << 4) | (SLAVE.DevNum[k].TxPDO[l].Datatype[2]));
                        SendData_PartC[i + 14] = (byte)((SLAVE.DevNum[k].TxPDO[l].Datatype[5] << 4) | (SLAVE.DevNum[k].TxPDO[l].Datatype[4]));
                        SendData_PartC[i + 15] = (byte)((SLAVE.DevNum[k].TxPDO[l].Datatype[7] << 4) | (SLAVE.DevNum[k].TxPDO[l].Datatype[6]));
                        SendData_PartC[i + 16] = SLAVE.DevNum[k].TxPDO[l].DataStartAddr;
                    }
                    i = i + 10;
                }
            }
            // Continuing the example above, i = 30 gives a checksum over bytes 0 to 36, stored at
            // offset 37, with a length prefix of 38.
            for (j = 0; j < i + 7; j++)
            {
                sum = (byte)(sum ^ SendData_PartC[j]);
            }
            SendData_PartC[i + 7] = sum;
            sData_PartC.Clear();
            // Length prefix: header, records and checksum. The string loop below writes exactly
            // this many bytes.
            sData_PartC.Add(i + 7 + 1);
            sData_PartC.AddRange(SendData_PartC);
            j = Convert.ToInt16(sData_PartC[0]);
            for (Int32 n = 0; n < j; n++)
            {
                if (n < j - 1)
                {
                    strPartC = strPartC + Convert.ToByte(sData_PartC[n + 1]).ToString() + ",";
                }
                else
                {
                    strPartC = strPartC + Convert.ToByte(sData_PartC[n + 1]).ToString();
                }
            }

            //PartD
            sum = 0;
            SendData_PartD[0] = 0x37;//固定不變
            SendData_PartD[1] = 0x35;//固定不變
            SendData_PartD[2] = 0x35;//固定不變
            SendData_PartD[3] = 0x33;//固定不變
            SendData_PartD[4] = 0x43;//固定不變
            SendData_PartD[5] = 0x50;//固定不變
            SendData_PartD[6] = 0x4D;//固定不變
            i = 0;
            for (byte k = 0; k <= SLAVE.CommonParas.device_Cnt - 1; k = (byte)(k + 1))
            {
                // Same 10-byte record layout and offset stepping as the TxPDO part, built from
                // each device's RxPDO list.
                if (SLAVE.DevNum[k].RxPDO_Cnt != 0)
                {
                    for (byte l = 0; l <= SLAVE.DevNum[k].RxPDO_Cnt - 1; l = (byte)(l + 1))//有幾個RxPDO 會有幾行設定
                    {
                        if (l != 0)
                        {
                            i = i + 10;
                        }
                        SendData_PartD[i + 7] = SLAVE.DevNum[k].RxPDO[l].Node;
                        SendData_PartD[i + 8] = (byte)((SLAVE.DevNum[k].RxPDO[l].COBID & 0xFF00) >> 8);
                        SendData_PartD[i + 9] = (byte)(SLAVE.DevNum[k].RxPDO[l].COBID & 0xFF);
                        SendData_PartD[i + 10] = SLAVE.DevNum[k].RxPDO[l].DLen;
                        SendData_PartD[i + 11] = SLAVE.DevNum[k].RxPDO[l].Cyc_Rtr;
                        SendData_PartD[i + 12] = (byte)((SLAVE.DevNum[k].RxPDO[l].Datatype[1] << 4) | (SLAVE.DevNum[k].RxPDO[l].Datatype[0]));
                        SendData_PartD[i + 13] = (byte)((SLAVE.DevNum[k].RxPDO[l].Datatype[3] << 4) | (SLAVE.DevNum[k].RxPDO[l].Datatype[2]));
                        SendData_PartD[i + 14] = (byte)((SLAVE.DevNum[k].RxPDO[l].Datatype[5] << 4) | (SLAVE.DevNum[k].RxPDO[l].Datatype[4]));
                        SendData_PartD[i + 15] = (byte)((SLAVE.DevNum[k].RxPDO[l].Datatype[7] << 4) | (SLAVE.DevNum[k].RxPDO[l].Datatype[6]));
                        SendData_PartD[i + 16] = SLAVE.DevNum[k].RxPDO[l].DataStartAddr;
                    }
                    i = i + 10;
                }
            }
            // XOR over the header and all RxPDO records; with no RxPDOs at all, only the seven
            // header bytes count.
            for (j = 0; j < i + 7; j++)
            {
                sum = (byte)(sum ^ SendData_PartD[j]);
            }
            // The checksum sits right after the last record, at offset i + 7.
            SendData_PartD[i + 7] = sum;
            sData_PartD.Clear();
            sData_PartD.Add(i + 7 + 1);
            sData_PartD.AddRange(SendData_PartD);
            j = Convert.ToInt16(sData_PartD[0]);
            for (Int32 n = 0; n < j; n++)
            {
                if (n < j - 1)
                {
                    strPartD = strPartD + Convert.ToByte(sData_PartD[n + 1]).ToString() + ",";
                }
                else
                {
                    strPartD = strPartD + Convert.ToByte(sData_PartD[n + 1]).ToString();
                }
            }

            //PartE
            sum = 0;
            SendData_PartE[0] = 0x37;//固定不變
            SendData_PartE[1] = 0x35;//固定不變
            SendData_PartE[2] = 0x35;//固定不變
            SendData_PartE[3] = 0x33;//固定不變
            SendData_PartE[4] = 0x43;//固定不變
            SendData_PartE[5] = 0x50;//固定不變
            SendData_PartE[6] = 0x4D;//固定不變
            // SDO records are 7 bytes each, so i moves in steps of 7 in this part.
            i = 0;
            for (byte k = 0; k <= SLAVE.CommonParas.device_Cnt - 1; k = (byte)(k + 1))
            {
                if (SLAVE.DevNum[k].TxSDO_Cnt != 0)
                {
                    for (byte l = 0; l <= SLAVE.DevNum[k].TxSDO_Cnt - 1; l = (byte)(l + 1))//有幾個TxSDO 會有幾行設定
                    {
                        if (l != 0)
                        {
                            i = i + 7;
                        }
                        SendData_PartE[i + 7] = SLAVE.DevNum[k].TxSDO[l].Node;
                        // Index is stored high byte first, like COBID. Datatype here is one whole
                        // byte, not packed nibbles.
                        SendData_PartE[i + 8] = (byte)((SLAVE.DevNum[k].TxSDO[l].Index & 0xFF00) >> 8);
                        SendData_PartE[i + 9] = (byte)(SLAVE.DevNum[k].TxSDO[l].Index & 0xFF);
                        SendData_PartE[i + 10] = SLAVE.DevNum[k].TxSDO[l].SubIndex;
                        SendData_PartE[i + 11] = SLAVE.DevNum[k].TxSDO[l].DLen;
                        SendData_PartE[i + 12] = SLAVE.DevNum[k].TxSDO[l].Datatype;
                        SendData_PartE[i + 13] = SLAVE.DevNum[k].TxSDO[l].DataStartAddr;
                    }
                    i = i + 7;
                }
            }
            for (j = 0; j < i + 7; j++)
            {
                sum = (byte)(sum ^ SendData_PartE[j]);
            }
            // The checksum goes at i + 7, so for example two TxSDO records (i = 14) put it at
            // offset 21, with a length prefix of 22.
            SendData_PartE[i + 7] = sum;
            sData_PartE.Clear();
            sData_PartE.Add(i + 7 + 1);
            sData_PartE.AddRange(SendData_PartE);
            j = Convert.ToInt16(sData_PartE[0]);
            for (Int32 n = 0; n < j; n++)
            {
                if (n < j - 1)
                {
                    strPartE = strPartE + Convert.ToByte(sData_PartE[n + 1]).ToString() + ",";
                }
                else
                {
                    strPartE = strPartE + Convert.ToByte(sData_PartE[n + 1]).ToString();
                }
            }

            //PartF
            sum = 0;
            SendData_PartF[0] = 0x37;//固定不變
            SendData_PartF[1] = 0x35;//固定不變
            SendData_PartF[2] = 0x35;//固定不變
            SendData_PartF[3] = 0x33;//固定不變
            SendData_PartF[4] = 0x43;//固定不變
            SendData_PartF[5] = 0x50;//固定不變
            SendData_PartF[6] = 0x4D;//固定不變
            // Same 7-byte record layout and stepping as the TxSDO part, built from each device's
            // RxSDO list.
            i = 0;
            for (byte k = 0; k <= SLAVE.CommonParas.device_Cnt - 1; k = (byte)(k + 1))
            {
                if (SLAVE.DevNum[k].RxSDO_Cnt != 0)
                {
                    for (byte l = 0; l <= SLAVE.DevNum[k].RxSDO_Cnt - 1; l = (byte)(l + 1))//有幾個RxSDO 會有幾行設定
                    {
                        if (l != 0)
                        {
                            i = i + 7;
                        }
                        SendData_PartF[i + 7] = SLAVE.DevNum[k].RxSDO[l].Node;
                        SendData_PartF[i + 8] = (byte)((SLAVE.DevNum[k].RxSDO[l].Index & 0xFF00) >> 8);
                        SendData_PartF[i + 9] = (byte)(SLAVE.DevNum[k].RxSDO[l].Index & 0xFF);
                        SendData_PartF[i + 10] = SLAVE.DevNum[k].RxSDO[l].SubIndex;
                        SendData_PartF[i + 11] = SLAVE.DevNum[k].RxSDO[l].DLen;
                        SendData_PartF[i + 12] = SLAVE.DevNum[k].RxSDO[l].Datatype;
                        SendData_PartF[i + 13] = SLAVE.DevNum[k].RxSDO[l].DataStartAddr;
                    }
                    i = i + 7;
                }
            }
            for (j = 0; j < i + 7; j++)
            {
                sum = (byte)(sum ^ SendData_PartF[j]);
            }
            // The checksum follows the last RxSDO record, and the length prefix below counts it.
            SendData_PartF[i + 7] = sum;
            sData_PartF.Clear();
            sData_PartF.Add(i + 7 + 1);
            sData_PartF.AddRange(SendData_PartF);
            j = Convert.ToInt16(sData_PartF[0]);
            for (Int32 n = 0; n < j; n++)
            {
                if (n < j - 1)
                {
                    strPartF = strPartF + Convert.ToByte(sData_PartF[n + 1]).ToString() + ",";
                }
                else
                {
                    strPartF = strPartF + Convert.ToByte(sData_PartF[n + 1]).ToString();
                }
            }

            // Proposes "Setting" with an .ini extension; the filter also allows any file type.
            saveFileDialog1.FileName = "Setting";
            saveFileDialog1.DefaultExt = "ini";
            saveFileDialog1.Filter = "ini files (*.ini)|*.ini|All files (*.*)|*.*";
            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // DeviceInfo holds the common and per-device parts, and each PDO and SDO part gets
                // its own section. The load handler reads the same section and key names, so
                // renaming one side breaks loading.
                Ini.IniFile ini = new Ini.IniFile(saveFileDialog1.FileName);
                ini.IniWriteValue("DeviceInfo", "PartA", strPartA);
                ini.IniWriteValue("DeviceInfo", "PartB", strPartB);
                ini.IniWriteValue("TxPDO", "PartC", strPartC);
                ini.IniWriteValue("RxPDO", "PartD", strPartD);
                ini.IniWriteValue("TxSDO", "PartE", strPartE);
                ini.IniWriteValue("RxSDO", "PartF", strPartF);

                System.Windows.Forms.MessageBox.Show("Save To Project File Finish!!",  "Message",  System.Windows.Forms.MessageBoxButtons.OK,  System.Windows.Forms.MessageBoxIcon.None);
            }
        }
        /// <summary>
        /// Parses each part exactly as saving laid it out. Each string is split on commas and read
        /// from index 7. PDO and SDO records are walked in device order, using the counts taken
        /// from the device records.
        /// </summary>
        private void LPFToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            //讀取一個.ini檔(以前客戶已經設定過該 Module)
            Int32 i = 0;
            string strPartA = "";
            string strPartB = "";
            string strPartC = "";
            string strPartD = "";
            string strPartE = "";
            string strPartF = "";
            string[] words;//part A
            string[] words1;//partB
            string[] words2;//partC
            string[] words3;//part D
            string[] words4;//part E
            string[] words5;//part F
            // Device loop index; a byte, like the device count it is compared with.
            byte c1;
            // Holds the high byte of GuardTime before it is shifted and combined with the low
            // byte.
            UInt32 c2;
            Int32 k_sint;
            // Holds the high byte of a COBID or SDO Index before it is shifted.
            UInt32 k_uint;

            openFileDialog1.FileName = "Setting";
            openFileDialog1.DefaultExt = "ini";
            openFileDialog1.Filter = "ini files (*.ini)|*.ini|All files (*.*)|*.*";
            // Any conversion failure or out-of-range word index below lands in the catch and is
            // shown as an error. Fields assigned before the failure keep their new values.
            try
            {
                if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Ini.IniFile ini = new Ini.IniFile(openFileDialog1.FileName);
                    strPartA = ini.IniReadValue("DeviceInfo", "PartA");
                    strPartB = ini.IniReadValue("DeviceInfo", "PartB");
                    strPartC = ini.IniReadValue("TxPDO", "PartC");
                    strPartD = ini.IniReadValue("RxPDO", "PartD");
                    strPartE = ini.IniReadValue("TxSDO", "PartE");
                    strPartF = ini.IniReadValue("RxSDO", "PartF");

                    // Word positions match the frame byte offsets because the saved strings carry
                    // no length prefix. Each part's checksum is its last word.
                    words = strPartA.Split(',');
                    words1 = strPartB.Split(',');
                    words2 = strPartC.Split(',');
                    words3 = strPartD.Split(',');
                    words4 = strPartE.Split(',');
                    words5 = strPartF.Split(',');
                    int k = 0;
                    if (words.Length > 0)
                    {
                        // device_Cnt must be set first, because the reset loop and all the record
                        // loops below run over it.
                        SLAVE.CommonParas.device_Cnt = Convert.ToByte(words[7]);
                        SLAVE.CommonParas.baud = GetCANopenBaud(Convert.ToByte(words[8]));
                        SLAVE.CommonParas.Timeoutval = Convert.ToByte(words[9]);
                        SLAVE.CommonParas.BootUpDelayval = Convert.ToByte(words[10]);
                        module.IOSafeMode = Convert.ToByte(words[11]);
                    }
                    // The used input and output lengths, the module's and each device's, are reset
                    // here because the PDO and SDO loops below add each record's DLen to them.
                    module.USED_IN_LEN = 0;
                    module.USED_OUT_LEN = 0;
                    for (i = 0; i <= SLAVE.CommonParas.device_Cnt - 1; i++)
                    {
                        SLAVE.DevNum[i].Used_ILen = 0;
                        SLAVE.DevNum[i].Used_OLen = 0;
                    }

                    // Device records are 8 words apart, starting after the seven header words.
                    i = 7;
                    for (c1 = 0; c1 <= SLAVE.CommonParas.device_Cnt - 1; c1++)
                    {
                        SLAVE.DevNum[c1].Node = Convert.ToByte(words1[i]);
                        SLAVE.DevNum[c1].Heart_Guard = Convert.ToByte(words1[i + 1]);
                        // Rebuilds GuardTime from its high and low bytes; for example, 3 and 232
                        // give 1000.
                        c2 = Convert.ToUInt16(words1[i + 2]);
                        SLAVE.DevNum[c1].GuardTime = (c2 << 8) + Convert.ToUInt16(words1[i + 3]);
                        // These four counts drive the PDO and SDO loops below, so the device
                        // records must be loaded before those parts.
                        SLAVE.DevNum[c1].TxPDO_Cnt = Convert.ToByte(words1[i + 4]);
                        SLAVE.DevNum[c1].RxPDO_Cnt = Convert.ToByte(words1[i + 5]);
                        SLAVE.DevNum[c1].TxSDO_Cnt = Convert.ToByte(words1[i + 6]);
                        SLAVE.DevNum[c1].RxSDO_Cnt = Convert.ToByte(words1[i + 7]);
                        i += 8;
                    }

                    // i restarts at 7 for each part, because every part is a separate string with
                    // its own seven-word header.
                    i = 7;
                    for (k = 0; k <= SLAVE.CommonParas.device_Cnt - 1; k++)//PartC
                    {
                        if (SLAVE.DevNum[k].TxPDO_Cnt > 0)
                        {
                            for (int l = 0; l <= SLAVE.DevNum[k].TxPDO_Cnt - 1; l++)
                            {
                                // Steps as in saving: i stays put for a device's first record,
                                // moves 10 before each later record, and moves 10 past the last
                                // one.
                                if (l != 0)
                                {
                                    i += 10;
                                }
                                SLAVE.DevNum[k].TxPDO[l].Node = Convert.ToByte(words2[i]);
                                k_uint = Convert.ToUInt16(words2[i + 1]);
                                // Rebuilds COBID from its high and low bytes; 1 and 129 give
                                // 0x181.
                                SLAVE.DevNum[k].TxPDO[l].COBID = (k_uint << 8) + Convert.ToUInt16(words2[i + 2]);
                                SLAVE.DevNum[k].TxPDO[l].DLen = Convert.ToByte(words2[i + 3]);
                                SLAVE.DevNum[k].TxPDO[l].Cyc_Rtr = Convert.ToByte(words2[i + 4]);
                                // Unpacks the low nibble into the even index and the high nibble
                                // into the odd one; 83 gives 3 and 5.
                                k_sint = (Convert.ToInt16(words2[i + 5]) & 0x0F);
                                SLAVE.DevNum[k].TxPDO[l].Datatype[0] = Convert.ToByte(k_sint);
                                k_sint = ((Convert.ToInt16(words2[i + 5]) & 0xF0) >> 4);
                                SLAVE.DevNum[k].TxPDO[l].Datatype[1] = Convert.ToByte(k_sint);

                                k_sint = (Convert.ToInt16(words2[i + 6]) & 0x0F);
                                SLAVE.DevNum[k].TxPDO[l].Datatype[2] = Convert.ToByte(k_sint);
                                k_sint = ((Convert.ToInt16(words2[i + 6]) & 0xF0) >> 4);
                                SLAVE.DevNum[k].TxPDO[l].Datatype[3] = Convert.ToByte(k_sint);

                                k_sint = (Convert.ToInt16(words2[i + 7]) & 0x0F);
                                SLAVE.DevNum[k].TxPDO[l].Datatype[4] = Convert.ToByte(k_sint);
                                k_sint = ((Convert.ToInt16(words2[i + 7]) & 0xF0) >> 4);
                                SLAVE.DevNum[k].TxPDO[l].Datatype[5] = Convert.ToByte(k_sint);

                                k_sint = Convert.ToInt16(words2[i + 8]) & 0x0F;
                                SLAVE.DevNum[k].TxPDO[l].Datatype[6] = Convert.ToByte(k_sint);
                                k_sint = ((Convert.ToInt16(words2[i + 8]) & 0xF0) >> 4);
                                SLAVE.DevNum[k].TxPDO[l].Datatype[7] = Convert.ToByte(k_sint);

                                // The tenth word of each record, at i + 9, is the data start
                                // address.
                                SLAVE.DevNum[k].TxPDO[l].DataStartAddr = Convert.ToByte(words2[i + 9]);
                                // Each TxPDO length counts toward both the device's and the
                                // module's used input length.
                                SLAVE.DevNum[k].Used_ILen += SLAVE.DevNum[k].TxPDO[l].DLen;
                                module.USED_IN_LEN += SLAVE.DevNum[k].TxPDO[l].DLen;
                            }
                            i += 10;
                        }
                    }

                    i = 7;
                    for (k = 0; k <= SLAVE.CommonParas.device_Cnt - 1; k++)//PartD
                    {
                        if (SLAVE.DevNum[k].RxPDO_Cnt > 0)
                        {
                            for (int l = 0; l <= SLAVE.DevNum[k].RxPDO_Cnt - 1; l++)
                            {
                                if (l != 0)
                                {
                                    i += 10;
                                }
                                // Same 10-word stepping as the TxPDO part, applied to the RxPDO
                                // string.
                                SLAVE.DevNum[k].RxPDO[l].Node = Convert.ToByte(words3[i]);
                                k_uint = Convert.ToUInt16(words3[i + 1]);
                                SLAVE.DevNum[k].RxPDO[l].COBID = (k_uint << 8) + Convert.ToUInt16(words3[i + 2]);
                                SLAVE.DevNum[k].RxPDO[l].DLen = Convert.ToByte(words3[i + 3]);
                                SLAVE.DevNum[k].RxPDO[l].Cyc_Rtr = Convert.ToByte(words3[i + 4]);
                                k_sint = (Convert.ToInt16(words3[i + 5]) & 0x0F);
                                SLAVE.DevNum[k].RxPDO[l].Datatype[0] = Convert.ToByte(k_sint);
                                k_sint = ((Convert.ToInt16(words3[i + 5]) & 0xF0) >> 4);
                                SLAVE.DevNum[k].RxPDO[l].Datatype[1] = Convert.ToByte(k_sint);

                                k_sint = (Convert.ToInt16(words3[i + 6]) & 0x0F);
                                SLAVE.DevNum[k].RxPDO[l].Datatype[2] = Convert.ToByte(k_sint);
                                k_sint = ((Convert.ToInt16(words3[i + 6]) & 0xF0) >> 4);
                                SLAVE.DevNum[k].RxPDO[l].Datatype[3] = Convert.ToByte(k_sint);

                                k_sint = (Convert.ToInt16(words3[i + 7]) & 0x0F);
                                SLAVE.DevNum[k].RxPDO[l].Datatype[4] = Convert.ToByte(k_sint);
                                k_sint = ((Convert.ToInt16(words3[i + 7]) & 0xF0) >> 4);
                                SLAVE.DevNum[k].RxPDO[l].Datatype[5] = Convert.ToByte(k_sint);

                                k_sint = (Convert.ToInt16(words3[i + 8]) & 0x0F);
                                SLAVE.DevNum[k].RxPDO[l].Datatype[6] = Convert.ToByte(k_sint);
                                k_sint = ((Convert.ToInt16(words3[i + 8]) & 0xF0) >> 4);
                                SLAVE.DevNum[k].RxPDO[l].Datatype[7] = Convert.ToByte(k_sint);

                                SLAVE.DevNum[k].RxPDO[l].DataStartAddr = Convert.ToByte(words3[i + 9]);
                                // RxPDO lengths count toward the used output lengths instead of
                                // the input lengths.
                                SLAVE.DevNum[k].Used_OLen += SLAVE.DevNum[k].RxPDO[l].DLen;
                                module.USED_OUT_LEN += SLAVE.DevNum[k].RxPDO[l].DLen;
                            }
                            i += 10;
                        }
                    }

                    i = 7;
                    for (k = 0; k <= SLAVE.CommonParas.device_Cnt - 1; k++)//PartE
                    {
                        if (SLAVE.DevNum[k].TxSDO_Cnt > 0)
                        {
                            for (int l = 0; l <= SLAVE.DevNum[k].TxSDO_Cnt - 1; l++)
                            {
                                if (l != 0)
                                {
                                    // SDO records are 7 words apart, so i moves by 7 here.
                                    i += 7;
                                }
                                SLAVE.DevNum[k].TxSDO[l].Node = Convert.ToByte(words4[i]);
                                k_uint = Convert.ToUInt16(words4[i + 1]);
                                // Rebuilds the SDO Index from its high and low bytes, the same way
                                // as COBID.
                                SLAVE.DevNum[k].TxSDO[l].Index = (k_uint << 8) + Convert.ToUInt16(words4[i + 2]);
                                SLAVE.DevNum[k].TxSDO[l].SubIndex = Convert.ToByte(words4[i + 3]);
                                SLAVE.DevNum[k].TxSDO[l].DLen = Convert.ToByte(words4[i + 4]);
                                SLAVE.DevNum[k].TxSDO[l].Datatype = Convert.ToByte(words4[i + 5]);
                                SLAVE.DevNum[k].TxSDO[l].DataStartAddr = Convert.ToByte(words4[i + 6]);
                                // TxSDO lengths add to the used input lengths, as TxPDO lengths
                                // do.
                                SLAVE.DevNum[k].Used_ILen += SLAVE.DevNum[k].TxSDO[l].DLen;
                                module.USED_IN_LEN += SLAVE.DevNum[k].TxSDO[l].DLen;
                            }
                            i += 7;
                        }
                    }

                    i = 7;
                    for (k = 0; k <= SLAVE.CommonParas.device_Cnt - 1; k++)//PartF
                    {
                        if (SLAVE.DevNum[k].RxSDO_Cnt > 0)
                        {
                            for (int l = 0; l <= SLAVE.DevNum[k].RxSDO_Cnt - 1; l++)
                            {
                                if (l != 0)
                                {
                                    i += 7;
                                }
                                // Same 7-word stepping as the TxSDO part, applied to the RxSDO
                                // string.
                                SLAVE.DevNum[k].RxSDO[l].Node = Convert.ToByte(words5[i]);
                                k_uint = Convert.ToUInt16(words5[i + 1]);
                                SLAVE.DevNum[k].RxSDO[l].Index = (k_uint << 8) + Convert.ToUInt16(words5[i + 2]);
                                SLAVE.DevNum[k].RxSDO[l].SubIndex = Convert.ToByte(words5[i + 3]);
                                SLAVE.DevNum[k].RxSDO[l].DLen = Convert.ToByte(words5[i + 4]);
                                SLAVE.DevNum[k].RxSDO[l].Datatype = Convert.ToByte(words5[i + 5]);
                                SLAVE.DevNum[k].RxSDO[l].DataStartAddr = Convert.ToByte(words5[i + 6]);
                                // RxSDO lengths add to the used output lengths, as RxPDO lengths
                                // do.
                                SLAVE.DevNum[k].Used_OLen += SLAVE.DevNum[k].RxSDO[l].DLen;
                                module.USED_OUT_LEN += SLAVE.DevNum[k].RxSDO[l].DLen;
                            }
                            i += 7;
                        }
                    }

                    // Runs only after every part has been loaded and the used lengths summed, so
                    // it sees the whole new configuration.
                    UpdateSetting();
                    //程式用M7000的方式顯示
                    ShowListviewOfSystem("GW-7553-CPM");
                    System.Windows.Forms.MessageBox.Show("Load From Project File Finish!!", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
                }
            }
            catch (Exception ex)
            {
                // Shows the exception text for any failure in dialog handling, ini reading or
                // parsing.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// On a passing check, switches to a wait cursor and calls Set_Control_Object(0). On a
        /// failing check, reports the device number that Check_Module_Config gave back and returns.
        /// </summary>
        private void LMTToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            byte DEV_index = 0;
            string sMessage = "";

            // Check_Module_Config fills DEV_index through ref; this method uses it only to build
            // the error message.
            if (Check_Module_Config(ref DEV_index))
            {
                //End Editing
                this.Cursor = Cursors.WaitCursor;
                // The wait cursor set just before this call is not restored in this method.
                Set_Control_Object(0);
            }
            else
            {
                // Builds a multi-line message that names the device and asks the user to check it
                // again.
                sMessage = "【Device_ " + DEV_index.ToString() + " 】" + System.Environment.NewLine + System.Environment.NewLine;
                sMessage = sMessage + " Empty Device !! " + System.Environment.NewLine + System.Environment.NewLine;
                sMessage = sMessage + " Please check again ";
                System.Windows.Forms.MessageBox.Show(sMessage, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return;
            }
        }

		#endregion
    }
}
