-- A backup history: one row per file kept, in the folder it came from. modified is the file's
-- last write time as yyyy-MM-dd HH:mm:ss, size its length in bytes.
CREATE TABLE files (
    folder TEXT NOT NULL,
    name TEXT NOT NULL,
    modified TEXT NOT NULL,
    size INTEGER NOT NULL
);
