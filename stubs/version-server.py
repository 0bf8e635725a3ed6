#!/usr/bin/env python3
# Stand-in for the maker's version server (Help > Check for New Version Each Week): on
# 127.0.0.1:8765 (UpdateHelper.VersionURL, localhost) it answers GET /version?app=NAME with the
# latest released version of the program, given as the first argument (default 1.0.0.0).
import http.server, sys

LATEST = sys.argv[1] if len(sys.argv) > 1 else "1.0.0.0"

class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        body = LATEST.encode()
        self.send_response(200 if self.path.startswith("/version?app=") else 404)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

http.server.HTTPServer(("127.0.0.1", 8765), Handler).serve_forever()
