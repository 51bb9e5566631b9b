-- Company database at the level the upgrade chains start from: VARIOS/VERGEN 35 (pcnv: pcnv360 ... pcnv660),
-- VARIOS/CNVSEUDO 0 (psdocnv), VARIOS/VERGENWEB 2 (web steps pcnvw003 ... pcnvw005). Run on an empty database.
-- Only the tables and columns the code uses, without what the upgrade steps add or create (TipoLice, PlanLice,
-- Progreso ... come from pcnvplanlicencia, pcnvw003 ...); the catalogue tables AreaTrab and CateTrab are here as
-- pcnv370 makes them, which pcnv370 then finds (it masks "already exists"). Columns the steps widen
-- (ALTER COLUMN) have their narrower first width. A table whose columns the code names only where a step adds
-- them gets one key column. TipLiqui has the 21 columns that psdocnv step 12 fills by position before TLNoAcCant
-- (pcnv380 adds it as the 22nd, which gets the value 1): pcnv630's TLConIdSue, TLConIdTkS (smallint, values 0) and
-- TLRecSueRe (char(1), value 'N') are among them, so its guards skip them, and the rest are TLCampoNN.
-- DetCal and LiquidDC are here as pcnvw002 makes them, with VARIOS/VERGENWEB 2: pcnv480 (level 47) alters them
-- and the login runs pcnv before the web steps.
CREATE TABLE [Parametr] ([ParTabla] char(10) NOT NULL, [ParParamet] char(10) NOT NULL, [ParIndice] smallint NOT NULL, [ParValorCa] char(100) NULL, [ParValorNu] decimal(18,5) NULL, [ParValorFe] datetime NULL, [ParBinario] image NULL, [ParValorLV] varchar(max) NULL, PRIMARY KEY ([ParTabla], [ParParamet], [ParIndice]));
CREATE TABLE [Configur] ([CfId] smallint NOT NULL, [CfEmpresa] char(50) NULL, [CfVersion] decimal(6,2) NULL, PRIMARY KEY ([CfId]));
CREATE TABLE [Usuarios] ([UsuNombre] nchar(20) NOT NULL, [UsuContra] char(20) NULL, [UsuDatos] char(72) NULL, PRIMARY KEY ([UsuNombre]));
CREATE TABLE [Perfiles] ([PrfClave] char(20) NOT NULL, [PrfDatos] text NULL, [PrfDatosF] text NULL, [PrfCorrela] smallint NULL, [PrfGruLDAP] char(100) NULL, [PrfJerarqu] smallint NULL, PRIMARY KEY ([PrfClave]));
CREATE TABLE [Auditori] ([AudCorrela] decimal(18,0) NOT NULL, [AudLinea] smallint NOT NULL, [AudFecha] datetime NULL, [AudHora] char(8) NULL, [UsuNombre] char(20) NULL, [TarCodigo] smallint NULL, [AudDescrip] char(200) NULL, [AudFunId] int NULL, PRIMARY KEY ([AudCorrela], [AudLinea]));
CREATE TABLE [Tareas] ([TarCodigo] smallint NOT NULL, [TarDescrip] char(50) NULL, PRIMARY KEY ([TarCodigo]));
CREATE TABLE [Funciona] ([FunId] int NOT NULL, [FunNom1] char(30) NULL, [FunApeNom] char(35) NULL, [FunDocumNr] char(15) NULL, [FunSexo] char(1) NULL, [FunEmail] char(50) NULL, [GHId] char(10) NULL, [HorTraId] smallint NULL, [BanId] smallint NULL, [FunBanDest] smallint NULL, [FunUsaAg] smallint NULL, [FunPwdAg] char(20) NULL, [FunPwdAgAu] char(20) NULL, PRIMARY KEY ([FunId]));
CREATE TABLE [FunSegAg] ([FunId] int NOT NULL, [PwdAgFun] char(20) NOT NULL, [PwdFecha] datetime NULL, PRIMARY KEY ([FunId], [PwdAgFun]));
CREATE TABLE [CargosFu] ([FunId] int NOT NULL, [FunAL] smallint NOT NULL, [CalFerId] char(1) NULL, [FunGruCod] smallint NULL, [FunSBGruCo] int NULL, [CapCod] smallint NULL, [BandejaCod] smallint NULL, [FunFecVaci] datetime NULL, PRIMARY KEY ([FunId], [FunAL]));
CREATE NONCLUSTERED INDEX [ICARGOS9] ON [CargosFu] ([CalFerId]);
CREATE TABLE [Cargos] ([CarDesc1] char(30) NULL);
CREATE TABLE [CalFer] ([CalFerId] char(1) NOT NULL, [CalFerDsc] char(50) NOT NULL, PRIMARY KEY ([CalFerId]));
CREATE TABLE [CalFer1] ([CalFerId] char(1) NOT NULL, [CalFerFch] datetime NOT NULL, PRIMARY KEY ([CalFerId], [CalFerFch]));
CREATE TABLE [GruposHo] ([GHId] char(10) NOT NULL, [GHDesc] char(50) NULL, [GHCalFerId] char(1) NULL, PRIMARY KEY ([GHId]));
CREATE NONCLUSTERED INDEX [IGRUPOS1] ON [GruposHo] ([GHCalFerId]);
CREATE TABLE [Supervis] ([SaGHId] char(10) NOT NULL, [FunId] int NOT NULL, PRIMARY KEY ([SaGHId], [FunId]));
CREATE TABLE [Supervi] ([SupFunId] int NOT NULL, [SupFunAId] smallint NOT NULL, PRIMARY KEY ([SupFunId], [SupFunAId]));
CREATE TABLE [Supervi1] ([SupFunId] int NOT NULL, [SupFunAId] smallint NOT NULL, [SupA] char(200) NOT NULL, [SupPermiso] char(50) NULL, PRIMARY KEY ([SupFunId], [SupFunAId], [SupA]));
CREATE TABLE [FunAtrib] ([FunAId] smallint NOT NULL, [FunATipo] char(2) NULL, [FunALongit] smallint NULL, [FunADecima] smallint NULL, [FunADescri] char(50) NULL, [FunATabla] char(1) NULL, [FunACod] char(1) NULL, [FunAClasif] char(1) NULL, [FunAAyuda] char(100) NULL, [FunAMayusc] char(1) NULL, [FunAObliga] char(1) NULL, [FunAValida] char(1) NULL, [FunAValIni] char(200) NULL, [FunAMantFu] char(1) NULL, PRIMARY KEY ([FunAId]));
CREATE TABLE [FunAtrCo] ([FunAId] smallint NOT NULL, [AtrCCod] char(200) NOT NULL, [AtrCDes] char(50) NULL, PRIMARY KEY ([FunAId], [AtrCCod]));
CREATE TABLE [FunAtrVa] ([FunId] int NOT NULL, [FunAL] smallint NOT NULL, [FunAId] smallint NOT NULL, [FunAValor] char(200) NULL, [FunAValF] datetime NULL, [FunAValN] decimal(18,5) NULL, PRIMARY KEY ([FunId], [FunAL], [FunAId]));
CREATE TABLE [Campos] ([CamId] smallint NOT NULL, [CamDes] char(40) NULL, [CamGrupo] smallint NULL, [CamOrden] smallint NULL, [CamTabla] char(200) NULL, [CamAtribut] text NULL, [CamSumar] char(1) NULL, [CamTipo] char(1) NULL, [CamText] char(250) NULL, [CamPLEdici] char(20) NULL, PRIMARY KEY ([CamId]));
CREATE TABLE [Bancos] ([BanId] smallint NOT NULL, [BanDesc] char(30) NULL, [BanFmt] char(30) NULL, PRIMARY KEY ([BanId]));
CREATE TABLE [BancosTR] ([BanIdTR] smallint NOT NULL, [BanDscTR] char(30) NULL, PRIMARY KEY ([BanIdTR]));
CREATE TABLE [Centroco] ([CCId] char(12) NOT NULL, [CCDesc] char(60) NULL, PRIMARY KEY ([CCId]));
CREATE TABLE [Rubros] ([RubId] char(20) NOT NULL, PRIMARY KEY ([RubId]));
CREATE TABLE [Concept] ([ConId] smallint NOT NULL, [ConScarhM] char(5) NULL, [ConImpCant] char(1) NULL, PRIMARY KEY ([ConId]));
CREATE TABLE [Concept1] ([OpeUsar] char(3) NULL);
CREATE TABLE [Concept4] ([CanUsar] char(3) NULL);
CREATE TABLE [TipLiqui] ([TLId] char(1) NOT NULL, [TLDesc] char(30) NULL, [TLCampo03] char(1) NULL, [TLCampo04] char(1) NULL, [TLCampo05] smallint NULL, [TLCampo06] char(1) NULL, [TLCampo07] char(1) NULL, [TLConIdSue] smallint NULL, [TLConIdTkS] smallint NULL, [TLCampo10] char(1) NULL, [TLCampo11] smallint NULL, [TLCampo12] char(1) NULL, [TLCampo13] char(1) NULL, [TLCampo14] char(1) NULL, [TLCampo15] char(1) NULL, [TLCampo16] decimal(10,2) NULL, [TLCampo17] char(1) NULL, [TLCampo18] char(1) NULL, [TLCampo19] char(1) NULL, [TLCampo20] char(1) NULL, [TLRecSueRe] char(1) NULL, PRIMARY KEY ([TLId]));
CREATE TABLE [Movimien] ([MovUnit] money NULL, [MOVDESCREF] char(30) NULL);
CREATE TABLE [historia] ([hmovcant] smallmoney NULL, [hmovcants] smallmoney NULL);
CREATE TABLE [HISLIQ] ([HLFCH] datetime NULL, [HLPENDIENT] char(1) NULL);
CREATE TABLE [HisLiqFu] ([FunId] int NOT NULL);
CREATE TABLE [AcumHL] ([AcuConteni] char(1) NULL);
CREATE TABLE [ASIENTO1] ([AsiId] int NOT NULL);
CREATE TABLE [ASITRA1] ([AT1Id] int NOT NULL);
CREATE TABLE [ASITRA2] ([AT2Id] int NOT NULL);
CREATE TABLE [CATEGORI] ([CatId] smallint NOT NULL);
CREATE TABLE [TablaTra] ([TTId] smallint NOT NULL);
CREATE TABLE [Document] ([DocId] smallint NOT NULL);
CREATE TABLE [FicCod] ([FicId] smallint NOT NULL);
CREATE TABLE [Ficha] ([FicAnot] char(250) NULL);
CREATE TABLE [Ficha1] ([FicId] smallint NOT NULL);
CREATE TABLE [Obras] ([ObrNro] decimal(10,0) NULL);
CREATE TABLE [REFAUXIL] ([RefAuxId] char(15) NOT NULL, [REFAUXDESC] char(50) NULL, PRIMARY KEY ([RefAuxId]));
CREATE TABLE [Cronogra] ([CroFunId] int NOT NULL, [CroFecha] datetime NOT NULL, PRIMARY KEY ([CroFunId], [CroFecha]));
CREATE TABLE [Marcas] ([FunId] int NOT NULL, [MarFecha] datetime NOT NULL, [MarNroJorn] smallint NOT NULL, [MarHIng1] smallmoney NULL, [MarHSal1] smallmoney NULL, [MarHIng2] smallmoney NULL, [MarHSal2] smallmoney NULL, PRIMARY KEY ([FunId], [MarFecha], [MarNroJorn]));
CREATE TABLE [HORARIOS] ([HorId] smallint NOT NULL, PRIMARY KEY ([HorId]));
CREATE TABLE [HorMarca] ([HMId] smallint NOT NULL, [HMConHExtr] smallint NULL, [HMRedHExt] smallint NULL, [HMHUnComHE] smallmoney NULL, PRIMARY KEY ([HMId]));
CREATE TABLE [Informe] ([InfCarId] smallint NULL);
CREATE TABLE [Informe1] ([camid] smallint NULL);
CREATE TABLE [informe2] ([camid] smallint NULL);
CREATE TABLE [informe3] ([camid] smallint NULL, [InfCondici] char(200) NULL);
CREATE TABLE [informe4] ([camid] smallint NULL);
CREATE TABLE [Informe5] ([InfCarId] smallint NOT NULL, [InfCarDes] char(60) NULL, PRIMARY KEY ([InfCarId]));
CREATE TABLE [SCRCONFI] ([ScrConId] smallint NOT NULL, [ScrEspId] int NOT NULL, [ScrFunId] int NOT NULL, [ScrCamCant] char(40) NULL, [ScrCamImpo] char(40) NULL, PRIMARY KEY ([ScrConId], [ScrEspId], [ScrFunId]));
CREATE TABLE [ScrDatos] ([FunId] int NOT NULL, [ScrEsp1Id] int NOT NULL, [ScrRel1Id] smallint NULL, PRIMARY KEY ([FunId], [ScrEsp1Id]));
CREATE TABLE [GrupoTra] ([GrupoCod] smallint NOT NULL, [GrupoDsc] char(80) NULL, PRIMARY KEY ([GrupoCod]));
CREATE TABLE [SubGruTr] ([GrupoCod] smallint NOT NULL, [SbGrupoCod] int NOT NULL, [SbGrupoDsc] char(80) NULL, PRIMARY KEY ([GrupoCod], [SbGrupoCod]));
CREATE TABLE [Capitulo] ([GrupoCod] smallint NOT NULL, [SbGrupoCod] int NOT NULL, [CapCod] smallint NOT NULL, [CapDesc] char(80) NULL, PRIMARY KEY ([GrupoCod], [SbGrupoCod], [CapCod]));
CREATE TABLE [BandejaT] ([GrupoCod] smallint NOT NULL, [SbGrupoCod] int NOT NULL, [CapCod] smallint NOT NULL, [BandejaCod] smallint NOT NULL, [BandejaDsc] char(80) NULL, PRIMARY KEY ([GrupoCod], [SbGrupoCod], [CapCod], [BandejaCod]));
CREATE TABLE [AreaTrab] ([GrupoCod] smallint NOT NULL, [SbGrupoCod] int NOT NULL, [CapCod] smallint NOT NULL, [BandejaCod] smallint NOT NULL, [AreaCod] smallint NOT NULL, [AreaDesc] char(80) NULL, PRIMARY KEY ([GrupoCod], [SbGrupoCod], [CapCod], [BandejaCod], [AreaCod]));
CREATE TABLE [CateTrab] ([GrupoCod] smallint NOT NULL, [SbGrupoCod] int NOT NULL, [CapCod] smallint NOT NULL, [BandejaCod] smallint NOT NULL, [AreaCod] smallint NOT NULL, [CateCod] smallint NOT NULL, [CateDesc] char(80) NULL, PRIMARY KEY ([GrupoCod], [SbGrupoCod], [CapCod], [BandejaCod], [AreaCod], [CateCod]));
CREATE TABLE [DetCal] (FunId INT NOT NULL, [HCorLiq] INT NOT NULL,[HCorLin] SMALLINT NOT NULL,[DCTipo] CHAR(1) NOT NULL,[DCLin] SMALLINT NOT NULL,[DCOpe] CHAR(1) NULL,[DCApar] CHAR(1) NULL,[DCUsar] CHAR(3) NULL,[DCNro] SMALLINT NULL,[DCAnio] CHAR(1) NULL,[BasId] SMALLINT NULL,[DCCargo] CHAR(1) NULL,[DCMult] DECIMAL(10,4) NULL,[DCDiv] SMALLINT NULL,[DCCCosto] CHAR(1) NULL,[DCCPar] CHAR(1) NULL,[DCImpLinea] DECIMAL(14,5) NULL,[DCImpParci] DECIMAL(14,5) NULL,[DCObservac] CHAR(170) NULL,[DCAporId] SMALLINT NULL,[DCConId] SMALLINT NULL,[DCRefAux] CHAR(1) NULL,[DCIniAguin] DATETIME NULL,[DCFinAguin] DATETIME NULL,[DCMovFunAL] SMALLINT NOT NULL,PRIMARY KEY (FunId,[HCorLiq],[HCorLin],DCTipo,[DCLin] ));
CREATE NONCLUSTERED INDEX [IDETCAL1] ON [DetCal] ([BasId]);
CREATE NONCLUSTERED INDEX [IDETCAL2] ON [DetCal] ([DCAporId]);
CREATE NONCLUSTERED INDEX [IDETCAL3] ON [DetCal] ([DCConId]);
CREATE TABLE [LiquidDC] ([LId] INT NOT NULL,[DCTipo] CHAR(1) NOT NULL,[DCLin] SMALLINT NOT NULL,[LDCImpLine] DECIMAL(14,5) NOT NULL,[LDCImpParc] DECIMAL(14,5) NOT NULL,[LDCMovFunA] SMALLINT NOT NULL, LDCObserva CHAR(70) NOT NULL, PRIMARY KEY ( [LId],[DCTipo],[DCLin] ));
INSERT INTO [Configur] ([CfId], [CfEmpresa], [CfVersion]) VALUES (0, 'Empresa', 10.00);
INSERT INTO [Parametr] ([ParTabla], [ParParamet], [ParIndice], [ParValorCa], [ParValorNu], [ParValorFe]) VALUES ('VARIOS', 'Aplicacion', 0, 'GEN', 0, '1753-01-01');
INSERT INTO [Parametr] ([ParTabla], [ParParamet], [ParIndice], [ParValorCa], [ParValorNu], [ParValorFe]) VALUES ('VARIOS', 'VERGEN', 0, '', 35, '1753-01-01');
INSERT INTO [Parametr] ([ParTabla], [ParParamet], [ParIndice], [ParValorCa], [ParValorNu], [ParValorFe]) VALUES ('VARIOS', 'CNVSEUDO', 0, '', 0, '1753-01-01');
INSERT INTO [Parametr] ([ParTabla], [ParParamet], [ParIndice], [ParValorCa], [ParValorNu], [ParValorFe]) VALUES ('VARIOS', 'VERGENWEB', 0, '', 2, '1753-01-01');
