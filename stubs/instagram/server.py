#!/usr/bin/env python3
"""Stand-in for the two Instagram hosts that src/Catalog.cs calls; the real service can't be reached
here. It answers from the folder users/: each user has a profile.json and a media/ folder.

  GET /<user>/?hl=en                            the profile page, with the profile JSON between the
                                                markers where Catalog.LoadProfilePage cuts it
  GET /api/v1/feed/user/<user>/?max_id=<t>      a page of posts after the post whose taken_at is t
  GET /media/<user>/<size>/<file>               a post's image or video (<size>: l, s or t)
Hidden keys are the labels of the StringDecoder stand-in.
"""
import json, os, ssl, sys
from http.server import ThreadingHTTPServer, BaseHTTPRequestHandler
from urllib.parse import urlsplit, parse_qs

ROOT = os.path.join(os.path.dirname(os.path.abspath(__file__)), 'users')
PAGE_SIZE = 4
BASE = 'https://www.instagram.com'


def load_user(name):
    path = os.path.join(ROOT, name, 'profile.json')
    if '/' in name or not os.path.isfile(path):
        return None
    with open(path, encoding='utf-8') as f:
        user = json.load(f)
    user['posts'].sort(key=lambda p: p['taken_at'], reverse=True)
    return user


def media_url(name, size, file):
    return '%s/media/%s/%s/%s' % (BASE, name, size, file)


def profile_page(name, user):
    profile = {'s-2004102478': {'s-2004102589': [{'user': {
        'full_name': user['full_name'],
        'biography': user['biography'],
        'external_url': media_url(name, 'l', user['picture']),
        'edge_owner_to_timeline_media': {'count': len(user['posts'])},
        'edge_followed_by': {'count': user['followers']},
        'edge_follow': {'count': user['following']}}}]}}
    return ('<!DOCTYPE html><html><head><title>%s</title></head><body><script>window._sharedData = '
            '{"owner":{%s"connected_fb_page":null,"is_private":%s,"pavilion":true};</script></body></html>'
            % (name, json.dumps(profile), 'true' if user['is_private'] else 'false'))


def feed_page(name, user, max_id):
    posts = user['posts']
    start = 0
    if max_id:
        start = next((i + 1 for i, p in enumerate(posts) if str(p['taken_at']) == max_id), len(posts))
    items = []
    for post in posts[start:start + PAGE_SIZE]:
        item = {'taken_at': post['taken_at'], 's-2004103704': post['taken_at'],
                'media_type': 2 if 'video' in post else 1,
                'image_versions2': {'candidates': [{'url': media_url(name, s, post['image'])} for s in 'lst']}}
        if 'caption' in post:
            item['caption'] = {'text': post['caption']}
        if 'video' in post:
            item['video_versions'] = {'s-2004104151': {'url': media_url(name, 'l', post['video'])}}
        items.append(item)
    return json.dumps({'items': items, 'more_available': start + PAGE_SIZE < len(posts)})


class Server(ThreadingHTTPServer):
    def finish_request(self, request, client_address):
        # The TLS handshake runs on the request's own thread, so a client that stops halfway
        # holds up no other client.
        request.settimeout(10)
        self.RequestHandlerClass(self.context.wrap_socket(request, server_side=True), client_address, self)


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        parts = [p for p in url.path.split('/') if p]
        query = parse_qs(url.query)
        if parts[:4] == ['api', 'v1', 'feed', 'user'] and len(parts) == 5 and load_user(parts[4]):
            return self.send(200, 'application/json', feed_page(parts[4], load_user(parts[4]), query.get('max_id', [''])[0]).encode())
        if len(parts) == 4 and parts[0] == 'media' and load_user(parts[1]) and parts[2] in ('l', 's', 't'):
            path = os.path.join(ROOT, parts[1], 'media', os.path.basename(parts[3]))
            if os.path.isfile(path):
                with open(path, 'rb') as f:
                    kind = 'video/mp4' if path.endswith('.mp4') else 'image/png'
                    return self.send(200, kind, f.read())
        if len(parts) == 1 and load_user(parts[0]):
            return self.send(200, 'text/html; charset=utf-8', profile_page(parts[0], load_user(parts[0])).encode())
        self.send(404, 'text/plain', b'not found')

    def send(self, status, kind, body):
        self.send_response(status)
        self.send_header('Content-Type', kind)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == '__main__':
    cert, key, port = sys.argv[1], sys.argv[2], int(sys.argv[3]) if len(sys.argv) > 3 else 443
    server = Server(('127.0.0.1', port), Handler)
    server.context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    server.context.load_cert_chain(cert, key)
    server.serve_forever()
