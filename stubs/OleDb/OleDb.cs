// Replacement of the OLE DB data provider (System.Data.OleDb), which Mono does not implement (its
// classes throw as soon as they are created). Part 020 compiles this file into its own assembly,
// where these types take the place of the framework's. The Jet engine that reads the survey
// database's tables is not to be had here: a connection whose provider is Jet hands on to SQLite
// (Mono.Data.Sqlite) on the file that its Data Source names, which the CAD host stand-in writes.
// Any other provider, or a file that is not there, fails on Open as on a machine without them.
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public enum OleDbType { Integer = 3, Double = 5, Boolean = 11, VarWChar = 202 }

    public class OleDbConnection
    {
        public string ConnectionString { get; set; } = "";
        public ConnectionState State => Sqlite?.State ?? ConnectionState.Closed;
        internal SqliteConnection Sqlite { get; private set; }

        private string Part(string key) =>
            new DbConnectionStringBuilder { ConnectionString = ConnectionString }.TryGetValue(key, out var value) ? value.ToString().Trim() : "";

        public void Open()
        {
            var provider = Part("Provider");
            if (provider.Length == 0) throw new ArgumentException("An OLE DB Provider was not specified in the ConnectionString.");
            if (!provider.Equals("Microsoft.Jet.OLEDB.4.0", StringComparison.OrdinalIgnoreCase))
                throw new InvalidOperationException("The '" + provider + "' provider is not registered on the local machine.");
            var source = Part("Data Source");
            // The Windows path's separators, which SQLite does not read as such here.
            var file = source.Replace('\\', Path.DirectorySeparatorChar);
            if (!File.Exists(file)) throw new InvalidOperationException("Could not find file '" + source + "'.");
            Sqlite = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file, FailIfMissing = true }.ToString());
            Sqlite.Open();
        }

        public void Close() => Sqlite?.Close();

        public OleDbTransaction BeginTransaction()
        {
            if (State != ConnectionState.Open) throw new InvalidOperationException("BeginTransaction requires an open connection.");
            return new OleDbTransaction(Sqlite.BeginTransaction());
        }
    }

    public class OleDbTransaction
    {
        internal readonly SqliteTransaction Sqlite;
        internal OleDbTransaction(SqliteTransaction sqlite) { Sqlite = sqlite; }
        public void Commit() => Sqlite.Commit();
        public void Rollback() => Sqlite.Rollback();
    }

    public class OleDbParameter
    {
        private readonly OleDbType type;
        private readonly string sourceColumn;
        public OleDbParameter(string name, OleDbType type) { this.type = type; }
        public OleDbParameter(string name, OleDbType type, int size, string sourceColumn) { this.type = type; this.sourceColumn = sourceColumn; }
        public OleDbParameter(string name, OleDbType type, int size, ParameterDirection direction, bool isNullable, byte precision, byte scale,
            string sourceColumn, DataRowVersion sourceVersion, object value) { this.type = type; this.sourceColumn = sourceColumn; Value = value; }
        public object Value { get; set; }

        /// <summary>The SQLite parameter: the value, or for an adapter's update the row's column that gives it.</summary>
        internal SqliteParameter ToSqlite()
        {
            var p = new SqliteParameter { Value = Value, SourceColumn = sourceColumn };
            if (type == OleDbType.Integer) p.DbType = DbType.Int32;
            else if (type == OleDbType.Double) p.DbType = DbType.Double;
            else if (type == OleDbType.Boolean) p.DbType = DbType.Boolean;
            return p;
        }
    }

    public class OleDbParameterCollection
    {
        internal readonly List<OleDbParameter> parameters = new List<OleDbParameter>();
        public OleDbParameter Add(string name, OleDbType type) { var p = new OleDbParameter(name, type); parameters.Add(p); return p; }
        public OleDbParameter AddWithValue(string name, object value) { var p = new OleDbParameter(name, default) { Value = value }; parameters.Add(p); return p; }
        public void AddRange(OleDbParameter[] values) => parameters.AddRange(values);
        public void Clear() => parameters.Clear();
    }

    public class OleDbCommand
    {
        public string CommandText { get; set; } = "";
        public OleDbConnection Connection { get; set; }
        public OleDbTransaction Transaction { get; set; }
        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        public int ExecuteNonQuery()
        {
            using (var command = ToSqlite("ExecuteNonQuery")) return command.ExecuteNonQuery();
        }

        /// <summary>The command on SQLite: Jet's SQL where SQLite reads it otherwise (a SET column qualified by its
        /// table, a "[?]" placeholder) in SQLite's form, the "?" placeholders bound by position.</summary>
        internal SqliteCommand ToSqlite(string what)
        {
            if (Connection == null || Connection.State != ConnectionState.Open) throw NotOpen(what);
            var text = Regex.Replace(CommandText.Replace("[?]", "?"), @"(?<=\bSET\b(?:(?!\bWHERE\b).)*)\b\w+\.(?=\[?\w+\]?\s*=)", "",
                RegexOptions.IgnoreCase | RegexOptions.Singleline);
            var command = new SqliteCommand(text, Connection.Sqlite, Transaction?.Sqlite);
            foreach (var p in Parameters.parameters) command.Parameters.Add(p.ToSqlite());
            return command;
        }

        internal static InvalidOperationException NotOpen(string what) => new InvalidOperationException(what + " requires an open connection.");
    }

    public class OleDbDataAdapter
    {
        public OleDbCommand SelectCommand { get; set; }
        public OleDbCommand InsertCommand { get; set; }
        public OleDbCommand UpdateCommand { get; set; }
        public OleDbCommand DeleteCommand { get; set; }
        public DataTableMappingCollection TableMappings { get; } = new DataTableMappingCollection();

        /// <summary>Loads the table with its columns typed as declared.</summary>
        public int Fill(DataSet dataSet, string srcTable) =>
            Opened(SelectCommand, "Fill", c => new SqliteDataAdapter(c).Fill(dataSet, srcTable));

        /// <summary>Sends each changed row of the table through the UpdateCommand.</summary>
        public int Update(DataSet dataSet, string srcTable) =>
            Opened(UpdateCommand, "Update", c => new SqliteDataAdapter { UpdateCommand = c }.Update(dataSet, srcTable));

        /// <summary>As an adapter does, a closed connection is opened for the call and closed after it.</summary>
        private static int Opened(OleDbCommand command, string what, Func<SqliteCommand, int> run)
        {
            var connection = command?.Connection ?? throw OleDbCommand.NotOpen(what);
            var wasClosed = connection.State != ConnectionState.Open;
            if (wasClosed) connection.Open();
            try
            {
                using (var c = command.ToSqlite(what)) return run(c);
            }
            finally
            {
                if (wasClosed) connection.Close();
            }
        }
    }
}
