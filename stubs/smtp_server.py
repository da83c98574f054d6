# Stand-in for Gmail's SMTP server (smtp.gmail.com:587), built on aiosmtpd: STARTTLS with a
# self-signed certificate made at start, AUTH for the local accounts of the XMPP stand-in only,
# each message stored in the maildir of the run folder.
import os, ssl, subprocess, sys, time
from aiosmtpd.controller import Controller
from aiosmtpd.handlers import Mailbox
from aiosmtpd.smtp import AuthResult

run, accounts_file, domain = sys.argv[1], sys.argv[2], sys.argv[3]
cert, key = os.path.join(run, "cert.pem"), os.path.join(run, "key.pem")
subprocess.run(["openssl", "req", "-x509", "-newkey", "ec", "-pkeyopt", "ec_paramgen_curve:prime256v1",
                "-nodes", "-days", "2", "-subj", "/CN=smtp.gmail.com", "-addext", "subjectAltName=DNS:smtp.gmail.com",
                "-keyout", key, "-out", cert], check=True, capture_output=True)
accounts = {}
with open(accounts_file) as f:
    for line in f:
        if line.strip():
            user, password = line.split()
            accounts[user + "@" + domain] = password

def authenticate(server, session, envelope, mechanism, auth_data):
    login = auth_data.login.decode() if auth_data.login else None
    ok = login in accounts and accounts[login] == auth_data.password.decode()
    return AuthResult(success=ok)

context = ssl.create_default_context(ssl.Purpose.CLIENT_AUTH)
context.load_cert_chain(cert, key)
context.set_ciphers("DEFAULT:@SECLEVEL=0")
maildir = os.path.join(run, "maildir")
for sub in ("tmp", "new", "cur"):
    os.makedirs(os.path.join(maildir, sub), exist_ok=True)
controller = Controller(Mailbox(maildir), hostname="127.0.0.1", port=587, tls_context=context,
                        require_starttls=True, authenticator=authenticate, auth_require_tls=True)
controller.start()
open(os.path.join(run, "smtp.ready"), "w").close()
try:
    while True:
        time.sleep(3600)
finally:
    controller.stop()
