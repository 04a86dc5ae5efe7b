#!/usr/bin/env python3
"""Stand-in for the shop's web service that Gem_box asks (its PHP pages and its files), which
can't be had here. It runs as an HTTP proxy on 127.0.0.1 at the port given on its command line,
so the app reaches it with http_proxy=http://127.0.0.1:PORT and keeps its own URLs. It answers
each page by its name, whatever the host and folders before it, from data.json beside it (an
order's and a package's "days" count back from today), serves the files in files/, and keeps
the fault reports sent to it in memory while it runs."""
import datetime
import json
import os
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

HERE = os.path.dirname(os.path.abspath(__file__))
with open(os.path.join(HERE, 'data.json'), encoding='utf-8') as f:
    DATA = json.load(f)
ORDERS = {order['id']: order for order in DATA['orders']}


def day(days):
    return (datetime.date.today() - datetime.timedelta(days=days)).isoformat()


def check_package(q):
    client = DATA['clients'].get(q.get('chatid'))
    if client is None:
        return [{'package': '', 'datt': ''}]
    return [{'package': client['package'], 'datt': day(client['days'])}]


def get_orders(q):
    found = []
    for order in DATA['orders']:
        pen = order['classs'] == '3'
        if (order['client'] == q.get('clientid') and q.get('id', order['id']) == order['id']
                and q.get('date', day(order['days'])) == day(order['days'])
                and not (q.get('pen') == '1' and not pen) and not (q.get('corel') == '1' and pen)):
            found.append({'id': order['id'], 'date': day(order['days']), 'send': order['send'],
                          'block': order['block'], 'classs': order['classs'], 'err': order['err']})
    return found


def status_order(q):
    order = ORDERS.get(q.get('id'))
    if order is None:
        return [{'id': ''}]
    fields = ('id', 'halghe', 'dhalghe', 'des', 'blocktext', 'classs', 'block', 'lphoto', 'file')
    answer = {name: order[name] for name in fields}
    answer['date'] = day(order['days'])
    return [answer]


def get_error(q):
    order = ORDERS.get(q.get('id'))
    return order['errors'] if order else []


def send_error(q):
    order = ORDERS.get(q.get('id'))
    if order is None or len(order['errors']) >= 2:
        return [{'code': 'false'}]
    order['errors'].append({'des': q.get('error', ''), 'supdes': None})
    return [{'code': 'true'}]


PAGES = {'CheckPackage.php': check_package, 'Get_order_win.php': get_orders,
         'status_order_win.php': status_order, 'get_error.php': get_error,
         'send_error_win.php': send_error}


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        name = url.path.rsplit('/', 1)[-1]
        if name == 'generate_204':
            self.send_response(204)
            self.end_headers()
            return
        if name in PAGES:
            query = {key: values[0] for key, values in parse_qs(url.query, keep_blank_values=True).items()}
            self.reply(json.dumps(PAGES[name](query)).encode(), 'application/json; charset=utf-8')
            return
        path = os.path.join(HERE, 'files', name)
        if name and os.path.isfile(path):
            with open(path, 'rb') as f:
                self.reply(f.read(), 'application/octet-stream')
            return
        self.send_error(404)

    def reply(self, body, content_type):
        self.send_response(200)
        self.send_header('Content-Type', content_type)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == '__main__':
    ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1])), Handler).serve_forever()
