/*
 * Fills and loads the line items of customer offers in TDettaglioOfferteClienti; each line is
 * keyed by its offer Guid plus a row number. GetEntry loads a line with the given transaction,
 * then InsertUpdate writes the values into that loaded row without saving it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using CryptoGame;
using DALMagazzino;
using SharedMagazzino;

namespace BusinessMagazzino
{
	public class OffersCustomersDetails : BusinessTable
	{
        DBaseTable m_TableDettOfferte = new SQLDBaseTable("TDettaglioOfferteClienti");

        protected override DBaseTable DBaseTable
        {
            get { return m_TableDettOfferte; }
        }

        public void InsertUpdate (ManageDataEntry dataEntry, int myRow, Guid gCodOfferta, Guid Id_CodArticolo, decimal Quantita, string Id_UnitaMisura, 
                                  string Id_CodiceIva, decimal grossPrice , decimal netPrice , int discountPerc , string note ,string cDescrizione,
                                  string cDTipoRiga, bool Annullato)
        {
            // Columns are resolved by name on the loaded row; a name absent from its table makes
            // the indexer throw.
            DataRow editRow = dataEntry.DataEntryDataRow;

            editRow["gCodOfferta"]      = gCodOfferta;
            // myRow is stored as Riga. Together with gCodOfferta it forms the key GetEntry looks
            // up.
            editRow["Riga"]             = myRow;
            editRow["Id_CodArticolo"]   = Id_CodArticolo;
            editRow["Quantita"]         = Quantita;
            editRow["Id_UnitaMisura"]   = Id_UnitaMisura;
            editRow["Id_CodiceIva"]     = Id_CodiceIva;
            editRow["Prezzo_Lordo"]     = grossPrice;
            editRow["Prezzo_Netto"]     = netPrice;
            editRow["Sconto"]			= discountPerc;
            editRow["Note"]             = note;
            editRow["cDescrizione"]		= cDescrizione;
            editRow["cDTipoRiga"]       = cDTipoRiga;
            editRow["Annullato"]        = Annullato;
        }


        public override ManageDataEntry GetEntry (bool lockRecord, SqlTransaction transaction, params object[] valueKeys)
		{
            DBaseTable editTable = new SQLDBaseTable("TDettaglioOfferteClienti");
            editTable.SetConnection(m_SqlConnection, transaction);
			ManageDataEntry dataEntry = new
				ManageDataEntry(editTable, new string[]{"gCodOfferta", "Riga"},
                 valueKeys, new object[]{-1});

			dataEntry.load(lockRecord);
			return dataEntry;
		}
	}
}
