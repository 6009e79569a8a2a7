/*
 * Starts a separate database server process for each fixture instance, copies the shipped settings
 * into a temporary folder with the server's port, waits until the server accepts connections, and
 * then opens the shared BusinessManager connection and loads it. The configuration and
 * BusinessManager are process-wide, so Execute and Query call Use first to point the configuration
 * back at this folder and to reopen the connection. Dispose undoes the steps in reverse: it closes
 * the BusinessManager, drops pooled connections, stops the server and deletes the folder.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using BusinessMagazzino;
using DALMagazzino;
using SharedMagazzino;
using Xunit;

namespace Magazzino.Tests
{
    // the SQL Server stand-in on a free port with a fresh database, the product's folder with the
    // shipped settings pointing at it, and the BusinessManager loaded on it
    public class Database : IDisposable
    {
        /// <summary>
        /// Walks up from the test binaries to the folder holding Magazzino.sln, and does so once
        /// per run.
        /// </summary>
        public static readonly string Root = FindRoot();
        /// <summary>
        /// Ends with a separator because file names are appended to it directly, as in Folder +
        /// "Configuration.xml".
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "magazzino-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        public readonly int Port = FreePort();
        private readonly Process server;

        public Database()
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllText(Folder + "Configuration.xml", File.ReadAllText(Path.Combine(Root, "BusinessMagazzino", "Configuration.xml")).Replace("127.0.0.1,14330", "127.0.0.1," + Port));
            // Takes the most recently written of the Debug and Release builds; Last throws if
            // neither exists.
            string serverDll = new[] { "Debug", "Release" }.Select(c => Path.Combine(Root, "stubs", "SqlServer", "bin", c, "net10.0", "SqlServer.dll"))
                .Where(File.Exists).OrderBy(File.GetLastWriteTimeUtc).Last();
            // Each path is quoted because the temporary folder or the repository path may contain
            // spaces.
            server = Process.Start(new ProcessStartInfo("dotnet", string.Join(" ",
                "\"" + serverDll + "\"",
                "--port", Port.ToString(), "--db", "\"" + Folder + "Magazzino.db\"",
                "--schema", "\"" + Path.Combine(Root, "BusinessMagazzino", "Database", "Magazzino.sql") + "\""))
            { UseShellExecute = false });
            // Makes up to 301 attempts 100 ms apart, about 30 seconds, and then rethrows the last
            // SocketException.
            for (int i = 0; ; i++)
            {
                try
                {
                    // A successful connect means the server is listening; the probe client is
                    // closed at once.
                    using (new TcpClient("127.0.0.1", Port))
                        break;
                }
                catch (SocketException)
                {
                    if (i == 300)
                        throw;
                    Thread.Sleep(100);
                }
            }
            Use();
            SingleTonInstance.BusinessManager.Load();
        }

        // the settings of the product's folder, and the connection open
        public void Use()
        {
            // Re-reads the settings from this folder on every call, because other tests call Init
            // on their own folders.
            Common.Config.Init(Folder, "Configuration.xml");
            SqlConnection connection = SingleTonInstance.BusinessManager.Connection;
            // The connection is opened only when it is Closed; any other state is left as it is.
            if (connection.State == ConnectionState.Closed)
                connection.Open();
        }

        public static void LogIn(string code)
        {
            // Replaces the global login with one that carries only the given code.
            SingleTonInstance.LoginClass = new LoginClass { LogIn = code };
        }

        public int Execute(string sql, params object[] namesAndValues)
        {
            Use();
            SqlParameter[] parameters = new SqlParameter[namesAndValues.Length / 2];
            for (int i = 0; i < parameters.Length; i++)
                parameters[i] = new SqlParameter((string)namesAndValues[2 * i], namesAndValues[2 * i + 1]);
            return SqlHelper.ExecuteNonQuery(SingleTonInstance.BusinessManager.Connection, CommandType.Text, sql, parameters);
        }

        public DataTable Query(string sql)
        {
            Use();
            return SingleTonInstance.BusinessManager.ExecuteSql(sql);
        }

        public void Dispose()
        {
            SingleTonInstance.BusinessManager.SaveAndClose();
            // Clears pooled connections before the server is killed, so later fixtures do not
            // reuse sockets to a dead server.
            SqlConnection.ClearAllPools();
            server.Kill();
            // Waits for the process to exit before deleting the folder, so that the server no
            // longer holds the database file.
            server.WaitForExit();
            Directory.Delete(Folder, true);
        }

        private static int FreePort()
        {
            // Port 0 lets the OS pick a free loopback port, which is then released so the server
            // can bind it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static string FindRoot()
        {
            DirectoryInfo directory = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(directory.FullName, "Magazzino.sln")))
                directory = directory.Parent;
            return directory.FullName;
        }
    }

    /// <summary>
    /// Tests marked with the "Database" collection share one Database, created before the first of
    /// them and disposed after the last.
    /// </summary>
    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<Database>
    {
    }
}
