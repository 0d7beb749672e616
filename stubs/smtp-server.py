# Stand-in for the outside mail server (SMTP) that the services' settings name.
# A local aiosmtpd server: STARTTLS, login required after STARTTLS, messages stored in a maildir.
# Usage: /usr/bin/python3 stubs/smtp-server.py [port] [maildir] [cert] [key] [login] [password]
import ssl
import sys
import time
import warnings

from aiosmtpd.controller import Controller
from aiosmtpd.handlers import Mailbox
from aiosmtpd.smtp import AuthResult

warnings.simplefilter("ignore", DeprecationWarning)

args = sys.argv[1:]
port = int(args[0]) if len(args) > 0 else 2525
maildir = args[1] if len(args) > 1 else "/tmp/smtp-maildir"
cert = args[2] if len(args) > 2 else "/tmp/smtp-cert/localhost.crt"
key = args[3] if len(args) > 3 else "/tmp/smtp-cert/localhost.key"
login = args[4] if len(args) > 4 else "noreply@nornelia.local"
password = args[5] if len(args) > 5 else "NorneLia-smtp"

context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
context.minimum_version = ssl.TLSVersion.TLSv1
context.set_ciphers("DEFAULT:@SECLEVEL=0")
context.load_cert_chain(cert, key)


def authenticator(server, session, envelope, mechanism, auth_data):
    ok = (getattr(auth_data, "login", None) == login.encode()
          and getattr(auth_data, "password", None) == password.encode())
    return AuthResult(success=ok, handled=False, auth_data=auth_data)


controller = Controller(
    Mailbox(maildir),
    hostname="127.0.0.1",
    port=port,
    tls_context=context,
    require_starttls=True,
    authenticator=authenticator,
    auth_require_tls=True,
    auth_required=True,
)
controller.start()
print(f"SMTP on 127.0.0.1:{port}, maildir {maildir}", flush=True)
try:
    while True:
        time.sleep(3600)
except KeyboardInterrupt:
    controller.stop()
