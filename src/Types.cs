using System;

namespace PCPM_Tool
{
    // Settings of one PDO: the node, the COB-ID, the cyclic/RTR mode, the length and the format of each byte.
    public struct STRUC_PDOParas
    {
        public byte Node;
        public uint COBID;
        public byte Cyc_Rtr;
        public byte DLen;
        public byte[] Datatype;
        public byte DataStartAddr;
    }

    // Settings of one SDO: the node, the object index and subindex, the length and the data format.
    public struct STRUC_SDOParas
    {
        public byte Node;
        public uint Index;
        public byte SubIndex;
        public byte DLen;
        public byte Datatype;
        public byte DataStartAddr;
    }

    // Settings of one CANopen device on the bus.
    public struct STRUC_CANopenDeviceParas
    {
        public byte Node;
        public byte Heart_Guard;
        public uint GuardTime;
        public byte TxPDO_Cnt;
        public byte RxPDO_Cnt;
        public byte TxSDO_Cnt;
        public byte RxSDO_Cnt;
        public byte Used_ILen;
        public byte Used_OLen;
        public uint TxPFuncCode;
        public uint RxPFuncCode;
        public STRUC_PDOParas[] TxPDO;
        public STRUC_PDOParas[] RxPDO;
        public STRUC_SDOParas[] TxSDO;
        public STRUC_SDOParas[] RxSDO;
    }

    // Settings the gateway applies to the whole bus; baud is in kbit/s.
    public struct STRUC_CANopenCommonParas
    {
        public byte device_Cnt;
        public uint baud;
        public byte Timeoutval;
        public byte BootUpDelayval;
    }

    public struct STRUC_CANopenDevice
    {
        public STRUC_CANopenCommonParas CommonParas;
        public STRUC_CANopenDeviceParas[] DevNum;
    }

    // Diagnosis records sent back by the gateway, four bytes each; len counts bytes.
    public static class STRUC_Diag
    {
        public static int len;
        public static byte[] data = new byte[1024];
    }

    // The commands of the last bus test and their results ('O' passed, 'X' failed).
    public static class STRUC_Test
    {
        public enum Type : byte
        {
            TxPDO = 48,
            RxPDO = 3,
            TxSDO = 192,
            RxSDO = 12
        }

        public static int CommandSum;
        public static byte[] CommandType = new byte[256];
        public static uint[] COBID = new uint[256];
        public static uint[] Index = new uint[256];
        public static byte[] SubIndex = new byte[256];
        public static char[] TestResult = new char[256];
    }

    // What the gateway reports of its PROFIBUS side; DSW_State is 0 not connected, 1 normal, 2 setting.
    public static class STRUC_ProfiParas
    {
        public static int DSW_State;
        public static byte BaudRate;
        public static byte Station_ID;
        public static byte CCmd_Cnt;
        public static string[] Module_Name = new string[111];
        public static uint[] COBID = new uint[111];
    }

    // The log text the gateway sent back on the last log request.
    public static class STRUC_Log
    {
        public static string Text = "";
    }
}
