using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DALMagazzino;

namespace BusinessMagazzino
{
	/// <summary>
	/// Descrizione di BusinessTable.
	/// </summary>
	public class BusinessTable
	{
        protected SqlConnection m_SqlConnection;
        protected BusinessManager m_BusinessManager;

        // variabile per la transazione chiamante
        protected SqlTransaction m_Transaction = null;

        // lista dei field della tabella
        protected string m_ListFieldsName;

        // metodi di accesso
        public int GetMaxValue(string fieldName)
        {
            object max = SqlHelper.ExecuteScalar(m_SqlConnection.ConnectionString, CommandType.Text, "SELECT MAX(" + fieldName + ") FROM " + TableName);
            return max == DBNull.Value ? 0 : (int)max;
        }

        public int GetCountValue()
        {
            return (int)SqlHelper.ExecuteScalar(m_SqlConnection.ConnectionString, CommandType.Text, "SELECT COUNT('*') FROM " + TableName);
        }

        // riferimento alla transazione
        public SqlTransaction Transaction
        {
            get { return m_Transaction; }
        }

        public SqlConnection Connection
        {
            get { return m_SqlConnection; }
        }

        // ritorna un entry con caricamento ed eventuale blocco
        // se lockRecord a true
        public virtual ManageDataEntry GetEntry(bool lockRecord, params object[] valueKeys)
        {
            return GetEntry(lockRecord, null, valueKeys);
        }

        // ritorna un entry senza caricamento e eventuale blocco
        public virtual ManageDataEntry GetEntry(SqlTransaction transaction, params object[] valueKeys)
        {     
            return GetEntry(false, transaction, valueKeys);
        }

        // ritorna un entry senza caricamento e eventuale blocco
        public virtual ManageDataEntry GetEntry(params object[] valueKeys)
        {
            return GetEntry(true, null, valueKeys);  
        }
		
		public virtual ManageDataEntry GetEntry(bool lockRecord, SqlTransaction transaction, params object[] valueKeys)
		{
			throw new Exception("The method or operation is not implemented.");		 
		}

        // imposto il riferimento alla connessione
        public virtual void Set(System.Data.Common.DbConnection conn, BusinessManager businessManager)
        {
            DBaseTable.Connection = conn;
            m_SqlConnection = (SqlConnection)conn;
            m_BusinessManager = businessManager;

            // costruisito la stringa della lista dei campi
            m_ListFieldsName = SetSelectStringWithFieldName();
        }

        // imposto il riferimento alla transazione
        public virtual void Set(SqlTransaction transaction)
        {
            DBaseTable.SetConnection(m_SqlConnection, transaction);
            m_Transaction = transaction;

            // costruisito la stringa della lista dei campi
            m_ListFieldsName = SetSelectStringWithFieldName();	
        }

        /// <summary>
        /// metodo privato per costruire la stringa per la lista dei campi
        /// </summary>
        /// <returns></returns>
        private string SetSelectStringWithFieldName()
        {
            string returnString = "";
            string sql = "SELECT * FROM " + DBaseTable.TableName + " WHERE 1=2";
            DataSet ds = SqlHelper.ExecuteDataset(m_SqlConnection, CommandType.Text, sql);
            if (ds != null && ds.Tables.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                {
                    returnString += ds.Tables[0].Columns[i].ColumnName + ",";
                }
            }
            return returnString.TrimEnd(",".ToCharArray());
        }

        /// <summary>
        /// ritorna una datatable selezionando i campi specificati
        /// per le righe dove è verificata la condizione impostata in sql
        /// </summary>
        /// <param name="sql">la condizione WHERE</param>
        /// <returns>la datatable risultate dalla query</returns>
        public virtual DataTable GetEntrys(SqlTransaction transaction, string sql)
        {
            return GetEntrys(transaction, sql, "*");
        }


        /// <summary>
        /// ritorna una datatable selezionando i campi specificati
        /// per le righe dove è verificata la condizione impostata in sql
        /// </summary>
        /// <param name="sql">la condizione WHERE</param>
        /// <param name="fieldsSelect">la condizione SELECT, di default '*'</param>
        /// <returns>la datatable risultate dalla query</returns>
        public virtual DataTable GetEntrys(SqlTransaction transaction, string sql, string fieldsSelect)
        {
            string cSQLString;
            
            if (sql.Trim() != string.Empty && !sql.ToUpper().Contains("JOIN"))
            {
                cSQLString = "SELECT " + fieldsSelect + " FROM " + DBaseTable.TableName;
                cSQLString = cSQLString + " WHERE " + sql;
            }
            else
            {
                cSQLString = "SELECT " + fieldsSelect + " FROM " + DBaseTable.TableName;
                cSQLString = cSQLString + sql;
            }

            DataSet ds;
            if (transaction != null)
                ds = SqlHelper.ExecuteDataset(transaction, CommandType.Text, cSQLString);
            else
                ds = SqlHelper.ExecuteDataset(m_SqlConnection, CommandType.Text, cSQLString);

            if (ds != null && ds.Tables.Count > 0)
                return ds.Tables[0];
            else
                throw new Exception("ERRORE NELLA QUERY: GetEntrys");            
        }

        // ritorna una datatable con i campi selezionati
        public virtual DataTable GetEntrys(string sql)
        {
            return GetEntrys(null, sql);
        }

        protected virtual DBaseTable DBaseTable
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        // stringa per la tabella dell'entità
        public virtual string TableName
        {
            get { return DBaseTable.TableName; }
        }
	}
}
