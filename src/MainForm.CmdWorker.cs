/*
 * Runs a polling state machine that talks to a device over the serial handle hPort, one step per
 * pass of a loop that lasts while ThreadRun is true. The current step is held in
 * module.iScanUserProcess, which other code sets to start a job and which each case moves forward.
 * Most exchanges take three states: one sends a command string, one records a tick and a limit
 * from GetTimeOutValue, and one polls Recv_CmdString_from_com until the expected reply, a length
 * error or the limit. States 1–3 read the switch state, 10–48 send six parameter blocks and
 * optionally gather test commands, and 60–87 read the blocks back into SLAVE. All states share
 * error_count, Limit_error_count, module.bytecount and the myDic table, which holds both reply
 * codes and the state numbers used for jumps.
 */
using System;
using System.Timers;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace PCPM_Tool
{
	public partial class MainForm : Form
	{
        /// <summary>
        /// Each pass runs at most one case and then sleeps, so a reply that is still arriving is
        /// polled again on a later pass instead of being waited for inside a case. The locals keep
        /// their values between passes: the timer states fill iStartTime and iNowTime, and the
        /// polling state after them reads both. No other case resets them, so a polling state
        /// entered without its timer state first would judge the timeout against the values left by
        /// an earlier exchange.
        /// </summary>
        private void CmdWorker_DoWork(object sender, DoWorkEventArgs e)
		{
            // Rebuilt from scratch before each error box, so text from an earlier failure never
            // carries over into a new message.
            string errer_msg = "";

            // Despite its name, this holds the timeout limit returned by GetTimeOutValue,
            // sometimes with a fixed margin added. The polling states compare the elapsed value
            // against it.
            long iStartTime = 0;
            // Tick taken by _GetTimeTicks in a timer state; _GetTimeThrough later measures the
            // time that has passed since this value.
            long iNowTime = 0;
            // Elapsed value computed in a polling state. It is read only when the reply matched
            // none of the expected codes, and it is also written into the timeout log line.
            long iThroughTime = 0;

            // Number of bytes in the block currently being sent in cases 13, 19, 25, 31, 37 and
            // 43.
            int temp = 0;
            // Expected reply size for the load path, worked out in the timer states from 65 onward
            // and used both for module.recvdatasize and for the timeout.
            UInt32 DataSize = 0;

			// The loop checks ThreadRun once per pass, so clearing that flag ends the method only
			// after the current case and the 10 sleep have finished.
			while (ThreadRun)
			{
                // Every state number maps to one case below. A value with no case, such as 4, does
                // nothing in the switch, so the pass only sleeps and runs the checks after it.
                switch (module.iScanUserProcess)
                {
                    case 0:
                        // Idle state. It sleeps longer than the 10 used by the working states and,
                        // together with that sleep, keeps an idle loop from using a full core.
                        Thread.Sleep(100);
                        // Clearing the count here means that a failure limit reached in one job
                        // does not carry over into the next job started from idle.
                        error_count = 0;
                        break;
                    case 1:
                        // The receive offset starts at zero so that Recv_CmdString_from_com reads
                        // the coming reply from its beginning rather than from where an earlier
                        // exchange stopped.
                        module.bytecount = 0;
                        timer2_tri = false;  // stop the timeout check to speed up recv data.
                        // Opens the read of the switch state. The reply to this command is decoded
                        // in case 3.
                        Send_Command_String = "LANNOTRA--7553CPM";
                        // If the send does not return NoError, the state is left unchanged, so the
                        // same send is simply tried again on the next pass.
                        module.JobResult = module.Send_CmdString_To_COM(hPort, Send_Command_String);
                        if (module.JobResult == module.myDic["NoError"])
                            module.iScanUserProcess++;
                        break;
                    case 2:
                        // Limit for the switch-state reply, obtained by passing 13 to
                        // GetTimeOutValue. The tick is taken next, and case 3 measures against
                        // both values.
                        iStartTime = GetTimeOutValue(13);
                        iNowTime = _GetTimeTicks();
                        module.iScanUserProcess++;
                        break;
                    case 3:
                        // Storing the case number in myDic["Now_Case"] serves two purposes: it
                        // labels the error log entries, and the timeout branch reads it back to
                        // remain in this state.
                        module.myDic["Now_Case"] = 3;
                        // Reply type 0 selects the switch-state reply. module.bytecount tells the
                        // receive how far the reply has already been read across earlier passes.
                        module.JobResult = module.Recv_CmdString_from_com(hPort, 0, module.bytecount);
                        // The four switch-state replies differ only in two outputs. DxState
                        // is 1 for an OK reply and 2 for an ERROR reply. DSW_State is 1 for Nor
                        // and 2 for Set.
                        if (module.JobResult == module.myDic["DxState_OK_Nor"])
                        {
                            // With an OK reply and the Nor position, DxState is set to 1 and
                            // DSW_State to 1.
                            module.Add_ErrStr(module.myDic["OK"], "DxState_OK_Nor");
                            // The switch-state read is the only exchange in this method that turns
                            // timer2_tri back on; every send state turns it off.
                            timer2_tri = true; // start the timeout check
                            module.bytecount = 0;
                            error_count = 0;
                            DxState = 1;
                            STRUC_ProfiParas.DSW_State = 1;  // 1 is Nor
                            // Ends the job by moving to the state stored under NoError; the same
                            // key also serves as the success code of the send calls.
                            module.iScanUserProcess = module.myDic["NoError"]; //finished
                        }
                        else if (module.JobResult == module.myDic["DxState_OK_Set"])
                        {
                            // With an OK reply and the Set position, DxState is set to 1 and
                            // DSW_State to 2.
                            module.Add_ErrStr(module.myDic["OK"], "DxState_OK_Set");
                            timer2_tri = true; // start the timeout check
                            module.bytecount = 0;
                            error_count = 0;
                            DxState = 1;
                            STRUC_ProfiParas.DSW_State = 2;  // 2 is Set
                            module.iScanUserProcess = module.myDic["NoError"]; //finished
                        }
                        else if (module.JobResult == module.myDic["DxState_ERROR_Nor"])
                        {
                            // With an ERROR reply and the Nor position, DxState is set to 2 and
                            // DSW_State to 1. The entry is still added under the OK code, because
                            // the exchange itself succeeded.
                            module.Add_ErrStr(module.myDic["OK"], "DxState_ERROR_Nor");
                            timer2_tri = true; // start the timeout check
                            module.bytecount = 0;
                            error_count = 0;
                            DxState = 2;
                            STRUC_ProfiParas.DSW_State = 1;  // 1 is Nor
                            module.iScanUserProcess = module.myDic["NoError"]; //finished
                        }
                        else if (module.JobResult == module.myDic["DxState_ERROR_Set"])
                        {
                            // With an ERROR reply and the Set position, DxState is set to 2 and
                            // DSW_State to 2.
                            module.Add_ErrStr(module.myDic["OK"], "DxState_ERROR_Set");
                            timer2_tri = true; // start the timeout check
                            module.bytecount = 0;
                            error_count = 0;
                            DxState = 2;
                            STRUC_ProfiParas.DSW_State = 2;  // 2 is Set
                            module.iScanUserProcess = module.myDic["NoError"]; //finished
                        }
                        else if (module.JobResult == module.myDic["Still_Recv_Data"])
                        {
                            // The reply is incomplete, so the state stays the same. The offset
                            // grows by one each pass, and that value is passed to the next receive
                            // call.
                            module.Add_ErrStr(module.myDic["OK"], "Still_Recv_Data");
                            module.bytecount += 1;
                        }
                        else if (module.JobResult == module.myDic["Recv_Length_Error"])
                        {
                            // A length error counts toward the shared limit. For example, with a
                            // limit of 3, the first and second errors retry and the third falls to
                            // the else branch.
                            error_count += 1;
                            if (error_count < Limit_error_count)
                            {
                                // Stale bytes are cleared from the port before retrying, so the
                                // resent command's reply is not mixed with what is left of the
                                // broken one.
                                module.Clear_ComData_from_com(hPort);
                                module.bytecount = 0;
                                // Jumps back to the state stored under the command's own name, so
                                // the exchange starts again from its send.
                                module.iScanUserProcess = module.myDic["LANNOTRA--7553CPM"];
                            }
                            else
                            {
                                // Once the limit is reached the state is not changed. The check
                                // after the switch then sees error_count at the limit, shows its
                                // own box, and returns to state 0.
                                module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => Recv_Length_Error");
                                errer_msg = "Receive data error" + System.Environment.NewLine + System.Environment.NewLine;
                                errer_msg += "Please try it again";
                                // MessageBox.Show blocks this worker loop until the user closes
                                // the box, so no state moves forward while the message is open.
                                System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            // Reached on any result not handled above, including nothing yet
                            // received. The elapsed value is compared with the limit that case 2
                            // set.
                            iThroughTime = _GetTimeThrough(iNowTime);
                            // Only a strictly greater elapsed value counts as a timeout; an
                            // elapsed value equal to the limit keeps waiting.
                            if (iThroughTime > iStartTime)
                            {
                                // On a timeout the counter is raised and a retry is scheduled
                                // before the limit is checked. At the limit, the retry state set
                                // here is overwritten by the check after the switch.
                                module.Clear_ComData_from_com(hPort);
                                error_count += 1;
                                module.bytecount = 0;
                                module.iScanUserProcess = module.myDic["LANNOTRA--7553CPM"];
                                if (error_count >= Limit_error_count)
                                {
                                    // The log line holds both the elapsed value and the limit, so
                                    // the size of the overrun can be read from the log.
                                    module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => TimeThrough=" + iThroughTime.ToString() + " timeout=" + iStartTime.ToString());
                                    errer_msg = "Receive data timeout" + System.Environment.NewLine + System.Environment.NewLine;
                                    errer_msg += "Please try it again";
                                    System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                }
                            }
                            else
                            {
                                // Now_Case was set to 3 at the top of this case, so this keeps the
                                // machine in case 3 for the next poll.
                                module.iScanUserProcess = module.myDic["Now_Case"];
                            }

                        }
                        break;
                    case 10:
                        // Start of the save path. Each of blocks A to F repeats the same pattern:
                        // command, ready reply, data, acknowledgement.
                        module.bytecount = 0;
                        timer2_tri = false;  // stop the timeout check to speed up recv data.
                        // Asks the device to prepare for block A; case 12 waits for its ready
                        // reply.
                        Send_Command_String = "RECV_PARA_PARTA";
                        module.JobResult = module.Send_CmdString_To_COM(hPort, Send_Command_String);
                        // A failed send keeps the state unchanged, so the command goes out again
                        // after the next sleep.
                        if (module.JobResult == module.myDic["NoError"])
                            module.iScanUserProcess++;
                        break;

                    case 11:
                        // The ready replies use 12 as the size passed to GetTimeOutValue, which is
                        // one less than the switch-state reply uses.
                        iStartTime = GetTimeOutValue(12);
                        iNowTime = _GetTimeTicks();
                        module.iScanUserProcess++;
                        break;
                    case 12:
                        module.myDic["Now_Case"] = 12;
                        // Reply type 1 is the ready reply that comes before each block is sent.
                        module.JobResult = module.Recv_CmdString_from_com(hPort, 1, module.bytecount);
                        if (module.JobResult == module.myDic["READY_PART_A_OK"])
                        {
                            module.Add_ErrStr(module.myDic["OK"], "READY_PART_A_OK");
                            module.bytecount = 0;
                            error_count = 0;
                            // Moving up one leads to case 13, which sends the block A bytes.
                            module.iScanUserProcess++; //finished
                        }
                        else if (module.JobResult == module.myDic["NONE_SETTING_OK"])
                        {
                            // The device replied that it is not in setting mode. State 4 has no
                            // case in this switch, so the loop idles there until other code, or
                            // tricomclose, changes the state.
                            module.iScanUserProcess = 4;
                            System.Windows.Forms.MessageBox.Show("Please Select 'Setting' mode on GW-7553-CPM(DIP Switch), and reboot!!", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            // SaveToDeviceOK is set to 2 here just as it is on a finished save, so
                            // it alone does not tell a caller whether the save completed;
                            // Normal_Setting_Flag is set to 1 only on this path.
                            SaveToDeviceOK = 2;
                            Normal_Setting_Flag = 1;
                        }
                        else if (module.JobResult == module.myDic["Still_Recv_Data"])
                        {
                            module.Add_ErrStr(module.myDic["OK"], "Still_Recv_Data");
                            module.bytecount += 1;
                        }
                        else if (module.JobResult == module.myDic["Recv_Length_Error"])
                        {
                            // Same retry rule as the switch-state read, except that the retry goes
                            // back to the block A command.
                            error_count += 1;
                            if (error_count < Limit_error_count)
                            {
                                module.Clear_ComData_from_com(hPort);
                                module.bytecount = 0;
                                // Returns to the state stored under RECV_PARA_PARTA, which repeats
                                // the block A request from its start.
                                module.iScanUserProcess = module.myDic["RECV_PARA_PARTA"];
                            }
                            else
                            {
                                module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => Recv_Length_Error");
                                errer_msg = "Receive data error" + System.Environment.NewLine + System.Environment.NewLine;
                                errer_msg += "Please try it again";
                                System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            // Timeout on the block A ready reply, judged against the limit set in
                            // case 11.
                            iThroughTime = _GetTimeThrough(iNowTime);
                            if (iThroughTime > iStartTime)
                            {
                                module.Clear_ComData_from_com(hPort);
                                error_count += 1;
                                module.bytecount = 0;
                                // Each retry, whether caused by a length error or a timeout,
                                // restarts block A from its command rather than resending only the
                                // data.
                                module.iScanUserProcess = module.myDic["RECV_PARA_PARTA"];
                                if (error_count >= Limit_error_count)
                                {
                                    module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => TimeThrough=" + iThroughTime.ToString() + " timeout=" + iStartTime.ToString());
                                    errer_msg = "Receive data timeout" + System.Environment.NewLine + System.Environment.NewLine;
                                    errer_msg += "Please try it again";
                                    System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                }
                            }
                            else
                            {
                                // The state stays at 12 until a reply arrives or the limit passes.
                                module.iScanUserProcess = module.myDic["Now_Case"];
                            }
                        }
                        break;

                    case 13:
                        // Block A goes out whole, one byte per entry of sData_PartA. Blocks B-F
                        // instead carry their length in entry 0 (see case 19). An empty list gives
                        // temp 0 and a zero-length array.
                        temp = sData_PartA.Count;
                        byte[] SendData_PartA = new byte[temp];
                        for (int i = 0; i < temp; i++)
                            SendData_PartA[i] = Convert.ToByte(sData_PartA[i]);
                        // Sends exactly temp bytes. On any result other than NoError the state
                        // stays at 13, so the whole array is built and sent again on the next
                        // pass.
                        module.JobResult = module.Send_data_to_com(hPort, ref SendData_PartA, temp);
                        if (module.JobResult == module.myDic["NoError"])
                            module.iScanUserProcess++;
                        break;

                    case 14:
                        // The limit grows with the block size, plus a fixed margin of 5000. For
                        // example, a block A of 100 entries gives GetTimeOutValue(112) + 5000.
                        iStartTime = GetTimeOutValue(12 + (uint)sData_PartA.Count) + 5000;
                        // The tick is taken after the data send has returned, so the time spent
                        // sending is not counted against this limit.
                        iNowTime = _GetTimeTicks();
                        module.iScanUserProcess++;
                        break;
                    case 15:
                        module.myDic["Now_Case"] = 15;
                        // Reply type 2 is the acknowledgement that follows a data block; it can be
                        // an OK or an ERROR for that block.
                        module.JobResult = module.Recv_CmdString_from_com(hPort, 2, module.bytecount);
                        if (module.JobResult == module.myDic["OKKKK_PART_A"])
                        {
                            module.Add_ErrStr(module.myDic["OK"], "OKKKK_PART_A");
                            module.bytecount = 0;
                            error_count = 0;
                            // Waits 1000 after an accepted block before asking for the next one.
                            Thread.Sleep(1000);

                            // Block A is done and the machine moves to the state stored under
                            // RECV_PARA_PARTB.
                            module.iScanUserProcess = module.myDic["RECV_PARA_PARTB"]; //finished
                        }
                        else if (module.JobResult == module.myDic["ERROR_PART_A"])
                        {
                            // A rejected block is retried from the block A command, and it counts
                            // toward the same limit as length errors and timeouts.
                            error_count += 1;
                            if (error_count < Limit_error_count)
                            {
                                module.Clear_ComData_from_com(hPort);
                                module.bytecount = 0;
                                module.iScanUserProcess = module.myDic["RECV_PARA_PARTA"];
                            }
                            else
                            {
                                module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => ERROR_PART_A");
                                // The rejection message has no "try again" line, unlike the
                                // receive errors.
                                errer_msg = "Send Common Paras Error" + System.Environment.NewLine;
                                System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            }
                        }
                        else if (module.JobResult == module.myDic["Still_Recv_Data"])
                        {
                            // The acknowledgement has not fully arrived; the offset grows and the
                            // poll continues on the next pass.
                            module.Add_ErrStr(module.myDic["OK"], "Still_Recv_Data");
                            module.bytecount += 1;
                        }
                        else if (module.JobResult == module.myDic["Recv_Length_Error"])
                        {
                            // A length error on the acknowledgement also restarts block A from its
                            // command.
                            error_count += 1;
                            if (error_count < Limit_error_count)
                            {
                                module.Clear_ComData_from_com(hPort);
                                module.bytecount = 0;
                                module.iScanUserProcess = module.myDic["RECV_PARA_PARTA"];
                            }
                            else
                            {
                                module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => Recv_Length_Error");
                                errer_msg = "Receive data error" + System.Environment.NewLine + System.Environment.NewLine;
                                errer_msg += "Please try it again";
                                System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            // Timeout on the block A acknowledgement, judged against the
                            // size-based limit from case 14.
                            iThroughTime = _GetTimeThrough(iNowTime);
                            if (iThroughTime > iStartTime)
                            {
                                module.Clear_ComData_from_com(hPort);
                                error_count += 1;
                                module.bytecount = 0;
                                // A timed-out acknowledgement restarts from the block A command,
                                // so the device is asked again before the data is resent.
                                module.iScanUserProcess = module.myDic["RECV_PARA_PARTA"];
                                if (error_count >= Limit_error_count)
                                {
                                    module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => TimeThrough=" + iThroughTime.ToString() + " timeout=" + iStartTime.ToString());
                                    errer_msg = "Receive data timeout" + System.Environment.NewLine + System.Environment.NewLine;
                                    errer_msg += "Please try it again";
                                    System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                }
                            }
                            else
                            {
                                // Stays in case 15 while time remains.
                                module.iScanUserProcess = module.myDic["Now_Case"];
                            }
                        }
                        break;

                    case 16:
                        // Block B follows the same sequence as block A: command, ready reply in
                        // case 18, data in case 19, acknowledgement in case 21.
                        module.bytecount = 0;
                        timer2_tri = false;  // stop the timeout check to speed up recv data.
                        Send_Command_String = "RECV_PARA_PARTB";
                        // A failed send retries on the next pass.
                        module.JobResult = module.Send_CmdString_To_COM(hPort, Send_Command_String);
                        if (module.JobResult == module.myDic["NoError"])
                            module.iScanUserProcess++;
                        break;

                    case 17:
                        // The ready-reply limit for block B is the same as for block A.
                        iStartTime = GetTimeOutValue(12);
                        iNowTime = _GetTimeTicks();
                        module.iScanUserProcess++;
                        break;
                    case 18:
                        module.myDic["Now_Case"] = 18;
                        // Type 1 again: the block B ready reply.
                        module.JobResult = module.Recv_CmdString_from_com(hPort, 1, module.bytecount);
                        if (module.JobResult == module.myDic["READY_PART_B_OK"])
                        {
                            module.Add_ErrStr(module.myDic["OK"], "READY_PART_B_OK");
                            module.bytecount = 0;
                            error_count = 0;
                            // Goes on to case 19 to send the block B data.
                            module.iScanUserProcess++; //finished
                        }
                        else if (module.JobResult == module.myDic["Still_Recv_Data"])
                        {
                            module.Add_ErrStr(module.myDic["OK"], "Still_Recv_Data");
                            module.bytecount += 1;
                        }
                        else if (module.JobResult == module.myDic["Recv_Length_Error"])
                        {
                            // A length error on the block B ready reply retries from the block B
                            // command, not from block A.
                            error_count += 1;
                            if (error_count < Limit_error_count)
                            {
                                module.Clear_ComData_from_com(hPort);
                                module.bytecount = 0;
                                // Jumps back to the state stored under RECV_PARA_PARTB.
                                module.iScanUserProcess = module.myDic["RECV_PARA_PARTB"];
                            }
                            else
                            {
                                module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => Recv_Length_Error");
                                errer_msg = "Receive data error" + System.Environment.NewLine + System.Environment.NewLine;
                                errer_msg += "Please try it again";
                                System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            // Timeout on the block B ready reply, judged against the limit from
                            // case 17.
                            iThroughTime = _GetTimeThrough(iNowTime);
                            if (iThroughTime > iStartTime)
                            {
                                module.Clear_ComData_from_com(hPort);
                                error_count += 1;
                                module.bytecount = 0;
                                module.iScanUserProcess = module.myDic["RECV_PARA_PARTB"];
                                if (error_count >= Limit_error_count)
                                {
                                    module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => TimeThrough=" + iThroughTime.ToString() + " timeout=" + iStartTime.ToString());
                                    errer_msg = "Receive data timeout" + System.Environment.NewLine + System.Environment.NewLine;
                                    errer_msg += "Please try it again";
                                    System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                }
                            }
                            else
                            {
                                // Stays in case 18 while time remains.
                                module.iScanUserProcess = module.myDic["Now_Case"];
                            }
                        }
                        break;

                    case 19:
                        // Entry 0 holds the byte count, and entries 1 through temp hold the bytes.
                        // For example, a list of 4, 10, 20, 30, 40 sends the four bytes 10, 20,
                        // 30, 40. Entry 0 must not be larger than Count − 1, and each byte entry
                        // must convert to a value from 0 to 255.
                        temp = Convert.ToInt16(sData_PartB[0]);
                        byte[] SendData_PartB = new byte[temp];
                        for (int i = 0; i < temp; i++)
                            SendData_PartB[i] = Convert.ToByte(sData_PartB[i + 1]);
                        // The array has exactly temp elements, and that same count goes to the
                        // send call.
                        module.JobResult = module.Send_data_to_com(hPort, ref SendData_PartB, temp);
                        if (module.JobResult == module.myDic["NoError"])
                            module.iScanUserProcess++;
                        break;

                    case 20:
                        // Count includes the length entry. A block B list of 51 entries, which is
                        // 50 bytes plus the length, gives GetTimeOutValue(63) + 5000.
                        iStartTime = GetTimeOutValue(12 + (uint)sData_PartB.Count) + 5000;
                        iNowTime = _GetTimeTicks();
                        module.iScanUserProcess++;
                        break;
                    case 21:
                        module.myDic["Now_Case"] = 21;
                        // Type 2: the acknowledgement for block B.
                        module.JobResult = module.Recv_CmdString_from_com(hPort, 2, module.bytecount);
                        if (module.JobResult == module.myDic["OKKKK_PART_B"])
                        {
                            module.Add_ErrStr(module.myDic["OK"], "OKKKK_PART_B");
                            module.bytecount = 0;
                            error_count = 0;
                            // Waits 1000 before moving on to block C.
                            Thread.Sleep(1000);
                            module.iScanUserProcess = module.myDic["RECV_PARA_PARTC"]; //finished
                        }
                        else if (module.JobResult == module.myDic["ERROR_PART_B"])
                        {
                            // A rejected block B is retried from the block B command.
                            error_count += 1;
                            if (error_count < Limit_error_count)
                            {
                                module.Clear_ComData_from_com(hPort);
                                module.bytecount = 0;
                                module.iScanUserProcess = module.myDic["RECV_PARA_PARTB"];
                            }
                            else
                            {
                                module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => ERROR_PART_B");
                                // The message text is the same one used for a rejection of every
                                // block.
                                errer_msg = "Send Common Paras Error" + System.Environment.NewLine;
                                System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            }
                        }
                        else if (module.JobResult == module.myDic["Still_Recv_Data"])
                        {
                            module.Add_ErrStr(module.myDic["OK"], "Still_Recv_Data");
                            // Partial acknowledgement; the offset grows by one.
                            module.bytecount += 1;
                        }
                        else if (module.JobResult == module.myDic["Recv_Length_Error"])
                        {
                            // A length error on the block B acknowledgement goes back to the block
                            // B command.
                            error_count += 1;
                            if (error_count < Limit_error_count)
                            {
                                module.Clear_ComData_from_com(hPort);
                                module.bytecount = 0;
                                module.iScanUserProcess = module.myDic["RECV_PARA_PARTB"];
                            }
                            else
                            {
                                module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => Recv_Length_Error");
                                errer_msg = "Receive data error" + System.Environment.NewLine + System.Environment.NewLine;
                                errer_msg += "Please try it again";
                                System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            // Timeout on the block B acknowledgement, judged against the limit
                            // from case 20.
                            iThroughTime = _GetTimeThrough(iNowTime);
                            if (iThroughTime > iStartTime)
                            {
                                module.Clear_ComData_from_com(hPort);
                                error_count += 1;
                                module.bytecount = 0;
                                module.iScanUserProcess = module.myDic["RECV_PARA_PARTB"];
                                if (error_count >= Limit_error_count)
                                {
                                    module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => TimeThrough=" + iThroughTime.ToString() + " timeout=" + iStartTime.ToString());
                                    errer_msg = "Receive data timeout" + System.Environment.NewLine + System.Environment.NewLine;
                                    errer_msg += "Please try it again";
                                    System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                }
                            }
                            else
                            {
                                // Stays in case 21 while time remains.
                                module.iScanUserProcess = module.myDic["Now_Case"];
                            }
                        }
                        break;
                    case 22:
                        // Block C uses cases 22 to 27 in the same order as block B.
                        module.bytecount = 0;
                        timer2_tri = false;  // stop the timeout check to speed up recv data.
                        Send_Command_String = "RECV_PARA_PARTC";
                        // A failed send retries on the next pass.
                        module.JobResult = module.Send_CmdString_To_COM(hPort, Send_Command_String);
                        if (module.JobResult == module.myDic["NoError"])
                            module.iScanUserProcess++;
                        break;

                    case 23:
                        // Limit for the block C ready reply.
                        iStartTime = GetTimeOutValue(12);
                        iNowTime = _GetTimeTicks();
                        module.iScanUserProcess++;
                        break;
                    case 24:
                        module.myDic["Now_Case"] = 24;
                        // Type 1: the block C ready reply.
                        module.JobResult = module.Recv_CmdString_from_com(hPort, 1, module.bytecount);
                        if (module.JobResult == module.myDic["READY_PART_C_OK"])
                        {
                            module.Add_ErrStr(module.myDic["OK"], "READY_PART_C_OK");
                            module.bytecount = 0;
                            error_count = 0;
                            // Goes on to case 25 to send the block C data.
                            module.iScanUserProcess++; //finished
                        }
                        else if (module.JobResult == module.myDic["Still_Recv_Data"])
                        {
                            module.Add_ErrStr(module.myDic["OK"], "Still_Recv_Data");
                            module.bytecount += 1;
                        }
                        else if (module.JobResult == module.myDic["Recv_Length_Error"])
                        {
                            // A length error restarts block C from its command.
                            error_count += 1;
                            if (error_count < Limit_error_count)
                            {
                                module.Clear_ComData_from_com(hPort);
                                module.bytecount = 0;
                                module.iScanUserProcess = module.myDic["RECV_PARA_PARTC"];
                            }
                            else
                            {
                                module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => Recv_Length_Error");
                                errer_msg = "Receive data error" + System.Environment.NewLine + System.Environment.NewLine;
                                errer_msg += "Please try it again";
                                System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            // Timeout on the block C ready reply, judged against the limit from
                            // case 23.
                            iThroughTime = _GetTimeThrough(iNowTime);
                            if (iThroughTime > iStartTime)
                            {
                                module.Clear_ComData_from_com(hPort);
                                error_count += 1;
                                module.bytecount = 0;
                                module.iScanUserProcess = module.myDic["RECV_PARA_PARTC"];
                                if (error_count >= Limit_error_count)
                                {
                                    module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => TimeThrough=" + iThroughTime.ToString() + " timeout=" + iStartTime.ToString());
                                    errer_msg = "Receive data timeout" + System.Environment.NewLine + System.Environment.NewLine;
                                    errer_msg += "Please try it again";
                                    System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                }
                            }
                            else
                            {
                                // Stays in case 24 while time remains.
                                module.iScanUserProcess = module.myDic["Now_Case"];
                            }
                        }
                        break;

                    case 25:
                        // Block C uses the same layout as block B: entry 0 is the length and the
                        // bytes follow it.
                        temp = Convert.ToInt16(sData_PartC[0]);
                        byte[] SendData_PartC = new byte[temp];
                        for (int i = 0; i < temp; i++)
                            SendData_PartC[i] = Convert.ToByte(sData_PartC[i + 1]);
                        // A failed send rebuilds the array and sends it again on the next pass.
                        module.JobResult = module.Send_data_to_com(hPort, ref SendData_PartC, temp);
                        if (module.JobResult == module.myDic["NoError"])
                            module.iScanUserProcess++;
                        break;

                    case 26:
                        // Size-based limit for block C. The 12 plus Count is passed to
                        // GetTimeOutValue, and the margin is added to the result.
                        iStartTime = GetTimeOutValue(12+(uint)sData_PartC.Count) + 5000;
                        iNowTime = _GetTimeTicks();
                        module.iScanUserProcess++;
                        break;
                    case 27:
                        module.myDic["Now_Case"] = 27;
                        // Type 2: the acknowledgement for block C.
                        module.JobResult = module.Recv_CmdString_from_com(hPort, 2, module.bytecount);
                        if (module.JobResult == module.myDic["OKKKK_PART_C"])
                        {
                            module.Add_ErrStr(module.myDic["OK"], "OKKKK_PART_C");
                            module.bytecount = 0;
                            error_count = 0;
                            // Waits 1000, then moves on to block D.
                            Thread.Sleep(1000);
                            module.iScanUserProcess = module.myDic["RECV_PARA_PARTD"]; //finished
                        }
                        else if (module.JobResult == module.myDic["ERROR_PART_C"])
                        {
                            // A rejected block C is retried from the block C command.
                            error_count += 1;
                            if (error_count < Limit_error_count)
                            {
                                module.Clear_ComData_from_com(hPort);
                                module.bytecount = 0;
                                module.iScanUserProcess = module.myDic["RECV_PARA_PARTC"];
                            }
                            else
                            {
                                module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => ERROR_PART_C");
                                errer_msg = "Send Common Paras Error" + System.Environment.NewLine;
                                System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            }
                        }
                        else if (module.JobResult == module.myDic["Still_Recv_Data"])
                        {
                            // Partial acknowledgement for block C.
                            module.Add_ErrStr(module.myDic["OK"], "Still_Recv_Data");
                            module.bytecount += 1;
                        }
                        else if (module.JobResult == module.myDic["Recv_Length_Error"])
                        {
                            // A length error on the block C acknowledgement goes back to its
                            // command.
                            error_count += 1;
                            if (error_count < Limit_error_count)
                            {
                                module.Clear_ComData_from_com(hPort);
                                module.bytecount = 0;
                                module.iScanUserProcess = module.myDic["RECV_PARA_PARTC"];
                            }
                            else
                            {
                                module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => Recv_Length_Error");
                                errer_msg = "Receive data error" + System.Environment.NewLine + System.Environment.NewLine;
                                errer_msg += "Please try it again";
                                System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            // Timeout on the block C acknowledgement, judged against the limit
                            // from case 26.
                            iThroughTime = _GetTimeThrough(iNowTime);
                            if (iThroughTime > iStartTime)
                            {
                                module.Clear_ComData_from_com(hPort);
                                error_count += 1;
                                module.bytecount = 0;
                                module.iScanUserProcess = module.myDic["RECV_PARA_PARTC"];
                                if (error_count >= Limit_error_count)
                                {
                                    module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => TimeThrough=" + iThroughTime.ToString() + " timeout=" + iStartTime.ToString());
                                    errer_msg = "Receive data timeout" + System.Environment.NewLine + System.Environment.NewLine;
                                    errer_msg += "Please try it again";
                                    System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                }
                            }
                            else
                            {
                                // Stays in case 27 while time remains.
                                module.iScanUserProcess = module.myDic["Now_Case"];
                            }
                        }
                        break;

                    case 28:
                        // Block D uses cases 28 to 33.
                        module.bytecount = 0;
                        timer2_tri = false;  // stop the timeout check to speed up recv data.
                        Send_Command_String = "RECV_PARA_PARTD";
                        // A failed send retries on the next pass.
                        module.JobResult = module.Send_CmdString_To_COM(hPort, Send_Command_String);
                        if (module.JobResult == module.myDic["NoError"])
                            module.iScanUserProcess++;
                        break;

                    case 29:
                        // Limit for the block D ready reply.
                        iStartTime = GetTimeOutValue(12);
                        iNowTime = _GetTimeTicks();
                        module.iScanUserProcess++;
                        break;
                    case 30:
                        module.myDic["Now_Case"] = 30;
                        // Type 1: the block D ready reply.
                        module.JobResult = module.Recv_CmdString_from_com(hPort, 1, module.bytecount);
                        if (module.JobResult == module.myDic["READY_PART_D_OK"])
                        {
                            module.Add_ErrStr(module.myDic["OK"], "READY_PART_D_OK");
                            module.bytecount = 0;
                            error_count = 0;
                            // Goes on to case 31 to send the block D data.
                            module.iScanUserProcess++; //finished
                        }
                        else if (module.JobResult == module.myDic["Still_Recv_Data"])
                        {
                            module.Add_ErrStr(module.myDic["OK"], "Still_Recv_Data");
                            module.bytecount += 1;
                        }
                        else if (module.JobResult == module.myDic["Recv_Length_Error"])
                        {
                            // A length error restarts block D from its command.
                            error_count += 1;
                            if (error_count < Limit_error_count)
                            {
                                module.Clear_ComData_from_com(hPort);
                                module.bytecount = 0;
                                module.iScanUserProcess = module.myDic["RECV_PARA_PARTD"];
                            }
                            else
                            {
                                module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => Recv_Length_Error");
                                errer_msg = "Receive data error" + System.Environment.NewLine + System.Environment.NewLine;
                                errer_msg += "Please try it again";
                                System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            // Timeout on the block D ready reply, judged against the limit from
                            // case 29.
                            iThroughTime = _GetTimeThrough(iNowTime);
                            if (iThroughTime > iStartTime)
                            {
                                module.Clear_ComData_from_com(hPort);
                                error_count += 1;
                                module.bytecount = 0;
                                module.iScanUserProcess = module.myDic["RECV_PARA_PARTD"];
                                if (error_count >= Limit_error_count)
                                {
                                    module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => TimeThrough=" + iThroughTime.ToString() + " timeout=" + iStartTime.ToString());
                                    errer_msg = "Receive data timeout" + System.Environment.NewLine + System.Environment.NewLine;
                                    errer_msg += "Please try it again";
                                    System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                }
                            }
                            else
                            {
                                // Stays in case 30 while time remains.
                                module.iScanUserProcess = module.myDic["Now_Case"];
                            }
                        }
                        break;

                    case 31:
                        // Block D uses the same layout: entry 0 gives the count of the bytes that
                        // follow it.
                        temp = Convert.ToInt16(sData_PartD[0]);
                        byte[] SendData_PartD = new byte[temp];
                        for (int i = 0; i < temp; i++)
                            SendData_PartD[i] = Convert.ToByte(sData_PartD[i + 1]);
                        // A failed send rebuilds the array and sends it again on the next pass.
                        module.JobResult = module.Send_data_to_com(hPort, ref SendData_PartD, temp);
                        if (module.JobResult == module.myDic["NoError"])
                            module.iScanUserProcess++;
                        break;

                    case 32:
                        // Size-based limit for block D, measured from the tick taken next.
                        iStartTime = GetTimeOutValue(12 + (uint)sData_PartD.Count) + 5000;
                        iNowTime = _GetTimeTicks();
                        module.iScanUserProcess++;
                        break;
                    case 33:
                        module.myDic["Now_Case"] = 33;
                        // Type 2: the acknowledgement for block D.
                        module.JobResult = module.Recv_CmdString_from_com(hPort, 2, module.bytecount);
                        if (module.JobResult == module.myDic["OKKKK_PART_D"])
                        {
                            module.Add_ErrStr(module.myDic["OK"], "OKKKK_PART_D");
                            module.bytecount = 0;
                            error_count = 0;
                            // Waits 1000, then moves on to block E.
                            Thread.Sleep(1000);
                            module.iScanUserProcess = module.myDic["RECV_PARA_PARTE"]; //finished
                        }
                        else if (module.JobResult == module.myDic["ERROR_PART_D"])
                        {
                            // A rejected block D is retried from the block D command.
                            error_count += 1;
                            if (error_count < Limit_error_count)
                            {
                                module.Clear_ComData_from_com(hPort);
                                module.bytecount = 0;
                                module.iScanUserProcess = module.myDic["RECV_PARA_PARTD"];
                            }
                            else
                            {
                                module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => ERROR_PART_D");
                                errer_msg = "Send Common Paras Error" + System.Environment.NewLine;
                                System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            }
                        }
                        else if (module.JobResult == module.myDic["Still_Recv_Data"])
                        {
                            // Partial acknowledgement for block D.
                            module.Add_ErrStr(module.myDic["OK"], "Still_Recv_Data");
                            module.bytecount += 1;
                        }
                        else if (module.JobResult == module.myDic["Recv_Length_Error"])
                        {
                            // A length error on the block D acknowledgement goes back to its
                            // command.
                            error_count += 1;
                            if (error_count < Limit_error_count)
                            {
                                module.Clear_ComData_from_com(hPort);
                                module.bytecount = 0;
                                module.iScanUserProcess = module.myDic["RECV_PARA_PARTD"];
                            }
                            else
                            {
                                module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => Recv_Length_Error");
                                errer_msg = "Receive data error" + System.Environment.NewLine + System.Environment.NewLine;
                                errer_msg += "Please try it again";
                                System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            // Timeout on the block D acknowledgement, judged against the limit
                            // from case 32.
                            iThroughTime = _GetTimeThrough(iNowTime);
                            if (iThroughTime > iStartTime)
                            {
                                module.Clear_ComData_from_com(hPort);
                                error_count += 1;
                                module.bytecount = 0;
                                module.iScanUserProcess = module.myDic["RECV_PARA_PARTD"];
                                if (error_count >= Limit_error_count)
                                {
                                    module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => TimeThrough=" + iThroughTime.ToString() + " timeout=" + iStartTime.ToString());
                                    errer_msg = "Receive data timeout" + System.Environment.NewLine + System.Environment.NewLine;
                                    errer_msg += "Please try it again";
                                    System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                }
                            }
                            else
                            {
                                // Stays in case 33 while time remains.
                                module.iScanUserProcess = module.myDic["Now_Case"];
                            }
                        }
                        break;

                    case 34:
                        // Block E uses cases 34 to 39.
                        module.bytecount = 0;
                        timer2_tri = false;  // stop the timeout check to speed up recv data.
                        Send_Command_String = "RECV_PARA_PARTE";
                        // A failed send retries on the next pass.
                        module.JobResult = module.Send_CmdString_To_COM(hPort, Send_Command_String);
                        if (module.JobResult == module.myDic["NoError"])
                            module.iScanUserProcess++;
                        break;

                    case 35:
                        // Limit for the block E ready reply.
                        iStartTime = GetTimeOutValue(12);
                        iNowTime = _GetTimeTicks();
                        module.iScanUserProcess++;
                        break;
                    case 36:
                        module.myDic["Now_Case"] = 36;
                        // Type 1: the block E ready reply.
                        module.JobResult = module.Recv_CmdString_from_com(hPort, 1, module.bytecount);
                        if (module.JobResult == module.myDic["READY_PART_E_OK"])
                        {
                            module.Add_ErrStr(module.myDic["OK"], "READY_PART_E_OK");
                            module.bytecount = 0;
                            error_count = 0;
                            // Goes on to case 37 to send the block E data.
                            module.iScanUserProcess++; //finished
                        }
                        else if (module.JobResult == module.myDic["Still_Recv_Data"])
                        {
                            module.Add_ErrStr(module.myDic["OK"], "Still_Recv_Data");
                            module.bytecount += 1;
                        }
                        else if (module.JobResult == module.myDic["Recv_Length_Error"])
                        {
                            // A length error restarts block E from its command.
                            error_count += 1;
                            if (error_count < Limit_error_count)
                            {
                                module.Clear_ComData_from_com(hPort);
                                module.bytecount = 0;
                                module.iScanUserProcess = module.myDic["RECV_PARA_PARTE"];
                            }
                            else
                            {
                                module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => Recv_Length_Error");
                                errer_msg = "Receive data error" + System.Environment.NewLine + System.Environment.NewLine;
                                errer_msg += "Please try it again";
                                System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            // Timeout on the block E ready reply, judged against the limit from
                            // case 35.
                            iThroughTime = _GetTimeThrough(iNowTime);
                            if (iThroughTime > iStartTime)
                            {
                                module.Clear_ComData_from_com(hPort);
                                error_count += 1;
                                module.bytecount = 0;
                                module.iScanUserProcess = module.myDic["RECV_PARA_PARTE"];
                                if (error_count >= Limit_error_count)
                                {
                                    module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => TimeThrough=" + iThroughTime.ToString() + " timeout=" + iStartTime.ToString());
                                    errer_msg = "Receive data timeout" + System.Environment.NewLine + System.Environment.NewLine;
                                    errer_msg += "Please try it again";
                                    System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                }
                            }
                            else
                            {
                                // Stays in case 36 while time remains.
                                module.iScanUserProcess = module.myDic["Now_Case"];
                            }
                        }
                        break;

                    case 37:
                        // Block E uses the same length-prefixed layout as blocks B to D.
                        temp = Convert.ToInt16(sData_PartE[0]);
                        byte[] SendData_PartE = new byte[temp];
                        for (int i = 0; i < temp; i++)
                            SendData_PartE[i] = Convert.ToByte(sData_PartE[i + 1]);
                        // A failed send rebuilds the array and sends it again on the next pass.
                        module.JobResult = module.Send_data_to_com(hPort, ref SendData_PartE, temp);
                        if (module.JobResult == module.myDic["NoError"])
                            module.iScanUserProcess++;
                        break;

                    case 38:
                        // Size-based limit for block E.
                        iStartTime = GetTimeOutValue(12 + (uint)sData_PartE.Count) + 5000;
                        iNowTime = _GetTimeTicks();
                        module.iScanUserProcess++;
                        break;
                    case 39:
                        module.myDic["Now_Case"] = 39;
                        // Type 2: the acknowledgement for block E.
                        module.JobResult = module.Recv_CmdString_from_com(hPort, 2, module.bytecount);
                        if (module.JobResult == module.myDic["OKKKK_PART_E"])
                        {
                            module.Add_ErrStr(module.myDic["OK"], "OKKKK_PART_E");
                            module.bytecount = 0;
                            error_count = 0;
                            // Waits 1000, then moves on to the last block, F.
                            Thread.Sleep(1000);
                            module.iScanUserProcess = module.myDic["RECV_PARA_PARTF"]; //finished
                        }
                        else if (module.JobResult == module.myDic["ERROR_PART_E"])
                        {
                            // A rejected block E is retried from the block E command.
                            error_count += 1;
                            if (error_count < Limit_error_count)
                            {
                                module.Clear_ComData_from_com(hPort);
                                module.bytecount = 0;
                                module.iScanUserProcess = module.myDic["RECV_PARA_PARTE"];
                            }
                            else
                            {
                                module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => ERROR_PART_E");
                                errer_msg = "Send Common Paras Error" + System.Environment.NewLine;
                                System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            }
                        }
                        else if (module.JobResult == module.myDic["Still_Recv_Data"])
                        {
                            // Partial acknowledgement for block E.
                            module.Add_ErrStr(module.myDic["OK"], "Still_Recv_Data");
                            module.bytecount += 1;
                        }
                        else if (module.JobResult == module.myDic["Recv_Length_Error"])
                        {
                            // A length error on the block E acknowledgement goes back to its
                            // command.
                            error_count += 1;
                            if (error_count < Limit_error_count)
                            {
                                module.Clear_ComData_from_com(hPort);
                                module.bytecount = 0;
                                module.iScanUserProcess = module.myDic["RECV_PARA_PARTE"];
                            }
                            else
                            {
                                module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => Recv_Length_Error");
                                errer_msg = "Receive data error" + System.Environment.NewLine + System.Environment.NewLine;
                                errer_msg += "Please try it again";
                                System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            // Timeout on the block E acknowledgement, judged against the limit
                            // from case 38.
                            iThroughTime = _GetTimeThrough(iNowTime);
                            if (iThroughTime > iStartTime)
                            {
                                module.Clear_ComData_from_com(hPort);
                                error_count += 1;
                                module.bytecount = 0;
                                module.iScanUserProcess = module.myDic["RECV_PARA_PARTE"];
                                if (error_count >= Limit_error_count)
                                {
                                    module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => TimeThrough=" + iThroughTime.ToString() + " timeout=" + iStartTime.ToString());
                                    errer_msg = "Receive data timeout" + System.Environment.NewLine + System.Environment.NewLine;
                                    errer_msg += "Please try it again";
                                    System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                }
                            }
                            else
                            {
                                // Stays in case 39 while time remains.
                                module.iScanUserProcess = module.myDic["Now_Case"];
                            }
                        }
                        break;

                    case 40:
                        // Block F uses cases 40 to 45, and its acknowledgement decides whether the
                        // test steps follow.
                        module.bytecount = 0;
                        timer2_tri = false;  // stop the timeout check to speed up recv data.
                        Send_Command_String = "RECV_PARA_PARTF";
                        // A failed send retries on the next pass.
                        module.JobResult = module.Send_CmdString_To_COM(hPort, Send_Command_String);
                        if (module.JobResult == module.myDic["NoError"])
                            module.iScanUserProcess++;
                        break;

                    case 41:
                        // Limit for the block F ready reply.
                        iStartTime = GetTimeOutValue(12);
                        iNowTime = _GetTimeTicks();
                        module.iScanUserProcess++;
                        break;
                    case 42:
                        module.myDic["Now_Case"] = 42;
                        // Type 1: the block F ready reply.
                        module.JobResult = module.Recv_CmdString_from_com(hPort, 1, module.bytecount);
                        if (module.JobResult == module.myDic["READY_PART_F_OK"])
                        {
                            module.Add_ErrStr(module.myDic["OK"], "READY_PART_F_OK");
                            module.bytecount = 0;
                            error_count = 0;
                            // Goes on to case 43 to send the block F data.
                            module.iScanUserProcess++; //finished
                        }
                        else if (module.JobResult == module.myDic["Still_Recv_Data"])
                        {
                            module.Add_ErrStr(module.myDic["OK"], "Still_Recv_Data");
                            module.bytecount += 1;
                        }
                        else if (module.JobResult == module.myDic["Recv_Length_Error"])
                        {
                            // A length error restarts block F from its command.
                            error_count += 1;
                            if (error_count < Limit_error_count)
                            {
                                module.Clear_ComData_from_com(hPort);
                                module.bytecount = 0;
                                module.iScanUserProcess = module.myDic["RECV_PARA_PARTF"];
                            }
                            else
                            {
                                module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => Recv_Length_Error");
                                errer_msg = "Receive data error" + System.Environment.NewLine + System.Environment.NewLine;
                                errer_msg += "Please try it again";
                                System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            // Timeout on the block F ready reply, judged against the limit from
                            // case 41.
                            iThroughTime = _GetTimeThrough(iNowTime);
                            if (iThroughTime > iStartTime)
                            {
                                module.Clear_ComData_from_com(hPort);
                                error_count += 1;
                                module.bytecount = 0;
                                module.iScanUserProcess = module.myDic["RECV_PARA_PARTF"];
                                if (error_count >= Limit_error_count)
                                {
                                    module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => TimeThrough=" + iThroughTime.ToString() + " timeout=" + iStartTime.ToString());
                                    errer_msg = "Receive data timeout" + System.Environment.NewLine + System.Environment.NewLine;
                                    errer_msg += "Please try it again";
                                    System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                }
                            }
                            else
                            {
                                // Stays in case 42 while time remains.
                                module.iScanUserProcess = module.myDic["Now_Case"];
                            }
                        }
                        break;

                    case 43:
                        // Block F, the last block, uses the same length-prefixed layout.
                        temp = Convert.ToInt16(sData_PartF[0]);
                        byte[] SendData_PartF = new byte[temp];
                        for (int i = 0; i < temp; i++)
                            SendData_PartF[i] = Convert.ToByte(sData_PartF[i + 1]);
                        // A failed send rebuilds the array and sends it again on the next pass.
                        module.JobResult = module.Send_data_to_com(hPort, ref SendData_PartF, temp);
                        if (module.JobResult == module.myDic["NoError"])
                            module.iScanUserProcess++;
                        break;

                    case 44:
                        // Size-based limit for block F. Only the branch with Test_Function_Start
                        // false in case 45 checks it.
                        iStartTime = GetTimeOutValue(12 + (uint)sData_PartF.Count) + 5000;
                        iNowTime = _GetTimeTicks();
                        module.iScanUserProcess++;
                        break;
                    case 45:
                        module.myDic["Now_Case"] = 45;
                        // Test_Function_Start selects between two ways of handling the block F
                        // acknowledgement. When it is false, the acknowledgement is handled like
                        // those of blocks A to E, and the save ends there.
                        if (Test_Function_Start == false)
                        {
                            module.JobResult = module.Recv_CmdString_from_com(hPort, 2, module.bytecount);
                            if (module.JobResult == module.myDic["OKKKK_PART_F"])
                            {
                                module.Add_ErrStr(module.myDic["OK"], "OKKKK_PART_F");
                                module.bytecount = 0;
                                error_count = 0;
                                Thread.Sleep(1000);
                                // On this branch the save ends at state 0 directly, and
                                // SaveToDeviceOK set to 2 reports that all six blocks were
                                // accepted.
                                module.iScanUserProcess = 0; //finished
                                SaveToDeviceOK = 2;
                            }
                            else if (module.JobResult == module.myDic["ERROR_PART_F"])
                            {
                                // A rejected block F is retried from the block F command.
                                error_count += 1;
                                if (error_count < Limit_error_count)
                                {
                                    module.Clear_ComData_from_com(hPort);
                                    module.bytecount = 0;
                                    module.iScanUserProcess = module.myDic["RECV_PARA_PARTF"];
                                }
                                else
                                {
                                    module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => ERROR_PART_F");
                                    errer_msg = "Send Common Paras Error" + System.Environment.NewLine;
                                    System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                }
                            }
                            else if (module.JobResult == module.myDic["Still_Recv_Data"])
                            {
                                module.Add_ErrStr(module.myDic["OK"], "Still_Recv_Data");
                                // Partial acknowledgement for block F.
                                module.bytecount += 1;
                            }
                            else if (module.JobResult == module.myDic["Recv_Length_Error"])
                            {
                                // A length error on the block F acknowledgement goes back to its
                                // command.
                                error_count += 1;
                                if (error_count < Limit_error_count)
                                {
                                    module.Clear_ComData_from_com(hPort);
                                    module.bytecount = 0;
                                    module.iScanUserProcess = module.myDic["RECV_PARA_PARTF"];
                                }
                                else
                                {
                                    module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => Recv_Length_Error");
                                    errer_msg = "Receive data error" + System.Environment.NewLine + System.Environment.NewLine;
                                    errer_msg += "Please try it again";
                                    System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                }
                                // In this case alone, a second box titled Error with the text
                                // Recv_Length_Error appears after every length error, whether the
                                // limit was reached or not.
                                System.Windows.Forms.MessageBox.Show("Recv_Length_Error", "Error");
                            }
                            else
                            {
                                // Timeout on the block F acknowledgement, judged against the limit
                                // from case 44.
                                iThroughTime = _GetTimeThrough(iNowTime);
                                if (iThroughTime > iStartTime)
                                {
                                    module.Clear_ComData_from_com(hPort);
                                    error_count += 1;
                                    module.bytecount = 0;
                                    module.iScanUserProcess = module.myDic["RECV_PARA_PARTF"];
                                    if (error_count >= Limit_error_count)
                                    {
                                        module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => TimeThrough=" + iThroughTime.ToString() + " timeout=" + iStartTime.ToString());
                                        errer_msg = "Receive data timeout" + System.Environment.NewLine + System.Environment.NewLine;
                                        errer_msg += "Please try it again";
                                        System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                    }
                                }
                                else
                                {
                                    // Stays in case 45 while time remains.
                                    module.iScanUserProcess = module.myDic["Now_Case"];
                                }
                            }
                        }
                        else
                        {
                            // On the test branch only an OKKKK_PART_F reply is acted on. Any other
                            // result leaves the state at 45 with no timeout or error count, so
                            // polling goes on until that reply arrives.
                            module.JobResult = module.Recv_CmdString_from_com(hPort, 2, module.bytecount);
                            if (module.JobResult == module.myDic["OKKKK_PART_F"])
                            {
                                // This loop runs inside one pass without sleeping, reading type 9
                                // replies until Test_Finish arrives or Test_Function_Start is
                                // cleared by other code. Until then the switch handles no other
                                // state.
                                while (Test_Function_Start == true)
                                {
                                    module.JobResult = module.Recv_CmdString_from_com(hPort, 9, module.bytecount);
                                    if (module.JobResult == module.myDic["Test_Finish"])
                                    {
                                        break;
                                    }
                                }
                                // Goes on to case 46, which asks the device for the test result.
                                module.iScanUserProcess++;

                            }
                        }
                        break;

                    case 46:
                        // First step of the test follow-up: request the result; case 48 builds the
                        // command table.
                        module.bytecount = 0;
                        timer2_tri = false;  // stop the timeout check to speed up recv data.
                        Send_Command_String = "Ask_Test_Result";
                        // A failed send retries on the next pass.
                        module.JobResult = module.Send_CmdString_To_COM(hPort, Send_Command_String);
                        if (module.JobResult == module.myDic["NoError"])
                            module.iScanUserProcess++;
                        break;

                    case 47:
                        // Sets the largest size passed to GetTimeOutValue in the save path, 110.
                        iStartTime = GetTimeOutValue(110);
                        iNowTime = _GetTimeTicks();
                        module.iScanUserProcess++;
                        break;

                    case 48:
                        // Command_count is a byte, so the table index can only take values from 0
                        // to 255.
                        byte Command_count = 0;
                        // The total is rebuilt from zero on each run, so running it again does not
                        // add to the previous result.
                        STRUC_Test.CommandSum = 0;
                        for(int Device_count=0;Device_count < SLAVE.CommonParas.device_Cnt;Device_count++)
                        {
                            // The total is the sum, over every device, of its four counts. For
                            // example, devices with counts (2,1,0,1) and (1,1,1,0) give 7.
                            STRUC_Test.CommandSum += SLAVE.DevNum[Device_count].TxPDO_Cnt + SLAVE.DevNum[Device_count].RxPDO_Cnt + SLAVE.DevNum[Device_count].TxSDO_Cnt + SLAVE.DevNum[Device_count].RxSDO_Cnt;
                        }
                        //TxPDO
                        for(int Device_count=0;Device_count < SLAVE.CommonParas.device_Cnt;Device_count++)
                        {
                            // The four passes fill one flat table grouped by type: every device's
                            // TxPDOs first, then every RxPDO, then every TxSDO, then every RxSDO.
                            // With the example above, entries 0–2 are TxPDO, 3–4 RxPDO, 5 TxSDO
                            // and 6 RxSDO.
                            if(SLAVE.DevNum[Device_count].TxPDO_Cnt > 0)
                            {
                                for (int TxPDO_Count = 0; TxPDO_Count < SLAVE.DevNum[Device_count].TxPDO_Cnt; TxPDO_Count++)
                                {
                                    STRUC_Test.CommandType[Command_count] = (byte)STRUC_Test.Type.TxPDO;
                                    // PDO entries take the COBID stored with each PDO. Index and
                                    // SubIndex are not written for them, so those slots keep
                                    // whatever values they held before.
                                    STRUC_Test.COBID[Command_count] = SLAVE.DevNum[Device_count].TxPDO[TxPDO_Count].COBID;
                                    Command_count++;
                                }
                            }
                        }
                        //RXPDO
                        for (int Device_count = 0; Device_count < SLAVE.CommonParas.device_Cnt; Device_count++)
                        {
                            if (SLAVE.DevNum[Device_count].RxPDO_Cnt > 0)
                            {
                                for (int RxPDO_Count = 0; RxPDO_Count < SLAVE.DevNum[Device_count].RxPDO_Cnt; RxPDO_Count++)
                                {
                                    STRUC_Test.CommandType[Command_count] = (byte)STRUC_Test.Type.RxPDO;
                                    STRUC_Test.COBID[Command_count] = SLAVE.DevNum[Device_count].RxPDO[RxPDO_Count].COBID;
                                    Command_count++;
                                }
                            }
                        }
                        //TxSDO
                        for (int Device_count = 0; Device_count < SLAVE.CommonParas.device_Cnt; Device_count++)
                        {
                            if (SLAVE.DevNum[Device_count].TxSDO_Cnt > 0)
                            {
                                for (int TxSDO_Count = 0; TxSDO_Count < SLAVE.DevNum[Device_count].TxSDO_Cnt; TxSDO_Count++)
                                {
                                    STRUC_Test.CommandType[Command_count] = (byte)STRUC_Test.Type.TxSDO;
                                    // The COBID of a TxSDO entry is 1408 plus the node number, so
                                    // node 3 gives 1411.
                                    STRUC_Test.COBID[Command_count] = 1408u + SLAVE.DevNum[Device_count].TxSDO[TxSDO_Count].Node;
                                    STRUC_Test.Index[Command_count] = SLAVE.DevNum[Device_count].TxSDO[TxSDO_Count].Index;
                                    STRUC_Test.SubIndex[Command_count] = SLAVE.DevNum[Device_count].TxSDO[TxSDO_Count].SubIndex;
                                    Command_count++;
                                }
                            }
                        }
                        
                        //RxSDO
                        for (int Device_count = 0; Device_count < SLAVE.CommonParas.device_Cnt; Device_count++)
                        {
                            if (SLAVE.DevNum[Device_count].RxSDO_Cnt > 0)
                            {
                                for (int RxSDO_Count = 0; RxSDO_Count < SLAVE.DevNum[Device_count].RxSDO_Cnt; RxSDO_Count++)
                                {
                                    STRUC_Test.CommandType[Command_count] = (byte)STRUC_Test.Type.RxSDO;
                                    // The COBID of an RxSDO entry is 1536 plus the node number, so
                                    // node 3 gives 1539.
                                    STRUC_Test.COBID[Command_count] = 1536u + SLAVE.DevNum[Device_count].RxSDO[RxSDO_Count].Node;
                                    STRUC_Test.Index[Command_count] = SLAVE.DevNum[Device_count].RxSDO[RxSDO_Count].Index;
                                    STRUC_Test.SubIndex[Command_count] = SLAVE.DevNum[Device_count].RxSDO[RxSDO_Count].SubIndex;
                                    Command_count++;
                                }
                            }
                        }
                        // After a 1000 pause, one type 9 read is made. Its result is not tested,
                        // and the job ends with SaveToDeviceOK set to 3 instead of 2.
                        Thread.Sleep(1000);                        
                        module.JobResult = module.Recv_CmdString_from_com(hPort, 9, module.bytecount);
                        SaveToDeviceOK = 3;
                        module.iScanUserProcess = 0;
                        break;

                //Load from device

                    case 60:
                        // Start of the load path. Cases 60–87 request each block from the device
                        // in turn, from A through the separate Profibus data.
                        module.bytecount = 0;
                        timer2_tri = false;  // stop the timeout check to speed up recv data.
                        Send_Command_String = "SEND_PARA_PARTA";
                        // A failed send retries on the next pass.
                        module.JobResult = module.Send_CmdString_To_COM(hPort, Send_Command_String);
                        if (module.JobResult == module.myDic["NoError"])
                            module.iScanUserProcess++;
                        break;

                    case 61:
                        // Reply type 3 is given 1000 more than GetTimeOutValue(13) allows.
                        iStartTime = GetTimeOutValue(13) + 1000;
                        iNowTime = _GetTimeTicks();
                        module.iScanUserProcess++;
                        break;
                    case 62:
                        module.myDic["Now_Case"] = 62;
                        // Type 3 reads the block A reply, whose values case 63 then reads from
                        // module.CommParabuf.
                        module.JobResult = module.Recv_CmdString_from_com(hPort, 3, module.bytecount);
                        if (module.JobResult == module.myDic["SEND_PARA_PARTA_OK"])
                        {
                            module.Add_ErrStr(module.myDic["OK"], "SEND_PARA_PARTA_OK");
                            module.bytecount = 0;
                            error_count = 0;
                            // Goes on to case 63 to apply the common parameters.
                            module.iScanUserProcess++; //finished
                        }
                        else if (module.JobResult == module.myDic["Still_Recv_Data"])
                        {
                            module.Add_ErrStr(module.myDic["OK"], "Still_Recv_Data");
                            module.bytecount += 1;
                        }
                        else if (module.JobResult == module.myDic["Recv_Length_Error"])
                        {
                            // A length error restarts the block A request.
                            error_count += 1;
                            if (error_count < Limit_error_count)
                            {
                                module.Clear_ComData_from_com(hPort);
                                module.bytecount = 0;
                                module.iScanUserProcess = module.myDic["SEND_PARA_PARTA"];
                            }
                            else
                            {
                                module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => Recv_Length_Error");
                                errer_msg = "Receive data error" + System.Environment.NewLine + System.Environment.NewLine;
                                errer_msg += "Please try it again";
                                System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            // Timeout on the block A reply, judged against the limit from case 61.
                            iThroughTime = _GetTimeThrough(iNowTime);
                            if (iThroughTime > iStartTime)
                            {
                                module.Clear_ComData_from_com(hPort);
                                error_count += 1;
                                module.bytecount = 0;
                                module.iScanUserProcess = module.myDic["SEND_PARA_PARTA"];
                                if (error_count >= Limit_error_count)
                                {
                                    module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => TimeThrough=" + iThroughTime.ToString() + " timeout=" + iStartTime.ToString());
                                    errer_msg = "Receive data timeout" + System.Environment.NewLine + System.Environment.NewLine;
                                    errer_msg += "Please try it again";
                                    System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                }
                            }
                            else
                            {
                                // Stays in case 62 while time remains.
                                module.iScanUserProcess = module.myDic["Now_Case"];
                            }
                        }
                        break;
                    case 63:
                        // The first buffer value times 1200 decides which branch is used. For
                        // example, 4 gives 4800 and takes the first branch, while 97 gives 116400
                        // and takes the defaults. Values up to 96 pass, since 96 × 1200 is exactly
                        // 115200.
                        module.comedit.baud = module.CommParabuf[0] * 1200u;
                        if (module.comedit.baud <= 115200)
                        {
                            // In this branch the first four buffer values become, in order, device
                            // count, CANopen baud (through GetCANopenBaud), timeout and boot-up
                            // delay.
                            SLAVE.CommonParas.device_Cnt = module.CommParabuf[0];
                            SLAVE.CommonParas.baud = GetCANopenBaud(module.CommParabuf[1]);
                            SLAVE.CommonParas.Timeoutval = module.CommParabuf[2];
                            SLAVE.CommonParas.BootUpDelayval = module.CommParabuf[3];
                        }
                        else
                        {
                            // Otherwise the port fields and the common parameters are reset to
                            // fixed values, with one device and every other value zero.
                            module.comedit.parity = 0;
                            module.comedit.databits = 0;
                            module.comedit.stopbits = 0;
                            SLAVE.CommonParas.device_Cnt = 1;
                            SLAVE.CommonParas.baud = 0;
                            SLAVE.CommonParas.Timeoutval = 0;
                            SLAVE.CommonParas.BootUpDelayval = 0;
                            module.IOSafeMode = 0;
                        }
                        // Jumps to the state stored under SEND_PARA_PARTB to read the device
                        // table.
                        module.iScanUserProcess = module.myDic["SEND_PARA_PARTB"]; //finished
                        break;
                    case 64:
                        module.bytecount = 0;
                        timer2_tri = false;  // stop the timeout check to speed up recv data.
                        Send_Command_String = "SEND_PARA_PARTB";
                        // A failed send retries on the next pass.
                        module.JobResult = module.Send_CmdString_To_COM(hPort, Send_Command_String);
                        if (module.JobResult == module.myDic["NoError"])
                            module.iScanUserProcess++;
                        break;

                    case 65:
                        // The expected size is 8 per device plus 8. For example, 4 devices give
                        // 40, which is stored for the receive and used to size the limit.
                        DataSize = (UInt32)(SLAVE.CommonParas.device_Cnt * 8 + 7 + 1);
                        module.recvdatasize = DataSize;
                        // Load replies get a margin of 10000, larger than the 5000 used on the
                        // save path.
                        iStartTime = GetTimeOutValue(DataSize)+10000;// remove the data first use time
                        iNowTime = _GetTimeTicks();
                        module.iScanUserProcess++;
                        break;
                    case 66:
                        module.myDic["Now_Case"] = 66;
                        // Type 4 reads the block B reply. Case 67 then takes module.TMP_Device as
                        // the device table.
                        module.JobResult = module.Recv_CmdString_from_com(hPort, 4, module.bytecount);
                        if (module.JobResult == module.myDic["SEND_PARA_PARTB_OK"])
                        {
                            module.Add_ErrStr(module.myDic["OK"], "SEND_PARA_PARTB_OK");
                            module.bytecount = 0;
                            error_count = 0;
                            module.iScanUserProcess++; //finished
                        }
                        else if (module.JobResult == module.myDic["Still_Recv_Data"])
                        {
                            module.Add_ErrStr(module.myDic["OK"], "Still_Recv_Data");
                            module.bytecount += 1;
                        }
                        else if (module.JobResult == module.myDic["Recv_Length_Error"])
                        {
                            // A length error restarts the block B request.
                            error_count += 1;
                            if (error_count < Limit_error_count)
                            {
                                module.Clear_ComData_from_com(hPort);
                                module.bytecount = 0;
                                module.iScanUserProcess = module.myDic["SEND_PARA_PARTB"];
                            }
                            else
                            {
                                module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => Recv_Length_Error");
                                errer_msg = "Receive data error" + System.Environment.NewLine + System.Environment.NewLine;
                                errer_msg += "Please try it again";
                                System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            // Timeout on the block B reply, judged against the limit from case 65.
                            iThroughTime = _GetTimeThrough(iNowTime);
                            if (iThroughTime > iStartTime)
                            {
                                module.Clear_ComData_from_com(hPort);
                                error_count += 1;
                                module.bytecount = 0;
                                module.iScanUserProcess = module.myDic["SEND_PARA_PARTB"];
                                if (error_count >= Limit_error_count)
                                {
                                    module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => TimeThrough=" + iThroughTime.ToString() + " timeout=" + iStartTime.ToString());
                                    errer_msg = "Receive data timeout" + System.Environment.NewLine + System.Environment.NewLine;
                                    errer_msg += "Please try it again";
                                    System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                }
                            }
                            else
                            {
                                // Stays in case 66 while time remains.
                                module.iScanUserProcess = module.myDic["Now_Case"];
                            }
                        }
                        break;
                    case 67:
                        // SLAVE.DevNum is set from module.TMP_Device after the block B reply, and
                        // again after each later block up to F.
                        SLAVE.DevNum = module.TMP_Device;
                        module.iScanUserProcess = module.myDic["SEND_PARA_PARTC"]; //finished
                        break;

                    case 68:
                        // Block C request: its reply size depends on the total TxPDO count.
                        module.bytecount = 0;
                        timer2_tri = false;  // stop the timeout check to speed up recv data.
                        Send_Command_String = "SEND_PARA_PARTC";
                        // A failed send retries on the next pass.
                        module.JobResult = module.Send_CmdString_To_COM(hPort, Send_Command_String);
                        if (module.JobResult == module.myDic["NoError"])
                            module.iScanUserProcess++;
                        break;

                    case 69:
                        // Each TxPDO adds 10 to the expected size, on top of 8. For example, 5
                        // TxPDOs give 58.
                        DataSize = module.Total_TxPDO_Cnt * 10 + 7 + 1;
                        module.recvdatasize = DataSize;
                        iStartTime = GetTimeOutValue(DataSize)+10000;// remove the data first use time
                        iNowTime = _GetTimeTicks();
                        module.iScanUserProcess++;
                        break;
                    case 70:
                        module.myDic["Now_Case"] = 70;
                        // Type 5: the block C reply.
                        module.JobResult = module.Recv_CmdString_from_com(hPort, 5, module.bytecount);
                        if (module.JobResult == module.myDic["SEND_PARA_PARTC_OK"])
                        {
                            module.Add_ErrStr(module.myDic["OK"], "SEND_PARA_PARTC_OK");
                            module.bytecount = 0;
                            error_count = 0;
                            module.iScanUserProcess++; //finished
                        }
                        else if (module.JobResult == module.myDic["Still_Recv_Data"])
                        {
                            module.Add_ErrStr(module.myDic["OK"], "Still_Recv_Data");
                            module.bytecount += 1;
                        }
                        else if (module.JobResult == module.myDic["Recv_Length_Error"])
                        {
                            // A length error restarts the block C request.
                            error_count += 1;
                            if (error_count < Limit_error_count)
                            {
                                module.Clear_ComData_from_com(hPort);
                                module.bytecount = 0;
                                module.iScanUserProcess = module.myDic["SEND_PARA_PARTC"];
                            }
                            else
                            {
                                module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => Recv_Length_Error");
                                errer_msg = "Receive data error" + System.Environment.NewLine + System.Environment.NewLine;
                                errer_msg += "Please try it again";
                                System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            // Timeout on the block C reply, judged against the limit from case 69.
                            iThroughTime = _GetTimeThrough(iNowTime);
                            if (iThroughTime > iStartTime)
                            {
                                module.Clear_ComData_from_com(hPort);
                                error_count += 1;
                                module.bytecount = 0;
                                module.iScanUserProcess = module.myDic["SEND_PARA_PARTC"];
                                if (error_count >= Limit_error_count)
                                {
                                    module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => TimeThrough=" + iThroughTime.ToString() + " timeout=" + iStartTime.ToString());
                                    errer_msg = "Receive data timeout" + System.Environment.NewLine + System.Environment.NewLine;
                                    errer_msg += "Please try it again";
                                    System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                }
                            }
                            else
                            {
                                // Stays in case 70 while time remains.
                                module.iScanUserProcess = module.myDic["Now_Case"];
                            }
                        }
                        break;
                    case 71:
                        // The device table is taken again after block C.
                        SLAVE.DevNum = module.TMP_Device;
                        module.iScanUserProcess = module.myDic["SEND_PARA_PARTD"]; //finished
                        break;

                    case 72:
                        // Block D request: its reply size depends on the total RxPDO count.
                        module.bytecount = 0;
                        timer2_tri = false;  // stop the timeout check to speed up recv data.
                        Send_Command_String = "SEND_PARA_PARTD";
                        // A failed send retries on the next pass.
                        module.JobResult = module.Send_CmdString_To_COM(hPort, Send_Command_String);
                        if (module.JobResult == module.myDic["NoError"])
                            module.iScanUserProcess++;
                        break;

                    case 73:
                        // Each RxPDO adds 10, on top of 8. For example, 2 RxPDOs give 28.
                        DataSize = module.Total_RxPDO_Cnt * 10 + 7 + 1;
                        module.recvdatasize = DataSize;
                        iStartTime = GetTimeOutValue(DataSize) + 10000;// remove the data first use time
                        iNowTime = _GetTimeTicks();
                        module.iScanUserProcess++;
                        break;
                    case 74:
                        module.myDic["Now_Case"] = 74;
                        // Type 6: the block D reply.
                        module.JobResult = module.Recv_CmdString_from_com(hPort, 6, module.bytecount);
                        if (module.JobResult == module.myDic["SEND_PARA_PARTD_OK"])
                        {
                            module.Add_ErrStr(module.myDic["OK"], "SEND_PARA_PARTD_OK");
                            module.bytecount = 0;
                            error_count = 0;
                            module.iScanUserProcess++; //finished
                        }
                        else if (module.JobResult == module.myDic["Still_Recv_Data"])
                        {
                            module.Add_ErrStr(module.myDic["OK"], "Still_Recv_Data");
                            module.bytecount += 1;
                        }
                        else if (module.JobResult == module.myDic["Recv_Length_Error"])
                        {
                            // A length error restarts the block D request.
                            error_count += 1;
                            if (error_count < Limit_error_count)
                            {
                                module.Clear_ComData_from_com(hPort);
                                module.bytecount = 0;
                                module.iScanUserProcess = module.myDic["SEND_PARA_PARTD"];
                            }
                            else
                            {
                                module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => Recv_Length_Error");
                                errer_msg = "Receive data error" + System.Environment.NewLine + System.Environment.NewLine;
                                errer_msg += "Please try it again";
                                System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            // Timeout on the block D reply, judged against the limit from case 73.
                            iThroughTime = _GetTimeThrough(iNowTime);
                            if (iThroughTime > iStartTime)
                            {
                                module.Clear_ComData_from_com(hPort);
                                error_count += 1;
                                module.bytecount = 0;
                                module.iScanUserProcess = module.myDic["SEND_PARA_PARTD"];
                                if (error_count >= Limit_error_count)
                                {
                                    module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => TimeThrough=" + iThroughTime.ToString() + " timeout=" + iStartTime.ToString());
                                    errer_msg = "Receive data timeout" + System.Environment.NewLine + System.Environment.NewLine;
                                    errer_msg += "Please try it again";
                                    System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                }
                            }
                            else
                            {
                                // Stays in case 74 while time remains.
                                module.iScanUserProcess = module.myDic["Now_Case"];
                            }
                        }
                        break;
                    case 75:
                        // The device table is taken again after block D.
                        SLAVE.DevNum = module.TMP_Device;
                        module.iScanUserProcess = module.myDic["SEND_PARA_PARTE"]; //finished
                        break;

                    case 76:
                        // Block E request: its reply size depends on the total TxSDO count.
                        module.bytecount = 0;
                        timer2_tri = false;  // stop the timeout check to speed up recv data.
                        Send_Command_String = "SEND_PARA_PARTE";
                        // A failed send retries on the next pass.
                        module.JobResult = module.Send_CmdString_To_COM(hPort, Send_Command_String);
                        if (module.JobResult == module.myDic["NoError"])
                            module.iScanUserProcess++;
                        break;

                    case 77:
                        // Each TxSDO adds 7, on top of 8. For example, 3 TxSDOs give 29.
                        DataSize = module.Total_TxSDO_Cnt * 7 + 7 + 1;
                        module.recvdatasize = DataSize;
                        iStartTime = GetTimeOutValue(DataSize) + 10000;// remove the data first use time
                        iNowTime = _GetTimeTicks();
                        module.iScanUserProcess++;
                        break;
                    case 78:
                        module.myDic["Now_Case"] = 78;
                        // Type 7: the block E reply.
                        module.JobResult = module.Recv_CmdString_from_com(hPort, 7, module.bytecount);
                        if (module.JobResult == module.myDic["SEND_PARA_PARTE_OK"])
                        {
                            module.Add_ErrStr(module.myDic["OK"], "SEND_PARA_PARTE_OK");
                            module.bytecount = 0;
                            error_count = 0;
                            module.iScanUserProcess++; //finished
                        }
                        else if (module.JobResult == module.myDic["Still_Recv_Data"])
                        {
                            module.Add_ErrStr(module.myDic["OK"], "Still_Recv_Data");
                            module.bytecount += 1;
                        }
                        else if (module.JobResult == module.myDic["Recv_Length_Error"])
                        {
                            // A length error restarts the block E request.
                            error_count += 1;
                            if (error_count < Limit_error_count)
                            {
                                module.Clear_ComData_from_com(hPort);
                                module.bytecount = 0;
                                module.iScanUserProcess = module.myDic["SEND_PARA_PARTE"];
                            }
                            else
                            {
                                module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => Recv_Length_Error");
                                errer_msg = "Receive data error" + System.Environment.NewLine + System.Environment.NewLine;
                                errer_msg += "Please try it again";
                                System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            // Timeout on the block E reply, judged against the limit from case 77.
                            iThroughTime = _GetTimeThrough(iNowTime);
                            if (iThroughTime > iStartTime)
                            {
                                module.Clear_ComData_from_com(hPort);
                                error_count += 1;
                                module.bytecount = 0;
                                module.iScanUserProcess = module.myDic["SEND_PARA_PARTE"];
                                if (error_count >= Limit_error_count)
                                {
                                    module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => TimeThrough=" + iThroughTime.ToString() + " timeout=" + iStartTime.ToString());
                                    errer_msg = "Receive data timeout" + System.Environment.NewLine + System.Environment.NewLine;
                                    errer_msg += "Please try it again";
                                    System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                }
                            }
                            else
                            {
                                // Stays in case 78 while time remains.
                                module.iScanUserProcess = module.myDic["Now_Case"];
                            }
                        }
                        break;
                    case 79:
                        // The device table is taken again after block E.
                        SLAVE.DevNum = module.TMP_Device;
                        module.iScanUserProcess = module.myDic["SEND_PARA_PARTF"]; //finished
                        break;

                    case 80:
                        // Block F request: its reply size depends on the total RxSDO count.
                        module.bytecount = 0;
                        timer2_tri = false;  // stop the timeout check to speed up recv data.
                        Send_Command_String = "SEND_PARA_PARTF";
                        // A failed send retries on the next pass.
                        module.JobResult = module.Send_CmdString_To_COM(hPort, Send_Command_String);
                        if (module.JobResult == module.myDic["NoError"])
                            module.iScanUserProcess++;
                        break;

                    case 81:
                        // Each RxSDO adds 7, on top of 8. With no RxSDOs the expected size is 8.
                        DataSize = module.Total_RxSDO_Cnt * 7 + 7 + 1;
                        module.recvdatasize = DataSize;
                        iStartTime = GetTimeOutValue(DataSize) + 10000;// remove the data first use time
                        iNowTime = _GetTimeTicks();
                        module.iScanUserProcess++;
                        break;
                    case 82:
                        module.myDic["Now_Case"] = 82;
                        // Type 8: the block F reply.
                        module.JobResult = module.Recv_CmdString_from_com(hPort, 8, module.bytecount);
                        if (module.JobResult == module.myDic["SEND_PARA_PARTF_OK"])
                        {
                            module.Add_ErrStr(module.myDic["OK"], "SEND_PARA_PARTF_OK");
                            module.bytecount = 0;
                            error_count = 0;
                            module.iScanUserProcess++; //finished
                        }
                        else if (module.JobResult == module.myDic["Still_Recv_Data"])
                        {
                            module.Add_ErrStr(module.myDic["OK"], "Still_Recv_Data");
                            module.bytecount += 1;
                        }
                        else if (module.JobResult == module.myDic["Recv_Length_Error"])
                        {
                            // A length error restarts the block F request.
                            error_count += 1;
                            if (error_count < Limit_error_count)
                            {
                                module.Clear_ComData_from_com(hPort);
                                module.bytecount = 0;
                                module.iScanUserProcess = module.myDic["SEND_PARA_PARTF"];
                            }
                            else
                            {
                                module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => Recv_Length_Error");
                                errer_msg = "Receive data error" + System.Environment.NewLine + System.Environment.NewLine;
                                errer_msg += "Please try it again";
                                System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            // Timeout on the block F reply, judged against the limit from case 81.
                            iThroughTime = _GetTimeThrough(iNowTime);
                            if (iThroughTime > iStartTime)
                            {
                                module.Clear_ComData_from_com(hPort);
                                error_count += 1;
                                module.bytecount = 0;
                                module.iScanUserProcess = module.myDic["SEND_PARA_PARTF"];
                                if (error_count >= Limit_error_count)
                                {
                                    module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => TimeThrough=" + iThroughTime.ToString() + " timeout=" + iStartTime.ToString());
                                    errer_msg = "Receive data timeout" + System.Environment.NewLine + System.Environment.NewLine;
                                    errer_msg += "Please try it again";
                                    System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                }
                            }
                            else
                            {
                                // Stays in case 82 while time remains.
                                module.iScanUserProcess = module.myDic["Now_Case"];
                            }
                        }
                        break;
                    case 83:
                        // Last copy of the device table; it must be done before the totals below,
                        // which read SLAVE.DevNum.
                        SLAVE.DevNum = module.TMP_Device;
                        // The used lengths, cleared when the load started, are summed from the
                        // devices read.
                        for (int Device_count = 0; Device_count < SLAVE.CommonParas.device_Cnt; Device_count++)
                        {
                            // The loop reads device_Cnt entries, so SLAVE.DevNum must hold at
                            // least that many devices.
                            module.USED_IN_LEN += SLAVE.DevNum[Device_count].Used_ILen;
                            module.USED_OUT_LEN += SLAVE.DevNum[Device_count].Used_OLen;
                        }
                        // Moves to the state stored under SendProfibusInf, the last request on the
                        // load path.
                        module.iScanUserProcess = module.myDic["SendProfibusInf"]; //finished
                        break;
                    case 84:
                        module.bytecount = 0;
                        timer2_tri = false;  // stop the timeout check to speed up recv data.
                        Send_Command_String = "SendProfibusInf";
                        // A failed send retries on the next pass.
                        module.JobResult = module.Send_CmdString_To_COM(hPort, Send_Command_String);
                        if (module.JobResult == module.myDic["NoError"])
                            module.iScanUserProcess++;
                        break;
                    case 85:
                        // Fixed size of 455, used only to size the limit here.
                        DataSize = 455;
                        iStartTime = GetTimeOutValue(DataSize) + 10000;// remove the data first use time
                        iNowTime = _GetTimeTicks();
                        module.iScanUserProcess++;
                        break;
                    case 86:
                        module.myDic["Now_Case"] = 86;
                        // Type 11: the Profibus data reply.
                        module.JobResult = module.Recv_CmdString_from_com(hPort, 11, module.bytecount);
                        if (module.JobResult == module.myDic["SendProfibusInf_OK"])
                        {
                            module.Add_ErrStr(module.myDic["OK"], "SendProfibusInf_OK");
                            module.bytecount = 0;
                            error_count = 0;
                            module.iScanUserProcess++; //finished
                        }
                        else if (module.JobResult == module.myDic["Still_Recv_Data"])
                        {
                            module.Add_ErrStr(module.myDic["OK"], "Still_Recv_Data");
                            module.bytecount += 1;
                        }
                        else if (module.JobResult == module.myDic["Recv_Length_Error"])
                        {
                            // A length error restarts the Profibus request.
                            error_count += 1;
                            if (error_count < Limit_error_count)
                            {
                                module.Clear_ComData_from_com(hPort);
                                module.bytecount = 0;
                                module.iScanUserProcess = module.myDic["SendProfibusInf"];
                            }
                            else
                            {
                                module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => Recv_Length_Error");
                                errer_msg = "Receive data error" + System.Environment.NewLine + System.Environment.NewLine;
                                errer_msg += "Please try it again";
                                System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            // Timeout on the Profibus reply, judged against the limit from case
                            // 85.
                            iThroughTime = _GetTimeThrough(iNowTime);
                            if (iThroughTime > iStartTime)
                            {
                                module.Clear_ComData_from_com(hPort);
                                error_count += 1;
                                module.bytecount = 0;
                                module.iScanUserProcess = module.myDic["SendProfibusInf"];
                                if (error_count >= Limit_error_count)
                                {
                                    module.Add_ErrStr(module.myDic["Err"], "ErrID " + module.myDic["Now_Case"].ToString() + " => TimeThrough=" + iThroughTime.ToString() + " timeout=" + iStartTime.ToString());
                                    errer_msg = "Receive data timeout" + System.Environment.NewLine + System.Environment.NewLine;
                                    errer_msg += "Please try it again";
                                    System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                }
                            }
                            else
                            {
                                // Stays in case 86 while time remains.
                                module.iScanUserProcess = module.myDic["Now_Case"];
                            }
                        }
                        break;
                    case 87:
                        // Ends the load job: LoadFromDeviceOK set to 2 tells other code that the
                        // load is complete.
                        module.iScanUserProcess = module.myDic["NoError"]; //finished
                        LoadFromDeviceOK = 2;
                        break;

                }
                Thread.Sleep(10); //Must use Thread.Sleep and not use both
                                  //global transmit and receive variables, so it does not reach 100% CPU loading

				if(module.tricomclose == true)
				{
					// A close request from other code cancels any job in progress by sending the
					// machine back to idle, and clears the flag so it acts only once.
					module.tricomclose = false;
					module.iScanUserProcess = 0;
				}
				// Checked after every pass, so once any case lets error_count reach the limit, a
				// general box is shown and the job stops at state 0. The count is cleared only
				// when case 0 runs on a later pass.
				if(error_count >= Limit_error_count)
				{
					errer_msg = "Error Count is bigger than " + Limit_error_count.ToString() + " times !!" + System.Environment.NewLine;
					errer_msg += "Please click disconnect button and check the connection and communication settings.";
					errer_msg += System.Environment.NewLine + "And click connect button again";
					System.Windows.Forms.MessageBox.Show(errer_msg, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
					module.iScanUserProcess = 0;
				}
			}
		}
    }
}
