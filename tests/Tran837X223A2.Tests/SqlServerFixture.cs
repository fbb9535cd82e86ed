/*
 * Starts a SQL Server stub as a child dotnet process for the test run and gives tests read and
 * clear access to its tables. The constructor takes the port from the program's configured
 * connection string, finds the stub by walking up to the solution folder, and waits for the stub's
 * first output line. Rows and Single read through that same connection string, Empty clears the
 * listed tables, and Dispose stops the process and deletes its database file.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace Tran837X223A2.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in (stubs/SqlServer) with a fresh database on the port that the
    /// program's connection setting names in the tests (App.config).
    /// </summary>
    public class SqlServerFixture : IDisposable
    {
        /// <summary>
        /// These are the tables Empty deletes from, in this order.
        /// </summary>
        public static readonly string[] Tables =
        {
            "InterchangeInbound", "FunctionalGroupInbound", "In_837X223_Header", "In_837X223_InfoSource",
            "In_837X223_Subscriber", "In_837X223_Dependent", "In_837X223_Claims", "In_837X223_Claims_HI",
            "In_837X223_OtherSubscriberInfo", "In_837X223_ServiceLine", "In_837X223_ServiceLineAdj",
        };

        public readonly string ConnectionString;
        private readonly Process oServer;
        /// <summary>
        /// Each fixture gets a new file name in the temp folder, so separate runs never share data;
        /// Dispose deletes the file.
        /// </summary>
        private readonly string sDatabase = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

        public SqlServerFixture()
        {
            // The stand-in listens where the program's setting points.
            ConnectionString = ConfigurationManager.ConnectionStrings["Tran837X223A2"].ConnectionString;
            string sDataSource = new SqlConnectionStringBuilder(ConnectionString).DataSource;
            // Takes the text after the first comma of the data source, so "localhost,14330" gives
            // "14330"; with no comma, IndexOf gives -1 and the whole data source is passed on as
            // the port.
            string sPort = sDataSource.Substring(sDataSource.IndexOf(',') + 1);

            string sRoot = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs the parent folders from the test output folder until one holds the solution
            // file; if none does, GetDirectoryName eventually returns null and the loop throws.
            while (!File.Exists(Path.Combine(sRoot, "Tran837X223A2.sln")))
            {
                sRoot = Path.GetDirectoryName(sRoot.TrimEnd(Path.DirectorySeparatorChar));
            }
            // Uses the first SqlServer.dll found anywhere under the stub's bin folder; if there is
            // none, indexing [0] throws.
            string sServer = Directory.GetFiles(Path.Combine(sRoot, "stubs", "SqlServer", "bin"), "SqlServer.dll", SearchOption.AllDirectories)[0];
            string sSchema = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CreateTables.sql");
            oServer = Process.Start(new ProcessStartInfo("dotnet", string.Format("\"{0}\" {1} \"{2}\" \"{3}\"", sServer, sPort, sDatabase, sSchema))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // Blocks until the stub writes its first line of output, so the constructor returns
            // only after that.
            oServer.StandardOutput.ReadLine();
        }

        public DataTable Rows(string sTable)
        {
            DataTable oTable = new DataTable();
            using (SqlDataAdapter da = new SqlDataAdapter("SELECT * FROM [" + sTable + "]", ConnectionString))
            {
                da.Fill(oTable);
            }
            return oTable;
        }

        /// <summary>The one row a table holds.</summary>
        public DataRow Single(string sTable)
        {
            // LINQ Single throws when the table holds no row or more than one, so this also checks
            // that exactly one row was stored.
            return Rows(sTable).Rows.Cast<DataRow>().Single();
        }

        public void Empty()
        {
            using (SqlConnection oConnection = new SqlConnection(ConnectionString))
            {
                oConnection.Open();
                foreach (string sTable in Tables)
                {
                    // Clearing works table by table over the same connection, using only names
                    // from Tables.
                    new SqlCommand("DELETE FROM [" + sTable + "]", oConnection).ExecuteNonQuery();
                }
            }
        }

        public void Dispose()
        {
            oServer.Kill();
            oServer.WaitForExit();
            File.Delete(sDatabase);
        }
    }

    /// <summary>
    /// xUnit builds one SqlServerFixture for all test classes marked Collection("SqlServer") and
    /// disposes it after the last of them. Tests in that collection do not run in parallel with
    /// each other.
    /// </summary>
    [CollectionDefinition("SqlServer")]
    public class SqlServerCollection : ICollectionFixture<SqlServerFixture>
    {
    }
}
