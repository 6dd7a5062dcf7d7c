using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Text.RegularExpressions;

namespace PCPM_Tool
{
    // Serial port settings: port is zero-based (0 is COM1), parity 0 none, 1 odd, 2 even.
    public struct STRUC_ComPort
    {
        public byte port;
        public uint baud;
        public byte parity;
        public byte databits;
        public byte stopbits;
    }

    /// <summary>
    /// The gateway module: its limits, the lists the dialogs show, the state the worker steps
    /// through, and the serial link to the gateway.
    /// </summary>
    public class CModule
    {
        public readonly int MAX_DEVICE_AMOUNT = 127;
        // Every PDO and SDO takes at least one byte, so the length limits also bound the record
        // counts and keep the send buffers of MainForm (2408 bytes for PDOs, 1660 for SDOs) whole.
        public readonly int MAX_PDO_AMOUNT = 236;
        public readonly int MAX_SDO_AMOUNT = 236;
        public readonly int MAX_IN_LEN = 236;
        public readonly int MAX_OUT_LEN = 236;

        public byte USED_IN_LEN;
        public byte USED_OUT_LEN;

        public Dictionary<string, int> myDic = new Dictionary<string, int>();
        public int iScanUserProcess;
        public int JobResult;
        public int bytecount;
        public uint recvdatasize;
        public int connection;
        public bool tricomclose;
        public bool iodataupdate;
        public bool DebugMode;
        public bool ConnectionOK;
        public byte IOSafeMode;
        public int FwVer;
        public string ErrLogStr = "";

        public int CPSettingOpenCnt;
        public bool CPSettingClose;
        public int AboutOpenCnt;
        public bool AboutClose;

        public STRUC_ComPort comport;
        public STRUC_ComPort comedit;

        // What a load from the device reads back, before MainForm takes it over.
        public byte[] CommParabuf = new byte[4];
        public STRUC_CANopenDeviceParas[] TMP_Device;
        public uint Total_TxPDO_Cnt;
        public uint Total_RxPDO_Cnt;
        public uint Total_TxSDO_Cnt;
        public uint Total_RxSDO_Cnt;

        // Lists bound to the combo boxes of the dialogs.
        public string[] CANopen_ID_name = new string[127];
        public string[] CANopen_Dev_name = new string[10];
        public string[] CANopen_Timeout_name = new string[127];
        public string[] CANopen_BootUpDelay_name = new string[127];
        public string[] CANopen_Protect_name = { "Heartbeat", "Node Guarding" };
        public string[] TxPFunctionCode_name = { "0x180", "0x280", "0x380", "0x480" };
        public string[] RxPFunctionCode_name = { "0x200", "0x300", "0x400", "0x500" };
        public string[] CANopen_PDOLen_name1 = { "1", "2", "3", "4", "5", "6", "7", "8" };
        public string[] CANopen_PDOLen_name11 = { "1", "2", "3", "4", "5", "6", "7", "8" };
        public string[] CANopen_DataType_name1 = { "Byte", "W_0", "W_1", "DW_0", "DW_1", "DW_2", "DW_3" };
        public string[] CANopen_DataType_name2 = { "Byte", "W_0", "W_1", "DW_0", "DW_1", "DW_2", "DW_3" };
        public string[] CANopen_DataType_name3 = { "Byte", "W_0", "W_1", "DW_0", "DW_1", "DW_2", "DW_3" };
        public string[] CANopen_DataType_name4 = { "Byte", "W_0", "W_1", "DW_0", "DW_1", "DW_2", "DW_3" };
        public string[] CANopen_DataType_name5 = { "Byte", "W_0", "W_1", "DW_0", "DW_1", "DW_2", "DW_3" };
        public string[] CANopen_DataType_name6 = { "Byte", "W_0", "W_1", "DW_0", "DW_1", "DW_2", "DW_3" };
        public string[] CANopen_DataType_name7 = { "Byte", "W_0", "W_1", "DW_0", "DW_1", "DW_2", "DW_3" };
        public string[] CANopen_DataType_name8 = { "Byte", "W_0", "W_1", "DW_0", "DW_1", "DW_2", "DW_3" };
        public string[] CANopen_DataType_name11 = { "Byte", "W_0", "W_1", "DW_0", "DW_1", "DW_2", "DW_3" };
        public string[] CANopen_DataType_name12 = { "Byte", "W_0", "W_1", "DW_0", "DW_1", "DW_2", "DW_3" };
        public string[] CANopen_DataType_name13 = { "Byte", "W_0", "W_1", "DW_0", "DW_1", "DW_2", "DW_3" };
        public string[] CANopen_DataType_name14 = { "Byte", "W_0", "W_1", "DW_0", "DW_1", "DW_2", "DW_3" };
        public string[] CANopen_DataType_name15 = { "Byte", "W_0", "W_1", "DW_0", "DW_1", "DW_2", "DW_3" };
        public string[] CANopen_DataType_name16 = { "Byte", "W_0", "W_1", "DW_0", "DW_1", "DW_2", "DW_3" };
        public string[] CANopen_DataType_name17 = { "Byte", "W_0", "W_1", "DW_0", "DW_1", "DW_2", "DW_3" };
        public string[] CANopen_DataType_name18 = { "Byte", "W_0", "W_1", "DW_0", "DW_1", "DW_2", "DW_3" };
        public string[] CANopen_DataType_name9 = { "Byte", "W_01", "W_10", "DW_0123", "DW_1032", "DW_2301", "DW_3210" };
        public string[] CANopen_DataType_name19 = { "Byte", "W_01", "W_10", "DW_0123", "DW_1032", "DW_2301", "DW_3210" };

