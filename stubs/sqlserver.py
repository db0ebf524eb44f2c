# A plain stand-in for SQL Server, no part of the service: TDS 7.4 on 127.0.0.1:1433 over SQLite.
import os, re, socketserver, sqlite3, struct

db = sqlite3.connect(':memory:', check_same_thread=False)
procs = {}
for b in open(os.path.dirname(__file__) + '/../db/Funcionarios.sql').read().split('\nGO\n'):
    m = re.search(r'PROCEDURE (\w+).*BEGIN(.*)END', b, re.S)
    if m:
        procs[m[1]] = m[2].replace('SCOPE_IDENTITY()', 'last_insert_rowid()').split(';')[:-1]
    elif b.strip():
        db.execute(b.replace('INT IDENTITY(1,1)', 'INTEGER'))
COLL = bytes.fromhex('0904d00034')
H = lambda s: str(s).encode('utf-16le')
S = lambda b: b.decode('utf-16le')
B = lambda s: bytes([len(s)]) + H(s)
u = lambda f, d, at: struct.unpack_from(f, d, at)[0]
TYPE = lambda i: b'\x26\4' if i else b'\xe7\x40\x1f' + COLL
DONE = lambda n: struct.pack('<BHHQ', 0xFD, 0x10, 0, n)


def value(v, i):
    if v is None:
        return b'\0' if i else b'\xff\xff'
    return struct.pack('<Bi', 4, v) if i else struct.pack('<H', len(H(v))) + H(v)


def run(stmts, p):
    out, n = b'', 0
    for s in stmts:
        m = re.match(r'\s*SET @(\w+) = (.*)', s, re.S)
        if m:
            p[m[1]] = db.execute('SELECT ' + m[2], p).fetchone()[0]
            continue
        c = db.execute(s, p)
        rows = c.fetchall()
        n += max(c.rowcount, 0)
        if c.description:
            ints = [any(type(r[k]) is int for r in rows) for k in range(len(c.description))]
            out += struct.pack('<BH', 0x81, len(ints)) + b''.join(
                b'\0\0\0\0\1\0' + TYPE(i) + B(d[0]) for d, i in zip(c.description, ints))
            for r in rows:
                out += b'\xd1' + b''.join(map(value, r, ints))
    return out + DONE(n)


def rpc(d):
    at = u('<I', d, 0)
    size = u('<H', d, at)
    name = S(d[at + 2:at + 2 + 2 * size]) if size < 0xFFFF else ''
    at += 6 if size == 0xFFFF else 4 + 2 * size
    params = []
    while at < len(d):
        size = d[at] * 2
        pname, status, i = S(d[at + 1:at + 1 + size]), d[at + 1 + size], d[at + 2 + size] == 0x26
        at += 3 + size
        if i:
            v = u('<i', d, at + 2) if d[at + 1] else None
            at += 2 + d[at + 1]
        else:
            size = u('<H', d, at + 7)
            v = S(d[at + 9:at + 9 + size]) if size < 0xFFFF else None
            at += 9 + size % 0xFFFF
        params.append((pname, status, i, v))
    p = {n[1:]: v for n, s, i, v in params}
    out = run(procs[name] if name else [params[0][3]], p)
    for o, (pname, status, i, v) in enumerate(params):
        if status & 1:
            out = b'\xac' + struct.pack('<H', o) + B(pname) + b'\1' + bytes(6) + TYPE(i) + value(p[pname[1:]], i) + out
    return out


class Handler(socketserver.StreamRequestHandler):
    def handle(self):
        while True:
            data, status = b'', 0
            while not status & 1:
                h = self.rfile.read(8)
                if len(h) < 8:
                    return
                kind, status, size = struct.unpack_from('>BBH', h)
                data += self.rfile.read(size - 8)
            if kind == 0x12:
                out = bytes.fromhex('00000b00060100110001ff0f0007d0000002')
            elif kind == 0x10:
                ack = b'\1\x74\0\0\4' + B('SQL') + bytes(4)
                out = b'\xe3\x08\0\7\5' + COLL + b'\0\xad' + struct.pack('<H', len(ack)) + ack + DONE(0)
            elif kind == 1:
                out = run([S(data[u('<I', data, 0):])], {})
            else:
                out = rpc(data)
            for i in range(0, len(out), 4088):
                part = out[i:i + 4088]
                self.wfile.write(struct.pack('>BBHI', 4, i + 4088 >= len(out), len(part) + 8, 0) + part)


socketserver.ThreadingTCPServer.allow_reuse_address = True
socketserver.ThreadingTCPServer(('127.0.0.1', 1433), Handler).serve_forever()
