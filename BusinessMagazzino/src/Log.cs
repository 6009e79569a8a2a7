/*
 * Gives entry access to TLog rows by their ID column; GetEntry loads one row under the caller's
 * transaction.
 */
using System.Data.SqlClient;
using DALMagazzino;

namespace BusinessMagazzino
{
    public class Log : BusinessTable
    {
        SQLDBaseTable m_TableLog = new SQLDBaseTable("TLog");

        protected override DALMagazzino.DBaseTable DBaseTable
        {
            get 
            {
                return m_TableLog; 
            }
        }

        /// <summary>
        /// No InsertUpdate exists here, so callers fill the returned row's columns themselves; -1
        /// is the default ID.
        /// </summary>
        public override ManageDataEntry GetEntry(bool lockRecord, SqlTransaction transaction, params object[] valueKeys)
        {
            SQLDBaseTable m_TableLog = new SQLDBaseTable("TLog");
            m_TableLog.SetConnection(m_SqlConnection, transaction);
            ManageDataEntry dataEntry = new ManageDataEntry(m_TableLog, new string[] { "ID" }, valueKeys, new object[] { -1 });

            dataEntry.load(lockRecord);
            return dataEntry;
        }
    }
}
