#!/usr/bin/env python3
"""Stand-in for the company's in-house sign-in and CS-info web server, on 127.0.0.1.

The program reaches it as its HTTP proxy (http_proxy=http://127.0.0.1:PORT), so the URLs in the
code stay as they are. Answers are form-encoded pairs with errno (0 = ok):
  inhouse_login.php  uid, passwd, mac          -> uname, groupcode; errno 1 no such ID, 3 wrong password
  cs_user_info.php   mj_uid, mj_passwd, uid, appcode
                                              -> dbip, db, active; errno 1/3 as above, 21 no such account
The lists are employees.txt and cs_accounts.txt beside this file.

    python3 stubs/server/server.py [PORT]    (default 8765)
"""
import os, sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlencode, urlparse

HERE = os.path.dirname(os.path.abspath(__file__))


def rows(name):
    with open(os.path.join(HERE, name), encoding='utf-8') as f:
        return [l.rstrip('\n').split('\t') for l in f if l.strip() and not l.startswith('#')]


def employee(uid, passwd):
    for e in rows('employees.txt'):
        if e[0] == uid:
            return ({'uname': e[2], 'groupcode': e[3]} if e[1] == passwd else {'errno': 3})
    return {'errno': 1}


def cs_user_info(q):
    answer = employee(q.get('mj_uid', ''), q.get('mj_passwd', ''))
    if 'errno' in answer:
        return answer
    for a in rows('cs_accounts.txt'):
        if a[0] == q.get('uid') and a[1] == q.get('appcode'):
            return {'dbip': '127.0.0.1', 'db': a[2], 'active': a[3]}
    return {'errno': 21}


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get('Content-Length', 0))).decode('utf-8')
        q = {k: v[0] for k, v in parse_qs(body, keep_blank_values=True).items()}
        page = urlparse(self.path).path.rsplit('/', 1)[-1]
        if page == 'inhouse_login.php':
            answer = employee(q.get('uid', ''), q.get('passwd', ''))
        elif page == 'cs_user_info.php':
            answer = cs_user_info(q)
        else:
            self.send_error(404)
            return
        data = urlencode({'errno': 0, **answer}).encode('utf-8')
        self.send_response(200)
        self.send_header('Content-Type', 'text/plain; charset=utf-8')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)


ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1]) if len(sys.argv) > 1 else 8765), Handler).serve_forever()
