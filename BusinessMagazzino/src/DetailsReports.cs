/*
 * Reads and fills rows of TDettaglioReports, keyed by gDDoc plus Riga. GetEntry loads a
 * ManageDataEntry for a key, and InsertUpdate then writes into that entry's DataRow.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using DALMagazzino;

namespace BusinessMagazzino
{
    public class DetailsReports: BusinessTable 
    {
        protected override DALMagazzino.DBaseTable DBaseTable
        {
            get 
            {
                return tableDetailsReports; 
            }
        }

        /// <summary>
        /// Only assigns the three key-side columns of the entry's row; gTDoc goes into column
        /// gDDoc, and nothing reaches the database here.
        /// </summary>
        public void InsertUpdate(ManageDataEntry dataEntry, Guid gTDoc, string cDDoc, int riga)
        {
            DataRow row = dataEntry.DataEntryDataRow;

            row["gDDoc"] = gTDoc;
            row["cDDoc"] = cDDoc;
            row["Riga"] =  riga;
        }

        /// <summary>
        /// Builds its own table object, bound to the caller's connection and transaction, instead
        /// of the field below, and gives -1 as the default for both key parts.
        /// </summary>
        public override ManageDataEntry GetEntry(bool lockRecord, SqlTransaction transaction, params object[] valueKeys)
        {
            SQLDBaseTable tableDetailsReports = new SQLDBaseTable("TDettaglioReports");
            tableDetailsReports.SetConnection(m_SqlConnection, transaction);
            ManageDataEntry dataEntry = new ManageDataEntry(tableDetailsReports, new string[] { "gDDoc", "Riga" }, valueKeys, new object[] { -1, -1 });

            dataEntry.load(lockRecord);
            return dataEntry;
        }

        SQLDBaseTable tableDetailsReports = new SQLDBaseTable("TDettaglioReports");


    }        
}
