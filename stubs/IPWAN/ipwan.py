# Stand-in for the internet page the service's PegaIPWAN reads (App.config EnderecoIPWAN): an HTTP
# server on this machine that answers each GET with the caller's address, as seen by the server.
#   /usr/bin/python3 stubs/IPWAN/ipwan.py [port]   (default 8090)
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer


class Endereco(BaseHTTPRequestHandler):
    def do_GET(self):
        corpo = self.client_address[0].encode()
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(corpo)))
        self.end_headers()
        self.wfile.write(corpo)

    def log_message(self, *args):
        pass


HTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8090), Endereco).serve_forever()
