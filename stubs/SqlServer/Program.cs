// Stand-in for SQL Server: a TDS endpoint on 127.0.0.1 that Mono's System.Data.SqlClient connects
// to; each statement is rewritten from T-SQL and run on PostgreSQL through Npgsql. On start it
// recreates the PostgreSQL schema "dbo" from the T-SQL schema files, so every start is clean.
//
// Start:  dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll [options]
// Options (each also read from an environment variable; the option wins):
//   --port N            SQLSERVER_PORT      TCP port on 127.0.0.1 (default 14330)
//   --pg "conn string"  SQLSERVER_PG        Npgsql connection string (default
//                                           Host=127.0.0.1;Username=postgres;Password=postgres;Database=NetworkSolution)
//   --schema DIR        SQLSERVER_SCHEMA    folder whose *.sql files (T-SQL, GO separators) are run
//                                           in name order on start (default: the repo's database/)
//   --log               SQLSERVER_LOG=1     print every statement received and its PostgreSQL form
// Clients connect with e.g. "Data Source=127.0.0.1,14330;Initial Catalog=NetworkSolution;
// User ID=sa;Password=sa;Encrypt=false" (user, password and database name are not checked).

using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Npgsql;

namespace SqlServerStandIn
{
    static class Program
    {
        public static string ConnectionString;
        public static bool LogStatements;

        static int Main(string[] args)
        {
            string Option(string name, string env, string fallback)
            {
                int i = Array.IndexOf(args, name);
                if (i >= 0 && i + 1 < args.Length) return args[i + 1];
                return Environment.GetEnvironmentVariable(env) is string v && v != "" ? v : fallback;
            }
            int port = int.Parse(Option("--port", "SQLSERVER_PORT", "14330"));
            string schema = Option("--schema", "SQLSERVER_SCHEMA", null) ?? DefaultSchemaFolder();
            LogStatements = args.Contains("--log") || Environment.GetEnvironmentVariable("SQLSERVER_LOG") == "1";

            // Statements go to PostgreSQL as they are, with $1.. parameters: no rewriting by Npgsql.
            AppContext.SetSwitch("Npgsql.EnableSqlRewriting", false);
            var builder = new NpgsqlConnectionStringBuilder(Option("--pg", "SQLSERVER_PG", "Host=127.0.0.1;Username=postgres;Password=postgres;Database=NetworkSolution"));
            if (string.IsNullOrEmpty(builder.SearchPath)) builder.SearchPath = "dbo, public";
            builder.CommandTimeout = 0;          // as SQL Server: the client's timeout cancels, not the server
            builder.IncludeErrorDetail = true;   // the key values of a violated constraint, in the SqlException's message
            // GETDATE() is the time of this machine, as the clients beside it see it.
            if (string.IsNullOrEmpty(builder.Timezone) && TimeZoneInfo.Local.HasIanaId) builder.Timezone = TimeZoneInfo.Local.Id;
            ConnectionString = builder.ConnectionString;

            // The port first: a second start fails here, before it touches the schema.
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            try
            {
                LoadSchema(schema);
            }
            catch (NpgsqlException e)
            {
                Console.Error.WriteLine("SQL Server stand-in: PostgreSQL: " + e.Message);
                return 1;
            }
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1," + port + " (PostgreSQL " + builder.Host + "/" + builder.Database + ")");
            while (true)
            {
                var client = listener.AcceptTcpClient();
                client.NoDelay = true;
                new Thread(new Session(client).Run) { IsBackground = true }.Start();
            }
        }

        /// <summary>The repo's database/ folder: the nearest one above this program.</summary>
        static string DefaultSchemaFolder()
        {
            for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
                if (Directory.Exists(Path.Combine(dir.FullName, "database")) && Directory.Exists(Path.Combine(dir.FullName, "stubs")))
                    return Path.Combine(dir.FullName, "database");
            return null;
        }

