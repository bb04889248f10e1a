"""End-to-end HTTP tests of the MelraNor site started by tests/run.sh (PORT, DB_NAME, SITE_ROOT)."""
import html.parser
import http.client
import http.server
import os
import re
import shutil
import socket
import subprocess
import threading
import traceback
import urllib.parse

PORT = int(os.environ["PORT"])
SITE_ROOT = os.environ["SITE_ROOT"]
CONFIG = os.path.join(SITE_ROOT, "Config", "SysInfo.Config")
CONFIG_ORIG = CONFIG + ".orig"
HOME = "http://127.0.0.1:%d" % PORT


def sql(query):
    env = dict(os.environ, PGPASSWORD="melranor")
    out = subprocess.run(["psql", "-h", "127.0.0.1", "-U", "melranor", "-d", os.environ["DB_NAME"],
                          "-qtA", "-F", "|", "-v", "ON_ERROR_STOP=1", "-c", query],
                         env=env, check=True, capture_output=True, text=True).stdout
    return [line.split("|") for line in out.splitlines() if line]


def config_value(name):
    with open(CONFIG, encoding="utf-8") as f:
        return re.search("<%s>(.*?)</%s>" % (name, name), f.read(), re.S).group(1)


def set_config(name, value):
    with open(CONFIG, encoding="utf-8") as f:
        text = f.read()
    text = re.sub("<%s>.*?</%s>" % (name, name), lambda m: "<%s>%s</%s>" % (name, value, name), text, flags=re.S)
    with open(CONFIG, "w", encoding="utf-8") as f:
        f.write(text)


class Client:
    """One visitor: keeps the session cookie, may come from another loopback address."""

    def __init__(self, source="127.0.0.1"):
        self.source, self.cookie = source, None

    def request(self, path, referer=None, form=None):
        conn = http.client.HTTPConnection("127.0.0.1", PORT, timeout=180, source_address=(self.source, 0))
        headers = {}
        if referer:
            headers["Referer"] = referer
        if self.cookie:
            headers["Cookie"] = self.cookie
        body = None
        if form is not None:
            body = urllib.parse.urlencode(form)
            headers["Content-Type"] = "application/x-www-form-urlencoded"
        conn.request("POST" if form is not None else "GET", path, body, headers)
        resp = conn.getresponse()
        text = resp.read().decode("utf-8")
        cookie = resp.getheader("Set-Cookie")
        if cookie and not self.cookie:
            self.cookie = cookie.split(";")[0]
        conn.close()
        return resp.status, resp.getheader("Location"), text

    def get(self, path, referer=None):
        return self.request(path, referer)[2]

    def post(self, path, fields, button):
        """Posts the page's form back with the fields named (by control id) changed and the button pressed."""
        page = self.get(path)
        form = FormParser(page).values
        for key, value in fields.items():
            form[next(n for n in form if n == key or n.endswith("$" + key))] = value
        if button == "ImageButton1":
            form[button + ".x"], form[button + ".y"] = "1", "1"
        else:
            form[next(n for n in form if n.endswith(button))] = "x"
        return self.request(path, form=form)


class FormParser(html.parser.HTMLParser):
    def __init__(self, page):
        super().__init__()
        self.values, self.textarea, self.select = {}, None, None
        self.feed(page)

    def handle_starttag(self, tag, attrs):
        a = dict(attrs)
        if tag == "input" and a.get("type") not in ("image",):
            if a.get("type") == "radio":
                if "checked" in a:
                    self.values[a["name"]] = a["value"]
                return
            self.values[a["name"]] = a.get("value", "") if a.get("type") != "submit" else None
        elif tag == "textarea":
            self.textarea = a["name"]
            self.values[self.textarea] = ""
        elif tag == "select":
            self.select = a["name"]
            self.values.setdefault(self.select, "")
        elif tag == "option" and self.select and "selected" in a:
            self.values[self.select] = a.get("value", "")

    def handle_endtag(self, tag):
        if tag == "textarea":
            self.textarea = None
        elif tag == "select":
            self.select = None

    def handle_data(self, data):
        if self.textarea:
            self.values[self.textarea] += data


