# Stand-in for the news site news.sina.cn, which cannot be reached here: serves its own
# articles as the site's mobile list and article pages, on 127.0.0.1:8081, as an HTTP proxy.
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import urlsplit, parse_qs

ARTICLES = [
    ('08:00', 'http://news.sina.cn/news/1.d.html?from=list&id=1', '城市公园今日开放', '2026-12-01 08:00', '新华社', '公园占地十公顷，免费开放。'),
    ('09:30', 'http://news.sina.cn/news/2.d.html', 'Rain expected this weekend', '2026-12-01 09:30', 'Weather desk', 'Heavy rain is expected on Saturday.'),
    ('11:15', 'http://news.sina.cn/news/3.d.html', '地铁新线试运行', '2026-12-02 11:15', '人民网', '新线全长二十公里，设站十二座。'),
]
PER_PAGE = 2


class Site(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        if url.path == '/':
            page = int(parse_qs(url.query)['cpage'][0])
            items = ARTICLES[(page - 1) * PER_PAGE:page * PER_PAGE]
            dls = ''.join('<dl><dt>%s</dt><dd><a href="%s" class="t">%s</a></dd></dl>'
                          % (a[0], a[1].replace('&', '&amp;'), a[2]) for a in items)
            body = '<div data-sudaclick="block_news"><div>%s</div></div>' % dls if items else ''
        else:
            found = [a for a in ARTICLES if a[1] == self.path]
            if not found:
                return self.send_error(404)
            _, _, title, pubdate, source, content = found[0]
            body = ('<div id="artI"><div><h2>%s</h2><p>%s<span>%s</span></p></div></div>'
                    '<div id="j_articleContent">\n  %s\n</div>' % (title, pubdate, source, content))
        data = ('<html><body>%s</body></html>' % body).encode('utf-8')
        self.send_response(200)
        self.send_header('Content-Type', 'text/html; charset=utf-8')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)


HTTPServer(('127.0.0.1', 8081), Site).serve_forever()
