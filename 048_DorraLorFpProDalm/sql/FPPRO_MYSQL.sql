-- FP PRO database (DbType 1, MySQL/MariaDB): the tables the queries of QueryHandler
-- (the *CS.XML files beside this one) and of DorraLor.Core's FPProDBReader read and write.
-- Create it with:  mysql -u <user> -p <database> < FPPRO_MYSQL.sql

-- Jobs ------------------------------------------------------------------------------------

CREATE TABLE VersioneBackEnd (
  Versione VARCHAR(10) NULL
);
INSERT INTO VersioneBackEnd (Versione) VALUES ('7.0');

CREATE TABLE StatoCommesse (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  NomeCommessa VARCHAR(100) NOT NULL,
  NomeCommOrdine VARCHAR(100) NULL,
  Ordine SMALLINT NOT NULL DEFAULT 0,
  Descrizione VARCHAR(255) NULL,
  Utente VARCHAR(100) NULL,
  Anno INT NOT NULL DEFAULT 0,
  Stato INT NOT NULL DEFAULT 0,
  IDCliente INT NOT NULL DEFAULT 0,
  IDCantiere INT NOT NULL DEFAULT 0,
  IDCollaboratore INT NOT NULL DEFAULT 0,
  IDPosatore INT NOT NULL DEFAULT 0,
  GuidCode VARCHAR(64) NULL,
  UniqueID VARCHAR(64) NULL,
  NumDop VARCHAR(50) NULL,
  EticAnfit VARCHAR(255) NULL,
  SeparaProfili INT NOT NULL DEFAULT 0,
  IfcFile VARCHAR(255) NULL,
  KEY IX_StatoCommesse_Nome (NomeCommessa)
);

CREATE TABLE CommesseInOrdine (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  IDStatoCommesse INT NOT NULL,
  DataOrdine DATETIME NULL,
  DataConsegna DATETIME NULL,
  IDCantiere INT NOT NULL DEFAULT 0
);

CREATE TABLE CommesseInPreventivo (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  IDStatoCommesse INT NOT NULL,
  DataConsegna DATETIME NULL
);

CREATE TABLE Clienti (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ConfigPrevId INT NULL,
  RagSoc VARCHAR(255) NULL,
  Riferimento VARCHAR(255) NULL,
  Indirizzo VARCHAR(255) NULL,
  CAP VARCHAR(20) NULL,
  Citta VARCHAR(100) NULL,
  Prov VARCHAR(20) NULL,
  Stato VARCHAR(100) NULL,
  Tel VARCHAR(50) NULL,
  Fax VARCHAR(50) NULL,
  PartIva VARCHAR(50) NULL,
  Pagamento VARCHAR(255) NULL,
  BancaAppoggio VARCHAR(255) NULL,
  CodFiscale VARCHAR(50) NULL,
  CodPagamento VARCHAR(50) NULL,
  Sconto VARCHAR(20) NULL,
  CodBanca VARCHAR(50) NULL,
  Note TEXT NULL,
  ConfigPrev VARCHAR(255) NULL,
  Codice VARCHAR(50) NULL,
  Cell VARCHAR(50) NULL,
  Titolo VARCHAR(50) NULL,
  E_Mail VARCHAR(255) NULL,
  Abi VARCHAR(20) NULL,
  Cab VARCHAR(20) NULL
);

-- Maintainers and installers of the jobs.
CREATE TABLE Collaboratori (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  RagSoc VARCHAR(255) NULL,
  Indirizzo VARCHAR(255) NULL,
  Citta VARCHAR(100) NULL,
  Tel VARCHAR(50) NULL
);

-- Building sites.
CREATE TABLE Fp_codtabindirizzi (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  RagSoc VARCHAR(255) NULL,
  Indirizzo VARCHAR(255) NULL,
  CAP VARCHAR(20) NULL,
  Citta VARCHAR(100) NULL,
  Prov VARCHAR(20) NULL,
  Stato VARCHAR(100) NULL,
  ZonaClima VARCHAR(10) NULL,
  GradiGiorno VARCHAR(20) NULL
);

