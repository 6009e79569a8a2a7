/*
 * Edits product parameter rows in TParametriProdotto, keyed by the string Codice. GetEntry loads a
 * row with the given transaction, and InsertUpdate sets its code and description without saving.
 */
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using CryptoGame;
using DALMagazzino;
using SharedMagazzino;

namespace BusinessMagazzino
{
	public class ParameterProducts : BusinessTable
	{

        DBaseTable m_TableParametersProd = new SQLDBaseTable("TParametriProdotto");

        protected override DBaseTable DBaseTable
        {
            get { return m_TableParametersProd; }
        }


        public void InsertUpdate(ManageDataEntry dataEntry , string codicePar , string descrizione)
		{
			DataRow editRow = dataEntry.DataEntryDataRow;

			// Codice is also the key that GetEntry loads by, so passing a different code here
			// changes the key of the loaded row.
			editRow["Codice"]		= codicePar;
			editRow["Descrizione"]	= descrizione;
		}


        public override ManageDataEntry GetEntry(bool lockRecord, SqlTransaction transaction, params object[] valueKeys)
		{
            DBaseTable editTable = new SQLDBaseTable("TParametriProdotto");
            // The binding happens before load so the read uses the supplied transaction.
            editTable.SetConnection(m_SqlConnection, transaction);
			ManageDataEntry dataEntry = new
				ManageDataEntry(editTable, new string[]{"Codice"},
                 valueKeys, new object[]{-1});

			dataEntry.load(lockRecord);
			return dataEntry;
		}
	}
}
