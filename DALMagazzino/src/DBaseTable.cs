/*
 * Keeps the state a subclass needs to read a table into a DataSet and write it back: a name fixed
 * at construction, an optional load query, and a connection paired with a transaction.
 */
using System.Data;
using System.Data.Common;

namespace DALMagazzino
{
    /// <summary>
    /// Tabella del database: nome, query di caricamento, connessione e transazione correnti.
    /// </summary>
    public abstract class DBaseTable
    {
        private string m_TableName;
        private string m_Sql;
        private DbConnection m_Connection;
        private DbTransaction m_Transaction;

        protected DBaseTable(string tableName)
        {
            m_TableName = tableName;
        }

        public string TableName
        {
            get { return m_TableName; }
        }

        // query di caricamento, se non impostata tutta la tabella
        public string Sql
        {
            get { return m_Sql; }
            set { m_Sql = value; }
        }

        public DbConnection Connection
        {
            get { return m_Connection; }
            set { m_Connection = value; }
        }

        public DbTransaction Transaction
        {
            get { return m_Transaction; }
        }

        /// <summary>
        /// The Connection setter alone leaves any earlier transaction in place, while this method
        /// replaces both together; passing null as the transaction clears it.
        /// </summary>
        public void SetConnection(DbConnection connection, DbTransaction transaction)
        {
            m_Connection = connection;
            m_Transaction = transaction;
        }

        public abstract DataSet CreateDataset();

        /// <summary>
        /// In SQLDBaseTable the result is the number of rows the adapter wrote.
        /// </summary>
        public abstract int Update(DataSet dataSet);
    }
}
