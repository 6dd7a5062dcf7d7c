#!/usr/bin/env python3
"""Stand-in for the gateway device (not its firmware), for tests and manual runs of the tool.

It opens a pseudo-terminal, links it as the first free /dev/ttyS<k> (or --port), prints
"PORT /dev/ttyS<k> COM<k+1>", answers the tool from what it was sent and told on its command
line, and removes the link on SIGTERM/SIGINT. Under Mono the tool needs stubs/libptyioctl.so
preloaded to open the pty.

Wire format (the firmware protocol is not available; the tool's own names define it):
  tool -> gateway: each command is its bare ASCII name, no terminator: LANNOTRA--7553CPM,
    RECV_PARA_PARTA..F, SEND_PARA_PARTA..F, SendProfibusInf, TestCPMFunction, Ask_Test_Result,
    LogDataFunction, Send__Diagnosis, ProfiDisConnect. After READY_PART_x_OK the tool sends block x.
  gateway -> tool: a status reply is the bare ASCII of its name: READY_PART_x_OK, NONE_SETTING_OK,
    OKKKK_PART_x, ERROR_PART_x, Test_Finish; the switch state DxState_{OK|ERROR}_{Nor|Set} is
    followed by the firmware version as 4 characters, e.g. "DxState_OK_Set1.05".
  Data blocks (both ways): "7553CPM", the records, one XOR checksum byte (the whole block XORs to 0).
    A  13 bytes: device count, CANopen baud index, interval, boot-up delay, IO safe mode
    B  8 bytes a device: node, heartbeat/guarding, guard time hi, lo, TxPDO, RxPDO, TxSDO, RxSDO counts
    C, D  10 bytes a TxPDO / RxPDO: node, COB-ID hi, lo, length, cyclic/RTR, 4 bytes of byte
          formats (two nibbles each, low nibble first), data start address
    E, F  7 bytes a TxSDO / RxSDO: node, index hi, lo, subindex, length, format, data start address
    test results: one 'O' (passed) or 'X' (failed) a command: every TxPDO, RxPDO, TxSDO, RxSDO
    diagnosis: 4-byte records (source, code, two data bytes)
    PROFIBUS info, 455 bytes: baud code, station ID, module count n, then 111 entries of 4 bytes
      (kind 0 Status, 1 TxPDO, 2 RxPDO, 3 TxSDO, 4 RxSDO; length; COB-ID hi, lo): entry 0 is the
      gateway's own 1-byte status module, entries 1..n the configured PDOs/SDOs in result order.
  Log reply: the log lines as plain ASCII, CR LF between them.
"""
import argparse, os, select, signal, sys, time, tty

CMDS = ["LANNOTRA--7553CPM", "SendProfibusInf", "TestCPMFunction", "Ask_Test_Result",
        "LogDataFunction", "Send__Diagnosis", "ProfiDisConnect"] + \
       [c + p for c in ("RECV_PARA_PART", "SEND_PARA_PART") for p in "ABCDEF"]


def xor(b):
    x = 0
    for c in b:
        x ^= c
    return x


def block(body):
    b = b"7553CPM" + bytes(body)
    return b + bytes([xor(b)])


# Saved configuration, one block per part; before any save, the empty default of one device.
cfg = {"A": block([1, 0, 0, 0, 0]), "B": block([0xFF, 0xFF, 0, 0, 0, 0, 0, 0])}
cfg.update({p: block([]) for p in "CDEF"})


def size(p):
    """Length of incoming block p, from the blocks before it."""
    if p in "AB":
        return 13 if p == "A" else 8 + 8 * cfg["A"][7]
    i = "CDEF".index(p)
    n = sum(cfg["B"][11 + i + 8 * k] for k in range(cfg["A"][7]))
    return 8 + (10 if i < 2 else 7) * n


def records():
    """(kind, length, COB-ID) of every configured PDO and SDO, in the tool's test order."""
    out = []
    for i, p in enumerate("CDEF"):
        b, n = cfg[p], (10 if i < 2 else 7)
        for o in range(7, len(b) - 1, n):
            if i < 2:
                out.append((i + 1, b[o + 3], b[o + 1] << 8 | b[o + 2]))
            else:
                out.append((i + 1, b[o + 4], (0x580 if i == 2 else 0x600) + b[o]))
    return out


