using System;
using System.Data;
using System.Data.SqlClient;
using DALMagazzino;

namespace BusinessMagazzino
{
	/// <summary>
	/// Description of ManageDataEntry.
	/// </summary>
	public class ManageDataEntry
	{
        // tabella da gestire
        protected DBaseTable m_DBaseTable;
		
		// oggetto dataset corrente
		protected DataSet m_DataSet;
		
		// stringa per la tabella dell'entità
		protected string m_Table;
		
		// oggetto di tipo DataRow corrente
		protected DataRow m_DataRow;
		
		// array delle chiavi
		protected string[] m_Keys;
		
		// array del valore delle chiavi
		protected object[] m_ValueKeys;

        // array del valore delle chiavi di default
        protected object[] m_ValueKeysDefault;

        // valore a true se entità è già in uso da un altro utente
        protected bool m_IsAlreadyLockedByAnotherUser;

        // valore a true se entità è bloccata 
        protected bool m_RecordLockedByUser;

        // valore a true se entità è nuova
        protected bool m_DataEntryIsNew;
		
		public enum RecordState
		{
			Busy,
			Free
		}
		
		public void UnlockRecord()
		{
			if (m_RecordLockedByUser)
			{
                m_IsAlreadyLockedByAnotherUser = RecordIsLocked();
				if (!m_IsAlreadyLockedByAnotherUser)
					SetStateCurrentRecord(RecordState.Free);
			}

            m_RecordLockedByUser = false;	 
		}

        public string TblName
        {
            set { m_Table = value; }
            get { return m_Table; }
        }
		
		~ManageDataEntry()
		{
			try
			{
				UnlockRecord();  
			}
			catch
			{
			}
		}

        // costruttore di base
        public ManageDataEntry(DBaseTable connection, string[] keys, object[] valueKeys, object[] valueKeysDefault)
        {
            m_DBaseTable = connection;
            m_Keys = keys;
            m_ValueKeys = valueKeys.Length == 0 ? valueKeysDefault : valueKeys;
            m_Table = m_DBaseTable.TableName;
            m_ValueKeysDefault = valueKeysDefault;
        }
		
		// array delle chiavi
		public string[] keys
		{
			get
			{ 
				return m_Keys; 
			}
		}
		
		// crea o carica un DataRow
		public DataRow DataEntryDataRow
		{
			get
			{ 
				return m_DataRow; 
			}
		}

        public bool IsAlreadyLockedByAnotherUser
        {
            get { return m_IsAlreadyLockedByAnotherUser; }
        }

        public bool IsNewEntry
        {
            get { return m_DataEntryIsNew; }
        }

