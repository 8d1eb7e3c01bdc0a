# Sourced by start.sh and tests/run.sh. Starts, where they are not running yet, what the program
# needs on this machine: MariaDB, an Xvfb screen on $DISPLAY (default :99) and the sign-in server
# stand-in on 127.0.0.1:$SERVER_PORT (default 8765); makes the sample databases when they are
# missing, with the local file in the current folder. Sets APP_ENV, the environment to run
# mono with: the screen, the backslash paths, the server as HTTP proxy, explorer.exe on PATH.
stubs=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
DISPLAY=${DISPLAY:-:99}
SERVER_PORT=${SERVER_PORT:-8765}
mariadb -e 'SELECT 1' >/dev/null 2>&1 || service mariadb start >/dev/null
pgrep -f "^Xvfb $DISPLAY " >/dev/null || { Xvfb "$DISPLAY" -screen 0 1280x1024x24 >/dev/null 2>&1 & sleep 2; }
(exec 3<>"/dev/tcp/127.0.0.1/$SERVER_PORT") 2>/dev/null || { python3 "$stubs/server/server.py" "$SERVER_PORT" >/dev/null 2>&1 & sleep 1; }
python3 "$stubs/setup.py" . --if-missing
APP_ENV=(DISPLAY="$DISPLAY" MONO_IOMAP=all http_proxy="http://127.0.0.1:$SERVER_PORT" PATH="$stubs/bin:$PATH")
