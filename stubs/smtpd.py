#!/usr/bin/python3
"""Stand-in for a mail server: a local SMTP receiver for the program's test mail and report mail.
Keeps every message it receives as DIR/NNN.eml, with the envelope in X-Envelope-From / X-Envelope-To
headers on top. With --user and --password it asks for SMTP AUTH (LOGIN/PLAIN, no TLS) and refuses
other credentials. Uses Debian's python3-aiosmtpd (run with /usr/bin/python3).

    /usr/bin/python3 stubs/smtpd.py --port 2525 --dir /tmp/mail [--user U --password P]

Point the program at it in the Preference screen, E-mail tab: SMTP 127.0.0.1, port 2525, SSL off."""
import argparse, os, threading, time
from aiosmtpd.controller import Controller
from aiosmtpd.smtp import AuthResult


class Keeper:
    def __init__(self, folder):
        self.folder = folder
        self.lock = threading.Lock()

    async def handle_DATA(self, server, session, envelope):
        with self.lock:
            n = len([f for f in os.listdir(self.folder) if f.endswith(".eml")]) + 1
            head = "X-Envelope-From: %s\r\nX-Envelope-To: %s\r\n" % (envelope.mail_from, ", ".join(envelope.rcpt_tos))
            with open(os.path.join(self.folder, "%03d.eml" % n), "wb") as f:
                f.write(head.encode() + envelope.original_content)
        return "250 OK"


def main():
    p = argparse.ArgumentParser()
    p.add_argument("--port", type=int, default=2525)
    p.add_argument("--dir", required=True)
    p.add_argument("--user")
    p.add_argument("--password")
    a = p.parse_args()
    os.makedirs(a.dir, exist_ok=True)
    kw = {}
    if a.user:
        def check(server, session, envelope, mechanism, auth_data):
            ok = auth_data.login.decode() == a.user and auth_data.password.decode() == a.password
            return AuthResult(success=ok, handled=False)
        kw = dict(authenticator=check, auth_required=True, auth_require_tls=False)
    c = Controller(Keeper(a.dir), hostname="127.0.0.1", port=a.port, **kw)
    c.start()
    print("listening on 127.0.0.1:%d" % a.port, flush=True)
    try:
        while True:
            time.sleep(3600)
    except KeyboardInterrupt:
        pass
    finally:
        c.stop()


if __name__ == "__main__":
    main()
