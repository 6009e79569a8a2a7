-- Database del gestionale magazzino (SQL Server).
-- Una tabella per ogni classe di BusinessMagazzino e per ogni tabella nominata dalle sue query;
-- ogni tabella ha le colonne che ManageDataEntry compila quando ci sono.

CREATE TABLE TAppuntamenti (
    ID_Appointment uniqueidentifier NOT NULL,
    cTitle nvarchar(255),
    cDescr nvarchar(255),
    dStartDate datetime,
    dEndDate datetime,
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (ID_Appointment)
);

CREATE TABLE TArticoli (
    Id_Art uniqueidentifier NOT NULL,
    CodArt nvarchar(255),
    CodiceABarre nvarchar(255),
    Descrizione nvarchar(255),
    Id_Fornitore nvarchar(255),
    Codice_Articolo_Fornitore nvarchar(255),
    Data_Inserimento datetime,
    Id_Unita_Misura nvarchar(255),
    Costo real,
    Costo1 real,
    Costo2 real,
    Costo3 real,
    Costo4 real,
    Ricarico real,
    Ricarico1 real,
    Ricarico2 real,
    Ricarico3 real,
    Ricarico4 real,
    Note nvarchar(4000),
    Id_CodiceIva nvarchar(255),
    ScortaMinima real,
    Prezzo_Base real,
    Prezzo_Base1 real,
    Prezzo_Base2 real,
    Prezzo_Base3 real,
    Prezzo_Base4 real,
    BeneMateriale bit,
    Totale_Fattura_Acquisto bit,
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (Id_Art)
);

CREATE TABLE TArticoliXParametriProdotti (
    Codice uniqueidentifier NOT NULL,
    IdArt uniqueidentifier,
    IdParProd nvarchar(255),
    IdDettParProd uniqueidentifier,
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (Codice)
);

CREATE TABLE TAspettoBeni (
    Id_AspettoBeni uniqueidentifier NOT NULL,
    Descrizione nvarchar(255),
    Predefinito bit,
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (Id_AspettoBeni)
);

CREATE TABLE TBanche (
    gCodBanca uniqueidentifier NOT NULL,
    cNome nvarchar(255),
    cCin nvarchar(255),
    cAbi nvarchar(255),
    cCab nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (gCodBanca)
);

CREATE TABLE TBanchePN (
    gCodBancaPN uniqueidentifier NOT NULL,
    gCodBanca uniqueidentifier,
    banagenzia nvarchar(255),
    bandigit nvarchar(255),
    bancineur nvarchar(255),
    bancc nvarchar(255),
    bantel nvarchar(255),
    banrif nvarchar(255),
    banfido decimal(18,4),
    banflagfidoattivo bit,
    banflagfido bit,
    bansaldoini decimal(18,4),
    banstato bit,
    bandefault bit,
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (gCodBancaPN)
);

CREATE TABLE TbNmrDoc (
    gCodNmrDoc uniqueidentifier NOT NULL,
    cNmrDocAnno nvarchar(255),
    cNmrDocSerie nvarchar(255),
    nNmrDocPKeyword int,
    cNmrDocDescr nvarchar(255),
    lNmrDocBCarico bit,
    lNmrDocBScarico bit,
    lNmrDocBInterne bit,
    lNmrDocOrdCli bit,
    lNmrDocOrdFor bit,
    lNmrDocFattureClienti bit,
    lNmrDocFattureAccompagnatorieClienti bit,
    lNmrDocFFo bit,
    lNmrDocOffCli bit,
    lNmrDocOffFor bit,
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (gCodNmrDoc)
);

CREATE TABLE TCap (
    gCodPkCap uniqueidentifier NOT NULL,
    cCapcap nvarchar(255),
    cCapcity nvarchar(255),
    ccapprefix nvarchar(255),
    CodProvincia nvarchar(255),
    DescrizioneProv nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (gCodPkCap)
);

CREATE TABLE TCarteCredito (
    Codice nvarchar(50) NOT NULL,
    Descrizione nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (Codice)
);

CREATE TABLE TCasse (
    gCodCassa uniqueidentifier NOT NULL,
    casdescr nvarchar(255),
    cassigla nvarchar(255),
    casstato bit,
    cassaldoini decimal(18,4),
    casdefault bit,
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (gCodCassa)
);

CREATE TABLE TCausaliMagazzino (
    Codice nvarchar(50) NOT NULL,
    Descrizione nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (Codice)
);

