-- Schema of the TV's channel database "hotel" (tvs-chms.zip). The build makes the empty template database from this file.
-- Bool columns are declared BOOLEAN so that System.Data.SQLite reads them as bool.
CREATE TABLE CHNL (
  chId INTEGER PRIMARY KEY,
  chType INTEGER NOT NULL,
  chNum INTEGER NOT NULL,
  srvProfile INTEGER NOT NULL,
  freq INTEGER,
  band INTEGER,
  mod INTEGER,
  sr INTEGER,
  pol INTEGER,
  lna BOOLEAN,
  dig BOOLEAN,
  groupId INTEGER,
  tuneTime INTEGER,
  tmccPresData TEXT,
  recState INTEGER
);
CREATE TABLE DEF_AUTH (
  defAuthId INTEGER PRIMARY KEY,
  defAuth TEXT,
  recState INTEGER
);
CREATE TABLE PROV (
  provId INTEGER PRIMARY KEY,
  provName TEXT,
  recState INTEGER
);
CREATE TABLE SGNL (
  chId INTEGER PRIMARY KEY REFERENCES CHNL (chId),
  sigStr INTEGER,
  sigQa INTEGER,
  bitErr INTEGER,
  firstSgnlLossTime INTEGER,
  recState INTEGER
);
CREATE TABLE SRV (
  srvId INTEGER PRIMARY KEY,
  chId INTEGER NOT NULL REFERENCES CHNL (chId),
  major INTEGER,
  minor INTEGER,
  progNum INTEGER,
  srvName TEXT,
  srvType INTEGER,
  tsid INTEGER,
  vidEncType INTEGER,
  vidPid INTEGER,
  pcr INTEGER,
  lockMode BOOLEAN,
  mem BOOLEAN,
  memBySI BOOLEAN,
  elim BOOLEAN,
  hideGuide BOOLEAN,
  hidden BOOLEAN,
  srv3d BOOLEAN,
  scrambled BOOLEAN,
  scrmInPMT BOOLEAN,
  numSel BOOLEAN,
  plpId INTEGER,
  cacheId INTEGER,
  resInfoType INTEGER,
  resInfoWidth INTEGER,
  resInfoHeight INTEGER,
  resInfoFrNum INTEGER,
  resInfoFrDenom BOOLEAN,
  htlProgType INTEGER,
  modifiedByUser BOOLEAN,
  caDevId TEXT,
  caSrvType INTEGER,
  caDevType INTEGER,
  ipg BOOLEAN,
  srcType INTEGER,
  isAtscUHD INTEGER,
  defSrv BOOLEAN,
  sync BOOLEAN,
  recState INTEGER
);
CREATE TABLE SRV_ANL (
  srvId INTEGER PRIMARY KEY REFERENCES SRV (srvId),
  mftType INTEGER,
  mftFreq INTEGER,
  autoColor INTEGER,
  colorSys INTEGER,
  soundSys INTEGER,
  crossTalkNR BOOLEAN,
  recState INTEGER
);
CREATE TABLE SRV_ATSC (
  srvId INTEGER PRIMARY KEY REFERENCES SRV (srvId),
  srcId INTEGER,
  subVidPid INTEGER,
  subVidEncType INTEGER,
  metaDataFormat INTEGER,
  streamCnt INTEGER,
  recState INTEGER
);
CREATE TABLE SRV_BANK (
  srvBankId INTEGER PRIMARY KEY,
  srvId INTEGER NOT NULL REFERENCES SRV (srvId),
  bankId INTEGER NOT NULL,
  recState INTEGER
);
CREATE TABLE SRV_CNTRY (
  srvCntryId INTEGER PRIMARY KEY,
  srvId INTEGER NOT NULL REFERENCES SRV (srvId),
  cntryId INTEGER NOT NULL,
  recState INTEGER
);
CREATE TABLE SRV_DVB (
  srvId INTEGER PRIMARY KEY REFERENCES SRV (srvId),
  nid INTEGER,
  onid INTEGER,
  lcn INTEGER,
  hdLcn INTEGER,
  hdSim BOOLEAN,
  srvStat INTEGER,
  provId INTEGER REFERENCES PROV (provId),
  defAuthId INTEGER REFERENCES DEF_AUTH (defAuthId),
  runSt INTEGER,
  eitPf INTEGER,
  guid TEXT,
  mltLngSrvNameLang INTEGER,
  mltLngSrvName TEXT,
  shrtSrvName TEXT,
  dataStream BOOLEAN,
  updByPsi BOOLEAN,
  recState INTEGER,
  carouselId INTEGER
);
CREATE TABLE SRV_DVB_EXT (
  srvId INTEGER PRIMARY KEY REFERENCES SRV (srvId),
  hp INTEGER,
  rctPid INTEGER,
  lockStart INTEGER,
  lockEnd INTEGER,
  tgtRegions TEXT,
  recState INTEGER
);
CREATE TABLE SRV_FAV (
  sfavId INTEGER PRIMARY KEY,
  srvId INTEGER NOT NULL REFERENCES SRV (srvId),
  fav INTEGER NOT NULL,
  pos INTEGER NOT NULL,
  recState INTEGER
);
CREATE TABLE SRV_HOTEL_GENRE (
  srvHtGnrId INTEGER PRIMARY KEY,
  srvId INTEGER NOT NULL REFERENCES SRV (srvId),
  htGnrId INTEGER NOT NULL,
  recState INTEGER
);
CREATE TABLE SRV_HOTEL_IPTV (
  srvId INTEGER PRIMARY KEY REFERENCES SRV (srvId),
  htlIp TEXT,
  htlPort TEXT,
  recState INTEGER
);
CREATE TABLE SRV_ISDB (
  srvId INTEGER PRIMARY KEY REFERENCES SRV (srvId),
  logoId INTEGER,
  logoVer INTEGER,
  recState INTEGER
);
