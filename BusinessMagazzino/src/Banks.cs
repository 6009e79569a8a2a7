/*
 * Handles TBanche rows keyed by the gCodBanca Guid. GetEntry loads or starts one row in a
 * ManageDataEntry. InsertUpdate writes the name and the cCin, cAbi and cCab codes into that row
 * for the caller to save.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DALMagazzino;

namespace BusinessMagazzino
{
    /// <summary>
    /// Descrizione di Banks.
    /// </summary>
    public class Banks : BusinessTable
    {
        DALMagazzino.SQLDBaseTable m_TableBanche = new SQLDBaseTable("TBanche");

        protected override DBaseTable DBaseTable
        {
            get { return m_TableBanche; }
        }

        public void InsertUpdate(ManageDataEntry dataEntry, Guid gCodBanca, string cNome, string cCin, string cAbi, string cCab)
        {
            DataRow cEdit = dataEntry.DataEntryDataRow;
            cEdit["gCodBanca"] = gCodBanca;
            cEdit["cNome"] = cNome;
            cEdit["cCin"] = cCin;
            cEdit["cAbi"] = cAbi;
            cEdit["cCab"] = cCab;
        }

        public override ManageDataEntry GetEntry(bool lockRecord, SqlTransaction transaction, params object[] valueKeys)
        {
            SQLDBaseTable connection = new SQLDBaseTable("TBanche");
            connection.SetConnection(m_SqlConnection, transaction);
            // When lockRecord is true, the row is marked Busy for the logged-in user before it
            // loads. If another user already holds it, the row is not marked, and
            // IsAlreadyLockedByAnotherUser reports that.
            ManageDataEntry dataEntry = new ManageDataEntry(connection, new string[] { "gCodBanca" }, valueKeys, new object[] { -1 });
            dataEntry.load(lockRecord);
            return dataEntry;
        }
    }
}
