-- Template of the clips file (AppConstants.DATA_FILE_NAME_CLIPS), copied on first start when no
-- older clips file is migrated.
-- Build: sqlite3 cydeniaClips.db < cydeniaClips.sql
-- subClips is read by position (SubClipsTableColumns); clips and tags are read by name.
CREATE TABLE clips (id INTEGER PRIMARY KEY AUTOINCREMENT, name TEXT, address TEXT, type INTEGER NOT NULL, note TEXT,
    excerpt BLOB, size INTEGER NOT NULL DEFAULT 0, addedOn INTEGER NOT NULL DEFAULT 0, updatedOn INTEGER NOT NULL DEFAULT 0,
    accessedOn INTEGER NOT NULL DEFAULT 0, pinned INTEGER NOT NULL DEFAULT 0, renamed BOOLEAN NOT NULL DEFAULT 0);
CREATE INDEX ix_clips_addedOn ON clips (addedOn);

CREATE TABLE subClips (id INTEGER PRIMARY KEY AUTOINCREMENT, clipId INTEGER NOT NULL, blobData BLOB,
    format INTEGER NOT NULL, formatName TEXT, pick BOOLEAN NOT NULL DEFAULT 0, blobSize INTEGER NOT NULL DEFAULT 0);
CREATE INDEX ix_subClips_clipId ON subClips (clipId);

-- The same statement as DataService.RecreateClipsFullSearchTable.
CREATE VIRTUAL TABLE clipsFullSearch USING fts5(clipId, textData, tokenize="unicode61");

CREATE TABLE tags (id INTEGER PRIMARY KEY AUTOINCREMENT, parentId INTEGER NOT NULL DEFAULT 0, name TEXT, keywords TEXT,
    category INTEGER NOT NULL, type INTEGER NOT NULL DEFAULT 0, color INTEGER NOT NULL DEFAULT 0,
    colorSet BOOLEAN NOT NULL DEFAULT 0, expanded BOOLEAN NOT NULL DEFAULT 0, hidden BOOLEAN NOT NULL DEFAULT 0,
    usageCount INTEGER NOT NULL DEFAULT 0, usedOn INTEGER NOT NULL DEFAULT 0, addedOn INTEGER NOT NULL DEFAULT 0,
    updatedOn INTEGER NOT NULL DEFAULT 0);

CREATE TABLE tagging (resourceId INTEGER NOT NULL, tagId INTEGER NOT NULL, category INTEGER NOT NULL,
    UNIQUE (resourceId, tagId, category));
CREATE INDEX ix_tagging_tagId ON tagging (tagId);
