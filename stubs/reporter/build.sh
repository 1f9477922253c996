#!/usr/bin/env bash
# Builds the stand-in report runner (SpringReporter.java) with the machine's JDK into
# src/report/SpringReporter.jar: the program's working directory when it runs, and copied from there
# into the build output (the working directory of the tests).
set -euo pipefail
AQUI="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
DESTINO="$AQUI/../../src/report"
CLASES="$(mktemp -d)"
trap 'rm -rf "$CLASES"' EXIT
javac -d "$CLASES" "$AQUI/SpringReporter.java"
mkdir -p "$DESTINO"
jar --create --file "$DESTINO/SpringReporter.jar" --main-class SpringReporter -C "$CLASES" .