CREATE TABLE TCausaliPN (
    Codice nvarchar(50) NOT NULL,
    Descrizione nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (Codice)
);

CREATE TABLE TClienti (
    CodCliente nvarchar(50) NOT NULL,
    Cognome nvarchar(255),
    RagSoc nvarchar(255),
    Email nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (CodCliente)
);

CREATE TABLE TCodiciIva (
    CodiceIva nvarchar(50) NOT NULL,
    Descrizione nvarchar(255),
    Aliquota int,
    Predefinito bit,
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (CodiceIva)
);

CREATE TABLE TCommesseClienti (
    gCodCommessaCliente uniqueidentifier NOT NULL,
    dTOrdClCData datetime,
    cClientCode nvarchar(255),
    cTOrdClAnno nvarchar(255),
    cTOrdClSerie nvarchar(255),
    nTOrdClNDoc int,
    ScontoPerc decimal(18,4),
    ScontoImporto decimal(18,4),
    QtaTotale decimal(18,4),
    PrezzoTotaleLordo decimal(18,4),
    PrezzoTotaleNetto decimal(18,4),
    PrezzoFinale decimal(18,4),
    Note nvarchar(4000),
    CodDestinazione uniqueidentifier,
    Id_Pagamento nvarchar(255),
    cPathAllegato nvarchar(255),
    cTorderOggetto nvarchar(255),
    cTorderIntest nvarchar(255),
    cTorderPiede nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (gCodCommessaCliente)
);

CREATE TABLE TConfigurazione (
    ID_Config int NOT NULL,
    SocDenomination nvarchar(255),
    SocCity nvarchar(255),
    SocAddress nvarchar(255),
    SocEmail nvarchar(255),
    SocTelephone nvarchar(255),
    SocSubDenomination nvarchar(255),
    SocLogoStart1 nvarchar(255),
    SocLogoStart2 nvarchar(255),
    SocLogoReport nvarchar(255),
    SocCap nvarchar(255),
    SocProv nvarchar(255),
    SocFax nvarchar(255),
    SocRiga1 nvarchar(255),
    SocRiga2 nvarchar(255),
    SocRiga3 nvarchar(255),
    SocRiga4 nvarchar(255),
    cDocOggetto nvarchar(4000),
    cDocIntest nvarchar(4000),
    cDocPiede nvarchar(4000),
    SocIban nvarchar(255),
    bScontiFatture bit,
    OcrPath nvarchar(255),
    DefaultDocScannerDir nvarchar(255),
    EmailSMTP nvarchar(255),
    EmailPorta int,
    EmailUtente nvarchar(255),
    EmailPassword nvarchar(255),
    EmailDa nvarchar(255),
    EmailSoggetto nvarchar(255),
    EmailTesto nvarchar(4000),
    bBolleSingolaCausale bit,
    bUtilizzaCessionario bit,
    CessionDenomination nvarchar(255),
    CessionAddress nvarchar(255),
    CessionCap nvarchar(255),
    CessionProv nvarchar(255),
    CessionCity nvarchar(255),
    CessionTelephone nvarchar(255),
    CessionFax nvarchar(255),
    CessionEmail nvarchar(255),
    CessionSubDenomination nvarchar(255),
    CessionRiga1 nvarchar(255),
    ReportsFolder nvarchar(255),
    DocumentsFolder nvarchar(255),
    AttachmentsFolder nvarchar(255),
    SocPIva nvarchar(255),
    SocCF nvarchar(255),
    SocNome nvarchar(255),
    SocCognome nvarchar(255),
    SocRegimeFiscale nvarchar(255),
    SocCodiceSia nvarchar(255),
    SocNumeroAutorizzazione nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (ID_Config)
);

CREATE TABLE TContattiClienti (
    Codice nvarchar(50) NOT NULL,
    Descrizione nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (Codice)
);

CREATE TABLE TContattiFornitori (
    Codice nvarchar(50) NOT NULL,
    Descrizione nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (Codice)
);

CREATE TABLE TDestinazioniClienti (
    Codice nvarchar(50) NOT NULL,
    Descrizione nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (Codice)
);

CREATE TABLE TDestinazioniFornitori (
    Codice nvarchar(50) NOT NULL,
    Descrizione nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (Codice)
);

