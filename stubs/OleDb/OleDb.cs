// Stand-in of the OLE DB data provider (System.Data.OleDb), which Mono does not implement (its
// classes throw as soon as they are created). Part 020 compiles this file into its own assembly,
// where these types take the place of the framework's. No OLE DB provider (such as the Jet engine
// that reads the survey database's tables) is installed here: opening a connection fails as it does
// on a machine without that provider, and the code's own error handling reports it.
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace System.Data.OleDb
{
    public enum OleDbType { Integer = 3, Double = 5, Boolean = 11 }

    public class OleDbConnection
    {
        public string ConnectionString { get; set; } = "";
        public ConnectionState State { get; private set; } = ConnectionState.Closed;

        /// <summary>The provider that the connection string names.</summary>
        private string Provider =>
            ConnectionString.Split(';').Select(p => p.Split(new[] { '=' }, 2))
                .Where(p => p.Length == 2 && p[0].Trim().Equals("Provider", StringComparison.OrdinalIgnoreCase))
                .Select(p => p[1].Trim()).FirstOrDefault() ?? "";

        public void Open()
        {
            if (Provider.Length == 0) throw new ArgumentException("An OLE DB Provider was not specified in the ConnectionString.");
            throw new InvalidOperationException("The '" + Provider + "' provider is not registered on the local machine.");
        }

        public void Close() => State = ConnectionState.Closed;

        public OleDbTransaction BeginTransaction()
        {
            if (State != ConnectionState.Open) throw new InvalidOperationException("BeginTransaction requires an open connection.");
            return new OleDbTransaction();
        }
    }

    public class OleDbTransaction
    {
        public void Commit() { }
        public void Rollback() { }
    }

    public class OleDbParameter
    {
        public OleDbParameter(string name, OleDbType type) { }
        public OleDbParameter(string name, OleDbType type, int size, string sourceColumn) { }
        public OleDbParameter(string name, OleDbType type, int size, ParameterDirection direction, bool isNullable, byte precision, byte scale,
            string sourceColumn, DataRowVersion sourceVersion, object value) { Value = value; }
        public object Value { get; set; }
    }

    public class OleDbParameterCollection
    {
        private readonly List<OleDbParameter> parameters = new List<OleDbParameter>();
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

        public int ExecuteNonQuery() => throw NotOpen("ExecuteNonQuery");

        internal static InvalidOperationException NotOpen(string what) => new InvalidOperationException(what + " requires an open connection.");
    }

    public class OleDbDataAdapter
    {
        public OleDbCommand SelectCommand { get; set; }
        public OleDbCommand InsertCommand { get; set; }
        public OleDbCommand UpdateCommand { get; set; }
        public OleDbCommand DeleteCommand { get; set; }
        public DataTableMappingCollection TableMappings { get; } = new DataTableMappingCollection();
        public int Fill(DataSet dataSet, string srcTable) => throw OleDbCommand.NotOpen("Fill");
        public int Update(DataSet dataSet, string srcTable) => throw OleDbCommand.NotOpen("Update");
    }
}
