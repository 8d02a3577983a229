#!/usr/bin/env python3
"""Device stand-in for the display board (CPU module + Ethernet module). NOT the device: a plain
parameter store that answers the program's commands so its own code can run on a machine without
a board. It does no inverter work and never connects anywhere; it answers loopback senders only.

CPU module: pty linked as /dev/ttyACM<n> (Mono needs LD_PRELOAD=stubs/libptyioctl.so to open it),
TCP 127.0.0.1:8100 (tunnel), UDP config 127.0.0.1:20220. ETH module: TCP 127.0.0.1:8000, UDP config
20200. UDP search on 20000. Start: stubs/run-standin.sh [options]; the first stdout line is the tty.

Wire (CP437): command = text + "\r"; reply = text + "\r\n>". Both modules: ver, get (read-all:
NAME=VALUE lines joined by "\r\n"), get <Name> (value alone), set <Name> <Value> (OK); CPU only:
sys (read-all of the "sys.<Name>" admin values), sys .<Name>, sys .<Name> <Value>, s0 energy reset, shw Out <i>
('"<text>"', past --show-lines an error), time [HH:MM:SS], date [DD.MM.YY]. Anything else, and an
unknown name, -> "ERROR(S):\r\n<message>". UDP config and search formats: see udp_config/search_reply.
Transcript (--transcript): the commands each module received that change the device (everything but
ver/get/sys .<Name>/shw/time/date without a value), in the settings-file layout: "[CPU]" then its
commands, "[ETH]" then its commands, an empty section left out - like the Config.soc/.sog the
program writes from the commands it sent. Reads stay out: the program's searches and reads
would otherwise precede a configuration. It is rewritten after each such command.
"""
import argparse, datetime, os, select, signal, socket, sys, time, tty

EOT_TX = "\r\n>"
HERE = os.path.dirname(os.path.abspath(__file__))
RES = os.path.join(HERE, "..", "src", "SolarDisplayConfigurator", "Resources")


def load(name):
    store = {}
    path = os.path.join(ARGS.resources, "VirtualDispDALNOVAN_%s.txt" % name)
    if not os.path.exists(path):
        log("seed file missing: " + path)
        return store
    with open(path, encoding="utf-8-sig") as f:
        for line in f:
            line = line.strip()
            if "=" in line and not line.startswith(("#", ";")):
                k, v = line.split("=", 1)
                store[k.strip()] = v.strip()
    return store


def log(msg):
    if ARGS.verbose or not msg.startswith((">", "<")):
        print(msg, file=sys.stderr, flush=True)


class Module:
    def __init__(self, name, version, store, cpu):
        self.name, self.version, self.store, self.cpu = name, version, store, cpu
        self.written, self.clock = [], datetime.timedelta()

    def find(self, key):
        if key in self.store:
            return key
        return next((k for k in self.store if k.lower() == key.lower()), None)

    def read_all(self, sys_params):
        return "\r\n".join("%s=%s" % (k[4:] if sys_params else k, v) for k, v in self.store.items()
                           if k.startswith("sys.") == sys_params)

    def handle(self, cmd):
        """Returns the reply text (without end marker) to one command."""
        parts = cmd.split(" ", 2)
        word = parts[0].lower()
        reply = self.answer(word, parts)
        if not (word in ("ver", "get", "shw") or (word == "sys" and len(parts) < 3)
                or (word in ("time", "date") and len(parts) == 1)):
            self.written.append(cmd)
            write_transcript()
        log("> %s %r\n< %r" % (self.name, cmd, reply))
        return reply

    def answer(self, word, parts):
        if ARGS.fail_on and " ".join(parts).startswith(ARGS.fail_on):
            return error("command refused: " + " ".join(parts))
        if word == "ver":
            return self.version
        if word == "get":
            if len(parts) == 1 or not parts[1]:   # "get " (empty name) reads all, too
                return self.read_all(False) or error("no parameters")
            key = self.find(parts[1])
            return self.store[key] if key else error("unknown parameter " + parts[1])
        if word == "set" and len(parts) == 3:
            self.store[self.find(parts[1]) or parts[1]] = parts[2]
            return "OK"
        if not self.cpu:
            return error("unknown command " + word)
        if word == "sys":
            if len(parts) == 1:
                return self.read_all(True) or error("no parameters")
            name = "sys." + parts[1].lstrip(".")
            if len(parts) == 3:
                self.store[self.find(name) or name] = parts[2]
                return "OK"
            key = self.find(name)
            return self.store[key] if key else error("unknown parameter " + parts[1])
        if word == "shw" and len(parts) == 3 and parts[1] == "Out" and parts[2].isdigit():
            i = int(parts[2])
            return '"%s"' % self.store.get("Out%d" % i, i) if i < ARGS.show_lines else error("no line " + parts[2])
        if word == "s0" and parts[1:] == ["energy", "reset"]:
            return "OK"
        if word in ("time", "date"):
            fmt = "%H:%M:%S" if word == "time" else "%d.%m.%y"
            now = datetime.datetime.now()
            if len(parts) == 1:
                return (now + self.clock).strftime(fmt)
            try:
                new = datetime.datetime.strptime(" ".join(parts[1:]), fmt)
            except ValueError:
                return error("invalid %s %s" % (word, " ".join(parts[1:])))
            old = now + self.clock
            new = (old.replace(hour=new.hour, minute=new.minute, second=new.second) if word == "time"
                   else old.replace(year=new.year, month=new.month, day=new.day))
            self.clock = new - now
            return "OK"
        return error("unknown command " + " ".join(parts))


