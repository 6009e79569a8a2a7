/*
 * Reads and fills document numbering rows in TbNmrDoc, keyed by the Guid gCodNmrDoc. Each row
 * holds a year, a series, a number, a description and a set of flags, one per document kind:
 * loads, unloads, internal moves, orders, invoices and offers. GetEntry loads the row under the
 * caller's transaction, and InsertUpdate overwrites every one of these columns on it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DALMagazzino;

namespace BusinessMagazzino
{
    public class NmrDoc : BusinessTable
    {
        SQLDBaseTable m_TableNmrDoc = new SQLDBaseTable("TbNmrDoc");

        protected override DALMagazzino.DBaseTable DBaseTable
        {
            get 
            {
                return m_TableNmrDoc; 
            }
        }

        /// <summary>
        /// Sets all columns of the loaded row in memory. Each document-kind flag is written to the
        /// column of the same name, so the argument order must match the parameter list, not the
        /// column order below.
        /// </summary>
        public void InsertUpdate(ManageDataEntry dataEntry, Guid gCodNmrDoc, string cNmrDocAnno, string cNmrDocSerie, int nNmrDocPKeyword, string cNmrDocDescr, bool lNmrDocBCarico,
            bool lNmrDocBScarico, bool lNmrDocBInterne, bool lNmrDocOrdCli, bool lNmrDocOrdFor, bool lNmrDocFattureClienti, bool lNmrDocFFo, bool lNmrDocOffCli, bool lNmrDocOffFor, bool lNmrDocFattureAccompagnatorieClienti)
        {
            DataRow row = dataEntry.DataEntryDataRow;

            row["gCodNmrDoc"] = gCodNmrDoc;               
            row["cNmrDocAnno"] = cNmrDocAnno;        
            row["cNmrDocSerie"] = cNmrDocSerie;                 
            row["nNmrDocPKeyword"] = nNmrDocPKeyword;
            row["cNmrDocDescr"] = cNmrDocDescr;
            row["lNmrDocBCarico"] = lNmrDocBCarico;
            row["lNmrDocBScarico"] = lNmrDocBScarico;
            row["lNmrDocBInterne"] = lNmrDocBInterne;
            row["lNmrDocOrdCli"] = lNmrDocOrdCli;
            row["lNmrDocOrdFor"] = lNmrDocOrdFor;
            row["lNmrDocFattureClienti"] = lNmrDocFattureClienti;
            // The flag for accompanying customer invoices is the last parameter but is written
            // here, before the supplier invoice and offer flags.
            row["lNmrDocFattureAccompagnatorieClienti"] = lNmrDocFattureAccompagnatorieClienti;

            // Supplier invoices, then customer offers and supplier offers.
            row["lNmrDocFFo"] = lNmrDocFFo;
            row["lNmrDocOffCli"] = lNmrDocOffCli;
            row["lNmrDocOffFor"] = lNmrDocOffFor;
        }

        public override ManageDataEntry GetEntry(bool lockRecord, SqlTransaction transaction, params object[] valueKeys)
        {
            // Own TbNmrDoc object tied to the caller's transaction, with -1 as the default for the
            // single key.
            SQLDBaseTable m_TableNmrDoc = new SQLDBaseTable("TbNmrDoc");
            m_TableNmrDoc.SetConnection(m_SqlConnection, transaction);
            ManageDataEntry dataEntry = new ManageDataEntry(m_TableNmrDoc, new string[] { "gCodNmrDoc" }, valueKeys, new object[] { -1 });

            dataEntry.load(lockRecord);
            return dataEntry;
        }
    }
}
