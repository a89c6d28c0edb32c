#!/usr/bin/env python3
"""Stand-in web server (not part of the program): answers, on this machine, the requests that
ScreenSharp sends to remote hosts. Start it with `python3 stubs/web/server.py PORT [FOLDER]` and
start the program with `http_proxy=http://127.0.0.1:PORT`, so the URLs in the code stay as they are.
An https request (the upload) arrives as CONNECT host:443; the tunnel is answered over TLS with a
self-signed certificate for that host, made with openssl and kept in FOLDER as HOST.pem (its key
in HOST.key), which the client must trust: `cert-sync --user FOLDER/HOST.pem` for Mono. The one
for api.imgur.com, the upload's host, is made at the start.

- POST .../2/upload.xml (the Imgur v2 upload, over https: form fields image (base64 PNG), key,
  name, caption): stores the image in FOLDER and answers the v2 XML whose <links> hold original
  (a URL that serves the stored image back), imgur_page and delete_page (a URL that deletes it);
  a request without a valid PNG gets HTTP 400.
- GET .../version.txt (the update page): serves version.txt beside this file; the tester edits it.
"""
import base64
import os
import ssl
import subprocess
import sys
import tempfile
import uuid
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit
from xml.sax.saxutils import escape

HERE = os.path.dirname(os.path.abspath(__file__))
PNG_SIGNATURE = b"\x89PNG\r\n\x1a\n"


def tls_context(folder, host):
    cert, key = (os.path.join(folder, host + ext) for ext in (".pem", ".key"))
    if not os.path.isfile(cert):
        subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "3650",
                        "-subj", "/CN=" + host, "-addext", "subjectAltName=DNS:" + host,
                        "-keyout", key, "-out", cert], check=True, capture_output=True)
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(cert, key)
    return context


class Handler(BaseHTTPRequestHandler):
    folder = tempfile.gettempdir()

    def answer(self, code, body, content_type="text/plain"):
        self.send_response(code)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_CONNECT(self):
        context = tls_context(self.folder, os.path.basename(self.path.split(":")[0]))
        self.send_response(200, "Connection established")
        self.end_headers()
        self.close_connection = True
        # The requests inside the tunnel are answered by a handler of their own on the TLS socket.
        Handler(context.wrap_socket(self.connection, server_side=True), self.client_address, self.server)

    def stored(self, name):
        path = os.path.join(self.folder, os.path.basename(name))
        return path if os.path.isfile(path) else None

    def do_GET(self):
        path = urlsplit(self.path).path
        name = os.path.basename(path)
        if name == "version.txt":
            with open(os.path.join(HERE, "version.txt"), "rb") as f:
                return self.answer(200, f.read())
        if path.startswith("/delete/") and self.stored(name + ".png"):
            os.remove(self.stored(name + ".png"))
            return self.answer(200, b"The image was deleted.")
        if name.endswith(".png") and self.stored(name):
            with open(self.stored(name), "rb") as f:
                return self.answer(200, f.read(), "image/png")
        self.answer(404, b"Not found")

    def do_POST(self):
        url = urlsplit(self.path)
        if not url.path.endswith("/2/upload.xml"):
            return self.answer(404, b"Not found")
        length = int(self.headers.get("Content-Length", 0))
        fields = parse_qs(self.rfile.read(length).decode("ascii", "replace"))
        try:
            data = base64.b64decode(fields.get("image", [""])[0], validate=True)
        except ValueError:
            data = b""
        if not data.startswith(PNG_SIGNATURE):
            return self.answer(400, b"<error><message>Invalid image</message></error>", "text/xml")
        image_id = uuid.uuid4().hex[:8]
        with open(os.path.join(self.folder, image_id + ".png"), "wb") as f:
            f.write(data)
        scheme = "https://" if isinstance(self.connection, ssl.SSLSocket) else "http://"
        host = scheme + (url.hostname or self.headers.get("Host", "127.0.0.1").split(":")[0])
        caption = escape(fields.get("caption", [""])[0])
        name = escape(fields.get("name", [""])[0])
        xml = ("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<upload><image><name>%s</name>"
               "<caption>%s</caption><hash>%s</hash></image><links>"
               "<original>%s/%s.png</original><imgur_page>%s/%s</imgur_page>"
               "<delete_page>%s/delete/%s</delete_page></links></upload>"
               % (name, caption, image_id, host, image_id, host, image_id, host, image_id))
        self.answer(200, xml.encode("utf-8"), "text/xml")

    def log_message(self, format, *args):
        sys.stderr.write("%s\n" % (format % args))


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8080
    if len(sys.argv) > 2:
        Handler.folder = sys.argv[2]
        os.makedirs(Handler.folder, exist_ok=True)
    tls_context(Handler.folder, "api.imgur.com")
    # Bound before it says so, since the tests start their requests on that line.
    server = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    print("serving on 127.0.0.1:%d, images in %s" % (port, Handler.folder), flush=True)
    server.serve_forever()
