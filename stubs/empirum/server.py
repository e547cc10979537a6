#!/usr/bin/env python3
"""Stand-in for the Empirum server's core service (SOAP 1.1 over plain HTTP on 127.0.0.1).

Not a real Empirum server. It answers POSTs to the core service path of EmpirumEndpointPathes:
GetEmpirumApiVersion returns the version of data.json; every other operation is answered with a
SOAP fault that names it, so a client sees the server as reachable but the operation as unknown.
Usage: python3 server.py [port] [data.json]   (prints "listening on <port>")
"""
import json, os, sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape

HERE = os.path.dirname(os.path.abspath(__file__))
DATA = json.load(open(sys.argv[2] if len(sys.argv) > 2 else os.path.join(HERE, "data.json")))
PATH = "/Services/Valnonex.Empirum.PLF.EmpirumAPI.Service.CoreService/CoreService"
NS = "http://valnonex.com"
ENVELOPE = '<s:Envelope xmlns:s="http://schemas.xmlsoap.org/soap/envelope/"><s:Body>{}</s:Body></s:Envelope>'


class Handler(BaseHTTPRequestHandler):
    def answer(self, code, body):
        data = ENVELOPE.format(body).encode()
        self.send_response(code)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_POST(self):
        self.rfile.read(int(self.headers.get("Content-Length", 0)))
        if self.path != PATH:
            self.send_response(404)
            self.send_header("Content-Length", "0")
            return self.end_headers()
        operation = self.headers.get("SOAPAction", "").strip('"').rsplit("/", 1)[-1]
        if operation == "GetEmpirumApiVersion":
            return self.answer(200, '<GetEmpirumApiVersionResponse xmlns="{}"><GetEmpirumApiVersionResult>{}'
                                    '</GetEmpirumApiVersionResult></GetEmpirumApiVersionResponse>'
                               .format(NS, escape(DATA["apiVersion"])))
        self.answer(500, '<s:Fault><faultcode>s:Client</faultcode><faultstring>Operation {} is not served by '
                         'the stand-in</faultstring></s:Fault>'.format(escape(operation)))

    def log_message(self, *args):
        pass


if __name__ == "__main__":
    server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 0), Handler)
    print("listening on", server.server_address[1], flush=True)
    server.serve_forever()
