/*
 * Reads and fills bank-account records in table TBanchePN. GetEntry loads one record by its
 * gCodBancaPN key through a ManageDataEntry bound to the caller's connection and transaction.
 * InsertUpdate then copies fourteen values into that entry's data row. The entry must exist before
 * InsertUpdate runs, because InsertUpdate only writes into a row it is given.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace BusinessMagazzino
{
    public class BanksPN : BusinessTable
    {
        /// <summary>
        /// Gives the BusinessTable base the shared TBanchePN table object. GetEntry does not use
        /// this instance and builds its own on each call.
        /// </summary>
        protected override DALMagazzino.DBaseTable DBaseTable
        {
            get { return m_TableBanche; }
        }
        //---------------------------------------------------------------------
        #region InsertUpdate

        public void InsertUpdate(
		ManageDataEntry dataEntry,
            Guid		gCodBancaPN,
            Guid	gCodBanca,
            string	banagenzia,
            string	bandigit,
            string	bancineur,
            string	bancc,
            string	bantel,
            string	banrif,
            decimal	banfido, 
            bool	banflagfidoattivo, 
            bool	banflagfido,
            decimal bansaldoini,
            bool	banstato, 
            bool 	bandefault
        )
		{		
			// Values go straight into the entry's current row with no checks. Nothing in this
			// method sends the row to the database.
			DataRow row = dataEntry.DataEntryDataRow;

			row["gCodBancaPN"] = gCodBancaPN;
			row["gCodBanca"] = gCodBanca;
			row["banagenzia"] = banagenzia;
			row["bandigit"] = bandigit;
			row["bancineur"] = bancineur;
			row["bancc"] = bancc;
			row["bantel"] = bantel;
			row["banrif"] = banrif;
			row["banfido"] = banfido;
			row["banflagfidoattivo"] = banflagfidoattivo;
			row["banflagfido"] = banflagfido;
			row["bansaldoini"] = bansaldoini;
			row["banstato"] = banstato;
			row["bandefault"] = bandefault;
        }

        /// <summary>
        /// A new table object is made on each call so it can be bound to the given transaction. The
        /// entry is keyed on the single column gCodBancaPN, so valueKeys should hold one value; the
        /// fixed { -1 } array is passed through unchanged, and load receives lockRecord as given.
        /// </summary>
        public override ManageDataEntry GetEntry(bool lockRecord,
                                                SqlTransaction transaction,
                                                params object[] valueKeys)
        {
            DALMagazzino.SQLDBaseTable dalTable = new DALMagazzino.SQLDBaseTable("TBanchePN");
            dalTable.SetConnection(m_SqlConnection, transaction);
            ManageDataEntry dataEntry = new ManageDataEntry(dalTable,
                new string[] { "gCodBancaPN" },
                valueKeys,
                new object[] { -1 });
            dataEntry.load(lockRecord);

            return dataEntry;
        }

        #endregion InsertUpdate
        //---------------------------------------------------------------------
        private DALMagazzino.SQLDBaseTable m_TableBanche = new DALMagazzino.SQLDBaseTable("TBanchePN");
    }
}
