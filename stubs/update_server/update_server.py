#!/usr/bin/env python3
# Stand-in for the update server that Updater.exe reads its update address from (the UpdateAddress
# setting in Updater.exe.config). It serves one folder on 127.0.0.1 and makes, from the files that folder
# holds, the manifest AmigaSuite.xml (naming one header) and that header (each file with its real CRC32,
# 8 upper-case hex digits; the file Updater.exe is of type Updater).
# Usage: python3 update_server.py FOLDER PORT   -> UpdateAddress http://127.0.0.1:PORT
import functools
import os
import sys
import zlib
from http.server import HTTPServer, SimpleHTTPRequestHandler
from xml.sax.saxutils import escape

MANIFEST = "AmigaSuite.xml"
HEADER = "AmigaSuiteFiles.xml"


def header(folder):
    entries = []
    for name in sorted(os.listdir(folder)):
        path = os.path.join(folder, name)
        if not os.path.isfile(path) or name in (MANIFEST, HEADER):
            continue
        with open(path, "rb") as f:
            crc = zlib.crc32(f.read()) & 0xFFFFFFFF
        filetype = "<FileType>Updater</FileType>" if name.lower() == "updater.exe" else ""
        entries.append("<file><NameWithExtension>%s</NameWithExtension><Name>%s</Name><FileCRC32>%08X</FileCRC32>%s</file>"
                       % (escape(name), escape(os.path.splitext(name)[0]), crc, filetype))
    return "<files>%s</files>" % "".join(entries)


class Handler(SimpleHTTPRequestHandler):
    def do_GET(self):
        path = self.path.lstrip("/")
        if path == MANIFEST:
            body = "<files><file><name>%s</name></file></files>" % HEADER
        elif path == HEADER:
            body = header(self.directory)
        else:
            return super().do_GET()
        data = body.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/xml")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == "__main__":
    folder, port = os.path.abspath(sys.argv[1]), int(sys.argv[2])
    HTTPServer(("127.0.0.1", port), functools.partial(Handler, directory=folder)).serve_forever()
