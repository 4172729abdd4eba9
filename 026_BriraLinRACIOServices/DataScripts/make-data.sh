#!/bin/sh
# Rebuilds the small SQLite databases that ship with BriraLin.RAC.IOServices from the scripts beside this file.
set -e
cd "$(dirname "$0")/.."
make() { rm -f "$2"; { echo "PRAGMA page_size = 512;"; cat "DataScripts/$1"; } | sqlite3 "$2"; }
make BIMCConfig.sql Data/BIMCConfig.db
make ModelMapping.sql Data/ModelMapping/ModelMapping.db
make MethodOfWork.sql Rules/Method/MethodOfWork_GB50500-2013.db
