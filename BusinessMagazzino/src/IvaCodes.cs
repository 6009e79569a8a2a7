/*
 * Reads and fills VAT code rows in TCodiciIva, keyed by the string CodiceIva. GetEntry loads the
 * row, and InsertUpdate then sets its description, rate and default flag.
 */
using System.Data;
using System.Data.SqlClient;
using DALMagazzino;

namespace BusinessMagazzino
{
    public class IvaCodes : BusinessTable
    {
        SQLDBaseTable m_TableCodiciIva = new SQLDBaseTable("TCodiciIva");

        protected override DALMagazzino.DBaseTable DBaseTable
        {
            get
            {
                return m_TableCodiciIva; 
            }
        }

        /// <summary>
        /// Rate is a whole number; chkDef is written to column Predefinito.
        /// </summary>
        public void InsertUpdate(ManageDataEntry dataEntry, string codiceIva, string descrizione, int aliquota, bool chkDef, bool inMod)
        {
            DataRow row = dataEntry.DataEntryDataRow;

            row["CodiceIva"] = codiceIva;               
            row["Descrizione"] = descrizione;        
            row["Aliquota"] = aliquota;                 
            row["Predefinito"] = chkDef;
        }

        public override ManageDataEntry GetEntry(bool lockRecord, SqlTransaction transaction, params object[] valueKeys)
        {
            SQLDBaseTable m_TableCodiciIva = new SQLDBaseTable("TCodiciIva");
            m_TableCodiciIva.SetConnection(m_SqlConnection, transaction);
            // The key here is the string CodiceIva, yet the default key value is still the integer
            // -1, as in the Guid-keyed tables.
            ManageDataEntry dataEntry = new ManageDataEntry(m_TableCodiciIva, new string[] { "CodiceIva" }, valueKeys, new object[] { -1 });

            dataEntry.load(lockRecord);
            return dataEntry;
        }
    }
}