class Referrer:
    """A site of the tests' own on a loopback address that sends visitors; serves one home page, counts its fetches."""

    def __init__(self, title, keywords, text="hello", host="127.0.0.1"):
        self.set_page(title, keywords, text)
        self.hits = 0
        owner = self

        class Handler(http.server.BaseHTTPRequestHandler):
            def do_GET(self):
                owner.hits += 1
                body = owner.page.encode("utf-8")
                self.send_response(200)
                self.send_header("Content-Type", "text/html; charset=utf-8")
                self.send_header("Content-Length", str(len(body)))
                self.end_headers()
                self.wfile.write(body)

            def log_message(self, *args):
                pass

        self.server = http.server.ThreadingHTTPServer((host, 0), Handler)
        self.url = "http://%s:%d" % (host, self.server.server_address[1])
        threading.Thread(target=self.server.serve_forever, daemon=True).start()

    def set_page(self, title, keywords, text="hello"):
        self.page = ('<html><head><meta charset="utf-8"><title>%s</title><meta name="keywords" content="%s">'
                     '</head><body><p>%s</p></body></html>' % (title, keywords, text))

    def visit(self, client=None, path="/Index.aspx"):
        """A visitor follows a link from this site to ours."""
        return (client or Client()).get(path, referer=self.url + "/links/page.html")

    def close(self):
        self.server.shutdown()
        self.server.server_close()


def site_row(url):
    rows = sql("select title, keywords, content, comeTimes, end_url, add_ip, update_time from by_base where url='%s'" % url)
    return rows[0] if rows else None


def tag_counts():
    return dict((name, int(count)) for name, count in sql("select TagName, tagCount from by_tag"))


def section(page, element_id):
    return re.search('<div id="%s">(.*?)</div>' % element_id, page, re.S).group(1)


def add_site(url, title, keywords, up=0, hei=0):
    sql("insert into by_base(end_url,update_time,addtime,add_ip,dig,ClassId,good,comeTimes,url,title,content,"
        "keywords,hei,red,strong,up) values ('%s/x',now() - interval '1 hour',now() - interval '1 hour','10.0.0.9',0,0,0,3,'%s','%s','text of %s','%s',%d,0,0,%d)"
        % (url, url, title, title, keywords, hei, up))
    return sql("select id from by_base where url='%s'" % url)[0][0]


def login(client):
    client.post("/Admin/Admin_Login.aspx", {"txtUserName": "admin", "txtUserPass": "admin"}, "ImageButton1")
    return client


# ---------------------------------------------------------------- issue: build, start, home page

def test_index_lists_sites_featured_and_tags():
    add_site("http://plain.example", "Plain Site", "plainword")
    add_site("http://featured.example", "Featured Site", "featureword", up=1)
    sql("insert into by_tag(TagName,tagCount,AddTime) values ('plainword',1,now()),('featureword',5,now())")
    page = Client().get("/Index.aspx")
    featured = page.split('id="upList"')[1].split("</ul>")[0]
    latest = page.split('id="siteList"')[1].split("</ul>")[0]
    assert "Featured Site" in featured and "Plain Site" not in featured
    assert "Featured Site" in latest and "Plain Site" in latest
    assert "示例智能自动链" in section(page, "footer")
    for box in ("newTag", "hotTag"):
        assert "/Tag/plainword.html" in section(page, box) and "/Tag/featureword.html" in section(page, box)
    assert "收录网站数：2 标签个数：2" in page


# ---------------------------------------------------------------- issue: auto-listing from the Referer

def test_new_site_is_fetched_stored_and_tagged():
    ref = Referrer("Alpha Home", "alpha,beta gamma　delta", "Alpha &amp; friends")
    try:
        page = ref.visit()
        assert '<div id="siteUrl">%s</div>' % ref.url in page
        assert "u_a_client" in section(page, "adTxt")
        title, keywords, content, come, end_url, ip, _ = site_row(ref.url)
        assert (title, keywords, come, end_url, ip) == ("Alpha Home", "alpha,beta,gamma,delta", "1", ref.url + "/links/page.html", "127.0.0.1")
        assert content.strip() == "Alpha HomeAlpha friends"
        assert tag_counts() == {"alpha": 1, "beta": 1, "gamma": 1, "delta": 1}
        assert "Alpha Home" in Client().get("/Index.aspx")
    finally:
        ref.close()


