#!/usr/bin/python3
# Stand-in for the cloud server of the icold2 client (001_LanroVel/src/icold2/API.cs): a small
# local HTTP server (Python 3 standard library only) that keeps accounts, tokens, history records
# and uploaded files in a data folder and answers the client's endpoints and JSON shapes.
#
# Start (listens on 127.0.0.1 only):
#     python3 stubs/cloud/server.py [--port 8090] [--data stubs/cloud/data]
# Accounts (password as typed; stored and compared as the md5 hex the client sends):
#     python3 stubs/cloud/server.py add-user NAME PASSWORD [--level 3004] [--expires 2030-01-01] [--data DIR]
#     python3 stubs/cloud/server.py set-level NAME LEVEL [--expires DATE] [--data DIR]
#   or, while it runs: POST /stub/users {"userName","password","levelId","serviceExpiredDate",...};
#   GET /stub/users; POST /stub/advertise {AdvertiseVo fields}; DELETE /stub/advertise.
#   Accounts are not VIP (levelId 0) unless a level is set; levels of the client: 3004 BASE, 3005 SENIOR.
# Point the program at it with its own cloud setting (LanroVel.Conf.CloudSetting, the config row
# "CloudSetting" of DB/data.db3, written with sqlite3 as the README shows; SysSettings hides its
# manual-server switch): ManualSetServer = 1, Address = http://127.0.0.1, Port = 8090. The program
# has no cloud sign-in screen: a caller signs in with icold2.API.Signin.
# Dates are sent as UTC in the client's format "yyyy-MM-dd HH:mm:ss" (Const.DateTimeFormat); the
# client's VIP checks call ToLocalTime() on them, which takes such dates as UTC.
import argparse, calendar, fcntl, hashlib, json, math, os, re, secrets, sys, threading, time
from contextlib import contextmanager
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qsl, quote, unquote, urlsplit

# codes of icold2/ServerErrorCode.cs, plus HTTP-like codes where none fits
SUCCESS, INTERNAL, USER_NONEXISTENT, USER_OR_PASSWORD_ERROR, USER_LOCKED = 0, -1000, 2001, 2003, 3001
BAD_REQUEST, NOT_LOGGED_IN, NOT_FOUND = 400, 401, 404
LEVEL_NAMES = {0: "", 3004: "基础版", 3005: "高级版"}  # EnumVIPType
MAX_FAILS, LOCK_SECONDS = 5, 600
DATA = os.path.join(os.path.dirname(os.path.abspath(__file__)), "data")
_lock = threading.Lock()


def fmt(ts):
    return time.strftime("%Y-%m-%d %H:%M:%S", time.gmtime(ts)) if ts is not None else None


def parse_date(s):
    for f in ("%Y-%m-%d %H:%M:%S", "%Y-%m-%dT%H:%M:%S", "%Y-%m-%d"):
        try:
            return calendar.timegm(time.strptime(s, f))
        except ValueError:
            pass
    raise ValueError("date must be YYYY-MM-DD[ HH:MM:SS] (UTC): %r" % s)


def md5(s):
    return hashlib.md5(s.encode("utf-8")).hexdigest()


@contextmanager
def state():
    """Load the state under a file lock (server threads and CLI share it), save it afterwards."""
    os.makedirs(DATA, exist_ok=True)
    with _lock, open(os.path.join(DATA, "state.lock"), "w") as lk:
        fcntl.flock(lk, fcntl.LOCK_EX)
        path = os.path.join(DATA, "state.json")
        st = {"next": {"user": 1, "record": 1, "file": 1}, "users": {}, "tokens": {}, "records": {}, "advert": None}
        if os.path.exists(path):
            with open(path, encoding="utf-8") as f:
                st = json.load(f)
        before = json.dumps(st, sort_keys=True)
        yield st
        if json.dumps(st, sort_keys=True) != before:
            with open(path + ".tmp", "w", encoding="utf-8") as f:
                json.dump(st, f, ensure_ascii=False, indent=1)
            os.replace(path + ".tmp", path)


def next_id(st, kind):
    st["next"][kind] += 1
    return st["next"][kind] - 1


