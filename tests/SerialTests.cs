using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Threading;
using Xunit;
using PCPM_Tool;

// Needs stubs/libptyioctl.so in LD_PRELOAD so that Mono opens the stand-in's pseudo-terminal.
public class SerialTests
{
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