        /// <summary>Drops and recreates the schema dbo with the helpers the rewriting relies on, then
        /// runs the *.sql files through the same T-SQL rewriting as the clients' statements.</summary>
        static void LoadSchema(string folder)
        {
            using var conn = new NpgsqlConnection(ConnectionString);
            conn.Open();
            void Run(string sql) { using var cmd = new NpgsqlCommand(sql, conn); cmd.ExecuteNonQuery(); }
            Run("DROP SCHEMA IF EXISTS dbo CASCADE");
            Run("CREATE SCHEMA dbo");
            // SCOPE_IDENTITY(): the last identity value of this session, NULL before any.
            Run("CREATE FUNCTION dbo.scope_identity() RETURNS numeric LANGUAGE plpgsql AS $f$ BEGIN RETURN lastval(); EXCEPTION WHEN OTHERS THEN RETURN NULL; END $f$");
            // '+' of two strings concatenates, as in T-SQL.
            Run("CREATE OPERATOR dbo.+ (LEFTARG = text, RIGHTARG = text, FUNCTION = pg_catalog.textcat)");
            // A bit column compared with 1 or 0 (LINQ to SQL writes "[t0].[Ativo] = 1").
            Run("CREATE FUNCTION dbo.stand_in_bit_eq(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1 = ($2 <> 0)'");
            Run("CREATE FUNCTION dbo.stand_in_bit_ne(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1 <> ($2 <> 0)'");
            Run("CREATE OPERATOR dbo.= (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = dbo.stand_in_bit_eq)");
            Run("CREATE OPERATOR dbo.<> (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = dbo.stand_in_bit_ne)");
            // ... and given 1 or 0 ("INSERT ... VALUES (1)"): integer -> boolean becomes an assignment
            // cast in this database (needs a superuser; without one, bit values must come as bits).
            try { Run("UPDATE pg_catalog.pg_cast SET castcontext = 'a' WHERE castsource = 'integer'::regtype AND casttarget = 'boolean'::regtype"); }
            catch (PostgresException e) { Console.Error.WriteLine("SQL Server stand-in: integer -> bit assignment not enabled: " + e.MessageText); }

            if (folder == null || !Directory.Exists(folder))
            {
                Console.Error.WriteLine("SQL Server stand-in: no schema folder (" + folder + "); the schema dbo is empty");
                return;
            }
            int count = 0, failed = 0;
            foreach (var file in Directory.GetFiles(folder, "*.sql").OrderBy(f => f, StringComparer.Ordinal))
            {
                foreach (var batch in Regex.Split(File.ReadAllText(file), @"^\s*GO\s*;?\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                    foreach (var statement in TSql.Split(batch))
                    {
                        try
                        {
                            var st = TSql.Translate(statement, conn);
                            foreach (var n in st.Names) TSql.SchemaNames.TryAdd(n.Key, n.Value);
                            if (st.Sql == null) continue;
                            if (LogStatements) Console.WriteLine("schema: " + st.Sql);
                            Run(st.Sql);
                            count++;
                        }
                        catch (Exception e) when (e is PostgresException || e is NotSupportedException || e is InvalidOperationException)
                        {
                            failed++;
                            Console.Error.WriteLine("SQL Server stand-in: " + Path.GetFileName(file) + ": " + e.Message + "\n    " + TSql.Join(statement));
                        }
                    }
            }
            // Identity columns continue after rows the files inserted with explicit values.
            using (var cmd = new NpgsqlCommand("SELECT table_name, column_name FROM information_schema.columns WHERE table_schema = 'dbo' AND is_identity = 'YES'", conn))
            using (var r = cmd.ExecuteReader())
            {
                var ids = new System.Collections.Generic.List<(string, string)>();
                while (r.Read()) ids.Add((r.GetString(0), r.GetString(1)));
                r.Close();
                foreach (var (table, column) in ids)
                    Run($"SELECT setval(pg_get_serial_sequence('dbo.\"{table}\"', '{column}'), COALESCE(MAX(\"{column}\"), 0) + 1, false) FROM dbo.\"{table}\"");
            }
            Console.WriteLine("SQL Server stand-in: schema from " + folder + ": " + count + " statements" + (failed > 0 ? ", " + failed + " failed" : ""));
        }
    }
}
