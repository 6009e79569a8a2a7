/*
 * Reads and fills cash-desk records in table TCasse, keyed by gCodCassa. GetEntry loads one record
 * on the caller's connection and transaction, and InsertUpdate copies six values into the loaded
 * entry's row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace BusinessMagazzino
{
    public class CashDesks : BusinessTable
    {
        protected override DALMagazzino.DBaseTable DBaseTable
        {
            get { return m_TableCasse; }
        }
        //---------------------------------------------------------------------
        #region InsertUpdate

        public void InsertUpdate(
		ManageDataEntry dataEntry,
		Guid gCodCassa,
		string casdescr,
		string cassigla,
		bool casstato,
        decimal cassaldoini,
		bool casdefault	
        )
		{		
			// All six columns are overwritten on every call, including cassaldoini and the
			// casstato and casdefault flags. A caller that changes one field must pass the current
			// values of the others.
			DataRow row = dataEntry.DataEntryDataRow;

			row["gCodCassa"] = gCodCassa;
			row["casdescr"] = casdescr;
			row["cassigla"] = cassigla;
			row["casstato"] = casstato;
			row["cassaldoini"] = cassaldoini;
			row["casdefault"] = casdefault;
		}

        /// <summary>
        /// The key list has one column, gCodCassa, so valueKeys should carry one value. lockRecord
        /// is forwarded to load unchanged.
        /// </summary>
        public override ManageDataEntry GetEntry(bool lockRecord,
                                                SqlTransaction transaction,
                                                params object[] valueKeys)
        {
            DALMagazzino.SQLDBaseTable dalTable = new DALMagazzino.SQLDBaseTable("TCasse");
            dalTable.SetConnection(m_SqlConnection, transaction);
            ManageDataEntry dataEntry = new ManageDataEntry(dalTable,
                new string[] { "gCodCassa" },
                valueKeys,
                new object[] { -1 });
            dataEntry.load(lockRecord);

            return dataEntry;
        }

        #endregion InsertUpdate
        //---------------------------------------------------------------------
        private DALMagazzino.SQLDBaseTable m_TableCasse = new DALMagazzino.SQLDBaseTable("TCasse");
    }
}
