#!/usr/bin/env python3
"""Writes a blank (transparent) placeholder PNG: blankpng.py FILE [WIDTH HEIGHT].
The program's art is missing from the repo; its images are blank placeholders made with this."""
import struct, sys, zlib

def png(path, w=16, h=16):
    def chunk(kind, data):
        return struct.pack(">I", len(data)) + kind + data + struct.pack(">I", zlib.crc32(kind + data) & 0xffffffff)
    raw = b"".join(b"\x00" + b"\x00\x00\x00\x00" * w for _ in range(h))
    with open(path, "wb") as f:
        f.write(b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", w, h, 8, 6, 0, 0, 0))
                + chunk(b"IDAT", zlib.compress(raw)) + chunk(b"IEND", b""))

if __name__ == "__main__":
    png(sys.argv[1], *(int(a) for a in sys.argv[2:4]))
