/*
 * Fills and loads supplier offer lines in TDettaglioOfferteFornitori, keyed by offer Guid and row
 * number. GetEntry loads one line with the caller's transaction, and InsertUpdate writes into that
 * row without saving it.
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
	public class OffersSuppliersDetails : BusinessTable
	{

        DBaseTable m_TableDettOfferte = new SQLDBaseTable("TDettaglioOfferteFornitori");

        protected override DBaseTable DBaseTable
        {
            get { return m_TableDettOfferte; }
        }

        public void InsertUpdate(ManageDataEntry dataEntry,int myRow, Guid gCodOfferta, Guid Id_CodArticolo, decimal Quantita, string Id_UnitaMisura,
                                  string Id_CodiceIva, decimal grossPrice, decimal netPrice, int discountPerc, string note, string cDescrizione,
                                  string cDTipoRiga, bool Annullato)
        {
            // Every column is found by name on the loaded row, so a name missing from its table
            // makes the DataRow indexer throw.
            DataRow editRow = dataEntry.DataEntryDataRow;

            editRow["gCodOfferta"] = gCodOfferta;
            // myRow becomes Riga, which together with gCodOfferta identifies the line in GetEntry.
            editRow["Riga"] = myRow;
            editRow["Id_CodArticolo"] = Id_CodArticolo;
            editRow["Quantita"] = Quantita;
            editRow["Id_UnitaMisura"] = Id_UnitaMisura;
            editRow["Id_CodiceIva"] = Id_CodiceIva;
            editRow["Prezzo_Lordo"] = grossPrice;
            editRow["Prezzo_Netto"] = netPrice;
            // Sconto takes the percentage as an int, so a fractional percentage cannot be passed.
            editRow["Sconto"] = discountPerc;
            editRow["Note"] = note;
            editRow["cDescrizione"] = cDescrizione;
            editRow["cDTipoRiga"] = cDTipoRiga;
            editRow["Annullato"] = Annullato;
        }


        public override ManageDataEntry GetEntry(bool lockRecord, SqlTransaction transaction, params object[] valueKeys)
        {
            DBaseTable editTable = new SQLDBaseTable("TDettaglioOfferteFornitori");
            editTable.SetConnection(m_SqlConnection, transaction);
			ManageDataEntry dataEntry = new
				ManageDataEntry(editTable, new string[]{"gCodOfferta", "Riga"},
                 valueKeys, new object[]{-1});

			dataEntry.load(lockRecord);
			return dataEntry;
		}
	}
}