CREATE TABLE FirmInfo (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  RagSoc VARCHAR(255) NULL,
  Utilizzatore VARCHAR(255) NULL,
  Indirizzo VARCHAR(255) NULL,
  CAP VARCHAR(20) NULL,
  Citta VARCHAR(100) NULL,
  Prov VARCHAR(20) NULL,
  Stato VARCHAR(100) NULL,
  Tel VARCHAR(50) NULL,
  Fax VARCHAR(50) NULL,
  Email VARCHAR(255) NULL,
  PartIva VARCHAR(50) NULL,
  PicDx VARCHAR(255) NULL,
  PicSx VARCHAR(255) NULL,
  Descr1 VARCHAR(255) NULL,
  Descr2 VARCHAR(255) NULL,
  AltreInfo VARCHAR(255) NULL,
  Cc VARCHAR(50) NULL,
  Iban VARCHAR(50) NULL,
  Swift VARCHAR(50) NULL,
  CodFiscale VARCHAR(50) NULL,
  InfoEtichettaCE VARCHAR(255) NULL,
  CodiceAssistenza VARCHAR(50) NULL,
  AltreInfo2 VARCHAR(255) NULL
);

-- Structures (items) of the jobs.
CREATE TABLE stato_commesse_strutture (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  stato_commesse_id INT NOT NULL,
  label VARCHAR(50) NOT NULL,
  Prezzo VARCHAR(50) NULL,
  NumeroPorte VARCHAR(10) NULL,
  NumeroFinestre VARCHAR(10) NULL,
  NumeroJoint VARCHAR(10) NULL,
  SerieProfili VARCHAR(100) NULL,
  SeriePannelli VARCHAR(100) NULL,
  SerieVetri VARCHAR(100) NULL,
  TipoStruttura VARCHAR(50) NULL,
  StrOrigine VARCHAR(255) NULL,
  NumCertificato VARCHAR(255) NULL,
  Laboratorio VARCHAR(255) NULL,
  TipoApertura VARCHAR(50) NULL,
  Voce VARCHAR(20) NULL,
  TipoAperturaCertificato VARCHAR(50) NULL,
  Descrizione VARCHAR(255) NULL,
  Fpc VARCHAR(20) NULL,
  FlussoProduttivo VARCHAR(50) NULL,
  Ubicazione VARCHAR(255) NULL,
  IfcID VARCHAR(50) NULL,
  DataCreazione DATETIME NULL,
  Quantita VARCHAR(20) NULL,
  Larghezza VARCHAR(20) NULL,
  Altezza VARCHAR(20) NULL,
  KEY IX_Strutture_Commessa (stato_commesse_id)
);

-- Values of a structure by code: TT (thermal transmittance Uw), FS, RS.
CREATE TABLE tab_val_ce (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  stato_commesse_strutture_id INT NOT NULL,
  Codice VARCHAR(20) NOT NULL,
  Valore VARCHAR(100) NULL
);

-- CE marking --------------------------------------------------------------------------------

-- Initial type tests (ITT).
CREATE TABLE prova_itt (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  IdDescr VARCHAR(100) NULL,
  Descr VARCHAR(255) NULL,
  Immagine VARCHAR(255) NULL,
  TipoEstend VARCHAR(50) NULL,
  ValEstend VARCHAR(100) NULL,
  UwCalcolato VARCHAR(20) NULL,
  Codice VARCHAR(20) NOT NULL,
  Obbligatorio INT NOT NULL DEFAULT 0,
  DichiaraCe INT NOT NULL DEFAULT 0,
  NPD VARCHAR(20) NULL,
  Porta INT NOT NULL DEFAULT 0,
  Finestra INT NOT NULL DEFAULT 0
);

-- Values a test may take.
CREATE TABLE prova_itt_valori (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  IdProvaItt VARCHAR(20) NOT NULL,
  IdDescr VARCHAR(100) NULL,
  Valore VARCHAR(100) NULL
);

-- Test values of a structure; viene_da_ce 1 when the value comes from the job data.
CREATE TABLE stato_commesse_strutture_val_ce (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  stato_commesse_strutture_id INT NOT NULL,
  id_prova_itt VARCHAR(20) NOT NULL,
  valore VARCHAR(100) NULL,
  viene_da_ce INT NOT NULL DEFAULT 0,
  KEY IX_ValCe_Struttura (stato_commesse_strutture_id)
);

CREATE TABLE certificati_ce (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  TipoApertura VARCHAR(50) NULL,
  Marca VARCHAR(100) NULL,
  Serie VARCHAR(100) NULL,
  DescrUso VARCHAR(255) NULL,
  DirettivaRiferimento VARCHAR(100) NULL,
  ModelloEtichetta VARCHAR(255) NULL,
  ModelloEtichettaMini VARCHAR(255) NULL,
  Prm VARCHAR(255) NULL,
  NumeroAnte VARCHAR(10) NULL,
  Pdf VARCHAR(255) NULL,
  Notes TEXT NULL,
  Laboratorio VARCHAR(255) NULL,
  NumCertificato VARCHAR(100) NULL,
  DimL VARCHAR(20) NULL,
  DimH VARCHAR(20) NULL,
  CertifPdf VARCHAR(255) NULL,
  NumIdentif VARCHAR(50) NULL,
  AoC1 VARCHAR(10) NULL,
  AnnoNorma VARCHAR(10) NULL,
  DoorWin VARCHAR(10) NULL,
  Materiale VARCHAR(50) NULL,
  Obsoleto VARCHAR(10) NULL,
  NomeCertificatore VARCHAR(255) NULL,
  NumeroCertificatoCe VARCHAR(100) NULL
);

