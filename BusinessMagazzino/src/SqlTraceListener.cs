/*
 * Sends trace output to a database log table. Init must run first: it stores the connection
 * string, lazily creates and opens the connection, and fills a DataSet for the table. Each
 * WriteLine then appends one row with the time, message, category and logged-in user, and pushes
 * it through the table object straight away. Write and the one-argument WriteLine fall back to an
 * empty category.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DALMagazzino;

namespace BusinessMagazzino
{
    public class SqlTraceListener : System.Diagnostics.TraceListener
    {
        private SqlConnection m_SqlConnection;
        private string m_ConnectionString;
        private DataSet m_DataSet;
        private string m_TableName;
        DALMagazzino.SQLDBaseTable tableLog = null;

        public SqlTraceListener()
        {
        }

        public void Init(string connectionString, string tableName)
        {
            tableLog = new SQLDBaseTable(tableName);
            m_TableName = tableName;
            m_ConnectionString = connectionString;
            // The connection string must be stored before this line, because the Connection getter
            // builds the connection from it on first use.
            m_SqlConnection = this.Connection;

            // apro lo stream verso il db
            try
            {
                if (m_SqlConnection.State == ConnectionState.Closed)
                {
                    m_SqlConnection.Open();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Connessione Database Fallita... " + ex.Message);
                // A failed open ends the process with exit code 0 after the message box, instead
                // of returning to the caller.
                Environment.Exit(0);
            }

            tableLog.Connection = m_SqlConnection;
            m_DataSet = tableLog.CreateDataset();
        }

        public SqlConnection Connection
        {
            get
            {
                // The connection is created only once. Later reads return the same object even if
                // the stored string changes.
                if (m_SqlConnection == null)
                    m_SqlConnection = new SqlConnection(ConnectionString);

                return m_SqlConnection;
            }
        }

        public string ConnectionString
        {
            get { return m_ConnectionString; }
        }

        /// <summary>
        /// SCRIVE SU DB
        /// </summary>
        /// <param name="message"></param>
        public override void WriteLine(string message, string category)
        {
            DataRow newRow = m_DataSet.Tables[m_TableName].NewRow();

            newRow["DataOra"] = System.DateTime.Now;
            newRow["Messaggio"] = message;
            newRow["Categoria"] = category;
            newRow["cQltUtentiCode"] = SingleTonInstance.LoginClass.LogIn;
            newRow["Annullato"] = 0;

            m_DataSet.Tables[m_TableName].Rows.Add(newRow);
            // Each message is written to the database as it arrives rather than batched.
            // LoginClass must be set beforehand, because the user column reads it.
            tableLog.Update(m_DataSet);
        }

        // chiude la connessione con il DB
        public override void Close()
        {
            if (m_SqlConnection.State == ConnectionState.Open)
                m_SqlConnection.Close();
        }

        // scrive il messaggio nella coda di infomazioni per la scrittura su DB
        public override void Write(string message)
        {
            this.WriteLine(message);
        }

        // svuota la coda scrivendo tutto il contenuto sul DB
        private void Update()
        {
            if ((m_SqlConnection != null) && (m_SqlConnection.State != ConnectionState.Open))
                m_SqlConnection.Open();

            tableLog.Update(m_DataSet);
        }

        public override void WriteLine(string message)
        {
            WriteLine(message, "");
        }
    }
}
