/*
 * Edits supplier order headers in TOrdiniFornitori. GetEntry loads one row by gCodOrdineFornitore
 * with the given connection and transaction. InsertUpdate then copies the header values into that
 * row, putting the supplier in cFornCode. The date and numbering columns keep the same
 * dTOrdClCData and cTOrdCl names that customer orders use.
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
	public class OrdSuppliers : BusinessTable
	{

        /// <summary>
        /// Exposed to the base class through DBaseTable; GetEntry uses a separate instance.
        /// </summary>
        DBaseTable m_TableOrdiniFornitori = new SQLDBaseTable("TOrdiniFornitori");

        protected override DBaseTable DBaseTable
        {
            get { return m_TableOrdiniFornitori; }
        }

        public void InsertUpdate(ManageDataEntry dataEntry, Guid gCodOrdineFornitore, DateTime dTOrdClCData, string cFornCode,
												 string cTOrdClAnno, string cTOrdClSerie, int nTOrdClNDoc,
                                                 string note, decimal discountPerc , decimal discountValue , 
												decimal totQty , decimal grossPrice , decimal netPrice , decimal finalPrice, Guid CodDestination, string Id_Pagamento,
                                                string cPathAllegato, string cTorderOggetto, string cTorderIntest, string cTorderPiede)
		{
			// Nothing is saved here. Each column is found by name on the loaded row, so a missing
			// name makes the indexer throw.
			DataRow editRow = dataEntry.DataEntryDataRow;

			editRow["gCodOrdineFornitore"]		= gCodOrdineFornitore;
			editRow["dTOrdClCData"]				= dTOrdClCData;
			editRow["cFornCode"]				= cFornCode;
            editRow["cTOrdClAnno"]				= cTOrdClAnno;
            editRow["cTOrdClSerie"]				= cTOrdClSerie;
            editRow["nTOrdClNDoc"]				= nTOrdClNDoc;
			editRow["ScontoPerc"]				= discountPerc;
			editRow["ScontoImporto"]	        = discountValue;
			editRow["QtaTotale"]				= totQty;
			editRow["PrezzoTotaleLordo"]        = grossPrice;
			editRow["PrezzoTotaleNetto"]		= netPrice;
			editRow["PrezzoFinale"]	            = finalPrice;
			editRow["Note"]				        = note;
            editRow["CodDestinazione"]          = CodDestination;
            editRow["Id_Pagamento"]             = Id_Pagamento;
            editRow["cPathAllegato"]            = cPathAllegato;
            editRow["cTorderOggetto"]           = cTorderOggetto;
            editRow["cTorderIntest"]            = cTorderIntest;
            editRow["cTorderPiede"]             = cTorderPiede;
        }


        public override ManageDataEntry GetEntry(bool lockRecord, SqlTransaction transaction, params object[] valueKeys)
		{
            // The binding must precede load for the read to use the supplied transaction.
            DBaseTable editTable = new SQLDBaseTable("TOrdiniFornitori");
            editTable.SetConnection(m_SqlConnection, transaction);
			ManageDataEntry dataEntry = new
				ManageDataEntry(editTable, new string[]{"gCodOrdineFornitore"},
                 valueKeys, new object[]{-1});

			dataEntry.load(lockRecord);
			return dataEntry;
		}
	}
}
