using System.Data;
using System.Data.SqlClient;

namespace DALMagazzino
{
    /// <summary>
    /// Tabella su SQL Server: carica il DataSet e riscrive le righe modificate.
    /// </summary>
    public class SQLDBaseTable : DBaseTable
    {
        public SQLDBaseTable(string tableName) : base(tableName)
        {
        }

        private SqlDataAdapter CreateAdapter()
        {
            SqlCommand command = new SqlCommand(Sql ?? "SELECT * FROM " + TableName, (SqlConnection)Connection, (SqlTransaction)Transaction);
            return new SqlDataAdapter(command);
        }

        public override DataSet CreateDataset()
        {
            DataSet dataSet = new DataSet();
            CreateAdapter().Fill(dataSet, TableName);
            return dataSet;
        }

        // il blocco dei record è gestito da ManageDataEntry: nella WHERE solo le chiavi
        public override int Update(DataSet dataSet)
        {
            SqlDataAdapter adapter = CreateAdapter();
            SqlCommandBuilder builder = new SqlCommandBuilder(adapter);
            builder.ConflictOption = ConflictOption.OverwriteChanges;
            return adapter.Update(dataSet, TableName);
        }
    }
}
