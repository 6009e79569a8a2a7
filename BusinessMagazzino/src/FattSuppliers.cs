/*
 * Reads and fills supplier invoice headers in TFattureFornitori, keyed by gCodFatturaFornitore. A
 * caller loads the header with GetEntry, which binds a new table object to the caller's connection
 * and transaction. It then passes the entry to InsertUpdate, which copies the supplier, the
 * numbering, the protocol, the totals and the payment data into its DataRow.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DALMagazzino;

namespace BusinessMagazzino
{
    public class FattSuppliers : BusinessTable
    {
        SQLDBaseTable m_TableFattureFornitori = new SQLDBaseTable("TFattureFornitori");

        protected override DALMagazzino.DBaseTable DBaseTable
        {
            get 
            {
                return m_TableFattureFornitori; 
            }
        }

        /// <summary>
        /// Overwrites each listed column of the loaded row; unlike the customer header, there are
        /// no object, heading or footer texts here.
        /// </summary>
        public void InsertUpdate
            (ManageDataEntry dataEntry, 
            Guid gCodFatturaFornitore,
            DateTime dTFatClDDoc,
            string cFornCode,
            string cTFatClAnno,
            string cTFatClSerie,
            int nTFatClNDoc,
            string note, 
            decimal discountPerc,
            decimal discountValue,
            decimal totQty,
            decimal grossPrice,
            decimal netPrice,
            decimal finalPrice,
            Guid CodDestination,
            string Id_Pagamento,
            string cPathAllegato,
            string nProtocollo,
            string cTFatClTipo)
        {
            DataRow row = dataEntry.DataEntryDataRow;

            row["gCodFatturaFornitore"] = gCodFatturaFornitore;
            // The document date uses the same column name, dTFatClDDoc, as the customer invoice
            // table.
            row["dTFatClDDoc"] = dTFatClDDoc;
            row["cFornCode"] = cFornCode;
            row["cTFatClAnno"] = cTFatClAnno;
            // The protocol number is kept as a string.
            row["nProtocollo"] = nProtocollo;
            row["cTFatClSerie"] = cTFatClSerie;  
            row["nTFatClNDoc"] = nTFatClNDoc;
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
            row["cTFatClTipo"] = cTFatClTipo;
        }

        public override ManageDataEntry GetEntry(bool lockRecord, SqlTransaction transaction, params object[] valueKeys)
        {
            // Loads the header under the caller's transaction, with -1 as the default key value.
            SQLDBaseTable m_TableFattureFornitori = new SQLDBaseTable("TFattureFornitori");
            m_TableFattureFornitori.SetConnection(m_SqlConnection, transaction);
            ManageDataEntry dataEntry = new ManageDataEntry(m_TableFattureFornitori, new string[] { "gCodFatturaFornitore" }, valueKeys, new object[] { -1 });

            dataEntry.load(lockRecord);
            return dataEntry;
        }
    }
}
