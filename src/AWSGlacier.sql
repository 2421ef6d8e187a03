-- Schema of the local database. The build runs this through sqlite3 to make
-- AWSGlacier-IXVIRO.sdf.

CREATE TABLE config (
    aws_accesskey TEXT,
    aws_secretkey TEXT,
    sns_alerts TEXT,
    email TEXT
);

CREATE TABLE errors (
    class_method TEXT,
    description TEXT,
    date_created DATETIME DEFAULT (strftime('%Y-%m-%d %H:%M:%f','now','localtime'))
);

CREATE TABLE uploads (
    job_id INTEGER PRIMARY KEY AUTOINCREMENT,
    file_name TEXT,
    response TEXT,
    vault TEXT,
    description TEXT,
    size INTEGER,
    region TEXT,
    original_path TEXT,
    deleted TEXT DEFAULT 'N',
    success TEXT DEFAULT 'Y',
    mpu_upload_id TEXT,
    attribute1 TEXT,
    date_created DATETIME DEFAULT (strftime('%Y-%m-%d %H:%M:%f','now','localtime'))
);

CREATE TABLE request_queue (
    job_id TEXT,
    topic_arn TEXT,
    archive_id TEXT,
    request_type TEXT,
    region TEXT,
    attribute1 TEXT,
    vault TEXT,
    file_name TEXT DEFAULT '',
    size_in_bytes INTEGER DEFAULT 0,
    processed TEXT DEFAULT 'N',
    date_created DATETIME DEFAULT (strftime('%Y-%m-%d %H:%M:%f','now','localtime'))
);

CREATE TABLE download_requests (
    job_id INTEGER PRIMARY KEY AUTOINCREMENT,
    vault TEXT,
    region TEXT,
    aws_response TEXT,
    processed TEXT DEFAULT 'N',
    date_created DATETIME DEFAULT (strftime('%Y-%m-%d %H:%M:%f','now','localtime'))
);

CREATE TABLE vault_inventory (
    job_id INTEGER PRIMARY KEY AUTOINCREMENT,
    archive_id TEXT,
    archive_description TEXT,
    creation_date DATETIME,
    size INTEGER,
    sha256treehash TEXT,
    refer_response TEXT,
    vault TEXT,
    region TEXT,
    processed TEXT DEFAULT 'N',
    download_jobID TEXT
);

CREATE TABLE vault_history (
    request_type TEXT,
    response TEXT,
    vault TEXT,
    region TEXT
);

CREATE TABLE simple_schedule (
    directory TEXT,
    time TEXT,
    vault TEXT,
    region TEXT,
    last_run DATETIME,
    date_created DATETIME DEFAULT (strftime('%Y-%m-%d %H:%M:%f','now','localtime'))
);

CREATE TABLE mpu_uploads (
    upload_id TEXT,
    file_name TEXT,
    vault TEXT,
    region TEXT,
    path TEXT,
    size INTEGER,
    success TEXT,
    archive_id TEXT,
    date_created DATETIME DEFAULT (strftime('%Y-%m-%d %H:%M:%f','now','localtime'))
);

CREATE TABLE mpu_parts (
    upload_id TEXT,
    checksum TEXT,
    current_position INTEGER,
    seq INTEGER
);
