-- Schema of the TV's satellite database "sat". The build makes the empty template database from this file.
-- Bool columns are declared BOOLEAN so that System.Data.SQLite reads them as bool.
CREATE TABLE SAT (
  satId INTEGER PRIMARY KEY,
  satName TEXT,
  satDir INTEGER,
  satPos INTEGER,
  recState INTEGER
);
CREATE TABLE SAT_TP (
  tpId INTEGER PRIMARY KEY,
  satId INTEGER NOT NULL REFERENCES SAT (satId),
  tpFreq INTEGER NOT NULL,
  tpPol INTEGER NOT NULL,
  tpFec INTEGER,
  tpSr INTEGER,
  usrTp BOOLEAN,
  recState INTEGER
);
CREATE TABLE SAT_HS (
  shsId INTEGER PRIMARY KEY,
  hsPkgId INTEGER NOT NULL,
  satId INTEGER REFERENCES SAT (satId),
  recState INTEGER
);
CREATE TABLE SAT_HT (
  shtId INTEGER PRIMARY KEY,
  htPkgId INTEGER NOT NULL,
  tpId INTEGER REFERENCES SAT_TP (tpId),
  tpPrior INTEGER,
  recState INTEGER
);