CREATE TABLE TDettaglioCommesseClienti (
    gCodCommessa uniqueidentifier NOT NULL,
    Riga int NOT NULL,
    Id_CodArticolo uniqueidentifier,
    Quantita decimal(18,4),
    Id_UnitaMisura nvarchar(255),
    Prezzo_Lordo decimal(18,4),
    Prezzo_Netto decimal(18,4),
    Sconto int,
    Note nvarchar(4000),
    cDescrizione nvarchar(255),
    cDTipoRiga nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (gCodCommessa, Riga)
);

CREATE TABLE TDettaglioFattureAccompagnatorieClienti (
    gCodFattura uniqueidentifier NOT NULL,
    Riga int NOT NULL,
    Id_CodArticolo uniqueidentifier,
    Quantita decimal(18,4),
    Id_UnitaMisura nvarchar(255),
    Id_CodiceIva nvarchar(255),
    Prezzo_Lordo decimal(18,4),
    Prezzo_Netto decimal(18,4),
    Sconto int,
    Note nvarchar(4000),
    cDescrizione nvarchar(255),
    cDTipoRiga nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (gCodFattura, Riga)
);

CREATE TABLE TDettaglioFattureClienti (
    gCodFattura uniqueidentifier NOT NULL,
    Riga int NOT NULL,
    Id_CodArticolo uniqueidentifier,
    Quantita decimal(18,4),
    Id_UnitaMisura nvarchar(255),
    Id_CodiceIva nvarchar(255),
    Prezzo_Lordo decimal(18,4),
    Prezzo_Netto decimal(18,4),
    Sconto int,
    Sconto2 int,
    cFornCodeArt nvarchar(255),
    Note nvarchar(4000),
    cDescrizione nvarchar(255),
    cDTipoRiga nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (gCodFattura, Riga)
);

CREATE TABLE TDettaglioFattureFornitori (
    gCodFattura uniqueidentifier NOT NULL,
    Riga int NOT NULL,
    Id_CodArticolo uniqueidentifier,
    Quantita decimal(18,4),
    Id_UnitaMisura nvarchar(255),
    Id_CodiceIva nvarchar(255),
    Prezzo_Lordo decimal(18,4),
    Prezzo_Netto decimal(18,4),
    Sconto int,
    Note nvarchar(4000),
    cDescrizione nvarchar(255),
    cDTipoRiga nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (gCodFattura, Riga)
);

CREATE TABLE TDettaglioInventari (
    Codice nvarchar(50) NOT NULL,
    Descrizione nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (Codice)
);

CREATE TABLE TDettaglioMovimenti (
    Id_Movimento uniqueidentifier NOT NULL,
    Riga int NOT NULL,
    Id_CodArticolo uniqueidentifier,
    Quantita decimal(18,4),
    Id_UnitaMisura nvarchar(255),
    Id_CodiceIva nvarchar(255),
    Prezzo_Lordo decimal(18,4),
    Prezzo_Netto decimal(18,4),
    Sconto int,
    Sconto2 int,
    cFornCodeArt nvarchar(255),
    Note nvarchar(4000),
    cDescrizione nvarchar(255),
    cDTipoRiga nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (Id_Movimento, Riga)
);

CREATE TABLE TDettaglioOfferteClienti (
    gCodOfferta uniqueidentifier NOT NULL,
    Riga int NOT NULL,
    Id_CodArticolo uniqueidentifier,
    Quantita decimal(18,4),
    Id_UnitaMisura nvarchar(255),
    Id_CodiceIva nvarchar(255),
    Prezzo_Lordo decimal(18,4),
    Prezzo_Netto decimal(18,4),
    Sconto int,
    Note nvarchar(4000),
    cDescrizione nvarchar(255),
    cDTipoRiga nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (gCodOfferta, Riga)
);

CREATE TABLE TDettaglioOfferteFornitori (
    gCodOfferta uniqueidentifier NOT NULL,
    Riga int NOT NULL,
    Id_CodArticolo uniqueidentifier,
    Quantita decimal(18,4),
    Id_UnitaMisura nvarchar(255),
    Id_CodiceIva nvarchar(255),
    Prezzo_Lordo decimal(18,4),
    Prezzo_Netto decimal(18,4),
    Sconto int,
    Note nvarchar(4000),
    cDescrizione nvarchar(255),
    cDTipoRiga nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (gCodOfferta, Riga)
);