        // raddoppia gli apici di un valore da inserire in una stringa SQL
        private static string EscapeSqlValue(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        // ritorna solo i dati delle chiavi
        private string GetWhereExpression()
        {
            // ricostruisco la WHERE SQL dal valore delle chiavi
            string wherestr = "";
            for (int i = 0; i < m_Keys.Length; i++)
            {
                if (wherestr != "")
                    wherestr += " AND ";
                wherestr += m_Keys[i] + " = '" + EscapeSqlValue(m_ValueKeys[i]) + "'";
            }
            return wherestr;
        }

        // costruzione del dataset
        private DataSet getAdapterDataset()
        {
            // esecuzione della query relativamente al dettaglio
            string wherestr = this.GetWhereExpression();
            m_DBaseTable.Sql = "select * from " + m_Table + " where " + wherestr;
            return m_DBaseTable.CreateDataset();
        }

        // costruzione del dataset e datarow
        private bool RecordIsLocked()
        {
            m_DataSet = getAdapterDataset();
            if (m_DataSet.Tables[0].Rows.Count > 0)
            {
                m_DataRow = m_DataSet.Tables[0].Rows[0];
                if (m_DataRow.Table.Columns.Contains("cQltUtentiCodeCorrente"))
                {
                    if (m_DataRow == null)
                        return false;
                    string currentUser = m_DataRow["cQltUtentiCodeCorrente"].ToString().Trim();
                    if (currentUser != string.Empty && currentUser != SingleTonInstance.LoginClass.LogIn)
                        return true;
                }
            }
            else
            {
                return false;
            }

            return false;
        }

        // costruzione del dataset e datarow (imposta flag di update)
        public void LockRecord()
        {
            m_IsAlreadyLockedByAnotherUser = RecordIsLocked();

            if (!m_IsAlreadyLockedByAnotherUser)
                SetStateCurrentRecord(RecordState.Busy);

            m_RecordLockedByUser = true;	 
        }

        /// <summary>
        /// metodo pubblico per il caricamento di un solo record di uno specificato datasource
        /// </summary>
        /// <param name="lockRecord"></param>
        public void load(bool lockRecord)
        {
            loadRecord(lockRecord);
        }

        // metodo privato per il caricamento di un solo record
        private void loadRecord(bool lockRecord)
        {
            if (lockRecord)
                LockRecord();

            m_DataSet = getAdapterDataset();
            if (m_DataSet.Tables[0].Rows.Count == 0)
            {
                m_DataRow = m_DataSet.Tables[0].NewRow();
                m_DataEntryIsNew = true;
            }
            else
            {
                m_DataRow = m_DataSet.Tables[0].Rows[0];
                m_DataEntryIsNew = false;
            }
        }

        /// <summary>
        /// salvataggio delle informazioni che sono state modificate
        /// </summary>
        public void save()
        {
            if (m_DataSet.Tables[0].Rows.Count == 0)
            {
                m_DataSet.Tables[0].Rows.Add(m_DataRow); // aggiungo solo se nuovo record o non lo ripeto se modifica
                
                //imposto il flag /bool di Annullato nei campi dataentry
                if (m_DataRow.Table.Columns.Contains("Annullato"))
                    if (m_DataRow["Annullato"] == DBNull.Value)
                        m_DataRow["Annullato"] = 0;
                //imposto la data di creazione
                if (m_DataRow.Table.Columns.Contains("DataOraCreazione"))
                    m_DataRow["DataOraCreazione"] = System.DateTime.Now;
            }

            if (m_DataRow.Table.Columns.Contains("DataOraUltimaVariazione"))
                m_DataRow["DataOraUltimaVariazione"] = System.DateTime.Now;
            if (m_DataRow.Table.Columns.Contains("cQltUtentiCode"))
                m_DataRow["cQltUtentiCode"] = SingleTonInstance.LoginClass.LogIn;

            m_DBaseTable.Update(m_DataSet);
        }

        // metodo obsoleto
        public void save(object[] newValueKey)
        {
            save(null, newValueKey);
        }

        // metodo obsoleto
        public void save(SqlTransaction transaction, object[] newValueKey)
        {
            save();
        }

        // metodo per impostare un record a BUSY o FREE
        public void SetStateCurrentRecord(RecordState recordState)
        {
            if (SingleTonInstance.LoginClass == null) return;

            string sqlCommand = "";

            string wherestr = GetWhereExpression();
            if (recordState == RecordState.Busy)
                sqlCommand = "UPDATE " + m_Table + " set cQltUtentiCodeCorrente = '" + EscapeSqlValue(SingleTonInstance.LoginClass.LogIn) + "' where " + wherestr;
            else
                sqlCommand = "UPDATE " + m_Table + " set cQltUtentiCodeCorrente = '" + "' where " + wherestr;

            if (m_DBaseTable.Transaction != null && m_DBaseTable.Transaction.Connection != null)
                SqlHelper.ExecuteNonQuery((SqlTransaction)m_DBaseTable.Transaction, CommandType.Text, sqlCommand);
            else
                SqlHelper.ExecuteNonQuery((SqlConnection)m_DBaseTable.Connection, CommandType.Text, sqlCommand);
        }

        /// <summary>
        /// Cancellazione fisica o logica del dataentry
        /// </summary>
        /// <remarks>
        /// Opera un update sulla riga selezionata impostando a "1" il campo "Annullato" se logical = true
        /// oppure effettua una cancellazione fix' tramite la clausola "DELETE"
        /// </remarks>
        /// <param name="logical">se true la cancellazione sarà logica</param>
        public void deleteDataEntry(bool logical)
        {
            // ricostruisco la WHERE SQL dal valore delle chiavi
            string sqlCommand = "";
            string wherestr = this.GetWhereExpression();
            if (logical)
                sqlCommand = "UPDATE " + m_Table + " set Annullato=1 where " + wherestr;
            else
                sqlCommand = "DELETE " + m_Table + " WHERE " + wherestr;


            if (m_DBaseTable.Transaction != null && m_DBaseTable.Transaction.Connection != null)
                SqlHelper.ExecuteNonQuery((SqlTransaction)m_DBaseTable.Transaction, CommandType.Text, sqlCommand);
            else
                SqlHelper.ExecuteNonQuery((SqlConnection)m_DBaseTable.Connection, CommandType.Text, sqlCommand);
        }

        public void restoreDataEntry()
        {
            // ricostruisco la WHERE SQL dal valore delle chiavi
            string sqlCommand = "";
            string wherestr = this.GetWhereExpression();
            sqlCommand = "UPDATE " + m_Table + " set Annullato=0 where " + wherestr;

            if (m_DBaseTable.Transaction != null && m_DBaseTable.Transaction.Connection != null)
                SqlHelper.ExecuteNonQuery((SqlTransaction)m_DBaseTable.Transaction, CommandType.Text, sqlCommand);
            else
                SqlHelper.ExecuteNonQuery((SqlConnection)m_DBaseTable.Connection, CommandType.Text, sqlCommand);
        }

		// svuota un entità per creare una nuova entità
		public void clear()
		{
			
		}
	}
}
