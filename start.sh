#!/bin/bash
cd "$(dirname "$0")"
dotnet build src || exit 1
python3 stubs/sqlserver.py &
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 &
exec nginx -p "$PWD/" -c nginx.conf -g 'daemon off;'
