# Loads bin/dump1.sql (the dump with its names already replaced) into the database named in
# conf/configRestoreDB.txt ("N:label:value" lines: 1 file, 2 host, 3 port, 4 old database,
# 5 database, 6 user, 7 password) with the mysql client. Run by the shell from the program folder.
cd "$(dirname "$0")"
val() { sed -n "s/^$1:[^:]*://p" conf/configRestoreDB.txt | tr -d '\r'; }
MYSQL_PWD="$(val 7)" mysql --host="$(val 2)" --port="$(val 3)" --user="$(val 6)" "$(val 5)" < bin/dump1.sql
