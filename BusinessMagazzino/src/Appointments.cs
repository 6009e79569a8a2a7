/*
 * Maps the TAppuntamenti table for the business layer. GetEntry loads one appointment by its
 * ID_Appointment key into a ManageDataEntry, locking it when asked. InsertUpdate then copies the
 * title, description and date range into that entry's row, and the caller persists it with save().
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DALMagazzino;

namespace BusinessMagazzino
{
    /// <summary>
    /// Descrizione di Appointments.
    /// </summary>
    public class Appointments : BusinessTable
    {
        DALMagazzino.SQLDBaseTable m_TableAppointments = new SQLDBaseTable("TAppuntamenti");

        protected override DBaseTable DBaseTable
        {
            get { return m_TableAppointments; }
        }

        /// <summary>
        /// Only fills the row in memory; nothing reaches the database until save() runs on the same
        /// entry. GetEntry must have loaded the entry first, or the row is null.
        /// </summary>
        public void InsertUpdate(ManageDataEntry dataEntry, Guid id_app, string cTitle, string cDescr, DateTime dtDal, DateTime dtAl)
        {
            DataRow cEdit = dataEntry.DataEntryDataRow;
            cEdit["ID_Appointment"] = id_app;
            cEdit["cTitle"] = cTitle;
            cEdit["cDescr"] = cDescr;
            cEdit["dStartDate"] = dtDal;
            cEdit["dEndDate"] = dtAl;
        }

        public override ManageDataEntry GetEntry(bool lockRecord, SqlTransaction transaction, params object[] valueKeys)
        {
            SQLDBaseTable connection = new SQLDBaseTable("TAppuntamenti");
            connection.SetConnection(m_SqlConnection, transaction);
            ManageDataEntry dataEntry = new ManageDataEntry(connection, new string[] { "ID_Appointment" }, valueKeys, new object[] { -1 });
            dataEntry.load(lockRecord);
            return dataEntry;
        }
    }
}