CREATE TABLE TDettaglioOrdiniClienti (
    gCodOrdine uniqueidentifier NOT NULL,
    Riga int NOT NULL,
    Id_CodArticolo uniqueidentifier,
    Quantita decimal(18,4),
    Id_UnitaMisura nvarchar(255),
    Id_CodiceIva nvarchar(255),
    Prezzo_Lordo decimal(18,4),
    Prezzo_Netto decimal(18,4),
    Sconto int,
    Note nvarchar(4000),
    cDescrizione nvarchar(255),
    cDTipoRiga nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (gCodOrdine, Riga)
);

CREATE TABLE TDettaglioOrdiniFornitori (
    gCodOrdine uniqueidentifier NOT NULL,
    Riga int NOT NULL,
    Id_CodArticolo uniqueidentifier,
    Quantita decimal(18,4),
    Id_UnitaMisura nvarchar(255),
    Id_CodiceIva nvarchar(255),
    Prezzo_Lordo decimal(18,4),
    Prezzo_Netto decimal(18,4),
    Sconto int,
    Note nvarchar(4000),
    cDescrizione nvarchar(255),
    cDTipoRiga nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (gCodOrdine, Riga)
);

CREATE TABLE TDettaglioPagamenti (
    Codice nvarchar(50) NOT NULL,
    Descrizione nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (Codice)
);

CREATE TABLE TDettaglioParametriProdotto (
    Codice nvarchar(50) NOT NULL,
    Descrizione nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (Codice)
);

CREATE TABLE TDettaglioReports (
    gDDoc uniqueidentifier NOT NULL,
    cDDoc nvarchar(255),
    Riga int NOT NULL,
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (gDDoc, Riga)
);

CREATE TABLE TDipendenti (
    gCodDip uniqueidentifier NOT NULL,
    Nome nvarchar(255),
    Cognome nvarchar(255),
    Cod_Cliente nvarchar(255),
    Cod_Destinazione uniqueidentifier,
    Data_Assunzione datetime,
    Data_Nascita datetime,
    Tipo_Appalto nvarchar(255),
    Autorizzazione nvarchar(255),
    Foto varbinary(8000),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (gCodDip)
);

CREATE TABLE TDistinta (
    Id_Distinta uniqueidentifier NOT NULL,
    Padre uniqueidentifier,
    Figlio uniqueidentifier,
    Qt decimal(18,4),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (Id_Distinta)
);

CREATE TABLE TEffetti (
    gEffetti uniqueidentifier NOT NULL,
    esecia uniqueidentifier,
    regcia uniqueidentifier,
    bancia uniqueidentifier,
    acccia uniqueidentifier,
    tipologia int,
    effdtins datetime,
    effdtdoc datetime,
    effdtscad datetime,
    effdtincasso datetime,
    effdtincpag datetime,
    effnumdoc nvarchar(255),
    effdescr nvarchar(255),
    effimporto decimal(18,4),
    effacconto decimal(18,4),
    effresiduo decimal(18,4),
    effciadare uniqueidentifier,
    effciaavere uniqueidentifier,
    effanagdare int,
    effanagavere int,
    effscaduto bit,
    effincasso bit,
    effincpag bit,
    effstato bit,
    regcia1 int,
    regcia2 int,
    effchiusura bit,
    regpadre int,
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (gEffetti)
);

CREATE TABLE TEsercizi (
    Codice nvarchar(50) NOT NULL,
    Descrizione nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (Codice)
);

CREATE TABLE TFattureAccompagnatorieClienti (
    gCodFatturaCliente uniqueidentifier NOT NULL,
    dTFatClDDoc datetime,
    cClientCode nvarchar(255),
    cTFatClAnno nvarchar(255),
    cTFatClTipo nvarchar(255),
    cTFatClSerie nvarchar(255),
    nTFatClNDoc int,
    ScontoPerc decimal(18,4),
    ScontoImporto decimal(18,4),
    QtaTotale decimal(18,4),
    PrezzoTotaleLordo decimal(18,4),
    PrezzoTotaleNetto decimal(18,4),
    PrezzoFinale decimal(18,4),
    Note nvarchar(4000),
    CodDestinazione uniqueidentifier,
    Id_Pagamento nvarchar(255),
    cPathAllegato nvarchar(255),
    cTOggetto nvarchar(255),
    cTIntest nvarchar(255),
    cTPiede nvarchar(255),
    CodVettore uniqueidentifier,
    Data_Trasporto datetime,
    Peso_Kg decimal(18,4),
    Colli decimal(18,4),
    Porto uniqueidentifier,
    AspettoBeni uniqueidentifier,
    Destinazione_Manuale nvarchar(255),
    TrasportoACuraDel int,
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (gCodFatturaCliente)
);

