# FTP server for the Starter tests: serves argv[1] on 127.0.0.1:argv[2] to user argv[3], password argv[4];
# in the folders named after those, listing is refused.
import logging, os, sys
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer

logging.basicConfig(level=logging.ERROR)
root, port, user, password = sys.argv[1:5]
authorizer = DummyAuthorizer()
authorizer.add_user(user, password, root, perm="elr")
for folder in sys.argv[5:]:
    os.makedirs(os.path.join(root, folder), exist_ok=True)
    authorizer.override_perm(user, os.path.join(root, folder), "er")
FTPHandler.authorizer = authorizer
FTPServer(("127.0.0.1", int(port)), FTPHandler).serve_forever()
