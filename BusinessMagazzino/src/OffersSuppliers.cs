/*
 * Edits supplier offer headers in TOfferteFornitori, using the same two steps as customer offers.
 * GetEntry loads the row by gCodOfferta with the given connection and transaction. InsertUpdate
 * then sets the header values, with the supplier kept in cFornCode, on that row without saving.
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
	public class OffersSuppliers : BusinessTable
	{
        DBaseTable m_TableOfferte = new SQLDBaseTable("TOfferteFornitori");

        protected override DBaseTable DBaseTable
        {
            get { return m_TableOfferte; }
        }


        public void InsertUpdate (ManageDataEntry dataEntry, Guid gCodOfferta , DateTime dData_Inserimento, string cTofferOggetto, string cTofferIntest, string cTofferPiede, 
                                    string cFornCode, decimal discountPerc , decimal discountValue , 
												decimal totQty , decimal grossPrice , decimal netPrice , decimal finalPrice , string note , 
                                                bool suspend, string cTOffClAnno, string cTOffClSerie, int nId_Offerta, Guid CodDestination, string Id_Pagamento, string cPathAllegato)
		{
			// Only the loaded in-memory row changes. Here ScontoPerc receives a decimal, whereas
			// the customer offer takes an int.
			DataRow editRow = dataEntry.DataEntryDataRow;

			editRow["gCodOfferta"]		    = gCodOfferta;
			editRow["dData_Inserimento"]	= dData_Inserimento;
			editRow["cFornCode"]			= cFornCode;
			editRow["ScontoPerc"]			= discountPerc;
			editRow["ScontoImporto"]	    = discountValue;
			editRow["QtaTotale"]			= totQty;
			editRow["PrezzoTotaleLordo"]    = grossPrice;
			editRow["PrezzoTotaleNetto"]	= netPrice;
			editRow["PrezzoFinale"]	        = finalPrice;
			editRow["Note"]				    = note;
            editRow["Suspend"]				=suspend;
            editRow["cTOffClSerie"]         = cTOffClSerie;
            editRow["cTOffClAnno"]          = cTOffClAnno;
            editRow["nId_Offerta"]          = nId_Offerta;
            editRow["CodDestinazione"]      = CodDestination;
            editRow["Id_Pagamento"]         = Id_Pagamento;
            editRow["cPathAllegato"]        = cPathAllegato;

            // When the offer is not suspended, dDataConferma is set to the local current time, and
            // it is refreshed on each such call. A suspended offer leaves the existing value
            // untouched.
            if(!suspend)
                editRow["dDataConferma"]    = DateTime.Now;
        }


        public override ManageDataEntry GetEntry (bool lockRecord, SqlTransaction transaction, params object[] valueKeys)
		{
            DBaseTable editTable = new SQLDBaseTable("TOfferteFornitori");
            // Binding the new table object before load makes the read use the supplied
            // transaction.
            editTable.SetConnection(m_SqlConnection, transaction);
			ManageDataEntry dataEntry = new
				ManageDataEntry(editTable, new string[]{"gCodOfferta"},
                 valueKeys, new object[]{-1});

			dataEntry.load(lockRecord);
			return dataEntry;
		}
	}
}
