#!/usr/bin/env python3
"""Stand-in for the map servers that the viewer addresses, which can't be reached here.

It is an HTTP proxy: the program reaches it through http_proxy, so every address in the code
stays as written.  Start: python3 stubs/mapserver.py [port]  (8080 by default).

- Tiles, any version: http://mt0.google.cn/vt/...lyrs=X@N&...x=..&y=..&z=.. and
  http://khm0.google.com/kh/v=N&x=..&y=..&z=..  A 256x256 PNG drawn from the layer, x, y and z:
  base layers (k, s, t, m) opaque, label layers (h, r) transparent; neighbouring tiles differ.
  No map data.
- Geocoder and suggestions: http://maps.google.com/maps/geo?q=..&output=csv and
  http://maps.google.com/maps/suggest?q=.. from the gazetteer places.txt beside this file.
- Home pages http://ditu.google.cn/ and http://maps.google.com/ naming the tile addresses with
  the versions in VERSIONS, & written \\x26 as in a page's script.
"""
import http.server
import json
import os
import re
import struct
import sys
import urllib.parse
import zlib

# The versions served now; different from the program's defaults.
VERSIONS = {"k": 101, "s": 121, "t": 131, "m": 171, "r": 171, "h": 171}

PLACES = []
with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "places.txt"), encoding="utf-8") as f:
    for line in f:
        if line.strip():
            name, lat, lon = line.strip().split(",")
            PLACES.append((name, lat, lon))


def png(width, height, rows, alpha):
    def chunk(kind, data):
        return struct.pack(">I", len(data)) + kind + data + struct.pack(">I", zlib.crc32(kind + data))
    header = struct.pack(">IIBBBBB", width, height, 8, 6 if alpha else 2, 0, 0, 0)
    raw = b"".join(b"\0" + bytes(row) for row in rows)
    return b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", header) + chunk(b"IDAT", zlib.compress(raw)) + chunk(b"IEND", b"")


def tile(layer, x, y, z):
    """Base layers: a fill whose colour follows the layer and (x mod 3, y mod 3), so that no two
    neighbours share it, with a dark border.  Labels: transparent, with a cross placed by
    (x mod 4, y mod 4) and z."""
    shade = {"k": (30, 70, 30), "s": (40, 40, 100), "t": (110, 80, 40), "m": (150, 150, 130)}
    if layer in shade:
        r, g, b = shade[layer]
        fill = bytes((r + 50 * (x % 3), g + 50 * (y % 3), b + 9 * (z % 8)))
        edge = bytes((0, 0, 0))
        inner = edge + fill * 254 + edge
        rows = [edge * 256] + [inner] * 254 + [edge * 256]
        return png(256, 256, rows, False)
    colour = bytes((255, 160, 0, 255)) if layer == "h" else bytes((255, 0, 255, 255))
    clear = bytes(4)
    cx, cy = 32 + 48 * (x % 4), 32 + 48 * (y % 4) + z % 8
    rows = []
    for row in range(256):
        if cy - 1 <= row <= cy + 1:
            rows.append(clear * (cx - 20) + colour * 41 + clear * (256 - cx - 21))
        elif cy - 20 <= row <= cy + 20:
            rows.append(clear * (cx - 1) + colour * 3 + clear * (256 - cx - 2))
        else:
            rows.append(clear * 256)
    return png(256, 256, rows, True)


def home(host):
    if host == "ditu.google.cn":
        urls = ["http://mt0.google.cn/vt/imgtp=png32&lyrs=%s@%d&hl=zh-CN&gl=cn&" % (l, VERSIONS[l]) for l in "hstrm"]
    else:
        urls = ["http://khm0.google.com/kh/v=%d&" % VERSIONS["k"]]
    script = ",".join('"%s"' % u.replace("&", "\\x26") for u in urls)
    return "<html><head><script>var tiles=[%s];</script></head><body></body></html>" % script


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        url = urllib.parse.urlsplit(self.path)
        host = (url.hostname or self.headers.get("Host", "")).lower()
        if host in ("mt0.google.cn", "khm0.google.com") and url.path[:4] in ("/vt/", "/kh/"):
            query = urllib.parse.parse_qs(url.path[4:] + "&" + url.query)
            layer = query["lyrs"][0][0] if "lyrs" in query else "k"
            try:
                x, y, z = (int(query[k][0]) for k in "xyz")
            except (KeyError, ValueError):
                return self.send(400, "text/plain", b"x, y and z are needed")
            return self.send(200, "image/png", tile(layer, x, y, z))
        if host in ("ditu.google.cn", "maps.google.com") and url.path in ("", "/"):
            return self.send(200, "text/html; charset=utf-8", home(host).encode())
        if host == "maps.google.com" and url.path in ("/maps/geo", "/maps/suggest"):
            q = urllib.parse.parse_qs(url.query).get("q", [""])[0]
            found = [p for p in PLACES if q and q in p[0]]
            if url.path == "/maps/geo":
                text = "200,8,%s,%s" % found[0][1:] if found else "602,0,0,0"
                return self.send(200, "text/plain; charset=utf-8", text.encode())
            text = json.dumps({"suggestion": [{"query": p[0]} for p in found]}, ensure_ascii=False)
            return self.send(200, "application/json; charset=utf-8", text.encode())
        self.send(404, "text/plain", b"not served by the stand-in")

    def send(self, status, kind, body):
        self.send_response(status)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8080
    server = http.server.ThreadingHTTPServer(("127.0.0.1", port), Handler)
    print("map server stand-in on 127.0.0.1:%d" % port, flush=True)
    server.serve_forever()