        /// <summary>
        /// A command maps to the worker case that sends it; every reply gets a code of its own.
        /// </summary>
        public void Add_Dictionary()
        {
            string[] replies = {
                "DxState_OK_Nor", "DxState_OK_Set", "DxState_ERROR_Nor", "DxState_ERROR_Set",
                "READY_PART_A_OK", "READY_PART_B_OK", "READY_PART_C_OK", "READY_PART_D_OK", "READY_PART_E_OK", "READY_PART_F_OK",
                "NONE_SETTING_OK",
                "OKKKK_PART_A", "OKKKK_PART_B", "OKKKK_PART_C", "OKKKK_PART_D", "OKKKK_PART_E", "OKKKK_PART_F",
                "ERROR_PART_A", "ERROR_PART_B", "ERROR_PART_C", "ERROR_PART_D", "ERROR_PART_E", "ERROR_PART_F",
                "SEND_PARA_PARTA_OK", "SEND_PARA_PARTB_OK", "SEND_PARA_PARTC_OK", "SEND_PARA_PARTD_OK", "SEND_PARA_PARTE_OK", "SEND_PARA_PARTF_OK",
                "SendProfibusInf_OK", "Test_Finish", "Still_Recv_Data", "Recv_Length_Error", "OK", "Err" };

            myDic.Clear();
            myDic.Add("Do_nothing", 0);
            myDic.Add("NoError", 0);
            myDic.Add("Now_Case", 0);
            myDic.Add("LANNOTRA--7553CPM", 1);
            myDic.Add("RECV_PARA_PARTA", 10);
            myDic.Add("RECV_PARA_PARTB", 16);
            myDic.Add("RECV_PARA_PARTC", 22);
            myDic.Add("RECV_PARA_PARTD", 28);
            myDic.Add("RECV_PARA_PARTE", 34);
            myDic.Add("RECV_PARA_PARTF", 40);
            myDic.Add("SEND_PARA_PARTA", 60);
            myDic.Add("SEND_PARA_PARTB", 64);
            myDic.Add("SEND_PARA_PARTC", 68);
            myDic.Add("SEND_PARA_PARTD", 72);
            myDic.Add("SEND_PARA_PARTE", 76);
            myDic.Add("SEND_PARA_PARTF", 80);
            myDic.Add("SendProfibusInf", 84);
            for (int i = 0; i < replies.Length; i++)
                myDic.Add(replies[i], 100 + i);
        }

        public void Add_ErrStr(int code, string text)
        {
            ErrLogStr += DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff") + " [" + code + "] " + text + Environment.NewLine;
        }

        // The part of a reply received so far; kept between polls until the reply is complete or
        // Clear_ComData_from_com drops it. Replies are laid out as stubs/gateway.py describes.
        private List<byte> rx = new List<byte>();
        private static readonly string[] ModuleKind = { "Status", "TxPDO", "RxPDO", "TxSDO", "RxSDO" };
        private static readonly string[] ReplyNames = { "^DxState_", "^(READY_PART_|NONE_SETTING_OK)", "^(OKKKK|ERROR)_PART_", "^Test_Finish" };