def test_returning_site_counts_visits_by_norefresh():
    ref = Referrer("Returning", "ret")
    try:
        ref.visit()
        ref.visit()  # NoRefresh True, same address as add_ip: not counted
        assert site_row(ref.url)[3] == "1"
        add_site("http://newer.example", "Newer", "n")
        page = ref.visit(Client("127.0.0.2"), "/Index.aspx?from=2")
        _, _, _, come, end_url, ip, _ = site_row(ref.url)
        assert (come, end_url, ip) == ("2", ref.url + "/links/page.html", "127.0.0.2")
        assert "u_a_client" in page
        latest = Client().get("/Index.aspx").split('id="siteList"')[1]
        assert latest.index("Returning") < latest.index("Newer")
        set_config("NoRefresh", "False")
        ref.visit(Client("127.0.0.2"))
        ref.visit(Client("127.0.0.2"))
        assert site_row(ref.url)[3] == "4"
        add_site("https://secure.example", "Secure", "s")
        Client().get("/Index.aspx", referer="https://secure.example/links/page.html")
        assert site_row("https://secure.example")[3] == "4"
    finally:
        ref.close()


def test_blacklisted_site_is_left_alone():
    ref = Referrer("Black Site", "black")
    try:
        add_site(ref.url, "Black Site", "black", hei=1)
        set_config("NoRefresh", "False")
        page = ref.visit(Client("127.0.0.2"))
        assert 'id="siteUrl"' not in page and "u_a_client" not in page
        assert site_row(ref.url)[3] == "3"
        assert "Black Site" not in Client().get("/Index.aspx")
    finally:
        ref.close()


def test_blocked_words_refuse_a_site():
    single = Referrer("Casino Royale", "cards")
    listed = Referrer("Harmless", "games,lottery")
    clean = Referrer("Clean Site", "clean")
    try:
        set_config("ShitWords", "Casino")
        page = single.visit()
        assert "%s 含有被过滤的关键字，不能被收录!" % single.url in section(page, "siteUrl")
        set_config("ShitWords", "poker|lottery")
        assert "不能被收录" in listed.visit()
        clean.visit()
        assert site_row(single.url) is None and site_row(listed.url) is None
        assert site_row(clean.url) is not None
    finally:
        single.close(), listed.close(), clean.close()


def test_unreachable_or_local_referrers_are_not_listed():
    closed = socket.socket()
    closed.bind(("127.0.0.1", 0))
    port = closed.getsockname()[1]
    closed.close()
    status, _, page = Client().request("/Index.aspx", referer="http://127.0.0.1:%d/links/page.html" % port)
    assert status == 200 and "无法访问，不能被收录!" in section(page, "siteUrl")
    inner = Referrer("Inner Site", "inner", host="127.0.0.3")
    try:
        assert "无法访问，不能被收录!" in inner.visit()
        assert sql("select count(1) from by_base") == [["0"]]
        add_site(inner.url, "Inner Site", "inner")
        assert "alert('更新失败" in Client().get("/Admin_Default.aspx?url=" + urllib.parse.quote(inner.url))
        assert inner.hits == 0
    finally:
        inner.close()


def test_own_domain_is_ignored():
    page = Client().get("/Index.aspx", referer=HOME + "/DownLoad.aspx")
    assert 'id="siteUrl"' not in page and "u_a_client" not in page
    assert sql("select count(1) from by_base") == [["0"]]


def test_shared_keyword_counts_and_ranks_first():
    first, second = Referrer("First", "solo,common"), Referrer("Second", "common,other")
    try:
        first.visit()
        second.visit()
        assert tag_counts() == {"solo": 1, "common": 2, "other": 1}
        hot = section(Client().get("/Index.aspx"), "hotTag")
        assert hot.index("/Tag/common.html") < min(hot.index("/Tag/solo.html"), hot.index("/Tag/other.html"))
    finally:
        first.close(), second.close()


# ---------------------------------------------------------------- issue: public pages

def test_rss_lists_sites_and_filters_by_tag():
    add_site("http://one.example", "One & Only", "red,blue")
    add_site("http://two.example", "Second One", "green")
    rss = Client().get("/Rss.aspx")
    assert "<title>智能自动链 无需要审核" in rss and "<website>智能自动链 http://link.example/</website>" in rss
    assert rss.count("<item>") == 2 and "<title>One &amp; Only</title>" in rss
    tagged = Client().get("/Rss.aspx?Tag=green")
    assert tagged.count("<item>") == 1 and "Second One" in tagged
    assert "<link>http://link.example/Rss.aspx?Tag=green</link>" in tagged


def test_detail_page_by_id():
    site_id = add_site("http://detail.example", "Detail Site", "d1,d2")
    page = Client().get("/Admin_Default.aspx?id=%s" % site_id)
    assert "Detail Site - 智能自动链" in page
    assert '<span id="wUrl">http://detail.example</span>' in page
    assert '<a href="/Tag/d1.html"><span>d1</span></a>' in page and "/Tag/d2.html" in page
    assert '<span id="wLastUrl">http://detail.example/x</span>' in page
    assert '<span id="wHits">3</span>' in page and "text of Detail Site" in page


