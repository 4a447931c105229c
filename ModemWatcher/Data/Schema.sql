-- The program's database: line readings and the message log. Run once, when the file is new.
CREATE TABLE LineStats (
    LineStatsID uniqueidentifier NOT NULL PRIMARY KEY,
    StatsDate datetime NOT NULL,
    Latency int NOT NULL,
    SNR int NOT NULL,
    Attenuation int NOT NULL,
    DataType int NOT NULL
);
CREATE TABLE MessageLog (
    MessageLogID uniqueidentifier NOT NULL PRIMARY KEY,
    LogDate datetime NOT NULL,
    LogType int NOT NULL,
    LogMessage ntext
);
