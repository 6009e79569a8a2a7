/*
 * Edits payment methods in TPagamenti, keyed by CodPagamento. GetEntry loads a row with the given
 * transaction. InsertUpdate then sets the description, the two lCoordinateBancarie flags and the
 * ModPagamentoFattPA code on it without saving.
 */
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using CryptoGame;
using DALMagazzino;
using SharedMagazzino;

namespace BusinessMagazzino
{
	public class Payments : BusinessTable
	{
        DBaseTable m_TablePagamenti = new SQLDBaseTable("TPagamenti");

        protected override DBaseTable DBaseTable
        {
            get { return m_TablePagamenti; }
        }

        public void InsertUpdate(ManageDataEntry dataEntry, string codicePag, string descrizione , bool lCoordinateBancarie , bool lCoordinateBancarieCliente, string modPagamentoFattPA)
		{
			DataRow editRow = dataEntry.DataEntryDataRow;

			// CodPagamento is also the key used by GetEntry, so writing a different code changes
			// the loaded row's key.
			editRow["CodPagamento"]		            = codicePag;
            editRow["Descrizione"]                  = descrizione;
            editRow["lCoordinateBancarie"]          = lCoordinateBancarie;
            editRow["lCoordinateBancarieCliente"]   = lCoordinateBancarieCliente;
            editRow["ModPagamentoFattPA"]           = modPagamentoFattPA;
        }


        public override ManageDataEntry GetEntry(bool lockRecord, SqlTransaction transaction, params object[] valueKeys)
		{
            DBaseTable editTable = new SQLDBaseTable("TPagamenti");
            // SetConnection must come before load for the read to use the caller's transaction.
            editTable.SetConnection(m_SqlConnection, transaction);
			ManageDataEntry dataEntry = new
				ManageDataEntry(editTable, new string[]{"CodPagamento"},
                 valueKeys, new object[]{-1});

			dataEntry.load(lockRecord);
			return dataEntry;
		}
	}
}
