/*
 * Reads and fills parent-child component links in table TDistinta, keyed by Id_Distinta. Each
 * record links a Padre item to a Figlio item with a quantity. GetEntry loads one link in a
 * transaction, and InsertUpdate writes five values into it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace BusinessMagazzino
{
    public class Distinta : BusinessTable
    {
        protected override DALMagazzino.DBaseTable DBaseTable
        {
            get { return tableDistinta; }
        }
        //---------------------------------------------------------------------
        #region InsertUpdate

        public void InsertUpdate(
		ManageDataEntry dataEntry,
		Guid Id_Distinta,
		Guid Padre,
		Guid Figlio,
		decimal Quantita,
		bool Annullato
        )
		{		
			// The Quantita parameter is stored in column Qt. Annullato is written as passed, so
			// this method does not delete cancelled links.
			DataRow row = dataEntry.DataEntryDataRow;

			row["Id_Distinta"] = Id_Distinta;
			row["Padre"] = Padre;
			row["Figlio"] = Figlio;
			row["Qt"] = Quantita;
			row["Annullato"] = Annullato;
        }

        /// <summary>
        /// One key column, Id_Distinta, so valueKeys should contain one Guid. The fixed { -1 }
        /// array is handed through unchanged.
        /// </summary>
        public override ManageDataEntry GetEntry(bool lockRecord,
                                                SqlTransaction transaction,
                                                params object[] valueKeys)
        {
            DALMagazzino.SQLDBaseTable dalTable = new DALMagazzino.SQLDBaseTable("TDistinta");
            dalTable.SetConnection(m_SqlConnection, transaction);
            ManageDataEntry dataEntry = new ManageDataEntry(dalTable,
                new string[] { "Id_Distinta" },
                valueKeys,
                new object[] { -1 });
            dataEntry.load(lockRecord);

            return dataEntry;
        }

        #endregion InsertUpdate
        //---------------------------------------------------------------------
        private DALMagazzino.SQLDBaseTable tableDistinta = new DALMagazzino.SQLDBaseTable("TDistinta");
    }
}
