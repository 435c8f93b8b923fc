#!/usr/bin/env python3
"""Stand-in for the DNM stick hardware: the USB radio stick of Data Net System and the modules
on its network, for running the program on a machine without them.

    python3 stubs/dnm_stick.py N STATE_FILE NETWORK [CHANNEL]

Opens a pseudo-terminal, links it as /dev/ttyUSB<N> and answers the stick's AT commands.
NETWORK is the 64-bit network (PAN) address of the network, 16 hex digits. STATE_FILE holds one
module per line and is read again whenever it changes:

    <address, 16 hex> <model string> [I<n>=<value>] [O<n>=<value>] ...

I<n>/O<n> is the input/output on terminal n; a value with a '.' is kept as a float, any other
as a 32-bit integer. The word usb on a line connects that module to the port directly instead of
the stick: it answers the version query and the $R-/$W- messages itself. Text after '#' is a
comment.
"""
import os, select, signal, struct, sys, tty

INPUTS, OUTPUTS, POINT_STATS, CODE_STATS, FLASH, MEMORY = 0x2180, 0x2200, 0x3B80, 0x3B90, 0x4000, 0x20000
POWER, VERSION = 3, '1.0'

def s3(addr, data):
    body = bytes([len(data) + 5]) + addr.to_bytes(4, 'big') + data
    return 'S3' + body.hex().upper() + '%02X' % (~sum(body) & 0xFF)

def parse_s3(rec):
    body = bytes.fromhex(rec[2:])
    if rec[:2] != 'S3' or len(body) < 6 or body[0] != len(body) - 1 or sum(body) & 0xFF != 0xFF:
        raise ValueError(rec)
    return int.from_bytes(body[1:5], 'big'), body[5:-1]

class Module:
    def __init__(self, model):
        self.model, self.mem = model, bytearray(MEMORY)

    def count(self, addr, n=1):
        v = (int.from_bytes(self.mem[addr:addr + 4], 'big') + n) & 0xFFFFFFFF
        self.mem[addr:addr + 4] = v.to_bytes(4, 'big')

    def serve(self, payload):
        """The module's reply to a $R-/$W- message, or None; counts its statistics."""
        self.count(POINT_STATS)
        try:
            if payload.startswith('$R-'):
                addr, n = int(payload[3:7], 16), int(payload[7:9], 16)
                if len(payload) != 9 or not 0 < n <= 16 or addr + n > MEMORY:
                    raise ValueError(payload)
                if INPUTS <= addr < 0x2300:
                    self.count(POINT_STATS + 12)
            elif payload.startswith('$W-'):
                addr, data = parse_s3(payload[3:])
                n = len(data)
                if not 0 < n <= 16 or addr + n > MEMORY:
                    raise ValueError(payload)
                self.count(CODE_STATS + (4 if addr >= FLASH else 0))
                self.count(POINT_STATS + 4)
                self.mem[addr:addr + n] = data
                if addr >= FLASH:
                    self.mem[CODE_STATS + 12:CODE_STATS + 16] = (sum(self.mem[FLASH:]) & 0xFFFFFFFF).to_bytes(4, 'big')
                return '$Y- ' + s3(addr, bytes(self.mem[addr:addr + n]))
            else:
                raise ValueError(payload)
        except ValueError:
            self.count(POINT_STATS + 8)
            return None
        self.count(POINT_STATS + 4)
        return '$Y- ' + s3(addr, bytes(self.mem[addr:addr + n]))

def load(path, modules):
    """Reads the state file into modules, keeping the memory of the modules already held."""
    seen = {}
    for line in open(path):
        words = line.split('#')[0].split()
        if not words:
            continue
        addr = '%016X' % int(words[0], 16)
        m = seen[addr] = modules.get(addr) or Module(words[1])
        m.model, m.usb = words[1], 'usb' in words[2:]
        for w in [w for w in words[2:] if w != 'usb']:
            name, value = w.split('=')
            at = (INPUTS if name[0].upper() == 'I' else OUTPUTS) + 4 * (int(name[1:]) - 1)
            m.mem[at:at + 4] = struct.pack('>f', float(value)) if '.' in value else struct.pack('>i', int(value))
    modules.clear()
    modules.update(seen)

class Stick:
    def __init__(self, network, channel, modules):
        self.network, self.channel, self.modules = network, channel, modules
        self.s03, self.joined = 0, True

    def answer(self, cmd):
        """The lines the stick sends back for one command line."""
        net = '%04X,%016X' % (self.network & 0xFFFF, self.network)
        usb = [m for m in self.modules.values() if m.usb]
        if usb:
            if cmd == '&&PELMENIX-DNM-VERS':
                name = bytes(usb[0].mem[0x3C00:0x3C20]).split(b'\0')[0].decode('ascii', 'replace')
                return ['%s %s [%s]' % (usb[0].model, name, VERSION)]
            reply = usb[0].serve(cmd) if cmd.startswith('$') else None
            return [reply] if reply else []
        if cmd.startswith('ATS03='):
            self.s03 = int(cmd[6:], 16)
            return ['OK']
        if cmd == 'AT+DASSL':
            self.joined = False
            return ['OK', 'LeftPAN']
        if cmd == 'AT+JN':
            # Joins only the network S03 names, or any network when S03 is 0.
            self.joined = self.s03 in (0, self.network)
            return ['JPAN:%d,%s' % (self.channel, net), 'OK'] if self.joined else ['NoPAN', 'ERROR:27']
        if cmd == 'AT+N':
            return ['+N=COO,%d,%d,%s' % (self.channel, POWER, net) if self.joined else '+N=NoPAN', 'OK']
        if cmd == 'AT+NTABLE':
            return ['NTABLE:%s,%s' % (a, m.model) for a, m in self.modules.items()] + ['OK']
        if cmd.startswith('AT+UCAST:') and cmd[25:26] == '=':
            addr = cmd[9:25].upper()
            m = self.modules.get(addr)
            reply = m.serve(cmd[26:]) if m else None
            return ['OK'] + (['UCAST:%s,%02X=%s' % (addr, len(reply), reply)] if reply else [])
        if cmd.startswith('AT'):
            return ['ERROR:02']
        return []  # not for the stick, e.g. the version query a module answers

def main():
    n, path, network = sys.argv[1], sys.argv[2], int(sys.argv[3], 16)
    modules = {}
    load(path, modules)
    stamp = os.stat(path).st_mtime
    stick = Stick(network, int(sys.argv[4]) if len(sys.argv) > 4 else 11, modules)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    master, slave = os.openpty()
    tty.setraw(slave)
    link = '/dev/ttyUSB' + n
    if os.path.islink(link):
        os.remove(link)
    os.symlink(os.ttyname(slave), link)
    print('DNM stick stand-in on', link, '->', os.ttyname(slave), flush=True)
    buf = b''
    try:
        while True:
            if select.select([master], [], [], 0.2)[0]:
                buf += os.read(master, 1024)
            if os.stat(path).st_mtime != stamp:
                stamp = os.stat(path).st_mtime
                try:
                    load(path, modules)
                    print('state file read again', flush=True)
                except (ValueError, IndexError, OSError) as e:
                    print('state file not read:', e, flush=True)
            while b'\r' in buf:
                line, buf = buf.split(b'\r', 1)
                cmd = line.decode('ascii', 'replace').strip()
                if cmd:
                    out = stick.answer(cmd)
                    print('Rx', cmd, '->', out, flush=True)
                    os.write(master, ''.join(l + '\r\n' for l in out).encode())
    except KeyboardInterrupt:
        pass
    finally:
        os.remove(link)

if __name__ == '__main__':
    main()
