/*
 * Reads and fills bill or effect records in table TEffetti, keyed by gEffetti. GetEntry loads one
 * record in the caller's transaction, and InsertUpdate copies twenty-eight values into its row.
 * The values include dates, amounts, debit and credit references, and state flags.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace BusinessMagazzino
{
    public class Effects : BusinessTable
    {
        protected override DALMagazzino.DBaseTable DBaseTable
        {
            get { return m_TableEffetti; }
        }
        //---------------------------------------------------------------------
        #region InsertUpdate

        public void InsertUpdate(
		ManageDataEntry dataEntry,
		Guid gEffetti,
		Guid esecia,
		Guid regcia,
		Guid bancia,
		Guid acccia,
		int tipologia,
		DateTime effdtins,
		DateTime effdtdoc,
		DateTime effdtscad,
		DateTime effdtincasso,
		DateTime effdtincpag,
		string effnumdoc,
		string effdescr,
		decimal effimporto,
		decimal effacconto,
		decimal effresiduo,
		Guid effciadare,
		Guid effciaavere,
		int effanagdare,
		int effanagavere,
		bool effscaduto,
		bool effincasso,
		bool effincpag,
		bool effstato,
		int regcia1,
		int regcia2,
		bool effchiusura,
		int regpadre)
		{		
			// Every DateTime parameter is stored as given, including effdtincasso and effdtincpag.
			// A record with no collection or payment yet still receives whatever date the caller
			// passes.
			DataRow row = dataEntry.DataEntryDataRow;

			row["gEffetti"] = gEffetti;
			row["esecia"] = esecia;
			row["regcia"] = regcia;
			row["bancia"] = bancia;
			row["acccia"] = acccia;
			row["tipologia"] = tipologia;
			row["effdtins"] = effdtins;
			row["effdtdoc"] = effdtdoc;
			row["effdtscad"] = effdtscad;
			row["effdtincasso"] = effdtincasso;
			row["effdtincpag"] = effdtincpag;
			row["effnumdoc"] = effnumdoc;
			row["effdescr"] = effdescr;
			// effimporto, effacconto and effresiduo are stored independently; nothing here checks
			// that the residual equals the amount minus the advance, for example 100 minus 30
			// giving 70.
			row["effimporto"] = effimporto;
			row["effacconto"] = effacconto;
			row["effresiduo"] = effresiduo;
			row["effciadare"] = effciadare;
			row["effciaavere"] = effciaavere;
			row["effanagdare"] = effanagdare;
			row["effanagavere"] = effanagavere;
			row["effscaduto"] = effscaduto;
			row["effincasso"] = effincasso;
			row["effincpag"] = effincpag;
			row["effstato"] = effstato;

			// regcia1, regcia2 and regpadre are integers here, while esecia, regcia, bancia and
			// acccia above are Guids, so callers must not mix the two kinds of reference.
			row["regcia1"] = regcia1;
			row["regcia2"] = regcia2;
			row["effchiusura"] = effchiusura;
			row["regpadre"] = regpadre;
		}

        /// <summary>
        /// The single key column gEffetti means valueKeys should hold one Guid. A fresh table
        /// object per call is bound to the given transaction before load runs.
        /// </summary>
        public override ManageDataEntry GetEntry(bool lockRecord,
                                                SqlTransaction transaction,
                                                params object[] valueKeys)
        {
            DALMagazzino.SQLDBaseTable dalTable = new DALMagazzino.SQLDBaseTable("TEffetti");
            dalTable.SetConnection(m_SqlConnection, transaction);
            ManageDataEntry dataEntry = new ManageDataEntry(dalTable,
                new string[] { "gEffetti" },
                valueKeys,
                new object[] { -1 });
            dataEntry.load(lockRecord);

            return dataEntry;
        }

        #endregion InsertUpdate
        //---------------------------------------------------------------------
        private DALMagazzino.SQLDBaseTable m_TableEffetti = new DALMagazzino.SQLDBaseTable("TEffetti");
    }
}
