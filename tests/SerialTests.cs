using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using Xunit;
using PCPM_Tool;

// Needs stubs/libptyioctl.so in LD_PRELOAD so that Mono opens the stand-in's pseudo-terminal.
public class SerialTests
{
    // Two devices: node 5 (2 TxPDOs, 1 RxPDO, 1 TxSDO) and node 6 (1 RxPDO, 1 RxSDO).
    static readonly byte[][] Config = {
        Block(2, 4, 10, 3, 1),
        Block(5, 0, 1, 244, 2, 1, 1, 0, 6, 1, 0, 100, 0, 1, 0, 1),
        Block(5, 0x01, 0x85, 4, 1, 0x21, 0x43, 0x65, 0x07, 0, 5, 0x02, 0x85, 2, 0, 0x10, 0, 0, 0, 4),
        Block(5, 0x02, 0x05, 1, 0, 0, 0, 0, 0, 0, 6, 0x02, 0x06, 8, 0, 0, 0, 0, 0, 1),
        Block(5, 0x60, 0x00, 1, 4, 3, 0),
        Block(6, 0x20, 0x00, 2, 2, 1, 0) };

    static byte[] Block(params byte[] body)
    {
        var b = new List<byte>(Encoding.ASCII.GetBytes("7553CPM"));
        b.AddRange(body);
        byte x = 0;
        foreach (byte c in b)
            x ^= c;
        b.Add(x);
        return b.ToArray();
    }

    static SerialPort Open(CModule m, Gateway gw)
    {
        m.Add_Dictionary();
        SerialPort p = null;
        Assert.Equal(0, m.uart_Open(ref p, gw.Com + ":,115200,N,8,1"));
        m.uart_SetTimeOut(ref p, 10, 1);
        return p;
    }

    // Polls as the worker does (bytecount + 1 after Still_Recv_Data); gives every result but -1,
    // up to the first final one.
    static List<int> Poll(CModule m, SerialPort p, int mode, int tries = 300)
    {
        var got = new List<int>();
        for (int bc = 0; tries-- > 0; Thread.Sleep(10))
        {
            int r = m.Recv_CmdString_from_com(p, mode, bc);
            if (r == -1)
                continue;
            got.Add(r);
            if (r != m.myDic["Still_Recv_Data"])
                break;
            bc++;
        }
        return got;
    }

    static int Reply(CModule m, SerialPort p, string cmd, int mode)
    {
        Assert.Equal(0, m.Send_CmdString_To_COM(p, cmd));
        List<int> got = Poll(m, p, mode);
        return got[got.Count - 1];
    }

    static void Save(CModule m, SerialPort p)
    {
        for (int i = 0; i < 6; i++)
        {
            string x = ((char)('A' + i)).ToString();
            Assert.Equal(m.myDic["READY_PART_" + x + "_OK"], Reply(m, p, "RECV_PARA_PART" + x, 1));
            byte[] b = Config[i];
            Assert.Equal(0, m.Send_data_to_com(p, ref b, b.Length));
            Assert.Equal(m.myDic["OKKKK_PART_" + x], Poll(m, p, 2)[0]);
        }
    }

