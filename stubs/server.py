#!/usr/bin/env python3
"""Local stand-in for the installer's outside servers: the remote and dynamic configuration, the
products' downloads and the analytics address. It serves the files of a folder (stubs/www by
default), fails the one path it was told to fail (GET /_fail?path=/files/x.sh; /_fail alone clears
it), and appends every analytics post, with its x-key header, as a JSON line to a log file.

    python3 stubs/server.py [--port 8731] [--root stubs/www] [--log stubs/analytics.log]
"""
import argparse, json, os, urllib.parse
from http.server import SimpleHTTPRequestHandler, ThreadingHTTPServer

args = argparse.ArgumentParser()
args.add_argument("--port", type=int, default=8731)
args.add_argument("--root", default=os.path.join(os.path.dirname(os.path.abspath(__file__)), "www"))
args.add_argument("--log", default=os.path.join(os.path.dirname(os.path.abspath(__file__)), "analytics.log"))
args.add_argument("--fail", default="")
options = args.parse_args()
failing = {"path": options.fail}


class Handler(SimpleHTTPRequestHandler):
    def __init__(self, *a, **k):
        super().__init__(*a, directory=options.root, **k)

    def do_GET(self):
        url = urllib.parse.urlparse(self.path)
        if url.path == "/_fail":
            failing["path"] = urllib.parse.parse_qs(url.query).get("path", [""])[0]
            return self.answer(200, b"failing " + failing["path"].encode())
        if failing["path"] and url.path == failing["path"]:
            return self.answer(503, b"failing on purpose")
        super().do_GET()

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8")
        if urllib.parse.urlparse(self.path).path != "/analytics":
            return self.answer(404, b"")
        with open(options.log, "a", encoding="utf-8") as log:
            log.write(json.dumps({"key": self.headers.get("x-key"), "body": json.loads(body)}) + "\n")
        self.answer(200, b"ok", {"x-id": "stub-%d" % os.getpid()})

    def answer(self, status, body, headers={}):
        self.send_response(status)
        for name, value in headers.items():
            self.send_header(name, value)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


ThreadingHTTPServer(("127.0.0.1", options.port), Handler).serve_forever()
