/*
 * Reads and fills movement detail lines in TDettaglioMovimenti. Each line belongs to a movement
 * header through Id_Movimento and is numbered by Riga. GetEntry loads one line under the caller's
 * transaction. InsertUpdate then sets every column of that line, including article, quantity,
 * unit, VAT code, prices, two discounts and the cancel flag. It holds the same columns as the
 * customer invoice lines.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DALMagazzino;

namespace BusinessMagazzino
{
    public class MovementsDetails : BusinessTable 
    {
        SQLDBaseTable m_TableDettMovimenti = new SQLDBaseTable("TDettaglioMovimenti");

        protected override DALMagazzino.DBaseTable DBaseTable
        {
            get 
            {
                return m_TableDettMovimenti; 
            }
        }		

        #region INQUIRY

        /// <summary>
        /// Writes into the row GetEntry loaded, so Id_Movimento and myRow should match the key used
        /// there; nothing is saved here.
        /// </summary>
        public void InsertUpdate(ManageDataEntry dataEntry, int myRow, Guid Id_Movimento, Guid Id_CodArticolo, decimal Quantita, string Id_UnitaMisura, string Id_CodiceIva, decimal grossPrice, decimal netPrice,
                                  int discountPerc, int discountPerc2, string cFornCodeArt, string note, string cDescrizione, string cDTipoRiga, bool Annullato)
        {
            DataRow row = dataEntry.DataEntryDataRow;

            row["Id_Movimento"] = Id_Movimento;    
            // The line number is taken as given; the code does not check for gaps or duplicates.
            row["Riga"] = myRow;            
            row["Id_CodArticolo"] = Id_CodArticolo;
            row["Quantita"] = Quantita;
            row["Id_UnitaMisura"] = Id_UnitaMisura;
            row["Id_CodiceIva"] = Id_CodiceIva;
            row["Prezzo_Lordo"] = grossPrice;
            row["Prezzo_Netto"] = netPrice;
            // Both discounts are whole-number percentages.
            row["Sconto"] = discountPerc;
            row["Sconto2"] = discountPerc2;
            row["cFornCodeArt"] = cFornCodeArt;
            row["Note"] = note;
            row["cDescrizione"] = cDescrizione;
            row["cDTipoRiga"] = cDTipoRiga;
            // Annullato marks a cancelled line; the article inquiry in Movements leaves out lines
            // with this flag set.
            row["Annullato"] = Annullato;
        }

        /// <summary>
        /// The composite key is Id_Movimento plus Riga, with the default value -1 for each part
        /// when no key is given.
        /// </summary>
        public override ManageDataEntry GetEntry(bool lockRecord, SqlTransaction transaction, params object[] valueKeys)
        {
            // A fresh table object per call, bound to the shared connection and the given
            // transaction.
            SQLDBaseTable m_TableDettMovimenti = new SQLDBaseTable("TDettaglioMovimenti");
            m_TableDettMovimenti.SetConnection(m_SqlConnection, transaction);
            ManageDataEntry dataEntry = new ManageDataEntry(m_TableDettMovimenti, new string[] { "Id_Movimento", "Riga" }, valueKeys, new object[] { -1, -1 });

            dataEntry.load(lockRecord);
            return dataEntry;
        }

        #endregion     
    }
}
