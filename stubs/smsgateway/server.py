#!/usr/bin/env python3
"""Stand-in for the SMS gateway that the SendSMS activity calls (GET /api.php?mode=number&...).

Not a real gateway: plain HTTP on 127.0.0.1. It checks username/password against accounts.json,
checks that "to" is a number in 00... form and the text is not empty, and appends each accepted
message as one JSON line to the outbox file. The reason phrase says what happened.
Usage: python3 server.py [port] [outbox] [accounts.json]   (prints "listening on <port>")
"""
import json, os, sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs

HERE = os.path.dirname(os.path.abspath(__file__))
OUTBOX = sys.argv[2] if len(sys.argv) > 2 else os.path.join(HERE, "outbox.jsonl")
ACCOUNTS = json.load(open(sys.argv[3] if len(sys.argv) > 3 else os.path.join(HERE, "accounts.json")))


class Handler(BaseHTTPRequestHandler):
    def answer(self, code, reason):
        self.send_response(code, reason)
        self.send_header("Content-Length", "0")
        self.end_headers()

    def do_GET(self):
        url = urlsplit(self.path)
        q = {k: v[0] for k, v in parse_qs(url.query, keep_blank_values=True).items()}
        if url.path != "/api.php" or q.get("mode") != "number":
            return self.answer(404, "Unknown mode")
        if ACCOUNTS.get(q.get("username", "")) != q.get("password"):
            return self.answer(401, "Wrong user or password")
        to, text = q.get("to", ""), q.get("text", "")
        if not (to.startswith("00") and to.isdigit()) or not text:
            return self.answer(400, "Invalid number or empty text")
        with open(OUTBOX, "a") as f:
            f.write(json.dumps({"user": q["username"], "to": to, "text": text}) + "\n")
        self.answer(200, "Sent")

    def log_message(self, *args):
        pass


server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8025), Handler)
print("listening on", server.server_address[1], flush=True)
server.serve_forever()
