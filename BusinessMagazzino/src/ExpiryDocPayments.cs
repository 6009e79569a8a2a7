/*
 * Maps instalment rows of TRate, keyed by the single Guid gCodScadenzeDocPag, through the shared
 * BusinessTable entry pattern. A caller first gets a ManageDataEntry from GetEntry, which loads
 * the row under the given connection and transaction and the lock flag. It then passes that entry
 * to InsertUpdate, which overwrites every column it knows from its arguments. Saving the row
 * happens outside this class.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DALMagazzino;

namespace BusinessMagazzino
{
    public class ExpiryDocPayments : BusinessTable
    {
        /// <summary>
        /// Returned by DBaseTable; GetEntry creates a separate TRate object and never binds this
        /// one.
        /// </summary>
        SQLDBaseTable m_TableExpiryDocPayments = new SQLDBaseTable("TRate");
        
        protected override DALMagazzino.DBaseTable DBaseTable
        {
            get {
                return m_TableExpiryDocPayments;
            }
        }
        /// <summary>
        /// Copies each argument into a column of the entry's DataRow and never saves. A column name
        /// missing from the loaded table, or a value of the wrong type, makes the DataRow indexer
        /// throw, leaving the columns set before it already changed.
        /// </summary>
        public void InsertUpdate
            (
            ManageDataEntry dataEntry, 
            Guid gCodScadenzeDocPag,
            Guid gCodDoc,
            decimal nImporto,
            string note,
            bool annullato, 
            string Tipo_Documento,
            Guid esecia,
            Guid regcia,
            Guid ratcia,
            Guid acccia,
            Guid caucia,
            int tipologia,
            DateTime ratdtins,
            DateTime ratdtdoc,
            DateTime ratdtscad,
            DateTime ratdtpag,
            string ratnumdoc,
            string ratdescr,
            int ratnumrata, 
            int rattotrate,
            decimal ratacconto,
            decimal ratresiduo,
            Guid ratciadare,
            Guid ratciaavere,
            int ratanagdare,
            int ratanagavere,
            bool ratscaduta,
            bool ratpagata,
            bool ratstato,
            bool ratchiusura,                  
            int regpadre)
        {
            DataRow row = dataEntry.DataEntryDataRow;

            row["gCodScadenzeDocPag"] =  gCodScadenzeDocPag;     
            row["gCodDoc"] = gCodDoc;
            // nNumDocPag and ratnumrata both receive the instalment number, so after this call the
            // two columns hold the same value.
            row["nNumDocPag"] = ratnumrata;
            // dDataDocPag takes the due date ratdtscad, not the document date ratdtdoc or the
            // payment date ratdtpag, and matches column ratdtscad below.
            row["dDataDocPag"] = ratdtscad;
            row["nImporto"] = nImporto;
            row["note"] =  note;
            row["Annullato"] = annullato;  
            row["Tipo_Documento"] = Tipo_Documento;
            row["esecia"]= esecia;
            row["regcia"] = regcia;
            row["ratcia"] = ratcia;
            row["acccia"] = acccia;
            row["caucia"] = caucia;
            row["tipologia"] = tipologia;
            row["ratdtins"] = ratdtins;
            row["ratdtdoc"] = ratdtdoc;
            row["ratdtscad"] = ratdtscad;
            row["ratdtpag"] = ratdtpag;
            row["ratnumdoc"] = ratnumdoc;
            row["ratdescr"] = ratdescr;
            row["ratnumrata"] =ratnumrata;
            row["rattotrate"] = rattotrate;
            row["ratacconto"] = ratacconto;
            row["ratresiduo"] = ratresiduo;
            row["ratciadare"] = ratciadare;
            row["ratciaavere"] = ratciaavere;
            row["ratanagdare"] = ratanagdare;
            row["ratanagavere"] = ratanagavere;
            row["ratscaduta"] = ratscaduta;
            row["ratpagata"]= ratpagata;
            row["ratstato"] = ratstato;
            row["ratchiusura"] = ratchiusura;
            row["regpadre"] = regpadre;
            
        }

        /// <summary>
        /// A fresh TRate object is bound through SetConnection to m_SqlConnection and the caller's
        /// transaction, and -1 is the default for the one key column.
        /// </summary>
        public override ManageDataEntry GetEntry(bool lockRecord, SqlTransaction transaction, params object[] valueKeys)
        {
            SQLDBaseTable m_TableExpiryDocPayments = new SQLDBaseTable("TRate");
            m_TableExpiryDocPayments.SetConnection(m_SqlConnection, transaction);
            ManageDataEntry dataEntry = new ManageDataEntry(m_TableExpiryDocPayments, new string[] { "gCodScadenzeDocPag" }, valueKeys, new object[] { -1 });

            dataEntry.load(lockRecord);
            return dataEntry;
        }
         
    }
}
