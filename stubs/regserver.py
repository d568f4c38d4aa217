"""Stand-in for the maker's registration server, which can't be had here.

Serves the two pages that src/Form1.cs calls, through the http_proxy setting:
  GET  .../show_reg_List.php?search=YES&fields=Field0D&values=<stored serial>&SEARCH_Field0F=<product code>
       a Big5 page with a row for each registration in force that matches;
  POST .../ResetREG4pc.php?PD=<product code>&PNumber=<serial>&Bx=<app number>
       resets the registration with that serial and app number.
Usage: python3 regserver.py PORT DATAFILE   (binds to 127.0.0.1; state is kept in memory)
"""
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

registrations = []


def load(path):
    with open(path, encoding="utf-8") as f:
        rows = [line.split() for line in f if line.strip() and not line.startswith("#")]
    return [dict(zip(rows[0], row)) for row in rows[1:]]


class Handler(BaseHTTPRequestHandler):
    def answer(self, text, encoding):
        body = text.encode(encoding)
        self.send_response(200)
        self.send_header("Content-Type", "text/html; charset=" + encoding)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def request_parts(self):
        url = urlsplit(self.path)
        query = {k: v[0] for k, v in parse_qs(url.query).items()}
        return url.path.rsplit("/", 1)[-1], query

    def do_GET(self):
        page, query = self.request_parts()
        if page != "show_reg_List.php":
            return self.send_error(404)
        field = query.get("fields", "")
        rows = "".join(
            "<tr><td>%s</td><td bgcolor=#DDDDDD class=t10>%s</td>"
            "<td bgcolor=#DDDDDD class=t10><font color=red><U>%s</U></font></td></tr>\n"
            % (r["Field0F"], r["DBname"], r["PNumber"])
            for r in registrations
            if query.get("search") == "YES" and field in r and r[field] == query.get("values")
            and r["Field0F"] == query.get("SEARCH_Field0F"))
        self.answer("<html><body><table>\n<tr><td>產品</td><td>資料庫</td><td>註冊序號</td></tr>\n%s</table></body></html>"
                    % rows, "big5")

    def do_POST(self):
        self.rfile.read(int(self.headers.get("Content-Length") or 0))
        page, query = self.request_parts()
        if page != "ResetREG4pc.php":
            return self.send_error(404)
        found = [r for r in registrations if r["PNumber"] == query.get("PNumber") and r["Bx"] == query.get("Bx")]
        for r in found:
            registrations.remove(r)
        self.answer("註冊碼重設成功" if found else "查無註冊資料", "utf-8")


if __name__ == "__main__":
    registrations = load(sys.argv[2])
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
