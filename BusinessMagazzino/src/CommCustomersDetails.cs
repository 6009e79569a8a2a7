/*
 * Reads and fills order detail lines in table TDettaglioCommesseClienti. Each line is identified
 * by the pair gCodCommessa and Riga. GetEntry loads one line with both key values, and
 * InsertUpdate writes twelve values into it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace BusinessMagazzino
{
    public class CommCustomersDetails : BusinessTable
    {
        protected override DALMagazzino.DBaseTable DBaseTable
        {
            get { return m_TableDettCommesse; }
        }
        //---------------------------------------------------------------------
        #region InsertUpdate

        public void InsertUpdate(
		ManageDataEntry dataEntry,
		int myRow,
		Guid gCodCommessa,
		Guid Id_CodArticolo,
		decimal Quantita,
		string Id_UnitaMisura,
		decimal grossPrice, decimal netPrice, int discountPerc,
		string note, string cDescrizione,
		string cDTipoRiga, bool Annullato
        )
		{		
			// myRow goes to Riga and discountPerc, an int, goes to Sconto. grossPrice and netPrice
			// fill Prezzo_Lordo and Prezzo_Netto as given, with no calculation between them.
			DataRow row = dataEntry.DataEntryDataRow;

			// Both key columns are rewritten here, so the values passed should equal the keys the
			// entry was loaded with.
			row["gCodCommessa"] = gCodCommessa;
			row["Riga"] = myRow;
			row["Id_CodArticolo"] = Id_CodArticolo;
			row["Quantita"] = Quantita;
            row["Id_UnitaMisura"] = Id_UnitaMisura;
            row["Prezzo_Lordo"] = grossPrice;
            row["Prezzo_Netto"] = netPrice;
            row["Sconto"] = discountPerc;
            row["Note"] = note;
			row["cDescrizione"] = cDescrizione;
			row["cDTipoRiga"] = cDTipoRiga;
			row["Annullato"] = Annullato;
        }

        /// <summary>
        /// The key is composite, so valueKeys must supply two values in the order gCodCommessa then
        /// Riga, for example the order Guid and line number 3.
        /// </summary>
        public override ManageDataEntry GetEntry(bool lockRecord,
                                                SqlTransaction transaction,
                                                params object[] valueKeys)
        {
            DALMagazzino.SQLDBaseTable dalTable = new DALMagazzino.SQLDBaseTable("TDettaglioCommesseClienti");
            dalTable.SetConnection(m_SqlConnection, transaction);
            ManageDataEntry dataEntry = new ManageDataEntry(dalTable,
                new string[] { "gCodCommessa", "Riga" },
                valueKeys,
                new object[] { -1 });
            dataEntry.load(lockRecord);

            return dataEntry;
        }

        #endregion InsertUpdate
        //---------------------------------------------------------------------
        private DALMagazzino.SQLDBaseTable m_TableDettCommesse = new DALMagazzino.SQLDBaseTable("TDettaglioCommesseClienti");
    }
}
