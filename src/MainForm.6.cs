using System;
using System.Collections;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.IO.Ports;

namespace PCPM_Tool
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Builds six frames into the SendData_PartA..F buffers and copies them into the sDara_Part
		/// lists. Every frame starts with the same 7 header bytes and ends with an XOR checksum.
		/// DevNum must hold at least device_Cnt entries. Each buffer must hold its whole frame plus
		/// the checksum byte, or an IndexOutOfRangeException is thrown.
		/// </summary>
		private void SendModuleConfigData()
		{
			int i = 0;
			byte CheckSum = 0;
			//********************************************** Send Initial Data to DIO **********************************************
		    CheckSum = 0;
			SendData_PartA[0] = 0x37;//ASCII:"7"
			SendData_PartA[1] = 0x35;//ASCII:"5"
			SendData_PartA[2] = 0x35;//ASCII:"5"
			SendData_PartA[3] = 0x33;//ASCII:"3"
			SendData_PartA[4] = 0x43;//ASCII:"C"
			SendData_PartA[5] = 0x50;//ASCII:"P"
			SendData_PartA[6] = 0x4D;//ASCII:"M"
			SendData_PartA[7] = SLAVE.CommonParas.device_Cnt;
			SendData_PartA[8] = GetCANopenBaudIndex();
			SendData_PartA[9] = SLAVE.CommonParas.Timeoutval;
			SendData_PartA[10] = SLAVE.CommonParas.BootUpDelayval;
			SendData_PartA[11] = (byte)(module.IOSafeMode);
			//*****************************計算共同參數的CheckSum*******************

		    for (i = 0;i<12;i++)
			{
				// XOR of every byte before the checksum, header included. XOR of the whole frame
				// with its checksum is therefore 0.
				CheckSum = (byte)(CheckSum ^ SendData_PartA[i]);
			}
			SendData_PartA[12] = CheckSum;
			// Part A is fixed at 13 bytes and copied from the whole buffer. Unlike B to F, it has
			// no length prefix and its list is replaced rather than appended to.
			sDara_PartA = new ArrayList(SendData_PartA);
			//***************************Part_B*************************************

			CheckSum = 0;
			SendData_PartB[0] = 0x37;//ASCII:"7"
			SendData_PartB[1] = 0x35;//ASCII:"5"
			SendData_PartB[2] = 0x35;//ASCII:"5"
			SendData_PartB[3] = 0x33;//ASCII:"3"
			SendData_PartB[4] = 0x43;//ASCII:"C"
			SendData_PartB[5] = 0x50;//ASCII:"P"
			SendData_PartB[6] = 0x4D;//ASCII:"M"
			i = 7;  
		    // Each device takes 8 bytes, so the checksum lands at index 7 + 8*device_Cnt. With 2
		    // devices that is index 23.
		    for (int k=0;k<SLAVE.CommonParas.device_Cnt;k++)
			{
				SendData_PartB[i] = SLAVE.DevNum[k].Node;
				SendData_PartB[i+1] = SLAVE.DevNum[k].Heart_Guard;
				// Only the low 16 bits of GuardTime are sent, high byte first.
				SendData_PartB[i+2] = (byte)((SLAVE.DevNum[k].GuardTime & 0xFF00) >> 8);
				SendData_PartB[i+3] = (byte)(SLAVE.DevNum[k].GuardTime & 0x00FF);
				SendData_PartB[i+4] = (byte)(SLAVE.DevNum[k].TxPDO_Cnt);
				SendData_PartB[i+5] = (byte)(SLAVE.DevNum[k].RxPDO_Cnt);
				SendData_PartB[i+6] = (byte)(SLAVE.DevNum[k].TxSDO_Cnt);
				SendData_PartB[i+7] = (byte)(SLAVE.DevNum[k].RxSDO_Cnt);
				i = i + 8;
			}		
			//*****************************計算共同參數的CheckSum*******************
	        for (int j=0;j<SLAVE.CommonParas.device_Cnt*8+7;j++)
			{
				CheckSum = (byte)(CheckSum ^ SendData_PartB[j]);
			}
		    SendData_PartB[i] = CheckSum;
			// The length prefix counts header, records and checksum; with 2 devices it is 24. It
			// is appended before the whole buffer, so the list holds the prefix and then every
			// buffer byte, even past the frame end. B to F are cleared first, so each holds a
			// single frame.
			sDara_PartB.Clear();
			sDara_PartB.Add(SLAVE.CommonParas.device_Cnt*8+7+1);
			sDara_PartB.AddRange(SendData_PartB);
			//***************************Part_C*************************************
			CheckSum = 0;
			SendData_PartC[0] = 0x37;//ASCII:"7"
			SendData_PartC[1] = 0x35;//ASCII:"5"
			SendData_PartC[2] = 0x35;//ASCII:"5"
			SendData_PartC[3] = 0x33;//ASCII:"3"
			SendData_PartC[4] = 0x43;//ASCII:"C"
			SendData_PartC[5] = 0x50;//ASCII:"P"
			SendData_PartC[6] = 0x4D;//ASCII:"M"
			i = 7; 
		    for (int k=0;k<SLAVE.CommonParas.device_Cnt;k++)
			{
				if (SLAVE.DevNum[k].TxPDO_Cnt > 0)
				{
					for (int j=0;j<SLAVE.DevNum[k].TxPDO_Cnt;j++)
					{
						// Adding 10 before each record after the first, then 10 after the device's
						// loop, moves i by exactly 10 per PDO. Devices with a count of 0 add
						// nothing. With 2 and 1 TxPDOs, i ends at 7 + 30 = 37.
						if (j > 0)
						{
							i = i + 10;
						}
					    SendData_PartC[i] = SLAVE.DevNum[k].TxPDO[j].Node;
				    	SendData_PartC[i+1] = (byte)((SLAVE.DevNum[k].TxPDO[j].COBID & 0xFF00) >> 8);
				    	SendData_PartC[i+2] = (byte)(SLAVE.DevNum[k].TxPDO[j].COBID & 0x00FF);
				    	SendData_PartC[i+3] = (byte)(SLAVE.DevNum[k].TxPDO[j].DLen);
				        SendData_PartC[i+4] = (byte)(SLAVE.DevNum[k].TxPDO[j].Cyc_Rtr);
				        // Two Datatype entries share one byte, the odd index in the high nibble.
				        // Each entry must fit in 4 bits: a larger low entry ORs into the high
				        // nibble, and a larger high entry is cut off by the byte cast.
				        SendData_PartC[i+5] = (byte)(SLAVE.DevNum[k].TxPDO[j].Datatype[1] << 4 | SLAVE.DevNum[k].TxPDO[j].Datatype[0]);
				        SendData_PartC[i+6] = (byte)(SLAVE.DevNum[k].TxPDO[j].Datatype[3] << 4 | SLAVE.DevNum[k].TxPDO[j].Datatype[2]);
				        SendData_PartC[i+7] = (byte)(SLAVE.DevNum[k].TxPDO[j].Datatype[5] << 4 | SLAVE.DevNum[k].TxPDO[j].Datatype[4]);
				        SendData_PartC[i+8] = (byte)(SLAVE.DevNum[k].TxPDO[j].Datatype[7] << 4 | SLAVE.DevNum[k].TxPDO[j].Datatype[6]);
				        SendData_PartC[i+9] = (byte)(SLAVE.DevNum[k].TxPDO[j].DataStartAddr);
					}
					i = i + 10;
				}
			}		
			//*****************************計算共同參數的CheckSum*******************
	        for (int j=0;j<i;j++)
			{
				CheckSum = (byte)(CheckSum ^ SendData_PartC[j]);
			}
		    // The checksum sits right after the last record, at index i, and the prefix is i+1.
		    // For the 37 example that is 38.
		    SendData_PartC[i] = CheckSum;
			sDara_PartC.Clear();
			sDara_PartC.Add(i+1);
			sDara_PartC.AddRange(SendData_PartC);
		    //***************************Part_D*************************************
			CheckSum = 0;
			SendData_PartD[0] = 0x37;//ASCII:"7"
			SendData_PartD[1] = 0x35;//ASCII:"5"
			SendData_PartD[2] = 0x35;//ASCII:"5"
			SendData_PartD[3] = 0x33;//ASCII:"3"
			SendData_PartD[4] = 0x43;//ASCII:"C"
			SendData_PartD[5] = 0x50;//ASCII:"P"
			SendData_PartD[6] = 0x4D;//ASCII:"M"
			i = 7; 
		    for (int k=0;k<SLAVE.CommonParas.device_Cnt;k++)
			{
				if (SLAVE.DevNum[k].RxPDO_Cnt > 0)
				{
					for (int j=0;j<SLAVE.DevNum[k].RxPDO_Cnt;j++)
					{
						if (j > 0)
						{
							i = i + 10;
						}
					    SendData_PartD[i] = SLAVE.DevNum[k].RxPDO[j].Node;
				    	SendData_PartD[i+1] = (byte)((SLAVE.DevNum[k].RxPDO[j].COBID & 0xFF00) >> 8);
				    	SendData_PartD[i+2] = (byte)(SLAVE.DevNum[k].RxPDO[j].COBID & 0x00FF);
				    	SendData_PartD[i+3] = (byte)(SLAVE.DevNum[k].RxPDO[j].DLen);
				        SendData_PartD[i+4] = (byte)(SLAVE.DevNum[k].RxPDO[j].Cyc_Rtr);
				        SendData_PartD[i+5] = (byte)(SLAVE.DevNum[k].RxPDO[j].Datatype[1] << 4 | SLAVE.DevNum[k].RxPDO[j].Datatype[0]);
				        SendData_PartD[i+6] = (byte)(SLAVE.DevNum[k].RxPDO[j].Datatype[3] << 4 | SLAVE.DevNum[k].RxPDO[j].Datatype[2]);
				        SendData_PartD[i+7] = (byte)(SLAVE.DevNum[k].RxPDO[j].Datatype[5] << 4 | SLAVE.DevNum[k].RxPDO[j].Datatype[4]);
				        SendData_PartD[i+8] = (byte)(SLAVE.DevNum[k].RxPDO[j].Datatype[7] << 4 | SLAVE.DevNum[k].RxPDO[j].Datatype[6]);
				        SendData_PartD[i+9] = (byte)(SLAVE.DevNum[k].RxPDO[j].DataStartAddr);
					}
					i = i + 10;
				}
			}		
			//*****************************計算共同參數的CheckSum*******************
	        for (int j=0;j<i;j++)
			{
				CheckSum = (byte)(CheckSum ^ SendData_PartD[j]);
			}
		    SendData_PartD[i] = CheckSum;
			sDara_PartD.Clear();
			sDara_PartD.Add(i+1);
			sDara_PartD.AddRange(SendData_PartD);
			//***************************Part_E*************************************
			CheckSum = 0;
			SendData_PartE[0] = 0x37;//ASCII:"7"
			SendData_PartE[1] = 0x35;//ASCII:"5"
			SendData_PartE[2] = 0x35;//ASCII:"5"
			SendData_PartE[3] = 0x33;//ASCII:"3"
			SendData_PartE[4] = 0x43;//ASCII:"C"
			SendData_PartE[5] = 0x50;//ASCII:"P"
			SendData_PartE[6] = 0x4D;//ASCII:"M"
			i = 7; 
		    for (int k=0;k<SLAVE.CommonParas.device_Cnt;k++)
			{
				if (SLAVE.DevNum[k].TxSDO_Cnt > 0)
				{
					for (int j=0;j<SLAVE.DevNum[k].TxSDO_Cnt;j++)
					{
						if (j > 0)
						{
						    // SDO records are 7 bytes, so the checksum is at 7 + 7 * total SDO
						    // count. Datatype is one whole byte here, not packed nibbles.
						    i = i + 7;
						}
						SendData_PartE[i] = SLAVE.DevNum[k].TxSDO[j].Node;
						SendData_PartE[i+1] = (byte)((SLAVE.DevNum[k].TxSDO[j].Index & 0xFF00) >> 8);
						SendData_PartE[i+2] = (byte)(SLAVE.DevNum[k].TxSDO[j].Index & 0x00FF);						
						SendData_PartE[i+3] = (byte)(SLAVE.DevNum[k].TxSDO[j].SubIndex);
						SendData_PartE[i+4] = (byte)(SLAVE.DevNum[k].TxSDO[j].DLen);
						SendData_PartE[i+5] = (byte)(SLAVE.DevNum[k].TxSDO[j].Datatype);
						SendData_PartE[i+6] = (byte)(SLAVE.DevNum[k].TxSDO[j].DataStartAddr);
					}
					i = i + 7;
				}
			}		
			//*****************************計算共同參數的CheckSum*******************
	        for (int j=0;j<i;j++)
			{
				CheckSum = (byte)(CheckSum ^ SendData_PartE[j]);
			}
		    SendData_PartE[i] = CheckSum;
			sDara_PartE.Clear();
			sDara_PartE.Add(i+1);
			sDara_PartE.AddRange(SendData_PartE);
			//***************************Part_F*************************************
			CheckSum = 0;
			SendData_PartF[0] = 0x37;//ASCII:"7"
			SendData_PartF[1] = 0x35;//ASCII:"5"
			SendData_PartF[2] = 0x35;//ASCII:"5"
			SendData_PartF[3] = 0x33;//ASCII:"3"
			SendData_PartF[4] = 0x43;//ASCII:"C"
			SendData_PartF[5] = 0x50;//ASCII:"P"
			SendData_PartF[6] = 0x4D;//ASCII:"M"
			i = 7; 
		    for (int k=0;k<SLAVE.CommonParas.device_Cnt;k++)
			{
				if (SLAVE.DevNum[k].RxSDO_Cnt > 0)
				{
					for (int j=0;j<SLAVE.DevNum[k].RxSDO_Cnt;j++)
					{
						if (j > 0)
						{
						    i = i + 7;
						}
						SendData_PartF[i] = SLAVE.DevNum[k].RxSDO[j].Node;
						SendData_PartF[i+1] = (byte)((SLAVE.DevNum[k].RxSDO[j].Index & 0xFF00) >> 8);
						SendData_PartF[i+2] = (byte)(SLAVE.DevNum[k].RxSDO[j].Index & 0x00FF);						
						SendData_PartF[i+3] = (byte)(SLAVE.DevNum[k].RxSDO[j].SubIndex);
						SendData_PartF[i+4] = (byte)(SLAVE.DevNum[k].RxSDO[j].DLen);
						SendData_PartF[i+5] = (byte)(SLAVE.DevNum[k].RxSDO[j].Datatype);
						SendData_PartF[i+6] = (byte)(SLAVE.DevNum[k].RxSDO[j].DataStartAddr);
					}
					i = i + 7;
				}
			}		
			//*****************************計算共同參數的CheckSum*******************
	        for (int j=0;j<i;j++)
			{
				CheckSum = (byte)(CheckSum ^ SendData_PartF[j]);
			}
		    SendData_PartF[i] = CheckSum;
			sDara_PartF.Clear();
			sDara_PartF.Add(i+1);
			sDara_PartF.AddRange(SendData_PartF);
		}
	        
		private void Set_Control_Object(int mode)
		{
			// 0 disables the menus and 1 enables them. Any other value leaves them as they are.
			if (mode == 0)//dis-able
			{
				COMMenuItem.Enabled = false;
				SaveMenuItem.Enabled = false;
				LoadMenuItem.Enabled = false;
				AboutMenuItem.Enabled = false;
				TestToolStripMenuItem.Enabled = false;
				LogToolStripMenuItem.Enabled = false;
				diagToolStripMenuItem.Enabled = false;
			}
			else if (mode == 1)
			{
				COMMenuItem.Enabled = true;
				SaveMenuItem.Enabled = true;
				LoadMenuItem.Enabled = true;
				AboutMenuItem.Enabled = true;
				TestToolStripMenuItem.Enabled = true;
				LogToolStripMenuItem.Enabled = true;
				diagToolStripMenuItem.Enabled = true;
			}
		}
		private byte GetCANopenBaudIndex()
		{
			byte result = 0;
			// Maps the bit rate in kbit/s to an index of 0 to 7. An unlisted rate also gives 0,
			// which cannot be told apart from 10.
			switch(SLAVE.CommonParas.baud)
			{
				case 10:
					result = 0;
					break;
				case 20:
					result = 1;
					break;
				case 50:
					result = 2;
					break;
				case 125:
					result = 3;
					break;
				case 250:
					result = 4;
					break;
				case 500:
					result = 5;
					break;
				case 800:
					result = 6;
					break;
				case 1000:
					result = 7;
					break;
				default:
					break;
			}
			return result;
		}		
		internal uint SetCANopenBaud(byte Idx)
		{
			uint result = 0;
			// Inverse of GetCANopenBaudIndex. An unknown index gives 0.
			switch(Idx)
			{
				case 0:
					result = 10;
					break;
				case 1:
					result = 20;
					break;
				case 2:
					result = 50;
					break;
				case 3:
					result = 125;
					break;
				case 4:
					result = 250;
					break;
				case 5:
					result = 500;
					break;
				case 6:
					result = 800;
					break;
				case 7:
					result = 1000;
					break;
				default:
					break;						
			}
			return result;
		}		
        private void Set_ErrLog()
		{
		    string lsTarget = "";
		    FileStream lsw;
		    StreamWriter lsSW;
		    lsTarget = Application.StartupPath;
		    lsTarget = lsTarget + "/GW7553CPM_ErrLog.txt";
		    // FileMode.Create truncates an existing file, so only the current ErrLogStr is kept.
		    lsw = new FileStream(lsTarget, FileMode.Create);
		    lsSW = new StreamWriter(lsw);
		    lsSW.Write(module.ErrLogStr);
		    // Closing the writer flushes it and closes the FileStream under it.
		    lsSW.Close();
		}
		private long GetTimeOutValue(uint bytecount)
		{
			long result;			
			byte Duration;
			Duration = 1;
			Duration = (byte)(Duration + module.comport.databits);
			Duration = (byte)(Duration + module.comport.stopbits);
			if (module.comport.parity != 0)  
			{
				Duration += 1;
			}
    		// Bits per character are a start bit, data bits, stop bits and a parity bit if one is
    		// used. Integer division truncates, and the +1 rounds up to whole milliseconds.
    		// comport.baud must be non-zero.
    		result = Duration * 1000/(long)module.comport.baud; 
			result += 1;
			// Doubles the estimate as margin and never returns less than 200 ms. At 8N1 and
			// 115200, 10000/115200 is 0, so each byte counts as 1 ms and 100 bytes give 200. At
			// 9600 each byte counts as 2 ms, so 100 bytes give 400.
			result = (bytecount * result)*2;
			if (result < 200)
            {
				result = 200;
            }			
			return result;
		}
		private long _GetTimeTicks()
		{
			long result;
			// A tick is 100 ns, so dividing by 10000 gives milliseconds.
			result = DateTime.Now.Ticks/10000;
			return result;
		}
		private long _GetTimeThrough(long time)
		{
			long result;
			// Elapsed milliseconds since a value taken from _GetTimeTicks.
			result = DateTime.Now.Ticks/10000 - time;
			return result;
		}	
		private void KillMessageBox(int mode)
		{		
			string ProcessName="";
			IntPtr ptr;
			switch(mode)
            {
				case 0:
					ProcessName = "Save to Device";
					break;
				case 1:
					ProcessName = "Load From Device";
					break;
			}
			// Finds the first top-level window with this exact title.
			ptr = FindWindow(null, ProcessName);    //找到messagebox狀態視窗
			if (  ptr != IntPtr.Zero )
			{
				// 0x10 is WM_CLOSE. PostMessage returns without waiting for the box to close.
				PostMessage(ptr, 0x10, IntPtr.Zero, IntPtr.Zero);
			}
		}
		private void timer2_Tick(object sender, EventArgs e)
		{
			if (IsComOpen && timer2_tri && module.iScanUserProcess == 0)
			{
                // The trigger is cleared first, so this fires once per trigger and only while no
                // process is running.
                timer2_tri = false;
			    module.iScanUserProcess = module.myDic["LANNOTRA--7553CPM"];
			}
		}
		private void timer1_Tick(object sender, EventArgs e)
		{
			// The completion code: reads once what the worker left (SaveToDeviceOK 2 save, 3 test;
			// LoadFromDeviceOK 2 load) and gives back the tree, menus and cursor. A save refused
			// at the Normal switch (Normal_Setting_Flag) was already reported by the worker.
			if (SaveToDeviceOK >= 2 || LoadFromDeviceOK == 2)
			{
				if (LoadFromDeviceOK == 2)
				{
					UpdateSetting();
					ShowListviewOfSystem("GW-7553-CPM");
				}
				if (SaveToDeviceOK == 3)
				{
					Test_Function_Start = false;
					new Form2().Show(this);
				}
				SaveToDeviceOK = 0;
				LoadFromDeviceOK = 0;
				Normal_Setting_Flag = 0;
				treeView1.Enabled = true;
				Set_Control_Object(1);
				this.Cursor = Cursors.Default;
			}
			// The states the worker set from the last switch-state reply; 0 until the first one.
			switch (DxState_ERROR)
			{
				case 1:
					DXtoolStripStatusLabel.Text = "OK";
					break;
				case 2:
					DXtoolStripStatusLabel.Text = "ERROR";
					break;
				default:
					DXtoolStripStatusLabel.Text = "None";
					break;
			}
			switch (STRUC_ProfiParas.DSW_State)
			{
				case 1:
					DSWtoolStripStatusLabel2.Text = "Nor";
					break;
				case 2:
					DSWtoolStripStatusLabel2.Text = "Set";
					break;
				default:
					DSWtoolStripStatusLabel2.Text = "None";
					break;
			}
			// FwVer holds the version times 100, as in AboutHU; 0 shows nothing.
			if (module.FwVer == 0)
				FWVer_Label.Text = "";
			else
				FWVer_Label.Text = (module.FwVer / 100) + "." + (module.FwVer % 100).ToString("00");
		}
		private void testToolStripMenuItem_Click(object sender, EventArgs e)
		{						
			Send_Command_String = "TestCPMFunction";
			// The command goes out before the busy check below, so it is sent even when another
			// process is running. The Sleep blocks the UI thread for a second.
			module.JobResult = module.Send_CmdString_To_COM(hPort, Send_Command_String);
			Test_Function_Start = true;  
			Thread.Sleep(1000);  
			
            string tmpStr;  	
       
		    if  (module.iScanUserProcess == module.myDic["Do_nothing"])							//Do_nothing->0
            {
				byte ID=0;
				// On failure ID holds the device shown as empty in the message.
				if (Check_Module_Config(ref ID)) 
			    {
                    // Builds all frames before the process state is set to 10.
                    SendModuleConfigData();                            //為Save to Device 做准備。
                    SaveToDeviceOK=1;   
			        treeView1.Enabled = false;			
			        this.Cursor = Cursors.WaitCursor;
			        // Menus, tree and cursor stay locked; nothing in this method re-enables them.
			        Set_Control_Object(0);
					module.iScanUserProcess = 10;	  
				}
				else 
				{
					Test_Function_Start = false;
					tmpStr = "【Device_ " + ID.ToString() + " 】";
					tmpStr = tmpStr +  System.Environment.NewLine;
					tmpStr = tmpStr +  System.Environment.NewLine;
					tmpStr = tmpStr + " Empty Device !! " + System.Environment.NewLine + System.Environment.NewLine;
					tmpStr = tmpStr + " Please check again ";
               		MessageBox.Show(tmpStr,"Error",MessageBoxButtons.OK,MessageBoxIcon.Hand);		    
		        }					
			}
			else
			{
				Test_Function_Start = false;
				tmpStr = "Other Process is still running !!" + System.Environment.NewLine;
				tmpStr = tmpStr + "Please wait a moment and try it again !!";
                MessageBox.Show(tmpStr,"Warning",MessageBoxButtons.OK,MessageBoxIcon.Warning);	
			}		
		}
		private void logToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Send_Command_String = "LogDataFunction";
			module.JobResult = module.Send_CmdString_To_COM(hPort, Send_Command_String);
			Thread.Sleep(1000);
			module.Recv_CmdString_from_com(hPort,10,module.bytecount);
			Form1 LogValueform = new Form1();
			LogValueform.Show(this);
		}
		
        //外部使用版本
        public void LogData()
        {
            // Same steps as logToolStripMenuItem_Click; keep the two in step.
            Send_Command_String = "LogDataFunction";
            module.JobResult = module.Send_CmdString_To_COM(hPort, Send_Command_String);
            Thread.Sleep(1000);
            module.Recv_CmdString_from_com(hPort, 10, module.bytecount);
            Form1 LogValueform = new Form1();
            LogValueform.Show(this);
        }

		private void diagToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Send_Command_String = "Send__Diagnosis";
			module.JobResult = module.Send_CmdString_To_COM(hPort, Send_Command_String);
			// The diagnosis reply gets 2 s, twice the wait of the log command.
			Thread.Sleep(2000);
			module.Recv_CmdString_from_com(hPort,12,module.bytecount);
			Diag_Form Diagform = new Diag_Form();
			Diagform.Show(this);			
		}
		private void Init_ComboBox()
        {
            GetComportList();
        }
        private void GetComportList()
        {
            string[] ports = SerialPort.GetPortNames();
            Port_CBox.DataSource = ports;

            try
            {
                // Substring(3) drops the "COM" prefix, and the port is stored zero-based, so COM3
                // gives 2; a /dev/ttyS name counts from 0, so /dev/ttyS4 is COM5 and gives 4. No
                // ports, meaning index -1, or another name both throw here. Both end up in the same
                // message.
                string s = ports[Port_CBox.SelectedIndex];
                int n = s.StartsWith("/dev/ttyS") ? int.Parse(s.Substring(9)) + 1 : int.Parse(s.Substring(3));
                //n偏移變為port，因此n=n-1
                int p = n - 1;
                //根據n值為port單元格賦值
                PortComboBoxSet(p);
                // Defaults are 115200 baud, 8 data bits, 1 stop bit and parity 0.
                BaudratecomboBoxSet(6);
                DatabitscomboBoxSet(1);
                StopbitscomboBoxSet(0);
                ParitycomboBoxSet(0);
            }
            catch (Exception)
            {
                MessageBox.Show("System Can't finds Com Port on the PC !", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void PortComboBoxSet(int port)
        {
            // IsComEdit chooses whether the edit settings or the live port settings are written.
            // The byte cast wraps, so -1 becomes 255.
            if (IsComEdit == true)
                module.comedit.port = (byte)port;
            else
                module.comport.port = (byte)port;
        }

        internal void BaudratecomboBoxSet(int baud)
        {
            switch (baud)
            {
                case 0:
                    if (IsComEdit == true)
                        module.comedit.baud = 2400;
                    else
                        module.comport.baud = 2400;
                    break;
                case 1:
                    if (IsComEdit == true)
                        module.comedit.baud = 4800;
                    else
                        module.comport.baud = 4800;
                    break;
                case 2:
                    if (IsComEdit == true)
                        module.comedit.baud = 9600;
                    else
                        module.comport.baud = 9600;
                    break;
                case 3:
                    if (IsComEdit == true)
                        module.comedit.baud = 19200;
                    else
                        module.comport.baud = 19200;
                    break;
                case 4:
                    if (IsComEdit == true)
                        module.comedit.baud = 38400;
                    else
                        module.comport.baud = 38400;
                    break;
                case 5:
                    if (IsComEdit == true)
                        module.comedit.baud = 57600;
                    else
                        module.comport.baud = 57600;
                    break;
                case 6:
                    if (IsComEdit == true)
                        module.comedit.baud = 115200;
                    else
                        module.comport.baud = 115200;
                    break;
                // Any index above 6 falls back to 115200.
                default:
                    if (IsComEdit == true)
                        module.comedit.baud = 115200;
                    else
                        module.comport.baud = 115200;
                    break;
            }
        }

        internal void DatabitscomboBoxSet(int databits)
        {
            switch (databits)
            {
                case 0:
                    if (IsComEdit == true)
                        module.comedit.databits = 7;
                    else
                        module.comport.databits = 7;
                    break;
                case 1:
                    if (IsComEdit == true)
                        module.comedit.databits = 8;
                    else
                        module.comport.databits = 8;
                    break;
                default:
                    if (IsComEdit == true)
                        module.comedit.databits = 8;
                    else
                        module.comport.databits = 8;
                    break;
            }
        }

        internal void StopbitscomboBoxSet(int stopbits)
        {
            switch (stopbits)
            {
                case 0:
                    if (IsComEdit == true)
                        module.comedit.stopbits = 1;
                    else
                        module.comport.stopbits = 1;
                    break;
                case 1:
                    if (IsComEdit == true)
                        module.comedit.stopbits = 2;
                    else
                        module.comport.stopbits = 2;
                    break;
                // Any index other than 0 or 1 falls back to 1 stop bit.
                default:
                    if (IsComEdit == true)
                        module.comedit.stopbits = 1;
                    else
                        module.comport.stopbits = 1;
                    break;
            }
        }

        internal void ParitycomboBoxSet(int parity)
        {
            switch (parity)
            {
                case 0:
                    if (IsComEdit == true)
                        module.comedit.parity = 0;
                    else
                        module.comport.parity = 0;
                    break;
                case 1:
                    if (IsComEdit == true)
                        module.comedit.parity = 1;
                    else
                        module.comport.parity = 1;
                    break;
                case 2:
                    if (IsComEdit == true)
                        module.comedit.parity = 2;
                    else
                        module.comport.parity = 2;
                    break;
                // Any index other than 0 to 2 gives parity 0. GetTimeOutValue counts any non-zero
                // parity as one extra bit.
                default:
                    if (IsComEdit == true)
                        module.comedit.parity = 0;
                    else
                        module.comport.parity = 0;
                    break;
            }
        }

        private void Port_CBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            string SubPortsStr;
            // Only the characters at positions 3 and 4 are read. COM12 gives 12 and then port 11,
            // while COM123 would give 12. Text shorter than 4 characters throws. A /dev/ttyS name
            // counts from 0: /dev/ttyS4 gives 5 (COM5), which uart_Open maps back to /dev/ttyS4.
            if (Port_CBox.Text.StartsWith("/dev/ttyS"))
                SubPortsStr = (int.Parse(Port_CBox.Text.Substring(9)) + 1).ToString();
            else if (Port_CBox.Text.Length > 4)//使用中的數據為COM10以上
            {
                SubPortsStr = Port_CBox.Text[3].ToString();    //十位
                SubPortsStr += Port_CBox.Text[4].ToString();   //個位
            }
            else
            {
                SubPortsStr = Port_CBox.Text[3].ToString();	  //個位
            }
            int n = int.Parse(SubPortsStr);
            //n偏移變為port，因此n=n-1
            int p = n - 1;
            //根據n值為port單元格賦值
            PortComboBoxSet(p);
            // Any port change resets baud, data bits, stop bits and parity to the defaults.
            BaudratecomboBoxSet(6);
            DatabitscomboBoxSet(1);
            StopbitscomboBoxSet(0);
            ParitycomboBoxSet(0);
        }

		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
