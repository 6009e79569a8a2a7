/*
 * Reads and writes TAspettoBeni rows keyed by Id_AspettoBeni. GetEntry loads one row into a
 * ManageDataEntry, locking it when asked. InsertUpdate sets its description and Predefinito flag
 * ahead of save().
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DALMagazzino;

namespace BusinessMagazzino
{
    /// <summary>
    /// Descrizione di AspettoBeni.
    /// </summary>
    public class AspettoBeni : BusinessTable
    {
        DALMagazzino.SQLDBaseTable m_TableAspettoBeni = new SQLDBaseTable("TAspettoBeni");

        protected override DBaseTable DBaseTable
        {
            get { return m_TableAspettoBeni; }
        }

        public void InsertUpdate(ManageDataEntry dataEntry, Guid Id_AspettoBeni, string Descrizione, Boolean Predefinito)
        {
            DataRow cEdit = dataEntry.DataEntryDataRow;
            cEdit["Id_AspettoBeni"] = Id_AspettoBeni;
            cEdit["Descrizione"] = Descrizione;
            cEdit["Predefinito"] = Predefinito;
        }

        /// <summary>
        /// With no keys the lookup uses the default -1. Unless a row with that key exists, the
        /// entry comes back new, with an empty row ready for InsertUpdate.
        /// </summary>
        public override ManageDataEntry GetEntry(bool lockRecord, SqlTransaction transaction, params object[] valueKeys)
        {
            SQLDBaseTable connection = new SQLDBaseTable("TAspettoBeni");
            connection.SetConnection(m_SqlConnection, transaction);
            ManageDataEntry dataEntry = new ManageDataEntry(connection, new string[] { "Id_AspettoBeni" }, valueKeys, new object[] { -1 });
            dataEntry.load(lockRecord);
            return dataEntry;
        }


    }
}
