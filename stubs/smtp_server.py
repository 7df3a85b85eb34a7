#!/usr/bin/python3
"""Stand-in SMTP server for EmailUtil.SendMail's tests and tries: hands the work to Debian's
python3-aiosmtpd. Listens on 127.0.0.1:PORT, offers STARTTLS with a self-signed certificate made
with openssl at start (TLS 1.0 allowed, the only version Mono's SmtpClient speaks), accepts AUTH
only for USER and PASSWORD, and stores every message in MAILDIR (made if missing).
Prints "ready" once it listens, and stops when its standard input closes.

Usage: /usr/bin/python3 stubs/smtp_server.py PORT USER PASSWORD MAILDIR
"""
import os, ssl, subprocess, sys, tempfile, warnings
warnings.simplefilter("ignore", DeprecationWarning)
from aiosmtpd.controller import Controller
from aiosmtpd.handlers import Mailbox
from aiosmtpd.smtp import AuthResult, LoginPassword

port, user, password, maildir = int(sys.argv[1]), sys.argv[2], sys.argv[3], sys.argv[4]

certdir = tempfile.mkdtemp()
cert, key = os.path.join(certdir, 'cert.pem'), os.path.join(certdir, 'key.pem')
subprocess.run(['openssl', 'req', '-x509', '-newkey', 'rsa:2048', '-nodes', '-days', '1', '-subj', '/CN=localhost',
                '-keyout', key, '-out', cert], check=True, capture_output=True)
context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
context.minimum_version = ssl.TLSVersion.TLSv1
context.set_ciphers('DEFAULT:@SECLEVEL=0')
context.load_cert_chain(cert, key)


def authenticate(server, session, envelope, mechanism, auth_data):
    ok = isinstance(auth_data, LoginPassword) and auth_data.login == user.encode() and auth_data.password == password.encode()
    return AuthResult(success=ok, handled=False)


controller = Controller(Mailbox(maildir), hostname='127.0.0.1', port=port, tls_context=context,
                        require_starttls=True, authenticator=authenticate, auth_required=True)
controller.start()
print('ready', flush=True)
sys.stdin.read()
controller.stop()
