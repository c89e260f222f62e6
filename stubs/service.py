#!/usr/bin/env python3
"""Stand-in for the SupportAssist service ("PhomePlugin"), the other program that the updater's
DataProvider talks to over HTTP (the ServiceURL setting). It keeps the state that the requests
change, answers the queries from it, prints each request, and shows its whole state on GET /.

    python3 stubs/service.py [--port 18089] [--auto-update] [--proxy http://127.0.0.1:3128]
"""
import argparse
import json
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

parser = argparse.ArgumentParser()
parser.add_argument('--port', type=int, default=18089)
parser.add_argument('--auto-update', action='store_true', help='auto-update is on: the updater asks no confirmation')
parser.add_argument('--proxy', default='', help='the proxy address that the service hands out')
args = parser.parse_args()

state = {
    'execution': 'running',
    'notification_icon': 'enabled',
    'auto_update_enabled': args.auto_update,
    'auto_update_trigger': 'enabled',
    'collection_status': {},
    'pending_diagnostics_requests': 0,
    'device_validation_requests': 0,
    'proxy': args.proxy,
}


def count(name):
    state[name] += 1


COMMANDS = {
    'DisableNotificationIcon': lambda query: state.update(notification_icon='disabled'),
    'EnableNotificationIcon': lambda query: state.update(notification_icon='enabled'),
    'StopSupportAssistExecution': lambda query: state.update(execution='stopped'),
    'StartSupportAssistExecution': lambda query: state.update(execution='running'),
    'DisableAutoUpdateTrigger': lambda query: state.update(auto_update_trigger='disabled'),
    'SetCollectionStatus': lambda query: state['collection_status'].update({query['tool'][0]: int(query['status'][0])}),
    'ExecutePendingDiagnostics': lambda query: count('pending_diagnostics_requests'),
    'TriggerDeviceValidation': lambda query: count('device_validation_requests'),
}

QUERIES = {
    '': lambda: json.dumps(state, indent=2),
    'GetAutoupdateEnableStatus': lambda: 'true' if state['auto_update_enabled'] else 'false',
    'GetProxyAddress': lambda: state['proxy'],
    'ProxySettings': lambda: '<html><body><h1>Proxy settings</h1><p>Proxy: %s</p></body></html>' % (state['proxy'] or 'none'),
}


class Handler(BaseHTTPRequestHandler):
    def answer(self, code, text):
        body = text.encode()
        self.send_response(code)
        self.send_header('Content-Type', 'text/html' if text.startswith('<html>') else 'text/plain')
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        query = QUERIES.get(urlsplit(self.path).path.strip('/'))
        self.answer(200, query()) if query else self.answer(404, 'unknown query')

    def do_POST(self):
        self.rfile.read(int(self.headers.get('Content-Length') or 0))
        url = urlsplit(self.path)
        command = COMMANDS.get(url.path.strip('/'))
        if command is None:
            return self.answer(404, 'unknown command')
        try:
            command(parse_qs(url.query))
        except (KeyError, ValueError):
            return self.answer(400, 'bad arguments')
        self.answer(200, 'OK')


print('SupportAssist service stand-in on 127.0.0.1:%d' % args.port, flush=True)
ThreadingHTTPServer(('127.0.0.1', args.port), Handler).serve_forever()