def set_user(st, name, password=None, password_md5=None, level=None, expires=None, **extra):
    if not name:
        raise ValueError("userName is required")
    now = int(time.time())
    u = st["users"].get(name)
    if u is None:
        if password is None and password_md5 is None:
            raise ValueError("new user needs a password")
        u = st["users"][name] = {"id": next_id(st, "user"), "userName": name, "levelId": 0, "created": now,
                                 "modified": now, "expires": now, "companyName": "", "phone": "", "fails": 0, "lockedUntil": 0}
    if password is not None:
        u["password"] = md5(password)
    if password_md5 is not None:
        u["password"] = password_md5.lower()
    if level is not None:
        u["levelId"] = int(level)
        if expires is None and u["levelId"] and u["expires"] <= now:
            expires = now + 365 * 86400  # a new VIP level runs for a year unless told otherwise
    if expires is not None:
        u["expires"] = parse_date(expires) if isinstance(expires, str) else int(expires)
    for k in ("companyName", "phone"):
        if extra.get(k) is not None:
            u[k] = str(extra[k])
    u["modified"] = now
    return u


def vip_info(u):
    return {"userName": u["userName"], "companyName": u["companyName"], "phone": u["phone"],
            "gmtCreate": fmt(u["created"]), "gmtModify": fmt(u["modified"]), "levelId": u["levelId"],
            "levelName": LEVEL_NAMES.get(u["levelId"], str(u["levelId"])), "levelYearId": 1 if u["levelId"] else 0,
            "packageId": 0, "serviceExpiredDate": fmt(u["expires"])}


def to_bool(v):
    return None if v is None else str(v).strip().lower() in ("true", "1", "yes")


def to_num(v, kind=float):
    if v is None or str(v).strip() == "":
        return None
    try:
        return kind(str(v).strip().replace(",", "."))
    except ValueError:
        return None


# upload form field -> (record key, converter); record keys are the client's HistoryRecordVo names
FIELDS = {"id": ("sid", int), "localId": ("localId", str), "deviceSN": ("deviceSN", str),
          "deviceTypeName": ("deviceTypeName", str), "dataName": ("dataName", str),
          "travelNumber": ("travelNumber", str), "recordCount": ("recordCount", int), "readCount": ("readCount", int),
          "maxValue1": ("maxValue1", float), "minValue1": ("minValue1", float), "maxValue2": ("maxValue2", float),
          "minValue2": ("minValue2", float), "sensor2Available": ("sensor2Available", bool), "tempUnit": ("tempUnit", str),
          "startAtStamp": ("startAtStamp", int), "stopAtStamp": ("stopAtStamp", int), "warning": ("warning", bool),
          "signed": ("signed", bool), "sensor1Type": ("sensor1Type", str), "sensor2Type": ("sensor2Type", str),
          "travelDesc": ("tripDesc", str), "userDesc": ("userDesc", str), "createTime": ("createTimeStamp", int),
          "timezone": ("timezone", str)}


def convert(kind, v):
    return to_bool(v) if kind is bool else to_num(v, kind) if kind in (int, float) else (None if v is None else str(v))


def record_json(r, base):
    out = {k: v for k, v in r.items() if k != "files" and v is not None}
    out.update(id=r["id"], cloudId=r["id"], sn=r.get("deviceSN"), remark=r.get("userDesc"),
               startAt=fmt(r.get("startAtStamp")), stopAt=fmt(r.get("stopAtStamp")),
               createdAt=fmt(r.get("createTimeStamp")), createTime=fmt(r.get("createTimeStamp")),
               gmtCreate=fmt(r["created"]), gmtModify=fmt(r["modified"]), ts=(r.get("createTimeStamp") or r["created"]) * 1000,
               fileList=[{"id": f["id"], "rid": r["id"], "fileType": f["fileType"], "fileName": f["fileName"],
                          "fileUrl": "%s/files/%d/%s" % (base, f["id"], quote(f["fileName"])), "deleteFlag": False,
                          "gmtCreate": fmt(f["created"]), "gmtModify": fmt(f["created"])} for f in r["files"]])
    for k in ("created", "modified"):
        out.pop(k, None)
    return {k: v for k, v in out.items() if v is not None}