    [Fact]
    public void Switch_state_save_and_load_read_back_the_configuration()
    {
        var m = new CModule();
        using (var gw = new Gateway("--fw 1.07"))
        {
            SerialPort p = Open(m, gw);
            Assert.Equal(m.myDic["DxState_OK_Set"], Reply(m, p, "LANNOTRA--7553CPM", 0));
            Assert.Equal(107, m.FwVer);
            Save(m, p);

            Assert.Equal(m.myDic["SEND_PARA_PARTA_OK"], Reply(m, p, "SEND_PARA_PARTA", 3));
            Assert.Equal(new byte[] { 2, 4, 10, 3 }, m.CommParabuf);
            m.recvdatasize = 2 * 8 + 8;
            Assert.Equal(m.myDic["SEND_PARA_PARTB_OK"], Reply(m, p, "SEND_PARA_PARTB", 4));
            Assert.Equal(new uint[] { 2, 2, 1, 1 }, new[] { m.Total_TxPDO_Cnt, m.Total_RxPDO_Cnt, m.Total_TxSDO_Cnt, m.Total_RxSDO_Cnt });
            uint[] total = { m.Total_TxPDO_Cnt * 10, m.Total_RxPDO_Cnt * 10, m.Total_TxSDO_Cnt * 7, m.Total_RxSDO_Cnt * 7 };
            for (int i = 0; i < 4; i++)
            {
                m.recvdatasize = total[i] + 8;
                string x = ((char)('C' + i)).ToString();
                Assert.Equal(m.myDic["SEND_PARA_PART" + x + "_OK"], Reply(m, p, "SEND_PARA_PART" + x, 5 + i));
            }

            STRUC_CANopenDeviceParas[] d = m.TMP_Device;
            Assert.Equal(127, d.Length);
            Assert.Equal(8, d[126].RxPDO[235].Datatype.Length);
            Assert.Equal(500u, d[0].GuardTime);
            Assert.Equal(0x285u, d[0].TxPDO[1].COBID);
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6, 7, 0 }, d[0].TxPDO[0].Datatype);
            Assert.Equal(0x206u, d[1].RxPDO[0].COBID);
            Assert.Equal(0x6000u, d[0].TxSDO[0].Index);
            Assert.Equal(2, d[1].RxSDO[0].SubIndex);
            Assert.Equal(new byte[] { 10, 1, 0, 10 }, new[] { d[0].Used_ILen, d[0].Used_OLen, d[1].Used_ILen, d[1].Used_OLen });
            Assert.True(m.uart_Close(p));
        }
    }

    [Fact]
    public void Test_results_profibus_info_log_and_diagnosis_are_read()
    {
        var m = new CModule();
        using (var gw = new Gateway("--station 7 --baud 3 --fail 0x285 --log L1 --log L2 --diag 01110181"))
        {
            SerialPort p = Open(m, gw);
            m.Send_CmdString_To_COM(p, "TestCPMFunction");
            Save(m, p);
            Assert.Equal(m.myDic["Test_Finish"], Poll(m, p, 9)[0]);
            m.Send_CmdString_To_COM(p, "Ask_Test_Result");
            Thread.Sleep(500);
            m.Recv_CmdString_from_com(p, 9, 0);
            Assert.Equal("OXOOOO", new string(STRUC_Test.TestResult, 0, 6));

            Assert.Equal(m.myDic["SendProfibusInf_OK"], Reply(m, p, "SendProfibusInf", 11));
            Assert.Equal(new[] { 3, 7, 6 }, new int[] { STRUC_ProfiParas.BaudRate, STRUC_ProfiParas.Station_ID, STRUC_ProfiParas.CCmd_Cnt });
            Assert.Equal("TxPDO 4 Byte", STRUC_ProfiParas.Module_Name[1]);
            Assert.Equal("RxSDO 2 Byte", STRUC_ProfiParas.Module_Name[6]);
            Assert.Equal(0x606u, STRUC_ProfiParas.COBID[6]);

            m.Send_CmdString_To_COM(p, "LogDataFunction");
            Thread.Sleep(500);
            m.Recv_CmdString_from_com(p, 10, 0);
            Assert.Equal("L1\r\nL2", STRUC_Log.Text);
            m.Send_CmdString_To_COM(p, "Send__Diagnosis");
            Thread.Sleep(500);
            m.Recv_CmdString_from_com(p, 12, 0);
            Assert.Equal(4, STRUC_Diag.len);
            Assert.Equal(0x81, STRUC_Diag.data[3]);
            p.Close();
        }
    }

    [Fact]
    public void Split_short_long_and_bad_checksum_replies_wait_or_fail()
    {
        var m = new CModule();
        int still, lengthError;
        using (var gw = new Gateway("--split --switch normal"))
        {
            SerialPort p = Open(m, gw);
            still = m.myDic["Still_Recv_Data"];
            lengthError = m.myDic["Recv_Length_Error"];
            m.Send_CmdString_To_COM(p, "LANNOTRA--7553CPM");
            Assert.Equal(new[] { still, m.myDic["DxState_OK_Nor"] }, Poll(m, p, 0));
            Assert.Equal(m.myDic["NONE_SETTING_OK"], Reply(m, p, "RECV_PARA_PARTA", 1));

            // The default block B is 16 bytes: with 17 expected both parts are awaited, with 15 the
            // second part makes it too long.
            m.recvdatasize = 17;
            m.Send_CmdString_To_COM(p, "SEND_PARA_PARTB");
            Assert.Equal(new[] { still, still }, Poll(m, p, 4, 80));
            m.Clear_ComData_from_com(p);
            m.recvdatasize = 15;
            m.Send_CmdString_To_COM(p, "SEND_PARA_PARTB");
            Assert.Equal(new[] { still, lengthError }, Poll(m, p, 4));
            p.Close();
        }
        using (var gw = new Gateway("--corrupt"))
        {
            SerialPort p = Open(m, gw);
            Assert.Equal(lengthError, Reply(m, p, "SEND_PARA_PARTA", 3));
            p.Close();
        }
    }
}

// Runs stubs/gateway.py on a pseudo-terminal; Com is the port name the tool uses for it.
sealed class Gateway : IDisposable
{
    readonly Process proc;
    public readonly string Com;

    public Gateway(string args)
    {
        string dir = Path.GetDirectoryName(new Uri(typeof(Gateway).Assembly.CodeBase).LocalPath);
        while (!File.Exists(Path.Combine(dir, "PCPM_Tool.csproj")))
            dir = Path.GetDirectoryName(dir);
        proc = Process.Start(new ProcessStartInfo("python3", Path.Combine(dir, "stubs", "gateway.py") + " " + args)
            { UseShellExecute = false, RedirectStandardOutput = true });
        Com = proc.StandardOutput.ReadLine().Split(' ')[2];
    }

    // SIGTERM, so that the stand-in removes its /dev/ttyS link.
    public void Dispose()
    {
        Process.Start("kill", proc.Id.ToString()).WaitForExit();
        proc.WaitForExit();
    }
}
