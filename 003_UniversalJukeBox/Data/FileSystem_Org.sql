-- The empty jukebox database (Data\FileSystem_Org.dat), for the SQLite stand-in of the Jet
-- OLE DB provider (stubs/OleDb). Make it with:  sqlite3 FileSystem_Org.dat < FileSystem_Org.sql
-- Column types as the stand-in gives them back: INTEGER -> Int32, YESNO -> bool,
-- DATETIME -> DateTime, DOUBLE -> double, CURRENCY -> decimal, VARCHAR/MEMO -> string.
-- Text compares and sorts without regard to case, as in Jet.

CREATE TABLE TAB_FOLDERS (
    ID              INTEGER PRIMARY KEY,
    FolderPath      VARCHAR(255) COLLATE NOCASE,
    FolderSize      CURRENCY,
    NumberOfFiles   INTEGER,
    FolderName      VARCHAR(255) COLLATE NOCASE);

CREATE TABLE TAB_FILES (
    FolderID              INTEGER,
    FileName              VARCHAR(255) COLLATE NOCASE,
    attArtist             VARCHAR(255) COLLATE NOCASE,
    attAuthor             VARCHAR(255) COLLATE NOCASE,
    attTitle              VARCHAR(255) COLLATE NOCASE,
    attDescription        MEMO COLLATE NOCASE,
    attYear               INTEGER,
    attGenre              VARCHAR(255) COLLATE NOCASE,
    attAbout              MEMO COLLATE NOCASE,
    attWidth              INTEGER,
    attHeight             INTEGER,
    attIsVideo            YESNO,
    attIsStreaming        YESNO,
    attDataSize           INTEGER,
    attDuration           DOUBLE,
    attIsLocal            YESNO,
    attFileType           VARCHAR(50) COLLATE NOCASE,
    attMode               VARCHAR(50) COLLATE NOCASE,
    attBitRate            VARCHAR(50) COLLATE NOCASE,
    attFrequency          VARCHAR(50) COLLATE NOCASE,
    attFormattedDuration  VARCHAR(50) COLLATE NOCASE,
    attLayer              VARCHAR(50) COLLATE NOCASE,
    attAlbum              VARCHAR(255) COLLATE NOCASE,
    attTrackNumber        INTEGER DEFAULT 1,
    dateModified          DATETIME);

CREATE INDEX IDX_FILES_FOLDER ON TAB_FILES (FolderID, FileName);

CREATE TABLE TAB_PLAYLISTS (
    ID              INTEGER PRIMARY KEY,
    PlaylistName    VARCHAR(255) COLLATE NOCASE);

CREATE TABLE TAB_PLAYLIST_DATA (
    ID              INTEGER PRIMARY KEY,
    refID           INTEGER,
    refFolderPath   VARCHAR(255) COLLATE NOCASE,
    refFileID       VARCHAR(255) COLLATE NOCASE,
    SortID          INTEGER);

CREATE TABLE TAB_SETTINGS (
    PropertyName    VARCHAR(50) CONSTRAINT PKey PRIMARY KEY,
    PropertyValue   VARCHAR(50));

-- One row per playlist entry that still has its file: the entry's ID, playlist and place, the
-- folder path and the file's row.
CREATE VIEW QUY_PLAYLIST_DATA AS
    SELECT TAB_PLAYLIST_DATA.ID, TAB_PLAYLIST_DATA.refID, TAB_PLAYLIST_DATA.SortID,
           TAB_FOLDERS.FolderPath, TAB_FILES.*
    FROM TAB_PLAYLIST_DATA
    INNER JOIN TAB_FOLDERS ON TAB_FOLDERS.FolderPath = TAB_PLAYLIST_DATA.refFolderPath
    INNER JOIN TAB_FILES ON TAB_FILES.FolderID = TAB_FOLDERS.ID
                        AND TAB_FILES.FileName = TAB_PLAYLIST_DATA.refFileID;

INSERT INTO TAB_SETTINGS (PropertyName, PropertyValue) VALUES ('Version', '2');
INSERT INTO TAB_PLAYLISTS (ID, PlaylistName) VALUES (1, 'Default');
INSERT INTO TAB_PLAYLISTS (ID, PlaylistName) VALUES (2, 'Party Mode');
