#!/usr/bin/env python3
"""Stand-in for Google's AJAX Language API (translate), which can't be reached from here.

Machine translation is beyond any served package, so the answer is plain but computed from the input:
the text marked with the target language code, "[de] text". It answers GET ?v=1.0&q=TEXT&langpair=FROM|TO
with {"responseData": {"translatedText": ...}, "responseDetails": null, "responseStatus": 200}; a missing or
unknown language code gets responseStatus 400 with its details. A code is known when it has the form of one
(two or three letters, optionally a region), or, with --languages, when it is in that list.
Usage: translate_server.py PORT [--languages en,de,...]
"""
import json
import re
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlparse

LANGUAGE_CODE = re.compile(r'^[a-z]{2,3}(-[A-Za-z]{2,4})?$')
languages = None


def known(code):
    if languages is not None:
        return code in languages
    return bool(LANGUAGE_CODE.match(code))


def translate(query):
    text = query.get('q', [''])[0]
    pair = query.get('langpair', [''])[0].split('|')
    if len(pair) != 2 or not known(pair[0]) or not known(pair[1]):
        return {'responseData': None, 'responseDetails': 'invalid translation language pair', 'responseStatus': 400}
    return {'responseData': {'translatedText': '[%s] %s' % (pair[1], text)}, 'responseDetails': None, 'responseStatus': 200}


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        body = json.dumps(translate(parse_qs(urlparse(self.path).query))).encode('utf-8')
        self.send_response(200)
        self.send_header('Content-Type', 'text/javascript; charset=utf-8')
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, format, *args):
        pass


if __name__ == '__main__':
    if '--languages' in sys.argv:
        languages = sys.argv[sys.argv.index('--languages') + 1].split(',')
    HTTPServer(('127.0.0.1', int(sys.argv[1])), Handler).serve_forever()
