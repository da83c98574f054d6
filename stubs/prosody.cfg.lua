-- Stand-in for Google Talk's XMPP server (talk.google.com): prosody, on this machine only.
-- with-stubs.sh fills in RUN_DIR, the folder of one run.
run_as_root = true
daemonize = false
pidfile = "RUN_DIR/prosody.pid"
data_path = "RUN_DIR/data"
log = { info = "RUN_DIR/prosody.log" }
interfaces = { "127.0.0.1" }
c2s_ports = { 5222 }
s2s_ports = { }
c2s_require_encryption = false
allow_unencrypted_plain_auth = true
authentication = "internal_plain"
modules_enabled = { "roster", "saslauth", "disco", "presence", "posix" }
VirtualHost "gmail.com"
