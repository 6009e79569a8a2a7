/*
 * Reads and fills detail lines of accompanying invoices in table
 * TDettaglioFattureAccompagnatorieClienti. Each line is identified by gCodFattura plus Riga.
 * GetEntry loads one line with both keys, and InsertUpdate writes thirteen values, including a VAT
 * code column, into it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace BusinessMagazzino
{
    public class FatAccompagnatorieCustomersDetails : BusinessTable
    {
        protected override DALMagazzino.DBaseTable DBaseTable
        {
            get { return m_TableDettFatture; }
        }
        //---------------------------------------------------------------------
        #region InsertUpdate

        public void InsertUpdate(
		ManageDataEntry dataEntry,
		int myRow,
		Guid gCodFattura,
		Guid Id_CodArticolo,
		decimal Quantita,
		string Id_UnitaMisura,
		string Id_CodiceIva,
		decimal grossPrice, decimal netPrice, int discountPerc,
		string note, string cDescrizione,
		string cDTipoRiga, bool Annullato
        )
		{		
			// myRow is stored as Riga and discountPerc as Sconto. grossPrice and netPrice go to
			// Prezzo_Lordo and Prezzo_Netto unchanged.
			DataRow row = dataEntry.DataEntryDataRow;

			row["gCodFattura"] = gCodFattura;
			row["Riga"] = myRow;
			row["Id_CodArticolo"] = Id_CodArticolo;
			row["Quantita"] = Quantita;
            row["Id_UnitaMisura"] = Id_UnitaMisura;
            // Id_CodiceIva is written as a string code.
            row["Id_CodiceIva"] = Id_CodiceIva;
            row["Prezzo_Lordo"] = grossPrice;
            row["Prezzo_Netto"] = netPrice;
            row["Sconto"] = discountPerc;
            row["Note"] = note;
			row["cDescrizione"] = cDescrizione;
			row["cDTipoRiga"] = cDTipoRiga;
			// Annullato only marks the line; the row stays in the entry either way.
			row["Annullato"] = Annullato;
        }

        /// <summary>
        /// valueKeys must give two values in key order, invoice Guid then line number. For example,
        /// an invoice Guid with 1 selects its first line.
        /// </summary>
        public override ManageDataEntry GetEntry(bool lockRecord,
                                                SqlTransaction transaction,
                                                params object[] valueKeys)
        {
            DALMagazzino.SQLDBaseTable dalTable = new DALMagazzino.SQLDBaseTable("TDettaglioFattureAccompagnatorieClienti");
            dalTable.SetConnection(m_SqlConnection, transaction);
            ManageDataEntry dataEntry = new ManageDataEntry(dalTable,
                new string[] { "gCodFattura", "Riga" },
                valueKeys,
                new object[] { -1 });
            dataEntry.load(lockRecord);

            return dataEntry;
        }

        #endregion InsertUpdate
        //---------------------------------------------------------------------
        private DALMagazzino.SQLDBaseTable m_TableDettFatture = new DALMagazzino.SQLDBaseTable("TDettaglioFattureAccompagnatorieClienti");
    }
}
