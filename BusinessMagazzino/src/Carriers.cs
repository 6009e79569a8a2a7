/*
 * Reads and fills carrier records in table TVettori, keyed by gCodVettore. GetEntry loads one
 * record inside the caller's transaction, and InsertUpdate writes the key and name into that
 * entry's row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace BusinessMagazzino
{
    public class Carriers : BusinessTable
    {
        protected override DALMagazzino.DBaseTable DBaseTable
        {
            get { return m_TableCarriers; }
        }
        //---------------------------------------------------------------------
        #region InsertUpdate

        public void InsertUpdate(
                                ManageDataEntry dataEntry,
                                Guid gCodVettore,
                                string cNome
                                )
		{		
			// Only the row in memory changes here; the key column is written as well, so the Guid
			// passed in should match the one the entry was loaded with.
			DataRow row = dataEntry.DataEntryDataRow;

			row["gCodVettore"] = gCodVettore;
            row["cNome"] = cNome;
        }

        /// <summary>
        /// One value in valueKeys matches the single key column gCodVettore. A fresh table object
        /// carries the transaction, so concurrent calls do not share connection state through
        /// m_TableCarriers.
        /// </summary>
        public override ManageDataEntry GetEntry(bool lockRecord,
                                                SqlTransaction transaction,
                                                params object[] valueKeys)
        {
            DALMagazzino.SQLDBaseTable dalTable = new DALMagazzino.SQLDBaseTable("TVettori");
            dalTable.SetConnection(m_SqlConnection, transaction);
            ManageDataEntry dataEntry = new ManageDataEntry(dalTable,
                new string[] { "gCodVettore" },
                valueKeys,
                new object[] { -1 });
            dataEntry.load(lockRecord);

            return dataEntry;
        }

        #endregion InsertUpdate
        //---------------------------------------------------------------------
        private DALMagazzino.SQLDBaseTable m_TableCarriers = new DALMagazzino.SQLDBaseTable("TVettori");
    }
}
