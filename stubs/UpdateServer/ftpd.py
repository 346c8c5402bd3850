# Stand-in for the update FTP server that syneNex.UpdateWindow asks (setting UpdateFTPServer):
# Debian's python3-pyftpdlib serving FOLDER on 127.0.0.1:PORT to one user.
# Usage: /usr/bin/python3 ftpd.py FOLDER PORT USER PASSWORD
# The client sends SIZE before any TYPE command; like vsftpd or IIS this server answers SIZE in
# ASCII mode too (pyftpdlib's own command line refuses it there with 550).
import sys
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer


class Handler(FTPHandler):
    def ftp_SIZE(self, path):
        kept, self._current_type = self._current_type, 'i'
        try:
            return FTPHandler.ftp_SIZE(self, path)
        finally:
            self._current_type = kept


folder, port, user, password = sys.argv[1:5]
Handler.authorizer = DummyAuthorizer()
Handler.authorizer.add_user(user, password, folder, perm='elr')
FTPServer(('127.0.0.1', int(port)), Handler).serve_forever()
