/*
 * Manages TCap rows keyed by gCodPkCap. GetEntry loads or starts one record. InsertUpdate fills
 * the cap, city, prefix and province columns so that save() can write them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DALMagazzino;

namespace BusinessMagazzino
{
    /// <summary>
    /// Descrizione di Cap.
    /// </summary>
    public class Cap : BusinessTable
    {
        DALMagazzino.SQLDBaseTable m_TableCap = new SQLDBaseTable("TCap");

        protected override DBaseTable DBaseTable
        {
            get { return m_TableCap; }
        }

        /// <summary>
        /// Sets only the row in memory. If GetEntry found no row, this fills the detached new row,
        /// and save() later appends it.
        /// </summary>
        public void InsertUpdate(ManageDataEntry dataEntry, Guid gCodPkCap, string cCapcap, string cCapcity, string ccapprefix, string codiceProvincia, string descrizione, bool inMod)
        {
            DataRow cEdit = dataEntry.DataEntryDataRow;
            cEdit["gCodPkCap"] = gCodPkCap;
            cEdit["cCapcap"] = cCapcap;
            cEdit["cCapcity"] = cCapcity;
            cEdit["ccapprefix"] = ccapprefix;
            cEdit["CodProvincia"] = codiceProvincia;
            cEdit["DescrizioneProv"] = descrizione;
        }

        public override ManageDataEntry GetEntry(bool lockRecord, SqlTransaction transaction, params object[] valueKeys)
        {
            SQLDBaseTable connection = new SQLDBaseTable("TCap");
            // The transaction may be null. In that case the entry's lock, delete and restore
            // commands go through the plain connection.
            connection.SetConnection (m_SqlConnection, transaction);
            ManageDataEntry dataEntry = new ManageDataEntry(connection, new string[] { "gCodPkCap" }, valueKeys, new object[] { -1 });
            dataEntry.load (lockRecord);
            return dataEntry;
        }
    }
}
