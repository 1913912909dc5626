-- Creates the database T012 that ClockTester and T012SetupTool share: the tables as their LINQ to
-- SQL entities map them, the procedure that ClockTester runs to drop old test rows, and the rows
-- without which the programs cannot start. Run it once on the station's SQL Server:
--   sqlcmd -S <server> -E -i db\T012.sql

IF DB_ID(N'T012') IS NULL
    CREATE DATABASE T012;
GO
USE T012;
GO

CREATE TABLE dbo.Test (
    [ID] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DateTime] DATETIME NOT NULL,
    [ProfileName] NVARCHAR(50) NOT NULL,
    [Profile] INT NOT NULL,
    [Pass] BIT NOT NULL,
    [InitialSoftware] INT NOT NULL,
    [SoftwareReprogrammed] BIT NOT NULL,
    [Software] INT NOT NULL,
    [initialOvenCRC] NCHAR(10) NOT NULL,
    [EEreprogrammed] BIT NOT NULL,
    [OvenCRC] NCHAR(10) NOT NULL,
    [SoftwareFail] BIT NOT NULL,
    [EEpromFail] BIT NOT NULL,
    [OvenCRCFail] BIT NOT NULL,
    [TempFail] BIT NOT NULL,
    [RTD1] INT NOT NULL,
    [RTD1Fail] BIT NOT NULL,
    [RTD2] INT NOT NULL,
    [RTD2Fail] BIT NOT NULL,
    [Probe] INT NOT NULL,
    [ProbeFail] BIT NOT NULL,
    [DoorLock1Fail] BIT NOT NULL,
    [DoorLock2Fail] BIT NOT NULL,
    [GCTFail] BIT NOT NULL,
    [LEDFail] BIT NOT NULL,
    [KeyFail] BIT NOT NULL,
    [KeyFailID] INT NOT NULL,
    [CycleTime] FLOAT NOT NULL,
    [KeyCycleTime] FLOAT NOT NULL,
    [TestCycleTime] FLOAT NOT NULL,
    [OperatorID] INT NOT NULL
);
GO

CREATE TABLE dbo.Profiles (
    [Profile] INT NOT NULL PRIMARY KEY,
    [ProfileName] NVARCHAR(50) NOT NULL,
    [Barcode] NVARCHAR(50) NOT NULL,
    [SoftwareFile] TEXT NOT NULL,
    [EEpromFile] TEXT NOT NULL,
    [KeyLayout] INT NOT NULL,
    [VisionProfile] TEXT NOT NULL,
    [BlackWhite] BIT NULL,
    [SoftwareVersion] INT NULL,
    [EEPROM] NCHAR(10) NULL,
    [RTD1HighLimit] INT NULL,
    [RTD1LowLimit] INT NULL,
    [RTD2HighLimit] INT NULL,
    [RTD2LowLimit] INT NULL,
    [ProbeHighLimit] INT NULL,
    [ProbeLowLimit] INT NULL,
    [Model] NVARCHAR(50) NULL,
    [PartNumber] NVARCHAR(50) NULL,
    [BackgroundColor] NVARCHAR(50) NULL,
    [ForegroundColor] NVARCHAR(50) NULL
);
GO

CREATE TABLE dbo.KeyProfile (
    [ID] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Profile] INT NULL,
    [ButtonNumber] INT NULL,
    [Text] NVARCHAR(50) NULL
);
GO

CREATE TABLE dbo.Globals (
    [ID] INT NOT NULL PRIMARY KEY,
    [SoftwareRootLocation] NVARCHAR(MAX) NOT NULL,
    [EEPromRootLocation] NVARCHAR(MAX) NOT NULL,
    [ScriptRootLocation] NVARCHAR(MAX) NOT NULL,
    [CommandsLocation] NVARCHAR(MAX) NOT NULL,
    [CurrentOperator] INT NULL,
    [OperatorLoggedIn] BIT NULL,
    [UnitsPerDay] INT NULL,
    [UnitsFailed] INT NULL,
    [UnitsReprogrammed] INT NULL,
    [UnitsFailedLED] INT NULL,
    [CurrentCycleTime] INT NULL,
    [LastCycleTime] INT NULL,
    [UseE8A] BIT NULL,
    [E8AConfigFile] NVARCHAR(50) NULL,
    [SerialConfigFIle] NVARCHAR(50) NULL,
    [PrinterEnabled] BIT NULL,
    [BeepEnable] BIT NULL,
    [LastUseDate] DATETIME NOT NULL,
    [ExcelPassword] NVARCHAR(50) NULL,
    [operatorReprogramControl] BIT NULL,
    [RedPrinterEnabled] BIT NULL,
    [PassLabelCapacity] INT NULL,
    [PassLabelCount] INT NULL,
    [FailLabelCapacity] INT NULL,
    [FailLabelCount] INT NULL,
    [PassLabelLowLimit] INT NULL,
    [FailLabelLowLimit] INT NULL,
    [T012TestModeTimeMS] INT NULL,
    [DualCavityOven] BIT NULL,
    [VisionDelay] INT NULL,
    [VisionChecks] INT NULL,
    [ForceLoad] BIT NULL
);
GO

