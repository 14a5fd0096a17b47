#!/usr/bin/env bash
# End-to-end test: the installer run against the SQL Server stand-in.
cd "$(dirname "$0")"
S=$PWD/src T=$(mktemp -d) p=0
setsid dotnet run stubs/SqlServer.cs > $T/sql &
trap "kill -- -$!" EXIT
for i in {1..120}; do (echo > /dev/tcp/127.0.0.1/1433) 2> /dev/null && break; sleep 1; done
mkdir $T/a $T/b
printf 'SELECT 1\n go \nGO\nSELECT 2\n' > $T/a/CrearTablasEvritra.sql
(cd $T/a && dotnet run --project $S) && [ "$(<$T/sql)" = "$(grep -vix " *go *" $T/a/*)" ] && ((++p)) || echo "FAIL: install"
(cd $T/b && dotnet run --project $S 2> $T/err) && grep -q "Error al crear las tablas para el proceso Evritra" $T/err && ((++p)) || echo "FAIL: error path"
echo "$p passed, $((2 - p)) failed"
[ $p = 2 ]
