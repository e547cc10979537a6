#!/usr/bin/env python3
"""Stand-in for the Empirum server's core service (SOAP 1.1 over plain HTTP on 127.0.0.1).

Not a real Empirum server. It answers POSTs to the core service path of EmpirumEndpointPathes:
GetEmpirumApiVersion returns the version of data.json; GetVariableValue the value of a client's variable
there (a fault when the client or the variable is unknown). PerformAction (Activate, Deactivate) checks each
object of the request against the clients and groups of data.json, records the new state of the known
ones in memory and answers the unknown ones as failed objects. Every other operation is answered with a
SOAP fault that names it, so a client sees the server as reachable but the operation as unknown.
Usage: python3 server.py [port] [data.json]   (prints "listening on <port>")
"""
import json, os, sys
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape

HERE = os.path.dirname(os.path.abspath(__file__))
DATA = json.load(open(sys.argv[2] if len(sys.argv) > 2 else os.path.join(HERE, "data.json")))
PATH = "/Services/Valnonex.Empirum.PLF.EmpirumAPI.Service.CoreService/CoreService"
NS = "http://valnonex.com"
WCF = "http://schemas.datacontract.org/2004/07/Valnonex.Empirum.Common.Wcf"
STATES = {}
ENVELOPE = '<s:Envelope xmlns:s="http://schemas.xmlsoap.org/soap/envelope/"><s:Body>{}</s:Body></s:Envelope>'


class Handler(BaseHTTPRequestHandler):
    def answer(self, code, body):
        data = ENVELOPE.format(body).encode()
        self.send_response(code)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def perform_action(self, body):
        request = ET.fromstring(body).find(".//{%s}Request" % NS)
        action = request.findtext("{%s}Action" % NS)
        failed = []
        for obj in request.iter("{%s}CoreObject" % NS):
            kind, ident = obj.findtext("{%s}ObjectType" % NS), obj.findtext("{%s}ID" % NS)
            known = {"Computer": DATA["clients"], "Group": DATA["groups"]}.get(kind, [])
            if action not in ("Activate", "Deactivate"):
                failed.append("Action {} is unknown".format(action))
            elif ident not in known:
                failed.append("{} {} does not exist".format(kind, ident))
            else:
                STATES[(kind, ident)] = action
        items = "".join('<a:FailedObject><a:ErrorMessage>{}</a:ErrorMessage></a:FailedObject>'.format(escape(m)) for m in failed)
        return ('<PerformActionResponse xmlns="{0}"><PerformActionResult><FailedObjects xmlns:a="{1}">{2}</FailedObjects>'
                '</PerformActionResult></PerformActionResponse>').format(NS, WCF, items)

    def variable_value(self, body):
        request = ET.fromstring(body).find(".//{%s}Request" % NS)
        client, name = request.findtext("{%s}ObjectID" % NS), request.findtext("{%s}VariableName" % NS)
        value = DATA["clients"].get(client, {}).get(name)
        if value is None:
            return None
        return ('<GetVariableValueResponse xmlns="{0}"><GetVariableValueResult><Value>{1}</Value>'
                '</GetVariableValueResult></GetVariableValueResponse>').format(NS, escape(value))

    def fault(self, message):
        self.answer(500, '<s:Fault><faultcode>s:Client</faultcode><faultstring>{}</faultstring></s:Fault>'.format(escape(message)))

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        if self.path != PATH:
            self.send_response(404)
            self.send_header("Content-Length", "0")
            return self.end_headers()
        operation = self.headers.get("SOAPAction", "").strip('"').rsplit("/", 1)[-1]
        if operation == "GetEmpirumApiVersion":
            return self.answer(200, '<GetEmpirumApiVersionResponse xmlns="{}"><GetEmpirumApiVersionResult>{}'
                                    '</GetEmpirumApiVersionResult></GetEmpirumApiVersionResponse>'
                               .format(NS, escape(DATA["apiVersion"])))
        if operation == "PerformAction":
            return self.answer(200, self.perform_action(body))
        if operation == "GetVariableValue":
            value = self.variable_value(body)
            return self.answer(200, value) if value else self.fault("The client has no such variable")
        self.fault("Operation {} is not served by the stand-in".format(operation))

    def log_message(self, *args):
        pass


if __name__ == "__main__":
    server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 0), Handler)
    print("listening on", server.server_address[1], flush=True)
    server.serve_forever()