def error(msg):
    return "ERROR(S):\r\n" + msg


def write_transcript():
    if not ARGS.transcript:
        return
    with open(ARGS.transcript, "w", encoding="cp437") as f:
        for head, mod in (("[CPU]", CPU), ("[ETH]", ETH)):
            if mod.written:
                f.write(head + "\n" + "".join(c + "\n" for c in mod.written))


def search_reply():
    """Reply to "PelmetoDeviceSearch" in the format EthDevSearchResponseParser reads."""
    ver_eth = ETH.version.split()
    ver_eth = ver_eth[1] if len(ver_eth) > 1 and ver_eth[0] == "DALNOVAN" else ETH.version
    net = lambda name, default: ETH.store.get("System." + name) or default
    items = [("Info", "PelmetoDeviceSearchResponse"), ("IpAdr", "127.0.0.1"),   # never the stored IpAdr
             ("SubnetMask", net("Subnet", "255.0.0.0")), ("Gateway", net("Gateway", "127.0.0.1")),
             ("Dns1", net("Dns1", "127.0.0.1")), ("Dns2", net("Dns2", "127.0.0.1")), ("MacAdr", ARGS.mac),
             ("DHCP", net("Dhcp", "0")),
             ("TcpPortTunnel", "8100"), ("TcpPortEthConfig", "8000"), ("VerCpu", CPU.version),
             ("VerEth", ver_eth), ("DevId", CPU.store["sys.IdNumber"]), ("DevType", "GTY_S0" if ARGS.gateway else ""),
             ("EnableAmbient", CPU.store["sys.EnableAmbient"])]
    return ",".join("%s=%s" % kv for kv in items)


def udp_config(mod, data):
    """'Id=<n>,Info=PelmetoConfigDALNOVAN,MacAddr=<mac>,Cmd=<command>' -> response packet or None."""
    head, sep, cmd = data.partition(",Cmd=")
    fields = dict(t.split("=", 1) for t in head.split(",") if "=" in t)
    if not sep or fields.get("Info") != "PelmetoConfigDALNOVAN" or fields.get("MacAddr", "").lower() != ARGS.mac.lower():
        return None
    reply = mod.handle(cmd.rstrip("\r\n"))
    if "," in reply:   # the packet's tokens are split at ","; each at its first "=" only
        reply = error("reply not sendable over UDP")
    head = "Id=%s," % fields["Id"] if fields.get("Id") else ""
    return "%sInfo=PelmetoConfigXC4Response,MacAddr=%s,Resp=%s%s" % (head, fields["MacAddr"], reply, EOT_TX)


def lines(buf, data, mod, send):
    """Splits a byte stream into commands; answers each via send(bytes). Returns the rest."""
    buf += data.decode("cp437")
    while True:
        cut = min((i for i in (buf.find("\r"), buf.find("\n")) if i >= 0), default=-1)
        if cut < 0:
            return buf
        cmd, buf = buf[:cut].lstrip(), buf[cut + 1:]
        if cmd:   # "set <Name> " (empty value) keeps its trailing blank
            send((mod.handle(cmd) + EOT_TX).encode("cp437", "replace"))


def bind(s, addr, port):
    try:
        s.bind((addr, port))
    except OSError as e:
        sys.exit("stand-in: cannot bind %s:%d (%s) - is another stand-in running?" % (addr, port, e.strerror))


def open_pty():
    master, slave = os.openpty()
    tty.setraw(slave)
    os.set_blocking(master, False)
    n = ARGS.tty
    if n is None:
        n = next(i for i in range(100) if not os.path.lexists("/dev/ttyACM%d" % i))
    link = "/dev/ttyACM%d" % n
    if os.path.lexists(link):
        sys.exit("%s exists" % link)
    os.symlink(os.ttyname(slave), link)
    return master, slave, link


