#!/usr/bin/env python3
"""Stand-in for the 36 web sites the collectors read (and postcode.goo.ne.jp), which can't be
reached from here: a small HTTP proxy on 127.0.0.1. The program and the tests run with
http_proxy pointing at it, so no request leaves this machine.

A request for http://HOST/PATH?QUERY (GET, or POST with a form body) is answered with the bytes
of the stub page stubs/sites/HOST/NAME, else 404. NAME is PATH without its leading "/" ("index"
for "/", "index" added after a trailing "/"), then "?QUERY" and, for a POST, "#BODY", with every
character but letters, digits and ._-=&/% written as %XX. `server.py --name URL [BODY]` prints
the file a page is looked up under. A form post to a host whose folder holds companies.csv is
answered by vendor.py, the stand-in for the vendor's data server.

https: a tunnel (CONNECT) to a HOST that has stub pages is answered over TLS with the
certificate run.sh makes for the run (SITES_CERT, SITES_KEY), and its requests by the same rule;
a tunnel to any other host (such as the licence server) is refused.

Usage: server.py [--port N]   (default 8931, or SITES_PORT)
"""
import os
import ssl
import sys
import urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

import vendor

ROOT = os.path.dirname(os.path.abspath(__file__))
SAFE = "._-=&/%"
TLS = None
if os.environ.get("SITES_CERT"):
    TLS = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    TLS.load_cert_chain(os.environ["SITES_CERT"], os.environ["SITES_KEY"])


def page_name(url, body=None):
    parts = urllib.parse.urlsplit(url)
    path = parts.path.lstrip("/")
    if path == "" or path.endswith("/"):
        path += "index"
    name = path
    if parts.query:
        name += "?" + parts.query
    if body is not None:
        name += "#" + body
    name = "".join(c if c.isascii() and (c.isalnum() or c in SAFE) else
                   "".join("%%%02X" % b for b in c.encode("utf-8")) for c in name)
    return os.path.join(parts.hostname or "", name)


class Handler(BaseHTTPRequestHandler):
    def answer(self, body=None):
        url = self.path
        if not url.startswith("http://"):
            url = "http://" + self.headers.get("Host", "") + self.path
        parts = urllib.parse.urlsplit(url)
        computed = vendor.answer(os.path.join(ROOT, parts.hostname or ""), parts.path, body) if body is not None else None
        if computed is not None:
            self.send(computed.encode("utf-8"))
            return
        path = os.path.normpath(os.path.join(ROOT, page_name(url, body)))
        if not path.startswith(ROOT + os.sep) or not os.path.isfile(path):
            self.send_error(404)
            return
        with open(path, "rb") as f:
            self.send(f.read())

    def send(self, data):
        self.send_response(200)
        self.send_header("Content-Type", "image/png" if data.startswith(b"\x89PNG") else "text/html")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        self.answer()

    def do_POST(self):
        length = int(self.headers.get("Content-Length", 0))
        self.answer(self.rfile.read(length).decode("latin-1"))

    def do_CONNECT(self):
        host = self.path.rsplit(":", 1)[0]
        if TLS is None or host.strip(".") == "" or "/" in host or not os.path.isdir(os.path.join(ROOT, host)):
            self.send_error(403, "tunnel refused")
            return
        self.send_response(200)
        self.end_headers()
        with TLS.wrap_socket(self.connection, server_side=True) as tls:
            self.request = tls
            self.setup()
            self.handle_one_request()
            self.wfile.flush()
        self.close_connection = True

    def log_message(self, format, *args):
        if os.environ.get("SITES_LOG"):
            super().log_message(format, *args)


if __name__ == "__main__":
    if len(sys.argv) > 1 and sys.argv[1] == "--name":
        print(page_name(sys.argv[2], sys.argv[3] if len(sys.argv) > 3 else None))
        sys.exit(0)
    port = int(sys.argv[2]) if len(sys.argv) > 2 and sys.argv[1] == "--port" else int(os.environ.get("SITES_PORT", "8931"))
    ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
