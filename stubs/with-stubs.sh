#!/bin/bash
# Runs a command with the stand-ins of the hosts this machine lacks: prosody for Google Talk's
# XMPP server, aiosmtpd for Gmail's SMTP server (smtp.gmail.com mapped to 127.0.0.1 for the
# command alone), and Xvfb where no DISPLAY is set. Runs as root; ends what it started.
# The run folder (maildir, logs) is STUBS_RUN, given to the command.
set -e
stubs=$(cd "$(dirname "$0")" && pwd)
export STUBS_RUN=$(mktemp -d /tmp/renmelor-run.XXXXXX)
pids=()
cleanup() { for p in "${pids[@]}"; do kill "$p" 2>/dev/null || true; done; }
trap cleanup EXIT

if [ -z "$DISPLAY" ]; then
    Xvfb -displayfd 3 -screen 0 1280x1024x24 -nolisten tcp 3>"$STUBS_RUN/display" >"$STUBS_RUN/xvfb.log" 2>&1 &
    pids+=($!)
    until [ -s "$STUBS_RUN/display" ]; do sleep 0.1; done
    export DISPLAY=:$(cat "$STUBS_RUN/display")
fi

mkdir -p "$STUBS_RUN/data"
sed "s|RUN_DIR|$STUBS_RUN|g" "$stubs/prosody.cfg.lua" >"$STUBS_RUN/prosody.cfg.lua"
while read -r user password; do
    [ -n "$user" ] && prosodyctl --config "$STUBS_RUN/prosody.cfg.lua" register "$user" gmail.com "$password" >>"$STUBS_RUN/prosody.out" 2>&1
done <"$stubs/accounts.txt"
prosody -F --config "$STUBS_RUN/prosody.cfg.lua" >"$STUBS_RUN/prosody.out" 2>&1 &
pids+=($!)

/usr/bin/python3 "$stubs/smtp_server.py" "$STUBS_RUN" "$stubs/accounts.txt" gmail.com >"$STUBS_RUN/smtp.log" 2>&1 &
pids+=($!)
for i in $(seq 100); do
    [ -f "$STUBS_RUN/smtp.ready" ] && (echo >/dev/tcp/127.0.0.1/5222) 2>/dev/null && break
    sleep 0.2
done
# Mono trusts the stand-in's certificate for this run only.
export XDG_CONFIG_HOME="$STUBS_RUN/config"
cert-sync --quiet --user "$STUBS_RUN/cert.pem" >/dev/null
{ cat /etc/hosts; echo "127.0.0.1 smtp.gmail.com"; } >"$STUBS_RUN/hosts"

export MONO_IOMAP=all
unshare -m sh -c 'mount --bind "$STUBS_RUN/hosts" /etc/hosts && exec "$@"' sh "$@"
