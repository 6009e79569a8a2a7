/*
 * Reads and fills inventory headers in TInventari, keyed by the Guid CodInventario. GetEntry loads
 * the header under the caller's transaction, and InsertUpdate sets the warehouse, the
 * automatic-reset flag, the date and the status on that loaded row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DALMagazzino;

namespace BusinessMagazzino
{
    public class Inventories : BusinessTable
    {
        SQLDBaseTable m_TableInventari = new SQLDBaseTable("TInventari");

        protected override DALMagazzino.DBaseTable DBaseTable
        {
            get 
            {
                return m_TableInventari; 
            }
        }

        /// <summary>
        /// Sets the five columns of the loaded row in memory only; saving happens elsewhere.
        /// </summary>
        public void InsertUpdate(ManageDataEntry dataEntry, Guid CodInventario, string Id_Magazzino, bool Azzeramento_Automatico, DateTime Data, bool Stato)
        {
            DataRow row = dataEntry.DataEntryDataRow;

            row["CodInventario"] = CodInventario;  
            row["Id_Magazzino"] = Id_Magazzino;       
            row["Azzeramento_Automatico"] = Azzeramento_Automatico;                 
            row["Data"] = Data;      
            row["Stato"] = Stato;           
                  
        }

        public override ManageDataEntry GetEntry(bool lockRecord, SqlTransaction transaction, params object[] valueKeys)
        {
            // A fresh TInventari object tied to the shared connection and the given transaction,
            // with -1 as the default key.
            SQLDBaseTable m_TableInventari = new SQLDBaseTable("TInventari");
            m_TableInventari.SetConnection(m_SqlConnection, transaction);
            ManageDataEntry dataEntry = new ManageDataEntry(m_TableInventari, new string[] { "CodInventario" }, valueKeys, new object[] { -1 });

            dataEntry.load(lockRecord);
            return dataEntry;
        }
    }
}
