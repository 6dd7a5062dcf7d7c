using System;
using System.Collections.Generic;
using System.IO.Ports;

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

        public int uart_Open(ref SerialPort port, string setting) { throw new NotImplementedException(); }
        public void uart_SetTimeOut(ref SerialPort port, int readtimeout, int writetimeout) { throw new NotImplementedException(); }
        public bool uart_Close(SerialPort port) { throw new NotImplementedException(); }
        public int Send_CmdString_To_COM(SerialPort port, string cmd) { throw new NotImplementedException(); }
        public int Send_data_to_com(SerialPort port, ref byte[] data, int count) { throw new NotImplementedException(); }
        public void Clear_ComData_from_com(SerialPort port) { throw new NotImplementedException(); }
        public int Recv_CmdString_from_com(SerialPort port, int mode, int bytecount) { throw new NotImplementedException(); }
    }
}
