/*
 * Builds a SqlCommand from a command type, text and optional parameters, then runs it as a fill
 * into a new DataSet, as a non-query or as a scalar. The overloads differ only in where the
 * connection and transaction come from: the transaction overloads take transaction.Connection, and
 * only ExecuteScalar opens and disposes a connection of its own.
 */
using System.Data;
using System.Data.SqlClient;

namespace DALMagazzino
{
    /// <summary>
    /// Esecuzione di comandi SQL su una connessione, una transazione o una stringa di connessione.
    /// </summary>
    public static class SqlHelper
    {
        private static SqlCommand CreateCommand(SqlConnection connection, SqlTransaction transaction, CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            SqlCommand command = new SqlCommand(commandText, connection, transaction);
            command.CommandType = commandType;
            // A null array leaves the command without parameters; through params, a call that
            // passes no parameters gives an empty array, not null.
            if (commandParameters != null)
                command.Parameters.AddRange(commandParameters);
            return command;
        }

        private static DataSet Fill(SqlCommand command)
        {
            DataSet dataSet = new DataSet();
            // SqlDataAdapter.Fill opens a closed connection and closes it again, and each result
            // set becomes a table named Table, Table1 and so on.
            new SqlDataAdapter(command).Fill(dataSet);
            // Detaches the parameters so the same SqlParameter objects can be added to another
            // command; ADO.NET rejects a parameter that still belongs to another command's
            // collection.
            command.Parameters.Clear();
            return dataSet;
        }

        public static DataSet ExecuteDataset(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            return Fill(CreateCommand(connection, null, commandType, commandText, commandParameters));
        }

        public static DataSet ExecuteDataset(SqlTransaction transaction, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            return Fill(CreateCommand(transaction.Connection, transaction, commandType, commandText, commandParameters));
        }

        public static int ExecuteNonQuery(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            // Unlike the Fill path, ExecuteNonQuery needs the connection to be already open.
            return CreateCommand(connection, null, commandType, commandText, commandParameters).ExecuteNonQuery();
        }

        public static int ExecuteNonQuery(SqlTransaction transaction, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            return CreateCommand(transaction.Connection, transaction, commandType, commandText, commandParameters).ExecuteNonQuery();
        }

        public static object ExecuteScalar(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                // The scalar is read before the using block disposes the connection; ExecuteScalar
                // returns null when the query yields no rows.
                return CreateCommand(connection, null, commandType, commandText, commandParameters).ExecuteScalar();
            }
        }
    }
}