CREATE TABLE TFattureClienti (
    gCodFatturaCliente uniqueidentifier NOT NULL,
    dTFatClDDoc datetime,
    cClientCode nvarchar(255),
    cTFatClAnno nvarchar(255),
    cTFatClTipo nvarchar(255),
    cTFatClSerie nvarchar(255),
    nTFatClNDoc int,
    ScontoPerc decimal(18,4),
    ScontoImporto decimal(18,4),
    QtaTotale decimal(18,4),
    PrezzoTotaleLordo decimal(18,4),
    PrezzoTotaleNetto decimal(18,4),
    PrezzoFinale decimal(18,4),
    Note nvarchar(4000),
    CodDestinazione uniqueidentifier,
    Id_Pagamento nvarchar(255),
    cPathAllegato nvarchar(255),
    cTOggetto nvarchar(255),
    cTIntest nvarchar(255),
    cTPiede nvarchar(255),
    cTFatClTipoFattPAPubblica bit,
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (gCodFatturaCliente)
);

CREATE TABLE TFattureFornitori (
    gCodFatturaFornitore uniqueidentifier NOT NULL,
    dTFatClDDoc datetime,
    cFornCode nvarchar(255),
    cTFatClAnno nvarchar(255),
    nProtocollo nvarchar(255),
    cTFatClSerie nvarchar(255),
    nTFatClNDoc int,
    ScontoPerc decimal(18,4),
    ScontoImporto decimal(18,4),
    QtaTotale decimal(18,4),
    PrezzoTotaleLordo decimal(18,4),
    PrezzoTotaleNetto decimal(18,4),
    PrezzoFinale decimal(18,4),
    Note nvarchar(4000),
    CodDestinazione uniqueidentifier,
    Id_Pagamento nvarchar(255),
    cPathAllegato nvarchar(255),
    cTFatClTipo nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (gCodFatturaFornitore)
);

CREATE TABLE TFornitori (
    CodForn nvarchar(50) NOT NULL,
    RagSoc nvarchar(255),
    Email nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (CodForn)
);

CREATE TABLE TGiacenze (
    Codice nvarchar(50) NOT NULL,
    Descrizione nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (Codice)
);

CREATE TABLE TIntestatariCausaliPN (
    Codice nvarchar(50) NOT NULL,
    Descrizione nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (Codice)
);

CREATE TABLE TInventari (
    CodInventario uniqueidentifier NOT NULL,
    Id_Magazzino nvarchar(255),
    Azzeramento_Automatico bit,
    Data datetime,
    Stato bit,
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (CodInventario)
);

CREATE TABLE TLog (
    ID int IDENTITY(1,1) PRIMARY KEY,
    DataOra datetime,
    Messaggio nvarchar(4000),
    Categoria nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50)
);

CREATE TABLE TMaban (
    gMaban uniqueidentifier NOT NULL,
    Descrizione nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (gMaban)
);

CREATE TABLE TMacar (
    gMacar uniqueidentifier NOT NULL,
    esecia uniqueidentifier,
    regcia uniqueidentifier,
    carcia uniqueidentifier,
    mcrdescr nvarchar(255),
    mcrdtins datetime,
    mcrdtdoc datetime,
    mcrnumdoc nvarchar(255),
    mcrdare real,
    mcravere real,
    mcrstato bit,
    mcrchiusura bit,
    regpadre uniqueidentifier,
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (gMacar)
);

CREATE TABLE TMacas (
    gMacas uniqueidentifier NOT NULL,
    Descrizione nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (gMacas)
);

CREATE TABLE TMacli (
    gMacli uniqueidentifier NOT NULL,
    Descrizione nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (gMacli)
);

CREATE TABLE TMafor (
    gMafor uniqueidentifier NOT NULL,
    Descrizione nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (gMafor)
);

CREATE TABLE TMagazzini (
    CodMagazzino nvarchar(50) NOT NULL,
    Descrizione nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (CodMagazzino)
);

CREATE TABLE TMapf (
    gMapf uniqueidentifier NOT NULL,
    Descrizione nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (gMapf)
);

