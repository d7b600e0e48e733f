#!/usr/bin/env bash
# Starts or stops the servers that the tests use, on 127.0.0.1 only:
#   Dovecot: IMAP on port 10143 (plain and STARTTLS), IMAPS on 10993, server name localhost,
#            user tester, password secret; 3 messages in INBOX, 2 in Archive;
#   microsocks: SOCKS5 on port 11080, user proxyuser, password proxypass.
# Usage: bash tests/servers.sh start|stop
set -e
dir=/tmp/imapdownloader-servers

stop() {
	[ -f $dir/run/master.pid ] && kill "$(cat $dir/run/master.pid)" 2>/dev/null || true
	[ -f $dir/microsocks.pid ] && kill "$(cat $dir/microsocks.pid)" 2>/dev/null || true
	for i in $(seq 50); do
		ss -ltn | grep -qE ':(10143|10993|11080) ' || break
		sleep 0.1
	done
	rm -rf $dir
}

message() { # folder, number, size of the body in bytes
	printf 'From: sender@localhost\nTo: tester@localhost\nSubject: Test %s\nMessage-ID: <%s@localhost>\n\n' "$2" "$2" > "$1/new/$2"
	head -c "$3" /dev/zero | tr '\0' 'x' | fold -w 76 >> "$1/new/$2"
}

case "$1" in
start)
	stop
	mkdir -p $dir/run $dir/state $dir/mail/tester/{cur,new,tmp} $dir/mail/tester/.Archive/{cur,new,tmp}
	for i in 1 2 3; do message $dir/mail/tester $i 200000; done
	for i in 4 5; do message $dir/mail/tester/.Archive $i 1000; done
	echo 'tester:{PLAIN}secret' > $dir/users
	openssl req -x509 -newkey rsa:2048 -nodes -days 30 -subj "/CN=localhost" -addext "subjectAltName=DNS:localhost" \
		-keyout $dir/key.pem -out $dir/cert.pem 2>/dev/null
	# Trusted for Mono. The sync drops the previous run's certificate, and as both share a subject
	# hash it can drop the new one too: the second sync adds it back.
	cert-sync --quiet --user $dir/cert.pem
	cert-sync --quiet --user $dir/cert.pem
	cat > $dir/dovecot.conf <<CONF
base_dir = $dir/run
state_dir = $dir/state
log_path = $dir/dovecot.log
protocols = imap
listen = 127.0.0.1
ssl = yes
ssl_cert = <$dir/cert.pem
ssl_key = <$dir/key.pem
disable_plaintext_auth = no
auth_mechanisms = plain login
passdb {
  driver = passwd-file
  args = scheme=PLAIN username_format=%u $dir/users
}
userdb {
  driver = static
  args = uid=dovecot gid=dovecot home=$dir/mail/%u
}
mail_location = maildir:$dir/mail/%u
first_valid_uid = 100
service imap-login {
  inet_listener imap {
    port = 10143
  }
  inet_listener imaps {
    port = 10993
  }
}
CONF
	chown -R dovecot:dovecot $dir/mail
	chmod 755 $dir
	dovecot -c $dir/dovecot.conf
	microsocks -i 127.0.0.1 -p 11080 -u proxyuser -P proxypass > $dir/microsocks.log 2>&1 &
	echo $! > $dir/microsocks.pid
	;;
stop)
	stop
	;;
*)
	echo "usage: $0 start|stop" >&2
	exit 2
	;;
esac