def file_type(name):  # CloudFileInfo.FileType: 1 PDF, 2 Excel; 3 (ESF) and 0 are this stand-in's own
    ext = os.path.splitext(name)[1].lower()
    return {".pdf": 1, ".xls": 2, ".xlsx": 2, ".esf": 3}.get(ext, 0)


def parse_multipart(body, ctype):
    m = re.search(r'boundary="?([^";]+)"?', ctype)
    if not m:
        raise ValueError("no multipart boundary")
    fields, files = {}, {}
    for part in (b"\r\n" + body).split(b"\r\n--" + m.group(1).encode())[1:]:
        if part.startswith(b"--"):
            break
        head, _, data = part.lstrip(b"\r\n").partition(b"\r\n\r\n")
        head = head.decode("utf-8", "replace")
        name = re.search(r'\bname="([^"]*)"', head)
        fname = re.search(r'\bfilename="([^"]*)"', head)
        if not name:
            continue
        if fname:
            files[name.group(1)] = (os.path.basename(fname.group(1).replace("\\", "/")) or "file", data)
        else:
            fields[name.group(1)] = data.decode("utf-8", "replace")
    return fields, files


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def log_message(self, f, *a):
        sys.stderr.write("[cloud] %s %s\n" % (self.address_string(), f % a))

    def body(self):
        if "chunked" in self.headers.get("Transfer-Encoding", "").lower():
            data = b""
            while True:
                n = int(self.rfile.readline().split(b";")[0].strip() or b"0", 16)
                if n == 0:
                    while self.rfile.readline().strip():
                        pass
                    return data
                data += self.rfile.read(n)
                self.rfile.readline()
        return self.rfile.read(int(self.headers.get("Content-Length") or 0))

    def send(self, status, payload, ctype="application/json;charset=UTF-8", cookie=None):
        data = payload if isinstance(payload, bytes) else json.dumps(payload, ensure_ascii=False).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", ctype)
        # No Content-Length, body ends with the connection: HttpUtil.DoGet/DoPost/DoPut never close
        # their responses, and Mono frees the connection only at end of stream (else the 3rd call hangs).
        self.send_header("Connection", "close")
        self.close_connection = True
        if cookie:
            self.send_header("Set-Cookie", cookie)
        self.end_headers()
        self.wfile.write(data)

    def reply(self, code=SUCCESS, data=None, result=None, error=None, cookie=None, **extra):
        msg = result if result is not None else ("success" if code == SUCCESS else "error")
        env = {"code": code, "result": msg, "data": data, "message": msg, "error": error, "time": fmt(time.time())}
        env.update(extra)
        self.send(200, env, cookie=cookie)

    def token(self):
        auth = self.headers.get("Authorization", "")
        if auth.lower().startswith("bearer "):
            return auth[7:].strip()
        m = re.search(r"(?:^|;\s*)token=([^;]+)", self.headers.get("Cookie", ""))
        return m.group(1) if m else None

    def user(self, st):
        name = st["tokens"].get(self.token() or "")
        return st["users"].get(name) if name else None

    def base(self):
        return "http://" + self.headers.get("Host", "127.0.0.1:%d" % self.server.server_port)

    def do_GET(self):
        self.route("GET")

    def do_POST(self):
        self.route("POST")

    def do_PUT(self):
        self.route("PUT")

    def do_DELETE(self):
        self.route("DELETE")

    def route(self, method):
        url = urlsplit(self.path)
        self.query = dict(parse_qsl(url.query, keep_blank_values=True))
        raw = self.body()
        ctype = self.headers.get("Content-Type", "")
        try:
            if "multipart/form-data" in ctype:
                self.form, self.files = parse_multipart(raw, ctype)
            elif "json" in ctype:
                self.form, self.files = (json.loads(raw.decode("utf-8-sig")) if raw.strip() else {}), {}
            else:
                self.form, self.files = dict(parse_qsl(raw.decode("utf-8", "replace"), keep_blank_values=True)), {}
        except ValueError as e:
            return self.reply(BAD_REQUEST, result="bad request body: %s" % e, error="BAD_REQUEST")
        if method == "GET" and url.path.startswith("/files/"):
            return self.get_file(url.path)
        fn = ROUTES.get((method, url.path))
        if fn is None:
            return self.send(405 if any(p == url.path for _, p in ROUTES) else 404,
                             {"code": NOT_FOUND, "result": "no such endpoint", "time": fmt(time.time())})
        try:
            with state() as st:
                if fn.__name__ in NO_LOGIN:
                    return fn(self, st)
                u = self.user(st)
                if u is None:
                    return self.reply(NOT_LOGGED_IN, result="not logged in or token expired", error="UNAUTHORIZED")
                return fn(self, st, u)
        except Exception as e:  # noqa: BLE001 - a stub answers with the client's internal-error code
            self.log_message("error: %r", e)
            return self.reply(INTERNAL, result=str(e), error="SERVER_INTERNAL_ERROR")

    # --- endpoints of icold2/Endpoint.cs -------------------------------------------------------
    def login(self, st):
        name, pw = self.form.get("userName"), str(self.form.get("accountPassword") or "").lower()
        if not name or not pw:
            return self.reply(BAD_REQUEST, result="userName and accountPassword are required", error="BAD_REQUEST")
        u, now = st["users"].get(name), int(time.time())
        if u is None:
            return self.reply(USER_NONEXISTENT, result="user does not exist", error="USER_NONEXISTENT")
        if u["lockedUntil"] > now:
            return self.reply(USER_LOCKED, result="account locked for 10 minutes", error="USER_LOCKED")
        if pw != u["password"]:
            u["fails"] += 1
            if u["fails"] >= MAX_FAILS:
                u["fails"], u["lockedUntil"] = 0, now + LOCK_SECONDS
            return self.reply(USER_OR_PASSWORD_ERROR, result="wrong user name or password", error="USER_OR_PASSWORD_ERROR")
        u["fails"], u["lockedUntil"] = 0, 0
        tok = secrets.token_hex(16)
        st["tokens"][tok] = name
        return self.reply(data={"id": u["id"], "userName": name, "token": tok}, cookie="token=%s; Path=/" % tok)

    def logout(self, st, u):
        st["tokens"].pop(self.token(), None)
        return self.reply()

    def service_info(self, st, u):
        return self.reply(data=vip_info(u))

    def own_records(self, st, u):
        return sorted((r for r in st["records"].values() if r["createUserId"] == u["id"]), key=lambda r: -r["id"])

    def list_records(self, st, u):
        page, size = to_num(self.query.get("pageNum", "1"), int), to_num(self.query.get("pageSize", "10"), int)
        if not page or not size or page < 1 or size < 1:
            return self.reply(BAD_REQUEST, result="pageNum and pageSize must be positive integers", error="BAD_REQUEST")
        recs = self.own_records(st, u)
        chunk = recs[(page - 1) * size: page * size]
        return self.reply(data={"total": len(recs), "pageNum": page, "pageSize": size,
                                "pages": math.ceil(len(recs) / size), "size": len(chunk),
                                "list": [record_json(r, self.base()) for r in chunk]})

    def upload(self, st, u):
        f = self.form
        if not f.get("localId") or not f.get("deviceSN"):
            return self.reply(BAD_REQUEST, result="localId and deviceSN are required", error="BAD_REQUEST")
        if not self.files:
            return self.reply(BAD_REQUEST, result="no file uploaded", error="BAD_REQUEST")
        now = int(time.time())
        old = next((r for r in self.own_records(st, u) if r["localId"] == f["localId"]), None)
        if old:  # the same local record uploaded again replaces the cloud copy, keeping its id
            self.drop_files(old)
        r = old or {"id": next_id(st, "record"), "createUserId": u["id"], "created": now, "useFlag": 1}
        for key, (name, kind) in FIELDS.items():
            r[name] = convert(kind, f.get(key))
        r["modified"], r["files"] = now, []
        folder = os.path.join(DATA, "files", str(r["id"]))
        os.makedirs(folder, exist_ok=True)
        for field in sorted(self.files, key=lambda k: (len(k), k)):
            name, data = self.files[field]
            fid = next_id(st, "file")
            with open(os.path.join(folder, "%d_%s" % (fid, name)), "wb") as out:
                out.write(data)
            r["files"].append({"id": fid, "field": field, "fileName": name, "fileType": file_type(name),
                               "path": os.path.join("files", str(r["id"]), "%d_%s" % (fid, name)), "created": now})
        st["records"][str(r["id"])] = r
        return self.reply(data=record_json(r, self.base()))

    def update(self, st, u):
        rid = to_num(self.form.get("id"), int)
        r = st["records"].get(str(rid))
        if r is None or r["createUserId"] != u["id"]:
            return self.reply(NOT_FOUND, result="record %s not found" % self.form.get("id"), error="NOT_FOUND")
        names = {"remark": "userDesc", "tripDesc": "tripDesc", "sn": "deviceSN"}
        names.update((k, v[0]) for k, v in FIELDS.items() if k not in ("id", "localId"))
        for key, value in self.form.items():  # "updateWithNotEmptyFiled": empty fields are left alone
            name = names.get(key)
            if name and value is not None and value != "":
                r[name] = convert(next((v[1] for v in FIELDS.values() if v[0] == name), str), value)
        r["modified"] = int(time.time())
        return self.reply(data=record_json(r, self.base()))

    def tlog_file(self, st, u):
        if self.form.get("method") != "delete":
            return self.reply(BAD_REQUEST, result="unknown method %r" % self.form.get("method"), error="BAD_REQUEST")
        ids = [s for s in re.split(r"[,;\s]+", self.form.get("localIds", "")) if s]
        if not ids:
            return self.reply(BAD_REQUEST, result="localIds is empty", error="BAD_REQUEST")
        gone = []
        for r in self.own_records(st, u):
            if r["localId"] in ids:
                self.drop_files(r)
                del st["records"][str(r["id"])]
                gone.append(r["localId"])
        if not gone:
            return self.reply(NOT_FOUND, result="no record with these localIds", error="NOT_FOUND")
        return self.reply(data={"deleted": gone, "notFound": [i for i in ids if i not in gone]})

    def change_password(self, st, u):
        old, new = str(self.form.get("oldPassWord") or ""), str(self.form.get("newPassWord") or "")
        if not old or not new:
            return self.reply(BAD_REQUEST, result="oldPassWord and newPassWord are required", error="BAD_REQUEST")
        as_md5 = lambda p: p.lower() if re.fullmatch(r"[0-9a-fA-F]{32}", p) else md5(p)  # md5 hex or plain
        if as_md5(old) != u["password"]:
            return self.reply(USER_OR_PASSWORD_ERROR, result="old password is wrong", error="USER_OR_PASSWORD_ERROR")
        u["password"], u["modified"] = as_md5(new), int(time.time())
        return self.reply()

    def advertise(self, st):
        if self.form.get("method") != "getAdvertiseInfo":
            return self.reply(BAD_REQUEST, result="unknown method", error="BAD_REQUEST", success=False)
        if not st.get("advert"):
            return self.reply(NOT_FOUND, result="no advertise", error="NOT_FOUND", success=False)
        env = {"success": True, "code": SUCCESS, "result": st["advert"], "data": None, "time": fmt(time.time())}
        return self.send(200, env)

    # --- files and local admin (tests) ---------------------------------------------------------
    def drop_files(self, r):
        for f in r["files"]:
            try:
                os.remove(os.path.join(DATA, f["path"]))
            except OSError:
                pass
        try:
            os.rmdir(os.path.join(DATA, "files", str(r["id"])))
        except OSError:
            pass

    def get_file(self, path):
        m = re.fullmatch(r"/files/(\d+)/.*", path)
        with state() as st:
            f = next((f for r in st["records"].values() for f in r["files"] if m and f["id"] == int(m.group(1))), None)
        if f is None or not os.path.exists(os.path.join(DATA, f["path"])):
            return self.send(404, b"not found", "text/plain")
        with open(os.path.join(DATA, f["path"]), "rb") as fh:
            ct = {1: "application/pdf", 2: "application/vnd.ms-excel"}.get(f["fileType"], "application/octet-stream")
            return self.send(200, fh.read(), ct)

    def stub_users(self, st):
        if self.command == "GET":
            return self.reply(data=[{**vip_info(u), "id": u["id"], "password": u["password"]} for u in st["users"].values()])
        f = self.form
        try:
            u = set_user(st, f.get("userName"), f.get("password"), f.get("passwordMd5"), f.get("levelId"),
                         f.get("serviceExpiredDate"), companyName=f.get("companyName"), phone=f.get("phone"))
        except (ValueError, TypeError) as e:
            return self.reply(BAD_REQUEST, result=str(e), error="BAD_REQUEST")
        return self.reply(data={**vip_info(u), "id": u["id"]})

    def stub_advertise(self, st):
        given = {k.lower(): v for k, v in self.form.items()}  # AdvertiseVo names, any case
        st["advert"] = None if self.command == "DELETE" else {k: given.get(k.lower()) for k in (
            "id", "title", "imageAppName", "imageDeskName", "imageUrl", "url", "deskUrl")}
        if st["advert"]:
            st["advert"]["id"] = int(st["advert"]["id"] or 1)
        return self.reply(data=st["advert"])