def main():
    global ARGS, CPU, ETH
    p = argparse.ArgumentParser(description=__doc__.split("\n")[0])
    p.add_argument("--resources", default=RES, help="folder of the VirtualDispDALNOVAN_*.txt seeds")
    p.add_argument("--v1", action="store_true", help="seed the CPU store from the V1 files")
    p.add_argument("--cpu-version", default="DALNOVAN 2.04.00 Mar 3 2019")
    p.add_argument("--eth-version", default="DALNOVAN 3.1.0 Mar 3 2019")
    p.add_argument("--gateway", action="store_true", help="search reply DevType GTY_S0")
    p.add_argument("--dev-id", help="sys.IdNumber, the device id (default: seed, else 0)")
    p.add_argument("--mac", default="02:00:00:00:00:01")
    p.add_argument("--tty", type=int, help="n of /dev/ttyACM<n> (default: first free)")
    p.add_argument("--show-lines", type=int, default=4, help="lines 'shw Out i' answers")
    p.add_argument("--bind", default="127.0.0.1", help="UDP bind address (127.0.0.1 or 0.0.0.0)")
    p.add_argument("--fail-on", help="answer an error to every command that begins with this text")
    p.add_argument("--transcript")
    p.add_argument("--timeout", type=float, default=600)
    p.add_argument("-v", "--verbose", action="store_true", help="log each exchange to stderr")
    ARGS = p.parse_args()
    v = "V1" if ARGS.v1 else "V2"
    cpu_store = load("User" + v)
    cpu_store.update(load("Sys" + v))
    cpu_store.setdefault("sys.IdNumber", "0")          # the searches need both admin values
    cpu_store.setdefault("sys.EnableAmbient", "0")
    if ARGS.dev_id is not None:
        cpu_store["sys.IdNumber"] = ARGS.dev_id
    CPU = Module("CPU", ARGS.cpu_version, cpu_store, True)
    ETH = Module("ETH", ARGS.eth_version, load("Eth"), False)
    write_transcript()

    stop = []
    for s in (signal.SIGTERM, signal.SIGINT):
        signal.signal(s, lambda *a: stop.append(1))
    socks = {}   # socket -> (kind, module)
    for port, mod in ((8100, CPU), (8000, ETH)):
        s = socket.socket()
        s.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
        bind(s, "127.0.0.1", port)
        s.listen(4)
        socks[s] = ("listen", mod)
    for port, kind, mod in ((20000, "search", None), (20220, "config", CPU), (20200, "config", ETH)):
        s = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
        bind(s, ARGS.bind, port)
        socks[s] = (kind, mod)
    master, slave, link = open_pty()
    print(link, flush=True)
    log("stand-in ready: %s -> %s; TCP 8100/8000, UDP 20000/20220/20200" % (link, os.ttyname(slave)))
    bufs, pty_buf = {}, ""
    end = time.time() + ARGS.timeout
    try:
        while not stop and time.time() < end:
            try:
                ready = select.select(list(socks) + [master], [], [], 0.5)[0]
            except InterruptedError:
                continue
            for r in ready:
                if r is master:
                    try:
                        data = os.read(master, 4096)
                    except (BlockingIOError, OSError):
                        continue
                    pty_buf = lines(pty_buf, data, CPU, lambda b: os.write(master, b))
                    continue
                kind, mod = socks[r]
                if kind == "listen":
                    c, addr = r.accept()
                    if not addr[0].startswith("127."):
                        c.close()
                        continue
                    socks[c], bufs[c] = ("conn", mod), ""
                elif kind == "conn":
                    data = b""
                    try:
                        data = r.recv(4096)
                    except OSError:
                        pass
                    if not data:
                        del socks[r], bufs[r]
                        r.close()
                        continue
                    bufs[r] = lines(bufs[r], data, mod, r.sendall)
                else:
                    data, addr = r.recvfrom(65535)
                    if not addr[0].startswith("127."):
                        continue
                    text = data.decode("cp437")
                    log("> UDP %d from %s: %r" % (r.getsockname()[1], addr, text))
                    if kind == "search":
                        out = search_reply() if "PelmetoDeviceSearch" in text else None
                    else:
                        out = udp_config(mod, text)
                    if out:
                        log("< UDP %r" % out)
                        r.sendto(out.encode("cp437", "replace"), addr)
    finally:
        if os.path.islink(link) and os.readlink(link) == os.ttyname(slave):
            os.unlink(link)
        for s in socks:
            s.close()
        os.close(master)
        os.close(slave)
        log("stand-in stopped")


if __name__ == "__main__":
    main()