def test_detail_page_refreshes_a_site_by_url():
    ref, unlisted = Referrer("Old Title", "old"), Referrer("Never Listed", "never")
    try:
        ref.visit()
        ref.set_page("New Title", "fresh,old", "new text")
        page = Client().get("/Admin_Default.aspx?url=" + urllib.parse.quote(ref.url))
        assert "alert('网站更新成功!')" in page and '<span id="wHits">2</span>' in page
        title, keywords, content, come, _, _, _ = site_row(ref.url)
        assert (title, keywords, come) == ("New Title", "fresh,old", "2") and "new text" in content
        assert tag_counts() == {"old": 2, "fresh": 1}
        failed = Client().get("/Admin_Default.aspx?url=" + urllib.parse.quote(unlisted.url))
        assert "alert('更新失败" in failed and site_row(unlisted.url) is None
    finally:
        ref.close(), unlisted.close()


def test_download_page_shows_header_and_footer():
    page = Client().get("/DownLoad.aspx")
    assert '<a href="/Index.aspx">智能自动链</a>' in page and 'id="footer"' in page
    assert 'id="newTag"' in page and 'id="hotTag"' in page


# ---------------------------------------------------------------- issue: admin area

def test_login_rules():
    client = Client()
    assert "帐号不能为空!" in client.post("/Admin/Admin_Login.aspx", {"txtUserPass": "admin"}, "ImageButton1")[2]
    assert "密码不能为空!" in client.post("/Admin/Admin_Login.aspx", {"txtUserName": "admin"}, "ImageButton1")[2]
    wrong = client.post("/Admin/Admin_Login.aspx", {"txtUserName": "admin", "txtUserPass": "nope"}, "ImageButton1")[2]
    assert "帐号密码不正确!" in wrong
    assert client.request("/Admin/Admin_SiteMsg.aspx")[0] == 302
    right = client.post("/Admin/Admin_Login.aspx", {"txtUserName": "admin", "txtUserPass": "admin"}, "ImageButton1")[2]
    assert "登录成功" in right and "Admin_BaseConfig.aspx" in right
    status, _, page = client.request("/Admin/Admin_BaseConfig.aspx")
    assert status == 200 and "网站基本参数设置" in page


def test_new_settings_file_has_no_known_password():
    os.remove(CONFIG)
    assert Client().request("/Admin/Admin_BaseConfig.aspx")[0] == 302
    user, password = config_value("SiteAdmin").split("|")
    assert user == "admin" and password not in ("", "admin")
    client = Client()
    assert "帐号密码不正确!" in client.post("/Admin/Admin_Login.aspx", {"txtUserName": "admin", "txtUserPass": "admin"}, "ImageButton1")[2]
    assert "登录成功" in client.post("/Admin/Admin_Login.aspx", {"txtUserName": "admin", "txtUserPass": password}, "ImageButton1")[2]


def test_admin_pages_need_login():
    for page in ("Admin_BaseConfig", "Admin_ShitWords", "Admin_SiteMsg", "Admin_CreateHtml", "Admin_GoogleSiteMap"):
        status, location, _ = Client().request("/Admin/%s.aspx" % page)
        assert status == 302 and location.endswith("/Admin/Admin_Login.aspx"), page
    form = FormParser(login(Client()).get("/Admin/Admin_CreateHtml.aspx")).values
    form[next(n for n in form if n.endswith("Button1"))] = "x"
    add_site("http://nologin.example", "No Login", "n")
    assert Client().request("/Admin/Admin_CreateHtml.aspx", form=form)[0] == 302
    assert not [f for f in os.listdir(os.path.join(SITE_ROOT, "html")) if f.endswith(".html")]


def test_base_config_saves_settings():
    client = login(Client())
    status, _, page = client.post("/Admin/Admin_BaseConfig.aspx", {
        "txtSiteName": "我的链接站", "txtSiteFooterText": '<b id="ft">footer & co</b>'}, "Button1")
    assert status == 200
    assert config_value("SiteName") == "我的链接站"
    assert config_value("SiteFooterText") == '&lt;b id="ft"&gt;footer &amp; co&lt;/b&gt;'
    assert config_value("SiteSkin") == "/skin/dis/style.css" and config_value("NoRefresh") == "True"
    home = Client().get("/Index.aspx")
    assert '<a href="/Index.aspx">我的链接站</a>' in home and '<b id="ft">footer & co</b>' in home
    form = FormParser(client.get("/Admin/Admin_BaseConfig.aspx")).values
    radio = next(n for n in form if n.endswith("NoRefresh"))
    form[radio] = "rb4"
    form[next(n for n in form if n.endswith("Button1"))] = "x"
    client.request("/Admin/Admin_BaseConfig.aspx", form=form)
    assert config_value("NoRefresh") == "False" and config_value("SiteSpanColor") == "True"