-- Performances declared by a certificate.
CREATE TABLE certificati_ce_prestazioni (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CertificatiCeId INT NOT NULL,
  Descrizione VARCHAR(100) NULL,
  Valore VARCHAR(100) NULL,
  TipoEstend VARCHAR(50) NULL,
  ValoreEstend VARCHAR(100) NULL,
  GuidCode VARCHAR(64) NULL,
  UwCalcolato VARCHAR(20) NULL
);

CREATE TABLE norme_marcatura_ce (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ModelloDichiarazione VARCHAR(255) NULL,
  Aoc VARCHAR(10) NULL,
  ModelloDichiarazioneDop VARCHAR(255) NULL,
  Norma VARCHAR(100) NULL
);

-- Progressive of the declarations of performance by year.
CREATE TABLE dop_ce (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Anno VARCHAR(4) NOT NULL,
  ProgressivoCertPrest VARCHAR(10) NULL
);

-- Texts and file names of the CE documents (standards, manual, damage notice).
CREATE TABLE fp_opzioni_ce (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Item VARCHAR(100) NOT NULL,
  Valore VARCHAR(255) NULL
);

-- Serial numbers given to the structures.
CREATE TABLE matr_mob_ce (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  stato_commesse_strutture_id INT NOT NULL,
  Matricola VARCHAR(100) NOT NULL
);

-- Archives ----------------------------------------------------------------------------------

CREATE TABLE Serie_Profili (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Serie VARCHAR(100) NOT NULL,
  IDMATERIALE INT NOT NULL DEFAULT 0,
  CorrezioneRiporto DOUBLE NOT NULL DEFAULT 0,
  CorrezioneSottozoccolo DOUBLE NOT NULL DEFAULT 0,
  CorrezioneDistanziale DOUBLE NOT NULL DEFAULT 0,
  CorrezionePressore DOUBLE NOT NULL DEFAULT 0,
  CorrezioneCartellina DOUBLE NOT NULL DEFAULT 0
);

CREATE TABLE Profili (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  SerieId INT NOT NULL,
  Codice VARCHAR(100) NOT NULL,
  Descr VARCHAR(255) NULL,
  Separa INT NOT NULL DEFAULT 0
);

CREATE TABLE Serie_Pannelli (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Serie VARCHAR(100) NOT NULL
);

CREATE TABLE Pannelli (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  SerieId INT NOT NULL,
  Codice VARCHAR(100) NOT NULL,
  Descr VARCHAR(255) NULL
);

CREATE TABLE Serie_Vetri (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Serie VARCHAR(100) NOT NULL
);

CREATE TABLE Vetri (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  SerieId INT NOT NULL,
  Codice VARCHAR(100) NOT NULL,
  Descr VARCHAR(255) NULL
);

-- Components of a compound profile; Tipo is the archive of the component (DalSerieType).
CREATE TABLE componenti_profili (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ProfiloPadreId INT NOT NULL,
  ComponenteId INT NOT NULL,
  Tipo INT NOT NULL DEFAULT 1
);

-- Stock codes of the bars by colour and length.
CREATE TABLE codici_magazzino (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Serie VARCHAR(100) NOT NULL,
  Codice VARCHAR(100) NOT NULL,
  ColoreEst VARCHAR(50) NULL,
  ColoreInt VARCHAR(50) NULL,
  Lunghezza DOUBLE NOT NULL DEFAULT 0,
  CodiceMagazzino VARCHAR(100) NULL
);

CREATE TABLE Marca_Accessori (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Marca VARCHAR(100) NOT NULL
);

CREATE TABLE Serie_Accessori (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  MarcaID INT NOT NULL,
  Serie VARCHAR(100) NOT NULL
);

CREATE TABLE Accessori (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  SerieID INT NOT NULL,
  Codice VARCHAR(100) NOT NULL,
  Descr VARCHAR(255) NULL,
  Silicone INT NOT NULL DEFAULT 0,
  Arrotonda INT NOT NULL DEFAULT 0
);

