/*
 * Edits rows of TReports keyed by the Guid gTDoc. GetEntry loads a row with the given transaction,
 * and InsertUpdate writes the key and the cTDoc text into that row without saving.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using CryptoGame;
using DALMagazzino;
using SharedMagazzino;

namespace BusinessMagazzino
{
	public class Reports : BusinessTable
	{

        DBaseTable m_TableReports = new SQLDBaseTable("TReports");

        protected override DBaseTable DBaseTable
        {
            get { return m_TableReports; }
        }

        public void InsertUpdate(ManageDataEntry dataEntry, Guid gTDoc, string cTDoc)
		{
			DataRow editRow = dataEntry.DataEntryDataRow;

			// gTDoc is the key GetEntry loads by; writing a different Guid here changes the loaded
			// row's key.
			editRow["gTDoc"]			= gTDoc;
			editRow["cTDoc"]			= cTDoc;
		}


        public override ManageDataEntry GetEntry(bool lockRecord, SqlTransaction transaction, params object[] valueKeys)
		{
            DBaseTable editTable = new SQLDBaseTable("TReports");
            // Bound before load so the read uses the supplied transaction.
            editTable.SetConnection(m_SqlConnection, transaction);
			ManageDataEntry dataEntry = new
				ManageDataEntry(editTable, new string[]{"gTDoc"},
                 valueKeys, new object[]{-1});

			dataEntry.load(lockRecord);
			return dataEntry;
		}
	}
}
