#!/usr/bin/env bash
# Builds the server side, then starts, stops or tests it (as root: the web host takes ports 80 and 443).
#   bash run.sh start   the SQL Server stand-in on port 1433, then the web service (stubs/iis)
#   bash run.sh stop
#   bash run.sh test    the web service, then the tests, which host the SQL Server stand-in themselves
set -eu
cd "$(dirname "$0")"
packages=${NUGET_PACKAGES:-$HOME/.nuget/packages}

stop_database() {
    if [ -f .run/sqlserver.pid ]; then kill "$(cat .run/sqlserver.pid)" 2>/dev/null || true; fi
    rm -f .run/sqlserver.pid
}

case "${1:-}" in
    start)
        dotnet build Ag3Demo.slnx -nologo -v quiet
        stop_database
        mkdir -p .run
        mono stubs/SqlServerStandIn/bin/Debug/net48/SqlServerStandIn.exe > .run/sqlserver.log 2>&1 &
        echo $! > .run/sqlserver.pid
        stubs/iis/web-host.sh start
        echo "The service answers at http://localhost/Ag3DemoWebServer/Ag3DemoWCFService.svc"
        echo "                   and https://localhost/Ag3DemoWebServer/Ag3DemoWCFService.svc"
        echo "The client's page is http://localhost/Ag3DemoWebServer/Default.html"
        ;;
    stop)
        stubs/iis/web-host.sh stop
        stop_database
        ;;
    test)
        dotnet build Ag3Demo.slnx -nologo -v quiet
        stop_database
        stubs/iis/web-host.sh start
        status=0
        mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/Debug/net48/Ag3Demo.Tests.dll || status=$?
        stubs/iis/web-host.sh stop
        exit $status
        ;;
    *)
        echo "usage: bash run.sh start|stop|test" >&2
        exit 2
        ;;
esac