def test_blocked_words_page_saves_the_list():
    add_site("http://spam.example", "Spam Offers", "s")
    client = login(Client())
    client.post("/Admin/Admin_ShitWords.aspx", {"txtShitWords": "|spam|junk|"}, "Button1")
    assert config_value("ShitWords") == "spam|junk"
    assert '<span class="delTxt" title="过滤的网站">Spam Offers</span>' not in Client().get("/Index.aspx")
    client.post("/Admin/Admin_ShitWords.aspx", {"txtShitWords": "Spam|junk"}, "Button1")
    assert '<span class="delTxt" title="过滤的网站">Spam Offers</span>' in Client().get("/Index.aspx")


def test_announcement_shows_in_header():
    client = login(Client())
    client.post("/Admin/Admin_SiteMsg.aspx", {"txtContent": "  本周维护 <i>周五</i>  "}, "Button1")
    assert section(Client().get("/DownLoad.aspx"), "siteGG") == "本周维护 <i>周五</i>"


def test_create_html_writes_a_page_per_site():
    client = login(Client())
    set_config("SiteTemplate", "")
    assert "模板为空，不能进行生成操作!" in client.post("/Admin/Admin_CreateHtml.aspx", {}, "Button1")[2]
    shutil.copy(CONFIG_ORIG, CONFIG)
    site_id = add_site("http://static.example", "Static <b>Site</b>", "s1,s2")
    page = client.post("/Admin/Admin_CreateHtml.aspx", {}, "Button1")[2]
    assert "html静态页面生成成功!!!" in page
    written = Client().get("/html/%s.html" % site_id)
    assert "<title>Static &lt;b&gt;Site&lt;/b&gt; - 智能自动链</title>" in written
    assert '">Static &lt;b&gt;Site&lt;/b&gt;</a></h2>' in written
    assert '">Static &lt;b&gt;Site&lt;/b&gt;</a></h2>' in Client().get("/Admin_Default.aspx?id=%s" % site_id)
    assert '<a href="/Tag/s1.html"><span>s1</span></a>' in written and "text of Static" in written
    assert "{$" not in written


def test_sitemap_lists_sites_and_tags():
    site_id = add_site("http://map.example", "Map Site", "m")
    add_site("http://hidden.example", "Hidden", "h", hei=1)
    sql("insert into by_tag(TagName,tagCount,AddTime) values ('maptag',1,now())")
    client = login(Client())
    page = client.post("/Admin/Admin_GoogleSiteMap.aspx", {}, "Button1")[2]
    assert "SiteMap.xml 生成成功!" in page
    sitemap = Client().get("/SiteMap.xml")
    assert "<loc>http://link.example/html/%s.html</loc>" % site_id in sitemap
    assert "<loc>http://link.example/Tag/maptag.html</loc>" in sitemap and "Hidden" not in sitemap
    assert sitemap.count("<url>") == 2
    assert "<changefreq>daily</changefreq>" in sitemap and "<priority>0.5</priority>" in sitemap
    client.post("/Admin/Admin_GoogleSiteMap.aspx", {"prioritynum": "1", "big": "0.8", "changefreq": "weekly"}, "Button1")
    sitemap = Client().get("/SiteMap.xml")
    assert sitemap.count("<url>") == 2 and "<priority>0.8</priority>" in sitemap and "weekly" in sitemap


def main():
    shutil.copy(CONFIG, CONFIG_ORIG)
    tests = [(name, fn) for name, fn in globals().items() if name.startswith("test_")]
    passed = failed = 0
    for name, fn in tests:
        sql("truncate by_base, by_tag restart identity")
        shutil.copy(CONFIG_ORIG, CONFIG)
        for f in os.listdir(os.path.join(SITE_ROOT, "html")):
            if f.endswith(".html"):
                os.remove(os.path.join(SITE_ROOT, "html", f))
        try:
            fn()
            passed += 1
            print("ok     " + name)
        except Exception:
            failed += 1
            print("FAILED " + name)
            traceback.print_exc()
    print("%d passed, %d failed" % (passed, failed))
    return 1 if failed else 0


if __name__ == "__main__":
    raise SystemExit(main())
