/*
 * Reads and fills customer order headers in table TCommesseClienti, keyed by gCodCommessaCliente.
 * GetEntry loads one header inside a transaction, and InsertUpdate writes nineteen values into its
 * row. Several parameter names differ from their column names, so the mapping in InsertUpdate is
 * the reference when adding fields.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace BusinessMagazzino
{
    public class CommCustomers : BusinessTable
    {
        protected override DALMagazzino.DBaseTable DBaseTable
        {
            get { return m_TableCommesseClienti; }
        }
        //---------------------------------------------------------------------
        #region InsertUpdate

        public void InsertUpdate(
		ManageDataEntry dataEntry,
		Guid gCodCommessaCliente,
		DateTime dTOrdClCData,
		string customerCode,
		string cTOrdClAnno, string cTOrdClSerie, int nTOrdClNDoc, 
		string note, decimal discountPerc, decimal discountValue, 
			decimal totQty, decimal grossPrice, decimal netPrice, decimal finalPrice,
		Guid CodDestination, string Id_Pagamento,
		string cPathAllegato, 
		string cTorderOggetto, string cTorderIntest, 
		string cTorderPiede)
		{		
			// Watch the renamed mappings: customerCode goes to cClientCode, discountPerc to
			// ScontoPerc, discountValue to ScontoImporto, totQty to QtaTotale, grossPrice and
			// netPrice to PrezzoTotaleLordo and PrezzoTotaleNetto, and CodDestination to
			// CodDestinazione.
			DataRow row = dataEntry.DataEntryDataRow;

			row["gCodCommessaCliente"] = gCodCommessaCliente;
			row["dTOrdClCData"] = dTOrdClCData;
			row["cClientCode"] = customerCode;
			row["cTOrdClAnno"] = cTOrdClAnno;
			row["cTOrdClSerie"] = cTOrdClSerie;
			row["nTOrdClNDoc"] = nTOrdClNDoc;
			// The totals are stored as passed; nothing here derives PrezzoFinale or the net price
			// from the discount fields, so the caller must keep them consistent.
			row["ScontoPerc"] = discountPerc;
			row["ScontoImporto"] = discountValue;
			row["QtaTotale"] = totQty;
			row["PrezzoTotaleLordo"] = grossPrice;
			row["PrezzoTotaleNetto"] = netPrice;
			row["PrezzoFinale"] = finalPrice;
			row["Note"] = note;
            row["CodDestinazione"] = CodDestination;
            row["Id_Pagamento"] = Id_Pagamento;
			row["cPathAllegato"] = cPathAllegato;
            row["cTorderOggetto"] = cTorderOggetto;
            row["cTorderIntest"] = cTorderIntest;
            row["cTorderPiede"] = cTorderPiede;
		}

        /// <summary>
        /// A single key column, gCodCommessaCliente, means valueKeys should hold one Guid. The
        /// table object is created per call and bound to the given transaction.
        /// </summary>
        public override ManageDataEntry GetEntry(bool lockRecord,
                                                SqlTransaction transaction,
                                                params object[] valueKeys)
        {
            DALMagazzino.SQLDBaseTable dalTable = new DALMagazzino.SQLDBaseTable("TCommesseClienti");
            dalTable.SetConnection(m_SqlConnection, transaction);
            ManageDataEntry dataEntry = new ManageDataEntry(dalTable,
                new string[] { "gCodCommessaCliente" },
                valueKeys,
                new object[] { -1 });
            dataEntry.load(lockRecord);

            return dataEntry;
        }

        #endregion InsertUpdate
        //---------------------------------------------------------------------
        private DALMagazzino.SQLDBaseTable m_TableCommesseClienti = new DALMagazzino.SQLDBaseTable("TCommesseClienti");
    }
}
