#!/usr/bin/env python3
"""Stand-in for the MobileIron REST server that the BRIRITIX.MobileIron activities call.

Not the real product: it answers only the calls the activities make, from data.json (devices,
labels, spaces, app inventory), over HTTPS on 127.0.0.1 with a self-signed certificate made at
start. Lock, wipe and label changes are kept in memory for the life of the process.
Usage: python3 server.py [port] [data.json]   (prints "listening on <port>")
"""
import base64, json, os, re, ssl, subprocess, sys, tempfile
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs, unquote

HERE = os.path.dirname(os.path.abspath(__file__))
DATA = json.load(open(sys.argv[2] if len(sys.argv) > 2 else os.path.join(HERE, "data.json")))


def visible(space):
    # the global space (1) sees every device, any other space only its own
    return [d for d in DATA["devices"] if space == 1 or d["space"] == space]


def flat(d):
    out = {k.split(".", 1)[-1].replace(" ", "_"): v for k, v in d["fields"].items()}
    out.update(uuid=d["uuid"], status=d["status"])
    return out


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def reply(self, code, body):
        data = json.dumps(body).encode()
        self.send_response(code)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def route(self, method):
        url = urlsplit(self.path)
        q = {k: v[0] for k, v in parse_qs(url.query, keep_blank_values=True).items()}
        auth = self.headers.get("Authorization", "")
        try:
            user, _, pw = base64.b64decode(auth[6:]).decode().partition(":")
        except Exception:
            user, pw = "", None
        if not auth.startswith("Basic ") or DATA["users"].get(user) != pw:
            return self.reply(401, {"error": "Unauthorized"})
        n = int(self.headers.get("Content-Length") or 0)
        if n:
            self.rfile.read(n)
        space = int(q.get("adminDeviceSpaceId") or 1)
        devices = visible(space)
        by_uuid = {d["uuid"]: d for d in devices}
        p = unquote(url.path)
        if method == "GET" and (m := re.fullmatch(r"/api/v2/devices/([^/]+)/details", p)):
            d = by_uuid.get(m[1])
            if not d:
                return self.reply(404, {"error": "device not found"})
            return self.reply(200, {"results": {k: {"name": k, "value": v} for k, v in d["fields"].items()}})
        if method == "GET" and p == "/api/v1/dm/devices":
            found = [flat(d) for d in DATA["devices"] if not q.get("status") or d["status"] == q["status"]]
            return self.reply(200, {"totalCount": len(found), "devices": {"device": found[0] if len(found) == 1 else found}})
        if method == "GET" and p == "/api/v2/device_spaces":
            spaces = [s for s in DATA["spaces"] if space == 1 or s["id"] == space]
            return self.reply(200, {"results": [dict(s, status="ACTIVE", deviceCount=len(visible(s["id"]))) for s in spaces]})
        if method == "GET" and (m := re.fullmatch(r"/api/v1/dm/labels/devices/([^/]+)", p)):
            d = by_uuid.get(m[1])
            if not d:
                return self.reply(404, {"error": "device not found"})
            labels = [l for l in DATA["labels"] if l["name"] in d["labels"]]
            return self.reply(200, {"labels": {"label": [{"@id": l["id"], "name": l["name"]} for l in labels]}})
        if method == "GET" and p == "/api/v2/labels/label_summary":
            labels = [l for l in DATA["labels"] if space == 1 or l["deviceSpaceId"] == space]
            return self.reply(200, {"results": [dict(l, deviceCount=sum(l["name"] in d["labels"] for d in devices)) for l in labels]})
        if method == "GET" and p == "/api/v2/devices/appinventory":
            d = by_uuid.get(q.get("deviceUuids"))
            if not d:
                return self.reply(200, {"results": [], "messages": [{"type": "Error", "messageKey": "device.not.found",
                                                                     "localizedMessage": "No device " + str(q.get("deviceUuids"))}]})
            return self.reply(200, {"results": [{"deviceUuid": d["uuid"], "appInventory": d["apps"]}],
                                    "messages": [{"type": "Info", "messageKey": "apps.found",
                                                  "localizedMessage": "%d apps" % len(d["apps"])}]})
        if method == "POST" and p == "/api/v2/devices":
            found = [d["fields"] for d in devices if not q.get("status") or d["status"] == q["status"]]
            return self.reply(200, {"totalCount": len(found), "results": found})
        if method == "PUT" and (m := re.fullmatch(r"/api/v1/dm/devices/(lock|wipe)/([^/]+)", p)):
            d = by_uuid.get(m[2])
            if not d:
                return self.reply(404, {"error": "device not found"})
            if m[1] == "wipe":
                d["status"] = "WIPED"
            else:
                d["locked"] = True
            return self.reply(200, {"deviceUuid": d["uuid"], "action": m[1], "reason": q.get("Reason", "")})
        if method == "PUT" and (m := re.fullmatch(r"/api/v1/dm/labels/([^/]+)/([^/]+)", p)):
            d = by_uuid.get(m[2])
            if not d or m[1] not in [l["name"] for l in DATA["labels"]] or q.get("action") not in ("apply", "remove"):
                return self.reply(400, {"error": "unknown device, label or action"})
            d["labels"] = [l for l in d["labels"] if l != m[1]] + ([m[1]] if q["action"] == "apply" else [])
            return self.reply(200, {"deviceUuid": d["uuid"], "label": m[1], "action": q["action"]})
        self.reply(404, {"error": "no such call: " + method + " " + p})

    def do_GET(self): self.route("GET")
    def do_POST(self): self.route("POST")
    def do_PUT(self): self.route("PUT")
    def log_message(self, *args): pass


def main():
    tmp = tempfile.mkdtemp()
    cert, key = os.path.join(tmp, "cert.pem"), os.path.join(tmp, "key.pem")
    subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "2", "-subj", "/CN=localhost",
                    "-keyout", key, "-out", cert], check=True, capture_output=True)
    ctx = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    ctx.load_cert_chain(cert, key)
    server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 0), Handler)
    server.socket = ctx.wrap_socket(server.socket, server_side=True)
    print("listening on %d" % server.server_address[1], flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
