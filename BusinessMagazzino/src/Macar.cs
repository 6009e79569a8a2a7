/*
 * Reads and fills records of table TMacar, keyed by gMacar. GetEntry loads one record inside the
 * caller's transaction, and InsertUpdate writes thirteen values into its row. The values are Guid
 * references, description, dates, document number, two float amounts and state flags.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace BusinessMagazzino
{
    public class Macar : BusinessTable
    {
        protected override DALMagazzino.DBaseTable DBaseTable
        {
            get { return m_TableMacar; }
        }
        //---------------------------------------------------------------------
        #region InsertUpdate

        public void InsertUpdate(
		ManageDataEntry dataEntry,
		Guid gMacar,
		Guid esecia,
		Guid regcia,
		Guid carcia,
		string mcrdescr,
		DateTime mcrdtins,
		DateTime mcrdtdoc,
		string mcrnumdoc,
		float mcrdare,
		float mcravere,
		bool mcrstato,
		bool mcrchiusura,
		Guid regpadre)
		{		
            // mcrdare and mcravere arrive as float rather than decimal, so an amount such as 0.1
            // is passed in with binary floating-point precision before it reaches the row.
            DataRow row = dataEntry.DataEntryDataRow;

			row["gMacar"] = gMacar;
			row["esecia"] = esecia;
			row["regcia"] = regcia;
			row["carcia"] = carcia;
			row["mcrdescr"] = mcrdescr;
			row["mcrdtins"] = mcrdtins;
			row["mcrdtdoc"] = mcrdtdoc;
			row["mcrnumdoc"] = mcrnumdoc;
			row["mcrdare"] = mcrdare;
			row["mcravere"] = mcravere;
			row["mcrstato"] = mcrstato;
			row["mcrchiusura"] = mcrchiusura;
			// regpadre is a Guid in this table and is stored as given.
			row["regpadre"] = regpadre;
		}

        /// <summary>
        /// The single key column gMacar means valueKeys should carry one Guid. lockRecord and the
        /// fixed { -1 } array are passed through unchanged.
        /// </summary>
        public override ManageDataEntry GetEntry(bool lockRecord,
                                                SqlTransaction transaction,
                                                params object[] valueKeys)
        {
            DALMagazzino.SQLDBaseTable dalTable = new DALMagazzino.SQLDBaseTable("TMacar");
            dalTable.SetConnection(m_SqlConnection, transaction);
            ManageDataEntry dataEntry = new ManageDataEntry(dalTable,
                new string[] { "gMacar" },
                valueKeys,
                new object[] { -1 });
            dataEntry.load(lockRecord);

            return dataEntry;
        }

        #endregion InsertUpdate
        //---------------------------------------------------------------------
        private DALMagazzino.SQLDBaseTable m_TableMacar = new DALMagazzino.SQLDBaseTable("TMacar");
    }
}
