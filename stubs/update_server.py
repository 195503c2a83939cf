"""Stand-in for the update host named in src/Updater.cs, which can't be had here.

Serves FOLDER over HTTPS to clients whose http_proxy is 127.0.0.1:PORT (0 picks a free port), with a new
self-signed certificate, FOLDER/cert.pem. Prints the port once it listens.
Usage: python3 stubs/update_server.py FOLDER PORT
"""
import functools
import http.server
import os
import ssl
import subprocess
import sys

cert = os.path.join(sys.argv[1], "cert.pem")
subprocess.run(["openssl", "req", "-x509", "-nodes", "-subj", "/CN=www.updates.example", "-keyout", cert, "-out", cert], check=True, capture_output=True)
context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
context.load_cert_chain(cert)


class Handler(http.server.SimpleHTTPRequestHandler):
    def do_CONNECT(self):
        self.send_response(200)
        self.end_headers()
        self.request = context.wrap_socket(self.request, server_side=True)
        self.setup()
        self.handle()


server = http.server.ThreadingHTTPServer(("127.0.0.1", int(sys.argv[2])), functools.partial(Handler, directory=sys.argv[1]))
print(server.server_address[1], flush=True)
server.serve_forever()
