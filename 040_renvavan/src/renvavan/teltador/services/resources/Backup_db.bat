# Dumps the tables listed in conf/configBackupDB.txt ("N:label:value" lines: 1 host, 2 port,
# 3 database, 4 stamp, 5 user, 6 password, 7 tables and options, space separated; none: all
# tables) to Backup/<database>_<stamp>.sql with mysqldump. Run by the shell from the program folder.
cd "$(dirname "$0")"
val() { sed -n "s/^$1:[^:]*://p" conf/configBackupDB.txt | tr -d '\r'; }
DB="$(val 3)"
OUT="Backup/${DB}_$(val 4).sql"
mkdir -p Backup
if ! MYSQL_PWD="$(val 6)" mysqldump --host="$(val 1)" --port="$(val 2)" --user="$(val 5)" "$DB" $(val 7) > "$OUT"; then
    rm -f "$OUT"
    exit 1
fi
