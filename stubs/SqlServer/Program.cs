// Stand-in for Microsoft SQL Server (not on these machines, and no registry serves it): a small
// server that speaks the TDS protocol on 127.0.0.1 and hands the SQL to SQLite, which does the
// real work. Written from what this project's SqlClient code sends.
// Usage: SqlServer --port 14330 --db Magazzino.db [--schema Magazzino.sql ...]
// The schema scripts run, in their order, only when the database file is new.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 14330;
            string db = "Magazzino.db";
            List<string> schemas = new List<string>();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--db": db = args[i + 1]; break;
                    case "--schema": schemas.Add(args[i + 1]); break;
                    default: Console.Error.WriteLine("argomento sconosciuto: " + args[i]); return 2;
                }
            }

            string connectionString = new SqliteConnectionStringBuilder { DataSource = Path.GetFullPath(db), DefaultTimeout = 30 }.ToString();
            bool isNew = !File.Exists(db);
            using (SqliteConnection connection = new SqliteConnection(connectionString))
            {
                connection.Open();
                Execute(connection, "PRAGMA journal_mode=WAL");
                foreach (string schema in isNew ? schemas : new List<string>())
                {
                    Execute(connection, SqlTranslator.TranslateSchema(File.ReadAllText(schema)));
                    Console.WriteLine("eseguito " + schema);
                }
            }
            Schema catalog = Schema.Read(connectionString);

            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in su 127.0.0.1:" + port + ", database " + Path.GetFullPath(db));
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Thread thread = new Thread(() => new TdsSession(client, connectionString, catalog).Run());
                thread.IsBackground = true;
                thread.Start();
            }
        }

        private static void Execute(SqliteConnection connection, string sql)
        {
            using (SqliteCommand command = connection.CreateCommand())
            {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }
    }
}
