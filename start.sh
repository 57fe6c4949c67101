#!/bin/bash
# Builds SocialNews and serves it at http://127.0.0.1:8080/SocialNews.asmx until stopped.
cd "$(dirname "$0")"
dotnet build src/SocialNews || exit 1
python3 stubs/news_site.py & pids=$!
http_proxy=http://127.0.0.1:8081 fastcgi-mono-server4 /applications=/:"$PWD/src/SocialNews" /socket=tcp:127.0.0.1:9000 & pids="$pids $!"
nginx -c "$PWD/nginx.conf" -g 'daemon off;' & pids="$pids $!"
trap 'kill $pids' EXIT
wait -n