        public int uart_Open(ref SerialPort port, string setting)
        {
            // "COM1:,115200,N,8,1": COMn is COMn on Windows and /dev/ttyS(n-1) elsewhere.
            string[] s = setting.Split(',');
            int n = int.Parse(s[0].Trim('C', 'O', 'M', ':'));
            try
            {
                port = new SerialPort(Environment.OSVersion.Platform == PlatformID.Win32NT ? "COM" + n : "/dev/ttyS" + (n - 1),
                    int.Parse(s[1]), (Parity)"NOE".IndexOf(s[2]), int.Parse(s[3]), (StopBits)int.Parse(s[4]));
                port.Open();
                return 0;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        public void uart_SetTimeOut(ref SerialPort port, int readtimeout, int writetimeout)
        {
            port.ReadTimeout = readtimeout;
            port.WriteTimeout = writetimeout;
        }

        public bool uart_Close(SerialPort port)
        {
            port.Close();
            return !port.IsOpen;
        }

        // A command goes out as its bare ASCII name.
        public int Send_CmdString_To_COM(SerialPort port, string cmd)
        {
            byte[] b = Encoding.ASCII.GetBytes(cmd);
            return Send_data_to_com(port, ref b, b.Length);
        }

        public int Send_data_to_com(SerialPort port, ref byte[] data, int count)
        {
            try
            {
                port.Write(data, 0, count);
                return myDic["NoError"];
            }
            catch (Exception)
            {
                return -1;
            }
        }

        public void Clear_ComData_from_com(SerialPort port)
        {
            port.DiscardInBuffer();
            rx.Clear();
        }

        /// <summary>
        /// Reads what has arrived and returns the code of the complete reply, Still_Recv_Data when
        /// new bytes left it incomplete, -1 when nothing new came, Recv_Length_Error when the reply
        /// is too long, unknown or fails its checksum. Modes: 0 switch state, 1 ready, 2 verdict,
        /// 3..8 blocks A..F, 9 Test_Finish or the test results, 10 log, 11 PROFIBUS info, 12 diagnosis.
        /// bytecount is not needed: the part received so far is kept in rx.
        /// </summary>
        public int Recv_CmdString_from_com(SerialPort port, int mode, int bytecount)
        {
            byte[] b = new byte[port.BytesToRead];
            if (b.Length > 0)
                rx.AddRange(new ArraySegment<byte>(b, 0, port.Read(b, 0, b.Length)));
            byte[] r = rx.ToArray();
            string s = Encoding.ASCII.GetString(r);
            int wait = b.Length > 0 ? myDic["Still_Recv_Data"] : -1;
            if (mode == 10)
            {
                STRUC_Log.Text = s;
                rx.Clear();
                return myDic["OK"];
            }
            if (mode < 3 || (mode == 9 && (r.Length == 0 || r[0] == 'T')))
            {
                // A status reply is the ASCII of its name; the switch state adds the firmware
                // version as four characters, e.g. "DxState_OK_Nor1.05".
                int more = mode == 0 ? 4 : 0;
                foreach (string name in myDic.Keys)
                {
                    if (!Regex.IsMatch(name, ReplyNames[mode == 9 ? 3 : mode]))
                        continue;
                    if (s.StartsWith(name) && s.Length == name.Length + more)
                    {
                        if (mode == 0)
                            FwVer = int.Parse(s.Substring(name.Length).Replace(".", ""));
                        rx.Clear();
                        return myDic[name];
                    }
                    if (name.StartsWith(s.Substring(0, Math.Min(s.Length, name.Length))) && s.Length < name.Length + more)
                        return wait;
                }
                rx.Clear();
                return myDic["Recv_Length_Error"];
            }
            // A data block: "7553CPM", the records, then an XOR checksum (XOR of all bytes is 0).
            int need = mode == 3 ? 13 : mode == 11 ? 455 : mode < 9 ? (int)recvdatasize : r.Length;
            if (r.Length < need || r.Length == 0)
                return wait;
            byte x = 0;
            foreach (byte c in r)
                x ^= c;
            rx.Clear();
            if (r.Length > need || r.Length < 8 || x != 0 || !s.StartsWith("7553CPM"))
                return myDic["Recv_Length_Error"];
            if (mode == 3)
            {
                Array.Copy(r, 7, CommParabuf, 0, 4);
                IOSafeMode = r[11];
            }
            else if (mode == 4)
            {
                // 8 bytes a device: node, heartbeat/guarding, guard time (high, low), the four counts.
                TMP_Device = new STRUC_CANopenDeviceParas[MAX_DEVICE_AMOUNT];
                Total_TxPDO_Cnt = Total_RxPDO_Cnt = Total_TxSDO_Cnt = Total_RxSDO_Cnt = 0;
                for (int k = 0; k < MAX_DEVICE_AMOUNT; k++)
                {
                    STRUC_CANopenDeviceParas d = new STRUC_CANopenDeviceParas();
                    d.Node = d.Heart_Guard = 0xFF;
                    d.TxPDO = new STRUC_PDOParas[MAX_PDO_AMOUNT];
                    d.RxPDO = new STRUC_PDOParas[MAX_PDO_AMOUNT];
                    for (int j = 0; j < MAX_PDO_AMOUNT; j++)
                    {
                        d.TxPDO[j].Datatype = new byte[8];
                        d.RxPDO[j].Datatype = new byte[8];
                    }
                    d.TxSDO = new STRUC_SDOParas[MAX_SDO_AMOUNT];
                    d.RxSDO = new STRUC_SDOParas[MAX_SDO_AMOUNT];
                    int i = 7 + 8 * k;
                    if (i + 8 < r.Length)
                    {
                        d.Node = r[i];
                        d.Heart_Guard = r[i + 1];
                        d.GuardTime = (uint)(r[i + 2] << 8) + r[i + 3];
                        Total_TxPDO_Cnt += d.TxPDO_Cnt = r[i + 4];
                        Total_RxPDO_Cnt += d.RxPDO_Cnt = r[i + 5];
                        Total_TxSDO_Cnt += d.TxSDO_Cnt = r[i + 6];
                        Total_RxSDO_Cnt += d.RxSDO_Cnt = r[i + 7];
                    }
                    TMP_Device[k] = d;
                }
            }
            else if (mode < 9)
            {
                // C/D: 10 bytes a PDO (node, COB-ID high, low, length, cyclic/RTR, 8 byte formats as
                // nibbles, start address); E/F: 7 bytes an SDO (node, index high, low, subindex,
                // length, format, start address). Tx lengths add to Used_ILen, Rx to Used_OLen.
                int i = 7;
                for (int k = 0; k < MAX_DEVICE_AMOUNT; k++)
                {
                    STRUC_CANopenDeviceParas d = TMP_Device[k];
                    int cnt = mode == 5 ? d.TxPDO_Cnt : mode == 6 ? d.RxPDO_Cnt : mode == 7 ? d.TxSDO_Cnt : d.RxSDO_Cnt;
                    for (int l = 0; l < cnt; l++)
                    {
                        byte len = r[i + (mode < 7 ? 3 : 4)];
                        if (mode < 7)
                        {
                            STRUC_PDOParas[] p = mode == 5 ? d.TxPDO : d.RxPDO;
                            p[l].Node = r[i];
                            p[l].COBID = (uint)(r[i + 1] << 8) + r[i + 2];
                            p[l].DLen = len;
                            p[l].Cyc_Rtr = r[i + 4];
                            for (int t = 0; t < 8; t++)
                                p[l].Datatype[t] = (byte)((r[i + 5 + t / 2] >> (t % 2 * 4)) & 0x0F);
                            p[l].DataStartAddr = r[i + 9];
                            i += 10;
                        }
                        else
                        {
                            STRUC_SDOParas[] q = mode == 7 ? d.TxSDO : d.RxSDO;
                            q[l].Node = r[i];
                            q[l].Index = (uint)(r[i + 1] << 8) + r[i + 2];
                            q[l].SubIndex = r[i + 3];
                            q[l].DLen = len;
                            q[l].Datatype = r[i + 5];
                            q[l].DataStartAddr = r[i + 6];
                            i += 7;
                        }
                        if (mode % 2 == 1)
                            TMP_Device[k].Used_ILen += len;
                        else
                            TMP_Device[k].Used_OLen += len;
                    }
                }
            }
            else if (mode == 9)
            {
                // One 'O' or 'X' a command, in the order case 48 of the worker lists them.
                for (int i = 7; i < r.Length - 1; i++)
                    STRUC_Test.TestResult[i - 7] = (char)r[i];
                return myDic["OK"];
            }
            else if (mode == 11)
            {
                // Baud code, station ID, module count, then 111 entries of 4 bytes: kind, length,
                // COB-ID high, low.
                STRUC_ProfiParas.BaudRate = r[7];
                STRUC_ProfiParas.Station_ID = r[8];
                STRUC_ProfiParas.CCmd_Cnt = r[9];
                for (int m = 0; m <= r[9] && m < 111; m++)
                {
                    STRUC_ProfiParas.Module_Name[m] = ModuleKind[r[10 + 4 * m]] + " " + r[11 + 4 * m] + " Byte";
                    STRUC_ProfiParas.COBID[m] = (uint)(r[12 + 4 * m] << 8) + r[13 + 4 * m];
                }
                return myDic["SendProfibusInf_OK"];
            }
            else
            {
                STRUC_Diag.len = r.Length - 8;
                Array.Copy(r, 7, STRUC_Diag.data, 0, STRUC_Diag.len);
                return myDic["OK"];
            }
            return myDic["SEND_PARA_PART" + (char)('A' + mode - 3) + "_OK"];
        }
    }
}
