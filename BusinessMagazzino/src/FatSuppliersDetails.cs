/*
 * Reads and fills supplier invoice lines in TDettaglioFattureFornitori, keyed by gCodFattura plus
 * Riga. GetEntry loads the line for a key, and InsertUpdate then copies the line's values into the
 * loaded entry's DataRow.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using DALMagazzino;

namespace BusinessMagazzino
{
    public class FatSuppliersDetails : BusinessTable 
    {
        
        SQLDBaseTable tableDettFatture = new SQLDBaseTable("TDettaglioFattureFornitori");

        protected override DALMagazzino.DBaseTable DBaseTable
        {
            get 
            {
                return tableDettFatture; 
            }
        }

        /// <summary>
        /// Same column layout as the customer line writer, but with one discount only and no
        /// supplier article code; myRow goes to Riga.
        /// </summary>
        public void InsertUpdate(ManageDataEntry dataEntry, int myRow, Guid gCodFattura, Guid Id_CodArticolo, decimal Quantita, string Id_UnitaMisura, string Id_CodiceIva, decimal grossPrice, decimal netPrice,
                                  int discountPerc, string note, string cDescrizione, string cDTipoRiga, bool Annullato)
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
            // Sconto takes a whole-number percentage.
            row["Sconto"] = discountPerc;

            row["Note"] = note;
            row["cDescrizione"] = cDescrizione;
            row["cDTipoRiga"] = cDTipoRiga;
            row["Annullato"] = Annullato;
        }

        public override ManageDataEntry GetEntry(bool lockRecord, SqlTransaction transaction, params object[] valueKeys)
        {
            // A new table object per call, tied to the caller's transaction, with -1 as the
            // default for each of the two key columns.
            SQLDBaseTable tableDettFatture = new SQLDBaseTable("TDettaglioFattureFornitori");
            tableDettFatture.SetConnection(m_SqlConnection, transaction);
            ManageDataEntry dataEntry = new ManageDataEntry(tableDettFatture, new string[] { "gCodFattura", "Riga" }, valueKeys, new object[] { -1, -1 });

            dataEntry.load(lockRecord);
            return dataEntry;
        }
    }
}
