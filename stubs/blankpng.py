#!/usr/bin/env python3
"""Writes blank placeholder art, which stands in for the program's missing images:
blankpng.py FILE.png [WIDTH HEIGHT] (transparent PNG) or FILE.ico [SIZE] (transparent 32-bit icon)."""
import struct, sys, zlib

def png(path, w=16, h=16):
    def chunk(kind, data):
        return struct.pack(">I", len(data)) + kind + data + struct.pack(">I", zlib.crc32(kind + data) & 0xffffffff)
    raw = b"".join(b"\x00" + b"\x00\x00\x00\x00" * w for _ in range(h))
    with open(path, "wb") as f:
        f.write(b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", w, h, 8, 6, 0, 0, 0))
                + chunk(b"IDAT", zlib.compress(raw)) + chunk(b"IEND", b""))

def ico(path, s=16):
    mask = b"\x00" * (((s + 31) // 32) * 4 * s)
    bmp = struct.pack("<IiiHHIIiiII", 40, s, s * 2, 1, 32, 0, 0, 0, 0, 0, 0) + b"\x00" * (4 * s * s) + mask
    with open(path, "wb") as f:
        f.write(struct.pack("<HHH", 0, 1, 1) + struct.pack("<BBBBHHII", s % 256, s % 256, 0, 0, 1, 32, len(bmp), 22) + bmp)

if __name__ == "__main__":
    args = [int(a) for a in sys.argv[2:4]]
    (ico if sys.argv[1].endswith(".ico") else png)(sys.argv[1], *args)
