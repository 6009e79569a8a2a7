/*
 * Reads and fills customer invoice headers in TFattureClienti, keyed by gCodFatturaCliente.
 * GetEntry loads the header as a ManageDataEntry under the caller's transaction and lock flag.
 * InsertUpdate then overwrites the header's columns from its arguments: numbering, totals,
 * discounts, destination, payment and print texts. The row is only changed in memory here.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DALMagazzino;


namespace BusinessMagazzino
{
    public class FattCustomers : BusinessTable
    {
        SQLDBaseTable m_TableFattureClienti = new SQLDBaseTable("TFattureClienti");

        protected override DALMagazzino.DBaseTable DBaseTable
        {
            get 
            {
                return m_TableFattureClienti; 
            }
        }

        /// <summary>
        /// Every column is overwritten on each call, so an update must pass all current values, not
        /// just the changed ones.
        /// </summary>
        public void InsertUpdate
            (ManageDataEntry dataEntry, 
            Guid gCodFatturaCliente,
            DateTime dTFatClDDoc,
            string cTFatClTipo,
            string customerCode,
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
            string cTOggetto,
            string cTIntest,
            string cTPiede,
            bool cTFatClTipoFattPAPubblica)
        {
            DataRow row = dataEntry.DataEntryDataRow;

            row["gCodFatturaCliente"] = gCodFatturaCliente;
            row["dTFatClDDoc"] = dTFatClDDoc;
            // The customerCode argument is stored in column cClientCode.
            row["cClientCode"] = customerCode;
            row["cTFatClAnno"] = cTFatClAnno; 
            row["cTFatClTipo"] = cTFatClTipo;  
            row["cTFatClSerie"] = cTFatClSerie;  
            // Year, series and number together form the printed invoice numbering; all three come
            // straight from the caller.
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
            row["cTOggetto"] = cTOggetto;
            row["cTIntest"] =cTIntest;
            row["cTPiede"] = cTPiede;
            // A bool despite its c prefix, and written to the column of the same name.
            row["cTFatClTipoFattPAPubblica"] = cTFatClTipoFattPAPubblica;
        }

        public override ManageDataEntry GetEntry(bool lockRecord, SqlTransaction transaction, params object[] valueKeys)
        {
            // Own table object bound to the caller's connection and transaction, with -1 as the
            // default for the single key.
            SQLDBaseTable m_TableFattureClienti = new SQLDBaseTable("TFattureClienti");
            m_TableFattureClienti.SetConnection(m_SqlConnection, transaction);
            ManageDataEntry dataEntry = new ManageDataEntry(m_TableFattureClienti, new string[] { "gCodFatturaCliente" }, valueKeys, new object[] { -1 });

            dataEntry.load(lockRecord);
            return dataEntry;
        }
    }
}
