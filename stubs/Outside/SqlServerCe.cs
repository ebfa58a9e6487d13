// Stand-in for System.Data.SqlServerCe (SQL Server Compact on the device): the members the
// program calls, handing on to SQLite through Mono.Data.Sqlite.
using System;
using System.Data;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Unlike the real SqlCeConnection, this one is not IDisposable, so it cannot sit in a using
    /// block. Its connection string goes to SQLite unchanged.
    /// </summary>
    public class SqlCeConnection
    {
        internal SqliteConnection connection;

        public SqlCeConnection(string connectionString)
        {
            connection = new SqliteConnection(connectionString);
        }

        public void Open() { connection.Open(); }
        public void Close() { connection.Close(); }
    }

    public class SqlCeCommand : IDisposable
    {
        private SqliteCommand command;
        public SqlCeParameterCollection Parameters;

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            command = new SqliteCommand(commandText, connection.connection);
            Parameters = new SqlCeParameterCollection(command);
        }

        public int ExecuteNonQuery() { return command.ExecuteNonQuery(); }
        public SqlCeDataReader ExecuteReader() { return new SqlCeDataReader(command.ExecuteReader()); }
        public void Dispose() { command.Dispose(); }
    }

    public class SqlCeParameterCollection
    {
        private SqliteCommand command;

        internal SqlCeParameterCollection(SqliteCommand command)
        {
            this.command = command;
        }

        public System.Data.Common.DbParameter Add(string parameterName, DbType type)
        {
            SqliteParameter parameter = new SqliteParameter(parameterName, type);
            command.Parameters.Add(parameter);
            return parameter;
        }

        public System.Data.Common.DbParameter Add(string parameterName, object value)
        {
            SqliteParameter parameter = new SqliteParameter(parameterName, value);
            command.Parameters.Add(parameter);
            return parameter;
        }
    }

    public class SqlCeDataReader
    {
        private SqliteDataReader reader;

        internal SqlCeDataReader(SqliteDataReader reader)
        {
            this.reader = reader;
        }

        public bool Read() { return reader.Read(); }
        public double GetDouble(int i) { return reader.GetDouble(i); }
        public void Close() { reader.Close(); }
    }
}