CREATE TABLE TMovimenti (
    CodMovimento uniqueidentifier NOT NULL,
    Data_Inserimento datetime,
    Id_Causale nvarchar(255),
    Segno int,
    Id_Magazzino nvarchar(255),
    CodiceIntestatario nvarchar(255),
    TipoIntestatario nvarchar(255),
    ScontoPerc decimal(18,4),
    ScontoImporto decimal(18,4),
    QtaTotale decimal(18,4),
    PrezzoTotaleLordo decimal(18,4),
    PrezzoTotaleNetto decimal(18,4),
    PrezzoFinale decimal(18,4),
    Note nvarchar(4000),
    Chiuso bit,
    DataConferma datetime,
    cTMovMaAnno nvarchar(255),
    cTMovMaSerie nvarchar(255),
    Id_Movimento int,
    CodDestinazione uniqueidentifier,
    Id_Pagamento nvarchar(255),
    cTOggetto nvarchar(255),
    cTIntest nvarchar(255),
    cTPiede nvarchar(255),
    CodVettore uniqueidentifier,
    Data_Trasporto datetime,
    bFatturata bit,
    Peso_Kg decimal(18,4),
    Colli decimal(18,4),
    Porto uniqueidentifier,
    AspettoBeni uniqueidentifier,
    Destinazione_Manuale nvarchar(255),
    TrasportoACuraDel int,
    bVisualizzaPrezziInStampa bit,
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (CodMovimento)
);

CREATE TABLE TOfferteClienti (
    gCodOfferta uniqueidentifier NOT NULL,
    dData_Inserimento datetime,
    cClientCode nvarchar(255),
    ScontoPerc int,
    ScontoImporto decimal(18,4),
    QtaTotale decimal(18,4),
    PrezzoTotaleLordo decimal(18,4),
    PrezzoTotaleNetto decimal(18,4),
    PrezzoFinale decimal(18,4),
    Note nvarchar(4000),
    Suspend bit,
    cTOffClSerie nvarchar(255),
    cTOffClAnno nvarchar(255),
    nId_Offerta int,
    CodDestinazione uniqueidentifier,
    Id_Pagamento nvarchar(255),
    cTofferOggetto nvarchar(255),
    cTofferIntest nvarchar(255),
    cTofferPiede nvarchar(255),
    cPathAllegato nvarchar(255),
    dDataConferma datetime,
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (gCodOfferta)
);

CREATE TABLE TOfferteFornitori (
    gCodOfferta uniqueidentifier NOT NULL,
    dData_Inserimento datetime,
    cFornCode nvarchar(255),
    ScontoPerc decimal(18,4),
    ScontoImporto decimal(18,4),
    QtaTotale decimal(18,4),
    PrezzoTotaleLordo decimal(18,4),
    PrezzoTotaleNetto decimal(18,4),
    PrezzoFinale decimal(18,4),
    Note nvarchar(4000),
    Suspend bit,
    cTOffClSerie nvarchar(255),
    cTOffClAnno nvarchar(255),
    nId_Offerta int,
    CodDestinazione uniqueidentifier,
    Id_Pagamento nvarchar(255),
    cPathAllegato nvarchar(255),
    dDataConferma datetime,
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (gCodOfferta)
);

CREATE TABLE TOrdiniClienti (
    gCodOfferta uniqueidentifier,
    gCodOrdineCliente uniqueidentifier NOT NULL,
    dTOrdClCData datetime,
    cClientCode nvarchar(255),
    cTOrdClAnno nvarchar(255),
    cTOrdClSerie nvarchar(255),
    nTOrdClNDoc int,
    ScontoPerc decimal(18,4),
    ScontoImporto decimal(18,4),
    QtaTotale decimal(18,4),
    PrezzoTotaleLordo decimal(18,4),
    PrezzoTotaleNetto decimal(18,4),
    PrezzoFinale decimal(18,4),
    Note nvarchar(4000),
    CodDestinazione uniqueidentifier,
    Id_Pagamento nvarchar(255),
    cPathAllegato nvarchar(255),
    cTorderOggetto nvarchar(255),
    cTorderIntest nvarchar(255),
    cTorderPiede nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (gCodOrdineCliente)
);

