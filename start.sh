#!/usr/bin/env bash
# Starts RenreBex.Service on a clean machine: MariaDB and the database (db/setup.sh), the stand-ins
# that stubs/ holds (solr on 8983, P21 ERP on 8081, Mops on 8082), moto's server (5000), builds the
# host if needed, and runs it under Mono on http://127.0.0.1:8080 (AdminService.svc, UserService.svc).
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
logs=${TMPDIR:-/tmp}/renrebex
mkdir -p "$logs"
listening() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2> /dev/null; }
wait_port() { for i in $(seq 1 30); do listening "$1" && return 0; sleep 1; done; echo "port $1 did not open (see $logs)"; }

bash "$here/db/setup.sh"

if [ -f "$here/stubs/solr/solr.py" ] && ! listening 8983; then
  (python3 "$here/stubs/solr/solr.py" 8983 > "$logs/solr.log" 2>&1 &)
  wait_port 8983
fi
listening 587 || (/usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:587 > "$logs/smtp.log" 2>&1 &)

# moto's server (DynamoDB table Import_log, S3 bucket renrebex-reports) on 5000; it imports flask_cors: Debian's, on PYTHONPATH alone.
if python3 -c "import moto" 2> /dev/null && ! listening 5000; then
  mkdir -p "$logs/pylib" && ln -sfn /usr/lib/python3/dist-packages/flask_cors "$logs/pylib/flask_cors"
  (PYTHONPATH="$logs/pylib" python3 -m moto.server -H 127.0.0.1 -p 5000 > "$logs/moto.log" 2>&1 &)
  wait_port 5000
  curl -s -o /dev/null -H "X-Amz-Target: DynamoDB_20120810.CreateTable" -H "Content-Type: application/x-amz-json-1.0" \
    -H "Authorization: AWS4-HMAC-SHA256 Credential=local/20200101/us-east-1/dynamodb/aws4_request, SignedHeaders=host, Signature=0" \
    -d '{"TableName":"Import_log","BillingMode":"PAY_PER_REQUEST","KeySchema":[{"AttributeName":"ProcessID","KeyType":"HASH"},{"AttributeName":"UID","KeyType":"RANGE"}],"AttributeDefinitions":[{"AttributeName":"ProcessID","AttributeType":"S"},{"AttributeName":"UID","AttributeType":"S"}]}' http://127.0.0.1:5000/
  # The report module's bucket (output.configuration AWSBUCKET in db/seed.sql).
  curl -s -o /dev/null -X PUT http://127.0.0.1:5000/renrebex-reports
fi
for stub in P21:8081 Mops:8082; do
  name=${stub%%:*}; port=${stub##*:}
  if [ -f "$here/stubs/$name/$name.csproj" ] && ! listening "$port"; then
    dotnet build "$here/stubs/$name/$name.csproj" -nologo -v q -o "$here/stubs/$name/bin/run" > "$logs/$name.build.log" 2>&1 \
      || { echo "build of stubs/$name failed (see $logs/$name.build.log)"; exit 1; }
    (cd "$here/stubs/$name/bin/run" && MONO_IOMAP=all mono "$name.exe" "$port" > "$logs/$name.log" 2>&1 &)
    wait_port "$port"
  fi
done

host=$here/RenreBex.Service/host
dotnet build "$host/RenreBex.Service.Host.csproj" -nologo -v q > "$logs/host.build.log" 2>&1 \
  || { grep -E "error" "$logs/host.build.log" | sort -u | head -20; echo "build failed (see $logs/host.build.log)"; exit 1; }
cd "$host/bin/Debug/net48"
MONO_IOMAP=all exec mono RenreBex.Service.Host.exe "$@"
