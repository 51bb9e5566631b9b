-- Installation master database TELLAVIO_MASTER at its first level, run by pcreasaicomaster on "master"
-- (a temp copy, with %carpetaDatos% replaced by the ini's carpetadat). Level 2: U (versions and licence
-- records, keyed by UClave), R, and E, which pcreasaicomaster fills with the company list right after
-- this script. pcvsm brings it from here to the current level (pcvsm03 .. pcvsm06).
CREATE DATABASE [TELLAVIO_MASTER]
 ON PRIMARY (NAME = N'TELLAVIO_MASTER', FILENAME = N'%carpetaDatos%\TELLAVIO_MASTER.mdf')
 LOG ON (NAME = N'TELLAVIO_MASTER_log', FILENAME = N'%carpetaDatos%\TELLAVIO_MASTER_log.ldf')
GO
USE [TELLAVIO_MASTER]
GO
CREATE TABLE [U] ([UClave] char(50) NOT NULL, [UData] char(100) NULL, PRIMARY KEY ([UClave]))
CREATE TABLE [R] ([RClave] char(50) NOT NULL, [RData] char(100) NULL, PRIMARY KEY ([RClave]))
CREATE TABLE [E] ([AplId] char(3) NOT NULL, [EBase] char(30) NOT NULL, [ENombre] char(50) NULL, [EVersion] smallmoney NULL, PRIMARY KEY ([AplId], [EBase]))
INSERT INTO [U] ([UClave], [UData]) VALUES ('Version', '2.00')
GO
