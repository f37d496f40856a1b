// Stand-in for the Sage 50c database server: the company database is one SQLite file; the T-SQL that callers send is adapted before SQLite runs it.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace S50cData22
{
    /// <summary>
    /// Where the company database lives: the file named by the SAGE50C_DB environment variable, else sage50c.db in the temp folder.
    /// A connection string is "Data Source=&lt;file&gt;" (a bare path is taken as the file).
    /// </summary>
    public static class SageDatabase
    {
        public const string PathVariable = "SAGE50C_DB";

        private static readonly object _sync = new object();
        private static bool _providerSet;
        private static readonly HashSet<string> _prepared = new HashSet<string>(StringComparer.Ordinal);

        public static string DefaultPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable(PathVariable);
                return string.IsNullOrEmpty(path) ? Path.Combine(Path.GetTempPath(), "sage50c.db") : path;
            }
        }

        public static string ConnectionString(string path)
        {
            return "Data Source=" + Path.GetFullPath(string.IsNullOrEmpty(path) ? DefaultPath : path);
        }

        public static string PathOf(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
                return Path.GetFullPath(DefaultPath);
            if (!connectionString.Contains("="))
                return Path.GetFullPath(connectionString);
            return Path.GetFullPath(new SqliteConnectionStringBuilder(connectionString).DataSource);
        }

        internal static SqliteConnection OpenPhysical(string path)
        {
            lock (_sync)
            {
                if (!_providerSet)
                {
                    SQLitePCL.raw.SetProvider(new SQLitePCL.SQLite3Provider_sqlite3());
                    _providerSet = true;
                }
            }
            var connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString());
            connection.Open();
            lock (_sync)
            {
                if (_prepared.Add(path))
                {
                    using (var cmd = connection.CreateCommand())
                    {
                        cmd.CommandText = HostTables;
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            return connection;
        }

        /// <summary>The host's own tables that the stand-in keeps.</summary>
        private const string HostTables = @"
CREATE TABLE IF NOT EXISTS SS_Systemsettings (SettingName NVARCHAR(255) NOT NULL, SettingValue TEXT NULL);
CREATE TABLE IF NOT EXISTS ConfGenericSettings (Section NVARCHAR(255) NOT NULL, SettingKey NVARCHAR(255) NOT NULL, SettingValue TEXT NULL, PRIMARY KEY (Section, SettingKey));
CREATE TABLE IF NOT EXISTS ConfWorkstationHardware (WorkstationID INTEGER NOT NULL, HardwareType INTEGER NOT NULL, HardwareID INTEGER NOT NULL, Description NVARCHAR(255) NULL, DeviceLDNName NVARCHAR(255) NULL, PRIMARY KEY (WorkstationID, HardwareType, HardwareID));
CREATE TABLE IF NOT EXISTS ConfWorkstationDiverse (WorkstationID INTEGER NOT NULL PRIMARY KEY, MachineID NVARCHAR(255) NULL);
CREATE TABLE IF NOT EXISTS Carrier (CarrierID INTEGER NOT NULL PRIMARY KEY, Name NVARCHAR(255) NULL);
CREATE TABLE IF NOT EXISTS Document (TransDocument NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(255) NULL, TransDocType INTEGER NOT NULL DEFAULT 1);
CREATE TABLE IF NOT EXISTS DocumentSeries (Series NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(255) NULL);
CREATE TABLE IF NOT EXISTS Customer (CustomerID REAL NOT NULL PRIMARY KEY, OrganizationName NVARCHAR(255) NULL);
CREATE TABLE IF NOT EXISTS Item (ItemID NVARCHAR(50) NOT NULL PRIMARY KEY, Description NVARCHAR(255) NULL);
CREATE TABLE IF NOT EXISTS Company (Name NVARCHAR(255) NULL, Address NVARCHAR(255) NULL, Address2 NVARCHAR(255) NULL, PostalCode NVARCHAR(50) NULL, PostalCodeLocality NVARCHAR(255) NULL,
    FiscalNumber NVARCHAR(50) NULL, LogoPicturePath NVARCHAR(500) NULL, Email NVARCHAR(255) NULL, Telephone NVARCHAR(50) NULL);
";
    }

    /// <summary>
    /// One physical SQLite connection per file and thread, shared by every open <see cref="SageDbConnection"/>, so that
    /// work done through a second connection while a transaction is open joins it instead of waiting on the file lock.
    /// </summary>
    internal sealed class SharedConnection
    {
        [ThreadStatic] private static Dictionary<string, SharedConnection> _open;

        public string Path;
        public SqliteConnection Physical;
        public int References;
        public SqliteTransaction Transaction;

        public static SharedConnection Acquire(string path)
        {
            if (_open == null) _open = new Dictionary<string, SharedConnection>(StringComparer.Ordinal);
            if (!_open.TryGetValue(path, out SharedConnection shared))
            {
                shared = new SharedConnection { Path = path, Physical = SageDatabase.OpenPhysical(path) };
                _open[path] = shared;
            }
            shared.References++;
            return shared;
        }

        public void Release()
        {
            if (--References > 0) return;
            _open.Remove(Path);
            Transaction?.Dispose();
            Physical.Dispose();
        }
    }

    public class SageDbConnection : DbConnection
    {
        private string _connectionString;
        private SharedConnection _shared;

        public SageDbConnection(string connectionString)
        {
            _connectionString = connectionString;
        }

        internal SharedConnection Shared => _shared;

        public override string ConnectionString { get => _connectionString; set => _connectionString = value; }
        public override string Database => "main";
        public override string DataSource => SageDatabase.PathOf(_connectionString);
        public override string ServerVersion => _shared?.Physical.ServerVersion ?? string.Empty;
        public override ConnectionState State => _shared != null ? ConnectionState.Open : ConnectionState.Closed;

        public override void ChangeDatabase(string databaseName) => throw new NotSupportedException();

        public override void Open()
        {
            if (_shared == null) _shared = SharedConnection.Acquire(DataSource);
        }

        public override void Close()
        {
            if (_shared == null) return;
            _shared.Release();
            _shared = null;
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            if (_shared == null) throw new InvalidOperationException("The connection is not open.");
            return new SageDbTransaction(this, _shared);
        }

        protected override DbCommand CreateDbCommand() => new SageDbCommand { Connection = this };

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }
    }

    /// <summary>A transaction on the shared connection; one opened while another is running becomes a savepoint in it.</summary>
    public class SageDbTransaction : DbTransaction
    {
        private readonly SageDbConnection _connection;
        private readonly SharedConnection _shared;
        private readonly string _savepoint;
        private bool _done;

        internal SageDbTransaction(SageDbConnection connection, SharedConnection shared)
        {
            _connection = connection;
            _shared = shared;
            // A transaction begun while another is open becomes a savepoint, so rolling it back
            // undoes only its own work; in SQL Server, rolling back a nested transaction without a
            // savepoint name undoes the outermost transaction too.
            if (shared.Transaction == null)
                shared.Transaction = shared.Physical.BeginTransaction();
            else
            {
                _savepoint = "sp" + Guid.NewGuid().ToString("N");
                shared.Transaction.Save(_savepoint);
            }
        }

        protected override DbConnection DbConnection => _connection;
        /// <summary>
        /// The requested level is ignored and Serializable is always reported, whereas SQL Server
        /// starts transactions at Read Committed by default.
        /// </summary>
        public override IsolationLevel IsolationLevel => IsolationLevel.Serializable;

        public override void Commit()
        {
            if (_done) throw new InvalidOperationException("The transaction has already completed.");
            _done = true;
            if (_savepoint != null) { _shared.Transaction?.Release(_savepoint); return; }
            _shared.Transaction.Commit();
            _shared.Transaction.Dispose();
            _shared.Transaction = null;
        }

        public override void Rollback()
        {
            if (_done) throw new InvalidOperationException("The transaction has already completed.");
            _done = true;
            if (_savepoint != null) { _shared.Transaction?.Rollback(_savepoint); return; }
            if (_shared.Transaction == null) return;
            _shared.Transaction.Rollback();
            _shared.Transaction.Dispose();
            _shared.Transaction = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && !_done && _shared.References > 0) Rollback();
            _done = true;
            base.Dispose(disposing);
        }
    }

    public class SageDbCommand : DbCommand
    {
        private readonly SqliteCommand _inner = new SqliteCommand();

        public override string CommandText { get; set; }
        public override int CommandTimeout { get => _inner.CommandTimeout; set => _inner.CommandTimeout = value; }
        /// <summary>
        /// Setting CommandType is ignored, so text meant as a stored-procedure call is sent as
        /// plain SQL, unlike the SQL Server ADO.NET command, which runs the named procedure.
        /// </summary>
        public override CommandType CommandType { get => CommandType.Text; set { } }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get; set; }
        protected override DbParameterCollection DbParameterCollection => _inner.Parameters;
        protected override DbTransaction DbTransaction { get; set; }

        public override void Cancel() => _inner.Cancel();
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() => _inner.CreateParameter();

        /// <summary>
        /// A statement skipped by a false IF condition counts 0 rows here, whereas SQL Server
        /// reports -1 when nothing in the batch affects rows.
        /// </summary>
        public override int ExecuteNonQuery() => Run(c => c.ExecuteNonQuery(), 0);
        public override object ExecuteScalar() => Run(c => c.ExecuteScalar(), null);
        /// <summary>
        /// With a false IF condition the reader comes from SELECT NULL WHERE 0, which has no rows
        /// but one column, whereas SQL Server would return no result set at all.
        /// </summary>
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => Run(c => c.ExecuteReader(behavior), null)
            ?? Run(c => { c.CommandText = "SELECT NULL WHERE 0"; return c.ExecuteReader(behavior); }, null, false);

        private T Run<T>(Func<SqliteCommand, T> run, T skipped, bool translate = true)
        {
            var shared = (DbConnection as SageDbConnection)?.Shared ?? throw new InvalidOperationException("The connection is not open.");
            _inner.Connection = shared.Physical;
            _inner.Transaction = shared.Transaction;
            if (!translate) return run(_inner);

            string statement = TSql.SplitCondition(CommandText, out string condition);
            if (condition != null)
            {
                _inner.CommandText = "SELECT CASE WHEN " + TSql.ToSqlite(condition) + " THEN 1 ELSE 0 END";
                if (Convert.ToInt64(_inner.ExecuteScalar()) == 0) return skipped;
            }
            _inner.CommandText = TSql.ToSqlite(statement);
            return run(_inner);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _inner.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>Adapts the T-SQL forms that the suite sends to SQLite.</summary>
    public static class TSql
    {
        private static readonly Regex IfExists = new Regex(@"^IF\s+(NOT\s+)?EXISTS\s*\(", RegexOptions.IgnoreCase);
        private static readonly Regex IfColLength = new Regex(@"^IF\s+COL_LENGTH\s*\(\s*'([^']*)'\s*,\s*'([^']*)'\s*\)\s+IS\s+(NOT\s+)?NULL\b", RegexOptions.IgnoreCase);
        private static readonly Regex BeginEnd = new Regex(@"^BEGIN\b(.*)\bEND\s*;?$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex Top = new Regex(@"\bSELECT\s+TOP\s*\(?\s*(\d+)\s*\)?", RegexOptions.IgnoreCase);
        private static readonly Regex Identity = new Regex(@"\b(BIG)?INT\s+(NOT\s+NULL\s+)?IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)(\s+NOT\s+NULL)?(\s+PRIMARY\s+KEY)?", RegexOptions.IgnoreCase);
        private static readonly Regex Max = new Regex(@"\b(N?VARCHAR|VARBINARY)\s*\(\s*MAX\s*\)", RegexOptions.IgnoreCase);
        private static readonly Regex GetDate = new Regex(@"\bGETDATE\s*\(\s*\)", RegexOptions.IgnoreCase);
        private static readonly Regex IsNull = new Regex(@"\bISNULL\s*\(", RegexOptions.IgnoreCase);
        private static readonly Regex Dbo = new Regex(@"(\bdbo|\[dbo\])\.", RegexOptions.IgnoreCase);
        private static readonly Regex Tables = new Regex(@"\bINFORMATION_SCHEMA\.TABLES\b", RegexOptions.IgnoreCase);
        private static readonly Regex Columns = new Regex(@"\bINFORMATION_SCHEMA\.COLUMNS\b", RegexOptions.IgnoreCase);
        private static readonly Regex SysObjects = new Regex(@"\bsys\.(tables|indexes)\b", RegexOptions.IgnoreCase);
        private static readonly Regex CastVarchar = new Regex(@"\bCAST\s*\(\s*([\w.\[\]]+)\s+AS\s+N?VARCHAR\s*(\(\s*\d+\s*\))?\s*\)", RegexOptions.IgnoreCase);

        /// <summary>Splits "IF &lt;condition&gt; &lt;statement&gt;" into a SQL condition and the statement; other text comes back whole.</summary>
        public static string SplitCondition(string sql, out string condition)
        {
            condition = null;
            string text = (sql ?? string.Empty).Trim();
            Match col = IfColLength.Match(text);
            if (col.Success)
            {
                condition = (col.Groups[3].Success ? "" : "NOT ") + "EXISTS (SELECT 1 FROM pragma_table_info('" + col.Groups[1].Value
                    + "') WHERE name = '" + col.Groups[2].Value + "' COLLATE NOCASE)";
                text = text.Substring(col.Length).Trim();
            }
            else
            {
                Match exists = IfExists.Match(text);
                if (!exists.Success) return text;
                int close = ClosingParenthesis(text, exists.Length - 1);
                condition = text.Substring(2, close - 1).Trim();
                text = text.Substring(close + 1).Trim();
            }
            Match block = BeginEnd.Match(text);
            return block.Success ? block.Groups[1].Value.Trim() : text;
        }

        public static string ToSqlite(string sql)
        {
            var result = new StringBuilder();
            var code = new StringBuilder();
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                if (c == '\'')
                {
                    int end = i + 1;
                    while (end < sql.Length && !(sql[end] == '\'' && (end + 1 >= sql.Length || sql[end + 1] != '\''))) end += sql[end] == '\'' ? 2 : 1;
                    AppendCode(result, code, literalFollows: true);
                    result.Append(sql, i, Math.Min(end + 1, sql.Length) - i);
                    i = end + 1;
                    continue;
                }
                if ((c == 'N' || c == 'n') && i + 1 < sql.Length && sql[i + 1] == '\'' && (i == 0 || !(char.IsLetterOrDigit(sql[i - 1]) || sql[i - 1] == '_')))
                {
                    i++;
                    continue;
                }
                code.Append(c);
                i++;
            }
            AppendCode(result, code, literalFollows: false);

            string text = result.ToString().Trim();
            Match top = Top.Match(text);
            if (top.Success)
                text = text.Substring(0, top.Index) + "SELECT " + text.Substring(top.Index + top.Length).TrimEnd().TrimEnd(';') + " LIMIT " + top.Groups[1].Value;
            return text;
        }

        /// <summary>Rewrites a stretch of code between string literals; '+' next to a literal is string concatenation.</summary>
        private static void AppendCode(StringBuilder result, StringBuilder code, bool literalFollows)
        {
            string part = code.ToString();
            code.Clear();
            part = Max.Replace(part, m => m.Groups[1].Value.ToUpperInvariant() == "VARBINARY" ? "BLOB" : "TEXT");
            // The IDENTITY seed and increment are dropped and the column always becomes the
            // primary key, so keys start at 1 and step by 1 whatever the T-SQL asked for.
            part = Identity.Replace(part, "INTEGER PRIMARY KEY AUTOINCREMENT");
            // GETDATE becomes local time as text with whole seconds, whereas SQL Server's GETDATE
            // returns a datetime value with fractions of a second.
            part = GetDate.Replace(part, "datetime('now','localtime')");
            part = IsNull.Replace(part, "IFNULL(");
            part = CastVarchar.Replace(part, "(CASE WHEN typeof($1) = 'real' THEN printf('%g', $1) ELSE CAST($1 AS TEXT) END)"); // a float as T-SQL writes it: 2, not 2.0
            part = Dbo.Replace(part, string.Empty);
            // The replacement sources give names only: TABLES gives just TABLE_NAME, COLUMNS just
            // TABLE_NAME and COLUMN_NAME, and sys.tables or sys.indexes just name, whereas SQL
            // Server's views also carry other columns such as schema, type and data type.
            part = Tables.Replace(part, "(SELECT name AS TABLE_NAME FROM sqlite_master WHERE type = 'table')");
            part = SysObjects.Replace(part, m => "(SELECT name FROM sqlite_master WHERE type = '" + (m.Groups[1].Value.ToLowerInvariant() == "tables" ? "table" : "index") + "')");
            part = Columns.Replace(part, "(SELECT m.name AS TABLE_NAME, p.name AS COLUMN_NAME FROM sqlite_master m, pragma_table_info(m.name) p WHERE m.type = 'table')");

            bool literalBefore = result.Length > 0 && result[result.Length - 1] == '\'';
            if (literalBefore)
                part = Regex.Replace(part, @"^\s*\+", " ||");
            if (literalFollows)
                part = Regex.Replace(part, @"\+\s*$", "|| ");
            result.Append(part);
        }

        private static int ClosingParenthesis(string text, int open)
        {
            int depth = 0;
            bool literal = false;
            for (int i = open; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '\'') literal = !literal;
                else if (!literal && c == '(') depth++;
                else if (!literal && c == ')' && --depth == 0) return i;
            }
            // Unbalanced parentheses throw ArgumentException here, whereas SQL Server would report
            // a syntax error.
            throw new ArgumentException("Unbalanced parentheses in: " + text);
        }
    }
}
