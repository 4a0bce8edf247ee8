-- The client's data file (elog.mdb, an MS Access/Jet database on the vessel): the tables that ship with
-- it. The OleDb stand-in (stubs/OleDb) makes a new data file from this where none exists; it runs in
-- SQLite as it stands. The reference tables (Ref_...) are not here: the client's own Create... methods
-- make them when reference data loads. Id columns are Jet's IDENTITY(1,1) counters.

-- Gears set and not yet hauled (frmCatch): GetSequenceNo is the catch that hauled them.
CREATE TABLE SatteRedskaber (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [SequenceNo] INT NOT NULL DEFAULT 0,
    [GetSequenceNo] INT NULL,
    [Beskrivelse] NVARCHAR(100) NULL,
    [FAOKode] NVARCHAR(10) NULL,
    [Parameter1] NVARCHAR(64) NULL,
    [Parameter2] NVARCHAR(64) NULL,
    [Parameter3] NVARCHAR(64) NULL,
    [Value1] NVARCHAR(20) NULL,
    [Value2] NVARCHAR(20) NULL,
    [Value3] NVARCHAR(20) NULL,
    [Antal] INT NOT NULL DEFAULT 0,
    [DatoTid] DATETIME NULL,
    [Breddegrad] DECIMAL(18,4) NULL,
    [Længdegrad] DECIMAL(18,4) NULL,
    [LogbldNr] NVARCHAR(10) NULL,
    [Brugt] NVARCHAR(1) NULL
);

-- The skipper's own gears with their parameters.
CREATE TABLE MineRedskaber (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Beskrivelse] NVARCHAR(100) NULL,
    [FAOKode] NVARCHAR(10) NULL,
    [Parameter1] NVARCHAR(64) NULL,
    [Parameter2] NVARCHAR(64) NULL,
    [Parameter3] NVARCHAR(64) NULL,
    [Value1] NVARCHAR(20) NULL,
    [Value2] NVARCHAR(20) NULL,
    [Value3] NVARCHAR(20) NULL
);

-- The vessel (one row).
CREATE TABLE Fartøj (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [FtjID] NVARCHAR(20) NULL,
    [Nation] NVARCHAR(3) NULL,
    [Navn] NVARCHAR(60) NULL,
    [IRCS] NVARCHAR(10) NULL,
    [EUIdent] NVARCHAR(20) NULL,
    [Telefon] NVARCHAR(30) NULL,
    [Email] NVARCHAR(100) NULL,
    [FK_Fartøjsfører] INT NULL
);

-- Vessel masters.
CREATE TABLE FartøjsFører (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Navn] NVARCHAR(60) NULL,
    [Gade] NVARCHAR(60) NULL,
    [HusNr] NVARCHAR(10) NULL,
    [Postnr] NVARCHAR(10) NULL,
    [ByNavn] NVARCHAR(60) NULL,
    [LandeKode] NVARCHAR(3) NULL
);

-- Partner vessels (pair fishing).
CREATE TABLE MakkerFartøj (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [FtjID] NVARCHAR(20) NULL,
    [Nation] NVARCHAR(3) NULL,
    [Navn] NVARCHAR(60) NULL,
    [IRCS] NVARCHAR(10) NULL,
    [EUIdent] NVARCHAR(20) NULL
);

-- Settings (one row).
CREATE TABLE Options (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [TextSelection] BIT NOT NULL DEFAULT 0,
    [SelectPositionFromDateTime] BIT NOT NULL DEFAULT 0,
    [AdjustDateTimeFromPosition] BIT NOT NULL DEFAULT 0,
    [RemSendLogbookNo] BIT NOT NULL DEFAULT 0,
    [RemIPAddress] NVARCHAR(255) NULL,
    [RemPort] NVARCHAR(10) NULL
);

-- The last port of arrival (one row).
CREATE TABLE Sidste (
    [SidsteAnkomstHavn] NVARCHAR(60) NULL
);

-- Finished logbooks, the whole logbook XML each.
CREATE TABLE AfsluttedeLogbøger (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [DatoTid] DATETIME NULL,
    [LogBldNr] NVARCHAR(10) NULL,
    [XML] TEXT NULL,
    [LerkSkalLaves] BIT NOT NULL DEFAULT 0,
    [LerkErLavet] BIT NOT NULL DEFAULT 0
);

CREATE TABLE Ref_Box (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Kode] NVARCHAR(50) NULL,
    [Tekst] NVARCHAR(255) NULL
);

-- The tables whose Create... method nothing calls (Model: CreateMessage, CreateOnBoardCatch,
-- CreatePositionTable, CreateRefDataCatalogIfPossible), as those methods make them.
-- Messages from land.
CREATE TABLE Besked (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [DatoTid] DATETIME NOT NULL,
    [Afsender] NVARCHAR(20) NOT NULL,
    [Modtager] NVARCHAR(20) NOT NULL,
    [Besked] NVARCHAR(255) NOT NULL,
    [Læst] BIT NOT NULL,
    [MessageID] BIGINT NOT NULL
);

-- Catch on board. Ices may be empty: the client's INSERT leaves it out; Kg keeps its decimals.
CREATE TABLE OmbordVærendeFangst (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [SequenceNo] INT NOT NULL,
    [LogBldNr] NVARCHAR(10) NOT NULL,
    [FAOKode] NVARCHAR(13) NOT NULL,
    [Farvand] NVARCHAR(5) NOT NULL,
    [EEZ] NVARCHAR(3) NOT NULL,
    [Ices] NVARCHAR(4) NOT NULL DEFAULT '',
    [Kg] DECIMAL(18,4) NOT NULL,
    [Antal] INT NOT NULL,
    [BMS] BIT DEFAULT 0 NOT NULL,
    [ActionType] NVARCHAR(12) NOT NULL,
    [OpbevaringsEnhed] NVARCHAR(20) NOT NULL
);

-- GPS positions.
CREATE TABLE Vms (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [PosDateTime] DATETIME NULL,
    [Latitude] DECIMAL(18,4) NULL,
    [Longitude] DECIMAL(18,4) NULL,
    [Signal] NVARCHAR(1) NOT NULL DEFAULT '',
    [Speed] NVARCHAR(8) NOT NULL DEFAULT '',
    [Course] NVARCHAR(8) NOT NULL DEFAULT ''
);

-- Versions of the reference tables loaded.
CREATE TABLE RefDataCatalog (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [TableID] NVARCHAR(20) NOT NULL,
    [Version] INT NOT NULL,
    [LoadDateTime] DATETIME NULL
);