-- Accessory variables (for example handle heights HND, lock heights LCK).
CREATE TABLE accessori_var (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Nome VARCHAR(50) NOT NULL,
  Descrizione VARCHAR(255) NULL,
  NoZero INT NOT NULL DEFAULT 0,
  NoEdit INT NOT NULL DEFAULT 0,
  Valore VARCHAR(100) NULL,
  Predefinito INT NOT NULL DEFAULT 0,
  VariabileStandardEq VARCHAR(100) NULL,
  Tipo INT NOT NULL DEFAULT 0
);

CREATE TABLE CATEGORIE (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Descr_cat VARCHAR(100) NULL,
  Un_mis VARCHAR(20) NULL
);

-- Print classes and the elements assigned to them.
CREATE TABLE GruppiStampa (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Nome VARCHAR(100) NOT NULL,
  GuidCode VARCHAR(64) NULL,
  Stampabile INT NOT NULL DEFAULT 1
);

CREATE TABLE fp_altreclassi (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ClasseID INT NOT NULL,
  ElementoID INT NOT NULL
);

-- Series corrections: styling lines, their profiles and the corrections.
CREATE TABLE linee_estetiche (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  LineaEstetica VARCHAR(100) NULL,
  GUID VARCHAR(64) NULL
);

CREATE TABLE linee_estetiche_profili (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ProfiloId INT NOT NULL,
  LineaEsteticaId INT NOT NULL,
  Principale INT NOT NULL DEFAULT 0
);

-- Tipo is the element kind (ElementType); LineaEsteticaId 0 means every styling line.
CREATE TABLE correzioni_profili (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ProfiloId INT NOT NULL,
  Tipo INT NOT NULL,
  Correzione DOUBLE NOT NULL DEFAULT 0,
  LineaEsteticaId INT NOT NULL DEFAULT 0
);

-- Graphic contacts of the profile series by contact type.
CREATE TABLE contatti_gp (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  SerieProf VARCHAR(100) NOT NULL,
  Dx DOUBLE NOT NULL DEFAULT 0,
  Dy DOUBLE NOT NULL DEFAULT 0,
  SpessoreVetro DOUBLE NOT NULL DEFAULT 0,
  TipoContatto INT NOT NULL
);

-- Load/save of the structure (STR) and block (BLK) files --------------------------------------

CREATE TABLE str_names (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  NomeFile VARCHAR(255) NOT NULL,
  UniqueName VARCHAR(255) NULL,
  Descrizione VARCHAR(255) NULL,
  FlussoProduttivo VARCHAR(50) NULL,
  UsesNumber BIGINT NOT NULL DEFAULT 0,
  Favorite INT NOT NULL DEFAULT 0,
  KEY IX_StrNames_File (NomeFile)
);

CREATE TABLE blk_names (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  NomeFile VARCHAR(255) NOT NULL,
  BlkGroup VARCHAR(255) NULL,
  CodiceLiv1 BIGINT NOT NULL DEFAULT -1,
  CodiceLiv2 INT NOT NULL DEFAULT -1,
  CodiceLiv3 BIGINT NOT NULL DEFAULT -1,
  CodiceBlockType INT NOT NULL DEFAULT -1,
  MetaData TEXT NULL,
  UsesNumber BIGINT NOT NULL DEFAULT 0,
  Favorite INT NOT NULL DEFAULT 0,
  KEY IX_BlkNames_File (NomeFile)
);

CREATE TABLE flussi_produttivi (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Codice VARCHAR(50) NOT NULL,
  Descrizione VARCHAR(255) NULL
);

-- Locked groups: a folder (relative to the STR or BLK folder) and everything under it.
CREATE TABLE str_root_lk (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Percorso VARCHAR(255) NOT NULL,
  Bloccato INT NOT NULL DEFAULT 1
);

CREATE TABLE blk_root_lk (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Percorso VARCHAR(255) NOT NULL,
  Bloccato INT NOT NULL DEFAULT 1
);

CREATE TABLE tipi_blocchi (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Codice BIGINT NOT NULL,
  Descrizione VARCHAR(255) NULL
);

-- Quality: checks planned on the production phases -------------------------------------------

CREATE TABLE fasi_controlli_commessa (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  IdCommessa VARCHAR(100) NOT NULL,
  Fase VARCHAR(100) NULL,
  Controllo VARCHAR(255) NULL
);

CREATE TABLE fasi_controlli_struttura (
  pkId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  IdCommessa VARCHAR(100) NOT NULL,
  Struttura VARCHAR(50) NOT NULL,
  Etichetta VARCHAR(50) NULL,
  Fase VARCHAR(100) NULL,
  Controllo VARCHAR(255) NULL
);
