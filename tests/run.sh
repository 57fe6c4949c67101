#!/bin/bash
# Starts the service with start.sh and checks both web methods over HTTP with curl.
cd "$(dirname "$0")/.."
./start.sh > /tmp/socialnews.log 2>&1 & started=$!
call() { curl -s -m 60 "http://127.0.0.1:8080/SocialNews.asmx/$1" --data-urlencode "$2" -w '%{http_code}' | tr -d '\n' | sed 's/> *</></g'; }
for i in $(seq 120); do [[ $(call getSocialNews page=1) == *200 ]] && break; sleep 1; done
passed=0 failed=0
check() { if [[ $(call "$2" "$3") == *"$4" ]]; then passed=$((passed+1)); else failed=$((failed+1)); echo "FAIL: $1"; fi; }
check 'list, page 1' getSocialNews page=1 'xmlns="http://tempuri.org/"><socialNews><title>城市公园今日开放</title><time>08:00</time><link>http://news.sina.cn/news/1.d.html?from=list&amp;id=1</link></socialNews><socialNews><title>Rain expected this weekend</title><time>09:30</time><link>http://news.sina.cn/news/2.d.html</link></socialNews></ArrayOfSocialNews>200'
check 'list, past the last page' getSocialNews page=3 'xmlns="http://tempuri.org/" />200'
check 'article' getSocialNewsDetail 'url=http://news.sina.cn/news/1.d.html?from=list&id=1' 'xmlns="http://tempuri.org/"><title>城市公园今日开放</title><pubdate>2026-12-01 08:00</pubdate><source>新华社</source><content>公园占地十公顷，免费开放。</content></socialNewsDetail>200'
check 'article the site does not have' getSocialNewsDetail url=http://news.sina.cn/none 500
check 'page that is not an article' getSocialNewsDetail 'url=http://news.sina.cn/?cpage=1' 'xmlns="http://tempuri.org/" />200'
check 'link off the news site' getSocialNewsDetail 'url=http://127.0.0.1:8081/?cpage=1' 500
kill $started; wait $started
echo "$passed passed, $failed failed"
[ $failed = 0 ]