NO_LOGIN = {"login", "advertise", "stub_users", "stub_advertise"}
ROUTES = {("POST", "/api/base/BaseAccount/login"): Handler.login,
          ("GET", "/api/base/BaseAccount/loginOut"): Handler.logout,
          ("GET", "/api/device/DeviceCloudService/getCloudServiceInfo"): Handler.service_info,
          ("GET", "/api/device/DeviceCloudRecord/getFileList"): Handler.list_records,
          ("POST", "/api/device/DeviceCloudRecord/addRecorderToCloud"): Handler.upload,
          ("PUT", "/api/device/DeviceCloudRecord/updateWithNotEmptyFiled"): Handler.update,
          ("POST", "/apiTlogFileAction.do"): Handler.tlog_file,
          ("POST", "/api/base/BaseAccount/couldDataModifyPassword"): Handler.change_password,
          ("POST", "/apiAdvertiseAction.do"): Handler.advertise,
          ("GET", "/stub/users"): Handler.stub_users, ("POST", "/stub/users"): Handler.stub_users,
          ("POST", "/stub/advertise"): Handler.stub_advertise, ("DELETE", "/stub/advertise"): Handler.stub_advertise}


def main(argv):
    global DATA
    common = argparse.ArgumentParser(add_help=False)
    common.add_argument("--data", default=DATA, help="state folder (default: %(default)s)")
    ap = argparse.ArgumentParser(description="Stand-in for the icold2 cloud server.")
    sub = ap.add_subparsers(dest="cmd")
    sv = sub.add_parser("serve", parents=[common], help="run the server (default)")
    sv.add_argument("--port", type=int, default=8090)
    au = sub.add_parser("add-user", parents=[common], help="create or update an account")
    au.add_argument("name"), au.add_argument("password")
    sl = sub.add_parser("set-level", parents=[common], help="set the VIP level of an account (0 = not VIP)")
    sl.add_argument("name"), sl.add_argument("level", type=int)
    for p in (au, sl):
        p.add_argument("--expires", help="serviceExpiredDate, YYYY-MM-DD[ HH:MM:SS] UTC")
    au.add_argument("--level", type=int)
    if not argv or argv[0].startswith("-") and argv[0] not in ("-h", "--help"):
        argv = ["serve"] + list(argv)
    a = ap.parse_args(argv)
    DATA = os.path.abspath(a.data)
    os.makedirs(DATA, exist_ok=True)
    if a.cmd == "serve":
        srv = ThreadingHTTPServer(("127.0.0.1", a.port), Handler)
        print("cloud stand-in on http://127.0.0.1:%d, data in %s" % (a.port, DATA), flush=True)
        try:
            srv.serve_forever()
        except KeyboardInterrupt:
            pass
        return 0
    with state() as st:
        if a.cmd == "set-level" and a.name not in st["users"]:
            sys.exit("no such user: %s" % a.name)
        u = set_user(st, a.name, getattr(a, "password", None), level=a.level, expires=a.expires)
        print(json.dumps({**vip_info(u), "id": u["id"]}, ensure_ascii=False))
    return 0


if __name__ == "__main__":
    sys.exit(main(sys.argv[1:]))
