/*
 * Keeps the connection buttons and module.connection in step with the link state, and manages the
 * CANopen master setup held in SLAVE: a block of common parameters plus one record per device,
 * each with arrays of MAX_PDO_AMOUNT PDO and MAX_SDO_AMOUNT SDO entries. Callers read through
 * GetSysSetting or GetModSetting and write back through SetSysSetting or SetModSetting. The
 * setters keep the running totals module.USED_IN_LEN and USED_OUT_LEN in step with each device's
 * Used_ILen and Used_OLen. SaveSetting flattens the setup into a byte buffer, and LoadSetting
 * rebuilds it from one and recomputes the totals from the entry lengths; both walk the same record
 * layout. SendModuleConfigData turns the same state into six checksummed frames: common
 * parameters, device headers, and one each for TxPDO, RxPDO, TxSDO and RxSDO entries.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace PCPM_Tool
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Maps a state code to the buttons and module.connection. Any value above 3 changes
        /// nothing. Only 0 and 1 touch the buttons, so after 2 or 3 they stay as they were, and
        /// only 0 also clears module.iScanUserProcess.
        /// </summary>
        private void Connection_state(byte state)
        {
            switch (state)
            {
                case 0:                 //DisConnect
                    this.Btn_CONN.Enabled = true;
                    this.Btn_DISCONN.Enabled = false;
                    module.iScanUserProcess = 0;
                    module.connection = 0;
                    break;
                case 1:                 //Connection success
                    this.Btn_CONN.Enabled = false;
                    this.Btn_DISCONN.Enabled = true;
                    module.connection = 1;
                    break;
                case 2:                 //Connect Failed
                    module.connection = 2;
                    break;
                case 3:                 //time out
                    module.connection = 3;
                    break;
            }
        }

        /// <summary>
        /// Only sets the connected state; com_disable is the one that resets the rest of the form.
        /// </summary>
        private void com_enable()
        {
            Connection_state(1);
        }

        /// <summary>
        /// Resets everything tied to a live link. It marks the state as disconnected, zeroes the
        /// firmware version, DxState and the DSW state, and calls Set_Control_Object(0). It then
        /// puts the cursor back to the default.
        /// </summary>
        private void com_disable()
        {
            Connection_state(0);
            module.FwVer = 0;
            this.DxState = 0;
            STRUC_ProfiParas.DSW_State = 0;
            Set_Control_Object(0);
            this.Cursor = Cursors.Default;
        }

        //--------------------------------------------------------------------------------
        private string DetectLength()
        {
            string Dist = "";
            // Turns SLAVE.CommonParas.baud, in kbit/s as the case labels read, into a cable length
            // text in metres and feet. The length falls as the rate rises: for example, 125 gives
            // 500M. Any rate not listed, including 0, gives N/A.
            switch (SLAVE.CommonParas.baud)
            {
                case 10:    //10k
                    Dist = "5000M (16400 ft)";
                    break;
                case 20:    //20k
                    Dist = "2500M (8200 ft)";
                    break;
				case 50:    //50k
                    Dist = "1000M (3280 ft)";
                    break;
                case 125:   //125k
                    Dist = "500M (1640 ft)";
                    break;
                case 250:   //250k
                    Dist = "250M (820 ft)";
                    break;
                case 500:   //500k
                    Dist = "100M (328 ft)";
                    break;
                case 800:   //800k
                    Dist = "50M (164 ft)";
                    break;
                case 1000:  //1M
                    Dist = "25M (82 ft)";
                    break;
                default:
                    Dist = "N/A";
                    break;
            }
            return Dist;
        }
        //--------------------------------------------------------------------------------

		private bool Check_Module_Config(ref byte errmodule)
		{
			// Scans the first device_Cnt slots for one whose Node and Heart_Guard are both 255,
			// the pair SetSysSetting writes into cleared slots. It reports the first match as a
			// 1-based number: with device_Cnt 3 and slot index 1 unset, errmodule becomes 2 and
			// false is returned. When nothing matches, errmodule keeps the caller's value, and
			// device_Cnt 0 returns true.
			bool Setting_OK = true;
			for (int j=0; j<SLAVE.CommonParas.device_Cnt; j++)
			{
				if ((SLAVE.DevNum[j].Node == 255) && (SLAVE.DevNum[j].Heart_Guard == 255))
				{
					errmodule = (byte)(j+1);
					Setting_OK = false;
					break;
				}
			}
			return Setting_OK;
		}

        //-- Get System Setting
        private void GetSysSetting(ref STRUC_CANopenCommonParas setting)
        {
            // Hands the stored common parameters out through the ref parameter; changes are
            // applied by passing them to SetSysSetting.
            setting = SLAVE.CommonParas;
        }
        //-- Set System Setting
        private void SetSysSetting(ref STRUC_CANopenCommonParas setting, byte Pre_DevCnt)
        {
            // Copies only the rate, device count, timeout and boot-up delay; any other CommonParas
            // field keeps its stored value.
            SLAVE.CommonParas.baud = setting.baud;
            SLAVE.CommonParas.device_Cnt = setting.device_Cnt;
            SLAVE.CommonParas.Timeoutval = setting.Timeoutval;
            SLAVE.CommonParas.BootUpDelayval = setting.BootUpDelayval;

            // Pre_DevCnt must be the device count from before this call. Only a shrink clears
            // slots: going from 5 devices to 3 resets indexes 3 and 4. Growing the count leaves
            // the newly counted slots exactly as they were.
            if (SLAVE.CommonParas.device_Cnt < Pre_DevCnt)
            {
                for (int k = SLAVE.CommonParas.device_Cnt; k < Pre_DevCnt; k++)
                {
                    // The slot's lengths leave the totals before its Used_ILen and Used_OLen are
                    // zeroed below. Swapping the order would subtract zero and leave both totals
                    // too high.
                    module.USED_IN_LEN -= SLAVE.DevNum[k].Used_ILen;
                    module.USED_OUT_LEN -= SLAVE.DevNum[k].Used_OLen;

                    // Node and Heart_Guard of 255 is the unset pair that Check_Module_Config
                    // reports.
                    SLAVE.DevNum[k].Node = 255; SLAVE.DevNum[k].Heart_Guard = 255; SLAVE.DevNum[k].GuardTime = 0;

                    SLAVE.DevNum[k].TxPDO_Cnt = 0; SLAVE.DevNum[k].RxPDO_Cnt = 0; SLAVE.DevNum[k].TxSDO_Cnt = 0; SLAVE.DevNum[k].RxSDO_Cnt = 0;
                    SLAVE.DevNum[k].Used_ILen = 0; SLAVE.DevNum[k].Used_OLen = 0;
                    // Every cleared slot gets new arrays with each entry reset, and every Datatype
                    // byte set to 0xFF.
                    SLAVE.DevNum[k].RxPDO = new STRUC_PDOParas[module.MAX_PDO_AMOUNT];
                    for (int m = 0; m < module.MAX_PDO_AMOUNT; m++)
                    {
                        SLAVE.DevNum[k].RxPDO[m].Node = 0;
                        SLAVE.DevNum[k].RxPDO[m].COBID = 0;
                        SLAVE.DevNum[k].RxPDO[m].Cyc_Rtr = 0;
                        SLAVE.DevNum[k].RxPDO[m].DLen = 0;
                        SLAVE.DevNum[k].RxPDO[m].Datatype = new byte[8];
                        for (int i = 0; i < 8; i++) SLAVE.DevNum[k].RxPDO[m].Datatype[i] = 0xFF;
                        SLAVE.DevNum[k].RxPDO[m].DataStartAddr = 0;
                    }
                    SLAVE.DevNum[k].TxPDO = new STRUC_PDOParas[module.MAX_PDO_AMOUNT];
                    for (int m = 0; m < module.MAX_PDO_AMOUNT; m++)
                    {
                        SLAVE.DevNum[k].TxPDO[m].Node = 0;
                        SLAVE.DevNum[k].TxPDO[m].COBID = 0;
                        // Cleared TxPDO entries start with Cyc_Rtr 1, while cleared RxPDO entries
                        // start with 0.
                        SLAVE.DevNum[k].TxPDO[m].Cyc_Rtr = 1;
                        SLAVE.DevNum[k].TxPDO[m].DLen = 0;
                        SLAVE.DevNum[k].TxPDO[m].Datatype = new byte[8];
                        for (int i = 0; i < 8; i++) SLAVE.DevNum[k].TxPDO[m].Datatype[i] = 0xFF;
                        SLAVE.DevNum[k].TxPDO[m].DataStartAddr = 0;
                    }
                    SLAVE.DevNum[k].RxSDO = new STRUC_SDOParas[module.MAX_SDO_AMOUNT];
                    for (int m = 0; m < module.MAX_SDO_AMOUNT; m++)
                    {
                        SLAVE.DevNum[k].RxSDO[m].Node = 0;
                        SLAVE.DevNum[k].RxSDO[m].Index = 0;
                        SLAVE.DevNum[k].RxSDO[m].SubIndex = 0;
                        SLAVE.DevNum[k].RxSDO[m].DLen = 0;
                        SLAVE.DevNum[k].RxSDO[m].Datatype = 0xFF;
                        SLAVE.DevNum[k].RxSDO[m].DataStartAddr = 0;
                    }
                    SLAVE.DevNum[k].TxSDO = new STRUC_SDOParas[module.MAX_SDO_AMOUNT];
                    for (int m = 0; m < module.MAX_SDO_AMOUNT; m++)
                    {
                        SLAVE.DevNum[k].TxSDO[m].Node = 0;
                        SLAVE.DevNum[k].TxSDO[m].Index = 0;
                        SLAVE.DevNum[k].TxSDO[m].SubIndex = 0;
                        SLAVE.DevNum[k].TxSDO[m].DLen = 0;
                        SLAVE.DevNum[k].TxSDO[m].Datatype = 0xFF;
                        SLAVE.DevNum[k].TxSDO[m].DataStartAddr = 0;
                    }
                }
            }
        }

        //-- Get Module Setting
        private void GetModSetting(ref STRUC_CANopenDeviceParas setting, int mod_num)
        {
            // Passes out the stored record for slot mod_num, which must be a valid index into
            // DevNum.
            setting = SLAVE.DevNum[mod_num];
        }

        //-- Set Module Setting
        private bool SetModSetting(ref STRUC_CANopenDeviceParas setting, int mod_num)
        {
            // Applies an edited record and returns false, after showing an error box, when the new
            // lengths push a total past its limit. When it returns true, counts and entries come
            // from setting, and only the first TxPDO_Cnt, RxPDO_Cnt, TxSDO_Cnt and RxSDO_Cnt
            // entries are copied. setting's arrays must hold at least that many entries, and each
            // of its PDOs an 8-byte Datatype array.
            bool Check_OK = true;
            byte pre_Olen = SLAVE.DevNum[mod_num].Used_OLen;
            byte pre_Ilen = SLAVE.DevNum[mod_num].Used_ILen;
            SLAVE.DevNum[mod_num].Used_ILen = setting.Used_ILen;
            SLAVE.DevNum[mod_num].Used_OLen = setting.Used_OLen;

            // The totals move only by the difference. With Used_ILen 4 before and 10 after,
            // USED_IN_LEN grows by 6; from 10 to 4 it shrinks by 6. Comparing first keeps the
            // byte-cast difference from wrapping round.
            if (SLAVE.DevNum[mod_num].Used_ILen < pre_Ilen)
                module.USED_IN_LEN -= (byte)(pre_Ilen - SLAVE.DevNum[mod_num].Used_ILen);
            else
                module.USED_IN_LEN += (byte)(SLAVE.DevNum[mod_num].Used_ILen - pre_Ilen);

            if (SLAVE.DevNum[mod_num].Used_OLen < pre_Olen)
                module.USED_OUT_LEN -= (byte)(pre_Olen - SLAVE.DevNum[mod_num].Used_OLen);
            else
                module.USED_OUT_LEN += (byte)(SLAVE.DevNum[mod_num].Used_OLen - pre_Olen);

            string msg = "";
            // The limit checks run after the totals and lengths are updated, and the PDO and SDO
            // arrays are replaced and the Node, PDO and SDO fields copied only when both checks
            // pass.
            if (module.USED_IN_LEN > module.MAX_IN_LEN)
            {
                msg = "Exceed Max.Input Length(" + module.MAX_IN_LEN + " bytes)";
                MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Check_OK = false;
                return Check_OK;
            }

            // The output check runs only when the input total passed, so one call shows at most
            // one of the two errors.
            if (module.USED_OUT_LEN > module.MAX_OUT_LEN)
            {
                msg = "Exceed Max.Output Length(" + module.MAX_OUT_LEN + " bytes)";
                MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Check_OK = false;
                return Check_OK;
            }

            // Fresh arrays are built so the stored device does not share arrays with setting,
            // which GetModSetting handed out. Every PDO gets its Datatype array, as the loaders
            // fill them in place.
            SLAVE.DevNum[mod_num].RxPDO = new STRUC_PDOParas[module.MAX_PDO_AMOUNT];
            SLAVE.DevNum[mod_num].TxPDO = new STRUC_PDOParas[module.MAX_PDO_AMOUNT];
            SLAVE.DevNum[mod_num].RxSDO = new STRUC_SDOParas[module.MAX_SDO_AMOUNT];
            SLAVE.DevNum[mod_num].TxSDO = new STRUC_SDOParas[module.MAX_SDO_AMOUNT];
            for (int i = 0; i < module.MAX_PDO_AMOUNT; i++)
            {
                SLAVE.DevNum[mod_num].RxPDO[i].Datatype = new byte[8];
                SLAVE.DevNum[mod_num].TxPDO[i].Datatype = new byte[8];
            }

            SLAVE.DevNum[mod_num].Node = setting.Node;
            SLAVE.DevNum[mod_num].Heart_Guard = setting.Heart_Guard;
            SLAVE.DevNum[mod_num].GuardTime = setting.GuardTime;

            if (setting.TxPDO_Cnt > 0)
            {
                SLAVE.DevNum[mod_num].TxPDO_Cnt = setting.TxPDO_Cnt;
                for (int i = 0; i < setting.TxPDO_Cnt; i++)
                {
                    SLAVE.DevNum[mod_num].TxPDO[i].Datatype = new byte[8];
                    SLAVE.DevNum[mod_num].TxPDO[i].Node = setting.TxPDO[i].Node;
                    SLAVE.DevNum[mod_num].TxPDO[i].COBID = setting.TxPDO[i].COBID;
                    SLAVE.DevNum[mod_num].TxPDO[i].Cyc_Rtr = setting.TxPDO[i].Cyc_Rtr;
                    SLAVE.DevNum[mod_num].TxPDO[i].DLen = setting.TxPDO[i].DLen;
                    // Datatype bytes are copied one by one into the new array rather than sharing
                    // setting's array, so later edits to setting do not reach the stored record.
                    for (int j = 0; j < 8; j++)
                        SLAVE.DevNum[mod_num].TxPDO[i].Datatype[j] = setting.TxPDO[i].Datatype[j];
                }
            }
            else
                SLAVE.DevNum[mod_num].TxPDO_Cnt = 0;

            if (setting.RxPDO_Cnt > 0)
            {
                SLAVE.DevNum[mod_num].RxPDO_Cnt = setting.RxPDO_Cnt;
                for (int i = 0; i < setting.RxPDO_Cnt; i++)
                {
                    SLAVE.DevNum[mod_num].RxPDO[i].Datatype = new byte[8];
                    SLAVE.DevNum[mod_num].RxPDO[i].Node = setting.RxPDO[i].Node;
                    SLAVE.DevNum[mod_num].RxPDO[i].COBID = setting.RxPDO[i].COBID;
                    SLAVE.DevNum[mod_num].RxPDO[i].Cyc_Rtr = setting.RxPDO[i].Cyc_Rtr;
                    SLAVE.DevNum[mod_num].RxPDO[i].DLen = setting.RxPDO[i].DLen;
                    for (int j = 0; j < 8; j++)
                        SLAVE.DevNum[mod_num].RxPDO[i].Datatype[j] = setting.RxPDO[i].Datatype[j];
                }
            }
            else
                SLAVE.DevNum[mod_num].RxPDO_Cnt = 0;

            if (setting.TxSDO_Cnt > 0)
            {
                SLAVE.DevNum[mod_num].TxSDO_Cnt = setting.TxSDO_Cnt;
                for (int i = 0; i < setting.TxSDO_Cnt; i++)
                {
                    SLAVE.DevNum[mod_num].TxSDO[i].Node = setting.TxSDO[i].Node;
                    SLAVE.DevNum[mod_num].TxSDO[i].Index = setting.TxSDO[i].Index;
                    SLAVE.DevNum[mod_num].TxSDO[i].SubIndex = setting.TxSDO[i].SubIndex;
                    SLAVE.DevNum[mod_num].TxSDO[i].DLen = setting.TxSDO[i].DLen;
                    // An SDO Datatype is a single byte, so plain assignment copies it.
                    SLAVE.DevNum[mod_num].TxSDO[i].Datatype = setting.TxSDO[i].Datatype;
                }
            }
            else
                SLAVE.DevNum[mod_num].TxSDO_Cnt = 0;

            if (setting.RxSDO_Cnt > 0)
            {
                SLAVE.DevNum[mod_num].RxSDO_Cnt = setting.RxSDO_Cnt;
                for (int i = 0; i < setting.RxSDO_Cnt; i++)
                {
                    SLAVE.DevNum[mod_num].RxSDO[i].Node = setting.RxSDO[i].Node;
                    SLAVE.DevNum[mod_num].RxSDO[i].Index = setting.RxSDO[i].Index;
                    SLAVE.DevNum[mod_num].RxSDO[i].SubIndex = setting.RxSDO[i].SubIndex;
                    SLAVE.DevNum[mod_num].RxSDO[i].DLen = setting.RxSDO[i].DLen;
                    SLAVE.DevNum[mod_num].RxSDO[i].Datatype = setting.RxSDO[i].Datatype;
                }
            }
            else
                SLAVE.DevNum[mod_num].RxSDO_Cnt = 0;

            return Check_OK;
        }


        //--------------------------------------------------------------------------
        private void SaveSetting(ref byte[] buf, int count)
        {
			// Writes the setup into buf. The layout is: count as two big-endian bytes, four serial
			// settings, the device count, the CAN rate as two big-endian bytes, and the timeout at
			// index 9. One record per device follows. count is only written, never checked. buf
			// must be long enough for every record, or an IndexOutOfRangeException is thrown.
			uint tempAddr=0;
			uint tmp=0;
			uint startAddr = 0;
			// Each device record starts with an 8-byte header: node, guard mode, guard time high
			// and low, then the four entry counts. After it come the TxPDO and RxPDO entries at 14
			// bytes each, then the TxSDO and RxSDO entries at 7 bytes each, in that order.
			uint DevPara_Cnts = 8;
			uint i = 0;
			
            // A count of 300 is stored as 0x01 then 0x2C.
            buf[0] = (byte)((count & 0xFF00) >> 8); //HByte
            buf[1] = (byte)(count & 0x00FF);        //LByte
			
			// The serial rate is stored divided by 1200 in one byte, and LoadSetting multiplies it
			// back: 9600 becomes 8 and returns as 9600. Only multiples of 1200 up to 306000 make
			// the round trip unchanged.
			buf[2] = (byte)(module.comedit.baud/1200);
            buf[3] = module.comedit.parity;
            buf[4] = module.comedit.databits;
            buf[5] = module.comedit.stopbits;
			
			buf[6] = SLAVE.CommonParas.device_Cnt;
            // A CAN rate of 1000 is written as 0x03 then 0xE8.
            buf[7] = (byte)((SLAVE.CommonParas.baud & 0xFF00) >> 8);
            buf[8] = (byte)(SLAVE.CommonParas.baud & 0x00FF);
            buf[9] = SLAVE.CommonParas.Timeoutval;

			// startAddr holds the last index used so far; index 9 is the timeout byte.
			startAddr = 9;
            for (i = 0; i < SLAVE.CommonParas.device_Cnt; i++)
            {
				tempAddr = startAddr + 1;
				// startAddr jumps to the last byte of this device's record. A device at 10 with
				// one TxPDO and nothing else ends at 10+8+14-1 = 31, so the next device starts at
				// 32.
				startAddr = (uint)(tempAddr + DevPara_Cnts + SLAVE.DevNum[i].TxPDO_Cnt*14 + SLAVE.DevNum[i].RxPDO_Cnt*14 + SLAVE.DevNum[i].TxSDO_Cnt*7 + SLAVE.DevNum[i].RxSDO_Cnt*7 - 1);

				buf[tempAddr+0] = SLAVE.DevNum[i].Node;
				buf[tempAddr+1] = SLAVE.DevNum[i].Heart_Guard;
				buf[tempAddr+2] = (byte)((SLAVE.DevNum[i].GuardTime & 0xFF00) >> 8);
				buf[tempAddr+3] = (byte)(SLAVE.DevNum[i].GuardTime & 0x00FF);

				buf[tempAddr+4] = SLAVE.DevNum[i].TxPDO_Cnt;
				buf[tempAddr+5] = SLAVE.DevNum[i].RxPDO_Cnt;
				buf[tempAddr+6] = SLAVE.DevNum[i].TxSDO_Cnt;
				buf[tempAddr+7] = SLAVE.DevNum[i].RxSDO_Cnt;

				// tmp walks the entries. Each loop advances before every entry but the first, and
				// the step after the loop moves past the last one, so tmp points at the next free
				// byte whenever a new block starts.
				tmp = tempAddr + DevPara_Cnts;
                if (SLAVE.DevNum[i].TxPDO_Cnt > 0)
                {
                    for (int j = 0; j < SLAVE.DevNum[i].TxPDO_Cnt; j++)
                    {
                        if (j > 0) tmp += 14;
						
                        buf[tmp + 0]    = SLAVE.DevNum[i].TxPDO[j].Node;
						// Only the low 16 bits of COBID are stored, high byte first; SDO Index is
						// handled the same way below.
						buf[tmp + 1]    = (byte)((SLAVE.DevNum[i].TxPDO[j].COBID & 0xFF00) >> 8);
                        buf[tmp + 2]    = (byte)(SLAVE.DevNum[i].TxPDO[j].COBID & 0x00FF);
						
						buf[tmp + 3]    = SLAVE.DevNum[i].TxPDO[j].Cyc_Rtr;
						buf[tmp + 4]    = SLAVE.DevNum[i].TxPDO[j].DLen;
						
						buf[tmp + 5]    = SLAVE.DevNum[i].TxPDO[j].Datatype[0];
						buf[tmp + 6]    = SLAVE.DevNum[i].TxPDO[j].Datatype[1];
                        buf[tmp + 7]    = SLAVE.DevNum[i].TxPDO[j].Datatype[2];
                        buf[tmp + 8]    = SLAVE.DevNum[i].TxPDO[j].Datatype[3];
                        buf[tmp + 9]    = SLAVE.DevNum[i].TxPDO[j].Datatype[4];
                        buf[tmp + 10]   = SLAVE.DevNum[i].TxPDO[j].Datatype[5];
                        buf[tmp + 11]   = SLAVE.DevNum[i].TxPDO[j].Datatype[6];
						buf[tmp + 12]   = SLAVE.DevNum[i].TxPDO[j].Datatype[7];
                        
						buf[tmp + 13]   = SLAVE.DevNum[i].TxPDO[j].DataStartAddr;
                    }
					tmp = tmp + 14; 
                }

                if (SLAVE.DevNum[i].RxPDO_Cnt > 0)
                {
                    for (int j = 0; j < SLAVE.DevNum[i].RxPDO_Cnt; j++)
                    {
                        if (j > 0) tmp += 14;

						buf[tmp + 0]    = SLAVE.DevNum[i].RxPDO[j].Node;
						buf[tmp + 1]    = (byte)((SLAVE.DevNum[i].RxPDO[j].COBID & 0xFF00) >> 8);
                        buf[tmp + 2]    = (byte)(SLAVE.DevNum[i].RxPDO[j].COBID & 0x00FF);
						
						buf[tmp + 3]    = SLAVE.DevNum[i].RxPDO[j].Cyc_Rtr;
						buf[tmp + 4]    = SLAVE.DevNum[i].RxPDO[j].DLen;

						buf[tmp + 5]    = SLAVE.DevNum[i].RxPDO[j].Datatype[0];
						buf[tmp + 6]    = SLAVE.DevNum[i].RxPDO[j].Datatype[1];
                        buf[tmp + 7]    = SLAVE.DevNum[i].RxPDO[j].Datatype[2];
                        buf[tmp + 8]    = SLAVE.DevNum[i].RxPDO[j].Datatype[3];
                        buf[tmp + 9]    = SLAVE.DevNum[i].RxPDO[j].Datatype[4];
                        buf[tmp + 10]   = SLAVE.DevNum[i].RxPDO[j].Datatype[5];
                        buf[tmp + 11]   = SLAVE.DevNum[i].RxPDO[j].Datatype[6];
						buf[tmp + 12]   = SLAVE.DevNum[i].RxPDO[j].Datatype[7];
                        
						buf[tmp + 13]   = SLAVE.DevNum[i].RxPDO[j].DataStartAddr;
                    }
					tmp = tmp + 14; 
                }
			
                if (SLAVE.DevNum[i].TxSDO_Cnt > 0)
                {
                    for (int j = 0; j < SLAVE.DevNum[i].TxSDO_Cnt; j++)
                    {
                        if (j > 0) tmp += 7;

						buf[tmp + 0] = SLAVE.DevNum[i].TxSDO[j].Node;
						buf[tmp + 1] = (byte)((SLAVE.DevNum[i].TxSDO[j].Index & 0xFF00) >> 8);
                        buf[tmp + 2] = (byte)(SLAVE.DevNum[i].TxSDO[j].Index & 0x00FF);
						buf[tmp + 3] = SLAVE.DevNum[i].TxSDO[j].SubIndex;
						buf[tmp + 4] = SLAVE.DevNum[i].TxSDO[j].DLen;
						buf[tmp + 5] = SLAVE.DevNum[i].TxSDO[j].Datatype;
						buf[tmp + 6] = SLAVE.DevNum[i].TxSDO[j].DataStartAddr;
                    }
					tmp = tmp + 7;
                }

                // RxSDO is the last block in a record, so it has no trailing step; the next device
                // starts from startAddr instead.
                if (SLAVE.DevNum[i].RxSDO_Cnt > 0)
                {
                    for (int j = 0; j < SLAVE.DevNum[i].RxSDO_Cnt; j++)
                    {
                        if (j > 0) tmp += 7;

						buf[tmp + 0] = SLAVE.DevNum[i].RxSDO[j].Node;
						buf[tmp + 1] = (byte)((SLAVE.DevNum[i].RxSDO[j].Index & 0xFF00) >> 8);
                        buf[tmp + 2] = (byte)(SLAVE.DevNum[i].RxSDO[j].Index & 0x00FF);
						buf[tmp + 3] = SLAVE.DevNum[i].RxSDO[j].SubIndex;
						buf[tmp + 4] = SLAVE.DevNum[i].RxSDO[j].DLen;
						buf[tmp + 5] = SLAVE.DevNum[i].RxSDO[j].Datatype;
						buf[tmp + 6] = SLAVE.DevNum[i].RxSDO[j].DataStartAddr;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the setup from buf, which begins with the serial rate byte. It follows
        /// SaveSetting's layout without the two leading count bytes, so every offset here is two
        /// lower: the timeout sits at 7, and the first device at 8. Both totals are zeroed first
        /// and rebuilt from the entry lengths.
        /// </summary>
        private void LoadSetting(ref byte[] buf)
        {
			uint tempAddr=0;
			uint tmp=0;
			uint startAddr = 0;
			uint DevPara_Cnts = 8;
			uint i = 0;
            
			module.USED_IN_LEN = 0;
			module.USED_OUT_LEN = 0;

			// The stored byte times 1200 gives the serial rate, so 8 gives 9600.
			module.comedit.baud		 = (uint)buf[0]*1200;
            module.comedit.parity    = buf[1];
            module.comedit.databits  = buf[2];
            module.comedit.stopbits  = buf[3];
			
			// Entries are written into the existing DevNum arrays and into each PDO's Datatype
			// array. These must already hold at least the counts read from buf. Slots past the new
			// device count are not touched.
			SLAVE.CommonParas.device_Cnt	 = buf[4];
			// The CAN rate, GuardTime, COBID and Index are all rebuilt high byte first, matching
			// SaveSetting.
			SLAVE.CommonParas.baud			 = (uint)((buf[5] << 8 ) | buf[6]);
			SLAVE.CommonParas.Timeoutval		= buf[7];

			startAddr = 7;
			for (i = 0; i < SLAVE.CommonParas.device_Cnt; i++)
			{
				tempAddr = startAddr + 1;
				
				SLAVE.DevNum[i].Node			= buf[tempAddr+0];
				SLAVE.DevNum[i].Heart_Guard		= buf[tempAddr+1];
				SLAVE.DevNum[i].GuardTime		= (uint)((buf[tempAddr+2] << 8) | buf[tempAddr+3]);
				
				SLAVE.DevNum[i].TxPDO_Cnt		= buf[tempAddr+4];
				SLAVE.DevNum[i].RxPDO_Cnt		= buf[tempAddr+5];
				SLAVE.DevNum[i].TxSDO_Cnt		= buf[tempAddr+6];
				SLAVE.DevNum[i].RxSDO_Cnt		= buf[tempAddr+7];
				
				// startAddr comes from the counts just read, in the same way SaveSetting derives
				// it. The next device record is found from it, since tmp is not carried across
				// devices.
				startAddr = (uint)(tempAddr + DevPara_Cnts + SLAVE.DevNum[i].TxPDO_Cnt*14 + SLAVE.DevNum[i].RxPDO_Cnt*14 + SLAVE.DevNum[i].TxSDO_Cnt*7 + SLAVE.DevNum[i].RxSDO_Cnt*7 - 1);
				
				tmp = tempAddr + DevPara_Cnts;
				// The per-device lengths are zeroed before any of the four blocks adds to them.
				SLAVE.DevNum[i].Used_ILen  = 0;
				SLAVE.DevNum[i].Used_OLen  = 0;
                if (SLAVE.DevNum[i].TxPDO_Cnt > 0)
                {
					for (int j = 0; j < SLAVE.DevNum[i].TxPDO_Cnt; j++)
					{
						if (j > 0) tmp += 14;

						SLAVE.DevNum[i].TxPDO[j].Node               = buf[tmp + 0];
						SLAVE.DevNum[i].TxPDO[j].COBID              = (uint)((buf[tmp + 1] << 8) | buf[tmp + 2]);
						SLAVE.DevNum[i].TxPDO[j].Cyc_Rtr			= buf[tmp + 3];
						SLAVE.DevNum[i].TxPDO[j].DLen               = buf[tmp + 4];
						SLAVE.DevNum[i].TxPDO[j].Datatype[0]		= buf[tmp + 5];
						SLAVE.DevNum[i].TxPDO[j].Datatype[1]		= buf[tmp + 6];
                        SLAVE.DevNum[i].TxPDO[j].Datatype[2]		= buf[tmp + 7];
                        SLAVE.DevNum[i].TxPDO[j].Datatype[3]		= buf[tmp + 8];
                        SLAVE.DevNum[i].TxPDO[j].Datatype[4]		= buf[tmp + 9];
                        SLAVE.DevNum[i].TxPDO[j].Datatype[5]		= buf[tmp + 10];
                        SLAVE.DevNum[i].TxPDO[j].Datatype[6]		= buf[tmp + 11];
						SLAVE.DevNum[i].TxPDO[j].Datatype[7]		= buf[tmp + 12];
						SLAVE.DevNum[i].TxPDO[j].DataStartAddr      = buf[tmp + 13];

						// TxPDO and TxSDO lengths count toward input, and RxPDO and RxSDO toward
						// output, both per device and in the totals. A device with TxPDO lengths 8
						// and 4 and one TxSDO of 2 ends with Used_ILen 14.
						SLAVE.DevNum[i].Used_ILen  += SLAVE.DevNum[i].TxPDO[j].DLen;
						module.USED_IN_LEN  += SLAVE.DevNum[i].TxPDO[j].DLen;
					}
					tmp = tmp + 14; 
                }
				
                if (SLAVE.DevNum[i].RxPDO_Cnt > 0)
                {
					for (int j = 0; j < SLAVE.DevNum[i].RxPDO_Cnt; j++)
					{
						if (j > 0) tmp += 14;

						SLAVE.DevNum[i].RxPDO[j].Node               = buf[tmp + 0];
						SLAVE.DevNum[i].RxPDO[j].COBID              = (uint)((buf[tmp + 1] << 8) | buf[tmp + 2]);
						SLAVE.DevNum[i].RxPDO[j].Cyc_Rtr			= buf[tmp + 3];
						SLAVE.DevNum[i].RxPDO[j].DLen               = buf[tmp + 4];
						SLAVE.DevNum[i].RxPDO[j].Datatype[0]		= buf[tmp + 5];
						SLAVE.DevNum[i].RxPDO[j].Datatype[1]		= buf[tmp + 6];
                        SLAVE.DevNum[i].RxPDO[j].Datatype[2]		= buf[tmp + 7];
                        SLAVE.DevNum[i].RxPDO[j].Datatype[3]		= buf[tmp + 8];
                        SLAVE.DevNum[i].RxPDO[j].Datatype[4]		= buf[tmp + 9];
                        SLAVE.DevNum[i].RxPDO[j].Datatype[5]		= buf[tmp + 10];
                        SLAVE.DevNum[i].RxPDO[j].Datatype[6]		= buf[tmp + 11];
						SLAVE.DevNum[i].RxPDO[j].Datatype[7]		= buf[tmp + 12];
						SLAVE.DevNum[i].RxPDO[j].DataStartAddr      = buf[tmp + 13];

						SLAVE.DevNum[i].Used_OLen  += SLAVE.DevNum[i].RxPDO[j].DLen;
						module.USED_OUT_LEN  += SLAVE.DevNum[i].RxPDO[j].DLen;
					}
					tmp = tmp + 14; 
                }
			
                if (SLAVE.DevNum[i].TxSDO_Cnt > 0)
                {
                    for (int j = 0; j < SLAVE.DevNum[i].TxSDO_Cnt; j++)
                    {
                        if (j > 0) tmp += 7;

						SLAVE.DevNum[i].TxSDO[j].Node				= buf[tmp + 0];
						SLAVE.DevNum[i].TxSDO[j].Index              = (uint)((buf[tmp + 1] << 8) | buf[tmp + 2]);
						SLAVE.DevNum[i].TxSDO[j].SubIndex           = buf[tmp + 3];
						SLAVE.DevNum[i].TxSDO[j].DLen               = buf[tmp + 4];
						SLAVE.DevNum[i].TxSDO[j].Datatype           = buf[tmp + 5];
						SLAVE.DevNum[i].TxSDO[j].DataStartAddr      = buf[tmp + 6];

						SLAVE.DevNum[i].Used_ILen  += SLAVE.DevNum[i].TxSDO[j].DLen;
						module.USED_IN_LEN  += SLAVE.DevNum[i].TxSDO[j].DLen;
                    }
					tmp = tmp + 7;
                }

                if (SLAVE.DevNum[i].RxSDO_Cnt > 0)
                {
                    for (int j = 0; j < SLAVE.DevNum[i].RxSDO_Cnt; j++)
                    {
                        if (j > 0) tmp += 7;

						SLAVE.DevNum[i].RxSDO[j].Node               = buf[tmp + 0];						
						SLAVE.DevNum[i].RxSDO[j].Index              = (uint)((buf[tmp + 1] << 8) | buf[tmp + 2]);
						SLAVE.DevNum[i].RxSDO[j].SubIndex           = buf[tmp + 3];
						SLAVE.DevNum[i].RxSDO[j].DLen               = buf[tmp + 4];
						SLAVE.DevNum[i].RxSDO[j].Datatype           = buf[tmp + 5];
						SLAVE.DevNum[i].RxSDO[j].DataStartAddr      = buf[tmp + 6];
						
						SLAVE.DevNum[i].Used_OLen  += SLAVE.DevNum[i].RxSDO[j].DLen;
						module.USED_OUT_LEN  += SLAVE.DevNum[i].RxSDO[j].DLen;
                    }
                }
			}
        }

		/// <summary>
		/// Builds six frames into the SendData_PartA..F buffers and copies them into the sData_Part
		/// lists. Every frame starts with the same 7 header bytes and ends with an XOR checksum.
		/// DevNum must hold at least device_Cnt entries. Each buffer must hold its whole frame plus
		/// the checksum byte, or an IndexOutOfRangeException is thrown.
		/// </summary>
		private void SendModuleConfigData()
		{
			int i = 0;
			byte CheckSum = 0;
			//***************************Part_A*************************************
		    CheckSum = 0;
			SendData_PartA[0] = 0x37;//ASCII:"7"
			SendData_PartA[1] = 0x35;//ASCII:"5"
			SendData_PartA[2] = 0x35;//ASCII:"5"
			SendData_PartA[3] = 0x33;//ASCII:"3"
			SendData_PartA[4] = 0x43;//ASCII:"C"
			SendData_PartA[5] = 0x50;//ASCII:"P"
			SendData_PartA[6] = 0x4D;//ASCII:"M"
			// Part A is always 13 bytes: the header, five common bytes and the checksum at index
			// 12.
			SendData_PartA[7] = SLAVE.CommonParas.device_Cnt;
			SendData_PartA[8] = GetCANopenBaudIndex();
			SendData_PartA[9] = SLAVE.CommonParas.Timeoutval;
			SendData_PartA[10] = SLAVE.CommonParas.BootUpDelayval;
			SendData_PartA[11] = module.IOSafeMode;
			//*****************************計算共同參數的CheckSum*******************

		    for (i = 0;i<12;i++)
			{
				// Each checksum is the XOR of every byte before it in the frame, header included.
				CheckSum = (byte)(CheckSum ^ SendData_PartA[i]);
			}
			SendData_PartA[12] = CheckSum;
			// Part A gets a new list built from the whole buffer with no length prefix, unlike B
			// to F.
			sData_PartA = new ArrayList(SendData_PartA);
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
		    // Each device adds 8 bytes in the same order as the device header SaveSetting writes.
		    // With 2 devices the records fill 7 to 22 and the checksum lands at 23.
		    for (int k=0;k<SLAVE.CommonParas.device_Cnt;k++)
			{
				SendData_PartB[i] = SLAVE.DevNum[k].Node;
				SendData_PartB[i+1] = SLAVE.DevNum[k].Heart_Guard;
				SendData_PartB[i+2] = (byte)((SLAVE.DevNum[k].GuardTime & 0xFF00) >> 8);
				SendData_PartB[i+3] = (byte)(SLAVE.DevNum[k].GuardTime & 0x00FF);
				SendData_PartB[i+4] = SLAVE.DevNum[k].TxPDO_Cnt;
				SendData_PartB[i+5] = SLAVE.DevNum[k].RxPDO_Cnt;
				SendData_PartB[i+6] = SLAVE.DevNum[k].TxSDO_Cnt;
				SendData_PartB[i+7] = SLAVE.DevNum[k].RxSDO_Cnt;
				i = i + 8;
			}		
			//*****************************計算共同參數的CheckSum*******************
	        for (int j=0;j<SLAVE.CommonParas.device_Cnt*8+7;j++)
			{
				CheckSum = (byte)(CheckSum ^ SendData_PartB[j]);
			}
		    // i now equals device_Cnt*8+7, the first byte past the records.
		    SendData_PartB[i] = CheckSum;
			// The length prefix counts header, records and checksum; with 2 devices it is 24. It
			// is appended before the whole buffer, so the list holds the prefix and then every
			// buffer byte, even past the frame end. B to F are cleared first, so each holds a
			// single frame.
			sData_PartB.Clear();
			sData_PartB.Add(SLAVE.CommonParas.device_Cnt*8+7+1);
			sData_PartB.AddRange(SendData_PartB);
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
				// Part C holds only TxPDO entries, from all devices back to back, with nothing in
				// the frame marking where one device ends.
				if (SLAVE.DevNum[k].TxPDO_Cnt > 0)
				{
					for (int j=0;j<SLAVE.DevNum[k].TxPDO_Cnt;j++)
					{
						if (j > 0)
						{
							// This uses the same walk as SaveSetting, so i ends at 7 plus 10 per
							// entry. Three entries in total give i 37, the checksum at 37 and a
							// prefix of 38. No entries leave just the header, with the checksum at
							// 7 and a prefix of 8.
							i = i + 10;
						}
					    SendData_PartC[i] = SLAVE.DevNum[k].TxPDO[j].Node;
				    	SendData_PartC[i+1] = (byte)((SLAVE.DevNum[k].TxPDO[j].COBID & 0xFF00) >> 8);
				    	SendData_PartC[i+2] = (byte)(SLAVE.DevNum[k].TxPDO[j].COBID & 0x00FF);
				    	// Entries here take 10 bytes, not the 14 of the saved layout: DLen comes
				    	// before Cyc_Rtr, and the eight Datatype values are packed two per byte.
				    	SendData_PartC[i+3] = SLAVE.DevNum[k].TxPDO[j].DLen;
				        SendData_PartC[i+4] = SLAVE.DevNum[k].TxPDO[j].Cyc_Rtr;
				        // The odd-indexed Datatype goes in the high nibble and the even one in the
				        // low: 2 at index 0 and 5 at index 1 give 0x52. Both halves stay intact
				        // only for values up to 15; a 0xFF in the low slot makes the whole byte
				        // 0xFF.
				        SendData_PartC[i+5] = (byte)(SLAVE.DevNum[k].TxPDO[j].Datatype[1] << 4 | SLAVE.DevNum[k].TxPDO[j].Datatype[0]);
				        SendData_PartC[i+6] = (byte)(SLAVE.DevNum[k].TxPDO[j].Datatype[3] << 4 | SLAVE.DevNum[k].TxPDO[j].Datatype[2]);
				        SendData_PartC[i+7] = (byte)(SLAVE.DevNum[k].TxPDO[j].Datatype[5] << 4 | SLAVE.DevNum[k].TxPDO[j].Datatype[4]);
				        SendData_PartC[i+8] = (byte)(SLAVE.DevNum[k].TxPDO[j].Datatype[7] << 4 | SLAVE.DevNum[k].TxPDO[j].Datatype[6]);
				        SendData_PartC[i+9] = SLAVE.DevNum[k].TxPDO[j].DataStartAddr;
					}
					i = i + 10;
				}
			}		
			//*****************************計算共同參數的CheckSum*******************
	        for (int j=0;j<i;j++)
			{
				CheckSum = (byte)(CheckSum ^ SendData_PartC[j]);
			}
		    // Writing the checksum at i sets only that byte; bytes after it keep whatever an
		    // earlier, longer frame left there.
		    SendData_PartC[i] = CheckSum;
			sData_PartC.Clear();
			sData_PartC.Add(i+1);
			sData_PartC.AddRange(SendData_PartC);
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
				// Part D is built exactly like Part C, from the RxPDO entries of every device.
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
				    	SendData_PartD[i+3] = SLAVE.DevNum[k].RxPDO[j].DLen;
				        SendData_PartD[i+4] = SLAVE.DevNum[k].RxPDO[j].Cyc_Rtr;
				        SendData_PartD[i+5] = (byte)(SLAVE.DevNum[k].RxPDO[j].Datatype[1] << 4 | SLAVE.DevNum[k].RxPDO[j].Datatype[0]);
				        SendData_PartD[i+6] = (byte)(SLAVE.DevNum[k].RxPDO[j].Datatype[3] << 4 | SLAVE.DevNum[k].RxPDO[j].Datatype[2]);
				        SendData_PartD[i+7] = (byte)(SLAVE.DevNum[k].RxPDO[j].Datatype[5] << 4 | SLAVE.DevNum[k].RxPDO[j].Datatype[4]);
				        SendData_PartD[i+8] = (byte)(SLAVE.DevNum[k].RxPDO[j].Datatype[7] << 4 | SLAVE.DevNum[k].RxPDO[j].Datatype[6]);
				        SendData_PartD[i+9] = SLAVE.DevNum[k].RxPDO[j].DataStartAddr;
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
			sData_PartD.Clear();
			sData_PartD.Add(i+1);
			sData_PartD.AddRange(SendData_PartD);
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
				// Part E lists TxSDO entries in 7-byte records with the same fields and order as
				// SaveSetting's SDO entries. Two entries in total give i 21, the checksum at 21
				// and a prefix of 22.
				if (SLAVE.DevNum[k].TxSDO_Cnt > 0)
				{
					for (int j=0;j<SLAVE.DevNum[k].TxSDO_Cnt;j++)
					{
						if (j > 0)
						{
						    i = i + 7;
						}
						SendData_PartE[i] = SLAVE.DevNum[k].TxSDO[j].Node;
						SendData_PartE[i+1] = (byte)((SLAVE.DevNum[k].TxSDO[j].Index & 0xFF00) >> 8);
						SendData_PartE[i+2] = (byte)(SLAVE.DevNum[k].TxSDO[j].Index & 0x00FF);						
						SendData_PartE[i+3] = SLAVE.DevNum[k].TxSDO[j].SubIndex;
						SendData_PartE[i+4] = SLAVE.DevNum[k].TxSDO[j].DLen;
						SendData_PartE[i+5] = SLAVE.DevNum[k].TxSDO[j].Datatype;
						SendData_PartE[i+6] = SLAVE.DevNum[k].TxSDO[j].DataStartAddr;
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
			sData_PartE.Clear();
			sData_PartE.Add(i+1);
			sData_PartE.AddRange(SendData_PartE);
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
				// Part F is built exactly like Part E, from the RxSDO entries of every device.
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
						SendData_PartF[i+3] = SLAVE.DevNum[k].RxSDO[j].SubIndex;
						SendData_PartF[i+4] = SLAVE.DevNum[k].RxSDO[j].DLen;
						SendData_PartF[i+5] = SLAVE.DevNum[k].RxSDO[j].Datatype;
						SendData_PartF[i+6] = SLAVE.DevNum[k].RxSDO[j].DataStartAddr;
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
			sData_PartF.Clear();
			sData_PartF.Add(i+1);
			sData_PartF.AddRange(SendData_PartF);
		}
    }
}
