// Stand-in for SQL Server: one client connection. Answers PRELOGIN (no encryption) and LOGIN7,
// then runs SQL batches, RPCs (sp_executesql and stored procedures with OUTPUT parameters) and
// transaction manager requests (what TransactionScope sends) on a PostgreSQL connection of its own.

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn
{
    sealed class Session
    {
        static int counter;
        static long transactions;

        readonly TcpClient client;
        readonly int id = System.Threading.Interlocked.Increment(ref counter);
        TdsStream tds;
        NpgsqlConnection pg;
        NpgsqlTransaction tx;
        long txId;
        bool noCount;

        public Session(TcpClient client) { this.client = client; }

        void Log(string text) { if (Program.LogStatements) Console.WriteLine("[" + id + "] " + text); }

        public void Run()
        {
            try
            {
                using (client)
                {
                    tds = new TdsStream(client.GetStream());
                    while (tds.Read(out byte type, out byte status, out byte[] payload))
                    {
                        if (type == 0x12) { tds.Write(PreLogin()); continue; }
                        if (type == 0x10) { if (!Login(payload)) return; continue; }
                        var w = new TdsWriter();
                        try
                        {
                            if ((status & 0x18) != 0) Reset((status & 0x08) != 0, w);
                            switch (type)
                            {
                                case 0x01: Batch(payload, w); break;
                                case 0x03: Rpc(payload, w); break;
                                case 0x0E: TransactionRequest(payload, w); break;
                                case 0x06: w.Done(0xFD, TdsWriter.DoneAttn, 0, 0); break;   // attention: the request already ran
                                default: throw new NotSupportedException("TDS message type 0x" + type.ToString("X2") + " is not supported by the stand-in");
                            }
                        }
                        catch (Exception e) when (!(e is System.IO.IOException || e is SocketException))
                        {
                            // a request it cannot read (e.g. a TVP or XML parameter): an error, not a dropped connection
                            w = new TdsWriter();
                            Error(w, e);
                            w.Done(0xFD, TdsWriter.DoneError, 0, 0);
                        }
                        tds.Write(w.ToArray());
                    }
                }
            }
            catch (Exception e) when (e is System.IO.IOException || e is SocketException || e is ObjectDisposedException)
            {
                // the client went away
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("[" + id + "] " + e);
            }
            finally
            {
                try { tx?.Rollback(); } catch { }
                pg?.Dispose();
                Log("closed");
            }
        }

        #region Login

        static byte[] PreLogin()
        {
            // VERSION 11.0.2100, ENCRYPTION = NOT_SUP, INSTOPT = 0, MARS = off.
            var options = new (byte Token, byte[] Data)[] { (0, new byte[] { 11, 0, 0x08, 0x34, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (4, new byte[] { 0 }) };
            var w = new List<byte>();
            int offset = options.Length * 5 + 1;
            foreach (var o in options)
            {
                w.Add(o.Token); w.Add((byte)(offset >> 8)); w.Add((byte)offset); w.Add(0); w.Add((byte)o.Data.Length);
                offset += o.Data.Length;
            }
            w.Add(0xFF);
            foreach (var o in options) w.AddRange(o.Data);
            return w.ToArray();
        }

        bool Login(byte[] p)
        {
            uint version = BitConverter.ToUInt32(p, 4);
            if (version > 0x74000004) version = 0x74000004;
            int packetSize = Math.Clamp(BitConverter.ToInt32(p, 8), 512, 32767);
            // Only the database name is read from LOGIN7. The user name and password are never
            // checked, whereas SQL Server refuses a login it cannot authenticate with error 18456.
            int ibDb = BitConverter.ToUInt16(p, 68), cchDb = BitConverter.ToUInt16(p, 70);
            string database = cchDb > 0 ? Encoding.Unicode.GetString(p, ibDb, cchDb * 2) : "master";
            var w = new TdsWriter();
            try
            {
                pg = new NpgsqlConnection(Program.ConnectionString);
                pg.Open();
            }
            catch (Exception e)
            {
                w.Error(18456, "Login failed: PostgreSQL is not reachable: " + e.Message, 14);
                w.Done(0xFD, TdsWriter.DoneError, 0, 0);
                tds.Write(w.ToArray());
                return false;
            }
            Log("login, database " + database + ", TDS 0x" + version.ToString("X8") + ", packet size " + packetSize);
            // The database the client named is reported back as the current one, but no check or
            // switch follows: every session works in the database of Program.ConnectionString. SQL
            // Server fails the login for a database it cannot open.
            w.EnvChange(1, database, "master");
            w.EnvChange(7, TdsWriter.Collation, Array.Empty<byte>());
            w.LoginAck(version);
            w.EnvChange(4, packetSize.ToString(), "4096");
            w.Done(0xFD, 0, 0, 0);
            tds.Write(w.ToArray());
            tds.PacketSize = packetSize;
            return true;
        }

        /// <summary>RESETCONNECTION (a pooled connection is reused): an open transaction is rolled
        /// back, unless the client asked to keep it; options go back to their defaults.</summary>
        void Reset(bool transactionToo, TdsWriter w)
        {
            if (transactionToo && tx != null) { tx.Rollback(); tx = null; }
            // Only NOCOUNT goes back to its default here. SQL Server's connection reset also drops
            // temporary tables and restores the other SET options.
            noCount = false;
            w.EnvChange(18, Array.Empty<byte>(), Array.Empty<byte>());
        }

        #endregion

        #region Requests

        void Batch(byte[] payload, TdsWriter w)
        {
            var r = new TdsReader(payload);
            r.SkipAllHeaders();
            string sql = Encoding.Unicode.GetString(payload, r.Pos, payload.Length - r.Pos);
            Log("batch: " + sql);
            RunSql(sql, new Dictionary<string, RpcParam>(StringComparer.OrdinalIgnoreCase), w, false);
        }

        void Rpc(byte[] payload, TdsWriter w)
        {
            var r = new TdsReader(payload);
            r.SkipAllHeaders();
            while (!r.End)
            {
                string proc = null;
                int procId = 0, len = r.U16();
                if (len == 0xFFFF) procId = r.U16(); else proc = r.Unicode(len);
                r.U16();   // option flags
                var ps = new List<RpcParam>();
                while (!r.End && r.Data[r.Pos] != 0x80 && r.Data[r.Pos] < 0xFE)
                {
                    var p = new RpcParam { Name = r.Unicode(r.U8()) };
                    p.Output = (r.U8() & 0x01) != 0;
                    p.Type = r.TypeInfo();
                    p.Value = r.Value(p.Type);
                    ps.Add(p);
                }
                if (!r.End) r.Pos++;   // the separator of the next RPC
                bool more = !r.End;

                bool ok;
                var outputs = new List<(int Ordinal, RpcParam Param, object Value)>();
                if (procId == 10 || string.Equals(proc, "sp_executesql", StringComparison.OrdinalIgnoreCase))
                {
                    var values = new Dictionary<string, RpcParam>(StringComparer.OrdinalIgnoreCase);
                    foreach (var p in ps.Skip(2)) values[p.Name] = p;
                    string sql = (string)ps[0].Value;
                    Log("sp_executesql: " + sql + (ps.Count > 1 ? "  [" + ps[1].Value + "] " + string.Join(", ", ps.Skip(2).Select(p => p.Name + "=" + Show(p.Value))) : ""));
                    ok = RunSql(sql, values, w, true);
                    for (int k = 2; k < ps.Count; k++)
                        if (ps[k].Output) outputs.Add((k, ps[k], ps[k].Value));
                }
                else if (proc != null)
                    ok = Procedure(proc, ps, w, outputs);
                else
                {
                    w.Error(50000, "RPC procedure id " + procId + " is not supported by the stand-in (only sp_executesql)");
                    ok = false;
                }
                // The return status is always 0 here. SQL Server sends the value the procedure's
                // RETURN gave.
                if (ok) w.ReturnStatus(0);
                foreach (var o in outputs) w.ReturnValue(o.Ordinal, o.Param.Name, OutputType(o.Param.Type), o.Value);
                w.Done(0xFE, (ushort)((ok ? 0 : TdsWriter.DoneError) | (more ? TdsWriter.DoneMore : 0)), 0, 0);
            }
        }

        static string Show(object v) => v == null ? "NULL" : v is byte[] b ? "0x(" + b.Length + " bytes)" : v is string s ? "'" + (s.Length > 100 ? s.Substring(0, 100) + "...(" + s.Length + " chars)" : s) + "'" : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>A stored procedure called by name: its input parameters go to the PG function by
        /// name; OUTPUT parameters are read from the columns of its one row.</summary>
        bool Procedure(string proc, List<RpcParam> ps, TdsWriter w, List<(int, RpcParam, object)> outputs)
        {
            var inputs = ps.Where(p => !p.Output).ToList();
            string sql = TSql.ProcedureCall(proc, inputs.Select(p => p.Name));
            Log("procedure " + proc + " " + string.Join(", ", ps.Select(p => p.Name + (p.Output ? " OUTPUT" : "") + "=" + Show(p.Value))));
            Log("    PG: " + sql);
            try
            {
                var result = Query(sql, inputs, new Dictionary<string, string>());
                if (ps.Any(p => p.Output))
                {
                    for (int k = 0; k < ps.Count; k++)
                    {
                        if (!ps[k].Output) continue;
                        int col = result.Columns.FindIndex(c => string.Equals("@" + c.Name, ps[k].Name, StringComparison.OrdinalIgnoreCase));
                        object v = col >= 0 && result.Rows.Count > 0 ? result.Rows[0][col] : ps[k].Value;
                        outputs.Add((k, ps[k], v is DBNull ? null : v));
                    }
                    w.Done(0xFF, TdsWriter.DoneMore, 0, 0);
                }
                else
                    Write(result, StmtKind.Select, w, 0xFF, TdsWriter.DoneMore);
                return true;
            }
            catch (Exception e)
            {
                Error(w, e);
                return false;
            }
        }

        /// <summary>The type a return value goes back with: the parameter's own, at its full size.</summary>
        static TypeInfo OutputType(TypeInfo t) => new TypeInfo(t.Kind, t.Kind == Kind.String || t.Kind == Kind.Binary ? t.Size : t.Kind == Kind.Money ? 8 : t.Size == 0 ? 8 : t.Size) { Precision = t.Precision, Scale = t.Scale };

        void TransactionRequest(byte[] payload, TdsWriter w)
        {
            var r = new TdsReader(payload);
            r.SkipAllHeaders();
            int type = r.U16();
            try
            {
                switch (type)
                {
                    case 5:   // TM_BEGIN_XACT
                        {
                            byte iso = r.U8();
                            r.Unicode(r.U8());
                            Begin(iso, w);
                            break;
                        }
                    case 7:   // TM_COMMIT_XACT
                    case 8:   // TM_ROLLBACK_XACT
                        {
                            string name = r.End ? "" : r.Unicode(r.U8());
                            byte flags = r.End ? (byte)0 : r.U8();
                            if (tx == null) throw new InvalidOperationException("The " + (type == 7 ? "COMMIT" : "ROLLBACK") + " TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                            if (type == 8 && name != "") { Log("rollback to savepoint " + name); tx.Rollback(name); break; }
                            Log(type == 7 ? "commit" : "rollback");
                            if (type == 7) tx.Commit(); else tx.Rollback();
                            tx = null;
                            w.EnvChange((byte)(type == 7 ? 9 : 10), Array.Empty<byte>(), BitConverter.GetBytes(txId));
                            if ((flags & 0x01) != 0)
                            {
                                byte iso = r.U8();
                                r.Unicode(r.U8());
                                Begin(iso, w);
                            }
                            break;
                        }
                    case 9:   // TM_SAVE_XACT
                        {
                            string name = r.Unicode(r.U8());
                            if (tx == null) throw new InvalidOperationException("No transaction is active.");
                            tx.Save(name);
                            break;
                        }
                    default:
                        throw new NotSupportedException("Transaction manager request " + type + " (distributed transactions) is not supported by the stand-in.");
                }
                w.Done(0xFD, 0, 0, 0);
            }
            catch (Exception e)
            {
                Error(w, e);
                w.Done(0xFD, TdsWriter.DoneError, 0, 0);
            }
        }

        void Begin(byte iso, TdsWriter w)
        {
            if (tx != null) throw new InvalidOperationException("A transaction is already active on this connection.");
            var level = iso switch
            {
                3 => IsolationLevel.RepeatableRead,
                4 => IsolationLevel.Serializable,
                5 => IsolationLevel.RepeatableRead,    // SNAPSHOT
                _ => IsolationLevel.ReadCommitted,     // unspecified, READ UNCOMMITTED, READ COMMITTED
            };
            tx = pg.BeginTransaction(level);
            txId = System.Threading.Interlocked.Increment(ref transactions);
            Log("begin transaction " + txId + " (" + level + ")");
            w.EnvChange(8, BitConverter.GetBytes(txId), Array.Empty<byte>());
        }

        #endregion

        #region Statements

        /// <summary>Runs a T-SQL text statement by statement, each answered with DONE (batch) or
        /// DONEINPROC (RPC). Stops at the first error; returns false then.</summary>
        bool RunSql(string sql, Dictionary<string, RpcParam> values, TdsWriter w, bool rpc)
        {
            byte token = rpc ? (byte)0xFF : (byte)0xFD;
            List<List<Tok>> statements;
            try { statements = TSql.Split(sql); }
            catch (Exception e) { Error(w, e); w.Done(token, (ushort)(TdsWriter.DoneError | (rpc ? TdsWriter.DoneMore : 0)), 0, 0); return false; }
            if (statements.Count == 0 && !rpc) w.Done(token, 0, 0, 0);
            for (int s = 0; s < statements.Count; s++)
            {
                ushort more = rpc || s < statements.Count - 1 ? TdsWriter.DoneMore : (ushort)0;
                try
                {
                    var st = TSql.Translate(statements[s], pg);
                    if (st.Kind == StmtKind.Ignore || st.Kind == StmtKind.NoCountOn || st.Kind == StmtKind.NoCountOff)
                    {
                        if (st.Kind != StmtKind.Ignore) noCount = st.Kind == StmtKind.NoCountOn;
                        Log("    (answered by the stand-in: " + TSql.Join(statements[s]) + ")");
                        w.Done(token, more, 0, 0);
                        continue;
                    }
                    Log("    PG: " + st.Sql);
                    var args = new List<RpcParam>();
                    foreach (var name in st.Parameters)
                    {
                        if (!values.TryGetValue(name, out var p)) throw new SqlError(137, "Must declare the scalar variable \"" + name + "\".");
                        args.Add(p);
                    }
                    var result = Query(st.Sql, args, st.Names);
                    if (st.ReturnVar != null && values.TryGetValue(st.ReturnVar, out var ret)) ret.Value = 0;
                    if (st.Outputs.Count > 0)
                    {
                        // EXEC ... @a = @v OUTPUT: the procedure's one row fills the output variables
                        foreach (var (column, variable) in st.Outputs)
                        {
                            int col = result.Columns.FindIndex(c => string.Equals(c.Name, column, StringComparison.OrdinalIgnoreCase));
                            if (values.TryGetValue(variable, out var v) && col >= 0 && result.Rows.Count > 0)
                                v.Value = result.Rows[0][col] is DBNull ? null : result.Rows[0][col];
                        }
                        w.Done(token, more, 0, 0);
                    }
                    else
                        Write(result, st.Kind, w, token, more);
                }
                catch (Exception e)
                {
                    Error(w, e);
                    w.Done(token, (ushort)(TdsWriter.DoneError | (rpc ? TdsWriter.DoneMore : 0)), 0, 0);
                    return false;
                }
            }
            return true;
        }

        sealed class Result
        {
            public List<(string Name, TypeInfo Type)> Columns = new();
            public List<object[]> Rows = new();
            public int RecordsAffected;
        }

        /// <summary>Runs one PostgreSQL statement with positional parameters. Inside a transaction a
        /// savepoint keeps a failed statement from aborting it, as in SQL Server.</summary>
        Result Query(string sql, List<RpcParam> args, Dictionary<string, string> names, bool textAsText = false)
        {
            var result = new Result();
            using var cmd = new NpgsqlCommand(sql, pg);
            foreach (var a in args) cmd.Parameters.Add(ToNpgsql(a, textAsText));
            // Every statement runs under this savepoint, so even a deadlock or serialization
            // failure leaves the transaction open. SQL Server rolls back the whole transaction of
            // a deadlock victim (1205).
            if (tx != null) tx.Save("stand_in");
            try
            {
                using (var r = cmd.ExecuteReader())
                {
                    if (r.FieldCount > 0)
                    {
                        for (int i = 0; i < r.FieldCount; i++)
                        {
                            string name = r.GetName(i);
                            // the case the schema or the statement writes it in (PostgreSQL folds it)
                            name = name == "?column?" ? "" : TSql.SchemaNames.TryGetValue(name, out var n) ? n : names.TryGetValue(name, out n) ? n : name;
                            result.Columns.Add((name, Describe(r.GetDataTypeName(i))));
                        }
                        while (r.Read())
                        {
                            var row = new object[r.FieldCount];
                            r.GetValues(row);
                            result.Rows.Add(row);
                        }
                        // numeric without a declared scale: the largest scale of its values
                        for (int i = 0; i < result.Columns.Count; i++)
                            if (result.Columns[i].Type.Kind == Kind.Decimal && result.Columns[i].Type.Scale == 255)
                                result.Columns[i].Type.Scale = (byte)Math.Min(28, result.Rows.Select(x => x[i] is decimal d ? (decimal.GetBits(d)[3] >> 16) & 0xFF : 0).DefaultIfEmpty(0).Max());
                    }
                    r.Close();
                    result.RecordsAffected = r.RecordsAffected;
                }
                if (tx != null) tx.Release("stand_in");
            }
            catch (Exception e)
            {
                if (tx != null) try { tx.Rollback("stand_in"); } catch { }
                // a text parameter where nothing gives it a type ("@p0 IS NULL"): again, as text
                if (e is PostgresException { SqlState: "42P18" } && !textAsText) return Query(sql, args, names, true);
                throw;
            }
            return result;
        }

        void Write(Result result, StmtKind kind, TdsWriter w, byte token, ushort more)
        {
            ushort count = noCount ? (ushort)0 : TdsWriter.DoneCount;
            if (result.Columns.Count > 0)
            {
                w.ColMetadata(result.Columns);
                var types = result.Columns.Select(c => c.Type).ToList();
                foreach (var row in result.Rows) w.Row(types, row);
                w.Done(token, (ushort)(more | count), TdsWriter.CmdSelect, result.Rows.Count);
            }
            else if (kind == StmtKind.Insert || kind == StmtKind.Update || kind == StmtKind.Delete)
            {
                ushort cmd = kind == StmtKind.Insert ? TdsWriter.CmdInsert : kind == StmtKind.Update ? TdsWriter.CmdUpdate : TdsWriter.CmdDelete;
                w.Done(token, (ushort)(more | count), cmd, Math.Max(0, result.RecordsAffected));
            }
            else
                w.Done(token, more, 0, 0);
        }

        /// <summary>The TDS type a PostgreSQL result column goes out as (from its type's display
        /// name, e.g. "character varying(50)", "numeric(19,4)").</summary>
        static TypeInfo Describe(string pgType)
        {
            int paren = pgType.IndexOf('(');
            string name = (paren < 0 ? pgType : pgType.Substring(0, paren)).Trim();
            int[] mods = paren < 0 ? Array.Empty<int>() : pgType.Substring(paren + 1).TrimEnd(')').Split(',').Select(x => int.TryParse(x.Trim(), out int v) ? v : 0).ToArray();
            switch (name)
            {
                case "integer": return new TypeInfo(Kind.Int, 4);
                case "bigint": return new TypeInfo(Kind.Int, 8);
                case "smallint": return new TypeInfo(Kind.Int, 2);
                case "boolean": return new TypeInfo(Kind.Bit, 1);
                case "numeric": return new TypeInfo(Kind.Decimal) { Scale = mods.Length > 1 ? (byte)mods[1] : (byte)255 };
                case "money": return new TypeInfo(Kind.Money, 8);
                case "double precision": return new TypeInfo(Kind.Float, 8);
                case "real": return new TypeInfo(Kind.Float, 4);
                case "timestamp without time zone": case "timestamp with time zone": case "date": return new TypeInfo(Kind.DateTime, 8);
                case "bytea": return new TypeInfo(Kind.Binary);
                case "uuid": return new TypeInfo(Kind.Guid, 16);
                case "character varying": case "character": return new TypeInfo(Kind.String, mods.Length > 0 && mods[0] <= 4000 ? mods[0] : 0);
                default: return new TypeInfo(Kind.String);   // text and anything else, as its text
            }
        }

        /// <summary>A TDS parameter as a positional Npgsql one. Text goes as "unknown", so that
        /// PostgreSQL converts it to the column's type as SQL Server would (e.g. "2" for an int key).</summary>
        static NpgsqlParameter ToNpgsql(RpcParam p, bool textAsText)
        {
            object v = p.Value ?? DBNull.Value;
            var t = p.Type;
            NpgsqlDbType type = t.Kind switch
            {
                Kind.Int => t.Size == 8 ? NpgsqlDbType.Bigint : t.Size == 4 ? NpgsqlDbType.Integer : NpgsqlDbType.Smallint,
                Kind.Bit => NpgsqlDbType.Boolean,
                Kind.Float => t.Size == 4 ? NpgsqlDbType.Real : NpgsqlDbType.Double,
                Kind.Decimal or Kind.Money => NpgsqlDbType.Numeric,
                Kind.DateTime => t.Offset ? NpgsqlDbType.TimestampTz : NpgsqlDbType.Timestamp,
                Kind.Binary => NpgsqlDbType.Bytea,
                Kind.Guid => NpgsqlDbType.Uuid,
                _ => textAsText ? NpgsqlDbType.Text : NpgsqlDbType.Unknown,
            };
            return new NpgsqlParameter { NpgsqlDbType = type, Value = v };
        }

        /// <summary>An error as SQL Server reports it (class 16), with PostgreSQL's message.</summary>
        void Error(TdsWriter w, Exception e)
        {
            int number = 50000;
            string message = e.Message;
            if (e is PostgresException pe)
            {
                message = pe.MessageText + (string.IsNullOrEmpty(pe.Detail) ? "" : " (" + pe.Detail + ")");
                number = pe.SqlState switch
                {
                    "23505" => 2627, "23503" => 547, "23502" => 515, "42P01" => 208, "42703" => 207, "42883" => 195,
                    "40001" or "40P01" => 1205, "22001" => 8152, "22012" => 8134, _ => 50000,
                };
            }
            else if (e is SqlError se) number = se.Number;
            Log("    error " + number + ": " + message);
            if (!Program.LogStatements) Console.Error.WriteLine("[" + id + "] error " + number + ": " + message);
            // Every error goes out at class 16. SQL Server gives some of the mapped numbers other
            // classes, for example 13 for a deadlock (1205).
            w.Error(number, message);
        }

        #endregion
    }

    /// <summary>An error with a SQL Server error number, raised by the stand-in itself.</summary>
    sealed class SqlError : Exception
    {
        public int Number;
        public SqlError(int number, string message) : base(message) { Number = number; }
    }
}
