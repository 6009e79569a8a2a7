/*
 * Reads and fills customer invoice lines in TDettaglioFattureClienti, where each line is
 * identified by the invoice Guid plus its row number. GetEntry loads the line as a
 * ManageDataEntry, and InsertUpdate then copies every field of the line into that entry's DataRow,
 * ready for the base class to persist.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using DALMagazzino;

namespace BusinessMagazzino
{
    public class FatCustomersDetails : BusinessTable 
    {
        /// <summary>
        /// Table object handed out by DBaseTable; GetEntry uses its own instance instead.
        /// </summary>
        SQLDBaseTable m_TableDettFatture = new SQLDBaseTable("TDettaglioFattureClienti");

        protected override DALMagazzino.DBaseTable DBaseTable
        {
            get 
            {
                return m_TableDettFatture; 
            }
        }

        /// <summary>
        /// Writes into the row already loaded by GetEntry, so the same key values should be passed
        /// here; myRow lands in column Riga.
        /// </summary>
        public void InsertUpdate(ManageDataEntry dataEntry, int myRow, Guid gCodFattura, Guid Id_CodArticolo, decimal Quantita, string Id_UnitaMisura, string Id_CodiceIva, decimal grossPrice, decimal netPrice,
                                  int discountPerc, int discountPerc2, string cFornCodeArt, string note, string cDescrizione, string cDTipoRiga, bool Annullato)
        {
            DataRow row = dataEntry.DataEntryDataRow;

            row["gCodFattura"] = gCodFattura;
            row["Riga"] = myRow;
            row["Id_CodArticolo"] = Id_CodArticolo;
            row["Quantita"] = Quantita;
            row["Id_UnitaMisura"] = Id_UnitaMisura;
            row["Id_CodiceIva"] = Id_CodiceIva;
            row["Prezzo_Lordo"] = grossPrice;
            row["Prezzo_Netto"] = netPrice;
            // The two discounts are whole-number percentages, held in Sconto and Sconto2, while
            // the prices are decimals.
            row["Sconto"] = discountPerc;
            row["Sconto2"] = discountPerc2;
            row["cFornCodeArt"] = cFornCodeArt;
            row["Note"] = note;
            row["cDescrizione"] = cDescrizione;
            row["cDTipoRiga"] = cDTipoRiga;
            row["Annullato"] = Annullato;
        }

        /// <summary>
        /// The key is gCodFattura plus Riga, with the default value -1 for each of the two key
        /// columns.
        /// </summary>
        public override ManageDataEntry GetEntry(bool lockRecord, SqlTransaction transaction, params object[] valueKeys)
        {
            // Bound to the shared connection and the caller's transaction before the entry is
            // built, so the load runs inside that transaction.
            SQLDBaseTable tableDettFatture = new SQLDBaseTable("TDettaglioFattureClienti");
            tableDettFatture.SetConnection(m_SqlConnection, transaction);
            ManageDataEntry dataEntry = new ManageDataEntry(tableDettFatture, new string[] { "gCodFattura", "Riga" }, valueKeys, new object[] { -1, -1 });

            dataEntry.load(lockRecord);
            return dataEntry;
        }
    }
}
