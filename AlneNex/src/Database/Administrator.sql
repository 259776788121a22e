-- The catalogue (Administrator.db): the columns the comments in Database/*Item.cs list, and a small
-- sample whose roms are the made-up disk images in examples/ at the repository root.
-- CategoryID is the index of the category button: # = 1, A = 2 ... Z = 27.
-- A game in a series has the SeriesesID as SeriesID; any other game has SeriesID 0.

CREATE TABLE Categories (CategoryID INTEGER PRIMARY KEY, Name TEXT);
CREATE TABLE Serieses (SeriesesID INTEGER PRIMARY KEY, CategoryID INTEGER, Name TEXT);
CREATE TABLE Games (GameID INTEGER PRIMARY KEY, CategoryID INTEGER, SeriesID INTEGER, Name TEXT, Year INTEGER DEFAULT 0,
    GenreID INTEGER DEFAULT 0, PublisherID INTEGER DEFAULT 0, DeveloperID INTEGER DEFAULT 0, CountryID INTEGER DEFAULT 0,
    Certified INTEGER DEFAULT 0, Active NUMERIC);
CREATE TABLE Roms (RomID INTEGER PRIMARY KEY, GameID INTEGER DEFAULT 0, Name TEXT, Extension TEXT, Region TEXT, Language TEXT,
    FileSizeID INTEGER DEFAULT 0, FileSize REAL DEFAULT 0.0, DiskNumber INTEGER DEFAULT 0, NumberOfDisks INTEGER DEFAULT 0,
    EmulationSlot1 BIT DEFAULT 0, EmulationSlot2 BIT DEFAULT 0, EmulationSlot3 BIT DEFAULT 0, EmulationSlot4 BIT DEFAULT 0,
    EmulationSlot5 BIT DEFAULT 0, A500 BIT DEFAULT 0, "A500+" BIT DEFAULT 0, A600 BIT DEFAULT 0, A1200 BIT DEFAULT 0,
    CD32 BIT DEFAULT 0, CDTV BIT DEFAULT 0, A1000 BIT DEFAULT 0, A2000 BIT DEFAULT 0, A3000 BIT DEFAULT 0, A4000 BIT DEFAULT 0,
    CRC32 TEXT, MD5 TEXT, SHA1 TEXT, Active BIT NOT NULL DEFAULT 1);
CREATE TABLE Countries (CountryID INTEGER PRIMARY KEY, Name TEXT, Code TEXT);
CREATE TABLE Developers (DeveloperID INTEGER PRIMARY KEY, Name TEXT);
CREATE TABLE FileSizes (FileSizeID INTEGER PRIMARY KEY, Name TEXT);
CREATE TABLE Genres (GenreID INTEGER PRIMARY KEY, Name TEXT);
CREATE TABLE Publishers (PublisherID INTEGER PRIMARY KEY, Name TEXT);

INSERT INTO Categories (CategoryID, Name) VALUES (1, '#'), (2, 'A'), (3, 'B'), (4, 'C'), (5, 'D'), (6, 'E'), (7, 'F'), (8, 'G'),
    (9, 'H'), (10, 'I'), (11, 'J'), (12, 'K'), (13, 'L'), (14, 'M'), (15, 'N'), (16, 'O'), (17, 'P'), (18, 'Q'), (19, 'R'),
    (20, 'S'), (21, 'T'), (22, 'U'), (23, 'V'), (24, 'W'), (25, 'X'), (26, 'Y'), (27, 'Z');

INSERT INTO Countries (CountryID, Name, Code) VALUES (1, 'United Kingdom', 'GB');
INSERT INTO Developers (DeveloperID, Name) VALUES (1, 'Sample Developer');
INSERT INTO FileSizes (FileSizeID, Name) VALUES (1, 'KB');
INSERT INTO Genres (GenreID, Name) VALUES (1, 'Action'), (2, 'Adventure');
INSERT INTO Publishers (PublisherID, Name) VALUES (1, 'Sample Publisher');

INSERT INTO Serieses (SeriesesID, CategoryID, Name) VALUES (1, 2, 'Ancient Realms');

INSERT INTO Games (GameID, CategoryID, SeriesID, Name, Year, GenreID, PublisherID, DeveloperID, CountryID, Certified, Active) VALUES
    (1, 2, 0, 'Astro Courier', 1990, 1, 1, 1, 1, 1, 1),
    (2, 2, 1, 'Ancient Realms', 1991, 2, 1, 1, 1, 1, 1),
    (3, 2, 1, 'Ancient Realms II', 1992, 2, 1, 1, 1, 1, 1),
    (4, 3, 0, 'Brick Baron', 1993, 1, 1, 1, 1, 1, 1);

-- Checksums of the files in examples/ (Brick Baron.adf is only inside examples/Brick Baron.zip).
INSERT INTO Roms (RomID, GameID, Name, Extension, Region, Language, FileSizeID, FileSize, DiskNumber, NumberOfDisks,
    EmulationSlot1, EmulationSlot2, A500, A600, A1200, CD32, CDTV, CRC32, MD5, SHA1) VALUES
    (1, 1, 'Astro Courier.adf', 'adf', 'PAL', 'en', 1, 4.0, 0, 0, 1, 1, 1, 1, 1, 0, 0,
        '73FD9DE8', '467dd521fe4ad24afc185fe4d5ff03f0', '63ab62570bf4f6b4a163697b33f22c843619cb00'),
    (2, 2, 'Ancient Realms.adf', 'adf', 'PAL', 'en', 1, 4.0, 0, 0, 1, 0, 1, 1, 0, 0, 0,
        'AC9EC524', 'ea4d5b457e3c0c69dbad2bfdb5c3c0d6', 'b5940e3046dca9c66192ac3cc21ff2d18aad0935'),
    (3, 3, 'Ancient Realms II (Disk 1 of 2).adf', 'adf', 'PAL', 'en', 1, 4.0, 1, 2, 1, 1, 1, 1, 1, 0, 0,
        '9A7EA65B', 'ab1a1c4ecb11dee88c8f78c7d623c16b', '9095af240151458c0829fe507044cafb939585e2'),
    (4, 3, 'Ancient Realms II (Disk 2 of 2).adf', 'adf', 'PAL', 'en', 1, 4.0, 2, 2, 1, 1, 1, 1, 1, 0, 0,
        '7E02DB59', '8de2471681e95efc90a50e8de7fdbaf1', '9d43bcec5011f426f02389373f1dfc2888bce11c'),
    (5, 4, 'Brick Baron.adf', 'adf', 'PAL', 'en', 1, 4.0, 0, 0, 0, 1, 0, 0, 1, 1, 0,
        'BA722ED4', '68aba2033d535729bae01f47f21c77a4', '0208c74db1464d542eddbe1fbc1dfef7829e3296');