CREATE TABLE dbo.Renesas (
    [Workspace] TEXT NULL,
    [Disconnect] TEXT NULL,
    [ID] TEXT NULL,
    [Connect] TEXT NULL,
    [Download] TEXT NULL,
    [Pause] TEXT NULL,
    [Alert] TEXT NULL,
    [DeleteScript] TEXT NULL,
    [DownloadOpt1] TEXT NULL
);
GO

CREATE TABLE dbo.Colors (
    [Colors] NVARCHAR(50) NULL
);
GO

-- ClockTester runs it through its OlderThan3MonthsDelete setting on the first unit of a new day.
CREATE PROCEDURE dbo.DeleteOlderThan3Months
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM dbo.Test WHERE [DateTime] < DATEADD(MONTH, -3, GETDATE());
END
GO

-- The station's one settings row, which both programs read first. The EEPROM folder is the
-- software folder, since T012SetupTool copies both files into <software folder><profile name>\.
-- The FDT workspace files (E8AConfigFile, SerialConfigFIle) are left for the station to set.
INSERT INTO dbo.Globals (ID, SoftwareRootLocation, EEPromRootLocation, ScriptRootLocation, CommandsLocation,
    CurrentOperator, OperatorLoggedIn, UnitsPerDay, UnitsFailed, UnitsReprogrammed, UnitsFailedLED,
    CurrentCycleTime, LastCycleTime, UseE8A, PrinterEnabled, BeepEnable, LastUseDate, ExcelPassword,
    operatorReprogramControl, RedPrinterEnabled, PassLabelCapacity, PassLabelCount, FailLabelCapacity,
    FailLabelCount, PassLabelLowLimit, FailLabelLowLimit, T012TestModeTimeMS, DualCavityOven, VisionDelay,
    VisionChecks, ForceLoad)
VALUES (1, N'C:\T012\Software\', N'C:\T012\Software\', N'C:\T012\Scripts\', N'C:\T012\Commands\',
    0, 0, 0, 0, 0, 0,
    0, 0, 0, 1, 0, GETDATE(), N'',
    0, 0, 0, 0, 0,
    0, 0, 0, 0, 0, 0,
    1, 0);

-- The colours that the setup tool's colour dialog offers, as names that WPF's BrushConverter reads.
INSERT INTO dbo.Colors (Colors)
VALUES (N'Black'), (N'White'), (N'Gray'), (N'Silver'), (N'Red'), (N'Green'), (N'Blue'), (N'Yellow');

-- Profile 0, which the setup tool loads at start.
INSERT INTO dbo.Profiles (Profile, ProfileName, Barcode, SoftwareFile, EEpromFile, KeyLayout, VisionProfile,
    SoftwareVersion, EEPROM, RTD1HighLimit, RTD1LowLimit, RTD2HighLimit, RTD2LowLimit, ProbeHighLimit,
    ProbeLowLimit, BackgroundColor, ForegroundColor)
VALUES (0, N'Profile0', N'PROFILE0', '', '', 0, '',
    0, N'', 0, 0, 0, 0, 0,
    0, N'Black', N'White');

-- Profile 0's keys: buttons 1 to 30 are the clock's keys and 31 and 32 its two display lines.
INSERT INTO dbo.KeyProfile (Profile, ButtonNumber, [Text])
VALUES
    (0, 1, N'Key 1'),
    (0, 2, N'Key 2'),
    (0, 3, N'Key 3'),
    (0, 4, N'Key 4'),
    (0, 5, N'Key 5'),
    (0, 6, N'Key 6'),
    (0, 7, N'Key 7'),
    (0, 8, N'Key 8'),
    (0, 9, N'Key 9'),
    (0, 10, N'Key 10'),
    (0, 11, N'Key 11'),
    (0, 12, N'Key 12'),
    (0, 13, N'Key 13'),
    (0, 14, N'Key 14'),
    (0, 15, N'Key 15'),
    (0, 16, N'Key 16'),
    (0, 17, N'Key 17'),
    (0, 18, N'Key 18'),
    (0, 19, N'Key 19'),
    (0, 20, N'Key 20'),
    (0, 21, N'Key 21'),
    (0, 22, N'Key 22'),
    (0, 23, N'Key 23'),
    (0, 24, N'Key 24'),
    (0, 25, N'Key 25'),
    (0, 26, N'Key 26'),
    (0, 27, N'Key 27'),
    (0, 28, N'Key 28'),
    (0, 29, N'Key 29'),
    (0, 30, N'Key 30'),
    (0, 31, N'Line 1'),
    (0, 32, N'Line 2');

-- The flash-script writer's commands, for the station to fill.
INSERT INTO dbo.Renesas (ID) VALUES ('1');
GO
