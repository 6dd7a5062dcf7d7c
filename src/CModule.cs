using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;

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
        private List<byte> RecvData = new List<byte>();
        private static readonly string[] ModuleKind = { "Status", "TxPDO", "RxPDO", "TxSDO", "RxSDO" };

        public int uart_Open(ref SerialPort port, string setting)
        {
            // "COM1:,115200,N,8,1": COMn is COMn on Windows and /dev/ttyS(n-1) elsewhere.
            string[] settings = setting.Split(',');
            int portNumber = int.Parse(settings[0].Trim('C', 'O', 'M', ':'));
            string portName;
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                portName = "COM" + portNumber;
            else
                portName = "/dev/ttyS" + (portNumber - 1);
            Parity parity;
            switch (settings[2])
            {
                case "O":
                    parity = Parity.Odd;
                    break;
                case "E":
                    parity = Parity.Even;
                    break;
                default:
                    parity = Parity.None;
                    break;
            }
            try
            {
                port = new SerialPort(portName, int.Parse(settings[1]), parity, int.Parse(settings[3]), (StopBits)int.Parse(settings[4]));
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
            byte[] cmdBytes = Encoding.ASCII.GetBytes(cmd);
            return Send_data_to_com(port, ref cmdBytes, cmdBytes.Length);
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
            RecvData.Clear();
        }

        /// <summary>
        /// Reads what has arrived and returns the code of the complete reply, Still_Recv_Data when
        /// new bytes left it incomplete, -1 when nothing new came, Recv_Length_Error when the reply
        /// is too long, unknown or fails its checksum. Modes: 0 switch state, 1 ready, 2 verdict,
        /// 3..8 blocks A..F, 9 Test_Finish or the test results, 10 log (always OK, whatever came),
        /// 11 PROFIBUS info, 12 diagnosis.
        /// bytecount is not needed: the part received so far is kept in RecvData.
        /// </summary>
        public int Recv_CmdString_from_com(SerialPort port, int mode, int bytecount)
        {
            byte[] newData = new byte[port.BytesToRead];
            if (newData.Length > 0)
            {
                Array.Resize(ref newData, port.Read(newData, 0, newData.Length));
                RecvData.AddRange(newData);
            }
            byte[] reply = RecvData.ToArray();
            string replyText = Encoding.ASCII.GetString(reply);
            int notComplete;
            if (newData.Length > 0)
                notComplete = myDic["Still_Recv_Data"];
            else
                notComplete = -1;

            // The replies that are text.
            switch (mode)
            {
                case 0:
                    return Recv_StatusReply(replyText, 4, notComplete, "DxState_");
                case 1:
                    return Recv_StatusReply(replyText, 0, notComplete, "READY_PART_", "NONE_SETTING_OK");
                case 2:
                    return Recv_StatusReply(replyText, 0, notComplete, "OKKKK_PART_", "ERROR_PART_");
                case 9:
                    // Test_Finish while the test runs; the results that follow are a data block.
                    if (reply.Length == 0 || reply[0] == 'T')
                        return Recv_StatusReply(replyText, 0, notComplete, "Test_Finish");
                    break;
                case 10:
                    STRUC_Log.Text = replyText;
                    RecvData.Clear();
                    return myDic["OK"];
            }

            // A data block: "7553CPM", the records, then an XOR checksum (XOR of all bytes is 0).
            // Block A and the PROFIBUS info have a fixed length, B to F the length the worker put
            // in recvdatasize; the test results and the diagnosis are whatever has arrived.
            int expectedLength;
            switch (mode)
            {
                case 3:
                    expectedLength = 13;
                    break;
                case 11:
                    expectedLength = 455;
                    break;
                case 9:
                case 12:
                    expectedLength = reply.Length;
                    break;
                default:
                    expectedLength = (int)recvdatasize;
                    break;
            }
            if (reply.Length == 0 || reply.Length < expectedLength)
                return notComplete;
            byte checkSum = 0;
            foreach (byte data in reply)
                checkSum ^= data;
            RecvData.Clear();
            if (reply.Length > expectedLength || reply.Length < 8 || checkSum != 0 || !replyText.StartsWith("7553CPM"))
                return myDic["Recv_Length_Error"];

            switch (mode)
            {
                case 3:
                    Array.Copy(reply, 7, CommParabuf, 0, 4);
                    IOSafeMode = reply[11];
                    return myDic["SEND_PARA_PARTA_OK"];
                case 4:
                    Recv_DeviceBlock(reply);
                    return myDic["SEND_PARA_PARTB_OK"];
                case 5:
                    Recv_PDOBlock(reply, true);
                    return myDic["SEND_PARA_PARTC_OK"];
                case 6:
                    Recv_PDOBlock(reply, false);
                    return myDic["SEND_PARA_PARTD_OK"];
                case 7:
                    Recv_SDOBlock(reply, true);
                    return myDic["SEND_PARA_PARTE_OK"];
                case 8:
                    Recv_SDOBlock(reply, false);
                    return myDic["SEND_PARA_PARTF_OK"];
                case 9:
                    // One 'O' or 'X' per command, in the order case 48 of the worker lists them.
                    for (int i = 7; i < reply.Length - 1; i++)
                        STRUC_Test.TestResult[i - 7] = (char)reply[i];
                    return myDic["OK"];
                case 11:
                    // Baud code, station ID, module count, then 111 entries of 4 bytes: kind,
                    // length, COB-ID high, low. Entry 0 is the gateway's own status module.
                    STRUC_ProfiParas.BaudRate = reply[7];
                    STRUC_ProfiParas.Station_ID = reply[8];
                    STRUC_ProfiParas.CCmd_Cnt = reply[9];
                    for (int entry = 0; entry <= reply[9] && entry < 111; entry++)
                    {
                        int entryStart = 10 + 4 * entry;
                        STRUC_ProfiParas.Module_Name[entry] = ModuleKind[reply[entryStart]] + " " + reply[entryStart + 1] + " Byte";
                        STRUC_ProfiParas.COBID[entry] = (uint)(reply[entryStart + 2] << 8) + reply[entryStart + 3];
                    }
                    return myDic["SendProfibusInf_OK"];
                default:
                    STRUC_Diag.len = reply.Length - 8;
                    Array.Copy(reply, 7, STRUC_Diag.data, 0, STRUC_Diag.len);
                    return myDic["OK"];
            }
        }

        // A status reply is the ASCII of one of the names that start with one of prefixes; the
        // switch state adds the firmware version as four characters, e.g. "DxState_OK_Nor1.05".
        private int Recv_StatusReply(string replyText, int versionLength, int notComplete, params string[] prefixes)
        {
            foreach (string name in myDic.Keys)
            {
                bool isReplyName = false;
                foreach (string prefix in prefixes)
                {
                    if (name.StartsWith(prefix))
                        isReplyName = true;
                }
                if (!isReplyName)
                    continue;
                if (replyText.Length == name.Length + versionLength && replyText.StartsWith(name))
                {
                    if (versionLength > 0)
                        FwVer = int.Parse(replyText.Substring(name.Length).Replace(".", ""));
                    RecvData.Clear();
                    return myDic[name];
                }
                // The start of this name, or the name with part of the version.
                if (replyText.Length < name.Length + versionLength && (name.StartsWith(replyText) || replyText.StartsWith(name)))
                    return notComplete;
            }
            RecvData.Clear();
            return myDic["Recv_Length_Error"];
        }

        // Block B, 8 bytes per device: node, heartbeat/guarding, guard time (high, low), then the
        // TxPDO, RxPDO, TxSDO and RxSDO counts. Devices past the block stay unset (node 0xFF).
        private void Recv_DeviceBlock(byte[] reply)
        {
            TMP_Device = new STRUC_CANopenDeviceParas[MAX_DEVICE_AMOUNT];
            Total_TxPDO_Cnt = 0;
            Total_RxPDO_Cnt = 0;
            Total_TxSDO_Cnt = 0;
            Total_RxSDO_Cnt = 0;
            for (int device = 0; device < MAX_DEVICE_AMOUNT; device++)
            {
                STRUC_CANopenDeviceParas paras = new STRUC_CANopenDeviceParas();
                paras.Node = 0xFF;
                paras.Heart_Guard = 0xFF;
                paras.TxPDO = new STRUC_PDOParas[MAX_PDO_AMOUNT];
                paras.RxPDO = new STRUC_PDOParas[MAX_PDO_AMOUNT];
                for (int pdo = 0; pdo < MAX_PDO_AMOUNT; pdo++)
                {
                    paras.TxPDO[pdo].Datatype = new byte[8];
                    paras.RxPDO[pdo].Datatype = new byte[8];
                }
                paras.TxSDO = new STRUC_SDOParas[MAX_SDO_AMOUNT];
                paras.RxSDO = new STRUC_SDOParas[MAX_SDO_AMOUNT];
                int recordStart = 7 + 8 * device;
                if (recordStart + 8 < reply.Length)
                {
                    paras.Node = reply[recordStart];
                    paras.Heart_Guard = reply[recordStart + 1];
                    paras.GuardTime = (uint)(reply[recordStart + 2] << 8) + reply[recordStart + 3];
                    paras.TxPDO_Cnt = reply[recordStart + 4];
                    paras.RxPDO_Cnt = reply[recordStart + 5];
                    paras.TxSDO_Cnt = reply[recordStart + 6];
                    paras.RxSDO_Cnt = reply[recordStart + 7];
                    Total_TxPDO_Cnt += paras.TxPDO_Cnt;
                    Total_RxPDO_Cnt += paras.RxPDO_Cnt;
                    Total_TxSDO_Cnt += paras.TxSDO_Cnt;
                    Total_RxSDO_Cnt += paras.RxSDO_Cnt;
                }
                TMP_Device[device] = paras;
            }
        }

        // Blocks C (Tx) and D (Rx), 10 bytes per PDO: node, COB-ID high, low, length, cyclic/RTR,
        // the 8 byte formats as nibbles (low nibble first), start address. Tx lengths add to
        // Used_ILen, Rx lengths to Used_OLen.
        private void Recv_PDOBlock(byte[] reply, bool isTx)
        {
            int recordStart = 7;
            for (int device = 0; device < MAX_DEVICE_AMOUNT; device++)
            {
                STRUC_PDOParas[] pdos;
                int count;
                if (isTx)
                {
                    pdos = TMP_Device[device].TxPDO;
                    count = TMP_Device[device].TxPDO_Cnt;
                }
                else
                {
                    pdos = TMP_Device[device].RxPDO;
                    count = TMP_Device[device].RxPDO_Cnt;
                }
                for (int pdo = 0; pdo < count; pdo++)
                {
                    pdos[pdo].Node = reply[recordStart];
                    pdos[pdo].COBID = (uint)(reply[recordStart + 1] << 8) + reply[recordStart + 2];
                    pdos[pdo].DLen = reply[recordStart + 3];
                    pdos[pdo].Cyc_Rtr = reply[recordStart + 4];
                    for (int dataByte = 0; dataByte < 8; dataByte++)
                        pdos[pdo].Datatype[dataByte] = (byte)((reply[recordStart + 5 + dataByte / 2] >> (dataByte % 2 * 4)) & 0x0F);
                    pdos[pdo].DataStartAddr = reply[recordStart + 9];
                    if (isTx)
                        TMP_Device[device].Used_ILen += pdos[pdo].DLen;
                    else
                        TMP_Device[device].Used_OLen += pdos[pdo].DLen;
                    recordStart += 10;
                }
            }
        }

        // Blocks E (Tx) and F (Rx), 7 bytes per SDO: node, index high, low, subindex, length,
        // format, start address. Tx lengths add to Used_ILen, Rx lengths to Used_OLen.
        private void Recv_SDOBlock(byte[] reply, bool isTx)
        {
            int recordStart = 7;
            for (int device = 0; device < MAX_DEVICE_AMOUNT; device++)
            {
                STRUC_SDOParas[] sdos;
                int count;
                if (isTx)
                {
                    sdos = TMP_Device[device].TxSDO;
                    count = TMP_Device[device].TxSDO_Cnt;
                }
                else
                {
                    sdos = TMP_Device[device].RxSDO;
                    count = TMP_Device[device].RxSDO_Cnt;
                }
                for (int sdo = 0; sdo < count; sdo++)
                {
                    sdos[sdo].Node = reply[recordStart];
                    sdos[sdo].Index = (uint)(reply[recordStart + 1] << 8) + reply[recordStart + 2];
                    sdos[sdo].SubIndex = reply[recordStart + 3];
                    sdos[sdo].DLen = reply[recordStart + 4];
                    sdos[sdo].Datatype = reply[recordStart + 5];
                    sdos[sdo].DataStartAddr = reply[recordStart + 6];
                    if (isTx)
                        TMP_Device[device].Used_ILen += sdos[sdo].DLen;
                    else
                        TMP_Device[device].Used_OLen += sdos[sdo].DLen;
                    recordStart += 7;
                }
            }
        }
    }
}
