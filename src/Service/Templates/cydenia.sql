-- Template of the data file (AppConstants.DATA_FILE_NAME), copied on first start.
-- Build: sqlite3 cydenia.db < cydenia.sql
-- Column order matters where the code reads by position: settings (SettingsTableColumns) and
-- filesFolders (FilesFoldersTableColumns); tabs and tags are read by name.
CREATE TABLE settings (key TEXT NOT NULL UNIQUE, value TEXT, objectid INTEGER, modifiedon INTEGER NOT NULL DEFAULT 0);

CREATE TABLE tabs (id INTEGER PRIMARY KEY AUTOINCREMENT, name TEXT, type INTEGER NOT NULL, category INTEGER NOT NULL,
    keywords TEXT, addressType INTEGER NOT NULL DEFAULT -1, address TEXT, pinned BOOLEAN NOT NULL DEFAULT 0,
    sortBy INTEGER NOT NULL DEFAULT 0, sortOrder INTEGER NOT NULL DEFAULT 0, position INTEGER NOT NULL DEFAULT 0,
    color INTEGER NOT NULL DEFAULT 0, colorSet BOOLEAN NOT NULL DEFAULT 0, previewPaneJson TEXT,
    usedOn INTEGER NOT NULL DEFAULT 0, addedOn INTEGER NOT NULL DEFAULT 0, updatedOn INTEGER NOT NULL DEFAULT 0);

-- Folder addresses without a trailing '\'; a root is stored as "C:".
CREATE TABLE containingFolders (id INTEGER PRIMARY KEY AUTOINCREMENT, address TEXT NOT NULL COLLATE NOCASE);
CREATE INDEX ix_containingFolders_address ON containingFolders (address);

-- folderId 0 stands for a root.
CREATE TABLE filesFolders (id INTEGER PRIMARY KEY AUTOINCREMENT, folderId INTEGER NOT NULL DEFAULT 0,
    name TEXT NOT NULL COLLATE NOCASE, folder BOOLEAN NOT NULL DEFAULT 0, recent BOOLEAN NOT NULL DEFAULT 0,
    source INTEGER NOT NULL DEFAULT -1, note TEXT, usageCount INTEGER NOT NULL DEFAULT 0, hidden BOOLEAN NOT NULL DEFAULT 0,
    protected BOOLEAN NOT NULL DEFAULT 0, system BOOLEAN NOT NULL DEFAULT 0, addedOn INTEGER NOT NULL DEFAULT 0,
    updatedOn INTEGER NOT NULL DEFAULT 0, accessedOn INTEGER NOT NULL DEFAULT 0, size INTEGER,
    modifiedOn INTEGER NOT NULL DEFAULT 0, pinned BOOLEAN NOT NULL DEFAULT 0);
CREATE INDEX ix_filesFolders_folderId_name ON filesFolders (folderId, name);
CREATE INDEX ix_filesFolders_recent ON filesFolders (folder, recent, accessedOn);
CREATE INDEX ix_filesFolders_pinned ON filesFolders (folder, pinned);

-- name holds the split file name (FilesRepository.SplitFileName).
CREATE VIRTUAL TABLE filesFoldersFullSearch USING fts5(fileFolderId UNINDEXED, folderId UNINDEXED, name,
    folder UNINDEXED, recent UNINDEXED, note, tokenize="unicode61");

CREATE TABLE tags (id INTEGER PRIMARY KEY AUTOINCREMENT, parentId INTEGER NOT NULL DEFAULT 0, name TEXT, keywords TEXT,
    category INTEGER NOT NULL, type INTEGER NOT NULL DEFAULT 0, color INTEGER NOT NULL DEFAULT 0,
    colorSet BOOLEAN NOT NULL DEFAULT 0, expanded BOOLEAN NOT NULL DEFAULT 0, hidden BOOLEAN NOT NULL DEFAULT 0,
    usageCount INTEGER NOT NULL DEFAULT 0, usedOn INTEGER NOT NULL DEFAULT 0, addedOn INTEGER NOT NULL DEFAULT 0,
    updatedOn INTEGER NOT NULL DEFAULT 0);

CREATE TABLE tagging (resourceId INTEGER NOT NULL, tagId INTEGER NOT NULL, category INTEGER NOT NULL,
    UNIQUE (resourceId, tagId, category));
CREATE INDEX ix_tagging_tagId ON tagging (tagId);
