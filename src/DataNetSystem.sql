-- Schema of a Data Net System project file (*.dnsdb). The template DataNetSystem.dnsdb that
-- ships next to the program is built from this file; user_version is the file version that
-- DNSDatabase.Verify_Version expects.
PRAGMA user_version = 1;

CREATE TABLE Project (
   Project_ID     INTEGER PRIMARY KEY,
   Project_Name   TEXT NOT NULL DEFAULT ''
);

CREATE TABLE Locations (
   Location_ID    INTEGER PRIMARY KEY,
   Location       TEXT NOT NULL UNIQUE COLLATE NOCASE,
   XPos           INTEGER NOT NULL DEFAULT 0,
   YPos           INTEGER NOT NULL DEFAULT 0,
   IsManager      INTEGER NOT NULL DEFAULT 0,
   IsInput        INTEGER NOT NULL DEFAULT 0,
   IsOutput       INTEGER NOT NULL DEFAULT 0,
   IsLongRange    INTEGER NOT NULL DEFAULT 0,
   IsLowPowered   INTEGER NOT NULL DEFAULT 0,
   IsNode         INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE DNMMap (
   DNMMap_ID      INTEGER PRIMARY KEY,
   Location_ID    INTEGER NOT NULL,
   ModelNumber    INTEGER NOT NULL,
   Unit           INTEGER NOT NULL DEFAULT 1,
   Device_Address INTEGER NOT NULL DEFAULT 0
);

-- An input is a value measured at Location_ID; Data_ID names the value in every link.
CREATE TABLE Inputs (
   Input_ID       INTEGER PRIMARY KEY,
   Location_ID    INTEGER NOT NULL,
   DNMMap_ID      INTEGER NOT NULL DEFAULT 0,
   Data_ID        INTEGER NOT NULL DEFAULT 0,
   Data_Name      TEXT NOT NULL DEFAULT '',
   Data_Type      TEXT NOT NULL DEFAULT 'D',
   Terminal       INTEGER NOT NULL DEFAULT 0
);

-- An output shows or drives at Location_ID the value Data_ID measured at Origin_ID.
CREATE TABLE Outputs (
   Output_ID      INTEGER PRIMARY KEY,
   Location_ID    INTEGER NOT NULL,
   DNMMap_ID      INTEGER NOT NULL DEFAULT 0,
   Origin_ID      INTEGER NOT NULL,
   Data_ID        INTEGER NOT NULL,
   Data_Name      TEXT NOT NULL DEFAULT '',
   Data_Type      TEXT NOT NULL DEFAULT 'D',
   Terminal       INTEGER NOT NULL DEFAULT 0,
   Origin         TEXT NOT NULL DEFAULT ''
);

CREATE TABLE Network_Addresses (
   Network_Address INTEGER NOT NULL DEFAULT 0,
   Short_Address   INTEGER NOT NULL DEFAULT 0,
   Channel         INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE Deploy (
   Deploy_ID      INTEGER PRIMARY KEY,
   Project_ID     INTEGER NOT NULL,
   DeployDate     TEXT,
   OrderDate      TEXT
);

CREATE TABLE Images (
   Image_ID       INTEGER PRIMARY KEY,
   Image_Name     TEXT NOT NULL DEFAULT '',
   File_Name      TEXT NOT NULL DEFAULT '',
   Is_Metafile    INTEGER NOT NULL DEFAULT 0,
   Is_Hidden      INTEGER NOT NULL DEFAULT 0,
   Is_Library     INTEGER NOT NULL DEFAULT 0,
   Width          INTEGER NOT NULL DEFAULT 0,
   Height         INTEGER NOT NULL DEFAULT 0,
   Image_Data     BLOB
);

-- Lines, rectangles, ellipses and placed images of the site plan, in feet.
CREATE TABLE Drawings (
   Drawing_ID     INTEGER PRIMARY KEY,
   Draw_Type      INTEGER NOT NULL,
   X1             INTEGER NOT NULL DEFAULT 0,
   Y1             INTEGER NOT NULL DEFAULT 0,
   X2             INTEGER NOT NULL DEFAULT 0,
   Y2             INTEGER NOT NULL DEFAULT 0,
   Color          INTEGER NOT NULL DEFAULT 0,
   Image_ID       INTEGER NOT NULL DEFAULT 0
);
