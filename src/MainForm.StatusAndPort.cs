/*
 * Lets the user drive a serial-connected gateway from the main form: menu handlers send a command
 * string over the port, block for a fixed time, then open a form that shows what came back. A
 * longer test job is started by setting SaveToDeviceOK to 1, locking the menus and tree, and
 * switching module.iScanUserProcess to a new state for the worker. timer1_Tick later sees the
 * completion code the worker leaves, restores the UI, and refreshes the status-bar labels on every
 * tick. Port selection turns the combo text into a zero-based port number and resets the line to
 * 115200 baud, 8 data bits, 1 stop bit and parity 0. These settings go into module.comedit when
 * IsComEdit is true, otherwise into module.comport.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.IO.Ports;

namespace PCPM_Tool
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Mode 0 disables the seven menu items and mode 1 enables them; any other value leaves
		/// them unchanged. testToolStripMenuItem_Click uses 0 while a job runs, and timer1_Tick
		/// uses 1 when it finishes.
		/// </summary>
		private void Set_Control_Object(int mode)
		{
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
		/// <summary>
		/// Maps SLAVE.CommonParas.baud (the rates 10 to 1000) to the indexes 0 to 7 and is the
		/// inverse of GetCANopenBaud; 250 gives 4. A rate not in the list also returns 0, so it
		/// cannot be told apart from 10.
		/// </summary>
		private byte GetCANopenBaudIndex()
		{
			byte result = 0;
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
		/// <summary>
		/// Index 7 gives 1000 and index 3 gives 125; any index above 7 returns 0.
		/// </summary>
		internal uint GetCANopenBaud(byte Idx)
		{
			uint result = 0;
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
        /// <summary>
        /// FileMode.Create replaces the file each time, so the file next to the executable holds
        /// only the latest ErrLogStr. Nothing here catches I/O exceptions, so a failure to open the
        /// file reaches the caller. Closing the StreamWriter also closes the FileStream.
        /// </summary>
        private void Set_ErrLog()
		{
		    string lsTarget = "";
		    FileStream lsw;
		    StreamWriter lsSW;
		    lsTarget = Application.StartupPath;
		    lsTarget = lsTarget + "/GW7553CPM_ErrLog.txt";
		    lsw = new FileStream(lsTarget, FileMode.Create);
		    lsSW = new StreamWriter(lsw);
		    lsSW.Write(module.ErrLogStr);
		    lsSW.Close();
		}
		/// <summary>
		/// Returns a reply timeout in milliseconds. Bits per character are 1 start bit plus the
		/// data bits and stop bits, plus 1 if there is parity. At 9600 8N1 that is 10 bits,
		/// 10*1000/9600 = 1 ms, plus 1 gives 2, and 100 bytes give 2*100*2 = 400 ms. The integer
		/// division rounds down, so at 115200 a character counts as 1 ms. Any result under 200 is
		/// raised to 200.
		/// </summary>
		private long GetTimeOutValue(uint bytecount)
		{
			long result;			
			byte BitsPerChar;
			BitsPerChar = 1;
			BitsPerChar = (byte)(BitsPerChar + module.comport.databits);
			BitsPerChar = (byte)(BitsPerChar + module.comport.stopbits);
			if (module.comport.parity != 0)  
			{
				BitsPerChar += 1;
			}
    		result = BitsPerChar * 1000/module.comport.baud; 
			result += 1;
			result = (bytecount * result)*2;
			if (result < 200)
            {
				result = 200;
            }			
			return result;
		}
		/// <summary>
		/// DateTime ticks are 100 ns, so dividing by 10000 gives milliseconds. _GetTimeThrough
		/// takes a value from this method and returns the elapsed milliseconds.
		/// </summary>
		private long _GetTimeTicks()
		{
			return DateTime.Now.Ticks/10000;
		}
		private long _GetTimeThrough(long time)
		{
			return DateTime.Now.Ticks/10000 - time;
		}	
		/// <summary>
		/// Closes a status message box found by its window title: mode 0 looks for the save box and
		/// mode 1 for the load box. PostMessage queues WM_CLOSE, and FindWindow returns zero when
		/// no such window exists, in which case nothing happens.
		/// </summary>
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
			ptr = FindWindow(null, ProcessName);    //找到messagebox狀態視窗
			if (  ptr != IntPtr.Zero )
			{
				// PostMessage returns without waiting for the box to close.
				PostMessage(ptr, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
			}
		}
		private void timer2_Tick(object sender, EventArgs e)
		{
			// The trigger is cleared before the state is queued, so each setting of timer2_tri
			// starts the job at most once. A job already running is never overwritten, because the
			// worker must be at Do_nothing.
			if (IsComOpen && timer2_tri && module.iScanUserProcess == module.myDic["Do_nothing"])
			{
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
				// All three flags are reset together so this block runs once for each finished job
				// and does not run again on the next tick.
				SaveToDeviceOK = 0;
				LoadFromDeviceOK = 0;
				Normal_Setting_Flag = 0;
				treeView1.Enabled = true;
				Set_Control_Object(1);
				this.Cursor = Cursors.Default;
			}
			// The states the worker set from the last switch-state reply; 0 until the first one.
			switch (DxState)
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
			// DSW_State 1 shows "Nor", 2 shows "Set", and anything else, including 0 before any
			// reply, shows "None".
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
		/// <summary>
		/// The command is sent and the UI thread sleeps for 1 s even when the worker is busy; only
		/// the follow-up job is refused in that case. On success the worker takes over from
		/// RECV_PARA_PARTA. Its completion code 3 makes timer1_Tick clear Test_Function_Start and
		/// open Form2.
		/// </summary>
		private void testToolStripMenuItem_Click(object sender, EventArgs e)
		{						
			Send_Command_String = "TestCPMFunction";
			module.JobResult = module.Send_CmdString_To_COM(hPort, Send_Command_String);
			Test_Function_Start = true;  
			Thread.Sleep(1000);  
			
            string tmpStr;  	
       
		    if  (module.iScanUserProcess == module.myDic["Do_nothing"])							//Do_nothing->0
            {
				byte ID=0;
				// Check_Module_Config fills in ID. On false, the ID names the device that is
				// reported as empty.
				if (Check_Module_Config(ref ID)) 
			    {
                    SendModuleConfigData();                            //為Save to Device 做准備。
                    SaveToDeviceOK=1;   
			        treeView1.Enabled = false;			
			        this.Cursor = Cursors.WaitCursor;
			        Set_Control_Object(0);
					// The worker state is switched last, after SaveToDeviceOK and the UI lock that
					// timer1_Tick relies on are in place.
					module.iScanUserProcess = module.myDic["RECV_PARA_PARTA"];	  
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
		/// <summary>
		/// Form1 copies STRUC_Log.Text into its text box in its constructor, so it must be created
		/// after the receive; whatever the receive leaves there is what it shows. The fixed 1 s
		/// sleep blocks the UI and is the only wait for the reply.
		/// </summary>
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
            Send_Command_String = "LogDataFunction";
            module.JobResult = module.Send_CmdString_To_COM(hPort, Send_Command_String);
            Thread.Sleep(1000);
            module.Recv_CmdString_from_com(hPort, 10, module.bytecount);
            Form1 LogValueform = new Form1();
            LogValueform.Show(this);
        }

		/// <summary>
		/// This waits 2 s instead of 1 s and receives with 12 instead of 10 before Diag_Form is
		/// opened.
		/// </summary>
		private void diagToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Send_Command_String = "Send__Diagnosis";
			module.JobResult = module.Send_CmdString_To_COM(hPort, Send_Command_String);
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
            // Binding the array fills the combo box; with no ports the selected index is -1, and
            // the lookup below throws.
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
                // Indexes 6, 1, 0 and 0 select 115200 baud, 8 data bits, 1 stop bit and parity 0.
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

        /// <summary>
        /// The byte cast wraps values outside 0 to 255, so -1 would be stored as 255.
        /// </summary>
        private void PortComboBoxSet(int port)
        {
            if (IsComEdit == true)
                module.comedit.port = (byte)port;
            else
                module.comport.port = (byte)port;
        }

        /// <summary>
        /// Indexes 0 to 6 select 2400 up to 115200 baud; any other index also gives 115200. Like
        /// the other setters here, it writes module.comedit when IsComEdit is true and
        /// module.comport otherwise.
        /// </summary>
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
                default:
                    if (IsComEdit == true)
                        module.comedit.baud = 115200;
                    else
                        module.comport.baud = 115200;
                    break;
            }
        }

        /// <summary>
        /// Index 0 gives 7 data bits; every other index gives 8.
        /// </summary>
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

        /// <summary>
        /// Index 1 gives 2 stop bits; every other index gives 1.
        /// </summary>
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
                default:
                    if (IsComEdit == true)
                        module.comedit.stopbits = 1;
                    else
                        module.comport.stopbits = 1;
                    break;
            }
        }

        /// <summary>
        /// Indexes 0, 1 and 2 are stored as they are, and anything else becomes 0. GetTimeOutValue
        /// adds one bit to each character for any nonzero value.
        /// </summary>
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
            // int.Parse throws FormatException if the picked characters are not digits, for
            // example "COM1a". Nothing here catches that.
            int n = int.Parse(SubPortsStr);
            //n偏移變為port，因此n=n-1
            int p = n - 1;
            //根據n值為port單元格賦值
            PortComboBoxSet(p);
            // Choosing any port also resets the line settings to the same 115200 8N1 defaults that
            // GetComportList uses.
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
			// Components are disposed only on an explicit Dispose call, where disposing is true.
			// The base class always gets the call.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
