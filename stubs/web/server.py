#!/usr/bin/env python3
# Stands in for the internet and the update server. The program reaches it through the proxy
# setting (http_proxy=http://127.0.0.1:PORT, which Mono honours), so every request arrives with an
# absolute URL, e.g. "GET http://www.google.com/ HTTP/1.1". A GET whose path ends in /appinfo.xml
# gets the file appinfo.xml beside this script (read at each request, so it can be edited while
# the server runs); anything else gets a short HTML page with 200.
# Usage: python3 stubs/web/server.py PORT   (binds to 127.0.0.1 only)
import os
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit

HERE = os.path.dirname(os.path.abspath(__file__))
PAGE = b"<html><head><title>OK</title></head><body>OK</body></html>\n"


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def do_GET(self):
        path = urlsplit(self.path).path
        if path.endswith("/appinfo.xml"):
            try:
                with open(os.path.join(HERE, "appinfo.xml"), "rb") as f:
                    body, ctype, code = f.read(), "text/xml", 200
            except OSError:
                body, ctype, code = b"not found\n", "text/plain", 404
        else:
            body, ctype, code = PAGE, "text/html", 200
        self.send_response(code)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, fmt, *args):
        pass  # quiet


class Server(ThreadingHTTPServer):
    daemon_threads = True

    def handle_error(self, request, client_address):
        pass  # quiet: a client that hangs up early is no error here


def main():
    if len(sys.argv) != 2:
        sys.exit("usage: server.py PORT")
    server = Server(("127.0.0.1", int(sys.argv[1])), Handler)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    main()
