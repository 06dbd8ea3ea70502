#!/usr/bin/env python3
"""Stand-in for the hardware the monitor talks to; no device is rebuilt, each one only answers
the frames the program's code sends (010_ZenmeFen: Agreement.cs, frmList.*.cs, ControlBroad.cs).

One process holds pseudo-terminals (symlinked to the names in the control file or given with
--port) and UDP sockets:
  rs485  5485 sensors (Modbus-RTU, fn 03/06/10) and 433 MHz wireless hosts/slaves on one bus
  board  relay/alarm board, slave 1: fn 06 reg 3 buzzer, 4 lamp A, 5 lamp B; fn 03 reg 2 power
  modem, sms  GSM modems: AT commands, SMS (text or PDU mode), calls; logged to modem_log
  udp    5045 and NEWPORT sensors at 127.0.0.x:port, device address byte = last IP octet
Readings come from the JSON control file, re-read on every request; written parameters are kept
in memory. Requests with a bad CRC (Modbus CRC-16, poly 0xA001, init 0xFFFF, low byte first) or
for an address that does not exist get no reply. Every frame is logged, one line each.

Register map of a 5485 / 5045 / NEWPORT device (Modbus layout: reply [addr 03 nbytes data CRC]):
  reg 0  humidity, unsigned tenths of %RH                     (60.5 %RH -> 0x025D)
  reg 1  temperature, sign-magnitude tenths of a degree C: bit 15 = sign, bits 0-14 = |t| x 10
         (-12.5 C -> 0x807D), the same coding as the 9-byte UDP and 11-byte 433 poll replies
  reg 2-5  reserved, always 0 (no decoder may depend on them)
  So the 17-byte RS485 poll reply (fn 03, reg 0 x6) for Transducer.Packet is:
    [0] addr [1] 0x03 [2] 0x0C [3..4] humidity [5..6] temperature [7..14] zero [15..16] CRC
  reg 8 type word (low 14 bits model, 0x8000 "Y", 0xC000 "YK"), reg 9 = 0, reg 10-11 device ID
  reg 12-30 parameters as written by the 47-byte fn 10 frame (signed tenths), read back verbatim
  reg 0x22 log record count; fn 06 reg 0x23 = 1 clears the log; fn 10 reg 0x21 x7 sets the clock
  log page n: request fn 03, start 0x1000, count field = n -> 256 bytes:
    [0] addr [1] 0x03 [2] 251 [3] records (<= 25) [4..253] 10-byte records (yy MM dd hh mm ss,
    humidity u16 tenths, temperature s16 two's complement tenths), zero padded [254..255] CRC
  fn 10 refused (control "locked": true): 5 bytes [addr 0x90 0x83 CRC]
433 MHz: host of group g answers plain Modbus reads [g 03 00 start count]: reg 7 = 0 (idle),
  reg 8 type, reg 10-11 ID, reg 32-47 slave bitmap (bit s%8 of byte s/8, LSB first).
  Slave s: request [g 03 s start cnt16] (Veldetro: [g 03 s start16 cnt8]) -> reply
    [g 03 s nbytes status data CRC], status 1 = OK, 0 = slave not answering (data zero);
    registers 0/1/8-11 as above, 12-30 in 433 coding (temperatures +2000, adjustments +128).
  Write [g 10 s start 00 cnt nbytes data CRC] -> 10 bytes [g 10 s 3 1 start 00 cnt CRC].
"""
import argparse, datetime, json, os, select, signal, socket, sys, time, tty

ROLES = ('rs485', 'board', 'modem', 'sms')


def crc16(b):
    c = 0xFFFF
    for x in b:
        c ^= x
        for _ in range(8):
            c = (c >> 1) ^ 0xA001 if c & 1 else c >> 1
    return c


def frame(b):
    b = bytes(b)
    return b + crc16(b).to_bytes(2, 'little')


