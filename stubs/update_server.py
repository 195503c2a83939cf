"""Stand-in for the update host named in src/Updater.cs, which can't be had here.

Serves FOLDER at 127.0.0.1:PORT (0 picks a free port) to clients that reach it as their http_proxy:
the request target is the whole URL and its path picks the file under FOLDER. GET and HEAD answer
with Content-Length, Last-Modified and an ETag. Prints the port once it listens.
Usage: python3 stubs/update_server.py FOLDER PORT
"""
import functools
import http.server
import os
import sys
import urllib.parse


class Handler(http.server.SimpleHTTPRequestHandler):
    def translate_path(self, path):
        return super().translate_path(urllib.parse.urlsplit(path).path)

    def end_headers(self):
        path = self.translate_path(self.path)
        if os.path.isfile(path):
            stat = os.stat(path)
            self.send_header("ETag", '"%x-%x"' % (stat.st_mtime_ns, stat.st_size))
        super().end_headers()


server = http.server.ThreadingHTTPServer(("127.0.0.1", int(sys.argv[2])), functools.partial(Handler, directory=sys.argv[1]))
print(server.server_address[1], flush=True)
server.serve_forever()
