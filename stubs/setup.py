#!/usr/bin/env python3
"""Stand-in for the company's databases: makes both sides from stubs/schema.sql.

For each CS account in stubs/server/cs_accounts.txt: the MariaDB database j3_<ID> and its user
<ID> (empty password), holding only the schema. The local "mdb": a SQLite file at the literal
path the program names, in WORKDIR (default: the current folder), with the schema and
stubs/sample.sql. With --if-missing, nothing is made when both sides are already there.

    python3 stubs/setup.py [WORKDIR] [--if-missing]
"""
import os, sqlite3, subprocess, sys

HERE = os.path.dirname(os.path.abspath(__file__))
LOCAL_FILE = 'C:\\천년경영3\\DBS\\dbMain.mdb'   # one file name, backslashes included


def read(name):
    with open(os.path.join(HERE, name), encoding='utf-8') as f:
        return f.read()


def cs_ids():
    rows = [l.split('\t') for l in read('server/cs_accounts.txt').splitlines() if l and not l.startswith('#')]
    return [r[0] for r in rows]


def mariadb(sql, db=None):
    return subprocess.run(['mariadb', '-N'] + ([db] if db else []), input=sql, text=True,
                          check=True, capture_output=True).stdout


def main():
    args = [a for a in sys.argv[1:] if a != '--if-missing']
    local = os.path.join(args[0] if args else '.', LOCAL_FILE)
    ids = cs_ids()
    if '--if-missing' in sys.argv and os.path.exists(local):
        have = mariadb("SHOW DATABASES LIKE 'j3\\_%';").split()
        if all('j3_' + i in have for i in ids):
            return
    for i in ids:
        mariadb(f"DROP DATABASE IF EXISTS `j3_{i}`; CREATE DATABASE `j3_{i}`;"
                f"CREATE USER IF NOT EXISTS '{i}'@'%' IDENTIFIED BY '';"
                f"CREATE USER IF NOT EXISTS '{i}'@'localhost' IDENTIFIED BY '';"
                f"GRANT ALL ON `j3_{i}`.* TO '{i}'@'%'; GRANT ALL ON `j3_{i}`.* TO '{i}'@'localhost';")
        mariadb(read('schema.sql'), 'j3_' + i)
    if os.path.exists(local):
        os.remove(local)
    conn = sqlite3.connect(local)
    conn.executescript(read('schema.sql') + read('sample.sql'))
    conn.close()


main()