def crc_ok(b):
    return len(b) >= 4 and crc16(b[:-2]) == int.from_bytes(b[-2:], 'little')


def u16(b, i):
    return b[i] << 8 | b[i + 1]


def words(vals):
    return b''.join((v & 0xFFFF).to_bytes(2, 'big') for v in vals)


def typeword(t):
    t = str(t).upper()
    suf = 0xC000 if t.endswith('YK') else 0x8000 if t.endswith('Y') else 0
    return suf | (int(t.rstrip('YK') or 0) & 0x3FFF)


def tenths(v):
    return int(round(float(v) * 10))


def signmag(v):
    t = tenths(v)
    return (0x8000 | -t) if t < 0 else t


def hexs(b, n=24):
    return b[:n].hex() + ('..(%d)' % len(b) if len(b) > n else '')


class Stand:
    def __init__(s, ctl, ports):
        s.ctl_path, s.cfg, s.state = ctl, {}, {}
        s.reload()
        for k in ('log', 'modem_log'):
            os.makedirs(os.path.dirname(s.cfg.get(k, '/tmp/zenmefen/x')), exist_ok=True)
        s.log = open(s.cfg.get('log', '/tmp/zenmefen/frames.log'), 'a', encoding='utf-8')
        s.mlog = open(s.cfg.get('modem_log', '/tmp/zenmefen/modem.log'), 'a', encoding='utf-8')
        s.ptys, s.links, s.udp = {}, [], {}
        for role, paths in ports.items():
            m, sl = os.openpty()
            tty.setraw(sl)              # the slave stays open here: no EIO when the program closes
            for p in ([paths] if isinstance(paths, str) else paths):
                os.makedirs(os.path.dirname(p) or '.', exist_ok=True)
                if os.path.islink(p):
                    os.unlink(p)
                os.symlink(os.ttyname(sl), p)
                s.links.append(p)
            s.ptys[m] = {'role': role, 'slave': sl, 'buf': b'', 't': 0, 'at': {'cmgf': 1}}
            s.note('%s on %s (%s)' % (role, os.ttyname(sl), paths))

    # ---------------------------------------------------------------- control file and logs
    def reload(s):
        try:
            s.mtime = os.stat(s.ctl_path).st_mtime
            with open(s.ctl_path, encoding='utf-8') as f:
                s.cfg = json.load(f)
        except (OSError, ValueError) as e:
            if not s.cfg:
                sys.exit('control file %s: %s' % (s.ctl_path, e))
        return s.cfg

    def note(s, text):
        s.log.write('%s %s\n' % (datetime.datetime.now().strftime('%H:%M:%S.%f')[:-3], text))
        s.log.flush()

    def mnote(s, port, text):
        text = text.replace('\r', '\\r').replace('\n', '\\n')
        s.mlog.write('%s %s %s\n' % (datetime.datetime.now().strftime('%Y-%m-%d %H:%M:%S'), port, text))
        s.mlog.flush()
        s.note('%s %s' % (port, text))

    # ---------------------------------------------------------------- register devices
    def st(s, key, kind):
        if key not in s.state:
            if kind == 'w':     # 433 coding: temperatures +2000, adjustments +128
                regs = [2400, 1, 2000, 1, 800, 1, 200, 1, 2400, 5, 2000, 5, 800, 5, 200, 5, 0, 128, 128]
            else:               # 5485/5045 coding: signed tenths
                regs = [400, 1, 0, 1, 800, 1, 200, 1, 5, 1, 0, 5, 800, 5, 200, 5, 0, 0, 0]
            s.state[key] = {'regs': dict(zip(range(12, 31), regs)), 'clock': 0.0, 'log': None}
        return s.state[key]

    def reg(s, dev, st, r, dflt_type, dflt_id):
        if r == 0:
            return tenths(dev.get('humi', 50.0))
        if r == 1:
            return signmag(dev.get('temp', 25.0))
        if r == 0x22:
            return len(s.records(dev, st))
        ident = int(dev.get('id', dflt_id))
        return {8: typeword(dev.get('type', dflt_type)), 10: ident >> 16, 11: ident}.get(
            r, st['regs'].get(r, 0))

    def records(s, dev, st):
        if st['log'] is None:   # first use: 'records' readings at SaveFrq-minute steps
            n, step = int(dev.get('records', 30)), max(1, st['regs'].get(20, 5))
            now = datetime.datetime.now() + datetime.timedelta(seconds=st['clock'])
            st['log'] = []
            for k in range(n):
                t = now - datetime.timedelta(minutes=step * (n - k))
                st['log'].append(bytes([t.year - 2000, t.month, t.day, t.hour, t.minute, t.second])
                                 + words([tenths(dev.get('humi', 50.0)) + k % 3,
                                          tenths(dev.get('temp', 25.0)) - k % 2]))
        return st['log']

    def modbus(s, dev, key, f, dflt_type):
        """5485 / 5045 / NEWPORT device: reply to one CRC-checked request, or None."""
        a, fn, st = f[0], f[1], s.st(key, 'm')
        R = lambda r: s.reg(dev, st, r, dflt_type, 100000 + a)
        if fn == 3 and len(f) == 6:                      # Veldetro poll [a 03 A5 D2]
            return frame(bytes([a, 3, 4]) + words([R(0), R(1)]))
        if fn == 3:
            start, cnt = u16(f, 2), u16(f, 4)
            if start == 0x1000:                          # log page, page number in count field
                recs = s.records(dev, st)[(cnt - 1) * 25:cnt * 25] if cnt else []
                body = bytes([a, 3, 251, len(recs)]) + b''.join(recs)
                return frame(body.ljust(254, b'\0'))
            if not 1 <= cnt <= 125:
                return None
            return frame(bytes([a, 3, 2 * cnt]) + words(R(r) for r in range(start, start + cnt)))
        if fn == 6:
            r, v = u16(f, 2), u16(f, 4)
            if r == 0x23 and v == 1:
                st['log'] = []
                s.note('  device %s log cleared' % (key,))
            else:
                st['regs'][r] = v
            return bytes(f[:8])
        if fn == 0x10:
            start, cnt, data = u16(f, 2), u16(f, 4), f[7:-2]
            if dev.get('locked'):
                return frame([a, 0x90, 0x83])
            if len(data) != 2 * cnt:
                return None
            vals = [u16(data, 2 * i) for i in range(cnt)]
            if start == 0x21 and cnt == 7:               # clock: 1, yy, MM, dd, hh, mm, ss
                try:
                    t = datetime.datetime(2000 + vals[1], *vals[2:7])
                    st['clock'] = (t - datetime.datetime.now()).total_seconds()
                    s.note('  device %s clock set to %s' % (key, t))
                except ValueError:
                    return None
            else:
                st['regs'].update(zip(range(start, start + cnt), vals))
            return frame(f[:6])
        return None

    def wireless(s, host, g, f):
        fn, sa = f[1], f[2]
        slaves = {int(k): v for k, v in host.get('slaves', {}).items()}
        if fn == 3 and sa == 0:                          # host registers, plain Modbus
            start, cnt = u16(f, 2), u16(f, 4)
            if not 1 <= cnt <= 125:
                return None
            bm = bytearray(32)
            for k in slaves:
                if 0 < k < 255:
                    bm[k // 8] |= 1 << (k % 8)
            ident = int(host.get('id', 200000 + g))
            regs = {7: 0, 8: typeword(host.get('type', '5433')), 10: ident >> 16, 11: ident}
            regs.update((32 + i, u16(bm, 2 * i)) for i in range(16))
            return frame(bytes([g, 3, 2 * cnt]) + words(regs.get(r, 0) for r in range(start, start + cnt)))
        dev = slaves.get(sa)
        if dev is None:
            return None
        key, on = ('433', g, sa), dev.get('online', True)
        st = s.st(key, 'w')
        if fn == 3:
            start, cnt = (f[4], f[5]) if f[3] == 0 and f[4] else (f[3], u16(f, 4))
            if not 1 <= cnt <= 125:
                return None
            vals = [s.reg(dev, st, r, '5433', 300000 + g * 256 + sa) if on else 0
                    for r in range(start, start + cnt)]
            return frame(bytes([g, 3, sa, 2 * cnt, 1 if on else 0]) + words(vals))
        if fn == 0x10 and on:
            start, cnt, data = f[3], u16(f, 4), f[7:-2]
            if dev.get('locked'):
                return frame([g, 0x90, 0x83])
            if len(data) != 2 * cnt:
                return None
            st['regs'].update((start + i, u16(data, 2 * i)) for i in range(cnt))
            return frame([g, 0x10, sa, 3, 1, start, 0, cnt])
        return None

    def bus(s, f):
        cfg = s.reload()
        a = f[0]
        dev = cfg.get('rs485', {}).get(str(a))
        if dev is not None:
            return s.modbus(dev, ('rs485', a), f, '5485'), 'rs485 %d' % a
        host = cfg.get('wireless', {}).get(str(a))
        if host is not None:
            return s.wireless(host, a, f), '433 group %d slave %d' % (a, f[2])
        return None, 'no device %d' % a

    def board(s, f):
        b = s.reload().get('board', {})
        bs = s.state.setdefault('board', {3: None, 4: None, 5: None})
        if f[0] != 1:
            return None, 'not board address'
        if f[1] == 6 and u16(f, 2) in (3, 4, 5):
            r, v = u16(f, 2), u16(f, 4)
            name = {3: 'buzzer', 4: 'lamp/relay A', 5: 'relay B'}[r]
            if bs[r] != v:
                bs[r] = v
                s.note('  BOARD %s %s' % (name, 'ON' if v else 'OFF'))
            return bytes(f[:8]), name
        if f[1] == 3 and u16(f, 2) == 2 and u16(f, 4) == 1:
            return frame([1, 3, 2, 0, 1 if b.get('power') else 0]), 'system power'
        return None, 'unknown board request'

    # ---------------------------------------------------------------- serial framing
    def split(s, buf):
        """Cut Modbus frames off a byte stream; stray bytes (e.g. zero padding) are skipped."""
        out, i, bad = [], 0, None
        while len(buf) - i >= 4:
            fn = buf[i + 1]
            if fn in (3, 6):
                n = 8
                if fn == 3 and buf[i + 2:i + 4] == b'\xa5\xd2' and crc_ok(buf[i:i + 6]):
                    n = 6
            elif fn == 0x10:
                if len(buf) - i < 7:
                    break
                n = 9 + buf[i + 6]
            else:
                i += 1
                continue
            if len(buf) - i < n:
                break
            if crc_ok(buf[i:i + n]):
                out.append(buf[i:i + n])
                i += n
            else:
                if bad is None:
                    bad = buf[i:i + n]
                i += 1
        if bad is not None:
            s.note('ignored bad CRC/garbage %s' % hexs(bad))
        return out, buf[i:]

    def serial_in(s, m, data):
        p = s.ptys[m]
        now = time.time()
        if p['role'] in ('rs485', 'board') and p['buf'] and now - p['t'] > 0.1:
            # a partial frame older than 100 ms is stale: drop it
            p['buf'] = b''
        p['buf'] += data
        p['t'] = now
        if p['role'] in ('modem', 'sms'):
            return s.modem(m, p)
        frames, p['buf'] = s.split(p['buf'])
        for f in frames:
            rep, what = (s.bus if p['role'] == 'rs485' else s.board)(f)
            if rep:
                os.write(m, rep)
            s.note('%s rx %s -> %s [%s]' % (p['role'], hexs(f), 'tx %dB %s' % (len(rep), hexs(rep))
                                            if rep else 'no reply', what))

    # ---------------------------------------------------------------- GSM modem
    def text(s, raw, at):
        t = raw.decode('latin-1').strip()
        if at.get('cscs', '').upper() == 'UCS2' and t and len(t) % 4 == 0:
            try:
                return bytes.fromhex(t).decode('utf-16-be')
            except ValueError:
                pass
        for enc in ('utf-8', 'gb18030'):
            try:
                return raw.decode(enc)
            except UnicodeDecodeError:
                pass
        return raw.decode('latin-1')

    def pdu(s, h):
        """Decode an SMS-SUBMIT PDU (hex) into (number, text)."""
        b = bytes.fromhex(h)
        i = b[0] + 1
        fo = b[i]
        n = b[i + 2]
        digits = b[i + 4:i + 4 + (n + 1) // 2].hex()
        num = ('+' if b[i + 3] == 0x91 else '') + ''.join(
            digits[j + 1] + digits[j] for j in range(0, len(digits), 2))[:n]
        i += 4 + (n + 1) // 2
        dcs = b[i + 1]
        i += 2 + {0x10: 1, 0x18: 7, 0x08: 7}.get(fo & 0x18, 0)
        udl, ud = b[i], b[i + 1:]
        if dcs & 0x0C == 0x08:
            return num, ud[:udl].decode('utf-16-be', 'replace')
        if dcs & 0x0C == 0x04:
            return num, ud[:udl].decode('latin-1')
        bits = int.from_bytes(ud, 'little')
        return num, ''.join(chr((bits >> (7 * k)) & 0x7F) for k in range(udl))

    def modem(s, m, p):
        at, name = p['at'], p['role']
        out = b''
        while True:
            if at.get('sms') is not None:                # collecting SMS body up to Ctrl-Z
                k = min([x for x in (p['buf'].find(b'\x1a'), p['buf'].find(b'\x1b')) if x >= 0], default=-1)
                if k < 0:
                    break
                body, end, p['buf'] = p['buf'][:k], p['buf'][k], p['buf'][k + 1:]
                number = at.pop('sms')
                if end == 0x1b:
                    s.mnote(name, 'sms cancelled to %s' % number)
                    out += b'\r\nOK\r\n'
                    continue
                if at.get('cmgf') == 0:
                    try:
                        number, msg = s.pdu(body.decode('latin-1').strip())
                    except (ValueError, IndexError):
                        msg = 'undecoded PDU ' + body.decode('latin-1').strip()
                else:
                    msg = s.text(body, at)
                at['n'] = at.get('n', 0) + 1
                s.mnote(name, 'sms to %s: %s' % (number, msg))
                out += b'\r\n+CMGS: %d\r\n\r\nOK\r\n' % at['n']
                continue
            k = p['buf'].find(b'\r')
            if k < 0:
                break
            line, p['buf'] = p['buf'][:k].replace(b'\n', b'').strip(), p['buf'][k + 1:]
            if not line:
                continue
            cmd = line.decode('latin-1')
            u = cmd.upper()
            s.note('%s rx %r' % (name, cmd))
            if not u.startswith('AT'):
                out += b'\r\nERROR\r\n'
            elif u.startswith('AT+GMM') or u.startswith('AT+CGMM'):
                out += ('\r\n%s\r\n\r\nOK\r\n' % s.cfg.get('model', 'GSM MODEM STAND-IN')).encode()
            elif u.startswith('AT+CMGS='):
                arg = cmd[8:].strip()
                num = arg.strip('"').split('"')[0]
                at['sms'] = s.text(num.encode('latin-1'), at) if arg.startswith('"') else '(pdu)'
                out += b'\r\n> '
            elif u.startswith('AT+CMGF='):
                at['cmgf'] = int(u[8:9] or 0)
                out += b'\r\nOK\r\n'
            elif u.startswith('AT+CSCS='):
                at['cscs'] = cmd[8:].strip().strip('"')
                out += b'\r\nOK\r\n'
            elif u.startswith('ATD'):
                s.mnote(name, 'call %s' % cmd[3:].rstrip(';').strip())
                out += b'\r\nOK\r\n'
            elif u.startswith('ATH') or u.startswith('AT+CHUP'):
                s.mnote(name, 'hang up')
                out += b'\r\nOK\r\n'
            else:
                extra = {'AT+CSQ': '+CSQ: 25,0', 'AT+CPIN?': '+CPIN: READY', 'AT+CREG?': '+CREG: 0,1'}
                out += (('\r\n%s\r\n' % extra[u]) if u in extra else '').encode() + b'\r\nOK\r\n'
        if out:
            os.write(m, out)
            s.note('%s tx %r' % (name, out.decode('latin-1')))

    # ---------------------------------------------------------------- UDP devices
    def sync_udp(s):
        want = set(s.cfg.get('udp', {}))
        for k in list(s.udp):
            if k not in want:
                s.udp.pop(k).close()
        for k in want - set(s.udp):
            ip, port = k.rsplit(':', 1)
            u = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
            try:
                u.bind((ip, int(port)))
            except OSError as e:
                s.note('udp %s: cannot bind: %s' % (k, e))
                u.close()
                continue
            s.udp[k] = u
            s.note('udp device on %s' % k)

    def udp_in(s, key, u):
        data, peer = u.recvfrom(2048)
        dev = s.reload().get('udp', {}).get(key)
        rep, why = None, ''
        if dev is None:
            why = 'removed'
        elif not crc_ok(data):
            why = 'bad CRC'
        elif data[0] != int(key.split(':')[0].split('.')[3]):
            why = 'address byte %d is not the last IP octet' % data[0]
        else:
            rep = s.modbus(dev, ('udp', key), data, dev.get('type', '5045'))
        if rep:
            u.sendto(rep, peer)
        s.note('udp %s rx %s from %s:%d -> %s %s' % (key, hexs(data), peer[0], peer[1],
                                                     'tx %dB %s' % (len(rep), hexs(rep)) if rep else 'no reply', why))

    def run(s):
        while True:
            try:
                if os.stat(s.ctl_path).st_mtime != s.mtime:
                    s.reload()
            except OSError:
                pass
            s.sync_udp()
            socks = {u: k for k, u in s.udp.items()}
            r, _, _ = select.select(list(s.ptys) + list(socks), [], [], 0.2)
            for fd in r:
                try:
                    if fd in s.ptys:
                        s.serial_in(fd, os.read(fd, 4096))
                    else:
                        s.udp_in(socks[fd], fd)
                except OSError as e:
                    s.note('i/o error %s' % e)
                except Exception as e:          # a malformed frame must not stop the stand-ins
                    s.note('error %r' % e)


def main():
    ap = argparse.ArgumentParser(description='hardware stand-ins for the monitor program')
    ap.add_argument('-c', '--control', default='/tmp/zenmefen/control.json')
    ap.add_argument('--port', action='append', default=[], metavar='ROLE=PATH[,PATH]',
                    help='role rs485|board|modem|sms, overrides "ports" in the control file')
    a = ap.parse_args()
    with open(a.control, encoding='utf-8') as f:
        ports = json.load(f).get('ports', {})
    for spec in a.port:
        role, _, paths = spec.partition('=')
        if role not in ROLES:
            sys.exit('unknown role %s' % role)
        ports[role] = paths.split(',')
    stand = Stand(a.control, ports)

    def bye(*_):
        for p in stand.links:
            if os.path.islink(p):
                os.unlink(p)
        sys.exit(0)
    signal.signal(signal.SIGTERM, bye)
    signal.signal(signal.SIGINT, bye)
    print('devices ready: ' + ', '.join(stand.links), flush=True)
    stand.run()


if __name__ == '__main__':
    main()