CREATE TABLE TOrdiniFornitori (
    gCodOrdineFornitore uniqueidentifier NOT NULL,
    dTOrdClCData datetime,
    cFornCode nvarchar(255),
    cTOrdClAnno nvarchar(255),
    cTOrdClSerie nvarchar(255),
    nTOrdClNDoc int,
    ScontoPerc decimal(18,4),
    ScontoImporto decimal(18,4),
    QtaTotale decimal(18,4),
    PrezzoTotaleLordo decimal(18,4),
    PrezzoTotaleNetto decimal(18,4),
    PrezzoFinale decimal(18,4),
    Note nvarchar(4000),
    CodDestinazione uniqueidentifier,
    Id_Pagamento nvarchar(255),
    cPathAllegato nvarchar(255),
    cTorderOggetto nvarchar(255),
    cTorderIntest nvarchar(255),
    cTorderPiede nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (gCodOrdineFornitore)
);

CREATE TABLE TPagamenti (
    CodPagamento nvarchar(50) NOT NULL,
    Descrizione nvarchar(255),
    lCoordinateBancarie bit,
    lCoordinateBancarieCliente bit,
    ModPagamentoFattPA nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (CodPagamento)
);

CREATE TABLE TParametriProdotto (
    Codice nvarchar(50) NOT NULL,
    Descrizione nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (Codice)
);

CREATE TABLE TPorto (
    Codice nvarchar(50) NOT NULL,
    Descrizione nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (Codice)
);

CREATE TABLE TRate (
    gCodScadenzeDocPag uniqueidentifier NOT NULL,
    gCodDoc uniqueidentifier,
    nNumDocPag int,
    dDataDocPag datetime,
    nImporto decimal(18,4),
    note nvarchar(4000),
    Annullato bit,
    Tipo_Documento nvarchar(255),
    esecia uniqueidentifier,
    regcia uniqueidentifier,
    ratcia uniqueidentifier,
    acccia uniqueidentifier,
    caucia uniqueidentifier,
    tipologia int,
    ratdtins datetime,
    ratdtdoc datetime,
    ratdtscad datetime,
    ratdtpag datetime,
    ratnumdoc nvarchar(255),
    ratdescr nvarchar(255),
    ratnumrata int,
    rattotrate int,
    ratacconto decimal(18,4),
    ratresiduo decimal(18,4),
    ratciadare uniqueidentifier,
    ratciaavere uniqueidentifier,
    ratanagdare int,
    ratanagavere int,
    ratscaduta bit,
    ratpagata bit,
    ratstato bit,
    ratchiusura bit,
    regpadre int,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (gCodScadenzeDocPag)
);

CREATE TABLE TRatePN (
    gCodScadenzeDocPag uniqueidentifier NOT NULL,
    dDataDocPag datetime,
    nImporto decimal(18,4),
    Annullato bit,
    regcia uniqueidentifier,
    ratdtscad datetime,
    ratdtpag datetime,
    ratnumdoc nvarchar(255),
    ratdescr nvarchar(255),
    ratnumrata int,
    rattotrate int,
    ratacconto decimal(18,4),
    ratresiduo decimal(18,4),
    ratscaduta bit,
    ratpagata bit,
    ratchiusura bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (gCodScadenzeDocPag)
);

CREATE TABLE TRegistrazioniPN (
    Codice nvarchar(50) NOT NULL,
    Descrizione nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (Codice)
);

CREATE TABLE TReports (
    gTDoc uniqueidentifier NOT NULL,
    cTDoc nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (gTDoc)
);

CREATE TABLE TRiba (
    gRiba uniqueidentifier NOT NULL,
    regcia uniqueidentifier,
    ribdtscad datetime,
    ribdtincpag datetime,
    ribnumdoc nvarchar(255),
    ribdescr nvarchar(255),
    ribimporto decimal(18,4),
    ribscaduto bit,
    ribnumriba int,
    ribtotriba int,
    ribincpag bit,
    ribchiusura bit,
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (gRiba)
);

CREATE TABLE TUnitaMisura (
    Codice nvarchar(50) NOT NULL,
    Descrizione nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (Codice)
);

CREATE TABLE TUtenti (
    cUtentiCode nvarchar(50) NOT NULL,
    cUtentiPassw nvarchar(255),
    Configuration nvarchar(4000),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (cUtentiCode)
);

CREATE TABLE TVettori (
    gCodVettore uniqueidentifier NOT NULL,
    cNome nvarchar(255),
    Annullato bit,
    DataOraCreazione datetime,
    DataOraUltimaVariazione datetime,
    cQltUtentiCode nvarchar(50),
    cQltUtentiCodeCorrente nvarchar(50),
    PRIMARY KEY (gCodVettore)
);
