-- SIPS database TELLAVIO_SIPS at its first level, run by pcreasipssaico on "Master" (a temp copy, with
-- %carpetaDatos% replaced by the data folder). It has no SIPSVERSION yet, so plgversips reads version 0
-- and pdetcvsips_info runs pcvss2, which creates SIPSVERSION, rebuilds SIPSINFO and records version 2.
CREATE DATABASE [TELLAVIO_SIPS]
 ON PRIMARY (NAME = N'TELLAVIO_SIPS', FILENAME = N'%carpetaDatos%\TELLAVIO_SIPS.mdf')
 LOG ON (NAME = N'TELLAVIO_SIPS_log', FILENAME = N'%carpetaDatos%\TELLAVIO_SIPS_log.ldf')
GO
USE [TELLAVIO_SIPS]
GO
CREATE TABLE [SIPSINFO] ([InfIdSips] decimal(10) NOT NULL, [InfSMes] smallint NOT NULL, [InfSAnio] smallint NOT NULL, [InfSRut] char(14) NOT NULL, [InfSConId] smallint NULL, [InfSEspId] int NULL, [InfSCodCar] int NULL, [InfSFunId] int NULL, [InfSFunCI] char(15) NULL, [InfSFunNom] char(35) NULL, [InfSFunApe] char(35) NULL, [InfSCamCan] decimal(10) NULL, [InfSValCan] money NULL, [InfSCamImp] decimal(10) NULL, [InfSValImp] money NULL, [InfSRefId] char(15) NULL, [InfSCamTip] char(1) NULL, [InfSGenera] char(1) NULL, [InfSFecIng] datetime NULL, PRIMARY KEY ([InfSAnio], [InfSMes], [InfSRut], [InfIdSips]))
GO