def main():
    ap = argparse.ArgumentParser(description="Stand-in for the gateway device on a pty.")
    ap.add_argument("--port", help="link name (default: first free /dev/ttyS<k>)")
    ap.add_argument("--switch", choices=("normal", "setting"), default="setting")
    ap.add_argument("--fw", default="1.05", help="firmware version, 4 characters")
    ap.add_argument("--dx-error", action="store_true", help="report DxState_ERROR_*")
    ap.add_argument("--station", type=int, default=1, help="PROFIBUS station ID")
    ap.add_argument("--baud", type=lambda s: int(s, 0), default=0, help="PROFIBUS baud code")
    ap.add_argument("--fail", type=lambda s: int(s, 0), action="append", default=[],
                    help="COB-ID whose test fails (SDOs: 0x580/0x600 + node)")
    ap.add_argument("--log", action="append", default=[], help="a log line")
    ap.add_argument("--diag", action="append", default=[], help="a diagnosis record, 8 hex digits")
    ap.add_argument("--split", action="store_true", help="send every reply in two parts")
    ap.add_argument("--corrupt", action="store_true", help="send data blocks with a wrong checksum")
    args = ap.parse_args()

    master, slave = os.openpty()
    tty.setraw(slave)
    name = args.port or next("/dev/ttyS%d" % k for k in range(256) if not os.path.lexists("/dev/ttyS%d" % k))
    os.symlink(os.ttyname(slave), name)
    signal.signal(signal.SIGTERM, lambda *a: sys.exit(0))
    signal.signal(signal.SIGINT, lambda *a: sys.exit(0))

    def send(data):
        data = data.encode() if isinstance(data, str) else data
        if args.split:
            os.write(master, data[:len(data) // 2])
            time.sleep(0.3)
            data = data[len(data) // 2:]
        os.write(master, data)

    def send_block(b):
        send(b[:-1] + bytes([b[-1] ^ 0xFF]) if args.corrupt else b)

    try:
        print("PORT %s COM%d" % (name, int(name.rsplit("ttyS", 1)[1]) + 1), flush=True)
        buf, want, testing = b"", None, False
        while True:
            if not select.select([master], [], [], 1.0)[0]:
                buf, want = b"", None  # a second of silence drops a half-received block
                continue
            buf += os.read(master, 4096)
            while buf:
                if want:
                    n = size(want)
                    if len(buf) < n:
                        break
                    b, buf = buf[:n], buf[n:]
                    if xor(b) == 0:
                        cfg[want] = b
                    send(("OKKKK_PART_" if xor(b) == 0 else "ERROR_PART_") + want)
                    if want == "F" and testing and xor(b) == 0:
                        time.sleep(0.5)  # the bus test runs
                        send("Test_Finish")
                        testing = False
                    want = None
                    continue
                cmd = next((c for c in CMDS if buf.startswith(c.encode())), None)
                if not cmd:
                    if any(c.encode().startswith(buf) for c in CMDS):
                        break
                    buf = buf[1:]
                    continue
                buf = buf[len(cmd):]
                if cmd == "LANNOTRA--7553CPM":
                    send("DxState_%s_%s%s" % ("ERROR" if args.dx_error else "OK",
                                              "Set" if args.switch == "setting" else "Nor", args.fw))
                elif cmd.startswith("RECV_PARA_PART"):
                    if args.switch == "normal":
                        send("NONE_SETTING_OK")
                    else:
                        want = cmd[-1]
                        send("READY_PART_%s_OK" % want)
                elif cmd.startswith("SEND_PARA_PART"):
                    send_block(cfg[cmd[-1]])
                elif cmd == "SendProfibusInf":
                    ents = [(0, 1, 0)] + records()[:110]
                    body = [args.baud, args.station, len(ents) - 1]
                    for k, l, c in ents:
                        body += [k, l, c >> 8, c & 0xFF]
                    send_block(block(body + [0] * (447 - len(body))))
                elif cmd == "TestCPMFunction":
                    testing = True
                elif cmd == "Ask_Test_Result":
                    send_block(block(ord("X" if c in args.fail else "O") for k, l, c in records()))
                elif cmd == "LogDataFunction":
                    send("\r\n".join(args.log))
                elif cmd == "Send__Diagnosis":
                    send_block(block(b"".join(bytes.fromhex(d) for d in args.diag)))
                else:  # ProfiDisConnect
                    testing = False
    finally:
        os.unlink(name)


if __name__ == "__main__":
    main()
