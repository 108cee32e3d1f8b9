/*
 * Stand-in for System.Data.OleDb with the Jet 4.0 provider (the Access database engine), which
 * does not exist here. These classes are compiled into the program, where they take the place of
 * the framework's (warning CS0436), and hand the work on to Mono.Data.Sqlite over the SQLite file
 * named by the connection string's Data Source. As with Jet, ? placeholders bind by position
 * whatever name a parameter is given, and a missing database file is an error.
 */
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : DbConnection
    {
        string connectionString = "";
        internal SqliteConnection Inner;

        public OleDbConnection() { }
        public OleDbConnection(string connectionString) { ConnectionString = connectionString; }

        public override string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; }
        }

        /// <summary>The Data Source part of the connection string: the database file.</summary>
        public override string DataSource
        {
            get
            {
                foreach (string part in connectionString.Split(';'))
                {
                    string[] pair = part.Split(new[] { '=' }, 2);
                    if (pair.Length == 2 && pair[0].Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                        return pair[1].Trim();
                }
                return "";
            }
        }

        public override string Database { get { return Path.GetFileNameWithoutExtension(DataSource); } }
        public override string ServerVersion { get { return Inner == null ? "" : Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner == null ? ConnectionState.Closed : Inner.State; } }

        /// <summary>Like Jet, refuses a database file that does not exist rather than making one.</summary>
        internal string SqliteConnectionString()
        {
            if (!File.Exists(DataSource))
                throw new FileNotFoundException("Could not find file '" + Path.GetFullPath(DataSource) + "'.");
            return "Data Source=" + DataSource;
        }

        public override void Open()
        {
            Inner = new SqliteConnection(SqliteConnectionString());
            Inner.Open();
        }

        public override void Close()
        {
            if (Inner != null)
            {
                Inner.Close();
                Inner = null;
            }
        }

        /// <summary>
        /// Deferred, so the transaction takes no lock before it writes.
        /// </summary>
        public new OleDbTransaction BeginTransaction()
        {
#pragma warning disable 618 // the deferred transaction is the one that does not lock
            return new OleDbTransaction(this, Inner.BeginTransaction(true));
#pragma warning restore 618
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return BeginTransaction(); }
        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }
        protected override DbCommand CreateDbCommand() { return Inner.CreateCommand(); }
    }

    public class OleDbTransaction : DbTransaction
    {
        readonly OleDbConnection connection;
        internal readonly SqliteTransaction Inner;

        internal OleDbTransaction(OleDbConnection connection, SqliteTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        protected override DbConnection DbConnection { get { return connection; } }
        public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }
        public override void Commit() { Inner.Commit(); }
        public override void Rollback() { Inner.Rollback(); }
    }

    /// <summary>Parameters are added without their names, so they bind by position.</summary>
    public class OleDbParameterCollection
    {
        readonly SqliteParameterCollection inner;
        internal OleDbParameterCollection(SqliteParameterCollection inner) { this.inner = inner; }

        public SqliteParameter AddWithValue(string parameterName, object value)
        {
            SqliteParameter parameter = new SqliteParameter { Value = value };
            inner.Add(parameter);
            return parameter;
        }
    }

    public class OleDbDataReader
    {
        readonly SqliteDataReader inner;
        internal OleDbDataReader(SqliteDataReader inner) { this.inner = inner; }
        public DataTable GetSchemaTable() { return inner.GetSchemaTable(); }
        public void Close() { inner.Close(); }
    }

    public class OleDbCommand
    {
        internal readonly SqliteCommand Inner;
        OleDbConnection connection;

        public OleDbCommand() : this(new SqliteCommand()) { }
        internal OleDbCommand(SqliteCommand inner)
        {
            Inner = inner;
            Parameters = new OleDbParameterCollection(inner.Parameters);
        }

        public OleDbParameterCollection Parameters { get; private set; }
        public string CommandText { get { return Inner.CommandText; } set { Inner.CommandText = value; } }
        public OleDbConnection Connection
        {
            get { return connection; }
            set { connection = value; }
        }

        public OleDbTransaction Transaction { set { Inner.Transaction = value.Inner; } }

        SqliteCommand Prepared()
        {
            if (connection != null) Inner.Connection = connection.Inner;
            return Inner;
        }

        public OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            return new OleDbDataReader(Prepared().ExecuteReader(behavior));
        }

        public object ExecuteScalar() { return Prepared().ExecuteScalar(); }
    }

    /// <summary>
    /// An adapter made from a connection string opens its own connection to the database file for
    /// each Fill and Update.
    /// </summary>
    public class OleDbDataAdapter
    {
        internal readonly SqliteDataAdapter Inner;

        public OleDbDataAdapter(string selectCommandText, string selectConnectionString)
        {
            string connectionString = new OleDbConnection(selectConnectionString).SqliteConnectionString();
            Inner = new SqliteDataAdapter(selectCommandText, new SqliteConnection(connectionString));
            SelectCommand = new OleDbCommand(Inner.SelectCommand);
        }

        /// <summary>An adapter given a connection works on that connection, which must be open.</summary>
        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            Inner = new SqliteDataAdapter(selectCommandText, selectConnection.Inner);
            SelectCommand = new OleDbCommand(Inner.SelectCommand);
        }

        public OleDbCommand SelectCommand { get; private set; }
        public bool AcceptChangesDuringUpdate { set { Inner.AcceptChangesDuringUpdate = value; } }
        public int Fill(DataTable dataTable) { return Inner.Fill(dataTable); }
        public int Update(DataSet dataSet, string srcTable) { return Inner.Update(dataSet, srcTable); }
    }

    public class OleDbCommandBuilder
    {
        readonly SqliteCommandBuilder inner;
        public OleDbCommandBuilder(OleDbDataAdapter adapter) { inner = new SqliteCommandBuilder(adapter.Inner); }
        public OleDbCommand GetInsertCommand() { return new OleDbCommand(inner.GetInsertCommand()); }
    }
}
