-- Dati d'esempio per il riquadro dell'add-in: configurazione, un fornitore, la serie delle
-- fatture fornitori del 2026 e l'articolo della riga "Totale Fattura".
INSERT INTO TConfigurazione (ID_Config, AttachmentsFolder, Annullato) VALUES (0, 'Allegati', 0);
INSERT INTO TFornitori (CodForn, RagSoc, Email, Annullato) VALUES ('F01', 'Forniture Rossi Srl', 'fatture@rossi.it', 0);
INSERT INTO TbNmrDoc (gCodNmrDoc, cNmrDocAnno, cNmrDocSerie, nNmrDocPKeyword, lNmrDocFFo, Annullato) VALUES ('5d0c3c1e-7a42-4c55-9b1e-2f6a8d3e4b01', '2026', 'A', 0, 1, 0);
INSERT INTO TArticoli (Id_Art, CodArt, Descrizione, Totale_Fattura_Acquisto, Annullato) VALUES ('9b7e1f2a-3c4d-4e5f-8a9b-0c1d2e3f4a5b', 'TOTFAT', 'Totale fattura acquisto', 1, 0);
