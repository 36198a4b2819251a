#!/bin/sh
# Creates a test CA and a signing certificate issued by it, and puts them where Mono looks:
#  - the CA as trusted root for Mono's certificate checks: <config>/.mono/new-certs/Trust/<hash>.0 (PEM)
#    (also added with certmgr to <config>/.mono/certs/Trust);
#  - the signing certificate with its private key in the user's personal store (certmgr -importKey + -add),
#    plus the link MY -> My, because the client opens the default store, which Mono names "MY";
#  - a self-signed certificate with a private key that no root trusts (shown as invalid), and the CA
#    certificate without a key, both in My.
# Usage: make-test-cert.sh [workdir]   (the store is that of $XDG_CONFIG_HOME, else $HOME/.config)
set -e
dir=${1:-$(mktemp -d)}
cfg=${XDG_CONFIG_HOME:-$HOME/.config}
mkdir -p "$dir" && cd "$dir"
cat > ext.cnf <<'CNF'
[req]
distinguished_name=dn
[dn]
[ca]
basicConstraints=critical,CA:TRUE
keyUsage=critical,keyCertSign,cRLSign
subjectKeyIdentifier=hash
[leaf]
basicConstraints=CA:FALSE
keyUsage=critical,digitalSignature,nonRepudiation
authorityKeyIdentifier=keyid
subjectKeyIdentifier=hash
CNF
# Mono's store drops a private key when one of its numbers has a leading zero byte: make keys until none has.
newkey() {
  until openssl genrsa -out "$1" 2048 2>/dev/null && openssl rsa -in "$1" -text -noout | awk '
    /^(privateExponent|prime|exponent|coefficient)/ { n = $1; next } /^[a-zA-Z]/ { n = ""; next }
    n { c[n] += gsub(/[0-9a-f][0-9a-f]/, "") }
    END { for (k in c) if (c[k] < (k == "privateExponent:" ? 256 : 128)) exit 1 }'; do :; done
}
for n in ca signer untrusted; do newkey $n.key; done
openssl req -x509 -key ca.key -out ca.crt -days 3650 -subj "/CN=PelviRio Test CA" -config ext.cnf -extensions ca -sha256 2>/dev/null
openssl req -new -key signer.key -out signer.csr -subj "/CN=Test Signer/O=Test Org" -config ext.cnf 2>/dev/null
openssl x509 -req -in signer.csr -CA ca.crt -CAkey ca.key -CAcreateserial -out signer.crt -days 825 -sha256 -extfile ext.cnf -extensions leaf 2>/dev/null
openssl req -x509 -key untrusted.key -out untrusted.crt -days 825 -subj "/CN=Untrusted Signer" -config ext.cnf -extensions leaf -sha256 2>/dev/null
for n in signer untrusted; do
  # Mono reads only PKCS#12 files with these (older) algorithms.
  openssl pkcs12 -export -in $n.crt -inkey $n.key -out $n.pfx -passout pass:test -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1
  certmgr -importKey -c -p test My $n.pfx >/dev/null
  certmgr -add -c My $n.crt >/dev/null
done
certmgr -add -c My ca.crt >/dev/null
certmgr -add -c Trust ca.crt >/dev/null
mkdir -p "$cfg/.mono/new-certs/Trust"
cp ca.crt "$cfg/.mono/new-certs/Trust/$(openssl x509 -hash -noout -in ca.crt).0"
[ -e "$cfg/.mono/certs/MY" ] || ln -s My "$cfg/.mono/certs/MY"
openssl x509 -noout -fingerprint -sha1 -in signer.crt | sed 's/.*=//; s/://g'
