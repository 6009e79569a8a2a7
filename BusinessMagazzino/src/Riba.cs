/*
 * Edits TRiba rows keyed by the Guid gRiba. GetEntry loads one row with the given connection and
 * transaction. InsertUpdate then writes regcia, the two dates, the document fields, ribimporto,
 * the ribnumriba and ribtotriba counters and three boolean flags into that row, without saving it.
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
	public class Riba : BusinessTable
	{

        DBaseTable m_TableRiba = new SQLDBaseTable("TRiba");

        protected override DBaseTable DBaseTable
        {
            get { return m_TableRiba; }
        }

        public void InsertUpdate(ManageDataEntry dataEntry, Guid gRiba, Guid regcia, DateTime ribdtscad, DateTime ribdtincpag,
                                string ribnumdoc, string ribdescr, decimal ribimporto, int ribnumriba, int ribtotriba, 
                                bool ribscaduto, bool ribincpag, bool ribchiusura)
		{
			// Values are stored as given. The two date columns always receive a date, because
			// DateTime cannot be null, so they are never left as DBNull by this method.
			DataRow editRow = dataEntry.DataEntryDataRow;

			editRow["gRiba"]			= gRiba;
			editRow["regcia"]           = regcia;
            editRow["ribdtscad"]        = ribdtscad;
            editRow["ribdtincpag"]      = ribdtincpag;
			editRow["ribnumdoc"]        = ribnumdoc;
			editRow["ribdescr"]         = ribdescr;
			editRow["ribimporto"]       = ribimporto;
			editRow["ribscaduto"]       = ribscaduto;
			editRow["ribnumriba"]       = ribnumriba;
			editRow["ribtotriba"]       = ribtotriba;
			editRow["ribincpag"]        = ribincpag;
			editRow["ribchiusura"]      = ribchiusura;
		}


        public override ManageDataEntry GetEntry(bool lockRecord, SqlTransaction transaction, params object[] valueKeys)
		{
            DBaseTable editTable = new SQLDBaseTable("TRiba");
            // SetConnection precedes load so the lookup on gRiba runs within the supplied
            // transaction.
            editTable.SetConnection(m_SqlConnection, transaction);
			ManageDataEntry dataEntry = new
				ManageDataEntry(editTable, new string[]{"gRiba"},
                 valueKeys, new object[]{-1});

			dataEntry.load(lockRecord);
			return dataEntry;
		}
	}
}
